public static partial class PresentationConverter2Oox {
    
    /// <summary>
    /// Writes a complete slide layout part for the vertical title and text layout to the runtime
    /// output. It emits the root element, a common slide data block holding the shape tree with a
    /// fixed vertical title shape, then a colour map override. The shapes after the title are
    /// delegated to WriteVertTitleLayoutTextPlaceholder, which receives context and MasterName
    /// unchanged; this method reads neither of them itself.
    /// </summary>
    static void  WriteVerticalTitleAndTextLayout(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> MasterName) {
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The root is opened with the checked WriteStartElement and closed by the bare
        // WriteEndElement at the end of the method. The a, r, office and pzip prefixes are
        // declared once here, so every nested element written later, including those from the
        // delegated call, can use them without redeclaring.
        output.WriteStartElement("p", "sldLayout", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The type value "vertTitleAndTx" marks this as the vertical-title-and-text layout. The
        // preserve flag is set to "1".
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("vertTitleAndTx");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("preserve");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // The name attribute is the layout's display name. It is written as a fixed English string
        // and is not taken from the input document.
        output.WriteStartElementUnchecked("p", "cSld", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Vertical Title and Text");
        output.WriteEndAttributeUnchecked();
        // Unlike its siblings, spTree is opened with the checked WriteStartElement and closed with
        // the nameless WriteEndElement. Any edit between here and that close must keep the start
        // and end calls balanced.
        output.WriteStartElement("p", "spTree", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // The shape tree's own non-visual group properties use id 1 and an empty name. The title
        // shape below therefore starts at id 2.
        output.WriteStartElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvGrpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // All offsets and extents of the root group transform are zero, so child shapes are placed
        // in slide coordinates with no scaling.
        output.WriteStartElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "off", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("x");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("y");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chOff", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("cx");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("cy");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "chExt", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "grpSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The title placeholder shape is written inline with id 2 and the name "Vertical Title 1".
        // Only the later shapes come from the helper call.
        output.WriteStartElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("2");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked("Vertical Title 1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // Setting noGrp to "1" locks the placeholder against grouping.
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // The placeholder type is title with vertical orientation. No idx is written, so the title
        // is matched to the master's title placeholder by type.
        output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("title");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("orient");
        output.WriteStringUnchecked("vert");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The empty shape properties give no geometry of their own, so the position and size come
        // from the matching placeholder on the master.
        output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteStartElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // The vert value "eaVert" makes the title text run vertically.
        output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("vert");
        output.WriteStringUnchecked("eaVert");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // The run is tagged en-US, and smtClean is set to "0".
        output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        // This is the fixed prompt text shown in the empty title placeholder. The final endParaRPr
        // repeats the en-US language for the paragraph end.
        output.WriteStringUnchecked("Click to edit Master title style");
        output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteEndElementUnchecked("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The call must come after the title shape closes and before spTree closes. That way the
        // delegated shapes land inside the shape tree as siblings that follow the title.
        WriteVertTitleLayoutTextPlaceholder(runtime, context, MasterName);
        // This nameless WriteEndElement closes the spTree opened with the checked
        // WriteStartElement. It must stay before the cSld end tag or the nesting breaks.
        output.WriteEndElement();
        output.WriteEndElementUnchecked("p", "cSld", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // The colour map override holds an empty masterClrMapping, so the layout reuses the
        // master's colour mapping instead of defining its own.
        output.WriteStartElementUnchecked("p", "clrMapOvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "masterClrMapping", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "masterClrMapping", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "clrMapOvr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        // This closes the sldLayout root opened with the checked WriteStartElement. It needs to be
        // the last call so the layout part ends as one well-formed element.
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes a relationships part holding exactly one relationship, which points from a layout to
    /// its slide master. The master file name is built from slideMaasterNo.
    /// </summary>
    static void  WriteLayoutMasterRelationships(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, double slideMaasterNo) {
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Relationships sits in the package relationships namespace with an empty prefix, so it
        // and its child are written in the default namespace. The other namespace declarations are
        // emitted but not used by this output.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.StartElementContentUnchecked();
        // Only one Relationship is written and its Id is fixed at rId1. Any layout markup that
        // refers to its master must use that id.
        output.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteStartAttributeUnchecked("Id");
        output.WriteStringUnchecked("rId1");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Type");
        output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slideMaster");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("Target");
        // The number is turned into a string with XPath number rules. For example, 2 gives
        // "../slideMasters/slideMaster2.xml", while a fractional 1.5 would give
        // "slideMaster1.5.xml", so callers must pass whole numbers.
        output.WriteStringUnchecked("../slideMasters/slideMaster" + global::System.Xml.Xsl.Runtime.XsltConvert.ToString(slideMaasterNo) + ".xml");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes a date placeholder shape only when context has a child marked "date-time", then
    /// always calls WriteFooterAndSlideNumberPlaceholders.
    /// </summary>
    static void  WriteLayoutDatePlaceholder(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> smasterName, double startNo) {
        // These locals are reused on every pass of the scan below. hasDateTime records whether any
        // child qualified.
        global::System.Xml.Xsl.Runtime.ElementContentIterator children = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
        global::System.Xml.XPath.XPathNavigator child = default(global::System.Xml.XPath.XPathNavigator);
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        bool hasDateTime = false;
        // The iterator walks only the element children of context whose name matches the two
        // atomized names. Other children are skipped.
        children.Create(context, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (children.MoveNext()) {
            child = SyncToNavigator(child, children.Current);
            // A child qualifies only if it carries the named attribute and that attribute's value
            // is exactly "date-time". string.Equals is ordinal and case-sensitive, so "Date-Time"
            // does not qualify.
            if (child.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26))
             && string.Equals(child.Value, "date-time")) {
                hasDateTime = true;
                // Stopping at the first match means a second date-time child never produces a
                // second date shape.
                break;
            }
        }
        if (hasDateTime) {
            // The namespace declarations use the checked calls because this sp can be written
            // inside an element that already declared some of them. The writer can then drop
            // duplicates instead of writing them twice.
            output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("id");
            // startNo becomes the shape id directly. For example, startNo 4 writes id "4".
            output.WriteStringUnchecked(global::System.Xml.Xsl.Runtime.XsltConvert.ToString(startNo));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            // The display name uses startNo minus one. For example, startNo 4 gives "Date
            // Placeholder 3".
            output.WriteStringUnchecked("Date Placeholder " + global::System.Xml.Xsl.Runtime.XsltConvert.ToString(startNo - 1));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("noGrp");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            // The placeholder is a half-size date placeholder with idx fixed at "10". A slide's
            // date shape is linked to this layout shape through that idx.
            output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("dt");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("sz");
            output.WriteStringUnchecked("half");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("idx");
            output.WriteStringUnchecked("10");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // The shape properties are left empty so the date placeholder takes its geometry from
            // the master.
            output.WriteStartElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
            // The text body is written by WriteDatePlaceholderTextBody, which gets the same
            // startNo and master name list as this method.
            WriteDatePlaceholderTextBody(runtime, startNo, smasterName);
            // The nameless WriteEndElement closes the sp opened with the checked WriteStartElement
            // inside this branch. It must stay inside the if so the end call matches the start
            // call.
            output.WriteEndElement();
        }
        // This call sits outside the if, after the date shape has closed. Whatever it writes
        // becomes a following sibling, and it gets the original context and startNo whether or not
        // a date shape was written.
        WriteFooterAndSlideNumberPlaceholders(runtime, context, startNo, smasterName);
    }
    
    /// <summary>
    /// Writes the font weight (paramName "b") or font style (paramName "i") text for one outline
    /// level of a master's styles. It searches the whole input document from its root for a style
    /// named from the first entry of smName plus "-outlineN". For levels 2 to 9 it falls back
    /// through lower levels when the attribute is missing; level 1 writes "normal" instead. Levels
    /// outside 1 to 9 write nothing.
    /// </summary>
    static void  WriteOutlineFontWeightOrStyle(global::System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, global::System.Xml.XPath.XPathNavigator context, double outlineNo, string paramName, global::System.Collections.Generic.IList<global::System.Xml.XPath.XPathNavigator> smName) {
        global::System.Xml.Xsl.Runtime.ElementContentIterator documents = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
        global::System.Xml.Xsl.Runtime.ElementContentIterator masters = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
        global::System.Xml.Xsl.Runtime.ElementContentIterator styles = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
        global::System.Xml.Xsl.Runtime.ElementContentIterator properties = default(global::System.Xml.Xsl.Runtime.ElementContentIterator);
        global::System.Xml.XPath.XPathNavigator root = default(global::System.Xml.XPath.XPathNavigator);
        global::System.Xml.XPath.XPathNavigator style = default(global::System.Xml.XPath.XPathNavigator);
        global::System.Xml.XPath.XPathNavigator property = default(global::System.Xml.XPath.XPathNavigator);
        global::System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Level 1 is the end of the fallback chain. Here a missing attribute produces "normal"
        // rather than a further lookup.
        if ((outlineNo == 1)) {
            // The navigator is moved to the document root, so context only chooses which document
            // is searched, not where in it the search starts.
            root = SyncToNavigator(root, context);
            root.MoveToRoot();
            // The search descends three levels of element children through nested iterators,
            // visiting every style under every matching parent. A match found in several masters
            // is therefore written several times.
            documents.Create(root, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
            while (documents.MoveNext()) {
                masters.Create(documents.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                while (masters.MoveNext()) {
                    styles.Create(masters.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                    while (styles.MoveNext()) {
                        style = SyncToNavigator(style, styles.Current);
                        // The target name is the first smName node's value plus "-outline1",
                        // wrapped by TextRtfConstruction and read back through Value. If smName is
                        // empty the prefix is empty, so the name sought is just "-outline1".
                        if (style.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))
                         && string.Equals(style.Value, runtime.TextRtfConstruction(((0 < smName.Count) ? smName[0].Value : string.Empty) + "-outline1", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                            // Each matching property child of the style is handled separately, so
                            // a style with two property children writes two strings back to back.
                            properties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                            while (properties.MoveNext()) {
                                property = SyncToNavigator(property, properties.Current);
                                // For "b", the value of the weight attribute is written when
                                // present. If that attribute is missing, the next branch fails its
                                // "i" test and "normal" is written.
                                if (string.Equals(paramName, "b")
                                 && property.MoveToAttribute(runtime.GetAtomizedName(160), runtime.GetAtomizedName(71))) {
                                    output.WriteString(property.Value);
                                }
                                else if (string.Equals(paramName, "i")
                                 && property.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(71))) {
                                    output.WriteString(property.Value);
                                }
                                else {
                                    // Any paramName other than "b" or "i" always reaches here and
                                    // writes "normal" once per property child.
                                    output.WriteString("normal");
                                }
                            }
                        }
                    }
                }
            }
        }
        else {
            // Only levels strictly above 1 and up to 9 are searched. For 0, 10 or a negative
            // value, neither branch runs and the output stays empty.
            if (((outlineNo > 1) 
                        && (outlineNo <= 9))) {
                root = SyncToNavigator(root, context);
                root.MoveToRoot();
                documents.Create(root, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    masters.Create(documents.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(1));
                    while (masters.MoveNext()) {
                        styles.Create(masters.Current, runtime.GetAtomizedName(38), runtime.GetAtomizedName(6));
                        while (styles.MoveNext()) {
                            style = SyncToNavigator(style, styles.Current);
                            // The level number is turned into a string with XPath rules, so 3
                            // looks for "<prefix>-outline3". A fractional 2.5 looks for
                            // "-outline2.5" and falls back to 1.5, then 0.5, which writes nothing.
                            if (style.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6))
                             && string.Equals(style.Value, runtime.TextRtfConstruction(((0 < smName.Count) ? smName[0].Value : string.Empty) + "-outline" + global::System.Xml.Xsl.Runtime.XsltConvert.ToString(outlineNo), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                                properties.Create(styles.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(6));
                                while (properties.MoveNext()) {
                                    property = SyncToNavigator(property, properties.Current);
                                    if ((string.Equals(paramName, "b")
                                                && property.MoveToAttribute(runtime.GetAtomizedName(160), runtime.GetAtomizedName(71)))) {
                                        output.WriteString(property.Value);
                                    }
                                    else {
                                        if ((string.Equals(paramName, "i")
                                                    && property.MoveToAttribute(runtime.GetAtomizedName(161), runtime.GetAtomizedName(71)))) {
                                            output.WriteString(property.Value);
                                        }
                                        else {
                                            // When the attribute is missing at this level, the
                                            // method recurses with the level reduced by one. For
                                            // example, with paramName "b" at level 3 lacking the
                                            // attribute, it tries level 2, then level 1, where it
                                            // writes the value or "normal". The properties node
                                            // passed as context only matters for finding the
                                            // document root.
                                            WriteOutlineFontWeightOrStyle(runtime, properties.Current, (outlineNo - 1), paramName, smName);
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
