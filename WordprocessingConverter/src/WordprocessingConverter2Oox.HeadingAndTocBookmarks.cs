/*
 * Writes WordprocessingML bookmark markup and strings taken from heading links into the query
 * runtime's shared output writer, so the order of calls sets the order and nesting of the elements
 * written. Two recursive helpers take a link target apart: they drop a leading "#", an optional
 * "|" suffix and leading non-negative numeric segments ending in ".", and then either write an
 * outline level or the remaining text. The TOC start and end writers must surround the bookmarked
 * content and look up their ids with the same key. The heading writer emits a whole bookmark pair
 * wrapped around a run holding the heading text.
 */
using N1 = System.Xml.Xsl.CompiledQuery;
using N2 = System.Xml.Xsl.Runtime;
using N3 = System.Xml.XPath;
using N6 = System.Collections.Generic;

public static partial class WordprocessingConverter2Oox {
	/// <summary>
	/// Counts leading numeric segments to get the level. For example, "#1.2.Intro" becomes
	/// "1.2.Intro" at level 0, then "2.Intro" at level 1, then "Intro" at level 2, and it writes
	/// "2". A leading "#" restarts the count at zero, and a target with no numeric prefix writes
	/// "1".
	/// </summary>
	private static void WriteOutlineLevel(N2.XmlQueryRuntime runtime, N6.IList<N3.XPathItem> href, double outlineLevel) {
		N2.XmlQueryOutput output = runtime.Output;
		N2.XmlQueryItemSequence afterHash = default(N2.XmlQueryItemSequence);
		if (N2.XsltFunctions.StartsWith(N2.XsltConvert.ToString(href), "#")) {
			afterHash = N2.XmlQueryItemSequence.CreateOrReuse(afterHash, (N3.XPathItem)N2.XmlILStorageConverter.StringToAtomicValue(N2.XsltFunctions.SubstringAfter(N2.XsltConvert.ToString(href), "#"), 1, runtime));
			WriteOutlineLevel(runtime, afterHash, 0);
			return;
		} else {
			N2.XmlQueryItemSequence afterDot = default(N2.XmlQueryItemSequence);
			// A segment that is not numeric converts to NaN, which fails ">= 0", so text such as
			// "Intro.txt" stops the recursion here instead of being split.
			if (!string.Equals(N2.XsltFunctions.SubstringBefore(N2.XsltConvert.ToString(href), "."), "") && (N2.XsltConvert.ToDouble(N2.XsltFunctions.SubstringBefore(N2.XsltConvert.ToString(href), ".")) >= 0)) {
				afterDot = N2.XmlQueryItemSequence.CreateOrReuse(afterDot, (N3.XPathItem)N2.XmlILStorageConverter.StringToAtomicValue(N2.XsltFunctions.SubstringAfter(N2.XsltConvert.ToString(href), "."), 1, runtime));
				WriteOutlineLevel(runtime, afterDot, (outlineLevel + 1));
				return;
			} else {
				// A level of 0 means no numeric segment was peeled off, so the lowest level "1" is
				// written in place of "0".
				output.WriteString(((outlineLevel != 0) ? N2.XsltConvert.ToString(outlineLevel) : "1"));
			}
		}
	}
	
	/// <summary>
	/// Reduces the target to its display text. For example, "#1.2.Intro|x" becomes "1.2.Intro",
	/// then "2.Intro", then "Intro", and that is written. A "|" is only looked for while the
	/// leading "#" is still present.
	/// </summary>
	private static void WriteHeadingTextFromHref(N2.XmlQueryRuntime runtime, N6.IList<N3.XPathItem> href) {
		N2.XmlQueryOutput output = runtime.Output;
		N2.XmlQueryItemSequence beforePipe = default(N2.XmlQueryItemSequence);
		N2.XmlQueryItemSequence afterHash = default(N2.XmlQueryItemSequence);
		if (N2.XsltFunctions.StartsWith(N2.XsltConvert.ToString(href), "#")) {
			if (N2.XsltFunctions.Contains(N2.XsltConvert.ToString(href), "|")) {
				beforePipe = N2.XmlQueryItemSequence.CreateOrReuse(beforePipe, (N3.XPathItem)N2.XmlILStorageConverter.StringToAtomicValue(N2.XsltFunctions.SubstringBefore(N2.XsltFunctions.SubstringAfter(N2.XsltConvert.ToString(href), "#"), "|"), 1, runtime));
				WriteHeadingTextFromHref(runtime, beforePipe);
				return;
			} else {
				afterHash = N2.XmlQueryItemSequence.CreateOrReuse(afterHash, (N3.XPathItem)N2.XmlILStorageConverter.StringToAtomicValue(N2.XsltFunctions.SubstringAfter(N2.XsltConvert.ToString(href), "#"), 1, runtime));
				WriteHeadingTextFromHref(runtime, afterHash);
				return;
			}
		} else {
			N2.XmlQueryItemSequence afterDot = default(N2.XmlQueryItemSequence);
			if (!string.Equals(N2.XsltFunctions.SubstringBefore(N2.XsltConvert.ToString(href), "."), "") && (N2.XsltConvert.ToDouble(N2.XsltFunctions.SubstringBefore(N2.XsltConvert.ToString(href), ".")) >= 0)) {
				afterDot = N2.XmlQueryItemSequence.CreateOrReuse(afterDot, (N3.XPathItem)N2.XmlILStorageConverter.StringToAtomicValue(N2.XsltFunctions.SubstringAfter(N2.XsltConvert.ToString(href), "."), 1, runtime));
				WriteHeadingTextFromHref(runtime, afterDot);
				return;
			} else {
				// Text that is left with no numeric prefix, such as "Intro" or "Intro.txt", is
				// written unchanged.
				output.WriteString(N2.XsltConvert.ToString(href));
			}
		}
	}
	
	/// <summary>
	/// The id lookup key joins tocId and the link number with no separator, while the name inserts
	/// "Toc_" and "_". WriteTocBookmarkEnd must build the same key so the two elements pair up.
	/// </summary>
	private static void WriteTocBookmarkStart(N2.XmlQueryRuntime runtime, N3.XPathNavigator linkNr, string tocId) {
		N2.XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("w", "bookmarkStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		string bookmarkId = ((N1.Script1) runtime.GetEarlyBoundObject(0)).GetBookmarkId(tocId + linkNr.Value);
		// ThrowException stops the transform with this message instead of writing an empty id.
		if ((bookmarkId == null)) {
			runtime.ThrowException("Extension functions cannot return null values.");
		}
		
		output.WriteStringUnchecked(bookmarkId);
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStringUnchecked("Toc_" + tocId + "_" + linkNr.Value);
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
	}
	
	private static void WriteTocBookmarkEnd(N2.XmlQueryRuntime runtime, N3.XPathNavigator linkNr, string tocId) {
		N2.XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("w", "bookmarkEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// Built exactly as in WriteTocBookmarkStart, so the end element looks up the same id as
		// its start.
		string bookmarkId = ((N1.Script1) runtime.GetEarlyBoundObject(0)).GetBookmarkId(tocId + linkNr.Value);
		if ((bookmarkId == null)) {
			runtime.ThrowException("Extension functions cannot return null values.");
		}
		
		output.WriteStringUnchecked(bookmarkId);
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
	}
	
	/// <summary>
	/// Numbers the heading by counting preceding nodes that match the name filter and carry the
	/// same attribute value as the heading, plus one. It then appends the generated id of the first
	/// ListIndexes candidate that has an element child with a matching attribute. Example: two such
	/// preceding nodes give "_Toc3" followed by that id.
	/// </summary>
	private static void WriteHeadingBookmark(N2.XmlQueryRuntime runtime, N3.XPathNavigator heading) {
		N2.XmlQueryNodeSequence ownValues = default(N2.XmlQueryNodeSequence);
		N3.XPathNavigator ownAttribute = default(N3.XPathNavigator);
		N2.XPathPrecedingDocOrderIterator preceding = default(N2.XPathPrecedingDocOrderIterator);
		N3.XPathNavigator precedingNode = default(N3.XPathNavigator);
		N2.XmlQueryOutput output = runtime.Output;
		// ownValues holds at most one clone. If the heading lacks the attribute it stays empty, no
		// comparison can match, and the number becomes 1.
		ownValues = N2.XmlQueryNodeSequence.CreateOrReuse(ownValues);
		ownAttribute = SyncToNavigator(ownAttribute, heading);
		if (ownAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
			ownValues.AddClone(ownAttribute);
		}
		
		int precedingCount = 0;
		preceding.Create(heading, runtime.GetNameFilter(23));
		// Preceding nodes in document order exclude ancestors, so only earlier nodes that are not
		// ancestors count toward the number.
		while (preceding.MoveNext()) {
			precedingNode = SyncToNavigator(precedingNode, preceding.Current);
			if (precedingNode.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
				bool matches = false;
				for (int i = 0; i < ownValues.Count; i++) {
					if (string.Equals(precedingNode.Value, ownValues[i].Value)) {
						matches = true;
						break;
					}
				}
				if (matches) {
					precedingCount = (precedingCount + 1);
				}
			}
			
		}
		
		double bookmarkNumber = (N2.XsltConvert.ToDouble(precedingCount) + 1);
		output.WriteStartElement("w", "bookmarkStart", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The key is built from the heading's generated id, which is stable within a run, so the
		// bookmarkEnd below looks up the same id.
		output.WriteStringUnchecked(((N1.Script1) runtime.GetEarlyBoundObject(0)).GetBookmarkId("_Toc" + runtime.GenerateId(heading)));
		output.WriteEndAttributeUnchecked();
		output.WriteStartAttributeUnchecked("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		N2.XmlQueryOutput nameOutput = output;
		string prefix = "_Toc";
		string numberText = N2.XsltConvert.ToString(bookmarkNumber);
		N2.StringConcat idConcat = default(N2.StringConcat);
		idConcat.Clear();
		int matchCount = 0;
		// Only the first matching candidate's id is concatenated; the loop breaks once a second
		// match is seen. If no candidate matches, the name is just "_Toc" plus the number.
		foreach (N3.XPathNavigator candidate in ListIndexes(runtime, heading, "")) {
			N2.NodeKindContentIterator children = default(N2.NodeKindContentIterator);
			children.Create(candidate, N3.XPathNodeType.Element);
			N3.XPathNavigator child = default(N3.XPathNavigator);
			bool found = false;
			while (!found && children.MoveNext()) {
				child = SyncToNavigator(child, children.Current);
				if (child.MoveToAttribute(runtime.GetAtomizedName(314), runtime.GetAtomizedName(21))) {
					for (int i = 0; i < ownValues.Count; i++) {
						if (string.Equals(child.Value, ownValues[i].Value)) {
							found = true;
							break;
						}
					}
				}
				
			}
			
			if (found) {
				matchCount = (matchCount + 1);
				if ((matchCount > 1)) {
					break;
				} else {
					if ((matchCount == 1)) {
						idConcat.Concat(runtime.GenerateId(candidate));
					}
				}
			}
			
		}
		
		nameOutput.WriteStringUnchecked(prefix + numberText + idConcat.GetResult());
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
		output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.StartElementContentUnchecked();
		// The heading's string value, which is all of its descendant text, becomes the single
		// bookmarked run.
		output.WriteStringUnchecked(heading.Value);
		output.WriteEndElementUnchecked("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteEndElement();
		output.WriteStartElement("w", "bookmarkEnd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStartAttributeUnchecked("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		output.WriteStringUnchecked(((N1.Script1) runtime.GetEarlyBoundObject(0)).GetBookmarkId("_Toc" + runtime.GenerateId(heading)));
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
	}
}
