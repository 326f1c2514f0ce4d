public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Converts the first value, in document order, of the selected nodes from a unit-suffixed
    /// length into a whole number of twips as text. FirstValueInDocOrder is called again for each
    /// test rather than cached, so each branch reads the same string. The number is the text before
    /// the unit; a non-numeric prefix converts to NaN.
    /// </summary>
    private static void WriteLengthInTwips(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> nodes) {
      System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
      System.String result;
      // Units are tested by substring in this order, so the first match wins: a value holding both
      // "cm" and "mm" is read as centimetres; "dpt" also contains "pt", so the point branch skips
      // values holding "dpt" and leaves them to the didot branch.
      if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "cm")) {
        // Example: "2.54cm" gives "2.54", and 2.54 * 1440 / 2.54 = 1440.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "cm")) * 1440d / 2.54));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "mm")) {
        // Example: "10mm" gives 10 * 1440 / 25.4 = 566.9, which rounds to 567.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "mm")) * 1440d / 25.4));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "in")) {
        // One inch is 1440 twips, so "0.5in" gives 720.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "in")) * 1440d));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "pt") && !System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "dpt")) {
        // One point is 20 twips, so "12pt" gives 240.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "pt")) * 20d));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "twip")) {
        // A twip value is passed through without parsing or rounding, so "300.7twip" yields
        // "300.7".
        result = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "twip");
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "pica")) {
        // One pica is 240 twips, so "1pica" gives 240.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "pica")) * 240d));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "dpt")) {
        // Didot points use the same factor of 20 as points, so "10dpt" gives 200.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "dpt")) * 20d));
      }
      else if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(FirstValueInDocOrder(runtime, nodes), "px")) {
        // Pixels are converted at 96.19 per inch, so "10px" gives 149.7, which rounds to 150.
        result = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(FirstValueInDocOrder(runtime, nodes), "px")) * 1440d / 96.19));
      }
      else {
        // No unit matched. An empty node list, or any node whose value is empty, yields "0".
        // Otherwise the first value is written unchanged.
        bool hasEmptyValue = nodes.Count == 0;
        // The loop stops at the first empty value it finds.
        for (int i = 0; i < nodes.Count && !hasEmptyValue; i++) {
          if (System.String.Equals(nodes[i].Value, "")) {
            hasEmptyValue = true;
          }
        }
        if (hasEmptyValue) {
          result = "0";
        }
        else {
          result = FirstValueInDocOrder(runtime, nodes);
        }
      }
      output.WriteStringUnchecked(result);
    }

    /// <summary>
    /// Returns "" for an empty list. A single node's value is returned directly. With more than one
    /// node, the nodes are put into document order with duplicates removed, and the earliest one's
    /// value is returned.
    /// </summary>
    private static System.String FirstValueInDocOrder(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> nodes) {
      if (nodes.Count > 1) {
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ordered = runtime.DocOrderDistinct(nodes);
        return ordered.Count > 0 ? ordered[0].Value : "";
      }
      return nodes.Count > 0 ? nodes[0].Value : "";
    }
}
