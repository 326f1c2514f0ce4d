/*
 * Writes the spreadsheet numFmts element and numbers its format entries. It counts format elements
 * of six kinds, once in the content document given as navigator and once in a styles.xml data
 * source. The ten non-text counts are wrapped as text fragments, so they can be passed along and
 * read back as numbers. Their sum, plus the two text counts, becomes the count attribute, and the
 * entries are then written group by group. Each group's first id is derived from the counts of the
 * groups ahead of it. Counting and writing walk the same root, container and format element path,
 * so the ids line up with the count only while both use the same names.
 */
using System;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Base URI for every text fragment built here and for resolving the styles.xml data source.
    /// </summary>
    private const string NumberFormatStylesheetUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";

    /// <summary>
    /// The namespace declarations and the count attribute are written before WriteNumberFormatList
    /// adds any child content, because an element's attributes cannot follow its children.
    /// </summary>
    private static void WriteNumberFormats(XmlQueryRuntime runtime, XPathNavigator navigator)
    {
        XmlQueryOutput results = runtime.Output;
        results.WriteStartElement("", "numFmts", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        results.WriteNamespaceDeclaration("xlink", @"http://www.w3.org/1999/xlink");
        results.WriteNamespaceDeclaration("pzip", @"urn:lanlebex:xmlns:post-processings:zip");
        results.WriteNamespaceDeclaration("office", @"urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // Each kind is counted in the content document and again in the styles part, and the pairs
        // are kept apart because every pair fixes where the next group's ids begin.
        XPathNavigator countNumber = CountAsFragment(runtime, CountContentNumberFormats(runtime, navigator, 26));
        XPathNavigator countStyleNumber = CountAsFragment(runtime, CountStylesNumberFormats(runtime, 26));
        XPathNavigator countPercentage = CountAsFragment(runtime, CountContentNumberFormats(runtime, navigator, 35));
        XPathNavigator countStylePercentage = CountAsFragment(runtime, CountStylesNumberFormats(runtime, 35));
        XPathNavigator countCurrency = CountAsFragment(runtime, CountContentNumberFormats(runtime, navigator, 36));
        XPathNavigator countStyleCurrency = CountAsFragment(runtime, CountStylesNumberFormats(runtime, 36));
        XPathNavigator countDate = CountAsFragment(runtime, CountContentNumberFormats(runtime, navigator, 37));
        XPathNavigator countStyleDate = CountAsFragment(runtime, CountStylesNumberFormats(runtime, 37));
        XPathNavigator countTime = CountAsFragment(runtime, CountContentNumberFormats(runtime, navigator, 38));
        XPathNavigator countStyleTime = CountAsFragment(runtime, CountStylesNumberFormats(runtime, 38));
        results.WriteStartAttribute("", "count", @"");
        // The total is the sum of all ten counts, each read back as a number from its text
        // fragment, and of the text styles of both parts. For example, 3 content number styles,
        // 2 shared number styles and 1 percentage style give count="6".
        results.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + XsltConvert.ToDouble(countDate.Value) + XsltConvert.ToDouble(countStyleDate.Value) + XsltConvert.ToDouble(countTime.Value) + XsltConvert.ToDouble(countStyleTime.Value) + CountContentNumberFormats(runtime, navigator, 34) + CountStylesNumberFormats(runtime, 34)));
        results.WriteEndAttribute();
        SpreadsheetConverter2Oox.WriteNumberFormatList(runtime, navigator, countStyleTime, countTime, countStyleDate, countDate, countStyleCurrency, countCurrency, countStylePercentage, countPercentage, countStyleNumber, countNumber);
        results.WriteEndElement();
    }

    private static XPathNavigator CountAsFragment(XmlQueryRuntime runtime, int count)
    {
        return runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(count)), NumberFormatStylesheetUri);
    }

    private static int CountContentNumberFormats(XmlQueryRuntime runtime, XPathNavigator navigator, int styleName)
    {
        // Content formats sit under root name 46 and container name 24, while the styles part uses
        // 126 and 128.
        return CountNumberFormatElements(runtime, navigator, 46, 24, styleName);
    }

    private static int CountStylesNumberFormats(XmlQueryRuntime runtime, int styleName)
    {
        // When styles.xml yields no navigator, every styles count is 0, so the total and the ids
        // cover the content document alone.
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", NumberFormatStylesheetUri);
        if (stylesDocument == null)
        {
            return 0;
        }

        return CountNumberFormatElements(runtime, stylesDocument, 126, 128, styleName);
    }

    private static int CountNumberFormatElements(XmlQueryRuntime runtime, XPathNavigator document, int rootName, int containerName, int styleName)
    {
        // The iterators are structs created once and re-Created for each parent, so each inner
        // walk restarts from the current outer node.
        ElementContentIterator roots = default(ElementContentIterator);
        ElementContentIterator containers = default(ElementContentIterator);
        ElementContentIterator formats = default(ElementContentIterator);
        int count = 0;
        // Walks child elements three levels deep: roots of the document, containers of each root,
        // then format elements of the requested name in the namespace at index 27.
        roots.Create(document, runtime.GetAtomizedName(rootName), runtime.GetAtomizedName(1));
        while (roots.MoveNext())
        {
            containers.Create(roots.Current, runtime.GetAtomizedName(containerName), runtime.GetAtomizedName(1));
            while (containers.MoveNext())
            {
                formats.Create(containers.Current, runtime.GetAtomizedName(styleName), runtime.GetAtomizedName(27));
                while (formats.MoveNext())
                {
                    // Matches from every container add up, so two containers with two matches each
                    // give 4, and a document with no matching root gives 0.
                    count++;
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Passes every argument on unchanged.
    /// </summary>
    private static void WriteNumberFormatList(XmlQueryRuntime runtime, XPathNavigator navigator, XPathNavigator countStyleTime, XPathNavigator countTime, XPathNavigator countStyleDate, XPathNavigator countDate, XPathNavigator countStyleCurrency, XPathNavigator countCurrency, XPathNavigator countStylePercentage, XPathNavigator countPercentage, XPathNavigator countStyleNumber, XPathNavigator countNumber)
    {
        SpreadsheetConverter2Oox.WriteNumberFormatEntries(runtime, navigator, countStyleTime, countTime, countStyleDate, countDate, countStyleCurrency, countCurrency, countStylePercentage, countPercentage, countStyleNumber, countNumber);
    }

    private static void WriteNumberFormatEntries(XmlQueryRuntime runtime, XPathNavigator navigator, XPathNavigator countStyleTime, XPathNavigator countTime, XPathNavigator countStyleDate, XPathNavigator countDate, XPathNavigator countStyleCurrency, XPathNavigator countCurrency, XPathNavigator countStylePercentage, XPathNavigator countPercentage, XPathNavigator countStyleNumber, XPathNavigator countNumber)
    {
        // Content number formats take ids from 1.
        WriteFirstContentNumberFormats(runtime, navigator, 26, "1");
        // Text styles take the ids after those of all the other groups, content.xml before the styles part.
        double textStyleId = XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + XsltConvert.ToDouble(countDate.Value) + XsltConvert.ToDouble(countStyleDate.Value) + XsltConvert.ToDouble(countTime.Value) + XsltConvert.ToDouble(countStyleTime.Value) + 1d;
        WriteFirstContentNumberFormats(runtime, navigator, 34, XsltConvert.ToString(textStyleId));
        WriteFirstStylesNumberFormats(runtime, 34, XsltConvert.ToString(textStyleId + CountContentNumberFormats(runtime, navigator, 34)));
        // Styles-part number formats follow the content ones, so with countNumber 3 they start at
        // 4.
        WriteFirstStylesNumberFormats(runtime, 26, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + 1d));
        // With 3 content number formats, 2 shared ones and so on, content percentages start at 3 +
        // 2 + 1 = 6.
        WriteFirstContentNumberFormats(runtime, navigator, 35, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + 1d));
        // Continuing the example with 1 content percentage, styles-part percentages start at 7.
        WriteFirstStylesNumberFormats(runtime, 35, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + 1d));
        // Each later start adds one more count in the same order: number, percentage, currency,
        // date, time.
        WriteFirstContentNumberFormats(runtime, navigator, 36, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + 1d));
        WriteFirstStylesNumberFormats(runtime, 36, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + 1d));
        WriteFirstContentNumberFormats(runtime, navigator, 37, XsltConvert.ToString(XsltConvert.ToDouble(countNumber.Value) + XsltConvert.ToDouble(countStyleNumber.Value) + XsltConvert.ToDouble(countPercentage.Value) + XsltConvert.ToDouble(countStylePercentage.Value) + XsltConvert.ToDouble(countCurrency.Value) + XsltConvert.ToDouble(countStyleCurrency.Value) + 1d));
        // The date-style and time groups are left to WriteDateAndTimeNumberFormats, which receives
        // all ten counts to derive their starting ids.
        SpreadsheetConverter2Oox.WriteDateAndTimeNumberFormats(runtime, navigator, countNumber, countStyleNumber, countPercentage, countStylePercentage, countCurrency, countStyleCurrency, countDate, countStyleDate, countTime, countStyleTime);
    }

    private static void WriteFirstContentNumberFormats(XmlQueryRuntime runtime, XPathNavigator navigator, int styleName, string formatId)
    {
        WriteFirstNumberFormats(runtime, navigator, 46, 24, styleName, formatId);
    }

    /// <summary>
    /// When there is no styles.xml, nothing is written for the styles part, which matches the 0 its
    /// count step returns.
    /// </summary>
    private static void WriteFirstStylesNumberFormats(XmlQueryRuntime runtime, int styleName, string formatId)
    {
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", NumberFormatStylesheetUri);
        if (stylesDocument != null)
        {
            WriteFirstNumberFormats(runtime, stylesDocument, 126, 128, styleName, formatId);
        }
    }

    private static void WriteFirstNumberFormats(XmlQueryRuntime runtime, XPathNavigator document, int rootName, int containerName, int styleName, string formatId)
    {
        ElementContentIterator roots = default(ElementContentIterator);
        ElementContentIterator containers = default(ElementContentIterator);
        ElementContentIterator formats = default(ElementContentIterator);
        roots.Create(document, runtime.GetAtomizedName(rootName), runtime.GetAtomizedName(1));
        while (roots.MoveNext())
        {
            containers.Create(roots.Current, runtime.GetAtomizedName(containerName), runtime.GetAtomizedName(1));
            while (containers.MoveNext())
            {
                formats.Create(containers.Current, runtime.GetAtomizedName(styleName), runtime.GetAtomizedName(27));
                // Only the first matching format element in each container is handed on, not every
                // match.
                if (formats.MoveNext())
                {
                    // The start id travels as a new text fragment, and the empty last argument is
                    // passed unchanged.
                    SpreadsheetConverter2Oox.WriteNumberFormatsOfKind(runtime, formats.Current, runtime.TextRtfConstruction(formatId, NumberFormatStylesheetUri), "");
                }
            }
        }
    }
}
