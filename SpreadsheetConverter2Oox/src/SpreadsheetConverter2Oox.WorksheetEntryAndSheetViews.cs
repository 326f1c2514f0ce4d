/*
 * Writes the worksheet zip entry for one table and the sheetViews block inside a worksheet, mostly
 * by building text in temporary result trees and passing them on. WriteWorksheetEntry writes a
 * pzip:entry element for the current table, unless that table has a particular child. It gathers a
 * "|"-separated list of cell attribute values and hands it to WriteWorksheet. It then counts
 * qualifying cells, advances the running cell number and sheet id, and calls
 * ApplyWorksheetModeToNextTable on the next sibling, so the sheets are produced as a chain of
 * calls. WriteSheetViews reads settings.xml twice, once for the active table and once for the
 * page-break preview flag. It looks up the position of the active table and may add rightToLeft.
 * WriteSheetViewAttributes receives all of this. Each StartRtfConstruction call redirects output
 * until the matching EndRtfConstruction, so these pairs must stay balanced and in order.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;

public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Writes the worksheet part for the current table and then moves to the next one by calling ApplyWorksheetModeToNextTable
    /// on the first following sibling that passes name filter 3. cellNumber and sheetId carry the
    /// running totals from one sheet to the next.
    /// </summary>
    private static void WriteWorksheetEntry(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathItem> cellNumber, IList<XPathItem> sheetId, IList<XPathItem> tableId, IList<XPathItem> multilines, IList<XPathItem> hyperlinkStyle, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> cellFormats, IList<XPathItem> cellStyles, IList<XPathItem> CheckIfConditional, IList<XPathItem> strSheetName) {
        ElementContentIterator spreadsheetIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator tableIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator rootNav = null;
        ElementContentIterator rowIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator cellIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator paragraphIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator formulaNav = null;
        FollowingSiblingIterator siblingIter = new System.Xml.Xsl.Runtime.FollowingSiblingIterator();
        DescendantIterator descendantIter = new System.Xml.Xsl.Runtime.DescendantIterator();
        ElementContentIterator valueIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator floatNav = null;
        XPathNavigator stringNav = null;
        XPathNavigator booleanNav = null;
        ElementContentIterator numberIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator zeroIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator commaIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator percentIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator currencyNav = null;
        XPathNavigator dateNav = null;
        XPathNavigator timeNav = null;
        XmlQueryNodeSequence addresses = null;
        FollowingSiblingIterator addressIter = new System.Xml.Xsl.Runtime.FollowingSiblingIterator();
        XPathNavigator addressNav = null;
        XmlQueryOutput output = runtime.Output;
        // Only the presence of a matching child matters here; its content is never read.
        spreadsheetIter.Create(input, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
        // If input has a child element with atomized name 55 in namespace 8, no worksheet entry is
        // written for this table. The cell count and the call to ApplyWorksheetModeToNextTable below still run.
        if (spreadsheetIter.MoveNext()) {
        }
        else {
            // The entry element wraps the whole worksheet part; the zip post-processing step uses
            // its target attribute to name the file inside the package.
            output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            // sheetId is converted with XSLT string rules, so a sheetId of 1 gives the target
            // "xl/worksheets/sheet1.xml".
            output.WriteStringUnchecked(string.Concat(string.Concat("xl/worksheets/sheet", XsltConvert.ToString(sheetId)), ".xml"));
            output.WriteEndAttributeUnchecked();
            // Output is sent to a temporary tree so that the gathered formula text can be passed
            // to WriteWorksheet as one value. EndRtfConstruction must be called before the entry element is
            // closed.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
            // The scan starts at the document root rather than at input, so the gathered text is
            // the same whichever table is current.
            rootNav = SyncToNavigator(rootNav, input);
            rootNav.MoveToRoot();
            tableIter.Create(rootNav, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (tableIter.MoveNext()) {
                // Walks three levels of element children: rows under each element from tableIter,
                // then cells under each row.
                rowIter.Create(tableIter.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (rowIter.MoveNext()) {
                    cellIter.Create(rowIter.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (cellIter.MoveNext()) {
                        paragraphIter.Create(cellIter.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
                        // A cell contributes only if it has at least one child matching name 45;
                        // cells without one add nothing, not even a separator.
                        if (paragraphIter.MoveNext()) {
                            XmlQueryOutput rtfOutput = output;
                            formulaNav = SyncToNavigator(formulaNav, cellIter.Current);
                            // Each contributing cell adds its attribute value, or an empty string
                            // when the attribute is absent, followed by "|". Example: three cells
                            // with values A, none, B give "A||B|".
                            rtfOutput.WriteStringUnchecked(string.Concat(!formulaNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) ? "" : formulaNav.Value, "|"));
                        }
                    }
                }
            }
            // EndRtfConstruction returns the gathered text as a navigator and restores output to
            // the entry element's writer, so the WriteEndElement that follows closes pzip:entry.
            WriteWorksheet(runtime, input, cellNumber, sheetId, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, runtime.EndRtfConstruction(out output), strSheetName);
            output.WriteEndElement();
        }
        // Only the first following sibling that passes the filter is used. When there is none, the
        // loop never runs, ApplyWorksheetModeToNextTable is not called, and the chain of sheets stops here.
        int siblingPosition = 0;
        // Filter 3 selects following siblings of input; only the first one becomes the next table
        // in the chain.
        siblingIter.Create(input, runtime.GetNameFilter(3));
        while (siblingIter.MoveNext()) {
            siblingPosition++;
            if (siblingPosition > 1) {
                break;
            }
            if (siblingPosition != 1) {
                continue;
            }
            XPathNavigator nextSibling = siblingIter.Current;
            // Converted once before counting; the new running total is this value plus the cells
            // counted in the current table.
            double startNumber = XsltConvert.ToDouble(cellNumber);
            int cellCount = 0;
            // The count runs over descendants of input, the table just written, not over
            // nextSibling, so the total passed on covers every table up to and including this one.
            descendantIter.Create(input, runtime.GetNameFilter(19), false);
            while (descendantIter.MoveNext()) {
                valueIter.Create(descendantIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                // Descendants with no value child are never counted.
                if (!valueIter.MoveNext()) {
                    continue;
                }
                floatNav = SyncToNavigator(floatNav, descendantIter.Current);
                // The type attribute is read fresh for each test through its own navigator. A
                // "float" type is excluded outright.
                if (floatNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(floatNav.Value, "float")) {
                    continue;
                }
                stringNav = SyncToNavigator(stringNav, descendantIter.Current);
                // "string" and "boolean" types skip every numeric test below and go straight to
                // the increment.
                if (stringNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(stringNav.Value, "string")) {
                }
                else {
                    booleanNav = SyncToNavigator(booleanNav, descendantIter.Current);
                    if (booleanNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(booleanNav.Value, "boolean")) {
                    }
                    else {
                        numberIter.Create(descendantIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                        // The first value child is converted with XSLT number rules, so text that
                        // is not a number becomes NaN. NaN is neither below nor above zero and
                        // therefore passes the next two tests.
                        double number = XsltConvert.ToDouble(!numberIter.MoveNext() ? "" : numberIter.Current.Value);
                        // Any value that parses as a negative or positive number excludes the
                        // cell. Example: "5" is skipped here, while "abc" continues.
                        if (number < 0d) {
                            continue;
                        }
                        if (number > 0d) {
                            continue;
                        }
                        bool hasZero = false;
                        zeroIter.Create(descendantIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                        // Unlike the test above, this looks at every value child, and one that
                        // converts to exactly 0 excludes the cell. "0" itself is caught here
                        // because it passes both sign tests.
                        while (zeroIter.MoveNext()) {
                            if (XsltConvert.ToDouble(zeroIter.Current.Value) == 0d) {
                                hasZero = true;
                                break;
                            }
                        }
                        if (hasZero) {
                            continue;
                        }
                        commaIter.Create(descendantIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                        // Remaining text containing a comma or a percent sign is excluded. These
                        // tests read only the first value child.
                        if (XsltFunctions.Contains(!commaIter.MoveNext() ? "" : commaIter.Current.Value, ",")) {
                            continue;
                        }
                        percentIter.Create(descendantIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                        if (XsltFunctions.Contains(!percentIter.MoveNext() ? "" : percentIter.Current.Value, "%")) {
                            continue;
                        }
                        currencyNav = SyncToNavigator(currencyNav, descendantIter.Current);
                        // Currency, date and time types are excluded last, so only untyped
                        // non-numeric text reaches the increment from this branch.
                        if (currencyNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(currencyNav.Value, "currency")) {
                            continue;
                        }
                        dateNav = SyncToNavigator(dateNav, descendantIter.Current);
                        if (dateNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(dateNav.Value, "date")) {
                            continue;
                        }
                        timeNav = SyncToNavigator(timeNav, descendantIter.Current);
                        if (timeNav.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(1)) && string.Equals(timeNav.Value, "time")) {
                            continue;
                        }
                    }
                }
                // Reached for string or boolean cells, and for other cells that passed every
                // exclusion above.
                cellCount = cellCount + 1;
            }
            // The new total is wrapped as a text tree to match the type the next call expects.
            // Example: cellNumber 10 with 3 counted cells gives "13".
            XPathNavigator nextCellNumber = runtime.TextRtfConstruction(XsltConvert.ToString(startNumber + XsltConvert.ToDouble(cellCount)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
            // sheetId goes forward as a double. Example: "2" becomes 3, which produces sheet3.xml
            // in the next entry.
            double nextSheetId = XsltConvert.ToDouble(sheetId) + 1d;
            // Holds the attribute from the first matching sibling, if it has one. Otherwise the
            // sequence stays empty and is passed to ApplyWorksheetModeToNextTable empty.
            XmlQueryNodeSequence addressSequence = addresses = XmlQueryNodeSequence.CreateOrReuse(addresses);
            int addressPosition = 0;
            // Repeats the same sibling walk as siblingIter, so the attribute comes from the same
            // node as nextSibling.
            addressIter.Create(input, runtime.GetNameFilter(3));
            while (addressIter.MoveNext()) {
                addressPosition++;
                if (addressPosition > 1) {
                    break;
                }
                if (addressPosition == 1) {
                    addressNav = SyncToNavigator(addressNav, addressIter.Current);
                    // Only an attribute in namespace 8 with name 10 is taken; a sibling without it
                    // leaves the sequence empty.
                    if (addressNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                        addressSequence.AddClone(addressNav);
                        addressSequence = addresses;
                    }
                }
            }
            // The recursive call writes the following sheet; returning right after it keeps the
            // outer sibling loop from doing anything more.
            ApplyWorksheetModeToNextTable(runtime, nextSibling, nextCellNumber, nextSheetId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, addresses);
            return;
        }
    }

    /// <summary>
    /// Writes sheetViews with a single sheetView (workbookViewId 0). It reads the active table and
    /// the page-break preview flag from settings.xml, and sets rightToLeft from the table's font or
    /// style properties. WriteSheetViewAttributes writes the rest.
    /// </summary>
    private static void WriteSheetViews(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathItem> sheetId, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, IList<XPathItem> strSheetName) {
        // Each lookup result is gathered into a reusable node sequence. The reassignment after
        // each AddClone keeps the local alias pointing at the same object.
        XmlQueryNodeSequence activeTables = null;
        XmlQueryNodeSequence fontStyles = null;
        XPathNavigator fontNameNav = null;
        ElementContentIterator textPropertiesIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator writingModeNav = null;
        XmlQueryNodeSequence pageBreakPreviews = null;
        XmlQueryNodeSequence pageBreakPreviewValues = null;
        ElementContentIterator tableIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        ElementContentIterator nameIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
        XPathNavigator tableNameNav = null;
        PrecedingSiblingDocOrderIterator precedingIter = new System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator();
        XmlQueryOutput output = runtime.Output;
        // The sheetView element stays open from here until the end of the method, so the
        // rightToLeft attribute written later lands on it.
        output.WriteStartElement("", "sheetViews", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteStartElement("", "sheetView", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("workbookViewId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // First temporary tree: it will hold the active table name as text, or nothing.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
        // When settings.xml cannot be loaded, the tree stays empty and activeTable.Value is an
        // empty string, which matches no table name below.
        XPathNavigator settings = runtime.ExternalContext.GetDataSource("settings.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        if (settings != null) {
            XmlQueryOutput rtfOutput = output;
            XmlQueryNodeSequence activeTableSequence = activeTables = XmlQueryNodeSequence.CreateOrReuse(activeTables);
            foreach (XPathNavigator node in FindConfigItemsByName(runtime, settings, "ActiveTable")) {
                activeTableSequence.AddClone(node);
                activeTableSequence = activeTables;
            }
            foreach (XPathNavigator node in FindConfigItemsByNameSecondDefinition(runtime, settings, "ActiveTable")) {
                activeTableSequence.AddClone(node);
                activeTableSequence = activeTables;
            }
            // Results of both lookups are merged, sorted into document order and de-duplicated.
            // Only the first node's value is written, and an empty result writes "".
            IList<XPathNavigator> activeTableList = runtime.DocOrderDistinct(activeTables);
            rtfOutput.WriteStringUnchecked(activeTableList.Count == 0 ? "" : activeTableList[0].Value);
        }

        // Restores output to the open sheetView, so any attribute written next is attached to it
        // before it has any content.
        XPathNavigator activeTable = runtime.EndRtfConstruction(out output);
        XmlQueryNodeSequence fontStyleSequence = fontStyles = XmlQueryNodeSequence.CreateOrReuse(fontStyles);
        fontNameNav = SyncToNavigator(fontNameNav, input);
        // Without this attribute on input, no style is looked up, fontStyles stays empty and
        // rightToLeft is never written.
        if (fontNameNav.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8))) {
            string fontName = fontNameNav.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, input, fontName)) {
                fontStyleSequence.AddClone(node);
                fontStyleSequence = fontStyles;
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, input, fontName)) {
                fontStyleSequence.AddClone(node);
                fontStyleSequence = fontStyles;
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, input, fontName)) {
                fontStyleSequence.AddClone(node);
                fontStyleSequence = fontStyles;
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, input, fontName)) {
                fontStyleSequence.AddClone(node);
                fontStyleSequence = fontStyles;
            }
        }
        // The four lookups may return the same style node more than once; DocOrderDistinct removes
        // duplicates before the properties are checked.
        IList<XPathNavigator> styleList = runtime.DocOrderDistinct(fontStyles);
        foreach (XPathNavigator style in styleList) {
            textPropertiesIter.Create(style, runtime.GetAtomizedName(133), runtime.GetAtomizedName(15));
            while (textPropertiesIter.MoveNext()) {
                writingModeNav = SyncToNavigator(writingModeNav, textPropertiesIter.Current);
                if (writingModeNav.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(15))) {
                    // Only the exact writing-mode value "rl-tb" turns on right-to-left; any other
                    // value or a missing attribute leaves the sheet left-to-right.
                    if (string.Equals(writingModeNav.Value, "rl-tb")) {
                        output.WriteStartAttributeLocalName("rightToLeft");
                        output.WriteStringUnchecked("1");
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        // Second temporary tree: it will hold the page-break preview setting.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
        XPathNavigator pageSettings = runtime.ExternalContext.GetDataSource("settings.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        if (pageSettings != null) {
            XmlQueryOutput rtfOutput = output;
            XmlQueryNodeSequence previewSequence = pageBreakPreviews = XmlQueryNodeSequence.CreateOrReuse(pageBreakPreviews);
            foreach (XPathNavigator node in FindConfigItemsByName(runtime, pageSettings, "ShowPageBreakPreview")) {
                previewSequence.AddClone(node);
                previewSequence = pageBreakPreviews;
            }
            foreach (XPathNavigator node in FindConfigItemsByNameSecondDefinition(runtime, pageSettings, "ShowPageBreakPreview")) {
                previewSequence.AddClone(node);
                previewSequence = pageBreakPreviews;
            }
            string showPageBreakPreview;
            // When neither lookup finds the item, the text becomes "false". When settings.xml
            // itself is missing, the tree stays empty instead, so the two cases give different
            // values.
            if (runtime.DocOrderDistinct(pageBreakPreviews).Count == 0) {
                showPageBreakPreview = "false";
            }
            else {
                // The same two lookups are run again to fetch the value, and only the first node
                // in document order is used.
                XmlQueryNodeSequence valueSequence = pageBreakPreviewValues = XmlQueryNodeSequence.CreateOrReuse(pageBreakPreviewValues);
                foreach (XPathNavigator node in FindConfigItemsByName(runtime, pageSettings, "ShowPageBreakPreview")) {
                    valueSequence.AddClone(node);
                    valueSequence = pageBreakPreviewValues;
                }
                foreach (XPathNavigator node in FindConfigItemsByNameSecondDefinition(runtime, pageSettings, "ShowPageBreakPreview")) {
                    valueSequence.AddClone(node);
                    valueSequence = pageBreakPreviewValues;
                }
                IList<XPathNavigator> valueList = runtime.DocOrderDistinct(pageBreakPreviewValues);
                showPageBreakPreview = valueList.Count == 0 ? "" : valueList[0].Value;
            }
            rtfOutput.WriteStringUnchecked(showPageBreakPreview);
        }

        XPathNavigator pageBreakPreview = runtime.EndRtfConstruction(out output);
        // Third temporary tree: it will hold the zero-based position of the active table's name
        // element.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
        tableIter.Create(input, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
        while (tableIter.MoveNext()) {
            nameIter.Create(tableIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
            while (nameIter.MoveNext()) {
                tableNameNav = SyncToNavigator(tableNameNav, nameIter.Current);
                if (tableNameNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                    // When no table name matches the active table, nothing is written, so WriteSheetViewAttributes
                    // receives an empty index.
                    if (string.Equals(tableNameNav.Value, activeTable.Value)) {
                        XmlQueryOutput rtfOutput = output;
                        int precedingCount = 0;
                        // Counts siblings before the matching name element that pass filter 3.
                        // Example: if two such siblings come before it, "2" is written.
                        precedingIter.Create(nameIter.Current, runtime.GetNameFilter(3));
                        while (precedingIter.MoveNext()) {
                            precedingCount = precedingCount + 1;
                        }

                        // The count passes through a double so it is formatted with XSLT number
                        // rules; the first table gives "0".
                        rtfOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(precedingCount)));
                    }
                }
            }
        }
        // The argument order for WriteSheetViewAttributes differs from the parameter order of this method.
        // MergeCellStyle is passed before MergeCell.
        WriteSheetViewAttributes(runtime, pageBreakPreview, runtime.EndRtfConstruction(out output), activeTable, strSheetName, MergeCellStyle, MergeCell, sheetId);
        // Closes sheetView first and then sheetViews; both were opened at the start of this
        // method.
        output.WriteEndElement();
        output.WriteEndElement();
    }
}
