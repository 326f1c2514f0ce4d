#pragma warning disable 1591

using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{

    /// <summary>
    /// Writes an a:hlinkClick for a list item. Its attributes depend on which kind of link target
    /// is found in the nested children of y: a slide jump, an external address, or a relative or
    /// colon-bearing path.
    /// </summary>
    private static void WriteListItemSpanHyperlinkClick(XmlQueryRuntime x, XPathNavigator y, XPathNavigator rootNode, string FrameCount, double listItemCount, XPathNavigator bulletLevel)
    {
        XmlQueryOutput output = x.Output;
        ElementContentIterator iter = default(ElementContentIterator);
        ElementContentIterator iter0 = default(ElementContentIterator);
        XPathNavigator element = null;
        StringConcat sc = default(StringConcat);
        bool found = false;
        // This is a presence check only. The outer loop stops at the first child of y that has a
        // matching child of its own, and no attribute value is examined yet.
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            found = iter0.MoveNext();
        }

        // Without at least one nested child nothing is written, so no empty hlinkClick element
        // appears in the output.
        if (!found)
        {
            return;
        }

        // Once this element is opened, it is always closed at the end, even when no attribute
        // search matches. In that case the hlinkClick carries only its namespace declarations.
        output.WriteStartElement("a", "hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // These declarations put every prefix in scope on the element. The unchecked writers skip
        // the output's validity checks, so prefixes and URIs must be correct exactly as written.
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        // The empty prefix sets the default namespace. The element itself uses the a prefix, so
        // this affects only unprefixed names inside it.
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");

        // Each search restarts from the first child of y and stops at the first attribute that
        // matches. The three checks are therefore independent and may each hit a different
        // element.
        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                // A successful MoveToAttribute leaves element on the attribute, so the navigator
                // is set back onto the current child before every test.
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && XsltFunctions.Contains(element.Value, "#Slide");
            }
        }

        // A value containing "#Slide" is treated as a jump inside the presentation. The action
        // attribute is written in addition to r:id.
        if (found)
        {
            output.WriteStartAttributeUnchecked("action");
            output.WriteStringUnchecked("ppaction://hlinksldjump");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            // The relationship id is built the same way in every branch: FrameCount, "BTHLFileId",
            // the bullet level text, "Link", then the item count as an XPath number string. For
            // FrameCount "3", level "2" and count 4 this gives "3BTHLFileId2Link4", and a count of
            // 4.5 would end in "Link4.5".
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            // bulletLevel must not be null, because its Value is read with no check and a null
            // reference throws here.
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        if (found)
        {
            // External http, https and mailto targets get r:id only, with no action attribute.
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        // This repeats the search above unchanged. Its only use is to decide whether the fallback
        // below may run, so it must keep the same three prefixes as the block it guards.
        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        if (!found)
        {
            iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
            while (!found && iter.MoveNext())
            {
                iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
                while (!found && iter0.MoveNext())
                {
                    element = SyncToNavigator(element, iter0.Current);
                    // Any value with a colon or a "../" segment gets an id here. A value with
                    // neither of them gets nothing from this step.
                    found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                        && (XsltFunctions.Contains(element.Value, ":") || XsltFunctions.Contains(element.Value, "../"));
                }
            }

            if (found)
            {
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                sc.Clear();
                sc.Concat(FrameCount);
                sc.Concat("BTHLFileId");
                sc.Concat(bulletLevel.Value);
                sc.Concat("Link");
                sc.Concat(XsltConvert.ToString(listItemCount));
                output.WriteStringUnchecked(sc.GetResult());
                output.WriteEndAttributeUnchecked();
            }
        }

        // This closes the element opened above. Every path after the early return reaches this
        // line.
        output.WriteEndElement();
    }

    /// <summary>
    /// Same steps and output as WriteListItemSpanHyperlinkClick for the same arguments. A change to
    /// one of the three copies has to be made in the others to keep their output identical.
    /// </summary>
    private static void jf(XmlQueryRuntime x, XPathNavigator y, XPathNavigator rootNode, string FrameCount, double listItemCount, XPathNavigator bulletLevel)
    {
        XmlQueryOutput output = x.Output;
        ElementContentIterator iter = default(ElementContentIterator);
        ElementContentIterator iter0 = default(ElementContentIterator);
        XPathNavigator element = null;
        StringConcat sc = default(StringConcat);
        bool found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            found = iter0.MoveNext();
        }

        if (!found)
        {
            return;
        }

        output.WriteStartElement("a", "hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && XsltFunctions.Contains(element.Value, "#Slide");
            }
        }

        if (found)
        {
            output.WriteStartAttributeUnchecked("action");
            output.WriteStringUnchecked("ppaction://hlinksldjump");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        if (found)
        {
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        // As in WriteListItemSpanHyperlinkClick, this guard keeps the ":" test from adding a
        // second r:id to an http, https or mailto link.
        if (!found)
        {
            iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
            while (!found && iter.MoveNext())
            {
                iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
                while (!found && iter0.MoveNext())
                {
                    element = SyncToNavigator(element, iter0.Current);
                    found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                        && (XsltFunctions.Contains(element.Value, ":") || XsltFunctions.Contains(element.Value, "../"));
                }
            }

            if (found)
            {
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                sc.Clear();
                sc.Concat(FrameCount);
                sc.Concat("BTHLFileId");
                sc.Concat(bulletLevel.Value);
                sc.Concat("Link");
                sc.Concat(XsltConvert.ToString(listItemCount));
                output.WriteStringUnchecked(sc.GetResult());
                output.WriteEndAttributeUnchecked();
            }
        }

        output.WriteEndElement();
    }

    /// <summary>
    /// Same steps and output as WriteListItemSpanHyperlinkClick and jf for the same arguments.
    /// Edits have to be mirrored across all three.
    /// </summary>
    private static void jg(XmlQueryRuntime x, XPathNavigator y, XPathNavigator rootNode, string FrameCount, double listItemCount, XPathNavigator bulletLevel)
    {
        XmlQueryOutput output = x.Output;
        ElementContentIterator iter = default(ElementContentIterator);
        ElementContentIterator iter0 = default(ElementContentIterator);
        XPathNavigator element = null;
        StringConcat sc = default(StringConcat);
        bool found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            found = iter0.MoveNext();
        }

        if (!found)
        {
            return;
        }

        output.WriteStartElement("a", "hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && XsltFunctions.Contains(element.Value, "#Slide");
            }
        }

        if (found)
        {
            output.WriteStartAttributeUnchecked("action");
            output.WriteStringUnchecked("ppaction://hlinksldjump");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        if (found)
        {
            output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            sc.Clear();
            sc.Concat(FrameCount);
            sc.Concat("BTHLFileId");
            sc.Concat(bulletLevel.Value);
            sc.Concat("Link");
            sc.Concat(XsltConvert.ToString(listItemCount));
            output.WriteStringUnchecked(sc.GetResult());
            output.WriteEndAttributeUnchecked();
        }

        found = false;
        iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
        while (!found && iter.MoveNext())
        {
            iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
            while (!found && iter0.MoveNext())
            {
                element = SyncToNavigator(element, iter0.Current);
                found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                    && (XsltFunctions.Contains(element.Value, "http://") || XsltFunctions.Contains(element.Value, "https://") || XsltFunctions.Contains(element.Value, "mailto:"));
            }
        }

        // As in WriteListItemSpanHyperlinkClick, this guard keeps the ":" test from adding a
        // second r:id to an http, https or mailto link.
        if (!found)
        {
            iter.Create(y, x.GetAtomizedName(94), x.GetAtomizedName(17));
            while (!found && iter.MoveNext())
            {
                iter0.Create(iter.Current, x.GetAtomizedName(86), x.GetAtomizedName(17));
                while (!found && iter0.MoveNext())
                {
                    element = SyncToNavigator(element, iter0.Current);
                    found = element.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))
                        && (XsltFunctions.Contains(element.Value, ":") || XsltFunctions.Contains(element.Value, "../"));
                }
            }

            if (found)
            {
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                sc.Clear();
                sc.Concat(FrameCount);
                sc.Concat("BTHLFileId");
                sc.Concat(bulletLevel.Value);
                sc.Concat("Link");
                sc.Concat(XsltConvert.ToString(listItemCount));
                output.WriteStringUnchecked(sc.GetResult());
                output.WriteEndAttributeUnchecked();
            }
        }

        output.WriteEndElement();
    }

}
#pragma warning restore 1591
