/*
 * Turns source spreadsheet cells into scenario input cells and data consolidation elements,
 * writing straight into the query runtime's output. WriteScenarioInputCells reads a generator
 * string from an external meta document, which decides how a cell's column span value is read. It
 * then either writes one inputCells element itself or hands a start column, end column and row to
 * WriteScenarioInputCellRange, which writes one element per column and calls itself with the start
 * raised by one. Column text comes from WriteColumnName, whose output is captured in a temporary
 * result tree and read back as a string. WriteDataConsolidations walks the tree from its root and
 * writes dataConsolidate elements with nested dataRefs, passing attribute text to
 * WriteConsolidationDataRefs.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes the scenario input cell for one source cell at row rowNumber. If the context node has
    /// the value child, it writes a single inputCells element. Otherwise it writes one inputCells
    /// per column where the cell's repeated column span overlaps startCol..endCol. It always ends
    /// by handing the same state to ContinueWithNextScenarioCell.
    /// </summary>
    private static void WriteScenarioInputCells(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathItem> colNumber, IList<XPathItem> rowNumber, IList<XPathItem> row1, IList<XPathItem> row2, IList<XPathItem> startCol, IList<XPathItem> endCol) {
        // These holders start at their default values so that each CreateOrReuse, Create or
        // SyncToNavigator call below can fill them in as it is reached.
        XmlQueryItemSequence previousColumn = default(XmlQueryItemSequence);
        ElementContentIterator metaDocumentIterator = default(ElementContentIterator), metaIterator = default(ElementContentIterator), generatorIterator = default(ElementContentIterator);
        XPathNavigator openOfficeNavigator = default(XPathNavigator), microsoftTestNavigator = default(XPathNavigator), microsoftNavigator = default(XPathNavigator), shiftedNavigator = default(XPathNavigator), otherNavigator = default(XPathNavigator);
        ElementContentIterator valueTestIterator = default(ElementContentIterator);
        XmlQueryItemSequence rangeEnd1 = default(XmlQueryItemSequence), rangeEnd2 = default(XmlQueryItemSequence), rangeEnd3 = default(XmlQueryItemSequence), rangeEnd4 = default(XmlQueryItemSequence), rangeEnd5 = default(XmlQueryItemSequence);
        ElementContentIterator valueIterator = default(ElementContentIterator);
        // output is overwritten by StartRtfConstruction and restored by EndRtfConstruction below,
        // so everything WriteColumnName writes in between goes into the temporary tree and not
        // into the real output.
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction((@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), out output);
        // Redirect results to RTF container
        XmlQueryRuntime columnRuntime = runtime;
        // WriteColumnName receives the column number minus one, and its output is captured as the text of
        // columnRtf. For example, colNumber 5 passes 4. The captured text becomes the column part
        // of the r attribute at line 97.
        previousColumn = XmlQueryItemSequence.CreateOrReuse(previousColumn, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) - (1d)), 2, runtime));
        WriteColumnName(columnRuntime, previousColumn);
        // columnRtf holds the captured column text. It feeds the r attribute on the single-element
        // path and is also passed on to ContinueWithNextScenarioCell.
        XPathNavigator columnRtf = runtime.EndRtfConstruction(out output);
        XmlQueryRuntime repeatRuntime = runtime;
        XmlQueryRuntime generatorRuntime = runtime;
        // The meta document comes from the runtime's external data source lookup. A null result
        // skips the search and leaves generator to fall back to empty text.
        XPathNavigator metaDocument = runtime.ExternalContext.GetDataSource(
        @"meta.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        string generator = null;
        if (metaDocument != null) {
            metaDocumentIterator.Create(metaDocument, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            // Walks a three-level element path and keeps the text of the first match. The break
            // only leaves the inner loop, and the generator == null test in the outer condition
            // then ends the outer loop.
            while (generator == null && metaDocumentIterator.MoveNext()) {
                metaIterator.Create(metaDocumentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (metaIterator.MoveNext()) {
                    generatorIterator.Create(metaIterator.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
                    if (generatorIterator.MoveNext()) {
                        generator = generatorIterator.Current.Value;
                        break;
                    }
                }
            }
        }
        // With no meta document or no match, generator is empty, so neither prefix test below
        // succeeds and the final branch reads the span attribute unchanged.
        if (generator == null) {
            generator = (@"");
        }
        // generator is wrapped as a text tree and read back through Value for the prefix tests, so
        // the tested text is the same string.
        XPathNavigator generatorRtf = generatorRuntime.TextRtfConstruction(generator, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        string repeat;
        // All three branches read the same attribute of the context node and fall back to empty
        // text when it is absent. Only the middle branch changes the value, and only when it is
        // above 256.
        if (XsltFunctions.StartsWith(generatorRtf.Value, (@"OpenOffice.org"))) {
            openOfficeNavigator = SyncToNavigator(openOfficeNavigator, contextNode);
            repeat = openOfficeNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? openOfficeNavigator.Value : (@"");
        }
        else {
            if (XsltFunctions.StartsWith(generatorRtf.Value, (@"MicrosoftOffice"))) {
                microsoftTestNavigator = SyncToNavigator(microsoftTestNavigator, contextNode);
                // A value above 256 is rewritten, not copied: repeat becomes 256 minus (16384
                // minus the value). For example, 16380 gives 256 - 4 = 252.
                if (microsoftTestNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) && (XsltConvert.ToDouble(microsoftTestNavigator.Value) > 256d)) {
                    double oldColumnCount = (256d);
                    double newColumnCount = (16384d);
                    shiftedNavigator = SyncToNavigator(shiftedNavigator, contextNode);
                    // The attribute is read a second time here. The test above already proved it
                    // exists, so the empty fallback is not reached on this path.
                    repeat = XsltConvert.ToString((oldColumnCount - (newColumnCount - XsltConvert.ToDouble(shiftedNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? shiftedNavigator.Value : (@""))))
                    );
                }
                else {
                    // This branch covers a missing attribute or a value of 256 or less; both are
                    // taken as they stand, with empty text when the attribute is absent.
                    microsoftNavigator = SyncToNavigator(microsoftNavigator, contextNode);
                    repeat = microsoftNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? microsoftNavigator.Value : (@"");
                }
            }
            else {
                otherNavigator = SyncToNavigator(otherNavigator, contextNode);
                repeat = otherNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? otherNavigator.Value : (@"");
            }
        }
        XPathNavigator repeatRtf = repeatRuntime.TextRtfConstruction(repeat, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        // The single-element path is taken when the context node has a child matching atomized
        // names 63 and 41. The text of that same child becomes the val attribute.
        valueTestIterator.Create(contextNode, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
        if (valueTestIterator.MoveNext()) {
            // This fixed set of namespace declarations is written on every inputCells element,
            // both here and in WriteScenarioInputCellRange.
            output.WriteStartElement(@"", @"inputCells", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"config", @"urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"draw", @"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"text", @"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"style", @"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"x", @"urn:schemas-microsoft-com:office:excel");
            output.WriteNamespaceDeclarationUnchecked(@"meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked(@"r");
            // The cell reference joins the column text from WriteColumnName with the row number, with no
            // separator.
            output.WriteStringUnchecked((columnRtf.Value + XsltConvert.ToString(rowNumber))
            );
            output.WriteEndAttributeUnchecked();
            // val repeats the child lookup from the test above with a separate iterator, so it
            // writes that child's text. It would fall back to empty text only if the child were
            // missing.
            output.WriteStartAttributeUnchecked(@"val");
            XmlQueryOutput valueOutput = output;
            valueIterator.Create(contextNode, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
            valueOutput.WriteStringUnchecked(valueIterator.MoveNext() ? valueIterator.Current.Value : (@""));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            // handled makes the range cases act as an if/else-if chain: the first case that writes
            // a range stops the later ones. The last case does not set it because nothing follows
            // it.
            bool handled = false;
            // The range cases compare colNumber, startCol, endCol and colNumber + repeat through
            // RelationalOperator, whose first argument selects the comparison. This case passes
            // startCol through endCol as the range.
            if (runtime.XsltFunctions.RelationalOperator(2d, colNumber, startCol)) {
                XsltLibrary library1 = runtime.XsltFunctions;
                double operator1 = 4d;
                // rangeEnd1 is colNumber + repeat, one past the last column of the span, as the
                // later cases show by subtracting 1 when they use it as an end. For example,
                // colNumber 3 with repeat 4 gives 7.
                rangeEnd1 = XmlQueryItemSequence.CreateOrReuse(rangeEnd1, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)), 2, runtime));
                if (library1.RelationalOperator(operator1, rangeEnd1, endCol)) {
                    // All three bounds become text trees because WriteScenarioInputCellRange takes
                    // navigators and parses their Value.
                    WriteScenarioInputCellRange(runtime, contextNode, runtime.TextRtfConstruction(XsltConvert.ToString(startCol), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(endCol), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                    handled = true;
                }
            }
            // The outer test is the same comparison as in the first case, so this case is reached
            // only when that comparison held and the first case's end check failed.
            if (!handled && runtime.XsltFunctions.RelationalOperator(2d, colNumber, startCol)) {
                XsltLibrary library2 = runtime.XsltFunctions;
                double operator2 = 3d;
                IList<XPathItem> rangeStart = startCol;
                rangeEnd2 = XmlQueryItemSequence.CreateOrReuse(rangeEnd2, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)), 2, runtime));
                if (library2.RelationalOperator(operator2, rangeStart, rangeEnd2)) {
                    XsltLibrary library3 = runtime.XsltFunctions;
                    double operator3 = 3d;
                    rangeEnd3 = XmlQueryItemSequence.CreateOrReuse(rangeEnd3, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)), 2, runtime));
                    if (library3.RelationalOperator(operator3, rangeEnd3, endCol)) {
                        // The range passed is startCol through colNumber + repeat - 1. For
                        // example, colNumber 3 with repeat 4 ends at column 6.
                        WriteScenarioInputCellRange(runtime, contextNode, runtime.TextRtfConstruction(XsltConvert.ToString(startCol), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(
                         ((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)) - (1d))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                        handled = true;
                    }
                }
            }
            // colNumber is compared against both startCol and endCol before the span end is
            // checked. The range written then starts at colNumber rather than at startCol and runs
            // to endCol.
            if (!handled && runtime.XsltFunctions.RelationalOperator(3d, startCol, colNumber) && runtime.XsltFunctions.RelationalOperator(5d, endCol, colNumber)) {
                XsltLibrary library4 = runtime.XsltFunctions;
                double operator4 = 4d;
                rangeEnd4 = XmlQueryItemSequence.CreateOrReuse(rangeEnd4, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)), 2, runtime));
                if (library4.RelationalOperator(operator4, rangeEnd4, endCol)) {
                    WriteScenarioInputCellRange(runtime, contextNode, runtime.TextRtfConstruction(XsltConvert.ToString(colNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(endCol), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                    handled = true;
                }
            }
            // This final case writes colNumber through colNumber + repeat - 1, and it leaves
            // handled unset since no case follows.
            if (!handled && runtime.XsltFunctions.RelationalOperator(5d, colNumber, startCol)) {
                XsltLibrary library5 = runtime.XsltFunctions;
                double operator5 = 3d;
                rangeEnd5 = XmlQueryItemSequence.CreateOrReuse(rangeEnd5, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)), 2, runtime));
                if (library5.RelationalOperator(operator5, rangeEnd5, endCol)) {
                    WriteScenarioInputCellRange(runtime, contextNode, runtime.TextRtfConstruction(XsltConvert.ToString(colNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(
                     ((XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(repeatRtf.Value)) - (1d))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                }
            }
        }
        // ContinueWithNextScenarioCell receives the computed repeat and column text together with all range bounds, so it
        // runs on both the single-cell path and the range path.
        ContinueWithNextScenarioCell(runtime, contextNode, repeatRtf, columnRtf, endCol, startCol, row2, row1, rowNumber, colNumber);
    }
    
    /// <summary>
    /// Writes one inputCells element for column start at row rowNumber, then calls itself with
    /// start + 1 until start exceeds end. For example, start 3 and end 5 give three elements, built
    /// from WriteColumnName with 2, 3 and 4, and the call with start 6 writes nothing. All three
    /// values arrive as text navigators and are parsed again on each call. Each column adds one
    /// level of recursion.
    /// </summary>
    private static void WriteScenarioInputCellRange(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator start, XPathNavigator end, XPathNavigator rowNumber) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence previousColumn = default(XmlQueryItemSequence);
        ElementContentIterator valueIterator = default(ElementContentIterator);
        // If start is greater than end, or either parses to NaN, the test is false, nothing is
        // written and the recursion stops.
        if (XsltConvert.ToDouble(start.Value) <= XsltConvert.ToDouble(end.Value)) {
            output.WriteStartElement(@"", @"inputCells", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"config", @"urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"draw", @"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"text", @"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"style", @"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"x", @"urn:schemas-microsoft-com:office:excel");
            output.WriteNamespaceDeclarationUnchecked(@"meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked(@"r");
            // attributeOutput keeps the real writer because StartRtfConstruction below replaces
            // output with the temporary tree. The column text is written through attributeOutput
            // only after EndRtfConstruction has brought output back.
            XmlQueryOutput attributeOutput = output;
            runtime.StartRtfConstruction((@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), out output);
            // Redirect results to RTF container
            XmlQueryRuntime columnRuntime = runtime;
            // As in WriteScenarioInputCells, WriteColumnName receives the column minus one. For example, start 3 passes 2.
            previousColumn = XmlQueryItemSequence.CreateOrReuse(previousColumn, XmlILStorageConverter.DoubleToAtomicValue((XsltConvert.ToDouble(start.Value) - (1d)), 2, runtime));
            WriteColumnName(columnRuntime, previousColumn);
            XPathNavigator columnRtf = runtime.EndRtfConstruction(out output);
            // Column text and row are joined with no separator, in the same way as on the
            // single-element path.
            attributeOutput.WriteStringUnchecked((columnRtf.Value + rowNumber.Value)
            );
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked(@"val");
            XmlQueryOutput valueOutput = output;
            // Every element in the range gets the same val, read from the context node's child.
            // When the call comes from WriteScenarioInputCells that child is absent, so val is
            // written empty.
            valueIterator.Create(contextNode, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
            valueOutput.WriteStringUnchecked(valueIterator.MoveNext() ? valueIterator.Current.Value : (@""));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            // The next call receives start + 1 as new text, with end and rowNumber copied. It runs
            // after this element is closed, so the elements come out as siblings in ascending
            // column order.
            WriteScenarioInputCellRange(runtime, contextNode, runtime.TextRtfConstruction(XsltConvert.ToString((XsltConvert.ToDouble(start.Value) + (1d))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(end.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(rowNumber.Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
        }
    }
    
    /// <summary>
    /// For each element matched under the root along a fixed three-level path, writes one
    /// dataConsolidate element if any matched element in the document carries the function
    /// attribute. Inside it, one dataRefs element is written per matched element in the whole
    /// document, and WriteConsolidationDataRefs fills it when both the source and target attributes
    /// are present. With n matched elements and the attribute present anywhere, this yields n
    /// dataConsolidate elements holding n dataRefs each.
    /// </summary>
    private static void WriteDataConsolidations(XmlQueryRuntime runtime, XPathNavigator contextNode) {
        ElementContentIterator documentIterator = default(ElementContentIterator);
        XPathNavigator root = default(XPathNavigator);
        ElementContentIterator bodyIterator = default(ElementContentIterator), sheetIterator = default(ElementContentIterator), consolidationIterator = default(ElementContentIterator), testDocumentIterator = default(ElementContentIterator);
        XPathNavigator testRoot = default(XPathNavigator);
        ElementContentIterator testBodyIterator = default(ElementContentIterator), testSheetIterator = default(ElementContentIterator), testConsolidationIterator = default(ElementContentIterator);
        XPathNavigator testNavigator = default(XPathNavigator), countNumsNavigator = default(XPathNavigator), countNavigator = default(XPathNavigator), stdevNavigator = default(XPathNavigator), stdevpNavigator = default(XPathNavigator), functionNavigator = default(XPathNavigator);
        ElementContentIterator rangeDocumentIterator = default(ElementContentIterator);
        XPathNavigator rangeRoot = default(XPathNavigator);
        ElementContentIterator rangeBodyIterator = default(ElementContentIterator), rangeSheetIterator = default(ElementContentIterator), rangeConsolidationIterator = default(ElementContentIterator);
        XPathNavigator sourceTestNavigator = default(XPathNavigator), targetTestNavigator = default(XPathNavigator), sourceNavigator = default(XPathNavigator);
        XmlQueryNodeSequence targetSequence = default(XmlQueryNodeSequence);
        XPathNavigator targetNavigator = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // root is moved to the document root, so the walk starts there whatever node contextNode
        // points at.
        root = SyncToNavigator(root, contextNode);
        root.MoveToRoot();
        documentIterator.Create(root, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
        while (documentIterator.MoveNext()) {
            bodyIterator.Create(documentIterator.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (bodyIterator.MoveNext()) {
                sheetIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (sheetIterator.MoveNext()) {
                    consolidationIterator.Create(sheetIterator.Current, runtime.GetAtomizedName(64), runtime.GetAtomizedName(8));
                    while (consolidationIterator.MoveNext()) {
                        // The test walk restarts at the root, so hasFunction tells whether any
                        // matched element in the document has the attribute, not just the current
                        // one.
                        testRoot = SyncToNavigator(testRoot, consolidationIterator.Current);
                        testRoot.MoveToRoot();
                        bool hasFunction = false;
                        testDocumentIterator.Create(testRoot, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                        // The !hasFunction check in each loop condition ends the outer walks once
                        // the innermost loop breaks on a hit.
                        while (!hasFunction && testDocumentIterator.MoveNext()) {
                            testBodyIterator.Create(testDocumentIterator.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                            while (!hasFunction && testBodyIterator.MoveNext()) {
                                testSheetIterator.Create(testBodyIterator.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                                while (!hasFunction && testSheetIterator.MoveNext()) {
                                    testConsolidationIterator.Create(testSheetIterator.Current, runtime.GetAtomizedName(64), runtime.GetAtomizedName(8));
                                    while (testConsolidationIterator.MoveNext()) {
                                        testNavigator = SyncToNavigator(testNavigator, testConsolidationIterator.Current);
                                        if (testNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8))) {
                                            hasFunction = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // If no element anywhere has the attribute, nothing is written for this
                        // element and the loop moves on to the next one.
                        if (!hasFunction) {
                            continue;
                        }
                        output.WriteStartElement(@"", @"dataConsolidate", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked(@"pzip", @"urn:lanlebex:xmlns:post-processings:zip");
                        output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked(@"config", @"urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                        output.WriteNamespaceDeclarationUnchecked(@"draw", @"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                        output.WriteNamespaceDeclarationUnchecked(@"xlink", @"http://www.w3.org/1999/xlink");
                        output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                        output.WriteNamespaceDeclarationUnchecked(@"text", @"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output.WriteNamespaceDeclarationUnchecked(@"style", @"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                        output.WriteNamespaceDeclarationUnchecked(@"fo", @"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        output.WriteNamespaceDeclarationUnchecked(@"office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                        output.WriteStartAttributeUnchecked(@"function");
                        XmlQueryOutput functionOutput = output;
                        XmlQueryRuntime functionRuntime = runtime;
                        // The function attribute is mapped through a chain of exact,
                        // case-sensitive string comparisons. Four specific values get fixed output
                        // names, for example stdev becomes stdDev, and any other value is copied
                        // as it is.
                        countNumsNavigator = SyncToNavigator(countNumsNavigator, consolidationIterator.Current);
                        string function;
                        if (countNumsNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8)) && string.Equals(countNumsNavigator.Value, (@"countnums"))) {
                            function = (@"count");
                        }
                        else {
                            countNavigator = SyncToNavigator(countNavigator, consolidationIterator.Current);
                            if (countNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8)) && string.Equals(countNavigator.Value, (@"count"))) {
                                function = (@"countNums");
                            }
                            else {
                                stdevNavigator = SyncToNavigator(stdevNavigator, consolidationIterator.Current);
                                if (stdevNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8)) && string.Equals(stdevNavigator.Value, (@"stdev"))) {
                                    function = (@"stdDev");
                                }
                                else {
                                    stdevpNavigator = SyncToNavigator(stdevpNavigator, consolidationIterator.Current);
                                    if (stdevpNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8)) && string.Equals(stdevpNavigator.Value, (@"stdevp"))) {
                                        function = (@"stdDevp");
                                    }
                                    else {
                                        functionNavigator = SyncToNavigator(functionNavigator, consolidationIterator.Current);
                                        // An element without the attribute writes an empty
                                        // function value, because the document-wide test above
                                        // does not check this particular element.
                                        function = functionNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(8)) ? functionNavigator.Value : (@"");
                                    }
                                }
                            }
                        }
                        // The chosen name goes through a text tree and its Value before it is
                        // written, so the attribute text is the same as function.
                        functionOutput.WriteStringUnchecked(functionRuntime.TextRtfConstruction(function, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/data_consolidation.xsl").Value
                        );
                        output.WriteEndAttributeUnchecked();
                        // The dataRefs walk also starts from the root, so every dataConsolidate
                        // element lists one dataRefs for each matched element in the document.
                        rangeRoot = SyncToNavigator(rangeRoot, consolidationIterator.Current);
                        rangeRoot.MoveToRoot();
                        rangeDocumentIterator.Create(rangeRoot, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                        while (rangeDocumentIterator.MoveNext()) {
                            rangeBodyIterator.Create(rangeDocumentIterator.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                            while (rangeBodyIterator.MoveNext()) {
                                rangeSheetIterator.Create(rangeBodyIterator.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                                while (rangeSheetIterator.MoveNext()) {
                                    rangeConsolidationIterator.Create(rangeSheetIterator.Current, runtime.GetAtomizedName(64), runtime.GetAtomizedName(8));
                                    while (rangeConsolidationIterator.MoveNext()) {
                                        // dataRefs is opened before the attribute checks, so an
                                        // element that lacks either attribute still produces an
                                        // empty dataRefs element.
                                        output.WriteStartElement(@"", @"dataRefs", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                        sourceTestNavigator = SyncToNavigator(sourceTestNavigator, rangeConsolidationIterator.Current);
                                        if (sourceTestNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(8))) {
                                            targetTestNavigator = SyncToNavigator(targetTestNavigator, rangeConsolidationIterator.Current);
                                            if (targetTestNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(8))) {
                                                XmlQueryRuntime refsRuntime = runtime;
                                                sourceNavigator = SyncToNavigator(sourceNavigator, rangeConsolidationIterator.Current);
                                                // The attribute value is wrapped twice as text, so
                                                // WriteConsolidationDataRefs receives a text navigator whose value is the
                                                // raw attribute string, or empty when the attribute
                                                // is absent.
                                                XPathNavigator sourceRtf = runtime.TextRtfConstruction(runtime.TextRtfConstruction(sourceNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(8)) ? sourceNavigator.Value : (@""), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/data_consolidation.xsl").Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/data_consolidation.xsl");
                                                targetNavigator = SyncToNavigator(targetNavigator, rangeConsolidationIterator.Current);
                                                // The target text is wrapped in a node sequence,
                                                // which CreateOrReuse reuses on later iterations,
                                                // because WriteConsolidationDataRefs takes the
                                                // target as a sequence and the source as a single
                                                // navigator.
                                                targetSequence = XmlQueryNodeSequence.CreateOrReuse(targetSequence, runtime.TextRtfConstruction(runtime.TextRtfConstruction(targetNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(8)) ? targetNavigator.Value : (@""), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/data_consolidation.xsl").Value, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/data_consolidation.xsl"));
                                                // WriteConsolidationDataRefs is called only when both attributes were found,
                                                // so its two arguments are never built from missing
                                                // attributes.
                                                WriteConsolidationDataRefs(refsRuntime, sourceRtf, targetSequence);
                                            }
                                        }
                                        // Closes dataRefs whether or not
                                        // WriteConsolidationDataRefs ran for this element.
                                        output.WriteEndElement();
                                    }
                                }
                            }
                        }
                        // Closes the dataConsolidate element for the current outer element once
                        // all of its dataRefs have been written.
                        output.WriteEndElement();
                    }
                }
            }
        }
    }
}
