/*
 * Translates the paragraph formatting attributes of one style node, read through an
 * XPathNavigator, into WordprocessingML paragraph property elements streamed to the query
 * runtime's output. WriteStyleParagraphBordersAndLayout tests attributes on the context node in a
 * fixed sequence: borders, shading, tab stops, hyphenation, Asian/Latin autospace, right-to-left,
 * indentation, flow and last-line alignment. For each one it either writes the element inline or
 * hands off to a helper, then finishes by calling WriteTextAlignmentAndOutlineLevel, which adds
 * vertical text alignment and an outline level read from the parent element. Attribute and element
 * names come from the runtime's atomized name table by index. Output is streamed, so the order of
 * the calls is the order of the elements in the result.
 */
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox
{
    // Paragraph properties
    private static void WriteStyleParagraphBordersAndLayout(XmlQueryRuntime runtime, XPathNavigator context)
    {
        // Each navigator local starts null and is refreshed from context through SyncToNavigator
        // before it is used. A successful MoveToAttribute leaves a navigator on the attribute
        // rather than the element, so it cannot be reused for the next test without re-syncing.
        XPathNavigator borderBottom = null;
        XPathNavigator borderBottomValue = null;
        XmlQueryNodeSequence visibleBorderArgs = null;
        XPathNavigator borderBottomNone = null;
        XPathNavigator sideBorder = null;
        XmlQueryNodeSequence sideBorderArgs = null;
        XPathNavigator borderStyle = null;
        XPathNavigator background = null;
        XPathNavigator backgroundValue = null;
        XPathNavigator fillValue = null;
        XPathNavigator fillLength = null;
        ElementContentIterator tabsIterator = default(ElementContentIterator);
        ElementContentIterator tabStopIterator = default(ElementContentIterator);
        XPathNavigator parent = null;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator hyphenation = null;
        XPathNavigator autospace = null;
        XPathNavigator autospaceValue = null;
        XPathNavigator writingMode = null;
        XPathNavigator indentation = null;
        XPathNavigator flow = null;
        XPathNavigator alignLast = null;
        // Every element below goes through this one writer in call order. The WordprocessingML
        // schema fixes the order of paragraph property children, and pBdr, shd, tabs,
        // suppressAutoHyphens, autoSpaceDN and bidi are written here in that order, so a new block
        // has to be inserted at its schema position.
        XmlQueryOutput output = runtime.Output;

        // borders
        bool bordersWritten = false;
        // The border logic writes at most one w:pBdr. A value of attribute 151 other than "none"
        // comes first, then the exact value "none", then any of attributes 238–241, then attribute
        // 242. Because a present 151 always ends in one of the first two branches, the side and
        // 242 fallbacks run only when 151 is absent.
        borderBottom = SyncToNavigator(borderBottom, context);
        if (borderBottom.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) {
            borderBottomValue = SyncToNavigator(borderBottomValue, context);
            // The outer test only proves that the attribute exists. This second read on its own
            // navigator checks the value, and a value of exactly "none" skips this branch so it
            // can be handled at the removed-border branch.
            if (borderBottomValue.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110)) && !string.Equals(borderBottomValue.Value, "none")) {
                // The wrapper is opened here and closed after the helper returns, so
                // WriteParagraphBorderSides must write only content that belongs inside w:pBdr.
                // Every element this method emits redeclares the same six prefixes.
                output.WriteStartElement("w", "pBdr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                // The literal "true" is passed to WriteParagraphBorderSides as a text fragment, while the side-border
                // branch passes "false". This flag is the only difference between the two WriteParagraphBorderSides
                // calls, so keep the two strings in step with what WriteParagraphBorderSides expects.
                WriteParagraphBorderSides(runtime, context, runtime.TextRtfConstruction(@"true", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl"), visibleBorderArgs = XmlQueryNodeSequence.CreateOrReuse(visibleBorderArgs, context));
                output.WriteEndElement();
                // Setting this flag keeps the "none", side-border and 242 fallbacks from adding a
                // second w:pBdr.
                bordersWritten = true;
            }
        }
        if (!bordersWritten) {
            borderBottomNone = SyncToNavigator(borderBottomNone, context);
            // The comparison is exact and case-sensitive. It runs only when the visible-border
            // branch did not write, so a present 151 reaching this test always holds "none", and
            // an absent 151 falls through to the side-border test.
            if (borderBottomNone.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110)) && string.Equals(borderBottomNone.Value, "none")) {
                output.WriteStartElement("w", "pBdr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                WriteRemovedBorderSides(runtime, context, context);
                output.WriteEndElement();
            }
            else {
                // The four side tests short-circuit on the first attribute found, and each one
                // re-syncs sideBorder first. hasSideBorder is only a flag, so which side matched
                // does not change what is written; WriteParagraphBorderSides reads the sides
                // itself.
                bool hasSideBorder =
                    (sideBorder = SyncToNavigator(sideBorder, context)).MoveToAttribute(runtime.GetAtomizedName(238), runtime.GetAtomizedName(110))
                    || (sideBorder = SyncToNavigator(sideBorder, context)).MoveToAttribute(runtime.GetAtomizedName(239), runtime.GetAtomizedName(110))
                    || (sideBorder = SyncToNavigator(sideBorder, context)).MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(110))
                    || (sideBorder = SyncToNavigator(sideBorder, context)).MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(110));
                if (hasSideBorder) {
                    output.WriteStartElement("w", "pBdr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                    // This is the same helper as the visible-border branch, with the "false"
                    // fragment. It uses its own sideBorderArgs sequence, so the two branches never
                    // share a reused node sequence.
                    WriteParagraphBorderSides(runtime, context, runtime.TextRtfConstruction(@"false", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl"), sideBorderArgs = XmlQueryNodeSequence.CreateOrReuse(sideBorderArgs, context));
                    output.WriteEndElement();
                }
                else {
                    // Reached only when attribute 151 and all four side attributes 238–241 are
                    // absent. This is the last chance for a w:pBdr in this method.
                    borderStyle = SyncToNavigator(borderStyle, context);
                    // This last fallback tests for a child element rather than an attribute and
                    // shares WriteRemovedBorderSides with the "none" case. If none of the checks match, no w:pBdr is
                    // emitted at all.
                    if (borderStyle.MoveToAttribute(runtime.GetAtomizedName(242), runtime.GetAtomizedName(8))) {
                        output.WriteStartElement("w", "pBdr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                        WriteRemovedBorderSides(runtime, context, context);
                        output.WriteEndElement();
                    }
                }
            }
        }

        // shading
        background = SyncToNavigator(background, context);
        // Shading is written only when attribute 120 exists. There are two forms: a fixed "auto"
        // fill for the value "transparent", and a fill copied from the value for anything else.
        if (background.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
            backgroundValue = SyncToNavigator(backgroundValue, context);
            // Only the exact value "transparent" takes this branch. Every other value, including
            // an empty one, goes to the branch that copies the value into w:fill.
            if (backgroundValue.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)) && string.Equals(backgroundValue.Value, "transparent")) {
                output.WriteStartElement("w", "shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("clear");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("auto");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("auto");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            else {
                // w:val and w:color are fixed at "clear" and "auto" in both forms. Only w:fill
                // differs, and in this branch it is computed from the attribute value.
                output.WriteStartElement("w", "shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("clear");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("auto");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // color without the leading '#'
                fillValue = SyncToNavigator(fillValue, context);
                // color and lengthSource are read from the same attribute, so the substring length
                // below is always derived from the length of the color string itself.
                string color = fillValue.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)) ? fillValue.Value : "";
                double start = 2d;
                fillLength = SyncToNavigator(fillLength, context);
                string lengthSource = fillLength.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)) ? fillLength.Value : "";
                // XPath substring is 1-based, so a start of 2 drops the first character, and the
                // length is the value length minus one. For example, "#3366ff" has length 7, so
                // this becomes Substring("#3366ff", 2, 6) and yields "3366ff". An empty value
                // gives Substring("", 2, -1), which is "".
                output.WriteStringUnchecked(XsltFunctions.Substring(color, start, XsltConvert.ToDouble(lengthSource.Length) - 1d));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }

        // tab stops
        bool hasTabStops = false;
        // This walks the context's child elements matching name 219 in namespace 8 and checks each
        // for a child element named 220. The loop stops at the first one that has such a child, so
        // an empty 219 child followed by one containing a 220 child still sets hasTabStops.
        tabsIterator.Create(context, runtime.GetAtomizedName(219), runtime.GetAtomizedName(8));
        while (!hasTabStops && tabsIterator.MoveNext()) {
            tabStopIterator.Create(tabsIterator.Current, runtime.GetAtomizedName(220), runtime.GetAtomizedName(8));
            hasTabStops = tabStopIterator.MoveNext();
        }
        if (hasTabStops) {
            output.WriteStartElement("w", "tabs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            // WriteTabStops writes the individual tab entries. The w:tabs wrapper is opened only after the
            // existence check, so an empty w:tabs is never produced.
            WriteTabStops(runtime, context);
            output.WriteEndElement();
        }

        // hyphenation
        bool hyphenate = false;
        // Hyphenation is read from the parent's children named 208, which are the context's
        // siblings and the context itself if it has that name. The first one whose attribute 216
        // equals "true" ends the loop.
        parent = SyncToNavigator(parent, context);
        // When context has no parent, the loop is skipped and hyphenate stays false. That still
        // leads to a w:suppressAutoHyphens value of "true" below.
        if (parent.MoveToParent()) {
            propertiesIterator.Create(parent, runtime.GetAtomizedName(208), runtime.GetAtomizedName(8));
            while (!hyphenate && propertiesIterator.MoveNext()) {
                hyphenation = SyncToNavigator(hyphenation, propertiesIterator.Current);
                hyphenate = hyphenation.MoveToAttribute(runtime.GetAtomizedName(216), runtime.GetAtomizedName(110)) && string.Equals(hyphenation.Value, "true");
            }
        }
        // This element is written unconditionally, so every style processed here gets an explicit
        // hyphenation setting, even when no attribute mentions it.
        output.WriteStartElement("w", "suppressAutoHyphens", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The value is inverted because the element suppresses hyphenation. A "true" attribute
        // gives w:val="false", while an absent attribute or any other value gives "true".
        output.WriteStringUnchecked(hyphenate ? "false" : "true");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();

        // spacing between Asian and Latin text
        autospace = SyncToNavigator(autospace, context);
        // w:autoSpaceDN is emitted whenever attribute 433 exists, whatever its value. Only the
        // w:val attribute depends on the value.
        if (autospace.MoveToAttribute(runtime.GetAtomizedName(433), runtime.GetAtomizedName(8))) {
            output.WriteStartElement("w", "autoSpaceDN", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            autospaceValue = SyncToNavigator(autospaceValue, context);
            // "none" maps to "0" and "ideograph-alpha" maps to "1". Any other value leaves the
            // element without a w:val attribute.
            if (autospaceValue.MoveToAttribute(runtime.GetAtomizedName(433), runtime.GetAtomizedName(8)) && string.Equals(autospaceValue.Value, "none")) {
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
            }
            else {
                // A re-sync is needed here because a successful MoveToAttribute in the previous
                // test left autospaceValue on the attribute node. Attributes have no attributes,
                // so a second MoveToAttribute from there would always fail.
                autospaceValue = SyncToNavigator(autospaceValue, context);
                if (autospaceValue.MoveToAttribute(runtime.GetAtomizedName(433), runtime.GetAtomizedName(8)) && string.Equals(autospaceValue.Value, "ideograph-alpha")) {
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttributeUnchecked();
                }
            }
            output.WriteEndElement();
        }

        // right-to-left
        writingMode = SyncToNavigator(writingMode, context);
        // This is a substring test, so any value containing "rl" matches, for example "rl-tb" or
        // "tb-rl". A missing attribute becomes "" and does not match. w:bidi is written with no
        // w:val, so its presence alone turns right-to-left on.
        if (XsltFunctions.Contains(writingMode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(8)) ? writingMode.Value : "", "rl")) {
            output.WriteStartElement("w", "bidi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteEndElement();
        }

        // indentation
        bool hasIndentation =
            (indentation = SyncToNavigator(indentation, context)).MoveToAttribute(runtime.GetAtomizedName(222), runtime.GetAtomizedName(8))
            || (indentation = SyncToNavigator(indentation, context)).MoveToAttribute(runtime.GetAtomizedName(224), runtime.GetAtomizedName(110))
            || (indentation = SyncToNavigator(indentation, context)).MoveToAttribute(runtime.GetAtomizedName(171), runtime.GetAtomizedName(110))
            || (indentation = SyncToNavigator(indentation, context)).MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(110))
            || (indentation = SyncToNavigator(indentation, context)).MoveToAttribute(runtime.GetAtomizedName(223), runtime.GetAtomizedName(8));
        // WriteParagraphIndentation is called if any one of these five indentation attributes is present. It decides on
        // its own which of them to write.
        if (hasIndentation) {
            // The five tests mix namespace indices 8 and 110 and short-circuit on the first
            // attribute found. A style with only one of them, in either namespace, still reaches
            // the helper.
            WriteParagraphIndentation(runtime, context);
        }

        // paragraph flow
        bool hasFlow =
            (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(257), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(281), runtime.GetAtomizedName(21))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(367), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(381), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(239), runtime.GetAtomizedName(110))
            || (flow = SyncToNavigator(flow, context)).MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(110));
        // WriteParagraphPagination covers all these flow and keep attributes together. Two of the names tested here are
        // also used in the border checks above, so a border attribute alone is enough to call WriteParagraphPagination.
        if (hasFlow) {
            // Attribute 281 is the only one in this chain tested in namespace index 21. The chain
            // short-circuits, so one present attribute out of ten is enough, and the helper reads
            // whichever ones it needs from context.
            WriteParagraphPagination(runtime, context);
        }

        // last line alignment
        alignLast = SyncToNavigator(alignLast, context);
        // WriteLastLineJustification is called only when this attribute is present. Its value is not checked here.
        if (alignLast.MoveToAttribute(runtime.GetAtomizedName(217), runtime.GetAtomizedName(110))) {
            WriteLastLineJustification(runtime, context);
        }

        // This call is unconditional and comes last, so w:textAlignment and w:outlineLvl always
        // follow every element written above.
        WriteTextAlignmentAndOutlineLevel(runtime, context);
    }

    // Vertical alignment and outline level
    private static void WriteTextAlignmentAndOutlineLevel(XmlQueryRuntime runtime, XPathNavigator context)
    {
        // Writes w:textAlignment when attribute 383 exists. It then writes an outline level taken
        // from the parent element's attribute 52, or falls back to a fixed level when the parent's
        // attribute 13 names one specific style.
        XPathNavigator verticalAlign = null;
        XPathNavigator bottom = null;
        XPathNavigator top = null;
        XPathNavigator middle = null;
        ParentIterator levelParent = default(ParentIterator);
        XPathNavigator levelCheck = null;
        ParentIterator headingParent = default(ParentIterator);
        XPathNavigator headingCheck = null;
        ParentIterator valueParent = default(ParentIterator);
        XPathNavigator levelValue = null;
        XmlQueryOutput output = runtime.Output;

        verticalAlign = SyncToNavigator(verticalAlign, context);
        if (verticalAlign.MoveToAttribute(runtime.GetAtomizedName(383), runtime.GetAtomizedName(8))) {
            // The element is opened before its value is chosen. The mapping is bottom→"bottom",
            // top→"top", middle→"center", and any other value→"auto", so an emitted
            // w:textAlignment always carries w:val.
            output.WriteStartElement("w", "textAlignment", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            // Each comparison uses its own navigator synced to context. A matched MoveToAttribute
            // would leave a shared navigator on the attribute, and the next comparison would then
            // fail.
            bottom = SyncToNavigator(bottom, context);
            if (bottom.MoveToAttribute(runtime.GetAtomizedName(383), runtime.GetAtomizedName(8)) && string.Equals(bottom.Value, "bottom")) {
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("bottom");
                output.WriteEndAttributeUnchecked();
            }
            else {
                top = SyncToNavigator(top, context);
                if (top.MoveToAttribute(runtime.GetAtomizedName(383), runtime.GetAtomizedName(8)) && string.Equals(top.Value, "top")) {
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("top");
                    output.WriteEndAttributeUnchecked();
                }
                else {
                    middle = SyncToNavigator(middle, context);
                    if (middle.MoveToAttribute(runtime.GetAtomizedName(383), runtime.GetAtomizedName(8)) && string.Equals(middle.Value, "middle")) {
                        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteStringUnchecked("center");
                        output.WriteEndAttributeUnchecked();
                    }
                    else {
                        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteStringUnchecked("auto");
                        output.WriteEndAttributeUnchecked();
                    }
                }
            }
            output.WriteEndElement();
        }

        // outline level from the parent style
        bool hasOutlineLevel = false;
        // ParentIterator yields the parent only when it passes name filter 5, so this loop runs at
        // most once. A context with no parent, or whose parent has a different name, skips the
        // outline level entirely.
        levelParent.Create(context, runtime.GetNameFilter(5));
        while (!hasOutlineLevel && levelParent.MoveNext()) {
            levelCheck = SyncToNavigator(levelCheck, levelParent.Current);
            hasOutlineLevel = levelCheck.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8));
        }
        if (hasOutlineLevel) {
            output.WriteStartElement("w", "outlineLvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            string level = "";
            // The same parent lookup is repeated to read the value. The outer check guarantees the
            // attribute exists here, so level is assigned before the loop breaks.
            valueParent.Create(context, runtime.GetNameFilter(5));
            while (valueParent.MoveNext()) {
                levelValue = SyncToNavigator(levelValue, valueParent.Current);
                if (levelValue.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8))) {
                    level = levelValue.Value;
                    break;
                }
            }
            // The value is converted as an XPath number and lowered by one. For example, "3"
            // becomes 2 and is written as "2", and "1" becomes "0". An empty or non-numeric value
            // converts to NaN and is written as "NaN".
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(level) - 1d));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            // This fallback runs only when the parent lacks attribute 52. The parent's attribute
            // 13 must equal exactly "Contents_20_Heading", in which case the fixed level "10" is
            // written; otherwise no w:outlineLvl is emitted.
            bool isContentsHeading = false;
            headingParent.Create(context, runtime.GetNameFilter(5));
            while (!isContentsHeading && headingParent.MoveNext()) {
                headingCheck = SyncToNavigator(headingCheck, headingParent.Current);
                isContentsHeading = headingCheck.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) && string.Equals(headingCheck.Value, "Contents_20_Heading");
            }
            if (isContentsHeading) {
                output.WriteStartElement("w", "outlineLvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("10");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
    }
}
