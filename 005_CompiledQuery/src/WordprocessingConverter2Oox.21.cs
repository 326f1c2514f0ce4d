using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;

public static partial class WordprocessingConverter2Oox {

    private static void ot(XmlQueryRuntime runtime, XPathNavigator context, IList<XPathNavigator> cellProp) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartElement("w", "tcBorders", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        string[] sides = { "top", "left", "bottom", "right" };

        XPathNavigator borderNavigator = null;
        bool hasBorder = false;
        for (int i = 0; i < cellProp.Count; i++) {
            borderNavigator = SyncToNavigator(borderNavigator, cellProp[i]);
            if (borderNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) {
                hasBorder = true;
                break;
            }
        }

        if (hasBorder) {
            foreach (string side in sides) {
                XmlQueryNodeSequence borders = new XmlQueryNodeSequence();
                XPathNavigator sideNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    sideNavigator = SyncToNavigator(sideNavigator, cellProp[i]);
                    if (sideNavigator.MoveToAttribute(runtime.GetAtomizedName(151), runtime.GetAtomizedName(110))) {
                        borders.AddClone(sideNavigator);
                    }
                }

                XmlQueryNodeSequence lineWidths = new XmlQueryNodeSequence();
                XPathNavigator widthNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    widthNavigator = SyncToNavigator(widthNavigator, cellProp[i]);
                    if (widthNavigator.MoveToAttribute(runtime.GetAtomizedName(254), runtime.GetAtomizedName(8))) {
                        lineWidths.AddClone(widthNavigator);
                    }
                }

                os(runtime, borders, lineWidths, side);
            }
        } else {
            int[] borderNames = { 238, 239, 240, 241 };
            int[] lineWidthNames = { 255, 379, 256, 380 };

            for (int s = 0; s < sides.Length; s++) {
                XPathNavigator checkNavigator = null;
                bool hasSideBorder = false;
                for (int i = 0; i < cellProp.Count; i++) {
                    checkNavigator = SyncToNavigator(checkNavigator, cellProp[i]);
                    if (checkNavigator.MoveToAttribute(runtime.GetAtomizedName(borderNames[s]), runtime.GetAtomizedName(110))) {
                        hasSideBorder = true;
                        break;
                    }
                }
                if (!hasSideBorder) {
                    continue;
                }

                XmlQueryNodeSequence borders = new XmlQueryNodeSequence();
                XPathNavigator sideNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    sideNavigator = SyncToNavigator(sideNavigator, cellProp[i]);
                    if (sideNavigator.MoveToAttribute(runtime.GetAtomizedName(borderNames[s]), runtime.GetAtomizedName(110))) {
                        borders.AddClone(sideNavigator);
                    }
                }

                XmlQueryNodeSequence lineWidths = new XmlQueryNodeSequence();
                XPathNavigator widthNavigator = null;
                for (int i = 0; i < cellProp.Count; i++) {
                    widthNavigator = SyncToNavigator(widthNavigator, cellProp[i]);
                    if (widthNavigator.MoveToAttribute(runtime.GetAtomizedName(lineWidthNames[s]), runtime.GetAtomizedName(8))) {
                        lineWidths.AddClone(widthNavigator);
                    }
                }

                os(runtime, borders, lineWidths, sides[s]);
            }
        }

        output.WriteEndElement();
    }

    private static void ov(XmlQueryRuntime runtime, IList<XPathNavigator> cellProp, IList<XPathNavigator> rowProp, IList<XPathNavigator> tableProp) {
        XmlQueryOutput output = runtime.Output;
        IList<XPathNavigator>[] sources = { cellProp, rowProp, tableProp };

        foreach (IList<XPathNavigator> props in sources) {
            XPathNavigator colorNavigator = null;
            bool hasColor = false;
            for (int i = 0; i < props.Count; i++) {
                colorNavigator = SyncToNavigator(colorNavigator, props[i]);
                if (colorNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
                    hasColor = true;
                    break;
                }
            }
            if (!hasColor) {
                continue;
            }

            XPathNavigator fillNavigator = null;
            bool hasFill = false;
            for (int i = 0; i < props.Count; i++) {
                fillNavigator = SyncToNavigator(fillNavigator, props[i]);
                if (fillNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))
                    && !string.Equals(fillNavigator.Value, "transparent")) {
                    hasFill = true;
                    break;
                }
            }
            if (!hasFill) {
                continue;
            }

            output.WriteStartElement("w", "shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("clear");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked("auto");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            string color = "";
            XPathNavigator valueNavigator = null;
            for (int i = 0; i < props.Count; i++) {
                valueNavigator = SyncToNavigator(valueNavigator, props[i]);
                if (valueNavigator.MoveToAttribute(runtime.GetAtomizedName(120), runtime.GetAtomizedName(110))) {
                    color = valueNavigator.Value;
                    break;
                }
            }

            output.WriteStringUnchecked(XsltFunctions.Substring(color, 2d, XsltConvert.ToDouble(color.Length) - 1d));
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
            break;
        }
    }

    private static void oz(XmlQueryRuntime runtime, IList<XPathNavigator> cellProp, IList<XPathNavigator> tableProp) {
        XmlQueryOutput output = runtime.Output;
        string direction = null;

        XPathNavigator cellNavigator = null;
        for (int i = 0; i < cellProp.Count; i++) {
            cellNavigator = SyncToNavigator(cellNavigator, cellProp[i]);
            if (cellNavigator.MoveToAttribute(runtime.GetAtomizedName(382), runtime.GetAtomizedName(8))
                && string.Equals(cellNavigator.Value, "ltr")) {
                direction = "lrTb";
                break;
            }
        }

        if (direction == null) {
            cellNavigator = null;
            for (int i = 0; i < cellProp.Count; i++) {
                cellNavigator = SyncToNavigator(cellNavigator, cellProp[i]);
                if (cellNavigator.MoveToAttribute(runtime.GetAtomizedName(382), runtime.GetAtomizedName(8))
                    && string.Equals(cellNavigator.Value, "ttb")) {
                    direction = "tbRl";
                    break;
                }
            }
        }

        if (direction == null) {
            XPathNavigator tableNavigator = null;
            for (int i = 0; i < tableProp.Count; i++) {
                tableNavigator = SyncToNavigator(tableNavigator, tableProp[i]);
                if (tableNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(8))
                    && string.Equals(tableNavigator.Value, "tb-rl")) {
                    direction = "tbRl";
                    break;
                }
            }
        }

        if (direction == null) {
            XPathNavigator tableNavigator = null;
            for (int i = 0; i < tableProp.Count; i++) {
                tableNavigator = SyncToNavigator(tableNavigator, tableProp[i]);
                if (tableNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(8))
                    && string.Equals(tableNavigator.Value, "lr-tb")) {
                    direction = "lrTb";
                    break;
                }
            }
        }

        if (direction != null) {
            output.WriteStartElement("w", "textDirection", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(direction);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
}
