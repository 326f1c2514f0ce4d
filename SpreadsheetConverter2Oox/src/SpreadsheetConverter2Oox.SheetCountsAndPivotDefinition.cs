/*
 * Builds SpreadsheetML output through the compiled XSLT runtime: a numeric value from a column
 * name, a row count for one sheet read from content.xml, a pivotTableDefinition element, and a
 * chain of customFilter elements. Each method writes to runtime.Output. Intermediate numbers are
 * built by opening a result tree fragment with StartRtfConstruction, writing into it, and closing
 * it with EndRtfConstruction, whose text XsltConvert then turns into a number. The out parameter
 * of each Start and End call replaces the local output writer, so writes land in the open fragment
 * until its End call, and the calls must pair up in order. Two of the methods recurse, each call
 * handling one letter or one filter condition before passing the rest on.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
	/// <summary>
	/// Builds a numeric value for a column name one letter at a time and writes the total as text.
	/// Each call multiplies the first letter's value by the number WritePower produces from base 26
	/// and exponent length minus 1. It adds that product to varCurrentValue and recurses on the
	/// rest of the name. An empty name ends the recursion and writes the running total. A
	/// three-letter name is handled with exponents 2, 1 and 0 in turn.
	/// </summary>
	private static void WriteColumnNumberOfLetters(XmlQueryRuntime runtime, XPathNavigator varColumnName, XPathNavigator varCurrentValue)
	{
		XmlQueryOutput output = runtime.Output;
		XmlQueryNodeSequence baseSequence = null;
		XmlQueryNodeSequence exponentSequence = null;
		XmlQueryNodeSequence factorSequence = null;
		if (varColumnName.Value.Length > 0)
		{
			// Captures the name from its second character onward, because XPath substring is
			// 1-based; for AB this gives B, which becomes the column name for the recursive call.
			XPathNavigator navigator = runtime.TextRtfConstruction(XsltFunctions.Substring(varColumnName.Value, 2.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl");
			runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl", out output);
			XPathNavigator baseValue = runtime.TextRtfConstruction("26", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl");
			baseSequence = XmlQueryNodeSequence.CreateOrReuse(baseSequence, baseValue);
			// The exponent is the name length minus 1, so the first letter of a two-letter name
			// gets exponent 1 and a one-letter name gets 0.
			exponentSequence = XmlQueryNodeSequence.CreateOrReuse(exponentSequence, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(varColumnName.Value.Length) - 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
			factorSequence = XmlQueryNodeSequence.CreateOrReuse(factorSequence, baseValue);
			// WritePower writes into the result tree fragment opened just above. Its text is read back as
			// a number in the next line, so WritePower must run between the Start and End calls.
			WritePower(runtime, baseSequence, exponentSequence, factorSequence);
			// Closing the fragment hands the outer writer back through the out parameter and turns
			// WritePower's captured text into a number.
			double num = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
			runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl", out output);
			// WriteColumnLetterValue writes the value of the first letter into a second captured fragment. That
			// fragment is closed inside the next line's argument, after WriteColumnLetterValue has returned.
			WriteColumnLetterValue(runtime, runtime.TextRtfConstruction(XsltFunctions.Substring(varColumnName.Value, 1.0, 1.0), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
			// The new running total is the power times the first letter's value plus
			// varCurrentValue, passed on as a fragment with the shortened name. Both fragments are
			// closed by now, so the recursive call writes into the caller's writer.
			WriteColumnNumberOfLetters(runtime, navigator, runtime.TextRtfConstruction(runtime.TextRtfConstruction(XsltConvert.ToString(num * XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) + XsltConvert.ToDouble(varCurrentValue.Value)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl").Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
			return;
		}
		// In the base case the running total goes through number conversion, so an empty or
		// non-numeric starting value comes out as NaN.
		output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(varCurrentValue.Value)));
	}

	/// <summary>
	/// Writes the row count of the sheet named varSheetName, counting repeated rows once per
	/// repeat. It makes three passes over content.xml: a plain row count, plus the sum of the
	/// repeat attribute values, minus the number of rows that carry that attribute. For example,
	/// three row elements where one repeats 5 times give 3 + 5 - 1 = 7.
	/// </summary>
	private static void WriteSheetRowCount(XmlQueryRuntime runtime, XPathNavigator varSheetName, XPathNavigator varCellAddress)
	{
		XPathNavigator tableName = null;
		XPathNavigator repeatedAttribute = null;
		XmlQueryOutput output = runtime.Output;
		// resultOutput keeps the caller's writer. The local output is replaced by each
		// StartRtfConstruction, and the final difference must go to the caller rather than into a
		// captured fragment.
		XmlQueryOutput resultOutput = output;
		// The first fragment receives the plain count of row elements in the matching table.
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl", out output);
		XPathNavigator document = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl");
		if (document != null)
		{
			ElementContentIterator contents = default(ElementContentIterator);
			// Walks content.xml down four element levels to the tables, with a separate iterator
			// at each level so every matching element at every level is visited.
			contents.Create(document, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while (contents.MoveNext())
			{
				ElementContentIterator bodies = default(ElementContentIterator);
				bodies.Create(contents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
				while (bodies.MoveNext())
				{
					ElementContentIterator spreadsheets = default(ElementContentIterator);
					spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
					while (spreadsheets.MoveNext())
					{
						ElementContentIterator tables = default(ElementContentIterator);
						tables.Create(spreadsheets.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
						while (tables.MoveNext())
						{
							tableName = SyncToNavigator(tableName, tables.Current);
							// Only tables whose attribute text equals varSheetName exactly
							// contribute; string.Equals here is ordinal and case-sensitive.
							if (tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) && string.Equals(tableName.Value, varSheetName.Value))
							{
								int num = 0;
								ElementContentIterator rows = default(ElementContentIterator);
								rows.Create(tables.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
								while (rows.MoveNext())
								{
									num++;
								}
								// First term: every row element counts once, whether or not it
								// repeats.
								output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(num)));
							}
						}
					}
				}
			}
		}
		// If no table matches, or content.xml is not available, the fragment is empty and converts
		// to NaN, which then carries through the addition and the final result.
		double num2 = XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl", out output);
		XPathNavigator document2 = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl");
		if (document2 != null)
		{
			ElementContentIterator contents2 = default(ElementContentIterator);
			contents2.Create(document2, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while (contents2.MoveNext())
			{
				ElementContentIterator bodies2 = default(ElementContentIterator);
				bodies2.Create(contents2.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
				while (bodies2.MoveNext())
				{
					ElementContentIterator spreadsheets2 = default(ElementContentIterator);
					spreadsheets2.Create(bodies2.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
					while (spreadsheets2.MoveNext())
					{
						ElementContentIterator tables2 = default(ElementContentIterator);
						tables2.Create(spreadsheets2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
						while (tables2.MoveNext())
						{
							tableName = SyncToNavigator(tableName, tables2.Current);
							if (tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) && string.Equals(tableName.Value, varSheetName.Value))
							{
								// A fresh aggregator is created for each matching table, and
								// SumResult is read only after every row of that table has been
								// visited.
								DoubleAggregator sum = default(DoubleAggregator);
								sum.Create();
								// Seeding the sum with 0 makes a sheet with no repeated rows
								// contribute 0 instead of an empty value.
								sum.Sum(0.0);
								ElementContentIterator rows2 = default(ElementContentIterator);
								rows2.Create(tables2.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
								while (rows2.MoveNext())
								{
									repeatedAttribute = SyncToNavigator(repeatedAttribute, rows2.Current);
									if (repeatedAttribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)))
									{
										// The repeat value is added in full. Its row was
										// already counted once in the first pass, and the third
										// pass takes that one back off.
										sum.Sum(XsltConvert.ToDouble(repeatedAttribute.Value));
									}
								}
								output.WriteStringUnchecked(XsltConvert.ToString(sum.SumResult));
							}
						}
					}
				}
			}
		}
		// Adds the repeat sum to the plain count; with the summary's example this gives 3 + 5 = 8
		// before the third pass.
		double num6 = num2 + XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl", out output);
		XPathNavigator document3 = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl");
		if (document3 != null)
		{
			ElementContentIterator contents3 = default(ElementContentIterator);
			contents3.Create(document3, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while (contents3.MoveNext())
			{
				ElementContentIterator bodies3 = default(ElementContentIterator);
				bodies3.Create(contents3.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
				while (bodies3.MoveNext())
				{
					ElementContentIterator spreadsheets3 = default(ElementContentIterator);
					spreadsheets3.Create(bodies3.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
					while (spreadsheets3.MoveNext())
					{
						ElementContentIterator tables3 = default(ElementContentIterator);
						tables3.Create(spreadsheets3.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
						while (tables3.MoveNext())
						{
							tableName = SyncToNavigator(tableName, tables3.Current);
							if (tableName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) && string.Equals(tableName.Value, varSheetName.Value))
							{
								int num7 = 0;
								ElementContentIterator rows3 = default(ElementContentIterator);
								rows3.Create(tables3.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
								while (rows3.MoveNext())
								{
									repeatedAttribute = SyncToNavigator(repeatedAttribute, rows3.Current);
									if (repeatedAttribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)))
									{
										// This counts only the rows that carry the repeat
										// attribute, so each one's plain count from the first pass
										// can be subtracted.
										num7++;
									}
								}
								output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(num7)));
							}
						}
					}
				}
			}
		}
		// Subtracts the number of repeating rows from the running total. For four rows where two
		// repeat 10 and 2 times, the result is 4 + 12 - 2 = 14.
		resultOutput.WriteStringUnchecked(XsltConvert.ToString(num6 - XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value)));
	}

	/// <summary>
	/// Writes one pivotTableDefinition element for the pivot table in varRow. All attributes are
	/// written before WritePivotTableLocationAndFields adds child content. Any attribute written after WritePivotTableLocationAndFields runs would come too
	/// late in the element.
	/// </summary>
	private static void WritePivotTableDefinition(XmlQueryRuntime runtime, XPathNavigator varRow)
	{
		XmlQueryOutput output = runtime.Output;
		// The namespace declarations come right after the start tag and before any attribute.
		// Every attribute below is a constant except name, the grand-total flags, dataOnRows and
		// cacheId.
		output.WriteStartElement("", "pivotTableDefinition", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
		output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclaration("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
		output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteStartAttributeUnchecked("applyNumberFormats");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("applyBorderFormats");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("applyFontFormats");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("applyPatternFormats");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("applyAlignmentFormats");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("applyWidthHeightFormats");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("dataCaption");
		output.WriteStringUnchecked("Data");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("updatedVersion");
		output.WriteStringUnchecked("3");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("minRefreshableVersion");
		output.WriteStringUnchecked("3");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("showCalcMbrs");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("useAutoFormatting");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("itemPrintTitles");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("createdVersion");
		output.WriteStringUnchecked("3");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("indent");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("outline");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("outlineData");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("multipleFieldFilters");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("name");
		XPathNavigator nameAttribute = null;
		nameAttribute = SyncToNavigator(nameAttribute, varRow);
		// A pivot table without the name attribute still gets a name attribute, with an empty
		// value.
		output.WriteStringUnchecked((!nameAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) ? "" : nameAttribute.Value);
		output.WriteEndAttributeUnchecked();
		XPathNavigator grandTotal = null;
		grandTotal = SyncToNavigator(grandTotal, varRow);
		// A value of none turns off both row and column grand totals, column turns off only row
		// totals, and row turns off only column totals. Any other value, or a missing one, writes
		// neither attribute.
		if (grandTotal.MoveToAttribute(runtime.GetAtomizedName(278), runtime.GetAtomizedName(8)) && (string.Equals(grandTotal.Value, "none") || string.Equals(grandTotal.Value, "column")))
		{
			output.WriteStartAttributeUnchecked("rowGrandTotals");
			output.WriteStringUnchecked("0");
			output.WriteEndAttributeUnchecked();
		}
		// The navigator is re-synced to varRow because a successful MoveToAttribute leaves it on
		// the attribute.
		grandTotal = SyncToNavigator(grandTotal, varRow);
		if (grandTotal.MoveToAttribute(runtime.GetAtomizedName(278), runtime.GetAtomizedName(8)) && (string.Equals(grandTotal.Value, "none") || string.Equals(grandTotal.Value, "row")))
		{
			output.WriteStartAttributeUnchecked("colGrandTotals");
			output.WriteStringUnchecked("0");
			output.WriteEndAttributeUnchecked();
		}
		// The first check sets dataOnRows for a field child whose first tested attribute is
		// present and empty and whose second tested attribute is row.
		bool dataOnRows = false;
		XPathNavigator fieldAttribute = null;
		ElementContentIterator fields = default(ElementContentIterator);
		fields.Create(varRow, runtime.GetAtomizedName(279), runtime.GetAtomizedName(8));
		while (fields.MoveNext())
		{
			fieldAttribute = SyncToNavigator(fieldAttribute, fields.Current);
			if (fieldAttribute.MoveToAttribute(runtime.GetAtomizedName(280), runtime.GetAtomizedName(8)) && string.Equals(fieldAttribute.Value, ""))
			{
				fieldAttribute = SyncToNavigator(fieldAttribute, fields.Current);
				if (fieldAttribute.MoveToAttribute(runtime.GetAtomizedName(87), runtime.GetAtomizedName(8)) && string.Equals(fieldAttribute.Value, "row"))
				{
					dataOnRows = true;
					break;
				}
			}
		}
		// The second check runs only if the first found nothing. It looks for a field with a
		// non-empty first attribute, a second attribute equal to row and a third attribute equal
		// to true.
		if (!dataOnRows)
		{
			ElementContentIterator fields2 = default(ElementContentIterator);
			fields2.Create(varRow, runtime.GetAtomizedName(279), runtime.GetAtomizedName(8));
			while (fields2.MoveNext())
			{
				fieldAttribute = SyncToNavigator(fieldAttribute, fields2.Current);
				if (!fieldAttribute.MoveToAttribute(runtime.GetAtomizedName(280), runtime.GetAtomizedName(8)) || string.Equals(fieldAttribute.Value, ""))
				{
					continue;
				}
				fieldAttribute = SyncToNavigator(fieldAttribute, fields2.Current);
				if (!fieldAttribute.MoveToAttribute(runtime.GetAtomizedName(87), runtime.GetAtomizedName(8)) || !string.Equals(fieldAttribute.Value, "row"))
				{
					continue;
				}
				fieldAttribute = SyncToNavigator(fieldAttribute, fields2.Current);
				if (fieldAttribute.MoveToAttribute(runtime.GetAtomizedName(281), runtime.GetAtomizedName(8)) && string.Equals(fieldAttribute.Value, "true"))
				{
					dataOnRows = true;
					break;
				}
			}
		}
		// The attribute is written only when the value is true; false leaves it out.
		if (dataOnRows)
		{
			output.WriteStartAttributeUnchecked("dataOnRows");
			output.WriteStringUnchecked("1");
			output.WriteEndAttributeUnchecked();
		}
		output.WriteStartAttributeUnchecked("cacheId");
		// text takes the source value of the first source child that has one. It stays empty when
		// none does, and then only tables with an empty source value match below.
		string text = "";
		XPathNavigator sourceAttribute = null;
		ElementContentIterator sources = default(ElementContentIterator);
		sources.Create(varRow, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
		while (sources.MoveNext())
		{
			sourceAttribute = SyncToNavigator(sourceAttribute, sources.Current);
			if (sourceAttribute.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8)))
			{
				text = sourceAttribute.Value;
				break;
			}
		}
		XPathNavigator sourceRange = runtime.TextRtfConstruction(text, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
		IList<XPathNavigator> pivotTables = LookupPivotKey(runtime, varRow, "");
		// For each table from LookupPivotKey that shares the source, the number of its preceding
		// siblings is written, but only if no earlier sibling already uses that source. With
		// siblings A (source X), B (source Y) and C (source X) and a varRow source of X, A writes
		// 0 and C is skipped, so cacheId is 0.
		for (int num = 0; num < pivotTables.Count; num++)
		{
			XPathNavigator pivotTable = pivotTables[num];
			bool hasSameSource = false;
			ElementContentIterator tableSources = default(ElementContentIterator);
			tableSources.Create(pivotTable, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
			while (tableSources.MoveNext())
			{
				sourceAttribute = SyncToNavigator(sourceAttribute, tableSources.Current);
				if (sourceAttribute.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8)) && string.Equals(sourceAttribute.Value, sourceRange.Value))
				{
					hasSameSource = true;
					break;
				}
			}
			if (!hasSameSource)
			{
				continue;
			}
			bool precededBySameSource = false;
			PrecedingSiblingDocOrderIterator preceding = default(PrecedingSiblingDocOrderIterator);
			preceding.Create(pivotTable, runtime.GetNameFilter(2));
			// The scan stops as soon as one earlier sibling with the same source is found.
			while (preceding.MoveNext() && !precededBySameSource)
			{
				ElementContentIterator precedingSources = default(ElementContentIterator);
				precedingSources.Create(preceding.Current, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
				while (precedingSources.MoveNext())
				{
					sourceAttribute = SyncToNavigator(sourceAttribute, precedingSources.Current);
					if (sourceAttribute.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8)) && string.Equals(sourceAttribute.Value, sourceRange.Value))
					{
						precededBySameSource = true;
						break;
					}
				}
			}
			if (!precededBySameSource)
			{
				int count = 0;
				PrecedingSiblingDocOrderIterator precedingTables = default(PrecedingSiblingDocOrderIterator);
				precedingTables.Create(pivotTable, runtime.GetNameFilter(2));
				// The count covers every preceding sibling that passes name filter 2, whatever its
				// source, so it gives the table's position among those siblings counted from 0.
				while (precedingTables.MoveNext())
				{
					count++;
				}
				output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(count)));
			}
		}
		output.WriteEndAttributeUnchecked();
		// The source range is looked up again, in the same way as for cacheId, so that WritePivotTableLocationAndFields gets it
		// as its own fragment.
		string text2 = "";
		ElementContentIterator sources2 = default(ElementContentIterator);
		sources2.Create(varRow, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
		while (sources2.MoveNext())
		{
			sourceAttribute = SyncToNavigator(sourceAttribute, sources2.Current);
			if (sourceAttribute.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8)))
			{
				text2 = sourceAttribute.Value;
				break;
			}
		}
		// WritePivotTableLocationAndFields writes into the still-open element, so it must run
		// before WriteEndElement.
		WritePivotTableLocationAndFields(runtime, varRow, runtime.TextRtfConstruction(text2, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl"));
		output.WriteEndElement();
	}

	/// <summary>
	/// Writes one customFilter element for the condition in varAutoFilter, then recurses on the
	/// next following sibling with the same field number. One call therefore yields one
	/// customFilter per matching condition, in document order from varAutoFilter onward. With
	/// conditions for fields 0, 1 and 0 and a start at the first, two elements are written, for the
	/// first and the third.
	/// </summary>
	private static void WriteCustomFiltersOfField(XmlQueryRuntime runtime, XPathNavigator varAutoFilter)
	{
		XmlQueryOutput output = runtime.Output;
		XPathNavigator attribute = null;
		attribute = SyncToNavigator(attribute, varAutoFilter);
		// The field number is captured as text before any output is written. A missing attribute
		// gives an empty value, which then matches only siblings whose field attribute is present
		// and empty.
		XPathNavigator fieldNumber = runtime.TextRtfConstruction((!attribute.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))) ? "" : attribute.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/pivotTable.xsl");
		output.WriteStartElement("", "customFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
		output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclarationUnchecked("pxsi", "urn:lanlebex:xmlns:post-processings:pivotTable");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		attribute = SyncToNavigator(attribute, varAutoFilter);
		// A value of = writes no operator attribute, since SpreadsheetML treats a missing
		// customFilter operator as equal. Other listed values map to operator names, and any value
		// outside the list leaves the attribute empty.
		if (attribute.MoveToAttribute(runtime.GetAtomizedName(82), runtime.GetAtomizedName(8)) && !string.Equals(attribute.Value, "="))
		{
			output.WriteStartAttributeUnchecked("operator");
			string text = attribute.Value;
			if (string.Equals(text, "="))
			{
				output.WriteStringUnchecked("equal");
			}
			else if (string.Equals(text, "!="))
			{
				output.WriteStringUnchecked("notEqual");
			}
			else if (string.Equals(text, "<"))
			{
				output.WriteStringUnchecked("lessThan");
			}
			else if (string.Equals(text, "<="))
			{
				output.WriteStringUnchecked("lessThanOrEqual");
			}
			else if (string.Equals(text, ">"))
			{
				output.WriteStringUnchecked("greaterThan");
			}
			else if (string.Equals(text, ">="))
			{
				output.WriteStringUnchecked("greaterThanOrEqual");
			}
			output.WriteEndAttributeUnchecked();
		}
		output.WriteStartAttributeUnchecked("val");
		attribute = SyncToNavigator(attribute, varAutoFilter);
		// The value is copied as it stands; a missing attribute gives val an empty string.
		output.WriteStringUnchecked((!attribute.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(8))) ? "" : attribute.Value);
		output.WriteEndAttributeUnchecked();
		// The element is closed before the siblings are searched, so each recursive call writes a
		// sibling customFilter, not a nested one.
		output.WriteEndElement();
		bool hasNextCondition = false;
		XPathNavigator siblingAttribute = null;
		FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
		// The first scan returns when no later sibling passing name filter 36 has the same field
		// number, which ends the recursion.
		siblings.Create(varAutoFilter, runtime.GetNameFilter(36));
		while (siblings.MoveNext())
		{
			siblingAttribute = SyncToNavigator(siblingAttribute, siblings.Current);
			if (siblingAttribute.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8)) && string.Equals(siblingAttribute.Value, fieldNumber.Value))
			{
				hasNextCondition = true;
				break;
			}
		}
		if (!hasNextCondition)
		{
			return;
		}
		int num = 0;
		FollowingSiblingIterator nextSiblings = default(FollowingSiblingIterator);
		nextSiblings.Create(varAutoFilter, runtime.GetNameFilter(36));
		// The second scan passes the first matching sibling to the recursive call and returns
		// right after it, so each level recurses at most once.
		while (nextSiblings.MoveNext())
		{
			siblingAttribute = SyncToNavigator(siblingAttribute, nextSiblings.Current);
			if (siblingAttribute.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8)) && string.Equals(siblingAttribute.Value, fieldNumber.Value))
			{
				num++;
				if (num == 1)
				{
					WriteCustomFiltersOfField(runtime, nextSiblings.Current);
					return;
				}
				break;
			}
		}
	}
}
