public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// Writes three sibling style elements for the shape at context, in order: one
    /// graphic-properties element, one paragraph-properties element, then one text-properties
    /// element per matching descendant. The order matters, since each property element must be
    /// closed before the next starts. Empty string arguments are passed to every helper it calls,
    /// and the last helper also gets "minor".
    /// </summary>
    private static void WriteShapeStyleProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
        // The iterators are value types left at their defaults here; each is set up by Create
        // right before use, and Create runs again on every pass of an enclosing loop.
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.DescendantIterator descendantIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator verticalChildIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator bodyPropertiesIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator bodyPropertiesNavigator = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.ElementContentIterator textChildIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.DescendantIterator textDescendantIterator = default(System.Xml.Xsl.Runtime.DescendantIterator);
        // All writes below go through this single output, so the start and end calls must pair up
        // exactly for the elements to nest correctly.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // The same full prefix set, ending with the PresentationML "p" URI, is declared here, on
        // paragraph-properties and on each text-properties element, so every element is written
        // with identical namespace declarations.
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclaration("ooo", "http://openoffice.org/2004/office");
        output.WriteNamespaceDeclaration("ooow", "http://openoffice.org/2004/writer");
        output.WriteNamespaceDeclaration("oooc", "http://openoffice.org/2004/calc");
        output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The whole content of graphic-properties comes from this helper, working on the shape
        // node itself.
        PresentationConverter2Odf.WriteShapeGraphicProperties(runtime, context, "");
        // Closes graphic-properties before paragraph-properties opens, so the two stay siblings
        // and are not nested.
        output.WriteEndElement();
        output.WriteStartElement("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclaration("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclaration("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclaration("ooo", "http://openoffice.org/2004/office");
        output.WriteNamespaceDeclaration("ooow", "http://openoffice.org/2004/writer");
        output.WriteNamespaceDeclaration("oooc", "http://openoffice.org/2004/calc");
        output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // First of three scans over the same child-element filter (atomized names 10 and 1). This
        // one gathers paragraph attributes, the second looks for vertical text and the third emits
        // text properties.
        childIterator.Create(context, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
        while (childIterator.MoveNext()) {
            // The false argument leaves the child itself out, so only its descendants that pass
            // name filter 4 are visited.
            descendantIterator.Create(childIterator.Current, runtime.GetNameFilter(4), false);
            while (descendantIterator.MoveNext()) {
                // Every match writes into the one paragraph-properties element still open. With
                // several matches, all their output lands on that single element, and with none
                // the element is written empty.
                PresentationConverter2Odf.WriteParagraphPropertyAttributes(runtime, descendantIterator.Current, "");
            }
        }
        // Vertical text is detected in a separate pass, so writing-mode is written only after
        // every paragraph attribute above.
        bool isVertical = false;
        verticalChildIterator.Create(context, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
        // The !isVertical test stops the outer scan once a match is found; the inner break alone
        // would only end the current child's loop.
        while (!isVertical && verticalChildIterator.MoveNext()) {
            // Looks at the direct element children (atomized names 20 and 12) of each child, not
            // at deeper descendants.
            bodyPropertiesIterator.Create(verticalChildIterator.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(12));
            while (bodyPropertiesIterator.MoveNext()) {
                // Reloads the reusable navigator from the iterator's current node on each pass.
                // MoveToAttribute on the next line moves it onto an attribute when it succeeds, so
                // it cannot be carried over to the next node.
                bodyPropertiesNavigator = SyncToNavigator(bodyPropertiesNavigator, bodyPropertiesIterator.Current);
                // An ordinal comparison with the exact text "vert". For example, a value of
                // "vert270" or "Vert" leaves isVertical false, and so does a missing attribute,
                // because MoveToAttribute then returns false.
                if (bodyPropertiesNavigator.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(9)) && string.Equals(bodyPropertiesNavigator.Value, "vert")) {
                    isVertical = true;
                    break;
                }
            }
        }
        // A single writing-mode attribute is written however many matches exist, because the scan
        // stops at the first one.
        if (isVertical) {
            output.WriteStartAttribute("style", "writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // Written unchecked, so the constant goes out without character escaping; that is
            // enough for this literal.
            output.WriteStringUnchecked("tb-rl");
            output.WriteEndAttribute();
        }
        // Ends paragraph-properties, including any writing-mode attribute, before any
        // text-properties element starts.
        output.WriteEndElement();
        // Same child filter and descendant filter as the first scan. Here, though, each match gets
        // its own element instead of sharing one.
        textChildIterator.Create(context, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
        while (textChildIterator.MoveNext()) {
            // As in the first scan, the child itself is excluded and only descendants passing name
            // filter 4 count.
            textDescendantIterator.Create(textChildIterator.Current, runtime.GetNameFilter(4), false);
            while (textDescendantIterator.MoveNext()) {
                // Opened inside the inner loop, so N matching descendants give N sibling
                // text-properties elements, and zero matches give none.
                output.WriteStartElement("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
                output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output.WriteNamespaceDeclaration("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
                output.WriteNamespaceDeclaration("math", "http://www.w3.org/1998/Math/MathML");
                output.WriteNamespaceDeclaration("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
                output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                output.WriteNamespaceDeclaration("ooo", "http://openoffice.org/2004/office");
                output.WriteNamespaceDeclaration("ooow", "http://openoffice.org/2004/writer");
                output.WriteNamespaceDeclaration("oooc", "http://openoffice.org/2004/calc");
                output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
                output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                // Works on the matching descendant, not on the shape. The four empty strings and
                // "minor" are passed the same way on every call.
                PresentationConverter2Odf.WriteTextPropertyAttributes(runtime, textDescendantIterator.Current, "", "", "", "", "minor");
                // Closes each text-properties element before the next match opens one, so they
                // never nest.
                output.WriteEndElement();
            }
        }
    }
}
