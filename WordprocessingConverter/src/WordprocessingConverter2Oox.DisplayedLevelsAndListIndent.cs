using System.CodeDom.Compiler;

public static partial class WordprocessingConverter2Oox
{

    /// <summary>
    /// Writes the value of attribute 283 from the first child whose attribute 196 equals level plus
    /// one, so level 0 matches an attribute of 1. Both sides are compared as numbers, so "1" and
    /// "1.0" both match. A non-numeric value converts to NaN and matches nothing.
    /// </summary>
    private static void WriteDisplayedLevels(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator @as, System.Xml.XPath.XPathNavigator level, System.Xml.XPath.XPathNavigator listStyleName) { 
      System.Xml.Xsl.Runtime.XmlQueryOutput by = runtime.Output;
      // An empty or outline-style name is looked up only in styles.xml. If that source is missing
      // or no child matches, nothing is written and no default is used.
      if (string.Equals(listStyleName.Value, "") || string.Equals(listStyleName.Value, "outline-style")) {
        System.Xml.XPath.XPathNavigator cx = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
        if (cx!=null) {
          System.Xml.XPath.XPathNavigator dc = null;
          System.Xml.XPath.XPathNavigator dd = null;
          bool found = false;
          System.Xml.Xsl.Runtime.ElementContentIterator cy = new System.Xml.Xsl.Runtime.ElementContentIterator();
          cy.Create(cx, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
          // found is tested at every loop level because the break below leaves only the innermost
          // loop.
          while (!found && cy.MoveNext()) {
            System.Xml.Xsl.Runtime.ElementContentIterator cz = new System.Xml.Xsl.Runtime.ElementContentIterator();
            cz.Create(cy.Current, runtime.GetAtomizedName(22), runtime.GetAtomizedName(1));
            while (!found && cz.MoveNext()) {
              System.Xml.Xsl.Runtime.ElementContentIterator da = new System.Xml.Xsl.Runtime.ElementContentIterator();
              da.Create(cz.Current, runtime.GetAtomizedName(194), runtime.GetAtomizedName(21));
              while (!found && da.MoveNext()) {
                System.Xml.Xsl.Runtime.NodeKindContentIterator db = new System.Xml.Xsl.Runtime.NodeKindContentIterator();
                db.Create(da.Current, System.Xml.XPath.XPathNodeType.Element);
                while (db.MoveNext()) {
                  // dc is re-pointed at each child before the test, since MoveToAttribute leaves
                  // it on the attribute.
                  dc=SyncToNavigator(dc, db.Current);
                  if (dc.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(dc.Value) == (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level.Value) + 1))) {
                    // A separate navigator is used so the matched attribute stays reachable after
                    // the loops end.
                    dd=SyncToNavigator(dd, db.Current);
                    if (dd.MoveToAttribute(runtime.GetAtomizedName(283), runtime.GetAtomizedName(21)))
                    {
                      found = true;
                      break;
                    }
                  }
                }
              }
            }
          }
          if (found) {
            by.WriteStringUnchecked(dd.Value);
          }
        }
      } else {
        // Only the first list style returned is searched. Later ones with the same name are
        // ignored.
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> wh = LookupListStyle(runtime, @as, listStyleName.Value);
        System.Xml.XPath.XPathNavigator wk = null;
        System.Xml.XPath.XPathNavigator wl = null;
        bool foundInContext = false;
        if (wh.Count > 0) {
          System.Xml.Xsl.Runtime.NodeKindContentIterator wj = new System.Xml.Xsl.Runtime.NodeKindContentIterator();
          wj.Create(wh[0], System.Xml.XPath.XPathNodeType.Element);
          while (wj.MoveNext()) {
            wk=SyncToNavigator(wk, wj.Current);
            if (wk.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(wk.Value) == (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level.Value) + 1))) {
              wl=SyncToNavigator(wl, wj.Current);
              if (wl.MoveToAttribute(runtime.GetAtomizedName(283), runtime.GetAtomizedName(21))) {
                foundInContext = true;
                break;
              }
            }
          }
        }
        if (foundInContext) {
          by.WriteStringUnchecked(wl.Value);
        } else {
          // When the document context has no matching level, styles.xml is searched next with the
          // same rule.
          System.Xml.XPath.XPathNavigator wm = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/WordProcessing/Converter/resources/odf2oox/2oox-numbering.xsl");
          if (wm != null) {
            System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> wp = LookupListStyle(runtime, wm, listStyleName.Value);
            // This default is written when styles.xml loads but holds no match. If styles.xml
            // itself is unavailable, nothing is written at all.
            string xl = "1";
            if (wp.Count > 0) {
              System.Xml.XPath.XPathNavigator ws = null;
              System.Xml.XPath.XPathNavigator wt = null;
              System.Xml.Xsl.Runtime.NodeKindContentIterator wr = new System.Xml.Xsl.Runtime.NodeKindContentIterator();
              wr.Create(wp[0], System.Xml.XPath.XPathNodeType.Element);
              while (wr.MoveNext()) {
                ws=SyncToNavigator(ws, wr.Current);
                if (ws.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(21)) && (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(ws.Value) == (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(level.Value) + 1))) {
                  wt=SyncToNavigator(wt, wr.Current);
                  if (wt.MoveToAttribute(runtime.GetAtomizedName(283), runtime.GetAtomizedName(21))) {
                    xl = wt.Value;
                    break;
                  }
                }
              }
            }
            by.WriteStringUnchecked(xl);
          }
        }
      }
    }
    private static void WriteListParagraphIndent(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator @as, System.Xml.XPath.XPathNavigator defaultOutlineLevel, System.Xml.XPath.XPathNavigator enforceOverride, System.Xml.XPath.XPathNavigator addLeftIndent, System.Xml.XPath.XPathNavigator addRightIndent, System.Xml.XPath.XPathNavigator firstLineIndent, System.Xml.XPath.XPathNavigator minLabelDistanceTwip, System.Xml.XPath.XPathNavigator minLabelWidthTwip, System.Xml.XPath.XPathNavigator spaceBeforeTwip) { 
      System.Xml.Xsl.Runtime.XmlQueryOutput by = runtime.Output;
      double outlineLevel = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(defaultOutlineLevel.Value);
      bool plainIndent = false;
      // The three tests together hold only when the outline level is NaN: a double that is neither
      // below nor above zero yet unequal to zero. So the ancestor and sibling checks run only for
      // an empty or non-numeric default outline level. A value of 0 or any other number skips
      // them.
      if (!(outlineLevel < 0d) && !(outlineLevel > 0d) && System.Xml.Xsl.Runtime.XsltConvert.ToDouble(defaultOutlineLevel.Value) != 0d) {
        System.Xml.Xsl.Runtime.AncestorDocOrderIterator cy = new System.Xml.Xsl.Runtime.AncestorDocOrderIterator();
        // The final true makes the walk include @as itself, so a match on @as counts as well as
        // one on any ancestor.
        cy.Create(@as, runtime.GetNameFilter(71), true);
        if (cy.MoveNext()) {
          plainIndent = true;
        }
        else if (!((@as.NodeType == System.Xml.XPath.XPathNodeType.Element) && runtime.IsQNameEqual(@as, 56, 21))) {
          // This is reached only when no such ancestor exists and @as is not the element at name
          // index 56. Any preceding element sibling then selects the plain indent.
          System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator precedingSiblings = new System.Xml.Xsl.Runtime.PrecedingSiblingDocOrderIterator();
          precedingSiblings.Create(@as, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.Element));
          if (precedingSiblings.MoveNext()) {
            plainIndent = true;
          }
        }
      }
      // The plain form writes only left and right, never firstLine or hanging. Left is the sum of
      // three inputs, e.g. 360 + 0 + 360 gives 720. Right is copied as text, not recomputed.
      // Otherwise, w:ind is written only when one of five numbers is nonzero or enforceOverride is
      // exactly "true". A non-numeric value converts to NaN, which is unequal to zero and so also
      // counts. When neither branch runs, no element is written.
      if (plainIndent) {
        by.WriteStartElement("w", "ind", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        by.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        by.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        by.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        by.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        by.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        by.WriteStartAttributeUnchecked("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(addLeftIndent.Value) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(spaceBeforeTwip.Value)) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value)));
        by.WriteEndAttributeUnchecked();
        by.WriteStartAttributeUnchecked("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteStringUnchecked(addRightIndent.Value);
        by.WriteEndAttributeUnchecked();
        by.WriteEndElement();
      }
      else if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(addLeftIndent.Value) != 0) || (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(spaceBeforeTwip.Value) != 0) || (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value) != 0) || (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(addRightIndent.Value) != 0) || (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(firstLineIndent.Value) != 0) || string.Equals(enforceOverride.Value, "true")) {
        by.WriteStartElement("w", "ind", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        by.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        by.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
        by.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
        by.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
        by.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        by.WriteStartAttributeUnchecked("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(addLeftIndent.Value) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(spaceBeforeTwip.Value)) + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value)));
        by.WriteEndAttributeUnchecked();
        by.WriteStartAttributeUnchecked("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        by.WriteStringUnchecked(addRightIndent.Value);
        by.WriteEndAttributeUnchecked();
        // The sign of firstLineIndent minus minLabelWidthTwip picks the attribute. 720 − 360
        // writes firstLine 360, while 0 − 360 writes hanging 360, negated so the value stays
        // positive. A difference of exactly zero lands in hanging as 0.
        if (((double)(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(firstLineIndent.Value) - System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value)))>0) {
          by.WriteStartAttributeUnchecked("w", "firstLine", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
          by.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(firstLineIndent.Value) - System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value)));
          by.WriteEndAttributeUnchecked();
        }
        else {
          by.WriteStartAttributeUnchecked("w", "hanging", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
          by.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(-(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(firstLineIndent.Value) - System.Xml.Xsl.Runtime.XsltConvert.ToDouble(minLabelWidthTwip.Value))));
          by.WriteEndAttributeUnchecked();
        }
        by.WriteEndElement();
      }
    }
}
