public static partial class WordprocessingConverter2Oox {
    
    /// <summary>
    /// Writes the value of the attribute named by attributeName, taken from a property child of a
    /// style, after looking up the names in styleNames with LookupStyle in the data source named by
    /// context. A temporary "true"/"false" fragment first records whether any name resolves. Then,
    /// depending on what it finds, the method writes the attribute value, recurses on parent names,
    /// retries once in "styles.xml", or writes nothing. All text goes to runtime.Output, so the
    /// caller decides which element or attribute receives it.
    /// </summary>
    private static void WriteParagraphStyleProperty(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> styleNames, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> attributeName, string context) {
        // The merges, iterators and sequences declared here are reused across loop passes through
        // Create and CreateOrReuse instead of being rebuilt each time. Each one serves only the
        // block that uses it.
        System.Xml.Xsl.Runtime.DodSequenceMerge nameMerge = default(System.Xml.Xsl.Runtime.DodSequenceMerge);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence styles = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.DodSequenceMerge styleMerge = default(System.Xml.Xsl.Runtime.DodSequenceMerge);
        System.Xml.Xsl.Runtime.ElementContentIterator propertyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.AttributeIterator attributeIterator = default(System.Xml.Xsl.Runtime.AttributeIterator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence attributeQName = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        System.Xml.XPath.XPathNavigator parentNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator otherParentNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence parentNames = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.XPath.XPathNavigator parentCopyNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator valuePropertyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.AttributeIterator valueAttributeIterator = default(System.Xml.Xsl.Runtime.AttributeIterator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence valueAttributeQName = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        // StartRtfConstruction reassigns output to a writer for a temporary fragment, and
        // EndRtfConstruction restores it. Anything written between the two calls never reaches the
        // real output.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl", out output);
        // If this data source cannot be loaded, nothing is written into the fragment. Its value is
        // then not "true", and control drops to the retry branch at the bottom.
        System.Xml.XPath.XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource(context, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
        if ((stylesDocument != null)) {
            System.Xml.Xsl.Runtime.XmlQueryOutput rtfOutput = output;
            // The LookupStyle result for each name is added to one merge, and the merged list is
            // in document order. A nonzero count therefore means at least one name resolved: for
            // names ["A","B"] where only "B" resolves, the count is 1 and "true" is written.
            nameMerge.Create(runtime);
            int nameIndex = -1;
            while (true) {
                nameIndex = (nameIndex + 1);
                if ((nameIndex >= styleNames.Count)) {
                    break;
                }
                System.Xml.XPath.XPathNavigator styleNameNode = styleNames[nameIndex];
                nameMerge.AddSequence(LookupStyle(runtime, stylesDocument, styleNameNode.Value));
            }
            rtfOutput.WriteStringUnchecked(((nameMerge.MergeSequences().Count != 0) ? @"true" : @"false"));
        }
        // The fragment's string value is compared ordinally with "true" as the existence test. The
        // lookup is then repeated against a new GetDataSource call instead of reusing the nodes
        // merged above.
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "true")) {
            System.Xml.XPath.XPathNavigator styleDocument = runtime.ExternalContext.GetDataSource(context, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
            if ((styleDocument != null)) {
                // styles ends up holding at most one node, the first style in merged document
                // order. Every later loop over styles therefore sees zero or one element.
                styles = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(styles);
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence styleSequence = styles;
                int position = 0;
                styleMerge.Create(runtime);
                int styleNameIndex = -1;
                System.Xml.XPath.XPathNavigator styleName;
                while (true) {
                    styleNameIndex = (styleNameIndex + 1);
                    if ((styleNameIndex >= styleNames.Count)) {
                        break;
                    }
                    styleName = styleNames[styleNameIndex];
                    styleMerge.AddSequence(LookupStyle(runtime, styleDocument, styleName.Value));
                }
                int matchIndex;
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> matches = styleMerge.MergeSequences();
                matchIndex = -1;
                System.Xml.XPath.XPathNavigator match;
                while (true) {
                    matchIndex = (matchIndex + 1);
                    if ((matchIndex >= matches.Count)) {
                        break;
                    }
                    match = matches[matchIndex];
                    // position counts matches as they are read. The second match breaks the loop
                    // at once, so only the match at position 1 is cloned into styles.
                    position = (position + 1);
                    if ((position > 1)) {
                        break;
                    }
                    if ((position == 1)) {
                        styleSequence.AddClone(match);
                        styleSequence = styles;
                    }
                }
                // Searches the child elements that the property iterator selects on the kept style
                // for any attribute whose qualified name matches attributeName. hasAttribute stops
                // the outer two loops as soon as one match is seen.
                bool hasAttribute = false;
                int styleIndex = -1;
                while ((hasAttribute == false)) {
                    styleIndex = (styleIndex + 1);
                    if ((styleIndex >= styles.Count)) {
                        break;
                    }
                    System.Xml.XPath.XPathNavigator style = styles[styleIndex];
                    propertyIterator.Create(style, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
                    while ((hasAttribute == false) && propertyIterator.MoveNext()) {
                        attributeIterator.Create(propertyIterator.Current);
                        while (attributeIterator.MoveNext()) {
                            System.Xml.Xsl.Runtime.XsltLibrary functions = runtime.XsltFunctions;
                            double equalsOperator = 0;
                            string prefix = attributeIterator.Current.Prefix;
                            string localName = attributeIterator.Current.LocalName;
                            // Rebuilds the attribute's qualified name as a string: prefix "a" with
                            // local name "b" gives "a:b", and an unprefixed attribute stays "b".
                            // The string is wrapped as an atomic item so the XSLT equality
                            // operator can compare it with attributeName. CreateOrReuse recycles
                            // the same sequence object on every pass.
                            attributeQName = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(attributeQName, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(((prefix.Length != 0) ? string.Concat(prefix, @":", localName) : localName), 1, runtime));
                            if (functions.EqualityOperator(equalsOperator, attributeQName, attributeName)) {
                                hasAttribute = true;
                                break;
                            }
                        }
                    }
                }
                // No matching attribute was found on the kept style. The code first checks whether
                // that style carries the attribute that parentNavigator moves to.
                if ((hasAttribute == false)) {
                    bool hasParent = false;
                    int parentIndex = -1;
                    while (true) {
                        parentIndex = (parentIndex + 1);
                        if ((parentIndex >= styles.Count)) {
                            break;
                        }
                        System.Xml.XPath.XPathNavigator parentStyle = styles[parentIndex];
                        // SyncToNavigator repositions the reused navigator on the style node
                        // before each attempt. A successful MoveToAttribute leaves the navigator
                        // sitting on the attribute rather than on the element.
                        parentNavigator = SyncToNavigator(parentNavigator, parentStyle);
                        if (parentNavigator.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8))) {
                            hasParent = true;
                            break;
                        }
                    }
                    if (hasParent) {
                        // differsFromName becomes true when that attribute's value differs from at
                        // least one entry of styleNames. For styleNames ["Body"], a value "Body"
                        // leaves it false and the method writes nothing, while a value "Base" sets
                        // it and allows recursion. With several names, a mismatch against any
                        // single one is enough.
                        bool differsFromName = false;
                        int otherParentIndex = -1;
                        while ((differsFromName == false)) {
                            otherParentIndex = (otherParentIndex + 1);
                            if ((otherParentIndex >= styles.Count)) {
                                break;
                            }
                            System.Xml.XPath.XPathNavigator otherParentStyle = styles[otherParentIndex];
                            otherParentNavigator = SyncToNavigator(otherParentNavigator, otherParentStyle);
                            if ((otherParentNavigator.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8)) == false)) {
                                continue;
                            }
                            int compareIndex = -1;
                            while (true) {
                                compareIndex = (compareIndex + 1);
                                if ((compareIndex >= styleNames.Count)) {
                                    break;
                                }
                                System.Xml.XPath.XPathNavigator compareName = styleNames[compareIndex];
                                // This is an ordinal, case-sensitive string comparison between the
                                // attribute value and each given name's value.
                                if ((string.Equals(otherParentNavigator.Value, compareName.Value) == false)) {
                                    differsFromName = true;
                                    break;
                                }
                            }
                        }
                        if (differsFromName) {
                            System.Xml.Xsl.Runtime.XmlQueryRuntime recursionRuntime = runtime;
                            // parentNames gathers the attribute nodes themselves, not the style
                            // elements. The recursive call then reads their values as style names,
                            // exactly as this call read styleNames.
                            parentNames = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(parentNames);
                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence parentSequence = parentNames;
                            int copyIndex = -1;
                            while (true) {
                                copyIndex = (copyIndex + 1);
                                if ((copyIndex >= styles.Count)) {
                                    break;
                                }
                                System.Xml.XPath.XPathNavigator copyStyle = styles[copyIndex];
                                parentCopyNavigator = SyncToNavigator(parentCopyNavigator, copyStyle);
                                if ((parentCopyNavigator.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8)) == false)) {
                                    continue;
                                }
                                parentSequence.AddClone(parentCopyNavigator);
                                parentSequence = parentNames;
                            }
                            // The recursive call writes to the same output and keeps the same
                            // context, so the parent is searched in the same data source first. If
                            // it is not found there, the recursive call's own retry moves to
                            // "styles.xml". Returning straight afterwards keeps this call from
                            // writing anything more.
                            WriteParagraphStyleProperty(recursionRuntime, parentNames, attributeName, context);
                            return;
                        }
                    }
                }
                else {
                    // By this point EndRtfConstruction has restored output, so valueOutput writes
                    // to the real output. The scan below repeats the attribute search, this time
                    // to read the value of the first matching attribute in document order.
                    System.Xml.Xsl.Runtime.XmlQueryOutput valueOutput = output;
                    string attributeValue = @"";
                    bool foundValue = false;
                    int valueStyleIndex = -1;
                    while ((foundValue == false)) {
                        valueStyleIndex = (valueStyleIndex + 1);
                        if ((valueStyleIndex >= styles.Count)) {
                            break;
                        }
                        System.Xml.XPath.XPathNavigator valueStyle = styles[valueStyleIndex];
                        valuePropertyIterator.Create(valueStyle, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
                        while ((foundValue == false) && valuePropertyIterator.MoveNext()) {
                            valueAttributeIterator.Create(valuePropertyIterator.Current);
                            while (valueAttributeIterator.MoveNext()) {
                                System.Xml.Xsl.Runtime.XsltLibrary valueFunctions = runtime.XsltFunctions;
                                double valueEqualsOperator = 0;
                                string valuePrefix = valueAttributeIterator.Current.Prefix;
                                string valueLocalName = valueAttributeIterator.Current.LocalName;
                                valueAttributeQName = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(valueAttributeQName, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue(((valuePrefix.Length != 0) ? string.Concat(valuePrefix, @":", valueLocalName) : valueLocalName), 1, runtime));
                                if (valueFunctions.EqualityOperator(valueEqualsOperator, valueAttributeQName, attributeName)) {
                                    attributeValue = valueAttributeIterator.Current.Value;
                                    foundValue = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Uses the checked WriteString, so the value is written as ordinary text in
                    // whatever element or attribute the caller has open.
                    valueOutput.WriteString(attributeValue);
                }
            }
        }
        else if ((string.Equals(context, @"styles.xml") == false)) {
            WriteParagraphStyleProperty(runtime, styleNames, attributeName, "styles.xml");
            return;
        }
    }

    /// <summary>
    /// Writes the w:fonts root, then calls WriteFontFace once for each element found three child
    /// levels below the root of the "content.xml" data source. Each level is chosen by an
    /// iterator's atomized names. If "content.xml" cannot be loaded, an empty w:fonts element is
    /// written.
    /// </summary>
    private static void WriteFontTable(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator documentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator fontFaceDeclsIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator fontFaceIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "fonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        System.Xml.XPath.XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-fonts.xsl");
        if ((content != null)) {
            // Each inner iterator is recreated for the current element of the loop around it, so
            // every inner loop starts over on that element. Faces are therefore handled in
            // document order.
            documentIterator.Create(content, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
            while (true) {
                if ((documentIterator.MoveNext() == false)) {
                    break;
                }
                fontFaceDeclsIterator.Create(documentIterator.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                while (true) {
                    if ((fontFaceDeclsIterator.MoveNext() == false)) {
                        break;
                    }
                    fontFaceIterator.Create(fontFaceDeclsIterator.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(8));
                    while (true) {
                        if ((fontFaceIterator.MoveNext() == false)) {
                            break;
                        }
                        // Each font face is handed to WriteFontFace. The root element is always closed below,
                        // whether or not any faces were written.
                        WriteFontFace(runtime, fontFaceIterator.Current);
                    }
                }
            }
        }
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one w:font element for a font-face node, with its parts in a fixed order: w:name (and
    /// possibly w:altName), w:charset, an optional w:family and an optional w:pitch. Each test
    /// syncs its own navigator onto fontFace before calling MoveToAttribute, so moving one
    /// navigator onto an attribute never shifts another.
    /// </summary>
    private static void WriteFontTableEntry(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator fontFace) {
        System.Xml.XPath.XPathNavigator styleNameNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator emptyFamilyNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator symbolNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator familyNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator familyValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator familyTextNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator fallbackNameNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator charsetNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator genericNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator genericExistsNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator genericValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pitchNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator pitchValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        styleNameNavigator = SyncToNavigator(styleNameNavigator, fontFace);
        // The entry is skipped, with nothing written, only when the attributes read through
        // styleNameNavigator and emptyFamilyNavigator both exist and both are empty strings. If
        // either one is missing or non-empty, the element is written.
        if ((styleNameNavigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) && string.Equals(styleNameNavigator.Value, @""))) {
            emptyFamilyNavigator = SyncToNavigator(emptyFamilyNavigator, fontFace);
            if ((emptyFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127)) && string.Equals(emptyFamilyNavigator.Value, @""))) {
                return;
            }
        }
        // w:name must be the first thing written on w:font, because the w:altName child written
        // below would close the start tag to further attributes.
        output.WriteStartElement("w", "font", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        symbolNavigator = SyncToNavigator(symbolNavigator, fontFace);
        // Only the exact value "StarSymbol" maps to the name "Symbol". The comparison is ordinal
        // and case-sensitive, so "starsymbol" takes the normal path.
        if ((symbolNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127)) && string.Equals(symbolNavigator.Value, "StarSymbol"))) {
            output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(@"Symbol");
            output.WriteEndAttributeUnchecked();
        }
        else {
            bool hasFamily = false;
            familyNavigator = SyncToNavigator(familyNavigator, fontFace);
            if (familyNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127))) {
                familyValueNavigator = SyncToNavigator(familyValueNavigator, fontFace);
                // hasFamily is true only if the value is still non-empty after Translate removes
                // every apostrophe. A value of "''" therefore counts as unusable and falls through
                // to the fallback name.
                hasFamily = (System.Xml.Xsl.Runtime.XsltFunctions.Translate(((familyValueNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127)) == false) ? string.Empty : familyValueNavigator.Value), @"'", string.Empty).Length != 0);
            }
            if (hasFamily) {
                familyTextNavigator = SyncToNavigator(familyTextNavigator, fontFace);
                string familyName = System.Xml.Xsl.Runtime.XsltFunctions.Translate(((familyTextNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127)) == false) ? string.Empty : familyTextNavigator.Value), @"'", string.Empty);
                // The value is split at its first comma. "Alpha, Beta" becomes w:name "Alpha" plus
                // a w:altName child with " Beta", and the leading space and any later commas are
                // kept in the alternate name.
                if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(familyName, @",")) {
                    output.WriteStartAttribute("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(familyName, @","));
                    output.WriteEndAttribute();
                    output.WriteStartElement("w", "altName", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(familyName, @","));
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
                else {
                    output.WriteStartAttribute("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked(familyName);
                    output.WriteEndAttribute();
                }
            }
            else {
                // Without a usable value, the name falls back to the attribute read through
                // fallbackNameNavigator. If that attribute is missing too, an empty w:name is
                // written.
                output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                System.Xml.Xsl.Runtime.XmlQueryOutput nameOutput = output;
                fallbackNameNavigator = SyncToNavigator(fallbackNameNavigator, fontFace);
                nameOutput.WriteStringUnchecked(((fallbackNameNavigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)) == false)) ? string.Empty : fallbackNameNavigator.Value);
                output.WriteEndAttributeUnchecked();
            }
        }
        charsetNavigator = SyncToNavigator(charsetNavigator, fontFace);
        // w:charset is always written. It is "02" only for the exact value "x-symbol", and "00"
        // for any other value or when the attribute is missing.
        if ((charsetNavigator.MoveToAttribute(runtime.GetAtomizedName(260), runtime.GetAtomizedName(8)) && string.Equals(charsetNavigator.Value, @"x-symbol"))) {
            output.WriteStartElement("w", "charset", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(@"02");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            output.WriteStartElement("w", "charset", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(@"00");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        genericNavigator = SyncToNavigator(genericNavigator, fontFace);
        // The value "system" maps to w:family "auto". Any other value that is present is copied
        // unchanged, and when the attribute is missing no w:family element is written at all.
        if ((genericNavigator.MoveToAttribute(runtime.GetAtomizedName(261), runtime.GetAtomizedName(8)) && string.Equals(genericNavigator.Value, "system"))) {
            output.WriteStartElementUnchecked("w", "family", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("w", "family", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }
        else {
            genericExistsNavigator = SyncToNavigator(genericExistsNavigator, fontFace);
            if (genericExistsNavigator.MoveToAttribute(runtime.GetAtomizedName(261), runtime.GetAtomizedName(8))) {
                output.WriteStartElementUnchecked("w", "family", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                System.Xml.Xsl.Runtime.XmlQueryOutput familyOutput = output;
                genericValueNavigator = SyncToNavigator(genericValueNavigator, fontFace);
                familyOutput.WriteStringUnchecked(((genericValueNavigator.MoveToAttribute(runtime.GetAtomizedName(261), runtime.GetAtomizedName(8)) == false)) ? string.Empty : genericValueNavigator.Value);
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "family", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
        }
        pitchNavigator = SyncToNavigator(pitchNavigator, fontFace);
        // w:pitch copies the attribute value unchanged, and the element is left out when the
        // attribute is missing.
        if (pitchNavigator.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(8))) {
            output.WriteStartElementUnchecked("w", "pitch", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            System.Xml.Xsl.Runtime.XmlQueryOutput pitchOutput = output;
            pitchValueNavigator = SyncToNavigator(pitchValueNavigator, fontFace);
            pitchOutput.WriteStringUnchecked(((pitchValueNavigator.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(8)) == false)) ? string.Empty : pitchValueNavigator.Value);
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("w", "pitch", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }
        // Closes w:font, which was opened after the early-return check, so every path that gets
        // this far writes a complete element.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a single font name as text for the font-name nodes in fontName. A "StarSymbol" entry
    /// anywhere in the list wins and becomes "Symbol". Otherwise the name comes from the family
    /// attribute of the faces that LookupFontFace finds near contextNode, or from the given names
    /// themselves. Nothing else is written, so the caller must already have an element or attribute
    /// open.
    /// </summary>
    private static void WriteFontName(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> fontName) {
        System.Xml.Xsl.Runtime.DodSequenceMerge fontMerge = default(System.Xml.Xsl.Runtime.DodSequenceMerge);
        System.Xml.XPath.XPathNavigator familyNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> distinctNames = default(System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>);
        System.Xml.Xsl.Runtime.DodSequenceMerge familyMerge = default(System.Xml.Xsl.Runtime.DodSequenceMerge);
        System.Xml.XPath.XPathNavigator familyValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryOutput nameOutput = output;
        string resolvedName;
        bool isSymbol = false;
        int nameIndex = -1;
        while (true) {
            nameIndex = (nameIndex + 1);
            if ((nameIndex >= fontName.Count)) {
                break;
            }
            System.Xml.XPath.XPathNavigator name = fontName[nameIndex];
            // A single entry equal to "StarSymbol" is enough, and the scan stops at the first hit.
            // The comparison is ordinal, so case and spacing must match exactly.
            if (string.Equals(name.Value, "StarSymbol")) {
                isSymbol = true;
                break;
            }
        }
        if (isSymbol) {
            resolvedName = "Symbol";
        }
        else {
            // The LookupFontFace results for every name are merged into one document-ordered list.
            // The first face in it that carries the attribute read through familyNavigator decides
            // that the family path is taken.
            fontMerge.Create(runtime);
            int lookupIndex = -1;
            while (true) {
                lookupIndex = (lookupIndex + 1);
                if ((lookupIndex >= fontName.Count)) {
                    break;
                }
                System.Xml.XPath.XPathNavigator lookupName = fontName[lookupIndex];
                fontMerge.AddSequence(LookupFontFace(runtime, contextNode, lookupName.Value));
            }
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> fontFaces = fontMerge.MergeSequences();
            bool hasFamily = false;
            int faceIndex = -1;
            while (true) {
                faceIndex = (faceIndex + 1);
                if ((faceIndex >= fontFaces.Count)) {
                    break;
                }
                System.Xml.XPath.XPathNavigator face = fontFaces[faceIndex];
                familyNavigator = SyncToNavigator(familyNavigator, face);
                if (familyNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127))) {
                    hasFamily = true;
                    break;
                }
            }
            if (hasFamily) {
                // The same lookup runs again to read the value. The first face in merged order
                // that has the attribute supplies it, even if a later face holds a different
                // value.
                familyMerge.Create(runtime);
                int familyLookupIndex = -1;
                while (true) {
                    familyLookupIndex = (familyLookupIndex + 1);
                    if ((familyLookupIndex >= fontName.Count)) {
                        break;
                    }
                    System.Xml.XPath.XPathNavigator familyLookupName = fontName[familyLookupIndex];
                    familyMerge.AddSequence(LookupFontFace(runtime, contextNode, familyLookupName.Value));
                }
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> familyFaces = familyMerge.MergeSequences();
                string family = string.Empty;
                int familyIndex = -1;
                while (true) {
                    familyIndex = (familyIndex + 1);
                    if ((familyIndex >= familyFaces.Count)) {
                        break;
                    }
                    System.Xml.XPath.XPathNavigator familyFace = familyFaces[familyIndex];
                    familyValueNavigator = SyncToNavigator(familyValueNavigator, familyFace);
                    if (familyValueNavigator.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(127))) {
                        family = familyValueNavigator.Value;
                        break;
                    }
                }
                // Apostrophes are removed everywhere, then only the part before the first comma is
                // kept: "'Alpha Beta', serif" becomes "Alpha Beta, serif" and then "Alpha Beta". A
                // value without a comma is used whole, and an empty attribute gives an empty name.
                string unquotedFamily = System.Xml.Xsl.Runtime.XsltFunctions.Translate(family, @"'", string.Empty);
                resolvedName = ((System.Xml.Xsl.Runtime.XsltFunctions.Contains(unquotedFamily, @",") == false)) ? unquotedFamily : System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(unquotedFamily, @",");
            }
            else {
                // No face had the attribute, so one of the given nodes is used directly. With
                // several nodes, DocOrderDistinct puts them in document order and drops duplicates
                // before the first is taken. A single node is used as it is, and an empty list
                // produces an empty string.
                System.Xml.XPath.XPathNavigator firstName = null;
                bool hasSeveralNames = (fontName.Count > 1);
                if (hasSeveralNames) {
                    distinctNames = runtime.DocOrderDistinct(fontName);
                    if ((distinctNames.Count > 0)) {
                        firstName = distinctNames[0];
                    }
                }
                else if ((fontName.Count > 0)) {
                    firstName = fontName[0];
                }
                resolvedName = (firstName != null) ? firstName.Value : string.Empty;
            }
        }
        // The name is written with the checked WriteString, so it is handled as ordinary text by
        // whatever the caller has open.
        nameOutput.WriteString(resolvedName);
    }

    /// <summary>
    /// Writes the w:hdr root with the relationship, drawing and VML prefixes declared up front.
    /// This lets content written by ApplyDefaultTemplates use them without repeating declarations on nested elements.
    /// </summary>
    private static void WriteHeader(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator headerNode) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "hdr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        // The namespace declarations above must come before this call, because they can only be
        // added while the start tag is still open. The call must also come before WriteEndElement,
        // so that everything it produces nests inside w:hdr.
        ApplyDefaultTemplates(runtime, headerNode, 1);
        output.WriteEndElement();
    }

    /// <summary>
    /// Footer counterpart of the header writer. It uses the same namespace set and the same ApplyDefaultTemplates
    /// call, and differs only in the w:ftr root.
    /// </summary>
    private static void WriteFooter(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator footerNode) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "ftr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        // The same ordering rule applies here: declarations first, then content, then
        // WriteEndElement, so that all the footer content nests inside w:ftr.
        ApplyDefaultTemplates(runtime, footerNode, 1);
        output.WriteEndElement();
    }
}
