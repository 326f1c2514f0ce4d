using System;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;


public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes the settings part: one office:settings holding the ooo:view-settings item set. Its
    /// only item, ShowRedlineChanges, is true when any of the four probes below finds a matching
    /// descendant. It is false otherwise, including when no source part loads.
    /// </summary>
    private static void WriteDocumentSettings(XmlQueryRuntime w) {
        XmlQueryOutput writer = w.Output;
        // Constructing Element
        writer.WriteStartElement("office", "document-settings", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

        // NamespaceDeclaration: 'xlink' = 'http://www.w3.org/1999/xlink'
        writer.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");

        // NamespaceDeclaration: 'config' = 'urn:oasis:names:tc:opendocument:xmlns:config:1.0'
        writer.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

        // NamespaceDeclaration: 'p' = 'http://schemas.openxmlformats.org/presentation/2006/main'
        writer.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentation/2006/main");

        // NamespaceDeclaration: 'ooo' = 'http://openoffice.org/2004/office'
        writer.WriteNamespaceDeclarationUnchecked("ooo", "http://openoffice.org/2004/office");
        // Namespace declarations must come before this call. Once element content has started, no
        // more namespaces or attributes can go on office:document-settings.
        writer.StartElementContentUnchecked();

        // Constructing Element
        writer.WriteStartElementUnchecked("office", "settings", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        writer.StartElementContentUnchecked();

        // Constructing Element
        writer.WriteStartElementUnchecked("config", "config-item-set", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

        // Constructing Attribute: name
        writer.WriteStartAttributeUnchecked("config", "name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        writer.WriteStringUnchecked("ooo:view-settings");
        writer.WriteEndAttributeUnchecked();

        // Each probe runs only while this is still false, and its loops stop at the first hit. So
        // once any match is found, nothing more is searched.
        bool hasChanges = false;
        // If the part cannot be loaded, the navigator is null and this probe finds nothing instead
        // of failing.
        XPathNavigator root = w.ExternalContext.GetDataSource("ppt/presentation.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/settings.xsl");

        // These iterators are structs, so each Create call below starts them fresh from the given
        // node.
        ElementContentIterator _iter1 = default(ElementContentIterator);
        ElementContentIterator _iter2 = default(ElementContentIterator);
        DescendantIterator _iter3 = default(DescendantIterator);
        if ((root != null)) {
            _iter1.Create(root, w.GetAtomizedName(302), w.GetAtomizedName(303));
            while (!hasChanges && _iter1.MoveNext()) {
                _iter2.Create(_iter1.Current, w.GetAtomizedName(304), w.GetAtomizedName(303));
                while (!hasChanges && _iter2.MoveNext()) {
                    // The false flag leaves the start node itself out, so only a proper descendant
                    // counts. One MoveNext answers whether any exists.
                    _iter3.Create(_iter2.Current, w.GetNameFilter(43), false);
                    hasChanges = _iter3.MoveNext();
                }
            }
        }

        // The remaining three probes read word/document.xml and differ only in the name filter.
        // They run in order, and each is skipped once a match is found.
        if (!hasChanges) {
            XPathNavigator root2 = w.ExternalContext.GetDataSource("word/document.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/settings.xsl");

            ElementContentIterator _iter4 = default(ElementContentIterator);
            ElementContentIterator _iter5 = default(ElementContentIterator);
            DescendantIterator _iter6 = default(DescendantIterator);
            if ((root2 != null)) {
                _iter4.Create(root2, w.GetAtomizedName(302), w.GetAtomizedName(303));
                while (!hasChanges && _iter4.MoveNext()) {
                    _iter5.Create(_iter4.Current, w.GetAtomizedName(304), w.GetAtomizedName(303));
                    while (!hasChanges && _iter5.MoveNext()) {
                        _iter6.Create(_iter5.Current, w.GetNameFilter(44), false);
                        hasChanges = _iter6.MoveNext();
                    }
                }
            }
        }

        if (!hasChanges) {
            XPathNavigator root3 = w.ExternalContext.GetDataSource("word/document.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/settings.xsl");

            ElementContentIterator _iter7 = default(ElementContentIterator);
            ElementContentIterator _iter8 = default(ElementContentIterator);
            DescendantIterator _iter9 = default(DescendantIterator);
            if ((root3 != null)) {
                _iter7.Create(root3, w.GetAtomizedName(302), w.GetAtomizedName(303));
                while (!hasChanges && _iter7.MoveNext()) {
                    _iter8.Create(_iter7.Current, w.GetAtomizedName(304), w.GetAtomizedName(303));
                    while (!hasChanges && _iter8.MoveNext()) {
                        _iter9.Create(_iter8.Current, w.GetNameFilter(45), false);
                        hasChanges = _iter9.MoveNext();
                    }
                }
            }
        }

        if (!hasChanges) {
            XPathNavigator root4 = w.ExternalContext.GetDataSource("word/document.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/settings.xsl");

            ElementContentIterator _iter10 = default(ElementContentIterator);
            ElementContentIterator _iter11 = default(ElementContentIterator);
            DescendantIterator _iter12 = default(DescendantIterator);
            if ((root4 != null)) {
                _iter10.Create(root4, w.GetAtomizedName(302), w.GetAtomizedName(303));
                while (!hasChanges && _iter10.MoveNext()) {
                    _iter11.Create(_iter10.Current, w.GetAtomizedName(304), w.GetAtomizedName(303));
                    while (!hasChanges && _iter11.MoveNext()) {
                        _iter12.Create(_iter11.Current, w.GetNameFilter(46), false);
                        hasChanges = _iter12.MoveNext();
                    }
                }
            }
        }

        // Both branches write the same config-item and differ only in its text, "true" or "false".
        if (hasChanges) {
            // This closes the attribute list of config-item-set, so its name attribute must
            // already be written here.
            writer.StartElementContentUnchecked();

            // Constructing Element
            writer.WriteStartElementUnchecked("config", "config-item", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

            // Constructing Attribute: name
            writer.WriteStartAttributeUnchecked("config", "name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            writer.WriteStringUnchecked("ShowRedlineChanges");
            writer.WriteEndAttributeUnchecked();

            // Constructing Attribute: type
            writer.WriteStartAttributeUnchecked("config", "type", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            writer.WriteStringUnchecked("boolean");
            writer.WriteEndAttributeUnchecked();
            writer.StartElementContentUnchecked();
            writer.WriteStringUnchecked("true");
            writer.WriteEndElementUnchecked("config", "config-item", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        } else {
            writer.StartElementContentUnchecked();

            // Constructing Element
            writer.WriteStartElementUnchecked("config", "config-item", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");

            // Constructing Attribute: name
            writer.WriteStartAttributeUnchecked("config", "name", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            writer.WriteStringUnchecked("ShowRedlineChanges");
            writer.WriteEndAttributeUnchecked();

            // Constructing Attribute: type
            writer.WriteStartAttributeUnchecked("config", "type", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            writer.WriteStringUnchecked("boolean");
            writer.WriteEndAttributeUnchecked();
            writer.StartElementContentUnchecked();
            writer.WriteStringUnchecked("false");
            writer.WriteEndElementUnchecked("config", "config-item", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        }

        writer.WriteEndElementUnchecked("config", "config-item-set", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
        writer.WriteEndElementUnchecked("office", "settings", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        // This checked end call pairs with the checked start at the top. The unchecked ends above
        // close the inner elements in reverse order of opening.
        writer.WriteEndElement();
    }
}
