/*
 * Writes a fixed PresentationML shape tree to the runtime's XmlQueryOutput. The tree holds a
 * group-properties header whose transform values are all zero, a title placeholder shape with
 * prompt text, and a picture placeholder with a set position and size whose nine text levels all
 * drop bullets. WritePictureCaptionShapeTree builds these parts in document order, then calls
 * WritePictureLayoutCaptionAndFooters while spTree is still open. That method hands off to
 * WritePictureCaptionPlaceholder, so anything written there becomes a further child of spTree.
 * Only the outer spTree start and end use checked writer calls; every call in between is
 * unchecked, so correct nesting depends on the start and end calls pairing up exactly as written.
 */
#pragma warning disable 1591, 0162, 0219

    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    using System.Collections.Generic;

    public static partial class PresentationConverter2Oox {

        /// <summary>
        /// Writes one complete p:spTree: the group's own properties, a title placeholder with its
        /// prompt text, and a pic placeholder with unbulleted text levels, then lets WritePictureLayoutCaptionAndFooters add content
        /// before closing the tree. current and MasterName are not read here, only passed on to WritePictureLayoutCaptionAndFooters.
        /// </summary>
        private static void WritePictureCaptionShapeTree(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> MasterName) {
            // The writer is fetched once and reused for every call in this method, so elements
            // nest in the order the calls run. Methods called further down reach the same writer
            // through runtime, which is why their output lands inside this tree.
            XmlQueryOutput output = runtime.Output;
            // This is the checked start call, so the writer validates it; it pairs with the
            // checked WriteEndElement at the very end of the method. The prefix p is bound here to
            // the PresentationML main namespace, and each later p-prefixed element passes the same
            // URI so the prefix resolves consistently.
            output.WriteStartElement("p", "spTree", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // Declaring these on the root puts the prefixes in scope for every descendant,
            // including anything WritePictureLayoutCaptionAndFooters writes inside this tree, so no child element needs its own
            // declaration.
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Namespace declarations are accepted only between a start tag and its
            // StartElementContentUnchecked call, so these four calls must stay ahead of the
            // content-start call that follows them.
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            // Ends the attribute and namespace phase of spTree. From here on only child content
            // can be written to it, so a namespace or attribute for spTree cannot be added after
            // this point.
            output.StartElementContentUnchecked();
            // The non-visual group header for the whole tree uses id 1. The two shapes below take
            // ids 2 and 3, so any shape added later in this tree needs an id other than these
            // three to keep the ids distinct within the tree.
            output.WriteStartElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // Each attribute is written as a start call, its string value and an end call.
            // Skipping the end call would leave the writer inside the attribute, and the next
            // content-start call would then be out of order.
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            output.WriteStringUnchecked("");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // cNvGrpSpPr and nvPr are written with no attributes and no content. They still go
            // through the start, content-start and end sequence so the writer's element state
            // stays in step.
            output.WriteStartElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // All four transform parts (offset, extent, child offset and child extent) are zero.
            // The group therefore gives no position or size of its own, and each shape's own xfrm
            // is what places it.
            output.WriteStartElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("x");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("y");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            // StartElementContentUnchecked is called even though a:off has no children. Every
            // element in this method follows the same pattern: attributes, then content-start,
            // then end. Keeping that order lets the unchecked writer close each element correctly.
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("cx");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("cy");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // chOff and chExt repeat the zero values of off and ext. As a result, child
            // coordinates and group coordinates match when the shapes below are read.
            output.WriteStartElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("x");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("y");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("cx");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("cy");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // The first shape is the title placeholder. It runs from this start call to the
            // matching p:sp end call, with non-visual properties, empty shape properties and a
            // text body, in that order.
            output.WriteStartElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("2");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            output.WriteStringUnchecked("Title 1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            // The spLocks element with noGrp set to 1 marks the shape as not to be grouped. The
            // picture placeholder below writes the same lock, so both placeholders behave alike.
            output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("noGrp");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            // The placeholder is typed only as title and no idx attribute is written, so it takes
            // the default index. The picture placeholder below sets idx explicitly to tell itself
            // apart.
            output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("title");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // spPr is written empty, so the title carries no geometry of its own. This differs
            // from the picture placeholder, whose spPr holds an explicit xfrm.
            output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The title's list style sets only level 1, and only with an empty defRPr. Levels 2 to
            // 9 are left out here, unlike the nine-level block in the picture placeholder.
            output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The title holds one paragraph with exactly one run. The run's properties must come
            // before its a:t text, and endParaRPr must follow the run, because paragraph and run
            // children keep that sequence.
            output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            // Both lang and smtClean are fixed literals. Nothing from current or MasterName feeds
            // any attribute in this method.
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            // The prompt text is a constant string. Changing it changes the text every caller of
            // this method writes into the title placeholder.
            output.WriteStringUnchecked("Click to edit Master title style");
            output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // endParaRPr gives the paragraph's end mark the same en-US language as the run, so
            // text typed after the run starts with matching language properties.
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // The second shape is the picture placeholder. It uses id 3 and the name Picture
            // Placeholder 2, and its structure matches the title shape apart from the ph
            // attributes, an explicit transform and a longer list style.
            output.WriteStartElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("3");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            output.WriteStringUnchecked("Picture Placeholder 2");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("noGrp");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            // Here type is pic and idx is 1. The index gives this placeholder its own identity
            // alongside the title, which has no explicit idx. Changing idx would break the match
            // with any shape that points to placeholder 1.
            output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("pic");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("idx");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            // The offset is in EMUs, 914400 per inch, as DrawingML defines. An x of 1792288 and a
            // y of 612775 put the top-left corner about 1.96 inches across and about 0.67 inches
            // down.
            output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("x");
            output.WriteStringUnchecked("1792288");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("y");
            output.WriteStringUnchecked("612775");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The extent is 5486400 by 4114800 EMUs, which is 6 by 4.5 inches, a 4:3 shape.
            // Worked: the right edge sits at 1792288 + 5486400 = 7278688 and the bottom edge at
            // 612775 + 4114800 = 4727575.
            output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("cx");
            output.WriteStringUnchecked("5486400");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("cy");
            output.WriteStringUnchecked("4114800");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // The text body of the picture placeholder holds empty body properties, a nine-level
            // list style and one empty paragraph.
            output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            // Levels 1 to 9 each get the same pair: buNone, then an empty defRPr. As a result, no
            // text level in this placeholder shows a bullet. The levels must stay in order from
            // lvl1pPr to lvl9pPr inside lstStyle, and each block can be edited alone.
            output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            // buNone comes before defRPr because bullet settings precede default run properties
            // inside paragraph properties. Swapping the two would give an element order the schema
            // does not allow.
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Level 2 repeats the level 1 pair exactly. If one level needs a bullet, remove buNone
            // from that level's block alone.
            output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Level 4 is the same unbulleted pattern. The same start, content-start and end
            // sequence is used for buNone and defRPr at each level.
            output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Level 6 follows the same pattern. Each level's end call must name the same lvlNpPr
            // as its start call so the unchecked writer closes the right element.
            output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // lvl9pPr is the last level a list style can hold, so this block ends the nine-level
            // set.
            output.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Closing lstStyle here, before the paragraph opens, keeps the list style ahead of the
            // text, as the text body requires.
            output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // A text body must contain at least one paragraph. This single paragraph holds only an
            // end mark with en-US language, so the placeholder starts with no text of its own.
            output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // Closing the picture shape returns the writer to spTree level. Only this method's
            // open spTree remains open for WritePictureLayoutCaptionAndFooters to write into.
            output.WriteEndElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // Must run after the two shapes and before the closing call below. Whatever WritePictureLayoutCaptionAndFooters writes
            // then lands inside spTree, after the picture placeholder, in document order.
            WritePictureLayoutCaptionAndFooters(runtime, current, MasterName);
            // This checked end call closes whichever element is open at that moment. It closes
            // spTree only if WritePictureLayoutCaptionAndFooters and the code it calls leave their
            // own elements fully closed.
            output.WriteEndElement();
        }

        /// <summary>
        /// Passes the same runtime, context node and MasterName list straight on to WritePictureCaptionPlaceholder. Whatever WritePictureCaptionPlaceholder
        /// writes goes into the spTree that WritePictureCaptionShapeTree still has open.
        /// </summary>
        private static void WritePictureLayoutCaptionAndFooters(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> MasterName) {
            // This is the only statement, so the spTree content after the picture placeholder
            // depends wholly on WritePictureCaptionPlaceholder. To add more content after it
            // inside this tree, place further calls here, before control returns to the closing
            // end call in WritePictureCaptionShapeTree.
            WritePictureCaptionPlaceholder(runtime, current, MasterName);
        }
    }
