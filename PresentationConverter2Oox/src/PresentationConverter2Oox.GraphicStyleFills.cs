using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes the DrawingML fill for the first style whose name attribute matches any value in
    /// prId. A style without a fill of its own takes the fill of its parent style. A non-empty
    /// opacity overrides the style's own opacity for solid fills.
    /// </summary>
    private static void WriteGraphicStyleFill(XmlQueryRuntime x, IList<XPathNavigator> prId, IList<XPathItem> var_pos, string flagFile, IList<XPathItem> opacity)
    {
        XmlQueryOutput y = x.Output;
        // Any non-empty flagFile selects styles.xml, otherwise content.xml. Recursive calls for
        // parent styles always pass "styles.xml".
        XPathNavigator styleFile = x.TextRtfConstruction((!string.Equals(flagFile, "")) ? "styles.xml" : "content.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
        int matchCount = 0;
        // With no document to search, nothing is written.
        XPathNavigator document = x.ExternalContext.GetDataSource(styleFile.Value, XsltFunctions.BaseUri(styleFile));
        if (document == null)
            return;

        DescendantIterator styles = default(DescendantIterator);
        XPathNavigator styleName = null;
        styles.Create(document, x.GetNameFilter(4), false);
        while (styles.MoveNext())
        {
            // The navigator is re-synced for every node because a successful MoveToAttribute
            // leaves it on the attribute, not the element.
            styleName = SyncToNavigator(styleName, styles.Current);
            if (!styleName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)))
                continue;

            bool isRequested = false;
            for (int i = 0; i < prId.Count; i++)
            {
                if (string.Equals(styleName.Value, prId[i].Value))
                {
                    isRequested = true;
                    break;
                }
            }
            if (!isRequested)
                continue;

            // Only the first matching style is converted. A second match ends the loop, so paths
            // that continue instead of returning still write at most one fill.
            matchCount = matchCount + 1;
            if (matchCount > 1)
                break;
            if (matchCount != 1)
                continue;

            XmlQueryNodeSequence parentStyle = default(XmlQueryNodeSequence);
            parentStyle = XmlQueryNodeSequence.CreateOrReuse(parentStyle);
            XPathNavigator parentStyleName = null;
            parentStyleName = SyncToNavigator(parentStyleName, styles.Current);
            // Collected before the fill checks because the inheritance branch below needs it to
            // recurse.
            if (parentStyleName.MoveToAttribute(x.GetAtomizedName(41), x.GetAtomizedName(6)))
            {
                parentStyle.AddClone(parentStyleName);
            }

            // The array order is the priority order. If child elements carry several fill values,
            // solid wins over none, none over gradient, and gradient over bitmap. Each mode
            // rescans all child elements.
            string[] fillModes = { "solid", "none", "gradient", "bitmap" };
            string fillMode = null;
            for (int m = 0; m < fillModes.Length && fillMode == null; m++)
            {
                ElementContentIterator fillProperties = default(ElementContentIterator);
                XPathNavigator fillAttribute = null;
                fillProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (fillProperties.MoveNext())
                {
                    fillAttribute = SyncToNavigator(fillAttribute, fillProperties.Current);
                    if (fillAttribute.MoveToAttribute(x.GetAtomizedName(60), x.GetAtomizedName(9)) && string.Equals(fillAttribute.Value, fillModes[m]))
                    {
                        fillMode = fillModes[m];
                        break;
                    }
                }
            }

            // A fill attribute whose value is not one of the four modes still counts as present.
            // It stops inheritance, but none of the branches below match it, so nothing is
            // written.
            bool hasFillAttribute = fillMode != null;
            if (!hasFillAttribute)
            {
                ElementContentIterator anyFillProperties = default(ElementContentIterator);
                XPathNavigator anyFill = null;
                anyFillProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (anyFillProperties.MoveNext())
                {
                    anyFill = SyncToNavigator(anyFill, anyFillProperties.Current);
                    if (anyFill.MoveToAttribute(x.GetAtomizedName(60), x.GetAtomizedName(9)))
                    {
                        hasFillAttribute = true;
                        break;
                    }
                }
            }

            // Only a style with no fill attribute at all inherits from its parent.
            if (!hasFillAttribute)
            {
                bool hasParent = false;
                for (int i = 0; i < parentStyle.Count; i++)
                {
                    if (!string.Equals(parentStyle[i].Value, ""))
                    {
                        hasParent = true;
                        break;
                    }
                }
                // With no non-empty parent name there is nothing to inherit from. The loop moves
                // on, and no later style can be written because any further match breaks out.
                if (!hasParent)
                    continue;

                // The out parameter redirects y into a result tree fragment. Everything up to
                // EndRtfConstruction is captured as the inherited opacity and is not emitted. y is
                // restored by EndRtfConstruction.
                x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl", out y);
                ElementContentIterator opacityProperties = default(ElementContentIterator);
                XPathNavigator opacityAttribute = null;
                string opacityText = null;
                opacityProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (opacityProperties.MoveNext())
                {
                    opacityAttribute = SyncToNavigator(opacityAttribute, opacityProperties.Current);
                    if (opacityAttribute.MoveToAttribute(x.GetAtomizedName(59), x.GetAtomizedName(9)))
                    {
                        opacityText = opacityAttribute.Value;
                        break;
                    }
                }
                // Only the text before "%" is kept, so "80%" becomes "80". A value without "%"
                // yields an empty string, which counts as no opacity further down.
                if (opacityText != null)
                {
                    y.WriteStringUnchecked(XsltFunctions.SubstringBefore(opacityText, "%"));
                }
                XmlQueryNodeSequence inheritedOpacity = default(XmlQueryNodeSequence);
                inheritedOpacity = XmlQueryNodeSequence.CreateOrReuse(inheritedOpacity, x.EndRtfConstruction(out y));
                // The child's own opacity is passed down, so for a solid fill it takes precedence
                // over whatever opacity the parent declares. Without one the fragment is empty and
                // the parent's own opacity applies.
                WriteGraphicStyleFill(x, parentStyle, var_pos, "styles.xml", inheritedOpacity);
                return;
            }

            // From here on a fill mode was found on this style. Each branch either returns or
            // writes its element.
            if (fillMode == "bitmap")
            {
                XmlQueryNodeSequence imageNames = default(XmlQueryNodeSequence);
                imageNames = XmlQueryNodeSequence.CreateOrReuse(imageNames);
                ElementContentIterator imageProperties = default(ElementContentIterator);
                XPathNavigator imageAttribute = null;
                imageProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (imageProperties.MoveNext())
                {
                    imageAttribute = SyncToNavigator(imageAttribute, imageProperties.Current);
                    if (imageAttribute.MoveToAttribute(x.GetAtomizedName(62), x.GetAtomizedName(9)))
                    {
                        imageNames.AddClone(imageAttribute);
                    }
                }

                // The image file name is built from the position, e.g. a position of 3 gives
                // "bitmap3".
                string fileName = string.Concat("bitmap", XsltConvert.ToString(var_pos));

                ElementContentIterator bitmapOpacityProperties = default(ElementContentIterator);
                XPathNavigator bitmapOpacityAttribute = null;
                string bitmapOpacity = "";
                bitmapOpacityProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (bitmapOpacityProperties.MoveNext())
                {
                    bitmapOpacityAttribute = SyncToNavigator(bitmapOpacityAttribute, bitmapOpacityProperties.Current);
                    if (bitmapOpacityAttribute.MoveToAttribute(x.GetAtomizedName(59), x.GetAtomizedName(9)))
                    {
                        bitmapOpacity = bitmapOpacityAttribute.Value;
                        break;
                    }
                }
                // Defaults to an empty string, so a bitmap without the attribute passes "" on as
                // its opacity.
                string bitmapOpacityValue = XsltFunctions.SubstringBefore(bitmapOpacity, "%");

                XmlQueryNodeSequence stretchModes = default(XmlQueryNodeSequence);
                stretchModes = XmlQueryNodeSequence.CreateOrReuse(stretchModes);
                ElementContentIterator repeatProperties = default(ElementContentIterator);
                XPathNavigator repeatAttribute = null;
                repeatProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (repeatProperties.MoveNext())
                {
                    repeatAttribute = SyncToNavigator(repeatAttribute, repeatProperties.Current);
                    if (repeatAttribute.MoveToAttribute(x.GetAtomizedName(63), x.GetAtomizedName(6)))
                    {
                        stretchModes.AddClone(repeatAttribute);
                    }
                }

                // Gets the style element itself so that WriteBitmapFill can also read the repeat
                // attribute straight from it.
                WriteBitmapFill(x, styles.Current, imageNames, fileName, bitmapOpacityValue, stretchModes);
                return;
            }

            if (fillMode == "gradient")
            {
                XmlQueryNodeSequence gradientNames = default(XmlQueryNodeSequence);
                gradientNames = XmlQueryNodeSequence.CreateOrReuse(gradientNames);
                ElementContentIterator gradientProperties = default(ElementContentIterator);
                XPathNavigator gradientAttribute = null;
                gradientProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (gradientProperties.MoveNext())
                {
                    gradientAttribute = SyncToNavigator(gradientAttribute, gradientProperties.Current);
                    if (gradientAttribute.MoveToAttribute(x.GetAtomizedName(64), x.GetAtomizedName(9)))
                    {
                        gradientNames.AddClone(gradientAttribute);
                    }
                }

                ElementContentIterator gradientOpacityProperties = default(ElementContentIterator);
                XPathNavigator gradientOpacityAttribute = null;
                string gradientOpacity = "";
                gradientOpacityProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (gradientOpacityProperties.MoveNext())
                {
                    gradientOpacityAttribute = SyncToNavigator(gradientOpacityAttribute, gradientOpacityProperties.Current);
                    if (gradientOpacityAttribute.MoveToAttribute(x.GetAtomizedName(59), x.GetAtomizedName(9)))
                    {
                        gradientOpacity = gradientOpacityAttribute.Value;
                        break;
                    }
                }

                // As for bitmaps, only the number before "%" is passed, and "" means no opacity.
                WriteGradientFill(x, gradientNames, XsltFunctions.SubstringBefore(gradientOpacity, "%"));
                return;
            }

            // The noFill element is written here, but the loop continues rather than returning.
            // Any later match breaks out, so no second fill follows.
            if (fillMode == "none")
            {
                y.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                y.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                y.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                y.WriteEndElement();
                continue;
            }

            // The val attribute and the alpha child must be written inside this element before it
            // is closed at the end of the branch.
            if (fillMode == "solid")
            {
                y.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                y.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                y.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

                ElementContentIterator colorProperties = default(ElementContentIterator);
                XPathNavigator colorAttribute = null;
                string fillColor = "";
                colorProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                while (colorProperties.MoveNext())
                {
                    colorAttribute = SyncToNavigator(colorAttribute, colorProperties.Current);
                    if (colorAttribute.MoveToAttribute(x.GetAtomizedName(61), x.GetAtomizedName(9)))
                    {
                        fillColor = colorAttribute.Value;
                        break;
                    }
                }

                // The "#" is dropped and the hex digits are upper-cased, e.g. "#ff00aa" gives
                // "FF00AA". A value without "#" gives an empty string.
                XPathNavigator color = x.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.SubstringAfter(fillColor, "#"), x.TextRtfConstruction("abcdefghijklmnopqrstuvwxyz", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl").Value, x.TextRtfConstruction("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl").Value), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
                // Without a usable colour the solidFill element is closed empty.
                if (!string.Equals(color.Value, ""))
                {
                    // val must be written before any child element, because attributes cannot
                    // follow content.
                    y.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    y.WriteStartAttributeUnchecked("val");
                    y.WriteStringUnchecked(color.Value);
                    y.WriteEndAttributeUnchecked();

                    // Operator code 1 makes this a "!=" comparison. An empty sequence or an empty
                    // string compares false, so only a real passed-in opacity is used here.
                    double notEqualOperator = 1d;
                    XmlQueryItemSequence emptyValue = default(XmlQueryItemSequence);
                    emptyValue = XmlQueryItemSequence.CreateOrReuse(emptyValue, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                    if (x.XsltFunctions.EqualityOperator(notEqualOperator, opacity, emptyValue))
                    {
                        WriteTransparencyAlpha(x, opacity);
                    }
                    else
                    {
                        ElementContentIterator solidOpacityProperties = default(ElementContentIterator);
                        XPathNavigator solidOpacityAttribute = null;
                        string solidOpacity = null;
                        solidOpacityProperties.Create(styles.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                        while (solidOpacityProperties.MoveNext())
                        {
                            solidOpacityAttribute = SyncToNavigator(solidOpacityAttribute, solidOpacityProperties.Current);
                            if (solidOpacityAttribute.MoveToAttribute(x.GetAtomizedName(59), x.GetAtomizedName(9)))
                            {
                                solidOpacity = solidOpacityAttribute.Value;
                                break;
                            }
                        }
                        // If the style has no opacity attribute, no alpha is written and the
                        // colour stays fully opaque.
                        if (solidOpacity != null)
                        {
                            XmlQueryItemSequence opacityValue = default(XmlQueryItemSequence);
                            opacityValue = XmlQueryItemSequence.CreateOrReuse(opacityValue, XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringBefore(solidOpacity, "%"), 1, x));
                            WriteTransparencyAlpha(x, opacityValue);
                        }
                    }
                    y.WriteEndElement();
                }
                y.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes a blipFill if any fill image in styles.xml is named in var_imageName, otherwise
    /// writes noFill. Exactly one of the two is written.
    /// </summary>
    private static void WriteBitmapFill(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> var_imageName, string FileName, string opacity, IList<XPathNavigator> stretch)
    {
        XmlQueryOutput output = x.Output;
        XPathNavigator stylesDocument = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
        bool imageFound = false;
        // Image definitions are looked up only in styles.xml, even when the referencing style came
        // from content.xml. A missing document counts as not found.
        if (stylesDocument != null)
        {
            ElementContentIterator documentStyles = default(ElementContentIterator);
            ElementContentIterator styleGroups = default(ElementContentIterator);
            ElementContentIterator fillImages = default(ElementContentIterator);
            XPathNavigator imageName = null;
            documentStyles.Create(stylesDocument, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (!imageFound && documentStyles.MoveNext())
            {
                styleGroups.Create(documentStyles.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                while (!imageFound && styleGroups.MoveNext())
                {
                    fillImages.Create(styleGroups.Current, x.GetAtomizedName(131), x.GetAtomizedName(9));
                    while (!imageFound && fillImages.MoveNext())
                    {
                        imageName = SyncToNavigator(imageName, fillImages.Current);
                        if (imageName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9)))
                        {
                            for (int i = 0; i < var_imageName.Count; i++)
                            {
                                if (string.Equals(imageName.Value, var_imageName[i].Value))
                                {
                                    imageFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (imageFound)
        {
            output.WriteStartElement("a", "blipFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            // Attributes go out before WriteFillImageBlip adds child content, because none can be
            // added after it.
            output.WriteStartAttributeUnchecked("dpi");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("rotWithShape");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            // The blip is written first because DrawingML expects it before the stretch or tile
            // child.
            WriteFillImageBlip(x, y, FileName, var_imageName, "shape", opacity);

            bool isStretched = false;
            for (int i = 0; i < stretch.Count; i++)
            {
                if (string.Equals(stretch[i].Value, "stretch"))
                {
                    isStretched = true;
                    break;
                }
            }
            // A "stretch" repeat is also read directly from the style element y, not only from its
            // child elements.
            if (!isStretched)
            {
                XPathNavigator repeat = null;
                repeat = SyncToNavigator(repeat, y);
                isStretched = repeat.MoveToAttribute(x.GetAtomizedName(63), x.GetAtomizedName(6)) && string.Equals(repeat.Value, "stretch");
            }
            if (isStretched)
            {
                output.WriteStartElement("a", "stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteEndElement();
            }
            WriteBitmapTile(x, y, stretch, opacity, FileName, var_imageName);
            output.WriteEndElement();
        }

        // This repeats the identical search on the same document. The result always matches
        // imageFound, so noFill is written exactly when blipFill was not.
        XPathNavigator stylesDocumentAgain = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
        bool imageFoundAgain = false;
        if (stylesDocumentAgain != null)
        {
            ElementContentIterator documentStyles = default(ElementContentIterator);
            ElementContentIterator styleGroups = default(ElementContentIterator);
            ElementContentIterator fillImages = default(ElementContentIterator);
            XPathNavigator imageName = null;
            documentStyles.Create(stylesDocumentAgain, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (!imageFoundAgain && documentStyles.MoveNext())
            {
                styleGroups.Create(documentStyles.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                while (!imageFoundAgain && styleGroups.MoveNext())
                {
                    fillImages.Create(styleGroups.Current, x.GetAtomizedName(131), x.GetAtomizedName(9));
                    while (!imageFoundAgain && fillImages.MoveNext())
                    {
                        imageName = SyncToNavigator(imageName, fillImages.Current);
                        if (imageName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9)))
                        {
                            for (int i = 0; i < var_imageName.Count; i++)
                            {
                                if (string.Equals(imageName.Value, var_imageName[i].Value))
                                {
                                    imageFoundAgain = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (!imageFoundAgain)
        {
            output.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes an alpha element from a percentage. "0" gives val 0, any other non-empty value is
    /// scaled by 1000, and an empty sequence or empty string writes nothing.
    /// </summary>
    private static void WriteTransparencyAlpha(XmlQueryRuntime x, IList<XPathItem> tranparency)
    {
        XmlQueryOutput y = x.Output;
        double equalOperator = 0d;
        XmlQueryItemSequence qs1_seq = default(XmlQueryItemSequence);
        qs1_seq = XmlQueryItemSequence.CreateOrReuse(qs1_seq, XmlILStorageConverter.StringToAtomicValue("0", 1, x));
        XmlQueryItemSequence qs2_seq = default(XmlQueryItemSequence);
        // Operator code 0 makes this an "=" comparison against the string "0".
        if (x.XsltFunctions.EqualityOperator(equalOperator, tranparency, qs1_seq))
        {
            y.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            y.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            y.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteEndElement();
        }
        else
        {
            double notEqualOperator = 1d;
            qs2_seq = XmlQueryItemSequence.CreateOrReuse(qs2_seq, XmlILStorageConverter.StringToAtomicValue("", 1, x));
            // Operator code 1 makes this "!=". An empty sequence compares false, so no alpha is
            // written for it.
            if (x.XsltFunctions.EqualityOperator(notEqualOperator, tranparency, qs2_seq))
            {
                y.WriteStartElement("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                y.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                y.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                y.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                y.WriteStartAttributeUnchecked("val");
                // DrawingML alpha uses thousandths of a percent, so "80" becomes 80000 and 100
                // percent is 100000.
                y.WriteStringUnchecked(x.XsltFunctions.FormatNumberStatic(XsltConvert.ToDouble(tranparency) * 1000.0, decimalFormat74(x)));
                y.WriteEndAttributeUnchecked();
                y.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes the gradFill wrapper. The stops and any opacity are left to WriteGradientStopList,
    /// which receives the style names and the opacity text before "%".
    /// </summary>
    private static void WriteGradientFill(XmlQueryRuntime x, IList<XPathNavigator> gradStyleName, string opacity)
    {
        XmlQueryOutput y = x.Output;
        y.WriteStartElement("a", "gradFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        y.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        y.WriteNamespaceDeclaration("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        y.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        y.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        y.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // Both attributes must be written before WriteGradientStopList emits child elements.
        y.WriteStartAttributeUnchecked("flip");
        y.WriteStringUnchecked("none");
        y.WriteEndAttributeUnchecked();
        y.WriteStartAttributeUnchecked("rotWithShape");
        y.WriteStringUnchecked("0");
        y.WriteEndAttributeUnchecked();
        WriteGradientStopList(x, opacity, gradStyleName);
        y.WriteEndElement();
    }
}
