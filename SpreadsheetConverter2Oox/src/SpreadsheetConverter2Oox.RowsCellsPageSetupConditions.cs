using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

// Sheet rows and cells, lengths, number formats, page setup, validations and conditional formats.
public static partial class SpreadsheetConverter2Oox {
    private const string CellStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl";
    private const string SpreadsheetMainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    // One shared-string position per text cell of a content document, in document order,
    // built once per transformation and document (the sst part, WriteSharedStringTable, counts the same cells).
    private static readonly ConditionalWeakTable<XmlQueryRuntime, Dictionary<string, Dictionary<string, int>>> sharedStringPositions =
        new ConditionalWeakTable<XmlQueryRuntime, Dictionary<string, Dictionary<string, int>>>();

    private static IList<XPathItem> AsSequence(XPathNavigator navigator) {
        return XmlQueryNodeSequence.CreateOrReuse(null, navigator);
    }

    private static string AttributeValue(XmlQueryRuntime runtime, XPathNavigator node, int localName, int ns) {
        XPathNavigator attribute = node.Clone();
        return attribute.MoveToAttribute(runtime.GetAtomizedName(localName), runtime.GetAtomizedName(ns)) ? attribute.Value : null;
    }

    // Column number (1-based) to its letters: 1 -> A, 27 -> AA.
    private static string ColumnLetters(double column) {
        long number = (long)column;
        string letters = "";
        while (number > 0) {
            long rest = (number - 1) % 26;
            letters = (char)('A' + rest) + letters;
            number = (number - 1) / 26;
        }
        return letters;
    }

    // A repeat count as the other templates read it: absent = 1, and counts that run up to the
    // 16384-column / 1048576-row limits are moved back into the old 256 / 65536 range.
    private static double RepeatCount(string repeated, double limit, double oldLimit) {
        if (repeated == null) {
            return 1d;
        }
        double count = XsltConvert.ToDouble(repeated);
        if (double.IsNaN(count) || count < 1d) {
            return 1d;
        }
        if (count > oldLimit) {
            count = oldLimit - (limit - count);
            if (count < 1d) {
                count = 1d;
            }
        }
        return count;
    }

    // The same test that the sst part (WriteSharedStringTable) uses to count a cell's text as a shared string.
    private static bool IsSharedStringCell(XmlQueryRuntime runtime, XPathNavigator cell) {
        ElementContentIterator texts = default(ElementContentIterator);
        texts.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        if (!texts.MoveNext()) {
            return false;
        }
        string firstText = texts.Current.Value;
        string valueType = AttributeValue(runtime, cell, 124, 1);
        if (valueType == "float") {
            return false;
        }
        if (valueType == "string" || valueType == "boolean") {
            return true;
        }
        double number = XsltConvert.ToDouble(firstText);
        if (number < 0 || number > 0) {
            return false;
        }
        texts.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        while (texts.MoveNext()) {
            if (XsltConvert.ToDouble(texts.Current.Value) == 0) {
                return false;
            }
        }
        if (XsltFunctions.Contains(firstText, ",") || XsltFunctions.Contains(firstText, "%")) {
            return false;
        }
        return valueType != "currency" && valueType != "date" && valueType != "time";
    }

    private static int SharedStringPosition(XmlQueryRuntime runtime, XPathNavigator cell) {
        Dictionary<string, Dictionary<string, int>> byDocument = sharedStringPositions.GetOrCreateValue(runtime);
        XPathNavigator root = cell.Clone();
        root.MoveToRoot();
        string rootId = runtime.GenerateId(root);
        Dictionary<string, int> positions;
        if (!byDocument.TryGetValue(rootId, out positions)) {
            positions = new Dictionary<string, int>();
            int count = 0;
            DescendantIterator cells = default(DescendantIterator);
            cells.Create(root, runtime.GetNameFilter(19), false);
            while (cells.MoveNext()) {
                if (IsSharedStringCell(runtime, cells.Current)) {
                    positions[runtime.GenerateId(cells.Current)] = count;
                    count++;
                }
            }
            byDocument[rootId] = positions;
        }
        int position;
        return positions.TryGetValue(runtime.GenerateId(cell), out position) ? position : -1;
    }

    // The cell formats (cellXfs) of a content document as WriteStyleSheet numbers them: 0 the default, then
    // one per automatic cell style in document order (WriteCellStyleXf through ApplyAutomaticStyleXfTemplates), built once per
    // transformation and document.
    private static readonly ConditionalWeakTable<XmlQueryRuntime, Dictionary<string, Dictionary<string, int>>> cellFormatPositions =
        new ConditionalWeakTable<XmlQueryRuntime, Dictionary<string, Dictionary<string, int>>>();

    // The cellXfs index of a cell at the given column: its own format when it has several
    // paragraphs (multilines holds the generated ids of those cells, each followed by ";", whose
    // formats WriteMultiParagraphCellXfs writes after the cellFormats ones of the styles), its style's link format when it
    // holds a link (hyperlinkStyle lists those styles in the same way; WriteHyperlinkCellXfs writes their formats
    // after lh's), else that of its style (the merge style of a merged range, table:style-name,
    // or the default cell style of its column); 0 for a named or unknown style.
    private static int CellFormatIndex(XmlQueryRuntime runtime, XPathNavigator cell, double column, string mergeStyle, string multilines, string cellFormats, string hyperlinkStyle) {
        string id = string.Concat(";", runtime.GenerateId(cell), ";");
        if (XsltFunctions.Contains(";" + multilines, id)) {
            return (int)XsltConvert.ToDouble(cellFormats) + XsltFunctions.SubstringBefore(";" + multilines, id).Split(';').Length - 1;
        }
        string linkStyle = string.Concat(";", AttributeValue(runtime, cell, 33, 8), ";");
        DescendantIterator links = default(DescendantIterator);
        links.Create(cell, runtime.GetNameFilter(26), false);
        if (XsltFunctions.Contains(";" + hyperlinkStyle, linkStyle) && links.MoveNext()) {
            return (int)XsltConvert.ToDouble(cellFormats) + multilines.Split(';').Length - 1 + XsltFunctions.SubstringBefore(";" + hyperlinkStyle, linkStyle).Split(';').Length - 1;
        }
        Dictionary<string, Dictionary<string, int>> byDocument = cellFormatPositions.GetOrCreateValue(runtime);
        XPathNavigator root = cell.Clone();
        root.MoveToRoot();
        string rootId = runtime.GenerateId(root);
        Dictionary<string, int> positions;
        if (!byDocument.TryGetValue(rootId, out positions)) {
            positions = new Dictionary<string, int>();
            int count = 0;
            ElementContentIterator documents = default(ElementContentIterator), groups = default(ElementContentIterator), styles = default(ElementContentIterator);
            documents.Create(root, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                groups.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (groups.MoveNext()) {
                    styles.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (styles.MoveNext()) {
                        if (AttributeValue(runtime, styles.Current, 16, 15) == "table-cell") {
                            count++;
                            positions["style " + (AttributeValue(runtime, styles.Current, 10, 15) ?? "")] = count;
                        }
                    }
                }
            }
            byDocument[rootId] = positions;
        }
        int position;
        string styleName = string.IsNullOrEmpty(mergeStyle) ? AttributeValue(runtime, cell, 33, 8) : mergeStyle;
        if (styleName == null) {
            XPathNavigator table = OwnerTable(runtime, cell);
            if (table != null) {
                DescendantIterator columns = default(DescendantIterator);
                double last = 0d;
                columns.Create(table, runtime.GetNameFilter(42), false);
                while (styleName == null && columns.MoveNext()) {
                    last += RepeatCount(AttributeValue(runtime, columns.Current, 62, 8), 16384d, 256d);
                    if (column <= last) {
                        styleName = AttributeValue(runtime, columns.Current, 567, 8) ?? "";
                    }
                }
            }
        }
        return styleName != null && positions.TryGetValue("style " + styleName, out position) ? position : 0;
    }

    // Row height in points from the row's style (style:table-row-properties/@style:row-height),
    // or "" when the row has no such style.
    private static string RowHeightPoints(XmlQueryRuntime runtime, XPathNavigator row) {
        string styleName = AttributeValue(runtime, row, 33, 8);
        if (styleName == null) {
            return "";
        }
        foreach (XPathNavigator style in Index0_12(runtime, row, styleName)) {
            ElementContentIterator properties = default(ElementContentIterator);
            properties.Create(style, runtime.GetAtomizedName(135), runtime.GetAtomizedName(15));
            while (properties.MoveNext()) {
                string height = AttributeValue(runtime, properties.Current, 506, 15);
                if (height != null) {
                    double points = ConvertLength(height, "pt");
                    if (!double.IsNaN(points)) {
                        return XsltConvert.ToString(Math.Round(points, 2));
                    }
                }
            }
        }
        return "";
    }

    // Turns an ODF length ("2.5cm", "12pt", "1in", ...) into the given unit.
    private static double ConvertLength(string length, string unit) {
        if (length == null) {
            return double.NaN;
        }
        string text = length.Trim();
        int end = 0;
        while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || text[end] == '-' || text[end] == '+')) {
            end++;
        }
        double value = XsltConvert.ToDouble(text.Substring(0, end));
        if (double.IsNaN(value)) {
            return double.NaN;
        }
        string from = text.Substring(end).Trim().ToLowerInvariant();
        double inches;
        switch (from) {
            case "cm": inches = value / 2.54; break;
            case "mm": inches = value / 25.4; break;
            case "in": case "inch": inches = value; break;
            case "pt": inches = value / 72d; break;
            case "pc": inches = value / 6d; break;
            case "px": inches = value / 96d; break;
            case "twip": case "twips": inches = value / 1440d; break;
            case "": inches = value / 1440d; break;
            default: return double.NaN;
        }
        switch (unit) {
            case "twips": return Math.Round(inches * 1440d);
            case "cm": return inches * 2.54;
            case "mm": return inches * 25.4;
            case "in": case "inch": return inches;
            case "pt": case "point": return inches * 72d;
            case "px": case "pixel": return Math.Round(inches * 96d);
            case "emu": return Math.Round(inches * 914400d);
            case "eighths": return Math.Round(inches * 576d);
            default: return inches * 1440d;
        }
    }

    /// <summary>
    /// Writes a length (the text of the given nodes) converted into the unit named by unit,
    /// for example "1cm" with "twips" gives 567 (WriteLengthInTwips writes twips). A length that cannot be read
    /// in another unit writes nothing.
    /// </summary>
    private static void WriteConvertedLength(XmlQueryRuntime runtime, IList<XPathItem> length, XPathNavigator unit) {
        XmlQueryOutput output = runtime.Output;
        if (string.Equals(unit.Value, "twips")) {
            WriteLengthInTwips(runtime, XmlILStorageConverter.ItemsToNavigators(length));
            return;
        }
        double converted = ConvertLength(XsltConvert.ToString(length), unit.Value);
        if (!double.IsNaN(converted)) {
            output.WriteString(XsltConvert.ToString(converted));
        }
    }

    /// <summary>
    /// Row template of sheetData: writes this table-row (or, for a repeated row, hands it to CheckAndWriteRepeatedRow)
    /// and then goes on with the next row of the same table, the row number moved on by the
    /// repeat count.
    /// </summary>
    private static void WriteSheetDataRows(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator rowNumber, IList<XPathItem> cellNumber, IList<XPathItem> sheetId, XPathNavigator defaultRowHeight, XPathNavigator ColumnTagNum, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, XPathNavigator CheckRowHidden, XPathNavigator CheckIfDefaultBorder, XPathNavigator ignoreFilter, IList<XPathItem> tableId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, XPathNavigator pivotCells) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator current = row;
        double number = XsltConvert.ToDouble(rowNumber.Value);
        // Rows are walked in a loop rather than by recursion, so a long sheet does not nest deeply.
        while (current != null) {
            string repeated = AttributeValue(runtime, current, 60, 8);
            double repeat = RepeatCount(repeated, 1048576d, 65536d);
            XPathNavigator height = runtime.TextRtfConstruction(RowHeightPoints(runtime, current), CellStylesheetUri);
            if (repeated != null) {
                // CheckAndWriteRepeatedRow adds one to the row number it is given.
                CheckAndWriteRepeatedRow(runtime, current, height, AsSequence(pivotCells), CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, AsSequence(ignoreFilter), AsSequence(CheckIfDefaultBorder), AsSequence(CheckRowHidden), AsSequence(MergeCellStyle), AsSequence(MergeCell), AsSequence(ColumnTagNum), AsSequence(defaultRowHeight), cellNumber, AsSequence(runtime.TextRtfConstruction(XsltConvert.ToString(number - 1d), CellStylesheetUri)));
            }
            else {
                WriteRow(runtime, current, number, height, AsSequence(pivotCells), CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, AsSequence(ignoreFilter), AsSequence(CheckIfDefaultBorder), AsSequence(CheckRowHidden), AsSequence(MergeCellStyle), AsSequence(MergeCell), AsSequence(ColumnTagNum), AsSequence(defaultRowHeight), cellNumber);
            }
            number += repeat;
            current = NextRowOfTable(runtime, current);
        }
    }

    // The next table:table-row after this one in document order that belongs to the same table
    // (rows inside row groups and header rows count; rows of nested tables do not).
    private static XPathNavigator NextRowOfTable(XmlQueryRuntime runtime, XPathNavigator row) {
        XPathNavigator table = OwnerTable(runtime, row);
        XPathNavigator next = row.Clone();
        // Skip the row's own subtree first.
        while (!next.MoveToNext()) {
            if (!next.MoveToParent()) {
                return null;
            }
            if (table != null && next.IsSamePosition(table)) {
                return null;
            }
        }
        while (true) {
            if (next.NodeType == XPathNodeType.Element) {
                if (runtime.IsQNameEqual(next, 13, 8)) {
                    return next;
                }
                if ((runtime.IsQNameEqual(next, 520, 8) || runtime.IsQNameEqual(next, 521, 8) || runtime.IsQNameEqual(next, 522, 8)) && next.MoveToFirstChild()) {
                    continue;
                }
            }
            while (!next.MoveToNext()) {
                if (!next.MoveToParent() || (table != null && next.IsSamePosition(table))) {
                    return null;
                }
            }
        }
    }

    private static XPathNavigator OwnerTable(XmlQueryRuntime runtime, XPathNavigator node) {
        XPathNavigator table = node.Clone();
        while (table.MoveToParent()) {
            if (table.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(table, 9, 8)) {
                return table;
            }
        }
        return null;
    }

    // Writes one row element: r, the height when the row style gives one, then the attributes
    // and cells that WriteRowOutlineAttributes writes.
    private static void WriteRow(XmlQueryRuntime runtime, XPathNavigator row, double number, XPathNavigator height, IList<XPathItem> pivotCells, IList<XPathItem> CheckIfConditional, IList<XPathItem> cellStyles, IList<XPathItem> cellFormats, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> hyperlinkStyle, IList<XPathItem> multilines, IList<XPathItem> tableId, IList<XPathItem> ignoreFilter, IList<XPathItem> CheckIfDefaultBorder, IList<XPathItem> CheckRowHidden, IList<XPathItem> MergeCellStyle, IList<XPathItem> MergeCell, IList<XPathItem> TableColumnTagNum, IList<XPathItem> defaultRowHeight, IList<XPathItem> cellNumber) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "row", SpreadsheetMainNs);
        output.WriteStartAttribute("", "r", "");
        output.WriteString(XsltConvert.ToString(number));
        output.WriteEndAttribute();
        if (!string.Equals(height.Value, "")) {
            output.WriteStartAttribute("", "ht", "");
            output.WriteString(height.Value);
            output.WriteEndAttribute();
            output.WriteStartAttribute("", "customHeight", "");
            output.WriteString("1");
            output.WriteEndAttribute();
        }
        XPathNavigator empty = runtime.TextRtfConstruction("", CellStylesheetUri);
        WriteRowOutlineAttributes(runtime, row, runtime.TextRtfConstruction(XsltConvert.ToString(number), CellStylesheetUri), empty, empty, empty, empty, empty, height, pivotCells, CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, ignoreFilter, CheckIfDefaultBorder, CheckRowHidden, MergeCellStyle, MergeCell, TableColumnTagNum, defaultRowHeight, cellNumber, AsSequence(runtime.TextRtfConstruction(XsltConvert.ToString(number), CellStylesheetUri)));
        output.WriteEndElement();
    }

    // True when some cell of the row holds text or a value.
    private static bool RowHasContent(XmlQueryRuntime runtime, XPathNavigator row) {
        ContentIterator cells = default(ContentIterator);
        cells.Create(row);
        while (cells.MoveNext()) {
            XPathNavigator cell = cells.Current;
            if (cell.NodeType != XPathNodeType.Element) {
                continue;
            }
            ElementContentIterator texts = default(ElementContentIterator);
            texts.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
            if (texts.MoveNext() || AttributeValue(runtime, cell, 124, 1) != null) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes a repeated row once for each repeat: repeat is the row's whole repeat count,
    /// remaining how many of them are still to be written, rowNumber the number of the first.
    /// A repeated row with no cell content (the filler rows at the end of a sheet) writes
    /// nothing, so the filler does not become thousands of empty rows.
    /// </summary>
    private static void WriteRepeatedRow(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator repeat, XPathNavigator remaining, XPathNavigator rowNumber, XPathNavigator cellNumber, XPathNavigator height, XPathNavigator defaultRowHeight, XPathNavigator TableColumnTagNum, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, XPathNavigator CheckIfDefaultBorder, IList<XPathItem> ignoreFilter, XPathNavigator tableId, XPathNavigator multilines, XPathNavigator hyperlinkStyle, XPathNavigator contentFontsCount, XPathNavigator styleFontsCount, XPathNavigator cellFormats, XPathNavigator cellStyles, XPathNavigator CheckIfConditional, XPathNavigator pivotCells) {
        if (!RowHasContent(runtime, row)) {
            return;
        }
        double count = XsltConvert.ToDouble(remaining.Value);
        if (double.IsNaN(count)) {
            count = 1d;
        }
        double first = XsltConvert.ToDouble(rowNumber.Value);
        for (double i = 0; i < count; i++) {
            WriteRow(runtime, row, first + i, height, AsSequence(pivotCells), AsSequence(CheckIfConditional), AsSequence(cellStyles), AsSequence(cellFormats), AsSequence(styleFontsCount), AsSequence(contentFontsCount), AsSequence(hyperlinkStyle), AsSequence(multilines), AsSequence(tableId), ignoreFilter, AsSequence(CheckIfDefaultBorder), AsSequence(runtime.TextRtfConstruction("", CellStylesheetUri)), AsSequence(MergeCellStyle), AsSequence(MergeCell), AsSequence(TableColumnTagNum), AsSequence(defaultRowHeight), AsSequence(cellNumber));
        }
    }

    /// <summary>
    /// Cell mode of a row, applied to the row's first child: the first table-cell or covered
    /// cell from there goes to WriteCellAndNextCells at column colNumber + 1 with the row's settings (ignoreFilter
    /// is not one of them); WriteCellAndNextCells goes on with the following cells (ApplyWorksheetTemplatesWithSettings).
    /// </summary>
    private static void WriteRowCells(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, IList<XPathItem> rowNumber, IList<XPathItem> cellNumber, XPathNavigator TableColumnTagNum, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, IList<XPathItem> ignoreFilter, XPathNavigator multilines, XPathNavigator hyperlinkStyle, XPathNavigator contentFontsCount, XPathNavigator styleFontsCount, XPathNavigator cellFormats, XPathNavigator cellStyles, XPathNavigator CheckIfConditional, XPathNavigator pivotCells) {
        double column = XsltConvert.ToDouble(colNumber.Value);
        if (double.IsNaN(column)) {
            column = 0d;
        }
        XPathNavigator current = cell.Clone();
        do {
            if (current.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(current, 32, 8) || runtime.IsQNameEqual(current, 152, 8))) {
                WriteCellAndNextCells(runtime, current, AsSequence(runtime.TextRtfConstruction(XsltConvert.ToString(column + 1d), CellStylesheetUri)), rowNumber, cellNumber, AsSequence(TableColumnTagNum), AsSequence(MergeCell), AsSequence(MergeCellStyle), AsSequence(multilines), AsSequence(hyperlinkStyle), AsSequence(contentFontsCount), AsSequence(styleFontsCount), AsSequence(cellFormats), AsSequence(cellStyles), AsSequence(CheckIfConditional), AsSequence(pivotCells));
                return;
            }
        } while (current.MoveToNext());
    }

    // Writes a table-cell or covered cell for each column it covers after column: a cell with
    // content as WriteCell writes it, an empty one only where a merge covers it ("B1:style;" in
    // mergeCell for each cell of a merged range, with the style of the range's first cell).
    // Gives back its repeat count.
    private static double WriteTableCell(XmlQueryRuntime runtime, XPathNavigator cell, double column, string row, string mergeCell, string multilines, string cellFormats, string hyperlinkStyle) {
        double repeat = RepeatCount(AttributeValue(runtime, cell, 62, 8), 16384d, 256d);
        bool hasContent = runtime.IsQNameEqual(cell, 32, 8) && HasCellValue(runtime, cell);
        bool merged = XsltFunctions.Contains(mergeCell, string.Concat(row, ":"));
        for (double i = 1; (hasContent || merged) && i <= repeat && column + i <= 16384d; i++) {
            string reference = string.Concat(";", ColumnLetters(column + i), row, ":");
            string mergeStyle = XsltFunctions.Contains(";" + mergeCell, reference) ? XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(";" + mergeCell, reference), ";") : null;
            if (hasContent || mergeStyle != null) {
                WriteCell(runtime, cell, column + i, row, mergeStyle, multilines, cellFormats, hyperlinkStyle);
            }
        }
        return repeat;
    }

    private static bool HasCellValue(XmlQueryRuntime runtime, XPathNavigator cell) {
        if (AttributeValue(runtime, cell, 124, 1) != null) {
            return true;
        }
        ElementContentIterator texts = default(ElementContentIterator);
        texts.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        return texts.MoveNext();
    }

    // Writes <c r="B3" [s="format"] [t="s|b|str"]><v>value</v></c> for one cell; a cell without
    // a value in a merged range (mergeStyle not null) as <c r="B3" s="format"/> when it has a
    // format.
    private static void WriteCell(XmlQueryRuntime runtime, XPathNavigator cell, double column, string row, string mergeStyle, string multilines, string cellFormats, string hyperlinkStyle) {
        XmlQueryOutput output = runtime.Output;
        string valueType = AttributeValue(runtime, cell, 124, 1);
        string type = null;
        string value = null;
        switch (valueType) {
            case "float":
            case "percentage":
            case "currency":
                value = AttributeValue(runtime, cell, 500, 1);
                break;
            case "date":
                value = DateSerial(AttributeValue(runtime, cell, 501, 1));
                break;
            case "time":
                value = TimeSerial(AttributeValue(runtime, cell, 502, 1));
                break;
            case "boolean":
                string flag = AttributeValue(runtime, cell, 503, 1);
                type = "b";
                value = (flag == "true" || flag == "1") ? "1" : "0";
                break;
        }
        if (value == null) {
            int position = SharedStringPosition(runtime, cell);
            if (position >= 0) {
                type = "s";
                value = position.ToString(CultureInfo.InvariantCulture);
            }
            else {
                ElementContentIterator texts = default(ElementContentIterator);
                texts.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                if (texts.MoveNext()) {
                    double number = XsltConvert.ToDouble(texts.Current.Value);
                    if (double.IsNaN(number)) {
                        type = "str";
                        value = texts.Current.Value;
                    }
                    else {
                        value = XsltConvert.ToString(number);
                    }
                }
            }
        }
        int format = CellFormatIndex(runtime, cell, column, mergeStyle, multilines, cellFormats, hyperlinkStyle);
        if (value == null && (mergeStyle == null || format == 0)) {
            return;
        }
        output.WriteStartElement("", "c", SpreadsheetMainNs);
        output.WriteStartAttribute("", "r", "");
        output.WriteString(ColumnLetters(column) + row);
        output.WriteEndAttribute();
        if (format > 0) {
            output.WriteStartAttribute("", "s", "");
            output.WriteString(format.ToString(CultureInfo.InvariantCulture));
            output.WriteEndAttribute();
        }
        if (type != null) {
            output.WriteStartAttribute("", "t", "");
            output.WriteString(type);
            output.WriteEndAttribute();
        }
        // A formula goes with its last value; the sheet's own name is left off its references.
        string formula = AttributeValue(runtime, cell, 586, 8);
        if (formula != null) {
            int colon = formula.IndexOf(':');
            if (colon > 0 && colon < formula.IndexOf('=')) {
                formula = formula.Substring(colon + 1);
            }
            XPathNavigator table = OwnerTable(runtime, cell);
            string translated = TranslateFormula(formula, table == null ? "" : AttributeValue(runtime, table, 10, 8) ?? "");
            if (translated.Length > 0 && translated.IndexOf('[') < 0) {
                output.WriteStartElement("", "f", SpreadsheetMainNs);
                output.WriteString(translated);
                output.WriteEndElement();
            }
        }
        if (value != null) {
            output.WriteStartElement("", "v", SpreadsheetMainNs);
            output.WriteString(value);
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // office:date-value ("2024-01-15" or "2024-01-15T10:30:00") as a day serial from 1899-12-30.
    private static string DateSerial(string date) {
        DateTime parsed;
        if (date == null || !DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces | DateTimeStyles.AssumeLocal, out parsed)) {
            return null;
        }
        double serial = (parsed - new DateTime(1899, 12, 30)).TotalDays;
        return XsltConvert.ToString(serial);
    }

    // office:time-value ("PT10H30M00S") as a fraction of a day.
    private static string TimeSerial(string time) {
        if (time == null) {
            return null;
        }
        try {
            return XsltConvert.ToString(XmlConvert.ToTimeSpan(time.Trim()).TotalDays);
        }
        catch (FormatException) {
            return null;
        }
    }

    private const string NumberStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/number.xsl";

    /// <summary>
    /// Format-code mode for the parts of a date or time style: each number:* child becomes its
    /// spreadsheet code (year yy/yyyy, month m..mmmm, day, weekday, hours, minutes, seconds,
    /// AM/PM), number:text becomes quoted literal text, anything else is walked by the
    /// built-in rule.
    /// </summary>
    private static void WriteDateTimePartCode(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 507, 27)) { WriteYearCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 508, 27)) { WriteMonthCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 509, 27)) { WriteWeekdayCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 510, 27)) { WriteDayCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 511, 27)) { WriteHoursCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 512, 27)) { WriteMinutesCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 514, 27)) { WriteAmPmCode(runtime); return; }
            if (runtime.IsQNameEqual(node, 513, 27)) { WriteSecondsCode(runtime, node); return; }
            if (runtime.IsQNameEqual(node, 515, 27)) {
                string text = node.Value;
                if (text.Length > 0) {
                    // Separators that the target format reads literally are written as they are;
                    // other text is quoted.
                    if (text.Trim(' ', '/', '-', ':', '.', ',').Length == 0) {
                        output.WriteString(text);
                    }
                    else {
                        output.WriteString("\"" + text.Replace("\"", "") + "\"");
                    }
                }
                return;
            }
        }
        // Other elements are walked for their parts; loose text (indentation between the parts)
        // is not part of the code and is dropped.
        if ((1 << (int)node.NodeType & 508) == 0) {
            ContentIterator children = default(ContentIterator);
            children.Create(node);
            while (children.MoveNext()) {
                WriteDateTimePartCode(runtime, children.Current);
            }
        }
    }

    /// <summary>
    /// numFmt mode for the styles of one kind: writes the numFmt of this style with numId (a
    /// date or time style from its parts through WriteDateTimePartCode, a number, percentage or text style from its
    /// code and those of its style:map targets), then goes on with the next sibling of the same
    /// kind and numId + 1. Currency styles go to WriteCurrencyNumberFormat, which walks the following currency styles
    /// itself (WriteNextCurrencyPartFormat, WriteNextCurrencyFormat), joining a P0/P1/P2 part to the style that follows it.
    /// </summary>
    private static void WriteNumberFormatsOfKind(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator numId, string format) {
        XPathNavigator current = node;
        double id = XsltConvert.ToDouble(numId.Value);
        while (current != null) {
            XPathNavigator idText = runtime.TextRtfConstruction(XsltConvert.ToString(id), NumberStylesheetUri);
            if (runtime.IsQNameEqual(current, 36, 27)) {
                WriteCurrencyNumberFormat(runtime, current, AsSequence(idText), AsSequence(runtime.TextRtfConstruction(format, NumberStylesheetUri)), AsSequence(runtime.TextRtfConstruction("", NumberStylesheetUri)));
                return;
            }
            if (runtime.IsQNameEqual(current, 37, 27) || runtime.IsQNameEqual(current, 38, 27)) {
                WriteDateTimeFormat(runtime, current, idText.Value, format);
            }
            else {
                WriteNumberFormat(runtime, current, idText.Value, string.Concat(format, MappedFormatCodes(runtime, current)));
            }
            id += 1d;
            XPathNavigator next = current.Clone();
            bool found = false;
            while (next.MoveToNext(XPathNodeType.Element)) {
                if (next.LocalName == current.LocalName && next.NamespaceURI == current.NamespaceURI) {
                    found = true;
                    break;
                }
            }
            current = found ? next : null;
        }
    }

    private static void WriteDateTimeFormat(XmlQueryRuntime runtime, XPathNavigator style, string numId, string format) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "numFmt", SpreadsheetMainNs);
        output.WriteStartAttribute("", "numFmtId", "");
        output.WriteString(numId);
        output.WriteEndAttribute();
        runtime.StartRtfConstruction(NumberStylesheetUri, out output);
        ContentIterator parts = default(ContentIterator);
        parts.Create(style);
        while (parts.MoveNext()) {
            WriteDateTimePartCode(runtime, parts.Current);
        }
        string code = runtime.EndRtfConstruction(out output).Value;
        output.WriteStartAttribute("", "formatCode", "");
        output.WriteString(string.Concat(format, code));
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    // A number, percentage or text style's numFmt: numId, and its code (WriteNumberFormatCode) after format.
    private static void WriteNumberFormat(XmlQueryRuntime runtime, XPathNavigator style, string numId, string format) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction(NumberStylesheetUri, out output);
        WriteNumberFormatCode(runtime, style, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
        string code = runtime.EndRtfConstruction(out output).Value;
        output.WriteStartElement("", "numFmt", SpreadsheetMainNs);
        output.WriteStartAttribute("", "numFmtId", "");
        output.WriteString(numId);
        output.WriteEndAttribute();
        output.WriteStartAttribute("", "formatCode", "");
        output.WriteString(string.Concat(format, code));
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    // The codes of the styles that a style's style:map children apply (style:apply-style-name,
    // looked up among the style's siblings), each followed by ";": the sections before the
    // style's own code ("0.00;-0.00" for a style whose map applies "0.00" to values >= 0).
    private static string MappedFormatCodes(XmlQueryRuntime runtime, XPathNavigator style) {
        XmlQueryOutput output = runtime.Output;
        string codes = "";
        ElementContentIterator maps = default(ElementContentIterator);
        maps.Create(style, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
        while (maps.MoveNext()) {
            string target = AttributeValue(runtime, maps.Current, 155, 15);
            XPathNavigator sibling = style.Clone();
            if (target == null || !sibling.MoveToParent() || !sibling.MoveToFirstChild()) {
                continue;
            }
            do {
                if (sibling.NodeType == XPathNodeType.Element && string.Equals(AttributeValue(runtime, sibling, 10, 15), target)) {
                    runtime.StartRtfConstruction(NumberStylesheetUri, out output);
                    WriteNumberFormatCode(runtime, sibling, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                    codes = string.Concat(codes, runtime.EndRtfConstruction(out output).Value, ";");
                    break;
                }
            } while (sibling.MoveToNext());
        }
        return codes;
    }

    /// <summary>
    /// The next step of a P0/P1/P2 currency part: the following currency style goes through WriteCurrencyNumberFormat
    /// with numId, formatCode (the part's code and ";") written before its own code when it is
    /// the style the part belongs to (styleName).
    /// </summary>
    private static void WriteNextCurrencyPartFormat(XmlQueryRuntime runtime, XPathNavigator map, XPathNavigator numId, XPathNavigator formatCode, XPathNavigator styleName) {
        WriteCurrencyNumberFormat(runtime, map, AsSequence(numId), AsSequence(formatCode), AsSequence(styleName));
    }

    /// <summary>
    /// The next step after a currency style's numFmt: the following currency style goes through
    /// WriteCurrencyNumberFormat with numId (the previous id + 1) and format.
    /// </summary>
    private static void WriteNextCurrencyFormat(XmlQueryRuntime runtime, XPathNavigator map, XPathNavigator numId, XPathNavigator format, string styleName) {
        WriteCurrencyNumberFormat(runtime, map, AsSequence(numId), AsSequence(format), AsSequence(runtime.TextRtfConstruction(styleName, NumberStylesheetUri)));
    }

    /// <summary>
    /// The chart number-format mode of ApplyChartNumberFormatTemplates with no parameters (built-in recursion): the same rules
    /// with an empty style, empty key and sequence 0.
    /// </summary>
    private static void ApplyDefaultChartNumberFormatTemplates(XmlQueryRuntime runtime, XPathNavigator input) {
        ApplyChartNumberFormatTemplates(runtime, input, runtime.TextRtfConstruction("", NumberStylesheetUri), "", 0d);
    }

    /// <summary>
    /// The mode of ApplyHyperlinkTextPropertyTemplates with no parameter (built-in recursion): the same rules with an empty param.
    /// </summary>
    private static void abd(XmlQueryRuntime runtime, XPathNavigator node) {
        ApplyHyperlinkTextPropertyTemplates(runtime, node, runtime.TextRtfConstruction("", NumberStylesheetUri));
    }

    private const string WorksheetsStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";

    /// <summary>
    /// Writes one font element from a style's text-properties: bold, italic, strike, underline,
    /// size, colour and font name. A hyperlink style without its own colour or underline gets
    /// the usual blue underlined link font.
    /// </summary>
    private static void WriteFontOfTextProperties(XmlQueryRuntime runtime, XPathNavigator textProperties, IList<XPathItem> parentCellStyleName, IList<XPathItem> defaultCellStyleName, IList<XPathItem> hyperlinkExist) {
        XmlQueryOutput output = runtime.Output;
        bool hyperlink = string.Equals(XsltConvert.ToString(hyperlinkExist), "true");
        output.WriteStartElement("", "font", SpreadsheetMainNs);
        string weight = AttributeValue(runtime, textProperties, 529, 93);
        if (weight == "bold" || XsltConvert.ToDouble(weight ?? "") >= 600) {
            output.WriteStartElement("", "b", SpreadsheetMainNs);
            output.WriteEndElement();
        }
        if (AttributeValue(runtime, textProperties, 531, 93) == "italic" || AttributeValue(runtime, textProperties, 531, 93) == "oblique") {
            output.WriteStartElement("", "i", SpreadsheetMainNs);
            output.WriteEndElement();
        }
        string strike = AttributeValue(runtime, textProperties, 536, 15);
        if (strike != null && strike != "none") {
            output.WriteStartElement("", "strike", SpreadsheetMainNs);
            output.WriteEndElement();
        }
        string underline = AttributeValue(runtime, textProperties, 535, 15);
        if ((underline != null && underline != "none") || (hyperlink && underline == null)) {
            output.WriteStartElement("", "u", SpreadsheetMainNs);
            output.WriteEndElement();
        }
        double size = ConvertLength(AttributeValue(runtime, textProperties, 532, 93), "pt");
        if (!double.IsNaN(size)) {
            output.WriteStartElement("", "sz", SpreadsheetMainNs);
            output.WriteStartAttribute("", "val", "");
            output.WriteString(XsltConvert.ToString(Math.Round(size, 2)));
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        string color = AttributeValue(runtime, textProperties, 533, 93);
        if (color == null && hyperlink) {
            color = "#0000FF";
        }
        if (color != null && color.StartsWith("#") && color.Length == 7) {
            output.WriteStartElement("", "color", SpreadsheetMainNs);
            output.WriteStartAttribute("", "rgb", "");
            output.WriteString("FF" + color.Substring(1).ToUpperInvariant());
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        string name = AttributeValue(runtime, textProperties, 534, 15);
        if (name != null) {
            output.WriteStartElement("", "name", SpreadsheetMainNs);
            output.WriteStartAttribute("", "val", "");
            output.WriteString(name.Trim('\''));
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // Sheet name, then range, of an ODF range address: "'My sheet'.$A$1:.$D$9" -> My sheet, A1:D9.
    private static string RangeSheet(string address) {
        string first = address.Split(':')[0].Trim();
        int dot = first.LastIndexOf('.');
        if (dot < 0) {
            return "";
        }
        return first.Substring(0, dot).Replace("$", "").Trim('\'');
    }

    private static string RangeCells(string address) {
        string[] ends = address.Split(':');
        string result = "";
        for (int i = 0; i < ends.Length; i++) {
            string end = ends[i].Trim();
            int dot = end.LastIndexOf('.');
            if (dot >= 0) {
                end = end.Substring(dot + 1);
            }
            result += (i > 0 ? ":" : "") + end.Replace("$", "");
        }
        return result;
    }

    // Letters of a cell reference to a column number: "AB12" -> 28.
    private static double ColumnNumberOf(string cell) {
        double number = 0;
        foreach (char c in cell.ToUpperInvariant()) {
            if (c < 'A' || c > 'Z') {
                break;
            }
            number = number * 26 + (c - 'A' + 1);
        }
        return number;
    }

    private static string RowPartOf(string cell) {
        int i = 0;
        while (i < cell.Length && char.IsLetter(cell[i])) {
            i++;
        }
        return cell.Substring(i);
    }

    // The database ranges of the document (office:spreadsheet/table:database-ranges/*) whose
    // target range lies on the named sheet.
    private static List<XPathNavigator> DatabaseRangesOfTable(XmlQueryRuntime runtime, XPathNavigator anyNode, string tableName) {
        List<XPathNavigator> ranges = new List<XPathNavigator>();
        XPathNavigator root = anyNode.Clone();
        root.MoveToRoot();
        ElementContentIterator documents = default(ElementContentIterator), bodies = default(ElementContentIterator), sheets = default(ElementContentIterator), groups = default(ElementContentIterator), items = default(ElementContentIterator);
        documents.Create(root, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (bodies.MoveNext()) {
                sheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (sheets.MoveNext()) {
                    groups.Create(sheets.Current, runtime.GetAtomizedName(524), runtime.GetAtomizedName(8));
                    while (groups.MoveNext()) {
                        items.Create(groups.Current, runtime.GetAtomizedName(525), runtime.GetAtomizedName(8));
                        while (items.MoveNext()) {
                            string address = AttributeValue(runtime, items.Current, 79, 8);
                            if (address != null && string.Equals(RangeSheet(address), tableName)) {
                                ranges.Add(items.Current.Clone());
                            }
                        }
                    }
                }
            }
        }
        return ranges;
    }

    /// <summary>
    /// autoFilter of a sheet, from the first database range on it that has a filter (or shows
    /// filter buttons): conditions directly under the filter go to WriteConditionAutoFilter, an OR group to WriteOrGroupAutoFilter, an AND
    /// group to WriteAndGroupAutoFilter. In "check" mode nothing is written except "true" when the filter nests
    /// groups, which the sheet's filter cannot hold, so that the caller drops it.
    /// </summary>
    private static void WriteAutoFilter(XmlQueryRuntime runtime, XPathNavigator table, IList<XPathItem> tableName, IList<XPathItem> mode) {
        XmlQueryOutput output = runtime.Output;
        bool check = string.Equals(XsltConvert.ToString(mode), "check");
        foreach (XPathNavigator range in DatabaseRangesOfTable(runtime, table, XsltConvert.ToString(tableName))) {
            ElementContentIterator filters = default(ElementContentIterator);
            filters.Create(range, runtime.GetAtomizedName(77), runtime.GetAtomizedName(8));
            bool hasFilter = filters.MoveNext();
            if (!hasFilter && AttributeValue(runtime, range, 528, 8) != "true") {
                continue;
            }
            bool hasOr = false, hasAnd = false, nested = false;
            if (hasFilter) {
                ElementContentIterator groups = default(ElementContentIterator), inner = default(ElementContentIterator);
                groups.Create(filters.Current, runtime.GetAtomizedName(81), runtime.GetAtomizedName(8));
                while (groups.MoveNext()) {
                    hasOr = true;
                    inner.Create(groups.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(8));
                    nested |= inner.MoveNext();
                }
                groups.Create(filters.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(8));
                while (groups.MoveNext()) {
                    hasAnd = true;
                    inner.Create(groups.Current, runtime.GetAtomizedName(81), runtime.GetAtomizedName(8));
                    nested |= inner.MoveNext();
                }
            }
            if (check) {
                if (nested) {
                    output.WriteString("true");
                }
            }
            else if (hasOr) {
                WriteOrGroupAutoFilter(runtime, range);
            }
            else if (hasAnd) {
                WriteAndGroupAutoFilter(runtime, range);
            }
            else {
                WriteConditionAutoFilter(runtime, range);
            }
            // A sheet holds one autoFilter.
            return;
        }
    }

    /// <summary>
    /// sortState of a database range: its ref, then one sortCondition per table:sort-by, over the
    /// column that the field number names (counted from the range's first column).
    /// </summary>
    private static void WriteSortState(XmlQueryRuntime runtime, XPathNavigator range) {
        XmlQueryOutput output = runtime.Output;
        string cells = RangeCells(AttributeValue(runtime, range, 79, 8) ?? "");
        string[] ends = cells.Split(':');
        string start = ends[0];
        string end = ends.Length > 1 ? ends[1] : ends[0];
        double firstColumn = ColumnNumberOf(start);
        string firstRow = RowPartOf(start);
        string lastRow = RowPartOf(end);
        ElementContentIterator sorts = default(ElementContentIterator), keys = default(ElementContentIterator);
        sorts.Create(range, runtime.GetAtomizedName(86), runtime.GetAtomizedName(8));
        if (!sorts.MoveNext()) {
            return;
        }
        output.WriteStartElement("", "sortState", SpreadsheetMainNs);
        output.WriteStartAttribute("", "ref", "");
        output.WriteString(cells);
        output.WriteEndAttribute();
        keys.Create(sorts.Current, runtime.GetAtomizedName(526), runtime.GetAtomizedName(8));
        while (keys.MoveNext()) {
            double field = XsltConvert.ToDouble(AttributeValue(runtime, keys.Current, 83, 8) ?? "0");
            if (double.IsNaN(field)) {
                field = 0;
            }
            string column = ColumnLetters(firstColumn + field);
            output.WriteStartElement("", "sortCondition", SpreadsheetMainNs);
            if (AttributeValue(runtime, keys.Current, 527, 8) == "descending") {
                output.WriteStartAttribute("", "descending", "");
                output.WriteString("1");
                output.WriteEndAttribute();
            }
            output.WriteStartAttribute("", "ref", "");
            output.WriteString(column + firstRow + ":" + column + lastRow);
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// sortState of a sheet whose database range is sorted but has no filter (a filtered range
    /// carries its sortState inside autoFilter).
    /// </summary>
    private static void WriteUnfilteredSortState(XmlQueryRuntime runtime, XPathNavigator table, XPathNavigator tableName) {
        foreach (XPathNavigator range in DatabaseRangesOfTable(runtime, table, tableName.Value)) {
            ElementContentIterator filters = default(ElementContentIterator), sorts = default(ElementContentIterator);
            filters.Create(range, runtime.GetAtomizedName(77), runtime.GetAtomizedName(8));
            sorts.Create(range, runtime.GetAtomizedName(86), runtime.GetAtomizedName(8));
            if (!filters.MoveNext() && AttributeValue(runtime, range, 528, 8) != "true" && sorts.MoveNext()) {
                WriteSortState(runtime, range);
                return;
            }
        }
    }

    /// <summary>
    /// Reports what of the table the sheet cannot keep: a linked table (table:table-source) or a
    /// DDE source loses its link and keeps only the values.
    /// </summary>
    private static void ReportLinkedTableSources(XmlQueryRuntime runtime, XPathNavigator table) {
        ElementContentIterator children = default(ElementContentIterator);
        children.Create(table, runtime.GetAtomizedName(537), runtime.GetAtomizedName(8));
        if (children.MoveNext()) {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.LinkedTable", WorksheetsStylesheetUri)));
        }
        children.Create(table, runtime.GetAtomizedName(538), runtime.GetAtomizedName(1));
        if (children.MoveNext()) {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.DdeSource", WorksheetsStylesheetUri)));
        }
    }

    /// <summary>
    /// dataRef entries of one consolidation: one per source range (the source attribute holds
    /// them separated by spaces), each with its ref and sheet.
    /// </summary>
    private static void WriteConsolidationDataRefs(XmlQueryRuntime runtime, XPathNavigator source, IList<XPathItem> target) {
        XmlQueryOutput output = runtime.Output;
        foreach (string address in source.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
            output.WriteStartElement("", "dataRef", SpreadsheetMainNs);
            output.WriteStartAttribute("", "ref", "");
            output.WriteString(RangeCells(address));
            output.WriteEndAttribute();
            string sheet = RangeSheet(address);
            if (sheet.Length > 0) {
                output.WriteStartAttribute("", "sheet", "");
                output.WriteString(sheet);
                output.WriteEndAttribute();
            }
            output.WriteEndElement();
        }
    }

    // One side of a cell border from an ODF border value ("0.06pt solid #000000"): an element
    // with style and, when given, colour; "none" or no value gives an empty side.
    private static void WriteBorderSide(XmlQueryOutput output, string side, string border) {
        output.WriteStartElement("", side, SpreadsheetMainNs);
        if (border != null && border != "none" && border.Trim().Length > 0) {
            string[] parts = border.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double width = double.NaN;
            string lineStyle = "solid";
            string color = null;
            foreach (string part in parts) {
                if (part.StartsWith("#")) {
                    color = part;
                }
                else if (char.IsDigit(part[0]) || part[0] == '.') {
                    width = ConvertLength(part, "pt");
                }
                else {
                    lineStyle = part;
                }
            }
            string style;
            if (lineStyle == "double") {
                style = "double";
            }
            else if (lineStyle == "dotted") {
                style = "dotted";
            }
            else if (lineStyle == "dashed") {
                style = double.IsNaN(width) || width < 1.5 ? "dashed" : "mediumDashed";
            }
            else if (lineStyle == "none" || lineStyle == "hidden") {
                style = null;
            }
            else if (double.IsNaN(width) || width < 1.5) {
                style = "thin";
            }
            else if (width < 3) {
                style = "medium";
            }
            else {
                style = "thick";
            }
            if (style != null) {
                output.WriteStartAttribute("", "style", "");
                output.WriteString(style);
                output.WriteEndAttribute();
                if (color != null && color.Length == 7) {
                    output.WriteStartElement("", "color", SpreadsheetMainNs);
                    output.WriteStartAttribute("", "rgb", "");
                    output.WriteString("FF" + color.Substring(1).ToUpperInvariant());
                    output.WriteEndAttribute();
                    output.WriteEndElement();
                }
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// One border element from a style's table-cell-properties: fo:border for every side, or the
    /// fo:border-left/right/top/bottom sides, then an empty diagonal.
    /// </summary>
    private static void WriteCellBorder(XmlQueryRuntime runtime, XPathNavigator properties) {
        XmlQueryOutput output = runtime.Output;
        string all = AttributeValue(runtime, properties, 539, 93);
        output.WriteStartElement("", "border", SpreadsheetMainNs);
        WriteBorderSide(output, "left", AttributeValue(runtime, properties, 540, 93) ?? all);
        WriteBorderSide(output, "right", AttributeValue(runtime, properties, 541, 93) ?? all);
        WriteBorderSide(output, "top", AttributeValue(runtime, properties, 542, 93) ?? all);
        WriteBorderSide(output, "bottom", AttributeValue(runtime, properties, 543, 93) ?? all);
        output.WriteStartElement("", "diagonal", SpreadsheetMainNs);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // The master page of the styles document with the given name.
    private static XPathNavigator FindMasterPage(XmlQueryRuntime runtime, XPathNavigator stylesDocument, string name) {
        ElementContentIterator sections = default(ElementContentIterator), pages = default(ElementContentIterator);
        sections.Create(stylesDocument, runtime.GetAtomizedName(96), runtime.GetAtomizedName(1));
        while (sections.MoveNext()) {
            pages.Create(sections.Current, runtime.GetAtomizedName(97), runtime.GetAtomizedName(15));
            while (pages.MoveNext()) {
                if (string.Equals(AttributeValue(runtime, pages.Current, 10, 15), name)) {
                    return pages.Current.Clone();
                }
            }
        }
        return null;
    }

    // Header/footer text of one region or paragraph, with page fields as codes (&P, &N, &A,
    // &D, &T, &F) and a literal "&" doubled.
    private static void AppendHeaderFooterText(XmlQueryRuntime runtime, XPathNavigator node, System.Text.StringBuilder text) {
        ContentIterator children = default(ContentIterator);
        children.Create(node);
        bool firstParagraph = true;
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            if (child.NodeType == XPathNodeType.Text || child.NodeType == XPathNodeType.SignificantWhitespace || child.NodeType == XPathNodeType.Whitespace) {
                text.Append(child.Value.Replace("&", "&&"));
            }
            else if (child.NodeType == XPathNodeType.Element) {
                if (runtime.IsQNameEqual(child, 63, 41)) {
                    if (!firstParagraph) {
                        text.Append('\n');
                    }
                    firstParagraph = false;
                    AppendHeaderFooterText(runtime, child, text);
                }
                else if (runtime.IsQNameEqual(child, 547, 41)) { text.Append("&P"); }
                else if (runtime.IsQNameEqual(child, 548, 41)) { text.Append("&N"); }
                else if (runtime.IsQNameEqual(child, 549, 41)) { text.Append("&A"); }
                else if (runtime.IsQNameEqual(child, 550, 41)) { text.Append("&D"); }
                else if (runtime.IsQNameEqual(child, 551, 41)) { text.Append("&T"); }
                else if (runtime.IsQNameEqual(child, 552, 41)) { text.Append("&F"); }
                else if (runtime.IsQNameEqual(child, 553, 41)) { text.Append("&F"); }
                else if (runtime.IsQNameEqual(child, 559, 41)) { text.Append(' '); }
                else if (runtime.IsQNameEqual(child, 560, 41)) { text.Append(' '); }
                else { AppendHeaderFooterText(runtime, child, text); }
            }
        }
    }

    // Writes oddHeader/oddFooter (element) from a style:header or style:footer of the master
    // page: its left, center and right regions as &L, &C, &R, or its paragraphs as &C.
    private static void WriteHeaderFooterPart(XmlQueryRuntime runtime, XPathNavigator stylesDocument, XPathNavigator masterPage, int part, string element) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator page = FindMasterPage(runtime, stylesDocument, masterPage.Value);
        if (page == null) {
            return;
        }
        ElementContentIterator parts = default(ElementContentIterator);
        parts.Create(page, runtime.GetAtomizedName(part), runtime.GetAtomizedName(15));
        if (!parts.MoveNext() || AttributeValue(runtime, parts.Current, 99, 15) == "false") {
            return;
        }
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        int[] regions = { 544, 545, 546 };
        string[] codes = { "&L", "&C", "&R" };
        bool hasRegion = false;
        for (int i = 0; i < regions.Length; i++) {
            ElementContentIterator region = default(ElementContentIterator);
            region.Create(parts.Current, runtime.GetAtomizedName(regions[i]), runtime.GetAtomizedName(15));
            if (region.MoveNext()) {
                hasRegion = true;
                text.Append(codes[i]);
                AppendHeaderFooterText(runtime, region.Current, text);
            }
        }
        if (!hasRegion) {
            text.Append("&C");
            AppendHeaderFooterText(runtime, parts.Current, text);
        }
        if (text.Length <= 2 && !hasRegion) {
            return;
        }
        output.WriteStartElement("", element, SpreadsheetMainNs);
        output.WriteString(text.ToString());
        output.WriteEndElement();
    }

    /// <summary>oddHeader of the sheet, from the header of its master page.</summary>
    private static void WriteOddHeader(XmlQueryRuntime runtime, XPathNavigator stylesDocument, XPathNavigator masterPage) {
        WriteHeaderFooterPart(runtime, stylesDocument, masterPage, 98, "oddHeader");
    }

    /// <summary>oddFooter of the sheet, from the footer of its master page.</summary>
    private static void WriteOddFooter(XmlQueryRuntime runtime, XPathNavigator stylesDocument, XPathNavigator masterPage) {
        WriteHeaderFooterPart(runtime, stylesDocument, masterPage, 100, "oddFooter");
    }

    /// <summary>
    /// The number of user-defined properties (meta:user-defined) in meta.xml, as a text fragment;
    /// "0" when meta.xml is missing.
    /// </summary>
    private static XPathNavigator CustomPropertyCount(XmlQueryRuntime runtime) {
        int count = 0;
        XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        if (meta != null) {
            ElementContentIterator documents = default(ElementContentIterator), sections = default(ElementContentIterator), properties = default(ElementContentIterator);
            documents.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                sections.Create(documents.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (sections.MoveNext()) {
                    properties.Create(sections.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
                    while (properties.MoveNext()) {
                        count++;
                    }
                }
            }
        }
        return runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(count)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
    }

    /// <summary>headerFooter of the sheet for its master page.</summary>
    private static void WriteSheetHeaderFooter(XmlQueryRuntime runtime, XPathNavigator masterPage) {
        WriteHeaderFooter(runtime, masterPage);
    }

    /// <summary>
    /// printOptions, pageMargins and pageSetup of the sheet, from the page layout named by
    /// pageStyle (style:page-layout in styles.xml, its page-layout-properties).
    /// </summary>
    private static void WritePrintAndPageSetup(XmlQueryRuntime runtime, XPathNavigator pageStyle) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", WorksheetsStylesheetUri);
        if (styles == null) {
            return;
        }
        ElementContentIterator properties = default(ElementContentIterator);
        foreach (XPathNavigator layout in FindPageLayoutsByName(runtime, styles, pageStyle.Value)) {
            properties.Create(layout, runtime.GetAtomizedName(556), runtime.GetAtomizedName(15));
            if (!properties.MoveNext()) {
                return;
            }
            XPathNavigator layoutProperties = properties.Current.Clone();
            string print = AttributeValue(runtime, layoutProperties, 557, 15) ?? "";
            string centering = AttributeValue(runtime, layoutProperties, 558, 15) ?? "";
            bool grid = XsltFunctions.Contains(print, "grid");
            bool headings = XsltFunctions.Contains(print, "headers");
            bool horizontal = centering == "horizontal" || centering == "both";
            bool vertical = centering == "vertical" || centering == "both";
            if (grid || headings || horizontal || vertical) {
                output.WriteStartElement("", "printOptions", SpreadsheetMainNs);
                if (horizontal) { output.WriteStartAttribute("", "horizontalCentered", ""); output.WriteString("1"); output.WriteEndAttribute(); }
                if (vertical) { output.WriteStartAttribute("", "verticalCentered", ""); output.WriteString("1"); output.WriteEndAttribute(); }
                if (headings) { output.WriteStartAttribute("", "headings", ""); output.WriteString("1"); output.WriteEndAttribute(); }
                if (grid) { output.WriteStartAttribute("", "gridLines", ""); output.WriteString("1"); output.WriteEndAttribute(); }
                output.WriteEndElement();
            }
            WritePageMargins(runtime, layoutProperties, pageStyle);
            WritePageSetup(runtime, layoutProperties, pageStyle);
            return;
        }
    }

    /// <summary>
    /// Writes the paperSize number for a page of the given height and width (in unit, "cm" or
    /// "in"), either orientation: Letter 1, Tabloid 3, Legal 5, Executive 7, A3 8, A4 9, A5 11,
    /// B4 12, B5 13; other sizes give A4.
    /// </summary>
    private static void WritePaperSize(XmlQueryRuntime runtime, XPathNavigator height, XPathNavigator width, XPathNavigator unit) {
        XmlQueryOutput output = runtime.Output;
        double h = XsltConvert.ToDouble(height.Value);
        double w = XsltConvert.ToDouble(width.Value);
        if (string.Equals(unit.Value, "in")) {
            h *= 2.54;
            w *= 2.54;
        }
        double longSide = Math.Max(h, w), shortSide = Math.Min(h, w);
        double[,] sizes = { { 27.94, 21.59, 1 }, { 43.18, 27.94, 3 }, { 35.56, 21.59, 5 }, { 26.67, 18.415, 7 }, { 42.0, 29.7, 8 }, { 29.7, 21.0, 9 }, { 21.0, 14.8, 11 }, { 36.4, 25.7, 12 }, { 25.7, 18.2, 13 } };
        string paper = "9";
        for (int i = 0; i < sizes.GetLength(0); i++) {
            if (Math.Abs(longSide - sizes[i, 0]) < 0.3 && Math.Abs(shortSide - sizes[i, 1]) < 0.3) {
                paper = XsltConvert.ToString(sizes[i, 2]);
                break;
            }
        }
        output.WriteString(paper);
    }

    // The first text-properties/@fo:font-size (in points) of the default cell style of
    // styles.xml (style:default-style of family table-cell), or of the named style; "" if none.
    private static string StylesFontSize(XmlQueryRuntime runtime, string styleName) {
        string value = StylesTextProperty(runtime, styleName, 532, 93);
        double points = ConvertLength(value, "pt");
        return double.IsNaN(points) ? "" : XsltConvert.ToString(Math.Round(points, 2));
    }

    private static string StylesTextProperty(XmlQueryRuntime runtime, string styleName, int localName, int ns) {
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", WorksheetsStylesheetUri);
        if (styles == null) {
            return null;
        }
        ElementContentIterator documents = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator), properties = default(ElementContentIterator);
        documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            sections.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                items.Create(sections.Current, runtime.GetAtomizedName(styleName == null ? 561 : 14), runtime.GetAtomizedName(15));
                while (items.MoveNext()) {
                    if (AttributeValue(runtime, items.Current, 16, 15) != "table-cell") {
                        continue;
                    }
                    if (styleName != null && AttributeValue(runtime, items.Current, 10, 15) != styleName) {
                        continue;
                    }
                    properties.Create(items.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                    while (properties.MoveNext()) {
                        string value = AttributeValue(runtime, properties.Current, localName, ns);
                        if (value != null) {
                            return value;
                        }
                    }
                }
            }
        }
        return null;
    }

    // The style:style of the given family and name in the document of node (automatic styles).
    private static XPathNavigator FindContentStyle(XmlQueryRuntime runtime, XPathNavigator node, string family, string name) {
        if (name == null) {
            return null;
        }
        foreach (XPathNavigator style in Index0_12(runtime, node, name)) {
            if (AttributeValue(runtime, style, 16, 15) == family) {
                return style;
            }
        }
        return null;
    }

    // Number of columns the table declares (table:table-column and its repeats, up to 256 per
    // run as the other column steps count them).
    private static double DeclaredColumnCount(XmlQueryRuntime runtime, XPathNavigator table) {
        double count = 0;
        DescendantIterator columns = default(DescendantIterator);
        columns.Create(table, runtime.GetNameFilter(42), false);
        while (columns.MoveNext()) {
            if (OwnerTable(runtime, columns.Current) is XPathNavigator owner && owner.IsSamePosition(table)) {
                count += RepeatCount(AttributeValue(runtime, columns.Current, 62, 8), 16384d, 256d);
            }
        }
        return count;
    }

    /// <summary>
    /// The worksheet element of one sheet: gathers the sheet's merge lists (ListTableMergedCells, WriteTableMergeCells), its master
    /// page and page layout, default font size, column count and pivot cells, and writes the
    /// sheet parts through WriteWorksheetBody.
    /// </summary>
    private static void WriteWorksheet(XmlQueryRuntime runtime, XPathNavigator table, IList<XPathItem> cellNumber, IList<XPathItem> sheetId, IList<XPathItem> tableId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, XPathNavigator ConditionalCellStyle, IList<XPathItem> strSheetName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "worksheet", SpreadsheetMainNs);
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
        ListTableMergedCells(runtime, table);
        XPathNavigator mergeCell = runtime.EndRtfConstruction(out output);
        runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
        WriteTableMergeCells(runtime, table);
        XPathNavigator mergeCellStyle = runtime.EndRtfConstruction(out output);

        // Master page from the table's style, page layout from the master page.
        string masterPageName = "";
        IList<XPathNavigator> tableStyles = FindTableStylesByName(runtime, table, AttributeValue(runtime, table, 33, 8) ?? "");
        XPathNavigator tableStyle = tableStyles.Count > 0 ? tableStyles[0] : null;
        if (tableStyle != null) {
            masterPageName = AttributeValue(runtime, tableStyle, 562, 15) ?? "";
        }
        if (masterPageName.Length == 0) {
            masterPageName = "Default";
        }
        string pageLayoutName = "";
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", WorksheetsStylesheetUri);
        if (styles != null) {
            ElementContentIterator documents = default(ElementContentIterator);
            documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                XPathNavigator masterPage = FindMasterPage(runtime, documents.Current, masterPageName);
                if (masterPage != null) {
                    pageLayoutName = AttributeValue(runtime, masterPage, 563, 15) ?? "";
                    break;
                }
            }
        }
        string defaultFontSize = StylesFontSize(runtime, null);
        if (defaultFontSize.Length == 0) {
            defaultFontSize = "10";
        }
        string baseFontSize = StylesFontSize(runtime, "Default");
        if (baseFontSize.Length == 0) {
            baseFontSize = defaultFontSize;
        }
        // The cells of the pivot tables placed on this sheet, "column:row;" each (numbers).
        string sheetName = AttributeValue(runtime, table, 10, 8) ?? "";
        runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
        foreach (XPathNavigator pivot in LookupPivotKey(runtime, table, "")) {
            string address = AttributeValue(runtime, pivot, 79, 8);
            if (address != null && XsltFunctions.Contains(address, ":") && RangeSheet(address) == sheetName) {
                string first = XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(address, "."), ":");
                string last = XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(address, ":"), ".");
                runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
                WriteAddressRow(runtime, AsSequence(runtime.TextRtfConstruction(first, WorksheetsStylesheetUri)));
                XPathNavigator rowStart = runtime.EndRtfConstruction(out output);
                runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
                WriteAddressRow(runtime, AsSequence(runtime.TextRtfConstruction(last, WorksheetsStylesheetUri)));
                XPathNavigator rowEnd = runtime.EndRtfConstruction(out output);
                runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
                WriteAddressColumnNumber(runtime, AsSequence(runtime.TextRtfConstruction(first, WorksheetsStylesheetUri)), "");
                XPathNavigator colStart = runtime.EndRtfConstruction(out output);
                runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
                WriteAddressColumnNumber(runtime, AsSequence(runtime.TextRtfConstruction(last, WorksheetsStylesheetUri)), "");
                XPathNavigator colEnd = runtime.EndRtfConstruction(out output);
                WriteCellRangeRows(runtime, rowStart, rowEnd, colStart, colEnd, AsSequence(rowStart));
            }
        }
        XPathNavigator pivotCells = runtime.EndRtfConstruction(out output);
        WriteWorksheetBody(runtime, table,
            runtime.TextRtfConstruction("", WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(XsltConvert.ToString(DeclaredColumnCount(runtime, table)), WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(defaultFontSize, WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(baseFontSize, WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(pageLayoutName, WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(masterPageName, WorksheetsStylesheetUri),
            pivotCells,
            mergeCellStyle, mergeCell, strSheetName, ConditionalCellStyle, CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, sheetId, cellNumber);
        output.WriteEndElement();
    }

    /// <summary>
    /// sheetFormatPr, then cols, sheetData and the parts after them (WriteColsAndSheetData): works out the default
    /// row height, whether rows are hidden, whether hidden columns run to column 256 and whether
    /// the default cell style has a border, which the row and column steps read.
    /// </summary>
    private static void WriteSheetFormatAndData(XmlQueryRuntime runtime, XPathNavigator table, IList<XPathItem> sheetId, string sheetNum, IList<XPathItem> cellNumber, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, XPathNavigator ColumnTagNum, XPathNavigator defaultFontSize, XPathNavigator ignoreFilter, IList<XPathItem> tableId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, XPathNavigator pivotCells) {
        XmlQueryOutput output = runtime.Output;
        // The default row height is the height of the first row (its style), else 12.75pt.
        string rowHeight = "";
        DescendantIterator rows = default(DescendantIterator);
        rows.Create(table, runtime.GetNameFilter(5), false);
        bool rowHidden = false;
        while (rows.MoveNext()) {
            if (rowHeight.Length == 0) {
                rowHeight = RowHeightPoints(runtime, rows.Current);
            }
            rowHidden |= AttributeValue(runtime, rows.Current, 137, 8) == "collapse";
        }
        if (rowHeight.Length == 0) {
            rowHeight = "12.75";
        }
        // Whether a collapsed run of columns ends at column 256 (the column walk of CheckCollapsedLastColumn).
        runtime.StartRtfConstruction(CellStylesheetUri, out output);
        DescendantIterator columns = default(DescendantIterator);
        columns.Create(table, runtime.GetNameFilter(42), false);
        if (columns.MoveNext()) {
            ApplyColumnWalkModeTemplates(runtime, columns.Current, runtime.TextRtfConstruction("1", CellStylesheetUri), runtime.TextRtfConstruction("false", CellStylesheetUri));
        }
        bool columnHidden = string.Equals(runtime.EndRtfConstruction(out output).Value, "true");
        string border = StylesTextPropertyOfCell(runtime, 539);
        bool defaultBorder = border != null && border != "none";
        string fontName = StylesTextProperty(runtime, null, 534, 15) ?? "";

        output.WriteStartElement("", "sheetFormatPr", SpreadsheetMainNs);
        output.WriteStartAttribute("", "defaultRowHeight", "");
        output.WriteString(rowHeight);
        output.WriteEndAttribute();
        output.WriteEndElement();

        WriteColsAndSheetData(runtime, table,
            runtime.TextRtfConstruction(defaultFontSize.Value, WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(fontName, WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(rowHidden ? "true" : "false", WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(defaultBorder ? "true" : "false", WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(columnHidden ? "true" : "false", WorksheetsStylesheetUri),
            runtime.TextRtfConstruction(rowHeight, WorksheetsStylesheetUri),
            pivotCells, CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId,
            ignoreFilter, defaultFontSize, ColumnTagNum, MergeCellStyle, MergeCell, cellNumber, sheetNum, sheetId);
    }

    // An fo attribute of the table-cell-properties of styles.xml's default cell style.
    private static string StylesTextPropertyOfCell(XmlQueryRuntime runtime, int localName) {
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", WorksheetsStylesheetUri);
        if (styles == null) {
            return null;
        }
        ElementContentIterator documents = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator), properties = default(ElementContentIterator);
        documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            sections.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                items.Create(sections.Current, runtime.GetAtomizedName(561), runtime.GetAtomizedName(15));
                while (items.MoveNext()) {
                    if (AttributeValue(runtime, items.Current, 16, 15) != "table-cell") {
                        continue;
                    }
                    properties.Create(items.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                    while (properties.MoveNext()) {
                        string value = AttributeValue(runtime, properties.Current, localName, 93);
                        if (value != null) {
                            return value;
                        }
                    }
                }
            }
        }
        return null;
    }

    private const string SpreadsheetDrawingNs = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";
    private const string DrawingMainNs = "http://schemas.openxmlformats.org/drawingml/2006/main";

    // The next table:table-column after this one in the same table (also inside column groups
    // and header columns).
    private static XPathNavigator NextColumnOfTable(XmlQueryRuntime runtime, XPathNavigator column) {
        XPathNavigator table = OwnerTable(runtime, column);
        XPathNavigator next = column.Clone();
        while (!next.MoveToNext()) {
            if (!next.MoveToParent() || (table != null && next.IsSamePosition(table))) {
                return null;
            }
        }
        while (true) {
            if (next.NodeType == XPathNodeType.Element) {
                if (runtime.IsQNameEqual(next, 132, 8)) {
                    return next;
                }
                if (runtime.IsQNameEqual(next, 13, 8) || runtime.IsQNameEqual(next, 9, 8)) {
                    return null;
                }
                if (next.MoveToFirstChild()) {
                    continue;
                }
            }
            while (!next.MoveToNext()) {
                if (!next.MoveToParent() || (table != null && next.IsSamePosition(table))) {
                    return null;
                }
            }
        }
    }

    // The 1-based number of a row in its table, counting the repeats of the rows before it.
    private static double RowNumberOf(XmlQueryRuntime runtime, XPathNavigator row) {
        XPathNavigator table = OwnerTable(runtime, row);
        if (table == null) {
            return 1d;
        }
        DescendantIterator rows = default(DescendantIterator);
        rows.Create(table, runtime.GetNameFilter(5), false);
        if (!rows.MoveNext()) {
            return 1d;
        }
        double number = 1d;
        XPathNavigator current = rows.Current.Clone();
        while (current != null && !current.IsSamePosition(row)) {
            number += RepeatCount(AttributeValue(runtime, current, 60, 8), 1048576d, 65536d);
            current = NextRowOfTable(runtime, current);
        }
        return number;
    }

    // The 1-based column of a cell in its row, counting the repeats of the cells before it.
    private static double ColumnNumberOfCell(XmlQueryRuntime runtime, XPathNavigator cell) {
        double column = 1d;
        XPathNavigator previous = cell.Clone();
        while (previous.MoveToPrevious()) {
            if (previous.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(previous, 32, 8) || runtime.IsQNameEqual(previous, 152, 8))) {
                column += RepeatCount(AttributeValue(runtime, previous, 62, 8), 16384d, 256d);
            }
        }
        return column;
    }

    /// <summary>
    /// Column template: writes one col element for this table-column, numbered from colNumber
    /// and covering its repeats, with the width of its column style (style:column-width,
    /// turned into character widths of the default font) and hidden for a collapsed column;
    /// then the next column of the table, numbered on.
    /// </summary>
    private static void WriteColumnAndNextColumns(XmlQueryRuntime runtime, XPathNavigator column, IList<XPathItem> colNumber, IList<XPathItem> defaultFontSize, IList<XPathItem> baseFontSize, IList<XPathItem> defaultFontStyle) {
        XmlQueryOutput output = runtime.Output;
        double first = XsltConvert.ToDouble(colNumber);
        if (double.IsNaN(first) || first < 1d) {
            first = 1d;
        }
        double fontSize = XsltConvert.ToDouble(defaultFontSize);
        if (double.IsNaN(fontSize) || fontSize <= 0) {
            fontSize = XsltConvert.ToDouble(baseFontSize);
        }
        if (double.IsNaN(fontSize) || fontSize <= 0) {
            fontSize = 10d;
        }
        // Width in characters of the default font (defaultFontStyle): the column's pixels over
        // the width of a digit of that font, a share of its size (Arial's when it is not known).
        string fontName = XsltConvert.ToString(defaultFontStyle);
        double digitShare = XsltFunctions.Contains(fontName, "Mono") || XsltFunctions.Contains(fontName, "Courier") ? 0.6 : XsltFunctions.Contains(fontName, "Serif") || XsltFunctions.Contains(fontName, "Times") ? 0.5 : XsltFunctions.Contains(fontName, "Calibri") ? 0.507 : 0.556;
        double digitPixels = fontSize * digitShare * 96d / 72d;
        XPathNavigator current = column;
        if (first <= 16384d) {
            double repeat = RepeatCount(AttributeValue(runtime, current, 62, 8), 16384d, 256d);
            double last = Math.Min(16384d, first + repeat - 1d);
            string width = null;
            XPathNavigator style = FindContentStyle(runtime, current, "table-column", AttributeValue(runtime, current, 33, 8));
            if (style != null) {
                ElementContentIterator properties = default(ElementContentIterator);
                properties.Create(style, runtime.GetAtomizedName(565), runtime.GetAtomizedName(15));
                if (properties.MoveNext()) {
                    double pixels = ConvertLength(AttributeValue(runtime, properties.Current, 566, 15), "px");
                    if (!double.IsNaN(pixels)) {
                        width = XsltConvert.ToString(Math.Truncate(pixels / digitPixels * 256d) / 256d);
                    }
                }
            }
            bool hidden = AttributeValue(runtime, current, 137, 8) == "collapse";
            if (width != null || hidden) {
                output.WriteStartElement("", "col", SpreadsheetMainNs);
                output.WriteStartAttribute("", "min", "");
                output.WriteString(XsltConvert.ToString(first));
                output.WriteEndAttribute();
                output.WriteStartAttribute("", "max", "");
                output.WriteString(XsltConvert.ToString(last));
                output.WriteEndAttribute();
                output.WriteStartAttribute("", "width", "");
                output.WriteString(width ?? "8.43");
                output.WriteEndAttribute();
                if (hidden) {
                    output.WriteStartAttribute("", "hidden", "");
                    output.WriteString("1");
                    output.WriteEndAttribute();
                }
                if (width != null) {
                    output.WriteStartAttribute("", "customWidth", "");
                    output.WriteString("1");
                    output.WriteEndAttribute();
                }
                output.WriteEndElement();
            }
            XPathNavigator next = NextColumnOfTable(runtime, current);
            if (next != null) {
                ApplyWorksheetModeToNextColumn(runtime, next, runtime.TextRtfConstruction(XsltConvert.ToString(last + 1d), CellStylesheetUri), defaultFontSize, baseFontSize, defaultFontStyle);
            }
        }
    }

    /// <summary>
    /// Column mode of the style steps: writes "first:last:style;" for this column and each
    /// following column of the table that names a default cell style, numbered from colNumber.
    /// </summary>
    private static void WriteColumnDefaultCellStyles(XmlQueryRuntime runtime, XPathNavigator column, double position, IList<XPathItem> colNumber, IList<XPathItem> setting) {
        XmlQueryOutput output = runtime.Output;
        double first = XsltConvert.ToDouble(colNumber);
        if (double.IsNaN(first) || first < 1d) {
            first = 1d;
        }
        XPathNavigator current = column;
        if (first <= 16384d) {
            double repeat = RepeatCount(AttributeValue(runtime, current, 62, 8), 16384d, 256d);
            double last = Math.Min(16384d, first + repeat - 1d);
            string style = AttributeValue(runtime, current, 567, 8);
            if (style != null) {
                output.WriteString(string.Concat(XsltConvert.ToString(first), ":", XsltConvert.ToString(last), ":", style, ";"));
            }
            XPathNavigator next = NextColumnOfTable(runtime, current);
            if (next != null) {
                ApplyNextColumnStyleTemplates(runtime, next, position + 1d, runtime.TextRtfConstruction(XsltConvert.ToString(last + 1d), CellStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(setting), CellStylesheetUri));
            }
        }
    }

    /// <summary>
    /// Row template of the default mode: writes the row element of this table-row (with its
    /// cells) at rowNumber, or at its place in the table when rowNumber is not given, handing the
    /// row's settings on to its cells; then the next row of the same table (ApplyTemplatesWithRowSettings), the row number
    /// moved on by the repeat count. (The rows of sheetData are walked by WriteSheetDataRows.)
    /// </summary>
    private static void WriteRowAndNextRows(XmlQueryRuntime runtime, XPathNavigator row, IList<XPathItem> rowNumber, IList<XPathItem> cellNumber, IList<XPathItem> defaultRowHeight, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> MergeCellStyle, IList<XPathItem> CheckRowHidden, IList<XPathItem> CheckIfDefaultBorder, IList<XPathItem> ignoreFilter, IList<XPathItem> tableId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, IList<XPathItem> pivotCells) {
        double number = XsltConvert.ToDouble(rowNumber);
        if (double.IsNaN(number) || number < 1d) {
            number = RowNumberOf(runtime, row);
        }
        string repeated = AttributeValue(runtime, row, 60, 8);
        if (repeated == null || RowHasContent(runtime, row)) {
            WriteRow(runtime, row, number, runtime.TextRtfConstruction(RowHeightPoints(runtime, row), CellStylesheetUri), pivotCells, CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, ignoreFilter, CheckIfDefaultBorder, CheckRowHidden, MergeCellStyle, MergeCell, TableColumnTagNum, defaultRowHeight, cellNumber);
        }
        XPathNavigator next = NextRowOfTable(runtime, row);
        if (next != null) {
            ApplyTemplatesWithRowSettings(runtime, next,
                runtime.TextRtfConstruction(XsltConvert.ToString(number + RepeatCount(repeated, 1048576d, 65536d)), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(cellNumber), CellStylesheetUri),
                defaultRowHeight,
                runtime.TextRtfConstruction(XsltConvert.ToString(TableColumnTagNum), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(MergeCell), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(MergeCellStyle), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(CheckRowHidden), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfDefaultBorder), CellStylesheetUri),
                ignoreFilter,
                runtime.TextRtfConstruction(XsltConvert.ToString(tableId), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(multilines), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(hyperlinkStyle), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(contentFontsCount), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(styleFontsCount), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(cellFormats), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(cellStyles), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfConditional), CellStylesheetUri),
                runtime.TextRtfConstruction(XsltConvert.ToString(pivotCells), CellStylesheetUri));
        }
    }

    /// <summary>
    /// Cell template of the default mode: writes the c element of this table-cell or covered
    /// cell (WriteTableCell) at colNumber (or its place in the row) in rowNumber (or the row's
    /// number); then the next cell of the row (ApplyWorksheetTemplatesWithSettings), the column moved on by the repeat count.
    /// </summary>
    private static void WriteCellAndNextCells(XmlQueryRuntime runtime, XPathNavigator cell, IList<XPathItem> colNumber, IList<XPathItem> rowNumber, IList<XPathItem> cellNumber, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> MergeCellStyle, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, IList<XPathItem> pivotCells) {
        double column = XsltConvert.ToDouble(colNumber);
        if (double.IsNaN(column) || column < 1d) {
            column = ColumnNumberOfCell(runtime, cell);
        }
        double number = XsltConvert.ToDouble(rowNumber);
        XPathNavigator row = cell.Clone();
        if (double.IsNaN(number) || number < 1d) {
            number = row.MoveToParent() ? RowNumberOf(runtime, row) : 1d;
        }
        double repeat = WriteTableCell(runtime, cell, column - 1d, XsltConvert.ToString(number), XsltConvert.ToString(MergeCell), XsltConvert.ToString(multilines), XsltConvert.ToString(cellFormats), XsltConvert.ToString(hyperlinkStyle));
        XPathNavigator next = cell.Clone();
        while (next.MoveToNext()) {
            if (next.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(next, 32, 8) || runtime.IsQNameEqual(next, 152, 8))) {
                ApplyWorksheetTemplatesWithSettings(runtime, next,
                    runtime.TextRtfConstruction(XsltConvert.ToString(column + repeat), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(number), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(cellNumber), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(TableColumnTagNum), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(MergeCell), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(MergeCellStyle), CellStylesheetUri),
                    runtime.TextRtfConstruction("", CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(multilines), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(hyperlinkStyle), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(contentFontsCount), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(styleFontsCount), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(cellFormats), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(cellStyles), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(CheckIfConditional), CellStylesheetUri),
                    runtime.TextRtfConstruction(XsltConvert.ToString(pivotCells), CellStylesheetUri));
                return;
            }
        }
    }

    /// <summary>
    /// A cell comment: comment element with the ref of the annotation's cell, author 0 and the
    /// annotation's paragraphs as one run of text (lines joined by line breaks) and postfix.
    /// </summary>
    private static void WriteComment(XmlQueryRuntime runtime, XPathNavigator annotation, IList<XPathItem> pStyle, IList<XPathItem> postfix) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator cell = annotation.Clone();
        if (!cell.MoveToParent()) {
            return;
        }
        XPathNavigator row = cell.Clone();
        double rowNumber = row.MoveToParent() ? RowNumberOf(runtime, row) : 1d;
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        ElementContentIterator paragraphs = default(ElementContentIterator);
        paragraphs.Create(annotation, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        while (paragraphs.MoveNext()) {
            if (text.Length > 0) {
                text.Append('\n');
            }
            text.Append(paragraphs.Current.Value);
        }
        text.Append(XsltConvert.ToString(postfix));
        output.WriteStartElement("", "comment", SpreadsheetMainNs);
        output.WriteStartAttribute("", "ref", "");
        output.WriteString(ColumnLetters(ColumnNumberOfCell(runtime, cell)) + XsltConvert.ToString(rowNumber));
        output.WriteEndAttribute();
        output.WriteStartAttribute("", "authorId", "");
        string author = XsltConvert.ToString(pStyle);
        output.WriteString(XsltConvert.ToDouble(author) >= 0 ? author : "0");
        output.WriteEndAttribute();
        output.WriteStartElement("", "text", SpreadsheetMainNs);
        output.WriteStartElement("", "r", SpreadsheetMainNs);
        output.WriteStartElement("", "t", SpreadsheetMainNs);
        output.WriteStartAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteString("preserve");
        output.WriteEndAttribute();
        output.WriteString(text.ToString());
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Walks the cells of a row from this one: writes the column number (1-based, repeats
    /// counted) of the cell at position target among the row's cells. column and index are the
    /// column number and position of this cell.
    /// </summary>
    private static void WriteColumnNumberAtPosition(XmlQueryRuntime runtime, XPathNavigator cell, IList<XPathItem> target, IList<XPathItem> column, IList<XPathItem> index) {
        XmlQueryOutput output = runtime.Output;
        double wanted = XsltConvert.ToDouble(target);
        double number = XsltConvert.ToDouble(column);
        double position = XsltConvert.ToDouble(index);
        XPathNavigator current = cell.Clone();
        do {
            if (current.NodeType != XPathNodeType.Element || !(runtime.IsQNameEqual(current, 32, 8) || runtime.IsQNameEqual(current, 152, 8))) {
                continue;
            }
            if (position == wanted) {
                output.WriteString(XsltConvert.ToString(number));
                return;
            }
            number += RepeatCount(AttributeValue(runtime, current, 62, 8), 16384d, 256d);
            position += 1d;
        } while (current.MoveToNext());
    }

    /// <summary>
    /// Walks the rows of a table from this one: writes the row number (repeats counted) of the
    /// row whose generated id is rowId. number is the number of this row; tableId is the
    /// generated id of the table the walk stays in.
    /// </summary>
    private static void WriteRowNumberOfRowId(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator rowId, IList<XPathItem> tableId, IList<XPathItem> number) {
        XmlQueryOutput output = runtime.Output;
        double rowNumber = XsltConvert.ToDouble(number);
        XPathNavigator current = row;
        while (current != null) {
            XPathNavigator table = OwnerTable(runtime, current);
            if (table != null && !string.Equals(runtime.GenerateId(table), XsltConvert.ToString(tableId))) {
                return;
            }
            if (string.Equals(runtime.GenerateId(current), rowId.Value)) {
                output.WriteString(XsltConvert.ToString(rowNumber));
                return;
            }
            rowNumber += RepeatCount(AttributeValue(runtime, current, 60, 8), 1048576d, 65536d);
            current = NextRowOfTable(runtime, current);
        }
    }

    /// <summary>
    /// Shape properties of a picture: xfrm from the frame's svg:x, svg:y, svg:width and
    /// svg:height (in EMU), and a rectangle geometry.
    /// </summary>
    private static void WritePictureShapeProperties(XmlQueryRuntime runtime, XPathNavigator frame) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("xdr", "spPr", SpreadsheetDrawingNs);
        double x = ConvertLength(AttributeValue(runtime, frame, 182, 111), "emu");
        double y = ConvertLength(AttributeValue(runtime, frame, 183, 111), "emu");
        double cx = ConvertLength(AttributeValue(runtime, frame, 177, 111), "emu");
        double cy = ConvertLength(AttributeValue(runtime, frame, 178, 111), "emu");
        if (!double.IsNaN(cx) && !double.IsNaN(cy)) {
            output.WriteStartElement("a", "xfrm", DrawingMainNs);
            output.WriteStartElement("a", "off", DrawingMainNs);
            output.WriteStartAttribute("", "x", "");
            output.WriteString(XsltConvert.ToString(double.IsNaN(x) ? 0 : x));
            output.WriteEndAttribute();
            output.WriteStartAttribute("", "y", "");
            output.WriteString(XsltConvert.ToString(double.IsNaN(y) ? 0 : y));
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteStartElement("a", "ext", DrawingMainNs);
            output.WriteStartAttribute("", "cx", "");
            output.WriteString(XsltConvert.ToString(cx));
            output.WriteEndAttribute();
            output.WriteStartAttribute("", "cy", "");
            output.WriteString(XsltConvert.ToString(cy));
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteStartElement("a", "prstGeom", DrawingMainNs);
        output.WriteStartAttribute("", "prst", "");
        output.WriteString("rect");
        output.WriteEndAttribute();
        output.WriteStartElement("a", "avLst", DrawingMainNs);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    private const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";

    /// <summary>
    /// The preset dash (a:prstDash/@val) of a stroke dash: the draw:stroke-dash named by the
    /// attribute, looked up in the chart's styles document (or styles.xml), measured against the
    /// dot, dash and long-dash lengths: sysDot, sysDash, dash, lgDash, and the dash-dot forms.
    /// </summary>
    private static void WritePresetDash(XmlQueryRuntime runtime, IList<XPathItem> dashName, XPathNavigator chartStyleDirectory) {
        XmlQueryOutput output = runtime.Output;
        string name = XsltConvert.ToString(dashName);
        XPathNavigator dash = null;
        XPathNavigator[] documents = {
            string.Equals(chartStyleDirectory.Value, "") ? null : runtime.ExternalContext.GetDataSource(chartStyleDirectory.Value, XsltFunctions.BaseUri(chartStyleDirectory)),
            runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl")
        };
        foreach (XPathNavigator document in documents) {
            if (document == null || dash != null) {
                continue;
            }
            XPathNavigator root = document.Clone();
            root.MoveToRoot();
            ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator);
            roots.Create(root, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (dash == null && roots.MoveNext()) {
                sections.Create(roots.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (dash == null && sections.MoveNext()) {
                    items.Create(sections.Current, runtime.GetAtomizedName(570), runtime.GetAtomizedName(52));
                    while (items.MoveNext()) {
                        if (string.Equals(AttributeValue(runtime, items.Current, 10, 52), name)) {
                            dash = items.Current.Clone();
                            break;
                        }
                    }
                }
            }
        }
        string preset = "dash";
        if (dash != null) {
            double dotLength = XsltConvert.ToDouble(dot(runtime).Value);
            double dashLength = XsltConvert.ToDouble(SpreadsheetConverter2Oox.dash(runtime).Value);
            double longDashLength = XsltConvert.ToDouble(longDash(runtime).Value);
            // The first dash's length in inches; a percentage (of the line width) is read as that
            // share of a point-wide line.
            string dots1Length = AttributeValue(runtime, dash, 572, 52) ?? "";
            double length1 = dots1Length.EndsWith("%") ? XsltConvert.ToDouble(dots1Length.Substring(0, dots1Length.Length - 1)) / 100d / 72d : ConvertLength(dots1Length, "in");
            double dots2 = XsltConvert.ToDouble(AttributeValue(runtime, dash, 573, 52) ?? "0");
            if (double.IsNaN(length1)) {
                length1 = dotLength;
            }
            if (dots2 > 0) {
                preset = dots2 >= 2 ? (length1 >= longDashLength ? "lgDashDotDot" : "sysDashDotDot") : (length1 >= longDashLength ? "lgDashDot" : "dashDot");
            }
            else if (length1 <= dotLength) {
                preset = "sysDot";
            }
            else if (length1 <= dashLength) {
                preset = "sysDash";
            }
            else if (length1 <= longDashLength) {
                preset = "dash";
            }
            else {
                preset = "lgDash";
            }
        }
        output.WriteString(preset);
    }

    /// <summary>
    /// Fill of a chart element whose draw:fill is bitmap. The chart part carries no image
    /// relationship, so the fill keeps the element's draw:fill-color when it has one and is
    /// left empty (noFill) otherwise.
    /// </summary>
    private static void WriteChartBitmapFill(XmlQueryRuntime runtime, XPathNavigator properties, IList<XPathItem> chartDirectory) {
        XmlQueryOutput output = runtime.Output;
        string color = AttributeValue(runtime, properties, 199, 52);
        if (color != null && color.StartsWith("#")) {
            output.WriteStartElement("a", "solidFill", DrawingMainNs);
            output.WriteStartElement("a", "srgbClr", DrawingMainNs);
            output.WriteStartAttribute("", "val", "");
            output.WriteString(color.Substring(1));
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("a", "noFill", DrawingMainNs);
            output.WriteEndElement();
        }
        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.ChartBitmapFill", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl")));
    }

    /// <summary>
    /// A chart or axis title (chart:title): its paragraphs as rich text, placed by svg:x/svg:y
    /// as a share of the chart's width and height (both in cm), not over the plot.
    /// </summary>
    private static void WriteChartTitle(XmlQueryRuntime runtime, XPathNavigator title, XPathNavigator chartWidth, XPathNavigator chartHeight, XPathNavigator chartDirectory) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("c", "title", ChartNs);
        output.WriteStartElement("c", "tx", ChartNs);
        output.WriteStartElement("c", "rich", ChartNs);
        output.WriteStartElement("a", "bodyPr", DrawingMainNs);
        output.WriteEndElement();
        output.WriteStartElement("a", "lstStyle", DrawingMainNs);
        output.WriteEndElement();
        // One a:p per text:p of the title, or one for its whole text when it has none, its text
        // as the drawing text writes it: WriteTextContent for text, WriteTextSpaces for the spaces of a text:s, and gi's end.
        ElementContentIterator paragraphs = default(ElementContentIterator);
        ContentIterator content = default(ContentIterator);
        paragraphs.Create(title, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        bool any = paragraphs.MoveNext();
        do {
            output.WriteStartElement("a", "p", DrawingMainNs);
            output.WriteStartElement("a", "r", DrawingMainNs);
            output.WriteStartElement("a", "t", DrawingMainNs);
            content.Create(any ? paragraphs.Current : title);
            while (content.MoveNext()) {
                if (runtime.IsQNameEqual(content.Current, 185, 41)) {
                    WriteTextSpaces(runtime, content.Current);
                }
                else {
                    WriteTextContent(runtime, content.Current);
                }
            }
            output.WriteEndElement();
            output.WriteEndElement();
            WriteEndParagraphProperties(runtime);
            output.WriteEndElement();
        } while (any && paragraphs.MoveNext());
        output.WriteEndElement();
        output.WriteEndElement();
        double width = XsltConvert.ToDouble(chartWidth.Value);
        double height = XsltConvert.ToDouble(chartHeight.Value);
        double x = ConvertLength(AttributeValue(runtime, title, 182, 111), "cm");
        double y = ConvertLength(AttributeValue(runtime, title, 183, 111), "cm");
        if (width > 0 && height > 0 && !double.IsNaN(x) && !double.IsNaN(y)) {
            output.WriteStartElement("c", "layout", ChartNs);
            output.WriteStartElement("c", "manualLayout", ChartNs);
            string[] names = { "xMode", "yMode", "x", "y" };
            string[] values = { "edge", "edge", XsltConvert.ToString(Math.Round(x / width, 4)), XsltConvert.ToString(Math.Round(y / height, 4)) };
            for (int i = 0; i < names.Length; i++) {
                output.WriteStartElement("c", names[i], ChartNs);
                output.WriteStartAttribute("", "val", "");
                output.WriteString(values[i]);
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteStartElement("c", "overlay", ChartNs);
        output.WriteStartAttribute("", "val", "");
        output.WriteString("0");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>The pivot tables of the document (table:data-pilot-table), each one a cache.</summary>
    private static IList<XPathNavigator> Get_PivotCaches(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupPivotKey(runtime, context, keyValue);
    }

    // The cell that an object is anchored in (its nearest table-cell ancestor), or null.
    private static XPathNavigator AnchorCell(XmlQueryRuntime runtime, XPathNavigator node) {
        XPathNavigator cell = node.Clone();
        while (cell.MoveToParent()) {
            if (cell.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(cell, 32, 8) || runtime.IsQNameEqual(cell, 152, 8))) {
                return cell;
            }
        }
        return null;
    }

    // Zero-based start column and row of an object, from the cell it is anchored in.
    private static void AnchorStart(XmlQueryRuntime runtime, XPathNavigator node, out double column, out double row) {
        column = 0d;
        row = 0d;
        XPathNavigator cell = AnchorCell(runtime, node);
        if (cell != null) {
            column = ColumnNumberOfCell(runtime, cell) - 1d;
            XPathNavigator parentRow = cell.Clone();
            if (parentRow.MoveToParent()) {
                row = RowNumberOf(runtime, parentRow) - 1d;
            }
        }
    }

    // Zero-based end column and row of an object: its table:end-cell-address, or the start
    // moved on by its size (default column 64px, row 20px) when it has none.
    private static void AnchorEnd(XmlQueryRuntime runtime, XPathNavigator node, out double column, out double row) {
        string end = AttributeValue(runtime, node, 575, 8);
        if (end != null) {
            string cell = RangeCells(end);
            column = ColumnNumberOf(cell) - 1d;
            row = XsltConvert.ToDouble(RowPartOf(cell)) - 1d;
            if (!double.IsNaN(row) && column >= 0) {
                return;
            }
        }
        double startColumn, startRow;
        AnchorStart(runtime, node, out startColumn, out startRow);
        double width = ConvertLength(AttributeValue(runtime, node, 177, 111), "px");
        double height = ConvertLength(AttributeValue(runtime, node, 178, 111), "px");
        column = startColumn + (double.IsNaN(width) ? 2d : Math.Max(0d, Math.Ceiling(width / 64d) - 1d));
        row = startRow + (double.IsNaN(height) ? 4d : Math.Max(0d, Math.Ceiling(height / 20d) - 1d));
    }

    /// <summary>Left column (zero-based) of an object's VML anchor.</summary>
    private static void WriteAnchorLeftColumn(XmlQueryRuntime runtime, XPathNavigator node) {
        double column, row;
        AnchorStart(runtime, node, out column, out row);
        runtime.Output.WriteString(XsltConvert.ToString(column));
    }

    /// <summary>Top row (zero-based) of an object's VML anchor.</summary>
    private static void WriteAnchorTopRow(XmlQueryRuntime runtime, XPathNavigator node) {
        double column, row;
        AnchorStart(runtime, node, out column, out row);
        runtime.Output.WriteString(XsltConvert.ToString(row));
    }

    /// <summary>Right column (zero-based) of an object's VML anchor.</summary>
    private static void WriteAnchorRightColumn(XmlQueryRuntime runtime, XPathNavigator node) {
        double column, row;
        AnchorEnd(runtime, node, out column, out row);
        runtime.Output.WriteString(XsltConvert.ToString(column));
    }

    /// <summary>Bottom row (zero-based) of an object's VML anchor.</summary>
    private static void WriteAnchorBottomRow(XmlQueryRuntime runtime, XPathNavigator node) {
        double column, row;
        AnchorEnd(runtime, node, out column, out row);
        runtime.Output.WriteString(XsltConvert.ToString(row));
    }

    private const string ConditionalStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl";
    private static readonly ConditionalWeakTable<XmlQueryRuntime, int[]> conditionalPriorities = new ConditionalWeakTable<XmlQueryRuntime, int[]>();

    /// <summary>
    /// The chart number-format mode of ApplyChartNumberFormatTemplates for a style reached through a key, with the given
    /// sequence value and an empty style and key.
    /// </summary>
    private static void aaq(XmlQueryRuntime runtime, XPathNavigator style, double seq) {
        ApplyChartNumberFormatTemplates(runtime, style, runtime.TextRtfConstruction("", NumberStylesheetUri), "", seq);
    }

    /// <summary>
    /// fillToRect of a radial, ellipsoid, square or rectangular gradient, around its centre
    /// (draw:cx, draw:cy, in percent; 50% when absent), in thousandths of a percent.
    /// </summary>
    private static void WriteGradientFillToRect(XmlQueryRuntime runtime, XPathNavigator gradient) {
        XmlQueryOutput output = runtime.Output;
        double cx = XsltConvert.ToDouble((AttributeValue(runtime, gradient, 584, 52) ?? "50").TrimEnd('%'));
        double cy = XsltConvert.ToDouble((AttributeValue(runtime, gradient, 585, 52) ?? "50").TrimEnd('%'));
        cx = double.IsNaN(cx) ? 50d : cx;
        cy = double.IsNaN(cy) ? 50d : cy;
        output.WriteStartElement("a", "fillToRect", DrawingMainNs);
        string[] names = { "l", "t", "r", "b" };
        double[] values = { cx, cy, 100d - cx, 100d - cy };
        for (int i = 0; i < names.Length; i++) {
            output.WriteStartAttribute("", names[i], "");
            output.WriteString(XsltConvert.ToString(Math.Round(values[i] * 1000d)));
            output.WriteEndAttribute();
        }
        output.WriteEndElement();
    }

    /// <summary>tileRect of a path gradient: the whole shape (an empty rectangle).</summary>
    private static void WriteGradientTileRect(XmlQueryRuntime runtime, XPathNavigator gradient) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "tileRect", DrawingMainNs);
        output.WriteEndElement();
    }

    // True when the row's style asks for a page break before it (fo:break-before="page").
    private static bool RowBreaksBefore(XmlQueryRuntime runtime, XPathNavigator row) {
        XPathNavigator style = FindContentStyle(runtime, row, "table-row", AttributeValue(runtime, row, 33, 8));
        if (style == null) {
            return false;
        }
        ElementContentIterator properties = default(ElementContentIterator);
        properties.Create(style, runtime.GetAtomizedName(135), runtime.GetAtomizedName(15));
        while (properties.MoveNext()) {
            if (AttributeValue(runtime, properties.Current, 153, 93) == "page") {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Row breaks of a table, from this row on: "id;" for each row whose style breaks the page
    /// before it, id being the number of the row before the break; each row of a repeated row
    /// breaks the page (ListRepeatedRowBreaks lists the ids after the first). tableId (a generated id) keeps the
    /// walk in its table.
    /// </summary>
    private static void WriteRowBreakIds(XmlQueryRuntime runtime, XPathNavigator row, string tableId) {
        XmlQueryOutput output = runtime.Output;
        double number = RowNumberOf(runtime, row);
        XPathNavigator current = row;
        while (current != null) {
            XPathNavigator table = OwnerTable(runtime, current);
            if (table != null && !string.Equals(runtime.GenerateId(table), tableId)) {
                return;
            }
            double repeat = RepeatCount(AttributeValue(runtime, current, 60, 8), 1048576d, 65536d);
            if (number > 1d && RowBreaksBefore(runtime, current)) {
                output.WriteString(XsltConvert.ToString(number - 1d));
                if (repeat > 1d) {
                    ListRepeatedRowBreaks(runtime, XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, XmlILStorageConverter.DoubleToAtomicValue(repeat - 1d, 2, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, XmlILStorageConverter.DoubleToAtomicValue(number, 2, runtime)));
                }
                output.WriteString(";");
            }
            number += repeat;
            current = NextRowOfTable(runtime, current);
        }
    }

    /// <summary>
    /// dataValidation entries of a table, from this row on: each row's cells go through WriteCellDataValidation
    /// (which walks on along the row), the row number moving on by each row's repeat count.
    /// </summary>
    private static void WriteDataValidations(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator rowNumber, XPathNavigator colNumber, XPathNavigator tableName, XPathNavigator ColumnTagNum, XPathNavigator MergeCell) {
        double number = XsltConvert.ToDouble(rowNumber.Value);
        XPathNavigator current = row;
        while (current != null) {
            ContentIterator cells = default(ContentIterator);
            cells.Create(current);
            while (cells.MoveNext()) {
                if (cells.Current.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(cells.Current, 32, 8) || runtime.IsQNameEqual(cells.Current, 152, 8))) {
                    WriteCellDataValidation(runtime, cells.Current, runtime.TextRtfConstruction(colNumber.Value, ValidationStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(number), ValidationStylesheetUri), AsSequence(ColumnTagNum), AsSequence(MergeCell), AsSequence(tableName));
                    break;
                }
            }
            number += RepeatCount(AttributeValue(runtime, current, 60, 8), 1048576d, 65536d);
            current = NextRowOfTable(runtime, current);
        }
    }

    // The table:content-validation with the given name.
    private static XPathNavigator FindValidation(XmlQueryRuntime runtime, XPathNavigator node, string name) {
        XPathNavigator root = node.Clone();
        root.MoveToRoot();
        ElementContentIterator documents = default(ElementContentIterator), bodies = default(ElementContentIterator), sheets = default(ElementContentIterator), groups = default(ElementContentIterator), items = default(ElementContentIterator);
        documents.Create(root, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (bodies.MoveNext()) {
                sheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (sheets.MoveNext()) {
                    groups.Create(sheets.Current, runtime.GetAtomizedName(576), runtime.GetAtomizedName(8));
                    while (groups.MoveNext()) {
                        items.Create(groups.Current, runtime.GetAtomizedName(577), runtime.GetAtomizedName(8));
                        while (items.MoveNext()) {
                            if (string.Equals(AttributeValue(runtime, items.Current, 10, 8), name)) {
                                return items.Current.Clone();
                            }
                        }
                    }
                }
            }
        }
        return null;
    }

    // Spreadsheet operator of an ODF condition text.
    private static string ConditionOperator(string condition) {
        if (condition.Contains("not-between")) { return "notBetween"; }
        if (condition.Contains("between")) { return "between"; }
        if (condition.Contains("<=")) { return "lessThanOrEqual"; }
        if (condition.Contains(">=")) { return "greaterThanOrEqual"; }
        if (condition.Contains("!=")) { return "notEqual"; }
        if (condition.Contains("<")) { return "lessThan"; }
        if (condition.Contains(">")) { return "greaterThan"; }
        if (condition.Contains("=")) { return "equal"; }
        return null;
    }

    private static void WriteAttribute(XmlQueryOutput output, string name, string value) {
        output.WriteStartAttribute("", name, "");
        output.WriteString(value);
        output.WriteEndAttribute();
    }

    /// <summary>
    /// dataValidation of one cell that names a content validation: type, operator, blank,
    /// input and error messages from the table:content-validation, over the cell's columns
    /// (colNumber on, by its repeat) in rowNumber, its formulas written by WriteValidationFormulas; then the next
    /// cell of the row (ProcessNextValidationCell).
    /// </summary>
    private static void WriteCellDataValidation(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, XPathNavigator rowNumber, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> tableName) {
        XmlQueryOutput output = runtime.Output;
        string validationName = AttributeValue(runtime, cell, 68, 8);
        XPathNavigator validation = string.IsNullOrEmpty(validationName) ? null : FindValidation(runtime, cell, validationName);
        if (validation != null) {
            string condition = AttributeValue(runtime, validation, 71, 8) ?? "";
            string type;
            if (condition.Contains("is-in-list")) { type = "list"; }
            else if (condition.Contains("whole-number")) { type = "whole"; }
            else if (condition.Contains("decimal-number")) { type = "decimal"; }
            else if (condition.Contains("is-date")) { type = "date"; }
            else if (condition.Contains("is-time")) { type = "time"; }
            else if (condition.Contains("text-length")) { type = "textLength"; }
            else { type = "custom"; }
            double column = XsltConvert.ToDouble(colNumber.Value);
            double repeat = RepeatCount(AttributeValue(runtime, cell, 62, 8), 16384d, 256d);
            string first = ColumnLetters(column) + rowNumber.Value;
            string sqref = repeat > 1 ? first + ":" + ColumnLetters(Math.Min(16384d, column + repeat - 1d)) + rowNumber.Value : first;
            output.WriteStartElement("", "dataValidation", SpreadsheetMainNs);
            WriteAttribute(output, "type", type);
            string op = type == "list" || type == "custom" ? null : ConditionOperator(condition.Substring(Math.Max(0, condition.IndexOf(" and ", StringComparison.Ordinal))));
            if (op != null && op != "between") {
                WriteAttribute(output, "operator", op);
            }
            if (AttributeValue(runtime, validation, 578, 8) != "false") {
                WriteAttribute(output, "allowBlank", "1");
            }
            ElementContentIterator help = default(ElementContentIterator), error = default(ElementContentIterator);
            help.Create(validation, runtime.GetAtomizedName(579), runtime.GetAtomizedName(8));
            bool hasHelp = help.MoveNext() && AttributeValue(runtime, help.Current, 582, 8) != "false";
            error.Create(validation, runtime.GetAtomizedName(580), runtime.GetAtomizedName(8));
            bool hasError = error.MoveNext();
            if (hasHelp) {
                WriteAttribute(output, "showInputMessage", "1");
            }
            if (!hasError || AttributeValue(runtime, error.Current, 582, 8) != "false") {
                WriteAttribute(output, "showErrorMessage", "1");
            }
            if (hasError) {
                string messageType = AttributeValue(runtime, error.Current, 583, 8);
                if (messageType == "warning" || messageType == "information") {
                    WriteAttribute(output, "errorStyle", messageType);
                }
                string errorTitle = AttributeValue(runtime, error.Current, 581, 8);
                if (errorTitle != null) {
                    WriteAttribute(output, "errorTitle", errorTitle);
                }
                WriteAttribute(output, "error", ParagraphsText(runtime, error.Current));
            }
            if (hasHelp) {
                string promptTitle = AttributeValue(runtime, help.Current, 581, 8);
                if (promptTitle != null) {
                    WriteAttribute(output, "promptTitle", promptTitle);
                }
                WriteAttribute(output, "prompt", ParagraphsText(runtime, help.Current));
            }
            WriteAttribute(output, "sqref", sqref);
            XmlQueryNodeSequence names = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(XsltConvert.ToString(tableName), ValidationStylesheetUri));
            WriteValidationFormulas(runtime, validation, names);
            output.WriteEndElement();
        }
        ProcessNextValidationCell(runtime, cell, tableName, MergeCell, TableColumnTagNum, AsSequence(rowNumber), AsSequence(colNumber));
    }

    private static string ParagraphsText(XmlQueryRuntime runtime, XPathNavigator node) {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        ElementContentIterator paragraphs = default(ElementContentIterator);
        paragraphs.Create(node, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        while (paragraphs.MoveNext()) {
            if (text.Length > 0) {
                text.Append('\n');
            }
            text.Append(paragraphs.Current.Value);
        }
        return text.ToString();
    }

    /// <summary>
    /// Writes an ODF formula with spreadsheet references: the "of:" / "=" lead is dropped,
    /// "[.A1]" becomes A1, "[Sheet2.A1:.B2]" Sheet2!A1:B2 ('quoted' sheet names stay quoted),
    /// references to the table named tableName lose their sheet, and ";" separates arguments
    /// as ",".
    /// </summary>
    private static void WriteTranslatedFormula(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> formula, IList<XPathNavigator> tableName) {
        XmlQueryOutput output = runtime.Output;
        string text = XsltConvert.ToString(formula);
        string table = tableName.Count > 0 ? tableName[0].Value : "";
        output.WriteString(TranslateFormula(text, table));
    }

    private static string TranslateFormula(string text, string table) {
        if (text.StartsWith("of:")) {
            text = text.Substring(3);
        }
        if (text.StartsWith("=")) {
            text = text.Substring(1);
        }
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        bool inString = false;
        for (int i = 0; i < text.Length; i++) {
            char c = text[i];
            if (c == '"') {
                inString = !inString;
                result.Append(c);
            }
            else if (!inString && c == '[') {
                int end = text.IndexOf(']', i + 1);
                if (end < 0) {
                    end = text.Length;
                }
                string reference = text.Substring(i + 1, end - i - 1);
                string[] parts = reference.Split(':');
                for (int p = 0; p < parts.Length; p++) {
                    string part = parts[p];
                    int dot = part.LastIndexOf('.');
                    string sheet = dot > 0 ? part.Substring(0, dot) : "";
                    string cell = dot >= 0 ? part.Substring(dot + 1) : part;
                    string bareSheet = sheet.Replace("$", "").Trim('\'');
                    if (p > 0) {
                        result.Append(':');
                    }
                    if (sheet.Length > 0 && p == 0 && !string.Equals(bareSheet, table)) {
                        result.Append(sheet.Replace("$", "")).Append('!');
                    }
                    result.Append(cell);
                }
                i = end;
            }
            else if (!inString && c == ';') {
                result.Append(',');
            }
            else {
                result.Append(c);
            }
        }
        return result.ToString();
    }

    // The dxf position (1-based: dxf 0 is the fixed one) of a style:map among the maps with a
    // condition in the content's automatic styles, as WriteDxfs writes them.
    private static int DxfPosition(XmlQueryRuntime runtime, XPathNavigator map) {
        XPathNavigator root = map.Clone();
        root.MoveToRoot();
        int position = 0;
        ElementContentIterator documents = default(ElementContentIterator), sections = default(ElementContentIterator), styles = default(ElementContentIterator), maps = default(ElementContentIterator);
        documents.Create(root, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                styles.Create(sections.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                while (styles.MoveNext()) {
                    maps.Create(styles.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
                    while (maps.MoveNext()) {
                        if (string.IsNullOrEmpty(AttributeValue(runtime, maps.Current, 71, 15))) {
                            continue;
                        }
                        position++;
                        if (maps.Current.IsSamePosition(map)) {
                            return position;
                        }
                    }
                }
            }
        }
        return 0;
    }

    // Writes the conditionalFormatting of a cell style's maps over sqref: one cfRule per map
    // with a condition (cellIs with operator and formulas, or an expression for
    // is-true-formula), each with its dxf and the next priority.
    private static void WriteConditionalFormatting(XmlQueryRuntime runtime, XPathNavigator style, string sqref, string table) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator maps = default(ElementContentIterator);
        maps.Create(style, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
        bool open = false;
        int[] priority = conditionalPriorities.GetValue(runtime, key => new int[1]);
        while (maps.MoveNext()) {
            string condition = AttributeValue(runtime, maps.Current, 71, 15);
            if (string.IsNullOrEmpty(condition)) {
                continue;
            }
            if (!open) {
                output.WriteStartElement("", "conditionalFormatting", SpreadsheetMainNs);
                WriteAttribute(output, "sqref", sqref);
                open = true;
            }
            string body = condition.StartsWith("of:") ? condition.Substring(3) : condition;
            output.WriteStartElement("", "cfRule", SpreadsheetMainNs);
            List<string> formulas = new List<string>();
            if (body.StartsWith("is-true-formula(")) {
                WriteAttribute(output, "type", "expression");
                formulas.Add(body.Substring(16, Math.Max(0, body.Length - 17)));
            }
            else {
                WriteAttribute(output, "type", "cellIs");
                string op = ConditionOperator(body) ?? "equal";
                if (op == "between" || op == "notBetween") {
                    int open1 = body.IndexOf('(');
                    int close1 = body.LastIndexOf(')');
                    string arguments = open1 >= 0 && close1 > open1 ? body.Substring(open1 + 1, close1 - open1 - 1) : "";
                    char separator = arguments.Contains(";") ? ';' : ',';
                    int split = arguments.IndexOf(separator);
                    formulas.Add(split >= 0 ? arguments.Substring(0, split) : arguments);
                    formulas.Add(split >= 0 ? arguments.Substring(split + 1) : "");
                }
                else {
                    string[] operators = { "<=", ">=", "!=", "<", ">", "=" };
                    foreach (string candidate in operators) {
                        int at = body.IndexOf(candidate, StringComparison.Ordinal);
                        if (at >= 0) {
                            formulas.Add(body.Substring(at + candidate.Length));
                            break;
                        }
                    }
                }
                WriteAttribute(output, "operator", op);
            }
            WriteAttribute(output, "dxfId", DxfPosition(runtime, maps.Current).ToString(CultureInfo.InvariantCulture));
            priority[0]++;
            WriteAttribute(output, "priority", priority[0].ToString(CultureInfo.InvariantCulture));
            foreach (string formula in formulas) {
                output.WriteStartElement("", "formula", SpreadsheetMainNs);
                output.WriteString(TranslateFormula(formula.Trim(), table));
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        if (open) {
            output.WriteEndElement();
        }
    }

    // The conditional formatting of one cell (its style's maps) over its columns and rows.
    private static void WriteCellConditional(XmlQueryRuntime runtime, XPathNavigator cell, double column, double row, double rows, double columns, string table) {
        XPathNavigator style = FindContentStyle(runtime, cell, "table-cell", AttributeValue(runtime, cell, 33, 8));
        if (style == null || double.IsNaN(column) || double.IsNaN(row)) {
            return;
        }
        ElementContentIterator maps = default(ElementContentIterator);
        maps.Create(style, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
        if (!maps.MoveNext()) {
            return;
        }
        double lastColumn = Math.Min(16384d, column + Math.Max(1d, columns) - 1d);
        double lastRow = Math.Min(1048576d, row + Math.Max(1d, rows) - 1d);
        string first = ColumnLetters(column) + XsltConvert.ToString(row);
        string sqref = lastColumn > column || lastRow > row ? first + ":" + ColumnLetters(lastColumn) + XsltConvert.ToString(lastRow) : first;
        WriteConditionalFormatting(runtime, style, sqref, table);
    }

    /// <summary>
    /// Conditional formatting of a table, from this row on: the cells of each row are walked
    /// from the first (ProcessConditionalCell, or ProcessRepeatedRowConditionalCell for a repeated row), the row number moving on by each row's
    /// repeat count.
    /// </summary>
    private static void WriteTableConditionalFormats(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator rowNumber, XPathNavigator colNumber, XPathNavigator tableName, XPathNavigator ColumnTagNum, XPathNavigator MergeCell) {
        double number = XsltConvert.ToDouble(rowNumber.Value);
        XPathNavigator current = row;
        while (current != null) {
            string repeated = AttributeValue(runtime, current, 60, 8);
            double repeat = RepeatCount(repeated, 1048576d, 65536d);
            ContentIterator cells = default(ContentIterator);
            cells.Create(current);
            while (cells.MoveNext()) {
                if (cells.Current.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(cells.Current, 32, 8) || runtime.IsQNameEqual(cells.Current, 152, 8))) {
                    XPathNavigator rowText = runtime.TextRtfConstruction(XsltConvert.ToString(number), ConditionalStylesheetUri);
                    if (repeat > 1d) {
                        ProcessRepeatedRowConditionalCell(runtime, cells.Current, runtime.TextRtfConstruction(colNumber.Value, ConditionalStylesheetUri), rowText, runtime.TextRtfConstruction(XsltConvert.ToString(repeat), ConditionalStylesheetUri), AsSequence(ColumnTagNum), AsSequence(MergeCell), AsSequence(tableName));
                    }
                    else {
                        ProcessConditionalCell(runtime, cells.Current, runtime.TextRtfConstruction(colNumber.Value, ConditionalStylesheetUri), rowText, AsSequence(ColumnTagNum), AsSequence(MergeCell), AsSequence(tableName));
                    }
                    break;
                }
            }
            number += repeat;
            current = NextRowOfTable(runtime, current);
        }
    }

    /// <summary>
    /// Conditional step for one cell of a row: its conditional formatting at colNumber in
    /// rowNumber, then the next cell of the row through ProcessNextConditionalCell.
    /// </summary>
    private static void ProcessConditionalCell(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, XPathNavigator rowNumber, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> tableName) {
        double repeat = RepeatCount(AttributeValue(runtime, cell, 62, 8), 16384d, 256d);
        WriteCellConditional(runtime, cell, XsltConvert.ToDouble(colNumber.Value), XsltConvert.ToDouble(rowNumber.Value), 1d, repeat, XsltConvert.ToString(tableName));
        ProcessNextConditionalCell(runtime, cell, AsSequence(colNumber), AsSequence(rowNumber), TableColumnTagNum, MergeCell, tableName);
    }

    /// <summary>
    /// Conditional step for one cell of a repeated row: hands the cell to ProcessNextRepeatedConditionalCell with the row's
    /// repeat count and the cell's own column repeat, ProcessNextRepeatedConditionalCell writing it (WriteRepeatedCellConditional) and walking on.
    /// </summary>
    private static void ProcessRepeatedRowConditionalCell(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, XPathNavigator rowNumber, XPathNavigator RepetedRow, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> tableName) {
        double repeat = RepeatCount(AttributeValue(runtime, cell, 62, 8), 16384d, 256d);
        ProcessNextRepeatedConditionalCell(runtime, cell, AsSequence(colNumber), AsSequence(rowNumber), TableColumnTagNum, MergeCell, tableName, AsSequence(RepetedRow), repeat);
    }

    /// <summary>
    /// Conditional formatting of one cell over RepetedRow rows from rowNumber and RepetedCol
    /// columns from colNumber.
    /// </summary>
    private static void WriteRepeatedCellConditional(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, XPathNavigator rowNumber, XPathNavigator TableColumnTagNum, XPathNavigator MergeCell, XPathNavigator tableName, XPathNavigator RepetedRow, XPathNavigator RepetedCol) {
        WriteCellConditional(runtime, cell, XsltConvert.ToDouble(colNumber.Value), XsltConvert.ToDouble(rowNumber.Value), XsltConvert.ToDouble(RepetedRow.Value), XsltConvert.ToDouble(RepetedCol.Value), tableName.Value);
    }

    /// <summary>
    /// Conditional formatting that comes from column defaults: for each column of the table
    /// whose default cell style has conditions (it is in ConditionalCellStyle, "name|..."), the
    /// rules over the whole of its columns.
    /// </summary>
    private static void WriteColumnConditionalFormats(XmlQueryRuntime runtime, XPathNavigator table, XPathNavigator tableName, XPathNavigator ConditionalCellStyle) {
        DescendantIterator columns = default(DescendantIterator);
        columns.Create(table, runtime.GetNameFilter(42), false);
        if (!columns.MoveNext()) {
            return;
        }
        double first = 1d;
        XPathNavigator current = columns.Current.Clone();
        while (current != null && first <= 16384d) {
            double repeat = RepeatCount(AttributeValue(runtime, current, 62, 8), 16384d, 256d);
            double last = Math.Min(16384d, first + repeat - 1d);
            string styleName = AttributeValue(runtime, current, 567, 8);
            if (styleName != null && XsltFunctions.Contains(ConditionalCellStyle.Value, styleName + "|")) {
                XPathNavigator style = FindContentStyle(runtime, current, "table-cell", styleName);
                if (style != null) {
                    WriteConditionalFormatting(runtime, style, ColumnLetters(first) + ":" + ColumnLetters(last), tableName.Value);
                }
            }
            first = last + 1d;
            current = NextColumnOfTable(runtime, current);
        }
    }
}
