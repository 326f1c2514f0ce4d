public static partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// Reads the first matching descendant's attribute as a row count, caps it to the 65536-row
    /// sheet limit, and passes the result to ApplyMergedCellListTemplates as text.
    /// </summary>
    private static void ListTableMergedCells(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator rowNum) {
        System.Xml.Xsl.Runtime.DescendantIterator descendants = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Only the first descendant is used. If there is none, nothing is written and ApplyMergedCellListTemplates is never
        // called.
        descendants.Create(rowNum, runtime.GetNameFilter(5), false);
        if (!descendants.MoveNext()) {
            return;
        }
        System.Xml.XPath.XPathNavigator first = descendants.Current;
        // From here until EndRtfConstruction, writes to output go into a temporary text fragment
        // instead of the real output, so the count can be captured as a string.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
        attribute = SyncToNavigator(attribute, first);
        // When the attribute is missing, the count defaults to the text "1".
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8))) {
            output.WriteStringUnchecked("1");
        }
        else {
            double value = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(attribute.Value);
            if (value > 65536d) {
                // Values above 65536 are shifted down by 1048576 - 65536 rather than clamped. For
                // example, 1048576 maps to 65536 and 1048000 maps to 64960.
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(65536d - (1048576d - value)));
            }
            else if (value <= 65536d) {
                // Values up to 65536 are passed through as the original attribute text, not
                // reformatted, so "10.0" stays "10.0".
                output.WriteStringUnchecked(attribute.Value);
            }
        }
        // The capped count is passed to ApplyMergedCellListTemplates as a text fragment, not as a number.
        ApplyMergedCellListTemplates(runtime, first, runtime.TextRtfConstruction(runtime.EndRtfConstruction(out output).Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
    }

    /// <summary>
    /// Starts merge output for one row only if at least one of its cells carries the attribute read
    /// by ListCellMergedRange as the column span (name 276). Covered-cell listing through ProcessNextMergeRow happens either way.
    /// </summary>
    private static void ListRowMergedCells(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator row, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> rowNumber) {
        System.Xml.Xsl.Runtime.ElementContentIterator cells = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ContentIterator children = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator mergedCells = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.StringConcat ids = default(System.Xml.Xsl.Runtime.StringConcat);
        System.Xml.Xsl.Runtime.AncestorDocOrderIterator ancestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
        // hasSpan records whether any matching cell element in the row has the span attribute. The
        // loop stops at the first one it finds.
        bool hasSpan = false;
        cells.Create(row, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
        while (cells.MoveNext()) {
            attribute = SyncToNavigator(attribute, cells.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(276), runtime.GetAtomizedName(8))) {
                hasSpan = true;
                break;
            }
        }
        // Without such a cell, no merge range is started from this row, but the row still reaches
        // ProcessNextMergeRow below.
        if (hasSpan) {
            bool firstIsCovered = false;
            // ContentIterator is not filtered by name, so whatever child node comes first is the
            // one tested.
            children.Create(row);
            if (children.MoveNext()) {
                string prefix = children.Current.Prefix;
                string localName = children.Current.LocalName;
                // The name is rebuilt as prefix:local text and compared literally. The test
                // therefore depends on the literal prefix, not on the namespace URI.
                firstIsCovered = string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "table:covered-table-cell");
            }
            // The kind of the first child decides which element name is searched for the cell
            // handed to ListCellMergedRange.
            if (firstIsCovered) {
                mergedCells.Create(row, runtime.GetAtomizedName(152), runtime.GetAtomizedName(8));
            }
            else {
                mergedCells.Create(row, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
            }
            // Only the first matching cell is passed, always with column number "1".
            // ListCellMergedRange ends by calling ProcessNextMergeCell for that cell.
            if (mergedCells.MoveNext()) {
                // rowNumber is flattened to its string value and wrapped as a text fragment,
                // because the callee reads each parameter through Value.
                ListCellMergedRange(runtime, mergedCells.Current, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(rowNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"), runtime.TextRtfConstruction(@"1", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
            }
        }
        // ids is a reused struct and is cleared first, so the key holds only this row's ancestor
        // id.
        ids.Clear();
        // The id of the nearest matching ancestor, or an empty string if there is none, gives ProcessNextMergeRow a
        // key shared by all rows under that ancestor.
        ancestors.Create(row, runtime.GetNameFilter(3), false);
        if (ancestors.MoveNext()) {
            ids.Concat(runtime.GenerateId(ancestors.Current));
        }
        ProcessNextMergeRow(runtime, row, runtime.TextRtfConstruction(ids.GetResult(), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"), rowNumber);
    }

    /// <summary>
    /// For a cell with a column span, computes its merge rectangle and lists every cell it covers.
    /// ProcessNextMergeCell is then called for every cell, spanned or not.
    /// </summary>
    private static void ListCellMergedRange(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator cell, System.Xml.XPath.XPathNavigator rowNumber, System.Xml.XPath.XPathNavigator colNumber) {
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence result = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        attribute = runtime == null ? attribute : SyncToNavigator(attribute, cell);
        // The block runs only when the cell has the column-span attribute. Otherwise control goes
        // straight to ProcessNextMergeCell.
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(276), runtime.GetAtomizedName(8))) {
            System.Xml.XPath.XPathNavigator rowStart = runtime.TextRtfConstruction(rowNumber.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            // The start column is colNumber minus one, so column "1" becomes 0. The column numbers
            // later given to WriteColumnName are therefore counted from 0.
            System.Xml.XPath.XPathNavigator colStart = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(colNumber.Value) - 1d), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            double rowValue = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNumber.Value);
            // This fragment captures the row-span text. It stays empty if the attribute is absent
            // or not numeric.
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
            attribute = SyncToNavigator(attribute, cell);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(277), runtime.GetAtomizedName(8))) {
                double rowsSpanned = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(attribute.Value);
                if (rowsSpanned > 65536d) {
                    // This is the same shift as for the table row count: a row span of 1048576
                    // becomes 65536.
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(65536d - (1048576d - rowsSpanned)));
                }
                else if (rowsSpanned <= 65536d) {
                    output.WriteStringUnchecked(attribute.Value);
                }
            }
            // The end row includes the start row: start 5 with a span of 3 gives 7. If the
            // row-span attribute is absent, the empty text converts to NaN. The end row is then
            // NaN, and ListMergedRangeRows lists only the start row.
            System.Xml.XPath.XPathNavigator rowEnd = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(rowValue + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) - 1d), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            double colValue = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(colNumber.Value);
            // A second fragment captures the column span in the same way.
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
            attribute = SyncToNavigator(attribute, cell);
            // This re-reads the attribute that already guarded the block, so it is present here.
            // Only non-numeric text leaves the fragment empty.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(276), runtime.GetAtomizedName(8))) {
                double colsSpanned = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(attribute.Value);
                if (colsSpanned > 256d) {
                    // Column spans above 256 are shifted by 16384 - 256. For example, 16384
                    // becomes 256 and 16300 becomes 172.
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(256d - (16384d - colsSpanned)));
                }
                else if (colsSpanned <= 256d) {
                    output.WriteStringUnchecked(attribute.Value);
                }
            }
            // The end column subtracts 2: one because the span includes the start column, and one
            // because the start is zero-based. Column "1" with a span of 3 gives start 0 and end
            // 2, so three columns are listed.
            System.Xml.XPath.XPathNavigator colEnd = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(colValue + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) - 2d), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            attribute = SyncToNavigator(attribute, cell);
            // If the style attribute is missing, the style name is empty, so every entry then ends
            // in ":;".
            System.Xml.XPath.XPathNavigator styleName = runtime.TextRtfConstruction(!attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)) ? "" : attribute.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            // The accumulator starts as a single empty string, so the first row's entries begin
            // the text.
            result = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(result, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime))));
            ListMergedRangeRows(runtime, rowStart, colStart, rowEnd, colEnd, styleName, result);
        }
        ProcessNextMergeCell(runtime, cell, colNumber, rowNumber);
    }

    /// <summary>
    /// Recurses over rows rowNum to rowNumEnd inclusive. For each row, ListMergedRangeColumns writes that row's
    /// entries, which are appended to Result. Only the last call writes the whole accumulated text
    /// to the output.
    /// </summary>
    private static void ListMergedRangeRows(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator rowNum, System.Xml.XPath.XPathNavigator colNum, System.Xml.XPath.XPathNavigator rowNumEnd, System.Xml.XPath.XPathNavigator colNumEnd, System.Xml.XPath.XPathNavigator StyleName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> Result) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // This fragment collects what ListMergedRangeColumns writes for this row. Its final
        // WriteString lands here, not in the real output.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
        System.Xml.XPath.XPathNavigator rowText = runtime.TextRtfConstruction(rowNum.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
        System.Xml.XPath.XPathNavigator colText = runtime.TextRtfConstruction(colNum.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
        System.Xml.XPath.XPathNavigator colEndText = runtime.TextRtfConstruction(colNumEnd.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
        System.Xml.XPath.XPathNavigator styleText = runtime.TextRtfConstruction(StyleName.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptyResult = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        // Each row starts the column recursion with its own empty accumulator, so rowCells holds
        // only this row's entries.
        emptyResult = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptyResult, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime))));
        ListMergedRangeColumns(runtime, rowText, colText, colEndText, styleText, emptyResult);
        System.Xml.XPath.XPathNavigator rowCells = runtime.EndRtfConstruction(out output);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextResult = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // The comparison is numeric. With start 5 and end 7, the calls run for rows 5, 6 and 7,
        // and row 7 takes the writing branch.
        if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNum.Value) < System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNumEnd.Value)) {
            System.Xml.XPath.XPathNavigator nextRow = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNum.Value) + 1d), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextCol = runtime.TextRtfConstruction(colNum.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextRowEnd = runtime.TextRtfConstruction(rowNumEnd.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextColEnd = runtime.TextRtfConstruction(colNumEnd.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextStyle = runtime.TextRtfConstruction(StyleName.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            // The text so far plus this row's entries becomes the next call's Result, so rows
            // appear in ascending order. The recursion goes one call deeper for each row in the
            // range.
            nextResult = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nextResult, runtime.TextRtfConstruction(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(Result), rowCells.Value), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
            ListMergedRangeRows(runtime, nextRow, nextCol, nextRowEnd, nextColEnd, nextStyle, nextResult);
            return;
        }
        // output here is the writer restored by EndRtfConstruction. The whole text therefore goes
        // to the caller's destination, not into the rowCells fragment.
        output.WriteString(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(Result), rowCells.Value));
    }

    /// <summary>
    /// Recurses over columns colNum to colNumEnd inclusive in a single row. Each step adds an entry
    /// made of the name that WriteColumnName writes for the column, the row number, ":", the style name and ";".
    /// </summary>
    private static void ListMergedRangeColumns(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator rowNum, System.Xml.XPath.XPathNavigator colNum, System.Xml.XPath.XPathNavigator colNumEnd, System.Xml.XPath.XPathNavigator StyleName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> Result) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // WriteColumnName's output is redirected into this fragment, so the name can be reused as
        // plain text.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence colSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        colSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(colSequence, runtime.TextRtfConstruction(colNum.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
        // The column number is converted to its name by WriteColumnName, captured as text, and then used in
        // every entry for this column.
        WriteColumnName(runtime, colSequence);
        System.Xml.XPath.XPathNavigator colName = runtime.EndRtfConstruction(out output);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextResult = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.StringConcat text = default(System.Xml.Xsl.Runtime.StringConcat);
        // While colNum is numerically below colNumEnd, another step follows. With start 0 and end
        // 2, this yields three entries in ascending column order.
        if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(colNum.Value) < System.Xml.Xsl.Runtime.XsltConvert.ToDouble(colNumEnd.Value)) {
            System.Xml.XPath.XPathNavigator nextRow = runtime.TextRtfConstruction(rowNum.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextCol = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(colNum.Value) + 1d), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextColEnd = runtime.TextRtfConstruction(colNumEnd.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            System.Xml.XPath.XPathNavigator nextStyle = runtime.TextRtfConstruction(StyleName.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl");
            text.Clear();
            // The new entry is appended to Result and passed down. Nothing is written to output
            // until the last column.
            text.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(Result));
            text.Concat(colName.Value);
            text.Concat(rowNum.Value);
            text.Concat(":");
            text.Concat(StyleName.Value);
            text.Concat(";");
            nextResult = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nextResult, runtime.TextRtfConstruction(text.GetResult(), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
            ListMergedRangeColumns(runtime, nextRow, nextCol, nextColEnd, nextStyle, nextResult);
            return;
        }
        // The last column builds the same entry as the recursive branch. If the start already
        // exceeds the end, this single entry is still produced.
        text.Clear();
        text.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(Result));
        text.Concat(colName.Value);
        text.Concat(rowNum.Value);
        text.Concat(":");
        text.Concat(StyleName.Value);
        text.Concat(";");
        // output is the writer restored after the column-name fragment. When called from
        // ListMergedRangeRows, this write lands in that method's rowCells fragment.
        output.WriteString(text.GetResult());
    }

    /// <summary>
    /// This does the same as ListTableMergedCells, reading the first descendant's row count with the same 65536 cap,
    /// but passes the result to ApplyMergeCellTemplates instead of ApplyMergedCellListTemplates.
    /// </summary>
    private static void WriteTableMergeCells(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator rowNum) {
        System.Xml.Xsl.Runtime.DescendantIterator descendants = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // If no descendant matches, the method returns before any fragment is opened.
        descendants.Create(rowNum, runtime.GetNameFilter(5), false);
        if (!descendants.MoveNext()) {
            return;
        }
        System.Xml.XPath.XPathNavigator first = descendants.Current;
        // The count text is built exactly as in ListTableMergedCells. It is "1" when the attribute
        // is absent, the shifted value above 65536, the original text otherwise, and nothing for
        // non-numeric text.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl", out output);
        attribute = SyncToNavigator(attribute, first);
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8))) {
            output.WriteStringUnchecked("1");
        }
        else {
            double value = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(attribute.Value);
            if (value > 65536d) {
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(65536d - (1048576d - value)));
            }
            else if (value <= 65536d) {
                output.WriteStringUnchecked(attribute.Value);
            }
        }
        // Only the target differs: ApplyMergeCellTemplates receives first as its context node and
        // the count as a text fragment.
        ApplyMergeCellTemplates(runtime, first, runtime.TextRtfConstruction(runtime.EndRtfConstruction(out output).Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
    }
}
