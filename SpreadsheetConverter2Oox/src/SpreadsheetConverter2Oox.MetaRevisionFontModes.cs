/*
 * Walks an XPath node tree and hands each matched element to a writer method, working like a set
 * of XSLT apply-templates modes driven through XmlQueryRuntime. Each Apply method (and abz, acb,
 * acd, ace, acf) tests the current element's qualified name against the runtime's name table. On a
 * match it wraps its arguments into sequences, calls one writer and returns, leaving that
 * element's descendants to the writer. Unmatched root and element nodes are walked child by child,
 * either in the same method or, for the parameterised font and pivot methods, in a default one.
 * Attribute, text and whitespace nodes have their string value written to runtime.Output, and
 * namespace, comment and processing-instruction nodes produce nothing.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class SpreadsheetConverter2Oox{
/// <summary>
/// Revision-log mode. Unmatched nodes recurse into this same method, so a matching element is found
/// at any depth below node.
/// </summary>
private static void ApplyRevisionLogTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
XmlQueryOutput output=runtime.Output;
// Stays null unless one of the four names matches, and is then filled with a single empty string.
XmlQueryItemSequence emptyValue=null;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
// Any of these four element names is sent to WriteRevisionLogEntry with an empty string for its single parameter.
if (runtime.IsQNameEqual(node, 397, 8) || runtime.IsQNameEqual(node, 398, 8) || runtime.IsQNameEqual(node, 11, 8) || runtime.IsQNameEqual(node, 396, 8)) {
emptyValue=XmlQueryItemSequence.CreateOrReuse(emptyValue, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteRevisionLogEntry(runtime, node, emptyValue);
return;
}
}
// 508 is binary 111111100, bits 2 to 8, so the test is zero only for Root (0) and Element (1). For
// example, an element gives 1<<1 = 2, and 2 & 508 = 0, so its children are visited.
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyRevisionLogTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
// Reached only for attribute, text and whitespace nodes. 395 is binary 110001011, bits 0, 1, 3, 7
// and 8, which are Root, Element, Namespace, ProcessingInstruction and Comment. For example, Text
// (4) gives 16 & 395 = 0, so its value is written, while Comment (8) gives 256 & 395 != 0 and is
// dropped.
output.WriteString(node.Value);
}
}

/// <summary>
/// Core-properties mode. Element names are tried in a fixed order and the first name that matches
/// decides the branch. If that branch's extra test fails (the name attribute value, or the parent
/// chain), later names are not tried, and the element falls through to the default walk of its
/// children.
/// </summary>
private static void ApplyCorePropertyTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
XPathNavigator statusNavigator=null;
XPathNavigator categoryNavigator=null;
XPathNavigator parentNavigator=null;
XPathNavigator rootNavigator=null;
ContentIterator children=default(ContentIterator);
XmlQueryOutput output=runtime.Output;
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 3, 4)) {
statusNavigator=SyncToNavigator(statusNavigator, node);
// A name attribute value of "Content Status" is checked before "Category". An element carrying
// that value never reaches WriteCoreCategory.
if (statusNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4)) && string.Equals(statusNavigator.Value, "Content Status")) {
WriteCoreContentStatus(runtime, node);
return;
}
// If the name attribute is missing or holds another value, such as "Keywords", both checks fail.
// The element is then handled like an unmatched one, and its children are processed in this mode.
categoryNavigator=SyncToNavigator(categoryNavigator, node);
if (categoryNavigator.MoveToAttribute(runtime.GetAtomizedName(10), runtime.GetAtomizedName(4)) && string.Equals(categoryNavigator.Value, "Category")) {
WriteCoreCategory(runtime, node);
return;
}
}
else if (runtime.IsQNameEqual(node, 2, 1)) {
// Matches only when the parent is an element named (0,1) that sits directly under the document
// root, so this element is a child of the document element. A deeper element with the same name
// falls to the default walk.
parentNavigator=SyncToNavigator(parentNavigator, node);
if (parentNavigator.MoveToParent() && parentNavigator.NodeType==XPathNodeType.Element && runtime.IsQNameEqual(parentNavigator, 0, 1)) {
rootNavigator=SyncToNavigator(rootNavigator, parentNavigator);
if (rootNavigator.MoveToParent() && rootNavigator.NodeType==XPathNodeType.Root) {
// The writer receives node, the matched element, not either of the navigators that were moved to
// its parent and grandparent.
WriteCoreProperties(runtime, node);
return;
}
}
}
else if (runtime.IsQNameEqual(node, 289, 4)) {
WriteCoreCreated(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 290, 4)) {
WriteCoreCreator(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 291, 285)) {
WriteCoreDescription(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 292, 285)) {
WriteCoreIdentifier(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 251, 285)) {
WriteCoreLanguage(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 284, 285)) {
WriteCoreLastModifiedBy(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 293, 4)) {
WriteCoreLastPrinted(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 286, 285)) {
WriteCoreModified(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 294, 4)) {
WriteCoreRevision(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 295, 285)) {
WriteCoreSubject(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 216, 285)) {
WriteCoreTitle(runtime, node);
return;
}
else if (runtime.IsQNameEqual(node, 287, 4)) {
// These templates are not applied to the element itself. The nodes built by ReportAutoReload are copied straight
// to the output, and the element's own children are not visited.
foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(ReportAutoReload(runtime))) {
output.WriteItem(item);
}
return;
}
else if (runtime.IsQNameEqual(node, 288, 4)) {
// Same handling as the branch above. ReportHyperlinkBehaviour's result is written item by item,
// and the element's children are skipped.
foreach (XPathItem item in XmlILStorageConverter.NavigatorsToItems(ReportHyperlinkBehaviour(runtime))) {
output.WriteItem(item);
}
return;
}
}
// Also reached by elements whose name matched no branch, or whose name matched but whose extra
// test failed.
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyCorePropertyTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// Custom-properties mode, with only one matched element shape. Every other root or element node is
/// walked down in this method, and text values along the way are written out.
/// </summary>
private static void ApplyCustomPropertyTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
XPathNavigator parentNavigator=null;
XPathNavigator rootNavigator=null;
ContentIterator children=default(ContentIterator);
XmlQueryOutput output=runtime.Output;
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 2, 1)) {
parentNavigator=SyncToNavigator(parentNavigator, node);
if (parentNavigator.MoveToParent() && parentNavigator.NodeType==XPathNodeType.Element && runtime.IsQNameEqual(parentNavigator, 0, 1)) {
rootNavigator=SyncToNavigator(rootNavigator, parentNavigator);
// The same two-level test as in ApplyCorePropertyTemplates, but the match goes to WriteCustomProperties instead of WriteCoreProperties.
if (rootNavigator.MoveToParent() && rootNavigator.NodeType==XPathNodeType.Root) {
WriteCustomProperties(runtime, node);
return;
}
}
}
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyCustomPropertyTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// Recurses into itself for unmatched nodes, like ApplyRevisionLogTemplates.
/// </summary>
private static void abz(XmlQueryRuntime runtime, XPathNavigator node) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
// Same four names as ApplyRevisionLogTemplates, but WriteRevisionLogFromChange is called with no parameters.
if (runtime.IsQNameEqual(node, 397, 8) || runtime.IsQNameEqual(node, 398, 8) || runtime.IsQNameEqual(node, 11, 8) || runtime.IsQNameEqual(node, 396, 8)) {
WriteRevisionLogFromChange(runtime, node);
return;
}
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
abz(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// Pivot-source mode with three caller navigators. The navigators reach only an element that
/// matches directly, because children of an unmatched node are sent to
/// ApplyDefaultPivotRangeTemplates without them.
/// </summary>
private static void ApplyPivotSourceRangeTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator firstParam, XPathNavigator secondParam, XPathNavigator thirdParam) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 32, 8)) {
// Each sequence local starts as null and is filled by CreateOrReuse in the line after its
// declaration.
XmlQueryNodeSequence first=null;
// The parameters are passed in a fixed order with empty strings at the second and fifth positions.
// CheckPivotSourceCell depends on that order.
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryItemSequence emptyBefore=null;
emptyBefore=XmlQueryItemSequence.CreateOrReuse(emptyBefore, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryNodeSequence third=null;
third=XmlQueryNodeSequence.CreateOrReuse(third, thirdParam);
XmlQueryItemSequence emptyAfter=null;
emptyAfter=XmlQueryItemSequence.CreateOrReuse(emptyAfter, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
CheckPivotSourceCell(runtime, node, first, emptyBefore, second, third, emptyAfter);
return;
}
else if (runtime.IsQNameEqual(node, 13, 8)) {
// For name (13,8), the same three navigators are wrapped in the same order as for (32,8).
XmlQueryNodeSequence first=null;
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryNodeSequence third=null;
third=XmlQueryNodeSequence.CreateOrReuse(third, thirdParam);
// ProcessPivotSourceRow gets the three caller parameters only, with no empty-string fillers.
ProcessPivotSourceRow(runtime, node, first, second, third);
return;
}
}
else if (((1<<(int)node.NodeType)&112)!=0) {
// 112 is binary 1110000, bits 4 to 6, so text, significant-whitespace and whitespace nodes return
// here and write nothing in this mode, unlike the other methods in this file. A root node still
// reaches the child walk below.
return;
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
// Children are dispatched through ApplyDefaultPivotRangeTemplates without the three parameters, so they do not carry past this
// level.
ApplyDefaultPivotRangeTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
// After the return above, only attribute nodes reach this write.
output.WriteStringUnchecked(node.Value);
}
}

/// <summary>
/// Font mode with two caller navigators. For both font element names, firstParam fills the first
/// slot and secondParam the second, and the third slot is a fixed string.
/// </summary>
private static void acb(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator firstParam, XPathNavigator secondParam) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 106, 15)) {
XmlQueryNodeSequence first=null;
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteTextPropertiesFont(runtime, node, first, second, third);
return;
}
else if (runtime.IsQNameEqual(node, 14, 15)) {
XmlQueryNodeSequence first=null;
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryItemSequence third=null;
// WriteStyleFont receives the string "false" as its third parameter, where WriteTextPropertiesFont receives an empty string.
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("false", 1, runtime));
WriteStyleFont(runtime, node, first, second, third);
return;
}
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
// Children go through ApplyFontTemplates, which fills in defaults, so the caller's parameters apply only to the
// top-level match.
ApplyFontTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// Default font mode. Every slot is a fixed string: empty, empty, then empty for
/// WriteTextPropertiesFont or "false" for WriteStyleFont. Because unmatched nodes recurse into this
/// same method, these defaults hold at every depth.
/// </summary>
private static void ApplyFontTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 106, 15)) {
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryItemSequence second=null;
second=XmlQueryItemSequence.CreateOrReuse(second, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteTextPropertiesFont(runtime, node, first, second, third);
return;
}
else if (runtime.IsQNameEqual(node, 14, 15)) {
// The arguments for name (14,15) are built the same way as above, except the third is "false".
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryItemSequence second=null;
second=XmlQueryItemSequence.CreateOrReuse(second, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("false", 1, runtime));
WriteStyleFont(runtime, node, first, second, third);
return;
}
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyFontTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// Same as acb for name (106,15). For name (14,15), all three slots come from the caller.
/// </summary>
private static void acd(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator firstParam, XPathNavigator secondParam, XPathNavigator thirdParam) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 106, 15)) {
XmlQueryNodeSequence first=null;
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteTextPropertiesFont(runtime, node, first, second, third);
return;
}
else if (runtime.IsQNameEqual(node, 14, 15)) {
XmlQueryNodeSequence first=null;
first=XmlQueryNodeSequence.CreateOrReuse(first, firstParam);
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, secondParam);
XmlQueryNodeSequence third=null;
// Unlike acb and ApplyFontTemplates, le's third parameter comes from the caller here instead of the fixed
// "false".
third=XmlQueryNodeSequence.CreateOrReuse(third, thirdParam);
WriteStyleFont(runtime, node, first, second, third);
return;
}
}
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyFontTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// The single caller navigator goes into the second slot, not the first. For name (14,15),
/// WriteStyleFont therefore receives ("", firstParam, "false").
/// </summary>
private static void ace(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator firstParam) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 106, 15)) {
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, firstParam);
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteTextPropertiesFont(runtime, node, first, second, third);
return;
}
else if (runtime.IsQNameEqual(node, 14, 15)) {
// The first and third slots use the same fixed strings as ApplyFontTemplates, and only the second
// slot carries the caller's value.
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, firstParam);
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("false", 1, runtime));
WriteStyleFont(runtime, node, first, second, third);
return;
}
}
// Children fall back to ApplyFontTemplates, so firstParam is not carried below the matched level.
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyFontTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

/// <summary>
/// For name (106,15), WriteTextPropertiesFont gets ("", firstParam, ""), and secondParam is not
/// passed. For name (14,15), WriteStyleFont gets ("", firstParam, secondParam).
/// </summary>
private static void acf(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator firstParam, XPathNavigator secondParam) {
XmlQueryOutput output=runtime.Output;
ContentIterator children=default(ContentIterator);
if (node.NodeType==XPathNodeType.Element) {
if (runtime.IsQNameEqual(node, 106, 15)) {
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, firstParam);
XmlQueryItemSequence third=null;
third=XmlQueryItemSequence.CreateOrReuse(third, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
WriteTextPropertiesFont(runtime, node, first, second, third);
return;
}
else if (runtime.IsQNameEqual(node, 14, 15)) {
XmlQueryItemSequence first=null;
first=XmlQueryItemSequence.CreateOrReuse(first, XmlILStorageConverter.StringToAtomicValue("", 1, runtime));
XmlQueryNodeSequence second=null;
second=XmlQueryNodeSequence.CreateOrReuse(second, firstParam);
XmlQueryNodeSequence third=null;
// Here the caller's secondParam takes the third slot, where ace and ApplyFontTemplates pass the
// fixed "false".
third=XmlQueryNodeSequence.CreateOrReuse(third, secondParam);
WriteStyleFont(runtime, node, first, second, third);
return;
}
}
// Unmatched root and element nodes continue in ApplyFontTemplates, where all three slots revert to
// fixed strings.
if (((1<<(int)node.NodeType)&508)==0) {
children.Create(node);
while (children.MoveNext()) {
ApplyFontTemplates(runtime, children.Current);
}
}
else if (((1<<(int)node.NodeType)&395)==0) {
output.WriteString(node.Value);
}
}

}
