/*
 * Writes the VML picture shapes for one sheet and drives the per-sheet and document-level output.
 * Both methods re-read content.xml through the runtime's external data source instead of starting
 * from a node passed in. WriteVmlPictureShapes finds the table at the requested position and walks
 * its descendants. It skips those without the matching child element, with the marker attribute,
 * or with an "./Object" link, and for each remaining one writes a v:shape. The shape's style, id,
 * relationship id and x:Anchor text come from the object's attributes and a running counter.
 * WritePerSheetAndDocumentParts numbers every table in order, sends message keys for oversized
 * scenario ranges and for hyperlinks in text shapes, hands each table to WriteSheetPartsAndRels,
 * and ends with WriteDocumentLevelParts. Text is computed by redirecting output into temporary
 * result trees, so each StartRtfConstruction must be closed by its EndRtfConstruction, in order,
 * before the outer writer is used again.
 */
#pragma warning disable 1591

    
    
    /// <summary>
    ///Converts a transformed odf document to oox format</summary>
    public static partial class SpreadsheetConverter2Oox {
        
        /// <summary>
        /// Writes one VML picture shape for each embedded image in the sheet whose 1-based position
        /// among the spreadsheet's tables equals sheetId; other sheets produce no output here.
        /// </summary>
        private static void WriteVmlPictureShapes(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, double sheetId) {
            // Every StartRtfConstruction and EndRtfConstruction below reassigns this local, so at
            // any moment it names the writer currently receiving content. Writes meant for an
            // enclosing element go through saved copies such as marginLeftOutput and anchorOutput.
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // Counts every descendant visited under the matching table, including those skipped
            // below, so z-index, shape id and relationship id stay tied to document position
            // rather than to the number of shapes written.
            int objectCount = 0;
            // If the content part cannot be loaded, the method writes nothing at all.
            System.Xml.XPath.XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
            // All iterators and navigators are allocated once here and reset by Create or
            // SyncToNavigator at each use, so the same instances serve every level of the walk.
            if ((content != null)) {
                System.Xml.Xsl.Runtime.ElementContentIterator documentIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator bodyIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator spreadsheetIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator tableIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                // Unlike the other iterators, which see only direct children, this one visits
                // matching descendants at any depth below the table, in document order. The false
                // argument leaves the table itself out.
                System.Xml.Xsl.Runtime.DescendantIterator objectIter = new System.Xml.Xsl.Runtime.DescendantIterator();
                // imageIter, markerIter and hrefIter all scan the same child element name of the
                // current object. Three instances are kept so each scan starts from its own Create
                // and none disturbs another.
                System.Xml.Xsl.Runtime.ElementContentIterator imageIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator markerIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                // markerNav starts null and is replaced by whatever SyncToNavigator returns, and
                // that value is passed back in for the next child.
                System.Xml.XPath.XPathNavigator markerNav = null;
                System.Xml.Xsl.Runtime.ElementContentIterator hrefIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.XPath.XPathNavigator hrefNav = null;
                // Each of the four sequences holds at most one cloned attribute node.
                // CreateOrReuse empties it before each shape, so a value from an earlier object
                // never carries over.
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence xSequence = null;
                System.Xml.XPath.XPathNavigator xNav = null;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence ySequence = null;
                System.Xml.XPath.XPathNavigator yNav = null;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence widthSequence = null;
                System.Xml.XPath.XPathNavigator widthNav = null;
                System.Xml.Xsl.Runtime.XmlQueryNodeSequence heightSequence = null;
                System.Xml.XPath.XPathNavigator heightNav = null;
                // One buffer gathers the eight comma-separated anchor fields of a shape. It lives
                // outside the loops and is cleared per shape further down.
                System.Xml.Xsl.Runtime.StringConcat anchor = new System.Xml.Xsl.Runtime.StringConcat();
                // Each offset navigator is synced to the current object just before its single
                // attribute read, because a successful MoveToAttribute leaves it on the attribute.
                System.Xml.XPath.XPathNavigator leftOffsetNav = null;
                System.Xml.XPath.XPathNavigator topOffsetNav = null;
                System.Xml.XPath.XPathNavigator rightOffsetNav = null;
                System.Xml.XPath.XPathNavigator bottomOffsetNav = null;
                
                // The four nested iterators walk document, body, spreadsheet and table elements;
                // several roots or bodies would each restart the table count.
                documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                // With no matching root element the loops do nothing and the method returns
                // without output, just as with a missing content part.
                while (documentIter.MoveNext()) {
                    bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                    while (bodyIter.MoveNext()) {
                        spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                        // A second spreadsheet element under the same body gets its own table
                        // positions, so a table in each can match the same sheetId.
                        while (spreadsheetIter.MoveNext()) {
                            // Table position restarts at zero for each spreadsheet element, so
                            // sheetId is matched within one spreadsheet only.
                            int tablePosition = 0;
                            tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                            // The loop keeps running after a match. Later tables are still visited
                            // and compared, but only a matching one is searched.
                            while (tableIter.MoveNext()) {
                                // Incremented before the comparison, so the first table has
                                // position 1, which lines up with the 1-based sheetId.
                                tablePosition = (tablePosition + 1);
                                // The comparison is done in double, as XPath position() would be;
                                // a fractional sheetId never matches any table.
                                if ((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tablePosition) == sheetId)) {
                                    // objectCount is not reset here. If tables in two spreadsheet
                                    // elements both match sheetId, numbering in the second
                                    // continues from the first, and so do its ids and rId values.
                                    objectIter.Create(tableIter.Current, runtime.GetNameFilter(30), false);
                                    while (objectIter.MoveNext()) {
                                        // The count goes up before the image check, so a
                                        // descendant with no image child still uses up a number.
                                        objectCount = (objectCount + 1);
                                        // This only tests whether at least one such child exists;
                                        // the child's content is not read here.
                                        imageIter.Create(objectIter.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
                                        // Descendants without a matching child element are
                                        // skipped, but they have already been counted.
                                        if (!imageIter.MoveNext()) {
                                            continue;
                                        }
                                        // An object whose matching child carries the marker
                                        // attribute is skipped entirely.
                                        bool hasMarker = false;
                                        // The same child set is scanned again for the marker
                                        // attribute, checking every matching child rather than
                                        // only the first.
                                        markerIter.Create(objectIter.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
                                        while (markerIter.MoveNext()) {
                                            markerNav = SyncToNavigator(markerNav, markerIter.Current);
                                            // On success MoveToAttribute leaves markerNav on the
                                            // attribute, which is why it is re-synced to the child
                                            // on every pass.
                                            if (markerNav.MoveToAttribute(runtime.GetAtomizedName(384), runtime.GetAtomizedName(52))) {
                                                hasMarker = true;
                                                break;
                                            }
                                        }
                                        if (hasMarker) {
                                            continue;
                                        }
                                        // Only the first child carrying the link attribute is
                                        // used; with none, href stays empty and the shape is
                                        // written.
                                        string href = "";
                                        // A third scan of the same children reads the link. It
                                        // runs only for objects that passed the marker test.
                                        hrefIter.Create(objectIter.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(52));
                                        while (hrefIter.MoveNext()) {
                                            hrefNav = SyncToNavigator(hrefNav, hrefIter.Current);
                                            // Children without the link attribute are passed over,
                                            // so a later child can still supply it.
                                            if (hrefNav.MoveToAttribute(runtime.GetAtomizedName(42), runtime.GetAtomizedName(43))) {
                                                href = hrefNav.Value;
                                                break;
                                            }
                                        }
                                        // Links containing "./Object" point at embedded objects
                                        // rather than pictures and are left for other handling.
                                        if (!System.Xml.Xsl.Runtime.XsltFunctions.Contains(href, "./Object")) {
                                            // The namespace declarations are written unchecked on
                                            // the shape so the fragment stays self-contained when
                                            // it is later cut out of the result tree.
                                            output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
                                            output.WriteNamespaceDeclarationUnchecked("pxsi", "urn:lanlebex:xmlns:post-processings:comments");
                                            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                            output.WriteNamespaceDeclarationUnchecked("math", "http://www.w3.org/1998/Math/MathML");
                                            output.WriteNamespaceDeclarationUnchecked("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
                                            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                            output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
                                            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                                            output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
                                            output.WriteNamespaceDeclarationUnchecked("x", "urn:schemas-microsoft-com:office:excel");
                                            // The type attribute comes before style. Every
                                            // attribute of v:shape must be written before
                                            // StartElementContentUnchecked closes the start tag.
                                            output.WriteStartAttributeUnchecked("type");
                                            // Refers to the picture-frame shape type, which must
                                            // be defined elsewhere in the same VML part for the
                                            // shape to render.
                                            output.WriteStringUnchecked("#_x0000_t75");
                                            output.WriteEndAttributeUnchecked();
                                            // The style value is assembled as one attribute string
                                            // in the order margin-left, margin-top, width, height,
                                            // each followed by pt, then z-index. If
                                            // WriteLengthInPoints wrote 12 for the first measure,
                                            // the value would start
                                            // position:absolute;margin-left:12pt;margin-top:.
                                            output.WriteStartAttributeUnchecked("style");
                                            output.WriteStringUnchecked("position:absolute;margin-left:");
                                            // Each measure is built in a temporary result tree and
                                            // then flattened to text; the outer writer is saved
                                            // first because StartRtfConstruction replaces output,
                                            // and EndRtfConstruction hands it back.
                                            System.Xml.Xsl.Runtime.XmlQueryOutput marginLeftOutput = output;
                                            // From here until EndRtfConstruction, anything
                                            // WriteLengthInPoints writes goes into a temporary
                                            // tree instead of the style attribute.
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            // marginLeftRuntime is only an alias of runtime; the
                                            // separate runtime locals for each measure all refer
                                            // to the same object.
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime marginLeftRuntime = runtime;
                                            // The sequence is reused across objects; if the
                                            // attribute is missing it stays empty and the
                                            // conversion gets an empty node set.
                                            xSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(xSequence);
                                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence xTarget = xSequence;
                                            // xNav is positioned on the object before the lookup.
                                            // AddClone stores a copy of the navigator, so later
                                            // moves of xNav do not change what the sequence holds.
                                            xNav = SyncToNavigator(xNav, objectIter.Current);
                                            if (xNav.MoveToAttribute(runtime.GetAtomizedName(182), runtime.GetAtomizedName(111))) {
                                                xTarget.AddClone(xNav);
                                                xTarget = xSequence;
                                            }
                                            // The unit conversion in WriteLengthInPoints writes the value that
                                            // becomes the number before "pt"; its third argument
                                            // is the text "true".
                                            WriteLengthInPoints(marginLeftRuntime, xSequence, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                                            // EndRtfConstruction returns the temporary tree and
                                            // restores output to the style-attribute writer. The
                                            // tree's string value goes through the saved
                                            // marginLeftOutput, which is that same writer at this
                                            // point.
                                            marginLeftOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
                                            // This literal closes the margin-left value and opens
                                            // the next key in the same attribute, so the order of
                                            // these writes fixes the style text.
                                            output.WriteStringUnchecked("pt;margin-top:");
                                            // margin-top repeats the margin-left steps with
                                            // ySequence, yNav and a different attribute of the
                                            // same object.
                                            System.Xml.Xsl.Runtime.XmlQueryOutput marginTopOutput = output;
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime marginTopRuntime = runtime;
                                            ySequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(ySequence);
                                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence yTarget = ySequence;
                                            yNav = SyncToNavigator(yNav, objectIter.Current);
                                            if (yNav.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(111))) {
                                                yTarget.AddClone(yNav);
                                                yTarget = ySequence;
                                            }
                                            WriteLengthInPoints(marginTopRuntime, ySequence, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                                            marginTopOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
                                            // width and height follow the same steps: save the
                                            // writer, redirect, read one attribute, convert, then
                                            // restore.
                                            output.WriteStringUnchecked("pt;width:");
                                            System.Xml.Xsl.Runtime.XmlQueryOutput widthOutput = output;
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime widthRuntime = runtime;
                                            widthSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(widthSequence);
                                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence widthTarget = widthSequence;
                                            widthNav = SyncToNavigator(widthNav, objectIter.Current);
                                            if (widthNav.MoveToAttribute(runtime.GetAtomizedName(177), runtime.GetAtomizedName(111))) {
                                                widthTarget.AddClone(widthNav);
                                                widthTarget = widthSequence;
                                            }
                                            WriteLengthInPoints(widthRuntime, widthSequence, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                                            widthOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
                                            output.WriteStringUnchecked("pt;height:");
                                            System.Xml.Xsl.Runtime.XmlQueryOutput heightOutput = output;
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime heightRuntime = runtime;
                                            heightSequence = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(heightSequence);
                                            System.Xml.Xsl.Runtime.XmlQueryNodeSequence heightTarget = heightSequence;
                                            heightNav = SyncToNavigator(heightNav, objectIter.Current);
                                            if (heightNav.MoveToAttribute(runtime.GetAtomizedName(178), runtime.GetAtomizedName(111))) {
                                                heightTarget.AddClone(heightNav);
                                                heightTarget = heightSequence;
                                            }
                                            WriteLengthInPoints(heightRuntime, heightSequence, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
                                            // Once the height tree is closed, output is back on
                                            // the style-attribute writer for the remaining
                                            // literals.
                                            heightOutput.WriteStringUnchecked(runtime.EndRtfConstruction(out output).Value);
                                            output.WriteStringUnchecked("pt;z-index:");
                                            // z-index is objectCount formatted as an XPath number,
                                            // e.g. the third object visited gives "3".
                                            output.WriteStringUnchecked(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(objectCount)), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                            // Ends the style attribute; everything from
                                            // position:absolute through the z-index number went
                                            // into this one value.
                                            output.WriteEndAttributeUnchecked();
                                            // The fill, stroke and inset attributes are fixed text
                                            // and depend neither on the object nor on the sheet.
                                            output.WriteStartAttributeUnchecked("filled");
                                            output.WriteStringUnchecked("t");
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartAttributeUnchecked("fillcolor");
                                            output.WriteStringUnchecked("window [65]");
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartAttributeUnchecked("stroked");
                                            output.WriteStringUnchecked("t");
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartAttributeUnchecked("strokecolor");
                                            output.WriteStringUnchecked("windowText [64]");
                                            output.WriteEndAttributeUnchecked();
                                            // insetmode is written in the o namespace, whose
                                            // prefix was declared on the start tag just above.
                                            output.WriteStartAttributeUnchecked("o", "insetmode", "urn:schemas-microsoft-com:office:office");
                                            output.WriteStringUnchecked("auto");
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartAttributeUnchecked("id");
                                            // Shape id packs the sheet and object number: sheetId
                                            // 2 and objectCount 5 give 2*1024+5 = "_x0000_s2053".
                                            // Ids stay unique only while a sheet has fewer than
                                            // 1024 counted objects.
                                            output.WriteStringUnchecked(("_x0000_s" 
                                                        + (System.Xml.Xsl.Runtime.XsltConvert.ToString(((sheetId * 1024) 
                                                                    + System.Xml.Xsl.Runtime.XsltConvert.ToDouble(objectCount))) + "")));
                                            output.WriteEndAttributeUnchecked();
                                            // Closes the start tag of v:shape; no attribute can be
                                            // added to it after this call.
                                            output.StartElementContentUnchecked();
                                            // v:fill is written as an empty element that carries
                                            // only color2.
                                            output.WriteStartElementUnchecked("v", "fill", "urn:schemas-microsoft-com:vml");
                                            output.WriteStartAttributeUnchecked("color2");
                                            output.WriteStringUnchecked("window [65]");
                                            output.WriteEndAttributeUnchecked();
                                            output.StartElementContentUnchecked();
                                            output.WriteEndElementUnchecked("v", "fill", "urn:schemas-microsoft-com:vml");
                                            // v:imagedata ties the shape to its picture through
                                            // o:relid, and o:title is written empty.
                                            output.WriteStartElementUnchecked("v", "imagedata", "urn:schemas-microsoft-com:vml");
                                            output.WriteStartAttributeUnchecked("o", "relid", "urn:schemas-microsoft-com:office:office");
                                            // The relationship id is "rId" plus objectCount, so
                                            // the drawing's relationship part must number its
                                            // image links by the same counter, skipped objects
                                            // included.
                                            output.WriteStringUnchecked(("rId" 
                                                        + (System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(objectCount)) + "")));
                                            output.WriteEndAttributeUnchecked();
                                            output.WriteStartAttributeUnchecked("o", "title", "urn:schemas-microsoft-com:office:office");
                                            output.WriteStringUnchecked("");
                                            output.WriteEndAttributeUnchecked();
                                            output.StartElementContentUnchecked();
                                            output.WriteEndElementUnchecked("v", "imagedata", "urn:schemas-microsoft-com:vml");
                                            // The ObjectType attribute on x:ClientData marks the
                                            // shape as a picture; the child flags follow inside
                                            // it.
                                            output.WriteStartElementUnchecked("x", "ClientData", "urn:schemas-microsoft-com:office:excel");
                                            output.WriteStartAttributeUnchecked("ObjectType");
                                            output.WriteStringUnchecked("Pict");
                                            output.WriteEndAttributeUnchecked();
                                            output.StartElementContentUnchecked();
                                            // SizeWithCells is an empty flag element, written with
                                            // start and end tags and no content.
                                            output.WriteStartElementUnchecked("x", "SizeWithCells", "urn:schemas-microsoft-com:office:excel");
                                            output.StartElementContentUnchecked();
                                            output.WriteEndElementUnchecked("x", "SizeWithCells", "urn:schemas-microsoft-com:office:excel");
                                            // The Anchor start tag is closed here, so its text can
                                            // be written later through anchorOutput.
                                            output.WriteStartElementUnchecked("x", "Anchor", "urn:schemas-microsoft-com:office:excel");
                                            output.StartElementContentUnchecked();
                                            // The Anchor text is gathered into one string and
                                            // written once, because the calls to WriteAnchorLeftColumn, WriteAnchorTopRow, WriteAnchorRightColumn and WriteAnchorBottomRow
                                            // each need output redirected to their own temporary
                                            // tree.
                                            System.Xml.Xsl.Runtime.XmlQueryOutput anchorOutput = output;
                                            // The anchor buffer is shared by all objects and must
                                            // be cleared before each one.
                                            anchor.Clear();
                                            // Opens the temporary tree for WriteAnchorLeftColumn.
                                            // The following EndRtfConstruction both collects its
                                            // text and restores output.
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            // Anchor order is: left column, left offset, top row,
                                            // top offset, right column, right offset, bottom row,
                                            // bottom offset, separated by commas.
                                            WriteAnchorLeftColumn(runtime, objectIter.Current);
                                            // A helper that writes nothing leaves an empty field
                                            // between two commas rather than dropping the field,
                                            // so the count of fields stays eight.
                                            anchor.Concat(runtime.EndRtfConstruction(out output).Value);
                                            anchor.Concat(",");
                                            // The offset needs no StartRtfConstruction.
                                            // TextRtfConstruction wraps the finished string, and
                                            // its Value gives the same text back.
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime leftOffsetRuntime = runtime;
                                            leftOffsetNav = SyncToNavigator(leftOffsetNav, objectIter.Current);
                                            // The offset uses the same attribute as margin-left,
                                            // read as inches and scaled by 96.21212 then rounded:
                                            // "0.5in" gives round(48.106) = 48. A value in any
                                            // other unit, or a missing attribute, gives NaN here.
                                            anchor.Concat(leftOffsetRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!leftOffsetNav.MoveToAttribute(runtime.GetAtomizedName(182), runtime.GetAtomizedName(111)) ? "" : leftOffsetNav.Value), "in")) 
                                                                    * 96.21212))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                            anchor.Concat(",");
                                            // The top-row helper gets its own temporary tree,
                                            // opened only after the left offset is appended, so
                                            // the fields stay in order.
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            WriteAnchorTopRow(runtime, objectIter.Current);
                                            anchor.Concat(runtime.EndRtfConstruction(out output).Value);
                                            anchor.Concat(",");
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime topOffsetRuntime = runtime;
                                            // Second worked value: a top attribute of "1.25in"
                                            // gives 1.25 * 96.21212 = 120.265, rounded to 120, so
                                            // the field text is "120".
                                            topOffsetNav = SyncToNavigator(topOffsetNav, objectIter.Current);
                                            // Same inch-to-pixel scaling for the vertical offset,
                                            // reusing the attribute behind margin-top.
                                            anchor.Concat(topOffsetRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!topOffsetNav.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(111)) ? "" : topOffsetNav.Value), "in")) 
                                                                    * 96.21212))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                            anchor.Concat(",");
                                            // The right-column helper writes into a fresh
                                            // temporary tree, read back and appended just like the
                                            // left and top fields.
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            WriteAnchorRightColumn(runtime, objectIter.Current);
                                            anchor.Concat(runtime.EndRtfConstruction(out output).Value);
                                            anchor.Concat(",");
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime rightOffsetRuntime = runtime;
                                            rightOffsetNav = SyncToNavigator(rightOffsetNav, objectIter.Current);
                                            // Right and bottom offsets read different attributes,
                                            // in another namespace, from the left and top ones,
                                            // with the same "in" parsing and 96.21212 scale.
                                            anchor.Concat(rightOffsetRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!rightOffsetNav.MoveToAttribute(runtime.GetAtomizedName(173), 
                                                                    runtime.GetAtomizedName(8)) ? "" : rightOffsetNav.Value), "in")) 
                                                                    * 96.21212))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                            anchor.Concat(",");
                                            // The bottom-row helper is the last of the four
                                            // redirected writes; after its EndRtfConstruction,
                                            // output is the Anchor writer again.
                                            runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                            WriteAnchorBottomRow(runtime, objectIter.Current);
                                            anchor.Concat(runtime.EndRtfConstruction(out output).Value);
                                            anchor.Concat(",");
                                            System.Xml.Xsl.Runtime.XmlQueryRuntime bottomOffsetRuntime = runtime;
                                            bottomOffsetNav = SyncToNavigator(bottomOffsetNav, objectIter.Current);
                                            // The bottom offset is the final field, so no comma
                                            // follows it, and the buffer holds eight fields
                                            // separated by seven commas.
                                            anchor.Concat(bottomOffsetRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltFunctions.Round((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!bottomOffsetNav.MoveToAttribute(runtime.GetAtomizedName(174), 
                                                                    runtime.GetAtomizedName(8)) ? "" : bottomOffsetNav.Value), "in")) 
                                                                    * 96.21212))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                            // anchorOutput is the writer saved after the Anchor
                                            // start tag. All four temporary trees are closed by
                                            // now, so it is the active writer again and the whole
                                            // anchor text goes out in one call.
                                            anchorOutput.WriteStringUnchecked(anchor.GetResult());
                                            // output and anchorOutput refer to the same writer
                                            // here, because every StartRtfConstruction had its
                                            // matching EndRtfConstruction.
                                            output.WriteEndElementUnchecked("x", "Anchor", "urn:schemas-microsoft-com:office:excel");
                                            // x:CF is written with the fixed text Pict.
                                            output.WriteStartElementUnchecked("x", "CF", "urn:schemas-microsoft-com:office:excel");
                                            output.StartElementContentUnchecked();
                                            output.WriteStringUnchecked("Pict");
                                            output.WriteEndElementUnchecked("x", "CF", "urn:schemas-microsoft-com:office:excel");
                                            // AutoPict and DDE are empty elements, written with no
                                            // attributes or content.
                                            output.WriteStartElementUnchecked("x", "AutoPict", "urn:schemas-microsoft-com:office:excel");
                                            output.StartElementContentUnchecked();
                                            output.WriteEndElementUnchecked("x", "AutoPict", "urn:schemas-microsoft-com:office:excel");
                                            output.WriteStartElementUnchecked("x", "DDE", "urn:schemas-microsoft-com:office:excel");
                                            output.StartElementContentUnchecked();
                                            output.WriteEndElementUnchecked("x", "DDE", "urn:schemas-microsoft-com:office:excel");
                                            // Closes ClientData; the v:shape element itself stays
                                            // open until the checked WriteEndElement that follows.
                                            output.WriteEndElementUnchecked("x", "ClientData", "urn:schemas-microsoft-com:office:excel");
                                            // Closes the v:shape element opened with a checked
                                            // call, which balances the namespace scope it set up.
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
        
        /// <summary>
        /// For every sheet, warns about oversized scenario ranges and about hyperlinks in text
        /// boxes, passes the sheet on to WriteSheetPartsAndRels with its 1-based number, and finally calls WriteDocumentLevelParts with the
        /// original context.
        /// </summary>
        private static void WritePerSheetAndDocumentParts(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context) {
            // Kept for the StartRtfConstruction and EndRtfConstruction pairs that build range and
            // column text. This method writes no element of its own, only messages and the calls
            // it makes.
            System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
            // The sheet number given to WriteSheetPartsAndRels counts tables across all spreadsheet elements and does
            // not restart, unlike the position used in WriteVmlPictureShapes.
            int tableCount = 0;
            // content.xml is read through the same external data source as in
            // WriteVmlPictureShapes; the context argument is not used for this walk.
            System.Xml.XPath.XPathNavigator content = runtime.ExternalContext.GetDataSource("content.xml", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
            // When the part is missing, the whole walk is skipped and control goes straight to
            // WriteDocumentLevelParts at the end.
            if ((content != null)) {
                System.Xml.Xsl.Runtime.ElementContentIterator documentIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator bodyIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator spreadsheetIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator tableIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator scenarioIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.XPath.XPathNavigator rangeStartNav = null;
                System.Xml.XPath.XPathNavigator rangeEndNav = null;
                // shapeIter, paragraphIter and hyperlinkIter each see only direct children, so
                // they cover three fixed levels below the table. A matching element nested deeper
                // is not reached.
                System.Xml.Xsl.Runtime.ElementContentIterator shapeIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator paragraphIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                System.Xml.Xsl.Runtime.ElementContentIterator hyperlinkIter = new System.Xml.Xsl.Runtime.ElementContentIterator();
                
                // The same four-level walk as in WriteVmlPictureShapes.
                documentIter.Create(content, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
                while (documentIter.MoveNext()) {
                    bodyIter.Create(documentIter.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
                    while (bodyIter.MoveNext()) {
                        spreadsheetIter.Create(bodyIter.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                        while (spreadsheetIter.MoveNext()) {
                            tableIter.Create(spreadsheetIter.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                            // Tables in every spreadsheet element are walked in document order, so
                            // the number passed on keeps growing across them.
                            while (tableIter.MoveNext()) {
                                // Incremented before use, so the first table becomes sheet 1.
                                tableCount = (tableCount + 1);
                                // Each scenario's range attribute is split into a start cell and
                                // an end cell, and each part is passed to WriteAbsoluteAddress before the size is
                                // worked out.
                                scenarioIter.Create(tableIter.Current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(8));
                                // Each matching child is checked on its own, so several oversized
                                // ranges in one table send several messages.
                                while (scenarioIter.MoveNext()) {
                                    // The start address is written by WriteAbsoluteAddress into
                                    // this temporary tree and read back as rangeStart after
                                    // EndRtfConstruction.
                                    runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                    // The three runtime locals here, and the three for the end
                                    // address, are aliases of the same runtime object.
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime startRuntime = runtime;
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime startOuterRuntime = runtime;
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime startInnerRuntime = runtime;
                                    // If the range attribute is missing, the empty string flows
                                    // through SubstringBefore and SubstringAfter, and
                                    // WriteAbsoluteAddress receives empty text.
                                    rangeStartNav = SyncToNavigator(rangeStartNav, scenarioIter.Current);
                                    // The start cell is the text between the first "." and the
                                    // first ":", so "Sheet1.$A$1:Sheet1.$C$4" gives "$A$1".
                                    WriteAbsoluteAddress(startRuntime, startOuterRuntime.TextRtfConstruction(startInnerRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore((!rangeStartNav.MoveToAttribute(runtime.GetAtomizedName(56), 
                                                                runtime.GetAtomizedName(8)) ? "" : rangeStartNav.Value), ":"), "."), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value, 
                                                @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
                                    // Only rangeStart's string value is used below, to pull out
                                    // the column letters and the row number.
                                    System.Xml.XPath.XPathNavigator rangeStart = runtime.EndRtfConstruction(out output);
                                    // The end address is built the same way in a second temporary
                                    // tree, independent of the first.
                                    runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime endRuntime = runtime;
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime endOuterRuntime = runtime;
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime endInnerRuntime = runtime;
                                    rangeEndNav = SyncToNavigator(rangeEndNav, scenarioIter.Current);
                                    // The end cell is the text after the second ".", so the same
                                    // range gives "$C$4"; a sheet name containing "." would move
                                    // this split.
                                    WriteAbsoluteAddress(endRuntime, endOuterRuntime.TextRtfConstruction(endInnerRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter((!rangeEndNav.MoveToAttribute(runtime.GetAtomizedName(56), 
                                                                runtime.GetAtomizedName(8)) ? "" : rangeEndNav.Value), "."), "."), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value, 
                                                @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
                                    // The splits below take the text between the first two "$" as
                                    // the column and the text after the second "$" as the row.
                                    System.Xml.XPath.XPathNavigator rangeEnd = runtime.EndRtfConstruction(out output);
                                    // The row span is end row minus start row, taken after the
                                    // second "$": for $A$1 to $C$4 it is 4-1 = 3, so it does not
                                    // include the final row, while the column span adds one.
                                    double rowSpan = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeEnd.Value, "$"), "$"), 
                                                                        @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value) - System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeStart.Value, 
                                                                @"$"), "$"), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value))), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value);
                                    // columnSpanRuntime aliases runtime and is used only for the
                                    // final wrap of the column span in the size test.
                                    System.Xml.Xsl.Runtime.XmlQueryRuntime columnSpanRuntime = runtime;
                                    // This tree receives the end column number written by one of
                                    // the two helpers, and is closed into endColumn.
                                    runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                    // A one-letter column goes to WriteColumnLetterValue and a longer one to WriteColumnNumberOfLetters with a
                                    // start value of "0"; both are expected to write the column as
                                    // a number.
                                    if ((System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeEnd.Value, "$"), "$").Length == 1)) {
                                        // For "$C$4", the text after the first "$" is "C$4" and
                                        // the text before the next "$" is "C". Its length is 1, so
                                        // WriteColumnLetterValue gets "C".
                                        WriteColumnLetterValue(runtime, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeEnd.Value, "$"), 
                                                            "$"), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
                                    }
                                    else {
                                        // For "$AB$10" the column text is "AB", length 2, so this
                                        // branch runs with "0" as the second argument. An empty
                                        // column text, from an address without "$", also lands
                                        // here.
                                        WriteColumnNumberOfLetters(runtime, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeEnd.Value, "$"), 
                                                            "$"), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"), runtime.TextRtfConstruction("0", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
                                    }
                                    // The end column number is read here; the start column is read
                                    // inline in the check below, after its temporary tree is
                                    // closed.
                                    double endColumn = System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value);
                                    // This tree gets the start column. It stays open until the
                                    // EndRtfConstruction inside the condition below, which reads
                                    // it and restores output.
                                    runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl", out output);
                                    // Same split as for the end column, applied to the start
                                    // address.
                                    if ((System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeStart.Value, "$"), "$").Length == 1)) {
                                        WriteColumnLetterValue(runtime, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeStart.Value, "$"), 
                                                            "$"), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
                                    }
                                    else {
                                        // A multi-letter start column takes this branch. The two
                                        // ends of one range can therefore use different helpers,
                                        // as in $Z$1:$AB$3.
                                        WriteColumnNumberOfLetters(runtime, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltFunctions.SubstringBefore(System.Xml.Xsl.Runtime.XsltFunctions.SubstringAfter(rangeStart.Value, "$"), 
                                                            "$"), @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"), runtime.TextRtfConstruction("0", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common.xsl"));
                                    }
                                    // The warning is raised when rowSpan times
                                    // (endColumn-startColumn+1) is over 32: $A$1:$C$4 gives 3*3 =
                                    // 9, so no warning. Non-numeric parts give NaN and never warn.
                                    if ((rowSpan 
                                                * (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(columnSpanRuntime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString(((endColumn 
                                                                    - System.Xml.Xsl.Runtime.XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value)) + 1)), 
                                                            @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl").Value)) 
                                                        > 32)) {
                                        // Only a message key is sent; the text behind
                                        // translation.odf2oox.scenarioTooBig is looked up by
                                        // whoever handles the message.
                                        runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.scenarioTooBig", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl")));
                                    }
                                }
                                
                                // Each hyperlink in each paragraph of a text shape sends its own
                                // warning, so one text box can send several.
                                shapeIter.Create(tableIter.Current, runtime.GetAtomizedName(151), runtime.GetAtomizedName(52));
                                // Shapes are searched among the table's direct children only.
                                while (shapeIter.MoveNext()) {
                                    paragraphIter.Create(shapeIter.Current, runtime.GetAtomizedName(63), runtime.GetAtomizedName(41));
                                    while (paragraphIter.MoveNext()) {
                                        hyperlinkIter.Create(paragraphIter.Current, runtime.GetAtomizedName(40), runtime.GetAtomizedName(41));
                                        while (hyperlinkIter.MoveNext()) {
                                            // Each call sends only the message key, wrapped in a
                                            // text tree and serialised by OuterXml; nothing about
                                            // the matched element is included.
                                            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.hyperlinkInTextbox", 
                                                                    @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl")));
                                        }
                                    }
                                }
                                // The sheet is handed on only after both warnings have been
                                // checked, so the messages for a sheet come before its converted
                                // content.
                                WriteSheetPartsAndRels(runtime, tableIter.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(tableCount));
                            }
                        }
                    }
                }
            }
            // WriteDocumentLevelParts runs once after all sheets, and also when content.xml is missing, in which case
            // it is the only thing done.
            WriteDocumentLevelParts(runtime, context);
        }
    }

#pragma warning restore 1591
