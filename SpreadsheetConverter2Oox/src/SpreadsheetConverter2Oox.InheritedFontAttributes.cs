/*
 * Writes one inherited attribute value to the XSLT query output by resolving a style. The value is
 * taken first from a qualifying child of the style node; failing that, the style's name is looked
 * up and the method recurses into each matching style. All three methods run the same steps and
 * differ only in which child attribute they read and which method they recurse into. Every search
 * branch stops at the first node that yields the value. All state passes through the
 * XmlQueryRuntime: its Output receives text, its name table resolves element and attribute names,
 * and its external context supplies styles.xml when the parent lookup finds nothing.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes one attribute value for the style at context, following the style chain when the
    /// style does not carry it itself. WriteInheritedFontName and WriteInheritedFontStyle repeat these steps for different attributes, so a
    /// change here should be made in all three.
    /// </summary>
    private static void WriteInheritedFontWeight(XmlQueryRuntime runtime, XPathNavigator context) {
        // Text written here and by every recursive call goes to the same runtime output, so
        // several matches along the chain can each append a value.
        XmlQueryOutput output = runtime.Output;
        // The iterator is a struct: Create must run before MoveNext, and it yields only child
        // elements of context that have the given local name and namespace.
        ElementContentIterator children = default(ElementContentIterator);
        // Starts null on the first child; after that, the previous result is passed back into
        // SyncToNavigator on each pass.
        XPathNavigator attribute = null;
        
        children.Create(context, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
        while (children.MoveNext()) {
            attribute = SyncToNavigator(attribute, children.Current);
            // Only the first child that carries the attribute counts. Its value is written and the
            // method returns without consulting any parent or named style. Children lacking the
            // attribute are skipped, and if no child has it, control falls through to the name
            // lookup.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(109), runtime.GetAtomizedName(93))) {
                output.WriteString(attribute.Value);
                return;
            }
        }
        
        XPathNavigator styleName = SyncToNavigator(null, context);
        // Reads the style-name attribute of context. A missing attribute, an empty value or the
        // value Default ends the lookup here with nothing written, so such styles contribute no
        // inherited value.
        if (!styleName.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15)) 
                    || string.Equals(styleName.Value, "") 
                    || string.Equals(styleName.Value, "Default")) {
            return;
        }
        
        // The name is wrapped as a text result-tree fragment. Its Value, which is the same string
        // read above, is what the lookups and comparisons below use.
        XPathNavigator name = runtime.TextRtfConstruction(styleName.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                "s/odf2oox/styles.xsl");
        
        // Holds nodes found by looking up the parent's style name. These nodes are never visited:
        // only whether the set is empty matters, and that chooses between the styles.xml search
        // and a lookup of context's own name.
        XmlQueryNodeSequence parentMatches = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator parent = SyncToNavigator(null, context);
        // MoveToParent fails at the root, and the parent may lack the attribute. In either case
        // parentMatches stays empty and the styles.xml branch is taken.
        if (parent.MoveToParent() 
                    && parent.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15))) {
            string parentName = parent.Value;
            // Each of the four helpers gets context plus the parent's name, and every node it
            // returns is cloned into the sequence. The same node can therefore appear more than
            // once until DocOrderDistinct runs.
            foreach (XPathNavigator node in FindStylesByName(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
        }
        
        // DocOrderDistinct puts the collected nodes in document order and drops duplicates; only
        // the count is used here. Example: if none of the helpers returns anything for the
        // parent's name, Count is 0 and the search moves to styles.xml.
        if ((runtime.DocOrderDistinct(parentMatches).Count == 0)) {
            // GetDataSource resolves styles.xml relative to the given base through the runtime's
            // external context. When it yields null, this branch writes nothing.
            XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                    "s/odf2oox/styles.xsl");
            if ((styles != null)) {
                ElementContentIterator documents = default(ElementContentIterator);
                ElementContentIterator groups = default(ElementContentIterator);
                ElementContentIterator styleElements = default(ElementContentIterator);
                XPathNavigator styleAttribute = null;
                // Three nested iterators walk matching children of the styles.xml root, then their
                // matching children, then the style elements. Each inner iterator is re-created
                // for every outer node it descends from.
                documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    groups.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                    while (groups.MoveNext()) {
                        styleElements.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                        while (styleElements.MoveNext()) {
                            styleAttribute = SyncToNavigator(styleAttribute, styleElements.Current);
                            // Each style element whose naming attribute equals context's style
                            // name is passed to a recursive call. Every match is visited without
                            // deduplication, so two matching elements can each write a value.
                            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) 
                                        && string.Equals(styleAttribute.Value, name.Value)) {
                                WriteInheritedFontWeight(runtime, styleElements.Current);
                            }
                        }
                    }
                }
            }
        }
        else {
            // The parent lookup found nodes, so context's own style name, not the parent's, is now
            // looked up with the same four helpers.
            XmlQueryNodeSequence matches = XmlQueryNodeSequence.CreateOrReuse(null);
            string value = name.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, value)) {
                matches.AddClone(node);
            }
            // Matches are deduplicated and visited in document order. Example: helpers returning
            // A, B, A lead to two recursive calls, on A and then on B, each of which may write a
            // value or continue further up the chain.
            foreach (XPathNavigator match in runtime.DocOrderDistinct(matches)) {
                WriteInheritedFontWeight(runtime, match);
            }
        }
    }
    
    /// <summary>
    /// Same steps as WriteInheritedFontWeight, for a different attribute. Keep the three methods in step.
    /// </summary>
    private static void WriteInheritedFontName(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator children = default(ElementContentIterator);
        XPathNavigator attribute = null;
        
        children.Create(context, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
        while (children.MoveNext()) {
            attribute = SyncToNavigator(attribute, children.Current);
            // The child scan differs from WriteInheritedFontWeight here: this attribute is looked
            // up in the same namespace as the child elements, whereas the weight and style methods
            // read theirs in another namespace.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(273), runtime.GetAtomizedName(15))) {
                output.WriteString(attribute.Value);
                return;
            }
        }
        
        XPathNavigator styleName = SyncToNavigator(null, context);
        // As in the weight method, a missing, empty or Default style name ends the lookup with no
        // output.
        if (!styleName.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15)) 
                    || string.Equals(styleName.Value, "") 
                    || string.Equals(styleName.Value, "Default")) {
            return;
        }
        
        XPathNavigator name = runtime.TextRtfConstruction(styleName.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                "s/odf2oox/styles.xsl");
        
        XmlQueryNodeSequence parentMatches = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator parent = SyncToNavigator(null, context);
        if (parent.MoveToParent() 
                    && parent.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15))) {
            string parentName = parent.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
        }
        
        // A count of zero, including the case where the parent has no style name, sends the lookup
        // to styles.xml; otherwise context's own name is resolved through the helpers.
        if ((runtime.DocOrderDistinct(parentMatches).Count == 0)) {
            XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                    "s/odf2oox/styles.xsl");
            if ((styles != null)) {
                ElementContentIterator documents = default(ElementContentIterator);
                ElementContentIterator groups = default(ElementContentIterator);
                ElementContentIterator styleElements = default(ElementContentIterator);
                XPathNavigator styleAttribute = null;
                documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    groups.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                    while (groups.MoveNext()) {
                        styleElements.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                        while (styleElements.MoveNext()) {
                            styleAttribute = SyncToNavigator(styleAttribute, styleElements.Current);
                            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) 
                                        && string.Equals(styleAttribute.Value, name.Value)) {
                                // Recursion stays within WriteInheritedFontName, so this chain
                                // never takes its value from the weight or style attributes.
                                WriteInheritedFontName(runtime, styleElements.Current);
                            }
                        }
                    }
                }
            }
        }
        else {
            XmlQueryNodeSequence matches = XmlQueryNodeSequence.CreateOrReuse(null);
            string value = name.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, value)) {
                matches.AddClone(node);
            }
            // Each distinct match is visited once, in document order, and each may append its own
            // value.
            foreach (XPathNavigator match in runtime.DocOrderDistinct(matches)) {
                WriteInheritedFontName(runtime, match);
            }
        }
    }
    
    /// <summary>
    /// Same steps as WriteInheritedFontWeight and WriteInheritedFontName, for a third attribute. The methods differ only in the attribute
    /// checked and the method they recurse into.
    /// </summary>
    private static void WriteInheritedFontStyle(XmlQueryRuntime runtime, XPathNavigator context) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator children = default(ElementContentIterator);
        XPathNavigator attribute = null;
        
        children.Create(context, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
        while (children.MoveNext()) {
            attribute = SyncToNavigator(attribute, children.Current);
            // This reads a different attribute in the same namespace as the weight method; the
            // rest of the control flow matches the other two methods.
            if (attribute.MoveToAttribute(runtime.GetAtomizedName(108), runtime.GetAtomizedName(93))) {
                output.WriteString(attribute.Value);
                return;
            }
        }
        
        XPathNavigator styleName = SyncToNavigator(null, context);
        if (!styleName.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15)) 
                    || string.Equals(styleName.Value, "") 
                    || string.Equals(styleName.Value, "Default")) {
            // A missing, empty or Default style name stops this method with nothing written.
            return;
        }
        
        XPathNavigator name = runtime.TextRtfConstruction(styleName.Value, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                "s/odf2oox/styles.xsl");
        
        XmlQueryNodeSequence parentMatches = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator parent = SyncToNavigator(null, context);
        if (parent.MoveToParent() 
                    && parent.MoveToAttribute(runtime.GetAtomizedName(269), runtime.GetAtomizedName(15))) {
            string parentName = parent.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, parentName)) {
                parentMatches.AddClone(node);
            }
        }
        
        // An empty parent result, for example when MoveToParent fails at the root, falls back to
        // the styles.xml scan.
        if ((runtime.DocOrderDistinct(parentMatches).Count == 0)) {
            XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resource" +
                    "s/odf2oox/styles.xsl");
            if ((styles != null)) {
                ElementContentIterator documents = default(ElementContentIterator);
                ElementContentIterator groups = default(ElementContentIterator);
                ElementContentIterator styleElements = default(ElementContentIterator);
                XPathNavigator styleAttribute = null;
                documents.Create(styles, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
                while (documents.MoveNext()) {
                    groups.Create(documents.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                    while (groups.MoveNext()) {
                        styleElements.Create(groups.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                        while (styleElements.MoveNext()) {
                            styleAttribute = SyncToNavigator(styleAttribute, styleElements.Current);
                            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) 
                                        && string.Equals(styleAttribute.Value, name.Value)) {
                                // Every style element in styles.xml whose name matches is recursed
                                // into, so more than one value can be written.
                                WriteInheritedFontStyle(runtime, styleElements.Current);
                            }
                        }
                    }
                }
            }
        }
        else {
            XmlQueryNodeSequence matches = XmlQueryNodeSequence.CreateOrReuse(null);
            string value = name.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator node in LookupStyleKey4(runtime, context, value)) {
                matches.AddClone(node);
            }
            foreach (XPathNavigator match in runtime.DocOrderDistinct(matches)) {
                // Duplicates from the four helpers are removed first, so no node is recursed into
                // twice from this call.
                WriteInheritedFontStyle(runtime, match);
            }
        }
    }
}
