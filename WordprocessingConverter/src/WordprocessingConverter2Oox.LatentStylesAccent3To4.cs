public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes one w:lsdException element per row of the table below to the runtime's output, then
    /// hands off to WriteLatentStylesAccent4To6.
    /// </summary>
    private static void WriteLatentStylesAccent3To4(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
    {
        const string wordNs = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        // Each row pairs a style name (column 0) with its w:uiPriority text (column 1); priorities
        // are reused across accents, e.g. "66" serves both Medium List 2 Accent 3 and Medium List
        // 2 Accent 4.
        string[,] latentStyles =
        {
            { "Medium List 2 Accent 3", "66" },
            { "Medium Grid 1 Accent 3", "67" },
            { "Medium Grid 2 Accent 3", "68" },
            { "Medium Grid 3 Accent 3", "69" },
            { "Dark List Accent 3", "70" },
            { "Colorful Shading Accent 3", "71" },
            { "Colorful List Accent 3", "72" },
            { "Colorful Grid Accent 3", "73" },
            { "Light Shading Accent 4", "60" },
            { "Light List Accent 4", "61" },
            { "Light Grid Accent 4", "62" },
            { "Medium Shading 1 Accent 4", "63" },
            { "Medium Shading 2 Accent 4", "64" },
            { "Medium List 1 Accent 4", "65" },
            { "Medium List 2 Accent 4", "66" },
            { "Medium Grid 1 Accent 4", "67" },
            { "Medium Grid 2 Accent 4", "68" },
            { "Medium Grid 3 Accent 4", "69" },
            { "Dark List Accent 4", "70" },
        };

        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // GetLength(0) counts rows (19 here), so adding a row to the table adds one element with
        // no other change.
        for (int i = 0; i < latentStyles.GetLength(0); i++)
        {
            output.WriteStartElement("w", "lsdException", wordNs);
            // These prefix bindings for r, a, o, wp, w10 and v are repeated on every element, even
            // though only the w prefix is used by the attributes written here.
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            // For row 0 the element carries w:name="Medium List 2 Accent 3" and, further down,
            // w:uiPriority="66".
            output.WriteStartAttributeUnchecked("w", "name", wordNs);
            output.WriteStringUnchecked(latentStyles[i, 0]);
            output.WriteEndAttributeUnchecked();
            // semiHidden and unhideWhenUsed are fixed at "0" for every row; only name and
            // uiPriority come from the table.
            output.WriteStartAttributeUnchecked("w", "semiHidden", wordNs);
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "uiPriority", wordNs);
            output.WriteStringUnchecked(latentStyles[i, 1]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "unhideWhenUsed", wordNs);
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            // Closing each element before the next row starts makes the entries siblings rather
            // than nested.
            output.WriteEndElement();
        }
        // Called only after the last entry is closed, so whatever WriteLatentStylesAccent4To6 writes follows these elements
        // in the output stream.
        WriteLatentStylesAccent4To6(runtime);
    }
}
