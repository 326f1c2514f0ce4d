/*
 * Picks a writer for each XPath node, in three XSLT-style template modes that run over
 * System.Xml.Xsl.Runtime and write through the runtime's shared Output. Names are compared by
 * index into the runtime's atomized name table, not by literal strings. The first mode works in
 * two steps. An if-chain turns the node's kind and qualified name, plus some attribute or ancestor
 * tests, into a rule number, and a switch then calls the writer for that number. The other two
 * modes are short dispatchers. In all three, a node with no matching rule falls back to recursing
 * into its children or copying its text.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox
{

    /// <summary>
    /// The result is decided entirely by the rule number held in match. Within one element name the
    /// tests are ordered from higher rule numbers to lower ones, so the first test that passes
    /// wins. Afterwards a draw-prefixed element can still have its rule replaced by 34. The
    /// position and parameters arguments are not used in choosing a rule; they are only passed on
    /// to the writers that accept them.
    /// </summary>
    private static void ApplyListLevelTemplates(XmlQueryRuntime runtime, XPathNavigator node, double position, IList<XPathItem> parameters)
    {
        XmlQueryOutput output = runtime.Output;
        // Each probe that moves (to a parent or to an attribute) first resyncs navigator with
        // SyncToNavigator. That way every test starts from the node being tested, not from
        // wherever the previous probe left the cursor.
        XPathNavigator navigator = null;
        // A value of -1 means no rule applies, which leads to the default branch of the switch.
        int match;

        if (node.NodeType == XPathNodeType.Element)
        {
            if (runtime.IsQNameEqual(node, 455, 456))
            {
                navigator = SyncToNavigator(navigator, node);
                // Rule 38 needs this element to be the document element, meaning its parent is the
                // root. The same name deeper in the tree gets -1.
                match = (navigator.MoveToParent() && navigator.NodeType == XPathNodeType.Root) ? 38 : -1;
            }
            else if (runtime.IsQNameEqual(node, 457, 21))
            {
                match = 37;
            }
            else if (runtime.IsQNameEqual(node, 458, 21))
            {
                match = 36;
            }
            else if (runtime.IsQNameEqual(node, 459, 21))
            {
                match = 35;
            }
            else if (runtime.IsQNameEqual(node, 460, 21))
            {
                match = -1;
                // Rule 33 applies as soon as any child element named 461 has attribute 13. The
                // break stops at the first such child, and if none qualifies the node keeps -1.
                ElementContentIterator children = new ElementContentIterator();
                children.Create(node, runtime.GetAtomizedName(461), runtime.GetAtomizedName(21));
                while (children.MoveNext())
                {
                    navigator = SyncToNavigator(navigator, children.Current);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21)))
                    {
                        match = 33;
                        break;
                    }
                }
            }
            else if (runtime.IsQNameEqual(node, 79, 1))
            {
                match = 28;
            }
            else if (runtime.IsQNameEqual(node, 30, 21))
            {
                match = 27;
            }
            else if (runtime.IsQNameEqual(node, 24, 21))
            {
                navigator = SyncToNavigator(navigator, node);
                // For element 24 the section checks run in a fixed priority. Attribute 462 equal
                // to "true" gives 32. Otherwise attribute 197 equal to "none" gives 31. Otherwise
                // attribute 25 equal to "true" gives 30. Only when all three fail does the keyed
                // style lookup below run.
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(462), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true"))
                {
                    match = 32;
                }
                else
                {
                    navigator = SyncToNavigator(navigator, node);
                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(197), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "none"))
                    {
                        match = 31;
                    }
                    else
                    {
                        navigator = SyncToNavigator(navigator, node);
                        if (navigator.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(21)) && string.Equals(navigator.Value, "true"))
                        {
                            match = 30;
                        }
                        else
                        {
                            // The lookups collect every node that the five key functions return
                            // for the value of attribute 50. When that attribute is missing, the
                            // sequence stays empty and the rule ends up as 26.
                            XmlQueryNodeSequence keyed = XmlQueryNodeSequence.CreateOrReuse(null);
                            navigator = SyncToNavigator(navigator, node);
                            if (navigator.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21)))
                            {
                                string keyValue = navigator.Value;
                                foreach (XPathNavigator item in LookupAutomaticStyle(runtime, node, keyValue))
                                {
                                    keyed.AddClone(item);
                                }
                                foreach (XPathNavigator item in LookupAutomaticListStyle(runtime, node, keyValue))
                                {
                                    keyed.AddClone(item);
                                }
                                foreach (XPathNavigator item in LookupAutomaticPageLayout(runtime, node, keyValue))
                                {
                                    keyed.AddClone(item);
                                }
                                foreach (XPathNavigator item in LookupAutomaticDateStyle(runtime, node, keyValue))
                                {
                                    keyed.AddClone(item);
                                }
                                foreach (XPathNavigator item in LookupAutomaticTimeStyle(runtime, node, keyValue))
                                {
                                    keyed.AddClone(item);
                                }
                            }

                            // DocOrderDistinct removes duplicates and sorts into document order,
                            // so only the earliest matching node is examined. For example, if two
                            // lookups return the same style, it is counted once, and distinct[0]
                            // is that style.
                            IList<XPathNavigator> distinct = runtime.DocOrderDistinct(keyed);
                            match = 26;
                            if (distinct.Count > 0)
                            {
                                ElementContentIterator children = new ElementContentIterator();
                                // Rule 26 becomes 29 only if some child element 107 (namespace 8)
                                // of that first keyed node has attribute 463 equal to "true".
                                children.Create(distinct[0], runtime.GetAtomizedName(107), runtime.GetAtomizedName(8));
                                while (children.MoveNext())
                                {
                                    navigator = SyncToNavigator(navigator, children.Current);
                                    if (navigator.MoveToAttribute(runtime.GetAtomizedName(463), runtime.GetAtomizedName(8)) && string.Equals(navigator.Value, "true"))
                                    {
                                        match = 29;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (runtime.IsQNameEqual(node, 56, 21))
            {
                match = 25;
            }
            else if (runtime.IsQNameEqual(node, 103, 21))
            {
                match = 24;
            }
            else if (runtime.IsQNameEqual(node, 49, 21))
            {
                match = 23;
            }
            else if (runtime.IsQNameEqual(node, 27, 21))
            {
                match = 22;
            }
            else if (runtime.IsQNameEqual(node, 28, 21))
            {
                match = 21;
            }
            else if (runtime.IsQNameEqual(node, 23, 1))
            {
                match = 20;
            }
            else if (runtime.IsQNameEqual(node, 464, 21))
            {
                match = 18;
            }
            else if (runtime.IsQNameEqual(node, 66, 21))
            {
                match = 17;
            }
            else if (runtime.IsQNameEqual(node, 65, 21))
            {
                match = 16;
            }
            else if (runtime.IsQNameEqual(node, 64, 21))
            {
                match = 15;
            }
            else if (runtime.IsQNameEqual(node, 465, 21))
            {
                match = 14;
            }
            else if (runtime.IsQNameEqual(node, 319, 21))
            {
                match = 13;
            }
            else if (runtime.IsQNameEqual(node, 70, 21))
            {
                match = 12;
            }
            else if (runtime.IsQNameEqual(node, 67, 21))
            {
                match = 11;
            }
            else if (runtime.IsQNameEqual(node, 377, 102))
            {
                match = 10;
            }
            else if (runtime.IsQNameEqual(node, 293, 102))
            {
                match = 9;
            }
            else if (runtime.IsQNameEqual(node, 357, 102))
            {
                match = 8;
            }
            else if (runtime.IsQNameEqual(node, 101, 102))
            {
                match = 7;
            }
            else if (runtime.IsQNameEqual(node, 3, 4))
            {
                // Example: a custom property whose attribute 13 is "Company" gives IndexOf 1,
                // which is not negative, so match stays -1. A name not in the list gives -1 from
                // IndexOf and moves on to the ancestor check.
                string[] excludedNames = { "", "Company", "Manager", "HyperlinkBase", "Category", "Content Status" };
                match = -1;
                navigator = SyncToNavigator(navigator, node);
                if (navigator.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(4))
                    && Array.IndexOf(excludedNames, navigator.Value) < 0)
                {
                    navigator = SyncToNavigator(navigator, node);
                    // Rule 6 also requires an exact ancestor chain. The parent must be element 2
                    // and the grandparent element 0, both in namespace 1, and the grandparent must
                    // sit directly under the root.
                    if (navigator.MoveToParent() && navigator.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(navigator, 2, 1)
                        && navigator.MoveToParent() && navigator.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(navigator, 0, 1)
                        && navigator.MoveToParent() && navigator.NodeType == XPathNodeType.Root)
                    {
                        match = 6;
                    }
                }
            }
            else
            {
                // Element 188 in namespace 4 is the last element name tested. Any other element
                // name gets -1.
                match = runtime.IsQNameEqual(node, 188, 4) ? 3 : -1;
            }
        }
        else if (node.NodeType == XPathNodeType.Attribute)
        {
            // Attribute rules depend only on the attribute's qualified name, and the draw override
            // below never touches them.
            if (runtime.IsQNameEqual(node, 386, 4))
            {
                match = 5;
            }
            else if (runtime.IsQNameEqual(node, 178, 4))
            {
                match = 4;
            }
            else if (runtime.IsQNameEqual(node, 179, 4))
            {
                match = 2;
            }
            else if (runtime.IsQNameEqual(node, 177, 4))
            {
                match = 1;
            }
            else if (runtime.IsQNameEqual(node, 385, 4))
            {
                match = 0;
            }
            else
            {
                match = -1;
            }
        }
        else
        {
            // Text and both kinds of whitespace get rule 19, which writes nothing. Comments and
            // processing instructions get -1, and the default branch writes nothing for them
            // either.
            match = (node.NodeType == XPathNodeType.Text
                     || node.NodeType == XPathNodeType.SignificantWhitespace
                     || node.NodeType == XPathNodeType.Whitespace) ? 19 : -1;
        }

        // The override applies to every rule up to 34, including -1, but not to rules 35 to 38,
        // which keep precedence. Root, attribute and namespace nodes are excluded. For example, an
        // element that reached rule 26 but has a qualifying draw-prefixed name and parent is
        // written by rule 34 instead.
        if (match <= 34
            && node.NodeType != XPathNodeType.Root
            && node.NodeType != XPathNodeType.Attribute
            && node.NodeType != XPathNodeType.Namespace)
        {
            string prefix = node.Prefix;
            string localName = node.LocalName;
            // For example, prefix "draw" and local name "frame" give "draw:frame". Because
            // Contains tests the whole prefixed name, any prefix ending in "draw" also passes.
            string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
            if (XsltFunctions.Contains(qualifiedName, "draw:"))
            {
                ParentIterator parent = new ParentIterator();
                // ParentIterator looks one step up only. It yields the parent just when that
                // parent passes name filter 56, so more distant ancestors are not considered.
                parent.Create(node, runtime.GetNameFilter(56));
                if (parent.MoveNext())
                {
                    match = 34;
                }
            }
        }

        // Most cases return right after their writer. The cases that break fall through to the end
        // of the method, which does nothing more, so the two forms have the same effect.
        switch (match)
        {
            case 0:
                WriteParagraphsProperty(runtime, node);
                return;
            case 1:
                WritePagesProperty(runtime, node);
                return;
            case 2:
                WriteCharactersWithSpacesProperty(runtime, node);
                return;
            case 3:
                WriteDocumentStatistics(runtime, node);
                return;
            case 4:
                WriteWordsProperty(runtime, node);
                return;
            case 5:
                WriteCharactersProperty(runtime, node);
                return;
            case 6:
                WriteCustomProperty(runtime, node, position);
                return;
            case 7:
                WriteCoreTitle(runtime, node);
                return;
            case 8:
                WriteCoreSubject(runtime, node);
                return;
            case 9:
                // Rule 9 is the only core-property writer that gets an extra one-item sequence,
                // built from an empty string atomic value.
                WriteCoreModified(runtime, node, position, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
                return;
            case 10:
                WriteCoreLastModifiedBy(runtime, node, position);
                return;
            case 11:
                // Rules 11 to 17 come from seven different element names but all call
                // WriteIndexBody with the same arguments.
                WriteIndexBody(runtime, node);
                return;
            case 12:
                WriteIndexBody(runtime, node);
                return;
            case 13:
                WriteIndexBody(runtime, node);
                return;
            case 14:
                WriteIndexBody(runtime, node);
                return;
            case 15:
                WriteIndexBody(runtime, node);
                return;
            case 16:
                WriteIndexBody(runtime, node);
                return;
            case 17:
                WriteIndexBody(runtime, node);
                return;
            case 18:
                {
                    // Rules 18, 31, 32 and 33 copy items from a sequence that is built without
                    // reference to node. The node's own content is not visited.
                    foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(SoftPageBreakParagraph(runtime)))
                    {
                        output.WriteItem(item);
                    }
                }
                break;
            case 19:
                // Rules 19, 27 and 28 write nothing and do not descend, so everything beneath such
                // a node is dropped in this mode.
                break;
            case 20:
                WriteOfficeBody(runtime, node);
                return;
            case 21:
                // Rules 21 and 22 both pass the string "false" as the final sequence argument.
                WriteParagraphOrHeading(runtime, node, position, parameters, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("false", 1, runtime)));
                return;
            case 22:
                WriteParagraphOrHeading(runtime, node, position, parameters, XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("false", 1, runtime)));
                return;
            case 23:
                WriteListItems(runtime, node, parameters);
                return;
            case 24:
                WriteListItemContent(runtime, node, position, parameters);
                return;
            case 25:
                WriteListItemContent(runtime, node, position, parameters);
                return;
            case 26:
                WriteUnprotectedSectionContent(runtime, node);
                return;
            case 27:
                break;
            case 28:
                break;
            case 29:
                WriteEditableSectionContent(runtime, node);
                return;
            case 30:
                WriteProtectedSection(runtime, node);
                return;
            case 31:
                {
                    foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(UndisplayedSectionParagraph(runtime)))
                    {
                        output.WriteItem(item);
                    }
                }
                break;
            case 32:
                {
                    foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(HiddenSectionParagraph(runtime)))
                    {
                        output.WriteItem(item);
                    }
                }
                break;
            case 33:
                {
                    foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(UserFieldBookmarks(runtime)))
                    {
                        output.WriteItem(item);
                    }
                }
                break;
            case 34:
                WriteDrawingParagraph(runtime, node);
                return;
            case 35:
                ReportFormatChangeStart(runtime, node);
                return;
            case 36:
                IgnoreChangeEnd(runtime, node);
                return;
            case 37:
                WriteDeletedParagraphs(runtime, node);
                return;
            case 38:
                WritePackageArchive(runtime, node);
                return;
            default:
                // The default branch recurses into every child with a 1-based position, so the
                // third child gets 3.0. Children are passed to ApplyDefaultTemplates, not back
                // into this mode.
                if (node.NodeType == XPathNodeType.Root || node.NodeType == XPathNodeType.Element)
                {
                    int childPosition = 0;
                    ContentIterator content = new ContentIterator();
                    content.Create(node);
                    while (content.MoveNext())
                    {
                        childPosition++;
                        ApplyDefaultTemplates(runtime, content.Current, XsltConvert.ToDouble(childPosition));
                    }
                }
                else if (node.NodeType == XPathNodeType.Attribute
                         || node.NodeType == XPathNodeType.Text
                         || node.NodeType == XPathNodeType.SignificantWhitespace
                         || node.NodeType == XPathNodeType.Whitespace)
                {
                    // Attributes reach this branch only when the method is called on them
                    // directly, because ContentIterator returns child content and not attributes.
                    output.WriteString(node.Value);
                }
                break;
        }
    }

    /// <summary>
    /// Handles the second mode. Element 208 in namespace 8 goes to WriteTextProperties, with the context node
    /// wrapped as a one-item sequence. Other elements and the root recurse through ApplyTextPropertiesTemplates without a
    /// position.
    /// </summary>
    private static void ApplyStyleTextPropertiesTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator context)
    {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 208, 8))
        {
            // The context navigator is wrapped so that WriteTextProperties receives it as a node
            // sequence next to the matched element.
            XmlQueryNodeSequence value = XmlQueryNodeSequence.CreateOrReuse(null, context);
            WriteTextProperties(runtime, node, value);
            return;
        }
        if (node.NodeType == XPathNodeType.Root || node.NodeType == XPathNodeType.Element)
        {
            ContentIterator content = new ContentIterator();
            content.Create(node);
            while (content.MoveNext())
            {
                // The context argument is not passed on. Descendants are dispatched by
                // ApplyTextPropertiesTemplates with only the runtime and the child node.
                ApplyTextPropertiesTemplates(runtime, content.Current);
            }
        }
        else if (node.NodeType == XPathNodeType.Attribute
                 || node.NodeType == XPathNodeType.Text
                 || node.NodeType == XPathNodeType.SignificantWhitespace
                 || node.NodeType == XPathNodeType.Whitespace)
        {
            output.WriteString(node.Value);
        }
    }

    /// <summary>
    /// Handles the third mode. Text and whitespace go to WritePlainTextRun, and elements recurse back into this
    /// same method. Attribute values are copied verbatim. Comments and processing instructions
    /// produce nothing.
    /// </summary>
    private static void ApplyTextOnlyTemplates(XmlQueryRuntime runtime, XPathNavigator node)
    {
        XmlQueryOutput output = runtime.Output;
        if (node.NodeType == XPathNodeType.Text
            || node.NodeType == XPathNodeType.SignificantWhitespace
            || node.NodeType == XPathNodeType.Whitespace)
        {
            WritePlainTextRun(runtime, node);
            return;
        }
        // Root and element nodes write nothing themselves. All of their output comes from their
        // descendants.
        if (node.NodeType == XPathNodeType.Root || node.NodeType == XPathNodeType.Element)
        {
            ContentIterator content = new ContentIterator();
            content.Create(node);
            while (content.MoveNext())
            {
                // The recursion stays in this mode, so the text of every descendant goes through
                // WritePlainTextRun in document order.
                ApplyTextOnlyTemplates(runtime, content.Current);
            }
        }
        else if (node.NodeType == XPathNodeType.Attribute)
        {
            // ContentIterator does not return attributes, so this copy happens only when an
            // attribute is passed in directly.
            output.WriteString(node.Value);
        }
    }
}
