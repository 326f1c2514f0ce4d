using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
	public static partial class SpreadsheetConverter2Oox {
		/// <summary>
		/// Start column offset of an anchor. Four cases are tried in order: parent is a table cell
		/// or covered cell; parent is not a draw:g group; parent is a group inside a cell; parent
		/// is a group elsewhere. The cell cases convert the input's own attribute 182 to EMUs. The
		/// other cases write the literal 714375, but only when an ancestor passes name filter 52,
		/// and otherwise write nothing.
		/// </summary>
		static private void WriteAnchorStartColumnOffset(XmlQueryRuntime runtime, XPathNavigator input) {
			XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_root = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_gcell = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_gcell = default(AncestorDocOrderIterator);
			XPathNavigator navBinding0_select_node_cell1 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell2 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell3 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_gcell1 = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_gcell1 = default(AncestorDocOrderIterator);
			XmlQueryNodeSequence seq0_select_node_insert = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle = default(XPathNavigator);
			XmlQueryNodeSequence seq0_select_node_insert1 = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle1 = default(XPathNavigator);
			bool parentIsCell = false;
			navBinding0_select_node_root = SyncToNavigator(navBinding0_select_node_root, input);
			// At the document root MoveToParent fails and the flag stays false, which leads to the
			// non-cell cases.
			if (navBinding0_select_node_root.MoveToParent()) {
				string strLoc_select_node_root_1_0 = navBinding0_select_node_root.Prefix;
				string strLoc_select_node_root_1_1 = navBinding0_select_node_root.LocalName;
				// Names are compared as prefix:local text. Only elements written with the literal
				// table and draw prefixes match. An unprefixed element is compared by local name
				// alone and can never equal a prefixed literal.
				if (string.Equals(((strLoc_select_node_root_1_0.Length == 0) ? strLoc_select_node_root_1_1 : (strLoc_select_node_root_1_0 + (":" + strLoc_select_node_root_1_1))), "table:table-cell")) {
					parentIsCell = true;
				}
				else {
					string strLoc_select_node_root_1_0_0 = navBinding0_select_node_root.Prefix;
					string strLoc_select_node_root_1_1_1 = navBinding0_select_node_root.LocalName;
					parentIsCell = string.Equals(((strLoc_select_node_root_1_0_0.Length == 0) ? strLoc_select_node_root_1_1_1 : (strLoc_select_node_root_1_0_0 + (":" + strLoc_select_node_root_1_1_1))), "table:covered-table-cell");
				}
			}
			if (parentIsCell) {
				XmlQueryRuntime LocRuntimeParam6 = runtime;
				// The attribute is read from the input itself, not from the cell. When it is
				// absent the sequence stays empty, and WriteLengthInEmus is still called with
				// nothing to convert.
				seq0_select_node_insert1 = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert1);
				XmlQueryNodeSequence seqCons0_select_node_insert1 = seq0_select_node_insert1;
				navBinding0_select_node_cstyle1 = SyncToNavigator(navBinding0_select_node_cstyle1, input);
				if (navBinding0_select_node_cstyle1.MoveToAttribute(runtime.GetAtomizedName(182), runtime.GetAtomizedName(111))) {
					seqCons0_select_node_insert1.AddClone(navBinding0_select_node_cstyle1);
					seqCons0_select_node_insert1 = seq0_select_node_insert1;
				}
				WriteLengthInEmus(LocRuntimeParam6, seq0_select_node_insert1);
				return;
			}
			bool parentIsGroup = false;
			navBinding0_select_node_cell = SyncToNavigator(navBinding0_select_node_cell, input);
			if (navBinding0_select_node_cell.MoveToParent()) {
				string strLoc_select_node_cell_1_0 = navBinding0_select_node_cell.Prefix;
				string strLoc_select_node_cell_1_1 = navBinding0_select_node_cell.LocalName;
				parentIsGroup = string.Equals(((strLoc_select_node_cell_1_0.Length == 0) ? strLoc_select_node_cell_1_1 : (strLoc_select_node_cell_1_0 + (":" + strLoc_select_node_cell_1_1))), "draw:g");
			}
			// A parent that is neither a cell nor a group gets the fixed offset, and only when an
			// ancestor passes filter 52. With no such ancestor, the method writes nothing.
			if (!parentIsGroup) {
				bool parentIsGroup1 = false;
				navBinding0_select_node_gcell = SyncToNavigator(navBinding0_select_node_gcell, input);
				if (navBinding0_select_node_gcell.MoveToParent()) {
					string strLoc_select_node_gcell_1_0 = navBinding0_select_node_gcell.Prefix;
					string strLoc_select_node_gcell_1_1 = navBinding0_select_node_gcell.LocalName;
					parentIsGroup1 = string.Equals(((strLoc_select_node_gcell_1_0.Length == 0) ? strLoc_select_node_gcell_1_1 : (strLoc_select_node_gcell_1_0 + (":" + strLoc_select_node_gcell_1_1))), "draw:g");
				}
				if (!parentIsGroup1) {
					// Passing false keeps the input itself out, so only real ancestors are tested.
					// A single MoveNext is enough because only existence matters.
					navInBinding0_select_node_gcell.Create(input, runtime.GetNameFilter(52), false);
					if (navInBinding0_select_node_gcell.MoveNext()) {
						output.WriteStringUnchecked("714375");
					}
				}
				return;
			}
			// Reached only when the parent is draw:g. A group placed directly in a cell takes its
			// offset from the input's own attribute, as in the first case.
			bool grandparentIsCell = false;
			navBinding0_select_node_cell1 = SyncToNavigator(navBinding0_select_node_cell1, input);
			if (navBinding0_select_node_cell1.MoveToParent()) {
				navBinding0_select_node_cell2 = SyncToNavigator(navBinding0_select_node_cell2, navBinding0_select_node_cell1);
				if (navBinding0_select_node_cell2.MoveToParent()) {
					string strLoc_select_node_cell2_1_0 = navBinding0_select_node_cell2.Prefix;
					string strLoc_select_node_cell2_1_1 = navBinding0_select_node_cell2.LocalName;
					if (string.Equals(((strLoc_select_node_cell2_1_0.Length == 0) ? strLoc_select_node_cell2_1_1 : (strLoc_select_node_cell2_1_0 + (":" + strLoc_select_node_cell2_1_1))), "table:table-cell")) {
						grandparentIsCell = true;
					}
					else {
						string strLoc_select_node_cell2_1_0_0 = navBinding0_select_node_cell2.Prefix;
						string strLoc_select_node_cell2_1_1_1 = navBinding0_select_node_cell2.LocalName;
						grandparentIsCell = string.Equals(((strLoc_select_node_cell2_1_0_0.Length == 0) ? strLoc_select_node_cell2_1_1_1 : (strLoc_select_node_cell2_1_0_0 + (":" + strLoc_select_node_cell2_1_1_1))), "table:covered-table-cell");
					}
				}
			}
			if (grandparentIsCell) {
				XmlQueryRuntime LocRuntimeParam5 = runtime;
				seq0_select_node_insert = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert);
				XmlQueryNodeSequence seqCons0_select_node_insert = seq0_select_node_insert;
				navBinding0_select_node_cstyle = SyncToNavigator(navBinding0_select_node_cstyle, input);
				if (navBinding0_select_node_cstyle.MoveToAttribute(runtime.GetAtomizedName(182), runtime.GetAtomizedName(111))) {
					seqCons0_select_node_insert.AddClone(navBinding0_select_node_cstyle);
					seqCons0_select_node_insert = seq0_select_node_insert;
				}
				WriteLengthInEmus(LocRuntimeParam5, seq0_select_node_insert);
				return;
			}
			bool grandparentIsCell1 = false;
			navBinding0_select_node_cell3 = SyncToNavigator(navBinding0_select_node_cell3, input);
			if (navBinding0_select_node_cell3.MoveToParent()) {
				navBinding0_select_node_gcell1 = SyncToNavigator(navBinding0_select_node_gcell1, navBinding0_select_node_cell3);
				if (navBinding0_select_node_gcell1.MoveToParent()) {
					string strLoc_select_node_gcell1_1_0 = navBinding0_select_node_gcell1.Prefix;
					string strLoc_select_node_gcell1_1_1 = navBinding0_select_node_gcell1.LocalName;
					if (string.Equals(((strLoc_select_node_gcell1_1_0.Length == 0) ? strLoc_select_node_gcell1_1_1 : (strLoc_select_node_gcell1_1_0 + (":" + strLoc_select_node_gcell1_1_1))), "table:table-cell")) {
						grandparentIsCell1 = true;
					}
					else {
						string strLoc_select_node_gcell1_1_0_0 = navBinding0_select_node_gcell1.Prefix;
						string strLoc_select_node_gcell1_1_1_1 = navBinding0_select_node_gcell1.LocalName;
						grandparentIsCell1 = string.Equals(((strLoc_select_node_gcell1_1_0_0.Length == 0) ? strLoc_select_node_gcell1_1_1_1 : (strLoc_select_node_gcell1_1_0_0 + (":" + strLoc_select_node_gcell1_1_1_1))), "table:covered-table-cell");
					}
				}
			}
			// A group outside any cell falls back to the same fixed offset and ancestor test as a
			// shape whose parent is not a group.
			if (!grandparentIsCell1) {
				navInBinding0_select_node_gcell1.Create(input, runtime.GetNameFilter(52), false);
				if (navInBinding0_select_node_gcell1.MoveNext()) {
					output.WriteStringUnchecked("714375");
				}
			}
		}
		/// <summary>
		/// Same case order as WriteAnchorStartColumnOffset, but this reads attribute 183 and falls
		/// back to 104775.
		/// </summary>
		static private void WriteAnchorStartRowOffset(XmlQueryRuntime runtime, XPathNavigator input) {
			XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_root = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_gcell = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_gcell = default(AncestorDocOrderIterator);
			XPathNavigator navBinding0_select_node_cell1 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell2 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_cell3 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_gcell1 = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_gcell1 = default(AncestorDocOrderIterator);
			XmlQueryNodeSequence seq0_select_node_insert = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle = default(XPathNavigator);
			XmlQueryNodeSequence seq0_select_node_insert1 = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle1 = default(XPathNavigator);
			bool parentIsCell = false;
			navBinding0_select_node_root = SyncToNavigator(navBinding0_select_node_root, input);
			if (navBinding0_select_node_root.MoveToParent()) {
				string strLoc_select_node_root_1_0 = navBinding0_select_node_root.Prefix;
				string strLoc_select_node_root_1_1 = navBinding0_select_node_root.LocalName;
				if (string.Equals(((strLoc_select_node_root_1_0.Length == 0) ? strLoc_select_node_root_1_1 : (strLoc_select_node_root_1_0 + (":" + strLoc_select_node_root_1_1))), "table:table-cell")) {
					parentIsCell = true;
				}
				else {
					string strLoc_select_node_root_1_0_0 = navBinding0_select_node_root.Prefix;
					string strLoc_select_node_root_1_1_1 = navBinding0_select_node_root.LocalName;
					parentIsCell = string.Equals(((strLoc_select_node_root_1_0_0.Length == 0) ? strLoc_select_node_root_1_1_1 : (strLoc_select_node_root_1_0_0 + (":" + strLoc_select_node_root_1_1_1))), "table:covered-table-cell");
				}
			}
			if (parentIsCell) {
				XmlQueryRuntime LocRuntimeParam6 = runtime;
				seq0_select_node_insert1 = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert1);
				XmlQueryNodeSequence seqCons0_select_node_insert1 = seq0_select_node_insert1;
				navBinding0_select_node_cstyle1 = SyncToNavigator(navBinding0_select_node_cstyle1, input);
				if (navBinding0_select_node_cstyle1.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(111))) {
					seqCons0_select_node_insert1.AddClone(navBinding0_select_node_cstyle1);
					seqCons0_select_node_insert1 = seq0_select_node_insert1;
				}
				WriteLengthInEmus(LocRuntimeParam6, seq0_select_node_insert1);
				return;
			}
			bool parentIsGroup = false;
			navBinding0_select_node_cell = SyncToNavigator(navBinding0_select_node_cell, input);
			if (navBinding0_select_node_cell.MoveToParent()) {
				string strLoc_select_node_cell_1_0 = navBinding0_select_node_cell.Prefix;
				string strLoc_select_node_cell_1_1 = navBinding0_select_node_cell.LocalName;
				parentIsGroup = string.Equals(((strLoc_select_node_cell_1_0.Length == 0) ? strLoc_select_node_cell_1_1 : (strLoc_select_node_cell_1_0 + (":" + strLoc_select_node_cell_1_1))), "draw:g");
			}
			if (!parentIsGroup) {
				bool parentIsGroup1 = false;
				navBinding0_select_node_gcell = SyncToNavigator(navBinding0_select_node_gcell, input);
				if (navBinding0_select_node_gcell.MoveToParent()) {
					string strLoc_select_node_gcell_1_0 = navBinding0_select_node_gcell.Prefix;
					string strLoc_select_node_gcell_1_1 = navBinding0_select_node_gcell.LocalName;
					parentIsGroup1 = string.Equals(((strLoc_select_node_gcell_1_0.Length == 0) ? strLoc_select_node_gcell_1_1 : (strLoc_select_node_gcell_1_0 + (":" + strLoc_select_node_gcell_1_1))), "draw:g");
				}
				if (!parentIsGroup1) {
					navInBinding0_select_node_gcell.Create(input, runtime.GetNameFilter(52), false);
					if (navInBinding0_select_node_gcell.MoveNext()) {
						output.WriteStringUnchecked("104775");
					}
				}
				return;
			}
			bool grandparentIsCell = false;
			navBinding0_select_node_cell1 = SyncToNavigator(navBinding0_select_node_cell1, input);
			if (navBinding0_select_node_cell1.MoveToParent()) {
				navBinding0_select_node_cell2 = SyncToNavigator(navBinding0_select_node_cell2, navBinding0_select_node_cell1);
				if (navBinding0_select_node_cell2.MoveToParent()) {
					string strLoc_select_node_cell2_1_0 = navBinding0_select_node_cell2.Prefix;
					string strLoc_select_node_cell2_1_1 = navBinding0_select_node_cell2.LocalName;
					if (string.Equals(((strLoc_select_node_cell2_1_0.Length == 0) ? strLoc_select_node_cell2_1_1 : (strLoc_select_node_cell2_1_0 + (":" + strLoc_select_node_cell2_1_1))), "table:table-cell")) {
						grandparentIsCell = true;
					}
					else {
						string strLoc_select_node_cell2_1_0_0 = navBinding0_select_node_cell2.Prefix;
						string strLoc_select_node_cell2_1_1_1 = navBinding0_select_node_cell2.LocalName;
						grandparentIsCell = string.Equals(((strLoc_select_node_cell2_1_0_0.Length == 0) ? strLoc_select_node_cell2_1_1_1 : (strLoc_select_node_cell2_1_0_0 + (":" + strLoc_select_node_cell2_1_1_1))), "table:covered-table-cell");
					}
				}
			}
			if (grandparentIsCell) {
				XmlQueryRuntime LocRuntimeParam5 = runtime;
				seq0_select_node_insert = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert);
				XmlQueryNodeSequence seqCons0_select_node_insert = seq0_select_node_insert;
				navBinding0_select_node_cstyle = SyncToNavigator(navBinding0_select_node_cstyle, input);
				if (navBinding0_select_node_cstyle.MoveToAttribute(runtime.GetAtomizedName(183), runtime.GetAtomizedName(111))) {
					seqCons0_select_node_insert.AddClone(navBinding0_select_node_cstyle);
					seqCons0_select_node_insert = seq0_select_node_insert;
				}
				WriteLengthInEmus(LocRuntimeParam5, seq0_select_node_insert);
				return;
			}
			bool grandparentIsCell1 = false;
			navBinding0_select_node_cell3 = SyncToNavigator(navBinding0_select_node_cell3, input);
			if (navBinding0_select_node_cell3.MoveToParent()) {
				navBinding0_select_node_gcell1 = SyncToNavigator(navBinding0_select_node_gcell1, navBinding0_select_node_cell3);
				if (navBinding0_select_node_gcell1.MoveToParent()) {
					string strLoc_select_node_gcell1_1_0 = navBinding0_select_node_gcell1.Prefix;
					string strLoc_select_node_gcell1_1_1 = navBinding0_select_node_gcell1.LocalName;
					if (string.Equals(((strLoc_select_node_gcell1_1_0.Length == 0) ? strLoc_select_node_gcell1_1_1 : (strLoc_select_node_gcell1_1_0 + (":" + strLoc_select_node_gcell1_1_1))), "table:table-cell")) {
						grandparentIsCell1 = true;
					}
					else {
						string strLoc_select_node_gcell1_1_0_0 = navBinding0_select_node_gcell1.Prefix;
						string strLoc_select_node_gcell1_1_1_1 = navBinding0_select_node_gcell1.LocalName;
						grandparentIsCell1 = string.Equals(((strLoc_select_node_gcell1_1_0_0.Length == 0) ? strLoc_select_node_gcell1_1_1_1 : (strLoc_select_node_gcell1_1_0_0 + (":" + strLoc_select_node_gcell1_1_1_1))), "table:covered-table-cell");
					}
				}
			}
			if (!grandparentIsCell1) {
				navInBinding0_select_node_gcell1.Create(input, runtime.GetNameFilter(52), false);
				if (navInBinding0_select_node_gcell1.MoveNext()) {
					output.WriteStringUnchecked("104775");
				}
			}
		}
		/// <summary>
		/// End column offset. Only the direct parent is tested, and groups get no special case.
		/// Inside a cell or covered cell, the input's attribute 173 (namespace index 8, unlike the
		/// start offsets) is converted to EMUs. Otherwise 447675 is written when an ancestor passes
		/// filter 52.
		/// </summary>
		static private void WriteAnchorEndColumnOffset(XmlQueryRuntime runtime, XPathNavigator input) {
			XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_root = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_cell = default(AncestorDocOrderIterator);
			XmlQueryNodeSequence seq0_select_node_insert = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle = default(XPathNavigator);
			bool parentIsCell = false;
			navBinding0_select_node_root = SyncToNavigator(navBinding0_select_node_root, input);
			if (navBinding0_select_node_root.MoveToParent()) {
				string strLoc_select_node_root_1_0 = navBinding0_select_node_root.Prefix;
				string strLoc_select_node_root_1_1 = navBinding0_select_node_root.LocalName;
				if (string.Equals(((strLoc_select_node_root_1_0.Length == 0) ? strLoc_select_node_root_1_1 : (strLoc_select_node_root_1_0 + (":" + strLoc_select_node_root_1_1))), "table:table-cell")) {
					parentIsCell = true;
				}
				else {
					string strLoc_select_node_root_1_0_0 = navBinding0_select_node_root.Prefix;
					string strLoc_select_node_root_1_1_1 = navBinding0_select_node_root.LocalName;
					parentIsCell = string.Equals(((strLoc_select_node_root_1_0_0.Length == 0) ? strLoc_select_node_root_1_1_1 : (strLoc_select_node_root_1_0_0 + (":" + strLoc_select_node_root_1_1_1))), "table:covered-table-cell");
				}
			}
			if (parentIsCell) {
				XmlQueryRuntime LocRuntimeParam2 = runtime;
				seq0_select_node_insert = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert);
				XmlQueryNodeSequence seqCons0_select_node_insert = seq0_select_node_insert;
				navBinding0_select_node_cstyle = SyncToNavigator(navBinding0_select_node_cstyle, input);
				if (navBinding0_select_node_cstyle.MoveToAttribute(runtime.GetAtomizedName(173), runtime.GetAtomizedName(8))) {
					seqCons0_select_node_insert.AddClone(navBinding0_select_node_cstyle);
					seqCons0_select_node_insert = seq0_select_node_insert;
				}
				WriteLengthInEmus(LocRuntimeParam2, seq0_select_node_insert);
				return;
			}
			navInBinding0_select_node_cell.Create(input, runtime.GetNameFilter(52), false);
			if (navInBinding0_select_node_cell.MoveNext()) {
				output.WriteStringUnchecked("447675");
			}
		}
		/// <summary>
		/// Mirrors WriteAnchorEndColumnOffset using attribute 174. The fallback is 104775, the same
		/// literal as the start row offset.
		/// </summary>
		static private void WriteAnchorEndRowOffset(XmlQueryRuntime runtime, XPathNavigator input) {
			XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_root = default(XPathNavigator);
			AncestorDocOrderIterator navInBinding0_select_node_cell = default(AncestorDocOrderIterator);
			XmlQueryNodeSequence seq0_select_node_insert = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_cstyle = default(XPathNavigator);
			bool parentIsCell = false;
			navBinding0_select_node_root = SyncToNavigator(navBinding0_select_node_root, input);
			if (navBinding0_select_node_root.MoveToParent()) {
				string strLoc_select_node_root_1_0 = navBinding0_select_node_root.Prefix;
				string strLoc_select_node_root_1_1 = navBinding0_select_node_root.LocalName;
				if (string.Equals(((strLoc_select_node_root_1_0.Length == 0) ? strLoc_select_node_root_1_1 : (strLoc_select_node_root_1_0 + (":" + strLoc_select_node_root_1_1))), "table:table-cell")) {
					parentIsCell = true;
				}
				else {
					string strLoc_select_node_root_1_0_0 = navBinding0_select_node_root.Prefix;
					string strLoc_select_node_root_1_1_1 = navBinding0_select_node_root.LocalName;
					parentIsCell = string.Equals(((strLoc_select_node_root_1_0_0.Length == 0) ? strLoc_select_node_root_1_1_1 : (strLoc_select_node_root_1_0_0 + (":" + strLoc_select_node_root_1_1_1))), "table:covered-table-cell");
				}
			}
			if (parentIsCell) {
				XmlQueryRuntime LocRuntimeParam2 = runtime;
				seq0_select_node_insert = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_insert);
				XmlQueryNodeSequence seqCons0_select_node_insert = seq0_select_node_insert;
				navBinding0_select_node_cstyle = SyncToNavigator(navBinding0_select_node_cstyle, input);
				if (navBinding0_select_node_cstyle.MoveToAttribute(runtime.GetAtomizedName(174), runtime.GetAtomizedName(8))) {
					seqCons0_select_node_insert.AddClone(navBinding0_select_node_cstyle);
					seqCons0_select_node_insert = seq0_select_node_insert;
				}
				WriteLengthInEmus(LocRuntimeParam2, seq0_select_node_insert);
				return;
			}
			navInBinding0_select_node_cell.Create(input, runtime.GetNameFilter(52), false);
			if (navInBinding0_select_node_cell.MoveNext()) {
				output.WriteStringUnchecked("104775");
			}
		}
		/// <summary>
		/// Writes the XPath string value of input; for an element, that is all of its descendant
		/// text joined without separators.
		/// </summary>
		static private void WriteTextContent(XmlQueryRuntime runtime, XPathNavigator input) {
      XmlQueryOutput output = runtime.Output;
			output.WriteString(input.Value);
		}
		/// <summary>
		/// Passes two result tree fragments to WriteCountedSpaces: the literal 1, and the value of
		/// input's attribute 186. When that attribute is missing, the second fragment holds an
		/// empty string. The second argument of TextRtfConstruction only sets the fragments' base
		/// URI.
		/// </summary>
		static private void WriteTextSpaces(XmlQueryRuntime runtime, XPathNavigator input) {
      XmlQueryOutput output = runtime.Output;
			XmlQueryRuntime LocRuntimeParam0 = runtime;
			XPathNavigator navInBinding0_var_fonts = runtime.TextRtfConstruction("1", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl");
			XmlQueryRuntime LocRuntimeParam1 = runtime;
			XPathNavigator navBinding0_select_node_spans = default(XPathNavigator);
			navBinding0_select_node_spans = SyncToNavigator(navBinding0_select_node_spans, input);
			WriteCountedSpaces(LocRuntimeParam0, navInBinding0_var_fonts, LocRuntimeParam1.TextRtfConstruction((navBinding0_select_node_spans.MoveToAttribute(runtime.GetAtomizedName(186), runtime.GetAtomizedName(41))) ? navBinding0_select_node_spans.Value : "", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"));
		}
		/// <summary>
		/// Emits an empty a:endParaRPr with fixed lang and sz values, reading nothing from the
		/// input. The namespace declarations are written while the start tag is still open, before
		/// its attributes.
		/// </summary>
		static private void WriteEndParagraphProperties(XmlQueryRuntime runtime) {
			XmlQueryOutput output = runtime.Output;
			output.WriteStartElement("a", "endParaRPr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
			output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
			output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			output.WriteStartAttributeUnchecked("lang");
			output.WriteStringUnchecked("en-EN");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("sz");
			output.WriteStringUnchecked("1400");
			output.WriteEndAttributeUnchecked();
			output.WriteEndElement();
		}
		/// <summary>
		/// Writes only attributes, so it must run while the enclosing start tag is still open and
		/// before any child content.
		/// </summary>
		static private void WriteRunFontAttributes(XmlQueryRuntime runtime, XPathNavigator input) {
			XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_Style = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_Style1 = default(XPathNavigator);
			XmlQueryNodeSequence seq0_select_node_Style = default(XmlQueryNodeSequence);
			XPathNavigator navBinding0_select_node_Style2 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_Style3 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_Style4 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_Style5 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_Style6 = default(XPathNavigator);
			navBinding0_select_node_Style = SyncToNavigator(navBinding0_select_node_Style, input);
			if (navBinding0_select_node_Style.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(93))) {
				output.WriteStartAttributeLocalName("sz");
				XmlQueryOutput LocOutputParam0 = output;
				// From here on, output is a temporary fragment writer, so WriteLengthInPoints
				// writes into the fragment and not into the sz attribute. LocOutputParam0 keeps
				// the outer writer that received the attribute start.
				runtime.StartRtfConstruction(@"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl", out output);
				XmlQueryRuntime LocRuntimeParam1 = runtime;
				seq0_select_node_Style = XmlQueryNodeSequence.CreateOrReuse(seq0_select_node_Style);
				XmlQueryNodeSequence seqCons0_select_node_Style = seq0_select_node_Style;
				navBinding0_select_node_Style1 = SyncToNavigator(navBinding0_select_node_Style1, input);
				if (navBinding0_select_node_Style1.MoveToAttribute(runtime.GetAtomizedName(112), runtime.GetAtomizedName(93))) {
					seqCons0_select_node_Style.AddClone(navBinding0_select_node_Style1);
					seqCons0_select_node_Style = seq0_select_node_Style;
				}
				WriteLengthInPoints(LocRuntimeParam1, seq0_select_node_Style, runtime.TextRtfConstruction("true", @"file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/measures.xsl"));
				// EndRtfConstruction runs while the argument is being evaluated, restoring output
				// before the value goes to the saved outer writer. The point value is rounded
				// before scaling: 10.5 rounds to 11 and gives 1100, and 10.4 gives 1000. Fragment
				// text that is not a number becomes NaN.
				LocOutputParam0.WriteStringUnchecked(XsltConvert.ToString(XsltFunctions.Round(XsltConvert.ToDouble(runtime.EndRtfConstruction(out output).Value)) * 100.0));
				output.WriteEndAttribute();
			}
			navBinding0_select_node_Style2 = SyncToNavigator(navBinding0_select_node_Style2, input);
			// Only the exact value bold sets b. Numeric weights and other keywords leave the
			// attribute out.
			if (navBinding0_select_node_Style2.MoveToAttribute(runtime.GetAtomizedName(109), runtime.GetAtomizedName(93)) && string.Equals(navBinding0_select_node_Style2.Value, "bold")) {
				output.WriteStartAttributeLocalName("b");
				output.WriteStringUnchecked("1");
				output.WriteEndAttribute();
			}
			navBinding0_select_node_Style3 = SyncToNavigator(navBinding0_select_node_Style3, input);
			// Only the exact value italic sets i; any other value leaves it out.
			if (navBinding0_select_node_Style3.MoveToAttribute(runtime.GetAtomizedName(108), runtime.GetAtomizedName(93)) && string.Equals(navBinding0_select_node_Style3.Value, "italic")) {
				output.WriteStartAttributeLocalName("i");
				output.WriteStringUnchecked("1");
				output.WriteEndAttribute();
			}
			navBinding0_select_node_Style4 = SyncToNavigator(navBinding0_select_node_Style4, input);
			// At most one strike attribute is written. An exact solid on attribute 187 wins, then
			// any value there containing double. Only when neither applies does an exact solid on
			// attribute 116 give a single strike.
			if (navBinding0_select_node_Style4.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(15)) && string.Equals(navBinding0_select_node_Style4.Value, "solid")) {
				output.WriteStartAttributeLocalName("strike");
				output.WriteStringUnchecked("sngStrike");
				output.WriteEndAttribute();
			}
			else {
				navBinding0_select_node_Style5 = SyncToNavigator(navBinding0_select_node_Style5, input);
				// A missing attribute is tested as the empty string, which never contains double.
				if (XsltFunctions.Contains(navBinding0_select_node_Style5.MoveToAttribute(runtime.GetAtomizedName(187), runtime.GetAtomizedName(15)) ? navBinding0_select_node_Style5.Value : "", "double")) {
					output.WriteStartAttributeLocalName("strike");
					output.WriteStringUnchecked("dblStrike");
					output.WriteEndAttribute();
				}
				else {
					navBinding0_select_node_Style6 = SyncToNavigator(navBinding0_select_node_Style6, input);
					if (navBinding0_select_node_Style6.MoveToAttribute(runtime.GetAtomizedName(116), runtime.GetAtomizedName(15)) && string.Equals(navBinding0_select_node_Style6.Value, "solid")) {
						output.WriteStartAttributeLocalName("strike");
						output.WriteStringUnchecked("sngStrike");
						output.WriteEndAttribute();
					}
				}
			}
			WriteUnderlineAttribute(runtime, input);
		}
		static private void WriteChartElementFill(XmlQueryRuntime runtime, XPathNavigator input, IList<XPathItem> chartDirectory, System.String @default) {
      XmlQueryOutput output = runtime.Output;
			XPathNavigator navBinding0_select_node_DrawingObject = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject1 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject2 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject3 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject4 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject5 = default(XPathNavigator);
			XPathNavigator navBinding0_select_node_DrawingObject6 = default(XPathNavigator);
			navBinding0_select_node_DrawingObject = SyncToNavigator(navBinding0_select_node_DrawingObject, input);
			if (navBinding0_select_node_DrawingObject.MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(52)) && string.Equals(navBinding0_select_node_DrawingObject.Value, "bitmap")) {
				WriteChartBitmapFill(runtime, input, chartDirectory);
				return;
			}
			navBinding0_select_node_DrawingObject1 = SyncToNavigator(navBinding0_select_node_DrawingObject1, input);
			if (!(navBinding0_select_node_DrawingObject1.MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(52)) && string.Equals(navBinding0_select_node_DrawingObject1.Value, "none"))) {
				navBinding0_select_node_DrawingObject2 = SyncToNavigator(navBinding0_select_node_DrawingObject2, input);
				if (navBinding0_select_node_DrawingObject2.MoveToAttribute(runtime.GetAtomizedName(199), runtime.GetAtomizedName(52))) {
					output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
					output.WriteNamespaceDeclarationUnchecked("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
					output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
					output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
					output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
					output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
					output.WriteStartElement("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
					output.WriteStartAttributeUnchecked("val");
					XmlQueryOutput LocOutputParam0 = output;
					navBinding0_select_node_DrawingObject3 = SyncToNavigator(navBinding0_select_node_DrawingObject3, input);
					// The colour keeps only what follows the first #, so #ff0000 becomes ff0000. A
					// value without # yields an empty val.
					LocOutputParam0.WriteStringUnchecked(XsltFunctions.SubstringAfter((navBinding0_select_node_DrawingObject3.MoveToAttribute(runtime.GetAtomizedName(199), runtime.GetAtomizedName(52)) ? navBinding0_select_node_DrawingObject3.Value : ""), "#"));
					output.WriteEndAttributeUnchecked();
					navBinding0_select_node_DrawingObject4 = SyncToNavigator(navBinding0_select_node_DrawingObject4, input);
					// Opacity 50% becomes 50 times 1000, giving 50000. A value without % gives an
					// empty number, which is written as NaN.
					if (navBinding0_select_node_DrawingObject4.MoveToAttribute(runtime.GetAtomizedName(200), runtime.GetAtomizedName(52))) {
						// Closes the srgbClr start tag so that alpha can be added as its child.
						output.StartElementContentUnchecked();
						output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.WriteStartAttributeUnchecked("val");
						XmlQueryOutput LocOutputParam1 = output;
						navBinding0_select_node_DrawingObject5 = SyncToNavigator(navBinding0_select_node_DrawingObject5, input);
						LocOutputParam1.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(XsltFunctions.SubstringBefore((navBinding0_select_node_DrawingObject5.MoveToAttribute(runtime.GetAtomizedName(200), runtime.GetAtomizedName(52)) ? navBinding0_select_node_DrawingObject5.Value : ""), "%")) * 1000.0));
						output.WriteEndAttributeUnchecked();
						output.StartElementContentUnchecked();
						output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
					}
					// These two calls close srgbClr and then solidFill.
					output.WriteEndElement();
					output.WriteEndElement();
					return;
				}
			}
			navBinding0_select_node_DrawingObject6 = SyncToNavigator(navBinding0_select_node_DrawingObject6, input);
			// Reached when there is no colour attribute or fill is none. This test tells the two
			// apart.
			if (!(navBinding0_select_node_DrawingObject6.MoveToAttribute(runtime.GetAtomizedName(198), runtime.GetAtomizedName(52)) && string.Equals(navBinding0_select_node_DrawingObject6.Value, "none"))) {
				// Any @default other than solid, including null, writes noFill. A solid default
				// writes nothing here.
				if (!string.Equals(@default, "solid")) {
					output.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
					output.WriteNamespaceDeclarationUnchecked("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
					output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
					output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
					output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
					output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
					output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
					output.WriteEndElement();
				}
				return;
			}
			// An explicit none always writes noFill, whatever @default says.
			output.WriteStartElement("a", "noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("xdr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
			output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
			output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			output.WriteNamespaceDeclarationUnchecked("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			output.WriteEndElement();
		}
	}
