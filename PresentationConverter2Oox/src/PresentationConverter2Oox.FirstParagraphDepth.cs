/*
 * Finds the shallowest list nesting depth, from 0 to 8, at which paragraph elements sit under a
 * node, then writes link relationships for every paragraph at exactly that depth. Each step down
 * goes through a list child and then its list-item children. HasParagraphAtDepth and
 * ProcessParagraphsAtDepth follow the same descent, so the depth that one detects is the depth the
 * other walks. A paragraph gets one call for a direct content child and another, flagged "true",
 * for content inside a wrapper child.
 */
#pragma warning disable 1591

using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox
{
    /// <summary>
    /// The loop bound is inclusive, so nine depths (0 through 8) are probed.
    /// </summary>
    private const int MaxListDepth = 8;

    /// <summary>
    /// Indexes into the runtime's atomized name table; every lookup pairs one of these with the
    /// namespace at NamespaceIndex.
    /// </summary>
    private const int ParagraphNameIndex = 16;
    private const int NamespaceIndex = 17;
    private const int ContentNameIndex = 86;
    private const int ListItemNameIndex = 87;
    private const int ListNameIndex = 88;
    private const int WrapperNameIndex = 94;

    /// <summary>
    /// Only the first matching depth is processed. With no direct paragraphs but some under one
    /// list/item level, depth 1 is used and deeper paragraphs are skipped. If no depth matches,
    /// nothing is written.
    /// </summary>
    private static void ProcessParagraphsAtFirstDepth(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator bulletLevel, string listItemCount, XPathNavigator rootNode, XPathNavigator shapeId) {
        for (int depth = 0; depth <= MaxListDepth; depth++) {
            if (HasParagraphAtDepth(runtime, contextNode, depth)) {
                ProcessParagraphsAtDepth(runtime, contextNode, depth, bulletLevel, listItemCount, shapeId);
                return;
            }
        }
    }

    /// <summary>
    /// A depth of d means d list/item pairs must be crossed before a paragraph child is found. The
    /// search returns true on the first hit.
    /// </summary>
    private static bool HasParagraphAtDepth(XmlQueryRuntime runtime, XPathNavigator node, int depth) {
        if (depth == 0) {
            ElementContentIterator paragraphs = default;
            paragraphs.Create(node, runtime.GetAtomizedName(ParagraphNameIndex), runtime.GetAtomizedName(NamespaceIndex));
            return paragraphs.MoveNext();
        }
        ElementContentIterator lists = default;
        lists.Create(node, runtime.GetAtomizedName(ListNameIndex), runtime.GetAtomizedName(NamespaceIndex));
        while (lists.MoveNext()) {
            ElementContentIterator items = default;
            items.Create(lists.Current, runtime.GetAtomizedName(ListItemNameIndex), runtime.GetAtomizedName(NamespaceIndex));
            while (items.MoveNext()) {
                if (HasParagraphAtDepth(runtime, items.Current, depth - 1)) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the check, this visits every item at each level, in document order.
    /// </summary>
    private static void ProcessParagraphsAtDepth(XmlQueryRuntime runtime, XPathNavigator node, int depth, XPathNavigator bulletLevel, string listItemCount, XPathNavigator shapeId) {
        if (depth == 0) {
            ElementContentIterator paragraphs = default;
            paragraphs.Create(node, runtime.GetAtomizedName(ParagraphNameIndex), runtime.GetAtomizedName(NamespaceIndex));
            while (paragraphs.MoveNext()) {
                if (HasChild(runtime, paragraphs.Current, ContentNameIndex)) {
                    WriteParagraphLinkRelationships(runtime, paragraphs.Current, shapeId, bulletLevel, listItemCount, "");
                }
                // Not exclusive with the check above, so one paragraph can produce two writes.
                if (HasWrappedContent(runtime, paragraphs.Current)) {
                    WriteParagraphLinkRelationships(runtime, paragraphs.Current, shapeId, bulletLevel, listItemCount, "true");
                }
            }
            return;
        }
        ElementContentIterator lists = default;
        lists.Create(node, runtime.GetAtomizedName(ListNameIndex), runtime.GetAtomizedName(NamespaceIndex));
        while (lists.MoveNext()) {
            ElementContentIterator items = default;
            items.Create(lists.Current, runtime.GetAtomizedName(ListItemNameIndex), runtime.GetAtomizedName(NamespaceIndex));
            while (items.MoveNext()) {
                ProcessParagraphsAtDepth(runtime, items.Current, depth - 1, bulletLevel, listItemCount, shapeId);
            }
        }
    }

    /// <summary>
    /// Looks only at direct child elements in the shared namespace.
    /// </summary>
    private static bool HasChild(XmlQueryRuntime runtime, XPathNavigator node, int nameIndex) {
        ElementContentIterator children = default;
        children.Create(node, runtime.GetAtomizedName(nameIndex), runtime.GetAtomizedName(NamespaceIndex));
        return children.MoveNext();
    }

    /// <summary>
    /// Stops at the first wrapper that holds a content child.
    /// </summary>
    private static bool HasWrappedContent(XmlQueryRuntime runtime, XPathNavigator paragraph) {
        ElementContentIterator wrappers = default;
        wrappers.Create(paragraph, runtime.GetAtomizedName(WrapperNameIndex), runtime.GetAtomizedName(NamespaceIndex));
        while (wrappers.MoveNext()) {
            if (HasChild(runtime, wrappers.Current, ContentNameIndex)) {
                return true;
            }
        }
        return false;
    }
}
