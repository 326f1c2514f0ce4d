/*
 * Dispatches one node in the worksheet mode that carries three parameter lists. An element whose
 * qualified name matches one of five entries in the runtime's name table goes to one of four
 * writer methods. Anything else falls back to the built-in behavior of processing children or
 * copying text. Each matched element gets exactly one writer call and then the method returns.
 * Only the column writer receives the incoming parameter lists; the row, cell and worksheet
 * writers receive freshly built default sequences. Unmatched root and element nodes hand each
 * child to ApplyWorksheetModeTemplates, so recursion leaves this parameterized entry point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// input is the node being dispatched, and current is the caller's context node, which only the
    /// column and cell branches use. The three lists travel only to the column branch. Nothing is
    /// returned: all results are written to the runtime's output, and every path ends in a return.
    /// </summary>
    private static void ApplyWorksheetModeToNextColumn(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator current, IList<XPathItem> firstParam, IList<XPathItem> secondParam, IList<XPathItem> thirdParam) {
        // Only the default branch uses this directly, and only for attribute, text and whitespace
        // nodes. The matched branches leave all writing to the methods they call.
        XmlQueryOutput output = runtime.Output;
        // Each branch has its own set of sequence locals, and every one starts as default. Within
        // one call, CreateOrReuse therefore has nothing to reuse and builds a fresh sequence. The
        // separate names keep one branch's values apart from another's.
        XmlQueryNodeSequence eiResult = default;
        // Eighteen defaults for the row branch. The count and order must match the parameter list
        // of WriteRowAndNextRows, because each local is passed positionally.
        var eoDefault1 = default(XmlQueryItemSequence);
        var eoDefault2 = default(XmlQueryItemSequence);
        var eoDefault3 = default(XmlQueryItemSequence);
        var eoDefault4 = default(XmlQueryItemSequence);
        var eoDefault5 = default(XmlQueryItemSequence);
        var eoDefault6 = default(XmlQueryItemSequence);
        var eoDefault7 = default(XmlQueryItemSequence);
        var eoDefault8 = default(XmlQueryItemSequence);
        var eoDefault9 = default(XmlQueryItemSequence);
        var eoDefault10 = default(XmlQueryItemSequence);
        var eoDefault11 = default(XmlQueryItemSequence);
        var eoDefault12 = default(XmlQueryItemSequence);
        var eoDefault13 = default(XmlQueryItemSequence);
        var eoDefault14 = default(XmlQueryItemSequence);
        var eoDefault15 = default(XmlQueryItemSequence);
        var eoDefault16 = default(XmlQueryItemSequence);
        var eoDefault17 = default(XmlQueryItemSequence);
        var eoDefault18 = default(XmlQueryItemSequence);
        // A node sequence plus thirteen defaults for the cell call in case 2. The B set below
        // duplicates this for case 3, so the two cases never share a sequence instance.
        var eqResultA = default(XmlQueryNodeSequence);
        var eqDefaultA1 = default(XmlQueryItemSequence);
        var eqDefaultA2 = default(XmlQueryItemSequence);
        var eqDefaultA3 = default(XmlQueryItemSequence);
        var eqDefaultA4 = default(XmlQueryItemSequence);
        var eqDefaultA5 = default(XmlQueryItemSequence);
        var eqDefaultA6 = default(XmlQueryItemSequence);
        var eqDefaultA7 = default(XmlQueryItemSequence);
        var eqDefaultA8 = default(XmlQueryItemSequence);
        var eqDefaultA9 = default(XmlQueryItemSequence);
        var eqDefaultA10 = default(XmlQueryItemSequence);
        var eqDefaultA11 = default(XmlQueryItemSequence);
        var eqDefaultA12 = default(XmlQueryItemSequence);
        var eqDefaultA13 = default(XmlQueryItemSequence);
        var eqResultB = default(XmlQueryNodeSequence);
        var eqDefaultB1 = default(XmlQueryItemSequence);
        var eqDefaultB2 = default(XmlQueryItemSequence);
        var eqDefaultB3 = default(XmlQueryItemSequence);
        var eqDefaultB4 = default(XmlQueryItemSequence);
        var eqDefaultB5 = default(XmlQueryItemSequence);
        var eqDefaultB6 = default(XmlQueryItemSequence);
        var eqDefaultB7 = default(XmlQueryItemSequence);
        var eqDefaultB8 = default(XmlQueryItemSequence);
        var eqDefaultB9 = default(XmlQueryItemSequence);
        var eqDefaultB10 = default(XmlQueryItemSequence);
        var eqDefaultB11 = default(XmlQueryItemSequence);
        var eqDefaultB12 = default(XmlQueryItemSequence);
        var eqDefaultB13 = default(XmlQueryItemSequence);
        // Eleven defaults for the worksheet-entry branch in case 4.
        var dfDefault1 = default(XmlQueryItemSequence);
        var dfDefault2 = default(XmlQueryItemSequence);
        var dfDefault3 = default(XmlQueryItemSequence);
        var dfDefault4 = default(XmlQueryItemSequence);
        var dfDefault5 = default(XmlQueryItemSequence);
        var dfDefault6 = default(XmlQueryItemSequence);
        var dfDefault7 = default(XmlQueryItemSequence);
        var dfDefault8 = default(XmlQueryItemSequence);
        var dfDefault9 = default(XmlQueryItemSequence);
        var dfDefault10 = default(XmlQueryItemSequence);
        var dfDefault11 = default(XmlQueryItemSequence);
        // Non-elements map to -1 and go straight to the default branch. For elements, IsQNameEqual
        // compares the local name and namespace against name-table indices. All five tests use
        // namespace index 8 and differ only in the local-name index, so an element matches at most
        // one test. The tests run in order and yield 4 down to 0. For example, an element whose
        // local name has index 13 yields 1 and goes to the row writer. An element with any other
        // local name, even in that namespace, yields -1.
        switch( (input.NodeType == XPathNodeType.Element ? (runtime.IsQNameEqual(input, 9, 8) ? 4 : (runtime.IsQNameEqual(input, 32, 8) ? 3 : (runtime.IsQNameEqual(input, 152, 8) ? 2 : (runtime.IsQNameEqual(input, 13, 8) ? 1 : (runtime.IsQNameEqual(input, 132, 8) ? 0 : -1))))) : -1) ) {
            case 0 : {
                // The current node, not the matched input, is wrapped as the node sequence handed
                // to WriteColumnAndNextColumns, so WriteColumnAndNextColumns sees the caller's context node as that argument while input stays
                // the node being processed.
                eiResult = XmlQueryNodeSequence.CreateOrReuse(eiResult, current);
                // The three incoming parameter lists are forwarded unchanged only to WriteColumnAndNextColumns; the other
                // matched templates get fresh empty defaults instead.
                WriteColumnAndNextColumns(runtime, input, eiResult, firstParam, secondParam, thirdParam);
                return;
            }
            case 1 : {
                // Each default is a one-item sequence made by converting an empty string to an
                // atomic value through the runtime. All eighteen row arguments are built this same
                // way.
                eoDefault1 = XmlQueryItemSequence.CreateOrReuse(eoDefault1, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg1 = eoDefault1;
                eoDefault2 = XmlQueryItemSequence.CreateOrReuse(eoDefault2, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg2 = eoDefault2;
                eoDefault3 = XmlQueryItemSequence.CreateOrReuse(eoDefault3, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg3 = eoDefault3;
                eoDefault4 = XmlQueryItemSequence.CreateOrReuse(eoDefault4, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg4 = eoDefault4;
                eoDefault5 = XmlQueryItemSequence.CreateOrReuse(eoDefault5, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg5 = eoDefault5;
                eoDefault6 = XmlQueryItemSequence.CreateOrReuse(eoDefault6, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg6 = eoDefault6;
                eoDefault7 = XmlQueryItemSequence.CreateOrReuse(eoDefault7, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg7 = eoDefault7;
                eoDefault8 = XmlQueryItemSequence.CreateOrReuse(eoDefault8, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg8 = eoDefault8;
                eoDefault9 = XmlQueryItemSequence.CreateOrReuse(eoDefault9, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg9 = eoDefault9;
                eoDefault10 = XmlQueryItemSequence.CreateOrReuse(eoDefault10, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg10 = eoDefault10;
                eoDefault11 = XmlQueryItemSequence.CreateOrReuse(eoDefault11, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg11 = eoDefault11;
                eoDefault12 = XmlQueryItemSequence.CreateOrReuse(eoDefault12, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg12 = eoDefault12;
                eoDefault13 = XmlQueryItemSequence.CreateOrReuse(eoDefault13, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg13 = eoDefault13;
                eoDefault14 = XmlQueryItemSequence.CreateOrReuse(eoDefault14, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg14 = eoDefault14;
                eoDefault15 = XmlQueryItemSequence.CreateOrReuse(eoDefault15, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg15 = eoDefault15;
                eoDefault16 = XmlQueryItemSequence.CreateOrReuse(eoDefault16, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg16 = eoDefault16;
                eoDefault17 = XmlQueryItemSequence.CreateOrReuse(eoDefault17, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eoArg17 = eoDefault17;
                eoDefault18 = XmlQueryItemSequence.CreateOrReuse(eoDefault18, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                // The eighteenth default is passed directly rather than through a copy local, but
                // it sits in the final argument position. Unlike cases 0, 2 and 3, no node
                // sequence wrapping current is built here. WriteRowAndNextRows therefore sees only
                // input and the defaults.
                WriteRowAndNextRows(runtime, input, eoArg1, eoArg2, eoArg3, eoArg4, eoArg5, eoArg6, eoArg7, eoArg8, eoArg9, eoArg10, eoArg11, eoArg12, eoArg13, eoArg14, eoArg15, eoArg16, eoArg17, eoDefault18);
                return;
            }
            case 2 : {
                // As in case 0, the caller's current node is wrapped as the node-sequence
                // argument, not input. The callee thus receives both the matched node and the
                // caller's context.
                eqResultA = XmlQueryNodeSequence.CreateOrReuse(eqResultA, current);
                XmlQueryNodeSequence eqOutputA = eqResultA;
                // Twelve of the thirteen defaults go through copy locals and the last is passed
                // directly. All of them hold the same empty-string atomic item.
                eqDefaultA1 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA1, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA1 = eqDefaultA1;
                eqDefaultA2 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA2, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA2 = eqDefaultA2;
                eqDefaultA3 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA3, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA3 = eqDefaultA3;
                eqDefaultA4 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA4, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA4 = eqDefaultA4;
                eqDefaultA5 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA5, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA5 = eqDefaultA5;
                eqDefaultA6 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA6, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA6 = eqDefaultA6;
                eqDefaultA7 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA7, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA7 = eqDefaultA7;
                eqDefaultA8 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA8, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA8 = eqDefaultA8;
                eqDefaultA9 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA9, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA9 = eqDefaultA9;
                eqDefaultA10 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA10, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA10 = eqDefaultA10;
                eqDefaultA11 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA11, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA11 = eqDefaultA11;
                eqDefaultA12 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA12, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgA12 = eqDefaultA12;
                eqDefaultA13 = XmlQueryItemSequence.CreateOrReuse(eqDefaultA13, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                // Cases 2 and 3 make identical calls, each with its own locals, so two distinct
                // element names produce the same cell output. Editing one branch without the other
                // would make those two names behave differently.
                WriteCellAndNextCells(runtime, input, eqOutputA, eqArgA1, eqArgA2, eqArgA3, eqArgA4, eqArgA5, eqArgA6, eqArgA7, eqArgA8, eqArgA9, eqArgA10, eqArgA11, eqArgA12, eqDefaultA13);
                return;
            }
            case 3 : {
                // Mirrors case 2 step for step, using the B locals.
                eqResultB = XmlQueryNodeSequence.CreateOrReuse(eqResultB, current);
                XmlQueryNodeSequence eqOutputB = eqResultB;
                eqDefaultB1 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB1, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB1 = eqDefaultB1;
                eqDefaultB2 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB2, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB2 = eqDefaultB2;
                eqDefaultB3 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB3, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB3 = eqDefaultB3;
                eqDefaultB4 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB4, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB4 = eqDefaultB4;
                eqDefaultB5 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB5, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB5 = eqDefaultB5;
                eqDefaultB6 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB6, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB6 = eqDefaultB6;
                eqDefaultB7 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB7, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB7 = eqDefaultB7;
                eqDefaultB8 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB8, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB8 = eqDefaultB8;
                eqDefaultB9 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB9, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB9 = eqDefaultB9;
                eqDefaultB10 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB10, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB10 = eqDefaultB10;
                eqDefaultB11 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB11, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB11 = eqDefaultB11;
                eqDefaultB12 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB12, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence eqArgB12 = eqDefaultB12;
                eqDefaultB13 = XmlQueryItemSequence.CreateOrReuse(eqDefaultB13, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                // Same argument order as case 2: runtime, input, the wrapped current node, then
                // thirteen defaults.
                WriteCellAndNextCells(runtime, input, eqOutputB, eqArgB1, eqArgB2, eqArgB3, eqArgB4, eqArgB5, eqArgB6, eqArgB7, eqArgB8, eqArgB9, eqArgB10, eqArgB11, eqArgB12, eqDefaultB13);
                return;
            }
            case 4 : {
                // Built like the row defaults, except for the third value, which is generated from
                // the node.
                dfDefault1 = XmlQueryItemSequence.CreateOrReuse(dfDefault1, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg1 = dfDefault1;
                dfDefault2 = XmlQueryItemSequence.CreateOrReuse(dfDefault2, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg2 = dfDefault2;
                // The third argument differs from every other default: it carries the generated id
                // of the matched element instead of an empty string, so WriteWorksheetEntry receives a value unique
                // to this node within the current transform.
                dfDefault3 = XmlQueryItemSequence.CreateOrReuse(dfDefault3, (XPathItem)XmlILStorageConverter.StringToAtomicValue((runtime.GenerateId(input)), 1, runtime));
                // Only dfArg3 varies between calls here. Two different matched elements get
                // different values in this position even though every other argument is equal.
                XmlQueryItemSequence dfArg3 = dfDefault3;
                dfDefault4 = XmlQueryItemSequence.CreateOrReuse(dfDefault4, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg4 = dfDefault4;
                dfDefault5 = XmlQueryItemSequence.CreateOrReuse(dfDefault5, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg5 = dfDefault5;
                dfDefault6 = XmlQueryItemSequence.CreateOrReuse(dfDefault6, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg6 = dfDefault6;
                dfDefault7 = XmlQueryItemSequence.CreateOrReuse(dfDefault7, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg7 = dfDefault7;
                dfDefault8 = XmlQueryItemSequence.CreateOrReuse(dfDefault8, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg8 = dfDefault8;
                dfDefault9 = XmlQueryItemSequence.CreateOrReuse(dfDefault9, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg9 = dfDefault9;
                dfDefault10 = XmlQueryItemSequence.CreateOrReuse(dfDefault10, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                XmlQueryItemSequence dfArg10 = dfDefault10;
                dfDefault11 = XmlQueryItemSequence.CreateOrReuse(dfDefault11, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                // No node sequence for current is passed here. The worksheet writer gets input and
                // the eleven defaults only, with the last passed directly.
                WriteWorksheetEntry(runtime, input, dfArg1, dfArg2, dfArg3, dfArg4, dfArg5, dfArg6, dfArg7, dfArg8, dfArg9, dfArg10, dfDefault11);
                return;
            }
            default : {
                // This tests the node type with bit masks. XPathNodeType runs from Root 0 to
                // Comment 8, and this mask sets bits 2 to 8: 4+8+16+32+64+128+256 = 508. An
                // element gives 1<<1 = 2, and 2 & 508 = 0, so it takes this branch. A root gives 1
                // & 508 = 0, so it takes this branch as well. Every other node type goes to the
                // else branch.
                if ( ((1 << (Int32)input.NodeType) & ((1 << (Int32)XPathNodeType.Attribute) + (1 << (Int32)XPathNodeType.Namespace) + (1 << (Int32)XPathNodeType.Text) + (1 << (Int32)XPathNodeType.SignificantWhitespace) + (1 << (Int32)XPathNodeType.Whitespace) + (1 << (Int32)XPathNodeType.ProcessingInstruction) + (1 << (Int32)XPathNodeType.Comment))) == 0 ) {
                    // ContentIterator visits the children of input in document order. Attribute
                    // and namespace nodes are not children in the XPath model, so they are never
                    // visited here.
                    ContentIterator iter = default(ContentIterator);
                    iter.Create(input);
                    while (iter.MoveNext()) {
                        // input is overwritten with each child in turn. The loop reads nothing
                        // from the original node after creating the iterator, so losing it is
                        // harmless.
                        input = iter.Current;
                        // Each child is processed with ApplyWorksheetModeTemplates, which takes no parameters, so the three
                        // incoming parameter lists are not passed on to children of unmatched
                        // elements.
                        ApplyWorksheetModeTemplates(runtime, input);
                    }
                }
                else {
                    // The second mask covers root, element, namespace, processing instruction and
                    // comment: 1+2+8+128+256 = 395. A text node gives 1<<4 = 16, and 16 & 395 = 0,
                    // so its value is written. A comment gives 256 & 395 = 256 and is dropped. So
                    // attribute, text and both whitespace kinds are copied as strings, while
                    // namespace, processing-instruction and comment nodes write nothing.
                    if ( ((1 << (Int32)input.NodeType) & ((1 << (Int32)XPathNodeType.Root) + (1 << (Int32)XPathNodeType.Element) + (1 << (Int32)XPathNodeType.Namespace) + (1 << (Int32)XPathNodeType.ProcessingInstruction) + (1 << (Int32)XPathNodeType.Comment))) == 0 ) {
                        // Writes the node's string value as text on the shared output, with no
                        // element wrapper.
                        output.WriteString(input.Value);
                    }
                }
                // Every unmatched node reaches this return, including elements whose children have
                // all been processed and nodes that produced no output.
                return;
            }
        }
    }
}
