/*
 * Writes the values element of a chart series as a c:val element holding a c:numRef, and fills in
 * a c:f formula when the series has a cell-range attribute. SelectChartRangeAttribute finds that
 * attribute by picking the number-th node from the series lookups. WriteSeriesValues then matches
 * the sheet part of the range against the tables in content.xml and builds the sheet reference in
 * a temporary tree through WriteUniqueSheetName. ChartRangeColumnText and ChartRangeRowText turn
 * the start and end cells into the column and row parts of an absolute reference. Each
 * StartRtfConstruction switches the output into a temporary tree, so each one must be closed by
 * EndRtfConstruction, innermost first, before the outer writer is used again.
 */
using System;
using System.Collections;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Forwards every argument unchanged to ApplySeriesValuesModeTemplates, passing them in the
    /// reverse of this method's parameter order.
    /// </summary>
    private static void InvokeSeriesTemplate(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator lableAttributes, IList<XPathItem> numSeries, IList<XPathItem> numPoints, IList<XPathItem> count, IList<XPathItem> reverseSeries, IList<XPathItem> reverseCategories, IList<XPathItem> chartDirectory, IList<XPathItem> seriesFrom, IList<XPathItem> primarySeries, IList<XPathItem> chartType, IList<XPathItem> seriesFrmCache, XPathNavigator number, XPathNavigator styleName, XPathNavigator IsLocalTablePresent, XPathNavigator label, XPathNavigator japaneseCandle) {
        XmlQueryOutput output = runtime.Output;
        ApplySeriesValuesModeTemplates(runtime, contextNode, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    
    /// <summary>
    /// The numRef element always receives the series cache from InvokeSeriesCacheTemplate, but the
    /// c:f formula ahead of it is written only when a range attribute is found. All chart-option
    /// parameters pass through to that call untouched.
    /// </summary>
    private static void WriteSeriesValues(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator japaneseCandle, XPathNavigator label, XPathNavigator IsLocalTablePresent, XPathNavigator styleName, XPathNavigator number, IList<XPathItem> seriesFrmCache, IList<XPathItem> chartType, IList<XPathItem> primarySeries, IList<XPathItem> seriesFrom, IList<XPathItem> chartDirectory, IList<XPathItem> reverseCategories, IList<XPathItem> reverseSeries, IList<XPathItem> count, IList<XPathItem> numPoints, IList<XPathItem> numSeries, XPathNavigator lableAttributes) {
        const string stylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        // These iterators and navigators are declared once and set up again with Create or
        // SyncToNavigator on each loop pass, so no new objects are made for each table.
        ElementContentIterator documentIterator = default(ElementContentIterator);
        ElementContentIterator bodyIterator = default(ElementContentIterator);
        ElementContentIterator spreadsheetIterator = default(ElementContentIterator);
        ElementContentIterator tableIterator = default(ElementContentIterator);
        XPathNavigator tableName = default(XPathNavigator);
        ElementContentIterator innerDocumentIterator = default(ElementContentIterator);
        ElementContentIterator innerBodyIterator = default(ElementContentIterator);
        ElementContentIterator innerSpreadsheetIterator = default(ElementContentIterator);
        ElementContentIterator innerTableIterator = default(ElementContentIterator);
        XPathNavigator innerTableName = default(XPathNavigator);
        AncestorIterator ancestorIterator = default(AncestorIterator);
        PrecedingSiblingDocOrderIterator siblingIterator = default(PrecedingSiblingDocOrderIterator);
        XmlQueryOutput output = runtime.Output;
        // The namespace declarations go on c:val, so their prefixes are in scope for everything
        // written beneath it, including the cache.
        output.WriteStartElement("c", "val", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartElement("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        XPathNavigator rangeNode = null;
        // With no range attribute, numRef holds only the cache and no c:f element.
        if (SelectChartRangeAttribute(runtime, contextNode, number, ref rangeNode)) {
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.StartElementContentUnchecked();
            // Holds on to the writer for the c:f content, because StartRtfConstruction below
            // replaces output with a temporary-tree writer; the finished formula is written here
            // only after that tree is closed.
            XmlQueryOutput formulaOutput = output;
            XPathNavigator addressNode = null;
            // Repeats the same selection to read the attribute's text; if it finds nothing, the
            // address is the empty string.
            string address = SelectChartRangeAttribute(runtime, contextNode, number, ref addressNode) ? addressNode.Value : "";
            // Every dot becomes an exclamation mark, so "Sheet1.A1:Sheet1.B5" becomes
            // "Sheet1!A1:Sheet1!B5".
            XPathNavigator cellRange = runtime.TextRtfConstruction(XsltFunctions.Translate(address, ".", "!"), stylesheetUri);
            // For the example this gives "Sheet1"; a quoted name such as "'My Sheet'" keeps its
            // quotes here, and they are removed before tables are compared.
            string sheetName = XsltFunctions.SubstringBefore(cellRange.Value, "!");
            // One apostrophe text node serves two purposes: removing quotes from the sheet name,
            // and wrapping the sheet reference in the finished formula.
            XPathNavigator apostrophe = runtime.TextRtfConstruction("'", stylesheetUri);
            // Opens the temporary tree that gathers the sheet reference text; whatever is written
            // until the matching EndRtfConstruction becomes sheetReference.
            runtime.StartRtfConstruction(stylesheetUri, out output);
            // When content.xml is not available, nothing is written into the tree, so the
            // reference is empty and a range formula comes out as "''!$A$1:$B$5".
            XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", stylesheetUri);
            if (content != null) {
                // Four nested child-element steps, each picked by an atomized name from the
                // runtime's table, lead from the content root down to the table elements.
                documentIterator.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                while (documentIterator.MoveNext()) {
                    bodyIterator.Create(documentIterator.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                    while (bodyIterator.MoveNext()) {
                        spreadsheetIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                        while (spreadsheetIterator.MoveNext()) {
                            tableIterator.Create(spreadsheetIterator.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                            while (tableIterator.MoveNext()) {
                                // The table element is copied into a separate navigator so that
                                // moving to its attribute leaves the iterator's current node where
                                // it is.
                                tableName = SyncToNavigator(tableName, tableIterator.Current);
                                // Tables that lack the name attribute are skipped.
                                if (!tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                                    continue;
                                }
                                // Compares against the sheet name with every apostrophe removed,
                                // so "'My Sheet'" matches a table whose name is "My Sheet".
                                if (!string.Equals(tableName.Value, XsltFunctions.Translate(sheetName, apostrophe.Value, ""))) {
                                    continue;
                                }
                                XPathNavigator table = tableIterator.Current;
                                // Removes each of the characters * \ / [ ] : ' ? and keeps at most
                                // the first 31 characters, so "Q1/Q2 [draft]" becomes "Q1Q2
                                // draft".
                                XPathNavigator shortSheetName = runtime.TextRtfConstruction(XsltFunctions.Substring(XsltFunctions.Translate(sheetName, "*\\/[]:'?", ""), 1d, 31d), stylesheetUri);
                                // A second, nested temporary tree gathers the position text of the
                                // matching tables.
                                runtime.StartRtfConstruction(stylesheetUri, out output);
                                // Reads content.xml a second time and repeats the same table
                                // search, so each table whose name matches adds its position text.
                                XPathNavigator innerContent = runtime.ExternalContext.GetDataSource("content.xml", stylesheetUri);
                                if (innerContent != null) {
                                    innerDocumentIterator.Create(innerContent, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                                    while (innerDocumentIterator.MoveNext()) {
                                        innerBodyIterator.Create(innerDocumentIterator.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                                        while (innerBodyIterator.MoveNext()) {
                                            innerSpreadsheetIterator.Create(innerBodyIterator.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                                            while (innerSpreadsheetIterator.MoveNext()) {
                                                innerTableIterator.Create(innerSpreadsheetIterator.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                                                while (innerTableIterator.MoveNext()) {
                                                    innerTableName = SyncToNavigator(innerTableName, innerTableIterator.Current);
                                                    if (!innerTableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                                                        continue;
                                                    }
                                                    if (!string.Equals(innerTableName.Value, XsltFunctions.Translate(sheetName, apostrophe.Value, ""))) {
                                                        continue;
                                                    }
                                                    // A new sequence is made for each matched table; it
                                                    // stays empty when the ancestor step finds no node.
                                                    XmlQueryItemSequence tablePosition = new XmlQueryItemSequence();
                                                    // The true flag makes the search include the table
                                                    // itself, and the iterator stops at the nearest node
                                                    // that passes the name filter.
                                                    ancestorIterator.Create(innerTableIterator.Current, runtime.GetNameFilter(3), true);
                                                    if (ancestorIterator.MoveNext()) {
                                                        int precedingCount = 0;
                                                        // Counts the earlier siblings that pass the same
                                                        // filter; two such siblings give position 3.
                                                        siblingIterator.Create(ancestorIterator.Current, runtime.GetNameFilter(3));
                                                        while (siblingIterator.MoveNext()) {
                                                            precedingCount = precedingCount + 1;
                                                        }
                                                        tablePosition.AddClone(XmlILStorageConverter.Int32ToAtomicValue(precedingCount + 1, 3, runtime));
                                                    }
                                                    // Format "1" writes the position as a plain decimal
                                                    // number, such as "3".
                                                    output.WriteStringUnchecked(runtime.XsltFunctions.NumberFormat(tablePosition, "1", 127d, "default", "", 0d));
                                                }
                                            }
                                        }
                                    }
                                }
                                // The collected position text is handed over as a plain text node.
                                // Whatever WriteUniqueSheetName writes lands in the outer temporary tree, that is,
                                // in sheetReference.
                                WriteUniqueSheetName(runtime, table, shortSheetName, runtime.TextRtfConstruction(runtime.EndRtfConstruction(out output).Value, stylesheetUri));
                            }
                        }
                    }
                }
            }
            // Closes the outer tree; its text is whatever WriteUniqueSheetName wrote, and output
            // again points to the c:f content writer.
            XPathNavigator sheetReference = runtime.EndRtfConstruction(out output);
            // For "Sheet1!A1:Sheet1!B5" the part before the colon is "Sheet1!A1", and startCell
            // becomes "A1".
            string startPart = XsltFunctions.SubstringBefore(cellRange.Value, ":");
            XPathNavigator startCell = runtime.TextRtfConstruction(!XsltFunctions.Contains(startPart, "!") ? startPart : XsltFunctions.SubstringAfter(startPart, "!"), stylesheetUri);
            // The end part "Sheet1!B5" gives endCell "B5"; an end part without "!" instead has its
            // dots removed. When there is no colon, both parts are empty.
            string endPart = XsltFunctions.SubstringAfter(cellRange.Value, ":");
            XPathNavigator endCell = runtime.TextRtfConstruction(!XsltFunctions.Contains(endPart, "!") ? XsltFunctions.Translate(endPart, ".", "") : XsltFunctions.SubstringAfter(endPart, "!"), stylesheetUri);
            string formula;
            // A range gives an absolute reference, such as "'ref'!$A$1:$B$5". A single cell keeps
            // the text after the first "!" as it is, such as "'ref'!A1".
            if (XsltFunctions.Contains(cellRange.Value, ":")) {
                StringConcat rangeFormula = default(StringConcat);
                rangeFormula.Clear();
                rangeFormula.Concat(apostrophe.Value);
                rangeFormula.Concat(sheetReference.Value);
                rangeFormula.Concat(apostrophe.Value);
                rangeFormula.Concat("!$");
                rangeFormula.Concat(ChartRangeColumnText(runtime, startCell));
                rangeFormula.Concat("$");
                rangeFormula.Concat(ChartRangeRowText(runtime, startCell));
                rangeFormula.Concat(":$");
                rangeFormula.Concat(ChartRangeColumnText(runtime, endCell));
                rangeFormula.Concat("$");
                rangeFormula.Concat(ChartRangeRowText(runtime, endCell));
                formula = rangeFormula.GetResult();
            } else {
                StringConcat cellFormula = default(StringConcat);
                cellFormula.Clear();
                cellFormula.Concat(apostrophe.Value);
                cellFormula.Concat(sheetReference.Value);
                cellFormula.Concat(apostrophe.Value);
                cellFormula.Concat("!");
                cellFormula.Concat(XsltFunctions.SubstringAfter(cellRange.Value, "!"));
                formula = cellFormula.GetResult();
            }
            // Written through the saved writer, so the formula becomes the text content of c:f.
            formulaOutput.WriteStringUnchecked(formula);
            output.WriteEndElementUnchecked("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        }
        // The cache is written whether or not a formula was produced, and it follows c:f inside
        // numRef.
        InvokeSeriesCacheTemplate(runtime, contextNode, lableAttributes, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, styleName, IsLocalTablePresent, label, japaneseCandle);
        // The first end tag closes numRef and the second closes val.
        output.WriteEndElement();
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Collects the nodes from LookupSeriesKey and LookupSeriesKeySecondDefinition, puts them in document order without duplicates, and picks
    /// the one whose 1-based position equals number. Returns true only if that node has the wanted
    /// attribute, with node left on the attribute.
    /// </summary>
    private static bool SelectChartRangeAttribute(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator number, ref XPathNavigator node) {
        XmlQueryNodeSequence nodes = new XmlQueryNodeSequence();
        IList<XPathNavigator> firstNodes = LookupSeriesKey(runtime, contextNode, "");
        for (int i = 0; i < firstNodes.Count; i++) {
            nodes.AddClone(firstNodes[i]);
        }
        IList<XPathNavigator> secondNodes = LookupSeriesKeySecondDefinition(runtime, contextNode, "");
        for (int i = 0; i < secondNodes.Count; i++) {
            nodes.AddClone(secondNodes[i]);
        }
        // DocOrderDistinct merges the two lists, so a node returned by both lookups counts only
        // once when positions are numbered.
        IList<XPathNavigator> orderedNodes = runtime.DocOrderDistinct((IList<XPathNavigator>)nodes);
        int position = 0;
        for (int i = 0; i < orderedNodes.Count; i++) {
            position++;
            // The number text is compared as a double, so "2" selects the second node. Non-numeric
            // text gives NaN, which never equals any position, so the method returns false.
            if (XsltConvert.ToDouble(number.Value) == XsltConvert.ToDouble(position)) {
                node = SyncToNavigator(node, orderedNodes[i]);
                // When the selected node lacks the attribute, the loop goes on, but no later
                // position can equal number, so the result is false.
                if (node.MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(6))) {
                    return true;
                }
            }
        }
        return false;
    }
    
    /// <summary>
    /// Returns the text that WriteColumnName writes for the cell's column number minus one, or an
    /// empty string when the cell text is empty.
    /// </summary>
    private static string ChartRangeColumnText(XmlQueryRuntime runtime, XPathNavigator cell) {
        const string stylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        XmlQueryOutput output;
        // The outer temporary tree collects WriteColumnName's output and becomes the return value.
        runtime.StartRtfConstruction(stylesheetUri, out output);
        if (!string.Equals(cell.Value, "")) {
            // A nested temporary tree captures my's output as a number. One is subtracted before
            // the value is passed to WriteColumnName, whose output fills the outer tree.
            runtime.StartRtfConstruction(stylesheetUri, out output);
            WriteAddressColumnNumber(runtime, new XmlQueryNodeSequence(cell), "");
            // If WriteAddressColumnNumber writes "3", the value 2 is passed on as the text "2" in
            // a text node.
            XPathNavigator columnIndex = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) - 1d), stylesheetUri);
            WriteColumnName(runtime, new XmlQueryNodeSequence(columnIndex));
        }
        // When the cell text is empty the tree stays empty, so the method returns an empty string.
        return runtime.EndRtfConstruction(out output).Value;
    }
    
    /// <summary>
    /// Returns the row text produced by WriteAddressRow for a cell, or an empty string when the cell text is
    /// empty.
    /// </summary>
    private static string ChartRangeRowText(XmlQueryRuntime runtime, XPathNavigator cell) {
        const string stylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        XmlQueryOutput output;
        runtime.StartRtfConstruction(stylesheetUri, out output);
        // Empty cell text skips WriteAddressRow, so the tree closes empty.
        if (!string.Equals(cell.Value, "")) {
            WriteAddressRow(runtime, new XmlQueryNodeSequence(cell));
        }
        return runtime.EndRtfConstruction(out output).Value;
    }
    
    /// <summary>
    /// Forwards every argument unchanged to WriteSeriesNumberCache, passing them in the reverse of
    /// this method's parameter order.
    /// </summary>
    private static void InvokeSeriesCacheTemplate(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator lableAttributes, IList<XPathItem> numSeries, IList<XPathItem> numPoints, IList<XPathItem> count, IList<XPathItem> reverseSeries, IList<XPathItem> reverseCategories, IList<XPathItem> chartDirectory, IList<XPathItem> seriesFrom, IList<XPathItem> primarySeries, IList<XPathItem> chartType, IList<XPathItem> seriesFrmCache, XPathNavigator number, XPathNavigator styleName, XPathNavigator IsLocalTablePresent, XPathNavigator label, XPathNavigator japaneseCandle) {
        XmlQueryOutput output = runtime.Output;
        WriteSeriesNumberCache(runtime, contextNode, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
}
