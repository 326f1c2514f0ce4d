/*
 * Writes WordprocessingML runs that wrap a text box in w:pict, and first works out the style nodes
 * that drive the shape output. Both methods read style names from one attribute:
 * WriteRectangleTextBox reads it from the context node, and WriteTextBoxRun reads it from the
 * context's filtered parent. Each name is looked up through five keyed automatic-style lookups.
 * Those hits are merged by a UnionIterator with matching entries from the external styles.xml data
 * source, giving one set in document order with no duplicates. That set goes to WriteTextBoxShape,
 * or to WriteTextBoxShapeAttributes and WriteVmlTextboxElement, which write inside elements these
 * methods open and later close.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Xml.Schema;
using System.CodeDom.Compiler;

public static partial class WordprocessingConverter2Oox {
    
    /// <summary>
    /// Writes one w:r holding a w:pict for the context's text box. The shape itself comes from
    /// WriteTextBoxShape; this method builds that call's style set and balances the two elements it
    /// opens around it.
    /// </summary>
    private static void WriteRectangleTextBox(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        // Holds at most one node, the context's style-name attribute. Its value drives both the
        // keyed lookups and the match against styles.xml items.
        XmlQueryNodeSequence styleNames = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator attribute = SyncToNavigator(null, context);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
            // AddClone keeps a copy, so later moves of the attribute navigator do not change what
            // the sequence holds.
            styleNames.AddClone(attribute);
        }
        // The prefixes are declared once on the run so that markup written inside it, including by
        // WriteTextBoxShape, can use them.
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteStartElement("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Receives the union's output: the left input is the keyed lookup hits and the right input
        // is the matching styles.xml items.
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null);
        // UnionIterator is a struct driven by request: the loop below answers each state it
        // returns with a node, or with null to mark that input finished.
        UnionIterator union = default(UnionIterator);
        union.Create(runtime);
        XmlQueryNodeSequence keyedNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        // With no name attribute on the context, no keys are looked up and no entry can match, so
        // styles ends up empty. The styles part is still walked and WriteTextBoxShape is still called.
        for (int nameIndex = 0; nameIndex < styleNames.Count; nameIndex++) {
            string name = styleNames[nameIndex].Value;
            foreach (XPathNavigator node in LookupAutomaticStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticListStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticPageLayout(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticDateStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticTimeStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
        }
        // The union expects each input in document order, so the raw hits are sorted here and
        // duplicates are dropped. Duplicates can arise when several lookups or names find the same
        // node.
        IList<XPathNavigator> leftNodes = runtime.DocOrderDistinct(keyedNodes);
        // Starts at -1 because each NeedLeftNode request increments before reading.
        int leftIndex = -1;
        // Three nested iterators walk the children of the styles root, then their children, then
        // those children's children. The level variable marks which one is active: -1 means the
        // right input is done, 0 is root, 1 is group, 2 is item.
        ElementContentIterator rootIterator = default(ElementContentIterator);
        ElementContentIterator groupIterator = default(ElementContentIterator);
        ElementContentIterator itemIterator = default(ElementContentIterator);
        XPathNavigator itemName = null;
        int level = -1;
        SetIteratorResult state = SetIteratorResult.NeedLeftNode;
        while (state != SetIteratorResult.NoMoreNodes) {
            XPathNavigator next = null;
            if (state == SetIteratorResult.NeedLeftNode) {
                leftIndex++;
                // Past the end, next stays null, and passing null tells the union the left input
                // is exhausted.
                if (leftIndex < leftNodes.Count) {
                    next = leftNodes[leftIndex];
                }
            }
            else if (state == SetIteratorResult.InitRightIterator || state == SetIteratorResult.NeedRightNode) {
                if (state == SetIteratorResult.InitRightIterator) {
                    // The styles document is fetched only when the union first asks for right
                    // nodes. If no document comes back, level stays -1, the walk below is skipped,
                    // and the right input is reported empty at once.
                    XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl");
                    level = -1;
                    if (stylesDocument != null) {
                        rootIterator.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                        level = 0;
                    }
                }
                // Each pass moves one level down, moves back up, or tests one item, and stops once
                // an item matches or the walk ends. When an item iterator runs out, level returns
                // to 1 for the next group; when groups run out, it returns to 0 for the next root
                // child.
                while (level >= 0 && next == null) {
                    if (level == 0) {
                        if (rootIterator.MoveNext()) {
                            groupIterator.Create(rootIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            level = 1;
                        }
                        else {
                            level = -1;
                        }
                    }
                    else if (level == 1) {
                        if (groupIterator.MoveNext()) {
                            itemIterator.Create(groupIterator.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                            level = 2;
                        }
                        else {
                            level = 0;
                        }
                    }
                    else if (itemIterator.MoveNext()) {
                        // The same navigator is reused and MoveToAttribute moves it off the
                        // element, so it is resynced to every item before the attribute test.
                        itemName = SyncToNavigator(itemName, itemIterator.Current);
                        if (itemName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                            // The scan stops at the first equal name. With names ["P1", "P1"] and
                            // an item named "P1", next is set at matchIndex 0 and the item is
                            // yielded once.
                            for (int matchIndex = 0; matchIndex < styleNames.Count && next == null; matchIndex++) {
                                if (string.Equals(itemName.Value, styleNames[matchIndex].Value)) {
                                    // The item element itself is yielded, not its name attribute.
                                    next = itemIterator.Current;
                                }
                            }
                        }
                    }
                    else {
                        // Item children are exhausted, so the group iterator resumes.
                        level = 1;
                    }
                }
            }
            else {
                // Any other state means the union has a merged node ready, and it is copied into
                // styles.
                styles.AddClone(union.Current);
            }
            // Hands over the answer, possibly null, and gets the union's next request; the loop
            // ends on NoMoreNodes.
            state = union.MoveNext(next);
        }
        // The context is passed both as the context and as the last argument.
        WriteTextBoxShape(runtime, context, styles, context);
        // Closes w:pict and then w:r, the two elements opened above.
        output.WriteEndElement();
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes a w:r with run properties and a VML text box. That means w:rPr with an optional
    /// w:rStyle, then w:pict holding a text-box shapetype and a v:shape that refers to it. Here the
    /// style names come from the context's parent, taken only if that parent passes the name
    /// filter, and not from the context itself.
    /// </summary>
    private static void WriteTextBoxRun(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteStartElement("w", "rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // From here until EndRtfConstruction, output points to a temporary fragment, so whatever
        // WriteStyleId writes becomes the run style name rather than markup inside w:rPr. The outer writer
        // comes back from the end call.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl", out output);
        // Collects the parent's style-name attribute for WriteStyleId. With no matching parent or
        // no attribute, the sequence stays empty.
        XmlQueryNodeSequence parentStyleNames = XmlQueryNodeSequence.CreateOrReuse(null);
        ParentIterator parentIterator = default(ParentIterator);
        // A ParentIterator yields at most one node, the parent, and only if it passes the filter.
        parentIterator.Create(context, runtime.GetNameFilter(8));
        XPathNavigator parentAttribute = null;
        while (parentIterator.MoveNext()) {
            parentAttribute = SyncToNavigator(parentAttribute, parentIterator.Current);
            if (parentAttribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
                parentStyleNames.AddClone(parentAttribute);
            }
        }
        WriteStyleId(runtime, context, parentStyleNames);
        XPathNavigator runStyle = runtime.EndRtfConstruction(out output);
        // An empty style name writes no w:rStyle, and w:rPr is then closed with no children.
        if (!string.Equals(runStyle.Value, "")) {
            // The unchecked writer calls do no state checks, so the w:rPr start tag has to be
            // ended here explicitly before a child can follow.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("w", "rStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(runStyle.Value);
            output.WriteEndAttributeUnchecked();
            // Ends the rStyle start tag after its attribute, so the end call below closes it as an
            // empty element.
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("w", "rStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }
        // Closes w:rPr in both branches.
        output.WriteEndElement();
        output.WriteStartElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        // This id has to stay equal to the v:shape type reference below minus its leading "#", or
        // the shape no longer refers to this shapetype.
        output.WriteStartElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_t202");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("coordsize");
        output.WriteStringUnchecked("21600,21600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("path");
        // The path coordinates stay within the 21600 by 21600 space set by coordsize.
        output.WriteStringUnchecked("m,l,21600r21600,l21600,xe");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("v", "stroke", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("joinstyle");
        output.WriteStringUnchecked("miter");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("v", "stroke", "urn:schemas-microsoft-com:vml");
        output.WriteStartElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("gradientshapeok");
        output.WriteStringUnchecked("t");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("o", "connecttype", "urn:schemas-microsoft-com:office:office");
        output.WriteStringUnchecked("rect");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
        output.WriteEndElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
        // v:shape stays open while WriteTextBoxShapeAttributes and WriteVmlTextboxElement write into it, in that order, and is closed only
        // after both return.
        output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_s1026");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("type");
        // A "#" reference to the shapetype id written above.
        output.WriteStringUnchecked("#_x0000_t202");
        output.WriteEndAttributeUnchecked();
        // Gathered again from the same parent because parentStyleNames was used only for the run
        // style.
        XmlQueryNodeSequence styleNames = XmlQueryNodeSequence.CreateOrReuse(null);
        ParentIterator styleParentIterator = default(ParentIterator);
        styleParentIterator.Create(context, runtime.GetNameFilter(8));
        XPathNavigator styleAttribute = null;
        while (styleParentIterator.MoveNext()) {
            styleAttribute = SyncToNavigator(styleAttribute, styleParentIterator.Current);
            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
                styleNames.AddClone(styleAttribute);
            }
        }
        // The style set is built exactly as in WriteRectangleTextBox, only from the parent's
        // names.
        XmlQueryNodeSequence styles = XmlQueryNodeSequence.CreateOrReuse(null);
        UnionIterator union = default(UnionIterator);
        union.Create(runtime);
        XmlQueryNodeSequence keyedNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        for (int nameIndex = 0; nameIndex < styleNames.Count; nameIndex++) {
            string name = styleNames[nameIndex].Value;
            foreach (XPathNavigator node in LookupAutomaticStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticListStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticPageLayout(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticDateStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupAutomaticTimeStyle(runtime, context, name)) {
                keyedNodes.AddClone(node);
            }
        }
        // The left input is sorted into document order with duplicates removed, as the union
        // requires.
        IList<XPathNavigator> leftNodes = runtime.DocOrderDistinct(keyedNodes);
        int leftIndex = -1;
        ElementContentIterator rootIterator = default(ElementContentIterator);
        ElementContentIterator groupIterator = default(ElementContentIterator);
        ElementContentIterator itemIterator = default(ElementContentIterator);
        XPathNavigator itemName = null;
        int level = -1;
        SetIteratorResult state = SetIteratorResult.NeedLeftNode;
        while (state != SetIteratorResult.NoMoreNodes) {
            XPathNavigator next = null;
            if (state == SetIteratorResult.NeedLeftNode) {
                leftIndex++;
                if (leftIndex < leftNodes.Count) {
                    next = leftNodes[leftIndex];
                }
            }
            else if (state == SetIteratorResult.InitRightIterator || state == SetIteratorResult.NeedRightNode) {
                if (state == SetIteratorResult.InitRightIterator) {
                    // This is a lazy fetch; with no document, level stays -1 and the right input
                    // is reported empty.
                    XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl");
                    level = -1;
                    if (stylesDocument != null) {
                        rootIterator.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                        level = 0;
                    }
                }
                // Walks root, group and item levels one step per pass until an item whose name
                // equals a collected style name is found or the walk ends.
                while (level >= 0 && next == null) {
                    if (level == 0) {
                        if (rootIterator.MoveNext()) {
                            groupIterator.Create(rootIterator.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                            level = 1;
                        }
                        else {
                            level = -1;
                        }
                    }
                    else if (level == 1) {
                        if (groupIterator.MoveNext()) {
                            itemIterator.Create(groupIterator.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                            level = 2;
                        }
                        else {
                            level = 0;
                        }
                    }
                    else if (itemIterator.MoveNext()) {
                        itemName = SyncToNavigator(itemName, itemIterator.Current);
                        if (itemName.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                            // The first equal name ends the scan, so each item is yielded at most
                            // once.
                            for (int matchIndex = 0; matchIndex < styleNames.Count && next == null; matchIndex++) {
                                if (string.Equals(itemName.Value, styleNames[matchIndex].Value)) {
                                    next = itemIterator.Current;
                                }
                            }
                        }
                    }
                    else {
                        level = 1;
                    }
                }
            }
            else {
                // The union has a merged node ready and it is appended to styles.
                styles.AddClone(union.Current);
            }
            // Null here tells the union the current input is finished.
            state = union.MoveNext(next);
        }
        // Two separate sequences holding the same parent node are built, one for WriteTextBoxShapeAttributes and one for
        // WriteVmlTextboxElement.
        XmlQueryNodeSequence parents = XmlQueryNodeSequence.CreateOrReuse(null);
        ParentIterator firstParentIterator = default(ParentIterator);
        firstParentIterator.Create(context, runtime.GetNameFilter(8));
        while (firstParentIterator.MoveNext()) {
            parents.AddClone(firstParentIterator.Current);
        }
        // This call receives the merged styles and the parent sequence while v:shape is still
        // open.
        WriteTextBoxShapeAttributes(runtime, context, styles, parents);
        XmlQueryNodeSequence otherParents = XmlQueryNodeSequence.CreateOrReuse(null);
        ParentIterator secondParentIterator = default(ParentIterator);
        secondParentIterator.Create(context, runtime.GetNameFilter(8));
        while (secondParentIterator.MoveNext()) {
            otherParents.AddClone(secondParentIterator.Current);
        }
        WriteVmlTextboxElement(runtime, context, styles, otherParents);
        // Closes v:shape, then w:pict, then the outer w:r, which leaves the writer balanced at the
        // level it started.
        output.WriteEndElement();
        output.WriteEndElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }
}
