public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes the data-label text properties for one series. Phase one styles a single point
    /// through WriteStyledDataPoints or WriteRingDataPoints, picked by chart type and category order. Phase two buffers a c:txPr block
    /// into a result tree fragment and passes it to WriteSeriesDataLabelsElement. The phase-one calls run before
    /// StartRtfConstruction, so their output goes to the caller's writer and not into the fragment.
    /// </summary>
    private static void WriteSeriesDataLabels(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator number, string seriesFrmCache, System.Xml.XPath.XPathNavigator chartType, double primarySeries, System.Xml.XPath.XPathNavigator seriesFrom, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator reverseSeries, double count, System.Xml.XPath.XPathNavigator numPoints, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries) {
        // _output starts as the caller's writer. It is swapped for a buffer writer by
        // StartRtfConstruction and swapped back by EndRtfConstruction. The phase-one callees take
        // runtime and not _output, so they do not use this local.
        System.Xml.Xsl.Runtime.XmlQueryOutput _output = runtime.Output;
        // A ring chart ignores number and reverseCategories: only the first series in document
        // order is styled, with 1 as the last argument to WriteRingDataPoints. If there are no series, WriteRingDataPoints is never
        // called.
        if (string.Equals(chartType.Value, "chart:ring")) {
            // The series come from two sources, LookupSeriesKey and LookupSeriesKeySecondDefinition, merged here. DocOrderDistinct below
            // sorts them and drops nodes that both sources return, so a series reachable both ways
            // is counted once.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence seriesNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            // The lookups start from _node. AddClone stores a copy of each navigator, so the
            // lookup may move its own navigator on to the next result without changing what was
            // stored.
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKey(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKeySecondDefinition(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            // seen counts the distinct series in document order. The body runs for the first one,
            // and the loop exits as soon as a second one is reached, so at most one
            // WriteRingDataPoints call is made.
            int seen = 0;
            foreach (System.Xml.XPath.XPathNavigator seriesNode in runtime.DocOrderDistinct(seriesNodes)) {
                ++seen;
                if (seen > 1) {
                    break;
                }
                // Each WriteRingDataPoints, WriteStyledDataPoints or WriteRingDataPoints-like call builds a fresh text fragment holding
                // chartDirectory's string value, so the callee gets a value and not the navigator.
                WriteRingDataPoints(runtime, seriesNode, numPoints, number, 0d, runtime.TextRtfConstruction(chartDirectory.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), 1d);
            }
        } else if (string.Equals(reverseCategories.Value, "true")) {
            // selectedPoints collects the chosen point across all series. Only one position can
            // equal number, so it ends with zero or one point.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence selectedPoints = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence seriesNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            // Same two-source merge as in the ring branch. The position count below depends on
            // DocOrderDistinct having sorted the merged series and removed duplicates.
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKey(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKeySecondDefinition(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            int position = 0;
            // Positions are 1-based, as in XPath. number is converted to double, so a non-numeric
            // value becomes NaN. NaN never equals a position, so in that case no series matches
            // and WriteStyledDataPoints is not called.
            foreach (System.Xml.XPath.XPathNavigator seriesNode in runtime.DocOrderDistinct(seriesNodes)) {
                // position follows the distinct series in document order. With three series and
                // number "2", only the second series gets past the check below.
                ++position;
                if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(number.Value) != System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position)) {
                    continue;
                }
                // The matching child elements are buffered first so that points.Count is known
                // before the position loop. The loop needs that count to recognise the last point.
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence points = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
                System.Xml.Xsl.Runtime.ElementContentIterator pointIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // The iterator is a struct, so it starts as default and is set up by Create.
                // Create selects the series' child elements that match the given atomized name and
                // namespace pair.
                pointIterator.Create(seriesNode, runtime.GetAtomizedName(229), runtime.GetAtomizedName(6));
                while (pointIterator.MoveNext()) {
                    points.AddClone(pointIterator.Current);
                }
                int pointPosition = 0;
                // Only the point whose 1-based position equals the count is kept, which is the
                // last matching child. With 4 points, pointPosition reaches 4 on the fourth pass
                // and 4 == 4 selects it. A series with no such children adds nothing.
                foreach (System.Xml.XPath.XPathNavigator point in points) {
                    ++pointPosition;
                    if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(pointPosition) == System.Xml.Xsl.Runtime.XsltConvert.ToDouble(points.Count)) {
                        selectedPoints.AddClone(point);
                    }
                }
            }
            // DocOrderDistinct runs even though there is at most one point, so the call count
            // stays zero or one. The fourth argument here is the literal "true", where the other
            // branch passes "".
            foreach (System.Xml.XPath.XPathNavigator point in runtime.DocOrderDistinct(selectedPoints)) {
                WriteStyledDataPoints(runtime, point, styleName, "true", 0d, runtime.TextRtfConstruction(chartDirectory.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
            }
        } else {
            // This branch mirrors the reverseCategories branch but keeps the first matching child
            // of the selected series instead of the last.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence selectedPoints = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence seriesNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKey(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            foreach (System.Xml.XPath.XPathNavigator seriesNode in LookupSeriesKeySecondDefinition(runtime, _node, "")) {
                seriesNodes.AddClone(seriesNode);
            }
            int position = 0;
            // As above, a non-numeric number never equals a position, and then no point is
            // selected.
            foreach (System.Xml.XPath.XPathNavigator seriesNode in runtime.DocOrderDistinct(seriesNodes)) {
                ++position;
                if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(number.Value) != System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position)) {
                    continue;
                }
                // A new iterator is created for each series that passes the position check. Only
                // that series' own children are examined.
                System.Xml.Xsl.Runtime.ElementContentIterator pointIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                pointIterator.Create(seriesNode, runtime.GetAtomizedName(229), runtime.GetAtomizedName(6));
                // MoveNext is called once, so only the first matching child is taken. For number
                // "1", this is the first point of the first distinct series. A series with no
                // matching child adds nothing, and WriteStyledDataPoints is then not called.
                if (pointIterator.MoveNext()) {
                    selectedPoints.AddClone(pointIterator.Current);
                }
            }
            foreach (System.Xml.XPath.XPathNavigator point in runtime.DocOrderDistinct(selectedPoints)) {
                // This call differs from the reverse-categories call only in the fourth argument,
                // which is the empty string here.
                WriteStyledDataPoints(runtime, point, styleName, "", 0d, runtime.TextRtfConstruction(chartDirectory.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
            }
        }
        // From here until EndRtfConstruction, _output is redirected to a buffer. Everything
        // written below becomes the fragment handed to WriteSeriesDataLabelsElement, and the caller's writer is restored
        // afterwards.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out _output);
        // An empty label skips the whole block. WriteSeriesDataLabelsElement then receives an empty fragment and still runs.
        if (!string.Equals(label.Value, "")) {
            // Every style node written below comes from this merged set. The four style lookups
            // are all keyed by styleName's string value and resolved from _node. DocOrderDistinct
            // removes any node found by more than one of them.
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
            // The key is read once and shared by all four lookups, so they all search for the same
            // name.
            string styleKey = styleName.Value;
            foreach (System.Xml.XPath.XPathNavigator styleNode in FindStylesByName(runtime, _node, styleKey)) {
                styleNodes.AddClone(styleNode);
            }
            foreach (System.Xml.XPath.XPathNavigator styleNode in FindStylesByNameSecondDefinition(runtime, _node, styleKey)) {
                styleNodes.AddClone(styleNode);
            }
            foreach (System.Xml.XPath.XPathNavigator styleNode in FindStylesByNameThirdDefinition(runtime, _node, styleKey)) {
                styleNodes.AddClone(styleNode);
            }
            foreach (System.Xml.XPath.XPathNavigator styleNode in LookupStyleKey4(runtime, _node, styleKey)) {
                styleNodes.AddClone(styleNode);
            }
            // If no style matches styleKey, this loop has no iterations and the fragment stays
            // empty. If several distinct styles match, each one produces its own label calls and
            // its own c:txPr block.
            foreach (System.Xml.XPath.XPathNavigator styleNode in runtime.DocOrderDistinct(styleNodes)) {
                System.Xml.Xsl.Runtime.ElementContentIterator labelIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // For each matching child of the style, the style of its parent is resolved first
                // and aaq is applied to it. Then WriteSeriesLabelSwitches receives the child and the parent's style
                // attribute.
                labelIterator.Create(styleNode, runtime.GetAtomizedName(217), runtime.GetAtomizedName(15));
                while (labelIterator.MoveNext()) {
                    // The clone is moved to the parent so that the iterator's current navigator
                    // stays on the child. Moving the current navigator itself would break the
                    // iterator's MoveNext.
                    System.Xml.XPath.XPathNavigator labelOwner = labelIterator.Current.Clone();
                    // MoveToParent fails only when the node has no parent. In that case aaq is
                    // skipped, but WriteSeriesLabelSwitches is still called for this child.
                    if (labelOwner.MoveToParent()) {
                        System.Xml.Xsl.Runtime.XmlQueryNodeSequence ownerStyles = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
                        // A second clone is moved onto the attribute so that labelOwner stays on
                        // the parent element. labelOwner is the context node for the four lookups
                        // below.
                        System.Xml.XPath.XPathNavigator ownerStyleAttribute = labelOwner.Clone();
                        // Without the style attribute, ownerStyles stays empty and aaq is not
                        // called for this child.
                        if (ownerStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
                            string ownerStyleKey = ownerStyleAttribute.Value;
                            foreach (System.Xml.XPath.XPathNavigator ownerStyle in FindStylesByName(runtime, labelOwner, ownerStyleKey)) {
                                ownerStyles.AddClone(ownerStyle);
                            }
                            foreach (System.Xml.XPath.XPathNavigator ownerStyle in FindStylesByNameSecondDefinition(runtime, labelOwner, ownerStyleKey)) {
                                ownerStyles.AddClone(ownerStyle);
                            }
                            foreach (System.Xml.XPath.XPathNavigator ownerStyle in FindStylesByNameThirdDefinition(runtime, labelOwner, ownerStyleKey)) {
                                ownerStyles.AddClone(ownerStyle);
                            }
                            foreach (System.Xml.XPath.XPathNavigator ownerStyle in LookupStyleKey4(runtime, labelOwner, ownerStyleKey)) {
                                ownerStyles.AddClone(ownerStyle);
                            }
                        }
                        // Only the first distinct owner style in document order reaches aaq. The
                        // loop exits on the second item, so any further matches from the four
                        // lookups are ignored.
                        int seen = 0;
                        foreach (System.Xml.XPath.XPathNavigator ownerStyle in runtime.DocOrderDistinct(ownerStyles)) {
                            ++seen;
                            if (seen > 1) {
                                break;
                            }
                            aaq(runtime, ownerStyle, 0d);
                        }
                    }
                    System.Xml.XPath.XPathNavigator labelNode = labelIterator.Current;
                    System.Xml.Xsl.Runtime.XmlQueryNodeSequence labelStyleAttributes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
                    // The parent is located again here instead of reusing labelOwner. The same
                    // style attribute is read twice: first as a string key for the lookups, then
                    // as a node for the callee.
                    System.Xml.XPath.XPathNavigator labelParent = labelIterator.Current.Clone();
                    if (labelParent.MoveToParent()) {
                        System.Xml.XPath.XPathNavigator labelStyleAttribute = labelParent.Clone();
                        if (labelStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
                            // labelStyleAttributes holds zero or one attribute node. When the
                            // parent has no style attribute, the callee receives an empty sequence
                            // rather than null.
                            labelStyleAttributes.AddClone(labelStyleAttribute);
                        }
                    }
                    // This call runs while output is being buffered, so whatever it writes becomes
                    // part of the fragment. It receives the shared parameters in this method's own
                    // order, while WriteSeriesDataLabelsElement at the end receives them reversed
                    // after the fragment.
                    WriteSeriesLabelSwitches(runtime, labelNode, labelStyleAttributes, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries);
                }
                // The c:txPr block is written once per distinct style node, after all of that
                // style's label children have been handled. It is opened with the checked writer
                // and closed by the unchecked WriteEndElement at the end of this block.
                _output.WriteStartElement("c", "txPr", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                // These namespace declarations are written on c:txPr before
                // StartElementContentUnchecked is called below. After that call, no further
                // attributes or declarations can be added to c:txPr.
                _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                _output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                _output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                _output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                _output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                _output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                _output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                _output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                _output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                _output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                _output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                _output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                _output.StartElementContentUnchecked();
                // a:bodyPr always gets the constant values rot "0" and vert "horz" and has no
                // content. Starting element content and then closing the element writes it as an
                // empty element.
                _output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.WriteStartAttributeUnchecked("rot");
                _output.WriteStringUnchecked("0");
                _output.WriteEndAttributeUnchecked();
                _output.WriteStartAttributeUnchecked("vert");
                _output.WriteStringUnchecked("horz");
                _output.WriteEndAttributeUnchecked();
                _output.StartElementContentUnchecked();
                _output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // a:lstStyle is written empty. It is opened and closed with nothing between.
                _output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.StartElementContentUnchecked();
                _output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.StartElementContentUnchecked();
                // a:pPr is left open while a:defRPr is written inside it, and it is closed only
                // after defRPr ends.
                _output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // defRPr is opened with the checked writer, so WriteRunFontAttributes can add attributes to it before
                // any child content. Its attributes come from the matching property children of
                // the same style node.
                _output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                System.Xml.Xsl.Runtime.ElementContentIterator propertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
                // The iteration starts from styleNode, the outer loop's style, and not from a
                // label child. Each matching property child gets its own WriteRunFontAttributes
                // call into the open defRPr. If the style has no such children, defRPr is written
                // with no attributes.
                propertiesIterator.Create(styleNode, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                while (propertiesIterator.MoveNext()) {
                    WriteRunFontAttributes(runtime, propertiesIterator.Current);
                }
                // This closes a:defRPr, which was opened with the checked WriteStartElement. The
                // checked start and end calls must stay paired for the writer to track the element
                // correctly.
                _output.WriteEndElement();
                _output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // a:endParaRPr always carries a constant lang value. Nothing read from the source
                // document changes it.
                _output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.WriteStartAttributeUnchecked("lang");
                _output.WriteStringUnchecked("pl-PL");
                _output.WriteEndAttributeUnchecked();
                _output.StartElementContentUnchecked();
                _output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                _output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // This closes c:txPr. It must come after a:p is closed so that the buffered
                // fragment stays well nested.
                _output.WriteEndElement();
            }
        }
        // WriteSeriesDataLabelsElement receives the fragment even when it is empty. Its arguments follow an order different
        // from vk's own parameter list.
        WriteSeriesDataLabelsElement(runtime, _node, runtime.EndRtfConstruction(out _output), numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, styleName, IsLocalTablePresent, label);
    }
    
    /// <summary>
    /// InvokeCategoriesTemplate, InvokeValuesTemplate, InvokeXValuesTemplate, InvokeYValuesTemplate and InvokeCachedYValuesTemplate are thin adapters. Each reorders the shared label parameters into the
    /// order its chart-type routine expects. japaneseCandle and lableAttributes move from the end
    /// of the list to second and last place. Keep each call in step with its callee's signature.
    /// </summary>
    private static void InvokeCategoriesTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator lableAttributes, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator seriesFrom, double primarySeries, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache, System.Xml.XPath.XPathNavigator number, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator japaneseCandle) {
        // The whole parameter list after _node is passed in exactly reversed order.
        // lableAttributes, the first here, becomes the callee's last, and japaneseCandle, the last
        // here, becomes its first after _node. Likewise label moves to second place and numSeries
        // to second to last.
        WriteSeriesCategories(runtime, _node, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    
    /// <summary>
    /// This adapter applies the same full reversal of the parameters after _node and forwards them
    /// to WriteSeriesColumnValues. Its parameter list must stay identical to the other adapters'
    /// lists.
    /// </summary>
    private static void InvokeValuesTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator lableAttributes, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator seriesFrom, double primarySeries, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache, System.Xml.XPath.XPathNavigator number, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator japaneseCandle) {
        WriteSeriesColumnValues(runtime, _node, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    
    /// <summary>
    /// This adapter applies the same reversal and forwards the parameters to WriteSeriesXValues. If
    /// a parameter is added, it must take the mirrored slot in the call so the order stays fully
    /// reversed.
    /// </summary>
    private static void InvokeXValuesTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator lableAttributes, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator seriesFrom, double primarySeries, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache, System.Xml.XPath.XPathNavigator number, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator japaneseCandle) {
        WriteSeriesXValues(runtime, _node, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    
    /// <summary>
    /// This adapter applies the same reversal and forwards the parameters to WriteSeriesYValues.
    /// Apart from the callee, the call is identical to those in the other adapters.
    /// </summary>
    private static void InvokeYValuesTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator lableAttributes, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator seriesFrom, double primarySeries, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache, System.Xml.XPath.XPathNavigator number, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator japaneseCandle) {
        WriteSeriesYValues(runtime, _node, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
    
    /// <summary>
    /// This adapter applies the same reversal and forwards the parameters to
    /// WriteCachedSeriesYValues. seriesFrmCache stays a string and primarySeries and count stay
    /// doubles, so the callee's parameters in those reversed slots must have the same types.
    /// </summary>
    private static void InvokeCachedYValuesTemplate(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator _node, System.Xml.XPath.XPathNavigator lableAttributes, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator seriesFrom, double primarySeries, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache, System.Xml.XPath.XPathNavigator number, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator IsLocalTablePresent, System.Xml.XPath.XPathNavigator label, System.Xml.XPath.XPathNavigator japaneseCandle) {
        WriteCachedSeriesYValues(runtime, _node, japaneseCandle, label, IsLocalTablePresent, styleName, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries, lableAttributes);
    }
}
