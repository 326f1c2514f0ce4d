using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

[GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
public static partial class PresentationConverter2Oox
{
    // Unsynchronized navigator is null or in a different position.
    private static XPathNavigator SyncToNavigator(XPathNavigator navigator, XPathNavigator navigatorThatPointsToTheNextNode) {
        if (navigator != null && navigator.MoveTo(navigatorThatPointsToTheNextNode)) {
            return navigator;
        }
        return navigatorThatPointsToTheNextNode.Clone();
    }
    private static void WriteArrowHeadType(System.Xml.Xsl.Runtime.XmlQueryRuntime x, IList<XPathNavigator> ArrowType) {
      
      XmlQueryOutput y = x.Output;
      
      if (HasArrowStyle(x, ArrowType)) {
        XmlQueryNodeSequence markerPaths = XmlQueryNodeSequence.CreateOrReuse(null);
        XPathNavigator styles = x.ExternalContext.GetDataSource(@"styles.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        if ((styles != null)) {
          ElementContentIterator documentStyles = new ElementContentIterator();
          documentStyles.Create(styles, x.GetAtomizedName(43), x.GetAtomizedName(1));
          while (documentStyles.MoveNext()) {
            ElementContentIterator styleGroups = new ElementContentIterator();
            styleGroups.Create(documentStyles.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
            while (styleGroups.MoveNext()) {
              ElementContentIterator markers = new ElementContentIterator();
              markers.Create(styleGroups.Current, x.GetAtomizedName(82), x.GetAtomizedName(9));
              while (markers.MoveNext()) {
                XPathNavigator markerName = markers.Current.Clone();
                if (markerName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9)) && ContainsValue(ArrowType, markerName.Value)) {
                  XPathNavigator markerPath = markers.Current.Clone();
                  if (markerPath.MoveToAttribute(x.GetAtomizedName(83), x.GetAtomizedName(12))) {
                    markerPaths.AddClone(markerPath);
                  }
                }
              }
            }
          }
        }
        
        string arrowShape;
        if (ContainsValue(markerPaths, "m0 2108v17 17l12 42 30 34 38 21 43 4 29-8 30-21 25-26 13-34 343-1532 339 1520 13 42 29 34 39 21 42 4 42-12 34-30 21-42v-39-12l-4 4-440-1998-9-42-25-39-38-25-43-8-42 8-38 25-26 39-8 42z")) {
          arrowShape = "arrow";
        }
        else if (ContainsValue(markerPaths, "m1013 1491 118 89-567-1580-564 1580 114-85 136-68 148-46 161-17 161 13 153 46z")) {
          arrowShape = "stealth";
        }
        else if (ContainsValue(markerPaths, "m462 1118-102-29-102-51-93-72-72-93-51-102-29-102-13-105 13-102 29-106 51-102 72-89 93-72 102-50 102-34 106-9 101 9 106 34 98 50 93 72 72 89 51 102 29 106 13 102-13 105-29 102-51 102-72 93-93 72-98 51-106 29-101 13z")) {
          arrowShape = "oval";
        }
        else if (ContainsValue(markerPaths, "m0 564 564 567 567-567-567-564z")) {
          arrowShape = "diamond";
        }
        else if (ContainsValue(markerPaths, "m0 0h10v10h-10z")) {
          arrowShape = "diamond";
        }
        else {
          arrowShape = "triangle";
        }
        y.WriteStringUnchecked(arrowShape);
      }
      
      if (!HasArrowStyle(x, ArrowType)) {
        y.WriteStringUnchecked("none");
      }
      
    }
    
    private static bool HasArrowStyle(XmlQueryRuntime x, IList<XPathNavigator> ArrowType) {
      XPathNavigator styles = x.ExternalContext.GetDataSource(@"styles.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
      if ((styles == null)) {
        return false;
      }
      ElementContentIterator documentStyles = new ElementContentIterator();
      documentStyles.Create(styles, x.GetAtomizedName(43), x.GetAtomizedName(1));
      while (documentStyles.MoveNext()) {
        ElementContentIterator styleGroups = new ElementContentIterator();
        styleGroups.Create(documentStyles.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
        while (styleGroups.MoveNext()) {
          ElementContentIterator markers = new ElementContentIterator();
          markers.Create(styleGroups.Current, x.GetAtomizedName(82), x.GetAtomizedName(9));
          while (markers.MoveNext()) {
            XPathNavigator markerName = markers.Current.Clone();
            if (markerName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9)) && ContainsValue(ArrowType, markerName.Value)) {
              return true;
            }
          }
        }
      }
      return false;
    }
    
    private static bool ContainsValue(IList<XPathNavigator> nodes, string value) {
      for (int index = 0; index < nodes.Count; index++) {
        if (string.Equals(nodes[index].Value, value)) {
          return true;
        }
      }
      return false;
    }
    
    private static void WriteParentGraphicProperty(System.Xml.Xsl.Runtime.XmlQueryRuntime x, XPathNavigator parentStyle, string attributeName) {
      
      XmlQueryOutput y = x.Output;
      
      XPathNavigator styles = x.ExternalContext.GetDataSource(@"styles.xml", @"file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
      if ((styles != null)) {
        ElementContentIterator documentStyles = new ElementContentIterator();
        documentStyles.Create(styles, x.GetAtomizedName(43), x.GetAtomizedName(1));
        while (documentStyles.MoveNext()) {
          ElementContentIterator styleGroups = new ElementContentIterator();
          styleGroups.Create(documentStyles.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
          while (styleGroups.MoveNext()) {
            ElementContentIterator styleElements = new ElementContentIterator();
            styleElements.Create(styleGroups.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
            while (styleElements.MoveNext()) {
              XPathNavigator styleName = styleElements.Current.Clone();
              if (!(styleName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(styleName.Value, parentStyle.Value))) {
                continue;
              }
              ElementContentIterator properties = new ElementContentIterator();
              properties.Create(styleElements.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
              while (properties.MoveNext()) {
                if (string.Equals(attributeName, "fill")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(60), x.GetAtomizedName(9), "");
                }
                else if (string.Equals(attributeName, "padding-left")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(90), x.GetAtomizedName(71), "0");
                }
                else if (string.Equals(attributeName, "padding-top")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(91), x.GetAtomizedName(71), "0");
                }
                else if (string.Equals(attributeName, "padding-right")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(92), x.GetAtomizedName(71), "0");
                }
                else if (string.Equals(attributeName, "padding-bottom")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(93), x.GetAtomizedName(71), "0");
                }
                else if (string.Equals(attributeName, "wrap-option")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(79), x.GetAtomizedName(71), "square");
                }
                else if (string.Equals(attributeName, "auto-grow-height")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(80), x.GetAtomizedName(9), "");
                }
                else if (string.Equals(attributeName, "auto-grow-width")) {
                  WriteAttributeValue(y, properties.Current, x.GetAtomizedName(81), x.GetAtomizedName(9), "");
                }
              }
            }
          }
        }
      }
      
    }
    
    private static void WriteAttributeValue(XmlQueryOutput output, XPathNavigator element, string localName, string namespaceUri, string fallback) {
      XPathNavigator attribute = element.Clone();
      output.WriteStringUnchecked(attribute.MoveToAttribute(localName, namespaceUri) ? attribute.Value : fallback);
    }
    
}
