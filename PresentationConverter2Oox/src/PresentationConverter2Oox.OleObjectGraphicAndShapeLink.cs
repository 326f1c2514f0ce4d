/*
 * Writes presentation markup for an OLE object shape through an XSLT query runtime's output. It
 * produces three pieces: the graphic content that names the object, a packaging instruction that
 * copies its preview image into the media folder, and the attributes of a relationship for a
 * hyperlink nested in the shape. Each writer reads hrefs from the current source node, its
 * parent's children or its grandchildren through lookup helpers keyed by atomized name indices.
 * The relationship id and the copied image name both embed the generated id of the current node,
 * so one node yields matching names in both.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Base URI passed to every result-tree-fragment construction in this file.
    /// </summary>
    private const string CommonStylesheetUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl";
    private const string ZipNamespace = "urn:lanlebex:xmlns:post-processings:zip";
    private const string PresentationNamespace = "http://schemas.openxmlformats.org/presentationml/2006/main";
    private const string DrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private const string HyperlinkRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink";

    /// <summary>
    /// Emits one pzip:copy for the object's preview image, or nothing when no image element under
    /// the parent has a non-empty href.
    /// </summary>
    private static void WriteOlePreviewImageCopy(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> pageNo, XPathNavigator shapeCount, string grpFlag, string UniqueId, string OLEasXML, XPathNavigator OLEasXMLImage, XPathNavigator extension) {
        XmlQueryOutput output = runtime.Output;
        if (FindImageHrefInParent(runtime, current, value => !string.Equals(value, "")) == null) {
            return;
        }
        // Takes the first image element carrying the attribute at all, and falls back to empty
        // when none has it.
        string href = FindImageHrefInParent(runtime, current, value => true) ?? "";
        // Package-relative paths go through the preview-kind check; any other href is copied
        // exactly as written.
        if (XsltFunctions.StartsWith(href, "./")) {
            // The two fragment constructions nest. The inner one, started second, collects "embed"
            // or "link" and is ended first, then handed to WriteObjectPreviewKind. Whatever is written afterwards
            // lands in the outer one, whose value is tested below. Reordering the Start/End calls
            // swaps the fragments.
            runtime.StartRtfConstruction(CommonStylesheetUri, out output);
            // For example, "./Object 1" gives the source "Object 1".
            string source = XsltFunctions.SubstringAfter(href, "./");
            runtime.StartRtfConstruction(CommonStylesheetUri, out output);
            // The embed or link choice comes from the current node's own href, not from the
            // image's href.
            string ownHref = GetHref(runtime, current);
            if (XsltFunctions.StartsWith(ownHref, "./")) {
                output.WriteStringUnchecked("embed");
            }
            else if (IsLinkedPath(ownHref)) {
                output.WriteStringUnchecked("link");
            }
            WriteObjectPreviewKind(runtime, source, runtime.EndRtfConstruction(out output));
            // When the outer fragment reads "GDIMetaFile", a fixed placeholder PNG resource is
            // copied instead of the object's own file.
            if (string.Equals(runtime.EndRtfConstruction(out output).Value, "GDIMetaFile")) {
                WriteZipCopy(runtime, current, output, "#CER#WordprocessingConverter.dll#OdfConverter.Wordprocessing.resources.OLEplaceholder.png#");
            }
            else {
                WriteZipCopy(runtime, current, output, source);
            }
        }
        else {
            WriteZipCopy(runtime, current, output, href);
        }
    }

    /// <summary>
    /// Writes a:graphic, then a:graphicData, then p:oleObj with a single empty p:embed or p:link
    /// child. The oleObj element carries the shape id, relationship id and progId derived from the
    /// current node.
    /// </summary>
    private static void WriteOleObjectGraphic(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator OLEasXMLImage, string OLEasXML, string UniqueId, string grpFlag, XPathNavigator shapeCount, IList<XPathItem> pageNo) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("a", "graphic", DrawingNamespace);
        // Declaring these prefixes on the outer element lets the Unchecked writes below use a and
        // p without declaring them again.
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", ZipNamespace);
        output.WriteNamespaceDeclarationUnchecked("p", PresentationNamespace);
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "graphicData", DrawingNamespace);
        WriteUncheckedAttribute(output, "uri", "http://schemas.openxmlformats.org/presentationml/2006/ole");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "oleObj", PresentationNamespace);
        WriteUncheckedAttribute(output, "showAsIcon", "1");
        WriteUncheckedAttribute(output, "imgW", "2790476");
        WriteUncheckedAttribute(output, "imgH", "533474");
        // The shape id is page number times 1024 plus the shape count, so pageNo 2 and shapeCount
        // 5 give "_x0000_s2053".
        WriteUncheckedAttribute(output, "spid", string.Concat("_x0000_s", XsltConvert.ToString(XsltConvert.ToDouble(pageNo) * 1024d + XsltConvert.ToDouble(shapeCount.Value))));
        WriteUncheckedAttribute(output, "name", "Package");
        output.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        // With grpFlag "true" and pageNo 4 this is "Slidegrp4_Ole" plus the generated id; any
        // other flag value gives "Slide4_Ole" plus the id.
        output.WriteStringUnchecked(!string.Equals(grpFlag, "true") ? string.Concat("Slide", XsltConvert.ToString(pageNo), "_Ole", runtime.GenerateId(current)) : string.Concat("Slidegrp", XsltConvert.ToString(pageNo), "_Ole", runtime.GenerateId(current)));
        output.WriteEndAttribute();

        string href = GetHref(runtime, current);
        string progId;
        // Order matters because Contains matches anywhere: "a.xlsx" also contains ".xls" and
        // "a.pptx" contains ".ppt", so the longer extensions are tested first.
        if (XsltFunctions.Contains(href, ".pptx")) {
            progId = "PowerPoint.Show.12";
        }
        else if (XsltFunctions.Contains(href, ".xlsx")) {
            progId = "Excel.Sheet.12";
        }
        else if (XsltFunctions.Contains(href, ".xls")) {
            progId = "Excel.Sheet.8";
        }
        else if (XsltFunctions.Contains(href, ".ppt")) {
            progId = "PowerPoint.Show.8";
        }
        else {
            progId = "Package";
        }
        WriteUncheckedAttribute(output, "progId", progId);

        string linkType;
        // Only a path matching IsLinkedPath becomes a link; "./" paths and every other form are
        // embeds.
        if (XsltFunctions.StartsWith(href, "./")) {
            linkType = "embed";
        }
        else if (IsLinkedPath(href)) {
            linkType = "link";
        }
        else {
            linkType = "embed";
        }
        // The child element is opened and closed at once, leaving it empty.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", linkType, PresentationNamespace);
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", linkType, PresentationNamespace);

        output.WriteEndElementUnchecked("p", "oleObj", PresentationNamespace);
        output.WriteEndElementUnchecked("a", "graphicData", DrawingNamespace);
        // Closes the a:graphic opened at the top.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes Type, Target and, for external targets, TargetMode attributes onto an element already
    /// open in the output. Each test below looks at all nested hrefs, and the first match decides
    /// the branch.
    /// </summary>
    private static void WriteNestedLinkRelationshipTarget(XmlQueryRuntime runtime, XPathNavigator current, string UniqueId, string grpFlag, XPathNavigator shapeId, XPathNavigator var_pos) {
        XmlQueryOutput output = runtime.Output;
        // The target text always comes from the first nested href, even when a later one satisfied
        // the test.
        string href = FindNestedHref(runtime, current, value => true) ?? "";
        if (FindNestedHref(runtime, current, value => XsltFunctions.Contains(value, "#Slide")) != null) {
            WriteLocalAttribute(output, "Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
            // "#Slide 3" gives "slide3.xml".
            WriteLocalAttribute(output, "Target", string.Concat("slide", XsltFunctions.SubstringAfter(href, "Slide "), ".xml"));
        }
        else if (FindNestedHref(runtime, current, value => XsltFunctions.Contains(value, "http://") || XsltFunctions.Contains(value, "https://") || XsltFunctions.Contains(value, "mailto:")) != null) {
            WriteLocalAttribute(output, "Type", HyperlinkRelationshipType);
            WriteLocalAttribute(output, "Target", href);
            WriteLocalAttribute(output, "TargetMode", "External");
        }
        else if (FindNestedHref(runtime, current, value => XsltFunctions.Contains(value, ":")) != null) {
            WriteLocalAttribute(output, "Type", HyperlinkRelationshipType);
            WriteLocalAttribute(output, "Target", string.Concat("file:///", XsltFunctions.Translate(XsltFunctions.SubstringAfter(href, "/"), "/", "\\")));
            WriteLocalAttribute(output, "TargetMode", "External");
        }
        else {
            WriteLocalAttribute(output, "Type", HyperlinkRelationshipType);
            // Relative or other paths keep their text behind a "hyperlink-path:" prefix.
            WriteLocalAttribute(output, "Target", string.Concat("hyperlink-path:", runtime.TextRtfConstruction(href, CommonStylesheetUri).Value));
            WriteLocalAttribute(output, "TargetMode", "External");
        }
    }

    /// <summary>
    /// Reads the attribute picked by atomized names 29 and 30 from a clone, so the caller's
    /// navigator stays put. Returns empty when the attribute is absent.
    /// </summary>
    private static string GetHref(XmlQueryRuntime runtime, XPathNavigator node) {
        XPathNavigator navigator = node.Clone();
        return navigator.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) ? navigator.Value : "";
    }

    /// <summary>
    /// True for rooted, parent-relative, double-slash and file URI paths.
    /// </summary>
    private static bool IsLinkedPath(string href) {
        return XsltFunctions.StartsWith(href, "/")
            || XsltFunctions.StartsWith(href, "../")
            || XsltFunctions.StartsWith(href, "//")
            || XsltFunctions.StartsWith(href, "file:///");
    }

    /// <summary>
    /// Scans the parent's child elements named by atomized names 118 and 9. Returns the first such
    /// attribute value the predicate accepts, or null if nothing matches or the node has no parent.
    /// </summary>
    private static string FindImageHrefInParent(XmlQueryRuntime runtime, XPathNavigator current, Func<string, bool> predicate) {
        XPathNavigator parent = current.Clone();
        if (!parent.MoveToParent()) {
            return null;
        }
        ElementContentIterator images = default(ElementContentIterator);
        images.Create(parent, runtime.GetAtomizedName(118), runtime.GetAtomizedName(9));
        while (images.MoveNext()) {
            XPathNavigator image = images.Current.Clone();
            if (image.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && predicate(image.Value)) {
                return image.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches two levels down: children named by atomized names 94 and 17, then their children
    /// named by atomized names 86 and 17. Returns the first accepted attribute value in document
    /// order, or null.
    /// </summary>
    private static string FindNestedHref(XmlQueryRuntime runtime, XPathNavigator current, Func<string, bool> predicate) {
        ElementContentIterator outer = default(ElementContentIterator);
        outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
        while (outer.MoveNext()) {
            ElementContentIterator inner = default(ElementContentIterator);
            inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
            while (inner.MoveNext()) {
                XPathNavigator item = inner.Current.Clone();
                if (item.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && predicate(item.Value)) {
                    return item.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Emits a pzip:copy instruction from the given source to "ppt/media/oleObjectImage_" plus the
    /// generated id. The target always ends in ".png", whatever the source type.
    /// </summary>
    private static void WriteZipCopy(XmlQueryRuntime runtime, XPathNavigator current, XmlQueryOutput output, string source) {
        output.WriteStartElement("pzip", "copy", ZipNamespace);
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", DrawingNamespace);
        output.WriteNamespaceDeclarationUnchecked("p", PresentationNamespace);
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteStartAttributeUnchecked("pzip", "source", ZipNamespace);
        output.WriteStringUnchecked(source);
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("pzip", "target", ZipNamespace);
        output.WriteStringUnchecked(string.Concat("ppt/media/", "oleObjectImage_", runtime.GenerateId(current), ".png"));
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes an unprefixed attribute by local name through the unchecked output path.
    /// </summary>
    private static void WriteUncheckedAttribute(XmlQueryOutput output, string localName, string value) {
        output.WriteStartAttributeUnchecked(localName);
        output.WriteStringUnchecked(value);
        output.WriteEndAttributeUnchecked();
    }

    /// <summary>
    /// Writes an attribute by local name only, closing it with the checked end call.
    /// </summary>
    private static void WriteLocalAttribute(XmlQueryOutput output, string localName, string value) {
        output.WriteStartAttributeLocalName(localName);
        output.WriteStringUnchecked(value);
        output.WriteEndAttribute();
    }
}
