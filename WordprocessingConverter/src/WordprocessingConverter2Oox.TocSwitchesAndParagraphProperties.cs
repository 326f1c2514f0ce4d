/*
 * Writes WordprocessingML output through runtime.Output: the instruction text of a
 * table-of-contents field (an \o outline range and a \t style list), forwarded TOC bookmarks, run
 * properties taken from a linked style, and paragraph properties written in a fixed order. Values
 * needed along the way, such as outline levels and list measurements, are written into temporary
 * result trees with StartRtfConstruction and EndRtfConstruction and then read back as navigators.
 * Each Start must be closed by its End before real output resumes, because the pair swaps the
 * writer through its out parameter. Every method appends to the same output stream, so the order
 * of calls sets the order of the elements produced.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.CompiledQuery;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml;
public static partial class WordprocessingConverter2Oox {
/// <summary>
/// Writes the table-of-contents field switches for one index source. The \o outline range and the
/// \t style list are written only when some tocSource node has the level attribute and none has the
/// flag attribute equal to "false". WriteTocClosingSwitches at the end always runs.
/// </summary>
private static void WriteTocOutlineAndStyleSwitches(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ tocSource) {
  // Each scan has its own navigator variable, which SyncToNavigator repositions on the current
  // tocSource item before MoveToAttribute moves it onto an attribute.
  XPathNavigator levelNav = null;
  XPathNavigator flagNav = null;
  // by starts as the main writer; StartRtfConstruction and EndRtfConstruction reassign it through
  // their out parameter, so every instrText element must be written after the matching End has
  // restored it.
  XmlQueryOutput by = runtime.Output;
  bool hasLevel = false;
  // First pass stops at the first item that carries the attribute for atomized names 192/21; an
  // empty tocSource leaves hasLevel false, and only the closing switches are written.
  for (int i = 0; i < tocSource.Count; i++) {
    levelNav = SyncToNavigator(levelNav, tocSource[i]);
    if (levelNav.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21))) {
      hasLevel = true;
      break;
    }
  }
  bool hasFalseFlag = false;
  // The second scan runs only when hasLevel holds; an item whose 315/21 attribute is exactly
  // "false" suppresses both switches, and the comparison is case-sensitive, so "False" does not
  // count.
  if (hasLevel) {
    for (int i = 0; i < tocSource.Count; i++) {
      flagNav = SyncToNavigator(flagNav, tocSource[i]);
      if (flagNav.MoveToAttribute(runtime.GetAtomizedName(315), runtime.GetAtomizedName(21)) && string.Equals(flagNav.Value, "false")) {
        hasFalseFlag = true;
        break;
      }
    }
  }
  if (hasLevel && !hasFalseFlag) {
    // While this temporary tree is open, by points into it, so the output of
    // WriteTocMinOutlineLevel lands in @or rather than in the document.
    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl", out by);
    XmlQueryItemSequence minArgs = null;
    // WriteTocMinOutlineLevel receives the literal 1 and writes the smallest outline level into a temporary tree, which
    // is read back as @or.
    minArgs = XmlQueryItemSequence.CreateOrReuse(minArgs, XmlILStorageConverter.DoubleToAtomicValue(1d, 3, runtime));
    WriteTocMinOutlineLevel(runtime, minArgs);
    XPathNavigator @or = runtime.EndRtfConstruction(out by);
    XPathNavigator tenNav = null;
    XPathNavigator anyNav = null;
    string iNum = null;
    // iNum becomes "9" if any item's attribute converts to exactly 10; for example, items with
    // levels 3 and 10 give "9" in either order.
    for (int i = 0; i < tocSource.Count; i++) {
      tenNav = SyncToNavigator(tenNav, tocSource[i]);
      if (tenNav.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21)) && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tenNav.Value) == 10d) {
        iNum = "9";
        break;
      }
    }
    // Otherwise the first item carrying the attribute supplies its raw string, e.g. "4"; hasLevel
    // guarantees such an item exists here, so iNum is empty only if that attribute value is itself
    // empty.
    if (iNum == null) {
      iNum = "";
      for (int i = 0; i < tocSource.Count; i++) {
        anyNav = SyncToNavigator(anyNav, tocSource[i]);
        if (anyNav.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21))) {
          iNum = anyNav.Value;
          break;
        }
      }
    }
    // maxConsidered is the upper bound for styles listed under \t. on, built below by WriteTocMaxOutlineLevel from the
    // minimum and this bound, is the upper end of the \o range.
    XPathNavigator maxConsidered = runtime.TextRtfConstruction(iNum, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
    // WriteTocMaxOutlineLevel gets the minimum as a one-item node sequence and maxConsidered
    // copied into a fresh text tree; whatever it writes into this tree becomes on.
    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl", out by);
    XmlQueryNodeSequence maxArgs = null;
    maxArgs = XmlQueryNodeSequence.CreateOrReuse(maxArgs, runtime.TextRtfConstruction(@or.Value, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl"));
    WriteTocMaxOutlineLevel(runtime, maxArgs, runtime.TextRtfConstruction(maxConsidered.Value, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl"));
    XPathNavigator on = runtime.EndRtfConstruction(out by);
    // The \o "min-max" switch is written as five instrText runs only when the minimum is not the
    // string "0" and is not above on. Example: @or "1" and on "3" write \o "1-3" followed by a
    // space; @or "4" and on "3" skip it. A NaN comparison is false, so a non-numeric value does
    // not block it by itself. The \t opening quote that follows is written in every case, and only
    // the runs that contain spaces or quotes carry xml:space="preserve".
    if (!string.Equals(@or.Value, "0") && !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(@or.Value) > System.Xml.Xsl.Runtime.XsltConvert.ToDouble(on.Value))) {
      by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
      by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      by.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
      by.WriteStringUnchecked("preserve");
      by.WriteEndAttributeUnchecked();
      by.StartElementContentUnchecked();
      by.WriteStringUnchecked("\\o \"");
      by.WriteEndElement();
      by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
      by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      by.StartElementContentUnchecked();
      by.WriteStringUnchecked(@or.Value);
      by.WriteEndElement();
      by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
      by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      by.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
      by.WriteStringUnchecked("preserve");
      by.WriteEndAttributeUnchecked();
      by.StartElementContentUnchecked();
      by.WriteStringUnchecked("-");
      by.WriteEndElement();
      by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
      by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      by.StartElementContentUnchecked();
      by.WriteStringUnchecked(on.Value);
      by.WriteEndElement();
      by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
      by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      by.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
      by.WriteStringUnchecked("preserve");
      by.WriteEndAttributeUnchecked();
      by.StartElementContentUnchecked();
      by.WriteStringUnchecked("\" ");
      by.WriteEndElement();
    }
    by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    by.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
    by.WriteStringUnchecked("preserve");
    by.WriteEndAttributeUnchecked();
    by.StartElementContentUnchecked();
    by.WriteStringUnchecked("\\t \"");
    by.WriteEndElement();
    by.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    // If styles.xml is unavailable, the \t element is still closed, only with empty text. EndTocStyleSwitch then
    // still writes the closing quote.
    XPathNavigator is2 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
    // Walks styles.xml three element levels deep with ElementContentIterator (names 5/1, then
    // 22/1, then 33/8) and visits each matching element in document order.
    if (is2 != null) {
      ElementContentIterator iterator0 = new ElementContentIterator();
      ElementContentIterator iterator1 = new ElementContentIterator();
      ElementContentIterator iterator2 = new ElementContentIterator();
      // wd through wk are separate navigators, one for each attribute read, and each is re-synced
      // from iterator2.Current before use.
      XPathNavigator wd = null, we = null, wf = null, wg = null, wh = null, wi = null, wj = null, wk = null;
      iterator0.Create(is2, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
      while (iterator0.MoveNext()) {
        iterator1.Create(iterator0.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
        while (iterator1.MoveNext()) {
          iterator2.Create(iterator1.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
          while (iterator2.MoveNext()) {
            wd = SyncToNavigator(wd, iterator2.Current);
            // Keeps only elements whose 52/8 attribute is greater than on and not greater than
            // maxConsidered; with on 3 and maxConsidered 9, values 4 through 9 pass. A missing
            // attribute or a non-numeric value fails the first test.
            if (!wd.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8))) continue;
            if (!(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(wd.Value) > System.Xml.Xsl.Runtime.XsltConvert.ToDouble(on.Value))) continue;
            we = SyncToNavigator(we, iterator2.Current);
            if (we.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8)) && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(we.Value) > System.Xml.Xsl.Runtime.XsltConvert.ToDouble(maxConsidered.Value)) continue;
            wf = SyncToNavigator(wf, iterator2.Current);
            // Each kept style writes name, separator, level, separator. The name comes from
            // attribute 193 when present and otherwise from attribute 13; elements with neither
            // are skipped, so the \t text ends with a trailing separator.
            if (wf.MoveToAttribute(runtime.GetAtomizedName(193), runtime.GetAtomizedName(8))) {
              wg = SyncToNavigator(wg, iterator2.Current);
              by.WriteString(!wg.MoveToAttribute(runtime.GetAtomizedName(193), runtime.GetAtomizedName(8)) ? "" : wg.Value);
              // The separator is fetched again from early-bound object 0 before each use; a null
              // result aborts the transform through ThrowException.
              string separator = ((Script1)runtime.GetEarlyBoundObject(0)).ListSeparator();
              if (separator == null) {
                runtime.ThrowException("Extension functions cannot return null values.");
              }
              by.WriteStringUnchecked(separator);
              wh = SyncToNavigator(wh, iterator2.Current);
              by.WriteStringUnchecked(!wh.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8)) ? "" : wh.Value);
              separator = ((Script1)runtime.GetEarlyBoundObject(0)).ListSeparator();
              if (separator == null) {
                runtime.ThrowException("Extension functions cannot return null values.");
              }
              by.WriteStringUnchecked(separator);
            } else {
              wi = SyncToNavigator(wi, iterator2.Current);
              if (!wi.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) continue;
              wj = SyncToNavigator(wj, iterator2.Current);
              by.WriteString(!wj.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) ? "" : wj.Value);
              string separator = ((Script1)runtime.GetEarlyBoundObject(0)).ListSeparator();
              if (separator == null) {
                runtime.ThrowException("Extension functions cannot return null values.");
              }
              by.WriteStringUnchecked(separator);
              wk = SyncToNavigator(wk, iterator2.Current);
              by.WriteStringUnchecked(!wk.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8)) ? "" : wk.Value);
              separator = ((Script1)runtime.GetEarlyBoundObject(0)).ListSeparator();
              if (separator == null) {
                runtime.ThrowException("Extension functions cannot return null values.");
              }
              by.WriteStringUnchecked(separator);
            }
          }
        }
      }
    }
    by.WriteEndElement();
    // Closes the \t quote; only the fixed text written by WriteTocStyleSwitchClosingQuote reaches
    // the output.
    EndTocStyleSwitch(runtime, on, maxConsidered, @or, tocSource);
  }
  // Runs on every path, including an empty tocSource and suppressed switches, so the rest of the
  // field instruction is always written.
  WriteTocClosingSwitches(runtime, context, tocSource);
}

/// <summary>
/// Forwards to WriteTocStyleSwitchClosingQuote. No parameter other than n affects the output.
/// </summary>
private static void EndTocStyleSwitch(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator MaxConsecutiveOutline, System.Xml.XPath.XPathNavigator MaxConsideredOutline, System.Xml.XPath.XPathNavigator MinOutline, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ tocSource) {
  XmlQueryOutput output = runtime.Output;
  WriteTocStyleSwitchClosingQuote(runtime, MaxConsecutiveOutline, MaxConsideredOutline, MinOutline, tocSource);
}

/// <summary>
/// Writes one instrText element holding a closing double quote and a space, with
/// xml:space="preserve" so that the space survives; the output is fixed text and does not depend on
/// the parameters.
/// </summary>
private static void WriteTocStyleSwitchClosingQuote(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator MaxConsecutiveOutline, System.Xml.XPath.XPathNavigator MaxConsideredOutline, System.Xml.XPath.XPathNavigator MinOutline, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ tocSource) {
  XmlQueryOutput output = runtime.Output;
  output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
  output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
  output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
  output.WriteStringUnchecked("preserve");
  output.WriteEndAttributeUnchecked();
  output.StartElementContentUnchecked();
  output.WriteStringUnchecked("\" ");
  output.WriteEndElement();
}

/// <summary>
/// Converts tableOfContentsNum to a double, subtracts one and passes the result as a one-item
/// sequence, together with bookmarkType and styleName, to WriteTocBookmarksForHeading. For example,
/// "3" becomes 2, while an empty or non-numeric sequence yields NaN.
/// </summary>
private static void WriteLowerTocBookmarks(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator isBookmarked, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ styleName, string bookmarkType, IList<System.Xml.XPath.XPathItem> tableOfContentsNum) {
  XmlQueryOutput output = runtime.Output;
  XmlQueryItemSequence previousNum = null;
  previousNum = XmlQueryItemSequence.CreateOrReuse(previousNum, XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tableOfContentsNum) - 1d, 3, runtime));
  WriteTocBookmarksForHeading(runtime, context, previousNum, bookmarkType, styleName);
}

/// <summary>
/// Only linkNr and myTocId reach WriteTocBookmarkStartAndEnd. The other parameters are unused here.
/// </summary>
private static void WriteTocBookmarkForNumber(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator linkNr, string myTocId, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ myToc, System.Xml.XPath.XPathNavigator isBookmarked, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ styleName, string bookmarkType, IList<System.Xml.XPath.XPathItem> tableOfContentsNum) {
  XmlQueryOutput output = runtime.Output;
  WriteTocBookmarkStartAndEnd(runtime, linkNr, myTocId);
}

/// <summary>
/// Runs in three phases: it checks the nearest ancestor-or-self of four element kinds; if that is
/// not kind 58 or 55, it requires context itself to be named 276 or 195; it then requires a styled
/// ancestor and applies text-property templates from the parent's style in styles.xml.
/// </summary>
private static void WriteLinkStyleRunProperties(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ paraStyleName, System.Xml.XPath.XPathNavigator styleName) {
  AncestorIterator iterator0 = new AncestorIterator();
  XmlQueryOutput output = runtime.Output;
  int found = 0;
  bool nearestMatches = false;
  // Ancestor-or-self walk (true includes context); found counts only elements of the four kinds,
  // and nearestMatches is set only when the first one found is kind 58 or 55.
  iterator0.Create(context, runtime.GetTypeFilter(XPathNodeType.Element), true);
  while (iterator0.MoveNext()) {
    if (!(runtime.IsQNameEqual(iterator0.Current, 58, 21) || runtime.IsQNameEqual(iterator0.Current, 55, 21) || runtime.IsQNameEqual(iterator0.Current, 27, 21) || runtime.IsQNameEqual(iterator0.Current, 28, 21))) continue;
    found++;
    // Only the nearest such element decides: if it is kind 27 or 28, the next match raises found
    // to 2 and the loop stops with nearestMatches still false.
    if (found > 1) break;
    if (found == 1 && (runtime.IsQNameEqual(iterator0.Current, 58, 21) || runtime.IsQNameEqual(iterator0.Current, 55, 21))) {
      nearestMatches = true;
      break;
    }
  }
  if (!nearestMatches) {
    // Union whose left and right inputs are context itself when it has name 276 or 195
    // respectively, and nothing otherwise. NoMoreNodes means neither name matched, and the method
    // returns without output; any produced node breaks out so processing can continue.
    UnionIterator iterator1 = new UnionIterator();
    iterator1.Create(runtime);
    XPathNavigator input = (context.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(context, 276, 21)) ? context : null;
    while (true) {
      SetIteratorResult result = iterator1.MoveNext(input);
      if (result == SetIteratorResult.NoMoreNodes) return;
      if (result == SetIteratorResult.InitRightIterator) {
        input = (context.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(context, 195, 21)) ? context : null;
        continue;
      }
      if (result == SetIteratorResult.NeedLeftNode || result == SetIteratorResult.NeedRightNode) {
        input = null;
        continue;
      }
      break;
    }
  }
  // Phase three needs an ancestor (self excluded, hence false) that passes filter 18 and carries
  // attribute 50/21; otherwise nothing is written.
  AncestorDocOrderIterator iterator2 = new AncestorDocOrderIterator();
  XPathNavigator ancestorStyle = null;
  bool hasStyledAncestor = false;
  iterator2.Create(context, runtime.GetNameFilter(18), false);
  while (iterator2.MoveNext()) {
    ancestorStyle = SyncToNavigator(ancestorStyle, iterator2.Current);
    if (ancestorStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
      hasStyledAncestor = true;
      break;
    }
  }
  if (!hasStyledAncestor) return;
  // If styles.xml cannot be loaded, the method returns without writing anything.
  XPathNavigator on = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
  if (on == null) return;
  ContentMergeIterator iterator5 = new ContentMergeIterator();
  ParentIterator iterator6 = new ParentIterator();
  XPathNavigator parentStyle = null;
  IList<XPathNavigator> matches = null;
  int listpos = -1;
  iterator5.Create(runtime.GetNameFilter(61));
  // iterator6 yields the parent of context only when it passes filter 18, so the loop below draws
  // at most one style name.
  iterator6.Create(context, runtime.GetNameFilter(18));
  bool needInput = true;
  // Feeds the content-merge iterator from styles.xml nodes found by p for the parent's style
  // value. A parent without that attribute contributes nothing. ApplyTextPropertiesTemplates is then called once for each
  // merged child that matches filter 61.
  while (true) {
    XPathNavigator input = null;
    while (needInput) {
      if (matches != null) {
        listpos++;
        if (listpos < matches.Count) {
          input = matches[listpos];
          break;
        }
        matches = null;
      }
      if (!iterator6.MoveNext()) break;
      parentStyle = SyncToNavigator(parentStyle, iterator6.Current);
      if (!parentStyle.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) continue;
      // LookupStyle results are handed over one at a time; listpos restarts at -1 so the increment
      // above begins at index 0. An empty result list clears matches and, with no further parent,
      // exits the inner loop with input null.
      matches = LookupStyle(runtime, on, parentStyle.Value);
      listpos = -1;
    }
    IteratorResult result = iterator5.MoveNext(input);
    if (result == IteratorResult.NoMoreNodes) return;
    // NeedInputNode asks for the next style node; any other result leaves a merged child current,
    // which is applied, and needInput false lets the next MoveNext run without new input.
    if (result == IteratorResult.NeedInputNode) {
      needInput = true;
      continue;
    }
    ApplyTextPropertiesTemplates(runtime, iterator5.Current);
    needInput = false;
  }
}

/// <summary>
/// Writes the paragraph property elements in a fixed sequence, each one delegated to a helper
/// except the explicit pageBreakBefore; reordering these calls reorders the emitted elements.
/// </summary>
private static void WriteRemainingParagraphProperties(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, double number, IList<System.Xml.XPath.XPathItem> level, IList<System.Xml.XPath.XPathItem> isFirstRow, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ styleName) {
  XmlQueryOutput output = runtime.Output;
  XsltLibrary functions = runtime.XsltFunctions;
  double equalOp = 0d;
  IList<System.Xml.XPath.XPathItem> firstRow = isFirstRow;
  XmlQueryItemSequence trueValue = null;
  trueValue = XmlQueryItemSequence.CreateOrReuse(trueValue, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
  // isFirstRow is compared with "true" through XsltLibrary.EqualityOperator using XPath
  // general-comparison rules, so a sequence with any item equal to "true" matches. In that case
  // pageBreakBefore with w:val="1" is written directly; otherwise WritePageBreakBeforeFromStyle
  // decides from the style.
  if (functions.EqualityOperator(equalOp, firstRow, trueValue)) {
    output.WriteStartElement("w", "pageBreakBefore", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    output.WriteStringUnchecked("1");
    output.WriteEndAttributeUnchecked();
    output.WriteEndElement();
  } else {
    WritePageBreakBeforeFromStyle(runtime, context);
  }
  WriteWidowControlFromStyle(runtime, context);
  WriteListItemNumbering(runtime, context, level);
  WriteSuppressLineNumbers(runtime, context);
  WriteParagraphShading(runtime, context);
  // WriteListParagraphTabOrIndent runs twice, with "tab" and then "indent", and WriteParagraphSpacing runs between the two calls.
  WriteListParagraphTabOrIndent(runtime, context, level, runtime.TextRtfConstruction("tab", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
  WriteParagraphSpacing(runtime, context);
  WriteListParagraphTabOrIndent(runtime, context, level, runtime.TextRtfConstruction("indent", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
  WriteParagraphJustification(runtime, context);
  // number is passed only to WriteHeadingOutlineLevel, and run properties are written after all
  // the paragraph-level elements.
  WriteHeadingOutlineLevel(runtime, context, number);
  WriteRunProperties(runtime, context);
}

/// <summary>
/// Forwards to WriteListLabelHangingIndent. Note that styleName, isFirstRow and level are passed in a different order from
/// this method's own parameters.
/// </summary>
private static void rq(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator TextIndent, System.Xml.XPath.XPathNavigator MinLabelDistance, System.Xml.XPath.XPathNavigator MinLabelWidth, System.Xml.XPath.XPathNavigator SpaceBefore, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ OutlineLvlProperties, System.Xml.XPath.XPathNavigator OutlineLvl, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ MarginLeft, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ ParagraphProperties, IList<System.Xml.XPath.XPathItem> level, IList<System.Xml.XPath.XPathItem> isFirstRow, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ styleName) {
  XmlQueryOutput output = runtime.Output; WriteListLabelHangingIndent(runtime, context, TextIndent, MinLabelDistance, MinLabelWidth, SpaceBefore, OutlineLvlProperties, OutlineLvl, MarginLeft, ParagraphProperties, styleName, isFirstRow, level);
}

/// <summary>
/// Collects three list-level values through WriteListLevelPropertyInTwips into temporary trees, then delegates to WriteListNumberTabStop for "tab"
/// or WriteListParagraphIndent for "indent". Any other property value writes nothing.
/// </summary>
private static void WriteTabOrIndentFromListLevel(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator displayedLevels, System.Xml.XPath.XPathNavigator enforceOverride, System.Xml.XPath.XPathNavigator newLevel, System.Xml.XPath.XPathNavigator firstLineIndent, System.Xml.XPath.XPathNavigator addRightIndent, System.Xml.XPath.XPathNavigator addLeftIndent, System.Xml.XPath.XPathNavigator listStyleName, System.Xml.XPath.XPathNavigator defaultOutlineLevel, IList<System.Xml.XPath.XPathNavigator> /*->xs:boolean*/ parentStyleName, System.Xml.XPath.XPathNavigator styleName, System.Xml.XPath.XPathNavigator property, IList<System.Xml.XPath.XPathItem> level) {
  // Each of the three measurements goes through its own temporary tree; output must be restored by
  // the matching EndRtfConstruction before the next helper call writes.
  XmlQueryOutput output = runtime.Output;
  runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
  WriteListLevelPropertyInTwips(runtime, context, "text:min-label-width", newLevel, listStyleName);
  XPathNavigator minLabelWidth = runtime.EndRtfConstruction(out output);
  runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
  WriteListLevelPropertyInTwips(runtime, context, "text:space-before", newLevel, listStyleName);
  XPathNavigator spaceBefore = runtime.EndRtfConstruction(out output);
  XPathNavigator minLabelDistance;
  runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl", out output);
  WriteListLevelPropertyInTwips(runtime, context, "text:min-label-distance", newLevel, listStyleName);
  minLabelDistance = runtime.EndRtfConstruction(out output);
  // A non-zero min-label-distance sends the translation key text as a message and still flows
  // unchanged into both helpers. An empty or non-numeric value converts to NaN, and NaN != 0 is
  // true, so it also triggers the message.
  if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelDistance.Value) != 0d) {
    runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.distanceNumberingText", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl")));
  }
  // property is compared case-sensitively. The "tab" branch passes styleName and displayedLevels
  // but not addRightIndent, while the "indent" branch passes addRightIndent but neither styleName
  // nor displayedLevels.
  if (string.Equals(property.Value, "tab")) {
    WriteListNumberTabStop(runtime, context, styleName, defaultOutlineLevel, enforceOverride, addLeftIndent, firstLineIndent, displayedLevels, minLabelDistance, minLabelWidth, spaceBefore);
    return;
  }
  if (string.Equals(property.Value, "indent")) {
    WriteListParagraphIndent(runtime, context, defaultOutlineLevel, enforceOverride, addLeftIndent, addRightIndent, firstLineIndent, minLabelDistance, minLabelWidth, spaceBefore);
    return;
  }
}
}
