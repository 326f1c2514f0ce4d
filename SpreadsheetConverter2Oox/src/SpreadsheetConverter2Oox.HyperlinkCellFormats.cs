/*
 * Writes cell-format and font entries into the SpreadsheetML output, reading the query runtime's
 * external data sources content.xml and styles.xml. WriteHyperlinkCellXfs reads a style's name
 * attribute and finds content styles with that name. It passes each match, with its 1-based match
 * number and the count lists as text, to ApplyHyperlinkXfTemplates, then calls
 * ProcessNextHyperlinkCellFormat in every case. WriteHyperlinkCellFonts walks a fixed element path
 * in content.xml, merges the children of the descendants it reaches, and passes the qualifying
 * ones to ApplyHyperlinkFontTemplates. WriteHyperlinkStyleFont looks for a style's text properties
 * in content.xml, then styles.xml, then a style named by the style's font attribute, and writes a
 * fixed underlined font element when none applies. Names are matched by exact string comparison of
 * attribute values, and all output goes to runtime.Output.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes the cell formats for the style at navitem. Every count list is passed on unchanged:
    /// once as text to ApplyHyperlinkXfTemplates for each matching content style, then as is to ProcessNextHyperlinkCellFormat. FileName and
    /// AtributeName reach ProcessNextHyperlinkCellFormat only.
    /// </summary>
    private static void WriteHyperlinkCellXfs(XmlQueryRuntime runtime, XPathNavigator navitem, IList<XPathItem> numStyleCount, IList<XPathItem> styleNumStyleCount, IList<XPathItem> percentStyleCount, IList<XPathItem> stylePercentStyleCount, IList<XPathItem> currencyStyleCount, IList<XPathItem> styleCurrencyStyleCount, IList<XPathItem> dateStyleCount, IList<XPathItem> styleDateStyleCount, IList<XPathItem> timeStyleCount, string FileName, string AtributeName, IList<XPathItem> contentFontsCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFillCount, IList<XPathNavigator> postStyleName, IList<XPathItem> hyperlinkId) {
        // navParam1 and navParam2 are working navigators. MoveToAttribute moves the navigator it
        // is called on, so each one is passed through SyncToNavigator before it is tested.
        XPathNavigator navParam1 = null;
        // The three iterators walk content.xml one level each: iterSource1 over the root's named
        // children, iterVar1 one level below, and iterCurrent1 over the elements whose attribute
        // is compared. Each Create restarts the iterator under a new parent.
        ElementContentIterator iterSource1 = default(ElementContentIterator);
        ElementContentIterator iterVar1 = default(ElementContentIterator);
        ElementContentIterator iterCurrent1 = default(ElementContentIterator);
        XPathNavigator navParam2 = null;
        XmlQueryOutput output = runtime.Output;
        XmlQueryRuntime _rt = runtime;
        // The name attribute is read from navParam1, so navitem itself is passed on unchanged to
        // ProcessNextHyperlinkCellFormat below.
        navParam1 = SyncToNavigator(navParam1, navitem);
        // loc_styleName wraps the attribute text as a result tree fragment, and its Value is the
        // plain string used in every comparison below. It is built once per call, before the
        // content.xml walk.
        XPathNavigator loc_styleName = _rt.TextRtfConstruction((navParam1.MoveToAttribute(_rt.GetAtomizedName(33), _rt.GetAtomizedName(8)) ? navParam1.Value : ""), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        // Counts the matching content styles in document order. ApplyHyperlinkXfTemplates gets 1 for the first match, 2
        // for the second, and so on, as a double.
        int loc_num = 0;
        // If content.xml is not available, root1 is null. The loop is then skipped, ApplyHyperlinkXfTemplates is never
        // called, and ProcessNextHyperlinkCellFormat still runs below.
        XPathNavigator root1 = _rt.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        // content.xml is fetched once per call, and the whole walk below reads from that one root.
        if (null != root1) {
          // ElementContentIterator yields only the element children of the given node that have
          // the given local name and namespace, in document order. A node with no such children
          // ends its loop at once.
          iterSource1.Create(root1, _rt.GetAtomizedName(46), _rt.GetAtomizedName(1));
          while (iterSource1.MoveNext()) {
            // If a first-level element has none of these children, the loop moves on to the next
            // first-level element without calling anything.
            iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(24), _rt.GetAtomizedName(1));
            while (iterVar1.MoveNext()) {
              // Every element at this level is a separate candidate, so two elements with the same
              // name, even under different parents, are both passed on and numbered.
              iterCurrent1.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
              while (iterCurrent1.MoveNext()) {
                // Resyncing on every pass puts navParam2 back on the element. A successful
                // MoveToAttribute on the previous pass left it on an attribute.
                navParam2 = SyncToNavigator(navParam2, iterCurrent1.Current);
                // Elements without the attribute are skipped before loc_num is touched, so they do
                // not shift the numbers given to later matches.
                if (navParam2.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15))) {
                  // string.Equals compares ordinally and is case-sensitive, so a name that differs
                  // only in letter case is not a match.
                  if (string.Equals(navParam2.Value, loc_styleName.Value)) {
                    // The counter goes up before the call, so ApplyHyperlinkXfTemplates never gets 0. With three content
                    // styles that share the name, ApplyHyperlinkXfTemplates is called three times, with 1, 2 and 3.
                    loc_num ++;
                    // Each count list is turned into text with XsltConvert.ToString before it is
                    // wrapped. ApplyHyperlinkXfTemplates therefore gets the string value of each list, not its nodes.
                    // The last two arguments are always the text "true".
                    ApplyHyperlinkXfTemplates(_rt, iterCurrent1.Current, XsltConvert.ToDouble(loc_num), /*numStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(numStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*styleNumStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(styleNumStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*percentStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(percentStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*stylePercentStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(stylePercentStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*currencyStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(currencyStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*styleCurrencyStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(styleCurrencyStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*dateStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(dateStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*styleDateStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(styleDateStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*timeStyleCount*/_rt.TextRtfConstruction(XsltConvert.ToString(timeStyleCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*contentFontsCount*/_rt.TextRtfConstruction(XsltConvert.ToString(contentFontsCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*styleFontsCount*/_rt.TextRtfConstruction(XsltConvert.ToString(styleFontsCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*contentFillCount*/_rt.TextRtfConstruction(XsltConvert.ToString(contentFillCount), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*true*/_rt.TextRtfConstruction(@"true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), /*true*/_rt.TextRtfConstruction(@"true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                  }
                }
              }
            }
          }
        }
        // Runs after the content loop whether or not a match was found, so a style with no match
        // in content.xml still reaches ProcessNextHyperlinkCellFormat. The count lists are passed in the reverse order of mc's
        // own parameters, and ProcessNextHyperlinkCellFormat must take them in that order.
        ProcessNextHyperlinkCellFormat(_rt, navitem, loc_styleName, hyperlinkId, postStyleName, contentFillCount, styleFontsCount, contentFontsCount, AtributeName, FileName, timeStyleCount, styleDateStyleCount, dateStyleCount, styleCurrencyStyleCount, currencyStyleCount, stylePercentStyleCount, percentStyleCount, styleNumStyleCount, numStyleCount);
    }
    
    /// <summary>
    /// Calls ApplyHyperlinkFontTemplates for each node picked by the merge iterator under the content.xml path walked here,
    /// in document order. Only nodes that have a descendant passing name filter 26 are passed on.
    /// </summary>
    private static void WriteHyperlinkCellFonts(XmlQueryRuntime runtime) {
        // iterPosition1 is fed each descendant reached by the walk. It yields the child content of
        // those descendants that passes name filter 19, in document order and without repeats, and
        // it reports HaveCurrentNode, NeedInputNode or NoMoreNodes.
        ContentMergeIterator iterPosition1 = default(ContentMergeIterator);
        // iterSource1 through iterVar3 walk four fixed levels of content.xml by name, and
        // iterCurrent1 then searches below the last level.
        ElementContentIterator iterSource1 = default(ElementContentIterator);
        ElementContentIterator iterVar1 = default(ElementContentIterator);
        ElementContentIterator iterVar2 = default(ElementContentIterator);
        ElementContentIterator iterVar3 = default(ElementContentIterator);
        DescendantIterator iterCurrent1 = default(DescendantIterator);
        // iterCheck1 is recreated under each merged node, so only its first MoveNext matters for
        // the test.
        DescendantIterator iterCheck1 = default(DescendantIterator);
        // result holds the last state reported by iterPosition1. It decides whether a node is
        // processed, more input is fed, or the method stops.
        IteratorResult result;
        XmlQueryOutput output = runtime.Output;
        // If content.xml is not available, root1 is null and this method writes nothing.
        XPathNavigator root1 = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        if (null != root1) {
          // The merge iterator is set up once, before the walk, so its document order and
          // no-repeat rules span every descendant reached by every path.
          iterPosition1.Create(runtime.GetNameFilter(19));
          iterSource1.Create(root1, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
          while (iterSource1.MoveNext()) {
            iterVar1.Create(iterSource1.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
            while (iterVar1.MoveNext()) {
              iterVar2.Create(iterVar1.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
              while (iterVar2.MoveNext()) {
                // The fourth level uses name pair 9/8, unlike the pair ending in 1 used by the
                // three levels above it.
                iterVar3.Create(iterVar2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                while (iterVar3.MoveNext()) {
                  // The last argument false excludes the fourth-level element itself, so only its
                  // descendants that pass filter 5 are fed to the merge iterator.
                  iterCurrent1.Create(iterVar3.Current, runtime.GetNameFilter(5), false);
                  while (iterCurrent1.MoveNext()) {
                    // Each descendant is handed over as the next input. NeedInputNode means the
                    // iterator wants another input before it can yield, so the inner while is
                    // skipped and the next descendant is fed.
                    result = iterPosition1.MoveNext(iterCurrent1.Current);
                    while (result == IteratorResult.HaveCurrentNode) {
                      // The descendant search starts below the merged node, and the node itself
                      // does not count.
                      iterCheck1.Create(iterPosition1.Current, runtime.GetNameFilter(26), false);
                      // Only the first descendant that passes filter 26 is checked, so ApplyHyperlinkFontTemplates is
                      // called at most once for a given merged node.
                      if (iterCheck1.MoveNext()) {
                        // The merged node is passed, not the descendant fed in, so
                        // ApplyHyperlinkFontTemplates sees the filter-19 content.
                        ApplyHyperlinkFontTemplates(runtime, iterPosition1.Current);
                      }
                      // The next state comes from MoveNext(null). HaveCurrentNode keeps this loop
                      // going, and any other state falls through to the test below.
                      result = iterPosition1.MoveNext(null);
                    }
                    // NoMoreNodes leaves the method through return, not break, so the rest of the
                    // walk and the drain loop after it do not run.
                    if (result == IteratorResult.NoMoreNodes) {
                      return;
                    }
                  }
                }
              }
            }
          }
          // After the walk, the merge iterator is advanced with null input so that nodes it still
          // holds are processed.
          result = iterPosition1.MoveNext(null);
          // Only NoMoreNodes ends this loop. NeedInputNode results are stepped past without
          // processing.
          while (result != IteratorResult.NoMoreNodes) {
            if (result == IteratorResult.HaveCurrentNode) {
              // This is the same filter-26 test used inside the walk, so drained nodes are held to
              // the same rule as nodes yielded earlier.
              iterCheck1.Create(iterPosition1.Current, runtime.GetNameFilter(26), false);
              if (iterCheck1.MoveNext()) {
                ApplyHyperlinkFontTemplates(runtime, iterPosition1.Current);
              }
            }
            // Each step passes null again, because no input nodes remain after the walk.
            result = iterPosition1.MoveNext(null);
          }
        }
    }
    
    /// <summary>
    /// Writes the font for one style. It uses the style's 106/15 children from content.xml if
    /// present, otherwise from styles.xml, otherwise those of the styles.xml style named by the
    /// style's 269/15 attribute, and otherwise a fixed default font element. For example, a style
    /// "A" absent from content.xml that exists in styles.xml with no such child but with 269/15 set
    /// to "B" takes the children of the style named "B". If no style is named "B", nothing is
    /// written.
    /// </summary>
    private static void WriteHyperlinkStyleFont(XmlQueryRuntime runtime, XPathNavigator navitem) {
        // navVar1 and the loc_*Nav navigators are working copies that are resynced before each
        // attribute test.
        XPathNavigator navVar1 = null;
        DescendantIterator iterCurrent1 = default(DescendantIterator);
        ElementContentIterator iterSource1 = default(ElementContentIterator);
        ElementContentIterator iterVar1 = default(ElementContentIterator);
        ElementContentIterator iterVar2 = default(ElementContentIterator);
        ElementContentIterator iterChild1 = default(ElementContentIterator);
        // iterSource2, iterVar3 and iterVar4 serve only the nested lookup, so the outer scan's
        // iterators keep their positions while it runs.
        ElementContentIterator iterSource2 = default(ElementContentIterator);
        ElementContentIterator iterVar3 = default(ElementContentIterator);
        ElementContentIterator iterVar4 = default(ElementContentIterator);
        // loc_styleNameNav is shared by all the content.xml and styles.xml scans below, and each
        // scan resyncs it to the current element first.
        XPathNavigator loc_styleNameNav = null;
        XPathNavigator loc_fontNameNav = null;
        // The nested lookup uses its own navigators, so the outer scan's navigators are not moved
        // by it.
        XPathNavigator loc_innerStyleNameNav = null;
        XPathNavigator loc_innerFontNameNav = null;
        XmlQueryOutput output = runtime.Output;
        XmlQueryRuntime _rt = runtime;
        // The name is read through navVar1, and navitem stays the start point for the descendant
        // search below.
        navVar1 = SyncToNavigator(navVar1, navitem);
        // As in WriteHyperlinkCellXfs, a missing name attribute gives the empty string, and that string is then
        // compared by text.
        XPathNavigator loc_styleName = _rt.TextRtfConstruction((navVar1.MoveToAttribute(_rt.GetAtomizedName(33), _rt.GetAtomizedName(8)) ? navVar1.Value : ""), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
        // The body never reads iterCurrent1.Current. It runs once for each descendant of navitem
        // that passes filter 26, and navitem itself is excluded. With no such descendant nothing
        // is written, and with two, the same lookup and output happen twice.
        iterCurrent1.Create(navitem, _rt.GetNameFilter(26), false);
        while (iterCurrent1.MoveNext()) {
          // The flag is reset on each pass, so every pass repeats the full decision.
          bool foundInContent = false;
          // The data source is fetched again on every pass of the outer loop.
          XPathNavigator root1 = _rt.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
          if (null != root1) {
            // iterSource1, iterVar1, iterVar2 and iterChild1 are reused by every scan below. Each
            // Create restarts them, so the scans run one after another and never overlap.
            iterSource1.Create(root1, _rt.GetAtomizedName(46), _rt.GetAtomizedName(1));
            // The !foundInContent tests stop the two outer loops after a hit, because break at the
            // inner level leaves only the iterVar2 loop.
            while (!foundInContent && iterSource1.MoveNext()) {
              iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(24), _rt.GetAtomizedName(1));
              while (!foundInContent && iterVar1.MoveNext()) {
                iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                while (iterVar2.MoveNext()) {
                  loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                  // The attribute test and the name comparison are joined with &&, so Value is
                  // read only after MoveToAttribute succeeded.
                  if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                    iterChild1.Create(iterVar2.Current, _rt.GetAtomizedName(106), _rt.GetAtomizedName(15));
                    if (iterChild1.MoveNext()) {
                      foundInContent = true;
                      break;
                    }
                  }
                }
              }
            }
          }
          // The first scan only chooses the branch. The second scan repeats the walk without
          // stopping early, so every content style with this name adds its output.
          if (foundInContent) {
            XPathNavigator root2 = _rt.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
            if (null != root2) {
              iterSource1.Create(root2, _rt.GetAtomizedName(46), _rt.GetAtomizedName(1));
              while (iterSource1.MoveNext()) {
                iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(24), _rt.GetAtomizedName(1));
                while (iterVar1.MoveNext()) {
                  iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                  while (iterVar2.MoveNext()) {
                    loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                    if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                      iterChild1.Create(iterVar2.Current, _rt.GetAtomizedName(106), _rt.GetAtomizedName(15));
                      while (iterChild1.MoveNext()) {
                        // Every child of every content style with this name is passed to ApplyHyperlinkTextPropertyTemplates, so
                        // styles that share a name each add their output.
                        ApplyHyperlinkTextPropertyTemplates(_rt, iterChild1.Current, _rt.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                      }
                    }
                  }
                }
              }
            }
          }
          else {
            // writeDefaultFont stays true unless styles.xml gives the style text properties or a
            // font attribute. A missing styles.xml or a missing style leaves it true.
            bool writeDefaultFont = true;
            bool styleFound = false;
            XPathNavigator root3 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
            if (null != root3) {
              iterSource1.Create(root3, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
              // The scan stops at the first element whose name matches. Whether that element has
              // children does not matter here.
              while (!styleFound && iterSource1.MoveNext()) {
                iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                while (!styleFound && iterVar1.MoveNext()) {
                  iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                  while (iterVar2.MoveNext()) {
                    loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                    if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                      styleFound = true;
                      break;
                    }
                  }
                }
              }
            }
            // When styleFound is false, neither lookup below runs and the default font is written.
            if (styleFound) {
              bool hasTextProperties = false;
              XPathNavigator root4 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
              if (null != root4) {
                iterSource1.Create(root4, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
                // Text properties are looked for across every styles.xml element with this name,
                // not only the first one found above.
                while (!hasTextProperties && iterSource1.MoveNext()) {
                  iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                  while (!hasTextProperties && iterVar1.MoveNext()) {
                    iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                    while (iterVar2.MoveNext()) {
                      loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                      if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                        iterChild1.Create(iterVar2.Current, _rt.GetAtomizedName(106), _rt.GetAtomizedName(15));
                        if (iterChild1.MoveNext()) {
                          hasTextProperties = true;
                          break;
                        }
                      }
                    }
                  }
                }
              }
              // The flag is cleared before the output scan, so the default font stays suppressed
              // even if that scan applies nothing.
              if (hasTextProperties) {
                writeDefaultFont = false;
                XPathNavigator root5 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
                if (null != root5) {
                  iterSource1.Create(root5, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
                  while (iterSource1.MoveNext()) {
                    iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                    while (iterVar1.MoveNext()) {
                      iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                      while (iterVar2.MoveNext()) {
                        loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                        if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                          iterChild1.Create(iterVar2.Current, _rt.GetAtomizedName(106), _rt.GetAtomizedName(15));
                          // Every 106/15 child of every matching styles.xml element is applied, in
                          // document order.
                          while (iterChild1.MoveNext()) {
                            ApplyHyperlinkTextPropertyTemplates(_rt, iterChild1.Current, _rt.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                          }
                        }
                      }
                    }
                  }
                }
              }
              else {
                // This is reached only when the style exists in styles.xml with no 106/15 child.
                // It checks whether a matching element carries the 269/15 attribute.
                bool hasFontName = false;
                XPathNavigator root6 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
                if (null != root6) {
                  iterSource1.Create(root6, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
                  while (!hasFontName && iterSource1.MoveNext()) {
                    iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                    while (!hasFontName && iterVar1.MoveNext()) {
                      iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                      while (iterVar2.MoveNext()) {
                        loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                        if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_styleNameNav.Value, loc_styleName.Value)) {
                          // The navigator is resynced to the element because loc_styleNameNav now
                          // sits on the name attribute, and attributes are looked up from the
                          // element.
                          loc_fontNameNav = SyncToNavigator(loc_fontNameNav, iterVar2.Current);
                          if (loc_fontNameNav.MoveToAttribute(_rt.GetAtomizedName(269), _rt.GetAtomizedName(15))) {
                            hasFontName = true;
                            break;
                          }
                        }
                      }
                    }
                  }
                }
                // hasFontName clears writeDefaultFont even if no style name equals the attribute
                // value, and in that case this pass writes nothing.
                if (hasFontName) {
                  writeDefaultFont = false;
                  XPathNavigator root7 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
                  if (null != root7) {
                    iterSource1.Create(root7, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
                    while (iterSource1.MoveNext()) {
                      iterVar1.Create(iterSource1.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                      while (iterVar1.MoveNext()) {
                        iterVar2.Create(iterVar1.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                        while (iterVar2.MoveNext()) {
                          loc_styleNameNav = SyncToNavigator(loc_styleNameNav, iterVar2.Current);
                          // This scan visits every styles.xml element that has a name attribute,
                          // whatever its name, as a candidate.
                          if (loc_styleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15))) {
                            // The candidate's name is copied to a string before the nested lookup
                            // resyncs other navigators.
                            string loc_candidateName = loc_styleNameNav.Value;
                            // The value starts empty and stays empty if the nested lookup finds no
                            // 269/15 attribute.
                            string loc_styleFontName = "";
                            bool fontNameFound = false;
                            // The nested lookup repeats the hasFontName search for the target
                            // style, so it yields the same value for every candidate.
                            XPathNavigator root8 = _rt.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
                            if (null != root8) {
                              iterSource2.Create(root8, _rt.GetAtomizedName(126), _rt.GetAtomizedName(1));
                              while (!fontNameFound && iterSource2.MoveNext()) {
                                iterVar3.Create(iterSource2.Current, _rt.GetAtomizedName(128), _rt.GetAtomizedName(1));
                                while (!fontNameFound && iterVar3.MoveNext()) {
                                  iterVar4.Create(iterVar3.Current, _rt.GetAtomizedName(14), _rt.GetAtomizedName(15));
                                  while (iterVar4.MoveNext()) {
                                    loc_innerStyleNameNav = SyncToNavigator(loc_innerStyleNameNav, iterVar4.Current);
                                    if (loc_innerStyleNameNav.MoveToAttribute(_rt.GetAtomizedName(10), _rt.GetAtomizedName(15)) && string.Equals(loc_innerStyleNameNav.Value, loc_styleName.Value)) {
                                      loc_innerFontNameNav = SyncToNavigator(loc_innerFontNameNav, iterVar4.Current);
                                      if (loc_innerFontNameNav.MoveToAttribute(_rt.GetAtomizedName(269), _rt.GetAtomizedName(15))) {
                                        fontNameFound = true;
                                        break;
                                      }
                                    }
                                  }
                                }
                              }
                              // loc_innerFontNameNav is read only when fontNameFound is true,
                              // because only then is it positioned on the attribute.
                              if (fontNameFound) {
                                loc_styleFontName = loc_innerFontNameNav.Value;
                              }
                            }
                            // A candidate is used when its name equals the target style's 269/15
                            // value. With target "A" whose value is "B", candidate "A" fails and
                            // candidate "B" passes; two candidates named "B" both add their
                            // children.
                            if (string.Equals(loc_candidateName, _rt.TextRtfConstruction(loc_styleFontName, @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl").Value)) {
                              iterChild1.Create(iterVar2.Current, _rt.GetAtomizedName(106), _rt.GetAtomizedName(15));
                              while (iterChild1.MoveNext()) {
                                ApplyHyperlinkTextPropertyTemplates(_rt, iterChild1.Current, _rt.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                              }
                            }
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
            // The default font is written once per pass of the outer loop whenever neither
            // styles.xml branch cleared the flag, including when styles.xml is unavailable.
            if (writeDefaultFont) {
              // The font element is opened with the checked writer. Its namespace declarations
              // must precede StartElementContentUnchecked, which ends the start tag so that
              // children can follow.
              output.WriteStartElement("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
              output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
              output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
              output.StartElementContentUnchecked();
              // Each child follows the same order: start element, val attribute,
              // StartElementContentUnchecked, end element. The Unchecked calls do no state checks,
              // so this order must be kept.
              output.WriteStartElementUnchecked("", "u", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteStartAttributeUnchecked("val");
              output.WriteStringUnchecked("single");
              output.WriteEndAttributeUnchecked();
              output.StartElementContentUnchecked();
              output.WriteEndElementUnchecked("", "u", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              // The size child carries val 11.
              output.WriteStartElementUnchecked("", "sz", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteStartAttributeUnchecked("val");
              output.WriteStringUnchecked("11");
              output.WriteEndAttributeUnchecked();
              output.StartElementContentUnchecked();
              output.WriteEndElementUnchecked("", "sz", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              // The color child uses a theme attribute instead of val, with the value 10.
              output.WriteStartElementUnchecked("", "color", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteStartAttributeUnchecked("theme");
              output.WriteStringUnchecked("10");
              output.WriteEndAttributeUnchecked();
              output.StartElementContentUnchecked();
              output.WriteEndElementUnchecked("", "color", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              // The name child carries val Calibri.
              output.WriteStartElementUnchecked("", "name", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteStartAttributeUnchecked("val");
              output.WriteStringUnchecked("Calibri");
              output.WriteEndAttributeUnchecked();
              output.StartElementContentUnchecked();
              output.WriteEndElementUnchecked("", "name", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              // The family child carries val 2 and is the last child.
              output.WriteStartElementUnchecked("", "family", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              output.WriteStartAttributeUnchecked("val");
              output.WriteStringUnchecked("2");
              output.WriteEndAttributeUnchecked();
              output.StartElementContentUnchecked();
              output.WriteEndElementUnchecked("", "family", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              // The checked WriteEndElement closes font, pairing with the checked
              // WriteStartElement that opened it.
              output.WriteEndElement();
            }
          }
        }
    }
}
