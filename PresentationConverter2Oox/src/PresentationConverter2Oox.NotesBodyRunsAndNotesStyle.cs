/*
 * Builds notes output for presentation styles found by name in styles.xml. WriteNotesStyle writes
 * a p:notesStyle element. Its first level takes indent, alignment, spacing and run defaults from
 * the first style named after y plus "-notes". WriteNotesBodyRunAttributes writes bold, italic,
 * underline and kerning attributes onto the open element for each style named textId. Both methods
 * get values from other helpers the same way: they start a temporary tree on the runtime, call the
 * helper, then read the text of the ended tree. Because the runtime swaps the writer while such a
 * tree is open, writer1 must always be the one returned by the Start and End calls.
 */
using System;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;


public static partial class PresentationConverter2Oox {
    // Methods
    private static void WriteNotesBodyRunAttributes(XmlQueryRuntime x, XPathNavigator y, XPathNavigator textId, XPathNavigator ParId) {
        // Writes the run attributes b, i, u and kern for every style under styles.xml whose name
        // attribute equals textId, then calls WriteNotesBodyFillAndFonts. Everything written here is an attribute, so it
        // lands on the element currently open on x.Output.
        DescendantIterator styleIter = default(DescendantIterator);
        XPathNavigator styleNode = null;
        ElementContentIterator runs1 = default(ElementContentIterator);
        XPathNavigator run1 = null;
        ElementContentIterator italics = default(ElementContentIterator);
        XPathNavigator valItalics = null;
        XmlQueryNodeSequence spanSeq = null;
        ElementContentIterator spanIter = default(ElementContentIterator);
        XPathNavigator spanNode = null;
        XmlQueryNodeSequence langSeq = null;
        ElementContentIterator langIter = default(ElementContentIterator);
        XPathNavigator langAttr = null;
        XmlQueryNodeSequence countryNode = null;
        ElementContentIterator countryIter = default(ElementContentIterator);
        XPathNavigator countryAttr = null;
        ElementContentIterator kernOnIter = default(ElementContentIterator);
        XPathNavigator kernOnNode = null;
        ElementContentIterator kernOffIter = default(ElementContentIterator);
        XPathNavigator kernOffNode = null;
        ElementContentIterator kernAnyIter = default(ElementContentIterator);
        XPathNavigator kernAnyNode = null;
        // writer1 is replaced by each StartRtfConstruction and EndRtfConstruction pair below.
        // Anything written between those two calls goes into the temporary tree, not onto the
        // element open on the real output.
        XmlQueryOutput writer1 = x.Output;
        // When styles.xml cannot be loaded, no run attributes are written, but WriteNotesBodyFillAndFonts below still
        // runs.
        XPathNavigator notesStyles1_Node = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (notesStyles1_Node != null) {
            // Walks every descendant that matches name filter 4, not counting the document node
            // itself. The loop never stops at the first match, so each style whose name equals
            // textId repeats the whole attribute sequence on the same element.
            styleIter.Create(notesStyles1_Node, x.GetNameFilter(4), false);
            while (styleIter.MoveNext()) {
                styleNode = SyncToNavigator(styleNode, styleIter.Current);
                // Elements without the tested attribute are skipped. string.Equals compares
                // ordinally and is case-sensitive, so a name that differs only in case does not
                // match.
                if (styleNode.MoveToAttribute(x.GetAtomizedName(0x28), x.GetAtomizedName(6))) {
                    if (string.Equals(styleNode.Value, textId.Value)) {
                        // Scans the child elements until the first one whose tested attribute is
                        // bold. At most one b attribute is written per matching style, and nothing
                        // is written for any other value.
                        runs1.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (true) {
                            if (!runs1.MoveNext()) {
                                break;
                            }
                            run1 = SyncToNavigator(run1, runs1.Current);
                            if (run1.MoveToAttribute(x.GetAtomizedName(160), x.GetAtomizedName(0x47)) && string.Equals(run1.Value, "bold")) {
                                writer1.WriteStartAttributeLocalName("b");
                                writer1.WriteStringUnchecked("1");
                                writer1.WriteEndAttribute();
                                break;
                            }
                        }
                        // Same pattern as the bold scan, on a different attribute: the first child
                        // with the value italic writes i="1", and every other value writes
                        // nothing.
                        italics.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (true) {
                            if (!italics.MoveNext()) {
                                break;
                            }
                            valItalics = SyncToNavigator(valItalics, italics.Current);
                            if (valItalics.MoveToAttribute(x.GetAtomizedName(0xa1), x.GetAtomizedName(0x47)) && string.Equals(valItalics.Value, "italic")) {
                                writer1.WriteStartAttributeLocalName("i");
                                writer1.WriteStringUnchecked("1");
                                writer1.WriteEndAttribute();
                                break;
                            }
                        }
                        // rtf 1
                        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl", out writer1);
                        XmlQueryRuntime runtime = x;
                        // CreateOrReuse recycles the sequence left by an earlier matching style,
                        // so each set holds only this style's attributes. The three sets may be
                        // empty and are passed to WriteUnderlineValue together.
                        spanSeq = XmlQueryNodeSequence.CreateOrReuse(spanSeq);
                        XmlQueryNodeSequence writer = spanSeq;
                        spanIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (spanIter.MoveNext()) {
                            spanNode = SyncToNavigator(spanNode, spanIter.Current);
                            if (spanNode.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6))) {
                                writer.AddClone(spanNode);
                                writer = spanSeq;
                            }
                        }
                        XmlQueryNodeSequence encoding1 = spanSeq;
                        langSeq = XmlQueryNodeSequence.CreateOrReuse(langSeq);
                        XmlQueryNodeSequence writer3 = langSeq;
                        langIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (langIter.MoveNext()) {
                            langAttr = SyncToNavigator(langAttr, langIter.Current);
                            if (langAttr.MoveToAttribute(x.GetAtomizedName(0xab), x.GetAtomizedName(6))) {
                                writer3.AddClone(langAttr);
                                writer3 = langSeq;
                            }
                        }
                        XmlQueryNodeSequence langNode = langSeq;
                        countryNode = XmlQueryNodeSequence.CreateOrReuse(countryNode);
                        XmlQueryNodeSequence writer4 = countryNode;
                        countryIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (countryIter.MoveNext()) {
                            countryAttr = SyncToNavigator(countryAttr, countryIter.Current);
                            if (countryAttr.MoveToAttribute(x.GetAtomizedName(0xa9), x.GetAtomizedName(6))) {
                                writer4.AddClone(countryAttr);
                                writer4 = countryNode;
                            }
                        }
                        // The runtime and the three collected sets go to WriteUnderlineValue
                        // together. Its written text is then read back from the ended tree as a
                        // single string.
                        WriteUnderlineValue(runtime, encoding1, langNode, countryNode);
                        XPathNavigator output = x.EndRtfConstruction(out writer1);
                        // EndRtfConstruction has already handed back the real writer, so u lands
                        // on the open element. An empty result means no u attribute is written at
                        // all.
                        if (!string.Equals(output.Value, "")) {
                            writer1.WriteStartAttributeLocalName("u");
                            writer1.WriteStringUnchecked(output.Value);
                            writer1.WriteEndAttribute();
                        }
                        // end-rtf
                        kernOnIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (kernOnIter.MoveNext()) {
                            kernOnNode = SyncToNavigator(kernOnNode, kernOnIter.Current);
                            if (kernOnNode.MoveToAttribute(x.GetAtomizedName(0xa2), x.GetAtomizedName(6)) && string.Equals(kernOnNode.Value, "true")) {
                                writer1.WriteStartAttributeLocalName("kern");
                                writer1.WriteStringUnchecked("1200");
                                writer1.WriteEndAttribute();
                                break;
                            }
                        }
                        kernOffIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (kernOffIter.MoveNext()) {
                            kernOffNode = SyncToNavigator(kernOffNode, kernOffIter.Current);
                            if (kernOffNode.MoveToAttribute(x.GetAtomizedName(0xa2), x.GetAtomizedName(6)) && string.Equals(kernOffNode.Value, "false")) {
                                writer1.WriteStartAttributeLocalName("kern");
                                writer1.WriteStringUnchecked("0");
                                writer1.WriteEndAttribute();
                                break;
                            }
                        }
                        // hasKerning records only whether the attribute is present, whatever its
                        // value; the value was already handled by the two passes above.
                        bool hasKerning = false;
                        kernAnyIter.Create(styleIter.Current, x.GetAtomizedName(0x54), x.GetAtomizedName(6));
                        while (kernAnyIter.MoveNext()) {
                            kernAnyNode = SyncToNavigator(kernAnyNode, kernAnyIter.Current);
                            if (kernAnyNode.MoveToAttribute(x.GetAtomizedName(0xa2), x.GetAtomizedName(6))) {
                                hasKerning = true;
                                break;
                            }
                        }
                        if (!hasKerning) {
                            writer1.WriteStartAttributeLocalName("kern");
                            writer1.WriteStringUnchecked("0");
                            writer1.WriteEndAttribute();
                        }
                        // Runs once for each matching style and receives that style's node. This
                        // is the last step inside the per-style block.
                        WriteCharacterSpacing(x, styleIter.Current);
                    }
                }
            }
        }
        // Runs once after the loop, however many styles matched. It receives ParId before textId.
        WriteNotesBodyFillAndFonts(x, y, ParId, textId);
    }

    /// <summary>
    /// Writes a p:notesStyle element that holds an a:lvl1pPr built from one named style, followed
    /// by whatever WriteNotesLevel2To5Defaults writes for the other levels.
    /// </summary>
    private static void WriteNotesStyle(XmlQueryRuntime x, XPathNavigator y) {
        XPathNavigator notesStyles_Node = null;
        ElementContentIterator outerIter = default(ElementContentIterator);
        ElementContentIterator groupIter = default(ElementContentIterator);
        ElementContentIterator styleIter = default(ElementContentIterator);
        XPathNavigator styleNode = null;
        XmlQueryItemSequence indentSeq = null;
        XmlQueryNodeSequence rtfSeq = null;
        XmlQueryNodeSequence span_11 = null;
        ElementContentIterator paraIter = default(ElementContentIterator);
        XPathNavigator paraNode = null;
        ElementContentIterator centerIter = default(ElementContentIterator);
        XPathNavigator centerNode = null;
        ElementContentIterator endIter = default(ElementContentIterator);
        XPathNavigator endNode = null;
        ElementContentIterator rightIter = default(ElementContentIterator);
        XPathNavigator rightNode = null;
        ElementContentIterator justifyIter = default(ElementContentIterator);
        XPathNavigator justifyNode = null;
        XmlQueryOutput writer1 = x.Output;
        // The namespace declarations sit on notesStyle, so the a and r prefixes used by everything
        // nested inside it are already in scope.
        writer1.WriteStartElement("p", "notesStyle", "http://schemas.openxmlformats.org/presentationml/2006/main");
        writer1.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        writer1.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        writer1.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        writer1.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
        // lvl1pPr stays open until near the end of the method. Attributes must come before any
        // child content, so the fixed attributes below are written ahead of the spacing and defRPr
        // calls.
        writer1.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        XmlQueryRuntime runtime = x;
        // The style name comes from the tested attribute of y, or is the empty string when y lacks
        // it. Appending -notes turns Standard into Standard-notes, and a missing attribute gives
        // just -notes.
        notesStyles_Node = SyncToNavigator(notesStyles_Node, y);
        XPathNavigator navigator1 = runtime.TextRtfConstruction(notesStyles_Node.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) ? notesStyles_Node.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        XPathNavigator navigator2 = x.TextRtfConstruction(navigator1.Value + "-notes", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        // num1 counts the styles whose name matches. Only the first match produces output.
        int num1 = 0;
        XPathNavigator navigator3 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (navigator3 != null) {
            bool done = false;
            // Three levels are walked: element children of the document, their element children,
            // then the style children tested for the name. The done flag lets the two outer loops
            // stop once the inner loop breaks.
            outerIter.Create(navigator3, x.GetAtomizedName(0x2b), x.GetAtomizedName(1));
            while (!done && outerIter.MoveNext()) {
                groupIter.Create(outerIter.Current, x.GetAtomizedName(0x2c), x.GetAtomizedName(1));
                while (!done && groupIter.MoveNext()) {
                    styleIter.Create(groupIter.Current, x.GetAtomizedName(0x26), x.GetAtomizedName(6));
                    while (styleIter.MoveNext()) {
                        styleNode = SyncToNavigator(styleNode, styleIter.Current);
                        if (styleNode.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(styleNode.Value, navigator2.Value)) {
                            // A second match sets done and ends all three loops. Only the first
                            // style in document order is used, even if several share the name.
                            if (++num1 > 1) {
                                done = true;
                                break;
                            }
                            if (num1 == 1) {
                                // WriteLeftMargin runs with the matched style before the indent
                                // attribute is opened, so anything it writes comes first on
                                // lvl1pPr.
                                WriteLeftMargin(x, styleIter.Current);
                                // The indent attribute stays open while its value is built in a
                                // temporary tree. EndRtfConstruction returns the writer that holds
                                // the open attribute, and WriteLengthInEmu then receives the string "cm" and the
                                // captured tree.
                                writer1.WriteStartAttributeLocalName("indent");
                                XmlQueryRuntime runtime2 = x;
                                // The unit string cm is turned into a one-item atomic sequence.
                                // WriteLengthInEmu receives it as its unit argument.
                                indentSeq = XmlQueryItemSequence.CreateOrReuse(indentSeq, XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
                                XmlQueryItemSequence sequence2 = indentSeq;
                                XmlQueryNodeSequence previousRtf = rtfSeq;
                                x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl", out writer1);
                                XmlQueryRuntime runtime4 = x;
                                string str1 = "";
                                span_11 = XmlQueryNodeSequence.CreateOrReuse(span_11);
                                XmlQueryNodeSequence writer2 = span_11;
                                // The set of paragraph attributes may be empty, and it is still
                                // passed to WriteLengthInUnit with an empty string.
                                paraIter.Create(styleIter.Current, x.GetAtomizedName(0x35), x.GetAtomizedName(6));
                                while (paraIter.MoveNext()) {
                                    paraNode = SyncToNavigator(paraNode, paraIter.Current);
                                    if (paraNode.MoveToAttribute(x.GetAtomizedName(0xa7), x.GetAtomizedName(0x47))) {
                                        writer2.AddClone(paraNode);
                                        writer2 = span_11;
                                    }
                                }
                                // WriteLengthInUnit receives an empty string and the collected
                                // attributes. Its output becomes the text of the temporary tree,
                                // not part of indent.
                                WriteLengthInUnit(runtime4, str1, span_11);
                                // The tree holding that text is wrapped as a node sequence.
                                // WriteLengthInEmu then writes its result into the indent
                                // attribute, which is still open on the real writer.
                                rtfSeq = XmlQueryNodeSequence.CreateOrReuse(previousRtf, x.EndRtfConstruction(out writer1));
                                WriteLengthInEmu(runtime2, sequence2, rtfSeq);
                                writer1.WriteEndAttribute();
                                writer1.WriteStartAttributeLocalName("algn");
                                // output2 holds the writer positioned inside algn. No temporary
                                // tree starts before it is used, so it is the same writer as
                                // writer1.
                                XmlQueryOutput output2 = writer1;
                                string align = null;
                                // Alignment is chosen by value precedence, not by child order. Any
                                // child with center gives ctr; otherwise end or right gives r;
                                // otherwise justify gives just. For example, one child with
                                // justify and a later one with center yields ctr.
                                centerIter.Create(styleIter.Current, x.GetAtomizedName(0x35), x.GetAtomizedName(6));
                                while (centerIter.MoveNext()) {
                                    centerNode = SyncToNavigator(centerNode, centerIter.Current);
                                    if (centerNode.MoveToAttribute(x.GetAtomizedName(0xa8), x.GetAtomizedName(0x47)) && string.Equals(centerNode.Value, "center")) {
                                        align = "ctr";
                                        break;
                                    }
                                }
                                if (align == null) {
                                    endIter.Create(styleIter.Current, x.GetAtomizedName(0x35), x.GetAtomizedName(6));
                                    while (endIter.MoveNext()) {
                                        endNode = SyncToNavigator(endNode, endIter.Current);
                                        if (endNode.MoveToAttribute(x.GetAtomizedName(0xa8), x.GetAtomizedName(0x47)) && string.Equals(endNode.Value, "end")) {
                                            align = "r";
                                            break;
                                        }
                                    }
                                }
                                if (align == null) {
                                    rightIter.Create(styleIter.Current, x.GetAtomizedName(0x35), x.GetAtomizedName(6));
                                    while (rightIter.MoveNext()) {
                                        rightNode = SyncToNavigator(rightNode, rightIter.Current);
                                        if (rightNode.MoveToAttribute(x.GetAtomizedName(0xa8), x.GetAtomizedName(0x47)) && string.Equals(rightNode.Value, "right")) {
                                            align = "r";
                                            break;
                                        }
                                    }
                                }
                                if (align == null) {
                                    justifyIter.Create(styleIter.Current, x.GetAtomizedName(0x35), x.GetAtomizedName(6));
                                    while (justifyIter.MoveNext()) {
                                        justifyNode = SyncToNavigator(justifyNode, justifyIter.Current);
                                        if (justifyNode.MoveToAttribute(x.GetAtomizedName(0xa8), x.GetAtomizedName(0x47)) && string.Equals(justifyNode.Value, "justify")) {
                                            align = "just";
                                            break;
                                        }
                                    }
                                }
                                // The fallback l covers a style with no children, no alignment
                                // attribute, or a value none of the four scans recognise, such as
                                // start.
                                if (align == null) {
                                    align = "l";
                                }
                                output2.WriteStringUnchecked(align);
                                writer1.WriteEndAttribute();
                                // These remaining lvl1pPr attributes are constants and are the
                                // same whichever style matched.
                                writer1.WriteStartAttributeLocalName("defTabSz");
                                writer1.WriteStringUnchecked("914400");
                                writer1.WriteEndAttribute();
                                writer1.WriteStartAttributeLocalName("rtl");
                                writer1.WriteStringUnchecked("0");
                                writer1.WriteEndAttribute();
                                writer1.WriteStartAttributeLocalName("eaLnBrk");
                                writer1.WriteStringUnchecked("1");
                                writer1.WriteEndAttribute();
                                writer1.WriteStartAttributeLocalName("latinLnBrk");
                                writer1.WriteStringUnchecked("0");
                                writer1.WriteEndAttribute();
                                writer1.WriteStartAttributeLocalName("hangingPunct");
                                writer1.WriteStringUnchecked("1");
                                writer1.WriteEndAttribute();
                                // These three calls receive the matched style node. They come
                                // after every attribute on lvl1pPr has been written.
                                WriteLineSpacing(x, styleIter.Current);
                                WriteSpaceBefore(x, styleIter.Current);
                                WriteSpaceAfter(x, styleIter.Current);
                                // Both the -notes name and the bare name are passed on, together
                                // with the matched style, for the level 1 run defaults.
                                WriteNotesStyleLevel1DefRPr(x, styleIter.Current, navigator2, navigator1);
                            }
                        }
                    }
                }
            }
        }
        // end
        writer1.WriteEndElement();
        // lvl1pPr has just been closed, even when no style matched and it was left without
        // attributes. The level 2 to 5 defaults are therefore written as its siblings, and the
        // final call closes notesStyle.
        WriteNotesLevel2To5Defaults(x);
        writer1.WriteEndElement();
    }
}
