/*
 * Builds notes-master XML markup by writing straight into the shared runtime.Output writer:
 * date-time and body paragraphs, run attributes looked up in the styles.xml data source, and a
 * p:txBody whose list style gets an alignment. Each method works on the element that is currently
 * open on that writer, so the order of calls matters. Attributes can only be added while a start
 * tag is still open, and every element a method opens must be closed before it returns.
 * WriteNotesBodyTextBody opens p:txBody, writes the list style and then calls
 * WriteNotesBodyParagraphs for its single paragraph. The two RunStyle methods hand off to
 * attribute writers that read styles.xml and then call further writers. The paragraph methods walk
 * the same three-level child path from current, whose names come from atomized-name indices.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes a single a:p for current in one of two shapes, chosen by whether current has any
    /// element at the end of the three-level path 120/9, 16/17, 94/17. With none, it writes a
    /// date-time a:fld with an empty a:t, then a:endParaRPr. Otherwise it writes one a:r whose a:t
    /// joins the text of every such innermost element, then a:endParaRPr. For example, two middle
    /// children holding "Mon" and "day" give one a:t containing "Monday".
    /// </summary>
    private static void WriteNotesDateTimeParagraphs(XmlQueryRuntime runtime, XPathNavigator current) {
        ElementContentIterator fieldOuter = default(ElementContentIterator);
        ElementContentIterator fieldMiddle = default(ElementContentIterator);
        ElementContentIterator fieldInner = default(ElementContentIterator);
        ElementContentIterator runOuter = default(ElementContentIterator);
        ElementContentIterator runMiddle = default(ElementContentIterator);
        ElementContentIterator runInner = default(ElementContentIterator);
        ElementContentIterator textOuter = default(ElementContentIterator);
        ElementContentIterator textMiddle = default(ElementContentIterator);
        ElementContentIterator textInner = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        // The checked WriteStartElement opens a:p, and the start tag stays open. That is why the
        // unchecked namespace declarations below can still be attached to it.
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        bool hasText = false;
        // This is only an existence test. The !hasText condition on both loops stops the walk at
        // the first innermost element found. If current has no matching children at any level,
        // hasText stays false and the empty-paragraph branch runs.
        fieldOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasText && fieldOuter.MoveNext()) {
            fieldMiddle.Create(fieldOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!hasText && fieldMiddle.MoveNext()) {
                fieldInner.Create(fieldMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                hasText = fieldInner.MoveNext();
            }
        }

        if (!hasText) {
            // StartElementContentUnchecked closes the a:p start tag. From here on, nothing can add
            // an attribute to a:p, and the children are written with the unchecked calls.
            output.StartElementContentUnchecked();
            // The field's id and type are fixed literals and do not depend on the input. The a:t
            // inside the field is opened and closed with no text, so the field carries no date
            // string from current.
            output.WriteStartElementUnchecked("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("{0DF055E1-9ED0-4568-B092-CB4520033461}");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("datetime1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // This a:rPr carries only lang and smtClean and has no children. Its start tag is
            // closed and then ended straight away, producing an empty element.
            output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // a:endParaRPr comes after a:fld because the paragraph's children are written in
            // document order, and the run-level properties end the paragraph.
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }

        bool hasRun = false;
        // The probe is repeated with a second set of iterators because the first set has already
        // been advanced. Current and the path are the same, so hasRun ends up equal to hasText.
        runOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasRun && runOuter.MoveNext()) {
            runMiddle.Create(runOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!hasRun && runMiddle.MoveNext()) {
                runInner.Create(runMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                hasRun = runInner.MoveNext();
            }
        }

        if (hasRun) {
            // On this path the a:p start tag was never closed explicitly. The checked
            // WriteStartElement is therefore used here, so the writer handles the open a:p tag
            // before starting a:r.
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // a:r gets no attributes, so its start tag is closed at once and a:rPr follows as its
            // first child.
            output.StartElementContentUnchecked();
            // The run properties are fixed values (lang en-US, dirty 0, smtClean 0). No style
            // lookup is made for this run.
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
            // The checked form opens a:t because its content is written with the checked
            // WriteString below, which handles any escaping and the state of the open tag.
            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Unlike the probes, this third walk has no early exit. Each innermost element under
            // each middle child adds its whole string value in document order, with no separator.
            // For example, "Date" followed by ": " and "today" gives "Date: today".
            textOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
            while (textOuter.MoveNext()) {
                textMiddle.Create(textOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                while (textMiddle.MoveNext()) {
                    textInner.Create(textMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                    while (textInner.MoveNext()) {
                        output.WriteString(textInner.Current.Value);
                    }
                }
            }

            // The first call ends a:t and the second ends a:r. a:endParaRPr is then written as a
            // sibling of a:r inside a:p.
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dirty");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }

        // Closes the a:p opened at the top. This happens on both branches, since exactly one of
        // them wrote the paragraph's children.
        output.WriteEndElement();
    }

    /// <summary>
    /// Passes its arguments through to WriteNotesDateTimeRunAttributes unchanged.
    /// </summary>
    private static void WriteNotesDateTimeRunStyle(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator textId, XPathNavigator ParId) {
        XmlQueryOutput output = runtime.Output;
        WriteNotesDateTimeRunAttributes(runtime, current, textId, ParId);
    }

    /// <summary>
    /// Writes the run attributes b, i, u and kern onto the element the caller has open, so it must
    /// run before any child content is written there. It does this for each style in styles.xml
    /// whose name matches textId, then always calls WriteNotesDateTimeFillAndFonts. WriteNotesDateTimeFillAndFonts still runs when styles.xml is
    /// unavailable or no style matches, in which case no attributes are written here.
    /// </summary>
    private static void WriteNotesDateTimeRunAttributes(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator textId, XPathNavigator ParId) {
        DescendantIterator styles = default(DescendantIterator);
        XPathNavigator styleName = null;
        ElementContentIterator boldProperties = default(ElementContentIterator);
        XPathNavigator boldAttribute = null;
        ElementContentIterator italicProperties = default(ElementContentIterator);
        XPathNavigator italicAttribute = null;
        XmlQueryNodeSequence firstUnderlineValues = null;
        ElementContentIterator firstUnderlineProperties = default(ElementContentIterator);
        XPathNavigator firstUnderlineAttribute = null;
        XmlQueryNodeSequence secondUnderlineValues = null;
        ElementContentIterator secondUnderlineProperties = default(ElementContentIterator);
        XPathNavigator secondUnderlineAttribute = null;
        XmlQueryNodeSequence thirdUnderlineValues = null;
        ElementContentIterator thirdUnderlineProperties = default(ElementContentIterator);
        XPathNavigator thirdUnderlineAttribute = null;
        ElementContentIterator kernOnProperties = default(ElementContentIterator);
        XPathNavigator kernOnAttribute = null;
        ElementContentIterator kernOffProperties = default(ElementContentIterator);
        XPathNavigator kernOffAttribute = null;
        ElementContentIterator kernAnyProperties = default(ElementContentIterator);
        XPathNavigator kernAnyAttribute = null;
        XmlQueryOutput output = runtime.Output;
        // GetDataSource resolves styles.xml against the given base URI. When it returns null, the
        // whole style lookup is skipped and only the final call to WriteNotesDateTimeFillAndFonts
        // takes place.
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (stylesDocument != null) {
            // Walks every descendant of the styles document that passes name filter 4. The false
            // argument leaves the document node itself out of the walk.
            styles.Create(stylesDocument, runtime.GetNameFilter(4), false);
            while (styles.MoveNext()) {
                // SyncToNavigator repositions the same navigator object instead of creating a new
                // one. MoveToAttribute then moves styleName onto the attribute, so the code below
                // reaches the style element through styles.Current, not through styleName.
                styleName = SyncToNavigator(styleName, styles.Current);
                if (styleName.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                    // Compares the style's name attribute with textId's string value using ordinal
                    // equality. Every matching style is handled, not only the first, so each match
                    // writes its own set of attributes.
                    if (string.Equals(styleName.Value, textId.Value)) {
                        bool isBold = false;
                        // Searches the matched style's 84/6 children for attribute 160/71 with
                        // exactly the value "bold". The first hit ends the search. Any other
                        // value, including a different case, writes no b attribute, and b is never
                        // written as "0".
                        boldProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (boldProperties.MoveNext()) {
                            boldAttribute = SyncToNavigator(boldAttribute, boldProperties.Current);
                            if (boldAttribute.MoveToAttribute(runtime.GetAtomizedName(160), runtime.GetAtomizedName(71)) && string.Equals(boldAttribute.Value, "bold")) {
                                isBold = true;
                                break;
                            }
                        }

                        if (isBold) {
                            // WriteStartAttributeLocalName adds an attribute with no namespace to
                            // the element the caller left open. This only succeeds because no
                            // child content has been written yet.
                            output.WriteStartAttributeLocalName("b");
                            output.WriteStringUnchecked("1");
                            output.WriteEndAttribute();
                        }

                        bool isItalic = false;
                        // Same test as the bold one, using attribute 161/71 and the exact value
                        // "italic". i="1" is written only on a match.
                        italicProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (italicProperties.MoveNext()) {
                            italicAttribute = SyncToNavigator(italicAttribute, italicProperties.Current);
                            if (italicAttribute.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(71)) && string.Equals(italicAttribute.Value, "italic")) {
                                isItalic = true;
                                break;
                            }
                        }

                        if (isItalic) {
                            output.WriteStartAttributeLocalName("i");
                            output.WriteStringUnchecked("1");
                            output.WriteEndAttribute();
                        }

                        // Output now goes to a temporary tree that WriteUnderlineValue writes into. Nothing meant
                        // for the real element may be written before EndRtfConstruction hands the
                        // original writer back through output.
                        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl", out output);
                        // Each of the three sequences collects that one attribute from every
                        // properties child. A sequence stays empty when no child has the
                        // attribute, and WriteUnderlineValue gets all three in this order.
                        firstUnderlineValues = XmlQueryNodeSequence.CreateOrReuse(firstUnderlineValues);
                        firstUnderlineProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (firstUnderlineProperties.MoveNext()) {
                            firstUnderlineAttribute = SyncToNavigator(firstUnderlineAttribute, firstUnderlineProperties.Current);
                            if (firstUnderlineAttribute.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6))) {
                                // AddClone stores a copy of the navigator. firstUnderlineAttribute
                                // is moved again on the next loop pass, and without the copy every
                                // entry would follow it.
                                firstUnderlineValues.AddClone(firstUnderlineAttribute);
                            }
                        }

                        // The second sequence collects attribute 171/6 from the same 84/6
                        // children.
                        secondUnderlineValues = XmlQueryNodeSequence.CreateOrReuse(secondUnderlineValues);
                        secondUnderlineProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (secondUnderlineProperties.MoveNext()) {
                            secondUnderlineAttribute = SyncToNavigator(secondUnderlineAttribute, secondUnderlineProperties.Current);
                            if (secondUnderlineAttribute.MoveToAttribute(runtime.GetAtomizedName(171), runtime.GetAtomizedName(6))) {
                                secondUnderlineValues.AddClone(secondUnderlineAttribute);
                            }
                        }

                        // The third sequence collects attribute 169/6 from the same children.
                        thirdUnderlineValues = XmlQueryNodeSequence.CreateOrReuse(thirdUnderlineValues);
                        thirdUnderlineProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (thirdUnderlineProperties.MoveNext()) {
                            thirdUnderlineAttribute = SyncToNavigator(thirdUnderlineAttribute, thirdUnderlineProperties.Current);
                            if (thirdUnderlineAttribute.MoveToAttribute(runtime.GetAtomizedName(169), runtime.GetAtomizedName(6))) {
                                thirdUnderlineValues.AddClone(thirdUnderlineAttribute);
                            }
                        }

                        // Whatever WriteUnderlineValue writes goes into the temporary tree, not
                        // into the element that is receiving attributes.
                        WriteUnderlineValue(runtime, firstUnderlineValues, secondUnderlineValues, thirdUnderlineValues);
                        // Once output is restored, the text WriteUnderlineValue produced is read back as a single
                        // string value.
                        XPathNavigator underline = runtime.EndRtfConstruction(out output);

                        // When WriteUnderlineValue produces no text, no u attribute is written at all.
                        if (!string.Equals(underline.Value, "")) {
                            output.WriteStartAttributeLocalName("u");
                            // The string read back from the temporary tree becomes the u value
                            // unchanged. Attribute 162/6 is then checked three times for kern
                            // below.
                            output.WriteStringUnchecked(underline.Value);
                            output.WriteEndAttribute();
                        }

                        // If a child has attribute 162/6 equal to "true", kern="1200" is written.
                        bool isKernOn = false;
                        kernOnProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (kernOnProperties.MoveNext()) {
                            kernOnAttribute = SyncToNavigator(kernOnAttribute, kernOnProperties.Current);
                            if (kernOnAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kernOnAttribute.Value, "true")) {
                                isKernOn = true;
                                break;
                            }
                        }

                        if (isKernOn) {
                            output.WriteStartAttributeLocalName("kern");
                            output.WriteStringUnchecked("1200");
                            output.WriteEndAttribute();
                        }

                        // If a child has attribute 162/6 equal to "false", kern="0" is written.
                        bool isKernOff = false;
                        kernOffProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (kernOffProperties.MoveNext()) {
                            kernOffAttribute = SyncToNavigator(kernOffAttribute, kernOffProperties.Current);
                            if (kernOffAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kernOffAttribute.Value, "false")) {
                                isKernOff = true;
                                break;
                            }
                        }

                        if (isKernOff) {
                            output.WriteStartAttributeLocalName("kern");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttribute();
                        }

                        // If no child has attribute 162/6 at all, kern="0" is written as the
                        // default. Tracing the cases: the attribute is absent, so isKernOn,
                        // isKernOff and hasKern are all false, giving kern="0". With "true", only
                        // the first test hits, giving kern="1200". With any other value, such as
                        // "yes", hasKern is true but neither of the first two tests matches, so no
                        // kern is written.
                        bool hasKern = false;
                        kernAnyProperties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (kernAnyProperties.MoveNext()) {
                            kernAnyAttribute = SyncToNavigator(kernAnyAttribute, kernAnyProperties.Current);
                            if (kernAnyAttribute.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6))) {
                                hasKern = true;
                                break;
                            }
                        }

                        if (!hasKern) {
                            output.WriteStartAttributeLocalName("kern");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttribute();
                        }

                        // WriteCharacterSpacing gets the matched style element. It is called only after all of this
                        // style's attributes have been written.
                        WriteCharacterSpacing(runtime, styles.Current);
                    }
                }
            }
        }

        // Runs after the style loop whether or not styles.xml was found or matched. It receives
        // ParId before textId, which is the reverse of this method's parameter order.
        WriteNotesDateTimeFillAndFonts(runtime, current, ParId, textId);
    }

    /// <summary>
    /// Writes p:txBody. The order of children is whatever WritePlaceholderBodyProperties writes, then a:lstStyle containing
    /// a:lvl1pPr, then the paragraph from WriteNotesBodyParagraphs. a:lvl1pPr gets an algn attribute from the paragraph
    /// style in styles.xml, and WriteNotesBodyDefRPr also writes into it.
    /// </summary>
    private static void WriteNotesBodyTextBody(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryNodeSequence styleNames = null;
        XPathNavigator styleNameAttribute = null;
        ElementContentIterator checkOuter = default(ElementContentIterator);
        ElementContentIterator checkMiddle = default(ElementContentIterator);
        XPathNavigator checkAttribute = null;
        XPathNavigator ownStyleAttribute = null;
        ElementContentIterator valueOuter = default(ElementContentIterator);
        ElementContentIterator valueMiddle = default(ElementContentIterator);
        XPathNavigator valueAttribute = null;
        ElementContentIterator paragraphOuter = default(ElementContentIterator);
        ElementContentIterator paragraphMiddle = default(ElementContentIterator);
        DescendantIterator styles = default(DescendantIterator);
        XPathNavigator styleName = null;
        ElementContentIterator centerProperties = default(ElementContentIterator);
        XPathNavigator centerAttribute = null;
        ElementContentIterator endProperties = default(ElementContentIterator);
        XPathNavigator endAttribute = null;
        ElementContentIterator justifyProperties = default(ElementContentIterator);
        XPathNavigator justifyAttribute = null;
        XmlQueryOutput output = runtime.Output;
        // The checked WriteStartElement opens p:txBody. The a prefix is declared here, so every
        // DrawingML descendant written below, including those from the called methods, can use it.
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // The sequence holds current's own style-name attribute when it has one and is empty
        // otherwise. WritePlaceholderBodyProperties receives it together with an empty string.
        styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
        // Positions a reusable navigator on current so that its 27/26 attribute can be checked
        // without moving current itself.
        styleNameAttribute = SyncToNavigator(styleNameAttribute, current);

        if (styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
            styleNames.AddClone(styleNameAttribute);
        }

        WritePlaceholderBodyProperties(runtime, current, @"", styleNames);
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // a:lstStyle and a:lvl1pPr are left open. The algn attribute below and
        // WriteNotesBodyDefRPr both write into a:lvl1pPr, so both must run before that element is
        // closed.
        output.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");

        bool hasParagraphStyle = false;
        // Looks for the first middle-level child (16/17) that carries attribute 27/17. The break
        // ends only the inner loop, and the outer loop then stops through its !hasParagraphStyle
        // condition.
        checkOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasParagraphStyle && checkOuter.MoveNext()) {
            checkMiddle.Create(checkOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (checkMiddle.MoveNext()) {
                checkAttribute = SyncToNavigator(checkAttribute, checkMiddle.Current);
                if (checkAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    hasParagraphStyle = true;
                    break;
                }
            }
        }

        // The paragraph style is resolved in this order: the first middle child's 27/17 attribute,
        // then current's own 27/26 attribute, then "". For example, if no middle child has the
        // attribute and current has 27/26 set, that value is used.
        string paragraphStyle = "";
        if (hasParagraphStyle) {
            bool styleFound = false;
            // Repeats the search in order to read the value. Because it breaks at the same first
            // element, the value always comes from the earliest qualifying child in document
            // order.
            valueOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
            while (!styleFound && valueOuter.MoveNext()) {
                valueMiddle.Create(valueOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                while (valueMiddle.MoveNext()) {
                    valueAttribute = SyncToNavigator(valueAttribute, valueMiddle.Current);
                    if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                        paragraphStyle = valueAttribute.Value;
                        styleFound = true;
                        break;
                    }
                }
            }
        } else {
            // Reached only when no middle child has the attribute. If current also lacks 27/26,
            // paragraphStyle stays "".
            ownStyleAttribute = SyncToNavigator(ownStyleAttribute, current);
            if (ownStyleAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
                paragraphStyle = ownStyleAttribute.Value;
            }
        }

        // The string is wrapped in a navigator so it can be compared through .Value and handed to
        // WriteNotesBodyDefRPr.
        XPathNavigator paragraphStyleName = runtime.TextRtfConstruction(paragraphStyle, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");

        // A separate test for whether any middle-level child exists at all; no innermost element
        // is needed. Without one, no algn is written, even when a style name was resolved.
        bool hasParagraph = false;
        paragraphOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasParagraph && paragraphOuter.MoveNext()) {
            paragraphMiddle.Create(paragraphOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            hasParagraph = paragraphMiddle.MoveNext();
        }

        if (hasParagraph) {
            // Same styles.xml lookup as for the run attributes. A null result simply leaves
            // a:lvl1pPr without algn.
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
            if (stylesDocument != null) {
                styles.Create(stylesDocument, runtime.GetNameFilter(4), false);
                while (styles.MoveNext()) {
                    styleName = SyncToNavigator(styleName, styles.Current);
                    if (styleName.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                        // Ordinal comparison with the resolved style name. When paragraphStyle is
                        // "", only a style whose name attribute is itself empty matches.
                        if (string.Equals(styleName.Value, paragraphStyleName.Value)) {
                            // The algn attribute is opened before its value is known. Nothing else
                            // may be written to the output until WriteStringUnchecked and
                            // WriteEndAttribute complete it below.
                            output.WriteStartAttributeLocalName("algn");
                            // Starts from "l", then tests the 53/6 children's 168/71 attribute for
                            // "center", then "end", then "justify". The first value found decides
                            // the result, giving "ctr", "r" or "just". For example, "end" gives
                            // algn="r", while "start" or a missing attribute leaves "l".
                            string alignment = "l";

                            bool isCenter = false;
                            centerProperties.Create(styles.Current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
                            while (centerProperties.MoveNext()) {
                                centerAttribute = SyncToNavigator(centerAttribute, centerProperties.Current);
                                if (centerAttribute.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(centerAttribute.Value, "center")) {
                                    isCenter = true;
                                    break;
                                }
                            }

                            if (isCenter) {
                                alignment = "ctr";
                            } else {
                                bool isEnd = false;
                                endProperties.Create(styles.Current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
                                while (endProperties.MoveNext()) {
                                    endAttribute = SyncToNavigator(endAttribute, endProperties.Current);
                                    if (endAttribute.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(endAttribute.Value, "end")) {
                                        isEnd = true;
                                        break;
                                    }
                                }

                                if (isEnd) {
                                    alignment = "r";
                                } else {
                                    bool isJustify = false;
                                    justifyProperties.Create(styles.Current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
                                    while (justifyProperties.MoveNext()) {
                                        justifyAttribute = SyncToNavigator(justifyAttribute, justifyProperties.Current);
                                        if (justifyAttribute.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(justifyAttribute.Value, "justify")) {
                                            isJustify = true;
                                            break;
                                        }
                                    }

                                    if (isJustify) {
                                        alignment = "just";
                                    }
                                }
                            }

                            // Completes the attribute that was opened above. Each matching style
                            // writes one algn value.
                            output.WriteStringUnchecked(alignment);
                            output.WriteEndAttribute();
                        }
                    }
                }
            }
        }

        // WriteNotesBodyDefRPr is called while a:lvl1pPr is still open. The two WriteEndElement calls that follow
        // then close a:lvl1pPr and a:lstStyle.
        WriteNotesBodyDefRPr(runtime, current, paragraphStyleName);
        output.WriteEndElement();
        output.WriteEndElement();
        // The paragraph is written only after a:lstStyle is closed, so it becomes the next child
        // of p:txBody.
        WriteNotesBodyParagraphs(runtime, current);
        // Closes p:txBody, the element opened at the start of this method.
        output.WriteEndElement();
    }

    /// <summary>
    /// Has the same shape as WriteNotesDateTimeParagraphs, with two differences. An empty paragraph gets only endParaRPr and
    /// no date field, and the run's rPr also carries err="1".
    /// </summary>
    private static void WriteNotesBodyParagraphs(XmlQueryRuntime runtime, XPathNavigator current) {
        ElementContentIterator emptyOuter = default(ElementContentIterator);
        ElementContentIterator emptyMiddle = default(ElementContentIterator);
        ElementContentIterator emptyInner = default(ElementContentIterator);
        ElementContentIterator runOuter = default(ElementContentIterator);
        ElementContentIterator runMiddle = default(ElementContentIterator);
        ElementContentIterator runInner = default(ElementContentIterator);
        ElementContentIterator textOuter = default(ElementContentIterator);
        ElementContentIterator textMiddle = default(ElementContentIterator);
        ElementContentIterator textInner = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        // The checked WriteStartElement opens a:p and leaves its start tag open for the unchecked
        // namespace declarations that follow.
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        bool hasText = false;
        // Existence probe over the same three-level path. The !hasText condition stops both loops
        // at the first innermost element, and an empty current leaves hasText false.
        emptyOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasText && emptyOuter.MoveNext()) {
            emptyMiddle.Create(emptyOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!hasText && emptyMiddle.MoveNext()) {
                emptyInner.Create(emptyMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                hasText = emptyInner.MoveNext();
            }
        }

        // As in WriteNotesDateTimeParagraphs, the checks for hasText and hasRun are identical, so an a:p gets either the
        // bare endParaRPr or one run, never both.
        if (!hasText) {
            // Closes the a:p start tag before the lone a:endParaRPr, which carries only lang.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }

        bool hasRun = false;
        // A second probe using fresh iterators, because the first set has already been advanced.
        runOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasRun && runOuter.MoveNext()) {
            runMiddle.Create(runOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!hasRun && runMiddle.MoveNext()) {
                runInner.Create(runMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                hasRun = runInner.MoveNext();
            }
        }

        if (hasRun) {
            // On this path the a:p start tag is still open, so the checked WriteStartElement is
            // used to start a:r.
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dirty");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            // Apart from the date field, err="1" is the only output that differs from
            // WriteNotesDateTimeParagraphs' run. The remaining rPr values are the same fixed
            // literals.
            output.WriteStartAttributeUnchecked("err");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Collects the text of every innermost element, in document order and with no
            // separator, into a single a:t. For example, "A" and "B" give "AB".
            textOuter.Create(current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
            while (textOuter.MoveNext()) {
                textMiddle.Create(textOuter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                while (textMiddle.MoveNext()) {
                    textInner.Create(textMiddle.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                    while (textInner.MoveNext()) {
                        output.WriteString(textInner.Current.Value);
                    }
                }
            }

            // Ends a:t and then a:r. a:endParaRPr follows as the last child of a:p.
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dirty");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }

        // Closes the a:p opened at the top of this method, on both branches.
        output.WriteEndElement();
    }

    /// <summary>
    /// Passes its arguments through to WriteNotesBodyRunAttributes unchanged.
    /// </summary>
    private static void WriteNotesBodyRunStyle(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator textId, XPathNavigator ParId) {
        XmlQueryOutput output = runtime.Output;
        WriteNotesBodyRunAttributes(runtime, current, textId, ParId);
    }
}
