/*
 * Writes the p:style and p:txBody parts of a PresentationML shape from a source shape node, using
 * an XSLT runtime's output writer. WriteShapeStyleAndText writes fixed line, fill, effect and font
 * references. WriteStyleOpacityAlpha adds content to the fill colour based on the shape's
 * style-name fragment. WriteShapeStyleAndText then opens the text body and passes control to the
 * body-properties and paragraph writers. WriteShapeParagraphs chooses one of three paths from the
 * child elements it finds, while the small helpers below build style-name fragments and test for
 * children. All output goes through runtime.Output, so calls must run in document order to keep
 * the elements nested correctly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

// PresentationConverter2Oox
public static partial class PresentationConverter2Oox {
/// <summary>
/// p:style is written and closed before p:txBody starts. Most parameters are passed unchanged to
/// WriteShapeParagraphs.
/// </summary>
private static void WriteShapeStyleAndText(XmlQueryRuntime runtime, XPathNavigator context, string UniqueId, string grpFlag, string NvPrId, IList<XPathItem> shapeCount, string customShape, IList<XPathItem> shapeName, string fileName) {
  XmlQueryOutput u = runtime.Output;
  u.WriteStartElement("p", "style", "http://schemas.openxmlformats.org/presentationml/2006/main");
  u.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
  u.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
  u.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
  u.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
  // Closes the start tag after its attributes; the unchecked child writers that follow need this
  // done first.
  u.StartElementContentUnchecked();
  u.WriteStartElementUnchecked("a", "lnRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("idx");
  u.WriteStringUnchecked("0");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("val");
  u.WriteStringUnchecked("dk1");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteEndElementUnchecked("a", "lnRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartElementUnchecked("a", "fillRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("idx");
  u.WriteStringUnchecked("0");
  u.WriteEndAttributeUnchecked();
  // The checked writer is used because the srgbClr content comes from another method, so the
  // output itself must track whether the start tag is still open.
  u.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("val");
  // The colour is fixed; only the content added by the next call depends on the source shape.
  u.WriteStringUnchecked("99ccff");
  u.WriteEndAttributeUnchecked();
  // Builds a fragment holding the context node's style-name text and passes it, with fileName, to
  // the opacity writer.
  WriteStyleOpacityAlpha(runtime, fileName, BuildStyleNameFragment(runtime, context));
  // Closes srgbClr, matching the checked start above.
  u.WriteEndElement();
  u.WriteEndElementUnchecked("a", "fillRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartElementUnchecked("a", "effectRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("idx");
  u.WriteStringUnchecked("0");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("val");
  u.WriteStringUnchecked("accent1");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteEndElementUnchecked("a", "effectRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartElementUnchecked("a", "fontRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("idx");
  u.WriteStringUnchecked("minor");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteStartElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteStartAttributeUnchecked("val");
  u.WriteStringUnchecked("dk1");
  u.WriteEndAttributeUnchecked();
  u.StartElementContentUnchecked();
  u.WriteEndElementUnchecked("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteEndElementUnchecked("a", "fontRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
  // Closes p:style, which was opened at the top of the method.
  u.WriteEndElement();
  u.WriteStartElement("p", "txBody", "http://schemas.openxmlformats.org/presentationml/2006/main");
  u.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
  u.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
  u.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
  u.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
  u.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
  // A second fragment is built here rather than reusing the one passed to the opacity writer. It
  // is wrapped as a one-node sequence because the body-properties writer takes a sequence.
  XmlQueryNodeSequence styleNames = XmlQueryNodeSequence.CreateOrReuse(null, BuildStyleNameFragment(runtime, context));
  // Body properties must be written before the paragraphs, because DrawingML requires bodyPr to be
  // the first child of a text body.
  WriteShapeTextBodyProperties(runtime, context, fileName, styleNames, customShape);
  WriteShapeParagraphs(runtime, context, fileName, shapeName, customShape, shapeCount, NvPrId, grpFlag, UniqueId);
  // Closes p:txBody.
  u.WriteEndElement();
}

private static void WriteShapeParagraphs(XmlQueryRuntime runtime, XPathNavigator context, string fileName, IList<XPathItem> shapeName, string customShape, IList<XPathItem> shapeCount, string NvPrId, string grpFlag, string UniqueId) {
  // First case: the context has a child element of name 120/9 that itself contains a 16/17 or
  // 88/17 element.
  if (HasChildElementContaining(runtime, context, 120, 9, 16, 17) || HasChildElementContaining(runtime, context, 120, 9, 88, 17)) {
    XmlQueryNodeSequence styleNames = null;
    XmlQueryNodeSequence graphicStyles = null;
    ElementContentIterator children = default(ElementContentIterator);
    // The loop visits every 120/9 child, including ones with no text child, and writes paragraphs
    // for each one.
    children.Create(context, runtime.GetAtomizedName(120), runtime.GetAtomizedName(9));
    while (children.MoveNext()) {
      XPathNavigator child = children.Current;
      string qualifiedName = GetQualifiedName(child);
      XPathNavigator parent = SyncToNavigator(null, child);
      // The style fragment comes from the child's parent, which is the context node. If moving to
      // the parent fails, null is passed and the fragment is empty.
      styleNames = XmlQueryNodeSequence.CreateOrReuse(styleNames, BuildStyleNameFragment(runtime, parent.MoveToParent() ? parent : null));
      // Recycles the same sequence object on each pass and clears it, so a style attribute found
      // in one pass does not carry into the next.
      graphicStyles = XmlQueryNodeSequence.CreateOrReuse(graphicStyles);
      XPathNavigator styleAttribute = SyncToNavigator(null, child);
      // Moves two levels up from the child and looks for attribute 223/9 there. If that attribute
      // is absent, graphicStyles stays empty for this child.
      if (styleAttribute.MoveToParent() && styleAttribute.MoveToParent() && styleAttribute.MoveToAttribute(runtime.GetAtomizedName(223), runtime.GetAtomizedName(9))) {
        graphicStyles.AddClone(styleAttribute);
      }
      WriteTextParagraphsOrEmpty(runtime, child, fileName, qualifiedName, shapeCount, styleNames, "", grpFlag, UniqueId, graphicStyles);
    }
  }
  else if (HasChildElement(runtime, context, 16, 17) || HasChildElement(runtime, context, 88, 17)) {
    // Second case: the context itself holds the text elements, so it is treated as a single text
    // container.
    string qualifiedName = GetQualifiedName(context);
    XmlQueryNodeSequence styleNames = XmlQueryNodeSequence.CreateOrReuse(null, BuildStyleNameFragment(runtime, context));
    // Here the graphic style is a single empty-string atomic value, not an empty node sequence as
    // in the first case.
    XmlQueryItemSequence noGraphicStyle = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
    WriteTextParagraphsOrEmpty(runtime, context, fileName, qualifiedName, shapeCount, styleNames, "", grpFlag, UniqueId, noGraphicStyle);
  }
  else {
    // Neither case applies, so a lone empty a:p is written, because DrawingML requires at least
    // one paragraph in a text body.
    XmlQueryOutput u = runtime.Output;
    u.WriteStartElement("a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
    u.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    u.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    u.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    u.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
    u.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
    u.WriteEndElement();
  }
}

/// <summary>
/// Returns a result tree fragment whose text is the value of attribute 27/9 followed by the value
/// of attribute 27/26, each included only if present. The two values are joined with no separator,
/// and a null node yields an empty fragment.
/// </summary>
private static XPathNavigator BuildStyleNameFragment(XmlQueryRuntime runtime, XPathNavigator node) {
  XmlQueryOutput u;
  runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out u);
  if (node != null) {
    XPathNavigator attribute = SyncToNavigator(null, node);
    if (attribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(9))) {
      u.WriteStringUnchecked(attribute.Value);
    }
    // Re-syncs to the node, because the earlier move may have left the navigator on an attribute.
    attribute = SyncToNavigator(attribute, node);
    if (attribute.MoveToAttribute(runtime.GetAtomizedName(27), runtime.GetAtomizedName(26))) {
      u.WriteStringUnchecked(attribute.Value);
    }
  }
  // Ends the output redirection that StartRtfConstruction began; the two calls must always be
  // paired.
  return runtime.EndRtfConstruction(out u);
}

/// <summary>
/// Returns true as soon as one matching child element exists, without scanning the rest.
/// </summary>
private static bool HasChildElement(XmlQueryRuntime runtime, XPathNavigator node, int localNameIndex, int namespaceIndex) {
  ElementContentIterator children = default(ElementContentIterator);
  children.Create(node, runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(namespaceIndex));
  return children.MoveNext();
}

/// <summary>
/// Returns true at the first child whose own children include the inner name. It returns false when
/// there are no such children or none of them qualify.
/// </summary>
private static bool HasChildElementContaining(XmlQueryRuntime runtime, XPathNavigator node, int localNameIndex, int namespaceIndex, int innerLocalNameIndex, int innerNamespaceIndex) {
  ElementContentIterator children = default(ElementContentIterator);
  children.Create(node, runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(namespaceIndex));
  while (children.MoveNext()) {
    if (HasChildElement(runtime, children.Current, innerLocalNameIndex, innerNamespaceIndex)) {
      return true;
    }
  }
  return false;
}

private static string GetQualifiedName(XPathNavigator node) {
  string prefix = node.Prefix;
  string localName = node.LocalName;
  // An empty prefix yields the bare local name, so a node x:y gives "x:y" and an unprefixed y
  // gives "y".
  return prefix.Length != 0 ? string.Concat(prefix, ":", localName) : localName;
}
}
