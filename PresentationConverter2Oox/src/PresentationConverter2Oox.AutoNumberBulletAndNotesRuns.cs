/*
 * Converts list-level and note-text data from an OpenDocument presentation into DrawingML markup,
 * writing straight to the XSLT runtime output. WriteAutoNumberBullet scans the level-style
 * children of the context node several times to decide between a:buNone, an a:buAutoNum element or
 * no output. Its type attribute comes from WriteAutoNumberScheme, and startAt comes from a start
 * value. The four WriteNotesRunAtDepth methods have identical bodies: each writes one a:r run
 * whose a:rPr gets properties from WriteNotesRunProperties when a style name is present, and whose
 * a:t gets text from WriteParagraphChildText. Every method assumes its caller has an element open
 * to receive what it writes.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox
{
    #pragma warning disable 1591

    /// <summary>
    /// Writes the bullet for the given level, or nothing when the context has no child entry for
    /// that level. Each decision rescans the children, and only children whose level attribute
    /// converts to a number equal to level take part. For example, level 2 matches an attribute
    /// text of "2" or "2.0". listId and masterPageName are not read here.
    /// </summary>
    private static void WriteAutoNumberBullet(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> listId, double level, IList<XPathItem> masterPageName)
    {
        // ElementContentIterator only moves forward, so Create is called again before every scan
        // to restart at the first child.
        ElementContentIterator levelStyles = default(ElementContentIterator);
        XPathNavigator levelAttribute = null;
        XPathNavigator valueAttribute = null;
        // These two sequences hold clones of attributes, so the later moves of valueAttribute do
        // not change what was gathered.
        XmlQueryNodeSequence numberAttributes = null;
        XmlQueryNodeSequence extraAttributes = null;
        XmlQueryOutput output = runtime.Output;

        // When the context has no such child at all, the method returns before writing anything.
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        if (!levelStyles.MoveNext())
        {
            return;
        }

        // Any matching child whose format attribute is present and empty ends the scan and selects
        // a:buNone. A missing attribute does not count as empty.
        bool hasEmptyFormat = false;
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            // The navigator is re-synced to the current child on every pass, because a successful
            // MoveToAttribute on the previous pass left it on an attribute.
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(6)) && string.Equals(valueAttribute.Value, ""))
                {
                    hasEmptyFormat = true;
                    break;
                }
            }
        }

        // An empty format takes precedence over every other setting: a:buNone is written with no
        // attributes, and the method returns without looking at numbering or start values.
        if (hasEmptyFormat)
        {
            // The namespace declarations are put on the element just opened, before it gets any
            // content. The same set of declarations is repeated on each element this file opens at
            // top level.
            output.WriteStartElement("a", "buNone", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteEndElement();
            return;
        }

        // This scan only checks that at least one child matches the level; attributes play no part
        // in it.
        bool hasLevel = false;
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                hasLevel = true;
                break;
            }
        }

        // When no child matches the level, nothing is written and the caller receives no bullet
        // element.
        if (!hasLevel)
        {
            return;
        }

        // From here on, a:buAutoNum stays open until the final WriteEndElement, and all attributes
        // must be written before any child content.
        output.WriteStartElement("a", "buAutoNum", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        // The type attribute is opened before its value is known. Text written by WriteAutoNumberScheme further down
        // becomes its value, so nothing may be written to the output between here and
        // WriteEndAttributeUnchecked except through WriteAutoNumberScheme.
        output.WriteStartAttributeUnchecked("type");

        // The format comes from the first matching child that carries the attribute. It stays
        // empty when no matching child has one.
        string numFormat = "";
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(259), runtime.GetAtomizedName(6)))
                {
                    numFormat = valueAttribute.Value;
                    break;
                }
            }
        }
        // The format string is wrapped as a text fragment so that WriteAutoNumberScheme receives a
        // node rather than a plain string.
        XPathNavigator numFormatFragment = runtime.TextRtfConstruction(numFormat, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");

        // Unlike the format scan, this loop has no break: the attribute of every matching child is
        // gathered, so the sequence may hold zero, one or several items.
        numberAttributes = XmlQueryNodeSequence.CreateOrReuse(numberAttributes);
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(260), runtime.GetAtomizedName(6)))
                {
                    numberAttributes.AddClone(valueAttribute);
                }
            }
        }

        // The same gathering is done for a third attribute. Every matching child that has it
        // contributes one clone.
        extraAttributes = XmlQueryNodeSequence.CreateOrReuse(extraAttributes);
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(261), runtime.GetAtomizedName(6)))
                {
                    extraAttributes.AddClone(valueAttribute);
                }
            }
        }

        // The three values gathered above are passed together. Whatever this call writes becomes
        // the text of the type attribute that was opened earlier.
        WriteAutoNumberScheme(runtime, numFormatFragment, numberAttributes, extraAttributes);
        output.WriteEndAttributeUnchecked();

        // startAt is considered only when some matching child carries a start value at all;
        // otherwise the element closes with only type set.
        bool hasStartValue = false;
        levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
        while (levelStyles.MoveNext())
        {
            levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
            if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                && XsltConvert.ToDouble(levelAttribute.Value) == level)
            {
                valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(17)))
                {
                    hasStartValue = true;
                    break;
                }
            }
        }

        if (hasStartValue)
        {
            // A start value counts as non-zero when it converts to a number other than 0. Text
            // that is not a number converts to NaN, and NaN also passes the != 0 test.
            bool hasNonZeroStart = false;
            levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
            while (levelStyles.MoveNext())
            {
                levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
                if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                    && XsltConvert.ToDouble(levelAttribute.Value) == level)
                {
                    valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                    if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(17))
                        && XsltConvert.ToDouble(valueAttribute.Value) != 0d)
                    {
                        hasNonZeroStart = true;
                        break;
                    }
                }
            }

            if (hasNonZeroStart)
            {
                // The start value text is copied unchanged from the first matching child that has
                // one. For example, "3" becomes startAt="3".
                output.WriteStartAttributeUnchecked("startAt");
                string startAt = "";
                levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
                while (levelStyles.MoveNext())
                {
                    levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
                    if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                        && XsltConvert.ToDouble(levelAttribute.Value) == level)
                    {
                        valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                        if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(17)))
                        {
                            startAt = valueAttribute.Value;
                            break;
                        }
                    }
                }
                output.WriteStringUnchecked(startAt);
                output.WriteEndAttributeUnchecked();
            }

            // A start value that converts to exactly 0 is mapped on its own, below. Such a value
            // never passes the non-zero test above.
            bool hasZeroStart = false;
            levelStyles.Create(context, runtime.GetAtomizedName(136), runtime.GetAtomizedName(17));
            while (levelStyles.MoveNext())
            {
                levelAttribute = SyncToNavigator(levelAttribute, levelStyles.Current);
                if (levelAttribute.MoveToAttribute(runtime.GetAtomizedName(134), runtime.GetAtomizedName(17))
                    && XsltConvert.ToDouble(levelAttribute.Value) == level)
                {
                    valueAttribute = SyncToNavigator(valueAttribute, levelStyles.Current);
                    if (valueAttribute.MoveToAttribute(runtime.GetAtomizedName(262), runtime.GetAtomizedName(17))
                        && XsltConvert.ToDouble(valueAttribute.Value) == 0d)
                    {
                        hasZeroStart = true;
                        break;
                    }
                }
            }

            if (hasZeroStart)
            {
                output.WriteStartAttributeUnchecked("startAt");
                // A start value of 0, written as "0" or "0.0", is written out as startAt="1".
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
            }
        }

        // Closes a:buAutoNum. The a:buNone path already closed its own element and returned.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one a:r run for a node at depth 0. lvl is handed to WriteNotesRunProperties, while
    /// masterPageName and prClassName are passed through to it.
    /// </summary>
    private static void WriteNotesRunAtDepth0(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> masterPageName, string HyperlinksForBullets, XPathNavigator lvl, XPathNavigator prClassName)
    {
        XPathNavigator styleNameAttribute = null;
        XmlQueryNodeSequence levelSequence = null;
        ElementContentIterator textChildren = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;

        // The qualified name is built from the node's own prefix. The test below therefore matches
        // the literal prefix "text" and not the namespace behind it.
        string prefix = context.Prefix;
        string localName = context.LocalName;
        string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
        // Span and line-break nodes produce no run and write nothing, so the caller must handle
        // them by some other route.
        if (string.Equals(qualifiedName, "text:span") || string.Equals(qualifiedName, "text:line-break"))
        {
            return;
        }

        // Opens a:r, which stays open until the last WriteEndElement of the method.
        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        // lang and smtClean are written with fixed values on every run, before any attributes that
        // WriteNotesRunProperties may add.
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();

        // The style-name attribute is read from the context node itself. A missing attribute
        // becomes an empty string and then skips the properties call.
        styleNameAttribute = SyncToNavigator(styleNameAttribute, context);
        XPathNavigator styleName = runtime.TextRtfConstruction(!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : styleNameAttribute.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
        if (!string.Equals(styleName.Value, ""))
        {
            // WriteNotesRunProperties is only called when the style name is not empty. It gets a sequence holding just
            // lvl.
            levelSequence = XmlQueryNodeSequence.CreateOrReuse(levelSequence, lvl);
            WriteNotesRunProperties(runtime, styleName, prClassName, levelSequence, masterPageName);
        }

        // This only checks whether the context has at least one child element of the given name;
        // no child is processed here.
        textChildren.Create(context, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
        if (textChildren.MoveNext())
        {
            // The string is written while a:rPr is still open, so it ends up as content of a:rPr.
            // It is written once, however many matching children exist.
            output.WriteString(HyperlinksForBullets);
        }
        // a:rPr must be closed before a:t starts, so that whatever WriteParagraphChildText writes lands in a:t and not
        // in the run properties.
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        // The text of the context node goes inside a:t, which is empty when
        // WriteParagraphChildText writes nothing.
        WriteParagraphChildText(runtime, context);
        output.WriteEndElement();
        // Closes a:r, leaving the output at the element that was open before the call.
        output.WriteEndElement();
    }

    /// <summary>
    /// Performs the same steps as WriteNotesRunAtDepth0 for a node at depth 1, and writes identical
    /// output for the same input.
    /// </summary>
    private static void WriteNotesRunAtDepth1(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> masterPageName, string HyperlinksForBullets, XPathNavigator lvl, XPathNavigator prClassName)
    {
        XPathNavigator styleNameAttribute = null;
        XmlQueryNodeSequence levelSequence = null;
        ElementContentIterator textChildren = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;

        string prefix = context.Prefix;
        string localName = context.LocalName;
        string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
        // Spans and line breaks are skipped here as well, by comparing the literal prefix with the
        // local name.
        if (string.Equals(qualifiedName, "text:span") || string.Equals(qualifiedName, "text:line-break"))
        {
            return;
        }

        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();

        styleNameAttribute = SyncToNavigator(styleNameAttribute, context);
        // A missing style-name attribute gives an empty string, and WriteNotesRunProperties is then skipped.
        XPathNavigator styleName = runtime.TextRtfConstruction(!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : styleNameAttribute.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
        if (!string.Equals(styleName.Value, ""))
        {
            // The sequence holds only lvl and is handed to WriteNotesRunProperties.
            levelSequence = XmlQueryNodeSequence.CreateOrReuse(levelSequence, lvl);
            WriteNotesRunProperties(runtime, styleName, prClassName, levelSequence, masterPageName);
        }

        textChildren.Create(context, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
        if (textChildren.MoveNext())
        {
            // The string lands inside a:rPr because that element is still open at this point.
            output.WriteString(HyperlinksForBullets);
        }
        // a:rPr is closed before a:t so that WriteParagraphChildText writes into a:t.
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        WriteParagraphChildText(runtime, context);
        output.WriteEndElement();
        // Closes a:r.
        output.WriteEndElement();
    }

    /// <summary>
    /// Performs the same steps as WriteNotesRunAtDepth0 for a node at depth 2. Spans and line
    /// breaks produce no output.
    /// </summary>
    private static void WriteNotesRunAtDepth2(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> masterPageName, string HyperlinksForBullets, XPathNavigator lvl, XPathNavigator prClassName)
    {
        XPathNavigator styleNameAttribute = null;
        XmlQueryNodeSequence levelSequence = null;
        ElementContentIterator textChildren = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;

        string prefix = context.Prefix;
        string localName = context.LocalName;
        string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
        if (string.Equals(qualifiedName, "text:span") || string.Equals(qualifiedName, "text:line-break"))
        {
            return;
        }

        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();

        styleNameAttribute = SyncToNavigator(styleNameAttribute, context);
        // A missing style-name attribute gives an empty string, and WriteNotesRunProperties is then skipped.
        XPathNavigator styleName = runtime.TextRtfConstruction(!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : styleNameAttribute.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
        if (!string.Equals(styleName.Value, ""))
        {
            // The sequence holds only lvl and is handed to WriteNotesRunProperties.
            levelSequence = XmlQueryNodeSequence.CreateOrReuse(levelSequence, lvl);
            WriteNotesRunProperties(runtime, styleName, prClassName, levelSequence, masterPageName);
        }

        textChildren.Create(context, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
        if (textChildren.MoveNext())
        {
            // The string is written once into a:rPr while a:rPr is open, and only when the context
            // has at least one matching child.
            output.WriteString(HyperlinksForBullets);
        }
        // a:rPr is closed before a:t so that WriteParagraphChildText writes into a:t.
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        WriteParagraphChildText(runtime, context);
        output.WriteEndElement();
        // Closes a:r.
        output.WriteEndElement();
    }

    /// <summary>
    /// Performs the same steps as WriteNotesRunAtDepth0 for a node at depth 3. Spans and line
    /// breaks produce no output.
    /// </summary>
    private static void WriteNotesRunAtDepth3(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> masterPageName, string HyperlinksForBullets, XPathNavigator lvl, XPathNavigator prClassName)
    {
        XPathNavigator styleNameAttribute = null;
        XmlQueryNodeSequence levelSequence = null;
        ElementContentIterator textChildren = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;

        string prefix = context.Prefix;
        string localName = context.LocalName;
        string qualifiedName = prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
        if (string.Equals(qualifiedName, "text:span") || string.Equals(qualifiedName, "text:line-break"))
        {
            return;
        }

        output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("lang");
        output.WriteStringUnchecked("en-US");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("smtClean");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();

        styleNameAttribute = SyncToNavigator(styleNameAttribute, context);
        // A missing style-name attribute gives an empty string, and WriteNotesRunProperties is then skipped.
        XPathNavigator styleName = runtime.TextRtfConstruction(!styleNameAttribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(17)) ? "" : styleNameAttribute.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/NotesOdp2Oox.xsl");
        if (!string.Equals(styleName.Value, ""))
        {
            // The sequence holds only lvl and is handed to WriteNotesRunProperties.
            levelSequence = XmlQueryNodeSequence.CreateOrReuse(levelSequence, lvl);
            WriteNotesRunProperties(runtime, styleName, prClassName, levelSequence, masterPageName);
        }

        textChildren.Create(context, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
        if (textChildren.MoveNext())
        {
            // The string is written once into a:rPr while a:rPr is open, and only when the context
            // has at least one matching child.
            output.WriteString(HyperlinksForBullets);
        }
        // a:rPr is closed before a:t so that WriteParagraphChildText writes into a:t.
        output.WriteEndElement();
        output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
        WriteParagraphChildText(runtime, context);
        output.WriteEndElement();
        // Closes a:r, which balances the WriteStartElement that opened it.
        output.WriteEndElement();
    }

    #pragma warning restore 1591
}
