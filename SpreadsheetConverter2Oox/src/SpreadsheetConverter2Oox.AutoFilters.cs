/*
 * Builds a SpreadsheetML autoFilter element through the XmlQueryOutput of an XSLT runtime, reading
 * a source tree through XPathNavigator. The three top-level writers share the same sequence: open
 * autoFilter, derive its ref from an address attribute, emit the filter conditions, and then call
 * WriteSortState once if a sort child exists. They differ in how conditions are grouped: one
 * condition per column, OR groups written as filters lists, or AND groups whose first condition
 * goes to ApplyFilterConditionModeFromText. WriteFilterConditionAttributes puts val, operator, top
 * and percent attributes on whatever filter element a caller has just opened.
 * WriteFilterColumnOfField handles one condition in a chain of siblings, using a comma-delimited
 * list of field numbers so a column is written only once.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;


static public partial class SpreadsheetConverter2Oox {

    /// <summary>
    /// Writes one filterColumn per condition child of every filter child, so two conditions on the
    /// same field give two filterColumn elements with the same colId.
    /// </summary>
    private static void WriteConditionAutoFilter(XmlQueryRuntime runtime, XPathNavigator tableDatabaseRangesElement) {
      XmlQueryOutput queryOutput = runtime.Output;
      XPathNavigator navigator = null;
      ElementContentIterator filterIterator = default(ElementContentIterator);
      ElementContentIterator conditionIterator = default(ElementContentIterator);
      ElementContentIterator sortIterator = default(ElementContentIterator);

      // The autoFilter element stays open until the last line, so the filter columns and any sort
      // state are written inside it.
      queryOutput.WriteStartElement("", "autoFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      queryOutput.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      queryOutput.WriteStartAttributeUnchecked("ref");
      navigator = SyncToNavigator(navigator, tableDatabaseRangesElement);
      // An absent attribute reads as an empty string. Every later attribute read in this file uses
      // the same fallback.
      string rangeAddress = !navigator.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;
      // For a value such as "X.A1:X.D10", the part before ":" is "X.A1" and the part after its
      // first "." is "A1". The second half gives "D10", so ref becomes "A1:D10". A value with no
      // ":" or no "." yields empty halves, for example ref=":".
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(rangeAddress, ":"), "."));
      queryOutput.WriteStringUnchecked(":");
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(rangeAddress, ":"), "."));
      queryOutput.WriteEndAttributeUnchecked();

      // The outer loop walks the filter children of the range element, and the inner loop walks
      // the condition children of each one.
      filterIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(77), runtime.GetAtomizedName(8));
      while (filterIterator.MoveNext()) {
        conditionIterator.Create(filterIterator.Current, runtime.GetAtomizedName(80), runtime.GetAtomizedName(8));
        while (conditionIterator.MoveNext()) {
          XPathNavigator filterConditionElement = conditionIterator.Current;

          queryOutput.WriteStartElement("", "filterColumn", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          queryOutput.WriteStartAttributeUnchecked("colId");
          // SyncToNavigator puts the shared navigator back on the element, because the previous
          // MoveToAttribute left it on an attribute; without this, the next attribute lookup would
          // fail.
          navigator = SyncToNavigator(navigator, filterConditionElement);
          queryOutput.WriteStringUnchecked(!navigator.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))
           ? ""
           : navigator.Value);
          queryOutput.WriteEndAttributeUnchecked();

          // The same re-sync is needed again, since reading colId moved the navigator onto an
          // attribute.
          navigator = SyncToNavigator(navigator, filterConditionElement);
          string condition = !navigator.MoveToAttribute(runtime.GetAtomizedName(82), runtime.GetAtomizedName(8))
           ? ""
           : navigator.Value;

          // These four conditions are rank rules mapped to top10. WriteFilterConditionAttributes adds top="0" for the bottom
          // variants and percent="1" for the percent variants.
          if (string.Equals(condition, "top values")
           || string.Equals(condition, "bottom values")
           || string.Equals(condition, "top percent")
           || string.Equals(condition, "bottom percent")) {
            queryOutput.WriteStartElement("", "top10", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            navigator = SyncToNavigator(navigator, filterConditionElement);
            // The value must parse as a number no greater than 500. A missing or non-numeric value
            // gives NaN, the comparison is false, and the else branch runs.
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(8))
             && XsltConvert.ToDouble(navigator.Value) <= 500d) {
              WriteFilterConditionAttributes(runtime, filterConditionElement);
            }
            else {
              // On this path only val="500" is written. WriteFilterConditionAttributes is not
              // called, so no top or percent attribute appears even for the bottom or percent
              // variants.
              queryOutput.WriteStartAttributeUnchecked("val");
              queryOutput.WriteStringUnchecked("500");
              queryOutput.WriteEndAttributeUnchecked();
            }
            queryOutput.WriteEndElement();
          }
          else if (string.Equals(condition, "=")) {
            // Closes the attribute section of the open filterColumn, because the following
            // unchecked element write does not do that itself.
            queryOutput.StartElementContentUnchecked();
            queryOutput.WriteStartElementUnchecked("", "filters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            queryOutput.WriteStartElement("", "filter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            WriteFilterConditionAttributes(runtime, filterConditionElement);
            queryOutput.WriteEndElement();
            queryOutput.WriteEndElementUnchecked("", "filters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          }
          else {
            // Covers every other condition text, including "match", "!match", "!=", "<", ">",
            // "<=", ">=" and an empty condition. The operator attribute, if any, is chosen by
            // WriteFilterConditionAttributes.
            queryOutput.StartElementContentUnchecked();
            queryOutput.WriteStartElementUnchecked("", "customFilters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            queryOutput.WriteStartElement("", "customFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            WriteFilterConditionAttributes(runtime, filterConditionElement);
            queryOutput.WriteEndElement();
            queryOutput.WriteEndElementUnchecked("", "customFilters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          }
          // Closes the filterColumn opened at the top of the inner loop, whichever branch ran.
          queryOutput.WriteEndElement();
        }
      }

      // WriteSortState runs once, and only when at least one such child exists, however many there are.
      sortIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(86), runtime.GetAtomizedName(8));
      if (sortIterator.MoveNext()) {
        WriteSortState(runtime, tableDatabaseRangesElement);
      }
      // Closes autoFilter after the optional sort state, so sortState is nested inside it.
      queryOutput.WriteEndElement();
    }

    /// <summary>
    /// OR-group variant: every OR group under each filter child becomes one filterColumn holding a
    /// filters list, with one filter per condition in that group.
    /// </summary>
    private static void WriteOrGroupAutoFilter(XmlQueryRuntime runtime, XPathNavigator tableDatabaseRangesElement) {
      XmlQueryOutput queryOutput = runtime.Output;
      XPathNavigator navigator = null;
      ElementContentIterator filterIterator = default(ElementContentIterator);
      ElementContentIterator orIterator = default(ElementContentIterator);
      ElementContentIterator conditionIterator = default(ElementContentIterator);
      ElementContentIterator sortIterator = default(ElementContentIterator);

      queryOutput.WriteStartElement("", "autoFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      queryOutput.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      queryOutput.WriteStartAttributeUnchecked("ref");
      navigator = SyncToNavigator(navigator, tableDatabaseRangesElement);
      string rangeAddress = !navigator.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(rangeAddress, ":"), "."));
      queryOutput.WriteStringUnchecked(":");
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(rangeAddress, ":"), "."));
      queryOutput.WriteEndAttributeUnchecked();

      filterIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(77), runtime.GetAtomizedName(8));
      while (filterIterator.MoveNext()) {
        // Each OR-group child produces its own filterColumn, even if two groups name the same
        // field.
        orIterator.Create(filterIterator.Current, runtime.GetAtomizedName(81), runtime.GetAtomizedName(8));
        while (orIterator.MoveNext()) {
          queryOutput.WriteStartElement("", "filterColumn", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          queryOutput.WriteStartAttributeUnchecked("colId");
          // colId comes from the first condition of the group only. It stays empty when the group
          // has no condition or that condition has no field attribute, and field attributes on
          // later conditions are ignored.
          string columnId = "";
          conditionIterator.Create(orIterator.Current, runtime.GetAtomizedName(80), runtime.GetAtomizedName(8));
          if (conditionIterator.MoveNext()) {
            navigator = SyncToNavigator(navigator, conditionIterator.Current);
            if (navigator.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))) {
              columnId = navigator.Value;
            }
          }
          queryOutput.WriteStringUnchecked(columnId);
          queryOutput.WriteEndAttributeUnchecked();

          // A filters element is written even when the group has no conditions, which leaves
          // filterColumn with an empty filters child.
          queryOutput.WriteStartElement("", "filters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          // The iterator is created again so the walk restarts at the first condition, which the
          // colId lookup already consumed.
          conditionIterator.Create(orIterator.Current, runtime.GetAtomizedName(80), runtime.GetAtomizedName(8));
          while (conditionIterator.MoveNext()) {
            // Every condition becomes a plain filter element whatever its operator text, so
            // WriteFilterConditionAttributes may add an operator attribute to it.
            queryOutput.WriteStartElement("", "filter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            WriteFilterConditionAttributes(runtime, conditionIterator.Current);
            queryOutput.WriteEndElement();
          }
          queryOutput.WriteEndElement();
          queryOutput.WriteEndElement();
        }
      }

      sortIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(86), runtime.GetAtomizedName(8));
      if (sortIterator.MoveNext()) {
        WriteSortState(runtime, tableDatabaseRangesElement);
      }
      queryOutput.WriteEndElement();
    }

    /// <summary>
    /// Variant for AND groups: only the first condition of each group is passed to ApplyFilterConditionModeFromText, and a group
    /// with no condition is skipped.
    /// </summary>
    private static void WriteAndGroupAutoFilter(XmlQueryRuntime runtime, XPathNavigator tableDatabaseRangesElement) {
      XmlQueryOutput queryOutput = runtime.Output;
      XPathNavigator navigator = null;
      ElementContentIterator filterIterator = default(ElementContentIterator);
      ElementContentIterator andIterator = default(ElementContentIterator);
      ElementContentIterator conditionIterator = default(ElementContentIterator);
      ElementContentIterator sortIterator = default(ElementContentIterator);

      // The ref attribute is derived exactly as in the other two writers.
      queryOutput.WriteStartElement("", "autoFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      queryOutput.WriteNamespaceDeclaration("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      queryOutput.WriteStartAttributeUnchecked("ref");
      navigator = SyncToNavigator(navigator, tableDatabaseRangesElement);
      string rangeAddress = !navigator.MoveToAttribute(runtime.GetAtomizedName(79), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(rangeAddress, ":"), "."));
      queryOutput.WriteStringUnchecked(":");
      queryOutput.WriteStringUnchecked(XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(rangeAddress, ":"), "."));
      queryOutput.WriteEndAttributeUnchecked();

      filterIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(77), runtime.GetAtomizedName(8));
      while (filterIterator.MoveNext()) {
        // This method writes no filterColumn itself; any column output for an AND group comes from
        // ApplyFilterConditionModeFromText.
        andIterator.Create(filterIterator.Current, runtime.GetAtomizedName(84), runtime.GetAtomizedName(8));
        while (andIterator.MoveNext()) {
          conditionIterator.Create(andIterator.Current, runtime.GetAtomizedName(80), runtime.GetAtomizedName(8));
          if (conditionIterator.MoveNext()) {
            // The "," argument has the same leading-comma form as the list that
            // WriteFilterColumnOfField extends by appending "N,".
            ApplyFilterConditionModeFromText(runtime, conditionIterator.Current, 1d, ",");
          }
        }
      }

      sortIterator.Create(tableDatabaseRangesElement, runtime.GetAtomizedName(86), runtime.GetAtomizedName(8));
      if (sortIterator.MoveNext()) {
        WriteSortState(runtime, tableDatabaseRangesElement);
      }
      queryOutput.WriteEndElement();
    }

    /// <summary>
    /// Writes attributes only, so the caller must have just opened a filter, customFilter or top10
    /// element and must close it afterwards.
    /// </summary>
    private static void WriteFilterConditionAttributes(XmlQueryRuntime runtime, XPathNavigator filterConditionElement) {
      XmlQueryOutput queryOutput = runtime.Output;
      XPathNavigator navigator = null;

      navigator = SyncToNavigator(navigator, filterConditionElement);
      string condition = !navigator.MoveToAttribute(runtime.GetAtomizedName(82), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;
      // The navigator is re-synced because reading the condition left it on an attribute.
      navigator = SyncToNavigator(navigator, filterConditionElement);
      string valueText = !navigator.MoveToAttribute(runtime.GetAtomizedName(85), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;
      // The length is held as a double because the XPath substring helpers take 1-based double
      // positions and lengths.
      double valueLength = XsltConvert.ToDouble(valueText.Length);

      queryOutput.WriteStartAttributeLocalName("val");
      // Only "match" and "!match" have their regex-style value rewritten into a spreadsheet
      // wildcard; every other condition copies the value unchanged.
      if (string.Equals(condition, "match") || string.Equals(condition, "!match")) {
        // For ".*abc.*" (length 7), the last two characters are ".*". Substring from position 3
        // for 3 characters gives "abc", so val is "*abc*". A bare ".*" also matches here and gives
        // "**".
        if (XsltFunctions.StartsWith(valueText, ".*")
         && string.Equals(XsltFunctions.Substring(valueText, valueLength - 1d), ".*")) {
          queryOutput.WriteStringUnchecked("*");
          queryOutput.WriteStringUnchecked(XsltFunctions.Substring(valueText, 3d, valueLength - 4d));
          queryOutput.WriteStringUnchecked("*");
        }
        else if (XsltFunctions.StartsWith(valueText, "^")
         && string.Equals(XsltFunctions.Substring(valueText, valueLength - 1d), ".*")) {
          queryOutput.WriteStringUnchecked(XsltFunctions.Substring(valueText, 2d, valueLength - 3d));
          queryOutput.WriteStringUnchecked("*");
        }
        else if (XsltFunctions.StartsWith(valueText, ".*")
         && string.Equals(XsltFunctions.Substring(valueText, valueLength), "$")) {
          queryOutput.WriteStringUnchecked("*");
          queryOutput.WriteStringUnchecked(XsltFunctions.Substring(valueText, 3d, valueLength - 3d));
        }
        else {
          // Other patterns, for example "^abc$" or plain text, are written as they stand.
          queryOutput.WriteStringUnchecked(valueText);
        }
      }
      else {
        queryOutput.WriteStringUnchecked(valueText);
      }
      queryOutput.WriteEndAttribute();

      // Only these five condition texts get an operator attribute. "match", "=", the rank
      // conditions and anything else get none.
      if (string.Equals(condition, "!match") || string.Equals(condition, "!=")) {
        queryOutput.WriteStartAttributeLocalName("operator");
        queryOutput.WriteStringUnchecked("notEqual");
        queryOutput.WriteEndAttribute();
      }
      else if (string.Equals(condition, "<")) {
        queryOutput.WriteStartAttributeLocalName("operator");
        queryOutput.WriteStringUnchecked("lessThan");
        queryOutput.WriteEndAttribute();
      }
      else if (string.Equals(condition, ">")) {
        queryOutput.WriteStartAttributeLocalName("operator");
        queryOutput.WriteStringUnchecked("greaterThan");
        queryOutput.WriteEndAttribute();
      }
      else if (string.Equals(condition, "<=")) {
        queryOutput.WriteStartAttributeLocalName("operator");
        queryOutput.WriteStringUnchecked("lessThanOrEqual");
        queryOutput.WriteEndAttribute();
      }
      else if (string.Equals(condition, ">=")) {
        queryOutput.WriteStartAttributeLocalName("operator");
        queryOutput.WriteStringUnchecked("greaterThanOrEqual");
        queryOutput.WriteEndAttribute();
      }

      // The bottom rank variants get top="0", which is what separates them from the top variants
      // inside a top10 element.
      if (string.Equals(condition, "bottom values") || string.Equals(condition, "bottom percent")) {
        queryOutput.WriteStartAttributeLocalName("top");
        queryOutput.WriteStringUnchecked("0");
        queryOutput.WriteEndAttribute();
      }

      // Both percent variants get percent="1", whatever their direction.
      if (string.Equals(condition, "bottom percent") || string.Equals(condition, "top percent")) {
        queryOutput.WriteStartAttributeLocalName("percent");
        queryOutput.WriteStringUnchecked("1");
        queryOutput.WriteEndAttribute();
      }
    }

    /// <summary>
    /// Handles one condition in a chain of sibling conditions. fieldsConversed carries the fields
    /// already written, and after writing, the method hands the next sibling on with the list
    /// extended.
    /// </summary>
    private static void WriteFilterColumnOfField(XmlQueryRuntime runtime, XPathNavigator filterConditionElement, IList<XPathItem> fieldsConversed) {
      XmlQueryOutput queryOutput = runtime.Output;
      XPathNavigator navigator = null;
      FollowingSiblingIterator siblingIterator = default(FollowingSiblingIterator);
      ElementContentIterator conditionIterator = default(ElementContentIterator);

      // The list is turned into a single string so it can be searched as text.
      string conversedFields = XsltConvert.ToString(fieldsConversed);
      navigator = SyncToNavigator(navigator, filterConditionElement);
      string fieldNumber = !navigator.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))
       ? ""
       : navigator.Value;

      // The field is wrapped in commas so that, for example, field "1" does not match inside
      // ",12,".
      if (XsltFunctions.Contains(conversedFields, string.Concat(",", fieldNumber, ","))) {
        // A field already written is skipped. Nothing is output for this condition, and the next
        // sibling, if any, goes to ApplyFilterConditionMode with the list unchanged.
        siblingIterator.Create(filterConditionElement, runtime.GetNameFilter(36));
        if (siblingIterator.MoveNext()) {
          ApplyFilterConditionMode(runtime, siblingIterator.Current, 1d, fieldsConversed);
        }
        return;
      }

      // The field number is wrapped in a text tree node; its Value is used below as the colId and
      // as the key for comparing other conditions.
      XPathNavigator columnId = runtime.TextRtfConstruction(fieldNumber, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/sortFilter.xsl");
      queryOutput.WriteStartElement("", "filterColumn", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
      // Unlike the top-level writers, this filterColumn carries its own table namespace
      // declaration.
      queryOutput.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
      queryOutput.WriteStartAttributeUnchecked("colId");
      queryOutput.WriteStringUnchecked(columnId.Value);
      queryOutput.WriteEndAttributeUnchecked();

      // Scans all following siblings and stops at the first one with the same field number.
      // Siblings without a field attribute never match.
      bool sameFieldFollows = false;
      siblingIterator.Create(filterConditionElement, runtime.GetNameFilter(36));
      while (siblingIterator.MoveNext()) {
        navigator = SyncToNavigator(navigator, siblingIterator.Current);
        if (navigator.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))
         && string.Equals(navigator.Value, columnId.Value)) {
          sameFieldFollows = true;
          break;
        }
      }

      // When the field appears again later, every condition on it is combined into one
      // customFilters group with and="1".
      if (sameFieldFollows) {
        queryOutput.WriteStartElement("", "customFilters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        queryOutput.WriteStartAttributeUnchecked("and");
        queryOutput.WriteStringUnchecked("1");
        queryOutput.WriteEndAttributeUnchecked();
        navigator = SyncToNavigator(navigator, filterConditionElement);
        // This gathers all condition children of the parent that name this field, including any
        // before the current element, not just the ones that follow it.
        if (navigator.MoveToParent()) {
          conditionIterator.Create(navigator, runtime.GetAtomizedName(80), runtime.GetAtomizedName(8));
          XPathNavigator conditionNavigator = null;
          while (conditionIterator.MoveNext()) {
            // A separate navigator is used for these reads so the one passed to the iterator is
            // not moved while the iteration runs.
            conditionNavigator = SyncToNavigator(conditionNavigator, conditionIterator.Current);
            if (conditionNavigator.MoveToAttribute(runtime.GetAtomizedName(83), runtime.GetAtomizedName(8))
             && string.Equals(conditionNavigator.Value, columnId.Value)) {
              queryOutput.WriteStartElement("", "customFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
              WriteFilterConditionAttributes(runtime, conditionIterator.Current);
              queryOutput.WriteEndElement();
            }
          }
        }
        queryOutput.WriteEndElement();
      }
      else {
        navigator = SyncToNavigator(navigator, filterConditionElement);
        string condition = !navigator.MoveToAttribute(runtime.GetAtomizedName(82), runtime.GetAtomizedName(8))
         ? ""
         : navigator.Value;

        // Unlike WriteConditionAutoFilter, this path has no 500 cap; the value goes to
        // WriteFilterConditionAttributes unchanged.
        if (string.Equals(condition, "top values")
         || string.Equals(condition, "bottom values")
         || string.Equals(condition, "top percent")
         || string.Equals(condition, "bottom percent")) {
          queryOutput.WriteStartElement("", "top10", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          WriteFilterConditionAttributes(runtime, filterConditionElement);
          queryOutput.WriteEndElement();
        }
        else if (string.Equals(condition, "=")) {
          // Closes the attribute section of the open filterColumn before the unchecked child
          // write.
          queryOutput.StartElementContentUnchecked();
          queryOutput.WriteStartElementUnchecked("", "filters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          queryOutput.WriteStartElement("", "filter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          WriteFilterConditionAttributes(runtime, filterConditionElement);
          queryOutput.WriteEndElement();
          queryOutput.WriteEndElementUnchecked("", "filters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        }
        else {
          queryOutput.StartElementContentUnchecked();
          queryOutput.WriteStartElementUnchecked("", "customFilters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          queryOutput.WriteStartElement("", "customFilter", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
          WriteFilterConditionAttributes(runtime, filterConditionElement);
          queryOutput.WriteEndElement();
          queryOutput.WriteEndElementUnchecked("", "customFilters", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
        }
      }
      // Closes the filterColumn written in either branch above.
      queryOutput.WriteEndElement();

      siblingIterator.Create(filterConditionElement, runtime.GetNameFilter(36));
      if (siblingIterator.MoveNext()) {
        // Extends the list by appending the field and a comma. For example, ",2," with field "5"
        // becomes ",2,5,", and a list of "," with field "2" becomes ",2,", which keeps every entry
        // searchable as ",N,".
        ApplyFilterConditionModeFromTree(runtime, siblingIterator.Current, 1d, runtime.TextRtfConstruction(string.Concat(XsltConvert.ToString(fieldsConversed), columnId.Value, ","), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/sortFilter.xsl"));
      }
    }
}
