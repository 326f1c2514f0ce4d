/*
 * Computes pivot-table column positions and cell names for spreadsheet rows during an XSLT
 * transformation, and writes revision-log relationship entries for tracked changes.
 * CheckPivotTableRow builds a cell name from the column and row values and compares it with the
 * end cell when the in-pivot flag is "true". Otherwise, or when there is no match, it moves to the
 * next matching sibling row and hands PivotTableRowInfo a column number from
 * PivotTableColumnNumber, which depends on the generator string read by PivotTableGenerator.
 * Everything is written through runtime.Output, so the order of the calls is the order of the XML
 * produced.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
	/// <summary>
	/// Writes "true" or "false" into the current output only in the in-pivot branch, and nothing
	/// when it goes on to a following row.
	/// </summary>
	private static void CheckPivotTableRow(XmlQueryRuntime runtime, XPathNavigator navigator, IList<XPathItem> rowNumber, IList<XPathItem> colNumber, IList<XPathItem> cellStart, IList<XPathItem> cellEnd, IList<XPathItem> isinPivotTable)
	{
		XmlQueryOutput xmlQueryOutput = runtime.Output;
		// Capturing output in a temporary tree turns the copied colNumber into a string, so the
		// cell name is colNumber's text followed by rowNumber's text.
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl", out xmlQueryOutput);
		XsltCopyOf(runtime, colNumber);
		XPathNavigator cellName = runtime.TextRtfConstruction(string.Concat(runtime.EndRtfConstruction(out xmlQueryOutput).Value, XsltConvert.ToString(rowNumber)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
		// The comparison is true when any item of isinPivotTable equals the string "true".
		XmlQueryItemSequence trueValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
		if (runtime.XsltFunctions.EqualityOperator(0.0, isinPivotTable, trueValue))
		{
			XPathNavigator attribute = SyncToNavigator(null, navigator);
			// When the current node has this attribute, the in-pivot branch stops at once and
			// writes "false" to the output restored by EndRtfConstruction.
			if (attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)))
			{
				xmlQueryOutput.WriteString("false");
				return;
			}
			string text = cellName.Value;
			runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl", out xmlQueryOutput);
			// Starting at position 2 assumes the first character of cellEnd is never a digit; the
			// letters written are captured by the construction begun just above.
			PivotTableColumnLetters(runtime, runtime.TextRtfConstruction(XsltConvert.ToString(cellEnd), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"), runtime.TextRtfConstruction("2", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
			// End cell name is the non-digit prefix of cellEnd plus the current row, e.g. cellEnd
			// "AB12" and row 7 give "AB7".
			string endCellName = runtime.TextRtfConstruction(string.Concat(runtime.EndRtfConstruction(out xmlQueryOutput).Value, XsltConvert.ToString(rowNumber)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl").Value;
			// A match means this row reaches the end cell, so "true" is written and no further
			// sibling is visited.
			if (string.Equals(text, endCellName))
			{
				xmlQueryOutput.WriteString("true");
				return;
			}
			FollowingSiblingIterator rows = new FollowingSiblingIterator();
			// Only the first following sibling that passes the name filter is used; with none,
			// nothing is written.
			rows.Create(navigator, runtime.GetNameFilter(19));
			if (rows.MoveNext())
			{
				XPathNavigator row = rows.Current;
				attribute = SyncToNavigator(attribute, navigator);
				string columnNumber;
				// With the attribute present, the column step depends on the generator; without it
				// the column advances by exactly one.
				if (attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)))
				{
					columnNumber = PivotTableColumnNumber(runtime, navigator, colNumber, PivotTableGenerator(runtime));
				}
				else
				{
					// e.g. colNumber "4" becomes "5".
					columnNumber = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1.0);
				}
				PivotTableRowInfo(runtime, row, rowNumber, columnNumber, cellStart, cellEnd, isinPivotTable, cellName);
			}
			return;
		}
		FollowingSiblingIterator nextRows = new FollowingSiblingIterator();
		nextRows.Create(navigator, runtime.GetNameFilter(19));
		if (nextRows.MoveNext())
		{
			XPathNavigator row = nextRows.Current;
			string generator = PivotTableGenerator(runtime);
			XPathNavigator attribute = SyncToNavigator(null, navigator);
			string columnNumber;
			if (attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)))
			{
				columnNumber = PivotTableColumnNumber(runtime, navigator, colNumber, generator);
			}
			else
			{
				columnNumber = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1.0);
			}
			PivotTableRowInfo(runtime, row, rowNumber, columnNumber, cellStart, cellEnd, isinPivotTable, cellName);
		}
	}

	/// <summary>
	/// Returns the string value of the first element found three levels into meta.xml along the
	/// fixed child names, or "" when the source is absent or any level is empty.
	/// </summary>
	private static string PivotTableGenerator(XmlQueryRuntime runtime)
	{
		XPathNavigator metaXml = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
		if (metaXml != null)
		{
			ElementContentIterator documents = new ElementContentIterator();
			ElementContentIterator metas = new ElementContentIterator();
			ElementContentIterator generators = new ElementContentIterator();
			documents.Create(metaXml, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
			while (documents.MoveNext())
			{
				metas.Create(documents.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
				while (metas.MoveNext())
				{
					generators.Create(metas.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
					if (generators.MoveNext())
					{
						return generators.Current.Value;
					}
				}
			}
		}
		return "";
	}

	private static string PivotTableRepeatedColumns(XmlQueryRuntime runtime, XPathNavigator navigator)
	{
		XPathNavigator attribute = SyncToNavigator(null, navigator);
		return attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? attribute.Value : "";
	}

	/// <summary>
	/// Result is colNumber plus the attribute value plus one, except for the generator prefix
	/// "MicrosoftOffice" with a value over 256, where the value is first mapped through 256 -
	/// (16384 - value).
	/// </summary>
	private static string PivotTableColumnNumber(XmlQueryRuntime runtime, XPathNavigator navigator, IList<XPathItem> colNumber, string generator)
	{
		if (XsltFunctions.StartsWith(generator, "OpenOffice.org"))
		{
			double column = XsltConvert.ToDouble(colNumber);
			return XsltConvert.ToString(column + XsltConvert.ToDouble(PivotTableRepeatedColumns(runtime, navigator)) + 1.0);
		}
		if (XsltFunctions.StartsWith(generator, "MicrosoftOffice"))
		{
			XPathNavigator attribute = SyncToNavigator(null, navigator);
			if (attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(attribute.Value) > 256.0)
			{
				double nextColumn = XsltConvert.ToDouble(colNumber) + 1.0;
				// e.g. colNumber 3 and attribute 16380 give 4 + (256 - 4) = 256.
				return XsltConvert.ToString(nextColumn + (256.0 - (16384.0 - XsltConvert.ToDouble(PivotTableRepeatedColumns(runtime, navigator)))));
			}
		}
		double num = XsltConvert.ToDouble(colNumber);
		// Generators that match neither prefix, and "MicrosoftOffice" values of 256 or less, use
		// the same sum as the "OpenOffice.org" branch: e.g. 3 + 2 + 1 = "6".
		return XsltConvert.ToString(num + XsltConvert.ToDouble(PivotTableRepeatedColumns(runtime, navigator)) + 1.0);
	}

	/// <summary>
	/// Wraps the column number and a "true"/"false" flag as text fragments and passes them, with
	/// the untouched row, range and row values, to TableCellSetColsInfo.
	/// </summary>
	private static void PivotTableRowInfo(XmlQueryRuntime runtime, XPathNavigator row, IList<XPathItem> rowNumber, string columnNumber, IList<XPathItem> cellStart, IList<XPathItem> cellEnd, IList<XPathItem> isinPivotTable, XPathNavigator cellName)
	{
		XPathNavigator column = runtime.TextRtfConstruction(columnNumber, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
		XmlQueryItemSequence trueValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("true", 1, runtime));
		string value;
		if (runtime.XsltFunctions.EqualityOperator(0.0, isinPivotTable, trueValue))
		{
			value = "true";
		}
		else
		{
			XmlQueryNodeSequence cellNameSequence = XmlQueryNodeSequence.CreateOrReuse(null, cellName);
			// Outside a pivot table the flag is "true" only when the built cell name equals some
			// item of cellStart.
			value = (runtime.XsltFunctions.EqualityOperator(0.0, cellNameSequence, cellStart) ? "true" : "false");
		}
		TableCellSetColsInfo(runtime, row, rowNumber, column, cellStart, cellEnd, runtime.TextRtfConstruction(value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
	}

	/// <summary>
	/// Recursive: it moves the 1-based position right until the rest of the value starts with a
	/// digit, then writes everything before that position; the value must contain a digit after its
	/// first character for the recursion to stop.
	/// </summary>
	private static void PivotTableColumnLetters(XmlQueryRuntime runtime, XPathNavigator endCell, XPathNavigator number)
	{
		XmlQueryOutput xmlQueryOutput = runtime.Output;
		string rest = XsltFunctions.Substring(endCell.Value, XsltConvert.ToDouble(number.Value));
		if (XsltFunctions.StartsWith(rest, "0") || XsltFunctions.StartsWith(rest, "1") || XsltFunctions.StartsWith(rest, "2") || XsltFunctions.StartsWith(rest, "3") || XsltFunctions.StartsWith(rest, "4") || XsltFunctions.StartsWith(rest, "5") || XsltFunctions.StartsWith(rest, "6") || XsltFunctions.StartsWith(rest, "7") || XsltFunctions.StartsWith(rest, "8") || XsltFunctions.StartsWith(rest, "9"))
		{
			// XPath substring from 0 with length n yields the first n-1 characters, e.g. "AB12"
			// with n = 3 gives "AB".
			xmlQueryOutput.WriteString(XsltFunctions.Substring(endCell.Value, 0.0, XsltConvert.ToDouble(number.Value)));
		}
		else
		{
			// e.g. "AB12": position 2 leaves "B12", position 3 leaves "12", so the call at 3
			// writes "AB".
			PivotTableColumnLetters(runtime, endCell, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(number.Value) + 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
		}
	}

	/// <summary>
	/// Comparisons against these names use the source's own prefix, so a change element written
	/// under another prefix would not match "table:...".
	/// </summary>
	private static string RevisionChangeName(XPathNavigator navigator)
	{
		string prefix = navigator.Prefix;
		string localName = navigator.LocalName;
		return (prefix.Length != 0) ? (prefix + ":" + localName) : localName;
	}

	private static void WriteRevisionLogRelationships(XmlQueryRuntime runtime)
	{
		XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		// When content.xml is missing, an empty Relationships element is still written.
		XPathNavigator dataSource = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/part_relationships.xsl");
		if (dataSource != null)
		{
			ElementContentIterator documents = new ElementContentIterator();
			ElementContentIterator bodies = new ElementContentIterator();
			ElementContentIterator spreadsheets = new ElementContentIterator();
			ElementContentIterator trackedChanges = new ElementContentIterator();
			ContentIterator changes = new ContentIterator();
			documents.Create(dataSource, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while (documents.MoveNext())
			{
				bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
				while (bodies.MoveNext())
				{
					spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
					while (spreadsheets.MoveNext())
					{
						trackedChanges.Create(spreadsheets.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(8));
						while (trackedChanges.MoveNext())
						{
							// Iterates every child node of each matched element, including
							// non-element nodes, which are dropped by the name filter below.
							changes.Create(trackedChanges.Current);
							while (changes.MoveNext())
							{
								string name = RevisionChangeName(changes.Current);
								if (!string.Equals(name, "table:cell-content-change") && !string.Equals(name, "table:deletion") && !string.Equals(name, "table:movement") && !string.Equals(name, "table:insertion"))
								{
									continue;
								}
								xmlQueryOutput.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
								xmlQueryOutput.WriteStartAttributeUnchecked("Id");
								// generate-id returns the same value for the same node within one
								// run, so Id and Target always share one identifier.
								xmlQueryOutput.WriteStringUnchecked(runtime.GenerateId(changes.Current));
								xmlQueryOutput.WriteEndAttributeUnchecked();
								xmlQueryOutput.WriteStartAttributeUnchecked("Type");
								xmlQueryOutput.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/revisionLog");
								xmlQueryOutput.WriteEndAttributeUnchecked();
								xmlQueryOutput.WriteStartAttributeUnchecked("Target");
								xmlQueryOutput.WriteStringUnchecked("revisionLog" + runtime.GenerateId(changes.Current) + ".xml");
								xmlQueryOutput.WriteEndAttributeUnchecked();
								xmlQueryOutput.WriteEndElement();
							}
						}
					}
				}
			}
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Writes one relationship for the given change, carrying its own namespace declarations since
	/// it is not nested in a Relationships element here.
	/// </summary>
	private static void WriteRevisionLogRelationship(XmlQueryRuntime runtime, XPathNavigator change)
	{
		XmlQueryOutput xmlQueryOutput = runtime.Output;
		// Like the list writer above, this single relationship is written in the package
		// relationships namespace.
		xmlQueryOutput.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		xmlQueryOutput.WriteStartAttributeUnchecked("Id");
		xmlQueryOutput.WriteStringUnchecked(runtime.GenerateId(change));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("Type");
		xmlQueryOutput.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/revisionLog");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("Target");
		xmlQueryOutput.WriteStringUnchecked("revisionLog" + runtime.GenerateId(change) + ".xml");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteEndElement();
		FollowingSiblingIterator siblings = new FollowingSiblingIterator();
		// The type filter matches any node kind, so only the immediately next sibling node is
		// examined.
		siblings.Create(change, runtime.GetTypeFilter(XPathNodeType.All));
		if (!siblings.MoveNext())
		{
			return;
		}
		string siblingName = RevisionChangeName(siblings.Current);
		// The next sibling must be a cell-content change or a deletion; anything else, including a
		// text node, ends the method.
		if (!string.Equals(siblingName, "table:cell-content-change") && !string.Equals(siblingName, "table:deletion"))
		{
			return;
		}
		FollowingSiblingIterator nextChanges = new FollowingSiblingIterator();
		nextChanges.Create(change, runtime.GetTypeFilter(XPathNodeType.All));
		if (nextChanges.MoveNext())
		{
			string name = RevisionChangeName(nextChanges.Current);
			if (string.Equals(name, "table:cell-content-change") || string.Equals(name, "table:deletion") || string.Equals(name, "table:movement"))
			{
				// Only the next sibling is handed on; TableSetChangeInfo then writes whatever it
				// produces for that change after this Relationship element.
				TableSetChangeInfo(runtime, nextChanges.Current);
			}
		}
	}
}
