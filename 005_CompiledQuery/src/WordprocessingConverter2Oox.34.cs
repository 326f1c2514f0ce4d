public static partial class WordprocessingConverter2Oox {
    // Functions
    private static void ui(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position) {
        // Picks the template for a node in this mode. A lower state number means an earlier rule
        // in the checks below, and any state above 34 cannot be replaced by the "draw:" override
        // further down.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.XPath.XPathNavigator navigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
        // -1 means no rule matched, so the default branch applies: recurse into the children, or
        // copy the text.
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 455, 456)) {
                navigator = SyncToNavigator(navigator, current);
                // This rule applies only when the element is the document element, meaning its
                // parent is the root node.
                if (navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Root) {
                    state = 38;
                }
            } else if (runtime.IsQNameEqual(current, 457, 21)) {
                state = 37;
            } else if (runtime.IsQNameEqual(current, 458, 21)) {
                state = 36;
            } else if (runtime.IsQNameEqual(current, 459, 21)) {
                state = 35;
            } else if (runtime.IsQNameEqual(current, 460, 21)) {
                // The first child with the name pair 461/21 that carries attribute 13 selects
                // state 33. If no such child exists, state stays -1 and the built-in default
                // handles the element.
                childIterator.Create(current, runtime.GetAtomizedName(461), runtime.GetAtomizedName(21));
                while (childIterator.MoveNext()) {
                    navigator = SyncToNavigator(navigator, childIterator.Current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
                        state = 33;
                        break;
                    }
                }
            } else if (runtime.IsQNameEqual(current, 79, 1)) {
                state = 28;
            } else if (runtime.IsQNameEqual(current, 30, 21)) {
                state = 27;
            } else if (runtime.IsQNameEqual(current, 24, 21)) {
                navigator = SyncToNavigator(navigator, current);
                // These three attribute tests run in order and the first match wins, so an element
                // carrying both attribute 462="true" and 197="none" gets state 32, not 31.
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(462), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true")) {
                    state = 32;
                } else {
                    navigator = SyncToNavigator(navigator, current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "none")) {
                        state = 31;
                    } else {
                        navigator = SyncToNavigator(navigator, current);
                        if (navigator.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true")) {
                            state = 30;
                        } else {
                            // Nodes from g through k are gathered under the value of attribute 50.
                            // DocOrderDistinct then sorts them and drops duplicates, so only the
                            // first node in document order is checked below.
                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence candidates = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
                            navigator = SyncToNavigator(navigator, current);
                            // When attribute 50 is missing, the candidate set stays empty and the
                            // element falls through to state 26.
                            if (navigator.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                                string attributeValue = navigator.Value;
                                foreach (System.Xml.XPath.XPathNavigator node in g(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in h(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in i(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in j(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in k(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                            }
                            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ordered = runtime.DocOrderDistinct(candidates);
                            // 26 is the fallback for this element. It becomes 29 only when the
                            // first candidate has a 107/8 child whose attribute 463 is exactly
                            // "true".
                            state = 26;
                            if (ordered.Count > 0) {
                                childIterator.Create(ordered[0], runtime.GetAtomizedName(107), runtime.GetAtomizedName(8));
                                while (childIterator.MoveNext()) {
                                    navigator = SyncToNavigator(navigator, childIterator.Current);
                                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(463), runtime.GetAtomizedName(8)) && string.Equals(navigator.Value, "true")) {
                                        state = 29;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            } else if (runtime.IsQNameEqual(current, 719, 718)) {
                state = 39;
            } else if (runtime.IsQNameEqual(current, 56, 21)) {
                state = 25;
            } else if (runtime.IsQNameEqual(current, 103, 21)) {
                state = 24;
            } else if (runtime.IsQNameEqual(current, 49, 21)) {
                state = 23;
            } else if (runtime.IsQNameEqual(current, 27, 21)) {
                state = 22;
            } else if (runtime.IsQNameEqual(current, 28, 21)) {
                state = 21;
            } else if (runtime.IsQNameEqual(current, 23, 1)) {
                state = 20;
            } else if (runtime.IsQNameEqual(current, 464, 21)) {
                state = 18;
            } else if (runtime.IsQNameEqual(current, 66, 21)) {
                state = 17;
            } else if (runtime.IsQNameEqual(current, 65, 21)) {
                state = 16;
            } else if (runtime.IsQNameEqual(current, 64, 21)) {
                state = 15;
            } else if (runtime.IsQNameEqual(current, 465, 21)) {
                state = 14;
            } else if (runtime.IsQNameEqual(current, 319, 21)) {
                state = 13;
            } else if (runtime.IsQNameEqual(current, 70, 21)) {
                state = 12;
            } else if (runtime.IsQNameEqual(current, 67, 21)) {
                state = 11;
            } else if (runtime.IsQNameEqual(current, 377, 102)) {
                state = 10;
            } else if (runtime.IsQNameEqual(current, 293, 102)) {
                state = 9;
            } else if (runtime.IsQNameEqual(current, 357, 102)) {
                state = 8;
            } else if (runtime.IsQNameEqual(current, 101, 102)) {
                state = 7;
            } else if (runtime.IsQNameEqual(current, 3, 4)) {
                navigator = SyncToNavigator(navigator, current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(4))) {
                    string propertyName = navigator.Value;
                    // Only custom properties reach this rule. An empty name or one of the listed
                    // built-in names leaves the state at -1, so the default recursion handles the
                    // node.
                    if (!string.Equals(propertyName, "")
                            && !string.Equals(propertyName, "Company")
                            && !string.Equals(propertyName, "Manager")
                            && !string.Equals(propertyName, "HyperlinkBase")
                            && !string.Equals(propertyName, "Category")
                            && !string.Equals(propertyName, "Content Status")) {
                        navigator = SyncToNavigator(navigator, current);
                        // The element must sit exactly two levels under the root: parent 2/1,
                        // whose parent is 0/1, which is the document element.
                        if (navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(navigator, 2, 1)
                                && navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(navigator, 0, 1)
                                && navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Root) {
                            state = 6;
                        }
                    }
                }
            } else if (runtime.IsQNameEqual(current, 188, 4)) {
                state = 3;
            }
        } else if (current.NodeType == System.Xml.XPath.XPathNodeType.Attribute) {
            if (runtime.IsQNameEqual(current, 386, 4)) {
                state = 5;
            } else if (runtime.IsQNameEqual(current, 178, 4)) {
                state = 4;
            } else if (runtime.IsQNameEqual(current, 179, 4)) {
                state = 2;
            } else if (runtime.IsQNameEqual(current, 177, 4)) {
                state = 1;
            } else if (runtime.IsQNameEqual(current, 385, 4)) {
                state = 0;
            }
        } else if ((1 << (int)current.NodeType & 112) != 0) {
            state = 19;
        }
        // Mask 13 excludes Root, Attribute and Namespace nodes. Only states at or below 34 can be
        // replaced, so states 35 to 38 keep priority over the "draw:" rule.
        if (state <= 34 && (1 << (int)current.NodeType & 13) == 0) {
            string prefix = current.Prefix;
            string localName = current.LocalName;
            // The test runs on the prefixed name, so it depends on the literal "draw" prefix and
            // not on the namespace URI. Text nodes have an empty name and never match.
            string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
            // Contains is a substring test, so "draw:" anywhere in the qualified name counts.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(qualifiedName, "draw:")) {
                System.Xml.Xsl.Runtime.ParentIterator parentIterator = new System.Xml.Xsl.Runtime.ParentIterator();
                // ParentIterator looks only at the immediate parent, which must pass name filter
                // 56. A match further up the tree does not count.
                parentIterator.Create(current, runtime.GetNameFilter(56));
                if (parentIterator.MoveNext()) {
                    state = 34;
                }
            }
        }
        switch (state) {
            case 0:
                qb(runtime, current);
                return;
            case 1:
                qc(runtime, current);
                return;
            case 2:
                qf(runtime, current);
                return;
            case 3:
                qg(runtime, current);
                return;
            case 4:
                qh(runtime, current);
                return;
            case 5:
                qi(runtime, current);
                return;
            case 6:
                qa(runtime, current, position);
                return;
            case 7:
                nt(runtime, current);
                return;
            case 8:
                nu(runtime, current);
                return;
            case 9:
                // The empty string is passed as the default value of nv's last parameter.
                nv(runtime, current, position, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                return;
            case 10:
                nw(runtime, current, position);
                return;
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                nq(runtime, current);
                return;
            case 18:
                // Whatever nr returns is copied to the output as items. No template is applied to
                // them.
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(nr(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 19:
                break;
            case 20:
                km(runtime, current);
                return;
            case 21:
            case 22:
                kn(runtime, current, position,
                    new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(0d, 3, runtime)),
                    new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("false", 1, runtime)));
                return;
            case 23:
                // -1 is passed to lb as a double.
                lb(runtime, current, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(-1d, 3, runtime)));
                return;
            case 24:
            case 25:
                lc(runtime, current, position, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                return;
            case 26:
                lu(runtime, current);
                return;
            case 27:
                // States 27 and 28 match elements on purpose and output nothing, so their whole
                // subtree is skipped.
                break;
            case 28:
                break;
            case 29:
                lt(runtime, current);
                return;
            case 30:
                ls(runtime, current);
                return;
            case 31:
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(lq(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 32:
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(lr(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 33:
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(gi(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 34:
                dr(runtime, current);
                return;
            case 35:
                am(runtime, current);
                return;
            case 36:
                ap(runtime, current);
                return;
            case 37:
                at(runtime, current);
                return;
            case 38:
                al(runtime, current);
                return;
            case 39:
                ou(runtime, current);
                return;
            default:
                // Mask 508 covers every node type from Attribute to Comment. A zero result means
                // the node is the Root or an Element, so its children are processed in this same
                // mode.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    // childPosition is 1-based and counts every child, text included. For example,
                    // the third child node receives position 3.0.
                    int childPosition = 0;
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        childPosition++;
                        ui(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                break;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 54/1 goes to bc. All other nodes get the default recursion, which
    /// copies text.
    /// </summary>
    private static void uj(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 54, 1)) {
            bc(runtime, current);
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                uj(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// Note dispatch. The attribute 48 value is compared case-sensitively with "endnote" and then
    /// "footnote". Any other value, or no value at all, falls to the default.
    /// </summary>
    private static void uk(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.XPath.XPathNavigator navigator = null;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 108, 21)) {
                navigator = SyncToNavigator(navigator, current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "endnote")) {
                    state = 2;
                } else {
                    navigator = SyncToNavigator(navigator, current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "footnote")) {
                        state = 1;
                    }
                }
            } else if (runtime.IsQNameEqual(current, 264, 21)) {
                state = 0;
            }
        }
        switch (state) {
            case 0:
                ky(runtime, current);
                return;
            case 1:
                // The 466/119 children are collected in document order and passed to iw as one
                // sequence. If there are none, the sequence is empty.
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence notes = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
                System.Xml.Xsl.Runtime.ElementContentIterator childIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
                childIterator.Create(current, runtime.GetAtomizedName(466), runtime.GetAtomizedName(119));
                while (childIterator.MoveNext()) {
                    notes.AddClone(childIterator.Current);
                }
                iw(runtime, current, notes);
                return;
            case 2:
                // The result-tree fragment text given to iq is the stylesheet path string built
                // from the two literals. "no" is the first argument passed with it.
                iq(runtime, current, runtime.TextRtfConstruction("no", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-endno" +
                            "tes.xsl"));
                return;
            default:
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        uk(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 107/8 goes to hm. Everything else recurses, and text is copied.
    /// </summary>
    private static void ul(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 107, 8)) {
            hm(runtime, current);
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ul(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// States 0 and 1 match text nodes and element 301/21 and output nothing, so text is dropped
    /// and that element's subtree is skipped.
    /// </summary>
    private static void un(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 89, 37)) {
                state = 6;
            } else if (runtime.IsQNameEqual(current, 88, 37)) {
                state = 5;
            } else if (runtime.IsQNameEqual(current, 86, 37)) {
                state = 4;
            } else if (runtime.IsQNameEqual(current, 87, 37)) {
                state = 3;
            } else if (runtime.IsQNameEqual(current, 85, 37)) {
                state = 2;
            } else if (runtime.IsQNameEqual(current, 301, 21)) {
                state = 1;
            }
        } else if ((1 << (int)current.NodeType & 112) != 0) {
            state = 0;
        }
        switch (state) {
            case 0:
                break;
            case 1:
                break;
            case 2:
                cb(runtime, current);
                return;
            case 3:
                cc(runtime, current);
                return;
            case 4:
                cd(runtime, current);
                return;
            case 5:
                cf(runtime, current);
                return;
            case 6:
                cg(runtime, current);
                return;
            default:
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        un(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                break;
        }
    }
    
    /// <summary>
    /// The same endnote and footnote split as in uk, but here text nodes go to lh instead of being
    /// copied.
    /// </summary>
    private static void uo(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.XPath.XPathNavigator navigator = null;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 47, 21)) {
                navigator = SyncToNavigator(navigator, current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "endnote")) {
                    state = 4;
                } else {
                    navigator = SyncToNavigator(navigator, current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "footnote")) {
                        state = 3;
                    }
                }
            } else if (runtime.IsQNameEqual(current, 495, 21)) {
                state = 2;
            } else if (runtime.IsQNameEqual(current, 301, 21)) {
                state = 1;
            }
        } else if ((1 << (int)current.NodeType & 112) != 0) {
            state = 0;
        }
        switch (state) {
            case 0:
                lh(runtime, current);
                return;
            case 1:
                lg(runtime, current);
                return;
            case 2:
                // ll is given only the runtime and not the matched node.
                ll(runtime);
                return;
            case 3:
                ix(runtime, current);
                return;
            case 4:
                ir(runtime, current);
                return;
            default:
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        uo(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Every rule here uses namespace index 44. An element in any other namespace falls to the
    /// default recursion.
    /// </summary>
    private static void up(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 191, 44)) {
                state = 8;
            } else if (runtime.IsQNameEqual(current, 504, 44)) {
                state = 7;
            } else if (runtime.IsQNameEqual(current, 505, 44)) {
                state = 6;
            } else if (runtime.IsQNameEqual(current, 506, 44)) {
                state = 5;
            } else if (runtime.IsQNameEqual(current, 507, 44)) {
                state = 4;
            } else if (runtime.IsQNameEqual(current, 508, 44)) {
                state = 3;
            } else if (runtime.IsQNameEqual(current, 509, 44)) {
                state = 2;
            } else if (runtime.IsQNameEqual(current, 510, 44)) {
                state = 1;
            } else if (runtime.IsQNameEqual(current, 26, 44)) {
                state = 0;
            }
        }
        switch (state) {
            case 0:
                ey(runtime, current);
                return;
            case 1:
                ez(runtime, current);
                return;
            case 2:
                fa(runtime, current);
                return;
            case 3:
                fb(runtime, current);
                return;
            case 4:
                fc(runtime, current);
                return;
            case 5:
                fe(runtime, current);
                return;
            case 6:
                ff(runtime, current);
                return;
            case 7:
                fg(runtime, current);
                return;
            case 8:
                // fh is given only the runtime and not the matched node.
                fh(runtime);
                return;
            default:
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        up(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 199/21 goes to gc. Everything else recurses, and text is copied.
    /// </summary>
    private static void uq(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 199, 21)) {
            gc(runtime, current);
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                uq(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 208/8 goes to gx, with the empty string as the default value of
    /// its last parameter.
    /// </summary>
    private static void ur(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 208, 8)) {
            gx(runtime, current, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
            return;
        }
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ur(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
}
