/*
 * Writes DrawingML text-body markup for notes-master placeholders. It reads the context node's
 * paragraph and span children, plus the style elements of the styles.xml data source, and streams
 * elements and attributes to the runtime's XmlQueryOutput. The two text-body writers share one
 * path. They open p:txBody, emit body properties and an a:lstStyle/a:lvl1pPr whose alignment comes
 * from the first styled span, and delegate run properties and paragraphs to other writers.
 * HasChildAttribute and CollectChildAttributes are the shared lookups. They test or gather
 * attributes on the child elements of one style element. Call order matters because attributes can
 * only be written on the element most recently opened, before any of its content.
 */
using System;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Output nesting is txBody &gt; bodyPr (via WritePlaceholderBodyProperties), then lstStyle
    /// &gt; lvl1pPr, then the paragraph. The three explicit closes at the end depend on every
    /// callee leaving the nesting balanced.
    /// </summary>
    private static void WriteNotesPlaceholderTextBody(XmlQueryRuntime runtime, XPathNavigator context) {
        // Holds at most one node, the context's attribute with atomized name 27/26. It is empty
        // when that attribute is missing, and it is handed to WritePlaceholderBodyProperties as a
        // node set.
        XmlQueryNodeSequence contextStyles = null;
        XPathNavigator contextNavigator = null;
        XPathNavigator fallbackNavigator = null;
        ElementContentIterator paragraphIterator = new ElementContentIterator();
        ElementContentIterator spanIterator = new ElementContentIterator();
        XPathNavigator spanNavigator = null;
        DescendantIterator styleIterator = new DescendantIterator();
        XPathNavigator styleNavigator = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // CreateOrReuse clears and reuses the sequence if it already exists. Here it is always
        // new, so this simply creates it.
        contextStyles = XmlQueryNodeSequence.CreateOrReuse(contextStyles);
        contextNavigator = SyncToNavigator(contextNavigator, context);
        if (contextNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
            contextStyles.AddClone(contextNavigator);
        }
        WritePlaceholderBodyProperties(runtime, context, "", contextStyles);
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");

        // Finds the style name for lvl1pPr. The first span (child 16/17 of a paragraph child
        // 120/9) carrying attribute 27/17 wins. The inner break and the outer loop condition stop
        // the search at that first hit in document order.
        bool hasSpanStyle = false;
        paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasSpanStyle && paragraphIterator.MoveNext()) {
            spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (spanIterator.MoveNext()) {
                spanNavigator = SyncToNavigator(spanNavigator, spanIterator.Current);
                if (spanNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    hasSpanStyle = true;
                    break;
                }
            }
        }
        // When no span carries the attribute, the context's own 27/26 attribute is used. When that
        // is also absent, the name is the empty string, and it then can only match a style element
        // whose 40/6 attribute is empty.
        string text1;
        if (hasSpanStyle) {
            // spanNavigator is still positioned on the matched attribute, because MoveToAttribute
            // moved it there before the break. Its Value is therefore the attribute's text, not
            // the span's content.
            text1 = spanNavigator.Value;
        }
        else {
            fallbackNavigator = SyncToNavigator(fallbackNavigator, context);
            text1 = (fallbackNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26)) ? fallbackNavigator.Value : "");
        }
        // Wraps the chosen name as a text node so it can be compared through navigator1.Value
        // below and passed on to WriteNotesPlaceholderDefRPr.
        XPathNavigator navigator1 = runtime.TextRtfConstruction(text1, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");

        // A separate check: alignment is only looked up if at least one paragraph has at least one
        // span, styled or not. A body with paragraphs but no spans gets no algn attribute.
        bool hasSpan = false;
        paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasSpan && paragraphIterator.MoveNext()) {
            spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            hasSpan = spanIterator.MoveNext();
        }
        if (hasSpan) {
            XPathNavigator navigator5 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
            if (navigator5 != null) {
                // Walks every descendant of styles.xml that passes name filter 4. Each one whose
                // 40/6 attribute equals the chosen name contributes alignment.
                styleIterator.Create(navigator5, runtime.GetNameFilter(4), false);
                while (styleIterator.MoveNext()) {
                    styleNavigator = SyncToNavigator(styleNavigator, styleIterator.Current);
                    // The comparison is ordinal and case-sensitive. Style elements without the
                    // 40/6 attribute are skipped.
                    if (!styleNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) || !string.Equals(styleNavigator.Value, navigator1.Value)) {
                        continue;
                    }
                    // algn goes onto the still-open lvl1pPr before WriteNotesPlaceholderDefRPr
                    // writes any child content. Moving this after that call would place the
                    // attribute after element content.
                    output.WriteStartAttributeLocalName("algn");
                    string alignment;
                    // Maps the value of attribute 168/71 on a 53/6 child of the style. For
                    // example, "center" gives "ctr", "end" gives "r", "justify" gives "just". Any
                    // other value, or no such attribute, gives "l". The checks run in that order,
                    // so the first matching value wins.
                    if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "center")) {
                        alignment = "ctr";
                    }
                    else if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "end")) {
                        alignment = "r";
                    }
                    else if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "justify")) {
                        alignment = "just";
                    }
                    else {
                        alignment = "l";
                    }
                    output.WriteStringUnchecked(alignment);
                    output.WriteEndAttribute();
                }
            }
        }
        // Receives the same wrapped style name used for alignment, so run defaults and alignment
        // come from the same style lookup.
        WriteNotesPlaceholderDefRPr(runtime, context, navigator1);
        // Closes lvl1pPr; the next close ends lstStyle. Both must close before the paragraph is
        // written, because it is a sibling of lstStyle inside txBody.
        output.WriteEndElement();
        output.WriteEndElement();
        WriteNotesPlaceholderParagraph(runtime, context);
        // Closes p:txBody opened at the top of the method.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes exactly one a:p for the whole context, merging all text of all paragraphs into a
    /// single run rather than one a:p per source paragraph.
    /// </summary>
    private static void WriteNotesPlaceholderParagraph(XmlQueryRuntime runtime, XPathNavigator context) {
        ElementContentIterator paragraphIterator = new ElementContentIterator();
        ElementContentIterator spanIterator = new ElementContentIterator();
        ElementContentIterator textIterator = new ElementContentIterator();
        XmlQueryOutput output = runtime.Output;
        // Only the office, pzip and r prefixes are declared here; the a prefix is taken from the
        // element's own name.
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        // Looks for any text element (child 94/17 of a span). The nested loop conditions stop both
        // levels at the first one found.
        bool hasText = false;
        paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasText && paragraphIterator.MoveNext()) {
            spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (!hasText && spanIterator.MoveNext()) {
                textIterator.Create(spanIterator.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                hasText = textIterator.MoveNext();
            }
        }
        // With no text, the paragraph contains only an a:endParaRPr with lang="en-US", giving an
        // empty placeholder paragraph.
        if (!hasText) {
            // The unchecked writer calls need the attribute section of a:p marked as finished
            // before a child element starts. Each StartElementContentUnchecked below serves the
            // same purpose for the element just opened.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }
        else {
            // The text case writes a single a:r whose a:rPr fixes lang="en-US" and sets dirty and
            // smtClean to "0". No source formatting is copied into this run.
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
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
            // The a:t content is every text element's string value, appended in document order
            // with no separator. Paragraph "Click" plus paragraph "here" becomes "Clickhere".
            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The paragraph iterator is re-created because the search above already advanced it;
            // reusing it without Create would continue past the first hit.
            paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
            while (paragraphIterator.MoveNext()) {
                spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                while (spanIterator.MoveNext()) {
                    textIterator.Create(spanIterator.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                    while (textIterator.MoveNext()) {
                        output.WriteString(textIterator.Current.Value);
                    }
                }
            }
            // Closes a:t and then a:r, so the following endParaRPr becomes a sibling of the run
            // inside a:p.
            output.WriteEndElement();
            output.WriteEndElement();
            // This endParaRPr additionally carries dirty="0", unlike the one in the no-text
            // branch.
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
        // Closes the a:p opened at the start; both branches leave the same nesting depth.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Forwards unchanged to WriteNotesPlaceholderRunAttributes.
    /// </summary>
    private static void WriteNotesPlaceholderRunStyle(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator textId, XPathNavigator ParId) {
        WriteNotesPlaceholderRunAttributes(runtime, context, textId, ParId);
    }
    
    /// <summary>
    /// Writes run-level attributes (b, i, u, kern, then character spacing) onto whatever element
    /// the caller has open. It then always hands over to WriteNotesPlaceholderFillAndFonts, even
    /// when styles.xml is unavailable.
    /// </summary>
    private static void WriteNotesPlaceholderRunAttributes(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator textId, XPathNavigator ParId) {
        DescendantIterator styleIterator = new DescendantIterator();
        XPathNavigator styleNavigator = null;
        XmlQueryNodeSequence firstUnderlineAttributes = null;
        XmlQueryNodeSequence secondUnderlineAttributes = null;
        XmlQueryNodeSequence thirdUnderlineAttributes = null;
        XmlQueryOutput output = runtime.Output;
        XPathNavigator styles;
        // A null data source skips every style attribute. In that case only the fill and font
        // output from the final call is produced.
        if ((styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl")) != null) {
            styleIterator.Create(styles, runtime.GetNameFilter(4), false);
            while (styleIterator.MoveNext()) {
                styleNavigator = SyncToNavigator(styleNavigator, styleIterator.Current);
                // Only style elements whose 40/6 attribute equals textId's value contribute. If
                // several match, each writes its own attributes in turn.
                if (!styleNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) || !string.Equals(styleNavigator.Value, textId.Value)) {
                    continue;
                }
                // b="1" is written when any 84/6 child has attribute 160/71 equal to "bold", and
                // i="1" for attribute 161/71 equal to "italic". Other values add nothing.
                if (HasChildAttribute(runtime, styleIterator.Current, 84, 6, 160, 71, "bold")) {
                    output.WriteStartAttributeLocalName("b");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttribute();
                }
                if (HasChildAttribute(runtime, styleIterator.Current, 84, 6, 161, 71, "italic")) {
                    output.WriteStartAttributeLocalName("i");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttribute();
                }
                // Redirects output into a temporary tree. The out parameter rebinds the local
                // output, so everything WriteUnderlineValue writes lands in that tree instead of
                // the open element.
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl", out output);
                // Gathers attributes 170, 171 and 169 from the style's 84/6 children as three node
                // sets. The sequences are cleared and reused on each matching style, so values
                // from an earlier match do not carry over.
                firstUnderlineAttributes = CollectChildAttributes(runtime, styleIterator.Current, firstUnderlineAttributes, 170);
                secondUnderlineAttributes = CollectChildAttributes(runtime, styleIterator.Current, secondUnderlineAttributes, 171);
                thirdUnderlineAttributes = CollectChildAttributes(runtime, styleIterator.Current, thirdUnderlineAttributes, 169);
                WriteUnderlineValue(runtime, firstUnderlineAttributes, secondUnderlineAttributes, thirdUnderlineAttributes);
                // Ends the temporary tree and rebinds output back to the real writer. Writing the
                // u attribute before this call would send it into the discarded tree.
                XPathNavigator underline = runtime.EndRtfConstruction(out output);
                // u is only written when WriteUnderlineValue produced non-empty text, so a style
                // without underline settings adds no u attribute.
                if (!string.Equals(underline.Value, "")) {
                    output.WriteStartAttributeLocalName("u");
                    output.WriteStringUnchecked(underline.Value);
                    output.WriteEndAttribute();
                }
                // Attribute 162/6 on an 84/6 child sets kerning. "true" gives kern="1200", "false"
                // gives kern="0", and a missing attribute also gives kern="0". Any other present
                // value writes no kern.
                if (HasChildAttribute(runtime, styleIterator.Current, 84, 6, 162, 6, "true")) {
                    output.WriteStartAttributeLocalName("kern");
                    output.WriteStringUnchecked("1200");
                    output.WriteEndAttribute();
                }
                if (HasChildAttribute(runtime, styleIterator.Current, 84, 6, 162, 6, "false")) {
                    output.WriteStartAttributeLocalName("kern");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttribute();
                }
                // A null value makes HasChildAttribute a pure presence test, so this branch is
                // taken only when no 84/6 child has the attribute at all.
                if (!HasChildAttribute(runtime, styleIterator.Current, 84, 6, 162, 6, null)) {
                    output.WriteStartAttributeLocalName("kern");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttribute();
                }
                // Receives the matched style element, so spacing comes from the same style as the
                // attributes above.
                WriteCharacterSpacing(runtime, styleIterator.Current);
            }
        }
        // Runs once after the style loop, with ParId passed before textId.
        WriteNotesPlaceholderFillAndFonts(runtime, context, ParId, textId);
    }
    
    /// <summary>
    /// Same steps as WriteNotesPlaceholderTextBody, but finishes with WriteNotesDateTimeDefRPr and WriteNotesDateTimeParagraphs instead of to and WriteNotesPlaceholderParagraph.
    /// </summary>
    private static void WriteNotesDateTimeTextBody(XmlQueryRuntime runtime, XPathNavigator context) {
        // Body matches WriteNotesPlaceholderTextBody line for line up to the lvl1pPr default run
        // properties. Changes to the style-name or alignment lookup must be made in both methods
        // to keep them consistent.
        XmlQueryNodeSequence contextStyles = null;
        XPathNavigator contextNavigator = null;
        XPathNavigator fallbackNavigator = null;
        ElementContentIterator paragraphIterator = new ElementContentIterator();
        ElementContentIterator spanIterator = new ElementContentIterator();
        XPathNavigator spanNavigator = null;
        DescendantIterator styleIterator = new DescendantIterator();
        XPathNavigator styleNavigator = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        contextStyles = XmlQueryNodeSequence.CreateOrReuse(contextStyles);
        contextNavigator = SyncToNavigator(contextNavigator, context);
        if (contextNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
            contextStyles.AddClone(contextNavigator);
        }
        WritePlaceholderBodyProperties(runtime, context, "", contextStyles);
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");

        // Same first-styled-span search as in WriteNotesPlaceholderTextBody, with the same
        // fallback to the context's 27/26 attribute or the empty string.
        bool hasSpanStyle = false;
        paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasSpanStyle && paragraphIterator.MoveNext()) {
            spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (spanIterator.MoveNext()) {
                spanNavigator = SyncToNavigator(spanNavigator, spanIterator.Current);
                if (spanNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    hasSpanStyle = true;
                    break;
                }
            }
        }
        string text1;
        if (hasSpanStyle) {
            text1 = spanNavigator.Value;
        }
        else {
            fallbackNavigator = SyncToNavigator(fallbackNavigator, context);
            text1 = (fallbackNavigator.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26)) ? fallbackNavigator.Value : "");
        }
        XPathNavigator navigator1 = runtime.TextRtfConstruction(text1, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");

        bool hasSpan = false;
        paragraphIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!hasSpan && paragraphIterator.MoveNext()) {
            spanIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            hasSpan = spanIterator.MoveNext();
        }
        if (hasSpan) {
            XPathNavigator navigator5 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
            if (navigator5 != null) {
                styleIterator.Create(navigator5, runtime.GetNameFilter(4), false);
                while (styleIterator.MoveNext()) {
                    styleNavigator = SyncToNavigator(styleNavigator, styleIterator.Current);
                    if (!styleNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) || !string.Equals(styleNavigator.Value, navigator1.Value)) {
                        continue;
                    }
                    // As before, algn must be written here, while lvl1pPr is open and empty,
                    // before WriteNotesDateTimeDefRPr adds content.
                    output.WriteStartAttributeLocalName("algn");
                    string alignment;
                    if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "center")) {
                        alignment = "ctr";
                    }
                    else if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "end")) {
                        alignment = "r";
                    }
                    else if (HasChildAttribute(runtime, styleIterator.Current, 53, 6, 168, 71, "justify")) {
                        alignment = "just";
                    }
                    else {
                        alignment = "l";
                    }
                    output.WriteStringUnchecked(alignment);
                    output.WriteEndAttribute();
                }
            }
        }
        // Date-time specific defaults take the same wrapped style name used for alignment.
        WriteNotesDateTimeDefRPr(runtime, context, navigator1);
        output.WriteEndElement();
        output.WriteEndElement();
        // Paragraphs are written after lstStyle is closed, inside txBody, which the last close
        // then ends.
        WriteNotesDateTimeParagraphs(runtime, context);
        output.WriteEndElement();
    }

    /// <summary>
    /// Returns true on the first child element named childName/childNamespace that has the given
    /// attribute and, if value is non-null, whose attribute text equals value exactly. A parent
    /// with no such child returns false. Example: value "end" fails against "End" because the
    /// comparison is ordinal.
    /// </summary>
    private static bool HasChildAttribute(XmlQueryRuntime runtime, XPathNavigator parent, int childName, int childNamespace, int attributeName, int attributeNamespace, string value) {
        ElementContentIterator children = new ElementContentIterator();
        XPathNavigator attribute = null;
        children.Create(parent, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(childNamespace));
        while (children.MoveNext()) {
            // One navigator is re-synced for each child, so moving it onto the attribute does not
            // disturb the iterator's own position.
            attribute = SyncToNavigator(attribute, children.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(attributeNamespace))
                && (value == null || string.Equals(attribute.Value, value))) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Collects the attribute attributeName (namespace 6) from every 84/6 child of parent, in
    /// document order. The child name and namespace are fixed; only the attribute's local name
    /// varies.
    /// </summary>
    private static XmlQueryNodeSequence CollectChildAttributes(XmlQueryRuntime runtime, XPathNavigator parent, XmlQueryNodeSequence sequence, int attributeName) {
        ElementContentIterator children = new ElementContentIterator();
        XPathNavigator attribute = null;
        // An existing sequence is cleared rather than appended to. The caller must store the
        // returned value, since a new sequence is created when the argument is null.
        sequence = XmlQueryNodeSequence.CreateOrReuse(sequence);
        children.Create(parent, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (children.MoveNext()) {
            attribute = SyncToNavigator(attribute, children.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(6))) {
                // A clone is stored because the same navigator moves on to the next child. Without
                // cloning, every entry would end up at the last position.
                sequence.AddClone(attribute);
            }
        }
        return sequence;
    }
}
