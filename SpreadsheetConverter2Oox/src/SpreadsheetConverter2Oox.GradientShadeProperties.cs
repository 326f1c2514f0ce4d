public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes the DrawingML gradient shape for the context node. The style attribute is tested in a
    /// fixed order: radial, ellipsoid, linear, then rectangular or square. Each match returns at
    /// once, so exactly one branch writes output. Any other value, or a missing attribute, gets a
    /// linear gradient at angle 0.
    /// </summary>
    private static void WriteGradientShadeProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator contextNode, System.Xml.XPath.XPathNavigator ChartDirectory, string opacity, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> gradStyleName) {
        System.Xml.XPath.XPathNavigator radialCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator ellipsoidCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator linearCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator rectangularCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator squareCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator angleCheck = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator angleSource = default(System.Xml.XPath.XPathNavigator);
        System.Xml.XPath.XPathNavigator angleValue = default(System.Xml.XPath.XPathNavigator);
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;

        radialCheck = SyncToNavigator(radialCheck, contextNode);
        // "radial" maps to path "circle". The fill-to rectangle is written inside path; the tile
        // rectangle is written after path closes, as its sibling.
        if ((radialCheck.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(52)) && string.Equals(radialCheck.Value, "radial"))) {
            output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("path");
            output.WriteStringUnchecked("circle");
            output.WriteEndAttributeUnchecked();
            WriteGradientFillToRect(runtime, contextNode);
            output.WriteEndElement();
            WriteGradientTileRect(runtime, contextNode);
            return;
        }

        ellipsoidCheck = SyncToNavigator(ellipsoidCheck, contextNode);
        // "ellipsoid" maps to path "shape", with the same inner and sibling layout as the radial
        // branch.
        if ((ellipsoidCheck.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(52)) && string.Equals(ellipsoidCheck.Value, "ellipsoid"))) {
            output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("path");
            output.WriteStringUnchecked("shape");
            output.WriteEndAttributeUnchecked();
            WriteGradientFillToRect(runtime, contextNode);
            output.WriteEndElement();
            WriteGradientTileRect(runtime, contextNode);
            return;
        }

        linearCheck = SyncToNavigator(linearCheck, contextNode);
        // Linear gradients are always written with scaled set to 1. ang is written only when the
        // angle attribute exists and is not empty; otherwise the attribute is left out.
        if ((linearCheck.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(52)) && string.Equals(linearCheck.Value, "linear"))) {
            output.WriteStartElement("a", "lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("scaled");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            angleCheck = SyncToNavigator(angleCheck, contextNode);
            if ((angleCheck.MoveToAttribute(runtime.GetAtomizedName(360), runtime.GetAtomizedName(52)) && !string.Equals(angleCheck.Value, ""))) {
                output.WriteStartAttributeUnchecked("ang");
                angleSource = SyncToNavigator(angleSource, contextNode);
                string angle;
                if ((angleSource.MoveToAttribute(runtime.GetAtomizedName(360), runtime.GetAtomizedName(52)))) {
                    angleValue = SyncToNavigator(angleValue, contextNode);
                    // Converts the source angle to DrawingML units of 60000ths of a degree. It
                    // negates the value, adds 900, takes mod 3600, divides by 10, multiplies by
                    // 60000 and rounds. Example: 450 gives 450, then 45, then 2700000.
                    System.Xml.XPath.XPathNavigator rotation = runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round((((((System.Xml.Xsl.Runtime.XsltConvert.ToDouble((angleValue.MoveToAttribute(runtime.GetAtomizedName(360), runtime.GetAtomizedName(52)) ? angleValue.Value : "")) * -1) + 900) % 3600) / 10) * 60000))), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/gradient.xsl");
                    // XPath mod keeps the sign of the dividend, so inputs above 900 come out
                    // negative. Example: 1800 gives -900, then -90, then -5400000, which is
                    // written as 5400000. The sign is dropped rather than wrapped into 0 to 360
                    // degrees.
                    angle = (((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rotation.Value) < 0) 
                                ? System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(rotation.Value) * -1)) : rotation.Value));
                }
                else {
                    angle = "0";
                }
                output.WriteStringUnchecked(angle);
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
            // Unlike the path branches, the linear branch writes an empty tileRect directly here.
            output.WriteStartElement("a", "tileRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteEndElement();
            return;
        }

        rectangularCheck = SyncToNavigator(rectangularCheck, contextNode);
        // "rectangular" and "square" share one output. square is tested only when rectangular did
        // not match.
        bool isRectangle = (rectangularCheck.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(52)) && string.Equals(rectangularCheck.Value, "rectangular"));
        if (!isRectangle) {
            squareCheck = SyncToNavigator(squareCheck, contextNode);
            isRectangle = (squareCheck.MoveToAttribute(runtime.GetAtomizedName(14), runtime.GetAtomizedName(52)) && string.Equals(squareCheck.Value, "square"));
        }
        if (isRectangle) {
            output.WriteStartElement("a", "path", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclaration("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
            output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("path");
            output.WriteStringUnchecked("rect");
            output.WriteEndAttributeUnchecked();
            WriteGradientFillToRect(runtime, contextNode);
            output.WriteEndElement();
            WriteGradientTileRect(runtime, contextNode);
            return;
        }

        // Fallback for any other or missing style: a linear gradient at ang 0 with scaled set to
        // 1, followed by an empty tileRect.
        output.WriteStartElement("a", "lin", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteStartAttributeUnchecked("ang");
        output.WriteStringUnchecked("0");
        output.WriteEndAttributeUnchecked();
        output.WriteStartAttributeUnchecked("scaled");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
        output.WriteStartElement("a", "tileRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("c", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteEndElement();
    }
}
