public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// Writes "tb-rl" at most once, when any item's value is exactly "vert"; otherwise writes
    /// nothing.
    /// </summary>
    private static void WriteVerticalWritingMode(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> vert) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        for (int index = 0; index < vert.Count; index++) {
            System.Xml.XPath.XPathNavigator item = vert[index];
            if (string.Equals(item.Value, "vert")) {
                output.WriteStringUnchecked("tb-rl");
                return;
            }
        }
    }
}
