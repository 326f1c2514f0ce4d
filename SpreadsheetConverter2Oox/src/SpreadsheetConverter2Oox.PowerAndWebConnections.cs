using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

static public partial class SpreadsheetConverter2Oox
{
    /// <summary>
    /// Writes base raised to exponent by recursion, carrying the running product in value1, so the
    /// first call must pass value1 equal to base. Each step multiplies value1 by base and lowers
    /// exponent by one. For example, base 2, exponent 3, value1 2 becomes value1 4 with exponent 2,
    /// then value1 8 with exponent 1.
    /// </summary>
    private static void WritePower(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> @base, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> exponent, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> value1)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XsltLibrary equalityLibrary = runtime.XsltFunctions;
        double equalityOp = (double)(0d);
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> exponentOperand = (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(exponent);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence zeroSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        zeroSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(zeroSequence, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue((double)0d, (int)(2), runtime));
        System.Xml.Xsl.Runtime.XmlQueryItemSequence oneSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence baseSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence), exponentSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence), valueSequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // This zero-exponent branch writes "1" whatever base and value1 hold.
        if (equalityLibrary.EqualityOperator(equalityOp, exponentOperand, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(zeroSequence)))
        {
            output.WriteString((string)("1"));
        }
        else
        {
            System.Xml.Xsl.Runtime.XsltLibrary relationalLibrary = runtime.XsltFunctions;
            double relationalOp = (double)(4d);
            System.Collections.Generic.IList<System.Xml.XPath.XPathItem> relationalOperand = (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(exponent);
            oneSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(oneSequence, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue((double)1d, (int)(2), runtime));
            // While this comparison of exponent against 1 holds, recurse. Once it fails, value1 is
            // written as it stands.
            if (relationalLibrary.RelationalOperator(relationalOp, relationalOperand, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(oneSequence)))
            {
                System.Xml.Xsl.Runtime.XmlQueryRuntime recursionRuntime = runtime;
                // Recursive arguments must be item lists, so each number goes through its XPath
                // string form into a text fragment and is read back as a double on the next call.
                baseSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(baseSequence, runtime.TextRtfConstruction((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((IList<XPathItem>)(@base))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextBase = (System.Xml.Xsl.Runtime.XmlQueryNodeSequence)(baseSequence);
                // Exponent drops by exactly one per call. A non-integer exponent never lands on a
                // whole number, so the comparison against 1 is what ends the recursion.
                exponentSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(exponentSequence, runtime.TextRtfConstruction((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(System.Xml.Xsl.Runtime.XsltConvert.ToDouble((IList<XPathItem>)(exponent)) - 1d))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextExponent = (System.Xml.Xsl.Runtime.XmlQueryNodeSequence)(exponentSequence);
                valueSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(valueSequence, runtime.TextRtfConstruction((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(System.Xml.Xsl.Runtime.XsltConvert.ToDouble((IList<XPathItem>)(value1)) * System.Xml.Xsl.Runtime.XsltConvert.ToDouble((IList<XPathItem>)(@base))))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                // Tail call. The return keeps the value1 output below from also being written
                // after the recursion has already written the result.
                WritePower(recursionRuntime, nextBase, nextExponent, valueSequence);
                return;
            }
            output.WriteString((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((IList<XPathItem>)(value1))));
        }
    }
    /// <summary>
    /// Writes one query table part for connectionId.
    /// </summary>
    private static void WriteQueryTable(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, double connectionId)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        WriteQueryTableEntry(runtime, (XPathNavigator)(context), (double)(connectionId));
    }
    private static void WriteQueryTableEntry(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, double connectionId)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement((string)("pzip"), (string)("entry"), (string)("urn:lanlebex:xmlns:post-processings:zip"));
        output.WriteNamespaceDeclarationUnchecked((string)("w"), (string)("http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
        output.WriteNamespaceDeclarationUnchecked((string)("table"), (string)("urn:oasis:names:tc:opendocument:xmlns:table:1.0"));
        output.WriteStartAttributeUnchecked((string)("pzip"), (string)("target"), (string)("urn:lanlebex:xmlns:post-processings:zip"));
        // The part path carries the connection number, so connectionId 2 gives
        // "xl/queryTables/queryTable2.xml". XPath number formatting writes a whole double without
        // a fraction.
        output.WriteStringUnchecked((string)(runtime.TextRtfConstruction((string)("xl/queryTables/queryTable" + System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(connectionId)) + ".xml"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/connections.xsl").Value));
        output.WriteEndAttributeUnchecked();
        // The empty prefix puts queryTable in the SpreadsheetML default namespace inside the
        // pzip:entry wrapper.
        output.WriteStartElement((string)(""), (string)("queryTable"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
        output.WriteStartAttributeUnchecked((string)("autoFormatId"));
        output.WriteStringUnchecked((string)("16"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyNumberFormats"));
        output.WriteStringUnchecked((string)("0"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyBorderFormats"));
        output.WriteStringUnchecked((string)("0"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyFontFormats"));
        output.WriteStringUnchecked((string)("1"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyPatternFormats"));
        output.WriteStringUnchecked((string)("1"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyAlignmentFormats"));
        output.WriteStringUnchecked((string)("0"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("applyWidthHeightFormats"));
        output.WriteStringUnchecked((string)("0"));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("name"));
        // GenerateId yields a distinct name for each context node, so two query tables built from
        // different nodes never share a name.
        output.WriteStringUnchecked((string)(runtime.GenerateId((XPathNavigator)(context))));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked((string)("connectionId"));
        // Same number as in the part path, tying this query table to the connection element whose
        // id matches it.
        output.WriteStringUnchecked((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(connectionId))));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteEndElement();
    }
    /// <summary>
    /// Emits the connections element with one web connection per matching element under
    /// content.xml.
    /// </summary>
    private static void WriteConnections(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime)
    {
        System.Xml.Xsl.Runtime.ElementContentIterator iterator1 = default(System.Xml.Xsl.Runtime.ElementContentIterator), iterator2 = default(System.Xml.Xsl.Runtime.ElementContentIterator), iterator3 = default(System.Xml.Xsl.Runtime.ElementContentIterator), iterator4 = default(System.Xml.Xsl.Runtime.ElementContentIterator), iterator5 = default(System.Xml.Xsl.Runtime.ElementContentIterator), iterator6 = default(System.Xml.Xsl.Runtime.ElementContentIterator), cellIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator urlNavigator = default(System.Xml.XPath.XPathNavigator), htmlNavigator = default(System.Xml.XPath.XPathNavigator), tableNameNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement((string)(""), (string)("connections"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
        output.WriteNamespaceDeclarationUnchecked((string)("pzip"), (string)("urn:lanlebex:xmlns:post-processings:zip"));
        output.WriteNamespaceDeclarationUnchecked((string)("w"), (string)("http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
        output.WriteNamespaceDeclarationUnchecked((string)("table"), (string)("urn:oasis:names:tc:opendocument:xmlns:table:1.0"));
        int connectionCount = (int)(0);
        System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/connections.xsl");
        // With no content.xml the connections element is still written, just empty.
        if (document != null)
        {
            iterator1.Create(document, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (iterator1.MoveNext())
            {
                iterator2.Create(iterator1.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (iterator2.MoveNext())
                {
                    iterator3.Create(iterator2.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (iterator3.MoveNext())
                    {
                        iterator4.Create(iterator3.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (iterator4.MoveNext())
                        {
                            iterator5.Create(iterator4.Current, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
                            while (iterator5.MoveNext())
                            {
                                iterator6.Create(iterator5.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
                                while (iterator6.MoveNext())
                                {
                                    cellIterator.Create(iterator6.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(8));
                                    while (cellIterator.MoveNext())
                                    {
                                        // Counting starts at 1 and follows document order across
                                        // all nesting levels, so ids and "ConnectionN" names are
                                        // unique and contiguous within one run.
                                        connectionCount = (System.Int32)(connectionCount + 1);
                                        output.WriteStartElement((string)(""), (string)("connection"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
                                        output.WriteStartAttributeUnchecked((string)("type"));
                                        output.WriteStringUnchecked((string)("4"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("refreshedVersion"));
                                        output.WriteStringUnchecked((string)("3"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("background"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("saveData"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("id"));
                                        output.WriteStringUnchecked((string)(System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(connectionCount))));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("name"));
                                        output.WriteStringUnchecked((string)("Connection" + System.Xml.Xsl.Runtime.XsltConvert.ToString((double)(connectionCount))));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartElement((string)(""), (string)("webPr"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
                                        output.WriteStartAttributeUnchecked((string)("sourceData"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("parsePre"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("consecutive"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("xl2000"));
                                        output.WriteStringUnchecked((string)("1"));
                                        output.WriteEndAttributeUnchecked();
                                        output.WriteStartAttributeUnchecked((string)("url"));
                                        System.Xml.Xsl.Runtime.XmlQueryOutput urlOutput = (System.Xml.Xsl.Runtime.XmlQueryOutput)(output);
                                        // Each navigator is re-synced to the current element
                                        // before MoveToAttribute, because a previous
                                        // MoveToAttribute left it on an attribute.
                                        urlNavigator = (XPathNavigator)(SyncToNavigator((XPathNavigator)(urlNavigator), cellIterator.Current));
                                        // A missing attribute yields an empty url rather than no
                                        // url attribute.
                                        urlOutput.WriteStringUnchecked((string)(urlNavigator.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43)) ? urlNavigator.Value : ""));
                                        output.WriteEndAttributeUnchecked();
                                        htmlNavigator = (XPathNavigator)(SyncToNavigator((XPathNavigator)(htmlNavigator), cellIterator.Current));
                                        // The text after "HTML_" is read as a number. "HTML_3"
                                        // gives 3. An empty or non-numeric tail gives NaN.
                                        double htmlIndex = (double)(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((string)(htmlNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? htmlNavigator.Value : ""), (string)("HTML_"))));
                                        // Written this way, the test fails for both 0 and NaN, so
                                        // htmlTables and tables appear only for a nonzero numeric
                                        // index.
                                        if (htmlIndex < 0d || 0d < htmlIndex)
                                        {
                                            // htmlTables must be written before the tables child
                                            // starts, since attributes cannot follow element
                                            // content.
                                            output.WriteStartAttributeUnchecked((string)("htmlTables"));
                                            output.WriteStringUnchecked((string)("1"));
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartElement((string)(""), (string)("tables"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime tablesRuntime = (System.Xml.Xsl.Runtime.XmlQueryRuntime)(runtime);
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime rtfRuntime = (System.Xml.Xsl.Runtime.XmlQueryRuntime)(runtime);
                                            tableNameNavigator = (XPathNavigator)(SyncToNavigator((XPathNavigator)(tableNameNavigator), cellIterator.Current));
                                            // The appended ";" gives the last name a terminator.
                                            // Without it, SubstringBefore would return an empty
                                            // index for the final entry.
                                            WriteHtmlTableIndexes(tablesRuntime, (XPathNavigator)(rtfRuntime.TextRtfConstruction((string)((tableNameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8)) ? tableNameNavigator.Value : "") + ";"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/connections.xsl")));
                                            output.WriteEndElement();
                                        }
                                        // Closes webPr, then the next call closes connection.
                                        output.WriteEndElement();
                                        output.WriteEndElement();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes one x element per ";"-terminated name, taking the index after its first "_". For
    /// example, "HTML_1;HTML_3;" yields v="1", then v="3".
    /// </summary>
    private static void WriteHtmlTableIndexes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator TableName)
    {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement((string)(""), (string)("x"), (string)("http://schemas.openxmlformats.org/spreadsheetml/2006/main"));
        output.WriteNamespaceDeclarationUnchecked((string)("pzip"), (string)("urn:lanlebex:xmlns:post-processings:zip"));
        output.WriteNamespaceDeclarationUnchecked((string)("w"), (string)("http://schemas.openxmlformats.org/wordprocessingml/2006/main"));
        output.WriteNamespaceDeclarationUnchecked((string)("table"), (string)("urn:oasis:names:tc:opendocument:xmlns:table:1.0"));
        output.WriteStartAttributeUnchecked((string)("v"));
        // Only the first "_" counts, so a name holding more than one "_" keeps the rest up to ";"
        // in v.
        output.WriteStringUnchecked((string)(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((string)(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((string)(TableName.Value), (string)("_"))), (string)(";"))));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        // Recursion stops when nothing follows the first ";". The trailing ";" added by the caller
        // makes this the normal end case.
        if (!string.Equals((string)(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((string)(TableName.Value), (string)(";"))), (string)("")))
        {
            WriteHtmlTableIndexes(runtime, (System.Xml.XPath.XPathNavigator)(runtime.TextRtfConstruction((string)(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((string)(TableName.Value), (string)(";"))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/connections.xsl")));
            return;
        }
    }
}
