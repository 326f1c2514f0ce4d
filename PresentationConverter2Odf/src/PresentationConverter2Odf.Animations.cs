/*
 * Converts a slide's animation timing tree into ODF animation markup, writing straight to the XSLT
 * runtime output. AnimWriteClickGroup opens an outer anim:par with a begin time, writes an inner
 * anim:par for each nested Par group, and hands each Par under that group to AnimWriteEffect.
 * AnimWriteEffect builds a target element name as a text fragment, then writes either an
 * anim:iterate or an anim:par carrying begin, node type, preset and class data. The small path
 * helpers walk child elements by atomized name index and read attributes lazily. The output writer
 * is passed by ref because fragment construction swaps it out and back, so each fragment must end
 * before normal writing resumes.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf
{
	/// <summary>
	/// Name indices passed to GetAtomizedName: PresentationMl is the namespace for every element
	/// lookup, NoNamespace for every attribute lookup, and the rest are local names.
	/// </summary>
	private static class CustomAnim
	{
		public const string BaseUri = "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl";

		public const int PresentationMl = 1;
		public const int NoNamespace = 9;
		public const int Val = 39;
		public const int Par = 183;
		public const int ChildTnLst = 184;
		public const int CTn = 185;
		public const int PresetClass = 189;
		public const int StCondLst = 191;
		public const int Cond = 192;
		public const int Delay = 193;
		public const int CBhvr = 194;
		public const int TgtEl = 195;
		public const int SpTgt = 196;
		public const int TxEl = 197;
		public const int PRg = 198;
		public const int SpId = 199;
		public const int Start = 200;
		public const int Iterate = 201;
		public const int TmAbs = 202;
		public const int TmPct = 203;
		public const int NodeType = 204;
		public const int Fill = 205;
	}

	/// <summary>
	/// Three levels: current's CTn/ChildTnLst/Par children are groups, and each group's own
	/// CTn/ChildTnLst/Par children are single effects.
	/// </summary>
	private static void AnimWriteClickGroup(XmlQueryRuntime w, XPathNavigator current, XPathNavigator animType, double slideNo)
	{
		XmlQueryOutput output = w.Output;
		output.WriteStartElement("anim", "par", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
		// The prefixes are declared once on the outermost element so they stay in scope for all
		// nested output.
		output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
		output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
		output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
		output.WriteNamespaceDeclarationUnchecked("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
		output.WriteNamespaceDeclarationUnchecked("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
		output.WriteNamespaceDeclarationUnchecked("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
		output.WriteNamespaceDeclarationUnchecked("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
		output.WriteNamespaceDeclarationUnchecked("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
		output.WriteNamespaceDeclarationUnchecked("dom", "http://www.w3.org/2001/xml-events");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclarationUnchecked("cp", "http://schemas.openxmlformats.org/package/2006/metadata/core-properties");
		output.WriteNamespaceDeclarationUnchecked("dc", "http://purl.org/dc/elements/1.1/");
		output.WriteNamespaceDeclarationUnchecked("dcterms", "http://purl.org/dc/terms/");
		output.WriteNamespaceDeclarationUnchecked("smil", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0");
		AnimWriteAttribute(output, "smil", "begin", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", AnimParBegin(w, current));

		foreach (XPathNavigator par in AnimPath(w, current, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par))
		{
			output.WriteStartElement("anim", "par", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
			AnimWriteAttribute(output, "smil", "begin", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", AnimParBegin(w, par));

			foreach (XPathNavigator effect in AnimPath(w, par, CustomAnim.CTn, CustomAnim.ChildTnLst, CustomAnim.Par))
			{
				AnimWriteEffect(w, ref output, effect, animType, slideNo);
			}

			output.WriteEndElement();
		}

		output.WriteEndElement();
	}

	private static void AnimWriteEffect(XmlQueryRuntime w, ref XmlQueryOutput output, XPathNavigator effect, XPathNavigator animType, double slideNo)
	{
		// target element name
		w.StartRtfConstruction(CustomAnim.BaseUri, out output);
		// Shape targets are reached through the first child node under the effect's
		// CTn/ChildTnLst, then CBhvr/TgtEl/SpTgt, so only that first timing child names the
		// target.
		IEnumerable<XPathNavigator> shapeTargets = AnimPathFrom(w, AnimFirstChildren(AnimPath(w, effect, CustomAnim.CTn, CustomAnim.ChildTnLst)), CustomAnim.CBhvr, CustomAnim.TgtEl, CustomAnim.SpTgt);
		IEnumerable<XPathNavigator> paragraphRanges = AnimPathFrom(w, shapeTargets, CustomAnim.TxEl, CustomAnim.PRg);
		// A text paragraph range under the target selects a per-paragraph name; otherwise the name
		// refers to the whole shape.
		if (AnimExists(paragraphRanges))
		{
			string shapeId = AnimFindAttribute(w, shapeTargets, CustomAnim.SpId, value => true) ?? "";
			string start = AnimFindAttribute(w, paragraphRanges, CustomAnim.Start, value => true) ?? "";
			// The range start is zero-based and is shifted by one; with slideNo 3, spid "4" and
			// start "0" the name is "slText3an41".
			output.WriteStringUnchecked(string.Concat("slText", XsltConvert.ToString(slideNo), "an", shapeId, XsltConvert.ToString(XsltConvert.ToDouble(start) + 1d)));
		}
		else
		{
			string shapeId = AnimFindAttribute(w, shapeTargets, CustomAnim.SpId, value => true) ?? "";
			output.WriteStringUnchecked(string.Concat("sldraw", XsltConvert.ToString(slideNo), "an", shapeId));
		}
		// Ending the fragment gives back the real writer in output, and target holds the built
		// name for the targetElement attribute.
		XPathNavigator target = w.EndRtfConstruction(out output);

		IEnumerable<XPathNavigator> timeNodes = AnimPath(w, effect, CustomAnim.CTn);

		if (AnimExists(AnimPath(w, effect, CustomAnim.CTn, CustomAnim.Iterate)))
		{
			output.WriteStartElement("anim", "iterate", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
			AnimWriteAttribute(output, "smil", "fill", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", "hold");
			AnimWriteAttribute(output, "anim", "iterate-type", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0", "by-letter");
			AnimWriteAttribute(output, "smil", "begin", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", AnimEffectBegin(w, effect));
			AnimWriteAttribute(output, "smil", "targetElement", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", target.Value);

			string interval;
			// An animType of 15 reads the interval from TmAbs, any other value from TmPct; both
			// are divided by 100000, so a val of 10000 becomes "0.1s".
			if (XsltConvert.ToDouble(animType.Value) == 15d)
				interval = AnimFindAttribute(w, AnimPath(w, effect, CustomAnim.CTn, CustomAnim.Iterate, CustomAnim.TmAbs), CustomAnim.Val, value => true);
			else
				interval = AnimFindAttribute(w, AnimPath(w, effect, CustomAnim.CTn, CustomAnim.Iterate, CustomAnim.TmPct), CustomAnim.Val, value => true);
			AnimWriteAttribute(output, "anim", "iterate-interval", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0", AnimSeconds(interval ?? "", 100000d));

			string nodeType;
			// afterEffect is checked before withEffect, and on-click is the fallback when neither
			// value is present.
			if (AnimHasValue(w, timeNodes, CustomAnim.NodeType, "afterEffect"))
				nodeType = "after-previous";
			else if (AnimHasValue(w, timeNodes, CustomAnim.NodeType, "withEffect"))
				nodeType = "with-previous";
			else
				nodeType = "on-click";
			AnimWriteAttribute(output, "presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0", nodeType);

			WriteEffectPresetId(w, effect, animType);
			WriteEffectClassAndBehaviours(w, effect, target, AnimPresetClass(w, ref output, timeNodes));
			output.WriteEndElement();
		}
		else
		{
			output.WriteStartElement("anim", "par", "urn:oasis:names:tc:opendocument:xmlns:animation:1.0");
			AnimWriteAttribute(output, "smil", "begin", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", AnimEffectBegin(w, effect));
			// fill is written only when some CTn has fill exactly "hold"; otherwise the attribute
			// is left off.
			if (AnimHasValue(w, timeNodes, CustomAnim.Fill, "hold"))
				AnimWriteAttribute(output, "smil", "fill", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", "hold");

			// Each matching value appends its text to the same attribute, so two different node
			// types would concatenate, and none of the three leaves the attribute empty.
			output.WriteStartAttributeUnchecked("presentation", "node-type", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
			if (AnimHasValue(w, timeNodes, CustomAnim.NodeType, "withEffect"))
				output.WriteStringUnchecked("with-previous");
			if (AnimHasValue(w, timeNodes, CustomAnim.NodeType, "clickEffect"))
				output.WriteStringUnchecked("on-click");
			if (AnimHasValue(w, timeNodes, CustomAnim.NodeType, "afterEffect"))
				output.WriteStringUnchecked("after-previous");
			output.WriteEndAttributeUnchecked();

			WriteEffectPresetId(w, effect, animType);
			WriteEffectClassAndBehaviours(w, effect, target, AnimPresetClass(w, ref output, timeNodes));
			output.WriteEndElement();
		}
	}

	/// <summary>
	/// This call also swaps output for a fragment writer and restores it before returning. That is
	/// why it must be evaluated before WriteEffectClassAndBehaviours can write.
	/// </summary>
	private static XPathNavigator AnimPresetClass(XmlQueryRuntime w, ref XmlQueryOutput output, IEnumerable<XPathNavigator> timeNodes)
	{
		// Writes "entrance" for entr, "exit" for exit, and an empty fragment for any other preset
		// class.
		w.StartRtfConstruction(CustomAnim.BaseUri, out output);
		if (AnimHasValue(w, timeNodes, CustomAnim.PresetClass, "entr"))
			output.WriteStringUnchecked("entrance");
		else if (AnimHasValue(w, timeNodes, CustomAnim.PresetClass, "exit"))
			output.WriteStringUnchecked("exit");
		return w.EndRtfConstruction(out output);
	}

	// begin time of a group: a zero delay starts at once, an indefinite or missing delay waits for the next trigger
	private static string AnimParBegin(XmlQueryRuntime w, XPathNavigator node)
	{
		// The checks run in this order: a "0" delay on any condition wins over "indefinite", and a
		// delay of "500" reaches the last line as 500 / 1000 = "0.5s".
		IEnumerable<XPathNavigator> conditions = AnimPath(w, node, CustomAnim.CTn, CustomAnim.StCondLst, CustomAnim.Cond);
		if (AnimFindAttribute(w, conditions, CustomAnim.Delay, value => value == "0") != null)
			return "0s";
		if (AnimFindAttribute(w, conditions, CustomAnim.Delay, value => value == "indefinite") != null)
			return "next";
		if (AnimFindAttribute(w, conditions, CustomAnim.Delay, value => value.Length != 0) == null)
			return "next";
		// The value returned is the first delay in document order, even when the non-empty one
		// found above comes later.
		return AnimSeconds(AnimFindAttribute(w, conditions, CustomAnim.Delay, value => true), 1000d);
	}

	// begin time of a single effect: an indefinite delay waits for the next trigger, a missing delay starts at once
	private static string AnimEffectBegin(XmlQueryRuntime w, XPathNavigator node)
	{
		// Unlike AnimParBegin, a zero delay needs no special case here because AnimSeconds turns
		// "0" into "0s" anyway.
		IEnumerable<XPathNavigator> conditions = AnimPath(w, node, CustomAnim.CTn, CustomAnim.StCondLst, CustomAnim.Cond);
		if (AnimFindAttribute(w, conditions, CustomAnim.Delay, value => value == "indefinite") != null)
			return "next";
		string delay = AnimFindAttribute(w, conditions, CustomAnim.Delay, value => true);
		if (delay == null)
			return "0s";
		return AnimSeconds(delay, 1000d);
	}

	/// <summary>
	/// Parses with XPath number rules and formats the quotient as an XPath string, so 250 with
	/// divisor 1000 gives "0.25s" and a non-numeric value gives "NaNs".
	/// </summary>
	private static string AnimSeconds(string value, double divisor)
	{
		return string.Concat(XsltConvert.ToString(XsltConvert.ToDouble(value) / divisor), "s");
	}

	private static void AnimWriteAttribute(XmlQueryOutput output, string prefix, string localName, string ns, string value)
	{
		output.WriteStartAttributeUnchecked(prefix, localName, ns);
		output.WriteStringUnchecked(value);
		output.WriteEndAttributeUnchecked();
	}

	/// <summary>
	/// Each name steps one level down, so AnimPath(w, n, CTn, ChildTnLst) yields the ChildTnLst
	/// children of every CTn child of n.
	/// </summary>
	private static IEnumerable<XPathNavigator> AnimPath(XmlQueryRuntime w, XPathNavigator node, params int[] names)
	{
		return AnimPathFrom(w, new XPathNavigator[] { node }, names);
	}

	private static IEnumerable<XPathNavigator> AnimPathFrom(XmlQueryRuntime w, IEnumerable<XPathNavigator> nodes, params int[] names)
	{
		IEnumerable<XPathNavigator> result = nodes;
		foreach (int name in names)
			result = AnimChildren(w, result, name);
		return result;
	}

	/// <summary>
	/// Lazy: children are read only as the caller enumerates, and only elements whose local name
	/// and namespace both match are yielded.
	/// </summary>
	private static IEnumerable<XPathNavigator> AnimChildren(XmlQueryRuntime w, IEnumerable<XPathNavigator> nodes, int name)
	{
		foreach (XPathNavigator node in nodes)
		{
			ElementContentIterator children = default(ElementContentIterator);
			children.Create(node, w.GetAtomizedName(name), w.GetAtomizedName(CustomAnim.PresentationMl));
			while (children.MoveNext())
				yield return children.Current;
		}
	}

	// first child node of each node
	private static IEnumerable<XPathNavigator> AnimFirstChildren(IEnumerable<XPathNavigator> nodes)
	{
		foreach (XPathNavigator node in nodes)
		{
			// The content iterator is not restricted to elements, so the first child may be any
			// node kind.
			ContentIterator content = default(ContentIterator);
			content.Create(node);
			if (content.MoveNext())
				yield return content.Current;
		}
	}

	private static bool AnimExists(IEnumerable<XPathNavigator> nodes)
	{
		// Pulls at most one node, so a lazy path is never walked past its first match.
		using (IEnumerator<XPathNavigator> enumerator = nodes.GetEnumerator())
		{
			return enumerator.MoveNext();
		}
	}

	// value of the first attribute in document order that is accepted, or null
	private static string AnimFindAttribute(XmlQueryRuntime w, IEnumerable<XPathNavigator> nodes, int attribute, Func<string, bool> accept)
	{
		// A single navigator is reused across nodes: it is synced to each node and then moved onto
		// that node's attribute.
		XPathNavigator attributeNode = null;
		foreach (XPathNavigator node in nodes)
		{
			attributeNode = SyncToNavigator(attributeNode, node);
			// Only attributes in no namespace are matched; a node without the attribute is skipped
			// rather than ending the search.
			if (attributeNode.MoveToAttribute(w.GetAtomizedName(attribute), w.GetAtomizedName(CustomAnim.NoNamespace)) && accept(attributeNode.Value))
				return attributeNode.Value;
		}
		return null;
	}

	private static bool AnimHasValue(XmlQueryRuntime w, IEnumerable<XPathNavigator> nodes, int attribute, string expected)
	{
		// The match is exact and case-sensitive, so "HOLD" does not count as "hold".
		return AnimFindAttribute(w, nodes, attribute, value => string.Equals(value, expected)) != null;
	}
}
