/*
 * Turns line and connector properties of a source drawing element into DrawingML and
 * PresentationML markup, written through the query runtime's XmlQueryOutput.
 * WriteLineDashJoinAndHeadEnd reads attributes on the line node and falls back to styles in the
 * styles.xml data source. It hands each value it finds to a writer such as WriteDashPreset,
 * WriteLineJoin or WriteArrowHeadType, which writes into whatever element or attribute is open at
 * that moment. WriteConnectorConnectionProperties computes its intermediate values in temporary
 * fragments and then delegates the start and end connections. WriteConnectorStyle writes a literal
 * p:style block. All methods share one output, so the order of their calls sets the element order.
 */
using System;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox
{
  /// <summary>
  /// Writes the dash preset and the head-end marker for the line in y. It first uses attributes on
  /// y itself, then falls back to parentStyle or to the "standard" style in styles.xml. It always
  /// finishes by calling WriteLineTailEnd.
  /// </summary>
  private static void WriteLineDashJoinAndHeadEnd(XmlQueryRuntime x, XPathNavigator y, IList<XPathItem> parentStyle)
  {
    // output is a local handle on the runtime's writer; the head-end branch swaps it for a
    // fragment writer and later restores it, so each write goes to whichever writer the local
    // currently holds.
    XmlQueryOutput output = x.Output;
    {
      XPathNavigator navigators_0 = null;
      // The dash element is written straight from y only when its style attribute equals "dash";
      // any other value of that attribute still counts as set and blocks the styles.xml fallback
      // below.
      if ((navigators_0 = SyncToNavigator(navigators_0, y)).MoveToAttribute(x.GetAtomizedName(66), x.GetAtomizedName(9)) && string.Equals(navigators_0.Value, "dash"))
      {
        // prstDash carries its own namespace declarations, as headEnd, p:style, cNvCxnSpPr and
        // nvPr do below, so each of these elements declares the prefixes it may need.
        output.WriteStartElement("a", "prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
        output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
        output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // The val attribute stays open while WriteDashPreset runs, so anything WriteDashPreset writes becomes the attribute
        // value. If the dash-name attribute is missing, WriteDashPreset receives an empty sequence.
        output.WriteStartAttribute("", "val", "");
        XmlQueryNodeSequence dashes_0 = new XmlQueryNodeSequence();
        XPathNavigator navigators_1 = null;
        if ((navigators_1 = SyncToNavigator(navigators_1, y)).MoveToAttribute(x.GetAtomizedName(69), x.GetAtomizedName(9)))
        {
          dashes_0.AddClone(navigators_1);
        }
        WriteDashPreset(x, dashes_0);
        output.WriteEndAttribute();
        output.WriteEndElement();
      }
      else
      {
        XPathNavigator navigators_2 = null;
        // An attribute that is present but not "dash" ends the dash logic here with no output;
        // only a missing attribute reaches the parentStyle fallback.
        if ((navigators_2 = SyncToNavigator(navigators_2, y)).MoveToAttribute(x.GetAtomizedName(66), x.GetAtomizedName(9)))
        {
        }
        else if (x.XsltFunctions.EqualityOperator(1, parentStyle, new XmlQueryItemSequence(XmlILStorageConverter.StringToAtomicValue("", 1, x))))
        {
          // GetDataSource loads styles.xml through the external context; a null result skips the
          // fallback without raising an error.
          XPathNavigator loadedXml_0 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
          if (loadedXml_0 != null)
          {
            ElementContentIterator styles_0 = default(ElementContentIterator);
            // Three nested element loops walk down from the document root to the style elements
            // whose name attribute is tested next.
            styles_0.Create(loadedXml_0, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (styles_0.MoveNext())
            {
              ElementContentIterator styles_1 = default(ElementContentIterator);
              styles_1.Create(styles_0.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
              while (styles_1.MoveNext())
              {
                ElementContentIterator styles_2 = default(ElementContentIterator);
                styles_2.Create(styles_1.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                while (styles_2.MoveNext())
                {
                  XmlQueryNodeSequence styleNames_0 = new XmlQueryNodeSequence();
                  XPathNavigator navigators_3 = null;
                  if ((navigators_3 = SyncToNavigator(navigators_3, styles_2.Current)).MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)))
                  {
                    styleNames_0.AddClone(navigators_3);
                  }
                  // styleNames_0 holds the style's name attribute, or nothing if it has none. This
                  // is an XPath general comparison, so an empty sequence never matches, and a
                  // style matches when its name equals any item in parentStyle.
                  if (x.XsltFunctions.EqualityOperator(0, styleNames_0, parentStyle))
                  {
                    ElementContentIterator graphics_0 = default(ElementContentIterator);
                    graphics_0.Create(styles_2.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    // Every matching style and every child element of the matched kind is visited
                    // with no early exit, so more than one prstDash can be written when several
                    // carry "dash", unlike the marker search below, which stops at its first hit.
                    while (graphics_0.MoveNext())
                    {
                      XPathNavigator navigators_4 = null;
                      if ((navigators_4 = SyncToNavigator(navigators_4, graphics_0.Current)).MoveToAttribute(x.GetAtomizedName(66), x.GetAtomizedName(9)))
                      {
                        if (string.Equals(navigators_4.Value, "dash"))
                        {
                          output.WriteStartElement("a", "prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
                          output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                          output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                          output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                          output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
                          output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                          // As in the direct case, WriteDashPreset fills the open val attribute,
                          // here from the matched style child's own dash-name attribute.
                          output.WriteStartAttribute("", "val", "");
                          XmlQueryNodeSequence dashes_1 = new XmlQueryNodeSequence();
                          XPathNavigator navigators_5 = null;
                          if ((navigators_5 = SyncToNavigator(navigators_5, graphics_0.Current)).MoveToAttribute(x.GetAtomizedName(69), x.GetAtomizedName(9)))
                          {
                            dashes_1.AddClone(navigators_5);
                          }
                          WriteDashPreset(x, dashes_1);
                          output.WriteEndAttribute();
                          output.WriteEndElement();
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      XPathNavigator navigators_6 = null;
      // This runs regardless of the dash result: a marker attribute set directly on y is passed to
      // WriteLineJoin as a one-node sequence.
      if ((navigators_6 = SyncToNavigator(navigators_6, y)).MoveToAttribute(x.GetAtomizedName(272), x.GetAtomizedName(9)))
      {
        XmlQueryNodeSequence markers_0 = new XmlQueryNodeSequence();
        markers_0.AddClone(navigators_6);
        WriteLineJoin(x, markers_0);
      }
      XPathNavigator navigators_7 = null;
      // The standard style is consulted only when y lacks that attribute; unlike the dash logic,
      // there is no parentStyle step here.
      if ((navigators_7 = SyncToNavigator(navigators_7, y)).MoveToAttribute(x.GetAtomizedName(272), x.GetAtomizedName(9)))
      {
      }
      else
      {
        // The first pass only decides whether any "standard" graphic properties carry the marker
        // attribute. The flag stops every loop at the first hit, so WriteLineJoin is never called with an
        // empty sequence from this path.
        bool standardMarkerFound = false;
        // If GetDataSource returns null, standardMarkerFound stays false and nothing is written
        // for this step.
        XPathNavigator loadedXml_1 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
        if (loadedXml_1 != null)
        {
          ElementContentIterator styles_3 = default(ElementContentIterator);
          styles_3.Create(loadedXml_1, x.GetAtomizedName(43), x.GetAtomizedName(1));
          while (!standardMarkerFound && styles_3.MoveNext())
          {
            ElementContentIterator styles_4 = default(ElementContentIterator);
            styles_4.Create(styles_3.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
            while (!standardMarkerFound && styles_4.MoveNext())
            {
              ElementContentIterator styles_5 = default(ElementContentIterator);
              styles_5.Create(styles_4.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
              while (!standardMarkerFound && styles_5.MoveNext())
              {
                XPathNavigator navigators_8 = null;
                // The style is chosen by its name attribute equalling the literal "standard", not
                // by parentStyle.
                if ((navigators_8 = SyncToNavigator(navigators_8, styles_5.Current)).MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(navigators_8.Value, "standard"))
                {
                  ElementContentIterator graphics_1 = default(ElementContentIterator);
                  graphics_1.Create(styles_5.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                  while (!standardMarkerFound && graphics_1.MoveNext())
                  {
                    XPathNavigator navigators_9 = null;
                    if ((navigators_9 = SyncToNavigator(navigators_9, graphics_1.Current)).MoveToAttribute(x.GetAtomizedName(272), x.GetAtomizedName(9)))
                    {
                      standardMarkerFound = true;
                    }
                  }
                }
              }
            }
          }
        }
        if (standardMarkerFound)
        {
          // The second pass collects the marker attribute from every matching "standard" style,
          // not only the first, and hands them all to WriteLineJoin in one call.
          XmlQueryNodeSequence markers_1 = new XmlQueryNodeSequence();
          XPathNavigator loadedXml_2 = x.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
          if (loadedXml_2 != null)
          {
            ElementContentIterator styles_6 = default(ElementContentIterator);
            styles_6.Create(loadedXml_2, x.GetAtomizedName(43), x.GetAtomizedName(1));
            while (styles_6.MoveNext())
            {
              ElementContentIterator styles_7 = default(ElementContentIterator);
              styles_7.Create(styles_6.Current, x.GetAtomizedName(44), x.GetAtomizedName(1));
              while (styles_7.MoveNext())
              {
                ElementContentIterator styles_8 = default(ElementContentIterator);
                styles_8.Create(styles_7.Current, x.GetAtomizedName(38), x.GetAtomizedName(6));
                while (styles_8.MoveNext())
                {
                  XPathNavigator navigators_10 = null;
                  if ((navigators_10 = SyncToNavigator(navigators_10, styles_8.Current)).MoveToAttribute(x.GetAtomizedName(40), x.GetAtomizedName(6)) && string.Equals(navigators_10.Value, "standard"))
                  {
                    ElementContentIterator graphics_2 = default(ElementContentIterator);
                    graphics_2.Create(styles_8.Current, x.GetAtomizedName(37), x.GetAtomizedName(6));
                    while (graphics_2.MoveNext())
                    {
                      XPathNavigator navigators_11 = null;
                      if ((navigators_11 = SyncToNavigator(navigators_11, graphics_2.Current)).MoveToAttribute(x.GetAtomizedName(272), x.GetAtomizedName(9)))
                      {
                        // For example, if two "standard" styles each have one child carrying the
                        // attribute, markers_1 holds two nodes in the order visited.
                        markers_1.AddClone(navigators_11);
                      }
                    }
                  }
                }
              }
            }
          }
          // WriteLineJoin receives all collected nodes in one sequence, so how several values are
          // combined is decided inside WriteLineJoin.
          WriteLineJoin(x, markers_1);
        }
      }
      XPathNavigator navigators_12 = null;
      // headEnd is written only if y's marker-type attribute exists and its value is non-empty;
      // otherwise this step writes nothing and control goes to WriteLineTailEnd.
      if ((navigators_12 = SyncToNavigator(navigators_12, y)).MoveToAttribute(x.GetAtomizedName(273), x.GetAtomizedName(9)))
      {
        XPathNavigator navigators_13 = null;
        if ((navigators_13 = SyncToNavigator(navigators_13, y)).MoveToAttribute(x.GetAtomizedName(273), x.GetAtomizedName(9)) && !string.Equals(navigators_13.Value, ""))
        {
          output.WriteStartElement("a", "headEnd", "http://schemas.openxmlformats.org/drawingml/2006/main");
          output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
          output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
          output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
          output.WriteNamespaceDeclaration("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
          output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
          // WriteArrowHeadType writes into the open type attribute, so its text becomes the
          // headEnd type value.
          output.WriteStartAttribute("", "type", "");
          XmlQueryNodeSequence markerTypes_0 = new XmlQueryNodeSequence();
          XPathNavigator navigators_14 = null;
          if ((navigators_14 = SyncToNavigator(navigators_14, y)).MoveToAttribute(x.GetAtomizedName(273), x.GetAtomizedName(9)))
          {
            markerTypes_0.AddClone(navigators_14);
          }
          WriteArrowHeadType(x, markerTypes_0);
          output.WriteEndAttribute();
          XPathNavigator navigators_15 = null;
          // The size step is optional: without this attribute, headEnd holds only the type
          // attribute.
          if ((navigators_15 = SyncToNavigator(navigators_15, y)).MoveToAttribute(x.GetAtomizedName(274), x.GetAtomizedName(9)))
          {
            XPathNavigator navigators_16 = null;
            // The raw measurement string is read before the fragment starts, and it is an empty
            // string when the attribute is missing.
            string measures_0 = !(navigators_16 = SyncToNavigator(navigators_16, y)).MoveToAttribute(x.GetAtomizedName(274), x.GetAtomizedName(9)) ? "" : navigators_16.Value;
            // StartRtfConstruction redirects output into a temporary fragment, so what WriteMeasureUnit writes
            // is not sent to headEnd. EndRtfConstruction is evaluated as an argument, so output is
            // restored before WriteLineEndSize runs.
            x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
            XmlQueryNodeSequence measureNodes_0 = new XmlQueryNodeSequence();
            XPathNavigator navigators_17 = null;
            if ((navigators_17 = SyncToNavigator(navigators_17, y)).MoveToAttribute(x.GetAtomizedName(274), x.GetAtomizedName(9)))
            {
              measureNodes_0.AddClone(navigators_17);
            }
            WriteMeasureUnit(x, measureNodes_0);
            // SubstringBefore cuts the measurement at the first occurrence of the unit text. If
            // WriteMeasureUnit wrote "cm" for "0.3cm", WriteLineEndSize receives "0.3"; if the
            // unit text does not occur, XPath substring-before yields an empty string.
            WriteLineEndSize(x, XsltFunctions.SubstringBefore(measures_0, x.EndRtfConstruction(out output).Value));
          }
          // headEnd is closed after WriteLineEndSize, so anything it writes lands inside headEnd
          // after the type attribute.
          output.WriteEndElement();
        }
      }
      // WriteLineTailEnd runs on every path, whether or not any dash or marker output was produced.
      WriteLineTailEnd(x, y, parentStyle);
    }
  }

  /// <summary>
  /// Writes a p:style element built only from literal values, so every call writes the same markup
  /// into the current output at the point where it is called.
  /// </summary>
  private static void WriteConnectorStyle(XmlQueryRuntime x, XPathNavigator y2, XPathNavigator y1, XPathNavigator x2, XPathNavigator x1, IList<XPathItem> grpFlag, IList<XPathItem> NvPrId, IList<XPathItem> connectorType, IList<XPathItem> shapeCount, IList<XPathItem> fileName)
  {
    XmlQueryOutput output = x.Output;
    output.WriteStartElement("p", "style", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
    // StartElementContentUnchecked ends the attribute and namespace section of the open element so
    // child elements can follow; each element below repeats this pattern before its children.
    output.StartElementContentUnchecked();
    // The four references come in order: lnRef idx 2 with scheme color dk1, fillRef idx 1 with RGB
    // 99ccff, effectRef idx 0 with accent1, and fontRef minor with dk1. Each holds exactly one
    // color child.
    output.WriteStartElement("a", "lnRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttribute("", "idx", "");
    output.WriteString("2");
    output.WriteEndAttribute();
    output.StartElementContentUnchecked();
    {
      output.WriteStartElement("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttribute("", "val", "");
      output.WriteString("dk1");
      output.WriteEndAttribute();
      output.StartElementContentUnchecked();
      {
        // The inner WriteEndElement closes the color element and the following one closes its
        // reference element; the braces only group the code and do not affect nesting.
        output.WriteEndElement();
      }
    }
    output.WriteEndElement();
    output.WriteStartElement("a", "fillRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttribute("", "idx", "");
    output.WriteString("1");
    output.WriteEndAttribute();
    output.StartElementContentUnchecked();
    {
      output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttribute("", "val", "");
      output.WriteString("99ccff");
      output.WriteEndAttribute();
      output.StartElementContentUnchecked();
      {
        output.WriteEndElement();
      }
    }
    output.WriteEndElement();
    output.WriteStartElement("a", "effectRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttribute("", "idx", "");
    output.WriteString("0");
    output.WriteEndAttribute();
    output.StartElementContentUnchecked();
    {
      output.WriteStartElement("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttribute("", "val", "");
      output.WriteString("accent1");
      output.WriteEndAttribute();
      output.StartElementContentUnchecked();
      {
        output.WriteEndElement();
      }
    }
    output.WriteEndElement();
    output.WriteStartElement("a", "fontRef", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteStartAttribute("", "idx", "");
    output.WriteString("minor");
    output.WriteEndAttribute();
    output.StartElementContentUnchecked();
    {
      output.WriteStartElement("a", "schemeClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
      output.WriteStartAttribute("", "val", "");
      output.WriteString("dk1");
      output.WriteEndAttribute();
      output.StartElementContentUnchecked();
      {
        output.WriteEndElement();
      }
    }
    output.WriteEndElement();
    // This final call closes p:style itself, balancing the start element at the top.
    output.WriteEndElement();
  }

  /// <summary>
  /// Writes p:cNvCxnSpPr holding an optional a:stCxn and whatever WriteConnectorEndConnection adds,
  /// then an empty p:nvPr. StartRtfConstruction and EndRtfConstruction bracket each intermediate
  /// value and swap the local output writer, so writes between a start and its end never reach
  /// cNvCxnSpPr.
  /// </summary>
  private static void WriteConnectorConnectionProperties(XmlQueryRuntime x, XPathNavigator y, double xScalingFactor, XPathNavigator y2, XPathNavigator y1, XPathNavigator x2, XPathNavigator x1, IList<XPathItem> grpFlag, IList<XPathItem> NvPrId, IList<XPathItem> connectorType, IList<XPathItem> shapeCount, IList<XPathItem> fileName)
  {
    XmlQueryOutput output = x.Output;
    output.WriteStartElement("p", "cNvCxnSpPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
    // The start shape's preset geometry is obtained by capturing WriteConnectedShapePreset's
    // output in a fragment; the fragment's string value is then used as a geometry name.
    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
    XmlQueryNodeSequence startShapes_0 = new XmlQueryNodeSequence();
    XPathNavigator navigators_0 = null;
    if ((navigators_0 = SyncToNavigator(navigators_0, y)).MoveToAttribute(x.GetAtomizedName(285), x.GetAtomizedName(9)))
    {
      startShapes_0.AddClone(navigators_0);
    }
    // If y lacks the start-shape attribute, WriteConnectedShapePreset receives an empty sequence.
    WriteConnectedShapePreset(x, y, startShapes_0);
    // Ending the fragment restores the writer that is open on cNvCxnSpPr before the end shape's
    // fragment is started.
    XPathNavigator startShapepresetGm_0 = x.EndRtfConstruction(out output);
    // The end shape gets the same treatment, using a different attribute of y.
    x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
    XmlQueryNodeSequence endShapes_0 = new XmlQueryNodeSequence();
    XPathNavigator navigators_1 = null;
    if ((navigators_1 = SyncToNavigator(navigators_1, y)).MoveToAttribute(x.GetAtomizedName(286), x.GetAtomizedName(9)))
    {
      endShapes_0.AddClone(navigators_1);
    }
    WriteConnectedShapePreset(x, y, endShapes_0);
    XPathNavigator endShapepresetGm_0 = x.EndRtfConstruction(out output);
    // Maps the start geometry name to a glue-point count. ellipse, octagon and noSmoking give 8;
    // pentagon, hexagon, cube and parallelogram give 6; triangle, rtTriangle and can give 5; any
    // other name gives 4. For example, "hexagon" yields "6" and "rect" falls through to "4".
    // TextRtfConstruction wraps the string as a navigator so it can be passed on like the other
    // values.
    XPathNavigator maxstartSpgluePointCount_0 = x.TextRtfConstruction(string.Equals(startShapepresetGm_0.Value, "ellipse") ? "8" : string.Equals(startShapepresetGm_0.Value, "octagon") ? "8" : string.Equals(startShapepresetGm_0.Value, "noSmoking") ? "8" : string.Equals(startShapepresetGm_0.Value, "pentagon") ? "6" : string.Equals(startShapepresetGm_0.Value, "hexagon") ? "6" : string.Equals(startShapepresetGm_0.Value, "cube") ? "6" : string.Equals(startShapepresetGm_0.Value, "parallelogram") ? "6" : string.Equals(startShapepresetGm_0.Value, "triangle") ? "5" : string.Equals(startShapepresetGm_0.Value, "rtTriangle") ? "5" : string.Equals(startShapepresetGm_0.Value, "can") ? "5" : "4", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    // This is the same table applied to the end geometry; the two chains must be edited together
    // when a shape's count changes.
    XPathNavigator maxendSpgluePointCount_0 = x.TextRtfConstruction(string.Equals(endShapepresetGm_0.Value, "ellipse") ? "8" : string.Equals(endShapepresetGm_0.Value, "octagon") ? "8" : string.Equals(endShapepresetGm_0.Value, "noSmoking") ? "8" : string.Equals(endShapepresetGm_0.Value, "pentagon") ? "6" : string.Equals(endShapepresetGm_0.Value, "hexagon") ? "6" : string.Equals(endShapepresetGm_0.Value, "cube") ? "6" : string.Equals(endShapepresetGm_0.Value, "parallelogram") ? "6" : string.Equals(endShapepresetGm_0.Value, "triangle") ? "5" : string.Equals(endShapepresetGm_0.Value, "rtTriangle") ? "5" : string.Equals(endShapepresetGm_0.Value, "can") ? "5" : "4", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    XPathNavigator navigators_2 = null;
    // The start and end glue point values are taken as raw attribute strings, empty when the
    // attribute is absent, and wrapped as text fragments.
    XPathNavigator stGluePoint_0 = x.TextRtfConstruction(!(navigators_2 = SyncToNavigator(navigators_2, y)).MoveToAttribute(x.GetAtomizedName(287), x.GetAtomizedName(9)) ? "" : navigators_2.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    XPathNavigator navigators_3 = null;
    XPathNavigator endGluePoint_0 = x.TextRtfConstruction(!(navigators_3 = SyncToNavigator(navigators_3, y)).MoveToAttribute(x.GetAtomizedName(288), x.GetAtomizedName(9)) ? "" : navigators_3.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
    XPathNavigator navigators_4 = null;
    // stCxn is attempted only when y has the start glue point attribute; without it, only the end
    // connection logic runs.
    if ((navigators_4 = SyncToNavigator(navigators_4, y)).MoveToAttribute(x.GetAtomizedName(287), x.GetAtomizedName(9)))
    {
      x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl", out output);
      XPathNavigator navigators_5 = null;
      // WriteConnectedShapeId is given the start-shape attribute's text, and its output is
      // captured, so startShapeId_0 holds the id text it produced.
      WriteConnectedShapeId(x, y, xScalingFactor, x.TextRtfConstruction(!(navigators_5 = SyncToNavigator(navigators_5, y)).MoveToAttribute(x.GetAtomizedName(285), x.GetAtomizedName(9)) ? "" : navigators_5.Value, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
      // EndRtfConstruction restores the real writer before stCxn is opened, so stCxn goes into
      // cNvCxnSpPr and not into the fragment.
      XPathNavigator startShapeId_0 = x.EndRtfConstruction(out output);
      // When the captured id text is empty, stCxn is left out rather than written with an empty
      // id.
      if (!string.Equals(startShapeId_0.Value, ""))
      {
        output.WriteStartElement("a", "stCxn", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteStartAttribute("", "id", "");
        output.WriteString(startShapeId_0.Value);
        output.WriteEndAttribute();
        // WriteStartConnectionSiteIdx runs while stCxn is open, so what it writes goes into stCxn.
        WriteStartConnectionSiteIdx(x, startShapeId_0, endGluePoint_0, stGluePoint_0, maxendSpgluePointCount_0, maxstartSpgluePointCount_0, endShapepresetGm_0, startShapepresetGm_0, y2, y1, x2, x1, grpFlag, NvPrId, connectorType, shapeCount, fileName);
        output.WriteEndElement();
      }
    }
    // WriteConnectorEndConnection runs after stCxn is closed but before cNvCxnSpPr is closed, so its output stays inside
    // cNvCxnSpPr. Its arguments follow xc's own parameter order, which differs from xf's.
    WriteConnectorEndConnection(x, y, xScalingFactor, endGluePoint_0, stGluePoint_0, maxendSpgluePointCount_0, maxstartSpgluePointCount_0, endShapepresetGm_0, startShapepresetGm_0, fileName, shapeCount, connectorType, NvPrId, grpFlag, x1, x2, y1, y2);
    output.WriteEndElement();
    // nvPr follows cNvCxnSpPr as a sibling and is written with no content.
    output.WriteStartElement("p", "nvPr", "http://schemas.openxmlformats.org/presentationml/2006/main");
    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
    output.WriteEndElement();
  }

  /// <summary>
  /// Passes everything to WriteEndConnection, reordering the arguments to xd's parameter order: y2, y1, x2, x1, and
  /// then grpFlag through fileName.
  /// </summary>
  private static void WriteConnectorEndConnection(XmlQueryRuntime x, XPathNavigator y, double xScalingFactor, XPathNavigator endGluePoint, XPathNavigator stGluePoint, XPathNavigator maxendSpgluePoint_count, XPathNavigator maxstartSpgluePoint_count, XPathNavigator endShapepreset_Geometry, XPathNavigator startShapepreset_Geometry, IList<XPathItem> fileName, IList<XPathItem> shapeCount, IList<XPathItem> connectorType, IList<XPathItem> NvPrId, IList<XPathItem> grpFlag, XPathNavigator x1, XPathNavigator x2, XPathNavigator y1, XPathNavigator y2)
  {
    XmlQueryOutput output = x.Output;
    // This wrapper writes nothing itself; all of its output comes from WriteEndConnection.
    WriteEndConnection(x, y, xScalingFactor, endGluePoint, stGluePoint, maxendSpgluePoint_count, maxstartSpgluePoint_count, endShapepreset_Geometry, startShapepreset_Geometry, y2, y1, x2, x1, grpFlag, NvPrId, connectorType, shapeCount, fileName);
  }
}
