/*
 * Finds the animation target shapes on a slide and passes each one, with its position among the
 * slide's shapes, to WriteTargetShapePosition along with spId. Positions are counted over every
 * element named in slideShapeNames, including shapes nested inside draw:g groups, but only some of
 * those shapes are passed on. Those are eligible frames, custom shapes for which
 * WriteCustomShapeGeometryType produces text, groups, rectangles, ellipses and lines. All of this
 * is written into a result fragment, and the fragment's string value is then copied to the
 * caller's output.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Matching is by substring through XsltFunctions.Contains, so an entry matches anywhere in the
    /// link. For example, "Pictures/a.png" matches ".png".
    /// </summary>
    private static readonly string[] animatedImageExtensions = new string[] {
        ".png", ".emf", ".wmf", ".jfif", ".jpe", ".bmp", ".dib", ".rle", ".bmz", ".gfa", ".emz", ".wmz", ".pcz",
        ".tif", ".tiff", ".cdr", ".cgm", ".eps", ".pct", ".pict", ".wpg", ".jpeg", ".gif", ".png", ".jpg"
    };

    /// <summary>The shapes that the slide writes, each with the next shape id.</summary>
    private static readonly string[] slideShapeNames = new string[] {
        "draw:frame", "draw:rect", "draw:ellipse", "draw:circle", "draw:custom-shape", "draw:line", "draw:connector", "draw:g"
    };

    /// <summary>
    /// Walks the children of the fifth ancestor of the context node and calls WriteTargetShapePosition for each child
    /// that qualifies as an animation target. All output is gathered into one fragment and written
    /// to the caller's output as plain text.
    /// </summary>
    private static void WriteAnimationTargetShapeId(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator spId) {
        XPathNavigator ancestor = default(XPathNavigator);
        ContentIterator siblings = default(ContentIterator);
        ElementContentIterator children = default(ElementContentIterator);
        DescendantIterator descendants = default(DescendantIterator);
        XPathNavigator attribute = default(XPathNavigator);
        XmlQueryItemSequence effectArgument = default(XmlQueryItemSequence);
        XmlQueryOutput output = runtime.Output;
        // StartRtfConstruction replaces output through its out parameter, so the caller's writer
        // is kept here for the final write. Without it, the fragment's text would have nowhere to
        // go.
        XmlQueryOutput parentOutput = output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnim" +
            "ation.xsl", out output);
        ancestor = SyncToNavigator(ancestor, context);
        // If the context node has fewer than five ancestors, this test fails and no shape is
        // visited. The fragment then stays empty and an empty string is written.
        if (ancestor.MoveToParent()
                    && ancestor.MoveToParent()
                    && ancestor.MoveToParent()
                    && ancestor.MoveToParent()
                    && ancestor.MoveToParent()) {
            // The count starts at zero for each call, so the first shape-named child gets position
            // 1.
            int position = 0;
            siblings.Create(ancestor);
            while (siblings.MoveNext()) {
                string prefix = siblings.Current.Prefix;
                string localName = siblings.Current.LocalName;
                // Names are built from the prefix as it appears in the document. Only nodes
                // written with the literal "draw" prefix match the names below.
                string name = (prefix.Length != 0) ? string.Concat(prefix, ":", localName) : localName;
                // The counter rises for every shape before the name filter, as the shape ids of the
                // slide do, so a circle or connector still takes a position. For example, children
                // (text, draw:connector, draw:rect) give the rect position 2.
                if (Array.IndexOf(slideShapeNames, name) >= 0) {
                    position = position + 1;
                }
                // Only these six names can lead to a write. Any other child, even one that has
                // raised the position, is skipped here.
                if (!(string.Equals(name, "draw:rect")
                            || string.Equals(name, "draw:ellipse")
                            || string.Equals(name, "draw:custom-shape")
                            || string.Equals(name, "draw:g")
                            || string.Equals(name, "draw:frame")
                            || string.Equals(name, "draw:line"))) {
                    continue;
                }
                if (string.Equals(name, "draw:frame")) {
                    // A frame without a child matching this name pair is judged by its attributes.
                    // A frame with such a child is judged by that child's link.
                    children.Create(siblings.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
                    if (!children.MoveNext()) {
                        attribute = SyncToNavigator(attribute, siblings.Current);
                        bool hasClass = attribute.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26));
                        // A class attribute that contains "title", "subtitle" or "outline" makes
                        // the frame a target. This also covers values that merely contain one of
                        // those words.
                        if (hasClass
                                    && (XsltFunctions.Contains(attribute.Value, "title")
                                    || XsltFunctions.Contains(attribute.Value, "subtitle")
                                    || XsltFunctions.Contains(attribute.Value, "outline"))) {
                            // The position is passed both as a double and as an atomic-value
                            // sequence. CreateOrReuse recycles the same sequence object on each
                            // call.
                            effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                            WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                        }
                        else {
                            children.Create(siblings.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
                            // Reached only when the class test failed. Here the frame is a target
                            // only if it has no class attribute at all and does have a child
                            // matching the second name pair.
                            if (children.MoveNext() && !hasClass) {
                                effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                                WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                            }
                        }
                    }
                    else {
                        string href = "";
                        children.Create(siblings.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
                        // Takes the link value from the first child that carries the attribute. If
                        // no child has it, href stays empty and no extension matches.
                        while (children.MoveNext()) {
                            attribute = SyncToNavigator(attribute, children.Current);
                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
                                href = attribute.Value;
                                break;
                            }
                        }
                        bool knownImage = false;
                        foreach (string extension in animatedImageExtensions) {
                            if (XsltFunctions.Contains(href, extension)) {
                                knownImage = true;
                                break;
                            }
                        }
                        if (knownImage) {
                            bool relativeLink = false;
                            // This second pass looks at every matching child, not only the one
                            // whose link was read. If any of their links contains "../", the frame
                            // is not written.
                            children.Create(siblings.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
                            while (children.MoveNext()) {
                                attribute = SyncToNavigator(attribute, children.Current);
                                if (attribute.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))
                                            && XsltFunctions.Contains(attribute.Value, "../")) {
                                    relativeLink = true;
                                    break;
                                }
                            }
                            if (!relativeLink) {
                                effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                                WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                            }
                        }
                    }
                }
                else {
                    if (string.Equals(name, "draw:custom-shape")) {
                        // WriteCustomShapeGeometryType writes into its own nested fragment, so its text decides eligibility
                        // without reaching the outer fragment. Ending that fragment restores
                        // output to the outer writer.
                        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnim" +
                            "ation.xsl", out output);
                        WriteCustomShapeGeometryType(runtime, siblings.Current);
                        // An empty geometry string means the custom shape is skipped, though it
                        // still holds its position.
                        if (!string.Equals(runtime.EndRtfConstruction(out output).Value, "")) {
                            effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                            WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                        }
                    }
                    else {
                        if (string.Equals(name, "draw:g")) {
                            effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                            // The group is written before its descendants are counted. So the
                            // group itself takes the current position.
                            WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                            // The shapes inside the group take the positions after it.
                            descendants.Create(siblings.Current, runtime.GetTypeFilter(XPathNodeType.Element), false);
                            while (descendants.MoveNext()) {
                                if (Array.IndexOf(slideShapeNames, GetQualifiedName(descendants.Current)) >= 0) {
                                    position = position + 1;
                                }
                            }
                        }
                        else {
                            // A draw:connector never gets this far, because the name filter above
                            // lets only six names through and connector is not one of them.
                            if (string.Equals(name, "draw:rect")
                                        || string.Equals(name, "draw:ellipse")
                                        || string.Equals(name, "draw:line")
                                        || string.Equals(name, "draw:connector")) {
                                effectArgument = XmlQueryItemSequence.CreateOrReuse(effectArgument, XmlILStorageConverter.DoubleToAtomicValue(position, 2, runtime));
                                WriteTargetShapePosition(runtime, siblings.Current, XsltConvert.ToDouble(position), spId, effectArgument);
                            }
                        }
                    }
                }
            }
        }
        // Closing the outer fragment returns output to the caller's writer. The collected text is
        // then written unchecked, so it is not escaped again.
        parentOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
    }
}
