public static partial class WordprocessingConverter2Oox {
    // Functions
    private static void ApplyDefaultTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // One navigator is shared by every attribute and ancestor test below. Each test first
        // resets it with SyncToNavigator, because an earlier successful MoveToAttribute or
        // MoveToParent left it somewhere other than current.
        System.Xml.XPath.XPathNavigator navigator = null;
        // Used by both the 460/21 and the 24/21 branches to walk named child elements. Only one
        // branch runs per call, so sharing it is harmless.
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
        // -1 means no rule matched. Any value up to 34 can still be replaced by the draw: check
        // after the chain; states 35 to 39 cannot.
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 455, 456)) {
                navigator = SyncToNavigator(navigator, current);
                // The 455/456 element matches only when its parent is the root node, that is, when
                // it is the document element. Nested occurrences keep state -1 and are recursed
                // into.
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
                // State 33 is set by the first 461/21 child that carries a 13/21 attribute; the
                // loop stops there. If no child has that attribute, the element keeps state -1 and
                // falls to the default recursion.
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
                // For 24/21 the attribute tests run in a fixed priority order. First 462 equal to
                // "true" gives 32, then 197 equal to "none" gives 31, then 25 equal to "true"
                // gives 30. Only if all three fail is the style lookup tried.
                navigator = SyncToNavigator(navigator, current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(462), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true")) {
                    state = 32;
                } else {
                    // Repositioned because a successful MoveToAttribute on 462 whose value was not
                    // "true" left the navigator on that attribute.
                    navigator = SyncToNavigator(navigator, current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "none")) {
                        state = 31;
                    } else {
                        navigator = SyncToNavigator(navigator, current);
                        if (navigator.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true")) {
                            state = 30;
                        } else {
                            // Collects what the five lookups find for the 50/21 attribute value.
                            // If the attribute is absent, the sequence stays empty and state still
                            // ends as 26.
                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence candidates = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
                            navigator = SyncToNavigator(navigator, current);
                            // The same attribute value is given to all five lookups. Nodes found
                            // by more than one lookup are all added here, and duplicates are
                            // removed afterwards.
                            if (navigator.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                                string attributeValue = navigator.Value;
                                foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticStyle(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticListStyle(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticPageLayout(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticDateStyle(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                                foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticTimeStyle(runtime, current, attributeValue)) {
                                    candidates.AddClone(node);
                                }
                            }
                            // DocOrderDistinct sorts the candidates into document order and drops
                            // duplicates, so ordered[0] is the earliest match in the document,
                            // whichever lookup found it.
                            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ordered = runtime.DocOrderDistinct(candidates);
                            // 26 is the fallback for a 24/21 element that passed none of the
                            // attribute tests. It becomes 29 only when the first style has a 107/8
                            // child with attribute 463/8 equal to "true".
                            state = 26;
                            if (ordered.Count > 0) {
                                // Only the first candidate is examined; later matches in document
                                // order are ignored even if they would qualify.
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
                // State 39 is above 34, so the draw: check below cannot override the WriteTable
                // rule.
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
                // This rule needs all of the following: a 13/4 attribute, a value outside the
                // excluded names, and a position as a direct child of 2/1 under a 0/1 document
                // element. If any part fails, state stays -1 and the element is recursed into like
                // any unmatched node.
                navigator = SyncToNavigator(navigator, current);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(4))) {
                    string propertyName = navigator.Value;
                    // Any name equal to one of these literals, including an empty name, is skipped
                    // here and gets the default recursion instead of WriteCustomProperty.
                    if (!string.Equals(propertyName, "")
                            && !string.Equals(propertyName, "Company")
                            && !string.Equals(propertyName, "Manager")
                            && !string.Equals(propertyName, "HyperlinkBase")
                            && !string.Equals(propertyName, "Category")
                            && !string.Equals(propertyName, "Content Status")) {
                        navigator = SyncToNavigator(navigator, current);
                        // Climbs three levels, each step checked in sequence. For example, a 3/4
                        // element inside 2/1 inside 0/1 at the root passes, while one nested a
                        // level deeper fails at the third MoveToParent check.
                        if (navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(navigator, 2, 1)
                                && navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(navigator, 0, 1)
                                && navigator.MoveToParent() && navigator.NodeType == System.Xml.XPath.XPathNodeType.Root) {
                            state = 6;
                        }
                    }
                }
            } else if (runtime.IsQNameEqual(current, 188, 4)) {
                // For attributes, states 0 to 5 below pick the writer by attribute name alone,
                // with no test on the value or the parent.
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
            // The mask 112 covers Text, SignificantWhitespace and Whitespace. All three are
            // suppressed in this mode (case 19) unless the draw: check overrides the state.
            state = 19;
        }
        // Mask 13 excludes Root, Attribute and Namespace nodes, so the draw: override applies to
        // elements and to other non-attribute nodes. It also applies to nodes no rule matched
        // (state -1), because -1 is not above 34.
        if (state <= 34 && (1 << (int)current.NodeType & 13) == 0) {
            string prefix = current.Prefix;
            string localName = current.LocalName;
            // Builds prefix:local, or just the local name when there is no prefix. For example,
            // prefix "draw" with local name "a" gives "draw:a".
            string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
            // Contains tests for the substring anywhere in the qualified name, not only as the
            // prefix.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(qualifiedName, "draw:")) {
                System.Xml.Xsl.Runtime.ParentIterator parentIterator = new System.Xml.Xsl.Runtime.ParentIterator();
                // ParentIterator looks only at the immediate parent, filtered by name 56. A node
                // whose parent has a different name keeps its earlier state.
                parentIterator.Create(current, runtime.GetNameFilter(56));
                if (parentIterator.MoveNext()) {
                    state = 34;
                }
            }
        }
        // Cases that return have handed the node to a writer. Cases that break produce no further
        // output for this node and skip its children.
        switch (state) {
            case 0:
                WriteParagraphsProperty(runtime, current);
                return;
            case 1:
                WritePagesProperty(runtime, current);
                return;
            case 2:
                WriteCharactersWithSpacesProperty(runtime, current);
                return;
            case 3:
                WriteDocumentStatistics(runtime, current);
                return;
            case 4:
                WriteWordsProperty(runtime, current);
                return;
            case 5:
                WriteCharactersProperty(runtime, current);
                return;
            case 6:
                WriteCustomProperty(runtime, current, position);
                return;
            case 7:
                WriteCoreTitle(runtime, current);
                return;
            case 8:
                WriteCoreSubject(runtime, current);
                return;
            case 9:
                // WriteCoreModified receives an empty-string atomic value as its last argument.
                WriteCoreModified(runtime, current, position, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                return;
            case 10:
                WriteCoreLastModifiedBy(runtime, current, position);
                return;
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                // Seven different element rules (states 11 to 17) share the same writer,
                // WriteIndexBody.
                WriteIndexBody(runtime, current);
                return;
            case 18:
                // Whatever SoftPageBreakParagraph returns is copied to the output as items. No template is applied to
                // them.
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(SoftPageBreakParagraph(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 19:
                // Text and whitespace nodes produce no output in this mode, so text reaches the
                // output only through the writers called above.
                break;
            case 20:
                WriteOfficeBody(runtime, current);
                return;
            case 21:
            case 22:
                // WriteParagraphOrHeading gets the double 0 and the string "false" for its two
                // trailing parameters. States 21 and 22 (elements 28/21 and 27/21) are treated the
                // same way.
                WriteParagraphOrHeading(runtime, current, position,
                    new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(0d, 3, runtime)),
                    new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("false", 1, runtime)));
                return;
            case 23:
                // -1 is passed to WriteListItems as a double.
                WriteListItems(runtime, current, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(-1d, 3, runtime)));
                return;
            case 24:
            case 25:
                // List items (state 24) and state 25 elements both get an empty string for the
                // last parameter.
                WriteListItemContent(runtime, current, position, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                return;
            case 26:
                WriteUnprotectedSectionContent(runtime, current);
                return;
            case 27:
                // Elements 30/21 (state 27) and 79/1 (state 28) are dropped together with their
                // whole subtree: no output and no recursion.
                break;
            case 28:
                break;
            case 29:
                // Reached only when the first style found for the section has the 463/8 flag set
                // to "true".
                WriteEditableSectionContent(runtime, current);
                return;
            case 30:
                WriteProtectedSection(runtime, current);
                return;
            case 31:
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(UndisplayedSectionParagraph(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 32:
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(HiddenSectionParagraph(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 33:
                // The matched 460/21 element itself is not passed on; only the items
                // UserFieldBookmarks returns are written.
                foreach (System.Xml.XPath.XPathItem item in System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(UserFieldBookmarks(runtime))) {
                    output.WriteItem(item);
                }
                break;
            case 34:
                WriteDrawingParagraph(runtime, current);
                return;
            case 35:
                ReportFormatChangeStart(runtime, current);
                return;
            case 36:
                IgnoreChangeEnd(runtime, current);
                return;
            case 37:
                WriteDeletedParagraphs(runtime, current);
                return;
            case 38:
                WritePackageArchive(runtime, current);
                return;
            case 39:
                WriteTable(runtime, current);
                return;
            default:
                // Mask 508 covers every node type except Root and Element, so only those two kinds
                // recurse into their children.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    int childPosition = 0;
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        // Positions are 1-based, counted over the content children only. For
                        // example, the third child is passed position 3.0.
                        childPosition++;
                        ApplyDefaultTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    // Mask 395 excludes Root, Element, Namespace, ProcessingInstruction and
                    // Comment. So only Attribute, Text and whitespace nodes have their value
                    // written. In this mode text and whitespace were already caught by case 19,
                    // which leaves attribute values.
                    output.WriteString(current.Value);
                }
                break;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 54/1 goes to WriteComment. All other nodes get the default recursion, which
    /// copies text.
    /// </summary>
    private static void ApplyAnnotationTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The single rule here is tested before the node-type dispatch, so a matching element
        // never has its children visited in this mode.
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 54, 1)) {
            WriteComment(runtime, current);
            return;
        }
        // Unlike the default mode, this mode has no text-suppressing rule, so text and whitespace
        // children are written out as plain strings.
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ApplyAnnotationTemplates(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// Dispatches note-configuration elements. Element 108/21 splits by the value of its 48/21
    /// attribute; element 264/21 goes to WriteNoteRefRun.
    /// </summary>
    private static void ApplyNotesConfigurationTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.XPath.XPathNavigator navigator = null;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 108, 21)) {
                navigator = SyncToNavigator(navigator, current);
                // A 108/21 element whose 48/21 value is neither "endnote" nor "footnote", or that
                // has no such attribute, keeps state -1 and is recursed into.
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "endnote")) {
                    state = 2;
                } else {
                    navigator = SyncToNavigator(navigator, current);
                    // The attribute is read again after a fresh SyncToNavigator, because the first
                    // read may have left the navigator on the attribute.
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
                WriteNoteRefRun(runtime, current);
                return;
            case 1:
                // The 466/119 children are collected in document order and passed to WriteFootnoteProperties as one
                // sequence. If there are none, the sequence is empty.
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence notes = new System.Xml.Xsl.Runtime.XmlQueryNodeSequence();
                System.Xml.Xsl.Runtime.ElementContentIterator childIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
                childIterator.Create(current, runtime.GetAtomizedName(466), runtime.GetAtomizedName(119));
                while (childIterator.MoveNext()) {
                    notes.AddClone(childIterator.Current);
                }
                WriteFootnoteProperties(runtime, current, notes);
                return;
            case 2:
                // The result-tree fragment text given to WriteEndnoteProperties is the stylesheet path string built
                // from the two literals. "no" is the first argument passed with it.
                WriteEndnoteProperties(runtime, current, runtime.TextRtfConstruction("no", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-endno" +
                            "tes.xsl"));
                return;
            default:
                // Mask 508 leaves Root and Element; these recurse with the same mode, so nested
                // 108/21 or 264/21 elements are still found.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        ApplyNotesConfigurationTemplates(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    // Attribute, text and whitespace values are copied as strings; comments and
                    // processing instructions produce nothing.
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 107/8 goes to WriteSectionColumns. Everything else recurses, and text is copied.
    /// </summary>
    private static void ApplySectionPropertiesTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Only a 107/8 element is handled; WriteSectionColumns gets it, and its children are not
        // visited by this mode.
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 107, 8)) {
            WriteSectionColumns(runtime, current);
            return;
        }
        // Everything else recurses (root and element) or has its value copied (attribute, text,
        // whitespace).
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ApplySectionPropertiesTemplates(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// Maps shape elements in the 37 namespace to their writers and drops text, whitespace and
    /// 301/21 elements. Unmatched elements are recursed into so that shapes nested at any depth are
    /// reached.
    /// </summary>
    private static void ApplyDrawingShapeTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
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
            // Text and whitespace are matched here and produce nothing, so in this mode text is
            // never copied.
            state = 0;
        }
        switch (state) {
            case 0:
                // Both this case and case 1 (element 301/21) stop with no output, and children are
                // not visited.
                break;
            case 1:
                break;
            case 2:
                WriteVmlShape(runtime, current);
                return;
            case 3:
                WriteEllipseShape(runtime, current);
                return;
            case 4:
                WriteRectangleTextBox(runtime, current);
                return;
            case 5:
                WriteLineShape(runtime, current);
                return;
            case 6:
                WriteConnectorShape(runtime, current);
                return;
            default:
                // Root and element nodes without a rule recurse with the same mode.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        ApplyDrawingShapeTemplates(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                break;
        }
    }
    
    /// <summary>
    /// The same endnote and footnote split as in ApplyNotesConfigurationTemplates, but here text nodes go to WritePreservedText instead of being
    /// copied.
    /// </summary>
    private static void ApplyNoteReferenceTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.XPath.XPathNavigator navigator = null;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            // A 47/21 element whose 48/21 attribute is missing or has another value falls to the
            // default recursion.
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
                // Element 495/21 is handled without reading any of its content.
                state = 2;
            } else if (runtime.IsQNameEqual(current, 301, 21)) {
                state = 1;
            }
        } else if ((1 << (int)current.NodeType & 112) != 0) {
            // Mask 112 selects Text, SignificantWhitespace and Whitespace; all three go to
            // WritePreservedText.
            state = 0;
        }
        switch (state) {
            case 0:
                WritePreservedText(runtime, current);
                return;
            case 1:
                // In this mode 301/21 is written out, whereas the drawing-shape mode drops the
                // same element.
                WriteSpacesAsText(runtime, current);
                return;
            case 2:
                // WriteTabElement is given only the runtime and not the matched node.
                WriteTabElement(runtime);
                return;
            case 3:
                WriteFootnoteReference(runtime, current);
                return;
            case 4:
                WriteEndnoteReference(runtime, current);
                return;
            default:
                // Only root and element nodes recurse. Text never reaches the copy branch here
                // because case 0 takes it first.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        ApplyNoteReferenceTemplates(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Sends each form-control element in namespace 44 to its writer. This mode has no rule for
    /// text, so text inside unmatched elements is copied by the default branch.
    /// </summary>
    private static void ApplyFormControlTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        int state = -1;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            // The chain compares names only, so each of the nine element names maps to exactly one
            // writer, with no attribute conditions.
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
                WriteLegacyFormField(runtime, current);
                return;
            case 1:
                WriteNumberFormField(runtime, current);
                return;
            case 2:
                WriteFormattedTextFormField(runtime, current);
                return;
            case 3:
                WritePasswordFormField(runtime, current);
                return;
            case 4:
                WriteTextAreaFormField(runtime, current);
                return;
            case 5:
                WriteComboBoxFormField(runtime, current);
                return;
            case 6:
                WriteListBoxFormField(runtime, current);
                return;
            case 7:
                WriteCheckBoxFormField(runtime, current);
                return;
            case 8:
                // ReportButtonFormControl is given only the runtime and not the matched node.
                ReportButtonFormControl(runtime);
                return;
            default:
                // Unmatched root and element nodes recurse, so form controls nested inside other
                // elements are still dispatched.
                if ((1 << (int)current.NodeType & 508) == 0) {
                    System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        ApplyFormControlTemplates(runtime, contentIterator.Current);
                    }
                } else if ((1 << (int)current.NodeType & 395) == 0) {
                    // Text, whitespace and attribute values are written as strings; comments and
                    // processing instructions are skipped.
                    output.WriteString(current.Value);
                }
                return;
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 199/21 goes to WriteUserFieldSetField. Everything else recurses, and text is copied.
    /// </summary>
    private static void ApplyUserFieldDeclTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Checked before the node-type dispatch, so a 199/21 element's children are left to
        // WriteUserFieldSetField.
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 199, 21)) {
            WriteUserFieldSetField(runtime, current);
            return;
        }
        // The walk continues through root and element nodes so that 199/21 elements at any depth
        // are found.
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ApplyUserFieldDeclTemplates(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
    
    /// <summary>
    /// Single-rule mode: element 208/8 goes to WriteTextProperties, with the empty string as the default value of
    /// its last parameter.
    /// </summary>
    private static void ApplyTextPropertiesTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // WriteTextProperties receives the matched element plus an empty-string item sequence for
        // its trailing parameter.
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element && runtime.IsQNameEqual(current, 208, 8)) {
            WriteTextProperties(runtime, current, new System.Xml.Xsl.Runtime.XmlQueryItemSequence(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
            return;
        }
        // Nodes other than 208/8 elements recurse or are copied, so any text met on the way to a
        // 208/8 element also appears in the output.
        if ((1 << (int)current.NodeType & 508) == 0) {
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = new System.Xml.Xsl.Runtime.ContentIterator();
            contentIterator.Create(current);
            while (contentIterator.MoveNext()) {
                ApplyTextPropertiesTemplates(runtime, contentIterator.Current);
            }
        } else if ((1 << (int)current.NodeType & 395) == 0) {
            output.WriteString(current.Value);
        }
    }
}
