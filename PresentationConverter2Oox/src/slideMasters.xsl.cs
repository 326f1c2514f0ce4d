/*
 * Writes DrawingML default run properties for outline levels 6 and 7 of a slide master. It reads
 * formatting from the children named 84 under the context node y and turns each value it finds
 * into an attribute or a child element on x.Output. For level 6, WriteMasterLevel6DefRPr opens
 * defRPr and writes sz, b and i. It then calls WriteMasterLevel6UnderlineAndKern for u and kern,
 * which calls WriteBaselineFromTextPosition and WriteMasterLevel6StrikeColorShadow before control
 * returns and defRPr is closed. For level 7, WriteMasterLevel7DefRPrEnd writes spc and strike onto
 * an element that is already open, adds the fill, underline fill and shadow children, and ends
 * with WriteMasterLevel7Fonts. Values worked out by other helpers are captured by running them
 * inside a result-tree-fragment construction and then reading the text of the navigator it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes onto an element that the caller has already opened, so the spc and strike attributes
    /// must come before any child element is started here. space, boldStyle, italicStyle and the
    /// name and number parameters all go on unchanged to WriteMasterLevel7Fonts, which is the last
    /// call.
    /// </summary>
    private static void WriteMasterLevel7DefRPrEnd(XmlQueryRuntime x, XPathNavigator y, XPathNavigator outlineName7, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator boldStyle, XPathNavigator italicStyle) {
        // Each search below has its own iterator and navigator pair. They start as default or null
        // so that each search begins from the first child of y.
        ElementContentIterator solidStrikeIter = default(ElementContentIterator); XPathNavigator solidStrikeNav = null; ElementContentIterator doubleStrikeIter = default(ElementContentIterator); XPathNavigator doubleStrikeNav = null; ElementContentIterator strikeTypeIter = default(ElementContentIterator); XPathNavigator strikeTypeNav = null; ElementContentIterator strikeColorIter = default(ElementContentIterator); XPathNavigator strikeColorNav = null; ElementContentIterator colorValueIter = default(ElementContentIterator); XPathNavigator colorValueNav = null; ElementContentIterator shadowIter = default(ElementContentIterator); XPathNavigator shadowNav = null;
        // StartRtfConstruction reassigns output to a writer that records into a fragment, and
        // EndRtfConstruction sets it back. Every write between the two calls therefore lands in
        // the captured value rather than in the document.
        XmlQueryOutput output = x.Output;
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineLetterSpacing(x, y, 7d, "spc", slideMasterName);
        // The captured navigator is used here for spc and is also handed on to
        // WriteMasterLevel7Fonts at the end.
        XPathNavigator space = x.EndRtfConstruction(out output);
        // The spc attribute is left out when WriteOutlineLetterSpacing produces no text.
        if (!String.Equals(space.Value, "")) {
            output.WriteStartAttributeLocalName("spc");
            output.WriteStringUnchecked(space.Value);
            output.WriteEndAttribute();
        }
        // Strike is decided in priority order, and at most one strike attribute is written. A name
        // 164 attribute equal to "solid" on any child gives sngStrike. Failing that, one
        // containing "double" gives dblStrike. Failing that, a name 165 attribute equal to "solid"
        // gives sngStrike.
        bool solidStrike = false;
        // Like every search in this document, this walks the children of y named 84 in namespace 6
        // and stops at the first match. Later children are not looked at.
        solidStrikeIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (solidStrikeIter.MoveNext()) {
            solidStrikeNav = SyncToNavigator(solidStrikeNav, solidStrikeIter.Current);
            // A child without attribute 164 simply fails the test and the loop moves on to the
            // next child.
            if (solidStrikeNav.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && String.Equals(solidStrikeNav.Value, "solid")) {
                solidStrike = true;
                break;
            }
        }
        if (solidStrike) {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked("sngStrike");
            output.WriteEndAttribute();
        } else {
            // Reached when no child has 164 equal to "solid", whether 164 is absent or holds some
            // other value.
            bool doubleStrike = false;
            doubleStrikeIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
            while (doubleStrikeIter.MoveNext()) {
                doubleStrikeNav = SyncToNavigator(doubleStrikeNav, doubleStrikeIter.Current);
                // This uses Contains rather than equality, so any 164 value with "double" anywhere
                // in it matches, while "solid" alone does not.
                if (doubleStrikeNav.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && XsltFunctions.Contains(doubleStrikeNav.Value, "double")) {
                    doubleStrike = true;
                    break;
                }
            }
            if (doubleStrike) {
                output.WriteStartAttributeLocalName("strike");
                output.WriteStringUnchecked("dblStrike");
                output.WriteEndAttribute();
            } else {
                // Reached only when no 164 value was "solid" or contained "double". Attribute 165
                // is then checked. Example: 164 is absent on every child and one child has
                // 165="solid", so this gives sngStrike; with neither attribute present, no strike
                // attribute is written.
                bool solidType = false;
                strikeTypeIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
                while (strikeTypeIter.MoveNext()) {
                    strikeTypeNav = SyncToNavigator(strikeTypeNav, strikeTypeIter.Current);
                    if (strikeTypeNav.MoveToAttribute(x.GetAtomizedName(165), x.GetAtomizedName(6)) && String.Equals(strikeTypeNav.Value, "solid")) {
                        solidType = true;
                        break;
                    }
                }
                if (solidType) {
                    output.WriteStartAttributeLocalName("strike");
                    output.WriteStringUnchecked("sngStrike");
                    output.WriteEndAttribute();
                }
            }
        }
        // The fill colour is always written, even when WriteOutlineFontColor yields nothing, in which case val is
        // empty.
        output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The three namespace declarations are repeated on each element that this code starts with
        // WriteStartElement.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // colorOutput keeps the writer on which the val attribute is open, because
        // StartRtfConstruction swaps output for the capture writer. The captured text is then
        // written through colorOutput once the capture ends.
        XmlQueryOutput colorOutput = output;
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontColor(x, y, 7d, "val", slideMasterName);
        // After EndRtfConstruction, output refers to the outer writer again, so the end calls that
        // follow close val, srgbClr and solidFill in the document.
        colorOutput.WriteStringUnchecked(x.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // uFill is written only when some child has a name 166 attribute whose value is not
        // "font-color". A child that lacks attribute 166 does not count.
        bool ownStrikeColor = false;
        strikeColorIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (strikeColorIter.MoveNext()) {
            strikeColorNav = SyncToNavigator(strikeColorNav, strikeColorIter.Current);
            if (strikeColorNav.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6)) && !String.Equals(strikeColorNav.Value, "font-color")) {
                ownStrikeColor = true;
                break;
            }
        }
        if (ownStrikeColor) {
            output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            XmlQueryOutput fillOutput = output;
            // strikeColor starts empty, so if no child has attribute 166, SubstringAfter below
            // returns an empty string and val is empty.
            string strikeColor = "";
            // Takes the 166 value of the first child that has one, whatever that value is.
            colorValueIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
            while (colorValueIter.MoveNext()) {
                colorValueNav = SyncToNavigator(colorValueNav, colorValueIter.Current);
                if (colorValueNav.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6))) {
                    strikeColor = colorValueNav.Value;
                    break;
                }
            }
            // SubstringAfter keeps only the text after the first "#". For example, "#ff0000" gives
            // "ff0000", and a value with no "#" gives an empty string.
            fillOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(strikeColor, "#"));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        // A shadow is written when any child has a name 163 attribute in namespace 71, not
        // namespace 6 as in the other searches, whose value is not "none".
        bool hasShadow = false;
        shadowIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (shadowIter.MoveNext()) {
            shadowNav = SyncToNavigator(shadowNav, shadowIter.Current);
            if (shadowNav.MoveToAttribute(x.GetAtomizedName(163), x.GetAtomizedName(71)) && !String.Equals(shadowNav.Value, "none")) {
                hasShadow = true;
                break;
            }
        }
        if (hasShadow) {
            // Everything inside effectLst is fixed: blurRad, dist, dir, the colour and its alpha.
            // Only the presence of a non-"none" 163 value affects the output, not the value
            // itself.
            output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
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
        // Called last so that the latin, ea and cs elements follow the fill and effect children
        // written above.
        WriteMasterLevel7Fonts(x, y, space, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName7);
    }

    /// <summary>
    /// Only the latin typeface comes from the master, through WriteOutlineTypeface. The ea and cs children always
    /// point at the theme's minor fonts.
    /// </summary>
    private static void WriteMasterLevel7Fonts(XmlQueryRuntime x, XPathNavigator y, XPathNavigator space, XPathNavigator italicStyle, XPathNavigator boldStyle, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo, XPathNavigator outlineName, XPathNavigator outlineName7) {
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        // The same capture pattern as the fill colour: typefaceOutput holds the open typeface
        // attribute while WriteOutlineTypeface writes into a fragment.
        XmlQueryOutput typefaceOutput = output;
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineTypeface(x, y, 7d, "typeface", slideMasterName);
        // Unlike spc, the typeface attribute is written even when WriteOutlineTypeface produces no
        // text, in which case its value is empty.
        typefaceOutput.WriteStringUnchecked(x.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Forwards to WriteMasterLevel6ParagraphProperties unchanged except for the order of the arguments.
    /// </summary>
    private static void WriteMasterLevel6Style(XmlQueryRuntime x, XPathNavigator y, XPathNavigator outlineName6, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName) {
        WriteMasterLevel6ParagraphProperties(x, y, outlineName6, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
    }

    /// <summary>
    /// Opens defRPr and keeps it open while WriteMasterLevel6UnderlineAndKern, WriteBaselineFromTextPosition and WriteMasterLevel6StrikeColorShadow add to it. Every attribute (sz, b, i, u,
    /// kern) must be written here and in WriteMasterLevel6UnderlineAndKern before any child element, and the closing tag comes
    /// only after that whole chain returns.
    /// </summary>
    private static void WriteMasterLevel6DefRPr(XmlQueryRuntime x, XPathNavigator y, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName, XPathNavigator outlineName6) {
        // One iterator and navigator pair for the test of whether a font size exists, and a second
        // pair plus a node sequence for collecting every font size attribute.
        ElementContentIterator fontSizeIter = default(ElementContentIterator); XPathNavigator fontSizeNav = null; XmlQueryItemSequence fontSizeSequence = null; XmlQueryNodeSequence fontSizeNodes = null; ElementContentIterator fontSizeNodeIter = default(ElementContentIterator); XPathNavigator fontSizeNodeNav = null;
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // sz is written only when some child has a name 85 attribute in namespace 71.
        bool hasFontSize = false;
        fontSizeIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (fontSizeIter.MoveNext()) {
            fontSizeNav = SyncToNavigator(fontSizeNav, fontSizeIter.Current);
            if (fontSizeNav.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
                hasFontSize = true;
                break;
            }
        }
        if (hasFontSize) {
            // The sz attribute is opened on the real output before the capture starts. Its value
            // is written later by WriteFontSizeInHundredths, once output points back at this
            // writer.
            output.WriteStartAttributeUnchecked("sz");
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            // The 85 attribute of every child that has one is collected, not only the first, and
            // the whole set is passed to WriteFontSizeInPoints.
            fontSizeNodes = XmlQueryNodeSequence.CreateOrReuse(fontSizeNodes);
            fontSizeNodeIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
            while (fontSizeNodeIter.MoveNext()) {
                fontSizeNodeNav = SyncToNavigator(fontSizeNodeNav, fontSizeNodeIter.Current);
                if (fontSizeNodeNav.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71))) {
                    fontSizeNodes.AddClone(fontSizeNodeNav);
                }
            }
            // The third argument is a text fragment holding "true", built by TextRtfConstruction.
            // WriteFontSizeInPoints writes into the capture started above, so its output is read
            // back as text at EndRtfConstruction.
            WriteFontSizeInPoints(x, fontSizeNodes, x.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            // "pt" is appended to the captured text, so "18" becomes "18pt". The result is passed
            // on as an atomic string to WriteFontSizeInHundredths.
            fontSizeSequence = XmlQueryItemSequence.CreateOrReuse(fontSizeSequence, XmlILStorageConverter.StringToAtomicValue(x.EndRtfConstruction(out output).Value + "pt", 1, x));
            // output is the outer writer again here, so what WriteFontSizeInHundredths writes goes
            // straight into the open sz attribute.
            WriteFontSizeInHundredths(x, "pt", fontSizeSequence);
            output.WriteEndAttributeUnchecked();
        }
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // The result of WriteOutlineFontWeightOrStyle is kept as a navigator, not just tested, because it is handed down to
        // WriteMasterLevel6UnderlineAndKern and from there to WriteMasterLevel6StrikeColorShadow.
        WriteOutlineFontWeightOrStyle(x, y, 6d, "b", slideMasterName);
        XPathNavigator boldStyle = x.EndRtfConstruction(out output);
        // b="1" is written only when the captured text is exactly "bold". Any other text,
        // including an empty one, leaves b out.
        if (String.Equals(boldStyle.Value, "bold")) {
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // This is the same helper as for bold but with "i", so its text is compared against
        // "italic" rather than "bold".
        WriteOutlineFontWeightOrStyle(x, y, 6d, "i", slideMasterName);
        XPathNavigator italicStyle = x.EndRtfConstruction(out output);
        // i="1" is written only for exactly "italic". Both navigators are passed on below whatever
        // their values.
        if (String.Equals(italicStyle.Value, "italic")) {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // Must come after sz, b and i, because the chain it starts writes further attributes and
        // then child elements into the same open defRPr.
        WriteMasterLevel6UnderlineAndKern(x, y, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName6);
        output.WriteEndElement();
    }

    /// <summary>
    /// Adds the u and kern attributes to the open defRPr, then hands on to WriteBaselineFromTextPosition and WriteMasterLevel6StrikeColorShadow.
    /// </summary>
    private static void WriteMasterLevel6UnderlineAndKern(XmlQueryRuntime x, XPathNavigator y, XPathNavigator italicStyle, XPathNavigator boldStyle, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName, XPathNavigator outlineName6) {
        // Each underline and kern search has its own iterator. propertiesIter and
        // underlineChildIter are nested, so they look for a child element rather than an
        // attribute.
        ElementContentIterator underlineIter = default(ElementContentIterator); XPathNavigator underlineNav = null; ElementContentIterator noUnderlineIter = default(ElementContentIterator); XPathNavigator noUnderlineNav = null; ElementContentIterator propertiesIter = default(ElementContentIterator), underlineChildIter = default(ElementContentIterator), kernOnIter = default(ElementContentIterator); XPathNavigator kernOnNav = null; ElementContentIterator kernOffIter = default(ElementContentIterator); XPathNavigator kernOffNav = null; ElementContentIterator kernIter = default(ElementContentIterator); XPathNavigator kernNav = null;
        XmlQueryOutput output = x.Output;
        // Underline is resolved in order. Any attribute 170 other than "none" takes the value from
        // WriteOutlineUnderline. Failing that, a 170 equal to "none" writes u="none". Failing that, WriteOutlineUnderline is consulted
        // again only when no 84 child has a 170 child element.
        bool hasUnderline = false;
        underlineIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (underlineIter.MoveNext()) {
            underlineNav = SyncToNavigator(underlineNav, underlineIter.Current);
            if (underlineNav.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && !String.Equals(underlineNav.Value, "none")) {
                hasUnderline = true;
                break;
            }
        }
        if (hasUnderline) {
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            // WriteOutlineUnderline receives no context node, so its result does not depend on y.
            WriteOutlineUnderline(x, 6d, "u", slideMasterName);
            XPathNavigator underline = x.EndRtfConstruction(out output);
            // u is left out when WriteOutlineUnderline produces no text.
            if (!String.Equals(underline.Value, "")) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underline.Value);
                output.WriteEndAttribute();
            }
        } else {
            // Reached when no child has a 170 attribute other than "none". A child may still have
            // 170 equal to "none", which this search looks for.
            bool noUnderline = false;
            noUnderlineIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
            while (noUnderlineIter.MoveNext()) {
                noUnderlineNav = SyncToNavigator(noUnderlineNav, noUnderlineIter.Current);
                if (noUnderlineNav.MoveToAttribute(x.GetAtomizedName(170), x.GetAtomizedName(6)) && String.Equals(noUnderlineNav.Value, "none")) {
                    noUnderline = true;
                    break;
                }
            }
            if (noUnderline) {
                // An explicit "none" is written rather than leaving u out, so that this case is
                // kept apart from the fallback below.
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked("none");
                output.WriteEndAttribute();
            } else {
                // Reached only when no child carries a 170 attribute at all, since both earlier
                // branches would otherwise have matched. This looks for an element named 170
                // inside each 84 child instead.
                bool hasUnderlineChild = false;
                propertiesIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
                while (propertiesIter.MoveNext()) {
                    underlineChildIter.Create(propertiesIter.Current, x.GetAtomizedName(170), x.GetAtomizedName(6));
                    // Only existence matters, so a single MoveNext on the inner iterator is enough
                    // to decide.
                    if (underlineChildIter.MoveNext()) {
                        hasUnderlineChild = true;
                        break;
                    }
                }
                // Example: with no 170 attribute and no 170 child element anywhere, u comes from
                // WriteOutlineUnderline. With a 170 child element present, no u attribute is
                // written.
                if (!hasUnderlineChild) {
                    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
                    WriteOutlineUnderline(x, 6d, "u", slideMasterName);
                    XPathNavigator underline = x.EndRtfConstruction(out output);
                    if (!String.Equals(underline.Value, "")) {
                        output.WriteStartAttributeLocalName("u");
                        output.WriteStringUnchecked(underline.Value);
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        // The three kern checks are separate tests rather than else branches. A 162 attribute
        // equal to "true" on any child gives kern="1200", and one equal to "false" gives kern="0".
        bool kerningOn = false;
        kernOnIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (kernOnIter.MoveNext()) {
            kernOnNav = SyncToNavigator(kernOnNav, kernOnIter.Current);
            if (kernOnNav.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && String.Equals(kernOnNav.Value, "true")) {
                kerningOn = true;
                break;
            }
        }
        if (kerningOn) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        bool kerningOff = false;
        kernOffIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (kernOffIter.MoveNext()) {
            kernOffNav = SyncToNavigator(kernOffNav, kernOffIter.Current);
            if (kernOffNav.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)) && String.Equals(kernOffNav.Value, "false")) {
                kerningOff = true;
                break;
            }
        }
        if (kerningOff) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // The third check writes kern="0" only when no child has a 162 attribute at all. A 162
        // with any other value, such as "yes", passes none of the three tests and writes no kern.
        bool hasKerning = false;
        kernIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (kernIter.MoveNext()) {
            kernNav = SyncToNavigator(kernNav, kernIter.Current);
            if (kernNav.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6))) {
                hasKerning = true;
                break;
            }
        }
        if (!hasKerning) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // WriteBaselineFromTextPosition and WriteMasterLevel6StrikeColorShadow run after every attribute here has been written, so that they can add child
        // content to defRPr.
        WriteBaselineFromTextPosition(x, y);
        // The italic and bold navigators captured in WriteMasterLevel6DefRPr reach this call
        // unchanged. They are passed together with the name and number parameters this method
        // received.
        WriteMasterLevel6StrikeColorShadow(x, y, outlineName6, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo, boldStyle, italicStyle);
    }
}
