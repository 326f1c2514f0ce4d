using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Xsl.XslCompiledTransform", "2.0.0.0")]
public static partial class PresentationConverter2Odf
{
	// Unsynchronized navigator is null or in a different position.
	private static XPathNavigator SyncToNavigator(XPathNavigator navigator, XPathNavigator navigatorThatPointsToTheNextNode)
	{
		if (navigator != null && navigator.MoveTo(navigatorThatPointsToTheNextNode))
		{
			return navigator;
		}
		return navigatorThatPointsToTheNextNode.Clone();
	}
	
	private static void WriteLineStroke(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathItem> SMName)
	{
		ElementContentIterator level1 = default(ElementContentIterator);
		ElementContentIterator level2 = default(ElementContentIterator);
		ElementContentIterator level3 = default(ElementContentIterator);
		ElementContentIterator level4 = default(ElementContentIterator);
		ElementContentIterator level5 = default(ElementContentIterator);
		DescendantIterator descendants = default(DescendantIterator);
		XPathNavigator valueNav = default(XPathNavigator);
		XmlQueryNodeSequence colorNodes = default(XmlQueryNodeSequence);
		XmlQueryNodeSequence colorValue = default(XmlQueryNodeSequence);
		XmlQueryNodeSequence lumModValue = default(XmlQueryNodeSequence);
		XmlQueryNodeSequence lumOffValue = default(XmlQueryNodeSequence);
		XmlQueryNodeSequence shadeValue = default(XmlQueryNodeSequence);
		XmlQueryItemSequence emptyString = default(XmlQueryItemSequence);
		XmlQueryOutput output = runtime.Output;
		string value;
		bool found;

		// Outline explicitly without fill
		found = false;
		level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
		while (!found && level1.MoveNext())
		{
			level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
			while (!found && level2.MoveNext())
			{
				level3.Create(level2.Current, runtime.GetAtomizedName(52), runtime.GetAtomizedName(12));
				found = level3.MoveNext();
			}
		}
		if (found)
		{
			output.WriteStartAttribute("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteStringUnchecked("none");
			output.WriteEndAttribute();
			return;
		}

		// Outline with a solid fill
		found = false;
		level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
		while (!found && level1.MoveNext())
		{
			level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
			while (!found && level2.MoveNext())
			{
				level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
				found = level3.MoveNext();
			}
		}
		if (found)
		{
			output.WriteStartAttribute("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteStringUnchecked("solid");
			output.WriteEndAttribute();

			// Direct colour value
			found = false;
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							valueNav = SyncToNavigator(valueNav, level4.Current);
							found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
						}
					}
				}
			}
			if (found)
			{
				output.WriteStartAttribute("svg", "stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				output.WriteStringUnchecked("#" + valueNav.Value);
				output.WriteEndAttribute();

				found = false;
				level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
				while (!found && level1.MoveNext())
				{
					level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
					while (!found && level2.MoveNext())
					{
						level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
						while (!found && level3.MoveNext())
						{
							level4.Create(level3.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
							while (!found && level4.MoveNext())
							{
								level5.Create(level4.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(12));
								while (!found && level5.MoveNext())
								{
									valueNav = SyncToNavigator(valueNav, level5.Current);
									found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
								}
							}
						}
					}
				}
				if (found)
				{
					XPathNavigator alpha = runtime.TextRtfConstruction(valueNav.Value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl");
					if (!String.Equals(alpha.Value, "") || XsltConvert.ToDouble(alpha.Value) != 0d)
					{
						output.WriteStartAttribute("svg", "stroke-opacity", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
						output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(alpha.Value) / 1000d) + "%");
						output.WriteEndAttribute();
					}
				}
			}

			// Theme colour
			colorNodes = XmlQueryNodeSequence.CreateOrReuse(colorNodes);
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
						while (level4.MoveNext())
						{
							valueNav = SyncToNavigator(valueNav, level4.Current);
							if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9)))
							{
								colorNodes.AddClone(valueNav);
							}
						}
					}
				}
			}
			if (colorNodes.Count == 0)
				return;

			output.WriteStartAttribute("svg", "stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl", out output);
			emptyString = XmlQueryItemSequence.CreateOrReuse(emptyString, (XPathItem)XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
			if (runtime.XsltFunctions.EqualityOperator(1d, SMName, emptyString))
			{
				XPathNavigator slideMaster = runtime.ExternalContext.GetDataSource("ppt/slideMasters/" + XsltConvert.ToString(SMName), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl");
				if (slideMaster != null)
				{
					descendants.Create(slideMaster, runtime.GetNameFilter(19), false);
					while (descendants.MoveNext())
					{
						ApplyColorMapTemplates(runtime, descendants.Current, colorNodes);
					}
				}
			}
			else
			{
				output.WriteStringUnchecked(colorNodes.Count == 0 ? "" : colorNodes[0].Value);
			}
			colorValue = XmlQueryNodeSequence.CreateOrReuse(colorValue, runtime.EndRtfConstruction(out output));

			found = false;
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							level5.Create(level4.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(12));
							while (!found && level5.MoveNext())
							{
								valueNav = SyncToNavigator(valueNav, level5.Current);
								found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
							}
						}
					}
				}
			}
			value = found ? valueNav.Value : "";
			lumModValue = XmlQueryNodeSequence.CreateOrReuse(lumModValue, runtime.TextRtfConstruction(value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));

			found = false;
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							level5.Create(level4.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(12));
							while (!found && level5.MoveNext())
							{
								valueNav = SyncToNavigator(valueNav, level5.Current);
								found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
							}
						}
					}
				}
			}
			value = found ? valueNav.Value : "";
			lumOffValue = XmlQueryNodeSequence.CreateOrReuse(lumOffValue, runtime.TextRtfConstruction(value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));

			runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl", out output);
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
						while (level4.MoveNext())
						{
							level5.Create(level4.Current, runtime.GetAtomizedName(164), runtime.GetAtomizedName(12));
							while (level5.MoveNext())
							{
								valueNav = SyncToNavigator(valueNav, level5.Current);
								if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9)))
								{
									output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(valueNav.Value) / 1000d));
								}
							}
						}
					}
				}
			}
			shadeValue = XmlQueryNodeSequence.CreateOrReuse(shadeValue, runtime.EndRtfConstruction(out output));
			WriteThemeColor(runtime, current, colorValue, lumModValue, lumOffValue, shadeValue);
			output.WriteEndAttribute();

			found = false;
			level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(44), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							level5.Create(level4.Current, runtime.GetAtomizedName(57), runtime.GetAtomizedName(12));
							while (!found && level5.MoveNext())
							{
								valueNav = SyncToNavigator(valueNav, level5.Current);
								found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
							}
						}
					}
				}
			}
			if (found)
			{
				XPathNavigator alpha = runtime.TextRtfConstruction(valueNav.Value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl");
				if (!String.Equals(alpha.Value, "") || XsltConvert.ToDouble(alpha.Value) != 0d)
				{
					output.WriteStartAttribute("svg", "stroke-opacity", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(alpha.Value) / 1000d) + "%");
					output.WriteEndAttribute();
				}
			}
			return;
		}

		// Outline taken from the shape style
		found = false;
		level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
		while (!found && level1.MoveNext())
		{
			level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
			found = level2.MoveNext();
		}
		if (found)
		{
			output.WriteStartAttribute("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteStringUnchecked("solid");
			output.WriteEndAttribute();

			// Direct colour value
			found = false;
			level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(41), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						valueNav = SyncToNavigator(valueNav, level3.Current);
						found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
					}
				}
			}
			if (found)
			{
				output.WriteStartAttribute("svg", "stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				output.WriteStringUnchecked("#" + valueNav.Value);
				output.WriteEndAttribute();
			}

			// Theme colour
			found = false;
			level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						valueNav = SyncToNavigator(valueNav, level3.Current);
						found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
					}
				}
			}
			if (!found)
				return;

			output.WriteStartAttribute("svg", "stroke-color", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			colorValue = XmlQueryNodeSequence.CreateOrReuse(colorValue, runtime.TextRtfConstruction(valueNav.Value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));

			found = false;
			level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(45), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							valueNav = SyncToNavigator(valueNav, level4.Current);
							found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
						}
					}
				}
			}
			value = found ? valueNav.Value : "";
			lumModValue = XmlQueryNodeSequence.CreateOrReuse(lumModValue, runtime.TextRtfConstruction(value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));

			found = false;
			level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
			while (!found && level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
				while (!found && level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
					while (!found && level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(46), runtime.GetAtomizedName(12));
						while (!found && level4.MoveNext())
						{
							valueNav = SyncToNavigator(valueNav, level4.Current);
							found = valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9));
						}
					}
				}
			}
			value = found ? valueNav.Value : "";
			lumOffValue = XmlQueryNodeSequence.CreateOrReuse(lumOffValue, runtime.TextRtfConstruction(value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl"));

			runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/shapes_reverse.xsl", out output);
			level1.Create(current, runtime.GetAtomizedName(55), runtime.GetAtomizedName(1));
			while (level1.MoveNext())
			{
				level2.Create(level1.Current, runtime.GetAtomizedName(56), runtime.GetAtomizedName(12));
				while (level2.MoveNext())
				{
					level3.Create(level2.Current, runtime.GetAtomizedName(42), runtime.GetAtomizedName(12));
					while (level3.MoveNext())
					{
						level4.Create(level3.Current, runtime.GetAtomizedName(164), runtime.GetAtomizedName(12));
						while (level4.MoveNext())
						{
							valueNav = SyncToNavigator(valueNav, level4.Current);
							if (valueNav.MoveToAttribute(runtime.GetAtomizedName(39), runtime.GetAtomizedName(9)))
							{
								output.WriteStringUnchecked(XsltConvert.ToString(XsltConvert.ToDouble(valueNav.Value) / 1000d));
							}
						}
					}
				}
			}
			shadeValue = XmlQueryNodeSequence.CreateOrReuse(shadeValue, runtime.EndRtfConstruction(out output));
			WriteThemeColor(runtime, current, colorValue, lumModValue, lumOffValue, shadeValue);
			output.WriteEndAttribute();
			return;
		}

		// Outline present without any fill information
		found = false;
		level1.Create(current, runtime.GetAtomizedName(50), runtime.GetAtomizedName(1));
		while (!found && level1.MoveNext())
		{
			level2.Create(level1.Current, runtime.GetAtomizedName(51), runtime.GetAtomizedName(12));
			found = level2.MoveNext();
		}
		if (!found)
		{
			output.WriteStartAttribute("draw", "stroke", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			output.WriteStringUnchecked("none");
			output.WriteEndAttribute();
		}
	}
}
