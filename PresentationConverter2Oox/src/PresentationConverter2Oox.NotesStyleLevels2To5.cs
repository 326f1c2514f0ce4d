/*
 * Writes the default paragraph and text-run settings for list levels two through five as four
 * DrawingML elements, lvl2pPr to lvl5pPr, into the runtime's query output. All four blocks are
 * alike except for the left margin, which grows by 457200 EMU (half an inch) per level. Each block
 * opens an element, writes its attributes, switches to content, then nests defRPr with a fill and
 * three theme font references before closing. The method ends by handing the same runtime to
 * WriteNotesLevel6To9Defaults, so levels six to nine follow right after level five in the same
 * parent.
 */
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Takes the runtime only to reach its Output writer and to pass it on. The caller must already
    /// have an open parent element that can hold these level elements, because each one is written
    /// as a child of whatever element is current.
    /// </summary>
    private static void WriteNotesLevel2To5Defaults(XmlQueryRuntime runtime) {
        // Every write below goes through this one writer, so the order of the calls is the order
        // of the XML produced.
        XmlQueryOutput output = runtime.Output;
        // The outer element of each level uses the checked WriteStartElement, while the nested
        // elements use Unchecked calls; the checked call is the boundary where the writer can fix
        // up the "a" prefix against the parent's scope.
        output.WriteStartElement("a", "lvl2pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The r, office and pzip prefixes are declared again on each of the four level elements.
        // That way the fragment stays well formed even if it is cut out and placed under a parent
        // that lacks them.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The left margin is given in EMU, at 914400 per inch. For level two, 457200 is half an
        // inch; each later level adds that step, giving 914400, 1371600 and 1828800.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("457200");
        output.WriteEndAttributeUnchecked();
        // algn "l" left-aligns the paragraph. The same value is written for all four levels.
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        // The default tab stop is 914400 EMU, one inch. It stays the same at every level, while
        // marL changes.
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        // rtl "0" keeps the paragraph left to right.
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // eaLnBrk "1" lets East Asian text break between characters, and latinLnBrk "0" keeps
        // Latin words whole when lines wrap.
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // hangingPunct "1" lets punctuation hang past the text edge instead of being pushed to the
        // next line.
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // All attributes and namespace declarations must be written before this call, since it
        // closes the start tag. Writing an attribute after it would fail or land on the wrong
        // node.
        output.StartElementContentUnchecked();
        // defRPr holds the default run formatting that text at this level inherits unless it sets
        // its own.
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // sz is in hundredths of a point, so 1200 means 12 pt text.
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        // kern 1200 turns on kerning for text of 12 pt and larger, which matches the default size
        // just set.
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        // The children of defRPr come in the order fill, then latin, ea and cs. The DrawingML
        // schema fixes this sequence, so reordering these blocks would give invalid markup.
        output.StartElementContentUnchecked();
        // solidFill wraps a single colour choice; here it holds no literal RGB, only a theme
        // reference.
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // schemeClr "tx1" takes the text colour from the theme's first text colour, so the notes
        // text follows the theme rather than a fixed value.
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        // The content is started and the element is then closed at once, which yields an empty
        // schemeClr element that carries only its val attribute.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // "+mn-lt" points to the theme's minor Latin font rather than naming a typeface, so a
        // theme change also changes the font.
        output.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-lt");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // "+mn-ea" picks the theme's minor East Asian font for the ea script slot.
        output.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-ea");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // "+mn-cs" picks the theme's minor complex-script font, completing the three script slots.
        output.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("typeface");
        output.WriteStringUnchecked("+mn-cs");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Each Unchecked end must match its start in prefix, local name and namespace; the writer
        // does not check this, so a wrong pair here would give mismatched tags.
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The argument-less WriteEndElement closes lvl2pPr, matching the checked start used to
        // open it.
        output.WriteEndElement();
        // Level three repeats the level-two block exactly, except that marL is 914400 (one inch).
        output.WriteStartElement("a", "lvl3pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // 914400 is 2 × 457200, the second step of the half-inch ladder.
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
        output.WriteStringUnchecked("1200");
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
        // Level four is again the same block, with marL at 1371600, which is 3 × 457200 or one and
        // a half inches.
        output.WriteStartElement("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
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
        output.WriteStringUnchecked("1200");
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
        // Level five is the last level written here; its marL of 1828800 is 4 × 457200, or two
        // inches.
        output.WriteStartElement("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1828800");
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
        // The run defaults for level five are the same as for levels two to four: 12 pt, kerned
        // from 12 pt, theme text colour and the three minor theme fonts.
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1200");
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
        // lvl5pPr must be fully closed here, before control passes on; otherwise level six would
        // be nested inside level five instead of following it as a sibling.
        output.WriteEndElement();
        // Passing the same runtime keeps writing to the same output position, so levels six to
        // nine continue in ascending order after level five, which is the order the list-style
        // schema expects.
        WriteNotesLevel6To9Defaults(runtime);
    }
}
