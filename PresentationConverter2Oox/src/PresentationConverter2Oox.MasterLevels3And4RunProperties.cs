public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes attributes onto a run-properties element the caller has already opened, then its
    /// fill, underline-fill and shadow children, then hands over to WriteMasterLevel4Fonts for the font children. The
    /// spc and strike attributes come first because no attribute can be added to an element once
    /// its child content has started.
    /// </summary>
    private static void WriteMasterLevel4StrikeColorShadow(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator outlineName4, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator italicStyle) {
      // Each iterator and navigator pair below is used by exactly one scan. Every scan walks the
      // children of y that match atom 84 in namespace atom 6, and a child without the tested
      // attribute is skipped.
      System.Xml.Xsl.Runtime.ElementContentIterator solidStrikeIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator solidStrikeNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator doubleStrikeIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator doubleStrikeNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator solidTypeIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator solidTypeNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator underlineCheckIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator underlineCheckNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator underlineColorIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator underlineColorNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator shadowIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator shadowNavigator = null;
      // output starts as the document writer. Each StartRtfConstruction call below replaces it,
      // through its out parameter, with a capture writer. The matching EndRtfConstruction restores
      // the document writer, so anything written between the two calls is captured as a fragment
      // instead of being emitted.
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      // WriteOutlineLetterSpacing runs at outline level 4. Its text is captured rather than
      // emitted, so the spacing can be tested before any spc attribute is opened.
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      PresentationConverter2Oox.WriteOutlineLetterSpacing(x, y, 4d, "spc", slideMasterName);
      System.Xml.XPath.XPathNavigator space = x.EndRtfConstruction(out output);
      // Example: a captured "150" writes spc="150", and an empty capture writes no spc attribute.
      // The captured navigator space is also handed on to WriteMasterLevel4Fonts at the end.
      if (!string.Equals(space.Value, "")) {
        output.WriteStartAttributeLocalName("spc");
        output.WriteStringUnchecked(space.Value);
        output.WriteEndAttribute();
      }
      // Strike is chosen in priority order across three scans. Attribute 164 equal to "solid" on
      // any child gives sngStrike. Failing that, attribute 164 containing "double" gives
      // dblStrike. Failing both, attribute 165 equal to "solid" gives sngStrike again.
      bool solidStrike = false;
      solidStrikeIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (solidStrikeIterator.MoveNext()) {
        solidStrikeNavigator = PresentationConverter2Oox.SyncToNavigator(solidStrikeNavigator, solidStrikeIterator.Current);
        // The comparison is exact and case-sensitive, so "Solid" does not match here and falls
        // through to the later scans.
        if (solidStrikeNavigator.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && string.Equals(solidStrikeNavigator.Value, "solid")) {
          solidStrike = true;
          break;
        }
      }
      bool doubleStrike = false;
      // The double scan runs only when no solid value was found, so a child with "solid" wins even
      // if another child's value contains "double".
      if (!solidStrike) {
        doubleStrikeIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (doubleStrikeIterator.MoveNext()) {
          doubleStrikeNavigator = PresentationConverter2Oox.SyncToNavigator(doubleStrikeNavigator, doubleStrikeIterator.Current);
          // XsltFunctions.Contains is a substring test, so a value with "double" anywhere in it
          // matches, not only the exact word.
          if (doubleStrikeNavigator.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(doubleStrikeNavigator.Value, "double")) {
            doubleStrike = true;
            break;
          }
        }
      }
      bool solidType = false;
      // Attribute 165 is consulted only as a last fallback. When none of the three conditions
      // holds, no strike attribute is written at all.
      if (!solidStrike && !doubleStrike) {
        solidTypeIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (solidTypeIterator.MoveNext()) {
          solidTypeNavigator = PresentationConverter2Oox.SyncToNavigator(solidTypeNavigator, solidTypeIterator.Current);
          if (solidTypeNavigator.MoveToAttribute(x.GetAtomizedName(165), x.GetAtomizedName(6)) && string.Equals(solidTypeNavigator.Value, "solid")) {
            solidType = true;
            break;
          }
        }
      }
      // At most one strike attribute is written, because the three flags can only be set under
      // mutually exclusive conditions.
      if (solidStrike) {
        output.WriteStartAttributeLocalName("strike");
        output.WriteStringUnchecked("sngStrike");
        output.WriteEndAttribute();
      } else if (doubleStrike) {
        output.WriteStartAttributeLocalName("strike");
        output.WriteStringUnchecked("dblStrike");
        output.WriteEndAttribute();
      } else if (solidType) {
        output.WriteStartAttributeLocalName("strike");
        output.WriteStringUnchecked("sngStrike");
        output.WriteEndAttribute();
      }
      // The text fill is written unconditionally, and whatever WriteOutlineFontColor produces becomes val as it
      // stands, with no "#" stripping here.
      output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      // The r, office and pzip declarations are repeated on every element this method and
      // WriteMasterLevel4Fonts open with WriteStartElement. The inner elements opened with the
      // unchecked calls carry none.
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      // StartElementContentUnchecked closes the attribute section of solidFill, so srgbClr can
      // follow as its child.
      output.StartElementContentUnchecked();
      output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      // The val attribute is opened before the capture starts. The capture only buffers
      // WriteOutlineFontColor's text, which is written into val once output is back on the
      // document writer.
      output.WriteStartAttributeUnchecked("val");
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      PresentationConverter2Oox.WriteOutlineFontColor(x, y, 4d, "val", slideMasterName);
      // Value flattens the captured fragment to its string value before it is copied into val.
      string colorValue = x.EndRtfConstruction(out output).Value;
      output.WriteStringUnchecked(colorValue);
      output.WriteEndAttributeUnchecked();
      // srgbClr gets no children. This call only ends its attribute section so the end tag can
      // follow.
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteEndElement();
      bool hasUnderlineColor = false;
      // uFill is written when any child carries attribute 166 with a value other than
      // "font-color". Children holding only "font-color", or no child with the attribute, produce
      // no uFill element.
      underlineCheckIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (underlineCheckIterator.MoveNext()) {
        underlineCheckNavigator = PresentationConverter2Oox.SyncToNavigator(underlineCheckNavigator, underlineCheckIterator.Current);
        if (underlineCheckNavigator.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6)) && !string.Equals(underlineCheckNavigator.Value, "font-color")) {
          hasUnderlineColor = true;
          break;
        }
      }
      if (hasUnderlineColor) {
        output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // The color is read from the first child that carries attribute 166 at all, whatever its
        // value, and the loop stops there.
        string underlineColor = "";
        underlineColorIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (underlineColorIterator.MoveNext()) {
          underlineColorNavigator = PresentationConverter2Oox.SyncToNavigator(underlineColorNavigator, underlineColorIterator.Current);
          if (underlineColorNavigator.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6))) {
            underlineColor = underlineColorNavigator.Value;
            break;
          }
        }
        // substring-after drops everything up to and including the first "#". For example,
        // "#336699" becomes "336699", and a value without "#" yields an empty val.
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(underlineColor, "#"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // WriteEndElement closes uFill, which was opened with the checked WriteStartElement. Its
        // inner elements were closed with the unchecked variants just above.
        output.WriteEndElement();
      }
      // The shadow test reads attribute 163 in namespace atom 71, a different namespace atom from
      // the other scans. Any value other than "none" on any child turns the shadow on.
      bool hasShadow = false;
      shadowIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (shadowIterator.MoveNext()) {
        shadowNavigator = PresentationConverter2Oox.SyncToNavigator(shadowNavigator, shadowIterator.Current);
        if (shadowNavigator.MoveToAttribute(x.GetAtomizedName(163), x.GetAtomizedName(71)) && !string.Equals(shadowNavigator.Value, "none")) {
          hasShadow = true;
          break;
        }
      }
      if (hasShadow) {
        // Every attribute and the color of the shadow are constants, and nothing from the source
        // attribute is copied. Two different non-"none" values therefore produce identical output.
        output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("blurRad");
        output.WriteStringUnchecked("38100");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("dist");
        output.WriteStringUnchecked("38100");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("dir");
        output.WriteStringUnchecked("2700000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("000000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // alpha is written as a child of srgbClr, so it modifies this black shadow color rather
        // than the text fill.
        output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("43137");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
      }
      // The font children come last, after solidFill, the optional uFill and the optional
      // effectLst. WriteMasterLevel4Fonts writes only child elements into the element that is
      // still open.
      PresentationConverter2Oox.WriteMasterLevel4Fonts(x, y, space, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName4);
    }
    
    /// <summary>
    /// Appends three font children in fixed order: latin, with a typeface resolved from the source
    /// at outline level 4, then ea and cs, whose typefaces are constants.
    /// </summary>
    private static void WriteMasterLevel4Fonts(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator space, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName4) {
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      // latin is always written. When the captured typeface is empty, it still appears, with an
      // empty typeface attribute.
      output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteStartAttributeUnchecked("typeface");
      // Same capture and restore as in WriteMasterLevel4StrikeColorShadow. The typeface is written only after output has been
      // switched back to the document writer.
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      PresentationConverter2Oox.WriteOutlineTypeface(x, y, 4d, "typeface", slideMasterName);
      string typeface = x.EndRtfConstruction(out output).Value;
      // The captured face name is copied verbatim, with no trimming or mapping.
      output.WriteStringUnchecked(typeface);
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
      output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteStartAttributeUnchecked("typeface");
      // The ea and cs typefaces do not depend on y or slideMasterName, so every level-4 run gets
      // the same two values.
      output.WriteStringUnchecked("+mn-ea");
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
      output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteStartAttributeUnchecked("typeface");
      output.WriteStringUnchecked("+mn-cs");
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
    }
    
    /// <summary>
    /// Forwards to WriteMasterLevel3ParagraphProperties, changing only the argument order.
    /// </summary>
    private static void WriteMasterLevel3Style(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator outlineName3, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
      PresentationConverter2Oox.WriteMasterLevel3ParagraphProperties(x, y, outlineName3, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName);
    }
    
    /// <summary>
    /// Opens defRPr and writes sz, b and i, then WriteMasterLevel3UnderlineAndKern adds u and kern and the children. The element
    /// is closed only after WriteMasterLevel3UnderlineAndKern returns, so everything WriteMasterLevel3UnderlineAndKern writes lands inside defRPr.
    /// </summary>
    private static void WriteMasterLevel3DefRPr(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName3) {
      // sizeCheckIterator serves only the existence test. fontSizeIterator later rescans the same
      // children to collect every matching attribute.
      System.Xml.Xsl.Runtime.ElementContentIterator sizeCheckIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator sizeCheckNavigator = null;
      System.Xml.Xsl.Runtime.XmlQueryItemSequence sizeSequence = null;
      System.Xml.Xsl.Runtime.XmlQueryNodeSequence fontSizeNodes = null;
      System.Xml.Xsl.Runtime.ElementContentIterator fontSizeIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator fontSizeNavigator = null;
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      // defRPr is opened here and closed at the end of this method. All attributes from this
      // method and from WriteMasterLevel3UnderlineAndKern must therefore be written before
      // anything starts child content.
      output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      // sz is written only when some child has attribute 85 in namespace atom 71. Otherwise the
      // attribute is omitted and neither font-size helper is called.
      bool hasFontSize = false;
      sizeCheckIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (sizeCheckIterator.MoveNext()) {
        sizeCheckNavigator = PresentationConverter2Oox.SyncToNavigator(sizeCheckNavigator, sizeCheckIterator.Current);
        if (sizeCheckNavigator.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
          hasFontSize = true;
          break;
        }
      }
      if (hasFontSize) {
        // The sz attribute stays open across the capture. Only the final text from
        // WriteFontSizeInHundredths is written into it.
        output.WriteStartAttributeUnchecked("sz");
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // Every matching attribute node from every child element is collected, not only the first.
        // They are handed to WriteFontSizeInPoints together as one sequence.
        fontSizeNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(fontSizeNodes);
        fontSizeIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (fontSizeIterator.MoveNext()) {
          fontSizeNavigator = PresentationConverter2Oox.SyncToNavigator(fontSizeNavigator, fontSizeIterator.Current);
          if (fontSizeNavigator.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
            // Example: two children that each carry the attribute add two attribute nodes, in
            // document order, to the sequence.
            fontSizeNodes.AddClone(fontSizeNavigator);
          }
        }
        // The capture ends only after WriteFontSizeInPoints returns, so cl's text output becomes fontSize.
        PresentationConverter2Oox.WriteFontSizeInPoints(x, fontSizeNodes, x.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
        string fontSize = x.EndRtfConstruction(out output).Value;
        // The unit is appended before WriteFontSizeInHundredths sees the value: a captured "18" is passed on as "18pt",
        // with "pt" also given as the unit argument. WriteFontSizeInHundredths runs after the capture has ended, so what
        // it writes goes into the sz attribute opened above.
        sizeSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(sizeSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(string.Concat(fontSize, "pt"), 1, x));
        PresentationConverter2Oox.WriteFontSizeInHundredths(x, "pt", sizeSequence);
        output.WriteEndAttributeUnchecked();
      }
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      // Bold and italic are resolved at outline level 3 under the names "b" and "i". Each result
      // is captured so it can be compared here and also handed down to later methods.
      PresentationConverter2Oox.WriteOutlineFontWeightOrStyle(x, y, 3d, "b", slideMasterName);
      System.Xml.XPath.XPathNavigator boldStyle = x.EndRtfConstruction(out output);
      // Only the exact string "bold" writes b="1". Any other captured text, such as "700" or
      // "Bold", writes no b attribute. The italic test below works the same way.
      if (string.Equals(boldStyle.Value, "bold")) {
        output.WriteStartAttributeLocalName("b");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
      }
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      PresentationConverter2Oox.WriteOutlineFontWeightOrStyle(x, y, 3d, "i", slideMasterName);
      System.Xml.XPath.XPathNavigator italicStyle = x.EndRtfConstruction(out output);
      if (string.Equals(italicStyle.Value, "italic")) {
        output.WriteStartAttributeLocalName("i");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
      }
      // The captured bold and italic results are passed on to WriteMasterLevel3UnderlineAndKern, and from there to WriteMasterLevel3StrikeColorShadow.
      PresentationConverter2Oox.WriteMasterLevel3UnderlineAndKern(x, y, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName3);
      // Closes defRPr after WriteMasterLevel3UnderlineAndKern and the methods it calls have
      // finished writing.
      output.WriteEndElement();
    }
    
    /// <summary>
    /// Adds the u and kern attributes to the element WriteMasterLevel3DefRPr opened, then WriteBaselineFromTextPosition and WriteMasterLevel3StrikeColorShadow write the rest. Both
    /// attributes must be written before WriteBaselineFromTextPosition and WriteMasterLevel3StrikeColorShadow run, because no attribute can follow child
    /// content.
    /// </summary>
    private static void WriteMasterLevel3UnderlineAndKern(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName3) {
      System.Xml.Xsl.Runtime.ElementContentIterator underlineSetIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator underlineSetNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator underlineNoneIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator underlineNoneNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator propertiesIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.Xsl.Runtime.ElementContentIterator underlineChildIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.Xsl.Runtime.ElementContentIterator kernTrueIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator kernTrueNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator kernFalseIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator kernFalseNavigator = null;
      System.Xml.Xsl.Runtime.ElementContentIterator kernAnyIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
      System.Xml.XPath.XPathNavigator kernAnyNavigator = null;
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      // Underline is resolved in priority order. Attribute 170 with any value other than "none"
      // takes u from WriteOutlineUnderline. Attribute 170 equal to "none" writes u="none". If there is neither, and
      // no child element with name 170 exists under any of the elements, u again comes from WriteOutlineUnderline.
      // When only such a child element exists, no u is written here.
      bool underlineSet = false;
      underlineSetIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (underlineSetIterator.MoveNext()) {
        underlineSetNavigator = PresentationConverter2Oox.SyncToNavigator(underlineSetNavigator, underlineSetIterator.Current);
        // Example: a child with "single" sets underlineSet even if another child holds "none",
        // because this scan runs first and stops at the first match.
        if (underlineSetNavigator.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && !string.Equals(underlineSetNavigator.Value, "none")) {
          underlineSet = true;
          break;
        }
      }
      bool underlineNone = false;
      if (!underlineSet) {
        underlineNoneIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (underlineNoneIterator.MoveNext()) {
          underlineNoneNavigator = PresentationConverter2Oox.SyncToNavigator(underlineNoneNavigator, underlineNoneIterator.Current);
          if (underlineNoneNavigator.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && string.Equals(underlineNoneNavigator.Value, "none")) {
            underlineNone = true;
            break;
          }
        }
      }
      bool hasUnderlineChild = false;
      if (!underlineSet && !underlineNone) {
        // Unlike the others, this scan looks for child elements named by atom 170 beneath each
        // matching child, not for an attribute. It stops at the first one found.
        propertiesIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (propertiesIterator.MoveNext()) {
          underlineChildIterator.Create(propertiesIterator.Current, x.GetAtomizedName(170), x.GetAtomizedName(6));
          if (underlineChildIterator.MoveNext()) {
            hasUnderlineChild = true;
            break;
          }
        }
      }
      if (underlineSet) {
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // WriteOutlineUnderline is not given y. Its result depends only on level 3 and
        // slideMasterName, and the attribute value found above only decides that this branch runs.
        PresentationConverter2Oox.WriteOutlineUnderline(x, 3d, "u", slideMasterName);
        System.Xml.XPath.XPathNavigator underline = x.EndRtfConstruction(out output);
        // An empty WriteOutlineUnderline result writes no u attribute.
        if (!string.Equals(underline.Value, "")) {
          output.WriteStartAttributeLocalName("u");
          output.WriteStringUnchecked(underline.Value);
          output.WriteEndAttribute();
        }
      } else if (underlineNone) {
        output.WriteStartAttributeLocalName("u");
        output.WriteStringUnchecked("none");
        output.WriteEndAttribute();
      } else if (!hasUnderlineChild) {
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        PresentationConverter2Oox.WriteOutlineUnderline(x, 3d, "u", slideMasterName);
        System.Xml.XPath.XPathNavigator underline = x.EndRtfConstruction(out output);
        if (!string.Equals(underline.Value, "")) {
          output.WriteStartAttributeLocalName("u");
          output.WriteStringUnchecked(underline.Value);
          output.WriteEndAttribute();
        }
      }
      // Kern resolution: "true" on any child writes kern="1200", and "false" on any child writes
      // kern="0". When no child carries attribute 162, the last block writes kern="0". A child
      // with any other value writes no kern.
      kernTrueIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (kernTrueIterator.MoveNext()) {
        kernTrueNavigator = PresentationConverter2Oox.SyncToNavigator(kernTrueNavigator, kernTrueIterator.Current);
        if (kernTrueNavigator.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && string.Equals(kernTrueNavigator.Value, "true")) {
          output.WriteStartAttributeLocalName("kern");
          output.WriteStringUnchecked("1200");
          output.WriteEndAttribute();
          break;
        }
      }
      kernFalseIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (kernFalseIterator.MoveNext()) {
        kernFalseNavigator = PresentationConverter2Oox.SyncToNavigator(kernFalseNavigator, kernFalseIterator.Current);
        if (kernFalseNavigator.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && string.Equals(kernFalseNavigator.Value, "false")) {
          output.WriteStartAttributeLocalName("kern");
          output.WriteStringUnchecked("0");
          output.WriteEndAttribute();
          break;
        }
      }
      // hasKerning records only whether the attribute is present. Its value was already handled by
      // the two scans above.
      bool hasKerning = false;
      kernAnyIterator.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (kernAnyIterator.MoveNext()) {
        kernAnyNavigator = PresentationConverter2Oox.SyncToNavigator(kernAnyNavigator, kernAnyIterator.Current);
        if (kernAnyNavigator.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6))) {
          hasKerning = true;
          break;
        }
      }
      if (!hasKerning) {
        output.WriteStartAttributeLocalName("kern");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
      }
      // y is passed on unchanged, so both callees work from the same properties element that the
      // scans above tested.
      PresentationConverter2Oox.WriteBaselineFromTextPosition(x, y);
      PresentationConverter2Oox.WriteMasterLevel3StrikeColorShadow(x, y, outlineName3, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName, boldStyle, italicStyle);
    }
  }
