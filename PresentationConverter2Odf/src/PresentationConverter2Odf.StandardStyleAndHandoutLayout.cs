public static partial class PresentationConverter2Odf
{
    /// <summary>
    /// Writes two sibling elements into the transformation's current output position. The first is
    /// a graphic-family style named "standard" that sets drawing, bullet-list, paragraph and text
    /// defaults. The second is a presentation page layout named "AL0T26" that holds nine handout
    /// placeholders. Every value is a literal, so each call writes the same XML. The parameter must
    /// not be null, because its Output property is read at once. The output must be at a point
    /// where a new element may begin.
    /// </summary>
    private static void WriteStandardStyleAndHandoutLayout(System.Xml.Xsl.Runtime.XmlQueryRuntime w)
    {
        // All writes below go through this one sequential writer, so their order is the document
        // order. Each element needs its namespace declarations and attributes first, then
        // StartElementContentUnchecked, then its children, then an end call. The end call must
        // match the element opened most recently. Moving any call out of that order changes the
        // nesting or breaks the output.
        System.Xml.Xsl.Runtime.XmlQueryOutput wr = w.Output;
        // Only the two top-level elements use the plain WriteStartElement and WriteEndElement
        // pair. Every nested element and attribute uses an Unchecked call and passes its prefix,
        // local name and namespace URI in full. Those three strings must stay in step with the
        // declarations written on this element.
        wr.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // These 26 declarations, plus the style prefix bound by the element itself, bind every
        // prefix that the attributes and children below use: draw, svg, fo, text, style and
        // presentation. Declarations apply only to this element and its descendants. The page
        // layout written after this element is a sibling, so it repeats the whole set.
        wr.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        wr.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        wr.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        wr.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        wr.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        wr.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        wr.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        wr.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        wr.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        wr.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
        wr.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        wr.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        wr.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
        wr.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
        wr.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
        wr.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        wr.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        wr.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        wr.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        wr.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        // The name "standard" is the key by which other styles or drawing objects can select this
        // style. The family "graphic" makes it a style for drawing shapes. Both attributes must be
        // written before StartElementContentUnchecked, because that call closes the start tag and
        // no attribute can be added to the element afterwards.
        wr.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("standard");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("graphic");
        wr.WriteEndAttributeUnchecked();
        // Ends the style element's start tag. Everything written until the matching
        // WriteEndElement becomes its child content: graphic-properties, then
        // paragraph-properties, then text-properties, in that order.
        wr.StartElementContentUnchecked();
        // graphic-properties holds the shape defaults: stroke, arrow markers, fill and inner
        // padding. Its start tag is closed further down so that the list-style element nests
        // inside it. The element itself is closed only after all ten bullet levels have been
        // written.
        wr.WriteStartElementUnchecked("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // The stroke is solid, drawn in #385d8a and 0.07cm wide. The stroke kind uses the draw
        // prefix, while its colour and width use the svg prefix. Both prefixes are the ones
        // declared on the enclosing style element.
        wr.WriteStartAttributeUnchecked("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("solid");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("#385d8a");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "stroke-width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        // The value ".07cm" has no leading zero but means the same length as 0.07cm. A consumer
        // reads it as seven hundredths of a centimetre.
        wr.WriteStringUnchecked(".07cm");
        wr.WriteEndAttributeUnchecked();
        // Arrow markers at the start and end of a line are each 0.3cm wide. The two center flags
        // are false, so a marker sits at the end of the line instead of being centred on the
        // line's end point.
        wr.WriteStartAttributeUnchecked("draw", "marker-start-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("0.3cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("draw", "marker-start-center", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("false");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("draw", "marker-end-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("0.3cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("draw", "marker-end-center", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("false");
        wr.WriteEndAttributeUnchecked();
        // The fill is solid in #4F81BD, so a shape that uses this style without its own fill is
        // painted in that colour. The stroke colour set above is a separate value and does not
        // derive from this one.
        wr.WriteStartAttributeUnchecked("draw", "fill", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("solid");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("draw", "fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteStringUnchecked("#4F81BD");
        wr.WriteEndAttributeUnchecked();
        // Padding is 0.125cm at the top and bottom and 0.25cm at the left and right. Horizontal
        // padding is therefore twice the vertical padding. A shape's text area loses 0.125 + 0.125
        // = 0.25cm of height and 0.25 + 0.25 = 0.5cm of width.
        wr.WriteStartAttributeUnchecked("fo", "padding-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0.125cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "padding-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0.125cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "padding-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0.25cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "padding-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0.25cm");
        wr.WriteEndAttributeUnchecked();
        // Closing the graphic-properties start tag here makes the text:list-style written next its
        // child. If this call moved after the list-style start, the list would become a sibling.
        wr.StartElementContentUnchecked();
        // The list style holds ten bullet levels, written in ascending order from 1 to 10. All
        // levels share the same bullet character, the StarSymbol font at 45% size and the window
        // font colour. Only the indent values differ from level to level. The list-style element
        // itself gets no attributes, so its start tag is closed at once.
        wr.WriteStartElementUnchecked("text", "list-style", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.StartElementContentUnchecked();
        // Level 1 is the only level that writes no list-level-properties element. Its label
        // position and width are therefore left to the consumer's defaults. Levels 2 to 10 each
        // set space-before and min-label-width explicitly.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("1");
        wr.WriteEndAttributeUnchecked();
        // The bullet-char value is the same literal at every level. Changing the glyph for the
        // whole list means editing all ten bullet-char values.
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        // These text properties style the bullet label only, not the item text. The 45% font size
        // is relative to the text the label belongs to. With the 18pt default set later in this
        // style, a bullet would be 0.45 × 18 = 8.1pt.
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        // With use-window-font-color set to true, the label colour follows the background instead
        // of a fixed colour: dark on a light background and white on a dark one. The same setting
        // is repeated at every level and on the style's own text properties.
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        // Each property element is opened, given its attributes, switched to content and closed
        // without children. StartElementContentUnchecked still comes before each end call, so
        // every element passes through the same writer states.
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // Closes level 1's bullet element after its text-properties child. The next start call
        // then opens level 2 as a sibling under list-style.
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 2 begins the pattern that levels 2 to 10 follow: space-before equals 0.6 × (level
        // − 1) cm, and min-label-width stays at 0.6cm. For this level, 0.6 × 1 = 0.6cm.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("2");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        // Inside a bullet level, list-level-properties comes before text-properties. space-before
        // is how far the label is indented, and min-label-width is the least room kept between the
        // label's start and the item text. A level-2 label starts 0.6cm in, and its text starts at
        // least 0.6 + 0.6 = 1.2cm in.
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // The label text-properties block is a verbatim copy of level 1's block. The ten copies
        // have to be kept identical by hand if the bullet font, size or colour rule changes.
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 3 indents its label by 0.6 × 2 = 1.2cm, and its text starts at least 1.8cm in. In
        // general, level n's text starts at 0.6 × (n − 1) + 0.6 = 0.6n cm. That is exactly where
        // level n + 1 places its label, so each deeper label lines up under the text of the level
        // above.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("3");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        // Level 3's label width stays 0.6cm. Changing min-label-width at one level only would
        // break the alignment between that level's text and the next level's label.
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("1.2cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 4 indents its label by 0.6 × 3 = 1.8cm, which matches the least text position of
        // level 3. Its own text begins at least 1.8 + 0.6 = 2.4cm in.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("4");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("1.8cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 5 indents its label by 0.6 × 4 = 2.4cm. Its text begins at least 3.0cm in, which
        // is where the level 6 label is placed.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("5");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("2.4cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 6 indents its label by 0.6 × 5 = 3.0cm. The value is written as "3cm" without a
        // decimal part, which is the same length. Its text begins at least 3.6cm in.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("6");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // "3cm" and "3.0cm" are equal lengths, so the different spelling from the other levels has
        // no effect on the indent.
        wr.WriteStringUnchecked("3cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 7 indents its label by 0.6 × 6 = 3.6cm, and its text begins at least 4.2cm in.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("7");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("3.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 8 indents its label by 0.6 × 7 = 4.2cm, and its text begins at least 4.8cm in.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("8");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("4.2cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 9 indents its label by 0.6 × 8 = 4.8cm, and its text begins at least 5.4cm in.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("9");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("4.8cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Level 10 is the last level written. It indents its label by 0.6 × 9 = 5.4cm, and its
        // text begins at least 6.0cm in. No list-level entry exists for any deeper level.
        wr.WriteStartElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStartAttributeUnchecked("text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("10");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("●");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteStartElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("5.4cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("0.6cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("StarSymbol");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("45%");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElementUnchecked("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Ends list-style first and graphic-properties second. This is the reverse of the order in
        // which they were opened, which keeps the element tree balanced. The writer is now back
        // inside style:style, ready for the paragraph-properties sibling.
        wr.WriteEndElementUnchecked("text", "list-style", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteEndElementUnchecked("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // paragraph-properties is a sibling of graphic-properties under the style. It sets zero
        // margins on all four sides, zero first-line indent and 100% line height. Text in shapes
        // with this style therefore sits directly against the padding set above, with single
        // spacing.
        wr.WriteStartElementUnchecked("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("fo", "margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "line-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("100%");
        wr.WriteEndAttributeUnchecked();
        // With enable-numbering set to false, paragraphs of this style are not numbered on their
        // own. The bullet list style above applies only where text is placed in a list.
        wr.WriteStartAttributeUnchecked("text", "enable-numbering", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteStringUnchecked("false");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "text-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("0cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // The style's own text properties apply to text in shapes that use it. They set window
        // font colour, no outline, no line-through, no underline, no shadow, no emphasis mark and
        // no relief, with normal weight and posture. These plain defaults are the base that any
        // style or run built on this one changes from.
        wr.WriteStartElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStartAttributeUnchecked("style", "use-window-font-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("true");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "text-outline", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("false");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "text-line-through-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("none");
        wr.WriteEndAttributeUnchecked();
        // The Latin script uses Arial at 18pt, with generic class "roman" and variable pitch. The
        // Asian and complex script groups below set their own families but the same size, style
        // and weight. A run therefore keeps 18pt normal text when its script changes.
        wr.WriteStartAttributeUnchecked("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("Arial");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-family-generic", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("roman");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-pitch", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("variable");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("18pt");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-style", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "text-shadow", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("none");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("none");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("fo", "font-weight", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-family-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // The Asian family value includes its own single quotes because the font name contains
        // spaces. In a C# regular string, \' is a plain apostrophe, so the attribute value written
        // is the quoted name.
        wr.WriteStringUnchecked("\'Arial Unicode MS\'");
        wr.WriteEndAttributeUnchecked();
        // Both the Asian and complex script groups use generic class "system" and variable pitch.
        // This differs from the Latin group's "roman" class above.
        wr.WriteStartAttributeUnchecked("style", "font-family-generic-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("system");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-pitch-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("variable");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-size-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("18pt");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-style-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-weight-asian", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        // The complex script font is Tahoma at 18pt, normal style and weight. These mirror the
        // Latin and Asian size and style values one for one.
        wr.WriteStartAttributeUnchecked("style", "font-family-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("Tahoma");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-family-generic-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("system");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-pitch-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("variable");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-size-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("18pt");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-style-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-weight-complex", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("normal");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "text-emphasize", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("none");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("style", "font-relief", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("none");
        wr.WriteEndAttributeUnchecked();
        // Ends the text-properties start tag and then the element itself. The following
        // WriteEndElement takes no names: it closes the style opened by the plain
        // WriteStartElement, which finishes the first top-level element.
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteEndElement();
        // Opens the second top-level element, a sibling of the finished style. The full namespace
        // set is declared again here, because the bindings on the style element ended when that
        // element closed.
        wr.WriteStartElement("style", "presentation-page-layout", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        wr.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        wr.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        wr.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        wr.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        wr.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        wr.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        wr.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        wr.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        wr.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        wr.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        wr.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
        wr.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        wr.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        wr.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
        wr.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
        wr.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
        wr.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        wr.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        wr.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        wr.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        wr.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        wr.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        // The layout's only attribute is its name, "AL0T26". Anything that selects this layout
        // must use exactly that string. The start tag closes right after it, and every placeholder
        // becomes a child.
        wr.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        wr.WriteStringUnchecked("AL0T26");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        // Nine handout placeholders follow as a three-by-three grid, written row by row from left
        // to right. The columns are at x = 2.058, 10.962 and 19.866cm, a step of 8.904cm. The rows
        // are at y = 1.743, 3.612 and 5.481cm, a step of 1.869cm. Every placeholder is 6.104cm
        // wide and -0.233cm high.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        // Row 1, column 1 is the top-left cell. The box is 6.104cm wide and the column step is
        // 8.904cm, so the gap between neighbouring boxes in a row is 8.904 − 6.104 = 2.8cm.
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("2.058cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("1.743cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        // A placeholder has attributes only. Its start tag is closed and the element ended at
        // once, so it is written as an empty element. The pattern repeats for all nine
        // placeholders.
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 1, column 2: x moves one column step, 2.058 + 8.904 = 10.962cm. The y value stays at
        // 1.743cm because it is still the first row.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("10.962cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("1.743cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 1, column 3: x = 10.962 + 8.904 = 19.866cm. The right edge of this column is 19.866
        // + 6.104 = 25.97cm, the widest point any placeholder reaches.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("19.866cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("1.743cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 2, column 1: x returns to 2.058cm, and y moves one row step, 1.743 + 1.869 =
        // 3.612cm. Width and height are the same as in row 1.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("2.058cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("3.612cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 2, column 2 has the same x as row 1, column 2 (10.962cm) and the same y as the rest
        // of row 2 (3.612cm).
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("10.962cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("3.612cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 2, column 3 sits at x = 19.866cm and y = 3.612cm. It keeps the 2.8cm gap to its left
        // neighbour.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("19.866cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("3.612cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 3, column 1: x returns to 2.058cm, and y moves one more row step, 3.612 + 1.869 =
        // 5.481cm. This is the last row.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("2.058cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("5.481cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 3, column 2 sits at x = 10.962cm and y = 5.481cm. Adding or moving a placeholder
        // means keeping the 8.904cm column step and the 1.869cm row step for the grid to stay
        // even.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("10.962cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("5.481cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Row 3, column 3 is the ninth and last placeholder, at x = 19.866cm and y = 5.481cm. It
        // is the bottom-right cell of the grid.
        wr.WriteStartElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStartAttributeUnchecked("presentation", "object", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        wr.WriteStringUnchecked("handout");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("19.866cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("5.481cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("6.104cm");
        wr.WriteEndAttributeUnchecked();
        wr.WriteStartAttributeUnchecked("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        wr.WriteStringUnchecked("-0.233cm");
        wr.WriteEndAttributeUnchecked();
        wr.StartElementContentUnchecked();
        wr.WriteEndElementUnchecked("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Closes the page layout with the nameless WriteEndElement, pairing with its plain
        // WriteStartElement. The output is then back at the level where this method began, so the
        // caller can write the next sibling or close the enclosing element.
        wr.WriteEndElement();
    }
}
