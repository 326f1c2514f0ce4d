using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {

    private static void WriteSeriesNumberCache(XmlQueryRuntime runtime, XPathNavigator bodyElements, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, IList<XPathItem> seriesFrmCache, IList<XPathItem> chartType, IList<XPathItem> primarySeries, IList<XPathItem> seriesFrom, IList<XPathItem> chartDirectory, IList<XPathItem> reverseCategories, IList<XPathItem> reverseSeries, IList<XPathItem> count, IList<XPathItem> numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        XmlQueryItemSequence reverseSeriesTest = null;
        XmlQueryNodeSequence sourceNodes = null;
        XmlQueryItemSequence reverseCategoriesTest = null;
        XmlQueryOutput output = runtime.Output;
        // The prefixes are declared on numCache itself, so they are in scope for every point
        // written inside it.
        output.WriteStartElement("c", "numCache", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("General");
        output.WriteEndElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        // ptCount holds the XPath string of numPoints: the text of its first item, or "" when the
        // sequence is empty.
        output.WriteStringUnchecked(XsltConvert.ToString(numPoints));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        reverseSeriesTest = XmlQueryItemSequence.CreateOrReuse(reverseSeriesTest, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
        // startIndex holds the text of count as a text node, and its Value is read back as a
        // number for every point.
        XPathNavigator startIndex = runtime.TextRtfConstruction(!runtime.XsltFunctions.EqualityOperator(0d, reverseSeries, reverseSeriesTest) ? XsltConvert.ToString(count) : XsltConvert.ToString(count), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        sourceNodes = XmlQueryNodeSequence.CreateOrReuse(sourceNodes);
        IList<XPathNavigator> firstNodes = LookupRowsKey1(runtime, bodyElements, "");
        for (int i = 0; i < firstNodes.Count; i++) {
            // AddClone stores a copy of each navigator, so the merged sequence does not move with
            // the lookup's navigators.
            sourceNodes.AddClone(firstNodes[i]);
        }
        IList<XPathNavigator> secondNodes = LookupRowsKey2(runtime, bodyElements, "");
        for (int i = 0; i < secondNodes.Count; i++) {
            sourceNodes.AddClone(secondNodes[i]);
        }
        // DocOrderDistinct puts the merged rows into document order and drops any row that both
        // lookups returned. Each row therefore yields exactly one point, and rows come out in
        // source order whichever lookup found them.
        IList<XPathNavigator> orderedNodes = runtime.DocOrderDistinct(sourceNodes);
        // When neither lookup finds a row, numCache still holds formatCode and ptCount but no
        // points.
        for (int i = 0; i < orderedNodes.Count; i++) {
            XPathNavigator node = orderedNodes[i];
            reverseCategoriesTest = XmlQueryItemSequence.CreateOrReuse(reverseCategoriesTest, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
            // Both writers get the same number: startIndex plus primarySeries. For example, count
            // "3" and primarySeries "2" give 5, and non-numeric text in either gives NaN. When
            // reverseCategories equals "true", numPoints must be non-empty with a node as its
            // first item. Otherwise seriesFrom must be, or the cast below throws.
            if (runtime.XsltFunctions.EqualityOperator(0d, reverseCategories, reverseCategoriesTest))
                WriteSeriesCachePoint(runtime, node, XsltConvert.ToDouble(startIndex.Value) + XsltConvert.ToDouble(primarySeries), (XPathNavigator)numPoints[0], 0d, numPoints);
            else
                WriteSeriesCachePoints(runtime, node, XsltConvert.ToDouble(startIndex.Value) + XsltConvert.ToDouble(primarySeries), (XPathNavigator)seriesFrom[0]);
        }
        // This closes numCache and must stay after the loop, or the points would be written
        // outside it.
        output.WriteEndElement();
    }
    #line default

    /// <summary>
    /// Forwards every argument to uf. The parameters after checkEmpty are listed here in the
    /// reverse of uf's order.
    /// </summary>
    private static void ue(XmlQueryRuntime runtime, XPathNavigator bodyElements, XPathNavigator checkEmpty, XPathNavigator lableAttributes, IList<XPathItem> numSeries, IList<XPathItem> numPoints, IList<XPathItem> count, IList<XPathItem> reverseSeries, IList<XPathItem> reverseCategories, IList<XPathItem> chartDirectory, IList<XPathItem> seriesFrom, IList<XPathItem> primarySeries, IList<XPathItem> chartType, IList<XPathItem> seriesFrmCache, XPathNavigator number, XPathNavigator styleName, XPathNavigator IsLocalTablePresent, XPathNavigator label, XPathNavigator japaneseCandle) {
        XmlQueryOutput output = runtime.Output;
        // The arguments follow uf's parameter order, not ue's. Many neighbouring parameters share
        // a type, so swapping two of them still compiles and only changes the output.
        uf(runtime, bodyElements, checkEmpty, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    #line default

    /// <summary>
    /// The steps match WriteSeriesNumberCache one for one. The two produce the same numCache only
    /// while both are changed together.
    /// </summary>
    private static void uf(XmlQueryRuntime runtime, XPathNavigator bodyElements, XPathNavigator checkEmpty, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, IList<XPathItem> seriesFrmCache, IList<XPathItem> chartType, IList<XPathItem> primarySeries, IList<XPathItem> seriesFrom, IList<XPathItem> chartDirectory, IList<XPathItem> reverseCategories, IList<XPathItem> reverseSeries, IList<XPathItem> count, IList<XPathItem> numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        XmlQueryItemSequence reverseSeriesTest = null;
        XmlQueryNodeSequence sourceNodes = null;
        XmlQueryItemSequence reverseCategoriesTest = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("c", "numCache", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("General");
        output.WriteEndElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(XsltConvert.ToString(numPoints));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        reverseSeriesTest = XmlQueryItemSequence.CreateOrReuse(reverseSeriesTest, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
        XPathNavigator startIndex = runtime.TextRtfConstruction(!runtime.XsltFunctions.EqualityOperator(0d, reverseSeries, reverseSeriesTest) ? XsltConvert.ToString(count) : XsltConvert.ToString(count), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        sourceNodes = XmlQueryNodeSequence.CreateOrReuse(sourceNodes);
        IList<XPathNavigator> firstNodes = LookupRowsKey1(runtime, bodyElements, "");
        for (int i = 0; i < firstNodes.Count; i++) {
            sourceNodes.AddClone(firstNodes[i]);
        }
        IList<XPathNavigator> secondNodes = LookupRowsKey2(runtime, bodyElements, "");
        for (int i = 0; i < secondNodes.Count; i++) {
            sourceNodes.AddClone(secondNodes[i]);
        }
        // As above, rows returned by both lookups are kept once, in document order.
        IList<XPathNavigator> orderedNodes = runtime.DocOrderDistinct(sourceNodes);
        for (int i = 0; i < orderedNodes.Count; i++) {
            XPathNavigator node = orderedNodes[i];
            reverseCategoriesTest = XmlQueryItemSequence.CreateOrReuse(reverseCategoriesTest, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
            if (runtime.XsltFunctions.EqualityOperator(0d, reverseCategories, reverseCategoriesTest))
                WriteSeriesCachePoint(runtime, node, XsltConvert.ToDouble(startIndex.Value) + XsltConvert.ToDouble(primarySeries), (XPathNavigator)numPoints[0], 0d, numPoints);
            else
                WriteSeriesCachePoints(runtime, node, XsltConvert.ToDouble(startIndex.Value) + XsltConvert.ToDouble(primarySeries), (XPathNavigator)seriesFrom[0]);
        }
        output.WriteEndElement();
    }
    #line default
}
