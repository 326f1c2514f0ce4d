/*
 * Emits a fixed stretch of WordprocessingML latent style exceptions through the output writer of
 * an XSLT query runtime. WriteLatentStylesAccent4To6 writes one exception per built-in style name
 * with its priority, then passes the runtime on so the list continues. Each exception is built by
 * WriteLatentStyleException, which fills its attributes through WriteLatentStyleAttribute.
 */
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Used for both the element and its attributes so they share the w namespace.
    /// </summary>
    private const string LatentStyleWordprocessingNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

    /// <summary>
    /// Writes one stretch of the latent style exception list, then calls WriteLatentStylesAccent6ToTocHeading to continue it, so the
    /// order of calls here is the order of elements in the output.
    /// </summary>
    private static void WriteLatentStylesAccent4To6(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        WriteLatentStyleException(output, "Colorful Shading Accent 4", "71");
        WriteLatentStyleException(output, "Colorful List Accent 4", "72");
        WriteLatentStyleException(output, "Colorful Grid Accent 4", "73");
        // Accent 5 repeats the 60 to 73 priority sequence used for accent 4, one step per style
        // kind: Light Shading is 60 and Colorful Grid is 73 in both.
        WriteLatentStyleException(output, "Light Shading Accent 5", "60");
        WriteLatentStyleException(output, "Light List Accent 5", "61");
        WriteLatentStyleException(output, "Light Grid Accent 5", "62");
        WriteLatentStyleException(output, "Medium Shading 1 Accent 5", "63");
        WriteLatentStyleException(output, "Medium Shading 2 Accent 5", "64");
        WriteLatentStyleException(output, "Medium List 1 Accent 5", "65");
        WriteLatentStyleException(output, "Medium List 2 Accent 5", "66");
        WriteLatentStyleException(output, "Medium Grid 1 Accent 5", "67");
        WriteLatentStyleException(output, "Medium Grid 2 Accent 5", "68");
        WriteLatentStyleException(output, "Medium Grid 3 Accent 5", "69");
        WriteLatentStyleException(output, "Dark List Accent 5", "70");
        WriteLatentStyleException(output, "Colorful Shading Accent 5", "71");
        WriteLatentStyleException(output, "Colorful List Accent 5", "72");
        WriteLatentStyleException(output, "Colorful Grid Accent 5", "73");
        // Accent 6 starts again at 60 and is only partly written here; its remaining entries come
        // after the call to WriteLatentStylesAccent6ToTocHeading.
        WriteLatentStyleException(output, "Light Shading Accent 6", "60");
        WriteLatentStyleException(output, "Light List Accent 6", "61");
        // Must stay the last call so the entries written next, starting with the rest of accent 6,
        // follow these in the output.
        WriteLatentStylesAccent6ToTocHeading(runtime);
    }

    /// <summary>
    /// uiPriority is written verbatim as text, so callers pass it already formatted; semiHidden and
    /// unhideWhenUsed are fixed at "0" for every exception.
    /// </summary>
    private static void WriteLatentStyleException(XmlQueryOutput output, string styleName, string uiPriority) {
        output.WriteStartElement("w", "lsdException", LatentStyleWordprocessingNamespace);
        // These six prefixes are declared again on each lsdException rather than once on a parent.
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        WriteLatentStyleAttribute(output, "name", styleName);
        WriteLatentStyleAttribute(output, "semiHidden", "0");
        WriteLatentStyleAttribute(output, "uiPriority", uiPriority);
        WriteLatentStyleAttribute(output, "unhideWhenUsed", "0");
        output.WriteEndElement();
    }

    private static void WriteLatentStyleAttribute(XmlQueryOutput output, string localName, string value) {
        // The unchecked calls skip the writer's state checks, so this must only run while an
        // element start tag is open and before any child content, as WriteLatentStyleException
        // arranges.
        output.WriteStartAttributeUnchecked("w", localName, LatentStyleWordprocessingNamespace);
        output.WriteStringUnchecked(value);
        output.WriteEndAttributeUnchecked();
    }
}
