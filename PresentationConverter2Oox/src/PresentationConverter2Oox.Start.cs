// The start of the query: Execute computes the parameter that must exist first, then Root writes
// the pzip:archive of the PPTX package.
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    // Stylesheet Level Functions
    private static void Execute(XmlQueryRuntime runtime) {
        outputFile(runtime);
        Root(runtime);
    }

    // Root Template
    private static void Root(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartRoot();
        WritePackage(runtime, runtime.ExternalContext.DefaultDataSource);
        output.WriteEndRoot();
    }

    /// <summary>
    /// The template of the document root (content.xml): the pzip:archive at the outputFile
    /// parameter. WriteMastersThemesAndPresentation writes, per master page of styles.xml, its theme, slide master, layouts and
    /// their relationships, then (through WritePresentationParts) the presentation part, the notes master, the
    /// properties and [Content_Types].xml; WriteSlidePartsAndRootRelationships writes, per draw:page, the slide, its relationships,
    /// its drawing and its notes slide, then (through WriteRootRelationshipsEntry) _rels/.rels.
    /// </summary>
    private static void WritePackage(XmlQueryRuntime runtime, XPathNavigator document) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("pzip", "archive", PackageZipNs);
        output.WriteStartAttribute("pzip", "target", PackageZipNs);
        output.WriteString(XsltConvert.ToString(outputFile(runtime)));
        output.WriteEndAttribute();
        // The number of master pages of styles.xml, as text, the same masters WriteMastersThemesAndPresentation numbers.
        XPathNavigator noOfMaster = runtime.TextRtfConstruction(XsltConvert.ToString((double)CollectMasterPages(runtime).Count), OdfToOoxUri);
        WriteMastersThemesAndPresentation(runtime, noOfMaster);
        WriteSlidePartsAndRootRelationships(runtime, noOfMaster);
        output.WriteEndElement();
    }
}
