#pragma warning disable 1591
// The text converter's run and paragraph properties of styles, the paragraph surroundings and
// the body, endnotes and form controls. Style properties are read by their qualified name
// through WriteStyleProperty.

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    // ---- Run and paragraph properties of styles ----

    /// <summary>
    /// Mode template for style:text-properties: the fonts of the run (w:rFonts from
    /// style:font-name, named as the font table names its font-face (WriteFontName), or fo:font-family, for
    /// the Latin, East Asian and complex scripts), bold (w:b, w:bCs), then the rest of the run
    /// properties through WriteItalicRunProperties. paraStylName names the automatic styles whose text properties
    /// apply beneath these (an enclosing span's, the paragraph's): a property that the node does
    /// not set is taken from them, the nearest first.
    /// </summary>
    private static void WriteTextProperties(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> paraStylName) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        XmlQueryNodeSequence properties = XmlQueryNodeSequence.CreateOrReuse(null, node);
        for (int index = 0; index < paraStylName.Count; index++) {
            IList<XPathNavigator> automatic = LookupAutomaticStyle(runtime, node, paraStylName[index].Value);
            if (automatic.Count > 0) {
                ElementContentIterator textProperties = default(ElementContentIterator);
                textProperties.Create(automatic[0], runtime.GetAtomizedName(208), runtime.GetAtomizedName(8));
                while (textProperties.MoveNext()) {
                    properties.AddClone(textProperties.Current);
                }
            }
        }
        string[] names = { "style:font-name", "style:font-name-asian", "style:font-name-complex" };
        string[] values = new string[3];
        XPathNavigator fontName = null;
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), properties);
            values[index] = runtime.EndRtfConstruction(out output).Value;
            for (int item = 0; item < properties.Count && !string.Equals(values[index], ""); item++) {
                fontName = SyncToNavigator(fontName, properties[item]);
                if (fontName.MoveToAttribute(XsltFunctions.SubstringAfter(names[index], ":"), runtime.GetAtomizedName(8))) {
                    runtime.StartRtfConstruction(baseUri, out output);
                    WriteFontName(runtime, node, XmlQueryNodeSequence.CreateOrReuse(null, fontName));
                    values[index] = runtime.EndRtfConstruction(out output).Value;
                    break;
                }
            }
        }
        if (string.Equals(values[0], "")) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:font-family", baseUri), properties);
            values[0] = XsltFunctions.Translate(runtime.EndRtfConstruction(out output).Value, "'", "");
        }
        if (!string.Equals(values[0], "") || !string.Equals(values[1], "") || !string.Equals(values[2], "")) {
            output.WriteStartElement("w", "rFonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (!string.Equals(values[0], "")) {
                output.WriteStartAttributeUnchecked("w", "ascii", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(values[0]);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "hAnsi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(values[0]);
                output.WriteEndAttributeUnchecked();
            }
            if (!string.Equals(values[1], "")) {
                output.WriteStartAttributeUnchecked("w", "eastAsia", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(values[1]);
                output.WriteEndAttributeUnchecked();
            }
            if (!string.Equals(values[2], "")) {
                output.WriteStartAttributeUnchecked("w", "cs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(values[2]);
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
        // fo:font-weight (714) and style:font-weight-complex (715) as w:b and w:bCs: the node's
        // own weight, else bold when a property beneath it is bold.
        int[] weightNames = { 714, 715 };
        int[] weightNamespaces = { 110, 8 };
        string[] weightElements = { "b", "bCs" };
        XPathNavigator weight = null;
        for (int index = 0; index < weightNames.Length; index++) {
            string bold = null;
            for (int item = 0; item < properties.Count && bold == null; item++) {
                weight = SyncToNavigator(weight, properties[item]);
                if (weight.MoveToAttribute(runtime.GetAtomizedName(weightNames[index]), runtime.GetAtomizedName(weightNamespaces[index]))) {
                    bool isBold = string.Equals(weight.Value, "bold") || XsltConvert.ToDouble(weight.Value) >= 600d;
                    bold = isBold ? "1" : item == 0 ? "0" : null;
                }
            }
            if (bold != null) {
                output.WriteStartElement("w", weightElements[index], "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(bold);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
        WriteItalicRunProperties(runtime, node, properties, paraStylName);
    }

    /// <summary>
    /// Writes a font size property (propertyName, e.g. "fo:font-size") of the given text
    /// properties in half-points, as w:sz takes it. A percentage is taken of 12pt.
    /// </summary>
    private static void WriteFontSizeInHalfPoints(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> properties, XPathNavigator propertyName) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, propertyName, properties);
        string size = runtime.EndRtfConstruction(out output).Value;
        double points;
        if (XsltFunctions.Contains(size, "%")) {
            points = 12d * XsltConvert.ToDouble(XsltFunctions.SubstringBefore(size, "%")) / 100d;
        }
        else {
            points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(size, 4);
        }
        output.WriteString(XsltConvert.ToString(System.Math.Round(points * 2d)));
    }

    /// <summary>
    /// Writes the leader of a tab stop for w:leader: from style:leader-text ("." dot, "-" hyphen,
    /// "_" underscore, middle dot) or else style:leader-style (dotted, dash, solid); "none"
    /// when the tab has no leader.
    /// </summary>
    private static void WriteTabLeader(XmlQueryRuntime runtime, XPathNavigator tabStop, IList<XPathNavigator> tab) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:leader-text", baseUri), tab);
        string text = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:leader-style", baseUri), tab);
        string style = runtime.EndRtfConstruction(out output).Value;
        string leader;
        if (string.Equals(text, ".")) leader = "dot";
        else if (string.Equals(text, "-")) leader = "hyphen";
        else if (string.Equals(text, "_")) leader = "underscore";
        else if (string.Equals(text, "\u00B7")) leader = "middleDot";
        else if (string.Equals(style, "dotted")) leader = "dot";
        else if (string.Equals(style, "dash") || string.Equals(style, "long-dash")) leader = "hyphen";
        else if (string.Equals(style, "solid")) leader = "underscore";
        else if (!string.Equals(text, "") && !string.Equals(text, " ")) leader = "dot";
        else leader = "none";
        output.WriteString(leader);
    }

    /// <summary>
    /// Writes the tab stops of paragraph properties (inside the open w:tabs): one w:tab per
    /// style:tab-stop, its kind and leader through WriteTabStopAlignmentAndLeader, its position in twips. ODF measures tab
    /// positions from the paragraph's left margin, Word from the page margin, so the margin is
    /// added.
    /// </summary>
    private static void WriteTabStops(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:margin-left", baseUri), XmlQueryNodeSequence.CreateOrReuse(null, context));
        double margin = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        ElementContentIterator tabStops = default(ElementContentIterator);
        tabStops.Create(context, runtime.GetAtomizedName(541), runtime.GetAtomizedName(8));
        while (tabStops.MoveNext()) {
            ElementContentIterator tabs = default(ElementContentIterator);
            tabs.Create(tabStops.Current, runtime.GetAtomizedName(542), runtime.GetAtomizedName(8));
            while (tabs.MoveNext()) {
                XPathNavigator tab = tabs.Current.Clone();
                XmlQueryNodeSequence tabSequence = XmlQueryNodeSequence.CreateOrReuse(null, tab);
                runtime.StartRtfConstruction(baseUri, out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:position", baseUri), tabSequence);
                double position = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
                runtime.StartRtfConstruction(baseUri, out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:type", baseUri), tabSequence);
                string kind = runtime.EndRtfConstruction(out output).Value;
                output.WriteStartElement("w", "tab", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                XmlQueryItemSequence styleType = XmlQueryItemSequence.CreateOrReuse(null);
                if (string.Equals(kind, "char")) {
                    styleType = XmlQueryItemSequence.CreateOrReuse(styleType, XmlILStorageConverter.StringToAtomicValue("decimal", 1, runtime));
                }
                WriteTabStopAlignmentAndLeader(runtime, tab, styleType);
                output.WriteStartAttribute("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteString(XsltConvert.ToString(System.Math.Round((position + margin) * 20d)));
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes w:ind from paragraph properties, in twips: left and right from fo:margin-left and
    /// fo:margin-right, the first line from fo:text-indent (negative: hanging).
    /// </summary>
    private static void WriteParagraphIndentation(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XmlQueryNodeSequence properties = XmlQueryNodeSequence.CreateOrReuse(null, context);
        string[] names = { "fo:margin-left", "fo:margin-right", "fo:text-indent" };
        string[] values = new string[3];
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), properties);
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        output.WriteStartElement("w", "ind", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        if (!string.Equals(values[0], "")) {
            output.WriteStartAttribute("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteString(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[0], 4) * 20d)));
            output.WriteEndAttribute();
        }
        if (!string.Equals(values[1], "")) {
            output.WriteStartAttribute("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteString(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[1], 4) * 20d)));
            output.WriteEndAttribute();
        }
        if (!string.Equals(values[2], "")) {
            double indent = System.Math.Round(script.PtFromMeasuredUnit(values[2], 4) * 20d);
            output.WriteStartAttribute("w", indent < 0d ? "hanging" : "firstLine", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteString(XsltConvert.ToString(System.Math.Abs(indent)));
            output.WriteEndAttribute();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the page flow of paragraph properties: w:keepNext (fo:keep-with-next="always"),
    /// w:keepLines (fo:keep-together="always"), w:pageBreakBefore (fo:break-before="page") and
    /// w:widowControl (off when fo:widows or fo:orphans is "0").
    /// </summary>
    private static void WriteParagraphPagination(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XmlQueryNodeSequence properties = XmlQueryNodeSequence.CreateOrReuse(null, context);
        string[] names = { "fo:keep-with-next", "fo:keep-together", "fo:break-before", "fo:widows", "fo:orphans" };
        string[] values = new string[5];
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), properties);
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        if (!string.Equals(values[0], "")) {
            output.WriteStartElement("w", "keepNext", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(string.Equals(values[0], "always") ? "1" : "0");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        if (!string.Equals(values[1], "")) {
            output.WriteStartElement("w", "keepLines", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(string.Equals(values[1], "always") ? "1" : "0");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        if (string.Equals(values[2], "page")) {
            output.WriteStartElement("w", "pageBreakBefore", w);
            output.WriteEndElement();
        }
        if (!string.Equals(values[3], "") || !string.Equals(values[4], "")) {
            output.WriteStartElement("w", "widowControl", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(string.Equals(values[3], "0") || string.Equals(values[4], "0") ? "0" : "1");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the alignment asked for the last line of a paragraph (fo:text-align-last): a
    /// justified last line makes Word spread every line (w:jc="distribute").
    /// </summary>
    private static void WriteLastLineJustification(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:text-align-last", baseUri), XmlQueryNodeSequence.CreateOrReuse(null, context));
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "justify")) {
            output.WriteStartElement("w", "jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttribute("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteString("distribute");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes, in twips, the page margin of a page layout on the given side (fo:margin-side),
    /// the distance Word keeps between the page edge and the header or footer.
    /// </summary>
    private static void WritePageMarginInTwips(XmlQueryRuntime runtime, XPathNavigator pageLayout, XPathNavigator side) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("fo:margin-", side.Value), baseUri), XmlQueryNodeSequence.CreateOrReuse(null, pageLayout));
        double points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        output.WriteString(XsltConvert.ToString(System.Math.Round(points * 20d)));
    }

    /// <summary>
    /// Writes the styles that Word documents made from ODF refer to but the styles part may not
    /// define: the "Hyperlink" character style (blue, underlined; the links' styles are based on
    /// it) and the footnote and endnote reference styles (superscript). A style the styles part
    /// already defines under that name is not written again.
    /// </summary>
    private static void WriteHyperlinkAndNoteReferenceStyles(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
        string[] ids = { "Hyperlink", "FootnoteReference", "EndnoteReference" };
        string[] names = { "Hyperlink", "footnote reference", "endnote reference" };
        for (int index = 0; index < ids.Length; index++) {
            bool defined = false;
            if (stylesDocument != null) {
                XPathNavigator nameAttribute = null;
                ElementContentIterator roots = default(ElementContentIterator);
                roots.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (!defined && roots.MoveNext()) {
                    ElementContentIterator containers = default(ElementContentIterator);
                    containers.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (!defined && containers.MoveNext()) {
                        ElementContentIterator styles = default(ElementContentIterator);
                        styles.Create(containers.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                        while (!defined && styles.MoveNext()) {
                            nameAttribute = SyncToNavigator(nameAttribute, styles.Current);
                            defined = nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) && string.Equals(nameAttribute.Value, ids[index]);
                        }
                    }
                }
            }
            if (defined) continue;
            output.WriteStartElement("w", "style", w);
            output.WriteStartAttribute("w", "type", w);
            output.WriteString("character");
            output.WriteEndAttribute();
            output.WriteStartAttribute("w", "styleId", w);
            output.WriteString(ids[index]);
            output.WriteEndAttribute();
            output.WriteStartElement("w", "name", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(names[index]);
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteStartElement("w", "rPr", w);
            if (index == 0) {
                output.WriteStartElement("w", "color", w);
                output.WriteStartAttribute("w", "val", w);
                output.WriteString("0000FF");
                output.WriteEndAttribute();
                output.WriteEndElement();
                output.WriteStartElement("w", "u", w);
                output.WriteStartAttribute("w", "val", w);
                output.WriteString("single");
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
            else {
                output.WriteStartElement("w", "vertAlign", w);
                output.WriteStartAttribute("w", "val", w);
                output.WriteString("superscript");
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the columns of a section (style:section-properties): w:cols with the number of
    /// columns (fo:column-count of style:columns) and the gap between them (fo:column-gap, in
    /// twips).
    /// </summary>
    private static void WriteSectionColumns(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-sections.xsl";
        XmlQueryNodeSequence properties = XmlQueryNodeSequence.CreateOrReuse(null, current);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:column-count", baseUri), properties);
        double count = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:column-gap", baseUri), properties);
        double gap = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        if (double.IsNaN(count) || count < 1d) count = 1d;
        output.WriteStartElement("w", "cols", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttribute("w", "num", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteString(XsltConvert.ToString(count));
        output.WriteEndAttribute();
        output.WriteStartAttribute("w", "space", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteString(XsltConvert.ToString(System.Math.Round(gap * 20d)));
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    // ---- Paragraph surroundings and the body ----

    /// <summary>
    /// Reports what a Word paragraph cannot carry from the ODF paragraph: a tracked change marked
    /// inside it (text:change, text:change-start) that is neither an insertion nor a deletion
    /// (a format change) is converted as plain text. Insertions and deletions are carried by the
    /// runs (ApplyRunTemplates).
    /// </summary>
    private static void ReportTrackedFormatChanges(XmlQueryRuntime runtime, XPathNavigator o) {
        DescendantIterator descendants = default(DescendantIterator);
        descendants.Create(o, runtime.GetTypeFilter(XPathNodeType.Element), false);
        while (descendants.MoveNext()) {
            XPathNavigator node = descendants.Current;
            if ((runtime.IsQNameEqual(node, 457, 21) || runtime.IsQNameEqual(node, 459, 21))
                    && TrackedChange(runtime, node, 711) == null && TrackedChange(runtime, node, 712) == null) {
                runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.trackChanges", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl")));
                return;
            }
        }
    }

    /// <summary>
    /// After a paragraph whose style breaks the page after it (fo:break-after="page"), writes an
    /// empty paragraph holding the page break, so the next content starts on a new page.
    /// </summary>
    private static void WritePageBreakAfterAsParagraph(XmlQueryRuntime runtime, XPathNavigator o) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator attribute = SyncToNavigator(null, o);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            foreach (XPathNavigator style in LookupAutomaticStyle(runtime, o, attribute.Value)) styles.AddClone(style);
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:break-after", baseUri), styles);
        if (!string.Equals(runtime.EndRtfConstruction(out output).Value, "page")) {
            return;
        }
        output.WriteStartElement("w", "p", w);
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "br", w);
        output.WriteStartAttribute("w", "type", w);
        output.WriteString("page");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Marks a heading with a bookmark ("_Ref" and its generated id, numbered by the query's
    /// script) so that references and the table of contents can point at it.
    /// </summary>
    private static void WriteHeadingRefBookmark(XmlQueryRuntime runtime, XPathNavigator o) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        if (!string.Equals(o.LocalName, "h") || !string.Equals(o.NamespaceURI, runtime.GetAtomizedName(21))) {
            return;
        }
        string name = string.Concat("_Ref", runtime.GenerateId(o));
        string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(name);
        if (id == null) {
            runtime.ThrowException("Extension functions cannot return null values.");
        }
        output.WriteStartElement("w", "bookmarkStart", w);
        output.WriteStartAttribute("w", "id", w);
        output.WriteString(id);
        output.WriteEndAttribute();
        output.WriteStartAttribute("w", "name", w);
        output.WriteString(name);
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteStartElement("w", "bookmarkEnd", w);
        output.WriteStartAttribute("w", "id", w);
        output.WriteString(id);
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    /// <summary>
    /// At the start of the document (in its first paragraph): the declarations of the document's
    /// user fields (the office:text children that hold them), through the mode ApplyUserFieldDeclTemplates, which writes
    /// each declaration as a SET field.
    /// </summary>
    private static void WriteUserFieldDeclarations(XmlQueryRuntime runtime, XPathNavigator o) {
        IList<XPathNavigator> bodies = body(runtime);
        for (int index = 0; index < bodies.Count; index++) {
            ElementContentIterator texts = default(ElementContentIterator);
            texts.Create(bodies[index], runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
            while (texts.MoveNext()) {
                ElementContentIterator declarations = default(ElementContentIterator);
                declarations.Create(texts.Current, runtime.GetAtomizedName(198), runtime.GetAtomizedName(21));
                while (declarations.MoveNext()) {
                    ApplyUserFieldDeclTemplates(runtime, declarations.Current);
                }
            }
        }
    }

    /// <summary>
    /// One user field declaration: a hidden SET field that gives the Word bookmark of the field's
    /// name (text:name) its value (office:string-value, else office:value).
    /// </summary>
    private static void WriteUserFieldSetField(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator attribute = SyncToNavigator(null, current);
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
            return;
        }
        string name = attribute.Value;
        attribute = SyncToNavigator(attribute, current);
        string value = "";
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(543), runtime.GetAtomizedName(1))) {
            value = attribute.Value;
        }
        else {
            attribute = SyncToNavigator(attribute, current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(544), runtime.GetAtomizedName(1))) {
                value = attribute.Value;
            }
        }
        output.WriteStartElement("w", "fldSimple", w);
        output.WriteStartAttribute("w", "instr", w);
        output.WriteString(string.Concat(" SET ", XsltFunctions.Translate(name, " ", "_"), " \"", value, "\" "));
        output.WriteEndAttribute();
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "rPr", w);
        output.WriteStartElement("w", "vanish", w);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("w", "t", w);
        output.WriteString(value);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Ends the body with the section properties of the document (WriteSectionProperties), in the columns of the
    /// text:section that ends the body, if one does.
    /// </summary>
    private static void WriteBodySectionProperties(XmlQueryRuntime runtime) {
        XPathNavigator section = null;
        IList<XPathNavigator> bodies = body(runtime);
        if (bodies.Count > 0) {
            ElementContentIterator texts = default(ElementContentIterator);
            texts.Create(bodies[0], runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
            if (texts.MoveNext()) {
                NodeKindContentIterator children = default(NodeKindContentIterator);
                children.Create(texts.Current, XPathNodeType.Element);
                while (children.MoveNext()) {
                    section = runtime.IsQNameEqual(children.Current, 24, 21) ? children.Current.Clone() : null;
                }
            }
        }
        WriteSectionProperties(runtime, section);
    }

    /// <summary>
    /// The section properties of the document: header and footer references (WriteHeaderReferences), a continuous
    /// section start, page size and orientation, and margins, from the master page that the first
    /// paragraph asks for (style:master-page-name of its style), else "Standard", else the first
    /// master page, and its page layout; for a text:section, the columns of its style (ApplySectionPropertiesTemplates).
    /// </summary>
    private static void WriteSectionProperties(XmlQueryRuntime runtime, XPathNavigator section) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-sections.xsl";
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        IList<XPathNavigator> masterPages = FirstMasterPages(runtime);
        // The master page named by the style of the first paragraph or heading of the body.
        string wanted = null;
        IList<XPathNavigator> bodies = body(runtime);
        if (bodies.Count > 0) {
            DescendantIterator paragraphs = default(DescendantIterator);
            paragraphs.Create(bodies[0], runtime.GetTypeFilter(XPathNodeType.Element), false);
            while (wanted == null && paragraphs.MoveNext()) {
                XPathNavigator paragraph = paragraphs.Current;
                if (!string.Equals(paragraph.NamespaceURI, runtime.GetAtomizedName(21)) || !(string.Equals(paragraph.LocalName, "p") || string.Equals(paragraph.LocalName, "h"))) continue;
                XPathNavigator styleName = SyncToNavigator(null, paragraph);
                if (styleName.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                    foreach (XPathNavigator style in LookupMasterBasedStyle(runtime, paragraph, styleName.Value)) {
                        XPathNavigator master = SyncToNavigator(null, style);
                        if (master.MoveToAttribute(runtime.GetAtomizedName(34), runtime.GetAtomizedName(8)) && !string.Equals(master.Value, "")) {
                            wanted = master.Value;
                        }
                    }
                }
                if (wanted == null) wanted = "";
            }
        }
        XPathNavigator masterPage = null;
        for (int pass = 0; pass < 2 && masterPage == null; pass++) {
            string name = pass == 0 ? wanted : "Standard";
            if (string.IsNullOrEmpty(name) || masterPages.Count == 0) continue;
            IList<XPathNavigator> named = LookupMasterPage(runtime, masterPages[0], name);
            if (named.Count > 0) masterPage = named[0];
        }
        if (masterPage == null && masterPages.Count > 0) {
            masterPage = masterPages[0];
        }
        // The page layout properties of the master page, and its header properties.
        XmlQueryNodeSequence layoutProperties = XmlQueryNodeSequence.CreateOrReuse(null);
        XmlQueryNodeSequence headerProperties = XmlQueryNodeSequence.CreateOrReuse(null);
        if (masterPage != null) {
            XPathNavigator layoutName = SyncToNavigator(null, masterPage);
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", baseUri);
            if (stylesDocument != null && layoutName.MoveToAttribute(runtime.GetAtomizedName(113), runtime.GetAtomizedName(8))) {
                foreach (XPathNavigator layout in LookupPageLayout(runtime, stylesDocument, layoutName.Value)) {
                    ElementContentIterator properties = default(ElementContentIterator);
                    properties.Create(layout, runtime.GetAtomizedName(114), runtime.GetAtomizedName(8));
                    while (properties.MoveNext()) layoutProperties.AddClone(properties.Current);
                    ElementContentIterator headerStyles = default(ElementContentIterator);
                    headerStyles.Create(layout, runtime.GetAtomizedName(546), runtime.GetAtomizedName(8));
                    while (headerStyles.MoveNext()) headerProperties.AddClone(headerStyles.Current);
                }
            }
        }
        string[] names = { "fo:page-width", "fo:page-height", "style:print-orientation", "fo:margin-top", "fo:margin-bottom", "fo:margin-left", "fo:margin-right" };
        string[] values = new string[names.Length];
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), layoutProperties);
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:min-height", baseUri), headerProperties);
        double headerHeight = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:margin-bottom", baseUri), headerProperties);
        double headerSpacing = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        // A4 and 2cm margins when the styles part gives no page layout.
        double width = string.Equals(values[0], "") ? 595.3d : script.PtFromMeasuredUnit(values[0], 4);
        double height = string.Equals(values[1], "") ? 841.9d : script.PtFromMeasuredUnit(values[1], 4);
        double top = string.Equals(values[3], "") ? 56.7d : script.PtFromMeasuredUnit(values[3], 4);
        double bottom = string.Equals(values[4], "") ? 56.7d : script.PtFromMeasuredUnit(values[4], 4);
        double left = string.Equals(values[5], "") ? 56.7d : script.PtFromMeasuredUnit(values[5], 4);
        double right = string.Equals(values[6], "") ? 56.7d : script.PtFromMeasuredUnit(values[6], 4);
        // ODF measures the top margin to the header; Word measures it to the text, and the header
        // distance to the header.
        double header = top;
        if (headerProperties.Count > 0) {
            top = top + headerHeight + headerSpacing;
        }
        output.WriteStartElement("w", "sectPr", w);
        if (masterPage != null) {
            WriteHeaderReferences(runtime, masterPage);
        }
        // Every section break is continuous: the text after a text:section stays on its page.
        output.WriteStartElement("w", "type", w);
        output.WriteStartAttribute("w", "val", w);
        output.WriteString("continuous");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteStartElement("w", "pgSz", w);
        output.WriteStartAttribute("w", "w", w);
        output.WriteString(XsltConvert.ToString(System.Math.Round(width * 20d)));
        output.WriteEndAttribute();
        output.WriteStartAttribute("w", "h", w);
        output.WriteString(XsltConvert.ToString(System.Math.Round(height * 20d)));
        output.WriteEndAttribute();
        if (string.Equals(values[2], "landscape")) {
            output.WriteStartAttribute("w", "orient", w);
            output.WriteString("landscape");
            output.WriteEndAttribute();
        }
        output.WriteEndElement();
        output.WriteStartElement("w", "pgMar", w);
        string[] sides = { "top", "right", "bottom", "left", "header", "footer", "gutter" };
        double[] sizes = { top, right, bottom, left, header, bottom, 0d };
        // With a page layout, WriteFooterAndGutterAttributes writes the footer distance and the gutter from it.
        for (int index = 0; index < (layoutProperties.Count > 0 ? 5 : sides.Length); index++) {
            output.WriteStartAttribute("w", sides[index], w);
            output.WriteString(XsltConvert.ToString(System.Math.Round(sizes[index] * 20d)));
            output.WriteEndAttribute();
        }
        if (layoutProperties.Count > 0) {
            WriteFooterAndGutterAttributes(runtime, layoutProperties[0], XmlQueryNodeSequence.Empty, headerProperties, XmlQueryNodeSequence.Empty, XmlQueryNodeSequence.Empty);
        }
        output.WriteEndElement();
        XPathNavigator sectionStyle = section == null ? null : SyncToNavigator(null, section);
        if (sectionStyle != null && sectionStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            IList<XPathNavigator> styles = LookupSectionStyle(runtime, section, sectionStyle.Value);
            for (int index = 0; index < styles.Count; index++) {
                ElementContentIterator properties = default(ElementContentIterator);
                properties.Create(styles[index], runtime.GetAtomizedName(107), runtime.GetAtomizedName(8));
                while (properties.MoveNext()) {
                    ApplySectionPropertiesTemplates(runtime, properties.Current);
                }
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// One annotation (office:annotation) as a Word comment: w:comment numbered by its place among
    /// the annotations before it, with its author (dc:creator), date (dc:date), and paragraphs.
    /// </summary>
    private static void WriteComment(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        int number = 0;
        XPathPrecedingDocOrderIterator preceding = default(XPathPrecedingDocOrderIterator);
        preceding.Create(current, runtime.GetTypeFilter(XPathNodeType.Element));
        while (preceding.MoveNext()) {
            if (runtime.IsQNameEqual(preceding.Current, 54, 1)) number++;
        }
        string author = "", date = "";
        NodeKindContentIterator children = default(NodeKindContentIterator);
        children.Create(current, XPathNodeType.Element);
        while (children.MoveNext()) {
            if (!string.Equals(children.Current.NamespaceURI, "http://purl.org/dc/elements/1.1/")) continue;
            if (string.Equals(children.Current.LocalName, "creator")) author = children.Current.Value;
            else if (string.Equals(children.Current.LocalName, "date")) date = children.Current.Value;
        }
        output.WriteStartElement("w", "comment", w);
        output.WriteStartAttribute("w", "id", w);
        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(number)));
        output.WriteEndAttribute();
        output.WriteStartAttribute("w", "author", w);
        output.WriteString(author);
        output.WriteEndAttribute();
        if (!string.Equals(date, "")) {
            output.WriteStartAttribute("w", "date", w);
            output.WriteString(XsltFunctions.Contains(date, ".") ? XsltFunctions.SubstringBefore(date, ".") : date);
            output.WriteEndAttribute();
        }
        int position = 0;
        children.Create(current, XPathNodeType.Element);
        while (children.MoveNext()) {
            if (string.Equals(children.Current.NamespaceURI, "http://purl.org/dc/elements/1.1/")) continue;
            position++;
            ApplyDefaultTemplates(runtime, children.Current, XsltConvert.ToDouble(position));
        }
        output.WriteEndElement();
    }

    // ---- Endnotes ----

    /// <summary>
    /// Writes w:endnotePr from the endnote configuration (text:notes-configuration of class
    /// "endnote"): the numbering format (style:num-format, through WriteNumberFormat), the first number
    /// (text:start-value) and where numbering restarts; with wide "yes" also the separator notes
    /// 0 and 1.
    /// </summary>
    private static void WriteEndnoteProperties(XmlQueryRuntime runtime, XPathNavigator renderXsl, XPathNavigator wide) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator attribute = null;
        output.WriteStartElement("w", "endnotePr", w);
        output.WriteStartElement("w", "pos", w);
        output.WriteStartAttribute("w", "val", w);
        output.WriteString("docEnd");
        output.WriteEndAttribute();
        output.WriteEndElement();
        XmlQueryNodeSequence formatSequence = XmlQueryNodeSequence.CreateOrReuse(null);
        attribute = SyncToNavigator(attribute, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(175), runtime.GetAtomizedName(8))) {
            formatSequence.AddClone(attribute);
            output.WriteStartElement("w", "numFmt", w);
            output.WriteStartAttribute("w", "val", w);
            WriteNumberFormat(runtime, formatSequence);
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21))) {
            output.WriteStartElement("w", "numStart", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(attribute.Value) + 1d));
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(263), runtime.GetAtomizedName(21))) {
            output.WriteStartElement("w", "numRestart", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(string.Equals(attribute.Value, "document") ? "continuous" : "eachSect");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        if (string.Equals(wide.Value, "yes")) {
            for (int id = 0; id < 2; id++) {
                output.WriteStartElement("w", "endnote", w);
                output.WriteStartAttribute("w", "id", w);
                output.WriteString(id == 0 ? "0" : "1");
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the reference to an endnote (w:endnoteReference), numbered as the endnotes part
    /// numbers its notes (through WriteNoteReferenceId); a note with its own citation text keeps that text as a
    /// custom mark. Nothing is written inside a frame's text, as for footnotes.
    /// </summary>
    private static void WriteEndnoteReference(XmlQueryRuntime runtime, XPathNavigator renderXsl) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        ancestors.Create(renderXsl, runtime.GetNameFilter(8), false);
        if (ancestors.MoveNext()) {
            return;
        }
        XmlQueryNodeSequence idSequence = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator attribute = SyncToNavigator(null, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21))) {
            idSequence.AddClone(attribute);
        }
        string customMark = null;
        ElementContentIterator citations = default(ElementContentIterator);
        citations.Create(renderXsl, runtime.GetAtomizedName(264), runtime.GetAtomizedName(21));
        while (citations.MoveNext()) {
            attribute = SyncToNavigator(attribute, citations.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(265), runtime.GetAtomizedName(21))) {
                customMark = citations.Current.Value;
                break;
            }
        }
        output.WriteStartElement("w", "endnoteReference", w);
        output.WriteStartAttributeUnchecked("w", "id", w);
        WriteNoteReferenceId(runtime, renderXsl, renderXsl, idSequence);
        output.WriteEndAttributeUnchecked();
        if (customMark != null) {
            output.WriteStartAttributeUnchecked("w", "customMarkFollows", w);
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        output.WriteEndElement();
        if (customMark != null) {
            output.WriteStartElement("w", "t", w);
            output.WriteString(customMark);
            output.WriteEndElement();
        }
    }

    // ---- Form controls (the mode up) ----

    /// <summary>
    /// Writes a form control as a Word legacy form field in runs: a check box as FORMCHECKBOX
    /// (checked after form:current-state or form:state), a list or combo box as FORMDROPDOWN with
    /// one entry per item or option label, any other control as FORMTEXT holding its value
    /// (form:current-value, form:value or form:label). The field is named after form:name.
    /// </summary>
    private static void WriteLegacyFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        const string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        string formNamespace = current.NamespaceURI;
        string kind = current.LocalName;
        XPathNavigator attribute = current.Clone();
        string name = attribute.MoveToAttribute("name", formNamespace) ? attribute.Value : "";
        string value = "";
        string[] valueNames = { "current-value", "value", "label" };
        for (int index = 0; index < valueNames.Length && value.Length == 0; index++) {
            attribute = SyncToNavigator(attribute, current);
            if (attribute.MoveToAttribute(valueNames[index], formNamespace)) value = attribute.Value;
        }
        bool checkBox = string.Equals(kind, "checkbox");
        bool dropDown = string.Equals(kind, "listbox") || string.Equals(kind, "combobox");
        // Begin, with the form field data.
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "fldChar", w);
        output.WriteStartAttribute("w", "fldCharType", w);
        output.WriteString("begin");
        output.WriteEndAttribute();
        output.WriteStartElement("w", "ffData", w);
        output.WriteStartElement("w", "name", w);
        output.WriteStartAttribute("w", "val", w);
        output.WriteString(name.Length > 20 ? name.Substring(0, 20) : name);
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteStartElement("w", "enabled", w);
        output.WriteEndElement();
        output.WriteStartElement("w", "calcOnExit", w);
        output.WriteStartAttribute("w", "val", w);
        output.WriteString("0");
        output.WriteEndAttribute();
        output.WriteEndElement();
        if (checkBox) {
            attribute = SyncToNavigator(attribute, current);
            string state = attribute.MoveToAttribute("current-state", formNamespace) ? attribute.Value : "";
            if (string.Equals(state, "")) {
                attribute = SyncToNavigator(attribute, current);
                state = attribute.MoveToAttribute("state", formNamespace) ? attribute.Value : "";
            }
            output.WriteStartElement("w", "checkBox", w);
            output.WriteStartElement("w", "sizeAuto", w);
            output.WriteEndElement();
            output.WriteStartElement("w", "default", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(string.Equals(state, "checked") ? "1" : "0");
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        else if (dropDown) {
            output.WriteStartElement("w", "ddList", w);
            NodeKindContentIterator items = default(NodeKindContentIterator);
            items.Create(current, XPathNodeType.Element);
            while (items.MoveNext()) {
                XPathNavigator label = items.Current.Clone();
                string entry = label.MoveToAttribute("label", formNamespace) ? label.Value : items.Current.Value;
                output.WriteStartElement("w", "listEntry", w);
                output.WriteStartAttribute("w", "val", w);
                output.WriteString(entry);
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("w", "textInput", w);
            output.WriteStartElement("w", "default", w);
            output.WriteStartAttribute("w", "val", w);
            output.WriteString(value);
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        // The field code.
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "instrText", w);
        output.WriteStartAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteString("preserve");
        output.WriteEndAttribute();
        output.WriteString(checkBox ? " FORMCHECKBOX " : (dropDown ? " FORMDROPDOWN " : " FORMTEXT "));
        output.WriteEndElement();
        output.WriteEndElement();
        if (!checkBox && !dropDown) {
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "fldChar", w);
            output.WriteStartAttribute("w", "fldCharType", w);
            output.WriteString("separate");
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "t", w);
            output.WriteStartAttribute("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteString("preserve");
            output.WriteEndAttribute();
            // Word shows an empty text field as five en spaces.
            output.WriteString(value.Length != 0 ? value : "\u2002\u2002\u2002\u2002\u2002");
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "fldChar", w);
        output.WriteStartAttribute("w", "fldCharType", w);
        output.WriteString("end");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>A form control of the second kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteNumberFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the third kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteFormattedTextFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the fourth kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WritePasswordFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the fifth kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteTextAreaFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the sixth kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteComboBoxFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the seventh kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteListBoxFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>A form control of the eighth kind: a legacy form field, as WriteLegacyFormField writes it.</summary>
    private static void WriteCheckBoxFormField(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteLegacyFormField(runtime, current);
    }

    /// <summary>
    /// A form control that Word's legacy form fields cannot hold: only a conversion message is
    /// sent, and the control is left out.
    /// </summary>
    private static void ReportButtonFormControl(XmlQueryRuntime runtime) {
        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.formControl", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-forms.xsl")));
    }
}
