public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Writes the p:spPr element for a master-page frame and then its p:txBody. The shape
    /// properties hold, in order: the transform, a plain rectangle geometry, any fill and line
    /// found through the style item whose attribute 40 matches the node's own name, and the extra
    /// line properties from WriteMasterPlaceholderLine. The style item is looked for first under
    /// sections named by atomized name 39 and, only if none matches there, under sections named by
    /// atomized name 44. If neither search matches, no fill or line is written from that lookup.
    /// </summary>
    private static void WriteMasterTitleSpPrAndText(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, string FrameCount, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator var_pos, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, double smId, double vmlPageNo, System.Xml.XPath.XPathNavigator dpName) {
        System.Xml.XPath.XPathNavigator nameNav = default;
        System.Xml.XPath.XPathNavigator rootNav = default;
        System.Xml.XPath.XPathNavigator itemNav = default;
        System.Xml.XPath.XPathNavigator linkedRootNav = default;
        System.Xml.XPath.XPathNavigator linkedItemNav = default;
        System.Xml.XPath.XPathNavigator parentNav = default;
        System.Xml.Xsl.Runtime.ElementContentIterator documents = default;
        System.Xml.Xsl.Runtime.ElementContentIterator sections = default;
        System.Xml.Xsl.Runtime.ElementContentIterator items = default;
        System.Xml.Xsl.Runtime.ElementContentIterator linkedDocuments = default;
        System.Xml.Xsl.Runtime.ElementContentIterator linkedSections = default;
        System.Xml.Xsl.Runtime.ElementContentIterator linkedItems = default;
        System.Xml.Xsl.Runtime.ElementContentIterator children = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence positionSequence = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        // The namespace declarations go on spPr itself, so every child written below, including
        // those from called methods, can use the a and r prefixes.
        output.WriteStartElement("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The transform is the first child of spPr and must come before the geometry written next;
        // both extra arguments are passed as empty strings.
        WriteShapeTransform(x, y, "", "");
        // A preset "rect" geometry with an empty adjust-value list is always written, whatever the
        // source frame says about its shape.
        output.WriteStartElement("a", "prstGeom", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("prst");
        output.WriteStringUnchecked("rect");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "avLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "avLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElement();
        nameNav = SyncToNavigator(nameNav, y);
        // styleName holds the node's attribute under atomized names 27/26, or an empty string when
        // the attribute is missing; both searches below compare item names against this value.
        System.Xml.XPath.XPathNavigator styleName = x.TextRtfConstruction(!nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26)) ? "" : nameNav.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");

        // Existence pass: the flag stops all three loops as soon as one item matches, so it only
        // decides which branch runs and writes nothing.
        bool foundInFirstSection = false;
        rootNav = SyncToNavigator(rootNav, y);
        rootNav.MoveToRoot();
        documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
        while (!foundInFirstSection && documents.MoveNext()) {
            sections.Create(documents.Current, x.GetAtomizedName(39), x.GetAtomizedName(1));
            while (!foundInFirstSection && sections.MoveNext()) {
                items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                while (!foundInFirstSection && items.MoveNext()) {
                    itemNav = SyncToNavigator(itemNav, items.Current);
                    // An item counts as a match only if it has attribute 40 and its value equals
                    // styleName exactly (case-sensitive, no trimming).
                    foundInFirstSection = itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(itemNav.Value, styleName.Value);
                }
            }
        }

        // The full pass repeats the same walk without stopping early, so every matching item in
        // the first section kind is handled, not only the first.
        if (foundInFirstSection) {
            rootNav = SyncToNavigator(rootNav, y);
            rootNav.MoveToRoot();
            documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
            // The documents iterator is re-created from the root so that this walk starts over
            // from the first document.
            while (documents.MoveNext()) {
                sections.Create(documents.Current, x.GetAtomizedName(39), x.GetAtomizedName(1));
                while (sections.MoveNext()) {
                    items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                    while (items.MoveNext()) {
                        itemNav = SyncToNavigator(itemNav, items.Current);
                        // Same match rule as the existence pass; the branch runs for each item
                        // that satisfies it.
                        if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(itemNav.Value, styleName.Value)) {
                            // From the matched item the walk goes back to the root of that item's
                            // document and searches the second section kind for the style it
                            // names.
                            linkedRootNav = SyncToNavigator(linkedRootNav, items.Current);
                            linkedRootNav.MoveToRoot();
                            linkedDocuments.Create(linkedRootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                            while (linkedDocuments.MoveNext()) {
                                // This inner walk goes through the sections under atomized name
                                // 44, not those under 39 that held the matched item.
                                linkedSections.Create(linkedDocuments.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                                while (linkedSections.MoveNext()) {
                                    linkedItems.Create(linkedSections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                                    while (linkedItems.MoveNext()) {
                                        linkedItemNav = SyncToNavigator(linkedItemNav, linkedItems.Current);
                                        // Items without attribute 40 are skipped here, before the
                                        // matched item's attribute is read.
                                        if (linkedItemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                            string linkedName = linkedItemNav.Value;
                                            // parentNav is synced to the outer matched item, not
                                            // the inner one, so its attribute 41 names the style
                                            // to look for.
                                            parentNav = SyncToNavigator(parentNav, items.Current);
                                            // If the outer item lacks attribute 41 the comparison
                                            // is against an empty string, so only inner items
                                            // whose attribute 40 is empty would qualify. Example:
                                            // outer attribute 41 "X" selects inner items whose
                                            // attribute 40 is "X".
                                            if (string.Equals(linkedName, x.TextRtfConstruction(!parentNav.MoveToAttribute(x.GetAtomizedName(41), x.GetAtomizedName(6)) ? "" : parentNav.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                                                // Each child element under atomized name 37 of the
                                                // selected inner item contributes its own fill and
                                                // line output.
                                                children.Create(linkedItems.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                                while (children.MoveNext()) {
                                                    // The sequence is rebuilt from var_pos for every
                                                    // child and passed to WritePlaceholderFillAndLine
                                                    // together with that child.
                                                    positionSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(positionSequence, var_pos);
                                                    WritePlaceholderFillAndLine(x, children.Current, positionSequence, "", "");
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
        } else {
            // Reached only when no item in the first section kind matched styleName; the second
            // section kind is then searched directly.
            bool foundInSecondSection = false;
            rootNav = SyncToNavigator(rootNav, y);
            rootNav.MoveToRoot();
            documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (!foundInSecondSection && documents.MoveNext()) {
                // Sections here are those under atomized name 44, the same kind used by the inner
                // walk of the first branch.
                sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                while (!foundInSecondSection && sections.MoveNext()) {
                    items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                    while (!foundInSecondSection && items.MoveNext()) {
                        itemNav = SyncToNavigator(itemNav, items.Current);
                        foundInSecondSection = itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(itemNav.Value, styleName.Value);
                    }
                }
            }

            // When this second search also fails, spPr gets no fill or line from a style item,
            // only what the next call may add.
            if (foundInSecondSection) {
                rootNav = SyncToNavigator(rootNav, y);
                rootNav.MoveToRoot();
                documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                    while (sections.MoveNext()) {
                        items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                        while (items.MoveNext()) {
                            itemNav = SyncToNavigator(itemNav, items.Current);
                            // Unlike the first branch, a match here is used directly: there is no
                            // further lookup through attribute 41.
                            if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(itemNav.Value, styleName.Value)) {
                                // Every child element under atomized name 37 of every matching
                                // item is passed on, in document order.
                                children.Create(items.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                while (children.MoveNext()) {
                                    positionSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(positionSequence, var_pos);
                                    WritePlaceholderFillAndLine(x, children.Current, positionSequence, "", "");
                                }
                            }
                        }
                    }
                }
            }
        }
        // WriteMasterPlaceholderLine runs before spPr is closed, so whatever it writes lands inside spPr after prstGeom.
        WriteMasterPlaceholderLine(x, y, styleName, FrameCount, masterPageName, var_pos, dpName, vmlPageNo, smId, slideMasterName);
        // Closing spPr here makes txBody, written next, a sibling of spPr rather than a child of
        // it.
        output.WriteEndElement();
        // The text body is written for every frame, whether or not any style lookup above matched.
        WriteMasterFrameTextBody(x, y, dpName, vmlPageNo, smId, slideMasterName, var_pos, masterPageName, FrameCount);
    }

    /// <summary>
    /// Forwards to WriteMasterPlaceholderTextBody unchanged apart from the parameter order.
    /// </summary>
    private static void WriteMasterFrameTextBody(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator dpName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Xml.XPath.XPathNavigator var_pos, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, string FrameCount) {
        // No work is done here, so callers of either method get the same output.
        WriteMasterPlaceholderTextBody(x, y, FrameCount, masterPageName, var_pos, dpName, vmlPageNo, smId, slideMasterName);
    }

    /// <summary>
    /// Writes p:txBody. The master names and this node's own name go to WriteMasterBodyPropertiesAndListStyle first. The class
    /// attribute then picks title or outline handling, and a class containing neither leaves only
    /// what WriteMasterBodyPropertiesAndListStyle wrote.
    /// </summary>
    private static void WriteMasterPlaceholderTextBody(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, string FrameCount, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator var_pos, System.Xml.XPath.XPathNavigator dpName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nameSequence = default;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence outlineNameSequence = default;
        System.Xml.XPath.XPathNavigator nameNav = default;
        System.Xml.XPath.XPathNavigator classNav = default;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
        output.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        // The master names are turned into an item list so they can be handed on as a generic
        // sequence argument.
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> masterItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(slideMasterName);
        // nameSequence holds a copy of the node's name attribute (atomized names 27/26), or stays
        // empty when the attribute is missing; the callee gets an empty sequence in that case.
        nameSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nameSequence);
        nameNav = SyncToNavigator(nameNav, y);
        if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26))) {
            nameSequence.AddClone(nameNav);
        }
        // Body properties and list style are written before any paragraph, so they always come
        // first inside txBody.
        WriteMasterBodyPropertiesAndListStyle(x, y, masterItems, nameSequence);
        classNav = SyncToNavigator(classNav, y);
        // The class test is a substring check, so a class of "subtitle" also takes the title
        // branch. When the class contains both "title" and "outline", title wins because it is
        // tested first.
        if (classNav.MoveToAttribute(x.GetAtomizedName(119), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(classNav.Value, "title")) {
            WriteMasterTitlePromptParagraph(x, y, slideMasterName);
        } else {
            // classNav is synced to y again because a successful MoveToAttribute above may have
            // left it on the attribute.
            classNav = SyncToNavigator(classNav, y);
            if (classNav.MoveToAttribute(x.GetAtomizedName(119), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(classNav.Value, "outline")) {
                // The name sequence is built again here, using the same rule as before, for the
                // outline writer.
                outlineNameSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(outlineNameSequence);
                nameNav = SyncToNavigator(nameNav, y);
                if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26))) {
                    outlineNameSequence.AddClone(nameNav);
                }
                WriteMasterOutlinePlaceholderText(x, y, outlineNameSequence, slideMasterName);
            }
        }
        // Closes txBody; when the class attribute is missing or matches neither word, txBody holds
        // only the properties and list style.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes line properties for a title or outline frame from the first child element (atomized
    /// name 37) of a style item found in the sections under atomized name 44. The class attribute
    /// picks title or outline handling. The node's name then picks the lookup key: when the name
    /// contains the same word, the item must carry exactly that name; otherwise the key is the
    /// first master name plus "-title" or "-outline1". At most one child is written, after which
    /// the method returns; with no match, or a class that contains neither word, nothing is
    /// written.
    /// </summary>
    private static void WriteMasterPlaceholderLine(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator prId, string FrameCount, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> masterPageName, System.Xml.XPath.XPathNavigator var_pos, System.Xml.XPath.XPathNavigator dpName, double vmlPageNo, double smId, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName) {
        System.Xml.XPath.XPathNavigator classNav = default;
        System.Xml.XPath.XPathNavigator nameNav = default;
        System.Xml.XPath.XPathNavigator rootNav = default;
        System.Xml.XPath.XPathNavigator itemNav = default;
        System.Xml.Xsl.Runtime.ElementContentIterator documents = default;
        System.Xml.Xsl.Runtime.ElementContentIterator sections = default;
        System.Xml.Xsl.Runtime.ElementContentIterator items = default;
        System.Xml.Xsl.Runtime.ElementContentIterator children = default;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence argument = default;
        int position;
        classNav = SyncToNavigator(classNav, y);
        if (classNav.MoveToAttribute(x.GetAtomizedName(119), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(classNav.Value, "title")) {
            nameNav = SyncToNavigator(nameNav, y);
            // This second test is also a substring test, and it is on the name, not the class.
            if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nameNav.Value, "title")) {
                // position counts children across all matching items; it is reset for each branch
                // so the first child found gets position 1.
                position = 0;
                rootNav = SyncToNavigator(rootNav, y);
                rootNav.MoveToRoot();
                documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                    while (sections.MoveNext()) {
                        items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                        while (items.MoveNext()) {
                            itemNav = SyncToNavigator(itemNav, items.Current);
                            if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                nameNav = SyncToNavigator(nameNav, y);
                                // Items without attribute 40 are skipped; a match needs exact
                                // equality with the node's name, unlike the substring tests above.
                                if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26)) && string.Equals(itemNav.Value, nameNav.Value)) {
                                    children.Create(items.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                    while (children.MoveNext()) {
                                        position++;
                                        // The return below means position never passes 1. A
                                        // matching item with no children leaves position at 0, so
                                        // the search goes on to the next matching item.
                                        if (position == 1) {
                                            // The argument is a one-item sequence holding an
                                            // atomic value built from an empty string; the same
                                            // argument is passed in each of the four branches.
                                            argument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(argument, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, x));
                                            WriteShapeLineProperties(x, children.Current, argument);
                                            // Returning here stops all enclosing loops at once, so
                                            // later matching items or children are never written.
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } else {
                position = 0;
                rootNav = SyncToNavigator(rootNav, y);
                rootNav.MoveToRoot();
                documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                    while (sections.MoveNext()) {
                        items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                        while (items.MoveNext()) {
                            itemNav = SyncToNavigator(itemNav, items.Current);
                            if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                string itemName = itemNav.Value;
                                // The key is the first master name followed by "-title"; with an
                                // empty master list it is just "-title". Example: master name "M1"
                                // gives the key "M1-title".
                                if (string.Equals(itemName, x.TextRtfConstruction(string.Concat(slideMasterName.Count > 0 ? slideMasterName[0].Value : "", "-title"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                                    children.Create(items.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                    while (children.MoveNext()) {
                                        position++;
                                        if (position == 1) {
                                            argument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(argument, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, x));
                                            WriteShapeLineProperties(x, children.Current, argument);
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        } else {
            // classNav is synced to y again because the title test may have moved it onto the
            // class attribute.
            classNav = SyncToNavigator(classNav, y);
            // Reached only when the class does not contain "title", so "outline" handling never
            // overrides title handling.
            if (classNav.MoveToAttribute(x.GetAtomizedName(119), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(classNav.Value, "outline")) {
                nameNav = SyncToNavigator(nameNav, y);
                // As in the title branch, a name containing "outline" means the item is looked up
                // by the node's own name.
                if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nameNav.Value, "outline")) {
                    position = 0;
                    rootNav = SyncToNavigator(rootNav, y);
                    rootNav.MoveToRoot();
                    documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                    while (documents.MoveNext()) {
                        sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                        while (sections.MoveNext()) {
                            items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                            while (items.MoveNext()) {
                                itemNav = SyncToNavigator(itemNav, items.Current);
                                if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                    nameNav = SyncToNavigator(nameNav, y);
                                    if (nameNav.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(26)) && string.Equals(itemNav.Value, nameNav.Value)) {
                                        children.Create(items.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                        while (children.MoveNext()) {
                                            position++;
                                            if (position == 1) {
                                                argument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(argument, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, x));
                                                WriteShapeLineProperties(x, children.Current, argument);
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } else {
                    // Fallback for outline frames whose name lacks "outline": the key is built
                    // from the first master name.
                    position = 0;
                    rootNav = SyncToNavigator(rootNav, y);
                    rootNav.MoveToRoot();
                    documents.Create(rootNav, x.GetAtomizedName(43), x.GetAtomizedName(1));
                    while (documents.MoveNext()) {
                        sections.Create(documents.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
                        while (sections.MoveNext()) {
                            items.Create(sections.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                            while (items.MoveNext()) {
                                itemNav = SyncToNavigator(itemNav, items.Current);
                                if (itemNav.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6))) {
                                    string itemName = itemNav.Value;
                                    // The key is the first master name followed by "-outline1";
                                    // with an empty master list it is "-outline1". Example: master
                                    // name "M1" gives "M1-outline1".
                                    if (string.Equals(itemName, x.TextRtfConstruction(string.Concat(slideMasterName.Count > 0 ? slideMasterName[0].Value : "", "-outline1"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl").Value)) {
                                        children.Create(items.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                                        while (children.MoveNext()) {
                                            position++;
                                            if (position == 1) {
                                                argument = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(argument, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, x));
                                                WriteShapeLineProperties(x, children.Current, argument);
                                                return;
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
}
