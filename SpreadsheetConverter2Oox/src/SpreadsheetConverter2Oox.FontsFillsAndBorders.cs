using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.CodeDom.Compiler;

/// <summary>
/// This class contains the implementation of the compiled stylesheet.
/// It is generated through the command-line tool called xsltc.exe.
/// </summary>
public static partial class SpreadsheetConverter2Oox
{
	/// <summary>
	/// Writes one spreadsheetml font element and leaves its content to WriteFontProperties. The
	/// hyperlink string is wrapped as its own text tree, so the callee receives it as a node rather
	/// than a plain string.
	/// </summary>
	private static void WriteHyperlinkFontElement(XmlQueryRuntime runtime, XPathNavigator contextNode, string hyperlink)
	{
		XmlQueryOutput output = runtime.Output;
		// These three prefixes are declared on the font element so they are in scope for anything
		// WriteFontProperties writes inside it.
		output.WriteStartElement("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		XPathNavigator fontsRoot = runtime.TextRtfConstruction("fonts", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
		// Both optional values are passed as one-item sequences holding an empty string, which
		// stands for "not given" here.
		XmlQueryItemSequence firstValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
		XmlQueryItemSequence secondValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
		XmlQueryNodeSequence hyperlinkRoot = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(hyperlink, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
		// Must run between the start and the end of font, since everything it writes becomes the
		// font's children.
		WriteFontProperties(runtime, contextNode, fontsRoot, firstValue, secondValue, hyperlinkRoot);
		output.WriteEndElement();
	}

	/// <summary>
	/// Produces the same font element as WriteHyperlinkFontElement for the same arguments. A change
	/// to one that is not made to the other makes their output differ.
	/// </summary>
	private static void kn(XmlQueryRuntime runtime, XPathNavigator contextNode, string hyperlink)
	{
		XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("", "font", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		XPathNavigator fontsRoot = runtime.TextRtfConstruction("fonts", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
		XmlQueryItemSequence firstValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
		XmlQueryItemSequence secondValue = XmlQueryItemSequence.CreateOrReuse(null, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
		XmlQueryNodeSequence hyperlinkRoot = XmlQueryNodeSequence.CreateOrReuse(null, runtime.TextRtfConstruction(hyperlink, "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
		WriteFontProperties(runtime, contextNode, fontsRoot, firstValue, secondValue, hyperlinkRoot);
		output.WriteEndElement();
	}

	/// <summary>
	/// Writes the fills collection. The two fixed fills are written first, so they always hold
	/// positions 0 and 1, and every fill taken from the documents starts at position 2.
	/// </summary>
	private static void WriteFills(XmlQueryRuntime runtime, XPathNavigator contextNode)
	{
		ElementContentIterator eci0, eci1;
		ContentIterator ici;
		ElementContentIterator eci2;
		XmlQueryItemSequence iter0 = null;
		ElementContentIterator eci3, eci4;
		ContentIterator ici0;
		ElementContentIterator eci5;
		XmlQueryItemSequence iter1 = null;
		XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("", "fills", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.StartElementContentUnchecked();
		// First fixed fill: a "none" pattern with no colour.
		output.WriteStartElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartAttributeUnchecked("patternType");
		output.WriteStringUnchecked("none");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteEndElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		// Second fixed fill: the gray125 pattern. Swapping or removing either fixed fill shifts
		// the position of every later fill.
		output.WriteStartElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartAttributeUnchecked("patternType");
		output.WriteStringUnchecked("gray125");
		output.WriteEndAttributeUnchecked();
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteEndElementUnchecked("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");

		// Fills from the context document come before those from styles.xml. Both walks use the
		// same nested element, element, content, element path, so within each source the fills
		// appear in document order.
		eci0 = new ElementContentIterator();
		eci0.Create(contextNode, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
		while (eci0.MoveNext())
		{
			eci1 = new ElementContentIterator();
			eci1.Create(eci0.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
			while (eci1.MoveNext())
			{
				ici = new ContentIterator();
				ici.Create(eci1.Current);
				while (ici.MoveNext())
				{
					eci2 = new ElementContentIterator();
					eci2.Create(ici.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
					while (eci2.MoveNext())
					{
						// The same empty-string sequence object is reused for every match instead
						// of a new one per call.
						iter0 = XmlQueryItemSequence.CreateOrReuse(iter0, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
						WriteBackgroundColorFill(runtime, eci2.Current, iter0);
					}
				}
			}
		}
		// styles.xml is optional. When it cannot be loaded, GetDataSource yields null and only the
		// context document's fills are written.
		XPathNavigator contentRoot = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
		if (contentRoot != null)
		{
			eci3 = new ElementContentIterator();
			eci3.Create(contentRoot, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
			while (eci3.MoveNext())
			{
				eci4 = new ElementContentIterator();
				eci4.Create(eci3.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
				while (eci4.MoveNext())
				{
					ici0 = new ContentIterator();
					ici0.Create(eci4.Current);
					while (ici0.MoveNext())
					{
						eci5 = new ElementContentIterator();
						eci5.Create(ici0.Current, runtime.GetAtomizedName(146), runtime.GetAtomizedName(15));
						while (eci5.MoveNext())
						{
							iter1 = XmlQueryItemSequence.CreateOrReuse(iter1, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
							WriteBackgroundColorFill(runtime, eci5.Current, iter1);
						}
					}
				}
			}
		}
		output.WriteEndElement();
	}

	/// <summary>
	/// Passes straight through, so callers using this name get the same fill output as
	/// WriteBackgroundColorFill.
	/// </summary>
	private static void WriteTableCellPropertiesFill(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathItem> Object)
	{
		XmlQueryOutput output = runtime.Output;
		WriteBackgroundColorFill(runtime, contextNode, Object);
	}

	/// <summary>
	/// Writes exactly one fill element per call: a solid pattern from the colour attribute, or an
	/// empty "none" pattern. The number of fills written therefore always equals the number of
	/// calls.
	/// </summary>
	private static void WriteBackgroundColorFill(XmlQueryRuntime runtime, XPathNavigator contextNode, IList<XPathItem> Object)
	{
		XPathNavigator wwf1 = null, wwf2 = null, wxf = null;
		bool colorWritten = false;
		XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("", "fill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

		wwf1 = SyncToNavigator(wwf1, contextNode);
		// A colour is used only when the attribute exists and is not "transparent". A missing
		// attribute and "transparent" both fall through to the none pattern.
		if (wwf1.MoveToAttribute(runtime.GetAtomizedName(267), runtime.GetAtomizedName(93)))
		{
			wwf2 = SyncToNavigator(wwf2, contextNode);
			if (wwf2.MoveToAttribute(runtime.GetAtomizedName(267), runtime.GetAtomizedName(93)) && !string.Equals(wwf2.Value, "transparent"))
			{
				wxf = SyncToNavigator(wxf, contextNode);
				// The colour keeps only the part after "#", so "#3366ff" becomes "3366ff". Object
				// is flattened to a string so that WriteSolidPatternFill can compare it as text.
				WriteSolidPatternFill(runtime, runtime.TextRtfConstruction(XsltFunctions.SubstringAfter(!wxf.MoveToAttribute(runtime.GetAtomizedName(267), runtime.GetAtomizedName(93)) ? "" : wxf.Value, "#"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"), runtime.TextRtfConstruction(XsltConvert.ToString(Object), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl"));
				colorWritten = true;
			}
		}

		// Without this branch the fill element would be left empty whenever no colour applied.
		if (!colorWritten)
		{
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteStartAttributeUnchecked("patternType");
			output.WriteStringUnchecked("none");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		}
		output.WriteEndElement();
	}

	/// <summary>
	/// Example: color "3366ff" gives rgb "FF3366ff". The leading "FF" is the alpha byte of the ARGB
	/// value, making the colour fully opaque.
	/// </summary>
	private static void WriteSolidPatternFill(XmlQueryRuntime runtime, XPathNavigator color, XPathNavigator Object)
	{
		XmlQueryOutput output = runtime.Output;

		// "conditional" puts the colour in bgColor alone. Any other value writes it as fgColor and
		// adds a bgColor with indexed 64 after it.
		if (string.Equals(Object.Value, "conditional"))
		{

			output.WriteStartElement("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteStartAttributeUnchecked("patternType");
			output.WriteStringUnchecked("solid");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteStartAttributeUnchecked("rgb");
			output.WriteStringUnchecked(string.Concat("FF", color.Value));
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteEndElement();
		}
		else
		{

			output.WriteStartElement("", "patternFill", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("xlink", "http://www.w3.org/1999/xlink");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteStartAttributeUnchecked("patternType");
			output.WriteStringUnchecked("solid");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("", "fgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteStartAttributeUnchecked("rgb");
			output.WriteStringUnchecked(string.Concat("FF", color.Value));
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("", "fgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteStartElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteStartAttributeUnchecked("indexed");
			output.WriteStringUnchecked("64");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("", "bgColor", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			output.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes the borders collection. It starts with one border whose five sides are all empty, so
	/// that border always holds position 0. Borders from the context document follow, then those
	/// from styles.xml when that file loads.
	/// </summary>
	private static void WriteBorders(XmlQueryRuntime runtime, XPathNavigator contextNode)
	{
		ElementContentIterator eci0, eci1;
		ElementContentIterator eci3;
		ElementContentIterator eci4;
		XmlQueryOutput output = runtime.Output;
		output.WriteStartElement("", "borders", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteNamespaceDeclaration("xlink", "http://www.w3.org/1999/xlink");
		output.WriteNamespaceDeclaration("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.StartElementContentUnchecked();
		// The sides are written in the order left, right, top, bottom, diagonal, which follows the
		// element sequence the spreadsheetml border type expects.
		output.WriteStartElementUnchecked("", "border", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteStartElementUnchecked("", "left", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "left", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartElementUnchecked("", "right", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "right", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartElementUnchecked("", "top", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "top", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartElementUnchecked("", "bottom", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "bottom", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteStartElementUnchecked("", "diagonal", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.StartElementContentUnchecked();
		output.WriteEndElementUnchecked("", "diagonal", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		output.WriteEndElementUnchecked("", "border", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");

		eci0 = new ElementContentIterator();
		eci0.Create(contextNode, runtime.GetAtomizedName(46), runtime.GetAtomizedName(1));
		while (eci0.MoveNext())
		{
			eci1 = new ElementContentIterator();
			eci1.Create(eci0.Current, runtime.GetAtomizedName(24), runtime.GetAtomizedName(1));
			while (eci1.MoveNext())
			{
				ApplyBorderTemplates(runtime, eci1.Current);
			}
		}
		// When styles.xml is missing, only the borders from the context document are written.
		XPathNavigator contentRoot = runtime.ExternalContext.GetDataSource("styles.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/styles.xsl");
		if (contentRoot != null)
		{
			eci3 = new ElementContentIterator();
			eci3.Create(contentRoot, runtime.GetAtomizedName(126), runtime.GetAtomizedName(1));
			while (eci3.MoveNext())
			{
				eci4 = new ElementContentIterator();
				eci4.Create(eci3.Current, runtime.GetAtomizedName(128), runtime.GetAtomizedName(1));
				while (eci4.MoveNext())
				{
					ApplyBorderTemplates(runtime, eci4.Current);
				}
			}
		}
		output.WriteEndElement();
	}
}
