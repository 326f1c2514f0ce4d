public static partial class PresentationConverter2Odf
{
	/// <summary>
	/// For each child element of the context that matches the name pair tested at line 23, writes
	/// the shape's geometry attributes onto the element currently open in the output. When a shape
	/// is rotated or stands in a group, this is draw:transform and no svg:x or svg:y are written.
	/// Otherwise svg:x and svg:y are written. svg:width and svg:height are always written after either branch.
	/// </summary>
	private static void WriteShapePositionAndSize(System.Xml.Xsl.Runtime.XmlQueryRuntime w, System.Xml.XPath.XPathNavigator context)
	{
		// The writer is read once here, but the transform branch below redirects the local
		// variable to temporary result fragments through StartRtfConstruction and gets it back
		// from EndRtfConstruction, so it changes during the call.
		System.Xml.Xsl.Runtime.XmlQueryOutput output = w.Output;
		// These two messages are sent once per call before any shape is examined, however many
		// matching children the context has, including none.
		w.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(w.TextRtfConstruction("progress:a:p", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl")));
		w.SendMessage(System.Xml.Xsl.Runtime.XsltFunctions.OuterXml(w.TextRtfConstruction("progress:p:cSld", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl")));
		// The iterators are structs that are declared once and re-initialised with Create at each
		// use, so one instance serves every shape and every nested scan.
		System.Xml.Xsl.Runtime.ElementContentIterator shapeIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator xfrmIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator childIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.ElementContentIterator siblingIterator = default(System.Xml.Xsl.Runtime.ElementContentIterator);
		System.Xml.Xsl.Runtime.AncestorDocOrderIterator groupIterator = default(System.Xml.Xsl.Runtime.AncestorDocOrderIterator);
		// nav and parent are passed into SyncToNavigator at each use and reassigned with its
		// result, so the same variables are reused throughout the loops.
		System.Xml.XPath.XPathNavigator nav = null;
		System.Xml.XPath.XPathNavigator parent = null;
		// One buffer builds the draw:transform value for every shape; it is cleared at the start
		// of each transform branch, so text from an earlier shape does not carry over.
		System.Xml.Xsl.Runtime.StringConcat transform = new System.Xml.Xsl.Runtime.StringConcat();
		System.Xml.Xsl.Runtime.XmlQueryNodeSequence offsetXNodes = null;
		System.Xml.Xsl.Runtime.XmlQueryNodeSequence offsetYNodes = null;
		System.Xml.Xsl.Runtime.XmlQueryNodeSequence widthNodes = null;
		System.Xml.Xsl.Runtime.XmlQueryNodeSequence heightNodes = null;
		// Each matching child of the context gets its own set of geometry attributes, written in
		// turn onto the same open element.
		shapeIterator.Create(context, w.GetAtomizedName(50), w.GetAtomizedName(1));
		while (shapeIterator.MoveNext())
		{
			// Does the shape carry a rotation?
			bool hasRotation = false;
			// Only the presence of the attribute is tested, not its value, so a rotation attribute
			// that holds "0" still counts as rotated and leads to the transform path.
			xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
			while (xfrmIterator.MoveNext())
			{
				nav = SyncToNavigator(nav, xfrmIterator.Current);
				if (nav.MoveToAttribute(w.GetAtomizedName(242), w.GetAtomizedName(9)))
				{
					hasRotation = true;
					break;
				}
			}
			// Plain positioning is the default and is dropped for rotated shapes and for shapes in a
			// group, whose place is in the group's child space. The bent-up arrow check below can
			// restore it.
			groupIterator.Create(context, w.GetNameFilter(48), false);
			// The ancestor test starts from the context, not from the shape, so its answer is the
			// same for every shape in one call; when the shape is rotated, MoveNext is not called
			// at all because of the short-circuit.
			bool usePosition = !hasRotation && !groupIterator.MoveNext();
			// The bent-up arrow exception is considered only for rotated shapes. It can also
			// switch a grouped shape back to plain positioning, because usePosition is set to true
			// below without rechecking the group test.
			if (hasRotation)
			{
				parent = SyncToNavigator(parent, shapeIterator.Current);
				// A shape with no parent skips the exception and keeps the transform path.
				if (parent.MoveToParent())
				{
					bool hasBentUpArrow = false;
					// The scan covers every matching child of the parent, so a bent-up arrow on
					// any sibling, or on the shape itself, triggers the check. The outer loop
					// condition stops the scan after the first hit.
					siblingIterator.Create(parent, w.GetAtomizedName(5), w.GetAtomizedName(1));
					while (!hasBentUpArrow && siblingIterator.MoveNext())
					{
						childIterator.Create(siblingIterator.Current, w.GetAtomizedName(158), w.GetAtomizedName(1));
						while (childIterator.MoveNext())
						{
							nav = SyncToNavigator(nav, childIterator.Current);
							// The search text ends in a space, so a value that holds "bentUpArrow"
							// with no space after it does not match.
							if (nav.MoveToAttribute(w.GetAtomizedName(157), w.GetAtomizedName(9)) && System.Xml.Xsl.Runtime.XsltFunctions.Contains(nav.Value, "bentUpArrow "))
							{
								hasBentUpArrow = true;
								break;
							}
						}
					}
					if (hasBentUpArrow)
					{
						xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
						while (xfrmIterator.MoveNext())
						{
							nav = SyncToNavigator(nav, xfrmIterator.Current);
							// The comparison is an exact string match, so a value such as
							// "05400000" or "5400000.0" leaves usePosition false and the shape
							// keeps the transform path.
							if (nav.MoveToAttribute(w.GetAtomizedName(242), w.GetAtomizedName(9)) && string.Equals(nav.Value, "5400000"))
							{
								usePosition = true;
								break;
							}
						}
					}
				}
			}

			if (!usePosition)
			{
				output.WriteStartAttribute("draw", "transform", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
				// The attribute is opened on the real writer, and this reference is kept so that
				// the finished string can be written to it after the fragment constructions have
				// redirected output.
				System.Xml.Xsl.Runtime.XmlQueryOutput attributeOutput = output;
				transform.Clear();
				// The value built here has the form
				// draw-transform:x:y:width:height:flipH:flipV:rotation, with colons between
				// fields. For example, offsets 10 and 20, size 300 by 400, no flips and rotation
				// 60000 give "draw-transform:10:20:300:400:0:0:60000". Ahead of the shape's own
				// fields stands one record (WriteGroupTransformRecord, ending in "@") per enclosing group, outermost first.
				transform.Concat("draw-transform:");

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				groupIterator.Create(context, w.GetNameFilter(48), false);
				while (groupIterator.MoveNext())
				{
					WriteGroupTransformRecord(w, groupIterator.Current);
				}
				// When the context has no matching ancestor, which happens for a rotated shape
				// outside any group, the fragment is empty and no group records are added before
				// the shape's own fields.
				transform.Concat(w.EndRtfConstruction(out output).Value);

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				string offsetX = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				// The first matching offset attribute found among the transform children wins, and
				// the outer loop stops once it is set; if none is found, the field is written as
				// "0".
				while (offsetX == null && xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(225), w.GetAtomizedName(9)))
						{
							offsetX = nav.Value;
							break;
						}
					}
				}
				if (offsetX != null)
				{
					output.WriteStringUnchecked(offsetX);
				}
				else
				{
					output.WriteStringUnchecked("0");
				}
				transform.Concat(w.EndRtfConstruction(out output).Value);
				transform.Concat(":");

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				string offsetY = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (offsetY == null && xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(226), w.GetAtomizedName(9)))
						{
							offsetY = nav.Value;
							break;
						}
					}
				}
				if (offsetY != null)
				{
					output.WriteStringUnchecked(offsetY);
				}
				else
				{
					output.WriteStringUnchecked("0");
				}
				transform.Concat(w.EndRtfConstruction(out output).Value);
				transform.Concat(":");

				// Unlike the offsets and flips, a missing width or height is not given the default
				// "0". The field stays empty, so a shape with offsets 10 and 20, no width, height
				// 400, no flips and no rotation gives "draw-transform:10:20::400:0:0:0".
				string width = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (width == null && xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(240), w.GetAtomizedName(9)))
						{
							width = nav.Value;
							break;
						}
					}
				}
				transform.Concat(w.TextRtfConstruction(width ?? "", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl").Value);
				transform.Concat(":");

				string height = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (height == null && xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(241), w.GetAtomizedName(9)))
						{
							height = nav.Value;
							break;
						}
					}
				}
				transform.Concat(w.TextRtfConstruction(height ?? "", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl").Value);
				transform.Concat(":");

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				string flipH = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				// The flip and rotation attributes are read from the transform element itself, not
				// from one of its children, and the first transform child that has the attribute
				// supplies it.
				while (xfrmIterator.MoveNext())
				{
					nav = SyncToNavigator(nav, xfrmIterator.Current);
					if (nav.MoveToAttribute(w.GetAtomizedName(237), w.GetAtomizedName(9)))
					{
						flipH = nav.Value;
						break;
					}
				}
				if (flipH != null)
				{
					output.WriteStringUnchecked(flipH);
				}
				else
				{
					output.WriteStringUnchecked("0");
				}
				transform.Concat(w.EndRtfConstruction(out output).Value);
				transform.Concat(":");

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				string flipV = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (xfrmIterator.MoveNext())
				{
					nav = SyncToNavigator(nav, xfrmIterator.Current);
					if (nav.MoveToAttribute(w.GetAtomizedName(238), w.GetAtomizedName(9)))
					{
						flipV = nav.Value;
						break;
					}
				}
				if (flipV != null)
				{
					output.WriteStringUnchecked(flipV);
				}
				else
				{
					output.WriteStringUnchecked("0");
				}
				transform.Concat(w.EndRtfConstruction(out output).Value);
				transform.Concat(":");

				w.StartRtfConstruction("file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl", out output);
				string rotation = null;
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (xfrmIterator.MoveNext())
				{
					nav = SyncToNavigator(nav, xfrmIterator.Current);
					if (nav.MoveToAttribute(w.GetAtomizedName(242), w.GetAtomizedName(9)))
					{
						rotation = nav.Value;
						break;
					}
				}
				if (rotation == null)
				{
					output.WriteStringUnchecked("0");
				}
				else
				{
					output.WriteStringUnchecked(rotation);
				}
				// No colon follows the rotation, so the value ends with the last field and has no
				// trailing separator.
				transform.Concat(w.EndRtfConstruction(out output).Value);
				attributeOutput.WriteStringUnchecked(transform.GetResult());
				// By this point output is the writer returned by the last EndRtfConstruction, and
				// the attribute opened on attributeOutput is closed through it.
				output.WriteEndAttribute();
			}
			else
			{
				// In this branch the offsets are converted by WriteEmuLength, while in the
				// transform branch they are copied as raw text into the transform string.
				output.WriteStartAttribute("svg", "x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				// Every matching offset attribute across all transform children is collected, not
				// just the first, and the whole sequence is passed to WriteEmuLength together with the unit
				// "cm". CreateOrReuse empties the sequence left from the previous shape before it
				// is refilled.
				offsetXNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(offsetXNodes);
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(225), w.GetAtomizedName(9)))
						{
							offsetXNodes.AddClone(nav);
						}
					}
				}
				WriteEmuLength(w, offsetXNodes, w.TextRtfConstruction("cm", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));
				output.WriteEndAttribute();

				output.WriteStartAttribute("svg", "y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
				// The Y offset uses the same child element as the X offset but a different
				// attribute, and the nodes are gathered the same way.
				offsetYNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(offsetYNodes);
				xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
				while (xfrmIterator.MoveNext())
				{
					childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(182), w.GetAtomizedName(12));
					while (childIterator.MoveNext())
					{
						nav = SyncToNavigator(nav, childIterator.Current);
						if (nav.MoveToAttribute(w.GetAtomizedName(226), w.GetAtomizedName(9)))
						{
							offsetYNodes.AddClone(nav);
						}
					}
				}
				WriteEmuLength(w, offsetYNodes, w.TextRtfConstruction("cm", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));
				output.WriteEndAttribute();
			}

			// Width and height are written for every shape whatever branch ran above. Unlike the
			// transform path, they are converted by WriteEmuLength with the unit "cm" rather than copied raw.
			output.WriteStartAttribute("svg", "width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			// Every width attribute across all matching transform children goes into the sequence,
			// so a shape with two such elements passes two nodes to WriteEmuLength, and a shape
			// with none passes an empty sequence.
			widthNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(widthNodes);
			xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
			while (xfrmIterator.MoveNext())
			{
				childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
				while (childIterator.MoveNext())
				{
					nav = SyncToNavigator(nav, childIterator.Current);
					if (nav.MoveToAttribute(w.GetAtomizedName(240), w.GetAtomizedName(9)))
					{
						widthNodes.AddClone(nav);
					}
				}
			}
			WriteEmuLength(w, widthNodes, w.TextRtfConstruction("cm", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));
			output.WriteEndAttribute();

			output.WriteStartAttribute("svg", "height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			// Height is gathered from the same child element as width, using its own attribute,
			// and passed with the same unit.
			heightNodes = System.Xml.Xsl.Runtime.XmlQueryNodeSequence.CreateOrReuse(heightNodes);
			xfrmIterator.Create(shapeIterator.Current, w.GetAtomizedName(181), w.GetAtomizedName(12));
			while (xfrmIterator.MoveNext())
			{
				childIterator.Create(xfrmIterator.Current, w.GetAtomizedName(239), w.GetAtomizedName(12));
				while (childIterator.MoveNext())
				{
					nav = SyncToNavigator(nav, childIterator.Current);
					if (nav.MoveToAttribute(w.GetAtomizedName(241), w.GetAtomizedName(9)))
					{
						heightNodes.AddClone(nav);
					}
				}
			}
			WriteEmuLength(w, heightNodes, w.TextRtfConstruction("cm", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/common.xsl"));
			output.WriteEndAttribute();
		}
	}
}
