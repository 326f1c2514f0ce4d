/*
 * Translates one validation condition, read as a string from an attribute of the current node,
 * into the formula1 and formula2 elements of a SpreadsheetML data validation.
 * WriteValidationFormulas tests the string against a fixed sequence of substrings, and the first
 * match decides what is written. Two special markers produce an empty formula1. A single
 * comparison operator produces one formula1. A between condition produces formula1 and formula2. A
 * list condition produces either a cell range or a quoted value list, followed by formula2 "0".
 * Operands of comparisons and between conditions are passed to TranslateConditionFormula while the
 * target element is open, so whatever it writes becomes that element's content.
 */
using System;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Collections.Generic;

public static partial class SpreadsheetConverter2Oox {
    
    /// <summary>
    /// Writes nothing when the attribute is absent: every test then runs against the empty string,
    /// which contains none of the searched substrings, so control falls through every branch. The
    /// tests are ordered so that longer operators win over their prefixes: "&lt;=" is tried before
    /// "&lt;", "&gt;=" before "&gt;", and "!=" before "=". Because the "=" test matches any value
    /// holding an equals sign, the between and list tests are reached only for values containing
    /// none of "&lt;", "&gt;" or "=". tableName is never read here and is only handed on to
    /// TranslateConditionFormula.
    /// </summary>
    private static void WriteValidationFormulas(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> tableName) {
        // Every element goes to the runtime's shared output writer. Each branch opens and closes
        // its own elements on it, so on return the writer is back at the nesting depth it had on
        // entry.
        XmlQueryOutput output = runtime.Output;
        XPathNavigator refErrorNav = default(XPathNavigator);
        // Each test re-reads the attribute through a navigator obtained from SyncToNavigator with
        // current. MoveToAttribute returns false when the attribute is missing, and the
        // conditional then substitutes the empty string, so a missing attribute fails each
        // Contains test instead of throwing.
        refErrorNav = SyncToNavigator(refErrorNav, current);
        // A value containing the marker ".$#REF!$#REF!" yields an empty formula1. No content is
        // started or written between the start and end calls, and no later test is tried even if
        // the value also holds an operator.
        if (XsltFunctions.Contains(refErrorNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? refErrorNav.Value: "", ".$#REF!$#REF!")) {
            // The element takes the SpreadsheetML main namespace with an empty prefix. The seven
            // prefixed declarations that follow are repeated identically on every element this
            // method writes.
            output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
            output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
            output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            // Closing right after the declarations leaves formula1 without any child or text.
            output.WriteEndElement();
        }
        else {
            XPathNavigator trueFormulaNav = default(XPathNavigator);
            trueFormulaNav = SyncToNavigator(trueFormulaNav, current);
            // Checked second: a value containing "is-true-formula" also produces an empty
            // formula1, unless it already matched the marker above. Any operator characters
            // elsewhere in such a value are ignored.
            if (XsltFunctions.Contains(trueFormulaNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? trueFormulaNav.Value: "", "is-true-formula")) {
                output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                output.WriteEndElement();
            }
            else {
                XPathNavigator lessEqualNav = default(XPathNavigator);
                lessEqualNav = SyncToNavigator(lessEqualNav, current);
                // First of the comparison branches. Here formula1 receives only the translated
                // operand; no branch in this method writes the comparison operator itself. These
                // branches use the checked WriteNamespaceDeclaration and never call
                // StartElementContentUnchecked, and the content is left entirely to
                // TranslateConditionFormula.
                if (XsltFunctions.Contains(lessEqualNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? lessEqualNav.Value: "", "<=")) {
                    output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                    // Checked declarations are used throughout the comparison and between
                    // branches, while the unchecked ones appear only where this method starts the
                    // content itself or writes none.
                    output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                    output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                    output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                    output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                    XPathNavigator lessEqualValueNav = default(XPathNavigator);
                    lessEqualValueNav = SyncToNavigator(lessEqualValueNav, current);
                    // Only the text after the first "<=" is passed to TranslateConditionFormula, along with an empty
                    // string and tableName. For example, "cell-content()<=10" passes "10".
                    TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(lessEqualValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? lessEqualValueNav.Value: "", "<="), "", tableName);
                    // Closed only after TranslateConditionFormula returns, so everything it wrote
                    // lands inside formula1 rather than after it.
                    output.WriteEndElement();
                }
                else {
                    XPathNavigator lessNav = default(XPathNavigator);
                    lessNav = SyncToNavigator(lessNav, current);
                    // Reached only when the value has no "<=", so a "<" here is not followed by
                    // "=". A value such as "a<b<=c" never gets here, because the "<=" test above
                    // already claimed it.
                    if (XsltFunctions.Contains(lessNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? lessNav.Value: "", "<")) {
                        output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                        output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                        XPathNavigator lessValueNav = default(XPathNavigator);
                        lessValueNav = SyncToNavigator(lessValueNav, current);
                        // SubstringAfter splits at the first "<". For example, "cell-content()<5"
                        // hands "5" to TranslateConditionFormula, together with the same empty
                        // string and tableName that every other branch passes.
                        TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(lessValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? lessValueNav.Value: "", "<"), "", tableName);
                        output.WriteEndElement();
                    }
                    else {
                        XPathNavigator greaterEqualNav = default(XPathNavigator);
                        greaterEqualNav = SyncToNavigator(greaterEqualNav, current);
                        // Tried before the bare ">" test. As a result, "cell-content()>=0" passes
                        // "0"; if the order were swapped, splitting at ">" would pass "=0"
                        // instead.
                        if (XsltFunctions.Contains(greaterEqualNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? greaterEqualNav.Value: "", ">=")) {
                            output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                            output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                            output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                            XPathNavigator greaterEqualValueNav = default(XPathNavigator);
                            greaterEqualValueNav = SyncToNavigator(greaterEqualValueNav, current);
                            TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(greaterEqualValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? greaterEqualValueNav.Value: "", ">="), "", tableName);
                            // As in the other comparison branches, formula1 is closed only after
                            // its operand has been written.
                            output.WriteEndElement();
                        }
                        else {
                            XPathNavigator greaterNav = default(XPathNavigator);
                            greaterNav = SyncToNavigator(greaterNav, current);
                            // Reached only when the value has no "<" and no ">=". For example,
                            // "cell-content()>100" splits at its first ">" and passes "100".
                            if (XsltFunctions.Contains(greaterNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? greaterNav.Value: "", ">")) {
                                output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                XPathNavigator greaterValueNav = default(XPathNavigator);
                                greaterValueNav = SyncToNavigator(greaterValueNav, current);
                                TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(greaterValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? greaterValueNav.Value: "", ">"), "", tableName);
                                output.WriteEndElement();
                            }
                            else {
                                XPathNavigator notEqualNav = default(XPathNavigator);
                                notEqualNav = SyncToNavigator(notEqualNav, current);
                                // Reached only when the value has neither "<" nor ">". For
                                // example, "cell-content()!=7" splits after "!=" and passes "7".
                                if (XsltFunctions.Contains(notEqualNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? notEqualNav.Value: "", "!=")) {
                                    output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                    output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                    output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                    output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                    output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                    output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                    output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                    output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                    XPathNavigator notEqualValueNav = default(XPathNavigator);
                                    notEqualValueNav = SyncToNavigator(notEqualValueNav, current);
                                    TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(notEqualValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? notEqualValueNav.Value: "", "!="), "", tableName);
                                    output.WriteEndElement();
                                }
                                else {
                                    XPathNavigator equalNav = default(XPathNavigator);
                                    equalNav = SyncToNavigator(equalNav, current);
                                    // Catches any remaining value containing "=", splitting at its
                                    // first occurrence, so "cell-content()=3" passes "3". Every
                                    // value that reaches the tests below therefore contains no
                                    // "=", "<" or ">" at all.
                                    if (XsltFunctions.Contains(equalNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? equalNav.Value: "", "=")) {
                                        output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                        output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                        output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                        output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                        output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                        output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                        output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                        output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                        XPathNavigator equalValueNav = default(XPathNavigator);
                                        equalValueNav = SyncToNavigator(equalValueNav, current);
                                        TranslateConditionFormula(runtime, current, XsltFunctions.SubstringAfter(equalValueNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? equalValueNav.Value: "", "="), "", tableName);
                                        output.WriteEndElement();
                                    }
                                    else {
                                        XPathNavigator betweenNav = default(XPathNavigator);
                                        betweenNav = SyncToNavigator(betweenNav, current);
                                        // Any value containing "between" takes this branch,
                                        // including one with "not-between" in it, and both produce
                                        // the same two bounds. The operands are expected to be
                                        // separated by the first comma of the value and closed by
                                        // the next ")".
                                        if (XsltFunctions.Contains(betweenNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? betweenNav.Value: "", "between")) {
                                            output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                            output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                            output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                            XPathNavigator betweenMinNav = default(XPathNavigator);
                                            betweenMinNav = SyncToNavigator(betweenMinNav, current);
                                            // The lower bound is the text between "between(" and
                                            // the first comma that follows it, so
                                            // "cell-content-is-between(1,10)" passes "1". If
                                            // "between(" is absent, SubstringAfter yields the
                                            // empty string, and TranslateConditionFormula then
                                            // receives an empty lower bound.
                                            TranslateConditionFormula(runtime, current, XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(betweenMinNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? betweenMinNav.Value: "", "between("), ","), "", tableName);
                                            output.WriteEndElement();
                                            // formula2 is opened only after formula1 is closed,
                                            // giving two sibling elements in document order: the
                                            // lower bound first, then the upper.
                                            output.WriteStartElement("", "formula2", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                            output.WriteNamespaceDeclaration("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                            output.WriteNamespaceDeclaration("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                            output.WriteNamespaceDeclaration("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                            output.WriteNamespaceDeclaration("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                            output.WriteNamespaceDeclaration("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                            output.WriteNamespaceDeclaration("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                            output.WriteNamespaceDeclaration("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                            XPathNavigator betweenMaxNav = default(XPathNavigator);
                                            betweenMaxNav = SyncToNavigator(betweenMaxNav, current);
                                            // The upper bound is cut after the first comma
                                            // anywhere in the value and before the next ")". For
                                            // "cell-content-is-between(1,10)" this gives "10".
                                            // Because both bounds key on that same first comma, an
                                            // operand holding a comma of its own would move both
                                            // splits.
                                            TranslateConditionFormula(runtime, current, XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(betweenMaxNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? betweenMaxNav.Value: "", ","), ")"), "", tableName);
                                            output.WriteEndElement();
                                        }
                                        else {
                                            XPathNavigator listNav = default(XPathNavigator);
                                            listNav = SyncToNavigator(listNav, current);
                                            // List conditions follow. The text between
                                            // "cell-content-is-in-list([" and "])" is tested first
                                            // as a cell range. Otherwise the items inside the
                                            // parentheses are written as one quoted string.
                                            if (XsltFunctions.Contains(listNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? listNav.Value: "", "cell-content-is-in-list")) {
                                                // This local is the same runtime object under
                                                // another name.
                                                XmlQueryRuntime listRuntime = runtime;
                                                XPathNavigator listSourceNav = default(XPathNavigator);
                                                listSourceNav = SyncToNavigator(listSourceNav, current);
                                                // TextRtfConstruction wraps the extracted text in a
                                                // result tree fragment, and its Value is read back
                                                // as a plain string below. If the value lacks the
                                                // "([" opener or the "])" closer, the extracted text
                                                // is empty, so the range test that follows fails.
                                                XPathNavigator listSource = listRuntime.TextRtfConstruction(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(listSourceNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? listSourceNav.Value: "", "cell-content-is-in-list(["), "])"), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/validation.xsl");
                                                // A list source holding both "." and ":" is treated
                                                // as a sheet-qualified range and written with the
                                                // sheet parts removed. Both characters must be
                                                // present; a source with only one of them falls
                                                // through to the quoted-list branches.
                                                if (XsltFunctions.Contains(listSource.Value, ".") && XsltFunctions.Contains(listSource.Value, ":")) {
                                                    output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                    output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                    output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                    // Unlike the comparison branches, the content here
                                                    // is opened explicitly with
                                                    // StartElementContentUnchecked after the
                                                    // declarations, and it is written directly as a
                                                    // string.
                                                    output.StartElementContentUnchecked();
                                                    // The left endpoint is the text before the first
                                                    // ":", and the right endpoint is the text after it.
                                                    // Each endpoint keeps only what follows its own
                                                    // first ".". For example,
                                                    // "$Sheet1.$A$1:$Sheet1.$A$5" gives "$A$1" + ":" +
                                                    // "$A$5" = "$A$1:$A$5".
                                                    output.WriteStringUnchecked((XsltFunctions.SubstringAfter(XsltFunctions.SubstringBefore(listSource.Value, ":"), ".") + (":" + XsltFunctions.SubstringAfter(XsltFunctions.SubstringAfter(listSource.Value, ":"), "."))));
                                                    output.WriteEndElement();
                                                    // In this range branch formula2 holds the literal
                                                    // "0", written as fixed text rather than translated.
                                                    output.WriteStartElement("", "formula2", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                    output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                    output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                    output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                    output.StartElementContentUnchecked();
                                                    output.WriteStringUnchecked("0");
                                                    output.WriteEndElement();
                                                }
                                                else {
                                                    XPathNavigator separatorNav = default(XPathNavigator);
                                                    separatorNav = SyncToNavigator(separatorNav, current);
                                                    // This ";" test runs on the whole attribute value,
                                                    // not on the extracted list source. In the text
                                                    // written below, each ";" becomes a comma.
                                                    if (XsltFunctions.Contains(separatorNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? separatorNav.Value: "", ";")) {
                                                        output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                        output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                        // The content is opened before the quoted text is
                                                        // built, so the string written below becomes
                                                        // formula1's only text.
                                                        output.StartElementContentUnchecked();
                                                        // These locals alias output and runtime, and hold
                                                        // the double-quote character that is written before
                                                        // and after the list text.
                                                        XmlQueryOutput semicolonOutput = output;
                                                        String semicolonQuote = "\"";
                                                        XmlQueryRuntime semicolonRuntime = runtime;
                                                        XPathNavigator semicolonListNav = default(XPathNavigator);
                                                        semicolonListNav = SyncToNavigator(semicolonListNav, current);
                                                        // The text between "cell-content-is-in-list(" and
                                                        // the next ")" goes through two Translate calls: the
                                                        // first turns each double quote into a space, and
                                                        // the second turns each ";" into a comma. The result
                                                        // is wrapped in one pair of quotes. For example, the
                                                        // inner text "a";"b" becomes  a , b  (a space where
                                                        // each quote stood), and it is written as " a , b "
                                                        // including the outer quotes. An item containing ")"
                                                        // would end the extracted text early.
                                                        semicolonOutput.WriteStringUnchecked((semicolonQuote + (semicolonRuntime.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(semicolonListNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? semicolonListNav.Value: "", "cell-content-is-in-list("), ")"), "\"", " "), ";", ","), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/validation.xsl").Value + "\"")));
                                                        output.WriteEndElement();
                                                        // As in the range branch, formula2 again holds the
                                                        // literal "0".
                                                        output.WriteStartElement("", "formula2", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                        output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                        output.StartElementContentUnchecked();
                                                        output.WriteStringUnchecked("0");
                                                        output.WriteEndElement();
                                                    }
                                                    else {
                                                        // Reached for list conditions whose source is not a
                                                        // range and whose value contains no ";" anywhere.
                                                        output.WriteStartElement("", "formula1", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                        output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                        output.StartElementContentUnchecked();
                                                        // These locals alias output and runtime and carry
                                                        // the quote character, just as in the semicolon
                                                        // branch.
                                                        XmlQueryOutput plainOutput = output;
                                                        String plainQuote = "\"";
                                                        XmlQueryRuntime plainRuntime = runtime;
                                                        XPathNavigator plainListNav = default(XPathNavigator);
                                                        plainListNav = SyncToNavigator(plainListNav, current);
                                                        // Built the same way as the semicolon branch. With
                                                        // no ";" in the value, the second Translate leaves
                                                        // the text unchanged. So
                                                        // "cell-content-is-in-list("x")" has inner text "x"
                                                        // (with its quotes), which becomes  x , and it is
                                                        // written wrapped as " x ".
                                                        plainOutput.WriteStringUnchecked((plainQuote + (plainRuntime.TextRtfConstruction(XsltFunctions.Translate(XsltFunctions.Translate(XsltFunctions.SubstringBefore(XsltFunctions.SubstringAfter(plainListNav.MoveToAttribute(runtime.GetAtomizedName(71), runtime.GetAtomizedName(8))? plainListNav.Value: "", "cell-content-is-in-list("), ")"), "\"", " "), ";", ","), "file:///c:/projects/b2xtranslator/src/Spreadsheet/Converter/resources/odf2oox/validation.xsl").Value + "\"")));
                                                        output.WriteEndElement();
                                                        // Every list branch closes formula1 before opening
                                                        // formula2, keeping the two as siblings.
                                                        output.WriteStartElement("", "formula2", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
                                                        output.WriteNamespaceDeclarationUnchecked("pzip", "urn:cleverage:xmlns:post-processings:zip");
                                                        output.WriteNamespaceDeclarationUnchecked("config", "urn:oasis:names:tc:opendocument:xmlns:config:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
                                                        output.WriteNamespaceDeclarationUnchecked("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
                                                        output.StartElementContentUnchecked();
                                                        // formula2 is "0" in each of the three list
                                                        // branches.
                                                        output.WriteStringUnchecked("0");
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
                }
            }
        }
    }
}
