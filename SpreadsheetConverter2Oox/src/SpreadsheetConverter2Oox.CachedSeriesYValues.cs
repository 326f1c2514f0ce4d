using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
  /// <summary>
  /// Writes the cached Y values of one chart series as c:yVal/c:numRef/c:numCache, with one point
  /// per table row matched by either row lookup.
  /// </summary>
  private static void WriteCachedSeriesYValues(XmlQueryRuntime runtime, XPathNavigator navigatorTable, XPathNavigator navigatorJapaneseCandle, XPathNavigator navigatorLabel, XPathNavigator navigatorIsLocalTablePresent, XPathNavigator navigatorStyleName, XPathNavigator navigatorNumber, string variableSeriesFrmCache, XPathNavigator navigatorChartType, double variablePrimarySeries, XPathNavigator navigatorSeriesFrom, XPathNavigator navigatorChartDirectory, XPathNavigator navigatorReverseCategories, XPathNavigator navigatorReverseSeries, double variableCount, XPathNavigator navigatorNumPoints, IList<XPathItem> variableNumSeries, XPathNavigator navigatorLableAttributes) {
    XmlQueryNodeSequence pointNodes = null;
    IList<XPathNavigator> firstNodes;
    IList<XPathNavigator> secondNodes;
    int position;
    IList<XPathNavigator> orderedPoints;
    int index;
    XPathNavigator navigatorPoint;
    XmlQueryOutput output = runtime.Output;
    // The namespace declarations below must precede StartElementContentUnchecked; once content has
    // started, no more can be added to c:yVal.
    output.WriteStartElement("c", "yVal", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
    output.StartElementContentUnchecked();
    output.WriteStartElementUnchecked("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.WriteStartElement("c", "numCache", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.StartElementContentUnchecked();
    output.WriteStartElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.StartElementContentUnchecked();
    // The format code is always General.
    output.WriteStringUnchecked("General");
    output.WriteEndElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.WriteStartElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.WriteStartAttributeUnchecked("val");
    // The point count is copied as text, without numeric conversion, and is not recomputed from
    // the rows written below.
    output.WriteStringUnchecked(navigatorNumPoints.Value);
    output.WriteEndAttributeUnchecked();
    output.StartElementContentUnchecked();
    output.WriteEndElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    // Passing null makes CreateOrReuse start a fresh sequence.
    pointNodes = XmlQueryNodeSequence.CreateOrReuse(pointNodes);
    firstNodes = LookupRowsKey1(runtime, navigatorTable, "");
    for (position = 0; position < firstNodes.Count; position++) {
      pointNodes.AddClone(firstNodes[position]);
    }
    secondNodes = LookupRowsKey2(runtime, navigatorTable, "");
    for (position = 0; position < secondNodes.Count; position++) {
      pointNodes.AddClone(secondNodes[position]);
    }
    // Rows found by both lookups are written only once, and in document order rather than lookup
    // order, so no point is cached twice.
    orderedPoints = runtime.DocOrderDistinct(pointNodes);
    for (index = 0; index < orderedPoints.Count; index++) {
      navigatorPoint = orderedPoints[index];
      // Each point receives one more than variableCount; for example, 2 is passed as 3.
      WriteSeriesCachePoints(runtime, navigatorPoint, variableCount + 1d, navigatorSeriesFrom);
    }
    // The end calls close c:numCache, c:numRef and c:yVal in the reverse order of opening.
    output.WriteEndElement();
    output.WriteEndElementUnchecked("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
    output.WriteEndElement();
  }
}
