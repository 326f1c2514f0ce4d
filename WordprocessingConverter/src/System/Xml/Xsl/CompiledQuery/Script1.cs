using System;
using System.Collections.Generic;
using System.Globalization;

namespace System.Xml.Xsl.CompiledQuery
{
    /// <summary>
    /// The query's script class (early-bound object 0). The runtime makes one instance per
    /// transformation, so the bookmark ids it hands out are unique within one output document.
    /// </summary>
    public sealed class Script1
    {
        private readonly Dictionary<string, int> bookmarkIds = new Dictionary<string, int>(StringComparer.Ordinal);

        // Style ids that Word knows as built-in styles: a w:style with one of these ids is not custom.
        private static readonly HashSet<string> builtInStyleIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Normal", "Title", "Subtitle", "Heading", "Heading1", "Heading2", "Heading3", "Heading4", "Heading5",
            "Heading6", "Heading7", "Heading8", "Heading9", "DefaultParagraphFont", "TableNormal", "NoList",
            "Hyperlink", "FollowedHyperlink", "Header", "Footer", "Caption", "Quote", "Strong", "Emphasis",
            "FootnoteText", "FootnoteReference", "EndnoteText", "EndnoteReference", "CommentText",
            "CommentReference", "BodyText", "BodyTextIndent", "List", "ListParagraph", "ListBullet",
            "ListNumber", "TOC1", "TOC2", "TOC3", "TOC4", "TOC5", "TOC6", "TOC7", "TOC8", "TOC9",
            "TOCHeading", "Index1", "Index2", "Index3", "Index4", "Index5", "Index6", "Index7", "Index8",
            "Index9", "IndexHeading", "TableofFigures", "TableofAuthorities", "TableGrid", "PageNumber",
            "LineNumber", "PlainText", "BalloonText", "DocumentMap", "MacroText", "Signature", "Salutation",
            "Closing", "Date", "EnvelopeAddress", "EnvelopeReturn", "BlockText", "NormalWeb", "NormalIndent",
            "HTMLPreformatted", "HTMLCode", "Bibliography",
        };

        public Script1()
        {
        }

        /// <summary>
        /// Returns the numeric id of the bookmark named by key, as text. The first request for a
        /// key takes the next free number (from 1); later requests for the same key give the same
        /// number, so a bookmarkStart and its bookmarkEnd agree.
        /// </summary>
        public string GetBookmarkId(string key)
        {
            if (key == null) key = string.Empty;
            int id;
            if (!bookmarkIds.TryGetValue(key, out id))
            {
                id = bookmarkIds.Count + 1;
                bookmarkIds.Add(key, id);
            }
            return id.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an ODF length ("0.18cm", "2mm", "1in", "12pt", "1pc", "10px") to points,
        /// rounded to the given number of decimals. A value without a unit is taken as points;
        /// a value that is not a length gives 0.
        /// </summary>
        public double PtFromMeasuredUnit(string length, int precision)
        {
            if (string.IsNullOrEmpty(length)) return 0;
            string s = length.Trim();
            int end = 0;
            while (end < s.Length && (char.IsDigit(s[end]) || s[end] == '.' || s[end] == '-' || s[end] == '+')) end++;
            double value;
            if (!double.TryParse(s.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return 0;
            string unit = s.Substring(end).Trim().ToLowerInvariant();
            double factor;
            switch (unit)
            {
                case "cm": factor = 72.0 / 2.54; break;
                case "mm": factor = 72.0 / 25.4; break;
                case "in":
                case "inch": factor = 72.0; break;
                case "pc": factor = 12.0; break;
                case "px": factor = 0.75; break;
                case "twip": factor = 1.0 / 20.0; break;
                default: factor = 1.0; break; // "pt" or no unit
            }
            double points = value * factor;
            if (precision < 0) precision = 0;
            if (precision > 15) precision = 15;
            return Math.Round(points, precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// True when styleId is not one of Word's built-in style ids, so that the style must carry
        /// w:customStyle="1".
        /// </summary>
        public bool CustomStyle(string styleId)
        {
            if (string.IsNullOrEmpty(styleId)) return true;
            return !builtInStyleIds.Contains(styleId);
        }

        /// <summary>
        /// The list separator of the current culture (e.g. "," or ";"), which Word expects between
        /// the entries of a field switch such as TOC \t "Style,Level,...".
        /// </summary>
        public string ListSeparator()
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            return string.IsNullOrEmpty(separator) ? "," : separator;
        }
    }
}
