/*
 * Emits DrawingML table rows and cells, their cell properties, and package relationship attributes
 * for hyperlinks and sounds, all by writing to the XmlQueryRuntime output. WriteTableRows walks
 * each row of the current node and merges its regular and covered cells in document order. For
 * each cell it writes a text body, then a properties element through WriteCellTcPr and
 * WriteTableCellTcPr. Several steps divert output into a temporary result tree with
 * StartRtfConstruction, which replaces the local output reference until EndRtfConstruction hands
 * back the text and restores the original writer, so writes must stay balanced between those
 * calls. WriteHrefRelationshipTarget picks a relationship type and target from a link string, and
 * WriteSoundRelationship writes one audio relationship unless a flag computed by
 * WriteDuplicateSoundFlag equals 1.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes one a:tr per child element matched by rows, each holding one a:tc per regular or
    /// covered cell. rowNo and colNo are 1-based, and colNo is reset for each row, so the third
    /// cell of the second row reaches WriteCellTcPr as column 3, row 2. The navigators and
    /// sequences declared below are reused across iterations through SyncToNavigator and
    /// CreateOrReuse rather than reallocated.
    /// </summary>
    private static void WriteTableRows(XmlQueryRuntime runtime, XPathNavigator current, string UniqueId, string grpFlag, XPathNavigator shapeCount, IList<XPathItem> pageNo) {
        ElementContentIterator rows = default(ElementContentIterator);
        XPathNavigator rowStyleNav = null;
        UnionIterator cells = default(UnionIterator);
        ElementContentIterator tableCells = default(ElementContentIterator);
        ElementContentIterator coveredCells = default(ElementContentIterator);
        XPathNavigator spanNav = null, spanValueNav = null;
        XmlQueryNodeSequence cellStyles = null;
        XPathNavigator cellStyleNav = null;
        ElementContentIterator paragraphs = default(ElementContentIterator);
        ElementContentIterator lists = default(ElementContentIterator);
        XmlQueryNodeSequence shapeCounts = null;
        XmlQueryNodeSequence styleNames = null;
        XPathNavigator styleNameNav = null;
        XmlQueryNodeSequence ancestorAttributes = null;
        XPathNavigator ancestor1 = null, ancestor2 = null, ancestor3 = null, ancestor4 = null, ancestorAttributeNav = null;
        ElementContentIterator paragraphsCheck = default(ElementContentIterator);
        ElementContentIterator listsCheck = default(ElementContentIterator);
        ElementContentIterator paragraphsRecheck = default(ElementContentIterator);
        ElementContentIterator listsRecheck = default(ElementContentIterator);
        XmlQueryNodeSequence shapeCountsAlt = null;
        XmlQueryNodeSequence styleNamesAlt = null;
        XPathNavigator styleNameAltNav = null;
        XmlQueryItemSequence emptyItem = null;
        XmlQueryOutput output = runtime.Output;
        int rowNo = 0;
        // Iterates the direct element children of current that have the given name; a node with no
        // such children produces no output at all.
        rows.Create(current, runtime.GetAtomizedName(243), runtime.GetAtomizedName(46));
        while (rows.MoveNext()) {
            rowNo++;
            output.WriteStartElement("a", "tr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // Every row gets the same fixed height attribute here, before WriteTableRowHeight is
            // called with the row's attribute value wrapped as a text tree, which is empty text
            // when the attribute is missing.
            output.WriteStartAttributeUnchecked("h");
            output.WriteStringUnchecked("342900");
            output.WriteEndAttributeUnchecked();
            rowStyleNav = SyncToNavigator(rowStyleNav, rows.Current);
            WriteTableRowHeight(runtime, rows.Current, runtime.TextRtfConstruction(!rowStyleNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46)) ? "" : rowStyleNav.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            int colNo = 0;
            // UnionIterator uses a pull protocol: each MoveNext call is fed the next node from
            // whichever side it asks for, left being the regular-cell iterator and right the
            // covered-cell iterator, and it yields the merged nodes in document order. Passing
            // null tells it that side is exhausted.
            cells.Create(runtime);
            tableCells.Create(rows.Current, runtime.GetAtomizedName(244), runtime.GetAtomizedName(46));
            XPathNavigator nextCell = tableCells.MoveNext() ? tableCells.Current : null;
            while (true) {
                SetIteratorResult result = cells.MoveNext(nextCell);
                if (result == SetIteratorResult.NoMoreNodes) {
                    break;
                }
                // The covered-cell iterator is created lazily, only when the union first asks for
                // its right-hand input.
                if (result == SetIteratorResult.InitRightIterator) {
                    coveredCells.Create(rows.Current, runtime.GetAtomizedName(281), runtime.GetAtomizedName(46));
                    nextCell = coveredCells.MoveNext() ? coveredCells.Current : null;
                    continue;
                }
                if (result == SetIteratorResult.NeedLeftNode) {
                    nextCell = tableCells.MoveNext() ? tableCells.Current : null;
                    continue;
                }
                if (result == SetIteratorResult.NeedRightNode) {
                    nextCell = coveredCells.MoveNext() ? coveredCells.Current : null;
                    continue;
                }
                nextCell = null;
                // colNo counts covered cells as well as regular ones, so each cell's number
                // matches its position in the source row.
                colNo++;
                output.WriteStartElement("a", "tc", "http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    string pu = cells.Current.Prefix;
                    string pv = cells.Current.LocalName;
                    // The name is compared as prefix plus local name, so a covered cell is
                    // recognized only when its source prefix is literally table. Such a cell is
                    // marked with hMerge, which in DrawingML merges it with the cell to its left.
                    if (string.Equals(pu.Length != 0 ? (pu + ":") + pv : pv, "table:covered-table-cell")) {
                        output.WriteStartAttributeUnchecked("hMerge");
                        output.WriteStringUnchecked("1");
                        output.WriteEndAttributeUnchecked();
                    }
                }
                spanNav = SyncToNavigator(spanNav, cells.Current);
                // When the span attribute is present, its value is copied unchanged into gridSpan;
                // the second navigator re-reads the same attribute, so the empty fallback does not
                // apply inside this branch.
                if (spanNav.MoveToAttribute(runtime.GetAtomizedName(282), runtime.GetAtomizedName(46))) {
                    output.WriteStartAttributeUnchecked("gridSpan");
                    spanValueNav = SyncToNavigator(spanValueNav, cells.Current);
                    output.WriteStringUnchecked(!spanValueNav.MoveToAttribute(runtime.GetAtomizedName(282), runtime.GetAtomizedName(46)) ? "" : spanValueNav.Value);
                    output.WriteEndAttributeUnchecked();
                }
                output.WriteStartElement("a", "txBody", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // cellStyles holds zero or one node, the cell's attribute, and is handed to
                // WriteShapeTextBodyProperties together with the fixed source name content.xml.
                cellStyles = XmlQueryNodeSequence.CreateOrReuse(cellStyles);
                cellStyleNav = SyncToNavigator(cellStyleNav, cells.Current);
                if (cellStyleNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46))) {
                    cellStyles.AddClone(cellStyleNav);
                }
                WriteShapeTextBodyProperties(runtime, cells.Current, "content.xml", cellStyles, "");
                paragraphs.Create(cells.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                lists.Create(cells.Current, runtime.GetAtomizedName(88), runtime.GetAtomizedName(17));
                // The || short-circuits, so lists is only advanced when paragraphs finds nothing;
                // a match of either kind sends the cell's content through
                // WriteTextParagraphsOrEmpty.
                if (paragraphs.MoveNext() || lists.MoveNext()) {
                    shapeCounts = XmlQueryNodeSequence.CreateOrReuse(shapeCounts, shapeCount);
                    styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
                    styleNameNav = SyncToNavigator(styleNameNav, cells.Current);
                    if (styleNameNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46))) {
                        styleNames.AddClone(styleNameNav);
                    }
                    // Climbs four parents from the cell and collects one attribute of that
                    // ancestor. If any level has no parent or the attribute is absent,
                    // ancestorAttributes stays empty.
                    ancestorAttributes = XmlQueryNodeSequence.CreateOrReuse(ancestorAttributes);
                    ancestor1 = SyncToNavigator(ancestor1, cells.Current);
                    if (ancestor1.MoveToParent()) {
                        ancestor2 = SyncToNavigator(ancestor2, ancestor1);
                        if (ancestor2.MoveToParent()) {
                            ancestor3 = SyncToNavigator(ancestor3, ancestor2);
                            if (ancestor3.MoveToParent()) {
                                ancestor4 = SyncToNavigator(ancestor4, ancestor3);
                                if (ancestor4.MoveToParent()) {
                                    ancestorAttributeNav = SyncToNavigator(ancestorAttributeNav, ancestor4);
                                    if (ancestorAttributeNav.MoveToAttribute(runtime.GetAtomizedName(223), runtime.GetAtomizedName(9))) {
                                        ancestorAttributes.AddClone(ancestorAttributeNav);
                                    }
                                }
                            }
                        }
                    }
                    WriteTextParagraphsOrEmpty(runtime, cells.Current, "content.xml", "table", shapeCounts, styleNames, "", grpFlag, UniqueId, ancestorAttributes);
                } else {
                    // Fresh iterators probe the same two kinds of children again. On a match, the
                    // call mirrors the one above but passes a single empty-string atomic value in
                    // place of the ancestor attributes.
                    paragraphsCheck.Create(cells.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                    listsCheck.Create(cells.Current, runtime.GetAtomizedName(88), runtime.GetAtomizedName(17));
                    paragraphsRecheck.Create(cells.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                    listsRecheck.Create(cells.Current, runtime.GetAtomizedName(88), runtime.GetAtomizedName(17));
                    if (paragraphsCheck.MoveNext() || listsCheck.MoveNext() || paragraphsRecheck.MoveNext() || listsRecheck.MoveNext()) {
                        shapeCountsAlt = XmlQueryNodeSequence.CreateOrReuse(shapeCountsAlt, shapeCount);
                        styleNamesAlt = XmlQueryNodeSequence.CreateOrReuse(styleNamesAlt);
                        styleNameAltNav = SyncToNavigator(styleNameAltNav, cells.Current);
                        if (styleNameAltNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46))) {
                            styleNamesAlt.AddClone(styleNameAltNav);
                        }
                        emptyItem = XmlQueryItemSequence.CreateOrReuse(emptyItem, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                        WriteTextParagraphsOrEmpty(runtime, cells.Current, "content.xml", "table", shapeCountsAlt, styleNamesAlt, "", grpFlag, UniqueId, emptyItem);
                    }
                    else {
                        // Otherwise an empty a:p is written, so the text body still holds a
                        // paragraph, which a DrawingML text body needs.
                        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteEndElement();
                    }
                }
                // Closes a:txBody before tcPr is written, matching the DrawingML table cell order
                // in which the text body precedes the cell properties; the WriteEndElement after
                // the call closes a:tc.
                output.WriteEndElement();
                // The counters are converted to double because the callee takes them as XPath
                // numbers.
                WriteCellTcPr(runtime, cells.Current, XsltConvert.ToDouble(colNo), XsltConvert.ToDouble(rowNo), pageNo, shapeCount, grpFlag, UniqueId);
                output.WriteEndElement();
            }
            // Closes the a:tr opened for this row.
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Thin adapter that forwards to WriteTableCellTcPr in the argument order that method expects.
    /// </summary>
    private static void WriteCellTcPr(XmlQueryRuntime runtime, XPathNavigator current, double colNo, double rowNo, IList<XPathItem> pageNo, XPathNavigator shapeCount, string grpFlag, string UniqueId) {
        XmlQueryOutput output = runtime.Output;
        WriteTableCellTcPr(runtime, current, colNo, rowNo, UniqueId, grpFlag, shapeCount, pageNo);
    }

    /// <summary>
    /// Writes a:tcPr and gathers inputs for WriteTableCellProperties: an attribute of the cell's
    /// grandparent (tableStyles), a text tree naming the cell's style or falling back to its
    /// parent's, and another grandparent attribute (columnStyles). It also passes the cell's
    /// GenerateId value, which is distinct for each node.
    /// </summary>
    private static void WriteTableCellTcPr(XmlQueryRuntime runtime, XPathNavigator current, double colNo, double rowNo, string UniqueId, string grpFlag, XPathNavigator shapeCount, IList<XPathItem> pageNo) {
        XmlQueryNodeSequence tableStyles = null;
        XPathNavigator rowNav = null, tableNav = null, tableStyleNav = null;
        XPathNavigator cellStyleNav = null, parentRowNav = null, rowStyleNav = null, parentRowValueNav = null, rowStyleValueNav = null, cellStyleValueNav = null;
        XmlQueryNodeSequence columnStyles = null;
        XPathNavigator columnRowNav = null, columnTableNav = null, columnStyleNav = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "tcPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // Goes from cell to parent to grandparent; if either step fails or the grandparent lacks
        // the attribute, the sequence stays empty.
        tableStyles = XmlQueryNodeSequence.CreateOrReuse(tableStyles);
        rowNav = SyncToNavigator(rowNav, current);
        if (rowNav.MoveToParent()) {
            tableNav = SyncToNavigator(tableNav, rowNav);
            if (tableNav.MoveToParent()) {
                tableStyleNav = SyncToNavigator(tableStyleNav, tableNav);
                if (tableStyleNav.MoveToAttribute(runtime.GetAtomizedName(283), runtime.GetAtomizedName(46))) {
                    tableStyles.AddClone(tableStyleNav);
                }
            }
        }
        // From here to EndRtfConstruction, output points at a temporary tree, so the strings
        // written below become the text of styleName instead of part of the slide XML.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl", out output);
        cellStyleNav = SyncToNavigator(cellStyleNav, current);
        // The cell's own attribute wins. Only when it is absent is the parent's attribute used,
        // and when neither exists the tree holds empty text; for example, a cell without the
        // attribute inside a parent that has one yields the parent's value.
        if (cellStyleNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46))) {
            cellStyleValueNav = SyncToNavigator(cellStyleValueNav, current);
            output.WriteStringUnchecked(!cellStyleValueNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(46)) ? "" : cellStyleValueNav.Value);
        } else {
            parentRowNav = SyncToNavigator(parentRowNav, current);
            if (parentRowNav.MoveToParent()) {
                rowStyleNav = SyncToNavigator(rowStyleNav, parentRowNav);
                if (rowStyleNav.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(46))) {
                    string rowStyle = "";
                    parentRowValueNav = SyncToNavigator(parentRowValueNav, current);
                    if (parentRowValueNav.MoveToParent()) {
                        rowStyleValueNav = SyncToNavigator(rowStyleValueNav, parentRowValueNav);
                        if (rowStyleValueNav.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(46))) {
                            rowStyle = rowStyleValueNav.Value;
                        }
                    }
                    output.WriteStringUnchecked(rowStyle);
                }
            }
        }
        // EndRtfConstruction restores output to the real writer, which the final WriteEndElement
        // for a:tcPr depends on.
        XPathNavigator styleName = runtime.EndRtfConstruction(out output);
        // Same grandparent lookup as tableStyles, but for a different attribute name.
        columnStyles = XmlQueryNodeSequence.CreateOrReuse(columnStyles);
        columnRowNav = SyncToNavigator(columnRowNav, current);
        if (columnRowNav.MoveToParent()) {
            columnTableNav = SyncToNavigator(columnTableNav, columnRowNav);
            if (columnTableNav.MoveToParent()) {
                columnStyleNav = SyncToNavigator(columnStyleNav, columnTableNav);
                if (columnStyleNav.MoveToAttribute(runtime.GetAtomizedName(284), runtime.GetAtomizedName(46))) {
                    columnStyles.AddClone(columnStyleNav);
                }
            }
        }
        // rowNo and colNo arrive here in that order, the reverse of the order this method received
        // them.
        WriteTableCellProperties(runtime, current, "content.xml", tableStyles, styleName, columnStyles, rowNo, colNo, runtime.GenerateId(current), grpFlag, UniqueId);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes Type, Target and, for external links, TargetMode attributes onto an element the
    /// caller has already opened. The tests use contains rather than starts-with and run in order,
    /// so a value with #Slide anywhere in it takes the slide branch even if it is also a web
    /// address.
    /// </summary>
    private static void WriteHrefRelationshipTarget(XmlQueryRuntime runtime, IList<XPathItem> listItemCount, IList<XPathItem> blvl, IList<XPathItem> xhrefValue, IList<XPathItem> shapeId) {
        XmlQueryOutput output = runtime.Output;
        if (XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), "#Slide")) {
            output.WriteStartAttributeLocalName("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
            output.WriteEndAttribute();
            output.WriteStartAttributeLocalName("Target");
            // Example: #Slide 3 gives slide3.xml. A value without the text "Slide " yields an
            // empty substring, giving slide.xml.
            output.WriteStringUnchecked("slide" + XsltFunctions.SubstringAfter(XsltConvert.ToString(xhrefValue), "Slide ") + ".xml");
            output.WriteEndAttribute();
        } else if (XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), "http://")||XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), "https://")||XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), "mailto:")) {
            output.WriteStartAttributeLocalName("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
            output.WriteEndAttribute();
            output.WriteStartAttributeLocalName("Target");
            output.WriteStringUnchecked(XsltConvert.ToString(xhrefValue));
            output.WriteEndAttribute();
            output.WriteStartAttributeLocalName("TargetMode");
            output.WriteStringUnchecked("External");
            output.WriteEndAttribute();
        } else {
            if (XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), ":")) {
                output.WriteStartAttributeLocalName("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
                output.WriteEndAttribute();
                output.WriteStartAttributeLocalName("Target");
                output.WriteStringUnchecked("file:///" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(XsltConvert.ToString(xhrefValue), "/"), "/", "\\"));
                output.WriteEndAttribute();
                output.WriteStartAttributeLocalName("TargetMode");
                output.WriteStringUnchecked("External");
                output.WriteEndAttribute();
            }
            if (!XsltFunctions.Contains(XsltConvert.ToString(xhrefValue), ":")) {
                output.WriteStartAttributeLocalName("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
                output.WriteEndAttribute();
                output.WriteStartAttributeLocalName("Target");
                // Without a colon, the raw value is prefixed with hyperlink-path: and marked
                // External; the round trip through a text tree returns the same string.
                output.WriteStringUnchecked("hyperlink-path:" + runtime.TextRtfConstruction(XsltConvert.ToString(xhrefValue), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl").Value);
                output.WriteEndAttribute();
                output.WriteStartAttributeLocalName("TargetMode");
                output.WriteStringUnchecked("External");
                output.WriteEndAttribute();
            }
        }
    }

    /// <summary>
    /// Emits at most one Relationship element for the sound children of current, and only when at
    /// least one such child exists. PostionCount and Type must each hold at least one item, since
    /// their first values are read.
    /// </summary>
    private static void WriteSoundRelationship(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> Type, IList<XPathItem> PostionCount, IList<XPathItem> ShapeType) {
        ElementContentIterator sounds = default(ElementContentIterator);
        XmlQueryNodeSequence hrefs = null;
        ElementContentIterator hrefSounds = default(ElementContentIterator);
        XPathNavigator hrefNav = null;
        XmlQueryNodeSequence ancestors = null;
        XPathNavigator parentNav = null, grandParentNav = null, ancestorNav = null;
        ElementContentIterator relativeSounds = default(ElementContentIterator);
        XPathNavigator relativeHrefNav = null;
        ElementContentIterator linkSounds = default(ElementContentIterator);
        XPathNavigator linkHrefNav = null;
        ElementContentIterator relativeCheckSounds = default(ElementContentIterator);
        XPathNavigator relativeCheckHrefNav = null;
        ElementContentIterator plainSounds = default(ElementContentIterator);
        XPathNavigator plainHrefNav = null;
        XmlQueryOutput output = runtime.Output;
        sounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
        if (sounds.MoveNext()) {
            // The first temporary tree captures what WriteDuplicateSoundFlag writes; its text is
            // converted to a number at the check below.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            // hrefs collects the link attribute of every sound child in document order, not just
            // the first.
            hrefs = XmlQueryNodeSequence.CreateOrReuse(hrefs);
            hrefSounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
            while (hrefSounds.MoveNext()) {
                hrefNav = SyncToNavigator(hrefNav, hrefSounds.Current);
                if (hrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                    hrefs.AddClone(hrefNav);
                }
            }
            string positionCount = PostionCount[0].Value;
            // ancestors receives the third ancestor of current, the parent's grandparent, or stays
            // empty if the tree is not that deep.
            ancestors = XmlQueryNodeSequence.CreateOrReuse(ancestors);
            parentNav = SyncToNavigator(parentNav, current);
            if (parentNav.MoveToParent()) {
                grandParentNav = SyncToNavigator(grandParentNav, parentNav);
                if (grandParentNav.MoveToParent()) {
                    ancestorNav = SyncToNavigator(ancestorNav, grandParentNav);
                    if (ancestorNav.MoveToParent()) {
                        ancestors.AddClone(ancestorNav);
                    }
                }
            }
            WriteDuplicateSoundFlag(runtime, hrefs, positionCount, ancestors, Type[0].Value, "");
            // Only a result exactly equal to 1 suppresses the relationship. Empty or non-numeric
            // text converts to NaN, which differs from 1, so the element is written.
            // EndRtfConstruction has already restored output, so Relationship goes to the real
            // writer.
            if (XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) != 1) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                // A second temporary tree builds the raw text that becomes the Id.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                // Looks for any sound whose link contains ../. In that case the first link
                // attribute found on any sound is written whole, and it need not be the one that
                // contains ../.
                bool hasRelativeHref = false;
                relativeSounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
                while (relativeSounds.MoveNext()) {
                    relativeHrefNav = SyncToNavigator(relativeHrefNav, relativeSounds.Current);
                    if (relativeHrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(relativeHrefNav.Value, "../")) {
                        hasRelativeHref = true;
                        break;
                    }
                }
                if (hasRelativeHref) {
                    string linkHref = "";
                    linkSounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
                    while (linkSounds.MoveNext()) {
                        linkHrefNav = SyncToNavigator(linkHrefNav, linkSounds.Current);
                        if (linkHrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                            linkHref = linkHrefNav.Value;
                            break;
                        }
                    }
                    output.WriteStringUnchecked(linkHref);
                }
                // This scan repeats the test above, so exactly one of the relative and plain
                // branches writes text into the tree.
                bool hasRelativeHrefCheck = false;
                relativeCheckSounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
                while (relativeCheckSounds.MoveNext()) {
                    relativeCheckHrefNav = SyncToNavigator(relativeCheckHrefNav, relativeCheckSounds.Current);
                    if (relativeCheckHrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(relativeCheckHrefNav.Value, "../")) {
                        hasRelativeHrefCheck = true;
                        break;
                    }
                }
                // In the plain case, only the part after the first slash of the first link is
                // kept; a link without a slash contributes empty text.
                if (!hasRelativeHrefCheck) {
                    string plainHref = "";
                    plainSounds.Create(current, runtime.GetAtomizedName(226), runtime.GetAtomizedName(26));
                    while (plainSounds.MoveNext()) {
                        plainHrefNav = SyncToNavigator(plainHrefNav, plainSounds.Current);
                        if (plainHrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                            plainHref = plainHrefNav.Value;
                            break;
                        }
                    }
                    output.WriteStringUnchecked(XsltFunctions.SubstringAfter(plainHref, "/"));
                }
                // translate works per character: the slash, dot, colon and percent characters
                // become underscores, and the characters 2, 0 and D are deleted because they have
                // no replacement. Example: ../sounds/ding.wav becomes ___sounds_ding_wav.
                XPathNavigator relationshipId = runtime.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.Translate(runtime.EndRtfConstruction(out output).Value, "/", "_"), "..", "_"), ".", "_"), ":", "_"), "%20D", "_"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
                // The same transformed string serves as the Id and, wrapped in ../media/ and .wav,
                // as the Target; the example above gives ../media/___sounds_ding_wav.wav.
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked(relationshipId.Value);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/audio");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked("../media/" + relationshipId.Value + ".wav");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
    }
}
