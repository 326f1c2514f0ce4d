/*
 * Lazily fills numbered global slots of the XSLT query runtime: each accessor checks whether its
 * slot is computed, fills it on first use, and returns the cached value afterwards. The
 * decimal-format accessors register a formatter with a picture pattern and keep the double that
 * registration returns. outputFile turns the external "outputFile" parameter into an item
 * sequence. Because the runtime holds these values, every later call with the same runtime reuses
 * the stored result instead of recomputing it.
 */
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;
using System.Xml.XPath;

public static partial class PresentationConverter2Odf {

	// Global Variables and Parameters
	private static double ThreeDecimalsFormat(XmlQueryRuntime runtime) {
		// The guard makes registration happen once per runtime; without it every call would
		// register another formatter.
		if (!runtime.IsGlobalComputed(788)) {
			// Picture "#.###" keeps at most three fraction digits, so under XSLT format-number
			// 2.71828 comes out as "2.718"; the identical pattern is also registered in slots 790
			// and 792, each in its own slot.
			runtime.SetGlobalValue(788, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
		}
		// The cast holds because this slot is only ever set to the double returned by registration
		// above.
		return (double)(runtime.GetGlobalValue(788));
	}

	// Global Variables and Parameters
	private static double amd(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(789)) {
			// "#.##" keeps at most two fraction digits and drops trailing zeros: 3.14159 gives
			// "3.14", while 2.5 gives "2.5".
			runtime.SetGlobalValue(789, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(789));
	}

	// Global Variables and Parameters
	private static double ame(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(790)) {
			runtime.SetGlobalValue(790, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(790));
	}

	// Global Variables and Parameters
	private static double amf(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(791)) {
			runtime.SetGlobalValue(791, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(791));
	}

	// Global Variables and Parameters
	private static double amg(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(792)) {
			runtime.SetGlobalValue(792, runtime.XsltFunctions.RegisterDecimalFormatter("#.###", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(792));
	}

	// Global Variables and Parameters
	private static double amh(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(793)) {
			runtime.SetGlobalValue(793, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(793));
	}

	// Global Variables and Parameters
	private static double ami(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(794)) {
			runtime.SetGlobalValue(794, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(794));
	}

	// Global Variables and Parameters
	private static double amj(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(795)) {
			runtime.SetGlobalValue(795, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(795));
	}

	// Global Variables and Parameters
	private static double amk(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(796)) {
			runtime.SetGlobalValue(796, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(796));
	}

	// Global Variables and Parameters
	private static double aml(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(797)) {
			runtime.SetGlobalValue(797, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(797));
	}

	// Global Variables and Parameters
	private static double amm(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(798)) {
			runtime.SetGlobalValue(798, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(798));
	}

	// Global Variables and Parameters
	private static double amn(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(799)) {
			runtime.SetGlobalValue(799, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(799));
	}

	// Global Variables and Parameters
	private static double amo(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(800)) {
			runtime.SetGlobalValue(800, runtime.XsltFunctions.RegisterDecimalFormatter("#.##", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(800));
	}

	// Global Variables and Parameters
	private static double amp(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(801)) {
			// With picture "#" no fraction digits are kept, so 2.6 is rounded to "3".
			runtime.SetGlobalValue(801, runtime.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(801));
	}

	// Global Variables and Parameters
	private static double amq(XmlQueryRuntime runtime) {
		if (!runtime.IsGlobalComputed(802)) {
			// Registered separately from the identical pattern above, so this accessor has its own
			// slot and its own returned value.
			runtime.SetGlobalValue(802, runtime.XsltFunctions.RegisterDecimalFormatter("#", "Infinity", "NaN", ".,%‰0#;-"));
		}
		return (double)(runtime.GetGlobalValue(802));
	}

	// Global Variables and Parameters
	private static IList<XPathItem> outputFile(XmlQueryRuntime runtime) {
		// Slot 0 holds the resolved parameter and is evaluated only on the first call.
		if (!runtime.IsGlobalComputed(0)) {
			object obj;
			XmlQueryItemSequence temp = null;
			// Looks the parameter up by local name, with an empty namespace URI, in the external
			// context the caller supplied.
			obj = runtime.ExternalContext.GetParameter("outputFile", "");
			if (obj != null) {
				// A supplied value is converted by the runtime to the type expected for this
				// global before it is stored.
				runtime.SetGlobalValue(0, runtime.ChangeTypeXsltResult(0, obj));
			}
			else {
				// With no supplied value, the default is a one-item sequence holding an atomic
				// value converted from the literal string; temp is null, so a new sequence is
				// created rather than reused.
				runtime.SetGlobalValue(0, XmlQueryItemSequence.CreateOrReuse(temp, (XPathItem) XmlILStorageConverter.StringToAtomicValue("", 1, runtime)));
			}
		}
		// Callers get the stored sequence as a list of XPath items, whether it was supplied or
		// defaulted.
		return (IList<XPathItem>) runtime.GetGlobalValue(0);
	}
}
