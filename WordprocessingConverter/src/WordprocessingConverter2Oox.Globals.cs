public static partial class WordprocessingConverter2Oox {

    // Functions
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> FirstMasterPages(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator children = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(7)) {
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-sections.xsl");
            if (document != null) {
                roots.Create(document, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        int position = 0;
                        children.Create(parents.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(8));
                        while (children.MoveNext()) {
                            position++;
                            if (position > 1) {
                                break;
                            }
                            if (position == 1) {
                                // AddClone copies the navigator because the iterator moves its
                                // current position on the next MoveNext.
                                sequence.AddClone(children.Current);
                            }
                        }
                    }
                }
            }
            runtime.SetGlobalValue(7, sequence);
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(runtime.GetGlobalValue(7)));
    }

    /// <summary>
    /// Collects every item element under the settings data source whose attribute at atomized index
    /// 13 equals "ooo:configuration-settings" exactly. The comparison is ordinal and
    /// case-sensitive. The list is cached in slot 8 and read again by IsLoadReadonly.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> OooConfigurationSettings(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator items = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        if (!runtime.IsGlobalComputed(8)) {
            // CreateOrReuse is given a null sequence here, so each first computation starts from a
            // new empty list.
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("settings.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-settings.xsl");
            if (document != null) {
                roots.Create(document, runtime.GetAtomizedName(9), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        items.Create(parents.Current, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
                        while (items.MoveNext()) {
                            // SyncToNavigator positions a reusable navigator on the item.
                            // MoveToAttribute can then move that navigator without disturbing
                            // items.Current, which the loop still needs.
                            attribute = SyncToNavigator(attribute, items.Current);
                            // An item lacking the attribute makes MoveToAttribute return false and
                            // is skipped; a value that differs only in case is also skipped.
                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(12)) && string.Equals(attribute.Value, "ooo:configuration-settings")) {
                                sequence.AddClone(items.Current);
                            }
                        }
                    }
                }
            }
            runtime.SetGlobalValue(8, sequence);
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(runtime.GetGlobalValue(8)));
    }

    /// <summary>
    /// Reports true when any configuration-settings item has a child whose name attribute is
    /// "LoadReadonly", whose type attribute is "boolean" and whose text is exactly "true". The
    /// resulting bool is cached in slot 9.
    /// </summary>
    private static bool IsLoadReadonly(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator items = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.XPath.XPathNavigator nameAttribute = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator typeAttribute = default(System.Xml.XPath.XPathNavigator);
        if (!runtime.IsGlobalComputed(9)) {
            bool result = false;
            // Calling OooConfigurationSettings here fills slot 8 first if needed, so this method
            // does not depend on the order in which the globals are requested.
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> settings = OooConfigurationSettings(runtime);
            // The !result condition ends the outer loop once a match is found; the break below
            // only leaves the inner loop.
            for (int index = 0; index < settings.Count && !result; index++) {
                items.Create(settings[index], runtime.GetAtomizedName(14), runtime.GetAtomizedName(12));
                while (items.MoveNext()) {
                    nameAttribute = SyncToNavigator(nameAttribute, items.Current);
                    if (nameAttribute.MoveToAttribute(runtime.GetAtomizedName(13), runtime.GetAtomizedName(12)) && string.Equals(nameAttribute.Value, "LoadReadonly")) {
                        // A second navigator is synced because nameAttribute now sits on an
                        // attribute and cannot reach the sibling type attribute from there.
                        typeAttribute = SyncToNavigator(typeAttribute, items.Current);
                        // A text value such as "True" or " true" fails the exact comparison, so
                        // such a setting leaves the result false.
                        if (typeAttribute.MoveToAttribute(runtime.GetAtomizedName(15), runtime.GetAtomizedName(12)) && string.Equals(typeAttribute.Value, "boolean") && string.Equals(items.Current.Value, "true")) {
                            result = true;
                            break;
                        }
                    }
                }
            }
            runtime.SetGlobalValue(9, result);
        }
        return ((bool)(runtime.GetGlobalValue(9)));
    }

    /// <summary>
    /// Gathers every child element with the atomized name 16 under each matching parent of the meta
    /// data source, with no limit or dedup, and caches the list in slot 10.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> MetaLanguages(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator children = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(10)) {
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-styles.xsl");
            if (document != null) {
                roots.Create(document, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        children.Create(parents.Current, runtime.GetAtomizedName(16), runtime.GetAtomizedName(17));
                        while (children.MoveNext()) {
                            // Unlike FirstMasterPages, every matching child of each parent is
                            // kept, so three children under one parent add three entries.
                            sequence.AddClone(children.Current);
                        }
                    }
                }
            }
            runtime.SetGlobalValue(10, sequence);
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(runtime.GetGlobalValue(10)));
    }

    /// <summary>
    /// Counts matching style elements in the content data source and stores the count as a double
    /// in slot 11; a missing source gives 0.
    /// </summary>
    private static double automaticListStylesCount(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator styles = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(11)) {
            int count = 0;
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
            if (document != null) {
                // The root, parent and style levels each use an element-child iterator, so only
                // direct children are counted, not deeper descendants.
                roots.Create(document, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(19), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        styles.Create(parents.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(21));
                        while (styles.MoveNext()) {
                            // Counting directly skips building a node list; each parent's children
                            // are walked once, so no node is counted twice.
                            count++;
                        }
                    }
                }
            }
            // The int is stored as a double, the number type the other count globals also use; 4
            // matches store 4.0.
            runtime.SetGlobalValue(11, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(count));
        }
        return ((double)(runtime.GetGlobalValue(11)));
    }

    /// <summary>
    /// Counts style elements found under two different parent names in the styles data source. The
    /// distinct total is cached as a double in slot 12.
    /// </summary>
    private static double stylesListStyleCount(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nodes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator styles = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(12)) {
            nodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nodes);
            // The first pass reads parents named by index 22, the second those named by index 19;
            // both passes append to the same node list.
            foreach (int parentName in new int[] { 22, 19 }) {
                // The data source is requested on each pass; if it is null, that pass is skipped,
                // and when both are skipped the count is 0.
                System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
                if (document == null) {
                    continue;
                }
                roots.Create(document, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(parentName), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        styles.Create(parents.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(21));
                        while (styles.MoveNext()) {
                            nodes.AddClone(styles.Current);
                        }
                    }
                }
            }
            // DocOrderDistinct removes any node gathered twice before counting. With 2 styles
            // under the first parent kind and 3 under the second, the result is 5.
            int count = runtime.DocOrderDistinct(nodes).Count;
            runtime.SetGlobalValue(12, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(count));
        }
        return ((double)(runtime.GetGlobalValue(12)));
    }

    /// <summary>
    /// Counts only the style children of parents named by index 22, without dedup, cached in slot
    /// 13. For the example with 2 and 3 styles it returns 2, while stylesListStyleCount returns 5.
    /// </summary>
    private static double stylesListOfficeStyleCount(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator parents = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator styles = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(13)) {
            int count = 0;
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
            if (document != null) {
                roots.Create(document, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    parents.Create(roots.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
                    while (parents.MoveNext()) {
                        styles.Create(parents.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(21));
                        while (styles.MoveNext()) {
                            count++;
                        }
                    }
                }
            }
            runtime.SetGlobalValue(13, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(count));
        }
        return ((double)(runtime.GetGlobalValue(13)));
    }

    /// <summary>
    /// Caches in slot 14 the child elements named by index 23 under each matching root of the
    /// content data source; firstParaId reads paragraphs through this list.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> body(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator bodies = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(14)) {
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
            if (document != null) {
                // Roots and bodies both use the namespace at atomized index 1, so an element with
                // the right local name in another namespace is ignored.
                roots.Create(document, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    bodies.Create(roots.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                    while (bodies.MoveNext()) {
                        sequence.AddClone(bodies.Current);
                    }
                }
            }
            runtime.SetGlobalValue(14, sequence);
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(runtime.GetGlobalValue(14)));
    }

    /// <summary>
    /// Collects, in slot 15, the descendant elements of each body element that carry the attribute
    /// named by index 25 with the exact value "true".
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ProtectedSections(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence sequence = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator roots = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator bodies = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.DescendantIterator descendants = default(System.Xml.Xsl.Runtime.DescendantIterator);
        System.Xml.XPath.XPathNavigator attribute = default(System.Xml.XPath.XPathNavigator);
        if (!runtime.IsGlobalComputed(15)) {
            sequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(sequence);
            System.Xml.XPath.XPathNavigator document = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
            if (document != null) {
                roots.Create(document, runtime.GetAtomizedName(18), runtime.GetAtomizedName(1));
                while (roots.MoveNext()) {
                    bodies.Create(roots.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(1));
                    while (bodies.MoveNext()) {
                        // The false argument keeps the body element itself out of the walk, so
                        // only nodes below it are tested, in document order.
                        descendants.Create(bodies.Current, runtime.GetNameFilter(0), false);
                        while (descendants.MoveNext()) {
                            // The attribute navigator is resynced for each descendant because
                            // MoveToAttribute left it on the previous node's attribute.
                            attribute = SyncToNavigator(attribute, descendants.Current);
                            if (attribute.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(21)) && string.Equals(attribute.Value, "true")) {
                                sequence.AddClone(descendants.Current);
                            }
                        }
                    }
                }
            }
            runtime.SetGlobalValue(15, sequence);
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator>)(runtime.GetGlobalValue(15)));
    }

    /// <summary>
    /// Builds a text result tree fragment holding how many distinct nodes ListTablesOfContent
    /// returns for the content data source. The fragment is cached in slot 16.
    /// </summary>
    private static System.Xml.XPath.XPathNavigator tocCount(System.Xml.Xsl.Runtime.XmlQueryRuntime n) {
        if ((n.IsGlobalComputed(16) == false)) {
            System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = n;
            int index = 16;
            System.Xml.Xsl.Runtime.XmlQueryOutput output;
            // StartRtfConstruction and EndRtfConstruction bracket all writes to output; the
            // fragment only exists after the end call.
            n.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl", out output);
            System.Xml.XPath.XPathNavigator content = n.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl");
            if ((content != null)) {
                // The count is converted to double and then to a string, so 3 distinct nodes give
                // the text "3"; DocOrderDistinct drops duplicates first.
                output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(n.DocOrderDistinct(ListTablesOfContent(n, content, "")).Count)));
            }
            // When content is null nothing is written, so the cached fragment is empty rather than
            // holding "0".
            runtime.SetGlobalValue(index, n.EndRtfConstruction(out output));
        }
        return ((System.Xml.XPath.XPathNavigator)(n.GetGlobalValue(16)));
    }

    /// <summary>
    /// Returns the generated id of the earliest paragraph, in document order, found under sections
    /// of the body elements. The id string is cached in slot 17.
    /// </summary>
    private static string firstParaId(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence nodes = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.ElementContentIterator sections = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator paragraphs = default(System.Xml.Xsl.Runtime.ElementContentIterator);
        if (!runtime.IsGlobalComputed(17)) {
            nodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(nodes);
            // Two passes gather elements named by index 27 and then by index 28 into one list.
            // Because body(runtime) is cached, calling it on each pass does not reread the content
            // data source.
            foreach (int paragraphName in new int[] { 27, 28 }) {
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> bodies = body(runtime);
                for (int index = 0; index < bodies.Count; index++) {
                    sections.Create(bodies[index], runtime.GetAtomizedName(26), runtime.GetAtomizedName(1));
                    while (sections.MoveNext()) {
                        paragraphs.Create(sections.Current, runtime.GetAtomizedName(paragraphName), runtime.GetAtomizedName(21));
                        while (paragraphs.MoveNext()) {
                            // Each navigator is cloned so the list keeps its position after the
                            // paragraph iterator moves on.
                            nodes.AddClone(paragraphs.Current);
                        }
                    }
                }
            }
            // Sorting the merged list into document order lets the first element of either kind
            // win, even though every element of the first kind was added before the second.
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> ordered = runtime.DocOrderDistinct(nodes);
            // With no matching elements, the cached id stays an empty string.
            string id = string.Empty;
            if (ordered.Count > 0) {
                id = runtime.GenerateId(ordered[0]);
            }
            runtime.SetGlobalValue(17, id);
        }
        return ((string)(runtime.GetGlobalValue(17)));
    }

    /// <summary>
    /// Caches in slot 18 a text fragment holding a fixed run of space characters, built on first
    /// use.
    /// </summary>
    private static System.Xml.XPath.XPathNavigator spaces(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(18) == false)) {
            runtime.SetGlobalValue(18, runtime.TextRtfConstruction("                                       ", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-document.xsl"));
        }
        return ((System.Xml.XPath.XPathNavigator)(runtime.GetGlobalValue(18)));
    }

    /// <summary>
    /// Caches in slot 19 a text fragment holding "dxa", built on first use.
    /// </summary>
    private static System.Xml.XPath.XPathNavigator type(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(19) == false)) {
            runtime.SetGlobalValue(19, runtime.TextRtfConstruction("dxa", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-tables.xsl"));
        }
        return ((System.Xml.XPath.XPathNavigator)(runtime.GetGlobalValue(19)));
    }

    /// <summary>
    /// Registers a decimal format with pattern "#.###" and the texts "Infinity" and "NaN", allowing
    /// up to three fraction digits. The double returned by RegisterDecimalFormatter is cached in
    /// slot 20.
    /// </summary>
    private static double vt(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(20) == false)) {
            runtime.SetGlobalValue(20, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(20)));
    }

    /// <summary>
    /// Same registration as vt, kept in its own slot 21; each of these methods registers the format
    /// separately on its first call.
    /// </summary>
    private static double vu(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(21) == false)) {
            runtime.SetGlobalValue(21, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(21)));
    }

    private static double vv(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(22) == false)) {
            runtime.SetGlobalValue(22, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(22)));
    }

    private static double vw(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(23) == false)) {
            runtime.SetGlobalValue(23, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(23)));
    }

    private static double vx(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(24) == false)) {
            runtime.SetGlobalValue(24, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(24)));
    }

    private static double vy(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(25) == false)) {
            runtime.SetGlobalValue(25, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(25)));
    }

    private static double vz(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(26) == false)) {
            runtime.SetGlobalValue(26, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(26)));
    }

    /// <summary>
    /// Last of the identical decimal format registrations; slots 20 through 27 each hold the result
    /// of their own registration.
    /// </summary>
    private static double wa(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        if ((runtime.IsGlobalComputed(27) == false)) {
            runtime.SetGlobalValue(27, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
        }
        return ((double)(runtime.GetGlobalValue(27)));
    }

    /// <summary>
    /// Reads the external parameter "outputFile" in the empty namespace and caches it in slot 0.
    /// When no value is supplied, a one-item sequence built from an empty string is stored instead.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathItem> outputFile(System.Xml.Xsl.Runtime.XmlQueryRuntime n) {
        object parameter;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence defaultSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        if ((n.IsGlobalComputed(0) == false)) {
            parameter = n.ExternalContext.GetParameter("outputFile", "");
            if ((parameter != null)) {
                // A supplied value is converted by ChangeTypeXsltResult with type code 0 before
                // caching.
                n.SetGlobalValue(0, n.ChangeTypeXsltResult(0, parameter));
            }
            else {
                System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = n;
                int index = 0;
                // CreateOrReuse receives a null sequence and makes a new one holding the single
                // atomic value created with type code 1.
                defaultSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(defaultSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, n));
                runtime.SetGlobalValue(index, defaultSequence);
            }
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(n.GetGlobalValue(0)));
    }

    /// <summary>
    /// Same pattern as outputFile, applied to the parameter "generator" and cached in slot 1.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathItem> generator(System.Xml.Xsl.Runtime.XmlQueryRuntime n) {
        object parameter;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence defaultSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        if ((n.IsGlobalComputed(1) == false)) {
            parameter = n.ExternalContext.GetParameter("generator", "");
            if ((parameter != null)) {
                n.SetGlobalValue(1, n.ChangeTypeXsltResult(0, parameter));
            }
            else {
                System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = n;
                int index = 1;
                defaultSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(defaultSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, n));
                runtime.SetGlobalValue(index, defaultSequence);
            }
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(n.GetGlobalValue(1)));
    }

    /// <summary>
    /// Same pattern, applied to "documentType" and cached in slot 2. Once any of these slots is
    /// set, later parameter values are not seen by this runtime.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathItem> documentType(System.Xml.Xsl.Runtime.XmlQueryRuntime n) {
        object parameter;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence defaultSequence = default(System.Xml.Xsl.Runtime.XmlQueryItemSequence);
        if ((n.IsGlobalComputed(2) == false)) {
            parameter = n.ExternalContext.GetParameter("documentType", "");
            if ((parameter != null)) {
                n.SetGlobalValue(2, n.ChangeTypeXsltResult(0, parameter));
            }
            else {
                System.Xml.Xsl.Runtime.XmlQueryRuntime runtime = n;
                int index = 2;
                defaultSequence = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(defaultSequence, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, n));
                runtime.SetGlobalValue(index, defaultSequence);
            }
        }
        return ((System.Collections.Generic.IList<System.Xml.XPath.XPathItem>)(n.GetGlobalValue(2)));
    }
}
