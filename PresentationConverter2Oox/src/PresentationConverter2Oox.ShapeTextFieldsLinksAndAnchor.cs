/*
 * Writes DrawingML run markup for a shape's text: end-of-paragraph run properties, the properties
 * and text of a date-field run, click hyperlinks, and anchor attributes for vertical text. Every
 * method writes straight to runtime.Output, so it must run while the right parent element is still
 * open, and before that element has any content when it adds attributes. When no named style is
 * present, the font size comes from running WriteClassFontSize into a temporary result tree
 * fragment and then turning its text into an sz value. WriteShapeParagraphEnd and
 * WriteDateFieldContent only reorder their arguments before forwarding. Source nodes are found by
 * atomized-name indexes from the runtime, and navigators are reused through SyncToNavigator.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Forwards to WriteEmptyLastNodeEndParaRPr, only reordering the arguments.
    /// </summary>
    private static void WriteShapeParagraphEnd(XmlQueryRuntime runtime, XPathNavigator current, double position, double last, string fileName, string shapeType, IList<XPathItem> shapeCount, IList<XPathNavigator> gr, string shapeName, string grpFlag, string UniqueId, IList<XPathItem> masterPageName, XPathNavigator finalFileName, XPathNavigator shapeId, XPathNavigator prClsName, XPathNavigator defFontSize, XPathNavigator aColonhlinkClick)
    {
        XmlQueryOutput output = runtime.Output;
        // position and last decide whether anything is written at all, so they must reach the
        // callee in this order.
        WriteEmptyLastNodeEndParaRPr(runtime, current, position, last, aColonhlinkClick, defFontSize, prClsName, shapeId, finalFileName, masterPageName, UniqueId, grpFlag, shapeName, gr, shapeCount, shapeType, fileName);
    }

    /// <summary>
    /// Forwards to WriteDateFieldRunPropsAndText, only reordering the arguments.
    /// </summary>
    private static void WriteDateFieldContent(XmlQueryRuntime runtime, XPathNavigator current, string fileName, string shapeType, IList<XPathItem> shapeCount, IList<XPathNavigator> gr, string shapeName, string grpFlag, string UniqueId, IList<XPathItem> masterPageName, XPathNavigator finalFileName, XPathNavigator shapeId, XPathNavigator prClsName, XPathNavigator defFontSize, XPathNavigator aColonhlinkClick)
    {
        XmlQueryOutput output = runtime.Output;
        // current is the field node, and its string value becomes the run text written by the
        // callee.
        WriteDateFieldRunPropsAndText(runtime, current, aColonhlinkClick, defFontSize, prClsName, shapeId, finalFileName, masterPageName, UniqueId, grpFlag, shapeName, gr, shapeCount, shapeType, fileName);
    }

    /// <summary>
    /// Writes a:endParaRPr only for a node with no child content that is also last in its sequence.
    /// For example, position 3 of last 3 with no children writes it, while position 2 of 3 writes
    /// nothing. A named style supplies the properties through WriteSpanRunProperties; without one,
    /// only an sz taken from the class default can be added.
    /// </summary>
    private static void WriteEmptyLastNodeEndParaRPr(XmlQueryRuntime runtime, XPathNavigator current, double position, double last, XPathNavigator aColonhlinkClick, XPathNavigator defFontSize, XPathNavigator prClsName, XPathNavigator shapeId, XPathNavigator finalFileName, IList<XPathItem> masterPageName, string UniqueId, string grpFlag, string shapeName, IList<XPathNavigator> gr, IList<XPathItem> shapeCount, string shapeType, string fileName)
    {
        XmlQueryOutput output = runtime.Output;
        ContentIterator children = default(ContentIterator);
        children.Create(current);
        XPathNavigator dataSource = null;
        // Any child node, whether text or element, suppresses output, so only an empty node can
        // produce endParaRPr.
        if (children.MoveNext()) {
        }
        else if (position == last)
        {
            // The same five namespace declarations are repeated on every element this code starts,
            // whatever the source document holds.
            output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclaration("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclaration("table", @"urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // lang and smtClean are fixed literals and are not read from the source node.
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked(@"en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked(@"0");
            output.WriteEndAttributeUnchecked();
            XPathNavigator stylename;
            dataSource = SyncToNavigator(dataSource, current);
            // stylename wraps the attribute value as a text fragment, or an empty string when
            // current lacks the attribute, so a missing style name and an empty one are treated
            // alike below.
            stylename = runtime.TextRtfConstruction(!dataSource.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? @"" : dataSource.Value, @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if (string.Equals(stylename.Value, ""))
            {
                // StartRtfConstruction swaps output for a fragment writer through the out
                // parameter. EndRtfConstruction returns the fragment and restores output, so the
                // sz attribute then lands on a:endParaRPr.
                runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                WriteClassFontSize(runtime, prClsName, "", "");
                XPathNavigator fs;
                fs = runtime.EndRtfConstruction(out output);
                // An empty fragment means no default size was produced, and sz is then left out
                // instead of being written empty.
                if (!string.Equals(fs.Value, ""))
                {
                    output.WriteStartAttributeLocalName("sz");
                    XmlQueryNodeSequence nodeset = default(XmlQueryNodeSequence);
                    // The fragment and the unit "pt" go to WriteFontSizeInHundredths, whose output
                    // becomes the sz value.
                    WriteFontSizeInHundredths(runtime, "pt", nodeset = XmlQueryNodeSequence.CreateOrReuse(nodeset, fs));
                    output.WriteEndAttribute();
                }
            }
            if (string.Equals(stylename.Value, ""))
            {
            }
            else
            {
                XmlQueryNodeSequence nodeset0 = default(XmlQueryNodeSequence), nodeset1 = default(XmlQueryNodeSequence), nodeset2 = default(XmlQueryNodeSequence);
                XmlQueryItemSequence itemset0 = default(XmlQueryItemSequence), itemset1 = default(XmlQueryItemSequence);
                // Both trailing sequences here are single empty strings, whereas the date-field
                // path passes masterPageName in the matching position.
                WriteSpanRunProperties(runtime, nodeset0 = XmlQueryNodeSequence.CreateOrReuse(nodeset0, stylename), nodeset1 = XmlQueryNodeSequence.CreateOrReuse(nodeset1, prClsName), "No", itemset0 = XmlQueryItemSequence.CreateOrReuse(itemset0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), nodeset2 = XmlQueryNodeSequence.CreateOrReuse(nodeset2, prClsName), itemset1 = XmlQueryItemSequence.CreateOrReuse(itemset1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), fileName);
            }
            // Closes endParaRPr, so every attribute has to be written before this point.
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a:rPr with fixed lang, dirty and smtClean values plus style or size properties, then
    /// an a:t holding the field's text. The style name is read from current in the same way as in
    /// WriteEmptyLastNodeEndParaRPr.
    /// </summary>
    private static void WriteDateFieldRunPropsAndText(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator aColonhlinkClick, XPathNavigator defFontSize, XPathNavigator prClsName, XPathNavigator shapeId, XPathNavigator finalFileName, IList<XPathItem> masterPageName, string UniqueId, string grpFlag, string shapeName, IList<XPathNavigator> gr, IList<XPathItem> shapeCount, string shapeType, string fileName)
    {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("table", @"urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked(@"en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("dirty");
        output.WriteStringUnchecked(@"0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked(@"0");
        output.WriteEndAttributeUnchecked();
        XPathNavigator dataSource = null;
        dataSource = SyncToNavigator(dataSource, current);
        XPathNavigator stylename = runtime.TextRtfConstruction(!dataSource.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? @"" : dataSource.Value, @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        XmlQueryNodeSequence nodeset = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence nodeset0 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemset0 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeset1 = default(XmlQueryNodeSequence);
        // The two tests on stylename are exclusive: a named style goes through WriteSpanRunProperties, otherwise only
        // the default font size from prClsName applies.
        if (string.Equals(stylename.Value, ""))
        {
        }
        else
        {
            // The named-style call passes masterPageName through, so master-page styles can reach
            // the run properties.
            WriteSpanRunProperties(runtime, nodeset = XmlQueryNodeSequence.CreateOrReuse(nodeset, stylename), nodeset0 = XmlQueryNodeSequence.CreateOrReuse(nodeset0, prClsName), "No", itemset0 = XmlQueryItemSequence.CreateOrReuse(itemset0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), nodeset1 = XmlQueryNodeSequence.CreateOrReuse(nodeset1, prClsName), masterPageName, fileName);
        }
        if (string.Equals(stylename.Value, ""))
        {
            // Until EndRtfConstruction returns, output writes into a fragment, not into a:rPr, so
            // the default size from WriteClassFontSize is captured as text first and only then written as the sz
            // attribute.
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            WriteClassFontSize(runtime, prClsName, "", "");
            XPathNavigator fs;
            fs = runtime.EndRtfConstruction(out output);
            if (!string.Equals(fs.Value, ""))
            {
                output.WriteStartAttributeLocalName("sz");
                // The fragment's text before "pt" is scaled by 100. For example, "18pt" gives 18
                // and then "1800", and "10.5pt" gives "1050".
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(fs.Value, "pt")) * 100));
                output.WriteEndAttribute();
            }
        }
        // rPr has to be closed first so that a:t is written as its sibling and not as its child.
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("table", @"urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // This ends the attribute phase of a:t, so only text content follows.
        output.StartElementContentUnchecked();
        // current.Value is the string value of the node, meaning all of its descendant text joined
        // together.
        output.WriteStringUnchecked(current.Value);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:hlinkClick when any child element of current under one atomized name has a child
    /// under another. The link kind is then chosen by scanning each candidate's href attribute: a
    /// "#Slide" reference adds a slide-jump action, and web, mail or other references add only the
    /// relationship id.
    /// </summary>
    private static void WriteTextRunHyperlinkClick(XmlQueryRuntime runtime, XPathNavigator current, double position, XPathNavigator defFontSize, XPathNavigator prClsName, XPathNavigator shapeId, XPathNavigator finalFileName, IList<XPathItem> masterPageName, string UniqueId, string grpFlag, string shapeName, IList<XPathNavigator> gr, IList<XPathItem> shapeCount, string shapeType, string fileName)
    {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator spans = default(ElementContentIterator), links = default(ElementContentIterator);
        XPathNavigator href = null;

        bool hasLink = false;
        spans.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
        // The loop stops at the first span that has a link child, because only existence matters
        // here.
        while (!hasLink && spans.MoveNext())
        {
            links.Create(spans.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
            hasLink = links.MoveNext();
        }
        if (!hasLink)
        {
            // With no link, no hlinkClick element is written at all.
            return;
        }

        output.WriteStartElement("a", "hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("meta", @"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("p", @"http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("table", @"urn:oasis:names:tc:opendocument:xmlns:table:1.0");

        // Each classification restarts both iterators from current, and the first matching href
        // ends the search.
        bool slideLink = false;
        spans.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
        while (!slideLink && spans.MoveNext())
        {
            links.Create(spans.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
            while (!slideLink && links.MoveNext())
            {
                href = SyncToNavigator(href, links.Current);
                // An href such as "../doc.odp#Slide3" or "#Slide2" counts as a slide link because
                // only the substring "#Slide" is tested.
                slideLink = href.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(href.Value, "#Slide");
            }
        }
        if (slideLink)
        {
            // Only a slide link gets the action attribute; the relationship id below has the same
            // form for every link kind.
            output.WriteStartAttributeUnchecked("action");
            output.WriteStringUnchecked(@"ppaction://hlinksldjump");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            // The relationship id joins shapeId, "Link" and the position. For example, shapeId
            // "sp5" at position 2 gives "sp5Link2", so it is unique per shape and run position.
            output.WriteStringUnchecked(string.Concat(shapeId.Value, "Link", XsltConvert.ToString(position)));
            output.WriteEndAttribute();
        }

        bool webLink = false;
        spans.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
        while (!webLink && spans.MoveNext())
        {
            links.Create(spans.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
            while (!webLink && links.MoveNext())
            {
                href = SyncToNavigator(href, links.Current);
                webLink = href.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && (XsltFunctions.Contains(href.Value, "http://") || XsltFunctions.Contains(href.Value, "mailto:"));
            }
        }
        if (webLink)
        {
            output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStringUnchecked(string.Concat(shapeId.Value, "Link", XsltConvert.ToString(position)));
            output.WriteEndAttribute();
        }
        else
        {
            // This broader test runs only when no web link was found. It accepts any href
            // containing ":" or "../", such as a relative file path.
            bool otherLink = false;
            spans.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
            while (!otherLink && spans.MoveNext())
            {
                links.Create(spans.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
                while (!otherLink && links.MoveNext())
                {
                    href = SyncToNavigator(href, links.Current);
                    otherLink = href.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && (XsltFunctions.Contains(href.Value, ":") || XsltFunctions.Contains(href.Value, "../"));
                }
            }
            if (otherLink)
            {
                output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(string.Concat(shapeId.Value, "Link", XsltConvert.ToString(position)));
                output.WriteEndAttribute();
            }
        }
        // If no href matched any pattern, hlinkClick is still closed, carrying only its namespace
        // declarations.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes anchor and anchorCtr for tb-WriteHandoutPlaceholderParagraph text, taken from the styles in fileName that match gr.
    /// </summary>
    private static void WriteShapeStyleTextAnchor(XmlQueryRuntime runtime, string customShape, IList<XPathNavigator> gr, string fileName)
    {
        // Writes anchor and anchorCtr attributes onto the element the caller has open. For each
        // matched style, it also calls InsertTextDirectionAndFit once per properties element.
        XmlQueryOutput output = runtime.Output;
        // fileName is resolved through the runtime's external context; a null result ends the
        // method with nothing written.
        XPathNavigator lineStyles = runtime.ExternalContext.GetDataSource(fileName, @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        if (lineStyles != null)
        {
            ContentIterator documentChildren = default(ContentIterator);
            documentChildren.Create(lineStyles);
            // An empty document has no root to search, so nothing is written.
            if (!documentChildren.MoveNext())
            {
                return;
            }
            ElementContentIterator sections = default(ElementContentIterator), styles = default(ElementContentIterator), properties = default(ElementContentIterator), siblings = default(ElementContentIterator);
            XPathNavigator styleMatch = null, styleparprops = null, siblingProps = null, alignment = null;

            // The search runs only beneath the document's first child node, through sections, then
            // styles, then properties elements.
            sections.Create(documentChildren.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
            while (sections.MoveNext())
            {
                styles.Create(sections.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                while (styles.MoveNext())
                {
                    styleMatch = SyncToNavigator(styleMatch, styles.Current);
                    // A style without the naming attribute cannot match gr and is skipped.
                    if (!styleMatch.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)))
                    {
                        continue;
                    }
                    bool matched = false;
                    // The style name is compared with each gr item's string value until the first
                    // equal one; an empty gr matches nothing.
                    for (int index = 0; index < gr.Count && !matched; index++)
                    {
                        matched = string.Equals(styleMatch.Value, gr[index].Value);
                    }
                    if (!matched)
                    {
                        continue;
                    }
                    properties.Create(styles.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                    while (properties.MoveNext())
                    {
                        bool vertical = false;
                        styleparprops = SyncToNavigator(styleparprops, properties.Current);
                        // The parent is the style that owns the current properties element, so the
                        // tb-WriteHandoutPlaceholderParagraph search looks through that style's matching children.
                        if (styleparprops.MoveToParent())
                        {
                            // These are the style's own children under a further atomized name,
                            // which include the current properties element's siblings.
                            siblings.Create(styleparprops, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
                            while (!vertical && siblings.MoveNext())
                            {
                                siblingProps = SyncToNavigator(siblingProps, siblings.Current);
                                // The text counts as vertical only when some sibling has an
                                // attribute exactly equal to "tb-rl"; other values leave anchor
                                // attributes unwritten.
                                vertical = siblingProps.MoveToAttribute(runtime.GetAtomizedName(78), runtime.GetAtomizedName(6)) && string.Equals(siblingProps.Value, "tb-rl");
                            }
                        }
                        if (vertical)
                        {
                            alignment = SyncToNavigator(alignment, properties.Current);
                            // A missing attribute gives null, and a null never equals any of the
                            // literals below.
                            string verticalAlign = alignment.MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(9)) ? alignment.Value : null;
                            alignment = SyncToNavigator(alignment, properties.Current);
                            string horizontalAlign = alignment.MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(9)) ? alignment.Value : null;
                            string anchor = null, anchorCtr = null;
                            // Only "top" (0) and "middle" (1) set anchorCtr; any other vertical
                            // value, such as "bottom", means no attributes are written.
                            if (string.Equals(verticalAlign, "top"))
                            {
                                anchorCtr = "0";
                            }
                            else if (string.Equals(verticalAlign, "middle"))
                            {
                                anchorCtr = "1";
                            }
                            if (anchorCtr != null)
                            {
                                // Horizontal alignment picks anchor: "left" gives b, "right" gives
                                // t and "center" gives ctr. For example, top with right writes
                                // anchor="t" anchorCtr="0".
                                if (string.Equals(horizontalAlign, "left"))
                                {
                                    anchor = "b";
                                }
                                else if (string.Equals(horizontalAlign, "right"))
                                {
                                    anchor = "t";
                                }
                                else if (string.Equals(horizontalAlign, "center"))
                                {
                                    anchor = "ctr";
                                }
                            }
                            // Both values must be known; a vertical value with an unknown
                            // horizontal one writes nothing.
                            if (anchor != null)
                            {
                                output.WriteStartAttributeLocalName("anchor");
                                output.WriteStringUnchecked(anchor);
                                output.WriteEndAttribute();
                                output.WriteStartAttributeLocalName("anchorCtr");
                                output.WriteStringUnchecked(anchorCtr);
                                output.WriteEndAttribute();
                            }
                        }
                        // InsertTextDirectionAndFit runs for every properties element of a matched style, vertical or
                        // not, after any anchor attributes.
                        InsertTextDirectionAndFit(runtime, properties.Current, customShape, gr, fileName);
                    }
                }
            }
        }
    }
}
