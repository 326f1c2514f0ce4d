using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// Writes the drawing part of a sheet: one anchor per frame that holds a picture (PictureHref)
    /// or a chart (ChartHref): a frame anchored in a cell spans from that cell to its end cell;
    /// any other is placed absolutely by its svg:x / svg:y and sized by svg:width / svg:height
    /// (converted to EMU). The picture's fill and shape properties are written by WritePictureBlipFill; a chart is a
    /// graphic frame naming its chart part by the frame's generated id, as WriteDrawingRelationships relates it.
    /// </summary>
    private static void WriteDrawing(XmlQueryRuntime runtime, XPathNavigator odfData) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator frames = default(DescendantIterator);
        XPathNavigator attribute = null;
        output.WriteStartElement("xdr", "wsDr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        int pictureCount = 0;
        frames.Create(odfData, runtime.GetNameFilter(141), false);
        while (frames.MoveNext()) {
            string chart = ChartHref(runtime, frames.Current);
            if (PictureHref(runtime, frames.Current) == null && chart == null) {
                continue;
            }
            pictureCount++;
            string[] emu = new string[4];
            int[] names = { 182, 183, 177, 178 };
            for (int i = 0; i < 4; i++) {
                attribute = SyncToNavigator(attribute, frames.Current);
                string measure = attribute.MoveToAttribute(runtime.GetAtomizedName(names[i]), runtime.GetAtomizedName(111)) ? attribute.Value.Trim() : "0cm";
                // A length is a number followed by its unit; the unit gives the EMU factor.
                double factor = measure.EndsWith("cm", StringComparison.Ordinal) ? 360000d : measure.EndsWith("mm", StringComparison.Ordinal) ? 36000d : measure.EndsWith("in", StringComparison.Ordinal) ? 914400d : measure.EndsWith("pt", StringComparison.Ordinal) ? 12700d : measure.EndsWith("pc", StringComparison.Ordinal) ? 152400d : measure.EndsWith("px", StringComparison.Ordinal) ? 9525d : 360000d;
                string number = XsltFunctions.Translate(measure, "abcdefghijklmnopqrstuvwxyz", "");
                double value = XsltConvert.ToDouble(number) * factor;
                emu[i] = XsltConvert.ToString(double.IsNaN(value) ? 0d : Math.Round(value));
            }
            XPathNavigator cell = frames.Current.Clone();
            if (cell.MoveToParent() && (runtime.IsQNameEqual(cell, 32, 8) || runtime.IsQNameEqual(cell, 152, 8)) && AttributeValue(runtime, frames.Current, 575, 8) != null) {
                // A frame anchored in a cell (its svg:x / svg:y measured from that cell) spans to
                // its table:end-cell-address: the offsets are those of WriteAnchorStartColumnOffset, WriteAnchorStartRowOffset (start) and WriteAnchorEndColumnOffset, WriteAnchorEndRowOffset
                // (end, table:end-x / table:end-y).
                double startColumn, startRow, endColumn, endRow;
                AnchorStart(runtime, frames.Current, out startColumn, out startRow);
                AnchorEnd(runtime, frames.Current, out endColumn, out endRow);
                output.WriteStartElement("xdr", "twoCellAnchor", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartAttributeUnchecked("editAs");
                output.WriteStringUnchecked("oneCell");
                output.WriteEndAttributeUnchecked();
                for (int corner = 0; corner < 2; corner++) {
                    output.WriteStartElement("xdr", corner == 0 ? "from" : "to", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                    output.WriteStartElement("xdr", "col", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                    output.WriteString(XsltConvert.ToString(corner == 0 ? startColumn : endColumn));
                    output.WriteEndElement();
                    output.WriteStartElement("xdr", "colOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                    if (corner == 0) WriteAnchorStartColumnOffset(runtime, frames.Current); else WriteAnchorEndColumnOffset(runtime, frames.Current);
                    output.WriteEndElement();
                    output.WriteStartElement("xdr", "row", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                    output.WriteString(XsltConvert.ToString(corner == 0 ? startRow : endRow));
                    output.WriteEndElement();
                    output.WriteStartElement("xdr", "rowOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                    if (corner == 0) WriteAnchorStartRowOffset(runtime, frames.Current); else WriteAnchorEndRowOffset(runtime, frames.Current);
                    output.WriteEndElement();
                    output.WriteEndElement();
                }
            }
            else {
                output.WriteStartElement("xdr", "absoluteAnchor", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartElement("xdr", "pos", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartAttributeUnchecked("x");
                output.WriteStringUnchecked(emu[0]);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("y");
                output.WriteStringUnchecked(emu[1]);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElement("xdr", "ext", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartAttributeUnchecked("cx");
                output.WriteStringUnchecked(emu[2]);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("cy");
                output.WriteStringUnchecked(emu[3]);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            if (chart != null) {
                output.WriteStartElement("xdr", "graphicFrame", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartElement("xdr", "nvGraphicFramePr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartElement("xdr", "cNvPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteStartAttributeUnchecked("id");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(pictureCount + 1)));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("name");
                output.WriteStringUnchecked(string.Concat("Chart ", XsltConvert.ToString(XsltConvert.ToDouble(pictureCount))));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElement("xdr", "cNvGraphicFramePr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteStartElement("xdr", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                string[] corner = { "off", "x", "y", "ext", "cx", "cy" };
                for (int i = 0; i < corner.Length; i += 3) {
                    output.WriteStartElement("a", corner[i], "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartAttributeUnchecked(corner[i + 1]);
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(corner[i + 2]);
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
                output.WriteEndElement();
                output.WriteStartElement("a", "graphic", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartElement("a", "graphicData", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("uri");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/drawingml/2006/chart");
                output.WriteEndAttributeUnchecked();
                output.WriteStartElement("c", "chart", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(runtime.GenerateId(frames.Current));
                output.WriteEndAttribute();
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteStartElement("xdr", "clientData", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                output.WriteEndElement();
                output.WriteEndElement();
                continue;
            }
            output.WriteStartElement("xdr", "pic", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            output.WriteStartElement("xdr", "nvPicPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            output.WriteStartElement("xdr", "cNvPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(pictureCount + 1)));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            output.WriteStringUnchecked(string.Concat("Picture ", XsltConvert.ToString(XsltConvert.ToDouble(pictureCount))));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("xdr", "cNvPicPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            output.WriteEndElement();
            output.WriteEndElement();
            WritePictureBlipFill(runtime, frames.Current, runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"), runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"));
            output.WriteEndElement();
            output.WriteStartElement("xdr", "clientData", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The link of the picture a frame holds: its draw:image's xlink:href, or null when the frame
    /// has no linked image or is an object's frame (a chart keeps only its replacement image
    /// there; ChartHref finds its chart).
    /// </summary>
    private static string PictureHref(XmlQueryRuntime runtime, XPathNavigator frame) {
        ElementContentIterator children = default(ElementContentIterator);
        children.Create(frame, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
        if (children.MoveNext()) {
            return null;
        }
        children.Create(frame, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
        while (children.MoveNext()) {
            XPathNavigator image = children.Current.Clone();
            if (image.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) && image.Value.Length != 0) {
                return image.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// The object a frame holds when it is a chart: its draw:object's xlink:href ("./Object 1"),
    /// whose sub-document (href + "/content.xml") has a chart:chart (key chart), or null.
    /// </summary>
    private static string ChartHref(XmlQueryRuntime runtime, XPathNavigator frame) {
        ElementContentIterator objects = default(ElementContentIterator);
        objects.Create(frame, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
        while (objects.MoveNext()) {
            string href = AttributeValue(runtime, objects.Current, 42, 43);
            XPathNavigator content = href == null ? null : runtime.ExternalContext.GetDataSource(string.Concat(href, "/content.xml"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            if (content != null && LookupChartKey(runtime, content, "").Count != 0) {
                return href;
            }
        }
        return null;
    }

    /// <summary>
    /// The number of a chart frame's part (xl/charts/chart{n}.xml): its position among the chart
    /// frames of the whole document, so that the charts of all sheets are numbered in one run.
    /// </summary>
    private static double ChartNumber(XmlQueryRuntime runtime, XPathNavigator frame) {
        DescendantIterator frames = default(DescendantIterator);
        XPathNavigator root = frame.Clone();
        root.MoveToRoot();
        double number = 0d;
        frames.Create(root, runtime.GetNameFilter(141), false);
        while (frames.MoveNext()) {
            if (ChartHref(runtime, frames.Current) != null) {
                number = number + 1d;
            }
            if (frames.Current.IsSamePosition(frame)) {
                break;
            }
        }
        return number;
    }

    /// <summary>
    /// Whether a sheet has a drawing part: a frame under the table that holds a picture or a chart.
    /// </summary>
    private static bool HasPictureFrame(XmlQueryRuntime runtime, XPathNavigator table) {
        DescendantIterator frames = default(DescendantIterator);
        frames.Create(table, runtime.GetNameFilter(141), false);
        while (frames.MoveNext()) {
            if (PictureHref(runtime, frames.Current) != null || ChartHref(runtime, frames.Current) != null) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The relationships of a sheet's VML drawing: one image relationship per picture object,
    /// numbered "rId" + the object's count among the sheet objects, as WriteVmlPictureShapes numbers o:relid.
    /// Objects without a picture, marked pictures and embedded objects are counted but get none.
    /// </summary>
    private static void WriteVmlDrawingRels(XmlQueryRuntime runtime, XPathNavigator odfData, XPathNavigator sheetNum) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator objects = default(DescendantIterator);
        ElementContentIterator pictures = default(ElementContentIterator);
        XPathNavigator pictureNav = null;
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        int objectCount = 0;
        objects.Create(odfData, runtime.GetNameFilter(30), false);
        while (objects.MoveNext()) {
            objectCount++;
            bool hasPicture = false, hasMarker = false;
            string href = "";
            pictures.Create(objects.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
            while (pictures.MoveNext()) {
                if (!hasPicture) {
                    pictureNav = SyncToNavigator(pictureNav, pictures.Current);
                    if (pictureNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))) {
                        href = pictureNav.Value;
                    }
                }
                hasPicture = true;
                pictureNav = SyncToNavigator(pictureNav, pictures.Current);
                if (pictureNav.MoveToAttribute(runtime.GetAtomizedName(384), runtime.GetAtomizedName(52))) {
                    hasMarker = true;
                }
            }
            if (!hasPicture || hasMarker || XsltFunctions.Contains(href, "./Object")) {
                continue;
            }
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(string.Concat("rId", XsltConvert.ToString(XsltConvert.ToDouble(objectCount))));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            // A picture stored in the package ("Pictures/x.png") goes to the media folder under
            // its own file name; any other link is kept as it is.
            output.WriteStringUnchecked(XsltFunctions.StartsWith(href, "Pictures/") ? string.Concat("../media/", XsltFunctions.SubstringAfter(href, "Pictures/")) : href);
            output.WriteEndAttributeUnchecked();
            if (!XsltFunctions.StartsWith(href, "Pictures/")) {
                output.WriteStartAttributeUnchecked("TargetMode");
                output.WriteStringUnchecked("External");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The relationships of the revision headers: one revision log per tracked change.
    /// </summary>
    private static void WriteRevisionHeadersRels(XmlQueryRuntime runtime) {
        WriteRevisionLogRelationships(runtime);
    }

    /// <summary>
    /// The pivot table definition of one data pilot table.
    /// </summary>
    private static void WritePivotTable(XmlQueryRuntime runtime, XPathNavigator odfData) {
        WritePivotTableDefinition(runtime, odfData);
    }

    /// <summary>
    /// The relationships of a pivot table: its pivot cache definition.
    /// </summary>
    private static void WritePivotTableRels(XmlQueryRuntime runtime, XPathNavigator odfData) {
        Create_Relationships(runtime, odfData);
    }

    /// <summary>
    /// The relationships of a pivot cache definition: its records part.
    /// </summary>
    private static void WritePivotCacheDefinitionRels(XmlQueryRuntime runtime, XPathNavigator odfData) {
        Create_Relationships_1(runtime, odfData);
    }

    /// <summary>
    /// Writes the pivot cache definition of a data pilot table: its source is the worksheet
    /// range of table:source-cell-range ("Sheet1.A1:Sheet1.C5" gives sheet "Sheet1" and ref
    /// "A1:C5"), the records relationship id is the table's generated id (as
    /// Create_Relationships_1 writes it), one cache field per distinct source field name. The
    /// cache is refreshed on load, so no items are stored.
    /// </summary>
    private static void WritePivotCacheDefinition(XmlQueryRuntime runtime, XPathNavigator odfData) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator sources = default(ElementContentIterator);
        DescendantIterator fields = default(DescendantIterator);
        XPathNavigator sourceNav = null, fieldNav = null;
        string range = "";
        sources.Create(odfData, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
        while (sources.MoveNext()) {
            sourceNav = SyncToNavigator(sourceNav, sources.Current);
            if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                range = sourceNav.Value;
                break;
            }
        }
        string first = XsltFunctions.Contains(range, ":") ? XsltFunctions.SubstringBefore(range, ":") : range;
        string last = XsltFunctions.Contains(range, ":") ? XsltFunctions.SubstringAfter(range, ":") : range;
        string sheet = XsltFunctions.Translate(XsltFunctions.SubstringBefore(first, "."), "'$", "");
        string reference = string.Concat(XsltFunctions.Translate(XsltFunctions.SubstringAfter(first, "."), "$", ""), ":", XsltFunctions.Translate(XsltFunctions.Contains(last, ".") ? XsltFunctions.SubstringAfter(last, ".") : last, "$", ""));
        List<string> fieldNames = new List<string>();
        fields.Create(odfData, runtime.GetNameFilter(142), false);
        while (fields.MoveNext()) {
            fieldNav = SyncToNavigator(fieldNav, fields.Current);
            if (fieldNav.MoveToAttribute(runtime.GetAtomizedName(723), runtime.GetAtomizedName(8)) && fieldNav.Value.Length != 0 && !fieldNames.Contains(fieldNav.Value)) {
                fieldNames.Add(fieldNav.Value);
            }
        }
        output.WriteStartElement("", "pivotCacheDefinition", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStringUnchecked(runtime.GenerateId(odfData));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("refreshOnLoad");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("recordCount");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("", "cacheSource", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("worksheet");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("", "worksheetSource", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("ref");
        output.WriteStringUnchecked(reference);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("sheet");
        output.WriteStringUnchecked(sheet);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("", "cacheFields", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("count");
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(fieldNames.Count)));
        output.WriteEndAttributeUnchecked();
        foreach (string fieldName in fieldNames) {
            output.WriteStartElement("", "cacheField", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("name");
            output.WriteStringUnchecked(fieldName);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("numFmtId");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElement("", "sharedItems", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The records part of a pivot cache. The definition asks for a refresh on load, so the part
    /// holds no record.
    /// </summary>
    private static void WritePivotCacheRecords(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "pivotCacheRecords", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("count");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Applies the scenario mode to a table with a scenario count of 1: WriteScenario writes its scenario
    /// and the following scenario tables are chained from there.
    /// </summary>
    private static void WriteTableScenarios(XmlQueryRuntime runtime, XPathNavigator table) {
        ApplyScenarioTemplates(runtime, table, runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
    }

    /// <summary>
    /// Writes a cell address in absolute form: "B3" (or "$B$3") gives "$B$3", the column letters
    /// between the two "$" signs and the row number after the second one.
    /// </summary>
    private static void WriteCellCoordinates(XmlQueryRuntime runtime, XPathNavigator cell) {
        XmlQueryOutput output = runtime.Output;
        string address = XsltFunctions.Translate(cell.Value, "$", "");
        string row = XsltFunctions.Translate(address, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz", "");
        string column = XsltFunctions.Translate(address, "0123456789", "");
        output.WriteString(string.Concat("$", column, "$", row));
    }

    /// <summary>
    /// Writes the number of a one-letter column: "A" gives 1, "Z" gives 26 (WriteColumnLetterValue).
    /// </summary>
    private static void WriteColumnNumber(XmlQueryRuntime runtime, XPathNavigator column) {
        WriteColumnLetterValue(runtime, column);
    }

    /// <summary>
    /// Writes the number of a column of several letters added to the running value (WriteColumnNumberOfLetters): "AB"
    /// from 0 gives 28.
    /// </summary>
    private static void WriteMultiLetterColumnNumber(XmlQueryRuntime runtime, XPathNavigator columnName, XPathNavigator currentValue) {
        WriteColumnNumberOfLetters(runtime, columnName, currentValue);
    }

    /// <summary>
    /// The column letters of a column number counted from 0 (WriteColumnName): CheckPivotTableRow names a
    /// cell by them and its row number, in the form of the range's end cell ("C7").
    /// </summary>
    private static void XsltCopyOf(XmlQueryRuntime runtime, IList<XPathItem> items) {
        WriteColumnName(runtime, items);
    }

    /// <summary>
    /// The pivot walk applied to the next cell of a row: a cell goes on to CheckPivotTableRow
    /// with its column number and the running flags. Other nodes get the built-in rules.
    /// </summary>
    private static void TableCellSetColsInfo(XmlQueryRuntime runtime, XPathNavigator cell, IList<XPathItem> rowNumber, XPathNavigator column, IList<XPathItem> cellStart, IList<XPathItem> cellEnd, XPathNavigator isInPivotTable) {
        XmlQueryOutput output = runtime.Output;
        if (cell.NodeType == XPathNodeType.Element) {
            XmlQueryNodeSequence columnSeq = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, column);
            XmlQueryNodeSequence flagSeq = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, isInPivotTable);
            CheckPivotTableRow(runtime, cell, rowNumber, columnSeq, cellStart, cellEnd, flagSeq);
            return;
        }
        if ((1 << (int)cell.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(cell);
            while (iterator.MoveNext()) {
                TableCellSetColsInfo(runtime, iterator.Current, rowNumber, column, cellStart, cellEnd, isInPivotTable);
            }
        }
        else if ((1 << (int)cell.NodeType & 395) == 0) {
            output.WriteString(cell.Value);
        }
    }

    /// <summary>
    /// The revision-log mode applied to the next tracked change: a change element gets its
    /// revision log relationship (which moves on to the change after it). Other nodes get the
    /// built-in rules.
    /// </summary>
    private static void TableSetChangeInfo(XmlQueryRuntime runtime, XPathNavigator change) {
        XmlQueryOutput output = runtime.Output;
        if (change.NodeType == XPathNodeType.Element) {
            WriteRevisionLogRelationship(runtime, change);
            return;
        }
        if ((1 << (int)change.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(change);
            while (iterator.MoveNext()) {
                TableSetChangeInfo(runtime, iterator.Current);
            }
        }
        else if ((1 << (int)change.NodeType & 395) == 0) {
            output.WriteString(change.Value);
        }
    }

    // ---- xsl:key lookups: key() (SpreadsheetConverter2Oox.KeyFunction.cs) names them in key order; the
    // key definitions q ... z have the index ids 15 ... 24, which the Index* builders of
    // SpreadsheetConverter2Oox.cs build. ----

    // key style, fourth definition (style:style by style:name).
    private static IList<XPathNavigator> LookupStyleKey4(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_12(runtime, context, keyValue);
    }

    // key numtextStyle, first definition.
    private static IList<XPathNavigator> LookupNumTextStyleKey1(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_16(runtime, context, keyValue);
    }

    // key numtextStyle, second definition.
    private static IList<XPathNavigator> LookupNumTextStyleKey2(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_16(runtime, context, keyValue);
    }

    // key numtextStyle, third definition.
    private static IList<XPathNavigator> LookupNumTextStyleKey3(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index2_16(runtime, context, keyValue);
    }

    // key number, first definition (number styles by style:name).
    private static IList<XPathNavigator> LookupNumberKey1(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_19(runtime, context, keyValue);
    }

    // key number, second definition.
    private static IList<XPathNavigator> LookupNumberKey2(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_20(runtime, context, keyValue);
    }

    // key number, third definition.
    private static IList<XPathNavigator> LookupNumberKey3(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_20(runtime, context, keyValue);
    }

    // key number, fourth definition.
    private static IList<XPathNavigator> LookupNumberKey4(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index2_20(runtime, context, keyValue);
    }

    // key rows, first definition.
    private static IList<XPathNavigator> LookupRowsKey1(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_23(runtime, context, keyValue);
    }

    // key rows, second definition.
    private static IList<XPathNavigator> LookupRowsKey2(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_23(runtime, context, keyValue);
    }

    // ---- shared strings, text spaces, sheet names ----

    /// <summary>
    /// Writes one shared-string item per text cell of content.xml, in the order and by the rule
    /// that WriteSharedStringTable counts them (cells with a paragraph that are not numbers, currencies, dates or
    /// times), so that the cells' string indices follow the same numbering. The paragraphs of
    /// a cell are joined by line feeds.
    /// </summary>
    private static void WriteSharedStringItems(XmlQueryRuntime runtime, XPathNavigator content) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator documentIter = default(ElementContentIterator), bodyIter = default(ElementContentIterator), spreadsheetIter = default(ElementContentIterator), tableIter = default(ElementContentIterator);
        ElementContentIterator textIter = default(ElementContentIterator);
        DescendantIterator rowIter = default(DescendantIterator);
        ContentMergeIterator cellMerge = default(ContentMergeIterator);
        XPathNavigator valueType = null;
        List<XPathNavigator> rows = new List<XPathNavigator>();
        documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documentIter.MoveNext()) {
            bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (bodyIter.MoveNext()) {
                spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (spreadsheetIter.MoveNext()) {
                    tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                    while (tableIter.MoveNext()) {
                        rowIter.Create(tableIter.Current, runtime.GetNameFilter(5), false);
                        while (rowIter.MoveNext()) {
                            rows.Add(rowIter.Current.Clone());
                        }
                    }
                }
            }
        }
        cellMerge.Create(runtime.GetNameFilter(19));
        for (int rowIndex = 0; rowIndex <= rows.Count; rowIndex++) {
            IteratorResult state = cellMerge.MoveNext(rowIndex < rows.Count ? rows[rowIndex] : null);
            while (state == IteratorResult.HaveCurrentNode) {
                XPathNavigator cell = cellMerge.Current;
                textIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                bool counted = false;
                string firstText = null;
                if (textIter.MoveNext()) {
                    firstText = textIter.Current.Value;
                    valueType = SyncToNavigator(valueType, cell);
                    string type = valueType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) ? valueType.Value : null;
                    if (type == "float") {
                        counted = false;
                    }
                    else if (type == "string" || type == "boolean") {
                        counted = true;
                    }
                    else {
                        double number = XsltConvert.ToDouble(firstText);
                        bool excluded = number < 0 || number > 0;
                        if (!excluded) {
                            textIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                            while (textIter.MoveNext()) {
                                if (XsltConvert.ToDouble(textIter.Current.Value) == 0) {
                                    excluded = true;
                                    break;
                                }
                            }
                        }
                        excluded = excluded || XsltFunctions.Contains(firstText, ",") || XsltFunctions.Contains(firstText, "%") || type == "currency" || type == "date" || type == "time";
                        counted = !excluded;
                    }
                }
                if (counted) {
                    output.WriteStartElement("", "si", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    output.WriteStartElement("", "t", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    output.WriteStartAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace");
                    output.WriteString("preserve");
                    output.WriteEndAttribute();
                    int paragraphs = 0;
                    textIter.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                    while (textIter.MoveNext()) {
                        if (paragraphs++ > 0) {
                            output.WriteString("\n");
                        }
                        // The paragraph's content through the text mode (ApplyCellTextTemplates), which writes the
                        // spaces of text:s and the text of spans and links.
                        ApplyTemplatesToContent(runtime, textIter.Current);
                    }
                    output.WriteEndElement();
                    output.WriteEndElement();
                }
                state = cellMerge.MoveNext(null);
            }
            if (state == IteratorResult.NoMoreNodes) {
                break;
            }
        }
    }

    /// <summary>
    /// Writes the spaces of a text:s element: one space when no count is given, otherwise one
    /// space per step from the counter up to the count ("1" and "3" give three spaces).
    /// </summary>
    private static void WriteCountedSpaces(XmlQueryRuntime runtime, XPathNavigator counter, XPathNavigator count) {
        XmlQueryOutput output = runtime.Output;
        if (string.Equals(count.Value, "")) {
            output.WriteString(" ");
            return;
        }
        if (XsltConvert.ToDouble(counter.Value) <= XsltConvert.ToDouble(count.Value)) {
            output.WriteString(" ");
            WriteCountedSpaces(runtime, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(counter.Value) + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"), count);
        }
    }

    /// <summary>
    /// Writes the worksheet name of a table: its valid name (forbidden characters removed, at
    /// most 31 characters). When an earlier table already gives the same valid name, the sheet
    /// number is appended after "_" (and the name shortened to keep 31 characters), so that
    /// every sheet name of the workbook stays unique. An empty name becomes "Sheet" + number.
    /// </summary>
    private static void WriteUniqueSheetName(XmlQueryRuntime runtime, XPathNavigator table, XPathNavigator validSheetName, XPathNavigator sheetNumber) {
        XmlQueryOutput output = runtime.Output;
        PrecedingSiblingDocOrderIterator precedingTables = default(PrecedingSiblingDocOrderIterator);
        XPathNavigator nameNav = null;
        string name = validSheetName.Value;
        if (name.Length == 0) {
            output.WriteString(string.Concat("Sheet", sheetNumber.Value));
            return;
        }
        bool duplicate = false;
        precedingTables.Create(table, runtime.GetNameFilter(3));
        while (!duplicate && precedingTables.MoveNext()) {
            nameNav = SyncToNavigator(nameNav, precedingTables.Current);
            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                duplicate = string.Equals(XsltFunctions.Substring(XsltFunctions.Translate(nameNav.Value, "*\\/[]:'?", ""), 1d, 31d), name);
            }
        }
        if (duplicate) {
            string suffix = string.Concat("_", sheetNumber.Value);
            output.WriteString(string.Concat(XsltFunctions.Substring(name, 1d, 31d - suffix.Length), suffix));
        }
        else {
            output.WriteString(name);
        }
    }

    // ---- tracked changes ----

    /// <summary>
    /// The revision log part of one tracked change (the four change kinds): the part named by
    /// the change's generated id, as WriteRevisionLogRelationship targets it, holding the
    /// revisions written from this change on, starting with revision id 1.
    /// </summary>
    private static void WriteRevisionLogFromChange(XmlQueryRuntime runtime, XPathNavigator change) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, string.Concat("xl/revisions/revisionLog", runtime.GenerateId(change), ".xml"));
        output.WriteStartElement("", "revisions", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        WriteDeletionRevision(runtime, change, runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl"));
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Hands the revision chain on to the next tracked change after current (a following
    /// sibling change element) with the revision id increased by one.
    /// </summary>
    private static void ProcessNextRevisionChange(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator rId) {
        FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
        siblings.Create(current, runtime.GetTypeFilter(XPathNodeType.Element));
        if (siblings.MoveNext()) {
            string name = RevisionChangeName(siblings.Current);
            if (string.Equals(name, "table:cell-content-change") || string.Equals(name, "table:deletion") || string.Equals(name, "table:movement") || string.Equals(name, "table:insertion")) {
                WriteDeletionRevision(runtime, siblings.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(rId.Value) + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl"));
            }
        }
    }

    /// <summary>
    /// The revision-header mode applied to the next tracked change: each change kind gets its
    /// revision header, with the running count as parameter. Other nodes get the built-in rules.
    /// </summary>
    private static void Template_replacement_insertion_index_k_pos_1_from_param_flags(XmlQueryRuntime runtime, XPathNavigator change, XPathNavigator count) {
        XmlQueryOutput output = runtime.Output;
        if (change.NodeType == XPathNodeType.Element) {
            string name = RevisionChangeName(change);
            if (string.Equals(name, "table:cell-content-change") || string.Equals(name, "table:deletion") || string.Equals(name, "table:movement") || string.Equals(name, "table:insertion")) {
                Create_Header(runtime, change, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, count));
                return;
            }
        }
        if ((1 << (int)change.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(change);
            while (iterator.MoveNext()) {
                Template_replacement_insertion_index_k_pos_1_from_param_flags(runtime, iterator.Current, count);
            }
        }
        else if ((1 << (int)change.NodeType & 395) == 0) {
            output.WriteString(change.Value);
        }
    }

    // ---- merged cells ----

    /// <summary>
    /// Moves the merge walk to the next cell of the row (a table cell or covered cell), whose
    /// column is this one plus this cell's repeat count (1 when it has none).
    /// </summary>
    private static void ProcessNextMergeCell(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator colNumber, XPathNavigator rowNumber) {
        FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
        XPathNavigator repeat = null;
        siblings.Create(cell, runtime.GetTypeFilter(XPathNodeType.Element));
        while (siblings.MoveNext()) {
            if (!runtime.IsQNameEqual(siblings.Current, 32, 8) && !runtime.IsQNameEqual(siblings.Current, 152, 8)) {
                continue;
            }
            repeat = SyncToNavigator(repeat, cell);
            double step = repeat.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(repeat.Value) : 1d;
            ListCellMergedRange(runtime, siblings.Current, rowNumber, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(colNumber.Value) + step), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl"));
            return;
        }
    }

    /// <summary>
    /// Moves the merge walk to the next row of the same table (the next row in document order
    /// whose table has the generated id tableId), whose number is this one plus this row's
    /// repeat count (1 when it has none).
    /// </summary>
    private static void ProcessNextMergeRow(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator tableId, IList<XPathItem> rowNumber) {
        XPathFollowingIterator followingRows = default(XPathFollowingIterator);
        AncestorIterator tables = default(AncestorIterator);
        XPathNavigator repeat = null;
        repeat = SyncToNavigator(repeat, row);
        double step = repeat.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(repeat.Value) : 1d;
        followingRows.Create(row, runtime.GetNameFilter(5));
        while (followingRows.MoveNext()) {
            string id = "";
            tables.Create(followingRows.Current, runtime.GetNameFilter(3), false);
            if (tables.MoveNext()) {
                id = runtime.GenerateId(tables.Current);
            }
            if (!string.Equals(id, tableId.Value)) {
                continue;
            }
            XmlQueryItemSequence next = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(rowNumber) + step, 2, runtime));
            ListRowMergedCells(runtime, followingRows.Current, next);
            return;
        }
    }

    // ---- pivot tables ----

    /// <summary>
    /// Writes the content of a pivot table definition: its location (the target range of the
    /// data pilot table), one pivot field per cache field (distinct source field names, in the
    /// order WritePivotCacheDefinition lists them) with its axis, then the row, column and data
    /// fields that point at them by index.
    /// </summary>
    private static void WritePivotTableLocationAndFields(XmlQueryRuntime runtime, XPathNavigator pivot, XPathNavigator sourceRange) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator fields = default(DescendantIterator);
        XPathNavigator attribute = null;
        List<string> names = new List<string>();
        List<string> axes = new List<string>();
        List<int> rowFields = new List<int>(), colFields = new List<int>(), pageFields = new List<int>(), dataFields = new List<int>();
        List<string> dataFunctions = new List<string>();
        fields.Create(pivot, runtime.GetNameFilter(142), false);
        while (fields.MoveNext()) {
            attribute = SyncToNavigator(attribute, fields.Current);
            string name = attribute.MoveToAttribute(runtime.GetAtomizedName(723), runtime.GetAtomizedName(8)) ? attribute.Value : "";
            if (name.Length == 0) {
                continue;
            }
            int index = names.IndexOf(name);
            if (index < 0) {
                names.Add(name);
                axes.Add("");
                index = names.Count - 1;
            }
            attribute = SyncToNavigator(attribute, fields.Current);
            string orientation = attribute.MoveToAttribute(runtime.GetAtomizedName(731), runtime.GetAtomizedName(8)) ? attribute.Value : "";
            if (orientation == "row" && !rowFields.Contains(index)) {
                rowFields.Add(index);
                axes[index] = "axisRow";
            }
            else if (orientation == "column" && !colFields.Contains(index)) {
                colFields.Add(index);
                axes[index] = "axisCol";
            }
            else if (orientation == "page" && !pageFields.Contains(index)) {
                pageFields.Add(index);
                axes[index] = "axisPage";
            }
            else if (orientation == "data") {
                dataFields.Add(index);
                attribute = SyncToNavigator(attribute, fields.Current);
                string function = attribute.MoveToAttribute(runtime.GetAtomizedName(732), runtime.GetAtomizedName(8)) ? attribute.Value : "sum";
                // ODF names the functions as OOXML does, except for these two.
                dataFunctions.Add(function == "countnums" ? "countNums" : function == "stdevp" ? "stdDevp" : function == "stdev" ? "stdDev" : function == "varp" ? "varp" : function);
            }
        }
        attribute = SyncToNavigator(attribute, pivot);
        string target = attribute.MoveToAttribute(runtime.GetAtomizedName(733), runtime.GetAtomizedName(8)) ? attribute.Value : sourceRange.Value;
        string first = XsltFunctions.Contains(target, ":") ? XsltFunctions.SubstringBefore(target, ":") : target;
        string last = XsltFunctions.Contains(target, ":") ? XsltFunctions.SubstringAfter(target, ":") : target;
        string reference = string.Concat(XsltFunctions.Translate(XsltFunctions.Contains(first, ".") ? XsltFunctions.SubstringAfter(first, ".") : first, "$", ""), ":", XsltFunctions.Translate(XsltFunctions.Contains(last, ".") ? XsltFunctions.SubstringAfter(last, ".") : last, "$", ""));
        output.WriteStartElement("", "location", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("ref");
        output.WriteStringUnchecked(reference);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("firstHeaderRow");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("firstDataRow");
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(colFields.Count + 1)));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("firstDataCol");
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(rowFields.Count)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("", "pivotFields", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("count");
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(names.Count)));
        output.WriteEndAttributeUnchecked();
        for (int i = 0; i < names.Count; i++) {
            output.WriteStartElement("", "pivotField", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            if (axes[i].Length != 0) {
                output.WriteStartAttributeUnchecked("axis");
                output.WriteStringUnchecked(axes[i]);
                output.WriteEndAttributeUnchecked();
            }
            if (dataFields.Contains(i)) {
                output.WriteStartAttributeUnchecked("dataField");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteStartAttributeUnchecked("showAll");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        string[] listNames = { "rowFields", "colFields" };
        List<int>[] lists = { rowFields, colFields };
        for (int l = 0; l < 2; l++) {
            // Several data fields are laid out as one more column field, the data field itself (-2).
            bool dataLayout = l == 1 && dataFields.Count > 1;
            if (lists[l].Count == 0 && !dataLayout) {
                continue;
            }
            output.WriteStartElement("", listNames[l], "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("count");
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(lists[l].Count + (dataLayout ? 1 : 0))));
            output.WriteEndAttributeUnchecked();
            foreach (int index in lists[l]) {
                output.WriteStartElement("", "field", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("x");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(index)));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            if (dataLayout) {
                output.WriteStartElement("", "field", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("x");
                output.WriteStringUnchecked("-2");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        if (pageFields.Count > 0) {
            output.WriteStartElement("", "pageFields", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("count");
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(pageFields.Count)));
            output.WriteEndAttributeUnchecked();
            foreach (int index in pageFields) {
                output.WriteStartElement("", "pageField", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("fld");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(index)));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        if (dataFields.Count > 0) {
            output.WriteStartElement("", "dataFields", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("count");
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(dataFields.Count)));
            output.WriteEndAttributeUnchecked();
            for (int i = 0; i < dataFields.Count; i++) {
                output.WriteStartElement("", "dataField", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("name");
                output.WriteStringUnchecked(string.Concat(dataFunctions[i], " - ", names[dataFields[i]]));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("fld");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(dataFields[i])));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("subtotal");
                output.WriteStringUnchecked(dataFunctions[i]);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// One entry of a ";"-separated name list: the name given, or, when it is empty, the
    /// source field name of the node.
    /// </summary>
    private static void WriteNameOrSourceFieldName(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator name) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        if (!string.Equals(name.Value, "")) {
            output.WriteString(name.Value);
            return;
        }
        attribute = SyncToNavigator(attribute, node);
        output.WriteString(attribute.MoveToAttribute(runtime.GetAtomizedName(723), runtime.GetAtomizedName(8)) ? attribute.Value : "");
    }

    /// <summary>
    /// The pivot-table mode of ApplyPivotValueTemplates for a row: the row's content goes on through ApplyPivotValueTemplates with the
    /// same settings.
    /// </summary>
    private static void ApplyPivotModeToRowContent(XmlQueryRuntime runtime, XPathNavigator row, IList<XPathItem> firstNode, IList<XPathItem> secondNode, IList<XPathItem> thirdNode, IList<XPathItem> nodeList) {
        ContentIterator iterator = default(ContentIterator);
        XPathNavigator first = firstNode.Count > 0 && firstNode[0].IsNode ? (XPathNavigator)firstNode[0] : runtime.TextRtfConstruction(XsltConvert.ToString(firstNode), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
        XPathNavigator second = secondNode.Count > 0 && secondNode[0].IsNode ? (XPathNavigator)secondNode[0] : runtime.TextRtfConstruction(XsltConvert.ToString(secondNode), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
        XPathNavigator third = thirdNode.Count > 0 && thirdNode[0].IsNode ? (XPathNavigator)thirdNode[0] : runtime.TextRtfConstruction(XsltConvert.ToString(thirdNode), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
        List<XPathNavigator> nodes = new List<XPathNavigator>();
        for (int i = 0; i < nodeList.Count; i++) {
            if (nodeList[i].IsNode) {
                nodes.Add((XPathNavigator)nodeList[i]);
            }
        }
        iterator.Create(row);
        while (iterator.MoveNext()) {
            ApplyPivotValueTemplates(runtime, iterator.Current, first, second, third, nodes);
        }
    }

    /// <summary>
    /// The pivot-table mode of ApplyPivotValueTemplates for a covered cell: its value is written (office:value when
    /// present, else its text).
    /// </summary>
    private static void WritePivotCoveredCellValue(XmlQueryRuntime runtime, XPathNavigator cell, IList<XPathItem> value, IList<XPathItem> firstNode, IList<XPathItem> thirdNode, IList<XPathItem> nodeList) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = SyncToNavigator(null, cell);
        output.WriteString(attribute.MoveToAttribute(runtime.GetAtomizedName(741), runtime.GetAtomizedName(1)) ? attribute.Value : cell.Value);
    }

    /// <summary>
    /// The pivot-table mode of ApplyPivotValueTemplates for a cell: its value is written (office:value when present,
    /// else its text).
    /// </summary>
    private static void WritePivotCellValue(XmlQueryRuntime runtime, XPathNavigator cell, IList<XPathItem> value, IList<XPathItem> firstNode, IList<XPathItem> thirdNode, IList<XPathItem> nodeList) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = SyncToNavigator(null, cell);
        output.WriteString(attribute.MoveToAttribute(runtime.GetAtomizedName(741), runtime.GetAtomizedName(1)) ? attribute.Value : cell.Value);
    }

    // ---- cell formats ----

    /// <summary>
    /// Goes on with the next cell holding a link (a table-cell after navitem with a text:a) whose
    /// style has no link format yet: neither styleName (navitem's) nor one of postStyleName, which
    /// it hands on with styleName added, with the same counts in mc's own order.
    /// </summary>
    private static void ProcessNextHyperlinkCellFormat(XmlQueryRuntime runtime, XPathNavigator navitem, XPathNavigator styleName, IList<XPathItem> hyperlinkId, IList<XPathNavigator> postStyleName, IList<XPathItem> contentFillCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, string AtributeName, string FileName, IList<XPathItem> timeStyleCount, IList<XPathItem> styleDateStyleCount, IList<XPathItem> dateStyleCount, IList<XPathItem> styleCurrencyStyleCount, IList<XPathItem> currencyStyleCount, IList<XPathItem> stylePercentStyleCount, IList<XPathItem> percentStyleCount, IList<XPathItem> styleNumStyleCount, IList<XPathItem> numStyleCount) {
        XPathFollowingIterator cells = default(XPathFollowingIterator);
        DescendantIterator links = default(DescendantIterator);
        XmlQueryNodeSequence posted = XmlQueryNodeSequence.CreateOrReuse(null, styleName);
        for (int index = 0; index < postStyleName.Count; index++) {
            posted.AddClone(postStyleName[index]);
        }
        cells.Create(navitem, runtime.GetNameFilter(19));
        while (cells.MoveNext()) {
            links.Create(cells.Current, runtime.GetNameFilter(26), false);
            string cellStyle = AttributeValue(runtime, cells.Current, 33, 8) ?? "";
            bool done = false;
            for (int index = 0; index < posted.Count; index++) {
                done = done || string.Equals(posted[index].Value, cellStyle);
            }
            if (!done && links.MoveNext()) {
                WriteHyperlinkCellXfs(runtime, cells.Current, numStyleCount, styleNumStyleCount, percentStyleCount, stylePercentStyleCount, currencyStyleCount, styleCurrencyStyleCount, dateStyleCount, styleDateStyleCount, timeStyleCount, FileName, AtributeName, contentFontsCount, styleFontsCount, contentFillCount, posted, hyperlinkId);
                return;
            }
        }
    }

    /// <summary>
    /// Ends the cell format of a cell with several paragraphs: the number format is applied when
    /// there is one, and WriteColumnStyleCellFormat writes the alignment (the text wraps, so that each paragraph keeps its
    /// own line) of the cell's automatic style, or of the default cell style that the column
    /// table (firstMatchResult, "first:last:style;" per column) gives the cell's column.
    /// </summary>
    private static void WriteMultilineCellXfAlignment(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator numberFormat, XPathNavigator cellStyleIndex, IList<XPathNavigator> tableStyles, XPathNavigator firstMatchResult, XPathNavigator cellPropertiesInContent, XPathNavigator textPropertiesInStyles, XPathNavigator contentTextCount, XPathNavigator contentFormats5, XPathNavigator stylesFormats4, XPathNavigator contentFormats4, XPathNavigator stylesFormats3, XPathNavigator contentFormats3, XPathNavigator stylesFormats2, XPathNavigator contentFormats2, XPathNavigator stylesFormats1, XPathNavigator contentFormats1) {
        XmlQueryOutput output = runtime.Output;
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";
        if (!string.Equals(numberFormat.Value, "") && !string.Equals(numberFormat.Value, "0")) {
            output.WriteStartAttributeUnchecked("applyNumberFormat");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        double column = ColumnNumberOfCell(runtime, cell);
        string style = AttributeValue(runtime, cell, 33, 8);
        foreach (string entry in firstMatchResult.Value.Split(';')) {
            string[] parts = entry.Split(':');
            if (style == null && parts.Length == 3 && XsltConvert.ToDouble(parts[0]) <= column && column <= XsltConvert.ToDouble(parts[1])) {
                style = parts[2];
            }
        }
        if (FindContentStyle(runtime, cell, "table-cell", style) == null) {
            style = "";
        }
        XPathNavigator colNum = runtime.TextRtfConstruction(XsltConvert.ToString(column), BaseUri);
        WriteColumnStyleCellFormat(runtime, cell, runtime.TextRtfConstruction(style, BaseUri), colNum, colNum, numberFormat, cellStyleIndex, tableStyles, firstMatchResult, cellPropertiesInContent, textPropertiesInStyles, contentTextCount, contentFormats5, stylesFormats4, contentFormats4, stylesFormats3, contentFormats3, stylesFormats2, contentFormats2, stylesFormats1, contentFormats1);
    }

    /// <summary>
    /// The last attributes of a cell style's alignment: the text rotation (255 for stacked
    /// text; ODF angles counted clockwise below the baseline become 91-180) and wrapping
    /// (style:wrap-option "wrap", or a multi-line cell).
    /// </summary>
    private static void WriteTextRotationAndWrap(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathNavigator> multiline, IList<XPathItem> FileName, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFillCount, IList<XPathItem> hyperlink, IList<XPathItem> hyperlinkId, XPathNavigator StyleParentStyleName, XPathNavigator horizontalAlign, XPathNavigator verticalAlign, XPathNavigator repeatContent, XPathNavigator rotation, XPathNavigator verticalText, XPathNavigator wordWrap) {
        XmlQueryOutput output = runtime.Output;
        string textRotation = null;
        if (string.Equals(verticalText.Value, "ttb")) {
            textRotation = "255";
        }
        else if (!string.Equals(rotation.Value, "")) {
            double angle = XsltConvert.ToDouble(rotation.Value);
            if (angle > 0d && angle <= 90d) {
                textRotation = XsltConvert.ToString(angle);
            }
            else if (angle >= 270d && angle < 360d) {
                textRotation = XsltConvert.ToString(450d - angle);
            }
            else if (angle > 90d && angle < 270d) {
                textRotation = angle <= 180d ? "90" : "180";
            }
        }
        if (textRotation != null) {
            output.WriteStartAttributeUnchecked("textRotation");
            output.WriteStringUnchecked(textRotation);
            output.WriteEndAttributeUnchecked();
        }
        bool wrap = string.Equals(wordWrap.Value, "wrap");
        for (int i = 0; !wrap && i < multiline.Count; i++) {
            wrap = string.Equals(multiline[i].Value, "true");
        }
        if (wrap) {
            output.WriteStartAttributeUnchecked("wrapText");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
    }

    /// <summary>
    /// The protection of a cell style, from style:cell-protect of its table-cell properties:
    /// "none" unlocks the cell, a value containing "hidden" hides its formula. Nothing is
    /// written for the default (locked, shown).
    /// </summary>
    private static void WriteCellProtection(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathNavigator> multiline, IList<XPathItem> FileName, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFillCount, IList<XPathItem> hyperlink, IList<XPathItem> hyperlinkId, XPathNavigator StyleParentStyleName, XPathNavigator horizontalAlign, XPathNavigator verticalAlign, XPathNavigator repeatContent, XPathNavigator rotation, XPathNavigator verticalText, XPathNavigator wordWrap) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator attribute = null;
        string protect = null;
        properties.Create(contextNode, runtime.GetAtomizedName(744), runtime.GetAtomizedName(15));
        while (protect == null && properties.MoveNext()) {
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(734), runtime.GetAtomizedName(15))) {
                protect = attribute.Value;
            }
        }
        if (protect == null || (!string.Equals(protect, "none") && !XsltFunctions.Contains(protect, "hidden"))) {
            return;
        }
        output.WriteStartElement("", "protection", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        if (string.Equals(protect, "none")) {
            output.WriteStartAttributeUnchecked("locked");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
        }
        if (XsltFunctions.Contains(protect, "hidden")) {
            output.WriteStartAttributeUnchecked("hidden");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The strike-through of a run, from style:text-line-through-style ("none" or absent: no
    /// strike) and style:text-line-through-type ("double": a double strike).
    /// </summary>
    private static void WriteStrikeAttribute(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = SyncToNavigator(null, node);
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(735), runtime.GetAtomizedName(15)) || string.Equals(attribute.Value, "none")) {
            return;
        }
        attribute = SyncToNavigator(attribute, node);
        bool isDouble = attribute.MoveToAttribute(runtime.GetAtomizedName(736), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, "double");
        output.WriteStartAttributeLocalName("strike");
        output.WriteStringUnchecked(isDouble ? "dblStrike" : "sngStrike");
        output.WriteEndAttribute();
    }

    /// <summary>
    /// The column page breaks of a worksheet: one manual break before each column whose style
    /// has fo:break-before="page" (table-column-properties), each column of a repeated column
    /// breaking the page (ListRepeatedColumnBreaks lists the ids after the first, WriteColumnBreaks writes them). The colBreaks
    /// element follows rowBreaks; the sheet's drawing element, when it has pictures,
    /// comes last.
    /// </summary>
    private static void WriteColumnBreaksAndDrawingRefs(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator ignoreFilter, XPathNavigator ColumnTagNum, XPathNavigator defaultFontSize, XPathNavigator baseFontSize, XPathNavigator pageStyle, XPathNavigator masterPage, XPathNavigator pivotCells, XPathNavigator MergeCellStyle, XPathNavigator MergeCell, IList<XPathItem> strSheetName, XPathNavigator ConditionalCellStyle, IList<XPathItem> CheckIfConditional, IList<XPathItem> cellStyles, IList<XPathItem> cellFormats, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> hyperlinkStyle, IList<XPathItem> multilines, IList<XPathItem> tableId, IList<XPathItem> sheetId, IList<XPathItem> cellNumber) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator columns = default(DescendantIterator);
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator attribute = null;
        double column = 0d;
        runtime.StartRtfConstruction(WorksheetsStylesheetUri, out output);
        columns.Create(current, runtime.GetNameFilter(42), false);
        while (columns.MoveNext()) {
            attribute = SyncToNavigator(attribute, columns.Current);
            double repeat = attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(repeat) || repeat < 1d) {
                repeat = 1d;
            }
            attribute = SyncToNavigator(attribute, columns.Current);
            string styleName = attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)) ? attribute.Value : "";
            bool pageBreak = false;
            if (styleName.Length != 0) {
                XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null);
                foreach (XPathNavigator style in FindStylesByName(runtime, columns.Current, styleName)) styles.AddClone(style);
                foreach (XPathNavigator style in FindStylesByNameSecondDefinition(runtime, columns.Current, styleName)) styles.AddClone(style);
                foreach (XPathNavigator style in FindStylesByNameThirdDefinition(runtime, columns.Current, styleName)) styles.AddClone(style);
                foreach (XPathNavigator style in LookupStyleKey4(runtime, columns.Current, styleName)) styles.AddClone(style);
                foreach (XPathNavigator style in runtime.DocOrderDistinct(styles)) {
                    properties.Create(style, runtime.GetAtomizedName(737), runtime.GetAtomizedName(15));
                    while (properties.MoveNext()) {
                        attribute = SyncToNavigator(attribute, properties.Current);
                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(738), runtime.GetAtomizedName(739)) && string.Equals(attribute.Value, "page")) {
                            pageBreak = true;
                        }
                    }
                }
            }
            // A break before the first column has no meaning in the sheet.
            if (pageBreak && column > 0d) {
                output.WriteString(XsltConvert.ToString(column));
                if (repeat > 1d) {
                    ListRepeatedColumnBreaks(runtime, XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, XmlILStorageConverter.DoubleToAtomicValue(repeat - 1d, 2, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, XmlILStorageConverter.DoubleToAtomicValue(column + 1d, 2, runtime)));
                }
                output.WriteString(";");
            }
            column += repeat;
        }
        XPathNavigator breaks = runtime.EndRtfConstruction(out output);
        if (!string.Equals(breaks.Value, "")) {
            // One break per ";" of the list ("2;5;6;" gives 3).
            string count = XsltConvert.ToString(XsltConvert.ToDouble(breaks.Value.Length) - XsltConvert.ToDouble(XsltFunctions.Translate(breaks.Value, ";", "").Length));
            output.WriteStartElement("", "colBreaks", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("count");
            output.WriteStringUnchecked(count);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("manualBreakCount");
            output.WriteStringUnchecked(count);
            output.WriteEndAttributeUnchecked();
            WriteColumnBreaks(runtime, breaks);
            output.WriteEndElement();
        }
        // The drawing element follows the page breaks; its relationship is written by WriteSheetPartsAndRels.
        if (HasPictureFrame(runtime, current)) {
            output.WriteStartElement("", "drawing", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStringUnchecked("rIdDrawing1");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        // The comments' VML drawing (WriteSheetPartsAndRels relates it when the table has an annotation).
        DescendantIterator annotations = default(DescendantIterator);
        annotations.Create(current, runtime.GetNameFilter(140), false);
        if (annotations.MoveNext()) {
            output.WriteStartElement("", "legacyDrawing", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStringUnchecked("rIdVml1");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
    }

    // ---- scenarios ----

    /// <summary>
    /// After a scenario: the next scenario table is handled, with the scenario count.
    /// </summary>
    private static void ContinueWithNextScenarioTable(XmlQueryRuntime runtime, XPathNavigator table, IList<XPathItem> count) {
        ProcessNextScenarioTable(runtime, table, count);
    }

    /// <summary>
    /// The input cells of a scenario: the walk starts at the first row of the scenario table,
    /// column 1, row 1, within the scenario's range.
    /// </summary>
    private static void StartScenarioCellWalk(XmlQueryRuntime runtime, XPathNavigator table, XPathNavigator endColumnNumber, XPathNavigator startColumnNumber, XPathNavigator endColumn, XPathNavigator startColumn, XPathNavigator endRow, XPathNavigator startRow, XPathNavigator rangeText, IList<XPathItem> count) {
        ProcessFirstScenarioCell(runtime, table, endColumnNumber, startColumnNumber, endColumn, startColumn, endRow, startRow, rangeText, count);
    }

    /// <summary>
    /// Moves the scenario walk to the next cell of the row, with the repeat count of this cell.
    /// </summary>
    private static void ContinueWithNextScenarioCell(XmlQueryRuntime runtime, XPathNavigator cell, XPathNavigator repeat, XPathNavigator column, IList<XPathItem> endCol, IList<XPathItem> startCol, IList<XPathItem> row2, IList<XPathItem> row1, IList<XPathItem> rowNumber, IList<XPathItem> colNumber) {
        ProcessNextScenarioCell(runtime, cell, repeat, column, endCol, startCol, row2, row1, rowNumber, colNumber);
    }

    /// <summary>
    /// The scenario mode applied with the walk's position (column first): a row goes to ProcessScenarioRows, a
    /// cell to WriteScenarioInputCells, each with the position and the range bounds. Other nodes get the built-in
    /// rules of the mode.
    /// </summary>
    private static void ApplyScenarioModeAtPosition(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator colNumber, XPathNavigator rowNumber, XPathNavigator row1, XPathNavigator row2, XPathNavigator startCol, XPathNavigator endCol) {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(node, 13, 8) || runtime.IsQNameEqual(node, 32, 8))) {
            XmlQueryNodeSequence col = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, colNumber);
            XmlQueryNodeSequence row = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, rowNumber);
            XmlQueryNodeSequence first = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, row1);
            XmlQueryNodeSequence last = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, row2);
            XmlQueryNodeSequence start = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, startCol);
            XmlQueryNodeSequence end = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, endCol);
            if (runtime.IsQNameEqual(node, 13, 8)) {
                ProcessScenarioRows(runtime, node, row, col, first, last, start, end);
            }
            else {
                WriteScenarioInputCells(runtime, node, col, row, first, last, start, end);
            }
            return;
        }
        if ((1 << (int)node.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(node);
            while (iterator.MoveNext()) {
                ApplyScenarioModeTemplates(runtime, iterator.Current);
            }
        }
        else if ((1 << (int)node.NodeType & 395) == 0) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// The scenario mode applied to the next row (row number first): as ApplyScenarioModeAtPosition.
    /// </summary>
    private static void ApplyScenarioModeToNextRow(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator rowNumber, XPathNavigator colNumber, XPathNavigator row1, XPathNavigator row2, XPathNavigator startCol, XPathNavigator endCol) {
        ApplyScenarioModeAtPosition(runtime, node, colNumber, rowNumber, row1, row2, startCol, endCol);
    }

    // ---- filters ----

    /// <summary>
    /// The filter-condition mode with the list of fields already written (a text): a condition
    /// goes to WriteFilterColumnOfField. Other nodes get the built-in rules of the mode.
    /// </summary>
    private static void ApplyFilterConditionModeFromText(XmlQueryRuntime runtime, XPathNavigator node, double position, string fieldsConversed) {
        ApplyFilterConditionMode(runtime, node, position, XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue(fieldsConversed, 1, runtime)));
    }

    /// <summary>
    /// The filter-condition mode with the list of fields already written: a table:filter-condition
    /// goes to WriteFilterColumnOfField with the list; children of other elements are numbered and handed on.
    /// </summary>
    private static void ApplyFilterConditionMode(XmlQueryRuntime runtime, XPathNavigator node, double position, IList<XPathItem> fieldsConversed) {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 80, 8)) {
            WriteFilterColumnOfField(runtime, node, fieldsConversed);
            return;
        }
        if ((1 << (int)node.NodeType & 508) == 0) {
            int index = 0;
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(node);
            while (iterator.MoveNext()) {
                index++;
                ApplyFilterConditionMode(runtime, iterator.Current, XsltConvert.ToDouble(index), fieldsConversed);
            }
        }
        else if ((1 << (int)node.NodeType & 395) == 0) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// The filter-condition mode with the extended field list (a tree fragment): as ApplyFilterConditionMode.
    /// </summary>
    private static void ApplyFilterConditionModeFromTree(XmlQueryRuntime runtime, XPathNavigator node, double position, XPathNavigator fieldsConversed) {
        ApplyFilterConditionMode(runtime, node, position, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, fieldsConversed));
    }

    /// <summary>
    /// The column walk mode: a table:table-column goes to CheckCollapsedLastColumn with its column number and the
    /// running result. Other nodes get the built-in rules of the mode.
    /// </summary>
    private static void ApplyColumnWalkModeTemplates(XmlQueryRuntime runtime, XPathNavigator column, XPathNavigator colNumber, XPathNavigator result) {
        XmlQueryOutput output = runtime.Output;
        if (column.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(column, 132, 8)) {
            CheckCollapsedLastColumn(runtime, column, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, colNumber), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, result));
            return;
        }
        if ((1 << (int)column.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(column);
            while (iterator.MoveNext()) {
                ApplyColumnWalkModeTemplates(runtime, iterator.Current, colNumber, result);
            }
        }
        else if ((1 << (int)column.NodeType & 395) == 0) {
            output.WriteString(column.Value);
        }
    }

    // ---- charts ----

    /// <summary>
    /// The series-values mode: an element gets its c:val written by WriteSeriesValues with the
    /// series settings. Other nodes get the built-in rules, passing the settings on.
    /// </summary>
    private static void ApplySeriesValuesModeTemplates(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, IList<XPathItem> seriesFrmCache, IList<XPathItem> chartType, IList<XPathItem> primarySeries, IList<XPathItem> seriesFrom, IList<XPathItem> chartDirectory, IList<XPathItem> reverseCategories, IList<XPathItem> reverseSeries, IList<XPathItem> count, IList<XPathItem> numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        XmlQueryOutput output = runtime.Output;
        if (contextNode.NodeType == XPathNodeType.Element) {
            WriteSeriesValues(runtime, contextNode, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
            return;
        }
        if ((1 << (int)contextNode.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(contextNode);
            while (iterator.MoveNext()) {
                ApplySeriesValuesModeTemplates(runtime, iterator.Current, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
            }
        }
        else if ((1 << (int)contextNode.NodeType & 395) == 0) {
            output.WriteString(contextNode.Value);
        }
    }


    /// <summary>
    /// The categories of a series: the range of the x axis' chart:categories, with the first
    /// column of the chart's table as its cache (that column alone when the chart has no
    /// categories range).
    /// </summary>
    private static void WriteSeriesCategories(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, string seriesFrmCache, XPathNavigator chartType, double primarySeries, XPathNavigator seriesFrom, XPathNavigator chartDirectory, XPathNavigator reverseCategories, XPathNavigator reverseSeries, double count, XPathNavigator numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator plotAreas = default(ElementContentIterator), axes = default(ElementContentIterator), categories = default(ElementContentIterator);
        string address = null;
        plotAreas.Create(node, runtime.GetAtomizedName(219), runtime.GetAtomizedName(6));
        while (address == null && plotAreas.MoveNext()) {
            axes.Create(plotAreas.Current, runtime.GetAtomizedName(31), runtime.GetAtomizedName(6));
            while (address == null && axes.MoveNext()) {
                categories.Create(axes.Current, runtime.GetAtomizedName(224), runtime.GetAtomizedName(6));
                if (categories.MoveNext()) {
                    address = AttributeValue(runtime, categories.Current, 240, 8);
                }
            }
        }
        output.WriteStartElement("c", "cat", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        if (address != null) {
            output.WriteStartElement("c", "strRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteStartElement("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteString(ChartRangeFormula(runtime, address));
            output.WriteEndElement();
        }
        output.WriteStartElement("c", address != null ? "strCache" : "strLit", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartElement("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(numPoints.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        XmlQueryNodeSequence points = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null);
        foreach (XPathNavigator point in LookupRowsKey1(runtime, node, "")) points.AddClone(point);
        foreach (XPathNavigator point in LookupRowsKey2(runtime, node, "")) points.AddClone(point);
        foreach (XPathNavigator point in runtime.DocOrderDistinct(points)) {
            WriteSeriesCachePoints(runtime, point, 0d, seriesFrom);
        }
        if (address != null) {
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The chart:domain range of a scatter series: its own or, when it has none, that of the
    /// nearest series before it that has one (null when none has). The chart's table holds each
    /// domain in a column ahead of the values of the series that names it: the domain is in
    /// column xColumn (0, the row numbers, without one), and domainColumns of them come before
    /// the series' values (count + 1 + domainColumns).
    /// </summary>
    private static string ChartDomain(XmlQueryRuntime runtime, XPathNavigator seriesNode, out double xColumn, out double domainColumns) {
        ElementContentIterator series = default(ElementContentIterator), domains = default(ElementContentIterator);
        XPathNavigator plotArea = seriesNode.Clone();
        string address = null;
        double position = 0d;
        xColumn = 0d;
        domainColumns = 0d;
        plotArea.MoveToParent();
        series.Create(plotArea, runtime.GetAtomizedName(30), runtime.GetAtomizedName(6));
        while (series.MoveNext()) {
            domains.Create(series.Current, runtime.GetAtomizedName(225), runtime.GetAtomizedName(6));
            if (domains.MoveNext()) {
                domainColumns = domainColumns + 1d;
                xColumn = position + domainColumns;
                address = AttributeValue(runtime, domains.Current, 240, 8);
            }
            if (series.Current.IsSamePosition(seriesNode)) {
                break;
            }
            position = position + 1d;
        }
        return address;
    }

    /// <summary>
    /// A cell range of a chart's sheet ("Sales.A2:Sales.A4") as a chart formula
    /// ('Sales'!$A$2:$A$4), as WriteSeriesValues writes a series' values: the sheet's name as WriteUniqueSheetName
    /// gives it (key table), the cells through ChartRangeColumnText and ChartRangeRowText.
    /// </summary>
    private static string ChartRangeFormula(XmlQueryRuntime runtime, string address) {
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        XmlQueryOutput output;
        string range = XsltFunctions.Translate(address, ".", "!");
        string sheetName = XsltFunctions.Translate(XsltFunctions.SubstringBefore(range, "!"), "'", "");
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        runtime.StartRtfConstruction(BaseUri, out output);
        foreach (XPathNavigator table in content == null ? new List<XPathNavigator>() : FindTablesByName(runtime, content, sheetName)) {
            PrecedingSiblingIterator tables = default(PrecedingSiblingIterator);
            double position = 1d;
            tables.Create(table, runtime.GetNameFilter(3));
            while (tables.MoveNext()) {
                position = position + 1d;
            }
            WriteUniqueSheetName(runtime, table, runtime.TextRtfConstruction(XsltFunctions.Substring(XsltFunctions.Translate(sheetName, "*\\/[]:'?", ""), 1d, 31d), BaseUri), runtime.TextRtfConstruction(XsltConvert.ToString(position), BaseUri));
        }
        string sheet = runtime.EndRtfConstruction(out output).Value;
        XPathNavigator start = runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(range, ":"), "!"), BaseUri);
        XPathNavigator end = runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(range, ":"), "!"), BaseUri);
        return string.Concat("'", sheet, "'!$", ChartRangeColumnText(runtime, start), "$", ChartRangeRowText(runtime, start), string.Concat(":$", ChartRangeColumnText(runtime, end), "$", ChartRangeRowText(runtime, end)));
    }

    /// <summary>
    /// The values of a series: its c:val in the series-values mode (ApplySeriesValuesModeTemplates), the range of the
    /// series' chart:values-cell-range-address with the cache of the column after the categories
    /// that belongs to the series (count + 1), as WriteCachedSeriesYValues takes the y values.
    /// </summary>
    private static void WriteSeriesColumnValues(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, string seriesFrmCache, XPathNavigator chartType, double primarySeries, XPathNavigator seriesFrom, XPathNavigator chartDirectory, XPathNavigator reverseCategories, XPathNavigator reverseSeries, double count, XPathNavigator numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        InvokeSeriesTemplate(runtime, node, lableAttributes, numSeries, new XmlQueryNodeSequence(numPoints), new XmlQueryNodeSequence(runtime.TextRtfConstruction(XsltConvert.ToString(count + 1d), BaseUri)), new XmlQueryNodeSequence(reverseSeries), new XmlQueryNodeSequence(reverseCategories), new XmlQueryNodeSequence(chartDirectory), new XmlQueryNodeSequence(seriesFrom), new XmlQueryNodeSequence(runtime.TextRtfConstruction(XsltConvert.ToString(primarySeries), BaseUri)), new XmlQueryNodeSequence(chartType), new XmlQueryNodeSequence(runtime.TextRtfConstruction(seriesFrmCache, BaseUri)), number, styleName, IsLocalTablePresent, label, japaneseCandle);
    }

    /// <summary>
    /// The x values of a scatter series: the range of its chart:domain (ChartDomain), with that
    /// domain's column of the chart's table as its cache (the first column, the row numbers, as
    /// a literal when no series has a domain).
    /// </summary>
    private static void WriteSeriesXValues(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, string seriesFrmCache, XPathNavigator chartType, double primarySeries, XPathNavigator seriesFrom, XPathNavigator chartDirectory, XPathNavigator reverseCategories, XPathNavigator reverseSeries, double count, XPathNavigator numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        XmlQueryOutput output = runtime.Output;
        double column, domainColumns;
        string address = ChartDomain(runtime, lableAttributes, out column, out domainColumns);
        output.WriteStartElement("c", "xVal", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        if (address != null) {
            output.WriteStartElement("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteStartElement("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteString(ChartRangeFormula(runtime, address));
            output.WriteEndElement();
        }
        output.WriteStartElement("c", address != null ? "numCache" : "numLit", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteString("General");
        output.WriteEndElement();
        output.WriteStartElement("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(numPoints.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        XmlQueryNodeSequence points = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null);
        foreach (XPathNavigator point in LookupRowsKey1(runtime, node, "")) points.AddClone(point);
        foreach (XPathNavigator point in LookupRowsKey2(runtime, node, "")) points.AddClone(point);
        foreach (XPathNavigator point in runtime.DocOrderDistinct(points)) {
            WriteSeriesCachePoints(runtime, point, column, seriesFrom);
        }
        if (address != null) {
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The data labels of a series: when the label part built by WriteSeriesDataLabels holds anything, it is
    /// written inside c:dLbls in the order of the chart schema: its delete or text properties,
    /// the label position (WriteSeriesLabelPosition) of the series style's chart properties, then its switches.
    /// </summary>
    private static void WriteSeriesDataLabelsElement(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator labels, IList<XPathItem> numSeries, XPathNavigator numPoints, double count, XPathNavigator reverseSeries, XPathNavigator reverseCategories, XPathNavigator chartDirectory, XPathNavigator seriesFrom, double primarySeries, XPathNavigator chartType, string seriesFrmCache, XPathNavigator number, XPathNavigator styleName, XPathNavigator IsLocalTablePresent, XPathNavigator label) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        if (XsltFunctions.OuterXml(labels).Length == 0) {
            return;
        }
        output.WriteStartElement("c", "dLbls", ChartNs);
        // The parts of the label fragment by name; the label position stands at the empty name.
        string[] parts = { "delete", "txPr", "", "showLegendKey", "showVal", "showCatName", "showSerName", "showPercent" };
        XPathNavigator tree = XsltConvert.ToNode(labels);
        foreach (string part in parts) {
            XPathNavigator child = tree.Clone();
            if (part.Length != 0 && child.MoveToChild(part, ChartNs)) {
                do {
                    output.XsltCopyOf(child);
                } while (child.MoveToNext(part, ChartNs));
            }
            else if (part.Length == 0) {
                ElementContentIterator properties = default(ElementContentIterator);
                foreach (XPathNavigator style in FindStylesByName(runtime, node, styleName.Value)) {
                    properties.Create(style, runtime.GetAtomizedName(217), runtime.GetAtomizedName(15));
                    while (properties.MoveNext()) {
                        WriteSeriesLabelPosition(runtime, properties.Current, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, styleName, IsLocalTablePresent, label, new XmlQueryNodeSequence());
                    }
                }
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The label switches of a series: WriteDataLabelSwitches on the style that holds these chart properties (delete,
    /// or which of value, percentage, category name and legend key show; then WriteShowLeaderLines).
    /// </summary>
    private static void WriteSeriesLabelSwitches(XmlQueryRuntime runtime, XPathNavigator labelNode, IList<XPathNavigator> labelStyleAttributes, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, string seriesFrmCache, XPathNavigator chartType, double primarySeries, XPathNavigator seriesFrom, XPathNavigator chartDirectory, XPathNavigator reverseCategories, XPathNavigator reverseSeries, double count, XPathNavigator numPoints, IList<XPathItem> numSeries) {
        XPathNavigator style = labelNode.Clone();
        style.MoveToParent();
        WriteDataLabelSwitches(runtime, style, labelStyleAttributes, new XmlQueryNodeSequence(styleName), numPoints, new XmlQueryNodeSequence(chartType), new XmlQueryNodeSequence(chartDirectory), new XmlQueryNodeSequence(runtime.TextRtfConstruction(XsltConvert.ToString(count), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl")), new XmlQueryNodeSequence(reverseCategories), new XmlQueryNodeSequence(label));
    }

    /// <summary>
    /// Closes the data labels of a pie or ring chart with leader lines from the labels to their
    /// slices; other chart types have none.
    /// </summary>
    private static void WriteShowLeaderLines(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> parentStyleName, IList<XPathItem> reverse, IList<XPathItem> count, IList<XPathItem> ChartDirectory, IList<XPathItem> chartType, XPathNavigator points, IList<XPathNavigator> styleName, IList<XPathNavigator> dataStylename) {
        XmlQueryOutput output = runtime.Output;
        string type = XsltConvert.ToString(chartType);
        if (!string.Equals(type, "chart:circle") && !string.Equals(type, "chart:ring")) {
            return;
        }
        output.WriteStartElement("c", "showLeaderLines", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// The end of an axis: a category axis (dimension "x", or type "category") gets the fixed
    /// category settings of us; a value axis says that it crosses between the categories.
    /// </summary>
    private static void WriteAxisEndSettings(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> type, IList<XPathItem> priority, IList<XPathItem> chartDirectory, IList<XPathItem> chartHeight, IList<XPathItem> chartWidth, XPathNavigator direction) {
        XmlQueryOutput output = runtime.Output;
        if (string.Equals(direction.Value, "x") || string.Equals(XsltConvert.ToString(type), "category")) {
            us(runtime, type, priority, chartDirectory, chartHeight, chartWidth, direction);
            return;
        }
        output.WriteStartElement("c", "crossBetween", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("between");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// The end of an axis, as WriteAxisEndSettings, for wl's axes: its tick marks and labels, the axis it crosses
    /// (the ids that WritePlotAreaAxes gives: x 1 and y 2, secondary 3 and 4; a secondary y axis crosses at the
    /// maximum), then category settings from WriteCategoryAxisSettings, or crossBetween.
    /// </summary>
    private static void WriteAxisTicksAndCrossing(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator type, XPathNavigator priority, XPathNavigator chartDirectory, XPathNavigator chartHeight, XPathNavigator chartWidth, XPathNavigator direction) {
        XmlQueryOutput output = runtime.Output;
        bool secondary = string.Equals(priority.Value, "secondary"), x = string.Equals(direction.Value, "x");
        WriteDataLabelElement(output, "majorTickMark", "out");
        WriteDataLabelElement(output, "minorTickMark", "none");
        WriteDataLabelElement(output, "tickLblPos", "nextTo");
        WriteDataLabelElement(output, "crossAx", x ? (secondary ? "4" : "2") : (secondary ? "3" : "1"));
        WriteDataLabelElement(output, "crosses", secondary && !x ? "max" : "autoZero");
        if (string.Equals(type.Value, "category")) {
            WriteCategoryAxisSettings(runtime, type, priority, chartDirectory, chartHeight, chartWidth, direction);
            return;
        }
        output.WriteStartElement("c", "crossBetween", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("between");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// The axes of the plot area, after its chart groups: per x or y chart:axis a c:catAx (the x
    /// axis of a chart with categories) or c:valAx, with the id that hp's axId names (x 1, y 2;
    /// secondary 3, 4), its orientation and side, and its body through WriteAxisGridlinesAndTitle; then the plot area's
    /// fill and line from its chart:wall (WriteChartShapeProperties). A pie or ring chart has no axes. y and x are the
    /// plot area's position over the chart's height and width.
    /// </summary>
    private static void WritePlotAreaAxes(XmlQueryRuntime runtime, XPathNavigator plotArea, XPathNavigator y, XPathNavigator x, XPathNavigator chartClass, XPathNavigator chartDirectory, XPathNavigator chartHeight, XPathNavigator chartWidth) {
        XmlQueryOutput output = runtime.Output;
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        string chartType = chartClass.Value;
        ElementContentIterator axes = default(ElementContentIterator);
        axes.Create(plotArea, runtime.GetAtomizedName(31), runtime.GetAtomizedName(6));
        while (!string.Equals(chartType, "chart:circle") && !string.Equals(chartType, "chart:ring") && axes.MoveNext()) {
            string direction = AttributeValue(runtime, axes.Current, 221, 6) ?? "";
            bool secondary = XsltFunctions.StartsWith(AttributeValue(runtime, axes.Current, 10, 6) ?? "", "secondary");
            if (!string.Equals(direction, "x") && !string.Equals(direction, "y")) {
                continue;
            }
            bool category = string.Equals(direction, "x") && !string.Equals(chartType, "chart:scatter") && !string.Equals(chartType, "chart:bubble");
            output.WriteStartElement("c", category ? "catAx" : "valAx", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            WriteDataLabelElement(output, "axId", string.Equals(direction, "x") ? (secondary ? "3" : "1") : (secondary ? "4" : "2"));
            output.WriteStartElement("c", "scaling", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            WriteDataLabelElement(output, "orientation", "minMax");
            output.WriteEndElement();
            WriteDataLabelElement(output, "delete", "0");
            WriteDataLabelElement(output, "axPos", string.Equals(direction, "x") ? "b" : (secondary ? "r" : "l"));
            WriteAxisGridlinesAndTitle(runtime, axes.Current, runtime.TextRtfConstruction(direction, BaseUri), chartWidth, chartHeight, chartDirectory, runtime.TextRtfConstruction(secondary ? "secondary" : "primary", BaseUri), runtime.TextRtfConstruction(category ? "category" : "value", BaseUri));
            output.WriteEndElement();
        }
        ElementContentIterator walls = default(ElementContentIterator);
        walls.Create(plotArea, runtime.GetAtomizedName(222), runtime.GetAtomizedName(6));
        if (walls.MoveNext()) {
            WriteChartShapeProperties(runtime, walls.Current, chartDirectory, "fill");
        }
    }
}
