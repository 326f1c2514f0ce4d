/*
 * Writes three fixed DrawingML theme style lists to the XSLT runtime's output: a line style list
 * of three widening solid lines, an effect style list of three shadowed styles whose last one adds
 * a 3D scene and bevel, and a background fill list of one solid fill and two radial gradients.
 * Nothing is read from input; every attribute value is a literal string.
 * WriteLineAndEffectStyleLists writes the first two lists and then calls
 * WriteBackgroundFillStyleList, so the three lists come out as consecutive siblings inside
 * whatever element the caller has left open. The two methods share no state besides the runtime's
 * XmlQueryOutput writer.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Emits lnStyleLst, then effectStyleLst, closing each before starting the next, and ends by
    /// handing the background list to WriteBackgroundFillStyleList. The caller must leave the
    /// output at a point where element content may be written, because the first call starts an
    /// element with nothing before it. Each element follows a strict order: start, attributes,
    /// content, end. An added attribute must go before its element's StartElementContentUnchecked
    /// call, because attributes belong to an element only while its start tag is still open.
    /// </summary>
    private static void WriteLineAndEffectStyleLists(XmlQueryRuntime runtime) {
        // Every write below goes through this one writer taken from the runtime, and the nested
        // call at the end looks up the same runtime.Output, so the order of the output is the
        // order of the calls.
        XmlQueryOutput output = runtime.Output;

        {
            // The list element uses the checked WriteStartElement, while everything nested inside
            // it uses the Unchecked variants. Those variants rely on this code to match every
            // start with an end that has the same prefix, local name and namespace.
            output.WriteStartElement(@"a", @"lnStyleLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            // Called at once because lnStyleLst carries no attributes; it ends the start tag so
            // that the ln children can follow.
            output.StartElementContentUnchecked();
            {
                // First of three line styles. They share cap, compound type, alignment and dash,
                // and differ in width and colour modifiers. DrawingML measures w in EMUs at 12700
                // per point, so 9525 gives a 0.75 pt line. The second and third lines use 25400 =
                // 2 pt and 38100 = 3 pt, so the list runs from thinnest to thickest.
                output.WriteStartElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    // Each attribute is written as a start, string value and end triple, and
                    // attributes are legal only here, between the element's start and its
                    // StartElementContentUnchecked call.
                    output.WriteStartAttributeUnchecked(@"w");
                    output.WriteStringUnchecked("9525");
                    output.WriteEndAttributeUnchecked();
                    // The values are DrawingML enumeration tokens: flat line caps, a single
                    // compound line and centre pen alignment. The same three tokens are repeated
                    // for each ln below, so changing the look of one style means editing each copy
                    // separately.
                    output.WriteStartAttributeUnchecked(@"cap");
                    output.WriteStringUnchecked("flat");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"cmpd");
                    output.WriteStringUnchecked("sng");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"algn");
                    output.WriteStringUnchecked("ctr");
                    output.WriteEndAttributeUnchecked();
                }
                // Closes the ln start tag; from here on only child elements follow, first the fill
                // and then the dash preset.
                output.StartElementContentUnchecked();
                {
                    // The line colour is a solid fill of the placeholder scheme colour phClr. In
                    // DrawingML, phClr is replaced by the colour that a shape's style reference
                    // supplies, so this theme entry sets the form and the modifiers rather than a
                    // fixed hue.
                    output.WriteStartElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"val");
                            output.WriteStringUnchecked("phClr");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            // Colour modifiers use thousandths of a percent: shade 95000 darkens
                            // the colour to 95 percent, and satMod 105000 raises its saturation to
                            // 105 percent. Only the thinnest line carries these two modifiers; the
                            // second and third lines use phClr unchanged.
                            output.WriteStartElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("95000");
                                output.WriteEndAttributeUnchecked();
                            }
                            // Even a child with no content gets StartElementContentUnchecked
                            // before its end call, which keeps every element on the same start,
                            // attributes, content, end sequence used throughout.
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("105000");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        // schemeClr ends after both modifiers, so shade and satMod sit inside the
                        // colour they change rather than beside it.
                        output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    // prstDash follows solidFill inside ln, the order in which the DrawingML
                    // schema lists line children; the solid preset draws an unbroken line.
                    output.WriteStartElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"val");
                        output.WriteStringUnchecked("solid");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // Second line style: the same attributes and dash as the first, but w 25400 EMU,
                // that is 25400 / 12700 = 2 pt, and a bare phClr with no shade or satMod.
                output.WriteStartElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    output.WriteStartAttributeUnchecked(@"w");
                    output.WriteStringUnchecked("25400");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"cap");
                    output.WriteStringUnchecked("flat");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"cmpd");
                    output.WriteStringUnchecked("sng");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"algn");
                    output.WriteStringUnchecked("ctr");
                    output.WriteEndAttributeUnchecked();
                }
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        // This schemeClr has only its val attribute and no children, so its
                        // content phase is opened and closed at once.
                        output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"val");
                            output.WriteStringUnchecked("phClr");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"val");
                        output.WriteStringUnchecked("solid");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // Third and widest line style: 38100 / 12700 = 3 pt, otherwise identical in form
                // to the second.
                output.WriteStartElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    output.WriteStartAttributeUnchecked(@"w");
                    output.WriteStringUnchecked("38100");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"cap");
                    output.WriteStringUnchecked("flat");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"cmpd");
                    output.WriteStringUnchecked("sng");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked(@"algn");
                    output.WriteStringUnchecked("ctr");
                    output.WriteEndAttributeUnchecked();
                }
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"val");
                            output.WriteStringUnchecked("phClr");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"val");
                        output.WriteStringUnchecked("solid");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked(@"a", @"prstDash", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"ln", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            }
            // The checked WriteEndElement closes the most recently opened element, which at this
            // point is lnStyleLst. Every Unchecked start inside it has already been matched, so
            // the nesting is back at the level where the list began.
            output.WriteEndElement();
            // Effect style list with three effectStyle entries. The first two carry only an outer
            // shadow; the third repeats the second one's shadow and adds scene3d and sp3d blocks.
            output.WriteStartElement(@"a", @"effectStyleLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            {
                // Each effectStyle wraps one effectLst. Neither element has attributes, so their
                // content starts immediately.
                output.WriteStartElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        // Outer shadow geometry: blurRad 40000 and dist 20000 are EMUs, about 3.15
                        // pt and 1.57 pt at 12700 EMU per point. dir is in 60000ths of a degree,
                        // so 5400000 / 60000 = 90 degrees, which in DrawingML's clockwise angles
                        // points the shadow straight down. rotWithShape 0 keeps the shadow's
                        // direction fixed when the shape rotates.
                        output.WriteStartElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"blurRad");
                            output.WriteStringUnchecked("40000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dist");
                            output.WriteStringUnchecked("20000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dir");
                            output.WriteStringUnchecked("5400000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"rotWithShape");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            // The shadow colour is an explicit RGB hex value rather than a scheme
                            // colour, so it stays black whatever colour the style is applied with;
                            // the alpha child sets its opacity.
                            output.WriteStartElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("000000");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // alpha 38000 means 38 percent opacity, in thousandths of a
                                // percent; the second and third shadows use 35000, which is 35
                                // percent.
                                output.WriteStartElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("38000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        // outerShdw closes only after its srgbClr, so the colour belongs to the
                        // shadow; effectLst then closes with that shadow as its one effect.
                        output.WriteEndElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // Second effect style: the same blur, direction and rotation setting as the first,
                // but dist 23000 EMU (about 1.81 pt) and alpha 35000 instead of 20000 and 38000.
                output.WriteStartElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"blurRad");
                            output.WriteStringUnchecked("40000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dist");
                            output.WriteStringUnchecked("23000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dir");
                            output.WriteStringUnchecked("5400000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"rotWithShape");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("000000");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                output.WriteStartElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("35000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // Third effect style: its effectLst copies the second style's shadow. After it,
                // scene3d and then sp3d follow as siblings of effectLst inside the same
                // effectStyle.
                output.WriteStartElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"blurRad");
                            output.WriteStringUnchecked("40000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dist");
                            output.WriteStringUnchecked("23000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dir");
                            output.WriteStringUnchecked("5400000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"rotWithShape");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("000000");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                output.WriteStartElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("35000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"alpha", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"srgbClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"outerShdw", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"effectLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    // scene3d holds a camera and a light rig, written here camera first, which
                    // matches the schema's sequence.
                    output.WriteStartElementUnchecked(@"a", @"scene3d", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        // orthographicFront views the shape head-on without perspective, and the
                        // rot child, with all three angles at 0, leaves that camera unrotated.
                        output.WriteStartElementUnchecked(@"a", @"camera", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"prst");
                            output.WriteStringUnchecked("orthographicFront");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"rot", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"lat");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked(@"lon");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked(@"rev");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"rot", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"camera", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        // A three-point light rig placed at the top of the scene (dir t).
                        output.WriteStartElementUnchecked(@"a", @"lightRig", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"rig");
                            output.WriteStringUnchecked("threePt");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"dir");
                            output.WriteStringUnchecked("t");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            // Light rotation angles are in 60000ths of a degree: lat and lon stay
                            // 0, while rev 1200000 / 60000 = 20 degrees of revolution around the
                            // scene.
                            output.WriteStartElementUnchecked(@"a", @"rot", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"lat");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked(@"lon");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked(@"rev");
                                output.WriteStringUnchecked("1200000");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked(@"a", @"rot", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"lightRig", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"scene3d", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    // sp3d holds the shape's 3D properties; here only a top bevel is set.
                    output.WriteStartElementUnchecked(@"a", @"sp3d", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        // Bevel width and height are in EMUs: 63500 / 12700 = 5 pt wide and 25400
                        // / 12700 = 2 pt high.
                        output.WriteStartElementUnchecked(@"a", @"bevelT", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"w");
                            output.WriteStringUnchecked("63500");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"h");
                            output.WriteStringUnchecked("25400");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked(@"a", @"bevelT", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"sp3d", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"effectStyle", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            }
            // Closes effectStyleLst with the checked end. It must be closed before the next call;
            // otherwise the background list would be written inside it instead of beside it.
            output.WriteEndElement();
            // Hands the third list to a separate method that reads the same runtime.Output, so the
            // background fill list follows the effect list directly in the output.
            WriteBackgroundFillStyleList(runtime);
        }
    }

    /// <summary>
    /// Writes bgFillStyleLst with three fills in order: a plain phClr solid fill, then two radial
    /// gradients built from phClr with different tint, shade and saturation stops and different
    /// focus points. Like its caller, it reads nothing but literals, writes into the element left
    /// open on the output and closes its own list element before returning.
    /// </summary>
    private static void WriteBackgroundFillStyleList(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;

        {
            // Checked start for the outer list, matched by the checked WriteEndElement at the end
            // of the method; the children inside use the Unchecked calls.
            output.WriteStartElement(@"a", @"bgFillStyleLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            {
                // First background fill: the placeholder colour with no modifiers, so a background
                // using it shows the supplied colour unchanged.
                output.WriteStartElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"val");
                        output.WriteStringUnchecked("phClr");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"solidFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // First gradient fill. rotWithShape 1 makes the gradient turn along with a rotated
                // shape. Its gsLst holds three stops, and its path element makes it radial.
                output.WriteStartElementUnchecked(@"a", @"gradFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    output.WriteStartAttributeUnchecked(@"rotWithShape");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttributeUnchecked();
                }
                output.StartElementContentUnchecked();
                {
                    // Stops are written in ascending pos order: 0, 40000 and 100000. pos is
                    // measured in thousandths of a percent along the gradient, so these are 0, 40
                    // and 100 percent.
                    output.WriteStartElementUnchecked(@"a", @"gsLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        output.WriteStartElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"pos");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("phClr");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // Start stop: tint 40000 lightens phClr with a 40 percent tint,
                                // and satMod 350000 scales its saturation to 350 percent.
                                output.WriteStartElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("40000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("350000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        // Middle stop, 40 percent of the way along the gradient path.
                        output.WriteStartElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"pos");
                            output.WriteStringUnchecked("40000");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("phClr");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // The middle stop carries three modifiers on phClr, in this order:
                                // tint 45000, shade 99000 and satMod 350000, that is 45, 99 and
                                // 350 percent.
                                output.WriteStartElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("45000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("99000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("350000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        // End stop at pos 100000, the far end of the gradient.
                        output.WriteStartElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"pos");
                            output.WriteStringUnchecked("100000");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("phClr");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // No tint here, only a strong shade to 20 percent and saturation
                                // scaled to 255 percent, so the gradient runs from tinted stops to
                                // a darkened end.
                                output.WriteStartElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("20000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("255000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"gsLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    // path circle makes the gradient radial, with its focus given by the
                    // fillToRect child.
                    output.WriteStartElementUnchecked(@"a", @"path", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"path");
                        output.WriteStringUnchecked("circle");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    {
                        // fillToRect moves each edge of the focus rectangle inward from the
                        // matching shape edge, in thousandths of a percent. Here the left edge is
                        // at 50 percent, the right at 100 - 50 = 50 percent, the top at -80
                        // percent and the bottom at 100 - 180 = -80 percent. The rectangle
                        // therefore collapses to a point centred horizontally and lying 80 percent
                        // of the shape's height above its top edge.
                        output.WriteStartElementUnchecked(@"a", @"fillToRect", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"l");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"t");
                            output.WriteStringUnchecked("-80000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"r");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"b");
                            output.WriteStringUnchecked("180000");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked(@"a", @"fillToRect", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"path", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                // Closes the first gradFill after its two children, gsLst and then path, in the
                // order the schema places them.
                output.WriteEndElementUnchecked(@"a", @"gradFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                // Second gradient fill: the same rotWithShape setting and radial path as the
                // first, but with two stops and a focus point at the centre of the shape.
                output.WriteStartElementUnchecked(@"a", @"gradFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                {
                    output.WriteStartAttributeUnchecked(@"rotWithShape");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttributeUnchecked();
                }
                output.StartElementContentUnchecked();
                {
                    output.WriteStartElementUnchecked(@"a", @"gsLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    {
                        // Only two stops, at 0 and 100000, so the colour blends directly from the
                        // start colour to the end colour.
                        output.WriteStartElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"pos");
                            output.WriteStringUnchecked("0");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("phClr");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // Start stop modifiers: tint 80000 and satMod 300000, that is 80
                                // and 300 percent.
                                output.WriteStartElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("80000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"tint", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("300000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"pos");
                            output.WriteStringUnchecked("100000");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        {
                            output.WriteStartElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            {
                                output.WriteStartAttributeUnchecked(@"val");
                                output.WriteStringUnchecked("phClr");
                                output.WriteEndAttributeUnchecked();
                            }
                            output.StartElementContentUnchecked();
                            {
                                // End stop modifiers: shade 30000 and satMod 200000, that is 30
                                // and 200 percent.
                                output.WriteStartElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("30000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"shade", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteStartElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                                {
                                    output.WriteStartAttributeUnchecked(@"val");
                                    output.WriteStringUnchecked("200000");
                                    output.WriteEndAttributeUnchecked();
                                }
                                output.StartElementContentUnchecked();
                                output.WriteEndElementUnchecked(@"a", @"satMod", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                            }
                            output.WriteEndElementUnchecked(@"a", @"schemeClr", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        }
                        output.WriteEndElementUnchecked(@"a", @"gs", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"gsLst", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartElementUnchecked(@"a", @"path", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    {
                        output.WriteStartAttributeUnchecked(@"path");
                        output.WriteStringUnchecked("circle");
                        output.WriteEndAttributeUnchecked();
                    }
                    output.StartElementContentUnchecked();
                    {
                        // All four offsets are 50000, so the left and right edges meet at 50
                        // percent and the top and bottom at 100 - 50 = 50 percent. The focus is
                        // the single centre point of the shape, unlike the first gradient's point
                        // above the top edge.
                        output.WriteStartElementUnchecked(@"a", @"fillToRect", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        {
                            output.WriteStartAttributeUnchecked(@"l");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"t");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"r");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked(@"b");
                            output.WriteStringUnchecked("50000");
                            output.WriteEndAttributeUnchecked();
                        }
                        output.StartElementContentUnchecked();
                        output.WriteEndElementUnchecked(@"a", @"fillToRect", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    }
                    output.WriteEndElementUnchecked(@"a", @"path", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                }
                output.WriteEndElementUnchecked(@"a", @"gradFill", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            }
            // Checked end that closes bgFillStyleLst, returning the writer to the nesting level
            // the caller had before the call.
            output.WriteEndElement();
        }
    }
}
