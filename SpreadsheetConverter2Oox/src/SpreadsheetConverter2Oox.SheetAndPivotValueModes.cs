/*
 * Routes one XPath node through a set of template modes: each method checks the node's kind and
 * element name, wraps its own parameters as query sequences and calls the handler for the first
 * matching name test. Nodes that match no test get the built-in behaviour instead: Root and
 * Element nodes have their children dispatched one by one, and attribute, text and whitespace
 * nodes have their string value written to runtime.Output. ApplyTemplatesWithSheetSettings carries
 * two numbers, seven navigators and a node list into its handlers. ApplyPivotValueTemplates
 * carries three navigators and a node list. ApplyDefaultPivotValueTemplates carries nothing and
 * calls itself for unmatched content. All three share only the runtime they are given, and write
 * output only in their default branches.
 */
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Template dispatcher for one node in the mode handled by ApplyTemplatesWithSheetSettings. A recognised element goes to
    /// its handler with the caller's parameters; any other node falls back to built-in
    /// copy-through. Of the two numbers, only case 4 uses secondNumber. Only case 4 forwards
    /// nodeList.
    /// </summary>
    private static void ApplyTemplatesWithSheetSettings(XmlQueryRuntime runtime, XPathNavigator current, double firstNumber, double secondNumber, XPathNavigator firstNode, XPathNavigator secondNode, XPathNavigator thirdNode, XPathNavigator fourthNode, XPathNavigator fifthNode, XPathNavigator sixthNode, XPathNavigator seventhNode, IList<XPathNavigator> nodeList)
    {
        // The output writer is used only in the default branch; the handler cases pass runtime on
        // and write nothing here themselves.
        XmlQueryOutput output = runtime.Output;
        // Every case has its own block of sequence locals, so no local is shared between branches.
        // Only one case runs per call, so each local is assigned at most once per call.
        XmlQueryItemSequence itemSeq1 = default(XmlQueryItemSequence), itemSeq2 = default(XmlQueryItemSequence), itemSeq3 = default(XmlQueryItemSequence), itemSeq4 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq5 = default(XmlQueryItemSequence), itemSeq6 = default(XmlQueryItemSequence), itemSeq7 = default(XmlQueryItemSequence), itemSeq8 = default(XmlQueryItemSequence), itemSeq9 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq10 = default(XmlQueryItemSequence), itemSeq11 = default(XmlQueryItemSequence), itemSeq12 = default(XmlQueryItemSequence), itemSeq13 = default(XmlQueryItemSequence), itemSeq14 = default(XmlQueryItemSequence), itemSeq15 = default(XmlQueryItemSequence);
        // These node sequences hold the navigator parameters in the form the handlers take. Cases
        // 1 to 4 each build seven of them, always in the order firstNode to seventhNode.
        XmlQueryNodeSequence nodeSeq1 = default(XmlQueryNodeSequence), nodeSeq2 = default(XmlQueryNodeSequence), nodeSeq3 = default(XmlQueryNodeSequence), nodeSeq4 = default(XmlQueryNodeSequence), nodeSeq5 = default(XmlQueryNodeSequence), nodeSeq6 = default(XmlQueryNodeSequence), nodeSeq7 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemSeq16 = default(XmlQueryItemSequence), itemSeq17 = default(XmlQueryItemSequence), itemSeq18 = default(XmlQueryItemSequence), itemSeq19 = default(XmlQueryItemSequence), itemSeq20 = default(XmlQueryItemSequence), itemSeq21 = default(XmlQueryItemSequence), itemSeq22 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeSeq8 = default(XmlQueryNodeSequence), nodeSeq9 = default(XmlQueryNodeSequence), nodeSeq10 = default(XmlQueryNodeSequence), nodeSeq11 = default(XmlQueryNodeSequence), nodeSeq12 = default(XmlQueryNodeSequence), nodeSeq13 = default(XmlQueryNodeSequence), nodeSeq14 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemSeq23 = default(XmlQueryItemSequence), itemSeq24 = default(XmlQueryItemSequence), itemSeq25 = default(XmlQueryItemSequence), itemSeq26 = default(XmlQueryItemSequence), itemSeq27 = default(XmlQueryItemSequence), itemSeq28 = default(XmlQueryItemSequence), itemSeq29 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeSeq15 = default(XmlQueryNodeSequence), nodeSeq16 = default(XmlQueryNodeSequence), nodeSeq17 = default(XmlQueryNodeSequence), nodeSeq18 = default(XmlQueryNodeSequence), nodeSeq19 = default(XmlQueryNodeSequence), nodeSeq20 = default(XmlQueryNodeSequence), nodeSeq21 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemSeq30 = default(XmlQueryItemSequence), itemSeq31 = default(XmlQueryItemSequence), itemSeq32 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeSeq22 = default(XmlQueryNodeSequence), nodeSeq23 = default(XmlQueryNodeSequence), nodeSeq24 = default(XmlQueryNodeSequence), nodeSeq25 = default(XmlQueryNodeSequence), nodeSeq26 = default(XmlQueryNodeSequence), nodeSeq27 = default(XmlQueryNodeSequence), nodeSeq28 = default(XmlQueryNodeSequence);
        // Used only in the default branch, to walk the children of a Root or Element node.
        ContentIterator iterator = default(ContentIterator);
        // A non-element maps to -1 before any name test runs. For an element, the tests run top to
        // bottom and the first one that matches picks the case, so case 4 is tried first and case
        // 0 last. An element that matches none of them also ends in default.
        switch (current.NodeType != XPathNodeType.Element ? -1
            : runtime.IsQNameEqual(current, 9, 8) ? 4
            : runtime.IsQNameEqual(current, 32, 8) ? 3
            : runtime.IsQNameEqual(current, 152, 8) ? 2
            : runtime.IsQNameEqual(current, 13, 8) ? 1
            : runtime.IsQNameEqual(current, 132, 8) ? 0
            : -1)
        {
            case 0:
                {
                    // Handler WriteColumnAndNextColumns receives only constant string arguments. None of this method's
                    // node or number parameters reach it.
                    itemSeq1 = XmlQueryItemSequence.CreateOrReuse(itemSeq1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq2 = XmlQueryItemSequence.CreateOrReuse(itemSeq2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq3 = XmlQueryItemSequence.CreateOrReuse(itemSeq3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq4 = XmlQueryItemSequence.CreateOrReuse(itemSeq4, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // The four sequences all hold the same constant, so their order makes no
                    // difference to this call, unlike the mixed lists in the other cases.
                    WriteColumnAndNextColumns(runtime, current, itemSeq1, itemSeq2, itemSeq3, itemSeq4);
                    break;
                }

            // This case passes the longest argument list: ten atomic values, seven node sequences
            // and one trailing atomic value, 18 sequences after runtime and current.
            case 1:
                {
                    // This constant fills the first slot, so firstNumber lands in the handler's
                    // second parameter. Moving these lines would shift the number into another
                    // parameter.
                    itemSeq5 = XmlQueryItemSequence.CreateOrReuse(itemSeq5, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // firstNumber is handed on as a double atomic value. The other atomic
                    // arguments to WriteRowAndNextRows are constant strings.
                    itemSeq6 = XmlQueryItemSequence.CreateOrReuse(itemSeq6, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(firstNumber, 2, runtime));
                    itemSeq7 = XmlQueryItemSequence.CreateOrReuse(itemSeq7, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq8 = XmlQueryItemSequence.CreateOrReuse(itemSeq8, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq9 = XmlQueryItemSequence.CreateOrReuse(itemSeq9, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq10 = XmlQueryItemSequence.CreateOrReuse(itemSeq10, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq11 = XmlQueryItemSequence.CreateOrReuse(itemSeq11, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq12 = XmlQueryItemSequence.CreateOrReuse(itemSeq12, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq13 = XmlQueryItemSequence.CreateOrReuse(itemSeq13, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq14 = XmlQueryItemSequence.CreateOrReuse(itemSeq14, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // The navigators become the handler's 11th to 17th sequence arguments, right
                    // after the ten atomic values.
                    nodeSeq1 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq1, firstNode);
                    nodeSeq2 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq2, secondNode);
                    nodeSeq3 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq3, thirdNode);
                    nodeSeq4 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq4, fourthNode);
                    nodeSeq5 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq5, fifthNode);
                    nodeSeq6 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq6, sixthNode);
                    nodeSeq7 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq7, seventhNode);
                    itemSeq15 = XmlQueryItemSequence.CreateOrReuse(itemSeq15, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // Neither secondNumber nor nodeList reaches this handler.
                    WriteRowAndNextRows(runtime, current, itemSeq5, itemSeq6, itemSeq7, itemSeq8, itemSeq9, itemSeq10, itemSeq11, itemSeq12, itemSeq13, itemSeq14, nodeSeq1, nodeSeq2, nodeSeq3, nodeSeq4, nodeSeq5, nodeSeq6, nodeSeq7, itemSeq15);
                    break;
                }

            case 2:
                {
                    // Cases 2 and 3 both call WriteCellAndNextCells with the same argument layout. Only the matched
                    // element differs.
                    itemSeq16 = XmlQueryItemSequence.CreateOrReuse(itemSeq16, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq17 = XmlQueryItemSequence.CreateOrReuse(itemSeq17, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // Here firstNumber sits in the third atomic slot, not the second slot used in
                    // case 1, so the two handlers take it at different positions.
                    itemSeq18 = XmlQueryItemSequence.CreateOrReuse(itemSeq18, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(firstNumber, 2, runtime));
                    itemSeq19 = XmlQueryItemSequence.CreateOrReuse(itemSeq19, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq20 = XmlQueryItemSequence.CreateOrReuse(itemSeq20, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq21 = XmlQueryItemSequence.CreateOrReuse(itemSeq21, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // Six atomic values come before these, so the navigators fill sequence
                    // arguments 7 to 13, and itemSeq22 is the 14th.
                    nodeSeq8 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq8, firstNode);
                    nodeSeq9 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq9, secondNode);
                    nodeSeq10 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq10, thirdNode);
                    nodeSeq11 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq11, fourthNode);
                    nodeSeq12 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq12, fifthNode);
                    nodeSeq13 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq13, sixthNode);
                    nodeSeq14 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq14, seventhNode);
                    itemSeq22 = XmlQueryItemSequence.CreateOrReuse(itemSeq22, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // secondNumber and nodeList are not passed on this branch.
                    WriteCellAndNextCells(runtime, current, itemSeq16, itemSeq17, itemSeq18, itemSeq19, itemSeq20, itemSeq21, nodeSeq8, nodeSeq9, nodeSeq10, nodeSeq11, nodeSeq12, nodeSeq13, nodeSeq14, itemSeq22);
                    break;
                }

            case 3:
                {
                    // This case repeats case 2 with its own locals (itemSeq23 to itemSeq29 and
                    // nodeSeq15 to nodeSeq21). To keep the two elements handled alike, any change
                    // to one argument list has to be copied to the other.
                    itemSeq23 = XmlQueryItemSequence.CreateOrReuse(itemSeq23, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq24 = XmlQueryItemSequence.CreateOrReuse(itemSeq24, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq25 = XmlQueryItemSequence.CreateOrReuse(itemSeq25, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(firstNumber, 2, runtime));
                    itemSeq26 = XmlQueryItemSequence.CreateOrReuse(itemSeq26, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq27 = XmlQueryItemSequence.CreateOrReuse(itemSeq27, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq28 = XmlQueryItemSequence.CreateOrReuse(itemSeq28, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    nodeSeq15 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq15, firstNode);
                    nodeSeq16 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq16, secondNode);
                    nodeSeq17 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq17, thirdNode);
                    nodeSeq18 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq18, fourthNode);
                    nodeSeq19 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq19, fifthNode);
                    nodeSeq20 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq20, sixthNode);
                    nodeSeq21 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq21, seventhNode);
                    itemSeq29 = XmlQueryItemSequence.CreateOrReuse(itemSeq29, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // As in case 2, firstNumber is the third atomic argument and the trailing
                    // constant is the 14th sequence.
                    WriteCellAndNextCells(runtime, current, itemSeq23, itemSeq24, itemSeq25, itemSeq26, itemSeq27, itemSeq28, nodeSeq15, nodeSeq16, nodeSeq17, nodeSeq18, nodeSeq19, nodeSeq20, nodeSeq21, itemSeq29);
                    break;
                }

            case 4:
                {
                    // In this branch the two numbers lead the argument list, first then second.
                    // Cases 1 to 3 place firstNumber among constant strings instead.
                    itemSeq30 = XmlQueryItemSequence.CreateOrReuse(itemSeq30, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(firstNumber, 2, runtime));
                    itemSeq31 = XmlQueryItemSequence.CreateOrReuse(itemSeq31, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(secondNumber, 2, runtime));
                    // The third value is the runtime's generated ID for the current node. As with
                    // XSLT generate-id, it is the same string for the same node and differs
                    // between nodes within one transformation, so the handler can use it as a
                    // per-node key.
                    itemSeq32 = XmlQueryItemSequence.CreateOrReuse(itemSeq32, (XPathItem)XmlILStorageConverter.StringToAtomicValue(runtime.GenerateId(current), 1, runtime));
                    // The navigators again go in parameter order and fill sequence arguments 4 to
                    // 10. The converted node list is the 11th.
                    nodeSeq22 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq22, firstNode);
                    nodeSeq23 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq23, secondNode);
                    nodeSeq24 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq24, thirdNode);
                    nodeSeq25 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq25, fourthNode);
                    nodeSeq26 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq26, fifthNode);
                    nodeSeq27 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq27, sixthNode);
                    nodeSeq28 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq28, seventhNode);
                    // The node list is converted to items as it is passed. Only WriteWorksheetEntry receives it
                    // from this method.
                    WriteWorksheetEntry(runtime, current, itemSeq30, itemSeq31, itemSeq32, nodeSeq22, nodeSeq23, nodeSeq24, nodeSeq25, nodeSeq26, nodeSeq27, nodeSeq28, XmlILStorageConverter.NavigatorsToItems(nodeList));
                    break;
                }

            // Reached for every non-element and for every element whose name matches no test.
            default:
                {
                    // The test shifts 1 left by the XPathNodeType value. Mask 508 covers bits 2 to
                    // 8, so the result is zero only for Root (bit 0) and Element (bit 1). Example:
                    // Element gives 1 << 1 = 2, and 2 & 508 = 0, so its children are walked. Text
                    // gives 1 << 4 = 16, and 16 & 508 = 16, so control goes to the else branch.
                    if (((1 << (int)current.NodeType) & 508) == 0)
                    {
                        // Children go to ApplyWorksheetModeTemplates, not to ApplyTemplatesWithSheetSettings. An unmatched element therefore does not
                        // pass this method's parameters on to its content.
                        iterator.Create(current);
                        // Each child of current is visited in turn and dispatched on its own.
                        while (iterator.MoveNext())
                        {
                            ApplyWorksheetModeTemplates(runtime, iterator.Current);
                        }
                    }
                    else
                        if (((1 << (int)current.NodeType) & 395) == 0)
                        {
                            // An attribute that reaches this line has its value emitted as text;
                            // it is not copied as an attribute.
                            output.WriteStringUnchecked(current.Value);
                        }

                    break;
                }
        }
    }

    /// <summary>
    /// Dispatcher for a second mode that recognises three elements. All three are matched in ApplyTemplatesWithSheetSettings as
    /// well, but here they go to ApplyPivotModeToRowContent, WritePivotCoveredCellValue and WritePivotCellValue instead. Each branch forwards the node list.
    /// </summary>
    private static void ApplyPivotValueTemplates(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator firstNode, XPathNavigator secondNode, XPathNavigator thirdNode, IList<XPathNavigator> nodeList)
    {
        // As in ApplyTemplatesWithSheetSettings, the writer is used only in the default branch.
        XmlQueryOutput output = runtime.Output;
        // Each case has its own locals: nodeSeq1 to nodeSeq3 for case 0, itemSeq1 with nodeSeq4
        // and nodeSeq5 for case 1, and itemSeq2 with nodeSeq6 and nodeSeq7 for case 2.
        XmlQueryNodeSequence nodeSeq1 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence nodeSeq2 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence nodeSeq3 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemSeq1 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeSeq4 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence nodeSeq5 = default(XmlQueryNodeSequence);
        XmlQueryItemSequence itemSeq2 = default(XmlQueryItemSequence);
        XmlQueryNodeSequence nodeSeq6 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence nodeSeq7 = default(XmlQueryNodeSequence);
        // Used only in the default branch, to walk the children of a Root or Element node.
        ContentIterator iterator = default(ContentIterator);
        // The name tests, their order and the first-match rule are the same as in ApplyTemplatesWithSheetSettings, minus acg's
        // first test.
        switch (current.NodeType != XPathNodeType.Element ? -1
            : runtime.IsQNameEqual(current, 32, 8) ? 2
            : runtime.IsQNameEqual(current, 152, 8) ? 1
            : runtime.IsQNameEqual(current, 13, 8) ? 0
            : -1)
        {
            // Case 0 passes no atomic values, only the three node sequences and the node list.
            case 0:
                {
                    // ApplyPivotModeToRowContent receives all three navigators in parameter order.
                    nodeSeq1 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq1, firstNode);
                    nodeSeq2 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq2, secondNode);
                    nodeSeq3 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq3, thirdNode);
                    // This overload takes three node sequences plus an item list.
                    // ApplyDefaultPivotValueTemplates calls a four-string overload with the same
                    // name, so both signatures must keep existing side by side.
                    ApplyPivotModeToRowContent(runtime, current, nodeSeq1, nodeSeq2, nodeSeq3, XmlILStorageConverter.NavigatorsToItems(nodeList));
                    break;
                }

            case 1:
                {
                    // WritePivotCoveredCellValue receives firstNode and thirdNode. secondNode is not forwarded on this
                    // branch.
                    itemSeq1 = XmlQueryItemSequence.CreateOrReuse(itemSeq1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // thirdNode is placed second among the node sequences, straight after
                    // firstNode. A handler parameter in that position therefore receives
                    // thirdNode, not secondNode.
                    nodeSeq4 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq4, firstNode);
                    nodeSeq5 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq5, thirdNode);
                    // The node list is converted to items at the call, in the same way as on the
                    // other two branches.
                    WritePivotCoveredCellValue(runtime, current, itemSeq1, nodeSeq4, nodeSeq5, XmlILStorageConverter.NavigatorsToItems(nodeList));
                    break;
                }

            case 2:
                {
                    itemSeq2 = XmlQueryItemSequence.CreateOrReuse(itemSeq2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // WritePivotCellValue gets the same argument shape as rj: a constant string, firstNode,
                    // thirdNode and the node list.
                    nodeSeq6 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq6, firstNode);
                    // As in case 1, thirdNode takes the second node slot.
                    nodeSeq7 = XmlQueryNodeSequence.CreateOrReuse(nodeSeq7, thirdNode);
                    // Cases 1 and 2 differ only in which handler they call. If the argument shape
                    // changes, applying it to both keeps the two elements treated the same.
                    WritePivotCellValue(runtime, current, itemSeq2, nodeSeq6, nodeSeq7, XmlILStorageConverter.NavigatorsToItems(nodeList));
                    break;
                }

            default:
                {
                    // Same node-type masks as in ApplyTemplatesWithSheetSettings. Root and Element descend; Attribute, text
                    // and whitespace nodes are written; other kinds are dropped.
                    if (((1 << (int)current.NodeType) & 508) == 0)
                    {
                        // Unmatched content is handed to ApplyDefaultPivotValueTemplates, which takes no parameters. The
                        // navigators and node list are not carried below an unmatched element.
                        iterator.Create(current);
                        while (iterator.MoveNext())
                        {
                            // Because ApplyDefaultPivotValueTemplates calls itself for unmatched
                            // content, every deeper level below this point stays in that
                            // parameterless mode.
                            ApplyDefaultPivotValueTemplates(runtime, iterator.Current);
                        }
                    }
                    else
                        if (((1 << (int)current.NodeType) & 395) == 0)
                        {
                            // This uses WriteString, whereas ApplyTemplatesWithSheetSettings writes through
                            // WriteStringUnchecked.
                            output.WriteString(current.Value);
                        }

                    break;
                }
        }
    }

    /// <summary>
    /// This is the parameterless counterpart of ApplyPivotValueTemplates. The same three name tests
    /// lead to handlers with the same names, but each receives four copies of one constant string
    /// instead of navigators or a list. Unmatched Root and Element nodes recurse into this same
    /// method, so a whole subtree below an unmatched element is handled here until a recognised
    /// element is reached.
    /// </summary>
    private static void ApplyDefaultPivotValueTemplates(XmlQueryRuntime runtime, XPathNavigator current)
    {
        // The output writer is used only in the default branch.
        XmlQueryOutput output = runtime.Output;
        // There are twelve item locals, four per case (itemSeq1 to itemSeq4, itemSeq5 to itemSeq8,
        // itemSeq9 to itemSeq12), and only one set is filled on any call.
        XmlQueryItemSequence itemSeq1 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq2 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq3 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq4 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq5 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq6 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq7 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq8 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq9 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq10 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq11 = default(XmlQueryItemSequence);
        XmlQueryItemSequence itemSeq12 = default(XmlQueryItemSequence);
        // Used only in the default branch, to walk the children of a Root or Element node.
        ContentIterator iterator = default(ContentIterator);
        // The name tests and their order must stay in step with ApplyPivotValueTemplates. Otherwise a recognised
        // element would be handled differently depending on how deep it sits.
        switch (current.NodeType != XPathNodeType.Element ? -1
            : runtime.IsQNameEqual(current, 32, 8) ? 2
            : runtime.IsQNameEqual(current, 152, 8) ? 1
            : runtime.IsQNameEqual(current, 13, 8) ? 0
            : -1)
        {
            case 0:
                {
                    // With no parameters to forward, ApplyPivotModeToRowContent, WritePivotCoveredCellValue and WritePivotCellValue are called with four constant
                    // string values each. These are different overloads from the ones ApplyPivotValueTemplates calls.
                    itemSeq1 = XmlQueryItemSequence.CreateOrReuse(itemSeq1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq2 = XmlQueryItemSequence.CreateOrReuse(itemSeq2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq3 = XmlQueryItemSequence.CreateOrReuse(itemSeq3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq4 = XmlQueryItemSequence.CreateOrReuse(itemSeq4, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // All four arguments hold the same constant, so their order does not change
                    // the call.
                    ApplyPivotModeToRowContent(runtime, current, itemSeq1, itemSeq2, itemSeq3, itemSeq4);
                    break;
                }

            case 1:
                {
                    // The call has the same shape as cases 0 and 2. Only the handler differs.
                    itemSeq5 = XmlQueryItemSequence.CreateOrReuse(itemSeq5, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq6 = XmlQueryItemSequence.CreateOrReuse(itemSeq6, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq7 = XmlQueryItemSequence.CreateOrReuse(itemSeq7, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq8 = XmlQueryItemSequence.CreateOrReuse(itemSeq8, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    // This is the four-string overload, not the one ApplyPivotValueTemplates calls
                    // with node sequences and a list.
                    WritePivotCoveredCellValue(runtime, current, itemSeq5, itemSeq6, itemSeq7, itemSeq8);
                    break;
                }

            case 2:
                {
                    // The call has the same shape as cases 0 and 1. Only the handler differs.
                    itemSeq9 = XmlQueryItemSequence.CreateOrReuse(itemSeq9, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq10 = XmlQueryItemSequence.CreateOrReuse(itemSeq10, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq11 = XmlQueryItemSequence.CreateOrReuse(itemSeq11, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    itemSeq12 = XmlQueryItemSequence.CreateOrReuse(itemSeq12, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    WritePivotCellValue(runtime, current, itemSeq9, itemSeq10, itemSeq11, itemSeq12);
                    break;
                }

            // This branch matches the default branch of ApplyPivotValueTemplates, except that the
            // children come back into this method rather than going to a different dispatcher.
            default:
                {
                    // Only Root and Element pass this mask test, as in the other two dispatchers.
                    if (((1 << (int)current.NodeType) & 508) == 0)
                    {
                        iterator.Create(current);
                        while (iterator.MoveNext())
                        {
                            // This recursive call keeps every nested unmatched level inside this
                            // mode. A recognised element below is dispatched to its handler with
                            // constant strings only.
                            ApplyDefaultPivotValueTemplates(runtime, iterator.Current);
                        }
                    }
                    else
                        if (((1 << (int)current.NodeType) & 395) == 0)
                        {
                            // Attribute, text and whitespace values are written through
                            // WriteString, the same call ApplyPivotValueTemplates uses. Namespace,
                            // processing-instruction and comment nodes produce no output.
                            output.WriteString(current.Value);
                        }

                    break;
                }

        }
    }
}
