using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox
{

    /// <summary>
    /// Each child of y is handled by exactly one branch. Each branch writes its own a:r, a:fld or
    /// break and ends with continue. Anything that is not a span, line break or tab becomes a plain
    /// run at the end of the loop.
    /// </summary>
    private static void WriteShapeTextRunsAndFields(XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator aColonhlinkClick, System.Xml.XPath.XPathNavigator defFontSize, System.Xml.XPath.XPathNavigator prClsName, System.Xml.XPath.XPathNavigator shapeId, System.Xml.XPath.XPathNavigator finalFileName, IList<System.Xml.XPath.XPathItem> masterPageName, string UniqueId, string grpFlag, string shapeName, IList<System.Xml.XPath.XPathNavigator> gr, IList<System.Xml.XPath.XPathItem> shapeCount, string shapeType, string fileName)
    {
        XmlQueryNodeSequence children = default(XmlQueryNodeSequence);
        ContentIterator childIterator = default(ContentIterator);
        ContentIterator runIterator = default(ContentIterator);
        ElementContentIterator slideNumberIterator = default(ElementContentIterator);
        ElementContentIterator firstDateIterator = default(ElementContentIterator);
        ElementContentIterator secondDateIterator = default(ElementContentIterator);
        ElementContentIterator linkIterator = default(ElementContentIterator);
        ElementContentIterator ancestorChildIterator = default(ElementContentIterator);
        ElementContentIterator ancestorGrandchildIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator formatNavigator = default(XPathNavigator);
        XPathNavigator styleNavigator = default(XPathNavigator);
        XPathNavigator parentNavigator = default(XPathNavigator);
        XPathNavigator attributeNavigator = default(XPathNavigator);
        XPathNavigator linkParentNavigator = default(XPathNavigator);
        XPathNavigator linkGrandparentNavigator = default(XPathNavigator);
        XPathNavigator breakNavigator = default(XPathNavigator);
        XmlQueryNodeSequence styleArgument = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence classArgument = default(XmlQueryNodeSequence);
        XmlQueryItemSequence emptyArgument = default(XmlQueryItemSequence);
        XmlQueryNodeSequence classArgument2 = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence breakStyles = default(XmlQueryNodeSequence);
        XmlQueryOutput output = x.Output;
        children = XmlQueryNodeSequence.CreateOrReuse(children);
        XmlQueryNodeSequence childList = children;
        int position = 0;

        // Every child node of y, text nodes included, is cloned into children before anything is
        // written, so children.Count is known up front and can be passed on as the last position.
        childIterator.Create(y);
        while (childIterator.MoveNext())
        {
            position = position + 1;
            if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position) == System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position))
            {
                childList.AddClone(childIterator.Current);
                childList = children;
            }
        }

        int childNumber = 0;
        for (int index = 0; index < children.Count; index++)
        {
            XPathNavigator node = children[index];
            childNumber = childNumber + 1;
            string prefix = node.Prefix;
            string localName = node.LocalName;
            // The name is matched by its literal prefix, not by its namespace URI. A child is
            // therefore seen as a span, line break or tab only when the source writes it with the
            // prefix text. Text nodes have an empty prefix and local name, so they reach the
            // plain-run branch.
            string qualifiedName = (prefix.Length != 0) ? prefix + ":" + localName : localName;
            if (string.Equals(qualifiedName, "text:span"))
            {
                // A span holding a child of this kind becomes a slidenum field instead of a run.
                // This test comes first, so such a span is never also treated as a date field or a
                // plain run.
                slideNumberIterator.Create(node, x.GetAtomizedName(247), x.GetAtomizedName(17));
                if (slideNumberIterator.MoveNext())
                {
                    output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                    output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                    output.WriteStartAttributeUnchecked("id");
                    output.WriteStringUnchecked("{763D1470-AB83-4C4C-B3B3-7F0C9DC8E8D6}");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("type");
                    output.WriteStringUnchecked("slidenum");
                    output.WriteEndAttributeUnchecked();
                    // The a:rPr stays open until the size is settled, because sz is written as an
                    // attribute of it. No child element may be written into it before then.
                    output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartAttributeUnchecked("lang");
                    output.WriteStringUnchecked("en-US");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("dirty");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("smtClean");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    styleNavigator = SyncToNavigator(styleNavigator, node);
                    XPathNavigator styleName = x.TextRtfConstruction(styleNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? styleNavigator.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
                    // Exactly one of the two blocks below runs. A named style goes through
                    // WriteSpanRunProperties; without one, the size falls back to the class font
                    // size of prClsName.
                    if (!string.Equals(styleName.Value, ""))
                    {
                        styleArgument = XmlQueryNodeSequence.CreateOrReuse(styleArgument, styleName);
                        classArgument = XmlQueryNodeSequence.CreateOrReuse(classArgument, prClsName);
                        emptyArgument = XmlQueryItemSequence.CreateOrReuse(emptyArgument, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                        classArgument2 = XmlQueryNodeSequence.CreateOrReuse(classArgument2, prClsName);
                        WriteSpanRunProperties(x, styleArgument, classArgument, "No", emptyArgument, classArgument2, masterPageName, fileName);
                    }
                    if (string.Equals(styleName.Value, ""))
                    {
                        // StartRtfConstruction swaps output for a fragment writer, and
                        // EndRtfConstruction hands the real writer back through the same variable.
                        // The sz attribute has to be written after that swap back, or it would
                        // land in the fragment instead of the open a:rPr.
                        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                        WriteClassFontSize(x, prClsName, "", "");
                        XPathNavigator fontSize = x.EndRtfConstruction(out output);
                        if (!string.Equals(fontSize.Value, ""))
                        {
                            output.WriteStartAttributeLocalName("sz");
                            // Points become hundredths of a point: "18pt" gives 1800 and "10.5pt"
                            // gives 1050.
                            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(fontSize.Value, "pt")) * 100.0));
                            output.WriteEndAttribute();
                        }
                    }
                    output.WriteEndElement();
                    output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.StartElementContentUnchecked();
                    // The field text is the span's whole string value, with all its descendant
                    // text joined.
                    output.WriteStringUnchecked(node.Value);
                    output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteEndElement();
                    // A slide-number span skips WriteShapeParagraphEnd, which only the run branch
                    // below reaches.
                    continue;
                }

                firstDateIterator.Create(node, x.GetAtomizedName(235), x.GetAtomizedName(17));
                // Either of two kinds of child marks the span as a date field. The second is
                // looked for only when the first is absent.
                bool isDateField = firstDateIterator.MoveNext();
                if (!isDateField)
                {
                    secondDateIterator.Create(node, x.GetAtomizedName(209), x.GetAtomizedName(26));
                    isDateField = secondDateIterator.MoveNext();
                }
                if (isDateField)
                {
                    output.WriteStartElement("a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                    output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                    output.WriteStartAttributeUnchecked("id");
                    output.WriteStringUnchecked("{86419996-E19B-43D7-A4AA-D671C2F15715}");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("type");
                    // The type follows the node's format attribute: D3 gives datetime1, D8
                    // datetime2, D5 and D6 datetime4, D3T2 and D3T5 datetime8, T2 datetime10, T3
                    // datetime11, T5 datetime12 and T6 datetime13. Any other value, or no
                    // attribute at all, gives datetime1. The navigator is synced again before each
                    // test because a successful MoveToAttribute leaves it on the attribute.
                    output.WriteStringUnchecked(
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D3") ? "datetime1" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D8") ? "datetime2" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D6") ? "datetime4" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D5") ? "datetime4" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D3T2") ? "datetime8" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "D3T5") ? "datetime8" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "T2") ? "datetime10" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "T3") ? "datetime11" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "T5") ? "datetime12" :
                        (formatNavigator = SyncToNavigator(formatNavigator, node)).MoveToAttribute(x.GetAtomizedName(246), x.GetAtomizedName(6)) && string.Equals(formatNavigator.Value, "T6") ? "datetime13" :
                        "datetime1");
                    output.WriteEndAttributeUnchecked();
                    WriteDateFieldContent(x, node, fileName, shapeType, shapeCount, gr, shapeName, grpFlag, UniqueId, masterPageName, finalFileName, shapeId, prClsName, defFontSize, aColonhlinkClick);
                    output.WriteEndElement();
                    continue;
                }

                // Any content at all, text or element, makes a run. An empty span writes no a:r
                // here but still gets WriteShapeParagraphEnd below.
                runIterator.Create(node);
                if (runIterator.MoveNext())
                {
                    output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                    output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                    output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartAttributeUnchecked("lang");
                    output.WriteStringUnchecked("en-US");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("smtClean");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    styleNavigator = SyncToNavigator(styleNavigator, node);
                    XPathNavigator styleName = x.TextRtfConstruction(styleNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) ? styleNavigator.Value : "", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
                    if (!string.Equals(styleName.Value, ""))
                    {
                        styleArgument = XmlQueryNodeSequence.CreateOrReuse(styleArgument, styleName);
                        classArgument = XmlQueryNodeSequence.CreateOrReuse(classArgument, prClsName);
                        emptyArgument = XmlQueryItemSequence.CreateOrReuse(emptyArgument, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                        classArgument2 = XmlQueryNodeSequence.CreateOrReuse(classArgument2, prClsName);
                        WriteSpanRunProperties(x, styleArgument, classArgument, "No", emptyArgument, classArgument2, masterPageName, fileName);
                    }
                    if (string.Equals(styleName.Value, ""))
                    {
                        x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                        WriteClassFontSize(x, prClsName, "", "");
                        XPathNavigator fontSize = x.EndRtfConstruction(out output);
                        if (!string.Equals(fontSize.Value, ""))
                        {
                            output.WriteStartAttributeLocalName("sz");
                            output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(fontSize.Value, "pt")) * 100.0));
                            output.WriteEndAttribute();
                        }
                    }
                    // The hyperlink copy goes into this a:rPr only when the span has a child of
                    // this kind and the scan of the grandparent below finds no match. A span with
                    // no parent or no grandparent counts as no match, so the copy is written.
                    linkIterator.Create(node, x.GetAtomizedName(86), x.GetAtomizedName(17));
                    if (linkIterator.MoveNext())
                    {
                        bool ancestorHasLink = false;
                        linkParentNavigator = SyncToNavigator(linkParentNavigator, node);
                        if (linkParentNavigator.MoveToParent())
                        {
                            linkGrandparentNavigator = SyncToNavigator(linkGrandparentNavigator, linkParentNavigator);
                            if (linkGrandparentNavigator.MoveToParent())
                            {
                                ancestorChildIterator.Create(linkGrandparentNavigator, x.GetAtomizedName(24), x.GetAtomizedName(1));
                                // The scan stops at the first child of the grandparent that has a
                                // matching child of its own.
                                while (!ancestorHasLink && ancestorChildIterator.MoveNext())
                                {
                                    ancestorGrandchildIterator.Create(ancestorChildIterator.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                                    ancestorHasLink = ancestorGrandchildIterator.MoveNext();
                                }
                            }
                        }
                        if (!ancestorHasLink)
                        {
                            output.XsltCopyOf(aColonhlinkClick);
                        }
                    }
                    // This closes a:rPr, so aColonhlinkClick has to be copied before this point.
                    output.WriteEndElement();
                    output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    WriteParagraphChildText(x, node);
                    output.WriteEndElement();
                    output.WriteEndElement();
                    // The line break is written after the run is closed, as a sibling of a:r
                    // rather than inside it.
                    propertiesIterator.Create(node, x.GetAtomizedName(181), x.GetAtomizedName(17));
                    if (propertiesIterator.MoveNext())
                    {
                        // breakStyles holds the span's own attribute when it has one and is empty
                        // otherwise. It is reset each time because the same sequence is reused
                        // across children.
                        breakStyles = XmlQueryNodeSequence.CreateOrReuse(breakStyles);
                        breakNavigator = SyncToNavigator(breakNavigator, node);
                        if (breakNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)))
                        {
                            breakStyles.AddClone(breakNavigator);
                        }
                        WriteLineBreak(x, node, breakStyles, "");
                    }
                }
                // childNumber and children.Count are passed as this child's position and the last
                // position, so the callee can tell the last child of y. Both count every child
                // node, text nodes included. An empty span, which wrote no a:r, still reaches this
                // call.
                WriteShapeParagraphEnd(x, node, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(childNumber), System.Xml.Xsl.Runtime.XsltConvert.ToDouble(children.Count), fileName, shapeType, shapeCount, gr, shapeName, grpFlag, UniqueId, masterPageName, finalFileName, shapeId, prClsName, defFontSize, aColonhlinkClick);
                continue;
            }
            if (string.Equals(qualifiedName, "text:line-break"))
            {
                // The sequence is reset and then holds the break's own attribute, or stays empty
                // when the break has none.
                breakStyles = XmlQueryNodeSequence.CreateOrReuse(breakStyles);
                breakNavigator = SyncToNavigator(breakNavigator, node);
                if (breakNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)))
                {
                    breakStyles.AddClone(breakNavigator);
                }
                WriteLineBreak(x, node, breakStyles, "");
                continue;
            }
            if (string.Equals(qualifiedName, "text:tab"))
            {
                output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("lang");
                output.WriteStringUnchecked("en-US");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("smtClean");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                // A tab takes its style from its parent's attribute, not its own. A tab whose
                // parent lacks that attribute gets an empty name and falls back to the class size
                // and typeface.
                string parentStyle = "";
                parentNavigator = SyncToNavigator(parentNavigator, node);
                if (parentNavigator.MoveToParent())
                {
                    attributeNavigator = SyncToNavigator(attributeNavigator, parentNavigator);
                    if (attributeNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)))
                    {
                        parentStyle = attributeNavigator.Value;
                    }
                }
                XPathNavigator styleName = x.TextRtfConstruction(parentStyle, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
                if (!string.Equals(styleName.Value, ""))
                {
                    styleArgument = XmlQueryNodeSequence.CreateOrReuse(styleArgument, styleName);
                    classArgument = XmlQueryNodeSequence.CreateOrReuse(classArgument, prClsName);
                    emptyArgument = XmlQueryItemSequence.CreateOrReuse(emptyArgument, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                    classArgument2 = XmlQueryNodeSequence.CreateOrReuse(classArgument2, prClsName);
                    WriteSpanRunProperties(x, styleArgument, classArgument, "No", emptyArgument, classArgument2, masterPageName, fileName);
                }
                if (string.Equals(styleName.Value, ""))
                {
                    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                    WriteClassFontSize(x, prClsName, "", "");
                    XPathNavigator fontSize = x.EndRtfConstruction(out output);
                    if (!string.Equals(fontSize.Value, ""))
                    {
                        output.WriteStartAttributeLocalName("sz");
                        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(fontSize.Value, "pt")) * 100.0));
                        output.WriteEndAttribute();
                    }
                }
                // a:latin is a child element of a:rPr, so it can only follow the sz attribute,
                // never come before it. In the class fallback both the size and the typeface come
                // from prClsName. With a named style both are left to WriteSpanRunProperties.
                if (string.Equals(styleName.Value, ""))
                {
                    output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteStartAttributeUnchecked("charset");
                    output.WriteStringUnchecked("0");
                    output.WriteEndAttributeUnchecked();
                    output.WriteStartAttributeUnchecked("typeface");
                    WriteClassTypeface(x, prClsName, "", masterPageName);
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
                output.WriteEndElement();
                output.WriteStartElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                // The tab itself is sent as a literal tab character inside a:t.
                output.WriteStringUnchecked("\t");
                output.WriteEndElementUnchecked("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteEndElement();
                continue;
            }
            // Any other child, text nodes included, becomes a plain run. Like the tab, it is
            // styled from its parent's attribute.
            output.WriteStartElement("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteStartElement("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("lang");
            output.WriteStringUnchecked("en-US");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("smtClean");
            output.WriteStringUnchecked("0");
            output.WriteEndAttributeUnchecked();
            string runParentStyle = "";
            parentNavigator = SyncToNavigator(parentNavigator, node);
            if (parentNavigator.MoveToParent())
            {
                attributeNavigator = SyncToNavigator(attributeNavigator, parentNavigator);
                if (attributeNavigator.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)))
                {
                    runParentStyle = attributeNavigator.Value;
                }
            }
            XPathNavigator runStyleName = x.TextRtfConstruction(runParentStyle, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            if (!string.Equals(runStyleName.Value, ""))
            {
                styleArgument = XmlQueryNodeSequence.CreateOrReuse(styleArgument, runStyleName);
                classArgument = XmlQueryNodeSequence.CreateOrReuse(classArgument, prClsName);
                emptyArgument = XmlQueryItemSequence.CreateOrReuse(emptyArgument, XmlILStorageConverter.StringToAtomicValue("", 1, x));
                classArgument2 = XmlQueryNodeSequence.CreateOrReuse(classArgument2, prClsName);
                WriteSpanRunProperties(x, styleArgument, classArgument, "No", emptyArgument, classArgument2, masterPageName, fileName);
            }
            if (string.Equals(runStyleName.Value, ""))
            {
                x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
                WriteClassFontSize(x, prClsName, "", "");
                XPathNavigator runFontSize = x.EndRtfConstruction(out output);
                if (!string.Equals(runFontSize.Value, ""))
                {
                    output.WriteStartAttributeLocalName("sz");
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(runFontSize.Value, "pt")) * 100.0));
                    output.WriteEndAttribute();
                }
            }
            if (string.Equals(runStyleName.Value, ""))
            {
                output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("charset");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("typeface");
                WriteClassTypeface(x, prClsName, "", masterPageName);
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            // This is the same grandparent scan as in the span branch: the link copy is written
            // unless a match is found.
            bool runAncestorHasLink = false;
            linkParentNavigator = SyncToNavigator(linkParentNavigator, node);
            if (linkParentNavigator.MoveToParent())
            {
                linkGrandparentNavigator = SyncToNavigator(linkGrandparentNavigator, linkParentNavigator);
                if (linkGrandparentNavigator.MoveToParent())
                {
                    ancestorChildIterator.Create(linkGrandparentNavigator, x.GetAtomizedName(24), x.GetAtomizedName(1));
                    while (!runAncestorHasLink && ancestorChildIterator.MoveNext())
                    {
                        ancestorGrandchildIterator.Create(ancestorChildIterator.Current, x.GetAtomizedName(25), x.GetAtomizedName(26));
                        runAncestorHasLink = ancestorGrandchildIterator.MoveNext();
                    }
                }
            }
            if (!runAncestorHasLink)
            {
                output.XsltCopyOf(aColonhlinkClick);
            }
            output.WriteEndElement();
            output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            WriteParagraphChildText(x, node);
            output.WriteEndElement();
            output.WriteEndElement();
        }
    }
}
