/*
 * Builds DrawingML text-run markup from OpenDocument-style text nodes by writing straight into the
 * XSLT runtime's output writer. WriteRunStrikeColorShadowFont adds strike, character colour,
 * shadow and font settings to a run-properties element that its caller already has open, then
 * calls WriteUnderlineFill, which adds an underline fill; both scan the child elements of the same
 * navigator. WriteListItemNodeRun writes whole a:r runs for tab nodes and for nodes that are not
 * spans, line breaks or tabs. It hands the styling to WriteSpanRunProperties and the text to
 * WriteParagraphChildText. All three methods share runtime.Output, so output depends on which
 * element is open when each method is called.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes the run-property attributes and children for strike, fill colour, shadow and font
    /// face, then passes the underline colour on to WriteUnderlineFill. Each search uses only the first child
    /// element that carries the attribute.
    /// </summary>
    private static void WriteRunStrikeColorShadowFont(XmlQueryRuntime runtime, XPathNavigator navigator, XPathNavigator fontSize, string masterPageName, string lvl, string prClassName, XPathNavigator TextStyleID)
    {
        // Each search below has its own iterator and navigator pair; the n0..n7 navigators start
        // null and are handed to SyncToNavigator together with the current child element.
        ElementContentIterator i0 = new ElementContentIterator();
        XPathNavigator n0 = null;
        ElementContentIterator i1 = new ElementContentIterator();
        XPathNavigator n1 = null;
        ElementContentIterator i2 = new ElementContentIterator();
        XPathNavigator n2 = null;
        ElementContentIterator i3 = new ElementContentIterator();
        XPathNavigator n3 = null;
        ElementContentIterator i4 = new ElementContentIterator();
        XPathNavigator n4 = null;
        ElementContentIterator i5 = new ElementContentIterator();
        XPathNavigator n5 = null;
        ElementContentIterator i6 = new ElementContentIterator();
        XPathNavigator n6 = null;
        ElementContentIterator i7 = new ElementContentIterator();
        XPathNavigator n7 = null;
        XmlQueryOutput output = runtime.Output;
        bool found = false;
        // i0 walks the child elements of navigator that match name pair 84/6; the loop stops at
        // the first child whose attribute 164 is exactly "solid" and passes over children that
        // lack the attribute or hold another value.
        i0.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (i0.MoveNext())
        {
            // n0 is resynced from i0.Current on every pass, so an attribute move made on an
            // earlier child does not carry over to the next test.
            n0 = SyncToNavigator(n0, i0.Current);
            if (n0.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && string.Equals(n0.Value, @"solid"))
            {
                found = true;
                break;
            }
        }
        // The three strike tests form a priority chain: an exact "solid" in 164 wins, then any 164
        // value containing "double", then an exact "solid" in 165. For example, a 164 value of
        // "double-line" gives dblStrike, while "Solid" passes neither equality test because
        // string.Equals is case-sensitive.
        if (found)
        {
            // An attribute must be written before any child element of the open element, so strike
            // is emitted here, ahead of solidFill, effectLst and latin.
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked(@"sngStrike");
            output.WriteEndAttribute();
        }
        else
        {
            i1.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (i1.MoveNext())
            {
                n1 = SyncToNavigator(n1, i1.Current);
                // XsltFunctions.Contains is a substring test, so any value with "double" anywhere
                // in it matches, not only an exact value.
                if (n1.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && XsltFunctions.Contains(n1.Value, "double"))
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                output.WriteStartAttributeLocalName("strike");
                output.WriteStringUnchecked(@"dblStrike");
                output.WriteEndAttribute();
            }
            else
            {
                // Reached only when neither 164 test matched; if this third search also fails, no
                // strike attribute is written at all.
                i2.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (i2.MoveNext())
                {
                    n2 = SyncToNavigator(n2, i2.Current);
                    if (n2.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(6)) && string.Equals(n2.Value, "solid"))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    output.WriteStartAttributeLocalName("strike");
                    output.WriteStringUnchecked(@"sngStrike");
                    output.WriteEndAttribute();
                }
            }
        }
        WriteCharacterSpacing(runtime, navigator);
        // x0 and x1 hold the 26 lower-case and upper-case ASCII letters as text fragments. Their
        // Value strings serve as the from and to sets of the translate call below, and both are
        // also passed on to WriteUnderlineFill.
        XPathNavigator x0 = runtime.TextRtfConstruction(@"abcdefghijklmnopqrstuvwxyz", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
        XPathNavigator x1 = runtime.TextRtfConstruction(@"ABCDEFGHIJKLMNOPQRSTUVWXYZ", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
        // found is reset here because the strike chain may have left it true.
        found = false;
        // Fill colour test: any matching child that carries attribute 135/71, whatever its value,
        // opens a:solidFill.
        i3.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (i3.MoveNext())
        {
            n3 = SyncToNavigator(n3, i3.Current);
            if (n3.MoveToAttribute(runtime.GetAtomizedName(135), runtime.GetAtomizedName(71)))
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // This rescan uses the same test as the loop above, so it stops at the same first
            // child, and s1 receives that child's attribute value.
            string s1 = "";
            i4.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (i4.MoveNext())
            {
                n4 = SyncToNavigator(n4, i4.Current);
                if (n4.MoveToAttribute(runtime.GetAtomizedName(135), runtime.GetAtomizedName(71)))
                {
                    s1 = n4.Value;
                    break;
                }
            }
            // Only the text after '#' is kept, with lower-case letters mapped to upper case. For
            // example, "#00ff7f" becomes "00FF7F", while "red" has no '#' and yields "", which
            // leaves solidFill without a child.
            XPathNavigator x3 = runtime.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.SubstringAfter(s1, "#"), x0.Value, x1.Value), @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
            if (!string.Equals(x3.Value, ""))
            {
                // The first StartElementContentUnchecked closes the solidFill start tag before the
                // nested srgbClr; the second does the same for srgbClr, which has no content and
                // is ended straight away.
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(x3.Value);
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            }
            // Closes a:solidFill whether or not a colour was written, so an empty colour still
            // emits an empty solidFill element.
            output.WriteEndElement();
        }
        // Shadow test: a child with attribute 163/71 set to anything other than "none" triggers
        // the shadow. A "none" value does not end the search, so a later child can still trigger
        // it.
        found = false;
        i5.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (i5.MoveNext())
        {
            n5 = SyncToNavigator(n5, i5.Current);
            if (n5.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && !string.Equals(n5.Value, @"none"))
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            // The shadow markup is fixed: effectLst holds one outerShdw with constant blur,
            // distance and direction, and a black srgbClr with a constant alpha child. The source
            // value only decides whether this markup appears.
            output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("blurRad");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dist");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dir");
            output.WriteStringUnchecked("2700000");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("000000");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("43137");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        // Font test: the first child that carries attribute 157/71 opens a:latin, even when its
        // value is empty.
        found = false;
        i6.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (i6.MoveNext())
        {
            n6 = SyncToNavigator(n6, i6.Current);
            if (n6.MoveToAttribute(runtime.GetAtomizedName(157), runtime.GetAtomizedName(71)))
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // charset is fixed at "0". The typeface attribute is opened here and gets its value
            // from the rescan below before it is closed.
            output.WriteStartAttributeUnchecked("charset");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("typeface");
            string s2 = "";
            i7.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (i7.MoveNext())
            {
                n7 = SyncToNavigator(n7, i7.Current);
                if (n7.MoveToAttribute(runtime.GetAtomizedName(157), runtime.GetAtomizedName(71)))
                {
                    s2 = n7.Value;
                    break;
                }
            }
            // Translate with an empty replacement set deletes every apostrophe, so a quoted face
            // such as "'Body Font'" is written as Body Font.
            output.WriteStringUnchecked(XsltFunctions.Translate(s2, "'", ""));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // x1 holds the uppercase letters and x0 the lowercase ones, matching the ucletters and
        // lcletters order of WriteUnderlineFill.
        WriteUnderlineFill(runtime, navigator, x1, x0, TextStyleID, prClassName, lvl, masterPageName, fontSize);
    }

    /// <summary>
    /// Writes a:uFill holding a:solidFill when any child element matching name pair 84/6 has a
    /// child element matching pair 166/6. The search goes two levels down and tests for an element,
    /// not an attribute, and the colour comes from that grandchild's string value. Output goes into
    /// the currently open element as child content, so it must come after every attribute the
    /// caller writes there.
    /// </summary>
    private static void WriteUnderlineFill(XmlQueryRuntime runtime, XPathNavigator navigator, XPathNavigator ucletters, XPathNavigator lcletters, XPathNavigator TextStyleID, string prClassName, string lvl, string masterPageName, XPathNavigator fontSize)
    {
        ElementContentIterator i0 = new ElementContentIterator(), i1 = new ElementContentIterator(), i2 = new ElementContentIterator(), i3 = new ElementContentIterator();
        XmlQueryOutput output = runtime.Output;
        bool found = false;
        i0.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (i0.MoveNext())
        {
            // i1 is recreated for each child and scans that child's own element children; a single
            // successful MoveNext is enough to show that one exists.
            i1.Create(i0.Current, runtime.GetAtomizedName(166), runtime.GetAtomizedName(6));
            if (i1.MoveNext())
            {
                found = true;
                break;
            }
        }
        if (found)
        {
            output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            string s = "";
            // This is the same two-level search as above, so it ends on the same grandchild; that
            // element's Value is all of its text joined together.
            i2.Create(navigator, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (i2.MoveNext())
            {
                i3.Create(i2.Current, runtime.GetAtomizedName(166), runtime.GetAtomizedName(6));
                if (i3.MoveNext())
                {
                    s = i3.Current.Value;
                    break;
                }
            }
            // Unlike the character colour, the letters here are not case-mapped: "#00ff7f" gives
            // "00ff7f", and a value with no '#' gives "", which leaves solidFill empty inside
            // uFill.
            XPathNavigator x0 = runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(s, "#"), @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
            if (!string.Equals(x0.Value, ""))
            {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(x0.Value);
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            }
            // These two calls close solidFill and then uFill, in reverse order of the two
            // WriteStartElement calls.
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Handles one node per call. A text:tab node becomes an a:r whose text is a tab character,
    /// text:span and text:line-break nodes produce nothing, and every other node becomes an a:r
    /// with run properties, optional hyperlink content and its text. The names are compared as
    /// prefixed strings, so a node is treated as a tab, span, line break or link only when it uses
    /// the literal "text" prefix.
    /// </summary>
    private static void WriteListItemNodeRun(XmlQueryRuntime runtime, XPathNavigator navigator, string flagPresentationClass, string fileName, IList<XPathItem> masterPageName, IList<XPathItem> HyperlinksForBullets, XPathNavigator lvl, XPathNavigator prClassName)
    {
        XPathNavigator n0 = null, n1 = null, n2 = null;
        XmlQueryNodeSequence s1 = null, s2 = null, s3 = null, s4 = null;
        XmlQueryNodeSequence s5 = null, s6 = null, s7 = null, s8 = null;
        ElementContentIterator i0 = new ElementContentIterator();
        XmlQueryOutput output = runtime.Output;
        string prefix = navigator.Prefix;
        string localName = navigator.LocalName;
        // The name is built as "prefix:local", e.g. "text:tab". A node with an empty prefix is
        // compared by its local name alone, so an unprefixed "tab" is not treated as a tab.
        if (string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, @"text:tab"))
        {
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // rPr stays open while WriteSpanRunProperties runs, so anything that method writes
            // lands inside rPr.
            output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            n0 = SyncToNavigator(n0, navigator);
            // For a tab the style id is the node's own attribute; a missing or empty attribute
            // skips WriteSpanRunProperties entirely.
            XPathNavigator x0 = runtime.TextRtfConstruction((!n0.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) ? "" : n0.Value, @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
            if (!string.Equals(x0.Value, ""))
            {
                s1 = XmlQueryNodeSequence.CreateOrReuse(s1, x0);
                s2 = XmlQueryNodeSequence.CreateOrReuse(s2, prClassName);
                s3 = XmlQueryNodeSequence.CreateOrReuse(s3, lvl);
                s4 = XmlQueryNodeSequence.CreateOrReuse(s4, prClassName);
                WriteSpanRunProperties(runtime, s1, s2, flagPresentationClass, s3, s4, masterPageName, "");
            }
            output.WriteEndElement();
            // The tab run's a:t follows the closed rPr and holds a single tab character.
            output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\t");
            output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        prefix = navigator.Prefix;
        localName = navigator.LocalName;
        string name = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
        // text:tab is excluded here because the branch above already handled it, so each call
        // writes at most one run.
        if (!string.Equals(name, @"text:span") && !string.Equals(name, @"text:line-break") && !string.Equals(name, @"text:tab"))
        {
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            n1 = SyncToNavigator(n1, navigator);
            string parentId = "";
            // Other runs take the style id from the parent element, not from the node itself. A
            // node without a parent, or a parent without the attribute, gives an empty id and WriteSpanRunProperties
            // is skipped.
            if (n1.MoveToParent())
            {
                n2 = SyncToNavigator(n2, n1);
                if (n2.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)))
                {
                    parentId = n2.Value;
                }
            }
            // Even when styling is skipped, the run is still written, with its rPr carrying
            // smtClean and with its text.
            XPathNavigator x5 = runtime.TextRtfConstruction(parentId, @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
            if (!string.Equals(x5.Value, ""))
            {
                s5 = XmlQueryNodeSequence.CreateOrReuse(s5, x5);
                s6 = XmlQueryNodeSequence.CreateOrReuse(s6, prClassName);
                s7 = XmlQueryNodeSequence.CreateOrReuse(s7, lvl);
                s8 = XmlQueryNodeSequence.CreateOrReuse(s8, prClassName);
                WriteSpanRunProperties(runtime, s5, s6, flagPresentationClass, s7, s8, masterPageName, "");
            }
            prefix = navigator.Prefix;
            localName = navigator.LocalName;
            // A node counts as a link if it is itself text:a, or if it has at least one child
            // element matching name pair 86/17.
            bool isLink = string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, @"text:a");
            if (!isLink)
            {
                i0.Create(navigator, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
                isLink = i0.MoveNext();
            }
            if (isLink)
            {
                // Every item of HyperlinksForBullets is written inside the still-open rPr. Node
                // items are deep-copied with XsltCopyOf, atomic values are written in their XSLT
                // string form, and an empty list adds nothing.
                for (int i = 0; i < HyperlinksForBullets.Count; i++)
                {
                    XPathItem item = HyperlinksForBullets[i];
                    if (item.IsNode)
                    {
                        output.XsltCopyOf((XPathNavigator)item);
                    }
                    else
                    {
                        output.WriteString(XsltConvert.ToString(item));
                    }
                }
            }
            // rPr is closed before a:t, so the style output and any hyperlink content stay inside
            // the run properties.
            output.WriteEndElement();
            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // WriteParagraphChildText supplies the run text for this node; the two calls after it
            // close a:t and then a:r.
            WriteParagraphChildText(runtime, navigator);
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
