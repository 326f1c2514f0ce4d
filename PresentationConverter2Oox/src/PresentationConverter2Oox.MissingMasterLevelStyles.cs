public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes the lvl5pPr to lvl8pPr level defaults as consecutive siblings inside whatever element
    /// the caller already has open, then hands off to WriteUnbulletedLevel9Style for lvl9pPr. It opens and closes no
    /// container of its own. The four levels are identical except for marL. The navigator and
    /// double parameters are not read here; they are only passed on to WriteUnbulletedLevel9Style.
    /// </summary>
    private static void WriteUnbulletedLevel5To8Styles(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        // The output writer is read once from the runtime and shared by every write below, so all
        // five level elements land in the same stream, in call order, directly after whatever the
        // caller wrote last. Nothing here checks the writer's state first. The caller must have an
        // element open and be at a point where child elements may be written.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Each of the four levels goes through the same sequence: start tag, namespace
        // declarations, attributes, content, then a defRPr child and the closing tag. Only the
        // outer lvlNpPr elements use the plain WriteStartElement and WriteEndElement pair.
        // Everything nested inside them uses the Unchecked forms, which name the prefix, local
        // name and namespace again on the end call.
        output.WriteStartElement("a", "lvl5pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The same three prefixes are declared again on every level element, right after its start
        // tag and before any attribute. Each lvlNpPr therefore carries its own declarations and
        // does not depend on an ancestor declaring r, office or pzip.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // In DrawingML, marL is the left margin in EMUs. The levels step by 457200 each: 1828800
        // here, then 2286000, 2743200 and 3200400, and 3657600 for level 9. That step is exactly
        // half of the defTabSz value 914400 written on every level. For example, 2286000 minus
        // 1828800 is 457200.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("1828800");
        output.WriteEndAttributeUnchecked();
        // Left alignment is fixed here and is the same on every level. This method writes no
        // indent attribute, so no hanging indent is set for a bullet.
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        // The default tab size is identical on all five levels and is not derived from marL.
        // Changing the tab stop therefore means editing it in each level element.
        output.WriteStartAttributeUnchecked("defTabSz");
        output.WriteStringUnchecked("914400");
        output.WriteEndAttributeUnchecked();
        // rtl 0 fixes left-to-right paragraph direction. No attribute on any level is taken from
        // the navigator or double parameters.
        output.WriteStartAttributeUnchecked("rtl");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // eaLnBrk 1 enables East Asian line-breaking rules. latinLnBrk 0 keeps Latin words from
        // being broken mid-word.
        output.WriteStartAttributeUnchecked("eaLnBrk");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("latinLnBrk");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // Hanging punctuation is on for every level. This is the last attribute before the content
        // phase begins.
        output.WriteStartAttributeUnchecked("hangingPunct");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // Attributes can only be written before this call. After it, only child content follows,
        // so any new attribute for this level must be inserted above this line.
        output.StartElementContentUnchecked();
        // defRPr carries the default run properties for text at this level. It is the single child
        // of each lvlNpPr, and it holds the fill and the three font references.
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // In DrawingML, sz is in hundredths of a point, so 1800 means 18 pt on every level. kern
        // 1200 turns on kerning for text at 12 pt and above.
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        // defRPr's attributes end here. The children below must follow in the order solidFill,
        // latin, ea, cs, which matches the sequence DrawingML defines for run properties.
        output.StartElementContentUnchecked();
        // The text color is a theme reference rather than a literal RGB value. schemeClr tx1
        // resolves through the presentation's color scheme.
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        // schemeClr has no children, but the content step is still called before its end tag.
        // Every element in this method passes through start, attributes, content and end in that
        // order, even when it is empty.
        output.StartElementContentUnchecked();
        // The end calls close elements innermost first: schemeClr, then solidFill. Any change to
        // the nesting must keep these pairs balanced.
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The +mn-lt, +mn-ea and +mn-cs typefaces refer to the theme's minor font for Latin, East
        // Asian and complex-script text. The actual fonts come from the theme, not from this
        // method.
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
        // Closing defRPr here returns the writer to the lvl5pPr content. The plain WriteEndElement
        // on the next line then closes lvl5pPr itself.
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        // lvl6pPr starts only after lvl5pPr is fully closed. The levels are siblings in ascending
        // order, not nested.
        output.WriteStartElement("a", "lvl6pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The only difference from level 5 is marL: 2286000, which is 1828800 plus 457200.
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
        // Level 7 repeats the level 5 markup exactly, apart from the margin.
        output.WriteStartElement("a", "lvl7pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // 2743200 is level 6's 2286000 plus the same 457200 step.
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
        // Level 8 is the last element this method writes directly. Level 9 is delegated to the
        // call after its end tag.
        output.WriteStartElement("a", "lvl8pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // 3200400 continues the step: 2743200 plus 457200. Level 9 in the next method adds one
        // more step, to 3657600.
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
        // lvl8pPr must be fully closed here, before lvl9pPr is opened as its following sibling.
        output.WriteEndElement();
        // WriteUnbulletedLevel9Style takes the two doubles in the opposite order (vmlPageNo before smId). Because both are
        // double, swapping them here would still compile. This call must stay last, because
        // DrawingML list styles require lvl9pPr to follow lvl8pPr.
        WriteUnbulletedLevel9Style(runtime, vmlPageNo, smId, slideMasterName, masterOutlineName);
    }
    /// <summary>
    /// Writes the single lvl9pPr element into whatever element is currently open. It declares the
    /// same three prefixes and writes the same attributes and defRPr as levels 5 to 8, with only
    /// marL differing. None of its parameters other than runtime are read. It can also be called on
    /// its own, but the caller must have written lvl8pPr, if any, first.
    /// </summary>
    private static void WriteUnbulletedLevel9Style(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator masterOutlineName) {
        // The writer comes from the runtime again rather than being passed in. The same output
        // stream is reached whether this method is called directly or from the level 5 to 8
        // method.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The plain WriteStartElement opens lvl9pPr, just as for the other levels, and it is
        // matched by the plain WriteEndElement at the end of the method.
        output.WriteStartElement("a", "lvl9pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // 3657600 is level 8's 3200400 plus 457200, which completes the even spacing across levels
        // 5 to 9.
        output.WriteStartAttributeUnchecked("marL");
        output.WriteStringUnchecked("3657600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("algn");
        output.WriteStringUnchecked("l");
        output.WriteEndAttributeUnchecked();
        // defTabSz stays at 914400 on level 9, as on every other level, even though marL keeps
        // growing.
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
        // The run defaults below (18 pt, kerning from 12 pt, tx1 color, minor theme fonts) match
        // levels 5 to 8 exactly. A change to one level's text defaults has to be repeated in each
        // level's copy.
        output.WriteStartElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("1800");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("kern");
        output.WriteStringUnchecked("1200");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // solidFill holds only the schemeClr child. It has no attributes, so its content step
        // follows its start directly.
        output.WriteStartElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("tx1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The three typeface elements follow the fill in latin, ea, cs order, as in each earlier
        // level.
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
        // defRPr is closed with the same prefix, name and namespace it was opened with. The outer
        // lvl9pPr is then closed by the plain end call below.
        output.WriteEndElementUnchecked("a", "defRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // After this end call, the writer is back inside the caller's open element. Nothing
        // further is written, so anything that follows lvl9pPr is up to the caller.
        output.WriteEndElement();
    }
    /// <summary>
    /// Forwards to WriteDefaultLevel4To6Styles with its parameters reordered: vmlPageNo and smId come first, and the
    /// navigator comes last. Since smId and vmlPageNo are both double, a swapped argument would
    /// compile without error.
    /// </summary>
    private static void WriteDefaultLevel4To9Styles(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator masterOutlineName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo) {
        // The forwarder adds no output of its own. Every element written comes from
        // WriteDefaultLevel4To6Styles. The arguments here follow the callee's parameter order, not
        // this method's.
        WriteDefaultLevel4To6Styles(runtime, vmlPageNo, smId, slideMasterName, masterOutlineName);
    }
}
