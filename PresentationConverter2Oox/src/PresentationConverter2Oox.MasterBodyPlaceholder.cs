public static partial class PresentationConverter2Oox
{
	/// <summary>
	/// Writes one body placeholder shape of a slide master, then passes control to WriteLayoutDatePlaceholder. The current
	/// and MasterName arguments are not read here, only passed on, so the shape is the same for
	/// every master.
	/// </summary>
	private static void WriteMasterBodyPlaceholder(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName)
	{
		// Every write below goes through this one output object, which tracks which elements are
		// open. The shape's XML is well formed only if the start and end calls that follow stay
		// balanced and in this order.
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		// The outer p:sp is opened with the checked writer. Everything nested inside uses the
		// Unchecked variants, which skip name and state validation. p:sp is closed by the matching
		// checked WriteEndElement at the end of the method.
		xmlQueryOutput.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// Namespace declarations must come after the element start and before
		// StartElementContentUnchecked. Declaring them here binds the four prefixes on p:sp, so
		// they are in scope for every child, including the a: elements under spLocks, xfrm and
		// txBody.
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		xmlQueryOutput.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		// StartElementContentUnchecked ends the attribute and namespace phase of the current
		// element. Each element in this method follows the same pattern: start, attributes, this
		// call, children, end. Writing an attribute after this call would produce invalid output.
		xmlQueryOutput.StartElementContentUnchecked();
		// PresentationML expects a shape's children in the order nvSpPr, spPr, txBody, so the
		// non-visual properties come first.
		xmlQueryOutput.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// The id 4 and the name are fixed strings. PresentationML requires cNvPr ids to be unique
		// within one slide part, so any change to this id must be checked against the ids the
		// other writers emit into the same master.
		xmlQueryOutput.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("id");
		xmlQueryOutput.WriteStringUnchecked("4");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("name");
		xmlQueryOutput.WriteStringUnchecked("Text Placeholder 3");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		// cNvPr carries only attributes, so its content is opened and the element closed at once,
		// which yields an empty element.
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// Shape locks sit under cNvSpPr. Setting noGrp to 1 asks consuming applications not to let
		// the user group this shape with others.
		xmlQueryOutput.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("noGrp");
		xmlQueryOutput.WriteStringUnchecked("1");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// nvPr holds the placeholder marker that turns an ordinary shape into a master
		// placeholder.
		xmlQueryOutput.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// Layouts and slides match their placeholders to master ones by type and idx, so body with
		// idx 2 is the key other parts must use to inherit from this shape. sz half marks it as a
		// half-size placeholder.
		xmlQueryOutput.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("type");
		xmlQueryOutput.WriteStringUnchecked("body");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("sz");
		xmlQueryOutput.WriteStringUnchecked("half");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("idx");
		xmlQueryOutput.WriteStringUnchecked("2");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// DrawingML measures offsets and extents in EMUs, at 914400 per inch. So x 457200 is 0.5
		// inch, y 1435100 is about 1.57 inches, cx 3008313 is about 3.29 inches and cy 4691063 is
		// about 5.13 inches.
		xmlQueryOutput.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// The schema sequence requires off before ext inside xfrm, so swapping the two blocks
		// below would make the part invalid.
		xmlQueryOutput.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("x");
		xmlQueryOutput.WriteStringUnchecked("457200");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("y");
		xmlQueryOutput.WriteStringUnchecked("1435100");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		// off and ext, like the other attribute-only elements here, are closed immediately after
		// their content is opened, so each comes out as an empty element.
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("cx");
		xmlQueryOutput.WriteStringUnchecked("3008313");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("cy");
		xmlQueryOutput.WriteStringUnchecked("4691063");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// txBody must contain bodyPr, then lstStyle, then at least one paragraph, in that order.
		xmlQueryOutput.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// bodyPr is written empty, so this shape overrides none of the text-body properties such
		// as insets, wrapping or anchoring.
		xmlQueryOutput.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// The list style repeats the same block for all nine outline levels, lvl1pPr through
		// lvl9pPr. buNone turns bullets off and an empty defRPr sets no run defaults, so text at
		// any depth in this placeholder is unbulleted.
		xmlQueryOutput.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// The second level repeats the first exactly. Changing one level's bullet or run defaults
		// needs an edit in that level's block alone, because the levels do not refer to each
		// other.
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Level nine is the deepest outline level DrawingML defines, so the list ends here.
		// Another lvlNpPr element after it would not validate.
		xmlQueryOutput.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// lstStyle has to be closed before the first a:p, because paragraphs follow the list style
		// inside txBody.
		xmlQueryOutput.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// The shape carries one sample paragraph. pPr counts levels from 0 while the lstStyle
		// element names count from 1, so lvl 0 here takes its formatting from lvl1pPr above.
		xmlQueryOutput.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("lvl");
		xmlQueryOutput.WriteStringUnchecked("0");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// A single run holds the sample text. Its rPr, like cNvPr, carries only attributes and
		// closes empty.
		xmlQueryOutput.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// lang en-US tags the run's text for spelling and language tools, and smtClean is written
		// as the fixed value 0.
		xmlQueryOutput.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("lang");
		xmlQueryOutput.WriteStringUnchecked("en-US");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("smtClean");
		xmlQueryOutput.WriteStringUnchecked("0");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.StartElementContentUnchecked();
		xmlQueryOutput.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// Text inside a:t is written with WriteStringUnchecked, which leaves escaping of special
		// characters to the output layer, so the literal below can contain any plain text.
		xmlQueryOutput.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.StartElementContentUnchecked();
		// The prompt is a literal, so it is identical for every master this method writes.
		xmlQueryOutput.WriteStringUnchecked("Click to edit Master text styles");
		xmlQueryOutput.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
		xmlQueryOutput.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
		// This parameterless checked WriteEndElement closes p:sp from the writer's own element
		// stack, pairing with the checked WriteStartElement at the top, so the names need not be
		// repeated.
		xmlQueryOutput.WriteEndElement();
		// The next writer is called only after p:sp is closed, so its output is a sibling in the
		// same parent rather than a child of this shape. runtime, current and MasterName go on
		// unchanged, and all shapes share one output stream.
		WriteLayoutDatePlaceholder(runtime, current, MasterName, 5.0);
	}
}
