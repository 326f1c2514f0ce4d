using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes one numFmt for a currency number style and then hands any following map sibling to
    /// the next-part writers, using numId + 1.
    /// </summary>
    private static void WriteCurrencyNumberFormat(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> format, IList<XPathItem> styleName)
    {
      ElementContentIterator textPropertiesIterator = default(ElementContentIterator);
      ElementContentIterator colorIterator = default(ElementContentIterator);
      ElementContentIterator fontIterator = default(ElementContentIterator);
      FollowingSiblingIterator mapCheckIterator = default(FollowingSiblingIterator);
      FollowingSiblingIterator mapIterator = default(FollowingSiblingIterator);
      XPathNavigator colorNavigator = null;
      XPathNavigator fontNavigator = null;
      XPathNavigator nameNavigator = null;
      XmlQueryNodeSequence colorNodes = null;
      XmlQueryNodeSequence fontNodes = null;
      XmlQueryNodeSequence codeParams = null;
      XmlQueryNodeSequence nameNodes = null;
      
      // The currency symbol code is built into a temporary fragment (formatRtf) and not into the
      // real output. It is reused later as input to WriteNumberFormatCode, once in each branch.
      XmlQueryOutput output = runtime.Output;
      runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl", out output);
      textPropertiesIterator.Create(node, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      // When no matching child exists, the text properties value is the empty string and not null.
      XPathNavigator textProperties = runtime.TextRtfConstruction(!textPropertiesIterator.MoveNext() ? "" : textPropertiesIterator.Current.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl");
      
      colorNodes = XmlQueryNodeSequence.CreateOrReuse(colorNodes);
      colorIterator.Create(node, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      while (colorIterator.MoveNext()) {
        // SyncToNavigator reuses one navigator that moves on every step. AddClone keeps a separate
        // copy of each matching attribute, so later moves do not change what was collected.
        colorNavigator = SyncToNavigator(colorNavigator, colorIterator.Current);
        if (colorNavigator.MoveToAttribute(runtime.GetAtomizedName(250), runtime.GetAtomizedName(27))) {
          colorNodes.AddClone(colorNavigator);
        }
      }
      
      fontNodes = XmlQueryNodeSequence.CreateOrReuse(fontNodes);
      fontIterator.Create(node, runtime.GetAtomizedName(249), runtime.GetAtomizedName(27));
      while (fontIterator.MoveNext()) {
        fontNavigator = SyncToNavigator(fontNavigator, fontIterator.Current);
        if (fontNavigator.MoveToAttribute(runtime.GetAtomizedName(251), runtime.GetAtomizedName(27))) {
          fontNodes.AddClone(fontNavigator);
        }
      }
      
      WriteCurrencySymbolCode(runtime, node, textProperties, colorNodes, fontNodes);
      XPathNavigator formatRtf = runtime.EndRtfConstruction(out output);
      
      nameNavigator = SyncToNavigator(nameNavigator, node);
      string name = !nameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) ? "" : nameNavigator.Value;
      // XPath substring is 1-based, so starting at length - 1 keeps the last two characters: name
      // "N104P1" (length 6) starts at position 5 and gives "P1". A missing name gives "", which
      // never matches the suffixes below.
      string nameSuffix = XsltFunctions.Substring(name, XsltConvert.ToDouble(name.Length) - 1d);
      
      // Names ending in P0, P1 or P2 never get their own numFmt here. Their code is passed on to
      // the map sibling instead, and the method returns even when no such sibling exists.
      if (string.Equals(nameSuffix, "P0") || string.Equals(nameSuffix, "P1") || string.Equals(nameSuffix, "P2")) {
        mapCheckIterator.Create(node, runtime.GetNameFilter(22));
        if (mapCheckIterator.MoveNext()) {
          runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl", out output);
          codeParams = XmlQueryNodeSequence.CreateOrReuse(codeParams, formatRtf);
          WriteNumberFormatCode(runtime, node, codeParams);
          XPathNavigator code = runtime.EndRtfConstruction(out output);
          
          mapIterator.Create(node, runtime.GetNameFilter(22));
          if (mapIterator.MoveNext()) {
            XPathNavigator mapNode = mapIterator.Current;
            // The next part gets numId + 1 as a string: 165 gives "166". A non-numeric numId
            // converts to NaN and is written as "NaN".
            XPathNavigator nextNumId = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(numId) + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl");
            nameNavigator = SyncToNavigator(nameNavigator, node);
            string formatCode;
            // Substring(s, 1, length - 2) drops the last two characters: styleName "N104P1" gives
            // "N104". Only a node whose name equals that stem gets format prepended.
            if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) && string.Equals(nameNavigator.Value, XsltFunctions.Substring(XsltConvert.ToString(styleName), 1d, XsltConvert.ToDouble(XsltConvert.ToString(styleName).Length) - 2d))) {
              // The existing format is prepended only when its first section, the part before ";",
              // differs from this code. Otherwise the code would appear twice. Example: format
              // "0.00;" and code "#,##0" give "0.00;#,##0;". Both branches end with ";" so the
              // next part can be appended.
              formatCode = !string.Equals(code.Value, XsltFunctions.SubstringBefore(XsltConvert.ToString(format), ";")) ? string.Concat(XsltConvert.ToString(format), code.Value, ";") : string.Concat(code.Value, ";");
            }
            else {
              formatCode = string.Concat(code.Value, ";");
            }
            XPathNavigator formatCodeRtf = runtime.TextRtfConstruction(formatCode, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl");
            // The style name passed on is this node's name without its two-character suffix.
            // "N104P1" gives "N104", and a name shorter than two characters gives "".
            WriteNextCurrencyPartFormat(runtime, mapNode, nextNumId, formatCodeRtf, runtime.TextRtfConstruction(XsltFunctions.Substring(name, 1d, XsltConvert.ToDouble(name.Length) - 2d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl"));
          }
        }
        return;
      }
      
      output.WriteStartElement("", "numFmt", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      output.WriteStartAttributeUnchecked("numFmtId");
      output.WriteStringUnchecked(XsltConvert.ToString(numId));
      output.WriteEndAttributeUnchecked();
      output.WriteStartAttributeUnchecked("formatCode");
      // StartRtfConstruction replaces output with a fragment writer. The real writer, whose
      // formatCode attribute is still open, is kept here so the finished code can be written into
      // that attribute.
      XmlQueryOutput attributeOutput = output;
      runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl", out output);
      codeParams = XmlQueryNodeSequence.CreateOrReuse(codeParams, formatRtf);
      WriteNumberFormatCode(runtime, node, codeParams);
      XPathNavigator formatCodeValue = runtime.EndRtfConstruction(out output);
      nameNodes = XmlQueryNodeSequence.CreateOrReuse(nameNodes);
      nameNavigator = SyncToNavigator(nameNavigator, node);
      if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
        nameNodes.AddClone(nameNavigator);
      }
      // EqualityOperator is an XPath general comparison. It is true when any name in nameNodes
      // equals styleName, so a node without the name attribute (empty nameNodes) always writes the
      // plain code. Unlike the P-suffix branch, no trailing ";" is added here.
      attributeOutput.WriteStringUnchecked(!runtime.XsltFunctions.EqualityOperator(0d, nameNodes, styleName) ? formatCodeValue.Value : (!string.Equals(formatCodeValue.Value, XsltFunctions.SubstringBefore(XsltConvert.ToString(format), ";")) ? string.Concat(XsltConvert.ToString(format), formatCodeValue.Value) : formatCodeValue.Value));
      // EndRtfConstruction has restored output to the real writer, so this closes the attribute
      // opened above.
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
      
      // A fresh iterator is created each time because a moved iterator cannot be rewound. Stopping
      // here when no matching sibling follows keeps the single numFmt as the whole result.
      mapCheckIterator.Create(node, runtime.GetNameFilter(22));
      if (!mapCheckIterator.MoveNext()) {
        return;
      }
      
      mapIterator.Create(node, runtime.GetNameFilter(22));
      if (mapIterator.MoveNext()) {
        XPathNavigator mapNode = mapIterator.Current;
        XPathNavigator nextNumId = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(numId) + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl");
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl", out output);
        nameNodes = XmlQueryNodeSequence.CreateOrReuse(nameNodes);
        nameNavigator = SyncToNavigator(nameNavigator, node);
        if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          nameNodes.AddClone(nameNavigator);
        }
        // The fragment handed to the next part holds format only when this node's name matches
        // styleName. Otherwise the fragment is empty.
        if (!runtime.XsltFunctions.EqualityOperator(0d, nameNodes, styleName)) {
          output.WriteStringUnchecked(XsltConvert.ToString(format));
        }
        WriteNextCurrencyFormat(runtime, mapNode, nextNumId, runtime.EndRtfConstruction(out output), "");
      }
    }
    
    /// <summary>
    /// Emits the date/time code built from every child of node, followed by ";@", which adds a text
    /// section "@" after the date/time section.
    /// </summary>
    private static void WriteChartDateTimeFormatCode(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> flag)
    {
      XmlQueryOutput output = runtime.Output;
      XmlQueryItemSequence flagValue = null;
      // flag is compared with the number 1 by XPath equality. A flag of 1 writes c:formatCode with
      // the code as text content; any other value writes c:numFmt with the code in its formatCode
      // attribute.
      flagValue = XmlQueryItemSequence.CreateOrReuse(flagValue, XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
      ContentIterator contentIterator = default(ContentIterator);
      if (runtime.XsltFunctions.EqualityOperator(0d, flag, flagValue)) {
        output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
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
        contentIterator.Create(node);
        while (contentIterator.MoveNext()) {
          WriteDateTimePartCode(runtime, contentIterator.Current);
        }
        output.WriteString(";@");
        output.WriteEndElement();
      }
      else {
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
        contentIterator.Create(node);
        while (contentIterator.MoveNext()) {
          WriteDateTimePartCode(runtime, contentIterator.Current);
        }
        output.WriteStringUnchecked(";@");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
    }
    
    /// <summary>
    /// Builds the same output as WriteChartDateTimeFormatCode: c:formatCode when flag equals 1,
    /// otherwise c:numFmt with a formatCode attribute, each ending in ";@".
    /// </summary>
    private static void jv(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> flag)
    {
      XmlQueryOutput output = runtime.Output;
      XmlQueryItemSequence flagValue = null;
      flagValue = XmlQueryItemSequence.CreateOrReuse(flagValue, XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
      ContentIterator contentIterator = default(ContentIterator);
      if (runtime.XsltFunctions.EqualityOperator(0d, flag, flagValue)) {
        output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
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
        contentIterator.Create(node);
        while (contentIterator.MoveNext()) {
          WriteDateTimePartCode(runtime, contentIterator.Current);
        }
        output.WriteString(";@");
        output.WriteEndElement();
      }
      else {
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
        contentIterator.Create(node);
        while (contentIterator.MoveNext()) {
          WriteDateTimePartCode(runtime, contentIterator.Current);
        }
        output.WriteStringUnchecked(";@");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
      }
    }
    
    private static void WriteYearCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator styleNavigator = null;
      XmlQueryOutput output = runtime.Output;
      styleNavigator = SyncToNavigator(styleNavigator, node);
      string pattern;
      // Only the value "long" selects the four-digit year. A missing attribute or any other value
      // gives "yy".
      if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long")) {
        pattern = "yyyy";
      }
      else {
        pattern = "yy";
      }
      output.WriteString(pattern);
    }
    
    private static void WriteMonthCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator styleNavigator = null;
      XPathNavigator textualNavigator = null;
      XmlQueryOutput output = runtime.Output;
      styleNavigator = SyncToNavigator(styleNavigator, node);
      // A missing style or textual attribute counts as false, so the default is the short numeric
      // month "m".
      bool isLong = styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long");
      textualNavigator = SyncToNavigator(textualNavigator, node);
      bool isTextual = textualNavigator.MoveToAttribute(runtime.GetAtomizedName(245), runtime.GetAtomizedName(27)) && string.Equals(textualNavigator.Value, "true");
      string pattern;
      // Long and textual gives the full name "mmmm", textual alone gives "mmm", long alone gives
      // the two-digit "mm", and neither gives "m".
      if (isLong && isTextual) {
        pattern = "mmmm";
      }
      else if (isTextual) {
        pattern = "mmm";
      }
      else if (isLong) {
        pattern = "mm";
      }
      else {
        pattern = "m";
      }
      output.WriteString(pattern);
    }
    
    /// <summary>
    /// "dddd" is the full weekday name and "ddd" the abbreviated one. These are distinct from the
    /// day-of-month codes "dd" and "d".
    /// </summary>
    private static void WriteWeekdayCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator styleNavigator = null;
      XmlQueryOutput output = runtime.Output;
      styleNavigator = SyncToNavigator(styleNavigator, node);
      string pattern;
      if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long")) {
        pattern = "dddd";
      }
      else {
        pattern = "ddd";
      }
      output.WriteString(pattern);
    }
    
    private static void WriteDayCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator styleNavigator = null;
      XmlQueryOutput output = runtime.Output;
      styleNavigator = SyncToNavigator(styleNavigator, node);
      string pattern;
      if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long")) {
        pattern = "dd";
      }
      else {
        pattern = "d";
      }
      output.WriteString(pattern);
    }
    
    private static void WriteHoursCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator parentNavigator = null;
      XPathNavigator styleNavigator = null;
      XmlQueryOutput output = runtime.Output;
      
      parentNavigator = SyncToNavigator(parentNavigator, node);
      // When the parent's attribute is "false", the hours are wrapped in square brackets. In
      // format codes, "[h]" shows elapsed hours past 24 instead of the hour of the day.
      if (parentNavigator.MoveToParent() && parentNavigator.MoveToAttribute(runtime.GetAtomizedName(246), runtime.GetAtomizedName(27)) && string.Equals(parentNavigator.Value, "false")) {
        output.WriteString("[");
      }
      
      styleNavigator = SyncToNavigator(styleNavigator, node);
      string pattern;
      if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long")) {
        pattern = "hh";
      }
      else {
        pattern = "h";
      }
      output.WriteString(pattern);
      
      // This repeats the same test as the opening bracket so that the brackets are always written
      // in pairs.
      parentNavigator = SyncToNavigator(parentNavigator, node);
      if (parentNavigator.MoveToParent() && parentNavigator.MoveToAttribute(runtime.GetAtomizedName(246), runtime.GetAtomizedName(27)) && string.Equals(parentNavigator.Value, "false")) {
        output.WriteString("]");
      }
    }
    
    /// <summary>
    /// Minutes use the same letters as months. Format codes read "m" or "mm" as minutes only next
    /// to an hour or second code, so the surrounding parts decide the meaning.
    /// </summary>
    private static void WriteMinutesCode(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XPathNavigator styleNavigator = null;
      XmlQueryOutput output = runtime.Output;
      styleNavigator = SyncToNavigator(styleNavigator, node);
      string pattern;
      if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(27)) && string.Equals(styleNavigator.Value, "long")) {
        pattern = "mm";
      }
      else {
        pattern = "m";
      }
      output.WriteString(pattern);
    }
    
    /// <summary>
    /// Adding "AM/PM" to a format code switches its hours to a 12-hour clock.
    /// </summary>
    private static void WriteAmPmCode(XmlQueryRuntime runtime)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteString("AM/PM");
    }
}
