#pragma warning disable 1591

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// The run's own background takes precedence over its text properties. Those are only
    /// consulted when the node lacks the attribute.
    /// </summary>
    private static void WriteRunBackground(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator @as, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> textProp, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathItem> paraStylName) {
        global::System.Xml.XPath.XPathNavigator styleCur = default(global::System.Xml.XPath.XPathNavigator), propCur = default(global::System.Xml.XPath.XPathNavigator);
        styleCur = SyncToNavigator(styleCur, @as);
        if (styleCur.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
            WriteBackground(runtime, @as);
        }
        else {
            bool hasBackground = false;
            int bgIndex = -1;
            // This scans for the first text property that carries the attribute. Nothing is
            // written until the scan is done.
            for (int i = 0; i < textProp.Count; i++) {
                propCur = SyncToNavigator(propCur, textProp[i]);
                if (propCur.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
                    hasBackground = true;
                    bgIndex = i;
                    break;
                }
            }
            if (hasBackground) {
                // Only the first entry that has the attribute is passed on, so a single
                // highlight or shading element is written.
                WriteBackground(runtime, textProp[bgIndex]);
            }
        }
        // The remaining run properties are written after the background, so a highlight or
        // shading element always precedes them in the output.
        WriteUnderlineAndBlink(runtime, @as, paraStylName, textProp);
    }

    private static void WriteBackground(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator current) {
        global::System.Xml.XPath.XPathNavigator cur = default(global::System.Xml.XPath.XPathNavigator);
        global::System.Xml.Xsl.Runtime.XmlQueryNodeSequence colorSeq = default(global::System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        global::System.Xml.Xsl.Runtime.AncestorDocOrderIterator ancestors = default(global::System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output;
        // This captures qn's output as a result tree fragment. Its string value is the highlight
        // name WriteHighlightColorName derives, and `output` is only valid again after EndRtfConstruction restores the
        // outer writer.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.x" +
                "sl", out output);
        colorSeq = global::System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(colorSeq);
        cur = SyncToNavigator(cur, current);
        if (cur.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
            // The sequence stays empty when the attribute is missing, and WriteHighlightColorName still runs with that
            // empty input.
            colorSeq.AddClone(cur);
        }
        WriteHighlightColorName(runtime, colorSeq);
        global::System.Xml.XPath.XPathNavigator colorName = runtime.EndRtfConstruction(out output);
        cur = SyncToNavigator(cur, current);
        // A literal "transparent" background always becomes highlight "none", whatever WriteHighlightColorName
        // produced. It never becomes shading.
        if (cur.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)) && string.Equals(cur.Value, "transparent")) {
            WriteHighlight(output, "none");
            return;
        }
        bool useHighlight = false;
        // An empty or "white" name never becomes a highlight. It falls through to shading from the
        // raw colour value.
        if (!string.Equals(colorName.Value, "") && !string.Equals(colorName.Value, "white")) {
            ancestors.Create(current, runtime.GetNameFilter(16), false);
            // A named highlight is used only when no ancestor matches name filter 16. Otherwise
            // the same colour is written as shading.
            useHighlight = !ancestors.MoveNext();
        }
        if (useHighlight) {
            WriteHighlight(output, colorName.Value);
        }
        else {
            output.WriteStartElement("w", "shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("clear");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            cur = SyncToNavigator(cur, current);
            // Translate upper-cases the hex digits and, because '#' has no partner in the target
            // list, drops it. For example, "#ff00cc" becomes "FF00CC". A missing attribute yields
            // an empty fill.
            output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltFunctions.Translate(!cur.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)) ? "" : cur.Value, "abcdef#", "ABCDEF"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a highlight element whose w:val is the given value unchanged. The same namespace
    /// declarations as the shading element are repeated here.
    /// </summary>
    private static void WriteHighlight(global::System.Xml.Xsl.Runtime.XmlQueryOutput output, string value) {
        output.WriteStartElement("w", "highlight", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
