using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.CodeDom.Compiler;

[GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
public static partial class WordprocessingConverter2Oox {

    private static XPathNavigator SyncToNavigator(XPathNavigator navigator, XPathNavigator navigatorThatPointsToTheNextNode) {
        if (navigator != null && navigator.MoveTo(navigatorThatPointsToTheNextNode)) {
            return navigator;
        }
        return navigatorThatPointsToTheNextNode.Clone();
    }
    // Stylesheet Level Functions
    private static void Execute(XmlQueryRuntime runtime) {
        EvaluateGlobalParameters(runtime);
        Root(runtime);
    }
    // Root Template
    private static void Root(XmlQueryRuntime runtime) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartRoot();
        ApplyDefaultTemplates(runtime, runtime.ExternalContext.DefaultDataSource, 1d);
        output.WriteEndRoot();
    }

    // Key index lookups
    private static IList<XPathNavigator> LookupKey1(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 1, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(3), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 1, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey2(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 2, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(4), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 2, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey3(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 3, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator condition = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                condition = SyncToNavigator(condition, descendants.Current);
                if (condition.MoveToAttribute(runtime.GetAtomizedName(34), runtime.GetAtomizedName(8))) {
                    attribute = SyncToNavigator(attribute, descendants.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                        index.Add(attribute.Value, descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 3, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey4(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 4, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator condition = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                condition = SyncToNavigator(condition, descendants.Current);
                if (condition.MoveToAttribute(runtime.GetAtomizedName(35), runtime.GetAtomizedName(8))) {
                    if (string.Equals(condition.Value, "section")) {
                        attribute = SyncToNavigator(attribute, descendants.Current);
                        if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                            index.Add(attribute.Value, descendants.Current);
                        }
                    }
                }
            }
            runtime.AddNewIndex(context, 4, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey11(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 11, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(8), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 11, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey12(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 12, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(9), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 12, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey13(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 13, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 13, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey15(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 15, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(12), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21))) {
                    if (string.Equals(attribute.Value, "endnote")) {
                        index.Add("", descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 15, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey16(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 16, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(12), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(48), runtime.GetAtomizedName(21))) {
                    if (string.Equals(attribute.Value, "footnote")) {
                        index.Add("", descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 16, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey17(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 17, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(13), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(8))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 17, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey18(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 18, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(14), false);
            while (descendants.MoveNext()) {
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, descendants.Current);
                }
            }
            runtime.AddNewIndex(context, 18, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey19(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 19, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(15), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 19, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey20(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 20, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator condition = null, attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(5), false);
            while (descendants.MoveNext()) {
                condition = SyncToNavigator(condition, descendants.Current);
                if (condition.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8))) {
                    attribute = SyncToNavigator(attribute, descendants.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(52), runtime.GetAtomizedName(8))) {
                        index.Add(attribute.Value, descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 20, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey22(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 22, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(17), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 22, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey23(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 23, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(18), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 23, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey24(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 24, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(19), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 24, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey25(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 25, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            ElementContentIterator children = new ElementContentIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(14), false);
            while (descendants.MoveNext()) {
                // A list outside a list item that does not continue the list before it.
                attribute = SyncToNavigator(attribute, descendants.Current);
                if (!(attribute.MoveToParent() && (runtime.IsQNameEqual(attribute, 56, 21) || runtime.IsQNameEqual(attribute, 103, 21)))) {
                    attribute = SyncToNavigator(attribute, descendants.Current);
                    bool continues = attribute.MoveToAttribute(runtime.GetAtomizedName(731), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "true");
                    attribute = SyncToNavigator(attribute, descendants.Current);
                    if (!continues && !attribute.MoveToAttribute(runtime.GetAtomizedName(732), runtime.GetAtomizedName(21))) {
                        index.Add("", descendants.Current);
                        continue;
                    }
                }
                children.Create(descendants.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(21));
                while (children.MoveNext()) {
                    attribute = SyncToNavigator(attribute, children.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(57), runtime.GetAtomizedName(21))) {
                        index.Add("", descendants.Current);
                        break;
                    }
                }
            }
            runtime.AddNewIndex(context, 25, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey26(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 26, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            XPathNavigator attribute = null;
            DescendantIterator descendants = new DescendantIterator();
            ElementContentIterator children = new ElementContentIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(18), false);
            while (descendants.MoveNext()) {
                children.Create(descendants.Current, runtime.GetAtomizedName(58), runtime.GetAtomizedName(21));
                while (children.MoveNext()) {
                    attribute = SyncToNavigator(attribute, children.Current);
                    if (attribute.MoveToAttribute(runtime.GetAtomizedName(50), runtime.GetAtomizedName(21))) {
                        index.Add(attribute.Value, descendants.Current);
                    }
                }
            }
            runtime.AddNewIndex(context, 26, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey27(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 27, out index)) {
            XmlQueryNodeSequence nodes = new XmlQueryNodeSequence();
            int[] filters = { 20, 21, 22, 23 };
            foreach (int filter in filters) {
                XPathNavigator root = SyncToNavigator(null, context);
                DescendantIterator descendants = new DescendantIterator();
                root.MoveToRoot();
                descendants.Create(root, runtime.GetNameFilter(filter), false);
                while (descendants.MoveNext()) {
                    nodes.AddClone(descendants.Current);
                }
            }
            XPathNavigator attribute = null;
            foreach (XPathNavigator node in runtime.DocOrderDistinct(nodes)) {
                attribute = SyncToNavigator(attribute, node);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, node);
                }
                attribute = SyncToNavigator(attribute, node);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(63), runtime.GetAtomizedName(21))) {
                    index.Add(attribute.Value, node);
                }
            }
            runtime.AddNewIndex(context, 27, index);
        }
        return index.Lookup(key);
    }

    private static IList<XPathNavigator> LookupKey28(XmlQueryRuntime runtime, XPathNavigator context, string key) {
        XmlILIndex index;
        if (!runtime.FindIndex(context, 28, out index)) {
            XPathNavigator root = SyncToNavigator(null, context);
            DescendantIterator descendants = new DescendantIterator();
            root.MoveToRoot();
            descendants.Create(root, runtime.GetNameFilter(24), false);
            while (descendants.MoveNext()) {
                index.Add("", descendants.Current);
            }
            runtime.AddNewIndex(context, 28, index);
        }
        return index.Lookup(key);
    }
}
