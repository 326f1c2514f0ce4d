using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

// The xsl:key lookups, one per key definition, in the order that the key dispatcher
// (SpreadsheetConverter2Oox.KeyFunction.cs) names them; each uses the index id of its key definition.
public static partial class SpreadsheetConverter2Oox {
    // key 'chart': chart, first definition.
    private static IList<XPathNavigator> LookupChartKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_0(runtime, context, keyValue);
    }
    // key 'chart': chart, second definition.
    private static IList<XPathNavigator> LookupChartKeySecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_0(runtime, context, keyValue);
    }
    // key 'chart': chart, third definition.
    private static IList<XPathNavigator> LookupChartKeyThirdDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_2(runtime, context, keyValue);
    }
    // key 'pivot': pivot.
    private static IList<XPathNavigator> LookupPivotKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_3(runtime, context, keyValue);
    }
    // key 'table': table, first definition.
    private static IList<XPathNavigator> LookupTableKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_6(runtime, context, keyValue);
    }
    // key 'table': table, by table:name.
    private static IList<XPathNavigator> FindTablesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_7(runtime, context, keyValue);
    }
    // key 'header': header, first definition.
    private static IList<XPathNavigator> LookupHeaderKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index2_23(runtime, context, keyValue);
    }
    // key 'header': header, second definition.
    private static IList<XPathNavigator> LookupHeaderKeySecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index3_23(runtime, context, keyValue);
    }
    // key 'series': series, first definition.
    private static IList<XPathNavigator> LookupSeriesKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index4_23(runtime, context, keyValue);
    }
    // key 'series': series, second definition.
    private static IList<XPathNavigator> LookupSeriesKeySecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex28(runtime, context, keyValue);
    }
    // key 'SP2axis': SP2axis, first definition.
    private static IList<XPathNavigator> LookupAxisKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex29(runtime, context, keyValue);
    }
    // key 'SP2axis': SP2axis, second definition.
    private static IList<XPathNavigator> LookupAxisKeySecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex30(runtime, context, keyValue);
    }
    // key 'table-cell': table-cell.
    private static IList<XPathNavigator> FindCellsByStyleName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex31(runtime, context, keyValue);
    }
    // key 'text': text (number:text-style by style:name).
    private static IList<XPathNavigator> FindTextStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex32(runtime, context, keyValue);
    }
    // key 'percentage': percentage.
    private static IList<XPathNavigator> FindPercentageStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex33(runtime, context, keyValue);
    }
    // key 'currency': currency.
    private static IList<XPathNavigator> FindCurrencyStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex34(runtime, context, keyValue);
    }
    // key 'date': date.
    private static IList<XPathNavigator> FindDateStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex35(runtime, context, keyValue);
    }
    // key 'time': time.
    private static IList<XPathNavigator> FindTimeStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex36(runtime, context, keyValue);
    }
    // key 'font': font.
    private static IList<XPathNavigator> FindFontFacesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex37(runtime, context, keyValue);
    }
    // key 'hyperlink': hyperlink (by xlink:href).
    private static IList<XPathNavigator> FindLinksByHref(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex38(runtime, context, keyValue);
    }
    // key 'pageStyle': pageStyle.
    private static IList<XPathNavigator> FindPageLayoutsByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex39(runtime, context, keyValue);
    }
    // key 'styleMap': styleMap.
    private static IList<XPathNavigator> LookupStyleMapKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupIndex40(runtime, context, keyValue);
    }
}
