public static partial class SpreadsheetConverter2Oox {
    
    // Methods
    private static void WritePageSetup(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator pageStyle) {
        // baseUri serves only as the base URI of the small text trees that TextRtfConstruction
        // builds below for WritePaperSize.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";
        // navigator starts null and is re-synced to context before each attribute lookup. A
        // successful MoveToAttribute leaves it on the attribute instead of the element, so a
        // second lookup without re-syncing would start from the wrong node.
        System.Xml.XPath.XPathNavigator navigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator children = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // writeSetup decides whether any pageSetup element is written at all. Once one of the
        // checks below finds something, the later checks are skipped.
        bool writeSetup = false;
        navigator = SyncToNavigator(navigator, context);
        // The first test needs both attributes. writeSetup is set here only when the attribute
        // later read into widthText and the one later read into heightText are both present, which
        // is the same condition the paperSize branch uses.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(365), runtime.GetAtomizedName(93))) {
            navigator = SyncToNavigator(navigator, context);
            writeSetup = navigator.MoveToAttribute(runtime.GetAtomizedName(366), runtime.GetAtomizedName(93));
        }
        if (!writeSetup) {
            // The || chain stops at the first attribute it finds. Each operand re-syncs navigator
            // first, because an earlier successful lookup would have left it on an attribute.
            writeSetup = (navigator = SyncToNavigator(navigator, context)).MoveToAttribute(runtime.GetAtomizedName(367), runtime.GetAtomizedName(15))
                || (navigator = SyncToNavigator(navigator, context)).MoveToAttribute(runtime.GetAtomizedName(368), runtime.GetAtomizedName(15))
                || (navigator = SyncToNavigator(navigator, context)).MoveToAttribute(runtime.GetAtomizedName(130), runtime.GetAtomizedName(15));
        }
        if (!writeSetup) {
            // This check looks for child elements with the atomized name 131 rather than for an
            // attribute. One matching child is enough to make writeSetup true.
            children.Create(context, runtime.GetAtomizedName(131), runtime.GetAtomizedName(15));
            writeSetup = children.MoveNext()
                || (navigator = SyncToNavigator(navigator, context)).MoveToAttribute(runtime.GetAtomizedName(369), runtime.GetAtomizedName(15))
                || (navigator = SyncToNavigator(navigator, context)).MoveToAttribute(runtime.GetAtomizedName(370), runtime.GetAtomizedName(15));
        }
        // When none of the checked attributes or children are present, nothing is written, not
        // even an empty pageSetup element.
        if (!writeSetup) {
            return;
        }
        // Each attribute below is written only when its own source attribute exists. pageSetup can
        // therefore end up with no attributes, for example when only the child-element check made
        // writeSetup true.
        output.WriteStartElement("", "pageSetup", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        // The same prefix set is declared again on cols and on sheetData further down, there
        // through the checked WriteNamespaceDeclaration.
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
        navigator = SyncToNavigator(navigator, context);
        // paperSize is written only when both dimension attributes exist. If either one is
        // missing, the attribute is left out entirely.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(365), runtime.GetAtomizedName(93))) {
            navigator = SyncToNavigator(navigator, context);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(366), runtime.GetAtomizedName(93))) {
                output.WriteStartAttributeUnchecked("paperSize");
                navigator = SyncToNavigator(navigator, context);
                // heightText gets the value of the attribute already found by the enclosing test.
                // navigator is re-synced first because it was left on that attribute.
                string heightText = !navigator.MoveToAttribute(runtime.GetAtomizedName(366), runtime.GetAtomizedName(93)) ? "" : navigator.Value;
                string height;
                // A value containing "cm" is parsed from the text before "cm" and formatted with
                // PageHeightCmFormat, so "29.7cm" gives 29.7. Any other value is taken as inches:
                // "11in" gives 11, formatted with PageHeightInchesFormat.
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(heightText, "cm")) {
                    height = runtime.XsltFunctions.FormatNumberStatic(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(heightText, "cm")), PageHeightCmFormat(runtime));
                } else {
                    height = runtime.XsltFunctions.FormatNumberStatic(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(heightText, "in")), PageHeightInchesFormat(runtime));
                }
                // TextRtfConstruction wraps the formatted string in a text-only tree, which is the
                // navigator form WritePaperSize takes.
                System.Xml.XPath.XPathNavigator heightTree = runtime.TextRtfConstruction(height, baseUri);
                navigator = SyncToNavigator(navigator, context);
                // Same steps as for the height: widthText is read from the attribute tested first
                // above, after re-syncing navigator.
                string widthText = !navigator.MoveToAttribute(runtime.GetAtomizedName(365), runtime.GetAtomizedName(93)) ? "" : navigator.Value;
                string width;
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(widthText, "cm")) {
                    width = runtime.XsltFunctions.FormatNumberStatic(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(widthText, "cm")), PageWidthCmFormat(runtime));
                } else {
                    width = runtime.XsltFunctions.FormatNumberStatic(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(widthText, "in")), PageWidthInchesFormat(runtime));
                }
                System.Xml.XPath.XPathNavigator widthTree = runtime.TextRtfConstruction(width, baseUri);
                // The unit comes from widthText alone. Width "21cm" gives "cm" even if heightText
                // is in inches, although each dimension above was parsed by its own unit.
                string unit = !System.Xml.Xsl.Runtime.XsltFunctions.Contains(widthText, "cm") ? "in" : "cm";
                // WritePaperSize writes the paperSize attribute's value from the formatted height, width and
                // unit, so it has to run between the attribute's start and end calls.
                WritePaperSize(runtime, heightTree, widthTree, runtime.TextRtfConstruction(unit, baseUri));
                output.WriteEndAttributeUnchecked();
            }
        }
        navigator = SyncToNavigator(navigator, context);
        // A value such as "85%" is written as "85". A value without a percent sign is copied as it
        // is.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(367), runtime.GetAtomizedName(15))) {
            output.WriteStartAttributeUnchecked("scale");
            string scale = navigator.Value;
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(scale, "%")) {
                scale = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(scale, "%");
            }
            // WriteStringUnchecked writes into the open scale attribute, not as element text.
            output.WriteStringUnchecked(scale);
            output.WriteEndAttributeUnchecked();
        }
        navigator = SyncToNavigator(navigator, context);
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(368), runtime.GetAtomizedName(15))) {
            string firstPageNumber = navigator.Value;
            double pageNumber = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(firstPageNumber);
            // The test is true for any nonzero number and false for zero and for the NaN from a
            // non-numeric value. So "3" writes firstPageNumber="3" plus useFirstPageNumber="1",
            // while "0" or "abc" writes neither attribute.
            if (pageNumber < 0d || pageNumber > 0d) {
                output.WriteStartAttributeUnchecked("firstPageNumber");
                // The original string is written, not the parsed double, so the source text is
                // kept exactly.
                output.WriteStringUnchecked(firstPageNumber);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("useFirstPageNumber");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
            }
        }
        navigator = SyncToNavigator(navigator, context);
        // fitToWidth and fitToHeight copy their source values unchanged, with no numeric check.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(130), runtime.GetAtomizedName(15))) {
            output.WriteStartAttributeUnchecked("fitToWidth");
            output.WriteStringUnchecked(navigator.Value);
            output.WriteEndAttributeUnchecked();
        }
        navigator = SyncToNavigator(navigator, context);
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(131), runtime.GetAtomizedName(15))) {
            output.WriteStartAttributeUnchecked("fitToHeight");
            output.WriteStringUnchecked(navigator.Value);
            output.WriteEndAttributeUnchecked();
        }
        navigator = SyncToNavigator(navigator, context);
        // Only the exact value "ltr" maps to pageOrder="overThenDown". Any other value, or no
        // attribute, leaves pageOrder out.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(369), runtime.GetAtomizedName(15)) && string.Equals(navigator.Value, "ltr")) {
            output.WriteStartAttributeUnchecked("pageOrder");
            output.WriteStringUnchecked("overThenDown");
            output.WriteEndAttributeUnchecked();
        }
        navigator = SyncToNavigator(navigator, context);
        // orientation copies the source value unchanged.
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(370), runtime.GetAtomizedName(15))) {
            output.WriteStartAttributeUnchecked("orientation");
            output.WriteStringUnchecked(navigator.Value);
            output.WriteEndAttributeUnchecked();
        }
        navigator = SyncToNavigator(navigator, context);
        // This is a substring test: any value containing "annotations" gives cellComments="atEnd".
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(141), runtime.GetAtomizedName(15)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(navigator.Value, "annotations")) {
            output.WriteStartAttributeUnchecked("cellComments");
            output.WriteStringUnchecked("atEnd");
            output.WriteEndAttributeUnchecked();
        }
        // Closes pageSetup, so every optional attribute has to be written before this call.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes the cols element, then sheetData, then runs the filter check and hands the remaining
    /// sheet parts to WriteFilterSortAndConsolidation. The output order is cols, sheetData, and then whatever WriteFilterSortAndConsolidation writes.
    /// </summary>
    private static void WriteColsAndSheetData(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator defaultFontSize1, System.Xml.XPath.XPathNavigator defaultFontStyle, System.Xml.XPath.XPathNavigator CheckRowHidden, System.Xml.XPath.XPathNavigator CheckIfDefaultBorder, System.Xml.XPath.XPathNavigator CheckCollHidden, System.Xml.XPath.XPathNavigator defaultRowHeight, System.Xml.XPath.XPathNavigator pivotCells, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> CheckIfConditional, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellStyles, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellFormats, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> contentFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> hyperlinkStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> multilines, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableId, System.Xml.XPath.XPathNavigator ignoreFilter, System.Xml.XPath.XPathNavigator defaultFontSize, System.Xml.XPath.XPathNavigator ColumnTagNum, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator MergeCell, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellNumber, string sheetNum, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId) {
        // baseUri serves as the base URI of the temporary trees built here: the "1" counters, the
        // filter name and the "check" mode string.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";
        System.Xml.Xsl.Runtime.DescendantIterator columnCheck = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.DescendantIterator columns = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.DescendantIterator rows = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.XPath.XPathNavigator navigator = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nameSequence = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence checkSequence = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // This iterator only probes whether any matching descendant exists. A separate iterator
        // over the same filter is created later for the actual walk.
        columnCheck.Create(context, runtime.GetNameFilter(42), false);
        bool hasColumns = columnCheck.MoveNext();
        if (hasColumns) {
            navigator = SyncToNavigator(navigator, context);
            // cols needs both a matching descendant and attribute 33 on the context node. If
            // either is missing, no cols element is written at all.
            hasColumns = navigator.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
        }
        if (hasColumns) {
            output.WriteStartElement("", "cols", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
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
            // Only the first matching node is passed to ApplyTemplatesWithColumnSettings, with the counter starting at "1"; any
            // further nodes are left to ApplyTemplatesWithColumnSettings to handle.
            columns.Create(context, runtime.GetNameFilter(42), false);
            if (columns.MoveNext()) {
                ApplyTemplatesWithColumnSettings(runtime, columns.Current, runtime.TextRtfConstruction("1", baseUri), defaultFontSize, defaultFontSize1, defaultFontStyle);
            }
            // cols is closed before sheetData starts, so the two are siblings in
            // cols-then-sheetData order.
            output.WriteEndElement();
        }
        // sheetData is written whether or not rows exist. With no matching descendant it stays
        // empty.
        output.WriteStartElement("", "sheetData", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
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
        // As with the columns, only the first row node goes to WriteSheetDataRows with the index "1", and WriteSheetDataRows
        // takes the later rows in turn.
        rows.Create(context, runtime.GetNameFilter(5), false);
        if (rows.MoveNext()) {
            // The arguments here are in a different order from this method's own parameter list,
            // so check them against WriteSheetDataRows when editing either signature.
            WriteSheetDataRows(runtime, rows.Current, runtime.TextRtfConstruction("1", baseUri), cellNumber, sheetId, defaultRowHeight, ColumnTagNum, MergeCell, MergeCellStyle, CheckRowHidden, CheckIfDefaultBorder, ignoreFilter, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, pivotCells);
        }
        // sheetData is closed before WriteScenarios runs, so the scenario output lands after it
        // and not inside it.
        output.WriteEndElement();
        // The scenarios of the scenario table that follows this one come after sheetData and before autoFilter.
        WriteScenarios(runtime, context);
        // The output of WriteAutoFilter in "check" mode is captured into a temporary tree and not written to
        // the sheet. The text it produces becomes ignoreFilterNew, and it decides below whether
        // the filter is written.
        runtime.StartRtfConstruction(baseUri, out output);
        // nameSequence holds the value of attribute 10 of context, or an empty text when that
        // attribute is absent.
        navigator = SyncToNavigator(navigator, context);
        nameSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nameSequence, runtime.TextRtfConstruction(!navigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : navigator.Value, baseUri));
        // The "check" string is what distinguishes this run of WriteAutoFilter from the later one
        // with an empty mode.
        checkSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(checkSequence, runtime.TextRtfConstruction("check", baseUri));
        WriteAutoFilter(runtime, context, nameSequence, checkSequence);
        // EndRtfConstruction must pair with the StartRtfConstruction above so that output goes
        // back to the real writer before WriteFilterSortAndConsolidation writes anything.
        System.Xml.XPath.XPathNavigator ignoreFilterNew = runtime.EndRtfConstruction(out output);
        // ignoreFilterNew, the captured check result, is passed alongside the incoming
        // ignoreFilter, which is handed on unchanged.
        WriteFilterSortAndConsolidation(runtime, context, ignoreFilterNew, sheetId, sheetNum, cellNumber, MergeCell, MergeCellStyle, ColumnTagNum, defaultFontSize, ignoreFilter, tableId, multilines, hyperlinkStyle, contentFontsCount, styleFontsCount, cellFormats, cellStyles, CheckIfConditional, pivotCells, defaultRowHeight, CheckCollHidden, CheckIfDefaultBorder, CheckRowHidden, defaultFontStyle, defaultFontSize1);
    }
    
    /// <summary>
    /// Writes, in order, the autoFilter (or a RemovedFilter message instead), the sort state, the
    /// data consolidations and the linked-table report. Only the first step depends on
    /// ignoreFilterNew; the other three run on every call.
    /// </summary>
    private static void WriteFilterSortAndConsolidation(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator ignoreFilterNew, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId, string sheetNum, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellNumber, System.Xml.XPath.XPathNavigator MergeCell, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator ColumnTagNum, System.Xml.XPath.XPathNavigator defaultFontSize, System.Xml.XPath.XPathNavigator ignoreFilter, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableId, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> multilines, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> hyperlinkStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> contentFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleFontsCount, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellFormats, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> cellStyles, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> CheckIfConditional, System.Xml.XPath.XPathNavigator pivotCells, System.Xml.XPath.XPathNavigator defaultRowHeight, System.Xml.XPath.XPathNavigator CheckCollHidden, System.Xml.XPath.XPathNavigator CheckIfDefaultBorder, System.Xml.XPath.XPathNavigator CheckRowHidden, System.Xml.XPath.XPathNavigator defaultFontStyle, System.Xml.XPath.XPathNavigator defaultFontSize1) {
        // baseUri is the base URI for the text trees built below.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nameSequence = null;
        System.Xml.XPath.XPathNavigator navigator = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence checkSequence = null;
        // An empty check result means the filter can be kept. In that case WriteAutoFilter runs again with an
        // empty mode value and writes it for real. Any other result drops the filter and sends a
        // RemovedFilter message, so the converted sheet has no filter for that table.
        if (string.Equals(ignoreFilterNew.Value, "")) {
            navigator = SyncToNavigator(navigator, context);
            // As in WriteColsAndSheetData, the name is read again from attribute 10 of context,
            // with an empty string when it is missing, so both WriteAutoFilter runs get the same
            // name.
            nameSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nameSequence, runtime.TextRtfConstruction(!navigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : navigator.Value, baseUri));
            // Here the mode is an empty atomic string in an item sequence, not a text tree as in
            // the "check" run.
            checkSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(checkSequence, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteAutoFilter(runtime, context, nameSequence, checkSequence);
        } else {
            // OuterXml of a text-only tree is its text, so the message sent is the key string
            // itself.
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.RemovedFilter", baseUri)));
        }
        navigator = SyncToNavigator(navigator, context);
        // The sort state is written on both branches, whether the filter was kept or dropped,
        // using the same attribute 10 value or an empty string.
        WriteUnfilteredSortState(runtime, context, runtime.TextRtfConstruction(!navigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : navigator.Value, baseUri));
        // Data consolidations and then the linked-table report follow the sort state in this fixed
        // order.
        WriteDataConsolidations(runtime, context);
        ReportLinkedTableSources(runtime, context);
    }
}
