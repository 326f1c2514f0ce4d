#pragma warning disable 1591
// The keys k to z, the run mode (ApplyRunTemplates), the remaining templates of the default mode, tracked
// changes, the document properties, notes, styles, measures, borders and the run-property chain.

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    // ---- Keys of the stylesheet (see key()): key function n keeps the runtime's index n ----

    // automatic-styles (fifth of five): office:automatic-styles/number:time-style by @style:name.
    private static IList<XPathNavigator> LookupAutomaticTimeStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 9, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator parent = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(120), false);
            while (descendants.MoveNext()) {
                parent = SyncToNavigator(parent, descendants.Current);
                if (!parent.MoveToParent() || !runtime.IsQNameEqual(parent, 19, 1)) continue;
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 9, index);
        }
        return index.Lookup(key);
    }

    // images: every draw:image that names its picture (xlink:href), under "".
    private static IList<XPathNavigator> ListLinkedImages(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 10, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(121), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42))) {
                    index.Add("", descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 10, index);
        }
        return index.Lookup(key);
    }

    // frames: every draw:frame.
    private static IList<XPathNavigator> ListFrames(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey11(runtime, context, key);
    }

    // date-style: number:date-style by @style:name.
    private static IList<XPathNavigator> LookupDateStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey12(runtime, context, key);
    }

    // fonts: style:font-face by @style:name.
    private static IList<XPathNavigator> LookupFontFace(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 14, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(122), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 14, index);
        }
        return index.Lookup(key);
    }

    // endnotes: every text:note of class endnote.
    private static IList<XPathNavigator> ListEndnotes(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey15(runtime, context, key);
    }

    // footnotes: every text:note of class footnote.
    private static IList<XPathNavigator> ListFootnotes(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey16(runtime, context, key);
    }

    // list-style: text:list-style by @style:name.
    private static IList<XPathNavigator> LookupListStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey17(runtime, context, key);
    }

    // list-content: text:list by @text:style-name.
    private static IList<XPathNavigator> LookupListsByStyleName(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey18(runtime, context, key);
    }

    // bullets: every picture bullet level.
    private static IList<XPathNavigator> ListImageBulletLevels(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey19(runtime, context, key);
    }

    // outlined-styles: style:style with a default outline level, by that level.
    private static IList<XPathNavigator> LookupStylesByOutlineLevel(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey20(runtime, context, key);
    }

    // list-styles: every text:list-style, under "".
    private static IList<XPathNavigator> ListListStyles(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 21, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(13), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 21, index);
        }
        return index.Lookup(key);
    }

    // annotations: every office:annotation.
    private static IList<XPathNavigator> ListAnnotations(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey22(runtime, context, key);
    }

    // hyperlinks: every text:a.
    private static IList<XPathNavigator> ListHyperlinks(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey23(runtime, context, key);
    }

    // styles: style:style by @style:name.
    private static IList<XPathNavigator> LookupStyle(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        return LookupKey13(runtime, context, key);
    }

    // ---- The run-level mode ----

    /// <summary>
    /// Applies the run templates to one child of a paragraph: text becomes runs, spans pass their
    /// style to the runs of their text, and the inline elements (spaces, tabs, breaks, links,
    /// notes, frames, bookmarks, page fields) become their WordprocessingML counterparts. Any
    /// other element hands its children to this same mode.
    /// </summary>
    private static void ApplyRunTemplates(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator navigator = null;
        if ((1 << (int)current.NodeType & 112) != 0) {
            // A text node: one run, with the run properties that apply to it; inside a tracked
            // insertion, the run is marked inserted (w:ins).
            XPathNavigator insertionStart = InsertionStartOf(runtime, current);
            if (insertionStart != null) {
                output.WriteStartElement("w", "ins", w);
                WriteChangeAttributes(runtime, TrackedChange(runtime, insertionStart, 711), string.Concat("change", runtime.GenerateId(current)));
            }
            output.WriteStartElement("w", "r", w);
            WriteRunProperties(runtime, current);
            output.WriteStartElement("w", "t", w);
            output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteStringUnchecked("preserve");
            output.WriteEndAttributeUnchecked();
            output.WriteString(current.Value);
            output.WriteEndElement();
            output.WriteEndElement();
            if (insertionStart != null) {
                output.WriteEndElement();
            }
            return;
        }
        if (current.NodeType != XPathNodeType.Element) {
            return;
        }
        if (runtime.IsQNameEqual(current, 301, 21)) {
            // text:s: text:c spaces (WriteSpaces), one when the count is missing.
            navigator = SyncToNavigator(navigator, current);
            XPathNavigator count = navigator.MoveToAttribute(runtime.GetAtomizedName(604), runtime.GetAtomizedName(21)) ? navigator
                : runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
            output.WriteStartElement("w", "r", w);
            WriteRunProperties(runtime, current);
            output.WriteStartElement("w", "t", w);
            output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteStringUnchecked("preserve");
            output.WriteEndAttributeUnchecked();
            WriteSpaces(runtime, count);
            output.WriteEndElement();
            output.WriteEndElement();
            return;
        }
        if (runtime.IsQNameEqual(current, 495, 21) || runtime.IsQNameEqual(current, 603, 21)) {
            // text:tab and text:line-break.
            output.WriteStartElement("w", "r", w);
            WriteRunProperties(runtime, current);
            output.WriteStartElement("w", runtime.IsQNameEqual(current, 495, 21) ? "tab" : "br", w);
            output.WriteEndElement();
            output.WriteEndElement();
            return;
        }
        if (runtime.IsQNameEqual(current, 605, 21)) {
            // text:a: a link inside the document goes to its bookmark (a link to a heading,
            // "#1.2.Text|outline", to the bookmark named after the heading's text), any other to
            // the relationship that WriteHyperlinkRelationships writes under the link's generated id.
            output.WriteStartElement("w", "hyperlink", w);
            navigator = SyncToNavigator(navigator, current);
            string href = navigator.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42)) ? navigator.Value : "";
            if (XsltFunctions.StartsWith(href, "#")) {
                output.WriteStartAttributeUnchecked("w", "anchor", w);
                if (XsltFunctions.Contains(href, "|outline")) {
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
                    WriteHeadingTextFromHref(runtime, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(href, 1, runtime)));
                    XPathNavigator heading = runtime.EndRtfConstruction(out output);
                    WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, heading));
                } else {
                    output.WriteStringUnchecked(XsltFunctions.SubstringAfter(href, "#"));
                }
                output.WriteEndAttributeUnchecked();
            } else if (!string.Equals(href, "")) {
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteStringUnchecked(runtime.GenerateId(current));
                output.WriteEndAttributeUnchecked();
            }
            output.WriteStartAttributeUnchecked("w", "history", w);
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            ContentIterator linkChildren = default(ContentIterator);
            linkChildren.Create(current);
            while (linkChildren.MoveNext()) {
                ApplyRunTemplates(runtime, linkChildren.Current);
            }
            output.WriteEndElement();
            return;
        }
        if (runtime.IsQNameEqual(current, 47, 21)) {
            // text:note: the reference run; the note mode writes the reference itself.
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "rPr", w);
            output.WriteStartElement("w", "vertAlign", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked("superscript");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
            ApplyNoteReferenceTemplates(runtime, current);
            output.WriteEndElement();
            return;
        }
        if (runtime.IsQNameEqual(current, 54, 1)) {
            // office:annotation: the reference run of the comment that ApplyAnnotationTemplates writes into the comments
            // part, under the number that WriteComment gives it (its place among the annotations).
            IList<XPathNavigator> annotations = ListAnnotations(runtime, current, "");
            int number = 0;
            while (number < annotations.Count && !annotations[number].IsSamePosition(current)) {
                number++;
            }
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "commentReference", w);
            output.WriteStartAttributeUnchecked("w", "id", w);
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(number)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
            return;
        }
        if (runtime.IsQNameEqual(current, 38, 37)) {
            // draw:frame: a VML text box run (WriteTextBoxRun) when it holds a text box, else a picture run when
            // it holds an image: a VML picture (WritePictureRun) inside a text box, as the box
            // itself is written, and a DrawingML picture anywhere else.
            ElementContentIterator boxes = default(ElementContentIterator);
            boxes.Create(current, runtime.GetAtomizedName(610), runtime.GetAtomizedName(37));
            if (boxes.MoveNext()) {
                WriteTextBoxRun(runtime, boxes.Current);
                return;
            }
            AncestorIterator textBoxes = default(AncestorIterator);
            textBoxes.Create(current, runtime.GetNameFilter(54), false);
            if (textBoxes.MoveNext()) {
                WritePictureRun(runtime, current);
                return;
            }
            WriteDrawingRun(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 717, 37)) {
            // draw:control: the form control that it shows (the one of office:forms whose form:id
            // it names) through the form mode (ApplyFormControlTemplates).
            navigator = SyncToNavigator(navigator, current);
            if (!navigator.MoveToAttribute(runtime.GetAtomizedName(717), runtime.GetAtomizedName(37))) {
                return;
            }
            AncestorIterator texts = default(AncestorIterator);
            texts.Create(current, runtime.GetNameFilter(56), false);
            XPathNavigator id = null;
            while (texts.MoveNext()) {
                ElementContentIterator forms = default(ElementContentIterator);
                forms.Create(texts.Current, runtime.GetAtomizedName(79), runtime.GetAtomizedName(1));
                while (forms.MoveNext()) {
                    DescendantIterator controls = default(DescendantIterator);
                    controls.Create(forms.Current, runtime.GetTypeFilter(XPathNodeType.Element), false);
                    while (controls.MoveNext()) {
                        id = SyncToNavigator(id, controls.Current);
                        if (id.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(44)) && string.Equals(id.Value, navigator.Value)) {
                            ApplyFormControlTemplates(runtime, controls.Current);
                            return;
                        }
                    }
                }
            }
            return;
        }
        if ((object)current.NamespaceURI == (object)runtime.GetAtomizedName(37)) {
            // The other drawing elements (shapes, lines, groups) go to the drawing mode.
            ApplyDrawingShapeTemplates(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 607, 21) || runtime.IsQNameEqual(current, 608, 21) || runtime.IsQNameEqual(current, 609, 21)) {
            // text:bookmark, text:bookmark-start, text:bookmark-end: the start and end of a
            // Word bookmark share the id that the name gives.
            navigator = SyncToNavigator(navigator, current);
            if (!navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
                return;
            }
            string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(navigator.Value);
            if (id == null) {
                runtime.ThrowException("Extension functions cannot return null values.");
            }
            if (!runtime.IsQNameEqual(current, 609, 21)) {
                output.WriteStartElement("w", "bookmarkStart", w);
                output.WriteStartAttributeUnchecked("w", "id", w);
                output.WriteStringUnchecked(id);
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "name", w);
                WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, navigator));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            if (!runtime.IsQNameEqual(current, 608, 21)) {
                output.WriteStartElement("w", "bookmarkEnd", w);
                output.WriteStartAttributeUnchecked("w", "id", w);
                output.WriteStringUnchecked(id);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            return;
        }
        if (runtime.IsQNameEqual(current, 703, 21)) {
            // text:sequence: the caption number inside the bookmark that an index of its captions
            // links to.
            WriteHeadingBookmark(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 616, 21)) {
            WritePageNumberField(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 177, 21)) {
            WritePageCountField(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 662, 21) || runtime.IsQNameEqual(current, 663, 21)) {
            // text:bookmark-ref and text:reference-ref: a REF field to the bookmark.
            WriteReferenceField(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 664, 21)) {
            // text:user-index-mark: a TC field of the user index.
            WriteUserIndexMarkField(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 665, 21)) {
            // text:user-index-mark-end: a TC field of the text since its start mark.
            WriteUserIndexRangeFields(runtime, current);
            return;
        }
        if (runtime.IsQNameEqual(current, 457, 21)) {
            // text:change inside a paragraph: where text was deleted, the deleted text as
            // deleted runs. (The runs of an insertion are marked in the text branch; what
            // cannot be carried is reported once per paragraph by ReportTrackedFormatChanges.)
            XPathNavigator deletion = TrackedChange(runtime, current, 712);
            if (deletion != null) {
                WriteDeletedRuns(runtime, deletion, current);
            }
            return;
        }
        if (runtime.IsQNameEqual(current, 464, 21)) {
            // text:soft-page-break inside a paragraph: where the last layout broke the page.
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "lastRenderedPageBreak", w);
            output.WriteEndElement();
            output.WriteEndElement();
            return;
        }
        ContentIterator children = default(ContentIterator);
        children.Create(current);
        while (children.MoveNext()) {
            ApplyRunTemplates(runtime, children.Current);
        }
    }

    // ---- Templates of the default mode ----

    /// <summary>
    /// A drawing element standing directly in the body: Word needs a paragraph around it, and the
    /// run mode writes the drawing.
    /// </summary>
    private static void WriteDrawingParagraph(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        ApplyRunTemplates(runtime, current);
        output.WriteEndElement();
    }

    /// <summary>
    /// text:change-start (name 459): the start of a tracked insertion or format change. The runs
    /// of an insertion are marked inserted one by one (ApplyRunTemplates), since Word has no mark that opens a
    /// range of changed text; a format change is not carried, and that loss is reported.
    /// </summary>
    private static void ReportFormatChangeStart(XmlQueryRuntime runtime, XPathNavigator current) {
        if (TrackedChange(runtime, current, 711) == null) {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.trackChanges", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-track-changes.xsl")));
        }
    }

    /// <summary>
    /// text:change-end in the body (name 458): it closes the range that am opened; Word's runs
    /// carry their own marks, so there is nothing to close.
    /// </summary>
    private static void IgnoreChangeEnd(XmlQueryRuntime runtime, XPathNavigator current) {
    }

    /// <summary>
    /// text:change in the body (name 457): where whole paragraphs were deleted. Each deleted
    /// paragraph becomes a w:p whose mark and runs are deleted (w:del), so Word shows the
    /// deletion and can reject it; a change of another kind is reported as for am.
    /// </summary>
    private static void WriteDeletedParagraphs(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator deletion = TrackedChange(runtime, current, 712);
        if (deletion == null) {
            ReportFormatChangeStart(runtime, current);
            return;
        }
        DescendantIterator paragraphs = default(DescendantIterator);
        paragraphs.Create(deletion, runtime.GetTypeFilter(XPathNodeType.Element), false);
        while (paragraphs.MoveNext()) {
            if (!(runtime.IsQNameEqual(paragraphs.Current, 27, 21) || runtime.IsQNameEqual(paragraphs.Current, 28, 21))) {
                continue;
            }
            output.WriteStartElement("w", "p", w);
            output.WriteStartElement("w", "pPr", w);
            output.WriteStartElement("w", "rPr", w);
            output.WriteStartElement("w", "del", w);
            WriteChangeAttributes(runtime, deletion, string.Concat("mark", runtime.GenerateId(paragraphs.Current)));
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            WriteDeletedRuns(runtime, paragraphs.Current, paragraphs.Current);
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// The text:insertion (kind 711) or text:deletion (kind 712) of the changed region that a
    /// change mark names (text:change-id, through the changed-regions key); null when the region
    /// is missing or of another kind.
    /// </summary>
    private static XPathNavigator TrackedChange(XmlQueryRuntime runtime, XPathNavigator mark, int kind) {
        XPathNavigator changeId = SyncToNavigator(null, mark);
        if (!changeId.MoveToAttribute(runtime.GetAtomizedName(710), runtime.GetAtomizedName(21))) {
            return null;
        }
        IList<XPathNavigator> regions = LookupChangedRegion(runtime, mark, changeId.Value);
        for (int index = 0; index < regions.Count; index++) {
            ElementContentIterator changes = default(ElementContentIterator);
            changes.Create(regions[index], runtime.GetAtomizedName(kind), runtime.GetAtomizedName(21));
            if (changes.MoveNext()) {
                return changes.Current.Clone();
            }
        }
        return null;
    }

    /// <summary>
    /// The text:change-start of the tracked insertion that holds a text node, or null. The
    /// nearest change mark before the node decides: a change-start of an insertion whose
    /// change-end has not come yet. The marks of the document are kept in the runtime's index 35,
    /// in document order, under "".
    /// </summary>
    private static XPathNavigator InsertionStartOf(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlILIndex index;
        if (!runtime.FindIndex(node, 35, out index)) {
            XPathNavigator root = SyncToNavigator(null, node);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetTypeFilter(XPathNodeType.Element), false);
            while (descendants.MoveNext()) {
                if (runtime.IsQNameEqual(descendants.Current, 458, 21) || runtime.IsQNameEqual(descendants.Current, 459, 21)) {
                    index.Add("", descendants.Current);
                }
            }
            runtime.AddNewIndex(node, 35, index);
        }
        IList<XPathNavigator> marks = index.Lookup("");
        XPathNavigator nearest = null;
        for (int position = 0; position < marks.Count && marks[position].ComparePosition(node) == XmlNodeOrder.Before; position++) {
            nearest = marks[position];
        }
        if (nearest == null || !runtime.IsQNameEqual(nearest, 459, 21) || TrackedChange(runtime, nearest, 711) == null) {
            return null;
        }
        return nearest.Clone();
    }

    /// <summary>
    /// The attributes of a w:ins or w:del: its id (the number that key is given, unique among
    /// the document's marks and bookmarks), and the author and date of the change's
    /// office:change-info.
    /// </summary>
    private static void WriteChangeAttributes(XmlQueryRuntime runtime, XPathNavigator change, string key) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(key);
        if (id == null) {
            runtime.ThrowException("Extension functions cannot return null values.");
        }
        output.WriteStartAttributeUnchecked("w", "id", w);
        output.WriteStringUnchecked(id);
        output.WriteEndAttributeUnchecked();
        string author = "";
        string date = "";
        ElementContentIterator infos = default(ElementContentIterator);
        infos.Create(change, runtime.GetAtomizedName(713), runtime.GetAtomizedName(1));
        if (infos.MoveNext()) {
            ElementContentIterator values = default(ElementContentIterator);
            values.Create(infos.Current, runtime.GetAtomizedName(377), runtime.GetAtomizedName(17));
            if (values.MoveNext()) {
                author = values.Current.Value;
            }
            values.Create(infos.Current, runtime.GetAtomizedName(293), runtime.GetAtomizedName(17));
            if (values.MoveNext()) {
                date = XsltFunctions.Substring(values.Current.Value, 1d, 19d);
            }
        }
        output.WriteStartAttributeUnchecked("w", "author", w);
        output.WriteStringUnchecked(author);
        output.WriteEndAttributeUnchecked();
        if (!string.Equals(date, "")) {
            output.WriteStartAttributeUnchecked("w", "date", w);
            output.WriteStringUnchecked(string.Concat(date, "Z"));
            output.WriteEndAttributeUnchecked();
        }
    }

    /// <summary>
    /// The text of a deletion (or of one deleted paragraph) as deleted runs: a w:del holding one
    /// run with w:delText per text node, leaving out the change-info.
    /// </summary>
    private static void WriteDeletedRuns(XmlQueryRuntime runtime, XPathNavigator deleted, XPathNavigator mark) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator deletion = deleted.Clone();
        while (!runtime.IsQNameEqual(deletion, 712, 21) && deletion.MoveToParent()) {
        }
        output.WriteStartElement("w", "del", w);
        WriteChangeAttributes(runtime, deletion, string.Concat("change", runtime.GenerateId(mark)));
        DescendantIterator texts = default(DescendantIterator);
        texts.Create(deleted, runtime.GetTypeFilter(XPathNodeType.Text), false);
        XPathNavigator ancestor = null;
        while (texts.MoveNext()) {
            ancestor = SyncToNavigator(ancestor, texts.Current);
            bool info = false;
            while (!info && ancestor.MoveToParent() && !ancestor.IsSamePosition(deleted)) {
                info = runtime.IsQNameEqual(ancestor, 713, 1);
            }
            if (info) {
                continue;
            }
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "delText", w);
            output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteStringUnchecked("preserve");
            output.WriteEndAttributeUnchecked();
            output.WriteString(texts.Current.Value);
            output.WriteEndElement();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The seven index elements (table of content, alphabetical, illustration, table, object,
    /// user index, bibliography): only their index-body is content; its paragraphs open and
    /// close the index field themselves.
    /// </summary>
    private static void WriteIndexBody(XmlQueryRuntime runtime, XPathNavigator current) {
        ElementContentIterator bodies = default(ElementContentIterator);
        bodies.Create(current, runtime.GetAtomizedName(606), runtime.GetAtomizedName(21));
        while (bodies.MoveNext()) {
            int position = 0;
            ContentIterator children = default(ContentIterator);
            children.Create(bodies.Current);
            while (children.MoveNext()) {
                position++;
                ApplyDefaultTemplates(runtime, children.Current, XsltConvert.ToDouble(position));
            }
        }
    }

    /// <summary>
    /// Global: what a soft page break between paragraphs becomes (name 464): a paragraph that
    /// only records where the last layout broke the page.
    /// </summary>
    private static IList<XPathNavigator> SoftPageBreakParagraph(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(37)) {
            XmlQueryOutput output;
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
            output.WriteStartElement("w", "p", w);
            output.WriteStartElement("w", "r", w);
            output.WriteStartElement("w", "lastRenderedPageBreak", w);
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndElement();
            // The fragment is turned into a tree (as node-set() does), and its element is the value.
            XPathNavigator paragraph = XsltConvert.ToNode(runtime.EndRtfConstruction(out output));
            XmlQueryNodeSequence nodes = XmlQueryNodeSequence.CreateOrReuse(null);
            if (paragraph.MoveToFirstChild()) {
                nodes.AddClone(paragraph);
            }
            runtime.SetGlobalValue(37, nodes);
        }
        return (IList<XPathNavigator>)runtime.GetGlobalValue(37);
    }

    /// <summary>
    /// Global: the declared user fields of content.xml (460 text:user-field-decls holding 461
    /// text:user-field-decl), each as an empty bookmark of its name, so that references to the
    /// field find a target.
    /// </summary>
    private static IList<XPathNavigator> UserFieldBookmarks(XmlQueryRuntime runtime) {
        if (!runtime.IsGlobalComputed(38)) {
            XmlQueryOutput output;
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-fields.xsl", out output);
            IList<XPathNavigator> bodies = body(runtime);
            XPathNavigator name = null;
            for (int index = 0; index < bodies.Count; index++) {
                ElementContentIterator texts = default(ElementContentIterator);
                texts.Create(bodies[index], runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                while (texts.MoveNext()) {
                    ElementContentIterator declarations = default(ElementContentIterator);
                    declarations.Create(texts.Current, runtime.GetAtomizedName(460), runtime.GetAtomizedName(21));
                    while (declarations.MoveNext()) {
                        ElementContentIterator fields = default(ElementContentIterator);
                        fields.Create(declarations.Current, runtime.GetAtomizedName(461), runtime.GetAtomizedName(21));
                        while (fields.MoveNext()) {
                            name = SyncToNavigator(name, fields.Current);
                            if (!name.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
                                continue;
                            }
                            string id = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).GetBookmarkId(name.Value);
                            if (id == null) {
                                runtime.ThrowException("Extension functions cannot return null values.");
                            }
                            output.WriteStartElement("w", "bookmarkStart", w);
                            output.WriteStartAttributeUnchecked("w", "id", w);
                            output.WriteStringUnchecked(id);
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked("w", "name", w);
                            WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, name));
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                            output.WriteStartElement("w", "bookmarkEnd", w);
                            output.WriteStartAttributeUnchecked("w", "id", w);
                            output.WriteStringUnchecked(id);
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }
                    }
                }
            }
            // The fragment is turned into a tree (as node-set() does); its elements are the value.
            XPathNavigator bookmark = XsltConvert.ToNode(runtime.EndRtfConstruction(out output));
            XmlQueryNodeSequence nodes = XmlQueryNodeSequence.CreateOrReuse(null);
            if (bookmark.MoveToFirstChild()) {
                do {
                    nodes.AddClone(bookmark);
                } while (bookmark.MoveToNext());
            }
            runtime.SetGlobalValue(38, nodes);
        }
        return (IList<XPathNavigator>)runtime.GetGlobalValue(38);
    }

    // ---- Document properties (meta.xml through the default mode) ----

    /// <summary>dc:title (name 101) as the core title.</summary>
    private static void WriteCoreTitle(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("dc", "title", "http://purl.org/dc/elements/1.1/");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>dc:subject (name 357) as the core subject.</summary>
    private static void WriteCoreSubject(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("dc", "subject", "http://purl.org/dc/elements/1.1/");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>
    /// dc:date (name 293): the date of the last change, as a W3C date-time. The ODF value has no
    /// zone; zone (empty by default) is written after it, "Z" when it is empty. Fractions of a
    /// second are dropped.
    /// </summary>
    private static void WriteCoreModified(XmlQueryRuntime runtime, XPathNavigator current, double position, IList<XPathItem> zone) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("dcterms", "modified", "http://purl.org/dc/terms/");
        output.WriteStartAttributeUnchecked("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
        output.WriteStringUnchecked("dcterms:W3CDTF");
        output.WriteEndAttributeUnchecked();
        string value = current.Value;
        string zoneText = XsltConvert.ToString(zone);
        output.WriteString(string.Concat(XsltFunctions.Substring(value, 1d, 19d), string.Equals(zoneText, "") ? "Z" : zoneText));
        output.WriteEndElement();
    }

    /// <summary>
    /// dc:creator (name 377): in ODF the last one who changed the document, so the core
    /// lastModifiedBy. Only the first of several is kept.
    /// </summary>
    private static void WriteCoreLastModifiedBy(XmlQueryRuntime runtime, XPathNavigator current, double position) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator earlier = default(ElementContentIterator);
        XPathNavigator parent = current.Clone();
        if (parent.MoveToParent()) {
            earlier.Create(parent, current.LocalName, current.NamespaceURI);
            if (earlier.MoveNext() && !earlier.Current.IsSamePosition(current)) {
                return;
            }
        }
        output.WriteStartElement("cp", "lastModifiedBy", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>
    /// meta:user-defined: one custom property. Its pid follows its position (pids start at 2), its
    /// value type follows meta:value-type.
    /// </summary>
    private static void WriteCustomProperty(XmlQueryRuntime runtime, XPathNavigator current, double position) {
        XmlQueryOutput output = runtime.Output;
        string customNs = "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties";
        string vtNs = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";
        XPathNavigator navigator = null;
        output.WriteStartElement("", "property", customNs);
        output.WriteStartAttributeUnchecked("fmtid");
        output.WriteStringUnchecked("{D5CDD505-2E9C-101B-9397-08002B2CF9AE}");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pid");
        output.WriteStringUnchecked(XsltConvert.ToString(position + 1d));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        navigator = SyncToNavigator(navigator, current);
        output.WriteStringUnchecked(navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(4)) ? navigator.Value : "");
        output.WriteEndAttributeUnchecked();
        navigator = SyncToNavigator(navigator, current);
        string valueType = navigator.MoveToAttribute(runtime.GetAtomizedName(611), runtime.GetAtomizedName(4)) ? navigator.Value : "string";
        string value = current.Value;
        string vtType = "lpwstr";
        if (string.Equals(valueType, "float")) {
            vtType = "r8";
        } else if (string.Equals(valueType, "boolean")) {
            vtType = "bool";
        } else if (string.Equals(valueType, "date")) {
            vtType = "filetime";
            if (!XsltFunctions.Contains(value, "T")) {
                value = string.Concat(value, "T00:00:00");
            }
            value = string.Concat(XsltFunctions.Substring(value, 1d, 19d), "Z");
        }
        output.WriteStartElement("vt", vtType, vtNs);
        output.WriteString(value);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// meta:document-statistic: the attributes that the default mode has rules for (the meta
    /// counts of pages, words, characters, characters without spaces and paragraphs) go through
    /// it, which writes them as the extended properties.
    /// </summary>
    private static void WriteDocumentStatistics(XmlQueryRuntime runtime, XPathNavigator current) {
        XPathNavigator attribute = current.Clone();
        if (attribute.MoveToFirstAttribute()) {
            do {
                if (runtime.IsQNameEqual(attribute, 177, 4) || runtime.IsQNameEqual(attribute, 178, 4) || runtime.IsQNameEqual(attribute, 179, 4)
                        || runtime.IsQNameEqual(attribute, 385, 4) || runtime.IsQNameEqual(attribute, 386, 4)) {
                    ApplyDefaultTemplates(runtime, attribute, 1d);
                }
            } while (attribute.MoveToNextAttribute());
        }
    }

    /// <summary>meta:paragraph-count (name 385) as Paragraphs.</summary>
    private static void WriteParagraphsProperty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Paragraphs", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>meta:page-count (name 177) as Pages.</summary>
    private static void WritePagesProperty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Pages", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>meta:character-count (name 179) as CharactersWithSpaces.</summary>
    private static void WriteCharactersWithSpacesProperty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "CharactersWithSpaces", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>meta:word-count (name 178) as Words.</summary>
    private static void WriteWordsProperty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Words", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>meta:non-whitespace-character-count (name 386) as Characters.</summary>
    private static void WriteCharactersProperty(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Characters", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    // ---- Notes and fields inside runs ----

    /// <summary>
    /// The note citation at the start of a note's first paragraph: the run that shows the
    /// note's number (w:footnoteRef, or w:endnoteRef in an endnote).
    /// </summary>
    private static void WriteNoteRefRun(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        bool endnote = false;
        XPathNavigator note = SyncToNavigator(null, current);
        if (note.MoveToParent()) {
            XPathNavigator noteClass = SyncToNavigator(null, note);
            endnote = noteClass.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(noteClass.Value, "endnote");
        }
        output.WriteStartElement("w", "r", w);
        output.WriteStartElement("w", "rPr", w);
        output.WriteStartElement("w", "vertAlign", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked("superscript");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteStartElement("w", endnote ? "endnoteRef" : "footnoteRef", w);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>Text inside a run of the note and field mode: its w:t.</summary>
    private static void WritePreservedText(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.WriteString(current.Value);
        output.WriteEndElement();
    }

    /// <summary>Spaces (text:s, name 301) inside a run: text:c of them, one by default.</summary>
    private static void WriteSpacesAsText(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator c = SyncToNavigator(null, current);
        XPathNavigator count = c.MoveToAttribute(runtime.GetAtomizedName(604), runtime.GetAtomizedName(21)) ? c
            : runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
        output.WriteStartElement("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        WriteSpaces(runtime, count);
        output.WriteEndElement();
    }

    /// <summary>A tab (text:tab, name 495) inside a run.</summary>
    private static void WriteTabElement(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "tab", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>Text in the text-only mode: a plain run holding it.</summary>
    private static void WritePlainTextRun(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WritePreservedText(runtime, current);
        output.WriteEndElement();
    }

    /// <summary>
    /// The id of a note reference: the note's place among the notes of its class in its
    /// document, after the two separator notes (ids 0 and 1), as WriteFootnotesPart numbers them.
    /// </summary>
    private static void WriteNoteReferenceId(XmlQueryRuntime runtime, XPathNavigator note, XPathNavigator renderXsl, IList<XPathNavigator> noteClass) {
        XmlQueryOutput output = runtime.Output;
        bool endnote = noteClass.Count > 0 && string.Equals(noteClass[0].Value, "endnote");
        IList<XPathNavigator> notes = endnote ? ListEndnotes(runtime, note, "") : ListFootnotes(runtime, note, "");
        int number = 0;
        for (int index = 0; index < notes.Count; index++) {
            if (notes[index].IsSamePosition(note)) {
                number = index + 1;
                break;
            }
        }
        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(number) + 1d));
    }

    // ---- Styles ----

    /// <summary>Every style:style of office:styles becomes a w:style (through WriteStyle).</summary>
    private static void WriteOfficeStyles(XmlQueryRuntime runtime, XPathNavigator current) {
        ElementContentIterator styles = default(ElementContentIterator);
        styles.Create(current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
        while (styles.MoveNext()) {
            WriteStyle(runtime, styles.Current);
        }
    }

    /// <summary>
    /// The end of a w:style: the style that follows it (w:next), its paragraph properties and
    /// its run properties.
    /// </summary>
    private static void WriteStyleNextAndProperties(XmlQueryRuntime runtime, XPathNavigator style, XPathNavigator styleId) {
        XmlQueryOutput output = runtime.Output;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        XPathNavigator next = SyncToNavigator(null, style);
        if (next.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(8)) && !string.Equals(next.Value, "")) {
            output.WriteStartElement("w", "next", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(next.Value);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        XPathNavigator family = SyncToNavigator(null, style);
        bool character = family.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(family.Value, "text");
        ElementContentIterator properties = default(ElementContentIterator);
        if (!character) {
            properties.Create(style, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
            if (properties.MoveNext()) {
                output.WriteStartElement("w", "pPr", w);
                WriteParagraphPropertiesOfStyle(runtime, properties.Current);
                output.WriteEndElement();
            }
        }
        properties.Create(style, runtime.GetAtomizedName(208), runtime.GetAtomizedName(8));
        if (properties.MoveNext()) {
            output.WriteStartElement("w", "rPr", w);
            ApplyStyleTextPropertiesTemplates(runtime, properties.Current, styleId);
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// The paragraph properties of a style:paragraph-properties: borders, shading, tabs and the
    /// rest through WriteStyleParagraphBordersAndLayout, then text alignment and outline level through WriteTextAlignmentAndOutlineLevel.
    /// </summary>
    private static void WriteParagraphPropertiesOfStyle(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteStyleParagraphBordersAndLayout(runtime, current);
        WriteTextAlignmentAndOutlineLevel(runtime, current);
    }

    /// <summary>A style:font-face of the font table: its w:font (through WriteFontTableEntry).</summary>
    private static void WriteFontFace(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteFontTableEntry(runtime, current);
    }

    /// <summary>A level of a list style: its w:lvl (through WriteNumberingLevel).</summary>
    private static void WriteListStyleLevel(XmlQueryRuntime runtime, XPathNavigator current) {
        WriteNumberingLevel(runtime, current, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
    }

    // ---- Measures ----

    /// <summary>
    /// A measure in twips; rounded to a whole number when round is "true".
    /// </summary>
    private static void WriteMeasureInTwips(XmlQueryRuntime runtime, IList<XPathNavigator> measure, IList<XPathNavigator> round) {
        XmlQueryOutput output = runtime.Output;
        string value = measure.Count > 0 ? measure[0].Value : "";
        double twips = string.Equals(value, "") ? 0d : ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 4) * 20d;
        if (round.Count > 0 && string.Equals(round[0].Value, "true")) {
            twips = System.Math.Round(twips);
        }
        output.WriteString(XsltConvert.ToString(twips));
    }

    /// <summary>
    /// A length converted to the unit named by unit: "eightspoint" (w:sz of borders), "twips",
    /// "halfpoint", "emu", "mm", "cm" or "pt".
    /// </summary>
    private static void WriteLengthInUnit(XmlQueryRuntime runtime, XPathNavigator length, XPathNavigator unit) {
        XmlQueryOutput output = runtime.Output;
        string value = length.Value;
        double points = string.Equals(value, "") ? 0d : ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 4);
        switch (unit.Value) {
            case "eightspoint": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 8d))); break;
            case "halfpoint": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 2d))); break;
            case "emu": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 12700d))); break;
            case "mm": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 25.4d / 72d, 2))); break;
            case "cm": output.WriteString(XsltConvert.ToString(System.Math.Round(points * 2.54d / 72d, 3))); break;
            case "pt": output.WriteString(XsltConvert.ToString(System.Math.Round(points, 2))); break;
            default: output.WriteString(XsltConvert.ToString(System.Math.Round(points * 20d))); break;
        }
    }

    /// <summary>
    /// The space between a border and the text (w:space) in whole points, at most 31.
    /// </summary>
    private static void WriteBorderSpaceInPoints(XmlQueryRuntime runtime, XPathNavigator padding) {
        XmlQueryOutput output = runtime.Output;
        double points = ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(padding.Value, 2);
        if (double.IsNaN(points) || points < 0d) {
            points = 0d;
        }
        output.WriteString(XsltConvert.ToString(System.Math.Min(System.Math.Round(points), 31d)));
    }

    /// <summary>
    /// A border width kept within what Word draws: from a quarter point to six points.
    /// </summary>
    private static void WriteClampedBorderWidth(XmlQueryRuntime runtime, IList<XPathNavigator> width) {
        XmlQueryOutput output = runtime.Output;
        double points = width.Count > 0 ? ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(width[0].Value, 4) : 0d;
        if (double.IsNaN(points) || points < 0.25d) {
            points = 0.25d;
        }
        if (points > 6d) {
            points = 6d;
        }
        output.WriteString(string.Concat(XsltConvert.ToString(points), "pt"));
    }

    /// <summary>
    /// A length in millimetres (the VML inset), rounded to whole millimetres when round is "true";
    /// 0 for an empty length.
    /// </summary>
    private static void WriteLengthInMillimetres(XmlQueryRuntime runtime, IList<XPathNavigator> length, XPathNavigator round) {
        XmlQueryOutput output = runtime.Output;
        string value = length.Count > 0 ? length[0].Value : "";
        double millimetres = string.Equals(value, "") ? 0d : ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 4) * 25.4d / 72d;
        if (double.IsNaN(millimetres)) {
            millimetres = 0d;
        }
        millimetres = string.Equals(round.Value, "true") ? System.Math.Round(millimetres) : System.Math.Round(millimetres, 2);
        output.WriteString(XsltConvert.ToString(millimetres));
    }

    /// <summary>A length in EMU (whole numbers), as wp:posOffset takes it.</summary>
    private static void WriteLengthInEmu(XmlQueryRuntime runtime, IList<XPathNavigator> length) {
        XmlQueryOutput output = runtime.Output;
        string value = length.Count > 0 ? length[0].Value : "";
        double points = string.Equals(value, "") ? 0d : ((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 4);
        if (double.IsNaN(points)) {
            points = 0d;
        }
        output.WriteString(XsltConvert.ToString(System.Math.Round(points * 12700d)));
    }

    /// <summary>
    /// The Word highlight colour named like the given colour, or nothing when no highlight colour
    /// matches it exactly.
    /// </summary>
    private static void WriteHighlightColorName(XmlQueryRuntime runtime, IList<XPathNavigator> color) {
        XmlQueryOutput output = runtime.Output;
        if (color.Count == 0) {
            return;
        }
        string value = XsltFunctions.Translate(color[0].Value, "abcdef", "ABCDEF");
        string[] highlights = {
            "#000000", "black", "#0000FF", "blue", "#00FFFF", "cyan", "#00FF00", "green",
            "#FF00FF", "magenta", "#FF0000", "red", "#FFFF00", "yellow", "#FFFFFF", "white",
            "#000080", "darkBlue", "#008080", "darkCyan", "#008000", "darkGreen",
            "#800080", "darkMagenta", "#800000", "darkRed", "#808000", "darkYellow",
            "#808080", "darkGray", "#C0C0C0", "lightGray" };
        for (int index = 0; index < highlights.Length; index += 2) {
            if (string.Equals(value, highlights[index])) {
                output.WriteString(highlights[index + 1]);
                return;
            }
        }
    }

    // ---- Borders and drawings ----

    /// <summary>
    /// One border of a table cell (w:top, w:left, ...) from its ODF border string ("0.05pt solid
    /// #000000"); a double line takes its width from style:border-line-width.
    /// </summary>
    private static void WriteTableCellBorderSide(XmlQueryRuntime runtime, IList<XPathNavigator> borders, IList<XPathNavigator> lineWidths, string side) {
        XmlQueryOutput output = runtime.Output;
        if (borders.Count == 0) {
            return;
        }
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        string[] parts = borders[0].Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string width = "", style = "", color = "";
        foreach (string part in parts) {
            if (XsltFunctions.StartsWith(part, "#")) {
                color = XsltFunctions.Translate(XsltFunctions.SubstringAfter(part, "#"), "abcdef", "ABCDEF");
            } else if (part.Length > 0 && (char.IsDigit(part[0]) || part[0] == '.')) {
                width = part;
            } else {
                style = part;
            }
        }
        string val;
        switch (style) {
            case "none": case "hidden": val = "nil"; break;
            case "double": val = "double"; break;
            case "dotted": val = "dotted"; break;
            case "dashed": val = "dashed"; break;
            case "groove": val = "threeDEngrave"; break;
            case "ridge": val = "threeDEmboss"; break;
            case "inset": val = "inset"; break;
            case "outset": val = "outset"; break;
            default: val = "single"; break;
        }
        if (string.Equals(borders[0].Value, "none")) {
            val = "nil";
        }
        double points = string.Equals(width, "") ? 0.5d : script.PtFromMeasuredUnit(width, 4);
        if (string.Equals(val, "double") && lineWidths.Count > 0) {
            points = 0d;
            foreach (string part in lineWidths[0].Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
                points += script.PtFromMeasuredUnit(part, 4);
            }
        }
        double eighths = System.Math.Min(System.Math.Max(System.Math.Round(points * 8d), 2d), 96d);
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", side, w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked(val);
        output.WriteEndAttributeUnchecked();
        if (!string.Equals(val, "nil")) {
            output.WriteStartAttributeUnchecked("w", "sz", w);
            output.WriteStringUnchecked(XsltConvert.ToString(eighths));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "space", w);
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "color", w);
            output.WriteStringUnchecked(string.Equals(color, "") ? "auto" : color);
            output.WriteEndAttributeUnchecked();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// wp:positionV of an anchored picture: aligned to the top, middle or bottom when
    /// style:vertical-pos says so, otherwise at yOffset from what style:vertical-rel names.
    /// </summary>
    private static void WriteAnchorVerticalPosition(XmlQueryRuntime runtime, XPathNavigator draw, XPathNavigator verticalRel, XPathNavigator horizontalPos, XPathNavigator yOffset, XPathNavigator xOffset, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl";
        string wp = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
        string relativeFrom;
        switch (verticalRel.Value) {
            case "page": case "page-content": relativeFrom = "page"; break;
            case "char": case "line": relativeFrom = "line"; break;
            case "frame": case "frame-content": relativeFrom = "margin"; break;
            default: relativeFrom = "paragraph"; break;
        }
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:vertical-pos", baseUri), imageStyle);
        string verticalPos = runtime.EndRtfConstruction(out output).Value;
        output.WriteStartElement("wp", "positionV", wp);
        output.WriteStartAttributeUnchecked("relativeFrom");
        output.WriteStringUnchecked(relativeFrom);
        output.WriteEndAttributeUnchecked();
        if (string.Equals(verticalPos, "top") || string.Equals(verticalPos, "middle") || string.Equals(verticalPos, "bottom")) {
            output.WriteStartElement("wp", "align", wp);
            output.WriteString(string.Equals(verticalPos, "middle") ? "center" : verticalPos);
            output.WriteEndElement();
        } else {
            output.WriteStartElement("wp", "posOffset", wp);
            output.WriteString(string.Equals(yOffset.Value, "") ? "0" : yOffset.Value);
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The content of a text box (v:textbox): w:txbxContent with the paragraphs of the box.
    /// </summary>
    private static void WriteTextBoxContent(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> frame, IList<XPathNavigator> frameStyle) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "txbxContent", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        int position = 0;
        ContentIterator children = default(ContentIterator);
        children.Create(context);
        while (children.MoveNext()) {
            position++;
            ApplyDefaultTemplates(runtime, children.Current, XsltConvert.ToDouble(position));
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// The end of a text box's style attribute: a box that grows with its text (a minimum height,
    /// or draw:auto-grow-height) fits its shape to the text.
    /// </summary>
    private static void WriteFitShapeToTextStyle(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> frame, IList<XPathNavigator> frameStyle) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-frames.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:min-height", baseUri), frame);
        string minHeight = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("draw:auto-grow-height", baseUri), frameStyle);
        string autoGrow = runtime.EndRtfConstruction(out output).Value;
        if (!string.Equals(minHeight, "") || string.Equals(autoGrow, "true")) {
            output.WriteString("mso-fit-shape-to-text:t;");
        }
    }

    // ---- Run properties (the chain of WriteItalicRunProperties) ----

    /// <summary>
    /// w:caps and w:smallCaps, then the strike-through and outline properties.
    /// </summary>
    private static void WriteCapsAndSmallCaps(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> paraStylName, IList<XPathNavigator> textProp) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:text-transform", baseUri), textProp);
        string transform = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("fo:font-variant", baseUri), textProp);
        string variant = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(transform, "uppercase")) {
            WriteWordToggle(output, "caps", "1");
        }
        if (string.Equals(variant, "small-caps")) {
            WriteWordToggle(output, "smallCaps", "1");
        }
        WriteLineThroughAndOutline(runtime, node, textProp, paraStylName);
    }

    /// <summary>
    /// w:shadow, w:emboss or w:imprint, w:vanish, w:color, w:spacing, w:w and w:sz, then the
    /// highlight or shading.
    /// </summary>
    private static void WriteShadowReliefColorAndSize(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> paraStylName, IList<XPathNavigator> textProp) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        string[] names = { "fo:text-shadow", "style:font-relief", "text:display", "fo:color", "fo:letter-spacing", "style:text-scale", "fo:font-size" };
        string[] values = new string[names.Length];
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), textProp);
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        if (!string.Equals(values[0], "") && !string.Equals(values[0], "none")) {
            WriteWordToggle(output, "shadow", "1");
        }
        if (string.Equals(values[1], "embossed")) {
            WriteWordToggle(output, "emboss", "1");
        } else if (string.Equals(values[1], "engraved")) {
            WriteWordToggle(output, "imprint", "1");
        }
        if (string.Equals(values[2], "none")) {
            WriteWordToggle(output, "vanish", "1");
        }
        if (XsltFunctions.StartsWith(values[3], "#")) {
            output.WriteStartElement("w", "color", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(XsltFunctions.Translate(XsltFunctions.SubstringAfter(values[3], "#"), "abcdef", "ABCDEF"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        if (!string.Equals(values[4], "") && !string.Equals(values[4], "normal")) {
            output.WriteStartElement("w", "spacing", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Round(script.PtFromMeasuredUnit(values[4], 3) * 20d)));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        if (XsltFunctions.Contains(values[5], "%")) {
            output.WriteStartElement("w", "w", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(XsltFunctions.SubstringBefore(values[5], "%"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        if (!string.Equals(values[6], "")) {
            output.WriteStartElement("w", "sz", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            // hb: the size itself, or scaled for a raised or lowered run that gives its size.
            WriteScaledFontSize(runtime, context);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        WriteRunBackground(runtime, context, textProp, paraStylName);
    }

    /// <summary>
    /// w:u (underline style, double or bold lines, colour) and w:effect for blinking text, then
    /// the vertical alignment and the rest.
    /// </summary>
    private static void WriteUnderlineAndBlink(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> paraStylName, IList<XPathNavigator> textProp) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        string[] names = { "style:text-underline-style", "style:text-underline-type", "style:text-underline-width", "style:text-underline-color", "style:text-blinking" };
        string[] values = new string[names.Length];
        for (int index = 0; index < names.Length; index++) {
            runtime.StartRtfConstruction(baseUri, out output);
            WriteStyleProperty(runtime, runtime.TextRtfConstruction(names[index], baseUri), textProp);
            values[index] = runtime.EndRtfConstruction(out output).Value;
        }
        if (!string.Equals(values[0], "") && !string.Equals(values[0], "none")) {
            string val;
            switch (values[0]) {
                case "dotted": val = "dotted"; break;
                case "dash": val = "dash"; break;
                case "long-dash": val = "dashLong"; break;
                case "dot-dash": val = "dotDash"; break;
                case "dot-dot-dash": val = "dotDotDash"; break;
                case "wave": val = "wave"; break;
                default: val = "single"; break;
            }
            if (string.Equals(values[1], "double")) {
                val = string.Equals(val, "wave") ? "wavyDouble" : "double";
            } else if (string.Equals(values[2], "bold")) {
                val = string.Equals(val, "single") ? "thick" : string.Concat(val, "Heavy");
                if (string.Equals(val, "dashLongHeavy") || string.Equals(val, "dotDashHeavy") || string.Equals(val, "dotDotDashHeavy") || string.Equals(val, "dashedHeavy") || string.Equals(val, "dottedHeavy") || string.Equals(val, "wavyHeavy")) {
                    // these are the heavy kinds Word knows
                } else if (string.Equals(val, "dashHeavy")) {
                    val = "dashedHeavy";
                } else if (string.Equals(val, "waveHeavy")) {
                    val = "wavyHeavy";
                } else if (!string.Equals(val, "thick")) {
                    val = "thick";
                }
            }
            output.WriteStartElement("w", "u", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked(val);
            output.WriteEndAttributeUnchecked();
            if (XsltFunctions.StartsWith(values[3], "#")) {
                output.WriteStartAttributeUnchecked("w", "color", w);
                output.WriteStringUnchecked(XsltFunctions.Translate(XsltFunctions.SubstringAfter(values[3], "#"), "abcdef", "ABCDEF"));
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
        if (string.Equals(values[4], "true")) {
            output.WriteStartElement("w", "effect", w);
            output.WriteStartAttributeUnchecked("w", "val", w);
            output.WriteStringUnchecked("blinkBackground");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        WriteVertAlignAndEmphasis(runtime, current, textProp, paraStylName);
    }

    /// <summary>
    /// The last run property: combined characters (style:text-combine) as w:eastAsianLayout.
    /// </summary>
    private static void WriteCombinedCharacters(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> textProp, IList<XPathItem> paraStylName) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl";
        runtime.StartRtfConstruction(baseUri, out output);
        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:text-combine", baseUri), textProp);
        string combine = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(combine, "letters") || string.Equals(combine, "lines")) {
            string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            output.WriteStartElement("w", "eastAsianLayout", w);
            output.WriteStartAttributeUnchecked("w", "combine", w);
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    // ---- List levels ----

    /// <summary>
    /// The value of one list level property (a qualified name such as "text:min-label-width") of
    /// level newLevel (0-based) of the list style listStyleName, in twips; 0 when not set.
    /// </summary>
    private static void WriteListLevelPropertyInTwips(XmlQueryRuntime runtime, XPathNavigator context, string property, XPathNavigator newLevel, XPathNavigator listStyleName) {
        XmlQueryOutput output = runtime.Output;
        const string baseUri = "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl";
        IList<XPathNavigator> styles = LookupListStyle(runtime, context, listStyleName.Value);
        if (styles.Count == 0) {
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", baseUri);
            if (stylesDocument != null) {
                styles = LookupListStyle(runtime, stylesDocument, listStyleName.Value);
            }
        }
        string value = "";
        if (styles.Count > 0) {
            string wanted = XsltConvert.ToString(XsltConvert.ToDouble(newLevel.Value) + 1d);
            XPathNavigator level = styles[0].Clone();
            XPathNavigator attribute = null;
            if (level.MoveToFirstChild()) {
                do {
                    if (level.NodeType != XPathNodeType.Element) {
                        continue;
                    }
                    attribute = SyncToNavigator(attribute, level);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, wanted)) {
                        XmlQueryNodeSequence properties = XmlQueryNodeSequence.CreateOrReuse(null);
                        ElementContentIterator levelProperties = default(ElementContentIterator);
                        levelProperties.Create(level, runtime.GetAtomizedName(278), runtime.GetAtomizedName(8));
                        while (levelProperties.MoveNext()) {
                            properties.AddClone(levelProperties.Current);
                        }
                        runtime.StartRtfConstruction(baseUri, out output);
                        WriteStyleProperty(runtime, runtime.TextRtfConstruction(property, baseUri), properties);
                        value = runtime.EndRtfConstruction(out output).Value;
                        break;
                    }
                } while (level.MoveToNext());
            }
        }
        double twips = string.Equals(value, "") ? 0d : System.Math.Round(((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).PtFromMeasuredUnit(value, 3) * 20d);
        output.WriteString(XsltConvert.ToString(twips));
    }

    /// <summary>
    /// The tab stop after the number of a list paragraph: where the text starts (left indent,
    /// space before and label width), written when the label has a width or the paragraph
    /// overrides its indents.
    /// </summary>
    private static void WriteListNumberTabStop(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator styleName, XPathNavigator defaultOutlineLevel, XPathNavigator enforceOverride, XPathNavigator addLeftIndent, XPathNavigator firstLineIndent, XPathNavigator displayedLevels, XPathNavigator minLabelDistance, XPathNavigator minLabelWidth, XPathNavigator spaceBefore) {
        XmlQueryOutput output = runtime.Output;
        double left = XsltConvert.ToDouble(addLeftIndent.Value);
        double before = XsltConvert.ToDouble(spaceBefore.Value);
        double width = XsltConvert.ToDouble(minLabelWidth.Value);
        if (double.IsNaN(left)) left = 0d;
        if (double.IsNaN(before)) before = 0d;
        if (double.IsNaN(width)) width = 0d;
        if (width == 0d && !string.Equals(enforceOverride.Value, "true")) {
            return;
        }
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", "tabs", w);
        output.WriteStartElement("w", "tab", w);
        output.WriteStartAttributeUnchecked("w", "val", w);
        output.WriteStringUnchecked("num");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "pos", w);
        output.WriteStringUnchecked(XsltConvert.ToString(left + before + width));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The indentation of a list paragraph: the text starts after the paragraph's own left
    /// margin, the level's space before and its label width; the label hangs into that width
    /// (less the first-line indent).
    /// </summary>
    private static void WriteListLabelHangingIndent(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator TextIndent, XPathNavigator MinLabelDistance, XPathNavigator MinLabelWidth, XPathNavigator SpaceBefore, IList<XPathNavigator> OutlineLvlProperties, XPathNavigator OutlineLvl, IList<XPathNavigator> MarginLeft, IList<XPathNavigator> ParagraphProperties, IList<XPathNavigator> styleName, IList<XPathItem> isFirstRow, IList<XPathItem> level) {
        XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.CompiledQuery.Script1 script = (System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0);
        double margin = 0d;
        if (MarginLeft.Count > 0 && !string.Equals(MarginLeft[0].Value, "")) {
            margin = System.Math.Round(script.PtFromMeasuredUnit(MarginLeft[0].Value, 3) * 20d);
        }
        double before = XsltConvert.ToDouble(SpaceBefore.Value);
        double width = XsltConvert.ToDouble(MinLabelWidth.Value);
        double indent = XsltConvert.ToDouble(TextIndent.Value);
        if (double.IsNaN(margin)) margin = 0d;
        if (double.IsNaN(before)) before = 0d;
        if (double.IsNaN(width)) width = 0d;
        if (double.IsNaN(indent)) indent = 0d;
        string w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        output.WriteStartElement("w", "ind", w);
        output.WriteStartAttributeUnchecked("w", "left", w);
        output.WriteStringUnchecked(XsltConvert.ToString(margin + before + width));
        output.WriteEndAttributeUnchecked();
        double hanging = width - indent;
        output.WriteStartAttributeUnchecked("w", hanging >= 0d ? "hanging" : "firstLine", w);
        output.WriteStringUnchecked(XsltConvert.ToString(System.Math.Abs(hanging)));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
