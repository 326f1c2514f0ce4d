/*
 * Turns one run's text properties into WordprocessingML run property elements, written in the
 * order w:vertAlign, w:cs, w:em and w:lang, then hands on to WriteCombinedCharacters.
 * WriteVertAlignAndEmphasis reads alignment and emphasis from the current node first and turns to
 * the textProp list only when current lacks the attribute. WriteRunLanguage then works only from
 * current and from MetaLanguages. Nothing is returned: every result goes straight to
 * runtime.Output, so the order of the calls is the order of the elements in the output.
 * paraStylName passes through both methods unread and only reaches WriteCombinedCharacters.
 */
#pragma warning disable 1591

using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;

public static partial class WordprocessingConverter2Oox {
    
    /// <summary>
    /// Runs three independent stages: vertical alignment, the complex-script flag and emphasis. For
    /// alignment and emphasis, an attribute on current takes priority, and textProp is read only
    /// when current has none. The complex flag is read from current alone. paraStylName is not read
    /// here, and WriteRunLanguage declares textProp and paraStylName in the opposite order to this
    /// method, so check the argument order when editing the call.
    /// </summary>
    private static void WriteVertAlignAndEmphasis(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, IList<System.Xml.XPath.XPathNavigator> textProp, IList<System.Xml.XPath.XPathItem> paraStylName) {
        // Each test gets its own navigator, synced to current or to a textProp entry, because a
        // successful MoveToAttribute leaves a navigator on the attribute rather than on the
        // element. That way no test depends on where an earlier test left its navigator.
        System.Xml.XPath.XPathNavigator positionNav = null;
        System.Xml.XPath.XPathNavigator positionRecheckNav = null;
        System.Xml.XPath.XPathNavigator positionSearchNav = null;
        System.Xml.XPath.XPathNavigator propSubNav = null;
        System.Xml.XPath.XPathNavigator propSuperNav = null;
        System.Xml.XPath.XPathNavigator subNav = null;
        System.Xml.XPath.XPathNavigator superNav = null;
        System.Xml.XPath.XPathNavigator complexNav = null;
        System.Xml.XPath.XPathNavigator emphasisNav = null;
        System.Xml.XPath.XPathNavigator emphasisRecheckNav = null;
        System.Xml.XPath.XPathNavigator emphasisSearchNav = null;
        System.Xml.XPath.XPathNavigator propAccentNav = null;
        System.Xml.XPath.XPathNavigator propDotAboveNav = null;
        System.Xml.XPath.XPathNavigator propCircleNav = null;
        System.Xml.XPath.XPathNavigator propDotBelowNav = null;
        System.Xml.XPath.XPathNavigator accentNav = null;
        System.Xml.XPath.XPathNavigator dotAboveNav = null;
        System.Xml.XPath.XPathNavigator circleNav = null;
        System.Xml.XPath.XPathNavigator dotBelowNav = null;
        // All elements and attributes go to this one writer. Each element is closed with
        // WriteEndElement before the next one starts, so the run properties come out as siblings.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        positionNav = SyncToNavigator(positionNav, current);
        // This branch depends only on whether current has the attribute that positionNav looks
        // for, not on its value. An attribute whose value starts with neither sub nor super writes
        // nothing here and still stops the textProp fallback from running.
        if (positionNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8))) {
            subNav = SyncToNavigator(subNav, current);
            // XSLT substring is 1-based, so Substring(v, 1, 3) returns the first three characters.
            // For example, "sub 58%" yields "sub" and writes subscript, while "super 58%" yields
            // "sup" and falls through to the next test.
            if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring(!subNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : subNav.Value, 1, 3), "sub")) {
                // The output order here is vertAlign, cs, em, then lang from WriteRunLanguage. The
                // WordprocessingML run properties are a fixed sequence in the schema, so changing
                // the order can produce a document that fails validation.
                output.WriteStartElement("w", "vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // These six prefix declarations are written on every element this file emits,
                // alongside the w prefix that WriteStartElement itself carries.
                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStringUnchecked("subscript");
                output.WriteEndAttributeUnchecked();
                output.WriteEndElement();
            }
            else {
                superNav = SyncToNavigator(superNav, current);
                // Five characters are compared here, so "super 33%" yields "super" and writes
                // superscript. A value such as "0% 100%" matches neither test, and no w:vertAlign
                // is written.
                if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring(!superNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : superNav.Value, 1, 5), "super")) {
                    output.WriteStartElement("w", "vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                    output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                    output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                    output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                    output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    output.WriteStringUnchecked("superscript");
                    output.WriteEndAttributeUnchecked();
                    output.WriteEndElement();
                }
            }
        }
        else {
            positionRecheckNav = SyncToNavigator(positionRecheckNav, current);
            if (!positionRecheckNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8))) {
                bool positionFound = false;
                // This first pass only asks whether any textProp entry carries the attribute. With
                // an empty list, or with no such entry, nothing is written for vertical alignment.
                for (int i = 0; i < textProp.Count; i++) {
                    positionSearchNav = SyncToNavigator(positionSearchNav, textProp[i]);
                    if (positionSearchNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8))) {
                        positionFound = true;
                        break;
                    }
                }
                if (positionFound) {
                    // Unlike the emphasis loop further down, this loop has no break. Each entry is
                    // checked in list order, and every entry whose value begins with sub or super
                    // writes its own w:vertAlign.
                    for (int i = 0; i < textProp.Count; i++) {
                        System.Xml.XPath.XPathNavigator prop = textProp[i];
                        propSubNav = SyncToNavigator(propSubNav, prop);
                        // An entry without the attribute yields an empty string, whose substring
                        // can never equal sub or super, so that entry passes both tests without
                        // output.
                        if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring(!propSubNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : propSubNav.Value, 1, 3), "sub")) {
                            output.WriteStartElement("w", "vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            output.WriteStringUnchecked("subscript");
                            output.WriteEndAttributeUnchecked();
                            output.WriteEndElement();
                        }
                        else {
                            propSuperNav = SyncToNavigator(propSuperNav, prop);
                            if (string.Equals(System.Xml.Xsl.Runtime.XsltFunctions.Substring(!propSuperNav.MoveToAttribute(runtime.GetAtomizedName(230), runtime.GetAtomizedName(8)) ? "" : propSuperNav.Value, 1, 5), "super")) {
                                output.WriteStartElement("w", "vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                                output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                                output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                                output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                                output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                                output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                                output.WriteStringUnchecked("superscript");
                                output.WriteEndAttributeUnchecked();
                                output.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }
        // The complex-script flag is read only from current; textProp is not consulted for it.
        complexNav = SyncToNavigator(complexNav, current);
        // Only the exact value "complex" counts. w:cs is written with no w:val, so its presence
        // alone marks the run.
        if (complexNav.MoveToAttribute(runtime.GetAtomizedName(422), runtime.GetAtomizedName(8)) && string.Equals(complexNav.Value, "complex")) {
            output.WriteStartElement("w", "cs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteEndElement();
        }
        // Emphasis follows the same precedence as alignment: an attribute on current, whatever its
        // value, stops textProp from being read.
        emphasisNav = SyncToNavigator(emphasisNav, current);
        // Whether the attribute is present decides whether w:em is written at all; its value only
        // chooses w:val. An unrecognised value still writes w:em, with val "none".
        if (emphasisNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8))) {
            output.WriteStartElement("w", "em", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            // w:val is opened before its value is worked out, so every path through the chain
            // below must assign emphasis before it is written.
            output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            string emphasis;
            accentNav = SyncToNavigator(accentNav, current);
            // Values are matched exactly and in this order: accent above to comma, dot above to
            // dot, circle above to circle, and dot below to underDot. A value such as "dot" on its
            // own, or one with different spacing or case, matches none of them.
            if (accentNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(accentNav.Value, "accent above")) {
                emphasis = "comma";
            }
            else {
                dotAboveNav = SyncToNavigator(dotAboveNav, current);
                if (dotAboveNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(dotAboveNav.Value, "dot above")) {
                    emphasis = "dot";
                }
                else {
                    circleNav = SyncToNavigator(circleNav, current);
                    if (circleNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(circleNav.Value, "circle above")) {
                        emphasis = "circle";
                    }
                    else {
                        dotBelowNav = SyncToNavigator(dotBelowNav, current);
                        if (dotBelowNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(dotBelowNav.Value, "dot below")) {
                            emphasis = "underDot";
                        }
                        else {
                            emphasis = "none";
                        }
                    }
                }
            }
            // One of the five values is always written here, so w:val is never empty on this path.
            output.WriteStringUnchecked(emphasis);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
        else {
            emphasisRecheckNav = SyncToNavigator(emphasisRecheckNav, current);
            if (!emphasisRecheckNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8))) {
                bool emphasisFound = false;
                // As with alignment, this pass only finds out whether any entry carries the
                // emphasis attribute. If none does, or if textProp is empty, no w:em is written.
                for (int i = 0; i < textProp.Count; i++) {
                    emphasisSearchNav = SyncToNavigator(emphasisSearchNav, textProp[i]);
                    if (emphasisSearchNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8))) {
                        emphasisFound = true;
                        break;
                    }
                }
                if (emphasisFound) {
                    // Only the first entry that has the attribute writes a w:em element. For
                    // example, three entries where only the second says "dot above" produce dot.
                    for (int i = 0; i < textProp.Count; i++) {
                        System.Xml.XPath.XPathNavigator prop = textProp[i];
                        // emphasisSearchNav is reused from the first pass and synced to each entry
                        // again, so its earlier position does not matter.
                        emphasisSearchNav = SyncToNavigator(emphasisSearchNav, prop);
                        if (!emphasisSearchNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8))) {
                            continue;
                        }
                        // The element and its w:val are opened only after the entry is known to
                        // carry the attribute, so entries that are skipped leave no partial
                        // output.
                        output.WriteStartElement("w", "em", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                        output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
                        output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
                        output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
                        output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
                        output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
                        output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        string propEmphasis;
                        // This chain repeats the mapping used for current, value for value; keep
                        // the two chains in step when one of them changes.
                        propAccentNav = SyncToNavigator(propAccentNav, prop);
                        if (propAccentNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(propAccentNav.Value, "accent above")) {
                            propEmphasis = "comma";
                        }
                        else {
                            propDotAboveNav = SyncToNavigator(propDotAboveNav, prop);
                            if (propDotAboveNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(propDotAboveNav.Value, "dot above")) {
                                propEmphasis = "dot";
                            }
                            else {
                                propCircleNav = SyncToNavigator(propCircleNav, prop);
                                if (propCircleNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(propCircleNav.Value, "circle above")) {
                                    propEmphasis = "circle";
                                }
                                else {
                                    propDotBelowNav = SyncToNavigator(propDotBelowNav, prop);
                                    if (propDotBelowNav.MoveToAttribute(runtime.GetAtomizedName(423), runtime.GetAtomizedName(8)) && string.Equals(propDotBelowNav.Value, "dot below")) {
                                        propEmphasis = "underDot";
                                    }
                                    else {
                                        propEmphasis = "none";
                                    }
                                }
                            }
                        }
                        output.WriteStringUnchecked(propEmphasis);
                        output.WriteEndAttributeUnchecked();
                        output.WriteEndElement();
                        // Entries after the first match are never read, even ones with a
                        // recognised value. For example, entries with "bogus" and then "dot above"
                        // give w:val none.
                        break;
                    }
                }
            }
        }
        // Called on every path, so w:lang and everything WriteCombinedCharacters writes always
        // come after the elements above.
        WriteRunLanguage(runtime, current, paraStylName, textProp);
    }
    
    /// <summary>
    /// Writes a w:lang element for the run, then hands on to WriteCombinedCharacters. The element is written when MetaLanguages
    /// returns any node, or when current has at least one complete language and country pair. Each
    /// pair is read from a different pair of attribute names.
    /// </summary>
    private static void WriteRunLanguage(XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator current, IList<System.Xml.XPath.XPathItem> paraStylName, IList<System.Xml.XPath.XPathNavigator> textProp) {
        // As in the method above, each presence test and each value read gets its own navigator
        // synced to current.
        System.Xml.XPath.XPathNavigator languageCheckNav = null;
        System.Xml.XPath.XPathNavigator countryCheckNav = null;
        System.Xml.XPath.XPathNavigator asianLanguageCheckNav = null;
        System.Xml.XPath.XPathNavigator asianCountryCheckNav = null;
        System.Xml.XPath.XPathNavigator complexLanguageCheckNav = null;
        System.Xml.XPath.XPathNavigator complexCountryCheckNav = null;
        System.Xml.XPath.XPathNavigator languageNav = null;
        System.Xml.XPath.XPathNavigator countryNav = null;
        System.Xml.XPath.XPathNavigator languageValueNav = null;
        System.Xml.XPath.XPathNavigator countryValueNav = null;
        System.Xml.XPath.XPathNavigator asianLanguageNav = null;
        System.Xml.XPath.XPathNavigator asianCountryNav = null;
        System.Xml.XPath.XPathNavigator asianLanguageValueNav = null;
        System.Xml.XPath.XPathNavigator asianCountryValueNav = null;
        System.Xml.XPath.XPathNavigator complexLanguageNav = null;
        System.Xml.XPath.XPathNavigator complexCountryNav = null;
        System.Xml.XPath.XPathNavigator complexLanguageValueNav = null;
        System.Xml.XPath.XPathNavigator complexCountryValueNav = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // A non-empty MetaLanguages result is enough on its own to emit w:lang, even when current has no
        // language attributes.
        bool writeLanguage = MetaLanguages(runtime).Count != 0;
        // Each pair check runs only while writeLanguage is still false, so the first condition
        // that holds ends the search. Every check is a plain presence test, so their order changes
        // only how much is read, not the outcome.
        if (!writeLanguage) {
            languageCheckNav = SyncToNavigator(languageCheckNav, current);
            // The main pair is looked up with namespace name 110, while the asian and complex
            // pairs below use 8. A language attribute without its country attribute counts for
            // nothing.
            if (languageCheckNav.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(110))) {
                countryCheckNav = SyncToNavigator(countryCheckNav, current);
                if (countryCheckNav.MoveToAttribute(runtime.GetAtomizedName(424), runtime.GetAtomizedName(110))) {
                    writeLanguage = true;
                }
            }
        }
        if (!writeLanguage) {
            asianLanguageCheckNav = SyncToNavigator(asianLanguageCheckNav, current);
            if (asianLanguageCheckNav.MoveToAttribute(runtime.GetAtomizedName(425), runtime.GetAtomizedName(8))) {
                asianCountryCheckNav = SyncToNavigator(asianCountryCheckNav, current);
                if (asianCountryCheckNav.MoveToAttribute(runtime.GetAtomizedName(426), runtime.GetAtomizedName(8))) {
                    writeLanguage = true;
                }
            }
        }
        if (!writeLanguage) {
            complexLanguageCheckNav = SyncToNavigator(complexLanguageCheckNav, current);
            if (complexLanguageCheckNav.MoveToAttribute(runtime.GetAtomizedName(427), runtime.GetAtomizedName(8))) {
                complexCountryCheckNav = SyncToNavigator(complexCountryCheckNav, current);
                if (complexCountryCheckNav.MoveToAttribute(runtime.GetAtomizedName(428), runtime.GetAtomizedName(8))) {
                    writeLanguage = true;
                }
            }
        }
        // The element can carry w:val, w:eastAsia and w:bidi, written in that order, and each is
        // added only when its own source is complete.
        if (writeLanguage) {
            output.WriteStartElement("w", "lang", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            // valueWritten records whether current supplied w:val, so the MetaLanguages fallback
            // below never adds a second w:val.
            bool valueWritten = false;
            languageNav = SyncToNavigator(languageNav, current);
            if (languageNav.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(110))) {
                countryNav = SyncToNavigator(countryNav, current);
                if (countryNav.MoveToAttribute(runtime.GetAtomizedName(424), runtime.GetAtomizedName(110))) {
                    // w:val is built as language, a hyphen, then country: language "en" and
                    // country "GB" give "en-GB". Both values are written as they stand, with no
                    // change of case and no check.
                    output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    languageValueNav = SyncToNavigator(languageValueNav, current);
                    output.WriteStringUnchecked(!languageValueNav.MoveToAttribute(runtime.GetAtomizedName(16), runtime.GetAtomizedName(110)) ? "" : languageValueNav.Value);
                    output.WriteStringUnchecked("-");
                    countryValueNav = SyncToNavigator(countryValueNav, current);
                    output.WriteStringUnchecked(!countryValueNav.MoveToAttribute(runtime.GetAtomizedName(424), runtime.GetAtomizedName(110)) ? "" : countryValueNav.Value);
                    output.WriteEndAttributeUnchecked();
                    valueWritten = true;
                }
            }
            // Without a full language and country pair on current, w:val falls back to the value
            // of the first node returned by MetaLanguages. If MetaLanguages is empty too, w:val is left out.
            if (!valueWritten && MetaLanguages(runtime).Count != 0) {
                output.WriteStartAttributeUnchecked("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> defaultLanguage = MetaLanguages(runtime);
                // Only the first node's string value is used; any further nodes that MetaLanguages
                // returns are ignored.
                output.WriteStringUnchecked(defaultLanguage.Count == 0 ? "" : defaultLanguage[0].Value);
                output.WriteEndAttributeUnchecked();
            }
            // The East Asian pair goes to w:eastAsia in the same language-hyphen-country form and
            // is independent of w:val. For example, a run that has only this pair, with an empty
            // MetaLanguages, gets a w:lang carrying w:eastAsia alone.
            asianLanguageNav = SyncToNavigator(asianLanguageNav, current);
            if (asianLanguageNav.MoveToAttribute(runtime.GetAtomizedName(425), runtime.GetAtomizedName(8))) {
                asianCountryNav = SyncToNavigator(asianCountryNav, current);
                if (asianCountryNav.MoveToAttribute(runtime.GetAtomizedName(426), runtime.GetAtomizedName(8))) {
                    output.WriteStartAttributeUnchecked("w", "eastAsia", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    asianLanguageValueNav = SyncToNavigator(asianLanguageValueNav, current);
                    output.WriteStringUnchecked(!asianLanguageValueNav.MoveToAttribute(runtime.GetAtomizedName(425), runtime.GetAtomizedName(8)) ? "" : asianLanguageValueNav.Value);
                    output.WriteStringUnchecked("-");
                    asianCountryValueNav = SyncToNavigator(asianCountryValueNav, current);
                    output.WriteStringUnchecked(!asianCountryValueNav.MoveToAttribute(runtime.GetAtomizedName(426), runtime.GetAtomizedName(8)) ? "" : asianCountryValueNav.Value);
                    output.WriteEndAttributeUnchecked();
                }
            }
            // The complex-script pair becomes w:bidi in the same form. Like the East Asian pair,
            // it is left out unless both of its attributes are present on current.
            complexLanguageNav = SyncToNavigator(complexLanguageNav, current);
            if (complexLanguageNav.MoveToAttribute(runtime.GetAtomizedName(427), runtime.GetAtomizedName(8))) {
                complexCountryNav = SyncToNavigator(complexCountryNav, current);
                if (complexCountryNav.MoveToAttribute(runtime.GetAtomizedName(428), runtime.GetAtomizedName(8))) {
                    output.WriteStartAttributeUnchecked("w", "bidi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    complexLanguageValueNav = SyncToNavigator(complexLanguageValueNav, current);
                    output.WriteStringUnchecked(!complexLanguageValueNav.MoveToAttribute(runtime.GetAtomizedName(427), runtime.GetAtomizedName(8)) ? "" : complexLanguageValueNav.Value);
                    output.WriteStringUnchecked("-");
                    complexCountryValueNav = SyncToNavigator(complexCountryValueNav, current);
                    output.WriteStringUnchecked(!complexCountryValueNav.MoveToAttribute(runtime.GetAtomizedName(428), runtime.GetAtomizedName(8)) ? "" : complexCountryValueNav.Value);
                    output.WriteEndAttributeUnchecked();
                }
            }
            // Closes w:lang, which carries attributes only and has no child content.
            output.WriteEndElement();
        }
        // WriteCombinedCharacters runs whether or not w:lang was written, so the rest of the run properties always
        // follow.
        WriteCombinedCharacters(runtime, current, textProp, paraStylName);
    }
}
