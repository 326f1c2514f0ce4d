/*
 * Emits DrawingML fill markup for shapes in an XSLT-driven conversion, writing directly to the
 * runtime's XmlQueryOutput. WriteShapeFill takes a shape element and either passes that element to
 * WriteFill, or, when the element has neither of two fill attributes, looks up matching style
 * elements in the styles.xml data source and calls WriteFill once for each of their properties
 * children. WriteFill chooses solidFill, noFill, a gradient through WriteGradientFill, or a direct
 * solidFill. For solid colours it calls WriteAlpha, which turns a content or style transparency
 * percentage into an alpha value scaled by 1000. Style lookups in all three methods walk the same
 * three-level element path and match a name attribute against parentStyle.
 */
using MSXML = global::System.Xml;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes at most one a:alpha element, choosing its value by which of the two transparency
    /// strings are empty, so branch order matters. Content "0" with style "" gives val "0". Content
    /// "40" with style "" gives 40 * 1000 = 40000, formatted with decimalFormat73. Content "40"
    /// with style "25" gives 40000 through decimalFormat72 and ignores the style value. Content ""
    /// with style "25" gives 25000 through decimalFormat70. When both are empty, the value comes
    /// from the style named by parentStyle.
    /// </summary>
    private static void WriteAlpha(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, string tranparencyinContent, string tranparencyinStyle, System.Collections.Generic.IList<MSXML.XPath.XPathItem> parentStyle) {
        // The element iterators are re-initialised with Create for each parent node, and
        // styleNames is reused through CreateOrReuse, so one set of locals serves every pass of
        // the nested loops.
        System.Xml.Xsl.Runtime.ElementContentIterator rootIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), sectionIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), styleIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = null;
        MSXML.XPath.XPathNavigator nameNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator propertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        MSXML.XPath.XPathNavigator opacityNavigator = null, opacityValueNavigator = null, opacityFormatNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // This test runs before the next branch, which would also match content "0". Here the
        // literal "0" is written without going through a decimal format.
        if (string.Equals(tranparencyinContent, "0") && string.Equals(tranparencyinStyle, "")) {
            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Every element this file opens at the top level of a branch carries these same five
            // namespace declarations. The nested srgbClr element does not.
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if ((!string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, ""))) {
            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tranparencyinContent) * 1000, decimalFormat73(runtime)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if ((!string.Equals(tranparencyinContent, "") && !string.Equals(tranparencyinStyle, ""))) {
            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartAttributeUnchecked("val");
            // Both strings are non-empty here, but only the content value is used. Its format,
            // decimalFormat72, differs from the one in the previous branch.
            output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tranparencyinContent) * 1000), decimalFormat72(runtime)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if ((string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, ""))) {
            // Neither transparency is known, so the value is read from the styles.xml document. If
            // the returned navigator is null, nothing is written.
            MSXML.XPath.XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if ((styles != null)) {
                // The walk covers root children named by atom 43, then their children named by
                // atom 44, then elements named by atom 38 in namespace atom 6. WriteShapeFill and
                // WriteFill use the same path.
                rootIterator.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                while (rootIterator.MoveNext()) {
                    sectionIterator.Create(rootIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                    while (true) {
                        if (!(sectionIterator.MoveNext())) {
                            break;
                        }
                        styleIterator.Create(sectionIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (true) {
                            if (!(styleIterator.MoveNext())) {
                                break;
                            }
                            System.Xml.Xsl.Runtime.XsltLibrary functions = runtime.XsltFunctions;
                            // The sequence is cleared and refilled for each style element. It
                            // holds that element's name attribute (atom 40), or nothing if the
                            // attribute is absent; an empty sequence compares false, so unnamed
                            // styles never match parentStyle.
                            styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence names = styleNames;
                            nameNavigator = SyncToNavigator(nameNavigator, styleIterator.Current);
                            if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                                names.AddClone(nameNavigator);
                                names = styleNames;
                            }
                            // The collected name is compared with parentStyle using opcode 0.
                            // Every matching style element is processed, not just the first, so
                            // one call can emit more than one a:alpha element.
                            if (functions.EqualityOperator(0, styleNames, parentStyle)) {
                                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                                while (true) {
                                    if (!(propertiesIterator.MoveNext())) {
                                        break;
                                    }
                                    opacityNavigator = SyncToNavigator(opacityNavigator, propertiesIterator.Current);
                                    // Properties children without attribute atom 65 are skipped.
                                    // For the rest, the text before "%" decides the value; for
                                    // example, "0%" gives 0 and writes val "0".
                                    if (opacityNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) {
                                        opacityValueNavigator = SyncToNavigator(opacityValueNavigator, propertiesIterator.Current);
                                        // The attribute is read again through a separately synced
                                        // navigator, because opacityNavigator was moved onto it by
                                        // the check above. Only a value that converts to exactly 0
                                        // takes the literal branch.
                                        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!(opacityValueNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) ? "" : opacityValueNavigator.Value), "%")) == 0)) {
                                            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                            output.WriteStartAttributeUnchecked("val");
                                            output.WriteStringUnchecked("0");
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteEndElement();
                                        }
                                        else {
                                            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                            output.WriteStartAttributeUnchecked("val");
                                            System.Xml.Xsl.Runtime.XmlQueryOutput valueOutput = output;
                                            System.Xml.Xsl.Runtime.XsltLibrary formatFunctions = runtime.XsltFunctions;
                                            opacityFormatNavigator = SyncToNavigator(opacityFormatNavigator, propertiesIterator.Current);
                                            // For example, "35%" gives "35", then 35 * 1000 =
                                            // 35000, formatted with decimalFormat71. This is the
                                            // same scaling as the direct branches, but with its
                                            // own format.
                                            valueOutput.WriteStringUnchecked(formatFunctions.FormatNumberStatic((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!(opacityFormatNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) ? "" : opacityFormatNavigator.Value), "%")) * 1000), decimalFormat71(runtime)));
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteEndElement();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else if ((string.Equals(tranparencyinContent, "") && string.Equals(tranparencyinStyle, "0"))) {
            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if ((string.Equals(tranparencyinContent, "") && !string.Equals(tranparencyinStyle, ""))) {
            output.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartAttributeUnchecked("val");
            // The style value is scaled by 1000, so "60" becomes 60000, formatted with
            // decimalFormat70.
            output.WriteStringUnchecked(runtime.XsltFunctions.FormatNumberStatic((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tranparencyinStyle) * 1000), decimalFormat70(runtime)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Emits the fill for one shape element given as current. If current carries attribute atom 66
    /// (namespace atom 9) or atom 67 (namespace atom 12), the fill is taken from current alone.
    /// Otherwise, when parentStyle passes the comparison with the empty string, the fill comes from
    /// each properties child of the matching styles.xml style elements. When neither path applies,
    /// nothing is written.
    /// </summary>
    private static void WriteShapeFill(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, MSXML.XPath.XPathNavigator current, System.Collections.Generic.IList<MSXML.XPath.XPathItem> parentStyle, string graphicStyle, string shapeType) {
        MSXML.XPath.XPathNavigator opacityNavigator = null;
        MSXML.XPath.XPathNavigator pictureNavigator = null;
        MSXML.XPath.XPathNavigator idNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator rootIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), sectionIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), styleIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = null;
        MSXML.XPath.XPathNavigator nameNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator propertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        MSXML.XPath.XPathNavigator parentOpacityNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptyStyle = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence parentStyleArgument = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        opacityNavigator = SyncToNavigator(opacityNavigator, current);
        // Content transparency is the text before "%" in current's attribute atom 65, so "20%"
        // gives "20". A missing attribute gives "", which WriteAlpha treats as no content value.
        string tranparencyContent = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!(opacityNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) ? "" : opacityNavigator.Value), "%");
        pictureNavigator = SyncToNavigator(pictureNavigator, current);
        // Either attribute counts as fill data on the shape itself. The second attribute is probed
        // only when the first is absent.
        bool hasOwnFill = pictureNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(9));
        if (!hasOwnFill) {
            idNavigator = SyncToNavigator(idNavigator, current);
            hasOwnFill = idNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12));
        }
        if (hasOwnFill) {
            // Passing an empty style transparency together with the caller's parentStyle lets
            // WriteAlpha fall back to the named style when the content transparency is also empty.
            WriteFill(runtime, current, tranparencyContent, "", parentStyle, shapeType);
            return;
        }
        System.Xml.Xsl.Runtime.XsltLibrary functions = runtime.XsltFunctions;
        double notEqual = 1;
        // This is a one-item sequence holding the empty string, used as the right-hand side when
        // parentStyle is compared using the operator held in notEqual.
        emptyStyle = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptyStyle, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        if (functions.EqualityOperator(notEqual, parentStyle, emptyStyle)) {
            MSXML.XPath.XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if ((styles != null)) {
                rootIterator.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                while (rootIterator.MoveNext()) {
                    sectionIterator.Create(rootIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                    while (true) {
                        if (!(sectionIterator.MoveNext())) {
                            break;
                        }
                        styleIterator.Create(sectionIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (true) {
                            if (!(styleIterator.MoveNext())) {
                                break;
                            }
                            System.Xml.Xsl.Runtime.XsltLibrary styleFunctions = runtime.XsltFunctions;
                            styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence names = styleNames;
                            nameNavigator = SyncToNavigator(nameNavigator, styleIterator.Current);
                            if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                                names.AddClone(nameNavigator);
                                names = styleNames;
                            }
                            // Every matching style is processed, and WriteFill runs once per
                            // properties child, so a shape can receive more than one fill element.
                            if (styleFunctions.EqualityOperator(0, styleNames, parentStyle)) {
                                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                                while (propertiesIterator.MoveNext()) {
                                    parentOpacityNavigator = SyncToNavigator(parentOpacityNavigator, propertiesIterator.Current);
                                    // Style transparency comes from the properties child's
                                    // attribute atom 65, trimmed at "%" in the same way as the
                                    // content value.
                                    string tranparencyStyle = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!(parentOpacityNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) ? "" : parentOpacityNavigator.Value), "%");
                                    // WriteFill receives a sequence holding only the empty string
                                    // as its parentStyle. Any style lookup it or WriteAlpha makes
                                    // is therefore keyed by the empty string instead of the
                                    // caller's style name.
                                    parentStyleArgument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(parentStyleArgument, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                    // The properties element, not the shape, becomes current here,
                                    // so WriteFill reads the fill kind and colour from the style.
                                    WriteFill(runtime, propertiesIterator.Current, tranparencyContent, tranparencyStyle, parentStyleArgument, shapeType);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses the fill from attribute atom 66 (namespace atom 9) of current, tested in this order:
    /// "solid" or "dash" give a:solidFill, "none" gives a:noFill, and "gradient" goes to
    /// WriteGradientFill. Failing those, a colour in attribute atom 67 gives a:solidFill, and any
    /// other case writes nothing. Colours are the text after "#", upper-cased, so "#1a2b3c" becomes
    /// "1A2B3C".
    /// </summary>
    private static void WriteFill(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, MSXML.XPath.XPathNavigator current, string tranparencyinContent, string tranparencyinStyle, System.Collections.Generic.IList<MSXML.XPath.XPathItem> parentStyle, string shapeType) {
        MSXML.XPath.XPathNavigator solidNavigator = null, dashNavigator = null, colorCheckNavigator = null, colorNavigator = null, styleColorCheckNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator rootIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), sectionIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), styleIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = null;
        MSXML.XPath.XPathNavigator nameNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator propertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        MSXML.XPath.XPathNavigator propertiesColorNavigator = null, noneNavigator = null, gradientNavigator = null, directColorCheckNavigator = null, directColorNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence gradientNames = null;
        MSXML.XPath.XPathNavigator gradientNameNavigator = null, gradientOpacityNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // These text fragments holding the two alphabets serve as the from and to strings of
        // Translate. That maps hex letters a to f to upper case and leaves digits unchanged.
        MSXML.XPath.XPathNavigator lowerCase = runtime.TextRtfConstruction("abcdefghijklmnopqrstuvwxyz", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        MSXML.XPath.XPathNavigator upperCase = runtime.TextRtfConstruction("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        solidNavigator = SyncToNavigator(solidNavigator, current);
        bool isSolidOrDash = solidNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(9)) && string.Equals(solidNavigator.Value, "solid");
        if (!isSolidOrDash) {
            dashNavigator = SyncToNavigator(dashNavigator, current);
            isSolidOrDash = dashNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(9)) && string.Equals(dashNavigator.Value, "dash");
        }
        if (isSolidOrDash) {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // The solidFill start tag goes to the real output first. From here until
            // EndRtfConstruction, output points into a temporary fragment, so the colour text
            // written below is collected rather than emitted.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            colorCheckNavigator = SyncToNavigator(colorCheckNavigator, current);
            // A colour on current itself is used directly, and the styles.xml lookup below is then
            // skipped.
            if (colorCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12))) {
                System.Xml.Xsl.Runtime.XmlQueryOutput colorOutput = output;
                colorNavigator = SyncToNavigator(colorNavigator, current);
                colorOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.Translate(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((!(colorNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12))) ? "" : colorNavigator.Value), "#"), lowerCase.Value, upperCase.Value));
            }
            styleColorCheckNavigator = SyncToNavigator(styleColorCheckNavigator, current);
            // The style named by parentStyle is consulted only when current has no colour. Each
            // matching properties child appends its translated colour text to the fragment, and a
            // child without the attribute contributes "".
            if (!(styleColorCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12)))) {
                MSXML.XPath.XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
                if ((styles != null)) {
                    rootIterator.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                    while (rootIterator.MoveNext()) {
                        sectionIterator.Create(rootIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                        while (true) {
                            if (!(sectionIterator.MoveNext())) {
                                break;
                            }
                            styleIterator.Create(sectionIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                            while (true) {
                                if (!(styleIterator.MoveNext())) {
                                    break;
                                }
                                System.Xml.Xsl.Runtime.XsltLibrary functions = runtime.XsltFunctions;
                                styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
                                System.Xml.Xsl.Runtime.XmlQueryNodeSequence names = styleNames;
                                nameNavigator = SyncToNavigator(nameNavigator, styleIterator.Current);
                                if (nameNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                                    names.AddClone(nameNavigator);
                                    names = styleNames;
                                }
                                if (functions.EqualityOperator(0, styleNames, parentStyle)) {
                                    propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                                    while (true) {
                                        if (!(propertiesIterator.MoveNext())) {
                                            break;
                                        }
                                        System.Xml.Xsl.Runtime.XmlQueryOutput styleColorOutput = output;
                                        propertiesColorNavigator = SyncToNavigator(propertiesColorNavigator, propertiesIterator.Current);
                                        styleColorOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.Translate(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((!(propertiesColorNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12))) ? "" : propertiesColorNavigator.Value), "#"), lowerCase.Value, upperCase.Value));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Ending the fragment restores output to the real writer, which still has solidFill
            // open. The fragment's string value is the collected colour.
            MSXML.XPath.XPathNavigator color = runtime.EndRtfConstruction(out output);
            // If no colour was found, solidFill is closed empty. Otherwise srgbClr holds the
            // colour, and WriteAlpha adds its a:alpha child before srgbClr is closed.
            if (!string.Equals(color.Value, "")) {
                output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(color.Value);
                output.WriteEndAttributeUnchecked();
                WriteAlpha(runtime, tranparencyinContent, tranparencyinStyle, parentStyle);
                output.WriteEndElement();
            }
            // Closes solidFill in both cases; the return skips the remaining fill-kind tests.
            output.WriteEndElement();
            return;
        }
        noneNavigator = SyncToNavigator(noneNavigator, current);
        // noFill is written with no children, and nothing else is written for this fill kind.
        if (noneNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(9)) && string.Equals(noneNavigator.Value, "none")) {
            output.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteEndElement();
            return;
        }
        gradientNavigator = SyncToNavigator(gradientNavigator, current);
        if (gradientNavigator.MoveToAttribute(runtime.GetAtomizedName(66), runtime.GetAtomizedName(9)) && string.Equals(gradientNavigator.Value, "gradient")) {
            // Holds current's attribute atom 64 if present, otherwise stays empty, and is passed
            // as a node sequence to WriteGradientFill.
            gradientNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(gradientNames);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence names = gradientNames;
            gradientNameNavigator = SyncToNavigator(gradientNameNavigator, current);
            if (gradientNameNavigator.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9))) {
                names.AddClone(gradientNameNavigator);
                names = gradientNames;
            }
            gradientOpacityNavigator = SyncToNavigator(gradientOpacityNavigator, current);
            // WriteGradientFill receives the transparency read from current's attribute atom 65,
            // trimmed at "%", rather than the transparency arguments given to this method.
            WriteGradientFill(runtime, gradientNames, System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!(gradientOpacityNavigator.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(12))) ? "" : gradientOpacityNavigator.Value), "%"));
            return;
        }
        directColorCheckNavigator = SyncToNavigator(directColorCheckNavigator, current);
        // Reached when attribute atom 66 is absent or has none of the values tested above,
        // provided current carries a colour attribute.
        if (directColorCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12))) {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            directColorNavigator = SyncToNavigator(directColorNavigator, current);
            // The translated colour is wrapped in a text fragment. For example, "#ffcc00" becomes
            // "FFCC00", while a value without "#" yields "" and leaves solidFill empty.
            MSXML.XPath.XPathNavigator directColor = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.Translate(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((!(directColorNavigator.MoveToAttribute(runtime.GetAtomizedName(67), runtime.GetAtomizedName(12))) ? "" : directColorNavigator.Value), "#"), lowerCase.Value, upperCase.Value), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if (!string.Equals(directColor.Value, "")) {
                output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(directColor.Value);
                output.WriteEndAttributeUnchecked();
                // As in the solid branch, WriteAlpha writes inside srgbClr. Here output was never
                // redirected, so it goes straight to the real writer.
                WriteAlpha(runtime, tranparencyinContent, tranparencyinStyle, parentStyle);
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
    }
}
