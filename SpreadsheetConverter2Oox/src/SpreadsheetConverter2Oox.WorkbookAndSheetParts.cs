/*
 * Builds the workbook-level parts of a spreadsheet package from the content.xml and meta.xml
 * sources of an ODF document, and dispatches the template modes that the rest of the conversion
 * applies to nodes. WriteWorkbook and WriteWorkbookRelsAndWorksheets walk the same document, body,
 * spreadsheet and table path and number tables from 1 in document order, so sheet ids, "rId"
 * numbers and worksheet part names agree. WriteWorkbookRelsAndWorksheets then starts the worksheet
 * chain at the first table, and WriteSheetPartsAndRels writes the parts and relationships of one
 * sheet. WriteDocumentLevelParts writes the parts that exist once per package. Pivot tables and
 * caches stay in step across these methods because each one checks its part name against the text
 * from PivotContentTypes. The Apply and Template methods each pick a rule by node kind and name,
 * and otherwise fall back to built-in rules that walk children and copy text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// The default mode. The document root starts the package (the pzip:archive); a table cell
    /// reached from the size pass sends its progress message; the statistic attributes and the
    /// editing duration of meta.xml give the extended properties. Every other node falls back to
    /// the built-in rules: children in order with their 1-based position, text copied.
    /// </summary>
    private static void ApplyDefaultModeTemplates(XmlQueryRuntime runtime, XPathNavigator node, double position) {
        XmlQueryOutput output = runtime.Output;
        // The navigator for the attribute walk of branch 3. SyncToNavigator sets it from the
        // element before the walk, so moving it does not move node.
        XPathNavigator attribute = null;
        ContentIterator contentIterator = default(ContentIterator);
        // The rule is chosen in two steps: first branch is set from the node kind and name, then
        // the switch below runs the matching writer. A value of -1 means no rule of this mode
        // matches, and the built-in rules at the end apply.
        int branch;
        if (node.NodeType == XPathNodeType.Root) {
            branch = 0;
        }
        else if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 32, 8)) {
                branch = 1;
            }
            else if (runtime.IsQNameEqual(node, 700, 4)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 701, 4)) {
                branch = 3;
            }
            else {
                branch = -1;
            }
        }
        else if (node.NodeType == XPathNodeType.Attribute) {
            if (runtime.IsQNameEqual(node, 702, 4)) {
                branch = 4;
            }
            else if (runtime.IsQNameEqual(node, 703, 4)) {
                branch = 5;
            }
            else if (runtime.IsQNameEqual(node, 704, 4)) {
                branch = 6;
            }
            else if (runtime.IsQNameEqual(node, 705, 4)) {
                branch = 7;
            }
            else if (runtime.IsQNameEqual(node, 706, 4)) {
                branch = 8;
            }
            else {
                branch = -1;
            }
        }
        else {
            branch = -1;
        }
        // Each rule returns right after its writer, so a matched node never also gets the built-in
        // rules.
        switch (branch) {
        case 0:
            WriteArchive(runtime, node);
            return;
        case 1:
            ReportCellProgress(runtime, node);
            return;
        case 2:
            WriteTotalTime(runtime, node);
            return;
        case 3: {
            // Only the statistic attributes that have an extended property are selected, in
            // document order; each gets its 1-based position among the selected ones.
            int attributePosition = 0;
            attribute = SyncToNavigator(attribute, node);
            if (attribute.MoveToFirstAttribute()) {
                do {
                    if (runtime.IsQNameEqual(attribute, 702, 4) || runtime.IsQNameEqual(attribute, 703, 4) || runtime.IsQNameEqual(attribute, 704, 4) || runtime.IsQNameEqual(attribute, 705, 4) || runtime.IsQNameEqual(attribute, 706, 4)) {
                        attributePosition++;
                        // A clone is passed because the loop keeps moving attribute to the next
                        // one. For example, attributes A (selected), B (not selected) and C
                        // (selected) are handed on with positions 1 and 2, and B is skipped.
                        ApplyDefaultModeTemplates(runtime, attribute.Clone(), XsltConvert.ToDouble(attributePosition));
                    }
                } while (attribute.MoveToNextAttribute());
            }
            return;
        }
        case 4:
            WritePages(runtime, node);
            return;
        case 5:
            WriteWords(runtime, node);
            return;
        case 6:
            WriteParagraphs(runtime, node);
            return;
        case 7:
            WriteCharactersWithSpaces(runtime, node);
            return;
        case 8:
            WriteCharacters(runtime, node);
            return;
        default:
            // The built-in rules test the bit of the node's XPathNodeType against two masks. Nodes
            // whose bit is clear in the first mask have their children applied in this mode.
            // Otherwise, nodes whose bit is clear in the second mask write their string value, and
            // any other node writes nothing.
            if ((1 << (int)node.NodeType & 508) == 0) {
                int index = 0;
                contentIterator.Create(node);
                while (contentIterator.MoveNext()) {
                    // index counts every child the iterator yields, text nodes included. An
                    // element's position is therefore its place among all of its parent's child
                    // nodes, not only among the elements.
                    index++;
                    ApplyDefaultModeTemplates(runtime, contentIterator.Current, XsltConvert.ToDouble(index));
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            return;
        }
    }

    /// <summary>
    /// The core-properties mode ("none" variant): office:meta writes its properties in the
    /// package order; each ODF meta element goes to the writer of its OOXML core property. The
    /// user-defined properties named "Category" and "Content Status" become cp:category and
    /// cp:contentStatus; the internet properties (287, 288) are reported through ReportAutoReload / ReportHyperlinkBehaviour. Any other
    /// node gets the built-in rules of this mode.
    /// </summary>
    private static void Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        // This navigator is set from a user-defined element only to read its name attribute, which
        // picks branch 15 or 16.
        XPathNavigator nameAttribute = null;
        ContentIterator contentIterator = default(ContentIterator);
        // branch starts at -1. A node that matches no name, including a user-defined property with
        // any other name, therefore takes the built-in rules of this mode, which walk into its
        // content.
        int branch = -1;
        if (current.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 2, 1)) branch = 0;
            else if (runtime.IsQNameEqual(current, 289, 4)) branch = 3;
            else if (runtime.IsQNameEqual(current, 290, 4)) branch = 4;
            else if (runtime.IsQNameEqual(current, 291, 285)) branch = 5;
            else if (runtime.IsQNameEqual(current, 292, 285)) branch = 6;
            else if (runtime.IsQNameEqual(current, 251, 285)) branch = 8;
            else if (runtime.IsQNameEqual(current, 284, 285)) branch = 9;
            else if (runtime.IsQNameEqual(current, 293, 4)) branch = 10;
            else if (runtime.IsQNameEqual(current, 286, 285)) branch = 11;
            else if (runtime.IsQNameEqual(current, 294, 4)) branch = 12;
            else if (runtime.IsQNameEqual(current, 295, 285)) branch = 13;
            else if (runtime.IsQNameEqual(current, 216, 285)) branch = 14;
            else if (runtime.IsQNameEqual(current, 287, 4)) branch = 17;
            else if (runtime.IsQNameEqual(current, 288, 4)) branch = 18;
            else if (runtime.IsQNameEqual(current, 3, 4)) {
                nameAttribute = SyncToNavigator(nameAttribute, current);
                // The comparison is exact and case-sensitive: a property named "category", or
                // "Content Status " with a trailing space, keeps branch -1.
                if (nameAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4))) {
                    if (string.Equals(nameAttribute.Value, "Category")) branch = 15;
                    else if (string.Equals(nameAttribute.Value, "Content Status")) branch = 16;
                }
            }
        }
        // Each Create_CoreProperties_n writer receives the matched element itself and writes one
        // core property from it.
        switch (branch) {
        case 0: Create_CoreProperties_2(runtime, current); return;
        case 3: Create_CoreProperties_3(runtime, current); return;
        case 4: Create_CoreProperties_4(runtime, current); return;
        case 5: Create_CoreProperties_5(runtime, current); return;
        case 6: Create_CoreProperties_6(runtime, current); return;
        case 8: Create_CoreProperties_8(runtime, current); return;
        case 9: Create_CoreProperties_9(runtime, current); return;
        case 10: Create_CoreProperties_10(runtime, current); return;
        case 11: Create_CoreProperties_11(runtime, current); return;
        case 12: Create_CoreProperties_12(runtime, current); return;
        case 13: Create_CoreProperties_13(runtime, current); return;
        case 14: Create_CoreProperties_14(runtime, current); return;
        case 15: Create_CoreProperties_15(runtime, current); return;
        case 16: Create_CoreProperties_16(runtime, current); return;
        case 17:
        case 18:
            // The internet properties have no core property: as in ApplyCorePropertyTemplates, the nodes that ReportAutoReload / ReportHyperlinkBehaviour
            // give (none; they report the loss) are copied and the element's content is skipped.
            foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(branch == 17 ? ReportAutoReload(runtime) : ReportHyperlinkBehaviour(runtime))) {
                output.WriteItem(item);
            }
            return;
        default:
            // The built-in rules of this mode carry no position, so children are applied in order
            // without numbering.
            if ((1 << (int)current.NodeType & 508) == 0) {
                contentIterator.Create(current);
                while (contentIterator.MoveNext()) {
                    Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, contentIterator.Current);
                }
            }
            else if ((1 << (int)current.NodeType & 395) == 0) {
                output.WriteString(current.Value);
            }
            return;
        }
    }

    /// <summary>
    /// The "empty" variant of the meta mode. It has no rule of its own, so only the built-in
    /// rules apply: elements pass their children on, text is copied.
    /// </summary>
    private static void Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_empty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator contentIterator = default(ContentIterator);
        // The same mask tests as the other modes decide between walking children and writing the
        // node's value. Applied to an element, this writes the text of its subtree in document
        // order and nothing else.
        if ((1 << (int)current.NodeType & 508) == 0) {
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_empty(runtime, contentIterator.Current);
            }
        }
        else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }

    /// <summary>
    /// The date check used before dcterms:created and dcterms:modified: an element is checked
    /// part by part and written back (or "false" is written when it is no valid date).
    /// </summary>
    private static void Template_office_document_s_n_1(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator contentIterator = default(ContentIterator);
        // Every element goes to WriteDateTime, whatever its name. Only the document root reaches
        // the child walk below, and the root's element child is handed straight to WriteDateTime.
        if (current.NodeType == XPathNodeType.Element) {
            WriteDateTime(runtime, current);
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                Template_office_document_s_n_1(runtime, contentIterator.Current);
            }
        }
        else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }

    /// <summary>
    /// The custom-properties mode: a meta:user-defined element becomes one custom property whose
    /// pid follows from its position. Other nodes get the built-in rules of this mode.
    /// </summary>
    private static void Template_office_document_prop_i_m_1_document_user_defined_k(XmlQueryRuntime runtime, XPathNavigator current, double position) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator contentIterator = default(ContentIterator);
        // position comes either from the caller or from the loop below when a parent is walked.
        // WriteCustomProperty derives the pid from it, so the pid depends on where the element
        // stands among its siblings.
        if (current.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(current, 3, 4)) {
            WriteCustomProperty(runtime, current, position);
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            int index = 0;
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                // Text children are counted too. Under a parent whose children are text, element,
                // text, element, the two user-defined elements get positions 2 and 4, not 1 and 2.
                index++;
                Template_office_document_prop_i_m_1_document_user_defined_k(runtime, contentIterator.Current, XsltConvert.ToDouble(index));
            }
        }
        else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }

    /// <summary>
    /// Writes xl/workbook.xml: one sheet element per table of content.xml, numbered from 1 in
    /// document order, with the relationship id "rId" + number that the workbook relationships
    /// give to the worksheet part of the same number. Tables that carry scenarios get no part of
    /// their own and are left out. The first sheet is the active tab.
    /// </summary>
    private static void WriteWorkbook(XmlQueryRuntime runtime) {
        // The value-type iterators are reused: each Create restarts one of them on a new parent,
        // so the nested loops need only one iterator per level.
        ElementContentIterator documentIter = default(ElementContentIterator), bodyIter = default(ElementContentIterator), spreadsheetIter = default(ElementContentIterator), tableIter = default(ElementContentIterator), scenarioIter = default(ElementContentIterator);
        PrecedingSiblingDocOrderIterator precedingIter = default(PrecedingSiblingDocOrderIterator);
        XPathNavigator nameNav = null;
        XmlQueryOutput output = runtime.Output;
        // The workbook schema fixes the order of its children. For that reason bookViews is
        // written before sheets, and pivotCaches comes after them.
        output.WriteStartElement("", "workbook", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartElement("", "bookViews", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartElement("", "workbookView", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("activeTab");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("", "sheets", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        // When content.xml gives no navigator, sheets is written empty and the pivotCaches block
        // below is skipped too.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/workbook.xsl");
        if (content != null) {
            // sheetNumber counts every table, including those skipped for scenarios. Each table
            // therefore keeps the same number it has in WriteWorkbookRelsAndWorksheets, which
            // names the worksheet parts and their relationship ids.
            int sheetNumber = 0;
            documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodyIter.MoveNext()) {
                    spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheetIter.MoveNext()) {
                        tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tableIter.MoveNext()) {
                            // The increment comes before the scenario check. With tables T1, T2
                            // (with scenarios) and T3, the sheets listed get sheetId 1 and 3, and
                            // r:id rId1 and rId3.
                            sheetNumber++;
                            scenarioIter.Create(tableIter.Current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
                            if (scenarioIter.MoveNext()) {
                                continue;
                            }
                            nameNav = SyncToNavigator(nameNav, tableIter.Current);
                            // The sheet name is the one WriteUniqueSheetName gives the table, the same that the
                            // references to the sheet use.
                            string rawName = nameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? nameNav.Value : "";
                            // The output is switched to a temporary fragment so the unique name
                            // can be read back as a string. EndRtfConstruction hands the previous
                            // writer back through output, and the sheet element below is written
                            // to it.
                            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/workbook.xsl", out output);
                            // Before WriteUniqueSheetName sees it, the raw name loses the
                            // characters * \ / [ ] : ' ? and is cut to its first 31 characters.
                            // For example, "Budget [draft]" becomes "Budget draft". The sheet
                            // number is passed as its XPath string form, such as "3".
                            WriteUniqueSheetName(runtime, tableIter.Current, runtime.TextRtfConstruction(XsltFunctions.Substring(XsltFunctions.Translate(rawName, "*\\/[]:'?", ""), 1d, 31d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/workbook.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(sheetNumber)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/workbook.xsl"));
                            string sheetName = runtime.EndRtfConstruction(out output).Value;
                            output.WriteStartElement("", "sheet", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                            output.WriteStartAttributeUnchecked("name");
                            output.WriteStringUnchecked(sheetName);
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked("sheetId");
                            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(sheetNumber)));
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            // The relationship id repeats the sheetId number, so sheet 3 points to
                            // rId3. That is the worksheet relationship
                            // WriteWorkbookRelsAndWorksheets writes for table 3.
                            output.WriteStringUnchecked(string.Concat("rId", XsltConvert.ToString(XsltConvert.ToDouble(sheetNumber))));
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }
                    }
                }
            }
        }
        output.WriteEndElement();
        // Every pivot cache that WriteSheetPartsAndRels writes (those that WritePivotContentTypeOverrides gives content types: the first data
        // pilot table of each source range) is listed with the cache id that WritePivotTableDefinition gives the tables
        // using it: the number of data pilot tables before that first one.
        if (content != null) {
            // The content types text is built once here and is only searched for part names.
            string pivotTypes = PivotContentTypes(runtime, content);
            // The pivots come from the key lookup in the order it returns them. The Contains test
            // below drops every pivot whose cache definition part is not named in the content
            // types.
            IList<XPathNavigator> pivots = LookupPivotKey(runtime, content, "");
            bool cachesOpen = false;
            for (int i = 0; i < pivots.Count; i++) {
                XPathNavigator pivot = pivots[i];
                if (!XsltFunctions.Contains(pivotTypes, string.Concat("/xl/pivotCache/pivotCacheDefinition_", runtime.GenerateId(pivot), ".xml"))) {
                    continue;
                }
                int cacheId = 0;
                // cacheId counts the preceding siblings that pass name filter 2. For a pivot with
                // two such siblings before it, the cache id is 2.
                precedingIter.Create(pivot, runtime.GetNameFilter(2));
                while (precedingIter.MoveNext()) {
                    cacheId++;
                }
                // pivotCaches is opened only together with its first entry, so a workbook without
                // caches has no empty pivotCaches element.
                if (!cachesOpen) {
                    output.WriteStartElement("", "pivotCaches", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    cachesOpen = true;
                }
                output.WriteStartElement("", "pivotCache", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("cacheId");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(cacheId)));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                // The id embeds the pivot's generated id. Within one run this is the same string
                // that WriteWorkbookRelsAndWorksheets uses for this pivot's relationship.
                output.WriteStringUnchecked(string.Concat("rIdPivotCache", runtime.GenerateId(pivot)));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            if (cachesOpen) {
                output.WriteEndElement();
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the workbook relationships (worksheets "rId" + sheet number, then styles, shared
    /// strings and, when a cell carries a linked range, connections) and starts the chain of
    /// worksheet parts at the first table: sheet 1, cell count 0. Each worksheet hands the next
    /// table its number itself (WriteWorksheetEntry, ApplyWorksheetModeToNextTable).
    /// </summary>
    private static void WriteWorkbookRelsAndWorksheets(XmlQueryRuntime runtime) {
        ElementContentIterator documentIter = default(ElementContentIterator), bodyIter = default(ElementContentIterator), spreadsheetIter = default(ElementContentIterator), tableIter = default(ElementContentIterator);
        ElementContentIterator rowIter = default(ElementContentIterator), cellIter = default(ElementContentIterator), sourceIter = default(ElementContentIterator), scenarioIter = default(ElementContentIterator);
        XPathNavigator nameNav = null;
        XmlQueryOutput output = runtime.Output;
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
        // This is a clone of the first table in document order, kept after the iterators move on.
        // The worksheet chain starts there, whether or not that table has scenarios.
        XPathNavigator firstTable = null;
        int sheetCount = 0;
        // hasConnections becomes true at the first cell with a child matching name 49/8.
        // hasChanges becomes true at the first spreadsheet element with a child matching 118/8.
        // Both decide which extra relationships are listed.
        bool hasConnections = false, hasChanges = false;
        List<int> sheetNumbers = new List<int>();
        if (content != null) {
            documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodyIter.MoveNext()) {
                    spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheetIter.MoveNext()) {
                        // Once one spreadsheet element has shown a change list, later ones are not
                        // checked again.
                        if (!hasChanges) {
                            ElementContentIterator changesIter = default(ElementContentIterator);
                            changesIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(8));
                            hasChanges = changesIter.MoveNext();
                        }
                        tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tableIter.MoveNext()) {
                            // sheetCount counts every table, scenario tables too. It is therefore
                            // the highest worksheet number, and the ids of the other parts start
                            // right after it.
                            sheetCount++;
                            if (firstTable == null) {
                                firstTable = tableIter.Current.Clone();
                            }
                            scenarioIter.Create(tableIter.Current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
                            // Only tables without scenarios get a worksheet relationship, matching
                            // the sheets that WriteWorkbook lists.
                            if (!scenarioIter.MoveNext()) {
                                sheetNumbers.Add(sheetCount);
                            }
                            rowIter.Create(tableIter.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
                            // The cell scan stops at the first match, whether in this table or an
                            // earlier one. The tables after it are still counted and checked for
                            // scenarios.
                            while (!hasConnections && rowIter.MoveNext()) {
                                cellIter.Create(rowIter.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
                                while (!hasConnections && cellIter.MoveNext()) {
                                    sourceIter.Create(cellIter.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(8));
                                    hasConnections = sourceIter.MoveNext();
                                }
                            }
                        }
                    }
                }
            }
        }

        // Like every part of the package, the relationships part is a pzip:entry whose path
        // WriteZipTarget sets.
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "xl/_rels/workbook.xml.rels");
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        foreach (int sheetNumber in sheetNumbers) {
            // Numbers keep gaps where scenario tables were left out. When only tables 1 and 3 are
            // listed, there is no rId2 and no sheet2.xml.
            string number = XsltConvert.ToString(XsltConvert.ToDouble(sheetNumber));
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(string.Concat("rId", number));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(string.Concat("worksheets/sheet", number, ".xml"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // Worksheets use rId1 to rIdN from their table numbers, and these parts take rIdN+1
        // onward. With sheetCount 3, styles is rId4, sharedStrings is rId5 and connections is
        // rId6.
        string[][] packageParts = new string[][] {
            new string[] { "styles", "styles.xml" },
            new string[] { "sharedStrings", "sharedStrings.xml" },
            new string[] { "connections", "connections.xml" },
        };
        for (int partIndex = 0; partIndex < packageParts.Length; partIndex++) {
            // Connections is the last entry, so this break drops only that entry. Styles and
            // shared strings are always listed.
            if (partIndex == 2 && !hasConnections) {
                break;
            }
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(string.Concat("rId", XsltConvert.ToString(XsltConvert.ToDouble(sheetCount + partIndex + 1))));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked(string.Concat("http://schemas.openxmlformats.org/officeDocument/2006/relationships/", packageParts[partIndex][0]));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(packageParts[partIndex][1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // The revision headers of the tracked changes (WriteDocumentLevelParts writes them).
        if (hasChanges) {
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked("rIdRevisionHeaders");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/revisionHeaders");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked("revisions/revisionHeaders.xml");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // The pivot caches that WriteWorkbook lists, under the same ids: those that WritePivotContentTypeOverrides gives content types.
        if (content != null) {
            string pivotTypes = PivotContentTypes(runtime, content);
            IList<XPathNavigator> pivots = LookupPivotKey(runtime, content, "");
            for (int i = 0; i < pivots.Count; i++) {
                XPathNavigator pivot = pivots[i];
                if (!XsltFunctions.Contains(pivotTypes, string.Concat("/xl/pivotCache/pivotCacheDefinition_", runtime.GenerateId(pivot), ".xml"))) {
                    continue;
                }
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked(string.Concat("rIdPivotCache", runtime.GenerateId(pivot)));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("pivotCache/pivotCacheDefinition_", runtime.GenerateId(pivot), ".xml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // With no table at all, because content.xml is missing or holds none, no worksheet is
        // written.
        if (firstTable != null) {
            // sheetName holds the first table's name attribute node, or stays empty when the table
            // has no name.
            XmlQueryNodeSequence sheetName = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null);
            nameNav = firstTable.Clone();
            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                sheetName.AddClone(nameNav);
            }
            // The cell formats that WriteStyleSheet writes before those of the cells with several paragraphs
            // (the default one and one per automatic cell style), and those cells' generated ids,
            // each followed by ";", in the order WriteMultiParagraphCellXfs writes their formats (only with styles.xml).
            int cellFormats = 1;
            System.Text.StringBuilder multilines = new System.Text.StringBuilder();
            ElementContentIterator stylesIter = default(ElementContentIterator), styleIter = default(ElementContentIterator), paragraphIter = default(ElementContentIterator);
            // A second walk of content.xml, this time through the style containers, counts the
            // cell formats that come before the multi-paragraph ones.
            documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                stylesIter.Create(documentIter.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (stylesIter.MoveNext()) {
                    styleIter.Create(stylesIter.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (styleIter.MoveNext()) {
                        nameNav = SyncToNavigator(nameNav, styleIter.Current);
                        // Only styles whose family attribute is exactly "table-cell" count. With
                        // three such styles, cellFormats ends at 4.
                        if (nameNav.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(nameNav.Value, "table-cell")) {
                            cellFormats++;
                        }
                    }
                }
            }
            // The multi-paragraph list is built only when styles.xml can be loaded. Otherwise an
            // empty list is passed along the chain.
            if (runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl") != null) {
                DescendantIterator cells = default(DescendantIterator);
                // Every cell of the whole content document is checked, not only the cells of the
                // first table, because the list is passed from sheet to sheet.
                cells.Create(content, runtime.GetNameFilter(19), false);
                while (cells.MoveNext()) {
                    paragraphIter.Create(cells.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                    // Two successful MoveNext calls mean the cell has at least two children of
                    // that name. A cell with only one is not listed.
                    if (paragraphIter.MoveNext() && paragraphIter.MoveNext()) {
                        // Each id ends with ";", for example "idA;idB;".
                        multilines.Append(runtime.GenerateId(cells.Current)).Append(';');
                    }
                }
            }
            // The automatic cell styles of the cells holding a link (text:a), each name once and
            // followed by ";", in the order WriteHyperlinkCellXfs writes their link formats after lh's.
            System.Text.StringBuilder hyperlinkStyle = new System.Text.StringBuilder();
            DescendantIterator linkCells = default(DescendantIterator), links = default(DescendantIterator);
            linkCells.Create(content, runtime.GetNameFilter(19), false);
            while (linkCells.MoveNext()) {
                links.Create(linkCells.Current, runtime.GetNameFilter(26), false);
                string linkStyle = AttributeValue(runtime, linkCells.Current, 33, 8);
                // A style is added only when the cell holds a link at any depth, its style is
                // found as a table-cell style, and the name is not yet listed. The list is
                // prefixed with ";" and the name is wrapped in ";" so that only whole names match.
                // For example, with the list "ce1;ce12;", the name "ce2" is looked for as ";ce2;"
                // in ";ce1;ce12;", is not found, and is added.
                if (links.MoveNext() && FindContentStyle(runtime, linkCells.Current, "table-cell", linkStyle) != null && !XsltFunctions.Contains(";" + hyperlinkStyle, ";" + linkStyle + ";")) {
                    hyperlinkStyle.Append(linkStyle).Append(';');
                }
            }
            // One empty text fragment serves for every parameter that is passed as nothing.
            XPathNavigator none = runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
            // The lists built above enter the chain here with the first table. From there, each
            // sheet hands them on to the next.
            ApplyTemplatesWithSheetSettings(runtime, firstTable, 0d, 1d, runtime.TextRtfConstruction(multilines.ToString(), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), runtime.TextRtfConstruction(hyperlinkStyle.ToString(), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), none, none, CountAsFragment(runtime, cellFormats), none, none, sheetName);
        }
    }

    /// <summary>
    /// The Override elements that WritePivotContentTypeOverrides writes for the pivot tables and pivot caches of the content
    /// document, as text: a pivot table or cache is written when its part is named there.
    /// </summary>
    private static string PivotContentTypes(XmlQueryRuntime runtime, XPathNavigator content) {
        XmlQueryOutput output;
        // The overrides are written into a temporary fragment instead of the package. OuterXml
        // turns that fragment into markup text, so callers can look for a part name with Contains.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl", out output);
        WritePivotContentTypeOverrides(runtime, content);
        // Nothing is cached, so the text is rebuilt on every call. WriteSheetPartsAndRels calls
        // this once per sheet.
        return XsltFunctions.OuterXml(runtime.EndRtfConstruction(out output));
    }

    /// <summary>
    /// The parts that belong to one sheet, after its worksheet: the comments part when a cell of
    /// the sheet carries an annotation, the drawing when a frame holds a picture or a chart (with
    /// each chart's part), and the pivot
    /// tables placed on this sheet, named pivotTable{sheet}_{n} as the content types name them
    /// (WritePivotContentTypeOverrides), each with its relationships; a pivot cache is written once, for the first pivot table
    /// of a source range. The sheet's relationships part then lists its comments, its drawing,
    /// its pivot tables and the targets of its hyperlinks.
    /// </summary>
    private static void WriteSheetPartsAndRels(XmlQueryRuntime runtime, XPathNavigator table, double sheetNumber) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator annotationIter = default(DescendantIterator);
        ElementContentIterator sourceIter = default(ElementContentIterator);
        XPathNavigator nameNav = null, sourceNav = null;
        bool hasAnnotation = false;
        // An annotation at any depth under the table counts. One is enough to write the comments
        // part, its VML drawing and that drawing's relationships.
        annotationIter.Create(table, runtime.GetNameFilter(140), false);
        hasAnnotation = annotationIter.MoveNext();
        // The comments, their VML drawing (the notes, then the shapes of the sheet's objects) and
        // that drawing's relationships.
        if (hasAnnotation) {
            WriteCommentsEntry(runtime, sheetNumber);
            WriteCommentDrawingEntry(runtime, table, sheetNumber);
            // The sheet number is also passed as a text fragment holding its XPath string, for
            // example "2".
            WriteVmlDrawingRelsEntry(runtime, table, sheetNumber, runtime.TextRtfConstruction(XsltConvert.ToString(sheetNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
        }
        // The drawing of the sheet's pictures and charts, its relationships, each chart's part and
        // each picture of the package copied to the media folder where those relationships point.
        bool hasDrawing = HasPictureFrame(runtime, table);
        if (hasDrawing) {
            WriteDrawingEntry(runtime, table, sheetNumber);
            WriteDrawingRelationshipsEntry(runtime, table, sheetNumber);
            DescendantIterator frameIter = default(DescendantIterator);
            frameIter.Create(table, runtime.GetNameFilter(141), false);
            while (frameIter.MoveNext()) {
                // A frame can yield both a chart part and a copied picture, because the two tests
                // are independent.
                if (ChartHref(runtime, frameIter.Current) != null) {
                    WriteChartEntry(runtime, frameIter.Current);
                }
                string href = PictureHref(runtime, frameIter.Current);
                // Only pictures stored inside the package, under Pictures/ or media/, are copied.
                // SubstringAfter keeps what follows the first "/": "Pictures/img1.png" goes to
                // xl/media/img1.png, and "Pictures/sub/a.png" goes to xl/media/sub/a.png.
                if (href != null && (XsltFunctions.StartsWith(href, "Pictures/") || XsltFunctions.StartsWith(href, "media/"))) {
                    output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteStringUnchecked(href);
                    output.WriteEndAttributeUnchecked();
                    WriteZipTarget(output, string.Concat("xl/media/", XsltFunctions.SubstringAfter(href, "/")));
                    output.WriteEndElement();
                }
            }
        }
        nameNav = SyncToNavigator(nameNav, table);
        // The table's name attribute, or an empty string, is compared below with the sheet part of
        // each pivot's target.
        string tableName = nameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? nameNav.Value : "";
        XPathNavigator sheetNum = runtime.TextRtfConstruction(XsltConvert.ToString(sheetNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
        // The pivot tables and caches are those that WritePivotContentTypeOverrides gives content types.
        XPathNavigator root = table.Clone();
        root.MoveToRoot();
        string pivotTypes = PivotContentTypes(runtime, root);
        // The key lookup starts from table, and the name check below keeps only the pivots placed
        // on this sheet.
        IList<XPathNavigator> pivots = LookupPivotKey(runtime, table, "");
        List<string> pivotNumbers = new List<string>();
        int pivotIndex = 0;
        for (int i = 0; i < pivots.Count; i++) {
            XPathNavigator pivot = pivots[i];
            string source = null;
            // The source comes from the first child matching name 282/8 that carries attribute
            // 240/8. A pivot with no such child is skipped and takes no number.
            sourceIter.Create(pivot, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
            while (sourceIter.MoveNext()) {
                sourceNav = SyncToNavigator(sourceNav, sourceIter.Current);
                if (sourceNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                    source = sourceNav.Value;
                    break;
                }
            }
            if (source == null) {
                continue;
            }
            nameNav = SyncToNavigator(nameNav, pivot);
            // The target names its sheet before the first ".", and apostrophes are then removed.
            // For example, "'My Sheet'.A1:D20" gives "My Sheet", which must equal the table name
            // exactly.
            string target = nameNav.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(8)) ? nameNav.Value : "";
            if (tableName != XsltFunctions.Translate(XsltFunctions.SubstringBefore(target, "."), "'", "")) {
                continue;
            }
            // The number counts every pivot on this sheet that has a source, even one skipped just
            // below. That keeps n equal to the n of the content types name. For example, on sheet
            // 2 the second pivot is looked for as /xl/pivotTables/pivotTable2_2.xml.
            pivotIndex++;
            string number = XsltConvert.ToString(XsltConvert.ToDouble(pivotIndex));
            if (!XsltFunctions.Contains(pivotTypes, string.Concat("/xl/pivotTables/pivotTable", sheetNum.Value, "_", number, ".xml"))) {
                continue;
            }
            // Only pivots that are actually written are remembered, so the relationships below
            // point only to parts that exist.
            pivotNumbers.Add(number);
            WritePivotTableEntry(runtime, pivot, XsltConvert.ToDouble(pivotIndex), sheetNum);
            WritePivotTableRelsEntry(runtime, pivot, XsltConvert.ToDouble(pivotIndex), sheetNum);
            // The cache parts are written together with the pivot table only when the content
            // types name this pivot's cache definition. Each cache is therefore written once, by a
            // single pivot.
            if (XsltFunctions.Contains(pivotTypes, string.Concat("/xl/pivotCache/pivotCacheDefinition_", runtime.GenerateId(pivot), ".xml"))) {
                WritePivotCacheDefinitionEntry(runtime, pivot);
                WritePivotCacheDefinitionRelsEntry(runtime, pivot);
                WritePivotCacheRecordsEntry(runtime, pivot);
            }
        }
        // The links that the sheet's hyperlinks element (WriteHyperlinks) writes: those outside shapes,
        // comments and text boxes.
        List<XPathNavigator> links = new List<XPathNavigator>();
        DescendantIterator linkIter = default(DescendantIterator);
        AncestorIterator excludedIter = default(AncestorIterator);
        linkIter.Create(table, runtime.GetNameFilter(26), false);
        while (linkIter.MoveNext()) {
            // The three ancestor tests run in turn, and the first one that finds an ancestor skips
            // the link.
            excludedIter.Create(linkIter.Current, runtime.GetNameFilter(45), false);
            if (excludedIter.MoveNext()) {
                continue;
            }
            excludedIter.Create(linkIter.Current, runtime.GetNameFilter(31), false);
            if (excludedIter.MoveNext()) {
                continue;
            }
            excludedIter.Create(linkIter.Current, runtime.GetNameFilter(46), false);
            if (!excludedIter.MoveNext()) {
                // The link is cloned because linkIter moves on. The clone serves later for the
                // href and for the generated relationship id.
                links.Add(linkIter.Current.Clone());
            }
        }
        // The sheet's relationships reach its comments, its drawing (the worksheet's drawing
        // element, WriteColumnBreaksAndDrawingRefs), its pivot tables (a worksheet names them nowhere else) and each link's
        // target under the generated id that the link's r:id names.
        if (pivotNumbers.Count > 0 || hasAnnotation || hasDrawing || links.Count > 0) {
            output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
            // The part name carries the sheet number as its XPath string, so sheet 2 gets
            // xl/worksheets/_rels/sheet2.xml.rels.
            WriteZipTarget(output, string.Concat("xl/worksheets/_rels/sheet", XsltConvert.ToString(sheetNumber), ".xml.rels"));
            output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
            if (hasAnnotation) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                // Fixed ids are enough here because every sheet has a relationships part of its
                // own.
                output.WriteStringUnchecked("rIdComments1");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                // Targets are relative to xl/worksheets, so the comments of sheet 3 are found at
                // xl/comments3.xml.
                output.WriteStringUnchecked(string.Concat("../comments", XsltConvert.ToString(sheetNumber), ".xml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // The comments' VML drawing, which the worksheet's legacyDrawing element (WriteColumnBreaksAndDrawingRefs) names.
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked("rIdVml1");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("../drawings/vmlDrawing", XsltConvert.ToString(sheetNumber), ".vml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            if (hasDrawing) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked("rIdDrawing1");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/drawing");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("../drawings/drawing", XsltConvert.ToString(sheetNumber), ".xml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            // Each id joins rIdPivotTable and the pivot's number. For example, rIdPivotTable2 on
            // sheet 3 points to ../pivotTables/pivotTable3_2.xml.
            foreach (string index in pivotNumbers) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked(string.Concat("rIdPivotTable", index));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("../pivotTables/pivotTable", XsltConvert.ToString(sheetNumber), "_", index, ".xml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            for (int i = 0; i < links.Count; i++) {
                nameNav = SyncToNavigator(nameNav, links[i]);
                // A link without the attribute gets an empty Target. Because that does not start
                // with "#", it is also marked External.
                string href = nameNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? nameNav.Value : "";
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                // The relationship id is the link node's generated id, which is the same string
                // every time within one run.
                output.WriteStringUnchecked(runtime.GenerateId(links[i]));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(href);
                output.WriteEndAttributeUnchecked();
                // A link into the workbook ("#Sheet.A1") goes by its location; any other address
                // lies outside the package.
                if (!XsltFunctions.StartsWith(href, "#")) {
                    output.WriteStartAttributeUnchecked("TargetMode");
                    output.WriteStringUnchecked("External");
                    output.WriteEndAttributeUnchecked();
                }
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// xl/drawings/vmlDrawing{sheetNumber}.vml: one note shape per office:annotation of the
    /// table, beside the cell that holds it and hidden unless the annotation is displayed
    /// (office:display), numbered after the shape ids that WriteVmlPictureShapes gives the table's frames; then the
    /// shapes of the table's objects (WriteVmlPictureShapes).
    /// </summary>
    private static void WriteCommentDrawingEntry(XmlQueryRuntime runtime, XPathNavigator table, double sheetNumber) {
        XmlQueryOutput output = runtime.Output;
        const string VmlNs = "urn:schemas-microsoft-com:vml", OfficeNs = "urn:schemas-microsoft-com:office:office", ExcelNs = "urn:schemas-microsoft-com:office:excel";
        DescendantIterator frameIter = default(DescendantIterator), annotationIter = default(DescendantIterator);
        // Shape ids start at sheetNumber × 1024, plus one per frame under the table (name filter
        // 30). For sheet 2 with three frames, the count reaches 2051, and the first note is
        // _x0000_s2052.
        double shapeId = sheetNumber * 1024d;
        frameIter.Create(table, runtime.GetNameFilter(30), false);
        while (frameIter.MoveNext()) {
            shapeId++;
        }
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, string.Concat("xl/drawings/vmlDrawing", XsltConvert.ToString(sheetNumber), ".vml"));
        // The root element named xml has no namespace. The v, o and x prefixes are declared on it
        // once, for every shape below.
        output.WriteStartElement("", "xml", "");
        output.WriteNamespaceDeclaration("v", VmlNs);
        output.WriteNamespaceDeclaration("o", OfficeNs);
        output.WriteNamespaceDeclaration("x", ExcelNs);
        output.WriteStartElement("o", "shapelayout", OfficeNs);
        output.WriteStartAttribute("v", "ext", VmlNs);
        output.WriteString("edit");
        output.WriteEndAttribute();
        output.WriteStartElement("o", "idmap", OfficeNs);
        output.WriteStartAttribute("v", "ext", VmlNs);
        output.WriteString("edit");
        output.WriteEndAttribute();
        output.WriteStartAttributeUnchecked("data");
        // idmap data carries the sheet number, the same number that sets the base of the shape ids
        // above.
        output.WriteStringUnchecked(XsltConvert.ToString(sheetNumber));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        // The note shape type (a text box) and the picture frame type that yp's shapes name.
        output.WriteStartElement("v", "shapetype", VmlNs);
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_t202");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("coordsize");
        output.WriteStringUnchecked("21600,21600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttribute("o", "spt", OfficeNs);
        output.WriteString("202");
        output.WriteEndAttribute();
        output.WriteStartAttributeUnchecked("path");
        output.WriteStringUnchecked("m,l,21600r21600,l21600,xe");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("v", "path", VmlNs);
        output.WriteStartAttributeUnchecked("gradientshapeok");
        output.WriteStringUnchecked("t");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttribute("o", "connecttype", OfficeNs);
        output.WriteString("rect");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("v", "shapetype", VmlNs);
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_t75");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("coordsize");
        output.WriteStringUnchecked("21600,21600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttribute("o", "spt", OfficeNs);
        output.WriteString("75");
        output.WriteEndAttribute();
        output.WriteStartAttributeUnchecked("path");
        output.WriteStringUnchecked("m,l,21600r21600,l21600,xe");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("filled");
        output.WriteStringUnchecked("f");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("stroked");
        output.WriteStringUnchecked("f");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        annotationIter.Create(table, runtime.GetNameFilter(140), false);
        while (annotationIter.MoveNext()) {
            // The annotation's parent is taken as the cell, and the cell's parent as the row. When
            // there is no row parent, the row number falls back to 1.
            XPathNavigator cell = annotationIter.Current.Clone();
            cell.MoveToParent();
            XPathNavigator row = cell.Clone();
            double rowNumber = row.MoveToParent() ? RowNumberOf(runtime, row) : 1d;
            double columnNumber = ColumnNumberOfCell(runtime, cell);
            // Only the exact value "true" of the display attribute shows the note. A missing
            // attribute or any other value hides it.
            bool shown = string.Equals(AttributeValue(runtime, annotationIter.Current, 99, 1), "true");
            // The id is incremented before use, so the notes carry on from the frame count.
            shapeId++;
            output.WriteStartElement("v", "shape", VmlNs);
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked(string.Concat("_x0000_s", XsltConvert.ToString(shapeId)));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("#_x0000_t202");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style");
            output.WriteStringUnchecked(shown ? "position:absolute;visibility:visible" : "position:absolute;visibility:hidden");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("fillcolor");
            output.WriteStringUnchecked("#ffffe1");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttribute("o", "insetmode", OfficeNs);
            output.WriteString("auto");
            output.WriteEndAttribute();
            output.WriteStartElement("v", "fill", VmlNs);
            output.WriteStartAttributeUnchecked("color2");
            output.WriteStringUnchecked("#ffffe1");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("v", "path", VmlNs);
            output.WriteStartAttribute("o", "connecttype", OfficeNs);
            output.WriteString("none");
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteStartElement("v", "textbox", VmlNs);
            output.WriteEndElement();
            output.WriteStartElement("x", "ClientData", ExcelNs);
            output.WriteStartAttributeUnchecked("ObjectType");
            output.WriteStringUnchecked("Note");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElement("x", "MoveWithCells", ExcelNs);
            output.WriteEndElement();
            output.WriteStartElement("x", "SizeWithCells", ExcelNs);
            output.WriteEndElement();
            // Left column, offset, top row, offset, right column, offset, bottom row, offset
            // (zero-based): two columns wide and four rows high, right of the cell.
            output.WriteStartElement("x", "Anchor", ExcelNs);
            // For a note in the cell at row 5, column 3, the anchor is "3, 15, 4, 10, 5, 15, 8,
            // 4".
            output.WriteString(string.Concat(XsltConvert.ToString(columnNumber), ", 15, ", XsltConvert.ToString(rowNumber - 1d), ", 10, ", XsltConvert.ToString(columnNumber + 2d), ", 15, ", XsltConvert.ToString(rowNumber + 3d), ", 4"));
            output.WriteEndElement();
            output.WriteStartElement("x", "AutoFill", ExcelNs);
            output.WriteString("False");
            output.WriteEndElement();
            output.WriteStartElement("x", "Row", ExcelNs);
            // Row and Column are zero-based, so the cell at row 5, column 3 gives 4 and 2.
            output.WriteString(XsltConvert.ToString(rowNumber - 1d));
            output.WriteEndElement();
            output.WriteStartElement("x", "Column", ExcelNs);
            output.WriteString(XsltConvert.ToString(columnNumber - 1d));
            output.WriteEndElement();
            // x:Visible is written only for shown notes, in step with the visibility in the style
            // attribute.
            if (shown) {
                output.WriteStartElement("x", "Visible", ExcelNs);
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // The shapes of the table's objects follow the notes in the same drawing, still inside the
        // xml root.
        WriteVmlPictureShapes(runtime, sheetNumber);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The package parts written once, after all sheets: the package relationships, the core,
    /// extended and (when there are user-defined properties) custom document properties, and,
    /// when the document tracks changes, the revision headers, the revision logs and the headers'
    /// relationships.
    /// </summary>
    private static void WriteDocumentLevelParts(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator contentIter = default(ElementContentIterator), bodyIter = default(ElementContentIterator), spreadsheetIter = default(ElementContentIterator), changesIter = default(ElementContentIterator);

        // Each part is a pzip:entry of its own. The package relationships and the core and
        // extended properties are written whatever the document holds.
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "_rels/.rels");
        WriteRootRelationships(runtime);
        output.WriteEndElement();

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "docProps/core.xml");
        Create_CoreProperties(runtime);
        output.WriteEndElement();

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "docProps/app.xml");
        WriteExtendedProperties(runtime);
        output.WriteEndElement();

        // The custom part is written under the same condition as its relationship in
        // WriteRootRelationships, so the two always agree.
        if (XsltConvert.ToDouble(CustomPropertyCount(runtime).Value) > 0) {
            output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
            WriteZipTarget(output, "docProps/custom.xml");
            XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
            if (meta != null) {
                ApplyCustomPropertyTemplates(runtime, meta);
            }
            output.WriteEndElement();
        }

        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
        bool hasChanges = false;
        if (content != null) {
            contentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            // The loops stop as soon as a change list is found. That leaves changesIter on that
            // element, which the header and log writers below use.
            while (!hasChanges && contentIter.MoveNext()) {
                bodyIter.Create(contentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!hasChanges && bodyIter.MoveNext()) {
                    spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!hasChanges && spreadsheetIter.MoveNext()) {
                        changesIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(8));
                        hasChanges = changesIter.MoveNext();
                    }
                }
            }
        }
        if (hasChanges) {
            // xl/revisions/revisionHeaders.xml: the revision header of the first tracked change,
            // which hands on to each change after it, with the document's cell count.
            string cellCount = "";
            XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
            if (meta != null) {
                ElementContentIterator documentIter = default(ElementContentIterator), metaIter = default(ElementContentIterator), statisticIter = default(ElementContentIterator);
                documentIter.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                // Only the first non-empty value of attribute 74/4 is kept, searched through the
                // statistic elements in order. When there is none, cellCount stays empty.
                while (cellCount.Length == 0 && documentIter.MoveNext()) {
                    metaIter.Create(documentIter.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (cellCount.Length == 0 && metaIter.MoveNext()) {
                        statisticIter.Create(metaIter.Current, runtime.GetAtomizedName(701), runtime.GetAtomizedName(4));
                        while (cellCount.Length == 0 && statisticIter.MoveNext()) {
                            // ?? turns a missing attribute into an empty string, so the loops go
                            // on to the next statistic element.
                            cellCount = AttributeValue(runtime, statisticIter.Current, 74, 4) ?? "";
                        }
                    }
                }
            }
            output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
            WriteZipTarget(output, "xl/revisions/revisionHeaders.xml");
            output.WriteStartElement("", "headers", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("guid");
            output.WriteStringUnchecked("{sonataRevisionHeaderGuid}");
            output.WriteEndAttributeUnchecked();
            ContentIterator changeIter = default(ContentIterator);
            // Text children before the first element child are passed over. break stops after that
            // one element, which is the only change applied here.
            changeIter.Create(changesIter.Current);
            while (changeIter.MoveNext()) {
                if (changeIter.Current.NodeType == XPathNodeType.Element) {
                    // The cell count travels as a text fragment, and it is empty when meta.xml or
                    // the statistic is missing.
                    Template_replacement_insertion_index_k_pos_1_from_param_flags(runtime, changeIter.Current, runtime.TextRtfConstruction(cellCount, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/part_relationships.xsl"));
                    break;
                }
            }
            output.WriteEndElement();
            output.WriteEndElement();
            // One revision log part per tracked change.
            ApplyRevisionLogTemplatesWithId(runtime, changesIter.Current, runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl"));
            // The relationships of the headers part are written last, after the revision logs.
            WriteRevisionHeadersRelsEntry(runtime);
        }
    }

    /// <summary>
    /// The worksheet mode without parameters (the children of an unmatched element): the same
    /// five rules as ApplyWorksheetModeToNextColumn, each template getting its parameter defaults, an empty string; a table
    /// gets its generated id as table id.
    /// </summary>
    private static void ApplyWorksheetModeTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator iterator = default(ContentIterator);
        // Names are tested in this order: the table name 9/8, the two names that both go to
        // WriteCellAndNextCells, then the row and column names. A node that matches none, or is
        // not an element, takes the built-in rules below.
        int branch = node.NodeType == XPathNodeType.Element ? (runtime.IsQNameEqual(node, 9, 8) ? 4 : runtime.IsQNameEqual(node, 32, 8) ? 3 : runtime.IsQNameEqual(node, 152, 8) ? 2 : runtime.IsQNameEqual(node, 13, 8) ? 1 : runtime.IsQNameEqual(node, 132, 8) ? 0 : -1) : -1;
        if (branch >= 0) {
            // Eighteen sequences, each holding one empty string, cover the longest parameter list
            // among the four writers. Each writer takes its arguments from the front of the array.
            IList<XPathItem>[] d = new IList<XPathItem>[18];
            for (int i = 0; i < d.Length; i++) {
                d[i] = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            }
            switch (branch) {
            case 0:
                WriteColumnAndNextColumns(runtime, node, d[0], d[1], d[2], d[3]);
                return;
            case 1:
                WriteRowAndNextRows(runtime, node, d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7], d[8], d[9], d[10], d[11], d[12], d[13], d[14], d[15], d[16], d[17]);
                return;
            case 2:
            case 3:
                WriteCellAndNextCells(runtime, node, d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7], d[8], d[9], d[10], d[11], d[12], d[13]);
                return;
            case 4: {
                // Only the table rule replaces a default: its third parameter becomes the node's
                // generated id instead of an empty string.
                XmlQueryItemSequence tableId = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue(runtime.GenerateId(node), 1, runtime));
                WriteWorksheetEntry(runtime, node, d[0], d[1], tableId, d[3], d[4], d[5], d[6], d[7], d[8], d[9], d[10]);
                return;
            }
            }
        }
        if ((1 << (int)node.NodeType & 508) == 0) {
            iterator.Create(node);
            while (iterator.MoveNext()) {
                // Children are applied in the parameterless mode with no position, so nested
                // tables, rows and cells get only the defaults.
                ApplyWorksheetModeTemplates(runtime, iterator.Current);
            }
        }
        else if ((1 << (int)node.NodeType & 395) == 0) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// The worksheet mode as the chain of sheets applies it to the next table: a table goes to
    /// WriteWorksheetEntry with the running cell number and sheet id, its generated id as table id, and the sheet
    /// name node; the other rules of the mode get their defaults. Unmatched nodes fall back to ApplyWorksheetModeTemplates.
    /// </summary>
    private static void ApplyWorksheetModeToNextTable(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator cellNumber, double sheetId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, IList<XPathItem> sheetName) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator iterator = default(ContentIterator);
        // Only a table keeps the caller's parameters. The cell number node and the sheet id are
        // each wrapped as a one-item sequence, the sheet id as a double.
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 9, 8)) {
            XmlQueryNodeSequence cellNumberSeq = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, cellNumber);
            XmlQueryItemSequence sheetIdSeq = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(sheetId, 2, runtime));
            XmlQueryItemSequence tableId = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue(runtime.GenerateId(node), 1, runtime));
            WriteWorksheetEntry(runtime, node, cellNumberSeq, sheetIdSeq, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, sheetName);
            return;
        }
        // Cells, rows and columns reached here go to the parameterless mode, so they get empty
        // strings instead of the caller's settings.
        if (node.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(node, 32, 8) || runtime.IsQNameEqual(node, 152, 8) || runtime.IsQNameEqual(node, 13, 8) || runtime.IsQNameEqual(node, 132, 8))) {
            ApplyWorksheetModeTemplates(runtime, node);
            return;
        }
        // Children of other nodes also go to the parameterless mode, not back to this method. A
        // table reached that way gets empty cell number and sheet id values.
        if ((1 << (int)node.NodeType & 508) == 0) {
            iterator.Create(node);
            while (iterator.MoveNext()) {
                ApplyWorksheetModeTemplates(runtime, iterator.Current);
            }
        }
        else if ((1 << (int)node.NodeType & 395) == 0) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// The parameterless form of the mode of ApplyNextColumnStyleTemplates and abh: a 132/8 element goes to WriteColumnDefaultCellStyles with its
    /// position and empty strings for both settings; children of other elements are numbered
    /// from 1 and handed back to this mode.
    /// </summary>
    private static void ApplyColumnStyleModeTemplates(XmlQueryRuntime runtime, XPathNavigator node, double position) {
        XmlQueryOutput output = runtime.Output;
        // The position comes from the caller or, for children, from the loop below, which counts
        // every child node. WriteColumnDefaultCellStyles receives it unchanged.
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 132, 8)) {
            XmlQueryItemSequence first = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence second = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteColumnDefaultCellStyles(runtime, node, position, first, second);
            return;
        }
        if ((1 << (int)node.NodeType & 508) == 0) {
            int index = 0;
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(node);
            while (iterator.MoveNext()) {
                index++;
                ApplyColumnStyleModeTemplates(runtime, iterator.Current, XsltConvert.ToDouble(index));
            }
        }
        else if ((1 << (int)node.NodeType & 395) == 0) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// The parameterless form of the scenario mode (ApplyScenarioTemplates): a table goes to WriteScenario, a row to ProcessScenarioRows and a
    /// cell to WriteScenarioInputCells, each with empty strings for their parameters.
    /// </summary>
    private static void ApplyScenarioModeTemplates(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        // Cell is tested first, then row, then table. Any other element has its children walked in
        // this same mode.
        int branch = current.NodeType == XPathNodeType.Element ? (runtime.IsQNameEqual(current, 32, 8) ? 2 : runtime.IsQNameEqual(current, 13, 8) ? 1 : runtime.IsQNameEqual(current, 9, 8) ? 0 : -1) : -1;
        if (branch >= 0) {
            // Six empty-string sequences cover the longest parameter list, that of the row and
            // cell writers. WriteScenario uses only the first one.
            IList<XPathItem>[] d = new IList<XPathItem>[6];
            for (int i = 0; i < d.Length; i++) {
                d[i] = XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            }
            switch (branch) {
            case 0: WriteScenario(runtime, current, d[0]); return;
            case 1: ProcessScenarioRows(runtime, current, d[0], d[1], d[2], d[3], d[4], d[5]); return;
            case 2: WriteScenarioInputCells(runtime, current, d[0], d[1], d[2], d[3], d[4], d[5]); return;
            }
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            ContentIterator iterator = default(ContentIterator);
            iterator.Create(current);
            while (iterator.MoveNext()) {
                ApplyScenarioModeTemplates(runtime, iterator.Current);
            }
        }
        else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
}
