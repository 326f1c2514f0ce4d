/*
 * Writes the run-level text properties and embedded-object copy instructions into the XSLT output
 * stream. Each lookup walks the child elements of the context node y that carry atomized name 84
 * in namespace 6, and takes its value from the first such child that has the wanted attribute.
 * WriteKernStrikeAndColors writes the kern and strike attributes first, then the solid and
 * underline fills, and then hands off to WriteTextShadowAndFonts for the shadow and font elements.
 * WriteOleObjectCopy picks source and target paths from attribute 29 of y and always ends by
 * calling WriteOlePreviewImageCopy. All writes go through x.Output, except where a result tree
 * fragment is being built.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class PresentationConverter2Oox
{
	#region Templates
	/// <summary>
	/// Attributes must be written before the first child element is opened, so kern, the attributes
	/// from WriteCharacterSpacing and strike come before solidFill. The fills follow, and the
	/// shadow and fonts come last through WriteTextShadowAndFonts. The parameters unLine,
	/// outlineName and slideMasterName are not read here; they are only passed on.
	/// </summary>
	private static void WriteKernStrikeAndColors(XmlQueryRuntime x, XPathNavigator y, XPathNavigator unLine, XPathNavigator outlineName, XPathNavigator slideMasterName)
	{
		XPathNavigator spacingNav = default(XPathNavigator), strikeSolidNav = default(XPathNavigator), strikeDoubleNav = default(XPathNavigator), strikeTextNav = default(XPathNavigator), colorNav = default(XPathNavigator), colorValueNav = default(XPathNavigator), underlineNav = default(XPathNavigator), underlineColorNav = default(XPathNavigator);
		XmlQueryOutput output = x.Output;
		// Each iterator is a separate struct that is created fresh before its loop. Reusing one
		// across loops would carry a finished enumeration into the next scan.
		ElementContentIterator spacingIter = default(ElementContentIterator), strikeSolidIter = default(ElementContentIterator), strikeDoubleIter = default(ElementContentIterator), strikeTextIter = default(ElementContentIterator), colorIter = default(ElementContentIterator), colorValueIter = default(ElementContentIterator), underlineIter = default(ElementContentIterator), underlineColorIter = default(ElementContentIterator);
		bool hasLetterSpacing = false;
		// kern="0" is written only when no matching child has attribute 162; any element that has
		// it, whatever its value, suppresses the attribute.
		spacingIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (spacingIter.MoveNext())
		{
			// SyncToNavigator re-points the reused navigator at the current element. This matters
			// because a failed or successful MoveToAttribute on the previous pass may have left it
			// on an attribute.
			spacingNav = SyncToNavigator(spacingNav, spacingIter.Current);
			if (spacingNav.MoveToAttribute(x.GetAtomizedName(162), x.GetAtomizedName(6)))
			{
				hasLetterSpacing = true;
				break;
			}
		}
		if (!hasLetterSpacing)
		{
			output.WriteStartAttributeLocalName("kern");
			output.WriteStringUnchecked("0");
			output.WriteEndAttribute();
		}
		WriteCharacterSpacing(x, y);
		// Strike is chosen by priority. First, attribute 164 equal to "solid" gives sngStrike.
		// Next, attribute 164 containing "double" anywhere gives dblStrike. Last, attribute 165
		// equal to "solid" gives sngStrike. If none match, strike stays null and no attribute is
		// written.
		string strike = null;
		strikeSolidIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (strikeSolidIter.MoveNext())
		{
			strikeSolidNav = SyncToNavigator(strikeSolidNav, strikeSolidIter.Current);
			if (strikeSolidNav.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && string.Equals(strikeSolidNav.Value, "solid"))
			{
				strike = "sngStrike";
				break;
			}
		}
		if (strike == null)
		{
			strikeDoubleIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
			while (strikeDoubleIter.MoveNext())
			{
				strikeDoubleNav = SyncToNavigator(strikeDoubleNav, strikeDoubleIter.Current);
				// This is a substring test rather than equality, so a value such as "x-double-y"
				// also counts as double.
				if (strikeDoubleNav.MoveToAttribute(x.GetAtomizedName(164), x.GetAtomizedName(6)) && XsltFunctions.Contains(strikeDoubleNav.Value, "double"))
				{
					strike = "dblStrike";
					break;
				}
			}
		}
		if (strike == null)
		{
			strikeTextIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
			while (strikeTextIter.MoveNext())
			{
				strikeTextNav = SyncToNavigator(strikeTextNav, strikeTextIter.Current);
				if (strikeTextNav.MoveToAttribute(x.GetAtomizedName(165), x.GetAtomizedName(6)) && string.Equals(strikeTextNav.Value, "solid"))
				{
					strike = "sngStrike";
					break;
				}
			}
		}
		if (strike != null)
		{
			output.WriteStartAttributeLocalName("strike");
			output.WriteStringUnchecked(strike);
			output.WriteEndAttribute();
		}
		// solidFill is always opened, even when the colour lookup finds nothing, so every run gets
		// a fill element.
		output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		// The loop stops at the first child with attribute 135 in namespace 71. An element without
		// it leaves colorAttr as "", and "" produces the black fallback below.
		string colorAttr = "";
		colorIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (colorIter.MoveNext())
		{
			colorNav = SyncToNavigator(colorNav, colorIter.Current);
			if (colorNav.MoveToAttribute(x.GetAtomizedName(135), x.GetAtomizedName(71)))
			{
				colorAttr = colorNav.Value;
				break;
			}
		}
		string colorHex;
		// Only a value with characters after a "#" is used. "#FF0000" gives "FF0000", while "red",
		// "FF0000" with no hash, a bare "#" or a missing attribute all fall back to "000000".
		if (!string.Equals(XsltFunctions.SubstringAfter(colorAttr, "#"), ""))
		{
			string colorValue = "";
			// This rescans the same elements with the same attribute test, so it finds the same
			// first value that the previous loop found.
			colorValueIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
			while (colorValueIter.MoveNext())
			{
				colorValueNav = SyncToNavigator(colorValueNav, colorValueIter.Current);
				if (colorValueNav.MoveToAttribute(x.GetAtomizedName(135), x.GetAtomizedName(71)))
				{
					colorValue = colorValueNav.Value;
					break;
				}
			}
			colorHex = XsltFunctions.SubstringAfter(colorValue, "#");
		}
		else
		{
			colorHex = "000000";
		}
		// The hex string is wrapped as a text result tree fragment, and its Value is read back for
		// the val attribute.
		XPathNavigator colorRtf = x.TextRtfConstruction(colorHex, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
		// An empty fragment value skips srgbClr and leaves solidFill with no child.
		if (!string.Equals(colorRtf.Value, ""))
		{
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("val");
			output.WriteStringUnchecked(colorRtf.Value);
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
		}
		output.WriteEndElement();
		// The underline fill is written only when attribute 166 exists on a matching child and its
		// value is not exactly "font-color". With "font-color", the underline follows the text
		// fill and no uFill is emitted.
		bool hasUnderlineColor = false;
		underlineIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (underlineIter.MoveNext())
		{
			underlineNav = SyncToNavigator(underlineNav, underlineIter.Current);
			if (underlineNav.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6)) && !string.Equals(underlineNav.Value, "font-color"))
			{
				hasUnderlineColor = true;
				break;
			}
		}
		if (hasUnderlineColor)
		{
			output.WriteStartElement("a", "uFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			output.WriteStartElement("a", "solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
			string underlineColor = "";
			// This takes the first child that has attribute 166. With the check above, that can be
			// a different element from the one that set hasUnderlineColor.
			underlineColorIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
			while (underlineColorIter.MoveNext())
			{
				underlineColorNav = SyncToNavigator(underlineColorNav, underlineColorIter.Current);
				if (underlineColorNav.MoveToAttribute(x.GetAtomizedName(166), x.GetAtomizedName(6)))
				{
					underlineColor = underlineColorNav.Value;
					break;
				}
			}
			// Only the part after "#" becomes the colour. A value without "#" yields "", and then
			// srgbClr is skipped and the inner solidFill is written empty.
			XPathNavigator underlineRtf = x.TextRtfConstruction(XsltFunctions.SubstringAfter(underlineColor, "#"), "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/notesMasters.xsl");
			if (!string.Equals(underlineRtf.Value, ""))
			{
				output.StartElementContentUnchecked();
				output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteStartAttributeUnchecked("val");
				output.WriteStringUnchecked(underlineRtf.Value);
				output.WriteEndAttributeUnchecked();
				output.StartElementContentUnchecked();
				output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			}
			// The first close ends solidFill and the second ends uFill, in reverse order of
			// opening.
			output.WriteEndElement();
			output.WriteEndElement();
		}
		// Shadow and font elements are written by WriteTextShadowAndFonts after the fill elements.
		WriteTextShadowAndFonts(x, y, slideMasterName, outlineName, unLine);
	}
	/// <summary>
	/// Writes effectLst only for a visible shadow, then writes latin, ea and cs in that order,
	/// after the fills that the caller has already emitted. The slideMasterName, outlineName and
	/// unLine parameters are not read in this method.
	/// </summary>
	private static void WriteTextShadowAndFonts(XmlQueryRuntime x, XPathNavigator y, XPathNavigator slideMasterName, XPathNavigator outlineName, XPathNavigator unLine)
	{
		XPathNavigator shadowNav = default(XPathNavigator), fontNav = default(XPathNavigator);
		XmlQueryOutput output = x.Output;
		ElementContentIterator shadowIter = default(ElementContentIterator), fontIter = default(ElementContentIterator);
		bool hasShadow = false;
		// A shadow counts when attribute 163 in namespace 71 is present on a matching child and is
		// not "none". Any other value, including an empty one, turns the shadow on.
		shadowIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (shadowIter.MoveNext())
		{
			shadowNav = SyncToNavigator(shadowNav, shadowIter.Current);
			if (shadowNav.MoveToAttribute(x.GetAtomizedName(163), x.GetAtomizedName(71)) && !string.Equals(shadowNav.Value, "none"))
			{
				hasShadow = true;
				break;
			}
		}
		if (hasShadow)
		{
			output.WriteStartElement("a", "effectLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
			output.StartElementContentUnchecked();
			// The shadow is fixed rather than derived from the source. In DrawingML units, blurRad
			// and dist of 38100 EMU are each 3 pt at 12700 EMU per point. A dir of 2700000 is 45
			// degrees in 60000ths of a degree. The alpha of 43137, in thousandths of a percent,
			// makes black about 43% opaque.
			output.WriteStartElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("blurRad");
			output.WriteStringUnchecked("38100");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("dist");
			output.WriteStringUnchecked("38100");
			output.WriteEndAttributeUnchecked();
			output.WriteStartAttributeUnchecked("dir");
			output.WriteStringUnchecked("2700000");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("val");
			output.WriteStringUnchecked("000000");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteStartElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteStartAttributeUnchecked("val");
			output.WriteStringUnchecked("43137");
			output.WriteEndAttributeUnchecked();
			output.StartElementContentUnchecked();
			output.WriteEndElementUnchecked("a", "alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElementUnchecked("a", "outerShdw", "http://schemas.openxmlformats.org/drawingml/2006/main");
			output.WriteEndElement();
		}
		output.WriteStartElement("a", "latin", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		// typeface is opened before the lookup, so an element with no attribute 157 still gets
		// typeface="".
		output.WriteStartAttributeUnchecked("typeface");
		string fontFamily = "";
		fontIter.Create(y, x.GetAtomizedName(84), x.GetAtomizedName(6));
		while (fontIter.MoveNext())
		{
			fontNav = SyncToNavigator(fontNav, fontIter.Current);
			if (fontNav.MoveToAttribute(x.GetAtomizedName(157), x.GetAtomizedName(71)))
			{
				fontFamily = fontNav.Value;
				break;
			}
		}
		// translate with an empty replacement deletes every apostrophe, so "'My Font'" becomes My
		// Font.
		output.WriteStringUnchecked(XsltFunctions.Translate(fontFamily, "'", ""));
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
		// The ea and cs typefaces always use the theme minor-font references +mn-ea and +mn-cs,
		// whatever the source font is.
		output.WriteStartElement("a", "ea", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-ea");
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
		output.WriteStartElement("a", "cs", "http://schemas.openxmlformats.org/drawingml/2006/main");
		output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
		output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
		output.WriteNamespaceDeclarationUnchecked("pzip", "urn:lanlebex:xmlns:post-processings:zip");
		output.WriteStartAttributeUnchecked("typeface");
		output.WriteStringUnchecked("+mn-cs");
		output.WriteEndAttributeUnchecked();
		output.WriteEndElement();
	}
	/// <summary>
	/// Emits pzip:copy instructions that place an embedded object into the package, then always
	/// calls WriteOlePreviewImageCopy, whichever branch ran.
	/// </summary>
	private static void WriteOleObjectCopy(XmlQueryRuntime x, XPathNavigator y, XPathNavigator extension, XPathNavigator OLEasXMLImage, string OLEasXML, string UniqueId, string grpFlag, XPathNavigator shapeCount, IList<XPathItem> pageNo)
	{
		// Each navigator is synced to y before its own MoveToAttribute, so the test on attribute
		// 29 in namespace 30 always starts from the element y itself. When the attribute is
		// absent, the ternaries treat the href as "".
		XPathNavigator hrefNav = default(XPathNavigator), embedNav = default(XPathNavigator), embedBinNav = default(XPathNavigator), xmlSourceNav = default(XPathNavigator), sourceNav = default(XPathNavigator), rootNav = default(XPathNavigator), uncNav = default(XPathNavigator), slashNav = default(XPathNavigator), copySourceNav = default(XPathNavigator), copyTargetNav = default(XPathNavigator);
		XmlQueryOutput output = x.Output;
		hrefNav = SyncToNavigator(hrefNav, y);
		// Relative hrefs starting with "./" point inside the source package and take the first
		// branch. Anything else goes to the external-path branch below.
		if (XsltFunctions.StartsWith(!hrefNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : hrefNav.Value, "./"))
		{
			// StartRtfConstruction swaps output to a temporary writer that builds the target path.
			// EndRtfConstruction hands back the main writer, and the pzip:copy writes after it
			// must use that restored output.
			x.StartRtfConstruction("file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/common.xsl", out output);
			if (!string.Equals(extension.Value, ""))
			{
				embedNav = SyncToNavigator(embedNav, y);
				// With an extension, the target is the href after "./" with spaces removed, for
				// example "./Object 1" becomes ppt/embeddings/Object1. With an empty extension the
				// same path gets ".bin", so it becomes ppt/embeddings/Object1.bin.
				output.WriteStringUnchecked("ppt/embeddings/" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(!embedNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : embedNav.Value, "./"), " ", ""));
			}
			else if (string.Equals(extension.Value, ""))
			{
				embedBinNav = SyncToNavigator(embedBinNav, y);
				output.WriteStringUnchecked("ppt/embeddings/" + XsltFunctions.Translate(XsltFunctions.SubstringAfter(!embedBinNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : embedBinNav.Value, "./"), " ", "") + ".bin");
			}
			XPathNavigator target = x.EndRtfConstruction(out output);
			// Only the exact string "true" selects the XML form. Its source is the href after
			// "./", then "/", then OLEasXMLImage's value; for example "./Obj" with "img.png" gives
			// Obj/img.png.
			if (string.Equals(OLEasXML, "true"))
			{
				output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
				output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
				output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
				output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
				output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
				xmlSourceNav = SyncToNavigator(xmlSourceNav, y);
				output.WriteStringUnchecked(XsltFunctions.SubstringAfter(!xmlSourceNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : xmlSourceNav.Value, "./") + "/" + OLEasXMLImage.Value);
				output.WriteEndAttributeUnchecked();
				output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
				output.WriteStringUnchecked(target.Value);
				output.WriteEndAttributeUnchecked();
				output.WriteEndElement();
			}
			else
			{
				output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
				output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
				output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
				output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
				output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
				output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
				output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
				sourceNav = SyncToNavigator(sourceNav, y);
				// In the plain form, the source is just the href with its leading "./" removed.
				output.WriteStringUnchecked(XsltFunctions.SubstringAfter(!sourceNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : sourceNav.Value, "./"));
				output.WriteEndAttributeUnchecked();
				output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
				output.WriteStringUnchecked(target.Value);
				output.WriteEndAttributeUnchecked();
				output.WriteEndElement();
			}
		}
		else
		{
			rootNav = SyncToNavigator(rootNav, y);
			// Hrefs starting with "/", with two backslashes or with "//" get no copy element. Only
			// the preview image call at the end runs for them.
			if (!XsltFunctions.StartsWith(!rootNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : rootNav.Value, "/"))
			{
				uncNav = SyncToNavigator(uncNav, y);
				if (!XsltFunctions.StartsWith(!uncNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : uncNav.Value, "\\\\"))
				{
					slashNav = SyncToNavigator(slashNav, y);
					if (!XsltFunctions.StartsWith(!slashNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : slashNav.Value, "//"))
					{
						output.WriteStartElement("pzip", "copy", "urn:lanlebex:xmlns:post-processings:zip");
						output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
						output.WriteNamespaceDeclarationUnchecked("manifest", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0");
						output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
						output.WriteNamespaceDeclarationUnchecked("p", "http://schemas.openxmlformats.org/presentationml/2006/main");
						output.WriteNamespaceDeclarationUnchecked("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						output.WriteStartAttributeUnchecked("pzip", "source", "urn:lanlebex:xmlns:post-processings:zip");
						copySourceNav = SyncToNavigator(copySourceNav, y);
						// translate deletes every "/" from the source path, so "a/b" becomes "ab".
						output.WriteStringUnchecked(XsltFunctions.Translate(!copySourceNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : copySourceNav.Value, "/", ""));
						output.WriteEndAttributeUnchecked();
						output.WriteStartAttributeUnchecked("pzip", "target", "urn:lanlebex:xmlns:post-processings:zip");
						copyTargetNav = SyncToNavigator(copyTargetNav, y);
						// The target drops spaces and slashes, turns ":" into "_" and appends
						// ".bin". For example, "C:Obj 2" becomes ppt/embeddings/C_Obj2.bin.
						output.WriteStringUnchecked("ppt/embeddings/" + XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.Translate(!copyTargetNav.MoveToAttribute(x.GetAtomizedName(29), x.GetAtomizedName(30)) ? "" : copyTargetNav.Value, " ", ""), "/", ""), ":", "_") + ".bin");
						output.WriteEndAttributeUnchecked();
						output.WriteEndElement();
					}
				}
			}
		}
		// This call runs after every branch, including the ones that wrote no copy element. It
		// receives the original arguments in its own parameter order.
		WriteOlePreviewImageCopy(x, y, pageNo, shapeCount, grpFlag, UniqueId, OLEasXML, OLEasXMLImage, extension);
	}
	#endregion
}
