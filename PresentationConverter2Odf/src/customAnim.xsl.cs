public static partial class PresentationConverter2Odf {
    
    // Funcs
    private static void WriteAnimationToValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator context)
    {
        // Each iterator is restarted by Create before every pass, so these three objects serve all
        // the searches below and no pass inherits another's position.
        System.Xml.Xsl.Runtime.ElementContentIterator timingIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator childIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
        System.Xml.Xsl.Runtime.ElementContentIterator positionIterator = new System.Xml.Xsl.Runtime.ElementContentIterator();
        // One navigator is reused for every element through SyncToNavigator. When MoveToAttribute
        // succeeds it moves onto the fill attribute; when it fails, the navigator stays where it
        // was.
        System.Xml.XPath.XPathNavigator fill = null;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence fills = null;
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // The names are fetched once by index from the runtime's atomized name table and then
        // matched against element and attribute names by the iterators and by MoveToAttribute.
        string timingName = runtime.GetAtomizedName(212);
        string childName = runtime.GetAtomizedName(230);
        string offsetName = runtime.GetAtomizedName(232);
        string xName = runtime.GetAtomizedName(42);
        string yName = runtime.GetAtomizedName(41);
        string elementNamespace = runtime.GetAtomizedName(1);
        string positionNamespace = runtime.GetAtomizedName(12);
        string fillName = runtime.GetAtomizedName(39);
        string fillNamespace = runtime.GetAtomizedName(9);

        // The value passes run in a fixed order of precedence, and each pass scans every childName
        // child of every timing node. If one child has fill "visible" and a later one has
        // "hidden", the output is "hidden", because the "hidden" pass runs first whatever the
        // document order.
        bool matched = false;
        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                // The && short-circuits, so Value is read only when the navigator has actually
                // moved onto the fill attribute, never from the element itself.
                matched = fill.MoveToAttribute(fillName, fillNamespace) && System.String.Equals(fill.Value, "hidden");
            }
        }
        if (matched) {
            output.WriteStringUnchecked("hidden");
            return;
        }

        // matched is still false here, since a pass that sets it returns at once; the same holds
        // for each later pass.
        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                matched = fill.MoveToAttribute(fillName, fillNamespace) && System.String.Equals(fill.Value, "visible");
            }
        }
        if (matched) {
            output.WriteStringUnchecked("visible");
            return;
        }

        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                // The literal "false" maps to "none", the same result as a numeric zero in the
                // next pass.
                matched = fill.MoveToAttribute(fillName, fillNamespace) && System.String.Equals(fill.Value, "false");
            }
        }
        if (matched) {
            output.WriteStringUnchecked("none");
            return;
        }

        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                matched = fill.MoveToAttribute(fillName, fillNamespace) && (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(fill.Value) == 0);
            }
        }
        if (matched) {
            output.WriteStringUnchecked("none");
            return;
        }

        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                // The literal "true" maps to "solid", the same result as a numeric one in the next
                // pass.
                matched = fill.MoveToAttribute(fillName, fillNamespace) && System.String.Equals(fill.Value, "true");
            }
        }
        if (matched) {
            output.WriteStringUnchecked("solid");
            return;
        }

        timingIterator.Create(context, timingName, elementNamespace);
        while (!matched && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, childName, elementNamespace);
            while (!matched && childIterator.MoveNext()) {
                fill = SyncToNavigator(fill, childIterator.Current);
                // As with zero, "1" and "1.0" both match here, while a non-numeric value converts
                // to NaN and does not.
                matched = fill.MoveToAttribute(fillName, fillNamespace) && (System.Xml.Xsl.Runtime.XsltConvert.ToDouble(fill.Value) == 1);
            }
        }
        if (matched) {
            output.WriteStringUnchecked("solid");
            return;
        }

        // This checks only whether some timing node has at least one offsetName child. When none
        // do, every fill attribute on childName children is gathered in document order and handed
        // to WriteTranslatedStringValue, and nothing else is written. With no such attributes, WriteTranslatedStringValue receives an empty list.
        bool hasOffset = false;
        timingIterator.Create(context, timingName, elementNamespace);
        while (!hasOffset && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, offsetName, elementNamespace);
            // One offsetName child on any timing node is enough; the outer loop stops as soon as
            // one is seen.
            hasOffset = childIterator.MoveNext();
        }
        if (!hasOffset) {
            // fills is still null on its first use, so CreateOrReuse builds a new sequence.
            fills = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(fills);
            timingIterator.Create(context, timingName, elementNamespace);
            while (timingIterator.MoveNext()) {
                childIterator.Create(timingIterator.Current, childName, elementNamespace);
                while (childIterator.MoveNext()) {
                    fill = SyncToNavigator(fill, childIterator.Current);
                    if (fill.MoveToAttribute(fillName, fillNamespace)) {
                        // A clone is stored because fill is moved to the next element on the
                        // following iteration, which would otherwise change the node already
                        // added.
                        fills.AddClone(fill);
                    }
                }
            }
            WriteTranslatedStringValue(runtime, fills);
            return;
        }

        // From here on at least one timing node has an offsetName child; the next step checks for
        // a fill attribute on an xName child of such an offset.
        bool hasXFill = false;
        timingIterator.Create(context, timingName, elementNamespace);
        while (!hasXFill && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, offsetName, elementNamespace);
            while (!hasXFill && childIterator.MoveNext()) {
                positionIterator.Create(childIterator.Current, xName, positionNamespace);
                while (!hasXFill && positionIterator.MoveNext()) {
                    fill = SyncToNavigator(fill, positionIterator.Current);
                    // The existence check stops at the first xName child that carries a fill
                    // attribute.
                    hasXFill = fill.MoveToAttribute(fillName, fillNamespace);
                }
            }
        }
        // The full collection repeats the search without stopping early, so every matching
        // attribute is passed to WriteThemeColor, not just the first one.
        if (hasXFill) {
            fills = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(fills);
            timingIterator.Create(context, timingName, elementNamespace);
            while (timingIterator.MoveNext()) {
                childIterator.Create(timingIterator.Current, offsetName, elementNamespace);
                while (childIterator.MoveNext()) {
                    positionIterator.Create(childIterator.Current, xName, positionNamespace);
                    while (positionIterator.MoveNext()) {
                        fill = SyncToNavigator(fill, positionIterator.Current);
                        if (fill.MoveToAttribute(fillName, fillNamespace)) {
                            fills.AddClone(fill);
                        }
                    }
                }
            }
            // Each of the three arguments is a new single-item sequence, because CreateOrReuse
            // receives null, holding an atomic value built from "" with type index 1.
            System.Xml.Xsl.Runtime.XmlQueryItemSequence firstValue = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(null, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            System.Xml.Xsl.Runtime.XmlQueryItemSequence secondValue = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(null, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            System.Xml.Xsl.Runtime.XmlQueryItemSequence thirdValue = System.Xml.Xsl.Runtime.XmlQueryItemSequence.CreateOrReuse(null, System.Xml.Xsl.Runtime.XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
            WriteThemeColor(runtime, context, fills, firstValue, secondValue, thirdValue);
            return;
        }

        // yFill stays null as the "not found" marker, so the first fill in document order wins.
        // For example, offsets whose yName children carry fill "abc" and then "def" yield "abc".
        string yFill = null;
        timingIterator.Create(context, timingName, elementNamespace);
        while (yFill == null && timingIterator.MoveNext()) {
            childIterator.Create(timingIterator.Current, offsetName, elementNamespace);
            while (yFill == null && childIterator.MoveNext()) {
                positionIterator.Create(childIterator.Current, yName, positionNamespace);
                while (yFill == null && positionIterator.MoveNext()) {
                    fill = SyncToNavigator(fill, positionIterator.Current);
                    if (fill.MoveToAttribute(fillName, fillNamespace)) {
                        yFill = fill.Value;
                    }
                }
            }
        }
        if (yFill != null) {
            // With yFill "abc" this writes "#abc", and the method ends there without reaching the
            // context-level fallback.
            output.WriteStringUnchecked(("#" + yFill));
            return;
        }

        // This fallback runs only when none of the earlier steps matched or returned. When the
        // context node has a yName child, the first fill on such a child is written with a "#" prefix.
        positionIterator.Create(context, yName, positionNamespace);
        // The do/while runs only when a yName child exists. If none of those children has a fill,
        // yFill stays null and C# concatenation turns "#" + null into "#", so "#" alone is
        // written. With no yName child at all, nothing is written.
        if (positionIterator.MoveNext()) {
            do {
                fill = SyncToNavigator(fill, positionIterator.Current);
                if (fill.MoveToAttribute(fillName, fillNamespace)) {
                    yFill = fill.Value;
                }
            } while (yFill == null && positionIterator.MoveNext());
            output.WriteStringUnchecked(("#" + yFill));
        }
    }
    
    /// <summary>
    /// Five result-tree fragments are opened before any is closed and are closed in reverse order.
    /// The innermost holds the WriteReplacedText call with the "#" pair, and each closed fragment becomes the
    /// input of the next WriteReplacedText call: "ppt_x", then "ppt_y", then "ppt_h", then "ppt_w". Adding,
    /// removing or reordering a StartRtfConstruction breaks this pairing with EndRtfConstruction.
    /// </summary>
    private static void WriteTranslatedStringValue(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Collections.Generic.IList<System.Xml.XPath.XPathNavigator> strVal)
    {
        // output is replaced through the out parameter by each Start/EndRtfConstruction call, so
        // the caller's writer is kept in outerOutput for the final write.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        System.Xml.Xsl.Runtime.XmlQueryOutput outerOutput = output;
        // This first fragment is the outermost one and is the last to be closed.
        runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl", out output);
        // All five runtime variables refer to the same runtime object; each just names the level
        // whose WriteReplacedText call it serves.
        System.Xml.Xsl.Runtime.XmlQueryRuntime widthRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence widthInput = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // Each reuse variable is null, so the later CreateOrReuse calls build new sequences.
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence widthReuse = widthInput;
        runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime heightRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence heightInput = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence heightReuse = heightInput;
        runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime yRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence yInput = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence yReuse = yInput;
        runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime xRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xInput = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence xReuse = xInput;
        runtime.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/customAnim.xsl", out output);
        System.Xml.Xsl.Runtime.XmlQueryRuntime hashRuntime = runtime;
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence values = default(System.Xml.Xsl.Runtime.XmlQueryNodeSequence);
        // The loop starts index at -1 and increments before its bound test, so it visits positions
        // 0 to Count-1. An empty strVal leaves values empty, and WriteReplacedText still runs on
        // it.
        values = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(values);
        System.Xml.Xsl.Runtime.XmlQueryNodeSequence valuesTarget = values;
        int index = -1;
        while (true) {
            index = (index + 1);
            if ((index >= strVal.Count)) {
                break;
            }
            valuesTarget.AddClone(strVal[index]);
            valuesTarget = values;
        }
        // The WriteReplacedText calls run from the innermost fragment outwards. The "#" pair is handled first and
        // the "ppt_w" pair last.
        WriteReplacedText(hashRuntime, values, "#", "");
        // Each EndRtfConstruction closes the most recently started fragment and returns it as a
        // navigator, and CreateOrReuse wraps that navigator as a one-node sequence for the next
        // WriteReplacedText call.
        xInput = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(xReuse, runtime.EndRtfConstruction(out output));
        WriteReplacedText(xRuntime, xInput, "ppt_x", "x");
        yInput = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(yReuse, runtime.EndRtfConstruction(out output));
        WriteReplacedText(yRuntime, yInput, "ppt_y", "y");
        heightInput = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(heightReuse, runtime.EndRtfConstruction(out output));
        WriteReplacedText(heightRuntime, heightInput, "ppt_h", "height");
        widthInput = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(widthReuse, runtime.EndRtfConstruction(out output));
        WriteReplacedText(widthRuntime, widthInput, "ppt_w", "width");
        // This fifth EndRtfConstruction closes the outermost fragment, so its string value, the
        // result after all five replacement steps, goes to the caller's writer as text.
        outerOutput.WriteString(runtime.EndRtfConstruction(out output).Value);
    }
}
