using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
    
    private static void WriteScenario(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator ctxt, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> count) {
        // Create a sequence iterator for content nodes
        System.Xml.Xsl.Runtime.ElementContentIterator context = default;
        // Create a sequence iterator for the ancestors of a given element name
        System.Xml.Xsl.Runtime.AncestorDocOrderIterator reverseDescendants = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent0 = default;
        // Create a sequence iterator for content nodes
        System.Xml.Xsl.Runtime.ElementContentIterator context1 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent1 = default;
        // Create a sequence iterator for content nodes
        System.Xml.Xsl.Runtime.ElementContentIterator context2 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent2 = default;
        // Create a sequence iterator for content nodes
        System.Xml.Xsl.Runtime.ElementContentIterator context3 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent3 = default;
        // Store a sequence constructed from a temp tree
        System.Xml.Xsl.Runtime.XmlQueryItemSequence s1 = default;
        // Store a sequence constructed from a temp tree
        System.Xml.Xsl.Runtime.XmlQueryItemSequence s2 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent6 = default;
        // Store the node for function arguments later on
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence args = default;
        // Store the sequence for function arguments
        System.Xml.Xsl.Runtime.XmlQueryItemSequence args0 = default;
        // Store the node for function arguments later on
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence args1 = default;
        // Store the sequence for function arguments
        System.Xml.Xsl.Runtime.XmlQueryItemSequence args2 = default;
        
        // Create the documentOutput serialization state
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        
        // Start construction of a new element
        output.WriteStartElement("", "scenario", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("x", "urn:schemas-microsoft-com:office:excel");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        
        // Add document-level namespace declarations to the output
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        
        // Construct content iterator based on step expression
        context.Create(ctxt, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
        
        // Iterate through each item in the sequence
        while (context.MoveNext()) {
            // Start construction of attribute node
            output.WriteStartAttributeUnchecked("name");
            
            // Construct ancestor iterator & start stepping
            reverseDescendants.Create(context.Current, runtime.GetNameFilter(3), false);
            
            // Iterate through each item in the sequence
            while (reverseDescendants.MoveNext()) {
                
                // Check that node is positioned at the parent of the context item
                syncToParent = SyncToNavigator(syncToParent, reverseDescendants.Current);
                
                // The name attribute is filled from the first named ancestor only when its value
                // is non-empty, so an empty value leaves the attribute present but blank.
                if (syncToParent.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                    // An empty name is skipped rather than written, keeping the attribute content
                    // unchanged for that ancestor.
                    if (!string.Equals(syncToParent.Value, "")) {
                        
                        // Check that node is positioned at the parent of the context item
                        syncToParent0 = SyncToNavigator(syncToParent0, reverseDescendants.Current);
                        // Write text content
                        output.WriteStringUnchecked((syncToParent0.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? syncToParent0.Value : ""));
                    }
                }
            }
            
            // End attribute node
            output.WriteEndAttributeUnchecked();
        }
        
        // Take the attribute of the first element that has one
        string rangeValue = "";
        
        // Construct content iterator based on step expression
        context1.Create(ctxt, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
        
        // Take the range from the first child of the given kind that carries it; later children
        // are ignored, and if none has it the range stays empty and every derived row and column
        // is empty too.
        while (context1.MoveNext()) {
            
            // Check that node is positioned at the parent of the context item
            syncToParent1 = SyncToNavigator(syncToParent1, context1.Current);
            
            // Check whether attribute exists on context item
            if (syncToParent1.MoveToAttribute(runtime.GetAtomizedName(56), runtime.GetAtomizedName(8))) {
                // This string is the source for all range parsing below; its expected form is
                // sheet.cell:sheet.cell.
                rangeValue = syncToParent1.Value;
                break;
            }
        }
        
        // Construct a RTF tree fragment
        System.Xml.XPath.XPathNavigator rangeText = runtime.TextRtfConstruction(rangeValue, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        
        // Start construction of attribute node
        output.WriteStartAttributeLocalName("comment");
        
        // Construct content iterator based on step expression
        context2.Create(ctxt, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
        
        // Only the first child that has a comment contributes; the comment attribute is still
        // written, empty, when no child has one.
        while (context2.MoveNext()) {
            
            // Check that node is positioned at the parent of the context item
            syncToParent2 = SyncToNavigator(syncToParent2, context2.Current);
            
            // Check whether attribute exists on context item
            if (syncToParent2.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(8))) {
                // Write text content
                output.WriteStringUnchecked(syncToParent2.Value);
                break;
            }
        }
        
        // End attribute node
        output.WriteEndAttribute();
        
        // Construct content iterator based on step expression
        context3.Create(ctxt, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
        
        // The locked attribute is written as "1" only when some child carries the flag, and at
        // most once; otherwise it is left out entirely.
        while (context3.MoveNext()) {
            
            // Check that node is positioned at the parent of the context item
            syncToParent3 = SyncToNavigator(syncToParent3, context3.Current);
            
            // Check whether attribute exists on context item
            if (syncToParent3.MoveToAttribute(runtime.GetAtomizedName(58), runtime.GetAtomizedName(8))) {
                
                // Start construction of attribute node
                output.WriteStartAttributeLocalName("locked");
                // Write text content
                output.WriteStringUnchecked("1");
                // End attribute node
                output.WriteEndAttribute();
                break;
            }
        }
        // Start nested output
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
        
        // Start row is the digits after the sheet dot and before the colon; for
        // "Sheet1.B3:Sheet1.D7" the text after the dot is "B3", which WriteAddressRow reduces to the row part
        // "3".
        s1 = XmlQueryItemSequence.CreateOrReuse(s1, (System.Xml.XPath.XPathItem)XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(rangeText.Value, ":"), "."), 1, runtime));
        WriteAddressRow(runtime, s1);
        
        // End nested output and create result tree
        System.Xml.XPath.XPathNavigator startRow = runtime.EndRtfConstruction(out output);
        
        // Start nested output
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
        
        // End row comes from the part after the colon, so "Sheet1.D7" gives "D7" and then "7"; a
        // range without a colon makes both substring-after calls return empty and the row empty.
        s2 = XmlQueryItemSequence.CreateOrReuse(s2, (System.Xml.XPath.XPathItem)XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(rangeText.Value, ":"), "."), 1, runtime));
        WriteAddressRow(runtime, s2);
        
        // End nested output and create result tree
        System.Xml.XPath.XPathNavigator endRow = runtime.EndRtfConstruction(out output);
        
        // Construct a RTF tree fragment
        System.Xml.XPath.XPathNavigator startColumn = runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(rangeText.Value, ":"), "."), startRow.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        
        // Construct a RTF tree fragment
        System.Xml.XPath.XPathNavigator endColumn = runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(rangeText.Value, ":"), "."), endRow.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
        
        // When the context carries this attribute a message key about the scenario border colour
        // is sent, and no output is written for it.
        syncToParent6 = SyncToNavigator(syncToParent6, ctxt);
        if (syncToParent6.MoveToAttribute(runtime.GetAtomizedName(59), runtime.GetAtomizedName(8))) {
            
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.ScenarioTableBorderColor", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl")));
        }
        
        // Start nested output
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
        
        // WriteColumnLettersNumber turns the column letters into a number with an initial accumulator of 0; the end
        // column is converted before the start column, and StartScenarioCellWalk receives them in that order.
        args = XmlQueryNodeSequence.CreateOrReuse(args, endColumn);
        args0 = XmlQueryItemSequence.CreateOrReuse(args0, (System.Xml.XPath.XPathItem)XmlILStorageConverter.DoubleToAtomicValue(0d, 2, runtime));
        WriteColumnLettersNumber(runtime, args, args0, 0d);
        
        // End nested output and create result tree
        System.Xml.XPath.XPathNavigator endColumnNumber = runtime.EndRtfConstruction(out output);
        
        // Start nested output
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
        
        args1 = XmlQueryNodeSequence.CreateOrReuse(args1, startColumn);
        args2 = XmlQueryItemSequence.CreateOrReuse(args2, (System.Xml.XPath.XPathItem)XmlILStorageConverter.DoubleToAtomicValue(0d, 2, runtime));
        WriteColumnLettersNumber(runtime, args1, args2, 0d);
        
        // End nested output and create result tree
        System.Xml.XPath.XPathNavigator startColumnNumber = runtime.EndRtfConstruction(out output);
        
        // StartScenarioCellWalk gets every derived piece of the range plus count; it runs while the scenario element
        // is still open, so anything it writes lands inside that element.
        StartScenarioCellWalk(runtime, ctxt, endColumnNumber, startColumnNumber, endColumn, startColumn, endRow, startRow, rangeText, count);
        
        // End construction of element node
        output.WriteEndElement();
        
        // ContinueWithNextScenarioTable runs after the scenario element is closed, so its output follows the element instead
        // of nesting in it.
        ContinueWithNextScenarioTable(runtime, ctxt, count);
    }
    
    /// <summary>
    /// Walks table rows starting at the context row, handling the current row when it falls in the
    /// range and then moving on to the next table row with rowNumber advanced by the current row's
    /// repeat count.
    /// </summary>
    private static void ProcessScenarioRows(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator ctxt, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> rowNumber, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> colNumber, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> row1, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> row2, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> startCol, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> endCol) {
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent0 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent1 = default;
        // Store the node for function arguments later on
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence args = default;
        // Store the node for function arguments later on
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence args4 = default;
        // Create a sequence iterator for following sibling nodes of any type
        System.Xml.Xsl.Runtime.FollowingSiblingIterator context = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent2 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent3 = default;
        // Create a sequence iterator for following sibling elements
        System.Xml.Xsl.Runtime.FollowingSiblingIterator context5 = default;
        // Store the sync'ed node for later comparison
        System.Xml.XPath.XPathNavigator syncToParent4 = default;
        
        // Create the documentOutput serialization state
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        
        // Run the row body only when rowNumber lies within row1..row2; RelationalOperator codes 5
        // and 3 are taken as >= and <= here, so with row1 = 3, row2 = 7, rows 3 to 7 are handled
        // and others only pass the walk on.
        if (runtime.XsltFunctions.RelationalOperator(5d, rowNumber, row1) && runtime.XsltFunctions.RelationalOperator(3d, rowNumber, row2)) {
            
            // Construct a RTF tree fragment
            System.Xml.XPath.XPathNavigator rowText = runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
            
            // Start nested output
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
            
            // Check that node is positioned at the parent of the context item
            syncToParent = SyncToNavigator(syncToParent, ctxt);
            
            // Check whether attribute exists on context item
            if (!syncToParent.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8))) {
                // Write text content
                output.WriteStringUnchecked("1");
            } else {
                
                // Check that node is positioned at the parent of the context item
                syncToParent0 = SyncToNavigator(syncToParent0, ctxt);
                
                // Check whether attribute exists on context item
                if (syncToParent0.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && (XsltConvert.ToDouble(syncToParent0.Value) > 65536)) {
                    // Write text content
                    output.WriteStringUnchecked(XsltConvert.ToString(65536 - (1048576 - XsltConvert.ToDouble(syncToParent0.Value))));
                } else {
                    
                    // Check that node is positioned at the parent of the context item
                    syncToParent1 = SyncToNavigator(syncToParent1, ctxt);
                    
                    // Check whether attribute exists on context item
                    if (syncToParent1.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && (XsltConvert.ToDouble(syncToParent1.Value) <= 65536)) {
                        // Write text content
                        output.WriteStringUnchecked(syncToParent1.Value);
                    }
                }
            }
            
            // End nested output and create result tree
            System.Xml.XPath.XPathNavigator repeat = runtime.EndRtfConstruction(out output);
            // Construct a RTF tree fragment
            System.Xml.XPath.XPathNavigator repeatNumber = runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl");
            
            // The bounds are passed on to ProcessRepeatedScenarioRow as text fragments; ProcessRepeatedScenarioRow in turn clears them to empty on
            // its repeated passes.
            args = XmlQueryNodeSequence.CreateOrReuse(args, runtime.TextRtfConstruction(XsltConvert.ToString(row1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
            args4 = XmlQueryNodeSequence.CreateOrReuse(args4, runtime.TextRtfConstruction(XsltConvert.ToString(row2), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
            ProcessRepeatedScenarioRow(runtime, ctxt, rowText, repeat, repeatNumber, args, args4, runtime.TextRtfConstruction(XsltConvert.ToString(startCol), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(endCol), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
        }
        
        // Construct following sibling iterator & start stepping
        context.Create(ctxt, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.All));
        
        // Only go on when the first following sibling is a table row
        if (!context.MoveNext()) {
            return;
        }
        // The walk stops unless the very next sibling node of any type is a table row, so any
        // other node placed between rows ends the scan.
        string prefix = context.Current.Prefix;
        string localName = context.Current.LocalName;
        if (!string.Equals((prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName), "table:table-row")) {
            return;
        }
        
        // Construct following sibling iterator based on name filter
        context5.Create(ctxt, runtime.GetNameFilter(5));
        
        // Apply templates to the first matching sibling
        if (context5.MoveNext()) {
            // The next row starts at rowNumber plus this row's repeat count (1 when absent), with
            // counts above 65536 reduced as above; rowNumber 5 with a repeat of 3 hands 8 to the
            // next row.
            System.Xml.XPath.XPathNavigator nextRow = context5.Current;
            
            // Start nested output
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl", out output);
            
            // Check that node is positioned at the parent of the context item
            syncToParent2 = SyncToNavigator(syncToParent2, ctxt);
            
            // Check whether attribute exists on context item
            if (!syncToParent2.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8))) {
                // Write text content
                output.WriteStringUnchecked(XsltConvert.ToString((XsltConvert.ToDouble(rowNumber) + 1)));
            } else {
                
                // Check that node is positioned at the parent of the context item
                syncToParent3 = SyncToNavigator(syncToParent3, ctxt);
                
                // Check whether attribute exists on context item
                if (syncToParent3.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && (XsltConvert.ToDouble(syncToParent3.Value) > 65536)) {
                    // Write text content
                    output.WriteStringUnchecked(XsltConvert.ToString((XsltConvert.ToDouble(rowNumber) + (65536 - (1048576 - XsltConvert.ToDouble(syncToParent3.Value))))));
                } else {
                    
                    // Check that node is positioned at the parent of the context item
                    syncToParent4 = SyncToNavigator(syncToParent4, ctxt);
                    
                    // Check whether attribute exists on context item
                    if (syncToParent4.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) && (XsltConvert.ToDouble(syncToParent4.Value) <= 65536)) {
                        // Write text content
                        output.WriteStringUnchecked(XsltConvert.ToString((XsltConvert.ToDouble(rowNumber) + XsltConvert.ToDouble(syncToParent4.Value))));
                    }
                }
            }
            
            // End nested output and create result tree
            ApplyScenarioModeToNextRow(runtime, nextRow, runtime.EndRtfConstruction(out output), runtime.TextRtfConstruction("0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(row1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(row2), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(startCol), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(endCol), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
        }
    }
    
    /// <summary>
    /// Handles one row element that may stand for several rows, applying ApplyScenarioModeAtPosition to its first cell and
    /// then recursing once per extra repetition.
    /// </summary>
    private static void ProcessRepeatedScenarioRow(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator ctxt, System.Xml.XPath.XPathNavigator rowNumber, System.Xml.XPath.XPathNavigator Repeat, System.Xml.XPath.XPathNavigator RepeatNumber, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> row1, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> row2, System.Xml.XPath.XPathNavigator startCol, System.Xml.XPath.XPathNavigator endCol) {
        // Store a sequence constructed from a temp tree
        System.Xml.Xsl.Runtime.XmlQueryItemSequence items1 = default;
        // Store a sequence constructed from a temp tree
        System.Xml.Xsl.Runtime.XmlQueryItemSequence items2 = default;
        
        // Construct content iterator to check for member of type element
        System.Xml.Xsl.Runtime.ContentIterator context = default;
        
        // Only the first table-cell child is passed to ApplyScenarioModeAtPosition, and the column counter starts at 1 for
        // it; other children are skipped until that cell is found.
        context.Create(ctxt);
        while (context.MoveNext()) {
            string prefix = context.Current.Prefix;
            string localName = context.Current.LocalName;
            
            string qualifiedName;
            if ((prefix.Length != 0)) {
                qualifiedName = string.Concat(prefix, ":", localName);
            } else {
                qualifiedName = localName;
            }
            
            // Apply templates to the first cell only
            if (string.Equals(qualifiedName, "table:table-cell")) {
                ApplyScenarioModeAtPosition(runtime, context.Current, runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), rowNumber, runtime.TextRtfConstruction(XsltConvert.ToString(row1), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(row2), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(startCol.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(endCol.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
                break;
            }
        }
        
        // Repeat the same row element until RepeatNumber reaches Repeat, advancing rowNumber by
        // one each pass; with Repeat = 3 a row entering at number 10 is treated as rows 10, 11 and
        // 12. A Repeat that is empty compares as NaN, so the recursion stops at once.
        if ((XsltConvert.ToDouble(RepeatNumber.Value) < XsltConvert.ToDouble(Repeat.Value))) {
            
            // On the recursive pass row1 and row2 are handed on as empty strings, not the original
            // bounds; whatever ApplyScenarioModeAtPosition does with bounds therefore sees empty values for every
            // repetition after the first.
            items1 = XmlQueryItemSequence.CreateOrReuse(items1, (System.Xml.XPath.XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items2 = XmlQueryItemSequence.CreateOrReuse(items2, (System.Xml.XPath.XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // Each step of the recursion grows the call stack by one frame, so a very large repeat
            // count means a deep recursion rather than a loop.
            ProcessRepeatedScenarioRow(runtime, ctxt, runtime.TextRtfConstruction(XsltConvert.ToString((XsltConvert.ToDouble(rowNumber.Value) + 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(Repeat.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString((XsltConvert.ToDouble(RepeatNumber.Value) + 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), items1, items2, runtime.TextRtfConstruction(startCol.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"), runtime.TextRtfConstruction(endCol.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl"));
            
            return;
        }
    }
}
