#pragma warning disable 1591

using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;


public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// Emits ten elements in this order: date styles D8, D6, D5, D3T2 and D3T5, time styles T2, T3,
    /// T5 and T6, then date style D3. Its only parameter is the runtime, so every call produces
    /// identical output. Two calls would write two elements with each style:name, and ODF consumers
    /// look data styles up by that name. On return the writer is back at the nesting depth it had
    /// on entry.
    /// </summary>
    private static void WriteDateTimeDataStyles(XmlQueryRuntime runtime) {
        // Every write below goes through this one XmlQueryOutput, which tracks open elements and
        // whether the current element is still taking attributes. The unchecked calls skip that
        // bookkeeping, so they depend on the exact call order kept here: namespaces, then
        // attributes, then StartElementContentUnchecked, then children, then a matching end.
        XmlQueryOutput output = runtime.Output;
        // The outer element goes through the checked WriteStartElement, which lets the writer
        // validate its current state and bind the number prefix from the namespace URI passed in.
        // That is why number never appears among the namespace declarations that follow.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // This block of sixteen prefix declarations, fo through anim, is repeated on every style
        // element, so each element carries every binding itself wherever the caller places it.
        // Declarations are only accepted before StartElementContentUnchecked. Moving one after the
        // attribute phase ends would break the element's well-formedness, because the unchecked
        // call does not check for that.
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        // style:name is the key by which other ODF content refers to a data style, so the literal
        // D8 has to match any reference exactly. An unchecked attribute takes three calls (start
        // with prefix, local name and URI, then value, then end), and no other write may come
        // between them.
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("D8");
        output.WriteEndAttributeUnchecked();
        // Ends the attribute phase of the D8 element. After this call no attribute or namespace
        // declaration can be added to it, and only child elements or text may follow until its
        // WriteEndElement.
        output.StartElementContentUnchecked();
        // D8 pieces in order: long weekday, comma, short day, period, long textual month, empty
        // text, long year. In ODF, number:style long on day-of-week selects the full weekday name
        // rather than its abbreviation.
        output.WriteStartElementUnchecked("number", "day-of-week", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        // Even a child with no content goes through start, StartElementContentUnchecked and end.
        // This keeps the three-step sequence that the unchecked writer expects for every element,
        // whether or not it has content.
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day-of-week", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:text holds literal characters that are copied into the formatted value. Here the
        // comma is the only character written, so no space is put between it and the weekday name.
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(",");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:day has no style attribute here, so the ODF default short form applies and day 7
        // renders as 7. The long form in D3, D3T2 and D3T5 would give 07.
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        // The period after the day is written as a literal in its own number:text element. A
        // separator has to be its own element, because field elements such as day and month carry
        // no text.
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:textual true makes the month render as a name, and number:style long asks for the
        // full name rather than an abbreviation. Without textual, the same element gives a month
        // number instead.
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("number", "textual", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("true");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // This number:text is opened and closed with no WriteStringUnchecked between the calls. It
        // contributes no characters between the month name and the year.
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:style long on year selects the four-digit form. The D3, D3T2 and D3T5 styles
        // leave this attribute off and get the last two digits instead.
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // The checked WriteEndElement takes no name and closes whatever element is innermost. At
        // this point that must be the D8 date-style, because every unchecked child above has
        // already been closed by name.
        output.WriteEndElement();
        // D6 repeats the D8 layout without the weekday and its comma: short day, period, long
        // textual month, empty text, long year. Its namespace block and call order are the same as
        // in D8.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // Only this literal and the children differ between D6 and D8. The surrounding start and
        // end attribute calls stay the same for every style in the method.
        output.WriteStringUnchecked("D6");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // As in D8, both textual true and style long are written, so D6 shows the full month name,
        // unlike D5 which follows.
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("number", "textual", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("true");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // D5 differs from D6 only in its month element: it sets number:textual but no
        // number:style. The ODF default short form then gives an abbreviated month name in place
        // of the full one.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("D5");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:textual is the only attribute on this month. Leaving out number:style here is the
        // whole difference between D5 and D6.
        output.WriteStartAttributeUnchecked("number", "textual", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("true");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // The year remains long, so D5, D6 and D8 all end with a four-digit year after an empty
        // text element.
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // D3T2 joins a numeric date and a time: long day, period, long month, period, short year,
        // empty text, hours, colon, minutes. Day 7, month 3, hours 14 and minutes 30 give 07.03.,
        // then two year digits, then 14:30, with nothing written between the year and the hours.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("D3T2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // number:style long on day pads to two digits, so day 7 becomes 07. Unlike D8, D6 and D5,
        // this style shows the day this way.
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // This month has style long but no textual attribute, so it stays numeric, and long gives
        // two digits: month 3 renders as 03.
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // With no number:style, the year takes the ODF short form, its last two digits, unlike the
        // long year in D8, D6 and D5.
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // This is another empty number:text element, with no string written. The time fields
        // follow the year with no characters between them.
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // Hours and minutes carry no style attribute, so both use the ODF default short form. With
        // no am-pm element in this style, the hours follow the 24-hour clock, so hours 14 stays
        // 14.
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        // The colon is the only separator inside the time part, and it is written as a literal
        // just as the periods are in the date part.
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // Closes D3T2 through the checked call, after every unchecked child has been closed by its
        // explicit name.
        output.WriteEndElement();
        // D3T5 is D3T2 with one extra number:am-pm element at the end. Its date part and time
        // fields come from the same sequence of calls.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("D3T5");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // The date part is copied call for call from D3T2: long day, period, long numeric month,
        // period, short year.
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // As in D3T2, this empty number:text is the only element between the year and the hours.
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // number:am-pm switches the hours to the 12-hour clock and puts the AM/PM marker here,
        // right after the minutes with no number:text before it. Hours 14 and minutes 30 read as
        // 2:30 followed by the marker.
        output.WriteStartElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // Time styles use number:time-style rather than number:date-style but keep the same
        // checked start, namespace block, style:name attribute and start-content-end order for
        // their children.
        output.WriteStartElement("number", "time-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        // T2, like T3, T5 and T6, is a number:time-style, so references that expect a time data
        // style can use these names.
        output.WriteStringUnchecked("T2");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // T2 renders hours, colon, minutes on the 24-hour clock: hours 9 and minutes 45 read as
        // 9:45, and hours 21 stays 21.
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // T3 extends T2 with a second colon and a seconds field. Hours 9, minutes 45 and seconds
        // 12 read as 9:45:12.
        output.WriteStartElement("number", "time-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("T3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // Seconds take the default short form too, and no decimal-places attribute is written, so
        // no fraction of a second appears.
        output.WriteStartElementUnchecked("number", "seconds", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "seconds", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // T5 is T2 plus am-pm. Hours 21 and minutes 45 read as 9:45 followed by the PM marker.
        output.WriteStartElement("number", "time-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("T5");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // As in D3T5, the am-pm element directly follows minutes with no literal in between, so
        // any spacing before the marker is left to the consumer.
        output.WriteStartElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // T6 is T3 plus am-pm, so it shows seconds on the 12-hour clock. Hours 21, minutes 45 and
        // seconds 12 read as 9:45:12 with the marker after.
        output.WriteStartElement("number", "time-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("T6");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "hours", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "minutes", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(":");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "seconds", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "seconds", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // am-pm is the last child of T6, so the marker comes after the seconds rather than after
        // the minutes as in T5.
        output.WriteStartElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "am-pm", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteEndElement();
        // D3 is the date part of D3T2 alone, with neither the trailing empty text nor any time
        // fields. Day 7 and month 3 read as 07.03. followed by the two-digit year.
        output.WriteStartElement("number", "date-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteStringUnchecked("D3");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // Long day and long numeric month again pad to two digits, matching the date parts of D3T2
        // and D3T5 exactly.
        output.WriteStartElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "day", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartAttributeUnchecked("number", "style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStringUnchecked("long");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "month", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteStartElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(".");
        output.WriteEndElementUnchecked("number", "text", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // The short year is the last child of D3. No literal follows it, so the formatted value
        // ends right after the year digits.
        output.WriteStartElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("number", "year", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        // Closes D3, the last element this method writes. The caller can go on to write siblings
        // or close the parent element.
        output.WriteEndElement();
    }
}
#pragma warning restore 1591
