// Master outline levels, master title and body text, body and run properties, notes text defaults.
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes, as text, the letter spacing of a master outline level in hundredths of a point (the
    /// DrawingML spc unit), read from the style named "master-outlineN". A level whose style does
    /// not set it falls back one level, like WriteOutlineFontWeightOrStyle. Level 1 without a value, "normal", and levels
    /// outside 1 to 9 write nothing, so the caller leaves spc out.
    /// </summary>
    private static void WriteOutlineLetterSpacing(XmlQueryRuntime runtime, XPathNavigator context, double outlineNo, string paramName, IList<XPathNavigator> smName) {
        ElementContentIterator documents = default(ElementContentIterator);
        ElementContentIterator masters = default(ElementContentIterator);
        ElementContentIterator styles = default(ElementContentIterator);
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator root = default(XPathNavigator);
        XPathNavigator style = default(XPathNavigator);
        XPathNavigator property = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        if (!(outlineNo >= 1 && outlineNo <= 9) || !string.Equals(paramName, "spc")) {
            return;
        }
        string styleName = ((0 < smName.Count) ? smName[0].Value : string.Empty) + "-outline" + XsltConvert.ToString(outlineNo);
        bool found = false;
        string spacing = null;
        root = SyncToNavigator(root, context);
        root.MoveToRoot();
        documents.Create(root, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (spacing == null && documents.MoveNext()) {
            masters.Create(documents.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
            while (spacing == null && masters.MoveNext()) {
                styles.Create(masters.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                while (spacing == null && styles.MoveNext()) {
                    style = SyncToNavigator(style, styles.Current);
                    if (!(style.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(style.Value, styleName))) {
                        continue;
                    }
                    found = true;
                    properties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                    while (properties.MoveNext()) {
                        property = SyncToNavigator(property, properties.Current);
                        if (property.MoveToAttribute(runtime.GetAtomizedName(400), runtime.GetAtomizedName(71))) {
                            spacing = property.Value;
                            break;
                        }
                    }
                }
            }
        }
        if (spacing == null) {
            // Without a value on this level the level above it decides, as in WriteOutlineFontWeightOrStyle.
            if (outlineNo > 1) {
                WriteOutlineLetterSpacing(runtime, context, outlineNo - 1, paramName, smName);
            }
            return;
        }
        if (string.Equals(spacing, "normal") || !found) {
            return;
        }
        // Lengths carry their unit: cm, mm, in, pt, pc or px. 1 in = 72 pt = 2.54 cm.
        double factor = double.NaN;
        string number = spacing;
        if (spacing.EndsWith("cm", StringComparison.Ordinal)) { factor = 72.0 / 2.54; number = XsltFunctions.SubstringBefore(spacing, "cm"); }
        else if (spacing.EndsWith("mm", StringComparison.Ordinal)) { factor = 72.0 / 25.4; number = XsltFunctions.SubstringBefore(spacing, "mm"); }
        else if (spacing.EndsWith("in", StringComparison.Ordinal)) { factor = 72.0; number = XsltFunctions.SubstringBefore(spacing, "in"); }
        else if (spacing.EndsWith("pt", StringComparison.Ordinal)) { factor = 1.0; number = XsltFunctions.SubstringBefore(spacing, "pt"); }
        else if (spacing.EndsWith("pc", StringComparison.Ordinal)) { factor = 12.0; number = XsltFunctions.SubstringBefore(spacing, "pc"); }
        else if (spacing.EndsWith("px", StringComparison.Ordinal)) { factor = 0.75; number = XsltFunctions.SubstringBefore(spacing, "px"); }
        double value = XsltConvert.ToDouble(number) * factor * 100;
        // For example "0.1cm" is 2.83 pt and gives "283".
        if (!double.IsNaN(value)) {
            output.WriteString(XsltConvert.ToString(XsltFunctions.Round(value)));
        }
    }

    /// <summary>
    /// Writes the bullet of one outline level (a:buFont, then a:buChar) into the paragraph
    /// properties the caller has open. The bullet comes from the list style inside the graphic
    /// properties of current, or else of the master's "-outline1" style: the level style whose
    /// level equals outlineNo. Its font is the font-family of that level's text properties. No
    /// bullet level, or one without a character, writes nothing.
    /// </summary>
    private static void WriteMasterLevelBullet(XmlQueryRuntime runtime, XPathNavigator current, double outlineNo, IList<XPathNavigator> slideMasterName) {
        ElementContentIterator graphics = default(ElementContentIterator);
        ElementContentIterator lists = default(ElementContentIterator);
        ElementContentIterator levels = default(ElementContentIterator);
        ElementContentIterator fonts = default(ElementContentIterator);
        DescendantIterator styles = default(DescendantIterator);
        XPathNavigator levelNav = default(XPathNavigator);
        XPathNavigator charNav = default(XPathNavigator);
        XPathNavigator fontNav = default(XPathNavigator);
        XPathNavigator nameNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The level's own style is searched first, then the master's first outline style, which
        // in a presentation usually holds the list style of all levels.
        List<XPathNavigator> candidates = new List<XPathNavigator>();
        candidates.Add(current);
        string firstOutline = ((0 < slideMasterName.Count) ? slideMasterName[0].Value : string.Empty) + "-outline1";
        XPathNavigator root = current.Clone();
        root.MoveToRoot();
        styles.Create(root, runtime.GetNameFilter(4), false);
        while (styles.MoveNext()) {
            nameNav = SyncToNavigator(nameNav, styles.Current);
            if (nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(nameNav.Value, firstOutline)) {
                candidates.Add(styles.Current.Clone());
                break;
            }
        }
        for (int candidate = 0; candidate < candidates.Count; candidate++) {
            graphics.Create(candidates[candidate], runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
            while (graphics.MoveNext()) {
                lists.Create(graphics.Current, runtime.GetAtomizedName(404), runtime.GetAtomizedName(17));
                while (lists.MoveNext()) {
                    levels.Create(lists.Current, runtime.GetAtomizedName(401), runtime.GetAtomizedName(17));
                    while (levels.MoveNext()) {
                        levelNav = SyncToNavigator(levelNav, levels.Current);
                        if (!(levelNav.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17)) && XsltConvert.ToDouble(levelNav.Value) == outlineNo)) {
                            continue;
                        }
                        charNav = SyncToNavigator(charNav, levels.Current);
                        if (!charNav.MoveToAttribute(runtime.GetAtomizedName(403), runtime.GetAtomizedName(17)) || string.Equals(charNav.Value, "")) {
                            continue;
                        }
                        string typeface = "";
                        fonts.Create(levels.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                        while (fonts.MoveNext()) {
                            fontNav = SyncToNavigator(fontNav, fonts.Current);
                            if (fontNav.MoveToAttribute(runtime.GetAtomizedName(157), runtime.GetAtomizedName(71))) {
                                typeface = XsltFunctions.Translate(fontNav.Value, "'", "");
                                break;
                            }
                        }
                        // buFont must precede buChar inside a paragraph-properties element.
                        if (!string.Equals(typeface, "")) {
                            output.WriteStartElement("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartAttributeUnchecked("typeface");
                            output.WriteStringUnchecked(typeface);
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }
                        output.WriteStartElement("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteStartAttributeUnchecked("char");
                        output.WriteStringUnchecked(charNav.Value);
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Level 9 of the master's body text styles. For the master style named after the master's
    /// outline prefix with "9" appended (the context itself, or else every such style of its
    /// document), writes a:lvl9pPr through WriteMatchedMasterLevel9Style. outlineName is the name of
    /// the first level's style, which later lookups fall back to. A master without that style
    /// writes nothing, so level 9 keeps the defaults.
    /// </summary>
    private static void WriteMasterLevel9ByStyleName(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        ElementContentIterator documents = default(ElementContentIterator);
        ElementContentIterator masters = default(ElementContentIterator);
        ElementContentIterator styles = default(ElementContentIterator);
        XPathNavigator root = default(XPathNavigator);
        XPathNavigator style = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        XPathNavigator outlineName9 = runtime.TextRtfConstruction(masterOutlineName.Value + "9", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
        XPathNavigator outlineName = runtime.TextRtfConstruction(masterOutlineName.Value + "1", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
        // The context is normally the level 9 style itself; otherwise the styles of its document
        // are searched for it.
        style = SyncToNavigator(style, context);
        if (style.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(style.Value, outlineName9.Value)) {
            WriteMatchedMasterLevel9Style(runtime, context, outlineName9, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
            return;
        }
        root = SyncToNavigator(root, context);
        root.MoveToRoot();
        documents.Create(root, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            masters.Create(documents.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
            while (masters.MoveNext()) {
                styles.Create(masters.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                while (styles.MoveNext()) {
                    style = SyncToNavigator(style, styles.Current);
                    if (style.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(style.Value, outlineName9.Value)) {
                        WriteMatchedMasterLevel9Style(runtime, styles.Current, outlineName9, outlineName, masterOutlineName, slideMasterName, smId, vmlPageNo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes a:lvl9pPr for outline level 9 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel9DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel9ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName9, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 9d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 9d, slideMasterName);
        }
        WriteMasterLevel9DefRPr(runtime, context, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName9);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl8pPr for outline level 8 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel8DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel8ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName8, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 8d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 8d, slideMasterName);
        }
        WriteMasterLevel8DefRPr(runtime, context, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName8);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl6pPr for outline level 6 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel6DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel6ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName6, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 6d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 6d, slideMasterName);
        }
        WriteMasterLevel6DefRPr(runtime, context, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName6);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl5pPr for outline level 5 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that pc writes.
    /// </summary>
    private static void WriteMasterLevel5ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName5, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 5d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 5d, slideMasterName);
        }
        WriteMasterLevel5DefRPr(runtime, context, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName5);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl4pPr for outline level 4 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel4DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel4ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName4, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 4d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 4d, slideMasterName);
        }
        WriteMasterLevel4DefRPr(runtime, context, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName4);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl3pPr for outline level 3 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel3DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel3ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName3, XPathNavigator outlineName, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 3d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 3d, slideMasterName);
        }
        WriteMasterLevel3DefRPr(runtime, context, masterOutlineName, slideMasterName, smId, vmlPageNo, outlineName, outlineName3);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:lvl2pPr for outline level 2 of the master from the style context: algn from the
    /// paragraph alignment (center ctr, end or right r, justify just, anything else l), the fixed
    /// tab, direction and line-break settings, the indents of WriteMasterLevelIndent, the spacing that WriteLineSpacing, WriteSpaceBefore and WriteSpaceAfter add, the level's bullet
    /// through WriteMasterLevelBullet unless numbering is off, and last the a:defRPr that WriteMasterLevel2DefRPr writes.
    /// </summary>
    private static void WriteMasterLevel2ParagraphProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName2, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        string align;
        if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "center")) {
            align = "ctr";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "end") || HasChildAttribute(runtime, context, 53, 6, 168, 71, "right")) {
            align = "r";
        }
        else if (HasChildAttribute(runtime, context, 53, 6, 168, 71, "justify")) {
            align = "just";
        }
        else {
            align = "l";
        }
        output.WriteStartAttributeLocalName("algn");
        output.WriteStringUnchecked(align);
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttribute();
        output.WriteStartAttributeLocalName("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttribute();
        WriteMasterLevelIndent(runtime, context, 2d, slideMasterName);
        // The attributes above must all come before the spacing and bullet children.
        WriteLineSpacing(runtime, context);
        WriteSpaceBefore(runtime, context);
        WriteSpaceAfter(runtime, context);
        if (!HasChildAttribute(runtime, context, 53, 6, 89, 17, "false")) {
            WriteMasterLevelBullet(runtime, context, 2d, slideMasterName);
        }
        WriteMasterLevel2DefRPr(runtime, context, vmlPageNo, smId, slideMasterName, masterOutlineName, outlineName, outlineName2);
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the a:defRPr of outline level 8 that WriteMasterLevel8DefRPr opened: spc and strike attributes first,
    /// then the text colour, an underline colour, a shadow and the latin, ea and cs fonts, in schema
    /// order. Like WriteMasterLevel9StrikeColorShadow for level 9, but it writes the fonts itself.
    /// </summary>
    private static void WriteMasterLevel8DefRPrEnd(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator outlineName8, XPathNavigator outlineName, XPathNavigator masterOutlineName, IList<XPathNavigator> slideMasterName, double smId, double vmlPageNo, XPathNavigator boldStyle, XPathNavigator italicStyle) {
        WriteDefRPrEnd(runtime, context, 8d, slideMasterName);
    }

    /// <summary>
    /// Finishes the a:defRPr of outline level 1 that WriteMasterLevel1DefRPr opened after sz, b, i and u: kern
    /// (letter-kerning "true" gives 1200, "false" or none gives 0), what WriteBaselineFromTextPosition adds, spc and strike,
    /// then the colour, underline colour, shadow and fonts of level 1.
    /// </summary>
    private static void WriteMasterLevel1DefRPrEnd(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator italicStyle, XPathNavigator boldStyle, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName, XPathNavigator outlineName) {
        XmlQueryOutput output = runtime.Output;
        if (HasChildAttribute(runtime, context, 84, 6, 162, 6, "true")) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("1200");
            output.WriteEndAttribute();
        }
        if (HasChildAttribute(runtime, context, 84, 6, 162, 6, "false") || !HasChildAttribute(runtime, context, 84, 6, 162, 6, null)) {
            output.WriteStartAttributeLocalName("kern");
            output.WriteStringUnchecked("0");
            output.WriteEndAttribute();
        }
        WriteBaselineFromTextPosition(runtime, context);
        WriteDefRPrEnd(runtime, context, 1d, slideMasterName);
    }

    /// <summary>
    /// The end of an outline level's a:defRPr, shared by levels 1 and 8: spc and strike attributes,
    /// then the text colour, an underline colour, a shadow and the latin, ea and cs fonts, in schema order.
    /// </summary>
    private static void WriteDefRPrEnd(XmlQueryRuntime runtime, XPathNavigator context, double level, IList<XPathNavigator> slideMasterName) {
        ElementContentIterator strikeIterator = default(ElementContentIterator);
        XPathNavigator strikeNode = null;
        ElementContentIterator underlineIterator = default(ElementContentIterator);
        XPathNavigator underlineNode = null;
        ElementContentIterator shadowIterator = default(ElementContentIterator);
        XPathNavigator shadowNode = null;
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineLetterSpacing(runtime, context, level, "spc", slideMasterName);
        XPathNavigator spacing = runtime.EndRtfConstruction(out output);
        // An empty result writes no spc attribute at all.
        if (!string.Equals(spacing.Value, "")) {
            output.WriteStartAttributeLocalName("spc");
            output.WriteStringUnchecked(spacing.Value);
            output.WriteEndAttribute();
        }
        // Strike precedence as in the other levels: an exact "solid" style, then any style holding
        // "double", then an exact "solid" type.
        string strike = null;
        if (HasChildAttribute(runtime, context, 84, 6, 164, 6, "solid")) {
            strike = "sngStrike";
        }
        else {
            strikeIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (strike == null && strikeIterator.MoveNext()) {
                strikeNode = SyncToNavigator(strikeNode, strikeIterator.Current);
                if (strikeNode.MoveToAttribute(runtime.GetAtomizedName(164), runtime.GetAtomizedName(6)) && XsltFunctions.Contains(strikeNode.Value, "double")) {
                    strike = "dblStrike";
                }
            }
            if (strike == null && HasChildAttribute(runtime, context, 84, 6, 165, 6, "solid")) {
                strike = "sngStrike";
            }
        }
        if (strike != null) {
            output.WriteStartAttributeLocalName("strike");
            output.WriteStringUnchecked(strike);
            output.WriteEndAttribute();
        }
        output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        XmlQueryOutput colorOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineFontColor(runtime, context, level, "val", slideMasterName);
        colorOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // An underline colour other than the font colour gets its own a:uFill.
        string underlineColor = null;
        underlineIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (underlineColor == null && underlineIterator.MoveNext()) {
            underlineNode = SyncToNavigator(underlineNode, underlineIterator.Current);
            if (underlineNode.MoveToAttribute(runtime.GetAtomizedName(166), runtime.GetAtomizedName(6)) && !string.Equals(underlineNode.Value, "font-color")) {
                underlineColor = underlineNode.Value;
            }
        }
        if (underlineColor != null) {
            output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(XsltFunctions.SubstringAfter(underlineColor, "#"));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        bool hasShadow = false;
        shadowIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (!hasShadow && shadowIterator.MoveNext()) {
            shadowNode = SyncToNavigator(shadowNode, shadowIterator.Current);
            hasShadow = shadowNode.MoveToAttribute(runtime.GetAtomizedName(163), runtime.GetAtomizedName(71)) && !string.Equals(shadowNode.Value, "none");
        }
        if (hasShadow) {
            // 12700 EMU per point: a 3 pt blur and offset at 45 degrees, black at 66% opacity.
            output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("blurRad");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dist");
            output.WriteStringUnchecked("38100");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("dir");
            output.WriteStringUnchecked("2700000");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("000000");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("43137");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
        output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("typeface");
        XmlQueryOutput typefaceOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl", out output);
        WriteOutlineTypeface(runtime, context, level, "typeface", slideMasterName);
        typefaceOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a:bodyPr and an empty a:lstStyle for a text body of the slide master. The body
    /// properties come from the graphic properties of the style that nameSequence names (the
    /// frame's presentation style). Without such a style the a:bodyPr stays empty.
    /// </summary>
    private static void WriteMasterBodyPropertiesAndListStyle(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> masterItems, IList<XPathNavigator> nameSequence) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator graphicIterator = default(ElementContentIterator);
        XPathNavigator root = default(XPathNavigator);
        XPathNavigator styleNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        string styleName = (0 < nameSequence.Count) ? nameSequence[0].Value : "";
        if (!string.Equals(styleName, "")) {
            bool done = false;
            root = SyncToNavigator(root, y);
            root.MoveToRoot();
            styleIterator.Create(root, x.GetNameFilter(4), false);
            while (!done && styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                if (!(styleNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(styleNav.Value, styleName))) {
                    continue;
                }
                graphicIterator.Create(styleIterator.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                if (graphicIterator.MoveNext()) {
                    // Only the first matching style counts.
                    XPathNavigator empty = x.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                    ApplyCaptionBodyProperties(x, graphicIterator.Current, empty, empty, empty, x.TextRtfConstruction(styleName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl"), empty, nameSequence);
                    done = true;
                }
            }
        }
        output.WriteEndElement();
        output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the title paragraph of the slide master's title placeholder: one run holding the
    /// prompt text, whose language comes from the frame's presentation style through WriteOutlineLanguageAttribute.
    /// </summary>
    private static void WriteMasterTitlePromptParagraph(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> slideMasterName) {
        XmlQueryNodeSequence titleStyle = default(XmlQueryNodeSequence);
        XPathNavigator nameNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        titleStyle = XmlQueryNodeSequence.CreateOrReuse(titleStyle);
        nameNav = SyncToNavigator(nameNav, y);
        if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26))) {
            titleStyle.AddClone(nameNav);
        }
        output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // WriteOutlineLanguageAttribute adds lang while rPr is still open. With no style name it reads "master-outline1".
        WriteOutlineLanguageAttribute(x, "1", titleStyle, slideMasterName);
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteString("Click to edit the title text format");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the sample paragraphs of the slide master's outline placeholder through WriteMasterSampleLevels1To4, which
    /// takes the run languages from the outline styles.
    /// </summary>
    private static void WriteMasterOutlinePlaceholderText(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> outlineNameSequence, IList<XPathNavigator> slideMasterName) {
        WriteMasterSampleLevels1To4(x, outlineNameSequence, slideMasterName);
    }

    /// <summary>
    /// Adds the insets, the wrap mode and the autofit child to the a:bodyPr the caller has open,
    /// from the graphic properties current: padding-left/top/right/bottom become lIns, tIns, rIns
    /// and bIns in EMU (360000 per cm), wrap-option "no-wrap" gives wrap="none", and
    /// auto-grow-height "true" gives a:spAutoFit. An absent value writes nothing.
    /// </summary>
    private static void InsertBodyPropertiesContent(XmlQueryRuntime runtime, XPathNavigator current) {
        XPathNavigator attributeNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        string[] insetNames = { "lIns", "tIns", "rIns", "bIns" };
        int[] paddingNames = { 90, 91, 92, 93 };
        for (int index = 0; index < insetNames.Length; index++) {
            attributeNav = SyncToNavigator(attributeNav, current);
            if (!attributeNav.MoveToAttribute(runtime.GetAtomizedName(paddingNames[index]), runtime.GetAtomizedName(71))) {
                continue;
            }
            string length = attributeNav.Value;
            double emu = double.NaN;
            if (length.EndsWith("cm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "cm")) * 360000;
            else if (length.EndsWith("mm", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "mm")) * 36000;
            else if (length.EndsWith("in", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "in")) * 914400;
            else if (length.EndsWith("pt", StringComparison.Ordinal)) emu = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(length, "pt")) * 12700;
            // For example padding-left="0.25cm" gives lIns="90000".
            if (!double.IsNaN(emu)) {
                output.WriteStartAttributeLocalName(insetNames[index]);
                output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(emu)));
                output.WriteEndAttribute();
            }
        }
        attributeNav = SyncToNavigator(attributeNav, current);
        if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(71))) {
            output.WriteStartAttributeLocalName("wrap");
            output.WriteStringUnchecked(string.Equals(attributeNav.Value, "no-wrap") ? "none" : "square");
            output.WriteEndAttribute();
        }
        attributeNav = SyncToNavigator(attributeNav, current);
        if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(80), runtime.GetAtomizedName(9)) && string.Equals(attributeNav.Value, "true")) {
            output.WriteStartElement("a", "spAutoFit", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Adds the run properties of the text style named styleName to the a:rPr the caller has open:
    /// sz (hundredths of a point), b, i and u as attributes, then what WriteRunStrikeColorShadowFont writes (strike, colour,
    /// shadow, fonts and underline colour, each only where the style sets it). The style is looked up among the styles
    /// of content.xml first and then of styles.xml; if neither holds it, parentStyleName is tried.
    /// defaultFontSize, a size such as "18pt", is used when the style sets none.
    /// </summary>
    private static void InsertRunProperties(XmlQueryRuntime runtime, XPathNavigator styleName, string parentStyleName, string defaultFontSize, string outlineName) {
        DescendantIterator styleIterator = default(DescendantIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator found = null;
        XmlQueryNodeSequence underlineStyles = null;
        XmlQueryNodeSequence underlineWidths = null;
        XmlQueryNodeSequence underlineTypes = null;
        XmlQueryOutput output = runtime.Output;
        string[] sources = { "content.xml", "styles.xml" };
        string[] names = { styleName.Value, parentStyleName };
        for (int nameIndex = 0; found == null && nameIndex < names.Length; nameIndex++) {
            if (string.Equals(names[nameIndex], "")) {
                continue;
            }
            for (int sourceIndex = 0; found == null && sourceIndex < sources.Length; sourceIndex++) {
                XPathNavigator document = runtime.ExternalContext.GetDataSource(sources[sourceIndex], "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                if (document == null) {
                    continue;
                }
                styleIterator.Create(document, runtime.GetNameFilter(4), false);
                while (styleIterator.MoveNext()) {
                    styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                    if (styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, names[nameIndex])) {
                        found = styleIterator.Current.Clone();
                        break;
                    }
                }
            }
        }
        string fontSize = defaultFontSize;
        if (found != null) {
            ElementContentIterator sizeIterator = default(ElementContentIterator);
            XPathNavigator sizeNav = default(XPathNavigator);
            sizeIterator.Create(found, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (sizeIterator.MoveNext()) {
                sizeNav = SyncToNavigator(sizeNav, sizeIterator.Current);
                if (sizeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                    fontSize = sizeNav.Value;
                    break;
                }
            }
        }
        // Only sizes in points are carried over: "18pt" gives sz="1800".
        if (fontSize.EndsWith("pt", StringComparison.Ordinal)) {
            double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(fontSize, "pt")) * 100;
            if (!double.IsNaN(size)) {
                output.WriteStartAttributeLocalName("sz");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                output.WriteEndAttribute();
            }
        }
        if (found == null) {
            return;
        }
        if (HasChildAttribute(runtime, found, 84, 6, 160, 71, "bold")) {
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        if (HasChildAttribute(runtime, found, 84, 6, 161, 71, "italic")) {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        if (HasChildAttribute(runtime, found, 84, 6, 170, 6, null)) {
            // WriteUnderlineValue turns the underline style, width and type into the DrawingML u value.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
            underlineStyles = CollectChildAttributes(runtime, found, underlineStyles, 170);
            underlineWidths = CollectChildAttributes(runtime, found, underlineWidths, 171);
            underlineTypes = CollectChildAttributes(runtime, found, underlineTypes, 169);
            WriteUnderlineValue(runtime, underlineStyles, underlineWidths, underlineTypes);
            XPathNavigator underline = runtime.EndRtfConstruction(out output);
            if (!string.Equals(underline.Value, "")) {
                output.WriteStartAttributeLocalName("u");
                output.WriteStringUnchecked(underline.Value);
                output.WriteEndAttribute();
            }
        }
        // The span's own strike, colour, shadow and fonts: what the style leaves out stays inherited.
        WriteRunStrikeColorShadowFont(runtime, found, runtime.TextRtfConstruction(fontSize, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl"), "", "", "", styleName);
    }

    /// <summary>
    /// Finishes the a:lvl1pPr the caller has open with its a:defRPr: sz from the font size of the
    /// style named textId (hundredths of a point), then the attributes and children that WriteNotesPlaceholderRunStyle writes
    /// for that style and the paragraph style.
    /// </summary>
    private static void WriteNotesPlaceholderDefRPr(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator textId) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator textBoxIterator = default(ElementContentIterator);
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator sizeNav = default(XPathNavigator);
        XPathNavigator paragraphNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The paragraph style is the style name of the first paragraph of the frame's text box; it
        // is empty when there is none.
        string paragraphStyle = "";
        textBoxIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (string.Equals(paragraphStyle, "") && textBoxIterator.MoveNext()) {
            paragraphIterator.Create(textBoxIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (paragraphIterator.MoveNext()) {
                paragraphNav = SyncToNavigator(paragraphNav, paragraphIterator.Current);
                if (paragraphNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    paragraphStyle = paragraphNav.Value;
                    break;
                }
            }
        }
        XPathNavigator ParId = runtime.TextRtfConstruction(paragraphStyle, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        string fontSize = null;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (styles != null) {
            styleIterator.Create(styles, runtime.GetNameFilter(4), false);
            while (fontSize == null && styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                if (!(styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, textId.Value))) {
                    continue;
                }
                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (propertiesIterator.MoveNext()) {
                    sizeNav = SyncToNavigator(sizeNav, propertiesIterator.Current);
                    if (sizeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                        fontSize = sizeNav.Value;
                        break;
                    }
                }
            }
        }
        // Only a size in points is used: "12pt" gives sz="1200".
        if (fontSize != null && fontSize.EndsWith("pt", StringComparison.Ordinal)) {
            double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(fontSize, "pt")) * 100;
            if (!double.IsNaN(size)) {
                output.WriteStartAttributeLocalName("sz");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                output.WriteEndAttribute();
            }
        }
        WriteNotesPlaceholderRunStyle(runtime, context, textId, ParId);
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the a:lvl1pPr the caller has open with its a:defRPr: sz from the font size of the
    /// style named textId (hundredths of a point), then the attributes and children that WriteNotesDateTimeRunStyle writes
    /// for that style and the paragraph style.
    /// </summary>
    private static void WriteNotesDateTimeDefRPr(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator textId) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator textBoxIterator = default(ElementContentIterator);
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator sizeNav = default(XPathNavigator);
        XPathNavigator paragraphNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // The paragraph style is the style name of the first paragraph of the frame's text box; it
        // is empty when there is none.
        string paragraphStyle = "";
        textBoxIterator.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (string.Equals(paragraphStyle, "") && textBoxIterator.MoveNext()) {
            paragraphIterator.Create(textBoxIterator.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
            while (paragraphIterator.MoveNext()) {
                paragraphNav = SyncToNavigator(paragraphNav, paragraphIterator.Current);
                if (paragraphNav.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
                    paragraphStyle = paragraphNav.Value;
                    break;
                }
            }
        }
        XPathNavigator ParId = runtime.TextRtfConstruction(paragraphStyle, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        string fontSize = null;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (styles != null) {
            styleIterator.Create(styles, runtime.GetNameFilter(4), false);
            while (fontSize == null && styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                if (!(styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, textId.Value))) {
                    continue;
                }
                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (propertiesIterator.MoveNext()) {
                    sizeNav = SyncToNavigator(sizeNav, propertiesIterator.Current);
                    if (sizeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                        fontSize = sizeNav.Value;
                        break;
                    }
                }
            }
        }
        // Only a size in points is used: "12pt" gives sz="1200".
        if (fontSize != null && fontSize.EndsWith("pt", StringComparison.Ordinal)) {
            double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(fontSize, "pt")) * 100;
            if (!double.IsNaN(size)) {
                output.WriteStartAttributeLocalName("sz");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                output.WriteEndAttribute();
            }
        }
        WriteNotesDateTimeRunStyle(runtime, context, textId, ParId);
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the a:lvl1pPr the caller has open with its a:defRPr: sz from the font size of the
    /// style named paragraphStyleName (hundredths of a point), then the attributes and children that WriteNotesBodyRunStyle writes
    /// for that style and the paragraph style.
    /// </summary>
    private static void WriteNotesBodyDefRPr(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator paragraphStyleName) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator textBoxIterator = default(ElementContentIterator);
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator sizeNav = default(XPathNavigator);
        XPathNavigator paragraphNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // Here the one style name serves as both the run style and the paragraph style.
        XPathNavigator ParId = paragraphStyleName;
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        string fontSize = null;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (styles != null) {
            styleIterator.Create(styles, runtime.GetNameFilter(4), false);
            while (fontSize == null && styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                if (!(styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, paragraphStyleName.Value))) {
                    continue;
                }
                propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                while (propertiesIterator.MoveNext()) {
                    sizeNav = SyncToNavigator(sizeNav, propertiesIterator.Current);
                    if (sizeNav.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(71))) {
                        fontSize = sizeNav.Value;
                        break;
                    }
                }
            }
        }
        // Only a size in points is used: "12pt" gives sz="1200".
        if (fontSize != null && fontSize.EndsWith("pt", StringComparison.Ordinal)) {
            double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(fontSize, "pt")) * 100;
            if (!double.IsNaN(size)) {
                output.WriteStartAttributeLocalName("sz");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                output.WriteEndAttribute();
            }
        }
        WriteNotesBodyRunStyle(runtime, context, paragraphStyleName, ParId);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the child elements of the a:defRPr whose attributes were just written: for the style
    /// named textId in styles.xml, a:solidFill from its colour (the hex value
    /// without its "#"), then the shadow and fonts through WriteTextShadowAndFonts. When no style has that name
    /// the paragraph style ParId is used instead; with neither, nothing is written.
    /// </summary>
    private static void WriteNotesPlaceholderFillAndFonts(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator ParId, XPathNavigator textId) {
        DescendantIterator styleIterator = default(DescendantIterator);
        ElementContentIterator colorIterator = default(ElementContentIterator);
        XPathNavigator styleNav = default(XPathNavigator);
        XPathNavigator colorNav = default(XPathNavigator);
        XPathNavigator found = null;
        XmlQueryOutput output = runtime.Output;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
        if (styles == null) {
            return;
        }
        string[] names = { textId.Value, ParId.Value };
        for (int nameIndex = 0; found == null && nameIndex < names.Length; nameIndex++) {
            if (string.Equals(names[nameIndex], "")) {
                continue;
            }
            styleIterator.Create(styles, runtime.GetNameFilter(4), false);
            while (styleIterator.MoveNext()) {
                styleNav = SyncToNavigator(styleNav, styleIterator.Current);
                if (styleNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) && string.Equals(styleNav.Value, names[nameIndex])) {
                    found = styleIterator.Current.Clone();
                    break;
                }
            }
        }
        if (found == null) {
            return;
        }
        string color = "";
        colorIterator.Create(found, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (colorIterator.MoveNext()) {
            colorNav = SyncToNavigator(colorNav, colorIterator.Current);
            if (colorNav.MoveToAttribute(runtime.GetAtomizedName(135), runtime.GetAtomizedName(71))) {
                color = XsltFunctions.SubstringAfter(colorNav.Value, "#");
                break;
            }
        }
        if (!string.Equals(color, "")) {
            output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(color);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        WriteTextShadowAndFonts(runtime, found, null, null, null);
    }

    /// <summary>As WriteNotesPlaceholderFillAndFonts, for the next notes list level.</summary>
    private static void WriteNotesDateTimeFillAndFonts(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator ParId, XPathNavigator textId) {
        WriteNotesPlaceholderFillAndFonts(runtime, context, ParId, textId);
    }

    /// <summary>As WriteNotesPlaceholderFillAndFonts, for the next notes list level.</summary>
    private static void WriteNotesBodyFillAndFonts(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator ParId, XPathNavigator textId) {
        WriteNotesPlaceholderFillAndFonts(runtime, context, ParId, textId);
    }

    /// <summary>
    /// Writes the notes text defaults for list levels six to nine, lvl6pPr to lvl9pPr, after the
    /// levels WriteNotesLevel2To5Defaults wrote. They continue ui's steps: marL grows by 457200 EMU (half an inch) per level,
    /// and every level has 12 pt text in the theme's first text colour and minor fonts.
    /// </summary>
    private static void WriteNotesLevel6To9Defaults(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2286000");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2743200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3200400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3657600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Finishes the notes a:lvl1pPr the caller has open for the notes style styleNode: no bullet,
    /// then a:defRPr with sz (hundredths of a point), b and i from its text properties and the rest
    /// of the run properties from WriteKernStrikeAndColors. notesStyleName and styleName are the two names the caller
    /// matched ("name-notes" and "name").
    /// </summary>
    private static void WriteNotesStyleLevel1DefRPr(XmlQueryRuntime x, XPathNavigator styleNode, XPathNavigator notesStyleName, XPathNavigator styleName) {
        ElementContentIterator sizeIterator = default(ElementContentIterator);
        XPathNavigator sizeNav = default(XPathNavigator);
        XmlQueryOutput output = x.Output;
        output.WriteStartElement("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        sizeIterator.Create(styleNode, x.GetAtomizedName(84), x.GetAtomizedName(6));
        while (sizeIterator.MoveNext()) {
            sizeNav = SyncToNavigator(sizeNav, sizeIterator.Current);
            if (sizeNav.MoveToAttribute(x.GetAtomizedName(85), x.GetAtomizedName(71)) && sizeNav.Value.EndsWith("pt", StringComparison.Ordinal)) {
                double size = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(sizeNav.Value, "pt")) * 100;
                if (!double.IsNaN(size)) {
                    output.WriteStartAttributeLocalName("sz");
                    output.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(size)));
                    output.WriteEndAttribute();
                }
                break;
            }
        }
        if (HasChildAttribute(x, styleNode, 84, 6, 160, 71, "bold")) {
            output.WriteStartAttributeLocalName("b");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        if (HasChildAttribute(x, styleNode, 84, 6, 161, 71, "italic")) {
            output.WriteStartAttributeLocalName("i");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
        }
        WriteKernStrikeAndColors(x, styleNode, null, notesStyleName, styleName);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the text of a node into the a:t the caller has open. A text node gives its value,
    /// text:s as many spaces as its text:c count (one by default), text:tab a tab character, and
    /// other elements, such as paragraphs, spans and links, the text of their children the same
    /// way. A line break cannot sit inside a:t, so it adds nothing here.
    /// </summary>
    private static void InsertText(XmlQueryRuntime runtime, XPathNavigator current) {
        ContentIterator children = default(ContentIterator);
        XPathNavigator countNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        if (current.NodeType == XPathNodeType.Text || current.NodeType == XPathNodeType.SignificantWhitespace || current.NodeType == XPathNodeType.Whitespace) {
            output.WriteString(current.Value);
            return;
        }
        if (current.NodeType == XPathNodeType.Element && string.Equals(current.NamespaceURI, runtime.GetAtomizedName(17))) {
            if (string.Equals(current.LocalName, runtime.GetAtomizedName(407))) {
                double count = 1;
                countNav = SyncToNavigator(countNav, current);
                if (countNav.MoveToAttribute(runtime.GetAtomizedName(408), runtime.GetAtomizedName(17))) {
                    count = XsltConvert.ToDouble(countNav.Value);
                }
                for (int index = 0; index < count; index++) {
                    output.WriteString(" ");
                }
                return;
            }
            if (string.Equals(current.LocalName, runtime.GetAtomizedName(406))) {
                output.WriteString("\t");
                return;
            }
            if (string.Equals(current.LocalName, runtime.GetAtomizedName(181))) {
                return;
            }
        }
        children.Create(current);
        while (children.MoveNext()) {
            InsertText(runtime, children.Current);
        }
    }
}
