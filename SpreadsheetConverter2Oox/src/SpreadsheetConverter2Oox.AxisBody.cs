/*
 * Translates one chart axis element into Office Open XML chart markup, writing through the XSLT
 * runtime's output writer. WriteAxisGridlinesAndTitle walks the same axis element several times in
 * a fixed order: major gridlines, minor gridlines, child elements handed to WriteChartTitle, label
 * formatting reached through two rounds of style lookups, and finally WriteAxisTicksAndCrossing.
 * Because every callee writes to the same runtime output, that call order is exactly the order of
 * the emitted siblings. The markup lands inside whatever element the caller has open when the
 * method runs. WriteCategoryAxisSettings separately writes four fixed category-axis elements whose
 * values are literals.
 */
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

/// <summary>
///Compiled version of the XSLT stylesheet.
///</summary>
public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Writes an axis's gridlines, then its details, then series label formatting, and hands the
    /// same parameters to WriteAxisTicksAndCrossing last, so wm's output follows everything written here. The arguments
    /// after contextNode are passed through to WriteAxisTicksAndCrossing and WriteChartTitle; this method reads none of them apart from
    /// chartDirectory, which goes to WriteChartShapeProperties for the gridline contents.
    /// </summary>
    private static void WriteAxisGridlinesAndTitle(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator direction, XPathNavigator chartWidth, XPathNavigator chartHeight, XPathNavigator chartDirectory, XPathNavigator priority, XPathNavigator type) {
        // Every write below, and every callee, goes through runtime.Output, so moving a call
        // changes where its markup appears in the result.
        XmlQueryOutput output = runtime.Output;

        // gridIterator is rebuilt for each pass, while gridNode is shared by all four gridline
        // loops and repositioned on every child.
        ElementContentIterator gridIterator = new ElementContentIterator();
        XPathNavigator gridNode = null;
        bool hasMajor = false;
        // Only direct element children of contextNode are visited, matched on atomized names 343
        // and 6; each gridline pass uses this same pair.
        gridIterator.Create(contextNode, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
        // This first pass is only a presence test: it stops at the first child whose attribute
        // reads exactly "major", using an ordinal comparison, so "Major" or " major" do not count.
        while (gridIterator.MoveNext()) {
            // gridNode is resynced on every child because a successful MoveToAttribute leaves it
            // on the attribute rather than the element.
            gridNode = SyncToNavigator(gridNode, gridIterator.Current);
            if (gridNode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(gridNode.Value, "major")) {
                hasMajor = true;
                break;
            }
        }

        // The iterator is recreated because the presence scan may have stopped partway, and this
        // pass writes one c:majorGridlines per matching child. Example: children marked minor,
        // major, major produce two majorGridlines elements here and one minorGridlines later.
        if (hasMajor) {
            gridIterator = new ElementContentIterator();
            gridIterator.Create(contextNode, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
            while (gridIterator.MoveNext()) {
                gridNode = SyncToNavigator(gridNode, gridIterator.Current);
                if (gridNode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(gridNode.Value, "major")) {
                    // The same fourteen prefixes are declared on every element this file writes,
                    // here with the checked form of the call.
                    output.WriteStartElement("c", "majorGridlines", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                    output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                    output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                    output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    // The iterator's current node is passed rather than gridNode, which the test
                    // above moved onto the attribute; the shape properties are written inside the
                    // open majorGridlines element.
                    WriteChartShapeProperties(runtime, gridIterator.Current, chartDirectory, "");
                    // Closed only after the shape properties, so they nest as its children.
                    output.WriteEndElement();
                }
            }
        }
        else {
            // Reached only when no child is marked "major"; nodes from the three key lookups are
            // gathered into one sequence so that a node returned by more than one lookup can be
            // merged below.
            XmlQueryNodeSequence chartTypeNodes = XmlQueryNodeSequence.CreateOrReuse(null);
            foreach (XPathNavigator node in LookupChartKey(runtime, contextNode, ""))
                chartTypeNodes.AddClone(node);
            foreach (XPathNavigator node in LookupChartKeySecondDefinition(runtime, contextNode, ""))
                chartTypeNodes.AddClone(node);
            foreach (XPathNavigator node in LookupChartKeyThirdDefinition(runtime, contextNode, ""))
                chartTypeNodes.AddClone(node);

            // isRadar stays false when the lookups return nothing, and then no major gridlines are
            // written at all.
            bool isRadar = false;
            XPathNavigator chartTypeNode = null;
            // DocOrderDistinct orders the gathered nodes by document position and drops
            // duplicates; the scan stops at the first node whose attribute equals "chart:radar",
            // again compared ordinally.
            foreach (XPathNavigator node in runtime.DocOrderDistinct(chartTypeNodes)) {
                chartTypeNode = SyncToNavigator(chartTypeNode, node);
                if (chartTypeNode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(chartTypeNode.Value, "chart:radar")) {
                    isRadar = true;
                    break;
                }
            }

            // With the radar value found, a bare c:majorGridlines is still emitted, carrying
            // declarations but no shape properties. Example: no "major" child plus a looked-up
            // node with chart:radar yields one empty majorGridlines, while any other value yields
            // none.
            if (isRadar) {
                output.WriteStartElement("c", "majorGridlines", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                // The unchecked namespace writes are used only where the element is freshly
                // started with nothing written before it. The checked writes above are used
                // because WriteChartShapeProperties follows and may write into the same scope.
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteEndElement();
            }
        }

        // Minor gridlines have no fallback: with no "minor" child nothing is written here, and
        // control passes straight to the child elements below.
        bool hasMinor = false;
        gridIterator = new ElementContentIterator();
        gridIterator.Create(contextNode, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
        while (gridIterator.MoveNext()) {
            gridNode = SyncToNavigator(gridNode, gridIterator.Current);
            if (gridNode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(gridNode.Value, "minor")) {
                hasMinor = true;
                break;
            }
        }

        // This second pass follows the same rule as the major pass: one minorGridlines element per
        // matching child, each filled by WriteChartShapeProperties from that child.
        if (hasMinor) {
            // Recreated for the same reason as the major pass, since the presence scan may have
            // broken out early.
            gridIterator = new ElementContentIterator();
            gridIterator.Create(contextNode, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
            while (gridIterator.MoveNext()) {
                gridNode = SyncToNavigator(gridNode, gridIterator.Current);
                if (gridNode.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && string.Equals(gridNode.Value, "minor")) {
                    // Written after all majorGridlines elements, so the output always lists every
                    // major gridline before any minor one, whatever their order in the source.
                    output.WriteStartElement("c", "minorGridlines", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                    output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclaration("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
                    output.WriteNamespaceDeclaration("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                    output.WriteNamespaceDeclaration("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
                    output.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                    output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    output.WriteNamespaceDeclaration("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    output.WriteNamespaceDeclaration("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                    output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
                    output.WriteNamespaceDeclaration("v", "urn:schemas-microsoft-com:vml");
                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    WriteChartShapeProperties(runtime, gridIterator.Current, chartDirectory, "");
                    output.WriteEndElement();
                }
            }
        }

        // Every matching child element is handed to WriteChartTitle in document order, after all gridlines have
        // been written, so axis details always follow the gridline elements in the output.
        ElementContentIterator axisIterator = new ElementContentIterator();
        // Matches atomized name 216 in namespace atom 6, a different child name from the gridline
        // passes. Each match receives width, height and directory, but not direction, priority or
        // type.
        axisIterator.Create(contextNode, runtime.GetAtomizedName(216), runtime.GetAtomizedName(6));
        while (axisIterator.MoveNext()) {
            WriteChartTitle(runtime, axisIterator.Current, chartWidth, chartHeight, chartDirectory);
        }

        // The style nodes named by attribute 33 of contextNode are collected from four lookups. If
        // contextNode lacks that attribute the sequence stays empty and the label loop below does
        // nothing.
        XmlQueryNodeSequence seriesNodes = XmlQueryNodeSequence.CreateOrReuse(null);
        // A clone is taken so that moving to the attribute leaves contextNode on the element,
        // since contextNode is still passed to n, o, p, q and WriteAxisTicksAndCrossing.
        XPathNavigator attributeNode = SyncToNavigator(null, contextNode);
        // attributeNode is a separate navigator synced from contextNode, and it is the one moved
        // onto the attribute here.
        if (attributeNode.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6))) {
            // The value is read once and used as the key for all four lookups, which all take
            // contextNode as context.
            string seriesKey = attributeNode.Value;
            foreach (XPathNavigator node in FindStylesByName(runtime, contextNode, seriesKey))
                seriesNodes.AddClone(node);
            foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, contextNode, seriesKey))
                seriesNodes.AddClone(node);
            foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, contextNode, seriesKey))
                seriesNodes.AddClone(node);
            foreach (XPathNavigator node in LookupStyleKey4(runtime, contextNode, seriesKey))
                seriesNodes.AddClone(node);
        }

        // labelNodes starts as null and is passed to CreateOrReuse for each series, which hands
        // back an emptied sequence, so the labels found for one series are not carried into the
        // next.
        XmlQueryNodeSequence labelNodes = null;
        // Series nodes are visited in document order with duplicates removed, so a style found by
        // two lookups is processed once.
        foreach (XPathNavigator series in runtime.DocOrderDistinct(seriesNodes)) {
            labelNodes = XmlQueryNodeSequence.CreateOrReuse(labelNodes);
            // The same attributeNode is reused: it is resynced onto the series, then moved to
            // attribute 25, which, unlike the earlier attributes, is looked up in namespace atom
            // 15.
            attributeNode = SyncToNavigator(attributeNode, series);
            // A series without this attribute leaves labelNodes empty, so nothing is written for
            // it, and the loop moves on.
            if (attributeNode.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15))) {
                string labelKey = attributeNode.Value;
                // These lookups take the series node as their context rather than contextNode,
                // keyed by the series' own attribute value.
                foreach (XPathNavigator node in FindStylesByName(runtime, series, labelKey))
                    labelNodes.AddClone(node);
                foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, series, labelKey))
                    labelNodes.AddClone(node);
                foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, series, labelKey))
                    labelNodes.AddClone(node);
                foreach (XPathNavigator node in LookupStyleKey4(runtime, series, labelKey))
                    labelNodes.AddClone(node);
            }
            // Each distinct label node, in document order, goes to aaq with 0 as the numeric
            // argument; all label output for a series is written before the next series is
            // examined.
            foreach (XPathNavigator label in runtime.DocOrderDistinct(labelNodes)) {
                aaq(runtime, label, 0d);
            }
        }

        // The argument order passed to WriteAxisTicksAndCrossing differs from this method's own parameter order: type and
        // priority come first and direction comes last. Keep it in line with wm's signature when
        // either side changes.
        WriteAxisTicksAndCrossing(runtime, contextNode, type, priority, chartDirectory, chartHeight, chartWidth, direction);
    }

    /// <summary>
    /// Writes four empty chart elements in a fixed order, each carrying only a val attribute:
    /// c:auto "1", c:lblAlgn "ctr", c:lblOffset "100" and c:tickMarkSkip "1". The values are
    /// literals, so every call emits identical markup into the element the caller has open.
    /// </summary>
    private static void WriteCategoryAxisSettings(XmlQueryRuntime runtime, XPathNavigator type, XPathNavigator priority, XPathNavigator chartDirectory, XPathNavigator chartHeight, XPathNavigator chartWidth, XPathNavigator direction) {
        XmlQueryOutput output = runtime.Output;
        // Each element is started, given its declarations and attribute, and closed before the
        // next begins, so the four come out as siblings in this order rather than nested.
        output.WriteStartElement("c", "auto", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        // The attribute follows the namespace declarations and precedes WriteEndElement; it is
        // written without a prefix, so it is in no namespace.
        output.WriteStartAttributeUnchecked("val");
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();

        // Second sibling, with the same fourteen declarations repeated.
        output.WriteStartElement("c", "lblAlgn", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartAttributeUnchecked("val");
        // The value is the literal text "ctr".
        output.WriteStringUnchecked("ctr");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();

        // Third sibling, written with the same fourteen declarations.
        output.WriteStartElement("c", "lblOffset", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartAttributeUnchecked("val");
        // The number is written as the text "100", not converted from a numeric value.
        output.WriteStringUnchecked("100");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();

        // Last of the four siblings; anything the caller writes next follows it.
        output.WriteStartElement("c", "tickMarkSkip", "http://schemas.openxmlformats.org/drawingml/2006/chart");
        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
        output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
        output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
        output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
        output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
        output.WriteStartAttributeUnchecked("val");
        // Written as the text "1", the same literal used for c:auto above.
        output.WriteStringUnchecked("1");
        output.WriteEndAttributeUnchecked();
        output.WriteEndElement();
    }
}
