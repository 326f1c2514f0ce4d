public static partial class PresentationConverter2Oox {
    
    /// <summary>
    /// Writes three sibling paragraph-property elements for outline levels 7, 8 and 9. Every
    /// attribute and child value is a literal, so the output never depends on the parameters. The
    /// three blocks are identical except for marL, which rises by 457200 per level: 2971800,
    /// 3429000, 3886200. In DrawingML units of 914400 per inch, these are 3.25, 3.75 and 4.25
    /// inches.
    /// </summary>
    private static void WriteDefaultLevel7To9Styles(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        // Every a: element below is written with this one URI, so each a prefix binds to the same
        // DrawingML main namespace.
        const string drawingMain = "http://schemas.openxmlformats.org/drawingml/2006/main";
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The outer level element is opened with the checked WriteStartElement, and only its
        // descendants use the Unchecked writers. Each of the three level elements is closed with
        // the plain WriteEndElement to match.
        output.WriteStartElement("a", "lvl7pPr", drawingMain);
        // Namespace declarations on an element do not carry over to its siblings. That is why r,
        // office and pzip are declared again on lvl8pPr and lvl9pPr.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // Attributes must all come before StartElementContentUnchecked. Once content has started,
        // the writer cannot take an attribute on this element.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2971800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        // A negative indent with a positive marL makes a hanging first line. The bullet sits
        // 228600 units, a quarter inch, left of the text margin.
        output.WriteStringUnchecked("-228600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        // defTabSz 914400 gives a default tab stop every inch. rtl 0 keeps the paragraph left to
        // right, which agrees with algn "l".
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // Closes the attribute list of the level element. From here on, only child elements are
        // written.
        output.StartElementContentUnchecked();
        // Space before the paragraph is a percentage of line height. DrawingML percentages are in
        // thousandths of a percent, so val 20000 is 20%.
        output.WriteStartElementUnchecked("a", "spcBef", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcPct", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("20000");
        output.WriteEndAttributeUnchecked();
        // Each nested element follows the same four steps: open it, write its attributes, start
        // content, then close it by the same prefix, name and namespace. Empty elements still go
        // through StartElementContentUnchecked before their end.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spcPct", drawingMain);
        output.WriteEndElementUnchecked("a", "spcBef", drawingMain);
        // Bullet font and bullet character are written as separate sibling elements, so the bullet
        // glyph is drawn in the Arial typeface given here.
        output.WriteStartElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("Arial");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pitchFamily");
        output.WriteStringUnchecked("34");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("charset");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartElementUnchecked("a", "buChar", drawingMain);
        output.WriteStartAttributeUnchecked("char");
        output.WriteStringUnchecked("•");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buChar", drawingMain);
        // Default run properties for the level: sz is in hundredths of a point, so 2000 is 20 pt.
        // kern 1200 turns on kerning from 12 pt upward.
        output.WriteStartElementUnchecked("a", "defRPr", drawingMain);
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("2000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // The text colour is the theme colour tx1 rather than a fixed RGB value, so it follows
        // whatever theme the output uses.
        output.WriteStartElementUnchecked("a", "solidFill", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteEndElementUnchecked("a", "solidFill", drawingMain);
        // The "+mn-" typefaces refer to the theme's minor fonts for Latin, East Asian and
        // complex-script text, rather than naming a font.
        output.WriteStartElementUnchecked("a", "latin", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", drawingMain);
        output.WriteStartElementUnchecked("a", "ea", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", drawingMain);
        output.WriteStartElementUnchecked("a", "cs", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", drawingMain);
        output.WriteEndElementUnchecked("a", "defRPr", drawingMain);
        // lvl7pPr must be closed here, before lvl8pPr is opened. Otherwise the next level would be
        // written as its child instead of its sibling.
        output.WriteEndElement();
        // lvl8pPr repeats the level 7 block value for value. The only change is marL, which is
        // 457200 larger.
        output.WriteStartElement("a", "lvl8pPr", drawingMain);
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3429000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("-228600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcBef", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcPct", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("20000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spcPct", drawingMain);
        output.WriteEndElementUnchecked("a", "spcBef", drawingMain);
        output.WriteStartElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("Arial");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pitchFamily");
        output.WriteStringUnchecked("34");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("charset");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartElementUnchecked("a", "buChar", drawingMain);
        output.WriteStartAttributeUnchecked("char");
        output.WriteStringUnchecked("•");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buChar", drawingMain);
        output.WriteStartElementUnchecked("a", "defRPr", drawingMain);
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("2000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteEndElementUnchecked("a", "solidFill", drawingMain);
        output.WriteStartElementUnchecked("a", "latin", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", drawingMain);
        output.WriteStartElementUnchecked("a", "ea", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", drawingMain);
        output.WriteStartElementUnchecked("a", "cs", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", drawingMain);
        output.WriteEndElementUnchecked("a", "defRPr", drawingMain);
        output.WriteEndElement();
        // lvl9pPr again repeats the block, with marL raised once more to 3886200.
        output.WriteStartElement("a", "lvl9pPr", drawingMain);
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3886200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("-228600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcBef", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spcPct", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("20000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spcPct", drawingMain);
        output.WriteEndElementUnchecked("a", "spcBef", drawingMain);
        output.WriteStartElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("Arial");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pitchFamily");
        output.WriteStringUnchecked("34");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("charset");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buFont", drawingMain);
        output.WriteStartElementUnchecked("a", "buChar", drawingMain);
        output.WriteStartAttributeUnchecked("char");
        output.WriteStringUnchecked("•");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buChar", drawingMain);
        output.WriteStartElementUnchecked("a", "defRPr", drawingMain);
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("2000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", drawingMain);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", drawingMain);
        output.WriteEndElementUnchecked("a", "solidFill", drawingMain);
        output.WriteStartElementUnchecked("a", "latin", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", drawingMain);
        output.WriteStartElementUnchecked("a", "ea", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", drawingMain);
        output.WriteStartElementUnchecked("a", "cs", drawingMain);
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", drawingMain);
        output.WriteEndElementUnchecked("a", "defRPr", drawingMain);
        // Closes lvl9pPr, which leaves the writer at the same nesting depth it had on entry.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Forwards to WriteMasterLevel9ByStyleName. The order of smId and vmlPageNo differs between this signature and the call,
    /// so match them by name, not by position.
    /// </summary>
    private static void WriteMasterLevel9Style(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // In this call, vmlPageNo (received third) goes last and smId (received fourth) goes
        // fifth. masterOutlineName (received last) moves up to third place.
        WriteMasterLevel9ByStyleName(runtime, context, masterOutlineName, slideMasterName, smId, vmlPageNo);
    }
    
    /// <summary>
    /// Forwards to WriteMasterLevel9ParagraphProperties. smId and vmlPageNo swap places between this signature and the call, so match
    /// them by name.
    /// </summary>
    private static void WriteMatchedMasterLevel9Style(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator outlineName9, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Here smId and vmlPageNo (received last) go out fifth and sixth, as vmlPageNo then smId.
        // slideMasterName and masterOutlineName move to the end, in the reverse of the order
        // received.
        WriteMasterLevel9ParagraphProperties(runtime, context, outlineName9, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName);
    }
    
    /// <summary>
    /// Writes an a:defRPr for context. Attributes go on in a fixed order (sz, then b and i, then
    /// whatever WriteMasterLevel9UnderlineAndKern adds), and all of them must precede any child content, because attributes cannot
    /// follow content.
    /// </summary>
    private static void WriteMasterLevel9DefRPr(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName9) {
        // Two iterator and navigator pairs are declared for the same child scan. The first pair
        // only tests whether any child carries the size attribute; the second pair collects every
        // such attribute.
        System.Xml.Xsl.Runtime.ElementContentIterator sizeTestIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator sizeTestNode = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence sizeSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sizeNodes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator sizeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator sizeNode = default(System.Xml.XPath.XPathNavigator);
        bool hasSize = false;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The element is opened with the checked writer calls, and r, office and pzip are declared
        // on it directly. This block closes it again only at the end, after the helper has added
        // its attributes.
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The loop walks the element children of context that match the atomized name pair, and
        // stops at the first one that has the size attribute. If context has no such children, the
        // loop breaks at once, hasSize stays false and no sz attribute is written.
        sizeTestIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        do {
            if ((sizeTestIterator.MoveNext() == false)) {
                break;
            }
            sizeTestNode = SyncToNavigator(sizeTestNode, sizeTestIterator.Current);
            // A failed MoveToAttribute leaves hasSize false, so the loop moves on to the next
            // child. A success ends the loop with hasSize true.
            hasSize = sizeTestNode.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71));
        } while ((hasSize == false));
        if (hasSize) {
            // The sz attribute is opened on the real writer before capture begins.
            // StartRtfConstruction then swaps the local output for a writer into a result-tree
            // fragment, so the next calls write into that fragment, not into the attribute.
            output.WriteStartAttributeUnchecked("sz");
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            // CreateOrReuse either reuses the sequence or creates it. The second scan then
            // collects every child's size attribute, not just the first one that matched.
            sizeNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sizeNodes);
            sizeIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            do {
                if ((sizeIterator.MoveNext() == false)) {
                    break;
                }
                sizeNode = SyncToNavigator(sizeNode, sizeIterator.Current);
                // The navigator is reused on each pass, so AddClone keeps a separate copy of each
                // attribute node. Without the clone, each later move would change entries already
                // in the list.
                if ((sizeNode.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)) == true)) {
                    sizeNodes.AddClone(sizeNode);
                }
            } while (true);
            // WriteFontSizeInPoints receives all the collected size attributes plus a text
            // fragment holding "true". Whatever it writes becomes the captured text that is read
            // back on the next line.
            WriteFontSizeInPoints(runtime, sizeNodes, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            // The captured text gets "pt" appended before it becomes an atomic value, and the same
            // unit is passed to WriteFontSizeInHundredths next. For a captured "18", the string handed on is "18pt".
            sizeSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(sizeSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue((runtime.EndRtfConstruction(out output).Value + "pt"), 1, runtime));
            // EndRtfConstruction on the line above handed the outer writer back through its out
            // parameter. So whatever WriteFontSizeInHundredths writes goes inside the still-open
            // sz attribute.
            WriteFontSizeInHundredths(runtime, "pt", sizeSequence);
            // Closes sz. This must happen before the b and i attributes start, because an
            // attribute cannot be written while another is open.
            output.WriteEndAttributeUnchecked();
        }
        // A fresh capture collects the level 9 bold lookup, so its text can be tested before
        // anything is written to defRPr.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontWeightOrStyle(runtime, context, 9D, "b", slideMasterName);
        System.Xml.XPath.XPathNavigator boldStyle = runtime.EndRtfConstruction(out output);
        // The test is an exact, case-sensitive match with "bold". An empty capture or any other
        // text, for example "Bold", writes no b attribute at all.
        if (string.Equals(boldStyle.Value, "bold")) {
            // WriteStartAttributeLocalName writes the attribute with no prefix or namespace, in
            // the same way as sz, which was written with the Unchecked call.
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // Same pattern as bold, with "i" as the key. Only a capture equal to "italic" produces
        // i="1".
        WriteOutlineFontWeightOrStyle(runtime, context, 9D, "i", slideMasterName);
        System.Xml.XPath.XPathNavigator italicStyle = runtime.EndRtfConstruction(out output);
        if (string.Equals(italicStyle.Value, "italic")) {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // WriteMasterLevel9UnderlineAndKern writes further attributes onto this same defRPr. So sz, b and i must be written
        // before the call, and the element may close only after it returns.
        WriteMasterLevel9UnderlineAndKern(runtime, context, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName9);
        // Closes the defRPr opened at the start. Any child elements the later calls wrote are
        // already inside it by this point.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Adds u and kern to the defRPr left open by the caller, then runs WriteBaselineFromTextPosition and WriteMasterLevel9StrikeColorShadow. It must be
    /// called while defRPr is open and before any of its child content is written.
    /// </summary>
    private static void WriteMasterLevel9UnderlineAndKern(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName9) {
        // Each check below creates its own fresh iterator over the same children of context. Every
        // scan restarts from the first child and stops at the first child that satisfies its own
        // test.
        System.Xml.Xsl.Runtime.ElementContentIterator underlineIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator underlineNode = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator noUnderlineIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator noUnderlineNode = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator underlineChildIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator kernOnIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kernOnNode = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator kernOffIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kernOffNode = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator kernAnyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator kernAnyNode = default(System.Xml.XPath.XPathNavigator);
        bool hasUnderline = false;
        bool hasNoUnderline = false;
        bool hasUnderlineChild = false;
        bool hasKernOn = false;
        bool hasKernOff = false;
        bool hasKern = false;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // First scan: it looks for a child whose underline attribute is present with some value
        // other than "none".
        underlineIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        do {
            if ((underlineIterator.MoveNext() == false)) {
                break;
            }
            underlineNode = SyncToNavigator(underlineNode, underlineIterator.Current);
            // A child whose attribute is "none" does not count here. Only a value other than
            // "none" leads to the WriteOutlineUnderline lookup.
            hasUnderline = underlineNode.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && !string.Equals(underlineNode.Value, "none");
        } while ((hasUnderline == false));
        // The matched attribute only decides which branch runs. The u value itself comes from
        // WriteOutlineUnderline, which is called with level 9, "u" and slideMasterName, and is not
        // given context.
        if (hasUnderline) {
            // The lookup is captured into a fragment so its text can be checked for emptiness
            // before any u attribute is started on defRPr.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            WriteOutlineUnderline(runtime, 9D, "u", slideMasterName);
            System.Xml.XPath.XPathNavigator underlineStyle = runtime.EndRtfConstruction(out output);
            // An empty result from WriteOutlineUnderline writes no u attribute rather than u="".
            if (!string.Equals(underlineStyle.Value, "")) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underlineStyle.Value);
                output.WriteEndAttribute();
            }
        }
        else {
            // This is reached only when no child had a value other than "none". The scan then
            // looks for a child whose value is exactly "none".
            noUnderlineIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            do {
                if ((noUnderlineIterator.MoveNext() == false)) {
                    break;
                }
                noUnderlineNode = SyncToNavigator(noUnderlineNode, noUnderlineIterator.Current);
                hasNoUnderline = noUnderlineNode.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && string.Equals(noUnderlineNode.Value, "none");
            } while ((hasNoUnderline == false));
            // An explicit "none" in the source is written through as is, without consulting WriteOutlineUnderline.
            if (hasNoUnderline) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked("none");
                output.WriteEndAttribute();
            }
            else {
                // This branch tests each matching child for a child element of that name, not for
                // the attribute. WriteOutlineUnderline is consulted only when no such element is found.
                childIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                do {
                    if ((childIterator.MoveNext() == false)) {
                        break;
                    }
                    // An inner iterator over the current child's element children looks for the
                    // first one with the same name pair. One hit is enough to end the outer loop.
                    underlineChildIterator.Create(childIterator.Current, runtime.GetAtomizedName(170), runtime.GetAtomizedName(6));
                    hasUnderlineChild = underlineChildIterator.MoveNext();
                } while ((hasUnderlineChild == false));
                // Trace for a context with no matching children: the first scan, the "none" scan
                // and the element scan all find nothing. So this lookup runs, and it writes u only
                // if the captured text is not empty.
                if (!hasUnderlineChild) {
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
                    WriteOutlineUnderline(runtime, 9D, "u", slideMasterName);
                    System.Xml.XPath.XPathNavigator defaultUnderline = runtime.EndRtfConstruction(out output);
                    if (!string.Equals(defaultUnderline.Value, "")) {
                        output.WriteStartAttributeLocalName("u");
                        output.WriteStringUnchecked(defaultUnderline.Value);
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        // Kerning is decided by three independent scans over the same children. The first looks
        // for a kern attribute equal to "true" and, if found, writes kern="1200", the same
        // threshold as the fixed level styles.
        kernOnIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        do {
            if ((kernOnIterator.MoveNext() == false)) {
                break;
            }
            kernOnNode = SyncToNavigator(kernOnNode, kernOnIterator.Current);
            hasKernOn = kernOnNode.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kernOnNode.Value, "true");
        } while ((hasKernOn == false));
        if (hasKernOn) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        // The second scan looks for an attribute equal to "false" and, if found, writes kern="0".
        // It runs whether or not the "true" scan found a match.
        kernOffIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        do {
            if ((kernOffIterator.MoveNext() == false)) {
                break;
            }
            kernOffNode = SyncToNavigator(kernOffNode, kernOffIterator.Current);
            hasKernOff = kernOffNode.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kernOffNode.Value, "false");
        } while ((hasKernOff == false));
        if (hasKernOff) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // The third scan only checks that the attribute exists on some child. If the value is
        // something other than "true" or "false", for example "auto", this scan succeeds and no
        // kern attribute is written.
        kernAnyIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        do {
            if ((kernAnyIterator.MoveNext() == false)) {
                break;
            }
            kernAnyNode = SyncToNavigator(kernAnyNode, kernAnyIterator.Current);
            hasKern = kernAnyNode.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6));
        } while ((hasKern == false));
        // When no child carries the attribute at all, kern="0" is written explicitly rather than
        // being left out.
        if (!hasKern) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // WriteBaselineFromTextPosition and WriteMasterLevel9StrikeColorShadow run last, after every attribute this method writes.
        WriteBaselineFromTextPosition(runtime, context);
        // Arguments are passed in yet another order: outlineName9 before outlineName, and
        // vmlPageNo before smId. The captured boldStyle and italicStyle go at the end.
        WriteMasterLevel9StrikeColorShadow(runtime, context, outlineName9, outlineName, vmlPageNo, smId, slideMasterName, masterOutlineName, boldStyle, italicStyle);
    }
}
