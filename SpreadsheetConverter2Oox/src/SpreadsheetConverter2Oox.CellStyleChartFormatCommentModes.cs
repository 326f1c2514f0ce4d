/*
 * Dispatches XPath navigator nodes to writer routines by node kind and qualified name, the way
 * XSLT apply-templates does, in three modes: cell style records, chart number formats and
 * comments. Each dispatcher tests the node once. On a match it wraps its navigator, string and
 * double arguments into query sequences and hands them, with the node, to one writer. Nodes that
 * match nothing fall to a built-in rule: root and element nodes have their content children sent
 * to a default-mode dispatcher, and attribute, text and whitespace values are written to the
 * runtime output unless the mode drops them. The dispatchers use no fields and work only through
 * the runtime and its output writer.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;


public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Template rule that matches a table cell whose style family attribute equals "table-cell".
    /// Every navigator parameter is rewrapped as a node sequence and passed on to WriteCellStyleXf in the same
    /// order. The incoming parameter names do not line up with the local names they are copied
    /// into, so the order here is what matters when editing.
    /// </summary>
    private static void acp(XmlQueryRuntime runtime, XPathNavigator input, double seq, XPathNavigator newSubtotal, XPathNavigator summaryBelow, XPathNavigator summaryRight, XPathNavigator areBelow, XPathNavigator levelRendIds, XPathNavigator rOutlineLevel, XPathNavigator newRStyles, XPathNavigator finalStyleSheets, XPathNavigator newNumFmts, XPathNavigator newFonts, XPathNavigator newFills, XPathNavigator newBorders, XPathNavigator newControl) {
        XPathNavigator cell = default(XPathNavigator);
        // Every sequence local starts null, and CreateOrReuse allocates it on first use; since
        // they are locals, nothing carries over from one call to the next.
        XmlQueryNodeSequence rr = null;
        XmlQueryNodeSequence sc = null;
        XmlQueryNodeSequence all = null;
        XmlQueryNodeSequence ss = null;
        XmlQueryNodeSequence nfs = null;
        XmlQueryNodeSequence fs = null;
        XmlQueryNodeSequence fls = null;
        XmlQueryNodeSequence brs = null;
        XmlQueryNodeSequence ctrls = null;
        XmlQueryItemSequence ctrlPrProps = null;
        XmlQueryItemSequence ctrlRowId = null;
        XmlQueryNodeSequence newsfs = null;
        XmlQueryNodeSequence newnfs = null;
        XmlQueryNodeSequence newfs = null;
        XmlQueryNodeSequence newfls = null;
        XmlQueryItemSequence ctrlKey = null;
        XmlQueryItemSequence ctrlId = null;
        XmlQueryNodeSequence newbrs = null;
        ElementContentIterator childIter = default(ElementContentIterator);
        ContentIterator contentIter = default(ContentIterator);
        // output is only used by the default branch, where leftover attribute, text and whitespace
        // values are written.
        XmlQueryOutput output = runtime.Output;
        int branch;
        if ((input.NodeType == XPathNodeType.Element)) {
            if (runtime.IsQNameEqual(input, 14, 15)) {
                // The attribute test moves cell, a navigator synced to input's position, rather
                // than input itself. This keeps input on the element for the child scan and the
                // WriteCellStyleXf call that follow.
                cell = SyncToNavigator(cell, input);
                // string.Equals here is ordinal and case-sensitive, so an absent attribute,
                // "Table-Cell" or a value with spaces gives -1 and sends the element to the
                // default rule.
                if ((cell.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals((cell.Value), "table-cell"))) {
                    branch = 1;
                }
                else {
                    branch = -1;
                }
            }
            else {
                // Name 14/15 is tested first. An element with that name that fails the attribute
                // check therefore goes to the default rule and is never compared against 263/27.
                branch = runtime.IsQNameEqual(input, 263, 27) ? 0 : -1;
            }
        }
        else {
            branch = -1;
        }
        switch (branch) {
            // An element named 263/27 writes nothing and its children are never visited, so its
            // whole subtree is silent in this mode.
            case 0:
                break;
            case 1:
                // Each navigator parameter becomes a one-node sequence. The first nine fill, in
                // order, the WriteCellStyleXf slots right after seq.
                rr = XmlQueryNodeSequence.CreateOrReuse(rr, newSubtotal);
                sc = XmlQueryNodeSequence.CreateOrReuse(sc, summaryBelow);
                all = XmlQueryNodeSequence.CreateOrReuse(all, summaryRight);
                ss = XmlQueryNodeSequence.CreateOrReuse(ss, areBelow);
                nfs = XmlQueryNodeSequence.CreateOrReuse(nfs, levelRendIds);
                fs = XmlQueryNodeSequence.CreateOrReuse(fs, rOutlineLevel);
                fls = XmlQueryNodeSequence.CreateOrReuse(fls, newRStyles);
                brs = XmlQueryNodeSequence.CreateOrReuse(brs, finalStyleSheets);
                ctrls = XmlQueryNodeSequence.CreateOrReuse(ctrls, newNumFmts);
                // The four string items all carry the literal "control". WriteCellStyleXf takes them at these
                // fixed argument positions.
                ctrlPrProps = XmlQueryItemSequence.CreateOrReuse(ctrlPrProps, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                ctrlRowId = XmlQueryItemSequence.CreateOrReuse(ctrlRowId, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                // The last four navigator parameters sit between two pairs of "control" items. The
                // argument list after seq is therefore nine nodes, two strings, four nodes, two
                // strings, then the child copies, 18 sequences in all.
                newsfs = XmlQueryNodeSequence.CreateOrReuse(newsfs, newFonts);
                newnfs = XmlQueryNodeSequence.CreateOrReuse(newnfs, newFills);
                newfs = XmlQueryNodeSequence.CreateOrReuse(newfs, newBorders);
                newfls = XmlQueryNodeSequence.CreateOrReuse(newfls, newControl);
                ctrlKey = XmlQueryItemSequence.CreateOrReuse(ctrlKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                ctrlId = XmlQueryItemSequence.CreateOrReuse(ctrlId, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                // The sequence is built fresh for each matching cell and then filled with copies
                // of the child elements named 407/139. If there are no such children, WriteCellStyleXf gets an
                // empty sequence, not null.
                newbrs = XmlQueryNodeSequence.CreateOrReuse(newbrs);
                // AddClone stores a copy of each position, because childIter keeps moving one
                // navigator. Without the copies every entry would end up on the last child.
                childIter.Create(input, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIter.MoveNext()) {
                    (newbrs).AddClone(childIter.Current);
                }
                // seq is forwarded unchanged. The return leaves the method before the switch's
                // break is reached.
                WriteCellStyleXf(runtime, input, seq, rr, sc, all, ss, nfs, fs, fls, brs, ctrls, ctrlPrProps, ctrlRowId, newsfs, newnfs, newfs, newfls, ctrlKey, ctrlId, newbrs);
                return;
            default:
                // Mask 508 covers XPathNodeType values 2 to 8, so only Root and Element nodes
                // reach the loop. The navigator parameters and seq are not passed down, so
                // matching cells nested under an unmatched element are handled by
                // ApplyDefaultCellXfTemplates without them. In the else branch, mask 395 leaves
                // Attribute, Text, SignificantWhitespace and Whitespace, whose values are written.
                // Namespace, ProcessingInstruction and Comment nodes write nothing.
                if (((int) (1 << (int)input.NodeType) & 508) == 0) {
                    // Position is 1-based and counts every content node, text included, so ApplyDefaultCellXfTemplates
                    // sees 1, 2, 3 and so on across mixed content. It is converted to double
                    // because the XSLT position() value is a double.
                    int position = 0;
                    contentIter.Create(input);
                    while (contentIter.MoveNext()) {
                        position++;
                        ApplyDefaultCellXfTemplates(runtime, contentIter.Current, XsltConvert.ToDouble(position));
                    }
                }
                else if (((int) (1 << (int)input.NodeType) & 395) == 0) {
                    (output).WriteStringUnchecked((input.Value));
                }
                break;
        }
    }
    
    /// <summary>
    /// Same matching as acp, but with different inputs. The first parameter goes into an extra
    /// leading sequence, and only three "control" items are passed, so WriteCellStyleXf gets the arguments in a
    /// shifted arrangement.
    /// </summary>
    private static void acq(XmlQueryRuntime runtime, XPathNavigator input, double seq, XPathNavigator newSubtotal, XPathNavigator summaryBelow, XPathNavigator summaryRight, XPathNavigator areBelow, XPathNavigator levelRendIds, XPathNavigator rOutlineLevel, XPathNavigator workbook, XPathNavigator strings, XPathNavigator docProps, XPathNavigator numberFormat, XPathNavigator font, XPathNavigator fill, XPathNavigator border, XPathNavigator cellXf) {
        XPathNavigator cell = default(XPathNavigator);
        // acq takes 14 navigator parameters against acp's 13 and builds three "control" items
        // against four, so WriteCellStyleXf still receives 18 sequences after seq.
        XmlQueryNodeSequence stylesheets = null;
        XmlQueryNodeSequence rr = null;
        XmlQueryNodeSequence sc = null;
        XmlQueryNodeSequence all = null;
        XmlQueryNodeSequence ss = null;
        XmlQueryNodeSequence nfs = null;
        XmlQueryNodeSequence fs = null;
        XmlQueryNodeSequence fls = null;
        XmlQueryNodeSequence brs = null;
        XmlQueryNodeSequence ctrls = null;
        XmlQueryItemSequence ctrlRowId = null;
        XmlQueryNodeSequence newsfs = null;
        XmlQueryNodeSequence newnfs = null;
        XmlQueryNodeSequence newfs = null;
        XmlQueryNodeSequence newfls = null;
        XmlQueryItemSequence ctrlKey = null;
        XmlQueryItemSequence ctrlId = null;
        XmlQueryNodeSequence newbrs = null;
        ElementContentIterator childIter = default(ElementContentIterator);
        ContentIterator contentIter = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        int branch;
        // The node test mirrors acp exactly. A change to the names or to the "table-cell" check in
        // one method leaves the other unchanged.
        if ((input.NodeType == XPathNodeType.Element)) {
            if (runtime.IsQNameEqual(input, 14, 15)) {
                cell = SyncToNavigator(cell, input);
                if ((cell.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals((cell.Value), "table-cell"))) {
                    branch = 1;
                }
                else {
                    branch = -1;
                }
            }
            else {
                branch = runtime.IsQNameEqual(input, 263, 27) ? 0 : -1;
            }
        }
        else {
            branch = -1;
        }
        switch (branch) {
            case 0:
                break;
            case 1:
                // Argument order for WriteCellStyleXf must match the order used in acp's call, position for
                // position.
                stylesheets = XmlQueryNodeSequence.CreateOrReuse(stylesheets, newSubtotal);
                // The local names move by one relative to acp, but the argument slots do not. In
                // both methods, slots 1 to 6 after seq take newSubtotal through rOutlineLevel.
                // Slots 7 to 9 and 12 to 15 take navigators, slots 11, 16 and 17 take "control",
                // and slot 18 takes the child copies. The only difference is slot 10, which holds
                // numberFormat here and a fixed "control" string in acp.
                rr = XmlQueryNodeSequence.CreateOrReuse(rr, summaryBelow);
                sc = XmlQueryNodeSequence.CreateOrReuse(sc, summaryRight);
                all = XmlQueryNodeSequence.CreateOrReuse(all, areBelow);
                ss = XmlQueryNodeSequence.CreateOrReuse(ss, levelRendIds);
                nfs = XmlQueryNodeSequence.CreateOrReuse(nfs, rOutlineLevel);
                fs = XmlQueryNodeSequence.CreateOrReuse(fs, workbook);
                fls = XmlQueryNodeSequence.CreateOrReuse(fls, strings);
                brs = XmlQueryNodeSequence.CreateOrReuse(brs, docProps);
                ctrls = XmlQueryNodeSequence.CreateOrReuse(ctrls, numberFormat);
                ctrlRowId = XmlQueryItemSequence.CreateOrReuse(ctrlRowId, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                newsfs = XmlQueryNodeSequence.CreateOrReuse(newsfs, font);
                newnfs = XmlQueryNodeSequence.CreateOrReuse(newnfs, fill);
                newfs = XmlQueryNodeSequence.CreateOrReuse(newfs, border);
                newfls = XmlQueryNodeSequence.CreateOrReuse(newfls, cellXf);
                ctrlKey = XmlQueryItemSequence.CreateOrReuse(ctrlKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                ctrlId = XmlQueryItemSequence.CreateOrReuse(ctrlId, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("control"), 1, runtime));
                newbrs = XmlQueryNodeSequence.CreateOrReuse(newbrs);
                childIter.Create(input, runtime.GetAtomizedName(407), runtime.GetAtomizedName(139));
                while (childIter.MoveNext()) {
                    (newbrs).AddClone(childIter.Current);
                }
                // The return skips the break, as in acp.
                WriteCellStyleXf(runtime, input, seq, stylesheets, rr, sc, all, ss, nfs, fs, fls, brs, ctrls, ctrlRowId, newsfs, newnfs, newfs, newfls, ctrlKey, ctrlId, newbrs);
                return;
            default:
                // Both cell dispatchers write leftover attribute, text and whitespace values with
                // WriteStringUnchecked, while the chart and comment dispatchers use WriteString.
                if (((int) (1 << (int)input.NodeType) & 508) == 0) {
                    int position = 0;
                    contentIter.Create(input);
                    while (contentIter.MoveNext()) {
                        // The 1-based position among all content nodes is handed to ApplyDefaultCellXfTemplates as a
                        // double.
                        position++;
                        ApplyDefaultCellXfTemplates(runtime, contentIter.Current, XsltConvert.ToDouble(position));
                    }
                }
                else if (((int) (1 << (int)input.NodeType) & 395) == 0) {
                    (output).WriteStringUnchecked((input.Value));
                }
                break;
        }
    }
    
    /// <summary>
    /// Chart number-format dispatcher. It picks one of six writers by the element's name (26, 34,
    /// 35, 36, 37 or 38, each with 27) and wraps pStyle as a node sequence, mode as a string item
    /// and seq as a double item. Which of these three each writer receives differs per branch.
    /// </summary>
    private static void ApplyChartNumberFormatTemplates(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator pStyle, string mode, double seq) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryNodeSequence styleRi = null;
        XmlQueryItemSequence riStyleId = null;
        XmlQueryNodeSequence rotationRi = null;
        XmlQueryItemSequence riRotation = null;
        XmlQueryNodeSequence valueRi = null;
        XmlQueryItemSequence riValueKey = null;
        XmlQueryItemSequence riValueSeq = null;
        XmlQueryNodeSequence numFmtSs = null;
        XmlQueryItemSequence ssNumFmtKey = null;
        XmlQueryItemSequence ssNumFmtKeyOld = null;
        XmlQueryNodeSequence fontSs = null;
        XmlQueryItemSequence ssFontKey = null;
        XmlQueryItemSequence ssFontKeyOld = null;
        XmlQueryItemSequence ssFillSeq = null;
        XmlQueryNodeSequence borderSs = null;
        XmlQueryItemSequence ssBorderSeq = null;
        XmlQueryNodeSequence fontRi = null;
        XmlQueryItemSequence riFontSeq = null;
        XmlQueryNodeSequence fillRi = null;
        XmlQueryItemSequence riFillKey = null;
        XmlQueryItemSequence riFillSeq = null;
        XmlQueryNodeSequence borderRi = null;
        XmlQueryItemSequence riBorderKey = null;
        XmlQueryItemSequence riBorderSeq = null;
        XmlQueryNodeSequence extraRi = null;
        XmlQueryItemSequence riExtraKey = null;
        XmlQueryItemSequence riExtraSeq = null;
        XmlQueryItemSequence lastSeq = null;
        ContentIterator contentIter = default(ContentIterator);
        int branch;
        // Non-elements are never compared by name, so text, attributes and the root go straight to
        // the default rule.
        if (input.NodeType != XPathNodeType.Element) {
            branch = -1;
        }
        else if (runtime.IsQNameEqual(input, 26, 27)) {
            branch = 11;
        }
        else if (runtime.IsQNameEqual(input, 36, 27)) {
            branch = 10;
        }
        else if (runtime.IsQNameEqual(input, 35, 27)) {
            branch = 9;
        }
        else if (runtime.IsQNameEqual(input, 34, 27)) {
            branch = 8;
        }
        else if (runtime.IsQNameEqual(input, 38, 27)) {
            branch = 7;
        }
        else if (runtime.IsQNameEqual(input, 37, 27)) {
            branch = 6;
        }
        else {
            branch = -1;
        }
        switch (branch) {
            case 0:
                styleRi = XmlQueryNodeSequence.CreateOrReuse(styleRi, pStyle);
                riStyleId = XmlQueryItemSequence.CreateOrReuse(riStyleId, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartDateTimeFormatCode(runtime, input, styleRi, riStyleId);
                return;
            case 1:
                rotationRi = XmlQueryNodeSequence.CreateOrReuse(rotationRi, pStyle);
                riRotation = XmlQueryItemSequence.CreateOrReuse(riRotation, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                jv(runtime, input, rotationRi, riRotation);
                return;
            case 2:
                valueRi = XmlQueryNodeSequence.CreateOrReuse(valueRi, pStyle);
                riValueKey = XmlQueryItemSequence.CreateOrReuse(riValueKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                riValueSeq = XmlQueryItemSequence.CreateOrReuse(riValueSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                kf(runtime, input, valueRi, riValueKey, riValueSeq);
                return;
            case 3:
                numFmtSs = XmlQueryNodeSequence.CreateOrReuse(numFmtSs, pStyle);
                ssNumFmtKey = XmlQueryItemSequence.CreateOrReuse(ssNumFmtKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                ssNumFmtKeyOld = XmlQueryItemSequence.CreateOrReuse(ssNumFmtKeyOld, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                kg(runtime, input, numFmtSs, "", ssNumFmtKey, ssNumFmtKeyOld);
                return;
            case 4:
                fontSs = XmlQueryNodeSequence.CreateOrReuse(fontSs, pStyle);
                ssFontKey = XmlQueryItemSequence.CreateOrReuse(ssFontKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                ssFontKeyOld = XmlQueryItemSequence.CreateOrReuse(ssFontKeyOld, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                kh(runtime, input, fontSs, "", ssFontKey, ssFontKeyOld);
                return;
            case 5:
                ssFillSeq = XmlQueryItemSequence.CreateOrReuse(ssFillSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                ki(runtime, input, ssFillSeq);
                return;
            // Name 37/27 gets pStyle and seq only, and mode is not passed. For example, seq 3
            // arrives as a one-item sequence holding the double 3.
            case 6:
                borderSs = XmlQueryNodeSequence.CreateOrReuse(borderSs, pStyle);
                ssBorderSeq = XmlQueryItemSequence.CreateOrReuse(ssBorderSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartDateStyleFormat(runtime, input, borderSs, ssBorderSeq);
                return;
            // Name 38/27 has the same shape as 37/27: pStyle and seq, no mode.
            case 7:
                fontRi = XmlQueryNodeSequence.CreateOrReuse(fontRi, pStyle);
                riFontSeq = XmlQueryItemSequence.CreateOrReuse(riFontSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartTimeStyleFormat(runtime, input, fontRi, riFontSeq);
                return;
            // Name 34/27 is the one branch that passes all three values in their plain order:
            // pStyle, mode, seq.
            case 8:
                fillRi = XmlQueryNodeSequence.CreateOrReuse(fillRi, pStyle);
                riFillKey = XmlQueryItemSequence.CreateOrReuse(riFillKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                riFillSeq = XmlQueryItemSequence.CreateOrReuse(riFillSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartFormatCode(runtime, input, fillRi, riFillKey, riFillSeq);
                return;
            // Name 35/27 gets an empty string literal between pStyle and mode. The literal is a
            // plain string, not a sequence.
            case 9:
                borderRi = XmlQueryNodeSequence.CreateOrReuse(borderRi, pStyle);
                riBorderKey = XmlQueryItemSequence.CreateOrReuse(riBorderKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                riBorderSeq = XmlQueryItemSequence.CreateOrReuse(riBorderSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartPercentFormatCode(runtime, input, borderRi, "", riBorderKey, riBorderSeq);
                return;
            // Name 36/27 has the same argument shape as 35/27, with an empty string before mode
            // and seq.
            case 10:
                extraRi = XmlQueryNodeSequence.CreateOrReuse(extraRi, pStyle);
                riExtraKey = XmlQueryItemSequence.CreateOrReuse(riExtraKey, (XPathItem)XmlILStorageConverter.StringToAtomicValue((mode), 1, runtime));
                riExtraSeq = XmlQueryItemSequence.CreateOrReuse(riExtraSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartCurrencyFormatCode(runtime, input, extraRi, "", riExtraKey, riExtraSeq);
                return;
            // Name 26/27 gets only seq, so pStyle and mode stop here.
            case 11:
                lastSeq = XmlQueryItemSequence.CreateOrReuse(lastSeq, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(seq, 2, runtime));
                WriteChartNumberStyleFormat(runtime, input, lastSeq);
                return;
            default:
                // 508 limits recursion to Root and Element nodes. The children go to ApplyDefaultChartNumberFormatTemplates without a
                // position, so pStyle, mode and seq are not carried down.
                if (((int) (1 << (int)input.NodeType) & 508) == 0) {
                    // Each content child, element or text, is dispatched on its own. In the else
                    // branch, mask 395 writes attribute, text and whitespace values and nothing
                    // for namespace, processing-instruction or comment nodes.
                    contentIter.Create(input);
                    while (contentIter.MoveNext()) {
                        ApplyDefaultChartNumberFormatTemplates(runtime, contentIter.Current);
                    }
                }
                else if (((int) (1 << (int)input.NodeType) & 395) == 0) {
                    (output).WriteString((input.Value));
                }
                return;
        }
    }
    
    /// <summary>
    /// Runs WriteComment on the element named 54/1 with the caller's pStyle and postfix sequences. Text and
    /// whitespace nodes are swallowed rather than copied.
    /// </summary>
    private static void ApplyCommentTemplates(XmlQueryRuntime runtime, XPathNavigator input, XPathNavigator pStyle, XPathNavigator postfix) {
        XmlQueryOutput output = runtime.Output;
        // pStyle and postfix are wrapped as one-node sequences before the call.
        // ApplyDefaultCommentTemplates fills the same two WriteComment slots with string items
        // instead.
        XmlQueryNodeSequence pStyleStar = null;
        XmlQueryNodeSequence postfixSeq = null;
        ContentIterator contentIter = default(ContentIterator);
        // Mask 112 covers Text, SignificantWhitespace and Whitespace, which map to case 0 and
        // produce nothing. Other non-elements, and elements not named 54/1, map to -1.
        switch (((input.NodeType != XPathNodeType.Element) ? ((((int) (1 << (int)input.NodeType) & 112) == 0) ? -1 : 0) : (!runtime.IsQNameEqual(input, 54, 1) ? -1 : 1))) {
            case 0:
                break;
            case 1:
                pStyleStar = XmlQueryNodeSequence.CreateOrReuse(pStyleStar, pStyle);
                postfixSeq = XmlQueryNodeSequence.CreateOrReuse(postfixSeq, postfix);
                // The return skips the break. The element's own descendants are left to
                // WriteComment.
                WriteComment(runtime, input, pStyleStar, postfixSeq);
                return;
            default:
                // Text kinds were already sent to case 0. Of the nodes reaching here, Root and
                // Element recurse, an Attribute has its value written, and Namespace,
                // ProcessingInstruction and Comment nodes write nothing.
                if (((int) (1 << (int)input.NodeType) & 508) == 0) {
                    contentIter.Create(input);
                    while (contentIter.MoveNext()) {
                        // Recursion goes to ApplyDefaultCommentTemplates, not ApplyCommentTemplates. A matching element found below a
                        // non-matching one therefore gets act's defaults instead of this call's
                        // pStyle and postfix.
                        ApplyDefaultCommentTemplates(runtime, contentIter.Current);
                    }
                }
                else if (((int) (1 << (int)input.NodeType) & 395) == 0) {
                    (output).WriteString((input.Value));
                }
                break;
        }
    }
    
    /// <summary>
    /// Default-mode version of ApplyCommentTemplates. A matching element is processed with style "0" and an empty
    /// postfix, and text and whitespace are dropped.
    /// </summary>
    private static void ApplyDefaultCommentTemplates(XmlQueryRuntime runtime, XPathNavigator input) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence prStyle = null;
        XmlQueryItemSequence postfix = null;
        ContentIterator contentIter = default(ContentIterator);
        // Same three-way split as ApplyCommentTemplates. Text and whitespace map to 0 and are not output.
        switch (((input.NodeType != XPathNodeType.Element) ? ((((int) (1 << (int)input.NodeType) & 112) == 0) ? -1 : 0) : (!runtime.IsQNameEqual(input, 54, 1) ? -1 : 1))) {
            case 0:
                break;
            case 1:
                // Unlike ApplyCommentTemplates, the two WriteComment slots receive atomic string
                // items rather than node sequences.
                prStyle = XmlQueryItemSequence.CreateOrReuse(prStyle, (XPathItem)XmlILStorageConverter.StringToAtomicValue(("0"), 1, runtime));
                postfix = XmlQueryItemSequence.CreateOrReuse(postfix, (XPathItem)XmlILStorageConverter.StringToAtomicValue((""), 1, runtime));
                WriteComment(runtime, input, prStyle, postfix);
                return;
            default:
                if (((int) (1 << (int)input.NodeType) & 508) == 0) {
                    contentIter.Create(input);
                    while (contentIter.MoveNext()) {
                        // The recursion stays in this method. Nested non-matching elements are
                        // walked to any depth, and every 54/1 element found below them is written
                        // with the same defaults.
                        ApplyDefaultCommentTemplates(runtime, contentIter.Current);
                    }
                }
                else if (((int) (1 << (int)input.NodeType) & 395) == 0) {
                    (output).WriteString((input.Value));
                }
                // Attribute values are the only output this default branch produces; root and
                // element nodes only recurse.
                break;
        }
    }
}
