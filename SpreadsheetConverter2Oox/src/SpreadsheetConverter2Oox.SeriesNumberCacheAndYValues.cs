static public partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Writes a c:numCache element for a chart series. It holds a General format code, a point
    /// count taken from numPoints, and then one point-writer call per row node found for the
    /// current node. Each point writer receives count plus primarySeries, and reverseCategories
    /// decides which of the two writers is called. The writers run while c:numCache is still open,
    /// and it is closed only after the last row.
    /// </summary>
    private static void
    wb(
        System.Xml.Xsl.Runtime.XmlQueryRuntime                                                  runtime,
        System.Xml.XPath.XPathNavigator                                                         current,
        System.Xml.XPath.XPathNavigator                                                         checkEmpty,
        System.Xml.XPath.XPathNavigator                                                         japaneseCandle,
        System.Xml.XPath.XPathNavigator                                                         label,
        System.Xml.XPath.XPathNavigator                                                         IsLocalTablePresent,
        System.Xml.XPath.XPathNavigator                                                         styleName,
        System.Xml.XPath.XPathNavigator                                                         number,
        string                                                                                  seriesFrmCache,
        System.Xml.XPath.XPathNavigator                                                         chartType,
        double                                                                                  primarySeries,
        System.Xml.XPath.XPathNavigator                                                         seriesFrom,
        System.Xml.XPath.XPathNavigator                                                         chartDirectory,
        System.Xml.XPath.XPathNavigator                                                         reverseCategories,
        System.Xml.XPath.XPathNavigator                                                         reverseSeries,
        double                                                                                  count,
        System.Xml.XPath.XPathNavigator                                                         numPoints,
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem>                           numSeries,
        System.Xml.XPath.XPathNavigator                                                         lableAttributes
    )
    {
        // Collects the matches of both row lookups before they are sorted and merged.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_0_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // Reused for the result list of each lookup in turn. The second lookup replaces the first
        // list only after the first list's nodes have been cloned into var_0_Seq.
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>
        var_2_iter = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        // Holds the one-item sequence passed to WriteSeriesCachePoint. CreateOrReuse lets each
        // loop pass refill the same object.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_3_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // Every element in this method is written through this one output.
        System.Xml.Xsl.Runtime.XmlQueryOutput
        var_4_anonOutput = runtime.Output;
        // Opens c:numCache and declares all the namespace prefixes on it, before
        // StartElementContentUnchecked ends the attribute part of the start tag.
        var_4_anonOutput.WriteStartElement("c", "numCache", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_4_anonOutput.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        var_4_anonOutput.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        var_4_anonOutput.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        var_4_anonOutput.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        var_4_anonOutput.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        var_4_anonOutput.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        var_4_anonOutput.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        // After this call no more attributes or namespace declarations can be added to c:numCache,
        // and child content begins.
        var_4_anonOutput.StartElementContentUnchecked();
        // The format code is always the fixed text General, whatever the source data looks like.
        var_4_anonOutput.WriteStartElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_4_anonOutput.StartElementContentUnchecked();
        var_4_anonOutput.WriteStringUnchecked("General");
        var_4_anonOutput.WriteEndElementUnchecked("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        // ptCount carries the text of numPoints as it stands, with no conversion, so an empty
        // numPoints gives val="".
        var_4_anonOutput.WriteStartElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_4_anonOutput.WriteStartAttributeUnchecked("val");
        var_4_anonOutput.WriteStringUnchecked(numPoints.Value);
        var_4_anonOutput.WriteEndAttributeUnchecked();
        var_4_anonOutput.StartElementContentUnchecked();
        var_4_anonOutput.WriteEndElementUnchecked("c", "ptCount", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        // Stores count as text inside a node, so the loop can read it back through Value and turn
        // it into a double again. For count 4 and primarySeries 1, each point call receives 5.
        System.Xml.XPath.XPathNavigator
        var_5_V = runtime.TextRtfConstruction((!string.Equals(reverseSeries.Value, (string)("true"))) ? System.Xml.Xsl.Runtime.XsltConvert.ToString(count) : System.Xml.Xsl.Runtime.XsltConvert.ToString(count), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");

        // Starts an empty sequence, or clears a previous one, before the two lookups append to it.
        var_0_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_0_Seq);
        // Key lookup with an empty key value against the current node. Its matches are cloned into
        // var_0_Seq before var_2_iter is reused.
        var_2_iter = LookupRowsKey1(runtime, current, "");
        for (int var_9_countMatch = 0; var_9_countMatch < var_2_iter.Count; var_9_countMatch++)
        {
            var_0_Seq.AddClone(var_2_iter[var_9_countMatch]);
        }

        // Second lookup, appended after the first. Order and duplicates are dealt with by
        // DocOrderDistinct.
        var_2_iter = LookupRowsKey2(runtime, current, "");
        for (int var_9_countMatch = 0; var_9_countMatch < var_2_iter.Count; var_9_countMatch++)
        {
            var_0_Seq.AddClone(var_2_iter[var_9_countMatch]);
        }

        // Sorts the collected nodes into document order and drops duplicates, so a row found by
        // both lookups gets one point. Example: lookup one gives rows A and C, lookup two gives B
        // and C, and the loop sees A, B, C.
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>
        var_12_seq = runtime.DocOrderDistinct(var_0_Seq);
        // One point-writing call per distinct row, in document order. With no rows, c:numCache
        // holds only formatCode and ptCount.
        for (int var_11_enumerator = 0; var_11_enumerator < var_12_seq.Count; var_11_enumerator++)
        {
            System.Xml.XPath.XPathNavigator
            var_13_node = var_12_seq[var_11_enumerator];
            // Exact, case-sensitive compare: only the text "true" selects the single-point writer.
            // "True", "1" or an empty value go to the else branch.
            if (string.Equals(reverseCategories.Value, (string)("true")))
            {
                // The sequence is reset so that it holds only numPoints, and is then passed to WriteSeriesCachePoint
                // as its last argument.
                var_3_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_3_Seq, numPoints);
                // Passes count plus primarySeries, numPoints, the constant 0 and the numPoints
                // sequence. These are the same for every row; only var_13_node changes.
                WriteSeriesCachePoint(runtime, var_13_node, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(var_5_V.Value) + primarySeries, numPoints, 0d, var_3_Seq);
            }
            else
            {
                // Other path: WriteSeriesCachePoints gets the same summed value and the seriesFrom
                // node instead of numPoints.
                WriteSeriesCachePoints(runtime, var_13_node, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(var_5_V.Value) + primarySeries, seriesFrom);
            }
        }

        // Closes c:numCache. This must follow every point, because WriteSeriesCachePoint and WriteSeriesCachePoints write into the same
        // open element.
        var_4_anonOutput.WriteEndElement();
    }

    /// <summary>
    /// Writes c:yVal containing c:numRef and c:f, where the c:f text is a range formula built from
    /// a cell address in the source document. The address is an attribute of the number-th series
    /// node. Its table name is looked up among the tables in content.xml and written out by
    /// WriteUniqueSheetName, and the cell parts are rebuilt through the column and row helpers.
    /// Text produced by the helpers is gathered with runtime captures, so the output target changes
    /// several times before the formula is written.
    /// </summary>
    private static void
    WriteSeriesYValues(
        System.Xml.Xsl.Runtime.XmlQueryRuntime                                                  runtime,
        System.Xml.XPath.XPathNavigator                                                         current,
        System.Xml.XPath.XPathNavigator                                                         japaneseCandle,
        System.Xml.XPath.XPathNavigator                                                         label,
        System.Xml.XPath.XPathNavigator                                                         IsLocalTablePresent,
        System.Xml.XPath.XPathNavigator                                                         styleName,
        System.Xml.XPath.XPathNavigator                                                         number,
        string                                                                                  seriesFrmCache,
        System.Xml.XPath.XPathNavigator                                                         chartType,
        double                                                                                  primarySeries,
        System.Xml.XPath.XPathNavigator                                                         seriesFrom,
        System.Xml.XPath.XPathNavigator                                                         chartDirectory,
        System.Xml.XPath.XPathNavigator                                                         reverseCategories,
        System.Xml.XPath.XPathNavigator                                                         reverseSeries,
        double                                                                                  count,
        System.Xml.XPath.XPathNavigator                                                         numPoints,
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem>                           numSeries,
        System.Xml.XPath.XPathNavigator                                                         lableAttributes
    )
    {
        // Union of both series lookups, cloned in before sorting.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_0_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>
        var_2_iter = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_3_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // Reusable navigator used to read the address attribute of the chosen series node.
        System.Xml.XPath.XPathNavigator
        var_4_parent = default(System.Xml.XPath.XPathNavigator);
        // These four iterators walk the nested child elements of content.xml in the outer scan,
        // which looks for the table named in the address.
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_5_parentEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_6_parent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_7_parentEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_8_parent = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator
        var_10_i = default(System.Xml.XPath.XPathNavigator);
        // Second set of four iterators, for the inner scan that walks the same levels again to
        // compute the matched table's position.
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_11_avtEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_12_avtEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_13_avtEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator
        var_14_avtEnum = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator
        var_15_itemRef = default(System.Xml.XPath.XPathNavigator);
        // Holds the position values that NumberFormat turns into text in the inner scan.
        System.Xml.Xsl.Runtime.XmlQueryItemSequence
        var_16_precedingCount = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.AncestorIterator
        var_17_ancestorChild = default(System.Xml.Xsl.Runtime.AncestorIterator);
        System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator
        var_18_preceding = default(System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator);
        // Builds the formula when the address has no ":". var_26_sc builds the range form.
        System.Xml.Xsl.Runtime.StringConcat
        var_20_sc = new System.Xml.Xsl.Runtime.StringConcat();
        // var_21_Seq to var_25_Seq and var_3_Seq each carry a one-item argument to a column or row
        // helper. Separate sequences keep the start-cell and end-cell arguments apart.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_21_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_22_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_23_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_24_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence
        var_25_Seq = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.StringConcat
        var_26_sc = new System.Xml.Xsl.Runtime.StringConcat();
        // Each StartRtfConstruction replaces this reference and each EndRtfConstruction restores
        // the previous one, so it always points at whichever capture is open.
        System.Xml.Xsl.Runtime.XmlQueryOutput
        var_27_anonOutput = runtime.Output;
        // Opens c:yVal with the checked call and declares the namespace prefixes on it. It is
        // closed at the end with the matching checked WriteEndElement.
        var_27_anonOutput.WriteStartElement("c", "yVal", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        var_27_anonOutput.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        var_27_anonOutput.StartElementContentUnchecked();
        // c:numRef and c:f are opened now, but the text of c:f is written only after the whole
        // formula has been built.
        var_27_anonOutput.WriteStartElementUnchecked("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_27_anonOutput.StartElementContentUnchecked();
        var_27_anonOutput.WriteStartElementUnchecked("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_27_anonOutput.StartElementContentUnchecked();
        // Keeps a reference to the output holding the open c:f before var_27_anonOutput is
        // redirected into captures. The final formula is written through this reference.
        System.Xml.Xsl.Runtime.XmlQueryOutput
        var_28_anonOutput = var_27_anonOutput;
        // Position counter over the merged series nodes. It is incremented before the compare, so
        // the first node is position 1.
        int
        var_30_index = 0;

        // The union of LookupSeriesKey and LookupSeriesKeySecondDefinition in document order, without duplicates. It is searched for the
        // number-th node, counting from 1.
        var_0_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_0_Seq);
        // Lookup with an empty key against the current node. The matches are cloned into
        // var_0_Seq.
        var_2_iter = LookupSeriesKey(runtime, current, "");
        for (int var_34_countMatch = 0; var_34_countMatch < var_2_iter.Count; var_34_countMatch++)
        {
            var_0_Seq.AddClone(var_2_iter[var_34_countMatch]);
        }

        // Second lookup, merged with the first.
        var_2_iter = LookupSeriesKeySecondDefinition(runtime, current, "");
        for (int var_34_countMatch = 0; var_34_countMatch < var_2_iter.Count; var_34_countMatch++)
        {
            var_0_Seq.AddClone(var_2_iter[var_34_countMatch]);
        }

        // Document order without duplicates, so number counts positions in this merged list.
        // Example: the first lookup gives S1 and S3, the second gives S2, and number 2 selects S2.
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>
        var_36_seq = runtime.DocOrderDistinct(var_0_Seq);
        // Stays empty in three cases: no node is at position number, number is not numeric (NaN
        // never equals the index), or the selected node lacks the attribute.
        string
        var_39_value = "";
        for (int var_37_enumerator = 0; var_37_enumerator < var_36_seq.Count; var_37_enumerator++)
        {
            System.Xml.XPath.XPathNavigator
            var_38_node = var_36_seq[var_37_enumerator];
            var_30_index++;
            // Both sides are compared as doubles, so number text "2" or "2.0" matches the second
            // node.
            if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(number.Value) == System.Xml.Xsl.Runtime.XsltConvert.ToDouble(var_30_index))
            {
                var_4_parent = SyncToNavigator(var_4_parent, var_38_node);
                // Reads the address attribute of the selected node, and break stops the scan at
                // the first hit. If the attribute is absent the loop goes on, but later indexes
                // exceed number, so no other node is chosen.
                if (var_4_parent.MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(6)))
                {
                    var_39_value = var_4_parent.Value;
                    break;
                }
            }
        }

        // Turns every "." into "!", so Sheet1.A1:Sheet1.A5 becomes Sheet1!A1:Sheet1!A5. The text
        // is wrapped in a node so later code reads it through Value.
        System.Xml.XPath.XPathNavigator
        var_40_V = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.Translate(var_39_value, ".", "!"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        // Everything before the first "!" is the start table name. For Sheet1!A1:Sheet1!A5 it is
        // Sheet1; for a text without "!" it is empty.
        string
        var_41_startTableName = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(var_40_V.Value, "!");
        // A single quote kept as a value. It is used both to strip quotes from the table name
        // before comparing and to wrap the final table name in the formula.
        System.Xml.XPath.XPathNavigator
        var_42_singleQuote = runtime.TextRtfConstruction("'", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        // Opens a capture. Everything written to var_27_anonOutput until the matching
        // EndRtfConstruction becomes var_49_tableName.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
        // Loads content.xml relative to the stylesheet base. If it is not available, no table is
        // matched and the captured table name stays empty.
        System.Xml.XPath.XPathNavigator
        var_44_d = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        if (var_44_d != null)
        {
            // Descends through nested child elements, each level chosen by an atomized name, to
            // reach the candidate table elements.
            var_5_parentEnum.Create(var_44_d, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (var_5_parentEnum.MoveNext())
            {
                var_6_parent.Create(var_5_parentEnum.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (var_6_parent.MoveNext())
                {
                    var_7_parentEnum.Create(var_6_parent.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (var_7_parentEnum.MoveNext())
                    {
                        var_8_parent.Create(var_7_parentEnum.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (var_8_parent.MoveNext())
                        {
                            var_10_i = SyncToNavigator(var_10_i, var_8_parent.Current);
                            // Elements without the attribute read here are skipped.
                            if (var_10_i.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)))
                            {
                                // Compares against the start table name with its single quotes
                                // deleted, so 'My Sheet' in the address matches an element whose
                                // attribute is My Sheet.
                                if (string.Equals(var_10_i.Value, (string)(System.Xml.Xsl.Runtime.XsltFunctions.Translate(var_41_startTableName, var_42_singleQuote.Value, ""))))
                                {
                                    System.Xml.XPath.XPathNavigator
                                    var_45_table = var_8_parent.Current;
                                    // Sheet name candidate: the characters *, \, /, [, ], :, ' and
                                    // ? are deleted, and the result is cut to its first 31
                                    // characters. Example: 'Q1/Q2 [draft]' becomes Q1Q2 draft.
                                    System.Xml.XPath.XPathNavigator
                                    var_46_sheetName = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.Substring(System.Xml.Xsl.Runtime.XsltFunctions.Translate(var_41_startTableName, "*\\/[]:'?", ""), 1d, 31d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
                                    // A nested text capture; its text is passed to WriteUniqueSheetName as the third
                                    // argument.
                                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
                                    // The inner scan loads content.xml again and walks the same
                                    // levels to find the same table, this time to write its
                                    // position into the nested capture.
                                    System.Xml.XPath.XPathNavigator
                                    var_47_d = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
                                    if (var_47_d != null)
                                    {
                                        var_11_avtEnum.Create(var_47_d, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                                        while (var_11_avtEnum.MoveNext())
                                        {
                                            var_12_avtEnum.Create(var_11_avtEnum.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                                            while (var_12_avtEnum.MoveNext())
                                            {
                                                var_13_avtEnum.Create(var_12_avtEnum.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                                                while (var_13_avtEnum.MoveNext())
                                                {
                                                    var_14_avtEnum.Create(var_13_avtEnum.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                                                    while (var_14_avtEnum.MoveNext())
                                                    {
                                                        var_15_itemRef = SyncToNavigator(var_15_itemRef, var_14_avtEnum.Current);
                                                        if (var_15_itemRef.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)))
                                                        {
                                                            // Same quote-stripped compare as the outer scan. If
                                                            // several elements match, each match adds its
                                                            // position text to the capture.
                                                            if (string.Equals(var_15_itemRef.Value, (string)(System.Xml.Xsl.Runtime.XsltFunctions.Translate(var_41_startTableName, var_42_singleQuote.Value, ""))))
                                                            {
                                                                // Restarts the position list for this match.
                                                                var_16_precedingCount = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(var_16_precedingCount);
                                                                int
                                                                var_48_precedingCountCached = 0;
                                                                // Walks up from the matched element through elements
                                                                // that pass the name filter. Only the first one
                                                                // found is used, because the counter breaks out on
                                                                // the second.
                                                                var_17_ancestorChild.Create(var_14_avtEnum.Current, runtime.GetNameFilter(3), true);
                                                                while (var_17_ancestorChild.MoveNext())
                                                                {
                                                                    var_48_precedingCountCached++;
                                                                    if (var_48_precedingCountCached > 1)
                                                                    {
                                                                        break;
                                                                    }

                                                                    int
                                                                    var_19_precedingIndex = 0;
                                                                    // Counts the preceding siblings that pass the same
                                                                    // filter, and adding 1 gives a 1-based position.
                                                                    // Example: two such siblings before it give 3.
                                                                    var_18_preceding.Create(var_17_ancestorChild.Current, runtime.GetNameFilter(3));
                                                                    while (var_18_preceding.MoveNext())
                                                                    {
                                                                        var_19_precedingIndex = var_19_precedingIndex + 1;
                                                                    }

                                                                    var_16_precedingCount.AddClone(System.Xml.Xsl.Runtime.XmlILStorageConverter.Int32ToAtomicValue(var_19_precedingIndex + 1, 3, runtime));
                                                                }

                                                                // Formats the position list as decimal text with
                                                                // format token 1 and writes it into the nested
                                                                // capture.
                                                                var_27_anonOutput.WriteStringUnchecked(runtime.XsltFunctions.NumberFormat(var_16_precedingCount, "1", 127d, "default", "", 0d));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Ending the nested capture restores var_27_anonOutput to the
                                    // outer capture, so what WriteUniqueSheetName writes goes into
                                    // var_49_tableName. It receives the matched table, the cleaned
                                    // sheet name and the captured position text.
                                    WriteUniqueSheetName(runtime, var_45_table, var_46_sheetName, runtime.TextRtfConstruction(runtime.EndRtfConstruction(out var_27_anonOutput).Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                                }
                            }
                        }
                    }
                }
            }
        }

        // Closes the outer capture and restores var_27_anonOutput to the output holding c:f. The
        // table name is everything WriteUniqueSheetName wrote, or empty when no table matched.
        System.Xml.XPath.XPathNavigator
        var_49_tableName = runtime.EndRtfConstruction(out var_27_anonOutput);
        // Start cell: the text before ":", with any table prefix up to "!" removed. For
        // Sheet1!A1:Sheet1!A5 this gives A1, and for A1:A5 it also gives A1.
        System.Xml.XPath.XPathNavigator
        var_50_StartTableName = runtime.TextRtfConstruction((!((System.Xml.Xsl.Runtime.XsltFunctions.Contains(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(var_40_V.Value, ":"), "!")))) ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(var_40_V.Value, ":") : System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(var_40_V.Value, ":"), "!"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        // End cell: the text after ":", minus its table prefix. When it has no "!", any "." is
        // deleted instead. For Sheet1!A1:Sheet1!A5 this gives A5.
        System.Xml.XPath.XPathNavigator
        var_51_EndTableName = runtime.TextRtfConstruction((!((System.Xml.Xsl.Runtime.XsltFunctions.Contains(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(var_40_V.Value, ":"), "!")))) ? System.Xml.Xsl.Runtime.XsltFunctions.Translate(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(var_40_V.Value, ":"), ".", "") : System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(var_40_V.Value, ":"), "!"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        string
        var_52_V;
        // A ":" marks a range, which gets absolute $column$row parts at both ends. Otherwise the
        // cell part is copied as it stands.
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(var_40_V.Value, ":"))
        {
            // Builds 'table'!$col$row:$col$row piece by piece, appending each captured helper
            // output in order.
            var_26_sc.Clear();
            var_26_sc.Concat(var_42_singleQuote.Value);
            var_26_sc.Concat(var_49_tableName.Value);
            var_26_sc.Concat(var_42_singleQuote.Value);
            var_26_sc.Concat("!$");
            // Capture for the start column letters. It stays empty when the start cell is empty.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
            if (!string.Equals(var_50_StartTableName.Value, (string)("")))
            {
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence
                var_53_reuse = var_21_Seq;
                // WriteAddressColumnNumber writes into a capture. Its text is read as a number, 1 is subtracted, and the
                // result is passed to WriteColumnName. If WriteAddressColumnNumber writes nothing, the text becomes NaN minus 1.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
                // Passes the start cell as a one-item sequence to WriteAddressColumnNumber.
                var_22_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_22_Seq, var_50_StartTableName);
                WriteAddressColumnNumber(runtime, var_22_Seq, "");
                var_21_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_53_reuse, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out var_27_anonOutput).Value) - 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                WriteColumnName(runtime, var_21_Seq);
            }

            // Appends the start column letters and the $ before the start row.
            var_26_sc.Concat(runtime.EndRtfConstruction(out var_27_anonOutput).Value);
            var_26_sc.Concat("$");
            // Capture for the start row.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
            // The second part of the start cell comes from WriteAddressRow, which works on the same start cell
            // text.
            if (!string.Equals(var_50_StartTableName.Value, (string)("")))
            {
                var_23_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_23_Seq, var_50_StartTableName);
                WriteAddressRow(runtime, var_23_Seq);
            }

            // Appends the start row and the ":$" that begins the end cell.
            var_26_sc.Concat(runtime.EndRtfConstruction(out var_27_anonOutput).Value);
            var_26_sc.Concat(":$");
            // Capture for the end column letters. It stays empty if the end cell is empty.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
            // The end cell goes through the same my, minus 1, WriteColumnName, then WriteAddressRow steps as the start cell.
            // Keep the two halves in step when changing one of them.
            if (!string.Equals(var_51_EndTableName.Value, (string)("")))
            {
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence
                var_54_reuse = var_24_Seq;
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
                var_25_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_25_Seq, var_51_EndTableName);
                WriteAddressColumnNumber(runtime, var_25_Seq, "");
                var_24_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_54_reuse, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out var_27_anonOutput).Value) - 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                WriteColumnName(runtime, var_24_Seq);
            }

            // Appends the end column letters and the $ before the end row.
            var_26_sc.Concat(runtime.EndRtfConstruction(out var_27_anonOutput).Value);
            var_26_sc.Concat("$");
            // Capture for the end row, produced by WriteAddressRow on the end cell.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out var_27_anonOutput);
            if (!string.Equals(var_51_EndTableName.Value, (string)("")))
            {
                var_3_Seq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(var_3_Seq, var_51_EndTableName);
                WriteAddressRow(runtime, var_3_Seq);
            }

            var_26_sc.Concat(runtime.EndRtfConstruction(out var_27_anonOutput).Value);
            // Example: table name Sheet1 and helper outputs A, 1, A, 5 give 'Sheet1'!$A$1:$A$5.
            var_52_V = var_26_sc.GetResult();
        }
        else
        {
            // Single-cell form: the quoted table name, "!", and the text after the first "!",
            // without $ signs. Example: Sheet1!B3 with table name Sheet1 gives 'Sheet1'!B3, and an
            // empty address gives ''!.
            var_20_sc.Clear();
            var_20_sc.Concat(var_42_singleQuote.Value);
            var_20_sc.Concat(var_49_tableName.Value);
            var_20_sc.Concat(var_42_singleQuote.Value);
            var_20_sc.Concat("!");
            var_20_sc.Concat(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(var_40_V.Value, "!"));
            var_52_V = var_20_sc.GetResult();
        }

        // Written through var_28_anonOutput, the reference taken before any capture, so the
        // formula lands inside c:f.
        var_28_anonOutput.WriteStringUnchecked(var_52_V);
        // Every capture has been ended by now, so var_27_anonOutput again refers to the output
        // holding c:f. c:f and c:numRef are closed with unchecked calls, matching how they were
        // opened.
        var_27_anonOutput.WriteEndElementUnchecked("c", "f", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        var_27_anonOutput.WriteEndElementUnchecked("c", "numRef", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        // Closes c:yVal with the checked call that matches its checked opening.
        var_27_anonOutput.WriteEndElement();
    }
}
