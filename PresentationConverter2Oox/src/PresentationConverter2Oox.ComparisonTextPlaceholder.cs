/*
 * Writes one PresentationML body text placeholder through the runtime's XML output writer, with
 * every id, name, placeholder index, position, size, list style and sample string given as a
 * literal, so the current node never changes the markup produced here. The method builds the p:sp
 * element depth-first: it opens each child, writes its attributes, marks the start of content and
 * closes it, in strict nesting order. It then closes p:sp itself and passes the same runtime,
 * context node and MasterName list to WriteComparisonRightContentPlaceholder. The only state the
 * two methods share is runtime.Output and its current write position.
 */
#pragma warning disable 1591

    
    public static partial class PresentationConverter2Oox
    {
		/// <summary>
		/// Writes one p:sp element for a quarter-sized body text placeholder with a fixed id,
		/// position, size, nine unbulleted list levels and a single sample paragraph, and then
		/// passes control to WriteComparisonRightContentPlaceholder. runtime.Output must be positioned where a PresentationML shape
		/// element is allowed, since no parent element is written here.
		/// </summary>
		private static void WriteComparisonRightTextPlaceholder(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MasterName)
		{
			// Every write below goes through this one writer, so the shape begins wherever the
			// caller left the output and the method ends just after the closed shape.
			System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
			// The root is opened with the general WriteStartElement and closed by the plain
			// WriteEndElement at the end. Every inner element instead uses the Unchecked pair,
			// which names the prefix, local name and namespace URI on both open and close, so the
			// two calls must always name the same element.
			output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
			// Declaring the a and r prefixes on p:sp puts them in scope for all descendants, so
			// the a: elements written below can use the prefix without declaring it again.
			output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			// Ends the attribute and namespace phase of p:sp, so no attribute or declaration can
			// be added to it after this point. That is why all four declarations come first.
			output.StartElementContentUnchecked();
			// Non-visual properties come before shape properties and the text body, matching the
			// child order the PresentationML schema requires inside p:sp. Reordering these blocks
			// gives a shape that consumers may reject.
			output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			// The id is a literal, so any other shape written into the same slide's shape tree
			// must avoid id 5, because DrawingML requires cNvPr ids to be unique there.
			output.WriteStartAttributeUnchecked("id");
			output.WriteStringUnchecked("5");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("name");
			output.WriteStringUnchecked("Text Placeholder 4");
			output.WriteEndAttributeUnchecked();
			// Even childless elements call StartElementContentUnchecked before their end tag.
			// Attributes are always written before this call, and the end written right after it
			// gives an empty element.
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// noGrp="1" tells an editing application not to allow this shape to be grouped with
			// other shapes.
			output.WriteStartAttributeUnchecked("noGrp");
			output.WriteStringUnchecked("1");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.StartElementContentUnchecked();
			// type, sz and idx together identify the master or layout placeholder this one
			// inherits from. PresentationML matches placeholders by type and idx, so changing idx
			// breaks that link unless the counterpart placeholder uses the same value.
			output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteStartAttributeUnchecked("type");
			output.WriteStringUnchecked("body");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("sz");
			output.WriteStringUnchecked("quarter");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("idx");
			output.WriteStringUnchecked("3");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.StartElementContentUnchecked();
			// The offset and extent values are in EMUs, at 914400 per inch. For example, the right
			// edge is 4645025 + 4041775 = 8686800 EMU, which is 9.5 inches from the left, and the
			// bottom edge is 1535113 + 639762 = 2174875 EMU.
			output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("x");
			output.WriteStringUnchecked("4645025");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("y");
			output.WriteStringUnchecked("1535113");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("cx");
			output.WriteStringUnchecked("4041775");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("cy");
			output.WriteStringUnchecked("639762");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
			output.StartElementContentUnchecked();
			// An empty bodyPr sets no text box properties of its own, so insets, wrapping and
			// anchoring come from whatever the placeholder inherits.
			output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// The list style writes the same two-child block for lvl1pPr through lvl9pPr, the nine
			// outline levels DrawingML defines. Each level gets buNone and then an empty defRPr,
			// so no level shows a bullet and none overrides run formatting.
			output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			// buNone has to come before defRPr inside a level's paragraph properties, following
			// the schema's child order.
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl1pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// Levels 2 to 9 repeat level 1 exactly, so giving bullets back to one level means
			// editing that level's block alone; the other levels stay unbulleted.
			output.WriteStartElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// lstStyle must be closed before the first a:p, because inside a txBody the bodyPr and
			// lstStyle elements come before all paragraphs.
			output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			// lvl="0" puts the sample paragraph at the first outline level, so it takes its
			// paragraph properties from lvl1pPr above.
			output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("lvl");
			output.WriteStringUnchecked("0");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// lang marks the run's text as en-US, which language-aware features such as spell
			// checking use.
			output.WriteStartAttributeUnchecked("lang");
			output.WriteStringUnchecked("en-US");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("smtClean");
			output.WriteStringUnchecked("0");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.StartElementContentUnchecked();
			// The run holds one literal string, so the shape always shows the same sample text
			// whatever the current node is.
			output.WriteStringUnchecked("Click to edit Master text styles");
			output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
			// In p:sp an optional p:style element would sit between spPr and txBody. Adding one
			// therefore means inserting it before the txBody block, not after this close.
			output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
			// The plain WriteEndElement takes no names and closes p:sp, the element opened by
			// WriteStartElement. It relies on every inner Unchecked element having been closed
			// before this call.
			output.WriteEndElement();
			// Called only after p:sp is closed, so whatever WriteComparisonRightContentPlaceholder writes lands as a sibling of this
			// shape, not inside it. The context node and MasterName are not read here; they are
			// handed on unchanged.
			WriteComparisonRightContentPlaceholder(runtime, current, MasterName);
		}
	}
