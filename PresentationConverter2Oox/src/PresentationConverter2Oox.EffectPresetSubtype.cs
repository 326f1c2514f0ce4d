public static partial class PresentationConverter2Oox
{
    private static void WriteEffectPresetSubtype(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator animationType, System.Xml.XPath.XPathNavigator animationId)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        System.Xml.XPath.XPathNavigator directionAttribute = default(System.Xml.XPath.XPathNavigator);
        directionAttribute = SyncToNavigator(directionAttribute, y);
        string direction = null;
        if (directionAttribute.MoveToAttribute(x.GetAtomizedName(125), x.GetAtomizedName(26)))
        {
            direction = directionAttribute.Value;
        }

        string directionCode;
        // Both descriptive direction names and their numeric codes are accepted, so input that
        // already holds a code passes through unchanged; for example "right-to-top" and "3" both
        // give "3", as do "from-top-right".
        switch (direction)
        {
            case "from-top":
            case "1":
                directionCode = "1";
                break;
            case "from-right":
            case "2":
                directionCode = "2";
                break;
            case "from-top-right":
            case "right-to-top":
            case "3":
                directionCode = "3";
                break;
            case "from-bottom":
            case "4":
                directionCode = "4";
                break;
            // "horizontal" and "across" share code "10", while "vertical" is grouped with
            // "downward" under "5"; the cases are not in numeric order, but each label appears
            // once, so order does not change the result.
            case "horizontal":
            case "across":
            case "10":
                directionCode = "10";
                break;
            case "downward":
            case "vertical":
            case "5":
                directionCode = "5";
                break;
            case "from-bottom-right":
            case "right-to-bottom":
            case "6":
                directionCode = "6";
                break;
            case "from-left":
            case "8":
                directionCode = "8";
                break;
            // The codes "20" and "544" are matched only in numeric form; no named value maps to
            // them.
            case "20":
                directionCode = "20";
                break;
            case "544":
                directionCode = "544";
                break;
            case "from-top-left":
            case "left-to-top":
            case "9":
                directionCode = "9";
                break;
            case "from-bottom-left":
            case "left-to-bottom":
            case "12":
                directionCode = "12";
                break;
            case "in":
            case "16":
                directionCode = "16";
                break;
            case "vertical-in":
            case "21":
                directionCode = "21";
                break;
            case "horizontal-in":
            case "26":
                directionCode = "26";
                break;
            case "out":
            case "32":
                directionCode = "32";
                break;
            case "vertical-out":
            case "37":
                directionCode = "37";
                break;
            case "horizontal-out":
            case "42":
                directionCode = "42";
                break;
            case "in-from-screen-center":
            case "528":
                directionCode = "528";
                break;
            case "in-slightly":
            case "272":
                directionCode = "272";
                break;
            case "out-from-screen-center":
            case "36":
                directionCode = "36";
                break;
            case "out-slightly":
            case "288":
                directionCode = "288";
                break;
            // Any unlisted value falls back to "0", so a code is always written. This includes a
            // missing attribute, because a null string matches no case label.
            default:
                directionCode = "0";
                break;
        }

        // Only the code string is written, as text at the output's current position; this method
        // opens no element or attribute of its own.
        output.WriteStringUnchecked(directionCode);
    }
}
