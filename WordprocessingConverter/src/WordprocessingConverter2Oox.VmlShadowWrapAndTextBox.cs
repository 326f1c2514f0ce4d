public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Emits at most one v:shadow element into the current output, built from frame style
    /// properties read through WriteStyleProperty. A style:shadow value that is non-empty and not
    /// "none" takes priority and is parsed as a space-separated list. Otherwise the separate
    /// draw:shadow, draw:shadow-color, draw:shadow-offset-x, draw:shadow-offset-y and
    /// draw:shadow-opacity properties are used. When neither source shows a shadow, nothing is
    /// written.
    /// </summary>
    private static void WriteVmlShadow(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> frameStyle) {
        // Each StartRtfConstruction and EndRtfConstruction pair replaces output, so every write
        // must use the value the latest call handed back. A stale value would send writes to the
        // wrong tree.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        // The style:shadow value is read as text through WriteStyleProperty into a temporary tree, so it is a
        // string and never a node set. Empty means the property was not found.
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:shadow", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
        // shadowString is the root of the finished temporary tree, and its Value is the text that
        // WriteStyleProperty produced.
        System.Xml.XPath.XPathNavigator shadowString = runtime.EndRtfConstruction(out output);
        // Only "" and exactly "none" lead to the draw:* branch. Any other text, such as "#808080
        // 0.18cm 0.18cm", is handled as the three-part shadow form below.
        if (!string.Equals(shadowString.Value, "") && !string.Equals(shadowString.Value, "none")) {
            // The prefixes w, r, o, wp, a and w10 are declared on the element itself, and v is
            // bound by the element name, so the fragment carries its own bindings.
            output.WriteStartElement(@"v", @"shadow", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"w10", @"urn:schemas-microsoft-com:office:word");
            // on="t" is written unconditionally here, since reaching this branch already means a
            // shadow is present.
            output.WriteStartAttributeUnchecked(@"on");
            output.WriteStringUnchecked(@"t");
            output.WriteEndAttributeUnchecked();
            // The first token, the text before the first space, is the colour. For "#808080 0.18cm
            // 0.18cm" that is "#808080", which is written as color. A first token of "none" leaves
            // color off.
            if (!string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(shadowString.Value, " "), "none")) {
                output.WriteStartAttributeUnchecked(@"color");
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(shadowString.Value, " "));
                output.WriteEndAttributeUnchecked();
            }
            // x is the second token: the text after the first space, cut at the next space. For
            // "#808080 0.18cm 0.18cm" the inner SubstringAfter gives "0.18cm 0.18cm", and x
            // becomes "0.18cm".
            string x = System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(shadowString.Value, " "), " ");
            // y is everything after the second space, which is "0.18cm" in the same example. With
            // only two tokens, such as "#808080 0.18cm", the outer SubstringAfter finds no space
            // and y is "".
            string y = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(shadowString.Value, " "), " ");
            // offset is written only when both tokens exist, so a missing x or y drops the whole
            // attribute rather than writing half a pair.
            if (!string.Equals(x, "") && !string.Equals(y, "")) {
                output.WriteStartAttributeUnchecked(@"offset");
                // Each token goes through PtFromMeasuredUnit on the early-bound script object at
                // slot 0, with 0.0 converted to int as the second argument. The two results are
                // converted to strings and joined as "Xpt,Ypt", with the unit suffix added here
                // and not by the conversion.
                output.WriteStringUnchecked(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.CompiledQuery.Script1)(runtime.GetEarlyBoundObject(0))).PtFromMeasuredUnit(x, (int)(runtime.ChangeTypeXsltArgument(3, (object)0.0, typeof(int))))), "pt,", System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.CompiledQuery.Script1)(runtime.GetEarlyBoundObject(0))).PtFromMeasuredUnit(y, (int)(runtime.ChangeTypeXsltArgument(3, (object)0.0, typeof(int))))), "pt"));
                output.WriteEndAttributeUnchecked();
            }
            // The v:shadow start tag is still open while this property is read.
            // StartRtfConstruction diverts output to a separate tree and EndRtfConstruction
            // restores the element's writer, so the obscured attribute below still attaches to
            // v:shadow.
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:background-transparency", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
            // Only the exact text "100%" sets obscured; "99%", "100 %" or an empty value leave it
            // off.
            if (string.Equals((runtime.EndRtfConstruction(out output)).Value, "100%")) {
                output.WriteStartAttributeUnchecked(@"obscured");
                output.WriteStringUnchecked(@"true");
                output.WriteEndAttributeUnchecked();
            }
            // Closes v:shadow, so every attribute of the element must be written before this call.
            output.WriteEndElement();
        }
        else {
            // In this branch the shadow switch, its colour and its x offset are all read before
            // the method decides whether a shadow exists, although their values are used only when
            // hasShadow is true.
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"draw:shadow", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
            System.Xml.XPath.XPathNavigator shadow = runtime.EndRtfConstruction(out output);
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"draw:shadow-color", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
            System.Xml.XPath.XPathNavigator shadowColor = runtime.EndRtfConstruction(out output);
            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"draw:shadow-offset-x", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
            System.Xml.XPath.XPathNavigator shadowOffsetX = runtime.EndRtfConstruction(out output);
            // The draw:shadow values "", "none" and "hidden" mean no shadow. Any other text, for
            // example "visible", counts as a shadow and causes v:shadow to be written.
            bool hasShadow = !(string.Equals(shadow.Value, "") || string.Equals(shadow.Value, "none") || string.Equals(shadow.Value, "hidden"));
            if (hasShadow) {
                runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
                // Unlike the x offset above, the y offset is read only once a shadow is known to
                // exist.
                WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"draw:shadow-offset-y", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
                System.Xml.XPath.XPathNavigator shadowOffsetY = runtime.EndRtfConstruction(out output);
                // This writes the same element and namespace declarations as the style:shadow
                // branch, so both branches produce a v:shadow of one shape.
                output.WriteStartElement(@"v", @"shadow", @"urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked(@"w10", @"urn:schemas-microsoft-com:office:word");
                output.WriteStartAttributeUnchecked(@"on");
                output.WriteStringUnchecked(@"t");
                output.WriteEndAttributeUnchecked();
                // The colour value is copied as it stands, and only the exact text "none"
                // suppresses the color attribute.
                if (!string.Equals(shadowColor.Value, "none")) {
                    output.WriteStartAttributeUnchecked(@"color");
                    output.WriteStringUnchecked(shadowColor.Value);
                    output.WriteEndAttributeUnchecked();
                }
                // As in the first branch, offset needs both coordinates. An x offset paired with
                // an empty y offset writes no offset at all.
                if (!string.Equals(shadowOffsetX.Value, "") && !string.Equals(shadowOffsetY.Value, "")) {
                    output.WriteStartAttributeUnchecked(@"offset");
                    // Offsets are converted the same way as in the style:shadow branch: each value
                    // passes through PtFromMeasuredUnit with the same second argument, and the
                    // pair is written as "Xpt,Ypt".
                    output.WriteStringUnchecked(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.CompiledQuery.Script1)(runtime.GetEarlyBoundObject(0))).PtFromMeasuredUnit(shadowOffsetX.Value, (int)(runtime.ChangeTypeXsltArgument(3, (object)0.0, typeof(int))))), "pt,", System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.CompiledQuery.Script1)(runtime.GetEarlyBoundObject(0))).PtFromMeasuredUnit(shadowOffsetY.Value, (int)(runtime.ChangeTypeXsltArgument(3, (object)0.0, typeof(int))))), "pt"));
                    output.WriteEndAttributeUnchecked();
                }
                runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
                // Opacity is read into its own temporary tree. The open v:shadow tag again
                // receives attributes only after EndRtfConstruction restores the writer.
                WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"draw:shadow-opacity", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
                System.Xml.XPath.XPathNavigator shadowOpacity = runtime.EndRtfConstruction(out output);
                output.WriteStartAttributeUnchecked(@"opacity");
                // The text before "%" is converted to a number and divided by 100, so "50%"
                // becomes 0.5 and "100%" becomes 1. The opacity attribute is written whenever
                // hasShadow is true.
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(shadowOpacity.Value, "%")) / 100.0));
                output.WriteEndAttributeUnchecked();
                // A fully opaque shadow, given as the exact text "100%", also sets obscured,
                // matching the background-transparency rule in the other branch.
                if (string.Equals(shadowOpacity.Value, "100%")) {
                    output.WriteStartAttributeUnchecked(@"obscured");
                    output.WriteStringUnchecked(@"true");
                    output.WriteEndAttributeUnchecked();
                }
                // Closes v:shadow. When hasShadow is false the method writes nothing for this
                // frame.
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes the VML wrapping elements for a frame: w10:wrap, plus w10:anchorlock in two cases. An
    /// "as-char" anchor on a draw-prefixed parent of context takes precedence. Otherwise the
    /// style:wrap value read from frameStyle picks the wrap type. A style:wrap value other than
    /// left, right, none, parallel or dynamic, including an empty one, produces no output.
    /// </summary>
    private static void WriteVmlWrap(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> frameStyle) {
        // parent and anchorType are navigators that SyncToNavigator sets from context and from
        // parent, so each walk starts from a known node.
        System.Xml.XPath.XPathNavigator parent = null;
        System.Xml.XPath.XPathNavigator anchorType = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // style:wrap is read before the anchor check, although the as-char path ignores it.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:wrap", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
        System.Xml.XPath.XPathNavigator wrap = runtime.EndRtfConstruction(out output);
        // The flag is set only when context's parent is a draw-prefixed element whose anchor
        // attribute is exactly "as-char".
        bool asCharInDrawParent = false;
        parent = SyncToNavigator(parent, context);
        // When context has no parent, MoveToParent returns false and the flag stays false, so the
        // decision falls to style:wrap.
        if (parent.MoveToParent()) {
            string prefix = parent.Prefix;
            string localName = parent.LocalName;
            // The qualified name is rebuilt as prefix:localName and tested with contains. Any
            // element whose prefix ends with "draw", such as draw:frame, therefore matches. An
            // unprefixed name cannot contain a colon, so it never matches.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "draw:")) {
                anchorType = SyncToNavigator(anchorType, parent);
                // The attribute is looked up by the atomized local name and namespace that the
                // runtime holds at indexes 148 and 21. If the attribute is absent, MoveToAttribute
                // fails and the comparison is skipped.
                if (anchorType.MoveToAttribute(runtime.GetAtomizedName(148), runtime.GetAtomizedName(21)) && string.Equals(anchorType.Value, "as-char")) {
                    asCharInDrawParent = true;
                }
            }
        }
        // When the flag is set, the output is wrap type none followed by w10:anchorlock, and
        // style:wrap is not consulted. The parallel case with one wrapped paragraph writes the
        // same pair.
        if (asCharInDrawParent) {
            output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked(@"type");
            output.WriteStringUnchecked(@"none");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            // w10:anchorlock is an empty element carrying only namespace declarations. It is a
            // sibling of w10:wrap, not a child, because w10:wrap was closed just before.
            output.WriteStartElement(@"w10", @"anchorlock", @"urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        else if (string.Equals(wrap.Value, "left")) {
            // A style:wrap value of "left" maps to square wrapping with side="left".
            output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked(@"type");
            output.WriteStringUnchecked(@"square");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked(@"side");
            output.WriteStringUnchecked(@"left");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if (string.Equals(wrap.Value, "right")) {
            // "right" mirrors the left case, with side="right".
            output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked(@"type");
            output.WriteStringUnchecked(@"square");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked(@"side");
            output.WriteStringUnchecked(@"right");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            // "none" maps to topAndBottom wrapping, and a message is sent first.
            if (string.Equals(wrap.Value, "none")) {
                // The message text is the key "translation.odf2oox.shapeTopBottomWrapping":
                // OuterXml of the text node built here yields that text. The wrap element is still
                // written after the message.
                runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction(@"translation.odf2oox.shapeTopBottomWrapping", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl")));
                output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked(@"type");
                output.WriteStringUnchecked(@"topAndBottom");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            else if (string.Equals(wrap.Value, "parallel")) {
                // For parallel wrapping, style:number-wrapped-paragraphs decides between wrap none
                // with anchorlock and a square or tight wrap.
                runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:number-wrapped-paragraphs", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
                // The value is compared as a number, so "1" and "1.0" both give wrap none plus
                // anchorlock. An empty or non-numeric value converts to NaN, which never equals 1,
                // so it falls through to the contour test.
                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble((runtime.EndRtfConstruction(out output)).Value) == 1.0)) {
                    output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                    output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartAttributeUnchecked(@"type");
                    output.WriteStringUnchecked(@"none");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                    output.WriteStartElement(@"w10", @"anchorlock", @"urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                    output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteEndElement();
                }
                else {
                    // Only the exact text "true" in style:wrap-contour selects tight wrapping;
                    // "false", empty or any other text gives square.
                    runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
                    WriteStyleProperty(runtime, runtime.TextRtfConstruction(@"style:wrap-contour", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
                    if (string.Equals((runtime.EndRtfConstruction(out output)).Value, "true")) {
                        output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
                        output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                        output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                        output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                        output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked(@"type");
                        output.WriteStringUnchecked(@"tight");
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                    }
                    else {
                        // The parallel fallback is plain square wrapping with no side attribute.
                        output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
                        output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                        output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                        output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                        output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked(@"type");
                        output.WriteStringUnchecked(@"square");
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                    }
                }
            }
            else if (string.Equals(wrap.Value, "dynamic")) {
                // "dynamic" maps to square wrapping with side="largest".
                output.WriteStartElement(@"w10", @"wrap", @"urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked(@"v", @"urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked(@"o", @"urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked(@"type");
                output.WriteStringUnchecked(@"square");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked(@"side");
                output.WriteStringUnchecked(@"largest");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes one v:textbox element for a frame. Its style attribute holds an optional text-box
    /// chain link followed by what WriteFitShapeToTextStyle adds. Its inset attribute lists four
    /// padding lengths in millimetres. WriteTextBoxContent then fills the element's body, so both
    /// attributes must be finished before any child content is written.
    /// </summary>
    private static void WriteVmlTextboxElement(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> frameStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> frame) {
        System.Xml.XPath.XPathNavigator nextStyle = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Each side has its own node sequence holding the padding tree built for it, which keeps
        // the four margins separate while they are formatted.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence leftMargin = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence topMargin = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence rightMargin = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence bottomMargin = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // The checked WriteNamespaceDeclaration form is used here. v is bound by the element's own
        // name, and the other six prefixes are declared explicitly.
        output.WriteStartElement(@"v", @"textbox", @"urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration(@"w", @"http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration(@"r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration(@"o", @"urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration(@"wp", @"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration(@"a", @"http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration(@"w10", @"urn:schemas-microsoft-com:office:word");
        // The style attribute stays open while the chain link is written and WriteFitShapeToTextStyle runs. Whatever WriteFitShapeToTextStyle
        // writes is added to the same attribute value, so WriteFitShapeToTextStyle must write only text.
        output.WriteStartAttributeUnchecked(@"style");
        // nextStyle starts at context, so the lookup below checks context's own attributes.
        nextStyle = SyncToNavigator(nextStyle, context);
        // The attribute is identified by the atomized names at indexes 157 and 37. When it is
        // present, its value becomes a chain reference: for example, "Frame2" gives
        // "mso-next-textbox:#Frame2;". When it is absent, the style text begins with whatever
        // WriteFitShapeToTextStyle writes.
        if (nextStyle.MoveToAttribute(runtime.GetAtomizedName(157), runtime.GetAtomizedName(37))) {
            output.WriteStringUnchecked(@"mso-next-textbox:#");
            output.WriteStringUnchecked(nextStyle.Value);
            output.WriteStringUnchecked(@";");
        }
        // WriteFitShapeToTextStyle is called after the chain link, so its text follows the
        // semicolon-terminated entry inside the same style value.
        WriteFitShapeToTextStyle(runtime, context, frame, frameStyle);
        output.WriteEndAttributeUnchecked();
        // inset receives "left mm,top mm,right mm,bottom mm" in that order. For instance, if the
        // four formatted values are 1, 2, 1 and 2, the attribute reads "1mm,2mm,1mm,2mm".
        output.WriteStartAttributeUnchecked(@"inset");
        // The inset attribute stays open while each padding tree is built. StartRtfConstruction
        // diverts writes to a new tree, and EndRtfConstruction returns the writer that still has
        // inset open, which is why output is reassigned each time.
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        // Each margin is built into a temporary tree by WriteFramePadding and then formatted by WriteLengthInMillimetres with the
        // argument "false". The unit "mm" is written here, not by WriteLengthInMillimetres, so WriteLengthInMillimetres must write only the
        // number.
        WriteFramePadding(runtime, frameStyle, runtime.TextRtfConstruction(@"left", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        // CreateOrReuse wraps the finished tree root as a node sequence that
        // WriteLengthInMillimetres can take as its length argument.
        leftMargin = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(leftMargin, runtime.EndRtfConstruction(out output));
        WriteLengthInMillimetres(runtime, leftMargin, runtime.TextRtfConstruction(@"false", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        // The comma separates this side from the next one.
        output.WriteStringUnchecked(@"mm,");
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteFramePadding(runtime, frameStyle, runtime.TextRtfConstruction(@"top", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        topMargin = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(topMargin, runtime.EndRtfConstruction(out output));
        WriteLengthInMillimetres(runtime, topMargin, runtime.TextRtfConstruction(@"false", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        output.WriteStringUnchecked(@"mm,");
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteFramePadding(runtime, frameStyle, runtime.TextRtfConstruction(@"right", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        rightMargin = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(rightMargin, runtime.EndRtfConstruction(out output));
        WriteLengthInMillimetres(runtime, rightMargin, runtime.TextRtfConstruction(@"false", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        output.WriteStringUnchecked(@"mm,");
        runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteFramePadding(runtime, frameStyle, runtime.TextRtfConstruction(@"bottom", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        bottomMargin = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(bottomMargin, runtime.EndRtfConstruction(out output));
        WriteLengthInMillimetres(runtime, bottomMargin, runtime.TextRtfConstruction(@"false", @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"));
        // The bottom value ends with "mm" and no trailing comma, so the list has exactly four
        // entries.
        output.WriteStringUnchecked(@"mm");
        output.WriteEndAttributeUnchecked();
        // WriteTextBoxContent runs after inset is closed, so what it writes becomes child content of v:textbox and
        // not attribute text.
        WriteTextBoxContent(runtime, context, frame, frameStyle);
        // Closes v:textbox after its content.
        output.WriteEndElement();
    }
}
