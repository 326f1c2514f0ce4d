/*
 * Converts the children of OpenDocument list and paragraph nodes into DrawingML output through an
 * XSLT query runtime. The two list writers walk a node's children. For each text:list-item they
 * build its paragraphs in a temporary fragment and then copy that fragment to the real output. The
 * bulleted variant first captures WriteListItemBullet's output in a nested fragment and passes it
 * on. WriteSlideParagraphRuns walks a paragraph's children: spans and other content become a:r
 * runs, and line breaks and fields go to helpers. All three writers end by copying
 * varFrameHyperLinks, and they write through runtime.Output, so any fragment a caller has open
 * receives their output.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox {
    
    /// <summary>
    /// Walks the direct children of node in document order and acts only on those whose prefixed
    /// name reads text:list-item. Text nodes and other elements produce nothing. If node has no
    /// list items, the only output is the copy of varFrameHyperLinks at the end.
    /// </summary>
    private static void WriteListItemsWithoutBullets(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, System.Xml.XPath.XPathNavigator isNumberingEnabled, System.Xml.XPath.XPathNavigator paragraphId, System.Xml.XPath.XPathNavigator lvl, double forCount, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator varFrameHyperLinks, System.Xml.XPath.XPathNavigator varRprHyperLinks, System.Xml.XPath.XPathNavigator PostionCount, System.Xml.XPath.XPathNavigator defFontSize, IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator ShapePos, string FrameCount, IList<System.Xml.XPath.XPathNavigator> layoutName) {
        // output is replaced through the out parameters of the fragment calls below. After each
        // EndRtfConstruction it again points at the writer that was current before the matching
        // start.
        XmlQueryOutput output = runtime.Output;
        int position_nmtok = 0;
        ContentIterator nav_para = new ContentIterator();
        // Create only positions the iterator before the first child, so MoveNext must succeed
        // before Current is read.
        nav_para.Create(node);
        // Refilled through CreateOrReuse on each list item, so the same sequence object carries
        // the single empty string every time.
        XmlQueryItemSequence var_con = null;
        while (nav_para.MoveNext()) {
            position_nmtok = position_nmtok + 1;
            // The first test compares the counter with itself, so every child passes it. The name
            // test uses the literal prefix text, so an element with another prefix bound to the
            // same namespace does not match.
            if (((XsltConvert.ToDouble(position_nmtok) == XsltConvert.ToDouble(position_nmtok)) && string.Equals(nav_para.Current.Prefix+":"+nav_para.Current.LocalName, "text:list-item"))) {
                // From here until EndRtfConstruction, writes go into a temporary fragment rather
                // than the real output. This holds for everything WriteListItemParagraphs writes.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
                // WriteListItemParagraphs receives a single empty-string item in the slot where WriteListItemsWithBullets passes the fragment
                // produced by WriteListItemBullet.
                var_con = XmlQueryItemSequence.CreateOrReuse(var_con, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                // The literal "content.xml" and the trailing empty string are the same for every
                // item. masterPageName is converted from navigators to query items for the call.
                WriteListItemParagraphs(runtime, nav_para.Current, prClsName, lvl, var_con, XmlILStorageConverter.NavigatorsToItems(masterPageName), "content.xml", "");
                // After this call, output points at the enclosing writer again, so the copy below
                // leaves the fragment and goes there.
                System.Xml.XPath.XPathNavigator text_con = runtime.EndRtfConstruction(out output);
                output.XsltCopyOf(text_con);
            }
        }
        // Runs once after the loop. For example, two list items give two copied fragments followed
        // by one varFrameHyperLinks copy.
        output.XsltCopyOf(varFrameHyperLinks);
    }
    
    /// <summary>
    /// Same shape as WriteListItemsWithoutBullets, but each list item is first run through WriteListItemBullet, and its result is handed to
    /// WriteListItemParagraphs.
    /// </summary>
    private static void WriteListItemsWithBullets(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, System.Xml.XPath.XPathNavigator isNumberingEnabled, System.Xml.XPath.XPathNavigator paragraphId, System.Xml.XPath.XPathNavigator lvl, double forCount, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator varFrameHyperLinks, System.Xml.XPath.XPathNavigator varRprHyperLinks, System.Xml.XPath.XPathNavigator PostionCount, System.Xml.XPath.XPathNavigator defFontSize, IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator ShapePos, string FrameCount, IList<System.Xml.XPath.XPathNavigator> layoutName) {
        // output changes three times per list item: at each start and at each end of the two
        // fragments. Every write must therefore go through the variable as last set.
        XmlQueryOutput output = runtime.Output;
        int position_nmtok = 0;
        ContentIterator nav_para = new ContentIterator();
        nav_para.Create(node);
        // Unlike the unbulleted variant, this sequence holds a node, namely the root of the bullet
        // fragment, instead of an empty string.
        XmlQueryNodeSequence var_con = null;
        while (nav_para.MoveNext()) {
            position_nmtok = position_nmtok + 1;
            // As in the unbulleted variant, only the prefixed-name test can reject a child.
            if (((XsltConvert.ToDouble(position_nmtok) == XsltConvert.ToDouble(position_nmtok)) && string.Equals(nav_para.Current.Prefix+":"+nav_para.Current.LocalName, "text:list-item"))) {
                // The outer fragment collects what WriteListItemParagraphs writes. It is closed and copied to the real
                // output further down.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
                // The inner fragment collects only what WriteListItemBullet writes. It must be opened after the
                // outer one and closed before WriteListItemParagraphs runs, so the two outputs stay separate.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
                // The current list item is passed twice. Everything written here goes into the
                // inner fragment only.
                WriteListItemBullet(runtime, nav_para.Current, lvl, forCount, FrameCount, nav_para.Current);
                // Closing the inner fragment makes the output point at the outer fragment again.
                // var_con is reused on each iteration, so it holds only the current item's WriteListItemBullet
                // result.
                var_con = XmlQueryNodeSequence.CreateOrReuse(var_con, runtime.EndRtfConstruction(out output));
                // Runs after the inner fragment is closed, so it writes into the outer one. Its
                // bullet argument is the whole inner fragment, not a string.
                WriteListItemParagraphs(runtime, nav_para.Current, prClsName, lvl, var_con, XmlILStorageConverter.NavigatorsToItems(masterPageName), "content.xml", "");
                // Closing the outer fragment restores the writer that was current before this list
                // item.
                System.Xml.XPath.XPathNavigator text_con = runtime.EndRtfConstruction(out output);
                output.XsltCopyOf(text_con);
            }
        }
        // Copied once after all list items, as in the unbulleted variant.
        output.XsltCopyOf(varFrameHyperLinks);
    }
    
    /// <summary>
    /// Turns each child of a paragraph node into output. A text:span becomes an a:r run followed by
    /// the output of WriteSpanLineBreaks. A text:line-break goes to WriteLineBreak, a page-number, date or time field to
    /// WriteTextField. Any other child becomes a run without the position value. After the loop,
    /// CopyFrameHyperlinks copies varFrameHyperLinks.
    /// </summary>
    private static void WriteSlideParagraphRuns(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, System.Xml.XPath.XPathNavigator isNumberingEnabled, IList<System.Xml.XPath.XPathNavigator> paraId, System.Xml.XPath.XPathNavigator linkCount, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator varFrameHyperLinks, System.Xml.XPath.XPathNavigator varRprHyperLinks, System.Xml.XPath.XPathNavigator PostionCount, System.Xml.XPath.XPathNavigator defFontSize, IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator ShapePos, string FrameCount, IList<System.Xml.XPath.XPathNavigator> layoutName) {
        // output is not reassigned in this method, so every run is written straight to whatever
        // writer the caller has current.
        XmlQueryOutput output = runtime.Output;
        // position_nmtok0 counts every child. position_nmtok counts those passing the
        // self-comparison below, which is all of them, so the two stay equal.
        int position_nmtok = 0;
        int position_nmtok0 = 0;
        // ContentIterator yields all child content, including text nodes. Bare text therefore
        // counts toward positions and reaches the fallback branch.
        ContentIterator nav_node = new ContentIterator();
        nav_node.Create(node);
        ContentIterator var_te = new ContentIterator();
        ElementContentIterator nav_frame = new ElementContentIterator();
        ElementContentIterator nav_link = new ElementContentIterator();
        ElementContentIterator nav_child = new ElementContentIterator();
        System.Xml.XPath.XPathNavigator nav_attr = null;
        System.Xml.XPath.XPathNavigator nav_up = null;
        // These sequences are refilled through CreateOrReuse on each use. Each refill replaces
        // what a helper received for an earlier child.
        XmlQueryNodeSequence style_seq = null;
        XmlQueryNodeSequence class_seq = null;
        XmlQueryItemSequence empty_seq = null;
        XmlQueryItemSequence empty_seq0 = null;
        XmlQueryNodeSequence pos_seq = null;
        XmlQueryItemSequence pos_empty = null;
        XmlQueryNodeSequence sum_position = null;
        while (nav_node.MoveNext()) {
            position_nmtok0 = position_nmtok0 + 1;
            if ((XsltConvert.ToDouble(position_nmtok0) == XsltConvert.ToDouble(position_nmtok0))) {
                position_nmtok = position_nmtok + 1;
                if ((string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:span"))) {
                    // The child's position becomes a text fragment. For example, a span that is
                    // the third child gives "3", the string form of 3.0. It is built before the
                    // emptiness check, so WriteSpanLineBreaks gets it even for empty spans.
                    System.Xml.XPath.XPathNavigator pos_count = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(position_nmtok)), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                    // var_te is used only to ask whether the span has any child content at all.
                    var_te.Create(nav_node.Current);
                    // A span with no content at all produces no a:r. WriteSpanLineBreaks is still called for it.
                    if (var_te.MoveNext()) {
                        // This declaration set is repeated verbatim on the fallback a:r below, and
                        // a change to one list should be made to both.
                        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                        output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
                        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
                        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
                        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                        output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
                        // smtClean is written immediately after rPr opens, because attributes must
                        // come before any child content that the helpers below may add to rPr.
                        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked("smtClean");
                        output.WriteStringUnchecked("0");
                        output.WriteEndAttributeUnchecked();
                        // nav_attr is moved back onto the current child before each lookup,
                        // because a successful MoveToAttribute leaves it on the attribute.
                        nav_attr = SyncToNavigator(nav_attr, nav_node.Current);
                        // The attribute value is read into a text fragment. A missing attribute
                        // gives an empty string, and in that case WriteSpanRunProperties is not called.
                        System.Xml.XPath.XPathNavigator node_span = runtime.TextRtfConstruction(!nav_attr.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : nav_attr.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                        if (!string.Equals(node_span.Value, "")) {
                            // The style fragment and prClsName go in as one-node sequences. The
                            // two empty-string sequences and the "" literals are the same for
                            // every span.
                            style_seq = XmlQueryNodeSequence.CreateOrReuse(style_seq, node_span);
                            class_seq = XmlQueryNodeSequence.CreateOrReuse(class_seq, prClsName);
                            empty_seq = XmlQueryItemSequence.CreateOrReuse(empty_seq, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                            empty_seq0 = XmlQueryItemSequence.CreateOrReuse(empty_seq0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                            WriteSpanRunProperties(runtime, style_seq, class_seq, "", empty_seq, empty_seq0, XmlILStorageConverter.NavigatorsToItems(masterPageName), "");
                        }

                        // Becomes true only when the ancestor three levels up has a child element
                        // of one given name, which in turn has a child of another given name.
                        bool has_frame_link = false;
                        nav_up = SyncToNavigator(nav_up, nav_node.Current);
                        // If any of the three parents is missing, the chain stops early and
                        // has_frame_link stays false.
                        if (nav_up.MoveToParent() && nav_up.MoveToParent() && nav_up.MoveToParent()) {
                            nav_frame.Create(nav_up, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                            // Stops at the first such child that has a link child. Later ones are
                            // not examined.
                            while (!has_frame_link && nav_frame.MoveNext()) {
                                nav_link.Create(nav_frame.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(26));
                                has_frame_link = nav_link.MoveNext();
                            }
                        }

                        // When the ancestor link is found, varRprHyperLinks is copied inside rPr
                        // and the span's own link check is skipped.
                        if (has_frame_link) {
                            output.XsltCopyOf(varRprHyperLinks);
                        }
                        else {
                            // Otherwise WriteSpanRunLinkClick is called only if the span has at
                            // least one child element of the given name. It receives the position
                            // fragment, for example "3".
                            nav_child.Create(nav_node.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
                            if (nav_child.MoveNext()) {
                                pos_seq = XmlQueryNodeSequence.CreateOrReuse(pos_seq, pos_count);
                                WriteSpanRunLinkClick(runtime, nav_node.Current, PostionCount, "span", linkCount, ShapePos, pos_seq);
                            }
                        }

                        // Closes rPr, so the a:t that follows is its sibling inside a:r.
                        output.WriteEndElement();
                        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        // a:t is filled by WriteParagraphChildText from the span node.
                        WriteParagraphChildText(runtime, nav_node.Current);
                        output.WriteEndElement();
                        // Closes a:r. Anything WriteLineBreak writes afterwards lands after the run, not
                        // inside it.
                        output.WriteEndElement();
                        // Checks for a child element of a different given name. Only if one exists
                        // is WriteLineBreak called, after the run.
                        nav_child.Create(nav_node.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(17));
                        if (nav_child.MoveNext()) {
                            // Without items, CreateOrReuse yields an empty sequence. WriteLineBreak therefore
                            // gets zero or one attribute node.
                            sum_position = XmlQueryNodeSequence.CreateOrReuse(sum_position);
                            nav_attr = SyncToNavigator(nav_attr, nav_node.Current);
                            if (nav_attr.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                                // AddClone stores a copy of the navigator, so later moves of
                                // nav_attr do not shift the node held in the sequence.
                                sum_position.AddClone(nav_attr);
                            }

                            // The empty string is the same literal for every call in this method.
                            WriteLineBreak(runtime, nav_node.Current, sum_position, "");
                        }
                    }

                    // WriteSpanLineBreaks runs for every span, including empty ones that produced no run.
                    WriteSpanLineBreaks(runtime, nav_node.Current, pos_count, layoutName, FrameCount, ShapePos, masterPageName, defFontSize, PostionCount, varRprHyperLinks, varFrameHyperLinks, prClsName, linkCount, paraId, isNumberingEnabled);
                }
                else {
                    // Children are tested in turn: span, line break, field, then everything else.
                    if ((string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:line-break"))) {
                        // The sequence is emptied again here, so a line break never carries an
                        // attribute found for an earlier child.
                        sum_position = XmlQueryNodeSequence.CreateOrReuse(sum_position);
                        nav_attr = SyncToNavigator(nav_attr, nav_node.Current);
                        if (nav_attr.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                            sum_position.AddClone(nav_attr);
                        }

                        // A line break produces no a:r here. Its output comes only from WriteLineBreak, with
                        // the attribute if the element has one.
                        WriteLineBreak(runtime, nav_node.Current, sum_position, "");
                    }
                    else if (string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:page-number") || string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:date") || string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:time")) {
                        // A slide-number, date or time field becomes an a:fld showing its saved text.
                        WriteTextField(output, nav_node.Current.Prefix+":"+nav_node.Current.LocalName, nav_node.Current.Value);
                    }
                    else {
                        // Always true at this point, because text:span was handled above. All
                        // children other than spans, line breaks and fields reach here, including
                        // bare text nodes.
                        if (!(string.Equals(nav_node.Current.Prefix+":"+nav_node.Current.LocalName, "text:span"))) {
                            // Builds the same run structure as for a span, except that the
                            // position fragment is not passed on, and neither WriteLineBreak nor
                            // WriteSpanLineBreaks is called.
                            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                            output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
                            output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                            output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
                            output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                            output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                            output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
                            output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartAttributeUnchecked("smtClean");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                            nav_attr = SyncToNavigator(nav_attr, nav_node.Current);
                            // Elements without the attribute give an empty string and skip
                            // WriteSpanRunProperties. So do text nodes, since MoveToAttribute
                            // fails on them.
                            System.Xml.XPath.XPathNavigator node_span = runtime.TextRtfConstruction(!nav_attr.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : nav_attr.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                            if (!string.Equals(node_span.Value, "")) {
                                style_seq = XmlQueryNodeSequence.CreateOrReuse(style_seq, node_span);
                                class_seq = XmlQueryNodeSequence.CreateOrReuse(class_seq, prClsName);
                                empty_seq = XmlQueryItemSequence.CreateOrReuse(empty_seq, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                empty_seq0 = XmlQueryItemSequence.CreateOrReuse(empty_seq0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                WriteSpanRunProperties(runtime, style_seq, class_seq, "", empty_seq, empty_seq0, XmlILStorageConverter.NavigatorsToItems(masterPageName), "");
                            }

                            bool has_frame_link = false;
                            nav_up = SyncToNavigator(nav_up, nav_node.Current);
                            // The same three-level ancestor check as in the span branch.
                            if (nav_up.MoveToParent() && nav_up.MoveToParent() && nav_up.MoveToParent()) {
                                nav_frame.Create(nav_up, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                while (!has_frame_link && nav_frame.MoveNext()) {
                                    nav_link.Create(nav_frame.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(26));
                                    has_frame_link = nav_link.MoveNext();
                                }
                            }

                            if (has_frame_link) {
                                output.XsltCopyOf(varRprHyperLinks);
                            }
                            else {
                                nav_child.Create(nav_node.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
                                if (nav_child.MoveNext()) {
                                    // Here the position argument is a single empty string instead
                                    // of the child's position fragment.
                                    pos_empty = XmlQueryItemSequence.CreateOrReuse(pos_empty, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                    WriteSpanRunLinkClick(runtime, nav_node.Current, PostionCount, "span", linkCount, ShapePos, pos_empty);
                                }
                            }

                            output.WriteEndElement();
                            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            WriteParagraphChildText(runtime, nav_node.Current);
                            output.WriteEndElement();
                            // Closes a:r. Nothing else is written for this child.
                            output.WriteEndElement();
                        }
                    }
                }
            }
        }
        // Called once after all children, so varFrameHyperLinks follows the paragraph's last run
        // or line break.
        CopyFrameHyperlinks(runtime, layoutName, FrameCount, ShapePos, masterPageName, defFontSize, PostionCount, varRprHyperLinks, varFrameHyperLinks, prClsName, linkCount, paraId, isNumberingEnabled);
    }
    
    /// <summary>
    /// Writes only a copy of varFrameHyperLinks to the current output. If the caller has a fragment
    /// open, the copy goes into it.
    /// </summary>
    private static void CopyFrameHyperlinks(XmlQueryRuntime runtime, IList<System.Xml.XPath.XPathNavigator> layoutName, string FrameCount, System.Xml.XPath.XPathNavigator ShapePos, IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator defFontSize, System.Xml.XPath.XPathNavigator PostionCount, System.Xml.XPath.XPathNavigator varRprHyperLinks, System.Xml.XPath.XPathNavigator varFrameHyperLinks, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator linkCount, IList<System.Xml.XPath.XPathNavigator> paraId, System.Xml.XPath.XPathNavigator isNumberingEnabled) {
        XmlQueryOutput output = runtime.Output;
        output.XsltCopyOf(varFrameHyperLinks);
    }
    
    /// <summary>
    /// Forwards to WriteSpanExtraLineBreaks with the same values in a different parameter order. The output variable is
    /// not used here.
    /// </summary>
    private static void WriteSpanLineBreaks(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, System.Xml.XPath.XPathNavigator pos, IList<System.Xml.XPath.XPathNavigator> layoutName, string FrameCount, System.Xml.XPath.XPathNavigator ShapePos, IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator defFontSize, System.Xml.XPath.XPathNavigator PostionCount, System.Xml.XPath.XPathNavigator varRprHyperLinks, System.Xml.XPath.XPathNavigator varFrameHyperLinks, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator linkCount, IList<System.Xml.XPath.XPathNavigator> paraId, System.Xml.XPath.XPathNavigator isNumberingEnabled) {
        XmlQueryOutput output = runtime.Output;
        // pos is passed through unchanged. For example, a span that is the third child hands on
        // the fragment "3".
        WriteSpanExtraLineBreaks(runtime, node, pos, isNumberingEnabled, paraId, linkCount, prClsName, varFrameHyperLinks, varRprHyperLinks, PostionCount, defFontSize, masterPageName, ShapePos, FrameCount, layoutName);
    }
}
