/*
 * Writes the gridline, title and style content for one chart axis into the DrawingML chart
 * namespace by walking an input node with XSLT runtime iterators, plus a helper that writes fixed
 * axis settings. up checks the context node's children for a "major" and then a "minor" value and
 * writes a gridline element with shape properties for each match. With no major value, it writes a
 * bare majorGridlines only when a chart lookup finds a radar chart. It then passes matching
 * children to WriteChartTitle, follows a two-step style reference into aaq, and finishes with
 * WriteAxisEndSettings. Everything is written through the runtime's shared XmlQueryOutput, so the
 * order of calls sets the order of elements.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security.Policy;
using System.Collections.Generic;
public static partial class SpreadsheetConverter2Oox {
        /// <summary>
        /// Writes the gridline elements for one axis, then its child content, then styling pulled
        /// from referenced nodes, and hands off to WriteAxisEndSettings last. Readers of chart XML expect the axis
        /// children in a fixed order, so the order of these steps sets the order of elements in the
        /// output. chartWidth, chartHeight and chartDirectory must each hold at least one item, and
        /// that item must be a navigator; otherwise the casts to XPathNavigator and the [0] lookups
        /// throw.
        /// </summary>
        private static void up(XmlQueryRuntime runtime, XPathNavigator context, XPathNavigator direction, IList<XPathItem> chartWidth, IList<XPathItem> chartHeight, IList<XPathItem> chartDirectory, IList<XPathItem> priority, IList<XPathItem> type) {
            // All elements go through the runtime's single output, so they nest inside whatever
            // element the caller currently has open.
            XmlQueryOutput output = runtime.Output;
            // This first pass only decides whether any child carries the "major" value, and it
            // stops at the first match. For example, with children valued minor, major, major, the
            // flag is set at the second child and the third is never read.
            bool hasMajor = false;
            ElementContentIterator gridIterator = new ElementContentIterator();
            XPathNavigator gridNavigator = null;
            // Walks the element children of context whose atomized local name and namespace are at
            // runtime slots 343 and 6. The same name pair drives all four gridline walks in this
            // method.
            gridIterator.Create(context, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
            while (gridIterator.MoveNext())
            {
                // The previous navigator is passed back in on each pass. The match test moves it
                // onto an attribute, so it is re-synced to the current child before every test.
                gridNavigator = SyncToNavigator(gridNavigator, gridIterator.Current);
                // MoveToAttribute returns false for a child without the attribute, so that child
                // is skipped. String.Equals is an ordinal, case-sensitive comparison, so only the
                // exact text "major" matches.
                if (gridNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && String.Equals(gridNavigator.Value, "major"))
                {
                    hasMajor = true;
                    break;
                }
            }
            // When a major value exists, the radar fallback in the else branch is never evaluated.
            if (hasMajor)
            {
                ElementContentIterator majorIterator = new ElementContentIterator();
                XPathNavigator majorNavigator = null;
                majorIterator.Create(context, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
                // This second walk writes one majorGridlines for every matching child, not just
                // the first. Two children valued major give two elements.
                while (majorIterator.MoveNext())
                {
                    majorNavigator = SyncToNavigator(majorNavigator, majorIterator.Current);
                    if (majorNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && String.Equals(majorNavigator.Value, "major"))
                    {
                        // Every element written in this file declares the same fourteen namespace
                        // prefixes right after its start tag, before any attribute or child
                        // content is written.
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
                        // The matching child is passed so that WriteChartShapeProperties can style the gridlines from it.
                        // The chart directory is passed as well.
                        WriteChartShapeProperties(runtime, majorIterator.Current, (XPathNavigator)chartDirectory[0], "");
                        // Closes majorGridlines after the shape properties call, so whatever that
                        // call writes falls inside this element.
                        output.WriteEndElement();
                    }
                }
            }
            else
            {
                // With no major value, the node sets from three chart key lookups are merged to
                // decide whether a radar chart is involved. Each lookup is keyed on the context
                // node with an empty string.
                XmlQueryNodeSequence gridNodes = new XmlQueryNodeSequence();
                foreach (XPathNavigator node in LookupChartKey(runtime, context, ""))
                {
                    gridNodes.AddClone(node);
                }
                foreach (XPathNavigator node in LookupChartKeySecondDefinition(runtime, context, ""))
                {
                    gridNodes.AddClone(node);
                }
                foreach (XPathNavigator node in LookupChartKeyThirdDefinition(runtime, context, ""))
                {
                    gridNodes.AddClone(node);
                }
                bool isRadar = false;
                XPathNavigator radarNavigator = null;
                // DocOrderDistinct puts the merged nodes in document order and drops duplicates,
                // so a node returned by more than one lookup is tested once. The loop stops at the
                // first node whose attribute is exactly "chart:radar".
                foreach (XPathNavigator node in runtime.DocOrderDistinct(gridNodes))
                {
                    radarNavigator = SyncToNavigator(radarNavigator, node);
                    if (radarNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && String.Equals(radarNavigator.Value, "chart:radar"))
                    {
                        isRadar = true;
                        break;
                    }
                }
                if (isRadar)
                {
                    // The radar case writes an empty majorGridlines with no shape properties,
                    // because there is no matching child to style it from. If no lookup node
                    // matches, no major gridline element is written at all.
                    output.WriteStartElement("c", "majorGridlines", "http://schemas.openxmlformats.org/drawingml/2006/chart");
                    // These declarations use the unchecked writer calls, but the prefixes and URIs
                    // are the same set declared on the other elements.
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
            // Minor gridlines follow the same check-then-write pattern but have no fallback, so
            // with no minor child nothing is written here. Because this runs after the major step,
            // any majorGridlines output precedes minorGridlines.
            bool hasMinor = false;
            ElementContentIterator minorCheckIterator = new ElementContentIterator();
            XPathNavigator minorCheckNavigator = null;
            minorCheckIterator.Create(context, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
            while (minorCheckIterator.MoveNext())
            {
                minorCheckNavigator = SyncToNavigator(minorCheckNavigator, minorCheckIterator.Current);
                if (minorCheckNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && String.Equals(minorCheckNavigator.Value, "minor"))
                {
                    hasMinor = true;
                    break;
                }
            }
            if (hasMinor)
            {
                ElementContentIterator minorIterator = new ElementContentIterator();
                XPathNavigator minorNavigator = null;
                minorIterator.Create(context, runtime.GetAtomizedName(343), runtime.GetAtomizedName(6));
                while (minorIterator.MoveNext())
                {
                    minorNavigator = SyncToNavigator(minorNavigator, minorIterator.Current);
                    // As with major, each child whose attribute is exactly "minor" gets its own
                    // element. The comparison is ordinal, so "Minor" does not match.
                    if (minorNavigator.MoveToAttribute(runtime.GetAtomizedName(218), runtime.GetAtomizedName(6)) && String.Equals(minorNavigator.Value, "minor"))
                    {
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
                        // The matching minor child supplies the styling, and the first chart
                        // directory item is cast as in the major branch.
                        WriteChartShapeProperties(runtime, minorIterator.Current, (XPathNavigator)chartDirectory[0], "");
                        output.WriteEndElement();
                    }
                }
            }
            ElementContentIterator childIterator = new ElementContentIterator();
            // Every child with this name is handed to WriteChartTitle in document order, and WriteChartTitle also gets the
            // chart size and directory. Its output appears after any gridlines and before the
            // styling below.
            childIterator.Create(context, runtime.GetAtomizedName(216), runtime.GetAtomizedName(6));
            while (childIterator.MoveNext())
            {
                // The casts and [0] lookups run only when at least one child matches, so empty
                // size or directory lists fail here only in that case.
                WriteChartTitle(runtime, childIterator.Current, (XPathNavigator)chartWidth[0], (XPathNavigator)chartHeight[0], (XPathNavigator)chartDirectory[0]);
            }
            // Styling starts from an attribute on the axis node (runtime slots 33 and 6). Its
            // value is a key for four lookups whose results are merged. If the attribute is
            // absent, the sequence stays empty and the loop below writes nothing.
            XmlQueryNodeSequence referencedNodes = new XmlQueryNodeSequence();
            // A separate navigator is made here, so moving it onto the attribute leaves context on
            // the element. The lookups below still receive context itself.
            XPathNavigator contextNavigator = SyncToNavigator(null, context);
            if (contextNavigator.MoveToAttribute(runtime.GetAtomizedName(33), runtime.GetAtomizedName(6)))
            {
                // The same key string goes to all four lookups, and their results are ordered and
                // deduplicated only after all four have been merged.
                string referenceName = contextNavigator.Value;
                foreach (XPathNavigator node in FindStylesByName(runtime, context, referenceName))
                {
                    referencedNodes.AddClone(node);
                }
                foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, context, referenceName))
                {
                    referencedNodes.AddClone(node);
                }
                foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, context, referenceName))
                {
                    referencedNodes.AddClone(node);
                }
                foreach (XPathNavigator node in LookupStyleKey4(runtime, context, referenceName))
                {
                    referencedNodes.AddClone(node);
                }
            }
            // These two locals sit outside the loop so one sequence and one navigator can be
            // reused for every referenced node.
            XmlQueryNodeSequence nestedNodes = null;
            XPathNavigator nestedNavigator = null;
            // Each referenced node carries its own attribute (slots 25 and 15) naming a further
            // entry, which forms a two-step chain: axis node, then referenced node, then nested
            // node. A referenced node without that attribute contributes nothing.
            foreach (XPathNavigator referencedNode in runtime.DocOrderDistinct(referencedNodes))
            {
                // CreateOrReuse returns an empty sequence on each pass, so nodes gathered for one
                // referenced node are not carried into the next.
                nestedNodes = XmlQueryNodeSequence.CreateOrReuse(nestedNodes);
                nestedNavigator = SyncToNavigator(nestedNavigator, referencedNode);
                if (nestedNavigator.MoveToAttribute(runtime.GetAtomizedName(25), runtime.GetAtomizedName(15)))
                {
                    string nestedName = nestedNavigator.Value;
                    // Unlike the first step, these four lookups take the referenced node as their
                    // context instead of the axis node.
                    foreach (XPathNavigator node in FindStylesByName(runtime, referencedNode, nestedName))
                    {
                        nestedNodes.AddClone(node);
                    }
                    foreach (XPathNavigator node in FindStylesByNameSecondDefinition(runtime, referencedNode, nestedName))
                    {
                        nestedNodes.AddClone(node);
                    }
                    foreach (XPathNavigator node in FindStylesByNameThirdDefinition(runtime, referencedNode, nestedName))
                    {
                        nestedNodes.AddClone(node);
                    }
                    foreach (XPathNavigator node in LookupStyleKey4(runtime, referencedNode, nestedName))
                    {
                        nestedNodes.AddClone(node);
                    }
                }
                // Duplicates are removed only within one referenced node's results. A nested node
                // reached from two different referenced nodes is therefore handed to aaq twice,
                // once per referenced node.
                foreach (XPathNavigator nestedNode in runtime.DocOrderDistinct(nestedNodes))
                {
                    // Output from this call comes after any title output and before
                    // WriteAxisEndSettings.
                    aaq(runtime, nestedNode, 0.0);
                }
            }
            // WriteAxisEndSettings runs last, after all gridline, child and styling output, so whatever it writes
            // follows them in the axis element.
            WriteAxisEndSettings(runtime, context, type, priority, chartDirectory, chartHeight, chartWidth, direction);
        }
        /// <summary>
        /// Writes four sibling elements in a fixed sequence: auto with val 1, lblAlgn with val ctr,
        /// lblOffset with val 100 and tickMarkSkip with val 1. Each carries the fourteen prefix
        /// declarations. The values are constants, so every call writes identical elements into
        /// whatever element is open on the runtime output.
        /// </summary>
        private static void us(XmlQueryRuntime runtime, IList<XPathItem> type, IList<XPathItem> priority, IList<XPathItem> chartDirectory, IList<XPathItem> chartHeight, IList<XPathItem> chartWidth, XPathNavigator direction) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElement("c", "auto", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            // The val attribute has no namespace and is written after the declarations. It must be
            // complete before WriteEndElement closes the element.
            output.WriteStartAttribute("val", "");
            output.WriteString("1");
            output.WriteEndAttribute();
            output.WriteEndElement();
            // lblAlgn follows auto directly, so the sibling order in the output matches the order
            // of these writes.
            output.WriteStartElement("c", "lblAlgn", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            output.WriteStartAttribute("val", "");
            // The alignment value is the literal text "ctr", written as a string like the numeric
            // values.
            output.WriteString("ctr");
            output.WriteEndAttribute();
            output.WriteEndElement();
            // lblOffset comes third, with the fixed value 100 written as text.
            output.WriteStartElement("c", "lblOffset", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            output.WriteStartAttribute("val", "");
            output.WriteString("100");
            output.WriteEndAttribute();
            output.WriteEndElement();
            // tickMarkSkip is written last with val 1, so it always follows lblOffset.
            output.WriteStartElement("c", "tickMarkSkip", "http://schemas.openxmlformats.org/drawingml/2006/chart");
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
            output.WriteStartAttribute("val", "");
            output.WriteString("1");
            output.WriteEndAttribute();
            output.WriteEndElement();
        }
}
