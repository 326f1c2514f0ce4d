using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

public static partial class SpreadsheetConverter2Oox {
	/// <summary>
	/// Writes an xdr:blipFill for the picture in contextNode: the blip with its relationship id, an
	/// optional srcRect taken from the frame's graphic style clip, and a stretch/fillRect. The
	/// imageExt and chart arguments are not read; the image value comes from contextNode.
	/// WritePictureShapeProperties runs after blipFill is closed, so its output follows blipFill as
	/// a sibling.
	/// </summary>
	private static void WritePictureBlipFill(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator imageExt, XPathNavigator chart) {
		string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl";
		ElementContentIterator hrefIterator = default(ElementContentIterator);
		ElementContentIterator mediaIterator = default(ElementContentIterator);
		ElementContentIterator extIterator = default(ElementContentIterator);
		ElementContentIterator documentIterator = default(ElementContentIterator);
		ElementContentIterator stylesIterator = default(ElementContentIterator);
		ElementContentIterator styleIterator = default(ElementContentIterator);
		ElementContentIterator clipCheckIterator = default(ElementContentIterator);
		ElementContentIterator clipIterator = default(ElementContentIterator);
		XPathNavigator hrefNav = null;
		XPathNavigator mediaNav = null;
		XPathNavigator extNav = null;
		XPathNavigator styleNav = null;
		XPathNavigator frameNav = null;
		XPathNavigator clipCheckNav = null;
		XPathNavigator clipNav = null;
		XmlQueryOutput vf = runtime.Output;
		vf.WriteStartElement("xdr", "blipFill", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
		vf.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		vf.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		vf.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
		vf.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
		vf.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		vf.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		vf.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		vf.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
		vf.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		vf.WriteStartElement("a", "blip", "http://schemas.openxmlformats.org/drawingml/2006/main");
		String href = "";
		// Only the first matching child that carries the attribute counts; later children are
		// ignored because of the break.
		hrefIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
		while(hrefIterator.MoveNext()){
			hrefNav=SyncToNavigator(hrefNav,hrefIterator.Current);
			if(hrefNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
				href=hrefNav.Value;
				break;
			}
		}
		// A value starting with "Pictures/" is treated as a part inside the package, and the blip
		// gets r:embed instead of r:link.
		bool embedded = XsltFunctions.StartsWith(href,"Pictures/");
		if(!embedded){
			String mediaHref = "";
			// This reads the same child and attribute as the first loop, so mediaHref equals href.
			// The second test therefore passes only when the value starts with "media/".
			mediaIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
			while(mediaIterator.MoveNext()){
				mediaNav=SyncToNavigator(mediaNav,mediaIterator.Current);
				if(mediaNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
					mediaHref=mediaNav.Value;
					break;
				}
			}
			embedded = XsltFunctions.StartsWith(mediaHref,"media/");
		}
		if(embedded){
			vf.WriteStartAttribute("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			// The id comes from the context node, so the relationship written for this picture
			// must be keyed on the same node to match. Both branches use the same id and differ
			// only in the attribute name.
			vf.WriteStringUnchecked(runtime.GenerateId(contextNode));
			vf.WriteEndAttribute();
		}
		else{
			vf.WriteStartAttribute("r", "link", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			vf.WriteStringUnchecked(runtime.GenerateId(contextNode));
			vf.WriteEndAttribute();
		}
		// The blip is closed before any srcRect is written. DrawingML requires blip, then srcRect,
		// then the fill mode inside blipFill.
		vf.WriteEndElement();
		String extHref = "";
		extIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
		while(extIterator.MoveNext()){
			extNav=SyncToNavigator(extNav,extIterator.Current);
			if(extNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
				extHref=extNav.Value;
				break;
			}
		}
		// This holds the same attribute value as href, in full, and not just a file extension. It
		// becomes the second field of the srcRect text.
		XPathNavigator iImageExt=runtime.TextRtfConstruction(extHref,baseUri);
		XPathNavigator contentDocument=runtime.ExternalContext.GetDataSource("content.xml",baseUri);
		// If content.xml is unavailable, no srcRect is written, but stretch is still emitted.
		if(contentDocument!=null){
			documentIterator.Create(contentDocument, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while(documentIterator.MoveNext()){
				stylesIterator.Create(documentIterator.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
				while(stylesIterator.MoveNext()){
					styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
					while(styleIterator.MoveNext()){
						styleNav=SyncToNavigator(styleNav,styleIterator.Current);
						if(!styleNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
							continue;
						String styleName=styleNav.Value;
						frameNav=SyncToNavigator(frameNav,contextNode);
						// The frame attribute is read again for every candidate style. When it is
						// missing, the key is "", which matches only a style whose name is also
						// empty.
						XPathNavigator iKey=runtime.TextRtfConstruction(frameNav.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(52))?frameNav.Value:"",baseUri);
						if(!String.Equals(styleName,iKey.Value))
							continue;
						// A matching style without the clip attribute is skipped. Every matching
						// style that has one can add its own srcRect, so duplicate style names
						// give several srcRect elements.
						bool hasClip=false;
						clipCheckIterator.Create(styleIterator.Current, runtime.GetAtomizedName(180), runtime.GetAtomizedName(15));
						while(clipCheckIterator.MoveNext()){
							clipCheckNav=SyncToNavigator(clipCheckNav,clipCheckIterator.Current);
							if(clipCheckNav.MoveToAttribute(runtime.GetAtomizedName(359), runtime.GetAtomizedName(93))){
								hasClip=true;
								break;
							}
						}
						if(!hasClip)
							continue;
						String clipValue="";
						clipIterator.Create(styleIterator.Current, runtime.GetAtomizedName(180), runtime.GetAtomizedName(15));
						while(clipIterator.MoveNext()){
							clipNav=SyncToNavigator(clipNav,clipIterator.Current);
							if(clipNav.MoveToAttribute(runtime.GetAtomizedName(359), runtime.GetAtomizedName(93))){
								clipValue=clipNav.Value;
								break;
							}
						}
						XPathNavigator iClip=runtime.TextRtfConstruction(clipValue,baseUri);
						// The clip is split on single spaces after "rect(". The fourth part ends
						// at ")" instead of a space. For example, "rect(0.1in 0.2in 0.3in 0.4in)"
						// gives top "0.1in", right "0.2in", bottom "0.3in" and left "0.4in". If
						// "rect(" or a separating space is missing, SubstringAfter yields "", so
						// that part and every part after it are empty.
						XPathNavigator iTop=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "),baseUri);
						XPathNavigator iRight=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "),baseUri);
						XPathNavigator iBottom=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "), " "),baseUri);
						XPathNavigator iLeft=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "), " "),")"),baseUri);
						// The unit is decided from the top value alone. A side in another unit
						// gives an empty field after SubstringBefore, because the unit text is not
						// found in it. A top value with neither "in" nor "cm" writes no srcRect.
						if(XsltFunctions.Contains(iTop.Value, "in"))
						{
							// Zero is recognised only as the exact text "0in" on all four sides.
							// "0.0in" or a single non-zero side still produces a srcRect.
							if(String.Equals(iTop.Value, "0in") && String.Equals(iRight.Value, "0in") && String.Equals(iBottom.Value, "0in") && String.Equals(iLeft.Value, "0in"))
							{
								// do nothing
							}
							else
							{
								vf.WriteStartElement("a", "srcRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
								vf.StartElementContentUnchecked();
								// The srcRect content is colon-separated text, not attributes. For
								// the example above with href "Pictures/a.png", it reads
								// "image-properties:Pictures/a.png:0.1:0.2:0.3:0.4:in". The unit
								// is stripped from each number and appended once at the end.
								vf.WriteStringUnchecked(String.Concat(new String[] {"image-properties:", iImageExt.Value, ":", XsltFunctions.SubstringBefore(iTop.Value, "in"), ":", XsltFunctions.SubstringBefore(iRight.Value, "in"), ":",
													XsltFunctions.SubstringBefore(iBottom.Value, "in"), ":", XsltFunctions.SubstringBefore(iLeft.Value, "in"), ":", "in"}));
								vf.WriteEndElement();
							}
						}
						else
						{
							if(XsltFunctions.Contains(iTop.Value, "cm"))
							{
								// As with inches, only the exact text "0cm" on every side counts
								// as no crop.
								if(String.Equals(iTop.Value, "0cm") && String.Equals(iRight.Value, "0cm") && String.Equals(iBottom.Value, "0cm") && String.Equals(iLeft.Value, "0cm"))
								{
									// do nothing
								}
								else{
								vf.WriteStartElement("a", "srcRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
								vf.StartElementContentUnchecked();
								// This follows the same layout as the inch case, with "cm" as the
								// last field. For example, "rect(1cm 2cm 3cm 4cm)" gives
								// "image-properties:<href>:1:2:3:4:cm".
								vf.WriteStringUnchecked(String.Concat(new String[] {"image-properties:", iImageExt.Value, ":", XsltFunctions.SubstringBefore(iTop.Value, "cm"), ":", XsltFunctions.SubstringBefore(iRight.Value, "cm"), ":",
													XsltFunctions.SubstringBefore(iBottom.Value, "cm"), ":", XsltFunctions.SubstringBefore(iLeft.Value, "cm"), ":", "cm"}));
								vf.WriteEndElement();
								}
							}
						}
					}
				}
			}
		}
		// The stretch and fillRect elements are always written, whether or not a srcRect was
		// written.
		vf.WriteStartElement("a", "stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.StartElementContentUnchecked();
		vf.WriteStartElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.StartElementContentUnchecked();
		vf.WriteEndElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.WriteEndElement();
		// This closes xdr:blipFill, which was opened at the start of the method.
		vf.WriteEndElement();
		WritePictureShapeProperties(runtime, contextNode);
	}
	/// <summary>
	/// The body matches WritePictureBlipFill line for line. A change made to one is not carried
	/// into the other, so keep both in step.
	/// </summary>
	private static void xa(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator imageExt, XPathNavigator chart) {
		string baseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl";
		ElementContentIterator hrefIterator = default(ElementContentIterator);
		ElementContentIterator mediaIterator = default(ElementContentIterator);
		ElementContentIterator extIterator = default(ElementContentIterator);
		ElementContentIterator documentIterator = default(ElementContentIterator);
		ElementContentIterator stylesIterator = default(ElementContentIterator);
		ElementContentIterator styleIterator = default(ElementContentIterator);
		ElementContentIterator clipCheckIterator = default(ElementContentIterator);
		ElementContentIterator clipIterator = default(ElementContentIterator);
		XPathNavigator hrefNav = null;
		XPathNavigator mediaNav = null;
		XPathNavigator extNav = null;
		XPathNavigator styleNav = null;
		XPathNavigator frameNav = null;
		XPathNavigator clipCheckNav = null;
		XPathNavigator clipNav = null;
		XmlQueryOutput vf = runtime.Output;
		vf.WriteStartElement("xdr", "blipFill", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
		vf.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		vf.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		vf.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
		vf.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
		vf.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		vf.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		vf.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		vf.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
		vf.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		vf.WriteStartElement("a", "blip", "http://schemas.openxmlformats.org/drawingml/2006/main");
		String href = "";
		hrefIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
		while(hrefIterator.MoveNext()){
			hrefNav=SyncToNavigator(hrefNav,hrefIterator.Current);
			if(hrefNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
				href=hrefNav.Value;
				break;
			}
		}
		// As in WritePictureBlipFill, a "Pictures/" prefix selects r:embed.
		bool embedded = XsltFunctions.StartsWith(href,"Pictures/");
		if(!embedded){
			String mediaHref = "";
			// This reads the same child and attribute as before, so only a value starting with
			// "media/" passes here.
			mediaIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
			while(mediaIterator.MoveNext()){
				mediaNav=SyncToNavigator(mediaNav,mediaIterator.Current);
				if(mediaNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
					mediaHref=mediaNav.Value;
					break;
				}
			}
			embedded = XsltFunctions.StartsWith(mediaHref,"media/");
		}
		if(embedded){
			vf.WriteStartAttribute("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			vf.WriteStringUnchecked(runtime.GenerateId(contextNode));
			vf.WriteEndAttribute();
		}
		else{
			vf.WriteStartAttribute("r", "link", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			vf.WriteStringUnchecked(runtime.GenerateId(contextNode));
			vf.WriteEndAttribute();
		}
		vf.WriteEndElement();
		String extHref = "";
		extIterator.Create(contextNode, runtime.GetAtomizedName(179), runtime.GetAtomizedName(52));
		while(extIterator.MoveNext()){
			extNav=SyncToNavigator(extNav,extIterator.Current);
			if(extNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))){
				extHref=extNav.Value;
				break;
			}
		}
		// This is the same value as href. It is used as the second field of the srcRect text.
		XPathNavigator iImageExt=runtime.TextRtfConstruction(extHref,baseUri);
		XPathNavigator contentDocument=runtime.ExternalContext.GetDataSource("content.xml",baseUri);
		if(contentDocument!=null){
			documentIterator.Create(contentDocument, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
			while(documentIterator.MoveNext()){
				stylesIterator.Create(documentIterator.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
				while(stylesIterator.MoveNext()){
					styleIterator.Create(stylesIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
					while(styleIterator.MoveNext()){
						styleNav=SyncToNavigator(styleNav,styleIterator.Current);
						if(!styleNav.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
							continue;
						String styleName=styleNav.Value;
						frameNav=SyncToNavigator(frameNav,contextNode);
						// When the frame attribute is missing, the key is "", which matches only a
						// style with an empty name.
						XPathNavigator iKey=runtime.TextRtfConstruction(frameNav.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(52))?frameNav.Value:"",baseUri);
						if(!String.Equals(styleName,iKey.Value))
							continue;
						bool hasClip=false;
						clipCheckIterator.Create(styleIterator.Current, runtime.GetAtomizedName(180), runtime.GetAtomizedName(15));
						while(clipCheckIterator.MoveNext()){
							clipCheckNav=SyncToNavigator(clipCheckNav,clipCheckIterator.Current);
							if(clipCheckNav.MoveToAttribute(runtime.GetAtomizedName(359), runtime.GetAtomizedName(93))){
								hasClip=true;
								break;
							}
						}
						if(!hasClip)
							continue;
						String clipValue="";
						clipIterator.Create(styleIterator.Current, runtime.GetAtomizedName(180), runtime.GetAtomizedName(15));
						while(clipIterator.MoveNext()){
							clipNav=SyncToNavigator(clipNav,clipIterator.Current);
							if(clipNav.MoveToAttribute(runtime.GetAtomizedName(359), runtime.GetAtomizedName(93))){
								clipValue=clipNav.Value;
								break;
							}
						}
						XPathNavigator iClip=runtime.TextRtfConstruction(clipValue,baseUri);
						// The clip is split on spaces after "rect(", and the last part ends at
						// ")". A missing delimiter leaves the affected parts empty.
						XPathNavigator iTop=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "),baseUri);
						XPathNavigator iRight=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "),baseUri);
						XPathNavigator iBottom=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "), " "),baseUri);
						XPathNavigator iLeft=runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(iClip.Value,"rect("), " "), " "), " "),")"),baseUri);
						// The unit is taken from the top value only. Values in neither "in" nor
						// "cm" produce no srcRect.
						if(XsltFunctions.Contains(iTop.Value, "in"))
						{
							if(String.Equals(iTop.Value, "0in") && String.Equals(iRight.Value, "0in") && String.Equals(iBottom.Value, "0in") && String.Equals(iLeft.Value, "0in"))
							{
								// do nothing
							}
							else
							{
								vf.WriteStartElement("a", "srcRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
								vf.StartElementContentUnchecked();
								// The text layout is
								// "image-properties:<href>:top:right:bottom:left:in", with the
								// unit removed from each number.
								vf.WriteStringUnchecked(String.Concat(new String[] {"image-properties:", iImageExt.Value, ":", XsltFunctions.SubstringBefore(iTop.Value, "in"), ":", XsltFunctions.SubstringBefore(iRight.Value, "in"), ":",
													XsltFunctions.SubstringBefore(iBottom.Value, "in"), ":", XsltFunctions.SubstringBefore(iLeft.Value, "in"), ":", "in"}));
								vf.WriteEndElement();
							}
						}
						else
						{
							if(XsltFunctions.Contains(iTop.Value, "cm"))
							{
								if(String.Equals(iTop.Value, "0cm") && String.Equals(iRight.Value, "0cm") && String.Equals(iBottom.Value, "0cm") && String.Equals(iLeft.Value, "0cm"))
								{
									// do nothing
								}
								else{
								vf.WriteStartElement("a", "srcRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
								vf.StartElementContentUnchecked();
								vf.WriteStringUnchecked(String.Concat(new String[] {"image-properties:", iImageExt.Value, ":", XsltFunctions.SubstringBefore(iTop.Value, "cm"), ":", XsltFunctions.SubstringBefore(iRight.Value, "cm"), ":",
													XsltFunctions.SubstringBefore(iBottom.Value, "cm"), ":", XsltFunctions.SubstringBefore(iLeft.Value, "cm"), ":", "cm"}));
								vf.WriteEndElement();
								}
							}
						}
					}
				}
			}
		}
		vf.WriteStartElement("a", "stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.StartElementContentUnchecked();
		vf.WriteStartElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.StartElementContentUnchecked();
		vf.WriteEndElementUnchecked("a", "fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
		vf.WriteEndElement();
		vf.WriteEndElement();
		// Shape properties follow the closed blipFill as its sibling.
		WritePictureShapeProperties(runtime, contextNode);
	}
}
