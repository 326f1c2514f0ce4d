/*
 * Writes OpenDocument paragraph formatting attributes for the current node into the XSLT query
 * output. Alignment comes either from descendants of the grandparent or from the node's own
 * attribute. Margins, indent, spacing and line height are read from attributes and child elements,
 * scaled by fixed divisors, formatted through per-attribute format helpers and suffixed with "cm"
 * or "%". Attributes are emitted in a fixed order, so the caller must have an element start
 * written on the output before calling.
 */
#pragma warning disable 1591

using System;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Odf
{ // start of the PresentationConverter2Odf class

    /// <summary>
    /// The lnSpcReduction argument is compared as a string against "0"; any other text, including
    /// "0.0", is parsed and subtracted from each line-height value. Each attribute is written only
    /// when its source node exists, so a node with none of them adds nothing.
    /// </summary>
    private static void WriteParagraphPropertyAttributes(XmlQueryRuntime runtime, XPathNavigator current, string lnSpcReduction) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator parentNav = null;
        XPathNavigator grandParentNav = null;
        XPathNavigator inheritedNav = null;
        ElementContentIterator levelIterator = default;
        ElementContentIterator paragraphIterator = default;

        // First pass only detects whether any inherited alignment exists, so that the text-align
        // attribute is opened at most once in that branch.
        bool inheritsAlignment = false;
        parentNav = SyncToNavigator(parentNav, current);
        if (parentNav.MoveToParent()) {
            grandParentNav = SyncToNavigator(grandParentNav, parentNav);
            if (grandParentNav.MoveToParent()) {
                // Walks from the grandparent of current into its children with atomized name 11,
                // then into their name-18 children. Because both loops start at the grandparent,
                // siblings of the parent are searched as well.
                levelIterator.Create(grandParentNav, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
                while (!inheritsAlignment && levelIterator.MoveNext()) {
                    paragraphIterator.Create(levelIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
                    while (paragraphIterator.MoveNext()) {
                        inheritedNav = SyncToNavigator(inheritedNav, paragraphIterator.Current);
                        // The inner break stops the paragraph scan, and the outer loop condition
                        // stops the level scan, so the search ends at the first match.
                        if (inheritedNav.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9))) {
                            inheritsAlignment = true;
                            break;
                        }
                    }
                }
            }
        }

        // When an inherited alignment exists, the current node's own alignment attribute is
        // ignored entirely.
        if (inheritsAlignment) {
            // The two arrays are parallel: index i of alignValues maps to index i of
            // textAlignValues, so they must be kept the same length and order.
            string[] alignValues = { "ctr", "r", "l", "just" };
            string[] textAlignValues = { "center", "end", "start", "justify" };
            output.WriteStartAttribute("fo", "text-align", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            // Candidate values are tried in array order, and each try rescans the whole
            // grandparent subtree. If one descendant has "r" and another "ctr", the output is
            // "center", because "ctr" is checked first.
            for (int i = 0; i < alignValues.Length; i++) {
                bool matches = false;
                parentNav = SyncToNavigator(parentNav, current);
                if (parentNav.MoveToParent()) {
                    grandParentNav = SyncToNavigator(grandParentNav, parentNav);
                    if (grandParentNav.MoveToParent()) {
                        levelIterator.Create(grandParentNav, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
                        while (!matches && levelIterator.MoveNext()) {
                            paragraphIterator.Create(levelIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
                            while (paragraphIterator.MoveNext()) {
                                inheritedNav = SyncToNavigator(inheritedNav, paragraphIterator.Current);
                                // The attribute must exist and equal the candidate exactly;
                                // comparison is ordinal and case-sensitive, so "CTR" matches
                                // nothing.
                                if (inheritedNav.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9)) && string.Equals(inheritedNav.Value, alignValues[i])) {
                                    matches = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Writes only the first candidate found and leaves the loop, so at most one value
                // goes into the attribute.
                if (matches) {
                    output.WriteStringUnchecked(textAlignValues[i]);
                    break;
                }
            }
            output.WriteEndAttribute();
        }
        else {
            // Own-alignment branch: the attribute is opened only when the name-64 attribute exists
            // on current itself.
            XPathNavigator alignNav = null;
            alignNav = SyncToNavigator(alignNav, current);
            if (alignNav.MoveToAttribute(runtime.GetAtomizedName(64), runtime.GetAtomizedName(9))) {
                output.WriteStartAttribute("fo", "text-align", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                if (string.Equals(alignNav.Value, "ctr")) {
                    output.WriteStringUnchecked("center");
                }
                else if (string.Equals(alignNav.Value, "r")) {
                    output.WriteStringUnchecked("end");
                }
                else if (string.Equals(alignNav.Value, "l")) {
                    output.WriteStringUnchecked("start");
                }
                else if (string.Equals(alignNav.Value, "just")) {
                    output.WriteStringUnchecked("justify");
                }
                output.WriteEndAttribute();
            }
        }

        // The left margin, right margin and indent blocks follow the same pattern: the attribute
        // value is divided by 360000 and formatted. For example, 720000 yields 2 before
        // formatting, written as "2cm" if the format keeps no decimals.
        XPathNavigator marginLeftNav = null;
        marginLeftNav = SyncToNavigator(marginLeftNav, current);
        if (marginLeftNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(9))) {
            output.WriteStartAttribute("fo", "margin-left", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(marginLeftNav.Value) / 360000d, MarginLeftFormat(runtime)), "cm"));
            output.WriteEndAttribute();
        }

        XPathNavigator marginRightNav = null;
        marginRightNav = SyncToNavigator(marginRightNav, current);
        if (marginRightNav.MoveToAttribute(runtime.GetAtomizedName(65), runtime.GetAtomizedName(9))) {
            output.WriteStartAttribute("fo", "margin-right", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(marginRightNav.Value) / 360000d, MarginRightFormat(runtime)), "cm"));
            output.WriteEndAttribute();
        }

        XPathNavigator indentNav = null;
        indentNav = SyncToNavigator(indentNav, current);
        if (indentNav.MoveToAttribute(runtime.GetAtomizedName(26), runtime.GetAtomizedName(9))) {
            output.WriteStartAttribute("fo", "text-indent", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(indentNav.Value) / 360000d, TextIndentFormat(runtime)), "cm"));
            output.WriteEndAttribute();
        }

        // Takes the first name-43 child that carries the name-49 attribute. Later children are
        // ignored once one is found, and fontSize stays null if none has it.
        ElementContentIterator fontSizeIterator = default;
        XPathNavigator fontSizeNav = null;
        string fontSize = null;
        fontSizeIterator.Create(current, runtime.GetAtomizedName(43), runtime.GetAtomizedName(12));
        while (fontSizeIterator.MoveNext()) {
            fontSizeNav = SyncToNavigator(fontSizeNav, fontSizeIterator.Current);
            if (fontSizeNav.MoveToAttribute(runtime.GetAtomizedName(49), runtime.GetAtomizedName(9))) {
                fontSize = fontSizeNav.Value;
                break;
            }
        }

        ElementContentIterator spacingIterator = default;
        ElementContentIterator valueIterator = default;
        XPathNavigator valueNav = null;

        // The percentage-based spacing below needs the font size, so it is skipped entirely when
        // no font size was found.
        if (fontSize != null) {
            // The font size string is wrapped as a text result tree fragment and read back through
            // its Value before use in arithmetic.
            XPathNavigator fontSizeRtf = runtime.TextRtfConstruction(fontSize, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/notesMaster.xsl");

            spacingIterator.Create(current, runtime.GetAtomizedName(66), runtime.GetAtomizedName(12));
            while (spacingIterator.MoveNext()) {
                valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(67), runtime.GetAtomizedName(12));
                while (valueIterator.MoveNext()) {
                    valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                    if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                        output.WriteStartAttribute("fo", "margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        double size = XsltConvert.ToDouble(fontSizeRtf.Value);
                        // Percentage margin: size × (value ÷ 100000) ÷ 2835 × 1.2. With size 1800
                        // and value 100000, this is 1800 × 1 ÷ 2835 × 1.2 ≈ 0.762 before
                        // formatting.
                        output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(size * (XsltConvert.ToDouble(valueNav.Value) / 100000d) / 2835d * 1.2, SpaceBeforePercentFormat(runtime)), "cm"));
                        output.WriteEndAttribute();
                    }
                }
            }

            // Same computation as above, but it reads name-68 children and writes margin-bottom
            // with its own format.
            spacingIterator.Create(current, runtime.GetAtomizedName(68), runtime.GetAtomizedName(12));
            while (spacingIterator.MoveNext()) {
                valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(67), runtime.GetAtomizedName(12));
                while (valueIterator.MoveNext()) {
                    valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                    if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                        output.WriteStartAttribute("fo", "margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        double size = XsltConvert.ToDouble(fontSizeRtf.Value);
                        output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(size * (XsltConvert.ToDouble(valueNav.Value) / 100000d) / 2835d * 1.2, SpaceAfterPercentFormat(runtime)), "cm"));
                        output.WriteEndAttribute();
                    }
                }
            }
        }

        // The point-based spacing blocks run whether or not a font size was found. They read
        // name-69 grandchildren instead of name-67, and the value is divided by 2835 only, so 5670
        // gives 2 before "cm" is appended.
        spacingIterator.Create(current, runtime.GetAtomizedName(68), runtime.GetAtomizedName(12));
        while (spacingIterator.MoveNext()) {
            valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(69), runtime.GetAtomizedName(12));
            while (valueIterator.MoveNext()) {
                valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                    output.WriteStartAttribute("fo", "margin-bottom", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(valueNav.Value) / 2835d, SpaceAfterPointsFormat(runtime)), "cm"));
                    output.WriteEndAttribute();
                }
            }
        }

        // Point-based margin-top is emitted after all margin-bottom attributes, so the output
        // order differs from the percentage blocks.
        spacingIterator.Create(current, runtime.GetAtomizedName(66), runtime.GetAtomizedName(12));
        while (spacingIterator.MoveNext()) {
            valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(69), runtime.GetAtomizedName(12));
            while (valueIterator.MoveNext()) {
                valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                    output.WriteStartAttribute("fo", "margin-top", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(valueNav.Value) / 2835d, SpaceBeforePointsFormat(runtime)), "cm"));
                    output.WriteEndAttribute();
                }
            }
        }

        ElementContentIterator nestedLineIterator = default;
        ElementContentIterator nestedValueIterator = default;

        // Line height is taken from name-67 children of name-70 elements. A value node counts only
        // if it in turn contains a name-70 child that has a name-67 child.
        spacingIterator.Create(current, runtime.GetAtomizedName(70), runtime.GetAtomizedName(12));
        while (spacingIterator.MoveNext()) {
            valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(67), runtime.GetAtomizedName(12));
            while (valueIterator.MoveNext()) {
                bool hasNestedValue = false;
                // Only the existence of a nested pair is tested; the nested node's own value is
                // never read.
                nestedLineIterator.Create(valueIterator.Current, runtime.GetAtomizedName(70), runtime.GetAtomizedName(12));
                while (nestedLineIterator.MoveNext()) {
                    nestedValueIterator.Create(nestedLineIterator.Current, runtime.GetAtomizedName(67), runtime.GetAtomizedName(12));
                    if (nestedValueIterator.MoveNext()) {
                        hasNestedValue = true;
                        break;
                    }
                }
                if (hasNestedValue) {
                    valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                    string lineSpacing = !valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9)) ? "" : valueNav.Value;
                    // When the reduction is exactly "0", the raw value is divided by 1000, so
                    // 90000 becomes "90%".
                    if (string.Equals(lnSpcReduction, "0")) {
                        output.WriteStartAttribute("fo", "line-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(lineSpacing) / 1000d, LineHeightFormat(runtime)), "%"));
                        output.WriteEndAttribute();
                    }
                    else {
                        output.WriteStartAttribute("fo", "line-height", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        // Otherwise the reduction is subtracted before dividing: a value of 90000
                        // with reduction "10000" gives (90000 − 10000) ÷ 1000 = 80, written as
                        // "80%".
                        output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic((XsltConvert.ToDouble(lineSpacing) - XsltConvert.ToDouble(lnSpcReduction)) / 1000d, ReducedLineHeightFormat(runtime)), "%"));
                        output.WriteEndAttribute();
                    }
                }
            }
        }

        // Same nested-structure test using name-69 nodes. It writes style:line-height-at-least in
        // centimetres, the value divided by 2835, after any fo:line-height attribute.
        spacingIterator.Create(current, runtime.GetAtomizedName(70), runtime.GetAtomizedName(12));
        while (spacingIterator.MoveNext()) {
            valueIterator.Create(spacingIterator.Current, runtime.GetAtomizedName(69), runtime.GetAtomizedName(12));
            while (valueIterator.MoveNext()) {
                bool hasNestedValue = false;
                nestedLineIterator.Create(valueIterator.Current, runtime.GetAtomizedName(70), runtime.GetAtomizedName(12));
                while (nestedLineIterator.MoveNext()) {
                    nestedValueIterator.Create(nestedLineIterator.Current, runtime.GetAtomizedName(69), runtime.GetAtomizedName(12));
                    if (nestedValueIterator.MoveNext()) {
                        hasNestedValue = true;
                        break;
                    }
                }
                if (hasNestedValue) {
                    output.WriteStartAttribute("style", "line-height-at-least", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    valueNav = SyncToNavigator(valueNav, valueIterator.Current);
                    output.WriteStringUnchecked(string.Concat(runtime.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(!valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9)) ? "" : valueNav.Value) / 2835d, LineHeightAtLeastFormat(runtime)), "cm"));
                    output.WriteEndAttribute();
                }
            }
        }
    }
} // end of the PresentationConverter2Odf class
#pragma warning restore 1591
