#pragma warning disable 1591
// The text converter's keys, style-property lookup (WriteStyleProperty), measures, pictures, drawing shapes,
// relationships and numbering levels. Key function n of the key() dispatcher keeps the
// runtime's index n, as LookupKeyN does (b = 0, c..f = LookupKey1..4, g..j = 5..8,
// ListHeadersAndFooters..ae = LookupKey24..28, ListIndexes..ak = 29..34). Style properties are read by their qualified
// name through WriteStyleProperty; the names table and the name filters are in
// WordprocessingConverter2Oox.StaticData.cs.

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {
    // ---- Keys of the stylesheet (see key()): key i is kept in the runtime's index i ----

    // changed-regions: text:changed-region by @text:id.
    private static IList<XPathNavigator> LookupChangedRegion(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 0, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(100), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 0, index);
        }
        return index.Lookup(key);
    }

    // master-pages: style:master-page by @style:name.
    private static IList<XPathNavigator> LookupMasterPage(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey1(runtime, context, key);
    }

    // page-layouts: style:page-layout by @style:name.
    private static IList<XPathNavigator> LookupPageLayout(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey2(runtime, context, key);
    }

    // master-based-styles: style:style with a master page name, by @style:name.
    private static IList<XPathNavigator> LookupMasterBasedStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey3(runtime, context, key);
    }

    // sections: style:style of family "section", by @style:name.
    private static IList<XPathNavigator> LookupSectionStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey4(runtime, context, key);
    }

    // automatic-styles (first of five): office:automatic-styles/style:style by @style:name.
    private static IList<XPathNavigator> LookupAutomaticStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 5, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator parent = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                parent = SyncToNavigator(parent, descendants.Current);
                if (!parent.MoveToParent() || !runtime.IsQNameEqual(parent, 19, 1)) continue;
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 5, index);
        }
        return index.Lookup(key);
    }

    // automatic-styles (second): office:automatic-styles/text:list-style by @style:name.
    private static IList<XPathNavigator> LookupAutomaticListStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 6, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator parent = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(13), false);
            while (descendants.MoveNext()) {
                parent = SyncToNavigator(parent, descendants.Current);
                if (!parent.MoveToParent() || !runtime.IsQNameEqual(parent, 19, 1)) continue;
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 6, index);
        }
        return index.Lookup(key);
    }

    // automatic-styles (third): office:automatic-styles/style:page-layout by @style:name.
    private static IList<XPathNavigator> LookupAutomaticPageLayout(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 7, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator parent = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(4), false);
            while (descendants.MoveNext()) {
                parent = SyncToNavigator(parent, descendants.Current);
                if (!parent.MoveToParent() || !runtime.IsQNameEqual(parent, 19, 1)) continue;
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 7, index);
        }
        return index.Lookup(key);
    }

    // automatic-styles (fourth): office:automatic-styles/number:date-style by @style:name.
    private static IList<XPathNavigator> LookupAutomaticDateStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 8, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator parent = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(9), false);
            while (descendants.MoveNext()) {
                parent = SyncToNavigator(parent, descendants.Current);
                if (!parent.MoveToParent() || !runtime.IsQNameEqual(parent, 19, 1)) continue;
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 8, index);
        }
        return index.Lookup(key);
    }

    // headers: every header/footer element, under "".
    private static IList<XPathNavigator> ListHeadersAndFooters(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey24(runtime, context, key);
    }

    // restarting-lists: text:list that restarts numbering, under "": one outside a list item
    // that does not continue the list before it (text:continue-numbering, text:continue-list),
    // or one whose item sets where numbering starts (text:start-value).
    private static IList<XPathNavigator> ListRestartingLists(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey25(runtime, context, key);
    }

    // style-modified-hyperlinks: text:a by the style name of a text:span inside it.
    private static IList<XPathNavigator> LookupStyledHyperlinks(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey26(runtime, context, key);
    }

    // bookmark-reference-start: reference marks and bookmarks by name.
    private static IList<XPathNavigator> LookupReferenceStarts(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey27(runtime, context, key);
    }

    // toc: every text:table-of-content, under "".
    private static IList<XPathNavigator> ListTablesOfContent(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey28(runtime, context, key);
    }

    // indexes: every index of the document (table of contents, illustration, table, object,
    // user, alphabetical index, bibliography), in document order, under "".
    private static IList<XPathNavigator> ListIndexes(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 29, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetTypeFilter(XPathNodeType.Element), false);
            while (descendants.MoveNext()) {
                XPathNavigator node = descendants.Current;
                if (!string.Equals(node.NamespaceURI, runtime.GetAtomizedName(21))) continue;
                string localName = node.LocalName;
                if (string.Equals(localName, "table-of-content") || string.Equals(localName, "illustration-index")
                        || string.Equals(localName, "table-index") || string.Equals(localName, "object-index")
                        || string.Equals(localName, "user-index") || string.Equals(localName, "alphabetical-index")
                        || string.Equals(localName, "bibliography")) {
                    index.Add("", node);
                }
            }
            runtime.AddNewIndex(context, 29, index);
        }
        return index.Lookup(key);
    }

    // user-indexes: every text:user-index, under "".
    private static IList<XPathNavigator> ListUserIndexes(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 30, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(105), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 30, index);
        }
        return index.Lookup(key);
    }

    // user-index-by-name: text:user-index-source by @text:index-name.
    private static IList<XPathNavigator> LookupUserIndexSource(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 31, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(106), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(69), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 31, index);
        }
        return index.Lookup(key);
    }

    // alphabetical-indexes: every text:alphabetical-index, under "".
    private static IList<XPathNavigator> ListAlphabeticalIndexes(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 32, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(107), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 32, index);
        }
        return index.Lookup(key);
    }

    // bibliography-entries: text:bibliography-mark by @text:identifier.
    private static IList<XPathNavigator> LookupBibliographyMarks(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 33, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(108), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 33, index);
        }
        return index.Lookup(key);
    }

    // index-styles: style:style of class "index", by @style:name.
    private static IList<XPathNavigator> LookupIndexStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 34, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator condition = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                condition = SyncToNavigator(condition, descendants.Current);
                if (condition.MoveToAttribute(runtime.GetAtomizedName(521), runtime.GetAtomizedName(8)) && string.Equals(condition.Value, "index")) {
                    attribute = SyncToNavigator(attribute, descendants.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                        index.Add(attribute.Value, descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 34, index);
        }
        return index.Lookup(key);
    }

    // ---- Lengths and style properties ----

    /// <summary>
    /// Writes the value of the style property named by propertyName (a qualified name such as
    /// "style:wrap" or "fo:margin-left") for the given styles. The styles are tried in order; in
    /// each, the style element itself and then its property elements are searched. When no style
    /// holds it, the parent styles (style:parent-style-name) in styles.xml are searched, so an
    /// inherited value is found too. Nothing is written when the property is not set anywhere.
    /// </summary>
    private static void WriteStyleProperty(XmlQueryRuntime runtime, XPathNavigator propertyName, IList<XPathNavigator> styles) {
        XmlQueryOutput output = runtime.Output;
        string qualifiedName = propertyName.Value;
        string prefix = XsltFunctions.SubstringBefore(qualifiedName, ":");
        string localName = prefix.Length != 0 ? XsltFunctions.SubstringAfter(qualifiedName, ":") : qualifiedName;
        // Automatic styles hold what is set on the object itself, so they are tried before the
        // common styles they are based on.
        XmlQueryNodeSequence pending = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator container = null;
        for (int pass = 0; pass < 2; pass++) {
            for (int index = 0; index < styles.Count; index++) {
                container = SyncToNavigator(container, styles[index]);
                bool automatic = container.MoveToParent() && runtime.IsQNameEqual(container, 19, 1);
                if (automatic == (pass == 0)) {
                    pending.AddClone(styles[index]);
                }
            }
        }
        XPathNavigator attribute = null, parentName = null, candidateName = null;
        XPathNavigator stylesDocument = null;
        // Each round looks in the current list; the parents named by the list make the next round.
        // Ten rounds are more than any real style chain.
        for (int round = 0; round < 10 && pending.Count > 0; round++) {
            XmlQueryNodeSequence parents = XmlQueryNodeSequence.CreateOrReuse(null);
            for (int index = 0; index < pending.Count; index++) {
                XPathNavigator style = pending[index];
                string namespaceUri = prefix.Length != 0 ? style.LookupNamespace(prefix) : "";
                if (namespaceUri == null) continue;
                attribute = SyncToNavigator(attribute, style);
                if (attribute.MoveToAttribute(localName, namespaceUri)) {
                    output.WriteString(attribute.Value);
                    return;
                }
                NodeKindContentIterator properties = default(NodeKindContentIterator);
                properties.Create(style, XPathNodeType.Element);
                while (properties.MoveNext()) {
                    attribute = SyncToNavigator(attribute, properties.Current);
                    if (attribute.MoveToAttribute(localName, namespaceUri)) {
                        output.WriteString(attribute.Value);
                        return;
                    }
                }
                parentName = SyncToNavigator(parentName, style);
                if (parentName.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8))) {
                    if (stylesDocument == null) {
                        stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl");
                    }
                    if (stylesDocument == null) continue;
                    ElementContentIterator roots = default(ElementContentIterator);
                    roots.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                    while (roots.MoveNext()) {
                        ElementContentIterator containers = default(ElementContentIterator);
                        containers.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (containers.MoveNext()) {
                            ElementContentIterator candidates = default(ElementContentIterator);
                            candidates.Create(containers.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                            while (candidates.MoveNext()) {
                                candidateName = SyncToNavigator(candidateName, candidates.Current);
                                if (candidateName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) && string.Equals(candidateName.Value, parentName.Value)) {
                                    parents.AddClone(candidates.Current);
                                }
                            }
                        }
                    }
                }
            }
            pending = parents;
        }
    }

    /// <summary>
    /// Writes the inner padding of a frame for one side ("left", "top", "right", "bottom"):
    /// fo:padding-side, else fo:padding, else "0cm".
    /// </summary>
    private static void WriteFramePadding(XmlQueryRuntime runtime, IList<XPathNavigator> frameStyle, XPathNavigator side) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("fo:padding-", side.Value), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
        XPathNavigator sidePadding = runtime.EndRtfConstruction(out output);
        if (!string.Equals(sidePadding.Value, "")) {
            output.WriteString(sidePadding.Value);
            return;
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:padding", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl"), frameStyle);
        XPathNavigator padding = runtime.EndRtfConstruction(out output);
        output.WriteString(string.Equals(padding.Value, "") ? "0cm" : padding.Value);
    }

    /// <summary>
    /// Writes the distance kept between the picture and the text on one side, in EMU: the
    /// picture's fo:margin-side, or 0 when it has none.
    /// </summary>
    private static void WritePictureWrapDistance(XmlQueryRuntime runtime, XPathNavigator draw, XPathNavigator side, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("fo:margin-", side.Value), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        XPathNavigator margin = runtime.EndRtfConstruction(out output);
        if (string.Equals(margin.Value, "")) {
            output.WriteString("0");
            return;
        }
        double points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(margin.Value, 6);
        output.WriteString(XsltConvert.ToString(System.Math.Round(points * 12700d)));
    }

    /// <summary>
    /// Writes the picture's width or height (svg:width / svg:height of the first context node,
    /// else of its parent frame) in the given unit.
    /// </summary>
    private static void WritePictureDimension(XmlQueryRuntime runtime, IList<XPathNavigator> context, XPathNavigator dimension, XPathNavigator unit) {
        XmlQueryOutput output = runtime.Output;
        int nameIndex = string.Equals(dimension.Value, "height") ? 525 : 524;
        string size = "";
        if (context.Count > 0) {
            XPathNavigator owner = SyncToNavigator(null, context[0]);
            // The size sits on the draw:frame; an image inside the frame takes the frame's size.
            for (int level = 0; level < 2 && size.Length == 0; level++) {
                XPathNavigator attribute = owner.Clone();
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(nameIndex), runtime.GetAtomizedName(127))) {
                    size = attribute.Value;
                }
                else if (!owner.MoveToParent()) {
                    break;
                }
            }
        }
        // EMU (the unit the callers ask for) are whole numbers; other units keep decimals.
        double points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(size, 6);
        switch (unit.Value) {
            case "emu": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 12700d))); break;
            case "twips": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 20d))); break;
            case "cm": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 2.54d / 72d, 3))); break;
            case "mm": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 25.4d / 72d, 3))); break;
            default: output.WriteString(XsltConvert.ToString(System.Math.Round(points, 3))); break;
        }
    }

    /// <summary>
    /// Writes the horizontal position of a drawing in points: the sum of svg:x over the drawing
    /// and its enclosing draw elements (a drawing inside a group or frame is placed relative to it).
    /// </summary>
    private static void WriteDrawingXPosition(XmlQueryRuntime runtime, XPathNavigator draw, IList<XPathNavigator> ancestors) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XPathNavigator attribute = null;
        double total = 0d;
        for (int index = 0; index < ancestors.Count; index++) {
            attribute = SyncToNavigator(attribute, ancestors[index]);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(522), runtime.GetAtomizedName(127))) {
                total += script.PtFromMeasuredUnit(attribute.Value, 3);
            }
        }
        output.WriteString(XsltConvert.ToString(total));
    }

    /// <summary>
    /// Writes the vertical position of a drawing in points: the sum of svg:y over the drawing
    /// and its enclosing draw elements.
    /// </summary>
    private static void WriteDrawingYPosition(XmlQueryRuntime runtime, XPathNavigator draw, IList<XPathNavigator> ancestors) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XPathNavigator attribute = null;
        double total = 0d;
        for (int index = 0; index < ancestors.Count; index++) {
            attribute = SyncToNavigator(attribute, ancestors[index]);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(523), runtime.GetAtomizedName(127))) {
                total += script.PtFromMeasuredUnit(attribute.Value, 3);
            }
        }
        output.WriteString(XsltConvert.ToString(total));
    }


    // ---- Pictures and drawings ----

    /// <summary>
    /// Writes the VML shape id of a picture: the generated id of the node.
    /// </summary>
    private static void WritePictureShapeId(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteString(runtime.GenerateId(current));
    }

    /// <summary>
    /// Writes the style attribute of a picture's v:shape: its size in points, and for a frame
    /// not anchored as a character its absolute position and stacking order.
    /// </summary>
    private static void WritePictureShapeStyle(XmlQueryRuntime runtime, XPathNavigator image, IList<XPathNavigator> imageStyle, IList<XPathNavigator> frame) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XPathNavigator owner = frame.Count > 0 ? frame[0] : image;
        XPathNavigator attribute = null;
        output.WriteStartAttributeUnchecked("style");
        StringConcat style = default(StringConcat);
        style.Clear();
        attribute = SyncToNavigator(attribute, owner);
        bool asChar = attribute.MoveToAttribute(runtime.GetAtomizedName(148), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "as-char");
        if (!asChar) {
            style.Concat("position:absolute;");
            attribute = SyncToNavigator(attribute, owner);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(522), runtime.GetAtomizedName(127))) {
                style.Concat(string.Concat("margin-left:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt;"));
            }
            attribute = SyncToNavigator(attribute, owner);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(523), runtime.GetAtomizedName(127))) {
                style.Concat(string.Concat("margin-top:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt;"));
            }
        }
        attribute = SyncToNavigator(attribute, owner);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(524), runtime.GetAtomizedName(127))) {
            style.Concat(string.Concat("width:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt;"));
        }
        attribute = SyncToNavigator(attribute, owner);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(525), runtime.GetAtomizedName(127))) {
            style.Concat(string.Concat("height:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt;"));
        }
        attribute = SyncToNavigator(attribute, owner);
        if (!asChar && attribute.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37))) {
            style.Concat(string.Concat("z-index:", attribute.Value, ";"));
        }
        output.WriteStringUnchecked(style.GetResult());
        output.WriteEndAttributeUnchecked();
    }

    /// <summary>
    /// Writes the text wrapping of an anchored picture that text flows beside: wp:wrapSquare, on
    /// both sides for "parallel", on the larger side for "dynamic", else on the named side.
    /// </summary>
    private static void WriteWrapSquare(XmlQueryRuntime runtime, XPathNavigator wrap, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        string wrapText;
        if (string.Equals(wrap.Value, "left")) {
            wrapText = "left";
        }
        else if (string.Equals(wrap.Value, "right")) {
            wrapText = "right";
        }
        else if (string.Equals(wrap.Value, "dynamic")) {
            wrapText = "largest";
        }
        else {
            wrapText = "bothSides";
        }
        output.WriteStartElement("wp", "wrapSquare", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteStartAttributeUnchecked("wrapText");
        output.WriteStringUnchecked(wrapText);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the wrapping of a picture with wrap "none" (no text beside it): wp:wrapTopAndBottom,
    /// keeping the top and bottom margins as distances in EMU.
    /// </summary>
    private static void WriteWrapTopAndBottom(XmlQueryRuntime runtime, XPathNavigator wrap, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("wp", "wrapTopAndBottom", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteStartAttributeUnchecked("distT");
        WritePictureWrapDistance(runtime, wrap, runtime.TextRtfConstruction("top", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("distB");
        WritePictureWrapDistance(runtime, wrap, runtime.TextRtfConstruction("bottom", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), imageStyle);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the rest of a wp:inline or wp:anchor after its extents: wp:docPr (numbered by the
    /// node's place in the document and named from imageId), the frame locks, and the a:graphic
    /// holding a pic:pic whose blip is the picture's relationship (the generated id of the
    /// draw:image, as the relationships part writes it) and whose size is width x height EMU.
    /// </summary>
    private static void WritePictureDocPrAndGraphic(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator imageId, XPathNavigator width, XPathNavigator height, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        const string wp = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        const string a = "http://schemas.openxmlformats.org/drawingml/2006/main";
        const string pic = "http://schemas.openxmlformats.org/drawingml/2006/picture";
        // The image whose relationship is embedded: the node itself when it is a draw:image, else
        // its first draw:image child.
        XPathNavigator image = current;
        if (!runtime.IsQNameEqual(current, 36, 37)) {
            ElementContentIterator images = default(ElementContentIterator);
            images.Create(current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(37));
            if (images.MoveNext()) {
                image = images.Current.Clone();
            }
        }
        // Word wants a positive number for docPr/@id: the frame's place among the frames of its
        // document (key frames, m).
        XPathNavigator frame = current.Clone();
        if (runtime.IsQNameEqual(current, 36, 37)) {
            frame.MoveToParent();
        }
        IList<XPathNavigator> frames = ListFrames(runtime, current, "");
        int place = 0;
        while (place < frames.Count && !frames[place].IsSamePosition(frame)) {
            place++;
        }
        string number = XsltConvert.ToString(XsltConvert.ToDouble(place + 1));
        XPathNavigator nameAttribute = SyncToNavigator(null, current);
        string name = nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(37)) ? nameAttribute.Value : imageId.Value;
        output.WriteStartElement("wp", "docPr", wp);
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked(number);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked(name);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("wp", "cNvGraphicFramePr", wp);
        output.WriteStartElement("a", "graphicFrameLocks", a);
        output.WriteStartAttributeUnchecked("noChangeAspect");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("a", "graphic", a);
        output.WriteStartElement("a", "graphicData", a);
        output.WriteStartAttributeUnchecked("uri");
        output.WriteStringUnchecked(pic);
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("pic", "pic", pic);
        output.WriteStartElement("pic", "nvPicPr", pic);
        output.WriteStartElement("pic", "cNvPr", pic);
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked(name);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("pic", "cNvPicPr", pic);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("pic", "blipFill", pic);
        output.WriteStartElement("a", "blip", a);
        output.WriteStartAttribute("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteString(runtime.GenerateId(image));
        output.WriteEndAttribute();
        output.WriteEndElement();
        output.WriteStartElement("a", "stretch", a);
        output.WriteStartElement("a", "fillRect", a);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("pic", "spPr", pic);
        output.WriteStartElement("a", "xfrm", a);
        output.WriteStartElement("a", "off", a);
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "ext", a);
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked(width.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(height.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("a", "prstGeom", a);
        output.WriteStartAttributeUnchecked("prst");
        output.WriteStringUnchecked("rect");
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("a", "avLst", a);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }


    // ---- VML shapes ----

    /// <summary>
    /// Writes, into the open style attribute of a v:shape, the shape's box: absolute position
    /// (svg:x, svg:y) and size (svg:width, svg:height) in points.
    /// </summary>
    private static void WriteShapeBoxStyle(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XPathNavigator attribute = null;
        output.WriteString("position:absolute");
        attribute = SyncToNavigator(attribute, shape);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(522), runtime.GetAtomizedName(127))) {
            output.WriteString(string.Concat(";margin-left:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt"));
        }
        attribute = SyncToNavigator(attribute, shape);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(523), runtime.GetAtomizedName(127))) {
            output.WriteString(string.Concat(";margin-top:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt"));
        }
        attribute = SyncToNavigator(attribute, shape);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(524), runtime.GetAtomizedName(127))) {
            output.WriteString(string.Concat(";width:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt"));
        }
        attribute = SyncToNavigator(attribute, shape);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(525), runtime.GetAtomizedName(127))) {
            output.WriteString(string.Concat(";height:", XsltConvert.ToString(script.PtFromMeasuredUnit(attribute.Value, 2)), "pt"));
        }
    }

    /// <summary>
    /// Continues the style attribute of a v:shape with the stacking order (draw:z-index of the
    /// shape) and, when the shape's style hides it, "visibility:hidden".
    /// </summary>
    private static void WriteShapeZIndexAndVisibility(XmlQueryRuntime runtime, IList<XPathNavigator> shapeStyle, IList<XPathNavigator> shape) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        for (int index = 0; index < shape.Count; index++) {
            attribute = SyncToNavigator(attribute, shape[index]);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(139), runtime.GetAtomizedName(37))) {
                output.WriteString(string.Concat(";z-index:", attribute.Value));
                break;
            }
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("draw:visibility", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "hidden")) {
            output.WriteString(";visibility:hidden");
        }
    }

    /// <summary>
    /// Ends the style attribute of a v:shape with what the position is relative to
    /// (style:horizontal-rel and style:vertical-rel of the shape's style).
    /// </summary>
    private static void WriteShapeRelativePosition(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> shapeStyle, IList<XPathNavigator> shape) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:horizontal-rel", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string horizontal = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:vertical-rel", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string vertical = runtime.EndRtfConstruction(out output).Value;
        output.WriteString(";mso-position-horizontal-relative:");
        output.WriteString(horizontal.StartsWith("page", StringComparison.Ordinal) ? (string.Equals(horizontal, "page-content") ? "margin" : "page")
            : (horizontal.StartsWith("char", StringComparison.Ordinal) ? "char" : "text"));
        output.WriteString(";mso-position-vertical-relative:");
        output.WriteString(vertical.StartsWith("page", StringComparison.Ordinal) ? (string.Equals(vertical, "page-content") ? "margin" : "page")
            : (string.Equals(vertical, "line") || vertical.StartsWith("char", StringComparison.Ordinal) ? "line" : "text"));
    }

    /// <summary>
    /// Writes the from and to attributes of a VML line: its end points svg:x1,svg:y1 and
    /// svg:x2,svg:y2 in points.
    /// </summary>
    private static void WriteLineEndPoints(XmlQueryRuntime runtime, XPathNavigator line, IList<XPathNavigator> shapeStyle) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XPathNavigator attribute = null;
        string[] points = new string[4];
        int[] names = { 526, 527, 528, 529 };
        for (int index = 0; index < 4; index++) {
            attribute = SyncToNavigator(attribute, line);
            points[index] = XsltConvert.ToString(attribute.MoveToAttribute(runtime.GetAtomizedName(names[index]), runtime.GetAtomizedName(127)) ? script.PtFromMeasuredUnit(attribute.Value, 2) : 0d);
        }
        output.WriteStartAttributeUnchecked("from");
        output.WriteStringUnchecked(string.Concat(points[0], "pt,", points[1], "pt"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("to");
        output.WriteStringUnchecked(string.Concat(points[2], "pt,", points[3], "pt"));
        output.WriteEndAttributeUnchecked();
    }

    /// <summary>
    /// Writes the paint attributes of a v:shape from its graphic style: filled="f" for
    /// draw:fill="none", else the fill colour (draw:fill-color); then stroked="f" for
    /// draw:stroke="none", else the stroke colour (svg:stroke-color) and weight (svg:stroke-width).
    /// </summary>
    private static void WriteShapePaintAttributes(XmlQueryRuntime runtime, IList<XPathNavigator> shapeStyle) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("draw:fill", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string fill = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(fill, "none")) {
            output.WriteStartAttributeUnchecked("filled");
            output.WriteStringUnchecked("f");
            output.WriteEndAttributeUnchecked();
        }
        else {
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction("draw:fill-color", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
            string fillColor = runtime.EndRtfConstruction(out output).Value;
            if (!string.Equals(fillColor, "")) {
                output.WriteStartAttributeUnchecked("fillcolor");
                output.WriteStringUnchecked(fillColor);
                output.WriteEndAttributeUnchecked();
            }
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("draw:stroke", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string stroke = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(stroke, "none")) {
            output.WriteStartAttributeUnchecked("stroked");
            output.WriteStringUnchecked("f");
            output.WriteEndAttributeUnchecked();
            return;
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("svg:stroke-color", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string color = runtime.EndRtfConstruction(out output).Value;
        if (!string.Equals(color, "")) {
            output.WriteStartAttributeUnchecked("strokecolor");
            output.WriteStringUnchecked(color);
            output.WriteEndAttributeUnchecked();
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("svg:stroke-width", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl"), shapeStyle);
        string weight = runtime.EndRtfConstruction(out output).Value;
        if (!string.Equals(weight, "")) {
            output.WriteStartAttributeUnchecked("strokeweight");
            output.WriteStringUnchecked(string.Concat(XsltConvert.ToString(((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(weight, 2)), "pt"));
            output.WriteEndAttributeUnchecked();
        }
    }


    /// <summary>
    /// Writes the v:shape of a text-box shape (closed here; the caller closes w:pict and w:r):
    /// its id, its box and position (WriteShapeBoxStyle, WriteShapeZIndexAndVisibility, WriteShapeRelativePosition), its paint (WriteShapePaintAttributes), the text it holds inside
    /// v:textbox, then its wrapping (WriteVmlWrap) and shadow (WriteVmlShadow).
    /// </summary>
    private static void WriteTextBoxShape(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> shapeStyle, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence shapeSequence = XmlQueryNodeSequence.CreateOrReuse(null, shape);
        output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked(runtime.GenerateId(shape));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("#_x0000_t202");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("style");
        WriteShapeBoxStyle(runtime, context, shape);
        WriteShapeZIndexAndVisibility(runtime, shapeStyle, shapeSequence);
        WriteShapeRelativePosition(runtime, context, shapeStyle, shapeSequence);
        output.WriteEndAttributeUnchecked();
        WriteShapePaintAttributes(runtime, shapeStyle);
        // The shape's own paragraphs become the text box content.
        ContentIterator content = default(ContentIterator);
        content.Create(shape);
        bool hasText = false;
        while (content.MoveNext()) {
            if (content.Current.NodeType == XPathNodeType.Element && !runtime.IsQNameEqual(content.Current, 132, 127)) {
                hasText = true;
                break;
            }
        }
        if (hasText) {
            output.WriteStartElement("v", "textbox", "urn:schemas-microsoft-com:vml");
            output.WriteStartElement("w", "txbxContent", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            int position = 0;
            content.Create(shape);
            while (content.MoveNext()) {
                if (content.Current.NodeType != XPathNodeType.Element || runtime.IsQNameEqual(content.Current, 132, 127)) continue;
                position++;
                ApplyDefaultTemplates(runtime, content.Current, XsltConvert.ToDouble(position));
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        WriteVmlWrap(runtime, shape, shapeStyle);
        WriteVmlShadow(runtime, shapeStyle);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the attributes of a text box's v:shape: the style (box and position of the
    /// enclosing frame, its stacking order and what it is relative to) and the paint.
    /// </summary>
    private static void WriteTextBoxShapeAttributes(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> shapeStyle, IList<XPathNavigator> frame) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator owner = frame.Count > 0 ? frame[0] : context;
        XmlQueryNodeSequence ownerSequence = XmlQueryNodeSequence.CreateOrReuse(null, owner);
        output.WriteStartAttributeUnchecked("style");
        WriteShapeBoxStyle(runtime, context, owner);
        WriteShapeZIndexAndVisibility(runtime, shapeStyle, ownerSequence);
        WriteShapeRelativePosition(runtime, context, shapeStyle, ownerSequence);
        output.WriteEndAttributeUnchecked();
        WriteShapePaintAttributes(runtime, shapeStyle);
    }

    /// <summary>
    /// Writes the style id for a style: the first of the given names, as it stands (w:basedOn
    /// and w:pStyle/w:rStyle references use the same names, so they match).
    /// </summary>
    private static void WriteStyleId(XmlQueryRuntime runtime, XPathNavigator style, IList<XPathNavigator> styleNames) {
        XmlQueryOutput output = runtime.Output;
        if (styleNames.Count > 0) {
            output.WriteString(styleNames[0].Value);
        }
    }

    /// <summary>
    /// Writes a simple drawing shape (rectangle, ellipse, line, connector or custom shape) as a
    /// run holding a VML shape: v:rect, v:oval or v:line after the element's kind, with its box,
    /// position, paint, wrapping and shadow from its graphic style.
    /// </summary>
    private static void WriteVmlShape(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence shapeStyle = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator styleName = SyncToNavigator(null, context);
        if (styleName.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
            foreach (XPathNavigator style in LookupAutomaticStyle(runtime, context, styleName.Value)) {
                shapeStyle.AddClone(style);
            }
            // A common graphic style sits in the styles part.
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl");
            if (shapeStyle.Count == 0 && stylesDocument != null) {
                XPathNavigator candidateName = null;
                ElementContentIterator roots = default(ElementContentIterator);
                roots.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    ElementContentIterator containers = default(ElementContentIterator);
                    containers.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (containers.MoveNext()) {
                        ElementContentIterator styles = default(ElementContentIterator);
                        styles.Create(containers.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                        while (styles.MoveNext()) {
                            candidateName = SyncToNavigator(candidateName, styles.Current);
                            if (candidateName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) && string.Equals(candidateName.Value, styleName.Value)) {
                                shapeStyle.AddClone(styles.Current);
                            }
                        }
                    }
                }
            }
        }
        XmlQueryNodeSequence shapeSequence = XmlQueryNodeSequence.CreateOrReuse(null, context);
        string kind = context.LocalName;
        bool isLine = string.Equals(kind, "line") || string.Equals(kind, "connector");
        string element = isLine ? "line" : ((string.Equals(kind, "ellipse") || string.Equals(kind, "circle")) ? "oval" : "rect");
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteStartElement("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElement("v", element, "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked(runtime.GenerateId(context));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("style");
        WriteShapeBoxStyle(runtime, context, context);
        WriteShapeZIndexAndVisibility(runtime, shapeStyle, shapeSequence);
        WriteShapeRelativePosition(runtime, context, shapeStyle, shapeSequence);
        output.WriteEndAttributeUnchecked();
        if (isLine) {
            WriteLineEndPoints(runtime, context, shapeStyle);
        }
        WriteShapePaintAttributes(runtime, shapeStyle);
        WriteVmlWrap(runtime, context, shapeStyle);
        WriteVmlShadow(runtime, shapeStyle);
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// A drawing shape of the second kind: written as WriteVmlShape writes shapes.
    /// </summary>
    private static void WriteEllipseShape(XmlQueryRuntime runtime, XPathNavigator context) {
        WriteVmlShape(runtime, context);
    }

    /// <summary>
    /// A drawing shape of the third kind: written as WriteVmlShape writes shapes.
    /// </summary>
    private static void WriteConnectorShape(XmlQueryRuntime runtime, XPathNavigator context) {
        WriteVmlShape(runtime, context);
    }


    // ---- Relationships ----

    /// <summary>
    /// Writes, for each node holding a picture (xlink:href: a draw:image or an image bullet), the
    /// instruction that copies the picture into word/media and its image relationship, whose Id
    /// is the node's generated id. A link to an outside address gets an external relationship and
    /// no copy.
    /// </summary>
    private static void WriteImageRelationships(XmlQueryRuntime runtime, IList<XPathNavigator> images) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator href = null;
        for (int index = 0; index < images.Count; index++) {
            href = SyncToNavigator(href, images[index]);
            if (!href.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42)) || string.Equals(href.Value, "")) {
                continue;
            }
            // The picture of an embedded object is bi's (InsertOlePictureRelationship).
            XPathNavigator frame = images[index].Clone();
            ElementContentIterator objects = default(ElementContentIterator);
            if (frame.MoveToParent()) {
                objects.Create(frame, runtime.GetAtomizedName(705), runtime.GetAtomizedName(37));
                if (objects.MoveNext()) continue;
                objects.Create(frame, runtime.GetAtomizedName(706), runtime.GetAtomizedName(37));
                if (objects.MoveNext()) continue;
            }
            string location = href.Value;
            string id = runtime.GenerateId(images[index]);
            bool external = XsltFunctions.Contains(location, "://");
            string fileName = location;
            while (XsltFunctions.Contains(fileName, "/")) {
                fileName = XsltFunctions.SubstringAfter(fileName, "/");
            }
            if (!external) {
                // Pictures in the package are named by their generated id, which keeps the names
                // apart in word/media.
                string extension = fileName;
                while (XsltFunctions.Contains(extension, ".")) {
                    extension = XsltFunctions.SubstringAfter(extension, ".");
                }
                fileName = string.Equals(extension, fileName) ? id : string.Concat(id, ".", extension);
                output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteStringUnchecked(XsltFunctions.StartsWith(location, "./") ? XsltFunctions.SubstringAfter(location, "./") : location);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteStringUnchecked(string.Concat("word/media/", fileName));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(id);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(external ? location : string.Concat("media/", fileName));
            output.WriteEndAttributeUnchecked();
            if (external) {
                output.WriteStartAttributeUnchecked("TargetMode");
                output.WriteStringUnchecked("External");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes a hyperlink relationship for each link (text:a) that points outside the document
    /// (xlink:href not starting with "#"). Its Id is the link's generated id, which the
    /// w:hyperlink of the link refers to.
    /// </summary>
    private static void WriteHyperlinkRelationships(XmlQueryRuntime runtime, IList<XPathNavigator> links) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator href = null;
        for (int index = 0; index < links.Count; index++) {
            href = SyncToNavigator(href, links[index]);
            if (!href.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42)) || string.Equals(href.Value, "") || XsltFunctions.StartsWith(href.Value, "#")) {
                continue;
            }
            string target = href.Value;
            // A relative link to another file is relative to the package's folder in ODF.
            if (XsltFunctions.StartsWith(target, "../")) {
                target = XsltFunctions.SubstringAfter(target, "../");
            }
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(runtime.GenerateId(links[index]));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(target);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("TargetMode");
            output.WriteStringUnchecked("External");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes, for each embedded object, the relationships of its pictures: the replacement image
    /// of the object (its draw:image sibling, or an image inside the object) through
    /// InsertOlePictureRelationship, with the picture's extension as its type ("" when the
    /// file has none, as the object replacements have: these become the placeholder picture).
    /// </summary>
    private static void WriteOleImageRelationships(XmlQueryRuntime runtime, IList<XPathNavigator> objects) {
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl";
        XmlQueryNodeSequence images = XmlQueryNodeSequence.CreateOrReuse(null);
        for (int index = 0; index < objects.Count; index++) {
            XPathNavigator frame = objects[index].Clone();
            if (!frame.MoveToParent()) {
                frame = objects[index].Clone();
            }
            ElementContentIterator children = default(ElementContentIterator);
            children.Create(frame, runtime.GetAtomizedName(36), runtime.GetAtomizedName(37));
            while (children.MoveNext()) {
                images.AddClone(children.Current);
            }
        }
        XPathNavigator href = null;
        foreach (XPathNavigator image in runtime.DocOrderDistinct(images)) {
            href = SyncToNavigator(href, image);
            if (!href.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42)) || string.Equals(href.Value, "")) {
                continue;
            }
            string location = XsltFunctions.StartsWith(href.Value, "./") ? XsltFunctions.SubstringAfter(href.Value, "./") : href.Value;
            string extension = location;
            while (XsltFunctions.Contains(extension, "/")) {
                extension = XsltFunctions.SubstringAfter(extension, "/");
            }
            extension = XsltFunctions.Contains(extension, ".") ? extension : "";
            while (XsltFunctions.Contains(extension, ".")) {
                extension = XsltFunctions.SubstringAfter(extension, ".");
            }
            InsertOlePictureRelationship(runtime, runtime.TextRtfConstruction(location, baseUri), runtime.GenerateId(image), runtime.TextRtfConstruction(extension, baseUri));
        }
    }


    // ---- Numbering ----

    /// <summary>
    /// Writes the levels of an abstract numbering from level (0-based) to level 8: each level
    /// style of the list style with text:level = level + 1 goes through WriteNumberingLevel; a level the list style
    /// does not define is written as an unnumbered level.
    /// </summary>
    private static void WriteNumberingLevelsFrom(XmlQueryRuntime runtime, XPathNavigator current, double level) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator levelAttribute = null;
        for (double index = level; index < 9d; index++) {
            bool written = false;
            NodeKindContentIterator levels = default(NodeKindContentIterator);
            levels.Create(current, XPathNodeType.Element);
            while (!written && levels.MoveNext()) {
                levelAttribute = SyncToNavigator(levelAttribute, levels.Current);
                if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && XsltConvert.ToDouble(levelAttribute.Value) == index + 1d) {
                    WriteNumberingLevel(runtime, levels.Current, XmlQueryItemSequence.CreateOrReuse(null));
                    written = true;
                }
            }
            if (!written) {
                output.WriteStartElement("w", "lvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "ilvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(XsltConvert.ToString(index));
                output.WriteEndAttributeUnchecked();
                output.WriteStartElement("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("none");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElement("w", "lvlText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Writes the bullet character of a bullet level as Word shows it: the usual ODF bullets are
    /// mapped to the Symbol or Wingdings character that looks the same (WriteBulletLevelRunProperties picks the matching
    /// font); any other character is kept.
    /// </summary>
    private static void WriteBulletCharacter(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator bulletChar = SyncToNavigator(null, current);
        string bullet = bulletChar.MoveToAttribute(runtime.GetAtomizedName(279), runtime.GetAtomizedName(21)) ? bulletChar.Value : "";
        string shown;
        switch (bullet) {
            case "\u2022": case "\u25CF": case "": shown = "\uF0B7"; break;   // bullet, black circle
            case "\u25A0": case "\u25AA": shown = "\uF0A7"; break;            // black square
            case "\u2794": case "\u27A2": case "\u2192": shown = "\uF0D8"; break; // arrows
            case "\u2713": case "\u2714": shown = "\uF0FC"; break;            // check marks
            case "\u25CB": case "\u25E6": shown = "o"; break;                // white circle
            case "\u2717": case "\u2718": shown = "\uF0FB"; break;            // ballot x
            case "\u2666": case "\u25C6": shown = "\uF0A8"; break;            // diamond
            default: shown = bullet; break;
        }
        output.WriteString(shown);
    }

    /// <summary>
    /// Writes the run properties of a bullet level: the font that shows the bullet character
    /// chosen by WriteBulletCharacter (Symbol, Wingdings or Courier New), or the level's own bullet font.
    /// </summary>
    private static void WriteBulletLevelRunProperties(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator bulletChar) {
        XmlQueryOutput output = runtime.Output;
        string bullet = bulletChar.Value;
        string font;
        if (string.Equals(bullet, "\uF0B7")) {
            font = "Symbol";
        }
        else if (string.Equals(bullet, "o")) {
            font = "Courier New";
        }
        else if (bullet.Length == 1 && bullet[0] >= '\uF000' && bullet[0] <= '\uF0FF') {
            font = "Wingdings";
        }
        else {
            // The level's own font (style:font-name of its text properties).
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:font-name", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), XmlQueryNodeSequence.CreateOrReuse(null, current));
            font = runtime.EndRtfConstruction(out output).Value;
        }
        output.WriteStartElement("w", "rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        if (font.Length != 0) {
            output.WriteStartElement("w", "rFonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "ascii", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(font);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "hAnsi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(font);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "hint", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("default");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the run properties of a number or image level: the font named by the level's text
    /// properties (style:font-name), if any.
    /// </summary>
    private static void WriteLevelFontRunProperties(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:font-name", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), XmlQueryNodeSequence.CreateOrReuse(null, current));
        string font = runtime.EndRtfConstruction(out output).Value;
        output.WriteStartElement("w", "rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        if (font.Length != 0) {
            output.WriteStartElement("w", "rFonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "ascii", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(font);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "hAnsi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(font);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the picture bullet number of an image level: its place (from 0) among the image
    /// level styles of the document, in document order.
    /// </summary>
    private static void WritePictureBulletNumber(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        int count = 0;
        XPathPrecedingDocOrderIterator preceding = default(XPathPrecedingDocOrderIterator);
        preceding.Create(current, runtime.GetTypeFilter(XPathNodeType.Element));
        while (preceding.MoveNext()) {
            if (runtime.IsQNameEqual(preceding.Current, 51, 21)) {
                count++;
            }
        }
        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(count)));
    }

    /// <summary>
    /// Writes the number of a numbered level: w:start (text:start-value, else 1), w:numFmt from
    /// style:num-format (through WriteNumberFormat), w:suff and w:lvlText, built from style:num-prefix, one
    /// "%n" for each of the text:display-levels last levels, and style:num-suffix.
    /// </summary>
    private static void WriteNumberedLevelFormat(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> style) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        attribute = SyncToNavigator(attribute, current);
        string start = attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21)) ? attribute.Value : "1";
        output.WriteStartElement("w", "start", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(start);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        XmlQueryNodeSequence formatSequence = XmlQueryNodeSequence.CreateOrReuse(null);
        attribute = SyncToNavigator(attribute, current);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(175), runtime.GetAtomizedName(8))) {
            formatSequence.AddClone(attribute);
        }
        output.WriteStartElement("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        if (formatSequence.Count == 0 || string.Equals(formatSequence[0].Value, "")) {
            output.WriteStringUnchecked("none");
        }
        else {
            WriteNumberFormat(runtime, formatSequence);
        }
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        attribute = SyncToNavigator(attribute, current);
        double levelNumber = attribute.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
        attribute = SyncToNavigator(attribute, current);
        double displayLevels = attribute.MoveToAttribute(runtime.GetAtomizedName(283), runtime.GetAtomizedName(21)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
        if (double.IsNaN(levelNumber)) levelNumber = 1d;
        if (double.IsNaN(displayLevels) || displayLevels < 1d) displayLevels = 1d;
        XmlQueryNodeSequence levelSequence = XmlQueryNodeSequence.CreateOrReuse(null, current);
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:num-prefix", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), levelSequence);
        string prefix = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:num-suffix", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), levelSequence);
        string suffix = runtime.EndRtfConstruction(out output).Value;
        StringConcat text = default(StringConcat);
        text.Clear();
        text.Concat(prefix);
        if (formatSequence.Count != 0 && !string.Equals(formatSequence[0].Value, "")) {
            double first = System.Math.Max(1d, levelNumber - displayLevels + 1d);
            for (double index = first; index <= levelNumber; index++) {
                if (index > first) text.Concat(".");
                text.Concat(string.Concat("%", XsltConvert.ToString(index)));
            }
        }
        text.Concat(suffix);
        output.WriteStartElement("w", "lvlText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(text.GetResult());
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes w:lvlJc of a level from the alignment of its label (fo:text-align of
    /// style:list-level-properties): "left" unless it says end/right or center.
    /// </summary>
    private static void WriteLevelJustification(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        string alignment = "left";
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:text-align", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), XmlQueryNodeSequence.CreateOrReuse(null, current));
        string align = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(align, "end") || string.Equals(align, "right")) alignment = "right";
        else if (string.Equals(align, "center")) alignment = "center";
        output.WriteStartElement("w", "lvlJc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(alignment);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the paragraph indentation of a level (inside its w:pPr) in twips. A level in
    /// label-alignment mode (style:list-level-label-alignment) starts its text at fo:margin-left
    /// with its label at fo:text-indent from there; otherwise the text starts at
    /// text:space-before + text:min-label-width and the label hangs by text:min-label-width.
    /// </summary>
    private static void WriteLevelIndentation(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        XmlQueryNodeSequence levelSequence = XmlQueryNodeSequence.CreateOrReuse(null, current);
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("text:space-before", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), levelSequence);
        double spaceBefore = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("text:min-label-width", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl"), levelSequence);
        double labelWidth = script.PtFromMeasuredUnit(runtime.EndRtfConstruction(out output).Value, 4);
        double left = spaceBefore + labelWidth;
        double indent = -labelWidth;
        ElementContentIterator levelProperties = default(ElementContentIterator);
        ElementContentIterator alignments = default(ElementContentIterator);
        XPathNavigator attribute = null;
        levelProperties.Create(current, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
        while (levelProperties.MoveNext()) {
            alignments.Create(levelProperties.Current, runtime.GetAtomizedName(716), runtime.GetAtomizedName(8));
            while (alignments.MoveNext()) {
                attribute = SyncToNavigator(attribute, alignments.Current);
                left = attribute.MoveToAttribute(runtime.GetAtomizedName(224), runtime.GetAtomizedName(110)) ? script.PtFromMeasuredUnit(attribute.Value, 4) : 0d;
                attribute = SyncToNavigator(attribute, alignments.Current);
                indent = attribute.MoveToAttribute(runtime.GetAtomizedName(170), runtime.GetAtomizedName(110)) ? script.PtFromMeasuredUnit(attribute.Value, 4) : 0d;
            }
        }
        output.WriteStartElement("w", "ind", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(left * 20d)));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", indent > 0d ? "firstLine" : "hanging", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(System.Math.Abs(indent) * 20d)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes the Word number format for an ODF style:num-format: "1" decimal, "i"/"I" lower and
    /// upper roman, "a"/"A" lower and upper letter, "1st"-like ordinal; anything else decimal.
    /// </summary>
    private static void WriteNumberFormat(XmlQueryRuntime runtime, IList<XPathNavigator> format) {
        XmlQueryOutput output = runtime.Output;
        string value = format.Count > 0 ? format[0].Value : "";
        string word;
        switch (value) {
            case "i": word = "lowerRoman"; break;
            case "I": word = "upperRoman"; break;
            case "a": word = "lowerLetter"; break;
            case "A": word = "upperLetter"; break;
            case "": word = "none"; break;
            default: word = "decimal"; break;
        }
        output.WriteString(word);
    }

    /// <summary>
    /// Writes the paragraph properties of the separator paragraphs of the notes part: no space
    /// after and single line spacing.
    /// </summary>
    private static void WriteSeparatorParagraphSpacing(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "after", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "line", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("240");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "lineRule", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("auto");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }


    // ---- The package ----


    // ---- Paragraph properties ----

    /// <summary>
    /// For a paragraph in a list, writes the list's tab stop ("tab") or indentation ("indent")
    /// through WriteTabOrIndentFromListLevel, from the list level's geometry: the level is the depth of the list, the list
    /// style the one the list names, the outline level the one of the paragraph's style; the
    /// paragraph style's own left and right margins are added to the level's. A paragraph in no
    /// list writes, for "indent", the w:ind of its style's margins and first-line indent (WriteParagraphIndentation).
    /// </summary>
    private static void WriteListParagraphTabOrIndent(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> level, XPathNavigator property) {
        XmlQueryOutput output = runtime.Output;
        AncestorIterator lists = default(AncestorIterator);
        lists.Create(context, runtime.GetNameFilter(14), false);
        int depth = 0;
        string listStyleName = null;
        XPathNavigator attribute = null;
        while (lists.MoveNext()) {
            depth++;
            attribute = SyncToNavigator(attribute, lists.Current);
            if (listStyleName == null && attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                listStyleName = attribute.Value;
            }
        }
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl";
        // The paragraph style's margins in twips ("0" when not set), as WriteParagraphSpacing reads its spacing.
        string[] margins = { "0", "0" };
        bool indented = false;
        IList<XPathNavigator> paragraphStyles = null;
        attribute = SyncToNavigator(attribute, context);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            paragraphStyles = LookupStyle(runtime, context, attribute.Value);
            string[] indentNames = { "fo:margin-left", "fo:margin-right", "fo:text-indent" };
            for (int index = 0; index < indentNames.Length; index++) {
                runtime.StartRtfConstruction(baseUri, out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction(indentNames[index], baseUri), paragraphStyles);
                string value = runtime.EndRtfConstruction(out output).Value;
                if (!string.Equals(value, "")) {
                    indented = true;
                    if (index < margins.Length) {
                        margins[index] = XsltConvert.ToString(System.Math.Round(((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 3) * 20d));
                    }
                }
            }
        }
        if (depth == 0 || listStyleName == null) {
            if (indented && paragraphStyles.Count > 0 && string.Equals(property.Value, "indent")) {
                WriteParagraphIndentation(runtime, paragraphStyles[0]);
            }
            return;
        }
        XmlQueryNodeSequence parentStyleName = XmlQueryNodeSequence.CreateOrReuse(null);
        string styleName = "";
        string outlineLevel = "";
        attribute = SyncToNavigator(attribute, context);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            styleName = attribute.Value;
            foreach (XPathNavigator style in LookupAutomaticStyle(runtime, context, styleName)) {
                XPathNavigator parent = SyncToNavigator(null, style);
                if (parent.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8))) {
                    parentStyleName.AddClone(parent);
                }
                XPathNavigator outline = SyncToNavigator(null, style);
                if (outline.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8))) {
                    outlineLevel = outline.Value;
                }
            }
        }
        // The levels that the number shows, as WriteDisplayedLevels reads them from the list level.
        runtime.StartRtfConstruction(baseUri, out output);
        WriteDisplayedLevels(runtime, context, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(depth - 1)), baseUri), runtime.TextRtfConstruction(listStyleName, baseUri));
        XPathNavigator displayedLevels = runtime.EndRtfConstruction(out output);
        WriteTabOrIndentFromListLevel(runtime, context,
            displayedLevels,
            runtime.TextRtfConstruction("false", baseUri),
            runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(depth - 1)), baseUri),
            runtime.TextRtfConstruction("0", baseUri),
            runtime.TextRtfConstruction(margins[1], baseUri),
            runtime.TextRtfConstruction(margins[0], baseUri),
            runtime.TextRtfConstruction(listStyleName, baseUri),
            runtime.TextRtfConstruction(outlineLevel, baseUri),
            parentStyleName,
            runtime.TextRtfConstruction(styleName, baseUri),
            property,
            level);
    }

    /// <summary>
    /// Writes the paragraph alignment w:jc from the paragraph's style (fo:text-align: start or
    /// left to "left", end or right to "right", center, justify to "both").
    /// </summary>
    private static void WriteParagraphJustification(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator attribute = SyncToNavigator(null, context);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
            foreach (XPathNavigator style in LookupAutomaticStyle(runtime, context, attribute.Value)) styles.AddClone(style);
        }
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:text-align", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"), styles);
        string align = runtime.EndRtfConstruction(out output).Value;
        string justification;
        switch (align) {
            case "start": case "left": justification = "left"; break;
            case "end": case "right": justification = "right"; break;
            case "center": justification = "center"; break;
            case "justify": justification = "both"; break;
            default: return;
        }
        output.WriteStartElement("w", "jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(justification);
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }


    // ---- Borders ----

    /// <summary>
    /// Writes the attributes of one side of a paragraph border (the open w:top, w:left, w:bottom,
    /// w:right or w:between): the border type from the border string (or, when given the
    /// properties element, from its fo:border-side or fo:border), then the width, spacing, colour
    /// and shadow through WriteBorderSizeColorAndShadow, with the side's own line width and padding.
    /// </summary>
    private static void WriteBorderSideAttributes(XmlQueryRuntime runtime, XPathNavigator borderStr, string side, IList<XPathNavigator> node) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        string suffix = string.Equals(side, "middle") ? "" : string.Concat("-", side);
        string border = borderStr.Value;
        // Given the properties element rather than a border string, the side's own border is
        // used, else the common one.
        if (string.Equals(border, "")) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("fo:border", suffix), baseUri), node);
            border = runtime.EndRtfConstruction(out output).Value;
            if (string.Equals(border, "") && suffix.Length != 0) {
                runtime.StartRtfConstruction(baseUri, out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:border", baseUri), node);
                border = runtime.EndRtfConstruction(out output).Value;
            }
        }
        XPathNavigator borderText = runtime.TextRtfConstruction(border, baseUri);
        string kind = "single";
        if (string.Equals(border, "none") || string.Equals(border, "")) kind = "nil";
        else if (XsltFunctions.Contains(border, "double")) kind = "double";
        else if (XsltFunctions.Contains(border, "dotted")) kind = "dotted";
        else if (XsltFunctions.Contains(border, "dashed")) kind = "dashed";
        else if (XsltFunctions.Contains(border, "groove")) kind = "threeDEngrave";
        else if (XsltFunctions.Contains(border, "ridge")) kind = "threeDEmboss";
        else if (XsltFunctions.Contains(border, "inset")) kind = "inset";
        else if (XsltFunctions.Contains(border, "outset")) kind = "outset";
        output.WriteStartAttribute("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteString(kind);
        output.WriteEndAttribute();
        if (string.Equals(kind, "nil")) {
            return;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("style:border-line-width", suffix), baseUri), node);
        XPathNavigator lineWidth = runtime.EndRtfConstruction(out output);
        if (string.Equals(lineWidth.Value, "") && suffix.Length != 0) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:border-line-width", baseUri), node);
            lineWidth = runtime.EndRtfConstruction(out output);
        }
        XPathNavigator padding = runtime.TextRtfConstruction("", baseUri);
        if (suffix.Length != 0) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(string.Concat("fo:padding", suffix), baseUri), node);
            padding = runtime.EndRtfConstruction(out output);
            if (string.Equals(padding.Value, "")) {
                runtime.StartRtfConstruction(baseUri, out output);
                WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:padding", baseUri), node);
                padding = runtime.EndRtfConstruction(out output);
            }
        }
        WriteBorderSizeColorAndShadow(runtime, lineWidth, padding, borderText, node, side);
    }

    /// <summary>
    /// Writes the attributes of the border drawn between paragraphs (w:between): as WriteBorderSideAttributes does, from
    /// the common border string and line width, without padding.
    /// </summary>
    private static void WriteBetweenBorderAttributes(XmlQueryRuntime runtime, XPathNavigator borderStr, string side, IList<XPathNavigator> node) {
        WriteBorderSideAttributes(runtime, borderStr, "middle", node);
    }

    /// <summary>
    /// Writes the sides of a paragraph border (inside the open w:pBdr): with allSides "true" the
    /// common fo:border for top, left, bottom and right; otherwise each side from its own
    /// fo:border-side. Sides set to "none" are left to WriteRightAndBetweenBorders, which then writes the right side and
    /// the border between paragraphs.
    /// </summary>
    private static void WriteParagraphBorderSides(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator allSides, IList<XPathNavigator> node) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        bool all = string.Equals(allSides.Value, "true");
        string[] sides = { "top", "left", "bottom", "right" };
        int[] sideNames = { 238, 239, 240, 241 };
        XPathNavigator attribute = null;
        string common = "";
        for (int index = 0; index < node.Count && common.Length == 0; index++) {
            attribute = SyncToNavigator(attribute, node[index]);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) common = attribute.Value;
        }
        for (int s = 0; s < sides.Length; s++) {
            string border = "";
            if (all) {
                border = common;
            }
            else {
                for (int index = 0; index < node.Count && border.Length == 0; index++) {
                    attribute = SyncToNavigator(attribute, node[index]);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(sideNames[s]), runtime.GetAtomizedName(110))) border = attribute.Value;
                }
            }
            if (string.Equals(border, "") || string.Equals(border, "none")) {
                continue;
            }
            output.WriteStartElement("w", sides[s], "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            WriteBorderSideAttributes(runtime, runtime.TextRtfConstruction(border, baseUri), sides[s], node);
            output.WriteEndElement();
        }
        // WriteRightAndBetweenBorders tests the properties element itself to decide on the border between paragraphs.
        WriteRightAndBetweenBorders(runtime, context, node, allSides);
    }

    /// <summary>
    /// Writes the sides of a paragraph border that are switched off (fo:border or a side set to
    /// "none") as w:val="nil", so that a border inherited from the style is removed.
    /// </summary>
    private static void WriteRemovedBorderSides(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator properties) {
        XmlQueryOutput output = runtime.Output;
        string[] sides = { "top", "left", "bottom", "right" };
        int[] sideNames = { 238, 239, 240, 241 };
        XPathNavigator attribute = SyncToNavigator(null, properties);
        bool allNone = attribute.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110)) && string.Equals(attribute.Value, "none");
        for (int s = 0; s < sides.Length; s++) {
            attribute = SyncToNavigator(attribute, properties);
            bool none = allNone || (attribute.MoveToAttribute(runtime.GetAtomizedName(sideNames[s]), runtime.GetAtomizedName(110)) && string.Equals(attribute.Value, "none"));
            if (!none) continue;
            output.WriteStartElement("w", sides[s], "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttribute("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteString("nil");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes the width of a border from its border string ("0.06pt solid #000000": the first
    /// word), multiplied by factor, as a length in points.
    /// </summary>
    private static void WriteBorderWidth(XmlQueryRuntime runtime, XPathNavigator borderStr, double factor) {
        XmlQueryOutput output = runtime.Output;
        string width = XsltFunctions.Contains(borderStr.Value, " ") ? XsltFunctions.SubstringBefore(borderStr.Value, " ") : borderStr.Value;
        double points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(width, 4) * factor;
        output.WriteString(string.Concat(XsltConvert.ToString(points), "pt"));
    }

    /// <summary>
    /// Writes the total width of a double border from style:border-line-width ("inner distance
    /// outer", e.g. "0.002cm 0.035cm 0.002cm"): the sum of the three, as a length in points.
    /// </summary>
    private static void WriteDoubleBorderWidth(XmlQueryRuntime runtime, XPathNavigator borderLineWidth, XPathNavigator unit) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        double total = 0d;
        foreach (string part in borderLineWidth.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
            total += script.PtFromMeasuredUnit(part, 4);
        }
        output.WriteString(string.Concat(XsltConvert.ToString(total), "pt"));
    }
}
