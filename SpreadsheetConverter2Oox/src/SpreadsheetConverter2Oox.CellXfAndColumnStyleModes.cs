public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Applies the template rules for the current node while the caller's fourteen settings are in
    /// scope. An element named by atomized names 14/15 whose attribute 16/15 equals "table-cell"
    /// goes to WriteCellStyleXf with the settings. An element named 263/27 produces nothing. Every other node
    /// falls to the built-in rules, which recurse through ApplyDefaultCellXfTemplates, not ApplyAutomaticStyleXfTemplates. The settings therefore
    /// reach only a cell met directly at this level. A cell nested under a non-matching element is
    /// handled by ApplyDefaultCellXfTemplates and gets empty strings instead.
    /// </summary>
    private static void ApplyAutomaticStyleXfTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position, System.Xml.XPath.XPathNavigator param1, System.Xml.XPath.XPathNavigator param2, System.Xml.XPath.XPathNavigator param3, System.Xml.XPath.XPathNavigator param4, System.Xml.XPath.XPathNavigator param5, System.Xml.XPath.XPathNavigator param6, System.Xml.XPath.XPathNavigator param7, System.Xml.XPath.XPathNavigator param8, System.Xml.XPath.XPathNavigator param9, System.Xml.XPath.XPathNavigator param10, System.Xml.XPath.XPathNavigator param11, System.Xml.XPath.XPathNavigator param12, System.Xml.XPath.XPathNavigator param13, System.Xml.XPath.XPathNavigator param14) {
        // attributeNavigator starts null and is set only after the element name test passes. The
        // attribute move is made on it, not on current, so current stays on the element for every
        // call that follows.
        System.Xml.XPath.XPathNavigator attributeNavigator = default;
        // Every sequence local starts null at each call, so nothing built for one cell is carried
        // into the handling of the next.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence paramSeq1 = default, paramSeq2 = default, paramSeq3 = default, paramSeq4 = default, paramSeq5 = default, paramSeq6 = default, paramSeq7 = default, paramSeq8 = default, paramSeq9 = default, paramSeq10 = default, paramSeq11 = default, paramSeq12 = default, paramSeq13 = default, paramSeq14 = default, childSeq = default;
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptySeq1 = default, emptySeq2 = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence childSeq2 = default;
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator2 = default;
        System.Xml.Xsl.Runtime.ContentIterator contentIterator = default;
        // output is read once here and used only by the built-in rules below, which write text and
        // attribute values.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // templateKind records the chosen rule: 1 is a cell, 0 is an element named 263/27, and -1
        // is no match, which falls to the built-in rules.
        int templateKind;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            // Example: an element named 14/15 whose attribute 16/15 is "paragraph" gets -1 below.
            // It is then walked like any unmatched element, and its children go through
            // ApplyDefaultCellXfTemplates.
            if (runtime.IsQNameEqual(current, 14, 15)) {
                attributeNavigator = SyncToNavigator(attributeNavigator, current);
                // MoveToAttribute returns false when the attribute is absent, and &&
                // short-circuits, so Value is read only once the navigator sits on the attribute.
                // string.Equals compares ordinally and case-sensitively, so "Table-Cell" also
                // yields -1.
                templateKind = attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attributeNavigator.Value, "table-cell") ? 1 : -1;
            }
            else {
                // The 263/27 test runs only when the name is not 14/15, so the two rules never
                // compete for the same element.
                templateKind = !runtime.IsQNameEqual(current, 263, 27) ? -1 : 0;
            }
        }
        else {
            // Text, attribute, comment and other non-element nodes go straight to the built-in
            // rules.
            templateKind = -1;
        }
        switch (templateKind) {
            // Nothing is written and no child is visited, so any cell inside a 263/27 element is
            // skipped by this mode as well.
            case 0:
                break;
            case 1:
                // Each setting is wrapped as a node sequence in the same order WriteCellStyleXf expects its
                // first fourteen parameters. Reordering these lines swaps settings silently.
                paramSeq1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq1, param1);
                paramSeq2 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq2, param2);
                paramSeq3 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq3, param3);
                paramSeq4 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq4, param4);
                paramSeq5 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq5, param5);
                paramSeq6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq6, param6);
                paramSeq7 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq7, param7);
                paramSeq8 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq8, param8);
                paramSeq9 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq9, param9);
                paramSeq10 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq10, param10);
                paramSeq11 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq11, param11);
                paramSeq12 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq12, param12);
                paramSeq13 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq13, param13);
                paramSeq14 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq14, param14);
                // childSeq collects only the cell's direct child elements named 407/139, not
                // deeper descendants. A cell with no such child passes an empty sequence in slot
                // 15.
                childSeq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(childSeq);
                // ElementContentIterator yields the element children that match the given local
                // name and namespace, in document order.
                childIterator.Create(current, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIterator.MoveNext()) {
                    // AddClone stores a copy of the navigator, because the iterator moves its
                    // Current on each MoveNext.
                    childSeq.AddClone(childIterator.Current);
                }
                // These two empty strings fill WriteCellStyleXf slots 16 and 17, which sit between
                // the two child sequences.
                emptySeq1 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq1, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq2 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq2, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                // The same children are gathered a second time into a separate sequence, so the
                // two WriteCellStyleXf arguments never share one sequence object.
                childSeq2 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(childSeq2);
                // A second iterator starts again from the cell's first child, rather than resuming
                // childIterator, which is already exhausted. Slot 18 therefore gets the same nodes
                // as slot 15.
                childIterator2.Create(current, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIterator2.MoveNext()) {
                    childSeq2.AddClone(childIterator2.Current);
                }
                // WriteCellStyleXf does all output for the cell. The return skips the built-in rules, so the
                // cell's text is not also copied here.
                WriteCellStyleXf(runtime, current, position, paramSeq1, paramSeq2, paramSeq3, paramSeq4, paramSeq5, paramSeq6, paramSeq7, paramSeq8, paramSeq9, paramSeq10, paramSeq11, paramSeq12, paramSeq13, paramSeq14, childSeq, emptySeq1, emptySeq2, childSeq2);
                return;
            default:
                // The mask tests XPathNodeType bits. 508 covers Attribute through Comment, so only
                // Root and Element recurse. Example: an Element is 1, 1<<1 is 2, and 2 & 508 is 0,
                // so it recurses. Text is 4, 1<<4 is 16, and 16 & 508 is 16, so the else branch
                // runs.
                if (((1 << (int)current.NodeType) & 508) == 0) {
                    // childPosition is 1-based. The first child is passed position 1.0, matching
                    // XSLT position() numbering.
                    int childPosition = 0;
                    // ContentIterator visits every child node, including text and comments, and
                    // each one is sent back through template matching.
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        childPosition = childPosition + 1;
                        // Recursion goes to ApplyDefaultCellXfTemplates, which takes no settings. From this point down,
                        // nested cells see empty strings in place of the caller's values.
                        ApplyDefaultCellXfTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                    }
                }
                else {
                    // 395 sets the Root, Element, Namespace, ProcessingInstruction and Comment
                    // bits. Attribute, Text and both whitespace kinds are written, and the rest
                    // are dropped. Example: a ProcessingInstruction is 7, 1<<7 is 128, and 128 &
                    // 395 is 128, so nothing is written.
                    if (((1 << (int)current.NodeType) & 395) == 0) {
                        // This mode uses WriteStringUnchecked, while ApplyDefaultCellXfTemplates
                        // and ApplyNamedStyleXfTemplates use WriteString, so a change here affects
                        // only this entry.
                        output.WriteStringUnchecked(current.Value);
                    }
                }
                // The built-in path writes nothing around the node itself. It outputs only child
                // results or the node's own string value.
                break;
        }
    }
    
    /// <summary>
    /// This is the mode's entry without settings. Its matching is the same as ApplyAutomaticStyleXfTemplates, but a matched
    /// cell receives empty strings in all fourteen setting slots.
    /// </summary>
    private static void ApplyDefaultCellXfTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position) {
        System.Xml.XPath.XPathNavigator attributeNavigator = default;
        // Fourteen separate empty-string sequences are built, one per setting slot, so each
        // argument has its own object, as in ApplyAutomaticStyleXfTemplates.
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptySeq1 = default, emptySeq2 = default, emptySeq3 = default, emptySeq4 = default, emptySeq5 = default, emptySeq6 = default, emptySeq7 = default, emptySeq8 = default, emptySeq9 = default, emptySeq10 = default, emptySeq11 = default, emptySeq12 = default, emptySeq13 = default, emptySeq14 = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence childSeq = default;
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptySeq15 = default, emptySeq16 = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence childSeq2 = default;
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator2 = default;
        System.Xml.Xsl.Runtime.ContentIterator contentIterator = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // templateKind uses the same codes as ApplyAutomaticStyleXfTemplates: 1 for a cell, 0 for
        // an element named 263/27, and -1 for the built-in rules.
        int templateKind;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            // These are the same name and attribute tests as ApplyAutomaticStyleXfTemplates, so both entries agree on what
            // counts as a cell.
            if (runtime.IsQNameEqual(current, 14, 15)) {
                attributeNavigator = SyncToNavigator(attributeNavigator, current);
                templateKind = attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attributeNavigator.Value, "table-cell") ? 1 : -1;
            }
            else {
                templateKind = !runtime.IsQNameEqual(current, 263, 27) ? -1 : 0;
            }
        }
        else {
            templateKind = -1;
        }
        switch (templateKind) {
            // The whole 263/27 subtree is dropped here as well, so a cell under it reaches
            // WriteCellStyleXf from neither entry.
            case 0:
                break;
            case 1:
                // Each setting slot receives a one-item sequence holding the empty string, in
                // place of the node sequence that ApplyAutomaticStyleXfTemplates would pass there.
                emptySeq1 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq1, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq2 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq2, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq3 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq3, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq4 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq4, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq5 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq5, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq6 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq6, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq7 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq7, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq8 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq8, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq9 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq9, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq10 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq10, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq11 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq11, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq12 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq12, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq13 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq13, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq14 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq14, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                childSeq = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(childSeq);
                // Children named 407/139 are gathered as in ApplyAutomaticStyleXfTemplates, so a cell's content is found the
                // same way whether or not settings were given.
                childIterator.Create(current, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIterator.MoveNext()) {
                    childSeq.AddClone(childIterator.Current);
                }
                // As in ApplyAutomaticStyleXfTemplates, slots 16 and 17 receive empty strings
                // between the two child sequences.
                emptySeq15 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq15, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq16 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq16, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                childSeq2 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(childSeq2);
                // The second walk restarts from the first child, giving slot 18 its own sequence
                // holding the same nodes as slot 15.
                childIterator2.Create(current, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIterator2.MoveNext()) {
                    childSeq2.AddClone(childIterator2.Current);
                }
                // Argument order: slots 1 to 14 are empty strings, 15 is childSeq, 16 and 17 are
                // empty strings, and 18 is childSeq2.
                WriteCellStyleXf(runtime, current, position, emptySeq1, emptySeq2, emptySeq3, emptySeq4, emptySeq5, emptySeq6, emptySeq7, emptySeq8, emptySeq9, emptySeq10, emptySeq11, emptySeq12, emptySeq13, emptySeq14, childSeq, emptySeq15, emptySeq16, childSeq2);
                return;
            default:
                // The masks match ApplyAutomaticStyleXfTemplates: Root and Element recurse, while
                // Attribute, Text and whitespace values are written.
                if (((1 << (int)current.NodeType) & 508) == 0) {
                    int childPosition = 0;
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        childPosition = childPosition + 1;
                        // Recursion stays in this method, so once a walk enters
                        // ApplyDefaultCellXfTemplates, every deeper cell also gets empty settings,
                        // whichever entry began the walk.
                        ApplyDefaultCellXfTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                    }
                }
                else {
                    if (((1 << (int)current.NodeType) & 395) == 0) {
                        // This step uses WriteString, the checked form, unlike
                        // ApplyAutomaticStyleXfTemplates at the same step.
                        output.WriteString(current.Value);
                    }
                }
                break;
        }
    }
    
    /// <summary>
    /// In this mode a cell (14/15 with attribute "table-cell") goes to WriteNamedCellStyle with only its node and
    /// position. Every other node gets the built-in rules. No element is suppressed here, because
    /// no 263/27 rule exists in this mode.
    /// </summary>
    private static void ApplyCellStyleEntryTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position) {
        // As in the other modes, attributeNavigator carries the attribute move so that current is
        // left on the element.
        System.Xml.XPath.XPathNavigator attributeNavigator = default;
        System.Xml.Xsl.Runtime.ContentIterator contentIterator = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Only two values occur here: 0 for a cell and -1 for everything else.
        int templateKind;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 14, 15)) {
                attributeNavigator = SyncToNavigator(attributeNavigator, current);
                // Example: a "table-cell" element nested three levels under unmatched elements
                // still reaches this test, because the built-in path below recurses into this same
                // method.
                templateKind = attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attributeNavigator.Value, "table-cell") ? 0 : -1;
            }
            else {
                templateKind = -1;
            }
        }
        else {
            templateKind = -1;
        }
        if (templateKind == 0) {
            // Only the node and its position reach WriteNamedCellStyle. The cell's children are
            // not walked here, so any cell nested inside a matched cell is not visited by this
            // method.
            WriteNamedCellStyle(runtime, current, position);
        }
        else {
            // Root and Element recurse under the 508 mask, as in the other modes. Other node kinds
            // go to the 395 test below.
            if (((1 << (int)current.NodeType) & 508) == 0) {
                int childPosition = 0;
                contentIterator.Create(current);
                while (contentIterator.MoveNext()) {
                    childPosition = childPosition + 1;
                    // Recursion stays in ApplyCellStyleEntryTemplates, so cells at any depth reach WriteNamedCellStyle.
                    ApplyCellStyleEntryTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                }
            }
            else {
                if (((1 << (int)current.NodeType) & 395) == 0) {
                    // Attribute, Text and whitespace values are written with the checked
                    // WriteString, and comments, processing instructions and namespace nodes are
                    // dropped.
                    output.WriteString(current.Value);
                }
            }
        }
    }
    
    /// <summary>
    /// Only an element named 132/8 matches. It goes to WriteColumnDefaultCellStyles with param1 as a node sequence and an
    /// empty string for em's second setting.
    /// </summary>
    private static void ApplyColumnStyleTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position, System.Xml.XPath.XPathNavigator param1) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence paramSeq1 = default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptySeq = default;
        // The nested conditional yields 0 only for an element named 132/8, and non-elements and
        // other names yield -1. Unlike the cell modes, no attribute is checked here.
        if ((current.NodeType != System.Xml.XPath.XPathNodeType.Element ? -1 : !runtime.IsQNameEqual(current, 132, 8) ? -1 : 0) == 0) {
            // param1 becomes a one-node sequence for the first setting of
            // WriteColumnDefaultCellStyles.
            paramSeq1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq1, param1);
            // From this entry, the second setting is always the empty string.
            emptySeq = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // The matched element's children are not walked here. Whatever happens below it is
            // left to WriteColumnDefaultCellStyles.
            WriteColumnDefaultCellStyles(runtime, current, position, paramSeq1, emptySeq);
        }
        else {
            // childPosition is 1-based, as in the other modes.
            int childPosition;
            System.Xml.Xsl.Runtime.ContentIterator contentIterator = default;
            // The 508 mask sends only Root and Element nodes into the child walk.
            if (((1 << (int)current.NodeType) & 508) == 0) {
                childPosition = 0;
                contentIterator.Create(current);
                while (contentIterator.MoveNext()) {
                    childPosition++;
                    // Children are handed to ApplyColumnStyleModeTemplates, not back to ApplyColumnStyleTemplates. param1 is therefore not passed
                    // below an unmatched node.
                    ApplyColumnStyleModeTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                }
            }
            else {
                if (((1 << (int)current.NodeType) & 395) == 0) {
                    // Like ApplyAutomaticStyleXfTemplates, this mode writes leftover attribute,
                    // text and whitespace values with WriteStringUnchecked.
                    output.WriteStringUnchecked(current.Value);
                }
            }
        }
    }
    
    /// <summary>
    /// This is the same matching as ApplyAutomaticStyleXfTemplates, but it takes sixteen settings and passes them straight
    /// into kz's slots. Here there are no child sequences. Slots 10 and 11 get empty strings, and
    /// params 10 through 16 fill the last seven slots.
    /// </summary>
    private static void ApplyNamedStyleXfTemplates(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, double position, System.Xml.XPath.XPathNavigator param1, System.Xml.XPath.XPathNavigator param2, System.Xml.XPath.XPathNavigator param3, System.Xml.XPath.XPathNavigator param4, System.Xml.XPath.XPathNavigator param5, System.Xml.XPath.XPathNavigator param6, System.Xml.XPath.XPathNavigator param7, System.Xml.XPath.XPathNavigator param8, System.Xml.XPath.XPathNavigator param9, System.Xml.XPath.XPathNavigator param10, System.Xml.XPath.XPathNavigator param11, System.Xml.XPath.XPathNavigator param12, System.Xml.XPath.XPathNavigator param13, System.Xml.XPath.XPathNavigator param14, System.Xml.XPath.XPathNavigator param15, System.Xml.XPath.XPathNavigator param16) {
        System.Xml.XPath.XPathNavigator attributeNavigator = default;
        // params 1 to 9 are wrapped as one-node sequences, and params 10 to 16 are declared
        // separately because two empty strings come between them in the call.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence paramSeq1 = default, paramSeq2 = default, paramSeq3 = default, paramSeq4 = default, paramSeq5 = default, paramSeq6 = default, paramSeq7 = default, paramSeq8 = default, paramSeq9 = default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence emptySeq1 = default, emptySeq2 = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence paramSeq10 = default, paramSeq11 = default, paramSeq12 = default, paramSeq13 = default, paramSeq14 = default, paramSeq15 = default, paramSeq16 = default;
        System.Xml.Xsl.Runtime.ContentIterator contentIterator = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The codes match ApplyAutomaticStyleXfTemplates: 1 for a cell, 0 for a 263/27 element,
        // and -1 for the built-in rules.
        int templateKind;
        if (current.NodeType == System.Xml.XPath.XPathNodeType.Element) {
            if (runtime.IsQNameEqual(current, 14, 15)) {
                attributeNavigator = SyncToNavigator(attributeNavigator, current);
                // The cell test is identical to the other cell modes, so the same elements count
                // as cells from every entry.
                templateKind = attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attributeNavigator.Value, "table-cell") ? 1 : -1;
            }
            else {
                // A 263/27 element is matched only when the 14/15 name test fails.
                templateKind = !runtime.IsQNameEqual(current, 263, 27) ? -1 : 0;
            }
        }
        else {
            templateKind = -1;
        }
        switch (templateKind) {
            // The 263/27 subtree produces no output and no child visits.
            case 0:
                break;
            case 1:
                // params 1 to 9 go to WriteCellStyleXf slots 1 to 9 in the same order.
                paramSeq1 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq1, param1);
                paramSeq2 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq2, param2);
                paramSeq3 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq3, param3);
                paramSeq4 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq4, param4);
                paramSeq5 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq5, param5);
                paramSeq6 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq6, param6);
                paramSeq7 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq7, param7);
                paramSeq8 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq8, param8);
                paramSeq9 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq9, param9);
                // Slots 10 and 11 are where ApplyAutomaticStyleXfTemplates passes its param10 and
                // param11, so those two settings are always empty from this entry.
                emptySeq1 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq1, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                emptySeq2 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptySeq2, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                // Params 10 through 16 fill the slots that ApplyAutomaticStyleXfTemplates and ApplyDefaultCellXfTemplates use for child sequences and
                // extra strings.
                paramSeq10 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq10, param10);
                paramSeq11 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq11, param11);
                paramSeq12 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq12, param12);
                paramSeq13 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq13, param13);
                paramSeq14 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq14, param14);
                paramSeq15 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq15, param15);
                paramSeq16 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(paramSeq16, param16);
                // No children are collected on this path, so WriteCellStyleXf receives only what the caller
                // supplied.
                WriteCellStyleXf(runtime, current, position, paramSeq1, paramSeq2, paramSeq3, paramSeq4, paramSeq5, paramSeq6, paramSeq7, paramSeq8, paramSeq9, emptySeq1, emptySeq2, paramSeq10, paramSeq11, paramSeq12, paramSeq13, paramSeq14, paramSeq15, paramSeq16);
                return;
            default:
                // The masks are the same as in the other modes, so Root and Element recurse.
                if (((1 << (int)current.NodeType) & 508) == 0) {
                    int childPosition = 0;
                    contentIterator.Create(current);
                    while (contentIterator.MoveNext()) {
                        childPosition = childPosition + 1;
                        // As in ApplyAutomaticStyleXfTemplates, descendants go through ApplyDefaultCellXfTemplates and lose every setting passed to
                        // this function.
                        ApplyDefaultCellXfTemplates(runtime, contentIterator.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childPosition));
                    }
                }
                else {
                    if (((1 << (int)current.NodeType) & 395) == 0) {
                        // Attribute, Text and whitespace values are written with the checked
                        // WriteString, and comments, processing instructions and namespace nodes
                        // produce nothing.
                        output.WriteString(current.Value);
                    }
                }
                break;
        }
    }
}
