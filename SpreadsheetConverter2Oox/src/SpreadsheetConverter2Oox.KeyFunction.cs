#pragma warning disable 1591

public static partial class SpreadsheetConverter2Oox {
    
    // Functions
    private static void key(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, string keyName, System.Xml.XmlQualifiedName keyQName, string keyValue, System.Xml.XPath.XPathNavigator context) {
        // The output is read once from the runtime and used by every branch, so all writes in one
        // call go to the same output. The lookups take the runtime as an argument, so anything
        // they write also lands in the runtime, before this method's own writes for that lookup.
        System.Xml.Xsl.Runtime.XmlQueryOutput output = runtime.Output;
        // Each index, list and item triple belongs to exactly one branch and is assigned only
        // inside it. On any single call most of them stay unassigned. Multi-definition keys use
        // numbered triples, one per lookup.
        int styleMapIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleMapItems;
        System.Xml.XPath.XPathItem styleMapItem;
        int pageStyleIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> pageStyleItems;
        System.Xml.XPath.XPathItem pageStyleItem;
        int hyperlinkIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> hyperlinkItems;
        System.Xml.XPath.XPathItem hyperlinkItem;
        int fontIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> fontItems;
        System.Xml.XPath.XPathItem fontItem;
        int timeIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> timeItems;
        System.Xml.XPath.XPathItem timeItem;
        int dateIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> dateItems;
        System.Xml.XPath.XPathItem dateItem;
        int currencyIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> currencyItems;
        System.Xml.XPath.XPathItem currencyItem;
        int percentageIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> percentageItems;
        System.Xml.XPath.XPathItem percentageItem;
        int textIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> textItems;
        System.Xml.XPath.XPathItem textItem;
        int tableCellIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableCellItems;
        System.Xml.XPath.XPathItem tableCellItem;
        int axisIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> axisItems1;
        System.Xml.XPath.XPathItem axisItem1;
        int axisIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> axisItems2;
        System.Xml.XPath.XPathItem axisItem2;
        int seriesIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> seriesItems1;
        System.Xml.XPath.XPathItem seriesItem1;
        int seriesIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> seriesItems2;
        System.Xml.XPath.XPathItem seriesItem2;
        int headerIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> headerItems1;
        System.Xml.XPath.XPathItem headerItem1;
        int headerIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> headerItems2;
        System.Xml.XPath.XPathItem headerItem2;
        int rowsIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> rowsItems1;
        System.Xml.XPath.XPathItem rowsItem1;
        int rowsIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> rowsItems2;
        System.Xml.XPath.XPathItem rowsItem2;
        int numberIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numberItems1;
        System.Xml.XPath.XPathItem numberItem1;
        int numberIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numberItems2;
        System.Xml.XPath.XPathItem numberItem2;
        int numberIndex3;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numberItems3;
        System.Xml.XPath.XPathItem numberItem3;
        int numberIndex4;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numberItems4;
        System.Xml.XPath.XPathItem numberItem4;
        int numTextStyleIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numTextStyleItems1;
        System.Xml.XPath.XPathItem numTextStyleItem1;
        int numTextStyleIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numTextStyleItems2;
        System.Xml.XPath.XPathItem numTextStyleItem2;
        int numTextStyleIndex3;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> numTextStyleItems3;
        System.Xml.XPath.XPathItem numTextStyleItem3;
        int styleIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleItems1;
        System.Xml.XPath.XPathItem styleItem1;
        int styleIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleItems2;
        System.Xml.XPath.XPathItem styleItem2;
        int styleIndex3;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleItems3;
        System.Xml.XPath.XPathItem styleItem3;
        int styleIndex4;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleItems4;
        System.Xml.XPath.XPathItem styleItem4;
        int configItemIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> configItemItems1;
        System.Xml.XPath.XPathItem configItemItem1;
        int configItemIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> configItemItems2;
        System.Xml.XPath.XPathItem configItemItem2;
        int tableMasterPageIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableMasterPageItems;
        System.Xml.XPath.XPathItem tableMasterPageItem;
        int styleFamilyIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> styleFamilyItems;
        System.Xml.XPath.XPathItem styleFamilyItem;
        int tableRowIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableRowItems;
        System.Xml.XPath.XPathItem tableRowItem;
        int oldValueIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> oldValueItems;
        System.Xml.XPath.XPathItem oldValueItem;
        int tableIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableItems1;
        System.Xml.XPath.XPathItem tableItem1;
        int tableIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> tableItems2;
        System.Xml.XPath.XPathItem tableItem2;
        int pivotIndex;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> pivotItems;
        System.Xml.XPath.XPathItem pivotItem;
        int chartIndex1;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> chartItems1;
        System.Xml.XPath.XPathItem chartItem1;
        int chartIndex2;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> chartItems2;
        System.Xml.XPath.XPathItem chartItem2;
        int chartIndex3;
        System.Collections.Generic.IList<System.Xml.XPath.XPathItem> chartItems3;
        System.Xml.XPath.XPathItem chartItem3;
        // Initialised to the default so that CreateOrReuse below has a defined first argument. No
        // branch except the undefined-key path touches it.
        System.Xml.Xsl.Runtime.XmlQuerySequence<string> errorArgs = default(System.Xml.Xsl.Runtime.XmlQuerySequence<string>);
        // Every key name is tested against an XmlQualifiedName with an empty namespace URI.
        // XmlQualifiedName.Equals compares both the local name and the namespace ordinally. So a
        // key declared in any namespace never matches a branch and always ends in the
        // undefined-key error, and the test is case-sensitive. The keyName string plays no part in
        // the match; it is used only in the error message, so it can differ from keyQName without
        // changing which branch runs.
        if (keyQName.Equals(new System.Xml.XmlQualifiedName("styleMap", ""))) {
            // NavigatorsToItems turns the lookup's result into a list before anything is written.
            // The list's order is the output order, and its Count fixes the number of writes.
            styleMapItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupStyleMapKey(runtime, context, keyValue));
            styleMapIndex = -1;
            // The index starts at -1 and is incremented inside the condition before it is compared
            // with Count, so each pass reads indices 0 to Count-1. With Count 3 the passes use 0,
            // 1 and 2, and the fourth test (3 < 3) ends the loop. With an empty list the first
            // test (0 < 0) fails and nothing is written. The constant true operands have no effect
            // on the test.
            for (; ((true) 
                        && (((styleMapIndex = (styleMapIndex + 1)) < styleMapItems.Count) 
                        && true)); ) {
                styleMapItem = styleMapItems[styleMapIndex];
                // Each item goes to the runtime output as it stands, one call per item, in list
                // order. This method adds no wrapping, separators or copies.
                output.WriteItem(styleMapItem);
            }
        }
        else {
            // Single-definition key: exactly one lookup, whose whole result is written. If it
            // returns nothing, this call writes nothing, and no error is raised for an empty
            // match.
            if (keyQName.Equals(new System.Xml.XmlQualifiedName("pageStyle", ""))) {
                pageStyleItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindPageLayoutsByName(runtime, context, keyValue));
                pageStyleIndex = -1;
                for (; ((true) 
                            && (((pageStyleIndex = (pageStyleIndex + 1)) < pageStyleItems.Count) 
                            && true)); ) {
                    pageStyleItem = pageStyleItems[pageStyleIndex];
                    output.WriteItem(pageStyleItem);
                }
            }
            else {
                // The keyValue string goes to the lookup unchanged. This method does not split,
                // trim or compare it, so any matching rules on the value belong to the lookup.
                if (keyQName.Equals(new System.Xml.XmlQualifiedName("hyperlink", ""))) {
                    hyperlinkItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindLinksByHref(runtime, context, keyValue));
                    hyperlinkIndex = -1;
                    for (; ((true) 
                                && (((hyperlinkIndex = (hyperlinkIndex + 1)) < hyperlinkItems.Count) 
                                && true)); ) {
                        hyperlinkItem = hyperlinkItems[hyperlinkIndex];
                        output.WriteItem(hyperlinkItem);
                    }
                }
                else {
                    // One lookup. Its result order is passed through as is.
                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("font", ""))) {
                        fontItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindFontFacesByName(runtime, context, keyValue));
                        fontIndex = -1;
                        for (; ((true) 
                                    && (((fontIndex = (fontIndex + 1)) < fontItems.Count) 
                                    && true)); ) {
                            fontItem = fontItems[fontIndex];
                            output.WriteItem(fontItem);
                        }
                    }
                    else {
                        // "time", "date", "currency", "percentage" and "text" each map to one
                        // lookup. Their branches differ only in the lookup they call.
                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("time", ""))) {
                            timeItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindTimeStylesByName(runtime, context, keyValue));
                            timeIndex = -1;
                            for (; ((true) 
                                        && (((timeIndex = (timeIndex + 1)) < timeItems.Count) 
                                        && true)); ) {
                                timeItem = timeItems[timeIndex];
                                output.WriteItem(timeItem);
                            }
                        }
                        else {
                            if (keyQName.Equals(new System.Xml.XmlQualifiedName("date", ""))) {
                                dateItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindDateStylesByName(runtime, context, keyValue));
                                dateIndex = -1;
                                for (; ((true) 
                                            && (((dateIndex = (dateIndex + 1)) < dateItems.Count) 
                                            && true)); ) {
                                    dateItem = dateItems[dateIndex];
                                    output.WriteItem(dateItem);
                                }
                            }
                            else {
                                if (keyQName.Equals(new System.Xml.XmlQualifiedName("currency", ""))) {
                                    currencyItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindCurrencyStylesByName(runtime, context, keyValue));
                                    currencyIndex = -1;
                                    for (; ((true) 
                                                && (((currencyIndex = (currencyIndex + 1)) < currencyItems.Count) 
                                                && true)); ) {
                                        currencyItem = currencyItems[currencyIndex];
                                        output.WriteItem(currencyItem);
                                    }
                                }
                                else {
                                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("percentage", ""))) {
                                        percentageItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindPercentageStylesByName(runtime, context, keyValue));
                                        percentageIndex = -1;
                                        for (; ((true) 
                                                    && (((percentageIndex = (percentageIndex + 1)) < percentageItems.Count) 
                                                    && true)); ) {
                                            percentageItem = percentageItems[percentageIndex];
                                            output.WriteItem(percentageItem);
                                        }
                                    }
                                    else {
                                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("text", ""))) {
                                            textItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindTextStylesByName(runtime, context, keyValue));
                                            textIndex = -1;
                                            for (; ((true) 
                                                        && (((textIndex = (textIndex + 1)) < textItems.Count) 
                                                        && true)); ) {
                                                textItem = textItems[textIndex];
                                                output.WriteItem(textItem);
                                            }
                                        }
                                        else {
                                            // Matched as the exact string "table-cell". This key
                                            // calls FindCellsByStyleName with the same context and
                                            // keyValue as every other branch.
                                            if (keyQName.Equals(new System.Xml.XmlQualifiedName("table-cell", ""))) {
                                                tableCellItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindCellsByStyleName(runtime, context, keyValue));
                                                tableCellIndex = -1;
                                                for (; ((true) 
                                                            && (((tableCellIndex = (tableCellIndex + 1)) < tableCellItems.Count) 
                                                            && true)); ) {
                                                    tableCellItem = tableCellItems[tableCellIndex];
                                                    output.WriteItem(tableCellItem);
                                                }
                                            }
                                            else {
                                                // This key has two definitions, each served by its
                                                // own lookup. Results are written in definition
                                                // order: every item from LookupAxisKey, then every
                                                // item from LookupAxisKeySecondDefinition. Nothing
                                                // here merges, sorts or removes repeats. A node
                                                // returned by both lookups is written twice, and
                                                // swapping the two blocks changes the output order.
                                                if (keyQName.Equals(new System.Xml.XmlQualifiedName("SP2axis", ""))) {
                                                    axisItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupAxisKey(runtime, context, keyValue));
                                                    axisIndex1 = -1;
                                                    for (; ((true) 
                                                                && (((axisIndex1 = (axisIndex1 + 1)) < axisItems1.Count) 
                                                                && true)); ) {
                                                        axisItem1 = axisItems1[axisIndex1];
                                                        output.WriteItem(axisItem1);
                                                    }
                                                    // The second lookup starts only after the first list
                                                    // has been fully written. Both receive the same
                                                    // context and keyValue, so neither depends on the
                                                    // other's result.
                                                    axisItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupAxisKeySecondDefinition(runtime, context, keyValue));
                                                    axisIndex2 = -1;
                                                    for (; ((true) 
                                                                && (((axisIndex2 = (axisIndex2 + 1)) < axisItems2.Count) 
                                                                && true)); ) {
                                                        axisItem2 = axisItems2[axisIndex2];
                                                        output.WriteItem(axisItem2);
                                                    }
                                                }
                                                else {
                                                    // Two definitions, written one after the other with
                                                    // no de-duplication. Any node found by both lookups
                                                    // appears twice, first-definition items ahead of
                                                    // second-definition items.
                                                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("series", ""))) {
                                                        seriesItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupSeriesKey(runtime, context, keyValue));
                                                        seriesIndex1 = -1;
                                                        for (; ((true) 
                                                                    && (((seriesIndex1 = (seriesIndex1 + 1)) < seriesItems1.Count) 
                                                                    && true)); ) {
                                                            seriesItem1 = seriesItems1[seriesIndex1];
                                                            output.WriteItem(seriesItem1);
                                                        }
                                                        seriesItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupSeriesKeySecondDefinition(runtime, context, keyValue));
                                                        seriesIndex2 = -1;
                                                        for (; ((true) 
                                                                    && (((seriesIndex2 = (seriesIndex2 + 1)) < seriesItems2.Count) 
                                                                    && true)); ) {
                                                            seriesItem2 = seriesItems2[seriesIndex2];
                                                            output.WriteItem(seriesItem2);
                                                        }
                                                    }
                                                    else {
                                                        // Same two-pass pattern as the other
                                                        // multi-definition keys: LookupHeaderKey results
                                                        // precede LookupHeaderKeySecondDefinition results,
                                                        // and repeats are kept.
                                                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("header", ""))) {
                                                            headerItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupHeaderKey(runtime, context, keyValue));
                                                            headerIndex1 = -1;
                                                            for (; ((true) 
                                                                        && (((headerIndex1 = (headerIndex1 + 1)) < headerItems1.Count) 
                                                                        && true)); ) {
                                                                headerItem1 = headerItems1[headerIndex1];
                                                                output.WriteItem(headerItem1);
                                                            }
                                                            headerItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupHeaderKeySecondDefinition(runtime, context, keyValue));
                                                            headerIndex2 = -1;
                                                            for (; ((true) 
                                                                        && (((headerIndex2 = (headerIndex2 + 1)) < headerItems2.Count) 
                                                                        && true)); ) {
                                                                headerItem2 = headerItems2[headerIndex2];
                                                                output.WriteItem(headerItem2);
                                                            }
                                                        }
                                                        else {
                                                            // Two lookups whose results are concatenated in the
                                                            // order 1 then 2. A row matched by both is emitted
                                                            // once per lookup.
                                                            if (keyQName.Equals(new System.Xml.XmlQualifiedName("rows", ""))) {
                                                                rowsItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupRowsKey1(runtime, context, keyValue));
                                                                rowsIndex1 = -1;
                                                                for (; ((true) 
                                                                            && (((rowsIndex1 = (rowsIndex1 + 1)) < rowsItems1.Count) 
                                                                            && true)); ) {
                                                                    rowsItem1 = rowsItems1[rowsIndex1];
                                                                    output.WriteItem(rowsItem1);
                                                                }
                                                                rowsItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupRowsKey2(runtime, context, keyValue));
                                                                rowsIndex2 = -1;
                                                                for (; ((true) 
                                                                            && (((rowsIndex2 = (rowsIndex2 + 1)) < rowsItems2.Count) 
                                                                            && true)); ) {
                                                                    rowsItem2 = rowsItems2[rowsIndex2];
                                                                    output.WriteItem(rowsItem2);
                                                                }
                                                            }
                                                            else {
                                                                // Four lookups run in a fixed order, 1 to 4, and
                                                                // each list is written in full before the next
                                                                // lookup is called. For example, if the lookups
                                                                // return 2, 0, 1 and 3 items, the output holds 6
                                                                // items: the 2 from the first, the 1 from the third,
                                                                // then the 3 from the fourth. Repeats across lookups
                                                                // are not removed.
                                                                if (keyQName.Equals(new System.Xml.XmlQualifiedName("number", ""))) {
                                                                    numberItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumberKey1(runtime, context, keyValue));
                                                                    numberIndex1 = -1;
                                                                    for (; ((true) 
                                                                                && (((numberIndex1 = (numberIndex1 + 1)) < numberItems1.Count) 
                                                                                && true)); ) {
                                                                        numberItem1 = numberItems1[numberIndex1];
                                                                        output.WriteItem(numberItem1);
                                                                    }
                                                                    numberItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumberKey2(runtime, context, keyValue));
                                                                    numberIndex2 = -1;
                                                                    for (; ((true) 
                                                                                && (((numberIndex2 = (numberIndex2 + 1)) < numberItems2.Count) 
                                                                                && true)); ) {
                                                                        numberItem2 = numberItems2[numberIndex2];
                                                                        output.WriteItem(numberItem2);
                                                                    }
                                                                    numberItems3 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumberKey3(runtime, context, keyValue));
                                                                    numberIndex3 = -1;
                                                                    for (; ((true) 
                                                                                && (((numberIndex3 = (numberIndex3 + 1)) < numberItems3.Count) 
                                                                                && true)); ) {
                                                                        numberItem3 = numberItems3[numberIndex3];
                                                                        output.WriteItem(numberItem3);
                                                                    }
                                                                    numberItems4 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumberKey4(runtime, context, keyValue));
                                                                    numberIndex4 = -1;
                                                                    for (; ((true) 
                                                                                && (((numberIndex4 = (numberIndex4 + 1)) < numberItems4.Count) 
                                                                                && true)); ) {
                                                                        numberItem4 = numberItems4[numberIndex4];
                                                                        output.WriteItem(numberItem4);
                                                                    }
                                                                }
                                                                else {
                                                                    // Three lookups, written in the order 1, 2, 3. The
                                                                    // output is the plain concatenation of their lists,
                                                                    // so the same node can appear more than once.
                                                                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("numtextStyle", ""))) {
                                                                        numTextStyleItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumTextStyleKey1(runtime, context, keyValue));
                                                                        numTextStyleIndex1 = -1;
                                                                        for (; ((true) 
                                                                                    && (((numTextStyleIndex1 = (numTextStyleIndex1 + 1)) < numTextStyleItems1.Count) 
                                                                                    && true)); ) {
                                                                            numTextStyleItem1 = numTextStyleItems1[numTextStyleIndex1];
                                                                            output.WriteItem(numTextStyleItem1);
                                                                        }
                                                                        numTextStyleItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumTextStyleKey2(runtime, context, keyValue));
                                                                        numTextStyleIndex2 = -1;
                                                                        for (; ((true) 
                                                                                    && (((numTextStyleIndex2 = (numTextStyleIndex2 + 1)) < numTextStyleItems2.Count) 
                                                                                    && true)); ) {
                                                                            numTextStyleItem2 = numTextStyleItems2[numTextStyleIndex2];
                                                                            output.WriteItem(numTextStyleItem2);
                                                                        }
                                                                        numTextStyleItems3 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupNumTextStyleKey3(runtime, context, keyValue));
                                                                        numTextStyleIndex3 = -1;
                                                                        for (; ((true) 
                                                                                    && (((numTextStyleIndex3 = (numTextStyleIndex3 + 1)) < numTextStyleItems3.Count) 
                                                                                    && true)); ) {
                                                                            numTextStyleItem3 = numTextStyleItems3[numTextStyleIndex3];
                                                                            output.WriteItem(numTextStyleItem3);
                                                                        }
                                                                    }
                                                                    else {
                                                                        // Four lookups feed this key. Three are named
                                                                        // FindStylesByName… and the fourth LookupStyleKey4,
                                                                        // and all are called with the same arguments. The
                                                                        // output order is their call order, with no
                                                                        // de-duplication. A new definition for this key
                                                                        // needs its own list, index and item variables and
                                                                        // another loop placed where its results should fall
                                                                        // in that order.
                                                                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("style", ""))) {
                                                                            styleItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindStylesByName(runtime, context, keyValue));
                                                                            styleIndex1 = -1;
                                                                            for (; ((true) 
                                                                                        && (((styleIndex1 = (styleIndex1 + 1)) < styleItems1.Count) 
                                                                                        && true)); ) {
                                                                                styleItem1 = styleItems1[styleIndex1];
                                                                                output.WriteItem(styleItem1);
                                                                            }
                                                                            styleItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindStylesByNameSecondDefinition(runtime, context, keyValue));
                                                                            styleIndex2 = -1;
                                                                            for (; ((true) 
                                                                                        && (((styleIndex2 = (styleIndex2 + 1)) < styleItems2.Count) 
                                                                                        && true)); ) {
                                                                                styleItem2 = styleItems2[styleIndex2];
                                                                                output.WriteItem(styleItem2);
                                                                            }
                                                                            styleItems3 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindStylesByNameThirdDefinition(runtime, context, keyValue));
                                                                            styleIndex3 = -1;
                                                                            for (; ((true) 
                                                                                        && (((styleIndex3 = (styleIndex3 + 1)) < styleItems3.Count) 
                                                                                        && true)); ) {
                                                                                styleItem3 = styleItems3[styleIndex3];
                                                                                output.WriteItem(styleItem3);
                                                                            }
                                                                            styleItems4 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupStyleKey4(runtime, context, keyValue));
                                                                            styleIndex4 = -1;
                                                                            for (; ((true) 
                                                                                        && (((styleIndex4 = (styleIndex4 + 1)) < styleItems4.Count) 
                                                                                        && true)); ) {
                                                                                styleItem4 = styleItems4[styleIndex4];
                                                                                output.WriteItem(styleItem4);
                                                                            }
                                                                        }
                                                                        else {
                                                                            // The names "ConfigItem", "StyleFamily" and
                                                                            // "OldValue" start with capitals, and the match is
                                                                            // case-sensitive. "configitem" or "styleFamily"
                                                                            // falls through to the undefined-key error. Both
                                                                            // config-item lookups are written in order with
                                                                            // repeats kept.
                                                                            if (keyQName.Equals(new System.Xml.XmlQualifiedName("ConfigItem", ""))) {
                                                                                configItemItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindConfigItemsByName(runtime, context, keyValue));
                                                                                configItemIndex1 = -1;
                                                                                for (; ((true) 
                                                                                            && (((configItemIndex1 = (configItemIndex1 + 1)) < configItemItems1.Count) 
                                                                                            && true)); ) {
                                                                                    configItemItem1 = configItemItems1[configItemIndex1];
                                                                                    output.WriteItem(configItemItem1);
                                                                                }
                                                                                configItemItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindConfigItemsByNameSecondDefinition(runtime, context, keyValue));
                                                                                configItemIndex2 = -1;
                                                                                for (; ((true) 
                                                                                            && (((configItemIndex2 = (configItemIndex2 + 1)) < configItemItems2.Count) 
                                                                                            && true)); ) {
                                                                                    configItemItem2 = configItemItems2[configItemIndex2];
                                                                                    output.WriteItem(configItemItem2);
                                                                                }
                                                                            }
                                                                            else {
                                                                                // The branch is chosen by the key name
                                                                                // "tableMasterPage" alone. The lookup it calls,
                                                                                // FindTableStylesByName, is free to change name
                                                                                // without affecting callers, who only ever pass the
                                                                                // key name.
                                                                                if (keyQName.Equals(new System.Xml.XmlQualifiedName("tableMasterPage", ""))) {
                                                                                    tableMasterPageItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindTableStylesByName(runtime, context, keyValue));
                                                                                    tableMasterPageIndex = -1;
                                                                                    for (; ((true) 
                                                                                                && (((tableMasterPageIndex = (tableMasterPageIndex + 1)) < tableMasterPageItems.Count) 
                                                                                                && true)); ) {
                                                                                        tableMasterPageItem = tableMasterPageItems[tableMasterPageIndex];
                                                                                        output.WriteItem(tableMasterPageItem);
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    // One lookup: every item returned by
                                                                                    // FindStylesByFamily for this keyValue is written in
                                                                                    // its list order.
                                                                                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("StyleFamily", ""))) {
                                                                                        styleFamilyItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindStylesByFamily(runtime, context, keyValue));
                                                                                        styleFamilyIndex = -1;
                                                                                        for (; ((true) 
                                                                                                    && (((styleFamilyIndex = (styleFamilyIndex + 1)) < styleFamilyItems.Count) 
                                                                                                    && true)); ) {
                                                                                            styleFamilyItem = styleFamilyItems[styleFamilyIndex];
                                                                                            output.WriteItem(styleFamilyItem);
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        // "table-row" is matched exactly. It is distinct
                                                                                        // from "table" and "table-cell", and each of the
                                                                                        // three has its own branch.
                                                                                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("table-row", ""))) {
                                                                                            tableRowItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupTableRowKey(runtime, context, keyValue));
                                                                                            tableRowIndex = -1;
                                                                                            for (; ((true) 
                                                                                                        && (((tableRowIndex = (tableRowIndex + 1)) < tableRowItems.Count) 
                                                                                                        && true)); ) {
                                                                                                tableRowItem = tableRowItems[tableRowIndex];
                                                                                                output.WriteItem(tableRowItem);
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            // One lookup; its items are written in its list
                                                                                            // order, with none dropped or repeated by this
                                                                                            // method.
                                                                                            if (keyQName.Equals(new System.Xml.XmlQualifiedName("OldValue", ""))) {
                                                                                                oldValueItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindContentChangesById(runtime, context, keyValue));
                                                                                                oldValueIndex = -1;
                                                                                                for (; ((true) 
                                                                                                            && (((oldValueIndex = (oldValueIndex + 1)) < oldValueItems.Count) 
                                                                                                            && true)); ) {
                                                                                                    oldValueItem = oldValueItems[oldValueIndex];
                                                                                                    output.WriteItem(oldValueItem);
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                // "table" is compared as a whole name, so it never
                                                                                                // matches "table-row" or "table-cell", which have
                                                                                                // their own branches above. Results from
                                                                                                // LookupTableKey are written before those from
                                                                                                // FindTablesByName, and a node found by both appears
                                                                                                // twice.
                                                                                                if (keyQName.Equals(new System.Xml.XmlQualifiedName("table", ""))) {
                                                                                                    tableItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupTableKey(runtime, context, keyValue));
                                                                                                    tableIndex1 = -1;
                                                                                                    for (; ((true) 
                                                                                                                && (((tableIndex1 = (tableIndex1 + 1)) < tableItems1.Count) 
                                                                                                                && true)); ) {
                                                                                                        tableItem1 = tableItems1[tableIndex1];
                                                                                                        output.WriteItem(tableItem1);
                                                                                                    }
                                                                                                    tableItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(FindTablesByName(runtime, context, keyValue));
                                                                                                    tableIndex2 = -1;
                                                                                                    for (; ((true) 
                                                                                                                && (((tableIndex2 = (tableIndex2 + 1)) < tableItems2.Count) 
                                                                                                                && true)); ) {
                                                                                                        tableItem2 = tableItems2[tableIndex2];
                                                                                                        output.WriteItem(tableItem2);
                                                                                                    }
                                                                                                }
                                                                                                else {
                                                                                                    // Single-definition key. An empty lookup result
                                                                                                    // produces no output and no error.
                                                                                                    if (keyQName.Equals(new System.Xml.XmlQualifiedName("pivot", ""))) {
                                                                                                        pivotItems = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupPivotKey(runtime, context, keyValue));
                                                                                                        pivotIndex = -1;
                                                                                                        for (; ((true) 
                                                                                                                    && (((pivotIndex = (pivotIndex + 1)) < pivotItems.Count) 
                                                                                                                    && true)); ) {
                                                                                                            pivotItem = pivotItems[pivotIndex];
                                                                                                            output.WriteItem(pivotItem);
                                                                                                        }
                                                                                                    }
                                                                                                    else {
                                                                                                        // Three definitions, written in the order first,
                                                                                                        // second, third. This is the last named branch, so
                                                                                                        // it is reached only after 24 failed comparisons,
                                                                                                        // each building a new XmlQualifiedName. The order of
                                                                                                        // the tests affects only how many comparisons run,
                                                                                                        // never which branch runs, because all 25 names are
                                                                                                        // distinct.
                                                                                                        if (keyQName.Equals(new System.Xml.XmlQualifiedName("chart", ""))) {
                                                                                                            chartItems1 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupChartKey(runtime, context, keyValue));
                                                                                                            chartIndex1 = -1;
                                                                                                            for (; ((true) 
                                                                                                                        && (((chartIndex1 = (chartIndex1 + 1)) < chartItems1.Count) 
                                                                                                                        && true)); ) {
                                                                                                                chartItem1 = chartItems1[chartIndex1];
                                                                                                                output.WriteItem(chartItem1);
                                                                                                            }
                                                                                                            // Starts after the first chart list is exhausted.
                                                                                                            // Results stay grouped by definition rather than
                                                                                                            // interleaved.
                                                                                                            chartItems2 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupChartKeySecondDefinition(runtime, context, keyValue));
                                                                                                            chartIndex2 = -1;
                                                                                                            for (; ((true) 
                                                                                                                        && (((chartIndex2 = (chartIndex2 + 1)) < chartItems2.Count) 
                                                                                                                        && true)); ) {
                                                                                                                chartItem2 = chartItems2[chartIndex2];
                                                                                                                output.WriteItem(chartItem2);
                                                                                                            }
                                                                                                            // The third chart lookup. Its items always come last
                                                                                                            // for this key.
                                                                                                            chartItems3 = System.Xml.Xsl.Runtime.XmlILStorageConverter.NavigatorsToItems(LookupChartKeyThirdDefinition(runtime, context, keyValue));
                                                                                                            chartIndex3 = -1;
                                                                                                            for (; ((true) 
                                                                                                                        && (((chartIndex3 = (chartIndex3 + 1)) < chartItems3.Count) 
                                                                                                                        && true)); ) {
                                                                                                                chartItem3 = chartItems3[chartIndex3];
                                                                                                                output.WriteItem(chartItem3);
                                                                                                            }
                                                                                                        }
                                                                                                        else {
                                                                                                            // Reached only when keyQName matched none of the 25
                                                                                                            // names above, including a name that differs only in
                                                                                                            // case or namespace. No lookup has run and nothing
                                                                                                            // has been written to output for this call. The
                                                                                                            // runtime then raises the Xslt_UndefinedKey error,
                                                                                                            // so no branch result exists for this key.
                                                                                                            System.Xml.Xsl.Runtime.XmlQueryRuntime errorRuntime = runtime;
                                                                                                            // The XSLT function library is taken from the same
                                                                                                            // runtime that raises the error, so the message text
                                                                                                            // comes from that library's message table for the
                                                                                                            // given id.
                                                                                                            System.Xml.Xsl.Runtime.XsltLibrary xsltFunctions = runtime.XsltFunctions;
                                                                                                            string messageId = "Xslt_UndefinedKey";
                                                                                                            // errorArgs is still the default from its
                                                                                                            // declaration, because no earlier path assigns it.
                                                                                                            // After this call it holds exactly one string,
                                                                                                            // keyName, which is the only argument passed to
                                                                                                            // FormatMessage. The message therefore shows keyName
                                                                                                            // as the caller spelled it, not keyQName.
                                                                                                            errorArgs = System.Xml.Xsl.Runtime.XmlQuerySequence<string>.CreateOrReuse(errorArgs, keyName);
                                                                                                            // The exception is raised through the runtime rather
                                                                                                            // than with a plain throw, so the message id and
                                                                                                            // argument go through the XSLT library's message
                                                                                                            // formatting. Control does not fall through to any
                                                                                                            // further output after this.
                                                                                                            errorRuntime.ThrowException(xsltFunctions.FormatMessage(messageId, errorArgs));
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

#pragma warning restore 1591
