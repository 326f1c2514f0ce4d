public static partial class SpreadsheetConverter2Oox {
    private static void WriteSelection(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator VSplit, System.Xml.XPath.XPathNavigator HSplit, System.Xml.XPath.XPathNavigator pageBreakView, System.Xml.XPath.XPathNavigator ActiveTableNumber, System.Xml.XPath.XPathNavigator ActiveTable, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator MergeCell, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The namespace declarations must follow WriteStartElement directly and come before any
        // attribute or content of the selection element.
        output.WriteStartElement("", "selection", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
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
        // The column is not a plain string. It is captured as a result tree fragment, so WriteColumnName writes
        // into output between StartRtfConstruction and EndRtfConstruction. The out parameter
        // rebinds output to the fragment writer and then back to the selection element. Writing
        // activeCell before EndRtfConstruction would send the attribute into the fragment instead
        // of the selection.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
        // The same search runs twice, once per cursor axis. Each call walks settings.xml again
        // from its root for the current sheet name.
        System.Xml.XPath.XPathNavigator cursorX = FindViewCursorSetting(runtime, strSheetName, "CursorPositionX");
        // When the settings part or the CursorPositionX item is absent, the column falls back to
        // "0", the first column. That value is only the input to WriteColumnName, which builds the column text
        // inside the surrounding RTF construction.
        string columnNumber = cursorX != null ? cursorX.Value : "0";
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence columnNumberSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(columnNumber, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
        WriteColumnName(runtime, columnNumberSequence);
        // col points at the fragment that WriteColumnName built, and col.Value is its concatenated
        // text. output points back at the selection element here, so later attributes land on it.
        System.Xml.XPath.XPathNavigator col = runtime.EndRtfConstruction(out output);
        System.Xml.XPath.XPathNavigator cursorY = FindViewCursorSetting(runtime, strSheetName, "CursorPositionY");
        // The "0" default makes checkedRow "1" below, so a missing setting selects the first row.
        string rowNumber = cursorY != null ? cursorY.Value : "0";
        System.Xml.XPath.XPathNavigator row = runtime.TextRtfConstruction(rowNumber, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        // Turns the cursor's zero-based row into a one-based row. For example, CursorPositionY "4"
        // gives 4 + 1 = "5", and "0" takes the literal branch and gives "1".
        System.Xml.XPath.XPathNavigator checkedRow = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(row.Value) != 0d ? System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(row.Value) + 1d) : "1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        output.WriteStartAttributeLocalName("activeCell");
        // activeCell is the column text followed directly by the row number. For example, column
        // text "B" with row "5" gives "B5".
        output.WriteStringUnchecked(string.Concat(col.Value, checkedRow.Value));
        output.WriteEndAttribute();
        // The pane and sqref attributes are added by InvokeSelectionPaneTemplate/xv. This has to happen before
        // WriteEndElement, while selection still accepts attributes.
        InvokeSelectionPaneTemplate(runtime, checkedRow, row, col, sheetId, MergeCell, MergeCellStyle, strSheetName, ActiveTable, ActiveTableNumber, pageBreakView, HSplit, VSplit);
        // Closing here ends the attribute phase, so every attribute, including those written by
        // the pane template, must be written before this line.
        output.WriteEndElement();
    }
    /// <summary>
    /// Walks the settings document one nested element level at a time and returns the first item
    /// whose name attribute equals settingName. Along the way it passes only through the item set
    /// named "ooo:view-settings", the indexed map named "Views" and the named map "Tables", and
    /// then only through the entry whose name matches the sheet. If nothing matches it returns
    /// null. Being depth-first, it stops at the earliest match in document order.
    /// </summary>
    private static System.Xml.XPath.XPathNavigator FindViewCursorSetting(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, string settingName) {
        System.Xml.XPath.XPathNavigator settings = runtime.ExternalContext.GetDataSource("settings.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        // With no settings.xml data source there is nothing to search. Both cursor lookups then
        // return null, and WriteSelection uses its "0" defaults.
        if (settings == null) {
            return null;
        }
        System.Xml.Xsl.Runtime.ElementContentIterator documentSettings = default;
        documentSettings.Create(settings, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
        while (documentSettings.MoveNext()) {
            System.Xml.Xsl.Runtime.ElementContentIterator settingsElements = default;
            settingsElements.Create(documentSettings.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
            while (settingsElements.MoveNext()) {
                System.Xml.Xsl.Runtime.ElementContentIterator itemSets = default;
                itemSets.Create(settingsElements.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(18));
                while (itemSets.MoveNext()) {
                    // Item sets under other names are skipped, not searched. This keeps the search
                    // to the view-settings branch only.
                    if (!HasConfigName(runtime, itemSets.Current, "ooo:view-settings")) {
                        continue;
                    }
                    System.Xml.Xsl.Runtime.ElementContentIterator indexedMaps = default;
                    indexedMaps.Create(itemSets.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(18));
                    while (indexedMaps.MoveNext()) {
                        if (!HasConfigName(runtime, indexedMaps.Current, "Views")) {
                            continue;
                        }
                        System.Xml.Xsl.Runtime.ElementContentIterator views = default;
                        views.Create(indexedMaps.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(18));
                        while (views.MoveNext()) {
                            System.Xml.Xsl.Runtime.ElementContentIterator namedMaps = default;
                            namedMaps.Create(views.Current, runtime.GetAtomizedName(371), runtime.GetAtomizedName(18));
                            while (namedMaps.MoveNext()) {
                                if (!HasConfigName(runtime, namedMaps.Current, "Tables")) {
                                    continue;
                                }
                                System.Xml.Xsl.Runtime.ElementContentIterator tables = default;
                                tables.Create(namedMaps.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(18));
                                while (tables.MoveNext()) {
                                    // tableNames holds the entry's name attribute, or nothing when
                                    // the attribute is absent. Comparing an empty node sequence is
                                    // false, so unnamed entries are never selected.
                                    System.Xml.Xsl.Runtime.XmlQueryNodeSequence tableNames = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
                                    System.Xml.XPath.XPathNavigator tableName = tables.Current.Clone();
                                    if (tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18))) {
                                        tableNames.AddClone(tableName);
                                    }
                                    // This is XPath "=" on sequences. It is true when any item in
                                    // tableNames equals any item in strSheetName as a string, so a
                                    // multi-item strSheetName matches on any of its values.
                                    if (runtime.XsltFunctions.EqualityOperator(0d, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)tableNames, strSheetName)) {
                                        System.Xml.Xsl.Runtime.ElementContentIterator items = default;
                                        items.Create(tables.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(18));
                                        while (items.MoveNext()) {
                                            if (HasConfigName(runtime, items.Current, settingName)) {
                                                // The first item with the wanted name is returned.
                                                // Later duplicates, whether in this entry or in
                                                // later entries with the same sheet name, are never
                                                // reached.
                                                return items.Current;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Compares against a clone, so the caller's navigator stays on its element for the next
    /// MoveNext. It returns false when the attribute is missing. The comparison is ordinal and
    /// case-sensitive.
    /// </summary>
    private static bool HasConfigName(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator node, string configName) {
        System.Xml.XPath.XPathNavigator nameAttribute = node.Clone();
        return nameAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18)) && string.Equals(nameAttribute.Value, configName);
    }
    private static void InvokeSelectionPaneTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator checkedRow, System.Xml.XPath.XPathNavigator row, System.Xml.XPath.XPathNavigator col, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId, System.Xml.XPath.XPathNavigator MergeCell, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator ActiveTable, System.Xml.XPath.XPathNavigator ActiveTableNumber, System.Xml.XPath.XPathNavigator pageBreakView, System.Xml.XPath.XPathNavigator HSplit, System.Xml.XPath.XPathNavigator VSplit) {
        // Passes the same values on in a different argument order; nothing is computed here.
        WriteSelectionRangeAndPane(runtime, checkedRow, row, col, VSplit, HSplit, pageBreakView, ActiveTableNumber, ActiveTable, strSheetName, MergeCellStyle, MergeCell, sheetId);
    }
    /// <summary>
    /// Adds attributes to the selection element that is still open in WriteSelection, so it must
    /// run before that element is closed.
    /// </summary>
    private static void WriteSelectionRangeAndPane(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator checkedRow, System.Xml.XPath.XPathNavigator row, System.Xml.XPath.XPathNavigator col, System.Xml.XPath.XPathNavigator VSplit, System.Xml.XPath.XPathNavigator HSplit, System.Xml.XPath.XPathNavigator pageBreakView, System.Xml.XPath.XPathNavigator ActiveTableNumber, System.Xml.XPath.XPathNavigator ActiveTable, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator MergeCell, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartAttributeLocalName("sqref");
        // sqref repeats the activeCell text, so the selection covers exactly the one active cell.
        // For example, "B5" gives sqref="B5".
        output.WriteStringUnchecked(string.Concat(col.Value, checkedRow.Value));
        output.WriteEndAttribute();
        // A pane attribute is written only when at least one split value converts to exactly 2.
        // For example, HSplit "0" with VSplit "0" writes no pane at all.
        if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(HSplit.Value) == 2d || System.Xml.Xsl.Runtime.XsltConvert.ToDouble(VSplit.Value) == 2d) {
            output.WriteStartAttributeLocalName("pane");
            // VSplit 2 with HSplit 0 names the lower-left pane, VSplit 0 with HSplit 2 the
            // upper-right, and both 2 the lower-right.
            if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(VSplit.Value) == 2d && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(HSplit.Value) == 0d) {
                output.WriteStringUnchecked("bottomLeft");
            } else if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(VSplit.Value) == 0d && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(HSplit.Value) == 2d) {
                output.WriteStringUnchecked("topRight");
            } else if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(VSplit.Value) == 2d && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(HSplit.Value) == 2d) {
                output.WriteStringUnchecked("bottomRight");
            }
            output.WriteEndAttribute();
        }
    }
    /// <summary>
    /// Processes one sheet's cells. WriteSheetViews, WriteSheetFormatAndData and WriteMergeCells run first and always run. The conditional
    /// formatting steps run only when ConditionalCellStyle is non-empty. WriteValidationsLinksAndBreaks runs last in every
    /// case.
    /// </summary>
    private static void WriteWorksheetBody(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, System.Xml.XPath.XPathNavigator ignoreFilter, System.Xml.XPath.XPathNavigator ColumnTagNum, System.Xml.XPath.XPathNavigator defaultFontSize, System.Xml.XPath.XPathNavigator baseFontSize, System.Xml.XPath.XPathNavigator pageStyle, System.Xml.XPath.XPathNavigator masterPage, System.Xml.XPath.XPathNavigator pivotCells, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator MergeCell, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator ConditionalCellStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> CheckIfConditional, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellStyles, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellFormats, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> contentFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> hyperlinkStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> multilines, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableId, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellNumber) {
        WriteSheetViews(runtime, contextNode, sheetId, MergeCell, MergeCellStyle, strSheetName);
        // The fourth argument is a fixed empty string, and everything else is forwarded from this
        // method's parameters.
        WriteSheetFormatAndData(runtime, contextNode, sheetId, "", cellNumber, MergeCell, MergeCellStyle, ColumnTagNum, defaultFontSize, ignoreFilter, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, pivotCells);
        WriteMergeCells(runtime, contextNode, MergeCell);
        // position counts descendants seen by the loop below, so the loop can stop after the
        // first.
        int position;
        System.Xml.Xsl.Runtime.DescendantIterator descendants = default;
        System.Xml.XPath.XPathNavigator tableName = default, styleTableName = default;
        // An empty ConditionalCellStyle means there are no conditional styles, so the WriteTableConditionalFormats and WriteColumnConditionalFormats
        // passes are skipped entirely.
        if (!string.Equals(ConditionalCellStyle.Value, "")) {
            position = 0;
            descendants.Create(contextNode, runtime.GetNameFilter(5), false);
            // This loop visits at most one descendant. It stops after the first match, so WriteTableConditionalFormats runs
            // once, on the first node of name filter 5 below contextNode, starting from row 1 and
            // column 1. If there is no such descendant, WriteTableConditionalFormats is not called.
            while (true) {
                if (!descendants.MoveNext()) {
                    break;
                }
                position++;
                if (position > 1) {
                    break;
                }
                if (position == 1) {
                    System.Xml.XPath.XPathNavigator firstNode = descendants.Current;
                    System.Xml.XPath.XPathNavigator startRow = runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
                    System.Xml.XPath.XPathNavigator startColumn = runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
                    // Positions tableName at contextNode before MoveToAttribute. When the
                    // attribute is missing the value passed on is "", so
                    // WriteTableConditionalFormats still gets a fragment.
                    tableName = SyncToNavigator(tableName, contextNode);
                    WriteTableConditionalFormats(runtime, firstNode, startRow, startColumn, runtime.TextRtfConstruction(!tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : tableName.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), ColumnTagNum, MergeCell);
                }
            }
            // A separate navigator is synced to contextNode here, because tableName may already
            // have been moved onto an attribute or never set when the loop found nothing.
            styleTableName = SyncToNavigator(styleTableName, contextNode);
            // Unlike the table pass, this one runs even when contextNode has no matching
            // descendant. Its table-name fragment is built the same way, with "" when the
            // attribute is absent.
            WriteColumnConditionalFormats(runtime, contextNode, runtime.TextRtfConstruction(!styleTableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : styleTableName.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), ConditionalCellStyle);
        }
        // Gets both the full style state and the page settings (masterPage, pageStyle,
        // baseFontSize), which the earlier steps in this method do not receive.
        WriteValidationsLinksAndBreaks(runtime, contextNode, cellNumber, sheetId, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, ConditionalCellStyle, strSheetName, MergeCell, MergeCellStyle, pivotCells, masterPage, pageStyle, baseFontSize, defaultFontSize, ColumnTagNum, ignoreFilter);
    }
}
