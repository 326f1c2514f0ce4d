    using System.Xml.Xsl.Runtime;
    
    
    public static partial class PresentationConverter2Odf {
        /// <summary>
        /// Writes the presentation style "&lt;master&gt;-notes" for one slide master: a navigator
        /// whose value is "slideMaster1" gives "slideMaster1-notes". slideMasterPath is the notes
        /// master part that fills its properties.
        /// </summary>
        private static void WriteNotesMasterStyle(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator slideMasterName, string slideMasterPath) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // These declarations and the two attributes below must follow the start tag before any
            // content; WriteNotesStyleProperties runs only after them.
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
            // The unchecked writes take the name and namespace as given and rely on the writer
            // still being inside the start tag.
            output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked(string.Concat(slideMasterName.Value, "-notes"));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteStringUnchecked("presentation");
            output.WriteEndAttributeUnchecked();
            WriteNotesStyleProperties(runtime, slideMasterPath);
            // Closes the style:style opened above, so WriteNotesStyleProperties must leave every
            // element it opens closed.
            output.WriteEndElement();
        }
    }
