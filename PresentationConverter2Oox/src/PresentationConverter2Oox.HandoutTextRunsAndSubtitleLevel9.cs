/*
 * Builds DrawingML markup for handout placeholders and writes all of it to runtime.Output. One
 * method writes a fixed level-9 paragraph property, one writes a paragraph holding a single run of
 * header or footer text, and one writes default run properties taken from styles in the source
 * document. For style lookups, the code climbs three parents from context, walks two levels of
 * children below that ancestor, and keeps the entries whose name attribute equals a style id.
 * WriteHandoutDefRPr picks the style ids, writes sz, and then hands the still-open defRPr to
 * WriteHandoutSpanRunStyle and WriteHandoutRunStyleAttributes, which add more attributes. The
 * order matters: every attribute must be written before any child content of that element.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes the same fixed markup on every call: an lvl9pPr holding an empty buNone, which means
    /// no bullet in DrawingML, and an empty defRPr.
    /// </summary>
    private static void WriteSubtitleLevel9Style(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator subtileName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName) {
        XmlQueryOutput output = runtime.Output;
        // The four prefix declarations below must be written before StartElementContentUnchecked
        // closes the start tag of lvl9pPr. No declaration or attribute can be added after that
        // point.
        output.WriteStartElement("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        // buNone and defRPr are opened and closed at once, so each one comes out as an empty
        // element with no attributes.
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This checked WriteEndElement pairs with the checked WriteStartElement that opened
        // lvl9pPr, and it ends the fragment.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one a:p in three parts. First comes a pPr, filled by WriteParagraphIndentAndAlignment
    /// for each style named like context's first paragraph style. Then comes a single run whose
    /// text is headerFooterText. Last comes an endParaRPr.
    /// </summary>
    private static void WriteHandoutPlaceholderParagraph(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator headerFooterText, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Id) {
        XPathNavigator parent = default(XPathNavigator);
        XPathNavigator grandParent = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);
        ElementContentIterator stylesIterator = default(ElementContentIterator);
        ElementContentIterator styleIterator = default(ElementContentIterator);
        XPathNavigator styleNameAttribute = default(XPathNavigator);
        ElementContentIterator frameIterator = default(ElementContentIterator);
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        XPathNavigator paragraphStyleAttribute = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The a:p element is opened with the checked writer. The three prefix declarations that
        // follow attach to a:p before anything else is written into it.
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // pPr is left open with no StartElementContentUnchecked call, so
        // WriteParagraphIndentAndAlignment can still add attributes to it. It is closed by the
        // first WriteEndElement after the style scan.
        output.WriteStartElement("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The code climbs three parents from context to reach the ancestor whose children hold the
        // styles. If any MoveToParent fails, the whole scan is skipped and pPr is written empty.
        parent = SyncToNavigator(parent, context);
        if (parent.MoveToParent()) {
            grandParent = SyncToNavigator(grandParent, parent);
            if (grandParent.MoveToParent()) {
                root = SyncToNavigator(root, grandParent);
                if (root.MoveToParent()) {
                    // Every style whose name matches calls WriteParagraphIndentAndAlignment, not only the first. Several styles
                    // with the same name therefore each add their output to pPr.
                    stylesIterator.Create(root, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                    while (stylesIterator.MoveNext()) {
                        styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (styleIterator.MoveNext()) {
                            styleNameAttribute = SyncToNavigator(styleNameAttribute, styleIterator.Current);
                            // An entry without the attribute read into styleNameAttribute is
                            // skipped without output. Only entries that carry it take part in the
                            // comparison.
                            if (styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                                string styleName = styleNameAttribute.Value;
                                XmlQueryRuntime textRuntime = runtime;
                                string paragraphStyleName = "";
                                bool paragraphStyleFound = false;
                                // This finds the first paragraph element, in order under context's
                                // frame children, that carries the style attribute. The inner
                                // break ends the paragraph loop, and the flag stops the frame
                                // loop. If no paragraph carries it, paragraphStyleName stays "".
                                // The search is repeated for each style entry, and each time it
                                // gives the same result.
                                frameIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
                                while (!paragraphStyleFound && frameIterator.MoveNext()) {
                                    paragraphIterator.Create(frameIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                                    while (paragraphIterator.MoveNext()) {
                                        paragraphStyleAttribute = SyncToNavigator(paragraphStyleAttribute, paragraphIterator.Current);
                                        if (paragraphStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                                            paragraphStyleName = paragraphStyleAttribute.Value;
                                            paragraphStyleFound = true;
                                            break;
                                        }
                                    }
                                }
                                // TextRtfConstruction wraps the string as a text fragment, and
                                // Value gives back the same string. The comparison is ordinal and
                                // case-sensitive. For example, with a paragraph style "P1", only
                                // entries whose attribute is exactly "P1" call
                                // WriteParagraphIndentAndAlignment. "p1" would not match.
                                if (string.Equals(styleName, textRuntime.TextRtfConstruction(paragraphStyleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl").Value)) {
                                    WriteParagraphIndentAndAlignment(runtime, styleIterator.Current);
                                }
                            }
                        }
                    }
                }
            }
        }
        output.WriteEndElement();
        // The run properties carry fixed values on every call: lang en-US, dirty 0 and smtClean 0.
        // No other run formatting is written here.
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("dirty");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // XPathNavigator.Value is the node's string value. For an element node, that means all of
        // its descendant text joined together, so nested markup is flattened into the single a:t.
        output.WriteStringUnchecked(headerFooterText.Value);
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // endParaRPr repeats only the lang attribute of the run. It has no dirty or smtClean.
        output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This closes a:p. pPr and the run were already closed, so the paragraph holds exactly
        // pPr, one r and endParaRPr.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one defRPr in a fixed order. It resolves the paragraph style id, then the span style
    /// id. It decides which of the two supplies the font size and writes sz. Then it passes the
    /// still-open element on for bold, italic, underline, kerning, spacing, fill and fonts, and
    /// finally closes it.
    /// </summary>
    private static void WriteHandoutDefRPr(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator headerFooterText, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Id) {
        ElementContentIterator frameIterator = default(ElementContentIterator);
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        XPathNavigator paragraphStyleAttribute = default(XPathNavigator);
        ElementContentIterator textFrameIterator = default(ElementContentIterator);
        ElementContentIterator textParagraphIterator = default(ElementContentIterator);
        ElementContentIterator spanIterator = default(ElementContentIterator);
        XPathNavigator spanStyleAttribute = default(XPathNavigator);
        XPathNavigator parent = default(XPathNavigator);
        XPathNavigator grandParent = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);
        ElementContentIterator stylesIterator = default(ElementContentIterator);
        ElementContentIterator styleIterator = default(ElementContentIterator);
        XPathNavigator styleNameAttribute = default(XPathNavigator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator fontSizeAttribute = default(XPathNavigator);
        XPathNavigator sizeParent = default(XPathNavigator);
        XPathNavigator sizeGrandParent = default(XPathNavigator);
        XPathNavigator sizeRoot = default(XPathNavigator);
        ElementContentIterator sizeStylesIterator = default(ElementContentIterator);
        ElementContentIterator sizeStyleIterator = default(ElementContentIterator);
        XPathNavigator sizeStyleNameAttribute = default(XPathNavigator);
        ElementContentIterator sizePropertiesIterator = default(ElementContentIterator);
        XmlQueryNodeSequence fontSizes = default(XmlQueryNodeSequence);
        XPathNavigator sizeAttribute = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Unlike the other writers here, these declarations use the checked
        // WriteNamespaceDeclaration. The output layer itself therefore validates that defRPr's
        // start tag is still open.
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        XmlQueryRuntime paragraphRuntime = runtime;
        string paragraphStyleName = "";
        bool paragraphStyleFound = false;
        // This is the same first-paragraph search as in WriteHandoutPlaceholderParagraph. It takes
        // the style attribute of the first paragraph, under context's frame children, that carries
        // one. Without a match the name stays "".
        frameIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!paragraphStyleFound && frameIterator.MoveNext()) {
            paragraphIterator.Create(frameIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (paragraphIterator.MoveNext()) {
                paragraphStyleAttribute = SyncToNavigator(paragraphStyleAttribute, paragraphIterator.Current);
                if (paragraphStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    paragraphStyleName = paragraphStyleAttribute.Value;
                    paragraphStyleFound = true;
                    break;
                }
            }
        }
        // The name is wrapped as a navigator because later steps, WriteHandoutSpanRunStyle and WriteHandoutRunStyleAttributes, take style ids in
        // that form and compare them through Value.
        XPathNavigator paragraphStyleId = paragraphRuntime.TextRtfConstruction(paragraphStyleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl");

        XmlQueryRuntime textRuntime = runtime;
        string textStyleName = "";
        bool textStyleFound = false;
        // This finds the first span (atom 94), in document order across all paragraphs of all
        // frames, that carries the style attribute. All three loops stop once it is found. The
        // span may sit in a different paragraph from the one that supplied paragraphStyleName. For
        // example, if paragraph one has no styled span and paragraph two does, the span style
        // comes from paragraph two.
        textFrameIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!textStyleFound && textFrameIterator.MoveNext()) {
            textParagraphIterator.Create(textFrameIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!textStyleFound && textParagraphIterator.MoveNext()) {
                spanIterator.Create(textParagraphIterator.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                while (spanIterator.MoveNext()) {
                    spanStyleAttribute = SyncToNavigator(spanStyleAttribute, spanIterator.Current);
                    if (spanStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                        textStyleName = spanStyleAttribute.Value;
                        textStyleFound = true;
                        break;
                    }
                }
            }
        }
        // If no span carries the attribute, textStyleName stays "", and so textStyleId.Value is ""
        // as well.
        XPathNavigator textStyleId = textRuntime.TextRtfConstruction(textStyleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl");

        // The flag becomes true only when some entry named exactly like textStyleId has a
        // properties child with the font-size attribute (atom 85). All loops stop at the first
        // such child. Entries with other names are never inspected.
        bool textStyleHasFontSize = false;
        parent = SyncToNavigator(parent, context);
        if (parent.MoveToParent()) {
            grandParent = SyncToNavigator(grandParent, parent);
            if (grandParent.MoveToParent()) {
                root = SyncToNavigator(root, grandParent);
                if (root.MoveToParent()) {
                    stylesIterator.Create(root, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                    while (!textStyleHasFontSize && stylesIterator.MoveNext()) {
                        styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (!textStyleHasFontSize && styleIterator.MoveNext()) {
                            styleNameAttribute = SyncToNavigator(styleNameAttribute, styleIterator.Current);
                            if (styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNameAttribute.Value, textStyleId.Value)) {
                                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                                while (propertiesIterator.MoveNext()) {
                                    fontSizeAttribute = SyncToNavigator(fontSizeAttribute, propertiesIterator.Current);
                                    if (fontSizeAttribute.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                                        textStyleHasFontSize = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // The span style wins only if it defines a size. For example, if span style "T1" sets a
        // size, sz is read from T1. If T1 has none, or no span style was found, sz is read from
        // paragraph style "P1".
        XPathNavigator sizeStyleId = textStyleHasFontSize ? textStyleId : paragraphStyleId;
        // The attribute is opened before the lookup, so whatever WriteFontSizeInHundredths writes becomes the value of
        // sz. Each properties element of every matching style calls WriteFontSizeInHundredths once, and all that output
        // lands in the same value. With no matching style, sz is written with an empty value.
        output.WriteStartAttributeLocalName("sz");
        // This is a second climb with separate navigators. It repeats the ancestor walk for the
        // chosen sizeStyleId. If context has fewer than three ancestors, the walk is skipped and
        // sz stays empty.
        sizeParent = SyncToNavigator(sizeParent, context);
        if (sizeParent.MoveToParent()) {
            sizeGrandParent = SyncToNavigator(sizeGrandParent, sizeParent);
            if (sizeGrandParent.MoveToParent()) {
                sizeRoot = SyncToNavigator(sizeRoot, sizeGrandParent);
                if (sizeRoot.MoveToParent()) {
                    sizeStylesIterator.Create(sizeRoot, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                    while (sizeStylesIterator.MoveNext()) {
                        sizeStyleIterator.Create(sizeStylesIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (sizeStyleIterator.MoveNext()) {
                            sizeStyleNameAttribute = SyncToNavigator(sizeStyleNameAttribute, sizeStyleIterator.Current);
                            // Unlike the earlier flag loop, this loop does not stop at the first
                            // match. Every entry named like sizeStyleId, and every properties
                            // child of each, contributes to sz.
                            if (sizeStyleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(sizeStyleNameAttribute.Value, sizeStyleId.Value)) {
                                sizePropertiesIterator.Create(sizeStyleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                                while (sizePropertiesIterator.MoveNext()) {
                                    // The sequence is reset for every properties element, so WriteFontSizeInHundredths
                                    // sees at most that element's own size. WriteFontSizeInHundredths is still called
                                    // when the sequence is empty.
                                    fontSizes = XmlQueryNodeSequence.CreateOrReuse(fontSizes);
                                    sizeAttribute = SyncToNavigator(sizeAttribute, sizePropertiesIterator.Current);
                                    if (sizeAttribute.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                                        fontSizes.AddClone(sizeAttribute);
                                    }
                                    // Each call passes the unit string "pt" together with the
                                    // sequence for that properties element. Whatever the call
                                    // writes is appended to the open sz value.
                                    WriteFontSizeInHundredths(runtime, "pt", fontSizes);
                                }
                            }
                        }
                    }
                }
            }
        }
        // sz must be closed before WriteHandoutSpanRunStyle runs, because WriteHandoutSpanRunStyle and WriteHandoutRunStyleAttributes add more attributes to this same
        // defRPr. Any child content written before them would make further attributes impossible.
        output.WriteEndAttribute();
        // Both style ids are handed on. The span style drives the attributes written in WriteHandoutRunStyleAttributes, and
        // the paragraph style reaches WriteHandoutFillAndFonts.
        WriteHandoutSpanRunStyle(runtime, context, textStyleId, paragraphStyleId, Id, headerFooterText);
        // This closes defRPr. Anything that WriteHandoutFillAndFonts wrote as child content, after
        // all attributes, ends up inside this element.
        output.WriteEndElement();
    }

    /// <summary>
    /// Forwards to WriteHandoutRunStyleAttributes with the same values. headerFooterText and Id swap positions in the parameter
    /// list.
    /// </summary>
    private static void WriteHandoutSpanRunStyle(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator textId, System.Xml.XPath.XPathNavigator ParId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Id, System.Xml.XPath.XPathNavigator headerFooterText) {
        // Only the argument order changes. Callers that hold headerFooterText last can reach
        // WriteHandoutRunStyleAttributes through this method.
        WriteHandoutRunStyleAttributes(runtime, context, textId, ParId, headerFooterText, Id);
    }

    /// <summary>
    /// Adds b, i, u and kern to the open defRPr from every style named like textId. Then it calls
    /// WriteCharacterSpacing for each such style, and WriteHandoutFillAndFonts once at the end.
    /// </summary>
    private static void WriteHandoutRunStyleAttributes(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator textId, System.Xml.XPath.XPathNavigator ParId, System.Xml.XPath.XPathNavigator headerFooterText, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Id) {
        XPathNavigator parent = default(XPathNavigator);
        XPathNavigator grandParent = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);
        ElementContentIterator stylesIterator = default(ElementContentIterator);
        ElementContentIterator styleIterator = default(ElementContentIterator);
        XPathNavigator styleNameAttribute = default(XPathNavigator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator propertyAttribute = default(XPathNavigator);
        XmlQueryNodeSequence underlineStyles = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence underlineWidths = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence underlineColors = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;
        // The ancestor climb matches the one in WriteHandoutDefRPr. If context has fewer than
        // three ancestors, no b, i, u or kern attribute and no WriteCharacterSpacing call is
        // produced, but WriteHandoutFillAndFonts still runs.
        parent = SyncToNavigator(parent, context);
        if (parent.MoveToParent()) {
            grandParent = SyncToNavigator(grandParent, parent);
            if (grandParent.MoveToParent()) {
                root = SyncToNavigator(root, grandParent);
                if (root.MoveToParent()) {
                    stylesIterator.Create(root, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
                    while (stylesIterator.MoveNext()) {
                        styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (styleIterator.MoveNext()) {
                            styleNameAttribute = SyncToNavigator(styleNameAttribute, styleIterator.Current);
                            // Entries without the attribute, or with a name other than
                            // textId.Value, are skipped. Every entry that does match is processed
                            // in full, not only the first.
                            if (!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) || !string.Equals(styleNameAttribute.Value, textId.Value)) {
                                continue;
                            }

                            // b="1" is written only when some properties child has attribute 160
                            // equal to exactly "bold". Any other value, or no attribute at all,
                            // leaves b out, and no b="0" is ever written.
                            bool isBold = false;
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(160), runtime.GetAtomizedName(71)) && string.Equals(propertyAttribute.Value, "bold")) {
                                    isBold = true;
                                    break;
                                }
                            }
                            if (isBold) {
                                output.WriteStartAttributeLocalName("b");
                                output.WriteStringUnchecked("1");
                                output.WriteEndAttribute();
                            }

                            // The italic check follows the same rule with attribute 161 and the
                            // exact value "italic". A match writes i="1", and anything else writes
                            // nothing.
                            bool isItalic = false;
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(71)) && string.Equals(propertyAttribute.Value, "italic")) {
                                    isItalic = true;
                                    break;
                                }
                            }
                            if (isItalic) {
                                output.WriteStartAttributeLocalName("i");
                                output.WriteStringUnchecked("1");
                                output.WriteEndAttribute();
                            }

                            // Output is redirected into a temporary fragment so that what WriteHandoutUnderlineValue
                            // writes can be checked before it becomes the u value. The out
                            // parameter replaces output until EndRtfConstruction gives the
                            // previous writer back.
                            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/handOut.xsl", out output);
                            // This is the same runtime object, so WriteHandoutUnderlineValue writes into the fragment
                            // started above.
                            XmlQueryRuntime underlineRuntime = runtime;
                            // Each of the three sequences is reset for every matching style. WriteHandoutUnderlineValue
                            // then sees only the underline attributes of that style's properties
                            // elements.
                            underlineStyles = XmlQueryNodeSequence.CreateOrReuse(underlineStyles);
                            // This collects every attribute 170 from all properties children of
                            // the current entry, not only the first, so a style split over several
                            // properties elements contributes all of its values.
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6))) {
                                    underlineStyles.AddClone(propertyAttribute);
                                }
                            }
                            underlineWidths = XmlQueryNodeSequence.CreateOrReuse(underlineWidths);
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(171), runtime.GetAtomizedName(6))) {
                                    underlineWidths.AddClone(propertyAttribute);
                                }
                            }
                            underlineColors = XmlQueryNodeSequence.CreateOrReuse(underlineColors);
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(169), runtime.GetAtomizedName(6))) {
                                    underlineColors.AddClone(propertyAttribute);
                                }
                            }
                            // The three sequences may each be empty. WriteHandoutUnderlineValue
                            // receives them in the order style, width, color.
                            WriteHandoutUnderlineValue(underlineRuntime, underlineStyles, underlineWidths, underlineColors);
                            // This call must pair with StartRtfConstruction before any further
                            // attribute is written. Until it runs, output points into the fragment
                            // rather than into defRPr.
                            XPathNavigator underline = runtime.EndRtfConstruction(out output);
                            // An empty result from WriteHandoutUnderlineValue means no underline, and u is left out
                            // entirely.
                            if (!string.Equals(underline.Value, "")) {
                                output.WriteStartAttributeLocalName("u");
                                output.WriteStringUnchecked(underline.Value);
                                output.WriteEndAttribute();
                            }

                            // The kerning rules work in three parts. If the attribute (atom 162)
                            // is "true", kern is 1200. If it is "false", kern is 0. If it is
                            // missing from every properties child, kern is 0 as well. If the
                            // attribute is present with any other value, such as "TRUE", all three
                            // checks fail and no kern is written.
                            bool kerningOn = false;
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(propertyAttribute.Value, "true")) {
                                    kerningOn = true;
                                    break;
                                }
                            }
                            if (kerningOn) {
                                output.WriteStartAttributeLocalName("kern");
                                output.WriteStringUnchecked("1200");
                                output.WriteEndAttribute();
                            }

                            bool kerningOff = false;
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(propertyAttribute.Value, "false")) {
                                    kerningOff = true;
                                    break;
                                }
                            }
                            if (kerningOff) {
                                output.WriteStartAttributeLocalName("kern");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttribute();
                            }

                            // This check looks only at whether the attribute is present in any
                            // properties child, not at its value. That is why a present but
                            // unrecognised value produces no kern at all.
                            bool hasKerning = false;
                            propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (propertiesIterator.MoveNext()) {
                                propertyAttribute = SyncToNavigator(propertyAttribute, propertiesIterator.Current);
                                if (propertyAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6))) {
                                    hasKerning = true;
                                    break;
                                }
                            }
                            if (!hasKerning) {
                                output.WriteStartAttributeLocalName("kern");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttribute();
                            }

                            // WriteCharacterSpacing runs once per matching style, after all of that style's
                            // attributes are written.
                            WriteCharacterSpacing(runtime, styleIterator.Current);
                        }
                    }
                }
            }
        }
        // WriteHandoutFillAndFonts runs once after the style scan, even when no style matched textId. It receives both
        // style ids.
        WriteHandoutFillAndFonts(runtime, context, Id, headerFooterText, ParId, textId);
    }
}
