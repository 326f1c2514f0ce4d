/*
 * Emits nineteen fixed w:lsdException elements through the runtime's XmlQueryOutput, then hands
 * the same runtime to WriteLatentStylesAccent3To4. Thirteen elements are Accent 2 table styles
 * with uiPriority 61 through 73, and six are Accent 3 styles with uiPriority 60 through 65. Every
 * entry repeats one twenty-call pattern: open the element in the main WordprocessingML namespace,
 * declare six more prefixes, write name, semiHidden, uiPriority and unhideWhenUsed, then close it.
 * The only state in use is that shared writer, so the order of the write calls is exactly the
 * order of the elements in the result.
 */
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox
{
  /// <summary>
  /// Writes a fixed run of w:lsdException elements, one per table style, then passes the same
  /// runtime on to WriteLatentStylesAccent3To4 so the sequence continues. Fourteen entries cover Accent 2, from Light List
  /// to Colorful Grid. Six more cover Accent 3, from Light Shading to Medium List 1. Nothing here
  /// reads the input document, so every call writes the same output. Each element is opened and
  /// closed here, so the writer ends at the depth it had on entry and the entries become siblings
  /// inside whatever element the caller has open.
  /// </summary>
  private static void WriteLatentStylesAccent2To3(XmlQueryRuntime runtime)
  {
    // Read once and reused for every write below. Nothing in this method replaces the writer or
    // moves its position except the matched start and end calls, so each entry is written wherever
    // the caller's open element leaves the writer.
    XmlQueryOutput xmlQueryOutput = runtime.Output;
    // First Accent 2 entry, Light List. The element is named with prefix w and the main
    // WordprocessingML namespace, and the attribute calls below reuse that same prefix and URI. w
    // is not among the prefixes declared explicitly after this call; the element itself is named
    // with it.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // Six prefixes are declared here: r, a, o, wp, w10 and v. None of the four attributes written
    // below uses them, and every entry declares the same six in the same order. The declarations
    // are written after the element start and before its first attribute, and each later block
    // keeps that order.
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    // Each attribute takes three calls: start with prefix, local name and namespace, write the
    // value text, then end. The name literal is written verbatim, so any change in its spacing or
    // case shows up unchanged in the output.
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Light List Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    // semiHidden and unhideWhenUsed get the string 0 in every entry of this method. Only the name
    // and uiPriority literals differ from one block to the next.
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    // 61 starts the Accent 2 run. Each later Accent 2 entry adds one in the order written: Light
    // Grid 62, Medium Shading 1 63, and so on up to Colorful Grid at 61 + 12 = 73.
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("61");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    // The flag is passed as the text 0, not as a typed boolean; the writer only receives strings
    // here, so the output carries exactly this character.
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    // Without this close, Light Grid Accent 2 would be opened inside this element rather than
    // beside it, and every later entry would sit one level deeper than the one before.
    xmlQueryOutput.WriteEndElement();
    // Second Accent 2 entry, Light Grid. From here on every block is the same twenty calls as the
    // first, differing only in the name and uiPriority literals. To add a style, copy a whole
    // block from WriteStartElement through WriteEndElement so the start and end calls stay paired.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Light Grid Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // 62 is one past Light List. Each priority is its own literal, so if an entry is inserted or
    // removed mid-run the later values no longer follow the name order unless each one is
    // renumbered by hand.
    xmlQueryOutput.WriteStringUnchecked("62");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Shading 1 Accent 2, priority 63. The Medium styles for this accent take the seven
    // values 63 through 69: two shading, two list, then three grid.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Shading 1 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("63");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Shading 2 Accent 2, priority 64. This block differs from the one before only by a
    // digit in the name and the priority. The writer does not compare values across elements, so
    // if 63 were left here by mistake, two entries would share a priority and no error would
    // occur.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Shading 2 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("64");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium List 1 Accent 2, priority 65. The final block of this method writes Medium List 1
    // Accent 3 with the same 65, so the same style kind gets the same priority in both accents.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium List 1 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("65");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium List 2 Accent 2 is the sixth Accent 2 entry, so its priority is 61 + 5 = 66.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium List 2 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("66");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Grid 1 Accent 2 opens the three grid variants. They take 67, 68 and 69 in the order
    // 1, 2, 3, the same order as the numbers in their names.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Grid 1 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("67");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Grid 2 Accent 2, priority 68, the middle grid variant.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Grid 2 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("68");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Grid 3 Accent 2, priority 69, the last Medium style written for this accent.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Grid 3 Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("69");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Dark List Accent 2, priority 70, the only Dark style this method writes. It sits between the
    // Medium and Colorful runs in both name order and priority.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Dark List Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("70");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Colorful Shading Accent 2 begins the last three Accent 2 entries: shading 71, list 72, grid
    // 73. Its name has a Light Shading counterpart only for Accent 3 further down.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Colorful Shading Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("71");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Colorful List Accent 2, priority 72, the twelfth Accent 2 entry: 61 + 11 = 72.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Colorful List Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("72");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Colorful Grid Accent 2 is the last Accent 2 entry. Its 73 is the highest priority this
    // method writes.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Colorful Grid Accent 2");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("73");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // First Accent 3 entry. The priority drops back to 60 here, so across the whole output the
    // values are not monotonic: they rise from 61 to 73, fall to 60, then rise again to 65. Code
    // that scans these entries expecting one increasing sequence would see the break at this
    // point.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Light Shading Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // 60 is one below the 61 that Light List gets in the next block. That keeps the Accent 3
    // entries ordered Light Shading, Light List, Light Grid at 60, 61, 62.
    xmlQueryOutput.WriteStringUnchecked("60");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Light List Accent 3, priority 61, the same value that Light List Accent 2 received at the
    // top of the method.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Light List Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("61");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Light Grid Accent 3, priority 62, again matching its Accent 2 counterpart.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Light Grid Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("62");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Shading 1 Accent 3, priority 63, the fourth Accent 3 entry: 60 + 3 = 63.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Shading 1 Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("63");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // Medium Shading 2 Accent 3, priority 64. Together with the block after it, the Accent 3
    // entries in this method cover the priorities 60 through 65 without a gap.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("Medium Shading 2 Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("64");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteEndElement();
    // The last entry written here is Medium List 1 Accent 3, with priority 65. Output from WriteLatentStylesAccent3To4
    // follows directly after this element closes.
    xmlQueryOutput.WriteStartElement("w", "lsdException", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // These are the same six declarations every other entry carries. Each element declares its own
    // set, so a change here would affect this element only and not the earlier siblings.
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
    xmlQueryOutput.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // This is the sixth Accent 3 name. Light Shading through Medium Shading 2 were written above,
    // in the same sequence their priorities follow.
    xmlQueryOutput.WriteStringUnchecked("Medium List 1 Accent 3");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "semiHidden", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "uiPriority", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    // Six Accent 3 entries, one step apart, end at 60 + 5 = 65.
    xmlQueryOutput.WriteStringUnchecked("65");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    xmlQueryOutput.WriteStartAttributeUnchecked("w", "unhideWhenUsed", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
    xmlQueryOutput.WriteStringUnchecked("0");
    xmlQueryOutput.WriteEndAttributeUnchecked();
    // This close must run before the chained call. Otherwise whatever WriteLatentStylesAccent3To4
    // writes first would land inside Medium List 1 Accent 3 instead of after it.
    xmlQueryOutput.WriteEndElement();
    // This must stay the last statement so that everything WriteLatentStylesAccent3To4 writes comes after these entries in
    // the output. Calling it earlier would put its output ahead of the entries not yet written. WriteLatentStylesAccent3To4
    // receives the same runtime, and so the same output writer.
    WordprocessingConverter2Oox.WriteLatentStylesAccent3To4(runtime);
  }
}
