public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes one fixed p:sp element into x.Output, then lets WriteLayoutDatePlaceholder go on
    /// writing after it. Nothing in the shape reads y or MasterName. Both are only passed on,
    /// together with 4d, so the XML this method writes itself is the same on every call, whatever
    /// the input.
    /// </summary>
    private static void WriteVertTitleLayoutTextPlaceholder(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName) {
        // Every write below goes through this one XmlQueryOutput, which writes forward only.
        // Element starts, attributes, content and ends must arrive in exact document order, and
        // nothing already written can be changed later.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        // This is the only start that uses the checked API, and the parameterless WriteEndElement
        // at the end closes it. Every inner element uses the Unchecked variants, which repeat
        // prefix, local name and namespace on the end call. Each start and end pair below must
        // therefore name the same element.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // Namespace declarations attach to the open p:sp start tag, so they have to come before
        // StartElementContentUnchecked. Every DrawingML element written below (spLocks, bodyPr,
        // lstStyle, p, pPr, r, rPr, t, endParaRPr) uses the a prefix declared here.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // Ends the start tag of p:sp. After this call only child content can be written, and no
        // attribute or namespace can be added to p:sp.
        output.StartElementContentUnchecked();
        // nvSpPr holds the non-visual part in the order the PresentationML schema fixes: cNvPr,
        // then cNvSpPr, then nvPr. Writing these three children in another order would give a
        // shape that does not follow that sequence.
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // Both id and name are constants, so each call writes a shape with id 3. The shape tree
        // this lands in must not get a second shape with that id, whether from another call or
        // from other writers.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // Each attribute is written as a triple of start, string value and end. The triple must be
        // complete before the next attribute starts or the element content begins.
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Vertical Text Placeholder 2");
        output.WriteEndAttributeUnchecked();
        // This method calls StartElementContentUnchecked before the end call even for elements
        // with no children. Here cNvPr ends up as an empty element that carries only its two
        // attributes.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // noGrp="1" on spLocks forbids grouping this shape with others. It is the only lock the
        // shape sets.
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // nvPr is the application-level part of the non-visual properties, and its only child here
        // is the placeholder marker ph.
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // ph gives the shape its placeholder role: type body with orient vert, and idx 1 as the
        // index that slide shapes use to pair with this placeholder. All three attributes are
        // written before the content start, because none can be added after it.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("body");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("orient");
        output.WriteStringUnchecked("vert");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // spPr is written empty, so this shape states no position, size or geometry. Under
        // PresentationML placeholder rules, these are inherited from the matching placeholder
        // above it.
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // txBody holds bodyPr, then lstStyle, then the paragraphs. The schema requires bodyPr
        // first, which is why it comes before the sample text.
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // vert="eaVert" sets the body text to vertical flow in the East Asian style. This is the
        // text-level counterpart of orient="vert" on ph above, and keeping the two aligned keeps
        // the text direction consistent with the placeholder's orientation.
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("vert");
        output.WriteStringUnchecked("eaVert");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // lstStyle is left empty, so no level formatting is overridden here. Each lvl below takes
        // its look from the list styles of the enclosing master.
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Five paragraphs follow, one per outline level, and all are built the same way: pPr with
        // lvl, then one run holding rPr and t. lvl is zero-based, so lvl 0 carries the first-level
        // prompt and lvl 4 carries the text Fifth level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // pPr must be the first child of a:p, before any run, which is why the level is set before
        // the text is written.
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Every run carries lang en-US and smtClean 0, and the same pair is repeated in each of
        // the five rPr elements. A change of language has to be made in all five, and in
        // endParaRPr as well.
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
        // The prompt string is the only character content in this paragraph. It goes inside a:t,
        // the only element in a run that holds text.
        output.WriteStringUnchecked("Click to edit Master text styles");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Second paragraph, at lvl 1. It has the same structure as the first; only the level and
        // the text differ.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Second level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Third paragraph, at lvl 2 with the text Third level. Its structure is the same as the
        // paragraphs before it.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Third level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Fourth paragraph, at lvl 3 with the text Fourth level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Fourth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Last paragraph, at lvl 4. It differs from the other four only in ending with endParaRPr
        // after its run.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Fifth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // endParaRPr sets properties for the paragraph end mark and must follow every run in an
        // a:p. It is therefore written after the run closes and before the paragraph closes. It
        // carries lang but no smtClean.
        output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes txBody, the last child of p:sp. After this, only the parameterless
        // WriteEndElement remains, and it closes the shape itself.
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The parameterless WriteEndElement closes the element that the checked WriteStartElement
        // opened, which is p:sp. The unchecked ends above must balance every inner start exactly,
        // or this call would close some other element.
        output.WriteEndElement();
        // This call runs only after p:sp has been closed, so anything WriteLayoutDatePlaceholder writes lands after this
        // shape as a sibling, not inside it. Moving the call above the closing WriteEndElement
        // would nest that output in the placeholder.
        WriteLayoutDatePlaceholder(x, y, MasterName, 4d);
    }

    /// <summary>
    /// Writes the same p:sp as WriteVertTitleLayoutTextPlaceholder, attribute for attribute, including id 3, idx 1 and the five
    /// sample levels, then hands on to WriteLayoutDatePlaceholder with 4d. A change to the shape in one method has to be
    /// made in the other as well, or the two paths will emit different placeholders.
    /// </summary>
    private static void WriteVertTextLayoutTextPlaceholder(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName) {
        // As in WriteVertTitleLayoutTextPlaceholder, all output goes through x.Output in strict
        // document order. y and MasterName are not read here and are only passed on at the end.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        // As in WriteVertTitleLayoutTextPlaceholder, this is the only checked start. It pairs with the checked WriteEndElement on
        // line 390.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // These declarations must come before StartElementContentUnchecked on line 207, just as
        // they do in WriteVertTitleLayoutTextPlaceholder.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // r, office and pzip are declared on p:sp after a, in the same order as in the title
        // variant. The two methods therefore write the same p:sp start tag.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // Ends the p:sp start tag. No further attribute or namespace can be put on p:sp after
        // this.
        output.StartElementContentUnchecked();
        // The non-visual properties follow the schema order of cNvPr, cNvSpPr, then nvPr, the same
        // as in the title variant.
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // The id 3 has to stay unique within the master's shape tree, the same as in WriteVertTitleLayoutTextPlaceholder.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        // The name is fixed text and, like id, is written before the element content starts.
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Vertical Text Placeholder 2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // spLocks with noGrp="1" keeps the shape out of groups, and it is the only lock set here.
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // nvPr wraps ph, which is the only thing marking this shape as a placeholder rather than a
        // plain shape.
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // type body with orient vert declares a vertical body placeholder. idx 1 is the index used
        // to pair it with slide placeholders.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("body");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("orient");
        output.WriteStringUnchecked("vert");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // spPr is empty, so geometry and position are left to placeholder inheritance rather than
        // stated here.
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // txBody follows the schema order of bodyPr, lstStyle, then one or more paragraphs.
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // eaVert agrees with orient vert on the placeholder above. Keep them in step here just as
        // in WriteVertTitleLayoutTextPlaceholder.
        output.WriteStartAttributeUnchecked("vert");
        output.WriteStringUnchecked("eaVert");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // lstStyle is empty, so each paragraph level uses the master's list styles without any
        // local override.
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This is the first of five paragraphs, numbered lvl 0 to 4, and each holds one run.
        // Because lvl is zero-based, lvl 0 holds the first-level prompt.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // lang en-US and smtClean 0 are repeated in every run's rPr, so the five runs have to be
        // edited together.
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
        output.WriteStringUnchecked("Click to edit Master text styles");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Second paragraph, at lvl 1 with the text Second level, built the same way as the first.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Second level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Third paragraph, at lvl 2 with the text Third level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Third level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Fourth paragraph, at lvl 3 with the text Fourth level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Fourth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Last paragraph, at lvl 4 with the text Fifth level. It is the only one that ends with
        // endParaRPr.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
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
        output.WriteStringUnchecked("Fifth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // endParaRPr comes after the run and inside the last a:p, as the schema requires. It
        // carries only lang.
        output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes txBody. Only p:sp itself is still open after this.
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The parameterless WriteEndElement closes the p:sp opened by the checked start. Every
        // unchecked end above must balance its start for this call to close p:sp and not some
        // inner element.
        output.WriteEndElement();
        // Runs after p:sp is closed, so what WriteLayoutDatePlaceholder writes follows this shape rather than nesting in
        // it.
        WriteLayoutDatePlaceholder(x, y, MasterName, 4d);
    }
}
