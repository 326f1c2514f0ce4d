public static partial class PresentationConverter2Oox {
    
    /// <summary>
    /// Writes the slide master's relationships part: nine slideLayout links with fixed Ids rId1 to
    /// rId9. rIdN points at layout StartLayoutNo + N - 1, so with StartLayoutNo 10 the targets run
    /// from slideLayout10.xml to slideLayout18.xml. ThemeId, slideNo, slideMasterName, pos and
    /// vmlPageNo are not used here; they are only passed on to WriteMasterLayoutThemeRelationships.
    /// </summary>
    private static void WriteSlideMasterRelationships(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, double StartLayoutNo, double ThemeId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideNo, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, string pos, double vmlPageNo) {
        // Every write below goes through this one output object, so the part is streamed. Elements
        // open and close in strict nesting order, and nothing can be revisited once it has been
        // written.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Root of the relationships part. Everything written until the WriteEndElement at the end
        // of the method becomes a child of this element, and that includes the helper's output.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        // These four prefixes are declared on the root, so they are in scope for every descendant,
        // including whatever the helper call writes. The Relationship elements written here use
        // only the default relationships namespace.
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // Ends the root's start tag. After this call no more attributes or namespace declarations
        // can be added to Relationships, so a new declaration has to go above this line.
        output.StartElementContentUnchecked();
        // Each Relationship block follows the same pattern: open the element, write Id, Type and
        // Target, then start content and end it at once. To add another layout link, copy one
        // block, give it an Id not used anywhere else in this part and raise the offset.
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // The target path is relative. Under the Open Packaging Conventions it is resolved against
        // the folder of the part that owns these relationships, so ../slideLayouts steps out of
        // that folder. XsltConvert.ToString formats the double the XPath way, so a whole number
        // prints without a decimal point: StartLayoutNo 10 gives slideLayout10.xml. A value such
        // as 10.5 gives slideLayout10.5.xml and NaN gives slideLayoutNaN.xml.
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString(StartLayoutNo), ".xml"));
        output.WriteEndAttributeUnchecked();
        // Content is started and ended with nothing written between, so every Relationship is an
        // empty element that carries only its three attributes.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // The offset rises by one per Id, and the addition is done in double arithmetic before
        // formatting. Here rId2 adds 1, so with StartLayoutNo 10 this target is slideLayout11.xml.
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 1d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId3");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 2d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId4");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 3d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId5");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 4d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId6");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 5d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId7");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 6d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId8");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 7d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId9");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideLayout");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // Last layout link: rId9 adds 8, so StartLayoutNo 10 ends at slideLayout18.xml. For all
        // nine links to resolve, the package needs a layout part for every number in this
        // consecutive range.
        output.WriteStringUnchecked(string.Concat("../slideLayouts/slideLayout", System.Xml.Xsl.Runtime.XsltConvert.ToString((StartLayoutNo + 8d)), ".xml"));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        // WriteMasterLayoutThemeRelationships runs while Relationships is still open, so whatever it writes lands inside this part
        // after rId9. Ids must be unique within a relationships part, so nothing added there may
        // reuse rId1 to rId9.
        WriteMasterLayoutThemeRelationships(runtime, vmlPageNo, pos, slideMasterName, slideNo, ThemeId, StartLayoutNo);
        // Closes the Relationships root opened at the top. It has to come after the helper call so
        // that the helper's elements stay inside the part.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes an optional baseline attribute onto the element the caller has open. The value comes
    /// from the attribute looked up by atomized name 147 on the context node's matching child
    /// elements. That value is read as space-separated tokens. A leading super or sub token, or a
    /// leading percentage, picks the branch, and a percentage is then multiplied by 1000, negated
    /// for sub or for a negative first token. If the attribute is absent or no branch matches,
    /// nothing is written. Because it writes an attribute, it must run before the caller starts
    /// that element's content.
    /// </summary>
    private static void WriteBaselineFromTextPosition(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
        // Each lookup below has its own iterator and navigator pair, declared up front with
        // default values. Each one rescans the context's matching children from the start and
        // stops at the first child that carries the attribute, so every lookup reads the same
        // string.
        System.Xml.Xsl.Runtime.ElementContentIterator existsIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator existsNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator superCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator superCheckNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator superValueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator superValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator subCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator subCheckNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator subValueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator subValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator percentCheckIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator percentCheckNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator percentIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator percentNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator raiseValueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator raiseValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator lowerValueIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator lowerValueNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        bool hasPosition = false;
        // Visits only element children of context that match atomized names 84 and 6. An attribute
        // on context itself is not seen, only one on such a child.
        existsIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (existsIterator.MoveNext()) {
            existsNavigator = SyncToNavigator(existsNavigator, existsIterator.Current);
            // MoveToAttribute moves onto the attribute only when it exists. One matching child
            // that has it is enough, and the break stops at the first such child.
            if (existsNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                hasPosition = true;
                break;
            }
        }
        // Early exit. When no matching child has the attribute, no baseline attribute is written
        // at all, neither an empty one nor a zero.
        if (!hasPosition) {
            return;
        }
        // Starts empty. The scan above proved a match exists, so this loop always fills it from
        // the first child that has the attribute.
        string value = "";
        superCheckIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (superCheckIterator.MoveNext()) {
            superCheckNavigator = SyncToNavigator(superCheckNavigator, superCheckIterator.Current);
            if (superCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                value = superCheckNavigator.Value;
                break;
            }
        }
        // substring-before returns an empty string when the value has no space. So a bare "super"
        // does not match here and falls through, and the later checks also write nothing for it.
        if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(value, " "), "super")) {
            // The attribute is written with a local name only, so it lands on the open output
            // element in no namespace.
            output.WriteStartAttributeLocalName("baseline");
            string value1 = "";
            superValueIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (superValueIterator.MoveNext()) {
                superValueNavigator = SyncToNavigator(superValueNavigator, superValueIterator.Current);
                if (superValueNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                    value1 = superValueNavigator.Value;
                    break;
                }
            }
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(value1, "super "), "%"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value) * 1000d)));
            output.WriteEndAttribute();
            return;
        }
        // Reached only when the first token is not "super". The same attribute value is read again
        // from the first child that has it.
        string value2 = "";
        subCheckIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (subCheckIterator.MoveNext()) {
            subCheckNavigator = SyncToNavigator(subCheckNavigator, subCheckIterator.Current);
            if (subCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                value2 = subCheckNavigator.Value;
                break;
            }
        }
        // Same first-token test as the super branch, this time for the word sub. A match ends the
        // method once the attribute has been written.
        if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(value2, " "), "sub")) {
            output.WriteStartAttributeLocalName("baseline");
            string value3 = "";
            subValueIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (subValueIterator.MoveNext()) {
                subValueNavigator = SyncToNavigator(subValueNavigator, subValueIterator.Current);
                if (subValueNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                    value3 = subValueNavigator.Value;
                    break;
                }
            }
            // Same parse as the super branch but scaled by -1000. "sub 33%" yields 33 and writes
            // "-33000", while "sub -33%" would write "33000".
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(value3, "sub "), "%"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value) * -1000d))));
            output.WriteEndAttribute();
            return;
        }
        // Fallback for when the first token is neither super nor sub. In that case the first token
        // may itself be a percentage.
        string value4 = "";
        percentCheckIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (percentCheckIterator.MoveNext()) {
            percentCheckNavigator = SyncToNavigator(percentCheckNavigator, percentCheckIterator.Current);
            if (percentCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                value4 = percentCheckNavigator.Value;
                break;
            }
        }
        // Only a percent sign inside the first token qualifies. "33% 58%" passes. A first token
        // without "%", or the empty token from a value with no space, fails, and the method
        // returns with nothing written.
        bool flag = System.Xml.Xsl.Runtime.XsltFunctions.Contains(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(value4, " "), "%");
        if (!flag) {
            return;
        }
        string value6 = "";
        percentIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (percentIterator.MoveNext()) {
            percentNavigator = SyncToNavigator(percentNavigator, percentIterator.Current);
            if (percentNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                value6 = percentNavigator.Value;
                break;
            }
        }
        // Holds only the number before "%" in the first token, so "-33% 58%" gives "-33". Its sign
        // alone chooses between the two branches below. The value that gets written comes from the
        // text after the first space.
        System.Xml.XPath.XPathNavigator percentValue = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(value6, " "), "%"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
        // Positive first token: the baseline is the number after the first space times 1000. So
        // "33% 58%" writes "58000", not 33000.
        if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(percentValue.Value) > 0)) {
            output.WriteStartAttributeLocalName("baseline");
            string value7 = "";
            raiseValueIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
            while (raiseValueIterator.MoveNext()) {
                raiseValueNavigator = SyncToNavigator(raiseValueNavigator, raiseValueIterator.Current);
                if (raiseValueNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                    value7 = raiseValueNavigator.Value;
                    break;
                }
            }
            // substring-after splits at the first space only, so "33% 58%" leaves "58%", and
            // substring-before "%" gives "58". A value with nothing after the space, such as "33%
            // ", gives an empty number text and the attribute "NaN".
            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(value7, " "), "%"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value) * 1000d)));
            output.WriteEndAttribute();
            return;
        }
        // A zero first token, as in "0% 100%", fails both comparisons and returns without writing.
        // So does one that does not parse, such as "abc% 58%", which gives NaN.
        if (!(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(percentValue.Value) < 0)) {
            return;
        }
        // Negative first token: the baseline again comes from the text after the first space, but
        // it is scaled by -1000.
        output.WriteStartAttributeLocalName("baseline");
        string value9 = "";
        lowerValueIterator.Create(context, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
        while (lowerValueIterator.MoveNext()) {
            lowerValueNavigator = SyncToNavigator(lowerValueNavigator, lowerValueIterator.Current);
            if (lowerValueNavigator.MoveToAttribute(runtime.GetAtomizedName(147), runtime.GetAtomizedName(6))) {
                value9 = lowerValueNavigator.Value;
                break;
            }
        }
        // For "-33% 58%" this writes 58 * -1000 = "-58000". The sign comes from the multiplier,
        // not from the second token.
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(value9, " "), "%"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value) * -1000d))));
        output.WriteEndAttribute();
    }
    
    /// <summary>
    /// Writes a fixed default theme named "Office Theme" with a colour scheme named "Office". It
    /// takes no input from the document, and apart from WriteThemeFontScheme it writes the same elements every time.
    /// </summary>
    private static void WriteThemePart(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        // The theme is streamed through the runtime's single output, so the call order here is
        // exactly the element order in the part.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Root of the theme part in the DrawingML main namespace. The final WriteEndElement closes
        // it, so themeElements, objectDefaults and extraClrSchemeLst are its children, in that
        // order.
        output.WriteStartElement("a", "theme", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Office Theme");
        output.WriteEndAttributeUnchecked();
        // Opened here and closed by a plain WriteEndElement after the font-scheme helper returns.
        // So it holds the colour scheme plus whatever that helper writes.
        output.WriteStartElement("a", "themeElements", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // DrawingML defines the colour scheme as a fixed sequence: dk1, lt1, dk2, lt2, accent1 to
        // accent6, hlink, folHlink. The twelve children below follow that order, and any edit must
        // keep it.
        output.WriteStartElementUnchecked("a", "clrScheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Office");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // The first two slots use system colours rather than fixed ones. lastClr records the
        // six-digit hex RGB that the system colour last resolved to: black here and white for
        // window.
        output.WriteStartElementUnchecked("a", "dk1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("windowText");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("lastClr");
        output.WriteStringUnchecked("000000");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "dk1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lt1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("window");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("lastClr");
        output.WriteStringUnchecked("FFFFFF");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "sysClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lt1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // From dk2 onward every slot is an srgbClr with a fixed six-digit RRGGBB value, so these
        // colours do not follow system settings.
        output.WriteStartElementUnchecked("a", "dk2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("1F497D");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "dk2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lt2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("EEECE1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "lt2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("4F81BD");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent1", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("C0504D");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent2", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent3", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("9BBB59");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent3", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent4", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("8064A2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent4", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent5", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("4BACC6");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent5", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "accent6", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("F79646");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "accent6", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // hlink and folHlink close the sequence. They are the colours for hyperlinks and for
        // followed hyperlinks.
        output.WriteStartElementUnchecked("a", "hlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("0000FF");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "hlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "folHlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("800080");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "folHlink", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The colour scheme is closed before the helper runs, so the helper's output becomes a
        // sibling of clrScheme, not a child of it.
        output.WriteEndElementUnchecked("a", "clrScheme", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // WriteThemeFontScheme runs inside themeElements right after clrScheme, so whatever it writes follows the
        // colour scheme within themeElements.
        WriteThemeFontScheme(runtime);
        // Closes themeElements. objectDefaults and extraClrSchemeLst below then become direct
        // children of the theme root.
        output.WriteEndElement();
        // objectDefaults and the next element, extraClrSchemeLst, are written empty, each with
        // content started and ended at once. Their position after themeElements matches the order
        // the theme schema gives them.
        output.WriteStartElementUnchecked("a", "objectDefaults", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "objectDefaults", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "extraClrSchemeLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "extraClrSchemeLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes the a:theme root opened at the start. Nothing may be written after it for this
        // part.
        output.WriteEndElement();
    }
}
