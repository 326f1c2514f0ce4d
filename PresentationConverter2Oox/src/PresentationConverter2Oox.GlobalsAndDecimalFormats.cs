using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Oox {
    #pragma warning disable 109
    
    /// <summary>
    /// Reads one text value from the meta.xml document once per runtime and caches it in global
    /// slot 2. Later calls return the cached navigator without reloading the document.
    /// </summary>
    private static XPathNavigator docGeneratorName(XmlQueryRuntime x) {
        // The three iterators walk successive levels of element children. Each level filters by a
        // local name and namespace taken from the runtime's atomized-name table.
        ElementContentIterator iter1 = default(ElementContentIterator), iter2 = default(ElementContentIterator), iter3 = default(ElementContentIterator);
        // Slot 2 belongs only to this method. Reusing the number in another accessor would make
        // the two share one cached value.
        if (!x.IsGlobalComputed(2)) {
            // "meta.xml" is resolved against the stylesheet URI given as the second argument. A
            // null result is handled below as a missing value, not as an error.
            XPathNavigator s0 = x.ExternalContext.GetDataSource("meta.xml", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl");
            String s1 = null;
            if (s0 != null) {
                // The first level matches atomized names 0 and 1. The second level reuses
                // namespace name 1 with local name 2.
                iter1.Create(s0, x.GetAtomizedName(0), x.GetAtomizedName(1));
                // Checking s1 first stops the outer loop as soon as any match is found. Only the
                // first match in document order is kept.
                while (s1 == null && iter1.MoveNext()) {
                    iter2.Create(iter1.Current, x.GetAtomizedName(2), x.GetAtomizedName(1));
                    while (s1 == null && iter2.MoveNext()) {
                        // The innermost step looks only at the first child that matches names 3
                        // and 4. Its string value, including any descendant text, becomes the
                        // result.
                        iter3.Create(iter2.Current, x.GetAtomizedName(3), x.GetAtomizedName(4));
                        if (iter3.MoveNext()) s1 = iter3.Current.Value;
                    }
                }
            }
            // A missing document or an unmatched path both fall back to "". Callers therefore
            // always get a text node and never null.
            if (s1 == null) s1 = "";
            // The string is wrapped as a text-only result tree fragment, so callers must convert
            // it back with string or number operations.
            x.SetGlobalValue(2, x.TextRtfConstruction(s1, "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        }
        // The cast holds because slot 2 is only ever filled with a navigator from
        // TextRtfConstruction.
        return ((XPathNavigator)x.GetGlobalValue(2));
      }
      
    /// <summary>
    /// Each of the following constant accessors stores a fixed decimal string as a text fragment in
    /// its own slot, 3 through 14. The value is built on first use and reused afterwards.
    /// </summary>
    private static XPathNavigator dot(XmlQueryRuntime x) {
        // The value is kept as text, not as a double, so arithmetic in callers goes through
        // string-to-number conversion. For example, "0.07" converts to 0.07.
        if (!x.IsGlobalComputed(3)) x.SetGlobalValue(3, x.TextRtfConstruction(
          "0.07", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(3));
        }
    
    /// <summary>
    /// The dash value 0.282 is four times the dot value 0.07 plus 0.002, so the two are not in an
    /// exact ratio. Changing one does not adjust the other.
    /// </summary>
    private static XPathNavigator dash(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(4)) x.SetGlobalValue(4, x.TextRtfConstruction(
          "0.282", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(4));
        }
    
    /// <summary>
    /// The long dash is exactly twice the dash: 2 × 0.282 = 0.564. Keep the two in step if either
    /// is edited.
    /// </summary>
    private static XPathNavigator longDash(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(5)) x.SetGlobalValue(5, x.TextRtfConstruction(
          "0.564", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(5));
        }
    
    /// <summary>
    /// The ratio accessors differ only in slot number and literal. The method name mirrors the
    /// digits of the literal, so "0.15" sits in ratio015.
    /// </summary>
    private static XPathNavigator ratio015(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(6)) x.SetGlobalValue(6, x.TextRtfConstruction(
          "0.15", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(6));
        }
    
    private static XPathNavigator ratio018(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(7)) x.SetGlobalValue(7, x.TextRtfConstruction(
          "0.18", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(7));
        }
    
    private static XPathNavigator ratio02(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(8)) x.SetGlobalValue(8, x.TextRtfConstruction(
          "0.2", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(8));
        }
    
    private static XPathNavigator ratio021(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(9)) x.SetGlobalValue(9, x.TextRtfConstruction(
          "0.21", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(9));
        }
    
    private static XPathNavigator ratio025(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(10)) x.SetGlobalValue(10, x.TextRtfConstruction(
          "0.25", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(10));
        }
    
    private static XPathNavigator ratio03(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(11)) x.SetGlobalValue(11, x.TextRtfConstruction(
          "0.3", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(11));
        }
    
    private static XPathNavigator ratio031(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(12)) x.SetGlobalValue(12, x.TextRtfConstruction(
          "0.31", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(12));
        }
    
    private static XPathNavigator ratio035(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(13)) x.SetGlobalValue(13, x.TextRtfConstruction(
          "0.35", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(13));
        }
    
    private static XPathNavigator ratio04(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(14)) x.SetGlobalValue(14, x.TextRtfConstruction(
          "0.4", "file:///c:/projects/b2xtranslator/src/Presentation/Converter/resources/odf2oox/shapes_direct.xsl"));
        return ((XPathNavigator)x.GetGlobalValue(14));
        }
    
    /// <summary>
    /// Slots 15 through 60 each register one decimal formatter on first use. The stored double
    /// identifies that formatter for later calls.
    /// </summary>
    private static double decimalFormat15(XmlQueryRuntime x) {
        // The characters argument lists, in order: decimal separator, grouping separator, percent,
        // per-mille, zero digit, digit, pattern separator and minus sign. With "#" as the pattern,
        // 3.6 is shown with no fraction digits, as "4".
        if (!x.IsGlobalComputed(15)) x.SetGlobalValue(15, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(15));
      }
      
    private static double decimalFormat16(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(16)) x.SetGlobalValue(16, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(16));
      }
      
    private static double decimalFormat17(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(17)) x.SetGlobalValue(17, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(17));
      }
      
    private static double decimalFormat18(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(18)) x.SetGlobalValue(18, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(18));
      }
      
    private static double decimalFormat19(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(19)) x.SetGlobalValue(19, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(19));
      }
      
    private static double decimalFormat20(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(20)) x.SetGlobalValue(20, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(20));
      }
      
    private static double decimalFormat21(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(21)) x.SetGlobalValue(21, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(21));
      }
      
    private static double decimalFormat22(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(22)) x.SetGlobalValue(22, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(22));
      }
      
    private static double decimalFormat23(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(23)) x.SetGlobalValue(23, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(23));
      }
      
    private static double decimalFormat24(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(24)) x.SetGlobalValue(24, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(24));
      }
      
    private static double decimalFormat25(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(25)) x.SetGlobalValue(25, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(25));
      }
      
    private static double decimalFormat26(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(26)) x.SetGlobalValue(26, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(26));
      }
      
    private static double decimalFormat27(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(27)) x.SetGlobalValue(27, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(27));
      }
      
    private static double decimalFormat28(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(28)) x.SetGlobalValue(28, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(28));
      }
      
    private static double decimalFormat29(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(29)) x.SetGlobalValue(29, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(29));
      }
      
    private static double decimalFormat30(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(30)) x.SetGlobalValue(30, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(30));
      }
      
    private static double decimalFormat31(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(31)) x.SetGlobalValue(31, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(31));
      }
      
    private static double decimalFormat32(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(32)) x.SetGlobalValue(32, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(32));
      }
      
    /// <summary>
    /// The "#.##" pattern keeps at most two fraction digits and drops trailing zeros. For example,
    /// 1.2345 becomes "1.23" and 2.5 stays "2.5".
    /// </summary>
    private static double decimalFormat33(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(33)) x.SetGlobalValue(33, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(33));
      }
      
    private static double decimalFormat34(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(34)) x.SetGlobalValue(34, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(34));
      }
      
    private static double decimalFormat35(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(35)) x.SetGlobalValue(35, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(35));
      }
      
    private static double decimalFormat36(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(36)) x.SetGlobalValue(36, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(36));
      }
      
    private static double decimalFormat37(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(37)) x.SetGlobalValue(37, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(37));
      }
      
    private static double decimalFormat38(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(38)) x.SetGlobalValue(38, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(38));
      }
      
    private static double decimalFormat39(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(39)) x.SetGlobalValue(39, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(39));
      }
      
    private static double decimalFormat40(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(40)) x.SetGlobalValue(40, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(40));
      }
      
    private static double decimalFormat41(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(41)) x.SetGlobalValue(41, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(41));
      }
      
    private static double decimalFormat42(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(42)) x.SetGlobalValue(42, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(42));
      }
      
    private static double decimalFormat43(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(43)) x.SetGlobalValue(43, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(43));
      }
      
    private static double decimalFormat44(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(44)) x.SetGlobalValue(44, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(44));
      }
      
    private static double decimalFormat45(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(45)) x.SetGlobalValue(45, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(45));
      }
      
    private static double decimalFormat46(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(46)) x.SetGlobalValue(46, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(46));
      }
      
    private static double decimalFormat47(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(47)) x.SetGlobalValue(47, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(47));
      }
      
    /// <summary>
    /// The "#.###" pattern allows up to three fraction digits. For example, 0.56789 becomes
    /// "0.568".
    /// </summary>
    private static double decimalFormat48(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(48)) x.SetGlobalValue(48, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(48));
      }
      
    private static double decimalFormat49(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(49)) x.SetGlobalValue(49, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(49));
      }
      
    private static double decimalFormat50(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(50)) x.SetGlobalValue(50, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(50));
      }
      
    private static double decimalFormat51(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(51)) x.SetGlobalValue(51, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(51));
      }
      
    private static double decimalFormat52(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(52)) x.SetGlobalValue(52, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(52));
      }
      
    private static double decimalFormat53(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(53)) x.SetGlobalValue(53, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(53));
      }
      
    private static double decimalFormat54(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(54)) x.SetGlobalValue(54, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(54));
      }
      
    private static double decimalFormat55(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(55)) x.SetGlobalValue(55, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(55));
      }
      
    private static double decimalFormat56(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(56)) x.SetGlobalValue(56, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(56));
      }
      
    private static double decimalFormat57(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(57)) x.SetGlobalValue(57, x.XsltFunctions.RegisterDecimalFormatter(
          "#.###", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(57));
      }
      
    private static double decimalFormat58(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(58)) x.SetGlobalValue(58, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(58));
      }
      
    private static double decimalFormat59(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(59)) x.SetGlobalValue(59, x.XsltFunctions.RegisterDecimalFormatter(
          "#.##", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(59));
      }
      
    private static double decimalFormat60(XmlQueryRuntime x) {
        if (!x.IsGlobalComputed(60)) x.SetGlobalValue(60, x.XsltFunctions.RegisterDecimalFormatter(
          "#", "Infinity", "NaN", ".,%‰0#;-"));
        return ((double)x.GetGlobalValue(60));
      }
      
    // Global Variables and Parameters
    private static IList<XPathItem> outputFile(XmlQueryRuntime x) {
      // Slot 0 holds the stylesheet parameter "outputFile". It is read from the external context
      // once and then served from the cache.
      object value;
      if (!x.IsGlobalComputed(0)) {
        // The empty second argument is the parameter's namespace, so only an unqualified
        // "outputFile" parameter is matched.
        value = x.ExternalContext.GetParameter("outputFile", "");
        // A supplied value is converted to the parameter's declared type, index 0. An absent value
        // becomes a one-item sequence holding the empty string, so callers never see an empty
        // sequence or null.
        if (value != null) x.SetGlobalValue(0, x.ChangeTypeXsltResult(0, value));
        else x.SetGlobalValue(0, XmlQueryItemSequence.CreateOrReuse(null,
          XmlILStorageConverter.StringToAtomicValue("", 1, x)));
      }
      // The cached value is always a sequence of XPath items, even when the default "" was used.
      return ((IList<XPathItem>)x.GetGlobalValue(0));
    }
    
    #pragma warning restore 109
  }
