/*
 * Writes fixed DrawingML list-level defaults for outline levels 5 through 9 into the XSLT query
 * output. No input is read and nothing branches, so every call produces the same markup.
 * WriteDefaultTextLevels5To8 writes lvl5pPr through lvl8pPr and then calls WriteDefaultTextLevel9,
 * which writes lvl9pPr, so the five elements come out as siblings in ascending order. Each level
 * element has the same eleven namespace declarations and the same paragraph attributes, except
 * marL. Each also has an identical defRPr child that sets 18 point text in the theme's text colour
 * with the theme's minor fonts. The only shared state is the runtime's output writer, and both
 * methods move its current position forward.
 */
using System.CodeDom.Compiler;
using System.Security.Policy;
using System.Security.Permissions;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes the default paragraph and run properties for outline levels 5 to 8, then hands off to
    /// WriteDefaultTextLevel9 for level 9. The writer must already be inside the content of the list-style parent,
    /// because these elements are written as consecutive siblings of it.
    /// </summary>
    private static void WriteDefaultTextLevels5To8(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        // The writer is read once from the runtime and used for every call below. Each write lands
        // wherever the caller left the writer, and nothing here opens or closes the enclosing
        // parent.
        XmlQueryOutput output = runtime.Output;
        // The plain WriteStartElement is used for each level element, and its descendants use the
        // Unchecked variants, which depend on the call sequence being correct exactly as written.
        // Each plain start is paired with the plain WriteEndElement that follows the close of
        // defRPr.
        output.WriteStartElement("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // All eleven declarations, and every attribute below, must be written before
        // StartElementContentUnchecked, because they belong to the start tag. The same list is
        // repeated on all five level elements, so a change to one list should be copied to the
        // others to keep the output consistent.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // The empty prefix makes the package relationships namespace the default namespace. It
        // does not affect these elements, which all use the a prefix. It also does not affect the
        // unprefixed attributes, because an unprefixed XML attribute is in no namespace at all.
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // marL is a length in EMU, where 914400 EMU is one inch. Across the five levels it grows
        // by 457200 EMU (half an inch) per level, following marL = 457200 × (level − 1). For level
        // 5 this gives 4 × 457200 = 1828800 EMU, which is two inches.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1828800");
        output.WriteEndAttributeUnchecked();
        // algn l left-aligns the paragraphs, and rtl 0 below keeps their direction left to right.
        // Both values are the same on all five levels, so only the margin tells the levels apart.
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        // defTabSz 914400 places default tab stops one inch apart. It matches one full step of two
        // levels of margin.
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // eaLnBrk 1 allows East Asian words to be split when a line wraps. latinLnBrk 0 keeps
        // Latin words whole.
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // hangingPunct 1 lets punctuation hang past the text edge. It is the last attribute on the
        // level element, and all of them must come before the content call that follows.
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // This call closes the attribute list of lvl5pPr. Any attribute or namespace write placed
        // after it would be out of order, so only child elements follow.
        output.StartElementContentUnchecked();
        // defRPr is the only child of each level element and holds its default run properties. The
        // Unchecked form is enough here because the writer is known to be in element content at
        // this point.
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // sz is measured in hundredths of a point, so 1800 means 18 pt.
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1800");
        output.WriteEndAttributeUnchecked();
        // kern 1200 turns on kerning for text of 12 pt and larger. That range includes the 18 pt
        // default set just above.
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        // The attributes of defRPr are complete at this point. Its children follow in the order
        // solidFill, latin, ea, cs, which keeps the schema's sequence of the fill first and then
        // the three font elements.
        output.StartElementContentUnchecked();
        // solidFill wraps a single schemeClr. The colour is therefore taken from the theme instead
        // of being written as a literal value.
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // tx1 refers to the theme's first text colour, so the default text colour follows whatever
        // theme the presentation uses.
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // schemeClr is given no content, so opening its content and closing it at once produces an
        // empty element. The two closes must run inner first, schemeClr and then solidFill, or the
        // writer's nesting breaks.
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The typeface +mn-lt points to the theme's minor font for Latin text instead of naming a
        // font. The ea and cs elements below do the same for East Asian and complex-script text,
        // using +mn-ea and +mn-cs.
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
        // Closing defRPr with its own prefix, name and namespace returns the writer to the content
        // of lvl5pPr.
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// This plain WriteEndElement closes lvl5pPr. The writer is then back in the parent's
		// content, which lets lvl6pPr follow as a sibling and not as a child.
		output.WriteEndElement();
        // lvl6pPr repeats the level 5 block exactly, apart from marL.
        output.WriteStartElement("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Level 6 margin: 5 × 457200 = 2286000 EMU, two and a half inches.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2286000");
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
		output.WriteEndElement();
        // lvl7pPr has the same structure again. Only the margin step changes.
        output.WriteStartElement("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Level 7 margin: 6 × 457200 = 2743200 EMU, three inches.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("2743200");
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
		output.WriteEndElement();
        // lvl8pPr is the last level this method writes itself.
        output.WriteStartElement("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Level 8 margin: 7 × 457200 = 3200400 EMU, three and a half inches.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3200400");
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
		// Every level block must stay balanced, with one plain start and one plain end.
		// WriteDefaultTextLevel9 begins its element wherever this close leaves the writer.
		output.WriteEndElement();

		// Level 9 is written by WriteDefaultTextLevel9 only after lvl8pPr is closed, so it lands as the last sibling.
		// Calling it earlier would break the ascending lvl5 to lvl9 order the schema expects.
		WriteDefaultTextLevel9(runtime);
    }
    /// <summary>
    /// Writes lvl9pPr, the deepest of the five levels, with the same namespace list, paragraph
    /// attributes and defRPr subtree as levels 5 to 8. It is called from WriteDefaultTextLevels5To8
    /// after lvl8pPr is closed, so on entry the writer sits in the list-style parent's content. It
    /// leaves the writer in that same state when it returns, so the caller can close the parent or
    /// keep writing siblings.
    /// </summary>
    private static void WriteDefaultTextLevel9(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        // This fetches the same writer the caller used, so writing continues directly after the
        // closed lvl8pPr.
        XmlQueryOutput output = runtime.Output;
        // The plain start here is paired with the plain WriteEndElement at the end of this method.
        // Together they keep the nesting depth unchanged across the call.
        output.WriteStartElement("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // As on the other levels, this default namespace declaration leaves the a-prefixed
        // elements and the unprefixed attributes unaffected.
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // Level 9 margin: 8 × 457200 = 3657600 EMU, four inches. This is the widest left margin of
        // the five levels.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3657600");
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
        // Attributes and namespace declarations of lvl9pPr end here, and only the defRPr child
        // follows.
        output.StartElementContentUnchecked();
        // This defRPr matches the other levels: 18 pt text, kerning from 12 pt, colour tx1 and the
        // three minor theme fonts. Editing one level's run defaults without the others would make
        // level 9 differ.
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
        // Closing defRPr returns the writer to the content of lvl9pPr.
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		// This closes lvl9pPr, the last of the five sibling levels. The writer is left in the
		// parent's content for the caller.
		output.WriteEndElement();
    }
}
