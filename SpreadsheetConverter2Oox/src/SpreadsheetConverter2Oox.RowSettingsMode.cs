/*
 * Routes one input node to a handler chosen by its element name, forwarding a different subset of
 * its eighteen extra arguments to each. Five names are recognised, and they lead to
 * WriteColumnAndNextColumns, WriteRowAndNextRows, WriteCellAndNextCells (which two of the names
 * share) or WriteWorksheetEntry. The method returns as soon as that handler returns. Any other
 * element, and the root, writes nothing of its own: each of its children is passed in turn to
 * ApplyWorksheetModeTemplates. Attribute, text and whitespace nodes have their string value copied
 * to the output, and the remaining node kinds produce nothing.
 */
using System.Collections;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// arg0 is the node being matched. arg1 to arg18 are never read here, only forwarded. arg3 and
    /// arg9 are already lists and pass through unchanged, while every other argument is a single
    /// navigator that gets wrapped before use.
    /// </summary>
    private static void ApplyTemplatesWithRowSettings(XmlQueryRuntime runtime, XPathNavigator arg0, XPathNavigator arg1, XPathNavigator arg2, IList<XPathItem> arg3, XPathNavigator arg4, XPathNavigator arg5, XPathNavigator arg6, XPathNavigator arg7, XPathNavigator arg8, IList<XPathItem> arg9, XPathNavigator arg10, XPathNavigator arg11, XPathNavigator arg12, XPathNavigator arg13, XPathNavigator arg14, XPathNavigator arg15, XPathNavigator arg16, XPathNavigator arg17, XPathNavigator arg18)
    {
        // Only the text branch writes through output directly, and the named handlers receive
        // runtime instead.
        XmlQueryOutput output = runtime.Output;
        // Every holder starts as default, so each CreateOrReuse below builds a fresh one-item
        // sequence. Each holder belongs to exactly one branch, so no branch can see another's
        // values.
        XmlQueryItemSequence seq0 = default, seq1 = default, seq2 = default, seq3 = default;
        XmlQueryNodeSequence seq4 = default, seq5 = default, seq6 = default, seq7 = default, seq8 = default, seq9 = default, seq10 = default, seq11 = default, seq12 = default, seq13 = default, seq14 = default, seq15 = default, seq16 = default, seq17 = default, seq18 = default, seq19 = default;
        XmlQueryItemSequence seq20 = default;
        XmlQueryNodeSequence seq21 = default, seq22 = default, seq23 = default, seq24 = default, seq25 = default, seq26 = default, seq27 = default, seq28 = default, seq29 = default, seq30 = default, seq31 = default, seq32 = default, seq33 = default;
        XmlQueryItemSequence seq34 = default;
        XmlQueryNodeSequence seq35 = default, seq36 = default, seq37 = default, seq38 = default, seq39 = default, seq40 = default, seq41 = default, seq42 = default, seq43 = default, seq44 = default, seq45 = default, seq46 = default, seq47 = default, seq48 = default;
        XmlQueryItemSequence seq49 = default;
        XmlQueryNodeSequence seq50 = default, seq51 = default, seq52 = default, seq53 = default, seq54 = default, seq55 = default, seq56 = default, seq57 = default;
        XmlQueryItemSequence seq58 = default;
        // This struct is set up only by Create in the default branch, and it is meaningful only
        // after that call.
        ContentIterator contIter = default;
        // The name tests run left to right and the first match chooses the case, so the case
        // numbers fall from 4 to 0 as the tests go on. A non-element, or an element matching none
        // of the five names, gets -1 and goes to default. Adding a name means adding a test here
        // and a matching case below.
        switch (arg0.NodeType == XPathNodeType.Element ? runtime.IsQNameEqual(arg0, 9, 8) ? 4 : runtime.IsQNameEqual(arg0, 32, 8) ? 3 : runtime.IsQNameEqual(arg0, 152, 8) ? 2 : runtime.IsQNameEqual(arg0, 13, 8) ? 1 : runtime.IsQNameEqual(arg0, 132, 8) ? 0 : -1 : -1)
        {
        case 0:
            XmlQueryRuntime ro0 = runtime;
            XPathNavigator no0 = arg0;
            // Case 0 ignores arg1 to arg18 entirely. All four arguments after the node are
            // one-item sequences each holding an empty string, built anew on every call.
            seq0 = XmlQueryItemSequence.CreateOrReuse(seq0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local0 = seq0;
            seq1 = XmlQueryItemSequence.CreateOrReuse(seq1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local1 = seq1;
            seq2 = XmlQueryItemSequence.CreateOrReuse(seq2, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local2 = seq2;
            seq3 = XmlQueryItemSequence.CreateOrReuse(seq3, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteColumnAndNextColumns(ro0, no0, local0, local1, local2, seq3);
            return;
        case 1:
            XmlQueryRuntime ro1 = runtime;
            XPathNavigator no1 = arg0;
            // Case 1 forwards all eighteen arguments in their original order. Each navigator is
            // wrapped in a one-item node sequence, and arg3 and arg9 go through as the lists they
            // already are.
            seq4 = XmlQueryNodeSequence.CreateOrReuse(seq4, arg1);
            XmlQueryNodeSequence local3 = seq4;
            seq5 = XmlQueryNodeSequence.CreateOrReuse(seq5, arg2);
            XmlQueryNodeSequence local4 = seq5;
            IList<XPathItem> local5 = arg3;
            seq6 = XmlQueryNodeSequence.CreateOrReuse(seq6, arg4);
            XmlQueryNodeSequence local6 = seq6;
            seq7 = XmlQueryNodeSequence.CreateOrReuse(seq7, arg5);
            XmlQueryNodeSequence local7 = seq7;
            seq8 = XmlQueryNodeSequence.CreateOrReuse(seq8, arg6);
            XmlQueryNodeSequence local8 = seq8;
            seq9 = XmlQueryNodeSequence.CreateOrReuse(seq9, arg7);
            XmlQueryNodeSequence local9 = seq9;
            seq10 = XmlQueryNodeSequence.CreateOrReuse(seq10, arg8);
            XmlQueryNodeSequence local10 = seq10;
            IList<XPathItem> local11 = arg9;
            seq11 = XmlQueryNodeSequence.CreateOrReuse(seq11, arg10);
            XmlQueryNodeSequence local12 = seq11;
            seq12 = XmlQueryNodeSequence.CreateOrReuse(seq12, arg11);
            XmlQueryNodeSequence local13 = seq12;
            seq13 = XmlQueryNodeSequence.CreateOrReuse(seq13, arg12);
            XmlQueryNodeSequence local14 = seq13;
            seq14 = XmlQueryNodeSequence.CreateOrReuse(seq14, arg13);
            XmlQueryNodeSequence local15 = seq14;
            seq15 = XmlQueryNodeSequence.CreateOrReuse(seq15, arg14);
            XmlQueryNodeSequence local16 = seq15;
            seq16 = XmlQueryNodeSequence.CreateOrReuse(seq16, arg15);
            XmlQueryNodeSequence local17 = seq16;
            seq17 = XmlQueryNodeSequence.CreateOrReuse(seq17, arg16);
            XmlQueryNodeSequence local18 = seq17;
            seq18 = XmlQueryNodeSequence.CreateOrReuse(seq18, arg17);
            XmlQueryNodeSequence local19 = seq18;
            seq19 = XmlQueryNodeSequence.CreateOrReuse(seq19, arg18);
            WriteRowAndNextRows(ro1, no1, local3, local4, local5, local6, local7, local8, local9, local10, local11, local12, local13, local14, local15, local16, local17, local18, local19, seq19);
            return;
        case 2:
            XmlQueryRuntime ro2 = runtime;
            XPathNavigator no2 = arg0;
            // Branches 2 and 3 call the same template. They differ only in the element name that
            // selects them. Both put an empty string first and skip arg3 and arg7 to arg10. Keep
            // the two in step if the argument list of WriteCellAndNextCells changes.
            seq20 = XmlQueryItemSequence.CreateOrReuse(seq20, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local20 = seq20;
            // After the leading empty string come arg1, arg2, arg4 to arg6 and arg11 to arg18, in
            // that order: thirteen node sequences, fourteen arguments after the node in all.
            seq21 = XmlQueryNodeSequence.CreateOrReuse(seq21, arg1);
            XmlQueryNodeSequence local21 = seq21;
            seq22 = XmlQueryNodeSequence.CreateOrReuse(seq22, arg2);
            XmlQueryNodeSequence local22 = seq22;
            seq23 = XmlQueryNodeSequence.CreateOrReuse(seq23, arg4);
            XmlQueryNodeSequence local23 = seq23;
            seq24 = XmlQueryNodeSequence.CreateOrReuse(seq24, arg5);
            XmlQueryNodeSequence local24 = seq24;
            seq25 = XmlQueryNodeSequence.CreateOrReuse(seq25, arg6);
            XmlQueryNodeSequence local25 = seq25;
            seq26 = XmlQueryNodeSequence.CreateOrReuse(seq26, arg11);
            XmlQueryNodeSequence local26 = seq26;
            seq27 = XmlQueryNodeSequence.CreateOrReuse(seq27, arg12);
            XmlQueryNodeSequence local27 = seq27;
            seq28 = XmlQueryNodeSequence.CreateOrReuse(seq28, arg13);
            XmlQueryNodeSequence local28 = seq28;
            seq29 = XmlQueryNodeSequence.CreateOrReuse(seq29, arg14);
            XmlQueryNodeSequence local29 = seq29;
            seq30 = XmlQueryNodeSequence.CreateOrReuse(seq30, arg15);
            XmlQueryNodeSequence local30 = seq30;
            seq31 = XmlQueryNodeSequence.CreateOrReuse(seq31, arg16);
            XmlQueryNodeSequence local31 = seq31;
            seq32 = XmlQueryNodeSequence.CreateOrReuse(seq32, arg17);
            XmlQueryNodeSequence local32 = seq32;
            seq33 = XmlQueryNodeSequence.CreateOrReuse(seq33, arg18);
            WriteCellAndNextCells(ro2, no2, local20, local21, local22, local23, local24, local25, local26, local27, local28, local29, local30, local31, local32, seq33);
            return;
        case 3:
            XmlQueryRuntime ro3 = runtime;
            XPathNavigator no3 = arg0;
            seq34 = XmlQueryItemSequence.CreateOrReuse(seq34, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local33 = seq34;
            seq35 = XmlQueryNodeSequence.CreateOrReuse(seq35, arg1);
            XmlQueryNodeSequence local34 = seq35;
            seq36 = XmlQueryNodeSequence.CreateOrReuse(seq36, arg2);
            XmlQueryNodeSequence local35 = seq36;
            seq37 = XmlQueryNodeSequence.CreateOrReuse(seq37, arg4);
            XmlQueryNodeSequence local36 = seq37;
            seq38 = XmlQueryNodeSequence.CreateOrReuse(seq38, arg5);
            XmlQueryNodeSequence local37 = seq38;
            seq39 = XmlQueryNodeSequence.CreateOrReuse(seq39, arg6);
            XmlQueryNodeSequence local38 = seq39;
            seq40 = XmlQueryNodeSequence.CreateOrReuse(seq40, arg11);
            XmlQueryNodeSequence local39 = seq40;
            seq41 = XmlQueryNodeSequence.CreateOrReuse(seq41, arg12);
            XmlQueryNodeSequence local40 = seq41;
            seq42 = XmlQueryNodeSequence.CreateOrReuse(seq42, arg13);
            XmlQueryNodeSequence local41 = seq42;
            seq43 = XmlQueryNodeSequence.CreateOrReuse(seq43, arg14);
            XmlQueryNodeSequence local42 = seq43;
            seq44 = XmlQueryNodeSequence.CreateOrReuse(seq44, arg15);
            XmlQueryNodeSequence local43 = seq44;
            seq45 = XmlQueryNodeSequence.CreateOrReuse(seq45, arg16);
            XmlQueryNodeSequence local44 = seq45;
            seq46 = XmlQueryNodeSequence.CreateOrReuse(seq46, arg17);
            XmlQueryNodeSequence local45 = seq46;
            seq47 = XmlQueryNodeSequence.CreateOrReuse(seq47, arg18);
            WriteCellAndNextCells(ro3, no3, local33, local34, local35, local36, local37, local38, local39, local40, local41, local42, local43, local44, local45, seq47);
            return;
        case 4:
            XmlQueryRuntime ro4 = runtime;
            XPathNavigator no4 = arg0;
            // Case 4 takes its own slice: arg2, then an empty string, then arg10 to arg17, then a
            // second empty string last. arg1, arg3 to arg9 and arg18 are dropped, so changes to
            // those parameters never reach WriteWorksheetEntry.
            seq48 = XmlQueryNodeSequence.CreateOrReuse(seq48, arg2);
            XmlQueryNodeSequence local46 = seq48;
            seq49 = XmlQueryItemSequence.CreateOrReuse(seq49, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            XmlQueryItemSequence local47 = seq49;
            seq50 = XmlQueryNodeSequence.CreateOrReuse(seq50, arg10);
            XmlQueryNodeSequence local48 = seq50;
            seq51 = XmlQueryNodeSequence.CreateOrReuse(seq51, arg11);
            XmlQueryNodeSequence local49 = seq51;
            seq52 = XmlQueryNodeSequence.CreateOrReuse(seq52, arg12);
            XmlQueryNodeSequence local50 = seq52;
            seq53 = XmlQueryNodeSequence.CreateOrReuse(seq53, arg13);
            XmlQueryNodeSequence local51 = seq53;
            seq54 = XmlQueryNodeSequence.CreateOrReuse(seq54, arg14);
            XmlQueryNodeSequence local52 = seq54;
            seq55 = XmlQueryNodeSequence.CreateOrReuse(seq55, arg15);
            XmlQueryNodeSequence local53 = seq55;
            seq56 = XmlQueryNodeSequence.CreateOrReuse(seq56, arg16);
            XmlQueryNodeSequence local54 = seq56;
            seq57 = XmlQueryNodeSequence.CreateOrReuse(seq57, arg17);
            XmlQueryNodeSequence local55 = seq57;
            seq58 = XmlQueryItemSequence.CreateOrReuse(seq58, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteWorksheetEntry(ro4, no4, local46, local47, local48, local49, local50, local51, local52, local53, local54, local55, seq58);
            return;
        default:
            // Bit n of the mask stands for XPathNodeType value n. 508 is binary 111111100,
            // covering Attribute through Comment, so this test is true only for Root and Element.
            // For example, an unmatched Element has NodeType 1, 1 << 1 is 2, and 2 & 508 is 0, so
            // its children are visited.
            if (((1 << (int)arg0.NodeType) & 508) == 0)
            {
                // The children are handed to ApplyWorksheetModeTemplates one at a time, in document order. If the node has
                // no children, nothing is written.
                contIter.Create(arg0);
                // Children are visited in document order, and a node with no children writes
                // nothing.
                while (contIter.MoveNext())
                {
                    ApplyWorksheetModeTemplates(runtime, contIter.Current);
                }
            }
            else if (((1 << (int)arg0.NodeType) & 395) == 0)
            {
                // The value is written as text, so an attribute that reaches this point appears in
                // the output as its value, not as an attribute.
                output.WriteString(arg0.Value);
            }
            // Every branch ends in a return, so at most one handler or one child walk happens per
            // call.
            return;
        }
    }
}
