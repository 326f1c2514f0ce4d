/*
 * Builds an OpenDocument presentation package as an XML tree of pzip:archive and pzip:entry
 * elements, each entry holding one ODF part written from PPTX parts loaded through GetDataSource.
 * WritePackageArchive opens one entry per part and hands the shared XmlQueryOutput to that part's
 * writer, then closes the entry itself. The part writers share helpers for file names
 * (SlideFileNames, SlideMasterFileNames), relationship lookups (RelationshipTarget,
 * SlideMasterPageName) and style names, so names written in one part, such as
 * "slideMaster1-outline1" or "slide1pr2", match the styles written in another. All output goes
 * through one writer in document order, so every start call must be matched by an end call at the
 * same nesting depth.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Base URI passed with every GetDataSource and TextRtfConstruction call in this class,
    /// together with a package-relative part name such as "ppt/presentation.xml".
    /// </summary>
    private const string OdfBaseUri = "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/oox2odf.xsl";
    /// <summary>
    /// Namespace of the pzip archive and entry elements and of their target attributes;
    /// WritePackageArchive and WriteZipEntryStart use it for every one of them.
    /// </summary>
    private const string ZipNamespace = "urn:cleverage:xmlns:post-processings:zip";

    /// <summary>
    /// Evaluates outputFile once before the root template runs, then writes the whole result
    /// through Root; WritePackageArchive evaluates outputFile again for the archive's target
    /// attribute.
    /// </summary>
    private static void Execute(XmlQueryRuntime runtime) {
        outputFile(runtime);
        Root(runtime);
    }

    // Root Template
    private static void Root(XmlQueryRuntime runtime) {
        // Everything the templates write must fall between WriteStartRoot and WriteEndRoot, so the
        // templates applied to the default data source, the input document of the transform, run
        // inside that pair.
        XmlQueryOutput output = runtime.Output;
        output.WriteStartRoot();
        ApplyRootTemplates(runtime, runtime.ExternalContext.DefaultDataSource);
        output.WriteEndRoot();
    }

    /// <summary>
    /// The template of the presentation part's top element: writes the pzip:archive of the ODP
    /// package. mimetype comes first and stays uncompressed; then content.xml, styles.xml, meta.xml,
    /// settings.xml and META-INF/manifest.xml, each filled from the parts of the PPTX.
    /// </summary>
    private static void WritePackageArchive(XmlQueryRuntime runtime, XPathNavigator presentation) {
        // The archive element and its target attribute are opened first, because attributes must
        // be written before any child entry; the archive stays open until the last WriteEndElement
        // of this method.
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "archive", ZipNamespace);
        output.WriteStartAttribute("pzip", "target", ZipNamespace);
        // The target text is outputFile's result converted by XPath string rules.
        output.WriteString(XsltConvert.ToString(outputFile(runtime)));
        output.WriteEndAttribute();

        // Each entry follows one pattern: WriteZipEntryStart leaves the entry open, the part's
        // writer fills it, and the next WriteEndElement closes it; dropping that end call would
        // nest the following entry inside this one.
        WriteZipEntryStart(output, "mimetype");
        // The same media type is written again for the "/" entry of the manifest in WriteManifest.
        output.WriteString("application/vnd.oasis.opendocument.presentation");
        output.WriteEndElement();

        WriteZipEntryStart(output, "content.xml");
        // content.xml and styles.xml both get the presentation navigator, so both count masters
        // through SlideMasterFileNames from the same element; the master names they derive must
        // agree because slide styles name master styles as parents.
        WriteDocumentContent(runtime, presentation);
        output.WriteEndElement();

        WriteZipEntryStart(output, "styles.xml");
        WriteDocumentStyles(runtime, presentation);
        output.WriteEndElement();

        WriteZipEntryStart(output, "meta.xml");
        // meta.xml, settings.xml and the manifest load what they need themselves and take no
        // navigator.
        WriteDocumentMeta(runtime);
        output.WriteEndElement();

        WriteZipEntryStart(output, "settings.xml");
        WriteDocumentSettings(runtime);
        output.WriteEndElement();

        WriteZipEntryStart(output, "META-INF/manifest.xml");
        WriteManifest(runtime);
        output.WriteEndElement();

        // Closes pzip:archive; every entry has been closed before this point.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the start tag and target attribute of a pzip:entry but not its end, so the caller can
    /// write the part's content as children and must then call WriteEndElement once.
    /// </summary>
    private static void WriteZipEntryStart(XmlQueryOutput output, string target) {
        output.WriteStartElement("pzip", "entry", ZipNamespace);
        output.WriteStartAttribute("pzip", "target", ZipNamespace);
        output.WriteString(target);
        output.WriteEndAttribute();
    }

    // The prefixes that the ODF parts use, declared once on each part's top element.
    private static void WriteOdfNamespaces(XmlQueryOutput output) {
        // Declarations belong to the still-open start tag, so callers call this right after
        // WriteStartElement of a part's top element and before any child; office:version is then
        // added to the same tag.
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        output.WriteNamespaceDeclaration("ooo", "http://openoffice.org/2004/office");
        output.WriteNamespaceDeclaration("ooow", "http://openoffice.org/2004/writer");
        output.WriteNamespaceDeclaration("oooc", "http://openoffice.org/2004/calc");
        output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
    }

    /// <summary>
    /// Writes one complete prefixed attribute on the open element; it has to be called before that
    /// element's first child is written.
    /// </summary>
    private static void WriteOdfAttribute(XmlQueryOutput output, string prefix, string localName, string ns, string value) {
        output.WriteStartAttribute(prefix, localName, ns);
        output.WriteString(value);
        output.WriteEndAttribute();
    }

    /// <summary>
    /// The file names of the slides, in the order of p:sldIdLst: the n-th p:sldId is slide n, the
    /// same count that WriteLineDashesAndMarkers and AddNotesSlidePhGen use.
    /// </summary>
    private static List<string> SlideFileNames(XmlQueryRuntime runtime) {
        // Stays empty when presentation.xml cannot be loaded, so every caller's loop over slides
        // then writes nothing.
        List<string> slides = new List<string>();
        ElementContentIterator presentationIterator = default(ElementContentIterator);
        ElementContentIterator slideListIterator = default(ElementContentIterator);
        ElementContentIterator slideIterator = default(ElementContentIterator);
        // Loaded by part name here rather than taken as a parameter, so WriteManifest can get the
        // slide list without the presentation navigator.
        XPathNavigator presentation = runtime.ExternalContext.GetDataSource("ppt/presentation.xml", OdfBaseUri);
        if (presentation != null) {
            presentationIterator.Create(presentation, runtime.GetAtomizedName(154), runtime.GetAtomizedName(1));
            while (presentationIterator.MoveNext()) {
                // Three nested levels over direct children of given names; each match at the
                // innermost level adds exactly one name.
                slideListIterator.Create(presentationIterator.Current, runtime.GetAtomizedName(124), runtime.GetAtomizedName(1));
                while (slideListIterator.MoveNext()) {
                    slideIterator.Create(slideListIterator.Current, runtime.GetAtomizedName(125), runtime.GetAtomizedName(1));
                    while (slideIterator.MoveNext()) {
                        // The name comes from the running count, not from the matched element: the
                        // first match yields "slide1.xml", the third "slide3.xml", since XPath
                        // number formatting prints a whole number without a decimal point.
                        slides.Add("slide" + XsltConvert.ToString(XsltConvert.ToDouble(slides.Count + 1)) + ".xml");
                    }
                }
            }
        }
        return slides;
    }

    /// <summary>The file names of the slide masters, counted in the order of p:sldMasterIdLst.</summary>
    private static List<string> SlideMasterFileNames(XmlQueryRuntime runtime, XPathNavigator presentation) {
        List<string> masters = new List<string>();
        ElementContentIterator listIterator = default(ElementContentIterator);
        ElementContentIterator masterIterator = default(ElementContentIterator);
        // Reads the list from the navigator it is given; WriteDocumentContent and
        // WriteDocumentStyles both pass the presentation element, so both see the same masters in
        // the same order.
        listIterator.Create(presentation, runtime.GetAtomizedName(322), runtime.GetAtomizedName(1));
        while (listIterator.MoveNext()) {
            masterIterator.Create(listIterator.Current, runtime.GetAtomizedName(325), runtime.GetAtomizedName(1));
            while (masterIterator.MoveNext()) {
                masters.Add("slideMaster" + XsltConvert.ToString(XsltConvert.ToDouble(masters.Count + 1)) + ".xml");
            }
        }
        // With no listed master the result still holds "slideMaster1.xml", so callers always get
        // at least one name; whether that part exists is checked only where it is loaded.
        if (masters.Count == 0) {
            masters.Add("slideMaster1.xml");
        }
        return masters;
    }

    /// <summary>
    /// The target of the first relationship of a part whose target holds the given text, made
    /// relative to the package: "../slideLayouts/slideLayout2.xml" in ppt/slides gives
    /// "ppt/slideLayouts/slideLayout2.xml". Null when there is none.
    /// </summary>
    private static string RelationshipTarget(XmlQueryRuntime runtime, string relsPart, string contains) {
        ElementContentIterator relsIterator = default(ElementContentIterator);
        ElementContentIterator relIterator = default(ElementContentIterator);
        XPathNavigator target = null;
        // A missing .rels part, such as that of a slide without relationships, gives null before
        // any iteration.
        XPathNavigator rels = runtime.ExternalContext.GetDataSource(relsPart, OdfBaseUri);
        if (rels == null) {
            return null;
        }
        relsIterator.Create(rels, runtime.GetAtomizedName(324), runtime.GetAtomizedName(323));
        while (relsIterator.MoveNext()) {
            relIterator.Create(relsIterator.Current, runtime.GetAtomizedName(320), runtime.GetAtomizedName(323));
            while (relIterator.MoveNext()) {
                // MoveToAttribute moves the shared navigator onto the attribute, so it is
                // synchronised back to the current relationship element on every pass before the
                // attribute is looked up.
                target = SyncToNavigator(target, relIterator.Current);
                // The match is a substring test on the whole target, so "slideLayout" matches
                // "../slideLayouts/slideLayout2.xml"; the first matching relationship in document
                // order wins and later ones are never read.
                if (target.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(9)) && XsltFunctions.Contains(target.Value, contains)) {
                    // Everything after the first ".." is appended to "ppt":
                    // "/slideLayouts/slideLayout2.xml" joined to "ppt".
                    return string.Concat("ppt", XsltFunctions.SubstringAfter(target.Value, ".."));
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The master page of a slide: the slide's layout, then the layout's master, named after the
    /// master's file ("slideMaster1"). A slide whose chain cannot be followed uses the first master.
    /// </summary>
    private static string SlideMasterPageName(XmlQueryRuntime runtime, string slideFileName) {
        string layout = RelationshipTarget(runtime, string.Concat("ppt/slides/_rels/", slideFileName, ".rels"), "slideLayout");
        if (layout != null) {
            string layoutFile = XsltFunctions.SubstringAfter(layout, "ppt/slideLayouts/");
            // Traced for slide2.xml: its rels give "ppt/slideLayouts/slideLayout2.xml", whose file
            // name "slideLayout2.xml" leads to "ppt/slideLayouts/_rels/slideLayout2.xml.rels"; a
            // master target "ppt/slideMasters/slideMaster1.xml" is then cut to "slideMaster1".
            string master = RelationshipTarget(runtime, string.Concat("ppt/slideLayouts/_rels/", layoutFile, ".rels"), "slideMaster");
            if (master != null) {
                return XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(master, "ppt/slideMasters/"), ".xml");
            }
        }
        // Reached when either relationship is missing; the fallback is the same name that
        // SlideMasterFileNames adds when no master is listed.
        return "slideMaster1";
    }

    /// <summary>
    /// content.xml: the automatic styles (the masters' bullet lists and every slide's shapes), then
    /// one draw:page per slide.
    /// </summary>
    private static void WriteDocumentContent(XmlQueryRuntime runtime, XPathNavigator presentation) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator masterIterator = default(ElementContentIterator);
        ElementContentIterator slideIterator = default(ElementContentIterator);
        ElementContentIterator slideDataIterator = default(ElementContentIterator);
        ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
        // The sections come in this order: top element with its namespaces and version,
        // office:automatic-styles, then office:body, because declarations and attributes cannot
        // follow child elements and the styles precede the pages that name them.
        output.WriteStartElement("office", "document-content", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        WriteOdfNamespaces(output);
        WriteOdfAttribute(output, "office", "version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "1.1");

        output.WriteStartElement("office", "automatic-styles", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // dp1 is a fixed drawing-page style with background and background objects visible,
        // written once for the whole document.
        output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "dp1");
        WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "drawing-page");
        output.WriteStartElement("style", "drawing-page-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        WriteOdfAttribute(output, "presentation", "background-visible", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "true");
        WriteOdfAttribute(output, "presentation", "background-objects-visible", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "true");
        output.WriteEndElement();
        output.WriteEndElement();
        // The bullets of each master's body, for the lists of its slides (WriteTextBody).
        foreach (string masterFile in SlideMasterFileNames(runtime, presentation)) {
            // A listed master whose part cannot be loaded is skipped, so it gets no list style
            // here while styles.xml still writes a master page of that name.
            XPathNavigator master = runtime.ExternalContext.GetDataSource("ppt/slideMasters/" + masterFile, OdfBaseUri);
            if (master == null) {
                continue;
            }
            masterIterator.Create(master, runtime.GetAtomizedName(370), runtime.GetAtomizedName(1));
            while (masterIterator.MoveNext()) {
                // Only each master's body text style becomes a list style; a master without one
                // writes none.
                XPathNavigator bodyStyle = MasterTextStyle(runtime, masterIterator.Current, 378);
                if (bodyStyle != null) {
                    // The name is the master file without ".xml" plus "-list", for example
                    // "slideMaster2-list" for slideMaster2.xml.
                    WriteBodyListStyle(runtime, bodyStyle, string.Concat(XsltFunctions.SubstringBefore(masterFile, ".xml"), "-list"));
                }
            }
        }
        // Slides are visited in SlideFileNames order, so the automatic styles are grouped slide by
        // slide; a slide part that cannot be loaded contributes no styles.
        foreach (string slideFileName in SlideFileNames(runtime)) {
            XPathNavigator slide = runtime.ExternalContext.GetDataSource("ppt/slides/" + slideFileName, OdfBaseUri);
            if (slide == null) {
                continue;
            }
            // The file name is wrapped in a text node because the style writers take it as a
            // navigator; ShapeStyleName and SlideMasterPageName read it back through its Value.
            XPathNavigator slideId = runtime.TextRtfConstruction(slideFileName, OdfBaseUri);
            // Only shape trees reached through this chain of direct children are styled, and each
            // call starts with an empty group id that the recursion over groups replaces.
            slideIterator.Create(slide, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (slideIterator.MoveNext()) {
                slideDataIterator.Create(slideIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (slideDataIterator.MoveNext()) {
                    shapeTreeIterator.Create(slideDataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                    while (shapeTreeIterator.MoveNext()) {
                        // Graphic styles, named as InsertSlide names the shapes' draw:style-name.
                        CreateGraphicsStyles(runtime, shapeTreeIterator.Current, slideId, "");
                        // One presentation style per shape with text, for its presentation:style-name.
                        WriteShapePresentationStyles(runtime, shapeTreeIterator.Current, slideId, "");
                    }
                }
            }
            // The text styles of the slide's notes (InsertSlide).
            string notesSlide = RelationshipTarget(runtime, string.Concat("ppt/slides/_rels/", slideFileName, ".rels"), "notesSlide");
            // The conditional skips the Placeholder lookup when the slide has no notes
            // relationship; a null result from either step writes no notes styles.
            XPathNavigator notes = notesSlide == null ? null : Placeholder(runtime, notesSlide, "outline", false);
            if (notes != null) {
                // slideIterator is reused here because its walk over the slide has finished; each
                // matched child of the notes node gets text styles with no master name, the minor
                // theme font and no outline treatment.
                slideIterator.Create(notes, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                while (slideIterator.MoveNext()) {
                    WriteTextAutomaticStyles(runtime, slideIterator.Current, "", "minor", false);
                }
            }
        }
        // Closes office:automatic-styles; nothing after this point can add automatic styles to
        // content.xml.
        output.WriteEndElement();

        output.WriteStartElement("office", "body", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteStartElement("office", "presentation", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // AddNotesSlidePhGen writes the pages inside office:presentation; the three end calls then
        // close presentation, body and document-content in that order.
        AddNotesSlidePhGen(runtime);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// For each shape of a shape tree that has a text body, a presentation style named like its
    /// graphic style with "pr" before the position ("slide1pr2"), filled by m; groups recurse. A
    /// title or body placeholder's style inherits the text styles of its slide master's placeholder
    /// ("slideMaster1-title", "slideMaster1-outline1").
    /// </summary>
    private static void WriteShapePresentationStyles(XmlQueryRuntime runtime, XPathNavigator shapeTree, XPathNavigator slideId, string grID) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator shapeIterator = default(ElementContentIterator);
        ElementContentIterator textBodyIterator = default(ElementContentIterator);
        ElementContentIterator groupIterator = default(ElementContentIterator);
        // position counts every direct shape of the tree, with or without text, so the number in a
        // style name is the shape's 1-based place among its sibling shapes.
        int position = 0;
        shapeIterator.Create(shapeTree, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
        while (shapeIterator.MoveNext()) {
            // The count rises before the text-body check, so the third shape yields "slide1pr3"
            // even when the first two have no text and were skipped.
            position++;
            textBodyIterator.Create(shapeIterator.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
            // A shape without a text body gets no presentation style and no text styles.
            if (!textBodyIterator.MoveNext()) {
                continue;
            }
            output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", ShapeStyleName(slideId, grID, "pr", position));
            WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "presentation");
            // A shape that is not a placeholder gets a null type and class, so its style has no
            // parent and carries only its own properties.
            string placeholder = PlaceholderType(runtime, shapeIterator.Current);
            string presentationClass = placeholder == null ? null : PresentationClass(placeholder);
            // Only title and outline classes inherit from master styles: on slide1.xml under
            // slideMaster1 a title shape gets parent "slideMaster1-title" and a body shape
            // "slideMaster1-outline1", through MasterStyleSuffix.
            if (presentationClass == "title" || presentationClass == "outline") {
                WriteOdfAttribute(output, "style", "parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", string.Concat(SlideMasterPageName(runtime, slideId.Value), MasterStyleSuffix(presentationClass)));
            }
            WriteShapeStyleProperties(runtime, shapeIterator.Current);
            output.WriteEndElement();
            // Written after the presentation style is closed, because paragraph and text styles
            // are its siblings in office:automatic-styles; "title" and "ctrTitle" placeholders
            // take the major theme font, every other shape the minor one, and only outline shapes
            // count as outline text.
            WriteTextAutomaticStyles(runtime, textBodyIterator.Current, string.Concat(SlideMasterPageName(runtime, slideId.Value), ".xml"), placeholder == "title" || placeholder == "ctrTitle" ? "major" : "minor", presentationClass == "outline");
        }
        // Groups are handled after all plain shapes of this level, each with a group id of "grp"
        // plus the group's generated id, so a grouped shape's name differs from that of a
        // top-level shape at the same position.
        groupIterator.Create(shapeTree, runtime.GetAtomizedName(248), runtime.GetAtomizedName(1));
        while (groupIterator.MoveNext()) {
            WriteShapePresentationStyles(runtime, groupIterator.Current, slideId, string.Concat("grp", runtime.GenerateId(groupIterator.Current)));
        }
    }

    /// <summary>
    /// The automatic styles of a text body: per a:p with a:pPr a paragraph style ("P" and the
    /// generated id of the a:pPr) with n's paragraph properties and ex's tab stops, per run or field
    /// with a:rPr a text style ("T" and the id of the a:rPr) with o's text properties in the colours
    /// and fonts of the slide master SMName, the theme font being fontType ("major" for titles).
    /// A bulleted paragraph's style leaves the indent to its list (BulletLevel; outline: a body
    /// placeholder's text); outside a body placeholder, bulleted paragraphs make the text body's own
    /// list style, "L" and the generated id of the a:txBody.
    /// </summary>
    private static void WriteTextAutomaticStyles(XmlQueryRuntime runtime, XPathNavigator textBody, string SMName, string fontType, bool outline) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator runIterator = default(ElementContentIterator);
        ElementContentIterator runPropertiesIterator = default(ElementContentIterator);
        // Gathers whether any paragraph of the body is listed; the decision about a list style for
        // the whole body is made only after every paragraph has been seen.
        bool bulleted = false;
        paragraphIterator.Create(textBody, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
        while (paragraphIterator.MoveNext()) {
            // A bullet level above 0 marks the paragraph as listed; the outline flag goes to
            // BulletLevel with it.
            bool listed = BulletLevel(runtime, paragraphIterator.Current, outline) > 0;
            bulleted = bulleted || listed;
            propertiesIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
            // A paragraph without properties gets no paragraph style, but its runs and fields
            // below are still styled.
            if (propertiesIterator.MoveNext()) {
                output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                // The name is unique per properties element because it comes from that element's
                // generated id.
                WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", string.Concat("P", runtime.GenerateId(propertiesIterator.Current)));
                WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "paragraph");
                output.WriteStartElement("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                WriteParagraphPropertyAttributes(runtime, propertiesIterator.Current, "0");
                // Listed paragraphs get zero margin and first-line indent, leaving the indent to
                // their list level.
                if (listed) {
                    WriteListedParagraphIndent(output);
                }
                // Tab stops are looked up from the paragraph, not from its properties element, and
                // are written inside paragraph-properties.
                WriteTabStops(runtime, paragraphIterator.Current);
                output.WriteEndElement();
                output.WriteEndElement();
            }
            // The two child kinds, runs and then fields, are styled in two separate passes, so all
            // run styles of a paragraph precede its field styles whatever their order in the text.
            int[] runs = { 330, 332 };
            foreach (int run in runs) {
                runIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(run), runtime.GetAtomizedName(12));
                while (runIterator.MoveNext()) {
                    runPropertiesIterator.Create(runIterator.Current, runtime.GetAtomizedName(73), runtime.GetAtomizedName(12));
                    // A run or field without properties gets no text style.
                    if (!runPropertiesIterator.MoveNext()) {
                        continue;
                    }
                    output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", string.Concat("T", runtime.GenerateId(runPropertiesIterator.Current)));
                    WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "text");
                    output.WriteStartElement("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    // Every text style gets the master name and theme font passed in; the other
                    // inputs of WriteTextPropertyAttributes are passed as empty strings.
                    WriteTextPropertyAttributes(runtime, runPropertiesIterator.Current, "", SMName, "", "", fontType);
                    output.WriteEndElement();
                    output.WriteEndElement();
                }
            }
        }
        // Outline text is left out because its bullets come from the master list styles, so a
        // bulleted body placeholder writes no "L" style while a bulleted text box does.
        if (bulleted && !outline) {
            WriteBodyListStyle(runtime, textBody, string.Concat("L", runtime.GenerateId(textBody)));
        }
    }

    /// <summary>
    /// The style name that CreateGraphicsStyles gives a shape: "slide", the slide number taken out of
    /// "slideN.xml", the group id, an infix and the 1-based position.
    /// </summary>
    private static string ShapeStyleName(XPathNavigator slideId, string grID, string infix, int position) {
        // XPath substring is 1-based, so start 6 is the first character after "slide" and length
        // minus 9 drops "slide" and ".xml": "slide12.xml" (11 characters) gives "12", and with no
        // group, infix "pr" and position 3 the name is "slide12pr3".
        return string.Concat("slide", XsltFunctions.Substring(slideId.Value, 6d, XsltConvert.ToDouble(slideId.Value.Length) - 9d), grID, infix, XsltConvert.ToString(XsltConvert.ToDouble(position)));
    }

    /// <summary>
    /// styles.xml: the common styles (standard graphic style and handout layout, stroke dashes and
    /// markers, page layouts, date styles, the presentation styles of the masters' placeholders),
    /// the page layout of the slide size, and one master page per slide master.
    /// </summary>
    private static void WriteDocumentStyles(XmlQueryRuntime runtime, XPathNavigator presentation) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator sizeIterator = default(ElementContentIterator);
        XPathNavigator size = null;
        // Computed once and used for both the common styles and the master pages, so the two loops
        // see the same names in the same order.
        List<string> masters = SlideMasterFileNames(runtime, presentation);
        output.WriteStartElement("office", "document-styles", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        WriteOdfNamespaces(output);
        WriteOdfAttribute(output, "office", "version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "1.1");

        output.WriteStartElement("office", "styles", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // These four writers run in this order inside office:styles, before the per-master styles.
        WriteStandardStyleAndHandoutLayout(runtime);
        WriteLineDashesAndMarkers(runtime);
        WritePresentationPageLayouts(runtime);
        WriteDateTimeDataStyles(runtime);
        // Only notesMaster1.xml is checked; when it loads, every master gets a notes style built
        // from that one notes master.
        bool hasNotesMaster = runtime.ExternalContext.GetDataSource("ppt/notesMasters/notesMaster1.xml", OdfBaseUri) != null;
        foreach (string master in masters) {
            // With styles true this writes only the presentation styles of the master's title and
            // body placeholders; the same function is called again below with false for the master
            // page's frames.
            WriteMasterPlaceholders(runtime, master, true);
            // The notes style of the pages on this master ("slideMaster1-notes").
            if (hasNotesMaster) {
                // The master name without ".xml" is passed as a text node, as slide file names are
                // in content.xml.
                WriteNotesMasterStyle(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(master, ".xml"), OdfBaseUri), "ppt/notesMasters/notesMaster1.xml");
            }
        }
        output.WriteEndElement();

        output.WriteStartElement("office", "automatic-styles", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // PM1 is the only page layout written; every master page below names it.
        output.WriteStartElement("style", "page-layout", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "PM1");
        output.WriteStartElement("style", "page-layout-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        WriteOdfAttribute(output, "fo", "margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
        WriteOdfAttribute(output, "fo", "margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
        WriteOdfAttribute(output, "fo", "margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
        WriteOdfAttribute(output, "fo", "margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
        // The slide size is in EMU; without p:sldSz the 4:3 default of 25.4cm by 19.05cm is used.
        string width = "9144000";
        string height = "6858000";
        sizeIterator.Create(presentation, runtime.GetAtomizedName(326), runtime.GetAtomizedName(1));
        // Only the first size element is read; a missing width or height keeps its default, so a
        // size with only a width still uses 6858000 EMU for the height.
        if (sizeIterator.MoveNext()) {
            // The navigator is synchronised before each lookup because a successful
            // MoveToAttribute leaves it on that attribute, from which the second attribute could
            // not be found.
            size = SyncToNavigator(size, sizeIterator.Current);
            if (size.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(9))) {
                width = size.Value;
            }
            size = SyncToNavigator(size, sizeIterator.Current);
            if (size.MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(9))) {
                height = size.Value;
            }
        }
        WriteOdfAttribute(output, "fo", "page-width", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", EmuToCentimetres(runtime, width));
        WriteOdfAttribute(output, "fo", "page-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", EmuToCentimetres(runtime, height));
        // Width at or above height gives landscape: 9144000 against 6858000 is landscape and a
        // square slide is landscape too; a non-numeric value converts to NaN, the comparison is
        // false and portrait is written.
        WriteOdfAttribute(output, "style", "print-orientation", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", XsltConvert.ToDouble(width) >= XsltConvert.ToDouble(height) ? "landscape" : "portrait");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // Mdp1 is a fixed drawing-page style with no fill, named by every master page below.
        WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "Mdp1");
        WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "drawing-page");
        output.WriteStartElement("style", "drawing-page-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        WriteOdfAttribute(output, "draw", "background-size", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "border");
        WriteOdfAttribute(output, "draw", "fill", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "none");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();

        output.WriteStartElement("office", "master-styles", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // One master page per listed master, named like its file ("slideMaster1"), which is the
        // name SlideMasterPageName returns; a master part that cannot be loaded still gets a page,
        // just without frames.
        foreach (string master in masters) {
            output.WriteStartElement("style", "master-page", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", XsltFunctions.SubstringBefore(master, ".xml"));
            WriteOdfAttribute(output, "style", "page-layout-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "PM1");
            WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "Mdp1");
            WriteMasterPlaceholders(runtime, master, false);
            output.WriteEndElement();
        }
        // Closes office:master-styles and then office:document-styles.
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The placeholders of a slide master. With styles true, the presentation styles of the title and
    /// body placeholders ("slideMaster1-title", "slideMaster1-outline1"...: WriteMasterTextStyles); otherwise the
    /// master page's frames: title and outline frames that AddBookmark marks as placeholders, and
    /// the footer and slide number fields of WriteFooterTextBox and WritePageNumberTextBox.
    /// </summary>
    private static void WriteMasterPlaceholders(XmlQueryRuntime runtime, string masterFile, bool styles) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator masterIterator = default(ElementContentIterator);
        ElementContentIterator slideDataIterator = default(ElementContentIterator);
        ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
        ElementContentIterator shapeIterator = default(ElementContentIterator);
        // A master part that cannot be loaded writes nothing in either mode.
        XPathNavigator master = runtime.ExternalContext.GetDataSource("ppt/slideMasters/" + masterFile, OdfBaseUri);
        if (master == null) {
            return;
        }
        string masterName = XsltFunctions.SubstringBefore(masterFile, ".xml");
        // Built once per call and shared by every title and outline frame, which AddBookmark
        // receives together with the class and its master style suffix.
        XPathNavigator masterNameNavigator = runtime.TextRtfConstruction(masterName, OdfBaseUri);
        masterIterator.Create(master, runtime.GetAtomizedName(370), runtime.GetAtomizedName(1));
        while (masterIterator.MoveNext()) {
            slideDataIterator.Create(masterIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
            while (slideDataIterator.MoveNext()) {
                shapeTreeIterator.Create(slideDataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                while (shapeTreeIterator.MoveNext()) {
                    // Only direct shapes of the shape tree are examined; shapes inside groups are
                    // not reached.
                    shapeIterator.Create(shapeTreeIterator.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                    while (shapeIterator.MoveNext()) {
                        string placeholder = PlaceholderType(runtime, shapeIterator.Current);
                        // Shapes that are not placeholders are skipped in both modes.
                        if (placeholder == null) {
                            continue;
                        }
                        string presentationClass = PresentationClass(placeholder);
                        // In styles mode only title and outline placeholders produce output;
                        // footer, slide number and every other class produce nothing.
                        if (styles) {
                            if (presentationClass == "title" || presentationClass == "outline") {
                                WriteMasterTextStyles(runtime, masterIterator.Current, shapeIterator.Current, masterFile, presentationClass);
                            }
                        }
                        else if (presentationClass == "title" || presentationClass == "outline") {
                            // The frame's text box is written empty: the master page supplies the
                            // placeholder's position and style, not its text.
                            output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                            AddBookmark(runtime, shapeIterator.Current, masterNameNavigator, presentationClass, MasterStyleSuffix(presentationClass));
                            WriteShapeGeometry(runtime, shapeIterator.Current, presentationClass, null);
                            output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                            output.WriteEndElement();
                            output.WriteEndElement();
                        }
                        else if (presentationClass == "footer" || presentationClass == "page-number") {
                            // Footer and slide number frames carry their class and sit on the
                            // background objects layer; any other placeholder class writes no
                            // frame.
                            output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                            WriteOdfAttribute(output, "presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", presentationClass);
                            WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "backgroundobjects");
                            WriteShapeGeometry(runtime, shapeIterator.Current, presentationClass, null);
                            if (presentationClass == "footer") {
                                WriteFooterTextBox(runtime);
                            }
                            else {
                                WritePageNumberTextBox(runtime);
                            }
                            output.WriteEndElement();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The presentation styles of a master's title or body placeholder, from the master's
    /// p:txStyles: "slideMaster1-title" from p:titleStyle/a:lvl1pPr; "slideMaster1-outline1" to
    /// "-outline9" from p:bodyStyle/a:lvl1pPr to a:lvl9pPr, each level below the first on the
    /// nearest one above it. The first style holds the placeholder's graphic properties (j) and, for the body,
    /// its bullets; every level its paragraph properties (n) and text properties (o, in the
    /// master's colours and theme fonts).
    /// </summary>
    private static void WriteMasterTextStyles(XmlQueryRuntime runtime, XPathNavigator master, XPathNavigator shape, string masterFile, string presentationClass) {
        XmlQueryOutput output = runtime.Output;
        string masterName = XsltFunctions.SubstringBefore(masterFile, ".xml");
        // The title reads the title style and the body the body style; a null result still yields
        // a first style with graphic properties but no paragraph or text properties.
        XPathNavigator textStyle = MasterTextStyle(runtime, master, presentationClass == "title" ? 377 : 378);
        // The nine level elements, level 1 first; a title uses only the first.
        int[] levels = { 23, 30, 31, 32, 33, 34, 35, 36, 37 };
        int count = presentationClass == "title" ? 1 : levels.Length;
        string parent = null;
        for (int index = 0; index < count; index++) {
            XPathNavigator level = null;
            if (textStyle != null) {
                ElementContentIterator levelIterator = default(ElementContentIterator);
                levelIterator.Create(textStyle, runtime.GetAtomizedName(levels[index]), runtime.GetAtomizedName(12));
                if (levelIterator.MoveNext()) {
                    // Cloned so the level stays valid after the iterator moves on.
                    level = levelIterator.Current.Clone();
                }
            }
            // A missing level above the first writes no style and leaves parent unchanged, so with
            // level 3 missing "-outline4" inherits from "-outline2".
            if (index > 0 && level == null) {
                continue;
            }
            // Body styles are numbered from 1: index 0 gives "-outline1" and index 8 "-outline9".
            string suffix = presentationClass == "title" ? "-title" : string.Concat("-outline", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)));
            output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", string.Concat(masterName, suffix));
            WriteOdfAttribute(output, "style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "presentation");
            if (index > 0) {
                WriteOdfAttribute(output, "style", "parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", parent);
            }
            else {
                // Only the first style holds graphic properties; deeper levels get them through
                // the parent chain.
                output.WriteStartElement("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                WriteShapeGraphicProperties(runtime, shape, masterFile);
                if (presentationClass == "outline" && textStyle != null) {
                    // The body's bullets are written unnamed inside the first outline style's
                    // graphic properties, so deeper levels inherit them through their parents.
                    WriteBodyListStyle(runtime, textStyle, null);
                }
                output.WriteEndElement();
            }
            if (level != null) {
                output.WriteStartElement("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                WriteParagraphPropertyAttributes(runtime, level, "0");
                if (presentationClass == "outline") {
                    WriteListedParagraphIndent(output);
                }
                output.WriteEndElement();
                output.WriteStartElement("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                // The level number goes in as text, "1" to "9", with the class and master file;
                // the font is always "minor" here, titles included.
                WriteTextPropertyAttributes(runtime, level, "", masterFile, presentationClass, XsltConvert.ToString(XsltConvert.ToDouble(index + 1)), "minor");
                output.WriteEndElement();
            }
            output.WriteEndElement();
            // Set after the style is written, so the next written level names this one as its
            // parent.
            parent = string.Concat(masterName, suffix);
        }
    }

    // p:sldMaster/p:txStyles/<style> (p:titleStyle or p:bodyStyle) of a slide master, or null.
    private static XPathNavigator MasterTextStyle(XmlQueryRuntime runtime, XPathNavigator master, int style) {
        ElementContentIterator stylesIterator = default(ElementContentIterator);
        ElementContentIterator styleIterator = default(ElementContentIterator);
        // Searches each text-styles element in turn and returns a clone of the first wanted child
        // found, so the caller's node does not depend on the iterator.
        stylesIterator.Create(master, runtime.GetAtomizedName(376), runtime.GetAtomizedName(1));
        while (stylesIterator.MoveNext()) {
            styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(style), runtime.GetAtomizedName(1));
            if (styleIterator.MoveNext()) {
                return styleIterator.Current.Clone();
            }
        }
        return null;
    }

    /// <summary>
    /// A text:list-style with the bullets of a master's p:bodyStyle: per level with a:buChar its
    /// character in the font of a:buFont, the label at marL + indent and the text at marL (EMU).
    /// Unnamed inside the body's presentation style; named (name: "slideMaster1-list") among the
    /// automatic styles of content.xml, for the text:list elements of the slides' outline text.
    /// For an a:txBody, each level is the a:pPr of its first paragraph at that level with a:buChar.
    /// </summary>
    private static void WriteBodyListStyle(XmlQueryRuntime runtime, XPathNavigator bodyStyle, string name) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator levelIterator = default(ElementContentIterator);
        ElementContentIterator bulletIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        int[] levels = { 23, 30, 31, 32, 33, 34, 35, 36, 37 };
        // With a null name the list style carries no name and is written inside the caller's open
        // element.
        output.WriteStartElement("text", "list-style", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        if (name != null) {
            WriteOdfAttribute(output, "style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", name);
        }
        // Levels are numbered index plus one; a level without a bullet character writes nothing,
        // so the list style can have gaps or hold no levels at all.
        for (int index = 0; index < levels.Length; index++) {
            XPathNavigator level = null;
            // For a text body, paragraphs are scanned from the first until one whose properties
            // report this level and carry a bullet element; a matching paragraph without a bullet
            // does not stop the scan.
            if (runtime.IsQNameEqual(bodyStyle, 10, 1)) {
                levelIterator.Create(bodyStyle, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
                while (level == null && levelIterator.MoveNext()) {
                    bulletIterator.Create(levelIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
                    if (bulletIterator.MoveNext() && ParagraphLevel(runtime, bulletIterator.Current) == index + 1) {
                        // Cloned before bulletIterator is recreated on it, because that iterator's
                        // current node is the properties element being kept.
                        XPathNavigator properties = bulletIterator.Current.Clone();
                        bulletIterator.Create(properties, runtime.GetAtomizedName(379), runtime.GetAtomizedName(12));
                        level = bulletIterator.MoveNext() ? properties : null;
                    }
                }
            }
            else {
                // For a text-styles node the level element is looked up directly by name.
                levelIterator.Create(bodyStyle, runtime.GetAtomizedName(levels[index]), runtime.GetAtomizedName(12));
                if (levelIterator.MoveNext()) {
                    level = levelIterator.Current.Clone();
                }
            }
            if (level == null) {
                continue;
            }
            string bullet = null;
            bulletIterator.Create(level, runtime.GetAtomizedName(379), runtime.GetAtomizedName(12));
            if (bulletIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, bulletIterator.Current);
                // An empty bullet character counts as no bullet, and the level is skipped.
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(380), runtime.GetAtomizedName(9)) && attribute.Value.Length != 0) {
                    bullet = attribute.Value;
                }
            }
            if (bullet == null) {
                continue;
            }
            output.WriteStartElement("text", "list-level-style-bullet", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            WriteOdfAttribute(output, "text", "level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)));
            // Only the first UTF-16 character of the value is used.
            WriteOdfAttribute(output, "text", "bullet-char", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", bullet.Substring(0, 1));
            attribute = SyncToNavigator(attribute, level);
            // Missing attributes count as 0, and non-numeric values, which convert to NaN, are
            // reset to 0 just below.
            double margin = attribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(9)) ? XsltConvert.ToDouble(attribute.Value) : 0d;
            attribute = SyncToNavigator(attribute, level);
            double indent = attribute.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(9)) ? XsltConvert.ToDouble(attribute.Value) : 0d;
            if (double.IsNaN(margin)) margin = 0d;
            if (double.IsNaN(indent)) indent = 0d;
            output.WriteStartElement("style", "list-level-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // space-before is marL + indent clamped at 0 and min-label-width is -indent clamped at
            // 0: marL 342900 and indent -342900 give 0 and 342900 EMU; a positive indent gives a
            // label width of 0.
            WriteOdfAttribute(output, "text", "space-before", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(System.Math.Max(0d, margin + indent))));
            WriteOdfAttribute(output, "text", "min-label-width", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(System.Math.Max(0d, -indent))));
            output.WriteEndElement();
            output.WriteStartElement("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // The bullet's font family comes from the bullet-font element's attribute when
            // present; otherwise only the 100% size is written.
            bulletIterator.Create(level, runtime.GetAtomizedName(381), runtime.GetAtomizedName(12));
            if (bulletIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, bulletIterator.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(9))) {
                    WriteOdfAttribute(output, "fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", attribute.Value);
                }
            }
            WriteOdfAttribute(output, "fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "100%");
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // A listed paragraph takes its indent from its list level (WriteBodyListStyle): LibreOffice adds
    // the paragraph's own margin and first-line indent to it, so these are nothing.
    private static void WriteListedParagraphIndent(XmlQueryOutput output) {
        WriteOdfAttribute(output, "fo", "margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
        WriteOdfAttribute(output, "fo", "text-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "0cm");
    }

    /// <summary>
    /// Any class other than "title" yields "-outline1", the first level WriteMasterTextStyles
    /// writes; callers pass only "title" or "outline".
    /// </summary>
    private static string MasterStyleSuffix(string presentationClass) {
        return presentationClass == "title" ? "-title" : "-outline1";
    }

    /// <summary>meta.xml: the generator, and the title and author of docProps/core.xml where it has them.</summary>
    private static void WriteDocumentMeta(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator coreIterator = default(ElementContentIterator);
        ElementContentIterator propertyIterator = default(ElementContentIterator);
        output.WriteStartElement("office", "document-meta", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        WriteOdfNamespaces(output);
        WriteOdfAttribute(output, "office", "version", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "1.1");
        output.WriteStartElement("office", "meta", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteStartElement("meta", "generator", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        // The generator text is the fixed prefix plus the Value of ConverterVersion's result.
        output.WriteString(string.Concat("PresentationConverter2Odf/", ConverterVersion(runtime).Value));
        output.WriteEndElement();
        XPathNavigator core = runtime.ExternalContext.GetDataSource("docProps/core.xml", OdfBaseUri);
        if (core != null) {
            // Paired arrays: the first property becomes dc:title, the second dc:creator, in that
            // order.
            int[] properties = { 358, 360 };
            string[] elements = { "title", "creator" };
            for (int index = 0; index < properties.Length; index++) {
                // The root of core.xml is searched afresh for each property; for each matching
                // root only its first child of that name is used, and an empty value writes
                // nothing.
                coreIterator.Create(core, runtime.GetAtomizedName(361), runtime.GetAtomizedName(362));
                while (coreIterator.MoveNext()) {
                    propertyIterator.Create(coreIterator.Current, runtime.GetAtomizedName(properties[index]), runtime.GetAtomizedName(359));
                    if (propertyIterator.MoveNext() && propertyIterator.Current.Value.Length != 0) {
                        output.WriteStartElement("dc", elements[index], "http://purl.org/dc/elements/1.1/");
                        output.WriteString(propertyIterator.Current.Value);
                        output.WriteEndElement();
                    }
                }
            }
        }
        // Closes office:meta and office:document-meta; without core.xml only the generator is
        // written.
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// META-INF/manifest.xml: the package itself, each part that the archive holds and each picture
    /// that the slides' p:pic copy into Pictures/ (WritePicture).
    /// </summary>
    private static void WriteManifest(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator pictureIterator = default(DescendantIterator);
        const string manifest = "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0";
        output.WriteStartElement("manifest", "manifest", manifest);
        // The package root and the four XML parts always come first; picture paths are appended
        // after them.
        List<string> paths = new List<string> { "/", "content.xml", "styles.xml", "meta.xml", "settings.xml" };
        foreach (string slideFileName in SlideFileNames(runtime)) {
            XPathNavigator slide = runtime.ExternalContext.GetDataSource("ppt/slides/" + slideFileName, OdfBaseUri);
            if (slide == null) {
                continue;
            }
            // Every descendant of the slide that passes the name filter is visited, at any depth,
            // including inside groups.
            pictureIterator.Create(slide, runtime.GetNameFilter(47), false);
            while (pictureIterator.MoveNext()) {
                string target = PictureTarget(runtime, pictureIterator.Current, string.Concat("ppt/slides/_rels/", slideFileName, ".rels"));
                // A picture target becomes "Pictures/" plus the text after "media/": a target
                // ending in "media/image3.png" gives "Pictures/image3.png"; a path already listed,
                // from this slide or another, is not added again.
                if (target != null && !paths.Contains(string.Concat("Pictures/", XsltFunctions.SubstringAfter(target, "media/")))) {
                    paths.Add(string.Concat("Pictures/", XsltFunctions.SubstringAfter(target, "media/")));
                }
            }
        }
        foreach (string path in paths) {
            // The extension is the text after the last dot, lower-cased; "/" has no dot, so
            // LastIndexOf gives -1 and the whole string, but that entry is matched by its path
            // first.
            string extension = path.Substring(path.LastIndexOf('.') + 1).ToLowerInvariant();
            output.WriteStartElement("manifest", "file-entry", manifest);
            // "/" gets the presentation type, .xml parts text/xml, anything else image/ plus the
            // extension with jpg written as jpeg, so "IMAGE.JPG" gives image/jpeg and "a.png"
            // image/png.
            WriteOdfAttribute(output, "manifest", "media-type", manifest, path == "/" ? "application/vnd.oasis.opendocument.presentation" : (extension == "xml" ? "text/xml" : string.Concat("image/", extension == "jpg" ? "jpeg" : extension)));
            WriteOdfAttribute(output, "manifest", "full-path", manifest, path);
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }
}
