public static partial class PresentationConverter2Oox {
    
    /// <summary>
    /// Writes one content placeholder shape for a slide layout into x.Output, with fixed values
    /// throughout, then hands control to WriteTwoContentRightPlaceholder with the same arguments.
    /// </summary>
    private static void WriteTwoContentLeftPlaceholder(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName) {
        // Every write below goes to the single XmlQueryOutput taken from x, so the shape lands
        // inside whatever element the caller has open in x.Output at this point. Nothing in the
        // method reads y or MasterName, and every name, attribute and text value is a literal, so
        // each call emits the same markup.
        System.Xml.Xsl.Runtime.XmlQueryOutput vrec = x.Output;
        // The opening tag uses the checked WriteStartElement, and the argument-less
        // WriteEndElement at the bottom pairs with it. Each Unchecked start written in between
        // must be matched by an Unchecked end with the same prefix, local name and namespace, in
        // strict nesting order, or the element tree sent to x.Output no longer balances.
        vrec.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // Namespace declarations, like attributes, belong to the still-open start tag of p:sp, so
        // they must be written before StartElementContentUnchecked ends that tag. Because they are
        // declared on p:sp, these prefixes are in scope for every descendant written below.
        vrec.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        vrec.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        vrec.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // Ends the p:sp start tag, so from here on only child content may follow. The children go
        // in the order the PresentationML schema requires for a shape: nvSpPr, then spPr, then
        // txBody. Swapping any of them gives a shape that fails schema validation.
        vrec.StartElementContentUnchecked();
        // Non-visual properties come in schema order: identity in cNvPr, shape locks in cNvSpPr,
        // then the placeholder link in nvPr.
        vrec.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.StartElementContentUnchecked();
        // id 3 and the display name identify this shape within the shape tree of the part it lands
        // in. PresentationML expects shape ids to be unique there, so any other shape written into
        // the same layout must use a different id.
        vrec.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.WriteStartAttributeUnchecked("id");
        vrec.WriteStringUnchecked("3");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("name");
        vrec.WriteStringUnchecked("Content Placeholder 2");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // cNvSpPr carries only shape-level locks here, and it must sit between cNvPr and nvPr, as
        // the schema orders them.
        vrec.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.StartElementContentUnchecked();
        // noGrp="1" is a DrawingML shape lock that stops an editor from grouping this shape with
        // others.
        vrec.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("noGrp");
        vrec.WriteStringUnchecked("1");
        vrec.WriteEndAttributeUnchecked();
        // Attributes first, then StartElementContentUnchecked, then the end call with no children
        // in between: this same three-step pattern produces every empty element in the method,
        // such as a:spLocks, a:off, a:ext and each a:defRPr.
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // nvPr wraps only the ph element, which ties this shape into the placeholder system
        // instead of leaving it a free-standing text box.
        vrec.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.StartElementContentUnchecked();
        // sz="half" declares a half-size placeholder. idx="1" is the index a slide's placeholder
        // uses to match this one and inherit from it, so changing it breaks that link for slides
        // that already use index 1.
        vrec.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.WriteStartAttributeUnchecked("sz");
        vrec.WriteStringUnchecked("half");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("idx");
        vrec.WriteStringUnchecked("1");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // spPr carries the placement. All four coordinates are in EMUs, 914400 to the inch, as
        // DrawingML positions are.
        vrec.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.StartElementContentUnchecked();
        // a:off must come before a:ext inside a:xfrm, because the schema lists them in that
        // sequence.
        vrec.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        // Offset from the slide's top-left corner: x 457200 EMU is 0.5 inch and y 1600200 EMU is
        // 1.75 inches.
        vrec.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("x");
        vrec.WriteStringUnchecked("457200");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("y");
        vrec.WriteStringUnchecked("1600200");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Size: cx 4038600 EMU is about 4.42 inches and cy 4525963 EMU about 4.95 inches. The
        // right edge therefore falls at 457200 + 4038600 = 4495800 EMU, about 4.92 inches, and the
        // bottom at 1600200 + 4525963 = 6126163 EMU, about 6.70 inches.
        vrec.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("cx");
        vrec.WriteStringUnchecked("4038600");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("cy");
        vrec.WriteStringUnchecked("4525963");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The text body must start with a:bodyPr, followed by the optional a:lstStyle and then at
        // least one a:p. Dropping the paragraphs entirely would leave txBody invalid.
        vrec.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        vrec.StartElementContentUnchecked();
        // bodyPr is written with no attributes or children, so it sets no insets, anchoring or
        // wrapping of its own.
        vrec.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The list style holds nine entries, a:lvl1pPr through a:lvl9pPr, one per paragraph indent
        // level. Each holds only an empty a:defRPr, so no level sets its own run defaults here.
        vrec.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // a:lvl9pPr is the last level the schema allows. The paragraph lvl attribute is
        // zero-based, so lvl 8 maps to it, just as lvl 0 maps to a:lvl1pPr.
        vrec.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closing lstStyle here, before the first a:p is opened, keeps the schema order of bodyPr,
        // lstStyle and then the paragraphs.
        vrec.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Five prompt paragraphs follow, with pPr lvl 0 to 4 and one run each. The placeholder
        // therefore shows one sample line for each of its first five list levels, styled through
        // a:lvl1pPr to a:lvl5pPr above.
        vrec.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        // Inside a:p the schema order is pPr, then runs, then an optional endParaRPr. Here pPr
        // carries only the level.
        vrec.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lvl");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        // Each run marks its text as lang en-US and sets smtClean to 0, with the same two
        // attributes on all five runs. Changing the language means changing all five rPr elements
        // and the endParaRPr at the end.
        vrec.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("smtClean");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        // The prompt string is a plain literal written as the only child of a:t; replacing it
        // changes the sample text shown for this level.
        vrec.WriteStringUnchecked("Click to edit Master text styles");
        vrec.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The second paragraph, lvl 1, is styled through a:lvl2pPr. Apart from its level and text,
        // it repeats the first paragraph's structure exactly, as do the third and fourth.
        vrec.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lvl");
        vrec.WriteStringUnchecked("1");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("smtClean");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStringUnchecked("Second level");
        vrec.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lvl");
        vrec.WriteStringUnchecked("2");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("smtClean");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStringUnchecked("Third level");
        vrec.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lvl");
        vrec.WriteStringUnchecked("3");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("smtClean");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStringUnchecked("Fourth level");
        vrec.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The fifth paragraph, lvl 4, is the only one that also ends with an end-paragraph run
        // properties element after its run.
        vrec.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lvl");
        vrec.WriteStringUnchecked("4");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.WriteStartAttributeUnchecked("smtClean");
        vrec.WriteStringUnchecked("0");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.StartElementContentUnchecked();
        vrec.WriteStringUnchecked("Fifth level");
        vrec.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // a:endParaRPr must be the last child of a:p, after every run, so it sits between the
        // run's end and the paragraph's end. It carries only lang en-US, without smtClean.
        vrec.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteStartAttributeUnchecked("lang");
        vrec.WriteStringUnchecked("en-US");
        vrec.WriteEndAttributeUnchecked();
        vrec.StartElementContentUnchecked();
        vrec.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        vrec.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes txBody, the last of the three p:sp children, so nothing further may be written
        // inside the shape.
        vrec.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // WriteEndElement takes no name and closes whichever element is still open. Every nested
        // element above must already be closed, so that this call ends p:sp and not one of its
        // descendants.
        vrec.WriteEndElement();
        // WriteTwoContentRightPlaceholder runs only after p:sp has been closed, so whatever it writes lands after this shape as
        // a sibling rather than inside it. Moving the call above the closing write would nest its
        // output inside the placeholder. y and MasterName reach WriteTwoContentRightPlaceholder exactly as this method received
        // them.
        WriteTwoContentRightPlaceholder(x, y, MasterName);
    }
}
