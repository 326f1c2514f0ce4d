/*
 * Writes one SpreadsheetML xf element for each qualifying cell of every table in content.xml. A
 * cell qualifies when it is a descendant of the table picked by a name filter and has at least two
 * child elements of a given name. Before any table is read, it counts elements of five kinds in
 * content.xml and of four of those kinds under stylesRoot. Each count is wrapped as a text
 * fragment that every cell shares. For each table it merges the styles that four lookup helpers
 * find for the table's attribute value. For each qualifying cell it opens xf, fills numFmtId
 * through WriteNumFmtIdOfDataStyle, builds further text fragments by redirecting output, and hands
 * everything to WriteMultilineCellXfAlignment before closing xf.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Returns nothing: every result goes to the runtime's output, one xf per qualifying cell, in
    /// table order and then document order within each table. stylesRoot is searched directly with
    /// no null check, so it must not be null. content.xml is fetched again from
    /// runtime.ExternalContext for each separate walk, and a null source only zeroes a count or
    /// skips the main pass.
    /// </summary>
    private static void WriteMultiParagraphCellXfs(XmlQueryRuntime runtime, XPathNavigator stylesRoot)
    {
        // Base URI passed to every GetDataSource, StartRtfConstruction and TextRtfConstruction
        // call below, so "content.xml" and all fragments are resolved against the same location.
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";

        // These sequences and navigators live across loop iterations. Each use hands the previous
        // instance back to CreateOrReuse or SyncToNavigator, so the objects are reused rather than
        // allocated once per table, cell or style.
        XmlQueryNodeSequence tableMatches = null;
        XPathNavigator tableName = null;
        XmlQueryNodeSequence contentFormats1Sequence = null, stylesFormats1Sequence = null, contentFormats2Sequence = null, stylesFormats2Sequence = null;
        XmlQueryNodeSequence contentFormats3Sequence = null, stylesFormats3Sequence = null, contentFormats4Sequence = null, stylesFormats4Sequence = null;
        XmlQueryNodeSequence contentFormats5Sequence = null;
        XmlQueryNodeSequence cellMatches = null;
        XPathNavigator cellName = null;
        XmlQueryNodeSequence cellMatchesAgain = null;
        XPathNavigator cellNameAgain = null;
        XPathNavigator styleName = null, cellStyleName = null, precedingFamily = null, matchFamily = null;
        XPathNavigator contentFamily = null, stylesFamily = null, stylesTextFamily = null, contentTextFamily = null, contentTextFamily2 = null;

        // output starts as the runtime's main writer. Each StartRtfConstruction and
        // EndRtfConstruction below swaps it through the out parameter, so which writer it names
        // depends on which fragment is open at that point.
        XmlQueryOutput output = runtime.Output;

        // First of nine counts that every cell shares. It counts child elements of one name two
        // levels below the content.xml root, across all matching parents.
        int contentCount1 = 0;
        // When the data source is unavailable the whole walk is skipped, and the count stays 0.
        XPathNavigator content1 = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content1 != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content1, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator sections = new ElementContentIterator();
                sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (sections.MoveNext())
                {
                    ElementContentIterator formats = new ElementContentIterator();
                    formats.Create(sections.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(27));
                    while (formats.MoveNext())
                    {
                        contentCount1 = contentCount1 + 1;
                    }
                }
            }
        }
        // The int goes to text through a double, so 3 becomes "3" and a missing content.xml gives
        // "0". The fragment's Value is that string.
        XPathNavigator contentFormats1 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentCount1)), BaseUri);

        // Same count for the same element name, taken from the children of stylesRoot instead of
        // content.xml.
        int stylesCount1 = 0;
        ElementContentIterator stylesSections1 = new ElementContentIterator();
        stylesSections1.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
        while (stylesSections1.MoveNext())
        {
            ElementContentIterator formats = new ElementContentIterator();
            formats.Create(stylesSections1.Current, runtime.GetAtomizedName(26), runtime.GetAtomizedName(27));
            while (formats.MoveNext())
            {
                stylesCount1 = stylesCount1 + 1;
            }
        }
        XPathNavigator stylesFormats1 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stylesCount1)), BaseUri);

        // Second kind: the same pair of walks as the first, with a different element name for the
        // innermost iterator. Each kind's content count is built just before its styles count.
        int contentCount2 = 0;
        XPathNavigator content2 = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content2 != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content2, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator sections = new ElementContentIterator();
                sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (sections.MoveNext())
                {
                    ElementContentIterator formats = new ElementContentIterator();
                    formats.Create(sections.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(27));
                    while (formats.MoveNext())
                    {
                        contentCount2 = contentCount2 + 1;
                    }
                }
            }
        }
        XPathNavigator contentFormats2 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentCount2)), BaseUri);

        int stylesCount2 = 0;
        ElementContentIterator stylesSections2 = new ElementContentIterator();
        stylesSections2.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
        while (stylesSections2.MoveNext())
        {
            ElementContentIterator formats = new ElementContentIterator();
            formats.Create(stylesSections2.Current, runtime.GetAtomizedName(35), runtime.GetAtomizedName(27));
            while (formats.MoveNext())
            {
                stylesCount2 = stylesCount2 + 1;
            }
        }
        XPathNavigator stylesFormats2 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stylesCount2)), BaseUri);

        // Third kind, counted the same way in content.xml and then under stylesRoot.
        int contentCount3 = 0;
        XPathNavigator content3 = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content3 != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content3, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator sections = new ElementContentIterator();
                sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (sections.MoveNext())
                {
                    ElementContentIterator formats = new ElementContentIterator();
                    formats.Create(sections.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(27));
                    while (formats.MoveNext())
                    {
                        contentCount3 = contentCount3 + 1;
                    }
                }
            }
        }
        XPathNavigator contentFormats3 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentCount3)), BaseUri);

        int stylesCount3 = 0;
        ElementContentIterator stylesSections3 = new ElementContentIterator();
        stylesSections3.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
        while (stylesSections3.MoveNext())
        {
            ElementContentIterator formats = new ElementContentIterator();
            formats.Create(stylesSections3.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(27));
            while (formats.MoveNext())
            {
                stylesCount3 = stylesCount3 + 1;
            }
        }
        XPathNavigator stylesFormats3 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stylesCount3)), BaseUri);

        // Fourth kind, again counted first in content.xml and then under stylesRoot.
        int contentCount4 = 0;
        XPathNavigator content4 = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content4 != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content4, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator sections = new ElementContentIterator();
                sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (sections.MoveNext())
                {
                    ElementContentIterator formats = new ElementContentIterator();
                    formats.Create(sections.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(27));
                    while (formats.MoveNext())
                    {
                        contentCount4 = contentCount4 + 1;
                    }
                }
            }
        }
        XPathNavigator contentFormats4 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentCount4)), BaseUri);

        int stylesCount4 = 0;
        ElementContentIterator stylesSections4 = new ElementContentIterator();
        stylesSections4.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
        while (stylesSections4.MoveNext())
        {
            ElementContentIterator formats = new ElementContentIterator();
            formats.Create(stylesSections4.Current, runtime.GetAtomizedName(37), runtime.GetAtomizedName(27));
            while (formats.MoveNext())
            {
                stylesCount4 = stylesCount4 + 1;
            }
        }
        XPathNavigator stylesFormats4 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stylesCount4)), BaseUri);

        // The fifth kind is counted only in content.xml and has no styles counterpart, which makes
        // nine counts in all.
        int contentCount5 = 0;
        XPathNavigator content5 = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content5 != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content5, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator sections = new ElementContentIterator();
                sections.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (sections.MoveNext())
                {
                    ElementContentIterator formats = new ElementContentIterator();
                    formats.Create(sections.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(27));
                    while (formats.MoveNext())
                    {
                        contentCount5 = contentCount5 + 1;
                    }
                }
            }
        }
        XPathNavigator contentFormats5 = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentCount5)), BaseUri);

        // Main pass. It descends three single-name levels of content.xml to reach the table
        // elements, and writes nothing at all when the source is null.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content != null)
        {
            ElementContentIterator documents = new ElementContentIterator();
            documents.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                ElementContentIterator bodies = new ElementContentIterator();
                bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodies.MoveNext())
                {
                    ElementContentIterator spreadsheets = new ElementContentIterator();
                    spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheets.MoveNext())
                    {
                        ElementContentIterator tables = new ElementContentIterator();
                        tables.Create(spreadsheets.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tables.MoveNext())
                        {
                            XPathNavigator table = tables.Current;
                            // CreateOrReuse with no item empties the sequence, so matches from the
                            // previous table never leak into this one.
                            tableMatches = XmlQueryNodeSequence.CreateOrReuse(tableMatches);
                            tableName = SyncToNavigator(tableName, table);
                            // The four lookups run only when the table has this attribute. Without
                            // it tableMatches stays empty, and every cell of the table gets an
                            // empty firstTableStyle.
                            if (tableName.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)))
                            {
                                string name = tableName.Value;
                                // All four helpers receive the same context node and the same
                                // attribute value. Their results are cloned into one sequence so
                                // that duplicates across helpers can be merged afterwards.
                                IList<XPathNavigator> found = FindStylesByName(runtime, table, name);
                                for (int i = 0; i < found.Count; i++)
                                {
                                    tableMatches.AddClone(found[i]);
                                }
                                found = FindStylesByNameSecondDefinition(runtime, table, name);
                                for (int i = 0; i < found.Count; i++)
                                {
                                    tableMatches.AddClone(found[i]);
                                }
                                found = FindStylesByNameThirdDefinition(runtime, table, name);
                                for (int i = 0; i < found.Count; i++)
                                {
                                    tableMatches.AddClone(found[i]);
                                }
                                found = LookupStyleKey4(runtime, table, name);
                                for (int i = 0; i < found.Count; i++)
                                {
                                    tableMatches.AddClone(found[i]);
                                }
                            }
                            // Sorted into document order with duplicates removed, so a style found
                            // by two helpers appears once. Only its first entry feeds
                            // firstTableStyle, while the whole list goes to
                            // WriteMultilineCellXfAlignment.
                            IList<XPathNavigator> tableStyles = runtime.DocOrderDistinct(tableMatches);

                            DescendantIterator cells = new DescendantIterator();
                            // false leaves the table itself out. Matching descendants at any depth
                            // are visited in document order, and nested tables' cells are visited
                            // as well.
                            cells.Create(table, runtime.GetNameFilter(19), false);
                            while (cells.MoveNext())
                            {
                                XPathNavigator cell = cells.Current;
                                // Counting stops at two, so childCount ends as min(children, 2).
                                // For example, 5 children end the loop with 2, and 1 child leaves
                                // 1.
                                int childCount = 0;
                                ElementContentIterator children = new ElementContentIterator();
                                children.Create(cell, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                while (childCount < 2 && children.MoveNext())
                                {
                                    childCount++;
                                }
                                // A cell with zero or one such child gets no xf and none of the
                                // work below.
                                if (childCount < 2)
                                {
                                    continue;
                                }

                                // Opens a fragment that captures what WriteNumFmtIdOfDataStyle
                                // writes. From here until EndRtfConstruction, output names the
                                // fragment writer, not the main one.
                                runtime.StartRtfConstruction(BaseUri, out output);
                                // Text of the first table style in document order, or the empty
                                // string when the table had no match.
                                XPathNavigator firstTableStyle = runtime.TextRtfConstruction(tableStyles.Count > 0 ? tableStyles[0].Value : "", BaseUri);
                                // Each count is wrapped again for every cell because CreateOrReuse
                                // replaces the previous contents. WriteNumFmtIdOfDataStyle takes the counts in ascending
                                // order, content before styles for each kind.
                                contentFormats1Sequence = XmlQueryNodeSequence.CreateOrReuse(contentFormats1Sequence, contentFormats1);
                                stylesFormats1Sequence = XmlQueryNodeSequence.CreateOrReuse(stylesFormats1Sequence, stylesFormats1);
                                contentFormats2Sequence = XmlQueryNodeSequence.CreateOrReuse(contentFormats2Sequence, contentFormats2);
                                stylesFormats2Sequence = XmlQueryNodeSequence.CreateOrReuse(stylesFormats2Sequence, stylesFormats2);
                                contentFormats3Sequence = XmlQueryNodeSequence.CreateOrReuse(contentFormats3Sequence, contentFormats3);
                                stylesFormats3Sequence = XmlQueryNodeSequence.CreateOrReuse(stylesFormats3Sequence, stylesFormats3);
                                contentFormats4Sequence = XmlQueryNodeSequence.CreateOrReuse(contentFormats4Sequence, contentFormats4);
                                stylesFormats4Sequence = XmlQueryNodeSequence.CreateOrReuse(stylesFormats4Sequence, stylesFormats4);
                                contentFormats5Sequence = XmlQueryNodeSequence.CreateOrReuse(contentFormats5Sequence, contentFormats5);
                                WriteNumFmtIdOfDataStyle(runtime, cell, firstTableStyle, contentFormats1Sequence, stylesFormats1Sequence, contentFormats2Sequence, stylesFormats2Sequence, contentFormats3Sequence, stylesFormats3Sequence, contentFormats4Sequence, stylesFormats4Sequence, contentFormats5Sequence);
                                // The whole text of the fragment becomes numFmtId. If WriteNumFmtIdOfDataStyle writes
                                // nothing, the attribute is empty.
                                XPathNavigator numberFormat = runtime.EndRtfConstruction(out output);

                                // Written on the main writer that EndRtfConstruction just
                                // restored. The element stays open through the three fragments
                                // built below, until the end of this cell's iteration.
                                output.WriteStartElement("", "xf", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                // The three prefixes are declared again on every xf this method
                                // writes.
                                output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                                output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                // Attributes are written unchecked and must all precede any child
                                // content of xf. That is why numFmtId has to be known before the
                                // element starts.
                                output.WriteStartAttributeUnchecked("numFmtId");
                                output.WriteStringUnchecked(numberFormat.Value);
                                output.WriteEndAttributeUnchecked();
                                // fontId, fillId, borderId and xfId are the constant "0" for every
                                // xf written here, whatever the cell's styles are.
                                output.WriteStartAttributeUnchecked("fontId");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked("fillId");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked("borderId");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked("xfId");
                                output.WriteStringUnchecked("0");
                                output.WriteEndAttributeUnchecked();

                                // Second fragment, holding the cell's style index as text.
                                // Meanwhile the xf start tag waits on the main writer.
                                runtime.StartRtfConstruction(BaseUri, out output);
                                // Same four lookups as for the table, keyed by the cell's own
                                // attribute. A cell without that attribute yields an empty list
                                // and takes the fallback branch.
                                cellMatches = XmlQueryNodeSequence.CreateOrReuse(cellMatches);
                                cellName = SyncToNavigator(cellName, cell);
                                if (cellName.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)))
                                {
                                    string name = cellName.Value;
                                    IList<XPathNavigator> found = FindStylesByName(runtime, cell, name);
                                    for (int i = 0; i < found.Count; i++)
                                    {
                                        cellMatches.AddClone(found[i]);
                                    }
                                    found = FindStylesByNameSecondDefinition(runtime, cell, name);
                                    for (int i = 0; i < found.Count; i++)
                                    {
                                        cellMatches.AddClone(found[i]);
                                    }
                                    found = FindStylesByNameThirdDefinition(runtime, cell, name);
                                    for (int i = 0; i < found.Count; i++)
                                    {
                                        cellMatches.AddClone(found[i]);
                                    }
                                    found = LookupStyleKey4(runtime, cell, name);
                                    for (int i = 0; i < found.Count; i++)
                                    {
                                        cellMatches.AddClone(found[i]);
                                    }
                                }
                                // An empty de-duplicated list selects the fallback search below.
                                // Otherwise each match contributes a position.
                                if (runtime.DocOrderDistinct(cellMatches).Count == 0)
                                {
                                    ElementContentIterator sections = new ElementContentIterator();
                                    // This searches the styles part, not content.xml. Nothing is
                                    // written unless a style there matches.
                                    sections.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                                    while (sections.MoveNext())
                                    {
                                        ElementContentIterator styles = new ElementContentIterator();
                                        // Iterates style elements that are children of each child
                                        // of stylesRoot selected by the name filter.
                                        styles.Create(sections.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                        while (styles.MoveNext())
                                        {
                                            styleName = SyncToNavigator(styleName, styles.Current);
                                            // Styles without this attribute cannot match and are
                                            // skipped.
                                            if (styleName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)))
                                            {
                                                string value = styleName.Value;
                                                cellStyleName = SyncToNavigator(cellStyleName, cell);
                                                // The cell's attribute is read again for each style.
                                                // When it is absent the comparison is made against
                                                // the empty string. string.Equals here is ordinal
                                                // and case-sensitive.
                                                if (string.Equals(value, runtime.TextRtfConstruction(cellStyleName.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)) ? cellStyleName.Value : "", BaseUri).Value))
                                                {
                                                    // This is the fragment writer opened above, so the
                                                    // number goes into cellStyleIndex and not into the
                                                    // xf element.
                                                    XmlQueryOutput positionOutput = output;
                                                    int position = 0;
                                                    PrecedingSiblingDocOrderIterator previous = new PrecedingSiblingDocOrderIterator();
                                                    // Counts earlier siblings that pass the name filter
                                                    // and whose attribute equals "table-cell". Siblings
                                                    // with any other value are passed over without
                                                    // counting.
                                                    previous.Create(styles.Current, runtime.GetNameFilter(6));
                                                    while (previous.MoveNext())
                                                    {
                                                        precedingFamily = SyncToNavigator(precedingFamily, previous.Current);
                                                        if (precedingFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(precedingFamily.Value, "table-cell"))
                                                        {
                                                            position = position + 1;
                                                        }
                                                    }
                                                    // The index is 1-based. Two counted siblings give 2
                                                    // + 1, written as "3". Each matching style appends
                                                    // its own number with no separator.
                                                    positionOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(position) + 1d));
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The match list is rebuilt into a separate sequence, because
                                    // cellMatches was only checked for emptiness and never walked.
                                    cellMatchesAgain = XmlQueryNodeSequence.CreateOrReuse(cellMatchesAgain);
                                    cellNameAgain = SyncToNavigator(cellNameAgain, cell);
                                    if (cellNameAgain.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(8)))
                                    {
                                        string name = cellNameAgain.Value;
                                        IList<XPathNavigator> found = FindStylesByName(runtime, cell, name);
                                        for (int i = 0; i < found.Count; i++)
                                        {
                                            cellMatchesAgain.AddClone(found[i]);
                                        }
                                        found = FindStylesByNameSecondDefinition(runtime, cell, name);
                                        for (int i = 0; i < found.Count; i++)
                                        {
                                            cellMatchesAgain.AddClone(found[i]);
                                        }
                                        found = FindStylesByNameThirdDefinition(runtime, cell, name);
                                        for (int i = 0; i < found.Count; i++)
                                        {
                                            cellMatchesAgain.AddClone(found[i]);
                                        }
                                        found = LookupStyleKey4(runtime, cell, name);
                                        for (int i = 0; i < found.Count; i++)
                                        {
                                            cellMatchesAgain.AddClone(found[i]);
                                        }
                                    }
                                    // Each distinct match, taken in document order, appends its
                                    // 1-based position among earlier "table-cell" siblings to the
                                    // open fragment.
                                    IList<XPathNavigator> matchedStyles = runtime.DocOrderDistinct(cellMatchesAgain);
                                    for (int i = 0; i < matchedStyles.Count; i++)
                                    {
                                        XPathNavigator matchedStyle = matchedStyles[i];
                                        XmlQueryOutput positionOutput = output;
                                        int position = 0;
                                        PrecedingSiblingDocOrderIterator previous = new PrecedingSiblingDocOrderIterator();
                                        previous.Create(matchedStyle, runtime.GetNameFilter(6));
                                        while (previous.MoveNext())
                                        {
                                            matchFamily = SyncToNavigator(matchFamily, previous.Current);
                                            if (matchFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(matchFamily.Value, "table-cell"))
                                            {
                                                position = position + 1;
                                            }
                                        }
                                        // A match with no counted preceding siblings writes "1".
                                        positionOutput.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(position) + 1d));
                                    }
                                }
                                // Restores the main writer. The fragment's text is the numbers
                                // written above joined together, or empty when nothing matched.
                                XPathNavigator cellStyleIndex = runtime.EndRtfConstruction(out output);

                                // Only the first matching descendant of the table is passed to
                                // ApplyColumnStyleTemplates, with 1 and "1" as its further arguments. When the table has
                                // no such descendant, the fragment stays empty.
                                runtime.StartRtfConstruction(BaseUri, out output);
                                DescendantIterator firstMatch = new DescendantIterator();
                                firstMatch.Create(table, runtime.GetNameFilter(42), false);
                                if (firstMatch.MoveNext())
                                {
                                    // Anything ApplyColumnStyleTemplates writes lands in the open
                                    // fragment, because output was redirected just before.
                                    ApplyColumnStyleTemplates(runtime, firstMatch.Current, XsltConvert.ToDouble(1), runtime.TextRtfConstruction("1", BaseUri));
                                }
                                // Restores the main writer, with xf still open.
                                XPathNavigator firstMatchResult = runtime.EndRtfConstruction(out output);

                                // Counts child elements of content.xml styles whose attribute is
                                // "table-cell". The count does not depend on the cell, so every
                                // cell gets the same value. A null source leaves it 0.
                                int cellPropertiesCount = 0;
                                XPathNavigator cellContent = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
                                if (cellContent != null)
                                {
                                    ElementContentIterator contentDocuments = new ElementContentIterator();
                                    contentDocuments.Create(cellContent, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                                    while (contentDocuments.MoveNext())
                                    {
                                        ElementContentIterator sections = new ElementContentIterator();
                                        sections.Create(contentDocuments.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (sections.MoveNext())
                                        {
                                            ElementContentIterator styles = new ElementContentIterator();
                                            styles.Create(sections.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                            while (styles.MoveNext())
                                            {
                                                contentFamily = SyncToNavigator(contentFamily, styles.Current);
                                                if (contentFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(contentFamily.Value, "table-cell"))
                                                {
                                                    ElementContentIterator properties = new ElementContentIterator();
                                                    properties.Create(styles.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                                                    while (properties.MoveNext())
                                                    {
                                                        cellPropertiesCount = cellPropertiesCount + 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                XPathNavigator cellPropertiesInContent = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(cellPropertiesCount)), BaseUri);

                                // Counts child elements of styles under stylesRoot whose attribute
                                // is "table-cell" or "text". Styles without the attribute, or with
                                // any other value, are skipped. For example, one "table-cell"
                                // style with one such child and one "text" style with two children
                                // give "3".
                                int stylesTextCount = 0;
                                ElementContentIterator stylesSections = new ElementContentIterator();
                                stylesSections.Create(stylesRoot, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                                while (stylesSections.MoveNext())
                                {
                                    ElementContentIterator styles = new ElementContentIterator();
                                    styles.Create(stylesSections.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                    while (styles.MoveNext())
                                    {
                                        stylesFamily = SyncToNavigator(stylesFamily, styles.Current);
                                        if (!(stylesFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(stylesFamily.Value, "table-cell")))
                                        {
                                            stylesTextFamily = SyncToNavigator(stylesTextFamily, styles.Current);
                                            // Reached only for styles that are not "table-cell".
                                            // continue skips the property count for anything that
                                            // is not "text" either.
                                            if (!stylesTextFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) || !string.Equals(stylesTextFamily.Value, "text"))
                                            {
                                                continue;
                                            }
                                        }
                                        ElementContentIterator properties = new ElementContentIterator();
                                        properties.Create(styles.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                                        while (properties.MoveNext())
                                        {
                                            stylesTextCount = stylesTextCount + 1;
                                        }
                                    }
                                }
                                XPathNavigator textPropertiesInStyles = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(stylesTextCount)), BaseUri);

                                // Same "table-cell" or "text" rule as the stylesRoot count,
                                // applied to content.xml styles. A null source leaves it 0.
                                int contentTextCount = 0;
                                XPathNavigator textContent = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
                                if (textContent != null)
                                {
                                    ElementContentIterator contentDocuments = new ElementContentIterator();
                                    contentDocuments.Create(textContent, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                                    while (contentDocuments.MoveNext())
                                    {
                                        ElementContentIterator sections = new ElementContentIterator();
                                        sections.Create(contentDocuments.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                                        while (sections.MoveNext())
                                        {
                                            ElementContentIterator styles = new ElementContentIterator();
                                            styles.Create(sections.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                            while (styles.MoveNext())
                                            {
                                                contentTextFamily = SyncToNavigator(contentTextFamily, styles.Current);
                                                if (!(contentTextFamily.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(contentTextFamily.Value, "table-cell")))
                                                {
                                                    contentTextFamily2 = SyncToNavigator(contentTextFamily2, styles.Current);
                                                    if (!contentTextFamily2.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) || !string.Equals(contentTextFamily2.Value, "text"))
                                                    {
                                                        continue;
                                                    }
                                                }
                                                ElementContentIterator properties = new ElementContentIterator();
                                                properties.Create(styles.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                                                while (properties.MoveNext())
                                                {
                                                    contentTextCount = contentTextCount + 1;
                                                }
                                            }
                                        }
                                    }
                                }

                                // WriteMultilineCellXfAlignment takes the shared counts in the reverse of iv's order, running
                                // from contentFormats5 down to contentFormats1. Reordering them
                                // silently swaps values between kinds. WriteMultilineCellXfAlignment writes while the xf
                                // element is still open, so its output ends up inside that
                                // element.
                                WriteMultilineCellXfAlignment(runtime, cell, numberFormat, cellStyleIndex, tableStyles, firstMatchResult, cellPropertiesInContent, textPropertiesInStyles, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(contentTextCount)), BaseUri), contentFormats5, stylesFormats4, contentFormats4, stylesFormats3, contentFormats3, stylesFormats2, contentFormats2, stylesFormats1, contentFormats1);
                                // Closes the xf opened for this cell after the alignment output,
                                // so each qualifying cell yields one complete xf element.
                                output.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }
    }
}
