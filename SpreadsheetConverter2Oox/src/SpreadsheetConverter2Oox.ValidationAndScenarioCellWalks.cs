/*
 * Walks an OpenDocument-style table tree during an XSLT-based conversion, finding the next cell
 * after a given node and handing it, with a computed column and row position, to validation or
 * scenario output routines. Cells are recognized by their prefixed element name. Column positions
 * come from a running column number plus any column repeat count. The validation walk also reads a
 * generator string from the meta.xml data source to choose how that repeat count is added. The
 * scenario table walk moves from table to table with an incremented counter and stops with a
 * message once the counter check against 31 fails.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

    
    
    public static partial class SpreadsheetConverter2Oox {

        /// <summary>
        /// Base URI passed with the meta.xml lookup and with every text fragment built in the
        /// validation walk.
        /// </summary>
        private const string ValidationStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/validation.xsl";
        /// <summary>
        /// Base URI for every text fragment built in the scenario walks.
        /// </summary>
        private const string ScenarioStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/scenario.xsl";

        /// <summary>
        /// Matches on the literal prefix, not the namespace URI. A cell written with another prefix
        /// is not treated as a cell, and neither is one with no prefix, where only the local name
        /// is compared.
        /// </summary>
        private static bool IsCellNode(XPathNavigator node) {
            string prefix = node.Prefix;
            string localName = node.LocalName;
            string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
            return string.Equals(qualifiedName, "table:table-cell") || string.Equals(qualifiedName, "table:covered-table-cell");
        }

        /// <summary>
        /// Returns an empty string when the attribute is missing, which the callers treat as no
        /// repeat. The navigator is passed by ref so it can be reused, and it stays on the
        /// attribute when the attribute is found.
        /// </summary>
        private static string ReadColumnsRepeated(XmlQueryRuntime runtime, XPathNavigator current, ref XPathNavigator navigator) {
            navigator = SyncToNavigator(navigator, current);
            return navigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? navigator.Value : "";
        }

        /// <summary>
        /// Looks only at the first following sibling node. If that node is not a cell, the call
        /// does nothing, even when a later sibling is a cell.
        /// </summary>
        private static void ProcessNextValidationCell(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> tableName, IList<XPathItem> MergeCell, IList<XPathItem> TableColumnTagNum, IList<XPathItem> rowNumber, IList<XPathItem> colNumber) {
            FollowingSiblingIterator siblingIterator = default(FollowingSiblingIterator);
            FollowingSiblingIterator nodeIterator = default(FollowingSiblingIterator);
            ElementContentIterator documentIterator = default(ElementContentIterator);
            ElementContentIterator metaIterator = default(ElementContentIterator);
            ElementContentIterator generatorIterator = default(ElementContentIterator);
            XPathNavigator attributeNavigator = null;

            // Guard: with no following sibling that passes this name filter, there is no next cell
            // to handle.
            siblingIterator.Create(current, runtime.GetNameFilter(19));
            if (!siblingIterator.MoveNext()) {
                return;
            }

            nodeIterator.Create(current, runtime.GetTypeFilter(XPathNodeType.All));
            if (!nodeIterator.MoveNext() || !IsCellNode(nodeIterator.Current)) {
                return;
            }
            XPathNavigator cell = nodeIterator.Current;

            string generator = "";
            // If meta.xml is absent, the generator stays empty, which leads to the default branch
            // below.
            XPathNavigator metaDocument = runtime.ExternalContext.GetDataSource("meta.xml", ValidationStylesheetUri);
            if (metaDocument != null) {
                bool found = false;
                documentIterator.Create(metaDocument, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                // The found flag stops both loops at the first generator value, so later matches
                // are ignored.
                while (!found && documentIterator.MoveNext()) {
                    metaIterator.Create(documentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (!found && metaIterator.MoveNext()) {
                        generatorIterator.Create(metaIterator.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
                        if (generatorIterator.MoveNext()) {
                            generator = generatorIterator.Current.Value;
                            found = true;
                        }
                    }
                }
            }
            XPathNavigator generatorText = runtime.TextRtfConstruction(generator, ValidationStylesheetUri);

            // The repeat attribute is read from current, not from the cell that was found.
            attributeNavigator = SyncToNavigator(attributeNavigator, current);
            string columnNumber;
            // If the repeat count is missing or empty, the column is one past colNumber; for
            // example, colNumber 4 gives "5".
            if (!(attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) && !string.Equals(attributeNavigator.Value, ""))) {
                columnNumber = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1d);
            } else {
                double column = XsltConvert.ToDouble(colNumber);
                // A non-numeric attribute becomes NaN here, so the column number string becomes
                // "NaN".
                double repeated = XsltConvert.ToDouble(ReadColumnsRepeated(runtime, current, ref attributeNavigator));
                if (XsltFunctions.StartsWith(generatorText.Value, "OpenOffice.org")) {
                    columnNumber = XsltConvert.ToString(column + repeated);
                } else if (XsltFunctions.StartsWith(generatorText.Value, "MicrosoftOffice")) {
                    // For this generator, counts above 256 are mapped back from 16384. For
                    // example, column 2 with repeated 16380 gives 2 + (256 - 4) = 254. Counts up
                    // to 256 are added unchanged.
                    if (repeated > 256d) {
                        columnNumber = XsltConvert.ToString(column + (256d - (16384d - repeated)));
                    } else {
                        columnNumber = XsltConvert.ToString(column + repeated);
                    }
                } else {
                    columnNumber = XsltConvert.ToString(column + repeated);
                }
            }

            // The row number is passed through as text unchanged; only the column is derived here.
            WriteCellDataValidation(runtime, cell, runtime.TextRtfConstruction(columnNumber, ValidationStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), ValidationStylesheetUri), TableColumnTagNum, MergeCell, tableName);
        }

        /// <summary>
        /// Unlike the validation walk, this skips non-cell siblings and uses the first cell sibling
        /// it finds. At most one cell is handled per call.
        /// </summary>
        private static void ProcessNextScenarioCell(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator tableNumberColumnsRepeated, XPathNavigator colChar, IList<XPathItem> endCol, IList<XPathItem> startCol, IList<XPathItem> row2, IList<XPathItem> row1, IList<XPathItem> rowNumber, IList<XPathItem> colNumber) {
            FollowingSiblingIterator siblingIterator = default(FollowingSiblingIterator);
            FollowingSiblingIterator nodeIterator = default(FollowingSiblingIterator);

            siblingIterator.Create(current, runtime.GetNameFilter(19));
            if (!siblingIterator.MoveNext()) {
                return;
            }

            nodeIterator.Create(current, runtime.GetTypeFilter(XPathNodeType.All));
            while (nodeIterator.MoveNext()) {
                if (!IsCellNode(nodeIterator.Current)) {
                    continue;
                }
                // An empty repeat value counts as one column, so colNumber 3 gives "4", while a
                // value of "5" gives "8".
                string columnNumber = string.Equals(tableNumberColumnsRepeated.Value, "")
                    ? XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1d)
                    : XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(tableNumberColumnsRepeated.Value));
                ApplyScenarioModeAtPosition(runtime, nodeIterator.Current, runtime.TextRtfConstruction(columnNumber, ScenarioStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), ScenarioStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(row1), ScenarioStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(row2), ScenarioStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(startCol), ScenarioStylesheetUri), runtime.TextRtfConstruction(XsltConvert.ToString(endCol), ScenarioStylesheetUri));
                return;
            }
        }

        /// <summary>
        /// Moves on to the first following sibling that passes name filter 3, but only if that
        /// sibling has a child element with the given name.
        /// </summary>
        private static void ProcessNextScenarioTable(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> count) {
            FollowingSiblingIterator siblingIterator = default(FollowingSiblingIterator);
            ElementContentIterator childIterator = default(ElementContentIterator);
            FollowingSiblingIterator nextIterator = default(FollowingSiblingIterator);
            XmlQueryItemSequence limit = null;

            siblingIterator.Create(current, runtime.GetNameFilter(3));
            if (!siblingIterator.MoveNext()) {
                return;
            }
            childIterator.Create(siblingIterator.Current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
            if (!childIterator.MoveNext()) {
                return;
            }

            limit = XmlQueryItemSequence.CreateOrReuse(limit, (XPathItem) XmlILStorageConverter.DoubleToAtomicValue(31d, 2, runtime));
            // Compares count against 31 using relational operator code 2. When the comparison
            // holds, the next table is processed with count + 1; for example, count 5 passes "6".
            if (runtime.XsltFunctions.RelationalOperator(2d, count, limit)) {
                // Re-creating the iterator from current yields the same first sibling that was
                // checked above.
                nextIterator.Create(current, runtime.GetNameFilter(3));
                if (nextIterator.MoveNext()) {
                    ApplyScenarioTemplates(runtime, nextIterator.Current, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(count) + 1d), ScenarioStylesheetUri));
                }
            }
            else {
                // If the comparison fails, the walk stops here and only a message carrying the
                // translation key text is sent.
                runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.ScenarioNumber", ScenarioStylesheetUri)));
            }
        }

        /// <summary>
        /// Starts scenario processing at the first matching child element, with column and row both
        /// fixed at 1 and the row and column bounds passed through as text.
        /// </summary>
        private static void ProcessFirstScenarioCell(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator endCol, XPathNavigator startCol, XPathNavigator col2, XPathNavigator col1, XPathNavigator row2, XPathNavigator row1, XPathNavigator ScenarioRanges, IList<XPathItem> count) {
            ElementContentIterator rowIterator = default(ElementContentIterator);

            rowIterator.Create(current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
            if (rowIterator.MoveNext()) {
                ApplyScenarioModeAtPosition(runtime, rowIterator.Current, runtime.TextRtfConstruction("1", ScenarioStylesheetUri), runtime.TextRtfConstruction("1", ScenarioStylesheetUri), runtime.TextRtfConstruction(row1.Value, ScenarioStylesheetUri), runtime.TextRtfConstruction(row2.Value, ScenarioStylesheetUri), runtime.TextRtfConstruction(startCol.Value, ScenarioStylesheetUri), runtime.TextRtfConstruction(endCol.Value, ScenarioStylesheetUri));
            }
        }
    }

#pragma warning restore 1591
