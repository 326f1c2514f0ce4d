// Package-level parts: presentation, masters, layouts, slides, notes, drawings, package rels.
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    private const string PackageZipNs = "urn:cleverage:xmlns:post-processings:zip";
    private const string PresentationMlNs = "http://schemas.openxmlformats.org/presentationml/2006/main";
    private const string PackageRelationshipsNs = "http://schemas.openxmlformats.org/package/2006/relationships";
    private const string OfficeRelTypes = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
    private const string OdfToOoxUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/odf2oox.xsl";
    // Layouts per slide master, numbered from index + (index - 1) * 10 (see WriteMastersThemesAndPresentation and WriteSlideMasterRelationships).
    private const int LayoutsPerMaster = 11;

    // ---------------------------------------------------------------- helpers

    private static void WriteStartPackageEntry(XmlQueryOutput output, string target) {
        output.WriteStartElement("pzip", "entry", PackageZipNs);
        output.WriteStartAttribute("pzip", "target", PackageZipNs);
        output.WriteString(target);
        output.WriteEndAttribute();
    }

    private static void WriteRelationship(XmlQueryOutput output, string id, string type, string target) {
        output.WriteStartElement("", "Relationship", PackageRelationshipsNs);
        WriteLocalAttribute(output, "Id", id);
        WriteLocalAttribute(output, "Type", type);
        WriteLocalAttribute(output, "Target", target);
        output.WriteEndElement();
    }

    /// <summary>Opens a PresentationML root element with the a, r and p prefixes declared.</summary>
    private static void WriteStartPresentationRoot(XmlQueryOutput output, string localName) {
        // The p root element is left open for the caller's children and its closing
        // WriteEndElement. Only a and r are declared here; p is bound by the element's own prefix.
        output.WriteStartElement("p", localName, PresentationMlNs);
        output.WriteNamespaceDeclaration("a", DrawingMainNs);
        output.WriteNamespaceDeclaration("r", RelationshipsNs);
    }

    /// <summary>The draw:page elements of content.xml, in document order.</summary>
    private static List<XPathNavigator> CollectSlidePages(XmlQueryRuntime runtime) {
        // An empty list, not null, comes back when content.xml cannot be loaded, so
        // WritePresentationParts then writes no slide ids, no slide relationships and no slide
        // overrides.
        List<XPathNavigator> pages = new List<XPathNavigator>();
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", OdfToOoxUri);
        if (content == null) {
            return pages;
        }
        // There is one iterator per level of the path from the document root down to the pages.
        // Each inner iterator is re-created for every parent, so all matching parents are walked,
        // not only the first.
        ElementContentIterator documents = default(ElementContentIterator), bodies = default(ElementContentIterator), presentations = default(ElementContentIterator), pageIterator = default(ElementContentIterator);
        documents.Create(content, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
        while (documents.MoveNext()) {
            bodies.Create(documents.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
            while (bodies.MoveNext()) {
                presentations.Create(bodies.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                while (presentations.MoveNext()) {
                    pageIterator.Create(presentations.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                    while (pageIterator.MoveNext()) {
                        // Current is cloned because the iterator moves its own navigator on the
                        // next MoveNext. Without Clone, every stored entry would end up on the
                        // iterator's last position.
                        pages.Add(pageIterator.Current.Clone());
                    }
                }
            }
        }
        return pages;
    }

    /// <summary>The master pages of styles.xml, found the same way WriteMastersThemesAndPresentation numbers them.</summary>
    private static List<XPathNavigator> CollectMasterPages(XmlQueryRuntime runtime) {
        List<XPathNavigator> masters = new List<XPathNavigator>();
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", OdfToOoxUri);
        if (styles == null) {
            return masters;
        }
        DescendantIterator masterIterator = default(DescendantIterator);
        // The false argument leaves the styles.xml root itself out. Matches come in document
        // order, so masters[0] is the first master page of the file, the one ReadSlideSize and the
        // notes master read.
        masterIterator.Create(styles, runtime.GetNameFilter(0), false);
        while (masterIterator.MoveNext()) {
            masters.Add(masterIterator.Current.Clone());
        }
        return masters;
    }

    /// <summary>The master page whose style:name is masterName, or null.</summary>
    private static XPathNavigator FindMasterPage(XmlQueryRuntime runtime, string masterName) {
        // Each call reloads and rescans every master page. With duplicate names the first in
        // document order wins; no match gives null, which WriteSlideMaster passes on to its
        // background and frame lookups.
        foreach (XPathNavigator master in CollectMasterPages(runtime)) {
            if (string.Equals(ReadOwnAttribute(runtime, master, 40, 6), masterName)) {
                return master;
            }
        }
        return null;
    }

    /// <summary>The style:handout-master of styles.xml, or null.</summary>
    private static XPathNavigator FindHandoutMaster(XmlQueryRuntime runtime) {
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", OdfToOoxUri);
        if (styles == null) {
            return null;
        }
        // The path is walked one level at a time, but the search returns at the first section
        // holding a matching child, so any later handout master in styles.xml is never read.
        ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), handouts = default(ElementContentIterator);
        roots.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (roots.MoveNext()) {
            sections.Create(roots.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                handouts.Create(sections.Current, runtime.GetAtomizedName(506), runtime.GetAtomizedName(6));
                if (handouts.MoveNext()) {
                    // The result is cloned so it keeps its position once the iterator is dropped;
                    // the caller keeps it for the whole of WritePresentationParts.
                    return handouts.Current.Clone();
                }
            }
        }
        return null;
    }

    /// <summary>The first direct draw:frame child of page whose presentation:class is presentationClass.</summary>
    private static XPathNavigator FindClassFrame(XmlQueryRuntime runtime, XPathNavigator page, string presentationClass) {
        // A null page gives null instead of an iteration. This happens when FindMasterPage found
        // no master or when WriteNotesSlide's page has no notes child.
        if (page == null) {
            return null;
        }
        ElementContentIterator frames = default(ElementContentIterator);
        // Only direct frame children are examined, so frames nested in groups are not found. The
        // first frame in document order whose class matches is returned, cloned so it survives the
        // loop.
        frames.Create(page, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            if (string.Equals(ReadOwnAttribute(runtime, frames.Current, 119, 26), presentationClass)) {
                return frames.Current.Clone();
            }
        }
        return null;
    }

    /// <summary>Writes p:nvGrpSpPr and p:grpSpPr of a shape tree.</summary>
    private static void WriteShapeTreeGroupProperties(XmlQueryOutput output) {
        // The group's own cNvPr takes id 1. This is why the shape writers in this class start
        // their counters at 1 and pre-increment them, so the first real shape gets id 2.
        output.WriteStartElement("p", "nvGrpSpPr", PresentationMlNs);
        output.WriteStartElement("p", "cNvPr", PresentationMlNs);
        WriteLocalAttribute(output, "id", "1");
        WriteLocalAttribute(output, "name", "");
        output.WriteEndElement();
        WriteEmptyDrawingElement(output, "p", "cNvGrpSpPr", PresentationMlNs);
        WriteEmptyDrawingElement(output, "p", "nvPr", PresentationMlNs);
        output.WriteEndElement();
        output.WriteStartElement("p", "grpSpPr", PresentationMlNs);
        output.WriteStartElement("a", "xfrm", DrawingMainNs);
        WriteEmptyDrawingElement(output, "a", "off", DrawingMainNs, "x", "0", "y", "0");
        WriteEmptyDrawingElement(output, "a", "ext", DrawingMainNs, "cx", "0", "cy", "0");
        WriteEmptyDrawingElement(output, "a", "chOff", DrawingMainNs, "x", "0", "y", "0");
        WriteEmptyDrawingElement(output, "a", "chExt", DrawingMainNs, "cx", "0", "cy", "0");
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the non-visual properties of a shape: cNvPr with id and name, the given cNv element
    /// and nvPr, with a placeholder when placeholderType is not null.
    /// </summary>
    private static void WriteNonVisualShapeProperties(XmlQueryOutput output, string wrapper, string drawingElement, int id, string name, string placeholderType, string placeholderIndex) {
        output.WriteStartElement("p", wrapper, PresentationMlNs);
        output.WriteStartElement("p", "cNvPr", PresentationMlNs);
        // The int id goes through the XPath number-to-string conversion, which gives plain digits
        // such as 2 for whole numbers.
        WriteLocalAttribute(output, "id", XsltConvert.ToString((double)id));
        WriteLocalAttribute(output, "name", name);
        output.WriteEndElement();
        output.WriteStartElement("p", drawingElement, PresentationMlNs);
        // spLocks noGrp is added only for placeholder shapes written with cNvSpPr. A group or
        // graphic frame given a placeholder type still gets an empty cNv element.
        if (placeholderType != null && string.Equals(drawingElement, "cNvSpPr")) {
            WriteEmptyDrawingElement(output, "a", "spLocks", DrawingMainNs, "noGrp", "1");
        }
        output.WriteEndElement();
        output.WriteStartElement("p", "nvPr", PresentationMlNs);
        if (placeholderType != null) {
            output.WriteStartElement("p", "ph", PresentationMlNs);
            // An empty placeholderType still writes p:ph, just without a type attribute. Content
            // placeholders of the layouts and body frames of WriteSlideFrame rely on this. A null
            // placeholderIndex leaves idx out.
            if (placeholderType.Length != 0) {
                WriteLocalAttribute(output, "type", placeholderType);
            }
            if (placeholderIndex != null) {
                WriteLocalAttribute(output, "idx", placeholderIndex);
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Writes a placeholder p:sp holding one paragraph with the given prompt text.</summary>
    private static void WritePromptPlaceholder(XmlQueryRuntime runtime, int id, string name, string placeholderType, string placeholderIndex, XPathNavigator frame, string prompt) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "sp", PresentationMlNs);
        WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", id, name, placeholderType, placeholderIndex);
        output.WriteStartElement("p", "spPr", PresentationMlNs);
        // Every layout prompt passes a null frame, and then p:spPr is written empty with no
        // transform.
        if (frame != null) {
            WriteShapeTransform(runtime, frame, "", "");
        }
        output.WriteEndElement();
        output.WriteStartElement("p", "txBody", PresentationMlNs);
        WriteEmptyDrawingElement(output, "a", "bodyPr", DrawingMainNs);
        WriteEmptyDrawingElement(output, "a", "lstStyle", DrawingMainNs);
        output.WriteStartElement("a", "p", DrawingMainNs);
        // A non-empty prompt becomes a single run. An empty prompt, as the notes master's slide
        // image placeholder passes, leaves only end-of-paragraph run properties, so the text body
        // still holds one a:p.
        if (prompt.Length != 0) {
            output.WriteStartElement("a", "r", DrawingMainNs);
            WriteEmptyDrawingElement(output, "a", "rPr", DrawingMainNs, "lang", "en-US");
            output.WriteStartElement("a", "t", DrawingMainNs);
            output.WriteString(prompt);
            output.WriteEndElement();
            output.WriteEndElement();
        } else {
            WriteEmptyDrawingElement(output, "a", "endParaRPr", DrawingMainNs, "lang", "en-US");
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Writes the standard colour map of a master.</summary>
    private static void WriteColorMap(XmlQueryOutput output) {
        // The strings are attribute name and value pairs: bg1 maps to lt1, tx1 to dk1, bg2 to lt2,
        // tx2 to dk2, and each accent and hyperlink colour maps to itself.
        WriteEmptyDrawingElement(output, "p", "clrMap", PresentationMlNs,
            "bg1", "lt1", "tx1", "dk1", "bg2", "lt2", "tx2", "dk2",
            "accent1", "accent1", "accent2", "accent2", "accent3", "accent3", "accent4", "accent4",
            "accent5", "accent5", "accent6", "accent6", "hlink", "hlink", "folHlink", "folHlink");
    }

    /// <summary>Writes p:bg: a solid colour from the page's drawing-page style, else the theme background.</summary>
    private static void WritePageBackground(XmlQueryRuntime runtime, XPathNavigator page, string fileName) {
        XmlQueryOutput output = runtime.Output;
        // The page's own style attribute names a style, which is looked up in fileName: styles.xml
        // for masters, notes and handout masters, content.xml for slides. A missing attribute
        // searches for the empty name.
        XPathNavigator style = FindStyleByName(runtime, fileName, ReadOwnAttribute(runtime, page, 27, 9) ?? "");
        string fill = ReadChildAttribute(runtime, style, 372, 6, 60, 9);
        string color = ReadChildAttribute(runtime, style, 372, 6, 61, 9);
        output.WriteStartElement("p", "bg", PresentationMlNs);
        // Only a fill of exactly "solid" with a colour present gives an explicit background. Any
        // other fill value, no style, or a solid fill without colour all fall back to the theme
        // background reference.
        if (string.Equals(fill, "solid") && color != null) {
            output.WriteStartElement("p", "bgPr", PresentationMlNs);
            WriteSolidColor(output, color);
            WriteEmptyDrawingElement(output, "a", "effectLst", DrawingMainNs);
            output.WriteEndElement();
        } else {
            output.WriteStartElement("p", "bgRef", PresentationMlNs);
            WriteLocalAttribute(output, "idx", "1001");
            WriteEmptyDrawingElement(output, "a", "schemeClr", DrawingMainNs, "val", "bg1");
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>The slide size in EMU from the page layout of the first master page (4:3 by default).</summary>
    private static string[] ReadSlideSize(XmlQueryRuntime runtime) {
        // These defaults are overwritten in place only when a matching layout gives both
        // dimensions; otherwise they are returned unchanged.
        string[] size = { "9144000", "6858000" };
        List<XPathNavigator> masters = CollectMasterPages(runtime);
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", OdfToOoxUri);
        if (masters.Count == 0 || styles == null) {
            return size;
        }
        // Only the first master's layout name selects the page layout. Later masters' layouts are
        // never consulted, so the whole presentation gets one slide size.
        string layoutName = ReadOwnAttribute(runtime, masters[0], 357, 6);
        ElementContentIterator roots = default(ElementContentIterator), sections = default(ElementContentIterator), layouts = default(ElementContentIterator);
        roots.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
        while (roots.MoveNext()) {
            sections.Create(roots.Current, runtime.GetAtomizedName(39), runtime.GetAtomizedName(1));
            while (sections.MoveNext()) {
                layouts.Create(sections.Current, runtime.GetAtomizedName(362), runtime.GetAtomizedName(6));
                while (layouts.MoveNext()) {
                    // Layouts with another name are skipped. The first layout whose name matches
                    // ends the search, even when it lacks width or height, and then the defaults
                    // are kept for both.
                    if (!string.Equals(ReadOwnAttribute(runtime, layouts.Current, 40, 6), layoutName)) {
                        continue;
                    }
                    string width = ReadChildAttribute(runtime, layouts.Current, 363, 6, 364, 71);
                    string height = ReadChildAttribute(runtime, layouts.Current, 363, 6, 365, 71);
                    // Both dimensions must be present, so a layout with only a width keeps the
                    // default size for both rather than mixing values. Each length goes to
                    // centimetres first, then to EMU text.
                    if (width != null && height != null) {
                        size[0] = CmToEmuText(LengthInCm(width));
                        size[1] = CmToEmuText(LengthInCm(height));
                    }
                    return size;
                }
            }
        }
        return size;
    }

    // ---------------------------------------------------------------- package relationships

    /// <summary>Writes the package relationships: the presentation and the core and extended properties.</summary>
    private static void WriteRootRelationships(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Relationships", PackageRelationshipsNs);
        // The ids rId1 to rId3 are fixed. The three targets are the parts that
        // WritePresentationParts and WriteDocumentProperties write.
        WriteRelationship(output, "rId1", OfficeRelTypes + "officeDocument", "ppt/presentation.xml");
        WriteRelationship(output, "rId2", "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties", "docProps/core.xml");
        WriteRelationship(output, "rId3", OfficeRelTypes + "extended-properties", "docProps/app.xml");
        output.WriteEndElement();
    }

    // ---------------------------------------------------------------- slide masters and layouts

    /// <summary>
    /// Writes the p:sldMaster of master number index: background, title placeholder, the body
    /// placeholder chain (WriteMasterBodyPlaceholder), colour map, the nine layout ids of hm's relationships, and text
    /// styles built from the master's "-title" and "-outlineN" styles.
    /// </summary>
    private static void WriteSlideMaster(XmlQueryRuntime runtime, IList<XPathNavigator> masterName, double index, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        // Only the first node of masterName serves as the name string. The list itself is passed
        // whole to the title and body writers.
        string name = FirstValue(masterName);
        // A null result still gives a complete master: the background falls back to the theme
        // reference, the title becomes a prompt placeholder, and the body placeholder chain is
        // skipped.
        XPathNavigator masterPage = FindMasterPage(runtime, name);
        WriteStartPresentationRoot(output, "sldMaster");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        WritePageBackground(runtime, masterPage, "styles.xml");
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        XPathNavigator titleFrame = FindClassFrame(runtime, masterPage, "title");
        if (titleFrame != null) {
            // The master's own title frame: WriteMasterTitleSpPrAndText writes its shape properties and text body.
            output.WriteStartElement("p", "sp", PresentationMlNs);
            WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", 2, "Title Placeholder 1", "title", null);
            // The title frame's position is passed as the text "1". The master name is passed both
            // as the node list and as a text fragment, in the argument forms
            // WriteMasterTitleSpPrAndText takes.
            XPathNavigator position = runtime.TextRtfConstruction("1", OdfToOoxUri);
            WriteMasterTitleSpPrAndText(runtime, titleFrame, "1", masterName, position, masterName, index, vmlPageNo, runtime.TextRtfConstruction(name, OdfToOoxUri));
            output.WriteEndElement();
        } else {
            WritePromptPlaceholder(runtime, 2, "Title Placeholder 1", "title", null, null, "Click to edit Master title style");
        }
        if (masterPage != null) {
            // The body placeholder, then (through WriteLayoutDatePlaceholder) the date, footer and number placeholders.
            WriteMasterBodyPlaceholder(runtime, masterPage, masterName);
        }
        output.WriteEndElement();
        output.WriteEndElement();
        WriteColorMap(output);
        output.WriteStartElement("p", "sldLayoutIdLst", PresentationMlNs);
        // Ids come in blocks of LayoutsPerMaster + 1 = 12. Master index 1 owns 2147483648, and its
        // layouts take 2147483649 to 2147483659. Index 2 starts at 2147483660, the value
        // WritePresentationParts writes as its sldMasterId, and its layouts take 2147483661 to
        // 2147483671, so no two ids collide.
        double firstId = 2147483648d + (index - 1d) * (LayoutsPerMaster + 1);
        for (int layout = 1; layout <= LayoutsPerMaster; layout++) {
            output.WriteStartElement("p", "sldLayoutId", PresentationMlNs);
            // firstId is a double, so the sum stays exact above the int range and is formatted as
            // plain digits.
            WriteLocalAttribute(output, "id", XsltConvert.ToString(firstId + layout));
            output.WriteStartAttribute("r", "id", RelationshipsNs);
            // Layout n of this master is referenced as rIdn, for n from 1 to 11 in order. The
            // master's relationships part has to list its layouts under those same ids.
            output.WriteString("rId" + layout);
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteStartElement("p", "txStyles", PresentationMlNs);
        output.WriteStartElement("p", "titleStyle", PresentationMlNs);
        // The title level takes the master's "-title" style and defaults to centred when that
        // style gives no alignment. A missing style still writes the level with the tx1 fill.
        WriteMasterLevelStyle(runtime, 1, FindStyleByName(runtime, "styles.xml", name + "-title"), "ctr");
        output.WriteEndElement();
        output.WriteStartElement("p", "bodyStyle", PresentationMlNs);
        WriteMasterBodyStyle(runtime, name, masterName, index, vmlPageNo);
        output.WriteEndElement();
        output.WriteStartElement("p", "otherStyle", PresentationMlNs);
        // otherStyle gets only a plain level 1, with no style and no default alignment.
        WriteMasterLevelStyle(runtime, 1, null, null);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the nine levels of the master's body text style from its "-outline1" to
    /// "-outline9" styles: level 1 through WriteMasterLevel1ParagraphProperties inside a:lvl1pPr, then WriteMasterLevel2Style, WriteMasterLevel3Style, WriteMasterLevel4Style, WriteMasterLevel5Style, WriteMasterLevel6Style, WriteMasterLevel8Style and
    /// WriteMasterLevel9Style; level 7 from its indents, spacing, bullet and run size here, with the rest of its
    /// a:defRPr from WriteMasterLevel7DefRPrEnd. A master whose outline styles end before level 4 takes the default levels
    /// 4 to 9 from no, one whose styles end at level 4 the default levels 5 to 9 from WriteUnbulletedLevel5To8Styles; any
    /// other missing level gets the plain level properties.
    /// </summary>
    private static void WriteMasterBodyStyle(XmlQueryRuntime runtime, string name, IList<XPathNavigator> masterName, double smId, double vmlPageNo) {
        XmlQueryOutput output = runtime.Output;
        string prefix = name + "-outline";
        // Both prefixes are wrapped as text fragments because the level writers take them as nodes
        // rather than strings.
        XPathNavigator masterOutlineName = runtime.TextRtfConstruction(prefix, OdfToOoxUri);
        XPathNavigator outlineName = runtime.TextRtfConstruction(prefix + "1", OdfToOoxUri);
        // lastLevel is the highest outline level that has a style, not a count. With styles for
        // levels 1, 2 and 5 it is 5, so the missing levels 3 and 4 are written plainly instead of
        // switching to a default chain.
        int lastLevel = 0;
        for (int level = 1; level <= 9; level++) {
            if (FindStyleByName(runtime, "styles.xml", prefix + level) != null) {
                lastLevel = level;
            }
        }
        for (int level = 1; level <= 9; level++) {
            XPathNavigator style = FindStyleByName(runtime, "styles.xml", prefix + level);
            // A default chain starts only at a missing level 4 or 5 past lastLevel. For example,
            // with lastLevel 2, levels 1 and 2 come from their styles, level 3 is plain, and level
            // 4 onward comes from WriteDefaultLevel4To9Styles. With lastLevel 0, levels 1 to 3 are
            // plain before that chain.
            if (style == null && level > lastLevel && level == 4) {
                WriteDefaultLevel4To9Styles(runtime, masterOutlineName, masterName, smId, vmlPageNo);
                // break ends the level loop, so the default writer must write every remaining
                // level itself.
                break;
            }
            if (style == null && level > lastLevel && level == 5) {
                WriteUnbulletedLevel5To8Styles(runtime, masterOutlineName, masterName, smId, vmlPageNo);
                break;
            }
            if (style == null) {
                WriteMasterLevelStyle(runtime, level, null, null);
                continue;
            }
            // Each level also gets its own style name as a text fragment, alongside the level 1
            // name shared by all levels.
            XPathNavigator levelName = runtime.TextRtfConstruction(prefix + level, OdfToOoxUri);
            switch (level) {
                case 1:
                    output.WriteStartElement("a", "lvl1pPr", DrawingMainNs);
                    WriteMasterLevelIndent(runtime, style, 1d, masterName);
                    WriteMasterLevel1ParagraphProperties(runtime, style, outlineName, masterOutlineName, masterName, smId, vmlPageNo);
                    output.WriteEndElement();
                    break;
                case 2: WriteMasterLevel2Style(runtime, style, levelName, outlineName, vmlPageNo, smId, masterName, masterOutlineName); break;
                case 3: WriteMasterLevel3Style(runtime, style, levelName, outlineName, masterOutlineName, masterName, smId, vmlPageNo); break;
                case 4: WriteMasterLevel4Style(runtime, style, levelName, outlineName, vmlPageNo, smId, masterName, masterOutlineName); break;
                case 5: WriteMasterLevel5Style(runtime, style, levelName, outlineName, masterOutlineName, masterName, smId, vmlPageNo); break;
                case 6: WriteMasterLevel6Style(runtime, style, levelName, outlineName, vmlPageNo, smId, masterName, masterOutlineName); break;
                case 7:
                    output.WriteStartElement("a", "lvl7pPr", DrawingMainNs);
                    WriteMasterLevelIndent(runtime, style, 7d, masterName);
                    WriteLineSpacing(runtime, style);
                    WriteSpaceBefore(runtime, style);
                    WriteSpaceAfter(runtime, style);
                    // The bullet is skipped only when the style's child property attribute is
                    // exactly "false". A missing attribute still writes the bullet.
                    if (!HasChildAttribute(runtime, style, 53, 6, 89, 17, "false")) {
                        WriteMasterLevelBullet(runtime, style, 7d, masterName);
                    }
                    // The a:defRPr of level 7: size, bold and italic here, the rest through WriteMasterLevel7DefRPrEnd.
                    output.WriteStartElement("a", "defRPr", DrawingMainNs);
                    string size = ReadChildAttribute(runtime, style, 84, 6, 85, 71);
                    // A percentage size is relative and has no absolute sz. Only other values are
                    // passed on, as a string atom, with unit "pt" to WriteFontSizeInHundredths.
                    if (size != null && !size.EndsWith("%")) {
                        output.WriteStartAttributeLocalName("sz");
                        WriteFontSizeInHundredths(runtime, "pt", XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(size, 1, runtime)));
                        output.WriteEndAttribute();
                    }
                    // Bold and italic are wrapped as text fragments because
                    // WriteMasterLevel7DefRPrEnd takes them again. Absent values become empty
                    // strings, which match neither "bold" nor "italic".
                    XPathNavigator bold = runtime.TextRtfConstruction(ReadChildAttribute(runtime, style, 84, 6, 160, 71) ?? "", OdfToOoxUri);
                    XPathNavigator italic = runtime.TextRtfConstruction(ReadChildAttribute(runtime, style, 84, 6, 161, 71) ?? "", OdfToOoxUri);
                    if (string.Equals(bold.Value, "bold")) {
                        WriteLocalAttribute(output, "b", "1");
                    }
                    if (string.Equals(italic.Value, "italic")) {
                        WriteLocalAttribute(output, "i", "1");
                    }
                    WriteMasterLevel7DefRPrEnd(runtime, style, levelName, outlineName, vmlPageNo, smId, masterName, masterOutlineName, bold, italic);
                    output.WriteEndElement();
                    output.WriteEndElement();
                    break;
                case 8: WriteMasterLevel8Style(runtime, style, levelName, outlineName, vmlPageNo, smId, masterName, masterOutlineName); break;
                case 9: WriteMasterLevel9Style(runtime, style, vmlPageNo, smId, masterName, masterOutlineName); break;
                default: WriteMasterLevelStyle(runtime, level, style, null); break;
            }
        }
    }

    /// <summary>
    /// Writes the indents of outline level level of the master into the a:lvlNpPr the caller has
    /// open: marL from WriteMasterLevelSpacing, which gives the level's space before in the list style of the master's
    /// "-outline1" style, else the left margin of its own style; indent from the first-line indent of style.
    /// </summary>
    private static void WriteMasterLevelIndent(XmlQueryRuntime runtime, XPathNavigator style, double level, IList<XPathNavigator> masterName) {
        XmlQueryOutput output = runtime.Output;
        // StartRtfConstruction swaps output for a fragment writer, so WriteMasterLevelSpacing's
        // text lands in the fragment rather than on the open a:lvlNpPr. EndRtfConstruction puts
        // the outer writer back into output and returns the captured text.
        runtime.StartRtfConstruction(OdfToOoxUri, out output);
        WriteMasterLevelSpacing(runtime, style, level, masterName);
        string margin = runtime.EndRtfConstruction(out output).Value;
        // Empty captured text means no margin was derived, and then marL is left out rather than
        // written empty.
        if (margin.Length != 0) {
            WriteLocalAttribute(output, "marL", margin);
        }
        // The first-line indent is converted to centimetres and then EMU. A missing value writes
        // no indent attribute.
        string indent = ReadChildAttribute(runtime, style, 53, 6, 167, 71);
        if (indent != null) {
            WriteLocalAttribute(output, "indent", CmToEmuText(LengthInCm(indent)));
        }
    }

    /// <summary>Writes a:lvlNpPr with alignment, margins and spacing of style, and its a:defRPr.</summary>
    private static void WriteMasterLevelStyle(XmlQueryRuntime runtime, int level, XPathNavigator style, string defaultAlign) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "lvl" + level + "pPr", DrawingMainNs);
        string align = ReadChildAttribute(runtime, style, 53, 6, 168, 71);
        // center gives ctr, end or right give r, justify gives just, and any other value, such as
        // start or left, gives l. With no alignment the defaultAlign is used, so a null default
        // writes no algn at all.
        string algn = align == null ? defaultAlign : (string.Equals(align, "center") ? "ctr" : (string.Equals(align, "end") || string.Equals(align, "right")) ? "r" : string.Equals(align, "justify") ? "just" : "l");
        if (algn != null) {
            WriteLocalAttribute(output, "algn", algn);
        }
        WriteLeftMargin(runtime, style);
        string indent = ReadChildAttribute(runtime, style, 53, 6, 167, 71);
        if (indent != null) {
            WriteLocalAttribute(output, "indent", CmToEmuText(LengthInCm(indent)));
        }
        WriteLineSpacing(runtime, style);
        WriteSpaceBefore(runtime, style);
        WriteSpaceAfter(runtime, style);
        output.WriteStartElement("a", "defRPr", DrawingMainNs);
        // Without a style the level still gets the scheme text colour tx1 as its run fill, so
        // plain levels are never left without a colour.
        if (style != null) {
            WriteRunPropertiesFromStyle(runtime, style);
        } else {
            output.WriteStartElement("a", "solidFill", DrawingMainNs);
            WriteEmptyDrawingElement(output, "a", "schemeClr", DrawingMainNs, "val", "tx1");
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the eleven slide layout parts of master number index, numbered from layoutNumber:
    /// title slide, title and content, section header, two content, comparison, title only,
    /// blank, content with caption, picture with caption, title and vertical text, and vertical
    /// title and text.
    /// </summary>
    private static void WriteMasterSlideLayouts(XmlQueryRuntime runtime, XPathNavigator master, XPathNavigator layoutNumber, double index, IList<XPathNavigator> masterName) {
        XmlQueryOutput output = runtime.Output;
        // layoutNumber is a text fragment holding the first layout number, parsed back to a
        // double. For master 2 it is "12", giving slideLayout12.xml to slideLayout22.xml.
        double first = XsltConvert.ToDouble(layoutNumber.Value);
        for (int layout = 0; layout < LayoutsPerMaster; layout++) {
            // Each pass opens one package entry and closes it after the switch. Every case must
            // therefore leave exactly one balanced layout root inside it.
            WriteStartPackageEntry(output, string.Concat("ppt/slideLayouts/slideLayout", XsltConvert.ToString(first + layout), ".xml"));
            switch (layout) {
                case 0:
                    WriteTitleSlideLayout(runtime, master, masterName);
                    break;
                case 1:
                    // WriteTwoContentLeftPlaceholder writes the two half-size placeholders of the two-content layout, so this
                    // layout has its one content placeholder here, then the date, footer and number.
                    WriteSlideLayout(runtime, "obj", "Title and Content", true, () => {
                        // Ids continue after the title's id 2. The number passed to
                        // WriteLayoutDatePlaceholder is the next id after those written here: 4
                        // after id 3, as the caption layout below passes 5 after ids 3 and 4.
                        WritePromptPlaceholder(runtime, 3, "Content Placeholder 2", "", "1", null, "Click to edit Master text styles");
                        WriteLayoutDatePlaceholder(runtime, master, masterName, 4d);
                    });
                    break;
                case 2:
                    WriteSlideLayout(runtime, "secHead", "Section Header", true, () => WritePromptPlaceholder(runtime, 3, "Text Placeholder 2", "body", "1", null, "Click to edit Master text styles"));
                    break;
                case 3:
                    // WriteTwoContentLeftPlaceholder writes the left content placeholder; through WriteTwoContentRightPlaceholder, the right one and the
                    // date, footer and number placeholders.
                    WriteSlideLayout(runtime, "twoObj", "Two Content", true, () => WriteTwoContentLeftPlaceholder(runtime, master, masterName));
                    break;
                case 4:
                    // WriteComparisonRightTextPlaceholder and WriteComparisonRightContentPlaceholder write the right-hand pair (ids 5 and 6) and the date, footer and
                    // number from 7: the left-hand pair takes ids 3 and 4.
                    WriteSlideLayout(runtime, "twoTxTwoObj", "Comparison", true, () => {
                        WritePromptPlaceholder(runtime, 3, "Text Placeholder 2", "body", "1", null, "Click to edit Master text styles");
                        WritePromptPlaceholder(runtime, 4, "Content Placeholder 3", "", "2", null, "Click to edit Master text styles");
                        WriteComparisonRightTextPlaceholder(runtime, master, masterName);
                    });
                    break;
                case 5:
                    // Title Only has a title but no other shapes. Blank passes false and null, and
                    // writes neither.
                    WriteSlideLayout(runtime, "titleOnly", "Title Only", true, null);
                    break;
                case 6:
                    WriteSlideLayout(runtime, "blank", "Blank", false, null);
                    break;
                case 7:
                    WriteSlideLayout(runtime, "objTx", "Content with Caption", true, () => {
                        WritePromptPlaceholder(runtime, 3, "Content Placeholder 2", "", "1", null, "Click to edit Master text styles");
                        WritePromptPlaceholder(runtime, 4, "Text Placeholder 3", "body", "2", null, "Click to edit Master text styles");
                        WriteLayoutDatePlaceholder(runtime, master, masterName, 5d);
                    });
                    break;
                case 8:
                    // WritePictureCaptionShapeTree writes the whole shape tree of the picture layout itself.
                    WriteStartPresentationRoot(output, "sldLayout");
                    WriteLocalAttribute(output, "type", "picTx");
                    WriteLocalAttribute(output, "preserve", "1");
                    output.WriteStartElement("p", "cSld", PresentationMlNs);
                    WriteLocalAttribute(output, "name", "Picture with Caption");
                    WritePictureCaptionShapeTree(runtime, master, masterName);
                    output.WriteEndElement();
                    output.WriteStartElement("p", "clrMapOvr", PresentationMlNs);
                    WriteEmptyDrawingElement(output, "a", "masterClrMapping", DrawingMainNs);
                    output.WriteEndElement();
                    output.WriteEndElement();
                    break;
                case 9:
                    WriteSlideLayout(runtime, "vertTx", "Title and Vertical Text", true, () => WriteVertTextLayoutTextPlaceholder(runtime, master, masterName));
                    break;
                default:
                    // With the loop running from 0 to 10, only layout 10 reaches the default case.
                    WriteVerticalTitleAndTextLayout(runtime, master, masterName);
                    break;
            }
            output.WriteEndElement();
        }
    }

    /// <summary>Writes one p:sldLayout with a title placeholder (when withTitle) and the given shapes.</summary>
    private static void WriteSlideLayout(XmlQueryRuntime runtime, string type, string name, bool withTitle, Action shapes) {
        XmlQueryOutput output = runtime.Output;
        WriteStartPresentationRoot(output, "sldLayout");
        WriteLocalAttribute(output, "type", type);
        WriteLocalAttribute(output, "preserve", "1");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        WriteLocalAttribute(output, "name", name);
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        if (withTitle) {
            // The title always takes id 2 and the name "Title 1", so shapes written by the
            // callback start at id 3.
            WritePromptPlaceholder(runtime, 2, "Title 1", "title", null, null, "Click to edit Master title style");
        }
        if (shapes != null) {
            // The callback runs inside the open p:spTree after the title, so its shapes land in
            // the same shape tree and must leave it balanced.
            shapes();
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMapOvr", PresentationMlNs);
        WriteEmptyDrawingElement(output, "a", "masterClrMapping", DrawingMainNs);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the relationships parts of the eleven layouts of master number index: the first five
    /// here, the other six through WriteLayoutRelationships6To11. Each points back at the master.
    /// </summary>
    private static void WriteLayoutRelationshipParts(XmlQueryRuntime runtime, XPathNavigator master, double index, XPathNavigator slideCount, XPathNavigator slideMasterName, XPathNavigator noOfMaster) {
        XmlQueryOutput output = runtime.Output;
        // The expression index + (index - 1) * 10 equals 11 * index - 10. Master 1 starts at
        // layout 1, master 2 at 12, and master 3 at 23, the same numbering WriteContentTypes
        // registers.
        double first = index + (index - 1d) * 10d;
        for (int layout = 0; layout < 5; layout++) {
            WriteStartPackageEntry(output, string.Concat("ppt/slideLayouts/_rels/slideLayout", XsltConvert.ToString(first + layout), ".xml.rels"));
            // Each of these five layouts gets the same relationship content, pointing at master
            // number index.
            WriteLayoutMasterRelationships(runtime, index);
            output.WriteEndElement();
        }
        XmlQueryNodeSequence masterNames = XmlQueryNodeSequence.CreateOrReuse(null, slideMasterName);
        // The starting layout number is handed on as a text fragment, together with the master
        // name wrapped as a one-node list.
        WriteLayoutRelationships6To11(runtime, masterNames, index, runtime.TextRtfConstruction(XsltConvert.ToString(first), OdfToOoxUri));
    }

    // ---------------------------------------------------------------- presentation part and the rest

    /// <summary>
    /// Writes, once after the masters, the parts that tie the package together: the presentation
    /// and its relationships, the notes master with its relationships and theme, the handout
    /// master with its relationships and theme when styles.xml has one, the presentation and view
    /// properties, the table styles, the document properties and the content types.
    /// </summary>
    private static void WritePresentationParts(XmlQueryRuntime runtime, XPathNavigator noOfMaster) {
        XmlQueryOutput output = runtime.Output;
        List<XPathNavigator> masters = CollectMasterPages(runtime);
        List<XPathNavigator> pages = CollectSlidePages(runtime);
        int masterCount = masters.Count;
        // Themes 1 to masterCount belong to the slide masters. The notes master takes masterCount
        // + 1, for example theme4.xml with three masters, and a handout master takes masterCount +
        // 2.
        string notesTheme = XsltConvert.ToString((double)(masterCount + 1));
        // The handout master is looked up once. The same null test then decides the
        // handoutMasterIdLst, its relationship, its part and its content type override, so all
        // four stay in step.
        XPathNavigator handoutMaster = FindHandoutMaster(runtime);

        WriteStartPackageEntry(output, "ppt/presentation.xml");
        WriteStartPresentationRoot(output, "presentation");
        WriteLocalAttribute(output, "saveSubsetFonts", "1");
        output.WriteStartElement("p", "sldMasterIdLst", PresentationMlNs);
        // m runs 1-based over the masters in CollectMasterPages order. Each id uses the block of
        // 12 that WriteSlideMaster numbers master index m from.
        for (int m = 1; m <= masterCount; m++) {
            output.WriteStartElement("p", "sldMasterId", PresentationMlNs);
            WriteLocalAttribute(output, "id", XsltConvert.ToString(2147483648d + (m - 1) * (LayoutsPerMaster + 1)));
            output.WriteStartAttribute("r", "id", RelationshipsNs);
            // smIdm has to equal the relationship id written for master m in
            // ppt/_rels/presentation.xml.rels below.
            output.WriteString("smId" + m);
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        // A notes master is always listed, even with no master pages or slides, because its part
        // is always written below.
        output.WriteStartElement("p", "notesMasterIdLst", PresentationMlNs);
        output.WriteStartElement("p", "notesMasterId", PresentationMlNs);
        output.WriteStartAttribute("r", "id", RelationshipsNs);
        output.WriteString("nmId1");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
        if (handoutMaster != null) {
            output.WriteStartElement("p", "handoutMasterIdLst", PresentationMlNs);
            output.WriteStartElement("p", "handoutMasterId", PresentationMlNs);
            output.WriteStartAttribute("r", "id", RelationshipsNs);
            output.WriteString("hmId1");
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // With no pages the slide id list is left out entirely rather than written empty.
        if (pages.Count != 0) {
            output.WriteStartElement("p", "sldIdLst", PresentationMlNs);
            for (int s = 1; s <= pages.Count; s++) {
                output.WriteStartElement("p", "sldId", PresentationMlNs);
                // Slide s gets id 255 + s, so the first page gets 256 and the third 258.
                WriteLocalAttribute(output, "id", XsltConvert.ToString(255d + s));
                output.WriteStartAttribute("r", "id", RelationshipsNs);
                // The same ids as the custom show entries of WriteCustomShowSlides.
                output.WriteString("sId" + s);
                output.WriteEndAttribute();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        // The slide size comes from the first master's page layout. The notes size is fixed, with
        // width and height swapped compared with the default slide size.
        string[] size = ReadSlideSize(runtime);
        WriteEmptyDrawingElement(output, "p", "sldSz", PresentationMlNs, "cx", size[0], "cy", size[1]);
        WriteEmptyDrawingElement(output, "p", "notesSz", PresentationMlNs, "cx", "6858000", "cy", "9144000");
        // The custom shows, then the default text style.
        WriteDefaultTextStyle(runtime);
        // These two ends close p:presentation and its package entry.
        output.WriteEndElement();
        output.WriteEndElement();

        WriteStartPackageEntry(output, "ppt/_rels/presentation.xml.rels");
        output.WriteStartElement("", "Relationships", PackageRelationshipsNs);
        // Targets here are relative to ppt/, so slideMasters/slideMaster2.xml and
        // slides/slide5.xml resolve inside that folder.
        for (int m = 1; m <= masterCount; m++) {
            WriteRelationship(output, "smId" + m, OfficeRelTypes + "slideMaster", "slideMasters/slideMaster" + m + ".xml");
        }
        for (int s = 1; s <= pages.Count; s++) {
            WriteRelationship(output, "sId" + s, OfficeRelTypes + "slide", "slides/slide" + s + ".xml");
        }
        WriteRelationship(output, "nmId1", OfficeRelTypes + "notesMaster", "notesMasters/notesMaster1.xml");
        if (handoutMaster != null) {
            WriteRelationship(output, "hmId1", OfficeRelTypes + "handoutMaster", "handoutMasters/handoutMaster1.xml");
        }
        // Only theme1 is related to the presentation part itself; the notes and handout themes are
        // related from their own masters.
        WriteRelationship(output, "thId1", OfficeRelTypes + "theme", "theme/theme1.xml");
        WriteRelationship(output, "ppId1", OfficeRelTypes + "presProps", "presProps.xml");
        WriteRelationship(output, "vpId1", OfficeRelTypes + "viewProps", "viewProps.xml");
        WriteRelationship(output, "tsId1", OfficeRelTypes + "tableStyles", "tableStyles.xml");
        output.WriteEndElement();
        output.WriteEndElement();

        // The notes master, after the masters' themes: its theme takes the next number.
        WriteStartPackageEntry(output, "ppt/notesMasters/notesMaster1.xml");
        WriteStartPresentationRoot(output, "notesMaster");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        // No page is passed for the notes master background; only the style lookup in styles.xml
        // applies.
        WritePageBackground(runtime, null, "styles.xml");
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        // The || short-circuits, so with no master pages WriteNotesMasterShapes is never called.
        // It returns false only when it has written nothing, so the two default placeholders never
        // sit beside converted ones.
        if (masters.Count == 0 || !WriteNotesMasterShapes(runtime, masters[0])) {
            WritePromptPlaceholder(runtime, 2, "Slide Image Placeholder 1", "sldImg", "2", null, "");
            WritePromptPlaceholder(runtime, 3, "Notes Placeholder 2", "body", "3", null, "Click to edit Master text styles");
        }
        output.WriteEndElement();
        output.WriteEndElement();
        WriteColorMap(output);
        // The notes text style is taken from the first master page only, and is omitted when there
        // is none.
        if (masters.Count != 0) {
            WriteNotesStyle(runtime, masters[0]);
        }
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/notesMasters/_rels/notesMaster1.xml.rels");
        output.WriteStartElement("", "Relationships", PackageRelationshipsNs);
        // The theme target is relative to the notesMasters folder, hence the ../theme/ prefix.
        WriteRelationship(output, "rId1", OfficeRelTypes + "theme", "../theme/theme" + notesTheme + ".xml");
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/theme/theme" + notesTheme + ".xml");
        WriteThemePart(runtime);
        output.WriteEndElement();
        // The handout master, after the notes master: its theme takes the number after the notes master's.
        if (handoutMaster != null) {
            WriteHandoutMaster(runtime, handoutMaster, XsltConvert.ToString((double)(masterCount + 2)));
        }

        WriteStartPackageEntry(output, "ppt/presProps.xml");
        // The presentation properties part holds only its empty root element.
        WriteStartPresentationRoot(output, "presentationPr");
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/viewProps.xml");
        WriteStartPresentationRoot(output, "viewPr");
        WriteEmptyDrawingElement(output, "p", "gridSpacing", PresentationMlNs, "cx", "72008", "cy", "72008");
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/tableStyles.xml");
        output.WriteStartElement("a", "tblStyleLst", DrawingMainNs);
        WriteLocalAttribute(output, "def", "{5C22544A-7EE6-4342-B048-85BDC9FD1C3A}");
        output.WriteEndElement();
        output.WriteEndElement();

        // Both calls take the slide count from the same page list, so the Slides count, the slide
        // ids and the slide and notes overrides agree.
        WriteDocumentProperties(runtime, pages.Count);
        WriteContentTypes(runtime, masterCount, pages.Count, handoutMaster != null);
    }

    /// <summary>
    /// Writes ppt/handoutMasters/handoutMaster1.xml from the style:handout-master: its background,
    /// the header, date, footer and slide number placeholders of its frames, each with the text
    /// body that WriteHandoutPlaceholderTextBody writes from the frame and its text, and the colour map; then its relationship
    /// to ppt/theme/theme{theme}.xml and that theme.
    /// </summary>
    private static void WriteHandoutMaster(XmlQueryRuntime runtime, XPathNavigator handoutMaster, string theme) {
        XmlQueryOutput output = runtime.Output;
        WriteStartPackageEntry(output, "ppt/handoutMasters/handoutMaster1.xml");
        WriteStartPresentationRoot(output, "handoutMaster");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        WritePageBackground(runtime, handoutMaster, "styles.xml");
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        // id starts at 1 for the group, so the first placeholder written gets 2.
        int id = 1;
        ElementContentIterator frames = default(ElementContentIterator);
        frames.Create(handoutMaster, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            string presentationClass = ReadOwnAttribute(runtime, frames.Current, 119, 26) ?? "";
            // kind is the position of the class among the four recognised classes. Frames of any
            // other class, or with none (read as empty), are skipped and take no id.
            int kind = Array.IndexOf(new[] { "header", "date-time", "footer", "page-number" }, presentationClass);
            if (kind < 0) {
                continue;
            }
            output.WriteStartElement("p", "sp", PresentationMlNs);
            // ++id runs before the name is built. For frames of class date-time then footer, the
            // ids are 2 and 3, the names are "Date Placeholder 1" and "Footer Placeholder 2", and
            // the idx values are 1 and 2. The idx follows kind, not frame order.
            WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", ++id, new[] { "Header", "Date", "Footer", "Slide Number" }[kind] + " Placeholder " + (id - 1), new[] { "hdr", "dt", "ftr", "sldNum" }[kind], XsltConvert.ToString((double)kind));
            output.WriteStartElement("p", "spPr", PresentationMlNs);
            WriteShapeTransform(runtime, frames.Current, "", "");
            output.WriteEndElement();
            output.WriteStartElement("p", "txBody", PresentationMlNs);
            // The frame is passed both as the placeholder frame and as the node its text comes
            // from, with an empty node list between.
            WriteHandoutPlaceholderTextBody(runtime, frames.Current, XmlQueryNodeSequence.Empty, frames.Current);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
        WriteColorMap(output);
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/handoutMasters/_rels/handoutMaster1.xml.rels");
        output.WriteStartElement("", "Relationships", PackageRelationshipsNs);
        WriteRelationship(output, "rId1", OfficeRelTypes + "theme", "../theme/theme" + theme + ".xml");
        output.WriteEndElement();
        output.WriteEndElement();
        WriteStartPackageEntry(output, "ppt/theme/theme" + theme + ".xml");
        WriteThemePart(runtime);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the placeholders of the notes master from the presentation:notes of the first master
    /// page: the slide image, the notes body (WriteNotesBodyTextBody), the header and footer (WriteNotesPlaceholderTextBody), the date (WriteNotesDateTimeTextBody) and
    /// the slide number (WriteNotesPlaceholderTextBody). Returns false when the master page has no notes page.
    /// </summary>
    private static bool WriteNotesMasterShapes(XmlQueryRuntime runtime, XPathNavigator masterPage) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator notesIterator = default(ElementContentIterator);
        // Only the first matching child of the master page is used.
        notesIterator.Create(masterPage, runtime.GetAtomizedName(351), runtime.GetAtomizedName(26));
        if (!notesIterator.MoveNext()) {
            return false;
        }
        int id = 1;
        ContentIterator children = default(ContentIterator);
        children.Create(notesIterator.Current);
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            // Text and other non-element nodes are skipped and take no id.
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            string name = GetQualifiedName(child);
            if (string.Equals(name, "draw:page-thumbnail")) {
                output.WriteStartElement("p", "sp", PresentationMlNs);
                // The thumbnail becomes a slide image placeholder with no text body. Its id counts
                // together with the frames, in document order.
                WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", ++id, "Slide Image Placeholder " + (id - 1), "sldImg", "2");
                output.WriteStartElement("p", "spPr", PresentationMlNs);
                WriteShapeTransform(runtime, child, "", "");
                output.WriteEndElement();
                output.WriteEndElement();
                continue;
            }
            if (!string.Equals(name, "draw:frame")) {
                continue;
            }
            string presentationClass = ReadOwnAttribute(runtime, child, 119, 26) ?? "";
            // notes maps to body, header to hdr, footer to ftr, date-time to dt and page-number to
            // sldNum. Any other class, or none, skips the frame without an id.
            string type = string.Equals(presentationClass, "notes") ? "body" : string.Equals(presentationClass, "header") ? "hdr" : string.Equals(presentationClass, "footer") ? "ftr" : string.Equals(presentationClass, "date-time") ? "dt" : string.Equals(presentationClass, "page-number") ? "sldNum" : null;
            if (type == null) {
                continue;
            }
            // idx values are fixed per type: body 3, header 0, date 1, footer 4, slide number 5.
            // The thumbnail uses 2, so no two types share an idx. These match the defaults
            // WritePresentationParts writes.
            string index = string.Equals(type, "body") ? "3" : string.Equals(type, "hdr") ? "0" : string.Equals(type, "dt") ? "1" : string.Equals(type, "ftr") ? "4" : "5";
            output.WriteStartElement("p", "sp", PresentationMlNs);
            // Body frames are named "Notes Placeholder N" and the others "Placeholder N", where N
            // is id - 1 after the increment.
            WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", ++id, (string.Equals(type, "body") ? "Notes Placeholder " : "Placeholder ") + (id - 1), type, index);
            output.WriteStartElement("p", "spPr", PresentationMlNs);
            WriteShapeTransform(runtime, child, "", "");
            output.WriteEndElement();
            // The text body writer is chosen by type: one for the notes body, one for the date,
            // and one for header, footer and slide number.
            if (string.Equals(type, "body")) {
                WriteNotesBodyTextBody(runtime, child);
            } else if (string.Equals(type, "dt")) {
                WriteNotesDateTimeTextBody(runtime, child);
            } else {
                WriteNotesPlaceholderTextBody(runtime, child);
            }
            output.WriteEndElement();
        }
        // id grows only when a shape is written, so id > 1 means at least one placeholder came
        // out. A notes page with no thumbnail and no recognised frames returns false, just like a
        // missing notes page.
        return id > 1;
    }

    /// <summary>Writes docProps/app.xml (application and counts) and docProps/core.xml (title, creator).</summary>
    private static void WriteDocumentProperties(XmlQueryRuntime runtime, int slideCount) {
        XmlQueryOutput output = runtime.Output;
        const string extendedNs = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";
        WriteStartPackageEntry(output, "docProps/app.xml");
        output.WriteStartElement("", "Properties", extendedNs);
        // The generator name is taken as the string value of what docGeneratorName returns.
        string generator = docGeneratorName(runtime).Value;
        output.WriteStartElement("", "Application", extendedNs);
        // An empty generator name falls back to a fixed application name.
        output.WriteString(generator.Length != 0 ? generator : "ODF Converter");
        output.WriteEndElement();
        output.WriteStartElement("", "Slides", extendedNs);
        // The slide count is formatted as plain digits, for example 12.
        output.WriteString(XsltConvert.ToString((double)slideCount));
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();

        const string coreNs = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";
        const string dcNs = "http://purl.org/dc/elements/1.1/";
        WriteStartPackageEntry(output, "docProps/core.xml");
        output.WriteStartElement("cp", "coreProperties", coreNs);
        output.WriteNamespaceDeclaration("dc", dcNs);
        // A missing meta.xml still writes an empty cp:coreProperties, so the package relationship
        // rId2 always finds its target.
        XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", OdfToOoxUri);
        if (meta != null) {
            ElementContentIterator documents = default(ElementContentIterator), metas = default(ElementContentIterator), items = default(ElementContentIterator);
            documents.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                metas.Create(documents.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (metas.MoveNext()) {
                    // For each meta element the two names are tried in this order, and only the
                    // first element of each is written: the first name as dc:title, the second as
                    // dc:creator.
                    foreach (int item in new[] { 366, 367 }) {
                        items.Create(metas.Current, runtime.GetAtomizedName(item), runtime.GetAtomizedName(368));
                        if (items.MoveNext()) {
                            output.WriteStartElement("dc", item == 366 ? "title" : "creator", dcNs);
                            output.WriteString(items.Current.Value);
                            output.WriteEndElement();
                        }
                    }
                }
            }
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Writes [Content_Types].xml for every part this converter produces.</summary>
    private static void WriteContentTypes(XmlQueryRuntime runtime, int masterCount, int slideCount, bool withHandoutMaster) {
        XmlQueryOutput output = runtime.Output;
        const string typesNs = "http://schemas.openxmlformats.org/package/2006/content-types";
        const string pml = "application/vnd.openxmlformats-officedocument.presentationml.";
        WriteStartPackageEntry(output, "[Content_Types].xml");
        output.WriteStartElement("", "Types", typesNs);
        // Extension and content type alternate in this array, so it must keep an even length. The
        // loop reads each pair at i and i + 1.
        string[] defaults = {
            "rels", "application/vnd.openxmlformats-package.relationships+xml",
            "xml", "application/xml",
            "png", "image/png", "jpeg", "image/jpeg", "jpg", "image/jpeg", "jpe", "image/jpeg", "jfif", "image/jpeg",
            "gif", "image/gif", "bmp", "image/bmp", "dib", "image/bmp", "tif", "image/tiff", "tiff", "image/tiff",
            "wmf", "image/x-wmf", "emf", "image/x-emf", "wmz", "image/x-wmz", "emz", "image/x-emz",
            "pct", "image/pict", "pict", "image/pict", "eps", "image/x-eps", "cgm", "image/cgm", "wpg", "image/x-wpg",
            "vml", "application/vnd.openxmlformats-officedocument.vmlDrawing",
            "bin", "application/vnd.openxmlformats-officedocument.oleObject" };
        for (int i = 0; i < defaults.Length; i += 2) {
            WriteEmptyDrawingElement(output, "", "Default", typesNs, "Extension", defaults[i], "ContentType", defaults[i + 1]);
        }
        // Each override is written as a closed element, with PartName and ContentType in the order
        // given.
        Action<string, string> addOverride = (part, type) => WriteEmptyDrawingElement(output, "", "Override", typesNs, "PartName", part, "ContentType", type);
        addOverride("/ppt/presentation.xml", pml + "presentation.main+xml");
        for (int m = 1; m <= masterCount; m++) {
            addOverride("/ppt/slideMasters/slideMaster" + m + ".xml", pml + "slideMaster+xml");
            addOverride("/ppt/theme/theme" + m + ".xml", "application/vnd.openxmlformats-officedocument.theme+xml");
            // m + (m - 1) * 10 matches WriteLayoutRelationshipParts, so master 2 registers
            // slideLayout12.xml to slideLayout22.xml, eleven layouts per master.
            double first = m + (m - 1) * 10;
            for (int layout = 0; layout < LayoutsPerMaster; layout++) {
                addOverride("/ppt/slideLayouts/slideLayout" + XsltConvert.ToString(first + layout) + ".xml", pml + "slideLayout+xml");
            }
        }
        // The notes master theme is always registered, as masterCount + 1, because the notes
        // master is always written.
        addOverride("/ppt/theme/theme" + (masterCount + 1) + ".xml", "application/vnd.openxmlformats-officedocument.theme+xml");
        addOverride("/ppt/notesMasters/notesMaster1.xml", pml + "notesMaster+xml");
        if (withHandoutMaster) {
            addOverride("/ppt/theme/theme" + (masterCount + 2) + ".xml", "application/vnd.openxmlformats-officedocument.theme+xml");
            addOverride("/ppt/handoutMasters/handoutMaster1.xml", pml + "handoutMaster+xml");
        }
        // Each slide gets both a slide and a notes slide override under the same number s.
        for (int s = 1; s <= slideCount; s++) {
            addOverride("/ppt/slides/slide" + s + ".xml", pml + "slide+xml");
            addOverride("/ppt/notesSlides/notesSlide" + s + ".xml", pml + "notesSlide+xml");
        }
        addOverride("/ppt/presProps.xml", pml + "presProps+xml");
        addOverride("/ppt/viewProps.xml", pml + "viewProps+xml");
        addOverride("/ppt/tableStyles.xml", pml + "tableStyles+xml");
        addOverride("/docProps/core.xml", "application/vnd.openxmlformats-package.core-properties+xml");
        addOverride("/docProps/app.xml", "application/vnd.openxmlformats-officedocument.extended-properties+xml");
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // ---------------------------------------------------------------- slides

    /// <summary>
    /// Writes the p:sld of one draw:page: its background, then its shapes (frames, shapes, lines,
    /// groups), then the colour map override.
    /// </summary>
    private static void WriteSlidePart(XmlQueryRuntime runtime, XPathNavigator page, double slideNumber) {
        XmlQueryOutput output = runtime.Output;
        WriteStartPresentationRoot(output, "sld");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        // The name attribute is written only for a non-empty page name.
        string pageName = ReadOwnAttribute(runtime, page, 40, 9);
        if (!string.IsNullOrEmpty(pageName)) {
            WriteLocalAttribute(output, "name", pageName);
        }
        WritePageBackground(runtime, page, "content.xml");
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        // shapeId is shared by reference through WriteSlideShapes and nested groups, so ids stay
        // unique across the whole slide tree.
        int shapeId = 1;
        WriteSlideShapes(runtime, page, slideNumber, ref shapeId);
        // The footer the page takes from its master, by the footer declaration it names.
        string footerName = ReadOwnAttribute(runtime, page, 375, 26);
        // The footer placeholder is written only when the page names a footer declaration. The
        // page's master page name goes along, as empty text when absent.
        if (!string.IsNullOrEmpty(footerName)) {
            WriteSlideFooterPlaceholder(runtime, runtime.TextRtfConstruction(footerName, OdfToOoxUri), runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 352, 9) ?? "", OdfToOoxUri));
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMapOvr", PresentationMlNs);
        WriteEmptyDrawingElement(output, "a", "masterClrMapping", DrawingMainNs);
        output.WriteEndElement();
        // The timing follows the colour map override inside p:sld. Nothing is written for a page
        // without convertible effects.
        WriteSlideTiming(runtime, page);
        output.WriteEndElement();
    }

    /// <summary>True when WriteCustomAnimationParNodes will turn at least one child of effectGroup into a timing node.</summary>
    private static bool HasConvertibleEffect(XmlQueryRuntime runtime, XPathNavigator effectGroup) {
        ContentIterator effects = default(ContentIterator);
        effects.Create(effectGroup);
        while (effects.MoveNext()) {
            // Non-element children get an empty name and are skipped like any other name.
            string name = effects.Current.NodeType == XPathNodeType.Element ? GetQualifiedName(effects.Current) : "";
            if (!string.Equals(name, "anim:par") && !string.Equals(name, "anim:iterate")) {
                continue;
            }
            XmlQueryOutput output;
            // Each of the three helpers writes into its own fragment, so their output is captured
            // as a value instead of reaching the slide. The preset class stays a navigator because
            // WriteEffectPresetId takes it as input.
            runtime.StartRtfConstruction(OdfToOoxUri, out output);
            WriteEffectConvertibleFlag(runtime, effects.Current);
            string enabled = runtime.EndRtfConstruction(out output).Value;
            runtime.StartRtfConstruction(OdfToOoxUri, out output);
            WriteEffectPresetClass(runtime, effects.Current);
            XPathNavigator presetClass = runtime.EndRtfConstruction(out output);
            runtime.StartRtfConstruction(OdfToOoxUri, out output);
            WriteEffectPresetId(runtime, effects.Current, presetClass);
            string presetId = runtime.EndRtfConstruction(out output).Value;
            // An effect counts when its flag text is anything but exactly "false" and its preset
            // id is not empty. The first such effect ends the scan with true.
            if (!string.Equals(enabled, "false") && presetId.Length != 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Writes p:timing for the main animation sequence of page: the timing root, the main
    /// sequence, one click group per anim:par of the sequence and one effect group per anim:par
    /// inside it, whose effects WriteCustomAnimationParNodes converts. Nothing is written for a page without effects.
    /// </summary>
    private static void WriteSlideTiming(XmlQueryRuntime runtime, XPathNavigator page) {
        XmlQueryOutput output = runtime.Output;
        // All groups are collected before anything is written, so a page without convertible
        // effects writes no p:timing at all.
        List<XPathNavigator[]> groups = new List<XPathNavigator[]>();
        ElementContentIterator roots = default(ElementContentIterator), sequences = default(ElementContentIterator), clicks = default(ElementContentIterator), effects = default(ElementContentIterator);
        // The root, click and effect levels share one element name and the sequence level uses
        // another. Each level is searched only among the direct children of the one above.
        roots.Create(page, runtime.GetAtomizedName(503), runtime.GetAtomizedName(505));
        while (roots.MoveNext()) {
            sequences.Create(roots.Current, runtime.GetAtomizedName(504), runtime.GetAtomizedName(505));
            while (sequences.MoveNext()) {
                clicks.Create(sequences.Current, runtime.GetAtomizedName(503), runtime.GetAtomizedName(505));
                while (clicks.MoveNext()) {
                    List<XPathNavigator> effectGroups = new List<XPathNavigator>();
                    effects.Create(clicks.Current, runtime.GetAtomizedName(503), runtime.GetAtomizedName(505));
                    while (effects.MoveNext()) {
                        // Effect groups whose children would all be dropped by
                        // WriteCustomAnimationParNodes are left out here.
                        if (HasConvertibleEffect(runtime, effects.Current)) {
                            effectGroups.Add(effects.Current.Clone());
                        }
                    }
                    // A click whose effect groups all fail the test is dropped entirely, so no
                    // empty click group is written.
                    if (effectGroups.Count != 0) {
                        groups.Add(effectGroups.ToArray());
                    }
                }
            }
        }
        if (groups.Count == 0) {
            return;
        }
        // Ids count only the nodes written here. With two clicks holding two and one effect
        // groups, the root gets 1, the main sequence 2, the first click 3, its effects 4 and 5,
        // the second click 6 and its effect 7.
        int id = 0;
        output.WriteStartElement("p", "timing", PresentationMlNs);
        output.WriteStartElement("p", "tnLst", PresentationMlNs);
        output.WriteStartElement("p", "par", PresentationMlNs);
        WriteStartTimeNode(output, ++id, "indefinite", "tmRoot");
        output.WriteStartElement("p", "childTnLst", PresentationMlNs);
        output.WriteStartElement("p", "seq", PresentationMlNs);
        WriteLocalAttribute(output, "concurrent", "1");
        WriteLocalAttribute(output, "nextAc", "seek");
        WriteStartTimeNode(output, ++id, "indefinite", "mainSeq");
        output.WriteStartElement("p", "childTnLst", PresentationMlNs);
        foreach (XPathNavigator[] click in groups) {
            output.WriteStartElement("p", "par", PresentationMlNs);
            WriteStartTimeNode(output, ++id, null, null);
            // Each click group starts with an indefinite delay, and each effect group inside it
            // with delay 0.
            WriteStartCondition(output, "indefinite");
            output.WriteStartElement("p", "childTnLst", PresentationMlNs);
            foreach (XPathNavigator effectGroup in click) {
                output.WriteStartElement("p", "par", PresentationMlNs);
                WriteStartTimeNode(output, ++id, null, null);
                WriteStartCondition(output, "0");
                output.WriteStartElement("p", "childTnLst", PresentationMlNs);
                WriteCustomAnimationParNodes(runtime, effectGroup);
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // These two ends close the main sequence's child list and its cTn. The previous and next
        // condition lists that follow belong to p:seq, after its cTn.
        output.WriteEndElement();
        output.WriteEndElement();
        foreach (string list in new[] { "prevCondLst", "nextCondLst" }) {
            output.WriteStartElement("p", list, PresentationMlNs);
            output.WriteStartElement("p", "cond", PresentationMlNs);
            WriteLocalAttribute(output, "evt", string.Equals(list, "prevCondLst") ? "onPrev" : "onNext");
            WriteLocalAttribute(output, "delay", "0");
            output.WriteStartElement("p", "tgtEl", PresentationMlNs);
            WriteEmptyDrawingElement(output, "p", "sldTgt", PresentationMlNs);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // These six ends close p:seq, the root's child list, the root cTn, the root par, p:tnLst
        // and p:timing.
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Opens p:cTn with its id, and duration and node type when given (fill hold otherwise).</summary>
    private static void WriteStartTimeNode(XmlQueryOutput output, int id, string duration, string nodeType) {
        output.WriteStartElement("p", "cTn", PresentationMlNs);
        WriteLocalAttribute(output, "id", XsltConvert.ToString((double)id));
        // dur is written only when given: indefinite for the root and main sequence, and absent
        // for click and effect nodes.
        if (duration != null) {
            WriteLocalAttribute(output, "dur", duration);
        }
        // Nodes with a nodeType, the root and the main sequence, get no fill, while the click and
        // effect nodes get fill hold. The cTn is left open for the caller's condition and child
        // lists.
        if (nodeType != null) {
            WriteLocalAttribute(output, "nodeType", nodeType);
        } else {
            WriteLocalAttribute(output, "fill", "hold");
        }
    }

    /// <summary>
    /// Writes a closed p:stCondLst with one condition of the given delay: "indefinite" for click
    /// groups and "0" for effect groups in WriteSlideTiming.
    /// </summary>
    private static void WriteStartCondition(XmlQueryOutput output, string delay) {
        output.WriteStartElement("p", "stCondLst", PresentationMlNs);
        WriteEmptyDrawingElement(output, "p", "cond", PresentationMlNs, "delay", delay);
        output.WriteEndElement();
    }

    /// <summary>Dispatches every drawing child of container to the writer of its kind.</summary>
    private static void WriteSlideShapes(XmlQueryRuntime runtime, XPathNavigator container, double slideNumber, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator children = default(ContentIterator);
        children.Create(container);
        // position is local to this container; a group's children count again from 1.
        int position = 0;
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            // Every element child counts, including kinds not handled below. A frame's position is
            // therefore its 1-based index among all element children of its container.
            position++;
            string name = GetQualifiedName(child);
            // Names are matched as prefixed qualified names. Elements of any other name are
            // counted in position but write nothing.
            switch (name) {
                case "draw:frame":
                    WriteSlideFrame(runtime, child, slideNumber, position, ref shapeId);
                    break;
                case "draw:rect":
                case "draw:ellipse":
                case "draw:circle":
                case "draw:custom-shape":
                    WriteSlideGeometryShape(runtime, child, name, ref shapeId);
                    break;
                case "draw:line":
                case "draw:connector":
                    WriteSlideLine(runtime, child, ref shapeId);
                    break;
                case "draw:g":
                    output.WriteStartElement("p", "grpSp", PresentationMlNs);
                    // ++shapeId runs before the name fallback is built, so a group at shapeId 3
                    // gets id 4 and, without a name of its own, "Group 4". Its children then
                    // continue from 4.
                    WriteNonVisualShapeProperties(output, "nvGrpSpPr", "cNvGrpSpPr", ++shapeId, ReadOwnAttribute(runtime, child, 40, 9) ?? ("Group " + shapeId), null, null);
                    output.WriteStartElement("p", "grpSpPr", PresentationMlNs);
                    output.WriteEndElement();
                    // The recursion shares shapeId by reference, so ids in the group follow the
                    // group's own id without gaps or repeats.
                    WriteSlideShapes(runtime, child, slideNumber, ref shapeId);
                    output.WriteEndElement();
                    break;
            }
        }
    }

    /// <summary>Maps a presentation class to its placeholder type; null for no placeholder.</summary>
    private static string PlaceholderTypeOf(string presentationClass) {
        // outline and notes both give body. WriteSlideFrame then writes body as an empty type with
        // idx 1.
        switch (presentationClass) {
            case "title": return "title";
            case "subtitle": return "subTitle";
            case "outline": return "body";
            case "notes": return "body";
            case "graphic": return "pic";
            case "object": return "obj";
            case "chart": return "chart";
            case "table": return "tbl";
            case "date-time": return "dt";
            case "footer": return "ftr";
            case "page-number": return "sldNum";
            case "header": return "hdr";
            default: return null;
        }
    }

    /// <summary>A frame holding an embedded object, an image, a table or text.</summary>
    private static void WriteSlideFrame(XmlQueryRuntime runtime, XPathNavigator frame, double slideNumber, int position, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        string frameName = ReadOwnAttribute(runtime, frame, 40, 9);
        // A frame without a class reads as empty, which PlaceholderTypeOf maps to null.
        string presentationClass = ReadOwnAttribute(runtime, frame, 119, 26) ?? "";
        ElementContentIterator images = default(ElementContentIterator), tables = default(ElementContentIterator), objects = default(ElementContentIterator);
        // An embedded object takes precedence over image, table and text. The two element names
        // are tried in this order, and the first found decides.
        foreach (int objectName in new[] { 373, 374 }) {
            objects.Create(frame, runtime.GetAtomizedName(objectName), runtime.GetAtomizedName(9));
            if (objects.MoveNext()) {
                WriteSlideObject(runtime, frame, objects.Current, slideNumber, ref shapeId);
                return;
            }
        }
        images.Create(frame, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
        // An image counts only when its attribute is non-empty. Otherwise the frame falls through
        // to the table and text checks.
        if (images.MoveNext() && !string.IsNullOrEmpty(ReadOwnAttribute(runtime, images.Current, 29, 30))) {
            // The id is taken before the picture is written and passed as text, and the page
            // position is passed as the picture number.
            shapeId++;
            XmlQueryItemSequence imageNo = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(slideNumber, 2, runtime));
            XmlQueryItemSequence fileName = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("content.xml", 1, runtime));
            XPathNavigator picNo = runtime.TextRtfConstruction(XsltConvert.ToString((double)position), OdfToOoxUri);
            XPathNavigator graphicStyle = runtime.TextRtfConstruction(ReadOwnAttribute(runtime, frame, 27, 9) ?? "", OdfToOoxUri);
            WriteSlidePicture(runtime, images.Current, imageNo, picNo, "0", fileName, "", graphicStyle, XsltConvert.ToString((double)shapeId));
            return;
        }
        // The table is looked for as a direct child of the frame.
        tables.Create(frame, runtime.GetAtomizedName(371), runtime.GetAtomizedName(46));
        if (tables.MoveNext()) {
            WriteSlideTable(runtime, frame, tables.Current, slideNumber, ref shapeId);
            return;
        }
        string placeholder = PlaceholderTypeOf(presentationClass);
        // A frame with neither a placeholder class nor the child element checked here writes
        // nothing and uses no id.
        if (placeholder == null && !HasChildElement(runtime, frame, 120, 9)) {
            return;
        }
        shapeId++;
        output.WriteStartElement("p", "sp", PresentationMlNs);
        bool isPlaceholder = placeholder != null;
        // Example: with shapeId 3, an unnamed title frame gets type title and the name "title 2",
        // while an outline frame gets "body 2", a p:ph without type and idx 1. A plain text frame
        // gets "TextBox 2" and no p:ph.
        WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", shapeId, frameName ?? ((placeholder ?? "TextBox") + " " + (shapeId - 1)), isPlaceholder ? (string.Equals(placeholder, "body") ? "" : placeholder) : null, isPlaceholder && (string.Equals(placeholder, "body") || string.Equals(placeholder, "obj")) ? "1" : null);
        output.WriteStartElement("p", "spPr", PresentationMlNs);
        WriteShapeTransform(runtime, frame, "", "");
        WriteEmptyDrawingElement(output, "a", "prstGeom", DrawingMainNs, "prst", "rect");
        // The style name is read from the frame's attribute in one namespace first, then the
        // other. A frame with neither looks up the empty name.
        XPathNavigator style = FindStyleByName(runtime, "", ReadOwnAttribute(runtime, frame, 27, 9) ?? ReadOwnAttribute(runtime, frame, 27, 26) ?? "");
        if (style != null) {
            ElementContentIterator properties = default(ElementContentIterator);
            properties.Create(style, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
            if (properties.MoveNext()) {
                // Only the first graphic properties child of the style supplies the fill and line,
                // with an empty node list and empty strings for the other inputs.
                WritePlaceholderFillAndLine(runtime, properties.Current, XmlQueryNodeSequence.CreateOrReuse(null), "", "");
            }
        }
        output.WriteEndElement();
        // WriteSlideFrameTextBody writes the frame's text body (body properties, list style, paragraphs).
        XPathNavigator page = frame.Clone();
        page.MoveToParent();
        string masterPage = ReadOwnAttribute(runtime, page, 352, 9) ?? "";
        XmlQueryNodeSequence masterPageName = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(masterPage, OdfToOoxUri));
        XmlQueryItemSequence pageNo = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(slideNumber, 2, runtime));
        // The frame count is the element position from WriteSlideShapes, passed both as a string
        // and as a text fragment.
        string frameCount = XsltConvert.ToString((double)position);
        WriteSlideFrameTextBody(runtime, frame, slideNumber, frameCount, masterPageName, runtime.TextRtfConstruction(frameCount, OdfToOoxUri), pageNo,
            runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 40, 9) ?? "", OdfToOoxUri),
            runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 27, 9) ?? "", OdfToOoxUri),
            runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 375, 26) ?? "", OdfToOoxUri),
            runtime.TextRtfConstruction(ReadOwnAttribute(runtime, page, 376, 26) ?? "", OdfToOoxUri),
            runtime.TextRtfConstruction(masterPage, OdfToOoxUri));
        output.WriteEndElement();
    }

    /// <summary>A rectangle, ellipse or custom shape: geometry, fill and line from its style, and its text.</summary>
    private static void WriteSlideGeometryShape(XmlQueryRuntime runtime, XPathNavigator shape, string name, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        shapeId++;
        // draw:ellipse and draw:circle both give the ellipse preset; draw:rect keeps rect.
        string geometry = string.Equals(name, "draw:ellipse") || string.Equals(name, "draw:circle") ? "ellipse" : "rect";
        if (string.Equals(name, "draw:custom-shape")) {
            string type = ReadChildAttribute(runtime, shape, 335, 9, 306, 9) ?? "";
            // For a custom shape the type attribute of its geometry child picks the preset, so
            // round-rectangle gives roundRect. A type not listed here, or a missing geometry
            // child, keeps rect.
            geometry = string.Equals(type, "ellipse") ? "ellipse" : string.Equals(type, "isosceles-triangle") ? "triangle" : string.Equals(type, "right-triangle") ? "rtTriangle" : string.Equals(type, "diamond") ? "diamond" : string.Equals(type, "hexagon") ? "hexagon" : string.Equals(type, "octagon") ? "octagon" : string.Equals(type, "round-rectangle") ? "roundRect" : string.Equals(type, "pentagon") ? "pentagon" : string.Equals(type, "parallelogram") ? "parallelogram" : string.Equals(type, "trapezoid") ? "trapezoid" : string.Equals(type, "cube") ? "cube" : string.Equals(type, "can") ? "can" : "rect";
        }
        output.WriteStartElement("p", "sp", PresentationMlNs);
        // An unnamed shape at id 4 is called "Shape 3".
        WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", shapeId, ReadOwnAttribute(runtime, shape, 40, 9) ?? ("Shape " + (shapeId - 1)), null, null);
        output.WriteStartElement("p", "spPr", PresentationMlNs);
        WriteShapeTransform(runtime, shape, "", "");
        output.WriteStartElement("a", "prstGeom", DrawingMainNs);
        WriteLocalAttribute(output, "prst", geometry);
        WriteEmptyDrawingElement(output, "a", "avLst", DrawingMainNs);
        output.WriteEndElement();
        // Geometric shapes pass true, so the area fill is written before the line.
        WriteShapeStyleFillAndLine(runtime, shape, true);
        output.WriteEndElement();
        // p:style and p:txBody, in the order PresentationML requires after p:spPr.
        string id = XsltConvert.ToString((double)shapeId);
        XmlQueryItemSequence shapeCount = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(id, 1, runtime));
        XmlQueryItemSequence shapeName = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(ReadOwnAttribute(runtime, shape, 40, 9) ?? "", 1, runtime));
        // The flag is "true" only for custom shapes and empty otherwise. The id goes both as a
        // string and as a string atom.
        WriteShapeStyleAndText(runtime, shape, "", "", id, shapeCount, string.Equals(name, "draw:custom-shape") ? "true" : "", shapeName, "content.xml");
        output.WriteEndElement();
    }

    /// <summary>Writes the area fill (unless withFill is false) and the line (WriteShapeLineProperties) of a shape from the graphic properties of its style.</summary>
    private static void WriteShapeStyleFillAndLine(XmlQueryRuntime runtime, XPathNavigator shape, bool withFill) {
        XPathNavigator style = FindStyleByName(runtime, "", ReadOwnAttribute(runtime, shape, 27, 9) ?? "");
        // With no style found, neither fill nor line is written, and p:spPr keeps only the
        // transform and geometry.
        if (style == null) {
            return;
        }
        ElementContentIterator properties = default(ElementContentIterator);
        properties.Create(style, runtime.GetAtomizedName(37), runtime.GetAtomizedName(6));
        // A style without a graphic properties child also writes neither fill nor line, even when
        // withFill is true.
        if (!properties.MoveNext()) {
            return;
        }
        // The properties node is cloned before the fill is written, so it stays put for the line
        // writer.
        XPathNavigator graphic = properties.Current.Clone();
        if (withFill) {
            WriteStyleFill(runtime, style, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
        }
        // The style's parent style name goes to the line writer as a string atom, empty when the
        // style has no parent.
        XmlQueryItemSequence parentStyle = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(ReadOwnAttribute(runtime, style, 41, 6) ?? "", 1, runtime));
        WriteShapeLineProperties(runtime, graphic, parentStyle);
    }

    /// <summary>A line or connector: a p:cxnSp with a straight line from x1, y1 to x2, y2.</summary>
    private static void WriteSlideLine(XmlQueryRuntime runtime, XPathNavigator line, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        shapeId++;
        // Missing coordinates read as "0", so a line with only its end point set starts at the
        // origin.
        double x1 = LengthInCm(ReadOwnAttribute(runtime, line, 358, 12) ?? "0"), y1 = LengthInCm(ReadOwnAttribute(runtime, line, 359, 12) ?? "0");
        double x2 = LengthInCm(ReadOwnAttribute(runtime, line, 360, 12) ?? "0"), y2 = LengthInCm(ReadOwnAttribute(runtime, line, 361, 12) ?? "0");
        output.WriteStartElement("p", "cxnSp", PresentationMlNs);
        // WriteConnectorConnectionProperties writes p:cNvCxnSpPr, with the a:stCxn and a:endCxn of a connector's glue points, and p:nvPr.
        output.WriteStartElement("p", "nvCxnSpPr", PresentationMlNs);
        WriteEmptyDrawingElement(output, "p", "cNvPr", PresentationMlNs, "id", XsltConvert.ToString((double)shapeId), "name", ReadOwnAttribute(runtime, line, 40, 9) ?? ("Connector " + (shapeId - 1)));
        XPathNavigator none = runtime.TextRtfConstruction("", OdfToOoxUri);
        XmlQueryItemSequence noItem = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        // Only the line and the number 1 carry data here; every other input is an empty fragment
        // or empty string atom.
        WriteConnectorConnectionProperties(runtime, line, 1d, none, none, none, none, noItem, noItem, noItem, noItem, noItem);
        output.WriteEndElement();
        output.WriteStartElement("p", "spPr", PresentationMlNs);
        output.WriteStartElement("a", "xfrm", DrawingMainNs);
        // The offset is the top-left of the two points and the extent is their absolute
        // difference; flips record the direction. For example, x1 = 5 cm and x2 = 2 cm give flipH,
        // an x offset of 2 cm and a width of 3 cm.
        if (x2 < x1) WriteLocalAttribute(output, "flipH", "1");
        if (y2 < y1) WriteLocalAttribute(output, "flipV", "1");
        WriteEmptyDrawingElement(output, "a", "off", DrawingMainNs, "x", CmToEmuText(Math.Min(x1, x2)), "y", CmToEmuText(Math.Min(y1, y2)));
        WriteEmptyDrawingElement(output, "a", "ext", DrawingMainNs, "cx", CmToEmuText(Math.Abs(x2 - x1)), "cy", CmToEmuText(Math.Abs(y2 - y1)));
        output.WriteEndElement();
        output.WriteStartElement("a", "prstGeom", DrawingMainNs);
        WriteLocalAttribute(output, "prst", "line");
        WriteEmptyDrawingElement(output, "a", "avLst", DrawingMainNs);
        output.WriteEndElement();
        // Lines pass false, so only the line properties of their style are written, never an area
        // fill.
        WriteShapeStyleFillAndLine(runtime, line, false);
        output.WriteEndElement();
        // The connector style comes after p:spPr, again with only empty inputs.
        WriteConnectorStyle(runtime, none, none, none, none, noItem, noItem, noItem, noItem, noItem);
        output.WriteEndElement();
    }

    /// <summary>Opens a p:graphicFrame with its non-visual properties and its p:xfrm from the frame's position and size.</summary>
    private static void WriteStartGraphicFrame(XmlQueryRuntime runtime, XPathNavigator frame, int shapeId, string kind) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("p", "graphicFrame", PresentationMlNs);
        // An unnamed frame at id 5 is called "Object 4" or "Table 4", depending on the kind
        // passed.
        WriteNonVisualShapeProperties(output, "nvGraphicFramePr", "cNvGraphicFramePr", shapeId, ReadOwnAttribute(runtime, frame, 40, 9) ?? (kind + " " + (shapeId - 1)), null, null);
        output.WriteStartElement("p", "xfrm", PresentationMlNs);
        // Missing position or size attributes read as "0". The p:graphicFrame is left open for the
        // caller's graphic and its closing WriteEndElement.
        WriteEmptyDrawingElement(output, "a", "off", DrawingMainNs, "x", CmToEmuText(LengthInCm(ReadOwnAttribute(runtime, frame, 310, 12) ?? "0")), "y", CmToEmuText(LengthInCm(ReadOwnAttribute(runtime, frame, 311, 12) ?? "0")));
        WriteEmptyDrawingElement(output, "a", "ext", DrawingMainNs, "cx", CmToEmuText(LengthInCm(ReadOwnAttribute(runtime, frame, 312, 12) ?? "0")), "cy", CmToEmuText(LengthInCm(ReadOwnAttribute(runtime, frame, 313, 12) ?? "0")));
        output.WriteEndElement();
    }

    /// <summary>
    /// The frame of an embedded object: a p:graphicFrame whose p:oleObj (WriteOleObjectGraphic) points at the object
    /// that WriteOleObjectCopy copies into ppt/embeddings/ (a sub-document by its content.xml, a binary OLE object
    /// as it is), with its preview copied by up. The object is numbered among the page's object
    /// frames, as the VML drawing (g) numbers its shapes.
    /// </summary>
    private static void WriteSlideObject(XmlQueryRuntime runtime, XPathNavigator frame, XPathNavigator embedded, double slideNumber, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        shapeId++;
        WriteStartGraphicFrame(runtime, frame, shapeId, "Object");
        // The parent is the container whose direct frame children are counted.
        XPathNavigator page = frame.Clone();
        page.MoveToParent();
        int count = 0;
        ElementContentIterator frames = default(ElementContentIterator), objects = default(ElementContentIterator);
        // count becomes the 1-based position of this frame among the container's frames holding an
        // object, counting up to and including this frame.
        frames.Create(page, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            foreach (int objectName in new[] { 373, 374 }) {
                objects.Create(frames.Current, runtime.GetAtomizedName(objectName), runtime.GetAtomizedName(9));
                if (objects.MoveNext()) {
                    count++;
                    // A frame counts once, even if it holds both kinds of object.
                    break;
                }
            }
            // Counting stops at this frame, so objects after it do not shift its number.
            if (frames.Current.IsSamePosition(frame)) {
                break;
            }
        }
        XPathNavigator shapeCount = runtime.TextRtfConstruction(XsltConvert.ToString((double)count), OdfToOoxUri);
        XPathNavigator content = runtime.TextRtfConstruction("content.xml", OdfToOoxUri);
        // asXml is "true" only when the embedded element is of the first name tried in
        // WriteSlideFrame, and empty for the other.
        string asXml = string.Equals(embedded.LocalName, runtime.GetAtomizedName(373)) ? "true" : "";
        XmlQueryItemSequence pageNo = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(slideNumber, 2, runtime));
        WriteOleObjectGraphic(runtime, embedded, content, asXml, "", "", shapeCount, pageNo);
        // This closes the graphic frame. The copy of the object is written after it, outside the
        // slide's shape tree element.
        output.WriteEndElement();
        WriteOleObjectCopy(runtime, embedded, runtime.TextRtfConstruction("", OdfToOoxUri), content, asXml, "", "", shapeCount, pageNo);
    }

    /// <summary>A table frame: a p:graphicFrame holding an a:tbl with its grid and rows (WriteTableRows).</summary>
    private static void WriteSlideTable(XmlQueryRuntime runtime, XPathNavigator frame, XPathNavigator table, double slideNumber, ref int shapeId) {
        XmlQueryOutput output = runtime.Output;
        shapeId++;
        WriteStartGraphicFrame(runtime, frame, shapeId, "Table");
        // The frame width is read once; every grid column is derived from it.
        double width = LengthInCm(ReadOwnAttribute(runtime, frame, 312, 12) ?? "0");
        output.WriteStartElement("a", "graphic", DrawingMainNs);
        output.WriteStartElement("a", "graphicData", DrawingMainNs);
        WriteLocalAttribute(output, "uri", "http://schemas.openxmlformats.org/drawingml/2006/table");
        output.WriteStartElement("a", "tbl", DrawingMainNs);
        WriteEmptyDrawingElement(output, "a", "tblPr", DrawingMainNs, "firstRow", "1", "bandRow", "1");
        // Columns share the frame width equally; a repeated column counts as that many columns.
        List<int> columns = new List<int>();
        ElementContentIterator columnIterator = default(ElementContentIterator);
        columnIterator.Create(table, runtime.GetAtomizedName(369), runtime.GetAtomizedName(46));
        while (columnIterator.MoveNext()) {
            // A missing repeat attribute counts as 1.
            double repeated = XsltConvert.ToDouble(ReadOwnAttribute(runtime, columnIterator.Current, 370, 46) ?? "1");
            // A non-numeric or zero repeat counts as one column, and a fractional one is
            // truncated, so 2.7 gives 2.
            columns.Add(double.IsNaN(repeated) || repeated < 1 ? 1 : (int)repeated);
        }
        int columnCount = 0;
        foreach (int repeat in columns) {
            columnCount += repeat;
        }
        output.WriteStartElement("a", "tblGrid", DrawingMainNs);
        // When the table has no column elements, the grid stays empty and no division takes place.
        for (int column = 0; column < columnCount; column++) {
            // Example: a 12 cm frame with column repeats 1 and 2 has 3 columns, each 4 cm wide.
            WriteEmptyDrawingElement(output, "a", "gridCol", DrawingMainNs, "w", CmToEmuText(width / columnCount));
        }
        output.WriteEndElement();
        XmlQueryItemSequence pageNo = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(slideNumber, 2, runtime));
        // The table's shape id goes to the row writer as a text fragment.
        WriteTableRows(runtime, table, "", "", runtime.TextRtfConstruction(XsltConvert.ToString((double)shapeId), OdfToOoxUri), pageNo);
        // These four ends close a:tbl, a:graphicData, a:graphic and the p:graphicFrame opened by
        // WriteStartGraphicFrame.
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // ---------------------------------------------------------------- notes slides and drawings

    /// <summary>
    /// Writes the notes slide of a slide (ppt/notesSlides/NotesFile) with the slide image and the
    /// notes text of the page's presentation:notes, and its relationships to the notes master and
    /// the slide.
    /// </summary>
    private static void WriteNotesSlide(XmlQueryRuntime runtime, XPathNavigator slide, double slideNumber, XPathNavigator NotesFile, XPathNavigator SlideName, XPathNavigator noOfMaster) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator notes = null;
        ElementContentIterator notesIterator = default(ElementContentIterator);
        // Only the first notes child of the slide is used; without one, notes stays null.
        notesIterator.Create(slide, runtime.GetAtomizedName(351), runtime.GetAtomizedName(26));
        if (notesIterator.MoveNext()) {
            notes = notesIterator.Current.Clone();
        }
        WriteStartPackageEntry(output, "ppt/notesSlides/" + NotesFile.Value);
        WriteStartPresentationRoot(output, "notes");
        output.WriteStartElement("p", "cSld", PresentationMlNs);
        output.WriteStartElement("p", "spTree", PresentationMlNs);
        WriteShapeTreeGroupProperties(output);
        output.WriteStartElement("p", "sp", PresentationMlNs);
        // The slide image placeholder has a fixed id 2, no idx and an empty p:spPr, so no frame
        // geometry is copied.
        WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", 2, "Slide Image Placeholder 1", "sldImg", null);
        WriteEmptyDrawingElement(output, "p", "spPr", PresentationMlNs);
        output.WriteEndElement();
        output.WriteStartElement("p", "sp", PresentationMlNs);
        // The notes body always takes id 3 and idx 1.
        WriteNonVisualShapeProperties(output, "nvSpPr", "cNvSpPr", 3, "Notes Placeholder 2", "body", "1");
        WriteEmptyDrawingElement(output, "p", "spPr", PresentationMlNs);
        output.WriteStartElement("p", "txBody", PresentationMlNs);
        WriteEmptyDrawingElement(output, "a", "bodyPr", DrawingMainNs);
        WriteEmptyDrawingElement(output, "a", "lstStyle", DrawingMainNs);
        // With no notes child, FindClassFrame gets a null page and returns null.
        XPathNavigator notesFrame = FindClassFrame(runtime, notes, "notes");
        string masterName = ReadOwnAttribute(runtime, slide, 352, 9) ?? "";
        // The || short-circuits, so paragraphs are written only when a notes frame exists. A frame
        // that yields none still gets one empty a:p, so the text body is never without a
        // paragraph.
        if (notesFrame == null || WriteNotesParagraphs(runtime, notesFrame, notesFrame, 0, "", masterName) == 0) {
            output.WriteStartElement("a", "p", DrawingMainNs);
            WriteEmptyDrawingElement(output, "a", "endParaRPr", DrawingMainNs, "lang", "en-US");
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("p", "clrMapOvr", PresentationMlNs);
        WriteEmptyDrawingElement(output, "a", "masterClrMapping", DrawingMainNs);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();

        // The relationships part is named after the notes file, in the _rels folder beside it.
        WriteStartPackageEntry(output, "ppt/notesSlides/_rels/" + NotesFile.Value + ".rels");
        output.WriteStartElement("", "Relationships", PackageRelationshipsNs);
        WriteRelationship(output, "rId1", OfficeRelTypes + "notesMaster", "../notesMasters/notesMaster1.xml");
        // The slide target is relative to the notesSlides folder and uses the slide file name as
        // given.
        WriteRelationship(output, "rId2", OfficeRelTypes + "slide", "../slides/" + SlideName.Value);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the notes paragraphs below container (a notes frame, its text box, or a list item):
    /// each a:p gets its properties from WriteNotesParagraphProperties and its runs from the run template of its list depth
    /// (WriteNotesRunAtDepth0, WriteNotesRunAtDepth1, WriteNotesRunAtDepth2, WriteNotesRunAtDepth3, WriteNotesRunAtDepth4, WriteNotesRunAtDepth5, WriteNotesRunAtDepth6, WriteNotesRunAtDepth7, WriteNotesRunAtDepth8 for depths 0 to 8). Returns the number of paragraphs.
    /// </summary>
    private static int WriteNotesParagraphs(XmlQueryRuntime runtime, XPathNavigator frame, XPathNavigator container, int depth, string listId, string masterName) {
        XmlQueryOutput output = runtime.Output;
        int written = 0;
        ContentIterator children = default(ContentIterator);
        children.Create(container);
        while (children.MoveNext()) {
            XPathNavigator node = children.Current;
            // Text and other non-element nodes get an empty name and are ignored.
            string name = node.NodeType == XPathNodeType.Element ? GetQualifiedName(node) : "";
            if (string.Equals(name, "draw:text-box")) {
                // A text box adds no list level; its paragraphs are counted at the current depth
                // and list.
                written += WriteNotesParagraphs(runtime, frame, node, depth, listId, masterName);
            } else if (string.Equals(name, "text:list")) {
                // A list without its own style attribute keeps the enclosing list's id. A
                // top-level list without one passes empty text, and its paragraphs are then
                // treated as not in a list.
                string list = ReadOwnAttribute(runtime, node, 27, 17) ?? listId;
                ElementContentIterator items = default(ElementContentIterator);
                items.Create(node, runtime.GetAtomizedName(87), runtime.GetAtomizedName(17));
                while (items.MoveNext()) {
                    // Depth grows only for a list inside a list item. Items of a top-level list
                    // stay at depth 0, and the items of a list nested in one of them are at depth
                    // 1.
                    written += WriteNotesParagraphs(runtime, frame, items.Current, string.Equals(GetQualifiedName(container), "text:list-item") ? depth + 1 : depth, list, masterName);
                }
            } else if (string.Equals(name, "text:p") || string.Equals(name, "text:h")) {
                // The depth is capped at 8 for the paragraph, though the recursion itself goes as
                // deep as the lists do. The count includes paragraphs found in text boxes and
                // lists.
                WriteNotesParagraph(runtime, frame, node, Math.Min(depth, 8), listId, masterName);
                written++;
            }
        }
        return written;
    }

    private static void WriteNotesParagraph(XmlQueryRuntime runtime, XPathNavigator frame, XPathNavigator paragraph, int depth, string listId, string masterName) {
        XmlQueryOutput output = runtime.Output;
        // Empty list text means the paragraph is written as outside any list.
        bool inList = listId.Length != 0;
        string styleName = ReadOwnAttribute(runtime, paragraph, 27, 17) ?? "";
        // When no style of that name is found, the paragraph element itself is passed as the style
        // node.
        XPathNavigator style = FindStyleByName(runtime, "content.xml", styleName) ?? paragraph;
        // The helper wraps each string as a one-item sequence of a string atom.
        Func<string, XmlQueryItemSequence> item = value => XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(value, 1, runtime));
        XmlQueryNodeSequence masterPageName = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(masterName, OdfToOoxUri));
        XPathNavigator lvl = runtime.TextRtfConstruction(XsltConvert.ToString((double)depth), OdfToOoxUri);
        XPathNavigator presentationClass = runtime.TextRtfConstruction("notes", OdfToOoxUri);
        output.WriteStartElement("a", "p", DrawingMainNs);
        output.WriteStartElement("a", "pPr", DrawingMainNs);
        // lvl is written only above depth 0, so a top-level paragraph keeps the default level.
        if (depth > 0) {
            WriteLocalAttribute(output, "lvl", XsltConvert.ToString((double)depth));
        }
        // The frame's class-namespace style name, the list flag, the depth as a number and the
        // list id go along as separate items.
        WriteNotesParagraphProperties(runtime, style, runtime.TextRtfConstruction("cm", OdfToOoxUri), runtime.TextRtfConstruction("content.xml", OdfToOoxUri), masterName,
            XmlILStorageConverter.NavigatorsToItems(masterPageName), item(ReadOwnAttribute(runtime, frame, 27, 26) ?? ""), item(inList ? "true" : "false"),
            XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(depth, 2, runtime)), inList ? "true" : "false", item(listId),
            runtime.TextRtfConstruction(styleName, OdfToOoxUri));
        output.WriteEndElement();
        // The runs follow the paragraph properties inside the same a:p.
        WriteNotesRuns(runtime, paragraph, depth, masterPageName, lvl, presentationClass);
        output.WriteEndElement();
    }

    /// <summary>Dispatches the children of a notes paragraph or span: spans are entered, line breaks become a:br.</summary>
    private static void WriteNotesRuns(XmlQueryRuntime runtime, XPathNavigator parent, int depth, IList<XPathNavigator> masterPageName, XPathNavigator lvl, XPathNavigator presentationClass) {
        ContentIterator children = default(ContentIterator);
        children.Create(parent);
        while (children.MoveNext()) {
            XPathNavigator node = children.Current;
            string name = node.NodeType == XPathNodeType.Element ? GetQualifiedName(node) : "";
            // Spans and links are flattened: their children are written at the same depth as the
            // paragraph, with no run of their own.
            if (string.Equals(name, "text:span") || string.Equals(name, "text:a")) {
                WriteNotesRuns(runtime, node, depth, masterPageName, lvl, presentationClass);
                continue;
            }
            // A line break becomes a break element instead of going to the run templates.
            if (string.Equals(name, "text:line-break")) {
                WriteLineBreak(runtime, node, XmlQueryNodeSequence.CreateOrReuse(null), "");
                continue;
            }
            // Any other node, text or element, goes to the run template of its depth. The default
            // handles 8, the highest depth WriteNotesParagraph passes.
            switch (depth) {
                case 0: WriteNotesRunAtDepth0(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 1: WriteNotesRunAtDepth1(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 2: WriteNotesRunAtDepth2(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 3: WriteNotesRunAtDepth3(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 4: WriteNotesRunAtDepth4(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 5: WriteNotesRunAtDepth5(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 6: WriteNotesRunAtDepth6(runtime, node, masterPageName, "", lvl, presentationClass); break;
                case 7: WriteNotesRunAtDepth7(runtime, node, masterPageName, "", lvl, presentationClass); break;
                default: WriteNotesRunAtDepth8(runtime, node, masterPageName, "", lvl, presentationClass); break;
            }
        }
    }

    /// <summary>
    /// Writes the VML drawing of a slide's embedded objects: the shape layout with this slide's
    /// id block, the picture shape type, and one picture shape per frame holding an object.
    /// </summary>
    private static void WriteSlideVmlDrawing(XmlQueryRuntime runtime, XPathNavigator page, double slideNumber) {
        XmlQueryOutput output = runtime.Output;
        const string vmlNs = "urn:schemas-microsoft-com:vml";
        const string officeVmlNs = "urn:schemas-microsoft-com:office:office";
        // The root element has no namespace. The v and o prefixes are declared on it for
        // everything below.
        output.WriteStartElement("", "xml", "");
        output.WriteNamespaceDeclaration("v", vmlNs);
        output.WriteNamespaceDeclaration("o", officeVmlNs);
        output.WriteStartElement("o", "shapelayout", officeVmlNs);
        output.WriteStartAttribute("v", "ext", vmlNs);
        output.WriteString("edit");
        output.WriteEndAttribute();
        output.WriteStartElement("o", "idmap", officeVmlNs);
        output.WriteStartAttribute("v", "ext", vmlNs);
        output.WriteString("edit");
        output.WriteEndAttribute();
        // The slide number is written as the id block, matching the shape ids below, which are
        // slideNumber * 1024 plus a count.
        WriteLocalAttribute(output, "data", XsltConvert.ToString(slideNumber));
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("v", "shapetype", vmlNs);
        // The shape type is declared once and every object shape below refers to it as
        // #_x0000_t75. Its path and flags are written as given.
        WriteLocalAttribute(output, "id", "_x0000_t75");
        WriteLocalAttribute(output, "coordsize", "21600,21600");
        output.WriteStartAttribute("o", "spt", officeVmlNs);
        output.WriteString("75");
        output.WriteEndAttribute();
        WriteLocalAttribute(output, "path", "m@4@5l@4@11@9@11@9@5xe");
        WriteLocalAttribute(output, "filled", "f");
        WriteLocalAttribute(output, "stroked", "f");
        output.WriteStartElement("v", "path", vmlNs);
        output.WriteStartAttribute("o", "extrusionok", officeVmlNs);
        output.WriteString("f");
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteEndElement();
        int count = 0;
        ElementContentIterator frames = default(ElementContentIterator), objects = default(ElementContentIterator);
        frames.Create(page, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (frames.MoveNext()) {
            bool hasObject = false;
            foreach (int objectName in new[] { 373, 374 }) {
                objects.Create(frames.Current, runtime.GetAtomizedName(objectName), runtime.GetAtomizedName(9));
                // Once one object name has matched, the second is not looked for.
                hasObject = hasObject || objects.MoveNext();
            }
            if (!hasObject) {
                continue;
            }
            // count numbers the object frames the same way WriteSlideObject does, so the nth shape
            // here belongs to the nth object frame of the page.
            count++;
            // Points per centimetre: 72 points to the inch over 2.54 centimetres to the inch.
            double points = 72d / 2.54d;
            // Each length is converted to points and rounded to two decimals, so a 2.54 cm left
            // edge becomes "left:72pt".
            string style = string.Concat("position:absolute;left:", XsltConvert.ToString(Math.Round(LengthInCm(ReadOwnAttribute(runtime, frames.Current, 310, 12) ?? "0") * points, 2)),
                "pt;top:", XsltConvert.ToString(Math.Round(LengthInCm(ReadOwnAttribute(runtime, frames.Current, 311, 12) ?? "0") * points, 2)),
                "pt;width:", XsltConvert.ToString(Math.Round(LengthInCm(ReadOwnAttribute(runtime, frames.Current, 312, 12) ?? "0") * points, 2)),
                "pt;height:", XsltConvert.ToString(Math.Round(LengthInCm(ReadOwnAttribute(runtime, frames.Current, 313, 12) ?? "0") * points, 2)), "pt");
            output.WriteStartElement("v", "shape", vmlNs);
            // For example, the second object on slide 2 gets shape id _x0000_s2050.
            WriteLocalAttribute(output, "id", "_x0000_s" + XsltConvert.ToString(slideNumber * 1024d + count));
            WriteLocalAttribute(output, "type", "#_x0000_t75");
            WriteLocalAttribute(output, "style", style);
            output.WriteStartElement("v", "imagedata", vmlNs);
            output.WriteStartAttribute("o", "relid", officeVmlNs);
            // The relationship id is built from GenerateId of the frame, which is distinct for
            // each node in one run.
            output.WriteString("oleImage" + runtime.GenerateId(frames.Current));
            output.WriteEndAttribute();
            output.WriteStartAttribute("o", "title", officeVmlNs);
            // The title is the frame's name, or empty when it has none.
            output.WriteString(ReadOwnAttribute(runtime, frames.Current, 40, 9) ?? "");
            output.WriteEndAttribute();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }
}
