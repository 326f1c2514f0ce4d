public static partial class PresentationConverter2Oox {
    
    // Writes the relationship entries of the slide layouts that belong to a slide master
    private static void WriteLayoutRelationships6To11(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double SlideMasterNo, System.Xml.XPath.XPathNavigator LayOutNo) {
        // Writes six entries numbered LayOutNo + 5 through LayOutNo + 10, and WriteLayoutMasterRelationships fills each one
        // from the same master number. LayOutNo is read as an XPath number. With "12", the targets
        // run from slideLayout17.xml.rels to slideLayout22.xml.rels. A non-numeric value puts
        // "NaN" into every target name.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        // The namespace declarations and the target attribute must be written before WriteLayoutMasterRelationships adds
        // content to the entry, because an attribute cannot follow element content.
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 5), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        // Only the master number is passed to the content writer, so all six entries get their
        // content from the same argument. They differ only in their target names.
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        // Closing the entry here keeps the six entries as siblings. If it stayed open, the next
        // entry would be nested inside this one.
        output.WriteEndElement();
        // This is the second entry, at offset 6. Apart from the offset it is built the same way as
        // the first, and the four entries after it follow the same pattern.
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        // With LayOutNo "12" this target is slideLayout18.xml.rels.
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 6), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        output.WriteEndElement();
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 7), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        output.WriteEndElement();
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 8), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        output.WriteEndElement();
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 9), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        output.WriteEndElement();
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked(string.Concat("ppt/slideLayouts/_rels/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(LayOutNo.Value) + 10), ".xml.rels"));
        output.WriteEndAttributeUnchecked();
        WriteLayoutMasterRelationships(runtime, SlideMasterNo);
        output.WriteEndElement();
    }
    
    // Writes the theme, slide master and slide master relationship entries for every master page
    private static void WriteMastersThemesAndPresentation(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator noOfMaster) {
        // Relative data source names such as "styles.xml" and "content.xml" are resolved against
        // this base URI. The text fragments built by TextRtfConstruction also get it as their
        // base.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/odf2oox.xsl";
        // The iterators, sequences and navigators declared here are created once. They are then
        // recreated or reused on every pass of the master loop rather than allocated anew for each
        // master.
        System.Xml.Xsl.Runtime.DescendantIterator masterIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator bodyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator presentationIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator pageIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence masterSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator masterNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence relsMasterSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator relsMasterNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence layoutMasterSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator layoutMasterNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence layoutContentSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator layoutContentNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Counts the masters found so far. It starts at 0 and is raised before it is first read,
        // so the first master is number 1.
        int index = 0;
        // GetDataSource returns null when styles.xml cannot be found or loaded, and the check
        // below handles that case.
        System.Xml.XPath.XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", baseUri);
        // If styles.xml cannot be loaded, no theme or master entries are written, but WritePresentationParts still
        // runs after this block.
        if ((styles != null)) {
            // Walks every descendant of the styles document root that passes name filter 0, in
            // document order. The root itself is excluded because the last argument is false. Each
            // match is treated as one master and gets the next index.
            masterIterator.Create(styles, runtime.GetNameFilter(0), false);
            while (masterIterator.MoveNext()) {
                // Master numbers are 1, 2, 3 in document order, and they drive the theme, master
                // and layout numbering below.
                index = (index + 1);
                // Holds "slideMaster1", "slideMaster2" and so on as a text node. Its Value names
                // both the master part and the master's relationship part below, so the two
                // targets always share the number.
                System.Xml.XPath.XPathNavigator slideMasterName = runtime.TextRtfConstruction(string.Concat("slideMaster", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index))), baseUri);
                // Count the slides of the presentation
                int slideCount = 0;
                // The count is taken again for every master and gives the same result each time.
                // It stays 0 when content.xml cannot be loaded. It only counts pages found on this
                // exact element path, the same path WriteSlidePartsAndRootRelationships walks when it numbers slides, so the two
                // must stay in step.
                System.Xml.XPath.XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", baseUri);
                if ((content != null)) {
                    // Each level visits only child elements with the given name. Pages are
                    // therefore counted only under document, body and presentation elements, in
                    // that nesting; pages placed anywhere else are not counted.
                    documentIterator.Create(content, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
                    while (documentIterator.MoveNext()) {
                        bodyIterator.Create(documentIterator.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                        while (bodyIterator.MoveNext()) {
                            presentationIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                            while (presentationIterator.MoveNext()) {
                                pageIterator.Create(presentationIterator.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                                while (pageIterator.MoveNext()) {
                                    slideCount = (slideCount + 1);
                                }
                            }
                        }
                    }
                }
                // The count is turned into text here and parsed back to a double where it is used.
                // With 5 slides, both WriteSlideMaster and WriteSlideMasterRelationships see 5
                // plus the master index.
                System.Xml.XPath.XPathNavigator slideCountValue = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(slideCount)), baseUri);
                // This is the theme entry. There is one theme part per master, numbered with the
                // master index, so the second master writes ppt/theme/theme2.xml.
                output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteStringUnchecked(string.Concat("ppt/theme/theme", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)), ".xml"));
                output.WriteEndAttributeUnchecked();
                // WriteThemePart receives only the runtime, so no value belonging to the current
                // master reaches the theme content.
                WriteThemePart(runtime);
                output.WriteEndElement();
                output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteStringUnchecked(string.Concat("ppt/slideMasters/", slideMasterName.Value, ".xml"));
                output.WriteEndAttributeUnchecked();
                // The sequence holds the master's attribute only when the master has it. Otherwise
                // WriteSlideMaster receives an empty sequence.
                masterSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(masterSequence);
                // The navigator returned by SyncToNavigator is the one moved onto the attribute.
                // AddClone stores a copy of it, so the stored item keeps pointing at this master's
                // attribute when the navigator is repositioned for the next master.
                masterNavigator = SyncToNavigator(masterNavigator, masterIterator.Current);
                if (masterNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                    masterSequence.AddClone(masterNavigator);
                }
                // The last argument is the slide count plus the master index. With 5 slides,
                // master 1 gets 6 and master 2 gets 7.
                WriteSlideMaster(runtime, masterSequence, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index), (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(slideCountValue.Value) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)));
                output.WriteEndElement();
                // This is the master's relationship entry, for example
                // ppt/slideMasters/_rels/slideMaster1.xml.rels.
                output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteStringUnchecked(string.Concat("ppt/slideMasters/_rels/", slideMasterName.Value, ".xml.rels"));
                output.WriteEndAttributeUnchecked();
                // This works out to 11 × index − 10: master 1 gives 1, master 2 gives 12 and
                // master 3 gives 23. Each master's block of numbers starts 11 above the previous
                // master's block.
                double firstLayoutNumber = (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index) + ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index) - 1) * 10));
                double masterNumber = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index);
                // Two sequences are built with the same optional master attribute because
                // WriteSlideMasterRelationships takes it in two parameters. CreateOrReuse clears
                // the sequence left by the previous master and hands it back, so nothing carries
                // over from one master to the next.
                relsMasterSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(relsMasterSequence);
                relsMasterNavigator = SyncToNavigator(relsMasterNavigator, masterIterator.Current);
                if (relsMasterNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                    relsMasterSequence.AddClone(relsMasterNavigator);
                }
                layoutMasterSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(layoutMasterSequence);
                layoutMasterNavigator = SyncToNavigator(layoutMasterNavigator, masterIterator.Current);
                if (layoutMasterNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                    layoutMasterSequence.AddClone(layoutMasterNavigator);
                }
                // WriteSlideMasterRelationships gets the same slide count plus master index value that WriteSlideMaster received above.
                WriteSlideMasterRelationships(runtime, firstLayoutNumber, masterNumber, relsMasterSequence, layoutMasterSequence, string.Empty, (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(slideCountValue.Value) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)));
                output.WriteEndElement();
                // This is the same 11 × index − 10 value as firstLayoutNumber, but held as a text
                // navigator. For master 2 it holds "12".
                System.Xml.XPath.XPathNavigator layoutNumber = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index) + ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index) - 1) * 10)), baseUri);
                layoutContentSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(layoutContentSequence);
                layoutContentNavigator = SyncToNavigator(layoutContentNavigator, masterIterator.Current);
                if (layoutContentNavigator.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))) {
                    layoutContentSequence.AddClone(layoutContentNavigator);
                }
                // c and WriteLayoutRelationshipParts run after this master's theme, master and relationship entries have
                // been closed, so their output follows those entries.
                WriteMasterSlideLayouts(runtime, masterIterator.Current, layoutNumber, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index), layoutContentSequence);
                // The slide count is passed as its text navigator, and slideMasterName and
                // noOfMaster are passed through unchanged.
                WriteLayoutRelationshipParts(runtime, masterIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index), slideCountValue, slideMasterName, noOfMaster);
            }
        }
        // Called once: after every master has been written, or straight away when styles.xml is
        // missing.
        WritePresentationParts(runtime, noOfMaster);
    }
    
    // Writes the slide, slide relationship and drawing entries for every page
    private static void WriteSlidePartsAndRootRelationships(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator noOfMaster) {
        // This is the same base URI used for the masters, so "content.xml" resolves to the same
        // data source here as in the slide count there.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/odf2oox.xsl";
        System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator bodyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator presentationIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator pageIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence slideNumberSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.DescendantIterator firstMatchIterator = default(System.Xml.Xsl.Runtime.DescendantIterator), secondMatchIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.ContentIterator childIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.XPath.XPathNavigator attributeNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedDocumentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedBodyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedSectionIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedPageIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedFrameIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator linkedObjectIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ContentIterator rootIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // A single counter covers all pages. It is not reset for each presentation element, so
        // numbering runs on across them. It drives the slide, relationship, drawing and notes
        // names alike.
        int index = 0;
        // Without content.xml no slide entries are written, but the root relationship entry below
        // is still written.
        System.Xml.XPath.XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", baseUri);
        if ((content != null)) {
            documentIterator.Create(content, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
            while (documentIterator.MoveNext()) {
                bodyIterator.Create(documentIterator.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (bodyIterator.MoveNext()) {
                    presentationIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                    while (presentationIterator.MoveNext()) {
                        // Pages are taken only as direct children of the presentation element,
                        // which matches the per-master slide count.
                        pageIterator.Create(presentationIterator.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                        while (pageIterator.MoveNext()) {
                            index = (index + 1);
                            // For page 3 this is "slide3.xml", extension included. The
                            // relationship target below appends ".rels" to it.
                            System.Xml.XPath.XPathNavigator slideName = runtime.TextRtfConstruction(string.Concat(string.Concat("slide", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index))), ".xml"), baseUri);
                            // Each page gets its entries in a fixed order: first its slide part,
                            // then its relationship part, then possibly two drawing entries, and
                            // finally its notes.
                            output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                            output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                            output.WriteStringUnchecked((string.Concat("ppt/slides/", slideName.Value)));
                            output.WriteEndAttributeUnchecked();
                            // WriteSlidePart receives the page node and its 1-based number.
                            WriteSlidePart(runtime, pageIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index));
                            output.WriteEndElement();
                            output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                            output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                            // For page 3 this gives ppt/slides/_rels/slide3.xml.rels.
                            output.WriteStringUnchecked(string.Concat(string.Concat("ppt/slides/_rels/", slideName.Value), ".rels"));
                            output.WriteEndAttributeUnchecked();
                            // The slide number is passed to WriteSlideRelationships as a single atomic double item, not
                            // as text.
                            slideNumberSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(slideNumberSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index), 2, runtime));
                            // This receives the same page node that WriteSlidePart got, together
                            // with the number wrapped as a one-item sequence.
                            WriteSlideRelationships(runtime, pageIterator.Current, slideNumberSequence);
                            output.WriteEndElement();
                            // Only pages with matching descendants may get a drawing
                            firstMatchIterator.Create(pageIterator.Current, runtime.GetNameFilter(33), false);
                            bool hasMatch = firstMatchIterator.MoveNext();
                            if (!hasMatch) {
                                secondMatchIterator.Create(pageIterator.Current, runtime.GetNameFilter(34), false);
                                hasMatch = secondMatchIterator.MoveNext();
                            }
                            if (hasMatch) {
                                // Link target of the page's first child node
                                string linkTarget = "";
                                // ContentIterator yields child nodes of every kind, and only the
                                // first one is examined.
                                childIterator.Create(pageIterator.Current);
                                if (childIterator.MoveNext()) {
                                    attributeNavigator = SyncToNavigator(attributeNavigator, childIterator.Current);
                                    // When the attribute is missing, MoveToAttribute returns false
                                    // and linkTarget keeps its initial value.
                                    if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                                        linkTarget = attributeNavigator.Value;
                                    }
                                }
                                bool skipDrawing = false;
                                // SubstringAfter keeps what follows the first "./", so a target of
                                // "./Object 1" asks for "Object 1/content.xml". A null result
                                // means that document could not be loaded, and this check then
                                // sets nothing.
                                System.Xml.XPath.XPathNavigator linkedContent = runtime.ExternalContext.GetDataSource(string.Concat(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(linkTarget, "./"), "/content.xml"), baseUri);
                                if ((linkedContent != null)) {
                                    linkedDocumentIterator.Create(linkedContent, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
                                    // Each loop condition tests skipDrawing first, so every level
                                    // stops as soon as one match is found anywhere in the linked
                                    // document.
                                    while (!skipDrawing && linkedDocumentIterator.MoveNext()) {
                                        linkedBodyIterator.Create(linkedDocumentIterator.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                                        while (!skipDrawing && linkedBodyIterator.MoveNext()) {
                                            // In the linked document, pages are looked for under a
                                            // different element name at this level than in the
                                            // main presentation path.
                                            linkedSectionIterator.Create(linkedBodyIterator.Current, runtime.GetAtomizedName(188), runtime.GetAtomizedName(1));
                                            while (!skipDrawing && linkedSectionIterator.MoveNext()) {
                                                linkedPageIterator.Create(linkedSectionIterator.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                                                while (!skipDrawing && linkedPageIterator.MoveNext()) {
                                                    linkedFrameIterator.Create(linkedPageIterator.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                                                    while (!skipDrawing && linkedFrameIterator.MoveNext()) {
                                                        linkedObjectIterator.Create(linkedFrameIterator.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
                                                        // Only existence matters here. One successful
                                                        // MoveNext marks the page as needing no drawing.
                                                        if (linkedObjectIterator.MoveNext()) {
                                                            skipDrawing = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // If the path search found nothing, the same data source is
                                // requested again. Any child node under its root then sets
                                // skipDrawing as well.
                                if (!skipDrawing) {
                                    System.Xml.XPath.XPathNavigator linkedDocument = runtime.ExternalContext.GetDataSource(string.Concat(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(linkTarget, "./"), "/content.xml"), baseUri);
                                    if ((linkedDocument != null)) {
                                        rootIterator.Create(linkedDocument);
                                        // MoveNext returns true as soon as the document root has
                                        // at least one child node.
                                        skipDrawing = rootIterator.MoveNext();
                                    }
                                }
                                if (!skipDrawing) {
                                    // This is a second form of the name: Translate deletes every
                                    // "/" from the target. So "./Object 1" becomes ".Object 1",
                                    // and the source requested is ".Object 1/content.xml".
                                    System.Xml.XPath.XPathNavigator flatLinkedDocument = runtime.ExternalContext.GetDataSource(string.Concat(System.Xml.Xsl.Runtime.XsltFunctions.Translate(linkTarget, "/", ""), "/content.xml"), baseUri);
                                    if ((flatLinkedDocument != null)) {
                                        rootIterator.Create(flatLinkedDocument);
                                        skipDrawing = rootIterator.MoveNext();
                                    }
                                }
                                // Reached only when no check set skipDrawing, which includes the
                                // case where none of the linked documents could be loaded.
                                if (!skipDrawing) {
                                    output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                                    output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                                    output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                                    // Drawing names reuse the slide number instead of a separate
                                    // counter. If only slide 3 needs a drawing, the package gets
                                    // vmlDrawing3.vml, with no vmlDrawing1 or vmlDrawing2.
                                    output.WriteStringUnchecked(string.Concat("ppt/drawings/vmlDrawing", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)), ".vml"));
                                    output.WriteEndAttributeUnchecked();
                                    WriteSlideVmlDrawing(runtime, pageIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index));
                                    output.WriteEndElement();
                                    // The drawing's relationship entry is always written right
                                    // after its drawing entry. The two are paired by the shared
                                    // number, for example ppt/drawings/_rels/vmlDrawing3.vml.rels.
                                    output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                                    output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                                    output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
                                    output.WriteStringUnchecked(string.Concat("ppt/drawings/_rels/", "vmlDrawing", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index)), ".vml.rels"));
                                    output.WriteEndAttributeUnchecked();
                                    // The drawing's relationships are built from the page node
                                    // alone. The slide number appears only in the target name.
                                    WriteVmlOleImageRelationships(runtime, pageIterator.Current);
                                    output.WriteEndElement();
                                }
                            }
                            // Built for every page, whether or not a drawing was written:
                            // "notesSlide3.xml" for page 3. Notes numbering therefore always
                            // matches slide numbering.
                            System.Xml.XPath.XPathNavigator notesFile = runtime.TextRtfConstruction(string.Concat(string.Concat("notesSlide", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index))), ".xml"), baseUri);
                            // WriteNotesSlideOfSlide receives the slide name with its extension and the notes file
                            // name as text navigators.
                            WriteNotesSlideOfSlide(runtime, pageIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(index), notesFile, slideName, noOfMaster);
                        }
                    }
                }
            }
        }
        // Written once, after all pages, and also when content.xml could not be loaded.
        WriteRootRelationshipsEntry(runtime, noOfMaster);
    }
    
    // Writes the package relationships entry
    private static void WriteRootRelationshipsEntry(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator noOfMaster) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The package-level relationship entry has a fixed target, and its content comes from
        // WriteRootRelationships, which is called with the runtime only.
        output.WriteStartElement("pzip", "entry", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteStringUnchecked("_rels/.rels");
        output.WriteEndAttributeUnchecked();
        WriteRootRelationships(runtime);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Adds no logic of its own. WriteSlidePartsAndRootRelationships calls it once per page, after
    /// that page's slide, relationship and any drawing entries.
    /// </summary>
    private static void WriteNotesSlideOfSlide(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator slide, double slideNumber, System.Xml.XPath.XPathNavigator NotesFile, System.Xml.XPath.XPathNavigator SlideName, System.Xml.XPath.XPathNavigator noOfMaster) {
        // Passes every argument unchanged to WriteNotesSlide.
        WriteNotesSlide(runtime, slide, slideNumber, NotesFile, SlideName, noOfMaster);
    }
}
