/*
 * Turns an ODF text package into the parts of a DOCX package, each written as a zip entry inside
 * one archive element. WritePackageArchive reads the meta, styles and content parts, decides which
 * optional parts exist, and then writes the parts in a fixed order: content types, package
 * relationships, document properties, document and its relationships, styles, numbering, settings,
 * font table, notes, comments, headers and footers, and numbering relationships. The numbering ids
 * built here and the ones WriteListItemNumbering gives paragraphs come from the same counts, so
 * the two must change together. Most paragraph-property helpers read one style property by
 * capturing what WriteParagraphStyleProperty writes into a temporary fragment, then emit at most
 * one WordprocessingML element. The table-of-contents helpers write field instruction text and the
 * bookmarks that the entries link to.
 */
#pragma warning disable 1591
// The start of the query (EvaluateGlobalParameters), the archive template (WritePackageArchive), the templates of the default mode (ApplyDefaultTemplates)
// for the body, lists and sections, and the paragraph-property and table-of-contents members.
// The run mode (ApplyRunTemplates), the document properties and the rest are in WordprocessingConverter2Oox.RunsTrackedChangesAndMeasures.cs.
//
// The input document is META-INF/manifest.xml: WritePackageArchive is the rule of ApplyDefaultTemplates for its document element
// manifest:manifest (names 455/456), and every other part is read through GetDataSource.
// WriteDocument applies ApplyDefaultTemplates to content.xml's office:document-content.

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// Evaluates the global parameters before the root template runs, so that a parameter of the
    /// wrong type fails at the start and every later read finds its slot filled.
    /// </summary>
    private static void EvaluateGlobalParameters(XmlQueryRuntime runtime) {
        // Each accessor's return value is dropped here; the calls are made only to evaluate the
        // parameters in this order, before any template reads them.
        outputFile(runtime);
        generator(runtime);
        documentType(runtime);
    }

    /// <summary>
    /// The archive template: the input's document element becomes the pzip:archive that describes
    /// the whole DOCX package, one pzip:entry per part.
    /// </summary>
    private static void WritePackageArchive(XmlQueryRuntime runtime, XPathNavigator current) {
        // Each zip entry below is opened with WriteStartZipEntry and closed by one more
        // WriteEndElement after its content, so the archive element opened here stays open until
        // the final close at the end of the method.
        XmlQueryOutput output = runtime.Output;
        string pzip = "urn:lanlebex:xmlns:post-processings:zip";
        output.WriteStartElement("pzip", "archive", pzip);
        output.WriteNamespaceDeclaration("pzip", pzip);
        // The archive's target attribute is the string value of the outputFile parameter.
        output.WriteStartAttributeUnchecked("pzip", "target", pzip);
        output.WriteStringUnchecked(XsltConvert.ToString(outputFile(runtime)));
        output.WriteEndAttributeUnchecked();

        // Any of the three parts can come back null; the code below checks each one for null, or
        // relies on a flag that is set only when the part was present, before walking it.
        XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/odf2oox.xsl");
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/odf2oox.xsl");
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/odf2oox.xsl");

        // The headers and footers are numbered as WriteHeaderFooterParts numbers them: header-left
        // and header merged in document order, the same for the footers.
        List<XPathNavigator> masterPages = new List<XPathNavigator>();
        // The three nested iterators go from the document element of the styles part to its
        // master-styles children, and from there to each master page. Clones are stored because
        // the iterator's navigator moves on with the next MoveNext.
        if (styles != null) {
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(styles, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                ElementContentIterator masterStyles = default(ElementContentIterator);
                masterStyles.Create(roots.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext()) {
                    ElementContentIterator pages = default(ElementContentIterator);
                    pages.Create(masterStyles.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                    while (pages.MoveNext()) {
                        masterPages.Add(pages.Current.Clone());
                    }
                }
            }
        }
        // Both kinds of header child are merged into one sequence in document order. Its order
        // fixes the N in headerN.xml for the content types and for the relationships below, so it
        // must match the order WriteHeaderFooterParts uses.
        XmlQueryNodeSequence headers = MergeInDocumentOrder(runtime, CollectChildren(runtime, masterPages, 81), CollectChildren(runtime, masterPages, 82));
        XmlQueryNodeSequence footers = MergeInDocumentOrder(runtime, CollectChildren(runtime, masterPages, 83), CollectChildren(runtime, masterPages, 84));
        // Even-and-odd headers are switched on in settings when any master page has a child of the
        // second kind in either the header pair or the footer pair.
        bool evenAndOdd = CollectChildren(runtime, masterPages, 82).Count > 0 || CollectChildren(runtime, masterPages, 84).Count > 0;

        // These flags control three things together: the optional part itself, its content-type
        // override and its document relationship. All three places read the same flag, so a part
        // is never listed without being written.
        bool hasFootnotes = false;
        bool hasEndnotes = false;
        bool hasComments = false;
        if (content != null) {
            hasFootnotes = ListFootnotes(runtime, content, "").Count > 0;
            hasEndnotes = ListEndnotes(runtime, content, "").Count > 0;
            hasComments = ListAnnotations(runtime, content, "").Count > 0;
        }
        bool hasCustom = false;
        bool hasStatistics = false;
        // hasCustom becomes true when any meta block has a child of name 3, and hasStatistics when
        // any has a child of name 188. The same iterator struct is recreated for the second test.
        if (meta != null) {
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                ElementContentIterator metas = default(ElementContentIterator);
                metas.Create(roots.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (metas.MoveNext()) {
                    ElementContentIterator items = default(ElementContentIterator);
                    items.Create(metas.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
                    // Because of the short-circuit, once the flag is true the iterator is no
                    // longer advanced for it. The result is the same: true if any block had such a
                    // child.
                    hasCustom = hasCustom || items.MoveNext();
                    items.Create(metas.Current, runtime.GetAtomizedName(188), runtime.GetAtomizedName(4));
                    hasStatistics = hasStatistics || items.MoveNext();
                }
            }
        }

        // The main part's content type follows the documentType parameter.
        string kind = XsltConvert.ToString(documentType(runtime));
        // Any documentType value other than the three names below keeps the ordinary document
        // type. For example, "Template" selects the template main type, while "" or an unknown
        // string keeps this one.
        string mainType = "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml";
        if (string.Equals(kind, "Template")) {
            mainType = "application/vnd.openxmlformats-officedocument.wordprocessingml.template.main+xml";
        } else if (string.Equals(kind, "MacroEnabledDocument")) {
            mainType = "application/vnd.ms-word.document.macroEnabled.main+xml";
        } else if (string.Equals(kind, "MacroEnabledTemplate")) {
            mainType = "application/vnd.ms-word.template.macroEnabledTemplate.main+xml";
        }

        // [Content_Types].xml
        string typesNs = "http://schemas.openxmlformats.org/package/2006/content-types";
        WriteStartZipEntry(output, "[Content_Types].xml");
        // The Default entries are stored as pairs, an extension followed by its content type, so
        // the loop steps by two.
        output.WriteStartElement("", "Types", typesNs);
        string[] defaults = {
            "rels", "application/vnd.openxmlformats-package.relationships+xml",
            "xml", "application/xml",
            "png", "image/png", "jpeg", "image/jpeg", "jpg", "image/jpeg", "gif", "image/gif",
            "bmp", "image/bmp", "tif", "image/tiff", "tiff", "image/tiff", "wmf", "image/x-wmf",
            "emf", "image/x-emf", "svm", "image/x-svm" };
        // With index 0 the loop writes Extension "rels"; with index 2 it writes "xml"; and so on
        // to "svm".
        for (int index = 0; index < defaults.Length; index += 2) {
            output.WriteStartElement("", "Default", typesNs);
            output.WriteStartAttributeUnchecked("Extension");
            output.WriteStringUnchecked(defaults[index]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("ContentType");
            output.WriteStringUnchecked(defaults[index + 1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // The overrides are kept as flat pairs of part name and content type. Their order is the
        // order of the Override elements.
        List<string> overrides = new List<string>();
        overrides.Add("/word/document.xml"); overrides.Add(mainType);
        overrides.Add("/word/styles.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml");
        overrides.Add("/word/numbering.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml");
        overrides.Add("/word/settings.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.settings+xml");
        overrides.Add("/word/fontTable.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.fontTable+xml");
        if (hasFootnotes) {
            overrides.Add("/word/footnotes.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.footnotes+xml");
        }
        if (hasEndnotes) {
            overrides.Add("/word/endnotes.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.endnotes+xml");
        }
        if (hasComments) {
            overrides.Add("/word/comments.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.comments+xml");
        }
        for (int index = 0; index < headers.Count; index++) {
            // The number is formatted as an XPath number, so index 0 gives "/word/header1.xml" and
            // not "header1.0".
            overrides.Add(string.Concat("/word/header", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)), ".xml"));
            overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml");
        }
        for (int index = 0; index < footers.Count; index++) {
            overrides.Add(string.Concat("/word/footer", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)), ".xml"));
            overrides.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml");
        }
        // The document-property parts are listed only when the meta part exists, and custom.xml
        // only when a custom child was found. This matches the conditions under which those parts
        // are written below.
        if (meta != null) {
            overrides.Add("/docProps/core.xml"); overrides.Add("application/vnd.openxmlformats-package.core-properties+xml");
            overrides.Add("/docProps/app.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.extended-properties+xml");
            if (hasCustom) {
                overrides.Add("/docProps/custom.xml"); overrides.Add("application/vnd.openxmlformats-officedocument.custom-properties+xml");
            }
        }
        for (int index = 0; index < overrides.Count; index += 2) {
            output.WriteStartElement("", "Override", typesNs);
            output.WriteStartAttributeUnchecked("PartName");
            output.WriteStringUnchecked(overrides[index]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("ContentType");
            output.WriteStringUnchecked(overrides[index + 1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // _rels/.rels
        string relsNs = "http://schemas.openxmlformats.org/package/2006/relationships";
        WriteStartZipEntry(output, "_rels/.rels");
        output.WriteStartElement("", "Relationships", relsNs);
        // Relationship type and target are stored as pairs, and the officeDocument relationship is
        // always first.
        List<string> packageRels = new List<string>();
        packageRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"); packageRels.Add("word/document.xml");
        if (meta != null) {
            packageRels.Add("http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"); packageRels.Add("docProps/core.xml");
            packageRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties"); packageRels.Add("docProps/app.xml");
            if (hasCustom) {
                packageRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties"); packageRels.Add("docProps/custom.xml");
            }
        }
        for (int index = 0; index < packageRels.Count; index += 2) {
            output.WriteStartElement("", "Relationship", relsNs);
            output.WriteStartAttributeUnchecked("Id");
            // index / 2 + 1 turns the pair index into the id: 0 gives rId1, 2 gives rId2 and 4
            // gives rId3. The main document is therefore always rId1.
            output.WriteStringUnchecked(string.Concat("rId", XsltConvert.ToString(XsltConvert.ToDouble(index / 2 + 1))));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked(packageRels[index]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(packageRels[index + 1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // docProps: the meta part goes through the default mode, one part per kind of child.
        if (meta != null) {
            // metaChildren holds the element children of every meta block in document order,
            // skipping text and other nodes. The three document-property parts below each pick
            // their own subset from it.
            List<XPathNavigator> metaChildren = new List<XPathNavigator>();
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                ElementContentIterator metas = default(ElementContentIterator);
                metas.Create(roots.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (metas.MoveNext()) {
                    XPathNavigator child = metas.Current.Clone();
                    if (child.MoveToFirstChild()) {
                        do {
                            if (child.NodeType == XPathNodeType.Element) {
                                metaChildren.Add(child.Clone());
                            }
                        } while (child.MoveToNext());
                    }
                }
            }

            WriteStartZipEntry(output, "docProps/core.xml");
            output.WriteStartElement("cp", "coreProperties", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
            output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
            output.WriteNamespaceDeclaration("dcterms", "http://purl.org/dc/terms/");
            output.WriteNamespaceDeclaration("dcmitype", "http://purl.org/dc/dcmitype/");
            output.WriteNamespaceDeclaration("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            // In core.xml the position counts every child, including the custom and statistics
            // children that are skipped. The position passed to the template is therefore the
            // child's place in the full list; for example, a title after two skipped children gets
            // position 3.
            int position = 0;
            foreach (XPathNavigator child in metaChildren) {
                position++;
                if (runtime.IsQNameEqual(child, 3, 4) || runtime.IsQNameEqual(child, 188, 4)) {
                    continue;
                }
                ApplyDefaultTemplates(runtime, child, XsltConvert.ToDouble(position));
            }
            output.WriteEndElement();
            output.WriteEndElement();

            WriteStartZipEntry(output, "docProps/app.xml");
            output.WriteStartElement("", "Properties", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
            output.WriteNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
            output.WriteStartElement("", "Application", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
            // The Application element takes the generator parameter as a string. An empty value
            // falls back to the fixed application name.
            string application = XsltConvert.ToString(generator(runtime));
            output.WriteString(string.Equals(application, "") ? "Microsoft Office Word" : application);
            output.WriteEndElement();
            if (hasStatistics) {
                position = 0;
                // As in core.xml, the position counts every meta child, so a statistics child
                // keeps its place in the full list.
                foreach (XPathNavigator child in metaChildren) {
                    position++;
                    if (runtime.IsQNameEqual(child, 188, 4)) {
                        ApplyDefaultTemplates(runtime, child, XsltConvert.ToDouble(position));
                    }
                }
            }
            output.WriteEndElement();
            output.WriteEndElement();

            if (hasCustom) {
                WriteStartZipEntry(output, "docProps/custom.xml");
                output.WriteStartElement("", "Properties", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");
                output.WriteNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                // Here, unlike in the two parts above, only the custom children are counted, so
                // the first custom property gets position 1 whatever precedes it.
                position = 0;
                foreach (XPathNavigator child in metaChildren) {
                    if (runtime.IsQNameEqual(child, 3, 4)) {
                        position++;
                        ApplyDefaultTemplates(runtime, child, XsltConvert.ToDouble(position));
                    }
                }
                output.WriteEndElement();
                output.WriteEndElement();
            }
        }

        // word/document.xml and its relationships
        WriteStartZipEntry(output, "word/document.xml");
        // WriteDocument writes and closes the document's own root element. The single
        // WriteEndElement that follows closes only the zip entry.
        WriteDocument(runtime);
        output.WriteEndElement();

        WriteStartZipEntry(output, "word/_rels/document.xml.rels");
        output.WriteStartElement("", "Relationships", relsNs);
        // The namespaces that WriteDocumentNamespaces writes are also declared on the
        // relationships root.
        WriteDocumentNamespaces(output);
        // Relationships are stored as triples of id, type and target. The ids of the fixed parts
        // are constant (rId1 to rId7), so a missing optional part leaves a gap instead of shifting
        // the later ids. For example, with endnotes but no footnotes the ids are rId1 to rId4,
        // then rId6.
        List<string> partRels = new List<string>();
        partRels.Add("rId1"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles"); partRels.Add("styles.xml");
        partRels.Add("rId2"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/numbering"); partRels.Add("numbering.xml");
        partRels.Add("rId3"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/settings"); partRels.Add("settings.xml");
        partRels.Add("rId4"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/fontTable"); partRels.Add("fontTable.xml");
        if (hasFootnotes) {
            partRels.Add("rId5"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/footnotes"); partRels.Add("footnotes.xml");
        }
        if (hasEndnotes) {
            partRels.Add("rId6"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/endnotes"); partRels.Add("endnotes.xml");
        }
        if (hasComments) {
            partRels.Add("rId7"); partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments"); partRels.Add("comments.xml");
        }
        // The sections refer to each header and footer by the generated id of its element.
        for (int index = 0; index < headers.Count; index++) {
            // The id of a header relationship is the generated id of its header element. A section
            // that refers to the same node by generate-id gets the same string within this run,
            // and that is how a w:headerReference finds its part.
            partRels.Add(runtime.GenerateId(headers[index]));
            partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/header");
            partRels.Add(string.Concat("header", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)), ".xml"));
        }
        for (int index = 0; index < footers.Count; index++) {
            partRels.Add(runtime.GenerateId(footers[index]));
            partRels.Add("http://schemas.openxmlformats.org/officeDocument/2006/relationships/footer");
            partRels.Add(string.Concat("footer", XsltConvert.ToString(XsltConvert.ToDouble(index + 1)), ".xml"));
        }
        // The list is read as triples, so the loop steps by three.
        for (int index = 0; index < partRels.Count; index += 3) {
            output.WriteStartElement("", "Relationship", relsNs);
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(partRels[index]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked(partRels[index + 1]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(partRels[index + 2]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // Hyperlink and image relationships are written only when content.xml exists.
        if (content != null) {
            // Links and pictures of the body; those inside footnotes belong to the footnotes part.
            XmlQueryNodeSequence links = XmlQueryNodeSequence.CreateOrReuse(null);
            XmlQueryNodeSequence pictures = XmlQueryNodeSequence.CreateOrReuse(null);
            // candidates[0] with targets[0] holds the links, and candidates[1] with targets[1] the
            // pictures. The same ancestor test below fills both.
            IList<XPathNavigator>[] candidates = { ListHyperlinks(runtime, content, ""), ListLinkedImages(runtime, content, "") };
            XmlQueryNodeSequence[] targets = { links, pictures };
            for (int set = 0; set < 2; set++) {
                for (int index = 0; index < candidates[set].Count; index++) {
                    bool inFootnote = false;
                    AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
                    // The loop looks at the ancestors that match name filter 12. The first one
                    // whose attribute 48 equals "footnote" marks the candidate as belonging to a
                    // footnote and ends the walk.
                    ancestors.Create(candidates[set][index], runtime.GetNameFilter(12), false);
                    XPathNavigator noteClass = null;
                    while (ancestors.MoveNext()) {
                        // SyncToNavigator reuses a single navigator for every ancestor, so no new
                        // navigator is made per step.
                        noteClass = SyncToNavigator(noteClass, ancestors.Current);
                        if (noteClass.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(noteClass.Value, "footnote")) {
                            inFootnote = true;
                            break;
                        }
                    }
                    if (!inFootnote) {
                        targets[set].AddClone(candidates[set][index]);
                    }
                }
            }
            // Only the candidates that are not in a footnote reach these writers; the footnote
            // ones get their relationships from WriteFootnotesRelationships.
            WriteHyperlinkRelationships(runtime, links);
            WriteImageRelationships(runtime, pictures);
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // word/styles.xml
        WriteStartZipEntry(output, "word/styles.xml");
        // WriteStylesPart writes and closes the styles root; the WriteEndElement that follows
        // closes the entry.
        WriteStylesPart(runtime);
        output.WriteEndElement();

        // word/numbering.xml: the outline numbering first (ids 1), then one abstract numbering and
        // one numbering per list style, the automatic ones of content.xml before those of
        // styles.xml, whose ids follow after the automatic ones, then one of each for every list
        // of content.xml that restarts numbering (ListRestartingLists), whose ids follow after those of the list
        // styles and whose numbering starts again at its first number.
        WriteStartZipEntry(output, "word/numbering.xml");
        output.WriteStartElement("w", "numbering", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteDocumentNamespaces(output);
        // listStyles and offsets are parallel lists: offsets[i] is the id base of listStyles[i].
        // It is 0 for the automatic list styles of content.xml and automaticListStylesCount for
        // those of styles.xml. WriteListItemNumbering uses the same lookup order and the same
        // bases.
        List<XPathNavigator> outlineStyles = new List<XPathNavigator>();
        List<XPathNavigator> listStyles = new List<XPathNavigator>();
        List<double> offsets = new List<double>();
        if (content != null) {
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(content, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                ElementContentIterator automatic = default(ElementContentIterator);
                automatic.Create(roots.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                while (automatic.MoveNext()) {
                    ElementContentIterator lists = default(ElementContentIterator);
                    lists.Create(automatic.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(21));
                    while (lists.MoveNext()) {
                        listStyles.Add(lists.Current.Clone());
                        offsets.Add(0d);
                    }
                }
            }
        }
        if (styles != null) {
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(styles, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                ElementContentIterator officeStyles = default(ElementContentIterator);
                officeStyles.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                while (officeStyles.MoveNext()) {
                    ElementContentIterator outlines = default(ElementContentIterator);
                    outlines.Create(officeStyles.Current, runtime.GetAtomizedName(600), runtime.GetAtomizedName(21));
                    while (outlines.MoveNext()) {
                        outlineStyles.Add(outlines.Current.Clone());
                    }
                    ElementContentIterator lists = default(ElementContentIterator);
                    lists.Create(officeStyles.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(21));
                    while (lists.MoveNext()) {
                        listStyles.Add(lists.Current.Clone());
                        // Every list style of styles.xml gets the same offset, the number of
                        // automatic list styles. Its ids then come right after theirs.
                        offsets.Add(automaticListStylesCount(runtime));
                    }
                }
            }
        }
        // Only the first outline style found is turned into numbering, even when several are
        // collected.
        if (outlineStyles.Count > 0) {
            WriteOutlineAbstractNumbering(runtime, outlineStyles[0]);
        }
        // All abstract numberings are written before any w:num, because in the numbering part the
        // schema requires w:abstractNum elements to come before w:num elements. The two groups of
        // loops below repeat the same order.
        for (int index = 0; index < listStyles.Count; index++) {
            WriteListStyleAbstractNumbering(runtime, listStyles[index], offsets[index]);
        }
        // Without content.xml there are no restarting lists, and the empty sequence skips both of
        // their loops.
        IList<XPathNavigator> restarting = content != null ? ListRestartingLists(runtime, content, "") : XmlQueryNodeSequence.Empty;
        // listStylesCount is the number of all list styles. The numbering of a restarting list
        // comes after theirs: with 3 automatic and 2 shared list styles it is 5, so restarting
        // list 0 gets id 0 + 2 + 5 = 7 and list 1 gets id 8. WriteListItemNumbering computes the
        // same values.
        double listStylesCount = automaticListStylesCount(runtime) + stylesListOfficeStyleCount(runtime);
        for (int index = 0; index < restarting.Count; index++) {
            WriteRestartingListAbstractNumbering(runtime, restarting[index], listStylesCount);
        }
        if (outlineStyles.Count > 0) {
            WriteOutlineNumbering(runtime);
        }
        for (int index = 0; index < listStyles.Count; index++) {
            WriteListStyleNumbering(runtime, listStyles[index], offsets[index]);
        }
        for (int index = 0; index < restarting.Count; index++) {
            // The first number: that of the list's first item that sets one, else that of the
            // first level of its list style, else 1.
            string start = null;
            // start stays null until a value is found. The search runs through the list's items
            // first, then through the first level of the matching list style.
            XPathNavigator attribute = null;
            ElementContentIterator items = default(ElementContentIterator);
            items.Create(restarting[index], runtime.GetAtomizedName(56), runtime.GetAtomizedName(21));
            // The loop stops at the first item that has attribute 57. Items without it are passed
            // over.
            while (start == null && items.MoveNext()) {
                attribute = SyncToNavigator(attribute, items.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21))) {
                    start = attribute.Value;
                }
            }
            attribute = SyncToNavigator(attribute, restarting[index]);
            // The list's own style name is compared with attribute 13 of each collected list
            // style. A list with no style name has "" here, which matches only a list style whose
            // name is "" as well.
            string listStyle = attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21)) ? attribute.Value : "";
            for (int style = 0; start == null && style < listStyles.Count; style++) {
                attribute = SyncToNavigator(attribute, listStyles[style]);
                if (!attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) || !string.Equals(attribute.Value, listStyle)) {
                    continue;
                }
                NodeKindContentIterator levels = default(NodeKindContentIterator);
                // The element children of the matching list style are its levels. The level whose
                // attribute 196 is "1" supplies its attribute 57, or "1" when it has none, and the
                // search ends there.
                levels.Create(listStyles[style], XPathNodeType.Element);
                while (levels.MoveNext()) {
                    attribute = SyncToNavigator(attribute, levels.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "1")) {
                        attribute = SyncToNavigator(attribute, levels.Current);
                        start = attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21)) ? attribute.Value : "1";
                        break;
                    }
                }
            }
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            // numId and abstractNumId carry the same value, so each restarting list points to the
            // abstract numbering written for it in the loop above.
            string id = XsltConvert.ToString(XsltConvert.ToDouble(index) + 2d + listStylesCount);
            output.WriteStartElement("w", "num", w);
            output.WriteStartAttributeUnchecked("w", "numId", w);
            output.WriteStringUnchecked(id);
            output.WriteEndAttributeUnchecked();
            output.WriteStartElement("w", "abstractNumId", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(id);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            // Only level 0 gets a start override. Deeper levels of a restarting list keep the
            // start values of their abstract numbering.
            output.WriteStartElement("w", "lvlOverride", w);
            output.WriteStartAttributeUnchecked("w", "ilvl", w);
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartElement("w", "startOverride", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            // When neither the items nor a matching list style set a start, the list starts again
            // at 1.
            output.WriteStringUnchecked(start == null ? "1" : start);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // word/settings.xml
        WriteStartZipEntry(output, "word/settings.xml");
        output.WriteStartElement("w", "settings", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteDocumentNamespaces(output);
        // Protection is written when the document loads read-only or when any section is
        // protected. The editable ranges that the body and WriteProtectedSection write then mark
        // what stays editable.
        if (IsLoadReadonly(runtime) || ProtectedSections(runtime).Count > 0) {
            // A document saved read-only in the source opens read-only; with protected sections the
            // document is protected too, and the editable ranges (w:permStart/w:permEnd of the
            // body and of the other sections) stay open to everyone.
            output.WriteStartElement("w", "documentProtection", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "edit", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("readOnly");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "enforcement", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteStartElement("w", "defaultTabStop", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // A default tab stop of 720 twips is half an inch (1440 twips to the inch).
        output.WriteStringUnchecked("720");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // WriteEvenAndOddHeaders runs only when a master page had a left header or footer, as
        // evenAndOdd found above.
        if (evenAndOdd) {
            WriteEvenAndOddHeaders(runtime);
        }
        output.WriteEndElement();
        output.WriteEndElement();

        // word/fontTable.xml
        WriteStartZipEntry(output, "word/fontTable.xml");
        WriteFontTable(runtime);
        output.WriteEndElement();

        // word/footnotes.xml and its relationships
        if (hasFootnotes) {
            WriteStartZipEntry(output, "word/footnotes.xml");
            WriteFootnotesPart(runtime);
            output.WriteEndElement();
            WriteStartZipEntry(output, "word/_rels/footnotes.xml.rels");
            // The footnotes part gets its own relationships entry because the links and pictures
            // inside footnotes were left out of the document's relationships above.
            WriteFootnotesRelationships(runtime);
            output.WriteEndElement();
        }

        // word/endnotes.xml: the two separator notes (ids 0 and 1), then each endnote with the
        // id that WriteNoteReferenceId gives its reference (its place among the endnotes + 1).
        if (hasEndnotes) {
            // hasEndnotes is true only when content was not null, so the ListEndnotes call below
            // always gets a document.
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            WriteStartZipEntry(output, "word/endnotes.xml");
            output.WriteStartElement("w", "endnotes", w);
            string[] separators = { "separator", "continuationSeparator" };
            for (int index = 0; index < 2; index++) {
                output.WriteStartElement("w", "endnote", w);
                output.WriteStartAttributeUnchecked("w", "type", w);
                output.WriteStringUnchecked(separators[index]);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "id", w);
                // Ids 0 and 1 go to the separator and continuation separator notes, so the real
                // endnotes start at 2.
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(index)));
                output.WriteEndAttributeUnchecked();
                output.WriteStartElement("w", "p", w);
                output.WriteStartElement("w", "r", w);
                output.WriteStartElement("w", separators[index], w);
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }
            IList<XPathNavigator> endnotes = ListEndnotes(runtime, content, "");
            for (int index = 0; index < endnotes.Count; index++) {
                output.WriteStartElement("w", "endnote", w);
                output.WriteStartAttributeUnchecked("w", "id", w);
                // Endnote index 0 gets id 2, and the third endnote (index 2) gets id 4. These must
                // stay equal to the ids that WriteNoteReferenceId gives the references in the
                // body.
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(index + 2)));
                output.WriteEndAttributeUnchecked();
                int position = 0;
                ElementContentIterator noteBodies = default(ElementContentIterator);
                // Every child node of each note body, text nodes included, goes through the
                // default mode. position counts them across all note bodies of the endnote.
                noteBodies.Create(endnotes[index], runtime.GetAtomizedName(106), runtime.GetAtomizedName(21));
                while (noteBodies.MoveNext()) {
                    ContentIterator items = default(ContentIterator);
                    items.Create(noteBodies.Current);
                    while (items.MoveNext()) {
                        position++;
                        ApplyDefaultTemplates(runtime, items.Current, XsltConvert.ToDouble(position));
                    }
                }
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }

        // word/comments.xml: each annotation of content.xml through the comment mode (ApplyAnnotationTemplates).
        if (hasComments) {
            WriteStartZipEntry(output, "word/comments.xml");
            output.WriteStartElement("w", "comments", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            IList<XPathNavigator> annotations = ListAnnotations(runtime, content, "");
            for (int index = 0; index < annotations.Count; index++) {
                // Each annotation writes its own comment element through the annotation mode; this
                // method only wraps them in w:comments.
                ApplyAnnotationTemplates(runtime, annotations[index]);
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }

        // word/headerN.xml and word/footerN.xml with their relationships
        WriteHeaderFooterParts(runtime);

        // The relationships of the list picture bullets.
        WriteStartZipEntry(output, "word/_rels/numbering.xml.rels");
        // This entry is written every time, even when no list uses a picture bullet.
        WriteNumberingRelationships(runtime);
        output.WriteEndElement();

        // This closes the pzip:archive element opened at the start.
        output.WriteEndElement();
    }

    /// <summary>
    /// office:body: the w:body of the document, built from the office:text it holds.
    /// </summary>
    private static void WriteOfficeBody(XmlQueryRuntime runtime, XPathNavigator current) {
        // When office:body has a child of name 26, the body is built from the first such child.
        // Otherwise it is built from office:body itself.
        ElementContentIterator texts = default(ElementContentIterator);
        texts.Create(current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
        if (texts.MoveNext()) {
            WriteBody(runtime, texts.Current);
        } else {
            WriteBody(runtime, current);
        }
    }

    /// <summary>
    /// text:p and text:h: one paragraph. The position goes to WriteParagraph as its first number,
    /// so a paragraph knows whether it is the first of its container.
    /// </summary>
    private static void WriteParagraphOrHeading(XmlQueryRuntime runtime, XPathNavigator current, double position, IList<XPathItem> level, IList<XPathItem> isFirstRow) {
        // This is only a pass-through: the position becomes WriteParagraph's number argument
        // unchanged.
        WriteParagraph(runtime, current, position, level, isFirstRow);
    }

    /// <summary>
    /// text:list: its items and header one level deeper than the given level (-1 at the top, so
    /// the items of a top-level list are at level 0).
    /// </summary>
    private static void WriteListItems(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> level) {
        // The level is raised by one and stored as a single-item sequence, which every child of
        // the list shares. For example, level -1 becomes 0, and a list nested in a level-0 item
        // has its items at level 1.
        double newLevel = XsltConvert.ToDouble(level) + 1d;
        XmlQueryItemSequence levelSequence = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(newLevel, 3, runtime));
        int position = 0;
        // Only element children are counted, so positions run 1, 2, 3 over items and header and
        // skip whitespace text.
        XPathNavigator child = current.Clone();
        if (!child.MoveToFirstChild()) {
            return;
        }
        do {
            // In a do-while loop, continue still evaluates MoveToNext, so skipping a non-element
            // child moves on and does not repeat it.
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            position++;
            ApplyListLevelTemplates(runtime, child, XsltConvert.ToDouble(position), levelSequence);
        } while (child.MoveToNext());
    }

    /// <summary>
    /// text:list-item and text:list-header: their paragraphs at the item's level, nested lists
    /// one level deeper. Only the first paragraph of an item carries the number.
    /// </summary>
    private static void WriteListItemContent(XmlQueryRuntime runtime, XPathNavigator current, double position, IList<XPathItem> level) {
        // The level is passed on unchanged: a nested list raises it only when WriteListItems
        // handles that child.
        int childPosition = 0;
        XPathNavigator child = current.Clone();
        if (!child.MoveToFirstChild()) {
            return;
        }
        do {
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            childPosition++;
            // Each element child gets its place among the element children, so the first paragraph
            // of the item has position 1.
            ApplyListLevelTemplates(runtime, child, XsltConvert.ToDouble(childPosition), level);
        } while (child.MoveToNext());
    }

    /// <summary>
    /// A protected text:section: the editable range that WriteBody opens for everyone is closed
    /// before the section and opened again after it, so only the section stays read-only.
    /// </summary>
    private static void WriteProtectedSection(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        // When the whole document opens read-only, no permission range is open, so nothing is
        // closed or reopened around the section.
        bool editable = !IsLoadReadonly(runtime);
        if (editable) {
            output.WriteStartElement("w", "permEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteEndElement();
        }
        int position = 0;
        // All child nodes of the section, text included, go through the default mode with their
        // position among all children.
        ContentIterator children = default(ContentIterator);
        children.Create(current);
        while (children.MoveNext()) {
            position++;
            ApplyDefaultTemplates(runtime, children.Current, XsltConvert.ToDouble(position));
        }
        if (editable) {
            // The range reopened after the section is again open to the group everyone. This
            // matches the range that the section interrupted.
            output.WriteStartElement("w", "permStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "edGrp", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("everyone");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Global: what stands for a text:section that is not displayed (text:display="none"): one
    /// empty paragraph whose mark is hidden, so the section leaves no visible trace.
    /// </summary>
    private static IList<XPathNavigator> UndisplayedSectionParagraph(XmlQueryRuntime runtime) {
        // Global slot 35 is filled on the first call. Later calls return the cached sequence and
        // build nothing.
        if (!runtime.IsGlobalComputed(35)) {
            XmlQueryOutput output;
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-sections.xsl", out output);
            output.WriteStartElement("w", "p", w);
            output.WriteStartElement("w", "pPr", w);
            output.WriteStartElement("w", "rPr", w);
            output.WriteStartElement("w", "vanish", w);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            // The fragment is turned into a tree (as node-set() does), and its element is the value.
            XPathNavigator paragraph = XsltConvert.ToNode(runtime.EndRtfConstruction(out output));
            XmlQueryNodeSequence nodes = XmlQueryNodeSequence.CreateOrReuse(null);
            if (paragraph.MoveToFirstChild()) {
                nodes.AddClone(paragraph);
            }
            runtime.SetGlobalValue(35, nodes);
        }
        return (IList<XPathNavigator>)runtime.GetGlobalValue(35);
    }

    /// <summary>
    /// Global: what stands for a text:section hidden by its condition (attribute 462 = "true"):
    /// one empty paragraph whose mark is hidden, as for UndisplayedSectionParagraph.
    /// </summary>
    private static IList<XPathNavigator> HiddenSectionParagraph(XmlQueryRuntime runtime) {
        // The same paragraph is built again, but cached in its own slot 36, so the two globals
        // never share a value.
        if (!runtime.IsGlobalComputed(36)) {
            XmlQueryOutput output;
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-sections.xsl", out output);
            output.WriteStartElement("w", "p", w);
            output.WriteStartElement("w", "pPr", w);
            output.WriteStartElement("w", "rPr", w);
            output.WriteStartElement("w", "vanish", w);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            // The fragment is turned into a tree (as node-set() does), and its element is the value.
            XPathNavigator paragraph = XsltConvert.ToNode(runtime.EndRtfConstruction(out output));
            XmlQueryNodeSequence nodes = XmlQueryNodeSequence.CreateOrReuse(null);
            if (paragraph.MoveToFirstChild()) {
                nodes.AddClone(paragraph);
            }
            runtime.SetGlobalValue(36, nodes);
        }
        return (IList<XPathNavigator>)runtime.GetGlobalValue(36);
    }

    // ---- Paragraph properties ----

    /// <summary>
    /// The paragraph properties: w:pStyle (an automatic style stands for the common style it is
    /// based on, its own settings follow as direct properties), w:keepNext and w:keepLines
    /// (fo:keep-with-next, fo:keep-together of the style, which the schema puts before what WriteRemainingParagraphProperties
    /// writes), then the rest through WriteRemainingParagraphProperties.
    /// </summary>
    private static void WriteParagraphProperties(XmlQueryRuntime runtime, XPathNavigator o, double number, IList<XPathItem> level, IList<XPathItem> isFirstRow) {
        XmlQueryOutput output = runtime.Output;
        // styleName stays empty when the paragraph has no style attribute. It is still passed to
        // WriteRemainingParagraphProperties, which then has no style to read from.
        XmlQueryNodeSequence styleName = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator attribute = SyncToNavigator(null, o);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            styleName.AddClone(attribute);
            XmlQueryNodeSequence styleId = XmlQueryNodeSequence.CreateOrReuse(null);
            // When the name refers to an automatic style, its parent-style attribute (90) becomes
            // the style id. An automatic style with no parent gives no w:pStyle at all. A name
            // that is not automatic is used as the style id itself.
            IList<XPathNavigator> automatic = LookupAutomaticStyle(runtime, o, attribute.Value);
            if (automatic.Count > 0) {
                XPathNavigator parentName = SyncToNavigator(null, automatic[0]);
                if (parentName.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8))) {
                    styleId.AddClone(parentName);
                }
            } else {
                styleId.AddClone(attribute);
            }
            if (styleId.Count > 0) {
                // StartRtfConstruction sends output into a temporary fragment, so WriteStyleId
                // writes into it and not into the document. EndRtfConstruction gives the outer
                // writer back through the out parameter. Without that reassignment the w:pStyle
                // below would be written into the discarded fragment.
                XmlQueryOutput targetOutput = output;
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
                WriteStyleId(runtime, o, styleId);
                string id = runtime.EndRtfConstruction(out output).Value;
                // An empty captured id means WriteStyleId produced nothing, and then no w:pStyle
                // is written.
                if (!string.Equals(id, "")) {
                    output.WriteStartElement("w", "pStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(id);
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
            // keepNext is written before keepLines, in the order the paragraph-properties schema
            // requires. A captured value of "always" gives w:val="1"; any other non-empty value,
            // for example "auto", gives "0".
            string[] properties = { "fo:keep-with-next", "fo:keep-together" };
            string[] elements = { "keepNext", "keepLines" };
            for (int index = 0; index < properties.Length; index++) {
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
                WriteParagraphStyleProperty(runtime, styleName, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(properties[index], 1, runtime)), "content.xml");
                string keep = runtime.EndRtfConstruction(out output).Value;
                if (!string.Equals(keep, "")) {
                    output.WriteStartElement("w", elements[index], "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(string.Equals(keep, "always") ? "1" : "0");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
        }
        // The remaining properties are written for every paragraph, whether or not it has a style
        // name.
        WriteRemainingParagraphProperties(runtime, o, number, level, isFirstRow, styleName);
    }

    /// <summary>
    /// w:pageBreakBefore when the paragraph's style breaks the page before it.
    /// </summary>
    private static void WritePageBreakBeforeFromStyle(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, context);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        // The style property is read into a fragment, and only its string value is kept.
        WriteParagraphStyleProperty(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:break-before", 1, runtime)), "content.xml");
        string value = runtime.EndRtfConstruction(out output).Value;
        // Only "page" becomes w:pageBreakBefore; a column break before the paragraph is written as
        // a run by WriteColumnBreakBefore.
        if (string.Equals(value, "page")) {
            output.WriteStartElement("w", "pageBreakBefore", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// w:widowControl off when the paragraph's style allows single lines (no widows or orphans
    /// setting above 0).
    /// </summary>
    private static void WriteWidowControlFromStyle(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, context);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        // The same one-item sequence of the style name is used for both property reads.
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null, name);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, styles, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:widows", 1, runtime)), "content.xml");
        string widows = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, styles, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:orphans", 1, runtime)), "content.xml");
        string orphans = runtime.EndRtfConstruction(out output).Value;
        // Widow control is turned off when either captured value is exactly "0". A value such as
        // "2", or an empty one, leaves the setting out.
        if (string.Equals(widows, "0") || string.Equals(orphans, "0")) {
            output.WriteStartElement("w", "widowControl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// w:numPr of a paragraph that opens a list item: the item's level and the numbering of its
    /// list: that of the list that restarts numbering it counts in, else the one that the
    /// list's style became (the same ids as WriteListStyleNumbering gives: preceding list styles + 2, after the
    /// automatic ones for a list style of styles.xml). Other paragraphs of an item carry none.
    /// </summary>
    private static void WriteListItemNumbering(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> level) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator item = SyncToNavigator(null, context);
        // The paragraph must be a direct child of an element with name 56; otherwise it gets no
        // w:numPr.
        if (!item.MoveToParent() || item.NodeType != XPathNodeType.Element || !runtime.IsQNameEqual(item, 56, 21)) {
            return;
        }
        // Only the first paragraph of the item is numbered.
        XPathNavigator first = item.Clone();
        // isFirst compares the item's first element child with the paragraph. Text nodes before it
        // do not count, and the loop stops at the first element either way.
        bool isFirst = false;
        if (first.MoveToFirstChild()) {
            do {
                if (first.NodeType == XPathNodeType.Element) {
                    isFirst = first.IsSamePosition(context);
                    break;
                }
            } while (first.MoveToNext());
        }
        if (!isFirst) {
            return;
        }
        // The list style is named by the nearest enclosing list that names one.
        string listStyle = null;
        // The walk goes up from the item and stops at the first ancestor of name 49 that has a
        // style name. When none has one, the paragraph gets no numbering.
        XPathNavigator list = item.Clone();
        XPathNavigator attribute = null;
        while (list.MoveToParent() && list.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(list, 49, 21)) {
                attribute = SyncToNavigator(attribute, list);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                    listStyle = attribute.Value;
                    break;
                }
            }
        }
        if (listStyle == null) {
            return;
        }
        double offset = 0d;
        // The list style is looked up first from the paragraph's own document. Only when it is not
        // found there is it looked up in styles.xml, with the offset set to the number of
        // automatic list styles, the same base the numbering part gives those styles.
        IList<XPathNavigator> styles = LookupListStyle(runtime, context, listStyle);
        if (styles.Count == 0) {
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
            if (stylesDocument != null) {
                styles = LookupListStyle(runtime, stylesDocument, listStyle);
                offset = automaticListStylesCount(runtime);
            }
        }
        if (styles.Count == 0) {
            return;
        }
        // preceding counts the earlier siblings of the list style that match filter 13. With an
        // offset of 0, the third automatic list style has 2 before it and gets numId 2 + 2 + 0 =
        // 4. Id 1 belongs to the outline numbering.
        int preceding = 0;
        PrecedingSiblingDocOrderIterator siblings = default(PrecedingSiblingDocOrderIterator);
        siblings.Create(styles[0], runtime.GetNameFilter(13));
        while (siblings.MoveNext()) {
            preceding++;
        }
        // A list that restarts numbering (ListRestartingLists) has a numbering of its own, after those of the list
        // styles: the paragraph takes that of the last such list of its list style that starts
        // before it, the list it stands in or the one that its list continues; a list that names
        // the list it continues (text:continue-list) counts from that list's place.
        XPathNavigator contentDocument = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
        if (contentDocument != null) {
            // place starts as the paragraph itself. It is replaced by the continued list when the
            // outermost list names one.
            XPathNavigator place = context;
            XPathNavigator outermost = list.Clone();
            // The walk carries on from the list that named the style, so outermost ends at the
            // outermost ancestor of name 49. Only that list's attribute 732 is checked.
            while (list.MoveToParent() && list.NodeType == XPathNodeType.Element) {
                if (runtime.IsQNameEqual(list, 49, 21)) {
                    outermost = SyncToNavigator(outermost, list);
                }
            }
            attribute = SyncToNavigator(attribute, outermost);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(732), runtime.GetAtomizedName(21))) {
                string continued = attribute.Value;
                DescendantIterator lists = default(DescendantIterator);
                lists.Create(contentDocument, runtime.GetNameFilter(14), false);
                while (lists.MoveNext()) {
                    attribute = SyncToNavigator(attribute, lists.Current);
                    // The continued list is found by its xml:id anywhere in content.xml. When no
                    // list has that id, place stays at the paragraph.
                    if (attribute.MoveToAttribute("id", "http://www.w3.org/XML/1998/namespace") && string.Equals(attribute.Value, continued)) {
                        place = lists.Current.Clone();
                        break;
                    }
                }
            }
            IList<XPathNavigator> restarting = ListRestartingLists(runtime, contentDocument, "");
            // Every restarting list of the same style that starts before place, or is place
            // itself, overwrites the result, so the last match in the sequence wins. For example,
            // with restarting lists at indexes 0 and 1 before the paragraph, preceding becomes 1
            // and the numId is 1 + 2 + the number of all list styles. That is the id the numbering
            // part gave restarting list 1.
            for (int index = 0; index < restarting.Count; index++) {
                attribute = SyncToNavigator(attribute, restarting[index]);
                XmlNodeOrder order = restarting[index].ComparePosition(place);
                // An enclosing list counts as before the paragraph, because an ancestor comes
                // before its descendants in document order.
                if ((order == XmlNodeOrder.Before || order == XmlNodeOrder.Same)
                        && attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, listStyle)) {
                    preceding = index;
                    offset = automaticListStylesCount(runtime) + stylesListOfficeStyleCount(runtime);
                }
            }
        }
        double ilvl = XsltConvert.ToDouble(level);
        // A non-numeric or negative level becomes level 0.
        if (double.IsNaN(ilvl) || ilvl < 0d) {
            ilvl = 0d;
        }
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", "numPr", w);
        output.WriteStartElement("w", "ilvl", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        // The level is capped at 8, the deepest w:ilvl; a level of 11 is written as 8.
        output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Min(ilvl, 8d)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "numId", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(preceding) + 2d + offset));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// w:suppressLineNumbers when the paragraph's style leaves it out of the line numbering.
    /// </summary>
    private static void WriteSuppressLineNumbers(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, context);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("text:number-lines", 1, runtime)), "content.xml");
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "false")) {
            output.WriteStartElement("w", "suppressLineNumbers", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// w:shd for the background colour of the paragraph's style.
    /// </summary>
    private static void WriteParagraphShading(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, context);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:background-color", 1, runtime)), "content.xml");
        string color = runtime.EndRtfConstruction(out output).Value;
        // Only a value that starts with "#" becomes shading; "transparent" or an empty value
        // writes nothing.
        if (XsltFunctions.StartsWith(color, "#")) {
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            output.WriteStartElement("w", "shd", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked("clear");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "color", w);
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "fill", w);
            // The fill is the hex text after "#" in upper case, so "#ffcc00" gives "FFCC00".
            output.WriteStringUnchecked(XsltFunctions.SubstringAfter(color, "#").ToUpperInvariant());
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// w:spacing: the space above and below the paragraph (fo:margin-top, fo:margin-bottom) in
    /// twips, and a proportional or fixed line height.
    /// </summary>
    private static void WriteParagraphSpacing(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, context);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        // The extension object in early-bound slot 0 supplies the unit conversion used below.
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null, name);
        string[] properties = { "fo:margin-top", "fo:margin-bottom", "fo:line-height" };
        string[] values = new string[3];
        for (int index = 0; index < properties.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteParagraphStyleProperty(runtime, styles, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(properties[index], 1, runtime)), "content.xml");
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        // When all three properties are empty, no w:spacing element is written.
        if (string.Equals(values[0], "") && string.Equals(values[1], "") && string.Equals(values[2], "")) {
            return;
        }
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", "spacing", w);
        if (!string.Equals(values[0], "")) {
            output.WriteStartAttributeUnchecked("w", "before", w);
            // The point value is multiplied by 20 to give twips, so 12 points gives 240.
            // Math.Round rounds halves to even.
            output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[0], 3) * 20d)));
            output.WriteEndAttributeUnchecked();
        }
        if (!string.Equals(values[1], "")) {
            output.WriteStartAttributeUnchecked("w", "after", w);
            output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[1], 3) * 20d)));
            output.WriteEndAttributeUnchecked();
        }
        if (XsltFunctions.Contains(values[2], "%")) {
            // 100% is 240 in Word's "auto" line rule.
            output.WriteStartAttributeUnchecked("w", "line", w);
            // The percentage is multiplied by 2.4, so "150%" gives 360 and "100%" gives 240.
            output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(values[2], "%")) * 2.4d)));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "lineRule", w);
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
        } else if (!string.Equals(values[2], "") && !string.Equals(values[2], "normal")) {
            output.WriteStartAttributeUnchecked("w", "line", w);
            output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[2], 3) * 20d)));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "lineRule", w);
            output.WriteStringUnchecked("exact");
            output.WriteEndAttributeUnchecked();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// w:outlineLvl of a heading (text:outline-level 1 to 9 gives 0 to 8).
    /// </summary>
    private static void WriteHeadingOutlineLevel(XmlQueryRuntime runtime, XPathNavigator context, double number) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator level = SyncToNavigator(null, context);
        if (!level.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21))) {
            return;
        }
        // A non-numeric level converts to NaN, and NaN fails both comparisons below, so no outline
        // level is written for it.
        double value = XsltConvert.ToDouble(level.Value);
        if (!(value >= 1d && value <= 9d)) {
            return;
        }
        output.WriteStartElement("w", "outlineLvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // An outline level of 3 is written as w:outlineLvl 2; a level of 10 is dropped by the
        // range check above.
        output.WriteStringUnchecked(XsltConvert.ToString(value - 1d));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// w:rPr of a run (or of a paragraph mark): the character style of the nearest span, or for
    /// an automatic span style the style it is based on; then the text properties that apply
    /// (WriteTextProperties): those of the nearest automatic style among the enclosing spans and the paragraph,
    /// over those of the styles further out. Text in a link with no such style takes the link
    /// style's properties (WriteLinkStyleRunProperties).
    /// </summary>
    private static void WriteRunProperties(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The style names of the spans and of the paragraph that hold the context, nearest first.
        XmlQueryNodeSequence styleNames = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator span = null, name = null;
        AncestorIterator holders = default(AncestorIterator);
        holders.Create(context, runtime.GetTypeFilter(XPathNodeType.Element), true);
        while (holders.MoveNext()) {
            bool paragraph = runtime.IsQNameEqual(holders.Current, 27, 21) || runtime.IsQNameEqual(holders.Current, 28, 21);
            if (!paragraph && !runtime.IsQNameEqual(holders.Current, 58, 21)) continue;
            name = SyncToNavigator(name, holders.Current);
            if (name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                // span is set only when the nearest holder that has a style name is a span. When
                // the first name found is the paragraph's, no w:rStyle is written.
                if (styleNames.Count == 0 && !paragraph) span = holders.Current.Clone();
                styleNames.AddClone(name);
            }
            if (paragraph) break;
        }
        if (span != null) {
            IList<XPathNavigator> automatic = LookupAutomaticStyle(runtime, span, styleNames[0].Value);
            XmlQueryNodeSequence styleId = XmlQueryNodeSequence.CreateOrReuse(null);
            if (automatic.Count > 0) {
                XPathNavigator parentName = SyncToNavigator(null, automatic[0]);
                if (parentName.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8))) {
                    styleId.AddClone(parentName);
                }
            } else {
                styleId.AddClone(styleNames[0]);
            }
            if (styleId.Count > 0) {
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
                WriteStyleId(runtime, span, styleId);
                string id = runtime.EndRtfConstruction(out output).Value;
                if (!string.Equals(id, "")) {
                    output.WriteStartElement("w", "rStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(id);
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
        }
        // The first name that refers to an automatic style with a text-properties child (208)
        // supplies the properties, and every name after it goes into further. Names before the
        // winner are dropped. For example, with [s1 (no properties), P1 (properties), outer], the
        // properties come from P1 and further is [outer].
        XPathNavigator properties = null;
        XmlQueryNodeSequence further = XmlQueryNodeSequence.CreateOrReuse(null);
        for (int index = 0; index < styleNames.Count; index++) {
            if (properties != null) {
                further.AddClone(styleNames[index]);
                continue;
            }
            IList<XPathNavigator> automatic = LookupAutomaticStyle(runtime, styleNames[index], styleNames[index].Value);
            ElementContentIterator textProperties = default(ElementContentIterator);
            if (automatic.Count > 0) {
                textProperties.Create(automatic[0], runtime.GetAtomizedName(208), runtime.GetAtomizedName(8));
                if (textProperties.MoveNext()) properties = textProperties.Current.Clone();
            }
        }
        if (properties != null) {
            WriteTextProperties(runtime, properties, further);
        } else {
            // When no automatic style has text properties, the link-style writer gets all the
            // collected names and an empty text fragment.
            WriteLinkStyleRunProperties(runtime, context, styleNames, runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
        }
        // w:rPr is always closed and written, even when nothing was added to it.
        output.WriteEndElement();
    }

    /// <summary>
    /// The w:sectPr (WriteSectionProperties) of a paragraph that ends a section of the body: the paragraph just before
    /// a text:section (also the last one of a list just before it) ends the text before it, in the
    /// columns of the page; the paragraph that
    /// closes a text:section (its last paragraph, when more content follows the section) ends the
    /// section, in the columns of the section's style.
    /// </summary>
    private static void WriteSectionEndProperties(XmlQueryRuntime runtime, XPathNavigator o) {
        XmlQueryOutput output = runtime.Output;
        // The text:section follows the paragraph, or the list that the paragraph ends.
        XPathNavigator section = null;
        // The first following element sibling of the paragraph is checked. If it is a section, a
        // w:sectPr with no section (page columns) is written. If it is any other element, the
        // search stops. When the paragraph is the last element child, the walk climbs into its
        // parent while that parent is a list item, a list header (103) or a list, and checks
        // again. This handles the last paragraph of a list just before a section.
        XPathNavigator enclosing = SyncToNavigator(null, o);
        bool isLast = true;
        while (isLast) {
            section = SyncToNavigator(section, enclosing);
            while (section.MoveToNext()) {
                if (section.NodeType == XPathNodeType.Element) {
                    if (runtime.IsQNameEqual(section, 24, 21)) {
                        WriteSectionProperties(runtime, null);
                        return;
                    }
                    isLast = false;
                    break;
                }
            }
            isLast = isLast && enclosing.MoveToParent() && (runtime.IsQNameEqual(enclosing, 56, 21) || runtime.IsQNameEqual(enclosing, 103, 21) || runtime.IsQNameEqual(enclosing, 49, 21));
        }
        // The second case: going up, the paragraph may pass only list items, list headers and
        // lists before it reaches the section. Any other ancestor, such as a table cell or a
        // frame, ends the method without output.
        section = SyncToNavigator(section, o);
        bool inSection = false;
        while (section.MoveToParent() && section.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(section, 24, 21)) {
                inSection = true;
                break;
            }
            if (!(runtime.IsQNameEqual(section, 56, 21) || runtime.IsQNameEqual(section, 103, 21) || runtime.IsQNameEqual(section, 49, 21))) {
                return;
            }
        }
        if (!inSection) {
            return;
        }
        // The paragraph must be the last paragraph of the section in document order.
        DescendantIterator paragraphs = default(DescendantIterator);
        // Every paragraph in the section is checked by the same ancestor rule, so paragraphs in
        // frames, notes or nested sections are never chosen as the last one. last ends on the
        // final own paragraph in document order.
        paragraphs.Create(section, runtime.GetTypeFilter(XPathNodeType.Element), false);
        XPathNavigator last = null;
        XPathNavigator step = null;
        while (paragraphs.MoveNext()) {
            if (!(runtime.IsQNameEqual(paragraphs.Current, 27, 21) || runtime.IsQNameEqual(paragraphs.Current, 28, 21))) {
                continue;
            }
            // Paragraphs in frames, notes or nested sections are not paragraphs of this section.
            bool own = true;
            step = SyncToNavigator(step, paragraphs.Current);
            while (step.MoveToParent() && !step.IsSamePosition(section)) {
                if (!(runtime.IsQNameEqual(step, 56, 21) || runtime.IsQNameEqual(step, 103, 21) || runtime.IsQNameEqual(step, 49, 21))) {
                    own = false;
                    break;
                }
            }
            if (own) {
                last = SyncToNavigator(last, paragraphs.Current);
            }
        }
        // Only that final own paragraph carries the section's properties.
        if (last == null || !last.IsSamePosition(o)) {
            return;
        }
        XPathNavigator following = section.Clone();
        bool hasFollowing = false;
        // When the section has no following element sibling, nothing is written here.
        while (following.MoveToNext()) {
            if (following.NodeType == XPathNodeType.Element) {
                hasFollowing = true;
                break;
            }
        }
        if (!hasFollowing) {
            return;
        }
        WriteSectionProperties(runtime, section);
    }

    /// <summary>
    /// Opens the bookmark of a heading (a paragraph with an outline level), named after its
    /// text, so that links to the heading find it; WriteHeadingTextBookmarkEnd closes it after the runs.
    /// </summary>
    private static void WriteHeadingTextBookmarkStart(XmlQueryRuntime runtime, XPathNavigator position) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator level = SyncToNavigator(null, position);
        // A bookmark is written only for a paragraph that has an outline level (192) and non-empty
        // text; an empty heading gets none.
        if (!level.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21)) || string.Equals(position.Value, "")) {
            return;
        }
        // The key is "heading" followed by the heading's generated id. WriteHeadingTextBookmarkEnd
        // builds the same key, so start and end ask GetBookmarkId for the same string.
        string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(string.Concat("heading", runtime.GenerateId(position)));
        if (id == null) {
            // A null id from the extension object aborts the transformation with this message.
            runtime.ThrowException("Extension functions cannot return null values.");
        }
        output.WriteStartElement("w", "bookmarkStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(id);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, position));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Closes the heading bookmark that WriteHeadingTextBookmarkStart opened.
    /// </summary>
    private static void WriteHeadingTextBookmarkEnd(XmlQueryRuntime runtime, XPathNavigator position) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator level = SyncToNavigator(null, position);
        if (!level.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21)) || string.Equals(position.Value, "")) {
            return;
        }
        string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(string.Concat("heading", runtime.GenerateId(position)));
        if (id == null) {
            runtime.ThrowException("Extension functions cannot return null values.");
        }
        output.WriteStartElement("w", "bookmarkEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(id);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// A paragraph of an index body: the index field logic of ProcessIndexParagraph.
    /// </summary>
    private static void WriteIndexBodyParagraph(XmlQueryRuntime runtime, XPathNavigator position) {
        ProcessIndexParagraph(runtime, position);
    }

    /// <summary>
    /// An empty bookmark named after a frame (draw:name), so links to the frame find a target.
    /// </summary>
    private static void WriteFrameBookmark(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator name = SyncToNavigator(null, current);
        // Only an element of name 38 that has a name attribute (13) gets a bookmark.
        if (!(current.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(current, 38, 37)) || !name.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(37))) {
            return;
        }
        // The key "frame" plus the generated id is separate from the heading keys, because the
        // prefixes differ.
        string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(string.Concat("frame", runtime.GenerateId(current)));
        if (id == null) {
            runtime.ThrowException("Extension functions cannot return null values.");
        }
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", "bookmarkStart", w);
        output.WriteStartAttributeUnchecked("w", "id", w);
        output.WriteStringUnchecked(id);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "name", w);
        WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // The end follows the start at once, so the bookmark marks a point, not a range.
        output.WriteStartElement("w", "bookmarkEnd", w);
        output.WriteStartAttributeUnchecked("w", "id", w);
        output.WriteStringUnchecked(id);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// The break after a paragraph (fo:break-after): a page or column break run at its end.
    /// </summary>
    private static void WriteBreakAfterAsRun(XmlQueryRuntime runtime, XPathNavigator o) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, o);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:break-after", 1, runtime)), "content.xml");
        string value = runtime.EndRtfConstruction(out output).Value;
        // The value is written as the break type unchanged: "page" gives w:br type="page" and
        // "column" gives type="column". Any other value adds no run.
        if (string.Equals(value, "page") || string.Equals(value, "column")) {
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "br", w);
            output.WriteStartAttributeUnchecked("w", "type", w);
            output.WriteStringUnchecked(value);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// A column break before the paragraph (fo:break-before="column"): a break run before its
    /// text (a page break before is a paragraph property, see pc).
    /// </summary>
    private static void WriteColumnBreakBefore(XmlQueryRuntime runtime, XPathNavigator o) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        XPathNavigator name = SyncToNavigator(null, o);
        if (!name.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteParagraphStyleProperty(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("fo:break-before", 1, runtime)), "content.xml");
        // Only a column break becomes a run here; a page break before the paragraph is written by
        // WritePageBreakBeforeFromStyle.
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "column")) {
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "br", w);
            output.WriteStartAttributeUnchecked("w", "type", w);
            output.WriteStringUnchecked("column");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    // ---- Table of contents ----

    /// <summary>
    /// The bookmarks that the tables of contents link to: for a heading, one per table of
    /// contents, counting tocNum down to 1 (WriteLowerTocBookmarks goes one lower), named after the table and the
    /// heading's number among the headings.
    /// </summary>
    private static void WriteTocBookmarksForHeading(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> tocNum, string bookmarkType, IList<XPathNavigator> styleName) {
        double number = XsltConvert.ToDouble(tocNum);
        // A tocNum below 1, or a non-numeric one, writes no bookmark.
        if (!(number >= 1d)) {
            return;
        }
        XPathNavigator level = SyncToNavigator(null, context);
        if (!level.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21))) {
            return;
        }
        // The heading's number among the headings starts at 1 and grows by one for each earlier p
        // or h with an outline level. For example, with two such headings before it, the number is
        // 3. The preceding axis leaves out ancestors.
        int headingNumber = 1;
        XPathPrecedingDocOrderIterator preceding = default(XPathPrecedingDocOrderIterator);
        preceding.Create(context, runtime.GetTypeFilter(XPathNodeType.Element));
        XPathNavigator candidate = null;
        while (preceding.MoveNext()) {
            // Only paragraphs and headings count, not the index sources that name levels too.
            if (!(runtime.IsQNameEqual(preceding.Current, 27, 21) || runtime.IsQNameEqual(preceding.Current, 28, 21))) {
                continue;
            }
            candidate = SyncToNavigator(candidate, preceding.Current);
            if (candidate.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21))) {
                headingNumber++;
            }
        }
        // The number and the flag are passed as text fragments, the form that
        // WriteTocBookmarkForNumber takes them in.
        XPathNavigator linkNr = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(headingNumber)), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
        XPathNavigator isBookmarked = runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
        // The bookmark for the current tocNum is written first; WriteLowerTocBookmarks then
        // continues with the lower numbers.
        WriteTocBookmarkForNumber(runtime, linkNr, XsltConvert.ToString(number), XmlQueryNodeSequence.CreateOrReuse(null), isBookmarked, styleName, bookmarkType, tocNum);
        WriteLowerTocBookmarks(runtime, context, isBookmarked, styleName, bookmarkType, tocNum);
    }

    /// <summary>
    /// One table of contents bookmark around the point where the heading starts.
    /// </summary>
    private static void WriteTocBookmarkStartAndEnd(XmlQueryRuntime runtime, XPathNavigator linkNr, string myTocId) {
        // The end follows the start at once, so each table-of-contents bookmark is a point at the
        // start of the heading.
        WriteTocBookmarkStart(runtime, linkNr, myTocId);
        WriteTocBookmarkEnd(runtime, linkNr, myTocId);
    }

    /// <summary>
    /// The instruction of a table of contents: TOC, the outline and style switches of WriteTocOutlineAndStyleSwitches for the
    /// index's source.
    /// </summary>
    private static void WriteTableOfContentsInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // xml:space="preserve" keeps the leading and trailing spaces of each instruction piece,
        // which keep the field words apart when the pieces are joined.
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.WriteString(" TOC ");
        output.WriteEndElement();
        XmlQueryNodeSequence sources = XmlQueryNodeSequence.CreateOrReuse(null);
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        // The sources are the name-646 children of the ancestors that match filter 24, collected
        // in document order and passed to the switch writer.
        ancestors.Create(context, runtime.GetNameFilter(24), false);
        while (ancestors.MoveNext()) {
            ElementContentIterator source = default(ElementContentIterator);
            source.Create(ancestors.Current, runtime.GetAtomizedName(646), runtime.GetAtomizedName(21));
            while (source.MoveNext()) {
                sources.AddClone(source.Current);
            }
        }
        WriteTocOutlineAndStyleSwitches(runtime, context, sources);
    }

    /// <summary>The instruction of an illustration index: a TOC of the captions.</summary>
    private static void WriteIllustrationIndexInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        // \h makes the entries hyperlinks, \z hides page numbers in web view, and \c builds the
        // list from the "Illustration" caption sequence.
        output.WriteString(" TOC \\h \\z \\c \"Illustration\" ");
        output.WriteEndElement();
    }

    /// <summary>The instruction of an alphabetical index.</summary>
    private static void WriteAlphabeticalIndexInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        // The C# "\t" puts a real tab character in the \e separator; \h "A" adds a letter heading
        // to each group.
        output.WriteString(" INDEX \\e \"\t\" \\h \"A\" ");
        output.WriteEndElement();
    }

    /// <summary>The instruction of a table index: a TOC of the table captions.</summary>
    private static void WriteTableIndexInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.WriteString(" TOC \\h \\z \\c \"Table\" ");
        output.WriteEndElement();
    }

    /// <summary>The instruction of any other index (object or user index): a TOC of its entries.</summary>
    private static void WriteTcEntriesTocInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        // \f builds the table from TC field entries.
        output.WriteString(" TOC \\h \\z \\f ");
        output.WriteEndElement();
    }

    /// <summary>
    /// The closing switches of a table of contents: hyperlinked entries, page numbers hidden on
    /// the web, and \u when the source takes the outline levels of the paragraphs.
    /// </summary>
    private static void WriteTocClosingSwitches(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> tocSource) {
        XmlQueryOutput output = runtime.Output;
        bool useOutline = false;
        XPathNavigator level = null;
        // useOutline becomes true as soon as one source has an outline-level attribute (192), and
        // the loop ends there.
        for (int index = 0; index < tocSource.Count && !useOutline; index++) {
            level = SyncToNavigator(level, tocSource[index]);
            useOutline = level.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21));
        }
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.WriteString(useOutline ? "\\h \\z \\u " : "\\h \\z ");
        output.WriteEndElement();
    }

    /// <summary>
    /// The smallest outline level, from the given one up to 10, that some style of styles.xml
    /// takes as its default outline level (the given one when none does).
    /// </summary>
    private static void WriteTocMinOutlineLevel(XmlQueryRuntime runtime, IList<XPathItem> minArgs) {
        XmlQueryOutput output = runtime.Output;
        // Levels are tried from the start up to 10, and the first level that a style of styles.xml
        // takes is written. For example, a start of 1 with styles at levels 2 and 3 writes "2". A
        // non-numeric start skips the loop and writes "NaN".
        double start = XsltConvert.ToDouble(minArgs);
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
        if (styles != null) {
            for (double level = start; level <= 10d; level++) {
                if (LookupStylesByOutlineLevel(runtime, styles, XsltConvert.ToString(level)).Count > 0) {
                    output.WriteString(XsltConvert.ToString(level));
                    return;
                }
            }
        }
        output.WriteString(XsltConvert.ToString(start));
    }

    /// <summary>
    /// The last outline level of the unbroken run that starts at the minimum: each following
    /// level counts while some style takes it and it stays within maxConsidered.
    /// </summary>
    private static void WriteTocMaxOutlineLevel(XmlQueryRuntime runtime, IList<XPathNavigator> maxArgs, XPathNavigator maxConsidered) {
        XmlQueryOutput output = runtime.Output;
        // An empty argument starts at level 1, and a non-numeric bound becomes 10.
        double level = maxArgs.Count > 0 ? XsltConvert.ToDouble(maxArgs[0].Value) : 1d;
        double bound = XsltConvert.ToDouble(maxConsidered.Value);
        if (double.IsNaN(bound)) {
            bound = 10d;
        }
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
        if (styles != null && !double.IsNaN(level)) {
            // The level rises only while the next level has a style and stays within the bound.
            // For example, starting at 1 with styles at 2, 3 and 5 and a bound of 10, it stops at
            // 3 because 4 is missing.
            while (level + 1d <= bound && LookupStylesByOutlineLevel(runtime, styles, XsltConvert.ToString(level + 1d)).Count > 0) {
                level++;
            }
        }
        output.WriteString(XsltConvert.ToString(level));
    }

    /// <summary>The begin of a TC field (field begin run).</summary>
    private static void WriteTcFieldBegin(XmlQueryRuntime runtime) {
        WriteFieldBegin(runtime);
    }

    /// <summary>The end of a TC field (field end run).</summary>
    private static void WriteTcFieldEnd(XmlQueryRuntime runtime) {
        WriteFieldEnd(runtime);
    }

    /// <summary>
    /// The paragraph styles of the table of contents levels (TOC 1 to TOC 9, each indented one
    /// step more), written once when the document has a table of contents.
    /// </summary>
    private static void WriteTocLevelStyles(XmlQueryRuntime runtime, XPathNavigator toc, double level) {
        // The method calls itself with level + 1 up to 9, so a call with 1 writes TOC1 to TOC9.
        if (level > 9d) {
            return;
        }
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        string number = XsltConvert.ToString(level);
        output.WriteStartElement("w", "style", w);
        output.WriteStartAttributeUnchecked("w", "type", w);
        output.WriteStringUnchecked("paragraph");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "styleId", w);
        output.WriteStringUnchecked(string.Concat("TOC", number));
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("w", "name", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked(string.Concat("toc ", number));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "next", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked("Normal");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "uiPriority", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked("39");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "unhideWhenUsed", w);
        output.WriteEndElement();
        output.WriteStartElement("w", "pPr", w);
        output.WriteStartElement("w", "ind", w);
        output.WriteStartAttributeUnchecked("w", "left", w);
        // Each level is indented 220 twips more than the one before: TOC1 gets 0 and TOC3 gets
        // 440.
        output.WriteStringUnchecked(XsltConvert.ToString((level - 1d) * 220d));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        WriteTocLevelStyles(runtime, toc, level + 1d);
    }

    /// <summary>
    /// The instruction of a reference field: REF to the bookmark of the first identifier, as a
    /// hyperlink.
    /// </summary>
    private static void WriteRefFieldInstruction(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> identifiers) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.WriteString(" REF ");
        // With no identifier, the instruction is " REF " followed directly by " \h ", with no
        // bookmark name.
        if (identifiers.Count > 0) {
            WriteCleanBookmarkName(runtime, identifiers);
        }
        output.WriteString(" \\h ");
        output.WriteEndElement();
    }

    /// <summary>
    /// Drop caps (style:drop-cap of a paragraph style) have no counterpart inside one Word
    /// paragraph: their loss is reported.
    /// </summary>
    private static void ReportDropCaps(XmlQueryRuntime runtime, IList<XPathNavigator> dropCaps) {
        for (int index = 0; index < dropCaps.Count; index++) {
            // The first drop cap that has any attribute sends one message and ends the method, so
            // several drop caps still give a single report. Drop caps with no attributes send
            // nothing.
            XPathNavigator length = SyncToNavigator(null, dropCaps[index]);
            if (length.MoveToFirstAttribute()) {
                runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.dropCap", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl")));
                return;
            }
        }
    }
}
