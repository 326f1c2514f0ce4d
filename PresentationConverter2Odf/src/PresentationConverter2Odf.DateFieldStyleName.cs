public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes one short code to the query output, picked by the first token in the checked order
    /// rather than by node order in d. For example, a list holding both "datetime4" and "datetime1"
    /// yields "D3".
    /// </summary>
    private static void WriteDateDataStyleName(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> d) {
        System.Xml.Xsl.Runtime.XmlQueryOutput wr = w.Output;
        string code;
        if (HasNodeWithValue(d, "datetime1")) {
            code = "D3";
        } else if (HasNodeWithValue(d, "datetime2")) {
            code = "D8";
        } else if (HasNodeWithValue(d, "datetime4")) {
            code = "D6";
        } else if (HasNodeWithValue(d, "datetime8")) {
            code = "D3T2";
        } else if (HasNodeWithValue(d, "datetime10")) {
            code = "T2";
        } else if (HasNodeWithValue(d, "datetime11")) {
            code = "T3";
        } else if (HasNodeWithValue(d, "datetime12")) {
            code = "T5";
        } else if (HasNodeWithValue(d, "datetime13")) {
            code = "T6";
        } else {
            // None of the listed tokens is present, so an empty string is written.
            code = "";
        }
        wr.WriteStringUnchecked(code);
    }

    /// <summary>
    /// Uses an exact, case-sensitive ordinal match against each node's string value; an empty list
    /// returns false.
    /// </summary>
    private static bool HasNodeWithValue(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> d, string value) {
        for (int i=0; i<d.Count; i++) {
            if ((0 == System.String.CompareOrdinal(d[i].Value, value))) {
                return true;
            }
        }
        return false;
    }
}
