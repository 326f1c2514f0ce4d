/*
 * Writes the frozen-pane part of a worksheet view and then hands off to WriteSelection. The split
 * modes and positions for the sheet are looked up by name in the view settings of the settings.xml
 * data source, walking down nested elements and following only the entries with the expected name
 * at each level. When either split mode is 2, a pane element is written with split sizes, a
 * top-left cell reference built with WriteColumnName, an active pane and a frozen state.
 * WriteSelection runs whether or not a pane was written, and it receives the split-mode values
 * read here.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
    
    /// <summary>
    /// strSheetName picks the per-table view entry whose settings are read; the other parameters
    /// are only passed on to WriteSelection.
    /// </summary>
    private static void WriteSheetPane(XmlQueryRuntime runtime, IList<XPathItem> sheetId, XPathNavigator MergeCell, XPathNavigator MergeCellStyle, IList<XPathItem> strSheetName, XPathNavigator ActiveTable, XPathNavigator ActiveTableNumber, XPathNavigator pageBreakView) {
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";
        // Held in a local because it is swapped for a fragment writer while topLeftCell is built
        // and then set back.
        XmlQueryOutput output = runtime.Output;

        // Value of the config-item with the given name in the view settings of the current sheet, or null when absent.
        string FindViewSetting(string settingName)
        {
            // The data source is fetched again and the tree walked again on each of the up to four
            // lookups; when it is missing, every lookup yields null and the "0" defaults apply.
            XPathNavigator settingsDocument = runtime.ExternalContext.GetDataSource("settings.xml", baseUri);
            if (settingsDocument == null)
                return null;
            // There is one iterator per nesting level, and Create restarts it for each new parent,
            // so the same struct serves every pass at that level.
            ElementContentIterator documentSettingsIter = default(ElementContentIterator);
            ElementContentIterator settingsIter = default(ElementContentIterator);
            ElementContentIterator itemSetIter = default(ElementContentIterator);
            ElementContentIterator mapIndexedIter = default(ElementContentIterator);
            ElementContentIterator viewEntryIter = default(ElementContentIterator);
            ElementContentIterator mapNamedIter = default(ElementContentIterator);
            ElementContentIterator tableEntryIter = default(ElementContentIterator);
            ElementContentIterator configItemIter = default(ElementContentIterator);
            XPathNavigator attribute = null;
            XmlQueryNodeSequence nameSequence = null;

            // The attribute navigator is shared by every name check and by the sheet-name lookup,
            // so it is moved to the given node before each attribute test.
            bool HasConfigName(XPathNavigator node, string value)
            {
                attribute = SyncToNavigator(attribute, node);
                return attribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18)) && string.Equals(attribute.Value, value);
            }

            documentSettingsIter.Create(settingsDocument, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
            while (documentSettingsIter.MoveNext())
            {
                settingsIter.Create(documentSettingsIter.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                while (settingsIter.MoveNext())
                {
                    itemSetIter.Create(settingsIter.Current, runtime.GetAtomizedName(21), runtime.GetAtomizedName(18));
                    while (itemSetIter.MoveNext())
                    {
                        // Only item-sets that pass this name test are searched, and the other
                        // levels filter the same way with their own expected names.
                        if (!HasConfigName(itemSetIter.Current, "ooo:view-settings"))
                            continue;
                        mapIndexedIter.Create(itemSetIter.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(18));
                        while (mapIndexedIter.MoveNext())
                        {
                            if (!HasConfigName(mapIndexedIter.Current, "Views"))
                                continue;
                            viewEntryIter.Create(mapIndexedIter.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(18));
                            while (viewEntryIter.MoveNext())
                            {
                                // Inside each view entry the walk goes one level further, to named
                                // maps, before looking for the tables map.
                                mapNamedIter.Create(viewEntryIter.Current, runtime.GetAtomizedName(371), runtime.GetAtomizedName(18));
                                while (mapNamedIter.MoveNext())
                                {
                                    if (!HasConfigName(mapNamedIter.Current, "Tables"))
                                        continue;
                                    tableEntryIter.Create(mapNamedIter.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(18));
                                    while (tableEntryIter.MoveNext())
                                    {
                                        // The sequence is reused rather than reallocated for each
                                        // table entry; it collects that entry's name attribute
                                        // when the entry has one.
                                        nameSequence = XmlQueryNodeSequence.CreateOrReuse(nameSequence);
                                        attribute = SyncToNavigator(attribute, tableEntryIter.Current);
                                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18)))
                                            nameSequence.AddClone(attribute);
                                        // The entry is kept only if its collected name compares
                                        // equal to strSheetName, so an entry without a name
                                        // attribute gives an empty sequence and is passed over.
                                        if (!runtime.XsltFunctions.EqualityOperator(0d, (IList<XPathItem>)nameSequence, strSheetName))
                                            continue;
                                        configItemIter.Create(tableEntryIter.Current, runtime.GetAtomizedName(17), runtime.GetAtomizedName(18));
                                        while (configItemIter.MoveNext())
                                        {
                                            if (HasConfigName(configItemIter.Current, settingName))
                                                return configItemIter.Current.Value;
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

        // The text is wrapped as a navigator so later tests can read it through .Value; a missing
        // setting becomes "0", which converts to 0.
        XPathNavigator horizontalSplitMode = runtime.TextRtfConstruction(FindViewSetting("HorizontalSplitMode") ?? "0", baseUri);
        XPathNavigator verticalSplitMode = runtime.TextRtfConstruction(FindViewSetting("VerticalSplitMode") ?? "0", baseUri);
        // A mode of 2 marks a frozen split; any other value, including the "0" default for a
        // missing setting, writes no pane at all, and WriteSelection still runs below.
        if (XsltConvert.ToDouble(horizontalSplitMode.Value) == 2d || XsltConvert.ToDouble(verticalSplitMode.Value) == 2d)
        {
            // The positions are read only when some split is frozen, and each defaults to "0" when
            // absent.
            XPathNavigator verticalSplitPosition = runtime.TextRtfConstruction(FindViewSetting("VerticalSplitPosition") ?? "0", baseUri);
            XPathNavigator horizontalSplitPosition = runtime.TextRtfConstruction(FindViewSetting("HorizontalSplitPosition") ?? "0", baseUri);
            // The pane element uses the SpreadsheetML main namespace with an empty prefix.
            output.WriteStartElement("", "pane", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            // These declarations are written onto the pane element before any of its attributes.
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
            if (XsltConvert.ToDouble(verticalSplitMode.Value) == 2d)
            {
                // ySplit carries the vertical position text unchanged, and only when the vertical
                // mode is 2; with vertical 2 and horizontal 0, only ySplit is written.
                output.WriteStartAttributeUnchecked("ySplit");
                output.WriteStringUnchecked(verticalSplitPosition.Value);
                output.WriteEndAttributeUnchecked();
            }
            if (XsltConvert.ToDouble(horizontalSplitMode.Value) == 2d)
            {
                // xSplit is the horizontal counterpart, written only when the horizontal mode is
                // 2.
                output.WriteStartAttributeUnchecked("xSplit");
                output.WriteStringUnchecked(horizontalSplitPosition.Value);
                output.WriteEndAttributeUnchecked();
            }
            output.WriteStartAttributeUnchecked("topLeftCell");
            // output is switched to a result-tree-fragment writer so that WriteColumnName writes into a
            // fragment instead of into the attribute; the attribute text is written through
            // stref_output once that fragment is complete.
            XmlQueryOutput stref_output = output;
            // StartRtfConstruction replaces output with the fragment writer, and stref_output
            // still points at the writer holding the open topLeftCell attribute.
            runtime.StartRtfConstruction(baseUri, out output);
            XmlQueryNodeSequence columnSequence = null;
            // The horizontal split position is passed to WriteColumnName as a one-item sequence.
            columnSequence = XmlQueryNodeSequence.CreateOrReuse(columnSequence, horizontalSplitPosition);
            WriteColumnName(runtime, columnSequence);
            // The result of WriteColumnName on the horizontal position is joined with the vertical position
            // plus one, so a vertical position of 3 gives a row part of "4".
            stref_output.WriteStringUnchecked(string.Concat(runtime.EndRtfConstruction(out output).Value, XsltConvert.ToString(XsltConvert.ToDouble(verticalSplitPosition.Value) + 1d)));
            // EndRtfConstruction has already handed back the outer writer through its out
            // parameter, so this closes topLeftCell on the pane.
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("activePane");
            // Mode pairs map as vertical 2 with horizontal 0 to bottomLeft, vertical 0 with
            // horizontal 2 to topRight, and both 2 to bottomRight. A pair like 2 and 1 matches no
            // branch and leaves activePane empty.
            if (XsltConvert.ToDouble(verticalSplitMode.Value) == 2d && XsltConvert.ToDouble(horizontalSplitMode.Value) == 0d)
            {
                output.WriteStringUnchecked("bottomLeft");
            }
            else
            {
                if (XsltConvert.ToDouble(verticalSplitMode.Value) == 0d && XsltConvert.ToDouble(horizontalSplitMode.Value) == 2d)
                {
                    output.WriteStringUnchecked("topRight");
                }
                else
                {
                    if (XsltConvert.ToDouble(verticalSplitMode.Value) == 2d && XsltConvert.ToDouble(horizontalSplitMode.Value) == 2d)
                    {
                        output.WriteStringUnchecked("bottomRight");
                    }
                }
            }
            output.WriteEndAttributeUnchecked();
            // The state is always frozen, because this block is entered only when a mode equals 2.
            output.WriteStartAttributeUnchecked("state");
            output.WriteStringUnchecked("frozen");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // This call runs on every path, after the pane when one was written, and receives the
        // split modes as navigators, so it sees "0" for a missing setting.
        WriteSelection(runtime, verticalSplitMode, horizontalSplitMode, pageBreakView, ActiveTableNumber, ActiveTable, strSheetName, MergeCellStyle, MergeCell, sheetId);
    }
}

#pragma warning restore 1591
