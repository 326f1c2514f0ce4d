/*
 * Writes parts of a SpreadsheetML cell format through the runtime's XmlQueryOutput while reading
 * style nodes with XPathNavigator iterators. WriteColumnStyleCellFormat handles a non-empty column
 * cell style name by gathering the nodes four key lookups return and handing each to
 * WriteCellAlignment. For an empty name it instead counts table-cell styles and qualifying font
 * nodes, writes xfId and fontId, and follows them with a wrapText alignment element.
 * WriteTextPropertiesFonts forwards matching child elements to WriteFontOfTextProperties.
 * WriteAlignmentElement turns alignment values into horizontal and vertical attributes, lets
 * WriteTextRotationAndWrap add to the element, then calls WriteCellProtection, all on one shared
 * output.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;


public static partial class SpreadsheetConverter2Oox {
    /// <summary>
    /// Writes the xfId, fontId and alignment output for one cell format. A non-empty column cell
    /// style is resolved to its style node and handed to WriteCellAlignment. An empty one derives xfId and fontId
    /// from counts of the styles.
    /// </summary>
    private static void WriteColumnStyleCellFormat(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator columnCellStyle, XPathNavigator colNum, XPathNavigator position, XPathNavigator numFmtId, XPathNavigator formatNumber, IList<XPathNavigator> style, XPathNavigator ColumnTable, XPathNavigator contentFillCount, XPathNavigator styleFontsCount, XPathNavigator contentFontsCount, XPathNavigator timeStyleCount, XPathNavigator styleDateStyleCount, XPathNavigator dateStyleCount, XPathNavigator styleCurrencyStyleCount, XPathNavigator currencyStyleCount, XPathNavigator stylePercentStyleCount, XPathNavigator percentStyleCount, XPathNavigator styleNumStyleCount, XPathNavigator numStyleCount) {
        // All writes go to the runtime's shared output, so the order of attribute and element
        // calls here is the order they appear in the result.
        XmlQueryOutput output = (XmlQueryOutput)runtime.Output;
        // Iterators and navigators are declared once and reset by Create or SyncToNavigator before
        // each loop, so one variable serves several passes; the sequences are refilled with
        // CreateOrReuse rather than built anew each time.
        XmlQueryNodeSequence @matchedStyles = default(XmlQueryNodeSequence);
        XmlQueryNodeSequence @matchedStylesForTemplate = default(XmlQueryNodeSequence);
        ElementContentIterator @styleIterator = default(ElementContentIterator);
        ElementContentIterator @propertiesIterator = default(ElementContentIterator);
        XPathNavigator @nameNavigator = default(XPathNavigator);
        PrecedingSiblingDocOrderIterator @precedingIterator = default(PrecedingSiblingDocOrderIterator);
        XPathNavigator @familyNavigator = default(XPathNavigator);
        XmlQueryNodeSequence @rtfArgument = default(XmlQueryNodeSequence);
        XmlQueryItemSequence @emptyArgument1 = default(XmlQueryItemSequence);
        XmlQueryItemSequence @emptyArgument2 = default(XmlQueryItemSequence);
        XmlQueryItemSequence @emptyArgument3 = default(XmlQueryItemSequence);
        XmlQueryItemSequence @emptyArgument4 = default(XmlQueryItemSequence);
        XmlQueryItemSequence @emptyArgument5 = default(XmlQueryItemSequence);
        XmlQueryItemSequence @zeroArgument = default(XmlQueryItemSequence);
        DescendantIterator @descendantIterator = default(DescendantIterator);
        ElementContentIterator @contentStylesIterator = default(ElementContentIterator);
        ElementContentIterator @contentStyleIterator = default(ElementContentIterator);
        ElementContentIterator @contentPropertiesIterator = default(ElementContentIterator);
        ElementContentIterator @textPropertiesIterator = default(ElementContentIterator);
        XPathNavigator @parentNavigator = default(XPathNavigator);
        XPathNavigator @cellFamilyNavigator = default(XPathNavigator);
        XPathNavigator @textFamilyNavigator = default(XPathNavigator);
        ElementContentIterator @hyperlinkStyleIterator = default(ElementContentIterator);
        ElementContentIterator @hyperlinkPropertiesIterator = default(ElementContentIterator);
        XPathNavigator @hyperlinkNameNavigator = default(XPathNavigator);
        XPathNavigator @hyperlinkFamilyNavigator = default(XPathNavigator);
        // A non-empty name is resolved to style nodes; an empty name leaves nothing to resolve, so
        // the else branch builds xfId and fontId from counts instead.
        if (!string.Equals(columnCellStyle.Value, "")) {
            // Results of the four key lookups are appended into one sequence through AddClone,
            // which stores copies of the navigators. The same node may come back from more than
            // one lookup, so this sequence can hold duplicates.
            @matchedStyles = XmlQueryNodeSequence.CreateOrReuse(@matchedStyles);
            string @styleName = columnCellStyle.Value;
            IList<XPathNavigator> @keyNodes = FindStylesByName(runtime, contextNode, @styleName);
            for (int @index = 0; @index < @keyNodes.Count; @index++) {
                @matchedStyles.AddClone(@keyNodes[@index]);
            }
            @keyNodes = FindStylesByNameSecondDefinition(runtime, contextNode, @styleName);
            for (int @index = 0; @index < @keyNodes.Count; @index++) {
                @matchedStyles.AddClone(@keyNodes[@index]);
            }
            @keyNodes = FindStylesByNameThirdDefinition(runtime, contextNode, @styleName);
            for (int @index = 0; @index < @keyNodes.Count; @index++) {
                @matchedStyles.AddClone(@keyNodes[@index]);
            }
            @keyNodes = LookupStyleKey4(runtime, contextNode, @styleName);
            for (int @index = 0; @index < @keyNodes.Count; @index++) {
                @matchedStyles.AddClone(@keyNodes[@index]);
            }
            // DocOrderDistinct serves here only to test for emptiness. When no lookup finds the
            // name, the code falls back to scanning child elements directly and comparing their
            // name attribute with the column cell style value.
            if (runtime.DocOrderDistinct((IList<XPathNavigator>)@matchedStyles).Count == 0) {
                // The outer loop walks matching children of the context node and the inner loop
                // their matching children; Create rebinds the inner iterator on every outer step.
                @styleIterator.Create(contextNode, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
                while (@styleIterator.MoveNext()) {
                    @propertiesIterator.Create(@styleIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                    while (@propertiesIterator.MoveNext()) {
                        // MoveToAttribute moves the navigator it is called on, so a synced copy is
                        // moved instead of the iterator's Current, which the loop still needs
                        // afterwards.
                        @nameNavigator = SyncToNavigator(@nameNavigator, @propertiesIterator.Current);
                        if (@nameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15))) {
                            if (string.Equals(@nameNavigator.Value, columnCellStyle.Value)) {
                                // The attribute has to be opened before WriteCellAlignment runs, because
                                // XmlQueryOutput accepts attributes only before any child content
                                // of the current element.
                                output.WriteStartAttributeLocalName("xfId");
                                int @cellStyleCount = 0;
                                // xfId counts the preceding siblings that pass the name filter and
                                // whose family attribute is table-cell, then adds one. Siblings
                                // with no family attribute are not counted.
                                @precedingIterator.Create(@propertiesIterator.Current, runtime.GetNameFilter(6));
                                while (@precedingIterator.MoveNext()) {
                                    @familyNavigator = SyncToNavigator(@familyNavigator, @precedingIterator.Current);
                                    if (@familyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15))) {
                                        if (string.Equals(@familyNavigator.Value, "table-cell")) {
                                            @cellStyleCount = @cellStyleCount + 1;
                                        }
                                    }
                                }
                                // For example, two earlier table-cell siblings give 2 + 1 = 3,
                                // written as "3"; with none the attribute is "1".
                                output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(@cellStyleCount) + 1d));
                                output.WriteEndAttribute();
                                // The matched node itself is passed to WriteCellAlignment. If
                                // several nodes carry the same name, each match opens its own xfId
                                // attribute and makes its own call.
                                XPathNavigator @styleNode = @propertiesIterator.Current;
                                // The arguments are rebuilt on every match. WriteCellAlignment receives a "true"
                                // text fragment, five empty strings and the number zero.
                                @rtfArgument = XmlQueryNodeSequence.CreateOrReuse(@rtfArgument, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                                @emptyArgument1 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                @emptyArgument2 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                @emptyArgument3 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                @emptyArgument4 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument4, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                @emptyArgument5 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument5, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                                @zeroArgument = XmlQueryItemSequence.CreateOrReuse(@zeroArgument, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(0d, 2, runtime));
                                WriteCellAlignment(runtime, @styleNode, @rtfArgument, @emptyArgument1, @emptyArgument2, @emptyArgument3, @emptyArgument4, @emptyArgument5, @zeroArgument);
                            }
                        }
                    }
                }
            } else {
                // The four lookups are run again into a second sequence, whose distinct nodes are
                // the ones handed on.
                @matchedStylesForTemplate = XmlQueryNodeSequence.CreateOrReuse(@matchedStylesForTemplate);
                string @templateStyleName = columnCellStyle.Value;
                IList<XPathNavigator> @templateKeyNodes = FindStylesByName(runtime, contextNode, @templateStyleName);
                for (int @index = 0; @index < @templateKeyNodes.Count; @index++) {
                    @matchedStylesForTemplate.AddClone(@templateKeyNodes[@index]);
                }
                @templateKeyNodes = FindStylesByNameSecondDefinition(runtime, contextNode, @templateStyleName);
                for (int @index = 0; @index < @templateKeyNodes.Count; @index++) {
                    @matchedStylesForTemplate.AddClone(@templateKeyNodes[@index]);
                }
                @templateKeyNodes = FindStylesByNameThirdDefinition(runtime, contextNode, @templateStyleName);
                for (int @index = 0; @index < @templateKeyNodes.Count; @index++) {
                    @matchedStylesForTemplate.AddClone(@templateKeyNodes[@index]);
                }
                @templateKeyNodes = LookupStyleKey4(runtime, contextNode, @templateStyleName);
                for (int @index = 0; @index < @templateKeyNodes.Count; @index++) {
                    @matchedStylesForTemplate.AddClone(@templateKeyNodes[@index]);
                }
                // DocOrderDistinct drops duplicates gathered from overlapping keys, so WriteCellAlignment runs
                // once per style node in document order.
                IList<XPathNavigator> @distinctStyles = runtime.DocOrderDistinct((IList<XPathNavigator>)@matchedStylesForTemplate);
                // Each distinct node triggers one WriteCellAlignment call, and every call writes
                // to the same output in turn.
                for (int @index = 0; @index < @distinctStyles.Count; @index++) {
                    XPathNavigator @styleNode = @distinctStyles[@index];
                    @rtfArgument = XmlQueryNodeSequence.CreateOrReuse(@rtfArgument, runtime.TextRtfConstruction("true", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
                    @emptyArgument1 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument1, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    @emptyArgument2 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument2, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    @emptyArgument3 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument3, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    @emptyArgument4 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument4, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    @emptyArgument5 = XmlQueryItemSequence.CreateOrReuse(@emptyArgument5, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
                    @zeroArgument = XmlQueryItemSequence.CreateOrReuse(@zeroArgument, (XPathItem)XmlILStorageConverter.DoubleToAtomicValue(0d, 2, runtime));
                    WriteCellAlignment(runtime, @styleNode, @rtfArgument, @emptyArgument1, @emptyArgument2, @emptyArgument3, @emptyArgument4, @emptyArgument5, @zeroArgument);
                }
            }
        } else {
            // Checks whether the context node has any descendant passing the name filter. With
            // none, only an alignment element with wrapText="1" is written and the method returns,
            // so neither xfId nor fontId is emitted.
            @descendantIterator.Create(contextNode, runtime.GetNameFilter(26), false);
            if (!@descendantIterator.MoveNext()) {
                // The namespace declarations are written right after the element starts, before
                // its only attribute.
                output.WriteStartElement(string.Empty, "alignment", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteStartAttributeUnchecked("wrapText");
                output.WriteStringUnchecked("1");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
                return;
            }
            // Unlike the named-style branch, this xfId counts every table-cell node among all
            // matching children of the context node, not just preceding siblings. For example,
            // four such nodes give "5".
            output.WriteStartAttributeLocalName("xfId");
            int @cellStyleTotal = 0;
            @styleIterator.Create(contextNode, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
            while (@styleIterator.MoveNext()) {
                @propertiesIterator.Create(@styleIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                while (@propertiesIterator.MoveNext()) {
                    @familyNavigator = SyncToNavigator(@familyNavigator, @propertiesIterator.Current);
                    if (@familyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15))) {
                        if (string.Equals(@familyNavigator.Value, "table-cell")) {
                            @cellStyleTotal = @cellStyleTotal + 1;
                        }
                    }
                }
            }
            output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(@cellStyleTotal) + 1d));
            output.WriteEndAttribute();
            // Counts qualifying font nodes in the document GetDataSource returns for the name
            // content.xml; if it returns null the count stays 0 and only the style fonts add up.
            int @contentFontCount = 0;
            XPathNavigator @contentDocument = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
            if (@contentDocument != null) {
                @contentStylesIterator.Create(@contentDocument, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                while (@contentStylesIterator.MoveNext()) {
                    @contentStyleIterator.Create(@contentStylesIterator.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
                    while (@contentStyleIterator.MoveNext()) {
                        @contentPropertiesIterator.Create(@contentStyleIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                        while (@contentPropertiesIterator.MoveNext()) {
                            @textPropertiesIterator.Create(@contentPropertiesIterator.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                            while (@textPropertiesIterator.MoveNext()) {
                                // A node counts when its parent's family attribute is table-cell
                                // or text. Any other family, or a missing one, skips it through
                                // continue, and a node whose parent cannot be reached is not
                                // counted.
                                @parentNavigator = SyncToNavigator(@parentNavigator, @textPropertiesIterator.Current);
                                if (@parentNavigator.MoveToParent()) {
                                    @cellFamilyNavigator = SyncToNavigator(@cellFamilyNavigator, @parentNavigator);
                                    if (!(@cellFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(@cellFamilyNavigator.Value, "table-cell"))) {
                                        @textFamilyNavigator = SyncToNavigator(@textFamilyNavigator, @parentNavigator);
                                        if (!@textFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) || !string.Equals(@textFamilyNavigator.Value, "text")) {
                                            continue;
                                        }
                                    }
                                    @contentFontCount = @contentFontCount + 1;
                                }
                            }
                        }
                    }
                }
            }
            XPathNavigator @contentFonts = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(@contentFontCount)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
            // The same parent-family test is applied under the context node's own children to
            // count style fonts.
            int @styleFontCount = 0;
            @styleIterator.Create(contextNode, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
            while (@styleIterator.MoveNext()) {
                @propertiesIterator.Create(@styleIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                while (@propertiesIterator.MoveNext()) {
                    @textPropertiesIterator.Create(@propertiesIterator.Current, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
                    while (@textPropertiesIterator.MoveNext()) {
                        @parentNavigator = SyncToNavigator(@parentNavigator, @textPropertiesIterator.Current);
                        if (@parentNavigator.MoveToParent()) {
                            @cellFamilyNavigator = SyncToNavigator(@cellFamilyNavigator, @parentNavigator);
                            if (!(@cellFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(@cellFamilyNavigator.Value, "table-cell"))) {
                                @textFamilyNavigator = SyncToNavigator(@textFamilyNavigator, @parentNavigator);
                                if (!@textFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) || !string.Equals(@textFamilyNavigator.Value, "text")) {
                                    continue;
                                }
                            }
                            @styleFontCount = @styleFontCount + 1;
                        }
                    }
                }
            }
            XPathNavigator @styleFonts = runtime.TextRtfConstruction(XsltConvert.ToString(XsltConvert.ToDouble(@styleFontCount)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
            output.WriteStartAttributeLocalName("fontId");
            // The search stops at the first matching child whose name attribute contains
            // "Hyperlink" and whose family is table-cell; break leaves the inner loop and the flag
            // ends the outer one. A missing name attribute is read as an empty string, which never
            // contains "Hyperlink".
            bool @hyperlinkFound = false;
            @hyperlinkStyleIterator.Create(contextNode, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
            while (!@hyperlinkFound && @hyperlinkStyleIterator.MoveNext()) {
                @hyperlinkPropertiesIterator.Create(@hyperlinkStyleIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
                while (@hyperlinkPropertiesIterator.MoveNext()) {
                    @hyperlinkNameNavigator = SyncToNavigator(@hyperlinkNameNavigator, @hyperlinkPropertiesIterator.Current);
                    if (XsltFunctions.Contains(!@hyperlinkNameNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) ? "" : @hyperlinkNameNavigator.Value, "Hyperlink")) {
                        @hyperlinkFamilyNavigator = SyncToNavigator(@hyperlinkFamilyNavigator, @hyperlinkPropertiesIterator.Current);
                        if (@hyperlinkFamilyNavigator.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(15)) && string.Equals(@hyperlinkFamilyNavigator.Value, "table-cell")) {
                            @hyperlinkFound = true;
                            break;
                        }
                    }
                }
            }
            // fontId adds the two counts, plus two more when a hyperlink style exists. With 3
            // content fonts and 4 style fonts the result is "9" with a hyperlink style and "7"
            // without.
            string @fontId;
            if (@hyperlinkFound) {
                @fontId = XsltConvert.ToString(XsltConvert.ToDouble(@contentFonts.Value) + XsltConvert.ToDouble(@styleFonts.Value) + 2d);
            } else {
                @fontId = XsltConvert.ToString(XsltConvert.ToDouble(@contentFonts.Value) + XsltConvert.ToDouble(@styleFonts.Value));
            }
            output.WriteStringUnchecked(@fontId);
            output.WriteEndAttribute();
            // The alignment element starts only after both attributes are closed, since the output
            // accepts no attribute after child content.
            output.WriteStartElement(string.Empty, "alignment", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            output.WriteStartAttributeUnchecked("wrapText");
            output.WriteStringUnchecked("1");
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }

    /// <summary>
    /// Forwards each text-properties child to WriteFontOfTextProperties. Only the parent name, default name and hyperlink
    /// lists are passed on; the style name and font size are unused here.
    /// </summary>
    private static void WriteTextPropertiesFonts(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator styleNameName, XPathNavigator FontSize, IList<XPathItem> hyperlinkExist, IList<XPathItem> defaultCellStyleName, IList<XPathItem> parentCellStyleName) {
        // The three lists are passed on as parentCellStyleName, defaultCellStyleName and
        // hyperlinkExist, the reverse of their order in this method's parameter list.
        XmlQueryOutput output = (XmlQueryOutput)runtime.Output;
        ElementContentIterator @textPropertiesIterator = default(ElementContentIterator);
        // Each matching child of the context node gets its own WriteFontOfTextProperties call, so
        // zero matches write nothing.
        @textPropertiesIterator.Create(contextNode, runtime.GetAtomizedName(106), runtime.GetAtomizedName(15));
        while (@textPropertiesIterator.MoveNext()) {
            WriteFontOfTextProperties(runtime, @textPropertiesIterator.Current, parentCellStyleName, defaultCellStyleName, hyperlinkExist);
        }
    }

    /// <summary>
    /// Decides whether an alignment is needed, writes applyAlignment and the alignment element, and
    /// then always calls WriteCellProtection.
    /// </summary>
    private static void WriteAlignmentElement(XmlQueryRuntime runtime, XPathNavigator contextNode, XPathNavigator wordWrap, XPathNavigator verticalText, XPathNavigator rotation, XPathNavigator repeatContent, XPathNavigator verticalAlign, XPathNavigator horizontalAlign, XPathNavigator StyleParentStyleName, IList<XPathItem> hyperlinkId, IList<XPathItem> hyperlink, IList<XPathItem> contentFillCount, IList<XPathItem> styleFontsCount, IList<XPathItem> contentFontsCount, IList<XPathItem> FileName, IList<XPathNavigator> multiline) {
        XmlQueryOutput output = (XmlQueryOutput)runtime.Output;
        // Alignment is written by default; only the all-neutral case below can switch it off.
        bool @writeAlignment = true;
        // Skipping needs every value to be neutral: no horizontal or vertical align, no rotation,
        // repeatContent not "true", verticalText not "ttb" and wordWrap not "wrap". Even then a
        // multiline value of "true" turns it back on.
        if (string.Equals(horizontalAlign.Value , "") && !string.Equals(repeatContent.Value , "true") && string.Equals(verticalAlign.Value , "") && string.Equals(rotation.Value , "") && !string.Equals(verticalText.Value , "ttb") && !string.Equals(wordWrap.Value , "wrap")) {
            @writeAlignment = false;
            // The index starts at -1 because it is incremented before each bounds check. The scan
            // stops at the first multiline node whose value is "true"; an empty list leaves
            // alignment off. For example, values "false", "true" stop at index 1.
            int @index = -1;
            while (true) {
                @index++;
                if (@index >= multiline.Count) {
                    break;
                }
                XPathNavigator @multilineValue = (XPathNavigator)(multiline[@index]);
                if (string.Equals(@multilineValue.Value , "true")) {
                    @writeAlignment = true;
                    break;
                }
            }
        }
        if (@writeAlignment) {
            // applyAlignment belongs to the enclosing element, so it is written before the
            // alignment child is started.
            output.WriteStartAttributeLocalName("applyAlignment");
            output.WriteStringUnchecked("1");
            output.WriteEndAttribute();
            output.WriteStartElement(string.Empty, "alignment", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
            output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            // repeatContent "true" takes priority and gives fill; otherwise start maps to left,
            // end to right, and any other value, such as center, is copied unchanged.
            if (!string.Equals(horizontalAlign.Value , "") || string.Equals(repeatContent.Value , "true")) {
                output.WriteStartAttributeUnchecked("horizontal");
                output.WriteStringUnchecked(string.Equals(repeatContent.Value , "true") ? ("fill") : (string.Equals(horizontalAlign.Value , "start") ? ("left") : (string.Equals(horizontalAlign.Value , "end") ? ("right") : ((string)(horizontalAlign.Value)))));
                output.WriteEndAttributeUnchecked();
            }
            // With no horizontal align, the value comes from text direction and rotation: ttb or
            // 90 give left, 270 gives right, and angles strictly between 0 and 90 or above 270
            // give center. For example 45 and 300 both give center, while 180 writes nothing. An
            // empty rotation converts to NaN, so every numeric test fails and no attribute is
            // written.
            if (string.Equals(horizontalAlign.Value , "")) {
                if (string.Equals(verticalText.Value , "ttb")) {
                    output.WriteStartAttributeUnchecked("horizontal");
                    output.WriteStringUnchecked("left");
                    output.WriteEndAttributeUnchecked();
                } else {
                    if (XsltConvert.ToDouble(rotation.Value) == 90d) {
                        output.WriteStartAttributeUnchecked("horizontal");
                        output.WriteStringUnchecked("left");
                        output.WriteEndAttributeUnchecked();
                    } else {
                        if (XsltConvert.ToDouble(rotation.Value) == 270d) {
                            output.WriteStartAttributeUnchecked("horizontal");
                            output.WriteStringUnchecked("right");
                            output.WriteEndAttributeUnchecked();
                        } else {
                            if (XsltConvert.ToDouble(rotation.Value) < 90d && XsltConvert.ToDouble(rotation.Value) > 0d || XsltConvert.ToDouble(rotation.Value) > 270d) {
                                output.WriteStartAttributeUnchecked("horizontal");
                                output.WriteStringUnchecked("center");
                                output.WriteEndAttributeUnchecked();
                            }
                        }
                    }
                }
            }
            // automatic maps to bottom and middle to center; other values, such as top, are copied
            // unchanged.
            if (!string.Equals(verticalAlign.Value , "")) {
                output.WriteStartAttributeUnchecked("vertical");
                output.WriteStringUnchecked(string.Equals(verticalAlign.Value , "automatic") ? ("bottom") : ((string.Equals(verticalAlign.Value , "middle") ? ("center") : ((string)(verticalAlign.Value)))));
                output.WriteEndAttributeUnchecked();
            }
            // WriteTextRotationAndWrap adds further content inside the alignment element, so it must run before the
            // element is closed.
            WriteTextRotationAndWrap(runtime, contextNode, multiline, FileName, contentFontsCount, styleFontsCount, contentFillCount, hyperlink, hyperlinkId, StyleParentStyleName, horizontalAlign, verticalAlign, repeatContent, rotation, verticalText, wordWrap);
            output.WriteEndElement();
        }
        // WriteCellProtection runs whether or not the alignment element was written.
        WriteCellProtection(runtime, contextNode, multiline, FileName, contentFontsCount, styleFontsCount, contentFillCount, hyperlink, hyperlinkId, StyleParentStyleName, horizontalAlign, verticalAlign, repeatContent, rotation, verticalText, wordWrap);
    }
}
