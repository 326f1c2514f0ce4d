/*
 * Writes the header and footer parts of a WordprocessingML package, and a relationships part for
 * each, through an XmlQueryRuntime output. WriteHeaderFooterParts reads the styles.xml data source
 * and gathers its master page elements. It merges two kinds of child into one header sequence and
 * two into one footer sequence, in document order, with MergeInDocumentOrder. For each header or
 * footer it opens a zip entry, writes the part through WriteHeader or WriteFooter, and closes the
 * entry. It then does the same for a .rels entry filled by WriteHeaderFooterRelationships, which
 * uses SelectFromSamePage to narrow hyperlinks and linked images to the matching page and element.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

static public partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes an empty w:evenAndOddHeaders element that carries only namespace declarations, with
    /// no attributes or content.
    /// </summary>
    private static void WriteEvenAndOddHeaders(XmlQueryRuntime runtime)
    {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "evenAndOddHeaders", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteEndElement();
    }

    /// <summary>
    /// Emits a w:fldSimple whose instruction is PAGE; the spaces around the keyword go into w:instr
    /// unchanged.
    /// </summary>
    private static void WritePageNumberField(XmlQueryRuntime runtime, XPathNavigator context)
    {
        WriteSimpleField(runtime, context, " PAGE ");
    }

    /// <summary>
    /// Same as WritePageNumberField, but with the NUMPAGES instruction.
    /// </summary>
    private static void WritePageCountField(XmlQueryRuntime runtime, XPathNavigator context)
    {
        WriteSimpleField(runtime, context, " NUMPAGES ");
    }

    /// <summary>
    /// Writes a w:fldSimple element with the given instruction. It then passes each content node of
    /// context to ApplyRunTemplates, so any existing text becomes the field's content.
    /// </summary>
    private static void WriteSimpleField(XmlQueryRuntime runtime, XPathNavigator context, string instruction)
    {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        // Attributes must reach the output before any child content, so w:instr is written ahead
        // of the content loop.
        output.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(instruction);
        output.WriteEndAttributeUnchecked();
        // When context has no content, the field holds only its instruction.
        ContentIterator content = default(ContentIterator);
        content.Create(context);
        while (content.MoveNext())
        {
            ApplyRunTemplates(runtime, content.Current);
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Builds the Relationships document for one header or footer element. pageName comes from the
    /// nearest ancestor matched by the runtime name filter that has the looked-up attribute. If
    /// there is no such ancestor or attribute, pageName stays null, and SelectFromSamePage then
    /// keeps no hyperlinks or linked images.
    /// </summary>
    private static void WriteHeaderFooterRelationships(XmlQueryRuntime runtime, XPathNavigator node)
    {
        XmlQueryOutput output = runtime.Output;

        string pageName = null;
        AncestorIterator pages = default(AncestorIterator);
        // AncestorIterator yields the nearest ancestor first, so a single MoveNext takes the
        // closest match.
        pages.Create(node, runtime.GetNameFilter(3), false);
        if (pages.MoveNext())
        {
            // The clone lets the code move to the attribute without repositioning the iterator's
            // own navigator.
            XPathNavigator nameAttribute = pages.Current.Clone();
            if (nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
            {
                pageName = nameAttribute.Value;
            }
        }

        // The root uses the package relationships namespace as its default namespace, with an
        // empty prefix.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        WriteDocumentNamespaces(output);
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl");
        // Without the styles.xml data source, the Relationships element is still written, only
        // empty.
        if (styles != null)
        {
            string nodeName = node.Name;

            // Relationships are written in a fixed order: hyperlinks, then OLE images, then linked
            // images.
            WriteHyperlinkRelationships(runtime, SelectFromSamePage(runtime, ListHyperlinks(runtime, styles, ""), pageName, nodeName));

            // Both lists are filled by walking every root and master-styles element of styles.xml
            // and collecting the descendants matched by two separate name filters.
            List<XPathNavigator> firstNodes = new List<XPathNavigator>();
            List<XPathNavigator> secondNodes = new List<XPathNavigator>();
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(styles, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (roots.MoveNext())
            {
                ElementContentIterator masterStyles = default(ElementContentIterator);
                masterStyles.Create(roots.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext())
                {
                    DescendantIterator descendants = default(DescendantIterator);
                    descendants.Create(masterStyles.Current, runtime.GetNameFilter(38), false);
                    while (descendants.MoveNext())
                    {
                        // A clone is needed because the iterator repositions its Current navigator
                        // as it advances, so storing Current directly would leave every entry on
                        // the last node.
                        firstNodes.Add(descendants.Current.Clone());
                    }

                    // The iterator is reset so that the second filter starts again from the same
                    // master-styles element.
                    descendants = default(DescendantIterator);
                    descendants.Create(masterStyles.Current, runtime.GetNameFilter(39), false);
                    while (descendants.MoveNext())
                    {
                        secondNodes.Add(descendants.Current.Clone());
                    }
                }
            }
            // Unlike hyperlinks and linked images, OLE images are not narrowed to the current page
            // or element.
            WriteOleImageRelationships(runtime, MergeInDocumentOrder(runtime, firstNodes, secondNodes));

            WriteImageRelationships(runtime, SelectFromSamePage(runtime, ListLinkedImages(runtime, styles, ""), pageName, nodeName));
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Keeps a candidate only if it lies under an ancestor whose attribute equals pageName and also
    /// under an element whose qualified Name equals nodeName. Name includes the prefix. Each
    /// candidate is added at most once, in input order. For example, with pageName "Standard", a
    /// hyperlink under a page named "Standard" inside the header's element is kept, and one under
    /// another page is skipped.
    /// </summary>
    private static XmlQueryNodeSequence SelectFromSamePage(XmlQueryRuntime runtime, IList<XPathNavigator> candidates, string pageName, string nodeName)
    {
        XmlQueryNodeSequence matches = new XmlQueryNodeSequence();
        for (int i = 0; i < candidates.Count; i++)
        {
            XPathNavigator candidate = candidates[i];

            bool onSamePage = false;
            AncestorDocOrderIterator pages = default(AncestorDocOrderIterator);
            pages.Create(candidate, runtime.GetNameFilter(3), false);
            // The loop stops at the first matching ancestor. Ancestors without the attribute count
            // as non-matches.
            while (!onSamePage && pages.MoveNext())
            {
                XPathNavigator nameAttribute = pages.Current.Clone();
                onSamePage = nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))
                    && string.Equals(nameAttribute.Value, pageName);
            }
            if (!onSamePage)
            {
                continue;
            }

            AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
            ancestors.Create(candidate, runtime.GetTypeFilter(XPathNodeType.Element), false);
            while (ancestors.MoveNext())
            {
                if (string.Equals(ancestors.Current.Name, nodeName))
                {
                    // The break stops the same candidate from being added again when several
                    // ancestors share the name.
                    matches.AddClone(candidate);
                    break;
                }
            }
        }
        return matches;
    }

    /// <summary>
    /// Returns the union of two node lists in document order with duplicates removed. UnionIterator
    /// drives the merge by requesting the next left or right node, and passing null tells it that
    /// side is exhausted. Each list must already be in document order.
    /// </summary>
    private static XmlQueryNodeSequence MergeInDocumentOrder(XmlQueryRuntime runtime, IList<XPathNavigator> first, IList<XPathNavigator> second)
    {
        XmlQueryNodeSequence merged = new XmlQueryNodeSequence();
        UnionIterator union = default(UnionIterator);
        union.Create(runtime);
        int firstIndex = 0;
        int secondIndex = 0;
        // The first left node is supplied up front; an empty first list starts with null.
        XPathNavigator input = firstIndex < first.Count ? first[firstIndex++] : null;
        SetIteratorResult result;
        while ((result = union.MoveNext(input)) != SetIteratorResult.NoMoreNodes)
        {
            switch (result)
            {
                case SetIteratorResult.NeedLeftNode:
                    input = firstIndex < first.Count ? first[firstIndex++] : null;
                    break;
                // Both results ask for the next node of the second list.
                case SetIteratorResult.InitRightIterator:
                case SetIteratorResult.NeedRightNode:
                    input = secondIndex < second.Count ? second[secondIndex++] : null;
                    break;
                // Any other result means a node is ready. It is cloned into the result, and no new
                // input is offered on the next call.
                default:
                    merged.AddClone(union.Current);
                    input = null;
                    break;
            }
        }
        return merged;
    }

    /// <summary>
    /// For each parent in turn, collects its element children with the given local name. The result
    /// keeps parent order, then child order within each parent.
    /// </summary>
    private static List<XPathNavigator> CollectChildren(XmlQueryRuntime runtime, IList<XPathNavigator> parents, int localNameIndex)
    {
        List<XPathNavigator> children = new List<XPathNavigator>();
        for (int i = 0; i < parents.Count; i++)
        {
            ElementContentIterator elements = default(ElementContentIterator);
            elements.Create(parents[i], runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(8));
            while (elements.MoveNext())
            {
                children.Add(elements.Current.Clone());
            }
        }
        return children;
    }

    /// <summary>
    /// Declares the shared prefixes on the element just started, so it must run before any
    /// attribute or content is written to that element.
    /// </summary>
    private static void WriteDocumentNamespaces(XmlQueryOutput output)
    {
        output.WriteNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
    }

    /// <summary>
    /// Leaves the entry element open; the caller writes the part's content and then calls
    /// WriteEndElement.
    /// </summary>
    private static void WriteStartZipEntry(XmlQueryOutput output, string target)
    {
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteDocumentNamespaces(output);
        output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStringUnchecked(target);
        output.WriteEndAttributeUnchecked();
    }

    /// <summary>
    /// If styles.xml is unavailable, masterPages stays empty and no header or footer parts are
    /// written.
    /// </summary>
    private static void WriteHeaderFooterParts(XmlQueryRuntime runtime)
    {
        XmlQueryOutput output = runtime.Output;

        List<XPathNavigator> masterPages = new List<XPathNavigator>();
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl");
        if (styles != null)
        {
            ElementContentIterator roots = default(ElementContentIterator);
            roots.Create(styles, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (roots.MoveNext())
            {
                ElementContentIterator masterStyles = default(ElementContentIterator);
                masterStyles.Create(roots.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (masterStyles.MoveNext())
                {
                    ElementContentIterator pages = default(ElementContentIterator);
                    pages.Create(masterStyles.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                    while (pages.MoveNext())
                    {
                        masterPages.Add(pages.Current.Clone());
                    }
                }
            }
        }

        // Numbering follows document order across all master pages, not the order of the two kinds
        // of child.
        XmlQueryNodeSequence headers = MergeInDocumentOrder(runtime, CollectChildren(runtime, masterPages, 81), CollectChildren(runtime, masterPages, 82));
        for (int i = 0; i < headers.Count; i++)
        {
            // The 1-based index goes through the XSLT number-to-string conversion, so i = 0 gives
            // "1", producing word/header1.xml and word/_rels/header1.xml.rels.
            string number = XsltConvert.ToString(XsltConvert.ToDouble(i + 1));
            WriteStartZipEntry(output, string.Concat("word/header", number, ".xml"));
            WriteHeader(runtime, headers[i]);
            output.WriteEndElement();
            WriteStartZipEntry(output, string.Concat("word/_rels/header", number, ".xml.rels"));
            // The relationships entry takes the same number as its part.
            WriteHeaderFooterRelationships(runtime, headers[i]);
            output.WriteEndElement();
        }

        // Footers are numbered from 1 independently of headers, so header1 and footer1 can both
        // exist.
        XmlQueryNodeSequence footers = MergeInDocumentOrder(runtime, CollectChildren(runtime, masterPages, 83), CollectChildren(runtime, masterPages, 84));
        for (int i = 0; i < footers.Count; i++)
        {
            string number = XsltConvert.ToString(XsltConvert.ToDouble(i + 1));
            WriteStartZipEntry(output, string.Concat("word/footer", number, ".xml"));
            WriteFooter(runtime, footers[i]);
            output.WriteEndElement();
            WriteStartZipEntry(output, string.Concat("word/_rels/footer", number, ".xml.rels"));
            WriteHeaderFooterRelationships(runtime, footers[i]);
            output.WriteEndElement();
        }
    }
}
