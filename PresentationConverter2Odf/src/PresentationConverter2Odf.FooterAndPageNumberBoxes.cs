/*
 * Streams two small ODF presentation text boxes, one for a footer field and one for a page-number
 * field, into the XmlQueryOutput held by an XmlQueryRuntime. Both methods follow the same order:
 * open the draw:text-box root with a checked call, declare the full prefix set on it, start its
 * content, write the nested text:p and field with unchecked calls, then close everything in
 * reverse order. They share no state beyond the output writer passed in, and each leaves it at the
 * same nesting depth it found it.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

public static partial class PresentationConverter2Odf {
    /// <summary>
    /// Writes a draw:text-box whose only content is a paragraph holding an empty
    /// presentation:footer element, so the box carries just the footer field and no literal text of
    /// its own.
    /// </summary>
    private static void WriteFooterTextBox(System.Xml.Xsl.Runtime.XmlQueryRuntime w) {
        // All writing goes through the runtime's current output, so the text box lands wherever
        // the caller's output position is, for example inside an element the caller has opened and
        // not yet closed.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = w.Output;
        // The root uses the checked WriteStartElement, which records the element in the output's
        // state; its matching checked WriteEndElement at the end of the method depends on this.
        output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // These declarations must all come before StartElementContentUnchecked below; once content
        // has started, no more namespaces or attributes can be added to this element.
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        output.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
        output.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
        output.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        // Closes the start tag of draw:text-box. Everything after this is child content.
        output.StartElementContentUnchecked();
        // The unchecked inner writes do no prefix resolution of their own, so they rely on the
        // text and presentation prefixes declared on the root above; dropping either declaration
        // would leave these prefixes unbound in the output.
        output.WriteStartElementUnchecked("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.StartElementContentUnchecked();
        // The footer field is opened and closed with nothing written between, producing an empty
        // element.
        output.WriteStartElementUnchecked("presentation", "footer", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.StartElementContentUnchecked();
        // End calls run in reverse order of the starts (footer, then p), and their names must
        // match the open elements exactly because the unchecked calls do not verify them.
        output.WriteEndElementUnchecked("presentation", "footer", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteEndElementUnchecked("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Closes draw:text-box through the checked path, mirroring the checked start on the root.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes a draw:text-box containing one paragraph with a text:page-number field. It has the
    /// same root and namespace declarations as WriteFooterTextBox, so any change to one prefix list should also be
    /// made in the other to keep the two templates consistent.
    /// </summary>
    private static void WritePageNumberTextBox(System.Xml.Xsl.Runtime.XmlQueryRuntime w) {
        // Same output source as in WriteFooterTextBox; the result is written at the caller's
        // current position.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = w.Output;
        // Checked start for the root, paired with the checked WriteEndElement at the end of this
        // method.
        output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
        output.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
        output.WriteNamespaceDeclarationUnchecked("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
        output.WriteNamespaceDeclarationUnchecked("ooow", "http://openoffice.org/2004/writer");
        output.WriteNamespaceDeclarationUnchecked("oooc", "http://openoffice.org/2004/calc");
        output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
        output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
        // Ends the root start tag; no namespace or attribute may be written to draw:text-box after
        // this point.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.StartElementContentUnchecked();
        // text:page-number is nested in text:p, with both prefixes bound by the root declarations
        // above.
        output.WriteStartElementUnchecked("text", "page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.StartElementContentUnchecked();
        // The string is written as character data inside text:page-number, not as a child element,
        // so its angle brackets are part of the text content rather than markup; the leading space
        // is kept as written.
        output.WriteStringUnchecked(" <number>");
        // Closes page-number, then the paragraph, in reverse order of opening; unchecked ends are
        // not validated, so the names here must match the starts.
        output.WriteEndElementUnchecked("text", "page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteEndElementUnchecked("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        // Checked close of the root, leaving the output at the same nesting depth as before the
        // call.
        output.WriteEndElement();
    }
}
