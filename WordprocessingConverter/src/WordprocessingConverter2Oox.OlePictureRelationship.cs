public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Writes two sibling elements for one OLE preview image into the runtime's current output: a
    /// pzip:copy instruction naming a file to place under word/media, then an image-type package
    /// Relationship whose Id is olePictureId. Because the same id also forms the media file name,
    /// the relationship and the copied file stay paired. When olePictureId is empty, none of the
    /// three branches matches, so nothing is written.
    /// </summary>
    private static void InsertOlePictureRelationship(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator olePicture, string olePictureId, System.Xml.XPath.XPathNavigator olePictureType) {
        // Every write goes to the current position of the runtime's output, so the caller must
        // already be at the place where these elements belong.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // A GDIMetaFile preview is never copied as is: the stock placeholder PNG is used instead,
        // provided olePictureId is not empty.
        if (string.Equals(olePictureType.Value, "GDIMetaFile") && !string.Equals(olePictureId, "")) {
            // The copy instruction is written before the Relationship. Its source and target are
            // attributes in the pzip namespace, which some later zip processing step reads.
            output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
            // The source is a fixed reference string to the bundled placeholder PNG, not a path
            // taken from the input.
            output.WriteStringUnchecked("#CER#WordprocessingConverter.dll#OdfConverter.Wordprocessing.resources.OLEplaceholder.png#");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            // The copy target carries the word/ prefix, but the Relationship Target below does
            // not. The two name the same file only when that Target is resolved from the word
            // folder.
            output.WriteStringUnchecked(string.Concat("word/media/", olePictureId, ".png"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            // The Relationship element uses an empty prefix in the package relationships
            // namespace. It declares pzip and r itself instead of relying on declarations in
            // scope.
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(olePictureId);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            // All three branches use the same image relationship type; only the target file name
            // differs.
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(string.Concat("media/", olePictureId, ".png"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        } else if (!string.Equals(olePictureType.Value, "") && !string.Equals(olePictureId, "")) {
            output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
            // The source is taken as is from the olePicture node, with no check here that it is
            // non-empty.
            output.WriteStringUnchecked(olePicture.Value);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked(string.Concat("word/media/", olePictureId, ".", olePictureType.Value));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(olePictureId);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            output.WriteStringUnchecked(string.Concat("media/", olePictureId, ".", olePictureType.Value));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        } else if (!string.Equals(olePictureId, "")) {
            output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked("#CER#WordprocessingConverter.dll#OdfConverter.Wordprocessing.resources.OLEplaceholder.png#");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteStringUnchecked(string.Concat("word/media/", olePictureId, ".png"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            output.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteStartAttributeUnchecked("Id");
            output.WriteStringUnchecked(olePictureId);
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Type");
            output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/image");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("Target");
            // The extension is fixed to .png here, matching the placeholder copied above, whatever
            // the original picture's format was.
            output.WriteStringUnchecked(string.Concat("media/", olePictureId, ".png"));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
}
