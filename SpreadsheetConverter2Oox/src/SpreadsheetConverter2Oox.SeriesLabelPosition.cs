/*
 * Turns a label-position keyword, read from an attribute of the current chart node, into a
 * c:dLblPos element in the DrawingML chart namespace. The element's val attribute holds the short
 * code mapped from that keyword. Only the context node and the runtime's output writer are used.
 * Nothing is written when the attribute is absent or holds a keyword outside the mapping.
 */
using System.Collections;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox
{
    private static void WriteSeriesLabelPosition(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathItem> numSeries, XPathNavigator numPoints, double count, XPathNavigator reverseSeries, XPathNavigator reverseCategories, XPathNavigator chartDirectory, XPathNavigator seriesFrom, double primarySeries, XPathNavigator chartType, string seriesFrmCache, XPathNavigator number, XPathNavigator styleName, XPathNavigator IsLocalTablePresent, XPathNavigator label, IList<XPathNavigator> dataStylename)
    {
        // Starts null and is bound to contextNode by SyncToNavigator before the attribute lookup
        // moves it.
        XPathNavigator attributeNavigator = null;
        string position = null;
        XmlQueryOutput output = runtime.Output;
        attributeNavigator = SyncToNavigator(attributeNavigator, contextNode);
        // The attribute is matched by local name and namespace taken from the runtime's atomized
        // name table; when the node lacks it, MoveToAttribute returns false and position stays
        // null.
        if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(329), runtime.GetAtomizedName(6)))
        {
            // Matching is exact and case-sensitive: "outside" becomes "outEnd" and "center"
            // becomes "ctr", while "Outside" or any unlisted value falls through with position
            // still null.
            switch (attributeNavigator.Value)
            {
                case "outside":
                    position = "outEnd";
                    break;
                case "inside":
                    position = "inEnd";
                    break;
                case "center":
                    position = "ctr";
                    break;
                case "bottom":
                    position = "b";
                    break;
                case "top":
                    position = "t";
                    break;
                case "right":
                    position = "r";
                    break;
                case "left":
                    position = "l";
                    break;
            }
        }
        // Returning here skips the whole element instead of writing dLblPos with an empty val.
        if (position == null)
        {
            return;
        }
        output.WriteStartElement("c", "dLblPos", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        // These prefixes are declared with the unchecked writer calls directly on the dLblPos
        // element, before its attribute is written.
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
        // The val attribute must be written before WriteEndElement closes the element, since
        // attributes can't follow the element's end.
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(position);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
