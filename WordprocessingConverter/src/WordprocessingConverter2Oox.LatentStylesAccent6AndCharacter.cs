public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes a fixed run of w:lsdException elements: twelve Accent 6 table styles, five character
    /// styles, then Bibliography and TOC Heading. Nothing here reads input, so every call emits the
    /// same elements in the same order. Each element is closed before the next one opens, so the
    /// output is left at the nesting depth it had on entry.
    /// </summary>
    private static void WriteLatentStylesAccent6ToTocHeading(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
    {
        // The output writer is fetched once and shared by every element below. All writes go to
        // the same stream in call order.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Each element is built in a fixed order: start element, then namespace declarations, then
        // attributes, then end element. With the Unchecked calls, keep that order when adding or
        // moving a step, because nothing here checks it.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The Unchecked writer calls do not verify prefixes or state, so each prefix must map to
        // exactly one namespace URI everywhere in the output. The same six declarations are
        // repeated on every element, and a prefix rebound to another URI in one copy would not be
        // caught here.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // These six declarations match, prefix for prefix and URI for URI, the set written by
        // WriteLatentStyleException and by the loop in WriteLatentStylesAccent3To4. If one is
        // added, removed or changed, it has to change in all nineteen blocks of this method and in
        // both of those places too. Otherwise elements from different stretches of the same list
        // carry different declaration sets.
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // XML compares namespace names as plain strings, so the urn: values for o and w10 must
        // match character for character. A change of case or an added slash produces a different
        // namespace rather than an error.
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        // The w prefix is not among these declarations. Its binding comes from the prefix and URI
        // pair given to WriteStartElement and to every attribute call below.
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        // The consuming application finds the built-in style by this w:name, so the text must
        // match the built-in name exactly, including case and spacing. A misspelled name does not
        // fail here; it only stops this exception from applying to the intended style.
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Every attribute value is written as a literal string. The on/off flags use "0" and "1",
        // which the WordprocessingML on/off type accepts, and uiPriority must stay a decimal
        // integer string.
        output.WriteStringUnchecked("Light Grid Accent 6");
        // Each WriteStartAttributeUnchecked is matched by exactly one WriteEndAttributeUnchecked
        // before the next attribute starts. The single WriteStringUnchecked between them supplies
        // the attribute's whole value.
        output.WriteEndAttributeUnchecked();
        // semiHidden is written explicitly as "0" rather than left out. An omitted attribute falls
        // back to the default on the enclosing latent styles element, so the explicit value keeps
        // these styles visible whatever that default is.
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Every value written in this method, style names included, uses only letters, digits and
        // spaces. So none of them holds a character that XML would need to escape inside an
        // attribute value.
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // uiPriority is a sort key: a lower number sorts earlier in the style lists. The twelve
        // Accent 6 table styles use a contiguous run, Light Grid Accent 6 = 62 up to Colorful Grid
        // Accent 6 = 73, which is 73 - 62 + 1 = 12 entries. Inserting a style into this family
        // means renumbering the later ones, or two styles will tie.
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 62 continues straight on from WriteLatentStylesAccent4To6. That method writes Light
        // Shading Accent 6 at 60 and Light List Accent 6 at 61, then calls this one. Across the
        // two methods, Accent 6 therefore runs from 60 to 73 without a gap.
        output.WriteStringUnchecked("62");
        output.WriteEndAttributeUnchecked();
        // unhideWhenUsed "0" is explicit for the same reason as semiHidden. Removing it hands the
        // value to the enclosing default.
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // unhideWhenUsed is the last attribute on every table-style entry. The character-style
        // entries further down add qFormat after it, so the two groups differ only by that extra
        // trailing attribute.
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // Closing the element here is required before the next WriteStartElement. Otherwise the
        // next lsdException would be nested inside this one rather than written beside it.
        output.WriteEndElement();
        // Only the name string and the uiPriority string differ between the twelve table-style
        // blocks; every other call is identical. Comparing two blocks line by line therefore shows
        // at once whether one of them has drifted.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Medium Shading 1 takes 63, one above Light Grid's 62. Within the Medium family the names
        // step through Shading, List and Grid, and the priorities rise by one per entry in that
        // same order.
        output.WriteStringUnchecked("Medium Shading 1 Accent 6");
        output.WriteEndAttributeUnchecked();
        // The explicit semiHidden 0 and unhideWhenUsed 0 pair appears on seventeen of the nineteen
        // entries here. Only Bibliography and TOC Heading leave them out.
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Each table block's uiPriority is the previous block's value plus one. So the n-th Accent
        // 6 table block in this method carries 61 + n: the first is 61 + 1 = 62 and the twelfth is
        // 61 + 12 = 73.
        output.WriteStringUnchecked("63");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        // The namespace URI is repeated as a literal in every call rather than taken from a
        // constant. C# interns identical string literals, so the repetition costs no extra
        // allocations, but a change to the URI has to reach every copy.
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("Medium Shading 2 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 64 is the third block by the 61 + n rule. Together with the 60 and 61 entries from the
        // calling method, five Accent 6 entries have been written at this point.
        output.WriteStringUnchecked("64");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Medium List 1 and Medium List 2 differ only in their digit. Swapping the two names would
        // attach 65 and 66 to the wrong styles while the priorities still rise in order, so
        // nothing would look out of place.
        output.WriteStringUnchecked("Medium List 1 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 65 makes Medium List 1 the fourth table block, 61 + 4. The check value for any block is
        // its position in this method plus 61.
        output.WriteStringUnchecked("65");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("Medium List 2 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Medium List 2 at 66 closes the list pair. The grid family that follows begins at 67.
        output.WriteStringUnchecked("66");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The three Medium Grid entries take 67, 68 and 69. This is the only family here with
        // three numbered variants; by the 61 + n rule they are the sixth, seventh and eighth
        // blocks.
        output.WriteStringUnchecked("Medium Grid 1 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 67 is 61 + 6, which confirms Medium Grid 1 sits in its expected slot after the two
        // shading and two list entries.
        output.WriteStringUnchecked("67");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("Medium Grid 2 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 68 places Medium Grid 2 between its neighbours at 67 and 69. Editing one grid priority
        // means checking both of the others.
        output.WriteStringUnchecked("68");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("Medium Grid 3 Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 69 closes the grid family as the eighth block, 61 + 8. The Dark List entry after it
        // continues at 70.
        output.WriteStringUnchecked("69");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Dark List Accent 6 sits at 70, between Medium Grid 3 Accent 6 (69) and Colorful Shading
        // Accent 6 (71). Any renumbering has to keep the family strictly increasing.
        output.WriteStringUnchecked("Dark List Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 70 is written as a two-character literal, and nothing in this method parses or
        // range-checks it. A value such as "070" or "7O" would be emitted exactly as typed.
        output.WriteStringUnchecked("70");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The three Colorful Accent 6 styles take 71, 72 and 73, the top of the 62 to 73 run.
        output.WriteStringUnchecked("Colorful Shading Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Colorful Shading Accent 6 is the tenth table block, and 61 + 10 = 71. That arithmetic is
        // a quick way to confirm a priority still matches its position after editing.
        output.WriteStringUnchecked("71");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Colorful List keeps the same four-attribute shape as every table style above it. None of
        // the twelve table entries writes qFormat.
        output.WriteStringUnchecked("Colorful List Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("72");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Colorful Grid Accent 6 is the last table style written in this method, and its 73 is the
        // highest uiPriority the method emits.
        output.WriteStringUnchecked("Colorful Grid Accent 6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("73");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // After this WriteEndElement, all twelve Accent 6 table entries from 62 to 73 are
        // complete. What follows switches to character styles and adds a fifth attribute.
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // From here on the list leaves the table styles, and priorities drop from 73 back to 19.
        // Display order comes from uiPriority, not from position in this list, so moving these
        // blocks around does not reorder anything in the user interface.
        output.WriteStringUnchecked("Subtle Emphasis");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The character styles still write semiHidden 0, the same as the table styles, so
        // visibility is set the same way for both groups. The only attribute these five add is
        // qFormat.
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The character-style priorities are not contiguous: 19, 21, then 31, 32, 33. Only their
        // relative order matters, so a new value slotted in must not equal one already used here.
        output.WriteStringUnchecked("19");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        // qFormat "1" marks the style as a primary (quick) style. Only the five character styles
        // and TOC Heading carry it; the table styles above omit it and so take the enclosing
        // default.
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        // qFormat comes after unhideWhenUsed in every element that writes all five attributes. The
        // five character-style blocks therefore share one attribute order: name, semiHidden,
        // uiPriority, unhideWhenUsed, qFormat.
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // Intense Emphasis follows the same attribute set as Subtle Emphasis. Its priority of 21
        // keeps it sorted just after Subtle Emphasis at 19.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The character-style names carry no accent suffix, unlike the table-style names above.
        // The text must stay exactly Intense Emphasis for the exception to reach that style.
        output.WriteStringUnchecked("Intense Emphasis");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 21 leaves 20 unused between the two emphasis styles. No entry in this method writes 20,
        // so a style placed between them could take it without tying with any priority written
        // here.
        output.WriteStringUnchecked("21");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // Subtle Reference (31), Intense Reference (32) and Book Title (33) form a contiguous run.
        // All three repeat the explicit semiHidden and unhideWhenUsed zeros and set qFormat.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The jump from 21 to 31 leaves 22 through 30, nine values, unused by this method. A style
        // ranked between the emphasis and reference groups can take one of them without
        // renumbering anything here.
        output.WriteStringUnchecked("Subtle Reference");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("31");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Intense Reference at 32 is the middle of the three reference and title entries. Its
        // block differs from the Subtle Reference block only in the name text and the 32.
        output.WriteStringUnchecked("Intense Reference");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("32");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Book Title is the last of the five-attribute blocks. Each of the two entries after it
        // drops some attributes, so the uniform pattern ends here.
        output.WriteStringUnchecked("Book Title");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 33 tops the character-style priorities, and Bibliography picks up at 37. The values
        // therefore keep rising until the method ends: 33, 37, 39.
        output.WriteStringUnchecked("33");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // Bibliography writes only w:name and w:uiPriority. Unlike the entries above, semiHidden,
        // unhideWhenUsed and qFormat are all omitted, so all three come from the defaults of the
        // enclosing latent styles element.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Even this shortest element repeats all six namespace declarations. The declaration lines
        // are the same in every block, however many attributes follow them.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Bibliography's attributes go name then uiPriority, the same relative order as in the
        // fuller blocks. It reads as the standard shape with three attributes removed rather than
        // reordered.
        output.WriteStringUnchecked("Bibliography");
        output.WriteEndAttributeUnchecked();
        // 37 places Bibliography after Book Title (33) and before TOC Heading (39) in sort order.
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("37");
        output.WriteEndAttributeUnchecked();
        // Once Bibliography is closed, TOC Heading is the only element left to write.
        output.WriteEndElement();
        // TOC Heading writes name, uiPriority and qFormat but omits semiHidden and unhideWhenUsed.
        // Its visibility therefore follows the enclosing defaults, while its quick-style flag is
        // forced on.
        output.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The exact match on the name means the spelling matters letter by letter. Writing Toc
        // Heading or TOCHeading instead would leave the built-in TOC Heading entry untouched.
        output.WriteStringUnchecked("TOC Heading");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // 39 is the largest value among the last seven entries. In write order they read 19, 21,
        // 31, 32, 33, 37, 39, a strictly rising sequence.
        output.WriteStringUnchecked("39");
        output.WriteEndAttributeUnchecked();
        // This is the only entry that sets qFormat without also setting semiHidden and
        // unhideWhenUsed. Adding the zeros here would change how it is shown whenever the
        // enclosing defaults are not zero.
        output.WriteStartAttributeUnchecked("w", "qFormat", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // TOC Heading's three attributes, name, uiPriority and qFormat, make a shape no other
        // entry here shares. qFormat still comes last, as in the character-style blocks.
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // This is the last element of the block. It closes only the lsdException it opened, so the
        // caller's open element is still current on return.
        output.WriteEndElement();
    }
}
