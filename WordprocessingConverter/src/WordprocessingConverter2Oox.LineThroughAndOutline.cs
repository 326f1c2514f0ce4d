public static partial class WordprocessingConverter2Oox
{
    
    /// <summary>
    /// Writes the strike and outline toggles for a run from the context node's own attributes. It
    /// falls back to the textProp entries only where the context carries no such attribute at all.
    /// </summary>
    private static void WriteLineThroughAndOutline(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> textProp, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> paraStylName) {
        System.Xml.XPath.XPathNavigator lineStyleNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator lineTypeNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator doubleTypeNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator noneTypeNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator ownStyleNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator ownTypeNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propStyleNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propTypeNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propDoubleNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propNoneNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator widthNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator colorNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator outlineNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propOutlineNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propOutlineTrueNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator propOutlineFalseNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator outlineTrueNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator outlineFalseNav = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;

        lineStyleNav = SyncToNavigator(lineStyleNav, context);
        bool hasLineThrough = (lineStyleNav.MoveToAttribute(runtime.GetAtomizedName(408), runtime.GetAtomizedName(8)) 
                    && (string.Equals(lineStyleNav.Value, "none") == false));
        // Name 409 is consulted only when name 408 is missing or "none".
        if (hasLineThrough == false) {
            lineTypeNav = SyncToNavigator(lineTypeNav, context);
            hasLineThrough = (lineTypeNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                        && (string.Equals(lineTypeNav.Value, "none") == false));
        }
        if (hasLineThrough) {
            doubleTypeNav = SyncToNavigator(doubleTypeNav, context);
            // Name 409 picks the element. "double" gives dstrike on, and "none" gives strike off
            // (reachable when name 408 is set but 409 says none). Any other value, or no 409 at
            // all, gives strike on.
            if ((doubleTypeNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                        && string.Equals(doubleTypeNav.Value, "double"))) {
                WriteWordToggle(output, "dstrike", "1");
            }
            else {
                noneTypeNav = SyncToNavigator(noneTypeNav, context);
                if ((noneTypeNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                            && string.Equals(noneTypeNav.Value, "none"))) {
                    WriteWordToggle(output, "strike", "0");
                }
                else {
                    WriteWordToggle(output, "strike", "1");
                }
            }
        }
        else {
            // An explicit "none" on the context in name 408 or 409 stops inheritance here. Nothing
            // is written and textProp is not consulted.
            ownStyleNav = SyncToNavigator(ownStyleNav, context);
            if ((ownStyleNav.MoveToAttribute(runtime.GetAtomizedName(408), runtime.GetAtomizedName(8)) == false)) {
                ownTypeNav = SyncToNavigator(ownTypeNav, context);
                if ((ownTypeNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) == false)) {
                    bool inheritedLineThrough = false;
                    int lineThroughIndex = -1;
                    // Name 408 is searched across all entries before name 409. So if entry 0 has
                    // only 409 and entry 1 has 408, entry 1 is used. With an empty textProp no
                    // strike element is written.
                    for (int i = 0; i < textProp.Count; i++) {
                        propStyleNav = SyncToNavigator(propStyleNav, textProp[i]);
                        if ((propStyleNav.MoveToAttribute(runtime.GetAtomizedName(408), runtime.GetAtomizedName(8)) 
                                    && (string.Equals(propStyleNav.Value, "none") == false))) {
                            inheritedLineThrough = true;
                            lineThroughIndex = i;
                            break;
                        }
                    }
                    if (inheritedLineThrough == false) {
                        for (int i = 0; i < textProp.Count; i++) {
                            propTypeNav = SyncToNavigator(propTypeNav, textProp[i]);
                            if ((propTypeNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                                        && (string.Equals(propTypeNav.Value, "none") == false))) {
                                inheritedLineThrough = true;
                                lineThroughIndex = i;
                                break;
                            }
                        }
                    }
                    if (inheritedLineThrough) {
                        // Only the entry found above is written, so the run gets one strike element.
                        System.Xml.XPath.XPathNavigator textProperty = textProp[lineThroughIndex];
                        propDoubleNav = SyncToNavigator(propDoubleNav, textProperty);
                        if ((propDoubleNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                                    && string.Equals(propDoubleNav.Value, "double"))) {
                            WriteWordToggle(output, "dstrike", "1");
                        }
                        else {
                            propNoneNav = SyncToNavigator(propNoneNav, textProperty);
                            if ((propNoneNav.MoveToAttribute(runtime.GetAtomizedName(409), runtime.GetAtomizedName(8)) 
                                        && string.Equals(propNoneNav.Value, "none"))) {
                                WriteWordToggle(output, "strike", "0");
                            }
                            else {
                                WriteWordToggle(output, "strike", "1");
                            }
                        }
                    }
                }
            }
        }

        // Width and color are not written to the output. A value other than "none" only sends the
        // keyed translation message through SendMessage.
        widthNav = SyncToNavigator(widthNav, context);
        if ((widthNav.MoveToAttribute(runtime.GetAtomizedName(410), runtime.GetAtomizedName(8)) 
                    && (string.Equals(widthNav.Value, "none") == false))) {
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.lineThroughWidth", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl")));
        }
        colorNav = SyncToNavigator(colorNav, context);
        if ((colorNav.MoveToAttribute(runtime.GetAtomizedName(411), runtime.GetAtomizedName(8)) 
                    && (string.Equals(colorNav.Value, "none") == false))) {
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.lineThroughColor", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl")));
        }

        outlineNav = SyncToNavigator(outlineNav, context);
        // Once the context has name 412, a value other than "true" or "false" writes no outline
        // element. No inherited value is looked up either.
        if (outlineNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8))) {
            outlineTrueNav = SyncToNavigator(outlineTrueNav, context);
            if ((outlineTrueNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8)) 
                        && string.Equals(outlineTrueNav.Value, "true"))) {
                WriteWordToggle(output, "outline", "1");
            }
            else {
                outlineFalseNav = SyncToNavigator(outlineFalseNav, context);
                if ((outlineFalseNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8)) 
                            && string.Equals(outlineFalseNav.Value, "false"))) {
                    WriteWordToggle(output, "outline", "0");
                }
            }
        }
        else {
            bool inheritedOutline = false;
            for (int i = 0; i < textProp.Count; i++) {
                propOutlineNav = SyncToNavigator(propOutlineNav, textProp[i]);
                if (propOutlineNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8))) {
                    inheritedOutline = true;
                    break;
                }
            }
            if (inheritedOutline) {
                // Unlike the strike fallback, every entry whose name 412 is "true" or "false"
                // writes its own outline element, in textProp order. The loop above only decides
                // whether this one runs.
                for (int i = 0; i < textProp.Count; i++) {
                    System.Xml.XPath.XPathNavigator textProperty = textProp[i];
                    propOutlineTrueNav = SyncToNavigator(propOutlineTrueNav, textProperty);
                    if ((propOutlineTrueNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8)) 
                                && string.Equals(propOutlineTrueNav.Value, "true"))) {
                        WriteWordToggle(output, "outline", "1");
                    }
                    else {
                        propOutlineFalseNav = SyncToNavigator(propOutlineFalseNav, textProperty);
                        if ((propOutlineFalseNav.MoveToAttribute(runtime.GetAtomizedName(412), runtime.GetAtomizedName(8)) 
                                    && string.Equals(propOutlineFalseNav.Value, "false"))) {
                            WriteWordToggle(output, "outline", "0");
                        }
                    }
                }
            }
        }

        // Runs after the strike and outline elements, so whatever it writes comes after them in
        // the output.
        WriteShadowReliefColorAndSize(runtime, context, paraStylName, textProp);
    }

    /// <summary>
    /// Writes an empty element in the WordprocessingML namespace with a single w:val attribute. For
    /// example, ("strike", "0") produces w:strike with w:val "0". The six namespace declarations
    /// are added unchecked on every call.
    /// </summary>
    private static void WriteWordToggle(System.Xml.Xsl.Runtime.XmlQueryOutput output, string localName, string value) {
        output.WriteStartElement("w", localName, "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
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
