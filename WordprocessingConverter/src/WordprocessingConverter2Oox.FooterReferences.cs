public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes the w:footerReference elements for one master page to the runtime output, and nothing
    /// else. The layout depends on two things. The first is whether masterPage carries the
    /// attribute named by atomized name 112. The second is which master pages in styles.xml have a
    /// name attribute (atomized name 13) equal to that value. Every r:id written is a generate-id
    /// value taken from a footer-like child element, so ids follow the node identities in the
    /// source documents. evenElementFound only decides whether extra "even" references are written.
    /// </summary>
    private static void WriteFooterReferences(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, bool evenElementFound, System.Xml.XPath.XPathNavigator masterPage)
    {
        // These iterators are declared once and reused, because each Create call restarts the
        // iteration from a new context node. nodeChildren in particular serves several separate
        // lookups below.
        System.Xml.Xsl.Runtime.ElementContentIterator footers = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator leftFooters = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator nodeChildren = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator documentStyles = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator masterStyles = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator masterPages = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        // nextPages holds the master pages that masterPage points to through its 112 attribute.
        // afterNextPages holds the pages that those pages point to in turn. Both start as default
        // and are allocated by CreateOrReuse before use.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextPages = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence afterNextPages = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator pageName = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator nextStyleName = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator currentNextStyle = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Looks only at direct children of masterPage matching atomized names 83/8. If there is no
        // such child, the method writes nothing at all, since every branch below needs footerId.
        footers.Create(masterPage, runtime.GetAtomizedName(83), runtime.GetAtomizedName(8));
        if (!footers.MoveNext())
        {
            return;
        }
        // generate-id returns the same string for the same node every time within one
        // transformation. The r:id values written here therefore stay stable for each footer
        // element.
        string footerId = runtime.GenerateId(footers.Current);

        nextPages = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nextPages);
        // styles.xml is resolved through the external context and may come back null. In that case
        // the scan is skipped and nextPages stays empty.
        System.Xml.XPath.XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl");
        if (stylesDocument != null)
        {
            // Walks the element path down through atomized names 5, 6 and 7, from the styles
            // document root to the individual master page elements, one nested level per iterator.
            documentStyles.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (documentStyles.MoveNext())
            {
                masterStyles.Create(documentStyles.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext())
                {
                    masterPages.Create(masterStyles.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                    while (masterPages.MoveNext())
                    {
                        pageName = SyncToNavigator(pageName, masterPages.Current);
                        // A master page without the name attribute is never a match, even if
                        // masterPage's 112 attribute is present.
                        if (pageName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
                        {
                            nextStyleName = SyncToNavigator(nextStyleName, masterPage);
                            // When masterPage has no 112 attribute this check fails for every
                            // candidate. That guarantees nextPages is empty whenever control
                            // reaches the no-chain branch below.
                            if (nextStyleName.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(8)))
                            {
                                if (string.Equals(pageName.Value, nextStyleName.Value))
                                {
                                    // Every master page whose name equals the target is added, so
                                    // nextPages can hold several nodes if names repeat. AddClone
                                    // keeps a copy, so later MoveNext calls on masterPages do not
                                    // disturb the stored node.
                                    nextPages.AddClone(masterPages.Current);
                                }
                            }
                        }
                    }
                }
            }
        }

        // This check splits the method into two outcomes. Without a 112 attribute, masterPage
        // stands alone and gets default/even references. With it, masterPage gets a "first"
        // reference and its linked pages supply the rest.
        currentNextStyle = SyncToNavigator(currentNextStyle, masterPage);
        if (!currentNextStyle.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(8)))
        {
            // Looks for a second child kind (atomized names 84/8) on masterPage itself. If one is
            // present, it replaces the main footer for even pages.
            leftFooters.Create(masterPage, runtime.GetAtomizedName(84), runtime.GetAtomizedName(8));
            if (leftFooters.MoveNext())
            {
                string leftFooterId = runtime.GenerateId(leftFooters.Current);
                // Each footerReference repeats the same namespace declarations. Only w:type and
                // r:id differ between the blocks, so a change to one block usually has to be
                // copied to every other.
                output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("default");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(footerId);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // Even-page reference pointing at the left footer's id. It is written whether or
                // not evenElementFound is set, because the master page supplies its own even
                // footer.
                output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("even");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(leftFooterId);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            else
            {
                // No left footer, so the default reference uses footerId.
                output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("default");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(footerId);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // Without a separate even footer, an even reference is written only when the
                // caller reports an even element. It reuses footerId, so even and odd pages show
                // the same footer.
                if (evenElementFound)
                {
                    output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                    output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("even");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteStringUnchecked(footerId);
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
            // Returns here so the first-page logic below never runs for a master page without a
            // 112 attribute.
            return;
        }

        // Stops at the first linked page that has a matching child. Example: nextPages = [A
        // without one, B with one] sets nextHasFooter at i = 1 and the loop ends. An empty
        // nextPages leaves it false.
        bool nextHasFooter = false;
        for (int i = 0; i < nextPages.Count && !nextHasFooter; i++)
        {
            nodeChildren.Create(nextPages[i], runtime.GetAtomizedName(83), runtime.GetAtomizedName(8));
            nextHasFooter = nodeChildren.MoveNext();
        }
        // With a 112 attribute, masterPage's own footer always becomes the first-page footer, even
        // when no linked page exists or has a footer.
        output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("first");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStringUnchecked(footerId);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // If no linked page has a footer, the first-page reference is the only output.
        if (!nextHasFooter)
        {
            return;
        }

        // Second scan of styles.xml, one step further along the chain. It collects master pages
        // whose name matches the 112 value of any page already in nextPages.
        afterNextPages = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(afterNextPages);
        stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl");
        if (stylesDocument != null)
        {
            documentStyles.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (documentStyles.MoveNext())
            {
                masterStyles.Create(documentStyles.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext())
                {
                    masterPages.Create(masterStyles.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                    while (masterPages.MoveNext())
                    {
                        pageName = SyncToNavigator(pageName, masterPages.Current);
                        if (pageName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
                        {
                            for (int i = 0; i < nextPages.Count; i++)
                            {
                                nextStyleName = SyncToNavigator(nextStyleName, nextPages[i]);
                                // The break stops after the first matching entry in nextPages.
                                // Each master page is therefore added to afterNextPages at most
                                // once per visit, even if several pages in nextPages point to it.
                                if (nextStyleName.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(8)) && string.Equals(pageName.Value, nextStyleName.Value))
                                {
                                    afterNextPages.AddClone(masterPages.Current);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        // This search uses the same children test as the nextHasFooter loop. Since that loop found
        // a match, this search also finds one, so the empty-string start value is never written
        // out.
        string nextFooterId = string.Empty;
        for (int i = 0; i < nextPages.Count; i++)
        {
            nodeChildren.Create(nextPages[i], runtime.GetAtomizedName(83), runtime.GetAtomizedName(8));
            if (nodeChildren.MoveNext())
            {
                nextFooterId = runtime.GenerateId(nodeChildren.Current);
                break;
            }
        }

        // null, not empty, marks "no footer found on any after-next page". The check below relies
        // on this to choose between the two remaining layouts.
        string afterNextFooterId = null;
        for (int i = 0; i < afterNextPages.Count; i++)
        {
            // Takes the first after-next page, in document order of the scan, that has a matching
            // child. Any later pages are ignored.
            nodeChildren.Create(afterNextPages[i], runtime.GetAtomizedName(83), runtime.GetAtomizedName(8));
            if (nodeChildren.MoveNext())
            {
                afterNextFooterId = runtime.GenerateId(nodeChildren.Current);
                break;
            }
        }

        // Chain ends after one step. The next page's footer becomes the default for every page
        // after the first.
        if (afterNextFooterId == null)
        {
            output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("default");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStringUnchecked(nextFooterId);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            if (evenElementFound)
            {
                // Starts from nextFooterId and switches to the first linked page's 84 child if one
                // exists. Example: if page B has both children, even uses B's 84 child; if it has
                // only the 83 child, even repeats nextFooterId.
                string evenFooterId = nextFooterId;
                for (int i = 0; i < nextPages.Count; i++)
                {
                    nodeChildren.Create(nextPages[i], runtime.GetAtomizedName(84), runtime.GetAtomizedName(8));
                    if (nodeChildren.MoveNext())
                    {
                        evenFooterId = runtime.GenerateId(nodeChildren.Current);
                        break;
                    }
                }
                output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("even");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(evenFooterId);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            // Returns here so the two-step layout below is written only when an after-next footer
            // exists.
            return;
        }

        // Two-step chain. Take page P pointing to Q, and Q pointing to R. First is P's footer
        // (already written), even is Q's footer, and default is R's footer. evenElementFound is
        // not consulted on this path.
        output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("even");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStringUnchecked(nextFooterId);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // The default reference uses the footer found on the after-next page. That value was
        // established as non-null by the check above.
        output.WriteStartElement("w", "footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("default");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStringUnchecked(afterNextFooterId);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
