#pragma warning disable 1591

public static partial class WordprocessingConverter2Oox {

    private static void WriteLineShape(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Collects this element's style-name attribute, if present, so this sequence holds at most
        // one node. With no attribute every lookup below is skipped and only the shape element
        // itself feeds the helpers.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence ids = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
        System.Xml.XPath.XPathNavigator idAttribute = SyncToNavigator(null, context);
        if (idAttribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37))) {
            ids.AddClone(idAttribute);
        }
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence shapeNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
        // Each id is tried against all five automatic-style kinds. A node found by more than one
        // lookup is added more than once here.
        for (int idIndex = 0; idIndex < ids.Count; idIndex++) {
            string id = ids[idIndex].Value;
            foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticStyle(runtime, context, id)) {
                shapeNodes.AddClone(node);
            }
            foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticListStyle(runtime, context, id)) {
                shapeNodes.AddClone(node);
            }
            foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticPageLayout(runtime, context, id)) {
                shapeNodes.AddClone(node);
            }
            foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticDateStyle(runtime, context, id)) {
                shapeNodes.AddClone(node);
            }
            foreach (System.Xml.XPath.XPathNavigator node in LookupAutomaticTimeStyle(runtime, context, id)) {
                shapeNodes.AddClone(node);
            }
        }
        // Sorting into document order and dropping duplicates is required. The union below merges
        // its inputs assuming each is already ordered and distinct.
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> sortedShapeNodes = runtime.DocOrderDistinct(shapeNodes);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence graphicProperties = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
        // A null data source leaves graphicProperties empty, so only the automatic styles from the
        // content document are used.
        System.Xml.XPath.XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-shapes.xsl");
        if ((stylesDocument != null)) {
            System.Xml.XPath.XPathNavigator nameAttribute = null;
            System.Xml.Xsl.Runtime.ElementContentIterator officeStyles = new System.Xml.Xsl.Runtime.ElementContentIterator();
            // Walks three levels of named child elements and keeps each style whose name attribute
            // equals one of the ids.
            officeStyles.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (officeStyles.MoveNext()) {
                System.Xml.Xsl.Runtime.ElementContentIterator styles = new System.Xml.Xsl.Runtime.ElementContentIterator();
                styles.Create(officeStyles.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                while (styles.MoveNext()) {
                    System.Xml.Xsl.Runtime.ElementContentIterator properties = new System.Xml.Xsl.Runtime.ElementContentIterator();
                    properties.Create(styles.Current, runtime.GetAtomizedName(33), runtime.GetAtomizedName(8));
                    while (properties.MoveNext()) {
                        nameAttribute = SyncToNavigator(nameAttribute, properties.Current);
                        if (nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                            for (int idIndex = 0; idIndex < ids.Count; idIndex++) {
                                if (string.Equals(nameAttribute.Value, ids[idIndex].Value)) {
                                    graphicProperties.AddClone(properties.Current);
                                    // Stops after the first matching id so a style is added once.
                                    // Its results then stay in document order without duplicates,
                                    // as the union expects.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        // The shapetype id must match the '#'-prefixed type reference on v:shape below. Renaming
        // one without the other leaves the shape without a type.
        output.WriteStartElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_t32");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("coordsize");
        output.WriteStringUnchecked("21600,21600");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("o", "spt", "urn:schemas-microsoft-com:office:office");
        output.WriteStringUnchecked("32");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("o", "oned", "urn:schemas-microsoft-com:office:office");
        output.WriteStringUnchecked("t");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("path");
        // The path runs from the origin to the far corner of the 21600,21600 coordsize space, so
        // the line spans its whole box.
        output.WriteStringUnchecked("m,l21600,21600e");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("filled");
        output.WriteStringUnchecked("f");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("arrowok");
        output.WriteStringUnchecked("t");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("fillok");
        output.WriteStringUnchecked("f");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("o", "connecttype", "urn:schemas-microsoft-com:office:office");
        output.WriteStringUnchecked("none");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
        output.WriteStartElementUnchecked("o", "lock", "urn:schemas-microsoft-com:office:office");
        output.WriteStartAttributeUnchecked("v", "ext", "urn:schemas-microsoft-com:vml");
        output.WriteStringUnchecked("edit");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("shapetype");
        output.WriteStringUnchecked("t");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("o", "lock", "urn:schemas-microsoft-com:office:office");
        output.WriteEndElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
        output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("id");
        output.WriteStringUnchecked("_x0000_s1026");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("#_x0000_t32");
        output.WriteEndAttributeUnchecked();
        System.Xml.Xsl.Runtime.ElementContentIterator titleCheck = new System.Xml.Xsl.Runtime.ElementContentIterator();
        // This only tests whether any such child exists. The alt attribute has to be written
        // before the shape gets any content.
        titleCheck.Create(context, runtime.GetAtomizedName(132), runtime.GetAtomizedName(127));
        if (titleCheck.MoveNext()) {
            output.WriteStartAttributeUnchecked("alt");
            string altText = "";
            System.Xml.Xsl.Runtime.ElementContentIterator titles = new System.Xml.Xsl.Runtime.ElementContentIterator();
            titles.Create(context, runtime.GetAtomizedName(132), runtime.GetAtomizedName(127));
            while (titles.MoveNext()) {
                System.Xml.Xsl.Runtime.ContentIterator titleContent = new System.Xml.Xsl.Runtime.ContentIterator();
                titleContent.Create(titles.Current);
                // Takes the first child node of the first such child that has one. If none has
                // content, alt is written as an empty string.
                if (titleContent.MoveNext()) {
                    altText = titleContent.Current.Value;
                    break;
                }
            }
            output.WriteStringUnchecked(altText);
            output.WriteEndAttributeUnchecked();
        }
        // The three helpers write into one style attribute, so they must emit text only. Their
        // order is the order of the declarations in the value.
        output.WriteStartAttributeUnchecked("style");
        WriteShapeBoxStyle(runtime, context, context);
        // Union builds a fresh sequence on every call, so each helper gets its own copy of the
        // merged style nodes.
        WriteShapeZIndexAndVisibility(runtime, Union(runtime, sortedShapeNodes, graphicProperties), System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null, context));
        WriteShapeRelativePosition(runtime, context, Union(runtime, sortedShapeNodes, graphicProperties), System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null, context));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("o", "connectortype", "urn:schemas-microsoft-com:office:office");
        output.WriteStringUnchecked("straight");
        output.WriteEndAttributeUnchecked();
        WriteLineEndPoints(runtime, context, Union(runtime, sortedShapeNodes, graphicProperties));
        WriteShapePaintAttributes(runtime, Union(runtime, sortedShapeNodes, graphicProperties));
        WriteVmlWrap(runtime, context, Union(runtime, sortedShapeNodes, graphicProperties));
        WriteVmlShadow(runtime, Union(runtime, sortedShapeNodes, graphicProperties));
        // Closes v:shape, then w:pict, then w:r, matching the order in which they were opened.
        output.WriteEndElement();
        output.WriteEndElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Merges two node lists into one sequence in document order without duplicates. Both inputs
    /// must already be ordered and distinct.
    /// </summary>
    private static System.Xml.Xsl.Runtime.XmlQueryNodeSequence Union(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> left, System.Xml.Xsl.Runtime.XmlQueryNodeSequence right) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence result = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
        System.Xml.Xsl.Runtime.UnionIterator union = new System.Xml.Xsl.Runtime.UnionIterator();
        union.Create(runtime);
        int leftIndex = -1;
        int rightIndex = -1;
        System.Xml.Xsl.Runtime.SetIteratorResult step = System.Xml.Xsl.Runtime.SetIteratorResult.NeedLeftNode;
        while (step != System.Xml.Xsl.Runtime.SetIteratorResult.NoMoreNodes) {
            // When the iterator asks to restart the right side, reading begins again from its
            // first node.
            if (step == System.Xml.Xsl.Runtime.SetIteratorResult.InitRightIterator) {
                rightIndex = -1;
            }
            // A null node tells the iterator that the requested side is exhausted.
            System.Xml.XPath.XPathNavigator next = null;
            if (step == System.Xml.Xsl.Runtime.SetIteratorResult.NeedLeftNode) {
                leftIndex++;
                if (leftIndex < left.Count) {
                    next = left[leftIndex];
                }
            }
            else if (step == System.Xml.Xsl.Runtime.SetIteratorResult.InitRightIterator || step == System.Xml.Xsl.Runtime.SetIteratorResult.NeedRightNode) {
                rightIndex++;
                if (rightIndex < right.Count) {
                    next = right[rightIndex];
                }
            }
            else {
                // Any other result means the iterator holds a node ready to be kept.
                result.AddClone(union.Current);
            }
            step = union.MoveNext(next);
        }
        return result;
    }
}

#pragma warning restore 1591
