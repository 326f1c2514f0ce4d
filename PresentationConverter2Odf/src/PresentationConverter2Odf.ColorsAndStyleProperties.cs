/*
 * Helpers of a compiled stylesheet that turn PresentationML shape and text properties into ODF
 * style attributes written straight to the runtime's output. WriteShapeGraphicProperties is the
 * entry for a shape's graphic style: it calls the fill and line writers, which share
 * ShapePropertiesChild to find children of the shape properties. Every colour goes through
 * ResolveColor. ResolveColor tries the slide master's colour map (ApplyColorMapTemplates), then
 * WriteThemeColor, which applies the colour map above the context, looks the name up in the theme
 * (ThemeColor) and adjusts luminance in HSL. Intermediate strings are captured by writing into a
 * result tree fragment between StartRtfConstruction and EndRtfConstruction and then reading its
 * string value. Decimal formats are registered lazily, once per runtime, into numbered global
 * slots.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {

    // Global Variables and Parameters: the decimal formats of the paragraph properties that n writes.
    private static double MarginLeftFormat(XmlQueryRuntime runtime) {
        // The slot works as a once-per-runtime cache: the first call registers the formatter and
        // stores the index it returns, and later calls only read that index back as a double, the
        // form FormatNumberStatic takes.
        if (!runtime.IsGlobalComputed(810)) {
            runtime.SetGlobalValue(810, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(810));
    }

    private static double MarginRightFormat(XmlQueryRuntime runtime) {
        // Same lazy registration in its own slot. Every format in this group uses the same
        // symbols; the patterns differ only in the number of decimals.
        if (!runtime.IsGlobalComputed(811)) {
            runtime.SetGlobalValue(811, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(811));
    }

    private static double TextIndentFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(812)) {
            runtime.SetGlobalValue(812, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(812));
    }

    private static double SpaceBeforePercentFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(813)) {
            runtime.SetGlobalValue(813, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(813));
    }

    private static double SpaceAfterPercentFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(814)) {
            runtime.SetGlobalValue(814, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(814));
    }

    private static double SpaceAfterPointsFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(815)) {
            runtime.SetGlobalValue(815, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(815));
    }

    private static double SpaceBeforePointsFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(816)) {
            runtime.SetGlobalValue(816, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(816));
    }

    // Line heights are percentages: two decimals are enough.
    private static double ReducedLineHeightFormat(XmlQueryRuntime runtime) {
        // The "0.##" pattern keeps at most two decimals, so 87.456 is written as "87.46". Both
        // line-height formats differ in this way from the "0.###" formats around them.
        if (!runtime.IsGlobalComputed(817)) {
            runtime.SetGlobalValue(817, runtime.XsltFunctions.RegisterDecimalFormatter("0.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(817));
    }

    private static double LineHeightFormat(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(818)) {
            runtime.SetGlobalValue(818, runtime.XsltFunctions.RegisterDecimalFormatter("0.##", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(818));
    }

    private static double LineHeightAtLeastFormat(XmlQueryRuntime runtime) {
        // Unlike the two percentage line heights above, the at-least line height keeps three
        // decimals.
        if (!runtime.IsGlobalComputed(819)) {
            runtime.SetGlobalValue(819, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(819));
    }

    // The decimal format of the tab stop positions that WriteTabStops writes.
    private static double TabPositionFormat(XmlQueryRuntime runtime) {
        // Registered the same way in its own slot, with a pattern of three decimals at most.
        if (!runtime.IsGlobalComputed(820)) {
            runtime.SetGlobalValue(820, runtime.XsltFunctions.RegisterDecimalFormatter("0.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return (double)(runtime.GetGlobalValue(820));
    }

    /// <summary>
    /// Converts an EMU length (the first node of emu) into unit ("cm", "mm", "in" or "pt") and writes
    /// it with the unit: 914400 in "cm" gives "2.54cm". An absent or non-numeric length gives 0.
    /// </summary>
    private static void WriteEmuLength(XmlQueryRuntime w, IList<XPathNavigator> emu, XPathNavigator unit) {
        XmlQueryOutput output = w.Output;
        double value = emu.Count == 0 ? 0d : XsltConvert.ToDouble(emu[0].Value);
        if (double.IsNaN(value)) {
            value = 0d;
        }
        double divisor;
        // The divisors are the EMU counts per unit: 36000 per mm, 914400 per inch, 12700 per point
        // and 360000 per cm. Any other unit text, including "cm", falls to the centimetre divisor
        // but is still appended as given.
        switch (unit.Value) {
            case "mm":
                divisor = 36000d;
                break;
            case "in":
                divisor = 914400d;
                break;
            case "pt":
                divisor = 12700d;
                break;
            default:
                divisor = 360000d;
                break;
        }
        // For example, 457200 EMU in "mm" gives 457200 / 36000 = 12.7, written as "12.7mm".
        // FormatDecimal keeps the leading zero, so 18000 in "mm" gives "0.5mm".
        output.WriteStringUnchecked(string.Concat(FormatDecimal(w, value / divisor), unit.Value));
    }

    // format-number(value, '#.###') with a leading zero kept ("0.5", "0" rather than ".5", "").
    private static string FormatDecimal(XmlQueryRuntime runtime, double value) {
        string number = runtime.XsltFunctions.FormatNumberStatic(value, ThreeDecimalsFormat(runtime));
        // An empty result and a bare minus sign both mean the value came out as zero at three
        // decimals, so both are written as "0".
        if (number.Length == 0 || number == "-") {
            return "0";
        }
        if (number[0] == '.') {
            return "0" + number;
        }
        // A negative fraction keeps its sign in front of the restored zero: "-.25" becomes
        // "-0.25".
        if (number.StartsWith("-.")) {
            return "-0" + number.Substring(1);
        }
        return number;
    }

    /// <summary>Writes "tb-rl" when one of the collected writing modes is vertical (through WriteVerticalWritingMode).</summary>
    private static void WriteWritingModeValues(XmlQueryRuntime runtime, IList<XPathNavigator> writingModes) {
        // A plain pass-through, so callers of either name get the same output.
        WriteVerticalWritingMode(runtime, writingModes);
    }

    /// <summary>
    /// apply-templates in the colour-map mode: a p:clrMap writes the colour that it maps the given
    /// scheme colour to (p); other elements and the root pass on to their children, text is copied.
    /// </summary>
    private static void ApplyColorMapTemplates(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathNavigator> schemeColor) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator children = default(ContentIterator);
        // A matching element ends this branch: WriteMappedSchemeColor writes its result and the
        // element's children are not visited.
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 77, 1)) {
            WriteMappedSchemeColor(runtime, node, schemeColor);
            return;
        }
        // Elements and the root recurse over their children in document order, and text-like nodes
        // are copied. Comments and processing instructions match no branch and write nothing.
        if (node.NodeType == XPathNodeType.Element || node.NodeType == XPathNodeType.Root) {
            children.Create(node);
            while (children.MoveNext()) {
                ApplyColorMapTemplates(runtime, children.Current, schemeColor);
            }
        }
        else if (node.NodeType == XPathNodeType.Text || node.NodeType == XPathNodeType.SignificantWhitespace || node.NodeType == XPathNodeType.Whitespace || node.NodeType == XPathNodeType.Attribute) {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// Writes a theme colour as "#rrggbb": color names an entry of the theme's colour scheme ("accent1",
    /// or "tx1", "bg1", "tx2", "bg2" for dk1, lt1, dk2, lt2), lumMod and lumOff change its luminance
    /// (in thousandths of a percent: 75000 is 75%), shade darkens it (a percentage, 50 is half). A
    /// name that is itself six hex digits is taken as the colour. Nothing is written for an unknown name.
    /// A scheme colour first goes through the colour map that WriteSchemeColorFromNodes finds above
    /// context (that of the master of a master's shape or of a notes master's text level).
    /// </summary>
    private static void WriteThemeColor(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> color, IList<XPathItem> lumMod, IList<XPathItem> lumOff, IList<XPathItem> shade) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryOutput mapOutput;
        // The name is whitespace-normalized and a leading "#" is dropped, so "#1F497D" can still
        // be taken as raw hex further down.
        string name = XsltFunctions.NormalizeSpace(XsltConvert.ToString(color));
        if (name.StartsWith("#")) {
            name = name.Substring(1);
        }
        // The colour-map output goes into a fragment rather than to the output. Its string value
        // is the mapped name, or empty when no map applies, in which case the original name is
        // kept.
        runtime.StartRtfConstruction(OdfBaseUri, out mapOutput);
        WriteSchemeColorFromNodes(runtime, context, XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(name, OdfBaseUri)));
        string mapped = runtime.EndRtfConstruction(out mapOutput).Value;
        if (mapped.Length != 0) {
            name = mapped;
        }
        // ThemeColor gives null when there is no theme, no such scheme entry, or the entry has no
        // value. The only fallback is a name that is exactly six hex digits, such as "1F497D". Any
        // other name writes nothing, which callers read as an empty fragment.
        string rgb = ThemeColor(runtime, name);
        if (rgb == null) {
            if (name.Length == 6 && IsHex(name)) {
                rgb = name;
            }
            else {
                return;
            }
        }
        // Each pair of hex digits becomes a channel from 0 to 1: "80" is 128 / 255, about 0.502.
        double red = Convert.ToInt32(rgb.Substring(0, 2), 16) / 255d;
        double green = Convert.ToInt32(rgb.Substring(2, 2), 16) / 255d;
        double blue = Convert.ToInt32(rgb.Substring(4, 2), 16) / 255d;
        // An absent modifier arrives as an empty string and converts to NaN. The HSL round trip
        // therefore only happens when at least one of lumMod and lumOff is a number.
        double modulation = XsltConvert.ToDouble(XsltConvert.ToString(lumMod));
        double offset = XsltConvert.ToDouble(XsltConvert.ToString(lumOff));
        if (!double.IsNaN(modulation) || !double.IsNaN(offset)) {
            double hue, saturation, luminance;
            RgbToHsl(red, green, blue, out hue, out saturation, out luminance);
            if (!double.IsNaN(modulation)) {
                // The modulation is applied before the offset. For example, a luminance of 0.8
                // with lumMod 75000 and lumOff 25000 gives 0.8 × 0.75 + 0.25 = 0.85.
                luminance = luminance * modulation / 100000d;
            }
            if (!double.IsNaN(offset)) {
                luminance = luminance + offset / 100000d;
            }
            // The clamp keeps a large offset from pushing the luminance past white or below black
            // before it is converted back to RGB.
            luminance = Math.Max(0d, Math.Min(1d, luminance));
            HslToRgb(hue, saturation, luminance, out red, out green, out blue);
        }
        double shadeValue = XsltConvert.ToDouble(XsltConvert.ToString(shade));
        if (!double.IsNaN(shadeValue)) {
            // A raw a:shade value (50000) is in thousandths of a percent, a divided one (50) in percent.
            double factor = shadeValue > 100d ? shadeValue / 100000d : shadeValue / 100d;
            // The shade scales the RGB channels directly, not the HSL luminance. With a raw 50000,
            // "#808080" becomes 0.502 × 0.5 × 255 ≈ 64, written as "#404040". A value of exactly
            // 100 counts as a percentage, that is a factor of 1.
            red *= factor;
            green *= factor;
            blue *= factor;
        }
        // Each channel is written as two lowercase hex digits, so the result always has the form
        // "#rrggbb".
        output.WriteStringUnchecked(string.Concat("#", HexByte(red), HexByte(green), HexByte(blue)));
    }

    private static bool IsHex(string value) {
        foreach (char c in value) {
            if (!Uri.IsHexDigit(c)) {
                return false;
            }
        }
        return true;
    }

    private static string HexByte(double value) {
        // The channel is clamped to [0, 1] before scaling, so an out-of-range value becomes "00"
        // or "ff". Math.Round rounds a midpoint to the even integer: 0.5 × 255 = 127.5 becomes
        // 128, "80".
        int component = (int)Math.Round(Math.Max(0d, Math.Min(1d, value)) * 255d);
        return component.ToString("x2");
    }

    /// <summary>
    /// All values run from 0 to 1, and the hue is a fraction of a full turn.
    /// </summary>
    private static void RgbToHsl(double red, double green, double blue, out double hue, out double saturation, out double luminance) {
        double max = Math.Max(red, Math.Max(green, blue));
        double min = Math.Min(red, Math.Min(green, blue));
        luminance = (max + min) / 2d;
        // When all channels are equal the colour is grey: hue and saturation are 0, and only the
        // luminance carries information.
        if (max == min) {
            hue = 0d;
            saturation = 0d;
            return;
        }
        double delta = max - min;
        // The divisor depends on which half of the luminance range the colour is in, which keeps
        // saturation within [0, 1].
        saturation = luminance > 0.5d ? delta / (2d - max - min) : delta / (max + min);
        if (max == red) {
            // Red is tested first, so a tie for the maximum counts as red. Adding 6 keeps the hue
            // positive: magenta (1, 0, 1) gives (0 − 1) / 1 + 6 = 5, and 5 / 6 ≈ 0.833 after the
            // division below.
            hue = (green - blue) / delta + (green < blue ? 6d : 0d);
        }
        else if (max == green) {
            hue = (blue - red) / delta + 2d;
        }
        else {
            hue = (red - green) / delta + 4d;
        }
        hue /= 6d;
    }

    private static void HslToRgb(double hue, double saturation, double luminance, out double red, out double green, out double blue) {
        // With no saturation every channel equals the luminance, so the hue plays no part.
        if (saturation == 0d) {
            red = green = blue = luminance;
            return;
        }
        // q and p are the top and bottom of the channel range for this luminance and saturation.
        // For example, luminance 0.25 and saturation 1 give q = 0.5 and p = 0.
        double q = luminance < 0.5d ? luminance * (1d + saturation) : luminance + saturation - luminance * saturation;
        double p = 2d * luminance - q;
        // The three channels sample the same piecewise ramp at hue offsets of +1/3, 0 and −1/3 of
        // a turn.
        red = HueToRgb(p, q, hue + 1d / 3d);
        green = HueToRgb(p, q, hue);
        blue = HueToRgb(p, q, hue - 1d / 3d);
    }

    private static double HueToRgb(double p, double q, double t) {
        // The offset hue is first wrapped back into [0, 1]. The ramp then rises from p to q in the
        // first sixth, holds q up to one half, falls back to p by two thirds, and stays at p after
        // that.
        if (t < 0d) t += 1d;
        if (t > 1d) t -= 1d;
        if (t < 1d / 6d) return p + (q - p) * 6d * t;
        if (t < 0.5d) return q;
        if (t < 2d / 3d) return p + (q - p) * (2d / 3d - t) * 6d;
        return p;
    }

    /// <summary>
    /// The six hex digits of a colour of the theme's scheme (a:clrScheme/a:NAME/a:srgbClr/@val or
    /// a:sysClr/@lastClr), null when the theme or the colour is missing.
    /// </summary>
    private static string ThemeColor(XmlQueryRuntime runtime, string name) {
        // The text and background aliases are renamed to the dark and light slots of the colour
        // scheme; every other name is looked up as given.
        switch (name) {
            case "tx1": name = "dk1"; break;
            case "bg1": name = "lt1"; break;
            case "tx2": name = "dk2"; break;
            case "bg2": name = "lt2"; break;
        }
        ElementContentIterator themeIterator = default(ElementContentIterator);
        ElementContentIterator elementsIterator = default(ElementContentIterator);
        ElementContentIterator schemeIterator = default(ElementContentIterator);
        ElementContentIterator valueIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        // The lookup always reads theme1.xml, whatever slide master the colour came from. A
        // missing theme or an empty name gives null at once.
        XPathNavigator theme = runtime.ExternalContext.GetDataSource("ppt/theme/theme1.xml", OdfBaseUri);
        if (theme == null || name.Length == 0) {
            return null;
        }
        // These three nested loops walk named child elements down from the theme document to each
        // colour scheme. Every scheme found is searched, and the first value found anywhere is
        // returned.
        themeIterator.Create(theme, runtime.GetAtomizedName(98), runtime.GetAtomizedName(12));
        while (themeIterator.MoveNext()) {
            elementsIterator.Create(themeIterator.Current, runtime.GetAtomizedName(99), runtime.GetAtomizedName(12));
            while (elementsIterator.MoveNext()) {
                schemeIterator.Create(elementsIterator.Current, runtime.GetAtomizedName(342), runtime.GetAtomizedName(12));
                while (schemeIterator.MoveNext()) {
                    XPathNavigator entry = schemeIterator.Current.Clone();
                    // A scheme element with no children holds no entries and is skipped.
                    if (!entry.MoveToFirstChild()) {
                        continue;
                    }
                    do {
                        // Entries are matched by local name only, in any namespace. In a do-while
                        // loop, continue jumps to the MoveToNext condition, so a non-matching node
                        // still advances to the next sibling.
                        if (entry.NodeType != XPathNodeType.Element || entry.LocalName != name) {
                            continue;
                        }
                        // The first kind of colour child is searched completely before the second
                        // kind, so an entry that holds both returns the first one's value.
                        valueIterator.Create(entry, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
                        while (valueIterator.MoveNext()) {
                            value = SyncToNavigator(value, valueIterator.Current);
                            if (value.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                                return value.Value;
                            }
                        }
                        // The second kind is read through a different attribute, the one the
                        // summary calls lastClr.
                        valueIterator.Create(entry, runtime.GetAtomizedName(343), runtime.GetAtomizedName(12));
                        while (valueIterator.MoveNext()) {
                            value = SyncToNavigator(value, valueIterator.Current);
                            if (value.MoveToAttribute(runtime.GetAtomizedName(344), runtime.GetAtomizedName(9))) {
                                return value.Value;
                            }
                        }
                    } while (entry.MoveToNext());
                }
            }
        }
        return null;
    }

    // The value of the first @val of a child element of the given name, or "".
    private static string ChildValue(XmlQueryRuntime runtime, XPathNavigator element, int childName) {
        ElementContentIterator childIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        // Children of that name without @val are passed over. A result of "" is how callers such
        // as ResolveColor and WriteTransparencyForText recognize a missing modifier or alpha.
        childIterator.Create(element, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(12));
        while (childIterator.MoveNext()) {
            value = SyncToNavigator(value, childIterator.Current);
            if (value.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                return value.Value;
            }
        }
        return "";
    }

    /// <summary>
    /// The "#rrggbb" of the first colour element (a:srgbClr or a:schemeClr) among the children of
    /// parent, or null. A scheme colour goes through the colour map of the slide master SMName first
    /// when one is named (ApplyColorMapTemplates), then through WriteThemeColor (the colour map above context, the theme) with its
    /// luminance and shade modifiers.
    /// </summary>
    private static string ResolveColor(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator parent, string SMName) {
        ElementContentIterator colorIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        XmlQueryOutput output;
        // Direct colours win: the first element of the first colour kind that has @val is returned
        // at once as "#" + value, with its case unchanged and without any map or modifiers.
        colorIterator.Create(parent, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
        while (colorIterator.MoveNext()) {
            value = SyncToNavigator(value, colorIterator.Current);
            if (value.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                return string.Concat("#", value.Value);
            }
        }
        // Scheme colours are tried only when no direct colour with a value exists.
        colorIterator.Create(parent, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
        while (colorIterator.MoveNext()) {
            XPathNavigator schemeColor = colorIterator.Current.Clone();
            value = SyncToNavigator(value, schemeColor);
            // A scheme colour element without @val is skipped, and the next one is tried.
            if (!value.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9))) {
                continue;
            }
            XmlQueryNodeSequence schemeValue = XmlQueryNodeSequence.CreateOrReuse(null, value.Clone());
            runtime.StartRtfConstruction(OdfBaseUri, out output);
            // The master is loaded by concatenating SMName onto the masters folder. An empty
            // SMName, or a master that cannot be loaded, skips the colour map.
            XPathNavigator slideMaster = SMName.Length == 0 ? null : runtime.ExternalContext.GetDataSource("ppt/slideMasters/" + SMName, OdfBaseUri);
            if (slideMaster != null) {
                DescendantIterator colorMaps = default(DescendantIterator);
                // Every matching descendant of the master goes through the map templates, and all
                // of their output collects in the same fragment.
                colorMaps.Create(slideMaster, runtime.GetNameFilter(19), false);
                while (colorMaps.MoveNext()) {
                    ApplyColorMapTemplates(runtime, colorMaps.Current, schemeValue);
                }
            }
            string mapped = runtime.EndRtfConstruction(out output).Value;
            // No map output means the scheme name itself, such as "accent1", goes on to
            // WriteThemeColor.
            if (mapped.Length == 0) {
                mapped = value.Value;
            }
            runtime.StartRtfConstruction(OdfBaseUri, out output);
            // The three modifier children are passed as their @val, or as "" when absent.
            // WriteThemeColor reads "" as NaN and skips that modifier.
            WriteThemeColor(runtime, context,
                XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(mapped, OdfBaseUri)),
                XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(ChildValue(runtime, schemeColor, 45), OdfBaseUri)),
                XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(ChildValue(runtime, schemeColor, 46), OdfBaseUri)),
                XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(ChildValue(runtime, schemeColor, 164), OdfBaseUri)));
            string resolved = runtime.EndRtfConstruction(out output).Value;
            // The return sits inside the loop, so only the first scheme colour that has a value is
            // ever used. An empty result from WriteThemeColor becomes null, which callers test
            // for.
            return resolved.Length == 0 ? null : resolved;
        }
        return null;
    }

    // The first child of the given DrawingML name under each p:spPr of the shape, or null.
    private static XPathNavigator ShapePropertiesChild(XmlQueryRuntime runtime, XPathNavigator shape, int childName) {
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator childIterator = default(ElementContentIterator);
        // The search stops at the first properties element that holds a child of that name. The
        // child is cloned so that it stays valid after the iterator moves on.
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (propertiesIterator.MoveNext()) {
            childIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(12));
            if (childIterator.MoveNext()) {
                return childIterator.Current.Clone();
            }
        }
        return null;
    }

    /// <summary>
    /// Writes draw:fill and draw:fill-color for a shape from p:spPr: none for a:noFill, solid with
    /// its colour for a:solidFill, solid for a:gradFill (Create13ColorsOfRectangle adds the colour),
    /// none for a picture fill, the group's fill colour grpFill for a:grpFill; else the fill of the
    /// shape style's a:fillRef, else defaultColor, else fallbackFill ("none" when empty).
    /// </summary>
    private static void WriteOdfFillStyle(XmlQueryRuntime runtime, XPathNavigator shape, IList<XPathItem> SMName, IList<XPathItem> defaultColor, string fallbackFill, IList<XPathItem> grpFill) {
        XmlQueryOutput output = runtime.Output;
        string master = XsltConvert.ToString(SMName);
        string fill = null;
        string color = null;
        XPathNavigator element;
        // The order of these checks sets the precedence: no fill, solid, gradient, picture and
        // group fill. The first kind present decides, and the style reference is read only when
        // none of them is present.
        if (ShapePropertiesChild(runtime, shape, 52) != null) {
            fill = "none";
        }
        else if ((element = ShapePropertiesChild(runtime, shape, 44)) != null) {
            fill = "solid";
            // When the solid colour cannot be resolved, color stays null, and only
            // draw:fill="solid" is written.
            color = ResolveColor(runtime, shape, element, master);
        }
        else if (ShapePropertiesChild(runtime, shape, 112) != null) {
            // A gradient sets only the fill kind here. Its colour is written separately by
            // Create13ColorsOfRectangle.
            fill = "solid";
        }
        else if (ShapePropertiesChild(runtime, shape, 130) != null) {
            fill = "none";
        }
        else if (ShapePropertiesChild(runtime, shape, 371) != null) {
            // The group's colour comes from the caller. An empty one means the shape gets no fill.
            color = XsltConvert.ToString(grpFill);
            fill = color.Length != 0 ? "solid" : "none";
        }
        else {
            ElementContentIterator styleIterator = default(ElementContentIterator);
            ElementContentIterator referenceIterator = default(ElementContentIterator);
            XPathNavigator index = null;
            styleIterator.Create(shape, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
            // Both loops stop as soon as a fill is decided, so the first reference that gives a
            // result wins.
            while (fill == null && styleIterator.MoveNext()) {
                referenceIterator.Create(styleIterator.Current, runtime.GetAtomizedName(350), runtime.GetAtomizedName(12));
                while (fill == null && referenceIterator.MoveNext()) {
                    index = SyncToNavigator(index, referenceIterator.Current);
                    // Index 0 of a style matrix reference means no fill.
                    if (index.MoveToAttribute(runtime.GetAtomizedName(368), runtime.GetAtomizedName(9)) && XsltConvert.ToDouble(index.Value) == 0d) {
                        fill = "none";
                        break;
                    }
                    // A reference whose colour cannot be resolved leaves fill null, and the next
                    // reference is tried.
                    color = ResolveColor(runtime, shape, referenceIterator.Current, master);
                    if (color != null) {
                        fill = "solid";
                    }
                }
            }
            if (fill == null) {
                // The chain ends with defaultColor (solid), then fallbackFill, then "none".
                // WriteShapeGraphicProperties passes an empty default and "none", so a shape with
                // no fill source at all gets draw:fill="none".
                color = XsltConvert.ToString(defaultColor);
                fill = color.Length != 0 ? "solid" : (fallbackFill.Length != 0 ? fallbackFill : "none");
            }
        }
        output.WriteStartAttribute("draw", "fill", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteString(fill);
        output.WriteEndAttribute();
        // draw:fill-color is written only with a non-empty colour. The no-fill and picture
        // branches never set one.
        if (color != null && color.Length != 0) {
            output.WriteStartAttribute("draw", "fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(color);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Writes the line of a shape: stroke and colour through WriteLineStroke, then svg:stroke-width from a:ln/@w,
    /// the draw:stroke-dash that WriteStrokeDashes names after a:prstDash, and the draw:marker-start / marker-end
    /// that WriteLineEndMarkers names after a:headEnd / a:tailEnd.
    /// </summary>
    private static void WriteOdfLineStyle(XmlQueryRuntime runtime, XPathNavigator shape, IList<XPathItem> SMName) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        // The stroke is written first, even when the shape has no line properties; in that case
        // nothing else follows.
        WriteLineStroke(runtime, shape, SMName);
        XPathNavigator line = ShapePropertiesChild(runtime, shape, 51);
        if (line == null) {
            return;
        }
        attribute = SyncToNavigator(attribute, line);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(341), runtime.GetAtomizedName(9))) {
            output.WriteStartAttribute("svg", "stroke-width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            // The line width in EMU goes through EmuToCentimetres.
            output.WriteString(EmuToCentimetres(runtime, attribute.Value));
            output.WriteEndAttribute();
        }
        string dash = ChildValue(runtime, line, 251);
        if (dash.Length != 0 && dash != "solid") {
            attribute = SyncToNavigator(attribute, line);
            // The line's cap value is passed into StrokeDashName along with the dash preset, so
            // the same preset can give different dash names for different caps.
            string cap = attribute.MoveToAttribute(runtime.GetAtomizedName(126), runtime.GetAtomizedName(9)) ? attribute.Value : "";
            output.WriteStartAttribute("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString("dash");
            output.WriteEndAttribute();
            output.WriteStartAttribute("draw", "stroke-dash", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(StrokeDashName(dash, cap));
            output.WriteEndAttribute();
        }
        // The two arrays are parallel: the first end element goes to draw:marker-start and the
        // second to draw:marker-end.
        string[] markerAttributes = { "marker-start", "marker-end" };
        int[] markerElements = { 255, 257 };
        ElementContentIterator endIterator = default(ElementContentIterator);
        for (int index = 0; index < markerElements.Length; index++) {
            endIterator.Create(line, runtime.GetAtomizedName(markerElements[index]), runtime.GetAtomizedName(12));
            if (!endIterator.MoveNext()) {
                continue;
            }
            attribute = SyncToNavigator(attribute, endIterator.Current);
            // A marker is written only when MarkerPath knows the end type, that is, when it
            // returns non-null. The marker width is always 0.3cm, whatever the line width.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(8), runtime.GetAtomizedName(9)) && MarkerPath(attribute.Value) != null) {
                output.WriteStartAttribute("draw", markerAttributes[index], "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteString(MarkerName(attribute.Value));
                output.WriteEndAttribute();
                output.WriteStartAttribute("draw", markerAttributes[index] + "-width", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteString("0.3cm");
                output.WriteEndAttribute();
            }
        }
    }

    /// <summary>
    /// Writes draw:opacity from the alpha of the shape's solid fill colour ("40000" gives "40%"), or
    /// opacityDefault when the colour has no alpha and a default is given.
    /// </summary>
    private static void WriteTransparencyForText(XmlQueryRuntime runtime, XPathNavigator shape, IList<XPathItem> opacityDefault) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator colorIterator = default(ElementContentIterator);
        string alpha = "";
        // Only the solid fill is read. A shape with another kind of fill gets opacityDefault, or
        // nothing.
        XPathNavigator fill = ShapePropertiesChild(runtime, shape, 44);
        if (fill != null) {
            int[] colors = { 41, 42 };
            foreach (int color in colors) {
                colorIterator.Create(fill, runtime.GetAtomizedName(color), runtime.GetAtomizedName(12));
                // The loop condition stops once an alpha is found. That holds for later colour
                // kinds too, so the first colour element with an alpha decides.
                while (alpha.Length == 0 && colorIterator.MoveNext()) {
                    alpha = ChildValue(runtime, colorIterator.Current, 57);
                }
            }
        }
        // An alpha of 40000 divided by 1000 gives 40, written as "40%". With no alpha the default
        // is written as given, and an empty default writes nothing.
        string opacity = alpha.Length != 0 ? string.Concat(FormatDecimal(runtime, XsltConvert.ToDouble(alpha) / 1000d), "%") : XsltConvert.ToString(opacityDefault);
        if (opacity.Length != 0) {
            output.WriteStartAttribute("draw", "opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(opacity);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Writes the shadow of a shape from p:spPr/a:effectLst/a:outerShdw: draw:shadow visible, its
    /// colour and opacity, and the offsets from the distance (EMU) and direction (60000ths of a degree).
    /// </summary>
    private static void Create03ColorsOfShadowShape(XmlQueryRuntime runtime, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator shadowIterator = default(ElementContentIterator);
        ElementContentIterator colorIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        // Only the first outer shadow in the effect list is read. With no effect list, or no outer
        // shadow, nothing at all is written.
        XPathNavigator effects = ShapePropertiesChild(runtime, shape, 345);
        if (effects == null) {
            return;
        }
        shadowIterator.Create(effects, runtime.GetAtomizedName(346), runtime.GetAtomizedName(12));
        if (!shadowIterator.MoveNext()) {
            return;
        }
        XPathNavigator shadow = shadowIterator.Current.Clone();
        attribute = SyncToNavigator(attribute, shadow);
        // A missing distance or direction counts as 0. A non-numeric value converts to NaN and is
        // reset to 0 just below.
        double distance = attribute.MoveToAttribute(runtime.GetAtomizedName(347), runtime.GetAtomizedName(9)) ? XsltConvert.ToDouble(attribute.Value) : 0d;
        attribute = SyncToNavigator(attribute, shadow);
        double direction = attribute.MoveToAttribute(runtime.GetAtomizedName(348), runtime.GetAtomizedName(9)) ? XsltConvert.ToDouble(attribute.Value) : 0d;
        if (double.IsNaN(distance)) distance = 0d;
        if (double.IsNaN(direction)) direction = 0d;
        // For example, a direction of 5400000 is 90°, or π/2 radians.
        double angle = direction / 60000d * Math.PI / 180d;
        // The shadow is made visible whenever an outer shadow exists, even one with zero distance.
        output.WriteStartAttribute("draw", "shadow", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteString("visible");
        output.WriteEndAttribute();
        // An empty master name means the shadow colour skips the slide master's colour map and
        // goes only through the path in WriteThemeColor.
        string color = ResolveColor(runtime, shape, shadow, "");
        if (color != null) {
            output.WriteStartAttribute("draw", "shadow-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(color);
            output.WriteEndAttribute();
        }
        output.WriteStartAttribute("draw", "shadow-offset-x", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // The offsets are rounded to whole EMU before conversion. A distance of 38100 at 2700000
        // (45°) gives 26940.8, rounded to 26941 EMU for each of x and y.
        output.WriteString(EmuToCentimetres(runtime, XsltConvert.ToString(Math.Round(distance * Math.Cos(angle)))));
        output.WriteEndAttribute();
        output.WriteStartAttribute("draw", "shadow-offset-y", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteString(EmuToCentimetres(runtime, XsltConvert.ToString(Math.Round(distance * Math.Sin(angle)))));
        output.WriteEndAttribute();
        string alpha = "";
        int[] colors = { 41, 42 };
        foreach (int colorName in colors) {
            colorIterator.Create(shadow, runtime.GetAtomizedName(colorName), runtime.GetAtomizedName(12));
            // The shadow's alpha is found the same way as in WriteTransparencyForText: the first
            // colour element with an alpha decides.
            while (alpha.Length == 0 && colorIterator.MoveNext()) {
                alpha = ChildValue(runtime, colorIterator.Current, 57);
            }
        }
        if (alpha.Length != 0) {
            output.WriteStartAttribute("draw", "shadow-opacity", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(string.Concat(FormatDecimal(runtime, XsltConvert.ToDouble(alpha) / 1000d), "%"));
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Writes draw:fill-color for a shape with a gradient fill: the colour of the gradient stop
    /// nearest to the middle of p:spPr/a:gradFill/a:gsLst (the gradient drawn as one colour).
    /// </summary>
    private static void Create13ColorsOfRectangle(XmlQueryRuntime runtime, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator listIterator = default(ElementContentIterator);
        ElementContentIterator stopIterator = default(ElementContentIterator);
        XPathNavigator position = null;
        // A shape without a gradient fill gets no attribute from this helper.
        XPathNavigator gradient = ShapePropertiesChild(runtime, shape, 112);
        if (gradient == null) {
            return;
        }
        string color = null;
        // nearest starts at the largest double, so the first stop whose colour resolves is always
        // taken at first.
        double nearest = double.MaxValue;
        listIterator.Create(gradient, runtime.GetAtomizedName(113), runtime.GetAtomizedName(12));
        while (listIterator.MoveNext()) {
            stopIterator.Create(listIterator.Current, runtime.GetAtomizedName(349), runtime.GetAtomizedName(12));
            while (stopIterator.MoveNext()) {
                position = SyncToNavigator(position, stopIterator.Current);
                double stop = position.MoveToAttribute(runtime.GetAtomizedName(271), runtime.GetAtomizedName(9)) ? XsltConvert.ToDouble(position.Value) : 0d;
                // Positions are in thousandths of a percent, so 50000 is the middle. For stops at
                // 0, 40000 and 100000 the distances are 50000, 10000 and 50000, so the stop at
                // 40000 wins. A stop without a position counts as 0.
                double distance = Math.Abs((double.IsNaN(stop) ? 0d : stop) - 50000d);
                // The comparison is strict, so on a tie the earlier stop keeps its place.
                if (distance < nearest) {
                    string stopColor = ResolveColor(runtime, shape, stopIterator.Current, "");
                    // A stop whose colour does not resolve leaves nearest unchanged, so a stop
                    // further from the middle can still be chosen.
                    if (stopColor != null) {
                        nearest = distance;
                        color = stopColor;
                    }
                }
            }
        }
        if (color != null) {
            output.WriteStartAttribute("draw", "fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString(color);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// The graphic properties of a shape's presentation style (m): fill and line (in the colours of
    /// the slide master SMName when one is named), the text anchor and the insets of a:bodyPr.
    /// </summary>
    private static void WriteShapeGraphicProperties(XmlQueryRuntime runtime, XPathNavigator shape, string SMName) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator textBodyIterator = default(ElementContentIterator);
        ElementContentIterator bodyIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        // The master name and the empty defaults are wrapped as one-item sequences because the
        // fill and line writers take item lists.
        XmlQueryItemSequence master = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(SMName, 1, runtime));
        XmlQueryItemSequence empty = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        // An empty default colour and group fill, with "none" as the fallback, give a shape with
        // no fill source no fill at all.
        WriteOdfFillStyle(runtime, shape, master, empty, "none", empty);
        WriteOdfLineStyle(runtime, shape, master);
        // Only the first text body that holds body properties is used; the break at the end of the
        // loop stops after it.
        textBodyIterator.Create(shape, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
        while (textBodyIterator.MoveNext()) {
            bodyIterator.Create(textBodyIterator.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(12));
            if (!bodyIterator.MoveNext()) {
                continue;
            }
            attribute = SyncToNavigator(attribute, bodyIterator.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(336), runtime.GetAtomizedName(9))) {
                // "ctr" maps to middle and "b" to bottom; any other anchor value, "t" among them,
                // maps to top. Nothing is written when the anchor attribute is absent.
                string anchor = attribute.Value == "ctr" ? "middle" : (attribute.Value == "b" ? "bottom" : "top");
                output.WriteStartAttribute("draw", "textarea-vertical-align", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteString(anchor);
                output.WriteEndAttribute();
            }
            // The insets default to 0.1 inch left and right and 0.05 inch top and bottom.
            int[] insets = { 337, 338, 339, 340 };
            // These arrays are parallel to the inset names: left, top, right, bottom. Reordering
            // one without the others would put insets on the wrong sides.
            string[] paddings = { "padding-left", "padding-top", "padding-right", "padding-bottom" };
            string[] defaults = { "91440", "45720", "91440", "45720" };
            for (int index = 0; index < insets.Length; index++) {
                attribute = SyncToNavigator(attribute, bodyIterator.Current);
                // A missing inset uses its default in EMU: 91440 comes out as 0.254cm after
                // EmuToCentimetres.
                string inset = attribute.MoveToAttribute(runtime.GetAtomizedName(insets[index]), runtime.GetAtomizedName(9)) ? attribute.Value : defaults[index];
                output.WriteStartAttribute("fo", paddings[index], "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteString(EmuToCentimetres(runtime, inset));
                output.WriteEndAttribute();
            }
            break;
        }
    }

    /// <summary>
    /// The text properties of a paragraph level (its a:defRPr) or of a run's a:rPr: size (scaled by
    /// fontScale, in thousandths of a percent, when given), bold, italic, underline (WriteUnderlineAttributes), colour (in
    /// the colours of slide master SMName when one is named) and Latin font; a theme font (+mj, +mn)
    /// takes the major or minor font of the theme (that of the slide master SMName, through WriteMasterThemeFont, when
    /// one is named; else theme1, through q). A level of a master's text style (presentationClass
    /// and level name it: "title", "outline" or "notes", "1" to "9") without a font takes the major
    /// font for the title, else the one fontType names; other text without a font of its own (a run,
    /// a shape's own list style) keeps the font it inherits.
    /// </summary>
    private static void WriteTextPropertyAttributes(XmlQueryRuntime runtime, XPathNavigator context, string fontScale, string SMName, string presentationClass, string level, string fontType) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator fontIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        XPathNavigator properties = null;
        // The context is either a properties element itself, of any of three names, or an element
        // whose first child of the first of those names is used.
        if (runtime.IsQNameEqual(context, 43, 12) || runtime.IsQNameEqual(context, 73, 12) || runtime.IsQNameEqual(context, 369, 12)) {
            properties = context;
        }
        else {
            propertiesIterator.Create(context, runtime.GetAtomizedName(43), runtime.GetAtomizedName(12));
            if (propertiesIterator.MoveNext()) {
                properties = propertiesIterator.Current.Clone();
            }
        }
        string typeface = null;
        if (properties != null) {
            attribute = SyncToNavigator(attribute, properties);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(49), runtime.GetAtomizedName(9))) {
                // The size is stored in hundredths of a point: 1800 gives 18pt. A fontScale of
                // 90000 makes it 18 × 90000 / 100000 = 16.2pt.
                double size = XsltConvert.ToDouble(attribute.Value) / 100d;
                // A non-numeric fontScale is ignored, and the size is left unscaled.
                if (fontScale.Length != 0 && !double.IsNaN(XsltConvert.ToDouble(fontScale))) {
                    size = size * XsltConvert.ToDouble(fontScale) / 100000d;
                }
                output.WriteStartAttribute("fo", "font-size", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteString(string.Concat(FormatDecimal(runtime, size), "pt"));
                output.WriteEndAttribute();
            }
            attribute = SyncToNavigator(attribute, properties);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(334), runtime.GetAtomizedName(9))) {
                output.WriteStartAttribute("fo", "font-weight", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                // Only "1" and "true" give bold. Any other value, such as "0", gives an explicit
                // normal weight.
                output.WriteString(attribute.Value == "1" || attribute.Value == "true" ? "bold" : "normal");
                output.WriteEndAttribute();
            }
            attribute = SyncToNavigator(attribute, properties);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(335), runtime.GetAtomizedName(9))) {
                output.WriteStartAttribute("fo", "font-style", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteString(attribute.Value == "1" || attribute.Value == "true" ? "italic" : "normal");
                output.WriteEndAttribute();
            }
            WriteUnderlineAttributes(runtime, properties);
            ElementContentIterator fillIterator = default(ElementContentIterator);
            fillIterator.Create(properties, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
            if (fillIterator.MoveNext()) {
                // The text colour comes only from a solid fill child, resolved through the
                // master's colour map when SMName is set.
                string color = ResolveColor(runtime, properties, fillIterator.Current, SMName);
                if (color != null) {
                    output.WriteStartAttribute("fo", "color", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    output.WriteString(color);
                    output.WriteEndAttribute();
                }
            }
            fontIterator.Create(properties, runtime.GetAtomizedName(74), runtime.GetAtomizedName(12));
            // The first font child that has a typeface wins.
            while (typeface == null && fontIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, fontIterator.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(9))) {
                    typeface = attribute.Value;
                }
            }
        }
        // A master text level is recognized only when both presentationClass and level are
        // non-empty.
        bool masterLevel = presentationClass.Length != 0 && level.Length != 0;
        if ((typeface == null && masterLevel) || (typeface != null && (typeface.StartsWith("+mj") || typeface.StartsWith("+mn")))) {
            // An explicit "+mj…" asks for the major font and "+mn…" for the minor one. A master
            // level without a font takes major for the title and fontType otherwise.
            string themeFont = typeface == null ? (presentationClass == "title" ? "major" : fontType) : (typeface.StartsWith("+mj") ? "major" : "minor");
            XmlQueryOutput fontOutput;
            runtime.StartRtfConstruction(OdfBaseUri, out fontOutput);
            if (SMName.Length != 0) {
                // The theme of the slide master, through its relationships.
                WriteMasterThemeFont(runtime, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(themeFont, 1, runtime)), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(SMName, 1, runtime)));
            }
            else {
                WriteDefaultThemeFont(runtime, runtime.TextRtfConstruction(themeFont, OdfBaseUri));
            }
            // The theme's font replaces the placeholder. When nothing is found, the empty result
            // means no font-family is written, rather than a literal "+mn-lt".
            typeface = runtime.EndRtfConstruction(out fontOutput).Value;
        }
        // Text that is not a master level and has no typeface writes no font-family, so it keeps
        // the font it inherits.
        if (typeface != null && typeface.Length != 0) {
            output.WriteStartAttribute("fo", "font-family", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteString(typeface);
            output.WriteEndAttribute();
        }
    }
}
