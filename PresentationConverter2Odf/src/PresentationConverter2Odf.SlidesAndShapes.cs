/*
 * Writes the ODF content of one slide as a draw:page. InsertSlide loads the slide part and walks
 * its shape tree with WriteSlideShapes. It then adds the slide's main animation sequence with
 * WriteSlideTiming and calls itself once with type "N" to put the notes slide inside the same
 * page. Shapes become frames whose place comes from their own transform or, for placeholders, from
 * the layout, the master or a fixed table (WriteShapeGeometry, Placeholder). Text bodies become
 * paragraphs, spans, fields and nested lists (WriteTextBody, BulletLevel, WriteTextRun), pictures
 * become image frames plus a pzip:copy, and connectors become draw:line elements in centimetres.
 * Everything is written through runtime.Output in call order, so each helper writes into whatever
 * element its caller left open.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes one draw:page for the slide part at slidePath ("ppt/slides/slide2.xml"), named after
    /// slideName ("slide2.xml"), on the master page of its layout's master, holding one frame per
    /// shape of its shape tree with the shape's text, and its notes slide. slideType is "S" for a
    /// slide, "N" for the notes slide of slide slideName at slidePath: a presentation:notes holding
    /// the text of its body placeholder, placed as the notes master places it when it has no place
    /// of its own, in the notes style of the slide's master ("slideMaster1-notes").
    /// </summary>
    private static void InsertSlide(XmlQueryRuntime runtime, IList<XPathItem> slidePath, IList<XPathItem> slideName, IList<XPathItem> slideType) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator slideIterator = default(ElementContentIterator);
        ElementContentIterator slideDataIterator = default(ElementContentIterator);
        ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
        string fileName = XsltConvert.ToString(slideName);
        // GetDataSource resolves the part path against OdfBaseUri. When it gives null, nothing is
        // written: no page, and on the notes call no presentation:notes.
        XPathNavigator slide = runtime.ExternalContext.GetDataSource(XsltConvert.ToString(slidePath), OdfBaseUri);
        if (slide == null) {
            return;
        }
        // When reached from the recursive call below, the draw:page is still open, so
        // presentation:notes lands inside it. slidePath then names the notes part while slideName
        // still names the slide, which is why the notes style below is looked up through the
        // slide.
        if (XsltConvert.ToString(slideType) == "N") {
            // With placed false, the first outline-class shape of the notes part is taken even
            // without its own transform. A body placeholder, or one with any unlisted type, maps
            // to that class.
            XPathNavigator notes = Placeholder(runtime, XsltConvert.ToString(slidePath), "outline", false);
            output.WriteStartElement("presentation", "notes", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            // Without such a placeholder the presentation:notes element is written empty.
            if (notes != null) {
                output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                WriteOdfAttribute(output, "presentation", "style-name", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", string.Concat(SlideMasterPageName(runtime, fileName), "-notes"));
                WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
                WriteOdfAttribute(output, "presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "notes");
                // The geometry source is the notes placeholder itself when it passes the same size
                // test that Placeholder uses for placed. Otherwise it is the first placed outline
                // placeholder of the notes master, else the notes placeholder again. With no slide
                // file passed and no transform, WriteShapeGeometry then falls to its default body
                // rectangle.
                WriteShapeGeometry(runtime, XfrmValue(runtime, notes, 239, 240) > 0d ? notes : (Placeholder(runtime, "ppt/notesMasters/notesMaster1.xml", "outline", true) ?? notes), "notes", null);
                output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                // The notes text comes from the same child that WriteSlideShapes reads as a
                // shape's text body. With a null list style, each body names its own list style.
                slideIterator.Create(notes, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                while (slideIterator.MoveNext()) {
                    WriteTextBody(runtime, slideIterator.Current, null);
                }
                output.WriteEndElement();
                output.WriteEndElement();
            }
            output.WriteEndElement();
            return;
        }
        // A text-only tree whose string value is the slide's file name. WriteSlideShapes reads
        // slideId.Value for page numbers and relationship lookups, and hands the node itself to
        // ShapeStyleName.
        XPathNavigator slideId = runtime.TextRtfConstruction(fileName, OdfBaseUri);
        output.WriteStartElement("draw", "page", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // "slide2.xml" gives the page name "page2".
        WriteOdfAttribute(output, "draw", "name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat("page", SlideNumber(fileName)));
        WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "dp1");
        WriteOdfAttribute(output, "draw", "master-page-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", SlideMasterPageName(runtime, fileName));
        // The three nested iterators descend from the part's root element to its shape tree, the
        // same path Placeholder follows. Each shape tree is written in full before the timing.
        slideIterator.Create(slide, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        while (slideIterator.MoveNext()) {
            slideDataIterator.Create(slideIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
            while (slideDataIterator.MoveNext()) {
                shapeTreeIterator.Create(slideDataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                while (shapeTreeIterator.MoveNext()) {
                    WriteSlideShapes(runtime, shapeTreeIterator.Current, slideId, "");
                }
            }
            // Called once per root element and after its shapes, so the anim:par follows the
            // frames inside draw:page. "slide3.xml" passes 3.
            WriteSlideTiming(runtime, slideIterator.Current, XsltConvert.ToDouble(SlideNumber(fileName)));
        }
        // Only a slide whose relationships part names a notes slide gets notes. The target string
        // becomes the part path of the recursive call.
        string notesSlide = RelationshipTarget(runtime, string.Concat("ppt/slides/_rels/", fileName, ".rels"), "notesSlide");
        if (notesSlide != null) {
            // Both strings are wrapped as one-item sequences because InsertSlide takes its
            // arguments as item lists. slideName is passed through unchanged.
            InsertSlide(runtime, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(notesSlide, 1, runtime)), slideName, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("N", 1, runtime)));
        }
        // Closing draw:page only after the recursion keeps presentation:notes a child of the page.
        output.WriteEndElement();
    }

    // "slide2.xml" gives "2".
    private static string SlideNumber(string slideFileName) {
        // "slide12.xml" gives "12". A name lacking either marker gives the empty string, since
        // XPath substring-after and substring-before return "" when the marker is missing.
        return XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(slideFileName, "slide"), ".xml");
    }

    /// <summary>
    /// The animations of a slide (p:timing/p:tnLst/p:par/p:cTn/p:childTnLst/p:seq, the main
    /// sequence): a timing root holding the main sequence, with one group per click (AnimWriteClickGroup), each on
    /// the shapes' draw:id "sldraw" slide "an" shape id.
    /// </summary>
    private static void WriteSlideTiming(XmlQueryRuntime runtime, XPathNavigator slide, double slideNo) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator timingIterator = default(ElementContentIterator);
        ElementContentIterator listIterator = default(ElementContentIterator);
        // Groups are gathered first so that a slide without any writes no timing root at all. Each
        // one is cloned so the stored navigator keeps its own position after the enumeration moves
        // on.
        List<XPathNavigator> groups = new List<XPathNavigator>();
        timingIterator.Create(slide, runtime.GetAtomizedName(372), runtime.GetAtomizedName(1));
        while (timingIterator.MoveNext()) {
            listIterator.Create(timingIterator.Current, runtime.GetAtomizedName(373), runtime.GetAtomizedName(1));
            while (listIterator.MoveNext()) {
                // AnimPath follows the listed child names step by step from each time-node list.
                // Every node found at the end of the path is one click group.
                foreach (XPathNavigator group in AnimPath(runtime, listIterator.Current, CustomAnim.Par, CustomAnim.CTn, CustomAnim.ChildTnLst, 374, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par)) {
                    groups.Add(group.Clone());
                }
            }
        }
        if (groups.Count == 0) {
            return;
        }
        // The timing root and the main sequence are written once and wrap all click groups in
        // document order.
        output.WriteStartElement("anim", "par", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        WriteOdfAttribute(output, "presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "timing-root");
        output.WriteStartElement("anim", "seq", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        WriteOdfAttribute(output, "presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "main-sequence");
        foreach (XPathNavigator group in groups) {
            // The preset of the group's first effect gives the animation type.
            string presetId = AnimFindAttribute(runtime, AnimPath(runtime, group, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par, CustomAnim.CTn), 355, value => true) ?? "0";
            // The predicate accepts every value, so the first attribute found is used, and "0"
            // when there is none. The preset string reaches AnimWriteClickGroup as a text-only
            // tree.
            AnimWriteClickGroup(runtime, group, runtime.TextRtfConstruction(presetId, CustomAnim.BaseUri), slideNo);
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The shapes, connectors, pictures and groups (as draw:g) of a shape tree or group in their
    /// drawing order; shapes and connectors are each counted as CreateGraphicsStyles counts them, so
    /// that each names its own graphic style.
    /// </summary>
    private static void WriteSlideShapes(XmlQueryRuntime runtime, XPathNavigator shapeTree, XPathNavigator slideId, string grID) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator textBodyIterator = default(ElementContentIterator);
        ContentIterator childIterator = default(ContentIterator);
        // position counts only frame shapes and linePosition only connectors, each from 1 within
        // this tree; pictures and groups advance neither. For children sp, cxn, pic, sp the shapes
        // get 1 and 2 and the connector gets 1.
        int position = 0;
        int linePosition = 0;
        // ContentIterator visits every child node, text and comments included. Those match none of
        // the tests below and are dropped at the final name check.
        childIterator.Create(shapeTree);
        while (childIterator.MoveNext()) {
            XPathNavigator shape = childIterator.Current;
            if (runtime.IsQNameEqual(shape, 247, 1)) {
                linePosition++;
                // Connector style names carry the "Line" infix and their own counter, so they
                // never collide with shape names.
                WriteConnector(runtime, shape, ShapeStyleName(slideId, grID, "Line", linePosition));
                continue;
            }
            if (runtime.IsQNameEqual(shape, 383, 1)) {
                // Pictures get neither a style name nor a draw:id. The slide's file name is used
                // to find its relationships part.
                WritePicture(runtime, shape, slideId.Value);
                continue;
            }
            if (runtime.IsQNameEqual(shape, 248, 1)) {
                output.WriteStartElement("draw", "g", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                // Members of a group restart both counters. The grID built from the group's
                // generated id keeps their style names apart from those of other trees.
                WriteSlideShapes(runtime, shape, slideId, string.Concat("grp", runtime.GenerateId(shape)));
                output.WriteEndElement();
                continue;
            }
            if (!runtime.IsQNameEqual(shape, 4, 1)) {
                continue;
            }
            // Only shapes of the frame kind reach here. position is raised before use, so the
            // first frame is 1.
            position++;
            string placeholder = PlaceholderType(runtime, shape);
            // A placeholder without a type counts as "body", and so as class "outline".
            string presentationClass = placeholder == null ? null : PresentationClass(placeholder);
            output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", ShapeStyleName(slideId, grID, "", position));
            string shapeId = ShapeId(runtime, shape);
            // With "slide2.xml" and shape id "5", the id reads "sldraw2an5". A shape without an id
            // gets no draw:id.
            if (shapeId != null) {
                // The target name of the slide's animations (AnimWriteEffect).
                WriteOdfAttribute(output, "draw", "id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat("sldraw", SlideNumber(slideId.Value), "an", shapeId));
            }
            textBodyIterator.Create(shape, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
            // Only the first text body is read. Its presence decides both the presentation style
            // name and whether any paragraphs follow, but the text-box is written either way.
            bool hasText = textBodyIterator.MoveNext();
            if (hasText) {
                WriteOdfAttribute(output, "presentation", "style-name", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", ShapeStyleName(slideId, grID, "pr", position));
            }
            WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
            if (presentationClass != null) {
                WriteOdfAttribute(output, "presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", presentationClass);
            }
            // The geometry attributes go on the frame before its text-box starts, because
            // attributes must precede child content.
            WriteShapeGeometry(runtime, shape, presentationClass, slideId.Value);
            output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            if (hasText) {
                // The paragraphs of a body placeholder are items of its master's bullet list.
                WriteTextBody(runtime, textBodyIterator.Current, presentationClass == "outline" ? string.Concat(SlideMasterPageName(runtime, slideId.Value), "-list") : null);
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// One text:p per a:p, in the paragraph style of its a:pPr; runs write their text through WriteCapitalizedRunText, in
    /// a text:span of the style of their a:rPr; a:br is a line break; a slide number field becomes
    /// text:page-number, a date field text:date in the data style that cm names. A bulleted paragraph
    /// (BulletLevel) stands in a text:list-item, nested once per level; consecutive bulleted
    /// paragraphs share their list. The list style is listStyleName (a body placeholder's: its
    /// master's) or, when null, the text body's own ("L" and its generated id).
    /// </summary>
    private static void WriteTextBody(XmlQueryRuntime runtime, XPathNavigator textBody, string listStyleName) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        // open is the number of text:list levels now open, each with one text:list-item open
        // inside it. Between paragraphs the writer always sits in the innermost item.
        int open = 0;
        paragraphIterator.Create(textBody, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
        while (paragraphIterator.MoveNext()) {
            // Depth 0 puts the paragraph outside any list. Tracing depths 1, 2, 2, 1, 0: list and
            // item opened; nested list and item opened; item closed and reopened; two elements
            // closed, then the item reopened; two closed and a plain paragraph.
            int depth = BulletLevel(runtime, paragraphIterator.Current, listStyleName != null);
            // Lists deeper than the paragraph end; at an open level it is the next item; deeper, it nests.
            for (; open > depth; open--) {
                output.WriteEndElement();
                output.WriteEndElement();
            }
            // A paragraph at the level already open ends the previous item and starts a sibling in
            // the same list.
            if (open > 0 && open == depth) {
                output.WriteEndElement();
                output.WriteStartElement("text", "list-item", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            }
            for (; open < depth; open++) {
                output.WriteStartElement("text", "list", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                // Only the outermost list carries the style name. After a depth-0 paragraph has
                // closed every list, the next bulleted paragraph opens a new list with the same
                // name.
                if (open == 0) {
                    WriteOdfAttribute(output, "text", "style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", listStyleName ?? string.Concat("L", runtime.GenerateId(textBody)));
                }
                output.WriteStartElement("text", "list-item", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            }
            output.WriteStartElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // The style name is "P" plus the generated id of the a:pPr node, so the same node
            // always yields the same name. A paragraph without a:pPr gets no style name.
            propertiesIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
            if (propertiesIterator.MoveNext()) {
                WriteOdfAttribute(output, "text", "style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", string.Concat("P", runtime.GenerateId(propertiesIterator.Current)));
            }
            // WriteCapitalizedRunText writes its text unchecked: the paragraph's content must have started.
            output.StartElementContentUnchecked();
            // Children are walked on a clone so that paragraphIterator keeps its place.
            // Non-elements, other namespaces and other child names write nothing.
            XPathNavigator child = paragraphIterator.Current.Clone();
            if (child.MoveToFirstChild()) {
                do {
                    if (child.NodeType != XPathNodeType.Element || child.NamespaceURI != runtime.GetAtomizedName(12)) {
                        continue;
                    }
                    if (child.LocalName == runtime.GetAtomizedName(330) || child.LocalName == runtime.GetAtomizedName(332)) {
                        WriteTextRun(runtime, child);
                    }
                    else if (child.LocalName == runtime.GetAtomizedName(331)) {
                        output.WriteStartElement("text", "line-break", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output.WriteEndElement();
                    }
                } while (child.MoveToNext());
            }
            output.WriteEndElement();
        }
        // Lists still open after the last paragraph are closed, two elements per level, so the
        // writer ends where it started.
        for (; open > 0; open--) {
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// The level (1 to 9: a:pPr/@lvl + 1) of a paragraph that shows a bullet, or 0: a paragraph
    /// without text, one whose a:pPr has a:buNone, or one whose level the shape's list style
    /// turns off (WriteListLevelHasBullet, from the paragraph's first child) shows none; outside a body placeholder
    /// (outline false) only a paragraph whose a:pPr has a:buChar shows one.
    /// </summary>
    private static int BulletLevel(XmlQueryRuntime runtime, XPathNavigator paragraph, bool outline) {
        ElementContentIterator childIterator = default(ElementContentIterator);
        XmlQueryOutput output;
        bool hasText = false;
        // A paragraph has text when it has at least one child of either name that WriteTextBody
        // hands to WriteTextRun.
        int[] runs = { 330, 332 };
        foreach (int run in runs) {
            childIterator.Create(paragraph, runtime.GetAtomizedName(run), runtime.GetAtomizedName(12));
            hasText = hasText || childIterator.MoveNext();
        }
        XPathNavigator first = paragraph.Clone();
        // When hasText holds there is an element child, so the loop below stops on an element.
        // That element is what WriteListLevelHasBullet receives.
        if (!hasText || !first.MoveToFirstChild()) {
            return 0;
        }
        while (first.NodeType != XPathNodeType.Element && first.MoveToNext()) {
        }
        int level = 1;
        bool ownBullet = false;
        childIterator.Create(paragraph, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
        // Without an a:pPr the level stays 1 and the paragraph has no bullet of its own.
        if (childIterator.MoveNext()) {
            XPathNavigator properties = childIterator.Current.Clone();
            childIterator.Create(properties, runtime.GetAtomizedName(169), runtime.GetAtomizedName(12));
            // a:buNone is checked before the outline test, so it turns bullets off in every kind
            // of shape.
            if (childIterator.MoveNext()) {
                return 0;
            }
            childIterator.Create(properties, runtime.GetAtomizedName(379), runtime.GetAtomizedName(12));
            ownBullet = childIterator.MoveNext();
            level = ParagraphLevel(runtime, properties);
        }
        // Outside a body placeholder only an explicit bullet counts. Inside one, the list style
        // decides below.
        if (!outline && !ownBullet) {
            return 0;
        }
        // Between StartRtfConstruction and EndRtfConstruction the output goes to a temporary tree,
        // so what WriteListLevelHasBullet writes never reaches the page. The level is passed as
        // the string of a double, 2 giving "2".
        runtime.StartRtfConstruction(OdfBaseUri, out output);
        WriteListLevelHasBullet(runtime, first, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(XsltConvert.ToString(XsltConvert.ToDouble(level)), 1, runtime)));
        // Only the string value "true" keeps the level. Anything else, including empty output,
        // gives 0.
        return runtime.EndRtfConstruction(out output).Value == "true" ? level : 0;
    }

    // The level of a paragraph's a:pPr: @lvl + 1, from 1 to 9.
    private static int ParagraphLevel(XmlQueryRuntime runtime, XPathNavigator properties) {
        // SyncToNavigator with null gives a separate navigator on the a:pPr node, so moving to its
        // attribute leaves properties unchanged.
        XPathNavigator attribute = SyncToNavigator(null, properties);
        if (!attribute.MoveToAttribute(runtime.GetAtomizedName(382), runtime.GetAtomizedName(9))) {
            return 1;
        }
        double value = XsltConvert.ToDouble(attribute.Value);
        // The number is truncated, raised by one and clamped: "0" gives 1, "2" gives 3, "1.7"
        // gives 2, "12" gives 9 and "-3" gives 1. Text that is no number gives NaN, and so 1.
        return double.IsNaN(value) ? 1 : System.Math.Max(1, System.Math.Min(9, (int)value + 1));
    }

    /// <summary>
    /// Writes one run or field. An optional text:span from its a:rPr wraps the field element or the
    /// plain text, and the text itself always comes from WriteCapitalizedRunText.
    /// </summary>
    private static void WriteTextRun(XmlQueryRuntime runtime, XPathNavigator run) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator type = null;
        string fieldType = "";
        // Only the second of the two run names carries a type. For other runs fieldType stays
        // empty and type stays null, and the datetime branch is reached only when type was set
        // here.
        if (run.LocalName == runtime.GetAtomizedName(332)) {
            type = SyncToNavigator(type, run);
            if (type.MoveToAttribute(runtime.GetAtomizedName(8), runtime.GetAtomizedName(9))) {
                fieldType = type.Value;
            }
        }
        propertiesIterator.Create(run, runtime.GetAtomizedName(73), runtime.GetAtomizedName(12));
        bool hasSpan = propertiesIterator.MoveNext();
        // The span's style name is "T" plus the generated id of the a:rPr node. Content is started
        // because the text is written unchecked.
        if (hasSpan) {
            output.WriteStartElement("text", "span", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            WriteOdfAttribute(output, "text", "style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", string.Concat("T", runtime.GenerateId(propertiesIterator.Current)));
            output.StartElementContentUnchecked();
        }
        // Inside text:page-number the run's own text stays as the shown value.
        if (fieldType == "slidenum") {
            output.WriteStartElement("text", "page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.StartElementContentUnchecked();
            WriteCapitalizedRunText(runtime, run);
            output.WriteEndElement();
        }
        else if (fieldType.StartsWith("datetime")) {
            output.WriteStartElement("text", "date", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteStartAttribute("style", "data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            WriteDateDataStyleName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, type.Clone()));
            output.WriteEndAttribute();
            output.StartElementContentUnchecked();
            WriteCapitalizedRunText(runtime, run);
            output.WriteEndElement();
        }
        else {
            // Plain runs and fields of any other type write only their text.
            WriteCapitalizedRunText(runtime, run);
        }
        if (hasSpan) {
            output.WriteEndElement();
        }
    }

    // p:nvSpPr/p:cNvPr/@id of a shape, or null.
    private static string ShapeId(XmlQueryRuntime runtime, XPathNavigator shape) {
        ElementContentIterator nonVisualIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        // The first id found wins. Non-visual properties without the attribute give null.
        nonVisualIterator.Create(shape, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
        while (nonVisualIterator.MoveNext()) {
            propertiesIterator.Create(nonVisualIterator.Current, runtime.GetAtomizedName(158), runtime.GetAtomizedName(1));
            while (propertiesIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, propertiesIterator.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(9))) {
                    return attribute.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The type of a shape's placeholder (p:nvSpPr/p:nvPr/p:ph/@type), "body" for a placeholder
    /// without a type, null for a shape that is no placeholder.
    /// </summary>
    private static string PlaceholderType(XmlQueryRuntime runtime, XPathNavigator shape) {
        ElementContentIterator nonVisualIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator placeholderIterator = default(ElementContentIterator);
        XPathNavigator type = null;
        nonVisualIterator.Create(shape, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
        while (nonVisualIterator.MoveNext()) {
            propertiesIterator.Create(nonVisualIterator.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
            while (propertiesIterator.MoveNext()) {
                placeholderIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                // The body returns on the first placeholder element, so later ones are never
                // looked at. A missing type attribute gives "body".
                while (placeholderIterator.MoveNext()) {
                    type = SyncToNavigator(type, placeholderIterator.Current);
                    return type.MoveToAttribute(runtime.GetAtomizedName(8), runtime.GetAtomizedName(9)) ? type.Value : "body";
                }
            }
        }
        return null;
    }

    /// <summary>The presentation:class of a placeholder type.</summary>
    private static string PresentationClass(string placeholderType) {
        // Types are matched exactly and case-sensitively. "ctrTitle" and "title" both give
        // "title"; "body" and every unlisted type fall to "outline".
        switch (placeholderType) {
            case "title":
            case "ctrTitle":
                return "title";
            case "subTitle":
                return "subtitle";
            case "dt":
                return "date-time";
            case "ftr":
                return "footer";
            case "sldNum":
                return "page-number";
            case "hdr":
                return "header";
            case "pic":
                return "graphic";
            case "sldImg":
                return "page";
            case "chart":
                return "chart";
            case "tbl":
                return "table";
            case "obj":
                return "object";
            default:
                return "outline";
        }
    }

    /// <summary>
    /// The position and size of a shape: those of its p:spPr/a:xfrm through WriteShapePositionAndSize; for a slide's
    /// placeholder (slideFileName "slide2.xml") without one, those of the placeholder of its class on
    /// the slide's layout, else on the layout's master; else the place that the standard layouts
    /// (WritePresentationPageLayouts) give its class.
    /// </summary>
    private static void WriteShapeGeometry(XmlQueryRuntime runtime, XPathNavigator shape, string presentationClass, string slideFileName) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        bool hasTransform = false;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        // The search stops at the first shape-properties element that holds a transform. Only then
        // does the shape place itself.
        while (!hasTransform && propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            hasTransform = transformIterator.MoveNext();
        }
        if (hasTransform) {
            WriteShapePositionAndSize(runtime, shape);
            return;
        }
        // Both a slide file and a class are needed. The notes call passes no slide file and
        // non-placeholder shapes have no class, so both go straight to the fixed table.
        if (slideFileName != null && presentationClass != null) {
            string layout = RelationshipTarget(runtime, string.Concat("ppt/slides/_rels/", slideFileName, ".rels"), "slideLayout");
            // Only a layout placeholder of the same class that has its own transform is taken,
            // since placed is true.
            XPathNavigator inherited = layout == null ? null : Placeholder(runtime, layout, presentationClass, true);
            if (inherited == null) {
                // The master part path is built from the master page name: "slideMaster1" gives
                // "ppt/slideMasters/slideMaster1.xml".
                inherited = Placeholder(runtime, string.Concat("ppt/slideMasters/", SlideMasterPageName(runtime, slideFileName), ".xml"), presentationClass, true);
            }
            if (inherited != null) {
                WriteShapePositionAndSize(runtime, inherited);
                return;
            }
        }
        string[] geometry;
        // Each entry holds x, y, width and height, in the order written below. Subtitle, outline,
        // notes and every other unlisted class take the default body area.
        switch (presentationClass) {
            case "title":
                geometry = new string[] { "2.058cm", "1.743cm", "23.912cm", "3.507cm" };
                break;
            case "footer":
                geometry = new string[] { "8.683cm", "17.655cm", "8.038cm", "1.013cm" };
                break;
            case "date-time":
                geometry = new string[] { "1.27cm", "17.655cm", "5.927cm", "1.013cm" };
                break;
            case "page-number":
                geometry = new string[] { "18.203cm", "17.655cm", "5.927cm", "1.013cm" };
                break;
            default:
                geometry = new string[] { "2.058cm", "5.838cm", "23.912cm", "13.23cm" };
                break;
        }
        WriteOdfAttribute(output, "svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[0]);
        WriteOdfAttribute(output, "svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[1]);
        WriteOdfAttribute(output, "svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[2]);
        WriteOdfAttribute(output, "svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[3]);
    }

    // The first placeholder of the given class in the shape tree of a slide, layout, master or notes
    // part (that has its own p:spPr/a:xfrm, when placed), or null.
    private static XPathNavigator Placeholder(XmlQueryRuntime runtime, string part, string presentationClass, bool placed) {
        ElementContentIterator slideDataIterator = default(ElementContentIterator);
        ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
        ElementContentIterator shapeIterator = default(ElementContentIterator);
        XPathNavigator top = runtime.ExternalContext.GetDataSource(part, OdfBaseUri);
        // GetDataSource gives the document node, and a clone moved to its first element child
        // reaches the part's root whatever its name. A missing part or an empty document gives
        // null.
        if (top == null || !(top = top.Clone()).MoveToChild(XPathNodeType.Element)) {
            return null;
        }
        slideDataIterator.Create(top, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
        while (slideDataIterator.MoveNext()) {
            shapeTreeIterator.Create(slideDataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
            while (shapeTreeIterator.MoveNext()) {
                // Only shapes of the frame kind are searched, not groups, pictures or connectors.
                // When placed is true, a size that is absent, 0 or not a number fails the test.
                shapeIterator.Create(shapeTreeIterator.Current, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
                while (shapeIterator.MoveNext()) {
                    string placeholder = PlaceholderType(runtime, shapeIterator.Current);
                    if (placeholder != null && PresentationClass(placeholder) == presentationClass && (!placed || XfrmValue(runtime, shapeIterator.Current, 239, 240) > 0d)) {
                        // A clone is returned so the result stays on this shape after the iterator
                        // moves on.
                        return shapeIterator.Current.Clone();
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A picture (p:pic) as a frame holding a draw:image, at the place of its p:spPr/a:xfrm (WriteShapePositionAndSize).
    /// The image, the target of p:blipFill/a:blip/@r:embed in the slide's relationships
    /// ("../media/image1.png"), is copied into the package as "Pictures/image1.png" (PictureTarget).
    /// </summary>
    private static void WritePicture(XmlQueryRuntime runtime, XPathNavigator picture, string slideFileName) {
        XmlQueryOutput output = runtime.Output;
        string target = PictureTarget(runtime, picture, string.Concat("ppt/slides/_rels/", slideFileName, ".rels"));
        // A picture whose image cannot be found, or is not in ppt/media, writes nothing at all:
        // neither frame nor copy.
        if (target == null) {
            return;
        }
        // Target "../media/image1.png" gives the package path "Pictures/image1.png".
        string href = string.Concat("Pictures/", XsltFunctions.SubstringAfter(target, "media/"));
        output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
        WriteShapePositionAndSize(runtime, picture);
        output.WriteStartElement("draw", "image", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        WriteOdfAttribute(output, "xlink", "href", "http://www.w3.org/1999/xlink", href);
        WriteOdfAttribute(output, "xlink", "type", "http://www.w3.org/1999/xlink", "simple");
        WriteOdfAttribute(output, "xlink", "show", "http://www.w3.org/1999/xlink", "embed");
        WriteOdfAttribute(output, "xlink", "actuate", "http://www.w3.org/1999/xlink", "onLoad");
        // draw:image is given an empty text:p as its content.
        output.WriteStartElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteEndElement();
        output.WriteEndElement();
        output.WriteEndElement();
        // The copy instruction is written after the frame, as its sibling in the page. The source
        // drops the leading "..", so "ppt" plus "/media/image1.png" gives "ppt/media/image1.png".
        output.WriteStartElement("pzip", "copy", ZipNamespace);
        WriteOdfAttribute(output, "pzip", "source", ZipNamespace, string.Concat("ppt", XsltFunctions.SubstringAfter(target, "..")));
        WriteOdfAttribute(output, "pzip", "target", ZipNamespace, href);
        output.WriteEndElement();
    }

    /// <summary>
    /// The target of a picture's p:blipFill/a:blip/@r:embed among the relationships relsPart, when it
    /// lies in ppt/media ("../media/image1.png"); else null.
    /// </summary>
    private static string PictureTarget(XmlQueryRuntime runtime, XPathNavigator picture, string relsPart) {
        ElementContentIterator fillIterator = default(ElementContentIterator);
        ElementContentIterator blipIterator = default(ElementContentIterator);
        ElementContentIterator relsIterator = default(ElementContentIterator);
        ElementContentIterator relIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        string embed = null;
        fillIterator.Create(picture, runtime.GetAtomizedName(130), runtime.GetAtomizedName(1));
        // Only the first embed attribute found is used. Without one, the relationships part is not
        // loaded at all.
        while (embed == null && fillIterator.MoveNext()) {
            blipIterator.Create(fillIterator.Current, runtime.GetAtomizedName(131), runtime.GetAtomizedName(12));
            while (embed == null && blipIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, blipIterator.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(132), runtime.GetAtomizedName(62))) {
                    embed = attribute.Value;
                }
            }
        }
        XPathNavigator rels = embed == null ? null : runtime.ExternalContext.GetDataSource(relsPart, OdfBaseUri);
        if (rels == null) {
            return null;
        }
        relsIterator.Create(rels, runtime.GetAtomizedName(324), runtime.GetAtomizedName(323));
        while (relsIterator.MoveNext()) {
            relIterator.Create(relsIterator.Current, runtime.GetAtomizedName(320), runtime.GetAtomizedName(323));
            while (relIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, relIterator.Current);
                // The first relationship whose attribute equals embed decides the result. Its
                // target is returned only when it starts with "../media/"; otherwise the search
                // ends with null instead of trying later entries.
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(321), runtime.GetAtomizedName(9)) && attribute.Value == embed) {
                    // The navigator sits on the first attribute, so it is moved back to the
                    // relationship element before the second attribute is read.
                    attribute = SyncToNavigator(attribute, relIterator.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(9)) && attribute.Value.StartsWith("../media/")) {
                        return attribute.Value;
                    }
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// A connector as a draw:line from the offset of its a:xfrm to the far corner, flips applied. In a
    /// group the line is drawn in its own box, which its draw:transform places: the records of the
    /// enclosing groups (WriteGroupTransformRecord), outermost first, then the box.
    /// </summary>
    private static void WriteConnector(XmlQueryRuntime runtime, XPathNavigator connector, string styleName) {
        XmlQueryOutput output = runtime.Output;
        AncestorDocOrderIterator groupIterator = default(AncestorDocOrderIterator);
        // All four values are read raw in EMU. An absent value gives 0 and text that is no number
        // gives NaN, which EmuToCentimetres turns into "0cm".
        double x = XfrmValue(runtime, connector, 182, 225);
        double y = XfrmValue(runtime, connector, 182, 226);
        double cx = XfrmValue(runtime, connector, 239, 240);
        double cy = XfrmValue(runtime, connector, 239, 241);
        bool flipH = XfrmFlag(runtime, connector, 237);
        bool flipV = XfrmFlag(runtime, connector, 238);
        output.WriteStartElement("draw", "line", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", styleName);
        WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
        // The ancestor iterator, which excludes the connector itself, is created once only to test
        // for an enclosing group. It is created again to list the groups from the outermost in.
        groupIterator.Create(connector, runtime.GetNameFilter(48), false);
        if (groupIterator.MoveNext()) {
            output.WriteStartAttribute("draw", "transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteString("draw-transform:");
            groupIterator.Create(connector, runtime.GetNameFilter(48), false);
            while (groupIterator.MoveNext()) {
                WriteGroupTransformRecord(runtime, groupIterator.Current);
            }
            // The box record carries the connector's own offset and size in EMU, for example
            // "100:200:914400:0:0:0:0". The offset is then set to 0 so the line runs from the box
            // origin.
            output.WriteString(string.Concat(XsltConvert.ToString(x), ":", XsltConvert.ToString(y), ":", XsltConvert.ToString(cx), ":", XsltConvert.ToString(cy), ":0:0:0"));
            output.WriteEndAttribute();
            x = 0d;
            y = 0d;
        }
        // A horizontal flip swaps the x ends: x 0 and cx 914400 with flipH give x1 "2.54cm" and x2
        // "0cm". A vertical flip swaps the y ends the same way.
        WriteOdfAttribute(output, "svg", "x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipH ? x + cx : x)));
        WriteOdfAttribute(output, "svg", "y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipV ? y + cy : y)));
        WriteOdfAttribute(output, "svg", "x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipH ? x : x + cx)));
        WriteOdfAttribute(output, "svg", "y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipV ? y : y + cy)));
        // draw:line is given an empty text:p as its content.
        output.WriteStartElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // p:spPr/a:xfrm/<child>/@<attribute> as a number, 0 when absent.
    private static double XfrmValue(XmlQueryRuntime runtime, XPathNavigator shape, int child, int attribute) {
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        ElementContentIterator childIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            while (transformIterator.MoveNext()) {
                childIterator.Create(transformIterator.Current, runtime.GetAtomizedName(child), runtime.GetAtomizedName(12));
                while (childIterator.MoveNext()) {
                    value = SyncToNavigator(value, childIterator.Current);
                    if (value.MoveToAttribute(runtime.GetAtomizedName(attribute), runtime.GetAtomizedName(9))) {
                        return XsltConvert.ToDouble(value.Value);
                    }
                }
            }
        }
        return 0d;
    }

    // p:spPr/a:xfrm/@<attribute> is "1" or "true".
    private static bool XfrmFlag(XmlQueryRuntime runtime, XPathNavigator shape, int attribute) {
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            while (transformIterator.MoveNext()) {
                value = SyncToNavigator(value, transformIterator.Current);
                if (value.MoveToAttribute(runtime.GetAtomizedName(attribute), runtime.GetAtomizedName(9))) {
                    // Only "1" and "true" count. "0", "false", any other text and a missing
                    // attribute all give false.
                    return value.Value == "1" || value.Value == "true";
                }
            }
        }
        return false;
    }

    /// <summary>An EMU length as centimetres with up to three decimals ("914400" gives "2.54cm").</summary>
    private static string EmuToCentimetres(XmlQueryRuntime runtime, string emu) {
        // Text that is no number becomes 0, and so "0cm".
        double value = XsltConvert.ToDouble(emu);
        if (double.IsNaN(value)) {
            value = 0d;
        }
        // 360000 EMU make one centimetre. 914400 gives "2.54"; 180000 gives ".5", repaired below
        // to "0.5"; -180000 gives "-.5", repaired to "-0.5"; a lone "-" becomes "0".
        string number = runtime.XsltFunctions.FormatNumberStatic(value / 360000d, ThreeDecimalsFormat(runtime));
        // "#.###" leaves nothing before the separator for |value| < 1 and nothing at all for 0.
        if (number.Length == 0 || number == "-") {
            number = "0";
        }
        else if (number[0] == '.') {
            number = "0" + number;
        }
        else if (number.StartsWith("-.")) {
            number = "-0" + number.Substring(1);
        }
        return string.Concat(number, "cm");
    }
}
