using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// table:table: a w:tbl where the table stands. w:tblPr holds the width of the table's style,
    /// w:tblGrid a w:gridCol per column (table:number-columns-repeated counted) with the
    /// style:column-width of its style in twips, and each row (those of table:table-header-rows
    /// too) is a w:tr. A table:table-cell is a w:tc (its w:tcPr through WriteTableCellProperties) whose content goes
    /// through the default mode and which ends with a paragraph. A table:covered-table-cell
    /// covered by a column span writes nothing; one covered by a row span continues the merge of
    /// the cell above that starts in its column.
    /// </summary>
    private static void WriteTable(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        // The table style's properties go to every cell, where shading and text direction fall
        // back to them.
        IList<XPathNavigator> tableProp = SelectStylePropertyElements(runtime, FindTableElementStyles(runtime, current), 728);
        List<double> widths = new List<double>();
        List<XPathNavigator> rows = new List<XPathNavigator>();
        NodeKindContentIterator children = default(NodeKindContentIterator);
        children.Create(current, XPathNodeType.Element);
        while (children.MoveNext()) {
            if (runtime.IsQNameEqual(children.Current, 720, 718)) {
                double width = StyleLengthInTwips(runtime, FindTableElementStyles(runtime, children.Current), "style:column-width");
                // Runs once per repetition and counts fractions up, so a repeat of 2.5 adds three
                // columns, while 0 or a non-numeric value (NaN) adds none.
                for (double repeated = TableRepeatOrSpanCount(runtime, children.Current, 725); repeated > 0d; repeated--) {
                    widths.Add(width);
                }
            } else if (runtime.IsQNameEqual(children.Current, 721, 718)) {
                // Current moves on with the iterator, so each row is kept as a clone.
                rows.Add(children.Current.Clone());
            } else if (runtime.IsQNameEqual(children.Current, 722, 718)) {
                // Header rows are appended where their group stands, so rows stay in document
                // order and header rows get no separate treatment.
                ElementContentIterator headerRows = default(ElementContentIterator);
                headerRows.Create(children.Current, runtime.GetAtomizedName(721), runtime.GetAtomizedName(718));
                while (headerRows.MoveNext()) {
                    rows.Add(headerRows.Current.Clone());
                }
            }
        }
        output.WriteStartElement("w", "tbl", w);
        output.WriteStartElement("w", "tblPr", w);
        output.WriteStartElement("w", "tblW", w);
        output.WriteStartAttributeUnchecked("w", "w", w);
        // Zero when the table has no style or its style sets no width.
        output.WriteStringUnchecked(XsltConvert.ToString(StyleLengthInTwips(runtime, FindTableElementStyles(runtime, current), "style:width")));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "type", w);
        output.WriteStringUnchecked(type(runtime).Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("w", "tblGrid", w);
        // One w:gridCol per repeated column, so a grid column index is also an index into widths.
        for (int index = 0; index < widths.Count; index++) {
            output.WriteStartElement("w", "gridCol", w);
            output.WriteStartAttributeUnchecked("w", "w", w);
            output.WriteStringUnchecked(XsltConvert.ToString(widths[index]));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        for (int row = 0; row < rows.Count; row++) {
            IList<XPathNavigator> rowProp = SelectStylePropertyElements(runtime, FindTableElementStyles(runtime, rows[row]), 729);
            output.WriteStartElement("w", "tr", w);
            // column is where the next cell starts; spanEnd is the column after the span of the
            // last table:table-cell of the row.
            double column = 0d, spanEnd = 0d;
            NodeKindContentIterator cells = default(NodeKindContentIterator);
            cells.Create(rows[row], XPathNodeType.Element);
            while (cells.MoveNext()) {
                // Column advances by one per repetition and for covered cells as well, so it stays
                // the grid index. A cell spanning three columns is followed by two covered cells,
                // which step column over the spanned columns.
                for (double repeated = TableRepeatOrSpanCount(runtime, cells.Current, 725); repeated > 0d; repeated--, column++) {
                    if (runtime.IsQNameEqual(cells.Current, 723, 718)) {
                        // A cell at column 1 spanning 3 gives spanEnd 4, so covered cells at
                        // columns 2 and 3 are taken as horizontal and write nothing.
                        spanEnd = column + TableRepeatOrSpanCount(runtime, cells.Current, 726);
                        output.WriteStartElement("w", "tc", w);
                        // A row span above 1 starts a vertical merge. Otherwise merge is null, and
                        // no w:vMerge is written.
                        WriteTableCellProperties(runtime, cells.Current, widths, column, rowProp, tableProp, TableRepeatOrSpanCount(runtime, cells.Current, 727) > 1d ? "restart" : null);
                        int position = 0;
                        XPathNavigator last = null;
                        ContentIterator content = default(ContentIterator);
                        content.Create(cells.Current);
                        while (content.MoveNext()) {
                            // Position counts every child node, text included, but last tracks
                            // only elements. A cell holding only text still gets the closing
                            // paragraph.
                            position++;
                            if (content.Current.NodeType == XPathNodeType.Element) {
                                last = SyncToNavigator(last, content.Current);
                            }
                            ApplyDefaultTemplates(runtime, content.Current, XsltConvert.ToDouble(position));
                        }
                        // A cell must end with a paragraph: an empty cell or one that ends with a
                        // table gets an empty one.
                        if (last == null || runtime.IsQNameEqual(last, 719, 718)) {
                            output.WriteStartElement("w", "p", w);
                            output.WriteEndElement();
                        }
                        output.WriteEndElement();
                    } else if (runtime.IsQNameEqual(cells.Current, 724, 718) && column >= spanEnd) {
                        // The cell that spans down to here: in the nearest row above where the last
                        // table:table-cell starting at or before this column reaches it.
                        for (int above = row - 1; above >= 0; above--) {
                            XPathNavigator found = null;
                            double start = 0d, foundStart = 0d;
                            NodeKindContentIterator aboveCells = default(NodeKindContentIterator);
                            aboveCells.Create(rows[above], XPathNodeType.Element);
                            // Start sums repeat counts, not spans, because the covered cells in
                            // that row fill the spanned columns themselves. The walk stops once a
                            // cell starts past column.
                            while (start <= column && aboveCells.MoveNext()) {
                                if (runtime.IsQNameEqual(aboveCells.Current, 723, 718)) {
                                    found = SyncToNavigator(found, aboveCells.Current);
                                    foundStart = start;
                                }
                                start += TableRepeatOrSpanCount(runtime, aboveCells.Current, 725);
                            }
                            // The row above has no cell reaching this column, for example because
                            // it is covered there too, so the search climbs to the next row up.
                            if (found == null || foundStart + TableRepeatOrSpanCount(runtime, found, 726) <= column) {
                                continue;
                            }
                            // Only the merged cell's first column writes a continuation. The
                            // following covered columns find the same cell starting before them
                            // and write nothing. The continuation takes the found cell's style and
                            // span, so its width and w:gridSpan match the cell that starts the
                            // merge.
                            if (foundStart == column) {
                                output.WriteStartElement("w", "tc", w);
                                WriteTableCellProperties(runtime, found, widths, column, rowProp, tableProp, "");
                                output.WriteStartElement("w", "p", w);
                                output.WriteEndElement();
                                output.WriteEndElement();
                            }
                            // The nearest row with a reaching cell ends the search. If no row has
                            // one, the covered cell writes nothing.
                            break;
                        }
                    }
                }
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The w:tcPr of a cell starting at column: w:tcW (the widths of the columns it spans),
    /// w:gridSpan (table:number-columns-spanned), w:vMerge with the value merge ("restart", or
    /// "" where the merge goes on; none when merge is null), then the borders (WriteTableCellBorders), shading (WriteTableCellShading)
    /// and text direction (WriteTableCellTextDirection) of the style:table-cell-properties of its style.
    /// </summary>
    private static void WriteTableCellProperties(XmlQueryRuntime runtime, XPathNavigator cell, List<double> widths, double column, IList<XPathNavigator> rowProp, IList<XPathNavigator> tableProp, string merge) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        IList<XPathNavigator> cellProp = SelectStylePropertyElements(runtime, FindTableElementStyles(runtime, cell), 730);
        double span = TableRepeatOrSpanCount(runtime, cell, 726);
        double width = 0d;
        // With widths 1440, 720 and 2160, a cell at column 1 spanning 2 gets 720 + 2160 = 2880.
        // Columns past the grid are not counted, so a span wider than the grid gives only the
        // widths that exist.
        for (int index = (int)column; index < column + span && index < widths.Count; index++) {
            width += widths[index];
        }
        // The children follow the schema's sequence for w:tcPr: width, grid span, vertical merge,
        // borders, shading, text direction. Reordering them gives invalid WordprocessingML.
        output.WriteStartElement("w", "tcPr", w);
        output.WriteStartElement("w", "tcW", w);
        output.WriteStartAttributeUnchecked("w", "w", w);
        output.WriteStringUnchecked(XsltConvert.ToString(width));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "type", w);
        output.WriteStringUnchecked(type(runtime).Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // A span of 1 writes no w:gridSpan.
        if (span > 1d) {
            output.WriteStartElement("w", "gridSpan", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(XsltConvert.ToString(span));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        if (merge != null) {
            output.WriteStartElement("w", "vMerge", w);
            // An empty merge writes w:vMerge with no w:val, which continues the merge from the
            // cell above.
            if (!string.Equals(merge, "")) {
                output.WriteStartAttributeUnchecked("w", "val", w);
                output.WriteStringUnchecked(merge);
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
        WriteTableCellBorders(runtime, cell, cellProp);
        WriteTableCellShading(runtime, cellProp, rowProp, tableProp);
        WriteTableCellTextDirection(runtime, cellProp, tableProp);
        output.WriteEndElement();
    }

    /// <summary>
    /// A whole-number table attribute of node (table:number-columns-repeated, -spanned,
    /// table:number-rows-spanned), 1 when it is missing.
    /// </summary>
    private static double TableRepeatOrSpanCount(XmlQueryRuntime runtime, XPathNavigator node, int name) {
        XPathNavigator attribute = SyncToNavigator(null, node);
        // A value that is not a number gives NaN, which every count loop and comparison here
        // treats as no repetition and no span.
        return attribute.MoveToAttribute(runtime.GetAtomizedName(name), runtime.GetAtomizedName(718)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
    }

    /// <summary>
    /// The style:style that the table:style-name of node names.
    /// </summary>
    private static IList<XPathNavigator> FindTableElementStyles(XmlQueryRuntime runtime, XPathNavigator node) {
        XPathNavigator name = SyncToNavigator(null, node);
        // A node with no style name gets an empty list, so every property lookup for it finds
        // nothing.
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(718))) {
            return XmlQueryNodeSequence.Empty;
        }
        return LookupStyle(runtime, node, name.Value);
    }

    /// <summary>
    /// The properties elements (style:table-properties, style:table-row-properties,
    /// style:table-cell-properties: the name at index properties) of the styles.
    /// </summary>
    private static IList<XPathNavigator> SelectStylePropertyElements(XmlQueryRuntime runtime, IList<XPathNavigator> styles, int properties) {
        // Clones of the properties elements, first grouped by style and then in document order
        // within each style.
        XmlQueryNodeSequence result = XmlQueryNodeSequence.CreateOrReuse(null);
        for (int index = 0; index < styles.Count; index++) {
            ElementContentIterator children = default(ElementContentIterator);
            children.Create(styles[index], runtime.GetAtomizedName(properties), runtime.GetAtomizedName(8));
            while (children.MoveNext()) {
                result.AddClone(children.Current);
            }
        }
        return result;
    }

    /// <summary>
    /// A length property of the styles (read through WriteStyleProperty) in whole twips (WriteMeasureInTwips), 0 when no style
    /// sets it.
    /// </summary>
    private static double StyleLengthInTwips(XmlQueryRuntime runtime, IList<XPathNavigator> styles, string property) {
        XmlQueryOutput output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-tables.xsl";
        // The first fragment holds the raw property value and feeds the second, which converts it.
        // Each construction is ended before the next one starts.
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(property, baseUri), styles);
        XPathNavigator measure = runtime.EndRtfConstruction(out output);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteMeasureInTwips(runtime, XmlQueryNodeSequence.CreateOrReuse(null, measure), XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction("true", baseUri)));
        return XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
    }

    private static void WriteTableCellBorders(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> cellProp) {
        XmlQueryOutput output = runtime.Output;
        // The w:tcBorders element is always written, even when no side has a border.
        output.WriteStartElement("w", "tcBorders", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        string[] sides = { "top", "left", "bottom", "right" };

        XPathNavigator borderNavigator = null;
        bool hasBorder = false;
        for (int i = 0; i < cellProp.Count; i++) {
            borderNavigator = SyncToNavigator(borderNavigator, cellProp[i]);
            if (borderNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) {
                hasBorder = true;
                break;
            }
        }

        // When any cell properties element has the attribute checked first, that attribute and its
        // line width are written for all four sides. The side-specific attributes are then not
        // read.
        if (hasBorder) {
            foreach (string side in sides) {
                XmlQueryNodeSequence borders = new XmlQueryNodeSequence();
                XPathNavigator sideNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    sideNavigator = SyncToNavigator(sideNavigator, cellProp[i]);
                    if (sideNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) {
                        borders.AddClone(sideNavigator);
                    }
                }

                XmlQueryNodeSequence lineWidths = new XmlQueryNodeSequence();
                XPathNavigator widthNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    widthNavigator = SyncToNavigator(widthNavigator, cellProp[i]);
                    if (widthNavigator.MoveToAttribute(runtime.GetAtomizedName(254), runtime.GetAtomizedName(8))) {
                        lineWidths.AddClone(widthNavigator);
                    }
                }

                WriteTableCellBorderSide(runtime, borders, lineWidths, side);
            }
        } else {
            // Each index pairs a border attribute and a line width attribute with sides, in the
            // order top, left, bottom, right. The three arrays must keep that order.
            int[] borderNames = { 238, 239, 240, 241 };
            int[] lineWidthNames = { 255, 379, 256, 380 };

            for (int s = 0; s < sides.Length; s++) {
                XPathNavigator checkNavigator = null;
                bool hasSideBorder = false;
                for (int i = 0; i < cellProp.Count; i++) {
                    checkNavigator = SyncToNavigator(checkNavigator, cellProp[i]);
                    if (checkNavigator.MoveToAttribute(runtime.GetAtomizedName(borderNames[s]), runtime.GetAtomizedName(110))) {
                        hasSideBorder = true;
                        break;
                    }
                }
                // A side without its own border attribute is skipped, even if it has a line width.
                if (!hasSideBorder) {
                    continue;
                }

                XmlQueryNodeSequence borders = new XmlQueryNodeSequence();
                XPathNavigator sideNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    sideNavigator = SyncToNavigator(sideNavigator, cellProp[i]);
                    if (sideNavigator.MoveToAttribute(runtime.GetAtomizedName(borderNames[s]), runtime.GetAtomizedName(110))) {
                        borders.AddClone(sideNavigator);
                    }
                }

                XmlQueryNodeSequence lineWidths = new XmlQueryNodeSequence();
                XPathNavigator widthNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    widthNavigator = SyncToNavigator(widthNavigator, cellProp[i]);
                    if (widthNavigator.MoveToAttribute(runtime.GetAtomizedName(lineWidthNames[s]), runtime.GetAtomizedName(8))) {
                        lineWidths.AddClone(widthNavigator);
                    }
                }

                WriteTableCellBorderSide(runtime, borders, lineWidths, sides[s]);
            }
        }

        output.WriteEndElement();
    }

    private static void WriteTableCellShading(XmlQueryRuntime runtime, IList<XPathNavigator> cellProp, IList<XPathNavigator> rowProp, IList<XPathNavigator> tableProp) {
        XmlQueryOutput output = runtime.Output;
        // Priority order is cell, then row, then table. The first source with a colour other than
        // transparent gives the only w:shd.
        IList<XPathNavigator>[] sources = { cellProp, rowProp, tableProp };

        foreach (IList<XPathNavigator> props in sources) {
            XPathNavigator colorNavigator = null;
            bool hasColor = false;
            for (int i = 0; i < props.Count; i++) {
                colorNavigator = SyncToNavigator(colorNavigator, props[i]);
                if (colorNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
                    hasColor = true;
                    break;
                }
            }
            if (!hasColor) {
                continue;
            }

            XPathNavigator fillNavigator = null;
            bool hasFill = false;
            for (int i = 0; i < props.Count; i++) {
                fillNavigator = SyncToNavigator(fillNavigator, props[i]);
                if (fillNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))
                    && !string.Equals(fillNavigator.Value, "transparent")) {
                    hasFill = true;
                    break;
                }
            }
            // A source whose colours are all transparent falls through to the next source.
            if (!hasFill) {
                continue;
            }

            output.WriteStartElement("w", "shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("clear");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            string color = "";
            XPathNavigator valueNavigator = null;
            for (int i = 0; i < props.Count; i++) {
                valueNavigator = SyncToNavigator(valueNavigator, props[i]);
                if (valueNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
                    color = valueNavigator.Value;
                    break;
                }
            }

            // The XPath substring is 1-based and drops the first character, so "#ff0000" (length
            // 7) gives substring from 2 for 6 characters, which is "ff0000".
            output.WriteStringUnchecked(XsltFunctions.Substring(color, 2d, XsltConvert.ToDouble(color.Length) - 1d));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            break;
        }
    }

    private static void WriteTableCellTextDirection(XmlQueryRuntime runtime, IList<XPathNavigator> cellProp, IList<XPathNavigator> tableProp) {
        XmlQueryOutput output = runtime.Output;
        string direction = null;

        XPathNavigator cellNavigator = null;
        for (int i = 0; i < cellProp.Count; i++) {
            cellNavigator = SyncToNavigator(cellNavigator, cellProp[i]);
            if (cellNavigator.MoveToAttribute(runtime.GetAtomizedName(382), runtime.GetAtomizedName(8))
                && string.Equals(cellNavigator.Value, "ltr")) {
                direction = "lrTb";
                break;
            }
        }

        // Cell values win over table values, and ltr wins over ttb whatever order the cell
        // properties elements come in. Only these exact values count.
        if (direction == null) {
            cellNavigator = null;
            for (int i = 0; i < cellProp.Count; i++) {
                cellNavigator = SyncToNavigator(cellNavigator, cellProp[i]);
                if (cellNavigator.MoveToAttribute(runtime.GetAtomizedName(382), runtime.GetAtomizedName(8))
                    && string.Equals(cellNavigator.Value, "ttb")) {
                    direction = "tbRl";
                    break;
                }
            }
        }

        if (direction == null) {
            XPathNavigator tableNavigator = null;
            for (int i = 0; i < tableProp.Count; i++) {
                tableNavigator = SyncToNavigator(tableNavigator, tableProp[i]);
                if (tableNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(8))
                    && string.Equals(tableNavigator.Value, "tb-rl")) {
                    direction = "tbRl";
                    break;
                }
            }
        }

        if (direction == null) {
            XPathNavigator tableNavigator = null;
            for (int i = 0; i < tableProp.Count; i++) {
                tableNavigator = SyncToNavigator(tableNavigator, tableProp[i]);
                if (tableNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(8))
                    && string.Equals(tableNavigator.Value, "lr-tb")) {
                    direction = "lrTb";
                    break;
                }
            }
        }

        // Without a matching value in the cell or table properties, no w:textDirection is written.
        if (direction != null) {
            output.WriteStartElement("w", "textDirection", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(direction);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
}
