/*
 * Writes, as text, the number-format id that the style named by numStyle gets in the numFmts list.
 * The name is tried against one group after another: the four key lookups, text styles of the
 * current document, shared number styles from styles.xml, percentages, shared percentages, shared
 * text styles, currencies, shared currencies, dates, shared dates, times and shared times. The
 * first group with a match sets the id. The id is that match's count of preceding matching
 * siblings plus 1, plus the counts of every group whose ids come earlier. The count parameters and
 * WriteNumberFormatEntries must keep the same group order, or the id written here points at a
 * different entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
    private static void WriteNumFmtIdOfDataStyle(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator numStyle, IList<XPathItem> numStyleCount, IList<XPathItem> styleNumStyleCount, IList<XPathItem> percentStyleCount, IList<XPathItem> stylePercentStyleCount, IList<XPathItem> currencyStyleCount, IList<XPathItem> styleCurrencyStyleCount, IList<XPathItem> dateStyleCount, IList<XPathItem> styleDateStyleCount, IList<XPathItem> timeStyleCount)
    {
        XmlQueryOutput output = runtime.Output;
        string styleName = numStyle.Value;

        // Returns every element with the given name index in namespace 27, under root 126 and
        // container 128 of styles.xml, whose attribute 10 in namespace 15 equals the style name.
        // This is the same path CountStylesNumberFormats counts, so a match's position agrees with
        // the group counts.
        Func<int, List<XPathNavigator>> findStyles = delegate (int styleElement)
        {
            List<XPathNavigator> found = new List<XPathNavigator>();
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            // When no styles.xml document is returned, the list stays empty and the caller falls
            // through to the next group. This agrees with the zero count CountStylesNumberFormats
            // gives in that case.
            if (stylesDocument != null)
            {
                ElementContentIterator documentStyles = default(ElementContentIterator);
                ElementContentIterator officeStyles = default(ElementContentIterator);
                ElementContentIterator styles = default(ElementContentIterator);
                XPathNavigator attribute = null;
                documentStyles.Create(stylesDocument, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
                while (documentStyles.MoveNext())
                {
                    officeStyles.Create(documentStyles.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                    while (officeStyles.MoveNext())
                    {
                        styles.Create(officeStyles.Current, runtime.GetAtomizedName(styleElement), runtime.GetAtomizedName(27));
                        while (styles.MoveNext())
                        {
                            // One navigator is reused and moved onto each candidate element, so
                            // the attribute test does not disturb the iterator.
                            attribute = SyncToNavigator(attribute, styles.Current);
                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, numStyle.Value))
                            {
                                // The iterator's current navigator moves on with the next
                                // MoveNext, so a clone is stored to keep this element's position.
                                found.Add(styles.Current.Clone());
                            }
                        }
                    }
                }
            }
            return found;
        };

        // Counts the preceding siblings of node that pass the name filter. Adding 1 turns this
        // into the node's 1-based place in its group, so a node with two matching siblings before
        // it has place 3.
        Func<XPathNavigator, int, int> countPreceding = delegate (XPathNavigator node, int filter)
        {
            PrecedingSiblingDocOrderIterator siblings = default(PrecedingSiblingDocOrderIterator);
            siblings.Create(node, runtime.GetNameFilter(filter));
            int count = 0;
            while (siblings.MoveNext())
            {
                count = count + 1;
            }
            return count;
        };

        // Text styles take the ids after those of all the other kinds, content.xml before styles.xml, as
        // WriteNumberFormatEntries writes them.
        double idsBeforeTextStyles = XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount) + XsltConvert.ToDouble(styleCurrencyStyleCount) + XsltConvert.ToDouble(dateStyleCount) + XsltConvert.ToDouble(styleDateStyleCount) + XsltConvert.ToDouble(timeStyleCount) + CountStylesNumberFormats(runtime, 38);

        // The four key lookups are gathered into one sequence. DocOrderDistinct then puts it in
        // document order and drops duplicates, so a style found by more than one key gives a
        // single id.
        XmlQueryNodeSequence sequence = XmlQueryNodeSequence.CreateOrReuse(null);
        foreach (XPathNavigator node in LookupNumberKey1(runtime, current, styleName))
        {
            sequence.AddClone(node);
        }
        foreach (XPathNavigator node in LookupNumberKey2(runtime, current, styleName))
        {
            sequence.AddClone(node);
        }
        foreach (XPathNavigator node in LookupNumberKey3(runtime, current, styleName))
        {
            sequence.AddClone(node);
        }
        foreach (XPathNavigator node in LookupNumberKey4(runtime, current, styleName))
        {
            sequence.AddClone(node);
        }
        IList<XPathNavigator> dataStyles = runtime.DocOrderDistinct(sequence);

        // The other groups are searched only when no key lookup matches.
        if (dataStyles.Count == 0)
        {
            // Text styles are searched second, but their id uses idsBeforeTextStyles, because
            // text-style ids follow all the other groups.
            IList<XPathNavigator> numberStyles = FindTextStylesByName(runtime, current, numStyle.Value);
            if (numberStyles.Count == 0)
            {
                List<XPathNavigator> matches = findStyles(26);
                if (matches.Count != 0)
                {
                    foreach (XPathNavigator match in matches)
                    {
                        // Shared number styles take only numStyleCount as their offset. With
                        // numStyleCount 3 and one matching sibling before the match, the id is 1 +
                        // 1 + 3 = 5.
                        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 14)) + 1d + XsltConvert.ToDouble(numStyleCount)));
                    }
                }
                else
                {
                    // Each deeper else level tests one more group, and its offset adds one more
                    // count parameter, in the order the parameters are declared.
                    IList<XPathNavigator> percentStyles = FindPercentageStylesByName(runtime, current, numStyle.Value);
                    if (percentStyles.Count == 0)
                    {
                        matches = findStyles(35);
                        if (matches.Count != 0)
                        {
                            foreach (XPathNavigator match in matches)
                            {
                                // With numStyleCount 3, styleNumStyleCount 2, percentStyleCount 1
                                // and no matching sibling before the match, the id is 0 + 1 + 3 +
                                // 2 + 1 = 7.
                                output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 21)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount)));
                            }
                        }
                        else
                        {
                            // Shared text styles are searched before currencies even though their
                            // ids come last. Only the offset depends on the id order, not the
                            // search order.
                            matches = findStyles(34);
                            if (matches.Count != 0)
                            {
                                foreach (XPathNavigator match in matches)
                                {
                                    // Text styles of content.xml take ids before the shared text
                                    // styles, so their count is added on top of
                                    // idsBeforeTextStyles. When no content.xml document is
                                    // returned, that count is 0. With idsBeforeTextStyles 10 and 2
                                    // content text styles, the first shared text style gets 0 + 1
                                    // + 10 + 2 = 13.
                                    XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
                                    output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 20)) + 1d + idsBeforeTextStyles + (content != null ? CountContentNumberFormats(runtime, content, 34) : 0)));
                                }
                            }
                            else
                            {
                                IList<XPathNavigator> currencyStyles = FindCurrencyStylesByName(runtime, current, numStyle.Value);
                                if (currencyStyles.Count == 0)
                                {
                                    matches = findStyles(36);
                                    if (matches.Count != 0)
                                    {
                                        foreach (XPathNavigator match in matches)
                                        {
                                            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 22)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount)));
                                        }
                                    }
                                    else
                                    {
                                        IList<XPathNavigator> dateStyles = FindDateStylesByName(runtime, current, numStyle.Value);
                                        if (dateStyles.Count == 0)
                                        {
                                            matches = findStyles(37);
                                            if (matches.Count != 0)
                                            {
                                                foreach (XPathNavigator match in matches)
                                                {
                                                    output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 23)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount) + XsltConvert.ToDouble(styleCurrencyStyleCount) + XsltConvert.ToDouble(dateStyleCount)));
                                                }
                                            }
                                            else
                                            {
                                                IList<XPathNavigator> timeStyles = FindTimeStylesByName(runtime, current, numStyle.Value);
                                                if (timeStyles.Count == 0)
                                                {
                                                    matches = findStyles(38);
                                                    if (matches.Count != 0)
                                                    {
                                                        foreach (XPathNavigator match in matches)
                                                        {
                                                            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(match, 24)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount) + XsltConvert.ToDouble(styleCurrencyStyleCount) + XsltConvert.ToDouble(dateStyleCount) + XsltConvert.ToDouble(styleDateStyleCount) + XsltConvert.ToDouble(timeStyleCount)));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // When no group holds the name, "0" is written as
                                                        // the id.
                                                        output.WriteString("0");
                                                    }
                                                }
                                                else
                                                {
                                                    foreach (XPathNavigator style in timeStyles)
                                                    {
                                                        // The offset for a time style ends at
                                                        // styleDateStyleCount. timeStyleCount is added only
                                                        // for the shared time styles, which follow these.
                                                        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 24)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount) + XsltConvert.ToDouble(styleCurrencyStyleCount) + XsltConvert.ToDouble(dateStyleCount) + XsltConvert.ToDouble(styleDateStyleCount)));
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (XPathNavigator style in dateStyles)
                                            {
                                                output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 23)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount) + XsltConvert.ToDouble(currencyStyleCount) + XsltConvert.ToDouble(styleCurrencyStyleCount)));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (XPathNavigator style in currencyStyles)
                                    {
                                        output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 22)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount) + XsltConvert.ToDouble(percentStyleCount) + XsltConvert.ToDouble(stylePercentStyleCount)));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (XPathNavigator style in percentStyles)
                        {
                            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 21)) + 1d + XsltConvert.ToDouble(numStyleCount) + XsltConvert.ToDouble(styleNumStyleCount)));
                        }
                    }
                }
            }
            else
            {
                foreach (XPathNavigator style in numberStyles)
                {
                    // With idsBeforeTextStyles 10, the first matching text style gets 0 + 1 + 10 =
                    // 11.
                    output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 20)) + 1d + idsBeforeTextStyles));
                }
            }
        }
        else
        {
            foreach (XPathNavigator style in dataStyles)
            {
                // Key matches have no offset, so the first such sibling gets id 1. This matches
                // the "1" that WriteNumberFormatEntries gives its first group.
                output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(countPreceding(style, 14)) + 1d));
            }
        }
    }
}
