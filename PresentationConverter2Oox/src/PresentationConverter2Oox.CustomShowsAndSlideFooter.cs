/*
 * Writes PresentationML fragments from an OpenDocument presentation through the XSLT runtime: a
 * custom show list whose entries point to slides by relationship id, a slide footer placeholder
 * shape, footer paragraphs and a sum of colon-separated numbers. Every method writes to
 * runtime.Output and reads source XML with ExternalContext.GetDataSource. The source is walked
 * with element and descendant iterators that are keyed by atomized names. WriteCustomShowList
 * opens each p:sldLst and hands that show's comma-separated page list to WriteCustomShowSlides,
 * which writes one p:sld per name by recursing on the list. WriteSlideFooterPlaceholder builds a
 * p:sp and leaves its transform and text body to other methods, so each of those calls must happen
 * while the right element is open.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
    /// <summary>
    /// Always writes exactly one p:custShowLst. It is empty when content.xml is unavailable or
    /// holds no shows. The iterators descend the chain documentIter, bodyIter, presentationIter,
    /// settingsIter, showIter, and every element reached by showIter becomes one p:custShow.
    /// </summary>
    private static void WriteCustomShowList(XmlQueryRuntime runtime) {
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator bodyIter = default(ElementContentIterator);
        ElementContentIterator presentationIter = default(ElementContentIterator);
        ElementContentIterator settingsIter = default(ElementContentIterator);
        ElementContentIterator showIter = default(ElementContentIterator);
        XPathNavigator nameNav = default(XPathNavigator);
        XmlQueryNodeSequence pagesSeq = default(XmlQueryNodeSequence);
        XPathNavigator pagesNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // These namespace declarations sit on the list root, so they are in scope for every
        // p:custShow and p:sld written inside it.
        output.WriteStartElement("p", "custShowLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        // showCount is declared outside all the loops, so ids run 1, 2, 3 in document order across
        // the whole document rather than restarting under each parent element.
        Int32 showCount = 0;
        // A null navigator skips the whole walk, and the list element opened above is closed with
        // no children.
        XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/presentation.xsl");
        if (content != null) {
            documentIter.Create(content, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (bodyIter.MoveNext()) {
                    presentationIter.Create(bodyIter.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                    while (presentationIter.MoveNext()) {
                        settingsIter.Create(presentationIter.Current, runtime.GetAtomizedName(200), runtime.GetAtomizedName(26));
                        while (settingsIter.MoveNext()) {
                            showIter.Create(settingsIter.Current, runtime.GetAtomizedName(214), runtime.GetAtomizedName(26));
                            while (showIter.MoveNext()) {
                                ++showCount;
                                output.WriteStartElement("p", "custShow", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                output.WriteStartAttributeUnchecked("name");
                                nameNav = SyncToNavigator(nameNav, showIter.Current);
                                // A show that lacks the attribute still gets name="" rather than
                                // no name attribute at all.
                                output.WriteStringUnchecked(nameNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(26)) ? nameNav.Value : "");
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartAttributeUnchecked("id");
                                // The count goes through XPath number-to-string conversion, which
                                // formats whole numbers with no decimal part, so the third show
                                // gets id="3".
                                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(showCount)));
                                output.WriteEndAttributeUnchecked();
                                output.WriteStartElement("p", "sldLst", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                // CreateOrReuse hands back an emptied sequence for each show. It
                                // then holds either the show's cloned attribute node or nothing,
                                // and WriteCustomShowSlides reads it as a string that is empty
                                // when the attribute is missing.
                                pagesSeq = XmlQueryNodeSequence.CreateOrReuse(pagesSeq);
                                pagesNav = SyncToNavigator(pagesNav, showIter.Current);
                                if (pagesNav.MoveToAttribute(runtime.GetAtomizedName(215), runtime.GetAtomizedName(26))) {
                                    pagesSeq.AddClone(pagesNav);
                                }
                                // Called while p:sldLst is open, so the p:sld elements WriteCustomShowSlides writes
                                // become its children.
                                WriteCustomShowSlides(runtime, pagesSeq);
                                // The first end call closes p:sldLst and the second closes
                                // p:custShow. Dropping or reordering either one would nest the
                                // next show inside this one.
                                output.WriteEndElement();
                                output.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }
        // Closes p:custShowLst; this runs even when content.xml was null.
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes p:sld elements for a comma-separated list of page names. It splits off the head name,
    /// rescans all pages for it, then recurses on the tail. Because SubstringBefore returns "" when
    /// no comma is left, the last name is never matched by the head scan. Only the tail block
    /// handles it, and that block runs only in the call whose remainder is empty. Trace for
    /// "A,B,C": call one writes A and recurses on "B,C"; call two writes B and recurses on "C";
    /// call three has an empty head and remainder, so its tail block writes C. Output therefore
    /// follows list order.
    /// </summary>
    private static void WriteCustomShowSlides(XmlQueryRuntime runtime, IList<XPathItem> pages) {
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator bodyIter = default(ElementContentIterator);
        ElementContentIterator presentationIter = default(ElementContentIterator);
        ElementContentIterator pageIter = default(ElementContentIterator);
        XPathNavigator pageNav = default(XPathNavigator);
        XmlQueryItemSequence restPages = default(XmlQueryItemSequence);
        ElementContentIterator lastDocumentIter = default(ElementContentIterator);
        ElementContentIterator lastBodyIter = default(ElementContentIterator);
        ElementContentIterator lastPresentationIter = default(ElementContentIterator);
        ElementContentIterator lastPageIter = default(ElementContentIterator);
        XmlQueryNodeSequence pageNameSeq = default(XmlQueryNodeSequence);
        XPathNavigator lastPageNav = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        // For a node sequence this string is the string value of its first item, and it is "" for
        // an empty sequence. So a show without the pages attribute yields an empty head and an
        // empty remainder.
        String firstPage = XsltFunctions.SubstringBefore(XsltConvert.ToString(pages), ",");
        String remainingPages = XsltFunctions.SubstringAfter(XsltConvert.ToString(pages), ",");
        if (firstPage.Length != 0) {
            // pageCount goes up for every page element visited, matched or not. It therefore
            // equals the page's position among all pages in document order.
            Int32 pageCount = 0;
            XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/presentation.xsl");
            if (content != null) {
                documentIter.Create(content, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
                while (documentIter.MoveNext()) {
                    bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                    while (bodyIter.MoveNext()) {
                        presentationIter.Create(bodyIter.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                        while (presentationIter.MoveNext()) {
                            pageIter.Create(presentationIter.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                            while (pageIter.MoveNext()) {
                                ++pageCount;
                                pageNav = SyncToNavigator(pageNav, pageIter.Current);
                                // Every page whose name equals the head writes a p:sld, so pages
                                // sharing a name produce one entry each.
                                if (pageNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(9)) && String.Equals(pageNav.Value, firstPage)) {
                                    output.WriteStartElement("p", "sld", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
                                    output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                    output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                    output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    // The relationship id is "sId" followed by the page's
                                    // position; the fourth page, for example, gives r:id="sId4".
                                    output.WriteStringUnchecked("sId" + XsltConvert.ToString(XsltConvert.ToDouble(pageCount)));
                                    output.WriteEndAttributeUnchecked();
                                    output.WriteEndElement();
                                }
                            }
                        }
                    }
                }
            }
        }
        // Recursing before this call returns keeps later names after the current one. restPages
        // wraps the remainder as a single string item, which the next call splits again.
        if (remainingPages.Length != 0) {
            restPages = XmlQueryItemSequence.CreateOrReuse(restPages, XmlILStorageConverter.StringToAtomicValue(remainingPages, 1, runtime));
            WriteCustomShowSlides(runtime, restPages);
        }
        // Every call with a nonempty remainder stops here, so only the innermost call runs the
        // scan below.
        if (remainingPages.Length != 0) {
            return;
        }
        // This scan repeats the same page walk with its own iterators and counter. Positions
        // therefore number the same way as in the head scan, and the last name gets the matching
        // sId.
        Int32 lastPageCount = 0;
        XPathNavigator lastContent = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/presentation.xsl");
        if (lastContent != null) {
            lastDocumentIter.Create(lastContent, runtime.GetAtomizedName(139), runtime.GetAtomizedName(1));
            while (lastDocumentIter.MoveNext()) {
                lastBodyIter.Create(lastDocumentIter.Current, runtime.GetAtomizedName(49), runtime.GetAtomizedName(1));
                while (lastBodyIter.MoveNext()) {
                    lastPresentationIter.Create(lastBodyIter.Current, runtime.GetAtomizedName(176), runtime.GetAtomizedName(1));
                    while (lastPresentationIter.MoveNext()) {
                        lastPageIter.Create(lastPresentationIter.Current, runtime.GetAtomizedName(177), runtime.GetAtomizedName(9));
                        while (lastPageIter.MoveNext()) {
                            ++lastPageCount;
                            // pageNameSeq is emptied for each page and holds the page's name
                            // attribute when one exists. A page without one leaves it empty, and
                            // any XPath comparison with an empty node-set is false, so that page
                            // is never matched.
                            pageNameSeq = XmlQueryNodeSequence.CreateOrReuse(pageNameSeq);
                            lastPageNav = SyncToNavigator(lastPageNav, lastPageIter.Current);
                            if (lastPageNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(9))) {
                                pageNameSeq.AddClone(lastPageNav);
                            }
                            // pages here is the last name alone, for example "C" in the trace
                            // above. When pages holds no items at all, the comparison is false for
                            // every page and nothing is written.
                            if (runtime.XsltFunctions.EqualityOperator(0d, pageNameSeq, pages)) {
                                output.WriteStartElement("p", "sld", "http://schemas.openxmlformats.org/presentationml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                output.WriteNamespaceDeclarationUnchecked("", "http://schemas.openxmlformats.org/package/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                                output.WriteStartAttributeUnchecked("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteStringUnchecked("sId" + XsltConvert.ToString(XsltConvert.ToDouble(lastPageCount)));
                                output.WriteEndAttributeUnchecked();
                                output.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports progress before handing context and pageNo to WriteSlideTextParagraph.
    /// </summary>
    private static void ReportProgressAndWriteSlideParagraph(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> pageNo) {
        // The message is the literal text progress:text:p, built as a text node and serialized
        // with OuterXml. Nothing from context or pageNo goes into it.
        runtime.SendMessage(XsltFunctions.OuterXml(runtime.TextRtfConstruction(@"progress:text:p", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl")));
        WriteSlideTextParagraph(runtime, context, pageNo);
    }

    /// <summary>
    /// Writes a single number: intSum plus the colon-separated parts of strVal plus var_pos. Each
    /// recursive step peels off the part before the first colon, adds it to the running sum and
    /// passes the sum on as a text node, because intSum is taken as an item list. The last part,
    /// with no colon left, is added together with var_pos. Example, assuming the opening comparison
    /// holds for each piece: strVal "2:3:4", intSum 1 and var_pos 0.5 give running sums 3 and 6,
    /// and then 6 + 4 + 0.5, so "10.5" is written.
    /// </summary>
    private static void WriteColonSeparatedSum(XmlQueryRuntime runtime, IList<XPathItem> strVal, IList<XPathItem> intSum, Double var_pos) {
        XmlQueryItemSequence emptyValue = default(XmlQueryItemSequence);
        XmlQueryItemSequence restValue = default(XmlQueryItemSequence);
        XmlQueryNodeSequence sumValue = default(XmlQueryNodeSequence);
        XmlQueryOutput output = runtime.Output;
        // emptyValue is a one-item sequence holding the empty string, and it serves only as the
        // right-hand side of the comparison below.
        emptyValue = XmlQueryItemSequence.CreateOrReuse(emptyValue, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
        if (runtime.XsltFunctions.EqualityOperator(1d, strVal, emptyValue)) {
            // SubstringBefore returns "" when there is no colon, so a string without one takes
            // this branch and is converted and added whole.
            if (String.Equals(XsltFunctions.SubstringBefore(XsltConvert.ToString(strVal), ":"), "")) {
                // Text that is not numeric converts to NaN, and NaN carries through the addition
                // into the written value.
                output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(intSum) + XsltConvert.ToDouble(strVal) + var_pos));
            }
            else {
                restValue = XmlQueryItemSequence.CreateOrReuse(restValue, XmlILStorageConverter.StringToAtomicValue(XsltFunctions.SubstringAfter(XsltConvert.ToString(strVal), ":"), 1, runtime));
                sumValue = XmlQueryNodeSequence.CreateOrReuse(sumValue, runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(intSum) + XsltConvert.ToDouble(XsltFunctions.SubstringBefore(XsltConvert.ToString(strVal), ":"))), @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl"));
                // Only the deepest call writes any output; this level writes nothing of its own.
                WriteColonSeparatedSum(runtime, restValue, sumValue, var_pos);
                return;
            }
        }
        else {
            // In this branch strVal does not take part, and only intSum plus var_pos is written.
            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(intSum) + var_pos));
        }
    }

    /// <summary>
    /// Writes a footer placeholder p:sp for each qualifying frame inside the master page in
    /// styles.xml whose attribute equals SMName.Value. Within that page, only frames whose
    /// attribute equals "footer" are considered. A frame whose text boxes contain text is written
    /// only if content.xml holds a node, matched by the name filter, whose attribute equals
    /// footerId.Value. A frame with no text skips that check. If styles.xml is unavailable, nothing
    /// is written.
    /// </summary>
    private static void WriteSlideFooterPlaceholder(XmlQueryRuntime runtime, XPathNavigator footerId, XPathNavigator SMName) {
        ElementContentIterator documentIter = default(ElementContentIterator);
        ElementContentIterator masterStylesIter = default(ElementContentIterator);
        ElementContentIterator masterPageIter = default(ElementContentIterator);
        XPathNavigator masterPageNav = default(XPathNavigator);
        ElementContentIterator frameIter = default(ElementContentIterator);
        XPathNavigator frameNav = default(XPathNavigator);
        ElementContentIterator textBoxIter = default(ElementContentIterator);
        ElementContentIterator paragraphIter = default(ElementContentIterator);
        DescendantIterator paragraphContentIter = default(DescendantIterator);
        DescendantIterator footerSearchIter = default(DescendantIterator);
        XPathNavigator footerSearchNav = default(XPathNavigator);
        DescendantIterator footerPropsIter = default(DescendantIterator);
        XPathNavigator footerPropsNav = default(XPathNavigator);
        XmlQueryItemSequence footerArgs = default(XmlQueryItemSequence);
        XmlQueryOutput output = runtime.Output;
        XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
        if (styles != null) {
            documentIter.Create(styles, runtime.GetAtomizedName(43), runtime.GetAtomizedName(1));
            while (documentIter.MoveNext()) {
                masterStylesIter.Create(documentIter.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                while (masterStylesIter.MoveNext()) {
                    masterPageIter.Create(masterStylesIter.Current, runtime.GetAtomizedName(5), runtime.GetAtomizedName(6));
                    while (masterPageIter.MoveNext()) {
                        masterPageNav = SyncToNavigator(masterPageNav, masterPageIter.Current);
                        // Master pages that lack the attribute, or whose value differs from
                        // SMName.Value, are skipped before any frame is examined.
                        if (!masterPageNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(6)) || !String.Equals(masterPageNav.Value, SMName.Value)) {
                            continue;
                        }
                        frameIter.Create(masterPageIter.Current, runtime.GetAtomizedName(189), runtime.GetAtomizedName(9));
                        while (frameIter.MoveNext()) {
                            frameNav = SyncToNavigator(frameNav, frameIter.Current);
                            if (!frameNav.MoveToAttribute(runtime.GetAtomizedName(119), runtime.GetAtomizedName(26)) || !String.Equals(frameNav.Value, "footer")) {
                                continue;
                            }
                            // hasText becomes true at the first paragraph that has any descendant
                            // matching the name filter. Both loops then stop early.
                            Boolean hasText = false;
                            textBoxIter.Create(frameIter.Current, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
                            while (!hasText && textBoxIter.MoveNext()) {
                                paragraphIter.Create(textBoxIter.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                                while (!hasText && paragraphIter.MoveNext()) {
                                    paragraphContentIter.Create(paragraphIter.Current, runtime.GetNameFilter(37), false);
                                    hasText = paragraphContentIter.MoveNext();
                                }
                            }
                            // Built as a text node holding "true" or "false" because WriteSlideFooterTextBody receives
                            // it as a node. The test below compares that string.
                            XPathNavigator isEmpty = runtime.TextRtfConstruction(hasText ? "false" : "true", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                            // When text is present the frame still needs a matching node in
                            // content.xml. When there is no text this block is skipped and the
                            // shape is written regardless.
                            if (!String.Equals(isEmpty.Value, "true")) {
                                XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                                // A null content.xml skips only this frame; the frame loop
                                // continues with the next one.
                                if (content == null) {
                                    continue;
                                }
                                Boolean footerUsed = false;
                                // Searches descendants of the whole content.xml document and stops
                                // at the first node whose attribute equals footerId.Value.
                                footerSearchIter.Create(content, runtime.GetNameFilter(22), false);
                                while (!footerUsed && footerSearchIter.MoveNext()) {
                                    footerSearchNav = SyncToNavigator(footerSearchNav, footerSearchIter.Current);
                                    footerUsed = footerSearchNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(26)) && String.Equals(footerSearchNav.Value, footerId.Value);
                                }
                                if (!footerUsed) {
                                    continue;
                                }
                            }
                            // The prefixes declared on p:sp are in scope for everything written
                            // inside the shape, including the output of the two methods called
                            // below.
                            output.WriteStartElement("p", "sp", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            output.WriteNamespaceDeclaration("fn", "http://www.w3.org/2005/02/xpath-functions");
                            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                            output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
                            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
                            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
                            output.WriteNamespaceDeclaration("", "http://schemas.openxmlformats.org/package/2006/relationships");
                            output.WriteNamespaceDeclaration("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
                            output.WriteNamespaceDeclaration("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
                            output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
                            output.WriteNamespaceDeclaration("dcterms", "http://purl.org/dc/terms/");
                            output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
                            output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
                            output.WriteNamespaceDeclaration("msxsl", "urn:schemas-microsoft-com:xslt");
                            output.StartElementContentUnchecked();
                            output.WriteStartElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.StartElementContentUnchecked();
                            output.WriteStartElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartAttributeUnchecked("id");
                            // The shape id, the name and the placeholder idx are fixed literals,
                            // so every footer shape this method writes carries the same values.
                            output.WriteStringUnchecked("16361");
                            output.WriteEndAttributeUnchecked();
                            output.WriteStartAttributeUnchecked("name");
                            output.WriteStringUnchecked("Footer Placeholder 5");
                            output.WriteEndAttributeUnchecked();
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.StartElementContentUnchecked();
                            output.WriteStartElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteStartAttributeUnchecked("noGrp");
                            output.WriteStringUnchecked("1");
                            output.WriteEndAttributeUnchecked();
                            output.StartElementContentUnchecked();
                            output.WriteEndElementUnchecked("a", "spLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteEndElementUnchecked("p", "cNvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.StartElementContentUnchecked();
                            // The p:ph element marks the shape as a footer placeholder (type ftr),
                            // quarter size, with idx 11.
                            output.WriteStartElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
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
                            output.WriteEndElementUnchecked("p", "ph", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteEndElementUnchecked("p", "nvSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            output.WriteStartElement("p", "spPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
                            // The same footer search runs again on a fresh content.xml navigator.
                            // A frame with text already passed this test, so it always gets the
                            // transform. A frame without text gets it only when a match exists.
                            XPathNavigator propsContent = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slides.xsl");
                            if (propsContent != null) {
                                Boolean footerFound = false;
                                footerPropsIter.Create(propsContent, runtime.GetNameFilter(22), false);
                                while (!footerFound && footerPropsIter.MoveNext()) {
                                    footerPropsNav = SyncToNavigator(footerPropsNav, footerPropsIter.Current);
                                    footerFound = footerPropsNav.MoveToAttribute(runtime.GetAtomizedName(40), runtime.GetAtomizedName(26)) && String.Equals(footerPropsNav.Value, footerId.Value);
                                }
                                if (footerFound) {
                                    // The transform method receives the literal "footer" and a
                                    // sequence holding one empty string.
                                    footerArgs = XmlQueryItemSequence.CreateOrReuse(footerArgs, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                    WritePlaceholderTransformFromMaster(runtime, "footer", footerArgs);
                                }
                            }
                            // Closes p:spPr. The element is left empty when content.xml is null or
                            // no matching node exists.
                            output.WriteEndElement();
                            // Called after p:spPr closes and before p:sp ends, so whatever WriteSlideFooterTextBody
                            // writes follows the shape properties inside the shape.
                            WriteSlideFooterTextBody(runtime, isEmpty, SMName, footerId);
                            // Closes p:sp after the text body, so each qualifying frame yields one
                            // complete shape.
                            output.WriteEndElement();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes one a:p per child element picked by textBoxIter. Each a:p holds an empty a:pPr
    /// followed by whatever WriteFooterParagraphContent writes for that child. A context with no such children produces no
    /// output.
    /// </summary>
    private static void WriteFooterTextBoxParagraph(XmlQueryRuntime runtime, XPathNavigator context) {
        ElementContentIterator textBoxIter = default(ElementContentIterator);
        XmlQueryOutput output = runtime.Output;
        textBoxIter.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
        while (textBoxIter.MoveNext()) {
            // The prefixes declared on each a:p are in scope for whatever
            // WriteFooterParagraphContent writes inside it.
            output.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteNamespaceDeclaration("fn", "http://www.w3.org/2005/02/xpath-functions");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
            output.WriteNamespaceDeclaration("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclaration("dom", "http://www.w3.org/2001/xml-events");
            output.WriteNamespaceDeclaration("", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteNamespaceDeclaration("rels", "http://schemas.openxmlformats.org/package/2006/relationships");
            output.WriteNamespaceDeclaration("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
            output.WriteNamespaceDeclaration("dc", "http://purl.org/dc/elements/1.1/");
            output.WriteNamespaceDeclaration("dcterms", "http://purl.org/dc/terms/");
            output.WriteNamespaceDeclaration("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
            output.WriteNamespaceDeclaration("anim", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
            output.WriteNamespaceDeclaration("msxsl", "urn:schemas-microsoft-com:xslt");
            output.StartElementContentUnchecked();
            // a:pPr has to come first inside a:p, before the paragraph content WriteFooterParagraphContent writes.
            output.WriteStartElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Passes the current child node, so the content is written inside this a:p; the
            // following end call then closes the paragraph.
            WriteFooterParagraphContent(runtime, textBoxIter.Current);
            output.WriteEndElement();
        }
    }
}
