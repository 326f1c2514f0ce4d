public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Writes one wp:anchor for a floating picture. The children go in the order the anchor schema
    /// requires: positioning from WriteAnchorHorizontalPosition, then wp:extent, then the effect extent and wrap element from
    /// WriteAnchorWrapping, then the rest from WritePictureDocPrAndGraphic. Reordering these calls produces an anchor that does not validate.
    /// </summary>
    private static void WriteAnchor(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator draw, System.Xml.XPath.XPathNavigator cx, System.Xml.XPath.XPathNavigator cy, System.Xml.XPath.XPathNavigator imageId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> imageStyle) {
        // Four separate navigators are used, one per test, because a successful MoveToAttribute
        // leaves a navigator on the attribute rather than on the draw element, so each test first
        // syncs its own navigator back to draw.
        System.Xml.XPath.XPathNavigator yTest = default(System.Xml.XPath.XPathNavigator), yCheck = default(System.Xml.XPath.XPathNavigator), yPresence = default(System.Xml.XPath.XPathNavigator), yValue = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // wp:anchor declares the w, r, a, v, o and w10 prefixes; the child elements written by
        // this method's helpers redeclare the same bindings.
        output.WriteStartElement("wp", "anchor", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("v", @"urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", @"urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("w10", @"urn:schemas-microsoft-com:office:word");
        // simplePos="0" tells a consumer to ignore the wp:simplePos child and use positionH and
        // positionV instead, which is why the fixed x="0" y="0" child written later is harmless.
        output.WriteStartAttributeUnchecked("simplePos");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("locked");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("layoutInCell");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("allowOverlap");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("relativeHeight");
        // The attribute writer is kept in heightOutput so that the computed text lands in the open
        // relativeHeight attribute.
        System.Xml.Xsl.Runtime.XmlQueryOutput heightOutput = output;
        yTest = SyncToNavigator(yTest, draw);
        var relativeHeight = "";
        bool negativeY = false;
        // relativeHeight is derived from the attribute found on draw by this atomized name pair;
        // the same pair is tested in all three branches below.
        if (yTest.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37))) {
            yCheck = SyncToNavigator(yCheck, draw);
            // negativeY is true only when the attribute is present and its numeric value is below
            // zero. A missing attribute leaves it false, and so does a non-numeric value, because
            // NaN < 0 is false.
            negativeY = yCheck.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37)) && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(yCheck.Value) < 0.0;
        }
        // There are three outcomes: a negative value gives "0", a missing attribute gives "2", and
        // any other value gives value + 2. For example, "-3" gives "0", no attribute gives "2",
        // and "3" gives "5".
        if (negativeY) {
            relativeHeight = "0";
        } else {
            yPresence = SyncToNavigator(yPresence, draw);
            if (!yPresence.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37))) {
                relativeHeight = "2";
            } else {
                yValue = SyncToNavigator(yValue, draw);
                // The value is parsed as an XPath number, 2 is added, and the sum is formatted
                // back with XPath rules. For example, "1.5" becomes "3.5". A non-numeric value
                // stays NaN after the addition, so "NaN" is written.
                relativeHeight = System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble((yValue.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37)) ? yValue.Value : "")) + 2.0);
            }
        }
        // The result is written through the saved writer after the whole decision, so exactly one
        // string goes into relativeHeight.
        heightOutput.WriteStringUnchecked(relativeHeight);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("behindDoc");
        // StartRtfConstruction replaces output with a fragment writer, so the real attribute
        // writer must be saved here. EndRtfConstruction(out output) restores the outer writer
        // afterwards.
        System.Xml.Xsl.Runtime.XmlQueryOutput behindDocOutput = output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // WriteStyleProperty writes the value of style:wrap for imageStyle into the temporary
        // fragment, and EndRtfConstruction returns that fragment so its text can be compared.
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:wrap", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        string behindDoc = "0";
        // behindDoc becomes "1" only when style:wrap is "run-through" and style:run-through is
        // "background". Every other combination, including missing properties, leaves "0".
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, @"run-through")) {
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:run-through", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            if (string.Equals(runtime.EndRtfConstruction(out output).Value, @"background")) {
                behindDoc = "1";
            }
        }
        // As with relativeHeight, the chosen string goes through the writer saved before the
        // fragments were opened.
        behindDocOutput.WriteStringUnchecked(behindDoc);
        output.WriteEndAttributeUnchecked();
        // WriteAnchorHorizontalPosition emits simplePos, positionH and the vertical position. These must come before
        // wp:extent.
        WriteAnchorHorizontalPosition(runtime, draw, imageStyle);
        // cx and cy are copied into wp:extent as they are, without conversion. The same navigators
        // are passed on to WritePictureDocPrAndGraphic, so both places carry identical size text.
        output.WriteStartElement("wp", "extent", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(cx.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(cy.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // WriteAnchorWrapping must run after wp:extent, because effectExtent and the wrap element follow extent in
        // the anchor.
        WriteAnchorWrapping(runtime, draw, imageStyle);
        WritePictureDocPrAndGraphic(runtime, draw, imageId, cx, cy, imageStyle);
        // This closes wp:anchor, so everything written by the three helper calls above must stay
        // nested inside it.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes "true" or "false" for whether the first node in name looks like a supported image
    /// file. Each test is an XPath substring match on that node's value, tried in a fixed order,
    /// and the first match decides the result.
    /// </summary>
    private static void WriteImageTypeSupported(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> name) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // resultOutput keeps the caller's writer while the answer is built in a temporary
        // fragment. Only the fragment's text is copied out at the end.
        System.Xml.Xsl.Runtime.XmlQueryOutput resultOutput = output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // Each index variable is set to 0, so every test reads name[0]. When name is empty the
        // bounds check yields "", which matches none of the extensions and falls through to the
        // unsupported branch.
        int svmIndex = -1;
        svmIndex++;
        int jpgIndex, jpegIndex, gifIndex, pngIndex, emfIndex, wmfIndex, tifIndex, tiffIndex, bmpIndex;
        // ".svm" is tested before every supported extension. For example, "a.png.svm" is rejected
        // because the svm test runs first.
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((svmIndex < name.Count) ? name[svmIndex].Value : "", ".svm")) {
            // A message keyed translation.odf2oox.svmImage is sent through SendMessage before
            // "false" is written.
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml((runtime.TextRtfConstruction(@"translation.odf2oox.svmImage", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"))));
            output.WriteStringUnchecked("false");
        }
        else {
            jpgIndex = -1;
            jpgIndex++;
            // The tests are substring checks, not suffix checks. For example, "pic.jpg.old" still
            // yields "true", and "x.tiff" is already accepted by the ".tif" test before ".tiff" is
            // reached.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((jpgIndex < name.Count) ? name[jpgIndex].Value : "", ".jpg")) {
                output.WriteStringUnchecked("true");
            }
            else {
                jpegIndex = -1;
                jpegIndex++;
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((jpegIndex < name.Count) ? name[jpegIndex].Value : "", ".jpeg")) {
                    output.WriteStringUnchecked("true");
                }
                else {
                    gifIndex = -1;
                    gifIndex++;
                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((gifIndex < name.Count) ? name[gifIndex].Value : "", ".gif")) {
                        output.WriteStringUnchecked("true");
                    }
                    else {
                        pngIndex = -1;
                        pngIndex++;
                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((pngIndex < name.Count) ? name[pngIndex].Value : "", ".png")) {
                            output.WriteStringUnchecked("true");
                        }
                        else {
                            emfIndex = -1;
                            emfIndex++;
                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((emfIndex < name.Count) ? name[emfIndex].Value : "", ".emf")) {
                                output.WriteStringUnchecked("true");
                            }
                            else {
                                wmfIndex = -1;
                                wmfIndex++;
                                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((wmfIndex < name.Count) ? name[wmfIndex].Value : "", ".wmf")) {
                                    output.WriteStringUnchecked("true");
                                }
                                else {
                                    tifIndex = -1;
                                    tifIndex++;
                                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((tifIndex < name.Count) ? name[tifIndex].Value : "", ".tif")) {
                                        output.WriteStringUnchecked("true");
                                    }
                                    else {
                                        tiffIndex = -1;
                                        tiffIndex++;
                                        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((tiffIndex < name.Count) ? name[tiffIndex].Value : "", ".tiff")) {
                                            output.WriteStringUnchecked("true");
                                        }
                                        else {
                                            bmpIndex = -1;
                                            bmpIndex++;
                                            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((bmpIndex < name.Count) ? name[bmpIndex].Value : "", ".bmp")) {
                                                output.WriteStringUnchecked("true");
                                            }
                                            else {
                                                // No listed extension matched, so the message keyed
                                                // translation.odf2oox.unsupportedImageType is sent.
                                                runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml((runtime.TextRtfConstruction(@"translation.odf2oox.unsupportedImageType", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"))));
                                                // This branch writes "false" surrounded by a newline
                                                // and spaces, unlike the bare "false" of the svm
                                                // branch. Any caller comparing the text has to allow
                                                // for that whitespace.
                                                output.WriteStringUnchecked("\n          false\n        ");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        System.Xml.XPath.XPathNavigator result = runtime.EndRtfConstruction(out output);
        // Only the string value of the fragment reaches the caller's writer, so the result arrives
        // as text rather than as nodes.
        resultOutput.WriteStringUnchecked(result.Value);
    }

    /// <summary>
    /// Writes wp:simplePos and wp:positionH, then hands the vertical position to WriteAnchorVerticalPosition. The horizontal
    /// and vertical offsets are both computed first, because WriteAnchorVerticalPosition receives both together with the
    /// horizontal alignment.
    /// </summary>
    private static void WriteAnchorHorizontalPosition(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator draw, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> imageStyle) {
        // The order here is fixed: both offsets are computed into fragments, then horizontal-pos
        // is read, then simplePos and positionH are written, and finally the vertical part is
        // delegated.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Two fragments are nested here. The outer one captures what WriteLengthInEmu writes. The inner one
        // captures em's value followed by "pt", which becomes rd's input.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime xRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xSequenceCache = xSequence;
        // The inner fragment is opened while the outer one is still open. Its content therefore
        // becomes the input of WriteLengthInEmu, not part of the outer text.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime xInnerRuntime = runtime;
        System.Xml.XPath.XPathNavigator xDraw = draw;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xAncestors = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        xAncestors = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(xAncestors);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xAncestorsTail = xAncestors;
        System.Xml.Xsl.Runtime.AncestorDocOrderIterator xIterator = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
        // The final true makes the iteration ancestor-or-self, so draw itself is a candidate.
        // Nodes are visited in document order, outermost first.
        xIterator.Create(draw, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.All), true);
        while (xIterator.MoveNext()) {
            string xPrefix = xIterator.Current.Prefix, xLocalName = xIterator.Current.LocalName;
            // The test is a substring match on the qualified name, so "draw:frame" matches. An
            // unprefixed name has no colon and never matches.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((xPrefix.Length != 0) ? $"{xPrefix}:{xLocalName}" : xLocalName, @"draw:")) {
                xAncestorsTail.AddClone(xIterator.Current);
                xAncestorsTail = xAncestors;
            }
        }
        // WriteDrawingXPosition receives draw together with the draw-prefixed ancestors collected
        // above, and writes its number into the inner fragment.
        WriteDrawingXPosition(xInnerRuntime, xDraw, xAncestors);
        // The unit suffix is appended after em's number. For example, "1.5" becomes "1.5pt" before
        // WriteLengthInEmu sees it.
        output.WriteStringUnchecked("pt");
        // The closed inner fragment is wrapped as a node sequence, because WriteLengthInEmu takes
        // a sequence rather than a navigator.
        xSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(xSequenceCache, runtime.EndRtfConstruction(out output));
        // WriteLengthInEmu writes its result into the still-open outer fragment.
        WriteLengthInEmu(xRuntime, xSequence);
        // Closing the outer fragment yields the horizontal offset as text. It is used for
        // posOffset below and also passed to WriteAnchorVerticalPosition.
        System.Xml.XPath.XPathNavigator xOffset = runtime.EndRtfConstruction(out output);
        // Same construction as above for the vertical offset, using WriteDrawingYPosition in place of em.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime yRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence ySequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence ySequenceCache = ySequence;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime yInnerRuntime = runtime;
        System.Xml.XPath.XPathNavigator yDraw = draw;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence yAncestors = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        yAncestors = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(yAncestors);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence yAncestorsTail = yAncestors;
        System.Xml.Xsl.Runtime.AncestorDocOrderIterator yIterator = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
        yIterator.Create(draw, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.All), true);
        while (yIterator.MoveNext()) {
            string yPrefix = yIterator.Current.Prefix, yLocalName = yIterator.Current.LocalName;
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains((yPrefix.Length != 0) ? $"{yPrefix}:{yLocalName}" : yLocalName, @"draw:")) {
                yAncestorsTail.AddClone(yIterator.Current);
                yAncestorsTail = yAncestors;
            }
        }
        // The vertical path collects its own ancestor sequence rather than reusing the one built
        // for the horizontal offset.
        WriteDrawingYPosition(yInnerRuntime, yDraw, yAncestors);
        output.WriteStringUnchecked("pt");
        ySequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(ySequenceCache, runtime.EndRtfConstruction(out output));
        WriteLengthInEmu(yRuntime, ySequence);
        // yOffset is computed here but not written in this method. It is only handed on to
        // WriteAnchorVerticalPosition.
        System.Xml.XPath.XPathNavigator yOffset = runtime.EndRtfConstruction(out output);
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // horizontalPos is read once here and reused both for positionH and by WriteAnchorVerticalPosition.
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:horizontal-pos", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        // This fragment is closed before wp:simplePos is started. Otherwise the positioning
        // elements would be written into the fragment instead of into wp:anchor.
        System.Xml.XPath.XPathNavigator horizontalPos = runtime.EndRtfConstruction(out output);
        // The fixed x="0" and y="0" take effect only if simplePos is enabled, and WriteAnchor sets
        // it to "0".
        output.WriteStartElement("wp", "simplePos", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("wp", "positionH", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
        output.WriteStartAttributeUnchecked("relativeFrom");
        // relativeFrom's text has to be produced in another fragment, so the attribute writer is
        // saved first, in the same way as behindDoc in WriteAnchor.
        System.Xml.Xsl.Runtime.XmlQueryOutput relativeFromOutput = output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:horizontal-rel", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        System.Xml.XPath.XPathNavigator horizontalRel = runtime.EndRtfConstruction(out output);
        // horizontal-rel maps as follows: "page" stays "page", "paragraph" and "paragraph-content"
        // both become "column", and every other value, including an empty one, becomes "margin".
        // For example, "page-content" yields "margin".
        relativeFromOutput.WriteStringUnchecked(string.Equals(horizontalRel.Value, @"page") ? "page" :
                                        string.Equals(horizontalRel.Value, @"paragraph") ? "column" :
                                        string.Equals(horizontalRel.Value, @"paragraph-content") ? "column" :
                                    "margin");
        output.WriteEndAttributeUnchecked();
        // A named alignment such as "center" is copied through unchanged into wp:align. An empty
        // value, "from-left" or "from-inside" means an explicit distance, so the computed offset
        // is written instead.
        if (!string.Equals(horizontalPos.Value, "") && !string.Equals(horizontalPos.Value, @"from-left") && !string.Equals(horizontalPos.Value, @"from-inside")) {
            // StartElementContentUnchecked ends the attribute list of wp:positionH before its
            // child element is written. Both branches need it for that reason.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("wp", "align", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked(horizontalPos.Value);
            output.WriteEndElementUnchecked("wp", "align", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        }
        else {
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("wp", "posOffset", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.StartElementContentUnchecked();
            // The posOffset text is exactly the text produced by WriteLengthInEmu for the
            // horizontal offset.
            output.WriteStringUnchecked(xOffset.Value);
            output.WriteEndElementUnchecked("wp", "posOffset", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        }
        // Closes wp:positionH. The vertical position written next follows it as a sibling inside
        // wp:anchor.
        output.WriteEndElement();
        System.Xml.Xsl.Runtime.XmlQueryRuntime verticalRuntime = runtime;
        System.Xml.XPath.XPathNavigator verticalDraw = draw;
        // The vertical-rel fragment is opened here and closed inside the argument list, so the
        // value is read before WriteAnchorVerticalPosition runs.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:vertical-rel", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        // WriteAnchorVerticalPosition receives the vertical-rel value along with both offsets and the horizontal position,
        // and writes the rest of the positioning.
        WriteAnchorVerticalPosition(verticalRuntime, verticalDraw, runtime.EndRtfConstruction(out output), horizontalPos, yOffset, xOffset, imageStyle);
    }

    /// <summary>
    /// Writes wp:effectExtent and the wrap element that follows it. For every wrap value except
    /// "parallel", WriteEffectExtent is called first, so effectExtent always precedes the wrap element.
    /// </summary>
    private static void WriteAnchorWrapping(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator draw, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> imageStyle) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // style:wrap is read once into wrap, and every branch below compares against that one
        // value.
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:wrap", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        System.Xml.XPath.XPathNavigator wrap = runtime.EndRtfConstruction(out output);
        // For "parallel" the call is deferred into the branch below, because that value sometimes
        // needs an all-zero effectExtent instead.
        if (!string.Equals(wrap.Value, @"parallel")) {
            WriteEffectExtent(runtime, draw, wrap, imageStyle);
        }

        if (string.Equals(wrap.Value, @"parallel")) {
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:number-wrapped-paragraphs", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            // The paragraph count is parsed as an XPath number, and only a value equal to 1 takes
            // the wrapNone path. An empty or non-numeric value is NaN, which fails the test, so it
            // leads to wrapSquare. For example, "1" gives wrapNone and "2" gives wrapSquare.
            if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) == 1.0) {
                // When exactly one paragraph is wrapped, a zero effectExtent is written directly
                // rather than through WriteEffectExtent. Otherwise WriteEffectExtent would use
                // real margins for "parallel".
                output.WriteStartElement("wp", "effectExtent", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
                output.WriteStartAttributeUnchecked("l");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("t");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("r");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("b");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // wp:wrapNone carries no attributes or children in either place where it is
                // written.
                output.WriteStartElement("wp", "wrapNone", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
                output.WriteEndElement();
            }
            else {
                // This is where WriteEffectExtent runs for "parallel", since the unconditional call above skips
                // that value.
                WriteEffectExtent(runtime, draw, wrap, imageStyle);
                // The wrap navigator is passed on so that WriteWrapSquare can make its own
                // decisions from the same style:wrap value.
                WriteWrapSquare(runtime, wrap, imageStyle);
            }
        }
        else if (string.Equals(wrap.Value, @"left") || string.Equals(wrap.Value, @"right") || string.Equals(wrap.Value, @"dynamic")) {
            // For these three values, WriteEffectExtent has already written an effectExtent with
            // real distances, because they are on its list.
            WriteWrapSquare(runtime, wrap, imageStyle);
        }
        else if (string.Equals(wrap.Value, @"run-through")) {
            // Run-through text needs no wrap geometry. Whether the picture is drawn behind the
            // text is decided separately by behindDoc in WriteAnchor.
            output.WriteStartElement("wp", "wrapNone", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
            output.WriteEndElement();
        }
        else if (string.Equals(wrap.Value, @"none")) {
            // For "none" the effectExtent carries real distances, and the wrap element comes from
            // WriteWrapTopAndBottom rather than from the literal element in the final branch.
            WriteWrapTopAndBottom(runtime, wrap, imageStyle);
        }
        else {
            // This branch covers any other wrap value, including an empty one when style:wrap is
            // absent. Those values also received a zero effectExtent, and here an empty
            // wrapTopAndBottom element is written.
            output.WriteStartElement("wp", "wrapTopAndBottom", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes wp:effectExtent. For wrap values that flow text around the picture, each side comes
    /// from WritePictureWrapDistance. For all other values the four sides are "0".
    /// </summary>
    private static void WriteEffectExtent(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator draw, System.Xml.XPath.XPathNavigator wrap, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> imageStyle) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // This list must stay in line with the wrap values that WriteAnchorWrapping passes here, so that each of
        // them gets real margins rather than zeros.
        if (string.Equals(wrap.Value, @"parallel") || string.Equals(wrap.Value, @"left") || string.Equals(wrap.Value, @"right") || string.Equals(wrap.Value, @"dynamic") || string.Equals(wrap.Value, @"none")) {
            output.WriteStartElement("wp", "effectExtent", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
            output.WriteStartAttributeUnchecked("l");
            // Each WritePictureWrapDistance call writes its text into the attribute opened just before it. The side
            // names must match the attribute order l, t, r, b.
            WritePictureWrapDistance(runtime, draw, runtime.TextRtfConstruction(@"left", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("t");
            WritePictureWrapDistance(runtime, draw, runtime.TextRtfConstruction(@"top", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r");
            WritePictureWrapDistance(runtime, draw, runtime.TextRtfConstruction(@"right", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("b");
            WritePictureWrapDistance(runtime, draw, runtime.TextRtfConstruction(@"bottom", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            // The zero form has the same attribute order l, t, r, b as the computed form, so the
            // two branches differ only in their values.
            output.WriteStartElement("wp", "effectExtent", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("w10", @"urn:schemas-microsoft-com:office:word");
            output.WriteStartAttributeUnchecked("l");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("t");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("r");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("b");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
}
