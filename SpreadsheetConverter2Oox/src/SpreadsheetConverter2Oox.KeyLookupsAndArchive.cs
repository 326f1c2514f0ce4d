using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

public static partial class SpreadsheetConverter2Oox {
    private static IList<XPathNavigator> LookupIndex28(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupConstantKeyIndex(runtime, context, keyValue, 28, 17);
    }

    private static IList<XPathNavigator> LookupIndex29(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupConstantKeyIndex(runtime, context, keyValue, 29, 18);
    }

    private static IList<XPathNavigator> LookupIndex30(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupConstantKeyIndex(runtime, context, keyValue, 30, 18);
    }

    private static IList<XPathNavigator> LookupIndex31(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 31, 19, 33, 8);
    }

    private static IList<XPathNavigator> LookupIndex32(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 32, 20, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex33(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 33, 21, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex34(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 34, 22, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex35(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 35, 23, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex36(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 36, 24, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex37(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 37, 25, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex38(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 38, 26, 42, 43);
    }

    private static IList<XPathNavigator> LookupIndex39(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupAttributeKeyIndex(runtime, context, keyValue, 39, 27, 10, 15);
    }

    private static IList<XPathNavigator> LookupIndex40(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return LookupConstantKeyIndex(runtime, context, keyValue, 40, 28);
    }

    /// <summary>
    /// Builds the index once per document and caches it in the runtime under indexId. Later calls
    /// for the same document go straight to the lookup. Every matching node is stored under one
    /// fixed key, so only that key returns them, in document order.
    /// </summary>
    private static IList<XPathNavigator> LookupConstantKeyIndex(XmlQueryRuntime runtime, XPathNavigator context, string keyValue, int indexId, int nameFilterId) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, indexId, out index)) {
            // The walk starts at the document root, and the false flag leaves the root itself out.
            // Only descendants that pass the name filter are indexed.
            DescendantIterator descendants = default(DescendantIterator);
            XPathNavigator root = SyncToNavigator(null, context);
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(nameFilterId), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, indexId, index);
        }
        return index.Lookup(keyValue);
    }

    /// <summary>
    /// Same caching as LookupConstantKeyIndex, but each node is keyed by the value of one
    /// attribute. Nodes without that attribute are never indexed. Several nodes with the same value
    /// share a key and come back in document order.
    /// </summary>
    private static IList<XPathNavigator> LookupAttributeKeyIndex(XmlQueryRuntime runtime, XPathNavigator context, string keyValue, int indexId, int nameFilterId, int attributeNameId, int attributeNamespaceId) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, indexId, out index)) {
            DescendantIterator descendants = default(DescendantIterator);
            XPathNavigator attribute = null;
            XPathNavigator root = SyncToNavigator(null, context);
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(nameFilterId), false);
            while (descendants.MoveNext()) {
                // One navigator is reused for every node. It has to be resynced each time because
                // the previous MoveToAttribute left it on an attribute.
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeNameId), runtime.GetAtomizedName(attributeNamespaceId))) {
                    // The key is read from the attribute, but the element itself is what gets
                    // stored.
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, indexId, index);
        }
        return index.Lookup(keyValue);
    }

    private static void WriteCommonNamespaces(XmlQueryOutput output) {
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
    }

    /// <summary>
    /// Emits an attribute, so it has to be called right after the element starts and before any
    /// child content is written.
    /// </summary>
    private static void WriteZipTarget(XmlQueryOutput output, string target) {
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStringUnchecked(target);
        output.WriteEndAttributeUnchecked();
    }

    /// <summary>
    /// The entry order is fixed here: content types, styles, workbook, connections if present,
    /// shared strings, then rels, worksheets and the per-sheet parts.
    /// </summary>
    private static void WriteArchive(XmlQueryRuntime runtime, XPathNavigator context) {
        ElementContentIterator documentContents = default(ElementContentIterator), bodies = default(ElementContentIterator), spreadsheets = default(ElementContentIterator);
        ElementContentIterator tableLevel1 = default(ElementContentIterator), tableLevel2 = default(ElementContentIterator), tableLevel3 = default(ElementContentIterator), tableLevel4 = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        // The processing instruction comes before the archive element so that it precedes the
        // root.
        output.WriteStartProcessingInstruction("mso-application");
        output.WriteProcessingInstructionString("progid=\"Word.Document\"");
        output.WriteEndProcessingInstruction();
        output.WriteStartElement("pzip", "archive", "urn:lanlebex:xmlns:post-processings:zip");
        WriteCommonNamespaces(output);
        // The archive's own target is the output file name, and the entries below are relative
        // paths inside it.
        WriteZipTarget(output, XsltConvert.ToString(outputFile(runtime)));

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "[Content_Types].xml");
        WriteContentTypes(runtime);
        output.WriteEndElement();

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "xl/styles.xml");
        WriteStyleSheet(runtime);
        output.WriteEndElement();

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "xl/workbook.xml");
        WriteWorkbook(runtime);
        output.WriteEndElement();

        // The connections entry is written only when content.xml holds at least one node on the
        // five-level table path below document/body/spreadsheet.
        bool hasConnections = false;
        // If content.xml cannot be loaded, content is null and no connections entry is written.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
        if (content != null) {
            documentContents.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            // Each loop also tests hasConnections, so the search stops at the first match instead
            // of walking the whole tree.
            while (!hasConnections && documentContents.MoveNext()) {
                bodies.Create(documentContents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (!hasConnections && bodies.MoveNext()) {
                    spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (!hasConnections && spreadsheets.MoveNext()) {
                        tableLevel1.Create(spreadsheets.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (!hasConnections && tableLevel1.MoveNext()) {
                            tableLevel2.Create(tableLevel1.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
                            while (!hasConnections && tableLevel2.MoveNext()) {
                                tableLevel3.Create(tableLevel2.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
                                while (!hasConnections && tableLevel3.MoveNext()) {
                                    tableLevel4.Create(tableLevel3.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(8));
                                    // True as soon as any node exists at the deepest level. The
                                    // node itself is never used.
                                    hasConnections = tableLevel4.MoveNext();
                                }
                            }
                        }
                    }
                }
            }
        }
        if (hasConnections) {
            output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
            WriteZipTarget(output, "xl/connections.xml");
            WriteConnections(runtime);
            output.WriteEndElement();
        }

        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, "xl/sharedStrings.xml");
        WriteSharedStringTable(runtime);
        output.WriteEndElement();
        WriteWorkbookRelsAndWorksheets(runtime);
        WritePerSheetAndDocumentParts(runtime, context);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the extended-properties part: security and application first, then whatever the
    /// default-mode templates produce for each meta entry.
    /// </summary>
    private static void WriteExtendedProperties(XmlQueryRuntime runtime) {
        ElementContentIterator documentMetas = default(ElementContentIterator), metaSections = default(ElementContentIterator), metaEntries = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        // This element is declared with an empty prefix, which makes this namespace the default
        // for the part.
        output.WriteStartElement("", "Properties", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        // The namespace declarations must be written before any child content of Properties.
        output.WriteNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        WriteCommonNamespaces(output);
        WriteDocSecurityProperty(runtime);
        WriteApplicationProperty(runtime, generator(runtime));
        XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
        if (meta != null) {
            documentMetas.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documentMetas.MoveNext()) {
                metaSections.Create(documentMetas.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (metaSections.MoveNext()) {
                    // The position restarts for every meta section and counts from 1, matching
                    // XPath position(). For example, the third entry in a section gets 3.
                    int position = 0;
                    metaEntries.Create(metaSections.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(4));
                    while (metaEntries.MoveNext()) {
                        position++;
                        ApplyDefaultModeTemplates(runtime, metaEntries.Current, XsltConvert.ToDouble(position));
                    }
                }
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// For example, a sheetId of 2 gives the target xl/comments2.xml.
    /// </summary>
    private static void WriteCommentsEntry(XmlQueryRuntime runtime, double sheetId) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteCommonNamespaces(output);
        WriteZipTarget(output, string.Concat("xl/comments", XsltConvert.ToString(sheetId), ".xml"));
        WriteSheetComments(runtime, sheetId);
        output.WriteEndElement();
    }

    // xl/charts/chart<n>.xml: the chart of a chart frame's sub-document (WriteChart on its chart:chart),
    // with the object's folder as the chart directory, then the chart's own fill and line (WriteChartShapeProperties).
    private static void WriteChartEntry(XmlQueryRuntime runtime, XPathNavigator frame) {
        XmlQueryOutput output = runtime.Output;
        string href = ChartHref(runtime, frame);
        XPathNavigator content = runtime.ExternalContext.GetDataSource(string.Concat(href, "/content.xml"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, string.Concat("xl/charts/chart", XsltConvert.ToString(ChartNumber(runtime, frame)), ".xml"));
        output.WriteStartElement("c", "chartSpace", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        XPathNavigator chart = LookupChartKey(runtime, content, "")[0];
        // A leading "./" is dropped, so "./Object 1" becomes "Object 1". The result is passed on
        // as a text tree, not a string.
        XPathNavigator chartDirectory = runtime.TextRtfConstruction(XsltFunctions.StartsWith(href, "./") ? href.Substring(2) : href, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        WriteChart(runtime, chart, chartDirectory);
        WriteChartShapeProperties(runtime, chart, chartDirectory, "fill");
        // The first close ends chartSpace and the second ends the zip entry.
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// For example, a drawingId of 4 gives the target xl/drawings/_rels/drawing4.xml.rels.
    /// </summary>
    private static void WriteDrawingRelationshipsEntry(XmlQueryRuntime runtime, XPathNavigator context, double drawingId) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteCommonNamespaces(output);
        WriteZipTarget(output, string.Concat("xl/drawings/_rels/drawing", XsltConvert.ToString(drawingId), ".xml.rels"));
        WriteDrawingRelationships(runtime, context, drawingId);
        output.WriteEndElement();
    }
}
