/*
 * Generates PresentationML markup through the XSLT runtime's XmlQueryOutput writer: one routine
 * writes a frame's p:txBody, and another writes the fixed p:defaultTextStyle. Every method takes
 * the shared XmlQueryRuntime and writes to its single Output, so elements must be opened and
 * closed in nesting order across method calls, including the helpers invoked in between. For the
 * text body, the context navigator is probed for two attributes named by entries in the runtime's
 * atomized-name table, and each match is passed to a helper as a node sequence. The default text
 * style is hard-coded except for what its two helper calls add.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
	/// <summary>
	/// Forwards to WriteFrameTextBody without writing anything itself. The argument order differs from lb's
	/// parameter order, so this call matches each argument to lb's parameter by position.
	/// </summary>
	private static void WriteSlideFrameTextBody(XmlQueryRuntime runtime, XPathNavigator context, double number, string FrameCount, IList<XPathNavigator> masterPageName, XPathNavigator var_pos, IList<XPathItem> pageNo, XPathNavigator dpName, XPathNavigator pageStyle, XPathNavigator footerId, XPathNavigator dateId, XPathNavigator SMName) {
		XmlQueryOutput output = runtime.Output;
		// Each of the six trailing arguments lands on the parameter with the same name. They are
		// passed as SMName, dateId, footerId, pageStyle, dpName, pageNo, which is the reverse of
		// this method's own order. Reordering them to match this declaration would still compile
		// for the five XPathNavigator ones, because they share a type, but it would send each
		// value to the wrong parameter.
		WriteFrameTextBody(runtime, context, number, FrameCount, masterPageName, var_pos, SMName, dateId, footerId, pageStyle, dpName, pageNo);
	}

	/// <summary>
	/// Writes one p:txBody element. It contains whatever WriteSlideFrameBodyProperties writes, then an empty a:lstStyle, then
	/// whatever WriteSlideFrameParagraphs writes. Of the parameters, only context, number, FrameCount, var_pos and
	/// masterPageName reach the calls below.
	/// </summary>
	private static void WriteFrameTextBody(XmlQueryRuntime runtime, XPathNavigator context, double number, string FrameCount, IList<XPathNavigator> masterPageName, XPathNavigator var_pos, XPathNavigator SMName, XPathNavigator dateId, XPathNavigator footerId, XPathNavigator pageStyle, XPathNavigator dpName, IList<XPathItem> pageNo) {
		XmlQueryOutput output = runtime.Output;
		// Namespace declarations have to follow the start element directly, before any attribute
		// or child. Anything written by WriteSlideFrameBodyProperties or WriteSlideFrameParagraphs inside this element sees these prefixes.
		output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// The a:lstStyle below uses the a prefix declared here. Declaring it once on p:txBody puts
		// it in scope for every descendant.
		output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		// The remaining declarations bind OpenDocument, XPath-function, XLink, package and other
		// prefixes on the p:txBody start tag, so they are in scope for everything written inside
		// it.
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclaration("fn", "http://www.w3.org/2005/02/xpath-functions");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
		output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
		// The empty prefix and rels are both bound to the package relationships namespace, so any
		// unprefixed element written inside p:txBody falls into that namespace. Unprefixed
		// attributes are not affected, because XML default namespaces do not apply to attributes.
		output.WriteNamespaceDeclaration("", "http://schemas.openxmlformats.org/package/2006/relationships");
		output.WriteNamespaceDeclaration("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
		output.WriteNamespaceDeclaration("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
		output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
		output.WriteNamespaceDeclaration("dcterms", "http://purl.org/dc/terms/");
		output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
		output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
		output.WriteNamespaceDeclaration("msxsl", "urn:schemas-microsoft-com:xslt");
		// The first* locals are the arguments for WriteSlideFrameBodyProperties. Runtime and
		// context are passed on unchanged.
		XmlQueryRuntime firstRuntime = runtime;
		XPathNavigator firstContext = context;
		XmlQueryNodeSequence firstAttrs = default(XmlQueryNodeSequence);
		// Passing a default (null) sequence makes CreateOrReuse build a fresh one, so each run of
		// this method starts with an empty list.
		firstAttrs = XmlQueryNodeSequence.CreateOrReuse(firstAttrs);
		XmlQueryNodeSequence firstTail = firstAttrs;
		XPathNavigator firstAttr = default(XPathNavigator);
		// Obtains the navigator that the probe below moves onto the attribute, which is identified
		// by atomized names 27 and 26.
		firstAttr = SyncToNavigator(firstAttr, context);
		// The sequence holds at most one attribute. If the context node lacks it, WriteSlideFrameBodyProperties receives an
		// empty sequence rather than null.
		if (firstAttr.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
			// AddClone stores a clone of the navigator, so the sequence keeps pointing at the
			// attribute even if firstAttr is moved later.
			firstTail.AddClone(firstAttr);
			firstTail = firstAttrs;
		}
		// Runs before a:lstStyle is written, so anything it outputs forms the first children of
		// p:txBody.
		WriteSlideFrameBodyProperties(firstRuntime, firstContext, firstAttrs);
		// The empty a:lstStyle sits between the two helper outputs. Moving this pair of calls
		// changes the child order of p:txBody.
		output.WriteStartElement("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElement();
		// The second* locals repeat the same probe for a different attribute, using a newly
		// created sequence so nothing from the first probe carries over.
		XmlQueryRuntime secondRuntime = runtime;
		XPathNavigator secondContext = context;
		double secondNumber = number;
		XmlQueryNodeSequence secondAttrs = default(XmlQueryNodeSequence);
		secondAttrs = XmlQueryNodeSequence.CreateOrReuse(secondAttrs);
		XmlQueryNodeSequence secondTail = secondAttrs;
		XPathNavigator secondAttr = default(XPathNavigator);
		secondAttr = SyncToNavigator(secondAttr, context);
		// Same lookup as above, with atomized name 119 in place of 27 and the same second name 26.
		// A miss again leaves an empty sequence rather than null.
		if (secondAttr.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26))) {
			// At most one attribute can match the name pair, so secondAttrs holds zero or one
			// cloned node.
			secondTail.AddClone(secondAttr);
			secondTail = secondAttrs;
		}
		// Only WriteSlideFrameParagraphs receives number, FrameCount, var_pos and masterPageName. WriteSlideFrameBodyProperties gets just the first
		// attribute.
		WriteSlideFrameParagraphs(secondRuntime, secondContext, secondNumber, secondAttrs, FrameCount, var_pos, masterPageName);
		// Closes the p:txBody opened above. WriteSlideFrameBodyProperties and WriteSlideFrameParagraphs must leave every element they open closed,
		// or this end tag closes the wrong element.
		output.WriteEndElement();
	}

	/// <summary>
	/// Writes the presentation's fixed p:defaultTextStyle. It holds a default language plus four
	/// outline levels that differ only in left margin. Extra content from WriteCustomShowList and WriteDefaultTextLevels5To8 goes outside
	/// and at the end.
	/// </summary>
	private static void WriteDefaultTextStyle(XmlQueryRuntime runtime) {
		XmlQueryOutput output = runtime.Output;
		// WriteCustomShowList runs before p:defaultTextStyle is opened, so anything it writes lands in front of
		// that element, not inside it.
		WriteCustomShowList(runtime);
		output.WriteStartElement("p", "defaultTextStyle", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// These declarations must come straight after the start element and before
		// StartElementContentUnchecked, because namespace declarations are part of the start tag.
		output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		output.WriteNamespaceDeclaration("", "http://schemas.openxmlformats.org/package/2006/relationships");
		output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
		output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
		// From here on only the Unchecked writer calls are used. Every start element, attribute,
		// content start and end must therefore arrive in valid order: each attribute closed before
		// StartElementContentUnchecked, and each end call naming the element it closes.
		output.StartElementContentUnchecked();
		// a:defPPr carries no paragraph attributes, only a run default that sets the language.
		output.WriteStartElementUnchecked("a", "defPPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// lang is written without a prefix, so it is in no namespace, like the other DrawingML
		// attributes in this method.
		output.WriteStartAttributeUnchecked("lang");
		output.WriteStringUnchecked("en-US");
		output.WriteEndAttributeUnchecked();
		// StartElementContentUnchecked ends the attribute list even for an element with no
		// children. This method calls it before every end call.
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "defPPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Four level elements follow with the same content except marL, which grows by 457200 EMU
		// (half an inch) per level. Level n gets (n - 1) * 457200, so level 1 is 0 and level 4 is
		// 3 * 457200 = 1371600.
		output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("marL");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("algn");
		output.WriteStringUnchecked("l");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("defTabSz");
		// defTabSz is 914400 EMU, one inch, and is identical on every level.
		output.WriteStringUnchecked("914400");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("rtl");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("eaLnBrk");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("latinLnBrk");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("hangingPunct");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("sz");
		// sz is in hundredths of a point, so 1800 gives 18 pt. kern 1200 turns on kerning for text
		// of 12 pt and larger.
		output.WriteStringUnchecked("1800");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("kern");
		output.WriteStringUnchecked("1200");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		// The fill comes before the latin, ea and cs font children, which is the order the
		// DrawingML run-property schema requires.
		output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		// The text color refers to the theme's tx1 scheme color rather than a fixed RGB value, so
		// it changes with the theme.
		output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("val");
		output.WriteStringUnchecked("tx1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		// +mn-lt, +mn-ea and +mn-cs refer to the theme's minor font for Latin, East Asian and
		// complex-script text, so the typefaces follow the theme.
		output.WriteStringUnchecked("+mn-lt");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-ea");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-cs");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Level 2 copies level 1 except that marL = 1 * 457200.
		output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("marL");
		output.WriteStringUnchecked("457200");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("algn");
		output.WriteStringUnchecked("l");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("defTabSz");
		output.WriteStringUnchecked("914400");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("rtl");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("eaLnBrk");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("latinLnBrk");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("hangingPunct");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("sz");
		output.WriteStringUnchecked("1800");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("kern");
		output.WriteStringUnchecked("1200");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("val");
		output.WriteStringUnchecked("tx1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-lt");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-ea");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-cs");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Level 3 has marL = 2 * 457200 = 914400, the same value as defTabSz.
		output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("marL");
		output.WriteStringUnchecked("914400");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("algn");
		output.WriteStringUnchecked("l");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("defTabSz");
		output.WriteStringUnchecked("914400");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("rtl");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("eaLnBrk");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("latinLnBrk");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("hangingPunct");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("sz");
		output.WriteStringUnchecked("1800");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("kern");
		output.WriteStringUnchecked("1200");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("val");
		output.WriteStringUnchecked("tx1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-lt");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-ea");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-cs");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Level 4 has marL = 3 * 457200 = 1371600. Each level writes its own copy of the run
		// default, so a change to size, color or fonts has to be repeated in all four blocks.
		output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("marL");
		output.WriteStringUnchecked("1371600");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("algn");
		output.WriteStringUnchecked("l");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("defTabSz");
		output.WriteStringUnchecked("914400");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("rtl");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("eaLnBrk");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("latinLnBrk");
		output.WriteStringUnchecked("0");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("hangingPunct");
		output.WriteStringUnchecked("1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("sz");
		output.WriteStringUnchecked("1800");
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("kern");
		output.WriteStringUnchecked("1200");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("val");
		output.WriteStringUnchecked("tx1");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-lt");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-ea");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-cs");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// lvl4pPr is closed before the helper call, so anything the helper writes becomes a
		// sibling of the level elements rather than a child of level 4.
		output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Whatever WriteDefaultTextLevels5To8 writes goes inside p:defaultTextStyle after lvl4pPr, since the closing tag
		// follows it. Level elements must keep ascending order ahead of it.
		WriteDefaultTextLevels5To8(runtime);
		// This checked end call closes p:defaultTextStyle. It relies on WriteDefaultTextLevels5To8
		// leaving no element open; otherwise it closes the wrong element.
		output.WriteEndElement();
	}
}
