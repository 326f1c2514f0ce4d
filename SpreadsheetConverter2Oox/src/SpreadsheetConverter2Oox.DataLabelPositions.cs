using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.CodeDom.Compiler;

public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Only current is read further down. The other arguments are passed on in reverse order, so
    /// the two signatures have to be kept aligned when a parameter is added.
    /// </summary>
    private static void WriteLabelPosition(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> parentStyleName, IList<XPathItem> reverse, IList<XPathItem> count, IList<XPathItem> ChartDirectory, IList<XPathItem> chartType, XPathNavigator points, IList<XPathNavigator> styleName, IList<XPathNavigator> dataStylename) {
        XmlQueryOutput output = runtime.Output;
        WriteLabelPositionElement(runtime, current, dataStylename, styleName, points, chartType, ChartDirectory, count, reverse, parentStyleName);
    }

    /// <summary>
    /// Maps the label-placement attribute of current onto a c:dLblPos code: outside→outEnd,
    /// inside→inEnd, center→ctr, bottom→b, top→t, right→r, left→l. If the attribute is missing or
    /// holds any other value, the method returns without writing anything, so the element is simply
    /// left out.
    /// </summary>
    private static void WriteLabelPositionElement(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> dataStylename, IList<XPathNavigator> styleName, XPathNavigator points, IList<XPathItem> chartType, IList<XPathItem> ChartDirectory, IList<XPathItem> count, IList<XPathItem> reverse, IList<XPathItem> parentStyleName) {
        XPathNavigator navigator = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        string position;
        // The same navigator is passed by ref into every check, so it is reused across the seven
        // tests.
        if (HasLabelPosition(runtime, ref navigator, current, "outside")) {
            position = "outEnd";
        } else if (HasLabelPosition(runtime, ref navigator, current, "inside")) {
            position = "inEnd";
        } else if (HasLabelPosition(runtime, ref navigator, current, "center")) {
            position = "ctr";
        } else if (HasLabelPosition(runtime, ref navigator, current, "bottom")) {
            position = "b";
        } else if (HasLabelPosition(runtime, ref navigator, current, "top")) {
            position = "t";
        } else if (HasLabelPosition(runtime, ref navigator, current, "right")) {
            position = "r";
        } else if (HasLabelPosition(runtime, ref navigator, current, "left")) {
            position = "l";
        } else {
            return;
        }
        WriteDataLabelPosition(output, position);
    }

    /// <summary>
    /// True only when the attribute exists on current and its value equals the given text exactly.
    /// string.Equals is ordinal and case-sensitive, so "Outside" does not match "outside".
    /// </summary>
    private static bool HasLabelPosition(XmlQueryRuntime runtime, ref XPathNavigator navigator, XPathNavigator current, string value) {
        navigator = SyncToNavigator(navigator, current);
        return navigator.MoveToAttribute(runtime.GetAtomizedName(329), runtime.GetAtomizedName(6)) && string.Equals(navigator.Value, value);
    }

    /// <summary>
    /// Writes an empty &lt;c:dLblPos val="position"/&gt;. It declares the same fixed prefix set as
    /// the other element writers here, and those lists should stay identical.
    /// </summary>
    private static void WriteDataLabelPosition(XmlQueryOutput output, string position) {
        output.WriteStartElement("c", "dLblPos", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(position);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
