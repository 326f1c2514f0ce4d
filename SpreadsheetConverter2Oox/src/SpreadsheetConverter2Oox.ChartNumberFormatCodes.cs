public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// This writes a percent format code for a chart. When flag equals 1, it writes a c:formatCode
    /// element with the code as text content. Otherwise it writes a c:numFmt element with the code
    /// in its formatCode attribute. In both cases the code is the output of WriteNumberFormatCodeParts with an empty
    /// argument, followed by "%".
    /// </summary>
    private static void WriteChartPercentFormatCode(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator x, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numId, string format, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> flag) {
            // The runtime's current writer is captured here. The chart element is opened on it,
            // and the later temporary-tree calls reassign this variable and then hand the same
            // writer back.
            System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
            System.Xml.Xsl.Runtime.XsltLibrary functions = doc.XsltFunctions;
            double comparison = 0;
            System.Collections.Generic.IList<System.Xml.XPath.XPathItem> flagValue = flag;
            System.Xml.Xsl.Runtime.XmlQueryItemSequence one = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
            // The number 1 is wrapped as a one-item sequence so flag can be tested with XPath
            // equality. Under those rules a flag holding the number 1 or the string "1" matches.
            // An empty flag does not match and sends the call to the c:numFmt branch.
            one = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(one, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1, 2, doc))));
            // The two branches differ only in where the code lands: text of c:formatCode here, or
            // the formatCode attribute of c:numFmt below. The captured text and the prefix rule
            // are the same in both.
            if (functions.EqualityOperator(comparison, flagValue, one)) {
                // The prefix list below is declared on the element itself, and the else branch and
                // the currency method repeat the identical list. Changing one list alone makes the
                // emitted declarations differ between the outputs.
                output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                // This closes the start tag, so strings written through this writer from here on
                // become text content of c:formatCode.
                output.StartElementContentUnchecked();
                // This keeps a handle on the element writer before the next call swaps output for
                // a temporary-tree writer. The final string is written through this handle.
                System.Xml.Xsl.Runtime.XmlQueryOutput textOutput = output;
                // After this call, output refers to the new temporary-tree writer while
                // c:formatCode stays open on textOutput.
                doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
                System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
                System.Xml.XPath.XPathNavigator context = x;
                System.Xml.Xsl.Runtime.XmlQueryItemSequence emptyValue = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
                // The format argument here is a one-item sequence holding an empty string. The
                // currency method passes a built number-format tree in this position instead.
                emptyValue = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptyValue, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, doc))));
                // The WriteNumberFormatCodeParts output goes into a temporary result tree and is read back as a string.
                // That string is not streamed directly into the element, so the "%" and the
                // optional format prefix can be concatenated first.
                WriteNumberFormatCodeParts(runtime, context, emptyValue);
                // Output is set back to the writer in use before the capture, which is the element
                // writer here. formatText is the root of the captured tree, and its Value joins
                // all captured text in order. If nothing was captured, Value is empty and the
                // result is just "%" or format plus "%".
                System.Xml.XPath.XPathNavigator formatText = doc.EndRtfConstruction(out output);
                System.Xml.Xsl.Runtime.XsltLibrary styleFunctions = doc.XsltFunctions;
                double styleComparison = 0;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
                // This starts an empty node sequence that holds at most one attribute node from x,
                // so it can be compared to styleName by XPath rules.
                styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleTail = styleNames;
                System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
                attribute = SyncToNavigator(attribute, x);
                // MoveToAttribute moves the cursor only when the attribute exists. When it is
                // missing the cursor stays where it was and nothing is added.
                if (attribute.MoveToAttribute(doc.GetAtomizedName(10), doc.GetAtomizedName(15))) {
                    // AddClone stores a copy of the navigator, so the stored node stays on the
                    // attribute even if this cursor is moved again.
                    styleTail.AddClone(attribute);
                    styleTail = styleNames;
                }
                // The format prefix is added only when the element's attribute, looked up by
                // atomized names 10 and 15, equals styleName. When the attribute is missing, the
                // node set is empty, the comparison is false, and only the WriteNumberFormatCodeParts text plus "%" is
                // written.
                textOutput.WriteStringUnchecked(!styleFunctions.EqualityOperator(styleComparison, ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(styleNames)), styleName) ? (formatText.Value + "%") : (format + (formatText.Value + "%")));
                // This closes c:formatCode on the writer restored by EndRtfConstruction, matching
                // the start tag opened before the capture began.
                output.WriteEndElement();
            }
            else {
                // In this branch the same format code becomes the formatCode attribute of
                // c:numFmt, so the element gets no text content.
                output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                // The formatCode attribute is opened before the capture starts. The string written
                // before WriteEndAttributeUnchecked becomes its value, so the attribute has to be
                // open before that write and closed after it.
                output.WriteStartAttributeUnchecked("formatCode");
                System.Xml.Xsl.Runtime.XmlQueryOutput textOutput = output;
                // This is the same redirection as in the other branch. The attribute stays open on
                // the element writer while WriteNumberFormatCodeParts writes into the temporary
                // tree.
                doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
                System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
                System.Xml.XPath.XPathNavigator context = x;
                System.Xml.Xsl.Runtime.XmlQueryItemSequence emptyValue = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
                emptyValue = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(emptyValue, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, doc))));
                WriteNumberFormatCodeParts(runtime, context, emptyValue);
                // Output is set back to the element writer, where the formatCode attribute is
                // still open.
                System.Xml.XPath.XPathNavigator formatText = doc.EndRtfConstruction(out output);
                System.Xml.Xsl.Runtime.XsltLibrary styleFunctions = doc.XsltFunctions;
                double styleComparison = 0;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
                styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleTail = styleNames;
                System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
                attribute = SyncToNavigator(attribute, x);
                // The same attribute lookup and styleName test as in the other branch decide
                // whether format goes in front of the captured text.
                if (attribute.MoveToAttribute(doc.GetAtomizedName(10), doc.GetAtomizedName(15))) {
                    styleTail.AddClone(attribute);
                    styleTail = styleNames;
                }
                // Example: with captured text "0.00" and format "X", the attribute value is
                // "0.00%" when the looked-up attribute is missing or differs from styleName. It is
                // "X0.00%" when they match.
                textOutput.WriteStringUnchecked(!styleFunctions.EqualityOperator(styleComparison, ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(styleNames)), styleName) ? (formatText.Value + "%") : (format + (formatText.Value + "%")));
                // The attribute is ended before the element, so the attribute content is closed
                // before the element ends.
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
    }
    /// <summary>
    /// This is the currency variant of WriteChartPercentFormatCode. First it builds a number format by passing WriteCurrencySymbolCode the
    /// text of the first matching child element (names 249 and 27) and two attribute sets, one per
    /// attribute name (250 and 251). Then WriteNumberFormatCodeParts turns that format into text, and no "%" suffix is
    /// added. If no matching child exists, WriteCurrencySymbolCode receives an empty string.
    /// </summary>
    private static void WriteChartCurrencyFormatCode(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator x, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numId, string format, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleName, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> flag) {
        // The writer is read here but replaced at once. The currency part is built into a
        // temporary tree before any chart element is opened, and EndRtfConstruction below sets
        // output back to the prior writer.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
        System.Xml.XPath.XPathNavigator context = x;
        System.Xml.Xsl.Runtime.XmlQueryRuntime textRuntime = doc;
        // This iterates the child elements of x that match atomized names 249 and 27. Only the
        // first match is read from this iterator.
        System.Xml.Xsl.Runtime.ElementContentIterator firstIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        firstIterator.Create(x, doc.GetAtomizedName(249), doc.GetAtomizedName(27));
        // TextRtfConstruction wraps the first match's string value, or the empty string when there
        // is no match, as a text-only tree so it can be passed where a navigator is expected.
        System.Xml.XPath.XPathNavigator firstValue = textRuntime.TextRtfConstruction((firstIterator.MoveNext() ? (firstIterator.Current.Value) : ""), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstAttributes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        firstAttributes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(firstAttributes);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstTail = firstAttributes;
        System.Xml.Xsl.Runtime.ElementContentIterator firstAttributeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        // A fresh iterator is needed because the first one has already been advanced. This pass
        // visits every matching child, not only the first.
        firstAttributeIterator.Create(x, doc.GetAtomizedName(249), doc.GetAtomizedName(27));
        System.Xml.XPath.XPathNavigator firstAttribute = default(System.Xml.XPath.XPathNavigator);
        while (firstAttributeIterator.MoveNext()) {
            firstAttribute = SyncToNavigator(firstAttribute, firstAttributeIterator.Current);
            // Each matching child adds its attribute named by atomized names 250 and 27 when it
            // has one. The set can therefore hold several nodes in document order, or none.
            if (firstAttribute.MoveToAttribute(doc.GetAtomizedName(250), doc.GetAtomizedName(27))) {
                firstTail.AddClone(firstAttribute);
                firstTail = firstAttributes;
            }
        }
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence firstSequence = firstAttributes;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence secondAttributes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        secondAttributes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(secondAttributes);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence secondTail = secondAttributes;
        System.Xml.Xsl.Runtime.ElementContentIterator secondIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        // A third pass over the same children gathers the attribute named by 251 instead, by the
        // same rules.
        secondIterator.Create(x, doc.GetAtomizedName(249), doc.GetAtomizedName(27));
        System.Xml.XPath.XPathNavigator secondAttribute = default(System.Xml.XPath.XPathNavigator);
        while (secondIterator.MoveNext()) {
            secondAttribute = SyncToNavigator(secondAttribute, secondIterator.Current);
            if (secondAttribute.MoveToAttribute(doc.GetAtomizedName(251), doc.GetAtomizedName(27))) {
                secondTail.AddClone(secondAttribute);
                secondTail = secondAttributes;
            }
        }
        // All three values go to WriteCurrencySymbolCode while output still points at the
        // temporary tree, so whatever it writes is captured, not emitted.
        WriteCurrencySymbolCode(runtime, context, firstValue, firstSequence, secondAttributes);
        // numberFormat is the root of the captured tree. Output is restored to the writer that the
        // chart element below is written to.
        System.Xml.XPath.XPathNavigator numberFormat = doc.EndRtfConstruction(out output);
        System.Xml.Xsl.Runtime.XsltLibrary functions = doc.XsltFunctions;
        double comparison = 0;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> flagValue = flag;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence one = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        // This is the same flag test as in WriteChartPercentFormatCode. A flag equal to 1 by XPath
        // rules selects c:formatCode text; anything else, including an empty flag, selects the
        // formatCode attribute of c:numFmt.
        one = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(one, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(1, 2, doc))));
        if (functions.EqualityOperator(comparison, flagValue, one)) {
            output.WriteStartElement("c", "formatCode", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.StartElementContentUnchecked();
            System.Xml.Xsl.Runtime.XmlQueryOutput textOutput = output;
            // A second temporary tree is opened here. The first one was already closed above and
            // lives on as numberFormat.
            doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
            System.Xml.Xsl.Runtime.XmlQueryRuntime innerRuntime = doc;
            System.Xml.XPath.XPathNavigator innerContext = x;
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence formatArgument = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            // The argument is a node sequence holding the captured currency tree, where the
            // percent method passes an empty string. WriteNumberFormatCodeParts turns it into the
            // text read back below.
            formatArgument = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(formatArgument, numberFormat);
            WriteNumberFormatCodeParts(innerRuntime, innerContext, formatArgument);
            // This restores the element writer. formatText.Value is the full code text and is
            // written without a "%" suffix.
            System.Xml.XPath.XPathNavigator formatText = doc.EndRtfConstruction(out output);
            System.Xml.Xsl.Runtime.XsltLibrary styleFunctions = doc.XsltFunctions;
            double styleComparison = 0;
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleTail = styleNames;
            System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
            attribute = SyncToNavigator(attribute, x);
            if (attribute.MoveToAttribute(doc.GetAtomizedName(10), doc.GetAtomizedName(15))) {
                styleTail.AddClone(attribute);
                styleTail = styleNames;
            }
            // As in WriteChartPercentFormatCode, the format prefix depends on the attribute matching styleName, and no "%"
            // is added here.
            textOutput.WriteStringUnchecked(!styleFunctions.EqualityOperator(styleComparison, ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(styleNames)), styleName) ? formatText.Value : (format + formatText.Value));
            // This closes c:formatCode on the writer restored by the second EndRtfConstruction.
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("c", "numFmt", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            // As in the percent method, the attribute is opened before the capture and closed
            // after the string is written, so the captured text becomes its value.
            output.WriteStartAttributeUnchecked("formatCode");
            System.Xml.Xsl.Runtime.XmlQueryOutput textOutput = output;
            doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
            System.Xml.Xsl.Runtime.XmlQueryRuntime innerRuntime = doc;
            System.Xml.XPath.XPathNavigator innerContext = x;
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence formatArgument = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            formatArgument = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(formatArgument, numberFormat);
            // The captured currency tree is again the argument, so both branches produce the same
            // text from the same numberFormat.
            WriteNumberFormatCodeParts(innerRuntime, innerContext, formatArgument);
            System.Xml.XPath.XPathNavigator formatText = doc.EndRtfConstruction(out output);
            System.Xml.Xsl.Runtime.XsltLibrary styleFunctions = doc.XsltFunctions;
            double styleComparison = 0;
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleNames = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
            styleNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styleNames);
            System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleTail = styleNames;
            System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
            attribute = SyncToNavigator(attribute, x);
            if (attribute.MoveToAttribute(doc.GetAtomizedName(10), doc.GetAtomizedName(15))) {
                styleTail.AddClone(attribute);
                styleTail = styleNames;
            }
            // Example: with captured text "0.00" and format "X", the attribute value is "0.00"
            // when the looked-up attribute is missing or differs from styleName. It is "X0.00"
            // when they match.
            textOutput.WriteStringUnchecked(!styleFunctions.EqualityOperator(styleComparison, ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(styleNames)), styleName) ? formatText.Value : (format + formatText.Value));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
    /// <summary>
    /// Prefixes val with one "0" per unit of num and writes the result once, at the base case. Each
    /// pass turns num into num minus 1 and "0"+val into new text trees, then recurses. Example: num
    /// "3" and val "#" give "0#", "00#", "000#", then num "0" stops and "000#" is written. A num
    /// that is zero, negative or not a number (NaN compares false) writes val unchanged. A
    /// fractional num such as "2.5" runs at 2.5, 1.5 and 0.5 and adds three zeros.
    /// </summary>
    private static void WriteLeadingZeros(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator num, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> val) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence padded = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(num.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            // The decremented count is turned back into XPath string form and wrapped as a text
            // tree, because the recursive call reads it through num.Value.
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(num.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            // XsltConvert.ToString on a sequence takes the string value of its first item, so an
            // empty val contributes an empty string.
            padded = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(padded, doc.TextRtfConstruction((("0" + System.Xml.Xsl.Runtime.XsltConvert.ToString(val))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
            WriteLeadingZeros(runtime, remaining, padded);
            // The return keeps the base-case write below from also running at this level.
            return;
        }
        // Base case: the accumulated text goes to the runtime's current writer, which is a
        // temporary tree when a caller has redirected output.
        output.WriteString(System.Xml.Xsl.Runtime.XsltConvert.ToString(val));
    }
    /// <summary>
    /// Appends one "0" to scientificFormat per unit of number and writes the result once, at the
    /// base case. It stops the same way as WriteLeadingZeros. A zero, negative or non-numeric count
    /// writes scientificFormat unchanged, and a fractional count such as "1.5" adds two zeros.
    /// </summary>
    private static void WriteExponentZeros(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator number, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> scientificFormat) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence extended = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(number.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            // This mirrors the zero padding in WriteLeadingZeros, but the zeros are appended instead of
            // prepended. For example, number "2" and scientificFormat "0.00E+" give "0.00E+00",
            // which sets the minimum exponent digits.
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(number.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            extended = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(extended, doc.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltConvert.ToString(scientificFormat) + "0"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
            WriteExponentZeros(runtime, remaining, extended);
            return;
        }
        // Base case: the fully extended code is written once, to whatever writer is current.
        output.WriteString(System.Xml.Xsl.Runtime.XsltConvert.ToString(scientificFormat));
    }
    /// <summary>
    /// Builds a grouped integer pattern by prepending one "#" to value per unit of numDigits, then
    /// writing "#," in front once the count is used up. Example: numDigits "2" and value "0" give
    /// "#0", then "##0", and the write emits "#,##0". With numDigits "0" or a non-numeric count the
    /// result is just "#," plus value, since every path ends at the same write.
    /// </summary>
    private static void WriteDigitGrouping(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator numDigits, System.Xml.XPath.XPathNavigator value) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numDigits.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numDigits.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            System.Xml.XPath.XPathNavigator prefixed = doc.TextRtfConstruction(("#" + value.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            WriteDigitGrouping(runtime, remaining, prefixed);
            return;
        }
        // The comma and its leading "#" are added only here, so they sit in front of every "#" the
        // recursion added.
        output.WriteString("#," + value.Value);
    }
    /// <summary>
    /// Appends decimalReplacement to value once per unit of num, then writes the result. Example:
    /// value "0.", num "3" and decimalReplacement "0" give "0.000". decimalReplacement is passed
    /// through unchanged at every level. A zero, negative or non-numeric num writes value as it is.
    /// </summary>
    private static void WriteDecimalPlaces(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator value, System.Xml.XPath.XPathNavigator num, System.Xml.XPath.XPathNavigator decimalReplacement) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(num.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            // value is extended before the count is decremented. Both new texts are separate trees
            // handed to the next level.
            System.Xml.XPath.XPathNavigator extended = doc.TextRtfConstruction((value.Value + decimalReplacement.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(num.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            WriteDecimalPlaces(runtime, extended, remaining, decimalReplacement);
            return;
        }
        output.WriteString(value.Value);
    }
    /// <summary>
    /// Writes a fraction code made of a whole part, a quoted space and a fraction part. The
    /// denominator text picks the builder: a "digits|" prefix gives a count for
    /// WriteFractionPlaceholders, and a "value|" prefix gives a fixed denominator for
    /// WriteFixedDenominatorFraction. Any other text produces an empty fraction part. The fraction
    /// part is captured in a temporary tree and read back, so it can be joined to the whole part in
    /// one string.
    /// </summary>
    private static void WriteFractionFormat(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator value, System.Xml.XPath.XPathNavigator numerator, System.Xml.XPath.XPathNavigator denominator) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        // This saves the caller's writer. The final string goes to it after the capture below has
        // redirected output and set it back.
        System.Xml.Xsl.Runtime.XmlQueryOutput textOutput = output;
        // Translate with an empty replacement deletes every "." from value, so "#." becomes "#"
        // and a value without dots is kept as it is.
        string wholePart = System.Xml.Xsl.Runtime.XsltFunctions.Translate(value.Value, ".", "");
        // The whole part and the fraction are joined by a space wrapped in double quotes, which is
        // a literal in the format code. For example, "#" and "?/4" give #" "?/4.
        string separator = "\" \"";
        doc.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence digits = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        // This test comes first, so a denominator starting with "digits|" never reaches the
        // "value|" test.
        if (System.Xml.Xsl.Runtime.XsltFunctions.StartsWith(denominator.Value, "digits|")) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            System.Xml.XPath.XPathNavigator numeratorValue = numerator;
            // The text after "digits|" is wrapped as a one-item string sequence. It is the count
            // that WriteFractionPlaceholders works through after the numerator placeholders.
            digits = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(digits, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(denominator.Value, "digits|"), 1, doc))));
            // The walk starts from a text tree holding "/", so numerator placeholders land before
            // it and denominator placeholders after it.
            WriteFractionPlaceholders(runtime, numeratorValue, digits, doc.TextRtfConstruction("/", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
        }
        else {
            if (System.Xml.Xsl.Runtime.XsltFunctions.StartsWith(denominator.Value, "value|")) {
                // The text after "value|" is passed as a plain string. It is placed after the "/"
                // unless it is not a positive number.
                WriteFixedDenominatorFraction(doc, numerator, System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(denominator.Value, "value|"), doc.TextRtfConstruction("/", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
            }
        }
        // This joins the pieces. Example: value "#", numerator "1" and denominator "value|4" give
        // #" "?/4. When neither prefix matched, the captured tree is empty and the result ends
        // with the quoted space.
        textOutput.WriteStringUnchecked((wholePart + (separator + doc.EndRtfConstruction(out output).Value)));
    }
    /// <summary>
    /// Prepends one "?" to value per unit of numerator, then writes value followed by denominator.
    /// The denominator is left off when it does not convert to a positive number, which includes
    /// non-numeric text. Example: numerator "2", denominator "8" and value "/" give "??/8", while
    /// denominator "0" gives "??/".
    /// </summary>
    private static void WriteFixedDenominatorFraction(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator numerator, string denominator, System.Xml.XPath.XPathNavigator value) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numerator.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numerator.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            System.Xml.XPath.XPathNavigator prefixed = doc.TextRtfConstruction(("?" + value.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            WriteFixedDenominatorFraction(runtime, remaining, denominator, prefixed);
            return;
        }
        // The denominator is written as the caller's string, so "08" is written as "08" even
        // though it is tested as the number 8.
        output.WriteString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(denominator) > 0) ? (value.Value + denominator) : value.Value));
    }
    /// <summary>
    /// Builds fraction placeholders in two phases. First one "?" is prepended to value per unit of
    /// numerator. Once the numerator is used up, the denominator sequence is compared with zero,
    /// and while that test holds one "?" is appended and the denominator is lowered by one. The
    /// numerator passed on in that phase is already spent, so later levels go straight to the
    /// denominator phase.
    /// </summary>
    private static void WriteFractionPlaceholders(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator numerator, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> denominator, System.Xml.XPath.XPathNavigator value) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numerator.Value) > 0)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            System.Xml.XPath.XPathNavigator remaining = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(numerator.Value) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            // Numerator placeholders go on the left of the text, in front of the "/" supplied by
            // WriteFractionFormat.
            System.Xml.XPath.XPathNavigator prefixed = doc.TextRtfConstruction(("?" + value.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            WriteFractionPlaceholders(runtime, remaining, denominator, prefixed);
            return;
        }
        else {
            System.Xml.Xsl.Runtime.XsltLibrary functions = doc.XsltFunctions;
            double comparison = 4;
            System.Collections.Generic.IList<System.Xml.XPath.XPathItem> denominatorValue = denominator;
            System.Xml.Xsl.Runtime.XmlQueryItemSequence zero = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
            // The zero operand is wrapped as a one-item sequence because RelationalOperator
            // compares sequences by XPath rules.
            zero = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(zero, ((System.Xml.XPath.XPathItem)(System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(0, 2, doc))));
            if (functions.RelationalOperator(comparison, denominatorValue, zero)) {
                System.Xml.Xsl.Runtime.XmlQueryRuntime innerRuntime = doc;
                System.Xml.XPath.XPathNavigator numeratorValue = numerator;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence remainingDigits = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
                remainingDigits = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(remainingDigits, doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(denominator) - 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                // Denominator placeholders are appended after the text, so the "/" ends up between
                // the two groups of "?".
                WriteFractionPlaceholders(innerRuntime, numeratorValue, remainingDigits, doc.TextRtfConstruction((value.Value + "?"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl"));
                return;
            }
            else {
                // Base case: once the relational test fails, the accumulated placeholders are
                // written once.
                output.WriteString(value.Value);
                return;
            }
        }
    }
    /// <summary>
    /// Appends one "," to value each time displayFactor is divided by 1000, stopping when the
    /// string form of the factor is one character long. Example: "1000000" becomes "1000" and then
    /// "1", so two commas are added, while "1000" adds one. The test is on string length, not on
    /// size, so a one-character factor such as "1" or "5" adds none.
    /// </summary>
    private static void WriteDisplayFactorCommas(System.Xml.Xsl.Runtime.XmlQueryRuntime doc, System.Xml.XPath.XPathNavigator displayFactor, System.Xml.XPath.XPathNavigator value) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = doc.Output;
        if ((displayFactor.Value.Length > 1)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = doc;
            // The quotient is stored in XPath string form, so the next level's length test sees
            // text such as "1000", not a number.
            System.Xml.XPath.XPathNavigator reduced = doc.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(displayFactor.Value) / 1000)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            System.Xml.XPath.XPathNavigator extended = doc.TextRtfConstruction((value.Value + ","), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/chart.xsl");
            WriteDisplayFactorCommas(runtime, reduced, extended);
            return;
        }
        // Base case: value with all the accumulated commas is written once, to the current writer.
        output.WriteString(value.Value);
    }
}
