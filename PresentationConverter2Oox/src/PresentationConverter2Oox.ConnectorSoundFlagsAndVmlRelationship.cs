public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Does anything only when ShapeType is exactly "CONNECTOR". Four child-element groups of y are
    /// searched in turn, and the output order follows that order. Each child whose nested
    /// descendants carry a matching attribute writes one "1", so several matching children give
    /// "11", "111" and so on.
    /// </summary>
    private static void WritePageConnectorDuplicateSoundFlags(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> FilePath, string ShapePosition, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Page, string ShapeType, string isCalledFromGroup) {
        System.Xml.Xsl.Runtime.ElementContentIterator iterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator1 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator3 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator v = null;
        System.Xml.Xsl.Runtime.ElementContentIterator iterator4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator6 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator7 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator v2 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator iterator8 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator9 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator10 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator11 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator v3 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator iterator12 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator13 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator14 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator15 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator v4 = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        if (string.Equals(ShapeType, "CONNECTOR")) {
            iterator.Create(y, x.GetAtomizedName(31), x.GetAtomizedName(9));
            while (iterator.MoveNext()) {
                // Once set, the flag stops all three inner loops, so each child of y writes at
                // most one "1".
                bool found = false;
                iterator1.Create(iterator.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!found && iterator1.MoveNext()) {
                    iterator2.Create(iterator1.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!found && iterator2.MoveNext()) {
                        iterator3.Create(iterator2.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!found && iterator3.MoveNext()) {
                            // The iterator's current node is never moved directly. MoveToAttribute
                            // acts on a repositioned or cloned navigator, so the iterator keeps
                            // its place.
                            v = SyncToNavigator(v, iterator3.Current);
                            if (v.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string str = v.Value;
                                int j = -1;
                                j++;
                                // j is always 0 here, so only the first FilePath item is compared.
                                // An empty FilePath compares against "", which Contains accepts
                                // for any string, so any child holding this attribute then
                                // matches.
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(str, ((j >= FilePath.Count) ? "" : FilePath[j].Value))) {
                                    found = true;
                                }
                            }
                        }
                    }
                }
                if (found) {
                    output.WriteStringUnchecked("1");
                }
            }
            // This repeats the first search for a second child name; the nested path, attribute
            // and "1" output are unchanged.
            iterator4.Create(y, x.GetAtomizedName(216), x.GetAtomizedName(9));
            while (iterator4.MoveNext()) {
                bool found2 = false;
                iterator5.Create(iterator4.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!found2 && iterator5.MoveNext()) {
                    iterator6.Create(iterator5.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!found2 && iterator6.MoveNext()) {
                        iterator7.Create(iterator6.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!found2 && iterator7.MoveNext()) {
                            v2 = SyncToNavigator(v2, iterator7.Current);
                            if (v2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string str2 = v2.Value;
                                int k = -1;
                                k++;
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(str2, ((k >= FilePath.Count) ? "" : FilePath[k].Value))) {
                                    found2 = true;
                                }
                            }
                        }
                    }
                }
                if (found2) {
                    output.WriteStringUnchecked("1");
                }
            }
            // This repeats the search for a third child name with the same rules.
            iterator8.Create(y, x.GetAtomizedName(218), x.GetAtomizedName(9));
            while (iterator8.MoveNext()) {
                bool found3 = false;
                iterator9.Create(iterator8.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!found3 && iterator9.MoveNext()) {
                    iterator10.Create(iterator9.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!found3 && iterator10.MoveNext()) {
                        iterator11.Create(iterator10.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!found3 && iterator11.MoveNext()) {
                            v3 = SyncToNavigator(v3, iterator11.Current);
                            if (v3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string str3 = v3.Value;
                                int l = -1;
                                l++;
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(str3, ((l >= FilePath.Count) ? "" : FilePath[l].Value))) {
                                    found3 = true;
                                }
                            }
                        }
                    }
                }
                if (found3) {
                    output.WriteStringUnchecked("1");
                }
            }
            // This repeats the search for a fourth child name with the same rules.
            iterator12.Create(y, x.GetAtomizedName(189), x.GetAtomizedName(9));
            while (iterator12.MoveNext()) {
                bool found4 = false;
                iterator13.Create(iterator12.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!found4 && iterator13.MoveNext()) {
                    iterator14.Create(iterator13.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!found4 && iterator14.MoveNext()) {
                        iterator15.Create(iterator14.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!found4 && iterator15.MoveNext()) {
                            v4 = SyncToNavigator(v4, iterator15.Current);
                            if (v4.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string str4 = v4.Value;
                                int m = -1;
                                m++;
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(str4, ((m >= FilePath.Count) ? "" : FilePath[m].Value))) {
                                    found4 = true;
                                }
                            }
                        }
                    }
                }
                if (found4) {
                    output.WriteStringUnchecked("1");
                }
            }
        }
    }

    /// <summary>
    /// Emits a vmlDrawing Relationship only when y has a descendant of either filtered kind and all
    /// three content.xml probes fail. WriteSlideContentRelationships then runs in every case.
    /// </summary>
    private static void WriteVmlDrawingRelationship(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator dpName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> slideNo, System.Xml.XPath.XPathNavigator slMasterName, System.Xml.XPath.XPathNavigator slMasterLink, System.Xml.XPath.XPathNavigator layoutTemplate, System.Xml.XPath.XPathNavigator layoutNo, System.Xml.XPath.XPathNavigator styleName) {
        System.Xml.Xsl.Runtime.DescendantIterator iterator1 = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.DescendantIterator iterator2 = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.ContentIterator iterator3 = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.XPath.XPathNavigator v = null;
        System.Xml.Xsl.Runtime.ElementContentIterator iterator4 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator5 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator6 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator7 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator8 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator iterator9 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ContentIterator iterator10 = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.XPath.XPathNavigator v2 = null;
        System.Xml.Xsl.Runtime.ContentIterator iterator11 = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.Xsl.Runtime.ContentIterator iterator12 = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.XPath.XPathNavigator v3 = null;
        System.Xml.Xsl.Runtime.ContentIterator iterator13 = default(System.Xml.Xsl.Runtime.ContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        // A false orSelf flag makes the descendant search exclude y itself.
        iterator1.Create(y, x.GetNameFilter(33), false);
        bool matches = iterator1.MoveNext();
        if (!matches) {
            // The second filter is tried only when the first finds nothing.
            iterator2.Create(y, x.GetNameFilter(34), false);
            matches = iterator2.MoveNext();
        }
        if (matches) {
            bool exists = false;
            System.Xml.Xsl.Runtime.XmlQueryContext externalContext = x.ExternalContext;
            int num = 0;
            string str = "";
            // Only the first content child of y is read. If it lacks the attribute, the next pass
            // breaks, str stays "", and the path becomes "/content.xml".
            iterator3.Create(y);
            while (iterator3.MoveNext()) {
                if (++num > 1) {
                    break;
                }
                if (num == 1) {
                    v = SyncToNavigator(v, iterator3.Current);
                    if (v.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                        str = v.Value;
                        break;
                    }
                }
            }
            // SubstringAfter drops the leading "./": "./obj1" gives "obj1/content.xml". A null
            // document counts as no match, and the next probe runs.
            System.Xml.XPath.XPathNavigator dataSource = externalContext.GetDataSource(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(str, "./") + "/content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
            if (dataSource != null) {
                iterator4.Create(dataSource, x.GetAtomizedName(139), x.GetAtomizedName(1));
                // Every level checks exists, so the whole five-level walk stops at the first
                // innermost element found.
                while (!exists && iterator4.MoveNext()) {
                    iterator5.Create(iterator4.Current, x.GetAtomizedName(49), x.GetAtomizedName(1));
                    while (!exists && iterator5.MoveNext()) {
                        iterator6.Create(iterator5.Current, x.GetAtomizedName(188), x.GetAtomizedName(1));
                        while (!exists && iterator6.MoveNext()) {
                            iterator7.Create(iterator6.Current, x.GetAtomizedName(177), x.GetAtomizedName(9));
                            while (!exists && iterator7.MoveNext()) {
                                iterator8.Create(iterator7.Current, x.GetAtomizedName(189), x.GetAtomizedName(9));
                                while (!exists && iterator8.MoveNext()) {
                                    iterator9.Create(iterator8.Current, x.GetAtomizedName(118), x.GetAtomizedName(9));
                                    // A single element of this name under any element on this path
                                    // is enough to suppress the Relationship.
                                    exists = iterator9.MoveNext();
                                }
                            }
                        }
                    }
                }
            }
            // The second probe rereads the same first-child attribute and path. It succeeds when
            // that document loads and its root has any content node, whatever that node is.
            if (!exists) {
                System.Xml.Xsl.Runtime.XmlQueryContext queryRtm = x.ExternalContext;
                // The same first-child rule as above applies: a missing attribute leaves str2
                // empty.
                int num2 = 0;
                string str2 = "";
                iterator10.Create(y);
                while (iterator10.MoveNext()) {
                    if (++num2 > 1) {
                        break;
                    }
                    if (num2 == 1) {
                        v2 = SyncToNavigator(v2, iterator10.Current);
                        if (v2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                            str2 = v2.Value;
                            break;
                        }
                    }
                }
                System.Xml.XPath.XPathNavigator navigator5 = queryRtm.GetDataSource(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(str2, "./") + "/content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                if (navigator5 != null) {
                    iterator11.Create(navigator5);
                    exists = iterator11.MoveNext();
                }
            }
            // The third probe builds the path differently, so it can hit a document the first two
            // did not.
            if (!exists) {
                System.Xml.Xsl.Runtime.XmlQueryContext context = x.ExternalContext;
                int num3 = 0;
                string str3 = "";
                iterator12.Create(y);
                while (iterator12.MoveNext()) {
                    if (++num3 > 1) {
                        break;
                    }
                    // Only the first content child is read, as in the earlier probes.
                    if (num3 == 1) {
                        v3 = SyncToNavigator(v3, iterator12.Current);
                        if (v3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                            str3 = v3.Value;
                            break;
                        }
                    }
                }
                // Translate removes every "/" rather than only a leading "./": "./obj1" gives
                // ".obj1/content.xml", and "a/b" gives "ab/content.xml".
                System.Xml.XPath.XPathNavigator navigator7 = context.GetDataSource(System.Xml.Xsl.Runtime.XsltFunctions.Translate(str3, "/", "") + "/content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                if (navigator7 != null) {
                    iterator13.Create(navigator7);
                    exists = iterator13.MoveNext();
                }
            }
            // The Relationship is written only when no probe matched. Any single success leaves
            // only the slide content relationships below.
            if (!exists) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
                output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
                output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked("vmldrawing");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                // XsltConvert turns slideNo into a string, so a value of 3 gives
                // "../drawings/vmlDrawing3.vml".
                output.WriteStringUnchecked("../drawings/vmlDrawing" + System.Xml.Xsl.Runtime.XsltConvert.ToString(slideNo) + ".vml");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
        // This runs whether or not a descendant matched or a Relationship was written, so its
        // output always follows any vmlDrawing entry.
        WriteSlideContentRelationships(x, y, styleName, layoutNo, layoutTemplate, slMasterLink, slMasterName, slideNo, dpName);
    }
}
