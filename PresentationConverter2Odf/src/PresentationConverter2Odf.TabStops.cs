public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes one style:tab-stops element for the context node and fills it with a style:tab-stop
    /// for every matching element found three child levels down. Every element and attribute
    /// started here is closed before return, so a context with no matching children still yields an
    /// empty tab-stops element.
    /// </summary>
    private static void WriteTabStops(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
        System.Xml.Xsl.Runtime.ElementContentIterator listIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), tabListIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), tabIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator positionNavigator = null;
        System.Xml.XPath.XPathNavigator alignNavigator = null;
        System.Xml.XPath.XPathNavigator centerNavigator = null;
        System.Xml.XPath.XPathNavigator rightNavigator = null;
        System.Xml.XPath.XPathNavigator leftNavigator = null;
        System.Xml.XPath.XPathNavigator decimalNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The namespace declarations are written on this outer element right after it starts,
        // before any attribute or child, so every nested tab-stop inherits them.
        output.WriteStartElement("style", "tab-stops", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        // Each iterator walks only the direct child elements with the given atomized name and
        // namespace. The inner iterators are re-created for each parent, so each level restarts on
        // the current node.
        listIterator.Create(context, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
        while (listIterator.MoveNext()) {
            tabListIterator.Create(listIterator.Current, runtime.GetAtomizedName(159), runtime.GetAtomizedName(12));
            while (tabListIterator.MoveNext()) {
                tabIterator.Create(tabListIterator.Current, runtime.GetAtomizedName(160), runtime.GetAtomizedName(12));
                while (tabIterator.MoveNext()) {
                    output.WriteStartElement("style", "tab-stop", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    output.WriteStartAttributeUnchecked("style", "position", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    // Each navigator is re-synced to the current tab before use because
                    // MoveToAttribute moves it off the element onto the attribute.
                    positionNavigator = SyncToNavigator(positionNavigator, tabIterator.Current);
                    // The raw attribute is converted to a number, divided by 360000, formatted
                    // with TabPositionFormat and suffixed with cm. For 720000 the quotient is 2,
                    // so the value is the formatted 2 followed by cm. A missing attribute becomes
                    // an empty string, which converts to NaN before formatting.
                    output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(((positionNavigator.MoveToAttribute(runtime.GetAtomizedName(271), runtime.GetAtomizedName(9))) ? (positionNavigator.Value) : (""))) / 360000.0), TabPositionFormat(runtime)) + "cm");
                    output.WriteEndAttributeUnchecked();
                    alignNavigator = SyncToNavigator(alignNavigator, tabIterator.Current);
                    // style:type is written only when the alignment attribute exists; without it
                    // the tab stop carries only its position.
                    if (alignNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9))) {
                        centerNavigator = SyncToNavigator(centerNavigator, tabIterator.Current);
                        rightNavigator = SyncToNavigator(rightNavigator, tabIterator.Current);
                        leftNavigator = SyncToNavigator(leftNavigator, tabIterator.Current);
                        decimalNavigator = SyncToNavigator(decimalNavigator, tabIterator.Current);
                        output.WriteStartAttributeUnchecked("style", "type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                        // The four checks run in order and the first match wins: ctr maps to
                        // center, r to right, l to left, dec to char. Matching is exact and
                        // case-sensitive through string.Equals, so any other value leaves the type
                        // attribute empty.
                        if ((centerNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9)) && string.Equals(centerNavigator.Value, "ctr"))) {
                            output.WriteStringUnchecked("center");
                        }
                        else {
                            if ((rightNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9)) && string.Equals(rightNavigator.Value, "r"))) {
                                output.WriteStringUnchecked("right");
                            }
                            else {
                                if ((leftNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9)) && string.Equals(leftNavigator.Value, "l"))) {
                                    output.WriteStringUnchecked("left");
                                }
                                else {
                                    if ((decimalNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9)) && string.Equals(decimalNavigator.Value, "dec"))) {
                                        output.WriteStringUnchecked("char");
                                    }
                                }
                            }
                        }
                        // Closes the type attribute whether or not a value was written.
                        output.WriteEndAttributeUnchecked();
                    }
                    // Ends this tab-stop so the next matching element starts a sibling rather than
                    // a nested element.
                    output.WriteEndElement();
                }
            }
        }
        // Closes the outer tab-stops element after all three loops finish.
        output.WriteEndElement();
    }
}
