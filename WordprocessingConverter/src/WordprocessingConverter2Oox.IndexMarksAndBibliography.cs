/*
 * Writes WordprocessingML field-instruction markup to the query output: TC entries for index
 * marks, plus the instruction parts and entry text of a bibliography TOC field.
 * WriteUserIndexMarkField handles a single mark and WriteUserIndexRangeFields handles a mark
 * range. Both keep only marks whose key, looked up through LookupUserIndexSource, reaches a node
 * flagged "true", and both pass the entry text to WriteTcFieldRun.
 * WriteBibliographyEntrySplitAtTabs cuts an entry template at tab elements and passes each piece
 * to WriteBibliographyEntryFields, which consumes the template one item at a time. Every method
 * writes through runtime.Output, which WriteUserIndexRangeFields briefly redirects into a
 * fragment.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {
    /// <summary>
    /// Writes a TC field for the context node only when it has the key attribute and LookupUserIndexSource finds a
    /// node with the flag set to "true" for that key. Otherwise nothing is written.
    /// </summary>
    private static void WriteUserIndexMarkField(XmlQueryRuntime runtime, XPathNavigator context) {
        XPathNavigator idNavigator = null;
        XPathNavigator keyNavigator = null;
        XmlQueryNodeSequence entryText = null;
        XPathNavigator entryNavigator = null;
        XmlQueryOutput output = runtime.Output;
        idNavigator = SyncToNavigator(idNavigator, context);
        // A mark without the key attribute produces nothing. When the attribute is present, its
        // value is the key passed to LookupUserIndexSource.
        if (!idNavigator.MoveToAttribute(runtime.GetAtomizedName(69), runtime.GetAtomizedName(21))) {
            return;
        }
        IList<XPathNavigator> keyed = LookupUserIndexSource(runtime, context, idNavigator.Value);
        bool found = false;
        // The scan stops at the first node whose flag attribute equals "true" exactly.
        // string.Equals is ordinal and case-sensitive, so "True" or "1" do not count, and an empty
        // lookup result leaves found false.
        for (int i = 0; i < keyed.Count; i++) {
            keyNavigator = SyncToNavigator(keyNavigator, keyed[i]);
            if (keyNavigator.MoveToAttribute(runtime.GetAtomizedName(318), runtime.GetAtomizedName(21)) && string.Equals(keyNavigator.Value, "true")) {
                found = true;
                break;
            }
        }
        if (!found) {
            return;
        }
        // The sequence holds at most one node, the cloned text attribute, so WriteTcFieldRun takes
        // its zero- or one-item branch rather than sorting.
        entryText = XmlQueryNodeSequence.CreateOrReuse(entryText);
        entryNavigator = SyncToNavigator(entryNavigator, context);
        // When the text attribute is missing, entryText stays empty, and WriteTcFieldRun then writes an empty
        // string between the quotes.
        if (entryNavigator.MoveToAttribute(runtime.GetAtomizedName(207), runtime.GetAtomizedName(21))) {
            entryText.AddClone(entryNavigator);
        }
        // The "true" fragment tells WriteTcFieldRun to take the key from the context's own attribute and to add
        // the \l level switch.
        WriteTcFieldRun(runtime, context, entryText, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl"));
    }
    
    /// <summary>
    /// Writes one TC field for each preceding-sibling mark that carries the context's id, using an
    /// entry text built from the context's preceding siblings. The entry fragment is built once,
    /// before the marks are scanned, and every field written reuses it. If the context has no id
    /// attribute, ids stays empty, nothing can match, and no field is written.
    /// </summary>
    private static void WriteUserIndexRangeFields(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryNodeSequence ids = null;
        XPathNavigator idNavigator = null;
        PrecedingSiblingDocOrderIterator precedingNodes = new PrecedingSiblingDocOrderIterator();
        PrecedingSiblingDocOrderIterator siblings = new PrecedingSiblingDocOrderIterator();
        XPathNavigator siblingNavigator = null;
        PrecedingSiblingDocOrderIterator marks = new PrecedingSiblingDocOrderIterator();
        XPathNavigator markIdNavigator = null;
        XPathNavigator markKeyNavigator = null;
        XPathNavigator keyNavigator = null;
        XmlQueryNodeSequence entryText = null;
        XmlQueryOutput output = runtime.Output;
        // Holds at most one value, the context's own id attribute, because only that one attribute
        // is ever added. Both matching loops below compare against it.
        ids = XmlQueryNodeSequence.CreateOrReuse(ids);
        idNavigator = SyncToNavigator(idNavigator, context);
        if (idNavigator.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(21))) {
            ids.AddClone(idNavigator);
        }
        // From here until EndRtfConstruction, output is a writer that builds a temporary fragment
        // rather than the document. The two calls must stay paired, or later writes would keep
        // going into the fragment.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl", out output);
        // First pass: walks the context's preceding siblings in document order through the type
        // filter and decides, for each one, whether it belongs in the entry text.
        precedingNodes.Create(context, runtime.GetTypeFilter(XPathNodeType.Attribute));
        while (precedingNodes.MoveNext()) {
            // A node belongs to the range when one of its own preceding siblings passing the name
            // filter has an id equal to the context's. The inner loop stops at the first such
            // sibling, and siblings without the id attribute are passed over.
            siblings.Create(precedingNodes.Current, runtime.GetNameFilter(91));
            bool matched = false;
            while (!matched && siblings.MoveNext()) {
                siblingNavigator = SyncToNavigator(siblingNavigator, siblings.Current);
                if (!siblingNavigator.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(21))) {
                    continue;
                }
                for (int i = 0; i < ids.Count; i++) {
                    if (string.Equals(siblingNavigator.Value, ids[i].Value)) {
                        matched = true;
                        break;
                    }
                }
            }
            if (!matched) {
                continue;
            }
            // Nodes whose qualified name, prefix included, contains "mark-" or "change-" are left
            // out of the entry text even when they fall inside the range.
            string prefix = precedingNodes.Current.Prefix;
            string localName = precedingNodes.Current.LocalName;
            if (XsltFunctions.Contains(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "mark-")) {
                continue;
            }
            if (XsltFunctions.Contains(prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName, "change-")) {
                continue;
            }
            // Bit mask 112 is 0b1110000, which selects node types 4, 5 and 6 (Text,
            // SignificantWhitespace, Whitespace); such nodes are written as plain strings, and
            // every other node type goes through ApplyDefaultTemplates at priority 1.
            if (((1 << (int)precedingNodes.Current.NodeType) & 112) != 0) {
                output.WriteStringUnchecked(precedingNodes.Current.Value);
            }
            else {
                ApplyDefaultTemplates(runtime, precedingNodes.Current, 1d);
            }
        }
        // The fragment's root is kept as a navigator, and output again refers to the writer that
        // was current before StartRtfConstruction.
        XPathNavigator entryFragment = runtime.EndRtfConstruction(out output);
        // Second pass over the same preceding siblings, this time for marks. A mark must match the
        // id, carry the key attribute and pass the flag lookup before a field is written.
        marks.Create(context, runtime.GetNameFilter(91));
        while (marks.MoveNext()) {
            markIdNavigator = SyncToNavigator(markIdNavigator, marks.Current);
            if (!markIdNavigator.MoveToAttribute(runtime.GetAtomizedName(31), runtime.GetAtomizedName(21))) {
                continue;
            }
            bool matched = false;
            for (int i = 0; i < ids.Count; i++) {
                if (string.Equals(markIdNavigator.Value, ids[i].Value)) {
                    matched = true;
                    break;
                }
            }
            if (!matched) {
                continue;
            }
            markKeyNavigator = SyncToNavigator(markKeyNavigator, marks.Current);
            if (!markKeyNavigator.MoveToAttribute(runtime.GetAtomizedName(69), runtime.GetAtomizedName(21))) {
                continue;
            }
            // A mark is used only if at least one node returned by LookupUserIndexSource for its key has the flagged
            // attribute equal to "true"; if LookupUserIndexSource returns an empty list, the mark is skipped.
            IList<XPathNavigator> keyed = LookupUserIndexSource(runtime, marks.Current, markKeyNavigator.Value);
            bool found = false;
            for (int i = 0; i < keyed.Count; i++) {
                keyNavigator = SyncToNavigator(keyNavigator, keyed[i]);
                if (keyNavigator.MoveToAttribute(runtime.GetAtomizedName(318), runtime.GetAtomizedName(21)) && string.Equals(keyNavigator.Value, "true")) {
                    found = true;
                    break;
                }
            }
            if (!found) {
                continue;
            }
            // The entry text is a one-node sequence over the fragment root, so WriteTcFieldRun
            // reads the fragment's whole string value. Every mark that passes shares this same
            // text.
            entryText = XmlQueryNodeSequence.CreateOrReuse(entryText, entryFragment);
            WriteTcFieldRun(runtime, marks.Current, entryText, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl"));
        }
    }
    
    /// <summary>
    /// Writes one w:r whose instrText children together spell a TC field instruction, split so that
    /// only the quote and switch pieces carry xml:space preserve. For text Foo, key A, level 2 and
    /// isIndexMark "true", the joined text is ` TC "Foo" \f "A" \l "2" `. With any other
    /// isIndexMark value, the \l part is left out.
    /// </summary>
    private static void WriteTcFieldRun(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> entryText, XPathNavigator isIndexMark) {
        XPathNavigator keyNavigator = null;
        ElementContentIterator children = new ElementContentIterator();
        XPathNavigator childNavigator = null;
        XPathNavigator levelNavigator = null;
        XmlQueryOutput output = runtime.Output;
        // WriteTcFieldBegin and WriteTcFieldEnd bracket the run, and they must stay paired around the w:r element.
        WriteTcFieldBegin(runtime);
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(" TC \"");
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        string text;
        // With several nodes, duplicates are removed and the value of the node first in document
        // order is used. For example, nodes B and A, with A earlier in the document, give A's
        // value. With no nodes the text is empty.
        if (entryText.Count > 1) {
            IList<XPathNavigator> ordered = runtime.DocOrderDistinct(entryText);
            text = ordered.Count > 0 ? ordered[0].Value : "";
        }
        else {
            text = entryText.Count > 0 ? entryText[0].Value : "";
        }
        output.WriteStringUnchecked(text);
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\" ");
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\\f \"");
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        string key;
        // isIndexMark is compared by its string value, so only a fragment whose text is exactly
        // "true" takes the key from the context itself.
        if (string.Equals(isIndexMark.Value, "true")) {
            keyNavigator = SyncToNavigator(keyNavigator, context);
            key = keyNavigator.MoveToAttribute(runtime.GetAtomizedName(69), runtime.GetAtomizedName(21)) ? keyNavigator.Value : "";
        }
        else {
            // Otherwise the key comes from the first matching child element that has the key
            // attribute. Children without that attribute are skipped, and with no such child the
            // key stays empty, giving \f "".
            key = "";
            children.Create(context, runtime.GetAtomizedName(68), runtime.GetAtomizedName(21));
            while (children.MoveNext()) {
                childNavigator = SyncToNavigator(childNavigator, children.Current);
                if (childNavigator.MoveToAttribute(runtime.GetAtomizedName(69), runtime.GetAtomizedName(21))) {
                    key = childNavigator.Value;
                    break;
                }
            }
        }
        output.WriteStringUnchecked(key);
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\" ");
        output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        if (string.Equals(isIndexMark.Value, "true")) {
            output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteStringUnchecked("preserve");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\\l \"");
            output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.StartElementContentUnchecked();
            levelNavigator = SyncToNavigator(levelNavigator, context);
            // A missing level attribute writes an empty level, so the instruction reads \l "".
            output.WriteStringUnchecked(levelNavigator.MoveToAttribute(runtime.GetAtomizedName(192), runtime.GetAtomizedName(21)) ? levelNavigator.Value : "");
            output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
            output.WriteStringUnchecked("preserve");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteStringUnchecked("\" ");
            output.WriteEndElementUnchecked("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }
        // Closes the w:r opened above; the instrText elements inside it were already closed by
        // their own unchecked end calls.
        output.WriteEndElement();
        WriteTcFieldEnd(runtime);
    }
    
    /// <summary>
    /// Writes the instrText pieces of a TOC field instruction without an enclosing run, so the
    /// caller must already have a w:r open. For a matching ancestor whose generated id is X, the
    /// pieces read ` TOC \f "Bibliography_X" \n `. Each instrText declares the relationships
    /// namespace itself.
    /// </summary>
    private static void WriteBibliographyTocInstruction(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked(" TOC ");
        output.WriteEndElement();
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\\f \"");
        output.WriteEndElement();
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        StringConcat idBuilder = default(StringConcat);
        idBuilder.Clear();
        AncestorDocOrderIterator ancestors = new AncestorDocOrderIterator();
        // Ancestors come in document order, so the first match is the outermost ancestor that
        // passes the name filter, not the nearest one. With no such ancestor the identifier is
        // just "Bibliography_".
        ancestors.Create(context, runtime.GetNameFilter(92), false);
        if (ancestors.MoveNext()) {
            idBuilder.Concat(runtime.GenerateId(ancestors.Current));
        }
        output.WriteStringUnchecked("Bibliography_" + idBuilder.GetResult());
        output.WriteEndElement();
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStringUnchecked("\" ");
        output.WriteEndElement();
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
        output.WriteStringUnchecked("preserve");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        // In Word's TOC field syntax, \n omits page numbers from the generated entries.
        output.WriteStringUnchecked("\\n ");
        output.WriteEndElement();
    }
    
    /// <summary>
    /// Writes an entry as instrText elements separated by w:tab elements, with one split for each
    /// tab element in the template. For a template [a, tab, b, tab, c], this call writes
    /// instrText(a) and a tab, then recurses on [b, tab, c], which writes instrText(b), a tab and,
    /// in the last call, instrText(c). Recursion ends because each call passes a shorter list,
    /// since the tab itself is never carried over.
    /// </summary>
    private static void WriteBibliographyEntrySplitAtTabs(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> entryTemplate, IList<XPathNavigator> bibliographyConfiguration) {
        XmlQueryNodeSequence leading = null;
        XmlQueryNodeSequence remaining = null;
        PrecedingSiblingDocOrderIterator remainingSiblings = new PrecedingSiblingDocOrderIterator();
        XmlQueryOutput output = runtime.Output;
        bool hasTab = false;
        int tabIndex = -1;
        for (int i = 0; i < entryTemplate.Count; i++) {
            XPathNavigator item = entryTemplate[i];
            // Only the first tab element counts here; later ones are handled by the recursive call
            // on the remaining items.
            if (item.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(item, 232, 21)) {
                hasTab = true;
                tabIndex = i;
                break;
            }
        }
        // Without a tab element, the whole template goes into a single instrText, which also ends
        // the recursion. An empty template lands here too and writes an empty instrText.
        if (!hasTab) {
            output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            WriteBibliographyEntryFields(runtime, context, bibliographyConfiguration, entryTemplate);
            output.WriteEndElement();
            return;
        }
        // The text before the tab gets its own instrText, closed before the tab, so that w:tab
        // sits between instrText elements rather than inside one.
        output.WriteStartElement("w", "instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        leading = XmlQueryNodeSequence.CreateOrReuse(leading);
        // The leading items are those before the first tab of this template and the remaining
        // ones those after it, so the two sets never overlap.
        for (int i = 0; i < tabIndex; i++) {
            leading.AddClone(entryTemplate[i]);
        }
        WriteBibliographyEntryFields(runtime, context, bibliographyConfiguration, leading);
        output.WriteEndElement();
        output.WriteStartElement("w", "tab", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteEndElement();
        remaining = XmlQueryNodeSequence.CreateOrReuse(remaining);
        for (int i = tabIndex + 1; i < entryTemplate.Count; i++) {
            XPathNavigator item = entryTemplate[i];
            // An item after the tab is kept only if it has at least one preceding sibling passing
            // the name filter. Items without one are dropped from the rest of the entry.
            remainingSiblings.Create(item, runtime.GetNameFilter(95));
            if (remainingSiblings.MoveNext()) {
                remaining.AddClone(item);
            }
        }
        WriteBibliographyEntrySplitAtTabs(runtime, context, remaining, bibliographyConfiguration);
    }
    
    /// <summary>
    /// Walks the template recursively, head first. The first item decides what text to write, then
    /// the call repeats on a copy of the remaining items until the list is empty. A template of n
    /// items therefore leads to n nested calls plus the empty base call.
    /// </summary>
    private static void WriteBibliographyEntryFields(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> bibliographyConfiguration, IList<XPathNavigator> entryTemplate) {
        XPathNavigator typeNavigator = null;
        XPathNavigator configNavigator = null;
        XPathNavigator contextNavigator = null;
        XmlQueryNodeSequence rest = null;
        XmlQueryOutput output = runtime.Output;
        if (entryTemplate.Count == 0) {
            return;
        }
        XPathNavigator first = entryTemplate[0];
        bool hasType = false;
        string type = "";
        // Only an element matching the name indices and having the type attribute counts as typed.
        // An empty type value still counts and goes to the attribute branch, which then finds no
        // attribute named "text:" and writes "".
        if (first.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(first, 343, 21)) {
            typeNavigator = SyncToNavigator(typeNavigator, first);
            if (typeNavigator.MoveToAttribute(runtime.GetAtomizedName(344), runtime.GetAtomizedName(21))) {
                hasType = true;
                type = typeNavigator.Value;
            }
        }
        // For identifiers, the label is either built or extracted. It is extracted when any
        // configuration node has the flag attribute equal to "true", and built otherwise.
        if (hasType && string.Equals(type, "identifier")) {
            bool flagSet = false;
            for (int i = 0; i < bibliographyConfiguration.Count; i++) {
                configNavigator = SyncToNavigator(configNavigator, bibliographyConfiguration[i]);
                if (configNavigator.MoveToAttribute(runtime.GetAtomizedName(346), runtime.GetAtomizedName(21)) && string.Equals(configNavigator.Value, "true")) {
                    flagSet = true;
                    break;
                }
            }
            string label;
            // Built label: the prefix, the context's own identifier attribute and the suffix, each
            // empty when missing. For example, prefix "[", identifier "12" and suffix "]" give
            // "[12]".
            if (!flagSet) {
                string prefix = FirstAttributeValue(runtime, bibliographyConfiguration, 347);
                contextNavigator = SyncToNavigator(contextNavigator, context);
                string identifier = contextNavigator.MoveToAttribute(runtime.GetAtomizedName(72), runtime.GetAtomizedName(21)) ? contextNavigator.Value : "";
                string suffix = FirstAttributeValue(runtime, bibliographyConfiguration, 348);
                label = string.Concat(prefix, identifier, suffix);
            }
            else {
                // Extracted label: the context's first text child is cut after the first
                // occurrence of the prefix and before the first occurrence of the suffix. For
                // example, "[12] Smith" with "[" and "]" gives "12". If the prefix does not occur,
                // substring-after yields "" and the label is empty.
                NodeKindContentIterator textChildren = new NodeKindContentIterator();
                textChildren.Create(context, XPathNodeType.Text);
                string text = textChildren.MoveNext() ? textChildren.Current.Value : "";
                string prefix = FirstAttributeValue(runtime, bibliographyConfiguration, 347);
                string afterPrefix = XsltFunctions.SubstringAfter(text, prefix);
                string suffix = FirstAttributeValue(runtime, bibliographyConfiguration, 348);
                label = XsltFunctions.SubstringBefore(afterPrefix, suffix);
            }
            output.WriteString(label);
        }
        else if (hasType) {
            // Any other type names an attribute of the context: type "title" is matched against
            // the qualified name "text:title". The comparison uses the literal prefix string, so
            // the same attribute under another prefix is not found and an empty string is written.
            string expectedName = string.Concat("text:", type);
            string value = "";
            AttributeIterator attributes = new AttributeIterator();
            attributes.Create(context);
            while (attributes.MoveNext()) {
                string attributePrefix = attributes.Current.Prefix;
                string attributeLocalName = attributes.Current.LocalName;
                string qualifiedName = attributePrefix.Length != 0 ? string.Concat(attributePrefix, ":", attributeLocalName) : attributeLocalName;
                if (string.Equals(qualifiedName, expectedName)) {
                    value = attributes.Current.Value;
                    break;
                }
            }
            output.WriteString(value);
        }
        else if (first.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(first, 345, 21)) {
            NodeKindContentIterator textChildren = new NodeKindContentIterator();
            textChildren.Create(first, XPathNodeType.Text);
            output.WriteString(textChildren.MoveNext() ? textChildren.Current.Value : "");
        }
        rest = XmlQueryNodeSequence.CreateOrReuse(rest);
        for (int i = 1; i < entryTemplate.Count; i++) {
            rest.AddClone(entryTemplate[i]);
        }
        WriteBibliographyEntryFields(runtime, context, bibliographyConfiguration, rest);
    }
    
    /// <summary>
    /// Returns the attribute value from the first node, in list order, that has the attribute. A
    /// present but empty attribute still ends the search with "", and an empty list or no match
    /// also gives "".
    /// </summary>
    private static string FirstAttributeValue(XmlQueryRuntime runtime, IList<XPathNavigator> nodes, int localNameIndex) {
        XPathNavigator attributeNavigator = null;
        for (int i = 0; i < nodes.Count; i++) {
            attributeNavigator = SyncToNavigator(attributeNavigator, nodes[i]);
            if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(21))) {
                return attributeNavigator.Value;
            }
        }
        return "";
    }
    
    /// <summary>
    /// Starts processing from the first node that ListTablesOfContent returns for content.xml. If the document
    /// cannot be loaded, or nothing matches, no output is written.
    /// </summary>
    private static void WriteTocStylesIfTocPresent(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl");
        if (content != null) {
            IList<XPathNavigator> nodes = ListTablesOfContent(runtime, content, "");
            // Only the first node returned is used, applied at priority 1, so later tables of
            // content never reach WriteTocLevelStyles from here.
            if (nodes.Count > 0) {
                WriteTocLevelStyles(runtime, nodes[0], 1d);
            }
        }
    }
}
