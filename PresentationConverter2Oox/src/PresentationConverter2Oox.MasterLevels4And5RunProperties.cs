public static partial class PresentationConverter2Oox
{
    private static void WriteMasterLevel5StrikeColorShadow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator outlineName5, System.Xml.XPath.XPathNavigator outlineName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator italicStyle)
    {
        // Each test below gets its own iterator and navigator pair. Every loop walks the child
        // elements of current that match the same atomized name pair, and stops at the first child
        // that passes its test. The navigators start as default, and SyncToNavigator fills or
        // reuses them on the first match.
        System.Xml.Xsl.Runtime.ElementContentIterator strikeSolidIterator=default;
        System.Xml.XPath.XPathNavigator strikeSolidNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator strikeDoubleIterator=default;
        System.Xml.XPath.XPathNavigator strikeDoubleNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator lineThroughIterator=default;
        System.Xml.XPath.XPathNavigator lineThroughNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator backgroundIterator=default;
        System.Xml.XPath.XPathNavigator backgroundNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator backgroundValueIterator=default;
        System.Xml.XPath.XPathNavigator backgroundValueNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator shadowIterator=default;
        System.Xml.XPath.XPathNavigator shadowNav=default;
        // output starts as the runtime's main writer. Each StartRtfConstruction call rebinds it to
        // a temporary tree writer, and the matching EndRtfConstruction call sets it back, so every
        // RTF block must be closed before output is used again.
        System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
        // Attributes can only be written to the element the caller has open before any child
        // element starts. That is why spc and strike come before solidFill, and why WriteMasterLevel5StrikeColorShadow must run
        // before that element gets content.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
        // The level is passed as 5d, and "spc" is the attribute name handed on. The result is read
        // back only as text, so whatever the call writes counts only through its string value.
        WriteOutlineLetterSpacing(runtime, current, 5d, "spc", slideMasterName);
        System.Xml.XPath.XPathNavigator spacing=runtime.EndRtfConstruction(out output);
        // An empty result from WriteOutlineLetterSpacing writes no spc attribute at all.
        if(!string.Equals(spacing.Value, ""))
        {
            output.WriteStartAttributeLocalName("spc");
            output.WriteStringUnchecked(spacing.Value);
            output.WriteEndAttribute();
        }
        // The three strike tests form a fallback chain, and at most one strike attribute is
        // written. An exact "solid" on the first attribute gives sngStrike. Otherwise any value
        // containing "double" gives dblStrike. Otherwise an exact "solid" on the second attribute
        // gives sngStrike. If none match, no strike attribute is written.
        bool strikeSolid=false;
        strikeSolidIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(strikeSolidIterator.MoveNext())
        {
            strikeSolidNav=SyncToNavigator(strikeSolidNav, strikeSolidIterator.Current);
            // MoveToAttribute moves the navigator onto the attribute only when it exists, so a
            // child without that attribute fails the test and the loop goes on to the next child.
            // The comparison is exact and case-sensitive, so "Solid" does not match.
            if(strikeSolidNav.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && string.Equals(strikeSolidNav.Value, "solid"))
            {
                strikeSolid=true;
                break;
            }
        }
        if(strikeSolid)
        {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked("sngStrike");
            output.WriteEndAttribute();
        }
        else
        {
            bool strikeDouble=false;
            strikeDoubleIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while(strikeDoubleIterator.MoveNext())
            {
                strikeDoubleNav=SyncToNavigator(strikeDoubleNav, strikeDoubleIterator.Current);
                // This test is a substring match, unlike the exact "solid" tests. Any value with
                // "double" anywhere in it qualifies.
                if(strikeDoubleNav.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(strikeDoubleNav.Value, "double"))
                {
                    strikeDouble=true;
                    break;
                }
            }
            if(strikeDouble)
            {
                output.WriteStartAttributeLocalName("strike");
                output.WriteStringUnchecked("dblStrike");
                output.WriteEndAttribute();
            }
            else
            {
                bool lineThroughSolid=false;
                lineThroughIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while(lineThroughIterator.MoveNext())
                {
                    lineThroughNav=SyncToNavigator(lineThroughNav, lineThroughIterator.Current);
                    // This checks a different attribute from the first two tests. It is reached
                    // only when neither strike test matched, so a solid value here cannot override
                    // a dblStrike already chosen.
                    if(lineThroughNav.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(6)) && string.Equals(lineThroughNav.Value, "solid"))
                    {
                        lineThroughSolid=true;
                        break;
                    }
                }
                if(lineThroughSolid)
                {
                    output.WriteStartAttributeLocalName("strike");
                    output.WriteStringUnchecked("sngStrike");
                    output.WriteEndAttribute();
                }
            }
        }
        // solidFill is always written, whatever the tests above found. Starting this child element
        // ends the attribute phase of the caller's element, so no attribute can be added to that
        // element after this point.
        output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // colorOutput keeps the writer that has the val attribute open. The next call rebinds
        // output to a temporary tree, and the color text produced there is written through this
        // saved writer.
        System.Xml.Xsl.Runtime.XmlQueryOutput colorOutput=output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
        // WriteOutlineFontColor is asked for level 5. Its whole text becomes val without changes.
        // An empty result still writes val, as an empty string.
        WriteOutlineFontColor(runtime, current, 5d, "val", slideMasterName);
        colorOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        // At this point output again refers to the main writer, which is the same object as
        // colorOutput. The attribute is therefore closed on the element it was opened on.
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // The underline fill is written when some matching child has this attribute with any value
        // except "font-color". A child that lacks the attribute does not count.
        bool hasBackground=false;
        backgroundIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(backgroundIterator.MoveNext())
        {
            backgroundNav=SyncToNavigator(backgroundNav, backgroundIterator.Current);
            if(backgroundNav.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)) && !string.Equals(backgroundNav.Value, "font-color"))
            {
                hasBackground=true;
                break;
            }
        }
        if(hasBackground)
        {
            // uFill is a sibling after solidFill inside the caller's open element. That puts it
            // after the text color and before any effect list written below.
            output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            System.Xml.Xsl.Runtime.XmlQueryOutput fillOutput=output;
            // The color value comes from a second walk. It takes the first child that has the
            // attribute at all, whatever its value, so this child need not be the one that passed
            // the test above.
            string backgroundColor="";
            backgroundValueIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while(backgroundValueIterator.MoveNext())
            {
                backgroundValueNav=SyncToNavigator(backgroundValueNav, backgroundValueIterator.Current);
                if(backgroundValueNav.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)))
                {
                    backgroundColor=backgroundValueNav.Value;
                    break;
                }
            }
            // SubstringAfter keeps only the text after the first "#". For example, "#3366FF"
            // becomes "3366FF". A value with no "#" produces an empty string, so val is written
            // empty.
            fillOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(backgroundColor, "#"));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        // A shadow is written when some matching child has this attribute, in a namespace
        // different from the other tests, with any value except "none". The attribute's own value
        // is not used beyond that test.
        bool hasShadow=false;
        shadowIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(shadowIterator.MoveNext())
        {
            shadowNav=SyncToNavigator(shadowNav, shadowIterator.Current);
            if(shadowNav.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && !string.Equals(shadowNav.Value, "none"))
            {
                hasShadow=true;
                break;
            }
        }
        if(hasShadow)
        {
            // Every value in this effect list is a fixed constant: the blur radius, distance,
            // direction, black color and alpha. A shadow on the source therefore always turns into
            // the same outer shadow, and nothing about it is taken from the input.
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
        // WriteMasterLevel5Fonts adds the typeface children after the fills and effects, inside the same open element.
        WriteMasterLevel5Fonts(runtime, current, spacing, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName5);
    }
    /// <summary>
    /// This writes the three typeface children into the element the caller still has open, in the
    /// order latin, ea, cs. Only runtime, current and slideMasterName affect what is written here.
    /// </summary>
    private static void WriteMasterLevel5Fonts(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator space, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName5)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
        output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        // The typeface attribute is opened on the main writer before the RTF block starts. Its
        // value is then written through typefaceOutput, because output is pointing at the
        // temporary tree at this point.
        System.Xml.Xsl.Runtime.XmlQueryOutput typefaceOutput=output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
        // The level is passed as 5d, so this looks up the level-5 typeface from slideMasterName.
        WriteOutlineTypeface(runtime, current, 5d, "typeface", slideMasterName);
        // The latin typeface attribute is always written, and is empty when WriteOutlineTypeface yields no text.
        typefaceOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        // The ea and cs typefaces are fixed theme font references. They do not depend on the
        // source document.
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
    /// Forwards to WriteMasterLevel4ParagraphProperties with the arguments rearranged into ph's order.
    /// </summary>
    private static void WriteMasterLevel4Style(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator outlineName4, System.Xml.XPath.XPathNavigator outlineName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName)
    {
        WriteMasterLevel4ParagraphProperties(runtime, current, outlineName4, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
    }
    /// <summary>
    /// Opens a:defRPr and writes sz, b and i. WriteMasterLevel4UnderlineAndKern then adds u and kern before any child content, and
    /// the element is closed last.
    /// </summary>
    private static void WriteMasterLevel4DefRPr(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName4)
    {
        // fontSizeIterator only decides whether any size is present. sizeNodeIterator then gathers
        // every size attribute found. sizeNodes and sizeSequence are passed to CreateOrReuse, so
        // their storage can be reused.
        System.Xml.Xsl.Runtime.ElementContentIterator fontSizeIterator=default;
        System.Xml.XPath.XPathNavigator fontSizeNav=default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence sizeSequence=default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sizeNodes=default;
        System.Xml.Xsl.Runtime.ElementContentIterator sizeNodeIterator=default;
        System.Xml.XPath.XPathNavigator sizeNodeNav=default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
        // defRPr is opened here and closed at the end of this method. Every attribute below, and
        // every attribute written by WriteMasterLevel4UnderlineAndKern, must be written before any
        // call in that chain starts a child element.
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        bool hasFontSize=false;
        fontSizeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(fontSizeIterator.MoveNext())
        {
            fontSizeNav=SyncToNavigator(fontSizeNav, fontSizeIterator.Current);
            // The size attribute is looked up by a name and namespace pair that differ from those
            // of the strike and underline attributes. A child without it does not count, and when
            // no child has it, sz is left out.
            if(fontSizeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)))
            {
                hasFontSize=true;
                break;
            }
        }
        if(hasFontSize)
        {
            output.WriteStartAttributeUnchecked("sz");
            // unitRuntime and convertRuntime are the same runtime object under other names. unit
            // is the "pt" suffix handed to WriteFontSizeInHundredths together with the converted
            // value.
            System.Xml.Xsl.Runtime.XmlQueryRuntime unitRuntime=runtime;
            string unit="pt";
            System.Xml.Xsl.Runtime.XmlQueryItemSequence previousSequence=sizeSequence;
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
            System.Xml.Xsl.Runtime.XmlQueryRuntime convertRuntime=runtime;
            // Unlike the existence test above, this loop does not stop at the first match. Every
            // size attribute on every matching child is cloned into sizeNodes, so
            // WriteFontSizeInPoints receives all of them, in document order.
            sizeNodes=System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sizeNodes);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence collectedNodes=sizeNodes;
            sizeNodeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while(sizeNodeIterator.MoveNext())
            {
                sizeNodeNav=SyncToNavigator(sizeNodeNav, sizeNodeIterator.Current);
                if(sizeNodeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)))
                {
                    collectedNodes.AddClone(sizeNodeNav);
                    collectedNodes=sizeNodes;
                }
            }
            // The third argument is a text tree holding "true", built from a plain string.
            // WriteFontSizeInPoints writes into the temporary tree opened just before, and that
            // text is read back when the tree is closed.
            WriteFontSizeInPoints(convertRuntime, sizeNodes, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            // "pt" is appended to cl's text, so a captured "18" becomes "18pt", wrapped as a
            // single string item for WriteFontSizeInHundredths.
            sizeSequence=System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(previousSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(string.Concat(runtime.EndRtfConstruction(out output).Value, "pt"), 1, runtime));
            // The sz attribute is opened before this call and closed after it, so whatever WriteFontSizeInHundredths
            // writes becomes its value.
            WriteFontSizeInHundredths(unitRuntime, unit, sizeSequence);
            output.WriteEndAttributeUnchecked();
        }
        // boldOutput keeps the main writer. The RTF block rebinds output while
        // WriteOutlineFontWeightOrStyle runs, and b is then written through the saved writer onto
        // defRPr.
        System.Xml.Xsl.Runtime.XmlQueryOutput boldOutput=output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
        WriteOutlineFontWeightOrStyle(runtime, current, 4d, "b", slideMasterName);
        System.Xml.XPath.XPathNavigator bold=runtime.EndRtfConstruction(out output);
        // Only an exact "bold" writes b="1". Any other result, including an empty one, writes no b
        // attribute at all; b="0" is never written.
        if(string.Equals(bold.Value, "bold"))
        {
            boldOutput.WriteStartAttributeLocalName("b");
            boldOutput.WriteStringUnchecked("1");
            boldOutput.WriteEndAttribute();
        }
        System.Xml.Xsl.Runtime.XmlQueryOutput italicOutput=output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
        // The same helper is asked for "i" at level 4. Only an exact "italic" writes i="1". The
        // italic tree itself is passed on, not a flag.
        WriteOutlineFontWeightOrStyle(runtime, current, 4d, "i", slideMasterName);
        System.Xml.XPath.XPathNavigator italic=runtime.EndRtfConstruction(out output);
        if(string.Equals(italic.Value, "italic"))
        {
            italicOutput.WriteStartAttributeLocalName("i");
            italicOutput.WriteStringUnchecked("1");
            italicOutput.WriteEndAttribute();
        }
        // The bold and italic results are passed on for WriteMasterLevel4StrikeColorShadow. Note that WriteMasterLevel4UnderlineAndKern takes italic before bold.
        WriteMasterLevel4UnderlineAndKern(runtime, current, italic, bold, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName4);
        // This closes defRPr only after WriteMasterLevel4UnderlineAndKern, so pj's attributes and anything WriteBaselineFromTextPosition and WriteMasterLevel4StrikeColorShadow write land
        // inside it.
        output.WriteEndElement();
    }
    /// <summary>
    /// Adds the u and kern attributes to the open element, then hands over to WriteBaselineFromTextPosition and WriteMasterLevel4StrikeColorShadow.
    /// </summary>
    private static void WriteMasterLevel4UnderlineAndKern(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator italicStyle, System.Xml.XPath.XPathNavigator boldStyle, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName, System.Xml.XPath.XPathNavigator outlineName, System.Xml.XPath.XPathNavigator outlineName4)
    {
        // Each underline and relief test has its own iterator, because every test walks the
        // children of current again from the start. underlineModeChildIterator searches inside one
        // matched child at a time.
        System.Xml.Xsl.Runtime.ElementContentIterator underlineSetIterator=default;
        System.Xml.XPath.XPathNavigator underlineSetNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator underlineNoneIterator=default;
        System.Xml.XPath.XPathNavigator underlineNoneNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator underlineModeIterator=default;
        System.Xml.Xsl.Runtime.ElementContentIterator underlineModeChildIterator=default;
        System.Xml.Xsl.Runtime.ElementContentIterator reliefTrueIterator=default;
        System.Xml.XPath.XPathNavigator reliefTrueNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator reliefFalseIterator=default;
        System.Xml.XPath.XPathNavigator reliefFalseNav=default;
        System.Xml.Xsl.Runtime.ElementContentIterator reliefIterator=default;
        System.Xml.XPath.XPathNavigator reliefNav=default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output=runtime.Output;
        // A value other than "none" takes u from WriteOutlineUnderline. An explicit "none" writes u="none" directly.
        // Otherwise WriteOutlineUnderline is consulted only when the child-element test below finds nothing.
        bool underlineSet=false;
        // This walk looks for a child whose underline attribute has any value except "none". The
        // value found is never written itself. It only triggers the lookup through
        // WriteOutlineUnderline.
        underlineSetIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(underlineSetIterator.MoveNext())
        {
            underlineSetNav=SyncToNavigator(underlineSetNav, underlineSetIterator.Current);
            if(underlineSetNav.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && !string.Equals(underlineSetNav.Value, "none"))
            {
                underlineSet=true;
                break;
            }
        }
        if(underlineSet)
        {
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
            // WriteOutlineUnderline gets no context node, so its result depends only on the level and
            // slideMasterName, not on current.
            WriteOutlineUnderline(runtime, 4d, "u", slideMasterName);
            System.Xml.XPath.XPathNavigator underline=runtime.EndRtfConstruction(out output);
            // An empty result from WriteOutlineUnderline writes no u attribute.
            if(!string.Equals(underline.Value, ""))
            {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underline.Value);
                output.WriteEndAttribute();
            }
        }
        else
        {
            // This path is reached only when no matching child has a value other than "none". An
            // explicit "none" therefore wins over any underline inherited from
            // WriteOutlineUnderline.
            bool underlineNone=false;
            underlineNoneIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while(underlineNoneIterator.MoveNext())
            {
                underlineNoneNav=SyncToNavigator(underlineNoneNav, underlineNoneIterator.Current);
                if(underlineNoneNav.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && string.Equals(underlineNoneNav.Value, "none"))
                {
                    underlineNone=true;
                    break;
                }
            }
            if(underlineNone)
            {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked("none");
                output.WriteEndAttribute();
            }
            else
            {
                // This is the last fallback. It is reached when no matching child has the
                // underline attribute at all.
                bool hasUnderlineMode=false;
                underlineModeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while(underlineModeIterator.MoveNext())
                {
                    // This walks child elements, not attributes, so the two attribute tests above
                    // do not settle it. The inherited value from WriteOutlineUnderline is fetched only when none of
                    // the matched children has such an element.
                    underlineModeChildIterator.Create(underlineModeIterator.Current, runtime.GetAtomizedName(170), runtime.GetAtomizedName(6));
                    if(underlineModeChildIterator.MoveNext())
                    {
                        hasUnderlineMode=true;
                        break;
                    }
                }
                if(!hasUnderlineMode)
                {
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl",out output);
                    WriteOutlineUnderline(runtime, 4d, "u", slideMasterName);
                    System.Xml.XPath.XPathNavigator inheritedUnderline=runtime.EndRtfConstruction(out output);
                    // If WriteOutlineUnderline yields no text here, u is omitted, and so no
                    // underline is set at this level.
                    if(!string.Equals(inheritedUnderline.Value, ""))
                    {
                        output.WriteStartAttributeLocalName("u");
                        output.WriteStringUnchecked(inheritedUnderline.Value);
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        // The three relief tests decide kern. "true" gives 1200. "false" gives 0. If no matching
        // child has the attribute, kern is also 0. A value that exists but is neither "true" nor
        // "false" writes no kern.
        bool reliefTrue=false;
        reliefTrueIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(reliefTrueIterator.MoveNext())
        {
            reliefTrueNav=SyncToNavigator(reliefTrueNav, reliefTrueIterator.Current);
            if(reliefTrueNav.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(reliefTrueNav.Value, "true"))
            {
                reliefTrue=true;
                break;
            }
        }
        if(reliefTrue)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        // This test walks the children again from the start, separately from the "true" test
        // above. Its outcome does not depend on whether that test matched.
        bool reliefFalse=false;
        reliefFalseIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(reliefFalseIterator.MoveNext())
        {
            reliefFalseNav=SyncToNavigator(reliefFalseNav, reliefFalseIterator.Current);
            if(reliefFalseNav.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(reliefFalseNav.Value, "false"))
            {
                reliefFalse=true;
                break;
            }
        }
        if(reliefFalse)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // This test only checks that the attribute exists, and ignores its value. It supplies the
        // default kern of 0 when the source says nothing about relief.
        bool hasRelief=false;
        reliefIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while(reliefIterator.MoveNext())
        {
            reliefNav=SyncToNavigator(reliefNav, reliefIterator.Current);
            if(reliefNav.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)))
            {
                hasRelief=true;
                break;
            }
        }
        if(!hasRelief)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // WriteBaselineFromTextPosition runs after every attribute above, because attributes cannot follow child content.
        WriteBaselineFromTextPosition(runtime, current);
        // The level-4 strike, color and shadow writer gets its arguments in its own order, with
        // boldStyle before italicStyle. Any attributes it writes must still come before its first
        // child element, because defRPr stays open until WriteMasterLevel4DefRPr closes it.
        WriteMasterLevel4StrikeColorShadow(runtime, current, outlineName4, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo, boldStyle, italicStyle);
    }
}
