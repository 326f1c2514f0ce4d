// Shared lookups, measures, lines, text bodies, paragraph and run properties, shapes and animations.
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    private const string DrawingMainNs = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private const string RelationshipsNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    private const string CommonXslUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl";

    // ---------------------------------------------------------------- decimal formats

    /// <summary>Decimal format "#" used for transparency values written in 1000ths of a percent.</summary>
    private static double decimalFormat70(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(70)) x.SetGlobalValue(70, x.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        return (double)x.GetGlobalValue(70);
    }

    /// <summary>Decimal format "#" used for the opacity of a style's graphic properties.</summary>
    private static double decimalFormat71(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(71)) x.SetGlobalValue(71, x.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        return (double)x.GetGlobalValue(71);
    }

    /// <summary>Decimal format "#" used for the transparency given in the content.</summary>
    private static double decimalFormat72(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(72)) x.SetGlobalValue(72, x.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        return (double)x.GetGlobalValue(72);
    }

    /// <summary>Decimal format "#" used for the transparency given in the content.</summary>
    private static double decimalFormat73(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(73)) x.SetGlobalValue(73, x.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        return (double)x.GetGlobalValue(73);
    }

    /// <summary>Decimal format "#" used for the alpha of a solid fill.</summary>
    private static double decimalFormat74(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(74)) x.SetGlobalValue(74, x.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
        return (double)x.GetGlobalValue(74);
    }

    // ---------------------------------------------------------------- shared lookups

    /// <summary>
    /// Finds the style:style named styleName in the automatic and common styles of fileName.
    /// An empty fileName searches content.xml first, then styles.xml. Returns null when none matches.
    /// </summary>
    private static XPathNavigator FindStyleByName(XmlQueryRuntime runtime, string fileName, string styleName) {
        if (string.IsNullOrEmpty(styleName)) {
            return null;
        }
        string[] files = string.IsNullOrEmpty(fileName) ? new[] { "content.xml", "styles.xml" } : new[] { fileName };
        foreach (string file in files) {
            XPathNavigator document = runtime.ExternalContext.GetDataSource(file, CommonXslUri);
            if (document == null) {
                continue;
            }
            ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), styles = default(ElementContentIterator);
            XPathNavigator nameNav = null;
            // content.xml has office:document-content, styles.xml office:document-styles.
            int rootName = string.Equals(file, "styles.xml") ? 43 : 139;
            roots.Create(document, runtime.GetAtomizedName(rootName), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                foreach (int sectionName in new[] { 39, 44 }) {
                    sections.Create(roots.Current, runtime.GetAtomizedName(sectionName), runtime.GetAtomizedName(1));
                    while (sections.MoveNext()) {
                        styles.Create(sections.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (styles.MoveNext()) {
                            nameNav = SyncToNavigator(nameNav, styles.Current);
                            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(nameNav.Value, styleName)) {
                                return styles.Current.Clone();
                            }
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the attribute (attrName, attrNs) of the first child (childName, childNs) of node that
    /// carries it, or null.
    /// </summary>
    private static string ReadChildAttribute(XmlQueryRuntime runtime, XPathNavigator node, int childName, int childNs, int attrName, int attrNs) {
        if (node == null) {
            return null;
        }
        ElementContentIterator children = default(ElementContentIterator);
        XPathNavigator attribute = null;
        children.Create(node, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(childNs));
        while (children.MoveNext()) {
            attribute = SyncToNavigator(attribute, children.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(attrName), runtime.GetAtomizedName(attrNs))) {
                return attribute.Value;
            }
        }
        return null;
    }

    /// <summary>Returns the attribute (attrName, attrNs) of node itself, or null.</summary>
    private static string ReadOwnAttribute(XmlQueryRuntime runtime, XPathNavigator node, int attrName, int attrNs) {
        if (node == null) {
            return null;
        }
        XPathNavigator attribute = SyncToNavigator(null, node);
        return attribute.MoveToAttribute(runtime.GetAtomizedName(attrName), runtime.GetAtomizedName(attrNs)) ? attribute.Value : null;
    }

    /// <summary>
    /// Converts an ODF length such as "2.5cm", "10mm", "1in", "12pt", "1pc" or "20px" to centimetres.
    /// A bare number counts as centimetres. NaN when the number cannot be read.
    /// </summary>
    private static double LengthInCm(string length) {
        if (length == null) {
            return double.NaN;
        }
        string value = length.Trim();
        int split = 0;
        while (split < value.Length && (char.IsDigit(value[split]) || value[split] == '.' || value[split] == '-' || value[split] == '+')) {
            split++;
        }
        double number = XsltConvert.ToDouble(value.Substring(0, split));
        switch (value.Substring(split).Trim().ToLowerInvariant()) {
            case "mm": return number / 10d;
            case "in": case "inch": return number * 2.54d;
            case "pt": return number * 2.54d / 72d;
            case "pc": return number * 2.54d / 6d;
            case "px": return number * 2.54d / 96d;
            default: return number;
        }
    }

    /// <summary>Centimetres to English Metric Units as XPath number text, "0" for NaN.</summary>
    private static string CmToEmuText(double cm) {
        return double.IsNaN(cm) ? "0" : XsltConvert.ToString(Math.Round(cm * 360000d));
    }

    /// <summary>The OOXML underline value for ODF underline style (170), type (169: single/double) and width (171).</summary>
    private static string UnderlineValue(string style, string type, string width) {
        if (string.IsNullOrEmpty(style) || string.Equals(style, "none")) {
            return string.IsNullOrEmpty(style) ? "" : "none";
        }
        bool isDouble = string.Equals(type, "double");
        bool isBold = string.Equals(width, "bold") || string.Equals(width, "thick");
        switch (style) {
            case "dotted": return isBold ? "dottedHeavy" : "dotted";
            case "dash": return isBold ? "dashHeavy" : "dash";
            case "long-dash": return isBold ? "dashLongHeavy" : "dashLong";
            case "dot-dash": return isBold ? "dotDashHeavy" : "dotDash";
            case "dot-dot-dash": return isBold ? "dotDotDashHeavy" : "dotDotDash";
            case "wave": return isDouble ? "wavyDbl" : (isBold ? "wavyHeavy" : "wavy");
            default: return isDouble ? "dbl" : (isBold ? "heavy" : "sng");
        }
    }

    private static string FirstValue(IList<XPathNavigator> items) {
        return (items == null || items.Count == 0) ? "" : items[0].Value;
    }

    private static string FirstItemValue(IList<XPathItem> items) {
        return (items == null || items.Count == 0) ? "" : items[0].Value;
    }

    /// <summary>Writes an element with no content and the given attribute pairs.</summary>
    private static void WriteEmptyDrawingElement(XmlQueryOutput output, string prefix, string localName, string ns, params string[] attributes) {
        output.WriteStartElement(prefix, localName, ns);
        for (int i = 0; i + 1 < attributes.Length; i += 2) {
            WriteLocalAttribute(output, attributes[i], attributes[i + 1]);
        }
        output.WriteEndElement();
    }

    /// <summary>Writes a:solidFill holding an a:srgbClr of the given hex colour ("#" optional).</summary>
    private static void WriteSolidColor(XmlQueryOutput output, string color) {
        output.WriteStartElement("a", "solidFill", DrawingMainNs);
        output.WriteStartElement("a", "srgbClr", DrawingMainNs);
        WriteLocalAttribute(output, "val", color.StartsWith("#") ? color.Substring(1) : color);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // ---------------------------------------------------------------- measures

    /// <summary>
    /// Writes the first length of lengthNodes converted to centimetres, as plain number text. unit
    /// names the target unit ("" or "cm" for centimetres, also "mm", "in" or "pt").
    /// </summary>
    private static void WriteLengthInUnit(XmlQueryRuntime x, string unit, IList<XPathNavigator> lengthNodes) {
        XmlQueryOutput output = x.Output;
        if (lengthNodes.Count == 0) {
            return;
        }
        double cm = LengthInCm(lengthNodes[0].Value);
        if (double.IsNaN(cm)) {
            return;
        }
        double value = cm;
        if (string.Equals(unit, "mm")) value = cm * 10d;
        else if (string.Equals(unit, "in")) value = cm / 2.54d;
        else if (string.Equals(unit, "pt")) value = cm * 72d / 2.54d;
        output.WriteString(XsltConvert.ToString(value));
    }

    /// <summary>
    /// Writes the length held in the fragment lengthRtf, given in unit ("cm", "mm", "in", "pt"), in
    /// English Metric Units. An empty or unreadable length writes "0".
    /// </summary>
    private static void WriteLengthInEmu(XmlQueryRuntime x, IList<XPathItem> unit, IList<XPathNavigator> lengthRtf) {
        XmlQueryOutput output = x.Output;
        string length = FirstValue(lengthRtf);
        string unitName = FirstItemValue(unit);
        double number = XsltConvert.ToDouble(length.Trim());
        double cm = double.IsNaN(number) ? LengthInCm(length) : (string.Equals(unitName, "mm") ? number / 10d : string.Equals(unitName, "in") ? number * 2.54d : string.Equals(unitName, "pt") ? number * 2.54d / 72d : number);
        output.WriteString(CmToEmuText(cm));
    }

    /// <summary>
    /// Writes the first font size of sizes in points, as a number without unit. A size in another
    /// unit is converted; with round "true" it is rounded to whole points. Percentages give nothing.
    /// </summary>
    private static void WriteFontSizeInPoints(XmlQueryRuntime x, IList<XPathNavigator> sizes, XPathNavigator round) {
        XmlQueryOutput output = x.Output;
        if (sizes.Count == 0 || sizes[0].Value.EndsWith("%")) {
            return;
        }
        double points = LengthInCm(sizes[0].Value) * 72d / 2.54d;
        if (double.IsNaN(points)) {
            return;
        }
        // Points given in points come back exactly; rounding only removes conversion noise.
        points = string.Equals(round.Value, "true") ? Math.Round(points) : Math.Round(points, 2);
        output.WriteString(XsltConvert.ToString(points));
    }

    /// <summary>
    /// Writes a font size in hundredths of a point, as sz expects. A value without unit is taken to
    /// be in unit ("pt").
    /// </summary>
    private static void WriteFontSizeInHundredths(XmlQueryRuntime x, string unit, IList<XPathItem> size) {
        XmlQueryOutput output = x.Output;
        string value = FirstItemValue(size).Trim();
        if (value.Length == 0) {
            return;
        }
        double number = XsltConvert.ToDouble(value);
        double points;
        if (!double.IsNaN(number)) {
            points = string.Equals(unit, "pt") || unit.Length == 0 ? number : LengthInCm(value + unit) * 72d / 2.54d;
        } else {
            points = LengthInCm(value) * 72d / 2.54d;
        }
        if (double.IsNaN(points)) {
            return;
        }
        output.WriteString(XsltConvert.ToString(Math.Round(points * 100d)));
    }

    /// <summary>Writes the unit letters that follow the number in a measure, such as "cm".</summary>
    private static void WriteMeasureUnit(XmlQueryRuntime x, IList<XPathNavigator> measures) {
        XmlQueryOutput output = x.Output;
        string value = FirstValue(measures).Trim();
        int split = 0;
        while (split < value.Length && (char.IsDigit(value[split]) || value[split] == '.' || value[split] == '-' || value[split] == '+')) {
            split++;
        }
        output.WriteString(value.Substring(split));
    }

    /// <summary>
    /// Writes the w and len attributes of a line end from the marker width in centimetres: up to
    /// 0.2 cm is small, up to 0.4 cm medium, anything wider large.
    /// </summary>
    private static void WriteLineEndSize(XmlQueryRuntime x, string width) {
        XmlQueryOutput output = x.Output;
        double cm = XsltConvert.ToDouble(width);
        if (double.IsNaN(cm)) {
            return;
        }
        string size = cm <= 0.2d ? "sm" : (cm <= 0.4d ? "med" : "lg");
        WriteLocalAttribute(output, "w", size);
        WriteLocalAttribute(output, "len", size);
    }

    // ---------------------------------------------------------------- lines

    /// <summary>Writes the fill of a line (solid, none or gradient) from the stroke of y or its parent style.</summary>
    private static void WriteLineFill(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> parentStyle, string graphicStyle, string shapeType) {
        WriteShapeFill(x, y, parentStyle, graphicStyle, shapeType);
    }

    /// <summary>
    /// Writes one table-cell border line: its width attribute and its fill, from fo:border of the
    /// cell style named parentStyle (or the cell's own style). "none" or no border gives a:noFill.
    /// </summary>
    private static void WriteCellBorderLine(XmlQueryRuntime x, XPathNavigator y, XPathNavigator parentStyle) {
        XmlQueryOutput output = x.Output;
        string styleName = parentStyle == null ? "" : parentStyle.Value;
        if (styleName.Length == 0) {
            styleName = ReadOwnAttribute(x, y, 27, 46) ?? "";
        }
        XPathNavigator style = FindStyleByName(x, "", styleName);
        string border = ReadChildAttribute(x, style, 349, 6, 348, 71) ?? ReadChildAttribute(x, style, 37, 6, 348, 71);
        string[] parts = border == null ? new string[0] : border.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0 || Array.IndexOf(parts, "none") >= 0 || Array.IndexOf(parts, "hidden") >= 0) {
            WriteEmptyDrawingElement(output, "a", "noFill", DrawingMainNs);
            return;
        }
        string color = null;
        foreach (string part in parts) {
            if (part.StartsWith("#")) {
                color = part;
            } else if (char.IsDigit(part[0]) || part[0] == '.') {
                WriteLocalAttribute(output, "w", CmToEmuText(LengthInCm(part)));
            }
        }
        WriteSolidColor(output, color ?? "000000");
    }

    /// <summary>
    /// Writes the preset dash name for the draw:stroke-dash named by dashes, from its dot and dash
    /// lengths compared with the dot, dash and long-dash limits. Unknown dashes give "dash".
    /// </summary>
    private static void WriteDashPreset(XmlQueryRuntime x, IList<XPathNavigator> dashes) {
        XmlQueryOutput output = x.Output;
        string dashName = FirstValue(dashes);
        XPathNavigator dashStyle = null;
        XPathNavigator styles = x.ExternalContext.GetDataSource("styles.xml", CommonXslUri);
        if (styles != null && dashName.Length != 0) {
            ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator);
            roots.Create(styles, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (dashStyle == null && roots.MoveNext()) {
                sections.Create(roots.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                while (dashStyle == null && sections.MoveNext()) {
                    items.Create(sections.Current, x.GetAtomizedName(314), x.GetAtomizedName(9));
                    while (items.MoveNext()) {
                        if (string.Equals(ReadOwnAttribute(x, items.Current, 40, 9), dashName)) {
                            dashStyle = items.Current.Clone();
                            break;
                        }
                    }
                }
            }
        }
        if (dashStyle == null) {
            output.WriteString("dash");
            return;
        }
        double dots1 = XsltConvert.ToDouble(ReadOwnAttribute(x, dashStyle, 315, 9) ?? "0");
        double dots2 = XsltConvert.ToDouble(ReadOwnAttribute(x, dashStyle, 317, 9) ?? "0");
        double length1 = LengthInCm(ReadOwnAttribute(x, dashStyle, 316, 9) ?? "0");
        double length2 = LengthInCm(ReadOwnAttribute(x, dashStyle, 318, 9) ?? "0");
        double dotLimit = XsltConvert.ToDouble(dot(x).Value), dashLimit = XsltConvert.ToDouble(dash(x).Value), longDashLimit = XsltConvert.ToDouble(longDash(x).Value);
        Func<double, string> kind = length => (double.IsNaN(length) || length <= dotLimit) ? "dot" : (length <= dashLimit ? "dash" : (length <= longDashLimit ? "dash" : "long"));
        string first = dots1 > 0 ? kind(length1) : "";
        string second = dots2 > 0 ? kind(length2) : "";
        string preset;
        if (second.Length == 0 || string.Equals(first, second)) {
            preset = string.Equals(first, "dot") ? "sysDot" : (string.Equals(first, "long") ? "lgDash" : (length1 <= dashLimit && length1 > dotLimit ? "sysDash" : "dash"));
        } else if (dots2 >= 2 || dots1 >= 2) {
            preset = "lgDashDotDot";
        } else {
            preset = (string.Equals(first, "long") || string.Equals(second, "long")) ? "lgDashDot" : "dashDot";
        }
        output.WriteString(preset);
    }

    /// <summary>
    /// Writes the line join of a line from its draw:stroke-linejoin (the attribute WriteLineDashJoinAndHeadEnd passes in
    /// markers): a:round, a:bevel or a:miter; "middle", "none" or no value write nothing. It
    /// stands between the dash preset and the head end, as the a:ln content order requires.
    /// </summary>
    private static void WriteLineJoin(XmlQueryRuntime x, IList<XPathNavigator> markers) {
        string join = markers.Count == 0 ? "" : markers[0].Value;
        if (string.Equals(join, "round") || string.Equals(join, "bevel") || string.Equals(join, "miter")) {
            x.Output.WriteStartElement("a", join, DrawingMainNs);
            x.Output.WriteEndElement();
        }
    }

    // ---------------------------------------------------------------- text bodies

    /// <summary>
    /// Writes a:bodyPr for the text of context: vertical text for tb-WriteHandoutPlaceholderParagraph with its anchor from WriteShapeStyleTextAnchor, insets
    /// from the padding, wrapping, the anchor from the text area alignment, and shape auto-fit
    /// when the shape grows with its text. Values missing from the style named in styleNames (in
    /// fileName) are taken from its parent style through WriteParentGraphicProperty.
    /// </summary>
    private static void WriteShapeTextBodyProperties(XmlQueryRuntime runtime, XPathNavigator context, string fileName, IList<XPathNavigator> styleNames, string customShape) {
        XmlQueryOutput output = runtime.Output;
        string file = string.IsNullOrEmpty(fileName) ? "content.xml" : fileName;
        XPathNavigator style = FindStyleByName(runtime, fileName, FirstValue(styleNames)) ?? FindStyleByName(runtime, "", FirstValue(styleNames));
        output.WriteStartElement("a", "bodyPr", DrawingMainNs);
        bool vertical = string.Equals(ReadChildAttribute(runtime, style, 53, 6, 78, 6) ?? ReadChildAttribute(runtime, style, 37, 6, 78, 6), "tb-rl");
        WriteLocalAttribute(output, "vert", vertical ? "eaVert" : "horz");
        WriteTextInsets(runtime, output, style);
        string wrap = ReadGraphicProperty(runtime, style, 79, 71, "wrap-option");
        if (wrap != null) {
            WriteLocalAttribute(output, "wrap", string.Equals(wrap, "no-wrap") ? "none" : "square");
        }
        if (vertical) {
            WriteShapeStyleTextAnchor(runtime, customShape, styleNames, file);
        } else {
            WriteTextAnchor(runtime, output, style);
        }
        if (string.Equals(ReadGraphicProperty(runtime, style, 80, 9, "auto-grow-height"), "true")) {
            WriteEmptyDrawingElement(output, "a", "spAutoFit", DrawingMainNs);
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// A graphic property of style, or, when the style lacks it, the value WriteParentGraphicProperty reports for its
    /// parent style in styles.xml. Null when neither has it.
    /// </summary>
    private static string ReadGraphicProperty(XmlQueryRuntime runtime, XPathNavigator style, int attrName, int attrNs, string propertyName) {
        string value = ReadChildAttribute(runtime, style, 37, 6, attrName, attrNs);
        string parentName = ReadOwnAttribute(runtime, style, 41, 6);
        if (value != null || string.IsNullOrEmpty(parentName)) {
            return value;
        }
        XmlQueryOutput output;
        runtime.StartRtfConstruction(CommonXslUri, out output);
        WriteParentGraphicProperty(runtime, runtime.TextRtfConstruction(parentName, CommonXslUri), propertyName);
        string parentValue = runtime.EndRtfConstruction(out output).Value;
        return parentValue.Length == 0 ? null : parentValue;
    }

    private static void WriteTextInsets(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator style) {
        string padding = ReadChildAttribute(runtime, style, 37, 6, 350, 71);
        string[] names = { "lIns", "tIns", "rIns", "bIns" };
        string[] properties = { "padding-left", "padding-top", "padding-right", "padding-bottom" };
        int[] sides = { 90, 91, 92, 93 };
        for (int i = 0; i < names.Length; i++) {
            string side = ReadChildAttribute(runtime, style, 37, 6, sides[i], 71) ?? padding ?? ReadGraphicProperty(runtime, style, sides[i], 71, properties[i]);
            if (side != null) {
                WriteLocalAttribute(output, names[i], CmToEmuText(LengthInCm(side)));
            }
        }
    }

    private static void WriteTextAnchor(XmlQueryRuntime runtime, XmlQueryOutput output, XPathNavigator style) {
        string align = ReadChildAttribute(runtime, style, 37, 6, 197, 9);
        if (align != null) {
            WriteLocalAttribute(output, "anchor", string.Equals(align, "middle") ? "ctr" : (string.Equals(align, "bottom") ? "b" : "t"));
        }
    }

    /// <summary>
    /// Writes a:bodyPr for a notes or placeholder text frame from the graphic style named in
    /// styleNames (or the frame's own presentation style).
    /// </summary>
    private static void WritePlaceholderBodyProperties(XmlQueryRuntime runtime, XPathNavigator current, string fileName, IList<XPathNavigator> styleNames) {
        XmlQueryOutput output = runtime.Output;
        string styleName = FirstValue(styleNames);
        if (styleName.Length == 0) {
            styleName = ReadOwnAttribute(runtime, current, 27, 26) ?? ReadOwnAttribute(runtime, current, 27, 9) ?? "";
        }
        XPathNavigator style = FindStyleByName(runtime, fileName.Length == 0 ? "styles.xml" : fileName, styleName) ?? FindStyleByName(runtime, "", styleName);
        output.WriteStartElement("a", "bodyPr", DrawingMainNs);
        WriteLocalAttribute(output, "vert", "horz");
        WriteTextInsets(runtime, output, style);
        WriteTextAnchor(runtime, output, style);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the children of the fill colour of a shape's style reference: an a:alpha from the
    /// opacity of the graphic style named by styleNameFragment.
    /// </summary>
    private static void WriteStyleOpacityAlpha(XmlQueryRuntime runtime, string fileName, XPathNavigator styleNameFragment) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator style = FindStyleByName(runtime, fileName, styleNameFragment.Value);
        string opacity = ReadChildAttribute(runtime, style, 37, 6, 59, 9);
        if (opacity == null) {
            return;
        }
        double percent = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(opacity, "%"));
        if (!double.IsNaN(percent)) {
            output.WriteStartElement("a", "alpha", DrawingMainNs);
            WriteLocalAttribute(output, "val", XsltConvert.ToString(Math.Round(percent * 1000d)));
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the text content of a shape or table cell: every text:p
    /// or text:h below child becomes one a:p whose runs WriteShapeTextRunsAndFields writes; text:list children are walked
    /// one level deeper per nested list. A child holding no paragraph gives one empty a:p.
    /// </summary>
    private static void WriteTextParagraphsOrEmpty(XmlQueryRuntime runtime, XPathNavigator child, string fileName, string qualifiedName, IList<XPathItem> shapeCount, IList<XPathNavigator> styleNames, string level, string grpFlag, string UniqueId, IList<XPathItem> graphicStyles) {
        XmlQueryOutput output = runtime.Output;
        ShapeTextContext text = new ShapeTextContext(runtime, fileName, qualifiedName, shapeCount, styleNames, grpFlag, UniqueId);
        if (WriteTextParagraphs(runtime, child, 0, text) == 0) {
            output.WriteStartElement("a", "p", DrawingMainNs);
            output.WriteEndElement();
        }
    }

    /// <summary>The values a shape hands to WriteShapeTextRunsAndFields for each of its paragraphs.</summary>
    private sealed class ShapeTextContext {
        internal readonly string FileName, ShapeType, GrpFlag, UniqueId;
        internal readonly IList<XPathItem> ShapeCount, MasterPageName;
        internal readonly IList<XPathNavigator> GraphicStyles;
        internal readonly XPathNavigator DefaultFontSize, PresentationClass, ShapeId, FinalFileName;

        internal ShapeTextContext(XmlQueryRuntime runtime, string fileName, string shapeType, IList<XPathItem> shapeCount, IList<XPathNavigator> graphicStyles, string grpFlag, string uniqueId) {
            FileName = string.IsNullOrEmpty(fileName) ? "content.xml" : fileName;
            ShapeType = shapeType ?? "";
            GrpFlag = grpFlag ?? "";
            UniqueId = uniqueId ?? "";
            ShapeCount = shapeCount ?? XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            MasterPageName = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            GraphicStyles = graphicStyles ?? XmlQueryNodeSequence.CreateOrReuse(null);
            DefaultFontSize = runtime.TextRtfConstruction("", CommonXslUri);
            PresentationClass = runtime.TextRtfConstruction("", CommonXslUri);
            ShapeId = runtime.TextRtfConstruction(string.Concat("sp", FirstItemValue(ShapeCount), UniqueId), CommonXslUri);
            FinalFileName = runtime.TextRtfConstruction(FileName, CommonXslUri);
        }
    }

    /// <summary>
    /// Writes one a:p per paragraph below container (lists are followed, one level deeper each),
    /// and returns how many were written.
    /// </summary>
    private static int WriteTextParagraphs(XmlQueryRuntime runtime, XPathNavigator container, int level, ShapeTextContext text) {
        XmlQueryOutput output = runtime.Output;
        int written = 0;
        ContentIterator children = default(ContentIterator);
        children.Create(container);
        while (children.MoveNext()) {
            XPathNavigator node = children.Current;
            if (node.NodeType != XPathNodeType.Element) {
                continue;
            }
            string name = GetQualifiedName(node);
            if (string.Equals(name, "text:p") || string.Equals(name, "text:h")) {
                WriteTextParagraph(runtime, node, level, text, null);
                written++;
            } else if (string.Equals(name, "text:list")) {
                ElementContentIterator items = default(ElementContentIterator);
                items.Create(node, runtime.GetAtomizedName(87), runtime.GetAtomizedName(17));
                while (items.MoveNext()) {
                    written += WriteTextParagraphs(runtime, items.Current, string.Equals(GetQualifiedName(container), "text:list-item") ? level + 1 : level, text);
                }
            } else if (string.Equals(name, "draw:text-box")) {
                written += WriteTextParagraphs(runtime, node, level, text);
            }
        }
        return written;
    }

    /// <summary>
    /// Writes the a:p for one text:p: its properties from the paragraph style (and the bullet
    /// elements of bullet, when given), then its runs with the link of za: through WriteShapeTextRunsAndFields for the text
    /// of a shape, through WriteListItemRuns for a list item's paragraph (bullet given).
    /// </summary>
    private static void WriteTextParagraph(XmlQueryRuntime runtime, XPathNavigator paragraph, int level, ShapeTextContext text, IList<XPathItem> bullet) {
        XmlQueryOutput output = runtime.Output;
        // WriteTextRunHyperlinkClick builds the a:hlinkClick that WriteShapeTextRunsAndFields copies into the runs holding a link: one link per
        // paragraph, named after the paragraph (its relationship is written by WriteSlideContentRelationships through WriteNestedLinkRelationshipTarget).
        runtime.StartRtfConstruction(CommonXslUri, out output);
        WriteTextRunHyperlinkClick(runtime, paragraph, 1d, text.DefaultFontSize, text.PresentationClass, runtime.TextRtfConstruction(runtime.GenerateId(paragraph), CommonXslUri), text.FinalFileName, text.MasterPageName, text.UniqueId, text.GrpFlag, text.ShapeType, text.GraphicStyles, text.ShapeCount, text.ShapeType, text.FileName);
        XPathNavigator hyperlinkClick = runtime.EndRtfConstruction(out output);
        output.WriteStartElement("a", "p", DrawingMainNs);
        output.WriteStartElement("a", "pPr", DrawingMainNs);
        if (level > 0) {
            WriteLocalAttribute(output, "lvl", XsltConvert.ToString((double)Math.Min(level, 8)));
        }
        XmlQueryNodeSequence paragraphStyles = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator styleName = SyncToNavigator(null, paragraph);
        if (styleName.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
            paragraphStyles.AddClone(styleName);
        }
        WriteParagraphStyleProperties(runtime, paragraphStyles);
        if (bullet != null) {
            // The bullet fragment (ih's a:buFont, a:buChar or a:buAutoNum) is copied into pPr
            // whole: a result tree fragment can only be copied, not walked.
            foreach (XPathItem item in bullet) {
                if (item.IsNode) {
                    output.XsltCopyOf((XPathNavigator)item);
                }
            }
        }
        output.WriteEndElement();
        if (bullet == null) {
            WriteShapeTextRunsAndFields(runtime, paragraph, hyperlinkClick, text.DefaultFontSize, text.PresentationClass, text.ShapeId, text.FinalFileName, text.MasterPageName, text.UniqueId, text.GrpFlag, text.ShapeType, text.GraphicStyles, text.ShapeCount, text.ShapeType, text.FileName);
        } else {
            WriteListItemRuns(runtime, paragraph, XmlQueryNodeSequence.CreateOrReuse(null, hyperlinkClick), runtime.TextRtfConstruction(XsltConvert.ToString((double)level), CommonXslUri), text);
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the runs of a list item's paragraph: each child, and each child of its spans, through
    /// WriteListItemNodeRun, which gives a link its a:hlinkClick from links; each line break becomes the a:br of WriteLineBreak.
    /// </summary>
    private static void WriteListItemRuns(XmlQueryRuntime runtime, XPathNavigator paragraph, IList<XPathItem> links, XPathNavigator lvl, ShapeTextContext text) {
        ContentIterator children = default(ContentIterator), spanChildren = default(ContentIterator);
        children.Create(paragraph);
        while (children.MoveNext()) {
            if (string.Equals(GetQualifiedName(children.Current), "text:span")) {
                spanChildren.Create(children.Current);
                while (spanChildren.MoveNext()) {
                    if (string.Equals(GetQualifiedName(spanChildren.Current), "text:line-break")) {
                        WriteLineBreak(runtime, spanChildren.Current, XmlQueryNodeSequence.CreateOrReuse(null), text.FileName);
                    } else {
                        WriteListItemNodeRun(runtime, spanChildren.Current, "", text.FileName, text.MasterPageName, links, lvl, text.PresentationClass);
                    }
                }
            } else if (string.Equals(GetQualifiedName(children.Current), "text:line-break")) {
                WriteLineBreak(runtime, children.Current, XmlQueryNodeSequence.CreateOrReuse(null), text.FileName);
            } else {
                WriteListItemNodeRun(runtime, children.Current, "", text.FileName, text.MasterPageName, links, lvl, text.PresentationClass);
            }
        }
    }

    /// <summary>
    /// Writes the run properties of the text style style into the a:rPr (or a:defRPr) the caller
    /// has open: the attributes sz, b, i, u (fo), kern and baseline (WriteBaselineFromTextPosition) here, then WriteRunStrikeColorShadowFont for strike,
    /// spacing, fill, shadow, font and underline fill. textStyleName is the style's name as text.
    /// </summary>
    private static void WriteRunPropertiesFromStyle(XmlQueryRuntime runtime, XPathNavigator style) {
        XmlQueryOutput output = runtime.Output;
        if (style == null) {
            return;
        }
        string size = ReadChildAttribute(runtime, style, 84, 6, 85, 71);
        if (size != null && !size.EndsWith("%")) {
            XmlQueryItemSequence sizeItem = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(size, 1, runtime));
            output.WriteStartAttributeLocalName("sz");
            WriteFontSizeInHundredths(runtime, "pt", sizeItem);
            output.WriteEndAttribute();
        }
        string weight = ReadChildAttribute(runtime, style, 84, 6, 160, 71);
        if (weight != null) {
            WriteLocalAttribute(output, "b", string.Equals(weight, "bold") || XsltConvert.ToDouble(weight) >= 600d ? "1" : "0");
        }
        string fontStyle = ReadChildAttribute(runtime, style, 84, 6, 161, 71);
        if (fontStyle != null) {
            WriteLocalAttribute(output, "i", string.Equals(fontStyle, "italic") || string.Equals(fontStyle, "oblique") ? "1" : "0");
        }
        WriteUnderlineAttribute(runtime, style);
        string kerning = ReadChildAttribute(runtime, style, 84, 6, 162, 6);
        if (kerning != null) {
            WriteLocalAttribute(output, "kern", string.Equals(kerning, "true") ? "1200" : "0");
        }
        WriteBaselineFromTextPosition(runtime, style);
        XPathNavigator fontSize = runtime.TextRtfConstruction(size ?? "", CommonXslUri);
        XPathNavigator textStyleName = runtime.TextRtfConstruction(ReadOwnAttribute(runtime, style, 40, 6) ?? "", CommonXslUri);
        WriteRunStrikeColorShadowFont(runtime, style, fontSize, "", "", "", textStyleName);
    }

    /// <summary>
    /// Writes the text of a paragraph child: a text node as it stands, text:s as its count of
    /// spaces, text:tab as a tab, and any other element as the text of its children.
    /// </summary>
    private static void WriteParagraphChildText(XmlQueryRuntime x, XPathNavigator node) {
        XmlQueryOutput output = x.Output;
        if (node.NodeType != XPathNodeType.Element) {
            output.WriteString(node.Value);
            return;
        }
        string name = GetQualifiedName(node);
        if (string.Equals(name, "text:s")) {
            double count = XsltConvert.ToDouble(ReadOwnAttribute(x, node, 343, 17) ?? "1");
            output.WriteString(new string(' ', double.IsNaN(count) || count < 1 ? 1 : (int)count));
            return;
        }
        if (string.Equals(name, "text:tab")) {
            output.WriteString("\t");
            return;
        }
        if (string.Equals(name, "text:line-break")) {
            return;
        }
        ContentIterator children = default(ContentIterator);
        children.Create(node);
        while (children.MoveNext()) {
            WriteParagraphChildText(x, children.Current);
        }
    }

    /// <summary>
    /// Writes a:br for a text:line-break, with run properties from the style named in breakStyles.
    /// </summary>
    private static void WriteLineBreak(XmlQueryRuntime x, XPathNavigator node, IList<XPathNavigator> breakStyles, string fileName) {
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "br", DrawingMainNs);
        output.WriteStartElement("a", "rPr", DrawingMainNs);
        WriteLocalAttribute(output, "lang", "en-US");
        WriteLocalAttribute(output, "dirty", "0");
        string styleName = FirstValue(breakStyles);
        if (styleName.Length != 0) {
            WriteRunPropertiesFromStyle(x, FindStyleByName(x, fileName, styleName));
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Converts one text:list-item: its paragraphs become a:p at level lvl, with runs from WriteListItemNodeRun, and
    /// its nested lists go through WriteListItemsWithBullets one level deeper. The elements of the bullet fragment, when
    /// given, are copied into each paragraph's pPr.
    /// </summary>
    private static void WriteListItemParagraphs(XmlQueryRuntime runtime, XPathNavigator listItem, XPathNavigator prClsName, XPathNavigator lvl, IList<XPathItem> bullet, IList<XPathItem> masterPageName, string fileName, string flag) {
        double levelNumber = XsltConvert.ToDouble(lvl.Value);
        int level = double.IsNaN(levelNumber) ? 0 : (int)levelNumber;
        ShapeTextContext text = new ShapeTextContext(runtime, fileName, "", null, null, "", "");
        ContentIterator children = default(ContentIterator);
        children.Create(listItem);
        while (children.MoveNext()) {
            XPathNavigator node = children.Current;
            string name = node.NodeType == XPathNodeType.Element ? GetQualifiedName(node) : "";
            if (string.Equals(name, "text:p") || string.Equals(name, "text:h")) {
                WriteTextParagraph(runtime, node, level, text, bullet);
            } else if (string.Equals(name, "text:list")) {
                // A nested list: its items through WriteListItemsWithBullets one level deeper, each with its own bullet.
                XPathNavigator empty = runtime.TextRtfConstruction("", CommonXslUri);
                IList<XPathNavigator> masterPages = XmlILStorageConverter.ItemsToNavigators(masterPageName);
                WriteListItemsWithBullets(runtime, node, empty, empty, runtime.TextRtfConstruction(XsltConvert.ToString((double)(level + 1)), CommonXslUri), 1d, prClsName, empty, empty, empty, empty, masterPages, empty, "", masterPages);
            }
        }
    }

    /// <summary>Writes the lang attribute of a run from the language and country of the style styleName.</summary>
    private static void WriteRunLanguage(XmlQueryRuntime x, XPathNavigator styleName, string fileName, string language, string country) {
        XmlQueryOutput output = x.Output;
        XPathNavigator style = FindStyleByName(x, fileName, styleName.Value);
        string lang = ReadChildAttribute(x, style, 84, 6, 339, 71) ?? language;
        string ctry = ReadChildAttribute(x, style, 84, 6, 340, 71) ?? country;
        WriteLocalAttribute(output, "lang", string.IsNullOrEmpty(lang) || string.Equals(lang, "none") ? "en-US" : (string.IsNullOrEmpty(ctry) || string.Equals(ctry, "none") ? lang : string.Concat(lang, "-", ctry)));
    }

    // ---------------------------------------------------------------- paragraph properties

    /// <summary>Writes marL from the left margin of the paragraph properties of style.</summary>
    private static void WriteLeftMargin(XmlQueryRuntime x, XPathNavigator style) {
        string margin = ReadChildAttribute(x, style, 53, 6, 149, 71);
        if (margin != null) {
            WriteLocalAttribute(x.Output, "marL", CmToEmuText(LengthInCm(margin)));
        }
    }

    /// <summary>Writes a:lnSpc from the line height of style: a percentage as spcPct, a length as spcPts.</summary>
    private static void WriteLineSpacing(XmlQueryRuntime x, XPathNavigator style) {
        string height = ReadChildAttribute(x, style, 53, 6, 302, 71);
        if (height == null || string.Equals(height, "normal")) {
            return;
        }
        WriteSpacing(x.Output, "lnSpc", height);
    }

    /// <summary>Writes a:spcBef from the top margin of the paragraph properties of style.</summary>
    private static void WriteSpaceBefore(XmlQueryRuntime x, XPathNavigator style) {
        string margin = ReadChildAttribute(x, style, 53, 6, 300, 71);
        if (margin != null) {
            WriteSpacing(x.Output, "spcBef", margin);
        }
    }

    /// <summary>Writes a:spcAft from the bottom margin of the paragraph properties of style.</summary>
    private static void WriteSpaceAfter(XmlQueryRuntime x, XPathNavigator style) {
        string margin = ReadChildAttribute(x, style, 53, 6, 301, 71);
        if (margin != null) {
            WriteSpacing(x.Output, "spcAft", margin);
        }
    }

    private static void WriteSpacing(XmlQueryOutput output, string elementName, string value) {
        output.WriteStartElement("a", elementName, DrawingMainNs);
        if (value.EndsWith("%")) {
            output.WriteStartElement("a", "spcPct", DrawingMainNs);
            WriteLocalAttribute(output, "val", XsltConvert.ToString(Math.Round(XsltConvert.ToDouble(value.TrimEnd('%')) * 1000d)));
        } else {
            output.WriteStartElement("a", "spcPts", DrawingMainNs);
            double points = LengthInCm(value) * 72d / 2.54d;
            WriteLocalAttribute(output, "val", double.IsNaN(points) ? "0" : XsltConvert.ToString(Math.Round(points * 100d)));
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Writes a:tabLst from the tab stops of the paragraph properties of style.</summary>
    private static void WriteTabStops(XmlQueryRuntime x, XPathNavigator style) {
        XmlQueryOutput output = x.Output;
        if (style == null) {
            return;
        }
        ElementContentIterator properties = default(ElementContentIterator), stopLists = default(ElementContentIterator), stops = default(ElementContentIterator);
        bool opened = false;
        properties.Create(style, x.GetAtomizedName(53), x.GetAtomizedName(6));
        while (properties.MoveNext()) {
            stopLists.Create(properties.Current, x.GetAtomizedName(303), x.GetAtomizedName(6));
            while (stopLists.MoveNext()) {
                stops.Create(stopLists.Current, x.GetAtomizedName(304), x.GetAtomizedName(6));
                while (stops.MoveNext()) {
                    if (!opened) {
                        output.WriteStartElement("a", "tabLst", DrawingMainNs);
                        opened = true;
                    }
                    string type = ReadOwnAttribute(x, stops.Current, 306, 6) ?? "left";
                    output.WriteStartElement("a", "tab", DrawingMainNs);
                    WriteLocalAttribute(output, "pos", CmToEmuText(LengthInCm(ReadOwnAttribute(x, stops.Current, 305, 6) ?? "0")));
                    WriteLocalAttribute(output, "algn", string.Equals(type, "right") ? "r" : string.Equals(type, "center") ? "ctr" : string.Equals(type, "char") ? "dec" : "l");
                    output.WriteEndElement();
                }
            }
        }
        if (opened) {
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Fills the a:pPr the caller has open from the paragraph styles named in paragraphStyles:
    /// algn, marL and indent, then spacing and tab stops.
    /// </summary>
    private static void WriteParagraphStyleProperties(XmlQueryRuntime x, IList<XPathNavigator> paragraphStyles) {
        XmlQueryOutput output = x.Output;
        XPathNavigator style = FindStyleByName(x, "", FirstValue(paragraphStyles));
        if (style == null) {
            return;
        }
        string align = ReadChildAttribute(x, style, 53, 6, 168, 71);
        if (align != null) {
            WriteLocalAttribute(output, "algn", string.Equals(align, "center") ? "ctr" : (string.Equals(align, "end") || string.Equals(align, "right")) ? "r" : string.Equals(align, "justify") ? "just" : "l");
        }
        WriteLeftMargin(x, style);
        string indent = ReadChildAttribute(x, style, 53, 6, 167, 71);
        if (indent != null) {
            WriteLocalAttribute(output, "indent", CmToEmuText(LengthInCm(indent)));
        }
        WriteLineSpacing(x, style);
        WriteSpaceBefore(x, style);
        WriteSpaceAfter(x, style);
        WriteTabStops(x, style);
    }

    /// <summary>
    /// Writes the bullet of a list level: the list style named listId (in content.xml or
    /// styles.xml) is handed to WriteAutoNumberBullet for numbered levels; a bullet level writes a:buChar.
    /// </summary>
    private static void WriteListLevelBullet(XmlQueryRuntime x, IList<XPathItem> listId, double level, IList<XPathItem> masterPageName) {
        XmlQueryOutput output = x.Output;
        string listName = FirstItemValue(listId);
        foreach (string file in new[] { "content.xml", "styles.xml" }) {
            XPathNavigator document = x.ExternalContext.GetDataSource(file, CommonXslUri);
            if (document == null) {
                continue;
            }
            DescendantIterator lists = default(DescendantIterator);
            lists.Create(document, x.GetNameFilter(50), false);
            while (lists.MoveNext()) {
                if (!string.Equals(ReadOwnAttribute(x, lists.Current, 40, 6), listName)) {
                    continue;
                }
                WriteAutoNumberBullet(x, lists.Current, listId, level, masterPageName);
                ElementContentIterator bullets = default(ElementContentIterator);
                bullets.Create(lists.Current, x.GetAtomizedName(333), x.GetAtomizedName(17));
                while (bullets.MoveNext()) {
                    if (XsltConvert.ToDouble(ReadOwnAttribute(x, bullets.Current, 134, 17) ?? "") == level) {
                        output.WriteStartElement("a", "buChar", DrawingMainNs);
                        WriteLocalAttribute(output, "char", ReadOwnAttribute(x, bullets.Current, 334, 17) ?? "•");
                        output.WriteEndElement();
                    }
                }
                return;
            }
        }
    }

    /// <summary>
    /// Writes the buAutoNum scheme for a number format with its prefix and suffix: "1" arabic,
    /// "I"/"i" roman, "A"/"a" alphabetic, followed by ParenBoth, ParenR, Period or Plain.
    /// </summary>
    private static void WriteAutoNumberScheme(XmlQueryRuntime runtime, XPathNavigator numFormat, IList<XPathNavigator> prefixes, IList<XPathNavigator> suffixes) {
        XmlQueryOutput output = runtime.Output;
        string format = numFormat.Value;
        string scheme = string.Equals(format, "I") ? "romanUc" : string.Equals(format, "i") ? "romanLc" : string.Equals(format, "A") ? "alphaUc" : string.Equals(format, "a") ? "alphaLc" : "arabic";
        string affixes = string.Concat(FirstValue(prefixes), "|", FirstValue(suffixes));
        string ending;
        if (affixes.Contains("(") && affixes.Contains(")")) {
            ending = "ParenBoth";
        } else if (affixes.Contains(")")) {
            ending = "ParenR";
        } else if (affixes.Contains(".")) {
            ending = "Period";
        } else {
            // Only arabic numbers have a plain scheme; letters and roman numerals take a period.
            ending = string.Equals(scheme, "arabic") ? "Plain" : "Period";
        }
        output.WriteString(scheme + ending);
    }

    // ---------------------------------------------------------------- run properties

    /// <summary>Writes spc (character spacing in hundredths of a point) from the letter spacing of style.</summary>
    private static void WriteCharacterSpacing(XmlQueryRuntime x, XPathNavigator style) {
        string spacing = ReadChildAttribute(x, style, 84, 6, 307, 71);
        if (spacing == null || string.Equals(spacing, "normal")) {
            return;
        }
        double points = LengthInCm(spacing) * 72d / 2.54d;
        if (!double.IsNaN(points)) {
            WriteLocalAttribute(x.Output, "spc", XsltConvert.ToString(Math.Round(points * 100d)));
        }
    }

    /// <summary>
    /// Writes the run properties of a text span from its text style (first of TextStyleID), looked
    /// up in fileName (content.xml first and then styles.xml when fileName is empty).
    /// </summary>
    private static void WriteSpanRunProperties(XmlQueryRuntime runtime, IList<XPathNavigator> TextStyleID, IList<XPathNavigator> prClassName, string flagPresentationClass, IList<XPathItem> lvl, IList<XPathItem> prClassName2, IList<XPathItem> masterPageName, string fileName) {
        XPathNavigator style = FindStyleByName(runtime, fileName, FirstValue(TextStyleID));
        if (style == null && !string.IsNullOrEmpty(fileName)) {
            style = FindStyleByName(runtime, "", FirstValue(TextStyleID));
        }
        WriteRunPropertiesFromStyle(runtime, style);
    }

    /// <summary>Writes the run properties of a notes run from the text style styleName.</summary>
    private static void WriteNotesRunProperties(XmlQueryRuntime x, XPathNavigator styleName, XPathNavigator prClassName, IList<XPathNavigator> levels, IList<XPathNavigator> masterPageName) {
        WriteRunPropertiesFromStyle(x, FindStyleByName(x, "", styleName.Value));
    }

    /// <summary>Writes the OOXML underline value for an ODF underline style, width and type.</summary>
    private static void WriteUnderlineValue(XmlQueryRuntime runtime, IList<XPathNavigator> styles, IList<XPathNavigator> widths, IList<XPathNavigator> types) {
        runtime.Output.WriteString(UnderlineValue(FirstValue(styles), FirstValue(types), FirstValue(widths)));
    }

    /// <summary>Writes the OOXML underline value for an ODF underline style, width and type.</summary>
    private static void WriteHandoutUnderlineValue(XmlQueryRuntime runtime, IList<XPathNavigator> styles, IList<XPathNavigator> widths, IList<XPathNavigator> types) {
        runtime.Output.WriteString(UnderlineValue(FirstValue(styles), FirstValue(types), FirstValue(widths)));
    }

    /// <summary>
    /// Finds the master style that holds the defaults of a presentation class: "-title" for
    /// titles, "-subtitle" for subtitles, "-notes" for notes and "-outline1" for everything else,
    /// preferring the master named masterName.
    /// </summary>
    private static XPathNavigator FindClassStyle(XmlQueryRuntime x, string presentationClass, string masterName) {
        string suffix = string.Equals(presentationClass, "title") ? "-title" : string.Equals(presentationClass, "subtitle") ? "-subtitle" : string.Equals(presentationClass, "notes") ? "-notes" : "-outline1";
        XPathNavigator styles = x.ExternalContext.GetDataSource("styles.xml", CommonXslUri);
        if (styles == null) {
            return null;
        }
        XPathNavigator fallback = null;
        ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator);
        roots.Create(styles, x.GetAtomizedName(43), x.GetAtomizedName(1));
        while (roots.MoveNext()) {
            sections.Create(roots.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
            while (sections.MoveNext()) {
                items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                while (items.MoveNext()) {
                    string name = ReadOwnAttribute(x, items.Current, 40, 6) ?? "";
                    if (!string.IsNullOrEmpty(masterName) && string.Equals(name, masterName + suffix)) {
                        return items.Current.Clone();
                    }
                    if (fallback == null && name.EndsWith(suffix)) {
                        fallback = items.Current.Clone();
                    }
                }
            }
        }
        return fallback;
    }

    /// <summary>
    /// Writes the default font size of a presentation class, such as "44pt". Text of no class (a
    /// shape's, or a list's) gets none, so its runs keep the size of their shape or outline level.
    /// </summary>
    private static void WriteClassFontSize(XmlQueryRuntime x, XPathNavigator prClsName, string masterName, string level) {
        if (prClsName.Value.Length == 0) {
            return;
        }
        string size = ReadChildAttribute(x, FindClassStyle(x, prClsName.Value, masterName), 84, 6, 85, 71);
        if (size != null && !size.EndsWith("%")) {
            double points = LengthInCm(size) * 72d / 2.54d;
            if (!double.IsNaN(points)) {
                x.Output.WriteString(XsltConvert.ToString(Math.Round(points, 2)) + "pt");
            }
        }
    }

    /// <summary>
    /// Writes the typeface of a presentation class from its master style, or the theme font
    /// reference (+mj-lt for titles, +mn-lt otherwise).
    /// </summary>
    private static void WriteClassTypeface(XmlQueryRuntime x, XPathNavigator prClsName, string fileName, IList<XPathItem> masterPageName) {
        XPathNavigator style = FindClassStyle(x, prClsName.Value, FirstItemValue(masterPageName));
        string font = ReadChildAttribute(x, style, 84, 6, 157, 71) ?? ReadChildAttribute(x, style, 84, 6, 346, 6);
        x.Output.WriteString(font != null ? XsltFunctions.Translate(font, "'", "") : (XsltFunctions.Contains(prClsName.Value, "title") ? "+mj-lt" : "+mn-lt"));
    }

    /// <summary>
    /// Looks up an attribute of the text properties of the master outline style "-outlineN" (N =
    /// outlineNo), falling back one level at a time while a level lacks it. Returns null when no
    /// level down to 1 has it.
    /// </summary>
    private static string ReadOutlineProperty(XmlQueryRuntime runtime, XPathNavigator styles, double outlineNo, int attrName, int attrNs, IList<XPathNavigator> smName) {
        for (double level = outlineNo; level >= 1 && level <= 9; level--) {
            ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), items = default(ElementContentIterator);
            XPathNavigator root = SyncToNavigator(null, styles);
            root.MoveToRoot();
            string wanted = string.Concat(FirstValue(smName), "-outline", XsltConvert.ToString(level));
            roots.Create(root, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
            while (roots.MoveNext()) {
                sections.Create(roots.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                while (sections.MoveNext()) {
                    items.Create(sections.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                    while (items.MoveNext()) {
                        if (string.Equals(ReadOwnAttribute(runtime, items.Current, 40, 6), wanted)) {
                            string value = ReadChildAttribute(runtime, items.Current, 84, 6, attrName, attrNs);
                            if (value != null) {
                                return value;
                            }
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Writes, as text, the underline (paramName "u") of the master outline style of level
    /// outlineNo in styles.xml, falling back to lower levels. Nothing when no level has one.
    /// </summary>
    private static void WriteOutlineUnderline(XmlQueryRuntime runtime, double outlineNo, string paramName, IList<XPathNavigator> smName) {
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
        if (styles == null) {
            return;
        }
        string style = ReadOutlineProperty(runtime, styles, outlineNo, 170, 6, smName);
        if (style != null) {
            string type = ReadOutlineProperty(runtime, styles, outlineNo, 169, 6, smName);
            string width = ReadOutlineProperty(runtime, styles, outlineNo, 171, 6, smName);
            runtime.Output.WriteString(UnderlineValue(style, type, width));
        }
    }

    /// <summary>
    /// Writes, as hex text without "#", the font colour (paramName "val") of the master outline
    /// style of level outlineNo, falling back to lower levels and finally to black.
    /// </summary>
    private static void WriteOutlineFontColor(XmlQueryRuntime runtime, XPathNavigator context, double outlineNo, string paramName, IList<XPathNavigator> smName) {
        string color = ReadOutlineProperty(runtime, context, outlineNo, 135, 71, smName);
        runtime.Output.WriteString(color != null ? XsltFunctions.SubstringAfter(color, "#") : "000000");
    }

    /// <summary>
    /// Writes the typeface (paramName "typeface") of the master outline style of level outlineNo,
    /// falling back to lower levels and finally to the theme minor font.
    /// </summary>
    private static void WriteOutlineTypeface(XmlQueryRuntime runtime, XPathNavigator context, double outlineNo, string paramName, IList<XPathNavigator> smName) {
        string font = ReadOutlineProperty(runtime, context, outlineNo, 157, 71, smName) ?? ReadOutlineProperty(runtime, context, outlineNo, 346, 6, smName);
        runtime.Output.WriteString(font != null ? XsltFunctions.Translate(font, "'", "") : "+mn-lt");
    }

    // ---------------------------------------------------------------- shapes

    /// <summary>Writes a:xfrm (offset and extent in EMU) from the svg position and size of y.</summary>
    private static void WriteShapeTransform(XmlQueryRuntime x, XPathNavigator y, string offsetX, string offsetY) {
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "xfrm", DrawingMainNs);
        output.WriteStartElement("a", "off", DrawingMainNs);
        WriteLocalAttribute(output, "x", CmToEmuText(LengthInCm(ReadOwnAttribute(x, y, 310, 12) ?? (offsetX.Length != 0 ? offsetX : "0"))));
        WriteLocalAttribute(output, "y", CmToEmuText(LengthInCm(ReadOwnAttribute(x, y, 311, 12) ?? (offsetY.Length != 0 ? offsetY : "0"))));
        output.WriteEndElement();
        output.WriteStartElement("a", "ext", DrawingMainNs);
        WriteLocalAttribute(output, "cx", CmToEmuText(LengthInCm(ReadOwnAttribute(x, y, 312, 12) ?? "0")));
        WriteLocalAttribute(output, "cy", CmToEmuText(LengthInCm(ReadOwnAttribute(x, y, 313, 12) ?? "0")));
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the fill and line of a placeholder from its graphic properties: the fill that WriteGraphicStyleFill
    /// writes for their style, and a:ln with no fill when the stroke is none.
    /// </summary>
    private static void WritePlaceholderFillAndLine(XmlQueryRuntime x, XPathNavigator properties, IList<XPathNavigator> position, string fill, string stroke) {
        XmlQueryOutput output = x.Output;
        XPathNavigator style = SyncToNavigator(null, properties);
        style.MoveToParent();
        WriteStyleFill(x, style, XmlILStorageConverter.NavigatorsToItems(position));
        string strokeKind = ReadOwnAttribute(x, properties, 66, 9) ?? stroke;
        if (string.Equals(strokeKind, "none")) {
            output.WriteStartElement("a", "ln", DrawingMainNs);
            WriteEmptyDrawingElement(output, "a", "noFill", DrawingMainNs);
            output.WriteEndElement();
        } else if (strokeKind.Length != 0) {
            output.WriteStartElement("a", "ln", DrawingMainNs);
            string width = ReadOwnAttribute(x, properties, 68, 12);
            if (width != null) {
                WriteLocalAttribute(output, "w", CmToEmuText(LengthInCm(width)));
            }
            WriteSolidColor(output, ReadOwnAttribute(x, properties, 67, 12) ?? "000000");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the area fill of style through cz: solid, none, gradient or bitmap, or the fill of
    /// its parent style when it sets none. WriteGraphicStyleFill looks for the style in the file that holds it.
    /// </summary>
    private static void WriteStyleFill(XmlQueryRuntime x, XPathNavigator style, IList<XPathItem> position) {
        XPathNavigator root = SyncToNavigator(null, style);
        root.MoveToRoot();
        ElementContentIterator documentStyles = default(ElementContentIterator);
        documentStyles.Create(root, x.GetAtomizedName(43), x.GetAtomizedName(1));
        XmlQueryNodeSequence styleName = XmlQueryNodeSequence.CreateOrReuse(null, x.TextRtfConstruction(ReadOwnAttribute(x, style, 40, 6) ?? "", CommonXslUri));
        WriteGraphicStyleFill(x, styleName, position, documentStyles.MoveNext() ? "styles.xml" : "", XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, x)));
    }

    /// <summary>Writes a:fillToRect for a radial or rectangular gradient from its centre (draw:cx, draw:cy).</summary>
    private static void WriteGradientFillToRect(XmlQueryRuntime runtime, XPathNavigator gradient) {
        XmlQueryOutput output = runtime.Output;
        double cx = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(GetContextAttribute(runtime, gradient, 308) ?? "50%", "%"));
        double cy = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(GetContextAttribute(runtime, gradient, 309) ?? "50%", "%"));
        if (double.IsNaN(cx)) cx = 50d;
        if (double.IsNaN(cy)) cy = 50d;
        output.WriteStartElement("a", "fillToRect", DrawingMainNs);
        WriteLocalAttribute(output, "l", XsltConvert.ToString(Math.Round(cx * 1000d)));
        WriteLocalAttribute(output, "t", XsltConvert.ToString(Math.Round(cy * 1000d)));
        WriteLocalAttribute(output, "r", XsltConvert.ToString(Math.Round((100d - cx) * 1000d)));
        WriteLocalAttribute(output, "b", XsltConvert.ToString(Math.Round((100d - cy) * 1000d)));
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the a:blip of an image fill: its relationship id, kind + "FillImg" + the fill image's
    /// name with spaces as "_" (the Id that WriteFillImageRelationships gives it), and an alpha
    /// when opacity is given.
    /// </summary>
    private static void WriteFillImageBlip(XmlQueryRuntime x, XPathNavigator y, string fileName, IList<XPathNavigator> imageName, string kind, string opacity) {
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "blip", DrawingMainNs);
        output.WriteStartAttribute("r", "embed", RelationshipsNs);
        output.WriteString(string.Concat(kind, "FillImg", XsltFunctions.Translate(FirstValue(imageName), " ", "_")));
        output.WriteEndAttribute();
        double percent = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(opacity, "%"));
        if (!double.IsNaN(percent) && percent < 100d) {
            output.WriteStartElement("a", "alphaModFix", DrawingMainNs);
            WriteLocalAttribute(output, "amt", XsltConvert.ToString(Math.Round(percent * 1000d)));
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the row height h of a table row from the row style named rowStyleName, in EMU.
    /// Nothing when the style has no row height.
    /// </summary>
    private static void WriteTableRowHeight(XmlQueryRuntime runtime, XPathNavigator row, XPathNavigator rowStyleName) {
        XPathNavigator style = FindStyleByName(runtime, "content.xml", rowStyleName.Value);
        string height = ReadChildAttribute(runtime, style, 338, 6, 337, 6);
        if (height != null) {
            WriteLocalAttribute(runtime.Output, "h", CmToEmuText(LengthInCm(height)));
        }
    }

    /// <summary>
    /// Writes the hyperlink relationships of one paragraph: one Relationship per text:a (directly
    /// in the paragraph, or inside its spans when inSpans is "true"), Id shapeId + the paragraph's
    /// generated id + "Link" + the position of the link's paragraph child (the r:id that WriteSlideParagraphRuns hands
    /// to id), with Type and Target from WriteHrefRelationshipTarget.
    /// </summary>
    private static void WriteParagraphLinkRelationships(XmlQueryRuntime runtime, XPathNavigator paragraph, XPathNavigator shapeId, XPathNavigator bulletLevel, string listItemCount, string inSpans) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator children = default(ContentIterator);
        children.Create(paragraph);
        int position = 0;
        while (children.MoveNext()) {
            position++;
            XPathNavigator child = children.Current;
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            string name = GetQualifiedName(child);
            XPathNavigator link = null;
            if (!string.Equals(inSpans, "true") && string.Equals(name, "text:a")) {
                link = child;
            } else if (string.Equals(inSpans, "true") && string.Equals(name, "text:span")) {
                ElementContentIterator links = default(ElementContentIterator);
                links.Create(child, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
                if (links.MoveNext()) {
                    link = links.Current;
                }
            }
            string href = link == null ? null : ReadOwnAttribute(runtime, link, 29, 30);
            if (string.IsNullOrEmpty(href)) {
                continue;
            }
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            WriteLocalAttribute(output, "Id", string.Concat(shapeId.Value, runtime.GenerateId(paragraph), "Link", XsltConvert.ToString((double)position)));
            WriteHrefRelationshipTarget(runtime,
                XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(listItemCount, 1, runtime)),
                XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(bulletLevel.Value, 1, runtime)),
                XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(href, 1, runtime)),
                XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(shapeId.Value, 1, runtime)));
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a:hlinkClick for the event listener of a shape: page navigation actions become
    /// show-jump actions, a link to a slide a slide jump, and any other link a hyperlink whose
    /// relationship id is genId + "Link".
    /// </summary>
    private static void WriteShapeClickAction(XmlQueryRuntime x, XPathNavigator shape, IList<XPathItem> shapeType, string genId) {
        XmlQueryOutput output = x.Output;
        ElementContentIterator listenerLists = default(ElementContentIterator), listeners = default(ElementContentIterator);
        listenerLists.Create(shape, x.GetAtomizedName(24), x.GetAtomizedName(1));
        while (listenerLists.MoveNext()) {
            listeners.Create(listenerLists.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
            if (!listeners.MoveNext()) {
                continue;
            }
            string action = ReadOwnAttribute(x, listeners.Current, 329, 26) ?? "";
            string href = ReadOwnAttribute(x, listeners.Current, 29, 30) ?? "";
            string jump = string.Equals(action, "previous-page") ? "previousslide" : string.Equals(action, "next-page") ? "nextslide" : string.Equals(action, "first-page") ? "firstslide" : string.Equals(action, "last-page") ? "lastslide" : string.Equals(action, "stop") ? "endshow" : null;
            output.WriteStartElement("a", "hlinkClick", DrawingMainNs);
            output.WriteStartAttribute("r", "id", RelationshipsNs);
            output.WriteString(jump == null && href.Length != 0 ? string.Concat(genId, "Link") : "");
            output.WriteEndAttribute();
            if (jump != null) {
                WriteLocalAttribute(output, "action", "ppaction://hlinkshowjump?jump=" + jump);
            } else if (href.StartsWith("#")) {
                WriteLocalAttribute(output, "action", "ppaction://hlinksldjump");
            }
            output.WriteEndElement();
            return;
        }
    }

    // ---------------------------------------------------------------- animations

    /// <summary>
    /// Writes "false" when the effect node cannot be converted: it has no preset class or its
    /// target is not given. Otherwise writes "true".
    /// </summary>
    private static void WriteEffectConvertibleFlag(XmlQueryRuntime x, XPathNavigator effect) {
        bool hasClass = !string.IsNullOrEmpty(ReadOwnAttribute(x, effect, 330, 26));
        bool hasTarget = false;
        DescendantIterator descendants = default(DescendantIterator);
        descendants.Create(effect, x.GetTypeFilter(XPathNodeType.Element), false);
        while (!hasTarget && descendants.MoveNext()) {
            XPathNavigator attribute = descendants.Current.Clone();
            if (attribute.MoveToFirstAttribute()) {
                do {
                    hasTarget = string.Equals(attribute.LocalName, "targetElement");
                } while (!hasTarget && attribute.MoveToNextAttribute());
            }
        }
        x.Output.WriteString(hasClass && hasTarget ? "true" : "false");
    }

    /// <summary>Writes the PresentationML preset class of an effect: entr, exit, emph, path, verb or mediacall.</summary>
    private static void WriteEffectPresetClass(XmlQueryRuntime x, XPathNavigator effect) {
        string presetClass = ReadOwnAttribute(x, effect, 330, 26) ?? "";
        string value = string.Equals(presetClass, "entrance") ? "entr" : string.Equals(presetClass, "exit") ? "exit" : string.Equals(presetClass, "emphasis") ? "emph" : string.Equals(presetClass, "motion-path") ? "path" : string.Equals(presetClass, "ole-action") ? "verb" : string.Equals(presetClass, "media-call") ? "mediacall" : "";
        x.Output.WriteString(value);
    }

    /// <summary>
    /// Writes the PowerPoint preset id of an effect from its ODF preset id. Entrance and exit
    /// effects share numbers; an unknown effect writes nothing.
    /// </summary>
    private static void WriteEffectPresetId(XmlQueryRuntime x, XPathNavigator effect, XPathNavigator presetClass) {
        string presetId = ReadOwnAttribute(x, effect, 331, 26) ?? "";
        string name = presetId;
        foreach (string prefix in new[] { "ooo-entrance-", "ooo-exit-", "ooo-emphasis-", "ooo-motionpath-" }) {
            if (name.StartsWith(prefix)) {
                name = name.Substring(prefix.Length);
                break;
            }
        }
        string id;
        if (string.Equals(presetClass.Value, "emph")) {
            switch (name) {
                case "fill-color": id = "1"; break;
                case "font": id = "2"; break;
                case "font-color": id = "3"; break;
                case "font-size": id = "4"; break;
                case "font-style": id = "5"; break;
                case "grow-and-shrink": id = "6"; break;
                case "line-color": id = "7"; break;
                case "spin": id = "8"; break;
                case "transparency": id = "9"; break;
                case "bold-flash": id = "10"; break;
                case "blast": id = "14"; break;
                case "color-blend": id = "19"; break;
                case "flicker": id = "26"; break;
                case "lighten": id = "30"; break;
                case "darken": id = "24"; break;
                default: id = ""; break;
            }
        } else if (string.Equals(presetClass.Value, "path")) {
            id = presetId.Length != 0 ? "0" : "";
        } else {
            switch (name) {
                case "appear": case "disappear": id = "1"; break;
                case "fly-in": case "fly-out": id = "2"; break;
                case "venetian-blinds": id = "3"; break;
                case "box": id = "4"; break;
                case "checkerboard": id = "5"; break;
                case "circle": id = "6"; break;
                case "fly-in-slow": case "crawl-out": id = "7"; break;
                case "diamond": id = "8"; break;
                case "dissolve-in": case "dissolve": id = "9"; break;
                case "fade-in": case "fade-out": id = "10"; break;
                case "flash-once": id = "11"; break;
                case "peek-in": case "peek-out": id = "12"; break;
                case "plus": id = "13"; break;
                case "random-bars": id = "14"; break;
                case "spiral-in": case "spiral-out": id = "15"; break;
                case "split": id = "16"; break;
                case "stretchy": id = "17"; break;
                case "diagonal-squares": id = "18"; break;
                case "swivel": id = "19"; break;
                case "wedge": id = "20"; break;
                case "wheel": id = "21"; break;
                case "wipe": id = "22"; break;
                case "zoom": id = "23"; break;
                case "random": id = "24"; break;
                case "boomerang": id = "25"; break;
                case "bounce": id = "26"; break;
                case "colored-lettering": id = "27"; break;
                case "movie-credits": id = "28"; break;
                case "ease-in": case "ease-out": id = "29"; break;
                case "float": id = "30"; break;
                case "turn-and-grow": case "turn-and-shrink": id = "31"; break;
                case "breaks": id = "34"; break;
                case "pinwheel": id = "35"; break;
                case "rise-up": case "sink-down": id = "37"; break;
                case "falling-in": id = "38"; break;
                case "thread": id = "39"; break;
                case "unfold": id = "40"; break;
                case "whip": id = "41"; break;
                case "ascend": case "descend": id = "42"; break;
                case "center-revolve": id = "43"; break;
                case "fade-in-and-swivel": case "fade-out-and-swivel": id = "45"; break;
                case "spin-in": case "spin-out": id = "49"; break;
                case "compress": id = "50"; break;
                case "fade-in-and-zoom": case "fade-out-and-zoom": id = "53"; break;
                case "glide": id = "54"; break;
                case "expand": case "contract": id = "55"; break;
                default: id = ""; break;
            }
        }
        x.Output.WriteString(id);
    }

    /// <summary>
    /// Writes the geometry type of a custom shape, which makes it an animation target. A custom
    /// shape without enhanced geometry writes nothing.
    /// </summary>
    private static void WriteCustomShapeGeometryType(XmlQueryRuntime runtime, XPathNavigator customShape) {
        string type = ReadChildAttribute(runtime, customShape, 335, 9, 306, 9);
        if (type != null) {
            runtime.Output.WriteString(type.Length != 0 ? type : "rectangle");
        }
    }

    /// <summary>
    /// Writes the kind of an embedded object's preview: "GDIMetaFile" for a replacement image in
    /// the ObjectReplacements folder (a metafile that cannot be shown), otherwise the link kind.
    /// </summary>
    private static void WriteObjectPreviewKind(XmlQueryRuntime runtime, string source, XPathNavigator linkKind) {
        runtime.Output.WriteString(XsltFunctions.StartsWith(source, "ObjectReplacements/") ? "GDIMetaFile" : linkKind.Value);
    }
}
