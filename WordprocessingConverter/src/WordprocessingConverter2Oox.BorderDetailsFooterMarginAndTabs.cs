/*
 * Writes WordprocessingML border, footer, gutter and tab-stop attributes and elements directly to
 * the XmlQueryRuntime output, so each method must run while the enclosing element can still take
 * attributes or children. Border attributes first compute a width inside a captured result tree
 * fragment and convert it with WriteLengthInUnit using the eightspoint unit. They then add an
 * optional w:space, a colour cut from the end of the border string, and w:shadow when the sign of
 * a shadow offset matches the side. Right and between border elements are chosen by looking up
 * attributes across a node list together with an allSides flag. Footer margins depend on four
 * page-layout attributes, and tab stops get a w:val alignment followed by a w:leader.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// Writes w:sz, an optional w:space, w:color and an optional w:shadow in that order, so it must
    /// run while a border element's start tag is still open. A side value other than top, left,
    /// bottom or right never produces w:shadow.
    /// </summary>
    private static void WriteBorderSizeColorAndShadow(XmlQueryRuntime runtime, XPathNavigator borderLineWidth, XPathNavigator padding,
            XPathNavigator borderStr, IList<XPathNavigator> node, string side) {
        XmlQueryNodeSequence widthSequence = default(XmlQueryNodeSequence);
        XPathNavigator shadowNav = default(XPathNavigator);
        XPathNavigator firstShadowNav = default(XPathNavigator);
        XPathNavigator secondShadowNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartAttribute("w", "sz", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Starts capturing output into a result tree fragment; whichever branch runs writes the
        // raw width into it, and the matching EndRtfConstruction below passes the captured text to
        // WriteLengthInUnit. Start and end calls must pair, because each swaps the writer held in
        // output through the out parameter.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/" +
                "2oox-styles.xsl", out output);
        // An explicit line width takes precedence; when it is empty, the width is computed from
        // the border string with factor 1 and then passed through WriteClampedBorderWidth before conversion.
        if (!string.Equals(borderLineWidth.Value, "")) {
            WriteDoubleBorderWidth(runtime, borderLineWidth, runtime.TextRtfConstruction("eightspoint", "file:///c:/projects/b2xtranslator/src/WordProcessing/Con" +
                        "verter/resources/odf2oox/2oox-styles.xsl"));
        }
        else {
            // A nested capture collects the width derived from the border string on its own, so it
            // can be wrapped as a node sequence for WriteClampedBorderWidth, whose result then
            // lands in the outer fragment.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/" +
                    "2oox-styles.xsl", out output);
            WriteBorderWidth(runtime, borderStr, 1d);
            widthSequence = XmlQueryNodeSequence.CreateOrReuse(widthSequence, runtime.EndRtfConstruction(out output));
            WriteClampedBorderWidth(runtime, widthSequence);
        }
        // Closing the outer fragment restores output to the real writer before WriteEndAttribute,
        // so the converted width becomes the value of w:sz.
        WriteLengthInUnit(runtime, runtime.EndRtfConstruction(out output), runtime.TextRtfConstruction("eightspoint", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl"));
        output.WriteEndAttribute();
        // w:space is written only when padding has a non-empty string value; otherwise the
        // attribute is left out entirely.
        if (!string.Equals(padding.Value, "")) {
            output.WriteStartAttribute("w", "space", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            WriteBorderSpaceInPoints(runtime, padding);
            output.WriteEndAttribute();
        }
        output.WriteStartAttribute("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // XPath substring is 1-based, so starting at length minus 5 and taking 6 characters keeps
        // the last six characters; for a 20-character value that is characters 15 through 20. A
        // value of six characters or fewer yields the whole string.
        output.WriteStringUnchecked(XsltFunctions.Substring(borderStr.Value, XsltConvert.ToDouble(borderStr.Value.Length) - 5d, 6d));
        output.WriteEndAttribute();

        // Shadow handling runs only if some node carries the shadow attribute with a value other
        // than none; if no node does, the method ends after w:color.
        bool hasShadow = false;
        for (int i = 0; i < node.Count; i++) {
            shadowNav = SyncToNavigator(shadowNav, node[i]);
            if (shadowNav.MoveToAttribute(runtime.GetAtomizedName(242), runtime.GetAtomizedName(8)) && !string.Equals(shadowNav.Value, "none")) {
                hasShadow = true;
                break;
            }
        }
        if (!hasShadow) {
            return;
        }

        // Takes the attribute value from the first node that has it, whatever that value is, and
        // splits it on spaces: the second token is the horizontal offset. For a value such as c
        // 0.1cm -0.1cm, the horizontal offset is 0.1cm.
        string firstShadowValue = "";
        for (int i = 0; i < node.Count; i++) {
            firstShadowNav = SyncToNavigator(firstShadowNav, node[i]);
            if (firstShadowNav.MoveToAttribute(runtime.GetAtomizedName(242), runtime.GetAtomizedName(8))) {
                firstShadowValue = firstShadowNav.Value;
                break;
            }
        }
        string horizontalOffset = XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(firstShadowValue, " "), " ");

        // Repeats the same first-match lookup, so the vertical offset comes from the same
        // attribute value; it is everything after the second space, which gives -0.1cm in the
        // example above.
        string secondShadowValue = "";
        for (int i = 0; i < node.Count; i++) {
            secondShadowNav = SyncToNavigator(secondShadowNav, node[i]);
            if (secondShadowNav.MoveToAttribute(runtime.GetAtomizedName(242), runtime.GetAtomizedName(8))) {
                secondShadowValue = secondShadowNav.Value;
                break;
            }
        }
        string verticalOffset = XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(secondShadowValue, " "), " ");

        // Only the branch matching side can fire. An offset containing a minus sign marks top for
        // the vertical offset and left for the horizontal one, and both of these branches also
        // send the paragraphPageShadow message through the runtime.
        if (string.Equals(side, "top") && XsltFunctions.Contains(verticalOffset, "-")) {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.paragraphPageShadow", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/" +
                        "2oox-styles.xsl")));
            output.WriteStartAttribute("w", "shadow", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("true");
            output.WriteEndAttribute();
        }
        else if (string.Equals(side, "left") && XsltFunctions.Contains(horizontalOffset, "-")) {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.paragraphPageShadow", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/" +
                        "2oox-styles.xsl")));
            output.WriteStartAttribute("w", "shadow", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("true");
            output.WriteEndAttribute();
        }
        else if (string.Equals(side, "bottom") && !XsltFunctions.Contains(verticalOffset, "-")) {
            output.WriteStartAttribute("w", "shadow", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("true");
            output.WriteEndAttribute();
        }
        else if (string.Equals(side, "right") && !XsltFunctions.Contains(horizontalOffset, "-")) {
            output.WriteStartAttribute("w", "shadow", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("true");
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Emits up to two child elements, w:right and w:between. Each attribute check passes if any
    /// one node in the list matches, and the scan stops at the first match.
    /// </summary>
    private static void WriteRightAndBetweenBorders(XmlQueryRuntime runtime, XPathNavigator borderStr, IList<XPathNavigator> node, XPathNavigator allSides) {
        XPathNavigator rightNav = default(XPathNavigator);
        XPathNavigator joinNav = default(XPathNavigator);
        XPathNavigator joinCheckNav = default(XPathNavigator);
        XPathNavigator firstBorderNav = default(XPathNavigator);
        XPathNavigator firstBorderValueNav = default(XPathNavigator);
        XPathNavigator secondBorderNav = default(XPathNavigator);
        XPathNavigator secondBorderValueNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;

        // w:right is written only when some node has this attribute with the exact value none;
        // WriteBorderSideAttributes fills in its attributes for the right side.
        bool rightIsNone = false;
        for (int i = 0; i < node.Count; i++) {
            rightNav = SyncToNavigator(rightNav, node[i]);
            if (rightNav.MoveToAttribute(runtime.GetAtomizedName(241), runtime.GetAtomizedName(110)) && string.Equals(rightNav.Value, "none")) {
                rightIsNone = true;
                break;
            }
        }
        if (rightIsNone) {
            // Each emitted element redeclares the r, a, o, wp, w10 and v prefixes, so those
            // prefixes are in scope for whatever the helper writes inside it.
            output.WriteStartElement("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            WriteBorderSideAttributes(runtime, borderStr, "right", node);
            output.WriteEndElement();
        }

        // When allSides is the string true, w:between also requires borderStr to be an element
        // with a specific qualified name and some node carrying the attribute checked into
        // joinDisabled with the value false.
        if (string.Equals(allSides.Value, "true") && borderStr.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(borderStr, 104, 8)) {
            bool joinDisabled = false;
            for (int i = 0; i < node.Count; i++) {
                joinNav = SyncToNavigator(joinNav, node[i]);
                if (joinNav.MoveToAttribute(runtime.GetAtomizedName(394), runtime.GetAtomizedName(8)) && string.Equals(joinNav.Value, "false")) {
                    joinDisabled = true;
                    break;
                }
            }
            if (joinDisabled) {
                output.WriteStartElement("w", "between", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                WriteBetweenBorderAttributes(runtime, borderStr, "middle", node);
                output.WriteEndElement();
            }
        }

        // When allSides is false, w:between needs the same false-valued attribute plus a visible
        // border. Any other allSides value, such as an empty string, writes no w:between from this
        // block.
        if (string.Equals(allSides.Value, "false")) {
            bool joinDisabled = false;
            for (int i = 0; i < node.Count; i++) {
                joinCheckNav = SyncToNavigator(joinCheckNav, node[i]);
                if (joinCheckNav.MoveToAttribute(runtime.GetAtomizedName(394), runtime.GetAtomizedName(8)) && string.Equals(joinCheckNav.Value, "false")) {
                    joinDisabled = true;
                    break;
                }
            }
            if (!joinDisabled) {
                return;
            }

            bool hasVisibleBorder = false;
            bool hasFirstBorder = false;
            for (int i = 0; i < node.Count; i++) {
                firstBorderNav = SyncToNavigator(firstBorderNav, node[i]);
                if (firstBorderNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(110))) {
                    hasFirstBorder = true;
                    break;
                }
            }
            // Existence is checked before value, so hasVisibleBorder stays false both when the
            // first attribute is absent everywhere and when every occurrence is none; in either
            // case the second attribute is tried the same way.
            if (hasFirstBorder) {
                for (int i = 0; i < node.Count; i++) {
                    firstBorderValueNav = SyncToNavigator(firstBorderValueNav, node[i]);
                    if (firstBorderValueNav.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(110)) && !string.Equals(firstBorderValueNav.Value, "none")) {
                        hasVisibleBorder = true;
                        break;
                    }
                }
            }
            if (!hasVisibleBorder) {
                bool hasSecondBorder = false;
                for (int i = 0; i < node.Count; i++) {
                    secondBorderNav = SyncToNavigator(secondBorderNav, node[i]);
                    if (secondBorderNav.MoveToAttribute(runtime.GetAtomizedName(238), runtime.GetAtomizedName(110))) {
                        hasSecondBorder = true;
                        break;
                    }
                }
                if (hasSecondBorder) {
                    for (int i = 0; i < node.Count; i++) {
                        secondBorderValueNav = SyncToNavigator(secondBorderValueNav, node[i]);
                        if (secondBorderValueNav.MoveToAttribute(runtime.GetAtomizedName(238), runtime.GetAtomizedName(110)) && !string.Equals(secondBorderValueNav.Value, "none")) {
                            hasVisibleBorder = true;
                            break;
                        }
                    }
                }
            }
            if (hasVisibleBorder) {
                output.WriteStartElement("w", "between", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                WriteBetweenBorderAttributes(runtime, borderStr, "middle", node);
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Forwards to WriteFooterAndGutterMargins with the node-set arguments given in a different order: the second, first,
    /// header and footer lists.
    /// </summary>
    private static void WriteFooterAndGutterAttributes(XmlQueryRuntime runtime, XPathNavigator pageLayout, IList<XPathNavigator> hasFooter,
            IList<XPathNavigator> hasHeader, IList<XPathNavigator> firstNodes, IList<XPathNavigator> secondNodes) {
        WriteFooterAndGutterMargins(runtime, pageLayout, secondNodes, firstNodes, hasHeader, hasFooter);
    }

    private static void WriteFooterAndGutterMargins(XmlQueryRuntime runtime, XPathNavigator pageLayout, IList<XPathNavigator> firstNodes, IList<XPathNavigator> secondNodes,
            IList<XPathNavigator> hasHeader, IList<XPathNavigator> hasFooter) {
        XPathNavigator firstNav = default(XPathNavigator);
        XPathNavigator secondNav = default(XPathNavigator);
        XPathNavigator thirdNav = default(XPathNavigator);
        XPathNavigator fourthNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // Set by the first of four page-layout attributes that exists with a value other than
        // none, and later attributes are not read once one matches. If all four are missing or
        // none, no w:footer is written.
        bool writeFooter;
        firstNav = SyncToNavigator(firstNav, pageLayout);
        if (firstNav.MoveToAttribute(runtime.GetAtomizedName(246), runtime.GetAtomizedName(110)) && !string.Equals(firstNav.Value, "none")) {
            writeFooter = true;
        }
        else {
            secondNav = SyncToNavigator(secondNav, pageLayout);
            if (secondNav.MoveToAttribute(runtime.GetAtomizedName(171), runtime.GetAtomizedName(110)) && !string.Equals(secondNav.Value, "none")) {
                writeFooter = true;
            }
            else {
                thirdNav = SyncToNavigator(thirdNav, pageLayout);
                if (thirdNav.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(110)) && !string.Equals(thirdNav.Value, "none")) {
                    writeFooter = true;
                }
                else {
                    fourthNav = SyncToNavigator(fourthNav, pageLayout);
                    writeFooter = fourthNav.MoveToAttribute(runtime.GetAtomizedName(253), runtime.GetAtomizedName(110)) && !string.Equals(fourthNav.Value, "none");
                }
            }
        }
        if (writeFooter) {
            output.WriteStartAttribute("w", "footer", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // The footer value comes from WritePageMarginInTwips called with the side argument
            // bottom, written inside the open w:footer attribute.
            WritePageMarginInTwips(runtime, pageLayout, runtime.TextRtfConstruction("bottom", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/" +
                        "2oox-styles.xsl"));
            output.WriteEndAttribute();
        }
        // w:gutter is always written as 0, whether or not w:footer was written.
        output.WriteStartAttribute("w", "gutter", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
    }

    /// <summary>
    /// Writes w:val and then w:leader onto an element whose start tag is still open.
    /// </summary>
    private static void WriteTabStopAlignmentAndLeader(XmlQueryRuntime runtime, XPathNavigator tabStop, IList<XPathItem> styleType) {
        XPathNavigator leftNav = default(XPathNavigator);
        XPathNavigator rightNav = default(XPathNavigator);
        XPathNavigator centerNav = default(XPathNavigator);
        XmlQueryNodeSequence tabSequence = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartAttribute("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        string alignment;
        // A styleType that is true under XPath boolean conversion overrides the tab stop and is
        // written as its string value. Otherwise the tab stop's attribute is kept only if it is
        // exactly left, right or center. Any other value, or a missing attribute, falls back to
        // left, so a stop marked char is written as left.
        if (XsltConvert.ToBoolean(styleType)) {
            alignment = XsltConvert.ToString(styleType);
        }
        else {
            leftNav = SyncToNavigator(leftNav, tabStop);
            if (leftNav.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(8)) && string.Equals(leftNav.Value, "left")) {
                alignment = "left";
            }
            else {
                rightNav = SyncToNavigator(rightNav, tabStop);
                if (rightNav.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(8)) && string.Equals(rightNav.Value, "right")) {
                    alignment = "right";
                }
                else {
                    centerNav = SyncToNavigator(centerNav, tabStop);
                    if (centerNav.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(8)) && string.Equals(centerNav.Value, "center")) {
                        alignment = "center";
                    }
                    else {
                        alignment = "left";
                    }
                }
            }
        }
        output.WriteStringUnchecked(alignment);
        output.WriteEndAttribute();
        output.WriteStartAttribute("w", "leader", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Wraps the tab stop as a one-node sequence so WriteTabLeader can take both the node and a sequence;
        // the leader value is written inside the open w:leader attribute.
        tabSequence = XmlQueryNodeSequence.CreateOrReuse(tabSequence, tabStop);
        WriteTabLeader(runtime, tabStop, tabSequence);
        output.WriteEndAttribute();
    }
}

#pragma warning restore 1591
