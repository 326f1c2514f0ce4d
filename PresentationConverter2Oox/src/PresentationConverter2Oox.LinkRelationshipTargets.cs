using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System;
using System.Xml;
using System.Collections;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Xml.XPath;

public static partial class PresentationConverter2Oox {
	
	private static void WriteLinkRelationshipTarget(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator shapeId, XPathNavigator var_pos, double StartLayoutNo, double ThemeId, IList<XPathNavigator> slideNo, IList<XPathNavigator> slideMasterName, string pos, double vmlPageNo) {
		ElementContentIterator iter = default(ElementContentIterator);
		XPathNavigator nav = null;
		XmlQueryOutput output = runtime.Output;
		bool found;
		string value;
		
		// link to another slide
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			// MoveToAttribute leaves nav on the attribute, so it is re-synced from the iterator's
			// element before every test.
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, "#Slide")) {
				found = true;
				break;
			}
		}
		// Slide relationships get no TargetMode, so the target stays a part inside the package.
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			// Target comes from the first child that carries the attribute. For example, "#Slide
			// 3" becomes "slide3.xml". If the text "Slide " (with the space) is absent,
			// substring-after yields "" and the target is "slide.xml".
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(("slide" + XsltFunctions.SubstringAfter(value, "Slide ") + ".xml"));
			output.WriteEndAttribute();
			return;
		}
		
		// web or mail link
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			// These are substring tests, so a scheme anywhere in the value matches, not only at
			// its start.
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && (XsltFunctions.Contains(nav.Value, "http://") || XsltFunctions.Contains(nav.Value, "https://") || XsltFunctions.Contains(nav.Value, "mailto:"))) {
				found = true;
				break;
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			// The web or mail value is copied unchanged, scheme included.
			output.WriteStringUnchecked(value);
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
			return;
		}
		
		// absolute file link
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			// Any ":" counts as absolute here. Web and mail values never reach this test because
			// their branch returns.
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
				found = true;
				break;
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(("file:///" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(value, "/"), "/", "\\")));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
		
		// relative file link
		found = false;
		// The absolute branch above has no early return. This branch repeats the same ":" test and
		// runs only when that one did not, so the two conditions must change together. Otherwise
		// both Target attributes, or neither, would be written.
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
				found = true;
				break;
			}
		}
		// Also taken when no child carries the attribute at all. In that case value stays "" and
		// an empty Target is written.
		if (!found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			// Keeps only what follows the first "../". For example, "../media/clip.wav" gives
			// "media/clip.wav". A value with no "../", such as "clip.wav", yields "".
			output.WriteStringUnchecked(XsltFunctions.SubstringAfter(value, "../"));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
	}
	
	/// <summary>
	/// Same branch order and outputs as WriteLinkRelationshipTarget, but it searches one level
	/// deeper: link elements under each child of current. The first matching grandchild ends the
	/// search.
	/// </summary>
	private static void WriteSpanLinkRelationshipTarget(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator shapeId, XPathNavigator var_pos, double StartLayoutNo, double ThemeId, IList<XPathNavigator> slideNo, IList<XPathNavigator> slideMasterName, string pos, double vmlPageNo) {
		ElementContentIterator outer = default(ElementContentIterator);
		ElementContentIterator inner = default(ElementContentIterator);
		XPathNavigator nav = null;
		XmlQueryOutput output = runtime.Output;
		bool found;
		string value;
		
		// link to another slide
		found = false;
		outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
		// The inner break only leaves the inner loop. The !found test is what stops the outer
		// loop.
		while (!found && outer.MoveNext()) {
			inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (inner.MoveNext()) {
				nav = SyncToNavigator(nav, inner.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, "#Slide")) {
					found = true;
					break;
				}
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			// found is reused as the stop flag for the target search. Without this reset the outer
			// loop would not run and value would stay "".
			found = false;
			outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
			while (!found && outer.MoveNext()) {
				inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
				while (inner.MoveNext()) {
					nav = SyncToNavigator(nav, inner.Current);
					if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
						value = nav.Value;
						found = true;
						break;
					}
				}
			}
			output.WriteStringUnchecked(("slide" + XsltFunctions.SubstringAfter(value, "Slide ") + ".xml"));
			output.WriteEndAttribute();
			return;
		}
		
		// web or mail link
		found = false;
		outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
		while (!found && outer.MoveNext()) {
			inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (inner.MoveNext()) {
				nav = SyncToNavigator(nav, inner.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && (XsltFunctions.Contains(nav.Value, "http://") || XsltFunctions.Contains(nav.Value, "https://") || XsltFunctions.Contains(nav.Value, "mailto:"))) {
					found = true;
					break;
				}
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			found = false;
			outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
			while (!found && outer.MoveNext()) {
				inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
				while (inner.MoveNext()) {
					nav = SyncToNavigator(nav, inner.Current);
					if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
						value = nav.Value;
						found = true;
						break;
					}
				}
			}
			output.WriteStringUnchecked(value);
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
			return;
		}
		
		// absolute file link
		found = false;
		outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
		while (!found && outer.MoveNext()) {
			inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (inner.MoveNext()) {
				nav = SyncToNavigator(nav, inner.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
					found = true;
					break;
				}
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			found = false;
			outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
			while (!found && outer.MoveNext()) {
				inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
				while (inner.MoveNext()) {
					nav = SyncToNavigator(nav, inner.Current);
					if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
						value = nav.Value;
						found = true;
						break;
					}
				}
			}
			output.WriteStringUnchecked(("file:///" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(value, "/"), "/", "\\")));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
		
		// relative file link
		found = false;
		outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
		while (!found && outer.MoveNext()) {
			inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (inner.MoveNext()) {
				nav = SyncToNavigator(nav, inner.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
					found = true;
					break;
				}
			}
		}
		if (!found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			// found is already false here, which is why this search needs no reset.
			outer.Create(current, runtime.GetAtomizedName(94), runtime.GetAtomizedName(17));
			while (!found && outer.MoveNext()) {
				inner.Create(outer.Current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
				while (inner.MoveNext()) {
					nav = SyncToNavigator(nav, inner.Current);
					if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
						value = nav.Value;
						found = true;
						break;
					}
				}
			}
			output.WriteStringUnchecked(XsltFunctions.SubstringAfter(value, "../"));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
	}
	
	/// <summary>
	/// Same steps as WriteLinkRelationshipTarget, on the same child elements and attribute, with
	/// the same branch order and outputs.
	/// </summary>
	private static void md(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator shapeId, XPathNavigator var_pos, double StartLayoutNo, double ThemeId, IList<XPathNavigator> slideNo, IList<XPathNavigator> slideMasterName, string pos, double vmlPageNo) {
		ElementContentIterator iter = default(ElementContentIterator);
		XPathNavigator nav = null;
		XmlQueryOutput output = runtime.Output;
		bool found;
		string value;
		
		// link to another slide
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, "#Slide")) {
				found = true;
				break;
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/slide");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(("slide" + XsltFunctions.SubstringAfter(value, "Slide ") + ".xml"));
			output.WriteEndAttribute();
			return;
		}
		
		// web or mail link
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && (XsltFunctions.Contains(nav.Value, "http://") || XsltFunctions.Contains(nav.Value, "https://") || XsltFunctions.Contains(nav.Value, "mailto:"))) {
				found = true;
				break;
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(value);
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
			return;
		}
		
		// absolute file link
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
				found = true;
				break;
			}
		}
		if (found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(("file:///" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(value, "/"), "/", "\\")));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
		
		// relative file link
		found = false;
		iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
		while (iter.MoveNext()) {
			nav = SyncToNavigator(nav, iter.Current);
			if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30)) && XsltFunctions.Contains(nav.Value, ":")) {
				found = true;
				break;
			}
		}
		if (!found) {
			output.WriteStartAttributeLocalName("Type");
			output.WriteStringUnchecked("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink");
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("Target");
			value = "";
			iter.Create(current, runtime.GetAtomizedName(86), runtime.GetAtomizedName(17));
			while (iter.MoveNext()) {
				nav = SyncToNavigator(nav, iter.Current);
				if (nav.MoveToAttribute(runtime.GetAtomizedName(29), runtime.GetAtomizedName(30))) {
					value = nav.Value;
					break;
				}
			}
			output.WriteStringUnchecked(XsltFunctions.SubstringAfter(value, "../"));
			output.WriteEndAttribute();
			output.WriteStartAttributeLocalName("TargetMode");
			output.WriteStringUnchecked("External");
			output.WriteEndAttribute();
		}
	}
}
