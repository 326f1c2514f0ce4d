// Slide text frames and runs, slide and master relationships, layout placeholders and animations.
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes the a:bodyPr of a slide frame's text body from the graphic properties of its
    /// presentation style (styleNames holds the frame's style-name attribute, or nothing), through
    /// ApplyCaptionBodyProperties: anchor and anchorCtr from the text area alignment, then the
    /// insets, wrap and autofit. The style is looked up in the document of the frame and
    /// then in styles.xml; without one the a:bodyPr stays empty.
    /// </summary>
    private static void WriteSlideFrameBodyProperties(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> styleNames) {
        // The search state starts empty: these iterators are set up with Create inside the loops,
        // and the navigators are positioned with SyncToNavigator. graphics stays null until a
        // style with graphic properties turns up, and that null test is what keeps both search
        // loops running.
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator graphicIterator = default(ElementContentIterator);
        XPathNavigator root = default(XPathNavigator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator graphics = null;
        XmlQueryOutput output = runtime.Output;
        // The a:bodyPr is opened before the style lookup so that the attributes
        // ApplyCaptionBodyProperties writes fall on this element. If no style or no graphic
        // properties are found, the same element is simply closed with no attributes or children.
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Only the first item of styleNames counts, and an empty list is treated like an empty
        // name. In both cases the lookup below is skipped and graphics stays null.
        string styleName = (0 < styleNames.Count) ? styleNames[0].Value : "";
        if (!string.Equals(styleName, "")) {
            // root starts as a copy of the frame's position and is then moved to the document
            // root. This makes the descendant search below cover the frame's whole document, not
            // just the frame and what lies under it.
            root = SyncToNavigator(root, context);
            root.MoveToRoot();
            // The search order is the frame's own document first, then styles.xml. A style name
            // defined in both is therefore taken from the frame's document, and styles.xml is
            // reached only when the first document has no usable match.
            XPathNavigator[] documents = { root, runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl") };
            for (int documentIndex = 0; graphics == null && documentIndex < documents.Length; documentIndex++) {
                // A null entry, for example when styles.xml yields no navigator, is skipped so
                // that the other document can still be searched.
                if (documents[documentIndex] == null) {
                    continue;
                }
                // The iterator visits every descendant of the document that passes the name
                // filter. The false argument leaves the start node itself out. Matches are taken
                // in document order, so the first style with the right name comes first.
                styleIterator.Create(documents[documentIndex], runtime.GetNameFilter(4), false);
                while (graphics == null && styleIterator.MoveNext()) {
                    styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                    // A candidate whose naming attribute is missing or differs from styleName is
                    // passed over. Names are compared exactly, with no trimming or case folding.
                    if (!(styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, styleName))) {
                        continue;
                    }
                    // The graphic properties come from the first child of the matching style that
                    // passes this name test. If a style matches but has no such child, graphics
                    // stays null and the search goes on through later styles and on into
                    // styles.xml.
                    graphicIterator.Create(styleIterator.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                    if (graphicIterator.MoveNext()) {
                        // Clone keeps a fixed copy of the node. The iterator's own Current moves
                        // on with the loop, so without the clone graphics would not stay on this
                        // node.
                        graphics = graphicIterator.Current.Clone();
                    }
                }
            }
        }
        if (graphics != null) {
            // The inputs of ApplyCaptionBodyProperties that don't apply to a slide frame each get
            // one shared empty text fragment instead of a null navigator.
            XPathNavigator empty = runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
            // The style name is passed twice: once rebuilt as a text fragment and once as the raw
            // styleNames list.
            ApplyCaptionBodyProperties(runtime, graphics, empty, empty, empty, runtime.TextRtfConstruction(styleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl"), empty, styleNames);
        }
        // This closes the a:bodyPr. It is reached on every path, whether or not a style was found.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the paragraphs of a slide frame's text box: one a:p per text:p through ReportProgressAndWriteSlideParagraph and WriteSlideTextParagraph,
    /// and its lists through WriteListItemsWithBullets, or through WriteListItemsWithoutBullets when their first paragraph's style turns numbering
    /// off. A frame without paragraphs still gets one a:p, because a text body needs at least one.
    /// A frame of class "page-number" gets that one a:p, holding the slide-number field that shows
    /// number.
    /// </summary>
    private static void WriteSlideFrameParagraphs(XmlQueryRuntime runtime, XPathNavigator context, double number, IList<XPathNavigator> classNames, string FrameCount, XPathNavigator var_pos, IList<XPathNavigator> masterPageName) {
        ElementContentIterator textBoxes = default(ElementContentIterator), items = default(ElementContentIterator), paragraphs = default(ElementContentIterator);
        XmlQueryItemSequence pageNo = default(XmlQueryItemSequence);
        XmlQueryOutput output = runtime.Output;
        // pageNo wraps number as a one-item atomic sequence for
        // ReportProgressAndWriteSlideParagraph. CreateOrReuse fills an existing sequence object
        // when one is passed, instead of making a new one.
        pageNo = XmlQueryItemSequence.CreateOrReuse(pageNo, XmlILStorageConverter.DoubleToAtomicValue(number, 2, runtime));
        bool anyParagraph = false;
        // Only the first class name is compared. A page-number frame makes the text box loop
        // condition false from the start, so none of its text boxes are read and control goes
        // straight to the single fallback paragraph.
        bool isPageNumber = 0 < classNames.Count && string.Equals(classNames[0].Value, "page-number");
        // The text boxes directly under the frame are visited in document order. A frame with
        // several text boxes writes all of their paragraphs into the one text body, one after
        // another.
        textBoxes.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (!isPageNumber && textBoxes.MoveNext()) {
            // The text box's paragraphs, and its lists through WriteListItemsWithBullets.
            ContentIterator children = default(ContentIterator);
            children.Create(textBoxes.Current);
            while (children.MoveNext()) {
                XPathNavigator child = children.Current;
                // Text nodes, comments and elements of any other namespace among the text box's
                // children are skipped. They produce no a:p and don't set anyParagraph.
                if (child.NodeType != XPathNodeType.Element || !string.Equals(child.NamespaceURI, runtime.GetAtomizedName(17))) {
                    continue;
                }
                if (string.Equals(child.LocalName, runtime.GetAtomizedName(16))) {
                    // anyParagraph records that content was produced, so the empty-body fallback
                    // after the loop is not written for this frame.
                    anyParagraph = true;
                    ReportProgressAndWriteSlideParagraph(runtime, child, pageNo);
                } else if (string.Equals(child.LocalName, runtime.GetAtomizedName(88))) {
                    // A list sets the flag as soon as it is seen, even if it then writes no
                    // paragraphs of its own. Such a frame gets no fallback a:p.
                    anyParagraph = true;
                    // A single empty text fragment is created here and reused for every input of
                    // the list writers that a slide frame doesn't supply.
                    XPathNavigator empty = runtime.TextRtfConstruction("", OdfToOoxUri);
                    // A list whose first paragraph's style turns numbering off goes through WriteListItemsWithoutBullets,
                    // which writes no bullets.
                    XPathNavigator firstStyle = null;
                    // Only the first list item and its first paragraph are examined. If the first
                    // item starts with something other than a paragraph, such as a nested list,
                    // firstStyle stays null and the list keeps its bullets.
                    items.Create(child, runtime.GetAtomizedName(87), runtime.GetAtomizedName(17));
                    if (items.MoveNext()) {
                        paragraphs.Create(items.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                        if (paragraphs.MoveNext()) {
                            // The style named by the first paragraph's own style attribute, looked
                            // up through FindStyleByName.
                            firstStyle = FindStyleByName(runtime, "", ReadOwnAttribute(runtime, paragraphs.Current, 27, 17));
                        }
                    }
                    // HasChildAttribute tests a child of the style for the exact value "false".
                    // Any other value, a missing attribute or a missing style keeps the bulleted
                    // path.
                    if (firstStyle != null && HasChildAttribute(runtime, firstStyle, 53, 6, 89, 17, "false")) {
                        // Both branches receive identical arguments: level "0", count 1, the
                        // frame's first class name (or an empty fragment when there is none),
                        // masterPageName in two places, and FrameCount. Only the called method
                        // differs.
                        WriteListItemsWithoutBullets(runtime, child, empty, empty, runtime.TextRtfConstruction("0", OdfToOoxUri), 1d, classNames.Count > 0 ? classNames[0] : empty, empty, empty, empty, empty, masterPageName, empty, FrameCount, masterPageName);
                    } else {
                        WriteListItemsWithBullets(runtime, child, empty, empty, runtime.TextRtfConstruction("0", OdfToOoxUri), 1d, classNames.Count > 0 ? classNames[0] : empty, empty, empty, empty, empty, masterPageName, empty, FrameCount, masterPageName);
                    }
                }
            }
        }
        // This is reached with no a:p written: either the text boxes held neither paragraphs nor
        // lists, or the frame is of class page-number and its text boxes were never read.
        if (!anyParagraph) {
            output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            if (isPageNumber) {
                // number is converted as an XPath number, so 3.0 gives "3" rather than "3.0". That
                // string becomes the text of the slide-number field.
                WriteTextField(output, "text:page-number", XsltConvert.ToString(number));
            }
            // a:endParaRPr comes after the field, as the last child of the a:p, carrying only the
            // language.
            output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the a:fld of the text field named name (text:page-number, text:date or text:time)
    /// showing text: a slide-number field "slidenum", a time field "datetime13" (for example
    /// "10:17:30 PM") and a date field "datetime1".
    /// </summary>
    private static void WriteTextField(XmlQueryOutput output, string name, string text) {
        // Only the exact name text:page-number yields a slide-number field. Every other name goes
        // down the date/time path below, where only text:time is singled out.
        bool isPageNumber = string.Equals(name, "text:page-number");
        output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        // One fixed id is written for slide-number fields and another for every date or time
        // field. WriteSlideNumberTextBody writes the same slide-number id for its placeholder
        // field.
        output.WriteStringUnchecked(isPageNumber ? "{763D1470-AB83-4C4C-B3B3-7F0C9DC8E8D6}" : "{11859447-1FF1-4571-A7A1-75F1CAF7F5D9}");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("type");
        // text:time picks datetime13. Any other name that isn't the page number, text:date
        // included, falls through to datetime1.
        output.WriteStringUnchecked(isPageNumber ? "slidenum" : string.Equals(name, "text:time") ? "datetime13" : "datetime1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The field's text is the only value here that comes from the caller rather than from a
        // constant, and it is written as element content through WriteString.
        output.WriteString(text);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the a:hlinkClick of a span's run from the first text:a inside it. The relationship
    /// id follows the scheme of the other run links, the shape position, "Link" and the run
    /// position (position, or PostionCount when position is empty), for example "sp4Link3". A link
    /// to "#Slide n" is also marked as a slide jump. A span without a link writes nothing.
    /// </summary>
    private static void WriteSpanRunLinkClick(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator PostionCount, string nodeType, XPathNavigator linkCount, XPathNavigator ShapePos, IList<XPathItem> position) {
        ElementContentIterator links = default(ElementContentIterator);
        XPathNavigator hrefNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        string href = null;
        // The text:a children directly under the span, in document order. Links nested deeper
        // inside the span are not looked at.
        links.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
        // The first link that carries an href attribute wins. A link without one is passed over,
        // and any links after the winner are ignored.
        while (href == null && links.MoveNext()) {
            hrefNav = SyncToNavigator(hrefNav, links.Current);
            if (hrefNav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                href = hrefNav.Value;
            }
        }
        // With no usable link, the run gets no a:hlinkClick and nothing at all is written.
        if (href == null) {
            return;
        }
        // position is a sequence. Its string value is that of its first item, or "" when the
        // sequence is empty.
        string runPosition = XsltConvert.ToString(position);
        if (string.Equals(runPosition, "")) {
            // An empty position falls back to PostionCount. For example, ShapePos "sp7" with
            // position "2" gives "sp7Link2", and the same shape with no position and PostionCount
            // "5" gives "sp7Link5".
            runPosition = PostionCount.Value;
        }
        output.WriteStartElement("a", "hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // This r:id must equal the Id of a relationship in the slide's relationships part. Any
        // change to how the id is built has to be made in the same way where those relationships
        // are named.
        output.WriteStringUnchecked(string.Concat(ShapePos.Value, "Link", runPosition));
        output.WriteEndAttribute();
        // Contains matches "#Slide" anywhere in the href, so "#Slide 3" and "#Slide3" both count
        // as slide jumps. Plain web or file links get no action attribute and stay ordinary
        // hyperlinks.
        if (XsltFunctions.Contains(href, "#Slide")) {
            output.WriteStartAttributeUnchecked("action");
            output.WriteStringUnchecked("ppaction://hlinksldjump");
            output.WriteEndAttributeUnchecked();
        }
        // This closes the a:hlinkClick after its r:id and the optional action attribute.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the bullet of one list item as paragraph-properties children: the list style of the
    /// nearest enclosing list that names one is looked up, and its level lvl + 1 gives either
    /// a:buFont and a:buChar (bullet level) or a:buAutoNum (number level, with the numbering format
    /// and suffix mapped to the DrawingML scheme, for example "1" with "." gives arabicPeriod). A
    /// list without such a level writes nothing, so the paragraph keeps its inherited bullet.
    /// </summary>
    private static void WriteListItemBullet(XmlQueryRuntime runtime, XPathNavigator listItem, XPathNavigator lvl, double forCount, string FrameCount, XPathNavigator item) {
        DescendantIterator listStyles = default(DescendantIterator);
        ContentIterator levels = default(ContentIterator);
        ElementContentIterator fonts = default(ElementContentIterator);
        XPathNavigator ancestor = default(XPathNavigator);
        XPathNavigator attributeNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        string listStyleName = null;
        // ancestor starts on the list item and climbs. The item itself is never tested, only its
        // parent, grandparent and so on up to the root.
        ancestor = SyncToNavigator(ancestor, listItem);
        // The first list ancestor with a style attribute wins. A nested list without a style of
        // its own therefore uses the style of the nearest enclosing list that has one.
        while (listStyleName == null && ancestor.MoveToParent()) {
            if (ancestor.NodeType == XPathNodeType.Element && string.Equals(ancestor.LocalName, runtime.GetAtomizedName(88)) && string.Equals(ancestor.NamespaceURI, runtime.GetAtomizedName(17))) {
                attributeNav = SyncToNavigator(attributeNav, ancestor);
                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    listStyleName = attributeNav.Value;
                }
            }
        }
        // No styled list above the item means no bullet element is written, and the paragraph
        // keeps whatever bullet it inherits.
        if (listStyleName == null) {
            return;
        }
        // lvl counts from zero while the level attribute counts from one: "0" gives 1, "2" gives
        // 3, and a lvl that doesn't parse as a number is treated as 0, giving 1.
        double levelNumber = XsltConvert.ToDouble(lvl.Value);
        double odfLevel = (double.IsNaN(levelNumber) ? 0 : levelNumber) + 1;
        // The item's own document is searched first, then styles.xml. Because the first matching
        // level returns, a list style in the item's document wins over a same-named one in
        // styles.xml.
        XPathNavigator root = listItem.Clone();
        root.MoveToRoot();
        XPathNavigator[] documents = { root, runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl") };
        for (int documentIndex = 0; documentIndex < documents.Length; documentIndex++) {
            if (documents[documentIndex] == null) {
                continue;
            }
            // Every list style of the document passes this name filter. The loop then narrows them
            // down by name.
            listStyles.Create(documents[documentIndex], runtime.GetNameFilter(60), false);
            while (listStyles.MoveNext()) {
                attributeNav = SyncToNavigator(attributeNav, listStyles.Current);
                // A list style without the naming attribute, or with a different name, is skipped.
                if (!(attributeNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(attributeNav.Value, listStyleName))) {
                    continue;
                }
                // The element children of the matching list style are its level definitions, one
                // element per level.
                levels.Create(listStyles.Current);
                while (levels.MoveNext()) {
                    XPathNavigator level = levels.Current;
                    // Only elements in the list namespace are treated as level definitions.
                    // Whitespace text and elements of other namespaces are skipped.
                    if (level.NodeType != XPathNodeType.Element || !string.Equals(level.NamespaceURI, runtime.GetAtomizedName(17))) {
                        continue;
                    }
                    attributeNav = SyncToNavigator(attributeNav, level);
                    // The level attribute is compared as a number, so "2" and "2.0" both match
                    // level 2. A level that doesn't parse never matches, because NaN equals
                    // nothing.
                    if (!(attributeNav.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17)) && XsltConvert.ToDouble(attributeNav.Value) == odfLevel)) {
                        continue;
                    }
                    // This branch handles a bullet level definition.
                    if (string.Equals(level.LocalName, runtime.GetAtomizedName(401))) {
                        attributeNav = SyncToNavigator(attributeNav, level);
                        // A bullet level without a character, or with an empty one, is passed
                        // over. The search then goes on to later levels and styles instead of
                        // stopping here.
                        string bulletChar = attributeNav.MoveToAttribute(runtime.GetAtomizedName(403), runtime.GetAtomizedName(17)) ? attributeNav.Value : "";
                        if (string.Equals(bulletChar, "")) {
                            continue;
                        }
                        // The font comes from the first properties child of the level that names
                        // one. With no such child only a:buChar is written, and the bullet font is
                        // inherited.
                        fonts.Create(level, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (fonts.MoveNext()) {
                            attributeNav = SyncToNavigator(attributeNav, fonts.Current);
                            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(157), runtime.GetAtomizedName(71))) {
                                output.WriteStartElement("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartAttributeUnchecked("typeface");
                                // Single quotes are removed from the font name, so "'Bullet Face'"
                                // becomes "Bullet Face".
                                output.WriteStringUnchecked(XsltFunctions.Translate(attributeNav.Value, "'", ""));
                                output.WriteEndAttributeUnchecked();
                                output.WriteEndElement();
                                // The first font found ends the scan, so at most one a:buFont is
                                // written.
                                break;
                            }
                        }
                        // a:buFont is written before a:buChar because DrawingML paragraph
                        // properties place the bullet font before the bullet kind.
                        output.WriteStartElement("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked("char");
                        output.WriteStringUnchecked(bulletChar);
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                        // The first usable level ends the whole search across both documents, so
                        // one paragraph gets one bullet definition at most.
                        return;
                    }
                    // This branch handles a number level definition.
                    if (string.Equals(level.LocalName, runtime.GetAtomizedName(136))) {
                        attributeNav = SyncToNavigator(attributeNav, level);
                        // A missing format attribute counts as "1", arabic numbers. An attribute
                        // that is present but empty means no number, handled just below.
                        string format = attributeNav.MoveToAttribute(runtime.GetAtomizedName(433), runtime.GetAtomizedName(6)) ? attributeNav.Value : "1";
                        attributeNav = SyncToNavigator(attributeNav, level);
                        string suffix = attributeNav.MoveToAttribute(runtime.GetAtomizedName(434), runtime.GetAtomizedName(6)) ? attributeNav.Value : "";
                        // Format "a" gives alphaLc, "A" alphaUc, "i" romanLc and "I" romanUc. Any
                        // other non-empty format, "1" included, gives arabic, and an empty one
                        // gives null.
                        string scheme = string.Equals(format, "a") ? "alphaLc" : string.Equals(format, "A") ? "alphaUc" : string.Equals(format, "i") ? "romanLc" : string.Equals(format, "I") ? "romanUc" : string.Equals(format, "") ? null : "arabic";
                        if (scheme == null) {
                            // An empty format means no number at all.
                            output.WriteStartElement("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteEndElement();
                            return;
                        }
                        // DrawingML has no plain number without suffix for letters and roman
                        // numerals, so ")" maps to ParenR and everything else to Period.
                        scheme = scheme + (string.Equals(suffix, ")") ? "ParenR" : string.Equals(suffix, "") && string.Equals(scheme, "arabic") ? "Plain" : "Period");
                        output.WriteStartElement("a", "buAutoNum", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked("type");
                        output.WriteStringUnchecked(scheme);
                        output.WriteEndAttributeUnchecked();
                        // startAt is written only from 2 upwards. A forCount of 1 or less leaves
                        // the numbering at its default first value, while a forCount of 4 gives
                        // startAt "4".
                        if (forCount > 1) {
                            output.WriteStartAttributeUnchecked("startAt");
                            output.WriteStringUnchecked(XsltConvert.ToString(forCount));
                            output.WriteEndAttributeUnchecked();
                        }
                        output.WriteEndElement();
                        // The number level has been written in full, so the search stops here.
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes what follows the a:r of a span after the a:br that WriteLineBreak gives its first line break:
    /// one a:br for each further text:line-break inside the span.
    /// </summary>
    private static void WriteSpanExtraLineBreaks(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator pos, XPathNavigator isNumberingEnabled, IList<XPathNavigator> paraId, XPathNavigator linkCount, XPathNavigator prClsName, XPathNavigator varFrameHyperLinks, XPathNavigator varRprHyperLinks, XPathNavigator PostionCount, XPathNavigator defFontSize, IList<XPathNavigator> masterPageName, XPathNavigator ShapePos, string FrameCount, IList<XPathNavigator> layoutName) {
        ElementContentIterator breaks = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        // All text:line-break children directly under the span, in document order.
        breaks.Create(node, runtime.GetAtomizedName(181), runtime.GetAtomizedName(17));
        // The first break is skipped because WriteLineBreak has already written its a:br. A span
        // with one break or none gets nothing here, and a span with three breaks gets two a:br.
        breaks.MoveNext();
        while (breaks.MoveNext()) {
            // Each a:br gets an a:rPr carrying only the language, so the break takes no run
            // formatting from the span.
            output.WriteStartElement("a", "br", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the content of the footer paragraph the caller has open for textBox: the runs and
    /// date fields of its paragraphs through WriteParagraphRuns, then a:endParaRPr.
    /// </summary>
    private static void WriteFooterParagraphContent(XmlQueryRuntime runtime, XPathNavigator textBox) {
        // One empty fragment stands in for both inputs of ApplyEndParagraphProperties.
        XPathNavigator empty = runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        WriteParagraphRuns(runtime, textBox);
        // a:endParaRPr has to be the last child of the paragraph, so it is written after all the
        // runs.
        ApplyEndParagraphProperties(runtime, empty, empty);
    }

    /// <summary>
    /// Converts one text:p of a slide text box into an a:p: its properties from the paragraph's
    /// style through WriteParagraphStyleProperties, then its runs, fields, links and line breaks through WriteSlideParagraphRuns, then
    /// a:endParaRPr. The link ids of the runs are named after the frame and this paragraph, as WriteSlideContentRelationships
    /// names their relationships through ProcessParagraphsAtFirstDepth and WriteParagraphLinkRelationships.
    /// </summary>
    private static void WriteSlideTextParagraph(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> pageNo) {
        XPathNavigator styleNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The a:p opened here is closed at the end of the method. a:pPr, the runs and a:endParaRPr
        // go inside it in that order, which is the order DrawingML requires.
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The paragraph properties (alignment, margins, spacing) from the paragraph's style, as WriteParagraphStyleProperties reads them.
        output.WriteStartElement("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The sequence holds the paragraph's style attribute when there is one and is empty
        // otherwise. The same sequence is handed to WriteSlideParagraphRuns as well.
        XmlQueryNodeSequence paragraphStyles = XmlQueryNodeSequence.CreateOrReuse(null);
        styleNav = SyncToNavigator(styleNav, context);
        if (styleNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
            paragraphStyles.AddClone(styleNav);
        }
        // WriteParagraphStyleProperties writes into the a:pPr opened just above. The a:pPr is
        // closed right after it, so an empty sequence gives an empty a:pPr.
        WriteParagraphStyleProperties(runtime, paragraphStyles);
        output.WriteEndElement();
        // The paragraph's frame is two levels up, past its text box; the page one more.
        XPathNavigator frame = SyncToNavigator(null, context);
        frame.MoveToParent();
        frame.MoveToParent();
        XPathNavigator page = SyncToNavigator(null, frame);
        page.MoveToParent();
        // The frame's generated id joined with the paragraph's gives each paragraph of each frame
        // its own key. That key goes to WriteSlideParagraphRuns twice, as the base of the ids its
        // runs and links use.
        XPathNavigator shapePos = runtime.TextRtfConstruction(string.Concat(runtime.GenerateId(frame), runtime.GenerateId(context)), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        XPathNavigator empty = runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        // The frame's class attribute, or "" when the frame has none.
        XPathNavigator prClsName = runtime.TextRtfConstruction(ReadOwnAttribute(runtime, frame, 119, 26) ?? "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        // The master page attribute of the page that holds the frame, or "" when the page has
        // none. It is wrapped as a one-item node sequence.
        XmlQueryNodeSequence masterPageName = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 352, 9) ?? "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl"));
        // FrameCount is passed as "" and the last argument as an empty node sequence. Every input
        // that doesn't apply to a text box paragraph gets the shared empty fragment.
        WriteSlideParagraphRuns(runtime, context, empty, paragraphStyles, shapePos, prClsName, empty, empty, empty, empty, masterPageName, shapePos, "", XmlQueryNodeSequence.CreateOrReuse(null));
        // a:endParaRPr is the final child of the a:p, written after all runs and breaks, with only
        // the language.
        output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the p:txBody of a slide's footer placeholder. When the footer frame of the master
    /// page SMName holds no footer field (isEmpty is "true"), its own paragraphs, through WriteFooterTextBoxParagraph;
    /// otherwise one paragraph holding the text of the footer declaration named footerId in
    /// content.xml.
    /// </summary>
    private static void WriteSlideFooterTextBody(XmlQueryRuntime runtime, XPathNavigator isEmpty, XPathNavigator SMName, XPathNavigator footerId) {
        DescendantIterator declarations = default(DescendantIterator);
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator masterStylesIter = default(ElementContentIterator);
        ElementContentIterator masterPageIter = default(ElementContentIterator);
        ElementContentIterator frameIter = default(ElementContentIterator);
        XPathNavigator nameNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        string text = null;
        XPathNavigator footerFrame = null;
        // content.xml is loaded only to find the text of the footer declaration.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        // When isEmpty is "true" the declaration isn't looked up, and text stays null for the rest
        // of the method.
        if (content != null && !string.Equals(isEmpty.Value, "true")) {
            declarations.Create(content, runtime.GetNameFilter(22), false);
            // The first declaration whose naming attribute matches footerId gives the text. Its
            // string value joins all text below that element.
            while (text == null && declarations.MoveNext()) {
                nameNav = SyncToNavigator(nameNav, declarations.Current);
                if (nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(26)) && string.Equals(nameNav.Value, footerId.Value)) {
                    text = declarations.Current.Value;
                }
            }
        }
        // The master's own footer frame is used only when isEmpty is "true". Otherwise the
        // declaration text chosen above fills the paragraph.
        if (string.Equals(isEmpty.Value, "true")) {
            XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
            if (styles != null) {
                // The search runs from the document root element to its master styles and then to
                // their master pages. Only the master page named SMName is searched, and the first
                // frame of class footer on it is kept.
                documentIter.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                while (footerFrame == null && documentIter.MoveNext()) {
                    masterStylesIter.Create(documentIter.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                    while (footerFrame == null && masterStylesIter.MoveNext()) {
                        masterPageIter.Create(masterStylesIter.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                        while (footerFrame == null && masterPageIter.MoveNext()) {
                            nameNav = SyncToNavigator(nameNav, masterPageIter.Current);
                            if (!(nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(nameNav.Value, SMName.Value))) {
                                continue;
                            }
                            frameIter.Create(masterPageIter.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                            while (footerFrame == null && frameIter.MoveNext()) {
                                nameNav = SyncToNavigator(nameNav, frameIter.Current);
                                // Frames of any other class are passed over. The first footer
                                // frame ends all four loops through their null tests.
                                if (nameNav.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(nameNav.Value, "footer")) {
                                    footerFrame = frameIter.Current.Clone();
                                }
                            }
                        }
                    }
                }
            }
        }
        // The p:txBody gets an empty a:bodyPr and a:lstStyle, so body and list settings are left
        // to inheritance. Only the paragraphs are filled in here.
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // A footer frame without a text box falls back to the declaration paragraph. So does
        // isEmpty "true" with no footer frame found, and since text is null then, that paragraph
        // is empty.
        if (footerFrame != null && HasChildElement(runtime, footerFrame, 120, 9)) {
            WriteFooterTextBoxParagraph(runtime, footerFrame);
        } else {
            output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // A missing or empty declaration text leaves the a:p with no run, only its
            // end-of-paragraph properties.
            if (text != null && !string.Equals(text, "")) {
                output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("lang");
                output.WriteStringUnchecked("en-US");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("dirty");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // The declaration text is written as the run's only text.
                output.WriteString(text);
                output.WriteEndElement();
                output.WriteEndElement();
            }
            // footerId and SMName feed the end-of-paragraph run properties, which must be the last
            // child of the a:p.
            ApplyEndParagraphProperties(runtime, footerId, SMName);
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the a:xfrm of a placeholder from the first frame whose class equals
    /// presentationClass on a master page of styles.xml (the master named by masterName, or any
    /// master when it is empty). svg:x, y, width and height become the offset and extent in EMU
    /// (360000 per cm). Without such a frame nothing is written, and the placeholder keeps the
    /// master's position.
    /// </summary>
    private static void WritePlaceholderTransformFromMaster(XmlQueryRuntime runtime, string presentationClass, IList<XPathItem> masterName) {
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator masterStylesIter = default(ElementContentIterator);
        ElementContentIterator masterPageIter = default(ElementContentIterator);
        ElementContentIterator frameIter = default(ElementContentIterator);
        XPathNavigator nameNav = default(XPathNavigator);
        XPathNavigator lengthNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The string value of masterName is that of its first item, or "" for an empty sequence.
        string master = XsltConvert.ToString(masterName);
        XPathNavigator frame = null;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        // Without styles.xml there are no master pages to read, so no a:xfrm is written.
        if (styles == null) {
            return;
        }
        // The search runs from the document root element to its master styles and then to their
        // master pages, in document order.
        documentIter.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (frame == null && documentIter.MoveNext()) {
            masterStylesIter.Create(documentIter.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
            while (frame == null && masterStylesIter.MoveNext()) {
                masterPageIter.Create(masterStylesIter.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                while (frame == null && masterPageIter.MoveNext()) {
                    nameNav = SyncToNavigator(nameNav, masterPageIter.Current);
                    // An empty master name skips the name test, so every master page is searched
                    // and the first frame of the class on any master is taken.
                    if (!string.Equals(master, "") && !(nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(nameNav.Value, master))) {
                        continue;
                    }
                    frameIter.Create(masterPageIter.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                    while (frame == null && frameIter.MoveNext()) {
                        nameNav = SyncToNavigator(nameNav, frameIter.Current);
                        // Frames with a different class, or with no class, are skipped. The first
                        // match ends all four loops.
                        if (nameNav.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(nameNav.Value, presentationClass)) {
                            frame = frameIter.Current.Clone();
                        }
                    }
                }
            }
        }
        if (frame == null) {
            return;
        }
        // EMU values of svg:x, svg:y, svg:width and svg:height, in that order.
        string[] values = new string[4];
        int[] names = { 411, 412, 413, 414 };
        for (int index = 0; index < names.Length; index++) {
            lengthNav = SyncToNavigator(lengthNav, frame);
            // A missing attribute counts as "0cm", which gives 0.
            string length = lengthNav.MoveToAttribute(runtime.GetAtomizedName(names[index]), runtime.GetAtomizedName(12)) ? lengthNav.Value : "0cm";
            double emu = double.NaN;
            // For example, "2.5cm" gives 900000, "10mm" gives 360000, "1in" gives 914400 and
            // "12pt" gives 152400. "5mm" doesn't end with "cm", so it reaches the millimetre test.
            if (length.EndsWith("cm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "cm")) * 360000;
            else if (length.EndsWith("mm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "mm")) * 36000;
            else if (length.EndsWith("in", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "in")) * 914400;
            else if (length.EndsWith("pt", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "pt")) * 12700;
            // A unit other than cm, mm, in and pt, or a number that doesn't parse, leaves NaN and
            // is written as "0". Otherwise the value is rounded to a whole EMU, so 1.234567cm
            // gives 444444.
            values[index] = double.IsNaN(emu) ? "0" : XsltConvert.ToString(XsltFunctions.Round(emu));
        }
        // a:off comes before a:ext, the order a:xfrm requires. x, y, cx and cy take values 0 to 3
        // of the array.
        output.WriteStartElement("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked(values[0]);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked(values[1]);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(values[2]);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(values[3]);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the relationships part of one slide: the slide layout it uses, then through WriteVmlDrawingRelationship the
    /// VML drawing, the notes slide and the sound links. The layout is one of the eleven written
    /// for the slide's master (master k owns layouts k + (k - 1) * 10 onward): the title slide
    /// layout for a page with a subtitle frame, title and content for a page with an outline
    /// frame, title only for a page with just a title, and blank otherwise.
    /// </summary>
    private static void WriteSlideRelationships(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> slideNo) {
        DescendantIterator masterPages = default(DescendantIterator);
        ElementContentIterator frames = default(ElementContentIterator);
        XPathNavigator attributeNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // A single base URI is used for the styles.xml lookup and for every text fragment built
        // below.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl";
        attributeNav = SyncToNavigator(attributeNav, current);
        // The page's master, name and style attributes are read in turn, each giving "" when
        // missing.
        string masterName = attributeNav.MoveToAttribute(runtime.GetAtomizedName(425), runtime.GetAtomizedName(9)) ? attributeNav.Value : "";
        attributeNav = SyncToNavigator(attributeNav, current);
        string pageName = attributeNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(9)) ? attributeNav.Value : "";
        attributeNav = SyncToNavigator(attributeNav, current);
        string pageStyle = attributeNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(9)) ? attributeNav.Value : "";
        // Masters are numbered from 1 in document order, as the master entries are; an unknown
        // master name falls back to the first master.
        int masterIndex = 1;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", baseUri);
        if (styles != null) {
            int position = 0;
            // position counts every node that passes this filter in styles.xml in document order.
            // That count is the number the master's own part is given.
            masterPages.Create(styles, runtime.GetNameFilter(0), false);
            while (masterPages.MoveNext()) {
                position = position + 1;
                attributeNav = SyncToNavigator(attributeNav, masterPages.Current);
                // The first master whose name matches sets the index and ends the scan. No match
                // keeps 1.
                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(attributeNav.Value, masterName)) {
                    masterIndex = position;
                    break;
                }
            }
        }
        bool hasSubtitle = false, hasOutline = false, hasTitle = false;
        // Only frames directly under the page are examined, so a titled frame inside a group
        // doesn't affect which layout is chosen.
        frames.Create(current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            attributeNav = SyncToNavigator(attributeNav, frames.Current);
            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26))) {
                // Each flag is set once its class has been seen and is never cleared. A page may
                // set several flags at once.
                hasSubtitle |= string.Equals(attributeNav.Value, "subtitle");
                hasOutline |= string.Equals(attributeNav.Value, "outline");
                hasTitle |= string.Equals(attributeNav.Value, "title");
            }
        }
        // For example, master 1 starts at layout 1, master 2 at layout 12 and master 3 at layout
        // 23.
        double firstLayout = masterIndex + (masterIndex - 1) * 10;
        // A subtitle frame takes precedence over an outline frame, and an outline frame over a
        // title. Under master 2, subtitle and outline give layout 12, outline and title give 13,
        // title alone gives 17, and no such frame gives 18.
        double layoutNumber = firstLayout + (hasSubtitle ? 0 : hasOutline ? 1 : hasTitle ? 5 : 6);
        XPathNavigator dpName = runtime.TextRtfConstruction(pageName, baseUri);
        XPathNavigator slMasterName = runtime.TextRtfConstruction(masterName, baseUri);
        // XsltConvert.ToString writes whole numbers without a decimal point, so master 2 gives
        // slideMaster2.xml. The same holds for the layout number below.
        XPathNavigator slMasterLink = runtime.TextRtfConstruction(string.Concat("../slideMasters/slideMaster", XsltConvert.ToString((double)masterIndex), ".xml"), baseUri);
        XPathNavigator layoutTemplate = runtime.TextRtfConstruction(string.Concat("../slideLayouts/slideLayout", XsltConvert.ToString(layoutNumber), ".xml"), baseUri);
        XPathNavigator layoutNo = runtime.TextRtfConstruction(XsltConvert.ToString(layoutNumber), baseUri);
        XPathNavigator styleName = runtime.TextRtfConstruction(pageStyle, baseUri);
        // This is the Relationships root of the slide part. Id "rId1" is used here for the layout,
        // so relationships written later must not reuse it.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(layoutTemplate.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // WriteVmlDrawingRelationship adds the VML drawing relationship when the page needs one, then hands on to WriteSlideContentRelationships.
        WriteVmlDrawingRelationship(runtime, current, dpName, slideNo, slMasterName, slMasterLink, layoutTemplate, layoutNo, styleName);
        // The Relationships root is closed only after WriteVmlDrawingRelationship and everything
        // it hands on to have written their entries inside it.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the remaining relationships of a slide: its notes slide (notesSlideN.xml with the
    /// slide's number), the picture of each frame that shows one, the embedded object of each
    /// object frame, the links of its text and shapes, for each shape event listener of the page
    /// the sound relationship that WriteSoundRelationship writes, and the images of bitmap fills. Shape types are
    /// passed in the upper-case form the duplicate checks expect, with the shape's position among
    /// siblings of its kind.
    /// </summary>
    private static void WriteSlideContentRelationships(XmlQueryRuntime x, XPathNavigator y, XPathNavigator styleName, XPathNavigator layoutNo, XPathNavigator layoutTemplate, XPathNavigator slMasterLink, XPathNavigator slMasterName, IList<XPathItem> slideNo, XPathNavigator dpName) {
        ContentIterator shapes = default(ContentIterator);
        ElementContentIterator listenerGroups = default(ElementContentIterator);
        ElementContentIterator listeners = default(ElementContentIterator);
        XmlQueryItemSequence typeItem = default(XmlQueryItemSequence);
        XmlQueryItemSequence positionItem = default(XmlQueryItemSequence);
        ElementContentIterator images = default(ElementContentIterator);
        XPathNavigator hrefNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        // WriteSlidePartsAndRootRelationships writes a notes slide for every page (WriteNotesSlide), so every slide links its own.
        output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("notesSlide");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/notesSlide");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // slideNo 3 gives ../notesSlides/notesSlide3.xml. The fixed Id "notesSlide" stays unique
        // because each slide part gets this one notes relationship.
        output.WriteStringUnchecked(string.Concat("../notesSlides/notesSlide", XsltConvert.ToString(slideNo), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // positions counts shapes per upper-cased type, so the second rectangle on a page gets
        // position 2 whatever other shapes lie between the two.
        Dictionary<string, int> positions = new Dictionary<string, int>();
        // childPosition counts every element child of the page and feeds the image relationship
        // Ids.
        int childPosition = 0;
        shapes.Create(y);
        while (shapes.MoveNext()) {
            XPathNavigator shape = shapes.Current;
            if (shape.NodeType != XPathNodeType.Element) {
                continue;
            }
            // The count goes up before the namespace test, so elements of other namespaces still
            // move it on even though they are skipped.
            childPosition = childPosition + 1;
            if (!string.Equals(shape.NamespaceURI, x.GetAtomizedName(9))) {
                continue;
            }
            // A frame showing a picture: the relationship of the p:pic that WriteSlidePicture and WritePictureFillAndShapeProperties write, Id
            // "sl" + slide + "Image" + position among the page's elements + the image's
            // generated id, target the copy of the picture in ppt/media.
            if (string.Equals(shape.LocalName, x.GetAtomizedName(189)) && !HasChildElement(x, shape, 373, 9) && !HasChildElement(x, shape, 374, 9)) {
                // Only the first image child of the frame is used.
                images.Create(shape, x.GetAtomizedName(118), x.GetAtomizedName(9));
                if (images.MoveNext()) {
                    hrefNav = SyncToNavigator(hrefNav, images.Current);
                    string href = hrefNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? hrefNav.Value : "";
                    // An image without a link attribute, or with an empty one, writes no
                    // relationship.
                    if (!string.Equals(href, "")) {
                        output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                        output.WriteStartAttributeUnchecked("Id");
                        // For example, slide 2, the page's third element and generated id "idA5"
                        // give "sl2Image3idA5".
                        output.WriteStringUnchecked(string.Concat("sl", XsltConvert.ToString(slideNo), "Image", XsltConvert.ToString((double)childPosition), x.GenerateId(images.Current)));
                        output.WriteEndAttributeUnchecked();
                        output.WriteStartAttributeUnchecked("Type");
                        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
                        output.WriteEndAttributeUnchecked();
                        output.WriteStartAttributeUnchecked("Target");
                        // Only the part after the first "/" is kept, so "Pictures/photo.png"
                        // becomes "../media/photo.png".
                        output.WriteStringUnchecked(string.Concat("../media/", XsltFunctions.SubstringAfter(href, "/")));
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                    }
                }
            }
            // custom-shape becomes CUSTOM. Other names are upper-cased, so "rect" gives "RECT" and
            // "frame" gives "FRAME".
            string shapeType = string.Equals(shape.LocalName, "custom-shape") ? "CUSTOM" : shape.LocalName.ToUpperInvariant();
            int position;
            // TryGetValue leaves 0 for a type not seen yet, so the first shape of each type gets
            // position 1.
            positions.TryGetValue(shapeType, out position);
            position = position + 1;
            positions[shapeType] = position;
            // Every event listener in every listener group of the shape triggers a sound
            // relationship call, each with the same type and position.
            listenerGroups.Create(shape, x.GetAtomizedName(24), x.GetAtomizedName(1));
            while (listenerGroups.MoveNext()) {
                listeners.Create(listenerGroups.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                while (listeners.MoveNext()) {
                    // The same type item is passed for two arguments of WriteSoundRelationship,
                    // the second and the last.
                    typeItem = XmlQueryItemSequence.CreateOrReuse(typeItem, XmlILStorageConverter.StringToAtomicValue(shapeType, 1, x));
                    positionItem = XmlQueryItemSequence.CreateOrReuse(positionItem, XmlILStorageConverter.StringToAtomicValue(XsltConvert.ToString((double)position), 1, x));
                    WriteSoundRelationship(x, listeners.Current, typeItem, positionItem, typeItem);
                }
            }
        }
        // The links of the page (groups included): those in the text of each text box through ProcessParagraphsAtFirstDepth,
        // with the frame's generated id as shapeId (the r:ids that WriteSlideParagraphRuns gives the runs), and
        DescendantIterator elements = default(DescendantIterator);
        // Every element below the page, groups included, in document order. Each is checked for
        // text box links, embedded objects, paragraph links and a click link, independently of one
        // another.
        elements.Create(y, x.GetTypeFilter(XPathNodeType.Element), false);
        while (elements.MoveNext()) {
            // parent is the element that holds the current one. For a text box it is the frame,
            // whose generated id names the shape.
            XPathNavigator parent = elements.Current.Clone();
            parent.MoveToParent();
            if (string.Equals(elements.Current.LocalName, x.GetAtomizedName(120)) && string.Equals(elements.Current.NamespaceURI, x.GetAtomizedName(9))) {
                ProcessParagraphsAtFirstDepth(x, elements.Current, x.TextRtfConstruction("", OdfToOoxUri), "", y, x.TextRtfConstruction(x.GenerateId(parent), OdfToOoxUri));
            }
            // the embedded object of a frame that WriteSlideObject writes: Id as WriteOleObjectGraphic gives its
            // p:oleObj, target the copy that WriteOleObjectCopy makes in ppt/embeddings/, or a linked object's file,
            string name = GetQualifiedName(elements.Current);
            if (string.Equals(name, "draw:object") || string.Equals(name, "draw:object-ole")) {
                // An href starting with "./" points inside the document package and is treated as
                // embedded. Anything else is treated as a linked file.
                string objectHref = GetHref(x, elements.Current);
                bool embedded = XsltFunctions.StartsWith(objectHref, "./");
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                // For example, slide 2 gives "Slide2_Ole" followed by the object's generated id.
                WriteLocalAttribute(output, "Id", string.Concat("Slide", XsltConvert.ToString(slideNo), "_Ole", x.GenerateId(elements.Current)));
                WriteLocalAttribute(output, "Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/oleObject");
                // For example, "./Object 1" gives "../embeddings/Object1.bin", with the space
                // removed. A linked object keeps its href unchanged as the target.
                WriteLocalAttribute(output, "Target", embedded ? string.Concat("../embeddings/", XsltFunctions.Translate(XsltFunctions.SubstringAfter(objectHref, "./"), " ", ""), ".bin") : objectHref);
                if (!embedded) {
                    WriteLocalAttribute(output, "TargetMode", "External");
                }
                output.WriteEndElement();
            }
            // the link of a paragraph that WriteTextParagraph writes (shapes, table cells, lists;
            // not the text box paragraphs of WriteSlideTextParagraph): Id the paragraph's generated id + "Link1", as WriteTextRunHyperlinkClick
            // names it, with Type and Target from WriteNestedLinkRelationshipTarget.
            if ((string.Equals(name, "text:p") || string.Equals(name, "text:h")) && !string.Equals(GetQualifiedName(parent), "draw:text-box") && FindNestedHref(x, elements.Current, value => true) != null) {
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                // The same generated id plus "Link1" must appear as the paragraph's r:id for the
                // link to resolve.
                WriteLocalAttribute(output, "Id", string.Concat(x.GenerateId(elements.Current), "Link1"));
                WriteNestedLinkRelationshipTarget(x, elements.Current, "", "", x.TextRtfConstruction(x.GenerateId(elements.Current), OdfToOoxUri), x.TextRtfConstruction("1", OdfToOoxUri));
                output.WriteEndElement();
            }
            // The click link that WriteShapeClickAction gives a shape's first event listener (Id the shape's
            // generated id + "Link"; page navigation actions need none), Type and Target from WriteHrefRelationshipTarget.
            listenerGroups.Create(elements.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
            while (listenerGroups.MoveNext()) {
                listeners.Create(listenerGroups.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                if (!listeners.MoveNext()) {
                    continue;
                }
                string action = ReadOwnAttribute(x, listeners.Current, 329, 26) ?? "";
                string href = ReadOwnAttribute(x, listeners.Current, 29, 30) ?? "";
                // A listener without an href, or one whose action is page navigation or stop,
                // needs no relationship.
                if (href.Length != 0 && Array.IndexOf(new[] { "previous-page", "next-page", "first-page", "last-page", "stop" }, action) < 0) {
                    output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                    WriteLocalAttribute(output, "Id", string.Concat(x.GenerateId(elements.Current), "Link"));
                    // none stands in for the inputs of WriteHrefRelationshipTarget that don't
                    // apply. The href itself is passed as a one-item sequence.
                    XmlQueryItemSequence none = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                    WriteHrefRelationshipTarget(x, none, none, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(href, 1, x)), none);
                    output.WriteEndElement();
                }
                break;
            }
        }
        // Bitmap fill images come last. They are read from styles.xml rather than from the page,
        // so each slide's part lists all of them.
        WriteFillImageRelationships(x);
    }

    /// <summary>
    /// Writes one image relationship per fill image of styles.xml, the bitmap fills that WriteFillImageBlip names
    /// "shapeFillImg" + the image's name with spaces as "_", with a copy of the image into
    /// ppt/media (a file is copied once, however many parts name it).
    /// </summary>
    private static void WriteFillImageRelationships(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        // Without styles.xml there are no fill images, and nothing is written.
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", OdfToOoxUri);
        if (styles == null) {
            return;
        }
        ElementContentIterator documentStyles = default(ElementContentIterator), officeStyles = default(ElementContentIterator), fillImages = default(ElementContentIterator);
        // The path runs from the document root element to its office styles and then to the fill
        // image definitions.
        documentStyles.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (documentStyles.MoveNext()) {
            officeStyles.Create(documentStyles.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
            while (officeStyles.MoveNext()) {
                fillImages.Create(officeStyles.Current, runtime.GetAtomizedName(131), runtime.GetAtomizedName(9));
                while (fillImages.MoveNext()) {
                    string href = ReadOwnAttribute(runtime, fillImages.Current, 29, 30) ?? "";
                    // A fill image with no link is skipped, so no relationship or copy is written
                    // for it.
                    if (href.Length == 0) {
                        continue;
                    }
                    // For example, name "Blue Sky" with href "Pictures/sky.png" gives Id
                    // "shapeFillImgBlue_Sky" and target "../media/sky.png".
                    WriteRelationship(output, string.Concat("shapeFillImg", XsltFunctions.Translate(ReadOwnAttribute(runtime, fillImages.Current, 40, 9) ?? "", " ", "_")), OfficeRelTypes + "image", string.Concat("../media/", XsltFunctions.SubstringAfter(href, "/")));
                    // The copy's target and the relationship's target both use the part of the
                    // href after the first "/", so they name the same media file.
                    output.WriteStartElement("pzip", "copy", PackageZipNs);
                    output.WriteStartAttribute("pzip", "source", PackageZipNs);
                    output.WriteString(href);
                    output.WriteEndAttribute();
                    output.WriteStartAttribute("pzip", "target", PackageZipNs);
                    output.WriteString(string.Concat("ppt/media/", XsltFunctions.SubstringAfter(href, "/")));
                    output.WriteEndAttribute();
                    output.WriteEndElement();
                }
            }
        }
    }

    /// <summary>
    /// Writes the relationships part of a slide's VML drawing: for every frame of the page that
    /// holds an OLE object, one image relationship to the object's preview picture, copied to
    /// ppt/media/oleObjectImage_id.png (id is the object's generated id). The relationship Id is
    /// "oleImage" followed by the frame's generated id, the o:relid the drawing gives the frame's
    /// picture shape.
    /// </summary>
    private static void WriteVmlOleImageRelationships(XmlQueryRuntime runtime, XPathNavigator current) {
        ElementContentIterator frames = default(ElementContentIterator);
        ContentIterator children = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        // The method writes the whole Relationships root itself, opening it here and closing it at
        // the end.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        // Only frames directly under the page are scanned. Frames inside groups get no preview
        // relationship.
        frames.Create(current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            children.Create(frames.Current);
            while (children.MoveNext()) {
                XPathNavigator child = children.Current;
                // Only element children in the drawing namespace with one of the two object names
                // count. Text, other elements and other namespaces are skipped.
                if (child.NodeType != XPathNodeType.Element || !string.Equals(child.NamespaceURI, runtime.GetAtomizedName(9))
                    || !(string.Equals(child.LocalName, runtime.GetAtomizedName(435)) || string.Equals(child.LocalName, runtime.GetAtomizedName(421)))) {
                    continue;
                }
                output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
                output.WriteStartAttributeUnchecked("Id");
                // The Id uses the frame's generated id while the target uses the object's, so a
                // frame "f1" holding object "o2" gives Id "oleImagef1" and target
                // "../media/oleObjectImage_o2.png".
                output.WriteStringUnchecked(string.Concat("oleImage", runtime.GenerateId(frames.Current)));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("../media/oleObjectImage_", runtime.GenerateId(child), ".png"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // One picture per frame, as the drawing has one shape per frame.
                break;
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the slide master's relationships after rId1 to rId9: rId10 and rId11 link the last
    /// two of its eleven layouts (StartLayoutNo + 9 and + 10), rId12 links its theme
    /// (themeN.xml with N = ThemeId), WriteMasterBackgroundImageRelationship adds the background picture of the master page, and
    /// WriteFillImageRelationships the images of bitmap fills.
    /// </summary>
    private static void WriteMasterLayoutThemeRelationships(XmlQueryRuntime runtime, double vmlPageNo, string pos, IList<XPathNavigator> slideMasterName, IList<XPathNavigator> slideNo, double ThemeId, double StartLayoutNo) {
        XmlQueryOutput output = runtime.Output;
        // Three fixed Ids continue after rId9: entries 0 and 1 are layouts and entry 2 is the
        // theme.
        string[] ids = { "rId10", "rId11", "rId12" };
        for (int index = 0; index < ids.Length; index++) {
            output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(ids[index]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked(index < 2 ? "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout" : "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(index < 2
                ? string.Concat("../slideLayouts/slideLayout", XsltConvert.ToString(StartLayoutNo + 9 + index), ".xml")
                : string.Concat("../theme/theme", XsltConvert.ToString(ThemeId), ".xml"));
            output.WriteEndAttributeUnchecked();
            // This closes the attribute list so that the element, which has no content, can be
            // ended with the unchecked call.
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        }
        // The background picture relationship follows the three fixed entries, and the fill images
        // come after it.
        WriteMasterBackgroundImageRelationship(runtime, vmlPageNo, pos, slideMasterName, slideNo, ThemeId, StartLayoutNo);
        WriteFillImageRelationships(runtime);
    }

    /// <summary>
    /// Writes the line and effect style lists and the background fill style list of the theme's
    /// format scheme, after its fill style list.
    /// </summary>
    private static void WriteFormatSchemeStyleLists(XmlQueryRuntime x) {
        // The work is handed in full to WriteLineAndEffectStyleLists, with nothing written around
        // the call.
        WriteLineAndEffectStyleLists(x);
    }

    /// <summary>
    /// Writes the theme's a:minorFont, the body font set that "+mn-lt", "+mn-ea" and "+mn-cs"
    /// refer to: Calibri for Latin text, no East Asian or complex-script default, and one a:font
    /// per script, in the same script order as the major font.
    /// </summary>
    private static void WriteThemeMinorFont(XmlQueryRuntime x) {
        XmlQueryOutput y = x.Output;
        y.WriteStartElement("a", "minorFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
        y.StartElementContentUnchecked();
        // latin, ea and cs are written first, as a:minorFont requires them before any a:font
        // entry.
        string[] slots = { "latin", "ea", "cs" };
        // ea and cs get an empty typeface attribute rather than no attribute at all.
        string[] slotFaces = { "Calibri", "", "" };
        for (int index = 0; index < slots.Length; index++) {
            y.WriteStartElementUnchecked("a", slots[index], "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked(slotFaces[index]);
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", slots[index], "http://schemas.openxmlformats.org/drawingml/2006/main");
        }
        // scripts and typefaces are parallel arrays: entry i of one goes with entry i of the
        // other. Both must keep the same order and length, 29 entries each.
        string[] scripts = { "Jpan", "Hang", "Hans", "Hant", "Arab", "Hebr", "Thai", "Ethi", "Beng", "Gujr", "Khmr", "Knda", "Guru", "Cans", "Cher", "Yiii", "Tibt", "Thaa", "Deva", "Telu", "Taml", "Syrc", "Orya", "Mlym", "Laoo", "Sinh", "Mong", "Viet", "Uigh" };
        string[] typefaces = { "MS PGothic", "Malgun Gothic", "SimSun", "PMingLiU", "Arial", "Arial", "Cordia New", "Nyala", "Vrinda", "Shruti", "DaunPenh", "Tunga", "Raavi", "Euphemia", "Plantagenet Cherokee", "Microsoft Yi Baiti", "Microsoft Himalaya", "MV Boli", "Mangal", "Gautami", "Latha", "Estrangelo Edessa", "Kalinga", "Kartika", "DokChampa", "Iskoola Pota", "Mongolian Baiti", "Arial", "Microsoft Uighur" };
        for (int index = 0; index < scripts.Length; index++) {
            // Each a:font carries one script code and its typeface as attributes, with no content.
            y.WriteStartElementUnchecked("a", "font", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("script");
            y.WriteStringUnchecked(scripts[index]);
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked(typefaces[index]);
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "font", "http://schemas.openxmlformats.org/drawingml/2006/main");
        }
        // This closes a:minorFont after the three slot elements and all the script fonts.
        y.WriteEndElement();
    }

    /// <summary>
    /// Writes the right-hand content placeholder of the two-content layout (id 4, idx 2, half
    /// size, beside the one WriteTwoContentLeftPlaceholder wrote), with the five sample text levels, then the date, footer and
    /// slide-number placeholders through WriteLayoutDatePlaceholder, numbered from 5.
    /// </summary>
    private static void WriteTwoContentRightPlaceholder(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> MasterName) {
        XmlQueryOutput output = x.Output;
        // The p:sp is opened with the checked writer. Everything inside it uses the unchecked
        // calls, and the final WriteEndElement closes it.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The a and r prefixes are declared on the p:sp so they are in scope for the unchecked
        // element writes inside it.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // cNvPr id 4 must be unique among the layout's shapes. The date, footer and slide-number
        // placeholders that follow take the ids from 5.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Content Placeholder 3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // noGrp="1" locks the placeholder against grouping.
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // With no type attribute the placeholder has the default type. idx 2 is the index slide
        // placeholders refer to it by, and sz half marks it as half size.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("half");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // Offset 4648200, 1600200 EMU is 5.08 in across and 1.75 in down. The extent of 4038600 by
        // 4525963 EMU is about 4.42 in by 4.95 in.
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("4648200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("1600200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("4038600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("4525963");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // An empty a:bodyPr leaves the text body settings to inheritance.
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // All nine levels get an empty a:defRPr and no attributes, so their formatting is
        // inherited.
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Five sample paragraphs, lvl 0 to 4, carry the prompt text for each outline level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Click to edit Master text styles");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The second sample paragraph, at lvl 1.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Second level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The third sample paragraph, at lvl 2.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Third level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The fourth sample paragraph, at lvl 3.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Fourth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The fifth and last sample paragraph, at lvl 4. Levels 6 to 9 have no sample text.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Fifth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This closes the text body, the last child of the p:sp.
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This closes the p:sp that the checked WriteStartElement opened at the top.
        output.WriteEndElement();
        // The date, footer and slide-number placeholders follow as shapes numbered from 5, after
        // this placeholder's id 4.
        WriteLayoutDatePlaceholder(x, y, MasterName, 5d);
    }

    /// <summary>
    /// Writes the lower right content placeholder of the comparison layout (id 6, idx 4, quarter
    /// size, under the text placeholder WriteComparisonRightTextPlaceholder wrote), with the five sample text levels, then the
    /// date, footer and slide-number placeholders through WriteLayoutDatePlaceholder, numbered from 7.
    /// </summary>
    private static void WriteComparisonRightContentPlaceholder(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> MasterName) {
        XmlQueryOutput output = runtime.Output;
        // The p:sp is opened with the checked writer and closed by the final WriteEndElement.
        // Everything between uses unchecked calls.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The a and r prefixes are declared here so they are in scope for the unchecked writes of
        // nested elements.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // cNvPr id 6 must be unique in the layout. The placeholders written afterwards start at 7.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Content Placeholder 5");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // sz quarter marks the placeholder as quarter size. idx 4 is the index slide placeholders
        // refer to it by.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("quarter");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // Offset 4645025, 2174875 EMU is about 5.08 in by 2.38 in. The extent of 4041775 by
        // 3951288 EMU is about 4.42 in by 4.32 in.
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("4645025");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("2174875");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("4041775");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("3951288");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // An empty a:bodyPr leaves body settings to inheritance.
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Nine level entries with empty a:defRPr keep every level's formatting inherited.
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The first of five sample paragraphs, lvl 0 to 4, one per outline level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Click to edit Master text styles");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The sample paragraph for lvl 1.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Second level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The sample paragraph for lvl 2.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Third level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The sample paragraph for lvl 3.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Fourth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The sample paragraph for lvl 4, the last one.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Fifth level");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This closes the p:sp opened at the top with the checked writer.
        output.WriteEndElement();
        // The date, footer and slide-number placeholders follow with ids from 7, after this
        // placeholder's 6.
        WriteLayoutDatePlaceholder(runtime, current, MasterName, 7d);
    }

    /// <summary>
    /// Writes the caption text placeholder of the picture-with-caption layout (id 4, idx 2, under
    /// the picture placeholder), unbulleted with sizes falling from 14 pt, then the date, footer and
    /// slide-number placeholders through WriteLayoutDatePlaceholder, numbered from 5.
    /// </summary>
    private static void WritePictureCaptionPlaceholder(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> MasterName) {
        XmlQueryOutput output = runtime.Output;
        // The p:sp is opened with the checked writer. Its contents use unchecked calls until the
        // closing WriteEndElement.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The a and r prefixes are declared on the p:sp for the unchecked writes of nested
        // elements.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // cNvPr id 4 must be unique in the layout. The date, footer and slide-number placeholders
        // take ids from 5.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("4");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Text Placeholder 3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // type body makes this a text placeholder rather than a content one. sz half and idx 2 set
        // its size and the index slide placeholders use.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("body");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("half");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Offset 1792288, 5367338 EMU is about 1.96 in by 5.87 in. The extent of 5486400 by 804862
        // EMU is 6 in by about 0.88 in.
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("1792288");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("5367338");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("5486400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("804862");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Level 1 has no margin or indent, no bullet, and 14 pt text, since sz counts hundredths
        // of a point.
        output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1400");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Each level indents 457200 EMU (0.5 in) more than the one before it. Level 2 uses 12 pt.
        output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("457200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 3 indents 914400 EMU (1 in) and uses 10 pt.
        output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 4 indents 1.5 in and uses 9 pt. The size stays at 900 from here on.
        output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1371600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 5 indents 2 in, still without a bullet, at 9 pt.
        output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1828800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2286000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2743200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3200400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 9 indents 3657600 EMU (4 in), the last of the 0.5 in steps.
        output.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3657600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("900");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // A single prompt paragraph at lvl 0. The caption shows no sample text for the deeper
        // levels.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lvl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Click to edit Master text styles");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This closes the p:sp opened with the checked writer.
        output.WriteEndElement();
        // The date, footer and slide-number placeholders follow with ids from 5.
        WriteLayoutDatePlaceholder(runtime, current, MasterName, 5d);
    }

    /// <summary>
    /// Writes the subtitle placeholder of the title-slide layout (id 3, idx 1): centred and
    /// unbulleted on every level, with WriteSubtitleLevel9Style adding level 9 for the subtitle style subtitleName, and
    /// the prompt paragraph. Then the date, footer and slide-number placeholders follow through
    /// go, numbered from 4.
    /// </summary>
    private static void WriteTitleSlideSubtitlePlaceholder(XmlQueryRuntime x, XPathNavigator y, XPathNavigator subtitleName, IList<XPathNavigator> MasterName) {
        XmlQueryOutput output = x.Output;
        // The p:sp is opened with the checked writer and closed by the WriteEndElement after the
        // text body.
        output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The a and r prefixes are declared here so they are in scope for the unchecked element
        // writes inside the shape.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // cNvPr id 3 must be unique in the layout. The placeholders written after this one start
        // at 4.
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("3");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Subtitle 2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // type subTitle with idx 1 marks this as the layout's subtitle placeholder.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("subTitle");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Offset 1371600, 3886200 EMU is 1.5 in by 4.25 in. The extent of 6400800 by 1752600 EMU
        // is 7 in by about 1.92 in.
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("1371600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("3886200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("6400800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("1752600");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // Every level is centred with no bullet, and its indent is 0. Only the left margin grows
        // from level to level.
        output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The left margin grows by 457200 EMU (0.5 in) per level: 0.5 in at level 2, reaching 3.5
        // in at level 8.
        output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("457200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1371600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1828800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2286000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2743200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 8 is the last one written here, with a margin of 3200400 EMU (3.5 in).
        output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3200400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("indent");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Level 9 comes from WriteSubtitleLevel9Style. It has to be written here, after level 8
        // and before a:lstStyle closes, so that the levels stay in order.
        WriteSubtitleLevel9Style(x, subtitleName, MasterName);
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The prompt paragraph has no a:pPr, so it sits at the first level.
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("Click to edit Master subtitle style");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This closes the p:sp opened at the top with the checked writer.
        output.WriteEndElement();
        // The date, footer and slide-number placeholders follow with ids from 4.
        WriteLayoutDatePlaceholder(x, y, MasterName, 4d);
    }

    /// <summary>
    /// Writes the footer placeholder and, after it, the slide-number placeholder of a layout or
    /// master, both numbered from startNo; each is written only when the master page input has a
    /// frame of that class.
    /// </summary>
    private static void WriteFooterAndSlideNumberPlaceholders(XmlQueryRuntime runtime, XPathNavigator context, double startNo, IList<XPathNavigator> smasterName) {
        // The work is handed to Footer_Placeholder_Shape with the same inputs.
        Footer_Placeholder_Shape(runtime, context, startNo, smasterName);
    }

    /// <summary>
    /// Writes the p:txBody of a date placeholder from the date-time frame of the first listed
    /// master page: its list style through WriteTextBoxListStyle and its paragraphs, with their date fields, through
    /// WriteTextBoxParagraphs. Without such a frame, or with a frame holding no text box, the body holds one empty
    /// paragraph. startNo is the shape number of the placeholder.
    /// </summary>
    private static void WriteDatePlaceholderTextBody(XmlQueryRuntime runtime, double startNo, IList<XPathNavigator> smasterName) {
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator masterStylesIter = default(ElementContentIterator);
        ElementContentIterator masterPageIter = default(ElementContentIterator);
        ElementContentIterator frameIter = default(ElementContentIterator);
        XPathNavigator nameNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        XPathNavigator dateFrame = null;
        // Only the first listed master is searched. An empty list gives the name "".
        string master = (0 < smasterName.Count) ? smasterName[0].Value : "";
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideLayouts.xsl");
        if (styles != null) {
            // The search runs from the document root element to its master styles and then to
            // their master pages. The first date-time frame of the named master is kept.
            documentIter.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
            while (dateFrame == null && documentIter.MoveNext()) {
                masterStylesIter.Create(documentIter.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                while (dateFrame == null && masterStylesIter.MoveNext()) {
                    masterPageIter.Create(masterStylesIter.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                    while (dateFrame == null && masterPageIter.MoveNext()) {
                        nameNav = SyncToNavigator(nameNav, masterPageIter.Current);
                        // Master pages with another name, or with no name, are skipped.
                        if (!(nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(nameNav.Value, master))) {
                            continue;
                        }
                        frameIter.Create(masterPageIter.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                        while (dateFrame == null && frameIter.MoveNext()) {
                            nameNav = SyncToNavigator(nameNav, frameIter.Current);
                            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(nameNav.Value, "date-time")) {
                                dateFrame = frameIter.Current.Clone();
                            }
                        }
                    }
                }
            }
        }
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // An empty a:bodyPr leaves body settings to inheritance.
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // The frame's own content is used only when it has a text box. A date-time frame with no
        // text box falls back to the empty paragraph.
        if (dateFrame != null && HasChildElement(runtime, dateFrame, 120, 9)) {
            // prId holds the frame's style attribute when it has one and stays empty otherwise.
            XmlQueryNodeSequence prId = XmlQueryNodeSequence.CreateOrReuse(null);
            nameNav = SyncToNavigator(nameNav, dateFrame);
            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
                prId.AddClone(nameNav);
            }
            // The list style is written before the paragraphs because a:lstStyle must come before
            // the a:p elements of a text body.
            WriteTextBoxListStyle(runtime, dateFrame, prId);
            WriteTextBoxParagraphs(runtime, dateFrame);
        } else {
            // A text body needs at least one a:p, so the fallback writes an empty one.
            output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the p:txBody of a slide-number placeholder: one paragraph holding a slidenum field
    /// whose placeholder text "‹#›" PowerPoint replaces with the number of each slide.
    /// </summary>
    private static void WriteSlideNumberTextBody(XmlQueryRuntime runtime, IList<XPathNavigator> smasterName, double startNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // An empty a:lstStyle leaves list settings to inheritance.
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // This is the same fixed field id that WriteTextField gives slide-number fields.
        output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("{763D1470-AB83-4C4C-B3B3-7F0C9DC8E8D6}");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("slidenum");
        output.WriteEndAttributeUnchecked();
        // a:rPr comes before a:t inside the field.
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The text is written as escape sequences for the two single angle quotes around "#".
        output.WriteString("\u2039#\u203A");
        output.WriteEndElement();
        output.WriteEndElement();
        // a:endParaRPr follows the field as the last child of the a:p.
        output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the a:lvl1pPr of a slide master's text style with its a:defRPr: sz, b and i from
    /// the text properties of the style in styles.xml named after the first span of the frame's
    /// text (or paragraphStyleName when no span names one), then the rest of the run properties
    /// from WriteKernStrikeAndColors. Without such a style the a:defRPr stays empty.
    /// </summary>
    private static void WriteMasterTextLevel1DefRPr(XmlQueryRuntime x, XPathNavigator presentationClass, XPathNavigator paragraphStyleName, IList<XPathNavigator> prId) {
        ElementContentIterator textBoxes = default(ElementContentIterator);
        ElementContentIterator paragraphs = default(ElementContentIterator);
        ElementContentIterator spans = default(ElementContentIterator);
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator sizeIterator = default(ElementContentIterator);
        XPathNavigator attributeNav = default(XPathNavigator);
        XPathNavigator found = null;
        XmlQueryOutput y = x.Output;
        string spanStyle = null;
        // The text boxes, paragraphs and spans of the frame are walked in document order. The
        // first span with a style attribute stops all three loops.
        textBoxes.Create(presentationClass, x.GetAtomizedName(120), x.GetAtomizedName(9));
        while (spanStyle == null && textBoxes.MoveNext()) {
            paragraphs.Create(textBoxes.Current, x.GetAtomizedName(16), x.GetAtomizedName(17));
            while (spanStyle == null && paragraphs.MoveNext()) {
                spans.Create(paragraphs.Current, x.GetAtomizedName(94), x.GetAtomizedName(17));
                while (spanStyle == null && spans.MoveNext()) {
                    attributeNav = SyncToNavigator(attributeNav, spans.Current);
                    if (attributeNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17))) {
                        spanStyle = attributeNav.Value;
                    }
                }
            }
        }
        // A frame whose spans name no style falls back to paragraphStyleName.
        string styleName = spanStyle ?? paragraphStyleName.Value;
        XPathNavigator styles = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
        // An empty name or a missing styles.xml skips the lookup, which leaves a:defRPr empty.
        if (styles != null && !string.Equals(styleName, "")) {
            styleIterator.Create(styles, x.GetNameFilter(4), false);
            while (found == null && styleIterator.MoveNext()) {
                attributeNav = SyncToNavigator(attributeNav, styleIterator.Current);
                // The first style in styles.xml with the matching name wins, and later ones are
                // not read.
                if (attributeNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(attributeNav.Value, styleName)) {
                    found = styleIterator.Current.Clone();
                }
            }
        }
        y.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        if (found != null) {
            // The style's properties children are scanned for a size in points. Sizes in other
            // units, such as percentages, are skipped, and the first size in points decides.
            sizeIterator.Create(found, x.GetAtomizedName(84), x.GetAtomizedName(6));
            while (sizeIterator.MoveNext()) {
                attributeNav = SyncToNavigator(attributeNav, sizeIterator.Current);
                if (attributeNav.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71)) && attributeNav.Value.EndsWith("pt", StringComparison.Ordinal)) {
                    // sz counts hundredths of a point, so "18pt" gives 1800 and "10.5pt" gives
                    // 1050.
                    double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(attributeNav.Value, "pt")) * 100;
                    // A size in points that doesn't parse writes no sz but still ends the scan.
                    if (!double.IsNaN(size)) {
                        y.WriteStartAttributeLocalName("sz");
                        y.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                        y.WriteEndAttribute();
                    }
                    break;
                }
            }
            // b and i are attributes too, so they are written before WriteKernStrikeAndColors can
            // add any child elements.
            if (HasChildAttribute(x, found, 84, 6, 160, 71, "bold")) {
                y.WriteStartAttributeLocalName("b");
                y.WriteStringUnchecked("1");
                y.WriteEndAttribute();
            }
            if (HasChildAttribute(x, found, 84, 6, 161, 71, "italic")) {
                y.WriteStartAttributeLocalName("i");
                y.WriteStringUnchecked("1");
                y.WriteEndAttribute();
            }
            // The rest of the run properties are written only when the style was found.
            WriteKernStrikeAndColors(x, found, null, null, null);
        }
        // This closes a:defRPr. With no style found it stays empty.
        y.WriteEndElement();
    }

    /// <summary>
    /// Writes the child elements of a handout header or footer a:defRPr whose attributes WriteHandoutRunStyleAttributes just
    /// wrote: for the style named textId (or else the paragraph style ParId) among the styles of
    /// the context's document, a:solidFill from its colour, then the shadow and fonts through WriteTextShadowAndFonts.
    /// With no such style nothing is written.
    /// </summary>
    private static void WriteHandoutFillAndFonts(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> Id, XPathNavigator headerFooterText, XPathNavigator ParId, XPathNavigator textId) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator colorIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator colorNav = default(XPathNavigator);
        XPathNavigator found = null;
        XmlQueryOutput output = runtime.Output;
        // Only the context's own document is searched for the style; styles.xml is not.
        XPathNavigator root = context.Clone();
        root.MoveToRoot();
        // textId is tried before ParId. An empty name is skipped, so the paragraph style is used
        // when no text style is named.
        string[] names = { textId.Value, ParId.Value };
        for (int nameIndex = 0; found == null && nameIndex < names.Length; nameIndex++) {
            if (string.Equals(names[nameIndex], "")) {
                continue;
            }
            styleIterator.Create(root, runtime.GetNameFilter(4), false);
            while (styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                // The first style with the matching name wins, and its search stops there.
                if (styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, names[nameIndex])) {
                    found = styleIterator.Current.Clone();
                    break;
                }
            }
        }
        // With no style found, neither a fill nor shadow and fonts are written.
        if (found == null) {
            return;
        }
        string color = "";
        colorIterator.Create(found, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (colorIterator.MoveNext()) {
            colorNav = SyncToNavigator(colorNav, colorIterator.Current);
            // The first properties child that has a colour decides. For example, "#1F497D" gives
            // "1F497D".
            if (colorNav.MoveToAttribute(runtime.GetAtomizedName(135), runtime.GetAtomizedName(71))) {
                color = XsltFunctions.SubstringAfter(colorNav.Value, "#");
                break;
            }
        }
        // A colour without "#" leaves an empty string and no a:solidFill. Shadow and fonts are
        // still written after it.
        if (!string.Equals(color, "")) {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(color);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        WriteTextShadowAndFonts(runtime, found, null, null, null);
    }

    /// <summary>
    /// Writes the line-end children of an a:ln after its fill: the dash preset, the line join, the
    /// head end and the tail end, all through WriteLineDashJoinAndHeadEnd.
    /// </summary>
    private static void WriteLineDashJoinAndEnds(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> parentStyle) {
        // The work is handed in full to WriteLineDashJoinAndHeadEnd with the same inputs.
        WriteLineDashJoinAndHeadEnd(x, y, parentStyle);
    }

    /// <summary>
    /// Writes the a:tailEnd of a line from its end marker: the type from the marker name (through
    /// WriteArrowHeadType) and, when the marker has a width, the w and len sizes that WriteLineEndSize derives from it. A line
    /// without an end marker, or with an empty one, gets no a:tailEnd.
    /// </summary>
    private static void WriteLineTailEnd(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> parentStyle) {
        XPathNavigator markerNav = default(XPathNavigator);
        XPathNavigator widthNav = default(XPathNavigator);
        XmlQueryNodeSequence markerTypes = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence measureNodes = default(XmlQueryNodeSequence);
        XmlQueryOutput output = x.Output;
        markerNav = SyncToNavigator(markerNav, y);
        // A missing or empty end marker means no a:tailEnd is written at all.
        if (!markerNav.MoveToAttribute(x.GetAtomizedName(417), x.GetAtomizedName(9)) || string.Equals(markerNav.Value, "")) {
            return;
        }
        output.WriteStartElement("a", "tailEnd", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The type attribute is opened here, and WriteArrowHeadType writes its value as text
        // inside it before it is closed.
        output.WriteStartAttribute("", "type", "");
        markerTypes = XmlQueryNodeSequence.CreateOrReuse(markerTypes);
        // markerTypes passes the end marker attribute on as a one-node sequence.
        markerTypes.AddClone(markerNav);
        WriteArrowHeadType(x, markerTypes);
        output.WriteEndAttribute();
        widthNav = SyncToNavigator(widthNav, y);
        // Without a marker width the a:tailEnd carries only its type.
        if (widthNav.MoveToAttribute(x.GetAtomizedName(418), x.GetAtomizedName(9))) {
            string measure = widthNav.Value;
            // WriteMeasureUnit writes the unit of the width into a fragment; the number before it goes to WriteLineEndSize,
            // so "0.3cm" hands "0.3" on.
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            measureNodes = XmlQueryNodeSequence.CreateOrReuse(measureNodes);
            measureNodes.AddClone(widthNav);
            WriteMeasureUnit(x, measureNodes);
            // EndRtfConstruction returns the captured unit and resets output to the real writer
            // before WriteLineEndSize writes its attributes onto a:tailEnd.
            WriteLineEndSize(x, XsltFunctions.SubstringBefore(measure, x.EndRtfConstruction(out output).Value));
        }
        // This closes a:tailEnd after its type and any size attributes.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes, as text, the DrawingML preset of the shape a connector end refers to, shapeIds holding
    /// the connector's start-shape or end-shape attribute: the shape on the same page whose id
    /// matches. A rect gives "rect", an ellipse or circle "ellipse", a custom shape the preset of
    /// its enhanced-geometry type (for example "octagon", "hexagon", "can"), and any other shape
    /// "rect". No matching shape writes nothing.
    /// </summary>
    private static void WriteConnectedShapePreset(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> shapeIds) {
        ElementContentIterator geometries = default(ElementContentIterator);
        XPathNavigator idNav = default(XPathNavigator);
        XPathNavigator typeNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        // An empty list or an empty id writes nothing.
        if (shapeIds.Count == 0 || string.Equals(shapeIds[0].Value, "")) {
            return;
        }
        XPathNavigator page = y.Clone();
        // This climbs from the connector to its page element, and the empty body is intended: all
        // the work is in the condition. At the document root MoveToParent fails and the loop stops
        // there.
        while (!(page.NodeType == XPathNodeType.Element && string.Equals(page.LocalName, x.GetAtomizedName(177)) && string.Equals(page.NamespaceURI, x.GetAtomizedName(9))) && page.MoveToParent()) {
        }
        // Every element below the page, groups included, is visited in document order. The first
        // one whose id matches decides.
        XPathNodeIterator shapes = page.SelectDescendants(XPathNodeType.Element, false);
        while (shapes.MoveNext()) {
            // Elements outside the namespace checked here are passed over.
            if (!string.Equals(shapes.Current.NamespaceURI, x.GetAtomizedName(9))) {
                continue;
            }
            idNav = SyncToNavigator(idNav, shapes.Current);
            if (!(idNav.MoveToAttribute(x.GetAtomizedName(18), x.GetAtomizedName(9)) && string.Equals(idNav.Value, shapeIds[0].Value))) {
                continue;
            }
            string localName = shapes.Current.LocalName;
            string preset = "rect";
            // A circle counts as an ellipse too.
            if (string.Equals(localName, x.GetAtomizedName(428)) || string.Equals(localName, "circle")) {
                preset = "ellipse";
            }
            else if (string.Equals(localName, x.GetAtomizedName(429))) {
                geometries.Create(shapes.Current, x.GetAtomizedName(419), x.GetAtomizedName(9));
                if (geometries.MoveNext()) {
                    typeNav = SyncToNavigator(typeNav, geometries.Current);
                    string type = typeNav.MoveToAttribute(x.GetAtomizedName(420), x.GetAtomizedName(9)) ? typeNav.Value : "";
                    // ODF names that differ from the DrawingML preset are mapped; the others keep
                    // their name when it is a preset this converter knows.
                    switch (type) {
                        // These types share their name with the DrawingML preset and are copied
                        // unchanged.
                        case "ellipse": case "octagon": case "pentagon": case "hexagon": case "cube": case "parallelogram": case "can": case "trapezoid": case "diamond":
                            preset = type;
                            break;
                        // For example, "isosceles-triangle" becomes "triangle". An
                        // enhanced-geometry type not listed, or a custom shape without geometry,
                        // stays "rect".
                        case "isosceles-triangle":
                            preset = "triangle";
                            break;
                        case "right-triangle":
                            preset = "rtTriangle";
                            break;
                        case "forbidden":
                            preset = "noSmoking";
                            break;
                        case "round-rectangle":
                            preset = "roundRect";
                            break;
                    }
                }
            }
            // The first match is written and ends the method, so later elements with the same id
            // are never reached.
            output.WriteString(preset);
            return;
        }
    }

    /// <summary>
    /// Writes, as text, the shape id, the cNvPr id, that the slide gives the shape whose draw:id is
    /// shapeId, on the page of the connector y. Shapes are numbered in document order from 2 (1
    /// is the slide's shape tree), counting frames, rectangles, ellipses, circles, custom shapes,
    /// lines, connectors and groups, and the shapes inside a group after the group itself. No
    /// shape with that id writes nothing.
    /// </summary>
    private static void WriteConnectedShapeId(XmlQueryRuntime x, XPathNavigator y, double xScalingFactor, XPathNavigator shapeId) {
        ContentIterator children = default(ContentIterator);
        XPathNavigator idNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        // An empty id writes nothing.
        if (string.Equals(shapeId.Value, "")) {
            return;
        }
        XPathNavigator page = y.Clone();
        while (!(page.NodeType == XPathNodeType.Element && string.Equals(page.LocalName, x.GetAtomizedName(177)) && string.Equals(page.NamespaceURI, x.GetAtomizedName(9))) && page.MoveToParent()) {
        }
        // Only these local names take a shape number. Other elements and text don't move the
        // counter.
        string[] counted = { "frame", "rect", "ellipse", "circle", "custom-shape", "line", "connector", "g" };
        // The counter starts at 1 so that the first counted shape gets 2.
        int counter = 1;
        // Depth-first walk of the page and its groups, in document order.
        Stack<XPathNavigator> pending = new Stack<XPathNavigator>();
        List<XPathNavigator> level = new List<XPathNavigator>();
        children.Create(page);
        while (children.MoveNext()) {
            level.Add(children.Current.Clone());
        }
        // Children are pushed in reverse so that the first child is popped first, which keeps
        // document order.
        for (int index = level.Count - 1; index >= 0; index--) {
            pending.Push(level[index]);
        }
        while (pending.Count > 0) {
            XPathNavigator node = pending.Pop();
            // Skipped nodes are not descended into, so only the page and its groups are walked.
            // Frame contents are not.
            if (node.NodeType != XPathNodeType.Element || !string.Equals(node.NamespaceURI, x.GetAtomizedName(9)) || Array.IndexOf(counted, node.LocalName) < 0) {
                continue;
            }
            counter = counter + 1;
            idNav = SyncToNavigator(idNav, node);
            if (idNav.MoveToAttribute(x.GetAtomizedName(18), x.GetAtomizedName(9)) && string.Equals(idNav.Value, shapeId.Value)) {
                // For example, with a rectangle followed by a group that holds a frame, the
                // rectangle is 2, the group 3 and the frame 4.
                output.WriteString(XsltConvert.ToString((double)counter));
                return;
            }
            if (string.Equals(node.LocalName, "g")) {
                // The level list is reused. The group's children go on top of the stack, so they
                // come before the group's following siblings.
                level.Clear();
                children.Create(node);
                while (children.MoveNext()) {
                    level.Add(children.Current.Clone());
                }
                for (int index = level.Count - 1; index >= 0; index--) {
                    pending.Push(level[index]);
                }
            }
        }
    }

    /// <summary>
    /// Writes the idx attribute of the a:stCxn the caller has open: the connection site of the
    /// start shape that the ODF glue point stGluePoint names. The four standard glue points (top,
    /// right, bottom, left) map onto the sites of the shape's preset, which DrawingML numbers
    /// counter-clockwise from the top: with maxstartSpgluePoint_count sites, top is 0, left a
    /// quarter of the way round, bottom half way and right three quarters. Other glue points keep
    /// their number, wrapped to the site count.
    /// </summary>
    private static void WriteStartConnectionSiteIdx(XmlQueryRuntime x, XPathNavigator startShapeId, XPathNavigator endGluePoint, XPathNavigator stGluePoint, XPathNavigator maxendSpgluePoint_count, XPathNavigator maxstartSpgluePoint_count, XPathNavigator endShapepreset_Geometry, XPathNavigator startShapepreset_Geometry, XPathNavigator y2, XPathNavigator y1, XPathNavigator x2, XPathNavigator x1, IList<XPathItem> grpFlag, IList<XPathItem> NvPrId, IList<XPathItem> connectorType, IList<XPathItem> shapeCount, IList<XPathItem> fileName) {
        XmlQueryOutput output = x.Output;
        // Only the start glue point and the start shape's site count are used; the other inputs
        // take no part in the result.
        double glue = XsltConvert.ToDouble(stGluePoint.Value);
        double sites = XsltConvert.ToDouble(maxstartSpgluePoint_count.Value);
        // A site count that is missing, doesn't parse or is below 1 counts as 4.
        if (double.IsNaN(sites) || sites < 1) {
            sites = 4;
        }
        double site;
        // A glue point that doesn't parse maps to site 0.
        if (double.IsNaN(glue)) {
            site = 0;
        }
        else if (glue == 0) {
            site = 0;
        }
        else if (glue == 1) {
            // With 4 sites, right gives 3, bottom 2 and left 1. With 8 sites they give 6, 4 and 2.
            // With 6 sites, right gives floor(4.5) = 4.
            site = Math.Floor(sites * 3 / 4);
        }
        else if (glue == 2) {
            site = Math.Floor(sites / 2);
        }
        else if (glue == 3) {
            site = Math.Floor(sites / 4);
        }
        else {
            // Glue point 5 on a shape with 4 sites gives 1; on a shape with 8 sites it stays 5.
            site = glue % sites;
        }
        // Only the idx attribute is written here. The caller owns the a:stCxn element.
        output.WriteStartAttribute("", "idx", "");
        output.WriteString(XsltConvert.ToString(site));
        output.WriteEndAttribute();
    }

    /// <summary>
    /// Writes the a:endCxn of a connector, inside the cNvCxnSpPr the caller has open: the id of
    /// the shape its end-shape attribute names (through m) and the connection site its end glue
    /// point maps to, by the same rule WriteStartConnectionSiteIdx uses for the start. A connector without an end glue point
    /// or whose end shape is not found gets no a:endCxn.
    /// </summary>
    private static void WriteEndConnection(XmlQueryRuntime x, XPathNavigator y, double xScalingFactor, XPathNavigator endGluePoint, XPathNavigator stGluePoint, XPathNavigator maxendSpgluePoint_count, XPathNavigator maxstartSpgluePoint_count, XPathNavigator endShapepreset_Geometry, XPathNavigator startShapepreset_Geometry, XPathNavigator y2, XPathNavigator y1, XPathNavigator x2, XPathNavigator x1, IList<XPathItem> grpFlag, IList<XPathItem> NvPrId, IList<XPathItem> connectorType, IList<XPathItem> shapeCount, IList<XPathItem> fileName) {
        XPathNavigator endShapeNav = default(XPathNavigator);
        XPathNavigator glueNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        glueNav = SyncToNavigator(glueNav, y);
        // Without an end glue point attribute the connector gets no a:endCxn.
        if (!glueNav.MoveToAttribute(x.GetAtomizedName(288), x.GetAtomizedName(9))) {
            return;
        }
        endShapeNav = SyncToNavigator(endShapeNav, y);
        string endShape = endShapeNav.MoveToAttribute(x.GetAtomizedName(286), x.GetAtomizedName(9)) ? endShapeNav.Value : "";
        // The shape id is captured into a text fragment so it can be tested before anything is
        // written. output points at the fragment until EndRtfConstruction resets it.
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
        WriteConnectedShapeId(x, y, xScalingFactor, x.TextRtfConstruction(endShape, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        XPathNavigator endShapeId = x.EndRtfConstruction(out output);
        // An end shape not found on the page gives an empty id and no a:endCxn.
        if (string.Equals(endShapeId.Value, "")) {
            return;
        }
        double glue = XsltConvert.ToDouble(endGluePoint.Value);
        double sites = XsltConvert.ToDouble(maxendSpgluePoint_count.Value);
        if (double.IsNaN(sites) || sites < 1) {
            sites = 4;
        }
        // For example, glue point 2 on a shape with 6 sites gives 3, and glue point 7 on a shape
        // with 4 sites gives 3.
        double site = double.IsNaN(glue) || glue == 0 ? 0 : glue == 1 ? Math.Floor(sites * 3 / 4) : glue == 2 ? Math.Floor(sites / 2) : glue == 3 ? Math.Floor(sites / 4) : glue % sites;
        // id is written before idx in a:endCxn.
        output.WriteStartElement("a", "endCxn", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttribute("", "id", "");
        output.WriteString(endShapeId.Value);
        output.WriteEndAttribute();
        output.WriteStartAttribute("", "idx", "");
        output.WriteString(XsltConvert.ToString(site));
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the content of a table cell's a:tcPr from the cell style styleName in fileName (or in
    /// styles.xml): the margins marL, marR, marT and marB from its paddings (EMU, 360000 per cm)
    /// and the anchor from its vertical alignment as attributes, then the six border lines through
    /// WriteTableCellBorders, then the cell fill, a:solidFill from the cell's background colour or the area fill colour
    /// of its graphic properties. A cell without a style gets only the borders.
    /// </summary>
    private static void WriteTableCellProperties(XmlQueryRuntime runtime, XPathNavigator current, string fileName, IList<XPathNavigator> tableStyles, XPathNavigator styleName, IList<XPathNavigator> columnStyles, double rowNo, double colNo, string cellId, string grpFlag, string UniqueId) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator attributeNav = default(XPathNavigator);
        XPathNavigator found = null;
        XmlQueryOutput output = runtime.Output;
        // An empty style name skips the lookup, so the cell gets only its borders.
        if (!string.Equals(styleName.Value, "")) {
            // fileName's document is searched first, then styles.xml. The first style with the
            // name wins.
            XPathNavigator[] documents = { runtime.ExternalContext.GetDataSource(fileName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/tables.xsl"), runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/tables.xsl") };
            for (int documentIndex = 0; found == null && documentIndex < documents.Length; documentIndex++) {
                if (documents[documentIndex] == null) {
                    continue;
                }
                styleIterator.Create(documents[documentIndex], runtime.GetNameFilter(4), false);
                while (found == null && styleIterator.MoveNext()) {
                    styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                    if (styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, styleName.Value)) {
                        found = styleIterator.Current.Clone();
                    }
                }
            }
        }
        string fillColor = null;
        if (found != null) {
            // Only the first cell properties child of the style is read.
            propertiesIterator.Create(found, runtime.GetAtomizedName(422), runtime.GetAtomizedName(6));
            if (propertiesIterator.MoveNext()) {
                XPathNavigator cellProperties = propertiesIterator.Current.Clone();
                string[] margins = { "marL", "marR", "marT", "marB" };
                // margins and paddings are paired by index, so reordering one array means
                // reordering the other the same way.
                int[] paddings = { 90, 92, 91, 93 };
                for (int index = 0; index < margins.Length; index++) {
                    attributeNav = SyncToNavigator(attributeNav, cellProperties);
                    // A missing padding writes no margin attribute for that side.
                    if (!attributeNav.MoveToAttribute(runtime.GetAtomizedName(paddings[index]), runtime.GetAtomizedName(71))) {
                        continue;
                    }
                    string length = attributeNav.Value;
                    double emu = double.NaN;
                    // For example, "0.1cm" gives 36000, "2mm" 72000, "0.1in" 91440 and "3pt"
                    // 38100.
                    if (length.EndsWith("cm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "cm")) * 360000;
                    else if (length.EndsWith("mm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "mm")) * 36000;
                    else if (length.EndsWith("in", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "in")) * 914400;
                    else if (length.EndsWith("pt", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "pt")) * 12700;
                    // A unit other than the four, or a number that doesn't parse, writes nothing
                    // for that side.
                    if (!double.IsNaN(emu)) {
                        output.WriteStartAttributeLocalName(margins[index]);
                        output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(emu)));
                        output.WriteEndAttribute();
                    }
                }
                attributeNav = SyncToNavigator(attributeNav, cellProperties);
                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(6))) {
                    // middle gives ctr, bottom gives b and top gives t. Any other value writes no
                    // anchor.
                    string anchor = string.Equals(attributeNav.Value, "middle") ? "ctr" : string.Equals(attributeNav.Value, "bottom") ? "b" : string.Equals(attributeNav.Value, "top") ? "t" : null;
                    if (anchor != null) {
                        output.WriteStartAttributeLocalName("anchor");
                        output.WriteStringUnchecked(anchor);
                        output.WriteEndAttribute();
                    }
                }
                attributeNav = SyncToNavigator(attributeNav, cellProperties);
                // Only a colour starting with "#" sets the fill, so "#FFCC00" gives "FFCC00". Any
                // other value falls through to the graphic properties.
                if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(424), runtime.GetAtomizedName(71)) && XsltFunctions.StartsWith(attributeNav.Value, "#")) {
                    fillColor = XsltFunctions.SubstringAfter(attributeNav.Value, "#");
                }
            }
            // The graphic properties are tried only when the cell properties set no colour.
            if (fillColor == null) {
                propertiesIterator.Create(found, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
                if (propertiesIterator.MoveNext()) {
                    attributeNav = SyncToNavigator(attributeNav, propertiesIterator.Current);
                    // The fill colour counts only when the fill kind is exactly "solid".
                    bool solid = attributeNav.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(9)) && string.Equals(attributeNav.Value, "solid");
                    attributeNav = SyncToNavigator(attributeNav, propertiesIterator.Current);
                    if (solid && attributeNav.MoveToAttribute(runtime.GetAtomizedName(61), runtime.GetAtomizedName(9))) {
                        fillColor = XsltFunctions.SubstringAfter(attributeNav.Value, "#");
                    }
                }
            }
        }
        // The border lines come after all attributes and before the fill, as a:tcPr requires.
        WriteTableCellBorders(runtime, current, styleName);
        // An empty colour writes no a:solidFill.
        if (fillColor != null && !string.Equals(fillColor, "")) {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(fillColor);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes "1" when the sound of a shape (FilePath) already belongs to an earlier shape of the
    /// same kind on the page, so that its relationship is not written twice. Each node of Page
    /// (the page holding the shape) is searched: shapes inside groups through WriteGroupShapeDuplicateSoundFlags when the shape
    /// is in a group (isCalledFromGroup is "GROUP"), shapes on the page itself through WritePageFrameDuplicateSoundFlags.
    /// </summary>
    private static void WriteDuplicateSoundFlag(XmlQueryRuntime runtime, IList<XPathNavigator> FilePath, string ShapePosition, IList<XPathNavigator> Page, string ShapeType, string isCalledFromGroup) {
        // Each node of Page is searched in turn. Both writers also receive the whole Page list
        // along with the current node.
        for (int index = 0; index < Page.Count; index++) {
            // The choice depends only on isCalledFromGroup being exactly "GROUP"; any other value
            // takes the page path.
            if (string.Equals(isCalledFromGroup, "GROUP")) {
                WriteGroupShapeDuplicateSoundFlags(runtime, Page[index], isCalledFromGroup, ShapeType, Page, ShapePosition, FilePath);
            }
            else {
                WritePageFrameDuplicateSoundFlags(runtime, Page[index], isCalledFromGroup, ShapeType, Page, ShapePosition, FilePath);
            }
        }
    }

    /// <summary>
    /// Adds the text-direction and fit settings of a shape's text body to the a:bodyPr the caller
    /// has open, from the graphic properties properties of its style: vert="vert" for top-to-bottom
    /// writing, then the insets, wrap and autofit that InsertBodyPropertiesContent writes.
    /// </summary>
    private static void InsertTextDirectionAndFit(XmlQueryRuntime runtime, XPathNavigator properties, string customShape, IList<XPathNavigator> gr, string fileName) {
        XPathNavigator modeNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        modeNav = SyncToNavigator(modeNav, properties);
        // Only the writing mode "tb-rl" sets vert. Other modes leave the text horizontal.
        if (modeNav.MoveToAttribute(runtime.GetAtomizedName(78), runtime.GetAtomizedName(6)) && string.Equals(modeNav.Value, "tb-rl")) {
            // vert is written first because attributes of a:bodyPr must come before any child
            // element that InsertBodyPropertiesContent adds.
            output.WriteStartAttributeLocalName("vert");
            output.WriteStringUnchecked("vert");
            output.WriteEndAttribute();
        }
        InsertBodyPropertiesContent(runtime, properties);
    }

    /// <summary>
    /// Writes the content of an effect's p:cTn: its start condition (the effect's begin delay in
    /// milliseconds, 0 by default) and the behaviour that shows or hides the target shape, a
    /// p:set of style.visibility to "visible" for entrance effects and "hidden" for exit effects,
    /// lasting one millisecond. The target is the shape that WriteAnimationTargetShapeId finds for the effect's target
    /// element, with the paragraph range that WriteTargetParagraphIndex finds when the target is a paragraph. A disabled
    /// effect (enabled is "false") gets only its start condition.
    /// </summary>
    private static void WriteEffectConditionAndVisibility(XmlQueryRuntime x, XPathNavigator y, XPathNavigator presetSubtype, XPathNavigator presetId, XPathNavigator presetClass, XPathNavigator enabled) {
        DescendantIterator targets = default(DescendantIterator);
        XPathNavigator attributeNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        string delay = "0";
        attributeNav = SyncToNavigator(attributeNav, y);
        // All attributes of the effect node are scanned, looking for begin in the namespace
        // checked here.
        if (attributeNav.MoveToFirstAttribute()) {
            do {
                // smil:begin such as "0.5s" or "2s" gives the delay in milliseconds.
                if (string.Equals(attributeNav.LocalName, "begin") && string.Equals(attributeNav.NamespaceURI, x.GetAtomizedName(416))) {
                    string begin = attributeNav.Value;
                    // A trailing "s" is dropped: "0.5s" gives 500, "2s" gives 2000, and "3" with
                    // no unit gives 3000. A value that doesn't parse, such as "indefinite", leaves
                    // "0".
                    double seconds = XsltConvert.ToDouble(begin.EndsWith("s", StringComparison.Ordinal) ? begin.Substring(0, begin.Length - 1) : begin);
                    if (!double.IsNaN(seconds)) {
                        delay = XsltConvert.ToString(XsltFunctions.Round(seconds * 1000));
                    }
                }
            } while (attributeNav.MoveToNextAttribute());
        }
        // The start condition is written for enabled and disabled effects alike.
        output.WriteStartElement("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("delay");
        output.WriteStringUnchecked(delay);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        // A disabled effect stops after its start condition, with no child behaviours.
        if (string.Equals(enabled.Value, "false")) {
            return;
        }
        // The target element id of the first animation child names the shape.
        string target = null;
        // The descendant elements of the effect are walked in document order. The first one with a
        // target attribute names the shape.
        targets.Create(y, x.GetTypeFilter(XPathNodeType.Element), false);
        while (target == null && targets.MoveNext()) {
            attributeNav = SyncToNavigator(attributeNav, targets.Current);
            if (attributeNav.MoveToAttribute(x.GetAtomizedName(415), x.GetAtomizedName(416))) {
                target = attributeNav.Value;
            }
        }
        // With no target, no behaviour is written.
        if (target == null) {
            return;
        }
        XPathNavigator targetId = x.TextRtfConstruction(target, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl");
        // The output of WriteAnimationTargetShapeId is captured, and only the part before the
        // first "$" is kept as the shape id.
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
        WriteAnimationTargetShapeId(x, y, targetId);
        string spid = XsltFunctions.SubstringBefore(x.EndRtfConstruction(out output).Value, "$");
        // Captured text without a "$" gives an empty id and no behaviour.
        if (string.Equals(spid, "")) {
            return;
        }
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
        // The paragraph index is captured the same way. "" means the target is the whole shape.
        WriteTargetParagraphIndex(x, y, targetId);
        string paragraph = x.EndRtfConstruction(out output).Value;
        // Only the preset class "exit" hides the shape. Every other class, "entrance" included,
        // shows it.
        string visibility = string.Equals(presetClass.Value, "exit") ? "hidden" : "visible";
        output.WriteStartElement("p", "childTnLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "set", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "cBhvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The inner p:cTn gets id 6, a duration of 1 ms and fill hold, so the visibility change
        // stays in force after it ends.
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("dur");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fill");
        output.WriteStringUnchecked("hold");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("p", "stCondLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "cond", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("delay");
        // A hiding set waits 499 ms, while a showing set starts at once.
        output.WriteStringUnchecked(string.Equals(visibility, "hidden") ? "499" : "0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "tgtEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "spTgt", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("spid");
        output.WriteStringUnchecked(spid);
        output.WriteEndAttributeUnchecked();
        if (!string.Equals(paragraph, "")) {
            // A paragraph target narrows the shape to a single paragraph: st and end carry the
            // same index, for example 2 and 2.
            output.WriteStartElement("p", "txEl", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElement("p", "pRg", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("st");
            output.WriteStringUnchecked(paragraph);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("end");
            output.WriteStringUnchecked(paragraph);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "attrNameLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "attrName", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteString("style.visibility");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "to", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("p", "strVal", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked(visibility);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the rest of a p:pic after its non-visual properties: p:blipFill with the picture
    /// relationship imageRelId, stretched to fill the frame, and p:spPr with the frame's position
    /// and size (svg:x, y, width and height of the image's parent frame, in EMU) and a rectangle
    /// geometry.
    /// </summary>
    private static void WritePictureFillAndShapeProperties(XmlQueryRuntime x, XPathNavigator y, XPathNavigator imageId, XPathNavigator imageRelId, XPathNavigator generatedId, string NvPrId, XPathNavigator grStyle, string grpFlag, IList<XPathItem> fileName, string master, XPathNavigator picNo, IList<XPathItem> imageNo) {
        XPathNavigator frame = default(XPathNavigator);
        XPathNavigator lengthNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("p", "blipFill", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("a", "blip", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttribute("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // imageRelId must equal the Id of the image relationship written for this picture in the
        // slide's relationships.
        output.WriteStringUnchecked(imageRelId.Value);
        output.WriteEndAttribute();
        output.WriteEndElement();
        // An a:stretch holding an empty a:fillRect stretches the picture over the whole frame.
        output.WriteStartElement("a", "stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        frame = SyncToNavigator(frame, y);
        // y is the image. Its parent frame carries the position and size.
        frame.MoveToParent();
        string[] values = new string[4];
        int[] names = { 411, 412, 413, 414 };
        for (int index = 0; index < names.Length; index++) {
            lengthNav = SyncToNavigator(lengthNav, frame);
            // A missing attribute counts as "0cm".
            string length = lengthNav.MoveToAttribute(x.GetAtomizedName(names[index]), x.GetAtomizedName(12)) ? lengthNav.Value : "0cm";
            double emu = double.NaN;
            // For example, "3cm" gives 1080000, "25.4mm" gives 914400, "2in" gives 1828800 and
            // "72pt" gives 914400.
            if (length.EndsWith("cm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "cm")) * 360000;
            else if (length.EndsWith("mm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "mm")) * 36000;
            else if (length.EndsWith("in", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "in")) * 914400;
            else if (length.EndsWith("pt", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "pt")) * 12700;
            // Unknown units and numbers that don't parse are written as "0".
            values[index] = double.IsNaN(emu) ? "0" : XsltConvert.ToString(XsltFunctions.Round(emu));
        }
        // p:spPr comes after p:blipFill, as p:pic requires. Offset and extent take values 0 to 3
        // of the array.
        output.WriteStartElement("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElement("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked(values[0]);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked(values[1]);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(values[2]);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(values[3]);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        // A fixed rectangle geometry with an empty a:avLst closes p:spPr.
        output.WriteStartElement("a", "prstGeom", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("prst");
        output.WriteStringUnchecked("rect");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("a", "avLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }
}
