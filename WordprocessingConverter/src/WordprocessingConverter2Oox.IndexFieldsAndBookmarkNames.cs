/*
 * Converts index paragraphs into a WordprocessingML field and cleans bookmark names.
 * ProcessIndexParagraph works out a paragraph's position among its same-kind siblings. The first
 * such paragraph calls WriteIndexFieldStart, which writes a begin run, one instruction run and a
 * separate run. Every paragraph's children go through ApplyRunTemplates. The last paragraph,
 * judged by name filters on its following siblings and its parent, writes the end run. A field
 * therefore spans several paragraphs, in the order begin, instruction, separate, content, end.
 * WriteCleanBookmarkName works on its own: each call handles one kind of character and calls
 * itself on the result until a pass finds nothing to change.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class WordprocessingConverter2Oox {

    // Removes characters a bookmark name may not hold, one kind at a time, then writes the result.
    private static void WriteCleanBookmarkName(XmlQueryRuntime runtime, IList<XPathNavigator> nodes) {
        XmlQueryOutput output = runtime.Output;

        // The name is the first node in document order when several are given, the only node when
        // one is given, and the empty string when none are given.
        string name = "";
        if (nodes.Count > 1) {
            name = runtime.DocOrderDistinct(nodes)[0].Value;
        } else if (nodes.Count == 1) {
            name = nodes[0].Value;
        }

        // "clean" is a sentinel meaning no change was made in this pass. It survives only when
        // neither branch below rewrites the name.
        string cleaned = "clean";
        // Spaces are handled first. Translate replaces every space with an underscore in one step,
        // so the punctuation is left for the next pass.
        if (XsltFunctions.Contains(name, " ")) {
            cleaned = XsltFunctions.Translate(name, " ", "_");
        } else {
            string[] removedMarks = { ",", "?", ";", ".", ":", "/", "!", "§", "\"" };
            // Only the first mark found in this list is handled. Translating it to the empty
            // string removes all of its occurrences; later marks wait for the recursive call.
            foreach (string mark in removedMarks) {
                if (XsltFunctions.Contains(name, mark)) {
                    cleaned = XsltFunctions.Translate(name, mark, "");
                    break;
                }
            }
        }

        // Wrapping the text as a tree fragment lets it be read back as a node value and passed on
        // as a node sequence in the recursive call.
        XPathNavigator result = runtime.TextRtfConstruction(cleaned, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-bookmarks.xsl");
        if (string.Equals(result.Value, "clean")) {
            output.WriteString(name);
        } else {
            // For example, "a b.c" becomes "a_b.c", then "a_bc" on the next call. That call finds
            // nothing to remove, so it writes "a_bc".
            WriteCleanBookmarkName(runtime, XmlQueryNodeSequence.CreateOrReuse(null, result));
        }
    }

    // Writes an index paragraph; the first one opens the index field, the last one closes it.
    private static void ProcessIndexParagraph(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryItemSequence position = XmlQueryItemSequence.CreateOrReuse(null);
        int matched = 0;
        AncestorIterator ancestors = default(AncestorIterator);
        // The walk starts at the context node itself. The first ancestor-or-self of the same node
        // kind and name is the context, so only that one is counted.
        ancestors.Create(context, runtime.GetTypeFilter(XPathNodeType.All), true);
        PrecedingSiblingDocOrderIterator siblings = default(PrecedingSiblingDocOrderIterator);
        while (ancestors.MoveNext()) {
            if (!runtime.XsltFunctions.IsSameNodeSort(ancestors.Current, context)) {
                continue;
            }
            matched++;
            if (matched > 1) {
                break;
            }
            int preceding = 0;
            // The count of earlier siblings of the same kind and name gives a one-based position.
            // For example, two earlier matching siblings give position 3.
            siblings.Create(ancestors.Current, runtime.GetTypeFilter(XPathNodeType.Attribute));
            while (siblings.MoveNext()) {
                if (runtime.XsltFunctions.IsSameNodeSort(siblings.Current, context)) {
                    preceding++;
                }
            }
            // The loop breaks after the first match, so the position sequence holds at most one
            // value.
            position.AddClone(XmlILStorageConverter.Int32ToAtomicValue(preceding + 1, 4, runtime));
        }

        // Format "1" gives plain decimal digits, so position 3 becomes "3".
        string number = runtime.XsltFunctions.NumberFormat(position, "1", 127d, "default", "", 0d);
        // Only the paragraph at position 1 opens the field. Later siblings add their content to
        // the field that is already open.
        if (XsltConvert.ToDouble(runtime.TextRtfConstruction(number, "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-indexes.xsl").Value) == 1d) {
            WriteIndexFieldStart(runtime, context);
        }

        ContentIterator children = default(ContentIterator);
        children.Create(context);
        while (children.MoveNext()) {
            ApplyRunTemplates(runtime, children.Current);
        }

        // With no matching sibling after it, this paragraph is the last. The end run is written
        // only if the parent also passes its name filter.
        FollowingSiblingIterator following = default(FollowingSiblingIterator);
        following.Create(context, runtime.GetNameFilter(55));
        if (!following.MoveNext()) {
            ParentIterator parent = default(ParentIterator);
            parent.Create(context, runtime.GetNameFilter(73));
            if (parent.MoveNext()) {
                WriteFieldEnd(runtime);
            }
        }
    }

    /// <summary>
    /// Writes a run holding a fldChar of type "end", which closes a field opened by
    /// WriteFieldBegin.
    /// </summary>
    private static void WriteFieldEnd(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("end");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes a run holding a fldChar of type "begin". A field needs this run before its
    /// instruction and separator runs.
    /// </summary>
    private static void WriteFieldBegin(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("begin");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }

    // Opens the field, writes the instruction run that fits the enclosing index, then the separator.
    private static void WriteIndexFieldStart(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        WriteFieldBegin(runtime);
        // This run is opened with checked writes and left open, so the chosen instruction writer
        // can add its content to it.
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

        // The ancestor kinds are tried in a fixed order and the first match picks the instruction
        // writer; WriteTcEntriesTocInstruction is used when none match, so each field gets exactly one instruction run.
        AncestorDocOrderIterator ancestors = default(AncestorDocOrderIterator);
        ancestors.Create(context, runtime.GetNameFilter(24), false);
        if (ancestors.MoveNext()) {
            WriteTableOfContentsInstruction(runtime, context);
        } else {
            ancestors.Create(context, runtime.GetNameFilter(27), false);
            if (ancestors.MoveNext()) {
                WriteIllustrationIndexInstruction(runtime, context);
            } else {
                ancestors.Create(context, runtime.GetNameFilter(25), false);
                if (ancestors.MoveNext()) {
                    WriteAlphabeticalIndexInstruction(runtime, context);
                } else {
                    ancestors.Create(context, runtime.GetNameFilter(29), false);
                    if (ancestors.MoveNext()) {
                        WriteTableIndexInstruction(runtime, context);
                    } else {
                        ancestors.Create(context, runtime.GetNameFilter(84), false);
                        if (ancestors.MoveNext()) {
                            WriteBibliographyTocInstruction(runtime, context);
                        } else {
                            WriteTcEntriesTocInstruction(runtime, context);
                        }
                    }
                }
            }
        }
        // Closes the instruction run before the separator. The separator has to be a sibling run,
        // not nested inside the instruction run.
        output.WriteEndElement();

        // The "separate" fldChar marks where the instruction ends and the displayed content
        // written by the paragraphs begins.
        output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.StartElementContentUnchecked();
        output.WriteStartElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStartAttributeUnchecked("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteStringUnchecked("separate");
        output.WriteEndAttributeUnchecked();
        output.StartElementContentUnchecked();
        output.WriteEndElementUnchecked("w", "fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        output.WriteEndElement();
    }
}
