/*
 * Writes DrawingML markup for slide masters and text boxes through the shared output writer
 * x.Output, reading ODF styles from the "styles.xml" data source or from the document that holds
 * the given node. WriteMasterSampleLevels1To4 emits four fixed outline sample paragraphs, and for
 * each run asks WriteOutlineLanguageAttribute for a lang attribute while that run's rPr is still
 * open. WriteTextBoxParagraphs writes one a:p for each matching child, and WriteTextBoxListStyle
 * writes an a:lstStyle whose lvl1pPr gets an algn value mapped from the style's alignment.
 * WriteMasterLevelSpacing finds a level's line spacing, has WriteLengthInUnit write it into a
 * temporary fragment, and then passes that fragment to WriteLengthInEmu. Each helper writes at the
 * writer's current position, so the order of start, call and end steps decides where its output
 * lands.
 */
#pragma warning disable 1591

    using System;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Xml.Schema;
    using System.Data.SqlTypes;
    using System.Xml.Xsl.Runtime;
    using System.Collections.Generic;
    
    
    public static partial class PresentationConverter2Oox {
        
        // Begin Function: slideMaster_paragraph
        private static void WriteMasterSampleLevels1To4(XmlQueryRuntime x, IList<XPathNavigator> StyleName, IList<XPathNavigator> slideMasterName) {
            // Every write below goes through this one writer, and so do the writes of the helpers
            // that receive x, so they append at whatever element is currently open.
            XmlQueryOutput y = x.Output;
            // Writes four fixed sample paragraphs at lvl 0 to 3. Each holds a single run whose
            // language comes from the matching outline style, and WriteMasterSampleLevels5To8 is called once all four are
            // done.
            y.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Each sample paragraph declares the same three prefixes again on its own a:p, so
            // every paragraph carries the full set of declarations.
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            // Ends the attribute and namespace part of a:p, so only child content can follow.
            // Further namespace declarations after this point would not be accepted.
            y.StartElementContentUnchecked();
            // pPr carries only the zero-based lvl attribute and has no children, so its content is
            // started and closed at once.
            y.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("lvl");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // rPr is opened with the checked writer and stays open across the helper call below,
            // so the helper can still add attributes to it.
            y.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Every sample run gets smtClean="0", written before any lang attribute.
            y.WriteStartAttributeUnchecked("smtClean");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            // WriteOutlineLanguageAttribute only adds the lang attribute, so it must run while rPr is still open and before
            // its end tag. The level passed is one more than lvl, so the lvl="0" paragraph reads
            // the "-outline1" style.
            WriteOutlineLanguageAttribute(x, "1", StyleName, slideMasterName);
            // Closes rPr. If the helper found no match or no data source, rPr holds only smtClean.
            y.WriteEndElement();
            // The run text is a fixed English prompt. It is not read from the source document.
            y.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            y.WriteStringUnchecked("Click to edit the outline text format");
            y.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Closes the first a:p. The a:r was already closed by the unchecked end call just
            // above.
            y.WriteEndElement();
            // The second paragraph has the same shape with lvl="1" and asks the helper for level
            // "2".
            y.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.StartElementContentUnchecked();
            y.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("lvl");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("smtClean");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            WriteOutlineLanguageAttribute(x, "2", StyleName, slideMasterName);
            y.WriteEndElement();
            y.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            y.WriteStringUnchecked("Second Outline Level");
            y.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElement();
            // The third paragraph uses lvl="2" and style level "3".
            y.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.StartElementContentUnchecked();
            y.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("lvl");
            y.WriteStringUnchecked("2");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("smtClean");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            // Level "3" makes the helper look up the "-outline3" style for this lvl="2" run.
            WriteOutlineLanguageAttribute(x, "3", StyleName, slideMasterName);
            y.WriteEndElement();
            y.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            y.WriteStringUnchecked("Third Outline Level");
            y.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElement();
            // The fourth paragraph uses lvl="3" and style level "4".
            y.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.StartElementContentUnchecked();
            y.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("lvl");
            y.WriteStringUnchecked("3");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("smtClean");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            // Level "4" selects the "-outline4" style. The pattern is always level = lvl + 1.
            WriteOutlineLanguageAttribute(x, "4", StyleName, slideMasterName);
            y.WriteEndElement();
            y.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            y.WriteStringUnchecked("Fourth Outline Level");
            y.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteEndElement();
            // WriteMasterSampleLevels5To8 runs only after all four paragraphs are closed, so whatever it writes follows
            // them at the same nesting depth.
            WriteMasterSampleLevels5To8(x, slideMasterName, StyleName);
        }
        // End Function: slideMaster_paragraph
        
        // Begin Function: master_text_language
        private static void WriteOutlineLanguageAttribute(XmlQueryRuntime x, string level, IList<XPathNavigator> StyleName, IList<XPathNavigator> slideMasterName) {
            // Writes at most one lang attribute into the element that is currently open, and
            // nothing at all when no style matches. It must be called while an element such as rPr
            // can still take attributes.
            XmlQueryOutput y = x.Output;
            // Counts matching language elements across every nested loop, not per style. The first
            // match is written and the second match returns, so one call never writes lang twice.
            int positionQuery = 0;
            // If the data source is unavailable, the method writes nothing and the caller's rPr
            // keeps no lang attribute.
            XPathNavigator variable_styles_n68924863_var1 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
            if ((null != variable_styles_n68924863_var1)) {
                ElementContentIterator node_iterator_styles_FamilyNameQname_styleIdent = default(ElementContentIterator);
                ElementContentIterator sibling_iterator_automatic_styleQname_styleIdent = default(ElementContentIterator);
                ElementContentIterator sibling_iterator_textQproperties_styleQname = default(ElementContentIterator);
                XPathNavigator variable_styles_n68924863_var2 = null;
                XPathNavigator variable_styles_n68924863_var8 = null;
                XPathNavigator variable_styles_n68924863_var9 = null;
                XPathNavigator variable_styles_n68924863_var10 = null;
                XPathNavigator variable_styles_n68924863_var11 = null;
                // Walks three nested levels of named child elements starting under the data source
                // root. The names are resolved through the runtime's atomized name table.
                node_iterator_styles_FamilyNameQname_styleIdent.Create(variable_styles_n68924863_var1, x.GetAtomizedName(43), x.GetAtomizedName(1));
                while (node_iterator_styles_FamilyNameQname_styleIdent.MoveNext()) {
                    sibling_iterator_automatic_styleQname_styleIdent.Create(node_iterator_styles_FamilyNameQname_styleIdent.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                    while (sibling_iterator_automatic_styleQname_styleIdent.MoveNext()) {
                        sibling_iterator_textQproperties_styleQname.Create(sibling_iterator_automatic_styleQname_styleIdent.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                        while (sibling_iterator_textQproperties_styleQname.MoveNext()) {
                            // SyncToNavigator reuses one navigator and puts it on the current
                            // node. It must be resynced every pass because MoveToAttribute leaves
                            // it on the attribute.
                            variable_styles_n68924863_var2 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var2, sibling_iterator_textQproperties_styleQname.Current);
                            if (variable_styles_n68924863_var2.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                // If any StyleName entry is non-empty, the identifier is the first
                                // entry's value. Otherwise it is built from the master name and
                                // the level.
                                bool hasStyleName = false;
                                for (int styleIndex = 0; styleIndex < StyleName.Count; styleIndex++) {
                                    if (!string.Equals(StyleName[styleIndex].Value, "")) {
                                        hasStyleName = true;
                                        break;
                                    }
                                }
                                // Example: the first slideMasterName value is "Default" and level
                                // is "2", which gives "Default-outline2". An empty slideMasterName
                                // list gives "-outline2".
                                string styleIdent = hasStyleName ? StyleName[0].Value : String.Concat(((1 > slideMasterName.Count) ? "" : slideMasterName[(1 - 1)].Value), "-outline", level);
                                // TextRtfConstruction wraps the identifier as a text fragment, and
                                // its Value is compared as a plain string with the style's name
                                // attribute.
                                if (string.Equals(variable_styles_n68924863_var2.Value, x.TextRtfConstruction(styleIdent, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                                    ElementContentIterator node_iterator_style_textQproperties_stylecharProperties_languagecharProperties = default(ElementContentIterator);
                                    // Iterates the children of the matched properties element that
                                    // carry the language information. Only the first such child is
                                    // used, because of positionQuery.
                                    node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.Create(sibling_iterator_textQproperties_styleQname.Current, x.GetAtomizedName(84), x.GetAtomizedName(6));
                                    while (node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.MoveNext()) {
                                        positionQuery = (positionQuery + 1);
                                        // Any second match, even one under a later style, ends the
                                        // whole method here.
                                        if ((positionQuery > 1)) {
                                            return;
                                        }
                                        variable_styles_n68924863_var8 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var8, node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.Current);
                                        // lang is built only when both attributes are present. If
                                        // either is missing, lang falls back to "en-US".
                                        if (variable_styles_n68924863_var8.MoveToAttribute(x.GetAtomizedName(145), x.GetAtomizedName(6))) {
                                            variable_styles_n68924863_var9 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var9, node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.Current);
                                            if (variable_styles_n68924863_var9.MoveToAttribute(x.GetAtomizedName(146), x.GetAtomizedName(6))) {
                                                y.WriteStartAttributeLocalName("lang");
                                                variable_styles_n68924863_var10 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var10, node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.Current);
                                                variable_styles_n68924863_var11 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var11, node_iterator_style_textQproperties_stylecharProperties_languagecharProperties.Current);
                                                // Joins the two attribute values with a hyphen. For
                                                // example, "de" and "DE" become "de-DE". Both were
                                                // confirmed present just above, so the empty-string
                                                // fallbacks do not apply on this path.
                                                y.WriteStringUnchecked((String.Concat(!(variable_styles_n68924863_var10.MoveToAttribute(x.GetAtomizedName(145), x.GetAtomizedName(6))) ? "" : variable_styles_n68924863_var10.Value, "-", !(variable_styles_n68924863_var11.MoveToAttribute(x.GetAtomizedName(146), x.GetAtomizedName(6))) ? "" : variable_styles_n68924863_var11.Value)));
                                                y.WriteEndAttribute();
                                            } else {
                                                // The second attribute is missing, so the default
                                                // tag is written even though the first attribute
                                                // exists.
                                                y.WriteStartAttributeLocalName("lang");
                                                y.WriteStringUnchecked("en-US");
                                                y.WriteEndAttribute();
                                            }
                                        } else {
                                            // The first attribute is missing, so the default tag
                                            // is written without checking the second.
                                            y.WriteStartAttributeLocalName("lang");
                                            y.WriteStringUnchecked("en-US");
                                            y.WriteEndAttribute();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // End Function: master_text_language
        
        // Begin Function: style_pPr
        private static void WriteTextBoxParagraphs(XmlQueryRuntime x, XPathNavigator presentationClass) {
            // Writes one complete a:p for each matching child of presentationClass. If there are
            // no matches, nothing is written.
            XmlQueryOutput y = x.Output;
            ElementContentIterator node_iterator_presentationclass_presentationClass = default(ElementContentIterator);
            // Only child elements with this name are visited. Each one becomes its own paragraph.
            node_iterator_presentationclass_presentationClass.Create(presentationClass, x.GetAtomizedName(120), x.GetAtomizedName(9));
            XmlQueryNodeSequence variable_paragraphProperties_n41317896_var1 = null;
            ElementContentIterator node_iterator_paragraphProperties = default(ElementContentIterator);
            XPathNavigator variable_graphics_n13934440_var4 = null;
            while (node_iterator_presentationclass_presentationClass.MoveNext()) {
                // Namespaces here use the checked declaration calls, and each paragraph declares
                // the three prefixes again.
                y.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
                y.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                y.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                y.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                // pPr stays open while attributes are gathered and WriteParagraphStyleProperties
                // writes into it.
                y.WriteStartElement("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // CreateOrReuse clears the sequence, so each paragraph's WriteParagraphStyleProperties call sees only the
                // attributes gathered from its own child, not those from earlier paragraphs.
                variable_paragraphProperties_n41317896_var1 = XmlQueryNodeSequence.CreateOrReuse(variable_paragraphProperties_n41317896_var1);
                // Looks at the children of the current element. Each child that has the named
                // attribute adds a clone of that attribute to the sequence.
                node_iterator_paragraphProperties.Create(node_iterator_presentationclass_presentationClass.Current, x.GetAtomizedName(16), x.GetAtomizedName(17));
                while (node_iterator_paragraphProperties.MoveNext()) {
                    variable_graphics_n13934440_var4 = PresentationConverter2Oox.SyncToNavigator(variable_graphics_n13934440_var4, node_iterator_paragraphProperties.Current);
                    // Children without the attribute add nothing. If none have it, an empty
                    // sequence is passed on, and WriteParagraphStyleProperties still runs.
                    if (variable_graphics_n13934440_var4.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17))) {
                        variable_paragraphProperties_n41317896_var1.AddClone(variable_graphics_n13934440_var4);
                    }
                }
                // WriteParagraphStyleProperties runs while pPr is still open, so its output lands inside pPr. WriteTextBoxRunsAndDateFields then writes
                // after pPr, inside the same a:p and for the same child.
                WriteParagraphStyleProperties(x, variable_paragraphProperties_n41317896_var1);
                // Closes pPr before the runs are written, so run output becomes a sibling of pPr.
                y.WriteEndElement();
                WriteTextBoxRunsAndDateFields(x, node_iterator_presentationclass_presentationClass.Current);
                // Closes this paragraph's a:p before the next matching child is handled.
                y.WriteEndElement();
            }
        }
        // End Function: style_pPr
        
        // Begin Function: style_lstStyle
        private static void WriteTextBoxListStyle(XmlQueryRuntime x, XPathNavigator presentationClass, IList<XPathNavigator> prId) {
            // Writes a:lstStyle with a single lvl1pPr, whose algn comes from the matching
            // styles.xml style and whose remaining content comes from WriteMasterTextLevel1DefRPr.
            XmlQueryOutput y = x.Output;
            y.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            {
                // lvl1pPr is opened here and closed only after WriteMasterTextLevel1DefRPr has
                // written into it.
                y.WriteStartElement("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // Stays null until a style name is found. A present but empty attribute yields "",
                // which counts as found and blocks the prId fallback.
                string paragraphStyleName = null;
                ElementContentIterator node_iterator_presentationclass_presentationClass = default(ElementContentIterator);
                ElementContentIterator node_iterator_paragraphProperties = default(ElementContentIterator);
                XPathNavigator variable_paragraphProperties_n41317896_var2 = null;
                node_iterator_presentationclass_presentationClass.Create(presentationClass, x.GetAtomizedName(120), x.GetAtomizedName(9));
                // Stops scanning further children as soon as any child supplied a style name.
                while (paragraphStyleName == null && node_iterator_presentationclass_presentationClass.MoveNext()) {
                    node_iterator_paragraphProperties.Create(node_iterator_presentationclass_presentationClass.Current, x.GetAtomizedName(16), x.GetAtomizedName(17));
                    while (node_iterator_paragraphProperties.MoveNext()) {
                        variable_paragraphProperties_n41317896_var2 = PresentationConverter2Oox.SyncToNavigator(variable_paragraphProperties_n41317896_var2, node_iterator_paragraphProperties.Current);
                        // The first child whose attribute is present wins, and the inner loop
                        // breaks at once.
                        if (variable_paragraphProperties_n41317896_var2.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17))) {
                            paragraphStyleName = variable_paragraphProperties_n41317896_var2.Value;
                            break;
                        }
                    }
                }
                // Falls back to the first prId value, or to "" when prId is empty.
                if (paragraphStyleName == null) {
                    paragraphStyleName = ((1 > prId.Count) ? "" : prId[(1 - 1)].Value);
                }
                // The name is wrapped as a text fragment, and its Value is what style names are
                // compared against. WriteMasterTextLevel1DefRPr also receives it.
                XPathNavigator variable_paragraphProperties_n41317896_var4 = x.TextRtfConstruction(paragraphStyleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                {
                    // The alignment style is looked up in the external styles.xml source, not in
                    // the document that holds presentationClass.
                    XPathNavigator variable_styles_n68924863_var4 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                    // A null data source skips alignment entirely, but WriteMasterTextLevel1DefRPr still runs.
                    if ((null != variable_styles_n68924863_var4)) {
                        DescendantIterator node_iterator_styles_FamilyNameQname_styleIdent = default(DescendantIterator);
                        XPathNavigator variable_styles_n68924863_var5 = null;
                        ElementContentIterator node_iterator_paragraphQproperties = default(ElementContentIterator);
                        XPathNavigator variable_styles_n68924863_var6 = null;
                        // The two arrays are parallel: center maps to ctr, end to r, and justify
                        // to just. Any other value, or no value, gives "l".
                        string[] alignValues = new string[] { "center", "end", "justify" };
                        string[] alignCodes = new string[] { "ctr", "r", "just" };
                        // Visits every descendant that passes the name filter, in document order,
                        // across the whole data source.
                        node_iterator_styles_FamilyNameQname_styleIdent.Create(variable_styles_n68924863_var4, x.GetNameFilter(4), false);
                        while (node_iterator_styles_FamilyNameQname_styleIdent.MoveNext()) {
                            variable_styles_n68924863_var5 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var5, node_iterator_styles_FamilyNameQname_styleIdent.Current);
                            // An algn attribute is written for each style whose name attribute
                            // equals the chosen name.
                            if ((variable_styles_n68924863_var5.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(variable_styles_n68924863_var5.Value, variable_paragraphProperties_n41317896_var4.Value))) {
                                // The attribute is started before its value is known, so exactly
                                // one WriteString must follow before WriteEndAttribute.
                                y.WriteStartAttributeLocalName("algn");
                                string alignment = null;
                                // The outer loop runs over the alignment values in array order,
                                // and each pass rescans every properties child. If one child says
                                // "center" and another says "end", "ctr" wins. If a child says
                                // "end", the first pass fails and the second pass gives "r".
                                for (int alignIndex = 0; alignment == null && alignIndex < alignValues.Length; alignIndex++) {
                                    node_iterator_paragraphQproperties.Create(node_iterator_styles_FamilyNameQname_styleIdent.Current, x.GetAtomizedName(53), x.GetAtomizedName(6));
                                    while (node_iterator_paragraphQproperties.MoveNext()) {
                                        variable_styles_n68924863_var6 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var6, node_iterator_paragraphQproperties.Current);
                                        if (variable_styles_n68924863_var6.MoveToAttribute(x.GetAtomizedName(168), x.GetAtomizedName(71)) && string.Equals(variable_styles_n68924863_var6.Value, alignValues[alignIndex])) {
                                            alignment = alignCodes[alignIndex];
                                            break;
                                        }
                                    }
                                }
                                // No match in any child writes "l".
                                y.WriteStringUnchecked((alignment ?? "l"));
                                y.WriteEndAttribute();
                            }
                            continue;
                        }
                    }
                    // WriteMasterTextLevel1DefRPr runs after any algn attribute has been written and while lvl1pPr is still
                    // open, whether or not styles.xml was available.
                    WriteMasterTextLevel1DefRPr(x, presentationClass, variable_paragraphProperties_n41317896_var4, prId);
                    // Closes lvl1pPr after WriteMasterTextLevel1DefRPr. The outer end below closes
                    // lstStyle.
                    y.WriteEndElement();
                }
                y.WriteEndElement();
            }
        }
        // End Function: style_lstStyle
        
        // Begin Function: master_spc
        private static void WriteMasterLevelSpacing(XmlQueryRuntime x, XPathNavigator presentationClass, double level, IList<XPathNavigator> masterName) {
            XmlQueryOutput y = x.Output;
            // A separate navigator copy is moved to the root, so presentationClass itself stays
            // where it is. This branch searches the document that holds presentationClass.
            XPathNavigator variable_styles_n68924863_var13 = PresentationConverter2Oox.SyncToNavigator(null, presentationClass);
            variable_styles_n68924863_var13.MoveToRoot();
            XPathNavigator variable_styles_n68924863_var16 = null;
            DescendantIterator node_iterator_styles_FamilyNameQname_styleIdent = default(DescendantIterator);
            // Visits every descendant that passes the name filter, in that document.
            node_iterator_styles_FamilyNameQname_styleIdent.Create(variable_styles_n68924863_var13, x.GetNameFilter(4), false);
            while (node_iterator_styles_FamilyNameQname_styleIdent.MoveNext()) {
                variable_styles_n68924863_var16 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var16, node_iterator_styles_FamilyNameQname_styleIdent.Current);
                // This branch always matches the "-outline1" style, whatever the level. For
                // example, master "Default" gives "Default-outline1".
                if ((variable_styles_n68924863_var16.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(variable_styles_n68924863_var16.Value, x.TextRtfConstruction(String.Concat(((1 > masterName.Count) ? "" : masterName[(1 - 1)].Value), "-outline1"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value))) {
                    // Decides whether the style holds a level-specific entry. A container must
                    // have at least level child nodes, counted from 1.
                    bool levelFound = false;
                    ElementContentIterator node_iterator_parentStyle_styleParent_present_objQclass = default(ElementContentIterator);
                    node_iterator_parentStyle_styleParent_present_objQclass.Create(node_iterator_styles_FamilyNameQname_styleIdent.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    while (!levelFound && node_iterator_parentStyle_styleParent_present_objQclass.MoveNext()) {
                        ElementContentIterator node_iterator_graphicPropertiesQclass_present_styleQnameQproperties = default(ElementContentIterator);
                        node_iterator_graphicPropertiesQclass_present_styleQnameQproperties.Create(node_iterator_parentStyle_styleParent_present_objQclass.Current, x.GetAtomizedName(132), x.GetAtomizedName(17));
                        while (!levelFound && node_iterator_graphicPropertiesQclass_present_styleQnameQproperties.MoveNext()) {
                            int positionQuery = 0;
                            ContentIterator sibling_iterator_stylepresent_objQclass_styleQname_present_objQclass = default(ContentIterator);
                            // Iterates every child node of the container in document order. The
                            // count is compared with level as a double.
                            sibling_iterator_stylepresent_objQclass_styleQname_present_objQclass.Create(node_iterator_graphicPropertiesQclass_present_styleQnameQproperties.Current);
                            while (sibling_iterator_stylepresent_objQclass_styleQname_present_objQclass.MoveNext()) {
                                positionQuery = (positionQuery + 1);
                                // For example, level 3 matches the third child node. Level 0, a
                                // negative level or a fractional level never matches, so the else
                                // branch is used instead.
                                if (XsltConvert.ToDouble(positionQuery) == level) {
                                    levelFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Once found, the same path is walked again to collect attributes from the
                    // level-th child of each container, not only the first.
                    if (levelFound) {
                        // The unit "cm" is passed to WriteLengthInEmu as a one-item atomic
                        // sequence.
                        XmlQueryItemSequence unitSequence = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
                        // From here until EndRtfConstruction, y points at a temporary fragment
                        // writer. Anything written in between, including everything WriteLengthInUnit writes,
                        // becomes that fragment rather than part of the enclosing element.
                        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out y);
                        // Starts empty and collects every matching attribute clone. It is filled
                        // while the temporary fragment writer is active, but collecting does not
                        // write anything.
                        XmlQueryNodeSequence lineSpacingAttributes = XmlQueryNodeSequence.CreateOrReuse(null);
                        XPathNavigator variable_parent_n15262151_var13 = null;
                        ElementContentIterator node_iterator_parentStyle = default(ElementContentIterator);
                        // Covers every parent-style child and every container in it, so several
                        // containers with a level-th child can each add attributes.
                        node_iterator_parentStyle.Create(node_iterator_styles_FamilyNameQname_styleIdent.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                        while (node_iterator_parentStyle.MoveNext()) {
                            ElementContentIterator node_iterator_graphicProperties = default(ElementContentIterator);
                            node_iterator_graphicProperties.Create(node_iterator_parentStyle.Current, x.GetAtomizedName(132), x.GetAtomizedName(17));
                            while (node_iterator_graphicProperties.MoveNext()) {
                                int levelPosition = 0;
                                ContentIterator node_iterator_levelContent = default(ContentIterator);
                                node_iterator_levelContent.Create(node_iterator_graphicProperties.Current);
                                while (node_iterator_levelContent.MoveNext()) {
                                    levelPosition = (levelPosition + 1);
                                    // Only the child at the requested position contributes
                                    // line-spacing attributes. Its siblings are skipped.
                                    if (XsltConvert.ToDouble(levelPosition) == level) {
                                        ElementContentIterator node_iterator_graphicProperties_present_paragraphQproperties_linespacing = default(ElementContentIterator);
                                        node_iterator_graphicProperties_present_paragraphQproperties_linespacing.Create(node_iterator_levelContent.Current, x.GetAtomizedName(178), x.GetAtomizedName(6));
                                        while (node_iterator_graphicProperties_present_paragraphQproperties_linespacing.MoveNext()) {
                                            variable_parent_n15262151_var13 = PresentationConverter2Oox.SyncToNavigator(variable_parent_n15262151_var13, node_iterator_graphicProperties_present_paragraphQproperties_linespacing.Current);
                                            // Line-spacing children that lack the attribute add
                                            // nothing to the sequence.
                                            if (variable_parent_n15262151_var13.MoveToAttribute(x.GetAtomizedName(179), x.GetAtomizedName(17))) {
                                                lineSpacingAttributes.AddClone(variable_parent_n15262151_var13);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // WriteLengthInUnit must run before the fragment is closed so that its output is
                        // captured. An empty lineSpacingAttributes sequence is still passed, so WriteLengthInUnit
                        // and WriteLengthInEmu run even when no line-spacing attribute was found.
                        WriteLengthInUnit(x, "", lineSpacingAttributes);
                        // Arguments are evaluated left to right, so EndRtfConstruction hands y
                        // back to the outer writer before WriteLengthInEmu runs. WriteLengthInEmu therefore writes to the real
                        // output, and it receives the unit "cm" and the fragment that WriteLengthInUnit built.
                        WriteLengthInEmu(x, unitSequence, XmlQueryNodeSequence.CreateOrReuse(null, x.EndRtfConstruction(out y)));
                    } else {
                        // No level entry was found, so the per-level outline style in styles.xml
                        // is used instead. A null data source writes nothing.
                        XPathNavigator variable_styles_n68924863_var1 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                        if ((null != variable_styles_n68924863_var1)) {
                            DescendantIterator node_iterator_styles_outlineStyle = default(DescendantIterator);
                            XPathNavigator variable_styles_n68924863_var2 = null;
                            node_iterator_styles_outlineStyle.Create(variable_styles_n68924863_var1, x.GetNameFilter(4), false);
                            while (node_iterator_styles_outlineStyle.MoveNext()) {
                                variable_styles_n68924863_var2 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var2, node_iterator_styles_outlineStyle.Current);
                                // XsltConvert.ToString turns a whole double into digits without a
                                // decimal part, so level 2 with master "Default" gives
                                // "Default-outline2".
                                if ((variable_styles_n68924863_var2.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(variable_styles_n68924863_var2.Value, x.TextRtfConstruction(String.Concat(((1 > masterName.Count) ? "" : masterName[(1 - 1)].Value), "-outline", XsltConvert.ToString(level)), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value))) {
                                    // Each matching style gets its own unit sequence and its own
                                    // fragment.
                                    XmlQueryItemSequence unitSequence = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
                                    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out y);
                                    XmlQueryNodeSequence lineSpacingAttributes = XmlQueryNodeSequence.CreateOrReuse(null);
                                    XPathNavigator variable_styles_n68924863_var3 = null;
                                    ElementContentIterator node_iterator_paragraphQproperties = default(ElementContentIterator);
                                    // Collects the attribute from the style's paragraph-properties
                                    // children. If none have it, the sequence stays empty and is
                                    // still passed on.
                                    node_iterator_paragraphQproperties.Create(node_iterator_styles_outlineStyle.Current, x.GetAtomizedName(53), x.GetAtomizedName(6));
                                    while (node_iterator_paragraphQproperties.MoveNext()) {
                                        variable_styles_n68924863_var3 = PresentationConverter2Oox.SyncToNavigator(variable_styles_n68924863_var3, node_iterator_paragraphQproperties.Current);
                                        if (variable_styles_n68924863_var3.MoveToAttribute(x.GetAtomizedName(149), x.GetAtomizedName(71))) {
                                            lineSpacingAttributes.AddClone(variable_styles_n68924863_var3);
                                        }
                                    }
                                    // Same capture pattern as the first branch: WriteLengthInUnit writes into the
                                    // fragment, and closing it restores y before WriteLengthInEmu writes to the
                                    // real output.
                                    WriteLengthInUnit(x, "", lineSpacingAttributes);
                                    WriteLengthInEmu(x, unitSequence, XmlQueryNodeSequence.CreateOrReuse(null, x.EndRtfConstruction(out y)));
                                }
                            }
                        }
                    }
                }
            }
        }
        // End Function: master_spc
    }

#pragma warning restore 1591
