/*
 * Writes WordprocessingML runs for picture content by driving XmlQueryRuntime directly, in
 * compiled XSLT form. WritePictureRun writes one VML w:r/w:pict/v:shape for each matching child
 * element. WriteDrawingRun writes one w:r whose w:drawing is built by WriteDrawing and, for inline
 * placement, by WriteInline. Both entry points first write a bookmark and write nothing more
 * unless WriteImageTypeSupported produces the text "true". Values such as the shape id and the EMU
 * width and height are rendered into result tree fragments and read back as strings. Each
 * picture's style nodes come from a document-order union of automatic-style lookups and named
 * styles found in styles.xml.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// Writes the frame bookmark, then one VML picture run for each child element of current
    /// selected by the ElementContentIterator below. The gate that decides whether any run is
    /// written sees only children that carry the tested attribute. The writing loop, however,
    /// visits every child with that name, whether or not it has the attribute.
    /// </summary>
    private static void WritePictureRun(XmlQueryRuntime runtime, XPathNavigator current) {
        // output is reassigned by each StartRtfConstruction/EndRtfConstruction pair. The start
        // call points it at a fragment writer and the end call hands back the enclosing writer, so
        // everything written between the two lands in the fragment.
        XmlQueryOutput output = runtime.Output;
        // The bookmark is written before the type check, so it appears even when no picture run
        // follows.
        WriteFrameBookmark(runtime, current);
        // Begin construction of result tree fragment
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // ForEach
        XmlQueryNodeSequence anchoredFrames;
        // CreateOrReuse with null allocates a fresh, empty sequence.
        anchoredFrames = XmlQueryNodeSequence.CreateOrReuse(null);
        XmlQueryNodeSequence frameSequence = anchoredFrames;
        ElementContentIterator frames = new ElementContentIterator();
        frames.Create(current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(37));
        XPathNavigator frame = null;
        while (frames.MoveNext()) {
            frame = SyncToNavigator(frame, frames.Current);
            // After MoveToAttribute succeeds, the navigator sits on the attribute. The clone added
            // below is therefore the attribute node, not its element. Children without the
            // attribute add nothing.
            if (frame.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42))) {
                frameSequence.AddClone(frame);
                frameSequence = anchoredFrames;
            }
        }
        // Closing ForEach
        WriteImageTypeSupported(runtime, anchoredFrames);
        // End of RTF construction
        XPathNavigator result = runtime.EndRtfConstruction(out output);
        // The fragment text must be exactly "true". Any other text skips the whole block, and
        // output for this call ends with the bookmark.
        if (string.Equals(result.Value, "true")) {
            // These sequences are declared outside the loop so that CreateOrReuse can clear and
            // reuse the same objects for each frame instead of allocating new ones.
            XmlQueryNodeSequence styleNodes = null;
            XmlQueryNodeSequence localStyles = null;
            XmlQueryNodeSequence frameParents = null;
            XPathNavigator parent = null;
            XPathNavigator styleNameAttribute = null;
            XPathNavigator parentStyle = null;
            ElementContentIterator drawFrames = new ElementContentIterator();
            drawFrames.Create(current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(37));
            // Each iteration writes one complete w:r for drawFrames.Current. The elements opened
            // here are closed in reverse order at the end of the iteration.
            while (drawFrames.MoveNext()) {
                // Element w:r
                // Start element construction
                output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // Namespace declaration r
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                // Namespace declaration wp
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                // Namespace declaration a
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // Namespace declaration v
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                // Namespace declaration o
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                // Namespace declaration w10
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                // StartElementContentUnchecked ends the namespace and attribute part of w:r so
                // that w:pict can follow as content. The Unchecked writer calls leave correct
                // nesting to this code.
                output.StartElementContentUnchecked();
                // Element w:pict
                // Start element construction
                output.WriteStartElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // Element v:shape
                // Start element construction
                output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
                // Start attribute construction
                output.WriteStartAttributeUnchecked("id");
                // attributeOutput keeps the writer of the open id attribute, because the next call
                // repoints output at a fragment writer. The fragment text is then written into the
                // attribute through this saved writer.
                XmlQueryOutput attributeOutput = output;
                // Begin construction of result tree fragment
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
                // The id text is produced by WritePictureShapeId applied to current, the node
                // passed in, rather than to drawFrames.Current.
                WritePictureShapeId(runtime, current);
                // End of RTF construction
                attributeOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
                // End attribute construction
                output.WriteEndAttributeUnchecked();
                // Start attribute construction
                output.WriteStartAttributeUnchecked("type");
                // type gets a fixed reference value that is the same for every shape written here.
                output.WriteStringUnchecked("#_x0000_t75");
                // End attribute construction
                output.WriteEndAttributeUnchecked();

                // Cleared at the start of each frame, so style nodes from the previous frame do
                // not carry over into this one.
                styleNodes = XmlQueryNodeSequence.CreateOrReuse(styleNodes);
                XmlQueryNodeSequence styleSequence = styleNodes;
                // The union merges two node lists in document order and drops duplicates. The left
                // side holds automatic styles found through the lookups. The right side is built
                // lazily from styles.xml, only when the iterator asks for it.
                UnionIterator union = new UnionIterator();
                union.Create(runtime);
                localStyles = XmlQueryNodeSequence.CreateOrReuse(localStyles);
                XmlQueryNodeSequence localSequence = localStyles;
                ParentIterator parents = new ParentIterator();
                // The parent axis yields at most one node. This loop therefore runs once when the
                // frame's parent passes the name filter and not at all otherwise.
                parents.Create(drawFrames.Current, runtime.GetNameFilter(8));
                while (parents.MoveNext()) {
                    parent = SyncToNavigator(parent, parents.Current);
                    // A parent without the attribute read below as styleName contributes no
                    // automatic styles.
                    if (!parent.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
                        continue;
                    }
                    string styleName = parent.Value;
                    // The same name is looked up in five lookup kinds. A name can match in more
                    // than one kind, and every match is appended to localStyles.
                    foreach (XPathNavigator style in LookupAutomaticStyle(runtime, drawFrames.Current, styleName)) {
                        localSequence.AddClone(style);
                        localSequence = localStyles;
                    }
                    foreach (XPathNavigator style in LookupAutomaticListStyle(runtime, drawFrames.Current, styleName)) {
                        localSequence.AddClone(style);
                        localSequence = localStyles;
                    }
                    foreach (XPathNavigator style in LookupAutomaticPageLayout(runtime, drawFrames.Current, styleName)) {
                        localSequence.AddClone(style);
                        localSequence = localStyles;
                    }
                    foreach (XPathNavigator style in LookupAutomaticDateStyle(runtime, drawFrames.Current, styleName)) {
                        localSequence.AddClone(style);
                        localSequence = localStyles;
                    }
                    foreach (XPathNavigator style in LookupAutomaticTimeStyle(runtime, drawFrames.Current, styleName)) {
                        localSequence.AddClone(style);
                        localSequence = localStyles;
                    }
                }

                // DocOrderDistinct sorts the collected lookup results into document order and
                // removes repeats, which the union merge needs from its left input.
                IList<XPathNavigator> leftNodes = runtime.DocOrderDistinct(localStyles);
                List<XPathNavigator> rightNodes = null;
                int leftIndex = 0;
                int rightIndex = 0;
                // Priming value for the first MoveNext: the first left node, or null when no
                // automatic style matched.
                XPathNavigator next = leftIndex < leftNodes.Count ? leftNodes[leftIndex++] : null;
                bool unionDone = false;
                while (!unionDone) {
                    // The loop answers each request from the union. The union can ask once for the
                    // right side to be built, then ask for further left or right nodes, and it
                    // reports a ready result node through the default case.
                    switch (union.MoveNext(next)) {
                    case SetIteratorResult.NoMoreNodes:
                        unionDone = true;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        // The right list is built only here, on the union's request. rightNodes
                        // stays null until then, which the NeedRightNode case guards against.
                        rightNodes = new List<XPathNavigator>();
                        // styles.xml is resolved against the stylesheet's base URI. When it yields
                        // no navigator, the right list stays empty and next becomes null below.
                        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl");
                        if (stylesDocument != null) {
                            ElementContentIterator roots = new ElementContentIterator();
                            // The three nested child walks go from the top-level elements, to
                            // their matching children, to those children's style children. This
                            // visits the style elements in document order, as the merge requires.
                            roots.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                            while (roots.MoveNext()) {
                                ElementContentIterator containers = new ElementContentIterator();
                                containers.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                                while (containers.MoveNext()) {
                                    ElementContentIterator styles = new ElementContentIterator();
                                    styles.Create(containers.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                                    while (styles.MoveNext()) {
                                        styleNameAttribute = SyncToNavigator(styleNameAttribute, styles.Current);
                                        // A style element without the name attribute is skipped.
                                        if (!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                                            continue;
                                        }
                                        // A styles.xml entry is kept when its name equals the
                                        // value of the same attribute on the frame's parent. The
                                        // break stops after the first match, so the entry is added
                                        // at most once.
                                        ParentIterator styleParents = new ParentIterator();
                                        styleParents.Create(drawFrames.Current, runtime.GetNameFilter(8));
                                        while (styleParents.MoveNext()) {
                                            parentStyle = SyncToNavigator(parentStyle, styleParents.Current);
                                            if (parentStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))
                                             && string.Equals(styleNameAttribute.Value, parentStyle.Value)) {
                                                // The clone is needed because styles.Current moves
                                                // on with the iterator. Storing it directly would
                                                // leave the list pointing at a later node.
                                                rightNodes.Add(styles.Current.Clone());
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Hands the first right node to the union, or null when styles.xml gave no
                        // match.
                        next = rightIndex < rightNodes.Count ? rightNodes[rightIndex++] : null;
                        break;
                    case SetIteratorResult.NeedLeftNode:
                        next = leftIndex < leftNodes.Count ? leftNodes[leftIndex++] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        // When the list is null or used up, null tells the union that the right
                        // side is exhausted.
                        next = rightNodes != null && rightIndex < rightNodes.Count ? rightNodes[rightIndex++] : null;
                        break;
                    default:
                        // A result node is ready and is appended to styleNodes. The union then
                        // asks for its next input through the NeedLeftNode or NeedRightNode cases,
                        // so no node is passed on the next call.
                        styleSequence.AddClone(union.Current);
                        styleSequence = styleNodes;
                        next = null;
                        break;
                    }
                }

                // frameParents holds the frame's parent, when it passes the name filter. It is
                // handed to WritePictureShapeStyle together with the merged styles.
                frameParents = XmlQueryNodeSequence.CreateOrReuse(frameParents);
                XmlQueryNodeSequence parentSequence = frameParents;
                ParentIterator frameParentIterator = new ParentIterator();
                frameParentIterator.Create(drawFrames.Current, runtime.GetNameFilter(8));
                while (frameParentIterator.MoveNext()) {
                    parentSequence.AddClone(frameParentIterator.Current);
                    parentSequence = frameParents;
                }
                // Runs while v:shape is still open and before any child element is started, so
                // whatever it writes belongs to v:shape.
                WritePictureShapeStyle(runtime, drawFrames.Current, styleNodes, frameParents);

                // Element v:imagedata
                // Start element construction
                output.WriteStartElement("v", "imagedata", "urn:schemas-microsoft-com:vml");
                // Start attribute construction
                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                // GenerateId returns a string unique to this frame node, and the same string every
                // time it is called for that node during the transformation.
                output.WriteStringUnchecked(runtime.GenerateId(drawFrames.Current));
                // End attribute construction
                output.WriteEndAttributeUnchecked();
                // Start attribute construction
                output.WriteStartAttributeUnchecked("o", "title", "urn:schemas-microsoft-com:office:office");
                // o:title is written empty for every shape.
                output.WriteStringUnchecked("");
                // End attribute construction
                output.WriteEndAttributeUnchecked();
                // Element v:imagedata
                output.WriteEndElement();
                // Runs after v:imagedata is closed and before v:shape is closed, so its output is
                // the last content of v:shape.
                WriteVmlWrap(runtime, drawFrames.Current, styleNodes);
                // Element v:shape
                output.WriteEndElement();
                // Element w:pict
                output.WriteEndElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // Element w:r
                output.WriteEndElement();
            }
            // Closing ForEach
        }
    }

    /// <summary>
    /// Uses the same bookmark and type gate as WritePictureRun. On success it writes one w:r
    /// holding a single w:drawing for current, however many qualifying children current has.
    /// </summary>
    private static void WriteDrawingRun(XmlQueryRuntime runtime, XPathNavigator current) {
        XmlQueryOutput output = runtime.Output;
        WriteFrameBookmark(runtime, current);
        // Begin construction of result tree fragment
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        XmlQueryRuntime frameRuntime = runtime;
        XmlQueryNodeSequence anchoredFrames;
        anchoredFrames = XmlQueryNodeSequence.CreateOrReuse(null);
        // ForEach
        XmlQueryNodeSequence frameSequence = anchoredFrames;
        ElementContentIterator frames = new ElementContentIterator();
        frames.Create(current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(37));
        XPathNavigator frame = null;
        while (frames.MoveNext()) {
            frame = SyncToNavigator(frame, frames.Current);
            // As in WritePictureRun, the sequence collects the matching attribute nodes, not their
            // elements.
            if (frame.MoveToAttribute(runtime.GetAtomizedName(41), runtime.GetAtomizedName(42))) {
                frameSequence.AddClone(frame);
                frameSequence = anchoredFrames;
            }
        }
        // Closing ForEach
        WriteImageTypeSupported(frameRuntime, anchoredFrames);
        // End of RTF construction
        XPathNavigator result = runtime.EndRtfConstruction(out output);
        // Only the exact text "true" lets the run be written. Otherwise output ends after the
        // bookmark.
        if (string.Equals(result.Value, "true")) {
            output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
            // WriteDrawing receives current itself, not any of the children examined by the gate.
            WriteDrawing(runtime, current);
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Writes w:drawing and chooses between wp:inline (through WriteInline) and the anchored form
    /// (through WriteAnchor).
    /// </summary>
    private static void WriteDrawing(XmlQueryRuntime runtime, XPathNavigator current) {
        // Every fragment started in this method is closed before w:drawing is, so the final
        // WriteEndElement goes to the writer that opened w:drawing.
        XmlQueryOutput output = runtime.Output;
        // Element w:drawing
        // Start element construction
        output.WriteStartElement("w", "drawing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Namespace declaration r
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // Namespace declaration wp
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        // Namespace declaration a
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Namespace declaration v
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        // Namespace declaration o
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        // Namespace declaration w10
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        // Begin construction of result tree fragment
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        // imageId, width and height are each built in their own fragment and kept as navigators.
        // Their text is read later by WriteInline or WriteAnchor and the methods those call.
        WritePictureShapeId(runtime, current);
        // End of RTF construction
        XPathNavigator imageId = runtime.EndRtfConstruction(out output);
        // Begin construction of result tree fragment
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        XmlQueryRuntime widthRuntime = runtime;
        XmlQueryNodeSequence widthContext;
        // The dimension template gets a one-item context sequence holding current, plus two text
        // fragments naming the dimension and the unit "emu". The height fragment below is built
        // the same way with "height".
        widthContext = XmlQueryNodeSequence.CreateOrReuse(null, current);
        WritePictureDimension(widthRuntime, widthContext, runtime.TextRtfConstruction("width", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), runtime.TextRtfConstruction("emu", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"));
        // End of RTF construction
        XPathNavigator width = runtime.EndRtfConstruction(out output);
        // Begin construction of result tree fragment
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
        XmlQueryRuntime heightRuntime = runtime;
        XmlQueryNodeSequence heightContext;
        heightContext = XmlQueryNodeSequence.CreateOrReuse(null, current);
        WritePictureDimension(heightRuntime, heightContext, runtime.TextRtfConstruction("height", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), runtime.TextRtfConstruction("emu", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"));
        // End of RTF construction
        XPathNavigator height = runtime.EndRtfConstruction(out output);

        // styleNodes is built as in WritePictureRun, except that the style name is read from
        // current itself rather than from its parent.
        XmlQueryNodeSequence styleNodes;
        styleNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        XmlQueryNodeSequence styleSequence = styleNodes;
        UnionIterator union = new UnionIterator();
        union.Create(runtime);
        XmlQueryNodeSequence localStyles;
        localStyles = XmlQueryNodeSequence.CreateOrReuse(null);
        XmlQueryNodeSequence localSequence = localStyles;
        XPathNavigator styleNameOwner = SyncToNavigator(null, current);
        // When current lacks this attribute, localStyles stays empty. The styles.xml side needs
        // the same attribute and adds nothing either, so styleNodes ends up empty.
        if (styleNameOwner.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
            string styleName = styleNameOwner.Value;
            foreach (XPathNavigator style in LookupAutomaticStyle(runtime, current, styleName)) {
                localSequence.AddClone(style);
                localSequence = localStyles;
            }
            foreach (XPathNavigator style in LookupAutomaticListStyle(runtime, current, styleName)) {
                localSequence.AddClone(style);
                localSequence = localStyles;
            }
            foreach (XPathNavigator style in LookupAutomaticPageLayout(runtime, current, styleName)) {
                localSequence.AddClone(style);
                localSequence = localStyles;
            }
            foreach (XPathNavigator style in LookupAutomaticDateStyle(runtime, current, styleName)) {
                localSequence.AddClone(style);
                localSequence = localStyles;
            }
            foreach (XPathNavigator style in LookupAutomaticTimeStyle(runtime, current, styleName)) {
                localSequence.AddClone(style);
                localSequence = localStyles;
            }
        }

        // Follows the same left/right request protocol as the merge in WritePictureRun.
        IList<XPathNavigator> leftNodes = runtime.DocOrderDistinct(localStyles);
        List<XPathNavigator> rightNodes = null;
        int leftIndex = 0;
        int rightIndex = 0;
        XPathNavigator next = leftIndex < leftNodes.Count ? leftNodes[leftIndex++] : null;
        bool unionDone = false;
        while (!unionDone) {
            switch (union.MoveNext(next)) {
            case SetIteratorResult.NoMoreNodes:
                unionDone = true;
                break;
            case SetIteratorResult.InitRightIterator:
                rightNodes = new List<XPathNavigator>();
                XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl");
                if (stylesDocument != null) {
                    XPathNavigator styleNameAttribute = null;
                    XPathNavigator frameStyleName = null;
                    ElementContentIterator roots = new ElementContentIterator();
                    roots.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                    while (roots.MoveNext()) {
                        ElementContentIterator containers = new ElementContentIterator();
                        containers.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                        while (containers.MoveNext()) {
                            ElementContentIterator styles = new ElementContentIterator();
                            styles.Create(containers.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                            while (styles.MoveNext()) {
                                styleNameAttribute = SyncToNavigator(styleNameAttribute, styles.Current);
                                if (!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                                    continue;
                                }
                                // A style in styles.xml is kept only when its name equals the
                                // current node's style name.
                                frameStyleName = SyncToNavigator(frameStyleName, current);
                                // A current node without the attribute rejects every styles.xml
                                // entry.
                                if (!frameStyleName.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))
                                 || !string.Equals(styleNameAttribute.Value, frameStyleName.Value)) {
                                    continue;
                                }
                                // There is no break here, but each style element is tested once,
                                // so it is still added at most once.
                                rightNodes.Add(styles.Current.Clone());
                            }
                        }
                    }
                }
                next = rightIndex < rightNodes.Count ? rightNodes[rightIndex++] : null;
                break;
            case SetIteratorResult.NeedLeftNode:
                next = leftIndex < leftNodes.Count ? leftNodes[leftIndex++] : null;
                break;
            case SetIteratorResult.NeedRightNode:
                next = rightNodes != null && rightIndex < rightNodes.Count ? rightNodes[rightIndex++] : null;
                break;
            default:
                styleSequence.AddClone(union.Current);
                styleSequence = styleNodes;
                next = null;
                break;
            }
        }

        // Placement is decided in order. A qualifying ancestor makes the drawing inline. Otherwise
        // an "as-char" attribute makes it inline. Otherwise an ancestor marked "endnote" makes it
        // inline. Otherwise the wrap style decides.
        bool isInline;
        AncestorDocOrderIterator ancestors = new AncestorDocOrderIterator();
        // false excludes current itself, so only real ancestors count. A single match is enough
        // for inline placement.
        ancestors.Create(current, runtime.GetNameFilter(54), false);
        if (ancestors.MoveNext()) {
            isInline = true;
        }
        else {
            XPathNavigator anchorType = SyncToNavigator(null, current);
            // An attribute value of exactly "as-char" also means inline placement.
            if (anchorType.MoveToAttribute(runtime.GetAtomizedName(148), runtime.GetAtomizedName(21))
             && string.Equals(anchorType.Value, "as-char")) {
                isInline = true;
            }
            else {
                isInline = false;
                AncestorDocOrderIterator noteAncestors = new AncestorDocOrderIterator();
                // The walk visits ancestors that pass the name filter. The first one whose
                // attribute equals "endnote" makes the drawing inline and ends the walk.
                noteAncestors.Create(current, runtime.GetNameFilter(12), false);
                XPathNavigator noteClass = null;
                while (noteAncestors.MoveNext()) {
                    noteClass = SyncToNavigator(noteClass, noteAncestors.Current);
                    if (noteClass.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21))
                     && string.Equals(noteClass.Value, "endnote")) {
                        isInline = true;
                        break;
                    }
                }
                // The drawing is still anchored at this point. The outer fragment collects the
                // number of wrapped paragraphs, but only when wrap is parallel.
                if (!isInline) {
                    // Begin construction of result tree fragment
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
                    // The inner fragment receives the style:wrap value from styleNodes. Closing it
                    // in the if condition returns output to the outer fragment, so the second
                    // WriteStyleProperty writes there.
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl", out output);
                    WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:wrap", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), styleNodes);
                    if (string.Equals(runtime.EndRtfConstruction(out output).Value, "parallel")) {
                        WriteStyleProperty(runtime, runtime.TextRtfConstruction("style:number-wrapped-paragraphs", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-pictures.xsl"), styleNodes);
                    }
                    // End of RTF construction
                    isInline = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) == 1d;
                }
            }
        }
        // Both paths get the same width, height, imageId and styleNodes. w:drawing is closed after
        // either one returns.
        if (isInline) {
            WriteInline(runtime, current, width, height, imageId, styleNodes);
        }
        else {
            WriteAnchor(runtime, current, width, height, imageId, styleNodes);
        }
        // Element w:drawing
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes wp:inline with the picture's extent and a zero effect extent, then leaves the
    /// remaining content to WritePictureDocPrAndGraphic.
    /// </summary>
    private static void WriteInline(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator width, XPathNavigator height, XPathNavigator imageId, IList<XPathNavigator> imageStyle) {
        XmlQueryOutput output = runtime.Output;
        // Element wp:inline
        output.WriteStartElement("wp", "inline", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        // These namespaces are declared on wp:inline so that child markup written by WritePictureDocPrAndGraphic can use
        // the prefixes.
        output.WriteNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.StartElementContentUnchecked();
        // Element wp:extent
        output.WriteStartElementUnchecked("wp", "extent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteStartAttributeUnchecked("cx");
        // width and height are the text of the fragments built with the "emu" unit in
        // WriteDrawing. They are written unchanged as cx and cy.
        output.WriteStringUnchecked(width.Value);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked(height.Value);
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("wp", "extent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        // Element wp:effectExtent
        output.WriteStartElementUnchecked("wp", "effectExtent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        // All four effect extents are fixed at zero.
        output.WriteStartAttributeUnchecked("l");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("t");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("r");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("b");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("wp", "effectExtent", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        // Called while wp:inline is open and after the two size elements, so its output follows
        // them inside wp:inline.
        WritePictureDocPrAndGraphic(runtime, current, imageId, width, height, imageStyle);
        // Element wp:inline
        output.WriteEndElement();
    }
}
