/*
 * Turns spreadsheet rows and page style attributes into output attributes and text while an XSLT
 * query runtime writes the result. CheckAndWriteRepeatedRow filters repeated rows and passes a
 * recomputed repeat count, the next row number and the caller's style state to WriteRepeatedRow as
 * text fragments. WriteRowOutlineAttributes writes outline depth and hidden flags, then passes the
 * row's first child to WriteRowCells. WritePageMarginAttributes writes top, header and bottom
 * margins in inches from lengths that WriteConvertedLength converts. All three write to
 * runtime.Output and share one pattern: keep the current writer, start a temporary fragment, then
 * read its text back after EndRtfConstruction restores the earlier writer.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using p = System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Decides whether a repeated row is written and, if so, passes its repeat count, its position
    /// and the shared style state on to WriteRepeatedRow. The row is written only when the repeat attribute is
    /// present.
    /// </summary>
    private static void CheckAndWriteRepeatedRow(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator height, IList<XPathItem> pivotCells, IList<XPathItem> CheckIfConditional, IList<XPathItem> cellStyles, IList<XPathItem> cellFormats, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> hyperlinkStyle, IList<XPathItem> multilines, IList<XPathItem> tableId, IList<XPathItem> ignoreFilter, IList<XPathItem> CheckIfDefaultBorder, IList<XPathItem> CheckRowHidden, IList<XPathItem> MergeCellStyle, IList<XPathItem> MergeCell, IList<XPathItem> TableColumnTagNum, IList<XPathItem> defaultRowHeight, IList<XPathItem> cellNumber, IList<XPathItem> rowNumber) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator repeatNav = null;
        XPathNavigator visibilityNav = null;
        // The iterators are structs declared with default values, and Create sets each one up
        // before every use.
        FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
        XPathNavigator siblingNav = null;
        FollowingSiblingIterator rowSiblings = default(FollowingSiblingIterator);
        ElementContentIterator rowChildren = default(ElementContentIterator);
        ElementContentIterator grandChildren = default(ElementContentIterator);
        XmlQueryItemSequence trueSequence = null;
        XPathNavigator valueNav = null;
        repeatNav = SyncToNavigator(repeatNav, input);
        // Without the attribute tested here nothing is written at all; the later fragments test
        // the same attribute again.
        if (!repeatNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8))) {
            return;
        }
        visibilityNav = SyncToNavigator(visibilityNav, input);
        // Only a row marked "collapse" is examined further; any other value, or no such attribute,
        // goes straight to writing.
        if (visibilityNav.MoveToAttribute(runtime.GetAtomizedName(137), runtime.GetAtomizedName(8)) && string.Equals(visibilityNav.Value, "collapse")) {
            bool collapsedSibling = false;
            // Looks for a later sibling accepted by name filter 5 that is also marked "collapse";
            // the first match ends the scan.
            siblings.Create(input, runtime.GetNameFilter(5));
            while (siblings.MoveNext()) {
                siblingNav = SyncToNavigator(siblingNav, siblings.Current);
                if (siblingNav.MoveToAttribute(runtime.GetAtomizedName(137), runtime.GetAtomizedName(8)) && string.Equals(siblingNav.Value, "collapse")) {
                    collapsedSibling = true;
                    break;
                }
            }
            // The content check runs only when another collapsed row follows; otherwise the row is
            // written.
            if (collapsedSibling) {
                bool hasContent = false;
                // hasContent becomes true as soon as one later sibling has a child of the first
                // name that itself has a child of the second name, and both loops stop there.
                rowSiblings.Create(input, runtime.GetNameFilter(5));
                while (!hasContent && rowSiblings.MoveNext()) {
                    rowChildren.Create(rowSiblings.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
                    while (rowChildren.MoveNext()) {
                        grandChildren.Create(rowChildren.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                        if (grandChildren.MoveNext()) {
                            hasContent = true;
                            break;
                        }
                    }
                }
                // When no such content is found, the row is skipped unless one of the caller's
                // flags keeps it.
                if (!hasContent) {
                    XsltLibrary library = runtime.XsltFunctions;
                    double opCode = 1;
                    IList<XPathItem> rowHidden = CheckRowHidden;
                    // Builds the one-item sequence "true" for the comparison below, reusing the
                    // earlier sequence object when there is one.
                    trueSequence = XmlQueryItemSequence.CreateOrReuse(trueSequence, (XPathItem) XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
                    // Returns without writing only when the comparison under operator code 1 is
                    // false and CheckIfDefaultBorder, as a string, does not contain "true".
                    if (!library.EqualityOperator(opCode, rowHidden, trueSequence) && !XsltFunctions.Contains(XsltConvert.ToString(CheckIfDefaultBorder), "true")) {
                        return;
                    }
                }
            }
        }

        // While the fragment is open, output points at it and collects the written text;
        // EndRtfConstruction later hands back the outer writer.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl", out output);
        valueNav = SyncToNavigator(valueNav, input);
        // Values above 65536 are rewritten as 65536 - (1048576 - value), so 1048576 gives 65536
        // and 1000000 gives 16960. A value that does not parse as a number fails both tests, so
        // the fragment stays empty.
        if (valueNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(valueNav.Value) > 65536) {
            output.WriteStringUnchecked(XsltConvert.ToString(65536 -
                (1048576 - XsltConvert.ToDouble(valueNav.Value))));
        }
        else {
            valueNav = SyncToNavigator(valueNav, input);
            // Values up to 65536 are copied as their original text rather than reformatted.
            if (valueNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(valueNav.Value) <= 65536) {
                output.WriteStringUnchecked(valueNav.Value);
            }
        }
        // firstRepeat holds the computed repeat text, or nothing when neither branch wrote.
        XPathNavigator firstRepeat = runtime.EndRtfConstruction(out output);

        // This builds the same value a second time as its own fragment, because WriteRepeatedRow takes the
        // repeat value twice as separate arguments.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl", out output);
        // These are the same steps as the first fragment, so both repeat arguments carry the same
        // text.
        valueNav = SyncToNavigator(valueNav, input);
        if (valueNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(valueNav.Value) > 65536) {
            output.WriteStringUnchecked(XsltConvert.ToString(65536 -
                (1048576 - XsltConvert.ToDouble(valueNav.Value))));
        }
        else {
            valueNav = SyncToNavigator(valueNav, input);
            if (valueNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(valueNav.Value) <= 65536) {
                output.WriteStringUnchecked(valueNav.Value);
            }
        }
        // secondRepeat is the second, separate fragment with the same text as firstRepeat.
        XPathNavigator secondRepeat = runtime.EndRtfConstruction(out output);

        // Each scalar argument is turned into its own text fragment, while ignoreFilter is passed
        // on as the caller's sequence. The row number is incremented first, so a rowNumber of 4 is
        // sent as "5".
        WriteRepeatedRow(runtime, input, firstRepeat, secondRepeat,
            runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(rowNumber) + 1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(cellNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(height.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(defaultRowHeight), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(TableColumnTagNum), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(MergeCell), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(MergeCellStyle), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfDefaultBorder), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            ignoreFilter,
            runtime.TextRtfConstruction(XsltConvert.ToString(tableId), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(multilines), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(hyperlinkStyle), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(contentFontsCount), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(styleFontsCount), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(cellFormats), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(cellStyles), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfConditional), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
            runtime.TextRtfConstruction(XsltConvert.ToString(pivotCells), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"));
    }

    /// <summary>
    /// Writes a row's outlineLevel and hidden attributes, then hands the row's first child to WriteRowCells
    /// with a starting value of "0". These attributes must be written before WriteRowCells runs, because WriteRowCells
    /// may add content to the element.
    /// </summary>
    private static void WriteRowOutlineAttributes(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator rowId, XPathNavigator totalColCount, XPathNavigator sumColRepeted, XPathNavigator countColRepeted, XPathNavigator totalCell, XPathNavigator checkStyle, XPathNavigator height, IList<XPathItem> pivotCells, IList<XPathItem> CheckIfConditional, IList<XPathItem> cellStyles, IList<XPathItem> cellFormats, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> hyperlinkStyle, IList<XPathItem> multilines, IList<XPathItem> tableId, IList<XPathItem> ignoreFilter, IList<XPathItem> CheckIfDefaultBorder, IList<XPathItem> CheckRowHidden, IList<XPathItem> MergeCellStyle, IList<XPathItem> MergeCell, IList<XPathItem> TableColumnTagNum, IList<XPathItem> defaultRowHeight, IList<XPathItem> cellNumber, IList<XPathItem> rowNumber) {
        XmlQueryOutput output = runtime.Output;
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        AncestorDocOrderIterator levelAncestors = default(AncestorDocOrderIterator);
        XPathNavigator collapseNav = null;
        XPathNavigator filterNav = null;
        ContentIterator children = default(ContentIterator);
        XmlQueryItemSequence emptySequence = null;
        // Name filter 50 picks the ancestors counted as outline levels. This first MoveNext only
        // tests whether any exist, so outlineLevel is left out instead of being written as 0.
        ancestors.Create(input, runtime.GetNameFilter(50), false);
        if (ancestors.MoveNext()) {
            output.WriteStartAttributeLocalName("outlineLevel");
            int level = 0;
            // A second iterator counts every matching ancestor from the start, because the first
            // one has already moved past its first match.
            levelAncestors.Create(input, runtime.GetNameFilter(50), false);
            while (true) {
                if (!levelAncestors.MoveNext()) {
                    break;
                }

                level = level + 1;
            }
            // The count is formatted through a double, so two matching ancestors give "2" with no
            // decimal part.
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(level)));
            output.WriteEndAttribute();
        }
        // Each branch below assigns hidden before it is read.
        bool hidden;
        collapseNav = SyncToNavigator(collapseNav, input);
        // A "collapse" value always hides the row.
        if (collapseNav.MoveToAttribute(runtime.GetAtomizedName(137), runtime.GetAtomizedName(8)) && string.Equals(collapseNav.Value, "collapse")) {
            hidden = true;
        }
        else {
            filterNav = SyncToNavigator(filterNav, input);
            // A "filter" value hides the row only when ignoreFilter compares true with the empty
            // string under operator code 0; any other value, or no attribute, leaves the row
            // visible.
            if (filterNav.MoveToAttribute(runtime.GetAtomizedName(137), runtime.GetAtomizedName(8)) && string.Equals(filterNav.Value, "filter")) {
                XsltLibrary library = runtime.XsltFunctions;
                double opCode = 0;
                IList<XPathItem> filter = ignoreFilter;
                emptySequence = XmlQueryItemSequence.CreateOrReuse(emptySequence, (XPathItem) XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                hidden = library.EqualityOperator(opCode, filter, emptySequence);
            }
            else {
                hidden = false;
            }
        }
        // Only hidden rows get hidden="1"; visible rows get no hidden attribute at all.
        if (hidden) {
            output.WriteStartAttributeLocalName("hidden");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // Children are read only after every attribute has been written, because attributes cannot
        // follow content inside an element.
        children.Create(input);
        // WriteRowCells receives only the first child. A row with no children produces attributes alone.
        if (children.MoveNext()) {
            // The second argument is the literal text "0". rowNumber and cellNumber are passed on
            // unchanged, and ignoreFilter again stays a sequence.
            WriteRowCells(runtime, children.Current,
                runtime.TextRtfConstruction("0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                rowNumber, cellNumber,
                runtime.TextRtfConstruction(XsltConvert.ToString(TableColumnTagNum), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(MergeCell), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(MergeCellStyle), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                ignoreFilter,
                runtime.TextRtfConstruction(XsltConvert.ToString(multilines), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(hyperlinkStyle), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(contentFontsCount), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(styleFontsCount), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(cellFormats), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(cellStyles), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfConditional), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"),
                runtime.TextRtfConstruction(XsltConvert.ToString(pivotCells), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"));
        }
    }

    /// <summary>
    /// Writes page margin attributes in inches. Each length is first turned into twips by WriteConvertedLength and
    /// then divided by 1440, so 720 twips gives 0.5.
    /// </summary>
    private static void WritePageMarginAttributes(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator pageStyle) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator topNav = null;
        XPathNavigator parentNav = null;
        ElementContentIterator sections = default(ElementContentIterator);
        ElementContentIterator entries = default(ElementContentIterator);
        XPathNavigator entryNav = null;
        XmlQueryNodeSequence nodes = null;
        XPathNavigator attrNav = null;
        XPathNavigator bottomNav = null;
        topNav = SyncToNavigator(topNav, input);
        // The top attribute is considered only when the input has this attribute and its parent
        // holds a qualifying entry.
        if (topNav.MoveToAttribute(runtime.GetAtomizedName(142), runtime.GetAtomizedName(93))) {
            parentNav = SyncToNavigator(parentNav, input);
            if (parentNav.MoveToParent()) {
                bool hasHeader = false;
                // Scans the parent's section children and their entry children for an entry whose
                // tested attribute is non-empty; finding one stops both loops.
                sections.Create(parentNav, runtime.GetAtomizedName(363), runtime.GetAtomizedName(15));
                while (!hasHeader && sections.MoveNext()) {
                    entries.Create(sections.Current, runtime.GetAtomizedName(364), runtime.GetAtomizedName(15));
                    while (entries.MoveNext()) {
                        entryNav = SyncToNavigator(entryNav, entries.Current);
                        // An entry whose attribute is missing or empty does not count.
                        if (entryNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111)) && !string.Equals(entryNav.Value, "")) {
                            hasHeader = true;
                            break;
                        }
                    }
                }
                if (hasHeader) {
                    output.WriteStartAttributeLocalName("top");
                    // The attribute writer is kept in topOutput because output is replaced by a
                    // fragment writer below; the final top value is written to topOutput.
                    XmlQueryOutput topOutput = output;
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
                    parentNav = SyncToNavigator(parentNav, input);
                    if (parentNav.MoveToParent()) {
                        sections.Create(parentNav, runtime.GetAtomizedName(363), runtime.GetAtomizedName(15));
                        while (sections.MoveNext()) {
                            entries.Create(sections.Current, runtime.GetAtomizedName(364), runtime.GetAtomizedName(15));
                            while (entries.MoveNext()) {
                                entryNav = SyncToNavigator(entryNav, entries.Current);
                                if (entryNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111)) && !string.Equals(entryNav.Value, "")) {
                                    XmlQueryOutput headerOutput = output;
                                    // A nested fragment catches the text from
                                    // WriteConvertedLength. That text is read back, divided by
                                    // 1440 and appended to the outer fragment that headerHeight is
                                    // read from.
                                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
                                    nodes = XmlQueryNodeSequence.CreateOrReuse(nodes);
                                    attrNav = SyncToNavigator(attrNav, entries.Current);
                                    if (attrNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111))) {
                                        // AddClone puts a separate navigator into the sequence, so
                                        // later moves of attrNav do not change what
                                        // WriteConvertedLength receives.
                                        nodes.AddClone(attrNav);
                                    }
                                    WriteConvertedLength(runtime, nodes, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
                                    headerOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440));
                                }
                            }
                        }
                    }
                    // headerHeight is the header entry's length in inches; a single entry of 720
                    // twips gives 0.5.
                    double headerHeight = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
                    nodes = XmlQueryNodeSequence.CreateOrReuse(nodes);
                    attrNav = SyncToNavigator(attrNav, input);
                    if (attrNav.MoveToAttribute(runtime.GetAtomizedName(142), runtime.GetAtomizedName(93))) {
                        nodes.AddClone(attrNav);
                    }
                    WriteConvertedLength(runtime, nodes, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
                    // The input's own length is converted the same way, so 1440 twips gives a
                    // topMargin of 1.
                    double topMargin = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440;
                    // top is the header height plus the top margin, with the margin passed through
                    // a text fragment and back first; 0.5 + 1 writes "1.5".
                    topOutput.WriteStringUnchecked(XsltConvert.ToString(headerHeight + XsltConvert.ToDouble(runtime.TextRtfConstruction(XsltConvert.ToString(topMargin), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl").Value)));
                    // After EndRtfConstruction, output is again the attribute writer, so this call
                    // closes the top attribute.
                    output.WriteEndAttribute();
                }
            }
        }
        // This header pass runs whether or not top was written, and it writes a header attribute
        // once for each qualifying entry.
        parentNav = SyncToNavigator(parentNav, input);
        if (parentNav.MoveToParent()) {
            sections.Create(parentNav, runtime.GetAtomizedName(363), runtime.GetAtomizedName(15));
            while (sections.MoveNext()) {
                entries.Create(sections.Current, runtime.GetAtomizedName(364), runtime.GetAtomizedName(15));
                while (entries.MoveNext()) {
                    entryNav = SyncToNavigator(entryNav, entries.Current);
                    if (entryNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111)) && !string.Equals(entryNav.Value, "")) {
                        output.WriteStartAttributeLocalName("header");
                        XmlQueryOutput headerOutput = output;
                        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
                        nodes = XmlQueryNodeSequence.CreateOrReuse(nodes);
                        attrNav = SyncToNavigator(attrNav, entries.Current);
                        if (attrNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111))) {
                            nodes.AddClone(attrNav);
                        }
                        WriteConvertedLength(runtime, nodes, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
                        // The header value is the entry's length in inches, so 720 twips gives
                        // 0.5.
                        headerOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440));
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        bottomNav = SyncToNavigator(bottomNav, input);
        // bottom comes from a second input attribute and is converted the same way, so 1440 twips
        // writes "1".
        if (bottomNav.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(93))) {
            output.WriteStartAttributeLocalName("bottom");
            XmlQueryOutput bottomOutput = output;
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
            nodes = XmlQueryNodeSequence.CreateOrReuse(nodes);
            attrNav = SyncToNavigator(attrNav, input);
            if (attrNav.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(93))) {
                nodes.AddClone(attrNav);
            }
            WriteConvertedLength(runtime, nodes, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
            bottomOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440));
            output.WriteEndAttribute();
        }
        // Tests the same input attribute again, then runs the same section and entry search used
        // for the header.
        bottomNav = SyncToNavigator(bottomNav, input);
        if (bottomNav.MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(93))) {
            parentNav = SyncToNavigator(parentNav, input);
            if (parentNav.MoveToParent()) {
                bool hasFooter = false;
                sections.Create(parentNav, runtime.GetAtomizedName(363), runtime.GetAtomizedName(15));
                while (!hasFooter && sections.MoveNext()) {
                    entries.Create(sections.Current, runtime.GetAtomizedName(364), runtime.GetAtomizedName(15));
                    while (entries.MoveNext()) {
                        entryNav = SyncToNavigator(entryNav, entries.Current);
                        if (entryNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111)) && !string.Equals(entryNav.Value, "")) {
                            hasFooter = true;
                            break;
                        }
                    }
                }
                // When that search succeeds, another bottom attribute with the value "0" is
                // written after the converted one.
                if (hasFooter) {
                    output.WriteStartAttributeLocalName("bottom");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttribute();
                }
            }
        }
    }
}
