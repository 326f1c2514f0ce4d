using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;
using System.Xml.XPath;

public static partial class SpreadsheetConverter2Oox
{
  /// <summary>
  /// Processes one node. The single matching element type goes to WriteTableCellPropertiesFill with param1. Text and
  /// attribute values are copied, and any other container is walked recursively.
  /// </summary>
  static void ApplyFillTemplates(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param1) {
    XmlQueryOutput output = runtime.Output;
    XmlQueryNodeSequence sequence = default(XmlQueryNodeSequence);
    // The numeric pair identifies one element name in the runtime's name table. Only that element
    // goes to WriteTableCellPropertiesFill, with param1 wrapped as a one-item node sequence.
    if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 146, 15)) {
      XmlQueryRuntime runtimeArg = runtime;
      XPathNavigator nodeArg = node;
      sequence = XmlQueryNodeSequence.CreateOrReuse(sequence, param1);
      WriteTableCellPropertiesFill( runtimeArg, nodeArg, sequence);
    }
    else if ((1 << (int) node.NodeType & 508) != 0) {
      // Mask 395 covers Root, Element, Namespace, ProcessingInstruction and Comment. So only
      // Attribute, Text and the two whitespace types have their string value copied. The other
      // leaf types produce no output.
      if ((1 << (int) node.NodeType & 395) == 0) output.WriteString(node.Value);
    }
    else {
      // Root and non-matching elements are not copied. Their children are processed in order, but
      // through ApplyDefaultFillTemplates, so param1 is not passed further down.
      ContentIterator iterator = default(ContentIterator);
      iterator.Create( node);
      while(iterator.MoveNext()) {
        ApplyDefaultFillTemplates( runtime, iterator.Current);
      }
    }
  }
  /// <summary>
  /// Does the same as ApplyFillTemplates without a parameter. The matching element goes to WriteTableCellPropertiesFill with an empty-string
  /// item in place of param1.
  /// </summary>
  static void ApplyDefaultFillTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
    XmlQueryOutput output = runtime.Output;
    XmlQueryItemSequence sequence = default(XmlQueryItemSequence);
    if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 146, 15)) {
      XmlQueryRuntime runtimeArg = runtime;
      XPathNavigator nodeArg = node;
      // An empty string stands in for the parameter that ApplyFillTemplates would supply from param1.
      sequence = XmlQueryItemSequence.CreateOrReuse(sequence, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime));
      WriteTableCellPropertiesFill( runtimeArg, nodeArg, sequence);
    }
    else if ((1 << (int) node.NodeType & 508) != 0) {
      if ((1 << (int) node.NodeType & 395) == 0) output.WriteString(node.Value);
    }
    else {
      ContentIterator iterator = default(ContentIterator);
      iterator.Create( node);
      while(iterator.MoveNext()) {
        ApplyDefaultFillTemplates( runtime, iterator.Current);
      }
    }
  }
  /// <summary>
  /// Here mask 112 selects Text, SignificantWhitespace and Whitespace. These fall into case 0 and
  /// are dropped, so under this mode text content is never copied.
  /// </summary>
  static void ApplyBorderTemplates(XmlQueryRuntime runtime, XPathNavigator node) {
    XmlQueryOutput output = runtime.Output;
    switch (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 146, 15) ? 1 : (1 << (int) node.NodeType & 112) != 0 ? 0 : -1) {
      case 0: break;
      case 1:
      WriteCellBorder( runtime, node);
      break;
      default: {
        // Only Root and Element reach the iterator. Of the leaf types left, only attributes can
        // still get past the 395 test and be written.
        if ((1 << (int) node.NodeType & 508) == 0) {
          ContentIterator iterator = default(ContentIterator);
          iterator.Create( node);
          while(iterator.MoveNext()) {
            ApplyBorderTemplates( runtime, iterator.Current);
          }
        }
        else if ((1 << (int) node.NodeType & 395) == 0) output.WriteString(node.Value);
        break;
      }
    }
  }
  /// <summary>
  /// The position argument is only used when node matches; it is handed to WriteColumnDefaultCellStyles as is. For children,
  /// position is recounted locally.
  /// </summary>
  static void ApplyNextColumnStyleTemplates(XmlQueryRuntime runtime, XPathNavigator node, double position, XPathNavigator param1, XPathNavigator param2) {
    XmlQueryOutput output = runtime.Output;
    if (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 132, 8)) {
      XmlQueryRuntime runtimeArg = runtime;
      XPathNavigator nodeArg = node;
      double positionArg = position;
      XmlQueryNodeSequence sequence1 = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param1);
      XmlQueryNodeSequence sequence2 = XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param2);
      WriteColumnDefaultCellStyles( runtimeArg, nodeArg, positionArg, sequence1, sequence2);
    }
    else if ((1 << (int) node.NodeType & 508) != 0) {
      if ((1 << (int) node.NodeType & 395) == 0) output.WriteString(node.Value);
    }
    else {
      // Each child gets its 1-based index among the nodes the iterator returns, converted to
      // double. For example, the third child gets 3.0. The recursion goes through ApplyColumnStyleModeTemplates, not this
      // method, so param1 and param2 are not passed down.
      int index = 0;
      ContentIterator iterator = default(ContentIterator);
      iterator.Create( node);
      while(iterator.MoveNext()) {
        ++index;
        ApplyColumnStyleModeTemplates( runtime, iterator.Current, XsltConvert.ToDouble( index));
      }
    }
  }
  /// <summary>
  /// Selects one of five element names and passes a chosen subset of the fifteen parameters to the
  /// matching template. Unmatched elements fall back to ApplyWorksheetModeTemplates for their children.
  /// </summary>
  static void ApplyWorksheetTemplatesWithSettings(XmlQueryRuntime runtime, XPathNavigator node, XPathNavigator param1, XPathNavigator param2, XPathNavigator param3, XPathNavigator param4, XPathNavigator param5, XPathNavigator param6, XPathNavigator param7, XPathNavigator param8, XPathNavigator param9, XPathNavigator param10, XPathNavigator param11, XPathNavigator param12, XPathNavigator param13, XPathNavigator param14, XPathNavigator param15) {
    XmlQueryOutput output = runtime.Output;
    // The tests run in order, and the first match decides the case. Each name is checked against
    // the node type, so the order only matters if two pairs could describe the same name.
    switch (node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 9, 8) ? 4 : node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 32, 8) ? 3 : node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 152, 8) ? 2 : node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 13, 8) ? 1 : node.NodeType == XPathNodeType.Element && runtime.IsQNameEqual(node, 132, 8) ? 0 : -1) {
      case 0: {
      // Only param1 is forwarded. The three remaining arguments are empty strings.
      WriteColumnAndNextColumns( runtime, node, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param1), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)));
      break;
      }
    case 1: {
      // The empty-string items sit at fixed argument positions of WriteRowAndNextRows. Reordering or dropping one
      // shifts every argument after it.
      WriteRowAndNextRows( runtime, node, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param2), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param3), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param4), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param5), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param6), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param7), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param8), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param9), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param10), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param11), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param12), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param13), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param14), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param15));
      break;
      }
    case 2: {
      // param7 is left out of this call and passed to WriteCellAndNextCells in the same slot order as in case 3.
      WriteCellAndNextCells( runtime, node, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param1), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param2), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param3), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param4), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param5), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param6), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param8), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param9), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param10), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param11), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param12), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param13), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param14), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param15));
      break;
      }
    case 3: {
      // Same call as case 2. The two element names are handled identically.
      WriteCellAndNextCells( runtime, node, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param1), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param2), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param3), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param4), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param5), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param6), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param8), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param9), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param10), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param11), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param12), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param13), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param14), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param15));
      break;
      }
    case 4: {
      // The first and last item arguments are empty strings. param3 and param7 to param14 are
      // forwarded; the rest are not.
      WriteWorksheetEntry( runtime, node, XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param3), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param7), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param8), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param9), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param10), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param11), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param12), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param13), XmlQueryNodeSequence.CreateOrReuse((XmlQueryNodeSequence)null, param14), XmlQueryItemSequence.CreateOrReuse((XmlQueryItemSequence)null, (XPathItem) XmlILStorageConverter.StringToAtomicValue("",1, runtime)));
      break;
      }
    default: {
      // This fallback works as in aah: attribute, text and whitespace values are copied, and
      // namespace, processing-instruction and comment nodes are dropped.
      if ((1 << (int) node.NodeType & 508) != 0) {
        if ((1 << (int) node.NodeType & 395) == 0) output.WriteString(node.Value);
      }
      else {
        ContentIterator iterator = default(ContentIterator);
        iterator.Create( node);
        while(iterator.MoveNext()) {
          ApplyWorksheetModeTemplates( runtime, iterator.Current);
        }
      }
      break;
      }
    }
  }
}
