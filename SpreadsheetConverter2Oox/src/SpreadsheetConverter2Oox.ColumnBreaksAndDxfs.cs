/*
 * Writes parts of a SpreadsheetML worksheet and styles part from an OpenDocument spreadsheet tree,
 * all through the runtime's output writer. ListRepeatedColumnBreaks writes a semicolon-separated
 * run of column numbers. WriteColumnBreaks turns a semicolon-separated string into one brk element
 * per entry by recursion. ProcessNextConditionalCell and ProcessNextRepeatedConditionalCell find
 * the first table-cell or covered-table-cell sibling after a node, work out its column from an
 * attribute of that node and the generator text in meta.xml, and pass it on to the
 * conditional-cell handlers. WriteDxfs writes a fixed differential format, then one more for each
 * qualifying element, filled from matching styles in styles.xml.
 */
#pragma warning disable 1591

using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;

public static partial class SpreadsheetConverter2Oox
{

/// <summary>
/// Writes ";" and colNumber, then calls itself with repeat - 1 and colNumber + 1 while repeat is
/// above 1, giving one entry per repeated column. Example: repeat 3 and colNumber 5 write ";5",
/// then ";6" with repeat 2, then ";7" with repeat 1, which stops, giving ";5;6;7". The entry is
/// written before the test, so a repeat of 1 or less, an empty sequence or a non-numeric value
/// still writes one entry. The recursion goes as deep as repeat, so very large counts deepen the
/// call stack.
/// </summary>
private static void ListRepeatedColumnBreaks(XmlQueryRuntime runtime, IList<XPathItem> repeat, IList<XPathItem> colNumber) {
    XmlQueryOutput __output = runtime.Output;
    __output.WriteString(";");
    __output.WriteString(XsltConvert.ToString(colNumber));
    XsltLibrary XsltFunctions = runtime.XsltFunctions;
    XmlQueryItemSequence __seqReuse = null;
    System.Collections.Generic.IList<XPathItem> return_arg = repeat;
    XmlQueryItemSequence __seqReuse_1 = null;
    __seqReuse = XmlQueryItemSequence.CreateOrReuse(
             __seqReuse, 
             XmlILStorageConverter.DoubleToAtomicValue(
             1, 
             2, 
             runtime));
    XmlQueryItemSequence __seqReuse_2 = null;
    // Operator code 4 is the greater-than comparison in XsltLibrary's comparison codes, so this
    // tests repeat > 1 under XPath comparison rules, with __seqReuse holding the constant 1 as an
    // atomic double.
    if (XsltFunctions.RelationalOperator(4, return_arg, __seqReuse)) {
        XmlQueryRuntime __rtCheck = runtime;
        // The smaller count and the next column are wrapped as atomic doubles in reused sequences,
        // because the recursive call takes item lists rather than plain numbers.
        __seqReuse_1 = XmlQueryItemSequence.CreateOrReuse(
                 __seqReuse_1, 
                 XmlILStorageConverter.DoubleToAtomicValue(
                 (XsltConvert.ToDouble(repeat) - 1), 
                 2, 
                 runtime));
        XmlQueryItemSequence __arg_0 = __seqReuse_1;
        __seqReuse_2 = XmlQueryItemSequence.CreateOrReuse(
                 __seqReuse_2, 
                 XmlILStorageConverter.DoubleToAtomicValue(
                 (XsltConvert.ToDouble(colNumber) + 1), 
                 2, 
                 runtime));
        ListRepeatedColumnBreaks(__rtCheck, __arg_0, __seqReuse_2);
    }
}

/// <summary>
/// Writes one brk element whose id is the text before the first semicolon of colBreakes' string
/// value, then calls itself on the text after that semicolon until nothing is left. Each number
/// must be followed by a semicolon: "5;6;" writes ids 5 and 6, then stops once the remainder is
/// empty. Text with no semicolon gives an empty id and ends the recursion, because substring-before
/// and substring-after both return an empty string in that case. Each break uses one more call
/// level.
/// </summary>
private static void WriteColumnBreaks(XmlQueryRuntime runtime, XPathNavigator colBreakes) {
    XmlQueryOutput __output = runtime.Output;
    __output.WriteStartElement("", "brk", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
    __output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    __output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
    __output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
    __output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
    __output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
    __output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
    __output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
    __output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
    __output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    __output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
    __output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    __output.WriteStartAttributeUnchecked("max");
    __output.WriteStringUnchecked("1048575");
    __output.WriteEndAttributeUnchecked();
    // In SpreadsheetML, man="1" marks the break as manual, and max is a fixed constant written the
    // same way for every break.
    __output.WriteStartAttributeUnchecked("man");
    __output.WriteStringUnchecked("1");
    __output.WriteEndAttributeUnchecked();
    __output.WriteStartAttributeUnchecked("id");
    __output.WriteStringUnchecked(XsltFunctions.SubstringBefore(colBreakes.Value, ";"));
    __output.WriteEndAttributeUnchecked();
    // The element is closed before the recursion, so the breaks come out as siblings rather than
    // nested inside each other.
    __output.WriteEndElement();
    if (string.Equals(XsltFunctions.SubstringAfter(colBreakes.Value, ";"), "")) {
        return;
    }

    XmlQueryRuntime __rtCheck = runtime;
    string Src = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/worksheets.xsl";
    // The remainder is wrapped as a text result tree fragment so it can be passed back in as the
    // navigator argument; its Value is the same string.
    XPathNavigator __tmpDoc = __rtCheck.TextRtfConstruction(XsltFunctions.SubstringAfter(colBreakes.Value, ";"), Src);
    WriteColumnBreaks(__rtCheck, __tmpDoc);
}

/// <summary>
/// Computes the column index of the next table-cell or covered-table-cell sibling after a node and
/// passes that cell to ProcessConditionalCell together with the row. It returns without output when the name filter
/// finds no following sibling.
/// </summary>
private static void ProcessNextConditionalCell(XmlQueryRuntime runtime, XPathNavigator __node, IList<XPathItem> colNumber, IList<XPathItem> rowNumber, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> tableName) {
    FollowingSiblingIterator __iterator = default(FollowingSiblingIterator);
    // This existence check uses a precompiled name filter. When no sibling passes it, the method
    // ends with no output and meta.xml is never read.
    __iterator.Create(__node, runtime.GetNameFilter(19));
    if (!__iterator.MoveNext()) {
        return;
    }

    int AttriteRepeated = 0;
    FollowingSiblingIterator __iterator_0 = default(FollowingSiblingIterator);
    __iterator_0.Create(__node, runtime.GetTypeFilter(XPathNodeType.All));
    while (__iterator_0.MoveNext()) {
        String __localName = __iterator_0.Current.LocalName;
        // Siblings are matched on the text of their qualified name, so only cells written with the
        // literal prefix "table" qualify. A cell whose namespace is bound to another prefix is
        // skipped.
        if (!string.Equals((String.Empty != __iterator_0.Current.Prefix) ? __iterator_0.Current.Prefix + ":" + __localName : __localName, "table:table-cell")) {
            String __localName_0 = __iterator_0.Current.LocalName;
            if (!string.Equals((String.Empty != __iterator_0.Current.Prefix) ? __iterator_0.Current.Prefix + ":" + __localName_0 : __localName_0, "table:covered-table-cell")) {
                continue;
            }

        }

        // Only the first following cell or covered cell is handled. The counter stops the loop at
        // the second match, and the break after the call also ends it, so ProcessConditionalCell runs at most once.
        AttriteRepeated = AttriteRepeated + 1;
        if (AttriteRepeated > 1) {
            break;
        }

        if (AttriteRepeated != 1) {
            continue;
        }

        XmlQueryRuntime __rtCheck = runtime;
        XPathNavigator cell_1 = __iterator_0.Current;
        XmlQueryRuntime __rtCheck_0 = runtime;
        XmlQueryRuntime __rtCheck_1 = runtime;
        string Src = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl";
        // meta.xml is fetched through the query context's data source resolver, using the
        // stylesheet URI as the base. When the result is null, generator stays empty and neither
        // product-prefix test below can match, so the general branch decides the column.
        XPathNavigator __file = __rtCheck.ExternalContext.GetDataSource("meta.xml", Src);
        string generator = "";
        if (__file != null) {
            bool found = false;
            ElementContentIterator __iterator_1 = default(ElementContentIterator);
            // Three nested iterators walk fixed child steps down from the document root and keep
            // the first value found at the deepest step. Setting found stops both outer loops at
            // that first value.
            __iterator_1.Create(__file, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            ElementContentIterator __iterator_2 = default(ElementContentIterator), __iterator_3 = default(ElementContentIterator);
            while (!found && __iterator_1.MoveNext()) {
                __iterator_2.Create(__iterator_1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!found && __iterator_2.MoveNext()) {
                    __iterator_3.Create(__iterator_2.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
                    if (__iterator_3.MoveNext()) {
                        generator = __iterator_3.Current.Value;
                        found = true;
                    }
                }
            }
        }
        // The generator text is wrapped as a fragment and read back through title.Value for the
        // prefix tests below.
        XPathNavigator title = __rtCheck_1.TextRtfConstruction(generator, Src);
        // The attribute is read from the starting node, not from cell_1, through a navigator
        // synced to that node, so moving to the attribute does not move __node.
        XPathNavigator node_1 = SyncToNavigator(null, __node);
        string columnsRepeated = node_1.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? node_1.Value : "";
        string colNumberValue;
        // With no attribute, the column is colNumber + 1, so 3 gives "4". A non-numeric attribute
        // makes every sum NaN, which is written as "NaN".
        if (string.Equals(columnsRepeated, "")) {
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1);
        } else if (XsltFunctions.StartsWith(title.Value, "OpenOffice.org")) {
            // This branch and the final else compute the same sum (3 and 5 give "8"). Only the
            // MicrosoftOffice test changes the result.
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(columnsRepeated));
        } else if (XsltFunctions.StartsWith(title.Value, "MicrosoftOffice") && XsltConvert.ToDouble(columnsRepeated) > 256) {
            // This applies only when the generator starts with "MicrosoftOffice" and the value is
            // above 256: colNumber 3 with value 16300 gives 3 + (256 - 84) = "175". A value of
            // exactly 256 falls through to the general sum.
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + (256 - (16384 - XsltConvert.ToDouble(columnsRepeated))));
        } else {
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(columnsRepeated));
        }
        // The computed column and rowNumber are wrapped as text fragments, while
        // TableColumnTagNum, MergeCell and tableName are passed on unchanged.
        ProcessConditionalCell(__rtCheck, cell_1, __rtCheck_0.TextRtfConstruction(colNumberValue, Src), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), Src), TableColumnTagNum, MergeCell, tableName);
        break;
    }

}

/// <summary>
/// Does the same column calculation as ProcessNextConditionalCell but calls ProcessRepeatedRowConditionalCell, which also receives RepetedRow. WriteRepeatedCellConditional is
/// always called first with every argument turned into a string, before checking whether any
/// following cell exists.
/// </summary>
private static void ProcessNextRepeatedConditionalCell(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> colNumber, IList<XPathItem> rowNumber, IList<XPathItem> TableColumnTagNum, IList<XPathItem> MergeCell, IList<XPathItem> tableName, IList<XPathItem> RepetedRow, double RepetedCol) {
    FollowingSiblingIterator __iterator = default(FollowingSiblingIterator);
    // WriteRepeatedCellConditional runs even when no following sibling is found and the method returns early below.
    WriteRepeatedCellConditional(runtime, node, runtime.TextRtfConstruction(XsltConvert.ToString(colNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(TableColumnTagNum), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(MergeCell), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(tableName), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(RepetedRow), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(RepetedCol), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"));
    // From here on, the sibling search, the meta.xml lookup and the column calculation repeat
    // ProcessNextConditionalCell step for step, so a change to one method needs the same change in
    // the other for both cell paths to agree.
    __iterator.Create(node, runtime.GetNameFilter(19));
    if (!__iterator.MoveNext()) {
        return;
    }

    int AttriteRepeated = 0;
    FollowingSiblingIterator __iterator_0 = default(FollowingSiblingIterator);
    __iterator_0.Create(node, runtime.GetTypeFilter(XPathNodeType.All));
    while (__iterator_0.MoveNext()) {
        String __localName = __iterator_0.Current.LocalName;
        if (!string.Equals((String.Empty != __iterator_0.Current.Prefix) ? __iterator_0.Current.Prefix + ":" + __localName : __localName, "table:table-cell")) {
            String __localName_0 = __iterator_0.Current.LocalName;
            if (!string.Equals((String.Empty != __iterator_0.Current.Prefix) ? __iterator_0.Current.Prefix + ":" + __localName_0 : __localName_0, "table:covered-table-cell")) {
                continue;
            }

        }

        AttriteRepeated = AttriteRepeated + 1;
        if (AttriteRepeated > 1) {
            break;
        }

        if (AttriteRepeated != 1) {
            continue;
        }

        XmlQueryRuntime __rtCheck = runtime;
        XPathNavigator cell_1 = __iterator_0.Current;
        XmlQueryRuntime __rtCheck_0 = runtime;
        XmlQueryRuntime __rtCheck_1 = runtime;
        string Src = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl";
        XPathNavigator __file = __rtCheck.ExternalContext.GetDataSource("meta.xml", Src);
        string generator = "";
        if (__file != null) {
            bool found = false;
            ElementContentIterator __iterator_1 = default(ElementContentIterator);
            __iterator_1.Create(__file, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            ElementContentIterator __iterator_2 = default(ElementContentIterator), __iterator_3 = default(ElementContentIterator);
            while (!found && __iterator_1.MoveNext()) {
                __iterator_2.Create(__iterator_1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (!found && __iterator_2.MoveNext()) {
                    __iterator_3.Create(__iterator_2.Current, runtime.GetAtomizedName(61), runtime.GetAtomizedName(4));
                    if (__iterator_3.MoveNext()) {
                        generator = __iterator_3.Current.Value;
                        found = true;
                    }
                }
            }
        }
        XPathNavigator title = __rtCheck_1.TextRtfConstruction(generator, Src);
        XPathNavigator node_1 = SyncToNavigator(null, node);
        // As in the other method, the attribute comes from node, not from cell_1, read through a
        // synced navigator so node itself does not move.
        string columnsRepeated = node_1.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? node_1.Value : "";
        string colNumberValue;
        if (string.Equals(columnsRepeated, "")) {
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + 1);
        } else if (XsltFunctions.StartsWith(title.Value, "OpenOffice.org")) {
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(columnsRepeated));
        } else if (XsltFunctions.StartsWith(title.Value, "MicrosoftOffice") && XsltConvert.ToDouble(columnsRepeated) > 256) {
            // Worked case: colNumber 10 with value 16384 gives 10 + (256 - 0) = "266", while value
            // 300 gives 10 + (256 - 16084), a negative column.
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + (256 - (16384 - XsltConvert.ToDouble(columnsRepeated))));
        } else {
            colNumberValue = XsltConvert.ToString(XsltConvert.ToDouble(colNumber) + XsltConvert.ToDouble(columnsRepeated));
        }
        // Unlike ProcessNextConditionalCell, this passes RepetedRow through, and RepetedCol goes only to WriteRepeatedCellConditional.
        ProcessRepeatedRowConditionalCell(__rtCheck, cell_1, __rtCheck_0.TextRtfConstruction(colNumberValue, Src), runtime.TextRtfConstruction(XsltConvert.ToString(rowNumber), Src), runtime.TextRtfConstruction(XsltConvert.ToString(RepetedRow), Src), TableColumnTagNum, MergeCell, tableName);
        break;
    }

}

/// <summary>
/// Writes the dxfs element: a fixed dxf first, then a dxf for each element reached from __node
/// whose attribute read into testcondition_1 is non-empty, built from the styles.xml style named by
/// its attribute read into applystyleAttr_1. Because the fixed entry is written first it is at
/// position 0, the dxf for the first qualifying element is at position 1, and the rest follow in
/// document order.
/// </summary>
private static void WriteDxfs(XmlQueryRuntime runtime, XPathNavigator __node) {
    XmlQueryOutput __output = runtime.Output;
    __output.WriteStartElement("", "dxfs", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
    __output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
    __output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
    __output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
    __output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
    __output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    __output.WriteNamespaceDeclarationUnchecked("oox", "urn:oox");
    __output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    __output.WriteStartAttributeUnchecked("count");
    __output.WriteStringUnchecked("3");
    __output.WriteEndAttributeUnchecked();
    __output.StartElementContentUnchecked();
    // These three sequences are created once and reused for every font written below. Each holds
    // an empty string.
    XmlQueryItemSequence __seqReuse = null, __seqReuse_0 = null, __seqReuse_1 = null;
    // This fixed dxf does not depend on the input. It has a font with condense and extend set to 0
    // and a colour, plus a solid pattern fill colour, both given as ARGB hex strings.
    __output.WriteStartElementUnchecked("", "dxf", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.StartElementContentUnchecked();
    __output.WriteStartElementUnchecked("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.StartElementContentUnchecked();
    __output.WriteStartElementUnchecked("", "condense", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartAttributeUnchecked("val");
    __output.WriteStringUnchecked("0");
    __output.WriteEndAttributeUnchecked();
    __output.StartElementContentUnchecked();
    __output.WriteEndElementUnchecked("", "condense", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartElementUnchecked("", "extend", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartAttributeUnchecked("val");
    __output.WriteStringUnchecked("0");
    __output.WriteEndAttributeUnchecked();
    __output.StartElementContentUnchecked();
    __output.WriteEndElementUnchecked("", "extend", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartElementUnchecked("", "color", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartAttributeUnchecked("rgb");
    __output.WriteStringUnchecked("FF9C0006");
    __output.WriteEndAttributeUnchecked();
    __output.StartElementContentUnchecked();
    __output.WriteEndElementUnchecked("", "color", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteEndElementUnchecked("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.StartElementContentUnchecked();
    __output.WriteStartElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.StartElementContentUnchecked();
    __output.WriteStartElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteStartAttributeUnchecked("rgb");
    __output.WriteStringUnchecked("FFFFC7CE");
    __output.WriteEndAttributeUnchecked();
    __output.StartElementContentUnchecked();
    __output.WriteEndElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteEndElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteEndElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    __output.WriteEndElementUnchecked("", "dxf", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
    XPathNavigator testcondition_1 = null, applystyleAttr_1 = null, stylename_1 = null, stylename_0 = null;
    ElementContentIterator __iterator = default(ElementContentIterator), __iterator_0 = default(ElementContentIterator), __iterator_1 = default(ElementContentIterator), __iterator_2 = default(ElementContentIterator);
    // Four nested element steps lead from __node to the candidate elements. Each inner iterator is
    // created again for every parent, so every match at every level is visited in document order.
    __iterator.Create(__node, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
    while (__iterator.MoveNext()) {
        __iterator_0.Create(__iterator.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
        while (__iterator_0.MoveNext()) {
            __iterator_1.Create(__iterator_0.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
            while (__iterator_1.MoveNext()) {
                __iterator_2.Create(__iterator_1.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(15));
                while (__iterator_2.MoveNext()) {
                    testcondition_1 = SyncToNavigator(testcondition_1, __iterator_2.Current);
                    if (testcondition_1.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(15))) {
                        // An element whose attribute is missing or empty gets no dxf at all and so
                        // takes no position in the list.
                        if (!string.Equals(testcondition_1.Value, "")) {
                            XmlQueryRuntime __rtCheck = runtime;
                            applystyleAttr_1 = SyncToNavigator(applystyleAttr_1, __iterator_2.Current);
                            // The style name is wrapped in a text fragment. A missing attribute
                            // gives an empty name, which matches only styles whose name attribute
                            // is also empty.
                            XPathNavigator applystyle_1 = runtime.TextRtfConstruction((applystyleAttr_1.MoveToAttribute(runtime.GetAtomizedName(155), runtime.GetAtomizedName(15))) ? applystyleAttr_1.Value : "", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl");
                            // The dxf is opened before styles.xml is read, so each qualifying
                            // element always yields one. The dxf stays empty when styles.xml is
                            // null or no style name matches.
                            __output.WriteStartElement("", "dxf", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                            XPathNavigator __file = __rtCheck.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl");
                            if (__file != null) {
                                ElementContentIterator __iterator_3 = default(ElementContentIterator);
                                // styles.xml is walked through two fixed element steps down to its
                                // style children. Font, fill and border each come from a separate
                                // pass over those same children, in that order.
                                __iterator_3.Create(__file, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
                                while (__iterator_3.MoveNext()) {
                                    ElementContentIterator __iterator_4 = default(ElementContentIterator);
                                    __iterator_4.Create(__iterator_3.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                                    while (__iterator_4.MoveNext()) {
                                        ElementContentIterator __iterator_5 = default(ElementContentIterator);
                                        __iterator_5.Create(__iterator_4.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                        while (__iterator_5.MoveNext()) {
                                            stylename_1 = SyncToNavigator(stylename_1, __iterator_5.Current);
                                            if (stylename_1.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
                                                if (string.Equals(stylename_1.Value, applystyle_1.Value)) {
                                                    // Each matching style node gets its own font
                                                    // element, so several matches produce several fonts
                                                    // inside one dxf.
                                                    __output.WriteStartElement("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                    XmlQueryRuntime __rtCheck_0 = runtime;
                                                    XPathNavigator __file_0 = __iterator_5.Current;
                                                    // WriteFontProperties is called with the "default" mode and three
                                                    // empty strings, so it works only from the style
                                                    // node.
                                                    XPathNavigator __this = runtime.TextRtfConstruction("default", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl");
                                                    __seqReuse = XmlQueryItemSequence.CreateOrReuse(__seqReuse, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                                    __seqReuse_0 = XmlQueryItemSequence.CreateOrReuse(__seqReuse_0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                                    __seqReuse_1 = XmlQueryItemSequence.CreateOrReuse(__seqReuse_1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                                    WriteFontProperties(__rtCheck_0, __file_0, __this, __seqReuse, __seqReuse_0, __seqReuse_1);
                                                    __output.WriteEndElement();
                                                }
                                            }
                                        }
                                        // This is a second pass over the same styles for the
                                        // matching name. Each matching child is handed to ApplyFillTemplates and
                                        // then to ApplyBorderTemplates in two separate loops, so ApplyFillTemplates runs for all
                                        // of them before any ApplyBorderTemplates runs.
                                        ElementContentIterator __iterator_6 = default(ElementContentIterator);
                                        __iterator_6.Create(__iterator_4.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                                        while (__iterator_6.MoveNext()) {
                                            stylename_0 = SyncToNavigator(stylename_0, __iterator_6.Current);
                                            if (stylename_0.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
                                                if (string.Equals(stylename_0.Value, applystyle_1.Value)) {
                                                    ElementContentIterator __iterator_7 = default(ElementContentIterator);
                                                    __iterator_7.Create(__iterator_6.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                                                    while (__iterator_7.MoveNext()) {
                                                        // Fill output is requested with the mode text
                                                        // "conditional" wrapped as a fragment, while the
                                                        // border pass below receives only the child node.
                                                        ApplyFillTemplates(runtime, __iterator_7.Current, runtime.TextRtfConstruction("conditional", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/conditional.xsl"));
                                                    }
                                                    ElementContentIterator __iterator_8 = default(ElementContentIterator);
                                                    __iterator_8.Create(__iterator_6.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                                                    while (__iterator_8.MoveNext()) {
                                                        ApplyBorderTemplates(runtime, __iterator_8.Current);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Closing the dxf here, after all passes, keeps the font, fill and
                            // border output for this element together inside one dxf.
                            __output.WriteEndElement();
                        }
                    }
                }
            }
        }
    }

    // Closes dxfs after every candidate element has been visited.
    __output.WriteEndElement();
}
}

#pragma warning restore 1591
