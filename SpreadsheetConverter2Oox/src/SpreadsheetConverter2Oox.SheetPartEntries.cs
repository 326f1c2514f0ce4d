/*
 * Writes zip-entry elements for sheet-related package parts, and the scenarios markup of a table,
 * straight into the runtime's XmlQueryOutput. Every entry writer here opens a pzip:entry element,
 * declares the same thirteen namespace prefixes, sets a pzip:target attribute to the part's path
 * inside the package, lets a content writer fill the element body through the same output, and
 * then closes the element. Pivot-table paths combine a sheet number with a position. Pivot-cache
 * paths use the id generated for the source node, so the definition, relationships and records
 * entries built from one node share a suffix. WriteScenarios turns a cell range into column and
 * row spans through temporary fragments and writes a scenarios element only when the range holds
 * at most 32 cells.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// Names the entry from position alone, for example position 3 gives
    /// "xl/drawings/_rels/vmlDrawing3.vml.rels"; sheetNum does not appear in the path and is only
    /// passed on to the body writer.
    /// </summary>
    private static void WriteVmlDrawingRelsEntry(XmlQueryRuntime runtime, XPathNavigator odfData, double position, XPathNavigator sheetNum) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        // These prefixes are declared on the entry element so the body written below can use any
        // of them without redeclaring it.
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            // The target attribute has to be written here, before the body writer runs, because
            // attributes can only be added while the element's start tag is still open.
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            // XsltConvert.ToString formats the double by XPath number rules, so 3.0 becomes "3"
            // with no decimal part, while a fractional position would put a decimal point into the
            // file name.
            output.WriteStringUnchecked(("xl/drawings/_rels/vmlDrawing" + XsltConvert.ToString(position)) + ".vml.rels");
            output.WriteEndAttributeUnchecked();
        }
        WriteVmlDrawingRels(runtime, odfData, sheetNum);
        // Closes the pzip:entry opened above, so the body writer must leave its own elements
        // balanced for this call to close the right one.
        output.WriteEndElement();
    }

    /// <summary>
    /// Same entry pattern as the VML relationships entry; position 2 gives the target
    /// "xl/drawings/drawing2.xml", and the body is written from odfData alone.
    /// </summary>
    private static void WriteDrawingEntry(XmlQueryRuntime runtime, XPathNavigator odfData, double position) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked(("xl/drawings/drawing" + XsltConvert.ToString(position)) + ".xml");
            output.WriteEndAttributeUnchecked();
        }
        WriteDrawing(runtime, odfData);
        output.WriteEndElement();
    }

    /// <summary>
    /// Takes no source node, so the target path is fixed; calling this more than once in a run
    /// writes several entries with the same target.
    /// </summary>
    private static void WriteRevisionHeadersRelsEntry(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked("xl/revisions/_rels/revisionHeaders.xml.rels");
            output.WriteEndAttributeUnchecked();
        }
        WriteRevisionHeadersRels(runtime);
        output.WriteEndElement();
    }

    /// <summary>
    /// The path joins the sheet number and the position with "_"; sheetNum "2" and position 1 give
    /// "xl/pivotTables/pivotTable2_1.xml", and the separator keeps sheet 1 position 12
    /// ("pivotTable1_12") apart from sheet 11 position 2 ("pivotTable11_2").
    /// </summary>
    private static void WritePivotTableEntry(XmlQueryRuntime runtime, XPathNavigator odfData, double position, XPathNavigator sheetNum) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            StringConcat target = new StringConcat();
            target.Clear();
            target.Concat("xl/pivotTables/pivotTable");
            // The sheet number is taken as the node's string value and is not reformatted as a
            // number, unlike position, which goes through XsltConvert.ToString.
            target.Concat(sheetNum.Value);
            target.Concat("_");
            target.Concat(XsltConvert.ToString(position));
            target.Concat(".xml");
            output.WriteStringUnchecked(target.GetResult());
            output.WriteEndAttributeUnchecked();
        }
        WritePivotTable(runtime, odfData);
        output.WriteEndElement();
    }

    /// <summary>
    /// Builds the relationships path with the same sheet number and position as the pivot table
    /// entry, under "_rels" and ending in ".xml.rels", so both calls need matching arguments for
    /// the two parts to pair up.
    /// </summary>
    private static void WritePivotTableRelsEntry(XmlQueryRuntime runtime, XPathNavigator odfData, double position, XPathNavigator sheetNum) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            StringConcat target = new StringConcat();
            target.Clear();
            target.Concat("xl/pivotTables/_rels/pivotTable");
            target.Concat(sheetNum.Value);
            target.Concat("_");
            target.Concat(XsltConvert.ToString(position));
            target.Concat(".xml.rels");
            output.WriteStringUnchecked(target.GetResult());
            output.WriteEndAttributeUnchecked();
        }
        WritePivotTableRels(runtime, odfData);
        output.WriteEndElement();
    }

    /// <summary>
    /// The file name ends with the id generated for odfData; within one run a node yields the same
    /// id on every call, which lets this entry, its relationships entry and the records entry for
    /// the same node share one suffix.
    /// </summary>
    private static void WritePivotCacheDefinitionEntry(XmlQueryRuntime runtime, XPathNavigator odfData) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked(("xl/pivotCache/pivotCacheDefinition_" + runtime.GenerateId(odfData)) + ".xml");
            output.WriteEndAttributeUnchecked();
        }
        WritePivotCacheDefinition(runtime, odfData);
        output.WriteEndElement();
    }

    private static void WritePivotCacheDefinitionRelsEntry(XmlQueryRuntime runtime, XPathNavigator odfData) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            // Must pass the same odfData node as the definition entry so the generated id, and
            // thus the paired file name, matches.
            output.WriteStringUnchecked(("xl/pivotCache/_rels/pivotCacheDefinition_" + runtime.GenerateId(odfData)) + ".xml.rels");
            output.WriteEndAttributeUnchecked();
        }
        WritePivotCacheDefinitionRels(runtime, odfData);
        output.WriteEndElement();
    }

    /// <summary>
    /// Only the file name depends on odfData here; the records body writer is called with the
    /// runtime alone.
    /// </summary>
    private static void WritePivotCacheRecordsEntry(XmlQueryRuntime runtime, XPathNavigator odfData) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        {
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked(("xl/pivotCache/pivotCacheRecords_" + runtime.GenerateId(odfData)) + ".xml");
            output.WriteEndAttributeUnchecked();
        }
        WritePivotCacheRecords(runtime);
        output.WriteEndElement();
    }

    /// <summary>
    /// For the first matching following sibling of odfData, reads each qualifying child's range
    /// attribute, finds its first and last cells, computes how many columns and rows lie between
    /// them inclusively, and writes a scenarios element for the ones of at most 32 cells.
    /// </summary>
    private static void WriteScenarios(XmlQueryRuntime runtime, XPathNavigator odfData) {
        FollowingSiblingIterator followingTables = new FollowingSiblingIterator();
        ElementContentIterator scenarios = new ElementContentIterator();
        // These navigators start out null and are reused on each pass through the child loop,
        // being synced to the current child before each attribute read.
        XPathNavigator firstCellNavigator = null;
        XPathNavigator lastCellNavigator = null;
        ParentIterator parentTables = new ParentIterator();
        XmlQueryOutput output = runtime.Output;
        int tableCount = 0;
        // The same name filter index is used again for the parent lookup further down.
        followingTables.Create(odfData, runtime.GetNameFilter(3));
        // The counter with the break below limits processing to the nearest matching sibling: with
        // three matches only the first is handled, and with none nothing is written.
        while (followingTables.MoveNext()) {
            tableCount++;
            if (tableCount > 1) {
                break;
            }
            // Iterates the child elements of that sibling with the given name and namespace; each
            // one is handled on its own, and may produce its own scenarios element.
            scenarios.Create(followingTables.Current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
            while (scenarios.MoveNext()) {
                // StartRtfConstruction sends output into a new fragment and swaps the local output
                // variable for that fragment's writer; EndRtfConstruction restores the outer
                // writer. Four fragments are started and ended in order before anything reaches
                // the real output.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
                firstCellNavigator = SyncToNavigator(firstCellNavigator, scenarios.Current);
                // Reads the attribute, or "" when it is absent, keeps the text before ":" and then
                // the text after the first "."; for "S.A1:S.B3" that gives "S.A1" and then "A1".
                // Without a ":" the result is "", because substring-before returns "" when the
                // separator is missing.
                WriteCellCoordinates(runtime, runtime.TextRtfConstruction(runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(firstCellNavigator.MoveToAttribute(runtime.GetAtomizedName(56), runtime.GetAtomizedName(8)) ? firstCellNavigator.Value : "", ":"), "."), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl").Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                // Ending the fragment returns a navigator over what WriteCellCoordinates wrote and
                // restores output before the next fragment is started.
                XPathNavigator firstCell = runtime.EndRtfConstruction(out output);
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
                lastCellNavigator = SyncToNavigator(lastCellNavigator, scenarios.Current);
                // For the last cell the text after the first "." and then after the next "." is
                // kept; "S.A1:S.B3" gives "A1:S.B3" and then "B3".
                WriteCellCoordinates(runtime, runtime.TextRtfConstruction(runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(lastCellNavigator.MoveToAttribute(runtime.GetAtomizedName(56), runtime.GetAtomizedName(8)) ? lastCellNavigator.Value : "", "."), "."), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl").Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                XPathNavigator lastCell = runtime.EndRtfConstruction(out output);
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
                // From here the cell fragments are read as "$letters$row": the column letters sit
                // between the first and second "$", so "$B$3" yields "B". A single letter goes to
                // WriteColumnNumber and longer runs to WriteMultiLetterColumnNumber.
                if (XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(lastCell.Value, "$"), "$").Length == 1) {
                    WriteColumnNumber(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(lastCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                } else {
                    WriteMultiLetterColumnNumber(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(lastCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction("0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
                }
                // The fragment's text is turned into a number; text that is not numeric converts
                // to NaN, and NaN then carries through the count below.
                double lastColumnNumber = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
                // The fourth fragment computes the first cell's column number and is ended inside
                // the next statement, before columnCount is built.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
                if (XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(firstCell.Value, "$"), "$").Length == 1) {
                    WriteColumnNumber(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(firstCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                } else {
                    WriteMultiLetterColumnNumber(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(firstCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction("0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
                }
                // Column count is last minus first plus 1, so the span is inclusive; if "$A$1" and
                // "$B$3" map to columns 1 and 2, the count is 2. The count is kept as a text
                // fragment and converted back to a number where it is used.
                XPathNavigator columnCount = runtime.TextRtfConstruction(XsltConvert.ToString(lastColumnNumber - XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) + 1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
                // This takes the row numbers after the second "$" of each cell and subtracts the
                // first from the last, then adds 1 so the span is inclusive like the column span.
                XPathNavigator rowCount = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(lastCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl").Value) - XsltConvert.ToDouble(runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(firstCell.Value, "$"), "$"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl").Value) + 1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
                // With 3 rows and 2 columns the product is 6 and passes; 5 rows and 7 columns give
                // 35, which sends the scenarioTooBig message. If either count is NaN the
                // comparison is false and no message is sent.
                if (XsltConvert.ToDouble(rowCount.Value) * XsltConvert.ToDouble(columnCount.Value) > 32) {
                    runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.scenarioTooBig", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl")));
                }
                // The same product is compared again; the empty branch means an oversized range
                // writes nothing at all, and the message above is the only trace of it. NaN counts
                // fall through to the else branch, so the element is still written.
                if (XsltConvert.ToDouble(runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(rowCount.Value) * XsltConvert.ToDouble(columnCount.Value)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl").Value) > 32) {
                } else {
                    // Written with an empty prefix in the SpreadsheetML main namespace, to the
                    // outer writer, since all four fragments have been ended by this point.
                    output.WriteStartElement("", "scenarios", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                    output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                    output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                    output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
                    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    // ParentIterator yields the current child's parent only when it matches the
                    // name filter, so WriteTableScenarios runs once or not at all, and it gets the
                    // enclosing element rather than the single child being checked.
                    parentTables.Create(scenarios.Current, runtime.GetNameFilter(3));
                    while (parentTables.MoveNext()) {
                        WriteTableScenarios(runtime, parentTables.Current);
                    }
                    // Closes the scenarios element even when no parent matched, which leaves it
                    // empty in that case.
                    output.WriteEndElement();
                }
            }
        }
    }
}
