/*
 * Writes ODF graphic styles for the shapes and connectors that are direct children of one
 * slide-tree node, then repeats the same work for each group child. Each shape gets a style:style
 * element of family graphic with parent standard, whose graphic-properties come from the fill,
 * line, text-transparency and shadow-colour writers, plus gradient colours when a gradient-stop
 * path exists. A paragraph-properties element carrying the writing mode is added when the shape's
 * text has the needed attribute. Connector styles hold only line and text-transparency properties.
 * Style names combine a slice of the slide id, the group id string and a 1-based counter kept
 * separately for shapes and connectors.
 */
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf
{
    /// <summary>
    /// Scans the children of context, in the order shapes, then connectors, then groups, so a
    /// group's styles come after every style of its parent level in the output; SlideId supplies
    /// the slide part of each name and grID is inserted unchanged into every name built here.
    /// </summary>
    private static void CreateGraphicsStyles(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context, System.Xml.XPath.XPathNavigator SlideId, string grID)
    {
        // Every iterator is declared once and re-aimed with Create before each pass, so one
        // variable serves every shape and every nesting level of the loops below.
        System.Xml.Xsl.Runtime.ElementContentIterator shapeIterator = default(ElementContentIterator);
        // These sequences are recycled with CreateOrReuse on each pass; each ends up holding a
        // single empty-string value passed as an argument.
        System.Xml.Xsl.Runtime.XmlQueryItemSequence fillParameter1 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence fillParameter2 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence fillParameter3 = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence lineParameter = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence textParameter = null;
        System.Xml.Xsl.Runtime.ElementContentIterator fillIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator gradientIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator gradientStopIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator shadowFillIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator shadowGradientIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator shadowEffectIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator textBoxIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator textIterator = default(ElementContentIterator);
        System.Xml.XPath.XPathNavigator writingModeCheckNavigator = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence writingModes = null;
        System.Xml.Xsl.Runtime.ElementContentIterator writingModeTextBoxIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.ElementContentIterator writingModeTextIterator = default(ElementContentIterator);
        System.Xml.XPath.XPathNavigator writingModeNavigator = null;
        System.Xml.Xsl.Runtime.ElementContentIterator connectorIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryItemSequence connectorLineParameter = null;
        System.Xml.Xsl.Runtime.XmlQueryItemSequence connectorTextParameter = null;
        System.Xml.Xsl.Runtime.ElementContentIterator groupIterator = default(ElementContentIterator);
        System.Xml.Xsl.Runtime.XmlQueryOutput _output = runtime.Output;
        // Counts matched shape children only, so the first shape gets 1; connectors use their own
        // counter below.
        int shapePosition = 0;
        shapeIterator.Create(context, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
        System.Xml.XPath.XPathNavigator shapeStyleName;
        while(true)
        {
            if (!shapeIterator.MoveNext())
            {
                break;
            }
            shapePosition++;
            // XPath substring with start 6 and length len-9 keeps characters 6 to len-4 (1-based),
            // dropping the first five and last four; for a 12-character value "abcdeXYZ.ext" that
            // gives "XYZ", and a value of nine characters or fewer gives an empty slice. The
            // position goes through a double, which for whole numbers prints as "1", "2" and so
            // on, so shape 3 with grID "g" is named "slideXYZg3".
            shapeStyleName = runtime.TextRtfConstruction(string.Concat("slide", System.Xml.Xsl.Runtime.XsltFunctions.Substring(SlideId.Value, 6D, (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(SlideId.Value.Length) - 9D)), grID, System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(shapePosition))), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl");
            // This style element stays open until after the optional paragraph-properties, so
            // everything written up to the final WriteEndElement of this loop becomes its content.
            _output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            _output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            _output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            _output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
            _output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
            _output.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
            // Each style gets the same family and parent; only the name differs between shapes.
            _output.WriteStartAttributeUnchecked("style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked("graphic");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("style", "parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked("standard");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked(shapeStyleName.Value);
            _output.WriteEndAttributeUnchecked();
            // Opened here and closed after the shadow messages; all writer calls in between put
            // their output inside graphic-properties.
            _output.WriteStartElement("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            // The fill writer is given three one-item empty-string sequences and an empty string
            // as its remaining arguments.
            fillParameter1 = XmlQueryItemSequence.CreateOrReuse(fillParameter1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            fillParameter2 = XmlQueryItemSequence.CreateOrReuse(fillParameter2, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            string fillParameter4 = "";
            fillParameter3 = XmlQueryItemSequence.CreateOrReuse(fillParameter3, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            PresentationConverter2Odf.WriteOdfFillStyle(runtime, shapeIterator.Current, fillParameter1, fillParameter2, fillParameter4, fillParameter3);
            lineParameter = XmlQueryItemSequence.CreateOrReuse(lineParameter, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            PresentationConverter2Odf.WriteOdfLineStyle(runtime, shapeIterator.Current, lineParameter);
            textParameter = XmlQueryItemSequence.CreateOrReuse(textParameter, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            PresentationConverter2Odf.WriteTransparencyForText(runtime, shapeIterator.Current, textParameter);
            // Shadow colours are written for every shape, unconditionally.
            PresentationConverter2Odf.Create03ColorsOfShadowShape(runtime, shapeIterator.Current);

            // Existence test over a three-step child path; both loops stop at the first gradient
            // stop found, so Create13ColorsOfRectangle runs at most once per shape however many
            // stops exist.
            bool hasGradientStops = false;
            fillIterator.Create(shapeIterator.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
            while (!hasGradientStops && fillIterator.MoveNext())
            {
                gradientIterator.Create(fillIterator.Current, runtime.GetAtomizedName(112), runtime.GetAtomizedName(12));
                while (!hasGradientStops && gradientIterator.MoveNext())
                {
                    gradientStopIterator.Create(gradientIterator.Current, runtime.GetAtomizedName(113), runtime.GetAtomizedName(12));
                    hasGradientStops = gradientStopIterator.MoveNext();
                }
            }
            if (hasGradientStops)
            {
                PresentationConverter2Odf.Create13ColorsOfRectangle(runtime, shapeIterator.Current);
            }

            // Walks the same first two steps as the gradient test but looks for a different
            // third-step element; finding one triggers the inner-shadow message.
            bool hasShadowEffect = false;
            shadowFillIterator.Create(shapeIterator.Current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
            while (!hasShadowEffect && shadowFillIterator.MoveNext())
            {
                shadowGradientIterator.Create(shadowFillIterator.Current, runtime.GetAtomizedName(112), runtime.GetAtomizedName(12));
                while (!hasShadowEffect && shadowGradientIterator.MoveNext())
                {
                    shadowEffectIterator.Create(shadowGradientIterator.Current, runtime.GetAtomizedName(246), runtime.GetAtomizedName(12));
                    hasShadowEffect = shadowEffectIterator.MoveNext();
                }
            }
            if (hasShadowEffect)
            {
                runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.oox2odf.shapesTypeInnerShadow", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl")));
            }
            // Sent for every shape, whether or not the inner-shadow test matched; messages go
            // through the runtime and write nothing to _output.
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.oox2odf.shapesTypeOuterShadow", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl")));
            // Closes graphic-properties before paragraph-properties, which is written as its
            // sibling inside the same style.
            _output.WriteEndElement();

            // First pass only checks that at least one text node carries the attribute, stopping
            // at the first hit; the values are gathered in a second, full pass.
            bool hasWritingMode = false;
            textBoxIterator.Create(shapeIterator.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
            while (!hasWritingMode && textBoxIterator.MoveNext())
            {
                textIterator.Create(textBoxIterator.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(12));
                while (!hasWritingMode && textIterator.MoveNext())
                {
                    writingModeCheckNavigator = SyncToNavigator(writingModeCheckNavigator, textIterator.Current);
                    hasWritingMode = writingModeCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(9));
                }
            }
            if (hasWritingMode)
            {
                // The attribute is opened before any content; WriteWritingModeValues writes its
                // value, and StartElementContentUnchecked then ends the attribute section, leaving
                // an element with this single attribute and no children.
                _output.WriteStartElementUnchecked("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                _output.WriteStartAttributeUnchecked("style", "writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                // CreateOrReuse empties the sequence left from the previous shape, so only this
                // shape's attributes reach WriteWritingModeValues.
                writingModes = XmlQueryNodeSequence.CreateOrReuse(writingModes);
                XmlQueryNodeSequence writingModeBuilder = writingModes;
                writingModeTextBoxIterator.Create(shapeIterator.Current, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                while (writingModeTextBoxIterator.MoveNext())
                {
                    writingModeTextIterator.Create(writingModeTextBoxIterator.Current, runtime.GetAtomizedName(20), runtime.GetAtomizedName(12));
                    while (writingModeTextIterator.MoveNext())
                    {
                        // Unlike the first pass, this loop does not stop early, so it visits every
                        // text node of every text box.
                        writingModeNavigator = SyncToNavigator(writingModeNavigator, writingModeTextIterator.Current);
                        if (writingModeNavigator.MoveToAttribute(runtime.GetAtomizedName(21), runtime.GetAtomizedName(9)))
                        {
                            // AddClone stores a copy of the attribute position, which lets the
                            // same navigator be moved again for the next text node.
                            writingModeBuilder.AddClone(writingModeNavigator);
                            writingModeBuilder = writingModes;
                        }
                    }
                }
                // Receives every matching attribute of the shape in the order visited, which can
                // be more than one value when several text nodes carry it.
                PresentationConverter2Odf.WriteWritingModeValues(runtime, writingModes);
                _output.WriteEndAttributeUnchecked();
                _output.StartElementContentUnchecked();
                _output.WriteEndElementUnchecked("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            }
            // Closes the style:style opened for this shape.
            _output.WriteEndElement();
        }
        // Starts at 0 for each call, so the first connector is 1; the "Line" infix keeps these
        // names apart from shape names with the same number, e.g. "slideXYZgLine1" versus
        // "slideXYZg1".
        int linePosition = 0;
        connectorIterator.Create(context, runtime.GetAtomizedName(247), runtime.GetAtomizedName(1));
        while(true)
        {
            if (!connectorIterator.MoveNext())
            {
                break;
            }
            linePosition++;
            System.Xml.XPath.XPathNavigator lineStyleName = runtime.TextRtfConstruction(string.Concat("slide", System.Xml.Xsl.Runtime.XsltFunctions.Substring(SlideId.Value, 6D, (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(SlideId.Value.Length) - 9D)), grID, "Line", System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(linePosition))), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl");
            _output.WriteStartElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            _output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            _output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            _output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            _output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            _output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
            _output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
            _output.WriteNamespaceDeclarationUnchecked("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
            _output.WriteStartAttributeUnchecked("style", "family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked("graphic");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("style", "parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked("standard");
            _output.WriteEndAttributeUnchecked();
            _output.WriteStartAttributeUnchecked("style", "name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            _output.WriteStringUnchecked(lineStyleName.Value);
            _output.WriteEndAttributeUnchecked();
            // Connector styles get only line and text-transparency properties: no fill, shadow,
            // gradient or writing mode.
            _output.WriteStartElement("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            connectorLineParameter = XmlQueryItemSequence.CreateOrReuse(connectorLineParameter, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            PresentationConverter2Odf.WriteOdfLineStyle(runtime, connectorIterator.Current, connectorLineParameter);
            connectorTextParameter = XmlQueryItemSequence.CreateOrReuse(connectorTextParameter, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            PresentationConverter2Odf.WriteTransparencyForText(runtime, connectorIterator.Current, connectorTextParameter);
            // Closes graphic-properties; the next call closes the connector's style:style.
            _output.WriteEndElement();
            _output.WriteEndElement();
        }
        // Groups are handled only after all shapes and connectors at this level, so their styles
        // follow in the output.
        groupIterator.Create(context, runtime.GetAtomizedName(248), runtime.GetAtomizedName(1));
        while(true)
        {
            if (!groupIterator.MoveNext())
            {
                break;
            }
            // Recurses with the same SlideId and a new grID of "grp" plus the generated id of the
            // group node, so the outer grID is not carried into nested names. The counters restart
            // at 0 in the nested call; names stay distinct between groups because generate-id
            // gives each node its own id. Recursion depth follows group nesting depth.
            PresentationConverter2Odf.CreateGraphicsStyles(runtime, groupIterator.Current, SlideId, string.Concat("grp", runtime.GenerateId(groupIterator.Current)));
        }
    }
}
