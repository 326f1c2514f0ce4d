/*
 * Emits DrawingML paragraph and text-run defaults for outline levels 1 and 2, reading attributes
 * from the child elements of the current node. Each search walks the children with an
 * ElementContentIterator and stops at the first child that holds a matching attribute value. When
 * a helper's text is needed as a value, the runtime's output is redirected into a temporary tree
 * between StartRtfConstruction and EndRtfConstruction, and that tree's string value is then tested
 * or copied into the real output. The methods chain, each writing into the element its caller left
 * open: level 2 goes from attributes through fill and effects to fonts, and level 1 goes from
 * paragraph attributes to defRPr and on to WriteMasterLevel1DefRPrEnd. Attributes must be written
 * before any child element of the same parent, so each method writes its attributes first.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes level-2 run content into an element the caller has already opened. The order is spc
    /// and strike attributes, then solidFill, an optional uFill, an optional effectLst, and finally
    /// the fonts. Most of the navigator and number parameters are only passed on to
    /// WriteMasterLevel2Fonts.
    /// </summary>
    private static void WriteMasterLevel2StrikeColorShadow(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator outlineName2, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo, XPathNavigator boldStyle, XPathNavigator italicStyle)
    {
        // Each search below has its own iterator and reusable navigator, so one scan cannot
        // disturb another.
        ElementContentIterator singleStrikeIterator = default(ElementContentIterator);
        XPathNavigator singleStrikeNode = null;
        ElementContentIterator doubleStrikeIterator = default(ElementContentIterator);
        XPathNavigator doubleStrikeNode = null;
        ElementContentIterator styleStrikeIterator = default(ElementContentIterator);
        XPathNavigator styleStrikeNode = null;
        ElementContentIterator emphasisIterator = default(ElementContentIterator);
        XPathNavigator emphasisNode = null;
        ElementContentIterator emphasisColorIterator = default(ElementContentIterator);
        XPathNavigator emphasisColorNode = null;
        ElementContentIterator shadowIterator = default(ElementContentIterator);
        XPathNavigator shadowNode = null;
        XmlQueryOutput _output = runtime.Output;
        // StartRtfConstruction points _output at a temporary tree builder, so the letter spacing
        // that WriteOutlineLetterSpacing writes for level 2.0 is captured rather than emitted.
        // EndRtfConstruction returns that tree and restores _output.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
        WriteOutlineLetterSpacing(runtime, current, 2.0, "spc", slideMasterName);
        XPathNavigator space = runtime.EndRtfConstruction(out _output);
        // spc is written only when the captured text is non-empty. It has to come before solidFill
        // because attributes cannot follow child content.
        if ((string.Equals(space.Value, "") == false))
        {
            _output.WriteStartAttributeLocalName("spc");
            _output.WriteStringUnchecked(space.Value);
            _output.WriteEndAttribute();
        }

        // strike is resolved in three full passes with a fixed priority, and null means no strike
        // attribute. Because the first pass scans every child for exactly "solid" before any
        // "double" check runs, a "solid" on a later child beats "double" on an earlier one.
        string strike = null;
        singleStrikeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (singleStrikeIterator.MoveNext())
        {
            // The navigator is refreshed from the iterator on every pass, because a successful
            // MoveToAttribute leaves it on the attribute rather than the element.
            singleStrikeNode = SyncToNavigator(singleStrikeNode, singleStrikeIterator.Current);
            if (singleStrikeNode.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && string.Equals(singleStrikeNode.Value, "solid"))
            {
                strike = "sngStrike";
                break;
            }
        }
        if (strike == null)
        {
            doubleStrikeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (doubleStrikeIterator.MoveNext())
            {
                doubleStrikeNode = SyncToNavigator(doubleStrikeNode, doubleStrikeIterator.Current);
                // The second pass uses XPath contains, so any value with "double" as a substring
                // matches. For example, "double-thick" gives dblStrike.
                if (doubleStrikeNode.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && XsltFunctions.Contains(doubleStrikeNode.Value, "double"))
                {
                    strike = "dblStrike";
                    break;
                }
            }
        }
        if (strike == null)
        {
            // The third pass reads a different attribute (atomized name 165) from the same
            // children. It only counts when neither earlier pass matched. For example,
            // 164="dotted" with 165="solid" still gives sngStrike.
            styleStrikeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (styleStrikeIterator.MoveNext())
            {
                styleStrikeNode = SyncToNavigator(styleStrikeNode, styleStrikeIterator.Current);
                if (styleStrikeNode.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(6)) && string.Equals(styleStrikeNode.Value, "solid"))
                {
                    strike = "sngStrike";
                    break;
                }
            }
        }
        if (strike != null)
        {
            _output.WriteStartAttributeLocalName("strike");
            _output.WriteStringUnchecked(strike);
            _output.WriteEndAttribute();
        }

        // solidFill is always written, even when the colour helper yields nothing. In that case
        // srgbClr gets val="".
        _output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _output.StartElementContentUnchecked();
        _output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteStartAttributeUnchecked("val");
        // The open output is saved before redirection so the captured colour can be written back
        // into the val attribute after EndRtfConstruction.
        XmlQueryOutput colorOutput = _output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
        WriteOutlineFontColor(runtime, current, 2.0, "val", slideMasterName);
        // The whole string value of the level-2 colour tree becomes val unchanged. No "#"
        // stripping is done here, unlike the underline colour below.
        colorOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out _output).Value);
        _output.WriteEndAttributeUnchecked();
        _output.StartElementContentUnchecked();
        _output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteEndElement();

        // uFill is written when any child has attribute 166 with a value other than "font-color".
        // A child without that attribute does not count.
        bool hasEmphasis = false;
        emphasisIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (emphasisIterator.MoveNext())
        {
            emphasisNode = SyncToNavigator(emphasisNode, emphasisIterator.Current);
            if (emphasisNode.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)) && (string.Equals(emphasisNode.Value, "font-color") == false))
            {
                hasEmphasis = true;
                break;
            }
        }
        if (hasEmphasis)
        {
            _output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _output.StartElementContentUnchecked();
            _output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.StartElementContentUnchecked();
            _output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteStartAttributeUnchecked("val");
            XmlQueryOutput emphasisOutput = _output;
            // Starts empty, so if no child carries attribute 166, val becomes the empty string.
            string emphasisColor = "";
            // The colour is taken from the first child that has attribute 166 at all. This may be
            // an earlier child than the one that set hasEmphasis, and its value may even be
            // "font-color".
            emphasisColorIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (emphasisColorIterator.MoveNext())
            {
                emphasisColorNode = SyncToNavigator(emphasisColorNode, emphasisColorIterator.Current);
                if (emphasisColorNode.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)))
                {
                    emphasisColor = emphasisColorNode.Value;
                    break;
                }
            }
            // substring-after keeps only the text after the first "#", so "#FF0000" becomes
            // "FF0000". A value with no "#" yields an empty val.
            emphasisOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(emphasisColor, "#"));
            _output.WriteEndAttributeUnchecked();
            _output.StartElementContentUnchecked();
            _output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteEndElement();
        }

        // The shadow is written when any child has attribute 163 (in namespace 71) with a value
        // other than "none". The source value only decides whether the shadow is written, never
        // its shape.
        bool hasShadow = false;
        shadowIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (shadowIterator.MoveNext())
        {
            shadowNode = SyncToNavigator(shadowNode, shadowIterator.Current);
            if (shadowNode.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && (string.Equals(shadowNode.Value, "none") == false))
            {
                hasShadow = true;
                break;
            }
        }
        if (hasShadow)
        {
            _output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _output.StartElementContentUnchecked();
            _output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Blur, distance, direction, colour and alpha are fixed constants, so every shadowed
            // level gets the same outerShdw.
            _output.WriteStartAttributeUnchecked("blurRad");
            _output.WriteStringUnchecked("38100");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("dist");
            _output.WriteStringUnchecked("38100");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("dir");
            _output.WriteStringUnchecked("2700000");
            _output.WriteEndAttributeUnchecked();
            _output.StartElementContentUnchecked();
            _output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteStartAttributeUnchecked("val");
            _output.WriteStringUnchecked("000000");
            _output.WriteEndAttributeUnchecked();
            _output.StartElementContentUnchecked();
            _output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteStartAttributeUnchecked("val");
            _output.WriteStringUnchecked("43137");
            _output.WriteEndAttributeUnchecked();
            _output.StartElementContentUnchecked();
            _output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _output.WriteEndElement();
        }
        // The fonts must come after fill and effects so they land in the same parent in this
        // order. The argument order differs from this method's own parameter list, so keep the two
        // in step.
        WriteMasterLevel2Fonts(runtime, current, space, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName2);
    }

    /// <summary>
    /// Writes latin, ea and cs font elements into the caller's open element. Only latin depends on
    /// the input.
    /// </summary>
    private static void WriteMasterLevel2Fonts(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator space, XPathNavigator italicStyle, XPathNavigator boldStyle, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName, XPathNavigator outlineName2)
    {
        XmlQueryOutput _output = runtime.Output;
        _output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // typeface is always written on latin, so an empty result from WriteOutlineTypeface gives
        // typeface="".
        _output.WriteStartAttributeUnchecked("typeface");
        XmlQueryOutput typefaceOutput = _output;
        // As with the colour, typefaceOutput holds the real output while the level-2 typeface is
        // captured in a temporary tree.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
        WriteOutlineTypeface(runtime, current, 2.0, "typeface", slideMasterName);
        typefaceOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out _output).Value);
        _output.WriteEndAttributeUnchecked();
        _output.WriteEndElement();
        // ea and cs get fixed typeface values that point at the theme's minor fonts, independent
        // of any source attribute.
        _output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _output.WriteStartAttributeUnchecked("typeface");
        _output.WriteStringUnchecked("+mn-ea");
        _output.WriteEndAttributeUnchecked();
        _output.WriteEndElement();
        _output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _output.WriteStartAttributeUnchecked("typeface");
        _output.WriteStringUnchecked("+mn-cs");
        _output.WriteEndAttributeUnchecked();
        _output.WriteEndElement();
    }

    /// <summary>
    /// Writes the paragraph-level attributes, calls WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter, calls WriteMasterLevelBullet unless numbering is off, and finally
    /// calls WriteMasterLevel1DefRPr. Every attribute here is written before those calls.
    /// </summary>
    private static void WriteMasterLevel1ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo)
    {
        // Writes the level-1 pPr attributes into an element the caller has opened, then its child
        // content.
        ElementContentIterator centerIterator = default(ElementContentIterator);
        XPathNavigator centerNode = null;
        ElementContentIterator endIterator = default(ElementContentIterator);
        XPathNavigator endNode = null;
        ElementContentIterator rightIterator = default(ElementContentIterator);
        XPathNavigator rightNode = null;
        ElementContentIterator justifyIterator = default(ElementContentIterator);
        XPathNavigator justifyNode = null;
        ElementContentIterator borderIterator = default(ElementContentIterator);
        XPathNavigator borderNode = null;
        XmlQueryOutput _output = runtime.Output;
        // algn is always written. The four passes are checked in order against attribute 168
        // (namespace 71) on the children, using exact, case-sensitive matches.
        _output.WriteStartAttributeLocalName("algn");
        // alignOutput keeps the output the algn attribute was opened on, because align is only
        // known after the searches.
        XmlQueryOutput alignOutput = _output;
        string align = null;
        centerIterator.Create(current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
        while (centerIterator.MoveNext())
        {
            centerNode = SyncToNavigator(centerNode, centerIterator.Current);
            // The first pass looks only for "center". Like every pass, it scans all children
            // before the next value is tried.
            if (centerNode.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(centerNode.Value, "center"))
            {
                align = "ctr";
                break;
            }
        }
        // "end" and "right" both map to "r". For example, a child with "end" gives algn="r".
        if (align == null)
        {
            endIterator.Create(current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
            while (endIterator.MoveNext())
            {
                endNode = SyncToNavigator(endNode, endIterator.Current);
                if (endNode.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(endNode.Value, "end"))
                {
                    align = "r";
                    break;
                }
            }
        }
        if (align == null)
        {
            rightIterator.Create(current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
            while (rightIterator.MoveNext())
            {
                rightNode = SyncToNavigator(rightNode, rightIterator.Current);
                if (rightNode.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(rightNode.Value, "right"))
                {
                    align = "r";
                    break;
                }
            }
        }
        if (align == null)
        {
            justifyIterator.Create(current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
            while (justifyIterator.MoveNext())
            {
                justifyNode = SyncToNavigator(justifyNode, justifyIterator.Current);
                if (justifyNode.MoveToAttribute(runtime.GetAtomizedName(168), runtime.GetAtomizedName(71)) && string.Equals(justifyNode.Value, "justify"))
                {
                    align = "just";
                    break;
                }
            }
        }
        // Any other value, such as "start" or "left", and also no attribute at all, falls back to
        // "l".
        if (align == null)
        {
            align = "l";
        }
        alignOutput.WriteStringUnchecked(align);
        _output.WriteEndAttribute();
        // defTabSz, rtl, eaLnBrk, latinLnBrk and hangingPunct are constants written for every
        // level-1 paragraph, whatever the input says.
        _output.WriteStartAttributeLocalName("defTabSz");
        _output.WriteStringUnchecked("914400");
        _output.WriteEndAttribute();
        _output.WriteStartAttributeLocalName("rtl");
        _output.WriteStringUnchecked("0");
        _output.WriteEndAttribute();
        _output.WriteStartAttributeLocalName("eaLnBrk");
        _output.WriteStringUnchecked("1");
        _output.WriteEndAttribute();
        _output.WriteStartAttributeLocalName("latinLnBrk");
        _output.WriteStringUnchecked("0");
        _output.WriteEndAttribute();
        _output.WriteStartAttributeLocalName("hangingPunct");
        _output.WriteStringUnchecked("1");
        _output.WriteEndAttribute();
        WriteLineSpacing(runtime, current);
        WriteSpaceBefore(runtime, current);
        WriteSpaceAfter(runtime, current);
        // WriteMasterLevelBullet writes the level's bullet unless a child's attribute turns numbering off with
        // exactly "false".
        bool hasBorder = false;
        // Only the first child whose attribute 89 (namespace 17) equals "false" matters. Values
        // such as "False" or "0" leave hasBorder false, so the bullet is still written.
        borderIterator.Create(current, runtime.GetAtomizedName(53), runtime.GetAtomizedName(6));
        while (borderIterator.MoveNext())
        {
            borderNode = SyncToNavigator(borderNode, borderIterator.Current);
            if (borderNode.MoveToAttribute(runtime.GetAtomizedName(89), runtime.GetAtomizedName(17)) && string.Equals(borderNode.Value, "false"))
            {
                hasBorder = true;
                break;
            }
        }
        if (!hasBorder)
        {
            // The level is passed as 1.0, matching the 1.0 used by the other level-1 helpers.
            WriteMasterLevelBullet(runtime, current, 1.0, slideMasterName);
        }
        // Runs last, so defRPr follows the spacing and bullet content inside the same
        // paragraph-properties element.
        WriteMasterLevel1DefRPr(runtime, current, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName);
    }

    /// <summary>
    /// Writes the defRPr element with optional sz, b, i and u attributes, then hands over to WriteMasterLevel1KernAndDefRPrEnd
    /// before closing the element.
    /// </summary>
    private static void WriteMasterLevel1DefRPr(XmlQueryRuntime runtime, XPathNavigator current, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName)
    {
        ElementContentIterator sizeIterator = default(ElementContentIterator);
        XPathNavigator sizeNode = null;
        XmlQueryItemSequence sizeSequence = null;
        XmlQueryNodeSequence fontSizes = null;
        ElementContentIterator fontSizeIterator = default(ElementContentIterator);
        XPathNavigator fontSizeNode = null;
        ElementContentIterator underlineIterator = default(ElementContentIterator);
        XPathNavigator underlineNode = null;
        ElementContentIterator noUnderlineIterator = default(ElementContentIterator);
        XPathNavigator noUnderlineNode = null;
        XmlQueryOutput _output = runtime.Output;
        // defRPr is opened here and closed only at the end of this method. Every attribute below,
        // and whatever the forwarded call writes, belongs to it.
        _output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        _output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        _output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // sz is written when any child has attribute 85 in namespace 71. The search stops at the
        // first such child.
        bool hasSize = false;
        sizeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (sizeIterator.MoveNext())
        {
            sizeNode = SyncToNavigator(sizeNode, sizeIterator.Current);
            if (sizeNode.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)))
            {
                hasSize = true;
                break;
            }
        }
        if (hasSize)
        {
            _output.WriteStartAttributeUnchecked("sz");
            XmlQueryRuntime sizeRuntime = runtime;
            // unit is passed to WriteFontSizeInHundredths together with the "pt"-suffixed size
            // built below.
            string unit = "pt";
            // The previous sequence, null on entry, is handed to CreateOrReuse so its storage can
            // be reused.
            XmlQueryItemSequence previousSize = sizeSequence;
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
            XmlQueryRuntime valueRuntime = runtime;
            // Unlike the first check, this loop collects attribute 85 from every child that has
            // it, not only the first. AddClone copies each one so the shared navigator can move
            // on.
            fontSizes = XmlQueryNodeSequence.CreateOrReuse(fontSizes);
            XmlQueryNodeSequence fontSizeCollector = fontSizes;
            fontSizeIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (fontSizeIterator.MoveNext())
            {
                fontSizeNode = SyncToNavigator(fontSizeNode, fontSizeIterator.Current);
                if (fontSizeNode.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)))
                {
                    fontSizeCollector.AddClone(fontSizeNode);
                }
            }
            // The collected sizes and a tree holding the text "true" are passed to
            // WriteFontSizeInPoints. Its output lands in the temporary tree opened above.
            WriteFontSizeInPoints(valueRuntime, fontSizes, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            // The text built by WriteFontSizeInPoints gets "pt" appended before it becomes an atomic string, so "18"
            // becomes "18pt". An empty result gives just "pt".
            sizeSequence = XmlQueryItemSequence.CreateOrReuse(previousSize, XmlILStorageConverter.StringToAtomicValue(runtime.EndRtfConstruction(out _output).Value + "pt", 1, runtime));
            // WriteFontSizeInHundredths runs after EndRtfConstruction has restored the runtime's output, so anything it
            // writes through sizeRuntime lands in the open sz attribute. Called before that point,
            // its output would go into the temporary builder.
            WriteFontSizeInHundredths(sizeRuntime, unit, sizeSequence);
            // Closes sz on the restored output, which is the same output the attribute was opened
            // on.
            _output.WriteEndAttributeUnchecked();
        }
        // Bold is captured for level 1.0 under the name "b". The attribute is written only when
        // the captured text is exactly "bold", so "Bold" or a numeric weight writes no b.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
        WriteOutlineFontWeightOrStyle(runtime, current, 1.0, "b", slideMasterName);
        // This navigator and italicStyle below are kept and passed down to
        // WriteMasterLevel1KernAndDefRPrEnd.
        XPathNavigator boldStyle = runtime.EndRtfConstruction(out _output);
        if (string.Equals(boldStyle.Value, "bold"))
        {
            _output.WriteStartAttributeLocalName("b");
            _output.WriteStringUnchecked("1");
            _output.WriteEndAttribute();
        }
        // Same capture for italic. Only the exact text "italic" writes i="1".
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
        WriteOutlineFontWeightOrStyle(runtime, current, 1.0, "i", slideMasterName);
        XPathNavigator italicStyle = runtime.EndRtfConstruction(out _output);
        if (string.Equals(italicStyle.Value, "italic"))
        {
            _output.WriteStartAttributeLocalName("i");
            _output.WriteStringUnchecked("1");
            _output.WriteEndAttribute();
        }
        // Underline has three outcomes. A value other than "none" writes u from WriteOutlineUnderline, unless WriteOutlineUnderline
        // yields empty text. An explicit "none" writes u="none". No attribute at all writes no u.
        bool hasUnderline = false;
        // The search skips children whose value is "none" and keeps going. If one child says
        // "none" and a later one says "single", hasUnderline becomes true.
        underlineIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (underlineIterator.MoveNext())
        {
            underlineNode = SyncToNavigator(underlineNode, underlineIterator.Current);
            if (underlineNode.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && (string.Equals(underlineNode.Value, "none") == false))
            {
                hasUnderline = true;
                break;
            }
        }
        if (hasUnderline)
        {
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out _output);
            // The helper's captured text becomes the u value directly. No current node is passed
            // to it here.
            WriteOutlineUnderline(runtime, 1.0, "u", slideMasterName);
            XPathNavigator underline = runtime.EndRtfConstruction(out _output);
            // If the helper yields empty text, no u is written, even though a non-"none" underline
            // was found.
            if (string.Equals(underline.Value, "") == false)
            {
                _output.WriteStartAttributeLocalName("u");
                _output.WriteStringUnchecked(underline.Value);
                _output.WriteEndAttribute();
            }
        }
        else
        {
            // Reached only when no child has a non-"none" value. A second scan then tells an
            // explicit "none" apart from a missing attribute.
            noUnderlineIterator.Create(current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (noUnderlineIterator.MoveNext())
            {
                noUnderlineNode = SyncToNavigator(noUnderlineNode, noUnderlineIterator.Current);
                if (noUnderlineNode.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && string.Equals(noUnderlineNode.Value, "none"))
                {
                    _output.WriteStartAttributeLocalName("u");
                    _output.WriteStringUnchecked("none");
                    _output.WriteEndAttribute();
                    // Stops after the first match, so u is written at most once.
                    break;
                }
            }
        }
        // This call must stay before WriteEndElement so that whatever WriteMasterLevel1DefRPrEnd writes lands inside
        // defRPr. The boldStyle and italicStyle passed here are the values computed above.
        WriteMasterLevel1KernAndDefRPrEnd(runtime, current, italicStyle, boldStyle, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
        // Closes defRPr after the forwarded writer has added its content.
        _output.WriteEndElement();
    }

    /// <summary>
    /// Forwards to WriteMasterLevel1DefRPrEnd with the arguments in a different order; keep both parameter lists in step
    /// when changing either.
    /// </summary>
    private static void WriteMasterLevel1KernAndDefRPrEnd(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator italicStyle, XPathNavigator boldStyle, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo)
    {
        WriteMasterLevel1DefRPrEnd(runtime, current, italicStyle, boldStyle, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName);
    }
}
