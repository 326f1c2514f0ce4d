using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox
{
	/// <summary>
	/// Handles one node in scenario mode. Three specific element names go to their own handlers;
	/// every other node gets the default rule below.
	/// </summary>
	private static void ApplyScenarioTemplates(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator contextNode)
	{
		XmlQueryOutput xmlQueryOutput = runtime.Output;
		// The names are tested in the order case 2, case 1, case 0, and the first match wins. A
		// node that is not an element always goes to default.
		switch (((current.NodeType == XPathNodeType.Element) ? (runtime.IsQNameEqual(current, 32, 8) ? 2 : (runtime.IsQNameEqual(current, 13, 8) ? 1 : (runtime.IsQNameEqual(current, 9, 8) ? 0 : (-1)))) : (-1)))
		{
		case 0:
			WriteScenario(runtime, current, XmlQueryNodeSequence.CreateOrReuse(default(XmlQueryNodeSequence), contextNode));
			break;
		case 1:
			// Every optional parameter is passed as a one-item sequence holding an empty string.
			ProcessScenarioRows(runtime, current, XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
			break;
		case 2:
			WriteScenarioInputCells(runtime, current, XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)), XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
			break;
		default:
			// The mask has one bit per XPathNodeType value. 0x1FC leaves out only Root (0) and
			// Element (1), so this branch recurses into the children of the root or of an
			// unmatched element.
			if ((1 << (int)current.NodeType & 0x1FC) == 0)
			{
				ContentIterator contentIterator = default(ContentIterator);
				contentIterator.Create(current);
				while (contentIterator.MoveNext())
				{
					ApplyScenarioModeTemplates(runtime, contentIterator.Current);
				}
			}
			else if ((1 << (int)current.NodeType & 0x18B) == 0)
			{
				// 0x18B leaves Attribute, Text and both whitespace kinds. For example, Text is 4,
				// 1 << 4 = 0x10, and 0x10 & 0x18B = 0, so its string value is copied out. Comments
				// and processing instructions write nothing.
				xmlQueryOutput.WriteString(current.Value);
			}
			break;
		}
	}

	/// <summary>
	/// Computed once per run and cached in global slot 2. The value is "1" if meta.xml has at least
	/// one matching element with a non-empty value, and "0" otherwise, including when meta.xml
	/// cannot be loaded.
	/// </summary>
	private static XPathNavigator UserDefinedPropertiesFlag(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(2))
		{
			bool hasValue = false;
			XPathNavigator metaDocument = runtime.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl");
			if (metaDocument != null)
			{
				ElementContentIterator outerIterator = default(ElementContentIterator);
				outerIterator.Create(metaDocument, runtime.GetAtomizedName(0), runtime.GetAtomizedName(1));
				// The hasValue checks stop the two outer loops once a value is found; the break
				// only leaves the innermost loop.
				while (!hasValue && outerIterator.MoveNext())
				{
					ElementContentIterator middleIterator = default(ElementContentIterator);
					middleIterator.Create(outerIterator.Current, runtime.GetAtomizedName(2), runtime.GetAtomizedName(1));
					while (!hasValue && middleIterator.MoveNext())
					{
						ElementContentIterator innerIterator = default(ElementContentIterator);
						innerIterator.Create(middleIterator.Current, runtime.GetAtomizedName(3), runtime.GetAtomizedName(4));
						while (innerIterator.MoveNext())
						{
							if (!string.Equals(innerIterator.Current.Value, ""))
							{
								hasValue = true;
								break;
							}
						}
					}
				}
			}
			runtime.SetGlobalValue(2, runtime.TextRtfConstruction(hasValue ? "1" : "0", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/odf2oox.xsl"));
		}
		return (XPathNavigator)runtime.GetGlobalValue(2);
	}

	/// <summary>
	/// Lazily cached constants. Each getter owns its own slot number, and reusing a slot number
	/// would return another global's value.
	/// </summary>
	private static XPathNavigator dot(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(3))
		{
			// Stored as a text tree rather than a number, so callers convert it before doing
			// arithmetic.
			runtime.SetGlobalValue(3, runtime.TextRtfConstruction("0.07", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"));
		}
		return (XPathNavigator)runtime.GetGlobalValue(3);
	}

	private static XPathNavigator dash(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(4))
		{
			runtime.SetGlobalValue(4, runtime.TextRtfConstruction("0.282", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"));
		}
		return (XPathNavigator)runtime.GetGlobalValue(4);
	}

	private static XPathNavigator longDash(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(5))
		{
			runtime.SetGlobalValue(5, runtime.TextRtfConstruction("0.564", "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/drawing.xsl"));
		}
		return (XPathNavigator)runtime.GetGlobalValue(5);
	}

	/// <summary>
	/// Registers the "#" pattern once and caches the result in slot 6. adj registers the same
	/// pattern separately, in slot 8.
	/// </summary>
	private static double adh(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(6))
		{
			runtime.SetGlobalValue(6, runtime.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(6);
	}

	private static double adi(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(7))
		{
			// With "#.##", a formatted number keeps at most two fraction digits: 8.2677 becomes
			// "8.27", and 21 stays "21".
			runtime.SetGlobalValue(7, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(7);
	}

	private static double adj(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(8))
		{
			runtime.SetGlobalValue(8, runtime.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(8);
	}

	/// <summary>
	/// Uses the same "#.##" pattern as adi. Each page dimension keeps its own slot, 9 to 12.
	/// </summary>
	private static double PageWidthInchesFormat(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(9))
		{
			runtime.SetGlobalValue(9, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(9);
	}

	private static double PageWidthCmFormat(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(10))
		{
			runtime.SetGlobalValue(10, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(10);
	}

	private static double PageHeightInchesFormat(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(11))
		{
			runtime.SetGlobalValue(11, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(11);
	}

	private static double PageHeightCmFormat(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(12))
		{
			runtime.SetGlobalValue(12, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)runtime.GetGlobalValue(12);
	}

	/// <summary>
	/// Reads the outputFile parameter once. When the caller supplies none, the cached value is an
	/// empty string, not null.
	/// </summary>
	private static IList<XPathItem> outputFile(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(0))
		{
			object parameter = runtime.ExternalContext.GetParameter("outputFile", "");
			if (parameter != null)
			{
				runtime.SetGlobalValue(0, runtime.ChangeTypeXsltResult(0, parameter));
			}
			else
			{
				runtime.SetGlobalValue(0, XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
			}
		}
		return (IList<XPathItem>)runtime.GetGlobalValue(0);
	}

	/// <summary>
	/// Follows the same rule as outputFile for the generator parameter, cached in slot 1.
	/// </summary>
	private static IList<XPathItem> generator(XmlQueryRuntime runtime)
	{
		if (!runtime.IsGlobalComputed(1))
		{
			object parameter = runtime.ExternalContext.GetParameter("generator", "");
			if (parameter != null)
			{
				runtime.SetGlobalValue(1, runtime.ChangeTypeXsltResult(0, parameter));
			}
			else
			{
				runtime.SetGlobalValue(1, XmlQueryItemSequence.CreateOrReuse(default(XmlQueryItemSequence), XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
			}
		}
		return (IList<XPathItem>)runtime.GetGlobalValue(1);
	}
}
