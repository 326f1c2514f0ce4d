using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

// The xsl:key lookups, one per key definition, in the order that the key dispatcher
// (SpreadsheetConverter2Oox.51.cs) names them; each uses the index id of its key definition.
public static partial class SpreadsheetConverter2Oox {
    // key 'chart': chart, first definition.
    private static IList<XPathNavigator> b(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_0(runtime, context, keyValue);
    }
    // key 'chart': chart, second definition.
    private static IList<XPathNavigator> c(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_0(runtime, context, keyValue);
    }
    // key 'chart': chart, third definition.
    private static IList<XPathNavigator> d(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_2(runtime, context, keyValue);
    }
    // key 'pivot': pivot.
    private static IList<XPathNavigator> e(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_3(runtime, context, keyValue);
    }
    // key 'table': table, first definition.
    private static IList<XPathNavigator> f(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_6(runtime, context, keyValue);
    }
    // key 'table': table, by table:name.
    private static IList<XPathNavigator> g(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_7(runtime, context, keyValue);
    }
    // key 'header': header, first definition.
    private static IList<XPathNavigator> aa(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index2_23(runtime, context, keyValue);
    }
    // key 'header': header, second definition.
    private static IList<XPathNavigator> ab(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index3_23(runtime, context, keyValue);
    }
    // key 'series': series, first definition.
    private static IList<XPathNavigator> ac(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index4_23(runtime, context, keyValue);
    }
    // key 'series': series, second definition.
    private static IList<XPathNavigator> ad(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex28(runtime, context, keyValue);
    }
    // key 'SP2axis': SP2axis, first definition.
    private static IList<XPathNavigator> ae(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex29(runtime, context, keyValue);
    }
    // key 'SP2axis': SP2axis, second definition.
    private static IList<XPathNavigator> af(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex30(runtime, context, keyValue);
    }
    // key 'table-cell': table-cell.
    private static IList<XPathNavigator> ag(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex31(runtime, context, keyValue);
    }
    // key 'text': text (number:text-style by style:name).
    private static IList<XPathNavigator> ah(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex32(runtime, context, keyValue);
    }
    // key 'percentage': percentage.
    private static IList<XPathNavigator> ai(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex33(runtime, context, keyValue);
    }
    // key 'currency': currency.
    private static IList<XPathNavigator> aj(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex34(runtime, context, keyValue);
    }
    // key 'date': date.
    private static IList<XPathNavigator> ak(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex35(runtime, context, keyValue);
    }
    // key 'time': time.
    private static IList<XPathNavigator> al(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex36(runtime, context, keyValue);
    }
    // key 'font': font.
    private static IList<XPathNavigator> am(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex37(runtime, context, keyValue);
    }
    // key 'hyperlink': hyperlink (by xlink:href).
    private static IList<XPathNavigator> an(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex38(runtime, context, keyValue);
    }
    // key 'pageStyle': pageStyle.
    private static IList<XPathNavigator> ao(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex39(runtime, context, keyValue);
    }
    // key 'styleMap': styleMap.
    private static IList<XPathNavigator> ap(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex40(runtime, context, keyValue);
    }
}
