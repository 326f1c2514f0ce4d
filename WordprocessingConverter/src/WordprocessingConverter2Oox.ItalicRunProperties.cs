using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System;
using System.Xml.Schema;
using System.Collections;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

public static partial class WordprocessingConverter2Oox {

    /// <summary>
    /// Writes the italic run properties for one element: at most one w:i, then at most one w:iCs,
    /// then hands over to WriteCapsAndSmallCaps. The writer streams, so this call order is the
    /// output order, and the WordprocessingML run properties schema puts i before iCs and both
    /// before caps. node is read first. The items in textProp are searched, in list order, only
    /// when node lacks the attribute being tested. paraStylName is not read here and is only passed
    /// on.
    /// </summary>
    private static void WriteItalicRunProperties(XmlQueryRuntime runtime, XPathNavigator node, IList<XPathNavigator> textProp, IList<XPathItem> paraStylName) {
        XPathNavigator fontStyleCheck = default(XPathNavigator);
        XPathNavigator fontStyleRecheck = default(XPathNavigator);
        XPathNavigator itemFontStyle = default(XPathNavigator);
        XPathNavigator itemItalic = default(XPathNavigator);
        XPathNavigator italicCheck = default(XPathNavigator);
        XPathNavigator obliqueCheck = default(XPathNavigator);
        XPathNavigator complexStyleCheck = default(XPathNavigator);
        XPathNavigator complexStyleRecheck = default(XPathNavigator);
        XPathNavigator itemComplexStyle = default(XPathNavigator);
        XPathNavigator itemComplexItalic = default(XPathNavigator);
        XPathNavigator complexItalicCheck = default(XPathNavigator);
        XPathNavigator complexObliqueCheck = default(XPathNavigator);
        XPathNavigator secondComplexStyleCheck = default(XPathNavigator);
        XPathNavigator secondComplexStyleRecheck = default(XPathNavigator);
        XPathNavigator secondItemComplexStyle = default(XPathNavigator);
        XPathNavigator secondItemComplexItalic = default(XPathNavigator);
        XPathNavigator secondItemComplexOblique = default(XPathNavigator);
        XPathNavigator secondComplexItalicCheck = default(XPathNavigator);
        XPathNavigator secondComplexObliqueCheck = default(XPathNavigator);
        XmlQueryOutput output = runtime.Output;

        // MoveToAttribute moves a navigator onto the attribute when it succeeds. For that reason
        // every test below starts from a navigator freshly passed through SyncToNavigator with
        // node or a list item, instead of reusing one that may already sit on an attribute.
        fontStyleCheck = SyncToNavigator(fontStyleCheck, node);

        // When node has the attribute named by atomized names 332 and 110, its value alone decides
        // w:i and textProp is not consulted.
        if (fontStyleCheck.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110))) {
            italicCheck = SyncToNavigator(italicCheck, node);
            // string.Equals here is ordinal and case-sensitive, so "Italic" matches neither
            // "italic" nor "oblique" and ends up as "0".
            bool italic = italicCheck.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110)) && string.Equals(italicCheck.Value, "italic");
            if (!italic) {
                obliqueCheck = SyncToNavigator(obliqueCheck, node);
                italic = obliqueCheck.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110)) && string.Equals(obliqueCheck.Value, "oblique");
            }
            output.WriteStartElement("w", "i", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            // "italic" and "oblique" both give "1". Any other value gives "0" rather than no
            // element, so an explicit non-italic value on node is written as off instead of being
            // left out. Example: "normal" gives w:i with w:val="0".
            output.WriteStringUnchecked(italic ? "1" : "0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        } else {
            fontStyleRecheck = SyncToNavigator(fontStyleRecheck, node);

            if (!fontStyleRecheck.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110))) {
                // Fallback for w:i. This first pass only asks whether any item in textProp has the
                // attribute at all. With an empty list, or no item that has it, nothing is written
                // for w:i.
                bool hasFontStyle = false;
                for (int index = 0; index < textProp.Count; index++) {
                    itemFontStyle = SyncToNavigator(itemFontStyle, textProp[index]);
                    if (itemFontStyle.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110))) {
                        hasFontStyle = true;
                        break;
                    }
                }

                // The second pass takes the first item whose value is exactly "italic". In this
                // fallback "oblique" does not count and "0" is never written, so w:i is either
                // written as on or omitted.
                bool hasItalic = false;
                if (hasFontStyle) {
                    for (int index = 0; index < textProp.Count; index++) {
                        itemItalic = SyncToNavigator(itemItalic, textProp[index]);
                        if (itemItalic.MoveToAttribute(runtime.GetAtomizedName(332), runtime.GetAtomizedName(110)) && string.Equals(itemItalic.Value, "italic")) {
                            hasItalic = true;
                            break;
                        }
                    }
                }

                if (hasItalic) {
                    output.WriteStartElement("w", "i", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
        }

        // Records whether a w:iCs has been written, so the block after this one cannot add a
        // second. It is set at both places in this block that write w:iCs.
        bool complexItalicWritten = false;
        complexStyleCheck = SyncToNavigator(complexStyleCheck, node);

        // Same pattern for w:iCs, but read from the attribute named by atomized names 333 and 8
        // instead of 332 and 110. The two are decided independently, so a run can get w:i without
        // w:iCs, or the reverse.
        if (complexStyleCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
            complexItalicWritten = true;
            complexItalicCheck = SyncToNavigator(complexItalicCheck, node);
            bool italic = complexItalicCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(complexItalicCheck.Value, "italic");
            if (!italic) {
                complexObliqueCheck = SyncToNavigator(complexObliqueCheck, node);
                italic = complexObliqueCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(complexObliqueCheck.Value, "oblique");
            }
            output.WriteStartElement("w", "iCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(italic ? "1" : "0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        } else {
            complexStyleRecheck = SyncToNavigator(complexStyleRecheck, node);

            if (!complexStyleRecheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
                bool hasComplexStyle = false;
                for (int index = 0; index < textProp.Count; index++) {
                    itemComplexStyle = SyncToNavigator(itemComplexStyle, textProp[index]);
                    if (itemComplexStyle.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
                        hasComplexStyle = true;
                        break;
                    }
                }

                bool hasComplexItalic = false;
                if (hasComplexStyle) {
                    for (int index = 0; index < textProp.Count; index++) {
                        itemComplexItalic = SyncToNavigator(itemComplexItalic, textProp[index]);
                        if (itemComplexItalic.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(itemComplexItalic.Value, "italic")) {
                            hasComplexItalic = true;
                            break;
                        }
                    }
                }

                if (hasComplexItalic) {
                    complexItalicWritten = true;
                    output.WriteStartElement("w", "iCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("1");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
        }

        secondComplexStyleCheck = SyncToNavigator(secondComplexStyleCheck, node);

        if (!complexItalicWritten && secondComplexStyleCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
            secondComplexItalicCheck = SyncToNavigator(secondComplexItalicCheck, node);
            bool italic = secondComplexItalicCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(secondComplexItalicCheck.Value, "italic");
            if (!italic) {
                secondComplexObliqueCheck = SyncToNavigator(secondComplexObliqueCheck, node);
                italic = secondComplexObliqueCheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(secondComplexObliqueCheck.Value, "oblique");
            }
            output.WriteStartElement("w", "iCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStringUnchecked(italic ? "1" : "0");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        } else {
            secondComplexStyleRecheck = SyncToNavigator(secondComplexStyleRecheck, node);

            if (!secondComplexStyleRecheck.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
                bool hasComplexStyle = false;
                for (int index = 0; index < textProp.Count; index++) {
                    secondItemComplexStyle = SyncToNavigator(secondItemComplexStyle, textProp[index]);
                    if (secondItemComplexStyle.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
                        hasComplexStyle = true;
                        break;
                    }
                }

                // Reached only when node lacks the attribute, some item has it, and no item has
                // exactly "italic". The first item with the attribute decides: "oblique" gives
                // "1", and any other value, such as "normal", gives "0". Items without the
                // attribute are skipped, and the break stops after one write, so this loop adds at
                // most one w:iCs.
                if (hasComplexStyle && !complexItalicWritten) {
                    for (int index = 0; index < textProp.Count; index++) {
                        XPathNavigator item = textProp[index];
                        secondItemComplexItalic = SyncToNavigator(secondItemComplexItalic, item);
                        if (!secondItemComplexItalic.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8))) {
                            continue;
                        }
                        bool italic = string.Equals(secondItemComplexItalic.Value, "italic");
                        if (!italic) {
                            secondItemComplexOblique = SyncToNavigator(secondItemComplexOblique, item);
                            italic = secondItemComplexOblique.MoveToAttribute(runtime.GetAtomizedName(333), runtime.GetAtomizedName(8)) && string.Equals(secondItemComplexOblique.Value, "oblique");
                        }
                        output.WriteStartElement("w", "iCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteStringUnchecked(italic ? "1" : "0");
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                        break;
                    }
                }
            }
        }

        // Runs whether or not anything was written above, and must stay after the w:iCs writes to
        // keep the schema order of run properties. Its arguments come in a different order from
        // this method's: paraStylName before textProp.
        WriteCapsAndSmallCaps(runtime, node, paraStylName, textProp);
    }
}
