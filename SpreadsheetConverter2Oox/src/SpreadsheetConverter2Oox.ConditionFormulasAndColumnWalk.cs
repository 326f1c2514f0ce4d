/*
 * Translates the formulas of conditional formats and walks spreadsheet column elements to find the
 * last column number each one covers. TranslateConditionFormula splits a plain comparison at its
 * operator. It runs each side through WriteTranslatedFormula and captures each result in a result
 * tree fragment before joining them. CheckCollapsedLastColumn computes the last column of the
 * current element from its repeat attribute and from the generator read out of meta.xml. It then
 * stops, passes the next column number to ApplyColumnWalkModeTemplates for the following column
 * element, or writes result. The helpers below share that arithmetic and the sibling lookups.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Writes nothing when the formula starts with a single quote or contains an opening
    /// parenthesis. Otherwise it translates the formula and keeps the operator text untranslated
    /// between the two sides.
    /// </summary>
    private static void TranslateConditionFormula(XmlQueryRuntime runtime, XPathNavigator input, string formula, string @operator, IList<XPathNavigator> tableName)
    {
        XmlQueryNodeSequence lhs = default(XmlQueryNodeSequence), rhs = default(XmlQueryNodeSequence);
        XmlQueryItemSequence idx = default(XmlQueryItemSequence);
        XmlQueryOutput output = runtime.Output;
        if (!XsltFunctions.StartsWith(formula, runtime.TextRtfConstruction("'", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl").Value)
            && !XsltFunctions.Contains(formula, "("))
        {
            if (!string.Equals(@operator, ""))
            {
                // crt keeps the enclosing output so the joined text lands there once both sides
                // have been captured. Each StartRtfConstruction redirects output into a fresh
                // buffer until the matching EndRtfConstruction restores it.
                output.StartElementContentUnchecked();
                XmlQueryOutput crt = output;
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl", out output);
                XmlQueryRuntime variable = runtime;
                XPathNavigator navigator = input;
                // Only the first occurrence of the operator splits the formula: "A1>B2" with ">"
                // gives a left part "A1" and a right part "B2". If the operator does not occur,
                // XPath substring-before and substring-after both give an empty string.
                lhs = XmlQueryNodeSequence.CreateOrReuse(lhs, runtime.TextRtfConstruction(XsltFunctions.SubstringBefore(formula, @operator), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"));
                WriteTranslatedFormula(variable, navigator, lhs, tableName);
                // Reading the left fragment out here also restores output before the right side's
                // fragment is started.
                string lhs1 = runtime.EndRtfConstruction(out output).Value;
                string rhs1 = @operator;
                runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl", out output);
                XmlQueryRuntime variable1 = runtime;
                XPathNavigator navigator1 = input;
                rhs = XmlQueryNodeSequence.CreateOrReuse(rhs, runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(formula, @operator), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"));
                WriteTranslatedFormula(variable1, navigator1, rhs, tableName);
                // Joins the translated left side, the operator as given and the translated right
                // side, for example T(A1) + ">" + T(B2), as one text node on the enclosing output.
                crt.WriteStringUnchecked(lhs1 + rhs1 + runtime.EndRtfConstruction(out output).Value);
            }
            else
            {
                // With an empty operator, the whole formula goes to WriteTranslatedFormula as one string.
                idx = XmlQueryItemSequence.CreateOrReuse(idx, XmlILStorageConverter.StringToAtomicValue(formula, 1, runtime));
                WriteTranslatedFormula(runtime, input, idx, tableName);
            }
        }
    }

    /// <summary>
    /// Works out the last column number covered by this column element and captures it. It then
    /// either stops, hands the next number to ApplyColumnWalkModeTemplates for the following column, or writes result when no
    /// column follows.
    /// </summary>
    private static void CheckCollapsedLastColumn(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathItem> colNumber, IList<XPathItem> result)
    {
        XmlQueryOutput output = runtime.Output;
        // Everything written until EndRtfConstruction becomes variable2, the last column number
        // this element covers, as a string.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl", out output);
        string repeated = GetColumnsRepeated(runtime, input);
        if (repeated == null)
        {
            // Without a repeat attribute the element covers one column, so the last column is
            // colNumber itself.
            output.WriteStringUnchecked(XsltConvert.ToString(colNumber));
        }
        else
        {
            string generator = GetGenerator(runtime);
            double column = XsltConvert.ToDouble(colNumber);
            if (XsltFunctions.StartsWith(generator, "OpenOffice.org"))
            {
                // Column 5 with 3 repeats ends at 5 + 3 - 1 = 7.
                output.WriteStringUnchecked(XsltConvert.ToString(column + XsltConvert.ToDouble(repeated) - 1d));
            }
            else if (XsltFunctions.StartsWith(generator, "MicrosoftOffice"))
            {
                // Repeat counts above 256 are mapped back below 256 as column + repeated - 16129,
                // so column 5 with 16380 repeats ends at 5 + (256 - (16384 - 16379)) = 256. A
                // repeat value that is not a number gives NaN, fails both tests and leaves
                // variable2 empty.
                if (XsltConvert.ToDouble(repeated) > 256d)
                {
                    output.WriteStringUnchecked(XsltConvert.ToString(column + (256d - (16384d - (XsltConvert.ToDouble(repeated) - 1d)))));
                }
                else if (XsltConvert.ToDouble(repeated) <= 256d)
                {
                    output.WriteStringUnchecked(XsltConvert.ToString(column + XsltConvert.ToDouble(repeated) - 1d));
                }
            }
            else
            {
                // Any other generator, including the empty string when meta.xml yields none, uses
                // the plain count.
                output.WriteStringUnchecked(XsltConvert.ToString(column + XsltConvert.ToDouble(repeated) - 1d));
            }
        }

        string variable2 = runtime.EndRtfConstruction(out output).Value;
        // The walk ends with "true" only for an element ending exactly at column 256 whose
        // attribute with atomized name 137 is "collapse". By this point output is the restored
        // outer output.
        if (string.Equals(variable2, "256"))
        {
            XPathNavigator visibility = input.Clone();
            if (visibility.MoveToAttribute(runtime.GetAtomizedName(137), runtime.GetAtomizedName(8)) && string.Equals(visibility.Value, "collapse"))
            {
                output.WriteString("true");
                return;
            }
        }

        // The first following sibling of any node type decides the branch. A text or comment
        // sibling yields an empty name and so falls through to the last branch.
        string following = GetFirstFollowingSiblingName(runtime, input);
        if (string.Equals(following, "table:table-column"))
        {
            FollowingSiblingIterator columns = default(FollowingSiblingIterator);
            // Continues with the first following sibling that passes name filter 42, passing the
            // next column number and the literal "false" as the two parameters.
            columns.Create(input, runtime.GetNameFilter(42));
            if (columns.MoveNext())
            {
                XPathNavigator target = columns.Current;
                ApplyColumnWalkModeTemplates(runtime, target, runtime.TextRtfConstruction(GetNextColumnNumber(runtime, input, colNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"), runtime.TextRtfConstruction("false", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"));
            }
        }
        else if (string.Equals(following, "table:table-header-columns"))
        {
            FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
            siblings.Create(input, runtime.GetTypeFilter(XPathNodeType.All));
            if (siblings.MoveNext())
            {
                ElementContentIterator headerColumns = default(ElementContentIterator);
                // Steps into the header-columns group, which is the immediate sibling found above,
                // and continues with its first child element matching atomized names 132 and 8.
                headerColumns.Create(siblings.Current, runtime.GetAtomizedName(132), runtime.GetAtomizedName(8));
                if (headerColumns.MoveNext())
                {
                    XPathNavigator target = headerColumns.Current;
                    ApplyColumnWalkModeTemplates(runtime, target, runtime.TextRtfConstruction(GetNextColumnNumber(runtime, input, colNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"), runtime.TextRtfConstruction("false", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"));
                }
            }
        }
        else
        {
            XPathNavigator parent = input.Clone();
            // For the last column inside a header-columns group, the walk resumes after the group,
            // with the first following sibling of the parent that passes name filter 42.
            if (parent.MoveToParent() && string.Equals(GetQualifiedName(parent), "table:table-header-columns"))
            {
                FollowingSiblingIterator columns = default(FollowingSiblingIterator);
                columns.Create(parent, runtime.GetNameFilter(42));
                if (columns.MoveNext())
                {
                    XPathNavigator target = columns.Current;
                    ApplyColumnWalkModeTemplates(runtime, target, runtime.TextRtfConstruction(GetNextColumnNumber(runtime, input, colNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"), runtime.TextRtfConstruction("false", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl"));
                }
            }
            else
            {
                // With no further column element, the walk ends by writing result as a string.
                output.WriteString(XsltConvert.ToString(result));
            }
        }
    }

    /// <summary>
    /// Returns the value of the attribute with atomized names 62 and 8, or null when it is absent,
    /// so callers can tell a missing attribute from an empty one.
    /// </summary>
    private static string GetColumnsRepeated(XmlQueryRuntime runtime, XPathNavigator input)
    {
        XPathNavigator navigator = input.Clone();
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)))
        {
            return navigator.Value;
        }

        return null;
    }

    /// <summary>
    /// Reads meta.xml through the external context and returns the value of the first element
    /// reached through three levels of named child elements. Returns the empty string when the data
    /// source is null or no such element exists, so the StartsWith checks simply fail.
    /// </summary>
    private static string GetGenerator(XmlQueryRuntime runtime)
    {
        XPathNavigator meta = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/cell.xsl");
        if (meta != null)
        {
            ElementContentIterator documents = default(ElementContentIterator), offices = default(ElementContentIterator), generators = default(ElementContentIterator);
            documents.Create(meta, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (documents.MoveNext())
            {
                offices.Create(documents.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (offices.MoveNext())
                {
                    generators.Create(offices.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
                    if (generators.MoveNext())
                    {
                        return generators.Current.Value;
                    }
                }
            }
        }

        return "";
    }

    /// <summary>
    /// Computes the first column after this element, one more than the last column
    /// CheckCollapsedLastColumn captures for it. Without a repeat attribute the result is column +
    /// 1; otherwise it is column + repeated, so 5 with 3 repeats gives 8.
    /// </summary>
    private static string GetNextColumnNumber(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathItem> colNumber)
    {
        string generator = GetGenerator(runtime);
        string repeated = GetColumnsRepeated(runtime, input);
        if (repeated == null)
        {
            return XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1d);
        }

        double column = XsltConvert.ToDouble(colNumber);
        // Only MicrosoftOffice documents with more than 256 repeats are remapped; every other case
        // takes the plain sum below.
        if (!XsltFunctions.StartsWith(generator, "OpenOffice.org")
            && XsltFunctions.StartsWith(generator, "MicrosoftOffice")
            && XsltConvert.ToDouble(repeated) > 256d)
        {
            // Same mapping as in CheckCollapsedLastColumn, but one further along: column 5 with 16380 repeats gives 5 +
            // 252 = 257.
            return XsltConvert.ToString(column + (256d - (16384d - XsltConvert.ToDouble(repeated))));
        }

        return XsltConvert.ToString(column + XsltConvert.ToDouble(repeated));
    }

    /// <summary>
    /// Returns the qualified name of the next sibling node of any type, or null when there is none.
    /// </summary>
    private static string GetFirstFollowingSiblingName(XmlQueryRuntime runtime, XPathNavigator input)
    {
        FollowingSiblingIterator siblings = default(FollowingSiblingIterator);
        siblings.Create(input, runtime.GetTypeFilter(XPathNodeType.All));
        if (siblings.MoveNext())
        {
            return GetQualifiedName(siblings.Current);
        }

        return null;
    }

    private static string GetQualifiedName(XPathNavigator navigator)
    {
        string prefix = navigator.Prefix;
        string localName = navigator.LocalName;
        // Rebuilds the prefixed form, such as "table:table-column", so it can be compared with the
        // literal names used above. A node without a prefix gives its local name alone.
        return prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
    }
}
