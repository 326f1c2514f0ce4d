public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes the level-6 run attributes spc and strike, then solidFill, an optional uFill, an
    /// optional effectLst, and finally the fonts. Every attribute must be written before the first
    /// child element, so spc and strike have to stay ahead of solidFill.
    /// </summary>
    private static void WriteMasterLevel6StrikeColorShadow(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator outlineName6, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator italicStyle) {
      System.Xml.Xsl.Runtime.ElementContentIterator iterator0 = default, iterator1 = default, iterator2 = default, iterator3 = default, iterator4 = default, iterator5 = default;
      System.Xml.XPath.XPathNavigator nav0 = default, nav1 = default, nav2 = default, nav3 = default, nav4 = default, nav5 = default;
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      // StartRtfConstruction redirects output into a temporary fragment that
      // WriteOutlineLetterSpacing fills. EndRtfConstruction then returns the fragment's root and
      // restores the outer writer.
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      WriteOutlineLetterSpacing(x, y, 6d, "spc", slideMasterName);
      System.Xml.XPath.XPathNavigator nav10 = x.EndRtfConstruction(out output);
      if (!System.String.Equals(nav10.Value, "")) {
        output.WriteStartAttributeLocalName("spc");
        output.WriteStringUnchecked(nav10.Value);
        output.WriteEndAttribute();
      }
      bool solidStrike = false;
      // Strike precedence runs in three steps. First, the first attribute equal to "solid" gives
      // sngStrike. Next, any value containing "double" gives dblStrike. Last, the second attribute
      // equal to "solid" gives sngStrike. At most one strike attribute is written.
      iterator0.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator0.MoveNext()) {
        nav0 = SyncToNavigator(nav0, iterator0.Current);
        if (nav0.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && System.String.Equals(nav0.Value, "solid")) {
          solidStrike = true;
          break;
        }
      }
      if (solidStrike) {
        output.WriteStartAttributeLocalName("strike");
        output.WriteStringUnchecked("sngStrike");
        output.WriteEndAttribute();
      }
      else {
        bool doubleStrike = false;
        iterator1.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (iterator1.MoveNext()) {
          nav1 = SyncToNavigator(nav1, iterator1.Current);
          if (nav1.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav1.Value, "double")) {
            doubleStrike = true;
            break;
          }
        }
        if (doubleStrike) {
          output.WriteStartAttributeLocalName("strike");
          output.WriteStringUnchecked("dblStrike");
          output.WriteEndAttribute();
        }
        else {
          bool solidLine = false;
          iterator2.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
          while (iterator2.MoveNext()) {
            nav2 = SyncToNavigator(nav2, iterator2.Current);
            if (nav2.MoveToAttribute(x.GetAtomizedName(165), x.GetAtomizedName(6)) && System.String.Equals(nav2.Value, "solid")) {
              solidLine = true;
              break;
            }
          }
          if (solidLine) {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked("sngStrike");
            output.WriteEndAttribute();
          }
        }
      }
      // The fill color is always emitted, unlike spc. An empty helper result gives an empty val.
      output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.StartElementContentUnchecked();
      // Nested elements use the unchecked writers and rely on the a prefix bound by the checked
      // WriteStartElement above.
      output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttributeUnchecked("val");
      // The attribute writer is saved before output is redirected to the fragment. The fragment's
      // text is written to it after EndRtfConstruction.
      System.Xml.Xsl.Runtime.XmlQueryOutput vt10 = output;
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      WriteOutlineFontColor(x, y, 6d, "val", slideMasterName);
      vt10.WriteStringUnchecked(x.EndRtfConstruction(out output).Value);
      output.WriteEndAttributeUnchecked();
      output.StartElementContentUnchecked();
      output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteEndElement();
      bool hasUnderlineColor = false;
      iterator3.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator3.MoveNext()) {
        nav3 = SyncToNavigator(nav3, iterator3.Current);
        // uFill is added only when some child carries this attribute with a value other than
        // "font-color". The value "font-color" writes nothing.
        if (nav3.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6)) && !System.String.Equals(nav3.Value, "font-color")) {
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
        System.Xml.Xsl.Runtime.XmlQueryOutput vt11 = output;
        string vt12 = "";
        iterator4.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (iterator4.MoveNext()) {
          nav4 = SyncToNavigator(nav4, iterator4.Current);
          if (nav4.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6))) {
            vt12 = nav4.Value;
            break;
          }
        }
        // Keeps the text after "#". For example, "#FF0000" gives "FF0000". Without a "#",
        // substring-after returns "" and val is empty.
        vt11.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(vt12, "#"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
      }
      bool hasShadow = false;
      iterator5.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator5.MoveNext()) {
        nav5 = SyncToNavigator(nav5, iterator5.Current);
        // Any value other than "none", including "", turns on the fixed shadow. The attribute's
        // actual value is not used.
        if (nav5.MoveToAttribute(x.GetAtomizedName(163), x.GetAtomizedName(71)) && !System.String.Equals(nav5.Value, "none")) {
          hasShadow = true;
          break;
        }
      }
      if (hasShadow) {
        output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("blurRad");
        // DrawingML lengths are in EMU, 12700 per point, so blurRad and dist of 38100 are 3 pt
        // each. dir is in 60000ths of a degree, so 2700000 is 45°.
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
        output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // alpha is in thousandths of a percent, so 43137 is about 43% opacity for the black
        // shadow.
        output.WriteStringUnchecked("43137");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
      }
      // The fonts come last, after the fill, underline fill and shadow children.
      WriteMasterLevel6Fonts(x, y, nav10, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName6);
    }

    /// <summary>
    /// Writes latin, ea and cs in that order. Only latin is taken from the outline style. ea and cs
    /// always refer to the theme minor fonts through "+mn-ea" and "+mn-cs".
    /// </summary>
    private static void WriteMasterLevel6Fonts(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator space, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName6) {
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteStartAttributeUnchecked("typeface");
      // Same save-and-redirect pattern as the fill color: the outer writer is kept while
      // WriteOutlineTypeface writes into the fragment.
      System.Xml.Xsl.Runtime.XmlQueryOutput vt8 = output;
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      WriteOutlineTypeface(x, y, 6d, "typeface", slideMasterName);
      vt8.WriteStringUnchecked(x.EndRtfConstruction(out output).Value);
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
      output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteStartAttributeUnchecked("typeface");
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

    private static void WriteMasterLevel5Style(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator outlineName5, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      WriteMasterLevel5ParagraphProperties(x, y, outlineName5, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName);
    }

    /// <summary>
    /// Writes the level-5 defRPr element. This method writes sz, b and i. The rest come from
    /// WriteMasterLevel5UnderlineAndKern and the methods it calls, all before defRPr is closed.
    /// </summary>
    private static void WriteMasterLevel5DefRPr(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName5) {
      System.Xml.Xsl.Runtime.ElementContentIterator iterator5 = default, iterator6 = default;
      System.Xml.XPath.XPathNavigator nav5 = default, nav6 = default;
      System.Xml.Xsl.Runtime.XmlQueryItemSequence sizeSequence = default;
      System.Xml.Xsl.Runtime.XmlQueryNodeSequence sizeNodes = default;
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      bool hasFontSize = false;
      iterator5.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator5.MoveNext()) {
        nav5 = SyncToNavigator(nav5, iterator5.Current);
        if (nav5.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
          hasFontSize = true;
          break;
        }
      }
      if (hasFontSize) {
        output.WriteStartAttributeUnchecked("sz");
        System.Xml.Xsl.Runtime.XmlQueryRuntime vt15 = x;
        string vt16 = "pt";
        System.Xml.Xsl.Runtime.XmlQueryItemSequence vt17 = sizeSequence;
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime vt18 = x;
        sizeNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sizeNodes);
        // Unlike the presence test above, this collects every matching attribute, not just the
        // first.
        iterator6.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (iterator6.MoveNext()) {
          nav6 = SyncToNavigator(nav6, iterator6.Current);
          if (nav6.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
            sizeNodes.AddClone(nav6);
          }
        }
        // The helper's text becomes a length by appending "pt". For example, a result of 18
        // becomes "18pt", which is converted and passed to WriteFontSizeInHundredths.
        WriteFontSizeInPoints(vt18, sizeNodes, x.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
        sizeSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(vt17, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(x.EndRtfConstruction(out output).Value + "pt", 1, x));
        // EndRtfConstruction has restored the outer writer by this point, and sz is still open.
        WriteFontSizeInHundredths(vt15, vt16, sizeSequence);
        output.WriteEndAttributeUnchecked();
      }
      System.Xml.XPath.XPathNavigator vt21;
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      WriteOutlineFontWeightOrStyle(x, y, 5d, "b", slideMasterName);
      vt21 = x.EndRtfConstruction(out output);
      // b="1" is written only when the helper's text is exactly "bold". Any other result,
      // including "", leaves b unset.
      if (System.String.Equals(vt21.Value, "bold")) {
        output.WriteStartAttributeLocalName("b");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
      }
      System.Xml.XPath.XPathNavigator vt22;
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
      WriteOutlineFontWeightOrStyle(x, y, 5d, "i", slideMasterName);
      vt22 = x.EndRtfConstruction(out output);
      if (System.String.Equals(vt22.Value, "italic")) {
        output.WriteStartAttributeLocalName("i");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
      }
      // The b and i fragments are passed on as boldStyle and italicStyle. The italic fragment
      // comes first in this call.
      WriteMasterLevel5UnderlineAndKern(x, y, vt22, vt21, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName5);
      // Closed only after the helpers return, so everything they write lands inside defRPr.
      output.WriteEndElement();
    }

    /// <summary>
    /// Writes u and kern for level 5, then the baseline and the level-5 strike, color and shadow
    /// part. Each attribute is decided by its own scan of y's children.
    /// </summary>
    private static void WriteMasterLevel5UnderlineAndKern(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName5) {
      System.Xml.Xsl.Runtime.ElementContentIterator iterator0 = default, iterator1 = default, iterator2 = default, iterator3 = default, iterator4 = default, iterator5 = default, iterator6 = default;
      System.Xml.XPath.XPathNavigator nav0 = default, nav1 = default, nav4 = default, nav5 = default, nav6 = default;
      System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
      bool underlined = false;
      iterator0.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator0.MoveNext()) {
        nav0 = SyncToNavigator(nav0, iterator0.Current);
        // Underline precedence: a value other than "none" defers to WriteOutlineUnderline, and
        // "none" writes u="none". If no child carries the attribute, the grandchild element check
        // below decides.
        if (nav0.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && !System.String.Equals(nav0.Value, "none")) {
          underlined = true;
          break;
        }
      }
      if (underlined) {
        System.Xml.XPath.XPathNavigator vt13;
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineUnderline(x, 5d, "u", slideMasterName);
        vt13 = x.EndRtfConstruction(out output);
        // An empty helper result writes no u.
        if (!(System.String.Equals(vt13.Value, ""))) {
          output.WriteStartAttributeLocalName("u");
          output.WriteStringUnchecked(vt13.Value);
          output.WriteEndAttribute();
        }
      }
      else {
        bool notUnderlined = false;
        iterator1.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (iterator1.MoveNext()) {
          nav1 = SyncToNavigator(nav1, iterator1.Current);
          if (nav1.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && System.String.Equals(nav1.Value, "none")) {
            notUnderlined = true;
            break;
          }
        }
        if (notUnderlined) {
          output.WriteStartAttributeLocalName("u");
          output.WriteStringUnchecked("none");
          output.WriteEndAttribute();
        }
        else {
          // Reached only when no child carries the attribute, because the two tests above cover
          // every value. A child that has a grandchild element with this name suppresses u
          // entirely.
          bool hasUnderlineElement = false;
          iterator2.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
          while (iterator2.MoveNext()) {
            iterator3.Create(iterator2.Current, x.GetAtomizedName(170), x.GetAtomizedName(6));
            if (iterator3.MoveNext()) {
              hasUnderlineElement = true;
              break;
            }
          }
          if (!hasUnderlineElement) {
            System.Xml.XPath.XPathNavigator vt14;
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            WriteOutlineUnderline(x, 5d, "u", slideMasterName);
            vt14 = x.EndRtfConstruction(out output);
            if (!(System.String.Equals(vt14.Value, ""))) {
              output.WriteStartAttributeLocalName("u");
              output.WriteStringUnchecked(vt14.Value);
              output.WriteEndAttribute();
            }
          }
        }
      }
      bool kerningOn = false;
      iterator4.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator4.MoveNext()) {
        nav4 = SyncToNavigator(nav4, iterator4.Current);
        // kern is in hundredths of a point. "true" gives 1200, which is 12 pt, and "false" gives
        // 0.
        if (nav4.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && System.String.Equals(nav4.Value, "true")) {
          kerningOn = true;
          break;
        }
      }
      if (kerningOn) {
        output.WriteStartAttributeLocalName("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttribute();
      }
      bool kerningOff = false;
      iterator5.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator5.MoveNext()) {
        nav5 = SyncToNavigator(nav5, iterator5.Current);
        if (nav5.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && System.String.Equals(nav5.Value, "false")) {
          kerningOff = true;
          break;
        }
      }
      if (kerningOff) {
        output.WriteStartAttributeLocalName("kern");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
      }
      bool hasKerning = false;
      iterator6.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
      while (iterator6.MoveNext()) {
        nav6 = SyncToNavigator(nav6, iterator6.Current);
        if (nav6.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6))) {
          hasKerning = true;
          break;
        }
      }
      // A missing attribute is treated like "false". If children carry the attribute only with
      // other values, no kern is written.
      if (!hasKerning) {
        output.WriteStartAttributeLocalName("kern");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
      }
      WriteBaselineFromTextPosition(x, y);
      WriteMasterLevel5StrikeColorShadow(x, y, outlineName5, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName, boldStyle, italicStyle);
    }
}
