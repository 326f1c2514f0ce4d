public static partial class PresentationConverter2Oox {
	/// <summary>
	/// Decides whether the relationship being built gets TargetMode="External". It reads one
	/// attribute of current (atomized names 29 and 30), using a separate scratch navigator for each
	/// test. Only one outcome omits the attribute: the value exists, is not an absolute path or
	/// URL, and contains "wav" or "WAV". Every other case, including a missing attribute, ends with
	/// External. Because it writes an attribute, the caller must have an element open with no child
	/// content yet. Example: "../media/a.wav" gets nothing, "/media/a.wav" gets External from the
	/// first test, and "notes.Wav" gets External because the case checks are literal.
	/// </summary>
	private static void WriteTargetMode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator var_dpName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var_slideNo, System.Xml.XPath.XPathNavigator var_slMasterName, System.Xml.XPath.XPathNavigator var_slMasterLink, System.Xml.XPath.XPathNavigator var_layoutTemplate, System.Xml.XPath.XPathNavigator var_layoutNo, System.Xml.XPath.XPathNavigator var_styleName, System.Xml.XPath.XPathNavigator var_UniqueID, System.Xml.XPath.XPathNavigator var_pos, System.Xml.XPath.XPathNavigator var_wavId) {
		System.Xml.XPath.XPathNavigator nav_tmp = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp0 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp1 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp2 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp3 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp4 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		
		if (System.Xml.Xsl.Runtime.XsltFunctions.StartsWith(!(nav_tmp = SyncToNavigator(nav_tmp, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) ? "" : nav_tmp.Value, "/") || System.Xml.Xsl.Runtime.XsltFunctions.StartsWith(!(nav_tmp0 = SyncToNavigator(nav_tmp0, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) ? "" : nav_tmp0.Value, "file:///")) {
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
			return ;
		}
		if ((nav_tmp1 = SyncToNavigator(nav_tmp1, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav_tmp1.Value, "http://") || (nav_tmp2 = SyncToNavigator(nav_tmp2, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav_tmp2.Value, "https://")) {
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
			return ;
		}
		// Returning without writing leaves the relationship with no TargetMode attribute. Matching
		// is case-sensitive on exactly these two spellings, so "Wav" does not match.
		if ((nav_tmp3 = SyncToNavigator(nav_tmp3, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav_tmp3.Value, "wav") || (nav_tmp4 = SyncToNavigator(nav_tmp4, current)).MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav_tmp4.Value, "WAV")) {
			return ;
		}
		// Reached when the attribute is missing or its value matched none of the tests above, for
		// example "slide2.xml" or "".
		output.WriteStartAttributeLocalName("TargetMode");
		output.WriteStringUnchecked("External");
		output.WriteEndAttribute();
	}
	/// <summary>
	/// Forwards every argument unchanged to WriteCaptionBodyProperties and writes nothing itself.
	/// </summary>
	private static void ApplyCaptionBodyProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator var_captionShapeName, System.Xml.XPath.XPathNavigator var_captionId, System.Xml.XPath.XPathNavigator var_layoutName, System.Xml.XPath.XPathNavigator var_styleName, System.Xml.XPath.XPathNavigator var_parentStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> var_prId) {
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		WriteCaptionBodyProperties(runtime, current, var_captionShapeName, var_captionId, var_layoutName, var_styleName, var_parentStyle, var_prId);
	}
	/// <summary>
	/// Adds up to two attributes to the already open body-properties element, then hands over to
	/// InsertBodyPropertiesContent. Each value is first built into a temporary result tree
	/// fragment. The attribute is written only when that fragment's text is non-empty, so an
	/// unrecognised or missing source value produces no attribute rather than an empty one.
	/// </summary>
	private static void WriteCaptionBodyProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Xml.XPath.XPathNavigator var_captionShapeName, System.Xml.XPath.XPathNavigator var_captionId, System.Xml.XPath.XPathNavigator var_layoutName, System.Xml.XPath.XPathNavigator var_styleName, System.Xml.XPath.XPathNavigator var_parentStyle, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> var_prId) {
		System.Xml.XPath.XPathNavigator nav_tmp = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp0 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp1 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp2 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp3 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		
		// StartRtfConstruction redirects output into a fresh fragment through the out parameter.
		// Until EndRtfConstruction runs, anything written lands in the fragment, not in the
		// document.
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
		// Maps the attribute with atomized names 197 and 9: top becomes t, middle becomes ctr,
		// bottom becomes b. The comparison is exact, so "Top" or any other value writes nothing
		// and the fragment stays empty.
		if ((nav_tmp = SyncToNavigator(nav_tmp, current)).MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(9)) && string.Equals(nav_tmp.Value, "top")) {
			output.WriteStringUnchecked("t");
		}
		else if ((nav_tmp0 = SyncToNavigator(nav_tmp0, current)).MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(9)) && string.Equals(nav_tmp0.Value, "middle")) {
			output.WriteStringUnchecked("ctr");
		}
		else if ((nav_tmp1 = SyncToNavigator(nav_tmp1, current)).MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(9)) && string.Equals(nav_tmp1.Value, "bottom")) {
			output.WriteStringUnchecked("b");
		}
		// EndRtfConstruction returns the fragment and, through the out parameter, restores output
		// to the real writer. The attribute below must be written after this call, or it would go
		// into the fragment.
		System.Xml.XPath.XPathNavigator var_vAnchor = runtime.EndRtfConstruction(out output); 
		// Example: a source value of "middle" yields fragment text "ctr" and anchor="ctr". An
		// absent source value yields "" and no anchor attribute.
		if (!string.Equals(var_vAnchor.Value, string.Empty)) {
			output.WriteStartAttributeLocalName("anchor");
			output.WriteStringUnchecked(var_vAnchor.Value);
			output.WriteEndAttribute();
		}
		runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl", out output);
		// Second mapping, from the attribute with atomized names 198 and 9: center gives "1" and
		// justify gives "0". Either one produces anchorCtr, while any other value leaves it out.
		if ((nav_tmp2 = SyncToNavigator(nav_tmp2, current)).MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(9)) && string.Equals(nav_tmp2.Value, "center")) {
			output.WriteStringUnchecked("1");
		}
		else if ((nav_tmp3 = SyncToNavigator(nav_tmp3, current)).MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(9)) && string.Equals(nav_tmp3.Value, "justify")) {
			output.WriteStringUnchecked("0");
		}
		// Same restore step as above, so anchorCtr is written to the real element and not to the
		// fragment.
		System.Xml.XPath.XPathNavigator var_vAnchorCtr = runtime.EndRtfConstruction(out output); 
		if (!string.Equals(var_vAnchorCtr.Value, string.Empty)) {
			output.WriteStartAttributeLocalName("anchorCtr");
			output.WriteStringUnchecked(var_vAnchorCtr.Value);
			output.WriteEndAttribute();
		}
		// Both attributes are written before this call because attributes can only be added to an
		// element before any child content is written to it.
		InsertBodyPropertiesContent(runtime, current);
	}
	/// <summary>
	/// Converts the text:p children of current into DrawingML run content. For each paragraph with
	/// child nodes, it walks those children in document order. A text:span becomes a run (a:r), or
	/// a date-time field (a:fld) when it holds a particular child element. A presentation:date-time
	/// becomes the same field, and any other child node with no children of its own, such as a text
	/// node, becomes a plain run. After each paragraph, with or without children,
	/// ApplyParagraphText is called with the paragraph and, if present, its attribute with atomized
	/// names 27 and 17.
	/// </summary>
	private static void WriteParagraphRuns(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
		System.Xml.Xsl.Runtime.ContentIterator iterator_tmp = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.ContentIterator iterator_tmp0 = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.ContentIterator iterator_current = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator iterator_current0 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ContentIterator iterator_tmp1 = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator iterator_tmp2 = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ContentIterator iterator_tmp3 = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.XPath.XPathNavigator nav_tmp4 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp5 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp6 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp7 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp8 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp9 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.XPath.XPathNavigator nav_tmp10 = default(System.Xml.XPath.XPathNavigator);
		System.Xml.Xsl.Runtime.XmlQueryNodeSequence seq_var_paraId = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		
		// Iterates the direct child nodes of current. Names are matched as the literal prefixed
		// string, so a node counts as a paragraph only if it carries the prefix "text" and the
		// local name "p".
		iterator_tmp.Create(current);
		while (iterator_tmp.MoveNext()) {
			if (!string.Equals(iterator_tmp.Current.Prefix.Length == 0 ? iterator_tmp.Current.LocalName : iterator_tmp.Current.Prefix + ":" + iterator_tmp.Current.LocalName, "text:p")) {
				continue;
			}
			// Probes for any child content. An empty paragraph skips the run loop and goes
			// straight to the paragraph-text step below.
			iterator_tmp0.Create(iterator_tmp.Current);
			if (iterator_tmp0.MoveNext()) {
				iterator_current.Create(iterator_tmp.Current);
				while (iterator_current.MoveNext()) {
					// Spans are matched by the same literal prefix comparison. Text nodes have an
					// empty name and fall through to the final else branch.
					if (string.Equals(iterator_current.Current.Prefix.Length == 0 ? iterator_current.Current.LocalName : iterator_current.Current.Prefix + ":" + iterator_current.Current.LocalName, "text:span")) {
						// Looks for a child element of the span with atomized names 209 and 26.
						// When one exists, the span is rendered as a field instead of a run.
						iterator_current0.Create(iterator_current.Current, runtime.GetAtomizedName(209), runtime.GetAtomizedName(26));
						if (!iterator_current0.MoveNext()) {
							// A span with no child content produces no run, so empty spans do not
							// appear in the output.
							iterator_tmp1.Create(iterator_current.Current);
							bool hasContent = iterator_tmp1.MoveNext();
							if (!hasContent) {
								iterator_tmp2.Create(iterator_current.Current, runtime.GetAtomizedName(235), runtime.GetAtomizedName(17));
								hasContent = iterator_tmp2.MoveNext();
							}
							if (hasContent) {
								// Each emitted element declares the same fixed set of prefixes, so
								// the output carries these bindings whatever the enclosing output
								// already declares.
								output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
								output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
								output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
								output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
								output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
								output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
								output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
								output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
								output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
								output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
								output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
								output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
								output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
								output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
								output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
								output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
								output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
								output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
								output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
								output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
								output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
								// Run properties always start with dirty="0" and smtClean="0". The
								// language step below can add more through InsertRunProperties
								// while a:rPr is still open.
								output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
								output.WriteStartAttributeUnchecked("dirty");
								output.WriteStringUnchecked("0");
								output.WriteEndAttributeUnchecked();
								output.WriteStartAttributeUnchecked("smtClean");
								output.WriteStringUnchecked("0");
								output.WriteEndAttributeUnchecked();
								// The span's own attribute (atomized names 27 and 17), or "" when
								// absent, is wrapped as a text-only fragment. Its Value is that
								// string, so the test below is a plain empty-string check.
								System.Xml.XPath.XPathNavigator var_lang = runtime.TextRtfConstruction(!(nav_tmp4 = SyncToNavigator(nav_tmp4, iterator_current.Current)).MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : nav_tmp4.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
								if (!string.Equals(var_lang.Value, string.Empty)) {
									// Called before a:rPr is closed, so whatever it writes lands
									// inside the run properties. The three empty strings are
									// passed as they stand.
									InsertRunProperties(runtime, var_lang, "", "", "");
								}
								output.WriteEndElement();
								output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
								// InsertText turns the span's content into the run text inside
								// a:t. The two WriteEndElement calls that follow close a:t and
								// then a:r, innermost first.
								InsertText(runtime, iterator_current.Current);
								output.WriteEndElement();
								output.WriteEndElement();
							}
						}
						else {
							// In the field branch the id and type are fixed literals. Every field
							// from this method therefore carries the same id and type datetime1,
							// whatever the span contains.
							output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
							output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
							output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
							output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
							output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
							output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
							output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
							output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
							output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
							output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
							output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
							output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
							output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
							output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
							output.WriteStartAttributeUnchecked("id");
							output.WriteStringUnchecked("{11859447-1FF1-4571-A7A1-75F1CAF7F5D9}");
							output.WriteEndAttributeUnchecked();
							output.WriteStartAttributeUnchecked("type");
							output.WriteStringUnchecked("datetime1");
							output.WriteEndAttributeUnchecked();
							output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.WriteStartAttributeUnchecked("dirty");
							output.WriteStringUnchecked("0");
							output.WriteEndAttributeUnchecked();
							output.WriteStartAttributeUnchecked("smtClean");
							output.WriteStringUnchecked("0");
							output.WriteEndAttributeUnchecked();
							// For a field, the language comes from the span's parent (normally the
							// paragraph), not from the span. If the parent lacks that attribute,
							// parentLang stays "" and no extra run properties are written.
							string parentLang = "";
							if ((nav_tmp5 = SyncToNavigator(nav_tmp5, iterator_current.Current)).MoveToParent() && (nav_tmp6 = SyncToNavigator(nav_tmp6, nav_tmp5)).MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
								parentLang = nav_tmp6.Value;
							}
							System.Xml.XPath.XPathNavigator var_lang0 = runtime.TextRtfConstruction(parentLang, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
							if (!string.Equals(var_lang0.Value, string.Empty)) {
								InsertRunProperties(runtime, var_lang0, "", "", "");
							}
							output.WriteEndElement();
							// The field's text element is written empty: start, content marker and
							// end with nothing between them. No text from the span reaches a:fld.
							output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.StartElementContentUnchecked();
							output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.WriteEndElement();
						}
					}
					else if (string.Equals(iterator_current.Current.Prefix.Length == 0 ? iterator_current.Current.LocalName : iterator_current.Current.Prefix + ":" + iterator_current.Current.LocalName, "presentation:date-time")) {
						// A presentation:date-time child is rendered exactly like the field branch
						// above, again taking the language from its parent.
						output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
						output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
						output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
						output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
						output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
						output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
						output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
						output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
						output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
						output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
						output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
						output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
						output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
						output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
						output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
						output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
						output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
						output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
						output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
						output.WriteStartAttributeUnchecked("id");
						output.WriteStringUnchecked("{11859447-1FF1-4571-A7A1-75F1CAF7F5D9}");
						output.WriteEndAttributeUnchecked();
						output.WriteStartAttributeUnchecked("type");
						output.WriteStringUnchecked("datetime1");
						output.WriteEndAttributeUnchecked();
						output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.WriteStartAttributeUnchecked("dirty");
						output.WriteStringUnchecked("0");
						output.WriteEndAttributeUnchecked();
						output.WriteStartAttributeUnchecked("smtClean");
						output.WriteStringUnchecked("0");
						output.WriteEndAttributeUnchecked();
						// Same parent lookup as in the span field branch, using its own scratch
						// navigators.
						string dateParentLang = "";
						if ((nav_tmp7 = SyncToNavigator(nav_tmp7, iterator_current.Current)).MoveToParent() && (nav_tmp8 = SyncToNavigator(nav_tmp8, nav_tmp7)).MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
							dateParentLang = nav_tmp8.Value;
						}
						System.Xml.XPath.XPathNavigator var_lang1 = runtime.TextRtfConstruction(dateParentLang, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
						if (!string.Equals(var_lang1.Value, string.Empty)) {
							InsertRunProperties(runtime, var_lang1, "", "", "");
						}
						output.WriteEndElement();
						output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.StartElementContentUnchecked();
						output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.WriteEndElement();
					}
					else {
						// Catch-all for other children: only nodes without child content are
						// converted. A text node qualifies, but an element with children that is
						// neither a span nor a date-time produces no output here.
						iterator_tmp3.Create(iterator_current.Current);
						if (!iterator_tmp3.MoveNext()) {
							output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
							output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
							output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
							output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
							output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
							output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
							output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
							output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
							output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
							output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
							output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
							output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
							output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
							output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
							output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
							output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
							output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
							output.WriteStartAttributeUnchecked("dirty");
							output.WriteStringUnchecked("0");
							output.WriteEndAttributeUnchecked();
							output.WriteStartAttributeUnchecked("smtClean");
							output.WriteStringUnchecked("0");
							output.WriteEndAttributeUnchecked();
							// Text nodes carry no attributes, so for them the lookup fails, the
							// language is "" and InsertRunProperties is skipped. Only a childless
							// element that has this attribute gets extra run properties.
							System.Xml.XPath.XPathNavigator var_lang2 = runtime.TextRtfConstruction(!(nav_tmp9 = SyncToNavigator(nav_tmp9, iterator_current.Current)).MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : nav_tmp9.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
							if (!string.Equals(var_lang2.Value, string.Empty)) {
								InsertRunProperties(runtime, var_lang2, "", "", "");
							}
							output.WriteEndElement();
							output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
							// The node itself, for example a text node, is passed to InsertText as
							// the run's text source.
							InsertText(runtime, iterator_current.Current);
							output.WriteEndElement();
							output.WriteEndElement();
						}
					}
				}
			}
			// CreateOrReuse clears the previous sequence or creates a new one, so the value from
			// the last paragraph never carries over to this one.
			seq_var_paraId = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seq_var_paraId);
			// The sequence holds at most one clone, the paragraph's attribute with atomized names
			// 27 and 17. It stays empty when the paragraph lacks that attribute.
			if ((nav_tmp10 = SyncToNavigator(nav_tmp10, iterator_tmp.Current)).MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17))) {
				seq_var_paraId.AddClone(nav_tmp10);
			}
			// Runs for every text:p, including those whose children were already converted above.
			ApplyParagraphText(runtime, iterator_tmp.Current, seq_var_paraId);
		}
	}
	/// <summary>
	/// Forwards the paragraph and its attribute sequence unchanged to WriteParagraphText.
	/// </summary>
	private static void ApplyParagraphText(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> var_paraId) {
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		WriteParagraphText(runtime, current, var_paraId);
	}
	/// <summary>
	/// Writes the string value of current as text only when current has no child content. A
	/// paragraph with children gets nothing here, since its runs were already written. For an
	/// element with no children, that value is the empty string.
	/// </summary>
	private static void WriteParagraphText(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> var_paraId) {
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		System.Xml.Xsl.Runtime.ContentIterator iterator_tmp = default(System.Xml.Xsl.Runtime.ContentIterator);
		
		iterator_tmp.Create(current);
		if (!iterator_tmp.MoveNext()) output.WriteStringUnchecked(current.Value); 
	}
	/// <summary>
	/// Forwards to WriteEndParagraphProperties, passing the arguments in that method's parameter
	/// order, which is the reverse of this method's own.
	/// </summary>
	private static void ApplyEndParagraphProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator var_footerDateId, System.Xml.XPath.XPathNavigator var_SMName) {
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		WriteEndParagraphProperties(runtime, var_SMName, var_footerDateId);
	}
	/// <summary>
	/// Writes a single a:endParaRPr with lang="en-US" and the shared namespace declarations.
	/// Neither argument affects the output, so every call produces identical markup.
	/// </summary>
	private static void WriteEndParagraphProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator var_SMName, System.Xml.XPath.XPathNavigator var_footerDateId) {
		System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
		
		output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("fn", "http://www.w3.org/2005/02/xpath-functions");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
		output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
		output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
		output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
		output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
		output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
		output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
		output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
		output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
		output.WriteNamespaceDeclarationUnchecked("msxsl", "urn:schemas-microsoft-com:xslt");
		output.WriteStartAttributeUnchecked("lang");
		output.WriteStringUnchecked("en-US");
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
	}
}
