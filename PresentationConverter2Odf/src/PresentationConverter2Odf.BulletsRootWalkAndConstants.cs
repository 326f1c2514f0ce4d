/*
 * Implements three kinds of XSLT helper against an XmlQueryRuntime. WriteListLevelHasBullet writes
 * the text "true" or "false" for a list level: it looks three ancestors up from the given node for
 * a fixed path of child elements, and the name of the third step depends on the level.
 * ApplyRootTemplates walks the tree recursively. When it reaches an element with one particular
 * name that sits directly under the root, it hands that element to WritePackageArchive. The
 * remaining accessors each compute a text fragment once, store it in their own global slot of the
 * runtime, and return the cached fragment on every later call.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Odf {
    
    // Functions
    
    private static void WriteListLevelHasBullet(XmlQueryRuntime w, XPathNavigator n17, IList<XPathItem> level) {
        // Every navigator, iterator and sequence for all nine branches is declared here. Each
        // branch uses only its own group, so the groups never share position state. The level is
        // tested against "1" through "9" in that order, and the first branch that matches is the
        // only one that runs. The branches differ only in the literal they compare against and in
        // the name index of the third search step: level 1 uses 23, and levels 2 to 9 use 30 to
        // 37. Adding a level therefore means adding another nested else with the next literal and
        // name index.
        XmlQueryItemSequence seqTmp3 = null;
        XPathNavigator nod2 = null;
        XPathNavigator nod3 = null;
        XPathNavigator nod4 = null;
        ElementContentIterator iterCurr5 = new ElementContentIterator();
        ElementContentIterator iterCurr5_0 = new ElementContentIterator();
        ElementContentIterator iterCurr5_1 = new ElementContentIterator();
        ElementContentIterator iterCurr5_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp5 = null;
        XPathNavigator nod6 = null;
        XPathNavigator nod7 = null;
        XPathNavigator nod8 = null;
        ElementContentIterator iterCurr7 = new ElementContentIterator();
        ElementContentIterator iterCurr7_0 = new ElementContentIterator();
        ElementContentIterator iterCurr7_1 = new ElementContentIterator();
        ElementContentIterator iterCurr7_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp7 = null;
        XPathNavigator nod9 = null;
        XPathNavigator nod10 = null;
        XPathNavigator nod11 = null;
        ElementContentIterator iterCurr9 = new ElementContentIterator();
        ElementContentIterator iterCurr9_0 = new ElementContentIterator();
        ElementContentIterator iterCurr9_1 = new ElementContentIterator();
        ElementContentIterator iterCurr9_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp9 = null;
        XPathNavigator nod12 = null;
        XPathNavigator nod13 = null;
        XPathNavigator nod14 = null;
        ElementContentIterator iterCurr11 = new ElementContentIterator();
        ElementContentIterator iterCurr11_0 = new ElementContentIterator();
        ElementContentIterator iterCurr11_1 = new ElementContentIterator();
        ElementContentIterator iterCurr11_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp11 = null;
        XPathNavigator nod15 = null;
        XPathNavigator nod16 = null;
        XPathNavigator nod17 = null;
        ElementContentIterator iterCurr13 = new ElementContentIterator();
        ElementContentIterator iterCurr13_0 = new ElementContentIterator();
        ElementContentIterator iterCurr13_1 = new ElementContentIterator();
        ElementContentIterator iterCurr13_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp13 = null;
        XPathNavigator nod18 = null;
        XPathNavigator nod19 = null;
        XPathNavigator nod20 = null;
        ElementContentIterator iterCurr15 = new ElementContentIterator();
        ElementContentIterator iterCurr15_0 = new ElementContentIterator();
        ElementContentIterator iterCurr15_1 = new ElementContentIterator();
        ElementContentIterator iterCurr15_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp15 = null;
        XPathNavigator nod21 = null;
        XPathNavigator nod22 = null;
        XPathNavigator nod23 = null;
        ElementContentIterator iterCurr17 = new ElementContentIterator();
        ElementContentIterator iterCurr17_0 = new ElementContentIterator();
        ElementContentIterator iterCurr17_1 = new ElementContentIterator();
        ElementContentIterator iterCurr17_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp17 = null;
        XPathNavigator nod24 = null;
        XPathNavigator nod25 = null;
        XPathNavigator nod26 = null;
        ElementContentIterator iterCurr19 = new ElementContentIterator();
        ElementContentIterator iterCurr19_0 = new ElementContentIterator();
        ElementContentIterator iterCurr19_1 = new ElementContentIterator();
        ElementContentIterator iterCurr19_2 = new ElementContentIterator();
        XmlQueryItemSequence seqTmp19 = null;
        XPathNavigator nod27 = null;
        XPathNavigator nod28 = null;
        XPathNavigator nod29 = null;
        ElementContentIterator iterCurr21 = new ElementContentIterator();
        ElementContentIterator iterCurr21_0 = new ElementContentIterator();
        ElementContentIterator iterCurr21_1 = new ElementContentIterator();
        ElementContentIterator iterCurr21_2 = new ElementContentIterator();
        // This flag is shared by every branch but set by at most one, because only one branch ever
        // runs. It starts false, so a branch that never reaches its innermost iterator leaves it
        // false.
        bool found = false;
        // The output writer is read once here, and the method writes to it exactly once, at the
        // end, after str62 has been decided.
        XmlQueryOutput output36 = w.Output;
        XmlQueryOutput output37 = output36;
        XsltLibrary xslt20 = w.XsltFunctions;
        double anyDouble0 = 0;
        IList<XPathItem> anyItemSeq0 = level;
        // The literal "1" is wrapped as a one-item atomic sequence so that it can go into the
        // sequence comparison. CreateOrReuse builds a new sequence here, since seqTmp3 is still
        // null.
        seqTmp3 = XmlQueryItemSequence.CreateOrReuse(seqTmp3, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"1", 1, w));
        string str62;
        // Operator code 0 asks XsltLibrary for an equality test, using XPath general-comparison
        // rules between the level sequence and the literal. It is true when any item of level
        // compares equal. An empty level therefore fails this test and every later one, and ends
        // in the final else.
        if (xslt20.EqualityOperator(anyDouble0, anyItemSeq0, (IList<XPathItem>) seqTmp3)){
            // The search is anchored three ancestors above n17. Each step syncs a fresh navigator
            // to the previous one and moves it up. If any MoveToParent fails, the search is
            // skipped, found stays false, and the branch writes "true".
            nod2 = SyncToNavigator(nod2, n17);
            if (nod2.MoveToParent()){
                nod3 = SyncToNavigator(nod3, nod2);
                if (nod3.MoveToParent()){
                    nod4 = SyncToNavigator(nod4, nod3);
                    if (nod4.MoveToParent()){
                        // The search follows four steps of child elements from the ancestor: name
                        // 10 in namespace 1, then name 155, then the level-specific name, then
                        // name 169, with the last three in namespace 12. Each iterator is
                        // re-created for every candidate found by the step above it.
                        iterCurr5.Create(nod4, w.GetAtomizedName(10), w.GetAtomizedName(1));
                        // The !found test in every loop condition stops all four nested loops as
                        // soon as one full path is found. Nothing beyond existence is checked.
                        while (!found && iterCurr5.MoveNext()){
                            iterCurr5_0.Create(iterCurr5.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                            while (!found && iterCurr5_0.MoveNext()){
                                iterCurr5_1.Create(iterCurr5_0.Current, w.GetAtomizedName(23), w.GetAtomizedName(12));
                                while (!found && iterCurr5_1.MoveNext()){
                                    iterCurr5_2.Create(iterCurr5_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                    // Only the presence of at least one matching element at the
                                    // deepest step counts. Its content is never read.
                                    found = iterCurr5_2.MoveNext();
                                }
                            }
                        }
                    }
                }
            }
            // The result is the inverse of found. If one path to name 169 under name 23 exists,
            // the result is "false". If none exists, or an ancestor is missing, the result is
            // "true".
            str62 = found ? @"false" : @"true";
        }
        else {
            XsltLibrary xslt21 = w.XsltFunctions;
            double anyDouble1 = 0;
            IList<XPathItem> anyItemSeq1 = level;
            seqTmp5 = XmlQueryItemSequence.CreateOrReuse(seqTmp5, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"2", 1, w));
            // This branch is reached only when level did not equal "1". With a level sequence
            // holding items that equal both "1" and "2", the first branch wins and this one never
            // runs.
            if (xslt21.EqualityOperator(anyDouble1, anyItemSeq1, (IList<XPathItem>) seqTmp5)){
                nod6 = SyncToNavigator(nod6, n17);
                if (nod6.MoveToParent()){
                    nod7 = SyncToNavigator(nod7, nod6);
                    if (nod7.MoveToParent()){
                        nod8 = SyncToNavigator(nod8, nod7);
                        if (nod8.MoveToParent()){
                            iterCurr7.Create(nod8, w.GetAtomizedName(10), w.GetAtomizedName(1));
                            while (!found && iterCurr7.MoveNext()){
                                iterCurr7_0.Create(iterCurr7.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                while (!found && iterCurr7_0.MoveNext()){
                                    // This step differs from the level-1 branch only in its name
                                    // index, 30. The rest of the path, and the inverted result,
                                    // are the same.
                                    iterCurr7_1.Create(iterCurr7_0.Current, w.GetAtomizedName(30), w.GetAtomizedName(12));
                                    while (!found && iterCurr7_1.MoveNext()){
                                        iterCurr7_2.Create(iterCurr7_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                        found = iterCurr7_2.MoveNext();
                                    }
                                }
                            }
                        }
                    }
                }
                str62 = found ? @"false" : @"true";
            }
            else {
                XsltLibrary xslt22 = w.XsltFunctions;
                double anyDouble2 = 0;
                IList<XPathItem> anyItemSeq2 = level;
                seqTmp7 = XmlQueryItemSequence.CreateOrReuse(seqTmp7, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"3", 1, w));
                // This is the level "3" test. Like the others, it re-reads the same level list, so
                // a numeric or node-set level is compared anew each time under the same XPath
                // rules.
                if (xslt22.EqualityOperator(anyDouble2, anyItemSeq2, (IList<XPathItem>) seqTmp7)){
                    nod9 = SyncToNavigator(nod9, n17);
                    if (nod9.MoveToParent()){
                        nod10 = SyncToNavigator(nod10, nod9);
                        if (nod10.MoveToParent()){
                            nod11 = SyncToNavigator(nod11, nod10);
                            if (nod11.MoveToParent()){
                                iterCurr9.Create(nod11, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                while (!found && iterCurr9.MoveNext()){
                                    iterCurr9_0.Create(iterCurr9.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                    while (!found && iterCurr9_0.MoveNext()){
                                        // The level-3 branch uses name index 31 for the third
                                        // step.
                                        iterCurr9_1.Create(iterCurr9_0.Current, w.GetAtomizedName(31), w.GetAtomizedName(12));
                                        while (!found && iterCurr9_1.MoveNext()){
                                            iterCurr9_2.Create(iterCurr9_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                            found = iterCurr9_2.MoveNext();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    str62 = found ? @"false" : @"true";
                }
                else {
                    XsltLibrary xslt23 = w.XsltFunctions;
                    double anyDouble3 = 0;
                    IList<XPathItem> anyItemSeq3 = level;
                    seqTmp9 = XmlQueryItemSequence.CreateOrReuse(seqTmp9, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"4", 1, w));
                    if (xslt23.EqualityOperator(anyDouble3, anyItemSeq3, (IList<XPathItem>) seqTmp9)){
                        nod12 = SyncToNavigator(nod12, n17);
                        if (nod12.MoveToParent()){
                            nod13 = SyncToNavigator(nod13, nod12);
                            if (nod13.MoveToParent()){
                                nod14 = SyncToNavigator(nod14, nod13);
                                if (nod14.MoveToParent()){
                                    iterCurr11.Create(nod14, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                    while (!found && iterCurr11.MoveNext()){
                                        iterCurr11_0.Create(iterCurr11.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                        while (!found && iterCurr11_0.MoveNext()){
                                            // The level-4 branch uses name index 32. Apart from
                                            // that it repeats the same ancestor climb and search.
                                            iterCurr11_1.Create(iterCurr11_0.Current, w.GetAtomizedName(32), w.GetAtomizedName(12));
                                            while (!found && iterCurr11_1.MoveNext()){
                                                iterCurr11_2.Create(iterCurr11_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                found = iterCurr11_2.MoveNext();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        str62 = found ? @"false" : @"true";
                    }
                    else {
                        XsltLibrary xslt24 = w.XsltFunctions;
                        double anyDouble4 = 0;
                        IList<XPathItem> anyItemSeq4 = level;
                        seqTmp11 = XmlQueryItemSequence.CreateOrReuse(seqTmp11, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"5", 1, w));
                        if (xslt24.EqualityOperator(anyDouble4, anyItemSeq4, (IList<XPathItem>) seqTmp11)){
                            nod15 = SyncToNavigator(nod15, n17);
                            if (nod15.MoveToParent()){
                                nod16 = SyncToNavigator(nod16, nod15);
                                if (nod16.MoveToParent()){
                                    nod17 = SyncToNavigator(nod17, nod16);
                                    if (nod17.MoveToParent()){
                                        iterCurr13.Create(nod17, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                        while (!found && iterCurr13.MoveNext()){
                                            iterCurr13_0.Create(iterCurr13.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                            while (!found && iterCurr13_0.MoveNext()){
                                                // The level-5 branch uses name index 33.
                                                iterCurr13_1.Create(iterCurr13_0.Current, w.GetAtomizedName(33), w.GetAtomizedName(12));
                                                while (!found && iterCurr13_1.MoveNext()){
                                                    iterCurr13_2.Create(iterCurr13_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                    found = iterCurr13_2.MoveNext();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            str62 = found ? @"false" : @"true";
                        }
                        else {
                            XsltLibrary xslt25 = w.XsltFunctions;
                            double anyDouble5 = 0;
                            IList<XPathItem> anyItemSeq5 = level;
                            seqTmp13 = XmlQueryItemSequence.CreateOrReuse(seqTmp13, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"6", 1, w));
                            if (xslt25.EqualityOperator(anyDouble5, anyItemSeq5, (IList<XPathItem>) seqTmp13)){
                                nod18 = SyncToNavigator(nod18, n17);
                                if (nod18.MoveToParent()){
                                    nod19 = SyncToNavigator(nod19, nod18);
                                    if (nod19.MoveToParent()){
                                        nod20 = SyncToNavigator(nod20, nod19);
                                        if (nod20.MoveToParent()){
                                            iterCurr15.Create(nod20, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                            while (!found && iterCurr15.MoveNext()){
                                                iterCurr15_0.Create(iterCurr15.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                                while (!found && iterCurr15_0.MoveNext()){
                                                    // The level-6 branch uses name index 34.
                                                    iterCurr15_1.Create(iterCurr15_0.Current, w.GetAtomizedName(34), w.GetAtomizedName(12));
                                                    while (!found && iterCurr15_1.MoveNext()){
                                                        iterCurr15_2.Create(iterCurr15_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                        found = iterCurr15_2.MoveNext();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                str62 = found ? @"false" : @"true";
                            }
                            else {
                                XsltLibrary xslt26 = w.XsltFunctions;
                                double anyDouble6 = 0;
                                IList<XPathItem> anyItemSeq6 = level;
                                seqTmp15 = XmlQueryItemSequence.CreateOrReuse(seqTmp15, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"7", 1, w));
                                if (xslt26.EqualityOperator(anyDouble6, anyItemSeq6, (IList<XPathItem>) seqTmp15)){
                                    nod21 = SyncToNavigator(nod21, n17);
                                    if (nod21.MoveToParent()){
                                        nod22 = SyncToNavigator(nod22, nod21);
                                        if (nod22.MoveToParent()){
                                            nod23 = SyncToNavigator(nod23, nod22);
                                            if (nod23.MoveToParent()){
                                                iterCurr17.Create(nod23, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                                while (!found && iterCurr17.MoveNext()){
                                                    iterCurr17_0.Create(iterCurr17.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                                    while (!found && iterCurr17_0.MoveNext()){
                                                        // The level-7 branch uses name index 35.
                                                        iterCurr17_1.Create(iterCurr17_0.Current, w.GetAtomizedName(35), w.GetAtomizedName(12));
                                                        while (!found && iterCurr17_1.MoveNext()){
                                                            iterCurr17_2.Create(iterCurr17_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                            found = iterCurr17_2.MoveNext();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    str62 = found ? @"false" : @"true";
                                }
                                else {
                                    XsltLibrary xslt27 = w.XsltFunctions;
                                    double anyDouble7 = 0;
                                    IList<XPathItem> anyItemSeq7 = level;
                                    seqTmp17 = XmlQueryItemSequence.CreateOrReuse(seqTmp17, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"8", 1, w));
                                    if (xslt27.EqualityOperator(anyDouble7, anyItemSeq7, (IList<XPathItem>) seqTmp17)){
                                        nod24 = SyncToNavigator(nod24, n17);
                                        if (nod24.MoveToParent()){
                                            nod25 = SyncToNavigator(nod25, nod24);
                                            if (nod25.MoveToParent()){
                                                nod26 = SyncToNavigator(nod26, nod25);
                                                if (nod26.MoveToParent()){
                                                    iterCurr19.Create(nod26, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                                    while (!found && iterCurr19.MoveNext()){
                                                        iterCurr19_0.Create(iterCurr19.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                                        while (!found && iterCurr19_0.MoveNext()){
                                                            // The level-8 branch uses name index 36.
                                                            iterCurr19_1.Create(iterCurr19_0.Current, w.GetAtomizedName(36), w.GetAtomizedName(12));
                                                            while (!found && iterCurr19_1.MoveNext()){
                                                                iterCurr19_2.Create(iterCurr19_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                                found = iterCurr19_2.MoveNext();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        str62 = found ? @"false" : @"true";
                                    }
                                    else {
                                        XsltLibrary xslt28 = w.XsltFunctions;
                                        double anyDouble8 = 0;
                                        IList<XPathItem> anyItemSeq8 = level;
                                        seqTmp19 = XmlQueryItemSequence.CreateOrReuse(seqTmp19, (XPathItem) XmlILStorageConverter.StringToAtomicValue(@"9", 1, w));
                                        if (xslt28.EqualityOperator(anyDouble8, anyItemSeq8, (IList<XPathItem>) seqTmp19)){
                                            nod27 = SyncToNavigator(nod27, n17);
                                            if (nod27.MoveToParent()){
                                                nod28 = SyncToNavigator(nod28, nod27);
                                                if (nod28.MoveToParent()){
                                                    nod29 = SyncToNavigator(nod29, nod28);
                                                    if (nod29.MoveToParent()){
                                                        iterCurr21.Create(nod29, w.GetAtomizedName(10), w.GetAtomizedName(1));
                                                        while (!found && iterCurr21.MoveNext()){
                                                            iterCurr21_0.Create(iterCurr21.Current, w.GetAtomizedName(155), w.GetAtomizedName(12));
                                                            while (!found && iterCurr21_0.MoveNext()){
                                                                // The level-9 branch uses name index 37. It is the
                                                                // last level that triggers a search.
                                                                iterCurr21_1.Create(iterCurr21_0.Current, w.GetAtomizedName(37), w.GetAtomizedName(12));
                                                                while (!found && iterCurr21_1.MoveNext()){
                                                                    iterCurr21_2.Create(iterCurr21_1.Current, w.GetAtomizedName(169), w.GetAtomizedName(12));
                                                                    found = iterCurr21_2.MoveNext();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            str62 = found ? @"false" : @"true";
                                        }
                                        else {
                                            // No level from "1" to "9" matched. This includes an
                                            // empty level and values such as "10" or "0". No
                                            // search is made and the result is "false", unlike a
                                            // missing ancestor inside a matched branch, which
                                            // yields "true".
                                            str62 = @"false";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // str62 is assigned on every path through the nested ifs, so exactly one of the two
        // literals "true" or "false" is written, and nothing else.
        output37.WriteStringUnchecked(str62);
    }
    
    /// <summary>
    /// Starts from any node. If that node is the element with name pair 327/328 whose parent is the
    /// root, it is handed to WritePackageArchive. Otherwise the method recurses into the node's
    /// children or writes out its value, depending on the node type. For a document whose top
    /// element has that name, calling this on the root reaches that element one level down and
    /// stops there. An element with the same name lower in the tree does not qualify, because its
    /// parent is not the root.
    /// </summary>
    private static void ApplyRootTemplates(XmlQueryRuntime w, XPathNavigator n17) {
        XPathNavigator nod17 = null;
        ContentIterator iterCurr22 = new ContentIterator();
        XmlQueryOutput output39 = w.Output;
        // num3 records the match: -1 means no match, and 0 means the top-element rule applies.
        int num3 = -1;
        // The node type is checked before IsQNameEqual, so attributes and other non-element nodes
        // with the same name are ignored.
        if ((n17.NodeType == XPathNodeType.Element) && w.IsQNameEqual(n17, 327, 328)) {
            nod17 = SyncToNavigator(nod17, n17);
            // A separate navigator is moved up to test the parent, so the later child walk and
            // value write still use n17 at its own position.
            if (nod17.MoveToParent() && (nod17.NodeType == XPathNodeType.Root)) {
                num3 = 0;
            }
        }
        
        // A matched node is passed on whole and the method returns at once. Its children are not
        // walked here, which leaves all further output for that subtree to WritePackageArchive.
        if ((num3 == 0)) {
            WritePackageArchive(w, n17);
            return;
        }
        else {
            // Shifting 1 left by the node-type enum value gives one bit per node type, and the
            // test checks that type's bit against mask 508. When the bit is clear, the node's
            // children are visited. When it is set, the node falls through to the value check
            // below.
            if (((1 << (int)(n17.NodeType)) & 508) == 0) {
                // Recursion depth follows the depth of the tree. Each child is passed back through
                // ApplyRootTemplates, so the top-element check runs again at every node.
                iterCurr22.Create(n17);
                while (iterCurr22.MoveNext()) {
                    ApplyRootTemplates(w, iterCurr22.Current);
                }
            }
            else {
                // A second mask, 395, decides whether the value is written. A node type whose bit
                // is set in both masks is neither walked nor written, so it adds nothing to the
                // output.
                if (((1 << (int)(n17.NodeType)) & 395) == 0) {
                    // WriteString is the checked writer. The string is escaped as text, unlike the
                    // unchecked write used in WriteListLevelHasBullet.
                    output39.WriteString(n17.Value);
                }
            }
        }
    }

    /// <summary>
    /// The value is computed lazily and cached in global slot 1 of this runtime. The first call
    /// builds a text result-tree fragment from "1.0.0", and every later call returns the stored
    /// navigator without building it again.
    /// </summary>
    private static XPathNavigator ConverterVersion(XmlQueryRuntime w) {
        // The IsGlobalComputed check makes construction happen at most once for each runtime
        // instance. The second argument to TextRtfConstruction is only the fragment's base URI. It
        // is not read as content.
        if ((w.IsGlobalComputed(1) == false)) {
            w.SetGlobalValue(1, w.TextRtfConstruction(@"1.0.0", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/oox2odf.xsl"));
        }
        // The slot holds the navigator that TextRtfConstruction returned, so the cast recovers
        // that fragment. Callers read its text value, "1.0.0".
        return (XPathNavigator)(w.GetGlobalValue(1));
    }
    
    
    /// <summary>
    /// This accessor follows the same cache pattern on slot 2, with text "0.14". Each accessor owns
    /// a distinct slot number. Reusing a slot number in a new accessor would make whichever runs
    /// first decide the value for both.
    /// </summary>
    private static XPathNavigator hu(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(2) == false)) {
            w.SetGlobalValue(2, w.TextRtfConstruction(@"0.14", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(2));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.245" in slot 3 on its first call.
    /// </summary>
    private static XPathNavigator hv(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(3) == false)) {
            w.SetGlobalValue(3, w.TextRtfConstruction(@"0.245", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(3));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.2" in slot 4. Like the other fragments, it holds a string, and
    /// any numeric use converts it at the point where it is used.
    /// </summary>
    private static XPathNavigator hw(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(4) == false)) {
            w.SetGlobalValue(4, w.TextRtfConstruction(@"0.2", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(4));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.234" in slot 5.
    /// </summary>
    private static XPathNavigator hx(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(5) == false)) {
            w.SetGlobalValue(5, w.TextRtfConstruction(@"0.234", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(5));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.351" in slot 6.
    /// </summary>
    private static XPathNavigator hy(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(6) == false)) {
            w.SetGlobalValue(6, w.TextRtfConstruction(@"0.351", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(6));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.3" in slot 7.
    /// </summary>
    private static XPathNavigator hz(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(7) == false)) {
            w.SetGlobalValue(7, w.TextRtfConstruction(@"0.3", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(7));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.31" in slot 8.
    /// </summary>
    private static XPathNavigator ia(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(8) == false)) {
            w.SetGlobalValue(8, w.TextRtfConstruction(@"0.31", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(8));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.35" in slot 9.
    /// </summary>
    private static XPathNavigator ib(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(9) == false)) {
            w.SetGlobalValue(9, w.TextRtfConstruction(@"0.35", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(9));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.4" in slot 10. It is the last of the group of constants that
    /// share one base URI.
    /// </summary>
    private static XPathNavigator ic(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(10) == false)) {
            w.SetGlobalValue(10, w.TextRtfConstruction(@"0.4", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(10));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.07" in slot 11. From here on the fragments carry a different
    /// base URI, but the caching is the same.
    /// </summary>
    private static XPathNavigator dot(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(11) == false)) {
            w.SetGlobalValue(11, w.TextRtfConstruction(@"0.07", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(11));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.282" in slot 12.
    /// </summary>
    private static XPathNavigator dash(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(12) == false)) {
            w.SetGlobalValue(12, w.TextRtfConstruction(@"0.282", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(12));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.564" in slot 13, which is twice the text held in slot 12.
    /// </summary>
    private static XPathNavigator longDash(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(13) == false)) {
            w.SetGlobalValue(13, w.TextRtfConstruction(@"0.564", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(13));
    }
    
    
    /// <summary>
    /// This accessor caches text "0.211" in slot 14, the highest slot number used by these
    /// accessors.
    /// </summary>
    private static XPathNavigator distance(XmlQueryRuntime w) {
        if ((w.IsGlobalComputed(14) == false)) {
            w.SetGlobalValue(14, w.TextRtfConstruction(@"0.211", @"file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl"));
        }
        return (XPathNavigator)(w.GetGlobalValue(14));
    }
}
