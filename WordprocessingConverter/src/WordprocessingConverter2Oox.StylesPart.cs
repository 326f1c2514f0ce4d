/*
 * Builds the WordprocessingML styles part from an external styles document. WriteStylesPart
 * gathers every style whose family attribute is "paragraph". It merges their text and paragraph
 * properties into the w:docDefaults block, then hands off to WriteLatentStylesAndStyles for the
 * remaining children of w:styles. WriteStyle emits one w:style element. It first captures the
 * style id into a temporary tree, then writes the type, customStyle, name and basedOn. It finishes
 * by delegating to WriteStyleNextAndProperties. Both methods write through runtime.Output, so each
 * element they open must be closed in nesting order before the caller writes again.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
#pragma warning disable 429 // unreachable expression
#pragma warning disable 162 // unreachable code
#pragma warning disable 618 // obsolete warning

public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Writes the root w:styles element with its prefix declarations, then w:docDefaults
    /// (rPrDefault and pPrDefault), then the content from WriteLatentStylesAndStyles, and closes
    /// the root last.
    /// </summary>
    private static void WriteStylesPart(XmlQueryRuntime runtime)
    {
        // Collects clones of the paragraph-family styles; both default loops below read this one
        // sequence by index.
        XmlQueryNodeSequence paragraphStyles = null;
        ElementContentIterator documentIter = new ElementContentIterator();
        ElementContentIterator stylesIter = new ElementContentIterator();
        ElementContentIterator styleIter = new ElementContentIterator();
        XPathNavigator familyNav = null;
        ElementContentIterator textPropertiesIter = new ElementContentIterator();
        ElementContentIterator paragraphPropertiesIter = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "styles", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        // Ends the attribute and namespace phase of w:styles so child elements can be written
        // inside it.
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "docDefaults", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // With a null argument this yields a fresh empty sequence, so no styles from earlier calls
        // carry over.
        paragraphStyles = XmlQueryNodeSequence.CreateOrReuse(paragraphStyles);
        XmlQueryNodeSequence styleAppend = paragraphStyles;
        XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
        // If the styles data source cannot be obtained, the loops are skipped and paragraphStyles
        // stays empty. w:docDefaults is then still written, with empty w:rPr and w:pPr elements.
        if (stylesDocument != null)
        {
            documentIter.Create(stylesDocument, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext())
            {
                stylesIter.Create(documentIter.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                while (stylesIter.MoveNext())
                {
                    styleIter.Create(stylesIter.Current, runtime.GetAtomizedName(122), runtime.GetAtomizedName(8));
                    while (styleIter.MoveNext())
                    {
                        // familyNav is re-synced from each style before the test, because
                        // MoveToAttribute leaves it positioned on an attribute rather than the
                        // element.
                        familyNav = SyncToNavigator(familyNav, styleIter.Current);
                        if (familyNav.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)))
                        {
                            if (string.Equals(familyNav.Value, "paragraph"))
                            {
                                // A clone is stored so that advancing styleIter does not move the
                                // stored entry; styles are kept in document order.
                                styleAppend.AddClone(styleIter.Current);
                                styleAppend = paragraphStyles;
                            }
                        }
                    }
                }
            }
        }

        output.WriteStartElement("w", "rPrDefault", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElement("w", "rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The index starts at -1 and is incremented before the bounds check, so an empty sequence
        // breaks out on the first pass.
        for (int textIndex = -1; ; )
        {
            textIndex++;
            if (textIndex < ((ICollection<XPathNavigator>)paragraphStyles).Count)
            {
                var textStyle = ((IList<XPathNavigator>)paragraphStyles)[textIndex];
                // Output from every paragraph style lands in the same single w:rPr. For example,
                // two paragraph styles that each have a matching child both contribute, in
                // document order.
                textPropertiesIter.Create(textStyle, runtime.GetAtomizedName(208), runtime.GetAtomizedName(8));
                while (textPropertiesIter.MoveNext())
                {
                    ApplyTextPropertiesTemplates(runtime, textPropertiesIter.Current);
                }
            }
            else
            {
                break;
            }
        }

        output.WriteEndElement();
        output.WriteEndElement();
        // Opened unchecked and closed with the matching unchecked call below; w:pPr inside it uses
        // the checked pair.
        output.WriteStartElementUnchecked("w", "pPrDefault", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartElement("w", "pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Same index pattern as the run-property loop, over the same collected styles, feeding the
        // single w:pPr.
        for (int paragraphIndex = -1; ; )
        {
            paragraphIndex++;
            if (paragraphIndex < ((ICollection<XPathNavigator>)paragraphStyles).Count)
            {
                var paragraphStyle = ((IList<XPathNavigator>)paragraphStyles)[paragraphIndex];
                paragraphPropertiesIter.Create(paragraphStyle, runtime.GetAtomizedName(104), runtime.GetAtomizedName(8));
                while (paragraphPropertiesIter.MoveNext())
                {
                    WriteParagraphPropertiesOfStyle(runtime, paragraphPropertiesIter.Current);
                }
            }
            else
            {
                break;
            }
        }

        // Closes w:pPr, the element opened by the checked WriteStartElement.
        output.WriteEndElement();
        // This order closes pPr, then pPrDefault, then docDefaults, so that WriteLatentStylesAndStyles writes its output
        // as the next child of w:styles.
        output.WriteEndElementUnchecked("w", "pPrDefault", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElementUnchecked("w", "docDefaults", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        WriteLatentStylesAndStyles(runtime);
        // Closes the root w:styles opened at the start of the method.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes one w:style for the given style node. Its styleId comes from WriteStyleId, captured
    /// as text. Its w:type comes from the family attribute, and w:customStyle is added when
    /// CustomStyle accepts the id. It then writes w:name and an optional w:basedOn, and
    /// WriteStyleNextAndProperties supplies the rest.
    /// </summary>
    private static void WriteStyle(XmlQueryRuntime runtime, XPathNavigator style)
    {
        // Holds at most one node, a clone of the style's name attribute. It stays empty when that
        // attribute is absent, and WriteStyleId receives it either way.
        XmlQueryNodeSequence styleNames = null;
        XPathNavigator nameNav = null;
        XPathNavigator familyNav = null;
        XPathNavigator displayNameNav = null;
        XPathNavigator parentNav = null;
        AncestorDocOrderIterator ancestorIter = new AncestorDocOrderIterator();
        XmlQueryOutput output = runtime.Output;
        // Output is redirected into a temporary tree here, so whatever WriteStyleId writes becomes the style
        // id rather than part of the document. EndRtfConstruction must run before w:style is
        // opened, or the id text would end up inside the styles part.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl", out output);
        styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames);
        nameNav = SyncToNavigator(nameNav, style);
        if (nameNav.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
        {
            styleNames.AddClone(nameNav);
        }
        WriteStyleId(runtime, style, styleNames);
        // The temporary tree is returned and the real output restored; its string value is reused
        // below as the id, the name fallback and the CustomStyle argument.
        XPathNavigator styleId = runtime.EndRtfConstruction(out output);
        output.WriteStartElement("w", "style", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("o", "urn:schemas-microsoft-com:office:office");
        output.WriteNamespaceDeclaration("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        output.WriteNamespaceDeclaration("w10", "urn:schemas-microsoft-com:office:word");
        output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
        output.WriteStartAttributeUnchecked("w", "styleId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(styleId.Value);
        output.WriteEndAttributeUnchecked();

        // Each branch re-syncs familyNav and re-reads the family attribute. text maps to
        // character; graphic, section and paragraph map to paragraph; table and the three table
        // part families map to table. A missing or unlisted family falls back to character, so
        // family "table-row" yields "table" and family "list" yields "character".
        string styleType;
        if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "text"))
            styleType = "character";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "graphic"))
            styleType = "paragraph";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "section"))
            styleType = "paragraph";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "paragraph"))
            styleType = "paragraph";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "table"))
            styleType = "table";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "table-cell"))
            styleType = "table";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "table-row"))
            styleType = "table";
        else if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "table-column"))
            styleType = "table";
        else
            styleType = "character";
        output.WriteStartAttributeUnchecked("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked(styleType);
        output.WriteEndAttributeUnchecked();

        // The computed id is passed to CustomStyle on the early-bound object at index 0;
        // customStyle="1" is written only when it returns true.
        if (((System.Xml.Xsl.CompiledQuery.Script1)runtime.GetEarlyBoundObject(0)).CustomStyle(styleId.Value))
        {
            output.WriteStartAttributeUnchecked("w", "customStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
        }
        // When the attribute read through displayNameNav is missing, w:name is written only if the
        // name attribute exists. Its value is then the computed style id, not the raw name; with
        // neither attribute, no w:name is written.
        if (!(displayNameNav = SyncToNavigator(displayNameNav, style)).MoveToAttribute(runtime.GetAtomizedName(193), runtime.GetAtomizedName(8)))
        {
            if ((nameNav = SyncToNavigator(nameNav, style)).MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
            {
                // Closes the attribute phase of w:style before adding child elements.
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked(styleId.Value);
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            }
        }
        else
        {
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // The attribute was found in the outer test, so the empty-string fallback is not
            // reached here.
            output.WriteStringUnchecked((displayNameNav = SyncToNavigator(displayNameNav, style)).MoveToAttribute(runtime.GetAtomizedName(193), runtime.GetAtomizedName(8)) ? displayNameNav.Value : "");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        }

        // Without the parent attribute, only text-family styles can get a basedOn, and only as
        // "Hyperlink". Other families without a parent get no w:basedOn at all.
        if (!(parentNav = SyncToNavigator(parentNav, style)).MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8)))
        {
            if ((familyNav = SyncToNavigator(familyNav, style)).MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8)) && string.Equals(familyNav.Value, "text"))
            {
                // When the style has no ancestor accepted by this name filter, the lookup runs
                // against content.xml. Otherwise it runs from the style node itself.
                ancestorIter.Create(style, runtime.GetNameFilter(6), false);
                if (!ancestorIter.MoveNext())
                {
                    XPathNavigator contentDocument = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
                    // A null content document, or a style with no name attribute, skips the
                    // hyperlink check entirely.
                    if (contentDocument != null && (nameNav = SyncToNavigator(nameNav, style)).MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
                    {
                        // Any non-empty result from LookupStyledHyperlinks for this style name is
                        // enough to base the style on Hyperlink.
                        if (LookupStyledHyperlinks(runtime, contentDocument, nameNav.Value).Count > 0)
                        {
                            output.WriteStartElement("w", "basedOn", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            output.WriteStringUnchecked("Hyperlink");
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }
                    }
                }
                else if ((nameNav = SyncToNavigator(nameNav, style)).MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8)))
                {
                    // Same test as above, but the lookup starts from the style node instead of the
                    // content document.
                    if (LookupStyledHyperlinks(runtime, style, nameNav.Value).Count > 0)
                    {
                        output.WriteStartElement("w", "basedOn", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteStringUnchecked("Hyperlink");
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                    }
                }
            }
        }
        else
        {
            output.WriteStartElement("w", "basedOn", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // The attribute was found in the enclosing test, so the value written is always the
            // parent attribute's text.
            output.WriteStringUnchecked((parentNav = SyncToNavigator(parentNav, style)).MoveToAttribute(runtime.GetAtomizedName(90), runtime.GetAtomizedName(8)) ? parentNav.Value : "");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }

        // WriteStyleNextAndProperties runs after w:name and w:basedOn so that its content follows them inside the same
        // w:style element.
        WriteStyleNextAndProperties(runtime, style, styleId);
        // Closes the w:style element opened after the id was captured.
        output.WriteEndElement();
    }
}
