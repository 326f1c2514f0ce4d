#pragma warning disable 1591

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes one "1" for each matching candidate shape under the group context y, only when called
    /// with isCalledFromGroup equal to "GROUP". The flags are plain text digits with no separator,
    /// so callers get a string such as "11" or "" rather than a count. Any other isCalledFromGroup
    /// value writes nothing and does not reach the frame or connector helpers.
    /// </summary>
    private static void WriteGroupShapeDuplicateSoundFlags(XmlQueryRuntime x, XPathNavigator y, string isCalledFromGroup, string ShapeType, IList<XPathNavigator> Page, string ShapePosition, IList<XPathNavigator> FilePath) {
        ElementContentIterator where_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_4 = default(ElementContentIterator);
        XPathNavigator attrNav1 = null;
        ElementContentIterator where_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_5 = default(ElementContentIterator);
        ElementContentIterator collection_iter_6 = default(ElementContentIterator);
        ElementContentIterator collection_iter_7 = default(ElementContentIterator);
        ElementContentIterator collection_iter_8 = default(ElementContentIterator);
        XPathNavigator attrNav2 = null;
        ElementContentIterator where_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_9 = default(ElementContentIterator);
        ElementContentIterator collection_iter_10 = default(ElementContentIterator);
        ElementContentIterator collection_iter_11 = default(ElementContentIterator);
        ElementContentIterator collection_iter_12 = default(ElementContentIterator);
        XPathNavigator attrNav3 = null;
        ElementContentIterator where_iter_4 = default(ElementContentIterator);
        ElementContentIterator collection_iter_13 = default(ElementContentIterator);
        ElementContentIterator collection_iter_14 = default(ElementContentIterator);
        ElementContentIterator collection_iter_15 = default(ElementContentIterator);
        ElementContentIterator collection_iter_16 = default(ElementContentIterator);
        XPathNavigator attrNav4 = null;
        XmlQueryOutput w = x.Output;
        // Ordinal, case-sensitive comparison: "group" or a null value skips the whole method,
        // including the chained frame and connector checks at the end.
        if (string.Equals(isCalledFromGroup, "GROUP")) {
            if (string.Equals(ShapeType, "CUSTOM")) {
                // Counts every candidate under every outer element in document order, so positions
                // run on across outer elements instead of restarting at 1 for each.
                int shapeCount = 0;
                where_iter_1.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
                while (where_iter_1.MoveNext()) {
                    collection_iter_1.Create(where_iter_1.Current, x.GetAtomizedName(31), x.GetAtomizedName(9));
                    while (collection_iter_1.MoveNext()) {
                        shapeCount = (shapeCount + 1);
                        // Numeric comparison through XPath number conversion. Only shapes before
                        // ShapePosition are checked: with ShapePosition "3", shapes 1 and 2 are
                        // candidates and at most "11" is written. An empty or non-numeric
                        // ShapePosition becomes NaN, the comparison is false, and nothing is
                        // written here.
                        if (XsltConvert.ToDouble(shapeCount) < XsltConvert.ToDouble(ShapePosition)) {
                            // Reset for each candidate so that a hit on one shape does not carry
                            // over to the next one.
                            bool matched = false;
                            collection_iter_2.Create(collection_iter_1.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                            // The !matched guard on every nested loop stops the search at the
                            // first matching attribute, so one shape adds at most one "1" however
                            // many descendants match.
                            while (!matched && collection_iter_2.MoveNext()) {
                                collection_iter_3.Create(collection_iter_2.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                                while (!matched && collection_iter_3.MoveNext()) {
                                    collection_iter_4.Create(collection_iter_3.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                                    while (!matched && collection_iter_4.MoveNext()) {
                                        // Re-synced on every step because MoveToAttribute below
                                        // leaves the reused navigator on an attribute. Without it
                                        // the next lookup would start from the wrong node.
                                        attrNav1 = SyncToNavigator(attrNav1, collection_iter_4.Current);
                                        // Elements without this attribute are skipped and never
                                        // count as a match.
                                        if (attrNav1.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                            string attrValue = attrNav1.Value;
                                            // The index is always 0 here, so only the first
                                            // FilePath item is compared. Later items never take
                                            // part.
                                            int pathIndex = -1;
                                            pathIndex = (pathIndex + 1);
                                            // With an empty FilePath the search text is "". XPath
                                            // contains() is true for an empty search string, so
                                            // every element that has the attribute matches.
                                            if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                                matched = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // The "1" is written only after the search loops finish, so it follows
                            // the order of the candidate shapes and not the order of the inner
                            // hits.
                            if (matched) {
                                w.WriteStringUnchecked("1");
                            }
                        }
                    }
                }
            }
            // Exact string match, so "1.0" or " 1" does not write the "0" even though they compare
            // equal to 1 numerically above. With ShapePosition "1" the loop above writes nothing
            // (1 < 1 is false), so the output is just "0".
            if (string.Equals(ShapeType, "CUSTOM") && string.Equals(ShapePosition, "1")) {
                w.WriteStringUnchecked("0");
            }
            // Unlike CUSTOM there is no ShapePosition filter: every matching candidate writes "1",
            // whatever its position.
            if (string.Equals(ShapeType, "RECT")) {
                where_iter_2.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
                while (where_iter_2.MoveNext()) {
                    collection_iter_5.Create(where_iter_2.Current, x.GetAtomizedName(31), x.GetAtomizedName(9));
                    while (collection_iter_5.MoveNext()) {
                        bool matched = false;
                        collection_iter_6.Create(collection_iter_5.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                        while (!matched && collection_iter_6.MoveNext()) {
                            collection_iter_7.Create(collection_iter_6.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                            while (!matched && collection_iter_7.MoveNext()) {
                                collection_iter_8.Create(collection_iter_7.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                                while (!matched && collection_iter_8.MoveNext()) {
                                    attrNav2 = SyncToNavigator(attrNav2, collection_iter_8.Current);
                                    if (attrNav2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                        string attrValue = attrNav2.Value;
                                        int pathIndex = -1;
                                        pathIndex = (pathIndex + 1);
                                        if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                            matched = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (matched) {
                            w.WriteStringUnchecked("1");
                        }
                    }
                }
            }
            // LINE makes two passes over different child element names. All hits from the first
            // pass are written before any hit from the second pass.
            if (string.Equals(ShapeType, "LINE")) {
                where_iter_3.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
                while (where_iter_3.MoveNext()) {
                    collection_iter_9.Create(where_iter_3.Current, x.GetAtomizedName(31), x.GetAtomizedName(9));
                    while (collection_iter_9.MoveNext()) {
                        bool matched = false;
                        collection_iter_10.Create(collection_iter_9.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                        while (!matched && collection_iter_10.MoveNext()) {
                            collection_iter_11.Create(collection_iter_10.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                            while (!matched && collection_iter_11.MoveNext()) {
                                collection_iter_12.Create(collection_iter_11.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                                while (!matched && collection_iter_12.MoveNext()) {
                                    attrNav3 = SyncToNavigator(attrNav3, collection_iter_12.Current);
                                    if (attrNav3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                        string attrValue = attrNav3.Value;
                                        int pathIndex = -1;
                                        pathIndex = (pathIndex + 1);
                                        if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                            matched = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (matched) {
                            w.WriteStringUnchecked("1");
                        }
                    }
                }
                // Second pass over the other candidate element name. The loop nesting and matching
                // rule are the same as in the first pass.
                where_iter_4.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
                while (where_iter_4.MoveNext()) {
                    collection_iter_13.Create(where_iter_4.Current, x.GetAtomizedName(216), x.GetAtomizedName(9));
                    while (collection_iter_13.MoveNext()) {
                        bool matched = false;
                        collection_iter_14.Create(collection_iter_13.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                        while (!matched && collection_iter_14.MoveNext()) {
                            collection_iter_15.Create(collection_iter_14.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                            while (!matched && collection_iter_15.MoveNext()) {
                                collection_iter_16.Create(collection_iter_15.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                                while (!matched && collection_iter_16.MoveNext()) {
                                    attrNav4 = SyncToNavigator(attrNav4, collection_iter_16.Current);
                                    if (attrNav4.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                        string attrValue = attrNav4.Value;
                                        int pathIndex = -1;
                                        pathIndex = (pathIndex + 1);
                                        if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                            matched = true;
                                        }
                                    }
                                }
                            }
                        }
                        if (matched) {
                            w.WriteStringUnchecked("1");
                        }
                    }
                }
            }
            // Reached for every ShapeType in the GROUP branch. The callee only writes for FRAME or
            // CONNECTOR, so only one family of flags is written per call.
            WriteGroupFrameOrConnectorSoundFlags(x, y, FilePath, ShapePosition, Page, ShapeType, isCalledFromGroup);
            return;
        }
    }
    
    /// <summary>
    /// Forwards to the group frame check. The parameters come in a different order from the
    /// Write...DuplicateSoundFlags methods, so arguments must be mapped by name when forwarding.
    /// </summary>
    private static void WriteGroupFrameOrConnectorSoundFlags(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> FilePath, string ShapePosition, IList<XPathNavigator> Page, string ShapeType, string isCalledFromGroup) {
        XmlQueryOutput w = x.Output;
        // Reorders the arguments back into the isCalledFromGroup-first signature of the frame
        // method.
        WriteGroupFrameDuplicateSoundFlags(x, y, isCalledFromGroup, ShapeType, Page, ShapePosition, FilePath);
    }
    
    /// <summary>
    /// Writes "1" for each matching FRAME candidate under the group context, then always hands on
    /// to the connector check. Unlike the group shape method, it does not test isCalledFromGroup
    /// itself.
    /// </summary>
    private static void WriteGroupFrameDuplicateSoundFlags(XmlQueryRuntime x, XPathNavigator y, string isCalledFromGroup, string ShapeType, IList<XPathNavigator> Page, string ShapePosition, IList<XPathNavigator> FilePath) {
        ElementContentIterator where_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_4 = default(ElementContentIterator);
        XPathNavigator attrNav1 = null;
        ElementContentIterator where_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_5 = default(ElementContentIterator);
        ElementContentIterator collection_iter_6 = default(ElementContentIterator);
        ElementContentIterator collection_iter_7 = default(ElementContentIterator);
        ElementContentIterator collection_iter_8 = default(ElementContentIterator);
        XPathNavigator attrNav2 = null;
        ElementContentIterator where_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_9 = default(ElementContentIterator);
        ElementContentIterator collection_iter_10 = default(ElementContentIterator);
        ElementContentIterator collection_iter_11 = default(ElementContentIterator);
        ElementContentIterator collection_iter_12 = default(ElementContentIterator);
        XPathNavigator attrNav3 = null;
        XmlQueryOutput w = x.Output;
        // FRAME searches three candidate element names in turn. Output order is all hits for the
        // first name, then the second, then the third.
        if (string.Equals(ShapeType, "FRAME")) {
            where_iter_1.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_1.MoveNext()) {
                collection_iter_1.Create(where_iter_1.Current, x.GetAtomizedName(31), x.GetAtomizedName(9));
                while (collection_iter_1.MoveNext()) {
                    // Reset for each candidate shape, so each shape adds at most one "1".
                    bool matched = false;
                    collection_iter_2.Create(collection_iter_1.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_2.MoveNext()) {
                        collection_iter_3.Create(collection_iter_2.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_3.MoveNext()) {
                            collection_iter_4.Create(collection_iter_3.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_4.MoveNext()) {
                                attrNav1 = SyncToNavigator(attrNav1, collection_iter_4.Current);
                                if (attrNav1.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav1.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
            // Second candidate name. It uses its own iterators and navigator so that the passes do
            // not disturb one another.
            where_iter_2.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_2.MoveNext()) {
                collection_iter_5.Create(where_iter_2.Current, x.GetAtomizedName(216), x.GetAtomizedName(9));
                while (collection_iter_5.MoveNext()) {
                    bool matched = false;
                    collection_iter_6.Create(collection_iter_5.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_6.MoveNext()) {
                        collection_iter_7.Create(collection_iter_6.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_7.MoveNext()) {
                            collection_iter_8.Create(collection_iter_7.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_8.MoveNext()) {
                                attrNav2 = SyncToNavigator(attrNav2, collection_iter_8.Current);
                                if (attrNav2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav2.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
            // Third candidate name. Same matching rule: the attribute must contain the first
            // FilePath item.
            where_iter_3.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_3.MoveNext()) {
                collection_iter_9.Create(where_iter_3.Current, x.GetAtomizedName(218), x.GetAtomizedName(9));
                while (collection_iter_9.MoveNext()) {
                    bool matched = false;
                    collection_iter_10.Create(collection_iter_9.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_10.MoveNext()) {
                        collection_iter_11.Create(collection_iter_10.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_11.MoveNext()) {
                            collection_iter_12.Create(collection_iter_11.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_12.MoveNext()) {
                                attrNav3 = SyncToNavigator(attrNav3, collection_iter_12.Current);
                                if (attrNav3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav3.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
        }
        // Called whatever ShapeType is. For FRAME the connector method writes nothing, so the two
        // sets of flags are never mixed.
        WriteGroupConnectorDuplicateSoundFlags(x, y, FilePath, ShapePosition, Page, ShapeType, isCalledFromGroup);
    }
    
    /// <summary>
    /// Writes "1" for each matching CONNECTOR candidate under the group context. There are four
    /// passes over different child element names, with hits written pass by pass in that order. Any
    /// other ShapeType writes nothing.
    /// </summary>
    private static void WriteGroupConnectorDuplicateSoundFlags(XmlQueryRuntime x, XPathNavigator y, IList<XPathNavigator> FilePath, string ShapePosition, IList<XPathNavigator> Page, string ShapeType, string isCalledFromGroup) {
        ElementContentIterator where_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_4 = default(ElementContentIterator);
        XPathNavigator attrNav1 = null;
        ElementContentIterator where_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_5 = default(ElementContentIterator);
        ElementContentIterator collection_iter_6 = default(ElementContentIterator);
        ElementContentIterator collection_iter_7 = default(ElementContentIterator);
        ElementContentIterator collection_iter_8 = default(ElementContentIterator);
        XPathNavigator attrNav2 = null;
        ElementContentIterator where_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_9 = default(ElementContentIterator);
        ElementContentIterator collection_iter_10 = default(ElementContentIterator);
        ElementContentIterator collection_iter_11 = default(ElementContentIterator);
        ElementContentIterator collection_iter_12 = default(ElementContentIterator);
        XPathNavigator attrNav3 = null;
        ElementContentIterator where_iter_4 = default(ElementContentIterator);
        ElementContentIterator collection_iter_13 = default(ElementContentIterator);
        ElementContentIterator collection_iter_14 = default(ElementContentIterator);
        ElementContentIterator collection_iter_15 = default(ElementContentIterator);
        ElementContentIterator collection_iter_16 = default(ElementContentIterator);
        XPathNavigator attrNav4 = null;
        XmlQueryOutput w = x.Output;
        // Ordinal comparison, so only the exact uppercase value "CONNECTOR" triggers the four
        // passes.
        if (string.Equals(ShapeType, "CONNECTOR")) {
            where_iter_1.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_1.MoveNext()) {
                collection_iter_1.Create(where_iter_1.Current, x.GetAtomizedName(31), x.GetAtomizedName(9));
                while (collection_iter_1.MoveNext()) {
                    // Each candidate is searched on its own: the first hit ends its search and
                    // adds a single "1".
                    bool matched = false;
                    collection_iter_2.Create(collection_iter_1.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_2.MoveNext()) {
                        collection_iter_3.Create(collection_iter_2.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_3.MoveNext()) {
                            collection_iter_4.Create(collection_iter_3.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_4.MoveNext()) {
                                // Re-synced before each attribute lookup because MoveToAttribute
                                // moves the shared navigator off the element.
                                attrNav1 = SyncToNavigator(attrNav1, collection_iter_4.Current);
                                if (attrNav1.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav1.Value;
                                    int pathIndex = -1;
                                    // Always index 0, so only the first FilePath item is used. An
                                    // empty FilePath compares against "", which matches any
                                    // attribute value.
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
            where_iter_2.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_2.MoveNext()) {
                collection_iter_5.Create(where_iter_2.Current, x.GetAtomizedName(216), x.GetAtomizedName(9));
                while (collection_iter_5.MoveNext()) {
                    bool matched = false;
                    collection_iter_6.Create(collection_iter_5.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_6.MoveNext()) {
                        collection_iter_7.Create(collection_iter_6.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_7.MoveNext()) {
                            collection_iter_8.Create(collection_iter_7.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_8.MoveNext()) {
                                attrNav2 = SyncToNavigator(attrNav2, collection_iter_8.Current);
                                if (attrNav2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav2.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
            where_iter_3.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_3.MoveNext()) {
                collection_iter_9.Create(where_iter_3.Current, x.GetAtomizedName(218), x.GetAtomizedName(9));
                while (collection_iter_9.MoveNext()) {
                    bool matched = false;
                    collection_iter_10.Create(collection_iter_9.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_10.MoveNext()) {
                        collection_iter_11.Create(collection_iter_10.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_11.MoveNext()) {
                            collection_iter_12.Create(collection_iter_11.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_12.MoveNext()) {
                                attrNav3 = SyncToNavigator(attrNav3, collection_iter_12.Current);
                                if (attrNav3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav3.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
            // The fourth candidate element name is searched only for connectors. FRAME checks just
            // the first three names.
            where_iter_4.Create(y, x.GetAtomizedName(32), x.GetAtomizedName(9));
            while (where_iter_4.MoveNext()) {
                collection_iter_13.Create(where_iter_4.Current, x.GetAtomizedName(189), x.GetAtomizedName(9));
                while (collection_iter_13.MoveNext()) {
                    bool matched = false;
                    collection_iter_14.Create(collection_iter_13.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!matched && collection_iter_14.MoveNext()) {
                        collection_iter_15.Create(collection_iter_14.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        while (!matched && collection_iter_15.MoveNext()) {
                            collection_iter_16.Create(collection_iter_15.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                            while (!matched && collection_iter_16.MoveNext()) {
                                attrNav4 = SyncToNavigator(attrNav4, collection_iter_16.Current);
                                if (attrNav4.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                    string attrValue = attrNav4.Value;
                                    int pathIndex = -1;
                                    pathIndex = (pathIndex + 1);
                                    if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                        matched = true;
                                    }
                                }
                            }
                        }
                    }
                    if (matched) {
                        w.WriteStringUnchecked("1");
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Page-level version of the frame check. Candidates are direct children of y, with no outer
    /// element level as in the group methods, so y must already be the element that holds the
    /// shapes. It writes "1" per matching FRAME candidate and has no position filter.
    /// </summary>
    private static void WritePageFrameDuplicateSoundFlags(XmlQueryRuntime x, XPathNavigator y, string isCalledFromGroup, string ShapeType, IList<XPathNavigator> Page, string ShapePosition, IList<XPathNavigator> FilePath) {
        ElementContentIterator collection_iter_1 = default(ElementContentIterator);
        ElementContentIterator collection_iter_2 = default(ElementContentIterator);
        ElementContentIterator collection_iter_3 = default(ElementContentIterator);
        ElementContentIterator collection_iter_4 = default(ElementContentIterator);
        XPathNavigator attrNav1 = null;
        ElementContentIterator collection_iter_5 = default(ElementContentIterator);
        ElementContentIterator collection_iter_6 = default(ElementContentIterator);
        ElementContentIterator collection_iter_7 = default(ElementContentIterator);
        ElementContentIterator collection_iter_8 = default(ElementContentIterator);
        XPathNavigator attrNav2 = null;
        ElementContentIterator collection_iter_9 = default(ElementContentIterator);
        ElementContentIterator collection_iter_10 = default(ElementContentIterator);
        ElementContentIterator collection_iter_11 = default(ElementContentIterator);
        ElementContentIterator collection_iter_12 = default(ElementContentIterator);
        XPathNavigator attrNav3 = null;
        XmlQueryOutput w = x.Output;
        if (string.Equals(ShapeType, "FRAME")) {
            // Iterates children of y directly. Passing a group context here instead would look one
            // level too high and find different elements.
            collection_iter_1.Create(y, x.GetAtomizedName(31), x.GetAtomizedName(9));
            while (collection_iter_1.MoveNext()) {
                // Reset per candidate, so each shape adds at most one "1" even if several
                // descendants match.
                bool matched = false;
                collection_iter_2.Create(collection_iter_1.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!matched && collection_iter_2.MoveNext()) {
                    collection_iter_3.Create(collection_iter_2.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!matched && collection_iter_3.MoveNext()) {
                        collection_iter_4.Create(collection_iter_3.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!matched && collection_iter_4.MoveNext()) {
                            attrNav1 = SyncToNavigator(attrNav1, collection_iter_4.Current);
                            if (attrNav1.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string attrValue = attrNav1.Value;
                                int pathIndex = -1;
                                pathIndex = (pathIndex + 1);
                                // Only the first FilePath item is compared, and an empty FilePath
                                // makes any present attribute match.
                                if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                    matched = true;
                                }
                            }
                        }
                    }
                }
                if (matched) {
                    w.WriteStringUnchecked("1");
                }
            }
            // Second candidate name at page level. Its hits are written after all hits from the
            // first name.
            collection_iter_5.Create(y, x.GetAtomizedName(216), x.GetAtomizedName(9));
            while (collection_iter_5.MoveNext()) {
                bool matched = false;
                collection_iter_6.Create(collection_iter_5.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!matched && collection_iter_6.MoveNext()) {
                    collection_iter_7.Create(collection_iter_6.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!matched && collection_iter_7.MoveNext()) {
                        collection_iter_8.Create(collection_iter_7.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!matched && collection_iter_8.MoveNext()) {
                            attrNav2 = SyncToNavigator(attrNav2, collection_iter_8.Current);
                            if (attrNav2.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string attrValue = attrNav2.Value;
                                int pathIndex = -1;
                                pathIndex = (pathIndex + 1);
                                if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                    matched = true;
                                }
                            }
                        }
                    }
                }
                if (matched) {
                    w.WriteStringUnchecked("1");
                }
            }
            // Third candidate name. It completes the same three-name set that the group frame
            // check uses.
            collection_iter_9.Create(y, x.GetAtomizedName(218), x.GetAtomizedName(9));
            while (collection_iter_9.MoveNext()) {
                bool matched = false;
                collection_iter_10.Create(collection_iter_9.Current, x.GetAtomizedName(24), x.GetAtomizedName(1));
                while (!matched && collection_iter_10.MoveNext()) {
                    collection_iter_11.Create(collection_iter_10.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                    while (!matched && collection_iter_11.MoveNext()) {
                        collection_iter_12.Create(collection_iter_11.Current, x.GetAtomizedName(226), x.GetAtomizedName(26));
                        while (!matched && collection_iter_12.MoveNext()) {
                            attrNav3 = SyncToNavigator(attrNav3, collection_iter_12.Current);
                            if (attrNav3.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30))) {
                                string attrValue = attrNav3.Value;
                                int pathIndex = -1;
                                pathIndex = (pathIndex + 1);
                                if (XsltFunctions.Contains(attrValue, ((pathIndex >= FilePath.Count) ? "" : FilePath[pathIndex].Value))) {
                                    matched = true;
                                }
                            }
                        }
                    }
                }
                if (matched) {
                    w.WriteStringUnchecked("1");
                }
            }
        }
        // Called for every ShapeType, including FRAME, after any frame flags have been written.
        // Arguments are passed in the FilePath-first order of that method.
        WritePageConnectorDuplicateSoundFlags(x, y, FilePath, ShapePosition, Page, ShapeType, isCalledFromGroup);
    }
}

#pragma warning restore 1591
