public static partial class PresentationConverter2Oox {

		/// <summary>
		/// Walks every master page in the styles data source and, when its name matches the style
		/// name chosen by the inner lookup, emits one image Relationship element for each bitmap
		/// fill whose referenced fill image has an image-like href; vmlPageNo only shapes the Id,
		/// and slideMasterName filters the lookup.
		/// </summary>
		private static void WriteMasterBackgroundImageRelationship (System.Xml.Xsl.Runtime.XmlQueryRuntime x, double vmlPageNo, string pos, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideNo, double ThemeId, double StartLayoutNo) {
			System.Xml.Xsl.Runtime.ElementContentIterator stylesIter = default(System.Xml.Xsl.Runtime.ElementContentIterator), masterStylesIter = default(System.Xml.Xsl.Runtime.ElementContentIterator), masterPageIter = default(System.Xml.Xsl.Runtime.ElementContentIterator);
			System.Xml.XPath.XPathNavigator masterPageNameNav = default(System.Xml.XPath.XPathNavigator);
			System.Xml.Xsl.Runtime.ElementContentIterator lookupStylesIter = default(System.Xml.Xsl.Runtime.ElementContentIterator), lookupMasterStylesIter = default(System.Xml.Xsl.Runtime.ElementContentIterator), lookupMasterPageIter = default(System.Xml.Xsl.Runtime.ElementContentIterator);
			System.Xml.XPath.XPathNavigator lookupNameNav = default(System.Xml.XPath.XPathNavigator), styleNameNav = default(System.Xml.XPath.XPathNavigator);
			System.Xml.Xsl.Runtime.ElementContentIterator fillIter = default(System.Xml.Xsl.Runtime.ElementContentIterator);
			System.Xml.XPath.XPathNavigator fillNav = default(System.Xml.XPath.XPathNavigator);
			System.Xml.XPath.XPathNavigator parentNav = default(System.Xml.XPath.XPathNavigator), grandParentNav = default(System.Xml.XPath.XPathNavigator), ancestorNav = default(System.Xml.XPath.XPathNavigator);
			System.Xml.Xsl.Runtime.ElementContentIterator stylesChildIter = default(System.Xml.Xsl.Runtime.ElementContentIterator), fillImageIter = default(System.Xml.Xsl.Runtime.ElementContentIterator);
			System.Xml.XPath.XPathNavigator fillImageNameNav = default(System.Xml.XPath.XPathNavigator), fillImageRefNav = default(System.Xml.XPath.XPathNavigator), hrefNav = default(System.Xml.XPath.XPathNavigator);
			System.Xml.Xsl.Runtime.XmlQueryOutput _output = x.Output;
			// The whole method is skipped when the data source resolves to null, so nothing is
			// written in that case.
			System.Xml.XPath.XPathNavigator _v4_masterStyles = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
			if ((_v4_masterStyles != null)) {
				// Three nested child-element iterators descend from the document root to the
				// master page elements; each level restarts from the current node of the level
				// above.
				stylesIter.Create(_v4_masterStyles, x.GetAtomizedName(43), x.GetAtomizedName(1));
				while (stylesIter.MoveNext()) {
					masterStylesIter.Create(stylesIter.Current, x.GetAtomizedName(39), x.GetAtomizedName(1));
					while (masterStylesIter.MoveNext()) {
						masterPageIter.Create(masterStylesIter.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
						while (masterPageIter.MoveNext()) {
							masterPageNameNav = SyncToNavigator(masterPageNameNav, masterPageIter.Current);
							// Master pages without the name attribute are ignored entirely; they
							// never reach the lookup or the fill scan.
							if (masterPageNameNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
								string masterPageName = masterPageNameNav.Value;
								// The lookup reads the same data source again on every outer
								// master page, so its result does not depend on which master page
								// the outer loop is on.
								System.Xml.XPath.XPathNavigator _v5_v4_v1_context_style_n = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
								string _v2_document_style_name = string.Empty;
								if ((_v5_v4_v1_context_style_n != null)) {
									// The found flag stops all three lookup loops at the first
									// qualifying master page, so later candidates never override
									// the first style name.
									bool found = false;
									lookupStylesIter.Create(_v5_v4_v1_context_style_n, x.GetAtomizedName(43), x.GetAtomizedName(1));
									while (!found && lookupStylesIter.MoveNext()) {
										lookupMasterStylesIter.Create(lookupStylesIter.Current, x.GetAtomizedName(7), x.GetAtomizedName(1));
										while (!found && lookupMasterStylesIter.MoveNext()) {
											lookupMasterPageIter.Create(lookupMasterStylesIter.Current, x.GetAtomizedName(5), x.GetAtomizedName(6));
											while (!found && lookupMasterPageIter.MoveNext()) {
												lookupNameNav = SyncToNavigator(lookupNameNav, lookupMasterPageIter.Current);
												if (lookupNameNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
													bool isSlideMaster = false;
													// A linear scan decides membership in
													// slideMasterName by string value; an empty list
													// means no candidate qualifies and the style name
													// stays empty.
													for (int index = 0; index < slideMasterName.Count; index++) {
														if (string.Equals(lookupNameNav.Value, slideMasterName[index].Value)) {
															isSlideMaster = true;
															break;
														}
													}
													// Candidates outside slideMasterName are skipped
													// without ending the search, so the next master page
													// is still tried.
													if (!isSlideMaster) {
														continue;
													}
													styleNameNav = SyncToNavigator(styleNameNav, lookupMasterPageIter.Current);
													// A qualifying candidate lacking the style-name
													// attribute also leaves found false, so the search
													// continues past it.
													if (styleNameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(9))) {
														_v2_document_style_name = styleNameNav.Value;
														found = true;
													}
												}
											}
										}
									}
								}
								// The looked-up style name is wrapped as a text node and compared
								// by value with the outer master page name; only on an exact,
								// case-sensitive match is that master page's fill scanned.
								if (string.Equals(masterPageName, x.TextRtfConstruction(_v2_document_style_name, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
									// Fill elements are found among the matched master page's
									// children; a fill counts only when its type attribute is
									// exactly "bitmap".
									fillIter.Create(masterPageIter.Current, x.GetAtomizedName(208), x.GetAtomizedName(6));
									while (fillIter.MoveNext()) {
										fillNav = SyncToNavigator(fillNav, fillIter.Current);
										if ((fillNav.MoveToAttribute(x.GetAtomizedName(60), x.GetAtomizedName(9)) && string.Equals(fillNav.Value, "bitmap"))) {
											// Three MoveToParent steps climb from the fill element
											// to an ancestor; if any step fails, because the
											// document is too shallow, the fill is skipped.
											parentNav = SyncToNavigator(parentNav, fillIter.Current);
											if (parentNav.MoveToParent()) {
												grandParentNav = SyncToNavigator(grandParentNav, parentNav);
												if (grandParentNav.MoveToParent()) {
													ancestorNav = SyncToNavigator(ancestorNav, grandParentNav);
													if (ancestorNav.MoveToParent()) {
														// Fill image definitions are sought under that
														// ancestor's children, and each is paired with the
														// fill when its name equals the fill's own reference
														// attribute.
														stylesChildIter.Create(ancestorNav, x.GetAtomizedName(44), x.GetAtomizedName(1));
														while (stylesChildIter.MoveNext()) {
															fillImageIter.Create(stylesChildIter.Current, x.GetAtomizedName(131), x.GetAtomizedName(9));
															while (fillImageIter.MoveNext()) {
																fillImageNameNav = SyncToNavigator(fillImageNameNav, fillImageIter.Current);
																if (fillImageNameNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9))) {
																	fillImageRefNav = SyncToNavigator(fillImageRefNav, fillIter.Current);
																	if (fillImageRefNav.MoveToAttribute(x.GetAtomizedName(62), x.GetAtomizedName(9))) {
																		if (string.Equals(fillImageNameNav.Value, fillImageRefNav.Value)) {
																			hrefNav = SyncToNavigator(hrefNav, fillImageIter.Current);
																			// A missing href becomes an empty string, which
																			// fails every extension test below and so writes
																			// nothing.
																			string href = hrefNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? hrefNav.Value : string.Empty;
																			// Contains matches anywhere in the href, not only at
																			// the end, so "photo.tiff" passes through ".tif" and
																			// a folder name holding ".png" would also pass.
																			if (href.Contains(".png") || href.Contains(".emf") || href.Contains(".wmf") || href.Contains(".jfif") || href.Contains(".jpe") || href.Contains(".bmp") || href.Contains(".dib") || href.Contains(".rle") || href.Contains(".bmz") || href.Contains(".gfa") || href.Contains(".emz") || href.Contains(".wmz") || href.Contains(".pcz") || href.Contains(".tif") || href.Contains(".tiff") || href.Contains(".cdr") || href.Contains(".cgm") || href.Contains(".eps") || href.Contains(".pct") || href.Contains(".pict") || href.Contains(".wpg") || href.Contains(".jpeg") || href.Contains(".gif") || href.Contains(".png") || href.Contains(".jpg")) {
																				// Each matching fill image writes its own element,
																				// so the number of relationships equals the number
																				// of matches found; the namespace declarations are
																				// repeated on every element.
																				_output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
																				_output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
																				_output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
																				_output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
																				_output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
																				_output.WriteStartAttributeUnchecked("Id");
																				// The Id is built from the page number, for example
																				// vmlPageNo 2 gives "slideMaster2BackImg".
																				_output.WriteStringUnchecked((("slideMaster" + System.Xml.Xsl.Runtime.XsltConvert.ToString(vmlPageNo)) + "BackImg"));
																				_output.WriteEndAttributeUnchecked();
																				_output.WriteStartAttributeUnchecked("Type");
																				_output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
																				_output.WriteEndAttributeUnchecked();
																				_output.WriteStartAttributeUnchecked("Target");
																				// Only the text after the first slash is kept, so
																				// "Pictures/img1.png" becomes "../media/img1.png",
																				// while a deeper "a/b/c.png" keeps "b/c.png" and an
																				// href without a slash yields "../media/".
																				_output.WriteStringUnchecked(("../media/" + System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(href, "/")));
																				_output.WriteEndAttributeUnchecked();
																				_output.WriteEndElement();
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
									}
								}
							}
						}
					}
				}
			}
		}
}
