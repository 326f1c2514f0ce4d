public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Writes one w:num element. Its numId and abstractNumId are computed the same way: the number
    /// of preceding siblings of current that pass name filter 13, plus 2, plus offset. So each
    /// instance points at the abstract definition with the same number. With offset 0 and no such
    /// siblings both values are 2, one above the fixed 1 written by WriteOutlineNumbering. Example:
    /// three matching siblings and offset 0 give "5" in both attributes.
    /// </summary>
    private static void WriteListStyleNumbering(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double offset) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output;
        output = runtime.Output;
        output.WriteStartElement("w", "num", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        // The id is counted from the input tree on every call rather than kept in shared state, so
        // calling this again for the same node and offset yields the same id.
        output.WriteStartAttributeUnchecked("w", "numId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        System.Xml.Xsl.Runtime.XmlQueryOutput numIdOutput;
        numIdOutput = output;
        int numIdCount;
        numIdCount = 0;
        System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator numIdSiblings = new System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator();
        // Only the number of siblings that pass the filter matters; the visited nodes are
        // discarded after the loop.
        numIdSiblings.Create(current, runtime.GetNameFilter(13));
        while (numIdSiblings.MoveNext()) {
            numIdCount = numIdCount + 1;
        }
        // The count is converted to double so that offset can be added. XsltConvert.ToString
        // renders whole numbers without a decimal point: 3 + 2 + 0 gives "5".
        numIdOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numIdCount) + 2) + offset)));
        output.WriteEndAttributeUnchecked();
        // The unchecked child writes below need the start tag of w:num closed first, which ends
        // its attribute phase.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        System.Xml.Xsl.Runtime.XmlQueryOutput abstractNumIdOutput;
        abstractNumIdOutput = output;
        int abstractNumIdCount;
        abstractNumIdCount = 0;
        System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator abstractNumIdSiblings = new System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator();
        // This is the same sibling count with the same filter as for numId, so abstractNumId
        // equals numId for every call.
        abstractNumIdSiblings.Create(current, runtime.GetNameFilter(13));
        while (abstractNumIdSiblings.MoveNext()) {
            abstractNumIdCount = abstractNumIdCount + 1;
        }
        abstractNumIdOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(abstractNumIdCount) + 2) + offset)));
        output.WriteEndAttributeUnchecked();
        // w:abstractNumId gets no content; its start tag is closed and the element ended at once,
        // giving an empty element.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes one w:lvl for the level style at current, but only when its level attribute is below
    /// 10. Inside it come the kind-specific format elements, chosen by the element's qualified
    /// name, then justification, paragraph indentation and run properties. A single message may be
    /// sent when a property child carries either of two alignment attributes; it does not change
    /// the written XML. style is only passed through to WriteNumberedLevelFormat.
    /// </summary>
    private static void WriteNumberingLevel(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> style) {
        System.Xml.Xsl.Runtime.ElementContentIterator alignmentProperties = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator alignmentAttribute = null;
        System.Xml.Xsl.Runtime.ElementContentIterator secondAlignmentProperties = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator secondAlignmentAttribute = null, levelAttribute = null, levelValue = null, bulletCharAttribute = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstMeasureSequence = null;
        System.Xml.Xsl.Runtime.ElementContentIterator firstMeasureProperties = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator firstMeasureAttribute = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstTrueSequence = null, secondMeasureSequence = null;
        System.Xml.Xsl.Runtime.ElementContentIterator secondMeasureProperties = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator secondMeasureAttribute = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence secondTrueSequence = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output;
        output = runtime.Output;
        // hasAlignment becomes true on the first property child (name 278, namespace 8) carrying
        // attribute 167. Only if no child has it is attribute 158 searched for in a second pass.
        bool hasAlignment;
        hasAlignment = false;
        alignmentProperties.Create(current, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
        while (alignmentProperties.MoveNext()) {
            alignmentAttribute = SyncToNavigator(alignmentAttribute, alignmentProperties.Current);
            if (alignmentAttribute.MoveToAttribute(runtime.GetAtomizedName(167), runtime.GetAtomizedName(8))) {
                hasAlignment = true;
                break;
            }
        }
        if (!hasAlignment) {
            secondAlignmentProperties.Create(current, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
            while (secondAlignmentProperties.MoveNext()) {
                secondAlignmentAttribute = SyncToNavigator(secondAlignmentAttribute, secondAlignmentProperties.Current);
                if (secondAlignmentAttribute.MoveToAttribute(runtime.GetAtomizedName(158), runtime.GetAtomizedName(8))) {
                    hasAlignment = true;
                    break;
                }
            }
        }
        // At most one message is sent, whichever attribute was found, and conversion carries on
        // afterwards.
        if (hasAlignment) {
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.listBulletAlignment", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl")));
        }
        levelAttribute = SyncToNavigator(levelAttribute, current);
        // A missing level attribute becomes the empty string, which converts to NaN. NaN < 10 is
        // false, so no w:lvl is written for it; levels 10 and above are dropped as well. Example:
        // level "9" passes, "10" writes nothing.
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble((!levelAttribute.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) ? "" : levelAttribute.Value)) < 10)) {
            output.WriteStartElement("w", "lvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            // w:ilvl is zero-based while the source level is one-based, so level "3" is written as
            // "2". The attribute is read again here; the test above guarantees it exists.
            output.WriteStartAttributeUnchecked("w", "ilvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            System.Xml.Xsl.Runtime.XmlQueryOutput levelOutput;
            levelOutput = output;
            levelValue = SyncToNavigator(levelValue, current);
            levelOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble((!levelValue.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) ? "" : levelValue.Value)) - 1)));
            output.WriteEndAttributeUnchecked();
            string bulletPrefix;
            bulletPrefix = current.Prefix;
            string bulletLocalName;
            bulletLocalName = current.LocalName;
            // The match is on the prefix-qualified name as written, not on the namespace URI, so
            // only elements spelled with the text prefix select this branch. The same kind of test
            // is repeated for the image, number and run-property branches. At most one of the
            // three format branches can match, since they compare against different names.
            if (string.Equals(((bulletPrefix.Length != 0) ? (bulletPrefix + ":" + bulletLocalName) : bulletLocalName), "text:list-level-style-bullet")) {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("bullet");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElementUnchecked("w", "suff", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("tab");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "suff", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElement("w", "lvlText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                System.Xml.Xsl.Runtime.XmlQueryOutput bulletCharOutput;
                bulletCharOutput = output;
                bulletCharAttribute = SyncToNavigator(bulletCharAttribute, current);
                // When attribute 279 is missing, an empty string is written rather than omitting
                // the value.
                bulletCharOutput.WriteStringUnchecked(((!bulletCharAttribute.MoveToAttribute(runtime.GetAtomizedName(279), runtime.GetAtomizedName(21))) ? "" : bulletCharAttribute.Value));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // WriteBulletCharacter writes into the attribute that is currently open, so its
                // output becomes the text of that attribute.
                WriteBulletCharacter(runtime, current);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            string imagePrefix;
            imagePrefix = current.Prefix;
            string imageLocalName;
            imageLocalName = current.LocalName;
            // Picture bullets always start at 1 and use the bullet format. Their suffix is not
            // fixed at tab but computed by comparing two measures below.
            if (string.Equals(((imagePrefix.Length != 0) ? (imagePrefix + ":" + imageLocalName) : imageLocalName), "text:list-level-style-image")) {
                output.WriteStartElement("w", "start", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElementUnchecked("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("bullet");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElementUnchecked("w", "suff", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // suffixOutput keeps the writer on which the w:val of w:suff is open.
                // StartRtfConstruction then replaces output with a temporary tree, so the text
                // written by WriteMeasureInTwips can be read back as a number. Nothing may be
                // written to the outer writer until it is handed back at the end of the second
                // measure.
                System.Xml.Xsl.Runtime.XmlQueryOutput suffixOutput;
                suffixOutput = output;
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
                System.Xml.Xsl.Runtime.XmlQueryRuntime firstConvertRuntime;
                firstConvertRuntime = runtime;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence previousFirstMeasure;
                previousFirstMeasure = firstMeasureSequence;
                System.Xml.Xsl.Runtime.XmlQueryRuntime firstTextRuntime;
                firstTextRuntime = runtime;
                // First measure: attribute 133 (namespace 110) of the first property child that
                // has it. If no child has it, an empty string is passed on.
                firstMeasureProperties.Create(current, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
                string firstMeasureText;
                firstMeasureText = "";
                while (firstMeasureProperties.MoveNext()) {
                    firstMeasureAttribute = SyncToNavigator(firstMeasureAttribute, firstMeasureProperties.Current);
                    if (firstMeasureAttribute.MoveToAttribute(runtime.GetAtomizedName(133), runtime.GetAtomizedName(110))) {
                        firstMeasureText = firstMeasureAttribute.Value;
                        break;
                    }
                }
                // CreateOrReuse wraps the measure's text node in a sequence, reusing the earlier
                // sequence object when one exists, as WriteMeasureInTwips expects.
                firstMeasureSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(previousFirstMeasure, firstTextRuntime.TextRtfConstruction(firstMeasureText, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"));
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstMeasureArgument;
                firstMeasureArgument = firstMeasureSequence;
                // The "true" text node is passed unchanged as the second argument of
                // WriteMeasureInTwips, here and for the second measure.
                firstTrueSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(firstTrueSequence, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/measures.xsl"));
                WriteMeasureInTwips(firstConvertRuntime, firstMeasureArgument, firstTrueSequence);
                double firstMeasure;
                // EndRtfConstruction returns the temporary tree and restores output. The tree's
                // string value, converted by XPath rules, becomes firstMeasure; it is NaN when the
                // text is not numeric.
                firstMeasure = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
                System.Xml.Xsl.Runtime.XmlQueryRuntime secondConvertRuntime;
                secondConvertRuntime = runtime;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence previousSecondMeasure;
                previousSecondMeasure = secondMeasureSequence;
                System.Xml.Xsl.Runtime.XmlQueryRuntime secondTextRuntime;
                secondTextRuntime = runtime;
                // Second measure: attribute 280 in namespace 21, found the same way as the first
                // and converted in its own temporary tree.
                secondMeasureProperties.Create(current, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
                string secondMeasureText;
                secondMeasureText = "";
                while (secondMeasureProperties.MoveNext()) {
                    secondMeasureAttribute = SyncToNavigator(secondMeasureAttribute, secondMeasureProperties.Current);
                    if (secondMeasureAttribute.MoveToAttribute(runtime.GetAtomizedName(280), runtime.GetAtomizedName(21))) {
                        secondMeasureText = secondMeasureAttribute.Value;
                        break;
                    }
                }
                secondMeasureSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(previousSecondMeasure, secondTextRuntime.TextRtfConstruction(secondMeasureText, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"));
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence secondMeasureArgument;
                secondMeasureArgument = secondMeasureSequence;
                secondTrueSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(secondTrueSequence, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/measures.xsl"));
                WriteMeasureInTwips(secondConvertRuntime, secondMeasureArgument, secondTrueSequence);
                // The suffix is "nothing" only when the first measure is strictly greater than the
                // second; equal values or any NaN give "tab". Example: 720 against 360 gives
                // "nothing", 360 against 720 gives "tab". The second EndRtfConstruction runs
                // inside the expression, so output is restored before suffixOutput writes.
                suffixOutput.WriteStringUnchecked(((!(firstMeasure > System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value))) ? "tab" : "nothing"));
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "suff", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElementUnchecked("w", "lvlText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // Picture levels always get this fixed level text; the picture itself is
                // referenced by w:lvlPicBulletId below.
                output.WriteStringUnchecked("\uf0b7");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "lvlText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElementUnchecked("w", "lvlPicBulletId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // WritePictureBulletNumber writes the id into the open w:val attribute of
                // w:lvlPicBulletId.
                WritePictureBulletNumber(runtime, current);
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "lvlPicBulletId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
            string numberPrefix;
            numberPrefix = current.Prefix;
            string numberLocalName;
            numberLocalName = current.LocalName;
            // Numbered levels hand all their format elements to WriteNumberedLevelFormat; this is
            // the only place where style is used.
            if (string.Equals(((numberPrefix.Length != 0) ? (numberPrefix + ":" + numberLocalName) : numberLocalName), "text:list-level-style-number")) {
                WriteNumberedLevelFormat(runtime, current, style);
            }
            // These run for every level kind after the kind-specific elements, so their elements
            // follow the format elements inside w:lvl.
            WriteLevelJustification(runtime, current);
            // w:pPr is written for every level, even when WriteLevelIndentation adds nothing to
            // it.
            output.WriteStartElement("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            WriteLevelIndentation(runtime, current);
            output.WriteEndElement();
            string fontPrefix;
            fontPrefix = current.Prefix;
            string fontLocalName;
            fontLocalName = current.LocalName;
            // Bullet levels derive their run properties from the bullet character: it is first
            // rendered into a temporary tree and then passed as the third argument of
            // WriteBulletLevelRunProperties. Every other level kind uses
            // WriteLevelFontRunProperties instead.
            if (string.Equals(((fontPrefix.Length != 0) ? (fontPrefix + ":" + fontLocalName) : fontLocalName), "text:list-level-style-bullet")) {
                System.Xml.Xsl.Runtime.XmlQueryRuntime bulletRuntime;
                bulletRuntime = runtime;
                System.Xml.XPath.XPathNavigator bulletNode;
                bulletNode = current;
                // Output is redirected here. It is restored by the EndRtfConstruction in the
                // argument list, which is evaluated before WriteBulletLevelRunProperties runs, so
                // that method writes to the w:lvl writer again.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
                WriteBulletCharacter(runtime, current);
                WriteBulletLevelRunProperties(bulletRuntime, bulletNode, runtime.EndRtfConstruction(out output));
            }
            else {
                WriteLevelFontRunProperties(runtime, current);
            }
            // This closes w:lvl and belongs to the level test above, so a skipped level leaves no
            // partial element behind.
            output.WriteEndElement();
        }
    }
    /// <summary>
    /// Writes the single outline numbering instance: w:num with numId 1, pointing at abstract
    /// definition 1, the id written by WriteOutlineAbstractNumbering. Computed list ids start at 2
    /// when the offset is 0, so they stay clear of it.
    /// </summary>
    private static void WriteOutlineNumbering(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output;
        output = runtime.Output;
        output.WriteStartElement("w", "num", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "numId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes w:abstractNum with the fixed id 1 that WriteOutlineNumbering refers to. Its content
    /// is whatever WriteNumberingLevelsFrom writes for current, starting from 0.
    /// </summary>
    private static void WriteOutlineAbstractNumbering(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output;
        output = runtime.Output;
        output.WriteStartElement("w", "abstractNum", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // Levels are written as children after the id attribute; the checked WriteEndElement below
        // closes the abstract definition.
        WriteNumberingLevelsFrom(runtime, current, 0);
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes one w:abstractNum for a restarting list. Its id is the list's position among
    /// ListRestartingLists, plus 2, plus offset. Its levels come from the list style named by the
    /// list itself or, failing that, by its grandparent. That style is looked up first in the
    /// current document and then in styles.xml.
    /// </summary>
    private static void WriteRestartingListAbstractNumbering(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double offset) {
        System.Xml.XPath.XPathNavigator ownStyleCheck = null, parentNavigator = null, grandparentNavigator = null, grandparentStyle = null, ownStyle = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output;
        output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryRuntime styleNameRuntime;
        styleNameRuntime = runtime;
        ownStyleCheck = SyncToNavigator(ownStyleCheck, current);
        string styleNameText;
        // Choosing the style name: current's own attribute 50 (namespace 21) wins, otherwise the
        // grandparent's attribute of the same name is used. If neither exists, the name stays
        // empty.
        if (ownStyleCheck.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            ownStyle = SyncToNavigator(ownStyle, current);
            styleNameText = ((!ownStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) ? "" : ownStyle.Value);
        }
        else {
            styleNameText = "";
            parentNavigator = SyncToNavigator(parentNavigator, current);
            // The grandparent is reached in two MoveToParent steps. If either step fails, the
            // empty name is kept.
            if (parentNavigator.MoveToParent()) {
                grandparentNavigator = SyncToNavigator(grandparentNavigator, parentNavigator);
                if (grandparentNavigator.MoveToParent()) {
                    grandparentStyle = SyncToNavigator(grandparentStyle, grandparentNavigator);
                    if (grandparentStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                        styleNameText = grandparentStyle.Value;
                    }
                }
            }
        }
        System.Xml.XPath.XPathNavigator styleName;
        // The name is wrapped in a text node; styleName.Value gives the same string back for every
        // lookup below.
        styleName = styleNameRuntime.TextRtfConstruction(styleNameText, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
        output.WriteStartElement("w", "abstractNum", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        System.Xml.Xsl.Runtime.XmlQueryOutput abstractNumIdOutput;
        abstractNumIdOutput = output;
        // The restarting lists (ListRestartingLists) before this one in document order, wherever they stand.
        int precedingCount;
        precedingCount = 0;
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> restartingLists;
        restartingLists = ListRestartingLists(runtime, current, "");
        // The loop stops at the first entry at current's position, so precedingCount is current's
        // zero-based index. If current is not in the list, the loop runs to the end and the count
        // equals the list size.
        while (precedingCount < restartingLists.Count && !restartingLists[precedingCount].IsSamePosition(current)) {
            precedingCount = precedingCount + 1;
        }
        // Example: restarting lists [A, B, current] with offset 0 give index 2, which is written
        // as "4".
        abstractNumIdOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(precedingCount) + 2) + offset)));
        output.WriteEndAttributeUnchecked();
        // The list style is searched for in current's document first; styles.xml is consulted only
        // when nothing is found there.
        if (((LookupListStyle(runtime, current, styleName.Value)).Count == 0)) {
            System.Xml.XPath.XPathNavigator stylesDocument;
            // GetDataSource opens styles.xml through the external context. A null result or no
            // match there leaves the abstract definition with only its id.
            stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
            if (stylesDocument != null && ((LookupListStyle(runtime, stylesDocument, styleName.Value)).Count != 0)) {
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> stylesListStyles;
                stylesListStyles = LookupListStyle(runtime, stylesDocument, styleName.Value);
                // Each matched list style contributes its child levels in document order, so
                // several matches add their levels one after another.
                for (int index = 0; index < stylesListStyles.Count; index++) {
                    System.Xml.XPath.XPathNavigator levelStyle;
                    levelStyle = stylesListStyles[index].Clone();
                    // The clone lets the walk move over the children without moving the list entry
                    // itself.
                    if (levelStyle.MoveToFirstChild()) {
                        do {
                            // Only element children in namespace 21 with one of three local names
                            // (276, 277 or 51) are passed on; text nodes and other elements are
                            // skipped.
                            if (levelStyle.NodeType == System.Xml.XPath.XPathNodeType.Element
                                && levelStyle.NamespaceURI == runtime.GetAtomizedName(21)
                                && (levelStyle.LocalName == runtime.GetAtomizedName(276)
                                    || levelStyle.LocalName == runtime.GetAtomizedName(277)
                                    || levelStyle.LocalName == runtime.GetAtomizedName(51))) {
                                WriteListStyleLevel(runtime, levelStyle);
                            }
                        } while (levelStyle.MoveToNext());
                    }
                }
            }
        }
        else {
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> listStyles;
            listStyles = LookupListStyle(runtime, current, styleName.Value);
            // This is the same level walk as in the styles.xml branch, over the list styles found
            // in current's own document.
            for (int index = 0; index < listStyles.Count; index++) {
                System.Xml.XPath.XPathNavigator levelStyle;
                levelStyle = listStyles[index].Clone();
                if (levelStyle.MoveToFirstChild()) {
                    do {
                        if (levelStyle.NodeType == System.Xml.XPath.XPathNodeType.Element
                            && levelStyle.NamespaceURI == runtime.GetAtomizedName(21)
                            && (levelStyle.LocalName == runtime.GetAtomizedName(276)
                                || levelStyle.LocalName == runtime.GetAtomizedName(277)
                                || levelStyle.LocalName == runtime.GetAtomizedName(51))) {
                            WriteListStyleLevel(runtime, levelStyle);
                        }
                    } while (levelStyle.MoveToNext());
                }
            }
        }
        // The element is closed in every case, including when no list style was found and it holds
        // only its id.
        output.WriteEndElement();
    }
}
