using System;

public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// Writes the attribute name for the first listed setting found under contextNode, so the order
    /// of the checks decides when several settings are present. Nothing is written when none of
    /// them matches.
    /// </summary>
    private static void WriteAnimationAttributeName(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The first setting present decides the attribute name.
        if (HasSetting(runtime, contextNode, "style.visibility")) {
            output.WriteStringUnchecked("visibility");
        }
        else if (HasSetting(runtime, contextNode, "style.fontFamily")) {
            output.WriteStringUnchecked("font-family");
        }
        else if (HasSetting(runtime, contextNode, "fill.on")) {
            // Both "fill.on" and "fill.type" give "fill"; "fill.on" is checked first.
            output.WriteStringUnchecked("fill");
        }
        else if (HasSetting(runtime, contextNode, "fill.type")) {
            output.WriteStringUnchecked("fill");
        }
        else if (HasSetting(runtime, contextNode, "fillcolor")) {
            output.WriteStringUnchecked("fill-color");
        }
        else if (HasSetting(runtime, contextNode, "ppt_h")) {
            output.WriteStringUnchecked("height");
        }
        else if (HasSetting(runtime, contextNode, "ppt_w")) {
            output.WriteStringUnchecked("width");
        }
        else if (HasSetting(runtime, contextNode, "ppt_x")) {
            output.WriteStringUnchecked("x");
        }
        else if (HasSetting(runtime, contextNode, "ppt_y")) {
            output.WriteStringUnchecked("y");
        }
        else if (HasSetting(runtime, contextNode, "r")) {
            // "r" and "style.rotation" both give "rotate"; "r" is checked first.
            output.WriteStringUnchecked("rotate");
        }
        else if (HasSetting(runtime, contextNode, "fill.on")) {
            output.WriteStringUnchecked("font-family");
        }
        else if (HasSetting(runtime, contextNode, "xshear")) {
            output.WriteStringUnchecked("skewX");
        }
        else if (HasSetting(runtime, contextNode, "stroke.color")) {
            output.WriteStringUnchecked("stroke-color");
        }
        else if (HasSetting(runtime, contextNode, "style.color")) {
            output.WriteStringUnchecked("color");
        }
        else if (HasSetting(runtime, contextNode, "style.fontFamily")) {
            output.WriteStringUnchecked("font-family");
        }
        else if (HasSetting(runtime, contextNode, "style.fontSize")) {
            output.WriteStringUnchecked("font-size");
        }
        else if (HasSetting(runtime, contextNode, "style.fontStyle")) {
            output.WriteStringUnchecked("font-style");
        }
        else if (HasSetting(runtime, contextNode, "style.fontWeight")) {
            output.WriteStringUnchecked("font-weight");
        }
        else if (HasSetting(runtime, contextNode, "style.opacity")) {
            output.WriteStringUnchecked("opacity");
        }
        else if (HasSetting(runtime, contextNode, "style.rotation")) {
            output.WriteStringUnchecked("rotate");
        }
        else if (HasSetting(runtime, contextNode, "style.textDecorationUnderline")) {
            output.WriteStringUnchecked("text-underline");
        }
        else if (HasSetting(runtime, contextNode, "style.visibility")) {
            output.WriteStringUnchecked("font-family");
        }
        else if (HasSetting(runtime, contextNode, "xshear")) {
            output.WriteStringUnchecked("skewX");
        }
    }
    
    /// <summary>
    /// True when a name element, two levels below a setting child of contextNode, has exactly the
    /// value settingName. The search stops at the first match.
    /// </summary>
    private static bool HasSetting(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, string settingName) {
        System.Xml.Xsl.Runtime.ElementContentIterator settingIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), itemIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator), nameIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        settingIterator.Create(contextNode, runtime.GetAtomizedName(194), runtime.GetAtomizedName(1));
        while (settingIterator.MoveNext()) {
            itemIterator.Create(settingIterator.Current, runtime.GetAtomizedName(217), runtime.GetAtomizedName(1));
            while (itemIterator.MoveNext()) {
                nameIterator.Create(itemIterator.Current, runtime.GetAtomizedName(218), runtime.GetAtomizedName(1));
                while (nameIterator.MoveNext()) {
                    // The comparison is ordinal and untrimmed, so "Style.Visibility" or " r" does
                    // not match.
                    if (string.Equals(nameIterator.Current.Value, settingName)) {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
