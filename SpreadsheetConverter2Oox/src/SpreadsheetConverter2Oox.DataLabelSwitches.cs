using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
   /// <summary>
   /// For each matching child element of input, writes either &lt;c:delete val="1"/&gt; or a set of
   /// show* switches, and then always writes the leader lines. Which switches appear depends on the
   /// label attribute and on whether chartType is a circle or ring chart.
   /// </summary>
   private static void WriteDataLabelSwitches(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathNavigator> dataStylename, IList<XPathNavigator> styleName, XPathNavigator points, IList<XPathItem> chartType, IList<XPathItem> ChartDirectory, IList<XPathItem> count, IList<XPathItem> reverse, IList<XPathItem> parentStyleName) {
      ElementContentIterator iterator = default(ElementContentIterator);
      XPathNavigator attributeNavigator = null;
      XmlQueryItemSequence circleSequence = null;
      XmlQueryItemSequence ringSequence = null;
      XmlQueryOutput output = runtime.Output;
      iterator.Create(input, runtime.GetAtomizedName(217), runtime.GetAtomizedName(15));
      while (iterator.MoveNext()) {
         XPathNavigator current = iterator.Current;
         // A label counts as shown when the attribute at name index 326 is "value", "percentage"
         // or "value-and-percentage", or when 327 is "true". Any other value, or no attribute at
         // all, deletes the label.
         bool labelShown = MatchesChartAttribute(runtime, ref attributeNavigator, current, 326, "value")
            || MatchesChartAttribute(runtime, ref attributeNavigator, current, 326, "percentage")
            || MatchesChartAttribute(runtime, ref attributeNavigator, current, 327, "true")
            || MatchesChartAttribute(runtime, ref attributeNavigator, current, 326, "value-and-percentage");

         if (!labelShown) {
            WriteDataLabelElement(output, "delete", "1");
         } else {
            XPathNavigator percentage = ChartAttributeFlag(runtime, ref attributeNavigator, current, 326, "percentage");
            XPathNavigator series = ChartAttributeFlag(runtime, ref attributeNavigator, current, 327, "true");
            XPathNavigator legendKey = ChartAttributeFlag(runtime, ref attributeNavigator, current, 328, "true");

            // ChartAttributeFlag always yields the text "1" or "0", so comparing against 1d tests
            // whether the attribute matched.
            bool isPercentage = XsltConvert.ToDouble(percentage.Value) == 1d;
            circleSequence = XmlQueryItemSequence.CreateOrReuse(circleSequence, XmlILStorageConverter.StringToAtomicValue("chart:circle", 1, runtime));
            // chartType is a sequence, so this is true when any of its items equals
            // "chart:circle".
            bool isCircle = runtime.XsltFunctions.EqualityOperator(0d, chartType, circleSequence);
            ringSequence = XmlQueryItemSequence.CreateOrReuse(ringSequence, XmlILStorageConverter.StringToAtomicValue("chart:ring", 1, runtime));
            bool isRing = runtime.XsltFunctions.EqualityOperator(0d, chartType, ringSequence);

            // Percentage on a circle chart, or any ring chart, shows the percent without the
            // value. On a ring the percent is forced on even when the attribute says "value".
            if ((isPercentage && isCircle) || isRing) {
               WriteDataLabelElement(output, "showPercent", "1");
               WriteDataLabelElement(output, "showCatName", FlagString(series));
               WriteDataLabelElement(output, "showLegendKey", FlagString(legendKey));
               WriteDataLabelElement(output, "showSerName", "0");
            } else if (isPercentage && !isCircle && !isRing) {
               WriteDataLabelElement(output, "showVal", "1");
               WriteDataLabelElement(output, "showPercent", "1");
               WriteDataLabelElement(output, "showCatName", FlagString(series));
               WriteDataLabelElement(output, "showLegendKey", FlagString(legendKey));
               WriteDataLabelElement(output, "showSerName", "0");
            } else if (XsltConvert.ToDouble(ChartAttributeFlag(runtime, ref attributeNavigator, current, 326, "value-and-percentage").Value) == 1d) {
               WriteDataLabelElement(output, "showVal", "1");
               WriteDataLabelElement(output, "showCatName", FlagString(series));
               WriteDataLabelElement(output, "showLegendKey", FlagString(legendKey));
               WriteDataLabelElement(output, "showSerName", "0");
               WriteDataLabelElement(output, "showPercent", "1");
            } else {
               // Remaining case ("value", or only the 327 flag set): each switch follows its own
               // attribute match. For example, 326="value" gives showVal 1 and showPercent 0.
               WriteDataLabelElement(output, "showVal", FlagString(ChartAttributeFlag(runtime, ref attributeNavigator, current, 326, "value")));
               WriteDataLabelElement(output, "showPercent", FlagString(percentage));
               WriteDataLabelElement(output, "showCatName", FlagString(series));
               WriteDataLabelElement(output, "showLegendKey", FlagString(legendKey));
               WriteDataLabelElement(output, "showSerName", "0");
            }
         }

         // Runs for every element, including ones just marked deleted.
         WriteShowLeaderLines(runtime, iterator.Current, parentStyleName, reverse, count, ChartDirectory, chartType, points, styleName, dataStylename);
      }
   }

   private static bool MatchesChartAttribute(XmlQueryRuntime runtime, ref XPathNavigator navigator, XPathNavigator current, int nameIndex, string value) {
      navigator = SyncToNavigator(navigator, current);
      return navigator.MoveToAttribute(runtime.GetAtomizedName(nameIndex), runtime.GetAtomizedName(6)) && string.Equals(navigator.Value, value);
   }

   /// <summary>
   /// Returns a result-tree fragment holding "1" when the attribute matches and "0" otherwise.
   /// Callers read it through .Value.
   /// </summary>
   private static XPathNavigator ChartAttributeFlag(XmlQueryRuntime runtime, ref XPathNavigator navigator, XPathNavigator current, int nameIndex, string value) {
      string text = MatchesChartAttribute(runtime, ref navigator, current, nameIndex, value) ? "1" : "0";
      return runtime.TextRtfConstruction(text, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
   }

   /// <summary>
   /// Round-trips the text through a number, so "1" stays "1" and "0" stays "0".
   /// </summary>
   private static string FlagString(XPathNavigator flag) {
      return XsltConvert.ToString(XsltConvert.ToDouble(flag.Value));
   }

   /// <summary>
   /// Writes an empty &lt;c:localName val="value"/&gt; in the chart namespace. It uses the same
   /// prefix declarations as the other writers.
   /// </summary>
   private static void WriteDataLabelElement(XmlQueryOutput output, string localName, string value) {
      output.WriteStartElement("c", localName, "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
      output.WriteStringUnchecked(value);
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
   }
}
