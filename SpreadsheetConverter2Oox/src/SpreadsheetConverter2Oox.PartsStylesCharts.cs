// Key lookups, number formats, document properties, cell references, cell text, the pivot range
// walk, change tracking, package parts ([Content_Types].xml, comments, drawing relationships,
// styles.xml), merged cells and the chart parts (groups, series, points, legend).

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {

    // ---- xsl:key lookups (key() dispatches to these by key name) ----

    // key "OldValue"
    private static IList<XPathNavigator> FindContentChangesById(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_8(runtime, context, keyValue);
    }

    // key "table-row"
    private static IList<XPathNavigator> LookupTableRowKey(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_9(runtime, context, keyValue);
    }

    // key "StyleFamily": style:style by @style:family
    private static IList<XPathNavigator> FindStylesByFamily(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index1_9(runtime, context, keyValue);
    }

    // key "tableMasterPage": table styles
    private static IList<XPathNavigator> FindTableStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index2_9(runtime, context, keyValue);
    }

    // key "ConfigItem", first definition: config:config-item by @config:name
    private static IList<XPathNavigator> FindConfigItemsByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        // Builds its index on first use. FindIndex returns the index already stored under id 10
        // for the context's document, or a fresh empty one and false. Only in that second case is
        // the whole document walked and the result stored with AddNewIndex. Later calls on the
        // same document go straight to the lookup, so the walk runs once per document and not once
        // per key value.
        XmlILIndex index;
        XmlILIndex globIndex;
        DescendantIterator descendants = default(DescendantIterator);
        XPathNavigator source = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);

        // Build Index
        if (!runtime.FindIndex(context, 10, out index)) {
            globIndex = index;
            // The walk starts at the document root, so every matching element of the document is
            // indexed, whatever node key() was called from. root is a reused navigator that is
            // synced to context before it moves.
            root = SyncToNavigator(root, context);
            root.MoveToRoot();
            // false leaves the root itself out. Only descendants that pass the name filter are
            // visited, in document order.
            descendants.Create(root, runtime.GetNameFilter(7), false);
            while (descendants.MoveNext()) {
                // source is re-synced to the current element on each pass because MoveToAttribute
                // leaves it on the attribute. Without this, the next element's attribute would be
                // searched for from the wrong node.
                source = SyncToNavigator(source, descendants.Current);
                if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18))) {
                    // The key is the attribute's string value, and the stored node is the element,
                    // not the attribute. Elements without the attribute are not indexed. Several
                    // elements with the same value are all kept under that value, so a lookup
                    // returns every one of them.
                    globIndex.Add(source.Value, descendants.Current);
                    globIndex = index;
                }
            }
            runtime.AddNewIndex(context, 10, globIndex);
        }
        // Runs whether the index was just built or found. A key value that no element carries
        // gives an empty list, not null.
        return index.Lookup(keyValue);
    }

    // key "ConfigItem", second definition
    private static IList<XPathNavigator> FindConfigItemsByNameSecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_11(runtime, context, keyValue);
    }

    // key "style", first definition: style:style by @style:name
    private static IList<XPathNavigator> FindStylesByName(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        return Index0_12(runtime, context, keyValue);
    }

    // key "style", second definition: style:style by @style:name
    private static IList<XPathNavigator> FindStylesByNameSecondDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        // Uses the same build-once scheme as FindConfigItemsByName, under index id 13. It keeps
        // its own index, apart from the third definition's id 14, though both use the same name
        // filter and key attribute. Each index is therefore built on its own first call.
        XmlILIndex index;
        XmlILIndex globIndex;
        DescendantIterator descendants = default(DescendantIterator);
        XPathNavigator source = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);

        // Build Index
        if (!runtime.FindIndex(context, 13, out index)) {
            globIndex = index;
            root = SyncToNavigator(root, context);
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(6), false);
            while (descendants.MoveNext()) {
                source = SyncToNavigator(source, descendants.Current);
                if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
                    globIndex.Add(source.Value, descendants.Current);
                    globIndex = index;
                }
            }
            // Stored under id 13 for the context's document only. A call made from another
            // document builds a second index for that document.
            runtime.AddNewIndex(context, 13, globIndex);
        }
        return index.Lookup(keyValue);
    }

    // key "style", third definition: style:style by @style:name
    private static IList<XPathNavigator> FindStylesByNameThirdDefinition(XmlQueryRuntime runtime, XPathNavigator context, string keyValue) {
        // Same walk as the second definition, stored under id 14. WriteChartShapeProperties,
        // WriteView3D and WriteChartTypeGroup query these definitions with the same style name and
        // merge the hits through DocOrderDistinct, so a style that several definitions find is
        // used once.
        XmlILIndex index;
        XmlILIndex globIndex;
        DescendantIterator descendants = default(DescendantIterator);
        XPathNavigator source = default(XPathNavigator);
        XPathNavigator root = default(XPathNavigator);

        // Build Index
        if (!runtime.FindIndex(context, 14, out index)) {
            globIndex = index;
            root = SyncToNavigator(root, context);
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(6), false);
            while (descendants.MoveNext()) {
                source = SyncToNavigator(source, descendants.Current);
                if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
                    globIndex.Add(source.Value, descendants.Current);
                    globIndex = index;
                }
            }
            runtime.AddNewIndex(context, 14, globIndex);
        }
        return index.Lookup(keyValue);
    }

    // ---- number formats (chart.xsl / number.xsl) ----

    // Writes the format code of a number style's children: number:number, number:scientific-number,
    // number:fraction, number:currency-symbol (replaced by currencyCode when that is not empty),
    // number:text and number:text-content.
    private static void WriteNumberFormatCodeParts(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> currencyCode) {
        // StartRtfConstruction and EndRtfConstruction reassign output. Start sends writing into a
        // temporary fragment, and End hands back the enclosing writer together with the fragment,
        // whose Value is then read as a string. Each Start here is matched by an End before output
        // is written again, so text meant for the final code never lands in a fragment.
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        ContentIterator children = default(ContentIterator);
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        children.Create(context);
        // Children are visited in document order, and each adds its piece of the code at once. The
        // order of the number, text and symbol children in the style is therefore the order of the
        // pieces in the result.
        while (children.MoveNext()) {
            XPathNavigator child = children.Current;
            // Text, comments and other non-element children add nothing.
            if (child.NodeType != XPathNodeType.Element) {
                continue;
            }
            bool isNumber = runtime.IsQNameEqual(child, 252, 27);
            bool isScientific = runtime.IsQNameEqual(child, 602, 27);
            bool isFraction = runtime.IsQNameEqual(child, 604, 27);
            if (isNumber || isScientific || isFraction) {
                // Integer part: min-integer-digits zeros (at least one), with "#,##" in front when
                // the number is grouped.
                attribute = SyncToNavigator(attribute, child);
                // A missing attribute gives 1, and a non-number or a value below 1 is raised to 1
                // just below, so the count handed on is never negative. Example:
                // min-integer-digits 3 passes a count of "2", together with the string "0" to
                // repeat.
                double minInteger = attribute.MoveToAttribute(runtime.GetAtomizedName(601), runtime.GetAtomizedName(27)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
                if (double.IsNaN(minInteger) || minInteger < 1d) {
                    minInteger = 1d;
                }
                // The zeros are built in a fragment and read back as a string. This lets them be
                // measured and combined with the grouping, fraction and decimal parts before
                // anything is written.
                runtime.StartRtfConstruction(BaseUri, out output);
                WriteLeadingZeros(runtime, runtime.TextRtfConstruction(XsltConvert.ToString(minInteger - 1d), BaseUri), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("0", 1, runtime)));
                string zeros = runtime.EndRtfConstruction(out output).Value;
                attribute = SyncToNavigator(attribute, child);
                // A fraction always gets "#" as its integer part, whatever its zeros or grouping
                // attributes say. Grouping applies only to number and scientific children whose
                // grouping attribute is exactly "true"; any other value, such as "1", leaves the
                // plain zeros.
                string integerPart = zeros;
                if (isFraction) {
                    integerPart = "#";
                }
                else if (attribute.MoveToAttribute(runtime.GetAtomizedName(600), runtime.GetAtomizedName(27)) && string.Equals(attribute.Value, "true")) {
                    runtime.StartRtfConstruction(BaseUri, out output);
                    // The first argument is how many positions are still missing to fill a group
                    // of three, never below 0: zeros "0" pass 2, and "0000" pass 0. The grouped
                    // result then replaces zeros as the whole integer part.
                    WriteDigitGrouping(runtime, runtime.TextRtfConstruction(XsltConvert.ToString(Math.Max(0d, 3d - zeros.Length)), BaseUri), runtime.TextRtfConstruction(zeros, BaseUri));
                    integerPart = runtime.EndRtfConstruction(out output).Value;
                }
                if (isFraction) {
                    // number:fraction: "# ??/??" or "# ?/8" for a fixed denominator.
                    attribute = SyncToNavigator(attribute, child);
                    // Numerator digits default to "1". The denominator goes out as one tagged
                    // string, "value|8" for a fixed denominator of 8 or "digits|2" for two
                    // denominator digits, so WriteFractionFormat can tell the forms apart. A fixed
                    // value wins when both attributes are present, and with neither the digits
                    // form with "1" is used.
                    string numeratorDigits = attribute.MoveToAttribute(runtime.GetAtomizedName(605), runtime.GetAtomizedName(27)) ? attribute.Value : "1";
                    attribute = SyncToNavigator(attribute, child);
                    string denominator;
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(607), runtime.GetAtomizedName(27))) {
                        denominator = "value|" + attribute.Value;
                    }
                    else {
                        attribute = SyncToNavigator(attribute, child);
                        denominator = "digits|" + (attribute.MoveToAttribute(runtime.GetAtomizedName(606), runtime.GetAtomizedName(27)) ? attribute.Value : "1");
                    }
                    WriteFractionFormat(runtime, runtime.TextRtfConstruction(integerPart, BaseUri), runtime.TextRtfConstruction(numeratorDigits, BaseUri), runtime.TextRtfConstruction(denominator, BaseUri));
                    // continue skips the decimal, exponent and display-factor steps, none of which
                    // apply to a fraction.
                    continue;
                }
                // Decimal part: "." and decimal-places zeros.
                attribute = SyncToNavigator(attribute, child);
                // decimals stays a string because it is passed on as text. Only its numeric value
                // decides whether a decimal part is built, so "0", a missing attribute or a
                // non-number leave numberPart equal to integerPart. Example: integerPart "0" with
                // 2 decimal places passes "0.", "2" and "0" to WriteDecimalPlaces.
                string decimals = attribute.MoveToAttribute(runtime.GetAtomizedName(247), runtime.GetAtomizedName(27)) ? attribute.Value : "0";
                string numberPart = integerPart;
                if (XsltConvert.ToDouble(decimals) > 0d) {
                    runtime.StartRtfConstruction(BaseUri, out output);
                    WriteDecimalPlaces(runtime, runtime.TextRtfConstruction(integerPart + ".", BaseUri), runtime.TextRtfConstruction(decimals, BaseUri), runtime.TextRtfConstruction("0", BaseUri));
                    numberPart = runtime.EndRtfConstruction(out output).Value;
                }
                if (isScientific) {
                    // number:scientific-number: the exponent gets min-exponent-digits zeros.
                    attribute = SyncToNavigator(attribute, child);
                    string exponentDigits = attribute.MoveToAttribute(runtime.GetAtomizedName(603), runtime.GetAtomizedName(27)) ? attribute.Value : "1";
                    // The mantissa and "E+" are joined into one string before the call, so the
                    // exponent zeros follow directly after it. Example: numberPart "0.00" with 2
                    // exponent digits passes "0.00E+" and a count of "2". A missing attribute
                    // gives "1". The display-factor step is skipped for scientific numbers.
                    WriteExponentZeros(runtime, runtime.TextRtfConstruction(exponentDigits, BaseUri), XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue(numberPart + "E+", 1, runtime)));
                    continue;
                }
                // number:display-factor (1000, 1000000, ...) scales by one "," per thousand.
                output.WriteString(numberPart);
                // numberPart is written first. The scaling helper then gets the whole style
                // (context), not just this child, along with the same number part and the
                // unchanged currencyCode.
                WriteDisplayFactorScaling(runtime, context, runtime.TextRtfConstruction(numberPart, BaseUri), currencyCode);
            }
            else if (runtime.IsQNameEqual(child, 249, 27)) {
                // A non-empty currencyCode from the caller replaces the symbol child outright, so
                // the symbol's own text is ignored. Otherwise a non-empty symbol is wrapped as
                // [$...], for example "€" gives "[$€]". An empty symbol adds nothing.
                string code = XsltConvert.ToString(currencyCode);
                if (!string.Equals(code, "")) {
                    output.WriteString(code);
                }
                else if (!string.Equals(child.Value, "")) {
                    output.WriteString(string.Concat("[$", child.Value, "]"));
                }
            }
            else if (runtime.IsQNameEqual(child, 608, 27)) {
                // The percent sign of a percentage style is added by the caller.
                if (!string.Equals(child.Value, "%")) {
                    // Only a text child that is exactly "%" is skipped. Any other text, including
                    // text with a percent sign next to other characters, is quoted by
                    // WriteQuotedFormatText.
                    WriteQuotedFormatText(runtime, child);
                }
            }
            else if (runtime.IsQNameEqual(child, 609, 27)) {
                // This child contributes only the "@" placeholder; its own content is not read.
                output.WriteString("@");
            }
        }
    }

    // number.xsl: the format code of a number style, currencyCode standing for number:currency-symbol;
    // a percentage style's code ends with the percent sign that WriteNumberFormatCodeParts leaves out.
    private static void WriteNumberFormatCode(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> currencyCode) {
        // The parts are written first, so the percent sign lands at the very end, after any
        // currency or text pieces. Example: parts that give "0.00" for a percentage style come out
        // as "0.00%". Other style kinds get no sign added here.
        WriteNumberFormatCodeParts(runtime, node, currencyCode);
        if (runtime.IsQNameEqual(node, 35, 27)) {
            runtime.Output.WriteString("%");
        }
    }

    // Writes the currency part of a format code: [$symbol-LCID], the locale id taken from the
    // number:language and number:country of the currency symbol; [$symbol] when that locale is unknown.
    private static void WriteCurrencySymbolCode(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator symbol, IList<XPathItem> country, IList<XPathItem> language) {
        XmlQueryOutput output = runtime.Output;
        // Language and country are joined with a hyphen and lower-cased, so "EN"/"US" and
        // "en"/"us" both match "en-us". A missing language or country gives strings such as "de-"
        // or "-", which match no case.
        string locale = string.Concat(XsltConvert.ToString(language), "-", XsltConvert.ToString(country)).ToLowerInvariant();
        string lcid;
        switch (locale) {
            case "en-us": lcid = "409"; break;
            case "en-gb": lcid = "809"; break;
            case "en-ca": lcid = "1009"; break;
            case "en-au": lcid = "C09"; break;
            case "de-de": lcid = "407"; break;
            case "de-at": lcid = "C07"; break;
            case "de-ch": lcid = "807"; break;
            case "fr-fr": lcid = "40C"; break;
            case "fr-be": lcid = "80C"; break;
            case "fr-ch": lcid = "100C"; break;
            case "fr-ca": lcid = "C0C"; break;
            case "it-it": lcid = "410"; break;
            case "es-es": lcid = "C0A"; break;
            case "es-mx": lcid = "80A"; break;
            case "nl-nl": lcid = "413"; break;
            case "nl-be": lcid = "813"; break;
            case "pt-pt": lcid = "816"; break;
            case "pt-br": lcid = "416"; break;
            case "pl-pl": lcid = "415"; break;
            case "cs-cz": lcid = "405"; break;
            case "da-dk": lcid = "406"; break;
            case "fi-fi": lcid = "40B"; break;
            case "sv-se": lcid = "41D"; break;
            case "nb-no": lcid = "414"; break;
            case "hu-hu": lcid = "40E"; break;
            case "ru-ru": lcid = "419"; break;
            case "tr-tr": lcid = "41F"; break;
            case "el-gr": lcid = "408"; break;
            case "ja-jp": lcid = "411"; break;
            case "zh-cn": lcid = "804"; break;
            case "zh-tw": lcid = "404"; break;
            case "ko-kr": lcid = "412"; break;
            // An unknown combination gives an empty code instead of failing. The symbol is then
            // written without a locale suffix.
            default: lcid = ""; break;
        }
        string symbolText = symbol.Value;
        // Nothing is written only when both the symbol text and the locale code are empty.
        // Examples: an empty symbol with en-us gives "[$-409]", symbol "$" with en-us gives
        // "[$$-409]", and "kr" with an unknown locale gives "[$kr]".
        if (string.Equals(symbolText, "") && string.Equals(lcid, "")) {
            return;
        }
        output.WriteString(string.Equals(lcid, "") ? string.Concat("[$", symbolText, "]") : string.Concat("[$", symbolText, "-", lcid, "]"));
    }

    // ApplyChartNumberFormatTemplates, number:date-style: c:formatCode (flag 1) or c:numFmt/@formatCode from the style's parts.
    private static void WriteChartDateStyleFormat(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> flag) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence flagValue = null;
        // The flag is compared with the number 1 using XSLT equality. A flag of "1", 1 or 1.0
        // picks the c:formatCode form. Any other value, including an empty sequence, picks
        // c:numFmt.
        flagValue = XmlQueryItemSequence.CreateOrReuse(flagValue, XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
        ContentIterator contentIterator = default(ContentIterator);
        if (runtime.XsltFunctions.EqualityOperator(0d, flag, flagValue)) {
            output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            // Each child of the style adds its piece of the code in document order, and ";@"
            // always closes the code. The same pieces go into element text here and into the
            // formatCode attribute in the other branch.
            contentIterator.Create(node);
            while (contentIterator.MoveNext()) {
                WriteDateTimePartCode(runtime, contentIterator.Current);
            }
            output.WriteString(";@");
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            // The attribute form also sets sourceLinked to "0", so the code given here is used
            // instead of the format of the linked source data.
            output.WriteStartAttributeUnchecked("formatCode");
            contentIterator.Create(node);
            while (contentIterator.MoveNext()) {
                WriteDateTimePartCode(runtime, contentIterator.Current);
            }
            output.WriteStringUnchecked(";@");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("sourceLinked");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    // ApplyChartNumberFormatTemplates, number:time-style: as WriteChartDateStyleFormat.
    private static void WriteChartTimeStyleFormat(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> flag) {
        // Date and time styles share one template, so both get the same child pieces and the same
        // ";@" ending.
        WriteChartDateStyleFormat(runtime, node, numId, flag);
    }

    // ApplyChartNumberFormatTemplates, number:boolean-style / number:text-style (name 34) and the general number style
    // (kf, ki, WriteChartNumberStyleFormat): c:formatCode (flag 1) or c:numFmt/@formatCode holding ik's format code.
    private static void WriteChartFormatCode(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> styleName, IList<XPathItem> flag) {
        XmlQueryOutput output = runtime.Output;
        XmlQueryItemSequence flagValue = null;
        flagValue = XmlQueryItemSequence.CreateOrReuse(flagValue, XmlILStorageConverter.DoubleToAtomicValue(1d, 2, runtime));
        XmlQueryOutput textOutput = output;
        // The code is built in a fragment and read back first, so an empty result can become
        // "General" before anything is written. The currency code passed is empty, so a
        // currency-symbol child falls back to its own text. No trailing "%" is added, because this
        // calls WriteNumberFormatCodeParts and not WriteNumberFormatCode.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        WriteNumberFormatCodeParts(runtime, node, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
        // EndRtfConstruction gives back the enclosing writer, so the element below goes to the
        // chart output and not into the fragment.
        string formatCode = runtime.EndRtfConstruction(out output).Value;
        if (string.Equals(formatCode, "")) {
            formatCode = "General";
        }
        if (runtime.XsltFunctions.EqualityOperator(0d, flag, flagValue)) {
            output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteString(formatCode);
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteStartAttributeUnchecked("formatCode");
            output.WriteStringUnchecked(formatCode);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("sourceLinked");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    // ApplyChartNumberFormatTemplates, branch 2: as WriteChartFormatCode.
    private static void kf(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> numId, IList<XPathItem> styleName, IList<XPathItem> flag) {
        WriteChartFormatCode(runtime, node, numId, styleName, flag);
    }

    // ApplyChartNumberFormatTemplates, branch 5: as WriteChartFormatCode, without a number id.
    private static void ki(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> flag) {
        // The flag also fills the number-id and style-name slots. WriteChartFormatCode reads only
        // node and flag, so what lands in those two slots makes no difference to the output.
        WriteChartFormatCode(runtime, node, flag, flag, flag);
    }

    // ApplyChartNumberFormatTemplates, number:number-style (name 26): as WriteChartFormatCode.
    private static void WriteChartNumberStyleFormat(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> flag) {
        WriteChartFormatCode(runtime, node, flag, flag, flag);
    }

    // ---- document properties (common-meta.xsl), templates of the ApplyCorePropertyTemplates and ApplyCustomPropertyTemplates modes ----

    // office:document-meta/office:meta, core properties: the cp:coreProperties root around the
    // known properties, in the order of the core-properties part.
    private static void WriteCoreProperties(XmlQueryRuntime runtime, XPathNavigator node) {
        XmlQueryOutput output = runtime.Output;
        // The four namespace declarations go on the root before any child is written, so the dc,
        // dcterms, dcmitype and xsi prefixes that the properties use are in scope for all of them.
        output.WriteStartElement("cp", "coreProperties", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclaration("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclaration("dcmitype", "http://purl.org/dc/dcmitype/");
        output.WriteNamespaceDeclaration("xsi", "http://www.w3.org/2001/XMLSchema-instance");
        // Create_CoreProperties_2 writes the properties. The root is closed right after, so
        // everything it writes ends up inside cp:coreProperties.
        Create_CoreProperties_2(runtime, node);
        output.WriteEndElement();
    }

    // office:document-meta/office:meta, custom properties: one property per meta:user-defined.
    private static void WriteCustomProperties(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_Properties(runtime, node);
    }

    // meta:creation-date -> dcterms:created
    private static void WriteCoreCreated(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_3(runtime, node);
    }

    // meta:initial-creator -> dc:creator
    private static void WriteCoreCreator(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_4(runtime, node);
    }

    // dc:description -> dc:description
    private static void WriteCoreDescription(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_5(runtime, node);
    }

    // dc:identifier -> dc:identifier
    private static void WriteCoreIdentifier(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_6(runtime, node);
    }

    // dc:language -> dc:language
    private static void WriteCoreLanguage(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_8(runtime, node);
    }

    // dc:creator (the last author) -> cp:lastModifiedBy
    private static void WriteCoreLastModifiedBy(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_9(runtime, node);
    }

    // meta:print-date -> cp:lastPrinted
    private static void WriteCoreLastPrinted(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_10(runtime, node);
    }

    // dc:date -> dcterms:modified
    private static void WriteCoreModified(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_11(runtime, node);
    }

    // meta:editing-cycles -> cp:revision
    private static void WriteCoreRevision(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_12(runtime, node);
    }

    // dc:subject -> dc:subject
    private static void WriteCoreSubject(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_13(runtime, node);
    }

    // dc:title -> dc:title
    private static void WriteCoreTitle(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_14(runtime, node);
    }

    // meta:user-defined named "Category" -> cp:category
    private static void WriteCoreCategory(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_15(runtime, node);
    }

    // meta:user-defined named "Content Status" -> cp:contentStatus
    private static void WriteCoreContentStatus(XmlQueryRuntime runtime, XPathNavigator node) {
        Create_CoreProperties_16(runtime, node);
    }

    // Internet properties (auto-reload) have no OOXML counterpart: reported, nothing written.
    private static IList<XPathNavigator> ReportAutoReload(XmlQueryRuntime runtime) {
        return ReportInternetProperties(runtime);
    }

    // Internet properties (hyperlink behaviour) have no OOXML counterpart: reported, nothing written.
    private static IList<XPathNavigator> ReportHyperlinkBehaviour(XmlQueryRuntime runtime) {
        return Get_InternetProperties(runtime);
    }

    // docProps/app.xml: the Application element, from the generator parameter.
    private static void WriteApplicationProperty(XmlQueryRuntime runtime, IList<XPathItem> generator) {
        WriteApplication(runtime, generator);
    }

    // docProps/app.xml: DocSecurity.
    private static void WriteDocSecurityProperty(XmlQueryRuntime runtime) {
        WriteDocSecurity(runtime);
    }

    // ---- cell references (common.xsl) ----

    // Writes the column name of a zero-based column number: 0 gives "A", 25 "Z", 26 "AA".
    private static void WriteColumnName(XmlQueryRuntime runtime, IList<XPathItem> columnNumber) {
        XmlQueryOutput output = runtime.Output;
        // The number is converted with XPath rules, so a non-number gives NaN and writes nothing.
        // Negative numbers also write nothing. A fraction is floored: 2.7 gives "C".
        double number = XsltConvert.ToDouble(columnNumber);
        if (double.IsNaN(number) || number < 0d) {
            return;
        }
        // Bijective base 26. The number is made one-based, and each pass takes (remaining - 1) mod
        // 26 as a letter, prepends it, and divides. Trace for 27: remaining is 28; digit 1 gives
        // "B" and remaining becomes 1; digit 0 gives "A" and remaining becomes 0. The result is
        // "AB". 701 gives "ZZ", and 702 gives "AAA".
        long remaining = (long)Math.Floor(number) + 1;
        string letters = "";
        while (remaining > 0) {
            long digit = (remaining - 1) % 26;
            letters = ((char)('A' + digit)).ToString() + letters;
            remaining = (remaining - 1) / 26;
        }
        output.WriteString(letters);
    }

    // Writes the row part of a cell address: "B3" and "$B$3" give "3".
    private static void WriteAddressRow(XmlQueryRuntime runtime, IList<XPathItem> cellAddress) {
        XmlQueryOutput output = runtime.Output;
        // Dollar signs are removed first, then everything before the first digit is dropped, and
        // the rest from that digit on is written. "$AB$12" gives "12". An address with no digit
        // gives an empty string.
        string address = XsltFunctions.Translate(XsltConvert.ToString(cellAddress), "$", "");
        int start = 0;
        while (start < address.Length && !char.IsDigit(address[start])) {
            start++;
        }
        output.WriteString(address.Substring(start));
    }

    // Writes the one-based column number of a cell address: "B3" gives 2, "AA10" gives 27.
    // letters holds the column letters already read (the template starts with "").
    private static void WriteAddressColumnNumber(XmlQueryRuntime runtime, IList<XPathItem> cellAddress, string letters) {
        XmlQueryOutput output = runtime.Output;
        // letters is put in front of the address's leading letters, which stop at the first
        // non-letter and are upper-cased. The result is read as base 26 with A = 1. Example:
        // "ab10" with letters "" gives "AB", which is 1*26 + 2 = 28. An address that starts with a
        // digit gives "0".
        string address = XsltFunctions.Translate(XsltConvert.ToString(cellAddress), "$", "");
        string column = letters;
        for (int index = 0; index < address.Length && char.IsLetter(address[index]); index++) {
            column = column + char.ToUpperInvariant(address[index]).ToString();
        }
        double number = 0d;
        for (int index = 0; index < column.Length; index++) {
            number = number * 26d + (column[index] - 'A' + 1);
        }
        output.WriteString(XsltConvert.ToString(number));
    }

    // Writes the one-based number of column letters ("C" gives 3, "AB" 28), added to accumulator
    // times 26 for each letter; position is the number of letters already read.
    private static void WriteColumnLettersNumber(XmlQueryRuntime runtime, IList<XPathItem> columnLetters, IList<XPathItem> accumulator, double position) {
        XmlQueryOutput output = runtime.Output;
        // Only the characters from position on are read, and reading stops at the first character
        // outside A-Z, so any row digits are ignored. Example: "$B$C" with accumulator 1 and
        // position 1 is stripped to "BC", skips "B", and gives 1*26 + 3 = 29. An accumulator of ""
        // or a non-number starts from 0.
        string letters = XsltFunctions.Translate(XsltConvert.ToString(columnLetters), "$", "").ToUpperInvariant();
        double number = XsltConvert.ToDouble(accumulator);
        if (double.IsNaN(number)) {
            number = 0d;
        }
        // A negative position is treated as 0. A position past the end reads nothing, and the
        // accumulator is written unchanged.
        for (int index = (int)Math.Max(0d, position); index < letters.Length; index++) {
            char letter = letters[index];
            if (letter < 'A' || letter > 'Z') {
                break;
            }
            number = number * 26d + (letter - 'A' + 1);
        }
        output.WriteString(XsltConvert.ToString(number));
    }

    // Writes the value of one column letter: "A" gives 1, "Z" 26.
    private static void WriteColumnLetterValue(XmlQueryRuntime runtime, XPathNavigator letter) {
        XmlQueryOutput output = runtime.Output;
        // Only the first character counts. "ab" gives 1 because "a" is upper-cased. An empty
        // value, or one that starts outside A-Z, gives "0".
        string text = letter.Value.ToUpperInvariant();
        if (text.Length == 0 || text[0] < 'A' || text[0] > 'Z') {
            output.WriteString("0");
            return;
        }
        output.WriteString(XsltConvert.ToString((double)(text[0] - 'A' + 1)));
    }

    // Writes a cell address in absolute form: "B3" and "$B$3" give "$B$3".
    private static void WriteAbsoluteAddress(XmlQueryRuntime runtime, XPathNavigator cellAddress) {
        XmlQueryOutput output = runtime.Output;
        // The split falls after the leading letters, and each part gets a "$" in front with no
        // change of case. "c12" gives "$c$12". An address with no row, such as "AB", gives "$AB$".
        string address = XsltFunctions.Translate(cellAddress.Value, "$", "");
        int split = 0;
        while (split < address.Length && char.IsLetter(address[split])) {
            split++;
        }
        output.WriteString(string.Concat("$", address.Substring(0, split), "$", address.Substring(split)));
    }

    // ---- cell text (ApplyCellTextTemplates mode), pivot source ranges (ApplyPivotRangeTemplates/abs/abt modes), change tracking ----

    // Text node of a cell: copied.
    private static void WriteCellTextNode(XmlQueryRuntime runtime, XPathNavigator node) {
        WriteNodeValue(runtime, node);
    }

    // text:p: its content, after a space when a paragraph precedes it.
    private static void WriteCellParagraphText(XmlQueryRuntime runtime, XPathNavigator node) {
        ApplyTemplatesWithSpace(runtime, node);
    }

    // text:span: its content.
    private static void WriteCellSpanText(XmlQueryRuntime runtime, XPathNavigator node) {
        ApplyTemplatesToContent(runtime, node);
    }

    // text:a: its content.
    private static void WriteCellLinkText(XmlQueryRuntime runtime, XPathNavigator node) {
        ApplyTemplatesToChildren(runtime, node);
    }

    // text:s: text:c spaces.
    private static void WriteCellSpaces(XmlQueryRuntime runtime, XPathNavigator node) {
        ApplyWithRepeatCount(runtime, node);
    }

    // table:table-row: the walk over its cells.
    private static void ProcessPivotSourceRow(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> rowNumber, IList<XPathItem> cellStart, IList<XPathItem> cellEnd) {
        ProcessRowCells(runtime, node, rowNumber, cellStart, cellEnd);
    }

    // table:table-cell: checks the cell against the pivot table range and walks on.
    private static void CheckPivotSourceCell(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> rowNumber, IList<XPathItem> colNumber, IList<XPathItem> cellStart, IList<XPathItem> cellEnd, IList<XPathItem> isInPivotTable) {
        CheckPivotTableRow(runtime, node, rowNumber, colNumber, cellStart, cellEnd, isInPivotTable);
    }

    // A tracked change: its revision log relationship.
    private static void WriteTrackedChangeRelationship(XmlQueryRuntime runtime, XPathNavigator node) {
        WriteRevisionLogRelationship(runtime, node);
    }

    // A tracked change: its revision log part, xl/revisions/revisionLog<id>.xml (the id is the one
    // that WriteRevisionLogRelationship gives), holding the revision record. revisionId is the
    // revision number; when it is empty, the change's position among the tracked changes is used.
    private static void WriteRevisionLogEntry(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathItem> revisionId) {
        XmlQueryOutput output = runtime.Output;
        // The generated id names the part. It is the same id that WriteContentTypes uses for this
        // change's revisionLog override, so the part name and its content-type entry agree when
        // both are generated from the same node in one run.
        string id = runtime.GenerateId(node);
        string revision = XsltConvert.ToString(revisionId);
        // With no revision number given, the number is 1 plus the count of element siblings before
        // the change, whatever their names. The third element child of its parent gets "3".
        if (string.Equals(revision, "")) {
            double position = 1d;
            PrecedingSiblingIterator preceding = default(PrecedingSiblingIterator);
            preceding.Create(node, runtime.GetTypeFilter(XPathNodeType.Element));
            while (preceding.MoveNext()) {
                position = position + 1d;
            }
            revision = XsltConvert.ToString(position);
        }
        // The revisions root is written inside a zip entry whose target is the part path. The two
        // WriteEndElement calls at the end close the revisions root and then the entry.
        output.WriteStartElement("pzip", "entry", "urn:lanlebex:xmlns:post-processings:zip");
        WriteZipTarget(output, string.Concat("xl/revisions/revisionLog", id, ".xml"));
        output.WriteStartElement("", "revisions", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // The revision number is handed on as a text fragment, the node form the template
        // parameter takes.
        WriteDeletionRevision(runtime, node, runtime.TextRtfConstruction(revision, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/change_tracking.xsl"));
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // ---- package parts ----

    // [Content_Types].xml: the defaults by extension and one override per part the archive holds:
    // workbook, styles, shared strings, document properties, connections, and per sheet the
    // worksheet, its comments, its drawing, its charts and its pivot tables with their caches.
    private static void WriteContentTypes(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        const string TypesNs = "http://schemas.openxmlformats.org/package/2006/content-types";
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/contentTypes.xsl";
        // Every Default entry is written before any Override. Each Default binds a file extension
        // to a media type for all parts with that extension that no Override below names.
        output.WriteStartElement("", "Types", TypesNs);
        string[][] defaults = new string[][] {
            new string[] { "rels", "application/vnd.openxmlformats-package.relationships+xml" },
            new string[] { "xml", "application/xml" },
            new string[] { "vml", "application/vnd.openxmlformats-officedocument.vmlDrawing" },
            new string[] { "png", "image/png" },
            new string[] { "jpeg", "image/jpeg" },
            new string[] { "jpg", "image/jpeg" },
            new string[] { "gif", "image/gif" },
            new string[] { "bmp", "image/bmp" },
            new string[] { "tif", "image/tiff" },
            new string[] { "tiff", "image/tiff" },
            new string[] { "wmf", "image/x-wmf" },
            new string[] { "emf", "image/x-emf" },
        };
        for (int index = 0; index < defaults.Length; index++) {
            output.WriteStartElement("", "Default", TypesNs);
            output.WriteStartAttributeUnchecked("Extension");
            output.WriteStringUnchecked(defaults[index][0]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("ContentType");
            output.WriteStringUnchecked(defaults[index][1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // Overrides are collected in a list and written in one loop after the content walk. This
        // lets the connections entry, known only after every table has been scanned, still be
        // added. The pivot overrides are written after the list and so come last.
        List<string[]> overrides = new List<string[]>();
        overrides.Add(new string[] { "/xl/workbook.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml" });
        overrides.Add(new string[] { "/xl/styles.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml" });
        overrides.Add(new string[] { "/xl/sharedStrings.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml" });
        overrides.Add(new string[] { "/docProps/core.xml", "application/vnd.openxmlformats-package.core-properties+xml" });
        overrides.Add(new string[] { "/docProps/app.xml", "application/vnd.openxmlformats-officedocument.extended-properties+xml" });
        // custom.xml is listed only when the custom property count, read as a number from the
        // returned node's value, is above 0.
        if (XsltConvert.ToDouble(CustomPropertyCount(runtime).Value) > 0) {
            overrides.Add(new string[] { "/docProps/custom.xml", "application/vnd.openxmlformats-officedocument.custom-properties+xml" });
        }
        // When content.xml cannot be read, only the fixed overrides are written. No sheet,
        // comment, drawing, chart, revision, connection or pivot part is then listed.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        if (content != null) {
            ElementContentIterator documents = default(ElementContentIterator), bodies = default(ElementContentIterator), spreadsheets = default(ElementContentIterator);
            ElementContentIterator tables = default(ElementContentIterator), scenarios = default(ElementContentIterator);
            DescendantIterator annotations = default(DescendantIterator), rows = default(DescendantIterator);
            ElementContentIterator cells = default(ElementContentIterator), cellSources = default(ElementContentIterator);
            bool hasConnections = false;
            documents.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodies.MoveNext()) {
                    spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheets.MoveNext()) {
                        // The revision headers and the revision log of each tracked change (WriteDocumentLevelParts).
                        ElementContentIterator trackedChanges = default(ElementContentIterator);
                        // Only the first tracked-changes container of each spreadsheet is read.
                        // Its presence adds the revision headers part. Each child element of the
                        // four change kinds tested below then adds one revision log, named with
                        // that child's generated id, the same id WriteRevisionLogEntry uses for
                        // the part it writes.
                        trackedChanges.Create(spreadsheets.Current, runtime.GetAtomizedName(118), runtime.GetAtomizedName(8));
                        if (trackedChanges.MoveNext()) {
                            overrides.Add(new string[] { "/xl/revisions/revisionHeaders.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.revisionHeaders+xml" });
                            ContentIterator changes = default(ContentIterator);
                            changes.Create(trackedChanges.Current);
                            while (changes.MoveNext()) {
                                if (changes.Current.NodeType == XPathNodeType.Element && (runtime.IsQNameEqual(changes.Current, 397, 8) || runtime.IsQNameEqual(changes.Current, 398, 8) || runtime.IsQNameEqual(changes.Current, 11, 8) || runtime.IsQNameEqual(changes.Current, 396, 8))) {
                                    overrides.Add(new string[] { string.Concat("/xl/revisions/revisionLog", runtime.GenerateId(changes.Current), ".xml"), "application/vnd.openxmlformats-officedocument.spreadsheetml.revisionLog+xml" });
                                }
                            }
                        }
                        // The sheet number counts every table, scenario tables included, so it is
                        // the table's position among all tables. A scenario table gets no
                        // worksheet entry, but its comments, drawing and chart entries are still
                        // listed. Later tables keep their own numbers.
                        int sheetNumber = 0;
                        tables.Create(spreadsheets.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tables.MoveNext()) {
                            sheetNumber++;
                            XPathNavigator table = tables.Current;
                            string number = XsltConvert.ToString(XsltConvert.ToDouble(sheetNumber));
                            // A scenario table is not written as a worksheet.
                            scenarios.Create(table, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
                            // The scenario check looks only at the table's direct children.
                            if (!scenarios.MoveNext()) {
                                overrides.Add(new string[] { string.Concat("/xl/worksheets/sheet", number, ".xml"), "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml" });
                            }
                            // One matching descendant anywhere below the table is enough to list
                            // its comments part, so the iterator is advanced only once.
                            annotations.Create(table, runtime.GetNameFilter(120), false);
                            if (annotations.MoveNext()) {
                                overrides.Add(new string[] { string.Concat("/xl/comments", number, ".xml"), "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml" });
                            }
                            if (HasPictureFrame(runtime, table)) {
                                overrides.Add(new string[] { string.Concat("/xl/drawings/drawing", number, ".xml"), "application/vnd.openxmlformats-officedocument.drawing+xml" });
                            }
                            DescendantIterator frames = default(DescendantIterator);
                            frames.Create(table, runtime.GetNameFilter(141), false);
                            while (frames.MoveNext()) {
                                // Every frame with a chart link gets its own chart override,
                                // numbered by ChartNumber for that frame rather than by the sheet
                                // number. WriteDrawingRelationships uses the same numbering for
                                // the chart targets.
                                if (ChartHref(runtime, frames.Current) != null) {
                                    overrides.Add(new string[] { string.Concat("/xl/charts/chart", XsltConvert.ToString(ChartNumber(runtime, frames.Current)), ".xml"), "application/vnd.openxmlformats-officedocument.drawingml.chart+xml" });
                                }
                            }
                            // The search for a cell with an external source stops at the first
                            // hit. Once hasConnections is true, later tables skip the row walk and
                            // the inner loops end. connections.xml is then listed once, after all
                            // tables.
                            if (!hasConnections) {
                                rows.Create(table, runtime.GetNameFilter(5), false);
                                while (!hasConnections && rows.MoveNext()) {
                                    cells.Create(rows.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
                                    while (!hasConnections && cells.MoveNext()) {
                                        cellSources.Create(cells.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(8));
                                        hasConnections = cellSources.MoveNext();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (hasConnections) {
                overrides.Add(new string[] { "/xl/connections.xml", "application/vnd.openxmlformats-officedocument.spreadsheetml.connections+xml" });
            }
        }
        for (int index = 0; index < overrides.Count; index++) {
            output.WriteStartElement("", "Override", TypesNs);
            output.WriteStartAttributeUnchecked("PartName");
            output.WriteStringUnchecked(overrides[index][0]);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("ContentType");
            output.WriteStringUnchecked(overrides[index][1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // The pivot tables of each sheet they are placed on, and the caches of their sources.
        if (content != null) {
            WritePivotContentTypeOverrides(runtime, content);
        }
        output.WriteEndElement();
    }

    // xl/comments<sheetId>.xml: one comment per office:annotation of the sheetId-th table, at the
    // cell that holds it; its author (dc:creator) in the authors list, its paragraphs as the text.
    private static void WriteSheetComments(XmlQueryRuntime runtime, double sheetId) {
        XmlQueryOutput output = runtime.Output;
        const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        // Authors, comments and each comment's author index are gathered in three parallel lists
        // first. The authors element has to be complete before the commentList that refers to it
        // by position.
        List<string> authors = new List<string>();
        List<XPathNavigator> comments = new List<XPathNavigator>();
        List<int> commentAuthors = new List<int>();
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/comments.xsl");
        if (content != null) {
            ElementContentIterator documents = default(ElementContentIterator), bodies = default(ElementContentIterator), spreadsheets = default(ElementContentIterator), tables = default(ElementContentIterator);
            DescendantIterator rows = default(DescendantIterator);
            ContentIterator cells = default(ContentIterator);
            ElementContentIterator annotations = default(ElementContentIterator), creators = default(ElementContentIterator);
            documents.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                bodies.Create(documents.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                while (bodies.MoveNext()) {
                    spreadsheets.Create(bodies.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                    while (spreadsheets.MoveNext()) {
                        // sheetId is matched against the table's one-based position within its
                        // spreadsheet. The count restarts for each spreadsheet element, and other
                        // tables are passed over without being read.
                        int tablePosition = 0;
                        tables.Create(spreadsheets.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                        while (tables.MoveNext()) {
                            tablePosition++;
                            if (XsltConvert.ToDouble(tablePosition) != sheetId) {
                                continue;
                            }
                            rows.Create(tables.Current, runtime.GetNameFilter(5), false);
                            while (rows.MoveNext()) {
                                cells.Create(rows.Current);
                                while (cells.MoveNext()) {
                                    XPathNavigator cell = cells.Current;
                                    // Only row children of the two cell kinds tested here are
                                    // searched, and only annotations that are direct children of
                                    // such a cell are taken.
                                    if (cell.NodeType != XPathNodeType.Element || !(runtime.IsQNameEqual(cell, 32, 8) || runtime.IsQNameEqual(cell, 610, 8))) {
                                        continue;
                                    }
                                    annotations.Create(cell, runtime.GetAtomizedName(54), runtime.GetAtomizedName(1));
                                    while (annotations.MoveNext()) {
                                        // A missing creator counts as the empty author. Authors
                                        // are matched by exact string, so each distinct name is
                                        // listed once, and a comment gets the zero-based position
                                        // of its author's first appearance. Creators "x", "y", "x"
                                        // give authors [x, y] and author ids 0, 1, 0.
                                        string author = "";
                                        creators.Create(annotations.Current, runtime.GetAtomizedName(284), runtime.GetAtomizedName(285));
                                        if (creators.MoveNext()) {
                                            author = creators.Current.Value;
                                        }
                                        int authorId = authors.IndexOf(author);
                                        if (authorId < 0) {
                                            authors.Add(author);
                                            authorId = authors.Count - 1;
                                        }
                                        // Cloned because the iterator's navigator moves on. The
                                        // copy keeps pointing at this annotation for the writing
                                        // loop below.
                                        comments.Add(annotations.Current.Clone());
                                        commentAuthors.Add(authorId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        output.WriteStartElement("", "comments", MainNs);
        output.WriteStartElement("", "authors", MainNs);
        // With no comments at all, one empty author is still written, so the authors list always
        // has an entry.
        if (authors.Count == 0) {
            authors.Add("");
        }
        for (int index = 0; index < authors.Count; index++) {
            output.WriteStartElement("", "author", MainNs);
            output.WriteString(authors[index]);
            output.WriteEndElement();
        }
        output.WriteEndElement();
        output.WriteStartElement("", "commentList", MainNs);
        // Each comment through the comments mode, with its author's position as the author id.
        for (int index = 0; index < comments.Count; index++) {
            // The author id goes out as a text fragment of the number, and the second parameter is
            // an empty fragment. Each comment's content and cell come from the comments-mode
            // templates.
            ApplyCommentTemplates(runtime, comments[index], runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(commentAuthors[index])), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/comments.xsl"), runtime.TextRtfConstruction("", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/comments.xsl"));
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // xl/drawings/_rels/drawing<drawingId>.xml.rels: one image relationship per picture frame of
    // the sheet (as WriteDrawing writes them), with the frame's generated id, the id that WritePictureBlipFill gives
    // the picture's r:embed / r:link. A picture of the package goes to the media folder (WriteSheetPartsAndRels copies
    // it there); any other link stays external. A chart frame's id reaches its chart part.
    private static void WriteDrawingRelationships(XmlQueryRuntime runtime, XPathNavigator context, double drawingId) {
        XmlQueryOutput output = runtime.Output;
        const string RelsNs = "http://schemas.openxmlformats.org/package/2006/relationships";
        DescendantIterator frames = default(DescendantIterator);
        output.WriteStartElement("", "Relationships", RelsNs);
        // Frames are all descendants of context that pass the name filter, in document order. Each
        // relationship's Id is the frame's generated id, the id by which the drawing refers to it.
        frames.Create(context, runtime.GetNameFilter(30), false);
        while (frames.MoveNext()) {
            XPathNavigator frame = frames.Current;
            string href = PictureHref(runtime, frame);
            // A frame with a chart link gets a chart relationship to ../charts/chart<n>.xml, with
            // n from ChartNumber. This is the same numbering as the chart overrides in
            // [Content_Types].xml, so the target part is always listed there too.
            if (ChartHref(runtime, frame) != null) {
                output.WriteStartElement("", "Relationship", RelsNs);
                output.WriteStartAttributeUnchecked("Id");
                output.WriteStringUnchecked(runtime.GenerateId(frame));
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Type");
                output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/chart");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("Target");
                output.WriteStringUnchecked(string.Concat("../charts/chart", XsltConvert.ToString(ChartNumber(runtime, frame)), ".xml"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            // A frame with no picture link gets no image relationship. It keeps its chart
            // relationship, if any.
            if (href == null) {
                continue;
            }
            // Links into the package's picture or media folders count as embedded and are
            // retargeted to ../media/ plus what follows the first slash: "Pictures/img1.png" gives
            // "../media/img1.png". Any other link is kept as written and marked External.
            bool embedded = XsltFunctions.StartsWith(href, "Pictures/") || XsltFunctions.StartsWith(href, "media/");
            output.WriteStartElement("", "Relationship", RelsNs);
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(runtime.GenerateId(frame));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(embedded ? string.Concat("../media/", XsltFunctions.SubstringAfter(href, "/")) : href);
            output.WriteEndAttributeUnchecked();
            if (!embedded) {
                output.WriteStartAttributeUnchecked("TargetMode");
                output.WriteStringUnchecked("External");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // ---- xl/styles.xml ----

    // xl/styles.xml: number formats, fonts (the default font, then one per cell style of
    // styles.xml, then one per automatic cell style of content.xml, then the fonts of the links
    // that WriteHyperlinkCellFonts writes), fills, borders, the named cell styles (cellStyleXfs and cellStyles), the
    // cell formats and the conditional formats.
    private static void WriteStyleSheet(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";
        // Either source may be missing. Each section that needs content.xml or styles.xml is
        // skipped when its source is null, but the default font, the default xfs and the Normal
        // cell style are always written.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", BaseUri);
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", BaseUri);
        ElementContentIterator documents = default(ElementContentIterator), groups = default(ElementContentIterator), styleElements = default(ElementContentIterator);
        ElementContentIterator textProperties = default(ElementContentIterator);
        XPathNavigator attribute = null;

        // The cell styles of styles.xml (office:styles) and of content.xml (office:automatic-styles).
        List<XPathNavigator> namedCellStyles = new List<XPathNavigator>();
        List<XPathNavigator> automaticCellStyles = new List<XPathNavigator>();
        XPathNavigator defaultTextProperties = null;
        if (styles != null) {
            documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                groups.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (groups.MoveNext()) {
                    // The default-style scan stops at the first default style of family table-cell
                    // that has text properties. A default style of that family without text
                    // properties is passed over, and the scan goes on.
                    styleElements.Create(groups.Current, runtime.GetAtomizedName(614), runtime.GetAtomizedName(15));
                    while (defaultTextProperties == null && styleElements.MoveNext()) {
                        attribute = SyncToNavigator(attribute, styleElements.Current);
                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, "table-cell")) {
                            // The first text-properties child is cloned because textProperties
                            // moves on. The copy stays valid after the loops and becomes font 0.
                            textProperties.Create(styleElements.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                            if (textProperties.MoveNext()) {
                                defaultTextProperties = textProperties.Current.Clone();
                            }
                        }
                    }
                    // Named cell styles are this group's style elements of family table-cell,
                    // cloned and kept in document order. That order fixes their font ids and
                    // cellStyleXfs positions, so it has to agree with the counting over preceding
                    // siblings that WriteCellStyleXf and WriteNamedCellStyle do.
                    styleElements.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (styleElements.MoveNext()) {
                        attribute = SyncToNavigator(attribute, styleElements.Current);
                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, "table-cell")) {
                            namedCellStyles.Add(styleElements.Current.Clone());
                        }
                    }
                }
            }
        }
        if (content != null) {
            // Automatic cell styles come from the family key over content.xml, in the key's order.
            // cellXfs writes them in the same order, so each one's format index is its position in
            // this list plus one.
            automaticCellStyles.AddRange(FindStylesByFamily(runtime, content, "table-cell"));
        }

        output.WriteStartElement("", "styleSheet", MainNs);
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        if (content != null) {
            WriteNumberFormats(runtime, content);
        }

        output.WriteStartElement("", "fonts", MainNs);
        output.WriteStartAttributeUnchecked("count");
        // The count covers the default font, one font per named and automatic cell style, and the
        // link fonts. Example: 3 named styles, 5 automatic ones and 2 link fonts give 11. The
        // fonts must be written in this order, because WriteCellStyleXf derives font ids from the
        // same counts.
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(1 + namedCellStyles.Count + automaticCellStyles.Count) + (content != null ? LinkFontCount(runtime, content, null) : 0d)));
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("", "font", MainNs);
        // Font 0 comes from the default style's text properties through the font templates. When
        // styles.xml has no such default, it is size 10 Arial.
        if (defaultTextProperties != null) {
            ApplyFontTemplates(runtime, defaultTextProperties);
        }
        else {
            output.WriteStartElement("", "sz", MainNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("10");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("", "name", MainNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("Arial");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
        for (int index = 0; index < namedCellStyles.Count; index++) {
            ApplyFontTemplates(runtime, namedCellStyles[index]);
        }
        for (int index = 0; index < automaticCellStyles.Count; index++) {
            ApplyFontTemplates(runtime, automaticCellStyles[index]);
        }
        // Hyperlink fonts come last, after every style font. Their ids start at 1 + named count +
        // automatic count.
        WriteHyperlinkCellFonts(runtime);
        output.WriteEndElement();

        if (content != null) {
            // Fills and borders are written only from content.xml. When it is missing, neither
            // element appears.
            WriteFills(runtime, content);
            WriteBorders(runtime, content);
        }

        // The number format counts that the ids of WriteNumberFormats run on (content, then
        // styles.xml, for number, percentage, currency, date and time styles): WriteNumFmtIdOfDataStyle reads a cell
        // style's numFmtId from them, in WriteCellStyleXf.
        XPathNavigator[] formatCounts = new XPathNavigator[9];
        // There are nine slots. Even slots 0, 2, 4, 6 and 8 hold the content.xml counts of the
        // five kinds in formatKinds order, and odd slots 1, 3, 5 and 7 hold the styles.xml counts
        // of the first four. The fifth kind has no styles.xml count, which is why kind < 4 is
        // tested and the array has exactly nine entries.
        int[] formatKinds = { 26, 35, 36, 37, 38 };
        for (int kind = 0; kind < formatKinds.Length; kind++) {
            // With no content.xml each content count is 0 rather than missing, so p1 still reads
            // as a number in WriteCellStyleXf.
            formatCounts[2 * kind] = CountAsFragment(runtime, content != null ? CountContentNumberFormats(runtime, content, formatKinds[kind]) : 0);
            if (kind < 4) {
                formatCounts[2 * kind + 1] = CountAsFragment(runtime, CountStylesNumberFormats(runtime, formatKinds[kind]));
            }
        }
        // The settings of kz: not a cell with several lines, the part of the styles, the fonts of
        // content.xml and of styles.xml, and the fills that WriteFills writes for content.xml.
        int contentFills = 0;
        // contentFills counts, for every child of each matched content.xml group, its matching
        // properties children. The total becomes p14, which WriteCellStyleXf adds to the fill and
        // border ids of named styles, whose fills follow those of content.xml.
        if (content != null) {
            documents.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                groups.Create(documents.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                while (groups.MoveNext()) {
                    ContentIterator children = default(ContentIterator);
                    ElementContentIterator cellProperties = default(ElementContentIterator);
                    children.Create(groups.Current);
                    while (children.MoveNext()) {
                        cellProperties.Create(children.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                        while (cellProperties.MoveNext()) {
                            contentFills++;
                        }
                    }
                }
            }
        }
        // These fixed parameters are built once as text fragments and shared by every template
        // call below.
        XPathNavigator falseText = runtime.TextRtfConstruction("false", BaseUri);
        XPathNavigator contentPart = runtime.TextRtfConstruction("content.xml", BaseUri);
        // The font counts handed on are the sizes of the two lists, so they match the fonts
        // written above.
        XPathNavigator contentFontsCount = CountAsFragment(runtime, automaticCellStyles.Count);
        XPathNavigator namedFontsCount = CountAsFragment(runtime, namedCellStyles.Count);
        XPathNavigator contentFillCount = CountAsFragment(runtime, contentFills);
        XPathNavigator emptyText = runtime.TextRtfConstruction("", BaseUri);

        // Named cell styles: the default one, then one per cell style of styles.xml.
        output.WriteStartElement("", "cellStyleXfs", MainNs);
        output.WriteStartAttributeUnchecked("count");
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(1 + namedCellStyles.Count)));
        output.WriteEndAttributeUnchecked();
        // Entry 0 of cellStyleXfs is the default, with every id 0. Named styles start at position
        // 1, which is why index + 1 is passed, and the count attribute is 1 plus the number of
        // named styles.
        output.WriteStartElement("", "xf", MainNs);
        output.WriteStartAttributeUnchecked("numFmtId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fontId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fillId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("borderId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        for (int index = 0; index < namedCellStyles.Count; index++) {
            // Each named style gets its one-based position, the nine format counts, the font and
            // fill counts, and empty text for the last four parameters.
            ApplyNamedStyleXfTemplates(runtime, namedCellStyles[index], XsltConvert.ToDouble(index + 1), formatCounts[0], formatCounts[1], formatCounts[2], formatCounts[3], formatCounts[4], formatCounts[5], formatCounts[6], formatCounts[7], formatCounts[8], contentFontsCount, namedFontsCount, contentFillCount, emptyText, emptyText, emptyText, emptyText);
        }
        output.WriteEndElement();

        // Cell formats: the default one, one per automatic cell style of content.xml (ApplyAutomaticStyleXfTemplates, in
        // their order, so that a cell's s is its style's position), then the formats of the cells
        // with several paragraphs (WriteMultiParagraphCellXfs), then those of the cells holding a link (WriteHyperlinkCellXfs, from the first
        // such cell on). Their fonts follow the default and the named styles' ones.
        output.WriteStartElement("", "cellXfs", MainNs);
        output.WriteStartElement("", "xf", MainNs);
        output.WriteStartAttributeUnchecked("numFmtId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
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
        output.WriteEndElement();
        // Automatic styles get "false" as the several-lines flag and "content.xml" as the part
        // name. Their positions start at 1, after the default xf.
        for (int index = 0; index < automaticCellStyles.Count; index++) {
            ApplyAutomaticStyleXfTemplates(runtime, automaticCellStyles[index], XsltConvert.ToDouble(index + 1), formatCounts[0], formatCounts[1], formatCounts[2], formatCounts[3], formatCounts[4], formatCounts[5], formatCounts[6], formatCounts[7], formatCounts[8], falseText, contentPart, contentFontsCount, namedFontsCount, contentFillCount);
        }
        if (styles != null) {
            // The several-paragraph formats come from styles.xml and follow all automatic-style
            // formats.
            WriteMultiParagraphCellXfs(runtime, styles);
        }
        if (content != null) {
            DescendantIterator cells = default(DescendantIterator), links = default(DescendantIterator);
            // Only the first cell in document order that holds a link is handed to
            // WriteHyperlinkCellXfs. The break ends the search there, so the call happens at most
            // once.
            cells.Create(content, runtime.GetNameFilter(19), false);
            while (cells.MoveNext()) {
                links.Create(cells.Current, runtime.GetNameFilter(26), false);
                if (links.MoveNext()) {
                    WriteHyperlinkCellXfs(runtime, cells.Current, AsSequence(formatCounts[0]), AsSequence(formatCounts[1]), AsSequence(formatCounts[2]), AsSequence(formatCounts[3]), AsSequence(formatCounts[4]), AsSequence(formatCounts[5]), AsSequence(formatCounts[6]), AsSequence(formatCounts[7]), AsSequence(formatCounts[8]), "content.xml", "", AsSequence(contentFontsCount), AsSequence(namedFontsCount), AsSequence(contentFillCount), XmlQueryNodeSequence.CreateOrReuse(null), AsSequence(emptyText));
                    break;
                }
            }
        }
        output.WriteEndElement();

        // Cell style names: "Normal", then the cell styles of styles.xml (through the ApplyCellStyleEntryTemplates mode).
        output.WriteStartElement("", "cellStyles", MainNs);
        // "Normal" points at xf 0 with builtinId 0. A named style called "Default" is later
        // skipped by WriteNamedCellStyle, so the normal style is not listed twice.
        output.WriteStartElement("", "cellStyle", MainNs);
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Normal");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("xfId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("builtinId");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        if (styles != null) {
            documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                groups.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (groups.MoveNext()) {
                    // position counts every style element of the group, of any family, in document
                    // order. It is used only as the name of a style that has neither name
                    // attribute.
                    int position = 0;
                    styleElements.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (styleElements.MoveNext()) {
                        position++;
                        ApplyCellStyleEntryTemplates(runtime, styleElements.Current, XsltConvert.ToDouble(position));
                    }
                }
            }
        }
        output.WriteEndElement();

        if (content != null) {
            // The conditional formats are written last, and only when content.xml was read.
            WriteDxfs(runtime, content);
        }
        output.WriteEndElement();
    }

    // ApplyCellStyleEntryTemplates mode, a cell style of office:styles: its cellStyle entry (name and named-style xf).
    private static void WriteNamedCellStyle(XmlQueryRuntime runtime, XPathNavigator style, double position) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        PrecedingSiblingIterator preceding = default(PrecedingSiblingIterator);
        // xfId is 1 plus the number of earlier siblings that pass the name filter and have family
        // table-cell. This matches the order in which WriteStyleSheet lists named cell styles
        // after default entry 0. Example: a style after two table-cell styles and one of another
        // family gets xfId 3.
        double xfId = 1d;
        preceding.Create(style, runtime.GetNameFilter(6));
        while (preceding.MoveNext()) {
            attribute = SyncToNavigator(attribute, preceding.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, "table-cell")) {
                xfId = xfId + 1d;
            }
        }
        attribute = SyncToNavigator(attribute, style);
        // The first name attribute is tried, then the second when the first is missing or empty.
        // Only when the second is missing does the position become the name, so position 4 gives
        // "4".
        string name = attribute.MoveToAttribute(runtime.GetAtomizedName(623), runtime.GetAtomizedName(15)) ? attribute.Value : "";
        if (string.Equals(name, "")) {
            attribute = SyncToNavigator(attribute, style);
            name = attribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) ? attribute.Value : XsltConvert.ToString(position);
        }
        // "Default" is the document's normal style, already written as "Normal".
        if (string.Equals(name, "Default")) {
            return;
        }
        output.WriteStartElement("", "cellStyle", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked(name);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("xfId");
        output.WriteStringUnchecked(XsltConvert.ToString(xfId));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    // A cell style (style:style of family table-cell): its xf, with the number format of its
    // style:data-style-name (WriteNumFmtIdOfDataStyle, from the nine number format counts p1 ... p9), the style's font
    // (the font list holds one per cell style after the default one, so the font id is the
    // style's number, after the p13 fonts of the named styles for an automatic style), its fill
    // and border (WriteFills and WriteBorders write one of each per table-cell-properties, those of content.xml
    // first: after the two default fills and the default border come the p14 ones of content.xml
    // before those of a named style) and its alignment (WriteCellAlignment). p10 is "true" for a format of a
    // cell with several lines, p11 the part the style is in (a named style is one of
    // office:styles), p12 the number of fonts of content.xml, p15 "true" for a hyperlink format
    // (its font is the one WriteHyperlinkCellFonts writes for the first cell of the style holding a link, after the
    // fonts of the styles), p16 its hyperlink id; p17 and p18 hold only their defaults from the
    // callers that reach WriteCellStyleXf.
    private static void WriteCellStyleXf(XmlQueryRuntime runtime, XPathNavigator style, double position, IList<XPathItem> p1, IList<XPathItem> p2, IList<XPathItem> p3, IList<XPathItem> p4, IList<XPathItem> p5, IList<XPathItem> p6, IList<XPathItem> p7, IList<XPathItem> p8, IList<XPathItem> p9, IList<XPathItem> p10, IList<XPathItem> p11, IList<XPathItem> p12, IList<XPathItem> p13, IList<XPathItem> p14, IList<XPathItem> p15, IList<XPathItem> p16, IList<XPathItem> p17, IList<XPathItem> p18) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator attribute = null;
        PrecedingSiblingIterator preceding = default(PrecedingSiblingIterator);
        // number is the style's one-based position among its table-cell siblings, counted as in
        // WriteNamedCellStyle. It picks the style's font within its own list of fonts.
        double number = 1d;
        preceding.Create(style, runtime.GetNameFilter(6));
        while (preceding.MoveNext()) {
            attribute = SyncToNavigator(attribute, preceding.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(attribute.Value, "table-cell")) {
                number = number + 1d;
            }
        }
        XPathNavigator group = style.Clone();
        // named is true when the style's parent is the group element tested here. Automatic styles
        // shift their font id by p13, the named-style font count, while named styles start right
        // after font 0. Example: with p13 3, the first automatic style gets fontId 3 + 1 = 4,
        // since fonts 1 to 3 are the named ones.
        bool named = group.MoveToParent() && runtime.IsQNameEqual(group, 128, 1);
        double fontOffset = XsltConvert.ToDouble(XsltConvert.ToString(p13));
        if (double.IsNaN(fontOffset) || named) {
            fontOffset = 0d;
        }
        // The fill offset works the other way round: only named styles add p14, because their
        // fills follow those of content.xml.
        double fillOffset = XsltConvert.ToDouble(XsltConvert.ToString(p14));
        if (double.IsNaN(fillOffset) || !named) {
            fillOffset = 0d;
        }
        double fill = 0d, border = 0d;
        ElementContentIterator properties = default(ElementContentIterator);
        properties.Create(style, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
        // Only a style with a properties child gets fill and border ids; otherwise both stay 0 and
        // applyFill/applyBorder are left out. before counts the properties children of all earlier
        // element siblings. An automatic style with two such earlier siblings gets fill 4 and
        // border 3. A named one with p14 5 and one earlier gets fill 8 and border 7.
        if (properties.MoveNext()) {
            double before = 0d;
            preceding.Create(style, runtime.GetTypeFilter(XPathNodeType.Element));
            while (preceding.MoveNext()) {
                properties.Create(preceding.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
                while (properties.MoveNext()) {
                    before = before + 1d;
                }
            }
            fill = 2d + fillOffset + before;
            border = 1d + fillOffset + before;
        }
        string numberFormat = "0";
        attribute = SyncToNavigator(attribute, style);
        // The number format is looked up only when the style has the data-style attribute and p1
        // is a number. The id is captured as text, and an empty result falls back to "0", which
        // leaves applyNumberFormat off.
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15)) && !double.IsNaN(XsltConvert.ToDouble(XsltConvert.ToString(p1)))) {
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl", out output);
            WriteNumFmtIdOfDataStyle(runtime, style, runtime.TextRtfConstruction(attribute.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), p1, p2, p3, p4, p5, p6, p7, p8, p9);
            numberFormat = runtime.EndRtfConstruction(out output).Value;
            if (string.Equals(numberFormat, "")) {
                numberFormat = "0";
            }
        }
        output.WriteStartElement("", "xf", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        output.WriteStartAttributeUnchecked("numFmtId");
        output.WriteStringUnchecked(numberFormat);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fontId");
        // For a hyperlink format the font id is recomputed as 1 default font + p12 content fonts +
        // p13 named fonts + the link fonts written before the first linked cell with this style's
        // name. Example: p12 5, p13 3 and 2 earlier link fonts give fontId 11.
        if (string.Equals(XsltConvert.ToString(p15), "true")) {
            fontOffset = 1d + XsltConvert.ToDouble(XsltConvert.ToString(p12)) + XsltConvert.ToDouble(XsltConvert.ToString(p13));
            number = LinkFontCount(runtime, style, AttributeValue(runtime, style, 10, 15));
        }
        output.WriteStringUnchecked(XsltConvert.ToString(fontOffset + number));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fillId");
        output.WriteStringUnchecked(XsltConvert.ToString(fill));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("borderId");
        output.WriteStringUnchecked(XsltConvert.ToString(border));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("applyFont");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        if (fill > 0d) {
            output.WriteStartAttributeUnchecked("applyFill");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("applyBorder");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        if (!string.Equals(numberFormat, "0")) {
            output.WriteStartAttributeUnchecked("applyNumberFormat");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        // The arguments are reordered into WriteCellAlignment's parameter order: p10 several-lines
        // flag, p15 hyperlink, p14 fill count, p13 named fonts, p12 content fonts, p11 part, p16
        // hyperlink id. The alignment is written inside xf, before it is closed.
        WriteCellAlignment(runtime, style, p10, p15, p14, p13, p12, p11, p16);
        output.WriteEndElement();
    }

    // The number of fonts that WriteHyperlinkCellFonts writes (one per text:a of each cell holding a link, in document
    // order) in the content document of node: all of them, or those before the first cell of the
    // style named styleName that holds a link.
    private static double LinkFontCount(XmlQueryRuntime runtime, XPathNavigator node, string styleName) {
        DescendantIterator cells = default(DescendantIterator), links = default(DescendantIterator);
        // The walk always starts at the root of node's document, so only the document matters, not
        // where node sits in it.
        XPathNavigator root = node.Clone();
        root.MoveToRoot();
        double count = 0d;
        cells.Create(root, runtime.GetNameFilter(19), false);
        while (cells.MoveNext()) {
            // before holds the count up to this cell. When styleName is given and this cell both
            // adds links and carries that style name, that earlier count is returned. Example:
            // cell 1 has two links (style x) and cell 2 one link (style y). Then "y" gives 2, null
            // gives 3, and a name that no linked cell has also gives 3.
            double before = count;
            links.Create(cells.Current, runtime.GetNameFilter(26), false);
            while (links.MoveNext()) {
                count = count + 1d;
            }
            if (count > before && styleName != null && string.Equals(AttributeValue(runtime, cells.Current, 33, 8), styleName)) {
                return before;
            }
        }
        return count;
    }

    // Alignment of a cell style: reads wrapping, text direction, rotation, repeat, vertical and
    // horizontal alignment from its table-cell and paragraph properties and writes applyAlignment
    // and the alignment element through WriteAlignmentElement. multiline ("true" for a cell with several lines) forces
    // the alignment; the next five values are the hyperlink, fill and font settings of the cell
    // format, hyperlinkId its hyperlink id.
    private static void WriteCellAlignment(XmlQueryRuntime runtime, XPathNavigator style, IList<XPathItem> multiline, IList<XPathItem> hyperlink, IList<XPathItem> contentFillCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> fileName, IList<XPathItem> hyperlinkId) {
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator attribute = null;
        string wrap = "", direction = "", rotation = "", repeat = "", vertical = "", horizontal = "";
        // All six values start empty. When a style has several properties elements of a kind, a
        // later attribute overwrites the value from an earlier one, and a missing attribute leaves
        // the value as it was.
        properties.Create(style, runtime.GetAtomizedName(615), runtime.GetAtomizedName(15));
        while (properties.MoveNext()) {
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(617), runtime.GetAtomizedName(93))) {
                wrap = attribute.Value;
            }
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(618), runtime.GetAtomizedName(15))) {
                direction = attribute.Value;
            }
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(619), runtime.GetAtomizedName(15))) {
                rotation = attribute.Value;
            }
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(620), runtime.GetAtomizedName(15))) {
                repeat = attribute.Value;
            }
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(621), runtime.GetAtomizedName(15))) {
                vertical = attribute.Value;
            }
        }
        properties.Create(style, runtime.GetAtomizedName(616), runtime.GetAtomizedName(15));
        while (properties.MoveNext()) {
            attribute = SyncToNavigator(attribute, properties.Current);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(622), runtime.GetAtomizedName(93))) {
                horizontal = attribute.Value;
            }
        }
        attribute = SyncToNavigator(attribute, style);
        string parentStyleName = attribute.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15)) ? attribute.Value : "";
        // multiline may hold nodes or atomic values. Atomic items are turned into text fragments,
        // so WriteAlignmentElement always gets a node sequence, and an empty multiline gives an
        // empty sequence.
        XmlQueryNodeSequence multilineNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        for (int index = 0; index < multiline.Count; index++) {
            XPathNavigator node = multiline[index] as XPathNavigator;
            multilineNodes.AddClone(node != null ? node : runtime.TextRtfConstruction(multiline[index].Value, BaseUri));
        }
        WriteAlignmentElement(runtime, style, runtime.TextRtfConstruction(wrap, BaseUri), runtime.TextRtfConstruction(direction, BaseUri), runtime.TextRtfConstruction(rotation, BaseUri), runtime.TextRtfConstruction(repeat, BaseUri), runtime.TextRtfConstruction(vertical, BaseUri), runtime.TextRtfConstruction(horizontal, BaseUri), runtime.TextRtfConstruction(parentStyleName, BaseUri), hyperlinkId, hyperlink, contentFillCount, styleFontsCount, contentFontsCount, fileName, multilineNodes);
    }

    // A style:style in the fonts list: its font element, from its text properties (WriteTextPropertiesFont), or the
    // default font size and name when it has none.
    private static void WriteStyleFont(XmlQueryRuntime runtime, XPathNavigator style, IList<XPathItem> first, IList<XPathItem> second, IList<XPathItem> third) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator textProperties = default(ElementContentIterator);
        output.WriteStartElement("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        bool written = false;
        // Only the first text-properties child is used. Without one, the font gets size 10 and
        // Arial, the same fallback as font 0 in WriteStyleSheet. A style with no text properties
        // still fills its slot in the fonts list, so the font ids after it stay in step.
        textProperties.Create(style, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
        if (textProperties.MoveNext()) {
            WriteTextPropertiesFont(runtime, textProperties.Current, first, second, third);
            written = true;
        }
        if (!written) {
            output.WriteStartElement("", "sz", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("10");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("", "name", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("Arial");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // style:text-properties in the fonts list: the children of its font element; third is the
    // hyperlink flag ("true" for a hyperlink font).
    private static void WriteTextPropertiesFont(XmlQueryRuntime runtime, XPathNavigator textProperties, IList<XPathItem> first, IList<XPathItem> second, IList<XPathItem> third) {
        WriteFontProperties(runtime, textProperties, runtime.TextRtfConstruction("fonts", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), first, second, third);
    }

    // A text-properties element in the hyperlink pass (ApplyHyperlinkTextPropertyTemplates): a font element of its own (WriteHyperlinkFontElement), with
    // the hyperlink underline.
    private static void WriteHyperlinkFont(XmlQueryRuntime runtime, XPathNavigator textProperties, IList<XPathItem> hyperlink) {
        WriteHyperlinkFontElement(runtime, textProperties, XsltConvert.ToString(hyperlink));
    }

    // The children of a font element (b, i, strike, u, sz, color, name in schema order) from
    // style:text-properties: node is the text-properties element or a style holding one. mode is
    // the caller's mode ("fonts", "default"); hyperlink "true" adds the hyperlink underline and
    // colour when the style sets none.
    private static void WriteFontProperties(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator mode, IList<XPathItem> first, IList<XPathItem> second, IList<XPathItem> hyperlink) {
        XmlQueryOutput output = runtime.Output;
        const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl";
        XPathNavigator properties = node;
        // node is either the properties element or an element that holds one; in the second case
        // its first such child is used. If it has none, nothing is written at all.
        if (!runtime.IsQNameEqual(node, 106, 15)) {
            ElementContentIterator textProperties = default(ElementContentIterator);
            textProperties.Create(node, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
            if (!textProperties.MoveNext()) {
                return;
            }
            properties = textProperties.Current;
        }
        XPathNavigator attribute = null;
        bool isHyperlink = string.Equals(XsltConvert.ToString(hyperlink), "true");
        // Weight, posture and font name as the style inherits them (WriteInheritedFontWeight, WriteInheritedFontStyle, WriteInheritedFontName follow its parent
        // styles when its own text properties leave them out).
        XPathNavigator style = properties.Clone();
        // style is the parent of the properties element. Weight, posture and font name are each
        // captured as text in their own fragment and read as strings before any font child is
        // written.
        style.MoveToParent();
        runtime.StartRtfConstruction(BaseUri, out output);
        WriteInheritedFontWeight(runtime, style);
        string weight = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(BaseUri, out output);
        WriteInheritedFontStyle(runtime, style);
        string posture = runtime.EndRtfConstruction(out output).Value;
        runtime.StartRtfConstruction(BaseUri, out output);
        WriteInheritedFontName(runtime, style);
        string fontName = runtime.EndRtfConstruction(out output).Value;
        // Bold is written for "bold" or a numeric weight of at least 600. "700" is bold, "500" is
        // not, and "normal" converts to NaN and is not bold.
        if (string.Equals(weight, "bold") || XsltConvert.ToDouble(weight) >= 600d) {
            output.WriteStartElement("", "b", MainNs);
            output.WriteEndElement();
        }
        if (string.Equals(posture, "italic") || string.Equals(posture, "oblique")) {
            output.WriteStartElement("", "i", MainNs);
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, properties);
        // strike is written whenever the attribute read here is present and is neither "none" nor
        // empty.
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(613), runtime.GetAtomizedName(15)) && !string.Equals(attribute.Value, "none") && !string.Equals(attribute.Value, "")) {
            output.WriteStartElement("", "strike", MainNs);
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, properties);
        string underline = attribute.MoveToAttribute(runtime.GetAtomizedName(114), runtime.GetAtomizedName(15)) ? attribute.Value : "";
        // Any underline value other than empty or "none", or the hyperlink flag, gives a single
        // underline. Different underline styles are not told apart.
        if ((!string.Equals(underline, "") && !string.Equals(underline, "none")) || isHyperlink) {
            output.WriteStartElement("", "u", MainNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("single");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, properties);
        // The size is written only for values that contain "pt". The unit is cut off and the
        // number re-formatted, so "11.50pt" gives "11.5", while "12px" writes no sz.
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(93)) && XsltFunctions.Contains(attribute.Value, "pt")) {
            output.WriteStartElement("", "sz", MainNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore(attribute.Value, "pt"))));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, properties);
        string color = attribute.MoveToAttribute(runtime.GetAtomizedName(611), runtime.GetAtomizedName(93)) ? attribute.Value : "";
        // A seven-character "#rrggbb" colour becomes an ARGB value with alpha FF and upper-case
        // hex: "#1a2b3c" gives "FF1A2B3C". Any other form, such as a three-digit colour, is
        // ignored. A hyperlink with no usable colour gets opaque blue.
        if (XsltFunctions.StartsWith(color, "#") && color.Length == 7) {
            output.WriteStartElement("", "color", MainNs);
            output.WriteStartAttributeUnchecked("rgb");
            output.WriteStringUnchecked(string.Concat("FF", XsltFunctions.Translate(color.Substring(1), "abcdef", "ABCDEF")));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else if (isHyperlink) {
            output.WriteStartElement("", "color", MainNs);
            output.WriteStartAttributeUnchecked("rgb");
            output.WriteStringUnchecked("FF0000FF");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        // The name comes last and is left out when no font name was found.
        if (!string.Equals(fontName, "")) {
            output.WriteStartElement("", "name", MainNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(fontName);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    // ---- merged cells (merge_cell.xsl) ----

    // The worksheet's mergeCells element, when a cell of the table spans columns or rows: one
    // mergeCell per spanning cell, written by the WriteTableMergeCells/abo/mp walk over the rows. (mergeCell holds
    // the covered cells gathered for the cell formats; the spans are read from the cells here.)
    private static void WriteMergeCells(XmlQueryRuntime runtime, XPathNavigator table, XPathNavigator mergeCell) {
        XmlQueryOutput output = runtime.Output;
        DescendantIterator rows = default(DescendantIterator);
        ElementContentIterator cells = default(ElementContentIterator);
        XPathNavigator attribute = null;
        bool hasSpan = false;
        // A quick scan of the direct cell children of the table's rows, stopping at the first cell
        // whose column or row span is above 1. Without such a cell the worksheet gets no
        // mergeCells element, so none is written empty.
        rows.Create(table, runtime.GetNameFilter(5), false);
        while (!hasSpan && rows.MoveNext()) {
            cells.Create(rows.Current, runtime.GetAtomizedName(32), runtime.GetAtomizedName(8));
            while (!hasSpan && cells.MoveNext()) {
                attribute = SyncToNavigator(attribute, cells.Current);
                hasSpan = attribute.MoveToAttribute(runtime.GetAtomizedName(276), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(attribute.Value) > 1d;
                attribute = SyncToNavigator(attribute, cells.Current);
                hasSpan = hasSpan || (attribute.MoveToAttribute(runtime.GetAtomizedName(277), runtime.GetAtomizedName(8)) && XsltConvert.ToDouble(attribute.Value) > 1d);
            }
        }
        if (!hasSpan) {
            return;
        }
        output.WriteStartElement("", "mergeCells", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        WriteTableMergeCells(runtime, table);
        output.WriteEndElement();
    }

    // One table row of the merged-cells walk: a mergeCell for each of its cells that spans columns
    // or rows, then the next row. rowNumber is the number of the row's last line (the first row's
    // count of repeated lines when the walk starts).
    private static void WriteRowMergeCells(XmlQueryRuntime runtime, XPathNavigator row, IList<XPathItem> rowNumber) {
        XmlQueryOutput output = runtime.Output;
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/merge_cell.xsl";
        ContentIterator cells = default(ContentIterator);
        XPathNavigator attribute = null;
        // A missing, non-numeric or below-1 row number starts the row at 1.
        double number = XsltConvert.ToDouble(rowNumber);
        if (double.IsNaN(number) || number < 1d) {
            number = 1d;
        }
        // column is the zero-based index of the current cell. Covered cells count like any other
        // cell, and each cell moves it on by its repeat count, so after a cell repeated 3 times
        // the next one is three columns further.
        double column = 0d;
        cells.Create(row);
        while (cells.MoveNext()) {
            XPathNavigator cell = cells.Current;
            if (cell.NodeType != XPathNodeType.Element || !(runtime.IsQNameEqual(cell, 32, 8) || runtime.IsQNameEqual(cell, 610, 8))) {
                continue;
            }
            attribute = SyncToNavigator(attribute, cell);
            double repeated = attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(repeated) || repeated < 1d) {
                repeated = 1d;
            }
            attribute = SyncToNavigator(attribute, cell);
            double columnsSpanned = attribute.MoveToAttribute(runtime.GetAtomizedName(276), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            attribute = SyncToNavigator(attribute, cell);
            double rowsSpanned = attribute.MoveToAttribute(runtime.GetAtomizedName(277), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(columnsSpanned) || columnsSpanned < 1d) {
                columnsSpanned = 1d;
            }
            if (double.IsNaN(rowsSpanned) || rowsSpanned < 1d) {
                rowsSpanned = 1d;
            }
            // A spanning cell gives a range from its own column and row to the last ones it
            // covers. Example: at column 2 of row 4, spanning 2 columns and 3 rows, the ends are
            // "C" and "D", giving "C4:D6". A repeated spanning cell is written once, at its first
            // column.
            if (columnsSpanned > 1d || rowsSpanned > 1d) {
                // Both column names are written by WriteColumnName into fragments and read back as
                // strings so they can be joined into the ref.
                runtime.StartRtfConstruction(BaseUri, out output);
                WriteColumnName(runtime, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(column, 2, runtime)));
                string startColumn = runtime.EndRtfConstruction(out output).Value;
                runtime.StartRtfConstruction(BaseUri, out output);
                WriteColumnName(runtime, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.DoubleToAtomicValue(column + columnsSpanned - 1d, 2, runtime)));
                string endColumn = runtime.EndRtfConstruction(out output).Value;
                output.WriteStartElement("", "mergeCell", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteStartAttributeUnchecked("ref");
                output.WriteStringUnchecked(string.Concat(startColumn, XsltConvert.ToString(number), ":", endColumn, XsltConvert.ToString(number + rowsSpanned - 1d)));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            column = column + repeated;
        }
        // The next row of the same table in document order (header rows, row groups and the
        // body rows alike); a row of a nested table is skipped.
        XPathNavigator table = null;
        // The row's nearest ancestor table is kept, so that only later rows of that same table
        // continue the walk.
        AncestorIterator tables = default(AncestorIterator);
        tables.Create(row, runtime.GetNameFilter(3), false);
        if (tables.MoveNext()) {
            table = tables.Current.Clone();
        }
        XPathFollowingIterator nextRows = default(XPathFollowingIterator);
        XPathNavigator nextRow = null;
        nextRows.Create(row, runtime.GetNameFilter(5));
        // For each following row: if its nearest table is ours, it becomes the next row; if that
        // table is nested inside ours, the row is skipped. Any other table, a row with no table,
        // or a current row with none, ends the search and so the walk.
        while (nextRow == null && nextRows.MoveNext()) {
            tables.Create(nextRows.Current, runtime.GetNameFilter(3), false);
            if (!tables.MoveNext() || table == null) {
                break;
            }
            if (tables.Current.IsSamePosition(table)) {
                nextRow = nextRows.Current.Clone();
            }
            else if (!table.IsDescendant(tables.Current)) {
                break;
            }
        }
        if (nextRow != null) {
            attribute = SyncToNavigator(attribute, nextRow);
            // The next row's number adds its repeat count to this one, so row number 4 and a next
            // row repeated 3 times pass 7. The walk goes on through ApplyMergeCellTemplates, one
            // call per row.
            double nextRepeated = attribute.MoveToAttribute(runtime.GetAtomizedName(60), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(nextRepeated) || nextRepeated < 1d) {
                nextRepeated = 1d;
            }
            ApplyMergeCellTemplates(runtime, nextRow, runtime.TextRtfConstruction(XsltConvert.ToString(number + nextRepeated), BaseUri));
        }
    }

    // ---- charts (chart.xsl) ----

    // c:spPr of a chart element (major or minor gridlines, a series, a data point, the wall, the
    // chart) from its chart:style-name (style:graphic-properties of that style, found through the
    // "style" key): fill (mode "fill", through WriteChartElementFill; gridlines and lines take none) and line colour,
    // width and dash.
    // Nothing is written when the style sets neither.
    private static void WriteChartShapeProperties(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator chartDirectory, string mode) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        const string DrawingNs = "http://schemas.openxmlformats.org/drawingml/2006/main";
        XPathNavigator styleAttribute = SyncToNavigator(null, context);
        // Without a style name on the element nothing is written, whatever the mode.
        string styleName = styleAttribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6)) ? styleAttribute.Value : "";
        bool lineOnly = !string.Equals(mode, "fill");
        if (string.Equals(styleName, "")) {
            return;
        }
        XmlQueryNodeSequence styleNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        // The style name is looked up through four key definitions and the hits are merged.
        // DocOrderDistinct drops nodes found more than once and orders the rest by document
        // position.
        foreach (XPathNavigator node in FindStylesByName(runtime, context, styleName)) {
            styleNodes.AddClone(node);
        }
        foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, styleName)) {
            styleNodes.AddClone(node);
        }
        foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, styleName)) {
            styleNodes.AddClone(node);
        }
        foreach (XPathNavigator node in LookupStyleKey4(runtime, context, styleName)) {
            styleNodes.AddClone(node);
        }
        string fill = "", fillColor = "", stroke = "", strokeColor = "", strokeWidth = "";
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator attribute = null, fillProperties = null, strokeProperties = null;
        // Styles and their properties are read in document order, and a later value overwrites an
        // earlier one, so the last style that sets an attribute wins. fillProperties is the
        // properties element that last set the fill or fill colour, and strokeProperties the one
        // that last set the stroke.
        foreach (XPathNavigator style in runtime.DocOrderDistinct(styleNodes)) {
            properties.Create(style, runtime.GetAtomizedName(625), runtime.GetAtomizedName(15));
            while (properties.MoveNext()) {
                attribute = SyncToNavigator(attribute, properties.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(635), runtime.GetAtomizedName(52))) {
                    fill = attribute.Value;
                    fillProperties = properties.Current.Clone();
                }
                attribute = SyncToNavigator(attribute, properties.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(626), runtime.GetAtomizedName(52))) {
                    fillColor = attribute.Value;
                    fillProperties = properties.Current.Clone();
                }
                attribute = SyncToNavigator(attribute, properties.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(636), runtime.GetAtomizedName(52))) {
                    stroke = attribute.Value;
                    strokeProperties = properties.Current.Clone();
                }
                attribute = SyncToNavigator(attribute, properties.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(627), runtime.GetAtomizedName(111))) {
                    strokeColor = attribute.Value;
                }
                attribute = SyncToNavigator(attribute, properties.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(628), runtime.GetAtomizedName(111))) {
                    strokeWidth = attribute.Value;
                }
            }
        }
        // A fill is written only in "fill" mode, and only for a fill of "none" or a
        // seven-character "#rrggbb" colour. A line is written for a stroke of "none" or such a
        // colour. Any other value sets neither, and with neither set no spPr is written.
        bool writeFill = !lineOnly && (string.Equals(fill, "none") || (XsltFunctions.StartsWith(fillColor, "#") && fillColor.Length == 7));
        bool writeLine = string.Equals(stroke, "none") || (XsltFunctions.StartsWith(strokeColor, "#") && strokeColor.Length == 7);
        if (!writeFill && !writeLine) {
            return;
        }
        output.WriteStartElement("c", "spPr", ChartNs);
        // The fill as WriteChartElementFill writes it from the graphic properties that set it.
        if (writeFill) {
            // fillProperties is set whenever writeFill is true, because writeFill needs either
            // fill or fillColor to have been read, and reading either one sets fillProperties.
            WriteChartElementFill(runtime, fillProperties, new XmlQueryNodeSequence(chartDirectory), "");
        }
        if (writeLine) {
            output.WriteStartElement("a", "ln", DrawingNs);
            // svg:stroke-width in cm (or mm, in, pt) as EMU.
            double width = double.NaN;
            // Units are tested in the order cm, mm, in, pt, converted to EMU and rounded: "0.05cm"
            // gives 18000 and "1pt" gives 12700. A width without one of these units, or a zero or
            // negative width, gives no w attribute.
            if (XsltFunctions.Contains(strokeWidth, "cm")) {
                width = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(strokeWidth, "cm")) * 360000d;
            }
            else if (XsltFunctions.Contains(strokeWidth, "mm")) {
                width = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(strokeWidth, "mm")) * 36000d;
            }
            else if (XsltFunctions.Contains(strokeWidth, "in")) {
                width = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(strokeWidth, "in")) * 914400d;
            }
            else if (XsltFunctions.Contains(strokeWidth, "pt")) {
                width = XsltConvert.ToDouble(XsltFunctions.SubstringBefore(strokeWidth, "pt")) * 12700d;
            }
            if (!double.IsNaN(width) && width > 0d) {
                output.WriteStartAttributeUnchecked("w");
                output.WriteStringUnchecked(XsltConvert.ToString(Math.Round(width)));
                output.WriteEndAttributeUnchecked();
            }
            if (string.Equals(stroke, "none")) {
                output.WriteStartElement("a", "noFill", DrawingNs);
                output.WriteEndElement();
            }
            else {
                // In this branch the stroke is not "none", so writeLine came from the colour test
                // and strokeColor is a seven-character "#" value. Its six hex digits go out
                // upper-cased, without the "#".
                output.WriteStartElement("a", "solidFill", DrawingNs);
                output.WriteStartElement("a", "srgbClr", DrawingNs);
                output.WriteStartAttributeUnchecked("val");
                output.WriteStringUnchecked(XsltFunctions.Translate(strokeColor.Substring(1), "abcdef", "ABCDEF"));
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteEndElement();
                // A dashed line's preset (WriteLineDash), its dash named in the chart's styles.xml.
                if (strokeProperties != null) {
                    // The dash is looked up only when a properties element set the stroke. The
                    // path of the chart's styles.xml is built from the chart directory's text.
                    WriteLineDash(runtime, strokeProperties, runtime.TextRtfConstruction(string.Concat(chartDirectory.Value, "/styles.xml"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), new XmlQueryNodeSequence(chartDirectory), "");
                }
            }
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // The points of a series cache from the chart table's rows (key rows gives their
    // table:table-rows): one c:pt per row, with the row's position among them as index and the
    // value of its column-th cell (counted from 0, the categories).
    private static void WriteSeriesCachePoints(XmlQueryRuntime runtime, XPathNavigator rows, double column, XPathNavigator seriesFrom) {
        ElementContentIterator row = default(ElementContentIterator);
        double index = 0d;
        // Each table-row child gets the next index from 0, passed as text with counter -1, so
        // WriteSeriesCachePoint uses it unchanged. A row with an empty cell still uses up an
        // index, so later points keep their row positions.
        row.Create(rows, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
        while (row.MoveNext()) {
            WriteSeriesCachePoint(runtime, row.Current, column, runtime.TextRtfConstruction(XsltConvert.ToString(index), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"), -1d, null);
            index = index + 1d;
        }
    }

    // A point of a series cache in reverse category order: the index counts from the last row
    // (numPoints - 1 - position); given the table:table-rows, each of its rows. With counter -1
    // the third argument is the index itself (WriteSeriesCachePoints).
    private static void WriteSeriesCachePoint(XmlQueryRuntime runtime, XPathNavigator row, double column, XPathNavigator numPoints, double counter, IList<XPathItem> numPointsList) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        // When given an element that is not a row, each of its row children is handled with the
        // same arguments, and nothing is written for the element itself.
        if (!runtime.IsQNameEqual(row, 13, 8)) {
            ElementContentIterator rows = default(ElementContentIterator);
            rows.Create(row, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
            while (rows.MoveNext()) {
                WriteSeriesCachePoint(runtime, rows.Current, column, numPoints, counter, numPointsList);
            }
            return;
        }
        double index;
        // A negative counter takes the index straight from numPoints' text. Otherwise the index
        // runs backward as total - 1 - position - counter, where position counts earlier sibling
        // rows. Example: 5 points, the second row (position 1) and counter 0 give index 3. A
        // non-numeric total falls back to numPointsList.
        if (counter < 0d) {
            index = XsltConvert.ToDouble(numPoints.Value);
        }
        else {
            PrecedingSiblingIterator precedingRows = default(PrecedingSiblingIterator);
            double position = 0d;
            precedingRows.Create(row, runtime.GetNameFilter(5));
            while (precedingRows.MoveNext()) {
                position = position + 1d;
            }
            double total = XsltConvert.ToDouble(numPoints.Value);
            if (double.IsNaN(total) && numPointsList != null) {
                total = XsltConvert.ToDouble(numPointsList);
            }
            index = total - 1d - position - counter;
        }
        // A negative or non-numeric index writes nothing, so rows outside the reversed range add
        // no point.
        if (double.IsNaN(index) || index < 0d) {
            return;
        }
        // The column-th cell of the row, counting repeated cells.
        ContentIterator cells = default(ContentIterator);
        ElementContentIterator paragraphs = default(ElementContentIterator);
        XPathNavigator attribute = null;
        XPathNavigator found = null;
        double position2 = 0d;
        cells.Create(row);
        // Cells are counted with their repeat counts until the running total passes column, which
        // is zero-based. With cells repeated 1 and 3, column 2 falls in the second cell (totals 1,
        // then 4). A row too short for column writes nothing.
        while (found == null && cells.MoveNext()) {
            XPathNavigator cell = cells.Current;
            if (cell.NodeType != XPathNodeType.Element || !(runtime.IsQNameEqual(cell, 32, 8) || runtime.IsQNameEqual(cell, 610, 8))) {
                continue;
            }
            attribute = SyncToNavigator(attribute, cell);
            double repeated = attribute.MoveToAttribute(runtime.GetAtomizedName(62), runtime.GetAtomizedName(8)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(repeated) || repeated < 1d) {
                repeated = 1d;
            }
            position2 = position2 + repeated;
            if (position2 > column) {
                found = cell.Clone();
            }
        }
        if (found == null) {
            return;
        }
        attribute = SyncToNavigator(attribute, found);
        string value;
        // The value attribute is used when present. Otherwise the texts of the matching paragraph
        // children are joined with single spaces. An empty result writes no c:pt and leaves a gap
        // in the indexes.
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(624), runtime.GetAtomizedName(1))) {
            value = attribute.Value;
        }
        else {
            value = "";
            paragraphs.Create(found, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
            int count = 0;
            while (paragraphs.MoveNext()) {
                count++;
                value = count == 1 ? paragraphs.Current.Value : string.Concat(value, " ", paragraphs.Current.Value);
            }
        }
        if (string.Equals(value, "")) {
            return;
        }
        output.WriteStartElement("c", "pt", ChartNs);
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked(XsltConvert.ToString(index));
        output.WriteEndAttributeUnchecked();
        output.WriteStartElement("c", "v", ChartNs);
        output.WriteString(value);
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // c:view3D for a chart whose plot area style is three-dimensional.
    private static void WriteView3D(XmlQueryRuntime runtime, XPathNavigator chart) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        ElementContentIterator plotAreas = default(ElementContentIterator);
        ElementContentIterator properties = default(ElementContentIterator);
        XPathNavigator attribute = null;
        bool threeDimensional = false;
        plotAreas.Create(chart, runtime.GetAtomizedName(219), runtime.GetAtomizedName(6));
        // The search stops after the first plot area whose style turns the three-dimensional
        // setting on. Styles are found through the same four key definitions and merge as in
        // WriteChartShapeProperties, and plot areas without a style name are passed over.
        while (!threeDimensional && plotAreas.MoveNext()) {
            attribute = SyncToNavigator(attribute, plotAreas.Current);
            if (!attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6))) {
                continue;
            }
            string styleName = attribute.Value;
            XmlQueryNodeSequence styleNodes = XmlQueryNodeSequence.CreateOrReuse(null);
            foreach (XPathNavigator node in FindStylesByName(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator style in runtime.DocOrderDistinct(styleNodes)) {
                properties.Create(style, runtime.GetAtomizedName(631), runtime.GetAtomizedName(15));
                while (properties.MoveNext()) {
                    attribute = SyncToNavigator(attribute, properties.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(632), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "true")) {
                        threeDimensional = true;
                    }
                }
            }
        }
        if (!threeDimensional) {
            return;
        }
        output.WriteStartElement("c", "view3D", ChartNs);
        // The view settings are fixed; nothing is read from the document for them.
        string[][] settings = new string[][] { new string[] { "rotX", "15" }, new string[] { "rotY", "20" }, new string[] { "rAngAx", "1" } };
        for (int index = 0; index < settings.Length; index++) {
            output.WriteStartElement("c", settings[index][0], ChartNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(settings[index][1]);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        output.WriteEndElement();
    }

    // After the plot area: c:legend (from chart:legend and its position) and c:plotVisOnly.
    private static void WriteChartLegend(XmlQueryRuntime runtime, XPathNavigator chart, XPathNavigator chartWidth, XPathNavigator chartHeight, XPathNavigator chartDirectory) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        ElementContentIterator legends = default(ElementContentIterator);
        XPathNavigator attribute = null;
        legends.Create(chart, runtime.GetAtomizedName(629), runtime.GetAtomizedName(6));
        if (legends.MoveNext()) {
            attribute = SyncToNavigator(attribute, legends.Current);
            // A legend without a position counts as "end". Positions map as follows: start gives
            // l, top t, bottom b, top-end tr; "end" and any other value give r. Overlay is always
            // off.
            string position = attribute.MoveToAttribute(runtime.GetAtomizedName(630), runtime.GetAtomizedName(6)) ? attribute.Value : "end";
            string legendPosition;
            switch (position) {
                case "start": legendPosition = "l"; break;
                case "top": legendPosition = "t"; break;
                case "bottom": legendPosition = "b"; break;
                case "top-end": legendPosition = "tr"; break;
                default: legendPosition = "r"; break;
            }
            output.WriteStartElement("c", "legend", ChartNs);
            output.WriteStartElement("c", "legendPos", ChartNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked(legendPosition);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("c", "overlay", ChartNs);
            output.WriteStartAttributeUnchecked("val");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteEndElement();
        }
        // plotVisOnly is written whether or not there is a legend.
        output.WriteStartElement("c", "plotVisOnly", ChartNs);
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    // c:dPt for the data points of a series that have a style of their own, starting at point:
    // forward through the following data points, or (reverse "true", reversed categories) backward
    // from the last one. index is the index of the first point written; chart:repeated counts.
    private static void WriteStyledDataPoints(XmlQueryRuntime runtime, XPathNavigator point, XPathNavigator styleName, string reverse, double index, XPathNavigator chartDirectory) {
        XmlQueryOutput output = runtime.Output;
        bool backward = string.Equals(reverse, "true");
        // The walk starts at point itself and steps over its siblings, forward or, when reverse is
        // "true", backward, until none are left. Siblings that are not data points are stepped
        // over without moving number.
        XPathNavigator current = point.Clone();
        XPathNavigator attribute = null;
        double number = index;
        while (true) {
            if (current.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(current, 229, 6)) {
                attribute = SyncToNavigator(attribute, current);
                double repeated = attribute.MoveToAttribute(runtime.GetAtomizedName(634), runtime.GetAtomizedName(6)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
                if (double.IsNaN(repeated) || repeated < 1d) {
                    repeated = 1d;
                }
                attribute = SyncToNavigator(attribute, current);
                string pointStyle = attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6)) ? attribute.Value : "";
                // A point is written only when its style is set and differs from the series style,
                // with one c:dPt per repetition. number grows by the repeat count of every point,
                // written or not. Example: from index 0, a styled point repeated 2 gives idx 0 and
                // 1, and a following plain point repeated 3 brings number to 5.
                if (!string.Equals(pointStyle, "") && !string.Equals(pointStyle, styleName.Value)) {
                    for (double i = 0d; i < repeated; i = i + 1d) {
                        output.WriteStartElement("c", "dPt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                        WriteDataLabelElement(output, "idx", XsltConvert.ToString(number + i));
                        WriteChartShapeProperties(runtime, current, chartDirectory, "fill");
                        output.WriteEndElement();
                    }
                }
                number = number + repeated;
            }
            if (backward ? !current.MoveToPrevious() : !current.MoveToNext()) {
                break;
            }
        }
    }

    // Ring (doughnut) chart: c:dPt for the styled data points of the series, up to numPoints.
    // index is the index of the first point; position is the series' position.
    private static void WriteRingDataPoints(XmlQueryRuntime runtime, XPathNavigator series, XPathNavigator numPoints, XPathNavigator number, double index, XPathNavigator chartDirectory, double position) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator points = default(ElementContentIterator);
        XPathNavigator attribute = null;
        // numPoints caps the indexes: the method returns once pointIndex reaches it, so repeats
        // past the last category are cut, and a non-numeric total sets no cap. Unlike
        // WriteStyledDataPoints, every point with a style is written, even one whose style matches
        // the series.
        double total = XsltConvert.ToDouble(numPoints.Value);
        double pointIndex = index;
        points.Create(series, runtime.GetAtomizedName(229), runtime.GetAtomizedName(6));
        while (points.MoveNext()) {
            attribute = SyncToNavigator(attribute, points.Current);
            double repeated = attribute.MoveToAttribute(runtime.GetAtomizedName(634), runtime.GetAtomizedName(6)) ? XsltConvert.ToDouble(attribute.Value) : 1d;
            if (double.IsNaN(repeated) || repeated < 1d) {
                repeated = 1d;
            }
            attribute = SyncToNavigator(attribute, points.Current);
            string pointStyle = attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6)) ? attribute.Value : "";
            for (double i = 0d; i < repeated; i = i + 1d) {
                if (!double.IsNaN(total) && pointIndex >= total) {
                    return;
                }
                if (!string.Equals(pointStyle, "")) {
                    output.WriteStartElement("c", "dPt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                    WriteDataLabelElement(output, "idx", XsltConvert.ToString(pointIndex));
                    WriteChartShapeProperties(runtime, points.Current, chartDirectory, "fill");
                    output.WriteEndElement();
                }
                pointIndex = pointIndex + 1d;
            }
        }
    }

    // A chart-type group (c:barChart, c:lineChart, c:pieChart, ...) for the primary or the
    // secondary axis, after the chart's class and the plot area's properties (bar direction,
    // stacking), holding its series and axis ids (WriteChartTypeGroupBody).
    private static void WriteChartTypeGroup(XmlQueryRuntime runtime, XPathNavigator chart, XPathNavigator chartDirectory, IList<XPathItem> axis) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        XPathNavigator attribute = SyncToNavigator(null, chart);
        // A chart without a class is treated as a bar chart.
        string chartClass = attribute.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) ? attribute.Value : "chart:bar";
        string axisName = XsltConvert.ToString(axis);
        // Plot area properties: bars horizontal, stacked, percent stacked.
        bool vertical = false, stacked = false, percentage = false;
        ElementContentIterator plotAreas = default(ElementContentIterator);
        ElementContentIterator properties = default(ElementContentIterator);
        plotAreas.Create(chart, runtime.GetAtomizedName(219), runtime.GetAtomizedName(6));
        // The three flags are ORed over every plot-area style found and never cleared, so one
        // style that sets an option is enough.
        while (plotAreas.MoveNext()) {
            attribute = SyncToNavigator(attribute, plotAreas.Current);
            if (!attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6))) {
                continue;
            }
            string styleName = attribute.Value;
            XmlQueryNodeSequence styleNodes = XmlQueryNodeSequence.CreateOrReuse(null);
            foreach (XPathNavigator node in FindStylesByName(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, chart, styleName)) {
                styleNodes.AddClone(node);
            }
            foreach (XPathNavigator style in runtime.DocOrderDistinct(styleNodes)) {
                properties.Create(style, runtime.GetAtomizedName(631), runtime.GetAtomizedName(15));
                while (properties.MoveNext()) {
                    attribute = SyncToNavigator(attribute, properties.Current);
                    vertical |= attribute.MoveToAttribute(runtime.GetAtomizedName(633), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "true");
                    attribute = SyncToNavigator(attribute, properties.Current);
                    stacked |= attribute.MoveToAttribute(runtime.GetAtomizedName(637), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "true");
                    attribute = SyncToNavigator(attribute, properties.Current);
                    percentage |= attribute.MoveToAttribute(runtime.GetAtomizedName(638), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "true");
                }
            }
        }
        // Percent stacked wins over stacked. Line and area groups call the unstacked case
        // "standard", while bar groups use "clustered" below.
        string grouping = percentage ? "percentStacked" : (stacked ? "stacked" : "standard");
        string groupName;
        // Any class not listed, a missing one included, gives barChart.
        switch (chartClass) {
            case "chart:line": groupName = "lineChart"; break;
            case "chart:area": groupName = "areaChart"; break;
            case "chart:circle": groupName = "pieChart"; break;
            case "chart:ring": groupName = "doughnutChart"; break;
            case "chart:scatter": groupName = "scatterChart"; break;
            case "chart:radar": groupName = "radarChart"; break;
            case "chart:bubble": groupName = "bubbleChart"; break;
            case "chart:stock": groupName = "stockChart"; break;
            default: groupName = "barChart"; break;
        }
        output.WriteStartElement("c", groupName, ChartNs);
        // These are the settings each group kind gets before its series. A stock group gets none
        // here.
        switch (groupName) {
            case "barChart":
                WriteDataLabelElement(output, "barDir", vertical ? "bar" : "col");
                WriteDataLabelElement(output, "grouping", percentage ? "percentStacked" : (stacked ? "stacked" : "clustered"));
                WriteDataLabelElement(output, "varyColors", "0");
                break;
            case "lineChart":
            case "areaChart":
                WriteDataLabelElement(output, "grouping", grouping);
                WriteDataLabelElement(output, "varyColors", "0");
                break;
            case "pieChart":
            case "doughnutChart":
                WriteDataLabelElement(output, "varyColors", "1");
                break;
            case "scatterChart":
                WriteDataLabelElement(output, "scatterStyle", "lineMarker");
                WriteDataLabelElement(output, "varyColors", "0");
                break;
            case "radarChart":
                WriteDataLabelElement(output, "radarStyle", "marker");
                WriteDataLabelElement(output, "varyColors", "0");
                break;
            case "bubbleChart":
                WriteDataLabelElement(output, "varyColors", "0");
                break;
        }
        // Any axis value other than "secondary" selects the primary series.
        WriteChartTypeGroupBody(runtime, chart, chartDirectory, string.Equals(axisName, "secondary") ? "secondary" : "primary");
        output.WriteEndElement();
    }

    // The body of a chart-type group: its series and what follows them (gap width and overlap of
    // bars, hole size of a doughnut, axis ids). mode "primary" takes the series of the primary axis
    // (WritePrimaryAxisSeries), "secondary" those attached to the secondary y axis, "chart-class" those with a chart
    // class of their own (bars in a scatter chart). Axis ids: 1 and 2 for the primary axes, 3 and 4
    // for the secondary ones.
    private static void WriteChartTypeGroupBody(XmlQueryRuntime runtime, XPathNavigator chart, XPathNavigator chartDirectory, string mode) {
        XmlQueryOutput output = runtime.Output;
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        XPathNavigator attribute = SyncToNavigator(null, chart);
        string chartClass = attribute.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) ? attribute.Value : "chart:bar";
        XmlQueryNodeSequence seriesNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        // Both series key definitions are queried with an empty key value and merged in document
        // order. A series' position in this list is the index used for its idx and order.
        foreach (XPathNavigator node in LookupSeriesKey(runtime, chart, "")) {
            seriesNodes.AddClone(node);
        }
        foreach (XPathNavigator node in LookupSeriesKeySecondDefinition(runtime, chart, "")) {
            seriesNodes.AddClone(node);
        }
        IList<XPathNavigator> series = runtime.DocOrderDistinct(seriesNodes);
        XmlQueryNodeSequence rowNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        foreach (XPathNavigator node in LookupRowsKey1(runtime, chart, "")) {
            rowNodes.AddClone(node);
        }
        foreach (XPathNavigator node in LookupRowsKey2(runtime, chart, "")) {
            rowNodes.AddClone(node);
        }
        // The points: the rows of the chart table's table:table-rows.
        int pointCount = 0;
        // The point count is the number of row children across every row group that the two row
        // keys return.
        ElementContentIterator rows = default(ElementContentIterator);
        foreach (XPathNavigator node in runtime.DocOrderDistinct(rowNodes)) {
            rows.Create(node, runtime.GetAtomizedName(13), runtime.GetAtomizedName(8));
            while (rows.MoveNext()) {
                pointCount++;
            }
        }
        // numSeries counts all series of the chart, also in the secondary and chart-class modes,
        // where only some of them are written.
        XPathNavigator numSeries = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(series.Count)), BaseUri);
        XPathNavigator numPoints = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(pointCount)), BaseUri);
        XPathNavigator notReversed = runtime.TextRtfConstruction("false", BaseUri);
        XPathNavigator seriesFrom = runtime.TextRtfConstruction("columns", BaseUri);
        // In "chart-class" mode the group is treated as a bar group, whatever the chart's class.
        XPathNavigator chartType = runtime.TextRtfConstruction(string.Equals(mode, "chart-class") ? "chart:bar" : chartClass, BaseUri);
        if (string.Equals(mode, "primary")) {
            WritePrimaryAxisSeries(runtime, chart, chartDirectory, numSeries, numPoints, 0d, notReversed, notReversed, seriesFrom, chartType, "");
        }
        else {
            XmlQueryNodeSequence numSeriesSequence = XmlQueryNodeSequence.CreateOrReuse(null, numSeries);
            // The index passed is the series' position in the full list, not among those taken, so
            // a series keeps its idx and order when groups are split. secondary takes series
            // attached as "secondary-y". chart-class takes series whose class attribute differs
            // from the chart's, and a series without one is left out.
            for (int index = 0; index < series.Count; index++) {
                attribute = SyncToNavigator(attribute, series[index]);
                bool take;
                if (string.Equals(mode, "secondary")) {
                    take = attribute.MoveToAttribute(runtime.GetAtomizedName(220), runtime.GetAtomizedName(6)) && string.Equals(attribute.Value, "secondary-y");
                }
                else {
                    take = attribute.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && !string.Equals(attribute.Value, chartClass);
                }
                if (take) {
                    WriteChartSeries(runtime, chart, numSeriesSequence, numPoints, XsltConvert.ToDouble(index), notReversed, notReversed, chartDirectory, seriesFrom, 0d, chartType, "");
                }
            }
        }
        string type = chartType.Value;
        // The group's tail follows its series. Bar gets a gap width. Ring and circle get a first
        // slice angle, ring also a hole size, and no axis ids. Every other type, bar included,
        // gets two axis ids: 1 and 2, or 3 and 4 in secondary mode.
        if (string.Equals(type, "chart:bar")) {
            WriteDataLabelElement(output, "gapWidth", "150");
        }
        if (string.Equals(type, "chart:ring")) {
            WriteDataLabelElement(output, "firstSliceAng", "0");
            WriteDataLabelElement(output, "holeSize", "50");
        }
        else if (string.Equals(type, "chart:circle")) {
            WriteDataLabelElement(output, "firstSliceAng", "0");
        }
        else {
            bool secondary = string.Equals(mode, "secondary");
            WriteDataLabelElement(output, "axId", secondary ? "3" : "1");
            WriteDataLabelElement(output, "axId", secondary ? "4" : "2");
        }
    }

    // One series (c:ser) of a chart-type group: index and order, its name (the header cell of its
    // column in the chart's table), its shape properties, then the styled data points and data
    // labels (WriteSeriesDataLabels) and its categories and values (x and y values for scatter and bubble charts, the
    // y values by their range, WriteSeriesYValues).
    private static void WriteChartSeries(XmlQueryRuntime runtime, XPathNavigator chart, IList<XPathItem> numSeries, XPathNavigator numPoints, double count, XPathNavigator reverseSeries, XPathNavigator reverseCategories, XPathNavigator chartDirectory, XPathNavigator seriesFrom, double primarySeries, XPathNavigator chartType, string seriesFrmCache) {
        XmlQueryOutput output = runtime.Output;
        const string ChartNs = "http://schemas.openxmlformats.org/drawingml/2006/chart";
        const string BaseUri = "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl";
        XmlQueryNodeSequence seriesNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        foreach (XPathNavigator node in LookupSeriesKey(runtime, chart, "")) {
            seriesNodes.AddClone(node);
        }
        foreach (XPathNavigator node in LookupSeriesKeySecondDefinition(runtime, chart, "")) {
            seriesNodes.AddClone(node);
        }
        IList<XPathNavigator> series = runtime.DocOrderDistinct(seriesNodes);
        // count is the series' position in the merged series list, and it is also the idx and
        // order written below. An out-of-range count writes nothing.
        int position = (int)count;
        if (position < 0 || position >= series.Count) {
            return;
        }
        XPathNavigator seriesNode = series[position];
        XPathNavigator attribute = SyncToNavigator(null, seriesNode);
        string styleName = attribute.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6)) ? attribute.Value : "";
        string index = XsltConvert.ToString(count);
        output.WriteStartElement("c", "ser", ChartNs);
        WriteDataLabelElement(output, "idx", index);
        WriteDataLabelElement(output, "order", index);

        // The series name: the cell of the series' column (count + 1, after the x values of a
        // scatter chart, ChartDomain) in the first row of the chart's table, the header row.
        double xColumn, domainColumns;
        // ChartDomain gives the number of domain columns, which is added to the name column only
        // for scatter charts.
        ChartDomain(runtime, seriesNode, out xColumn, out domainColumns);
        DescendantIterator tables = default(DescendantIterator);
        DescendantIterator rows = default(DescendantIterator);
        XPathNavigator root = SyncToNavigator(null, chart);
        root.MoveToRoot();
        bool hasLocalTable = false;
        string name = "";
        // The name comes from the first table in the chart's document and its first row. Column
        // count + 1 is read, plus the domain columns for a scatter chart, so series 0 of a scatter
        // chart with one domain column reads column 2. The cell is captured as a c:pt in a
        // fragment, and the fragment's text becomes the name.
        tables.Create(root, runtime.GetNameFilter(3), false);
        if (tables.MoveNext()) {
            hasLocalTable = true;
            rows.Create(tables.Current, runtime.GetNameFilter(5), false);
            if (rows.MoveNext()) {
                runtime.StartRtfConstruction(BaseUri, out output);
                WriteSeriesCachePoint(runtime, rows.Current, count + 1d + (string.Equals(chartType.Value, "chart:scatter") ? domainColumns : 0d), runtime.TextRtfConstruction("0", BaseUri), -1d, null);
                XPathNavigator cache = runtime.EndRtfConstruction(out output);
                name = cache.Value;
            }
        }
        // Named by its chart:label-cell-address when it has one, with the name as its cache.
        string labelAddress = AttributeValue(runtime, seriesNode, 223, 6);
        // Nothing is written for an empty name. With a label address, the name goes into a strRef
        // that holds the address as its formula and a one-point string cache; without one it is a
        // bare c:v. The three extra closes end the pt, strCache and strRef opened above.
        if (!string.Equals(name, "")) {
            output.WriteStartElement("c", "tx", ChartNs);
            if (labelAddress != null) {
                output.WriteStartElement("c", "strRef", ChartNs);
                output.WriteStartElement("c", "f", ChartNs);
                output.WriteString(ChartRangeFormula(runtime, labelAddress));
                output.WriteEndElement();
                output.WriteStartElement("c", "strCache", ChartNs);
                WriteDataLabelElement(output, "ptCount", "1");
                output.WriteStartElement("c", "pt", ChartNs);
                output.WriteStartAttributeUnchecked("idx");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteStartElement("c", "v", ChartNs);
            output.WriteString(name);
            output.WriteEndElement();
            if (labelAddress != null) {
                output.WriteEndElement();
                output.WriteEndElement();
                output.WriteEndElement();
            }
            output.WriteEndElement();
        }
        // Line, scatter and radar series get only line properties; other types get their fill as
        // well.
        WriteChartShapeProperties(runtime, seriesNode, chartDirectory, string.Equals(chartType.Value, "chart:line") || string.Equals(chartType.Value, "chart:scatter") || string.Equals(chartType.Value, "chart:radar") ? "" : "fill");

        // The style whose data labels WriteSeriesDataLabels writes: the series' own, when its chart properties show
        // a value, a percentage or the category (as WriteDataLabelSwitches tests them); none otherwise.
        bool labelShown = false;
        ElementContentIterator labelProperties = default(ElementContentIterator);
        // Only the first style key is searched here. labelShown is set when any chart-properties
        // child of the series' style matches one of the four tested settings; label then carries
        // the style name, and empty text otherwise.
        foreach (XPathNavigator labelStyle in FindStylesByName(runtime, seriesNode, styleName)) {
            labelProperties.Create(labelStyle, runtime.GetAtomizedName(217), runtime.GetAtomizedName(15));
            while (labelProperties.MoveNext()) {
                labelShown |= MatchesChartAttribute(runtime, ref attribute, labelProperties.Current, 326, "value") || MatchesChartAttribute(runtime, ref attribute, labelProperties.Current, 326, "percentage") || MatchesChartAttribute(runtime, ref attribute, labelProperties.Current, 326, "value-and-percentage") || MatchesChartAttribute(runtime, ref attribute, labelProperties.Current, 327, "true");
            }
        }
        XPathNavigator label = runtime.TextRtfConstruction(labelShown ? styleName : "", BaseUri);
        XPathNavigator localTable = runtime.TextRtfConstruction(hasLocalTable ? "true" : "false", BaseUri);
        XPathNavigator style = runtime.TextRtfConstruction(styleName, BaseUri);
        // number is the series' one-based position, one more than count.
        XPathNavigator number = runtime.TextRtfConstruction(XsltConvert.ToString(count + 1d), BaseUri);
        XPathNavigator japaneseCandle = runtime.TextRtfConstruction("false", BaseUri);
        WriteSeriesDataLabels(runtime, chart, label, localTable, style, number, seriesFrmCache, chartType, primarySeries, seriesFrom, chartDirectory, reverseCategories, reverseSeries, count, numPoints, numSeries);
        // Scatter and bubble series get x and y values; all others get categories and values. Both
        // pairs receive the same set of arguments.
        if (string.Equals(chartType.Value, "chart:scatter") || string.Equals(chartType.Value, "chart:bubble")) {
            InvokeXValuesTemplate(runtime, chart, seriesNode, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, style, localTable, label, japaneseCandle);
            InvokeYValuesTemplate(runtime, chart, seriesNode, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, style, localTable, label, japaneseCandle);
        }
        else {
            InvokeCategoriesTemplate(runtime, chart, seriesNode, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, style, localTable, label, japaneseCandle);
            InvokeValuesTemplate(runtime, chart, seriesNode, numSeries, numPoints, count, reverseSeries, reverseCategories, chartDirectory, seriesFrom, primarySeries, chartType, seriesFrmCache, number, style, localTable, label, japaneseCandle);
        }
        output.WriteEndElement();
    }
}
