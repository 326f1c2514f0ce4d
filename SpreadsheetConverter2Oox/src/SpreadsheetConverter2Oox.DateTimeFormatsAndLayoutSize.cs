using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Writes date and time number formats from three groups, and each group's id starts after
    /// every earlier kind. The first group (styles.xml) adds the counts through countDate, the
    /// second (by) also adds countStyleDate, and the third (styles.xml again) also adds countTime;
    /// each then adds 1. Example: countNumber 3, countStyleNumber 2, countPercentage 1, countDate
    /// 4, the rest 0 → first id 3+2+1+4+1 = 11.
    /// </summary>
    private static void WriteDateAndTimeNumberFormats(XmlQueryRuntime runtime, XPathNavigator by, XPathNavigator countNumber, XPathNavigator countStyleNumber, XPathNavigator countPercentage, XPathNavigator countStylePercentage, XPathNavigator countCurrency, XPathNavigator countStyleCurrency, XPathNavigator countDate, XPathNavigator countStyleDate, XPathNavigator countTime, XPathNavigator countStyleTime) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator navigator1;
        ElementContentIterator iterator1 = default(ElementContentIterator);
        // When the data source yields null, this whole group is skipped and no format from it is
        // written.
        navigator1 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        if (navigator1 != null) {
            iterator1.Create(navigator1, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (iterator1.MoveNext()) {
                ElementContentIterator iterator2 = default(ElementContentIterator);
                iterator2.Create(iterator1.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (iterator2.MoveNext()) {
                    int num1;
                    ElementContentIterator iterator3 = default(ElementContentIterator);
                    num1 = 0;
                    iterator3.Create(iterator2.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(27));
                    while (iterator3.MoveNext()) {
                        num1 = num1 + 1;
                        // Only the first matching child under each parent is written. The counter
                        // stops the loop at the second one.
                        if (num1 > 1) break;
                        if (num1 == 1) {
                            WriteNumberFormatsOfKind(runtime, iterator3.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + XsltConvert.ToDouble(countDate.Value) + 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), "");
                        }
                    }
                }
            }
        }
        ElementContentIterator iterator4 = default(ElementContentIterator);
        // The second group is read from by rather than styles.xml, under different element names.
        // Its id also counts countStyleDate.
        iterator4.Create(by, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (iterator4.MoveNext()) {
            ElementContentIterator iterator5 = default(ElementContentIterator);
            iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
            while (iterator5.MoveNext()) {
                int num2;
                ElementContentIterator iterator6 = default(ElementContentIterator);
                num2 = 0;
                iterator6.Create(iterator5.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(27));
                while (iterator6.MoveNext()) {
                    num2 = num2 + 1;
                    if (num2 > 1) break;
                    if (num2 == 1) {
                        WriteNumberFormatsOfKind(runtime, iterator6.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + XsltConvert.ToDouble(countDate.Value) + XsltConvert.ToDouble(countStyleDate.Value) + 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), "");
                    }
                }
            }
        }
        XPathNavigator navigator2;
        // styles.xml is fetched again for the third group. It walks the same parents as the first
        // group but takes child name 38 instead of 37, and its id also counts countTime.
        navigator2 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        if (navigator2 != null) {
            ElementContentIterator iterator7 = default(ElementContentIterator);
            iterator7.Create(navigator2, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (iterator7.MoveNext()) {
                ElementContentIterator iterator8 = default(ElementContentIterator);
                iterator8.Create(iterator7.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (iterator8.MoveNext()) {
                    int num3;
                    ElementContentIterator iterator9 = default(ElementContentIterator);
                    num3 = 0;
                    iterator9.Create(iterator8.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(27));
                    while (iterator9.MoveNext()) {
                        num3 = num3 + 1;
                        if (num3 > 1) break;
                        if (num3 == 1) {
                            WriteNumberFormatsOfKind(runtime, iterator9.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + XsltConvert.ToDouble(countDate.Value) + XsltConvert.ToDouble(countStyleDate.Value) + XsltConvert.ToDouble(countTime.Value) + 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), "");
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Writes nothing unless some child carries attribute 259 and some child carries it with a
    /// non-empty value. The text passed on is taken from the first child carrying the attribute at
    /// all. Example: children with 259="" then 259="3" pass "".
    /// </summary>
    private static void td(XmlQueryRuntime runtime, XPathNavigator by, XPathNavigator value, IList<XPathItem> currencySymbol, IList<XPathItem> styleToBeUsed) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator iterator1 = default(ElementContentIterator);
        XPathNavigator navigator1 = null;
        ElementContentIterator iterator2 = default(ElementContentIterator);
        XPathNavigator navigator2 = null;
        ElementContentIterator iterator3 = default(ElementContentIterator);
        XPathNavigator navigator3 = null;
        iterator1.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (true) {
            if (!iterator1.MoveNext()) return;
            navigator1 = SyncToNavigator(navigator1, iterator1.Current);
            if (navigator1.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27))) break;
        }
        // Returns as soon as the children run out without finding a non-empty 259.
        iterator2.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (true) {
            if (!iterator2.MoveNext()) return;
            navigator2 = SyncToNavigator(navigator2, iterator2.Current);
            if (navigator2.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27)) && !string.Equals(navigator2.Value, "")) break;
        }
        string s1;
        XmlQueryRuntime runtime1;
        XmlQueryRuntime runtime2;
        runtime1 = runtime;
        runtime2 = runtime;
        s1 = "";
        iterator3.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (iterator3.MoveNext()) {
            navigator3 = SyncToNavigator(navigator3, iterator3.Current);
            if (navigator3.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27))) {
                s1 = navigator3.Value;
                break;
            }
        }
        // The second fragment is always empty.
        WriteDisplayFactorCommas(runtime1, runtime2.TextRtfConstruction(s1, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
    }
    /// <summary>
    /// Same body as td, so a change to one likely belongs in both.
    /// </summary>
    private static void WriteDisplayFactorScaling(XmlQueryRuntime runtime, XPathNavigator by, XPathNavigator value, IList<XPathItem> currencySymbol) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator iterator1 = default(ElementContentIterator);
        XPathNavigator navigator1 = null;
        ElementContentIterator iterator2 = default(ElementContentIterator);
        XPathNavigator navigator2 = null;
        ElementContentIterator iterator3 = default(ElementContentIterator);
        XPathNavigator navigator3 = null;
        iterator1.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (true) {
            if (!iterator1.MoveNext()) return;
            navigator1 = SyncToNavigator(navigator1, iterator1.Current);
            if (navigator1.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27))) break;
        }
        iterator2.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (true) {
            if (!iterator2.MoveNext()) return;
            navigator2 = SyncToNavigator(navigator2, iterator2.Current);
            if (navigator2.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27)) && !string.Equals(navigator2.Value, "")) break;
        }
        string s2;
        XmlQueryRuntime runtime1;
        XmlQueryRuntime runtime2;
        runtime1 = runtime;
        runtime2 = runtime;
        s2 = "";
        iterator3.Create(by, runtime.GetAtomizedName(252), runtime.GetAtomizedName(27));
        while (iterator3.MoveNext()) {
            navigator3 = SyncToNavigator(navigator3, iterator3.Current);
            if (navigator3.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(27))) {
                s2 = navigator3.Value;
                break;
            }
        }
        WriteDisplayFactorCommas(runtime1, runtime2.TextRtfConstruction(s2, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
    }
    /// <summary>
    /// Gathers nodes from three key lookups on the text style name. Chart number format templates
    /// are applied only when all three together find nothing.
    /// </summary>
    private static void tf(XmlQueryRuntime runtime, XPathNavigator by, XPathNavigator numTextStyleName, IList<XPathItem> flag, IList<XPathItem> styleName, IList<XPathItem> numId) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence1 = null;
        FollowingSiblingIterator iterator1 = default(FollowingSiblingIterator);
        sequence1 = XmlQueryNodeSequence.CreateOrReuse(sequence1);
        string textStyleName = numTextStyleName.Value;
        IList<XPathNavigator> list1;
        list1 = LookupNumTextStyleKey1(runtime, by, textStyleName);
        for (int index = 0; index < list1.Count; index++) {
            sequence1.AddClone(list1[index]);
        }
        IList<XPathNavigator> list2;
        list2 = LookupNumTextStyleKey2(runtime, by, textStyleName);
        for (int index = 0; index < list2.Count; index++) {
            sequence1.AddClone(list2[index]);
        }
        IList<XPathNavigator> list3;
        list3 = LookupNumTextStyleKey3(runtime, by, textStyleName);
        for (int index = 0; index < list3.Count; index++) {
            sequence1.AddClone(list3[index]);
        }
        // Every following sibling that passes the name filter gets the same id, numId+1. For
        // example, numId 4 gives "5".
        if (runtime.DocOrderDistinct(sequence1).Count == 0) {
            iterator1.Create(by, runtime.GetNameFilter(20));
            while (iterator1.MoveNext()) {
                ApplyChartNumberFormatTemplates(runtime, iterator1.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(numId) + 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), "", 0.0);
            }
        }
    }
    /// <summary>
    /// Writes the manual layout c:w and c:h as fractions of the chart size. The attributes at 177
    /// and 178 only gate each element; the numbers come from width/height and
    /// chartWidth/chartHeight. Example: width 8, chartWidth 16, plot-area correction 0.05 → 8/16 −
    /// 0.05 = 0.45.
    /// </summary>
    private static void WriteManualLayoutSize(XmlQueryRuntime runtime, XPathNavigator by, XPathNavigator plotXCorrection, XPathNavigator plotHeightCorrection, XPathNavigator plotWidthCorrection, XPathNavigator height, XPathNavigator width, XPathNavigator yOffset, XPathNavigator xOffset, IList<XPathItem> chartHeight, IList<XPathItem> chartWidth) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator navigator1 = null;
        XPathNavigator navigator2 = null;
        // Moving onto the attribute moves navigator1 off by. That is why the height check below
        // syncs a separate navigator from by.
        navigator1 = SyncToNavigator(navigator1, by);
        if (navigator1.MoveToAttribute(runtime.GetAtomizedName(177), runtime.GetAtomizedName(111))) {
            output.WriteStartElement("c", "w", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            // The correction applies only when by's qualified name is literally "chart:plot-area".
            // The comparison uses the prefix text, not the namespace, and every other element
            // subtracts 0.
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(width.Value) / XsltConvert.ToDouble(chartWidth) - XsltConvert.ToDouble(runtime.TextRtfConstruction((!string.Equals(by.Prefix.Length != 0 ? by.Prefix + ":" + by.LocalName : by.LocalName, "chart:plot-area")) ? "0" : plotWidthCorrection.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl").Value)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        navigator2 = SyncToNavigator(navigator2, by);
        if (navigator2.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111))) {
            output.WriteStartElement("c", "h", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            // Same rule as the width: only chart:plot-area subtracts plotHeightCorrection.
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(height.Value) / XsltConvert.ToDouble(chartHeight) - XsltConvert.ToDouble(runtime.TextRtfConstruction((!string.Equals(by.Prefix.Length != 0 ? by.Prefix + ":" + by.LocalName : by.LocalName, "chart:plot-area")) ? "0" : plotHeightCorrection.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl").Value)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
}
