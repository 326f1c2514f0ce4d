public static partial class PresentationConverter2Oox {
  /// <summary>
  /// Finds where the shape whose id equals spId sits inside a list of candidate nodes, and writes
  /// that position to the caller's output. It climbs five parents from y and visits each child of
  /// that ancestor. Within each child it numbers the descendants that pass name filter 2, starting
  /// at 1, and records the number of each one whose id attribute equals spId. That number is turned
  /// into a zero-based index by subtracting 1. All indexes are gathered in an outer text buffer,
  /// and the buffer's text is written to the caller's output at the end.
  /// </summary>
  private static void WriteTargetParagraphIndex(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Xml.XPath.XPathNavigator spId) {
    System.Xml.XPath.XPathNavigator parent1 = default, parent2 = default, parent3 = default, parent4 = default, parent5 = default;
    System.Xml.Xsl.Runtime.ContentIterator children = default;
    System.Xml.Xsl.Runtime.DescendantIterator descendants = default;
    System.Xml.XPath.XPathNavigator idAttribute = default;
    System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
    System.Xml.Xsl.Runtime.XmlQueryOutput result = output;
    // Everything written from here until the final EndRtfConstruction is collected in this buffer
    // rather than sent straight out. Until then, result still points at the caller's real output.
    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
    parent1 = SyncToNavigator(parent1, y);
    // The ancestor steps are nested, so if y has fewer than five ancestors no child is visited.
    // The outer buffer then stays empty and an empty string is written.
    if (parent1.MoveToParent()) {
      parent2 = SyncToNavigator(parent2, parent1);
      if (parent2.MoveToParent()) {
        parent3 = SyncToNavigator(parent3, parent2);
        if (parent3.MoveToParent()) {
          parent4 = SyncToNavigator(parent4, parent3);
          if (parent4.MoveToParent()) {
            parent5 = SyncToNavigator(parent5, parent4);
            if (parent5.MoveToParent()) {
              children.Create(parent5);
              while (true) {
                if (!children.MoveNext()) {
                  break;
                }
                // A new inner buffer is opened for each child, so a match found in one child never
                // affects the result for another.
                x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
                // The counter restarts at 0 for every child, so the numbers are document-order
                // positions counted within that child only.
                int count = 0;
                descendants.Create(children.Current, x.GetNameFilter(2), false);
                while (true) {
                  if (!descendants.MoveNext()) {
                    break;
                  }
                  // The counter goes up for every descendant that passes the filter, not just for
                  // the matching ones. The recorded number is therefore the match's position among
                  // all filtered descendants.
                  count = (count + 1);
                  idAttribute = SyncToNavigator(idAttribute, descendants.Current);
                  if (idAttribute.MoveToAttribute(x.GetAtomizedName(18), x.GetAtomizedName(17)) && string.Equals(idAttribute.Value, spId.Value)) {
                    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(count)));
                  }
                }
                // Closing the inner buffer sets output back to the outer buffer, so the write
                // below goes to the outer collection.
                System.Xml.XPath.XPathNavigator position = x.EndRtfConstruction(out output);
                // An empty inner buffer means this child holds no match, and nothing is written
                // for it.
                if (!string.Equals(position.Value, "")) {
                  // Converts the one-based count to a zero-based index. For example, a match at
                  // the third filtered descendant is recorded as "3", and "2" is written.
                  output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position.Value) - 1d));
                }
              }
            }
          }
        }
      }
    }
    // Ends the outer buffer and copies its accumulated text to the output that was current on
    // entry.
    result.WriteStringUnchecked(x.EndRtfConstruction(out output).Value);
  }
  /// <summary>
  /// Writes var_pos plus one, followed by "$", when spId names a filtered descendant of y or y
  /// itself. Otherwise it writes nothing.
  /// </summary>
  private static void WriteTargetShapePosition(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, double imageNo, System.Xml.XPath.XPathNavigator spId, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> var_pos) {
    System.Xml.Xsl.Runtime.DescendantIterator descendants = default;
    System.Xml.XPath.XPathNavigator idAttribute = default, ownIdAttribute = default;
    System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
    // The position is taken from the string value of var_pos. It is parsed back to a number only
    // when a match is found.
    System.Xml.XPath.XPathNavigator position = x.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(var_pos), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl");
    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
    int count = 0;
    // Numbers the descendants of y that pass name filter 2 in document order, the same way the
    // per-child loop in WriteTargetParagraphIndex does.
    descendants.Create(y, x.GetNameFilter(2), false);
    while (true) {
      if (!descendants.MoveNext()) {
        break;
      }
      count = (count + 1);
      idAttribute = SyncToNavigator(idAttribute, descendants.Current);
      if (idAttribute.MoveToAttribute(x.GetAtomizedName(18), x.GetAtomizedName(17)) && string.Equals(idAttribute.Value, spId.Value)) {
        // The count is written only so that the buffer becomes non-empty. The code below checks
        // whether the buffer is empty and never reads the number itself.
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(count)));
      }
    }
    // Closing the buffer sets output back to the caller's output, so the writes below are emitted
    // directly.
    System.Xml.XPath.XPathNavigator match = x.EndRtfConstruction(out output);
    if (!string.Equals(match.Value, "")) {
      // With var_pos "4", this writes "5$". The same text is written no matter how many
      // descendants matched.
      output.WriteStringUnchecked(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position.Value) + 1d), "$"));
    } else if (string.Equals(match.Value, "")) {
      // This fallback runs only when no descendant matched. It tests y's own attribute instead, a
      // different attribute name from the one checked on the descendants.
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
      ownIdAttribute = SyncToNavigator(ownIdAttribute, y);
      if (ownIdAttribute.MoveToAttribute(x.GetAtomizedName(18), x.GetAtomizedName(9)) && string.Equals(ownIdAttribute.Value, spId.Value)) {
        // imageNo is used only to make the buffer non-empty when y itself matches. Its value never
        // appears in the output.
        output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(imageNo));
      }
      System.Xml.XPath.XPathNavigator ownMatch = x.EndRtfConstruction(out output);
      if (!string.Equals(ownMatch.Value, "")) {
        // The text is identical to the descendant case. A caller cannot tell whether the match
        // came from a descendant or from y itself.
        output.WriteStringUnchecked(string.Concat(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position.Value) + 1d), "$"));
      }
    }
  }
  /// <summary>
  /// Turns each anim:par or anim:iterate child of y into a p:par/p:cTn timing node. A child is
  /// skipped when WriteEffectConvertibleFlag reports "false" or WriteEffectPresetId yields no preset id.
  /// </summary>
  private static void WriteCustomAnimationParNodes(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y) {
    System.Xml.Xsl.Runtime.ContentIterator children = default;
    System.Xml.XPath.XPathNavigator fillAttribute = default, afterAttribute = default, withAttribute = default, clickAttribute = default;
    System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
    children.Create(y);
    while (true) {
      if (children.MoveNext()) {
        string prefix = children.Current.Prefix;
        string localName = children.Current.LocalName;
        // Children are compared by their qualified name as written in the source, so only elements
        // that carry the literal prefix "anim" are picked up.
        string name = (prefix.Length != 0) ? string.Concat(prefix, ":", localName) : localName;
        if (string.Equals(name, "anim:par") || string.Equals(name, "anim:iterate")) {
          // The flag and the preset class are each written into a separate buffer and read back as
          // text. The class is computed even when the flag later disables the child.
          x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
          WriteEffectConvertibleFlag(x, children.Current);
          System.Xml.XPath.XPathNavigator enabled = x.EndRtfConstruction(out output);
          x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
          WriteEffectPresetClass(x, children.Current);
          System.Xml.XPath.XPathNavigator presetClass = x.EndRtfConstruction(out output);
          // Only the exact string "false" disables a child. An empty value from WriteEffectConvertibleFlag still lets the
          // node through.
          if (!string.Equals(enabled.Value, "false")) {
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
            // The preset id depends on the class computed above. Its buffer being empty is the
            // signal to skip this child entirely.
            WriteEffectPresetId(x, children.Current, presetClass);
            System.Xml.XPath.XPathNavigator presetId = x.EndRtfConstruction(out output);
            if (!string.Equals(presetId.Value, "")) {
              // The namespaces are declared on p:par so that their prefixes are in scope for
              // everything WriteEffectConditionAndVisibility writes inside this node.
              output.WriteStartElement("p", "par", "http://schemas.openxmlformats.org/presentationml/2006/main");
              output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
              output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
              output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
              output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
              output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
              output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
              output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
              output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
              output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
              output.WriteStartElement("p", "cTn", "http://schemas.openxmlformats.org/presentationml/2006/main");
              output.WriteStartAttributeUnchecked("id");
              // Every generated timing node gets the fixed id "5", whatever its position.
              output.WriteStringUnchecked("5");
              output.WriteEndAttributeUnchecked();
              output.WriteStartAttributeUnchecked("presetID");
              output.WriteStringUnchecked(presetId.Value);
              output.WriteEndAttributeUnchecked();
              output.WriteStartAttributeUnchecked("presetClass");
              output.WriteStringUnchecked(presetClass.Value);
              output.WriteEndAttributeUnchecked();
              x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/customAnimation.xsl", out output);
              WriteEffectPresetSubtype(x, children.Current, presetClass, presetId);
              System.Xml.XPath.XPathNavigator presetSubtype = x.EndRtfConstruction(out output);
              // presetSubtype is written even when its computed value is empty, unlike presetID,
              // which is never empty at this point.
              output.WriteStartAttributeLocalName("presetSubtype");
              output.WriteStringUnchecked(presetSubtype.Value);
              output.WriteEndAttribute();
              fillAttribute = SyncToNavigator(fillAttribute, children.Current);
              // fill="hold" is added only when the source attribute is exactly "hold". Any other
              // value leaves fill out.
              if (fillAttribute.MoveToAttribute(x.GetAtomizedName(60), x.GetAtomizedName(101)) && string.Equals(fillAttribute.Value, "hold")) {
                output.WriteStartAttributeLocalName("fill");
                output.WriteStringUnchecked("hold");
                output.WriteEndAttribute();
              }
              output.WriteStartAttributeLocalName("nodeType");
              // This keeps the output writer that is current while the nodeType attribute is open,
              // so each branch below writes the attribute value through that writer.
              System.Xml.Xsl.Runtime.XmlQueryOutput nodeTypeOutput = output;
              afterAttribute = SyncToNavigator(afterAttribute, children.Current);
              // All three checks read the same source attribute. "after-previous" maps to
              // afterEffect and "with-previous" maps to withEffect.
              if (afterAttribute.MoveToAttribute(x.GetAtomizedName(128), x.GetAtomizedName(26)) && string.Equals(afterAttribute.Value, "after-previous")) {
                nodeTypeOutput.WriteStringUnchecked("afterEffect");
              } else {
                withAttribute = SyncToNavigator(withAttribute, children.Current);
                if (withAttribute.MoveToAttribute(x.GetAtomizedName(128), x.GetAtomizedName(26)) && string.Equals(withAttribute.Value, "with-previous")) {
                  nodeTypeOutput.WriteStringUnchecked("withEffect");
                } else {
                  clickAttribute = SyncToNavigator(clickAttribute, children.Current);
                  if (clickAttribute.MoveToAttribute(x.GetAtomizedName(128), x.GetAtomizedName(26)) && string.Equals(clickAttribute.Value, "on-click")) {
                    nodeTypeOutput.WriteStringUnchecked("clickEffect");
                  } else {
                    // A missing attribute or any unrecognised value falls back to clickEffect, the
                    // same value that "on-click" produces.
                    nodeTypeOutput.WriteStringUnchecked("clickEffect");
                  }
                }
              }
              output.WriteEndAttribute();
              // WriteEffectConditionAndVisibility writes the cTn content before both elements are closed. The two WriteEndElement
              // calls close p:cTn and then p:par, in that order.
              WriteEffectConditionAndVisibility(x, children.Current, presetSubtype, presetId, presetClass, enabled);
              output.WriteEndElement();
              output.WriteEndElement();
            }
          }
        }
      } else {
        break;
      }
    }
  }
  /// <summary>
  /// Writes two sibling elements for a picture. The first is a pzip:copy instruction that places
  /// the image file in the package media folder. The second is a p:pic element with its non-visual
  /// properties, written here, and its fill and shape properties, written by
  /// WritePictureFillAndShapeProperties.
  /// </summary>
  private static void WriteSlidePicture(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> imageNo, System.Xml.XPath.XPathNavigator picNo, string master, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> fileName, string grpFlag, System.Xml.XPath.XPathNavigator grStyle, string NvPrId) {
    System.Xml.XPath.XPathNavigator sourceHref = default, targetHref = default, nameParent = default, parentName = default, descrParent = default, descrName = default, fallbackParent = default, fallbackName = default, fallbackHref = default;
    System.Xml.Xsl.Runtime.FollowingSiblingIterator siblings = default;
    System.Xml.XPath.XPathNavigator listenerParent = default;
    System.Xml.Xsl.Runtime.XmlQueryItemSequence shapeType = default;
    System.Xml.Xsl.Runtime.XmlQueryOutput output = x.Output;
    System.Xml.XPath.XPathNavigator message = x.TextRtfConstruction("translation.odf2oox.audioVideoTypeImage", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/picture.xsl");
    // Sends a fixed translation key as a message through the runtime before any output is
    // produced.
    x.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(message));
    // The generated id of y is kept here and later appended to imageName to form the relationship
    // id.
    System.Xml.XPath.XPathNavigator generatedId = x.TextRtfConstruction(x.GenerateId(y), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/picture.xsl");
    output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
    sourceHref = SyncToNavigator(sourceHref, y);
    // The copy source is the raw value of y's link attribute. If y has no such attribute, the
    // value is empty.
    output.WriteStringUnchecked(sourceHref.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? sourceHref.Value : "");
    output.WriteEndAttributeUnchecked();
    output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
    string mediaFolder = "ppt/media/";
    targetHref = SyncToNavigator(targetHref, y);
    // The target is "ppt/media/" plus the part after the first "/". For example,
    // "Pictures/img1.png" becomes "ppt/media/img1.png". A value with no "/" gives just
    // "ppt/media/".
    output.WriteStringUnchecked(mediaFolder + System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(targetHref.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? targetHref.Value : "", "/"));
    output.WriteEndAttributeUnchecked();
    output.WriteEndElement();
    output.WriteStartElement("p", "pic", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
    output.StartElementContentUnchecked();
    output.WriteStartElementUnchecked("p", "nvPicPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteStartElement("p", "cNvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteStartAttributeUnchecked("id");
    // The shape id is one more than picNo. For example, picNo "3" gives id "4".
    output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(picNo.Value) + 1d));
    output.WriteEndAttributeUnchecked();
    output.WriteStartAttributeUnchecked("name");
    output.WriteStringUnchecked("Placeholder 3");
    output.WriteEndAttributeUnchecked();
    output.WriteStartAttributeUnchecked("descr");
    // Both this check and the fallback check below test the same attribute on y's parent. For any
    // y, exactly one of the two branches writes text into descr.
    bool hasParentName = false;
    nameParent = SyncToNavigator(nameParent, y);
    if (nameParent.MoveToParent()) {
      parentName = SyncToNavigator(parentName, nameParent);
      hasParentName = parentName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9));
    }
    if (hasParentName) {
      string descr = "";
      descrParent = SyncToNavigator(descrParent, y);
      if (descrParent.MoveToParent()) {
        descrName = SyncToNavigator(descrName, descrParent);
        if (descrName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9))) {
          // When the parent has the attribute, descr is set to that name.
          descr = descrName.Value;
        }
      }
      output.WriteStringUnchecked(descr);
    }
    bool hasFallbackName = false;
    fallbackParent = SyncToNavigator(fallbackParent, y);
    if (fallbackParent.MoveToParent()) {
      fallbackName = SyncToNavigator(fallbackName, fallbackParent);
      hasFallbackName = fallbackName.MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(9));
    }
    if (!hasFallbackName) {
      fallbackHref = SyncToNavigator(fallbackHref, y);
      // When the parent has no such attribute, descr is set to the link value after its first "/",
      // which is the bare file name in the "Pictures/img1.png" case.
      output.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(fallbackHref.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? fallbackHref.Value : "", "/"));
    }
    output.WriteEndAttributeUnchecked();
    bool hasEventListeners = false;
    // Scans y's following siblings of any node type. It stops at the first one whose qualified
    // name is literally office:event-listeners.
    siblings.Create(y, x.GetTypeFilter(System.Xml.XPath.XPathNodeType.All));
    while (true) {
      if (siblings.MoveNext()) {
        string prefix = siblings.Current.Prefix;
        string localName = siblings.Current.LocalName;
        string name = (prefix.Length != 0) ? string.Concat(prefix, ":", localName) : localName;
        if (string.Equals(name, "office:event-listeners")) {
          hasEventListeners = true;
          break;
        }
      } else {
        break;
      }
    }
    if (hasEventListeners) {
      listenerParent = SyncToNavigator(listenerParent, y);
      if (listenerParent.MoveToParent()) {
        // The shape type is passed as a one-item sequence holding the string "picture".
        shapeType = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(shapeType, (System.Xml.XPath.XPathItem)System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("picture", 1, x));
        // WriteShapeClickAction runs before cNvPr is closed, so anything it writes goes inside p:cNvPr.
        WriteShapeClickAction(x, listenerParent, shapeType, x.GenerateId(listenerParent));
      }
    }
    output.WriteEndElement();
    output.WriteStartElementUnchecked("p", "cNvPicPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.StartElementContentUnchecked();
    output.WriteStartElementUnchecked("a", "picLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttributeUnchecked("noChangeAspect");
    output.WriteStringUnchecked("1");
    output.WriteEndAttributeUnchecked();
    // noGrp is set unless grpFlag is exactly the string "true". Any other value, including an
    // empty one, counts as not grouped.
    if (!string.Equals(grpFlag, "true")) {
      output.WriteStartAttributeUnchecked("noGrp");
      output.WriteStringUnchecked("1");
      output.WriteEndAttributeUnchecked();
    }
    output.StartElementContentUnchecked();
    output.WriteEndElementUnchecked("a", "picLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteEndElementUnchecked("p", "cNvPicPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteStartElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    // userDrawn is added only when master is exactly "1".
    if (string.Equals(master, "1")) {
      output.WriteStartAttributeUnchecked("userDrawn");
      output.WriteStringUnchecked("1");
      output.WriteEndAttributeUnchecked();
    }
    output.StartElementContentUnchecked();
    output.WriteEndElementUnchecked("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteEndElementUnchecked("p", "nvPicPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    // For example, with imageNo "2" and picNo "3", an ungrouped picture is named "sl2Image3" and a
    // grouped picture is named "slgrpImage2-3".
    string imageName = !string.Equals(grpFlag, "true")
      ? string.Concat("sl", System.Xml.Xsl.Runtime.XsltConvert.ToString(imageNo), "Image", picNo.Value)
      : string.Concat("slgrpImage", System.Xml.Xsl.Runtime.XsltConvert.ToString(imageNo), "-", picNo.Value);
    System.Xml.XPath.XPathNavigator imageId = x.TextRtfConstruction(imageName, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/picture.xsl");
    // The relationship id is the image name with y's generated id appended. Two pictures that
    // share image and picture numbers therefore still get different relationship ids.
    System.Xml.XPath.XPathNavigator imageRelId = x.TextRtfConstruction(string.Concat(imageName, generatedId.Value), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/picture.xsl");
    // WritePictureFillAndShapeProperties receives both ids and the original parameters, and writes
    // the rest of the p:pic content while the element is still open.
    WritePictureFillAndShapeProperties(x, y, imageId, imageRelId, generatedId, NvPrId, grStyle, grpFlag, fileName, master, picNo, imageNo);
    // This closes p:pic, after WritePictureFillAndShapeProperties has written the rest of its content.
    output.WriteEndElement();
  }
}
