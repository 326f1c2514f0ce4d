public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes one c:chart element for the chart element in context. Its children come in this
    /// order: title or autoTitleDeleted, view3D, plotArea, legend, dispBlanksAs. That is the
    /// sequence the DrawingML chart schema requires, so moving any of these calls produces a part
    /// that schema-checking consumers reject.
    /// </summary>
    private static void WriteChart(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator chartDirectory) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryRuntime runLocal = runtime;
        System.Xml.XPath.XPathNavigator pathLocal = default(System.Xml.XPath.XPathNavigator);
        pathLocal = SyncToNavigator(pathLocal, context);
        // Keeps only the text before "cm", so "12.5cm" gives "12.5". substring-before returns the
        // empty string when "cm" is absent or the attribute is missing, so a size in any other
        // unit arrives downstream as "" and converts to NaN. This value becomes chartWidth in
        // WritePlotArea.
        System.Xml.XPath.XPathNavigator vrfCount0 = runLocal.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((pathLocal.MoveToAttribute(runtime.GetAtomizedName(177), runtime.GetAtomizedName(111))? pathLocal.Value: ""), "cm"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        System.Xml.Xsl.Runtime.XmlQueryRuntime runLocal0 = runtime;
        System.Xml.XPath.XPathNavigator pathLocal0 = default(System.Xml.XPath.XPathNavigator);
        pathLocal0 = SyncToNavigator(pathLocal0, context);
        // Same extraction for a second attribute. It becomes chartHeight in WritePlotArea, so
        // every ratio computed against it follows the same "cm" rule.
        System.Xml.XPath.XPathNavigator vrfCount1 = runLocal0.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((pathLocal0.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111))? pathLocal0.Value: ""), "cm"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        // The prefixes are declared on c:chart itself, before any attribute or child. Declarations
        // cannot be added once element content has started.
        output.WriteStartElement("c", "chart", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        System.Xml.Xsl.Runtime.ElementContentIterator iterText0 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        // Only checks whether a matching child exists; the loop below consumes the same children.
        iterText0.Create(context, runtime.GetAtomizedName(216), runtime.GetAtomizedName(6));
        // When such a child exists, nothing is written here; the title comes from the loop below.
        if (iterText0.MoveNext()) {
            
        }
        else {
            // Without that child the chart gets autoTitleDeleted val="1". It has to precede view3D
            // and plotArea to keep the schema order.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("c", "autoTitleDeleted", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("c", "autoTitleDeleted", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        }
        System.Xml.Xsl.Runtime.ElementContentIterator iterText1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        // A second iterator restarts over the same children, because the one above has already
        // been advanced. Every matching child produces its own title call, so duplicate children
        // give duplicate titles.
        iterText1.Create(context, runtime.GetAtomizedName(216), runtime.GetAtomizedName(6));
        while (true) {
            if (!iterText1.MoveNext()) {
                break;
            }
            WriteChartTitle(runtime, iterText1.Current, vrfCount0, vrfCount1, chartDirectory);
        }
        WriteView3D(runtime, context);
        WritePlotArea(runtime, context, vrfCount0, vrfCount1, chartDirectory);
        WriteChartLegend(runtime, context, vrfCount0, vrfCount1, chartDirectory);
        // Always the last child, because dispBlanksAs follows legend in the schema sequence.
        WriteDisplayBlanksAs(runtime);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes one c:plotArea for each matching child of the context. Each holds an empty layout,
    /// the primary chart type group, at most one extra group (a bar group or a secondary group),
    /// and then the axes. With no matching child nothing at all is written. chartWidth and
    /// chartHeight are the "cm"-stripped sizes from WriteChart, still as text.
    /// </summary>
    private static void WritePlotArea(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator chartWidth, System.Xml.XPath.XPathNavigator chartHeight, System.Xml.XPath.XPathNavigator chartDirectory) {
        System.Xml.XPath.XPathNavigator pathLocal = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterText0 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator pathLocal0 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seqParam0 = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqParam1 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal0 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal1 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal2 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal3 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal4 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        int iLocal0 = 0;
        int iCount0 = 0;
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> navLocal0 = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> navLocal1 = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Xml.XPath.XPathNavigator pathLocal1 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal2 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal3 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal4 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal5 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal6 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal7 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal8 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal9 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal10 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryRuntime runLocal1 = runtime;
        pathLocal = SyncToNavigator(pathLocal, context);
        // Compared below with "chart:scatter" and passed on to the axes writer. It is empty when
        // the attribute is missing, which matches none of the tests.
        System.Xml.XPath.XPathNavigator vrfCount0 = runLocal1.TextRtfConstruction((pathLocal.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6))? pathLocal.Value: ""), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        iterText0.Create(context, runtime.GetAtomizedName(219), runtime.GetAtomizedName(6));
        while (true) {
            if (!iterText0.MoveNext()) {
                break;
            }
            output.WriteStartElement("c", "plotArea", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.StartElementContentUnchecked();
            // The empty c:layout has to come before the chart type groups in schema order.
            output.WriteStartElementUnchecked("c", "layout", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("c", "layout", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            pathLocal0 = SyncToNavigator(pathLocal0, iterText0.Current);
            // The type groups are built from the parent of the plot area node. When there is no
            // parent, no primary group is written, but the rest of the plot area still is.
            if (pathLocal0.MoveToParent()) {
                seqParam0 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seqParam0, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("primary", 1, runtime))));
                WriteChartTypeGroup(runtime, pathLocal0, chartDirectory, seqParam0);
            }
            bool barWritten = false;
            // A scatter chart with at least one series marked "chart:bar" gets an extra barChart
            // group. Because barWritten then stays true, all secondary-axis handling below is
            // skipped for this plot area.
            if (string.Equals(vrfCount0.Value, "chart:scatter")) {
                // Series from both key lookups are merged and passed through DocOrderDistinct, so
                // a series found by both lookups appears once and the list is in document order.
                // Every later scan rebuilds the list the same way and relies on that.
                seqLocal0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal0);
                navLocal0 = LookupSeriesKey(runtime, iterText0.Current, "");
                iLocal0 = -1;
                while (true) {
                    iLocal0 = (iLocal0 + 1);
                    if (iLocal0 >= navLocal0.Count) {
                        break;
                    }
                    seqLocal0.AddClone(navLocal0[iLocal0]);
                }
                navLocal0 = LookupSeriesKeySecondDefinition(runtime, iterText0.Current, "");
                iLocal0 = -1;
                while (true) {
                    iLocal0 = (iLocal0 + 1);
                    if (iLocal0 >= navLocal0.Count) {
                        break;
                    }
                    seqLocal0.AddClone(navLocal0[iLocal0]);
                }
                navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal0)));
                iCount0 = -1;
                while (true) {
                    iCount0 = (iCount0 + 1);
                    if (iCount0 >= navLocal1.Count) {
                        break;
                    }
                    pathLocal1 = SyncToNavigator(pathLocal1, navLocal1[iCount0]);
                    // Stops at the first bar series, since one is enough to add the group.
                    if ((pathLocal1.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(pathLocal1.Value, "chart:bar"))) {
                        barWritten = true;
                        break;
                    }
                }
                if (barWritten) {
                    pathLocal2 = SyncToNavigator(pathLocal2, iterText0.Current);
                    if (pathLocal2.MoveToParent()) {
                        // Grouping is fixed at "standard". The body is written from the parent
                        // node, with "chart-class" as the final argument.
                        output.WriteStartElement("c", "barChart", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                        output.StartElementContentUnchecked();
                        output.WriteStartElementUnchecked("c", "grouping", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                        output.WriteStartAttributeUnchecked("val");
                        output.WriteStringUnchecked("standard");
                        output.WriteEndAttributeUnchecked();
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked("c", "grouping", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                        WriteChartTypeGroupBody(runtime, pathLocal2, chartDirectory, "chart-class");
                        output.WriteEndElement();
                    }
                }
            }
            // Reached by every non-scatter chart and by scatter charts that have no bar series.
            if (!barWritten) {
                seqLocal1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal1);
                navLocal0 = LookupSeriesKey(runtime, iterText0.Current, "");
                iLocal0 = -1;
                while (true) {
                    iLocal0 = (iLocal0 + 1);
                    if (iLocal0 >= navLocal0.Count) {
                        break;
                    }
                    seqLocal1.AddClone(navLocal0[iLocal0]);
                }
                navLocal0 = LookupSeriesKeySecondDefinition(runtime, iterText0.Current, "");
                iLocal0 = -1;
                while (true) {
                    iLocal0 = (iLocal0 + 1);
                    if (iLocal0 >= navLocal0.Count) {
                        break;
                    }
                    seqLocal1.AddClone(navLocal0[iLocal0]);
                }
                navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal1)));
                bool hasSecondary = false;
                iCount0 = -1;
                while (true) {
                    iCount0 = (iCount0 + 1);
                    if (iCount0 >= navLocal1.Count) {
                        break;
                    }
                    pathLocal3 = SyncToNavigator(pathLocal3, navLocal1[iCount0]);
                    // hasSecondary means at least one series has the axis attribute equal to
                    // "secondary-y".
                    if ((pathLocal3.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6)) && string.Equals(pathLocal3.Value, "secondary-y"))) {
                        hasSecondary = true;
                        break;
                    }
                }
                bool addSecondary = false;
                if (hasSecondary) {
                    seqLocal2 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal2);
                    navLocal0 = LookupSeriesKey(runtime, iterText0.Current, "");
                    iLocal0 = -1;
                    while (true) {
                        iLocal0 = (iLocal0 + 1);
                        if (iLocal0 >= navLocal0.Count) {
                            break;
                        }
                        seqLocal2.AddClone(navLocal0[iLocal0]);
                    }
                    navLocal0 = LookupSeriesKeySecondDefinition(runtime, iterText0.Current, "");
                    iLocal0 = -1;
                    while (true) {
                        iLocal0 = (iLocal0 + 1);
                        if (iLocal0 >= navLocal0.Count) {
                            break;
                        }
                        seqLocal2.AddClone(navLocal0[iLocal0]);
                    }
                    navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal2)));
                    bool hasSecondaryClass = false;
                    iCount0 = -1;
                    while (true) {
                        iCount0 = (iCount0 + 1);
                        if (iCount0 >= navLocal1.Count) {
                            break;
                        }
                        pathLocal4 = SyncToNavigator(pathLocal4, navLocal1[iCount0]);
                        // Looks for a "secondary-y" series that also carries the attribute
                        // vrfCount0 is read from.
                        if ((pathLocal4.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6)) && string.Equals(pathLocal4.Value, "secondary-y"))) {
                            pathLocal5 = SyncToNavigator(pathLocal5, navLocal1[iCount0]);
                            if (pathLocal5.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6))) {
                                hasSecondaryClass = true;
                                break;
                            }
                        }
                    }
                    // If secondary series exist and none of them carries that attribute, a
                    // secondary group is added.
                    addSecondary = !hasSecondaryClass;
                }
                // Otherwise a secondary group is still added when some "secondary-y" series sets
                // that attribute to "chart:stock". Any other explicit value gives no secondary
                // group. When hasSecondary is false this scan finds nothing.
                if (!addSecondary) {
                    seqLocal3 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal3);
                    navLocal0 = LookupSeriesKey(runtime, iterText0.Current, "");
                    iLocal0 = -1;
                    while (true) {
                        iLocal0 = (iLocal0 + 1);
                        if (iLocal0 >= navLocal0.Count) {
                            break;
                        }
                        seqLocal3.AddClone(navLocal0[iLocal0]);
                    }
                    navLocal0 = LookupSeriesKeySecondDefinition(runtime, iterText0.Current, "");
                    iLocal0 = -1;
                    while (true) {
                        iLocal0 = (iLocal0 + 1);
                        if (iLocal0 >= navLocal0.Count) {
                            break;
                        }
                        seqLocal3.AddClone(navLocal0[iLocal0]);
                    }
                    navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal3)));
                    iCount0 = -1;
                    while (true) {
                        iCount0 = (iCount0 + 1);
                        if (iCount0 >= navLocal1.Count) {
                            break;
                        }
                        pathLocal4 = SyncToNavigator(pathLocal4, navLocal1[iCount0]);
                        if ((pathLocal4.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6)) && string.Equals(pathLocal4.Value, "secondary-y"))) {
                            pathLocal5 = SyncToNavigator(pathLocal5, navLocal1[iCount0]);
                            if ((pathLocal5.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(pathLocal5.Value, "chart:stock"))) {
                                addSecondary = true;
                                break;
                            }
                        }
                    }
                }
                if (addSecondary) {
                    pathLocal6 = SyncToNavigator(pathLocal6, iterText0.Current);
                    if (pathLocal6.MoveToParent()) {
                        // Non-stock parents always pass this check. A "chart:stock" parent needs
                        // at least four distinct series, so three series give no secondary group.
                        // This count is looked up from the parent node, not from the plot area
                        // node used above.
                        bool enoughSeries = true;
                        pathLocal7 = SyncToNavigator(pathLocal7, pathLocal6);
                        if ((pathLocal7.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(pathLocal7.Value, "chart:stock"))) {
                            seqLocal4 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal4);
                            navLocal0 = LookupSeriesKey(runtime, pathLocal6, "");
                            iLocal0 = -1;
                            while (true) {
                                iLocal0 = (iLocal0 + 1);
                                if (iLocal0 >= navLocal0.Count) {
                                    break;
                                }
                                seqLocal4.AddClone(navLocal0[iLocal0]);
                            }
                            navLocal0 = LookupSeriesKeySecondDefinition(runtime, pathLocal6, "");
                            iLocal0 = -1;
                            while (true) {
                                iLocal0 = (iLocal0 + 1);
                                if (iLocal0 >= navLocal0.Count) {
                                    break;
                                }
                                seqLocal4.AddClone(navLocal0[iLocal0]);
                            }
                            enoughSeries = (runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal4))).Count >= 4);
                        }
                        if (enoughSeries) {
                            seqParam1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqParam1, runtime.TextRtfConstruction("secondary", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                            WriteChartTypeGroup(runtime, pathLocal6, chartDirectory, seqParam1);
                        }
                    }
                }
            }
            System.Xml.XPath.XPathNavigator plotAreaNode = iterText0.Current;
            pathLocal9 = SyncToNavigator(pathLocal9, iterText0.Current);
            // Ratio of a "cm" attribute to chartHeight, e.g. "3cm" against a height of "12" gives
            // "0.25". A missing or non-"cm" value, or an empty height, gives NaN; a zero height
            // gives Infinity. These reach WritePlotAreaAxes as the strings "NaN" or "Infinity".
            System.Xml.XPath.XPathNavigator vrfCount7 = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((pathLocal9.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(111))? pathLocal9.Value: ""), "cm")) / System.Xml.Xsl.Runtime.XsltConvert.ToDouble(chartHeight.Value))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            pathLocal10 = SyncToNavigator(pathLocal10, iterText0.Current);
            // The same ratio for another attribute against chartWidth. The height-based ratio is
            // passed before the width-based one.
            WritePlotAreaAxes(runtime, plotAreaNode, vrfCount7, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((pathLocal10.MoveToAttribute(runtime.GetAtomizedName(182), runtime.GetAtomizedName(111))? pathLocal10.Value: ""), "cm")) / System.Xml.Xsl.Runtime.XsltConvert.ToDouble(chartWidth.Value))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), vrfCount0, chartDirectory, chartHeight, chartWidth);
            // Closes c:plotArea after the axes, which the schema places after all chart type
            // groups.
            output.WriteEndElement();
        }
    }
    
    /// <summary>
    /// Writes c:dispBlanksAs val="gap" on every call, whatever the source document says. The
    /// namespace declarations must come before the attribute.
    /// </summary>
    private static void WriteDisplayBlanksAs(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("c", "dispBlanksAs", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("gap");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Recursively writes the series that belong on the primary axis, one series per call, for
    /// every count from the given one up to numSeries - 1. Stack depth grows with the number of
    /// series.
    /// </summary>
    private static void WritePrimaryAxisSeries(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator chartDirectory, System.Xml.XPath.XPathNavigator numSeries, System.Xml.XPath.XPathNavigator numPoints, double count, System.Xml.XPath.XPathNavigator reverseSeries, System.Xml.XPath.XPathNavigator reverseCategories, System.Xml.XPath.XPathNavigator seriesFrom, System.Xml.XPath.XPathNavigator chartType, string seriesFrmCache) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal0 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqLocal1 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqParam0 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        int iLocal0 = 0;
        int iLocal1 = 0;
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> navLocal0 = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> navLocal1 = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Xml.XPath.XPathNavigator pathLocal0 = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pathLocal1 = default(System.Xml.XPath.XPathNavigator);
        // Stops once count reaches numSeries, compared as numbers. A non-numeric numSeries
        // converts to NaN, the comparison is false, and nothing is written.
        bool boolLocal0 = (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numSeries.Value) > count);
        if (!boolLocal0) {
            return;
        }
        // The 1-based position of the series for this call. Forward it is count + 1; when
        // reverseSeries is exactly "true" it is numSeries - count. With numSeries 3 and count 0,
        // 1, 2, this gives 1, 2, 3 forward and 3, 2, 1 reversed.
        pathLocal0 = runtime.TextRtfConstruction((!string.Equals(reverseSeries.Value, "true")? System.Xml.Xsl.Runtime.XsltConvert.ToString((count + 1D)): System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numSeries.Value) - count))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        seqLocal0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal0);
        navLocal0 = LookupSeriesKey(runtime, context, "");
        iLocal1 = -1;
        while (true) {
            iLocal1 = (iLocal1 + 1);
            if (iLocal1 >= navLocal0.Count) {
                break;
            }
            seqLocal0.AddClone(navLocal0[iLocal1]);
        }
        navLocal0 = LookupSeriesKeySecondDefinition(runtime, context, "");
        iLocal1 = -1;
        while (true) {
            iLocal1 = (iLocal1 + 1);
            if (iLocal1 >= navLocal0.Count) {
                break;
            }
            seqLocal0.AddClone(navLocal0[iLocal1]);
        }
        navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal0)));
        bool hasAxis = false;
        // iLocal0 counts 1-based positions in the merged, document-ordered list, and only the
        // series at the computed position is inspected. When the position is past the end of the
        // list, hasAxis stays false and the series is still written.
        iLocal0 = 0;
        iLocal1 = -1;
        while (true) {
            iLocal1 = (iLocal1 + 1);
            if (iLocal1 >= navLocal1.Count) {
                break;
            }
            iLocal0 = (iLocal0 + 1);
            if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(pathLocal0.Value) == System.Xml.Xsl.Runtime.XsltConvert.ToDouble(iLocal0))) {
                pathLocal1 = SyncToNavigator(pathLocal1, navLocal1[iLocal1]);
                // hasAxis is true when that series has the axis attribute at all, whatever its
                // value.
                if (pathLocal1.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6))) {
                    hasAxis = true;
                    break;
                }
            }
        }
        // A series is written when it has no axis attribute, or when the value is exactly
        // "primary-y". Any other value, such as "secondary-y", leaves it out of this group.
        bool showSeries = !hasAxis;
        if (hasAxis) {
            seqLocal1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqLocal1);
            navLocal0 = LookupSeriesKey(runtime, context, "");
            iLocal1 = -1;
            while (true) {
                iLocal1 = (iLocal1 + 1);
                if (iLocal1 >= navLocal0.Count) {
                    break;
                }
                seqLocal1.AddClone(navLocal0[iLocal1]);
            }
            navLocal0 = LookupSeriesKeySecondDefinition(runtime, context, "");
            iLocal1 = -1;
            while (true) {
                iLocal1 = (iLocal1 + 1);
                if (iLocal1 >= navLocal0.Count) {
                    break;
                }
                seqLocal1.AddClone(navLocal0[iLocal1]);
            }
            navLocal1 = runtime.DocOrderDistinct(((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(seqLocal1)));
            iLocal0 = 0;
            iLocal1 = -1;
            while (true) {
                iLocal1 = (iLocal1 + 1);
                if (iLocal1 >= navLocal1.Count) {
                    break;
                }
                iLocal0 = (iLocal0 + 1);
                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(pathLocal0.Value) == System.Xml.Xsl.Runtime.XsltConvert.ToDouble(iLocal0))) {
                    pathLocal1 = SyncToNavigator(pathLocal1, navLocal1[iLocal1]);
                    if ((pathLocal1.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6)) && string.Equals(pathLocal1.Value, "primary-y"))) {
                        showSeries = true;
                        break;
                    }
                }
            }
        }
        if (showSeries) {
            seqParam0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqParam0, numSeries);
            // WriteChartSeries receives count, not the computed position.
            WriteChartSeries(runtime, context, seqParam0, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, 0D, chartType, seriesFrmCache);
        }
        // Recursion continues whether or not this series was written, so a skipped secondary
        // series does not end the walk.
        WritePrimaryAxisSeries(runtime, context, chartDirectory, numSeries, numPoints, (count + 1D), reverseSeries, reverseCategories, seriesFrom, chartType, seriesFrmCache);
    }
}
