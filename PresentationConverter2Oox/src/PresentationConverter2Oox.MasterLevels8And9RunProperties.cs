using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes the level-9 run properties from spacing through shadow, then hands off to the font
    /// elements. Attributes (spc, strike) are written before the first child element, because the
    /// writer no longer accepts attributes once element content has started.
    /// </summary>
    private static void WriteMasterLevel9StrikeColorShadow(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName9, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator boldStyle, XPathNavigator italicStyle)
    {
        ElementContentIterator solidStrikeIterator = default(ElementContentIterator);
        XPathNavigator solidStrike = null;
        ElementContentIterator doubleStrikeIterator = default(ElementContentIterator);
        XPathNavigator doubleStrike = null;
        ElementContentIterator lineThroughIterator = default(ElementContentIterator);
        XPathNavigator lineThrough = null;
        ElementContentIterator outlineIterator = default(ElementContentIterator);
        XPathNavigator outline = null;
        ElementContentIterator outlineColorIterator = default(ElementContentIterator);
        XPathNavigator outlineColor = null;
        ElementContentIterator shadowIterator = default(ElementContentIterator);
        XPathNavigator shadow = null;
        XmlQueryOutput output = runtime.Output;
        // StartRtfConstruction points output at a temporary tree, so the callee's result can be
        // read as a string. EndRtfConstruction restores the outer writer through the same out
        // parameter.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineLetterSpacing(runtime, context, 9d, "spc", slideMasterName);
        XPathNavigator spacing = runtime.EndRtfConstruction(out output);
        // An empty result means no spacing is defined at this level, so spc is omitted rather than
        // written empty.
        if (!string.Equals(spacing.Value, ""))
        {
            output.WriteStartAttributeLocalName("spc");
            output.WriteStringUnchecked(spacing.Value);
            output.WriteEndAttribute();
        }
        // Strike rules are tried in order and at most one strike attribute is written. An exact
        // "solid" on the first attribute gives sngStrike. Any value containing "double" gives
        // dblStrike. An exact "solid" on the second attribute gives sngStrike.
        bool hasSolidStrike = false;
        solidStrikeIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        // Each scan stops at the first child whose attribute matches. Later children are ignored.
        while (!hasSolidStrike && solidStrikeIterator.MoveNext())
        {
            solidStrike = SyncToNavigator(solidStrike, solidStrikeIterator.Current);
            hasSolidStrike = solidStrike.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && string.Equals(solidStrike.Value, "solid");
        }
        if (hasSolidStrike)
        {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked("sngStrike");
            output.WriteEndAttribute();
        }
        else
        {
            bool hasDoubleStrike = false;
            doubleStrikeIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (!hasDoubleStrike && doubleStrikeIterator.MoveNext())
            {
                doubleStrike = SyncToNavigator(doubleStrike, doubleStrikeIterator.Current);
                // This is a substring test, unlike the exact comparisons, so any value that merely
                // contains "double" qualifies.
                hasDoubleStrike = doubleStrike.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && XsltFunctions.Contains(doubleStrike.Value, "double");
            }
            if (hasDoubleStrike)
            {
                output.WriteStartAttributeLocalName("strike");
                output.WriteStringUnchecked("dblStrike");
                output.WriteEndAttribute();
            }
            else
            {
                bool hasLineThrough = false;
                lineThroughIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (!hasLineThrough && lineThroughIterator.MoveNext())
                {
                    lineThrough = SyncToNavigator(lineThrough, lineThroughIterator.Current);
                    hasLineThrough = lineThrough.MoveToAttribute(runtime.GetAtomizedName(165), runtime.GetAtomizedName(6)) && string.Equals(lineThrough.Value, "solid");
                }
                if (hasLineThrough)
                {
                    output.WriteStartAttributeLocalName("strike");
                    output.WriteStringUnchecked("sngStrike");
                    output.WriteEndAttribute();
                }
            }
        }
        output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        // Keep the outer writer, because StartRtfConstruction reassigns output. The computed
        // colour must be written into the val attribute that is still open on the outer writer.
        XmlQueryOutput colorOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontColor(runtime, context, 9d, "val", slideMasterName);
        colorOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        // After EndRtfConstruction, output is the outer writer again, so this closes the val
        // attribute opened above.
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // uFill is written only when the attribute exists and is not "font-color". With
        // "font-color", the underline takes the text colour and needs no fill of its own.
        bool hasOutline = false;
        outlineIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasOutline && outlineIterator.MoveNext())
        {
            outline = SyncToNavigator(outline, outlineIterator.Current);
            hasOutline = outline.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)) && !string.Equals(outline.Value, "font-color");
        }
        if (hasOutline)
        {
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
            bool hasOutlineColor = false;
            // Takes the value from the first child that has the attribute, whatever that value is.
            outlineColorIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (!hasOutlineColor && outlineColorIterator.MoveNext())
            {
                outlineColor = SyncToNavigator(outlineColor, outlineColorIterator.Current);
                hasOutlineColor = outlineColor.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6));
            }
            string outlineValue;
            if (hasOutlineColor)
                outlineValue = outlineColor.Value;
            else
                outlineValue = "";
            // Drops the leading '#'. For example, "#1F3A5C" becomes "1F3A5C". With no '#' or no
            // attribute, substring-after yields an empty string, so val is written empty.
            fillOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(outlineValue, "#"));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        // This attribute is looked up in a different namespace from the others. Any value other
        // than "none" turns on the fixed shadow below.
        bool hasShadow = false;
        shadowIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasShadow && shadowIterator.MoveNext())
        {
            shadow = SyncToNavigator(shadow, shadowIterator.Current);
            hasShadow = shadow.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && !string.Equals(shadow.Value, "none");
        }
        if (hasShadow)
        {
            output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Values are in EMU: 38100 EMU is 3 pt at 12700 EMU per point, used for both blur
            // radius and distance.
            output.WriteStartAttributeUnchecked("blurRad");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dist");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dir");
            // The angle is in 60000ths of a degree, so 2700000 is 45 degrees.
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
            // Alpha is in thousandths of a percent, so 43137 is about 43% opacity of the black
            // shadow.
            output.WriteStringUnchecked("43137");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        WriteMasterLevel9Fonts(runtime, context, spacing, italicStyle, boldStyle, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName9);
    }

    /// <summary>
    /// Writes the latin, ea and cs font elements for level 9. Only latin is computed. ea and cs
    /// always refer to the theme's minor fonts through the "+mn-" references.
    /// </summary>
    private static void WriteMasterLevel9Fonts(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator space, XPathNavigator italicStyle, XPathNavigator boldStyle, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo, XPathNavigator outlineName, XPathNavigator outlineName9)
    {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        // Saved for the same reason as the colour writer: the typeface string must reach the
        // typeface attribute left open on the outer writer.
        XmlQueryOutput typefaceOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineTypeface(runtime, context, 9d, "typeface", slideMasterName);
        typefaceOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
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
    /// Level 8 style is just its paragraph properties, so this only forwards the arguments in a
    /// different order.
    /// </summary>
    private static void WriteMasterLevel8Style(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName8, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName)
    {
        WriteMasterLevel8ParagraphProperties(runtime, context, outlineName8, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
    }

    /// <summary>
    /// Writes the level-8 defRPr element. All attributes (sz, b, i, and those written by the
    /// callee) must be emitted before the callee starts any child content. The element is closed
    /// only after the callee returns.
    /// </summary>
    private static void WriteMasterLevel8DefRPr(XmlQueryRuntime runtime, XPathNavigator context, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName, XPathNavigator outlineName8)
    {
        ElementContentIterator fontSizeIterator = default(ElementContentIterator);
        XPathNavigator fontSize = null;
        XmlQueryItemSequence sizeSequence = null;
        XmlQueryNodeSequence fontSizes = null;
        ElementContentIterator fontSizeCollectIterator = default(ElementContentIterator);
        XPathNavigator fontSizeNode = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        bool hasFontSize = false;
        fontSizeIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasFontSize && fontSizeIterator.MoveNext())
        {
            fontSize = SyncToNavigator(fontSize, fontSizeIterator.Current);
            hasFontSize = fontSize.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71));
        }
        // sz is written only when some child carries the font-size attribute. Otherwise the level
        // inherits its size.
        if (hasFontSize)
        {
            // The sz attribute is opened here, before the temporary tree is built. The converted
            // number is written into it once the outer writer is restored.
            output.WriteStartAttributeUnchecked("sz");
            XmlQueryRuntime sizeRuntime = runtime;
            string unit = "pt";
            XmlQueryItemSequence previousSize = sizeSequence;
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            XmlQueryRuntime convertRuntime = runtime;
            fontSizes = XmlQueryNodeSequence.CreateOrReuse(fontSizes);
            XmlQueryNodeSequence collected = fontSizes;
            fontSizeCollectIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            // Unlike the existence check above, this loop gathers every matching attribute, not
            // just the first.
            while (fontSizeCollectIterator.MoveNext())
            {
                fontSizeNode = SyncToNavigator(fontSizeNode, fontSizeCollectIterator.Current);
                if (fontSizeNode.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71)))
                {
                    collected.AddClone(fontSizeNode);
                    collected = fontSizes;
                }
            }
            // The point conversion runs against the temporary tree. Its text result then gets "pt"
            // appended, so a result of 18 becomes "18pt".
            WriteFontSizeInPoints(convertRuntime, fontSizes, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl"));
            sizeSequence = XmlQueryItemSequence.CreateOrReuse(previousSize, XmlILStorageConverter.StringToAtomicValue(string.Concat(runtime.EndRtfConstruction(out output).Value, "pt"), 1, runtime));
            // DrawingML sz counts hundredths of a point, so "18pt" corresponds to 1800.
            WriteFontSizeInHundredths(sizeRuntime, unit, sizeSequence);
            output.WriteEndAttributeUnchecked();
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        // Bold and italic are resolved for level 8 into temporary trees. Only the exact strings
        // "bold" and "italic" set b="1" or i="1". Any other result, including empty, leaves the
        // attribute off.
        WriteOutlineFontWeightOrStyle(runtime, context, 8d, "b", slideMasterName);
        XPathNavigator bold = runtime.EndRtfConstruction(out output);
        if (string.Equals(bold.Value, "bold"))
        {
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontWeightOrStyle(runtime, context, 8d, "i", slideMasterName);
        XPathNavigator italic = runtime.EndRtfConstruction(out output);
        if (string.Equals(italic.Value, "italic"))
        {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        // The computed bold and italic navigators are passed on so the remaining writers can use
        // them without recomputing.
        WriteMasterLevel8UnderlineAndKern(runtime, context, italic, bold, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName8);
        output.WriteEndElement();
    }

    /// <summary>
    /// Adds the underline and kerning attributes to the open defRPr, then the baseline and the rest
    /// of the level-8 run properties.
    /// </summary>
    private static void WriteMasterLevel8UnderlineAndKern(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator italicStyle, XPathNavigator boldStyle, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName, XPathNavigator outlineName8)
    {
        ElementContentIterator underlineColorIterator = default(ElementContentIterator);
        XPathNavigator underlineColor = null;
        ElementContentIterator noUnderlineIterator = default(ElementContentIterator);
        XPathNavigator noUnderline = null;
        ElementContentIterator textPropertiesIterator = default(ElementContentIterator);
        ElementContentIterator underlineChildIterator = default(ElementContentIterator);
        ElementContentIterator kerningOnIterator = default(ElementContentIterator);
        XPathNavigator kerningOn = null;
        ElementContentIterator kerningOffIterator = default(ElementContentIterator);
        XPathNavigator kerningOff = null;
        ElementContentIterator kerningIterator = default(ElementContentIterator);
        XPathNavigator kerning = null;
        XmlQueryOutput output = runtime.Output;
        // Underline cases: an attribute value other than "none" uses the computed style. "none" is
        // written through as u="none". The last branch covers text properties with no child
        // element of that name.
        bool hasUnderlineColor = false;
        underlineColorIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasUnderlineColor && underlineColorIterator.MoveNext())
        {
            underlineColor = SyncToNavigator(underlineColor, underlineColorIterator.Current);
            hasUnderlineColor = underlineColor.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && !string.Equals(underlineColor.Value, "none");
        }
        if (hasUnderlineColor)
        {
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
            WriteOutlineUnderline(runtime, 8d, "u", slideMasterName);
            XPathNavigator underline = runtime.EndRtfConstruction(out output);
            // An empty computed style writes no u attribute, so the level inherits its underline.
            if (!string.Equals(underline.Value, ""))
            {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underline.Value);
                output.WriteEndAttribute();
            }
        }
        else
        {
            bool hasNoUnderline = false;
            noUnderlineIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (!hasNoUnderline && noUnderlineIterator.MoveNext())
            {
                noUnderline = SyncToNavigator(noUnderline, noUnderlineIterator.Current);
                hasNoUnderline = noUnderline.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(6)) && string.Equals(noUnderline.Value, "none");
            }
            if (hasNoUnderline)
            {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked("none");
                output.WriteEndAttribute();
            }
            else
            {
                bool hasUnderlineChild = false;
                textPropertiesIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (!hasUnderlineChild && textPropertiesIterator.MoveNext())
                {
                    // This is a child-element test, unlike the attribute tests above. The scan
                    // stops at the first text-properties child that has one.
                    underlineChildIterator.Create(textPropertiesIterator.Current, runtime.GetAtomizedName(170), runtime.GetAtomizedName(6));
                    hasUnderlineChild = underlineChildIterator.MoveNext();
                }
                // Without any underline child, the style is still computed for level 8. The result
                // is written only when non-empty.
                if (!hasUnderlineChild)
                {
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
                    WriteOutlineUnderline(runtime, 8d, "u", slideMasterName);
                    XPathNavigator underline = runtime.EndRtfConstruction(out output);
                    if (!string.Equals(underline.Value, ""))
                    {
                        output.WriteStartAttributeLocalName("u");
                        output.WriteStringUnchecked(underline.Value);
                        output.WriteEndAttribute();
                    }
                }
            }
        }
        // Kerning values are in hundredths of a point: "true" gives kern="1200", meaning kerning
        // from 12 pt up, and "false" gives kern="0".
        bool hasKerningOn = false;
        kerningOnIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasKerningOn && kerningOnIterator.MoveNext())
        {
            kerningOn = SyncToNavigator(kerningOn, kerningOnIterator.Current);
            hasKerningOn = kerningOn.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kerningOn.Value, "true");
        }
        if (hasKerningOn)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        bool hasKerningOff = false;
        kerningOffIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasKerningOff && kerningOffIterator.MoveNext())
        {
            kerningOff = SyncToNavigator(kerningOff, kerningOffIterator.Current);
            hasKerningOff = kerningOff.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6)) && string.Equals(kerningOff.Value, "false");
        }
        if (hasKerningOff)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // When no child has the kerning attribute at all, kern="0" is written explicitly. A value
        // other than "true" or "false" writes no kern attribute.
        bool hasKerning = false;
        kerningIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasKerning && kerningIterator.MoveNext())
        {
            kerning = SyncToNavigator(kerning, kerningIterator.Current);
            hasKerning = kerning.MoveToAttribute(runtime.GetAtomizedName(162), runtime.GetAtomizedName(6));
        }
        if (!hasKerning)
        {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        // Baseline is written after kern. Both are attributes, so this must come before anything
        // that starts child content.
        WriteBaselineFromTextPosition(runtime, context);
        WriteMasterLevel8DefRPrEnd(runtime, context, outlineName8, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo, boldStyle, italicStyle);
    }
}
