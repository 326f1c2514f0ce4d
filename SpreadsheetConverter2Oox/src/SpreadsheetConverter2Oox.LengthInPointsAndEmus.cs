/*
 * Converts a length string with a unit suffix into typographic points or into EMUs and writes the
 * number to the current XSLT output. Both writers read the first node of the input set through
 * FirstValueOf and scale by the first unit suffix that matches, tested in a fixed order. If no
 * suffix matches, they write "0" when HasEmptyValue reports a missing value and otherwise pass the
 * text through unchanged. The points writer also rounds according to a flag node.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
   /// <summary>
   /// Returns the string value of the first node in document order. With several nodes, the list is
   /// first sorted and deduplicated; an empty list yields the empty string.
   /// </summary>
   private static string FirstValueOf(XmlQueryRuntime runtime, IList<XPathNavigator> nodes)
   {
      XPathNavigator first = null;
      if (nodes.Count > 1)
      {
         IList<XPathNavigator> ordered = runtime.DocOrderDistinct(nodes);
         if (ordered.Count > 0)
         {
            first = ordered[0];
         }
      }
      else if (nodes.Count > 0)
      {
         first = nodes[0];
      }
      return first != null ? first.Value : "";
   }

   /// <summary>
   /// True when the list is empty or any node has an empty string value; callers reach it only
   /// after no unit suffix matched.
   /// </summary>
   private static bool HasEmptyValue(IList<XPathNavigator> nodes)
   {
      if (nodes.Count == 0)
      {
         return true;
      }
      foreach (XPathNavigator node in nodes)
      {
         if (string.Equals(node.Value, ""))
         {
            return true;
         }
      }
      return false;
   }

   private static void WriteLengthInPoints(XmlQueryRuntime runtime, IList<XPathNavigator> length, XPathNavigator round)
   {
      XmlQueryOutput output = runtime.Output;
      string value = FirstValueOf(runtime, length);
      string points;
      // Suffixes are tested in this order, so a value is scaled by the first unit it contains; for
      // example "2.54cm" gives 2.54 * 72 / 2.54 = 72 points.
      if (XsltFunctions.Contains(value, "cm"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "cm")) * 72d / 2.54);
      }
      else if (XsltFunctions.Contains(value, "mm"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "mm")) * 72d / 25.4);
      }
      else if (XsltFunctions.Contains(value, "in"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "in")) * 72d);
      }
      else if (XsltFunctions.Contains(value, "pt") && !XsltFunctions.Contains(value, "dpt"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "pt")));
      }
      else if (XsltFunctions.Contains(value, "pica"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "pica")) * 12d);
      }
      else if (XsltFunctions.Contains(value, "dpt"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "dpt")));
      }
      else if (XsltFunctions.Contains(value, "px"))
      {
         points = XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "px")) * 72d / 96.19);
      }
      else if (HasEmptyValue(length))
      {
         points = "0";
      }
      else
      {
         points = value;
      }
      XPathNavigator result = runtime.TextRtfConstruction(points, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl");
      // With round "true" the result is a whole number. Otherwise it keeps two decimals, so
      // 72.3456 becomes 7234.56, rounds to 7235 and ends as 72.35.
      if (string.Equals(round.Value, "true"))
      {
         output.WriteString(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(result.Value))));
      }
      else
      {
         output.WriteString(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(result.Value) * 100d) / 100d));
      }
   }

   private static void WriteLengthInEmus(XmlQueryRuntime runtime, IList<XPathNavigator> length)
   {
      XmlQueryOutput output = runtime.Output;
      string value = FirstValueOf(runtime, length);
      string emu;
      // One centimetre is 360000 EMUs, and the other units go through centimetres: "1in" gives
      // 360000 * 2.54 = 914400 and "12pt" gives 12 * 914400 / 72 = 152400. Every scaled result is
      // rounded to a whole number.
      if (XsltFunctions.Contains(value, "cm"))
      {
         emu = XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "cm")) * 360000d));
      }
      else if (XsltFunctions.Contains(value, "mm"))
      {
         emu = XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "mm")) * 36000d));
      }
      else if (XsltFunctions.Contains(value, "in"))
      {
         emu = XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "in")) * 360000d * 2.54));
      }
      else if (XsltFunctions.Contains(value, "pt"))
      {
         emu = XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "pt")) * 360000d * 2.54 / 72d));
      }
      else if (XsltFunctions.Contains(value, "px"))
      {
         emu = XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(value, "px")) * 360000d / 37.87));
      }
      else if (HasEmptyValue(length))
      {
         emu = "0";
      }
      else
      {
         emu = value;
      }
      output.WriteString(emu);
   }
}
