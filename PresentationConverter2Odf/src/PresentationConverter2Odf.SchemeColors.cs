/*
 * Resolves a scheme color key such as accent1 or hlink to a value. It looks at the child elements
 * of a given name under an ancestor of the context node. For the first key in table order that
 * matches, it writes the value of that key's paired attribute from each such element to the query
 * output. The two entry points differ in how far up they climb and how they compare keys: one
 * climbs two levels and uses the XSLT equality operator on an item sequence, the other climbs
 * three levels and compares node string values. Both read the two parallel tables below.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {
    /// <summary>
    /// Keys are tried in this order, and the first one present decides which attribute is read, so
    /// the order matters when the input holds several keys.
    /// </summary>
    private static readonly string[] SchemeColorKeys = {
        "tx1", "tx2", "bg1", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink"
    };

    /// <summary>
    /// These are atomized-name indices for the attribute read for each key, paired with
    /// SchemeColorKeys by position, so the two arrays must stay the same length and order.
    /// </summary>
    private static readonly int[] SchemeColorAttributeNames = {
        97, 96, 91, 89, 88, 87, 86, 85, 84, 83, 82
    };

    private static void WriteSchemeColor(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathItem> schemeClr) {
        XmlQueryOutput output = runtime.Output;
        XPathNavigator parent = default(XPathNavigator);
        parent = SyncToNavigator(parent, context);
        XPathNavigator grandParent = default(XPathNavigator);
        ElementContentIterator colorMaps = default(ElementContentIterator);
        XmlQueryItemSequence key = default(XmlQueryItemSequence);
        XPathNavigator attribute = default(XPathNavigator);
        // If the context has no parent or no grandparent, nothing is written.
        if (parent.MoveToParent()) {
            grandParent = SyncToNavigator(grandParent, parent);
            if (grandParent.MoveToParent()) {
                colorMaps.Create(grandParent, runtime.GetAtomizedName(77), runtime.GetAtomizedName(1));
                while (colorMaps.MoveNext()) {
                    for (int index = 0; index < SchemeColorKeys.Length; index++) {
                        // Wraps the current key as a one-item atomic sequence, reusing the same
                        // sequence object on each pass.
                        key = XmlQueryItemSequence.CreateOrReuse(key, XmlILStorageConverter.StringToAtomicValue(SchemeColorKeys[index], 1, runtime));
                        // This is a general comparison: it is true if any item in schemeClr equals
                        // the key.
                        if (runtime.XsltFunctions.EqualityOperator(0d, schemeClr, key)) {
                            attribute = SyncToNavigator(attribute, colorMaps.Current);
                            // A missing attribute writes an empty string. The break stops after
                            // one key per element, but every matching element still writes, so
                            // several elements produce concatenated output.
                            output.WriteStringUnchecked(!attribute.MoveToAttribute(runtime.GetAtomizedName(SchemeColorAttributeNames[index]), runtime.GetAtomizedName(9)) ? "" : attribute.Value);
                            break;
                        }
                    }
                }
            }
        }
    }

    private static void WriteSchemeColorFromNodes(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> schemeClr) {
        XPathNavigator parent = default(XPathNavigator);
        XPathNavigator grandParent = default(XPathNavigator);
        XPathNavigator greatGrandParent = default(XPathNavigator);
        ElementContentIterator colorMaps = default(ElementContentIterator);
        XPathNavigator attribute = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;
        parent = SyncToNavigator(parent, context);
        if (parent.MoveToParent()) {
            grandParent = SyncToNavigator(grandParent, parent);
            if (grandParent.MoveToParent()) {
                greatGrandParent = SyncToNavigator(greatGrandParent, grandParent);
                // This climbs one level more than WriteSchemeColor does, so a context with fewer
                // than three ancestors writes nothing.
                if (greatGrandParent.MoveToParent()) {
                    colorMaps.Create(greatGrandParent, runtime.GetAtomizedName(77), runtime.GetAtomizedName(1));
                    while (colorMaps.MoveNext()) {
                        for (int index = 0; index < SchemeColorKeys.Length; index++) {
                            if (ContainsValue(schemeClr, SchemeColorKeys[index])) {
                                attribute = SyncToNavigator(attribute, colorMaps.Current);
                                output.WriteStringUnchecked(!attribute.MoveToAttribute(runtime.GetAtomizedName(SchemeColorAttributeNames[index]), runtime.GetAtomizedName(9)) ? "" : attribute.Value);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans the nodes in order with ordinal string equality on each node's string value, and
    /// returns false for an empty list.
    /// </summary>
    private static bool ContainsValue(IList<XPathNavigator> nodes, string value) {
        for (int index = 0; index < nodes.Count; index++) {
            if (string.Equals(nodes[index].Value, value)) {
                return true;
            }
        }
        return false;
    }
}
