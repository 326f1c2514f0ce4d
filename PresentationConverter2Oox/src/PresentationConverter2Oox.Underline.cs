using System;
using System.CodeDom.Compiler;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// The branches are tried in order and the first match wins. A "single" value on attribute 169
    /// beats every style and width pairing. Wherever a double test appears, it comes before the
    /// auto and bold tests for the same style. When nothing matches, no attribute is written.
    /// </summary>
    private static void WriteUnderlineAttribute(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        string underline;

        if (AnyDecorationMatches(runtime, context, 169, v => string.Equals(v, "single"))) {
            underline = "sng";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "solid"))
                && AnyDecorationMatches(runtime, context, 169, v => XsltFunctions.Contains(v, "double"))) {
            underline = "dbl";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "solid"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "heavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "solid"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "sng";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dotted"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "dotted";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dotted"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "dottedHeavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "dash";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "dashHeavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "long-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "dashLong";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "long-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "dashLongHeavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dot-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "dotDash";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dot-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "dotDashHeavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dot-dot-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "dotDotDash";
        } else if (AnyDecorationMatches(runtime, context, 170, v => string.Equals(v, "dot-dot-dash"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "dotDotDashHeavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => XsltFunctions.Contains(v, "wave"))
                && AnyDecorationMatches(runtime, context, 169, v => XsltFunctions.Contains(v, "double"))) {
            underline = "wavyDbl";
        } else if (AnyDecorationMatches(runtime, context, 170, v => XsltFunctions.Contains(v, "wave"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "auto"))) {
            underline = "wavy";
        } else if (AnyDecorationMatches(runtime, context, 170, v => XsltFunctions.Contains(v, "wave"))
                && AnyDecorationMatches(runtime, context, 171, v => XsltFunctions.Contains(v, "bold"))) {
            underline = "wavyHeavy";
        } else {
            underline = null;
        }

        // A null result means the u attribute is left out entirely, rather than written empty.
        if (underline != null) {
            output.WriteStartAttributeLocalName("u");
            output.WriteStringUnchecked(underline);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Returns true as soon as one child picked by the iterator has the attribute with a matching
    /// value, and false when there are no such children. Each call scans on its own, so the two
    /// conditions of a pair may be met by different children.
    /// </summary>
    private static bool AnyDecorationMatches(XmlQueryRuntime runtime, XPathNavigator context, int attributeName, Func<string, bool> matches) {
        ElementContentIterator iterator = default(ElementContentIterator);
        iterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        XPathNavigator navigator = null;
        while (iterator.MoveNext()) {
            // The navigator is re-synced from the iterator on every pass, so moving it onto an
            // attribute below does not disturb the iteration.
            navigator = SyncToNavigator(navigator, iterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(6)) && matches(navigator.Value)) {
                return true;
            }
        }
        return false;
    }
}
