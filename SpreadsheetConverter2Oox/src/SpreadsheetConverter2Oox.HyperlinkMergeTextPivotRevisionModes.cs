/*
 * Walks an XPath node tree for a spreadsheet conversion and sends each node to a named writer
 * based on its element name, with a fallback that follows the XSLT built-in rules. Each method
 * checks the node's kind and its qualified name through runtime.IsQNameEqual and records a branch
 * number. The switch then calls one writer, outputs nothing, or takes the default. The default
 * visits the children of a root or element node and writes the string value of text-like nodes to
 * the shared runtime.Output. Node parameters are wrapped into one-item sequences, and slots with
 * no value get a single empty string item. Several methods pass children to a separate
 * parameterless companion, so their parameters reach only the node they are called on.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// Handles node for cell-format output. An element matching indices 14/15 whose attribute
    /// (16,15) equals "table-cell" goes to WriteCellStyleXf with the fourteen parameters. An
    /// element matching 263/27 produces no output and its subtree is skipped. Every other node
    /// takes the default rule. No branch drops text-like nodes, so a text node passed in directly
    /// has its value written.
    /// </summary>
    private static void ApplyHyperlinkXfTemplates(XmlQueryRuntime runtime, XPathNavigator node, double position, XPathNavigator param1, XPathNavigator param2, XPathNavigator param3, XPathNavigator param4, XPathNavigator param5, XPathNavigator param6, XPathNavigator param7, XPathNavigator param8, XPathNavigator param9, XPathNavigator param10, XPathNavigator param11, XPathNavigator param12, XPathNavigator param13, XPathNavigator param14) {
        XPathNavigator navigator = default(XPathNavigator);
        XmlQueryNodeSequence sequence1 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence2 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence3 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence4 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence5 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence6 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence7 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence8 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence9 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence items1 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items2 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence sequence10 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence11 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence12 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence13 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence14 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence items3 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence children = default(XmlQueryNodeSequence);
        ElementContentIterator childIterator = default(ElementContentIterator);
        ContentIterator contentIterator = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        // Branch codes: 1 calls the style writer, 0 drops the node, and -1 selects the default
        // case of the switch below.
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 14, 15)) {
                navigator = SyncToNavigator(navigator, node);
                // The && keeps Value from being compared when MoveToAttribute fails, because the
                // navigator would then still sit on the element. An element without the attribute,
                // or with a different value, takes the default rule.
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(navigator.Value, "table-cell")) {
                    branch = 1;
                }
                else {
                    // A matching element with the wrong attribute is not dropped: its children are
                    // still visited through the default case.
                    branch = -1;
                }
            }
            else if (runtime.IsQNameEqual(node, 263, 27)) {
                branch = 0;
            }
            else {
                branch = -1;
            }
        }
        else {
            // Non-element nodes, text included, never match here and always go to the default
            // case.
            branch = -1;
        }
        switch (branch) {
        case 0:
            // An element matched as branch 0 writes nothing, and none of its descendants are
            // visited.
            break;
        case 1:
            sequence1 = XmlQueryNodeSequence.CreateOrReuse(sequence1, param1);
            sequence2 = XmlQueryNodeSequence.CreateOrReuse(sequence2, param2);
            sequence3 = XmlQueryNodeSequence.CreateOrReuse(sequence3, param3);
            sequence4 = XmlQueryNodeSequence.CreateOrReuse(sequence4, param4);
            sequence5 = XmlQueryNodeSequence.CreateOrReuse(sequence5, param5);
            sequence6 = XmlQueryNodeSequence.CreateOrReuse(sequence6, param6);
            sequence7 = XmlQueryNodeSequence.CreateOrReuse(sequence7, param7);
            sequence8 = XmlQueryNodeSequence.CreateOrReuse(sequence8, param8);
            sequence9 = XmlQueryNodeSequence.CreateOrReuse(sequence9, param9);
            // Parameters with no value passed in are given a single empty string item, so WriteCellStyleXf
            // always receives a one-item sequence in these slots rather than an empty one.
            items1 = XmlQueryItemSequence.CreateOrReuse(items1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items2 = XmlQueryItemSequence.CreateOrReuse(items2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // The two empty slots come before param10, so WriteCellStyleXf's twelfth to sixteenth
            // sequence arguments are param10 to param14, followed by one more empty item and then
            // the children. Adding or moving a slot shifts every later argument.
            sequence10 = XmlQueryNodeSequence.CreateOrReuse(sequence10, param10);
            sequence11 = XmlQueryNodeSequence.CreateOrReuse(sequence11, param11);
            sequence12 = XmlQueryNodeSequence.CreateOrReuse(sequence12, param12);
            sequence13 = XmlQueryNodeSequence.CreateOrReuse(sequence13, param13);
            sequence14 = XmlQueryNodeSequence.CreateOrReuse(sequence14, param14);
            items3 = XmlQueryItemSequence.CreateOrReuse(items3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // The selected child elements are cloned into a fresh sequence before WriteCellStyleXf is called, so
            // WriteCellStyleXf gets them as a materialized node list rather than a live iterator.
            children = XmlQueryNodeSequence.CreateOrReuse(children);
            // Only child elements named by atomized indices 407 and 139 are collected. Other
            // children of node are not passed to WriteCellStyleXf.
            childIterator.Create(node, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
            while (childIterator.MoveNext()) {
                children.AddClone(childIterator.Current);
            }
            // The position received by this method goes to WriteCellStyleXf unchanged.
            WriteCellStyleXf(runtime, node, position, sequence1, sequence2, sequence3, sequence4, sequence5, sequence6, sequence7, sequence8, sequence9, items1, items2, sequence10, sequence11, sequence12, sequence13, sequence14, items3, children);
            return;
        default:
            // Mask 508 sets bits 2 to 8, so this test is zero only for Root (0) and Element (1).
            // For an element, 1 << 1 = 2 and 2 & 508 = 0, so its children are visited.
            if ((1 << (int)node.NodeType & 508) == 0) {
                // index counts every content child from 1, text included. A third child therefore
                // gets position 3.0 when passed on as a double.
                int index = 0;
                contentIterator.Create(node);
                while (contentIterator.MoveNext()) {
                    index = index + 1;
                    // Children are passed to ApplyDefaultCellXfTemplates, not back into this method, so the parameters
                    // given here are not carried down to descendants.
                    ApplyDefaultCellXfTemplates(runtime, contentIterator.Current, XsltConvert.ToDouble(index));
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                // Mask 395 sets bits 0, 1, 3, 7 and 8, so only Attribute, Text,
                // SignificantWhitespace and Whitespace nodes reach this line. For Text, 1 << 4 =
                // 16 and 16 & 395 = 0, so its value is written. Namespace, processing-instruction
                // and comment nodes fail both tests and produce nothing.
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Matches one element and hands it to WriteHyperlinkStyleFont; every other node falls back to copying its children
    /// recursively or writing its text value.
    /// </summary>
    private static void ApplyHyperlinkFontTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 32, 8)) {
            // A matched element is handed over whole; this method does not visit its children
            // afterwards.
            WriteHyperlinkStyleFont(runtime, node);
        }
        else {
            ContentIterator iterator = default(ContentIterator);
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Children recurse into this same method, so a matching element at any depth
                    // below unmatched ones reaches WriteHyperlinkStyleFont.
                    ApplyHyperlinkFontTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
        }
        return;
    }

    /// <summary>
    /// Sends an element matching indices 106/15 to WriteHyperlinkFont with param, but only when its
    /// parent carries attribute (16,15) equal to "table-cell". Text and whitespace nodes, and
    /// elements matching 263/27, produce nothing. Everything else takes the default rule.
    /// </summary>
    private static void ApplyHyperlinkTextPropertyTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param) {
        XPathNavigator navigator = default(XPathNavigator);
        XPathNavigator parentNavigator = default(XPathNavigator);
        XmlQueryNodeSequence sequence = default(XmlQueryNodeSequence);
        ContentIterator iterator = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 106, 15)) {
                // branch starts at -1, so a node without a parent, or whose parent lacks the
                // attribute value, takes the default rule instead of WriteHyperlinkFont.
                branch = -1;
                navigator = SyncToNavigator(navigator, node);
                if (navigator.MoveToParent()) {
                    parentNavigator = SyncToNavigator(parentNavigator, navigator);
                    // The attribute is read from the parent, not from node. A matching element
                    // that carries "table-cell" itself while its parent does not still takes the
                    // default rule.
                    if (parentNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(parentNavigator.Value, "table-cell")) {
                        branch = 2;
                    }
                }
            }
            else if (runtime.IsQNameEqual(node, 263, 27)) {
                branch = 1;
            }
            else {
                branch = -1;
            }
        }
        else if ((1 << (int)node.NodeType & 112) != 0) {
            // Mask 112 covers Text (4), SignificantWhitespace (5) and Whitespace (6). For Text, 1
            // << 4 = 16 and 16 & 112 = 16, so text nodes land in branch 0 and are dropped rather
            // than written.
            branch = 0;
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 0:
            break;
        case 1:
            // Elements matching 263/27 are dropped together with their subtree.
            break;
        case 2:
            // param is passed to WriteHyperlinkFont as a one-node sequence.
            sequence = XmlQueryNodeSequence.CreateOrReuse(sequence, param);
            WriteHyperlinkFont(runtime, node, sequence);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Children go to abd rather than back into this method, so param does not
                    // reach them.
                    abd(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Matches one element and passes param on to ListRowMergedCells; unmatched descendants go through ApplyDefaultMergedCellListTemplates, which
    /// calls ListRowMergedCells with an empty string in place of param.
    /// </summary>
    private static void ApplyMergedCellListTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence = default(XmlQueryNodeSequence);
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 13, 8)) {
            sequence = XmlQueryNodeSequence.CreateOrReuse(sequence, param);
            // A matched element is handed to ListRowMergedCells whole. This method does not walk
            // its children.
            ListRowMergedCells(runtime, node, sequence);
        }
        else {
            ContentIterator iterator = default(ContentIterator);
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Only the node given here sees param. Any matching element found deeper gets
                    // an empty string in its place.
                    ApplyDefaultMergedCellListTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
        }
        return;
    }

    /// <summary>
    /// Same rule as ApplyMergedCellListTemplates for nodes reached without a parameter: the parameter slot for ListRowMergedCells is filled
    /// with a single empty string item.
    /// </summary>
    private static void ApplyDefaultMergedCellListTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence items = default(XmlQueryItemSequence);
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 13, 8)) {
            // The substitute is an atomic string item, not a node, so this companion builds an
            // item sequence where ApplyMergedCellListTemplates builds a node sequence.
            items = XmlQueryItemSequence.CreateOrReuse(items, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            ListRowMergedCells(runtime, node, items);
        }
        else {
            ContentIterator iterator = default(ContentIterator);
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Recursion stays in this method, so each matching element below unmatched
                    // ones reaches ListRowMergedCells with the empty string.
                    ApplyDefaultMergedCellListTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
        }
        return;
    }

    /// <summary>
    /// Matches one element and passes param on to WriteRowMergeCells; unmatched descendants go through ApplyDefaultMergeCellTemplates, which
    /// substitutes an empty string for param.
    /// </summary>
    private static void ApplyMergeCellTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence = default(XmlQueryNodeSequence);
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 13, 8)) {
            sequence = XmlQueryNodeSequence.CreateOrReuse(sequence, param);
            // The matched element goes to WriteRowMergeCells whole, and its children are not
            // walked here.
            WriteRowMergeCells(runtime, node, sequence);
        }
        else {
            ContentIterator iterator = default(ContentIterator);
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Children lose param: any matching descendant is handled by the companion
                    // with an empty string instead.
                    ApplyDefaultMergeCellTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
        }
        return;
    }

    /// <summary>
    /// Parameterless form of ApplyMergeCellTemplates; WriteRowMergeCells receives a single empty string item in the parameter slot.
    /// </summary>
    private static void ApplyDefaultMergeCellTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence items = default(XmlQueryItemSequence);
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 13, 8)) {
            items = XmlQueryItemSequence.CreateOrReuse(items, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteRowMergeCells(runtime, node, items);
        }
        else {
            ContentIterator iterator = default(ContentIterator);
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Recursion stays in this method, so matches at any depth below unmatched
                    // nodes each reach WriteRowMergeCells.
                    ApplyDefaultMergeCellTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
        }
        return;
    }

    /// <summary>
    /// Routes cell-text content. Text and whitespace nodes go to WriteCellTextNode. Four element
    /// names, all with second index 41, go to WriteCellParagraphText, WriteCellSpanText,
    /// WriteCellLinkText and WriteCellSpaces. Two more names are dropped along with their subtree.
    /// Other nodes take the default rule, which recurses into this method, so matches are found at
    /// any depth.
    /// </summary>
    private static void ApplyCellTextTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 53, 52)) {
                branch = 6;
            }
            else if (runtime.IsQNameEqual(node, 54, 1)) {
                branch = 5;
            }
            else if (runtime.IsQNameEqual(node, 185, 41)) {
                branch = 4;
            }
            else if (runtime.IsQNameEqual(node, 40, 41)) {
                branch = 3;
            }
            else if (runtime.IsQNameEqual(node, 159, 41)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 63, 41)) {
                branch = 1;
            }
            else {
                branch = -1;
            }
        }
        else if ((1 << (int)node.NodeType & 112) != 0) {
            // Text-like nodes are not written directly here as the default rule would do;
            // WriteCellTextNode decides their output.
            branch = 0;
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 0:
            // Branch 0 can only be a Text, SignificantWhitespace or Whitespace node, because
            // elements are handled by the branch above.
            WriteCellTextNode(runtime, node);
            return;
        case 1:
            WriteCellParagraphText(runtime, node);
            return;
        case 2:
            WriteCellSpanText(runtime, node);
            return;
        case 3:
            WriteCellLinkText(runtime, node);
            return;
        case 4:
            WriteCellSpaces(runtime, node);
            return;
        case 5:
            // Elements matched as branch 5 or 6 write nothing, and their descendants are never
            // visited.
            break;
        case 6:
            break;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Children come back into this method, so a paragraph, span or link nested in
                    // an unmatched element is still routed to its writer.
                    ApplyCellTextTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Matches two element names, sending one to CheckPivotSourceCell with all parameters and the other to ProcessPivotSourceRow with
    /// only three of them; param1 and param2 are used only by CheckPivotSourceCell.
    /// </summary>
    private static void ApplyPivotRangeTemplates(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> items1, XPathNavigator param1, IList<XPathItem> items2, IList<XPathItem> items3, XPathNavigator param2) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence1 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence2 = default(XmlQueryNodeSequence);
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 32, 8)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 13, 8)) {
                branch = 1;
            }
            else {
                branch = -1;
            }
        }
        else if ((1 << (int)node.NodeType & 112) != 0) {
            branch = 0;
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 0:
            // Text and whitespace nodes are dropped instead of being written.
            break;
        case 1:
            // The three item lists are passed through unwrapped. param1 and param2 are not used on
            // this path.
            ProcessPivotSourceRow(runtime, node, items1, items2, items3);
            return;
        case 2:
            sequence1 = XmlQueryNodeSequence.CreateOrReuse(sequence1, param1);
            sequence2 = XmlQueryNodeSequence.CreateOrReuse(sequence2, param2);
            // Argument order is items1, param1, items2, items3, param2, so the two node parameters
            // sit in the second and fifth slots.
            CheckPivotSourceCell(runtime, node, items1, sequence1, items2, items3, sequence2);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Descendants go to ApplyDefaultPivotRangeTemplates, which fills every parameter with an empty string, so
                    // values given here reach only the node matched directly.
                    ApplyDefaultPivotRangeTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Parameterless form of abr: each parameter ProcessPivotSourceRow and CheckPivotSourceCell would receive becomes a single empty
    /// string item.
    /// </summary>
    private static void ApplyDefaultPivotRangeTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence items1 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items2 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items3 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items4 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items5 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items6 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items7 = default(XmlQueryItemSequence);
        XmlQueryItemSequence items8 = default(XmlQueryItemSequence);
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 32, 8)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 13, 8)) {
                branch = 1;
            }
            else {
                branch = -1;
            }
        }
        else if ((1 << (int)node.NodeType & 112) != 0) {
            branch = 0;
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 0:
            break;
        case 1:
            // Three empty items fill the slots of ProcessPivotSourceRow that
            // ApplyPivotRangeTemplates fills with items1, items2 and items3.
            items1 = XmlQueryItemSequence.CreateOrReuse(items1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items2 = XmlQueryItemSequence.CreateOrReuse(items2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items3 = XmlQueryItemSequence.CreateOrReuse(items3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            ProcessPivotSourceRow(runtime, node, items1, items2, items3);
            return;
        case 2:
            // Five empty items, one per slot of CheckPivotSourceCell, including the two that
            // ApplyPivotRangeTemplates fills with nodes.
            items4 = XmlQueryItemSequence.CreateOrReuse(items4, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items5 = XmlQueryItemSequence.CreateOrReuse(items5, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items6 = XmlQueryItemSequence.CreateOrReuse(items6, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items7 = XmlQueryItemSequence.CreateOrReuse(items7, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            items8 = XmlQueryItemSequence.CreateOrReuse(items8, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            CheckPivotSourceCell(runtime, node, items4, items5, items6, items7, items8);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Recursion stays here, so matching elements at any depth below unmatched ones
                    // are processed with empty-string parameters.
                    ApplyDefaultPivotRangeTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Same matches as ApplyPivotRangeTemplates, but the single node parameter fills the first slot of ProcessPivotSourceRow and CheckPivotSourceCell; the CheckPivotSourceCell
    /// slots with no value supplied get a single empty string.
    /// </summary>
    private static void ApplyNextRowPivotRangeTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param, IList<XPathItem> items1, IList<XPathItem> items2) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence1 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence2 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence emptyItems1 = default(XmlQueryItemSequence);
        XmlQueryItemSequence emptyItems2 = default(XmlQueryItemSequence);
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            if (runtime.IsQNameEqual(node, 32, 8)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 13, 8)) {
                branch = 1;
            }
            else {
                branch = -1;
            }
        }
        else if ((1 << (int)node.NodeType & 112) != 0) {
            branch = 0;
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 0:
            break;
        case 1:
            // param takes the first slot of ProcessPivotSourceRow, so items1 and items2 move to
            // its second and third slots.
            sequence1 = XmlQueryNodeSequence.CreateOrReuse(sequence1, param);
            ProcessPivotSourceRow(runtime, node, sequence1, items1, items2);
            return;
        case 2:
            sequence2 = XmlQueryNodeSequence.CreateOrReuse(sequence2, param);
            emptyItems1 = XmlQueryItemSequence.CreateOrReuse(emptyItems1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            emptyItems2 = XmlQueryItemSequence.CreateOrReuse(emptyItems2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            // Argument order matters: items1 and items2 go to the third and fourth slots of CheckPivotSourceCell,
            // and the empty items go to the second and fifth.
            CheckPivotSourceCell(runtime, node, sequence2, emptyItems1, items1, items2, emptyItems2);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Descendants fall back to ApplyDefaultPivotRangeTemplates, so param, items1 and items2 do not reach
                    // deeper matches.
                    ApplyDefaultPivotRangeTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            break;
        }
    }

    /// <summary>
    /// Three element names all go to the same template, WriteTrackedChangeRelationship; the separate branch numbers lead to
    /// identical handling.
    /// </summary>
    private static void ApplyRevisionLogRelationshipTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            // Only elements are tested. Because no branch drops text-like nodes, a text node
            // passed in directly is written by the default rule.
            if (runtime.IsQNameEqual(node, 11, 8)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 397, 8)) {
                branch = 1;
            }
            else if (runtime.IsQNameEqual(node, 396, 8)) {
                branch = 3;
            }
            else {
                branch = -1;
            }
        }
        else {
            branch = -1;
        }
        switch (branch) {
        case 1:
            WriteTrackedChangeRelationship(runtime, node);
            return;
        case 2:
            WriteTrackedChangeRelationship(runtime, node);
            return;
        case 3:
            WriteTrackedChangeRelationship(runtime, node);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Recursion stays in this method, so matched elements at any depth below
                    // unmatched ones each reach WriteTrackedChangeRelationship. A matched
                    // element's own subtree is not walked further here.
                    ApplyRevisionLogRelationshipTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            return;
        }
    }

    /// <summary>
    /// Four element names all go to WriteRevisionLogEntry with the same param; each branch wraps param in its own
    /// sequence variable, but the result is the same.
    /// </summary>
    private static void ApplyRevisionLogTemplatesWithId(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence sequence1 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence2 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence3 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence sequence4 = default(XmlQueryNodeSequence);
        ContentIterator iterator = default(ContentIterator);
        int branch;
        if (node.NodeType == XPathNodeType.Element) {
            // The four names are tested in the order 396, 11, 398, 397. Each leads to the same
            // call, so this order does not change the result.
            if (runtime.IsQNameEqual(node, 396, 8)) {
                branch = 3;
            }
            else if (runtime.IsQNameEqual(node, 11, 8)) {
                branch = 2;
            }
            else if (runtime.IsQNameEqual(node, 398, 8)) {
                branch = 1;
            }
            else if (runtime.IsQNameEqual(node, 397, 8)) {
                branch = 0;
            }
            else {
                branch = -1;
            }
        }
        else {
            // Non-element nodes take the default. A text-like node given directly is written,
            // since there is no branch that drops it.
            branch = -1;
        }
        switch (branch) {
        case 0:
            sequence1 = XmlQueryNodeSequence.CreateOrReuse(sequence1, param);
            // The matched element goes to WriteRevisionLogEntry whole, and this method does not
            // visit its children.
            WriteRevisionLogEntry(runtime, node, sequence1);
            return;
        case 1:
            sequence2 = XmlQueryNodeSequence.CreateOrReuse(sequence2, param);
            WriteRevisionLogEntry(runtime, node, sequence2);
            return;
        case 2:
            sequence3 = XmlQueryNodeSequence.CreateOrReuse(sequence3, param);
            WriteRevisionLogEntry(runtime, node, sequence3);
            return;
        case 3:
            sequence4 = XmlQueryNodeSequence.CreateOrReuse(sequence4, param);
            WriteRevisionLogEntry(runtime, node, sequence4);
            return;
        default:
            if ((1 << (int)node.NodeType & 508) == 0) {
                iterator.Create(node);
                while (iterator.MoveNext()) {
                    // Descendants are handled by ApplyRevisionLogTemplates, not by this method, so param is not passed
                    // below the node given here.
                    ApplyRevisionLogTemplates(runtime, iterator.Current);
                }
            }
            else if ((1 << (int)node.NodeType & 395) == 0) {
                output.WriteString(node.Value);
            }
            return;
        }
    }
}
