	/*
	 * Emits, through the XmlQueryOutput of an XSLT query runtime, three fixed DrawingML
	 * paragraph-property elements for outline levels four to six, then hands the same runtime on
	 * to the level seven to nine writer. The method has no branches and reads no input, so every
	 * call produces identical markup at the writer's current position. The caller must already
	 * have a parent element open and in its content state, because each level is written as a
	 * child there. The three levels share every value except the left margin and the bullet
	 * character, so an edit to one level usually belongs in all three.
	 */
	using System.Xml.XPath;
	using System.Xml.Xsl;
	using System.Xml.Xsl.Runtime;
	using System.Collections;
    using System.Collections.Generic;
	
	
	public static partial class PresentationConverter2Oox
	{
		/// <summary>
		/// Writes the fixed default paragraph styles for outline levels four, five and six, in that
		/// order, which is the sequence the DrawingML list style schema requires for its lvl
		/// elements. None of the written values depend on the parameters; they are only passed on
		/// to WriteDefaultLevel7To9Styles.
		/// </summary>
		private static void WriteDefaultLevel4To6Styles(XmlQueryRuntime x, double vmlPageNo, double smId, IList<XPathNavigator> slideMasterName, XPathNavigator masterOutlineName)
        {
            // Every element below goes into this single output, and WriteDefaultLevel7To9Styles gets the same runtime x, so
            // its output continues in the same stream right after level 6.
            XmlQueryOutput y = x.Output;
            // <a:lvl4pPr marL="1600200" indent="-228600" algn="l" defTabSz="914400" rtl="0" eaLnBrk="1" latinLnBrk="0" hangingPunct="1">
            y.WriteStartElement("a", "lvl4pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Namespace declarations must come before any attribute on this element, and both must
            // come before StartElementContentUnchecked; the unchecked writers expect the caller to
            // keep that order. The content written under lvl4pPr uses only the a prefix.
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            // marL is in EMU, at 914400 per inch, so 1600200 is 1.75 inches. Each level adds
            // 457200 (half an inch): 1600200, 2057400, 2514600.
            y.WriteStartAttributeUnchecked("marL");
            y.WriteStringUnchecked("1600200");
            y.WriteEndAttributeUnchecked();
            // A negative indent gives a hanging first line: 1600200 - 228600 = 1371600 EMU, so the
            // bullet sits a quarter inch left of the wrapped lines. All three levels use the same
            // -228600.
            y.WriteStartAttributeUnchecked("indent");
            y.WriteStringUnchecked("-228600");
            y.WriteEndAttributeUnchecked();
            // algn "l" together with rtl "0" below gives left-aligned, left-to-right paragraphs at
            // every level written here.
            y.WriteStartAttributeUnchecked("algn");
            y.WriteStringUnchecked("l");
            y.WriteEndAttributeUnchecked();
            // The default tab stop spacing of 914400 EMU is one inch, the same at all three
            // levels.
            y.WriteStartAttributeUnchecked("defTabSz");
            y.WriteStringUnchecked("914400");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("rtl");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            // The three line-break and punctuation flags are boolean attributes written as the
            // strings "1" and "0" rather than "true" and "false".
            y.WriteStartAttributeUnchecked("eaLnBrk");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("latinLnBrk");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("hangingPunct");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            // This ends the attribute section of lvl4pPr; any attribute added to this level must
            // be written above this call, not after it.
            y.StartElementContentUnchecked();
            // <a:spcBef>
            y.WriteStartElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // spcBef carries no attributes, so its content starts right after the start tag and
            // holds only the spacing child below.
            y.StartElementContentUnchecked();
            // <a:spcPct val="20000" />
            y.WriteStartElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // spcPct is in thousandths of a percent, so 20000 asks for space before each paragraph
            // equal to 20% of a line.
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("20000");
            y.WriteEndAttributeUnchecked();
            // Childless elements still go through StartElementContentUnchecked before their end
            // call; every element in this method keeps that start, content, end sequence.
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:spcBef>
            y.WriteEndElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buFont typeface="Arial" pitchFamily="34" charset="0" />
            y.WriteStartElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // buFont follows spcBef and precedes buChar because the DrawingML paragraph-properties
            // schema fixes the child order as spacing, bullet font, bullet character, then default
            // run properties. Moving a block breaks schema validity even if the XML stays well
            // formed.
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("Arial");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("pitchFamily");
            y.WriteStringUnchecked("34");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("charset");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buChar char="–" />
            y.WriteStartElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The bullet character is the one value besides marL that differs between levels: an
            // en dash here, a right guillemet at level five and a round bullet at level six.
            y.WriteStartAttributeUnchecked("char");
            y.WriteStringUnchecked("–");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:defRPr sz="2000" kern="1200">
            y.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // sz is in hundredths of a point, so 2000 is 20 pt; kern 1200 turns kerning on for
            // text of 12 pt and larger. Both are the same at all three levels.
            y.WriteStartAttributeUnchecked("sz");
            y.WriteStringUnchecked("2000");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("kern");
            y.WriteStringUnchecked("1200");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            // <a:solidFill>
            y.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // solidFill must come before latin, ea and cs inside defRPr, matching the schema order
            // for character properties.
            y.StartElementContentUnchecked();
            // <a:schemeClr val="tx1" />
            y.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // tx1 is a scheme color name, so the actual text color comes from the theme through
            // the color map rather than from this markup.
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("tx1");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:solidFill>
            y.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:latin typeface="+mn-lt" />
            y.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            // "+mn-lt" points to the theme's minor Latin font; the ea and cs entries below use the
            // matching East Asian and complex-script theme slots.
            y.WriteStringUnchecked("+mn-lt");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:ea typeface="+mn-ea" />
            y.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-ea");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:cs typeface="+mn-cs" />
            y.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-cs");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            // cs is the last child of defRPr; the two closes that follow end defRPr and then
            // lvl4pPr. The lvl element uses the checked WriteEndElement to pair with the checked
            // WriteStartElement that opened it.
            y.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:defRPr>
            y.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:lvl4pPr>
            y.WriteEndElement();
            // <a:lvl5pPr marL="2057400" indent="-228600" algn="l" defTabSz="914400" rtl="0" eaLnBrk="1" latinLnBrk="0" hangingPunct="1">
            y.WriteStartElement("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Each level element is opened separately with the checked WriteStartElement, so it
            // gets its own copies of the same three declarations, written before its attributes.
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            y.WriteStartAttributeUnchecked("marL");
            // Level five: 1600200 + 457200 = 2057400 EMU, or 2.25 inches; with the same -228600
            // indent its first line begins at 1828800 EMU (2 inches).
            y.WriteStringUnchecked("2057400");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("indent");
            y.WriteStringUnchecked("-228600");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("algn");
            y.WriteStringUnchecked("l");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("defTabSz");
            y.WriteStringUnchecked("914400");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("rtl");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("eaLnBrk");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("latinLnBrk");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("hangingPunct");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            // The attribute section of lvl5pPr ends here; attributes for this level go above this
            // call.
            y.StartElementContentUnchecked();
            // <a:spcBef>
            y.WriteStartElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            // <a:spcPct val="20000" />
            y.WriteStartElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("20000");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:spcBef>
            y.WriteEndElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buFont typeface="Arial" pitchFamily="34" charset="0" />
            y.WriteStartElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("Arial");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("pitchFamily");
            y.WriteStringUnchecked("34");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("charset");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buChar char="»" />
            y.WriteStartElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("char");
            // The level five bullet is a right guillemet, which sets it apart from the en dash at
            // level four.
            y.WriteStringUnchecked("»");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:defRPr sz="2000" kern="1200">
            y.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Same 20 pt size and 12 pt kerning threshold as level four, so the text size does not
            // shrink from level four to level six.
            y.WriteStartAttributeUnchecked("sz");
            y.WriteStringUnchecked("2000");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("kern");
            y.WriteStringUnchecked("1200");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            // <a:solidFill>
            y.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            // <a:schemeClr val="tx1" />
            y.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Same tx1 scheme color as the other levels, so all three follow the theme text color.
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("tx1");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:solidFill>
            y.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:latin typeface="+mn-lt" />
            y.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            // Same theme minor-font reference as level four; only the theme decides the actual
            // typeface.
            y.WriteStringUnchecked("+mn-lt");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:ea typeface="+mn-ea" />
            y.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-ea");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:cs typeface="+mn-cs" />
            y.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-cs");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:defRPr>
            y.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:lvl5pPr>
            y.WriteEndElement();
            // <a:lvl6pPr marL="2514600" indent="-228600" algn="l" defTabSz="914400" rtl="0" eaLnBrk="1" latinLnBrk="0" hangingPunct="1">
            y.WriteStartElement("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // lvl6pPr repeats the three declarations before its attributes, like the two earlier
            // levels.
            y.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            y.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            y.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            y.WriteStartAttributeUnchecked("marL");
            // Level six: 2057400 + 457200 = 2514600 EMU, or 2.75 inches; its first line begins at
            // 2514600 - 228600 = 2286000 EMU (2.5 inches).
            y.WriteStringUnchecked("2514600");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("indent");
            y.WriteStringUnchecked("-228600");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("algn");
            y.WriteStringUnchecked("l");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("defTabSz");
            y.WriteStringUnchecked("914400");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("rtl");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("eaLnBrk");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("latinLnBrk");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("hangingPunct");
            y.WriteStringUnchecked("1");
            y.WriteEndAttributeUnchecked();
            // Closes the attribute section of lvl6pPr; after this only child elements may be
            // written for this level.
            y.StartElementContentUnchecked();
            // <a:spcBef>
            y.WriteStartElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            // <a:spcPct val="20000" />
            y.WriteStartElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The 20000 spacing value, 20% of a line, is the same at all three levels.
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("20000");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "spcPct", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:spcBef>
            y.WriteEndElementUnchecked("a", "spcBef", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buFont typeface="Arial" pitchFamily="34" charset="0" />
            y.WriteStartElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("Arial");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("pitchFamily");
            y.WriteStringUnchecked("34");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("charset");
            y.WriteStringUnchecked("0");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buFont", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:buChar char="•" />
            y.WriteStartElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("char");
            // The level six bullet is a round bullet character, written as a plain string like the
            // other two.
            y.WriteStringUnchecked("•");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "buChar", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:defRPr sz="2000" kern="1200">
            y.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The default run properties repeat those of levels four and five exactly.
            y.WriteStartAttributeUnchecked("sz");
            y.WriteStringUnchecked("2000");
            y.WriteEndAttributeUnchecked();
            y.WriteStartAttributeUnchecked("kern");
            y.WriteStringUnchecked("1200");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            // <a:solidFill>
            y.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.StartElementContentUnchecked();
            // <a:schemeClr val="tx1" />
            y.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("val");
            y.WriteStringUnchecked("tx1");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:solidFill>
            y.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:latin typeface="+mn-lt" />
            y.WriteStartElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-lt");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:ea typeface="+mn-ea" />
            y.WriteStartElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The ea and cs typefaces follow the same theme-slot pattern at each level.
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-ea");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            y.WriteEndElementUnchecked("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // <a:cs typeface="+mn-cs" />
            y.WriteStartElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            y.WriteStartAttributeUnchecked("typeface");
            y.WriteStringUnchecked("+mn-cs");
            y.WriteEndAttributeUnchecked();
            y.StartElementContentUnchecked();
            // This closes cs, the last child; defRPr and then lvl6pPr are closed next, before the
            // hand-off below.
            y.WriteEndElementUnchecked("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:defRPr>
            y.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // </a:lvl6pPr>
            y.WriteEndElement();
            // The arguments go to WriteDefaultLevel7To9Styles in the reverse order of this method's own parameters,
            // masterOutlineName first and vmlPageNo last; keep that mapping if either signature
            // changes. The call comes only after lvl6pPr is closed, so whatever WriteDefaultLevel7To9Styles writes follows
            // the three level styles in the same parent element.
            WriteDefaultLevel7To9Styles(x, masterOutlineName, slideMasterName, smId, vmlPageNo);
        }
	}
