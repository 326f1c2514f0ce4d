/*
 * Walks spreadsheet columns and cell ranges while the XSLT runtime writes output. A recursive walk
 * over sibling column nodes handles nodes that each stand for several columns, and writes a
 * numbered c element for each column inside a start–end range. Two nested recursions list every
 * column:row pair of a rectangular range as text. Other helpers apply cell-text templates to a
 * node's children, write a node's string value, or pass an attribute value on to further
 * templates. ProcessRowCells captures a row's pivot-range template result in a temporary fragment,
 * passes a true or false result through, and otherwise moves on to the next sibling row with its
 * computed number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

#pragma warning disable 429

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Writes c elements for the columns inside colStart..colEnd, walking column nodes left to
    /// right from column, whose first column number is colNum. Each node covers repeat columns,
    /// from colNum to colNum+repeat-1, and the cases below decide how much of that span overlaps
    /// the range. The RelationalOperator codes are XsltLibrary comparison codes: 2 is less-than, 3
    /// less-or-equal, 4 greater-than and 5 greater-or-equal.
    /// </summary>
    private static void WriteColumnsInRange(XmlQueryRuntime runtime, XPathNavigator column, IList<XPathItem> colStart, IList<XPathItem> colEnd, double colNum)
    {
      ElementContentIterator documentIterator = default(ElementContentIterator);
      ElementContentIterator metaIterator = default(ElementContentIterator);
      ElementContentIterator generatorIterator = default(ElementContentIterator);
      FollowingSiblingIterator siblingIterator = default(FollowingSiblingIterator);
      XPathNavigator attribute = default(XPathNavigator);
      XmlQueryOutput output = runtime.Output;
      // The generator string is read again from meta.xml on each recursive call. When the data
      // source is absent or holds no match, the string ends up empty.
      XPathNavigator metaDocument = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
      string generator = null;
      if (metaDocument != null)
      {
        documentIterator.Create(metaDocument, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        // Stops at the first matching generator element in document order.
        while (generator == null && documentIterator.MoveNext())
        {
          metaIterator.Create(documentIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
          while (metaIterator.MoveNext())
          {
            generatorIterator.Create(metaIterator.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
            if (generatorIterator.MoveNext())
            {
              generator = generatorIterator.Current.Value;
              break;
            }
          }
        }
      }

      if (generator == null)
      {
        generator = "";
      }

      XPathNavigator generatorRtf = runtime.TextRtfConstruction(generator, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
      attribute = SyncToNavigator(attribute, column);
      // repeat is the number of columns this node stands for. A node without the attribute counts
      // as one, and that includes non-element siblings.
      string repeat;
      if (!attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)))
      {
        repeat = "1";
      }
      else if (!XsltFunctions.StartsWith(generatorRtf.Value, "OpenOffice.org")
        && XsltFunctions.StartsWith(generatorRtf.Value, "MicrosoftOffice")
        && XsltConvert.ToDouble(attribute.Value) > 256d)
      {
        // For a MicrosoftOffice generator, counts above 256 become 256 minus their gap to 16384. A
        // value of 16380 becomes 256 - (16384 - 16380) = 252.
        double num = 256d;
        double num1 = 16384d;
        repeat = XsltConvert.ToString(num - (num1 - XsltConvert.ToDouble(attribute.Value)));
      }
      else
      {
        repeat = attribute.Value;
      }

      XPathNavigator repeatRtf = runtime.TextRtfConstruction(repeat, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
      XsltLibrary xsltFunctions = runtime.XsltFunctions;
      XmlQueryItemSequence colNumSequence = default(XmlQueryItemSequence);
      // These two sequences hold the first and last column this node covers. For example, colNum 4
      // with repeat 3 gives 4 and 6.
      colNumSequence = XmlQueryItemSequence.CreateOrReuse(colNumSequence, XmlILStorageConverter.DoubleToAtomicValue(colNum, 2, runtime));
      XmlQueryItemSequence lastColSequence = default(XmlQueryItemSequence);
      lastColSequence = XmlQueryItemSequence.CreateOrReuse(lastColSequence, XmlILStorageConverter.DoubleToAtomicValue(colNum + XsltConvert.ToDouble(repeatRtf.Value) - 1d, 2, runtime));

      // The whole span lies before the range, so nothing is written. The walk moves to the next
      // sibling with colNum advanced by repeat.
      if (xsltFunctions.RelationalOperator(2d, colNumSequence, colStart)
        && xsltFunctions.RelationalOperator(2d, lastColSequence, colStart))
      {
        // A following sibling of any node kind continues the walk, and the recursion ends when
        // none remains. The depth grows by one call for each sibling visited.
        siblingIterator.Create(column, runtime.GetTypeFilter(XPathNodeType.All));
        if (siblingIterator.MoveNext())
        {
          WriteColumnsInRange(runtime, siblingIterator.Current, colStart, colEnd, colNum + XsltConvert.ToDouble(repeatRtf.Value));
        }
        return;
      }

      // This is a single column at or before colEnd. A single column before colStart was already
      // caught by the first case, so this column lies inside the range.
      if (XsltConvert.ToDouble(repeatRtf.Value) == 1d
        && xsltFunctions.RelationalOperator(3d, colNumSequence, colEnd))
      {
        WriteColumnNumber(runtime, colNum);
        siblingIterator.Create(column, runtime.GetTypeFilter(XPathNodeType.All));
        if (siblingIterator.MoveNext())
        {
          WriteColumnsInRange(runtime, siblingIterator.Current, colStart, colEnd, colNum + XsltConvert.ToDouble(repeatRtf.Value));
        }
        return;
      }

      // The span lies fully inside the range, so every repeated column is written from colNum
      // upward.
      if (XsltConvert.ToDouble(repeatRtf.Value) > 1d
        && xsltFunctions.RelationalOperator(5d, colNumSequence, colStart)
        && xsltFunctions.RelationalOperator(3d, lastColSequence, colEnd))
      {
        XmlQueryNodeSequence repeatSequence = default(XmlQueryNodeSequence);
        repeatSequence = XmlQueryNodeSequence.CreateOrReuse(repeatSequence, repeatRtf);
        WriteRepeatedColumn(runtime, repeatSequence, 1d, colNum);
        siblingIterator.Create(column, runtime.GetTypeFilter(XPathNodeType.All));
        if (siblingIterator.MoveNext())
        {
          WriteColumnsInRange(runtime, siblingIterator.Current, colStart, colEnd, colNum + XsltConvert.ToDouble(repeatRtf.Value));
        }
        return;
      }

      // The span covers the whole range, so colEnd - colStart + 1 columns are written and the walk
      // stops here. For example, colStart 3 and colEnd 5 give 3 columns.
      if (xsltFunctions.RelationalOperator(3d, colNumSequence, colStart)
        && xsltFunctions.RelationalOperator(5d, lastColSequence, colEnd))
      {
        XmlQueryItemSequence countSequence = default(XmlQueryItemSequence);
        countSequence = XmlQueryItemSequence.CreateOrReuse(countSequence, XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(colEnd) - XsltConvert.ToDouble(colStart) + 1d, 2, runtime));
        WriteRepeatedColumn(runtime, countSequence, 1d, colNum);
        return;
      }

      // The span starts before colStart and ends inside the range. The count is repeat minus the
      // columns before colStart, and numbering starts at colNum. For example, colNum 2, repeat 5
      // and colStart 4 give 5 - 2 = 3.
      if (xsltFunctions.RelationalOperator(2d, colNumSequence, colStart)
        && xsltFunctions.RelationalOperator(3d, lastColSequence, colEnd))
      {
        XmlQueryItemSequence countSequence = default(XmlQueryItemSequence);
        countSequence = XmlQueryItemSequence.CreateOrReuse(countSequence, XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(repeatRtf.Value) - (XsltConvert.ToDouble(colStart) - colNum), 2, runtime));
        WriteRepeatedColumn(runtime, countSequence, 1d, colNum);
        siblingIterator.Create(column, runtime.GetTypeFilter(XPathNodeType.All));
        if (siblingIterator.MoveNext())
        {
          WriteColumnsInRange(runtime, siblingIterator.Current, colStart, colEnd, colNum + XsltConvert.ToDouble(repeatRtf.Value));
        }
        return;
      }

      // The span starts inside the range and runs past colEnd, so colEnd - colNum + 1 columns are
      // written and the walk ends. For example, colNum 7 and colEnd 9 give 3. If no case matches,
      // nothing is written and the walk stops.
      if (xsltFunctions.RelationalOperator(3d, colNumSequence, colEnd)
        && xsltFunctions.RelationalOperator(4d, lastColSequence, colEnd))
      {
        XmlQueryItemSequence countSequence = default(XmlQueryItemSequence);
        countSequence = XmlQueryItemSequence.CreateOrReuse(countSequence, XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(colEnd) - colNum + 1d, 2, runtime));
        WriteRepeatedColumn(runtime, countSequence, 1d, colNum);
      }
    }
    /// <summary>
    /// Writes one numbered c element per step while count &lt;= repeat, raising count and colNum by
    /// one each time. Starting at count 1 with repeat 3 and colNum 5 yields 5, 6 and 7. A repeat
    /// below 1 writes nothing.
    /// </summary>
    private static void WriteRepeatedColumn(XmlQueryRuntime runtime, IList<XPathItem> repeat, double count, double colNum)
    {
      XmlQueryOutput output = runtime.Output;
      XsltLibrary xsltFunctions = runtime.XsltFunctions;
      double num = 3d;
      XmlQueryItemSequence countSequence = default(XmlQueryItemSequence);
      countSequence = XmlQueryItemSequence.CreateOrReuse(countSequence, XmlILStorageConverter.DoubleToAtomicValue(count, 2, runtime));
      if (xsltFunctions.RelationalOperator(num, countSequence, repeat))
      {
        WriteColumnNumber(runtime, colNum);
        WriteRepeatedColumn(runtime, repeat, count + 1d, colNum + 1d);
        return;
      }
    }
    /// <summary>
    /// Writes one c element in the SpreadsheetML namespace whose text is colNum as an XPath number
    /// string, so 12 becomes "12". The extra namespace declarations are repeated on every element.
    /// </summary>
    private static void WriteColumnNumber(XmlQueryRuntime runtime, double colNum)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteStartElement("", "c", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
      output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
      output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
      output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
      output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      output.WriteNamespaceDeclarationUnchecked("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
      output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
      output.StartElementContentUnchecked();
      output.WriteStringUnchecked(XsltConvert.ToString(colNum));
      output.WriteEndElement();
    }
    /// <summary>
    /// Writes a ";" separator, then passes the node to WriteNameOrSourceFieldName together with the
    /// attribute's value, or an empty string when the attribute is absent.
    /// </summary>
    private static void WriteSeparatedAttribute(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteStringUnchecked(";");
      XPathNavigator attribute = default(XPathNavigator);
      attribute = SyncToNavigator(attribute, node);
      WriteNameOrSourceFieldName(runtime, node, runtime.TextRtfConstruction(!attribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? "" : attribute.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
    }
    /// <summary>
    /// Lists a rectangular range row by row: each row's columns run from colStart to colEnd, then
    /// the next row follows. The recursion stops only when row equals rowEnd's value, so the
    /// starting row must be a whole number not above it.
    /// </summary>
    private static void WriteCellRangeRows(XmlQueryRuntime runtime, XPathNavigator rowStart, XPathNavigator rowEnd, XPathNavigator colStart, XPathNavigator colEnd, IList<XPathItem> row)
    {
      XmlQueryOutput output = runtime.Output;
      XmlQueryNodeSequence nodeSequence = default(XmlQueryNodeSequence);
      nodeSequence = XmlQueryNodeSequence.CreateOrReuse(nodeSequence, colStart);
      WriteCellRangeColumns(runtime, row, colStart, colEnd, nodeSequence);
      XsltLibrary xsltFunctions = runtime.XsltFunctions;
      double num = 1d;
      XmlQueryNodeSequence rowEndSequence = default(XmlQueryNodeSequence);
      rowEndSequence = XmlQueryNodeSequence.CreateOrReuse(rowEndSequence, rowEnd);
      XmlQueryItemSequence nextRow = default(XmlQueryItemSequence);
      // Code 1 is the not-equal comparison, so the recursion continues while row differs from
      // rowEnd.
      if (xsltFunctions.EqualityOperator(num, row, rowEndSequence))
      {
        nextRow = XmlQueryItemSequence.CreateOrReuse(nextRow, XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(row) + 1d, 2, runtime));
        WriteCellRangeRows(runtime, rowStart, rowEnd, colStart, colEnd, nextRow);
        return;
      }
    }
    /// <summary>
    /// Writes "column:row;" and recurses with column + 1 until column equals cellEnd's value.
    /// Columns 2 to 4 of row 5 give "2:5;3:5;4:5;". As with rows, column must start at or below
    /// cellEnd.
    /// </summary>
    private static void WriteCellRangeColumns(XmlQueryRuntime runtime, IList<XPathItem> row, XPathNavigator cellStart, XPathNavigator cellEnd, IList<XPathItem> column)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteString(XsltConvert.ToString(column));
      output.WriteString(":");
      output.WriteString(XsltConvert.ToString(row));
      output.WriteString(";");
      XsltLibrary xsltFunctions = runtime.XsltFunctions;
      double num = 1d;
      XmlQueryNodeSequence nodeSequence = default(XmlQueryNodeSequence);
      nodeSequence = XmlQueryNodeSequence.CreateOrReuse(nodeSequence, cellEnd);
      XmlQueryItemSequence nextColumn = default(XmlQueryItemSequence);
      if (xsltFunctions.EqualityOperator(num, column, nodeSequence))
      {
        nextColumn = XmlQueryItemSequence.CreateOrReuse(nextColumn, XmlILStorageConverter.DoubleToAtomicValue(XsltConvert.ToDouble(column) + 1d, 2, runtime));
        WriteCellRangeColumns(runtime, row, cellStart, cellEnd, nextColumn);
        return;
      }
    }
    /// <summary>
    /// Writes a leading space only when the node has a preceding sibling that passes the name
    /// filter. It then applies the cell-text templates to each child node in order.
    /// </summary>
    private static void ApplyTemplatesWithSpace(XmlQueryRuntime runtime, XPathNavigator node)
    {
      PrecedingSiblingIterator siblingIterator = default(PrecedingSiblingIterator);
      ContentIterator contentIterator = default(ContentIterator);
      XmlQueryOutput output = runtime.Output;
      siblingIterator.Create(node, runtime.GetNameFilter(38));
      if (siblingIterator.MoveNext())
      {
        output.WriteString(" ");
      }

      contentIterator.Create(node);
      while (contentIterator.MoveNext())
      {
        ApplyCellTextTemplates(runtime, contentIterator.Current);
      }
    }
    /// <summary>
    /// Applies the cell-text templates to each child of node in document order, text nodes
    /// included. ApplyTemplatesToChildren does exactly the same.
    /// </summary>
    private static void ApplyTemplatesToContent(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XmlQueryOutput output = runtime.Output;
      ContentIterator contentIterator = default(ContentIterator);
      contentIterator.Create(node);
      while (contentIterator.MoveNext())
      {
        ApplyCellTextTemplates(runtime, contentIterator.Current);
      }
    }
    private static void ApplyTemplatesToChildren(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XmlQueryOutput output = runtime.Output;
      ContentIterator contentIterator = default(ContentIterator);
      contentIterator.Create(node);
      while (contentIterator.MoveNext())
      {
        ApplyCellTextTemplates(runtime, contentIterator.Current);
      }
    }
    /// <summary>
    /// Calls WriteCountedSpaces with a starting value of "1" and the attribute's value, or an empty
    /// string when the node lacks that attribute.
    /// </summary>
    private static void ApplyWithRepeatCount(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XmlQueryOutput output = runtime.Output;
      XPathNavigator one = runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
      XPathNavigator attribute = default(XPathNavigator);
      attribute = SyncToNavigator(attribute, node);
      WriteCountedSpaces(runtime, one, runtime.TextRtfConstruction(!attribute.MoveToAttribute(runtime.GetAtomizedName(186), runtime.GetAtomizedName(41)) ? "" : attribute.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
    }
    /// <summary>
    /// Writes the node's XPath string value, which for an element is the joined text of all its
    /// descendants.
    /// </summary>
    private static void WriteNodeValue(XmlQueryRuntime runtime, XPathNavigator node)
    {
      XmlQueryOutput output = runtime.Output;
      output.WriteString(node.Value);
    }
    /// <summary>
    /// Runs the pivot-range templates on the first matching child cell of row, starting from "0"
    /// and "false". Their text output is captured in a temporary fragment instead of the real
    /// output.
    /// </summary>
    private static void ProcessRowCells(XmlQueryRuntime runtime, XPathNavigator row, IList<XPathItem> rowNumber, IList<XPathItem> cellStart, IList<XPathItem> cellEnd)
    {
      ElementContentIterator cellIterator = default(ElementContentIterator);
      FollowingSiblingIterator rowIterator = default(FollowingSiblingIterator);
      XPathNavigator attribute = default(XPathNavigator);
      XmlQueryOutput output = runtime.Output;
      runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl", out output);
      cellIterator.Create(row, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
      if (cellIterator.MoveNext())
      {
        ApplyPivotRangeTemplates(runtime, cellIterator.Current, rowNumber, runtime.TextRtfConstruction("0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"), cellStart, cellEnd, runtime.TextRtfConstruction("false", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
      }

      // EndRtfConstruction puts the outer writer back into output, so the writes below go to the
      // caller's destination. A captured result of exactly "true" or "false" is passed through and
      // ends the walk.
      XPathNavigator found = runtime.EndRtfConstruction(out output);
      if (string.Equals(found.Value, "false"))
      {
        output.WriteString("false");
      }
      else if (string.Equals(found.Value, "true"))
      {
        output.WriteString("true");
      }
      else
      {
        // Any other result moves on to the next following sibling that passes the name filter. If
        // there is no such sibling, nothing is written.
        rowIterator.Create(row, runtime.GetNameFilter(5));
        if (rowIterator.MoveNext())
        {
          XPathNavigator nextRow = rowIterator.Current;
          attribute = SyncToNavigator(attribute, row);
          string nextRowNumber;
          // Without the repeat attribute the row takes one number, so row 5 is followed by row 6.
          if (!attribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)))
          {
            nextRowNumber = XsltConvert.ToString(XsltConvert.ToDouble(rowNumber) + 1d);
          }
          else
          {
            double num = XsltConvert.ToDouble(rowNumber);
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl", out output);
            double repeated = XsltConvert.ToDouble(attribute.Value);
            // Counts above 65536 become 65536 minus their gap to 1048576, so 1048570 becomes
            // 65530. A non-numeric value matches neither branch, which leaves the fragment empty
            // and makes the next number NaN.
            if (repeated > 65536d)
            {
              double maxRows = 65536d;
              double allRows = 1048576d;
              output.WriteStringUnchecked(XsltConvert.ToString(maxRows - (allRows - repeated)));
            }
            else if (repeated <= 65536d)
            {
              output.WriteStringUnchecked(attribute.Value);
            }

            // The next row number is the current number plus the adjusted repeat count,
            // and it is read back from the fragment built above. For example, row 5 with a count
            // of 3 gives 8.
            nextRowNumber = XsltConvert.ToString(num + XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value));
          }

          // The next row is processed with its number wrapped as a text fragment, using the same
          // cell range bounds.
          ApplyNextRowPivotRangeTemplates(runtime, nextRow, runtime.TextRtfConstruction(nextRowNumber, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"), cellStart, cellEnd);
          return;
        }
      }
    }
  #pragma warning restore 429

}
