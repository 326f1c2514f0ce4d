/*
 * Writes WordprocessingML to the runtime's shared XmlQueryOutput for four jobs. It copies a
 * section's children, optionally between w:permStart and w:permEnd markers that open an editable
 * range to the "everyone" group. It checks named styles across loaded documents and climbs from
 * style to style until it can pass paragraph-like nodes to ReportDropCaps. It writes any number of
 * spaces, and it turns a node into a begin/separate/end complex field. Child content is always
 * handed to ApplyDefaultTemplates or ApplyNoteReferenceTemplates, so those templates write into
 * the same output stream. FindDropCapInStyleChain briefly redirects that output into a text
 * fragment, so its StartRtfConstruction and EndRtfConstruction calls must stay paired around the
 * writes between them.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes the children of current through ApplyDefaultTemplates. The permission markers are
    /// empty sibling elements placed before and after the children, not a wrapper, so the children
    /// stay at the same level as the markers.
    /// </summary>
    private static void WriteEditableSectionContent(XmlQueryRuntime runtime, XPathNavigator current)
    {
        XmlQueryOutput output = runtime.Output;
        int position;
        ContentIterator children = default(ContentIterator);
        int plainPosition;
        ContentIterator plainChildren = default(ContentIterator);
        // When IsLoadReadonly is true, the children are wrapped in an editable range open to everyone.
        // Otherwise the same children are copied with no markers.
        if (IsLoadReadonly(runtime))
        {
            // permStart is closed at once by the WriteEndElement below, after its edGrp attribute.
            // The range it opens only ends at the permEnd written after the loop, so these two
            // writes must stay on either side of the children.
            output.WriteStartElement("w", "permStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // Declares the same six prefixes that permEnd declares, so both markers carry
            // identical namespace declarations.
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "edGrp", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("everyone");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            position = 0;
            // ContentIterator visits every child node of current in document order, and position
            // counts them from 1, as XPath position() does.
            children.Create(current);
            while (true)
            {
                if (!children.MoveNext())
                {
                    break;
                }
                position++;
                ApplyDefaultTemplates(runtime, children.Current, XsltConvert.ToDouble(position));
            }
            // permEnd gets no attribute; only permStart carries edGrp.
            output.WriteStartElement("w", "permEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteEndElement();
        }
        else
        {
            // The plain branch uses the same 1-based numbering, so ApplyDefaultTemplates sees identical positions
            // whether or not the markers are written.
            plainPosition = 0;
            plainChildren.Create(current);
            while (true)
            {
                if (!plainChildren.MoveNext())
                {
                    break;
                }
                plainPosition++;
                ApplyDefaultTemplates(runtime, plainChildren.Current, XsltConvert.ToDouble(plainPosition));
            }
        }
    }

    /// <summary>
    /// Chooses between the same two outputs as WriteEditableSectionContent, but with the test
    /// reversed. The editable range is written only when ProtectedSections returns at least one
    /// node and IsLoadReadonly reports false.
    /// </summary>
    private static void WriteUnprotectedSectionContent(XmlQueryRuntime runtime, XPathNavigator current)
    {
        ContentIterator wrappedChildren = default(ContentIterator), plainChildren = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        int position = 0;
        int index;
        // Only the Count of this list and the loop's first pass affect the output; the values of
        // the nodes are never read.
        IList<XPathNavigator> nodes = ProtectedSections(runtime);
        index = -1;
        while (index + 1 < nodes.Count)
        {
            index++;
            position++;
            // Only the first node in the list is examined, because the loop always returns or
            // breaks on its first pass. An empty list, or a true result from IsLoadReadonly, skips straight to
            // the plain copy without the editable range.
            if (position == 1 && !IsLoadReadonly(runtime))
            {
                // Same permStart marker as in WriteEditableSectionContent, with edGrp set to
                // everyone.
                output.WriteStartElement("w", "permStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "edGrp", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("everyone");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                // wrappedPosition restarts at 1 for the children and is independent of position,
                // which only counts nodes of the protected-sections list.
                int wrappedPosition = 0;
                wrappedChildren.Create(current);
                while (true)
                {
                    if (!wrappedChildren.MoveNext())
                    {
                        break;
                    }
                    wrappedPosition++;
                    ApplyDefaultTemplates(runtime, wrappedChildren.Current, XsltConvert.ToDouble(wrappedPosition));
                }
                output.WriteStartElement("w", "permEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteEndElement();
                // Returning here skips the plain copy below, so the children are written exactly
                // once.
                return;
            }
            break;
        }
        // Reached when the list is empty or IsLoadReadonly is true; the children are then copied
        // with no markers.
        int plainPosition = 0;
        plainChildren.Create(current);
        while (true)
        {
            if (!plainChildren.MoveNext())
            {
                break;
            }
            plainPosition++;
            ApplyDefaultTemplates(runtime, plainChildren.Current, XsltConvert.ToDouble(plainPosition));
        }
    }

    /// <summary>
    /// Checks whether any name in styleName resolves through LookupStyle in the documents named by
    /// context. For each document with a match, it either passes the nodes found under the first
    /// match to ReportDropCaps, or reruns the search using an attribute of that match as the next
    /// style name.
    /// </summary>
    private static void FindDropCapInStyleChain(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> styleName,
    IList<XPathItem> context)
    {
        XmlQueryNodeSequence documents = default(XmlQueryNodeSequence), loadedDocuments = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence searchedDocuments = default(XmlQueryNodeSequence), loadedSearchedDocuments = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence parentStyles = default(XmlQueryNodeSequence), paragraphNodes = default(XmlQueryNodeSequence);
        ElementContentIterator textElements = default(ElementContentIterator), paragraphs = default(ElementContentIterator);
        XPathNavigator parentStyle = default(XPathNavigator);
        XmlQueryItemSequence comparedFile = default(XmlQueryItemSequence), stylesFile = default(XmlQueryItemSequence);
        XmlQueryOutput output = runtime.Output;
        // StartRtfConstruction redirects output into a temporary text fragment: every write until
        // EndRtfConstruction lands there instead of the real result, and the out parameter hands
        // back the writer to use meanwhile.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
        documents = XmlQueryNodeSequence.CreateOrReuse(documents);
        // Builds the document list from context. When context passes the MatchesXmlType test, it
        // becomes one string resolved against a fixed base URI; otherwise each item's value is
        // resolved against that item's own base URI. Loads that return null are skipped.
        if (runtime.MatchesXmlType(context, 2))
        {
            XPathNavigator document = runtime.ExternalContext.GetDataSource(XsltConvert.ToString(context), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
            if (document != null)
            {
                documents.AddClone(document);
            }
        }
        else
        {
            loadedDocuments = XmlQueryNodeSequence.CreateOrReuse(loadedDocuments);
            IList<XPathNavigator> items = XmlILStorageConverter.ItemsToNavigators(context);
            for (int index = 0; index < items.Count; index++)
            {
                XPathNavigator item = items[index];
                XPathNavigator document = runtime.ExternalContext.GetDataSource(item.Value, XsltFunctions.BaseUri(item));
                if (document != null)
                {
                    loadedDocuments.AddClone(document);
                }
            }
            // DocOrderDistinct drops repeated loads of the same document, so two items naming one
            // file cause it to be searched once.
            IList<XPathNavigator> distinctDocuments = runtime.DocOrderDistinct(loadedDocuments);
            for (int index = 0; index < distinctDocuments.Count; index++)
            {
                documents.AddClone(distinctDocuments[index]);
            }
        }
        IList<XPathNavigator> orderedDocuments = runtime.DocOrderDistinct(documents);
        for (int documentIndex = 0; documentIndex < orderedDocuments.Count; documentIndex++)
        {
            XPathNavigator document = orderedDocuments[documentIndex];
            XmlQueryOutput rtfOutput = output;
            // The LookupStyle results for every name in styleName are merged into one sequence in
            // document order before counting.
            DodSequenceMerge styleMatches = default(DodSequenceMerge);
            styleMatches.Create(runtime);
            for (int styleIndex = 0; styleIndex < styleName.Count; styleIndex++)
            {
                styleMatches.AddSequence(LookupStyle(runtime, document, styleName[styleIndex].Value));
            }
            // Each document appends "true" or "false" to the fragment, so the text is exactly
            // "true" only when one document loaded and it has a match. No documents yields an
            // empty string, and two documents yield for example "truetrue"; neither passes the
            // comparison below.
            rtfOutput.WriteStringUnchecked(styleMatches.MergeSequences().Count != 0 ? "true" : "false");
        }
        // EndRtfConstruction closes the fragment and restores the real output; the fragment's
        // string value decides which branch runs.
        if (string.Equals(runtime.EndRtfConstruction(out output).Value, "true"))
        {
            // The document list is rebuilt here in the same way as above, from the same context.
            searchedDocuments = XmlQueryNodeSequence.CreateOrReuse(searchedDocuments);
            if (runtime.MatchesXmlType(context, 2))
            {
                XPathNavigator document = runtime.ExternalContext.GetDataSource(XsltConvert.ToString(context), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
                if (document != null)
                {
                    searchedDocuments.AddClone(document);
                }
            }
            else
            {
                loadedSearchedDocuments = XmlQueryNodeSequence.CreateOrReuse(loadedSearchedDocuments);
                IList<XPathNavigator> items = XmlILStorageConverter.ItemsToNavigators(context);
                for (int index = 0; index < items.Count; index++)
                {
                    XPathNavigator item = items[index];
                    XPathNavigator document = runtime.ExternalContext.GetDataSource(item.Value, XsltFunctions.BaseUri(item));
                    if (document != null)
                    {
                        loadedSearchedDocuments.AddClone(document);
                    }
                }
                IList<XPathNavigator> distinctDocuments = runtime.DocOrderDistinct(loadedSearchedDocuments);
                for (int index = 0; index < distinctDocuments.Count; index++)
                {
                    searchedDocuments.AddClone(distinctDocuments[index]);
                }
            }
            IList<XPathNavigator> orderedSearchedDocuments = runtime.DocOrderDistinct(searchedDocuments);
            for (int documentIndex = 0; documentIndex < orderedSearchedDocuments.Count; documentIndex++)
            {
                XPathNavigator document = orderedSearchedDocuments[documentIndex];
                DodSequenceMerge styleMatches = default(DodSequenceMerge);
                styleMatches.Create(runtime);
                for (int styleIndex = 0; styleIndex < styleName.Count; styleIndex++)
                {
                    styleMatches.AddSequence(LookupStyle(runtime, document, styleName[styleIndex].Value));
                }
                IList<XPathNavigator> matches = styleMatches.MergeSequences();
                if (matches.Count == 0)
                {
                    continue;
                }
                // Only the first merged match, the earliest in document order, is examined
                // further.
                XPathNavigator firstMatch = matches[0];
                bool hasParagraphs = false;
                // Existence test: looks for an element of the second name under any element of the
                // first name below the first match, and stops at the first one found.
                textElements.Create(firstMatch, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
                while (!hasParagraphs && textElements.MoveNext())
                {
                    paragraphs.Create(textElements.Current, runtime.GetAtomizedName(307), runtime.GetAtomizedName(8));
                    hasParagraphs = paragraphs.MoveNext();
                }
                if (hasParagraphs)
                {
                    paragraphNodes = XmlQueryNodeSequence.CreateOrReuse(paragraphNodes);
                    // The iterator is recreated so the full walk starts again from the first child
                    // and collects every such grandchild, not just the one found above.
                    textElements.Create(firstMatch, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
                    while (textElements.MoveNext())
                    {
                        paragraphs.Create(textElements.Current, runtime.GetAtomizedName(307), runtime.GetAtomizedName(8));
                        while (paragraphs.MoveNext())
                        {
                            paragraphNodes.AddClone(paragraphs.Current);
                        }
                    }
                    // CreateOrReuse above starts paragraphNodes afresh for each document, so each
                    // ReportDropCaps call receives only this document's nodes.
                    ReportDropCaps(runtime, paragraphNodes);
                }
                else
                {
                    // With no such grandchildren, the first match's attribute is read as the next
                    // style name to search for.
                    parentStyle = SyncToNavigator(parentStyle, firstMatch);
                    if (parentStyle.MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8)))
                    {
                        // differs becomes true at the first name the attribute value does not
                        // equal. With one name in styleName this is a plain inequality: value "B"
                        // against "A" recurses, while "A" against "A" stops.
                        bool differs = false;
                        for (int styleIndex = 0; styleIndex < styleName.Count && !differs; styleIndex++)
                        {
                            differs = !string.Equals(parentStyle.Value, styleName[styleIndex].Value);
                        }
                        if (differs)
                        {
                            parentStyles = XmlQueryNodeSequence.CreateOrReuse(parentStyles);
                            parentStyles.AddClone(parentStyle);
                            // The recursion passes the attribute node as the only style name and
                            // the loaded document as current. It keeps the original context, so
                            // the next level reloads the same documents.
                            FindDropCapInStyleChain(runtime, document, parentStyles, context);
                        }
                    }
                }
            }
        }
        else
        {
            comparedFile = XmlQueryItemSequence.CreateOrReuse(comparedFile, XmlILStorageConverter.StringToAtomicValue("styles.xml", 1, runtime));
            if (runtime.XsltFunctions.EqualityOperator(1d, context, comparedFile))
            {
                stylesFile = XmlQueryItemSequence.CreateOrReuse(stylesFile, XmlILStorageConverter.StringToAtomicValue("styles.xml", 1, runtime));
                FindDropCapInStyleChain(runtime, current, styleName, stylesFile);
            }
        }
    }

    /// <summary>
    /// Writes as many characters from the string returned by spaces as count's numeric string value
    /// asks for. Counts longer than that string are split into chunks by recursing on the
    /// remainder.
    /// </summary>
    private static void WriteSpaces(XmlQueryRuntime runtime, XPathNavigator count)
    {
        XmlQueryOutput output = runtime.Output;
        // Example: if spaces yields 10 characters and count is 23, the call writes 10 and recurses
        // with 13, writes 10 more and recurses with 3, then writes the first 3, giving 23 in all.
        if (XsltConvert.ToDouble(count.Value) <= XsltConvert.ToDouble(spaces(runtime).Value.Length))
        {
            // XPath substring is 1-based, so start 1 with length count takes the first count
            // characters; a count of 0 writes an empty string.
            output.WriteString(XsltFunctions.Substring(spaces(runtime).Value, 1d, XsltConvert.ToDouble(count.Value)));
        }
        else
        {
            output.WriteString(spaces(runtime).Value);
            // The remaining count is formatted back to a string and wrapped in a text fragment
            // node, because WriteSpaces takes a navigator rather than a number.
            WriteSpaces(runtime, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(count.Value) - XsltConvert.ToDouble(spaces(runtime).Value.Length)), "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
        }
    }

    /// <summary>
    /// Writes current as a complex field of five runs (begin, instruction, separate, displayed
    /// result, end), but only when its identifier attribute is matched by one of three checks.
    /// Otherwise nothing is written, not even current's children.
    /// </summary>
    private static void WriteReferenceField(XmlQueryRuntime runtime, XPathNavigator current)
    {
        XmlQueryNodeSequence identifiers = default(XmlQueryNodeSequence);
        XPathNavigator identifier = default(XPathNavigator);
        XmlQueryNodeSequence declarations = default(XmlQueryNodeSequence);
        ElementContentIterator levelOne = default(ElementContentIterator), levelTwo = default(ElementContentIterator), levelThree = default(ElementContentIterator), levelFour = default(ElementContentIterator), levelFive = default(ElementContentIterator);
        ElementContentIterator firstReferences = default(ElementContentIterator), secondReferences = default(ElementContentIterator);
        XPathNavigator reference = default(XPathNavigator);
        ContentIterator children = default(ContentIterator);
        XmlQueryOutput output = runtime.Output;
        // identifiers holds at most one node, the attribute read from current. When that attribute
        // is absent the list stays empty, no check below can succeed, and the method returns
        // without output.
        identifiers = XmlQueryNodeSequence.CreateOrReuse(identifiers);
        identifier = SyncToNavigator(identifier, current);
        if (identifier.MoveToAttribute(runtime.GetAtomizedName(63), runtime.GetAtomizedName(21)))
        {
            identifiers.AddClone(identifier);
        }
        declarations = XmlQueryNodeSequence.CreateOrReuse(declarations);
        // Loads the styles.xml data source; when it comes back null, declarations stays empty and
        // only the first check can match.
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-bookmarks.xsl");
        if (stylesDocument != null)
        {
            // Five nested ElementContentIterator loops follow a fixed path of child element names
            // down from the document root. Only the elements at the fifth level are collected, in
            // document order.
            levelOne.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (levelOne.MoveNext())
            {
                levelTwo.Create(levelOne.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                while (levelTwo.MoveNext())
                {
                    levelThree.Create(levelTwo.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                    while (levelThree.MoveNext())
                    {
                        levelFour.Create(levelThree.Current, runtime.GetAtomizedName(81), runtime.GetAtomizedName(8));
                        while (levelFour.MoveNext())
                        {
                            levelFive.Create(levelFour.Current, runtime.GetAtomizedName(27), runtime.GetAtomizedName(21));
                            while (levelFive.MoveNext())
                            {
                                declarations.AddClone(levelFive.Current);
                            }
                        }
                    }
                }
            }
        }

        // Three checks run in order and stop at the first hit. First the LookupReferenceStarts lookup on each
        // identifier, then references of one element kind in the declarations, then references of
        // a second kind. A reference counts only if its attribute equals one of the identifiers
        // exactly.
        bool found = false;
        for (int index = 0; index < identifiers.Count && !found; index++)
        {
            // LookupReferenceStarts is called with current as context and the identifier's value,
            // and any non-empty result ends the search.
            found = LookupReferenceStarts(runtime, current, identifiers[index].Value).Count != 0;
        }
        for (int index = 0; index < declarations.Count && !found; index++)
        {
            firstReferences.Create(declarations[index], runtime.GetAtomizedName(61), runtime.GetAtomizedName(21));
            while (!found && firstReferences.MoveNext())
            {
                reference = SyncToNavigator(reference, firstReferences.Current);
                // A reference without the compared attribute is skipped rather than treated as a
                // mismatch.
                if (reference.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21)))
                {
                    for (int identifierIndex = 0; identifierIndex < identifiers.Count && !found; identifierIndex++)
                    {
                        found = string.Equals(reference.Value, identifiers[identifierIndex].Value);
                    }
                }
            }
        }
        for (int index = 0; index < declarations.Count && !found; index++)
        {
            // Same scan as the previous loop, over children of a different element name, reached
            // only when neither earlier check matched.
            secondReferences.Create(declarations[index], runtime.GetAtomizedName(60), runtime.GetAtomizedName(21));
            while (!found && secondReferences.MoveNext())
            {
                reference = SyncToNavigator(reference, secondReferences.Current);
                if (reference.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21)))
                {
                    for (int identifierIndex = 0; identifierIndex < identifiers.Count && !found; identifierIndex++)
                    {
                        found = string.Equals(reference.Value, identifiers[identifierIndex].Value);
                    }
                }
            }
        }
        if (!found)
        {
            return;
        }

        // Begin marker: a run holding only a fldChar of type begin. The field parts must stay in
        // the order begin, instruction, separate, result, end; moving or dropping one leaves the
        // field unbalanced.
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("begin");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // WriteRunProperties runs for both the instruction run and the result run, so both carry
        // current's formatting, while the marker runs carry none.
        WriteRunProperties(runtime, current);
        // WriteRefFieldInstruction receives the identifiers list built above, which holds the one
        // identifier attribute that matched.
        WriteRefFieldInstruction(runtime, current, identifiers);
        output.WriteEndElement();
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("separate");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteRunProperties(runtime, current);
        // The displayed result: each child of current goes through ApplyNoteReferenceTemplates,
        // without the position numbers used by the section copies.
        children.Create(current);
        while (true)
        {
            if (!children.MoveNext())
            {
                break;
            }
            ApplyNoteReferenceTemplates(runtime, children.Current);
        }

        output.WriteEndElement();
        // End marker, closing the field opened by the begin run.
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("end");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }
}
