/*
 * Emits Office Open XML markup through the XmlQueryRuntime output writer while reading
 * OpenDocument source nodes through XPathNavigator. WriteHandoutPlaceholderTextBody writes a
 * handout placeholder's bodyPr and a lstStyle whose lvl1pPr may receive an algn attribute, then
 * hands off to WriteHandoutDefRPr and WriteHandoutPlaceholderParagraph.
 * WriteParagraphIndentAndAlignment adds indent, algn and marL attributes to an element its caller
 * has left open, converting lengths through a temporary result fragment, and then delegates
 * spacing and tab stops. WriteTitleSlideLayout writes a whole title slide layout with a fixed
 * title placeholder and lets WriteTitleSlideSubtitlePlaceholder add the subtitle shape inside the
 * same shape tree. In all three methods attributes go onto an open element before any of its
 * content, so the order of calls matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes bodyPr, then lstStyle with an open lvl1pPr. It may set algn on lvl1pPr from a style
    /// tree found three levels above y, and leaves the rest to WriteHandoutDefRPr and
    /// WriteHandoutPlaceholderParagraph. Id and headerFooterText are only passed through to those
    /// two calls. When this method returns, lvl1pPr and lstStyle are both closed.
    /// </summary>
    private static void WriteHandoutPlaceholderTextBody(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> Id, XPathNavigator headerFooterText)
    {
        // The iterators and navigators are declared once and reused. Each Create call restarts its
        // iterator, so the same variable serves every pass of an enclosing loop.
        ElementContentIterator frameIter = default(ElementContentIterator), listIter = default(ElementContentIterator);
        ElementContentIterator textPropsIter = default(ElementContentIterator), paraPropsIter = default(ElementContentIterator);
        ElementContentIterator nameFrameIter = default(ElementContentIterator), nameListIter = default(ElementContentIterator);
        ElementContentIterator centerIter = default(ElementContentIterator), endIter = default(ElementContentIterator), justifyIter = default(ElementContentIterator);
        XPathNavigator parent = null, grandParent = null, greatGrandParent = null, alignNav = null, styleNameNav = null, centerNav = null, endNav = null, justifyNav = null;
        var output = x.Output;
        // bodyPr is written as an empty element carrying only vert="horz". The checked
        // WriteEndElement closes it without any content call. The office, pzip and r prefixes are
        // declared here and again on lstStyle.
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("vert");
        output.WriteStringUnchecked("horz");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // lstStyle and lvl1pPr are opened here but closed only at the end of the method, after
        // WriteHandoutDefRPr has written into lvl1pPr.
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");

        // hasList becomes true once some child of y matching atomized pair (120, 9) has a child
        // matching (16, 17). The loop stops at the first hit. Without one, no algn is considered,
        // and lvl1pPr gets no attribute from this method.
        bool hasList = false;
        frameIter.Create(y, x.GetAtomizedName(120), x.GetAtomizedName(9));
        while (!hasList && frameIter.MoveNext())
        {
            listIter.Create(frameIter.Current, x.GetAtomizedName(16), x.GetAtomizedName(17));
            hasList = listIter.MoveNext();
        }

        if (hasList)
        {
            // The walk upward uses navigators obtained from SyncToNavigator rather than y itself,
            // so y keeps its position for the later calls that receive it. If y has fewer than
            // three ancestors, the failing MoveToParent skips the alignment logic entirely, and
            // the method goes straight on to WriteHandoutDefRPr.
            parent = SyncToNavigator(parent, y);
            if (parent.MoveToParent())
            {
                grandParent = SyncToNavigator(grandParent, parent);
                if (grandParent.MoveToParent())
                {
                    greatGrandParent = SyncToNavigator(greatGrandParent, grandParent);
                    if (greatGrandParent.MoveToParent())
                    {
                        // Scans children (39, 1) of the great-grandparent, then their children
                        // (38, 6). Only nodes carrying attribute (40, 6) go on to the style-name
                        // comparison; the others are skipped by the continue below.
                        textPropsIter.Create(greatGrandParent, x.GetAtomizedName(39), x.GetAtomizedName(1));
                        while (textPropsIter.MoveNext())
                        {
                            paraPropsIter.Create(textPropsIter.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                            while (paraPropsIter.MoveNext())
                            {
                                alignNav = SyncToNavigator(alignNav, paraPropsIter.Current);
                                if (!alignNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)))
                                {
                                    continue;
                                }

                                string alignValue = alignNav.Value;
                                // styleName comes from the first (16, 17) node, under a (120, 9)
                                // child of y, that carries attribute (27, 17). The break ends the
                                // inner loop, and the null test in the outer loop condition ends
                                // the outer one. The search depends only on y, so every pass of
                                // the enclosing loop finds the same name.
                                string styleName = null;
                                nameFrameIter.Create(y, x.GetAtomizedName(120), x.GetAtomizedName(9));
                                while (styleName == null && nameFrameIter.MoveNext())
                                {
                                    nameListIter.Create(nameFrameIter.Current, x.GetAtomizedName(16), x.GetAtomizedName(17));
                                    while (nameListIter.MoveNext())
                                    {
                                        styleNameNav = SyncToNavigator(styleNameNav, nameListIter.Current);
                                        if (styleNameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)))
                                        {
                                            styleName = styleNameNav.Value;
                                            break;
                                        }
                                    }
                                }
                                // A missing name falls back to an empty string, so the comparison
                                // below still has a string to test.
                                if (styleName == null)
                                {
                                    styleName = "";
                                }

                                // TextRtfConstruction wraps styleName in a text fragment and Value
                                // reads that text back. The test is therefore a plain ordinal
                                // string equality between the node's attribute (40, 6) and the
                                // style name.
                                if (string.Equals(alignValue, x.TextRtfConstruction(styleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl").Value))
                                {
                                    // algn is an attribute of lvl1pPr, which is still open and has
                                    // no content yet. This block must stay ahead of WriteHandoutDefRPr, because
                                    // attributes cannot be written once element content has
                                    // started.
                                    output.WriteStartAttributeUnchecked("algn");
                                    // Alignment follows a fixed priority over the children (53, 6)
                                    // of the matched node that carry attribute (168, 71): any
                                    // center gives ctr, else any end gives r, else any justify
                                    // gives just, else l. For example, children valued end and
                                    // then center give ctr, because the center scan covers all
                                    // children before the end scan starts.
                                    string alignment = null;

                                    centerIter.Create(paraPropsIter.Current, x.GetAtomizedName(53), x.GetAtomizedName(6));
                                    while (alignment == null && centerIter.MoveNext())
                                    {
                                        centerNav = SyncToNavigator(centerNav, centerIter.Current);
                                        if (centerNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(centerNav.Value, "center"))
                                        {
                                            alignment = "ctr";
                                        }
                                    }

                                    // Reached only when no child said center. The end scan
                                    // restarts from the first child of the matched node.
                                    if (alignment == null)
                                    {
                                        endIter.Create(paraPropsIter.Current, x.GetAtomizedName(53), x.GetAtomizedName(6));
                                        while (alignment == null && endIter.MoveNext())
                                        {
                                            endNav = SyncToNavigator(endNav, endIter.Current);
                                            if (endNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(endNav.Value, "end"))
                                            {
                                                alignment = "r";
                                            }
                                        }
                                    }

                                    // Reached only when neither center nor end was found.
                                    if (alignment == null)
                                    {
                                        justifyIter.Create(paraPropsIter.Current, x.GetAtomizedName(53), x.GetAtomizedName(6));
                                        while (alignment == null && justifyIter.MoveNext())
                                        {
                                            justifyNav = SyncToNavigator(justifyNav, justifyIter.Current);
                                            if (justifyNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(justifyNav.Value, "justify"))
                                            {
                                                alignment = "just";
                                            }
                                        }
                                    }

                                    // l is also the result when no child carries attribute (168,
                                    // 71), or when it holds a value such as right that this method
                                    // does not map. WriteParagraphIndentAndAlignment, by contrast,
                                    // maps right to r.
                                    if (alignment == null)
                                    {
                                        alignment = "l";
                                    }

                                    // The chosen value fills the algn attribute opened above. That
                                    // attribute is closed before WriteHandoutDefRPr starts content
                                    // inside lvl1pPr.
                                    output.WriteStringUnchecked(alignment);
                                    output.WriteEndAttributeUnchecked();
                                }
                            }
                        }
                    }
                }
            }
        }

        // WriteHandoutDefRPr writes inside lvl1pPr. The two end calls then close lvl1pPr and lstStyle, so WriteHandoutPlaceholderParagraph emits
        // whatever follows lstStyle.
        WriteHandoutDefRPr(x, y, headerFooterText, Id);
        output.WriteEndElement();
        output.WriteEndElement();
        WriteHandoutPlaceholderParagraph(x, y, headerFooterText, Id);
    }

    /// <summary>
    /// Writes indent, algn and marL onto the element already open in the output. Each is written
    /// only when some matching child of y carries the source attribute. These writes must stay
    /// ahead of WriteLineSpacing, WriteSpaceBefore, WriteSpaceAfter and WriteTabStops, because an attribute cannot follow element content.
    /// </summary>
    private static void WriteParagraphIndentAndAlignment(XmlQueryRuntime x, XPathNavigator y)
    {
        // Each attribute uses two passes with separate iterators. A check loop first tests for
        // presence, and only then is the attribute started and its value collected, so an
        // attribute is never opened without a value to follow.
        ElementContentIterator indentCheckIter = default(ElementContentIterator), indentIter = default(ElementContentIterator);
        ElementContentIterator alignCheckIter = default(ElementContentIterator), centerIter = default(ElementContentIterator), endIter = default(ElementContentIterator);
        ElementContentIterator rightIter = default(ElementContentIterator), justifyIter = default(ElementContentIterator);
        ElementContentIterator marginCheckIter = default(ElementContentIterator), marginIter = default(ElementContentIterator);
        XPathNavigator indentCheckNav = null, indentNav = null, alignCheckNav = null, centerNav = null, endNav = null, rightNav = null, justifyNav = null, marginCheckNav = null, marginNav = null;
        XmlQueryItemSequence indentUnit = null, marginUnit = null;
        XmlQueryNodeSequence indentRtf = null, indentNodes = null, marginRtf = null, marginNodes = null;
        XmlQueryOutput output = x.Output;

        // hasIndent is true when any child (53, 6) of y carries attribute (167, 71). The loop
        // stops at the first such child.
        bool hasIndent = false;
        indentCheckIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
        while (!hasIndent && indentCheckIter.MoveNext())
        {
            indentCheckNav = SyncToNavigator(indentCheckNav, indentCheckIter.Current);
            hasIndent = indentCheckNav.MoveToAttribute(x.GetAtomizedName(167), x.GetAtomizedName(71));
        }
        if (hasIndent)
        {
            output.WriteStartAttributeLocalName("indent");
            // The unit string cm becomes a one-item atomic sequence for WriteLengthInEmu.
            // StartRtfConstruction then swaps output for a fragment writer while the indent
            // attribute is still open on the real writer.
            indentUnit = XmlQueryItemSequence.CreateOrReuse(indentUnit, XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl", out output);
            indentNodes = XmlQueryNodeSequence.CreateOrReuse(indentNodes);
            // Every child carrying attribute (167, 71) is cloned into indentNodes in document
            // order, so several matching children each contribute a node rather than only the
            // first.
            indentIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
            while (indentIter.MoveNext())
            {
                indentNav = SyncToNavigator(indentNav, indentIter.Current);
                if (indentNav.MoveToAttribute(x.GetAtomizedName(167), x.GetAtomizedName(71)))
                {
                    indentNodes.AddClone(indentNav);
                }
            }
            // WriteLengthInUnit writes the collected nodes into the fragment. WriteLengthInEmu then receives the unit cm and
            // the finished fragment and writes the attribute text. WriteLengthInEmu must run only after
            // EndRtfConstruction has restored output.
            WriteLengthInUnit(x, "", indentNodes);
            // EndRtfConstruction returns the finished fragment and puts the original writer back
            // into output, which still holds the open indent attribute.
            indentRtf = XmlQueryNodeSequence.CreateOrReuse(indentRtf, x.EndRtfConstruction(out output));
            WriteLengthInEmu(x, indentUnit, indentRtf);
            // The checked WriteEndAttribute pairs with the WriteStartAttributeLocalName that
            // opened indent.
            output.WriteEndAttribute();
        }

        // Same presence test as for indent, here on attribute (168, 71). If no child carries it,
        // algn is left out entirely rather than defaulting to l.
        bool hasAlign = false;
        alignCheckIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
        while (!hasAlign && alignCheckIter.MoveNext())
        {
            alignCheckNav = SyncToNavigator(alignCheckNav, alignCheckIter.Current);
            hasAlign = alignCheckNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71));
        }
        if (hasAlign)
        {
            output.WriteStartAttributeLocalName("algn");
            string alignment = null;

            // Same fixed priority as in WriteHandoutPlaceholderTextBody, but right is also mapped. The order is center, then
            // end, then right (both end and right give r), then justify; any other value gives l.
            // For example, children saying justify and right give r.
            centerIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
            while (alignment == null && centerIter.MoveNext())
            {
                centerNav = SyncToNavigator(centerNav, centerIter.Current);
                if (centerNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(centerNav.Value, "center"))
                {
                    alignment = "ctr";
                }
            }

            if (alignment == null)
            {
                endIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
                while (alignment == null && endIter.MoveNext())
                {
                    endNav = SyncToNavigator(endNav, endIter.Current);
                    if (endNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(endNav.Value, "end"))
                    {
                        alignment = "r";
                    }
                }
            }

            if (alignment == null)
            {
                rightIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
                while (alignment == null && rightIter.MoveNext())
                {
                    rightNav = SyncToNavigator(rightNav, rightIter.Current);
                    if (rightNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(rightNav.Value, "right"))
                    {
                        alignment = "r";
                    }
                }
            }

            if (alignment == null)
            {
                justifyIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
                while (alignment == null && justifyIter.MoveNext())
                {
                    justifyNav = SyncToNavigator(justifyNav, justifyIter.Current);
                    if (justifyNav.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(justifyNav.Value, "justify"))
                    {
                        alignment = "just";
                    }
                }
            }

            // l covers any value other than the four mapped ones.
            if (alignment == null)
            {
                alignment = "l";
            }

            // The alignment text goes straight into the open algn attribute; no fragment is needed
            // because no unit conversion is involved.
            output.WriteStringUnchecked(alignment);
            output.WriteEndAttribute();
        }

        // Mirrors the indent block for attribute (149, 71) written as marL: a presence check, the
        // unit cm, a fragment built by WriteLengthInUnit, then WriteLengthInEmu writing into the
        // open marL.
        bool hasMargin = false;
        marginCheckIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
        while (!hasMargin && marginCheckIter.MoveNext())
        {
            marginCheckNav = SyncToNavigator(marginCheckNav, marginCheckIter.Current);
            hasMargin = marginCheckNav.MoveToAttribute(x.GetAtomizedName(149), x.GetAtomizedName(71));
        }
        if (hasMargin)
        {
            output.WriteStartAttributeLocalName("marL");
            marginUnit = XmlQueryItemSequence.CreateOrReuse(marginUnit, XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl", out output);
            marginNodes = XmlQueryNodeSequence.CreateOrReuse(marginNodes);
            marginIter.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
            while (marginIter.MoveNext())
            {
                marginNav = SyncToNavigator(marginNav, marginIter.Current);
                if (marginNav.MoveToAttribute(x.GetAtomizedName(149), x.GetAtomizedName(71)))
                {
                    marginNodes.AddClone(marginNav);
                }
            }
            WriteLengthInUnit(x, "", marginNodes);
            // Restoring output here matters, because WriteLengthInEmu and WriteEndAttribute must
            // act on the writer that holds marL, not on the fragment.
            marginRtf = XmlQueryNodeSequence.CreateOrReuse(marginRtf, x.EndRtfConstruction(out output));
            WriteLengthInEmu(x, marginUnit, marginRtf);
            output.WriteEndAttribute();
        }

        // Each callee receives the same y. They run whether or not any of the three attributes
        // above was written.
        WriteLineSpacing(x, y);
        WriteSpaceBefore(x, y);
        WriteSpaceAfter(x, y);
        WriteTabStops(x, y);
    }

    /// <summary>
    /// Writes one p:sldLayout of type title with preserve="1". It holds a cSld named Title Slide
    /// whose spTree contains a zero-sized group transform, a fixed centered-title placeholder and
    /// the subtitle shape from WriteTitleSlideSubtitlePlaceholder, followed by a clrMapOvr that
    /// keeps the master color mapping. y is only passed on, and MasterName supplies the subtitle
    /// name.
    /// </summary>
    private static void WriteTitleSlideLayout(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> MasterName)
    {
        var output = x.Output;
        // sldLayout is opened with the checked writer and closed by the checked WriteEndElement at
        // the very end. The unchecked calls in between name each element they close, so every
        // start needs its matching end in the same nesting order.
        output.WriteStartElement("p", "sldLayout", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("title");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("preserve");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // StartElementContentUnchecked ends the attribute phase of sldLayout. Every element below
        // follows the same pattern: attributes, then the content start, then the end.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cSld", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Title Slide");
        output.WriteEndAttributeUnchecked();
        // spTree is opened with the checked writer and stays open across WriteTitleSlideSubtitlePlaceholder. The plain
        // WriteEndElement after WriteTitleSlideSubtitlePlaceholder closes it, so shapes that WriteTitleSlideSubtitlePlaceholder writes land inside the tree.
        output.WriteStartElement("p", "spTree", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // nvGrpSpPr gives the shape tree group id 1 with an empty name; the title shape below
        // takes id 2.
        output.WriteStartElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The group transform is all zeros: offset, extent, child offset and child extent.
        output.WriteStartElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The title placeholder shape. spLocks noGrp="1" prevents it from being grouped, and ph
        // type ctrTitle marks it as the centered title.
        output.WriteStartElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Title 1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("ctrTitle");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Offset and extent are in EMU, at 914400 per inch. x 685800 is 0.75 inch and cx 7772400
        // is 8.5 inches, so the box spans from 0.75 to 9.25 inches horizontally.
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("685800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("2130425");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("7772400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("1470025");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The text body carries an empty bodyPr and lstStyle, then one paragraph holding a single
        // en-US run of fixed prompt text and an en-US end-of-paragraph run property.
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Click to edit Master title style");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // An empty MasterName yields "-subtitle". Otherwise only the first node's value counts;
        // for example, master Blue gives "Blue-subtitle". WriteTitleSlideSubtitlePlaceholder receives this name as a text
        // fragment, together with the full MasterName list.
        string masterName = MasterName.Count > 0 ? MasterName[0].Value : "";
        WriteTitleSlideSubtitlePlaceholder(x, y, x.TextRtfConstruction(string.Concat(masterName, "-subtitle"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideLayouts.xsl"), MasterName);
        output.WriteEndElement();
        // cSld closes after spTree. clrMapOvr follows as its sibling, with an empty
        // masterClrMapping.
        output.WriteEndElementUnchecked("p", "cSld", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "clrMapOvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "masterClrMapping", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "masterClrMapping", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "clrMapOvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This checked end matches the checked start of sldLayout and completes the layout
        // document.
        output.WriteEndElement();
    }
}
