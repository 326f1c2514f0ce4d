public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// Builds one colon-separated text record from attributes found under the context node and
    /// writes it to the current output. Eleven lookups run in a fixed order: eight nested searches
    /// that fall back to "", then three shallower searches that fall back to "0". The numeric value
    /// of the ninth field then chooses the trailing flag word. With no matching elements at all,
    /// the record is "::::::::0:0:0:NOROTATION@": eight empty fields, three zeros, the flag and the
    /// "@" terminator.
    /// </summary>
    private static void WriteGroupTransformRecord(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Xml.XPath.XPathNavigator context) {
        // Each lookup has its own set of element iterators and its own navigator, so no search can
        // disturb the position of another.
        System.Xml.Xsl.Runtime.ElementContentIterator ei0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei2 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v0 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei4 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei5 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v2 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei6 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei7 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei8 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v4 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei9 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei10 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei11 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v6 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei12 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei13 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei14 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v8 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei15 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei16 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei17 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v10 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei18 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei19 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei20 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v12 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei21 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei22 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei23 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v14 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei24 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei25 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v16 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei26 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei27 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v18 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei28 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei29 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v20 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei30 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei31 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v22 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei32 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei33 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v24 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator ei34 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator ei35 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator v26 = null;
        // Each branch of the final test has its own builder: s0 for the positive-rotation record
        // and s1 for the other.
        System.Xml.Xsl.Runtime.StringConcat s0 = new System.Xml.Xsl.Runtime.StringConcat();
        System.Xml.Xsl.Runtime.StringConcat s1 = new System.Xml.Xsl.Runtime.StringConcat();
        
        // v1 receives the finished record once everything is built; w1 is the same runtime and is
        // used only to wrap each looked-up string as a text fragment.
        System.Xml.Xsl.Runtime.XmlQueryOutput v1 = w.Output;
        System.Xml.Xsl.Runtime.XmlQueryRuntime w1 = w;
        
        // First lookup: walk the children of the context named by atom 272, then their atom-181
        // children, then the atom-182 grandchildren below those, in document order.
        ei0.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found0 = false;
        // The !found0 test in both outer loops stops the walk at the first match anywhere in the
        // tree, not just the first within one branch.
        while (!found0 && ei0.MoveNext()) {
            // The inner iterator is re-created for each outer element, so it only ever covers that
            // element's own children.
            ei1.Create(ei0.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found0 && ei1.MoveNext()) {
                ei2.Create(ei1.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
                // The innermost loop has no found test of its own; the break below is what ends it
                // once a match is seen.
                while (ei2.MoveNext()) {
                    // SyncToNavigator reuses one navigator and repositions it on the current
                    // element, so the walk does not create a navigator per element.
                    v0 = SyncToNavigator(v0, ei2.Current);
                    // On success MoveToAttribute leaves the navigator on the attribute. The break
                    // then keeps it there, so v0.Value below reads the attribute's text and not
                    // the element's. On failure the navigator stays on the element and is resynced
                    // on the next pass.
                    if (v0.MoveToAttribute(w.GetAtomizedName(225), w.GetAtomizedName(9))) {
                        found0 = true;
                        break;
                    }
                }
            }
        }
        string v5;
        // found0 is the only sign that v0 points at an attribute; without a match v0 may be null
        // or sit on an element, so its value must not be read.
        if (found0) {
            v5 = v0.Value;
        }
        else {
            // A missing attribute gives an empty field, which keeps its slot in the record so
            // later fields do not shift.
            v5 = "";
        }
        // The string is wrapped as a text result-tree fragment; its .Value returns the same text
        // when the record is assembled.
        System.Xml.XPath.XPathNavigator v7 = w1.TextRtfConstruction(v5, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Second lookup: the same path as the first, but it reads attribute atom 226 from the
        // atom-182 elements.
        ei3.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found1 = false;
        while (!found1 && ei3.MoveNext()) {
            ei4.Create(ei3.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found1 && ei4.MoveNext()) {
                ei5.Create(ei4.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
                while (ei5.MoveNext()) {
                    v2 = SyncToNavigator(v2, ei5.Current);
                    if (v2.MoveToAttribute(w.GetAtomizedName(226), w.GetAtomizedName(9))) {
                        found1 = true;
                        break;
                    }
                }
            }
        }
        string v9;
        if (found1) {
            v9 = v2.Value;
        }
        else {
            v9 = "";
        }
        System.Xml.XPath.XPathNavigator v11 = w1.TextRtfConstruction(v9, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Third and fourth lookups go through atom-239 elements instead and read attributes 240
        // and 241.
        ei6.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found2 = false;
        while (!found2 && ei6.MoveNext()) {
            ei7.Create(ei6.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found2 && ei7.MoveNext()) {
                ei8.Create(ei7.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
                while (ei8.MoveNext()) {
                    v4 = SyncToNavigator(v4, ei8.Current);
                    if (v4.MoveToAttribute(w.GetAtomizedName(240), w.GetAtomizedName(9))) {
                        found2 = true;
                        break;
                    }
                }
            }
        }
        string v13;
        if (found2) {
            v13 = v4.Value;
        }
        else {
            v13 = "";
        }
        System.Xml.XPath.XPathNavigator v15 = w1.TextRtfConstruction(v13, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Same atom-239 path as the previous lookup, now for attribute atom 241; a separate
        // navigator v6 keeps it apart from v4.
        ei9.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found3 = false;
        while (!found3 && ei9.MoveNext()) {
            ei10.Create(ei9.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found3 && ei10.MoveNext()) {
                ei11.Create(ei10.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
                while (ei11.MoveNext()) {
                    v6 = SyncToNavigator(v6, ei11.Current);
                    if (v6.MoveToAttribute(w.GetAtomizedName(241), w.GetAtomizedName(9))) {
                        found3 = true;
                        break;
                    }
                }
            }
        }
        string v17;
        if (found3) {
            v17 = v6.Value;
        }
        else {
            v17 = "";
        }
        System.Xml.XPath.XPathNavigator v19 = w1.TextRtfConstruction(v17, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Fifth and sixth lookups go through atom-273 elements and read the same attribute pair
        // (225, 226) as the first two.
        ei12.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found4 = false;
        while (!found4 && ei12.MoveNext()) {
            ei13.Create(ei12.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found4 && ei13.MoveNext()) {
                ei14.Create(ei13.Current, w.GetAtomizedName(273), w.GetAtomizedName(12));
                while (ei14.MoveNext()) {
                    v8 = SyncToNavigator(v8, ei14.Current);
                    if (v8.MoveToAttribute(w.GetAtomizedName(225), w.GetAtomizedName(9))) {
                        found4 = true;
                        break;
                    }
                }
            }
        }
        string v21;
        if (found4) {
            v21 = v8.Value;
        }
        else {
            v21 = "";
        }
        System.Xml.XPath.XPathNavigator v23 = w1.TextRtfConstruction(v21, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Sixth lookup: the atom-273 path with attribute atom 226, falling back to "" when absent.
        ei15.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found5 = false;
        while (!found5 && ei15.MoveNext()) {
            ei16.Create(ei15.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found5 && ei16.MoveNext()) {
                ei17.Create(ei16.Current, w.GetAtomizedName(273), w.GetAtomizedName(12));
                while (ei17.MoveNext()) {
                    v10 = SyncToNavigator(v10, ei17.Current);
                    if (v10.MoveToAttribute(w.GetAtomizedName(226), w.GetAtomizedName(9))) {
                        found5 = true;
                        break;
                    }
                }
            }
        }
        string v25;
        if (found5) {
            v25 = v10.Value;
        }
        else {
            v25 = "";
        }
        System.Xml.XPath.XPathNavigator v27 = w1.TextRtfConstruction(v25, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Seventh and eighth lookups go through atom-274 elements and read attributes 240 and 241,
        // the same pair as the atom-239 lookups.
        ei18.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found6 = false;
        while (!found6 && ei18.MoveNext()) {
            ei19.Create(ei18.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found6 && ei19.MoveNext()) {
                ei20.Create(ei19.Current, w.GetAtomizedName(274), w.GetAtomizedName(12));
                while (ei20.MoveNext()) {
                    v12 = SyncToNavigator(v12, ei20.Current);
                    if (v12.MoveToAttribute(w.GetAtomizedName(240), w.GetAtomizedName(9))) {
                        found6 = true;
                        break;
                    }
                }
            }
        }
        string v29;
        if (found6) {
            v29 = v12.Value;
        }
        else {
            v29 = "";
        }
        System.Xml.XPath.XPathNavigator v31 = w1.TextRtfConstruction(v29, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Eighth lookup: the atom-274 path with attribute atom 241; its result becomes the eighth
        // field, just before the three numeric ones.
        ei21.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found7 = false;
        while (!found7 && ei21.MoveNext()) {
            ei22.Create(ei21.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (!found7 && ei22.MoveNext()) {
                ei23.Create(ei22.Current, w.GetAtomizedName(274), w.GetAtomizedName(12));
                while (ei23.MoveNext()) {
                    v14 = SyncToNavigator(v14, ei23.Current);
                    if (v14.MoveToAttribute(w.GetAtomizedName(241), w.GetAtomizedName(9))) {
                        found7 = true;
                        break;
                    }
                }
            }
        }
        string v33;
        if (found7) {
            v33 = v14.Value;
        }
        else {
            v33 = "";
        }
        System.Xml.XPath.XPathNavigator v35 = w1.TextRtfConstruction(v33, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Ninth lookup is one level shallower: it reads attribute atom 242 directly from the
        // atom-181 elements, and its value later chooses the rotation flag.
        ei24.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found8 = false;
        while (!found8 && ei24.MoveNext()) {
            ei25.Create(ei24.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            // With only two levels, the break leaves this loop and the outer !found8 test ends the
            // walk.
            while (ei25.MoveNext()) {
                v16 = SyncToNavigator(v16, ei25.Current);
                if (v16.MoveToAttribute(w.GetAtomizedName(242), w.GetAtomizedName(9))) {
                    found8 = true;
                    break;
                }
            }
        }
        string v37;
        // The first walk only answers whether the attribute exists. When it does, a second,
        // identical walk with its own iterators and navigator fetches the value.
        if (found8) {
            ei26.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
            bool found9 = false;
            while (!found9 && ei26.MoveNext()) {
                ei27.Create(ei26.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
                while (ei27.MoveNext()) {
                    v18 = SyncToNavigator(v18, ei27.Current);
                    if (v18.MoveToAttribute(w.GetAtomizedName(242), w.GetAtomizedName(9))) {
                        found9 = true;
                        break;
                    }
                }
            }
            // The conditional only matters if the second walk found nothing, which would leave v18
            // unusable; in that case the field becomes "".
            v37 = found9 ? v18.Value : "";
        }
        else {
            // Unlike the first eight fields, an absent attribute yields "0" here. The test at the
            // end then sees 0, which is not greater than 0, and picks NOROTATION.
            v37 = "0";
        }
        // This fragment is used twice: its number drives the branch below, and its text becomes
        // the ninth field.
        System.Xml.XPath.XPathNavigator v39 = w1.TextRtfConstruction(v37, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Tenth field: the same two-pass scheme for attribute atom 237 on the atom-181 elements,
        // defaulting to "0" when absent.
        ei28.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found10 = false;
        while (!found10 && ei28.MoveNext()) {
            ei29.Create(ei28.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (ei29.MoveNext()) {
                v20 = SyncToNavigator(v20, ei29.Current);
                if (v20.MoveToAttribute(w.GetAtomizedName(237), w.GetAtomizedName(9))) {
                    found10 = true;
                    break;
                }
            }
        }
        string v41;
        if (found10) {
            ei30.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
            bool found11 = false;
            while (!found11 && ei30.MoveNext()) {
                ei31.Create(ei30.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
                while (ei31.MoveNext()) {
                    v22 = SyncToNavigator(v22, ei31.Current);
                    if (v22.MoveToAttribute(w.GetAtomizedName(237), w.GetAtomizedName(9))) {
                        found11 = true;
                        break;
                    }
                }
            }
            // As with the ninth field, "" appears only if the second walk misses; "0" is reserved
            // for the attribute being absent in the first walk.
            v41 = found11 ? v22.Value : "";
        }
        else {
            v41 = "0";
        }
        System.Xml.XPath.XPathNavigator v43 = w1.TextRtfConstruction(v41, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        // Eleventh field: the same scheme for attribute atom 238, also defaulting to "0".
        ei32.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
        bool found12 = false;
        while (!found12 && ei32.MoveNext()) {
            ei33.Create(ei32.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
            while (ei33.MoveNext()) {
                v24 = SyncToNavigator(v24, ei33.Current);
                if (v24.MoveToAttribute(w.GetAtomizedName(238), w.GetAtomizedName(9))) {
                    found12 = true;
                    break;
                }
            }
        }
        string v45;
        if (found12) {
            ei34.Create(context, w.GetAtomizedName(272), w.GetAtomizedName(1));
            bool found13 = false;
            while (!found13 && ei34.MoveNext()) {
                ei35.Create(ei34.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
                while (ei35.MoveNext()) {
                    v26 = SyncToNavigator(v26, ei35.Current);
                    if (v26.MoveToAttribute(w.GetAtomizedName(238), w.GetAtomizedName(9))) {
                        found13 = true;
                        break;
                    }
                }
            }
            v45 = found13 ? v26.Value : "";
        }
        else {
            v45 = "0";
        }
        // All eleven fragments are now built; nothing from here on reads the input document again.
        System.Xml.XPath.XPathNavigator v47 = w1.TextRtfConstruction(v45, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl");
        
        System.String v36;
        // XPath number conversion: "" gives NaN and any non-numeric text also fails the test, as
        // do "0" and negatives. For example, "45" gives 45 > 0, so YESROTATION; "-45" or "0" gives
        // NOROTATION.
        if (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(v39.Value) > 0) {
            // The builder is cleared before use so the record never carries leftover text from an
            // earlier call.
            s0.Clear();
            // The field order is fixed: the eight attribute strings in lookup order, then the
            // three numeric fields. Moving a Concat changes every later position in the record.
            s0.Concat(v7.Value);
            s0.Concat(":");
            s0.Concat(v11.Value);
            s0.Concat(":");
            s0.Concat(v15.Value);
            s0.Concat(":");
            s0.Concat(v19.Value);
            s0.Concat(":");
            s0.Concat(v23.Value);
            s0.Concat(":");
            s0.Concat(v27.Value);
            s0.Concat(":");
            s0.Concat(v31.Value);
            s0.Concat(":");
            s0.Concat(v35.Value);
            s0.Concat(":");
            s0.Concat(v39.Value);
            s0.Concat(":");
            s0.Concat(v43.Value);
            s0.Concat(":");
            s0.Concat(v47.Value);
            s0.Concat(":");
            // The flag is the twelfth field and "@" closes the record. For example, field values 1
            // to 8, then 90, 10 and 20, give "1:2:3:4:5:6:7:8:90:10:20:YESROTATION@".
            s0.Concat("YESROTATION");
            s0.Concat("@");
            v36 = s0.GetResult();
        }
        else {
            // This branch builds the same eleven fields in the same order; only the flag word
            // differs.
            s1.Clear();
            s1.Concat(v7.Value);
            s1.Concat(":");
            s1.Concat(v11.Value);
            s1.Concat(":");
            s1.Concat(v15.Value);
            s1.Concat(":");
            s1.Concat(v19.Value);
            s1.Concat(":");
            s1.Concat(v23.Value);
            s1.Concat(":");
            s1.Concat(v27.Value);
            s1.Concat(":");
            s1.Concat(v31.Value);
            s1.Concat(":");
            s1.Concat(v35.Value);
            s1.Concat(":");
            s1.Concat(v39.Value);
            s1.Concat(":");
            s1.Concat(v43.Value);
            s1.Concat(":");
            s1.Concat(v47.Value);
            s1.Concat(":");
            // Reached when the ninth value is missing, zero, negative or not a number. For
            // example, fields 1 to 8 followed by 0:0:0 give "1:2:3:4:5:6:7:8:0:0:0:NOROTATION@".
            s1.Concat("NOROTATION");
            s1.Concat("@");
            v36 = s1.GetResult();
        }
        // The record is written as text content at the output's current position; no element or
        // attribute wraps it.
        v1.WriteStringUnchecked(v36);
    }
}
