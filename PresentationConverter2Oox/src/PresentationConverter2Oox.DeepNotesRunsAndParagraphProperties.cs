public static partial class PresentationConverter2Oox {

/// <summary>
/// Writes one DrawingML run, a:r holding a:rPr then a:t, for the node y. If y is a text:span or a
/// text:line-break, nothing at all is written. The caller's output must be in element content,
/// because a:r is started as a new child there.
/// </summary>
private static void WriteNotesRunAtDepth4(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string HyperlinksForBullets, System.Xml.XPath.XPathNavigator lvl, System.Xml.XPath.XPathNavigator prClassName) {
    // a0 takes the attribute move below, so y itself is never moved off the element. The child
    // lookup and the text call further down both still read y.
    System.Xml.XPath.XPathNavigator a0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence a6 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.XmlQueryOutput a3 = x.Output;
    string a1 = y.Prefix;
    string a2 = y.LocalName;
    // The name test compares the prefix and local name as written, such as "text:span", not the
    // namespace URI. The same element under another prefix is therefore not excluded. An empty
    // prefix gives the bare local name on both sides.
    if ((!(string.Equals(a1.Length != 0 ? (a1 + ":") + a2 : a2, "text:span")) && (!(string.Equals(((y.Prefix.Length != 0) ? (y.Prefix + ":") : "") + y.LocalName, "text:line-break"))))) {
        {
            // The namespace declarations are attached to a:r while its start tag is still open.
            // Starting rPr closes that tag, so no declaration or attribute can be added to a:r
            // after that point.
            a3.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            a3.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            a3.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            a3.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            a3.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            a3.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            a3.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            a3.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            a3.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            a3.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            // Inside a run, rPr has to come before a:t. lang and smtClean are fixed values written
            // first, so anything WriteNotesRunProperties adds lands in the same rPr, which is
            // still open.
            a3.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            a3.WriteStartAttributeUnchecked("lang");
            a3.WriteStringUnchecked("en-US");
            a3.WriteEndAttributeUnchecked();
            a3.WriteStartAttributeUnchecked("smtClean");
            a3.WriteStringUnchecked("0");
            a3.WriteEndAttributeUnchecked();
            a0 = SyncToNavigator(a0, y);
            // A missing attribute and an empty one both give an empty text value. In either case
            // the run properties step is skipped and rPr keeps only lang and smtClean.
            System.Xml.XPath.XPathNavigator a4 = x.TextRtfConstruction(a0.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? a0.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (!((a4.Value == "")))             {
                // lvl is wrapped as a one-item sequence. a6 is null on entry, so nothing is reused
                // across calls.
                a6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(a6, lvl);
                WriteNotesRunProperties(x, a4, prClassName, a6, masterPageName);
            }
            // Only whether y has at least one child element of this name matters, and that child's
            // content is never read. When one exists, the HyperlinksForBullets string goes into
            // rPr as text.
            System.Xml.Xsl.Runtime.ElementContentIterator a5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            a5.Create(y, x.GetAtomizedName(86), x.GetAtomizedName(17));
            if (a5.MoveNext()) {
                a3.WriteString(HyperlinksForBullets);
            }
            // Closing rPr before a:t opens keeps the rPr-then-t order; WriteParagraphChildText
            // then writes its text inside a:t.
            a3.WriteEndElement();
            a3.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, y);
            a3.WriteEndElement();
            // Closes a:r, which leaves the writer at the same depth it had on entry.
            a3.WriteEndElement();
        }
    }
}

/// <summary>
/// Same body as WriteNotesRunAtDepth4 with b-prefixed locals. A change to any of these five methods
/// has to be made in all of them, or runs at different depths come out differently.
/// </summary>
private static void WriteNotesRunAtDepth5(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string HyperlinksForBullets, System.Xml.XPath.XPathNavigator lvl, System.Xml.XPath.XPathNavigator prClassName) {
    System.Xml.XPath.XPathNavigator b0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence b6 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.XmlQueryOutput b3 = x.Output;
    string b1 = y.Prefix;
    string b2 = y.LocalName;
    if ((!(string.Equals(b1.Length != 0 ? (b1 + ":") + b2 : b2, "text:span")) && (!(string.Equals(((y.Prefix.Length != 0) ? (y.Prefix + ":") : "") + y.LocalName, "text:line-break"))))) {
        {
            b3.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            b3.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            b3.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            b3.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            b3.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            b3.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            b3.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            b3.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            b3.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            b3.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            b3.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            b3.WriteStartAttributeUnchecked("lang");
            b3.WriteStringUnchecked("en-US");
            b3.WriteEndAttributeUnchecked();
            b3.WriteStartAttributeUnchecked("smtClean");
            b3.WriteStringUnchecked("0");
            b3.WriteEndAttributeUnchecked();
            b0 = SyncToNavigator(b0, y);
            System.Xml.XPath.XPathNavigator b4 = x.TextRtfConstruction(b0.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? b0.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (!((b4.Value == "")))             {
                b6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(b6, lvl);
                WriteNotesRunProperties(x, b4, prClassName, b6, masterPageName);
            }
            System.Xml.Xsl.Runtime.ElementContentIterator b5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            b5.Create(y, x.GetAtomizedName(86), x.GetAtomizedName(17));
            if (b5.MoveNext()) {
                b3.WriteString(HyperlinksForBullets);
            }
            b3.WriteEndElement();
            b3.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, y);
            b3.WriteEndElement();
            b3.WriteEndElement();
        }
    }
}

/// <summary>
/// Same body as WriteNotesRunAtDepth4 with c-prefixed locals.
/// </summary>
private static void WriteNotesRunAtDepth6(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string HyperlinksForBullets, System.Xml.XPath.XPathNavigator lvl, System.Xml.XPath.XPathNavigator prClassName) {
    System.Xml.XPath.XPathNavigator c0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence c6 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.XmlQueryOutput c3 = x.Output;
    string c1 = y.Prefix;
    string c2 = y.LocalName;
    if ((!(string.Equals(c1.Length != 0 ? (c1 + ":") + c2 : c2, "text:span")) && (!(string.Equals(((y.Prefix.Length != 0) ? (y.Prefix + ":") : "") + y.LocalName, "text:line-break"))))) {
        {
            c3.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            c3.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            c3.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            c3.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            c3.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            c3.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            c3.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            c3.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            c3.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            c3.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            c3.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            c3.WriteStartAttributeUnchecked("lang");
            c3.WriteStringUnchecked("en-US");
            c3.WriteEndAttributeUnchecked();
            c3.WriteStartAttributeUnchecked("smtClean");
            c3.WriteStringUnchecked("0");
            c3.WriteEndAttributeUnchecked();
            c0 = SyncToNavigator(c0, y);
            System.Xml.XPath.XPathNavigator c4 = x.TextRtfConstruction(c0.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? c0.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (!((c4.Value == "")))             {
                c6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(c6, lvl);
                WriteNotesRunProperties(x, c4, prClassName, c6, masterPageName);
            }
            System.Xml.Xsl.Runtime.ElementContentIterator c5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            c5.Create(y, x.GetAtomizedName(86), x.GetAtomizedName(17));
            if (c5.MoveNext()) {
                c3.WriteString(HyperlinksForBullets);
            }
            c3.WriteEndElement();
            c3.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, y);
            c3.WriteEndElement();
            c3.WriteEndElement();
        }
    }
}

/// <summary>
/// Same body as WriteNotesRunAtDepth4 with d-prefixed locals.
/// </summary>
private static void WriteNotesRunAtDepth7(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string HyperlinksForBullets, System.Xml.XPath.XPathNavigator lvl, System.Xml.XPath.XPathNavigator prClassName) {
    System.Xml.XPath.XPathNavigator d0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence d6 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.XmlQueryOutput d3 = x.Output;
    string d1 = y.Prefix;
    string d2 = y.LocalName;
    if ((!(string.Equals(d1.Length != 0 ? (d1 + ":") + d2 : d2, "text:span")) && (!(string.Equals(((y.Prefix.Length != 0) ? (y.Prefix + ":") : "") + y.LocalName, "text:line-break"))))) {
        {
            d3.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            d3.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            d3.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            d3.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            d3.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            d3.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            d3.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            d3.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            d3.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            d3.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            d3.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            d3.WriteStartAttributeUnchecked("lang");
            d3.WriteStringUnchecked("en-US");
            d3.WriteEndAttributeUnchecked();
            d3.WriteStartAttributeUnchecked("smtClean");
            d3.WriteStringUnchecked("0");
            d3.WriteEndAttributeUnchecked();
            d0 = SyncToNavigator(d0, y);
            System.Xml.XPath.XPathNavigator d4 = x.TextRtfConstruction(d0.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? d0.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (!((d4.Value == "")))             {
                d6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(d6, lvl);
                WriteNotesRunProperties(x, d4, prClassName, d6, masterPageName);
            }
            System.Xml.Xsl.Runtime.ElementContentIterator d5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            d5.Create(y, x.GetAtomizedName(86), x.GetAtomizedName(17));
            if (d5.MoveNext()) {
                d3.WriteString(HyperlinksForBullets);
            }
            d3.WriteEndElement();
            d3.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, y);
            d3.WriteEndElement();
            d3.WriteEndElement();
        }
    }
}

/// <summary>
/// Same body as WriteNotesRunAtDepth4 with e-prefixed locals.
/// </summary>
private static void WriteNotesRunAtDepth8(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string HyperlinksForBullets, System.Xml.XPath.XPathNavigator lvl, System.Xml.XPath.XPathNavigator prClassName) {
    System.Xml.XPath.XPathNavigator e0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence e6 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.XmlQueryOutput e3 = x.Output;
    string e1 = y.Prefix;
    string e2 = y.LocalName;
    if ((!(string.Equals(e1.Length != 0 ? (e1 + ":") + e2 : e2, "text:span")) && (!(string.Equals(((y.Prefix.Length != 0) ? (y.Prefix + ":") : "") + y.LocalName, "text:line-break"))))) {
        {
            e3.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            e3.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            e3.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            e3.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            e3.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            e3.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            e3.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            e3.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            e3.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            e3.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            e3.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            e3.WriteStartAttributeUnchecked("lang");
            e3.WriteStringUnchecked("en-US");
            e3.WriteEndAttributeUnchecked();
            e3.WriteStartAttributeUnchecked("smtClean");
            e3.WriteStringUnchecked("0");
            e3.WriteEndAttributeUnchecked();
            e0 = SyncToNavigator(e0, y);
            System.Xml.XPath.XPathNavigator e4 = x.TextRtfConstruction(e0.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? e0.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
            if (!((e4.Value == "")))             {
                e6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(e6, lvl);
                WriteNotesRunProperties(x, e4, prClassName, e6, masterPageName);
            }
            System.Xml.Xsl.Runtime.ElementContentIterator e5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            e5.Create(y, x.GetAtomizedName(86), x.GetAtomizedName(17));
            if (e5.MoveNext()) {
                e3.WriteString(HyperlinksForBullets);
            }
            e3.WriteEndElement();
            e3.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, y);
            e3.WriteEndElement();
            e3.WriteEndElement();
        }
    }
}

/// <summary>
/// Writes the properties of one notes paragraph y. The caller must have a start tag open with no
/// content yet, because algn is written as an attribute of that element.
/// </summary>
private static void WriteNotesParagraphProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator Unit, System.Xml.XPath.XPathNavigator fileName, string slideMaster, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> masterPageName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> framePresentaionStyleId, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> isNumberingEnabled, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> level, string isBulleted, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> listId, System.Xml.XPath.XPathNavigator paraId) {
    System.Xml.XPath.XPathNavigator f0 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.ElementContentIterator f1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
    System.Xml.Xsl.Runtime.DescendantIterator f3 = default(System.Xml.Xsl.Runtime.DescendantIterator);
    System.Xml.XPath.XPathNavigator f6 = default(System.Xml.XPath.XPathNavigator);
    System.Xml.XPath.XPathNavigator f7 = default(System.Xml.XPath.XPathNavigator);
    bool f8 = false;
    System.Xml.Xsl.Runtime.XmlQueryOutput f10 = x.Output;
    // First pass: if any child of y with this name carries the attribute looked up below, the
    // whole alignment search in content.xml is skipped and this method writes no algn.
    f1.Create(y, x.GetAtomizedName(53), x.GetAtomizedName(6));
    while (f1.MoveNext()) {
        f0 = SyncToNavigator(f0, f1.Current);
        if (f0.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71))) {
            f8 = true;
            break;
        }
    }
    if (!f8) {
        // If GetDataSource returns null for content.xml, the alignment search is skipped and no
        // algn is written.
        System.Xml.XPath.XPathNavigator f2 = x.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
        if ((f2 != null)) {
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence f5 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            // Scans every descendant that passes the name filter, in document order. Each one
            // whose attribute matches framePresentaionStyleId gets the three alignment checks
            // below.
            f3.Create(f2, x.GetNameFilter(4), false);
            while (f3.MoveNext()) {
                f6 = SyncToNavigator(f6, f3.Current);
                if (f6.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                    // The attribute node becomes a one-item sequence. Without the attribute the
                    // sequence is empty and cannot match.
                    f5 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(f5, f6);
                } else {
                    f5 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(f5);
                }
                // The general comparison is true if any item on one side equals any item on the
                // other. An empty f5 or an empty framePresentaionStyleId is never equal, so those
                // descendants are passed over.
                if (x.XsltFunctions.EqualityOperator(0, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)f5, framePresentaionStyleId)) {
                    // f8 is reused as the found flag and reset before each of the three passes. f1
                    // is created again on the matching element's children each time, so every pass
                    // starts from the first child.
                    f8 = false;
                    f1.Create(f3.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    while (f1.MoveNext()) {
                        f7 = SyncToNavigator(f7, f1.Current);
                        // Only the exact values left, right and center are recognized, and they
                        // map to l, r and ctr below. Any other value, or no such attribute, writes
                        // no algn for that pass.
                        if ((f7.MoveToAttribute(x.GetAtomizedName(198), x.GetAtomizedName(9)) && string.Equals(f7.Value, "left"))) {
                            f8 = true;
                            break;
                        }
                    }
                    if (f8) {
                        // Written by local name only, so algn has no prefix or namespace, as
                        // DrawingML paragraph attributes are unqualified.
                        f10.WriteStartAttributeLocalName("algn");
                        f10.WriteStringUnchecked("l");
                        f10.WriteEndAttribute();
                    }
                    f8 = false;
                    f1.Create(f3.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    while (f1.MoveNext()) {
                        f7 = SyncToNavigator(f7, f1.Current);
                        if ((f7.MoveToAttribute(x.GetAtomizedName(198), x.GetAtomizedName(9)) && string.Equals(f7.Value, "right"))) {
                            f8 = true;
                            break;
                        }
                    }
                    if (f8) {
                        f10.WriteStartAttributeLocalName("algn");
                        f10.WriteStringUnchecked("r");
                        f10.WriteEndAttribute();
                    }
                    f8 = false;
                    f1.Create(f3.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    while (f1.MoveNext()) {
                        f7 = SyncToNavigator(f7, f1.Current);
                        if ((f7.MoveToAttribute(x.GetAtomizedName(198), x.GetAtomizedName(9)) && string.Equals(f7.Value, "center"))) {
                            f8 = true;
                            break;
                        }
                    }
                    if (f8) {
                        f10.WriteStartAttributeLocalName("algn");
                        f10.WriteStringUnchecked("ctr");
                        f10.WriteEndAttribute();
                    }
                }
            }
        }
    }
    // The rest follows a fixed order: spacing, then the bullet choice, then tab stops. DrawingML
    // paragraph properties list lnSpc, spcBef and spcAft before the bullet elements and tabLst
    // after them, so reordering these calls can put the output out of sequence.
    WriteLeftMargin(x, y);
    WriteLineSpacing(x, y);
    WriteSpaceBefore(x, y);
    WriteSpaceAfter(x, y);
    // buNone is written when any item of isNumberingEnabled equals "false". When
    // isNumberingEnabled is empty, neither buNone nor the bullet below is written.
    if (x.XsltFunctions.EqualityOperator(0, isNumberingEnabled, System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(null, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("false", 1, x)))) {
        f10.WriteStartElement("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        f10.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        f10.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        f10.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        f10.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        f10.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        f10.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        f10.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        f10.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        f10.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        f10.WriteEndElement();
    }
    // A bullet needs isBulleted to be exactly "true" and isNumberingEnabled to hold "true".
    if (string.Equals(isBulleted, "true")) {
        if (x.XsltFunctions.EqualityOperator(0, isNumberingEnabled, System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(null, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("true", 1, x)))) {
            // The level is passed one higher, so 0 becomes 1 and 2 becomes 3. A level that does
            // not convert to a number gives NaN, and NaN + 1 stays NaN.
            WriteListLevelBullet(x, listId, (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level) + 1), masterPageName);
        }
    }
    // Tab stops come last, after any bullet element.
    WriteTabStops(x, y);
}

}
