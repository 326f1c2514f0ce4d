public static partial class PresentationConverter2Oox {
    
    // Methods
    private static void WriteMasterLevel3StrikeColorShadow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator outlineName3, System.Xml.XPath.XPathNavigator outlineName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator italicStyle) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // WriteOutlineLetterSpacing writes into a captured fragment instead of the live output.
        // Its text can then be tested before spc is opened at all. Level 3 is passed as the number
        // 3d.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineLetterSpacing(runtime, current, 3d, "spc", slideMasterName);
        // EndRtfConstruction returns the captured fragment and hands the enclosing writer back
        // through output. spacing is tested here and is also passed to WriteMasterLevel3Fonts at
        // the end of this method.
        System.Xml.XPath.XPathNavigator spacing = runtime.EndRtfConstruction(out output);
        // An empty result from WriteOutlineLetterSpacing means no spc attribute at all, rather than spc="".
        if (!string.Equals(spacing.Value, "")) {
            // spc and strike are written as attributes of the element already open in output. They
            // must come before the solidFill child written further down, because an XML writer
            // cannot add attributes once element content has started.
            output.WriteStartAttributeLocalName("spc");
            // The value from WriteOutlineLetterSpacing is copied through verbatim, with no unit conversion here.
            output.WriteStringUnchecked(spacing.Value);
            output.WriteEndAttribute();
        }
        
        System.Xml.Xsl.Runtime.ElementContentIterator solidStrikeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator solidStrikeNavigator = null;
        bool hasSolidStrike = false;
        // Each scan here walks the child elements of current matching atom 84 in namespace atom 6
        // and stops at the first child that passes the test. Strike is decided in priority order:
        // attribute 164 equal to "solid", then attribute 164 containing "double", then attribute
        // 165 equal to "solid".
        solidStrikeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (solidStrikeIterator.MoveNext()) {
            // SyncToNavigator re-points the reused navigator at the iterator's current child on
            // each pass, so MoveToAttribute starts from that child. When the attribute is missing,
            // MoveToAttribute returns false and the && stops before Value is read.
            solidStrikeNavigator = SyncToNavigator(solidStrikeNavigator, solidStrikeIterator.Current);
            if (solidStrikeNavigator.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && string.Equals(solidStrikeNavigator.Value, "solid")) {
                hasSolidStrike = true;
                break;
            }
        }
        // A "solid" value on any child wins, even if an earlier child's value contains "double",
        // because the solid scan covers every child before the double scan begins.
        if (hasSolidStrike) {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked("sngStrike");
            output.WriteEndAttribute();
        }
        else {
            System.Xml.Xsl.Runtime.ElementContentIterator doubleStrikeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator doubleStrikeNavigator = null;
            bool hasDoubleStrike = false;
            doubleStrikeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (doubleStrikeIterator.MoveNext()) {
                doubleStrikeNavigator = SyncToNavigator(doubleStrikeNavigator, doubleStrikeIterator.Current);
                // Contains is a substring test here, while both solid tests use exact equality. So
                // "xdoublex" matches this test, but "xsolidx" matches neither solid test.
                if (doubleStrikeNavigator.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(doubleStrikeNavigator.Value, "double")) {
                    hasDoubleStrike = true;
                    break;
                }
            }
            if (hasDoubleStrike) {
                output.WriteStartAttributeLocalName("strike");
                output.WriteStringUnchecked("dblStrike");
                output.WriteEndAttribute();
            }
            else {
                System.Xml.Xsl.Runtime.ElementContentIterator strikeTypeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.XPath.XPathNavigator strikeTypeNavigator = null;
                bool hasSolidStrikeType = false;
                // This is reached only when no child has attribute 164 equal to "solid" or
                // containing "double". Attribute 165 must equal "solid" exactly. Any other outcome
                // leaves the run with no strike attribute.
                strikeTypeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (strikeTypeIterator.MoveNext()) {
                    strikeTypeNavigator = SyncToNavigator(strikeTypeNavigator, strikeTypeIterator.Current);
                    if (strikeTypeNavigator.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(6)) && string.Equals(strikeTypeNavigator.Value, "solid")) {
                        hasSolidStrikeType = true;
                        break;
                    }
                }
                if (hasSolidStrikeType) {
                    output.WriteStartAttributeLocalName("strike");
                    output.WriteStringUnchecked("sngStrike");
                    output.WriteEndAttribute();
                }
            }
        }
        
        // solidFill is always written, even when WriteOutlineFontColor yields an empty string, in which case srgbClr
        // gets val="".
        output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // colorOutput keeps the writer that has val open. StartRtfConstruction on the next line
        // replaces output with a fragment writer that captures WriteOutlineFontColor's text.
        System.Xml.Xsl.Runtime.XmlQueryOutput colorOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontColor(runtime, current, 3d, "val", slideMasterName);
        // The fragment's text goes into val through colorOutput. After EndRtfConstruction, output
        // is the enclosing writer again, and the calls below close the attribute and both elements
        // on it.
        colorOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This closes solidFill, the element opened with the checked WriteStartElement; srgbClr
        // was closed by the unchecked call just above.
        output.WriteEndElement();
        
        System.Xml.Xsl.Runtime.ElementContentIterator underlineColorIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator underlineColorNavigator = null;
        bool hasUnderlineColor = false;
        // uFill is written when some child carries attribute 166 with any value other than
        // "font-color". Children lacking attribute 166 are skipped, so if no child has it there is
        // no uFill.
        underlineColorIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (underlineColorIterator.MoveNext()) {
            underlineColorNavigator = SyncToNavigator(underlineColorNavigator, underlineColorIterator.Current);
            if (underlineColorNavigator.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)) && !string.Equals(underlineColorNavigator.Value, "font-color")) {
                hasUnderlineColor = true;
                break;
            }
        }
        if (hasUnderlineColor) {
            output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            System.Xml.Xsl.Runtime.ElementContentIterator colorValueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator colorValueNavigator = null;
            string underlineColor = "";
            // The colour comes from the first child that has attribute 166 at all. This is a
            // separate scan from the test above and is not tied to the child that passed it.
            colorValueIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (colorValueIterator.MoveNext()) {
                colorValueNavigator = SyncToNavigator(colorValueNavigator, colorValueIterator.Current);
                if (colorValueNavigator.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6))) {
                    underlineColor = colorValueNavigator.Value;
                    break;
                }
            }
            // SubstringAfter keeps the text after the first "#", so "#3366FF" becomes "3366FF". A
            // value with no "#" yields an empty string, giving val="".
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(underlineColor, "#"));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // WriteEndElement closes uFill; the inner solidFill and srgbClr were already closed by
            // the unchecked calls above.
            output.WriteEndElement();
        }
        
        System.Xml.Xsl.Runtime.ElementContentIterator shadowIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator shadowNavigator = null;
        bool hasShadow = false;
        // The shadow test reads attribute 163 in namespace atom 71, unlike the other tests here,
        // which use namespace atom 6. Any value other than "none" turns on the fixed shadow.
        shadowIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (shadowIterator.MoveNext()) {
            shadowNavigator = SyncToNavigator(shadowNavigator, shadowIterator.Current);
            if (shadowNavigator.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && !string.Equals(shadowNavigator.Value, "none")) {
                hasShadow = true;
                break;
            }
        }
        if (hasShadow) {
            output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The shadow is fixed rather than read from the source. In DrawingML units, blurRad
            // and dist are EMUs, with 38100 equal to 3 points. dir is in 60000ths of a degree, so
            // 2700000 is 45 degrees.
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
            // The shadow colour is black. alpha 43137, in DrawingML's thousandths of a percent, is
            // about 43 percent opacity.
            output.WriteStringUnchecked("000000");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("43137");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // This closes effectLst; outerShdw, srgbClr and alpha were closed above in reverse
            // order of opening.
            output.WriteEndElement();
        }
        // The fonts are written last, after every other child this method writes. The spacing
        // fragment and the bold and italic fragments are passed on, in an argument order that
        // differs from this method's own parameter list.
        WriteMasterLevel3Fonts(runtime, current, spacing, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName3);
    }
    
    /// <summary>
    /// This writes the three font slots. Only latin is looked up, through WriteOutlineTypeface. East Asian and
    /// complex-script text always get the fixed theme references below.
    /// </summary>
    private static void WriteMasterLevel3Fonts(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator space, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName3) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        System.Xml.Xsl.Runtime.XmlQueryOutput typefaceOutput = output;
        // As with val above, typefaceOutput holds the writer with typeface open, while
        // WriteOutlineTypeface writes into a fragment at level 3.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineTypeface(runtime, current, 3d, "typeface", slideMasterName);
        // EndRtfConstruction restores output, and the captured text is written through
        // typefaceOutput into typeface; an empty result yields typeface="".
        typefaceOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        // This closes latin; ea and cs follow as its siblings in that order.
        output.WriteEndElement();
        output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        // "+mn-ea" and "+mn-cs" are DrawingML theme references to the minor font's East Asian and
        // complex-script faces.
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        // The method writes three elements and no attributes of the enclosing element, so it must
        // run where element content is allowed.
        output.WriteEndElement();
    }
    
    private static void WriteMasterLevel2Style(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator outlineName2, System.Xml.XPath.XPathNavigator outlineName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName) {
        // The level 2 style step only forwards to WriteMasterLevel2ParagraphProperties with the
        // same values, with masterOutlineName moved ahead of slideMasterName and smId ahead of
        // vmlPageNo.
        WriteMasterLevel2ParagraphProperties(runtime, current, outlineName2, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
    }
    
    /// <summary>
    /// This opens defRPr and fills in its attributes in the order sz, b, i, then u and kern in WriteMasterLevel2UnderlineAndKern.
    /// Everything WriteMasterLevel2UnderlineAndKern and its callees write sits inside this element until the end element below.
    /// </summary>
    private static void WriteMasterLevel2DefRPr(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName2) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Attributes can be added to defRPr only until its first child element is written. That is
        // why sz, b, i, u and kern are settled first, in that order.
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
        
        System.Xml.Xsl.Runtime.ElementContentIterator fontSizeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator fontSizeNavigator = null;
        bool hasFontSize = false;
        // sz is attempted only when some matching child has attribute 85 in namespace atom 71;
        // without it, defRPr gets no sz.
        fontSizeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (fontSizeIterator.MoveNext()) {
            fontSizeNavigator = SyncToNavigator(fontSizeNavigator, fontSizeIterator.Current);
            if (fontSizeNavigator.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                hasFontSize = true;
                break;
            }
        }
        if (hasFontSize) {
            // The sz attribute is opened on the live writer first, and the size text is then
            // computed into a fragment. The value of sz is whatever WriteFontSizeInHundredths
            // writes once output is restored.
            output.WriteStartAttributeUnchecked("sz");
            System.Xml.Xsl.Runtime.XmlQueryItemSequence sizeSequence = null;
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            // A fresh sequence is used here. Unlike the other lookups, this loop does not break,
            // so every matching child's value is collected and passed to WriteFontSizeInPoints together.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence fontSizes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            System.Xml.Xsl.Runtime.ElementContentIterator sizeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator sizeNavigator = null;
            sizeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (sizeIterator.MoveNext()) {
                sizeNavigator = SyncToNavigator(sizeNavigator, sizeIterator.Current);
                if (sizeNavigator.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                    // AddClone stores a clone, so moving sizeNavigator on the next pass does not
                    // shift entries already collected. Each entry is positioned on attribute 85.
                    fontSizes.AddClone(sizeNavigator);
                }
            }
            // The fragment text produced by WriteFontSizeInPoints gets "pt" appended before being handed to WriteFontSizeInHundredths. For
            // example, "18" becomes "18pt".
            WriteFontSizeInPoints(runtime, fontSizes, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            // CreateOrReuse with a null sequence gives a new sequence holding the one string. The
            // concatenation uses the fragment's whole text, so an empty result becomes just "pt".
            sizeSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(sizeSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(string.Concat(runtime.EndRtfConstruction(out output).Value, "pt"), 1, runtime));
            // EndRtfConstruction has already restored output, so WriteFontSizeInHundredths writes
            // straight into the open sz attribute. It is given "pt", matching the suffix appended
            // above.
            WriteFontSizeInHundredths(runtime, "pt", sizeSequence);
            output.WriteEndAttributeUnchecked();
        }
        
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // Bold is worked out for level 2 (2d) into a fragment. Only the exact text "bold" gives
        // b="1"; any other value, including an empty one, writes no b at all rather than b="0".
        WriteOutlineFontWeightOrStyle(runtime, current, 2d, "b", slideMasterName);
        // boldStyle and italicStyle are kept as fragments because they are passed on through WriteMasterLevel2UnderlineAndKern to
        // WriteMasterLevel2StrikeColorShadow.
        System.Xml.XPath.XPathNavigator boldStyle = runtime.EndRtfConstruction(out output);
        if (string.Equals(boldStyle.Value, "bold")) {
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontWeightOrStyle(runtime, current, 2d, "i", slideMasterName);
        System.Xml.XPath.XPathNavigator italicStyle = runtime.EndRtfConstruction(out output);
        // Likewise, only the exact text "italic" writes i="1"; any other text leaves i unset.
        if (string.Equals(italicStyle.Value, "italic")) {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // This is called before WriteEndElement, so the u and kern attributes it writes land on
        // this defRPr.
        WriteMasterLevel2UnderlineAndKern(runtime, current, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName2);
        output.WriteEndElement();
    }
    
    private static void WriteMasterLevel2UnderlineAndKern(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName2) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        
        System.Xml.Xsl.Runtime.ElementContentIterator underlineIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator underlineNavigator = null;
        bool hasUnderline = false;
        underlineIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (underlineIterator.MoveNext()) {
            underlineNavigator = SyncToNavigator(underlineNavigator, underlineIterator.Current);
            // Underline is resolved in three steps. First, a value other than "none" takes its
            // type from WriteOutlineUnderline. Second, an explicit "none" gives u="none". Third, only when no child
            // has a child element named 170 does it fall back to WriteOutlineUnderline again.
            if (underlineNavigator.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && !string.Equals(underlineNavigator.Value, "none")) {
                hasUnderline = true;
                break;
            }
        }
        // If a non-"none" value exists but WriteOutlineUnderline yields an empty string, no u is
        // written. The explicit "none" scan is then skipped, even when another child has "none".
        if (hasUnderline) {
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            // WriteOutlineUnderline receives no node, so the type it returns depends only on slideMasterName and the
            // fixed arguments.
            WriteOutlineUnderline(runtime, 2d, "u", slideMasterName);
            // underlineType is read only through Value, so any markup the helper wrote collapses
            // to its text.
            System.Xml.XPath.XPathNavigator underlineType = runtime.EndRtfConstruction(out output);
            // An empty type from WriteOutlineUnderline means no u attribute is written.
            if (!string.Equals(underlineType.Value, "")) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underlineType.Value);
                output.WriteEndAttribute();
            }
        }
        else {
            System.Xml.Xsl.Runtime.ElementContentIterator noUnderlineIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.XPath.XPathNavigator noUnderlineNavigator = null;
            bool hasNoUnderline = false;
            // This is reached only when no child has attribute 170 with a value other than "none".
            // A child with exactly "none" then gives u="none".
            noUnderlineIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (noUnderlineIterator.MoveNext()) {
                noUnderlineNavigator = SyncToNavigator(noUnderlineNavigator, noUnderlineIterator.Current);
                if (noUnderlineNavigator.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && string.Equals(noUnderlineNavigator.Value, "none")) {
                    hasNoUnderline = true;
                    break;
                }
            }
            if (hasNoUnderline) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked("none");
                output.WriteEndAttribute();
            }
            else {
                System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                System.Xml.Xsl.Runtime.ElementContentIterator underlineElementIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                bool hasUnderlineElement = false;
                // Here no child has attribute 170 at all. This scan looks one level deeper for an
                // element named atom 170 under each child, and finding one suppresses u entirely,
                // with no fallback.
                childIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (childIterator.MoveNext()) {
                    underlineElementIterator.Create(childIterator.Current, runtime.GetAtomizedName(170), runtime.GetAtomizedName(6));
                    if (underlineElementIterator.MoveNext()) {
                        hasUnderlineElement = true;
                        break;
                    }
                }
                if (!hasUnderlineElement) {
                    // This is the same fallback as the first branch: WriteOutlineUnderline for
                    // level 2 with no node, where an empty result writes nothing.
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
                    WriteOutlineUnderline(runtime, 2d, "u", slideMasterName);
                    System.Xml.XPath.XPathNavigator defaultUnderlineType = runtime.EndRtfConstruction(out output);
                    if (!string.Equals(defaultUnderlineType.Value, "")) {
                        output.WriteStartAttributeLocalName("u");
                        output.WriteStringUnchecked(defaultUnderlineType.Value);
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        
        // Kerning is decided by three independent scans of attribute 162. "true" gives
        // kern="1200", which in DrawingML's hundredths of a point means kerning from 12 points up.
        // "false" gives kern="0".
        System.Xml.Xsl.Runtime.ElementContentIterator kerningOnIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kerningOnNavigator = null;
        bool hasKerningOn = false;
        kerningOnIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (kerningOnIterator.MoveNext()) {
            kerningOnNavigator = SyncToNavigator(kerningOnNavigator, kerningOnIterator.Current);
            if (kerningOnNavigator.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kerningOnNavigator.Value, "true")) {
                hasKerningOn = true;
                break;
            }
        }
        if (hasKerningOn) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        
        System.Xml.Xsl.Runtime.ElementContentIterator kerningOffIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kerningOffNavigator = null;
        bool hasKerningOff = false;
        kerningOffIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (kerningOffIterator.MoveNext()) {
            kerningOffNavigator = SyncToNavigator(kerningOffNavigator, kerningOffIterator.Current);
            if (kerningOffNavigator.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kerningOffNavigator.Value, "false")) {
                hasKerningOff = true;
                break;
            }
        }
        if (hasKerningOff) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        
        // hasKerning is true for any value of attribute 162, so a value other than "true" or
        // "false" gets no kern from any of the three scans. kern="0" below covers only runs where
        // no child has attribute 162.
        System.Xml.Xsl.Runtime.ElementContentIterator kerningIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kerningNavigator = null;
        bool hasKerning = false;
        kerningIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (kerningIterator.MoveNext()) {
            kerningNavigator = SyncToNavigator(kerningNavigator, kerningIterator.Current);
            if (kerningNavigator.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6))) {
                hasKerning = true;
                break;
            }
        }
        if (!hasKerning) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        
        // WriteBaselineFromTextPosition and WriteMasterLevel2StrikeColorShadow run while defRPr is still open. Anything they add comes after the kern
        // attribute and before WriteMasterLevel2DefRPr closes the element.
        WriteBaselineFromTextPosition(runtime, current);
        // boldStyle is passed before italicStyle here, the reverse of their order in this method's
        // own parameter list.
        WriteMasterLevel2StrikeColorShadow(runtime, current, outlineName2, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo, boldStyle, italicStyle);
    }
}
