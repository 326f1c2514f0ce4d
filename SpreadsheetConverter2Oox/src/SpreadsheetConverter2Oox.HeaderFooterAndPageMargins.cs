/*
 * Writes the worksheet's header/footer and page margin elements by reading the styles data source
 * and the page properties handed in by the caller. WriteHeaderFooter scans the styles source three
 * times: once to decide whether any visible part of the matching master page has content, once to
 * set the odd/even flag and possibly report a message, and once to delegate to WriteOddHeader and
 * WriteOddFooter. WritePageMargins writes fixed default margins, then adds values converted to
 * inches from up to three source attributes. Finally it lets WritePageMarginAttributes add more
 * attributes to the same element.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
	{
		// Version 4.0.0.0
		// file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl
		#pragma warning disable 1591

		private static void WriteHeaderFooter(XmlQueryRuntime runtime, XPathNavigator masterPage)
		{
			ElementContentIterator eval_iter00 = default(ElementContentIterator);
			ElementContentIterator eval_iter01 = default(ElementContentIterator);
			ElementContentIterator eval_iter02 = default(ElementContentIterator);
			ElementContentIterator eval_iter03 = default(ElementContentIterator);
			ElementContentIterator eval_iter04 = default(ElementContentIterator);
			ContentIterator eval_iter05 = default(ContentIterator);
			NodeKindContentIterator eval_iter06 = default(NodeKindContentIterator);
			XPathNavigator navCtxt_0 = null;
			XPathNavigator navCtxt_1 = null;
			// Both arrays hold atomized-name indices of child elements of a master page; the code
			// only treats indices 0 and 1 of pageParts as the pair that decides the odd/even flag.
			int[] visibleParts = { 98, 100 };
			int[] pageParts = { 101, 102, 98, 100 };
			XmlQueryOutput output = runtime.Output;

			// Only write the element when a visible header or footer of the master page has content.
			bool hasContent = false;
			for (int p = 0; p < visibleParts.Length && !hasContent; p++)
			{
				// The data source is fetched again on every pass of the outer loop; if it is null
				// the pass is skipped, so with no styles source hasContent stays false and nothing
				// at all is written.
				XPathNavigator root0 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
				if (null == root0)
				{
					continue;
				}
				// Three nested element iterators descend level by level from the document root to
				// each candidate master-page element; every loop also tests hasContent so the
				// whole scan stops at the first hit.
				eval_iter00.Create(root0, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
				while (!hasContent && eval_iter00.MoveNext())
				{
					eval_iter01.Create(eval_iter00.Current, runtime.GetAtomizedName(96), runtime.GetAtomizedName(1));
					while (!hasContent && eval_iter01.MoveNext())
					{
						eval_iter02.Create(eval_iter01.Current, runtime.GetAtomizedName(97), runtime.GetAtomizedName(15));
						while (!hasContent && eval_iter02.MoveNext())
						{
							navCtxt_0 = SyncToNavigator(navCtxt_0, eval_iter02.Current);
							// A candidate only matches when it has the tested attribute and its
							// value equals masterPage's string value; a candidate without that
							// attribute is skipped.
							if (!navCtxt_0.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) || !String.Equals(navCtxt_0.Value, masterPage.Value))
							{
								continue;
							}
							eval_iter03.Create(eval_iter02.Current, runtime.GetAtomizedName(visibleParts[p]), runtime.GetAtomizedName(15));
							while (!hasContent && eval_iter03.MoveNext())
							{
								navCtxt_1 = SyncToNavigator(navCtxt_1, eval_iter03.Current);
								// A part whose tested attribute is exactly "false" is treated as
								// switched off and ignored; a missing attribute or any other value
								// keeps the part.
								if (navCtxt_1.MoveToAttribute(runtime.GetAtomizedName(99), runtime.GetAtomizedName(15)) && String.Equals(navCtxt_1.Value, "false"))
								{
									continue;
								}
								// Any child node counts as content, so a part holding only a
								// whitespace text node still sets hasContent and causes the
								// element to be written.
								eval_iter05.Create(eval_iter03.Current);
								hasContent = eval_iter05.MoveNext();
							}
						}
					}
				}
			}
			if (!hasContent)
			{
				return;
			}

			// The element is opened here and closed only after the WriteOddHeader and WriteOddFooter output below, so
			// everything written in between lands inside it.
			output.WriteStartElement("", "headerFooter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
			output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
			output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
			output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
			output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			// Second pass over the same source; each matching master page can add the flag
			// attribute and send a message, which is why this runs before any child content is
			// written.
			XPathNavigator root1 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
			if (null != root1)
			{
				eval_iter00.Create(root1, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
				while (eval_iter00.MoveNext())
				{
					eval_iter01.Create(eval_iter00.Current, runtime.GetAtomizedName(96), runtime.GetAtomizedName(1));
					while (eval_iter01.MoveNext())
					{
						eval_iter02.Create(eval_iter01.Current, runtime.GetAtomizedName(97), runtime.GetAtomizedName(15));
						while (eval_iter02.MoveNext())
						{
							navCtxt_0 = SyncToNavigator(navCtxt_0, eval_iter02.Current);
							if (!navCtxt_0.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) || !String.Equals(navCtxt_0.Value, masterPage.Value))
							{
								continue;
							}

							// Which of left header, left footer, header and footer are switched off.
							bool[] hidden = new bool[pageParts.Length];
							// present records that at least one instance of the part exists, while
							// hidden becomes true once an instance is switched off, which also
							// ends that part's scan.
							bool[] present = new bool[pageParts.Length];
							for (int i = 0; i < pageParts.Length; i++)
							{
								eval_iter03.Create(eval_iter02.Current, runtime.GetAtomizedName(pageParts[i]), runtime.GetAtomizedName(15));
								while (!hidden[i] && eval_iter03.MoveNext())
								{
									navCtxt_1 = SyncToNavigator(navCtxt_1, eval_iter03.Current);
									present[i] = true;
									hidden[i] = navCtxt_1.MoveToAttribute(runtime.GetAtomizedName(99), runtime.GetAtomizedName(15)) && String.Equals(navCtxt_1.Value, "false");
								}
							}
							// If either left part exists and is not switched off, the pages get separate odd
							// and even contents. This attribute must be written before any child
							// content.
							if ((present[0] && !hidden[0]) || (present[1] && !hidden[1]))
							{
								output.WriteStartAttribute("", "differentOddEven", "");
								output.WriteString("1");
								output.WriteEndAttribute();
							}

							// The scan stops at the first part, in pageParts order, that is not
							// switched off (a missing part also counts) and sets the flag. For
							// parts before it that are switched off, any non-empty text node under
							// their first matching child sets it too.
							bool sendMessage = false;
							for (int i = 0; i < pageParts.Length && !sendMessage; i++)
							{
								if (!hidden[i])
								{
									sendMessage = true;
									break;
								}
								eval_iter03.Create(eval_iter02.Current, runtime.GetAtomizedName(pageParts[i]), runtime.GetAtomizedName(15));
								while (!sendMessage && eval_iter03.MoveNext())
								{
									// Only the first child matched by this name pair is examined,
									// because MoveNext is called once rather than looped.
									eval_iter04.Create(eval_iter03.Current, runtime.GetAtomizedName(138), runtime.GetAtomizedName(139));
									if (eval_iter04.MoveNext())
									{
										eval_iter06.Create(eval_iter04.Current, XPathNodeType.Text);
										while (!sendMessage && eval_iter06.MoveNext())
										{
											sendMessage = !String.Equals(eval_iter06.Current.Value, "");
										}
									}
								}
							}
							if (sendMessage)
							{
								// The message text is built as a temporary text tree from the key
								// string and passed to the runtime's message channel as its outer
								// XML.
								runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.HeaderFooterCharNumber", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl")));
							}
						}
					}
				}
			}
			// Third pass: for every root element of the styles source the odd header and footer
			// writers receive that root plus masterPage.
			XPathNavigator root2 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
			if (null != root2)
			{
				eval_iter00.Create(root2, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
				while (eval_iter00.MoveNext())
				{
					// WriteOddHeader runs before WriteOddFooter for each source root, and that order fixes the order of
					// their output inside headerFooter.
					WriteOddHeader(runtime, eval_iter00.Current, masterPage);
					WriteOddFooter(runtime, eval_iter00.Current, masterPage);
				}
			}
			output.WriteEndElement();
		}

		private static void WritePageMargins(XmlQueryRuntime runtime, XPathNavigator properties, XPathNavigator pageStyle)
		{
			// Each attribute test re-syncs its own navigator variable from properties before
			// moving it to an attribute.
			XPathNavigator navCtxt_17 = null, navCtxt_18 = null, navCtxt_19 = null, navCtxt_20 = null, navCtxt_21 = null, navCtxt_22 = null, navCtxt_23 = null, navCtxt_24 = null;
			XmlQueryNodeSequence seq_0 = null;
			XPathNavigator navCtxt_25 = null, navCtxt_26 = null;
			XmlQueryNodeSequence seq_1 = null;
			XmlQueryNodeSequence seq_2 = null;
			XmlQueryOutput output = runtime.Output;
			navCtxt_17 = SyncToNavigator(navCtxt_17, properties);
			// The element is written only if at least one of four attributes exists on properties;
			// the || chain short-circuits, so later navigators are only synced when earlier tests
			// fail.
			if (navCtxt_17.MoveToAttribute(runtime.GetAtomizedName(142), runtime.GetAtomizedName(93))
				|| (navCtxt_18 = SyncToNavigator(navCtxt_18, properties)).MoveToAttribute(runtime.GetAtomizedName(143), runtime.GetAtomizedName(93))
				|| (navCtxt_19 = SyncToNavigator(navCtxt_19, properties)).MoveToAttribute(runtime.GetAtomizedName(144), runtime.GetAtomizedName(93))
				|| (navCtxt_20 = SyncToNavigator(navCtxt_20, properties)).MoveToAttribute(runtime.GetAtomizedName(145), runtime.GetAtomizedName(93)))
			{
					output.WriteStartElement("", "pageMargins", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
					output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
					output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
					output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
					output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
					output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
					output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
					output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
					output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
					// These fixed values are written first for all six attributes, so every
					// pageMargins element carries each one even when the source supplies none.
					output.WriteStartAttribute("", "left", "");
					output.WriteString("0.78740157480314965");
					output.WriteEndAttribute();
					output.WriteStartAttribute("", "right", "");
					output.WriteString("0.70866141732283472");
					output.WriteEndAttribute();
					output.WriteStartAttribute("", "top", "");
					output.WriteString("0.74803149606299213");
					output.WriteEndAttribute();
					output.WriteStartAttribute("", "bottom", "");
					output.WriteString("0.74803149606299213");
					output.WriteEndAttribute();
					output.WriteStartAttribute("", "header", "");
					output.WriteString("0.31496062992125984");
					output.WriteEndAttribute();
					output.WriteStartAttribute("", "footer", "");
					output.WriteString("0.31496062992125984");
					output.WriteEndAttribute();
					navCtxt_21 = SyncToNavigator(navCtxt_21, properties);
					if (navCtxt_21.MoveToAttribute(runtime.GetAtomizedName(145), runtime.GetAtomizedName(93)))
					{
						// StartRtfConstruction redirects output into a temporary tree, so
						// WriteConvertedLength writes its number there instead of into
						// pageMargins. EndRtfConstruction below hands back the tree and restores
						// output to the element writer.
						runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
						seq_0 = XmlQueryNodeSequence.CreateOrReuse(seq_0);
						XmlQueryNodeSequence seq0 = seq_0;
						navCtxt_22 = SyncToNavigator(navCtxt_22, properties);
						if (navCtxt_22.MoveToAttribute(runtime.GetAtomizedName(145), runtime.GetAtomizedName(93)))
						{
							// The sequence holds a clone of the attribute, so WriteConvertedLength gets either a
							// one-node set or an empty one.
							seq0.AddClone(navCtxt_22);
							seq0 = seq_0;
						}
						// The length is converted to twips and then divided by 1440, the number of
						// twips in an inch. For example, a written value of 1134 gives 1134 / 1440
						// = 0.7875.
						WriteConvertedLength(runtime, seq_0, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
						XPathNavigator rtfNav0 = runtime.TextRtfConstruction(XsltConvert.ToString(
    XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
						if (!String.Equals(rtfNav0.Value, "NaN"))
						{
							output.WriteStartAttribute("", "left", "");
							output.WriteString(rtfNav0.Value);
							output.WriteEndAttribute();
						}
					}
					navCtxt_23 = SyncToNavigator(navCtxt_23, properties);
					if (navCtxt_23.MoveToAttribute(runtime.GetAtomizedName(144), runtime.GetAtomizedName(93)))
					{
						// Same conversion as for left, driven by a different source attribute and
						// written as right, with the same NaN guard.
						runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
						seq_1 = XmlQueryNodeSequence.CreateOrReuse(seq_1);
						XmlQueryNodeSequence seq1 = seq_1;
						navCtxt_24 = SyncToNavigator(navCtxt_24, properties);
						if (navCtxt_24.MoveToAttribute(runtime.GetAtomizedName(144), runtime.GetAtomizedName(93)))
						{
							seq1.AddClone(navCtxt_24);
							seq1 = seq_1;
						}
						WriteConvertedLength(runtime, seq_1, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
						XPathNavigator rtfNav1 = runtime.TextRtfConstruction(XsltConvert.ToString(
    XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl");
						if (!String.Equals(rtfNav1.Value, "NaN"))
						{
							output.WriteStartAttribute("", "right", "");
							output.WriteString(rtfNav1.Value);
							output.WriteEndAttribute();
						}
					}
					navCtxt_25 = SyncToNavigator(navCtxt_25, properties);
					if (navCtxt_25.MoveToAttribute(runtime.GetAtomizedName(142), runtime.GetAtomizedName(93)))
					{
						// Here the top attribute is opened on the element writer before the
						// temporary tree starts. The converted string is then written through the
						// saved attributeOutput reference, and the attribute is closed once output
						// has been restored.
						output.WriteStartAttribute("", "top", "");
						XmlQueryOutput attributeOutput = output;
						runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl", out output);
						seq_2 = XmlQueryNodeSequence.CreateOrReuse(seq_2);
						XmlQueryNodeSequence seq2 = seq_2;
						navCtxt_26 = SyncToNavigator(navCtxt_26, properties);
						if (navCtxt_26.MoveToAttribute(runtime.GetAtomizedName(142), runtime.GetAtomizedName(93)))
						{
							seq2.AddClone(navCtxt_26);
							seq2 = seq_2;
						}
						WriteConvertedLength(runtime, seq_2, runtime.TextRtfConstruction("twips", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl"));
						// This value goes out without a NaN test, so a non-numeric source would be
						// written as the text "NaN".
						attributeOutput.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value) / 1440));
						output.WriteEndAttribute();
					}
					// WritePageMarginAttributes writes into the same pageMargins element, after the attributes above, so
					// it has to run before the element is closed.
					WritePageMarginAttributes(runtime, properties, pageStyle);
					// Closing here ends pageMargins; any attribute write attempted after this
					// point would not belong to the element.
					output.WriteEndElement();
			}
		}

		#pragma warning restore 1591
	}
