/*
 * Converts OpenDocument line and border settings into DrawingML line elements, writing straight to
 * the XmlQueryRuntime output. WriteShapeLineProperties builds one a:ln element. It takes the w
 * attribute from the shape node y, or otherwise from property elements of a style in styles.xml
 * picked by comparing names with parentStyle. It then searches stroke elements in styles.xml twice
 * to decide whether cap is written, and finally passes y and parentStyle to WriteLineFill and
 * WriteLineDashJoinAndEnds. WriteTableCellBorders writes the six cell border elements in a fixed
 * order and delegates the four sides to WriteCellBorderLine.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// Writes the a:ln outline of a shape from its own attributes. When the shape has no width
    /// attribute, the width comes from the parent style in styles.xml. The cap attribute is written
    /// only for a matching stroke style whose value is "round". Attributes go first, then the child
    /// content from WriteLineFill and WriteLineDashJoinAndEnds.
    /// </summary>
    private static void WriteShapeLineProperties(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> parentStyle)
    {
        // Base URI passed to StartRtfConstruction and to every GetDataSource call, so relative
        // data sources such as styles.xml resolve against it.
        const string baseUri = "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl";
        // Local copy of the writer; StartRtfConstruction and EndRtfConstruction reassign it
        // through their out parameter, so writes below go to whichever target is current at that
        // moment.
        XmlQueryOutput __output = x.Output;
        __output.WriteStartElement("a", "ln", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // These prefixes are declared on a:ln so child content written by the helper methods can
        // use them without redeclaring.
        __output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // Each holder starts at its default value and is then filled through SyncToNavigator,
        // CreateOrReuse or Create, so later passes reuse the same navigator and sequence objects
        // instead of allocating new ones.
        XPathNavigator current = default (XPathNavigator);
        XPathNavigator widthSource = default (XPathNavigator);
        XmlQueryItemSequence emptyString = default (XmlQueryItemSequence);
        XmlQueryItemSequence unit = default (XmlQueryItemSequence);
        XmlQueryNodeSequence styleNames = default (XmlQueryNodeSequence);
        XmlQueryNodeSequence widthAttribute = default (XmlQueryNodeSequence);
        XmlQueryNodeSequence widthRtf = default (XmlQueryNodeSequence);
        XmlQueryNodeSequence strokeStyles = default (XmlQueryNodeSequence);
        ElementContentIterator documentElements = default (ElementContentIterator);
        ElementContentIterator styleContainers = default (ElementContentIterator);
        ElementContentIterator styleElements = default (ElementContentIterator);
        ElementContentIterator properties = default (ElementContentIterator);
        ElementContentIterator strokeElements = default (ElementContentIterator);

        // SyncToNavigator positions current on y. A successful MoveToAttribute leaves current on
        // the attribute rather than the element, which is why it is synced to y again before the
        // stroke lookup.
        current = SyncToNavigator(current, y);
        // First branch: the shape carries the attribute itself, so exactly one w attribute comes
        // from y and styles.xml is not read for the width.
        if (current.MoveToAttribute(x.GetAtomizedName(68), x.GetAtomizedName(12))) {
            __output.WriteStartAttributeUnchecked("w");
            // The "cm" unit goes to WriteLengthInEmu as a one-item sequence; CreateOrReuse refills
            // the existing sequence object when there is one.
            unit = XmlQueryItemSequence.CreateOrReuse(unit, (XPathItem)XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
            // Keeping the previous fragment sequence lets CreateOrReuse below recycle its storage
            // for the new fragment.
            XmlQueryNodeSequence previousRtf = widthRtf;
            // WriteLengthInUnit renders the width into a temporary tree fragment rather than into the w
            // attribute. StartRtfConstruction swaps __output to that fragment until
            // EndRtfConstruction restores it.
            x.StartRtfConstruction(baseUri, out __output);
            widthAttribute = XmlQueryNodeSequence.CreateOrReuse(widthAttribute);
            // A second navigator is used so the attribute value copied into widthAttribute does
            // not depend on where current was left.
            widthSource = SyncToNavigator(widthSource, y);
            if (widthSource.MoveToAttribute(x.GetAtomizedName(68), x.GetAtomizedName(12))) {
                widthAttribute.AddClone(widthSource);
            }
            // When the attribute is missing, widthAttribute stays empty and WriteLengthInUnit still runs with an
            // empty sequence. This cannot happen here, because the check above already passed.
            WriteLengthInUnit(x, "", widthAttribute);
            // EndRtfConstruction returns the finished fragment and resets __output to the w
            // attribute being written, so WriteLengthInEmu writes into w and not into the
            // fragment.
            widthRtf = XmlQueryNodeSequence.CreateOrReuse(previousRtf, x.EndRtfConstruction(out __output));
            // WriteLengthInEmu receives the "cm" unit together with the rendered fragment, and its output
            // becomes the value of w.
            WriteLengthInEmu(x, unit, widthRtf);
            __output.WriteEndAttributeUnchecked();
        }
        else {
            // Second branch: y has no such attribute, so the width may come from styles.xml, but
            // only when the comparison of parentStyle against an empty-string sequence below
            // succeeds.
            emptyString = XmlQueryItemSequence.CreateOrReuse(emptyString, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, x));
            if (x.XsltFunctions.EqualityOperator(1d, parentStyle, (IList<XPathItem>)emptyString)) {
                // When styles.xml cannot be loaded, GetDataSource returns null and a:ln gets no w
                // attribute at all.
                XPathNavigator stylesDocument = x.ExternalContext.GetDataSource("styles.xml", baseUri);
                if (stylesDocument != null) {
                    // Three nested element iterators walk from the document root down to style
                    // elements; each Create restarts its iterator under the current parent.
                    documentElements.Create(stylesDocument, x.GetAtomizedName(43), x.GetAtomizedName(1));
                    while (documentElements.MoveNext()) {
                        styleContainers.Create(documentElements.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                        while (styleContainers.MoveNext()) {
                            styleElements.Create(styleContainers.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                            while (styleElements.MoveNext()) {
                                // styleNames is emptied for every style element, so it holds at
                                // most that element's own name attribute and nothing left over
                                // from an earlier element.
                                styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
                                current = SyncToNavigator(current, styleElements.Current);
                                if (current.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                    styleNames.AddClone(current);
                                }
                                // Style elements that fail the name comparison against parentStyle
                                // are skipped; only the ones that pass have their property
                                // children read.
                                if (!x.XsltFunctions.EqualityOperator(0d, (IList<XPathItem>)styleNames, parentStyle)) {
                                    continue;
                                }
                                properties.Create(styleElements.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                // Each property child of an accepted style writes its own w
                                // attribute, so the number of w attributes follows the number of
                                // property elements visited.
                                while (properties.MoveNext()) {
                                    current = SyncToNavigator(current, properties.Current);
                                    // Same rendering path as the first branch, only fed from the
                                    // property element instead of y.
                                    if (current.MoveToAttribute(x.GetAtomizedName(68), x.GetAtomizedName(12))) {
                                        __output.WriteStartAttributeUnchecked("w");
                                        unit = XmlQueryItemSequence.CreateOrReuse(unit, (XPathItem)XmlILStorageConverter.StringToAtomicValue("cm", 1, x));
                                        XmlQueryNodeSequence previousRtf = widthRtf;
                                        x.StartRtfConstruction(baseUri, out __output);
                                        widthAttribute = XmlQueryNodeSequence.CreateOrReuse(widthAttribute);
                                        widthSource = SyncToNavigator(widthSource, properties.Current);
                                        if (widthSource.MoveToAttribute(x.GetAtomizedName(68), x.GetAtomizedName(12))) {
                                            widthAttribute.AddClone(widthSource);
                                        }
                                        WriteLengthInUnit(x, "", widthAttribute);
                                        widthRtf = XmlQueryNodeSequence.CreateOrReuse(previousRtf, x.EndRtfConstruction(out __output));
                                        WriteLengthInEmu(x, unit, widthRtf);
                                        __output.WriteEndAttributeUnchecked();
                                    }
                                    else {
                                        // A property element without the attribute gives w the
                                        // literal value "0".
                                        __output.WriteStartAttributeUnchecked("w");
                                        __output.WriteStringUnchecked("0");
                                        __output.WriteEndAttributeUnchecked();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Re-sync, because the width branches left current on an attribute or on a styles.xml
        // node.
        current = SyncToNavigator(current, y);
        if (current.MoveToAttribute(x.GetAtomizedName(69), x.GetAtomizedName(9))) {
            // strokeStyles ends up with zero or one item: the shape's own stroke attribute, copied
            // so it survives later moves of current.
            strokeStyles = XmlQueryNodeSequence.CreateOrReuse(strokeStyles);
            current = SyncToNavigator(current, y);
            if (current.MoveToAttribute(x.GetAtomizedName(69), x.GetAtomizedName(9))) {
                strokeStyles.AddClone(current);
            }

            // First pass: styleFound becomes true at the first stroke element in styles.xml whose
            // name attribute equals a value in strokeStyles. The !styleFound guards end all three
            // loops at once. Example: shape value "Dash1" and a stroke element named "Dash1" end
            // the search there.
            bool styleFound = false;
            XPathNavigator stylesDocument = x.ExternalContext.GetDataSource("styles.xml", baseUri);
            if (stylesDocument != null) {
                documentElements.Create(stylesDocument, x.GetAtomizedName(43), x.GetAtomizedName(1));
                while (!styleFound && documentElements.MoveNext()) {
                    styleContainers.Create(documentElements.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                    while (!styleFound && styleContainers.MoveNext()) {
                        strokeElements.Create(styleContainers.Current, x.GetAtomizedName(69), x.GetAtomizedName(9));
                        while (!styleFound && strokeElements.MoveNext()) {
                            current = SyncToNavigator(current, strokeElements.Current);
                            if (current.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9))) {
                                for (int i = 0; i < strokeStyles.Count; i++) {
                                    // string.Equals compares ordinally and case-sensitively, so
                                    // "dash1" does not match "Dash1".
                                    if (string.Equals(current.Value, strokeStyles[i].Value)) {
                                        styleFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (styleFound) {
                bool roundCap = false;
                // Second pass: styles.xml is fetched again and searched from the start with the
                // same name test, this time for the cap value.
                stylesDocument = x.ExternalContext.GetDataSource("styles.xml", baseUri);
                if (stylesDocument != null) {
                    documentElements.Create(stylesDocument, x.GetAtomizedName(43), x.GetAtomizedName(1));
                    while (!roundCap && documentElements.MoveNext()) {
                        styleContainers.Create(documentElements.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                        while (!roundCap && styleContainers.MoveNext()) {
                            strokeElements.Create(styleContainers.Current, x.GetAtomizedName(69), x.GetAtomizedName(9));
                            // Unlike the first pass, finding a matching element whose cap value is
                            // not "round" does not end the search; only roundCap does, so a later
                            // element with the same name can still set it.
                            while (!roundCap && strokeElements.MoveNext()) {
                                current = SyncToNavigator(current, strokeElements.Current);
                                if (!current.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9))) {
                                    continue;
                                }
                                bool matched = false;
                                for (int i = 0; i < strokeStyles.Count; i++) {
                                    if (string.Equals(current.Value, strokeStyles[i].Value)) {
                                        matched = true;
                                        break;
                                    }
                                }
                                if (!matched) {
                                    continue;
                                }
                                // widthSource is reused here only as a spare navigator; it reads a
                                // different attribute of the matched stroke element.
                                widthSource = SyncToNavigator(widthSource, strokeElements.Current);
                                // The check is exact: "Round" or " round" leaves roundCap false
                                // and no cap attribute is written.
                                if (widthSource.MoveToAttribute(x.GetAtomizedName(38), x.GetAtomizedName(9)) && string.Equals(widthSource.Value, "round")) {
                                    roundCap = true;
                                }
                            }
                        }
                    }
                }
                // When no matching stroke element has "round", a:ln gets no cap attribute at all.
                if (roundCap) {
                    __output.WriteStartAttributeUnchecked("cap");
                    __output.WriteStringUnchecked("rnd");
                    __output.WriteEndAttributeUnchecked();
                }
            }
        }

        // Child content is written last. Once WriteLineFill or WriteLineDashJoinAndEnds start element content, no further attribute
        // can be added to a:ln.
        WriteLineFill(x, y, parentStyle, "", "standard");
        WriteLineDashJoinAndEnds(x, y, parentStyle);
        // Closes a:ln after both helpers finish, so their elements stay inside it.
        __output.WriteEndElement();
    }

    /// <summary>
    /// Writes the six border lines of a table cell. The left, right, top and bottom lines are all
    /// filled by WriteCellBorderLine with the same arguments, so all four sides come out alike. Both diagonals are
    /// always written as lines with a:noFill.
    /// </summary>
    private static void WriteTableCellBorders(XmlQueryRuntime x, XPathNavigator y, XPathNavigator parentStyle)
    {
        // Borders are written in the order left, right, top, bottom, then both diagonals, which is
        // the sequence the DrawingML table cell properties schema requires; reordering them gives
        // output that does not validate.
        XmlQueryOutput __output = x.Output;
        __output.WriteStartElement("a", "lnL", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // WriteCellBorderLine receives the same y and parentStyle for each side, so any difference
        // between the sides can only come from the element name around it.
        WriteCellBorderLine(x, y, parentStyle);
        __output.WriteEndElement();
        __output.WriteStartElement("a", "lnR", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        WriteCellBorderLine(x, y, parentStyle);
        __output.WriteEndElement();
        __output.WriteStartElement("a", "lnT", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        WriteCellBorderLine(x, y, parentStyle);
        __output.WriteEndElement();
        __output.WriteStartElement("a", "lnB", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // The bottom border is the last side delegated; the remaining two elements are built
        // inline.
        WriteCellBorderLine(x, y, parentStyle);
        __output.WriteEndElement();
        // Top-left to bottom-right diagonal. It uses the Unchecked writer calls, which skip the
        // state checks the checked calls make, so the order declarations, content start, child
        // matters here.
        __output.WriteStartElement("a", "lnTlToBr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // Ends the start tag and its declarations so the a:noFill child can follow; no attribute
        // can be added to the diagonal after this.
        __output.StartElementContentUnchecked();
        // a:noFill is written as an empty element, so the diagonal line is never drawn whatever
        // the cell style says.
        __output.WriteStartElementUnchecked("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.StartElementContentUnchecked();
        __output.WriteEndElementUnchecked("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // WriteEndElement closes the diagonal opened by the checked WriteStartElement above.
        __output.WriteEndElement();
        // Bottom-left to top-right diagonal, built the same way as the other diagonal and also
        // always a:noFill.
        __output.WriteStartElement("a", "lnBlToTr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        __output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        __output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        __output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        __output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        __output.StartElementContentUnchecked();
        __output.WriteStartElementUnchecked("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        __output.StartElementContentUnchecked();
        __output.WriteEndElementUnchecked("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // Closes the last diagonal; the output is then back at the element that was open before
        // the call.
        __output.WriteEndElement();
    }
}
