public static partial class SpreadsheetConverter2Oox
{
  /// <summary>
  /// WriteHyperlinks writes one hyperlinks element for the context node, or nothing at all. The
  /// element holds one hyperlink per descendant that passes name filter 26 and has no ancestor
  /// matching filter 45, 31 or 46. Each StartRtfConstruction points contentOutput at a fresh
  /// buffer, and each EndRtfConstruction restores the enclosing output and returns the buffer as a
  /// node. The Start and End calls must therefore stay strictly paired and nested.
  /// </summary>
  private static void WriteHyperlinks(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
  {
    // Each iterator is declared once and reset by Create before every use, so no iterator carries
    // state from one link to the next.
    System.Xml.Xsl.Runtime.DescendantIterator linkIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator firstExcludedAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator secondExcludedAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator thirdExcludedAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.DescendantIterator hyperlinkIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator firstHyperlinkExcluded = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator secondHyperlinkExcluded = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.XPath.XPathNavigator parentNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence rowNumberSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstCells = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator rowAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.ContentIterator rowChildren = default(System.Xml.Xsl.Runtime.ContentIterator);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence rowNumberNodes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator rowCountAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator precedingRows = default(System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator);
    System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator precedingRowGroups = default(System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence cellRepeatSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence cellIndexSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstTableRows = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator tableAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.DescendantIterator tableRows = default(System.Xml.Xsl.Runtime.DescendantIterator);
    System.Xml.Xsl.Runtime.StringConcat rowIdConcat = default(System.Xml.Xsl.Runtime.StringConcat);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator linkRowAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence tableNameSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.StringConcat tableIdConcat = default(System.Xml.Xsl.Runtime.StringConcat);
    System.Xml.Xsl.Runtime.AncestorDocOrderIterator rowTableAncestors = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence tableRepeatSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.XPath.XPathNavigator hrefNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.XPath.XPathNavigator locationCheckNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.XPath.XPathNavigator locationBeforeNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.XPath.XPathNavigator locationAfterNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.ElementContentIterator rootChildren = default(System.Xml.Xsl.Runtime.ElementContentIterator);
    System.Xml.XPath.XPathNavigator documentNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.ElementContentIterator bodyChildren = default(System.Xml.Xsl.Runtime.ElementContentIterator);
    System.Xml.Xsl.Runtime.ElementContentIterator spreadsheetChildren = default(System.Xml.Xsl.Runtime.ElementContentIterator);
    System.Xml.Xsl.Runtime.ElementContentIterator tables = default(System.Xml.Xsl.Runtime.ElementContentIterator);
    System.Xml.XPath.XPathNavigator tableNameNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence sheetNumberSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.AncestorIterator sheetAncestors = default(System.Xml.Xsl.Runtime.AncestorIterator);
    System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator precedingSheets = default(System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator);
    System.Xml.XPath.XPathNavigator cellCheckNavigator = default(System.Xml.XPath.XPathNavigator);
    System.Xml.XPath.XPathNavigator cellAfterNavigator = default(System.Xml.XPath.XPathNavigator);
    // contentOutput starts as the current output but is replaced by the buffer from
    // StartRtfConstruction on the next line. It points back at this level only after the matching
    // EndRtfConstruction.
    System.Xml.Xsl.Runtime.XmlQueryOutput contentOutput = runtime.Output;
    // This buffer collects the probe text, either the "true"s from WriteHyperlinkFlags or "false",
    // and the test below reads it back as a string.
    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
    // The false argument leaves the context node itself out, so only proper descendants that pass
    // name filter 26 are considered.
    linkIterator.Create(contextNode, runtime.GetNameFilter(26), false);
    bool linkFound = false;
    // The probe stops at the first candidate that has no ancestor matching filter 45, 31 or 46. A
    // candidate with any one of them is skipped by continue, and an empty context leaves linkFound
    // false.
    while (linkIterator.MoveNext()) {
      // Each exclusion needs only one MoveNext: if the ancestor iterator yields anything, such an
      // ancestor exists.
      firstExcludedAncestors.Create(linkIterator.Current, runtime.GetNameFilter(45), false);
      if (firstExcludedAncestors.MoveNext()) continue;
      secondExcludedAncestors.Create(linkIterator.Current, runtime.GetNameFilter(31), false);
      if (secondExcludedAncestors.MoveNext()) continue;
      thirdExcludedAncestors.Create(linkIterator.Current, runtime.GetNameFilter(46), false);
      if (thirdExcludedAncestors.MoveNext()) continue;
      linkFound = true;
      break;
    }
    // linkFound only records that at least one candidate passed all three exclusions; which
    // candidate it was is not kept.
    if (linkFound) {
      // WriteHyperlinkFlags writes "true" once per matching descendant that has a parent. It does not apply the
      // ancestor exclusions, so the exclusions only gate whether WriteHyperlinkFlags is called.
      WriteHyperlinkFlags(runtime, contextNode);
    }
    else {
      // With no qualifying descendant the buffer holds only "false", the test below fails, and
      // nothing is written for this context.
      contentOutput.WriteStringUnchecked("false");
    }
    // The test is substring-based: several "true"s from WriteHyperlinkFlags still pass, and "false" never does.
    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(runtime.EndRtfConstruction(out contentOutput).Value, "true")) {
      // The hyperlinks wrapper is opened once here and closed after the loop, so it appears only
      // when the probe found a candidate. The declarations put these prefixes in scope for
      // everything written beneath it.
      contentOutput.WriteStartElement("", "hyperlinks", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      contentOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      contentOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      contentOutput.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
      contentOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
      contentOutput.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
      contentOutput.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      // The second pass skips the same three ancestor kinds that the probe skipped.
      hyperlinkIterator.Create(contextNode, runtime.GetNameFilter(26), false);
      // Each pass of this loop writes at most one hyperlink element for the current candidate, in
      // document order.
      while (hyperlinkIterator.MoveNext()) {
        firstHyperlinkExcluded.Create(hyperlinkIterator.Current, runtime.GetNameFilter(45), false);
        if (firstHyperlinkExcluded.MoveNext()) continue;
        secondHyperlinkExcluded.Create(hyperlinkIterator.Current, runtime.GetNameFilter(31), false);
        if (secondHyperlinkExcluded.MoveNext()) continue;
        // thirdExcludedAncestors is reused here, and Create resets it, so its state from the probe
        // does not carry over.
        thirdExcludedAncestors.Create(hyperlinkIterator.Current, runtime.GetNameFilter(46), false);
        if (thirdExcludedAncestors.MoveNext()) continue;
        // This per-link buffer holds "true" when the candidate has a parent. The test below reads
        // it back and only then writes the hyperlink element.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
        parentNavigator = SyncToNavigator(parentNavigator, hyperlinkIterator.Current);
        if (parentNavigator.MoveToParent()) {
          contentOutput.WriteStringUnchecked("true");
        }
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(runtime.EndRtfConstruction(out contentOutput).Value, "true")) {
          // The hyperlink element gets ref, r:id, an optional location and display, written in
          // that order while the element start is still open.
          contentOutput.WriteStartElement("", "hyperlink", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          contentOutput.WriteStartAttributeUnchecked("ref");
          // refOutput keeps the output that has the ref attribute open, because contentOutput is
          // about to point into nested buffers. The finished ref string is written to refOutput
          // once they are all closed.
          System.Xml.Xsl.Runtime.XmlQueryOutput refOutput = contentOutput;
          runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
          // This is two nested buffers. The inner one collects the row number text, which is read
          // back at the end of this block. The outer one receives what WriteColumnName writes, which becomes
          // rowPart.
          runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
          // CreateOrReuse empties firstCells, so cells gathered for an earlier link do not carry
          // into this one.
          firstCells = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(firstCells);
          // This walks each ancestor of the link that passes filter 5, in document order. For each
          // one it keeps only the first child named table:table-cell or table:covered-table-cell,
          // and children with other names are skipped without being counted.
          rowAncestors.Create(hyperlinkIterator.Current, runtime.GetNameFilter(5), false);
          while (rowAncestors.MoveNext()) {
            int cellPosition = 0;
            rowChildren.Create(rowAncestors.Current);
            while (rowChildren.MoveNext()) {
              string prefix = rowChildren.Current.Prefix;
              string localName = rowChildren.Current.LocalName;
              // Names are compared as literal prefix:local strings, so a cell element under
              // another prefix bound to the same namespace would not match.
              if (!string.Equals(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "table:table-cell")) {
                string coveredPrefix = rowChildren.Current.Prefix;
                string coveredLocalName = rowChildren.Current.LocalName;
                if (!string.Equals(coveredPrefix.Length != 0 ? string.Concat(coveredPrefix, ":", coveredLocalName) : coveredLocalName, "table:covered-table-cell")) {
                  continue;
                }
              }
              cellPosition++;
              // Once a second cell is reached, the rest of that row's children are not read. The
              // cellPosition == 1 test below is what keeps only the first.
              if (cellPosition > 1) break;
              if (cellPosition == 1) {
                firstCells.AddClone(rowChildren.Current);
              }
            }
          }
          // DocOrderDistinct removes duplicates and sorts. WriteColumnNumberAtPosition is therefore called at most once per
          // distinct first cell, in document order.
          System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> orderedCells = runtime.DocOrderDistinct(firstCells);
          for (int cellIndex = 0; cellIndex < orderedCells.Count; cellIndex++) {
            System.Xml.XPath.XPathNavigator cell = orderedCells[cellIndex];
            // A nested buffer receives the row number text for this cell. It is closed and turned
            // into rowNumberNodes before WriteColumnNumberAtPosition runs, so that call writes
            // into the enclosing ref buffer, not into this one.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
            // For each ancestor of the link that passes filter 19, the number written is 1 plus
            // the count of its preceding siblings passing filter 19 plus the count of those
            // passing filter 47. For example, 4 and 2 such siblings give "7".
            rowCountAncestors.Create(hyperlinkIterator.Current, runtime.GetNameFilter(19), false);
            while (rowCountAncestors.MoveNext()) {
              int previousRowCount = 0;
              precedingRows.Create(rowCountAncestors.Current, runtime.GetNameFilter(19));
              while (precedingRows.MoveNext()) {
                previousRowCount = previousRowCount + 1;
              }
              // The count becomes a double so the sum can go through XsltConvert.ToString, which
              // writes a whole number such as 7 with no decimal part.
              double rowsBefore = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(previousRowCount);
              int currentCount = 0;
              precedingRowGroups.Create(rowCountAncestors.Current, runtime.GetNameFilter(47));
              while (precedingRowGroups.MoveNext()) {
                currentCount = currentCount + 1;
              }
              // One number is written per matching ancestor with no separator, so two ancestors
              // giving 7 and 3 leave the text "73".
              contentOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(rowsBefore + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(currentCount) + 1d));
            }
            // TextRtfConstruction wraps the collected text in a text node so it can be passed as a
            // node argument.
            rowNumberNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(rowNumberNodes, runtime.TextRtfConstruction(runtime.EndRtfConstruction(out contentOutput).Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
            // Both values start at 1 for the walk that WriteColumnNumberAtPosition performs from the first cell.
            cellRepeatSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(cellRepeatSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
            cellIndexSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(cellIndexSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
            // WriteColumnNumberAtPosition gets the first cell, the row number node and the two
            // start values. Whatever it writes lands in the inner ref buffer.
            WriteColumnNumberAtPosition(runtime, cell, rowNumberNodes, cellRepeatSequence, cellIndexSequence);
          }
          // The collected row text is parsed as a number and reduced by 1 before WriteColumnName receives it.
          // For example, "6" becomes 5. If the text is empty or is several numbers run together,
          // parsing yields NaN.
          rowNumberSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(rowNumberSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out contentOutput).Value) - 1d, 2, runtime));
          WriteColumnName(runtime, rowNumberSequence);
          // rowPart is the first half of ref. The second half comes from WriteRowNumberOfRowId below, and ref is the
          // two halves joined with no separator.
          string rowPart = runtime.EndRtfConstruction(out contentOutput).Value;
          // A fresh buffer collects what WriteRowNumberOfRowId writes, which becomes the second
          // half of ref.
          runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
          // CreateOrReuse empties firstTableRows so rows from an earlier link are not reused.
          firstTableRows = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(firstTableRows);
          // This finds the first row-kind descendant of each enclosing table-kind ancestor, and WriteRowNumberOfRowId
          // then runs once per distinct row in document order.
          tableAncestors.Create(hyperlinkIterator.Current, runtime.GetNameFilter(3), false);
          while (tableAncestors.MoveNext()) {
            int rowPosition = 0;
            // The false argument excludes the table itself. Only the first descendant passing
            // filter 5 is kept, and the loop breaks at the second, so the rest of the table is not
            // scanned.
            tableRows.Create(tableAncestors.Current, runtime.GetNameFilter(5), false);
            while (tableRows.MoveNext()) {
              rowPosition++;
              if (rowPosition > 1) break;
              if (rowPosition == 1) {
                firstTableRows.AddClone(tableRows.Current);
              }
            }
          }
          System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> orderedRows = runtime.DocOrderDistinct(firstTableRows);
          for (int rowIndex = 0; rowIndex < orderedRows.Count; rowIndex++) {
            System.Xml.XPath.XPathNavigator ws = orderedRows[rowIndex];
            // rowIdConcat and its loop depend only on the link, not on ws, so every pass of this
            // loop builds the same value.
            rowIdConcat.Clear();
            int countRows = 0;
            // This is the generated id of the link's nearest row-kind ancestor, or empty if there
            // is none. WriteRowNumberOfRowId receives it as text.
            linkRowAncestors.Create(hyperlinkIterator.Current, runtime.GetNameFilter(5), false);
            while (linkRowAncestors.MoveNext()) {
              countRows++;
              // Only the first ancestor in document order contributes; the break skips any later
              // ones.
              if (countRows > 1) break;
              if (countRows == 1) {
                rowIdConcat.Concat(runtime.GenerateId(linkRowAncestors.Current));
              }
            }
            // The id text is wrapped as a text node; an empty concat gives an empty text node.
            System.Xml.XPath.XPathNavigator repeatedTableRows = runtime.TextRtfConstruction(rowIdConcat.GetResult(), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
            tableIdConcat.Clear();
            int instance = 0;
            // This is the generated id of the row's nearest table-kind ancestor. GenerateId is
            // stable for a node within one run, so WriteRowNumberOfRowId can compare these ids against ids it
            // generates itself.
            rowTableAncestors.Create(ws, runtime.GetNameFilter(3), false);
            while (rowTableAncestors.MoveNext()) {
              instance++;
              if (instance > 1) break;
              if (instance == 1) {
                tableIdConcat.Concat(runtime.GenerateId(rowTableAncestors.Current));
              }
            }
            // tableNameSequence carries the id string from tableIdConcat as a string atomic value.
            // It is empty if ws has no ancestor passing filter 3.
            tableNameSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(tableNameSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(tableIdConcat.GetResult(), 1, runtime));
            // Every call starts with a count of 1.
            tableRepeatSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(tableRepeatSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
            WriteRowNumberOfRowId(runtime, ws, repeatedTableRows, tableNameSequence, tableRepeatSequence);
          }
          // refOutput receives the joined string. After this EndRtfConstruction, contentOutput is
          // back at that same level, so the next line closes the ref attribute.
          refOutput.WriteStringUnchecked(string.Concat(rowPart, runtime.EndRtfConstruction(out contentOutput).Value));
          contentOutput.WriteEndAttributeUnchecked();
          // r:id is the generated id of the link node, which GenerateId returns unchanged for the
          // same node within one run.
          contentOutput.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
          contentOutput.WriteStringUnchecked(runtime.GenerateId(hyperlinkIterator.Current));
          contentOutput.WriteEndAttributeUnchecked();
          hrefNavigator = SyncToNavigator(hrefNavigator, hyperlinkIterator.Current);
          // location is written only when the attribute read through atomized names 42 and 43
          // starts with "#". A missing attribute reads as "" and skips it. Each test below reads
          // the attribute again through its own navigator.
          if (System.Xml.Xsl.Runtime.XsltFunctions.StartsWith(!hrefNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : hrefNavigator.Value, "#")) {
            contentOutput.WriteStartAttributeUnchecked("location");
            locationCheckNavigator = SyncToNavigator(locationCheckNavigator, hyperlinkIterator.Current);
            string sheetStart;
            // With a "." the sheet part lies between "#" and the first ".", so "#Sheet1.B3" gives
            // "Sheet1". Without one, everything after "#" is the sheet part, so "#Sheet1" also
            // gives "Sheet1".
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(!locationCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : locationCheckNavigator.Value, ".")) {
              locationBeforeNavigator = SyncToNavigator(locationBeforeNavigator, hyperlinkIterator.Current);
              sheetStart = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(!locationBeforeNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : locationBeforeNavigator.Value, "."), "#");
            }
            else {
              locationAfterNavigator = SyncToNavigator(locationAfterNavigator, hyperlinkIterator.Current);
              sheetStart = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(!locationAfterNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : locationAfterNavigator.Value, "#");
            }
            // sheetName is the sheet part wrapped as a text node, and both the name test and the
            // cleaned name below read it.
            System.Xml.XPath.XPathNavigator sheetName = runtime.TextRtfConstruction(sheetStart, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
            // This buffer collects what WriteUniqueSheetName writes for matching tables; it
            // becomes copyName.
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
            documentNavigator = SyncToNavigator(documentNavigator, hyperlinkIterator.Current);
            // Every table under the document's spreadsheet body is scanned. Each table whose name
            // equals the sheet name with all apostrophes removed is handed to WriteUniqueSheetName. For example,
            // "'My Sheet'" matches a table named "My Sheet".
            documentNavigator.MoveToRoot();
            // The walk goes from the root through element children named by atoms 46, 47 and 48,
            // then through children named by atoms 9 and 8, visiting element children only at each
            // level.
            rootChildren.Create(documentNavigator, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (rootChildren.MoveNext()) {
              bodyChildren.Create(rootChildren.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
              while (bodyChildren.MoveNext()) {
                spreadsheetChildren.Create(bodyChildren.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                while (spreadsheetChildren.MoveNext()) {
                  tables.Create(spreadsheetChildren.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                  while (tables.MoveNext()) {
                    tableNameNavigator = SyncToNavigator(tableNameNavigator, tables.Current);
                    // Tables without the attribute named by atoms 10 and 8 are skipped.
                    if (tableNameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
                      // If several tables match, WriteUniqueSheetName runs for each one and their
                      // outputs run together in copyName.
                      if (string.Equals(tableNameNavigator.Value, System.Xml.Xsl.Runtime.XsltFunctions.Translate(sheetName.Value, runtime.TextRtfConstruction("'", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl").Value, ""))) {
                        System.Xml.XPath.XPathNavigator table = tables.Current;
                        // The name passed to WriteUniqueSheetName has the characters * \ / [ ] : ' ? removed and is
                        // cut to at most 31 characters. These are the characters and length limit
                        // that worksheet names must respect.
                        System.Xml.XPath.XPathNavigator validSheetName = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.Substring(System.Xml.Xsl.Runtime.XsltFunctions.Translate(sheetName.Value, "*\\/[]:'?", ""), 1d, 31d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
                        System.Xml.Xsl.Runtime.XsltLibrary xsltLibrary = runtime.XsltFunctions;
                        // CreateOrReuse empties the sequence, so each matching table starts with
                        // no sheet number.
                        sheetNumberSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(sheetNumberSequence);
                        int firstAncestorCount = 0;
                        // The true argument includes the table itself, and AncestorIterator yields
                        // the closest node first. With the break, only the closest node passing
                        // filter 3 is used.
                        sheetAncestors.Create(tables.Current, runtime.GetNameFilter(3), true);
                        while (sheetAncestors.MoveNext()) {
                          firstAncestorCount++;
                          if (firstAncestorCount > 1) break;
                          if (firstAncestorCount == 1) {
                            int ancestorPosition = 0;
                            // The sheet number is 1 plus the count of preceding siblings passing
                            // filter 3, so a node with two such siblings before it gets 3.
                            precedingSheets.Create(sheetAncestors.Current, runtime.GetNameFilter(3));
                            while (precedingSheets.MoveNext()) {
                              ancestorPosition = ancestorPosition + 1;
                            }
                            sheetNumberSequence.AddClone(System.Xml.Xsl.Runtime.XmlILStorageConverter.Int32ToAtomicValue(ancestorPosition + 1, 3, runtime));
                          }
                        }
                        // NumberFormat with the picture "1" renders the number as plain decimal
                        // digits, so 3 becomes "3". The result reaches WriteUniqueSheetName as a
                        // text node.
                        WriteUniqueSheetName(runtime, table, validSheetName, runtime.TextRtfConstruction(xsltLibrary.NumberFormat(sheetNumberSequence, "1", 127d, "default", "", 0d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
                      }
                    }
                  }
                }
              }
            }
            // copyName holds whatever WriteUniqueSheetName wrote. If no table matched, it is empty and the location
            // starts with "!".
            System.Xml.XPath.XPathNavigator copyName = runtime.EndRtfConstruction(out contentOutput);
            // The name is quoted only when it contains a space: "My Sheet" with suffix "B3" gives
            // 'My Sheet'!B3, while "Data" gives Data!B3.
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(copyName.Value, " ")) {
              contentOutput.WriteStringUnchecked("'");
            }
            contentOutput.WriteStringUnchecked(copyName.Value);
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(copyName.Value, " ")) {
              contentOutput.WriteStringUnchecked("'");
            }
            contentOutput.WriteStringUnchecked("!");
            cellCheckNavigator = SyncToNavigator(cellCheckNavigator, hyperlinkIterator.Current);
            string suffix;
            // The cell part is everything after the first "." of the same attribute, so
            // "#Sheet1.B3" gives "B3". With no "." the location points at A1. With several dots,
            // "#a.b.C2" gives the sheet part "a" and the cell part "b.C2".
            if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(!cellCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : cellCheckNavigator.Value, ".")) {
              cellAfterNavigator = SyncToNavigator(cellAfterNavigator, hyperlinkIterator.Current);
              suffix = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(!cellAfterNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? "" : cellAfterNavigator.Value, ".");
            }
            else {
              suffix = "A1";
            }
            contentOutput.WriteStringUnchecked(suffix);
            // This closes location, which is opened only inside this branch. Without a leading
            // "#", display follows r:id directly.
            contentOutput.WriteEndAttributeUnchecked();
          }
          contentOutput.WriteStartAttributeUnchecked("display");
          System.Xml.Xsl.Runtime.XmlQueryOutput displayOutput = contentOutput;
          // The text:a element is built in a buffer, but only the buffer's string value reaches
          // display. The markup and namespace declarations are dropped, so display equals the
          // link's text content.
          runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out contentOutput);
          contentOutput.WriteStartElement("text", "a", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          contentOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
          contentOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
          contentOutput.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
          contentOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
          contentOutput.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
          contentOutput.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
          contentOutput.StartElementContentUnchecked();
          contentOutput.WriteStringUnchecked(hyperlinkIterator.Current.Value);
          contentOutput.WriteEndElement();
          // displayOutput is the level that has display open. After EndRtfConstruction
          // contentOutput is that same level, so the next lines close the attribute and then the
          // hyperlink element.
          displayOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out contentOutput).Value);
          contentOutput.WriteEndAttributeUnchecked();
          contentOutput.WriteEndElement();
        }
      }
      // This closes the hyperlinks element opened before the loop. It sits inside the same if so
      // it always pairs with that WriteStartElement.
      contentOutput.WriteEndElement();
    }
  }
  /// <summary>
  /// WriteHyperlinkFlags writes "true" for every descendant of kind 26 that has a parent. The caller only checks
  /// whether "true" occurs, so the number of repetitions does not matter.
  /// </summary>
  private static void WriteHyperlinkFlags(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode)
  {
    System.Xml.Xsl.Runtime.DescendantIterator linkIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
    // contentOutput0 is whatever output is current. For the call in WriteHyperlinks that is the
    // probe buffer, so these strings never reach the final document.
    System.Xml.Xsl.Runtime.XmlQueryOutput contentOutput0 = runtime.Output;
    // The false argument excludes the context node itself, matching the probe in WriteHyperlinks.
    linkIterator.Create(contextNode, runtime.GetNameFilter(26), false);
    System.Xml.XPath.XPathNavigator parentNavigator = default(System.Xml.XPath.XPathNavigator);
    while (true) {
      if (!linkIterator.MoveNext()) break;
      parentNavigator = SyncToNavigator(parentNavigator, linkIterator.Current);
      if (parentNavigator.MoveToParent()) {
        contentOutput0.WriteStringUnchecked("true");
      }
    }
  }
  /// <summary>
  /// ListRepeatedRowBreaks writes ";" followed by rowNumber. While the comparison between reepeat and 1 holds, it
  /// recurses with reepeat reduced by 1 and rowNumber increased by 1. It then appends the next
  /// ";"-prefixed number, so the output is a run like ";5;6;7". The output always starts with ";".
  /// </summary>
  private static void ListRepeatedRowBreaks(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> reepeat, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> rowNumber)
  {
    // Writing goes to the current output, so a caller can capture the whole run in a buffer.
    System.Xml.Xsl.Runtime.XmlQueryOutput result = runtime.Output;
    result.WriteString(";");
    // XsltConvert.ToString turns the sequence into text, so a single number 5 gives "5".
    result.WriteString(System.Xml.Xsl.Runtime.XsltConvert.ToString(rowNumber));
    System.Xml.Xsl.Runtime.XsltLibrary defaultXI = runtime.XsltFunctions;
    // eVal is the operator code that RelationalOperator receives together with reepeat and the
    // constant 1. That comparison alone decides whether to recurse.
    double eVal = 4d;
    System.Collections.Generic.IList<System.Xml.XPath.XPathItem> eArg = reepeat;
    System.Xml.Xsl.Runtime.XmlQueryItemSequence oneSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    oneSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(oneSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
    System.Xml.Xsl.Runtime.XmlQueryItemSequence nextRepeat = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
    System.Xml.Xsl.Runtime.XmlQueryItemSequence nextRowNumber = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);

    // Each recursion adds one call frame, so the depth equals the number of values written after
    // the first.
    if (defaultXI.RelationalOperator(eVal, eArg, oneSequence)) {
      // Trace with reepeat 3 and rowNumber 5: this level writes ";5", and if the comparison holds,
      // the call with 2 and 6 writes ";6", and so on.
      nextRepeat = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(nextRepeat, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(reepeat) - 1d, 2, runtime));
      nextRowNumber = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(nextRowNumber, System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rowNumber) + 1d, 2, runtime));
      ListRepeatedRowBreaks(runtime, nextRepeat, nextRowNumber);
      // return ends this level, and nothing more is written after the nested call.
      return;
    }
  }
  /// <summary>
  /// WriteRowBreaks writes one manual row break (brk) for the text before the first ";", then recurses on the
  /// rest. For example, "3;7;" produces breaks with id 3 and id 7, and then stops because the rest
  /// is empty.
  /// </summary>
  private static void WriteRowBreaks(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator rowBreakes)
  {
    // Each brk is written to the current output, so the caller decides where the break list ends
    // up.
    System.Xml.Xsl.Runtime.XmlQueryOutput result0 = runtime.Output;
    // Every brk element carries its own copy of these namespace declarations, repeated at each
    // recursion level.
    result0.WriteStartElement("", "brk", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    result0.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    result0.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    result0.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
    result0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
    result0.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
    result0.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    result0.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
    result0.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
    result0.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
    result0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    result0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
    result0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    // max and man are fixed strings, and only id varies between breaks.
    result0.WriteStartAttributeUnchecked("max");
    result0.WriteStringUnchecked("16383");

    result0.WriteEndAttributeUnchecked();
    result0.WriteStartAttributeUnchecked("man");
    result0.WriteStringUnchecked("1");

    result0.WriteEndAttributeUnchecked();
    result0.WriteStartAttributeUnchecked("id");
    // id is the text before the first ";". If the text has no ";", SubstringBefore returns "", so
    // id is empty and the check below stops the recursion.
    result0.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(rowBreakes.Value, ";"));

    result0.WriteEndAttributeUnchecked();
    result0.WriteEndElement();
    // Recursion stops when nothing follows the first ";", so "7;" writes exactly one brk.
    if (!string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rowBreakes.Value, ";"), ""))
    {
      // The remainder is wrapped as a text node because the parameter is a navigator. Each level
      // removes one segment, so the depth equals the number of breaks.
      WriteRowBreaks(runtime, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rowBreakes.Value, ";"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
      return;
    }
  }
}
