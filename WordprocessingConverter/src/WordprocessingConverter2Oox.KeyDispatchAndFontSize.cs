/*
 * Serves XSLT key() lookups for the stylesheet and writes the font size of raised or lowered runs.
 * The key method compares the requested key's qualified name with a fixed list of names in the
 * empty namespace. On a match it calls that lookup with the key value and context node, then
 * writes every node returned to the runtime's current output. An unmatched name raises the
 * undefined-key error. WriteScaledFontSize collects a percentage from an attribute into a
 * temporary fragment, then either scales the result of WriteFontSizeInHalfPoints by it or passes
 * that result through unscaled. Both methods write through runtime.Output, so their results land
 * wherever the caller's output points, including any open fragment.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class WordprocessingConverter2Oox
{
    /// <summary>
    /// Resolves a key() call by name. keyQName picks the lookup, keyValue and context go to it
    /// unchanged, and keyName is used only in the error message. Because each expected name has an
    /// empty namespace and XmlQualifiedName equality compares the namespace as well as the local
    /// name, a key name in any namespace falls through to the error.
    /// </summary>
    private static void key(XmlQueryRuntime runtime, string keyName, XmlQualifiedName keyQName, string keyValue, XPathNavigator context)
    {
        // Captured once, so every branch writes to this same output and results of key calls made
        // inside one fragment append to that fragment.
        XmlQueryOutput output = runtime.Output;
        IList<XPathItem> items;

        // Names are compared top to bottom and the first equal one wins, so a key near the end of
        // the chain, such as changed-regions, is compared against every earlier name first.
        if ((keyQName.Equals(new XmlQualifiedName("index-styles", ""))))
        {
            // NavigatorsToItems turns the lookup's navigator list into XPath items. A lookup that
            // finds nothing yields an empty list, the loop writes nothing, and the stylesheet sees
            // an empty result.
            items = XmlILStorageConverter.NavigatorsToItems(LookupIndexStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                // Items are written in the order the lookup returned them, so any document order
                // must come from the lookup itself.
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("bibliography-entries", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupBibliographyMarks(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("alphabetical-indexes", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListAlphabeticalIndexes(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("user-index-by-name", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupUserIndexSource(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("user-indexes", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListUserIndexes(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("indexes", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListIndexes(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("toc", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListTablesOfContent(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("bookmark-reference-start", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupReferenceStarts(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("style-modified-hyperlinks", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupStyledHyperlinks(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("restarting-lists", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListRestartingLists(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("headers", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListHeadersAndFooters(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("hyperlinks", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListHyperlinks(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("annotations", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListAnnotations(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("list-styles", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListListStyles(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("outlined-styles", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupStylesByOutlineLevel(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("bullets", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListImageBulletLevels(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("list-content", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupListsByStyleName(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("list-style", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupListStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("footnotes", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListFootnotes(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("endnotes", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListEndnotes(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("fonts", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupFontFace(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("styles", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("date-style", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupDateStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("frames", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListFrames(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("images", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(ListLinkedImages(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("automatic-styles", ""))))
        {
            // This key alone merges several lookups. It writes automatic styles first, then list
            // styles, page layouts, date styles and time styles, with no removal of duplicates. A
            // node found by two lookups is written twice, and reordering these blocks changes the
            // output order.
            items = XmlILStorageConverter.NavigatorsToItems(LookupAutomaticStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
            // items is reassigned before each loop, so each block writes only its own lookup's
            // results.
            items = XmlILStorageConverter.NavigatorsToItems(LookupAutomaticListStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
            items = XmlILStorageConverter.NavigatorsToItems(LookupAutomaticPageLayout(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
            items = XmlILStorageConverter.NavigatorsToItems(LookupAutomaticDateStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
            items = XmlILStorageConverter.NavigatorsToItems(LookupAutomaticTimeStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("sections", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupSectionStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("master-based-styles", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupMasterBasedStyle(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("page-layouts", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupPageLayout(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("master-pages", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupMasterPage(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else if ((keyQName.Equals(new XmlQualifiedName("changed-regions", ""))))
        {
            items = XmlILStorageConverter.NavigatorsToItems(LookupChangedRegion(runtime, context, keyValue));
            for (int index = 0; index < items.Count; index++)
            {
                output.WriteItem(items[index]);
            }
        }
        else
        {
            // Reached only when no listed name matched. The key name is wrapped in a one-item
            // string sequence because FormatMessage takes its arguments as a sequence.
            XmlQuerySequence<string> messageArgs = XmlQuerySequence<string>.CreateOrReuse(null, keyName);
            // The error is raised through the runtime instead of returning, so an unknown key
            // stops the transformation rather than giving an empty result.
            runtime.ThrowException(runtime.XsltFunctions.FormatMessage("Xslt_UndefinedKey", messageArgs));
        }
    }
    
    /// <summary>
    /// Writes the font size for a run with raised or lowered text. When the position attribute
    /// gives a relative size after a space, the size from WriteFontSizeInHalfPoints is scaled by that percentage and
    /// rounded. Otherwise the size from WriteFontSizeInHalfPoints is written unchanged, and only when the run has its own
    /// font-size attribute.
    /// </summary>
    private static void WriteScaledFontSize(XmlQueryRuntime runtime, XPathNavigator context)
    {
        // Holds the caller's output until StartRtfConstruction replaces it with a writer for a
        // temporary fragment.
        XmlQueryOutput output = runtime.Output;
        // Everything written until EndRtfConstruction goes into this fragment, which is read back
        // below as the percentage text. The file URI is passed as the fragment's base URI.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf" +
                "2oox/2oox-styles.xsl", out output);
        XPathNavigator subNavigator = null;
        // Each attribute test uses its own navigator, because MoveToAttribute repositions the
        // navigator it is called on.
        subNavigator = SyncToNavigator(subNavigator, context);
        // XPath substring is 1-based, so positions 1 to 3 take the first three characters. A
        // missing attribute reads as an empty string and so passes this test.
        if (!string.Equals(XsltFunctions.Substring(!subNavigator.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : subNavigator.Value, 1d, 3d), "sub"))
        {
            XPathNavigator superNavigator = null;
            superNavigator = SyncToNavigator(superNavigator, context);
            // Same check for a leading "super". Only values starting with neither word reach the
            // extraction below.
            if (!string.Equals(XsltFunctions.Substring(!superNavigator.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : superNavigator.Value, 1d, 5d), "super"))
            {
                XPathNavigator percentNavigator = null;
                percentNavigator = SyncToNavigator(percentNavigator, context);
                // Takes the text between the first space and the next percent sign. For "-33%
                // 58%", the text after the space is "58%" and the text before the percent sign is
                // "58". A value with no space, or with no percent sign after it, yields an empty
                // string.
                output.WriteStringUnchecked(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(!percentNavigator.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : percentNavigator.Value, " "), "%"));
            }
        }
        XPathNavigator percentage;
        // Closing the fragment restores output to the caller's writer and returns the collected
        // text. An empty value covers both a skipped extraction and one that found nothing.
        percentage = runtime.EndRtfConstruction(out output);
        // A non-empty value means a percentage was found, so the scaled path runs; otherwise the
        // unscaled path below runs.
        if (!string.Equals(percentage.Value, ""))
        {
            // Kept so the scaled number goes to the caller's output, since output is switched to a
            // second temporary fragment next.
            XmlQueryOutput targetOutput = output;
            double factor;
            // The percentage becomes a multiplier, so "58" gives 0.58. Text that is not a number
            // converts to NaN, and that NaN carries into the written result.
            factor = (XsltConvert.ToDouble(percentage.Value) / 100d);
            runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf" +
                    "2oox/2oox-styles.xsl", out output);
            XmlQueryNodeSequence contextSequence;
            // WriteFontSizeInHalfPoints takes the context node as a one-item sequence. CreateOrReuse with null always
            // builds a new one.
            contextSequence = XmlQueryNodeSequence.CreateOrReuse(null, context);
            // WriteFontSizeInHalfPoints writes the font size into a temporary fragment, so it can be read back as a
            // number before scaling.
            WriteFontSizeInHalfPoints(runtime, context, contextSequence, runtime.TextRtfConstruction("fo:font-size", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf" +
                            "2oox/2oox-styles.xsl"));
            // Reads the half-point size back from the fragment, multiplies it by the factor and
            // rounds with XPath rounding, where halves go toward positive infinity. With factor
            // 0.58 and a size of 24, the product 13.92 is written as "14". Closing the fragment
            // inside the argument also restores output before the write happens.
            targetOutput.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round((factor * XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value)))));
        }
        else
        {
            // Reached when no percentage was found, which includes every value starting with "sub"
            // or "super".
            XPathNavigator fontSizeNavigator = null;
            fontSizeNavigator = SyncToNavigator(fontSizeNavigator, context);
            // If the context node lacks this attribute, nothing is written at all. The scaled
            // path, by contrast, calls WriteFontSizeInHalfPoints without this check.
            if (fontSizeNavigator.MoveToAttribute(runtime.GetAtomizedName(231), runtime.GetAtomizedName(110)))
            {
                XmlQueryNodeSequence contextSequence;
                contextSequence = XmlQueryNodeSequence.CreateOrReuse(null, context);
                // No fragment is open here, so WriteFontSizeInHalfPoints writes straight to the caller's output without
                // scaling.
                WriteFontSizeInHalfPoints(runtime, context, contextSequence, runtime.TextRtfConstruction("fo:font-size", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf" +
                                "2oox/2oox-styles.xsl"));
            }
        }
    }
}
