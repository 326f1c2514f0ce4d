public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Sends a notice through the runtime's message channel and produces no output nodes. The
    /// notice text is turned into a text tree and serialized with OuterXml before being handed to
    /// SendMessage.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ReportInternetProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence seqTmp0 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // CreateOrReuse on a default value yields a fresh, empty sequence, and nothing is added to
        // it, so callers always receive an empty list.
        seqTmp0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(seqTmp0);
        runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.internetProperties", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl")));
        // The return value carries no content; the only effect of the call is the message sent
        // above.
        return seqTmp0;
    }
    
    /// <summary>
    /// Writes one custom-property element for the input node, but only if the input is the first
    /// node carrying its name attribute; every later duplicate returns without output. The element
    /// gets a pid of position + 1 and a typed child chosen from the input's type attribute: bool,
    /// filetime, r8, or lpwstr as the fallback. The child's text is the first text child of the
    /// input, or empty when there is none.
    /// </summary>
    private static void WriteCustomProperty(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input, double position) {
        System.Xml.Xsl.Runtime.ElementContentIterator rootChildIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator rootNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator groupIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator propertyIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator propertyName = null;
        System.Xml.XPath.XPathNavigator inputName = null;
        System.Xml.XPath.XPathNavigator nameAttribute = null;
        System.Xml.XPath.XPathNavigator booleanType = null;
        System.Xml.XPath.XPathNavigator dateType = null;
        System.Xml.XPath.XPathNavigator floatType = null;
        System.Xml.Xsl.Runtime.NodeKindContentIterator yearText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator firstDashText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator monthText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator secondDashText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator dayText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator timeSeparatorText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator hourText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator firstColonText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator minuteText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator secondColonText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator secondText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator fileTimeText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator stringText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator floatText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        System.Xml.Xsl.Runtime.NodeKindContentIterator booleanText = default(System.Xml.Xsl.Runtime.NodeKindContentIterator);
        // The output is captured once here; every write below goes to the caller's current output.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        int firstMatches = 0;
        bool isFirst = false;
        bool done = false;
        // The duplicate search starts at the document root, not at the input. So the answer
        // depends only on where the input sits among all same-named candidates in the whole
        // document.
        rootNavigator = SyncToNavigator(rootNavigator, input);
        rootNavigator.MoveToRoot();
        // Three nested iterators walk root children, then their children, then the candidate
        // property elements. Each level is filtered by its own pair of atomized names.
        rootChildIterator.Create(rootNavigator, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        // The done flag stops the outer loops as soon as the first-occurrence question is settled
        // either way.
        while (!done && rootChildIterator.MoveNext()) {
            groupIterator.Create(rootChildIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
            while (!done && groupIterator.MoveNext()) {
                // The counter is reset for each group, so only the first same-named candidate in a
                // group is considered.
                int matchesInGroup = 0;
                propertyIterator.Create(groupIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
                while (propertyIterator.MoveNext()) {
                    // Re-syncing before MoveToAttribute matters: moving onto the attribute changes
                    // this navigator, and the iterator's own Current must stay on the element.
                    propertyName = SyncToNavigator(propertyName, propertyIterator.Current);
                    if (propertyName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4))) {
                        // The input's name is re-read for every candidate. A candidate lacking the
                        // attribute, or an input lacking it, never counts as a match.
                        inputName = SyncToNavigator(inputName, input);
                        if (inputName.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4))) {
                            if (string.Equals(propertyName.Value, inputName.Value)) {
                                matchesInGroup = (matchesInGroup + 1);
                                // A second match in the same group ends that group's scan; later
                                // same-named entries in a group can never be the first.
                                if ((matchesInGroup > 1)) {
                                    break;
                                }
                                // The first match in a group counts toward firstMatches. That
                                // counter records how many groups contained the name before the
                                // decision was made.
                                if ((matchesInGroup == 1)) {
                                    firstMatches = (firstMatches + 1);
                                    // A first match in a second group means the earlier group held
                                    // the name but not the input, so the input is a duplicate.
                                    // Example: groups A and B both hold "Author", the input is B's
                                    // entry, and A's match leaves firstMatches at 1 without a
                                    // position match. B's match then raises firstMatches to 2 and
                                    // sets done.
                                    if ((firstMatches > 1)) {
                                        done = true;
                                        break;
                                    }
                                    // Position identity, not equal values, decides first-ness. Two
                                    // distinct nodes with the same name and text are still told
                                    // apart here.
                                    if (((firstMatches == 1) 
                                                && input.IsSamePosition(propertyIterator.Current))) {
                                        isFirst = true;
                                        done = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Inputs that are not the first occurrence write nothing, which keeps names unique among
        // the emitted properties.
        if (!isFirst) {
            return;
        }
        // Opens the property element and declares the vt prefix. The typed child elements below
        // are written with that prefix.
        output.WriteStartElement("", "property", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");
        output.WriteNamespaceDeclarationUnchecked("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        output.WriteStartAttributeUnchecked("fmtid");
        // The format identifier is a fixed string written unchanged on every property.
        output.WriteStringUnchecked("{D5CDD505-2E9C-101B-9397-08002B2CF9AE}");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pid");
        // The pid is position + 1 turned into a string. For example, position 1.0 becomes "2",
        // since XSLT number-to-string drops the ".0".
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((position + 1)));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        nameAttribute = SyncToNavigator(nameAttribute, input);
        // Falls back to an empty name attribute if the input has no such attribute. The
        // first-occurrence search already required the attribute, so that case only arises if the
        // two differ.
        output.WriteStringUnchecked((nameAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4)) ? nameAttribute.Value : ""));
        output.WriteEndAttributeUnchecked();
        booleanType = SyncToNavigator(booleanType, input);
        // The type attribute is compared by exact, case-sensitive string equality. "Boolean" with
        // a capital letter does not match and goes to the later branches.
        if ((booleanType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(4)) 
                    && string.Equals(booleanType.Value, "boolean"))) {
            // Ending the attribute section of the property element is needed before any child
            // element can be written.
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("vt", "bool", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
            output.StartElementContentUnchecked();
            // Only the first text child is copied, so text split across several text nodes is cut
            // to its first piece.
            booleanText.Create(input, System.Xml.XPath.XPathNodeType.Text);
            output.WriteStringUnchecked((booleanText.MoveNext() ? booleanText.Current.Value : ""));
            output.WriteEndElementUnchecked("vt", "bool", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        }
        else {
            // Tracks whether the date branch produced output. A date whose text fails the layout
            // checks falls through to the float and string branches.
            bool written = false;
            dateType = SyncToNavigator(dateType, input);
            // The checks below inspect fixed 1-based character positions of the first text child.
            // In "2008-05-01T10:20:30", year is 1–4, "-" at 5, month 6–7, "-" at 8, day 9–10, "T"
            // at 11, hour 12–13, ":" at 14, minute 15–16, ":" at 17, and seconds from 18.
            if ((dateType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(4)) 
                        && string.Equals(dateType.Value, "date"))) {
                // Each check makes its own text iterator from the input, because a single iterator
                // can be consumed only once.
                yearText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((yearText.MoveNext() ? yearText.Current.Value : ""), 1, 4)) != double.NaN)) {
                    firstDashText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                    // The separator tests use exact string equality on one-character substrings. A
                    // date-only value such as "2008-05-01" fails at position 11, since that
                    // substring is empty rather than "T".
                    if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring((firstDashText.MoveNext() ? firstDashText.Current.Value : ""), 5, 1), "-")) {
                        monthText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((monthText.MoveNext() ? monthText.Current.Value : ""), 6, 2)) != double.NaN)) {
                            secondDashText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                            if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring((secondDashText.MoveNext() ? secondDashText.Current.Value : ""), 8, 1), "-")) {
                                dayText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((dayText.MoveNext() ? dayText.Current.Value : ""), 9, 2)) != double.NaN)) {
                                    timeSeparatorText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                    if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring((timeSeparatorText.MoveNext() ? timeSeparatorText.Current.Value : ""), 11, 1), "T")) {
                                        hourText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((hourText.MoveNext() ? hourText.Current.Value : ""), 12, 2)) != double.NaN)) {
                                            firstColonText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                            if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring((firstColonText.MoveNext() ? firstColonText.Current.Value : ""), 14, 1), ":")) {
                                                minuteText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((minuteText.MoveNext() ? minuteText.Current.Value : ""), 15, 2)) != double.NaN)) {
                                                    secondColonText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                                    if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring((secondColonText.MoveNext() ? secondColonText.Current.Value : ""), 17, 1), ":")) {
                                                        secondText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                                        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.Substring((secondText.MoveNext() ? secondText.Current.Value : ""), 18, 2)) != double.NaN)) {
                                                            // The full text is copied unchanged, with nothing
                                                            // trimmed or reformatted.
                                                            output.StartElementContentUnchecked();
                                                            output.WriteStartElementUnchecked("vt", "filetime", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                                                            output.StartElementContentUnchecked();
                                                            fileTimeText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                                                            output.WriteStringUnchecked((fileTimeText.MoveNext() ? fileTimeText.Current.Value : ""));
                                                            output.WriteEndElementUnchecked("vt", "filetime", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                                                            // Marks success so the float and string branches
                                                            // below are skipped.
                                                            written = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached both for non-date types and for "date" values whose text failed a layout
            // check. Such a date ends up as lpwstr, because its type is not "float".
            if (!written) {
                floatType = SyncToNavigator(floatType, input);
                // The float branch copies the text as-is into vt:r8. Nothing here checks that the
                // text is numeric.
                if ((floatType.MoveToAttribute(runtime.GetAtomizedName(124), runtime.GetAtomizedName(4)) 
                            && string.Equals(floatType.Value, "float"))) {
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("vt", "r8", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                    output.StartElementContentUnchecked();
                    floatText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                    output.WriteStringUnchecked((floatText.MoveNext() ? floatText.Current.Value : ""));
                    output.WriteEndElementUnchecked("vt", "r8", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                }
                else {
                    // Any other or missing type attribute becomes a string property.
                    output.StartElementContentUnchecked();
                    output.WriteStartElementUnchecked("vt", "lpwstr", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                    output.StartElementContentUnchecked();
                    stringText.Create(input, System.Xml.XPath.XPathNodeType.Text);
                    output.WriteStringUnchecked((stringText.MoveNext() ? stringText.Current.Value : ""));
                    output.WriteEndElementUnchecked("vt", "lpwstr", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
                }
            }
        }
        // Closes the property element opened before the type branches; every path that passed the
        // first-occurrence test reaches it.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes the Pages element of the extended-properties namespace with the input's full string
    /// value. The same pattern is used for Words, Paragraphs, Characters and CharactersWithSpaces.
    /// </summary>
    private static void WritePages(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Pages", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(input.Value);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Copies the input's string value into Words without any numeric check.
    /// </summary>
    private static void WriteWords(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Words", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(input.Value);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes the Application element from a sequence argument rather than a single node.
    /// </summary>
    private static void WriteApplication(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> generator) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Application", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        // The sequence is turned into text by XSLT string conversion rules, so it may be given any
        // item list.
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(generator));
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes DocSecurity with a fixed value regardless of the input document.
    /// </summary>
    private static void WriteDocSecurity(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "DocSecurity", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        // The constant "0" is written on every call; there is no input to vary it.
        output.WriteStringUnchecked("0");
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Paragraphs copies the input's string value directly.
    /// </summary>
    private static void WriteParagraphs(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Paragraphs", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(input.Value);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Turns a duration string such as "PT1H25M40S" into whole minutes for TotalTime. Seconds above
    /// 30 round the total up by one minute.
    /// </summary>
    private static void WriteTotalTime(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Hours are the text between "T" and "H" when an "H" is present, otherwise "0". For
        // "PT1H25M40S" this gives "1".
        System.Xml.XPath.XPathNavigator hours = runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(input.Value, "H") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(input.Value, "T"), "H") : "0"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        // Minutes are taken after "H" when hours exist, otherwise after "T", up to "M"; with no
        // "M" the value is "0". For "PT1H25M40S" this gives "25", and for "PT5M" it gives "5".
        System.Xml.XPath.XPathNavigator minutes = runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(input.Value, "H") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(input.Value, "H"), "M") : (System.Xml.Xsl.Runtime.XsltFunctions.Contains(input.Value, "M") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(input.Value, "T"), "M") : "0")), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        output.WriteStartElement("", "TotalTime", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        // Seconds are read between "M" and "S", or between "T" and "S" when there are no minutes,
        // defaulting to "0". Example: 40 > 30, so 1*60 + 25 + 1 = 86; with "PT1H25M20S" the result
        // is 85.
        output.WriteStringUnchecked((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(input.Value, "M") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(input.Value, "M"), "S") : (System.Xml.Xsl.Runtime.XsltFunctions.Contains(input.Value, "S") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(input.Value, "T"), "S") : "0")), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl").Value) > 30 ? System.Xml.Xsl.Runtime.XsltConvert.ToString(((((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(hours.Value) * 60) 
                            + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minutes.Value)) + 1))) : System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(hours.Value) * 60) 
                            + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minutes.Value)))));
        output.WriteEndElement();
    }
    
    /// <summary>
    /// CharactersWithSpaces copies the input's string value unchanged.
    /// </summary>
    private static void WriteCharactersWithSpaces(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "CharactersWithSpaces", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(input.Value);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Characters copies the input's string value unchanged.
    /// </summary>
    private static void WriteCharacters(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator input) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Characters", "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(input.Value);
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Splits an ISO-style date-time into parts, checks each part's length and range, and writes
    /// either the value or the literal "false". A value with a time but no "Z" or "+" gets a "Z"
    /// appended.
    /// </summary>
    private static void WriteDateTime(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator date) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Keeps the caller's output, because the StartRtfConstruction calls below rebind output to
        // temporary trees; the final result must go to the original writer.
        System.Xml.Xsl.Runtime.XmlQueryOutput resultOutput = output;
        // Year is the text before the first "-", or the whole value when there is none. So "2008"
        // alone gives year "2008" and empty month and day.
        System.Xml.XPath.XPathNavigator year = runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "-") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(date.Value, "-") : date.Value), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        // Removing the year and its dash leaves the rest of the value. For "2008-05-01T10:20:30"
        // this is "05-01T10:20:30", which makes month "05".
        string afterYear = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, string.Concat(year.Value, "-"));
        System.Xml.XPath.XPathNavigator month = runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterYear, "-") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterYear, "-") : afterYear), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        // Stripping "year-month-" leaves "01T10:20:30", and the day is the part before "T", here
        // "01". Without a "T" the whole remainder is used as the day.
        string afterMonth = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, string.Concat(year.Value, "-", month.Value, "-"));
        System.Xml.XPath.XPathNavigator day = runtime.TextRtfConstruction((System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterMonth, "T") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterMonth, "T") : afterMonth), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        // Each time part is built in its own temporary text tree. When the value has no "T", the
        // tree stays empty, so hour, minute and second read as "".
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl", out output);
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "T")) {
            // Hour is the text between "T" and the first ":", "10" in the running example.
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, "T"), ":"));
        }
        // EndRtfConstruction returns the built tree and gives output back. The next Start call
        // then rebinds it again.
        System.Xml.XPath.XPathNavigator hour = runtime.EndRtfConstruction(out output);
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl", out output);
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "T")) {
            // After the hour and its colon, "20:30" remains. The minute is the part before the
            // next ":", or all of it if there is no second colon.
            string afterHour = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, "T"), ":");
            output.WriteStringUnchecked((System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterHour, ":") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterHour, ":") : afterHour));
        }
        System.Xml.XPath.XPathNavigator minute = runtime.EndRtfConstruction(out output);
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl", out output);
        if (System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "T")) {
            // Seconds follow "hour:minute:", which leaves "30" here. A value without seconds
            // leaves this empty, because the search string is not found.
            string afterMinute = System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, "T"), string.Concat(hour.Value, ":", minute.Value, ":"));
            // Any time-zone suffix is cut at the first "Z", then "+", then "-". So "30Z" and
            // "30+02:00" both give "30", and fractions such as "30.5" are kept.
            output.WriteStringUnchecked((System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterMinute, "Z") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterMinute, "Z") : (System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterMinute, "+") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterMinute, "+") : (System.Xml.Xsl.Runtime.XsltFunctions.Contains(afterMinute, "-") ? System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(afterMinute, "-") : afterMinute))));
        }
        System.Xml.XPath.XPathNavigator second = runtime.EndRtfConstruction(out output);
        // Empty parts pass their checks, so "2008", "2008-05" and "2008-05-01" can all be valid.
        // Year must be exactly four characters, and seconds at most four, so "30.5" passes but
        // "30.25" fails. Any text after "Z" makes the value invalid.
        bool isValid = year.Value.Length == 4
            && (string.Equals(month.Value, "") || month.Value.Length == 2)
            && (string.Equals(day.Value, "") || day.Value.Length == 2)
            && (string.Equals(hour.Value, "") || hour.Value.Length == 2)
            && (string.Equals(minute.Value, "") || minute.Value.Length == 2)
            && (string.Equals(second.Value, "") || second.Value.Length <= 4)
            && System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(date.Value, "Z").Length <= 0
            && (string.Equals(month.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(month.Value) > 12))
            && (string.Equals(month.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(month.Value) < 1))
            && (string.Equals(day.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(day.Value) > 31))
            && (string.Equals(day.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(day.Value) < 1))
            && (string.Equals(hour.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(hour.Value) > 24))
            && (string.Equals(hour.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(hour.Value) < 0))
            && (string.Equals(minute.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minute.Value) > 60))
            && (string.Equals(minute.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minute.Value) < 0))
            && (string.Equals(second.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(second.Value) > 60))
            && (string.Equals(second.Value, "") || !(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(second.Value) < 0));
        // A valid "2008-05-01T10:20:30" is written as "2008-05-01T10:20:30Z". A valid
        // "2008-05-01T10:20:30+02:00" or a date-only value is written unchanged. Any failed check
        // writes the literal "false", so callers receive a string either way.
        resultOutput.WriteStringUnchecked((isValid ? ((System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "T") && !System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "Z") && !System.Xml.Xsl.Runtime.XsltFunctions.Contains(date.Value, "+")) ? string.Concat(date.Value, "Z") : date.Value) : "false"));
    }
    
    /// <summary>
    /// Writes the package root relationships: workbook, core properties and app properties always,
    /// plus custom properties only when some exist. The Ids rId1 to rId4 are fixed strings, so rId4
    /// is the only optional one.
    /// </summary>
    private static void WriteRootRelationships(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.StartElementContentUnchecked();
        // Each Relationship is opened, given Id, Type and Target attributes, and closed with no
        // content.
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked("xl/workbook.xml");
        output.WriteEndAttributeUnchecked();
        // Closing the attribute section before the end tag is what lets the element be written as
        // empty.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked("docProps/core.xml");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId3");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked("docProps/app.xml");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        // The count value goes through XSLT number conversion. Zero, or a value that does not
        // convert to a number, fails the greater-than-zero test and omits the custom-properties
        // relationship.
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(CustomPropertyCount(runtime).Value) > 0)) {
            output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked("rId4");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/custom-properties");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked("docProps/custom.xml");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        }
        // Closes the Relationships root; every relationship written above is a child of it.
        output.WriteEndElement();
    }
}
