public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes the string value of the run node node3, with capitalization chosen from node3's
    /// element children. A child marked "all" leads to upper-casing. A child marked "small" leads
    /// to upper- or lower-casing, depending on the path taken. With neither, the text is left
    /// unchanged. Every path writes an empty text:s element when the value is empty. Every path
    /// hands text containing two consecutive spaces to WriteTextKeepingSpaces together with its
    /// length. Otherwise the string is written directly. Letters are mapped with XSLT translate
    /// over two fixed alphabets, so only ASCII a–z and A–Z are ever changed.
    /// </summary>
    private static void WriteCapitalizedRunText(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Xml.XPath.XPathNavigator node3) {
        System.Xml.Xsl.Runtime.ElementContentIterator var10_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator node4 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator var11_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator node5 = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seq0 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq1 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq2 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq3 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq4 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq5 = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output0;
        output0 = w.Output;
        // The two fragments hold the lowercase and uppercase ASCII alphabets, and only their
        // string values are used, as the from and to lists of translate. Both lists are 26
        // characters long and line up, so each letter maps to the letter at the same index: 'c'
        // (index 2) becomes 'C'. Characters outside the lists, such as 'é', digits or punctuation,
        // pass through unchanged.
        System.Xml.XPath.XPathNavigator navigator0 = w.TextRtfConstruction("abcdefghijklmnopqrstuvwxyz", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
        System.Xml.XPath.XPathNavigator navigator1 = w.TextRtfConstruction("ABCDEFGHIJKLMNOPQRSTUVWXYZ", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
        bool isAll = false;
        // First scan over node3's element children. The first child whose attribute equals exactly
        // "all" sets isAll and ends the loop. The comparison is ordinal and case-sensitive, so a
        // value such as "All" or "ALL" is not recognized and falls through to the second scan.
        var10_To.Create(node3, w.GetAtomizedName(73), w.GetAtomizedName(12));
        while (var10_To.MoveNext()) {
            // node4 is resynchronized to the current child on every pass, because the
            // MoveToAttribute call below moves it off the element and onto the attribute.
            node4 = SyncToNavigator(node4, var10_To.Current);
            if (node4.MoveToAttribute(w.GetAtomizedName(126), w.GetAtomizedName(9)) && string.Equals(node4.Value, "all")) {
                isAll = true;
                break;
            }
        }
        // isSmall stays false when "all" was already found, so a run carrying both an "all" child
        // and a "small" child is treated as "all".
        bool isSmall = false;
        if (!isAll) {
            // A fresh iterator and navigator are used, so the second scan starts again from
            // node3's first element child instead of continuing where the first scan stopped.
            var11_To.Create(node3, w.GetAtomizedName(73), w.GetAtomizedName(12));
            while (var11_To.MoveNext()) {
                node5 = SyncToNavigator(node5, var11_To.Current);
                // The same exact, case-sensitive comparison, this time against "small". The first
                // match ends the scan.
                if (node5.MoveToAttribute(w.GetAtomizedName(126), w.GetAtomizedName(9)) && string.Equals(node5.Value, "small")) {
                    isSmall = true;
                    break;
                }
            }
        }
        // Exactly one of the three branches runs. Each has the same shape (empty value, value with
        // a double space, plain value) and differs only in how the letters are mapped before
        // writing.
        if (isAll) {
            // An empty value writes an empty text:s element rather than nothing. The same element,
            // with the same list of namespace declarations, is written in each branch. A change to
            // that list therefore has to be repeated in all of them to keep the outputs identical.
            if (string.Equals(node3.Value, "")) {
                output0.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                output0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output0.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output0.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                output0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                output0.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                output0.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                output0.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                output0.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
                output0.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
                output0.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
                output0.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                output0.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                output0.WriteEndElement();
            }
            else {
                // Runs containing two consecutive spaces go to WriteTextKeepingSpaces, which handles the space runs.
                // Runs without a double space are written directly as text.
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(node3.Value, "  ")) {
                    if (string.Equals(node3.Value, " ")) {
                        output0.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                        output0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                        output0.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
                        output0.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
                        output0.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
                        output0.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                        output0.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                        output0.WriteEndElement();
                    }
                    else {
                        // The string argument is the upper-cased value, so "ab  c" becomes "AB
                        // C". The second argument is the length as a double, 5.0 here. The length
                        // is taken from the untranslated value, which matches the translated one
                        // because translate maps each letter to exactly one letter and removes
                        // nothing.
                        seq4 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq4, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(System.Xml.Xsl.Runtime.XsltFunctions.Translate(node3.Value, navigator0.Value, navigator1.Value), 1, w));
                        seq5 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq5, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(node3.Value.Length), 2, w));
                        WriteTextKeepingSpaces(w, node3, seq4, seq5);
                    }
                }
                else {
                    // Plain "all" text is upper-cased and written as a single string, so "Hello
                    // world" becomes "HELLO WORLD".
                    output0.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.Translate(node3.Value, navigator0.Value, navigator1.Value));
                }
            }
        }
        else if (isSmall) {
            // An empty small-caps run writes the same empty text:s element as the other branches.
            if (string.Equals(node3.Value, "")) {
                output0.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                output0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output0.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output0.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                output0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                output0.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                output0.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                output0.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                output0.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
                output0.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
                output0.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
                output0.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                output0.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                output0.WriteEndElement();
            }
            else {
                // Small-caps runs use the same two-space test as the other branches to decide
                // whether WriteTextKeepingSpaces is needed.
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(node3.Value, "  ")) {
                    if (string.Equals(node3.Value, " ")) {
                        output0.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                        output0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                        output0.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
                        output0.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
                        output0.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
                        output0.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                        output0.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                        output0.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                        output0.WriteEndElement();
                    }
                    else {
                        // On the double-space path, the small-caps text is translated with the
                        // lowercase list first, so it is upper-cased: "ab  c" reaches
                        // WriteTextKeepingSpaces as "AB  C" with length 5.0.
                        seq2 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq2, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(System.Xml.Xsl.Runtime.XsltFunctions.Translate(node3.Value, navigator0.Value, navigator1.Value), 1, w));
                        seq3 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq3, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(node3.Value.Length), 2, w));
                        WriteTextKeepingSpaces(w, node3, seq2, seq3);
                    }
                }
                else {
                    // Here the lists are swapped, with uppercase first, so plain small-caps text
                    // is lower-cased: "Hello World" becomes "hello world". The double-space path
                    // above upper-cases instead, so the two small-caps paths produce different
                    // letter cases.
                    output0.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.Translate(node3.Value, navigator1.Value, navigator0.Value));
                }
            }
        }
        else {
            // Runs with no capitalization setting still write the empty text:s element for an
            // empty value.
            if (string.Equals(node3.Value, "")) {
                output0.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output0.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output0.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
                output0.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output0.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output0.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                output0.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output0.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                output0.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                output0.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                output0.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                output0.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
                output0.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
                output0.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
                output0.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
                output0.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                output0.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                output0.WriteEndElement();
            }
            else {
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(node3.Value, "  ")) {
                    // Without a capitalization setting, the node itself is passed instead of a
                    // string, so WriteTextKeepingSpaces receives the untranslated value.
                    seq0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seq0, node3);
                    // The same length argument as in the other branches: "a  b" gives 4.0.
                    seq1 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq1, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.DoubleToAtomicValue(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(node3.Value.Length), 2, w));
                    WriteTextKeepingSpaces(w, node3, seq0, seq1);
                }
                else {
                    // Plain text with no setting is written exactly as read, with no letter
                    // mapping.
                    output0.WriteStringUnchecked(node3.Value);
                }
            }
        }
    }

    /// <summary>
    /// Writes the font name of the major or minor theme font for one slide master. The method loads
    /// the master's relationships part, named from SMName, and looks for every node whose
    /// relationship attribute mentions "theme". For each one, it opens the referenced theme part
    /// and walks a fixed five-step child path to the first element carrying the wanted attribute,
    /// then writes that attribute's value. fontType selects the path: "major" and "minor" differ
    /// only in the fourth step, and any other value writes nothing. If the theme part cannot be
    /// loaded or the path has no match, an empty string is written.
    /// </summary>
    private static void WriteMasterThemeFont(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> fontType, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> SMName) {
        System.Xml.Xsl.Runtime.DescendantIterator var18_iter = new System.Xml.Xsl.Runtime.DescendantIterator();
        System.Xml.XPath.XPathNavigator node9 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq12 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator var19_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var20_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var21_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var22_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var23_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator node11 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq13 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator var24_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var25_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var26_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var27_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var28_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator node12 = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output12;
        output12 = w.Output;
        // Builds the part name from SMName, so "slideMaster1.xml" gives
        // "ppt/slideMasters/_rels/slideMaster1.xml.rels". A null result means the part could not
        // be loaded, and the method then writes nothing.
        System.Xml.XPath.XPathNavigator var29_result = w.ExternalContext.GetDataSource(string.Concat("ppt/slideMasters/_rels/", System.Xml.Xsl.Runtime.XsltConvert.ToString(SMName), ".rels"), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
        if (var29_result != null) {
            // Walks every descendant of the loaded document, of any node type. This lets the
            // attribute test below see nodes at any depth, not only direct children of the root.
            var18_iter.Create(var29_result, w.GetTypeFilter(System.Xml.XPath.XPathNodeType.All), false);
            while (var18_iter.MoveNext()) {
                node9 = SyncToNavigator(node9, var18_iter.Current);
                if (node9.MoveToAttribute(w.GetAtomizedName(15), w.GetAtomizedName(9))) {
                    // The target test is a substring match, so any value containing "theme"
                    // qualifies, such as "../theme/theme1.xml". Each qualifying node triggers its
                    // own lookup and write, so several theme relationships produce several font
                    // names written one after another.
                    if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(node9.Value, "theme")) {
                        System.Xml.Xsl.Runtime.XsltLibrary var30_obj = w.XsltFunctions;
                        double var31_left = 0;
                        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var32_right = fontType;
                        // fontType is compared with the string "major" through the XSLT equality
                        // operator. seq12 is reused across matches through CreateOrReuse instead
                        // of being allocated each time.
                        seq12 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq12, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("major", 1, w));
                        if (var30_obj.EqualityOperator(var31_left, var32_right, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)seq12)) {
                            System.Xml.Xsl.Runtime.XmlQueryOutput output13;
                            output13 = output12;
                            // The theme part name replaces everything up to and including the
                            // first ".." with "ppt", so "../theme/theme1.xml" gives
                            // "ppt/theme/theme1.xml". A target without ".." yields just "ppt",
                            // because substring-after returns an empty string when the separator
                            // is absent.
                            System.Xml.XPath.XPathNavigator var33_result = w.ExternalContext.GetDataSource(string.Concat("ppt", System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(node9.Value, "..")), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
                            string var34_text;
                            if (var33_result != null) {
                                // Every loop condition in the nested walk tests var34_found. The
                                // search therefore stops at the first element, in document order,
                                // that has the wanted attribute. node11 is left positioned on that
                                // attribute, so its Value is the attribute's value.
                                bool var34_found = false;
                                var19_To.Create(var33_result, w.GetAtomizedName(98), w.GetAtomizedName(12));
                                while (!var34_found && var19_To.MoveNext()) {
                                    var20_To.Create(var19_To.Current, w.GetAtomizedName(99), w.GetAtomizedName(12));
                                    while (!var34_found && var20_To.MoveNext()) {
                                        var21_To.Create(var20_To.Current, w.GetAtomizedName(100), w.GetAtomizedName(12));
                                        while (!var34_found && var21_To.MoveNext()) {
                                            var22_To.Create(var21_To.Current, w.GetAtomizedName(101), w.GetAtomizedName(12));
                                            while (!var34_found && var22_To.MoveNext()) {
                                                var23_To.Create(var22_To.Current, w.GetAtomizedName(74), w.GetAtomizedName(12));
                                                while (!var34_found && var23_To.MoveNext()) {
                                                    node11 = SyncToNavigator(node11, var23_To.Current);
                                                    var34_found = node11.MoveToAttribute(w.GetAtomizedName(48), w.GetAtomizedName(9));
                                                }
                                            }
                                        }
                                    }
                                }
                                // node11 is read only when a match was found. Otherwise an empty
                                // string is passed to WriteString, so a theme without the entry
                                // still produces a write, just an empty one.
                                var34_text = var34_found ? node11.Value : "";
                            }
                            else {
                                var34_text = "";
                            }
                            output13.WriteString(var34_text);
                        }
                        else {
                            System.Xml.Xsl.Runtime.XsltLibrary var35_obj = w.XsltFunctions;
                            double var36_left = 0;
                            System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var37_right = fontType;
                            seq13 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq13, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("minor", 1, w));
                            // Only a fontType equal to "minor" reaches this branch. A value that
                            // is neither "major" nor "minor" writes nothing for this relationship.
                            if (var35_obj.EqualityOperator(var36_left, var37_right, (System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)seq13)) {
                                System.Xml.Xsl.Runtime.XmlQueryOutput output14;
                                output14 = output12;
                                // The theme part name is derived exactly as in the major branch:
                                // the prefix "ppt" plus whatever follows the first "..".
                                System.Xml.XPath.XPathNavigator var38_result = w.ExternalContext.GetDataSource(string.Concat("ppt", System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(node9.Value, "..")), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
                                string var39_text;
                                if (var38_result != null) {
                                    // As in the major branch, var39_found ends all five loops at
                                    // the first element with the attribute, in document order.
                                    bool var39_found = false;
                                    var24_To.Create(var38_result, w.GetAtomizedName(98), w.GetAtomizedName(12));
                                    while (!var39_found && var24_To.MoveNext()) {
                                        var25_To.Create(var24_To.Current, w.GetAtomizedName(99), w.GetAtomizedName(12));
                                        while (!var39_found && var25_To.MoveNext()) {
                                            var26_To.Create(var25_To.Current, w.GetAtomizedName(100), w.GetAtomizedName(12));
                                            while (!var39_found && var26_To.MoveNext()) {
                                                // The minor path differs from the major path only at
                                                // this fourth step. The first three steps, the fifth
                                                // step and the attribute read are identical.
                                                var27_To.Create(var26_To.Current, w.GetAtomizedName(102), w.GetAtomizedName(12));
                                                while (!var39_found && var27_To.MoveNext()) {
                                                    var28_To.Create(var27_To.Current, w.GetAtomizedName(74), w.GetAtomizedName(12));
                                                    while (!var39_found && var28_To.MoveNext()) {
                                                        node12 = SyncToNavigator(node12, var28_To.Current);
                                                        var39_found = node12.MoveToAttribute(w.GetAtomizedName(48), w.GetAtomizedName(9));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // As in the major branch, an unmatched path or a theme part
                                    // that could not be loaded writes an empty string.
                                    var39_text = var39_found ? node12.Value : "";
                                }
                                else {
                                    var39_text = "";
                                }
                                output14.WriteString(var39_text);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Walks the children of the group shape node8. For each p:sp child that passes two structural
    /// checks, it calls CopyFillPicture for the shape's matching children, naming each picture from
    /// FileName and a position string. Nested p:grpSp children are handled by recursion with an
    /// extended position string, so every level of grouping is visited. var_pos carries the
    /// parent's position, and var_FileType gives the folder under "ppt/" where the relationships
    /// part lives.
    /// </summary>
    private static void CopyGroupShapePictures(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Xml.XPath.XPathNavigator node8, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> FileName, System.Xml.XPath.XPathNavigator var_FileType, string var_shapeType, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var_pos) {
        System.Xml.Xsl.Runtime.ContentIterator var62_iter = new System.Xml.Xsl.Runtime.ContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var81_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var82_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var83_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var84_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var85_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator var86_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator node14 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator var87_To = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.StringConcat seq15 = new System.Xml.Xsl.Runtime.StringConcat();
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq16 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq17 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq18 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence seq19 = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output15;
        output15 = w.Output;
        // var88_pos counts every child the content iterator yields, not only shapes, so positions
        // follow raw child order. With var_pos "2", the fifth child is numbered "2-5" even if some
        // earlier children were skipped.
        int var88_pos = 0;
        var62_iter.Create(node8);
        while (var62_iter.MoveNext()) {
            var88_pos++;
            // The name test compares the literal prefix plus local name with "p:sp". An element in
            // the same namespace but written with a different prefix, or with no prefix, does not
            // match.
            if (string.Equals(var62_iter.Current.Prefix.Length != 0 ? string.Concat(var62_iter.Current.Prefix, ":", var62_iter.Current.LocalName) : var62_iter.Current.LocalName, "p:sp")) {
                bool hasNestedElement = false;
                // First check: if the shape has any element at the end of this three-step child
                // path, the shape is skipped entirely and no picture is copied for it.
                var81_To.Create(var62_iter.Current, w.GetAtomizedName(5), w.GetAtomizedName(1));
                while (!hasNestedElement && var81_To.MoveNext()) {
                    var82_To.Create(var81_To.Current, w.GetAtomizedName(6), w.GetAtomizedName(1));
                    while (!hasNestedElement && var82_To.MoveNext()) {
                        var83_To.Create(var82_To.Current, w.GetAtomizedName(7), w.GetAtomizedName(1));
                        hasNestedElement = var83_To.MoveNext();
                    }
                }
                if (!hasNestedElement) {
                    bool hasLinkAttribute = false;
                    // Second check: under the same first-level child that is later passed to
                    // CopyFillPicture, a two-step path must end in an element carrying a specific
                    // attribute. Only a shape that passes both checks has its pictures copied.
                    var84_To.Create(var62_iter.Current, w.GetAtomizedName(50), w.GetAtomizedName(1));
                    while (!hasLinkAttribute && var84_To.MoveNext()) {
                        var85_To.Create(var84_To.Current, w.GetAtomizedName(130), w.GetAtomizedName(12));
                        while (!hasLinkAttribute && var85_To.MoveNext()) {
                            var86_To.Create(var85_To.Current, w.GetAtomizedName(131), w.GetAtomizedName(12));
                            while (!hasLinkAttribute && var86_To.MoveNext()) {
                                node14 = SyncToNavigator(node14, var86_To.Current);
                                hasLinkAttribute = node14.MoveToAttribute(w.GetAtomizedName(132), w.GetAtomizedName(62));
                            }
                        }
                    }
                    if (hasLinkAttribute) {
                        // Every matching child is passed to CopyFillPicture. All of them share the same
                        // relationships file and position string.
                        var87_To.Create(var62_iter.Current, w.GetAtomizedName(50), w.GetAtomizedName(1));
                        while (var87_To.MoveNext()) {
                            // seq15 is a single builder reused across iterations, so it must be
                            // cleared before each path is built. Without Clear, the path from the
                            // previous iteration would be prepended to the new one.
                            seq15.Clear();
                            seq15.Concat("ppt/");
                            seq15.Concat(var_FileType.Value);
                            seq15.Concat("/_rels/");
                            seq15.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(FileName));
                            seq15.Concat(".rels");
                            // A var_FileType value of "slides" with FileName "slide3.xml" gives
                            // "ppt/slides/_rels/slide3.xml.rels".
                            string var99_file = seq15.GetResult();
                            seq16 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq16, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, w));
                            // The image-name prefix drops ".xml" and everything after it, so
                            // "slide3.xml" becomes "slide3-grpshapeImg". If FileName contains no
                            // ".xml", substring-before returns an empty string and the name is
                            // just "-grpshapeImg".
                            string var100_imageName = string.Concat(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltConvert.ToString(FileName), ".xml"), "-grpshapeImg");
                            seq17 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq17, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, w));
                            // The position argument joins the parent position with this child's
                            // index, so "2" and 5 give "2-5". The XSLT number-to-string conversion
                            // writes whole numbers without a decimal point, so 5.0 becomes "5".
                            // The two arguments in seq16 and seq17 are empty strings.
                            seq18 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq18, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(var_pos), "-", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(var88_pos))), 1, w));
                            CopyFillPicture(w, var87_To.Current, var99_file, seq16, var100_imageName, seq17, seq18);
                        }
                    }
                }
            }
            else {
                // Children that are neither p:sp nor p:grpSp produce no output, but they have
                // still advanced var88_pos.
                if (string.Equals(var62_iter.Current.Prefix.Length != 0 ? string.Concat(var62_iter.Current.Prefix, ":", var62_iter.Current.LocalName) : var62_iter.Current.LocalName, "p:grpSp")) {
                    System.Xml.Xsl.Runtime.XmlQueryRuntime var113_node8 = w;
                    System.Xml.XPath.XPathNavigator var114_node8;
                    var114_node8 = var62_iter.Current;
                    System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var115_FileName = FileName;
                    System.Xml.XPath.XPathNavigator var116_var_FileType = var_FileType;
                    string var117_var_shapeType = "";
                    // The child group's position becomes the parent position plus its index, so
                    // positions grow one segment per level: "2-5" for the group and "2-5-3" for
                    // the third child inside it. Recursion depth equals the nesting depth of
                    // groups in the input, with no limit.
                    seq19 = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(seq19, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(var_pos), "-", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(var88_pos))), 1, w));
                    // The recursive call passes the same FileName and var_FileType, so pictures at
                    // every nesting level read the same relationships part. An empty shape type is
                    // passed down.
                    CopyGroupShapePictures(var113_node8, node8: var114_node8, FileName: var115_FileName, var_FileType: var116_var_FileType, var_shapeType: var117_var_shapeType, var_pos: seq19);
                }
            }
        }
    }
}
