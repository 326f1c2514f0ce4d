/*
 * Writes the closing part of a worksheet's SpreadsheetML output and turns deletion entries from
 * change tracking into revision records. WriteValidationsLinksAndBreaks runs a fixed sequence: an
 * optional dataValidations element, hyperlinks, print and page setup, header and footer, an
 * optional rowBreaks element, and then a hand-off to WriteColumnBreaksAndDrawingRefs. Each
 * optional element is guarded by a scan that looks for a qualifying node before any tag is
 * written. WriteDeletionRevision builds cell references from attributes of a deletion node and
 * emits an rrc element with an rfmt child. Both methods write through runtime.Output and redirect
 * it into temporary fragments when they need a string first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class SpreadsheetConverter2Oox {
	/// <summary>
	/// The calls below run in the order their elements appear in the output. Reordering them
	/// reorders the worksheet's child elements. Most parameters are used only by the final call,
	/// which receives them unchanged.
	/// </summary>
	private static void WriteValidationsLinksAndBreaks(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, IList<System.Xml.XPath.XPathItem> cellNumber, IList<System.Xml.XPath.XPathItem> sheetId, IList<System.Xml.XPath.XPathItem> tableId, IList<System.Xml.XPath.XPathItem> multilines, IList<System.Xml.XPath.XPathItem> hyperlinkStyle, IList<System.Xml.XPath.XPathItem> contentFontsCount, IList<System.Xml.XPath.XPathItem> styleFontsCount, IList<System.Xml.XPath.XPathItem> cellFormats, IList<System.Xml.XPath.XPathItem> cellStyles, IList<System.Xml.XPath.XPathItem> CheckIfConditional, System.Xml.XPath.XPathNavigator ConditionalCellStyle, IList<System.Xml.XPath.XPathItem> strSheetName, System.Xml.XPath.XPathNavigator MergeCell, System.Xml.XPath.XPathNavigator MergeCellStyle, System.Xml.XPath.XPathNavigator pivotCells, System.Xml.XPath.XPathNavigator masterPage, System.Xml.XPath.XPathNavigator pageStyle, System.Xml.XPath.XPathNavigator baseFontSize, System.Xml.XPath.XPathNavigator defaultFontSize, System.Xml.XPath.XPathNavigator ColumnTagNum, System.Xml.XPath.XPathNavigator ignoreFilter)
		{
			// The iterators are value types that are re-created with Create before each loop. Each
			// navigator starts null and is passed to SyncToNavigator, and the result is stored
			// back so the next call can reuse that navigator for the next node.
			ElementContentIterator iterator = default;
			ElementContentIterator iterator2 = default;
			XPathNavigator xPathNavigator = null;
			ElementContentIterator iterator3 = default;
			XPathNavigator xPathNavigator2 = null;
			ElementContentIterator iterator4 = default;
			XPathNavigator xPathNavigator3 = null;
			ElementContentIterator iterator5 = default;
			ElementContentIterator iterator6 = default;
			XPathNavigator xPathNavigator4 = null;
			ElementContentIterator iterator7 = default;
			XPathNavigator xPathNavigator5 = null;
			DescendantIterator descendantIterator = default;
			XmlQueryOutput xo = runtime.Output;
			// The pre-scan visits the matching element children of current and their matching
			// element children. It stops at the first one that carries the attribute with a value
			// other than the empty string. The outer loop condition and the inner break together
			// end the whole scan at that first hit.
			bool hasProtectedTable = false;
			iterator.Create(current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
			while (!hasProtectedTable && iterator.MoveNext())
			{
				iterator2.Create(iterator.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
				while (iterator2.MoveNext())
				{
					xPathNavigator = SyncToNavigator(xPathNavigator, iterator2.Current);
					// The attribute must be present and its value must not equal the empty string.
					// A present but empty attribute does not set the flag.
					if (xPathNavigator.MoveToAttribute(runtime.GetAtomizedName(68), runtime.GetAtomizedName(8)) && !string.Equals(xPathNavigator.Value, $""))
					{
						hasProtectedTable = true;
						break;
					}
				}
			}
			if (hasProtectedTable)
			{
				// The start tag is written only after the pre-scan has succeeded, so
				// dataValidations never appears when no qualifying node exists. The same twelve
				// prefix declarations are repeated on rowBreaks below.
				xo.WriteStartElement($"", $"dataValidations", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
				xo.WriteNamespaceDeclaration($"pzip", $"urn:lanlebex:xmlns:post-processings:zip");
				xo.WriteNamespaceDeclaration($"r", $"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
				xo.WriteNamespaceDeclaration($"config", $"urn:oasis:names:tc:opendocument:xmlns:config:1.0");
				xo.WriteNamespaceDeclaration($"draw", $"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
				xo.WriteNamespaceDeclaration($"xlink", $"http://www.w3.org/1999/xlink");
				xo.WriteNamespaceDeclaration($"v", $"urn:schemas-microsoft-com:vml");
				xo.WriteNamespaceDeclaration($"text", $"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
				xo.WriteNamespaceDeclaration($"style", $"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
				xo.WriteNamespaceDeclaration($"fo", $"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
				xo.WriteNamespaceDeclaration($"meta", $"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
				xo.WriteNamespaceDeclaration($"svg", $"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				xo.WriteNamespaceDeclaration($"office", $"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				// The loop passes only the first matching child of current to WriteDataValidations and stops on the
				// second. If there is none, dataValidations is written with no content.
				int index = 0;
				// This iterates the same child name as the pre-scan, but it restarts from the
				// beginning. The child passed on is therefore the first of that name in document
				// order, which may not be the one that set the flag.
				iterator3.Create(current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
				while (true)
				{
					if (!iterator3.MoveNext())
					{
						break;
					}
					index++;
					if (index > 1)
					{
						break;
					}
					if (index == 1)
					{
						xPathNavigator2 = SyncToNavigator(xPathNavigator2, current);
						// The two "1" values and the attribute read from current are wrapped as
						// text fragments because WriteDataValidations takes fragment parameters. A missing
						// attribute passes an empty string.
						WriteDataValidations(runtime, iterator3.Current, runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), runtime.TextRtfConstruction("1", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), runtime.TextRtfConstruction(xPathNavigator2.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? xPathNavigator2.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"), ColumnTagNum, MergeCell);
					}
				}
				// This closes dataValidations. It sits inside the same if as the start tag, so the
				// two always pair.
				xo.WriteEndElement();
			}
			// These three calls run whether or not dataValidations was written. Hyperlinks are
			// written from current, page setup from pageStyle and header and footer from
			// masterPage.
			WriteHyperlinks(runtime, current);
			WritePrintAndPageSetup(runtime, pageStyle);
			WriteSheetHeaderFooter(runtime, masterPage);
			// The navigator is moved to the document root. The page-break scan therefore covers
			// the whole document, not just current. The break list itself is later taken from
			// current's descendants, so the flag can be set while that list is empty.
			xPathNavigator3 = SyncToNavigator(xPathNavigator3, current);
			xPathNavigator3.MoveToRoot();
			bool hasPageBreak = false;
			iterator4.Create(xPathNavigator3, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			// Every loop condition checks hasPageBreak, so one hit ends all three outer loops. The
			// innermost loop uses break instead. The walk goes three child levels down from the
			// root.
			while (!hasPageBreak && iterator4.MoveNext())
			{
				iterator5.Create(iterator4.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
				while (!hasPageBreak && iterator5.MoveNext())
				{
					iterator6.Create(iterator5.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
					while (!hasPageBreak && iterator6.MoveNext())
					{
						xPathNavigator4 = SyncToNavigator(xPathNavigator4, iterator6.Current);
						// Only nodes whose attribute equals "table-row" are searched further. For
						// each of them, its matching children are checked for the value "page".
						if (xPathNavigator4.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(xPathNavigator4.Value, $"table-row"))
						{
							iterator7.Create(iterator6.Current, runtime.GetAtomizedName(135), runtime.GetAtomizedName(15));
							while (iterator7.MoveNext())
							{
								xPathNavigator5 = SyncToNavigator(xPathNavigator5, iterator7.Current);
								if (xPathNavigator5.MoveToAttribute(runtime.GetAtomizedName(153), runtime.GetAtomizedName(93)) && string.Equals(xPathNavigator5.Value, $"page"))
								{
									hasPageBreak = true;
									break;
								}
							}
						}
					}
				}
			}
			if (hasPageBreak)
			{
				// Output is redirected into a temporary fragment so the break list can be measured
				// before the rowBreaks start tag and its count attributes are written.
				// EndRtfConstruction restores WritePageSetup to the real output.
				runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out xo);
				// Only the first matching descendant is passed to WriteRowBreakIds; the loop stops on the
				// second. Its generated id ties the result back to this node.
				int index2 = 0;
				// The false argument leaves current itself out, so only its descendants that pass
				// the name filter are considered.
				descendantIterator.Create(current, runtime.GetNameFilter(5), false);
				while (true)
				{
					if (!descendantIterator.MoveNext())
					{
						break;
					}
					index2++;
					if (index2 > 1)
					{
						break;
					}
					if (index2 == 1)
					{
						WriteRowBreakIds(runtime, descendantIterator.Current, runtime.GenerateId(current));
					}
				}
				// EndRtfConstruction returns the captured fragment and resets xo to the real
				// output. The rowBreaks tag written next therefore goes to the worksheet and not
				// into the fragment.
				var rtfNav = runtime.EndRtfConstruction(out xo);
				// An empty break list writes no rowBreaks element at all, even though the
				// page-break scan succeeded.
				if (!string.Equals(rtfNav.Value, ""))
				{
					// The count is the string length minus the length with every ';' removed,
					// which gives the number of ';' characters. For example, "3;7;12;" has length
					// 7, and removing the semicolons leaves "3712" with length 4. The count is 7 −
					// 4 = 3, converted to the string "3".
					var num = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(rtfNav.Value.Length) - XsltConvert.ToDouble(XsltFunctions.Translate(rtfNav.Value, ";", "").Length)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
					xo.WriteStartElement($"", $"rowBreaks", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
					xo.WriteNamespaceDeclaration($"pzip", $"urn:lanlebex:xmlns:post-processings:zip");
					xo.WriteNamespaceDeclaration($"r", $"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					xo.WriteNamespaceDeclaration($"config", $"urn:oasis:names:tc:opendocument:xmlns:config:1.0");
					xo.WriteNamespaceDeclaration($"draw", $"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
					xo.WriteNamespaceDeclaration($"xlink", $"http://www.w3.org/1999/xlink");
					xo.WriteNamespaceDeclaration($"v", $"urn:schemas-microsoft-com:vml");
					xo.WriteNamespaceDeclaration($"text", $"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
					xo.WriteNamespaceDeclaration($"style", $"urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					xo.WriteNamespaceDeclaration($"fo", $"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					xo.WriteNamespaceDeclaration($"meta", $"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
					xo.WriteNamespaceDeclaration($"svg", $"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					xo.WriteNamespaceDeclaration($"office", $"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
					// count and manualBreakCount both receive the same semicolon total. They are
					// written before WriteRowBreaks adds content, because attributes must precede
					// an element's children.
					xo.WriteStartAttributeUnchecked($"count");
					xo.WriteStringUnchecked(num.Value);
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"manualBreakCount");
					xo.WriteStringUnchecked(num.Value);
					xo.WriteEndAttributeUnchecked();
					// The whole captured break list is passed on, so that its text can be written
					// out as children of rowBreaks.
					WriteRowBreaks(runtime, rtfNav);
					xo.WriteEndElement();
				}
			}
			// The arguments after current are passed in the exact reverse of this method's own
			// parameter order after current, from ignoreFilter back to cellNumber.
			WriteColumnBreaksAndDrawingRefs(runtime, current, ignoreFilter, ColumnTagNum, defaultFontSize, baseFontSize, pageStyle, masterPage, pivotCells, MergeCellStyle, MergeCell, strSheetName, ConditionalCellStyle, CheckIfConditional, cellStyles, cellFormats, styleFontsCount, contentFontsCount, hyperlinkStyle, multilines, tableId, sheetId, cellNumber);
		}

		/// <summary>
		/// Writes one revision rrc element for a table:deletion node, then always hands on to ProcessNextRevisionChange,
		/// whatever node was given. Any other node, or a deletion of a type other than column or
		/// row, writes nothing here.
		/// </summary>
		private static void WriteDeletionRevision(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator rId)
		{
			System.Xml.XPath.XPathNavigator xPathNavigator = null;
			System.Xml.Xsl.Runtime.XmlQueryNodeSequence xmlQueryNodeSequence = null;
			System.Xml.XPath.XPathNavigator xPathNavigator2 = null;
			System.Xml.XPath.XPathNavigator xPathNavigator3 = null;
			System.Xml.XPath.XPathNavigator xPathNavigator4 = null;
			System.Xml.XPath.XPathNavigator xPathNavigator5 = null;
			System.Xml.Xsl.Runtime.StringConcat stringConcat = default;
			System.Xml.Xsl.Runtime.StringConcat stringConcat2 = default;
			System.Xml.Xsl.Runtime.StringConcat stringConcat3 = default;
			System.Xml.Xsl.Runtime.StringConcat stringConcat4 = default;
			System.Xml.Xsl.Runtime.XmlQueryOutput xo = runtime.Output;
			// The test compares the literal "prefix:localName" string, not the namespace URI. A
			// deletion element only matches when its prefix is exactly "table". An element with no
			// prefix is compared by its local name alone.
			var prefix = current.Prefix;
			var localName = current.LocalName;
			if (string.Equals(prefix.Length != 0 ? (prefix + ":" + localName) : localName, @"table:deletion"))
			{
				// If the position attribute is missing, the empty string converts to NaN. NaN plus
				// 1 stays NaN, so rowNumber becomes "NaN" and the row references read
				// "ANaN:XFDNaN".
				xPathNavigator = SyncToNavigator(xPathNavigator, current);
				// Row number is the zero-based position plus one, used in the row references below
				// (position 0 gives "A1:XFD1").
				var rowNumber = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(xPathNavigator.MoveToAttribute(runtime.GetAtomizedName(372), runtime.GetAtomizedName(8)) ? xPathNavigator.Value : "") + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl");
				// Builds the column reference by passing the same attribute value to WriteColumnName inside a
				// temporary fragment. The result, rtfNav, is used only by the column branch.
				runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl", out xo);
				xPathNavigator2 = SyncToNavigator(xPathNavigator2, current);
				// The attribute text is wrapped as a fragment and then as a one-item node
				// sequence, because WriteColumnName takes a sequence argument.
				xmlQueryNodeSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(xmlQueryNodeSequence, runtime.TextRtfConstruction(xPathNavigator2.MoveToAttribute(runtime.GetAtomizedName(372), runtime.GetAtomizedName(8)) ? xPathNavigator2.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl"));
				WriteColumnName(runtime, xmlQueryNodeSequence);
				var rtfNav = runtime.EndRtfConstruction(out xo);
				xPathNavigator3 = SyncToNavigator(xPathNavigator3, current);
				// sId is another attribute of the deletion node plus one; for example, "2" gives
				// "3". The same value fills both the rrc sId attribute and the rfmt sheetId
				// attribute. A missing attribute yields "NaN" in both places.
				var sId = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(xPathNavigator3.MoveToAttribute(runtime.GetAtomizedName(9), runtime.GetAtomizedName(8)) ? xPathNavigator3.Value : "") + 1d), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl");
				xPathNavigator4 = SyncToNavigator(xPathNavigator4, current);
				// "column" is tested first and "row" only in the else branch. A missing type
				// attribute, or any other value, produces no rrc element.
				if (xPathNavigator4.MoveToAttribute(runtime.GetAtomizedName(321), runtime.GetAtomizedName(8)) && string.Equals(xPathNavigator4.Value, $"column"))
				{
					xo.WriteStartElement($"", $"rrc", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
					xo.WriteNamespaceDeclarationUnchecked($"xlink", $"http://www.w3.org/1999/xlink");
					xo.WriteNamespaceDeclarationUnchecked($"pzip", $"urn:lanlebex:xmlns:post-processings:zip");
					xo.WriteNamespaceDeclarationUnchecked($"text", $"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
					xo.WriteNamespaceDeclarationUnchecked($"draw", $"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
					xo.WriteNamespaceDeclarationUnchecked($"meta", $"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
					xo.WriteStartAttributeUnchecked($"rId");
					xo.WriteStringUnchecked(rId.Value);
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"sId");
					xo.WriteStringUnchecked(sId.Value);
					xo.WriteEndAttributeUnchecked();
					// The column letters from rtfNav are joined with rows 1 and 1048576, covering
					// the whole column. For example, "C" gives "C1:C1048576", and the same string
					// is reused for sqref.
					xo.WriteStartAttributeUnchecked($"ref");
					stringConcat3.Clear();
					stringConcat3.Concat(rtfNav.Value);
					stringConcat3.Concat($"1");
					stringConcat3.Concat($":");
					stringConcat3.Concat(rtfNav.Value);
					stringConcat3.Concat($"1048576");
					xo.WriteStringUnchecked(stringConcat3.GetResult());
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"action");
					xo.WriteStringUnchecked($"deleteCol");
					xo.WriteEndAttributeUnchecked();
					// This ends rrc's attribute section, so that the rfmt child can be opened with
					// the unchecked writer.
					xo.StartElementContentUnchecked();
					xo.WriteStartElementUnchecked($"", $"rfmt", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
					xo.WriteStartAttributeUnchecked($"sheetId");
					xo.WriteStringUnchecked(sId.Value);
					xo.WriteEndAttributeUnchecked();
					// xfDxf, start and length are fixed values that are the same for column and
					// row deletions.
					xo.WriteStartAttributeUnchecked($"xfDxf");
					xo.WriteStringUnchecked($"1");
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"sqref");
					stringConcat4.Clear();
					stringConcat4.Concat(rtfNav.Value);
					stringConcat4.Concat($"1");
					stringConcat4.Concat($":");
					stringConcat4.Concat(rtfNav.Value);
					stringConcat4.Concat($"1048576");
					xo.WriteStringUnchecked(stringConcat4.GetResult());
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"start");
					xo.WriteStringUnchecked($"0");
					xo.WriteEndAttributeUnchecked();
					xo.WriteStartAttributeUnchecked($"length");
					xo.WriteStringUnchecked($"0");
					xo.WriteEndAttributeUnchecked();
					xo.StartElementContentUnchecked();
					// rfmt is closed with no content. Its unchecked end matches its unchecked
					// start, and rrc is then closed through the checked WriteEndElement.
					xo.WriteEndElementUnchecked($"", $"rfmt", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
					xo.WriteEndElement();
				}
				else
				{
					xPathNavigator5 = SyncToNavigator(xPathNavigator5, current);
					// Only reached when the type is not "column". The row branch mirrors the
					// column branch and differs only in its action and references.
					if (xPathNavigator5.MoveToAttribute(runtime.GetAtomizedName(321), runtime.GetAtomizedName(8)) && string.Equals(xPathNavigator5.Value, $"row"))
					{
						xo.WriteStartElement($"", $"rrc", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
						xo.WriteNamespaceDeclarationUnchecked($"xlink", $"http://www.w3.org/1999/xlink");
						xo.WriteNamespaceDeclarationUnchecked($"pzip", $"urn:lanlebex:xmlns:post-processings:zip");
						xo.WriteNamespaceDeclarationUnchecked($"text", $"urn:oasis:names:tc:opendocument:xmlns:text:1.0");
						xo.WriteNamespaceDeclarationUnchecked($"draw", $"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
						xo.WriteNamespaceDeclarationUnchecked($"meta", $"urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
						xo.WriteStartAttributeUnchecked($"rId");
						xo.WriteStringUnchecked(rId.Value);
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"sId");
						xo.WriteStringUnchecked(sId.Value);
						xo.WriteEndAttributeUnchecked();
						// The reference runs from column A to column XFD on a single row, covering
						// the whole row. For example, rowNumber "5" gives "A5:XFD5", which is
						// repeated in sqref.
						xo.WriteStartAttributeUnchecked($"ref");
						stringConcat.Clear();
						stringConcat.Concat($"A");
						stringConcat.Concat(rowNumber.Value);
						stringConcat.Concat(":");
						stringConcat.Concat($"XFD");
						stringConcat.Concat(rowNumber.Value);
						xo.WriteStringUnchecked(stringConcat.GetResult());
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"action");
						xo.WriteStringUnchecked($"deleteRow");
						xo.WriteEndAttributeUnchecked();
						xo.StartElementContentUnchecked();
						xo.WriteStartElementUnchecked($"", $"rfmt", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
						xo.WriteStartAttributeUnchecked($"sheetId");
						xo.WriteStringUnchecked(sId.Value);
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"xfDxf");
						xo.WriteStringUnchecked($"1");
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"sqref");
						stringConcat2.Clear();
						stringConcat2.Concat($"A");
						stringConcat2.Concat(rowNumber.Value);
						stringConcat2.Concat(":");
						stringConcat2.Concat($"XFD");
						stringConcat2.Concat(rowNumber.Value);
						xo.WriteStringUnchecked(stringConcat2.GetResult());
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"start");
						xo.WriteStringUnchecked($"0");
						xo.WriteEndAttributeUnchecked();
						xo.WriteStartAttributeUnchecked($"length");
						xo.WriteStringUnchecked($"0");
						xo.WriteEndAttributeUnchecked();
						xo.StartElementContentUnchecked();
						xo.WriteEndElementUnchecked($"", $"rfmt", $"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
						xo.WriteEndElement();
					}
				}
			}
			// This runs after any rrc element has been closed. Whatever ProcessNextRevisionChange
			// writes therefore follows the rrc element as a sibling rather than nested inside it.
			ProcessNextRevisionChange(runtime, current, rId);
		}

}
