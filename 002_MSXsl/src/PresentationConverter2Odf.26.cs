using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes one draw:page for the slide part at slidePath ("ppt/slides/slide2.xml"), named after
    /// slideName ("slide2.xml"), on the master page of its layout's master, holding one frame per
    /// shape of its shape tree with the shape's text. slideType is "S" for a slide.
    /// </summary>
    private static void InsertSlide(XmlQueryRuntime runtime, IList<XPathItem> slidePath, IList<XPathItem> slideName, IList<XPathItem> slideType) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator slideIterator = default(ElementContentIterator);
        ElementContentIterator slideDataIterator = default(ElementContentIterator);
        ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
        string fileName = XsltConvert.ToString(slideName);
        XPathNavigator slide = runtime.ExternalContext.GetDataSource(XsltConvert.ToString(slidePath), OdfBaseUri);
        if (slide == null) {
            return;
        }
        XPathNavigator slideId = runtime.TextRtfConstruction(fileName, OdfBaseUri);
        output.WriteStartElement("draw", "page", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // "slide2.xml" gives the page name "page2".
        WriteOdfAttribute(output, "draw", "name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat("page", SlideNumber(fileName)));
        WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "dp1");
        WriteOdfAttribute(output, "draw", "master-page-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", SlideMasterPageName(runtime, fileName));
        slideIterator.Create(slide, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        while (slideIterator.MoveNext()) {
            slideDataIterator.Create(slideIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
            while (slideDataIterator.MoveNext()) {
                shapeTreeIterator.Create(slideDataIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(1));
                while (shapeTreeIterator.MoveNext()) {
                    WriteSlideShapes(runtime, shapeTreeIterator.Current, slideId, "");
                }
            }
            WriteSlideTiming(runtime, slideIterator.Current, XsltConvert.ToDouble(SlideNumber(fileName)));
        }
        output.WriteEndElement();
    }

    // "slide2.xml" gives "2".
    private static string SlideNumber(string slideFileName) {
        return XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(slideFileName, "slide"), ".xml");
    }

    /// <summary>
    /// The animations of a slide (p:timing/p:tnLst/p:par/p:cTn/p:childTnLst/p:seq, the main
    /// sequence): a timing root holding the main sequence, with one group per click (co), each on
    /// the shapes' draw:id "sldraw" slide "an" shape id.
    /// </summary>
    private static void WriteSlideTiming(XmlQueryRuntime runtime, XPathNavigator slide, double slideNo) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator timingIterator = default(ElementContentIterator);
        ElementContentIterator listIterator = default(ElementContentIterator);
        List<XPathNavigator> groups = new List<XPathNavigator>();
        timingIterator.Create(slide, runtime.GetAtomizedName(372), runtime.GetAtomizedName(1));
        while (timingIterator.MoveNext()) {
            listIterator.Create(timingIterator.Current, runtime.GetAtomizedName(373), runtime.GetAtomizedName(1));
            while (listIterator.MoveNext()) {
                foreach (XPathNavigator group in AnimPath(runtime, listIterator.Current, CustomAnim.Par, CustomAnim.CTn, CustomAnim.ChildTnLst, 374, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par)) {
                    groups.Add(group.Clone());
                }
            }
        }
        if (groups.Count == 0) {
            return;
        }
        output.WriteStartElement("anim", "par", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        WriteOdfAttribute(output, "presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "timing-root");
        output.WriteStartElement("anim", "seq", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
        WriteOdfAttribute(output, "presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", "main-sequence");
        foreach (XPathNavigator group in groups) {
            // The preset of the group's first effect gives the animation type.
            string presetId = AnimFindAttribute(runtime, AnimPath(runtime, group, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par, CustomAnim.CTn), 355, value => true) ?? "0";
            co(runtime, group, runtime.TextRtfConstruction(presetId, CustomAnim.BaseUri), slideNo);
        }
        output.WriteEndElement();
        output.WriteEndElement();
    }

    /// <summary>
    /// The shapes of a shape tree or group, counted as CreateGraphicsStyles counts them so that each
    /// frame names its own graphic style: shapes, then connectors, then groups (as draw:g).
    /// </summary>
    private static void WriteSlideShapes(XmlQueryRuntime runtime, XPathNavigator shapeTree, XPathNavigator slideId, string grID) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator shapeIterator = default(ElementContentIterator);
        ElementContentIterator textBodyIterator = default(ElementContentIterator);
        ElementContentIterator connectorIterator = default(ElementContentIterator);
        ElementContentIterator groupIterator = default(ElementContentIterator);
        int position = 0;
        shapeIterator.Create(shapeTree, runtime.GetAtomizedName(4), runtime.GetAtomizedName(1));
        while (shapeIterator.MoveNext()) {
            position++;
            XPathNavigator shape = shapeIterator.Current;
            string placeholder = PlaceholderType(runtime, shape);
            string presentationClass = placeholder == null ? null : PresentationClass(placeholder);
            output.WriteStartElement("draw", "frame", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", ShapeStyleName(slideId, grID, "", position));
            string shapeId = ShapeId(runtime, shape);
            if (shapeId != null) {
                // The target name of the slide's animations (AnimWriteEffect).
                WriteOdfAttribute(output, "draw", "id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat("sldraw", SlideNumber(slideId.Value), "an", shapeId));
            }
            textBodyIterator.Create(shape, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
            bool hasText = textBodyIterator.MoveNext();
            if (hasText) {
                WriteOdfAttribute(output, "presentation", "style-name", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", ShapeStyleName(slideId, grID, "pr", position));
            }
            WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
            if (presentationClass != null) {
                WriteOdfAttribute(output, "presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", presentationClass);
            }
            WriteShapeGeometry(runtime, shape, presentationClass);
            output.WriteStartElement("draw", "text-box", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            if (hasText) {
                WriteTextBody(runtime, textBodyIterator.Current);
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        connectorIterator.Create(shapeTree, runtime.GetAtomizedName(247), runtime.GetAtomizedName(1));
        position = 0;
        while (connectorIterator.MoveNext()) {
            position++;
            WriteConnector(runtime, connectorIterator.Current, ShapeStyleName(slideId, grID, "Line", position));
        }
        groupIterator.Create(shapeTree, runtime.GetAtomizedName(248), runtime.GetAtomizedName(1));
        while (groupIterator.MoveNext()) {
            output.WriteStartElement("draw", "g", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            WriteSlideShapes(runtime, groupIterator.Current, slideId, string.Concat("grp", runtime.GenerateId(groupIterator.Current)));
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// One text:p per a:p, in the paragraph style of its a:pPr; runs write their text through af, in
    /// a text:span of the style of their a:rPr; a:br is a line break; a slide number field becomes
    /// text:page-number, a date field text:date in the data style that cm names.
    /// </summary>
    private static void WriteTextBody(XmlQueryRuntime runtime, XPathNavigator textBody) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator paragraphIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        paragraphIterator.Create(textBody, runtime.GetAtomizedName(11), runtime.GetAtomizedName(12));
        while (paragraphIterator.MoveNext()) {
            output.WriteStartElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            propertiesIterator.Create(paragraphIterator.Current, runtime.GetAtomizedName(18), runtime.GetAtomizedName(12));
            if (propertiesIterator.MoveNext()) {
                WriteOdfAttribute(output, "text", "style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", string.Concat("P", runtime.GenerateId(propertiesIterator.Current)));
            }
            // af writes its text unchecked: the paragraph's content must have started.
            output.StartElementContentUnchecked();
            XPathNavigator child = paragraphIterator.Current.Clone();
            if (child.MoveToFirstChild()) {
                do {
                    if (child.NodeType != XPathNodeType.Element || child.NamespaceURI != runtime.GetAtomizedName(12)) {
                        continue;
                    }
                    if (child.LocalName == runtime.GetAtomizedName(330) || child.LocalName == runtime.GetAtomizedName(332)) {
                        WriteTextRun(runtime, child);
                    }
                    else if (child.LocalName == runtime.GetAtomizedName(331)) {
                        output.WriteStartElement("text", "line-break", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output.WriteEndElement();
                    }
                } while (child.MoveToNext());
            }
            output.WriteEndElement();
        }
    }

    private static void WriteTextRun(XmlQueryRuntime runtime, XPathNavigator run) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator type = null;
        string fieldType = "";
        if (run.LocalName == runtime.GetAtomizedName(332)) {
            type = SyncToNavigator(type, run);
            if (type.MoveToAttribute(runtime.GetAtomizedName(8), runtime.GetAtomizedName(9))) {
                fieldType = type.Value;
            }
        }
        propertiesIterator.Create(run, runtime.GetAtomizedName(73), runtime.GetAtomizedName(12));
        bool hasSpan = propertiesIterator.MoveNext();
        if (hasSpan) {
            output.WriteStartElement("text", "span", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            WriteOdfAttribute(output, "text", "style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0", string.Concat("T", runtime.GenerateId(propertiesIterator.Current)));
            output.StartElementContentUnchecked();
        }
        if (fieldType == "slidenum") {
            output.WriteStartElement("text", "page-number", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.StartElementContentUnchecked();
            af(runtime, run);
            output.WriteEndElement();
        }
        else if (fieldType.StartsWith("datetime")) {
            output.WriteStartElement("text", "date", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteStartAttribute("style", "data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            cm(runtime, XmlQueryNodeSequence.CreateOrReuse(null, type.Clone()));
            output.WriteEndAttribute();
            output.StartElementContentUnchecked();
            af(runtime, run);
            output.WriteEndElement();
        }
        else {
            af(runtime, run);
        }
        if (hasSpan) {
            output.WriteEndElement();
        }
    }

    // p:nvSpPr/p:cNvPr/@id of a shape, or null.
    private static string ShapeId(XmlQueryRuntime runtime, XPathNavigator shape) {
        ElementContentIterator nonVisualIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        nonVisualIterator.Create(shape, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
        while (nonVisualIterator.MoveNext()) {
            propertiesIterator.Create(nonVisualIterator.Current, runtime.GetAtomizedName(158), runtime.GetAtomizedName(1));
            while (propertiesIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, propertiesIterator.Current);
                if (attribute.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(9))) {
                    return attribute.Value;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The type of a shape's placeholder (p:nvSpPr/p:nvPr/p:ph/@type), "body" for a placeholder
    /// without a type, null for a shape that is no placeholder.
    /// </summary>
    private static string PlaceholderType(XmlQueryRuntime runtime, XPathNavigator shape) {
        ElementContentIterator nonVisualIterator = default(ElementContentIterator);
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator placeholderIterator = default(ElementContentIterator);
        XPathNavigator type = null;
        nonVisualIterator.Create(shape, runtime.GetAtomizedName(5), runtime.GetAtomizedName(1));
        while (nonVisualIterator.MoveNext()) {
            propertiesIterator.Create(nonVisualIterator.Current, runtime.GetAtomizedName(6), runtime.GetAtomizedName(1));
            while (propertiesIterator.MoveNext()) {
                placeholderIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(7), runtime.GetAtomizedName(1));
                while (placeholderIterator.MoveNext()) {
                    type = SyncToNavigator(type, placeholderIterator.Current);
                    return type.MoveToAttribute(runtime.GetAtomizedName(8), runtime.GetAtomizedName(9)) ? type.Value : "body";
                }
            }
        }
        return null;
    }

    /// <summary>The presentation:class of a placeholder type.</summary>
    private static string PresentationClass(string placeholderType) {
        switch (placeholderType) {
            case "title":
            case "ctrTitle":
                return "title";
            case "subTitle":
                return "subtitle";
            case "dt":
                return "date-time";
            case "ftr":
                return "footer";
            case "sldNum":
                return "page-number";
            case "hdr":
                return "header";
            case "pic":
                return "graphic";
            case "chart":
                return "chart";
            case "tbl":
                return "table";
            case "obj":
                return "object";
            default:
                return "outline";
        }
    }

    /// <summary>
    /// The position and size of a shape: those of its p:spPr/a:xfrm through eh, or, for a shape that
    /// takes them from its layout, the place that the standard layouts (fx) give its class.
    /// </summary>
    private static void WriteShapeGeometry(XmlQueryRuntime runtime, XPathNavigator shape, string presentationClass) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        bool hasTransform = false;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (!hasTransform && propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            hasTransform = transformIterator.MoveNext();
        }
        if (hasTransform) {
            eh(runtime, shape);
            return;
        }
        string[] geometry;
        switch (presentationClass) {
            case "title":
                geometry = new string[] { "2.058cm", "1.743cm", "23.912cm", "3.507cm" };
                break;
            case "footer":
                geometry = new string[] { "8.683cm", "17.655cm", "8.038cm", "1.013cm" };
                break;
            case "date-time":
                geometry = new string[] { "1.27cm", "17.655cm", "5.927cm", "1.013cm" };
                break;
            case "page-number":
                geometry = new string[] { "18.203cm", "17.655cm", "5.927cm", "1.013cm" };
                break;
            default:
                geometry = new string[] { "2.058cm", "5.838cm", "23.912cm", "13.23cm" };
                break;
        }
        WriteOdfAttribute(output, "svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[0]);
        WriteOdfAttribute(output, "svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[1]);
        WriteOdfAttribute(output, "svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[2]);
        WriteOdfAttribute(output, "svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", geometry[3]);
    }

    /// <summary>A connector as a draw:line from the offset of its a:xfrm to the far corner, flips applied.</summary>
    private static void WriteConnector(XmlQueryRuntime runtime, XPathNavigator connector, string styleName) {
        XmlQueryOutput output = runtime.Output;
        double x = XfrmValue(runtime, connector, 182, 225);
        double y = XfrmValue(runtime, connector, 182, 226);
        double cx = XfrmValue(runtime, connector, 239, 240);
        double cy = XfrmValue(runtime, connector, 239, 241);
        bool flipH = XfrmFlag(runtime, connector, 237);
        bool flipV = XfrmFlag(runtime, connector, 238);
        output.WriteStartElement("draw", "line", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        WriteOdfAttribute(output, "draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", styleName);
        WriteOdfAttribute(output, "draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "layout");
        WriteOdfAttribute(output, "svg", "x1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipH ? x + cx : x)));
        WriteOdfAttribute(output, "svg", "y1", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipV ? y + cy : y)));
        WriteOdfAttribute(output, "svg", "x2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipH ? x : x + cx)));
        WriteOdfAttribute(output, "svg", "y2", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", EmuToCentimetres(runtime, XsltConvert.ToString(flipV ? y : y + cy)));
        output.WriteStartElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteEndElement();
        output.WriteEndElement();
    }

    // p:spPr/a:xfrm/<child>/@<attribute> as a number, 0 when absent.
    private static double XfrmValue(XmlQueryRuntime runtime, XPathNavigator shape, int child, int attribute) {
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        ElementContentIterator childIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            while (transformIterator.MoveNext()) {
                childIterator.Create(transformIterator.Current, runtime.GetAtomizedName(child), runtime.GetAtomizedName(12));
                while (childIterator.MoveNext()) {
                    value = SyncToNavigator(value, childIterator.Current);
                    if (value.MoveToAttribute(runtime.GetAtomizedName(attribute), runtime.GetAtomizedName(9))) {
                        return XsltConvert.ToDouble(value.Value);
                    }
                }
            }
        }
        return 0d;
    }

    // p:spPr/a:xfrm/@<attribute> is "1" or "true".
    private static bool XfrmFlag(XmlQueryRuntime runtime, XPathNavigator shape, int attribute) {
        ElementContentIterator propertiesIterator = default(ElementContentIterator);
        ElementContentIterator transformIterator = default(ElementContentIterator);
        XPathNavigator value = null;
        propertiesIterator.Create(shape, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
        while (propertiesIterator.MoveNext()) {
            transformIterator.Create(propertiesIterator.Current, runtime.GetAtomizedName(181), runtime.GetAtomizedName(12));
            while (transformIterator.MoveNext()) {
                value = SyncToNavigator(value, transformIterator.Current);
                if (value.MoveToAttribute(runtime.GetAtomizedName(attribute), runtime.GetAtomizedName(9))) {
                    return value.Value == "1" || value.Value == "true";
                }
            }
        }
        return false;
    }

    /// <summary>An EMU length as centimetres with up to three decimals ("914400" gives "2.54cm").</summary>
    private static string EmuToCentimetres(XmlQueryRuntime runtime, string emu) {
        double value = XsltConvert.ToDouble(emu);
        if (double.IsNaN(value)) {
            value = 0d;
        }
        string number = runtime.XsltFunctions.FormatNumberStatic(value / 360000d, amc(runtime));
        // "#.###" leaves nothing before the separator for |value| < 1 and nothing at all for 0.
        if (number.Length == 0 || number == "-") {
            number = "0";
        }
        else if (number[0] == '.') {
            number = "0" + number;
        }
        else if (number.StartsWith("-.")) {
            number = "-0" + number.Substring(1);
        }
        return string.Concat(number, "cm");
    }
}
