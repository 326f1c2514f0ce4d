/*
 * Writes the main document, its body and its paragraphs as Open XML through the single writer
 * runtime.Output, and also builds a relationships part from image bullet levels. WriteDocument
 * opens w:document, may add a w:background taken from the first page layout of the master pages,
 * then passes each matching child of the content root to ApplyDefaultTemplates with a 1-based
 * position. WriteBody and WriteParagraph follow the same pattern of writing one element and
 * handing children to other template methods. WriteParagraphContent writes a paragraph's runs and
 * decides, from the frames around and inside it, which children to keep. Because all methods share
 * one writer, each must close every element it opens before returning.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Serialization;

using System;

public static partial class WordprocessingConverter2Oox
{

    /// <summary>
    /// Builds the numbering relationships part by running WriteImageRelationships over content.xml first and then
    /// styles.xml. Either missing source is skipped without error, and the root element is still
    /// written.
    /// </summary>
    private static void WriteNumberingRelationships(XmlQueryRuntime runtime)
    {
        // The writer is shared with every method this one calls, so the Relationships element
        // opened next must be closed at the end for the caller's output to stay well formed.
        XmlQueryOutput output = runtime.Output;

        // The empty prefix puts Relationships in the default namespace; the prefixed declarations
        // must be written before any child element.
        output.WriteStartElement(string.Empty, "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");

        output.WriteNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");

        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");

        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");

        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");

        // A null navigator means the source could not be loaded, and that part simply contributes
        // no relationships.
        XPathNavigator value_1 = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
        if ((value_1 != null))
        {
            // content.xml is handled before styles.xml, so its relationships come first in the
            // output.
            WriteImageRelationships(runtime, ListImageBulletLevels(runtime, value_1, ""));
        }

        XPathNavigator value_2 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
        if ((value_2 != null))
        {
            WriteImageRelationships(runtime, ListImageBulletLevels(runtime, value_2, ""));
        }

        output.WriteEndElement();
    }

    /// <summary>
    /// Builds w:document by writing its namespaces and conformance attribute, optionally a
    /// w:background from styles.xml, and then the converted children of the content.xml root,
    /// closing the element last.
    /// </summary>
    private static void WriteDocument(XmlQueryRuntime runtime)
    {
        XmlQueryOutput output = runtime.Output;

        output.WriteStartElement("w", "document", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");

        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");

        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");

        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");

        // The conformance attribute has to be written before StartElementContentUnchecked is
        // called for the background child.
        output.WriteStartAttributeUnchecked("w", "conformance", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        output.WriteStringUnchecked("transitional");

        output.WriteEndAttributeUnchecked();

        // The background color is read only from styles.xml; when it is missing, no w:background
        // is written but the content is still converted below.
        XPathNavigator value_1 = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
        if ((value_1 != null))
        {
            // seq_2 gathers the color attributes found on the chosen page layout's children.
            XmlQueryNodeSequence seq_2 = XmlQueryNodeSequence.CreateOrReuse(null);

            // The layouts found for each master page are merged into one sequence in document
            // order, so the one found first comes first.
            DodSequenceMerge seqmerge_4 = default(DodSequenceMerge);
            seqmerge_4.Create(runtime);
            IList<XPathNavigator> list_7 = FirstMasterPages(runtime);
            XPathNavigator styleAttribute = null;

            for (int index_8 = 0; index_8 < list_7.Count; index_8++)
            {
                // SyncToNavigator reuses one navigator, positioning it on the master page before
                // the attribute lookup moves it.
                styleAttribute = SyncToNavigator(styleAttribute, list_7[index_8]);
                // A master page without this attribute adds nothing to the merge.
                if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(113), runtime.GetAtomizedName(8)))
                {
                    seqmerge_4.AddSequence(LookupPageLayout(runtime, value_1, styleAttribute.Value));
                }
            }

            IList<XPathNavigator> value_14 = seqmerge_4.MergeSequences();

            // Only the first merged layout is used; when no master page resolves to a layout,
            // seq_2 stays empty and no background is written.
            if (value_14.Count > 0)
            {
                ElementContentIterator iterator_22 = default(ElementContentIterator);
                iterator_22.Create(value_14[0], runtime.GetAtomizedName(114), runtime.GetAtomizedName(8));
                XPathNavigator colorAttribute = null;

                while (iterator_22.MoveNext())
                {
                    colorAttribute = SyncToNavigator(colorAttribute, iterator_22.Current);
                    if (colorAttribute.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110)))
                    {
                        // AddClone is needed because colorAttribute is moved again on the next
                        // iteration.
                        seq_2.AddClone(colorAttribute);
                    }
                }
            }

            bool hasColor = false;
            // The loop stops at the first value that is not "transparent"; if every value is
            // "transparent", or there are none, hasColor stays false.
            for (int counter_25 = 0; counter_25 < seq_2.Count; counter_25++)
            {
                if (!string.Equals(seq_2[counter_25].Value, "transparent"))
                {
                    hasColor = true;
                    break;
                }
            }

            if (hasColor)
            {
                output.StartElementContentUnchecked();

                output.WriteStartElementUnchecked("w", "background", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                // The value is the text after "#" with every "f" changed to "F"; for example
                // "#00ff00" gives "00ff00" and then "00FF00".
                output.WriteStringUnchecked(XsltFunctions.Translate(XsltFunctions.SubstringAfter(seq_2[0].Value, "#"), "f", "F"));

                output.WriteEndAttributeUnchecked();

                // Starting element content right before closing writes w:background as an element
                // with no children.
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "background", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
        }

        // value_31 is the 1-based position of each matching child, passed to the templates as a
        // double.
        int value_31 = 0;

        XPathNavigator value_32 = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
        if ((value_32 != null))
        {
            ElementContentIterator iterator_33 = default(ElementContentIterator);
            // Only children of the content.xml root that match atomized names 18 and 1 are
            // converted.
            iterator_33.Create(value_32, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));

            while (iterator_33.MoveNext())
            {
                value_31 = value_31 + 1;

                ApplyDefaultTemplates(runtime, iterator_33.Current, XsltConvert.ToDouble(value_31));
            }
        }

        // Closes w:document whether or not either source was found.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes w:body. The permStart and permEnd markers only appear together, when IsLoadReadonly is false and
    /// ProtectedSections is non-empty, and both conditions are checked twice, once around each marker.
    /// </summary>
    private static void WriteBody(XmlQueryRuntime runtime, XPathNavigator position)
    {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "body", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");

        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");

        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");

        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");

        if (!(IsLoadReadonly(runtime)))
        {
            IList<XPathNavigator> list_38 = ProtectedSections(runtime);

            if (list_38.Count > 0)
            {
                output.StartElementContentUnchecked();

                output.WriteStartElementUnchecked("w", "permStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                output.WriteStartAttributeUnchecked("w", "edGrp", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                // An edGrp of "everyone" marks the range opened here as editable by all users.
                output.WriteStringUnchecked("everyone");

                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "permStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
        }

        // value_47 counts every child node, not only elements, so positions passed to the
        // templates include text nodes.
        int value_47 = 0;

        ContentIterator iterator_48 = default(ContentIterator);
        // The iterator walks the children of the node passed in as position, in document order.
        iterator_48.Create(position);

        while (iterator_48.MoveNext())
        {
            value_47 = value_47 + 1;

            ApplyDefaultTemplates(runtime, iterator_48.Current, XsltConvert.ToDouble(value_47));
        }

        if (!(IsLoadReadonly(runtime)))
        {
            IList<XPathNavigator> list_53 = ProtectedSections(runtime);

            if (list_53.Count > 0)
            {
                // permEnd is written after all children, so the range it closes spans the whole
                // body content.
                output.WriteStartElement("w", "permEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                output.WriteEndElement();
            }
        }

        // WriteBodySectionProperties runs after all content and after permEnd, so what it writes ends the body, before the
        // closing tag.
        WriteBodySectionProperties(runtime);
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one w:p. The order is fixed by the schema: the paragraph mark properties through ReportTrackedFormatChanges,
    /// then w:pPr, then bookmarks and section content, then the runs, and after the paragraph
    /// closes, whatever WritePageBreakAfterAsParagraph adds.
    /// </summary>
    private static void WriteParagraph(XmlQueryRuntime runtime, XPathNavigator o, Double numberOfSections, IList<XPathItem> level, IList<XPathItem> isFirstRow)
    {
        XmlQueryOutput output = runtime.Output;

        // A progress message is sent once for each paragraph before anything of it is written.
        runtime.SendMessage((XsltFunctions.OuterXml(runtime.TextRtfConstruction("progress:text:p", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"))));

        output.WriteStartElement("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");

        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");

        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");

        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");

        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");

        ParentIterator iterator_62 = default(ParentIterator);
        // ParentIterator tests only the direct parent against the filter, not higher ancestors.
        iterator_62.Create(o, runtime.GetNameFilter(72));
        // Paragraphs under an ancestor matching name filter 72 skip this step. For all others, FindDropCapInStyleChain
        // gets the style attribute, when present, and the name of the part it came from.
        if (!iterator_62.MoveNext())
        {
            // attributeSeq stays empty when the paragraph has no attribute named by atomized names
            // 50 and 21.
            XmlQueryNodeSequence attributeSeq = XmlQueryNodeSequence.CreateOrReuse(null);
            XPathNavigator attributeNav = SyncToNavigator(null, o);
            if (attributeNav.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21)))
            {
                attributeSeq.AddClone(attributeNav);
            }

            XPathNavigator root = SyncToNavigator(null, o);
            root.MoveToRoot();
            ElementContentIterator rootIterator = default(ElementContentIterator);
            rootIterator.Create(root, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            // The part is chosen by whether the root element matches atomized names 5 and 1: a
            // match gives "styles.xml", otherwise "content.xml".
            string sourceFile = rootIterator.MoveNext() ? "styles.xml" : "content.xml";

            XmlQueryNodeSequence sourceSeq = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(sourceFile, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
            FindDropCapInStyleChain(runtime, o, attributeSeq, sourceSeq);
        }

        // ReportTrackedFormatChanges runs before w:pPr is opened, so whatever it writes goes ahead
        // of pPr inside w:p.
        ReportTrackedFormatChanges(runtime, o);

        output.WriteStartElement("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // WriteParagraphProperties writes the paragraph properties and is the only place that receives the section
        // count, level and first-row flags. WriteSectionEndProperties is added only outside the name-filter-73 context,
        // the same context WriteParagraphContent hands to WriteIndexBodyParagraph.
        WriteParagraphProperties(runtime, o, numberOfSections, level, isFirstRow);

        ParentIterator iterator_63 = default(ParentIterator);
        // Again only the direct parent is tested.
        iterator_63.Create(o, runtime.GetNameFilter(73));
        if (!iterator_63.MoveNext())
        {
            WriteSectionEndProperties(runtime, o);
        }

        // Closes w:pPr; everything written after this is paragraph content.
        output.WriteEndElement();

        IList<XPathNavigator> list_65 = body(runtime);
        bool found = false;

        // found becomes true as soon as any body element has a child 26/1 that itself has a child
        // 198/21; both loops stop at that point.
        for (int index_66 = 0; index_66 < list_65.Count && !found; index_66++)
        {
            ElementContentIterator iterator_71 = default(ElementContentIterator);
            iterator_71.Create(list_65[index_66], runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
            while (!found && iterator_71.MoveNext())
            {
                ElementContentIterator iterator_74 = default(ElementContentIterator);
                iterator_74.Create(iterator_71.Current, runtime.GetAtomizedName(198), runtime.GetAtomizedName(21));
                found = iterator_74.MoveNext();
            }
        }

        // GenerateId compares node identity, so the declarations go only into the paragraph whose
        // id equals firstParaId, and only when such a child was found.
        if (found && string.Equals(runtime.GenerateId(o), firstParaId(runtime)))
        {
            WriteUserFieldDeclarations(runtime, o);
        }

        WriteHeadingRefBookmark(runtime, o);

        // An empty or non-numeric tocCount converts to NaN, and NaN > 0 is false, so TOC bookmarks
        // are skipped then as well as at zero.
        if (XsltConvert.ToDouble(tocCount(runtime).Value) > 0)
        {
            XmlQueryNodeSequence parameter_75 = XmlQueryNodeSequence.CreateOrReuse(null, tocCount(runtime));
            XmlQueryNodeSequence currentPosSeq = XmlQueryNodeSequence.CreateOrReuse(null);
            XPathNavigator currentPosNav = SyncToNavigator(null, o);
            if (currentPosNav.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21)))
            {
                currentPosSeq.AddClone(currentPosNav);
            }
            // currentPosSeq is empty when the paragraph has no style attribute.
            WriteTocBookmarksForHeading(runtime, o, parameter_75, "", currentPosSeq);
        }

        WriteColumnBreakBefore(runtime, o);

        ParentIterator iterator_76 = default(ParentIterator);
        // ParentIterator again checks only the direct parent; numberOfSections is a double and
        // must equal exactly 1.
        iterator_76.Create(o, runtime.GetNameFilter(50));
        // Only when there is exactly one section, and the paragraph has an ancestor matching name
        // filter 50, are the grandparent's child elements sent to ApplyNotesConfigurationTemplates. A missing parent or
        // grandparent quietly skips this.
        if (iterator_76.MoveNext() && numberOfSections == 1)
        {
            XPathNavigator value_77 = SyncToNavigator(null, o);
            if (value_77.MoveToParent())
            {
                XPathNavigator value_78 = SyncToNavigator(null, value_77);
                if (value_78.MoveToParent())
                {
                    ElementContentIterator iterator_79 = default(ElementContentIterator);
                    iterator_79.Create(value_78, runtime.GetAtomizedName(264), runtime.GetAtomizedName(21));

                    while (iterator_79.MoveNext())
                    {
                        ApplyNotesConfigurationTemplates(runtime, iterator_79.Current);
                    }
                }
            }
        }

        // Runs are written only after all bookmarks, the column break and notes configuration.
        WriteParagraphContent(runtime, o);

        WriteFrameBookmark(runtime, o);

        WriteBreakAfterAsRun(runtime, o);

        output.WriteEndElement();
        // Runs after w:p is closed, so anything it writes is a sibling paragraph that follows.
        WritePageBreakAfterAsParagraph(runtime, o);
    }

    /// <summary>
    /// Writes the runs of a paragraph, bracketed by WriteHeadingTextBookmarkStart before and WriteHeadingTextBookmarkEnd after. Frames inside the
    /// paragraph decide which children are written and which are dropped with a warning message.
    /// </summary>
    private static void WriteParagraphContent(XmlQueryRuntime runtime, XPathNavigator position)
    {
        XmlQueryOutput output = runtime.Output;

        // The start bookmark is written before either branch below and the end bookmark after
        // both, so the two always pair.
        WriteHeadingTextBookmarkStart(runtime, position);

        ParentIterator iterator_0 = default(ParentIterator);
        // Only the direct parent is checked against filter 73, matching the test WriteParagraph
        // uses before WriteSectionEndProperties.
        iterator_0.Create(position, runtime.GetNameFilter(73));
        // A paragraph under an ancestor matching name filter 73 is handed to WriteIndexBodyParagraph entirely, and none
        // of the frame handling below runs.
        if (iterator_0.MoveNext())
        {
            WriteIndexBodyParagraph(runtime, position);
        }
        else
        {
            AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
            // false excludes the paragraph itself, so insideFrame is true only when some ancestor
            // matches filter 54.
            ancestors.Create(position, runtime.GetNameFilter(54), false);
            bool insideFrame = ancestors.MoveNext();

            bool hasNestedFrames = false;
            if (insideFrame)
            {
                DescendantIterator descendants = default(DescendantIterator);
                // Nested frames are searched for only inside a frame; a frame-free paragraph skips
                // this walk.
                descendants.Create(position, runtime.GetNameFilter(54), false);
                hasNestedFrames = descendants.MoveNext();
            }

            if (hasNestedFrames)
            {
                runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.nestedFrames", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl")));

                // A child that is a frame or holds one anywhere below it is skipped, so only
                // frame-free children reach ApplyRunTemplates and the nested frames are lost after the warning.
                ContentIterator children = default(ContentIterator);
                children.Create(position);
                while (children.MoveNext())
                {
                    DescendantIterator nested = default(DescendantIterator);
                    // true makes the search include the child itself, so a child that matches
                    // filter 54 is skipped as well as one that contains a match.
                    nested.Create(children.Current, runtime.GetNameFilter(54), true);
                    if (nested.MoveNext())
                    {
                        continue;
                    }
                    ApplyRunTemplates(runtime, children.Current);
                }
            }
            else
            {
                bool applyChildren = true;

                ElementContentIterator iterator_2 = default(ElementContentIterator);
                // This checks only direct element children named by atomized names 38 and 37.
                iterator_2.Create(position, runtime.GetAtomizedName(38), runtime.GetAtomizedName(37));

                if (!iterator_2.MoveNext())
                {
                    ElementContentIterator iterator_86 = default(ElementContentIterator);
                    iterator_86.Create(position, runtime.GetAtomizedName(86), runtime.GetAtomizedName(37));
                    ElementContentIterator iterator_87 = default(ElementContentIterator);
                    iterator_87.Create(position, runtime.GetAtomizedName(87), runtime.GetAtomizedName(37));
                    ElementContentIterator iterator_85 = default(ElementContentIterator);
                    iterator_85.Create(position, runtime.GetAtomizedName(85), runtime.GetAtomizedName(37));

                    // The three checks short-circuit, so the first direct child found under names
                    // 86, 87 or 85 is enough.
                    bool hasDrawings = iterator_86.MoveNext() || iterator_87.MoveNext() || iterator_85.MoveNext();

                    if (hasDrawings && insideFrame)
                    {
                        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.nestedFrames", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl")));
                        // With applyChildren false, none of the paragraph's children are written
                        // after the warning.
                        applyChildren = false;
                    }
                }
                else if (insideFrame)
                {
                    runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.positionInsideTextbox", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl")));

                    // Output is redirected into a temporary result tree so the wrap value produced
                    // by WriteStyleProperty can be read back as a string. output must be restored by
                    // EndRtfConstruction before anything else is written.
                    runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
                    // wrapName holds the property name that WriteStyleProperty looks up in the
                    // frame styles.
                    XPathNavigator wrapName = runtime.TextRtfConstruction("style:wrap", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");

                    DodSequenceMerge frameStyles = default(DodSequenceMerge);
                    frameStyles.Create(runtime);
                    ElementContentIterator frames = default(ElementContentIterator);
                    frames.Create(position, runtime.GetAtomizedName(38), runtime.GetAtomizedName(37));
                    XPathNavigator styleName = null;
                    while (frames.MoveNext())
                    {
                        styleName = SyncToNavigator(styleName, frames.Current);
                        if (styleName.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(37)))
                        {
                            // Each frame's style name is looked up and the results merged in
                            // document order. If none of the frames has a style attribute, WriteStyleProperty gets
                            // an empty sequence.
                            frameStyles.AddSequence(LookupStyle(runtime, position, styleName.Value));
                        }
                    }
                    WriteStyleProperty(runtime, wrapName, frameStyles.MergeSequences());

                    // EndRtfConstruction restores output and returns the captured text; only the
                    // exact string "none" takes the branch that drops frames.
                    if (string.Equals(runtime.EndRtfConstruction(out output).Value, "none"))
                    {
                        bool hasInlineFrame = false;
                        ElementContentIterator anchoredFrames = default(ElementContentIterator);
                        anchoredFrames.Create(position, runtime.GetAtomizedName(38), runtime.GetAtomizedName(37));
                        XPathNavigator anchorType = null;
                        while (!hasInlineFrame && anchoredFrames.MoveNext())
                        {
                            anchorType = SyncToNavigator(anchorType, anchoredFrames.Current);
                            // The && means a frame without the attribute counts as not inline; the
                            // navigator is re-synced on each pass, so moving it to the attribute
                            // is harmless.
                            hasInlineFrame = anchorType.MoveToAttribute(runtime.GetAtomizedName(148), runtime.GetAtomizedName(21))
                                && string.Equals(anchorType.Value, "as-char");
                        }

                        // For example, with wrap "none" and every frame anchored otherwise than
                        // "as-char", the frame elements are dropped and the rest of the children
                        // are written; one "as-char" frame keeps all children.
                        if (!hasInlineFrame)
                        {
                            ContentIterator children = default(ContentIterator);
                            children.Create(position);
                            while (children.MoveNext())
                            {
                                // Elements named by 38 and 37, the same names as the frame check
                                // above, are the ones left out.
                                if (children.Current.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(children.Current, 38, 37))
                                {
                                    continue;
                                }
                                ApplyRunTemplates(runtime, children.Current);
                            }
                            applyChildren = false;
                        }
                    }
                }

                // Reached in every case that did not already write or drop the children, including
                // paragraphs outside any frame.
                if (applyChildren)
                {
                    ContentIterator children = default(ContentIterator);
                    children.Create(position);
                    while (children.MoveNext())
                    {
                        ApplyRunTemplates(runtime, children.Current);
                    }
                }
            }
        }

        // Written last in every branch, including the WriteIndexBodyParagraph path, so it closes
        // what WriteHeadingTextBookmarkStart opened.
        WriteHeadingTextBookmarkEnd(runtime, position);
    }
}
