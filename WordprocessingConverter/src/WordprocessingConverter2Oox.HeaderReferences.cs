/*
 * Writes WordprocessingML header references for the master page given as context, picking the
 * first, default and even types from that page's header children, from the master pages its
 * next-style-name attribute leads to, and from whether any master page in styles.xml has a left
 * header or left footer. The local functions share the runtime, its output writer and one reused
 * attribute navigator. Nothing is written for headers unless the context has a header child, but
 * footer references are always written at the end using the same left-page flag.
 */
using System;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 1591

public static partial class WordprocessingConverter2Oox {
  /// <summary>
  /// The references are written into whatever element is open on runtime.Output, so the caller must
  /// have started that element.
  /// </summary>
  private static void WriteHeaderReferences(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
    const string StylesBaseUri = @"file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-header-footer.xsl";
    const string WordNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
    const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

    const int OfficeNamespace = 1;
    const int StyleNamespace = 8;
    const int OfficeDocumentStyles = 5;
    const int OfficeMasterStyles = 6;
    const int StyleMasterPage = 7;
    const int StyleName = 13;
    const int StyleHeader = 81;
    const int StyleHeaderLeft = 82;
    const int StyleFooterLeft = 84;
    const int StyleNextStyleName = 112;

    System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
    System.Xml.XPath.XPathNavigator attributeNavigator = null;

    // Visits the master pages of styles.xml in document order until the visitor returns false.
    void ForEachMasterPage(Func<XPathNavigator, bool> visit) {
      // When the data source comes back null the visitor is never called, so hasLeftPages stays
      // false and the page lists stay empty.
      XPathNavigator styles = runtime.ExternalContext.GetDataSource("styles.xml", StylesBaseUri);
      if (styles == null) {
        return;
      }
      // Each iterator is a struct set up in place by Create; the nesting walks document-styles,
      // then master-styles, then master-page elements.
      ElementContentIterator documents = default;
      documents.Create(styles, runtime.GetAtomizedName(OfficeDocumentStyles), runtime.GetAtomizedName(OfficeNamespace));
      while (documents.MoveNext()) {
        ElementContentIterator masterStyles = default;
        masterStyles.Create(documents.Current, runtime.GetAtomizedName(OfficeMasterStyles), runtime.GetAtomizedName(OfficeNamespace));
        while (masterStyles.MoveNext()) {
          ElementContentIterator masterPages = default;
          masterPages.Create(masterStyles.Current, runtime.GetAtomizedName(StyleMasterPage), runtime.GetAtomizedName(StyleNamespace));
          while (masterPages.MoveNext()) {
            if (!visit(masterPages.Current)) {
              return;
            }
          }
        }
      }
    }

    // Only the existence of one matching child in the style namespace is tested; the child itself
    // is not read.
    bool HasChild(XPathNavigator node, int childName) {
      ElementContentIterator children = default;
      children.Create(node, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(StyleNamespace));
      return children.MoveNext();
    }

    bool AnyHasChild(IList<XPathNavigator> nodes, int childName) {
      foreach (XPathNavigator node in nodes) {
        if (HasChild(node, childName)) {
          return true;
        }
      }
      return false;
    }

    // Returns the generated id of the first matching child in the first node that has one, or an
    // empty string when no node does, in which case an empty r:id is written.
    string FirstChildIdIn(IList<XPathNavigator> nodes, int childName) {
      foreach (XPathNavigator node in nodes) {
        ElementContentIterator children = default;
        children.Create(node, runtime.GetAtomizedName(childName), runtime.GetAtomizedName(StyleNamespace));
        if (children.MoveNext()) {
          return runtime.GenerateId(children.Current);
        }
      }
      return string.Empty;
    }

    // Null means the attribute is absent, which callers keep apart from an empty value; the shared
    // navigator is resynced to the node on each call.
    string AttributeValue(XPathNavigator node, int attributeName) {
      attributeNavigator = SyncToNavigator(attributeNavigator, node);
      if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(attributeName), runtime.GetAtomizedName(StyleNamespace))) {
        return attributeNavigator.Value;
      }
      return null;
    }

    // The namespace declarations are repeated on every reference element written.
    void WriteHeaderReference(string type, string id) {
      output.WriteStartElement("w", "headerReference", WordNamespace);
      output.WriteNamespaceDeclarationUnchecked("r", RelationshipsNamespace);
      output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
      output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
      output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
      output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
      output.WriteStartAttributeUnchecked("w", "type", WordNamespace);
      output.WriteStringUnchecked(type);
      output.WriteEndAttributeUnchecked();
      output.WriteStartAttributeUnchecked("r", "id", RelationshipsNamespace);
      output.WriteStringUnchecked(id);
      output.WriteEndAttributeUnchecked();
      output.WriteEndElement();
    }

    // True when any master page has a left header, or else a left footer.
    bool hasLeftPages = false;
    // The flag is overwritten on each visit, so it ends true only when the walk stopped early at a
    // page with a left header.
    ForEachMasterPage(page => {
      hasLeftPages = HasChild(page, StyleHeaderLeft);
      return !hasLeftPages;
    });
    if (!hasLeftPages) {
      ForEachMasterPage(page => {
        hasLeftPages = HasChild(page, StyleFooterLeft);
        return !hasLeftPages;
      });
    }

    // The one-element array lets FirstChildIdIn and AnyHasChild read the context page the same way
    // as the page lists.
    XPathNavigator[] contextNodes = new XPathNavigator[] { context };
    if (HasChild(context, StyleHeader)) {
      string headerId = FirstChildIdIn(contextNodes, StyleHeader);

      string nextStyleName = AttributeValue(context, StyleNextStyleName);
      // Every master page whose name equals the next-style-name is collected, so duplicate names
      // yield several entries; the visitor returns true to scan all pages.
      System.Xml.Xsl.Runtime.XmlQueryNodeSequence nextPages = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
      ForEachMasterPage(page => {
        if (nextStyleName != null && AttributeValue(page, StyleName) == nextStyleName) {
          nextPages.AddClone(page);
        }
        return true;
      });

      if (nextStyleName == null) {
        // With no next style and a left header, default and even get different ids; without one,
        // even reuses the default header only when left pages exist anywhere.
        if (HasChild(context, StyleHeaderLeft)) {
          WriteHeaderReference("default", headerId);
          WriteHeaderReference("even", FirstChildIdIn(contextNodes, StyleHeaderLeft));
        }
        else {
          WriteHeaderReference("default", headerId);
          if (hasLeftPages) {
            WriteHeaderReference("even", headerId);
          }
        }
      }
      else {
        // With a next style, the context header serves only the first page, and later references
        // come from the next pages, if they have a header.
        WriteHeaderReference("first", headerId);
        if (AnyHasChild(nextPages, StyleHeader)) {
          // These are the pages two steps on: master pages whose name is the next-style-name of
          // some next page; the break keeps a page from being added twice.
          System.Xml.Xsl.Runtime.XmlQueryNodeSequence followingPages = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(null);
          ForEachMasterPage(page => {
            string name = AttributeValue(page, StyleName);
            if (name != null) {
              foreach (XPathNavigator nextPage in nextPages) {
                if (AttributeValue(nextPage, StyleNextStyleName) == name) {
                  followingPages.AddClone(page);
                  break;
                }
              }
            }
            return true;
          });

          // When those pages have no header, the next pages give the default reference and, if
          // left pages exist, an even one that prefers their left header.
          if (!AnyHasChild(followingPages, StyleHeader)) {
            WriteHeaderReference("default", FirstChildIdIn(nextPages, StyleHeader));
            if (hasLeftPages) {
              if (AnyHasChild(nextPages, StyleHeaderLeft)) {
                WriteHeaderReference("even", FirstChildIdIn(nextPages, StyleHeaderLeft));
              }
              else {
                WriteHeaderReference("even", FirstChildIdIn(nextPages, StyleHeader));
              }
            }
          }
          else {
            // Otherwise the next page header is used for even pages and the header of the page two
            // steps on for default pages.
            WriteHeaderReference("even", FirstChildIdIn(nextPages, StyleHeader));
            WriteHeaderReference("default", FirstChildIdIn(followingPages, StyleHeader));
          }
        }
      }
    }
    WriteFooterReferences(runtime, hasLeftPages, context);
  }
}
