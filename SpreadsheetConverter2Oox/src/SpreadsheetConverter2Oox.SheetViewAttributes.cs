public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Writes the sheet-view attributes (showRowColHeaders, zoomScale, activeTab, view) on the
    /// current element, then hands on to WriteSheetPane with the same arguments reordered.
    /// </summary>
    private static void WriteSheetViewAttributes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator pageBreakView, System.Xml.XPath.XPathNavigator ActiveTableNumber, System.Xml.XPath.XPathNavigator ActiveTable, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator MergeCell, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetId) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence activeTableNumberSequence = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // When the settings source is unavailable, neither showRowColHeaders nor zoomScale is
        // written, but activeTab and view below still are.
        System.Xml.XPath.XPathNavigator settings = runtime.ExternalContext.GetDataSource("settings.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
        if (settings != null) {
            string showHeaders;
            // A missing HasColumnRowHeaders item counts as "true", so headers stay shown unless
            // the settings explicitly turn them off.
            if (CollectConfigItems(runtime, settings, "HasColumnRowHeaders").Count == 0) {
                showHeaders = "true";
            }
            else {
                showHeaders = FirstConfigValue(runtime, settings, "HasColumnRowHeaders");
            }
            // The value is wrapped as a text tree and its string is read back. Only the exact
            // string "false" writes showRowColHeaders="0"; any other value, including empty,
            // writes nothing.
            if (string.Equals(runtime.TextRtfConstruction(showHeaders, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl").Value, "false")) {
                output.WriteStartAttributeLocalName("showRowColHeaders");
                output.WriteStringUnchecked("0");
                output.WriteEndAttribute();
            }
            string zoom;
            // Normal view ("false" or empty) uses ZoomValue, or 100 if it is absent. Any other
            // pageBreakView value prefers PageViewZoomValue, falls back to ZoomValue, and then to
            // 100. For example, with "true", no PageViewZoomValue and a ZoomValue of 75, the
            // result is zoomScale="75".
            if (string.Equals(pageBreakView.Value, "false") || string.Equals(pageBreakView.Value, "")) {
                if (CollectConfigItems(runtime, settings, "ZoomValue").Count == 0) {
                    zoom = "100";
                }
                else {
                    zoom = FirstConfigValue(runtime, settings, "ZoomValue");
                }
            }
            else {
                if (CollectConfigItems(runtime, settings, "PageViewZoomValue").Count == 0) {
                    if (CollectConfigItems(runtime, settings, "ZoomValue").Count == 0) {
                        zoom = "100";
                    }
                    else {
                        zoom = FirstConfigValue(runtime, settings, "ZoomValue");
                    }
                }
                else {
                    zoom = FirstConfigValue(runtime, settings, "PageViewZoomValue");
                }
            }
            System.Xml.XPath.XPathNavigator zoomScale = runtime.TextRtfConstruction(zoom, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
            // The zoom string can only be empty when the first matching config item has an empty
            // value; in that case the attribute is left out.
            if (!string.Equals(zoomScale.Value, "")) {
                output.WriteStartAttributeLocalName("zoomScale");
                output.WriteStringUnchecked(zoomScale.Value);
                output.WriteEndAttribute();
            }
        }
        System.Xml.Xsl.Runtime.XsltLibrary functions = runtime.XsltFunctions;
        double equalOperator = 0d;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> sheetIdItems = sheetId;
        // The sequence is created or reused so that ActiveTableNumber can be compared as a node
        // sequence against the sheetId item list.
        activeTableNumberSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(activeTableNumberSequence, ActiveTableNumber);
        // This is an XPath general comparison: it is true when any sheetId item equals any node in
        // the active-table sequence. An empty sequence on either side gives false, so no activeTab
        // is written.
        if (functions.EqualityOperator(equalOperator, sheetIdItems, activeTableNumberSequence)) {
            output.WriteStartAttributeLocalName("activeTab");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // Only the exact value "true" sets the page-break preview, while other non-"false",
        // non-empty values still choose the page-view zoom above.
        if (string.Equals(pageBreakView.Value, "true")) {
            output.WriteStartAttributeLocalName("view");
            output.WriteStringUnchecked("pageBreakPreview");
            output.WriteEndAttribute();
        }
        WriteSheetPane(runtime, sheetId, MergeCell, MergeCellStyle, strSheetName, ActiveTable, ActiveTableNumber, pageBreakView);
    }

    /// <summary>
    /// Items are gathered from both lookup helpers, then put into document order with duplicates
    /// removed, so a node found by both lookups counts once.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> CollectConfigItems(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator settings, string name) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence items = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
        foreach (System.Xml.XPath.XPathNavigator item in FindConfigItemsByName(runtime, settings, name)) {
            // AddClone stores a copy of the navigator's position, so later moves of the enumerated
            // navigator do not change the collected items.
            items.AddClone(item);
        }
        foreach (System.Xml.XPath.XPathNavigator item in FindConfigItemsByNameSecondDefinition(runtime, settings, name)) {
            items.AddClone(item);
        }
        return runtime.DocOrderDistinct(items);
    }

    /// <summary>
    /// The lookup runs again on each call. It returns "" when nothing matches, but callers check
    /// the count first, so "" normally comes from a genuinely empty value.
    /// </summary>
    private static string FirstConfigValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator settings, string name) {
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> items = CollectConfigItems(runtime, settings, name);
        return items.Count == 0 ? "" : items[0].Value;
    }
}
