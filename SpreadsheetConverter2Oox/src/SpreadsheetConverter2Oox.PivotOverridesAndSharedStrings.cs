/*
 * Builds output for the spreadsheet package from the document loaded as content.xml: content-type
 * Override entries for pivot tables and their caches, a pass that applies default-mode templates
 * to cells, a progress message for each cell, and the root element of the shared-string table with
 * its counts. All methods write through the runtime's current output. Some also capture text by
 * nesting StartRtfConstruction and EndRtfConstruction pairs, and these must close in the reverse
 * order they were opened. The pivot writer pairs each innermost element of the context tree with
 * pivot nodes from a key lookup, then reads the source table from content.xml. The shared-string
 * writer counts cells by value type and text, then hands the same document to
 * WriteSharedStringItems.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// For every innermost element reached below the context node, writes one pivot-table Override
    /// for each matching pivot. It also writes two cache Overrides unless an earlier sibling pivot
    /// has the same source. An entry is left out only when the text captured around
    /// ApplyPivotSourceRangeTemplates is exactly "false".
    /// </summary>
    private static void WritePivotContentTypeOverrides(XmlQueryRuntime runtime, XPathNavigator navCurrent) {
        // These navigators are positioned with SyncToNavigator and then moved onto attributes. The
        // element iterators keep their own current nodes, so probing for attributes does not
        // disturb the walk.
        XPathNavigator rangeNameNav = null, pivotNameNav = null, sourceNav = null, tableNameNav = null, precedingSourceNav = null;
        XmlQueryItemSequence rowSequence = null, offsetSequence = null;
        XmlQueryNodeSequence countSequence = null;
        // One buffer serves every pivot-table part name and is cleared before each use.
        StringConcat partName = new StringConcat();
        XmlQueryOutput output;
        output = runtime.Output;
        // Counts every innermost element, even one with no matching pivot, so the range numbers in
        // part names can have gaps.
        int rangeIndex = 0;
        ElementContentIterator documentIter = new ElementContentIterator();
        // Walks three nested element levels from the context node, then the elements below them.
        // Each of those elements is treated as one range.
        documentIter.Create(navCurrent, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documentIter.MoveNext()) {
            ElementContentIterator bodyIter = new ElementContentIterator();
            bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (bodyIter.MoveNext()) {
                ElementContentIterator spreadsheetIter = new ElementContentIterator();
                spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (spreadsheetIter.MoveNext()) {
                    ElementContentIterator rangeIter = new ElementContentIterator();
                    rangeIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                    while (rangeIter.MoveNext()) {
                        rangeIndex += 1;
                        XPathNavigator quote;
                        // A single apostrophe used as the "from" set of translate, which deletes
                        // apostrophes from sheet names before they are compared.
                        quote = runtime.TextRtfConstruction("\'", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl");
                        // Restarts for each range and only goes up for pivots that pass both the
                        // name test and the source test. The pivots kept in a range are therefore
                        // numbered 1, 2, 3 in lookup order.
                        int pivotIndex = 0;
                        // Every pivot returned here is still checked against the range name below,
                        // so the lookup alone does not decide a match.
                        IList<XPathNavigator> pivots = LookupPivotKey(runtime, rangeIter.Current, "");
                        for (int position = 0; position < pivots.Count; position++) {
                            XPathNavigator pivot = pivots[position];
                            rangeNameNav = SyncToNavigator(rangeNameNav, rangeIter.Current);
                            // The range's name attribute, or "" when the attribute is absent.
                            string rangeName = runtime.TextRtfConstruction(rangeNameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? rangeNameNav.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl").Value;
                            pivotNameNav = SyncToNavigator(pivotNameNav, pivot);
                            // The pivot's address is cut at its first dot and its apostrophes are
                            // removed. For example "'Sheet 1'.A1" becomes "Sheet 1". An address
                            // with no dot gives "", which only matches a range with an empty name.
                            if (rangeName != XsltFunctions.Translate(XsltFunctions.SubstringBefore(pivotNameNav.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(8)) ? pivotNameNav.Value : "", "."), quote.Value, "")) {
                                continue;
                            }
                            // A pivot counts only if one of its child elements of the given name
                            // carries the source attribute; the first such attribute found is
                            // used.
                            bool hasSource = false;
                            ElementContentIterator sourceIter = new ElementContentIterator();
                            sourceIter.Create(pivot, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                            while (sourceIter.MoveNext()) {
                                sourceNav = SyncToNavigator(sourceNav, sourceIter.Current);
                                if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                    hasSource = true;
                                    break;
                                }
                            }
                            // A pivot without a source is skipped before pivotIndex rises, so it
                            // uses up no number.
                            if (!hasSource) {
                                continue;
                            }
                            ++pivotIndex;
                            // Each repeated search finds the same first source attribute again, so
                            // sourceSheet and sourceRange come from one value.
                            hasSource = false;
                            sourceIter.Create(pivot, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                            while (sourceIter.MoveNext()) {
                                sourceNav = SyncToNavigator(sourceNav, sourceIter.Current);
                                if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                    hasSource = true;
                                    break;
                                }
                            }
                            // The sheet part of the source, e.g. "'Sheet 1'.A1:'Sheet 1'.D9" gives
                            // "Sheet 1". With no source attribute it is "".
                            XPathNavigator sourceSheet = runtime.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.SubstringBefore(hasSource ? sourceNav.Value : "", "."), quote.Value, ""), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl");
                            hasSource = false;
                            sourceIter.Create(pivot, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                            while (sourceIter.MoveNext()) {
                                sourceNav = SyncToNavigator(sourceNav, sourceIter.Current);
                                if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                    hasSource = true;
                                    break;
                                }
                            }
                            // The full source address as written, e.g. "'Sheet 1'.A1:'Sheet
                            // 1'.D9".
                            XPathNavigator sourceRange = runtime.TextRtfConstruction(hasSource ? sourceNav.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl");
                            // Everything WriteSheetRowCount writes is captured here and read back
                            // as the text of rangeLimit.
                            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
                            // rangeLimit is worked out by WriteSheetRowCount from the source sheet and source
                            // range. Below, it is compared with the range's end row.
                            WriteSheetRowCount(runtime, runtime.TextRtfConstruction(sourceSheet.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl"), runtime.TextRtfConstruction(sourceRange.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl"));
                            XPathNavigator rangeLimit = runtime.EndRtfConstruction(out output);
                            // This capture stays open through the whole content.xml scan and is
                            // closed at the suppress test. Every capture opened inside it must be
                            // closed first. If content.xml is missing, or no table or row matches,
                            // it closes empty, and "" is not "false", so the Overrides are still
                            // written.
                            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
                            XPathNavigator content;
                            if ((content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl")) != null) {
                                ElementContentIterator contentDocumentIter = new ElementContentIterator();
                                contentDocumentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                                while (contentDocumentIter.MoveNext()) {
                                    ElementContentIterator contentBodyIter = new ElementContentIterator();
                                    contentBodyIter.Create(contentDocumentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                                    while (contentBodyIter.MoveNext()) {
                                        ElementContentIterator contentSpreadsheetIter = new ElementContentIterator();
                                        contentSpreadsheetIter.Create(contentBodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                                        while (contentSpreadsheetIter.MoveNext()) {
                                            ElementContentIterator tableIter = new ElementContentIterator();
                                            tableIter.Create(contentSpreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                                            while (tableIter.MoveNext()) {
                                                tableNameNav = SyncToNavigator(tableNameNav, tableIter.Current);
                                                // Only a table whose name attribute exactly equals
                                                // the apostrophe-free sheet name is read.
                                                if (tableNameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) && tableNameNav.Value == sourceSheet.Value) {
                                                    int rowPosition = 0;
                                                    ElementContentIterator rowIter = new ElementContentIterator();
                                                    rowIter.Create(tableIter.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
                                                    // Only the first row element of the table is used;
                                                    // the loop stops when it reaches the second.
                                                    while (rowIter.MoveNext()) {
                                                        ++rowPosition;
                                                        if (rowPosition > 1) break;
                                                        if (rowPosition == 1) {
                                                            XPathNavigator firstRow = rowIter.Current;
                                                            // The row number handed on is always "1".
                                                            XPathNavigator rowNumber = runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl");
                                                            // The text between the first dot and the colon, e.g.
                                                            // "A1" from "'Sheet 1'.A1:'Sheet 1'.D9".
                                                            XPathNavigator startColumn = runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(sourceRange.Value, "."), ":"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl");
                                                            // Captures the row number that WriteAddressRow
                                                            // writes for the end cell. The capture is read back
                                                            // in the comparison just below.
                                                            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
                                                            if (sourceRange.Value != "") {
                                                                // The end cell is the text after the colon and then
                                                                // after the next dot, e.g. "D9". It is passed as a
                                                                // one-item string sequence that is reused between
                                                                // pivots.
                                                                rowSequence = XmlQueryItemSequence.CreateOrReuse(rowSequence, XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(sourceRange.Value, ":"), "."), 1, runtime));
                                                                WriteAddressRow(runtime, rowSequence);
                                                            }
                                                            string lastCell;
                                                            // If the row computed from the end cell is greater
                                                            // than rangeLimit, the last cell is rebuilt. It
                                                            // becomes the column text from WriteColumnName followed by
                                                            // rangeLimit, which keeps the range inside the
                                                            // limit. Otherwise the end cell is used as written.
                                                            if (XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) > XsltConvert.ToDouble(rangeLimit.Value)) {
                                                                // This capture collects the column text and is read
                                                                // back when lastCell is built.
                                                                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
                                                                if (sourceRange.Value != "") {
                                                                    // The innermost capture collects the column number
                                                                    // that WriteAddressColumnNumber writes for the same
                                                                    // end cell.
                                                                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
                                                                    offsetSequence = XmlQueryItemSequence.CreateOrReuse(offsetSequence, XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(sourceRange.Value, ":"), "."), 1, runtime));
                                                                    WriteAddressColumnNumber(runtime, offsetSequence, "");
                                                                    // The value from my is reduced by one before it is
                                                                    // passed to WriteColumnName. For example 3 becomes 2.
                                                                    countSequence = XmlQueryNodeSequence.CreateOrReuse(countSequence, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) - 1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl"));
                                                                    // Writes into the capture opened for the column
                                                                    // text, after the innermost capture has been closed.
                                                                    WriteColumnName(runtime, countSequence);
                                                                }
                                                                // Plain concatenation: if the column text is "D" and
                                                                // rangeLimit is "1000", lastCell is "D1000".
                                                                lastCell = runtime.EndRtfConstruction(out output).Value + rangeLimit.Value;
                                                            }
                                                            else {
                                                                // The end cell taken unchanged from the source, e.g.
                                                                // "D9".
                                                                lastCell = XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(sourceRange.Value, ":"), ".");
                                                            }
                                                            // ApplyPivotSourceRangeTemplates checks the first row of the source table
                                                            // against the start and last cells. What it writes
                                                            // decides the suppress test below.
                                                            ApplyPivotSourceRangeTemplates(runtime, firstRow, rowNumber, startColumn, runtime.TextRtfConstruction(lastCell, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl"));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Closes the capture opened before the content.xml scan. Any text
                            // other than exactly "false", including empty text, lets the entries
                            // be written.
                            if (runtime.EndRtfConstruction(out output).Value != "false") {
                                // Each Override sits in the package content-types namespace and
                                // carries its own xlink and draw prefix declarations.
                                output.WriteStartElement("", "Override", "http://schemas.openxmlformats.org/package/2006/content-types");
                                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                                output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                output.WriteStartAttributeUnchecked("PartName");
                                partName.Clear();
                                partName.Concat("/xl/pivotTables/pivotTable");
                                // Numbers are turned into text through double conversion, so range
                                // 2 and pivot 3 give "/xl/pivotTables/pivotTable2_3.xml".
                                partName.Concat(runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(rangeIndex)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl").Value);
                                partName.Concat("_");
                                partName.Concat(XsltConvert.ToString(XsltConvert.ToDouble(pivotIndex)));
                                partName.Concat(".xml");
                                output.WriteStringUnchecked(partName.GetResult());
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked("ContentType");
                                output.WriteStringUnchecked("application/vnd.openxmlformats-officedocument.spreadsheetml.pivotTable+xml");
                                output.WriteEndAttributeUnchecked();
                                output.WriteEndElement();
                                // Set when an earlier sibling pivot has the same source. The cache
                                // definition and cache records Overrides are then left out for
                                // this pivot.
                                bool sharedCache = false;
                                PrecedingSiblingDocOrderIterator precedingIter = new PrecedingSiblingDocOrderIterator();
                                // Visits preceding siblings of the pivot that pass the name
                                // filter, in document order, and stops once a match is found.
                                precedingIter.Create(pivot, runtime.GetNameFilter(2));
                                while (!sharedCache && precedingIter.MoveNext()) {
                                    ElementContentIterator precedingSourceIter = new ElementContentIterator();
                                    precedingSourceIter.Create(precedingIter.Current, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                                    while (precedingSourceIter.MoveNext()) {
                                        precedingSourceNav = SyncToNavigator(precedingSourceNav, precedingSourceIter.Current);
                                        // Every child of the sibling that carries the source
                                        // attribute is compared, while the current pivot supplies
                                        // only its first source value.
                                        if (precedingSourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                            string precedingSource = precedingSourceNav.Value;
                                            hasSource = false;
                                            sourceIter.Create(pivot, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                                            while (sourceIter.MoveNext()) {
                                                sourceNav = SyncToNavigator(sourceNav, sourceIter.Current);
                                                if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                                    hasSource = true;
                                                    break;
                                                }
                                            }
                                            if (precedingSource == runtime.TextRtfConstruction(hasSource ? sourceNav.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl").Value) {
                                                sharedCache = true;
                                                // Leaves the inner loop; the outer loop's condition
                                                // then stops the sibling walk as well.
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (!sharedCache) {
                                    output.WriteStartElement("", "Override", "http://schemas.openxmlformats.org/package/2006/content-types");
                                    output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                                    output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                    output.WriteStartAttributeUnchecked("PartName");
                                    // generate-id returns the same string for the same node within
                                    // one run. The definition part and the records part of a pivot
                                    // therefore share one suffix, and different pivots get
                                    // different suffixes.
                                    output.WriteStringUnchecked("/xl/pivotCache/pivotCacheDefinition_" + runtime.GenerateId(pivot) + ".xml");
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteStartAttributeUnchecked("ContentType");
                                    output.WriteStringUnchecked("application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheDefinition+xml");
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                    output.WriteStartElement("", "Override", "http://schemas.openxmlformats.org/package/2006/content-types");
                                    output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                                    output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                    output.WriteStartAttributeUnchecked("PartName");
                                    output.WriteStringUnchecked("/xl/pivotCache/pivotCacheRecords_" + runtime.GenerateId(pivot) + ".xml");
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteStartAttributeUnchecked("ContentType");
                                    output.WriteStringUnchecked("application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheRecords+xml");
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Applies default-mode templates to every descendant of the content.xml root that matches the
    /// cell name filter, passing each one's running position. Nothing happens when content.xml
    /// cannot be loaded.
    /// </summary>
    private static void ApplyTemplatesToAllCells(XmlQueryRuntime runtime) {
        XmlQueryOutput output;
        output = runtime.Output;
        int cellIndex = 0;
        XPathNavigator navContentDocRoot;
        if ((navContentDocRoot = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox-compute-size.xsl")) != null) {
            DescendantIterator cellIter = new DescendantIterator();
            // Every matching cell in document order gets a 1-based index. This index is passed to
            // ApplyDefaultModeTemplates as a double.
            cellIter.Create(navContentDocRoot, runtime.GetNameFilter(19), false);
            while (cellIter.MoveNext()) {
                ++cellIndex;
                ApplyDefaultModeTemplates(runtime, cellIter.Current, XsltConvert.ToDouble(cellIndex));
            }
        }
    }
    
    /// <summary>
    /// Sends one progress message each time it is called, then applies default-mode templates to
    /// every child node of the current node. Text nodes are included, and each gets its 1-based
    /// position as a double.
    /// </summary>
    private static void ReportCellProgress(XmlQueryRuntime runtime, XPathNavigator navCurrent) {
        XmlQueryOutput output;
        output = runtime.Output;
        // The message is the fixed text of a text-only fragment; its outer XML is that same text.
        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("progress:table:table-cell", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox-compute-size.xsl")));
        int childIndex = 0;
        ContentIterator childIter = new ContentIterator();
        childIter.Create(navCurrent);
        while (childIter.MoveNext()) {
            ++childIndex;
            ApplyDefaultModeTemplates(runtime, childIter.Current, XsltConvert.ToDouble(childIndex));
        }
    }
    
    /// <summary>
    /// Writes the root element of the shared-string table. When content.xml loads, it counts the
    /// cells that qualify as strings, writes that count into both the count and uniqueCount
    /// attributes, and then lets WriteSharedStringItems write the items.
    /// </summary>
    private static void WriteSharedStringTable(XmlQueryRuntime runtime) {
        XPathNavigator valueType = null;
        XmlQueryOutput output;
        output = runtime.Output;
        // The root is opened before content.xml is checked. If the document cannot be loaded, the
        // output is an empty element with no count attributes.
        output.WriteStartElement("", "sst", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        XPathNavigator navContentDoc;
        if ((navContentDoc = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/sharedStrings.xsl")) != null) {
            int stringCount = 0;
            // The merge iterator yields cells matching the name filter from the child content of
            // each fed node. It asks for the next input node once the current one runs out.
            ContentMergeIterator cellMerge = new ContentMergeIterator();
            cellMerge.Create(runtime.GetNameFilter(19));
            List<XPathNavigator> inputs = new List<XPathNavigator>();
            ElementContentIterator documentIter = new ElementContentIterator();
            documentIter.Create(navContentDoc, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                ElementContentIterator bodyIter = new ElementContentIterator();
                bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodyIter.MoveNext()) {
                    ElementContentIterator spreadsheetIter = new ElementContentIterator();
                    spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheetIter.MoveNext()) {
                        ElementContentIterator tableIter = new ElementContentIterator();
                        tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tableIter.MoveNext()) {
                            DescendantIterator rowIter = new DescendantIterator();
                            // Collects, under every table, each descendant that matches the name
                            // filter, in document order.
                            rowIter.Create(tableIter.Current, runtime.GetNameFilter(5), false);
                            while (rowIter.MoveNext()) {
                                // A clone keeps each stored position fixed while the iterator
                                // moves on.
                                inputs.Add(rowIter.Current.Clone());
                            }
                        }
                    }
                }
            }
            // Runs one step past the end so that null is fed last, which tells the merge iterator
            // that no more inputs are coming.
            for (int inputIndex = 0; inputIndex <= inputs.Count; inputIndex++) {
                XPathNavigator input = inputIndex < inputs.Count ? inputs[inputIndex] : null;
                // HaveCurrentNode means a cell is ready to be tested, NeedInputNode moves on to
                // the next input, and NoMoreNodes ends the count.
                IteratorResult state = cellMerge.MoveNext(input);
                while (state == IteratorResult.HaveCurrentNode) {
                    XPathNavigator cell = cellMerge.Current;
                    bool counted = false;
                    ElementContentIterator textIter = new ElementContentIterator();
                    textIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                    // A cell with no child of the text element name is never counted, whatever its
                    // value type.
                    if (textIter.MoveNext()) {
                        valueType = SyncToNavigator(valueType, cell);
                        // A value type of "float" excludes the cell at once; "string" or "boolean"
                        // counts it without looking at the text.
                        if (!(valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "float")) {
                            valueType = SyncToNavigator(valueType, cell);
                            if (valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "string") {
                                counted = true;
                            }
                            else {
                                valueType = SyncToNavigator(valueType, cell);
                                if (valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "boolean") {
                                    counted = true;
                                }
                                else {
                                    ElementContentIterator numberIter = new ElementContentIterator();
                                    numberIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                    // Only the first text child is parsed. Text that is not a
                                    // number, e.g. "abc", becomes NaN.
                                    double number = XsltConvert.ToDouble(numberIter.MoveNext() ? numberIter.Current.Value : "");
                                    // Any nonzero number is excluded. NaN fails both comparisons,
                                    // so non-numeric text goes on to the next tests.
                                    bool excluded = number < 0 || number > 0;
                                    if (!excluded) {
                                        ElementContentIterator zeroIter = new ElementContentIterator();
                                        zeroIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                        while (zeroIter.MoveNext()) {
                                            // Any text child that converts to zero, e.g. "0" or
                                            // "0.0", excludes the cell. Empty text converts to
                                            // NaN, not zero.
                                            if (XsltConvert.ToDouble(zeroIter.Current.Value) == 0) {
                                                excluded = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!excluded) {
                                        ElementContentIterator commaIter = new ElementContentIterator();
                                        commaIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                        // A comma in the first text child excludes the cell, e.g.
                                        // "1,5", which failed to parse as a number.
                                        excluded = XsltFunctions.Contains(commaIter.MoveNext() ? commaIter.Current.Value : "", ",");
                                    }
                                    if (!excluded) {
                                        ElementContentIterator percentIter = new ElementContentIterator();
                                        percentIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                        // A percent sign in the first text child excludes the
                                        // cell.
                                        excluded = XsltFunctions.Contains(percentIter.MoveNext() ? percentIter.Current.Value : "", "%");
                                    }
                                    if (!excluded) {
                                        valueType = SyncToNavigator(valueType, cell);
                                        // The value types "currency", "date" and "time" each
                                        // exclude the cell as well.
                                        excluded = valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "currency";
                                    }
                                    if (!excluded) {
                                        valueType = SyncToNavigator(valueType, cell);
                                        excluded = valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "date";
                                    }
                                    if (!excluded) {
                                        valueType = SyncToNavigator(valueType, cell);
                                        excluded = valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && valueType.Value == "time";
                                    }
                                    // Worked cases for a cell with no value type: "abc" is
                                    // counted, "12" is excluded as a number, and "1,5" is excluded
                                    // for its comma.
                                    counted = !excluded;
                                }
                            }
                        }
                    }
                    if (counted) {
                        ++stringCount;
                    }
                    // Passing null asks for the next cell from the current input. The iterator
                    // only needs a new node once it reports NeedInputNode.
                    state = cellMerge.MoveNext(null);
                }
                // NoMoreNodes after the final null input ends the loop.
                if (state == IteratorResult.NoMoreNodes) {
                    break;
                }
            }
            XPathNavigator navTemp;
            // The count becomes text through double conversion, so 7 is written as "7".
            navTemp = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stringCount)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/sharedStrings.xsl");
            // count and uniqueCount receive the same text, and both attributes are written before
            // any child content.
            output.WriteStartAttributeLocalName("count");
            output.WriteStringUnchecked(navTemp.Value);
            output.WriteEndAttribute();
            output.WriteStartAttributeLocalName("uniqueCount");
            output.WriteStringUnchecked(navTemp.Value);
            output.WriteEndAttribute();
            // The string items are written by WriteSharedStringItems after both attributes are set. Attributes must
            // come before any child content in the output.
            WriteSharedStringItems(runtime, navContentDoc);
        }
        // Closes the root on both paths, whether or not content.xml was loaded.
        output.WriteEndElement();
    }
}
