public static partial class SpreadsheetConverter2Oox {
    
    private static void Create_Header(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, System.Collections.Generic.IList<System.Xml.XPath.XPathItem> value_of_meta_document_statistics__document_statistics___cell_count) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_4 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_5 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_7 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_2 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_4 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.FollowingSiblingIterator _iter_1_5 = new System.Xml.Xsl.Runtime.FollowingSiblingIterator();
        System.Xml.Xsl.Runtime.FollowingSiblingIterator _iter_1_6 = new System.Xml.Xsl.Runtime.FollowingSiblingIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        // The spreadsheetml namespace is the default one here, so header and its sheetIdMap and
        // sheetId children share it without a prefix. The pzip and table prefixes are only
        // declared on the element and not used by it.
        _wrt_0.WriteStartElement("", "header", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        _wrt_0.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _wrt_0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        // maxSheetId is written as the constant 4 for every header, whatever number of sheetId
        // entries follows below.
        _wrt_0.WriteStartAttributeUnchecked("maxSheetId");
        _wrt_0.WriteStringUnchecked("4");
        _wrt_0.WriteEndAttributeUnchecked();
        // r:id comes from runtime.GenerateId(current), so it is the same for the same node every
        // time within one transformation and differs between nodes.
        _wrt_0.WriteStartAttribute("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
        _wrt_0.WriteStringUnchecked(runtime.GenerateId(current));
        _wrt_0.WriteEndAttribute();
        _wrt_0.WriteStartAttributeUnchecked("userName");
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_1 = _wrt_0;
        // userName lookup: each child of current with the first name is checked in turn for a
        // child with the second name. The first hit ends the loop. A child that lacks the
        // grandchild is skipped rather than ending the search.
        _iter_0_3.Create(current, runtime.GetAtomizedName(283), runtime.GetAtomizedName(1));
        string value_of_document_content__body___spreadsheet___tracked_changes___ch_generator;
        while (true) {
          if (_iter_0_3.MoveNext()) {
            _iter_0_4.Create(_iter_0_3.Current, runtime.GetAtomizedName(284), runtime.GetAtomizedName(285));
            if (_iter_0_4.MoveNext()) {
              // Value is the grandchild's string value, meaning all its descendant text joined
              // together.
              value_of_document_content__body___spreadsheet___tracked_changes___ch_generator = _iter_0_4.Current.Value;
              break;
            }
          } else {
            // Reached only when no child of current had the wanted grandchild, so userName is
            // written as an empty attribute rather than being left out.
            value_of_document_content__body___spreadsheet___tracked_changes___ch_generator = "";
            break;
          }
        }
        _wrt_1.WriteStringUnchecked(value_of_document_content__body___spreadsheet___tracked_changes___ch_generator);
        _wrt_0.WriteEndAttributeUnchecked();
        _wrt_0.WriteStartAttributeUnchecked("dateTime");
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_2 = _wrt_0;
        // The same lookup as for userName, over the same outer children but for a different
        // grandchild name. The two attributes can therefore come from different outer children
        // when the first one lacks one of the two grandchildren.
        _iter_0_5.Create(current, runtime.GetAtomizedName(283), runtime.GetAtomizedName(1));
        string value_of_document_content__body___spreadsheet___tracked_changes___ch_date;
        while (true) {
          if (_iter_0_5.MoveNext()) {
            _iter_0_7.Create(_iter_0_5.Current, runtime.GetAtomizedName(286), runtime.GetAtomizedName(285));
            if (_iter_0_7.MoveNext()) {
              value_of_document_content__body___spreadsheet___tracked_changes___ch_date = _iter_0_7.Current.Value;
              break;
            }
          } else {
            value_of_document_content__body___spreadsheet___tracked_changes___ch_date = "";
            break;
          }
        }
        _wrt_2.WriteStringUnchecked(value_of_document_content__body___spreadsheet___tracked_changes___ch_date);
        _wrt_0.WriteEndAttributeUnchecked();
        // guid is a fixed literal wrapped in braces, identical for every header written here.
        _wrt_0.WriteStartAttributeUnchecked("guid");
        _wrt_0.WriteStringUnchecked("{");
        _wrt_0.WriteStringUnchecked("sonataRevisionHeaderGuid");
        _wrt_0.WriteStringUnchecked("}");
        _wrt_0.WriteEndAttributeUnchecked();
        // sheetIdMap is always written, even when content.xml cannot be loaded; in that case it
        // has no children.
        _wrt_0.WriteStartElement("", "sheetIdMap", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        // Running count of matched nodes across the whole content.xml walk. It is not reset when
        // the walk moves to a new parent, so numbering continues from one parent to the next.
        int position_of_replacements__replacements__insertion_set = 0;
        System.Xml.XPath.XPathNavigator _value_of_part_0;
        // GetDataSource is tested for null on the next line, and a null result skips the walk
        // entirely.
        _value_of_part_0 = runtime.ExternalContext.GetDataSource("content.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/part_relationships.xsl");
        if ((_value_of_part_0 != null)) {
          // Four nested element-name steps from the document. Each continue returns to the
          // MoveNext of its own level, and each level ends with break once its iterator is
          // exhausted.
          _iter_1_4.Create(_value_of_part_0, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
          while (true) {
            if (_iter_1_4.MoveNext()) {
              _iter_1_0.Create(_iter_1_4.Current, runtime.GetAtomizedName(47), runtime.GetAtomizedName(1));
              while (true) {
                if (_iter_1_0.MoveNext()) {
                  _iter_1_2.Create(_iter_1_0.Current, runtime.GetAtomizedName(48), runtime.GetAtomizedName(1));
                  while (true) {
                    if (_iter_1_2.MoveNext()) {
                      _iter_1_3.Create(_iter_1_2.Current, runtime.GetAtomizedName(9), runtime.GetAtomizedName(8));
                      while (_iter_1_3.MoveNext()) {
                        // Incremented before the element is written, so the first sheetId gets val
                        // 1 and the nth gets n.
                        position_of_replacements__replacements__insertion_set += 1;
                        _wrt_0.WriteStartElement("", "sheetId", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                        _wrt_0.WriteStartAttributeUnchecked("val");
                        // The count goes through double to string with XPath number formatting, so
                        // 1 becomes "1" and 3 becomes "3", without a decimal part.
                        _wrt_0.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(System.Xml.Xsl.Runtime.XsltConvert.ToDouble(position_of_replacements__replacements__insertion_set)));
                        _wrt_0.WriteEndAttributeUnchecked();
                        _wrt_0.WriteEndElement();
                      }
                      continue;
                    }
                    break;
                  }
                  continue;
                }
                break;
              }
              continue;
            }
            break;
          }
        }
        // Closes sheetIdMap and then header. Anything written by the sibling handling below
        // therefore lands after the header element, not inside it.
        _wrt_0.WriteEndElement();
        _wrt_0.WriteEndElement();
        // Position among the following siblings of current. Only position 1 is examined, and the
        // loop breaks as soon as a second sibling is reached.
        int meta_position_any = 0;
        // The All type filter counts text, comment and whitespace nodes too. If such a node comes
        // right after current, the name test fails and no tracked change is handled.
        _iter_1_5.Create(current, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.All));
        while (true) {
          if (_iter_1_5.MoveNext()) {
            meta_position_any = (meta_position_any + 1);
            if ((meta_position_any > 1)) {
              break;
            }
            if ((meta_position_any == 1)) {
              string prefix_of_name = _iter_1_5.Current.Prefix;
              string local_name_of_name = _iter_1_5.Current.LocalName;
              string value_of_name;
              // Builds prefix:local exactly as written in the input. The test below needs the
              // literal prefix table; another prefix bound to the same namespace would not match.
              value_of_name = prefix_of_name.Length != 0 ? string.Concat(prefix_of_name, ":", local_name_of_name) : local_name_of_name;
              if (((string.Equals(value_of_name, "table:cell-content-change") || string.Equals(value_of_name, "table:deletion")) 
                          || (string.Equals(value_of_name, "table:movement") || string.Equals(value_of_name, "table:insertion")))) {
                // A second pass over the same following siblings, with the same first-sibling
                // limit and the same four-name test, so it reaches the same node the outer pass
                // accepted.
                int position_of_spreadsheet_tracked_changes_deletion_insertion_set_index_sheet_name__tracked_changes__movement_insertion_set_index_sheet_name;
                position_of_spreadsheet_tracked_changes_deletion_insertion_set_index_sheet_name__tracked_changes__movement_insertion_set_index_sheet_name = 0;
                _iter_1_6.Create(current, runtime.GetTypeFilter(System.Xml.XPath.XPathNodeType.All));
                while (true) {
                  if (_iter_1_6.MoveNext()) {
                    position_of_spreadsheet_tracked_changes_deletion_insertion_set_index_sheet_name__tracked_changes__movement_insertion_set_index_sheet_name += 1;
                    if ((position_of_spreadsheet_tracked_changes_deletion_insertion_set_index_sheet_name__tracked_changes__movement_insertion_set_index_sheet_name > 1)) {
                      break;
                    }
                    if ((position_of_spreadsheet_tracked_changes_deletion_insertion_set_index_sheet_name__tracked_changes__movement_insertion_set_index_sheet_name == 1)) {
                      string prefix_of_local_name = _iter_1_6.Current.Prefix;
                      string local_name_of_local_name = _iter_1_6.Current.LocalName;
                      string value_of_local_name;
                      value_of_local_name = prefix_of_local_name.Length != 0 ? string.Concat(prefix_of_local_name, ":", local_name_of_local_name) : local_name_of_local_name;
                      if ((string.Equals(value_of_local_name, "table:cell-content-change") 
                                  || (string.Equals(value_of_local_name, "table:deletion") 
                                  || (string.Equals(value_of_local_name, "table:movement") 
                                  || string.Equals(value_of_local_name, "table:insertion"))))) {
                        // The template parameter is the cell count plus one, passed as a text
                        // fragment. For example, a cell count of 250 gives the template "251".
                        Template_replacement_insertion_index_k_pos_1_from_param_flags(runtime, _iter_1_6.Current, runtime.TextRtfConstruction(System.Xml.Xsl.Runtime.XsltConvert.ToString((System.Xml.Xsl.Runtime.XsltConvert.ToDouble(value_of_meta_document_statistics__document_statistics___cell_count) + 1)), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/part_relationships.xsl"));
                        continue;
                      }
                      continue;
                    }
                    continue;
                  }
                  break;
                }
              }
              continue;
            }
            continue;
          }
          break;
        }
    }
    
    /// <summary>
    /// Writes a relationships part holding one pivotCacheDefinition relationship for current. Its
    /// Target points at the pivot cache from Get_PivotCaches whose named child matches current's.
    /// </summary>
    private static void Create_Relationships(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator _cache_0_2 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator _cache_1_1 = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        _wrt_0.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _wrt_0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        _wrt_0.WriteStartElement("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        _wrt_0.WriteStartAttributeUnchecked("Id");
        // Id comes from GenerateId(current), so it is stable for the same node and differs from
        // the ids generated for other nodes.
        _wrt_0.WriteStringUnchecked(runtime.GenerateId(current));
        _wrt_0.WriteEndAttributeUnchecked();
        _wrt_0.WriteStartAttributeUnchecked("Type");
        _wrt_0.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition");
        _wrt_0.WriteEndAttributeUnchecked();
        // Counts caches that matched. Only the first match writes Target, and the loop ends at the
        // second match. The relationship gets at most one Target, and none when no cache matched.
        int meta_position_in_any = 0;
        int var_index_0 = -1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> value_of_var_pivot_cache;
        // Get_PivotCaches is called with an empty string as its last argument. The returned list
        // is walked by index below.
        value_of_var_pivot_cache = Get_PivotCaches(runtime, current, "");
        var_index_0 = -1;
        while (true) {
            var_index_0 = (var_index_0 + 1);
            // The index starts at -1 and is incremented before use, so index 0 is read first and
            // the loop stops when the index reaches Count. An empty list writes no Target.
            if ((var_index_0 >= value_of_var_pivot_cache.Count)) {
                break;
            }
            System.Xml.XPath.XPathNavigator var_value = value_of_var_pivot_cache[var_index_0];
            bool is_match = false;
            // For each cache, every child with the given name is examined. Only children that
            // carry the attribute take part in the comparison.
            _iter_0_1.Create(var_value, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
            while (_iter_0_1.MoveNext()) {
                // The attribute move happens on _cache_0_2, not on _iter_0_1.Current, so the
                // iterator keeps its place among the cache's children.
                _cache_0_2 = SyncToNavigator(_cache_0_2, _iter_0_1.Current);
                if (_cache_0_2.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                    string value_of_name_0;
                    value_of_name_0 = _cache_0_2.Value;
                    System.Xml.Xsl.Runtime.XmlQueryRuntime _compare_left_0 = runtime;
                    // The value to compare against is looked up again from current for every
                    // candidate child. It is the attribute of current's first such child that has
                    // it.
                    _iter_1_0.Create(current, runtime.GetAtomizedName(282), runtime.GetAtomizedName(8));
                    string value_of_name_1;
                    while (true) {
                        if (_iter_1_0.MoveNext()) {
                            _cache_1_1 = SyncToNavigator(_cache_1_1, _iter_1_0.Current);
                            if (_cache_1_1.MoveToAttribute(runtime.GetAtomizedName(240), runtime.GetAtomizedName(8))) {
                                value_of_name_1 = _cache_1_1.Value;
                                break;
                            }
                        } else {
                            // When current has no such attribute, the comparison value is empty. A
                            // cache child whose attribute is present but empty then still matches.
                            value_of_name_1 = "";
                            break;
                        }
                    }
                    // Wrapping value_of_name_1 in a text fragment and reading Value gives the same
                    // string back. The test is an exact, case-sensitive ordinal comparison.
                    if (string.Equals(value_of_name_0, _compare_left_0.TextRtfConstruction(value_of_name_1, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/part_relationships.xsl").Value)) {
                        is_match = true;
                        // One matching child is enough to select the cache; the cache's remaining
                        // children are not checked.
                        break;
                    }
                }
            }
            // A cache with no matching child does not advance the match counter, so later caches
            // can still supply the Target.
            if (!is_match) {
                continue;
            }
            meta_position_in_any = (meta_position_in_any + 1);
            if ((meta_position_in_any > 1)) {
                break;
            }
            if ((meta_position_in_any == 1)) {
                _wrt_0.WriteStartAttributeUnchecked("Target");
                // Example: a cache whose generated id is abc gives
                // ../pivotCache/pivotCacheDefinition_abc.xml, a relative path one folder up.
                _wrt_0.WriteStringUnchecked((("../pivotCache/pivotCacheDefinition_" 
                                + (runtime.GenerateId(var_value) + ".xml"))));
                _wrt_0.WriteEndAttributeUnchecked();
            }
        }
        // Closes Relationship and then Relationships; Target, when present, is the last attribute
        // written.
        _wrt_0.WriteEndElement();
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Writes a relationships part with a single pivotCacheRecords relationship for current. Id and
    /// Target are both built from GenerateId(current), so they carry the same token.
    /// </summary>
    private static void Create_Relationships_1(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("", "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
        _wrt_0.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
        _wrt_0.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStartElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        _wrt_0.WriteStartAttributeUnchecked("Id");
        _wrt_0.WriteStringUnchecked(runtime.GenerateId(current));
        _wrt_0.WriteEndAttributeUnchecked();
        _wrt_0.WriteStartAttributeUnchecked("Type");
        _wrt_0.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheRecords");
        _wrt_0.WriteEndAttributeUnchecked();
        _wrt_0.WriteStartAttributeUnchecked("Target");
        // Target has no folder, so it names a file beside the source part. For example, a
        // generated id xyz gives pivotCacheRecords_xyz.xml, and the same xyz appears in Id.
        _wrt_0.WriteStringUnchecked((("pivotCacheRecords_" 
                        + (runtime.GenerateId(current) + ".xml"))));
        _wrt_0.WriteEndAttributeUnchecked();
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteEndElementUnchecked("", "Relationship", "http://schemas.openxmlformats.org/package/2006/relationships");
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Writes the cp:coreProperties root. Its content comes from applying the _none variant of the
    /// meta template to every matching grandchild of the meta.xml root. When meta.xml is not
    /// available, the root is written with no children.
    /// </summary>
    private static void Create_CoreProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "coreProperties", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        // Only dcmitype is declared here. The cp namespace comes with the element itself, and the
        // dc, dcterms and xsi namespaces arrive with the child elements that use them.
        _wrt_0.WriteNamespaceDeclaration("dcmitype", "http://purl.org/dc/dcmitype/");
        System.Xml.XPath.XPathNavigator _value_of_part_0;
        _value_of_part_0 = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        if ((_value_of_part_0 != null)) {
            // Two levels of element children under the meta.xml document. Every grandchild found
            // is passed on, in document order.
            _iter_0_1.Create(_value_of_part_0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (true) {
                if (_iter_0_1.MoveNext()) {
                    _iter_0_0.Create(_iter_0_1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (_iter_0_0.MoveNext()) {
                        Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_0.Current);
                    }
                    continue;
                }
                break;
            }
        }
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Same walk over meta.xml as Create_CoreProperties, but it uses the _empty template variant
    /// and writes no surrounding element. Its output goes wherever the caller currently is.
    /// </summary>
    private static void Create_CoreProperties_1(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        System.Xml.XPath.XPathNavigator _value_of_part_0;
        _value_of_part_0 = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl");
        if ((_value_of_part_0 != null)) {
            _iter_0_1.Create(_value_of_part_0, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
            while (true) {
                if (_iter_0_1.MoveNext()) {
                    _iter_0_0.Create(_iter_0_1.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                    while (_iter_0_0.MoveNext()) {
                        Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_empty(runtime, _iter_0_0.Current);
                    }
                    continue;
                }
                break;
            }
        }
    }
    
    /// <summary>
    /// Emits core property children for current in a fixed order set by the sequence of lookups
    /// below, not by the children's order in the input. Every child found goes through the same
    /// _none template.
    /// </summary>
    private static void Create_CoreProperties_2(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_2 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_4 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_5 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_6 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_7 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_8 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_9 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_10 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_11 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_12 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_13 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_15 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        // Each loop applies the template to every child with that name, in document order. A name
        // with no matching children produces nothing.
        _iter_0_0.Create(current, runtime.GetAtomizedName(287), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_0.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_0.Current);
                continue;
            }
            break;
        }
        _iter_0_1.Create(current, runtime.GetAtomizedName(288), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_1.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_1.Current);
                continue;
            }
            break;
        }
        _iter_0_2.Create(current, runtime.GetAtomizedName(289), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_2.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_2.Current);
                continue;
            }
            break;
        }
        _iter_0_3.Create(current, runtime.GetAtomizedName(290), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_3.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_3.Current);
                continue;
            }
            break;
        }
        _iter_0_4.Create(current, runtime.GetAtomizedName(291), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_4.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_4.Current);
                continue;
            }
            break;
        }
        _iter_0_5.Create(current, runtime.GetAtomizedName(292), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_5.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_5.Current);
                continue;
            }
            break;
        }
        // cp:keywords
        Create_CoreProperties_7(runtime, current);
        _iter_0_6.Create(current, runtime.GetAtomizedName(251), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_6.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_6.Current);
                continue;
            }
            break;
        }
        _iter_0_7.Create(current, runtime.GetAtomizedName(284), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_7.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_7.Current);
                continue;
            }
            break;
        }
        _iter_0_8.Create(current, runtime.GetAtomizedName(293), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_8.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_8.Current);
                continue;
            }
            break;
        }
        _iter_0_9.Create(current, runtime.GetAtomizedName(286), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_9.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_9.Current);
                continue;
            }
            break;
        }
        _iter_0_10.Create(current, runtime.GetAtomizedName(294), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_10.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_10.Current);
                continue;
            }
            break;
        }
        _iter_0_11.Create(current, runtime.GetAtomizedName(295), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_11.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_11.Current);
                continue;
            }
            break;
        }
        _iter_0_12.Create(current, runtime.GetAtomizedName(216), runtime.GetAtomizedName(285));
        while (true) {
            if (_iter_0_12.MoveNext()) {
                Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_12.Current);
                continue;
            }
            break;
        }
        // Two passes over the same children: the first keeps those whose attribute equals
        // Category, the second those equal to Content Status. All category entries therefore come
        // before content status entries, whatever their input order.
        _iter_0_13.Create(current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
        System.Xml.XPath.XPathNavigator var_node_0_1_0 = null;
        while (true) {
            if (_iter_0_13.MoveNext()) {
                // The attribute test runs on var_node_0_1_0, while the template still receives the
                // iterator's node, that is the element itself and not its attribute.
                var_node_0_1_0 = SyncToNavigator(var_node_0_1_0, _iter_0_13.Current);
                if (var_node_0_1_0.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4))) {
                    // Exact, case-sensitive match. A child whose attribute is missing or holds any
                    // other value is skipped.
                    if (string.Equals(var_node_0_1_0.Value, "Category")) {
                        Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_13.Current);
                    }
                }
                continue;
            }
            break;
        }
        // Separate iterator and navigator from the Category pass, so this pass restarts from the
        // first child of current.
        _iter_0_15.Create(current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
        System.Xml.XPath.XPathNavigator var_node_0_1_1 = null;
        while (true) {
            if (_iter_0_15.MoveNext()) {
                var_node_0_1_1 = SyncToNavigator(var_node_0_1_1, _iter_0_15.Current);
                if (var_node_0_1_1.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4))) {
                    if (string.Equals(var_node_0_1_1.Value, "Content Status")) {
                        Template_office_document_value_whitespace_preserve_value_of_meta_element_s_n_none(runtime, _iter_0_15.Current);
                    }
                }
                continue;
            }
            break;
        }
    }
    
    /// <summary>
    /// Writes the custom Properties root with the vt namespace declared. Each matching child of
    /// current is passed, with its 1-based position, to the property template.
    /// </summary>
    private static void Create_Properties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_1 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("", "Properties", "http://schemas.openxmlformats.org/officeDocument/2006/custom-properties");
        _wrt_0.WriteNamespaceDeclaration("vt", "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes");
        int meta_position_any_node_1_3 = 0;
        _iter_0_1.Create(current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
        while (true) {
            if (_iter_0_1.MoveNext()) {
                // Every matching child is counted, so the third child gets 3 even if the template
                // writes nothing for an earlier one. The position is passed as a double.
                meta_position_any_node_1_3 = (meta_position_any_node_1_3 + 1);
                Template_office_document_prop_i_m_1_document_user_defined_k(runtime, _iter_0_1.Current, System.Xml.Xsl.Runtime.XsltConvert.ToDouble(meta_position_any_node_1_3));
                continue;
            }
            break;
        }
        // Properties is closed even when current has no matching children, which leaves an empty
        // root with only the vt declaration.
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Writes dcterms:created from current's text only when the check template does not produce
    /// exactly false. Otherwise it sends a message and writes no element.
    /// </summary>
    private static void Create_CoreProperties_3(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _frag_0 = runtime.Output;
        // Redirects runtime.Output into a text fragment, so the check template's output is
        // captured for the test instead of reaching the document.
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl", out _frag_0);
        Template_office_document_s_n_1(runtime, current);
        // EndRtfConstruction restores normal output, which is why runtime.Output is read again
        // after this test instead of reusing _frag_0. Any result other than the exact string
        // false, including an empty one, counts as passing.
        if (!string.Equals(runtime.EndRtfConstruction(out _frag_0).Value, "false")) {
            System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
            _wrt_0.WriteStartElement("dcterms", "created", "http://purl.org/dc/terms/");
            _wrt_0.WriteNamespaceDeclarationUnchecked("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            _wrt_0.WriteStartAttributeUnchecked("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
            _wrt_0.WriteStringUnchecked("dcterms:W3CDTF");
            _wrt_0.WriteEndAttributeUnchecked();
            _wrt_0.StartElementContentUnchecked();
            // current.Value is the node's whole string value. It is written unchanged, with no
            // conversion into the W3CDTF form named by xsi:type above.
            _wrt_0.WriteStringUnchecked(current.Value);
            _wrt_0.WriteEndElement();
        }
        else {
            // Only the key string is passed; OuterXml of a text-only fragment yields that text, so
            // the message carries the key itself.
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.documentCreationDate", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl")));
        }
    }
    
    /// <summary>
    /// Copies current's string value into dc:creator. An empty node still produces an empty
    /// element.
    /// </summary>
    private static void Create_CoreProperties_4(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "creator", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Same pattern as the creator writer, targeting dc:description.
    /// </summary>
    private static void Create_CoreProperties_5(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "description", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Same pattern, targeting dc:identifier; the value is not checked or reformatted.
    /// </summary>
    private static void Create_CoreProperties_6(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "identifier", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Writes cp:keywords once for the whole document that holds current. It joins the text of
    /// every matching element found under the root's first two element levels, and writes nothing
    /// when there are none.
    /// </summary>
    private static void Create_CoreProperties_7(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator _cache_0_1 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_2 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_0_3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_0 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.XPath.XPathNavigator _cache_1_1 = null;
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_2 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator _iter_1_3 = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        // Starts from the document root rather than from current, so the result is the same
        // whichever node of that document is passed in.
        _cache_0_1 = SyncToNavigator(_cache_0_1, current);
        _cache_0_1.MoveToRoot();
        bool has_keywords = false;
        _iter_0_0.Create(_cache_0_1, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        // The inner break leaves only the inner loop. The outer condition then stops once
        // has_keywords is set, so the scan ends at the first keyword found.
        while (!has_keywords && _iter_0_0.MoveNext()) {
            _iter_0_2.Create(_iter_0_0.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
            while (_iter_0_2.MoveNext()) {
                _iter_0_3.Create(_iter_0_2.Current, runtime.GetAtomizedName(296), runtime.GetAtomizedName(4));
                if (_iter_0_3.MoveNext()) {
                    has_keywords = true;
                    break;
                }
            }
        }
        // Returning here keeps an empty cp:keywords element out of the output when the document
        // has no keywords.
        if (!has_keywords) {
            return;
        }
        _wrt_0.WriteStartElement("cp", "keywords", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        int meta_position_any_node_1_4 = 0;
        // Second walk repeating the same three steps from the root, this time visiting every
        // keyword in document order.
        _cache_1_1 = SyncToNavigator(_cache_1_1, current);
        _cache_1_1.MoveToRoot();
        _iter_1_0.Create(_cache_1_1, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
        while (true) {
            if (_iter_1_0.MoveNext()) {
                _iter_1_2.Create(_iter_1_0.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
                while (_iter_1_2.MoveNext()) {
                    _iter_1_3.Create(_iter_1_2.Current, runtime.GetAtomizedName(296), runtime.GetAtomizedName(4));
                    while (_iter_1_3.MoveNext()) {
                        meta_position_any_node_1_4 = (meta_position_any_node_1_4 + 1);
                        // A single space goes before every keyword except the first. For example,
                        // budget, draft and final become "budget draft final". A keyword that
                        // itself contains spaces is written as is.
                        if ((meta_position_any_node_1_4 != 1)) {
                            _wrt_0.WriteString(" ");
                        }
                        _wrt_0.WriteString(_iter_1_3.Current.Value);
                    }
                }
                continue;
            }
            break;
        }
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// dc:language, copied from current's string value without change.
    /// </summary>
    private static void Create_CoreProperties_8(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "language", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// cp:lastModifiedBy, in the core-properties namespace; text copied unchanged.
    /// </summary>
    private static void Create_CoreProperties_9(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "lastModifiedBy", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// cp:lastPrinted is copied as plain text and gets no xsi:type, unlike the created and modified
    /// writers.
    /// </summary>
    private static void Create_CoreProperties_10(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "lastPrinted", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Same check template, fallback message and output switching as the created writer, but
    /// targeting dcterms:modified with its own message key.
    /// </summary>
    private static void Create_CoreProperties_11(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _frag_0 = runtime.Output;
        runtime.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl", out _frag_0);
        Template_office_document_s_n_1(runtime, current);
        // As in the created writer, only the exact string false suppresses the element. Output is
        // read again from runtime because the fragment has just been closed.
        if (!string.Equals(runtime.EndRtfConstruction(out _frag_0).Value, "false")) {
            System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
            _wrt_0.WriteStartElement("dcterms", "modified", "http://purl.org/dc/terms/");
            _wrt_0.WriteNamespaceDeclarationUnchecked("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            _wrt_0.WriteStartAttributeUnchecked("xsi", "type", "http://www.w3.org/2001/XMLSchema-instance");
            _wrt_0.WriteStringUnchecked("dcterms:W3CDTF");
            _wrt_0.WriteEndAttributeUnchecked();
            _wrt_0.StartElementContentUnchecked();
            _wrt_0.WriteStringUnchecked(current.Value);
            _wrt_0.WriteEndElement();
        }
        else {
            runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.documentModificationDate", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl")));
        }
    }
    
    /// <summary>
    /// cp:revision is copied as text, with no numeric check on the value.
    /// </summary>
    private static void Create_CoreProperties_12(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "revision", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// dc:subject, copied from current's string value.
    /// </summary>
    private static void Create_CoreProperties_13(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "subject", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// dc:title, copied from current's string value.
    /// </summary>
    private static void Create_CoreProperties_14(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("dc", "title", "http://purl.org/dc/elements/1.1/");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// cp:category is written in the core-properties namespace, not dc.
    /// </summary>
    private static void Create_CoreProperties_15(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "category", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// cp:contentStatus, copied from current's string value.
    /// </summary>
    private static void Create_CoreProperties_16(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current) {
        System.Xml.Xsl.Runtime.XmlQueryOutput _wrt_0 = runtime.Output;
        _wrt_0.WriteStartElement("cp", "contentStatus", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
        _wrt_0.StartElementContentUnchecked();
        _wrt_0.WriteStringUnchecked(current.Value);
        _wrt_0.WriteEndElement();
    }
    
    /// <summary>
    /// Sends a message with a translation key and returns a node list. Nothing is added to _seq_0
    /// before it is returned, so callers always get an empty list.
    /// </summary>
    private static System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> Get_InternetProperties(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime) {
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence _seq_0 = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        _seq_0 = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(_seq_0);
        runtime.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(runtime.TextRtfConstruction("translation.odf2oox.internetProperties", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/common-meta.xsl")));
        return _seq_0;
    }
}
