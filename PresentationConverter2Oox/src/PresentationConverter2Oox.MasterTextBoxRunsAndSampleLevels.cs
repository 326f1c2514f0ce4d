public static partial class PresentationConverter2Oox {

        /// <summary>
        /// Walks the direct children of y and, for each text:p child that has content, writes
        /// DrawingML to x.Output for each of that paragraph's children. A span with a matching
        /// element child becomes a field (a:fld), and so does a presentation:date-time node. A span
        /// with content becomes a run (a:r). Any other child becomes a run only when it has no
        /// children of its own. Nothing is returned. Every element opened in a branch is closed in
        /// that same branch, so the writer is back at its starting depth after each child.
        /// </summary>
        private static void WriteTextBoxRunsAndDateFields(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Xml.XPath.XPathNavigator y)
        {
            #line hidden
            // Every element and attribute in this method goes through this writer.
            // WriteRunLanguage and WriteParagraphChildText are also given x and write while an
            // element here is still open, so what they emit nests inside that element.
            System.Xml.Xsl.Runtime.XmlQueryOutput _0data = x.Output;
            // The iterators are declared once and reused on every pass of the loops. Each one gets
            // a fresh Create call just before its first MoveNext, so its position from an earlier
            // child or paragraph does not carry over.
            System.Xml.Xsl.Runtime.ContentIterator _1temp = default(System.Xml.Xsl.Runtime.ContentIterator);
            System.Xml.Xsl.Runtime.ContentIterator _2temp = default(System.Xml.Xsl.Runtime.ContentIterator);
            System.Xml.Xsl.Runtime.ContentIterator _3temp = default(System.Xml.Xsl.Runtime.ContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator _4temp = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            System.Xml.Xsl.Runtime.ContentIterator _5temp = default(System.Xml.Xsl.Runtime.ContentIterator);
            System.Xml.Xsl.Runtime.ElementContentIterator _6temp = default(System.Xml.Xsl.Runtime.ElementContentIterator);
            // Before each read, a cursor is replaced by the value SyncToNavigator returns for the
            // node being handled. The null start only matters on the first call for each cursor.
            System.Xml.XPath.XPathNavigator _7myCurs = null;
            System.Xml.XPath.XPathNavigator _8myCurs = null;
            System.Xml.XPath.XPathNavigator _9myCurs = null;
            System.Xml.XPath.XPathNavigator _10myCurs = null;
            System.Xml.XPath.XPathNavigator _11myCurs = null;
            System.Xml.Xsl.Runtime.ContentIterator _12temp = default(System.Xml.Xsl.Runtime.ContentIterator);
            System.Xml.XPath.XPathNavigator _13myCurs = null;
            // Only the direct children of y are visited. A text:p nested deeper, such as one
            // inside another element, is not reached by this loop and produces no output.
            _1temp.Create(y);
            #line 44 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            while (
                #line 45 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                _1temp.MoveNext()) {
                // The name is built from the prefix the node uses in the source document, not from
                // its namespace URI. A match on "text:p" therefore needs that exact prefix. For
                // example, prefix "text" and local name "p" give "text:p". A node with an empty
                // prefix gives only its local name, and a text node gives an empty string.
                System.String _2prefix = _1temp.Current.Prefix;
                System.String _2local = _1temp.Current.LocalName;
                if (System.String.Equals(
                        #line 46 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                        ((_2prefix.Length == 0) ? _2local : ((_2prefix + ":") + _2local)), 
                        #line 47 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                        "text:p")) {
                    // _2temp only tests whether the paragraph has any child content. An empty
                    // text:p fails the test and writes nothing, not even an empty run or field.
                    _2temp.Create(
                        #line 48 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                        _1temp.Current);
                    if (
                        #line 49 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                        _2temp.MoveNext()) {
                        // A second, fresh iterator is created on the same paragraph because _2temp
                        // has already advanced past the first child. Starting over means the first
                        // child is handled like the rest.
                        _3temp.Create(
                            #line 50 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                            _1temp.Current);
                        #line 51 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                        while (
                            #line 52 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                            _3temp.MoveNext()) {
                            // Each child of the paragraph takes one of three paths, chosen by its
                            // qualified name: "text:span", "presentation:date-time", or anything
                            // else. The last path includes text nodes, whose qualified name is
                            // empty.
                            System.String _5prefix = _3temp.Current.Prefix;
                            System.String _5local = _3temp.Current.LocalName;
                            if (System.String.Equals(
                                    #line 53 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    ((_5prefix.Length == 0) ? _5local : ((_5prefix + ":") + _5local)), 
                                    #line 54 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    "text:span")) {
                                // _4temp looks among the span's element children for one with the
                                // names the runtime returns for 209 and 26. Only the first
                                // MoveNext is checked, so a span with several such children still
                                // yields one field.
                                _4temp.Create(
                                    #line 55 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    _3temp.Current, 
                                    #line 56 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    x.GetAtomizedName(209), 
                                    #line 57 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    x.GetAtomizedName(26));
                                if (
                                    #line 58 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    _4temp.MoveNext()) {
      #line default
      #line hidden
                                    // The id and type are fixed literals. They match the ones the
                                    // presentation:date-time branch writes, so every field this
                                    // method emits carries the same id and type.
                                    _0data.WriteStartElement(
                                        "a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    _0data.WriteStartAttributeUnchecked(
                                        "id");
                                    _0data.WriteStringUnchecked("{11859447-1FF1-4571-A7A1-75F1CAF7F5D9}");
                                    _0data.WriteEndAttributeUnchecked();
                                    _0data.WriteStartAttributeUnchecked(
                                        "type");
                                    _0data.WriteStringUnchecked("datetime1");
                                    _0data.WriteEndAttributeUnchecked();
                                    // a:rPr stays open until the language has been decided,
                                    // because lang is written as an attribute on it. The attribute
                                    // has to come before a:rPr is closed.
                                    _0data.WriteStartElement(
                                        "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteStartAttributeUnchecked(
                                        "dirty");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    _0data.WriteStartAttributeUnchecked(
                                        "smtClean");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    // For a field, the language is read from the span's parent
                                    // (the paragraph), not from the span. The cursor first moves
                                    // to the parent and then to the attribute with the names
                                    // returned for 27 and 17. _14temp ends up empty when the
                                    // parent move fails or the attribute is missing.
                                    _8myCurs = SyncToNavigator(_8myCurs, _3temp.Current);
                                    System.String _14temp;
                                    if ((_8myCurs.MoveToParent() == true)) {
                                        _9myCurs = SyncToNavigator(_9myCurs, _8myCurs);
                                        if ((_9myCurs.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) == true))
                                            _14temp = _9myCurs.Value;
                                        else
                                            _14temp = "";
                                    }
                                    else
                                        _14temp = "";
                                    // The looked-up string is wrapped in a navigator, and its
                                    // Value is tested below. That Value equals the string itself,
                                    // so the empty checks here and in the later branches test the
                                    // looked-up text.
                                    System.Xml.XPath.XPathNavigator _14result = x.TextRtfConstruction(_14temp, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                                    // Worked example: a paragraph with no such attribute gives "",
                                    // so the else branch writes lang="en-US". A paragraph whose
                                    // attribute holds any non-empty text takes the
                                    // WriteRunLanguage path with three empty strings instead.
                                    if ((System.String.Equals(_14result.Value, "") == false)) {
                                        WriteRunLanguage(x, _14result, "", "", "");
                                    }
                                    else {
                                        // The lang attribute has no namespace, and it lands on the
                                        // a:rPr that is still open.
                                        _0data.WriteStartAttributeLocalName(
                                            "lang");
                                        _0data.WriteStringUnchecked("en-US");
                                        _0data.WriteEndAttribute();
                                    }
                                    // This closes a:rPr. The a:t after it is opened and closed at
                                    // once, so the field carries no text: the span's content is
                                    // not copied into the field.
                                    _0data.WriteEndElement();
                                    _0data.WriteStartElement(
                                        "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteEndElement();
                                    // This closes a:fld. The span's content is not visited again,
                                    // so the span yields one field and no run.
                                    _0data.WriteEndElement();
                                }
                                else {
        #line default
        #line hidden
                                    // This is reached when the span has no element child with the
                                    // field names. found turns true as soon as the span has any
                                    // child content node. A span with no children at all writes
                                    // nothing.
                                    _5temp.Create(
                                        #line 60 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        _3temp.Current);
                                    System.Boolean _14found =
                                        #line 61 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        _5temp.MoveNext();
                                    // The second check, on element children named by 235 and 17,
                                    // runs only when the first check found no content. When the
                                    // first check succeeds, found is already true and this is
                                    // skipped.
                                    if (!_14found) {
          #line default
          #line hidden
                                        _6temp.Create(
                                            #line 63 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            _3temp.Current, 
                                            #line 64 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            x.GetAtomizedName(235), 
                                            #line 65 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            x.GetAtomizedName(17));
                                        _14found =
                                            #line 66 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            _6temp.MoveNext();
                                        #line default
                                        #line hidden
                                    }
                                    #line default
                                    #line hidden
                                    // A span with content becomes a run. Its a:rPr carries the
                                    // same dirty="0" and smtClean="0" as a field, but its language
                                    // is looked up on the span itself rather than on the
                                    // paragraph.
                                    if (_14found) {
                                        _0data.WriteStartElement(
                                            #line 68 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        _0data.WriteNamespaceDeclarationUnchecked(
                                            "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                        _0data.WriteNamespaceDeclarationUnchecked(
                                            "pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                        _0data.WriteNamespaceDeclarationUnchecked(
                                            "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                        _0data.WriteStartElement(
                                            #line 70 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        _0data.WriteStartAttributeUnchecked(
                                            #line 71 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "dirty");
                                        _0data.WriteStringUnchecked("0");
                                        _0data.WriteEndAttributeUnchecked();
                                        _0data.WriteStartAttributeUnchecked(
                                            #line 72 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "smtClean");
                                        _0data.WriteStringUnchecked("0");
                                        _0data.WriteEndAttributeUnchecked();
                                        #line 73 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        // Unlike the field path, the cursor is not moved to the
                                        // parent, so the attribute is read directly on the span. A
                                        // span without it gets lang="en-US" even when its
                                        // paragraph has one.
                                        _7myCurs = SyncToNavigator(_7myCurs, _3temp.Current);
                                        System.Xml.XPath.XPathNavigator _8result = x.TextRtfConstruction(((_7myCurs.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) == true) ? _7myCurs.Value : ""), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                                        if ((System.String.Equals(_8result.Value, "") == false)) {
                                            #line 75 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            // The attribute value reaches WriteRunLanguage only when it is
                                            // non-empty, and it is passed with three empty
                                            // strings.
                                            WriteRunLanguage(x, _8result, "", "", "");
                                            #line default
                                            #line hidden
                                        }
                                        else {
                                            _0data.WriteStartAttributeLocalName(
                                                #line 81 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                                "lang");
                                            _0data.WriteStringUnchecked("en-US");
                                            _0data.WriteEndAttribute();
                                        }
                                        #line 83 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        // This closes a:rPr, so within a:r the property element
                                        // comes before a:t. WriteRunLanguage's output has to be
                                        // finished before this point.
                                        _0data.WriteEndElement();
                                        _0data.WriteStartElement(
                                            #line 84 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                        #line 85 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        // WriteParagraphChildText receives the span node and runs while a:t is open, so
                                        // whatever it writes ends up inside a:t.
                                        WriteParagraphChildText(x, _3temp.Current);
                                        // This closes a:t, after WriteParagraphChildText has
                                        // written the span's text into it.
                                        _0data.WriteEndElement();
                                        #line 86 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        // This closes a:r and ends the span's run. The loop then
                                        // moves on to the span's next sibling within the
                                        // paragraph.
                                        _0data.WriteEndElement();
                                    }
                                }
                            }
                            else {
                                // Every child that is not a text:span arrives here, including text
                                // nodes and elements with any other name.
                                System.String _11prefix = _3temp.Current.Prefix;
                                System.String _11local = _3temp.Current.LocalName;
                                if (System.String.Equals(
                                        #line 87 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        ((_11prefix.Length == 0) ? _11local : ((_11prefix + ":") + _11local)), 
                                        #line 88 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "presentation:date-time")) {
                                    #line 89 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // A presentation:date-time child gets the same field markup as
                                    // the span field path: the same id and type, dirty and
                                    // smtClean set to "0", and an empty a:t.
                                    _0data.WriteStartElement(
                                        #line 90 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "fld", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 92 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "id");
                                    _0data.WriteStringUnchecked("{11859447-1FF1-4571-A7A1-75F1CAF7F5D9}");
                                    _0data.WriteEndAttributeUnchecked();
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 93 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "type");
                                    _0data.WriteStringUnchecked("datetime1");
                                    _0data.WriteEndAttributeUnchecked();
                                    #line 94 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    _0data.WriteStartElement(
                                        #line 95 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 96 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "dirty");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 97 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "smtClean");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    #line 98 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // As in the span field path, the language is read from the
                                    // node's parent, which here is the paragraph. The same
                                    // two-step lookup is used, and a failed move or a missing
                                    // attribute gives "".
                                    _10myCurs = SyncToNavigator(_10myCurs, _3temp.Current);
                                    System.String _15temp;
                                    if ((_10myCurs.MoveToParent() == true)) {
                                        _11myCurs = SyncToNavigator(_11myCurs, _10myCurs);
                                        if ((_11myCurs.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) == true))
                                            _15temp = _11myCurs.Value;
                                        else
                                            _15temp = "";
                                    }
                                    else
                                        _15temp = "";
                                    System.Xml.XPath.XPathNavigator _13result = x.TextRtfConstruction(_15temp, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                                    // An empty lookup result writes lang="en-US". Any other value
                                    // goes to WriteRunLanguage.
                                    if ((System.String.Equals(_13result.Value, "") == false)) {
                                        #line 100 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        WriteRunLanguage(x, _13result, "", "", "");
                                        #line default
                                        #line hidden
                                    }
                                    else {
                                        _0data.WriteStartAttributeLocalName(
                                            #line 106 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "lang");
                                        _0data.WriteStringUnchecked("en-US");
                                        _0data.WriteEndAttribute();
                                    }
                                    #line 108 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // This closes a:rPr after the language attribute has been
                                    // settled.
                                    _0data.WriteEndElement();
                                    _0data.WriteStartElement(
                                        #line 109 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    #line default
                                    #line hidden
                                    // This closes the empty a:t. The date-time node's own content
                                    // is never read, so the field carries no text.
                                    _0data.WriteEndElement();
                                    #line 111 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // This closes a:fld, which ends the date-time node's output.
                                    _0data.WriteEndElement();
                                    #line hidden
                                }
                                else {
                                    // _12temp tests whether this node has children of its own. Any
                                    // node with content, such as an element other than span or
                                    // date-time that wraps text, is skipped. Leaf nodes, such as
                                    // text nodes or empty elements, fall through and get a run.
                                    _12temp.Create(_3temp.Current);
                                    if (
                                        #line 113 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        _12temp.MoveNext()) {
                                        // continue moves on to the next child of the paragraph. No
                                        // element has been opened yet for this node, so skipping
                                        // it leaves the writer balanced and writes nothing for it.
                                        continue;
                                    }
                                    // A leaf child becomes a run with the same shape as a span
                                    // run: a:rPr with dirty and smtClean, then a:t filled by
                                    // WriteParagraphChildText.
                                    _0data.WriteStartElement(
                                        #line 114 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "pzip", "urn:lanlebex:xmlns:post-processings:zip");
                                    _0data.WriteNamespaceDeclarationUnchecked(
                                        "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                    _0data.WriteStartElement(
                                        #line 116 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 117 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "dirty");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    _0data.WriteStartAttributeUnchecked(
                                        #line 118 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "smtClean");
                                    _0data.WriteStringUnchecked("0");
                                    _0data.WriteEndAttributeUnchecked();
                                    #line 119 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // The attribute is read on the node itself. Worked example:
                                    // for a text node "Hello", MoveToAttribute fails, the string
                                    // is "", and the run gets lang="en-US". Its a:t is then filled
                                    // by WriteParagraphChildText.
                                    _13myCurs = SyncToNavigator(_13myCurs, _3temp.Current);
                                    System.Xml.XPath.XPathNavigator _9result = x.TextRtfConstruction(((_13myCurs.MoveToAttribute(x.GetAtomizedName(27), x.GetAtomizedName(17)) == true) ? _13myCurs.Value : ""), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl");
                                    if ((System.String.Equals(_9result.Value, "") == false)) {
                                        #line 121 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        WriteRunLanguage(x, _9result, "", "", "");
                                        #line default
                                        #line hidden
                                    }
                                    else {
                                        _0data.WriteStartAttributeLocalName(
                                            #line 127 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                            "lang");
                                        _0data.WriteStringUnchecked("en-US");
                                        _0data.WriteEndAttribute();
                                    }
                                    #line 129 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // This closes a:rPr before a:t is opened, which keeps the same
                                    // order as the span run.
                                    _0data.WriteEndElement();
                                    _0data.WriteStartElement(
                                        #line 130 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                        "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                    #line 131 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // WriteParagraphChildText receives the node itself inside the open a:t, in the same
                                    // way as the span branch.
                                    WriteParagraphChildText(x, _3temp.Current);
                                    // This closes a:t after WriteParagraphChildText has written
                                    // into it.
                                    _0data.WriteEndElement();
                                    #line 132 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                                    // This closes a:r, which ends the output for this leaf child
                                    // before the loop reads the next sibling.
                                    _0data.WriteEndElement();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the sample paragraphs for outline levels five to eight, then calls WriteMasterSampleLevel9 for the
        /// ninth. The parameters arrive as (slideMasterName, StyleName) but are passed on to WriteOutlineLanguageAttribute and
        /// WriteMasterSampleLevel9 as (StyleName, slideMasterName), so that order must be kept when either call is
        /// changed.
        /// </summary>
        private static void WriteMasterSampleLevels5To8(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> StyleName)
        {
            #line hidden
            // Every element opened in WriteMasterSampleLevels5To8 is closed before the next
            // paragraph begins. That lets the call to WriteMasterSampleLevel9 at the end write its
            // paragraph as a sibling at the same depth.
            System.Xml.Xsl.Runtime.XmlQueryOutput _0data = x.Output;
            // Each sample paragraph has the same shape: a:p holds a:pPr with lvl, then a:r, which
            // holds a:rPr and a:t with a fixed caption. Only lvl, the one-based number and the
            // caption change from one paragraph to the next.
            _0data.WriteStartElement(
                #line 161 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The office, pzip and r namespace declarations are written again on every a:p, so
            // each paragraph carries them itself.
            _0data.WriteNamespaceDeclarationUnchecked(
                "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _0data.WriteNamespaceDeclarationUnchecked(
                "pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _0data.WriteNamespaceDeclarationUnchecked(
                "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            // a:pPr carries only the lvl attribute and has no children, so it is opened and closed
            // around that single attribute.
            _0data.WriteStartElement(
                #line 163 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // lvl is zero-based while the number given to WriteOutlineLanguageAttribute is one-based. For example, lvl "4"
            // goes with "5" and the caption "Fifth Outline Level", and lvl "8" in WriteMasterSampleLevel9 goes with
            // "9".
            _0data.WriteStartAttributeUnchecked(
                #line 164 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lvl");
            _0data.WriteStringUnchecked("4");
            _0data.WriteEndAttributeUnchecked();
            #line 165 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // a:pPr is closed before a:r is opened, which puts the paragraph properties ahead of
            // the run in the output.
            _0data.WriteEndElement();
            // Each paragraph holds exactly one run, and no end-of-paragraph properties follow it
            // here.
            _0data.WriteStartElement(
                #line 166 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartElement(
                #line 167 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // Unlike the runs written by WriteTextBoxRunsAndDateFields, these a:rPr elements carry smtClean but no dirty
            // attribute.
            _0data.WriteStartAttributeUnchecked(
                #line 168 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "smtClean");
            _0data.WriteStringUnchecked("0");
            _0data.WriteEndAttributeUnchecked();
            #line 169 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // WriteOutlineLanguageAttribute runs while a:rPr is open, after its smtClean attribute. Anything it writes
            // therefore lands on or inside a:rPr, and it must stay before the WriteEndElement that
            // closes a:rPr.
            WriteOutlineLanguageAttribute(x, "5", StyleName, slideMasterName);
            #line 170 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 171 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            // The caption is a fixed English string that does not depend on StyleName or
            // slideMasterName. Only what WriteOutlineLanguageAttribute writes can change with
            // those parameters.
            _0data.WriteString(
                #line 172 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "Fifth Outline Level");
            #line 173 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 174 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 175 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // Three closes end a:t, a:r and a:p in that order, leaving the writer back at the
            // level where WriteMasterSampleLevels5To8 started.
            _0data.WriteEndElement();
            // The second paragraph follows the same pattern with lvl "5".
            _0data.WriteStartElement(
                #line 176 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteNamespaceDeclarationUnchecked(
                "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _0data.WriteNamespaceDeclarationUnchecked(
                "pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _0data.WriteNamespaceDeclarationUnchecked(
                "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _0data.WriteStartElement(
                #line 177 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 178 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lvl");
            // This is the zero-based level for the sixth paragraph.
            _0data.WriteStringUnchecked("5");
            _0data.WriteEndAttributeUnchecked();
            #line 179 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 180 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartElement(
                #line 181 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 182 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "smtClean");
            _0data.WriteStringUnchecked("0");
            _0data.WriteEndAttributeUnchecked();
            #line 183 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This is the sixth level: lvl "5" with WriteOutlineLanguageAttribute "6".
            WriteOutlineLanguageAttribute(x, "6", StyleName, slideMasterName);
            #line 184 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 185 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteString(
                #line 186 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "Sixth Outline Level");
            #line 187 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 188 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 189 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            // The third paragraph, for the seventh level, repeats the shape with lvl "6".
            _0data.WriteStartElement(
                #line 190 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteNamespaceDeclarationUnchecked(
                "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _0data.WriteNamespaceDeclarationUnchecked(
                "pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _0data.WriteNamespaceDeclarationUnchecked(
                "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _0data.WriteStartElement(
                #line 191 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 192 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lvl");
            // This zero-based value pairs with the one-based "7" passed further down.
            _0data.WriteStringUnchecked("6");
            _0data.WriteEndAttributeUnchecked();
            #line 193 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 194 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartElement(
                #line 195 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 196 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "smtClean");
            _0data.WriteStringUnchecked("0");
            _0data.WriteEndAttributeUnchecked();
            #line 197 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This is the seventh level: lvl "6" with WriteOutlineLanguageAttribute "7".
            WriteOutlineLanguageAttribute(x, "7", StyleName, slideMasterName);
            #line 198 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 199 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteString(
                #line 200 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "Seventh Outline Level");
            #line 201 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 202 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 203 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            // The fourth paragraph, for the eighth level, uses lvl "7".
            _0data.WriteStartElement(
                #line 204 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteNamespaceDeclarationUnchecked(
                "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _0data.WriteNamespaceDeclarationUnchecked(
                "pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _0data.WriteNamespaceDeclarationUnchecked(
                "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _0data.WriteStartElement(
                #line 205 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 206 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lvl");
            // This zero-based value pairs with the one-based "8" passed to
            // WriteOutlineLanguageAttribute below.
            _0data.WriteStringUnchecked("7");
            _0data.WriteEndAttributeUnchecked();
            #line 207 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 208 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartElement(
                #line 209 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 210 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "smtClean");
            _0data.WriteStringUnchecked("0");
            _0data.WriteEndAttributeUnchecked();
            #line 211 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This is the eighth level: lvl "7" with WriteOutlineLanguageAttribute "8".
            WriteOutlineLanguageAttribute(x, "8", StyleName, slideMasterName);
            #line 212 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 213 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteString(
                #line 214 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "Eighth Outline Level");
            #line 215 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 216 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            _0data.WriteEndElement();
            #line 217 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes the eighth paragraph before WriteMasterSampleLevel9 is called, so the
            // ninth a:p is a sibling and does not nest inside it.
            _0data.WriteEndElement();
            #line 218 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // The ninth level and the paragraph end marker are written by WriteMasterSampleLevel9, so WriteMasterSampleLevels5To8 always emits
            // five paragraphs in total, at lvl 4 to 8.
            WriteMasterSampleLevel9(x, StyleName, slideMasterName);
        }

        /// <summary>
        /// Writes the last sample paragraph, at lvl "8", for the ninth outline level. Its
        /// parameters are declared as (StyleName, slideMasterName), the reverse of WriteMasterSampleLevels5To8.
        /// </summary>
        private static void WriteMasterSampleLevel9(System.Xml.Xsl.Runtime.XmlQueryRuntime x, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> StyleName, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> slideMasterName)
        {
            #line hidden
            // WriteMasterSampleLevel9 takes its own reference to the same writer from x.Output and
            // continues at the depth WriteMasterSampleLevels5To8 left it.
            System.Xml.Xsl.Runtime.XmlQueryOutput _0data = x.Output;
            // The paragraph repeats the shape of the other sample levels: a:pPr with lvl, then a
            // run holding a:rPr and a:t.
            _0data.WriteStartElement(
                #line 224 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "p", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteNamespaceDeclarationUnchecked(
                "office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            _0data.WriteNamespaceDeclarationUnchecked(
                "pzip", "urn:lanlebex:xmlns:post-processings:zip");
            _0data.WriteNamespaceDeclarationUnchecked(
                "r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _0data.WriteStartElement(
                #line 225 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "pPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 226 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lvl");
            // "8" is the highest zero-based value written by WriteMasterSampleLevels5To8 and
            // WriteMasterSampleLevel9 together, so the five sample paragraphs cover lvl 4 to 8.
            _0data.WriteStringUnchecked("8");
            _0data.WriteEndAttributeUnchecked();
            #line 227 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes a:pPr so the run that follows is its sibling inside a:p.
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 228 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "r", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartElement(
                #line 229 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "rPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 230 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "smtClean");
            _0data.WriteStringUnchecked("0");
            _0data.WriteEndAttributeUnchecked();
            #line 231 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // As in WriteMasterSampleLevels5To8, WriteOutlineLanguageAttribute runs inside the open a:rPr and receives the one-based level "9".
            WriteOutlineLanguageAttribute(x, "9", StyleName, slideMasterName);
            #line 232 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes a:rPr once WriteOutlineLanguageAttribute has returned, and before the
            // caption's a:t is opened.
            _0data.WriteEndElement();
            _0data.WriteStartElement(
                #line 233 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "t", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteString(
                #line 234 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "Ninth Outline Level");
            #line 235 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes a:t, which holds the caption.
            _0data.WriteEndElement();
            // This closes a:r. The a:p is still open so that a:endParaRPr can follow the run
            // inside the same paragraph.
            _0data.WriteEndElement();
            // a:endParaRPr appears only in this last paragraph. Its lang is the fixed "en-US" and
            // has no smtClean, so it does not follow the lookup that WriteOutlineLanguageAttribute
            // does for the runs.
            _0data.WriteStartElement(
                #line 236 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
            _0data.WriteStartAttributeUnchecked(
                #line 237 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
                "lang");
            _0data.WriteStringUnchecked("en-US");
            _0data.WriteEndAttributeUnchecked();
            #line 238 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes a:endParaRPr, leaving only the paragraph itself open.
            _0data.WriteEndElement();
            #line 239 "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/slideMasters.xsl"
            // This closes the a:p opened at the start of WriteMasterSampleLevel9, which balances the writer for the
            // whole method.
            _0data.WriteEndElement();
            #line hidden
        }
    }
