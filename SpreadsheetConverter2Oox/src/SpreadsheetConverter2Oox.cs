using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
public static partial class SpreadsheetConverter2Oox {
  private static Type[] ebTypes = new Type[0];

  // Unsynchronized navigator is null or in a different position.
  private static XPathNavigator SyncToNavigator(XPathNavigator nav, XPathNavigator navToSync) {
    if (nav != null && nav.MoveTo(navToSync)) {
      return nav;
    }
    return navToSync.Clone();
  }
  private static void Execute(XmlQueryRuntime runtime) {
    Root(runtime);
  }
  private static void Root(XmlQueryRuntime runtime) {
    XmlQueryOutput output = runtime.Output;
    output.WriteStartRoot();
    ApplyDefaultModeTemplates(runtime, runtime.ExternalContext.DefaultDataSource, 1d);
    output.WriteEndRoot();
  }
  private static IList<XPathNavigator> Index0_0(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 0, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(0), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 0, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_0(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 1, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(1), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 1, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_2(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 2, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(1), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 2, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_3(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 3, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(2), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 3, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_6(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 4, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(3), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 4, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_7(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 5, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(3), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(8))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 5, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_8(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 6, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(4), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(12), runtime.GetAtomizedName(8))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 6, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_9(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 7, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(5), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 7, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_9(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 8, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 8, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index2_9(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator node = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 9, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15))) {
          if (string.Equals(source.Value, "table")) {
            node = SyncToNavigator(node, descendants.Current);
            if (node.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
              globIndex.Add(node.Value, descendants.Current);
              globIndex = index;
            }
          }
        }
      }
      runtime.AddNewIndex(parameter0, 9, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_11(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 11, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(7), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(18))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 11, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_12(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 12, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 12, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_12(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 15, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 15, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_16(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 16, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 16, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_16(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 17, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 17, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index2_16(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 18, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(6), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 18, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_19(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 19, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(14), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 19, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_20(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 20, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(14), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 20, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_20(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 21, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(14), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 21, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index2_20(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator source = default(XPathNavigator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 22, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(14), false);
      while (descendants.MoveNext()) {
        source = SyncToNavigator(source, descendants.Current);
        if (source.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
          globIndex.Add(source.Value, descendants.Current);
          globIndex = index;
        }
      }
      runtime.AddNewIndex(parameter0, 22, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index0_23(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 23, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(15), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 23, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index1_23(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 24, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(15), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 24, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index2_23(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 25, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(16), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 25, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index3_23(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 26, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(16), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 26, globIndex);
    }
    return index.Lookup(value);
  }
  private static IList<XPathNavigator> Index4_23(XmlQueryRuntime runtime, XPathNavigator parameter0, string value) {
    XmlILIndex index;
    XmlILIndex globIndex;
    DescendantIterator descendants = default(DescendantIterator);
    XPathNavigator root = default(XPathNavigator);

    // Build Index
    if (!runtime.FindIndex(parameter0, 27, out index)) {
      globIndex = index;
      root = SyncToNavigator(root, parameter0);
      root.MoveToRoot();
      descendants.Create(root, runtime.GetNameFilter(17), false);
      while (descendants.MoveNext()) {
        globIndex.Add("", descendants.Current);
        globIndex = index;
      }
      runtime.AddNewIndex(parameter0, 27, globIndex);
    }
    return index.Lookup(value);
  }
}
