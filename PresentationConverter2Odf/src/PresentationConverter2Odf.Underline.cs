public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes the underline attributes of an ODF text style onto the element currently open in
    /// runtime.Output, reading them from context. It first writes an underline colour, taken from
    /// either an RGB value element or a theme value element, and then the style, type and width
    /// chosen from an attribute on context itself. The colour attributes always come before the
    /// style attributes. When context has none of the sought descendants and no underline
    /// attribute, nothing is written except the message at the start.
    /// </summary>
    private static void WriteUnderlineAttributes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // On every call a text fragment is built and its outer XML is passed to SendMessage before
        // any attribute is written; this adds nothing to the output element.
        runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("progress:p:cSld", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl")));

        // These four iterators are structs shared by every search below. Each search calls Create
        // again, which restarts the iterator under a new parent node, so no position carries over
        // from one search to the next.
        System.Xml.Xsl.Runtime.ElementContentIterator fillIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator colorIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator valueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator modifierIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);

        // Presence test for an RGB value. It walks three levels of child elements below context
        // and stops at the first value element that has the attribute, leaving hasRgbColor true. A
        // value element without the attribute does not end the search; the next sibling, colour
        // element or fill element is tried instead.
        System.Xml.XPath.XPathNavigator rgbColorTest = null;
        bool hasRgbColor = false;
        fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
        // The flag in each loop condition stops the outer loops once the innermost break has found
        // a match, so the result is the first match in document order.
        while (!hasRgbColor && fillIterator.MoveNext()) {
            colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
            while (!hasRgbColor && colorIterator.MoveNext()) {
                valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
                while (valueIterator.MoveNext()) {
                    // SyncToNavigator keeps one navigator and repositions it on each candidate.
                    // When MoveToAttribute succeeds, that navigator is left on the attribute, and
                    // its Value is the attribute text.
                    rgbColorTest = SyncToNavigator(rgbColorTest, valueIterator.Current);
                    if (rgbColorTest.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                        hasRgbColor = true;
                        break;
                    }
                }
            }
        }

        // An RGB colour is written straight into the attribute as text, whereas a theme colour
        // below has to go through WriteThemeColor.
        if (hasRgbColor) {
            // Attributes can only be added while the start tag of the element is still open, so
            // this method must run before any content of that element is written.
            output.WriteStartAttribute("style", "text-underline-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            System.Xml.XPath.XPathNavigator rgbColor = null;
            bool rgbColorFound = false;
            // The same three-level search runs again, this time to read the value of the first
            // match. It follows the same path as the presence test, so it reaches the same
            // attribute.
            fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
            while (!rgbColorFound && fillIterator.MoveNext()) {
                colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
                while (!rgbColorFound && colorIterator.MoveNext()) {
                    valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
                    while (valueIterator.MoveNext()) {
                        rgbColor = SyncToNavigator(rgbColor, valueIterator.Current);
                        if (rgbColor.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                            rgbColorFound = true;
                            break;
                        }
                    }
                }
            }
            // The value is given a leading hash, so an attribute value of FF0000 becomes #FF0000.
            // If nothing were found, the text would be a bare hash.
            string rgbColorValue = rgbColorFound ? rgbColor.Value : "";
            output.WriteStringUnchecked(string.Concat("#", rgbColorValue));
            output.WriteEndAttribute();
        }

        // The theme colour test mirrors the RGB test except at the third level, where a different
        // element name is matched. It is decided on its own, whether or not an RGB colour was
        // written above.
        System.Xml.XPath.XPathNavigator schemeColorTest = null;
        bool hasSchemeColor = false;
        fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
        while (!hasSchemeColor && fillIterator.MoveNext()) {
            colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
            while (!hasSchemeColor && colorIterator.MoveNext()) {
                valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
                while (valueIterator.MoveNext()) {
                    schemeColorTest = SyncToNavigator(schemeColorTest, valueIterator.Current);
                    if (schemeColorTest.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                        hasSchemeColor = true;
                        break;
                    }
                }
            }
        }

        // A theme colour cannot be written directly. Its value and two modifier values are
        // collected, each as a text fragment, and WriteThemeColor writes the resolved colour inside the open
        // attribute.
        if (hasSchemeColor) {
            output.WriteStartAttribute("style", "text-underline-color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            System.Xml.XPath.XPathNavigator schemeColor = null;
            bool schemeColorFound = false;
            fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
            while (!schemeColorFound && fillIterator.MoveNext()) {
                colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
                while (!schemeColorFound && colorIterator.MoveNext()) {
                    valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
                    while (valueIterator.MoveNext()) {
                        schemeColor = SyncToNavigator(schemeColor, valueIterator.Current);
                        if (schemeColor.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                            schemeColorFound = true;
                            break;
                        }
                    }
                }
            }
            // As in the RGB case, the value comes from the first theme value element that carries
            // the attribute, found along the same path as the presence test.
            string schemeColorValue = schemeColorFound ? schemeColor.Value : "";
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence schemeColorSequence = null;
            // The scheme value is wrapped as a text fragment, which is the form WriteThemeColor takes for this
            // argument. An empty value still produces a fragment, not a null.
            schemeColorSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(schemeColorSequence, runtime.TextRtfConstruction(schemeColorValue, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));

            // The first modifier is looked up one level deeper, among the children of the theme
            // value elements. The third-level loop is also guarded by the flag, so if the first
            // theme element has no matching modifier, later theme elements are searched and the
            // modifier may come from one of them.
            System.Xml.XPath.XPathNavigator firstModifier = null;
            bool firstModifierFound = false;
            fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
            while (!firstModifierFound && fillIterator.MoveNext()) {
                colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
                while (!firstModifierFound && colorIterator.MoveNext()) {
                    valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
                    while (!firstModifierFound && valueIterator.MoveNext()) {
                        modifierIterator.Create(valueIterator.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(12));
                        while (modifierIterator.MoveNext()) {
                            firstModifier = SyncToNavigator(firstModifier, modifierIterator.Current);
                            if (firstModifier.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                                firstModifierFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            // An absent modifier gives an empty string, so WriteThemeColor always receives three fragments even
            // when there are no modifiers.
            string firstModifierValue = firstModifierFound ? firstModifier.Value : "";
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstModifierSequence = null;
            firstModifierSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(firstModifierSequence, runtime.TextRtfConstruction(firstModifierValue, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));

            // The second modifier search is identical except for the element name matched at the
            // fourth level. The two modifiers are found independently, so either, both or neither
            // may be empty.
            System.Xml.XPath.XPathNavigator secondModifier = null;
            bool secondModifierFound = false;
            fillIterator.Create(context, runtime.GetAtomizedName(103), runtime.GetAtomizedName(12));
            while (!secondModifierFound && fillIterator.MoveNext()) {
                colorIterator.Create(fillIterator.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
                while (!secondModifierFound && colorIterator.MoveNext()) {
                    valueIterator.Create(colorIterator.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
                    while (!secondModifierFound && valueIterator.MoveNext()) {
                        modifierIterator.Create(valueIterator.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(12));
                        while (modifierIterator.MoveNext()) {
                            secondModifier = SyncToNavigator(secondModifier, modifierIterator.Current);
                            if (secondModifier.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                                secondModifierFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            // As with the first modifier, a missing second modifier yields an empty string, so the
            // third fragment passed to WriteThemeColor is still present.
            string secondModifierValue = secondModifierFound ? secondModifier.Value : "";
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence secondModifierSequence = null;
            secondModifierSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(secondModifierSequence, runtime.TextRtfConstruction(secondModifierValue, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));

            System.Xml.Xsl.Runtime.XmlQueryItemSequence emptyArgument = null;
            // The last argument to WriteThemeColor is an empty string turned into an atomic value. It is passed
            // as a one-item sequence, not an empty one.
            emptyArgument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptyArgument, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // WriteThemeColor writes the colour text into the attribute that is still open, so the end call
            // below must come after it.
            WriteThemeColor(runtime, context, schemeColorSequence, firstModifierSequence, secondModifierSequence, emptyArgument);
            output.WriteEndAttribute();
        }

        // The underline kind is read from an attribute of context itself, not from a descendant. A
        // missing attribute leaves underlineType null, and string.Equals with null is false in
        // every branch, so no style attributes are written.
        System.Xml.XPath.XPathNavigator underline = null;
        underline = SyncToNavigator(underline, context);
        string underlineType = underline.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(9)) ? underline.Value : null;

        // Each branch maps one underline kind to ODF values. Apart from none, the Heavy kinds and
        // heavy set the width to bold and all the others set it to auto. For example,
        // dashLongHeavy gives style long-dash with width bold, and dash gives style dash with
        // width auto. A value that no branch matches writes nothing.
        if (string.Equals(underlineType, "dbl")) {
            // Double underlines need an explicit type as well as the style. Other styles than
            // the plain single line leave the type unset.
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("solid");
            output.WriteEndAttribute();
            // Besides dbl, only wavyDbl and sng write a type attribute.
            output.WriteStartAttribute("style", "text-underline-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("double");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "heavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("solid");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dotted")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dotted");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dottedHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dotted");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dash")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dashHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dashLong")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("long-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dashLongHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("long-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dotDash")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dot-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dotDashHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dot-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dotDotDash")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dot-dot-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "dotDotDashHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("dot-dot-dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "wavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("wave");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "wavyHeavy")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("wave");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("bold");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "wavyDbl")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("wave");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("double");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "sng")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("solid");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-type", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("single");
            output.WriteEndAttribute();
            output.WriteStartAttribute("style", "text-underline-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttribute();
        } else if (string.Equals(underlineType, "none")) {
            output.WriteStartAttribute("style", "text-underline-style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("none");
            output.WriteEndAttribute();
        }
    }
}
