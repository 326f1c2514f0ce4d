/*
 * Emits PresentationML placeholder shapes for a layout: a footer shape when the input node has a
 * child whose tested attribute equals "footer", then a slide-number shape when one equals
 * "page-number". Footer_Placeholder_Shape writes its shape straight to runtime.Output and always
 * ends by calling Slide_Number_Placeholder_Shape, so the two shapes come out in that order inside
 * the caller's current element. The footer's text comes from the styles.xml data source. Master
 * pages whose attribute value matches any entry of smasterName are scanned for footer children,
 * and their span values are copied. Both shapes take their ids from startNo, footer startNo+1 and
 * slide number startNo+2, so their ids never collide.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {

    /// <summary>
    /// Writes a p:sp footer placeholder only when input has a matching footer child, then hands off
    /// to the slide-number shape. startNo sets the shape's numbering, and the values in smasterName
    /// pick which master pages in styles.xml supply the footer text. When input has no such child
    /// nothing is written for the footer, but the slide-number call at the end still runs.
    /// </summary>
    private static void Footer_Placeholder_Shape(XmlQueryRuntime runtime, XPathNavigator input, double startNo, IList<XPathNavigator> smasterName) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator iterator_frames = default(ElementContentIterator);
        XPathNavigator navFrame = null;
        // Set by the scan below; it stays false when input has no children of the kind iterated,
        // so an empty input writes no footer shape.
        bool hasFooter = false;
        iterator_frames.Create(input, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (iterator_frames.MoveNext()) {
            // MoveToAttribute below moves this navigator onto the attribute, so it is re-synced to
            // the iterator's current node on every pass before the test.
            navFrame = SyncToNavigator(navFrame, iterator_frames.Current);
            // When the attribute is absent, MoveToAttribute returns false and the && skips reading
            // Value. The first child whose value is exactly "footer" (ordinal, case-sensitive)
            // ends the scan.
            if (navFrame.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(navFrame.Value, "footer")) {
                hasFooter = true;
                break;
            }
        }
        if (hasFooter) {
            String nsCurrent;
            nsCurrent = "http://schemas.openxmlformats.org/presentationml/2006/main";
            // This checked WriteStartElement opens p:sp, and the final WriteEndElement of this
            // block closes it. The namespace declarations that follow must come before any content
            // starts.
            output.WriteStartElement("p", "sp", nsCurrent);
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "nvSpPr", nsCurrent);
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("p", "cNvPr", nsCurrent);
            output.WriteStartAttributeUnchecked("id");
            // XsltConvert formats the number the XPath way, so startNo 3 gives id "4" rather than
            // "4.0". The slide-number shape uses startNo+2, so the two ids differ.
            output.WriteStringUnchecked(XsltConvert.ToString(startNo + 1.0));
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("name");
            // The name carries startNo itself, one less than the id: startNo 3 gives "Footer
            // Placeholder 3" with id 4.
            output.WriteStringUnchecked(string.Concat("Footer Placeholder ", XsltConvert.ToString(startNo)));
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "cNvPr", nsCurrent);
            output.WriteStartElementUnchecked("p", "cNvSpPr", nsCurrent);
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartAttributeUnchecked("noGrp");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteEndElementUnchecked("p", "cNvSpPr", nsCurrent);
            output.WriteStartElementUnchecked("p", "nvPr", nsCurrent);
            output.StartElementContentUnchecked();
            // Placeholder type ftr with idx 11; the slide-number shape uses idx 12, so the two
            // indices stay distinct.
            output.WriteStartElementUnchecked("p", "ph", nsCurrent);
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("ftr");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("sz");
            output.WriteStringUnchecked("quarter");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("idx");
            output.WriteStringUnchecked("11");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "ph", nsCurrent);
            output.WriteEndElementUnchecked("p", "nvPr", nsCurrent);
            output.WriteEndElementUnchecked("p", "nvSpPr", nsCurrent);
            // spPr is left empty, so the shape carries no geometry of its own.
            output.WriteStartElementUnchecked("p", "spPr", nsCurrent);
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("p", "spPr", nsCurrent);
            output.WriteStartElementUnchecked("p", "txBody", nsCurrent);
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "bodyPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteStartElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "lstStyle", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Opened with the checked writer because its content differs by branch below. It stays
            // open across all three scans and is closed by the first WriteEndElement after the
            // endParaRPr choice.
            output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");

            // Does one of the selected master pages hold a footer frame?
            XPathNavigator navNameCurrent = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideLayouts.xsl");
            // Becomes true only when some master page in styles.xml both matches an entry of
            // smasterName and holds a child whose tested attribute is "footer". A null data source
            // leaves it false, and the paragraph then gets no run.
            bool masterHasFooter = false;
            if (navNameCurrent != null) {
                ElementContentIterator iterator_documents = default(ElementContentIterator);
                ElementContentIterator iterator_masterStyles = default(ElementContentIterator);
                ElementContentIterator iterator_masterPages = default(ElementContentIterator);
                ElementContentIterator iterator_pageFrames = default(ElementContentIterator);
                XPathNavigator navPage = null;
                XPathNavigator navPageFrame = null;
                iterator_documents.Create(navNameCurrent, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                // Each loop level also tests the flag, so the whole walk stops as soon as one
                // qualifying master page is found.
                while (!masterHasFooter && iterator_documents.MoveNext()) {
                    iterator_masterStyles.Create(iterator_documents.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                    while (!masterHasFooter && iterator_masterStyles.MoveNext()) {
                        // ElementContentIterator is a struct that is reused here. Create resets it
                        // for each parent, so a nested level restarts cleanly on every outer pass.
                        iterator_masterPages.Create(iterator_masterStyles.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                        while (!masterHasFooter && iterator_masterPages.MoveNext()) {
                            navPage = SyncToNavigator(navPage, iterator_masterPages.Current);
                            // Master pages without the attribute cannot match any name and are
                            // skipped.
                            if (!navPage.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)))
                                continue;
                            bool isSelected = false;
                            // A linear match against every entry's string value; an empty
                            // smasterName selects no page, which leaves the flag false.
                            for (int posMaster = 0; posMaster < smasterName.Count; posMaster++) {
                                if (string.Equals(navPage.Value, smasterName[posMaster].Value)) {
                                    isSelected = true;
                                    break;
                                }
                            }
                            if (!isSelected)
                                continue;
                            iterator_pageFrames.Create(iterator_masterPages.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                            while (iterator_pageFrames.MoveNext()) {
                                navPageFrame = SyncToNavigator(navPageFrame, iterator_pageFrames.Current);
                                if (navPageFrame.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(navPageFrame.Value, "footer")) {
                                    masterHasFooter = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (masterHasFooter) {
                // Starts the content of the open a:p before the run is written beneath it.
                output.StartElementContentUnchecked();
                output.WriteStartElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.StartElementContentUnchecked();
                // rPr is written with fixed lang en-US and with dirty and smtClean set to "0";
                // none of these depend on the source text.
                output.WriteStartElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("lang");
                output.WriteStringUnchecked("en-US");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("dirty");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.WriteStartAttributeUnchecked("smtClean");
                output.WriteStringUnchecked("0");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                // The checked writer opens a:t because its text is streamed in from the nested
                // loops and may be empty.
                output.WriteStartElement("a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");

                // Copy the footer text of the selected master pages.
                navNameCurrent = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideLayouts.xsl");
                if (navNameCurrent != null) {
                    ElementContentIterator iterator_documents = default(ElementContentIterator);
                    ElementContentIterator iterator_masterStyles = default(ElementContentIterator);
                    ElementContentIterator iterator_masterPages = default(ElementContentIterator);
                    ElementContentIterator iterator_pageFrames = default(ElementContentIterator);
                    ElementContentIterator iterator_textBoxes = default(ElementContentIterator);
                    ElementContentIterator iterator_paragraphs = default(ElementContentIterator);
                    ElementContentIterator iterator_spans = default(ElementContentIterator);
                    XPathNavigator navPage = null;
                    XPathNavigator navPageFrame = null;
                    iterator_documents.Create(navNameCurrent, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                    while (iterator_documents.MoveNext()) {
                        iterator_masterStyles.Create(iterator_documents.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                        while (iterator_masterStyles.MoveNext()) {
                            iterator_masterPages.Create(iterator_masterStyles.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                            while (iterator_masterPages.MoveNext()) {
                                navPage = SyncToNavigator(navPage, iterator_masterPages.Current);
                                if (!navPage.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)))
                                    continue;
                                bool isSelected = false;
                                for (int posMaster = 0; posMaster < smasterName.Count; posMaster++) {
                                    if (string.Equals(navPage.Value, smasterName[posMaster].Value)) {
                                        isSelected = true;
                                        break;
                                    }
                                }
                                if (!isSelected)
                                    continue;
                                iterator_pageFrames.Create(iterator_masterPages.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                                while (iterator_pageFrames.MoveNext()) {
                                    navPageFrame = SyncToNavigator(navPageFrame, iterator_pageFrames.Current);
                                    // Frames whose attribute is missing or not exactly "footer"
                                    // are skipped, mirroring the earlier test.
                                    if (!navPageFrame.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) || !string.Equals(navPageFrame.Value, "footer"))
                                        continue;
                                    iterator_textBoxes.Create(iterator_pageFrames.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
                                    while (iterator_textBoxes.MoveNext()) {
                                        iterator_paragraphs.Create(iterator_textBoxes.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                                        while (iterator_paragraphs.MoveNext()) {
                                            iterator_spans.Create(iterator_paragraphs.Current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
                                            while (iterator_spans.MoveNext()) {
                                                // Span values are written back to back with no
                                                // separator, across spans, paragraphs, frames and
                                                // master pages alike: spans "Page " and "One" give
                                                // "Page One". Paragraph text that lies outside a
                                                // span is not copied.
                                                output.WriteString(iterator_spans.Current.Value);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes a:t. The run is closed next, then an endParaRPr with lang en-US ends the
                // paragraph content.
                output.WriteEndElement();
                output.WriteEndElementUnchecked("a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteStartAttributeUnchecked("lang");
                output.WriteStringUnchecked("en-US");
                output.WriteEndAttributeUnchecked();
                output.StartElementContentUnchecked();
                output.WriteEndElementUnchecked("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            }

            navNameCurrent = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideLayouts.xsl");
            // Computed by a third walk with the same conditions as masterHasFooter. When it finds
            // no selected master page with a footer child, the paragraph receives only an empty
            // endParaRPr.
            bool masterHasFooterText = false;
            if (navNameCurrent != null) {
                ElementContentIterator iterator_documents = default(ElementContentIterator);
                ElementContentIterator iterator_masterStyles = default(ElementContentIterator);
                ElementContentIterator iterator_masterPages = default(ElementContentIterator);
                ElementContentIterator iterator_pageFrames = default(ElementContentIterator);
                XPathNavigator navPage = null;
                XPathNavigator navPageFrame = null;
                iterator_documents.Create(navNameCurrent, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
                while (!masterHasFooterText && iterator_documents.MoveNext()) {
                    iterator_masterStyles.Create(iterator_documents.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                    while (!masterHasFooterText && iterator_masterStyles.MoveNext()) {
                        iterator_masterPages.Create(iterator_masterStyles.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                        while (!masterHasFooterText && iterator_masterPages.MoveNext()) {
                            navPage = SyncToNavigator(navPage, iterator_masterPages.Current);
                            if (!navPage.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)))
                                continue;
                            bool isSelected = false;
                            for (int posMaster = 0; posMaster < smasterName.Count; posMaster++) {
                                if (string.Equals(navPage.Value, smasterName[posMaster].Value)) {
                                    isSelected = true;
                                    break;
                                }
                            }
                            if (!isSelected)
                                continue;
                            iterator_pageFrames.Create(iterator_masterPages.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                            while (iterator_pageFrames.MoveNext()) {
                                navPageFrame = SyncToNavigator(navPageFrame, iterator_pageFrames.Current);
                                if (navPageFrame.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(navPageFrame.Value, "footer")) {
                                    masterHasFooterText = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // An empty a:endParaRPr keeps the a:p from being empty when no run was written.
            if (!masterHasFooterText) {
                output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteEndElement();
            }
            // Closes a:p, then txBody, then the p:sp opened at the top of this block, in that
            // nesting order.
            output.WriteEndElement();
            output.WriteEndElementUnchecked("p", "txBody", nsCurrent);
            output.WriteEndElement();
        }
        // Runs whether or not a footer shape was written. The argument order differs from this
        // method's own parameters: smasterName is passed before startNo.
        Slide_Number_Placeholder_Shape(runtime, input, smasterName, startNo);
    }

    /// <summary>
    /// Writes a p:sp slide-number placeholder when input has a child whose tested attribute is
    /// "page-number", and writes nothing otherwise. WriteSlideNumberTextBody produces the shape's
    /// text body.
    /// </summary>
    private static void Slide_Number_Placeholder_Shape(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathNavigator> smasterName, double startNo) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator iterator_frames = default(ElementContentIterator);
        XPathNavigator navFrame = null;
        // The same scan as the footer test, but for "page-number"; the first match ends it.
        bool hasPageNumber = false;
        iterator_frames.Create(input, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
        while (iterator_frames.MoveNext()) {
            navFrame = SyncToNavigator(navFrame, iterator_frames.Current);
            if (navFrame.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) && string.Equals(navFrame.Value, "page-number")) {
                hasPageNumber = true;
                break;
            }
        }
        // Returning here leaves the output untouched, so the caller's element gets no slide-number
        // shape.
        if (!hasPageNumber)
            return;

        String nsCurrent;
        nsCurrent = "http://schemas.openxmlformats.org/presentationml/2006/main";
        output.WriteStartElement("p", "sp", nsCurrent);
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "nvSpPr", nsCurrent);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("p", "cNvPr", nsCurrent);
        output.WriteStartAttributeUnchecked("id");
        // The id is two above startNo and one above the footer's id: startNo 3 gives id "5" and
        // name "Slide Number Placeholder 4".
        output.WriteStringUnchecked(XsltConvert.ToString(startNo + 2.0));
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("name");
        output.WriteStringUnchecked(string.Concat("Slide Number Placeholder ", XsltConvert.ToString(startNo + 1.0)));
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "cNvPr", nsCurrent);
        output.WriteStartElementUnchecked("p", "cNvSpPr", nsCurrent);
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttributeUnchecked("noGrp");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteEndElementUnchecked("p", "cNvSpPr", nsCurrent);
        output.WriteStartElementUnchecked("p", "nvPr", nsCurrent);
        output.StartElementContentUnchecked();
        // Type sldNum, quarter size, idx 12, distinct from the footer's idx 11.
        output.WriteStartElementUnchecked("p", "ph", nsCurrent);
        output.WriteStartAttributeUnchecked("type");
        output.WriteStringUnchecked("sldNum");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("sz");
        output.WriteStringUnchecked("quarter");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("idx");
        output.WriteStringUnchecked("12");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "ph", nsCurrent);
        output.WriteEndElementUnchecked("p", "nvPr", nsCurrent);
        output.WriteEndElementUnchecked("p", "nvSpPr", nsCurrent);
        output.WriteStartElementUnchecked("p", "spPr", nsCurrent);
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("p", "spPr", nsCurrent);
        // Everything inside txBody is left to this helper; p:sp stays open for it and is closed
        // right after.
        WriteSlideNumberTextBody(runtime, smasterName, startNo);
        output.WriteEndElement();
    }
}
