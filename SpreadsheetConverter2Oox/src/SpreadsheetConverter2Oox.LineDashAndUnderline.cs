/*
 * Converts dash and underline style settings into DrawingML output values, writing them straight
 * through the runtime's XmlQueryOutput. wt and WriteLineDash each open a separate document located
 * by the string value of chartStyleDirectory. They walk it three element levels deep and match
 * entries by an attribute value. WriteLineDash wraps WritePresetDash's text in the val attribute
 * of an a:prstDash element. WriteUnderlineAttribute picks one underline token by ordered rules and
 * then hands off to WriteStrikeAttribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Xml.Schema;

public static partial class SpreadsheetConverter2Oox
{
	/// <summary>
	/// Writes the text "sysDash" unless an element three levels down in the loaded document has an
	/// attribute whose value equals one of the styleNames values. The first match returns at once
	/// and writes nothing. If the document cannot be loaded (null), the loops are skipped and
	/// "sysDash" is written. Example: styleNames holding "A" plus an element with attribute value
	/// "A" yields no output, while an empty styleNames list always reaches the write.
	/// </summary>
	private static void wt(XmlQueryRuntime runtime, XPathNavigator chartStyleDirectory, IList<XPathNavigator> styleNames)
	{
		ElementContentIterator rootIterator = default(ElementContentIterator);
		ElementContentIterator listIterator = default(ElementContentIterator);
		ElementContentIterator styleIterator = default(ElementContentIterator);
		XPathNavigator styleNavigator = null;
		XmlQueryOutput output = runtime.Output;
		// The source is resolved from the string value of chartStyleDirectory, with that node's
		// base URI supplied for resolving relative locations.
		XPathNavigator document = runtime.ExternalContext.GetDataSource(chartStyleDirectory.Value, XsltFunctions.BaseUri(chartStyleDirectory));
		if (document != null)
		{
			// The nested iterators visit child elements with the given names level by level, and
			// each inner iterator is re-created for every parent element it runs under.
			rootIterator.Create(document, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
			while (rootIterator.MoveNext())
			{
				listIterator.Create(rootIterator.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
				while (listIterator.MoveNext())
				{
					styleIterator.Create(listIterator.Current, runtime.GetAtomizedName(202), runtime.GetAtomizedName(52));
					while (styleIterator.MoveNext())
					{
						// The navigator is re-synced for each element because a successful
						// MoveToAttribute on the previous one left it positioned on an attribute.
						styleNavigator = SyncToNavigator(styleNavigator, styleIterator.Current);
						if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(52)))
						{
							for (int index = 0; index < styleNames.Count; index++)
							{
								if (string.Equals(styleNavigator.Value, styleNames[index].Value))
								{
									return;
								}
							}
						}
					}
				}
			}
		}
		// The text goes into whatever the caller currently has open on the output, such as an
		// attribute value.
		output.WriteStringUnchecked("sysDash");
	}

	/// <summary>
	/// The node's own dash-style attribute takes priority. When it is present, only the value
	/// "dash" produces output, and any other value writes nothing without consulting parentStyle.
	/// The parent style is looked up in the loaded document only when the attribute is absent and
	/// parentStyle is not the empty string.
	/// </summary>
	private static void WriteLineDash(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator chartStyleDirectory, IList<XPathItem> chartDirectory, string parentStyle)
	{
		XPathNavigator navigator = null;
		XPathNavigator valueNavigator = null;
		XmlQueryNodeSequence dashNames = null;
		XmlQueryOutput output = runtime.Output;
		navigator = SyncToNavigator(navigator, node);
		if (navigator.MoveToAttribute(runtime.GetAtomizedName(203), runtime.GetAtomizedName(52)))
		{
			if (string.Equals(navigator.Value, "dash"))
			{
				// The element carries its own namespace declarations, so these prefixes are in
				// scope for it and its attribute regardless of the surrounding output.
				output.WriteStartElement("a", "prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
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
				// The attribute is opened before WritePresetDash runs, so whatever text that
				// method writes becomes the val value; the attribute and element are closed only
				// after it returns.
				output.WriteStartAttributeUnchecked("val");
				// The sequence holds at most the one dash-name attribute; if that attribute is
				// missing, WritePresetDash receives an empty sequence.
				dashNames = XmlQueryNodeSequence.CreateOrReuse(dashNames);
				valueNavigator = SyncToNavigator(valueNavigator, node);
				if (valueNavigator.MoveToAttribute(runtime.GetAtomizedName(202), runtime.GetAtomizedName(52)))
				{
					dashNames.AddClone(valueNavigator);
				}
				WritePresetDash(runtime, dashNames, chartStyleDirectory);
				output.WriteEndAttributeUnchecked();
				output.WriteEndElement();
			}
		}
		else if (!string.Equals(parentStyle, ""))
		{
			// The parent style is searched in the same document source that wt reads.
			XPathNavigator document = runtime.ExternalContext.GetDataSource(chartStyleDirectory.Value, XsltFunctions.BaseUri(chartStyleDirectory));
			if (document != null)
			{
				ElementContentIterator rootIterator = default(ElementContentIterator);
				ElementContentIterator listIterator = default(ElementContentIterator);
				ElementContentIterator styleIterator = default(ElementContentIterator);
				ElementContentIterator propertiesIterator = default(ElementContentIterator);
				XPathNavigator styleNavigator = null;
				XPathNavigator propertiesNavigator = null;
				rootIterator.Create(document, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
				while (rootIterator.MoveNext())
				{
					listIterator.Create(rootIterator.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
					while (listIterator.MoveNext())
					{
						// At this level the elements are matched under different atomized names
						// than in wt, and only those whose attribute value equals parentStyle are
						// searched further.
						styleIterator.Create(listIterator.Current, runtime.GetAtomizedName(14), runtime.GetAtomizedName(15));
						while (styleIterator.MoveNext())
						{
							styleNavigator = SyncToNavigator(styleNavigator, styleIterator.Current);
							if (styleNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(15)) && string.Equals(styleNavigator.Value, parentStyle))
							{
								// Each matching child element whose dash-style attribute is "dash"
								// emits its own prstDash element, so several matches produce
								// several elements.
								propertiesIterator.Create(styleIterator.Current, runtime.GetAtomizedName(180), runtime.GetAtomizedName(15));
								while (propertiesIterator.MoveNext())
								{
									propertiesNavigator = SyncToNavigator(propertiesNavigator, propertiesIterator.Current);
									if (propertiesNavigator.MoveToAttribute(runtime.GetAtomizedName(203), runtime.GetAtomizedName(52)) && string.Equals(propertiesNavigator.Value, "dash"))
									{
										output.WriteStartElement("a", "prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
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
										output.WriteStartAttributeUnchecked("val");
										dashNames = XmlQueryNodeSequence.CreateOrReuse(dashNames);
										// The dash name is taken from the matched child element,
										// not from node, so the parent style's own setting drives
										// WritePresetDash.
										valueNavigator = SyncToNavigator(valueNavigator, propertiesIterator.Current);
										if (valueNavigator.MoveToAttribute(runtime.GetAtomizedName(202), runtime.GetAtomizedName(52)))
										{
											dashNames.AddClone(valueNavigator);
										}
										WritePresetDash(runtime, dashNames, chartStyleDirectory);
										output.WriteEndAttributeUnchecked();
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
	/// Maps underline style, type and width attributes to a "u" attribute value, then always
	/// continues with WriteStrikeAttribute, even when no mapping applies.
	/// </summary>
	private static void WriteUnderlineAttribute(XmlQueryRuntime runtime, XPathNavigator node)
	{
		XPathNavigator navigator = null;
		XmlQueryOutput output = runtime.Output;

		navigator = SyncToNavigator(navigator, node);
		// The navigator is re-synced to node before each read, because a successful
		// MoveToAttribute leaves it on the attribute. A missing style stays null, so every
		// exact-match test below fails. Missing type and width become empty strings, which no
		// Contains test matches.
		string underlineStyle = navigator.MoveToAttribute(runtime.GetAtomizedName(114), runtime.GetAtomizedName(15)) ? navigator.Value : null;
		navigator = SyncToNavigator(navigator, node);
		string underlineType = navigator.MoveToAttribute(runtime.GetAtomizedName(115), runtime.GetAtomizedName(15)) ? navigator.Value : "";
		navigator = SyncToNavigator(navigator, node);
		string underlineWidth = navigator.MoveToAttribute(runtime.GetAtomizedName(354), runtime.GetAtomizedName(15)) ? navigator.Value : "";
		// styleText turns a null style into an empty string for the wave tests, which use
		// substring matching rather than equality.
		string styleText = underlineStyle ?? "";

		string underline = null;
		// Branches are tried in order and the first match wins. Example: style "solid", type
		// "double" and width "bold" give "dbl", not "heavy", because the type test comes first.
		// Style "solid" with width "thin" and no double type matches nothing.
		if (string.Equals(underlineStyle, "solid") && XsltFunctions.Contains(underlineType, "double"))
		{
			underline = "dbl";
		}
		else if (string.Equals(underlineStyle, "solid") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "heavy";
		}
		else if (string.Equals(underlineStyle, "solid") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "sng";
		}
		else if (string.Equals(underlineStyle, "dotted") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "dotted";
		}
		else if (string.Equals(underlineStyle, "dotted") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "dottedHeavy";
		}
		else if (string.Equals(underlineStyle, "dash") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "dash";
		}
		else if (string.Equals(underlineStyle, "dash") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "dashHeavy";
		}
		else if (string.Equals(underlineStyle, "long-dash") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "dashLong";
		}
		else if (string.Equals(underlineStyle, "long-dash") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "dashLongHeavy";
		}
		else if (string.Equals(underlineStyle, "dot-dash") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "dotDash";
		}
		else if (string.Equals(underlineStyle, "dot-dash") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "dotDashHeavy";
		}
		else if (string.Equals(underlineStyle, "dot-dot-dash") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "dotDotDash";
		}
		else if (string.Equals(underlineStyle, "dot-dot-dash") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "dotDotDashHeavy";
		}
		else if (XsltFunctions.Contains(styleText, "wave") && XsltFunctions.Contains(underlineType, "double"))
		{
			underline = "wavyDbl";
		}
		else if (XsltFunctions.Contains(styleText, "wave") && XsltFunctions.Contains(underlineWidth, "auto"))
		{
			underline = "wavy";
		}
		else if (XsltFunctions.Contains(styleText, "wave") && XsltFunctions.Contains(underlineWidth, "bold"))
		{
			underline = "wavyHeavy";
		}

		// When no rule applied, no u attribute is written. Because this writes an attribute on the
		// current element, it must run before any content is added to that element.
		if (underline != null)
		{
			output.WriteStartAttributeLocalName("u");
			output.WriteStringUnchecked(underline);
			output.WriteEndAttribute();
		}
		WriteStrikeAttribute(runtime, node);
	}
}
