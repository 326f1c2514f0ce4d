using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes the seconds token: "ss" when the first attribute is exactly "long", otherwise "s",
    /// including when the attribute is missing. When a second attribute is present and non-empty,
    /// WriteDecimalPlaces then appends the fraction.
    /// </summary>
    private static void WriteSecondsCode(XmlQueryRuntime runtime, XPathNavigator context) {
      XmlQueryOutput output = runtime.Output;
      XmlQueryOutput u_0 = output;
      XPathNavigator tmp0_iter = null;
      XPathNavigator tmp1_iter = null;
      XPathNavigator tmp2_iter = null;
      XPathNavigator tmp3_iter = null;
      XPathNavigator tmp4_iter = null;
      tmp0_iter = SyncToNavigator(tmp0_iter, context);
      {
        string tmp0__value_0;
        if (tmp0_iter.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)))
        {
          bool tmp0_resume_0 = false;
          // Only the exact value "long" selects "ss"; any other value, the empty string included,
          // gives "s".
          if (string.Equals(tmp0_iter.Value, "long")) {
          }
          else {
            tmp0_resume_0 = true;
          }
          if (tmp0_resume_0)
          {
            tmp0__value_0 = "s";
          }
          else
          {
            tmp0__value_0 = "ss";
          }
        }
        else
        {
          tmp0__value_0 = "s";
        }
        u_0.WriteString(tmp0__value_0);
      }
      tmp1_iter = SyncToNavigator(tmp1_iter, context);
      if (tmp1_iter.MoveToAttribute(runtime.GetAtomizedName(247), runtime.GetAtomizedName(27)))
      {
        tmp2_iter = SyncToNavigator(tmp2_iter, context);
        if (tmp2_iter.MoveToAttribute(runtime.GetAtomizedName(247), runtime.GetAtomizedName(27)))
        {
          // An empty value adds no fraction part at all.
          if (!string.Equals(tmp2_iter.Value, ""))
          {
            // WriteDecimalPlaces receives three text nodes: the separator ".", the raw attribute
            // value, and a digit placeholder.
            XmlQueryRuntime tmp0_runtime = runtime;
            XPathNavigator tmp0_rtf = runtime.TextRtfConstruction(".", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"
    );
            XmlQueryRuntime tmp1_runtime = runtime;
            tmp3_iter = SyncToNavigator(tmp3_iter, context);
            XPathNavigator tmp2_rtf = tmp1_runtime.TextRtfConstruction(tmp3_iter.MoveToAttribute(runtime.GetAtomizedName(247), runtime.GetAtomizedName(27)) ? tmp3_iter.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"
    );
            XmlQueryRuntime tmp2_runtime = runtime;
            tmp4_iter = SyncToNavigator(tmp4_iter, context);
            string tmp6_string;
            XPathNavigator tmp7;
            // "#" only when this attribute exists and is empty. A missing attribute or any
            // non-empty value gives "0".
            if ((tmp4_iter.MoveToAttribute(runtime.GetAtomizedName(248), runtime.GetAtomizedName(27))) && (string.Equals(tmp4_iter.Value, "")))
            {
              tmp6_string = "#";
            }
            else
            {
              tmp6_string = "0";
            }
            {
              tmp7 = tmp2_runtime.TextRtfConstruction(tmp6_string, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            }
            WriteDecimalPlaces(tmp0_runtime, tmp0_rtf, tmp2_rtf, tmp7);
          }
        }
      }
    }
    
    /// <summary>
    /// Writes one literal piece of format text. Single separator characters and the pairs ", " and
    /// ". " pass through unquoted. An empty value writes nothing. Anything else is wrapped in
    /// double quotes, so abc becomes "abc". Matching is on the whole value, so ":-" is quoted.
    /// </summary>
    private static void WriteQuotedFormatText(XmlQueryRuntime runtime, XPathNavigator context) {
      XmlQueryOutput output = runtime.Output;
      XPathNavigator txt_rtf_0 = runtime.TextRtfConstruction(context.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
      if (string.Equals(txt_rtf_0.Value, ":") || string.Equals(txt_rtf_0.Value, "-") || string.Equals(txt_rtf_0.Value, "/") || string.Equals(txt_rtf_0.Value, "\\") || string.Equals(txt_rtf_0.Value, " ") || string.Equals(txt_rtf_0.Value, ",") || string.Equals(txt_rtf_0.Value, ", ") || string.Equals(txt_rtf_0.Value, ".") || string.Equals(txt_rtf_0.Value, ". "))
      {
        output.WriteString(txt_rtf_0.Value);
      }
      else if (string.Equals(txt_rtf_0.Value, ""))
      {
      }
      else
      {
        string tmp0_string;
        string tmp1_string;
        string tmp2_string;
        tmp0_string = "\"";
        tmp1_string = txt_rtf_0.Value;
        tmp2_string = "\"";
        output.WriteString(string.Concat(string.Concat(tmp0_string, tmp1_string), tmp2_string));
      }
    }
    
    /// <summary>
    /// Writes a percentage format code: the output of WriteNumberFormatCodeParts followed by "%".
    /// When flag equals 1 this becomes the text of a c:formatCode element; otherwise it becomes the
    /// formatCode attribute of a c:numFmt element.
    /// </summary>
    private static void kg(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> numId, string format, IList<XPathItem> styleName, IList<XPathItem> flag) {
      XmlQueryOutput output = runtime.Output;
      XsltLibrary tmp0_library = runtime.XsltFunctions;
      XmlQueryItemSequence seq_0 = null;
      // flag is compared with the number 1 by XPath general equality, which is true if any item
      // matches. An empty flag never matches and falls through to the numFmt branch.
      if (tmp0_library.EqualityOperator(0, flag, XmlQueryItemSequence.CreateOrReuse(seq_0, XmlILStorageConverter.DoubleToAtomicValue(1, 2, runtime))))
      {
        XmlQueryItemSequence seq_1 = null;
        XmlQueryNodeSequence seq_2 = null;
        output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
        // Element content is started before output is redirected. The element therefore stays open
        // on the saved writer tmp0_output while the parts are captured.
        output.StartElementContentUnchecked();
        XmlQueryOutput tmp0_output = output;
        // From here, output points at a temporary tree, so whatever WriteNumberFormatCodeParts
        // writes becomes tmp2_rtf rather than document text. EndRtfConstruction restores output,
        // and the final text must go through the saved writer.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        XmlQueryRuntime tmp1_runtime = runtime;
        XPathNavigator tmp1_it0 = context;
        // The parts writer receives an empty string here; kh passes its captured currency text
        // instead.
        seq_1 = XmlQueryItemSequence.CreateOrReuse(seq_1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        WriteNumberFormatCodeParts(tmp1_runtime, tmp1_it0, seq_1);
        XPathNavigator tmp2_rtf = runtime.EndRtfConstruction(out output);
        XsltLibrary tmp2_library = runtime.XsltFunctions;
        seq_2 = XmlQueryNodeSequence.CreateOrReuse(seq_2);
        XmlQueryNodeSequence tmp3_seq = seq_2;
        XPathNavigator tmp6_iter = null;
        tmp6_iter = SyncToNavigator(tmp6_iter, context);
        // The format prefix is used only when this attribute exists and equals some item of
        // styleName. A missing attribute or an empty styleName gives the bare parts plus "%". With
        // format "P" and parts "0.00", the result is "P0.00%" or "0.00%".
        if (tmp6_iter.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
        {
          tmp3_seq.AddClone(tmp6_iter);
          tmp3_seq = seq_2;
        }
        tmp0_output.WriteStringUnchecked(tmp2_library.EqualityOperator(0, seq_2, styleName) ? string.Concat(format, tmp2_rtf.Value, "%") : string.Concat(tmp2_rtf.Value, "%"));
        output.WriteEndElement();
      }
      else
      {
        XmlQueryItemSequence seq_3 = null;
        XmlQueryNodeSequence seq_4 = null;
        output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
        // The attribute is opened before output is redirected. The captured text is written into
        // it through tmp3_output, and it is closed only after output is restored.
        output.WriteStartAttributeUnchecked("formatCode");
        XmlQueryOutput tmp3_output = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        XmlQueryRuntime tmp4_runtime = runtime;
        XPathNavigator tmp4_it0 = context;
        seq_3 = XmlQueryItemSequence.CreateOrReuse(seq_3, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        WriteNumberFormatCodeParts(tmp4_runtime, tmp4_it0, seq_3);
        XPathNavigator tmp5_rtf = runtime.EndRtfConstruction(out output);
        XsltLibrary tmp7_library = runtime.XsltFunctions;
        seq_4 = XmlQueryNodeSequence.CreateOrReuse(seq_4);
        XmlQueryNodeSequence tmp8_seq = seq_4;
        XPathNavigator tmp11_iter = null;
        tmp11_iter = SyncToNavigator(tmp11_iter, context);
        if (tmp11_iter.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
        {
          tmp8_seq.AddClone(tmp11_iter);
          tmp8_seq = seq_4;
        }
        tmp3_output.WriteStringUnchecked(tmp7_library.EqualityOperator(0, seq_4, styleName) ? string.Concat(format, tmp5_rtf.Value, "%") : string.Concat(tmp5_rtf.Value, "%"));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
    }
    
    /// <summary>
    /// Same shape as kg, with two differences: no "%" is appended, and the parts writer receives
    /// the captured output of WriteCurrencySymbolCode as its parameter instead of an empty string.
    /// </summary>
    private static void kh(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> numId, string format, IList<XPathItem> styleName, IList<XPathItem> flag) {
      XmlQueryOutput output = runtime.Output;
      // Output is redirected from the start, so everything WriteCurrencySymbolCode writes is
      // captured into tmp10_rtf and nothing reaches the document before EndRtfConstruction.
      runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
      XmlQueryRuntime urn_2 = runtime;
      XPathNavigator urn_3 = context;
      XmlQueryRuntime tmp0_runtime = runtime;
      ElementContentIterator tmp1_iter = default(ElementContentIterator);
      tmp1_iter.Create(context, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      // Text of the first matching child only; empty when there is none.
      XPathNavigator tmp2_rtf = tmp0_runtime.TextRtfConstruction(tmp1_iter.MoveNext() ? tmp1_iter.Current.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
      XmlQueryNodeSequence seq_0 = null;
      seq_0 = XmlQueryNodeSequence.CreateOrReuse(seq_0);
      XmlQueryNodeSequence tmp3_seq = seq_0;
      ElementContentIterator tmp4_iter = default(ElementContentIterator);
      // This scan and the next each collect one attribute from every matching child, in child
      // order. Children without the attribute add nothing.
      tmp4_iter.Create(context, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      XPathNavigator tmp5_it0 = default(XPathNavigator);
      while (tmp4_iter.MoveNext())
      {
        tmp5_it0 = SyncToNavigator(tmp5_it0, tmp4_iter.Current);
        if (tmp5_it0.MoveToAttribute(runtime.GetAtomizedName(250), runtime.GetAtomizedName(27)))
        {
          tmp3_seq.AddClone(tmp5_it0);
          tmp3_seq = seq_0;
        }
      }
      XmlQueryNodeSequence seq_1 = seq_0;
      XmlQueryNodeSequence tmp6_seq = null;
      tmp6_seq = XmlQueryNodeSequence.CreateOrReuse(tmp6_seq);
      XmlQueryNodeSequence tmp7_seq = tmp6_seq;
      ElementContentIterator tmp8_iter = default(ElementContentIterator);
      tmp8_iter.Create(context, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      XPathNavigator tmp9_it0 = default(XPathNavigator);
      while (tmp8_iter.MoveNext())
      {
        tmp9_it0 = SyncToNavigator(tmp9_it0, tmp8_iter.Current);
        if (tmp9_it0.MoveToAttribute(runtime.GetAtomizedName(251), runtime.GetAtomizedName(27)))
        {
          tmp7_seq.AddClone(tmp9_it0);
          tmp7_seq = tmp6_seq;
        }
      }
      WriteCurrencySymbolCode(urn_2, urn_3, tmp2_rtf, seq_1, tmp6_seq);
      XPathNavigator tmp10_rtf = runtime.EndRtfConstruction(out output);
      XsltLibrary tmp10_library = runtime.XsltFunctions;
      XmlQueryItemSequence seq_2 = null;
      XmlQueryNodeSequence seq_3 = null;
      XmlQueryNodeSequence seq_4 = null;
      // Evaluated after output is restored, so the element below goes to the document.
      if (tmp10_library.EqualityOperator(0, flag, XmlQueryItemSequence.CreateOrReuse(seq_2, XmlILStorageConverter.DoubleToAtomicValue(1, 2, runtime))))
      {
        output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
        XmlQueryOutput tmp11_output = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        XmlQueryRuntime tmp12_runtime = runtime;
        XPathNavigator tmp12_it0 = context;
        seq_3 = XmlQueryNodeSequence.CreateOrReuse(seq_3, tmp10_rtf);
        WriteNumberFormatCodeParts(tmp12_runtime, tmp12_it0, seq_3);
        XPathNavigator tmp13_rtf = runtime.EndRtfConstruction(out output);
        XsltLibrary tmp13_library = runtime.XsltFunctions;
        seq_4 = XmlQueryNodeSequence.CreateOrReuse(seq_4);
        XmlQueryNodeSequence tmp14_seq = seq_4;
        XPathNavigator tmp17_iter = null;
        tmp17_iter = SyncToNavigator(tmp17_iter, context);
        if (tmp17_iter.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
        {
          tmp14_seq.AddClone(tmp17_iter);
          tmp14_seq = seq_4;
        }
        // Without a style match, the text is the captured parts alone, with no prefix and no
        // suffix.
        tmp11_output.WriteStringUnchecked(tmp13_library.EqualityOperator(0, seq_4, styleName) ? string.Concat(format, tmp13_rtf.Value) : tmp13_rtf.Value);
        output.WriteEndElement();
      }
      else
      {
        output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
        output.WriteStartAttributeUnchecked("formatCode");
        XmlQueryOutput tmp18_output = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        XmlQueryRuntime tmp19_runtime = runtime;
        XPathNavigator tmp19_it0 = context;
        seq_3 = XmlQueryNodeSequence.CreateOrReuse(seq_3, tmp10_rtf);
        WriteNumberFormatCodeParts(tmp19_runtime, tmp19_it0, seq_3);
        XPathNavigator tmp20_rtf = runtime.EndRtfConstruction(out output);
        XsltLibrary tmp20_library = runtime.XsltFunctions;
        seq_4 = XmlQueryNodeSequence.CreateOrReuse(seq_4);
        XmlQueryNodeSequence tmp21_seq = seq_4;
        XPathNavigator tmp24_iter = null;
        tmp24_iter = SyncToNavigator(tmp24_iter, context);
        if (tmp24_iter.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
        {
          tmp21_seq.AddClone(tmp24_iter);
          tmp21_seq = seq_4;
        }
        tmp18_output.WriteStringUnchecked(tmp20_library.EqualityOperator(0, seq_4, styleName) ? string.Concat(format, tmp20_rtf.Value) : tmp20_rtf.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
    }
}
