/*
 * Writes several WordprocessingML pieces through the shared runtime.Output writer: the footnotes
 * part, the footnote properties block, footnote references, the relationships list for the
 * footnotes part, and one abstract numbering definition per list style. Input comes from the
 * styles.xml and content.xml data sources or from the node passed in. Each method streams elements
 * straight into whatever element is currently open, so the order of writer calls is the order of
 * the XML produced. Helpers such as ListFootnotes, WriteNumberFormat and WriteListStyleLevel
 * receive the same runtime and write into that open element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Emits the w:footnotes root with a fixed separator entry (id 0) and a fixed continuation
    /// separator entry (id 1), then one normal footnote per note returned by ListFootnotes,
    /// numbered from 2. Before the continuation separator's content, it scans styles.xml for a
    /// footnote style that carries either of two child elements. If one is found, it only sends a
    /// translation message and does not change the output.
    /// </summary>
    private static void WriteFootnotesPart(XmlQueryRuntime runtime)
    {
        ElementContentIterator rootChildren = default(ElementContentIterator);
        ElementContentIterator stylesChildren = default(ElementContentIterator);
        ElementContentIterator styleChildren = default(ElementContentIterator);
        ElementContentIterator markChildren = default(ElementContentIterator);
        XPathNavigator styleAttribute = null;
        ElementContentIterator noteBodies = default(ElementContentIterator);
        DescendantIterator listDescendants = default(DescendantIterator);
        ElementContentIterator noteBodyItems = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "footnotes", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("separator");
        output.WriteEndAttributeUnchecked();
        // The separator keeps id 0 and the continuation separator id 1. The note loop below starts
        // at 2, so the three ids never collide.
        output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Checked start: WriteSeparatorParagraphSpacing writes this paragraph's properties and may add attributes or content,
        // so the writer must track state here.
        output.WriteStartElement("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteSeparatorParagraphSpacing(runtime);
        output.WriteEndElement();
        output.WriteStartElementUnchecked("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "separator", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "separator", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("continuationSeparator");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        // separatorStyled stays false unless a style whose attribute equals "footnote" has a child
        // of the first searched name. The second search below runs only if the first one fails,
        // and it looks for a different child name.
        bool separatorStyled = false;
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl");
        if (stylesDocument != null)
        {
            rootChildren.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            // The !separatorStyled tests on the two outer loops are what end the whole scan, since
            // the break below exits only the innermost loop.
            while (!separatorStyled && rootChildren.MoveNext())
            {
                stylesChildren.Create(rootChildren.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                while (!separatorStyled && stylesChildren.MoveNext())
                {
                    styleChildren.Create(stylesChildren.Current, runtime.GetAtomizedName(108), runtime.GetAtomizedName(21));
                    while (styleChildren.MoveNext())
                    {
                        styleAttribute = SyncToNavigator(styleAttribute, styleChildren.Current);
                        // Only elements whose attribute equals exactly "footnote" are examined. An
                        // element without the attribute fails MoveToAttribute and is skipped.
                        if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(styleAttribute.Value, "footnote"))
                        {
                            markChildren.Create(styleChildren.Current, runtime.GetAtomizedName(266), runtime.GetAtomizedName(21));
                            if (markChildren.MoveNext())
                            {
                                separatorStyled = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        // Repeats the same scan with a different child element name, so the flag ends up true if
        // either child is present on a footnote style.
        if (!separatorStyled)
        {
            XPathNavigator stylesDocumentAgain = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl");
            if (stylesDocumentAgain != null)
            {
                rootChildren.Create(stylesDocumentAgain, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (!separatorStyled && rootChildren.MoveNext())
                {
                    stylesChildren.Create(rootChildren.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (!separatorStyled && stylesChildren.MoveNext())
                    {
                        styleChildren.Create(stylesChildren.Current, runtime.GetAtomizedName(108), runtime.GetAtomizedName(21));
                        while (styleChildren.MoveNext())
                        {
                            styleAttribute = SyncToNavigator(styleAttribute, styleChildren.Current);
                            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(styleAttribute.Value, "footnote"))
                            {
                                markChildren.Create(styleChildren.Current, runtime.GetAtomizedName(267), runtime.GetAtomizedName(21));
                                if (markChildren.MoveNext())
                                {
                                    separatorStyled = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        // The message is only reported through the runtime. The continuation separator written
        // below is the same either way.
        if (separatorStyled)
        {
            runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.footnoteContinuationSeparator", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl")));
        }
        // Closes the start tag of the continuation separator's w:footnote. Its type and id
        // attributes had to be written before this call, because nothing can be added to the start
        // tag afterwards.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "after", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "line", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("240");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("w", "lineRule", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("auto");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElementUnchecked("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "continuationSeparator", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "continuationSeparator", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // If content.xml is unavailable, the part holds only the two separator footnotes.
        XPathNavigator contentDocument = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl");
        if (contentDocument != null)
        {
            int noteNumber = 0;
            // The order of the list returned by ListFootnotes decides which id each note receives.
            IList<XPathNavigator> notes = ListFootnotes(runtime, contentDocument, "");
            for (int noteIndex = 0; noteIndex < notes.Count; noteIndex++)
            {
                XPathNavigator note = notes[noteIndex];
                // noteNumber counts notes from 1, and the id written is noteNumber + 1. The first
                // note gets "2" and the third gets "4"; XsltConvert.ToString prints whole doubles
                // without a decimal point.
                noteNumber = noteNumber + 1;
                // This start is checked because the note body comes from ApplyDefaultTemplates,
                // whose writes this method does not track. The matching WriteEndElement follows
                // the body loop.
                output.WriteStartElement("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("normal");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(noteNumber) + 1));
                output.WriteEndAttributeUnchecked();
                // Sends the noteInList message at most once per note, because the break leaves the
                // loop at the first body child that has any matching descendant. The note's
                // content is still written normally afterwards.
                noteBodies.Create(note, runtime.GetAtomizedName(106), runtime.GetAtomizedName(21));
                while (noteBodies.MoveNext())
                {
                    listDescendants.Create(noteBodies.Current, runtime.GetNameFilter(14), true);
                    if (listDescendants.MoveNext())
                    {
                        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.noteInList", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl")));
                        break;
                    }
                }
                // bodyPosition gives each matched body child its 1-based position, passed as a
                // double in the way XPath position values are. For example, the second child
                // receives 2.0.
                int bodyPosition = 0;
                noteBodyItems.Create(note, runtime.GetAtomizedName(106), runtime.GetAtomizedName(21));
                while (noteBodyItems.MoveNext())
                {
                    bodyPosition = bodyPosition + 1;
                    ApplyDefaultTemplates(runtime, noteBodyItems.Current, XsltConvert.ToDouble(bodyPosition));
                }
                output.WriteEndElement();
            }
        }
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes w:footnotePr for renderXsl from its attributes and from whether any ancestor carries
    /// the "section" value. Children come in the order pos, numFmt, numStart, numRestart, then
    /// footnote entries, which is the sequence WordprocessingML defines for this element. The items
    /// in wide are scanned for "yes".
    /// </summary>
    private static void WriteFootnoteProperties(XmlQueryRuntime runtime, XPathNavigator renderXsl, IList<XPathNavigator> wide)
    {
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        XPathNavigator ancestorAttribute = null;
        XPathNavigator attribute = null;
        XmlQueryNodeSequence formatSequence = null;
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "footnotePr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        bool inSection = false;
        // The ancestor test runs three times in this method with identical criteria. Each run
        // resets inSection and stops at the first matching ancestor.
        ancestors.Create(renderXsl, runtime.GetNameFilter(5), false);
        while (ancestors.MoveNext())
        {
            ancestorAttribute = SyncToNavigator(ancestorAttribute, ancestors.Current);
            if (ancestorAttribute.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(ancestorAttribute.Value, "section"))
            {
                inSection = true;
                break;
            }
        }
        // Inside a section the position is always beneathText. Otherwise the position comes from
        // the attribute, and no w:pos is written at all when that attribute is absent.
        if (inSection)
        {
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("beneathText");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }
        else
        {
            attribute = SyncToNavigator(attribute, renderXsl);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(275), runtime.GetAtomizedName(21)))
            {
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                attribute = SyncToNavigator(attribute, renderXsl);
                // The value "text" maps to beneathText, and any other value, such as "page", maps
                // to pageBottom.
                output.WriteStringUnchecked((attribute.MoveToAttribute(runtime.GetAtomizedName(275), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "text")) ? ("beneathText") : ("pageBottom"));
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
        }
        attribute = SyncToNavigator(attribute, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(175), runtime.GetAtomizedName(8)))
        {
            // This start is checked because w:pos may or may not have been written, so only the
            // writer knows whether the footnotePr start tag still needs closing.
            output.WriteStartElement("w", "numFmt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // The number format attribute is handed to WriteNumberFormat as a one-node sequence, and WriteNumberFormat writes
            // the w:val text.
            formatSequence = XmlQueryNodeSequence.CreateOrReuse(formatSequence);
            attribute = SyncToNavigator(attribute, renderXsl);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(175), runtime.GetAtomizedName(8)))
            {
                formatSequence.AddClone(attribute);
            }
            WriteNumberFormat(runtime, formatSequence);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        attribute = SyncToNavigator(attribute, renderXsl);
        if (attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21)))
        {
            inSection = false;
            ancestors.Create(renderXsl, runtime.GetNameFilter(5), false);
            while (ancestors.MoveNext())
            {
                ancestorAttribute = SyncToNavigator(ancestorAttribute, ancestors.Current);
                if (ancestorAttribute.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(ancestorAttribute.Value, "section"))
                {
                    inSection = true;
                    break;
                }
            }
            output.WriteStartElement("w", "numStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            attribute = SyncToNavigator(attribute, renderXsl);
            string startValue = attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21)) ? (attribute.Value) : ("");
            // Inside a section the start value is copied as it stands. Otherwise it is converted
            // to a number and incremented, so "1" becomes "2".
            if (inSection)
            {
                output.WriteStringUnchecked(startValue);
            }
            else
            {
                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(startValue) + 1));
            }
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        inSection = false;
        ancestors.Create(renderXsl, runtime.GetNameFilter(5), false);
        while (ancestors.MoveNext())
        {
            ancestorAttribute = SyncToNavigator(ancestorAttribute, ancestors.Current);
            if (ancestorAttribute.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(ancestorAttribute.Value, "section"))
            {
                inSection = true;
                break;
            }
        }
        // A section ancestor forces eachSect. Otherwise the attribute maps "page" to eachPage,
        // "chapter" to eachSect and any other value to continuous, and no w:numRestart appears
        // when the attribute is absent.
        if (inSection)
        {
            output.WriteStartElement("w", "numRestart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("eachSect");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else
        {
            attribute = SyncToNavigator(attribute, renderXsl);
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(263), runtime.GetAtomizedName(21)))
            {
                output.WriteStartElement("w", "numRestart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                attribute = SyncToNavigator(attribute, renderXsl);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(263), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "page"))
                {
                    output.WriteStringUnchecked("eachPage");
                }
                else
                {
                    attribute = SyncToNavigator(attribute, renderXsl);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(263), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "chapter"))
                    {
                        output.WriteStringUnchecked("eachSect");
                    }
                    else
                    {
                        output.WriteStringUnchecked("continuous");
                    }
                }
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
        }
        // Only the first item whose value is "yes" has an effect. It writes references to
        // footnotes 0 and 1, the separator ids used by WriteFootnotesPart, and the break stops
        // duplicates. If no item equals "yes", nothing is written here.
        for (int wideIndex = 0; wideIndex < wide.Count; wideIndex++)
        {
            XPathNavigator wideItem = wide[wideIndex];
            if (string.Equals(wideItem.Value, "yes"))
            {
                // This start is checked since all earlier children are optional, and the writer
                // must decide whether the footnotePr start tag is still open.
                output.WriteStartElement("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                output.WriteStartElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "footnote", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                break;
            }
        }
        // Closes w:footnotePr, which stays empty when none of the optional children were written.
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes a w:footnoteReference for renderXsl and then, when a custom mark is present, a w:t
    /// holding that mark. It writes nothing at all if renderXsl has any ancestor matching the name
    /// filter. The customMarkFollows flag and the w:t text come from the same child elements, which
    /// are scanned separately.
    /// </summary>
    private static void WriteFootnoteReference(XmlQueryRuntime runtime, XPathNavigator renderXsl)
    {
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        XmlQueryNodeSequence idSequence = null;
        XPathNavigator attribute = null;
        ElementContentIterator citations = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        ancestors.Create(renderXsl, runtime.GetNameFilter(8), false);
        if (!ancestors.MoveNext())
        {
            output.WriteStartElement("w", "footnoteReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            idSequence = XmlQueryNodeSequence.CreateOrReuse(idSequence);
            attribute = SyncToNavigator(attribute, renderXsl);
            // WriteNoteReferenceId receives the attribute as a sequence, and an empty sequence when the attribute is
            // absent. It writes the id text.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)))
            {
                idSequence.AddClone(attribute);
            }
            WriteNoteReferenceId(runtime, renderXsl, renderXsl, idSequence);
            output.WriteEndAttributeUnchecked();
            // customMark becomes true if any child of the given name carries the given attribute,
            // and the loop stops at the first such child.
            bool customMark = false;
            citations.Create(renderXsl, runtime.GetAtomizedName(264), runtime.GetAtomizedName(21));
            while (citations.MoveNext())
            {
                attribute = SyncToNavigator(attribute, citations.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(265), runtime.GetAtomizedName(21)))
                {
                    customMark = true;
                    break;
                }
            }
            if (customMark)
            {
                // This attribute must be written before the WriteEndElement below, because no
                // attribute can follow the element's end.
                output.WriteStartAttributeUnchecked("w", "customMarkFollows", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
            // The same scan runs again after the reference element is closed, to decide whether
            // the mark text follows as a sibling.
            customMark = false;
            citations.Create(renderXsl, runtime.GetAtomizedName(264), runtime.GetAtomizedName(21));
            while (citations.MoveNext())
            {
                attribute = SyncToNavigator(attribute, citations.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(265), runtime.GetAtomizedName(21)))
                {
                    customMark = true;
                    break;
                }
            }
            if (customMark)
            {
                output.WriteStartElement("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.StartElementContentUnchecked();
                citations.Create(renderXsl, runtime.GetAtomizedName(264), runtime.GetAtomizedName(21));
                // The text is the string value of the first child of that name, not necessarily
                // the one whose attribute set customMark. With children A (no attribute) and B
                // (attribute), the value of A is written.
                output.WriteStringUnchecked((citations.MoveNext()) ? (citations.Current.Value) : (""));
                output.WriteEndElement();
            }
        }
    }
    /// <summary>
    /// Writes the relationships entries for the footnotes part. Candidates from z go to WriteHyperlinkRelationships first,
    /// then candidates from l go to WriteImageRelationships; the order of the entries follows that sequence.
    /// </summary>
    private static void WriteFootnotesRelationships(XmlQueryRuntime runtime)
    {
        // Both sequences are made through CreateOrReuse. They are filled only with candidates from
        // content.xml that have an ancestor whose attribute equals "footnote".
        XmlQueryNodeSequence firstNotes = null;
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        XPathNavigator ancestorAttribute = null;
        XmlQueryNodeSequence secondNotes = null;
        XmlQueryOutput output = runtime.Output;
        // The root element uses an empty prefix, so it sits in the default namespace. The w prefix
        // is declared for the entries the helper methods write.
        output.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        XPathNavigator contentDocument = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-footnotes.xsl");
        // Without content.xml, the part is an empty Relationships element.
        if (contentDocument != null)
        {
            firstNotes = XmlQueryNodeSequence.CreateOrReuse(firstNotes);
            IList<XPathNavigator> firstCandidates = ListHyperlinks(runtime, contentDocument, "");
            for (int candidateIndex = 0; candidateIndex < firstCandidates.Count; candidateIndex++)
            {
                XPathNavigator candidate = firstCandidates[candidateIndex];
                // Each candidate is added at most once, because the break ends the ancestor walk
                // at the first footnote ancestor even when several ancestors match.
                ancestors.Create(candidate, runtime.GetNameFilter(12), false);
                while (ancestors.MoveNext())
                {
                    ancestorAttribute = SyncToNavigator(ancestorAttribute, ancestors.Current);
                    if (ancestorAttribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(ancestorAttribute.Value, "footnote"))
                    {
                        firstNotes.AddClone(candidate);
                        break;
                    }
                }
            }
            // The hyperlink entries are written before the image candidates are gathered, which
            // places them ahead of the image entries in the output.
            WriteHyperlinkRelationships(runtime, firstNotes);
            secondNotes = XmlQueryNodeSequence.CreateOrReuse(secondNotes);
            IList<XPathNavigator> secondCandidates = ListLinkedImages(runtime, contentDocument, "");
            for (int candidateIndex = 0; candidateIndex < secondCandidates.Count; candidateIndex++)
            {
                XPathNavigator candidate = secondCandidates[candidateIndex];
                ancestors.Create(candidate, runtime.GetNameFilter(12), false);
                while (ancestors.MoveNext())
                {
                    ancestorAttribute = SyncToNavigator(ancestorAttribute, ancestors.Current);
                    if (ancestorAttribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21)) && string.Equals(ancestorAttribute.Value, "footnote"))
                    {
                        secondNotes.AddClone(candidate);
                        break;
                    }
                }
            }
            WriteImageRelationships(runtime, secondNotes);
        }
        output.WriteEndElement();
    }
    /// <summary>
    /// Writes one w:abstractNum for the list style t. Its id is derived from the number of t's
    /// preceding siblings. Its levels are the union of three child element sets, and each level is
    /// handed to WriteListStyleLevel.
    /// </summary>
    private static void WriteListStyleAbstractNumbering(XmlQueryRuntime runtime, XPathNavigator t, double offset)
    {
        PrecedingSiblingDocOrderIterator precedingSiblings = default(PrecedingSiblingDocOrderIterator);
        UnionIterator outerUnion = default(UnionIterator);
        UnionIterator innerUnion = default(UnionIterator);
        ElementContentIterator firstChildren = default(ElementContentIterator);
        ElementContentIterator secondChildren = default(ElementContentIterator);
        ElementContentIterator thirdChildren = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "abstractNum", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The namespaces are declared once on this element so that levels written by WriteListStyleLevel can use
        // these prefixes without redeclaring them.
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "abstractNumId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // abstractNumId is the preceding sibling count + 2 + offset. With three earlier siblings
        // and offset 0 the id is "5", and the first style with offset 0 gets "2".
        int precedingCount = 0;
        precedingSiblings.Create(t, runtime.GetNameFilter(13));
        while (precedingSiblings.MoveNext())
        {
            precedingCount = precedingCount + 1;
        }
        output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(precedingCount) + 2 + offset));
        output.WriteEndAttributeUnchecked();
        // Two UnionIterators are chained: the inner one merges children of the first two names,
        // and the outer one merges that result with children of the third name. A union yields
        // nodes in document order with duplicates removed, and this fixes the order of the levels.
        outerUnion.Create(runtime);
        innerUnion.Create(runtime);
        firstChildren.Create(t, runtime.GetAtomizedName(276), runtime.GetAtomizedName(21));
        // On the first pass, firstLeftRequest makes the inner union start from t's first child of
        // the first name. After that, left nodes arrive only through the inner union's
        // NeedLeftNode requests.
        bool firstLeftRequest = true;
        bool needLeftNode = true;
        XPathNavigator outerInput = null;
        while (true)
        {
            // This block runs only when the outer union asks for its next left node. It drives the
            // inner union until that union yields a node or reports it is finished, and the node,
            // or null, becomes outerInput.
            if (needLeftNode)
            {
                XPathNavigator innerInput = null;
                if (firstLeftRequest && firstChildren.MoveNext())
                {
                    innerInput = firstChildren.Current;
                }
                firstLeftRequest = false;
                needLeftNode = false;
                outerInput = null;
                bool searching = true;
                while (searching)
                {
                    // Each request is answered by advancing the matching child iterator, and
                    // passing null tells the union that this side has no more nodes.
                    switch (innerUnion.MoveNext(innerInput))
                    {
                        case SetIteratorResult.NoMoreNodes:
                            outerInput = null;
                            searching = false;
                            break;
                        // The right-hand child iterator is created only when the inner union first
                        // asks for it.
                        case SetIteratorResult.InitRightIterator:
                            secondChildren.Create(t, runtime.GetAtomizedName(277), runtime.GetAtomizedName(21));
                            innerInput = secondChildren.MoveNext() ? secondChildren.Current : null;
                            break;
                        case SetIteratorResult.NeedLeftNode:
                            innerInput = firstChildren.MoveNext() ? firstChildren.Current : null;
                            break;
                        case SetIteratorResult.NeedRightNode:
                            innerInput = secondChildren.MoveNext() ? secondChildren.Current : null;
                            break;
                        default:
                            outerInput = innerUnion.Current;
                            searching = false;
                            break;
                    }
                }
            }
            // The outer union takes outerInput and either yields a node, asks for more input, or
            // reports that it has finished.
            SetIteratorResult outerResult = outerUnion.MoveNext(outerInput);
            if (outerResult == SetIteratorResult.NoMoreNodes)
            {
                break;
            }
            switch (outerResult)
            {
                case SetIteratorResult.NeedLeftNode:
                    needLeftNode = true;
                    break;
                case SetIteratorResult.InitRightIterator:
                    // The outer union's right-hand child iterator is likewise created only on its
                    // first request.
                    thirdChildren.Create(t, runtime.GetAtomizedName(51), runtime.GetAtomizedName(21));
                    outerInput = thirdChildren.MoveNext() ? thirdChildren.Current : null;
                    break;
                case SetIteratorResult.NeedRightNode:
                    outerInput = thirdChildren.MoveNext() ? thirdChildren.Current : null;
                    break;
                default:
                    // Each yielded node is written as one level. outerInput is cleared before the
                    // next request to the outer union.
                    WriteListStyleLevel(runtime, outerUnion.Current);
                    outerInput = null;
                    break;
            }
        }
        // Closes w:abstractNum after the last level.
        output.WriteEndElement();
    }
}
