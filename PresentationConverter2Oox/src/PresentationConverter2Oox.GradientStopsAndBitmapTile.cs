    /*
     * Writes DrawingML fill markup from gradient and bitmap style data, all through the runtime's
     * shared XmlQueryOutput. WriteGradientStopList finds gradient elements in the styles.xml data
     * source and, for each one whose name is requested, writes an a:gsLst of two stops through
     * WriteGradientStop, then passes the same gradient node to WriteGradientShade, which picks
     * a:path or a:lin by the gradient's style. WriteBitmapTile separately turns tile size and
     * reference-point attributes into an a:tile element. GetContextAttribute is the shared
     * attribute reader, and WriteOdfNamespaceDeclarations adds the same five namespace
     * declarations to the elements that call it.
     */
    using System;
    using System.Collections;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Collections.Generic;
    using System.Runtime;

    public static partial class PresentationConverter2Oox {
        /// <summary>
        /// Emits nothing when the styles.xml source can't be loaded or gradStyleName is empty. Each
        /// matching gradient element gets its own a:gsLst and shade element, so two gradient
        /// elements with the same requested name produce two sets.
        /// </summary>
        private static void WriteGradientStopList(XmlQueryRuntime runtime, string opacity, IList<XPathNavigator> gradStyleName) {
            DescendantIterator gradients = default(DescendantIterator);
            XmlQueryItemSequence opacityItems = default(XmlQueryItemSequence);
            XmlQueryOutput output = runtime.Output;
            // The first argument names the data source and the second is the base it is resolved
            // against. A null result skips the whole loop.
            XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl");
            if (styles != null) {
                // Walks every descendant of the styles document that passes name filter 46. The
                // false argument is passed straight to DescendantIterator.Create.
                gradients.Create(styles, runtime.GetNameFilter(46), false);
                while (gradients.MoveNext()) {
                    // Gradients with no name attribute can't match any requested name, so they are
                    // skipped.
                    string gradientName = GetContextAttribute(runtime, gradients.Current, 40);
                    if (gradientName == null) {
                        continue;
                    }
                    bool isRequested = false;
                    // Linear scan. A gradient is written if its name equals the string value of
                    // any requested node, compared ordinally.
                    for (int index = 0; index < gradStyleName.Count; index++) {
                        if (string.Equals(gradientName, gradStyleName[index].Value)) {
                            isRequested = true;
                            break;
                        }
                    }
                    if (!isRequested) {
                        continue;
                    }
                    output.WriteStartElement("a", "gsLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    WriteOdfNamespaceDeclarations(output, false);
                    // Stop positions are in thousandths of a percent, so 100000 is the far end.
                    // For linear gradients, colour attribute 279 goes at position 0 and 278 at the
                    // end. Every other style swaps them.
                    if (string.Equals(GetContextAttribute(runtime, gradients.Current, 38), "linear")) {
                        WriteGradientStop(runtime, gradients.Current, "0", 279, opacity, ref opacityItems);
                        WriteGradientStop(runtime, gradients.Current, "100000", 278, opacity, ref opacityItems);
                    }
                    else {
                        WriteGradientStop(runtime, gradients.Current, "0", 278, opacity, ref opacityItems);
                        WriteGradientStop(runtime, gradients.Current, "100000", 279, opacity, ref opacityItems);
                    }
                    output.WriteEndElement();
                    // Runs after the a:gsLst is closed, so the shade element is its sibling, not
                    // its child.
                    WriteGradientShade(runtime, gradients.Current, gradStyleName, opacity);
                }
            }
        }
        
        private static void WriteGradientShade(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> gradStyleName, string opacity) {
            WriteGradientLinOrPath(runtime, context, opacity, gradStyleName);
        }
        
        private static void WriteGradientLinOrPath(XmlQueryRuntime runtime, XPathNavigator context, string opacity, IList<XPathNavigator> gradStyleName) {
            XmlQueryOutput output = runtime.Output;
            // A missing style attribute gives null, which matches none of the named styles and
            // falls through to the final branch.
            string gradientStyle = GetContextAttribute(runtime, context, 38);
            // Radial and ellipsoid gradients both become a circle path. WriteGradientFillToRect
            // adds the fill rectangle inside it before it closes.
            if (string.Equals(gradientStyle, "radial") || string.Equals(gradientStyle, "ellipsoid")) {
                output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, true);
                output.WriteStartAttributeUnchecked("path");
                output.WriteStringUnchecked("circle");
                output.WriteEndAttributeUnchecked();
                WriteGradientFillToRect(runtime, context);
                output.WriteEndElement();
            }
            else if (string.Equals(gradientStyle, "linear")) {
                output.WriteStartElement("a", "lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, false);
                output.WriteStartAttributeUnchecked("scaled");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
                string angle = GetContextAttribute(runtime, context, 280);
                // An absent or empty angle leaves out ang entirely, so only scaled="1" is written.
                if (angle != null && !string.Equals(angle, "")) {
                    output.WriteStartAttributeUnchecked("ang");
                    // The attribute is read as tenths of a degree ("30deg" as 300) and written in 60000ths of a
                    // degree, turned by 90 degrees with the direction reversed. For "300": (-300 +
                    // 900) % 3600 = 600, then 600 / 10 * 60000 = 3600000.
                    double tenths = angle.EndsWith("deg", StringComparison.Ordinal) ? XsltConvert.ToDouble(XsltFunctions.SubstringBefore(angle, "deg")) * 10d : XsltConvert.ToDouble(angle);
                    // C# % keeps the dividend's sign, so large angles go negative and the next
                    // line takes the absolute value. For "120deg": tenths 1200, (-1200 + 900) %
                    // 3600 = -300, /10 * 60000 = -1800000, written as 1800000.
                    double rotation = XsltFunctions.Round((tenths * -1d + 900d) % 3600d / 10d * 60000d);
                    output.WriteStringUnchecked(XsltConvert.ToString(rotation < 0d ? rotation * -1d : rotation));
                    output.WriteEndAttributeUnchecked();
                }
                output.WriteEndElement();
                // An empty a:tileRect follows every a:lin this method writes, in both linear
                // branches.
                output.WriteStartElement("a", "tileRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, false);
                output.WriteEndElement();
            }
            else if (string.Equals(gradientStyle, "rectangular") || string.Equals(gradientStyle, "square")) {
                output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, true);
                output.WriteStartAttributeUnchecked("path");
                output.WriteStringUnchecked("rect");
                output.WriteEndAttributeUnchecked();
                WriteGradientFillToRect(runtime, context);
                output.WriteEndElement();
            }
            else {
                // Fallback for any other style, including null: a zero-angle scaled linear shade
                // with the same empty tileRect.
                output.WriteStartElement("a", "lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, false);
                output.WriteStartAttributeUnchecked("ang");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("scaled");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElement("a", "tileRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
                WriteOdfNamespaceDeclarations(output, false);
                output.WriteEndElement();
            }
        }
        
        private static void WriteBitmapTile(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> stretch, string opacity, string FileName, IList<XPathNavigator> var_imageName) {
            XmlQueryOutput output = runtime.Output;
            string tileWidth = GetContextAttribute(runtime, context, 210);
            string tileHeight = GetContextAttribute(runtime, context, 211);
            // When both size attributes are missing, no a:tile element is written at all. If only
            // one is present, the element is written without the other scale.
            if (tileWidth == null && tileHeight == null) {
                return;
            }
            output.WriteStartElement("a", "tile", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteOdfNamespaceDeclarations(output, false);
            output.WriteStartAttributeUnchecked("tx");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("ty");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("flip");
            output.WriteStringUnchecked("none");
            output.WriteEndAttributeUnchecked();
            if (tileWidth != null) {
                output.WriteStartAttributeUnchecked("sx");
                // Expects a percentage such as "50%". The text before "%" is scaled by 1000, so 50
                // becomes sx="50000".
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(tileWidth, "%")) * 1000d));
                output.WriteEndAttributeUnchecked();
            }
            if (tileHeight != null) {
                output.WriteStartAttributeUnchecked("sy");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(tileHeight, "%")) * 1000d));
                output.WriteEndAttributeUnchecked();
            }
            // Known reference points map to DrawingML alignment codes, for example "bottom-right"
            // to "br" and "center" to "ctr".
            string referencePoint = GetContextAttribute(runtime, context, 212);
            if (referencePoint != null) {
                output.WriteStartAttributeUnchecked("algn");
                switch (referencePoint) {
                    case "top-left":
                        output.WriteStringUnchecked("tl");
                        break;
                    case "top":
                        output.WriteStringUnchecked("t");
                        break;
                    case "top-right":
                        output.WriteStringUnchecked("tr");
                        break;
                    case "left":
                        output.WriteStringUnchecked("l");
                        break;
                    case "right":
                        output.WriteStringUnchecked("r");
                        break;
                    case "bottom-left":
                        output.WriteStringUnchecked("bl");
                        break;
                    case "bottom-right":
                        output.WriteStringUnchecked("br");
                        break;
                    case "bottom":
                        output.WriteStringUnchecked("b");
                        break;
                    case "center":
                        output.WriteStringUnchecked("ctr");
                        break;
                }
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }

        /// <summary>
        /// Writes one a:gs stop at the given position with an sRGB colour taken from
        /// colorAttribute. opacityItems is passed by reference so the caller's two calls share one
        /// item sequence through CreateOrReuse.
        /// </summary>
        private static void WriteGradientStop(XmlQueryRuntime runtime, XPathNavigator style, string position, int colorAttribute, string opacity, ref XmlQueryItemSequence opacityItems) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElement("a", "gs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("pos");
            output.WriteStringUnchecked(position);
            output.WriteEndAttributeUnchecked();
            // Redirects output into a result tree fragment so the colour text can be built first
            // and read back as a string. EndRtfConstruction restores the main output through its
            // out parameter, so output must not be used for the stop until then.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl", out output);
            string color = GetContextAttribute(runtime, style, colorAttribute);
            if (color != null) {
                // Keeps only the text after "#", so "#ff8000" becomes "ff8000". A colour with no
                // "#" yields an empty string, and the check below then leaves out the colour
                // element.
                output.WriteStringUnchecked(XsltFunctions.SubstringAfter(color, "#"));
            }
            else {
                // A missing colour attribute falls back to white.
                output.WriteStringUnchecked("ffffff");
            }
            XPathNavigator colorValue = runtime.EndRtfConstruction(out output);
            if (!string.Equals(colorValue.Value, "")) {
                output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(colorValue.Value);
                output.WriteEndAttributeUnchecked();
                // The opacity string is wrapped as an atomic value for WriteTransparencyAlpha,
                // which writes inside a:srgbClr before it is closed.
                opacityItems = XmlQueryItemSequence.CreateOrReuse(opacityItems, XmlILStorageConverter.StringToAtomicValue(opacity, 1, runtime));
                WriteTransparencyAlpha(runtime, opacityItems);
                output.WriteEndElement();
            }
            // Closes a:gs. It is still written with its pos attribute even when no colour element
            // was produced.
            output.WriteEndElement();
        }

        /// <summary>
        /// Looks up the attribute by atomized local name localNameIndex in the namespace at
        /// atomized name index 9. It returns null when the attribute is absent, so callers can tell
        /// "missing" apart from an empty value.
        /// </summary>
        private static string GetContextAttribute(XmlQueryRuntime runtime, XPathNavigator context, int localNameIndex) {
            XPathNavigator navigator = SyncToNavigator(null, context);
            return navigator.MoveToAttribute(runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(9)) ? navigator.Value : null;
        }

        /// <summary>
        /// Writes the same five prefix declarations either way. isChecked only picks the checked
        /// WriteNamespaceDeclaration calls over the Unchecked ones, and only the a:path branches
        /// above pass true.
        /// </summary>
        private static void WriteOdfNamespaceDeclarations(XmlQueryOutput output, bool isChecked) {
            if (isChecked) {
                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclaration("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            }
            else {
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            }
        }
    }
