/*
 * Collects attribute nodes from the paragraphs inside each slide's shapes and hands them to
 * WriteStrokeDashes and WriteLineEndMarkers, which do the actual writing. It reads the
 * presentation part, turns each slide entry's position into a slide part name, loads that part and
 * descends through fixed element levels to the paragraphs. Each slide part is walked twice with
 * identical per-paragraph logic, first under shape elements named by atom 247 and then under those
 * named by atom 4, so for one slide all first-pass output comes before any second-pass output.
 * Within one paragraph the calls always run in this order: WriteStrokeDashes, then
 * WriteLineEndMarkers for atom 255 children, then WriteLineEndMarkers for atom 257 children.
 */
using System;
using System.Xml.Xsl.Runtime;
using System.Xml.XPath;

public static partial class PresentationConverter2Odf
{
	/// <summary>
	/// Walks every slide entry of the presentation part in document order and, for each paragraph
	/// of each shape's text body, writes style data: run-level properties through WriteStrokeDashes and
	/// paragraph-level properties through WriteLineEndMarkers. Emits nothing when the presentation part or a slide
	/// part cannot be loaded.
	/// </summary>
	private static void WriteLineDashesAndMarkers(XmlQueryRuntime w)
	{
		XmlQueryOutput output = w.Output;
		// One-based position of the current slide entry. It is counted across every matching list
		// in the presentation part and never reset, so it still advances when the slide part it
		// names cannot be loaded.
		int slideNumber = 0;
		// A null result skips the whole body, so the method writes nothing when the presentation
		// part is unavailable.
		XPathNavigator presentation = w.ExternalContext.GetDataSource("ppt/presentation.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl");
		if (presentation != null)
		{
			ElementContentIterator presentationIterator = default(ElementContentIterator);
			// Create takes the parent node, then the atomized local name and namespace of the
			// children to visit; every nesting level below follows this same pattern.
			presentationIterator.Create(presentation, w.GetAtomizedName(154), w.GetAtomizedName(1));
			while (presentationIterator.MoveNext())
			{
				ElementContentIterator slideListIterator = default(ElementContentIterator);
				slideListIterator.Create(presentationIterator.Current, w.GetAtomizedName(124), w.GetAtomizedName(1));
				while (slideListIterator.MoveNext())
				{
					ElementContentIterator slideEntryIterator = default(ElementContentIterator);
					slideEntryIterator.Create(slideListIterator.Current, w.GetAtomizedName(125), w.GetAtomizedName(1));
					while (slideEntryIterator.MoveNext())
					{
						// Incremented before the name is built, so the first entry maps to slide1.
						slideNumber++;
						XPathNavigator slideFileName = w.TextRtfConstruction("slide" + XsltConvert.ToString(XsltConvert.ToDouble(slideNumber)) + ".xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl");
						// Only the fragment's string Value is used here. A null result skips the
						// first pass for this entry without stopping later entries.
						XPathNavigator slideDocument = w.ExternalContext.GetDataSource("ppt/slides/" + slideFileName.Value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl");
						if (slideDocument != null)
						{
							ElementContentIterator slideIterator = default(ElementContentIterator);
							slideIterator.Create(slideDocument, w.GetAtomizedName(0), w.GetAtomizedName(1));
							while (slideIterator.MoveNext())
							{
								ElementContentIterator slideDataIterator = default(ElementContentIterator);
								slideDataIterator.Create(slideIterator.Current, w.GetAtomizedName(2), w.GetAtomizedName(1));
								while (slideDataIterator.MoveNext())
								{
									ElementContentIterator shapeTreeIterator = default(ElementContentIterator);
									shapeTreeIterator.Create(slideDataIterator.Current, w.GetAtomizedName(3), w.GetAtomizedName(1));
									while (shapeTreeIterator.MoveNext())
									{
										ElementContentIterator outerShapeIterator = default(ElementContentIterator);
										// The first pass visits shape elements named by atom 247;
										// the second pass below repeats the same steps for atom 4.
										outerShapeIterator.Create(shapeTreeIterator.Current, w.GetAtomizedName(247), w.GetAtomizedName(1));
										while (outerShapeIterator.MoveNext())
										{
											ElementContentIterator textBodyIterator = default(ElementContentIterator);
											textBodyIterator.Create(outerShapeIterator.Current, w.GetAtomizedName(50), w.GetAtomizedName(1));
											while (textBodyIterator.MoveNext())
											{
												ElementContentIterator paragraphIterator = default(ElementContentIterator);
												// Paragraphs and their children are matched in the
												// namespace of atom 12, while the outer levels use
												// atom 1, so the two namespace atoms cannot be
												// swapped.
												paragraphIterator.Create(textBodyIterator.Current, w.GetAtomizedName(51), w.GetAtomizedName(12));
												while (paragraphIterator.MoveNext())
												{
													// First scan only decides whether any run in the
													// paragraph carries the attribute; it stops at the
													// first match so paragraphs without one cost a
													// single walk and never call WriteStrokeDashes.
													ElementContentIterator runIterator = default(ElementContentIterator);
													runIterator.Create(paragraphIterator.Current, w.GetAtomizedName(251), w.GetAtomizedName(12));
													XPathNavigator runNavigator = null;
													bool hasRunAttribute = false;
													while (runIterator.MoveNext())
													{
														// The navigator returned is kept and passed back on
														// the next iteration, so one navigator is reused
														// across all runs of the paragraph.
														runNavigator = SyncToNavigator(runNavigator, runIterator.Current);
														// Attribute atom 39 in namespace atom 9 is the
														// attribute that decides whether WriteStrokeDashes
														// is called at all.
														if (runNavigator.MoveToAttribute(w.GetAtomizedName(39), w.GetAtomizedName(9)))
														{
															hasRunAttribute = true;
															break;
														}
													}
													// WriteStrokeDashes is called once per paragraph, not once per run,
													// with every matching run attribute gathered into
													// one sequence.
													if (hasRunAttribute)
													{
														// CreateOrReuse with null has nothing to reuse, so
														// each paragraph gets its own new sequence.
														XmlQueryNodeSequence parent_target_element = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator runAttributeIterator = default(ElementContentIterator);
														// A new iterator is needed because the existence
														// scan may have stopped partway through. This walk
														// covers every run, including runs before and after
														// the first match.
														runAttributeIterator.Create(paragraphIterator.Current, w.GetAtomizedName(251), w.GetAtomizedName(12));
														XPathNavigator runAttributeNavigator = null;
														while (runAttributeIterator.MoveNext())
														{
															runAttributeNavigator = SyncToNavigator(runAttributeNavigator, runAttributeIterator.Current);
															if (runAttributeNavigator.MoveToAttribute(w.GetAtomizedName(39), w.GetAtomizedName(9)))
															{
																// AddClone stores a copy, so later moves of
																// runAttributeNavigator leave nodes already
																// collected unchanged; the sequence keeps the runs'
																// document order.
																parent_target_element.AddClone(runAttributeNavigator);
															}
														}
														// The paragraph attribute is optional; when absent
														// WriteStrokeDashes receives an empty sequence rather than being
														// skipped, so WriteStrokeDashes must handle an empty second
														// argument.
														XmlQueryNodeSequence parent_local_names = XmlQueryNodeSequence.CreateOrReuse(null);
														// Passing null yields a new navigator, because the
														// paragraph node is read only once.
														XPathNavigator paragraphNavigator = SyncToNavigator(null, paragraphIterator.Current);
														if (paragraphNavigator.MoveToAttribute(w.GetAtomizedName(126), w.GetAtomizedName(9)))
														{
															parent_local_names.AddClone(paragraphNavigator);
														}
														// Example: three runs, two of which carry the
														// attribute, under a paragraph lacking its own
														// attribute give sequences of two nodes and zero
														// nodes.
														WriteStrokeDashes(w, parent_target_element, parent_local_names);
													}
													// The existence check and the collecting loop run
													// separate iterators over the same children: WriteLineEndMarkers is
													// called only when at least one such child exists,
													// yet its sequence may still be empty if none of
													// them carries the attribute.
													ElementContentIterator firstChildIterator = default(ElementContentIterator);
													firstChildIterator.Create(paragraphIterator.Current, w.GetAtomizedName(255), w.GetAtomizedName(12));
													// Only existence is tested here. The element
													// consumed by this check is visited again by the
													// fresh iterator below.
													if (firstChildIterator.MoveNext())
													{
														XmlQueryNodeSequence firstChildAttributes = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator firstChildAttributeIterator = default(ElementContentIterator);
														firstChildAttributeIterator.Create(paragraphIterator.Current, w.GetAtomizedName(255), w.GetAtomizedName(12));
														XPathNavigator firstChildNavigator = null;
														while (firstChildAttributeIterator.MoveNext())
														{
															firstChildNavigator = SyncToNavigator(firstChildNavigator, firstChildAttributeIterator.Current);
															// These children are checked for attribute atom 8,
															// not atom 39 as on runs.
															if (firstChildNavigator.MoveToAttribute(w.GetAtomizedName(8), w.GetAtomizedName(9)))
															{
																firstChildAttributes.AddClone(firstChildNavigator);
															}
														}
														// Example: two matching children of which only one
														// carries the attribute pass a one-node sequence; if
														// neither carries it, the call still happens with an
														// empty sequence.
														WriteLineEndMarkers(w, firstChildAttributes);
													}
													// Same handling as above for children named 257;
													// both WriteLineEndMarkers calls can fire for one paragraph, the 255
													// children always before the 257 children.
													ElementContentIterator secondChildIterator = default(ElementContentIterator);
													secondChildIterator.Create(paragraphIterator.Current, w.GetAtomizedName(257), w.GetAtomizedName(12));
													if (secondChildIterator.MoveNext())
													{
														XmlQueryNodeSequence secondChildAttributes = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator secondChildAttributeIterator = default(ElementContentIterator);
														// A second iterator again restarts from the first
														// atom 257 child, because the existence check
														// already advanced secondChildIterator.
														secondChildAttributeIterator.Create(paragraphIterator.Current, w.GetAtomizedName(257), w.GetAtomizedName(12));
														XPathNavigator secondChildNavigator = null;
														while (secondChildAttributeIterator.MoveNext())
														{
															secondChildNavigator = SyncToNavigator(secondChildNavigator, secondChildAttributeIterator.Current);
															if (secondChildNavigator.MoveToAttribute(w.GetAtomizedName(8), w.GetAtomizedName(9)))
															{
																secondChildAttributes.AddClone(secondChildNavigator);
															}
														}
														// Runs after any atom 255 call for the same
														// paragraph, so their output follows it.
														WriteLineEndMarkers(w, secondChildAttributes);
													}
												}
											}
										}
									}
								}
							}
						}
						// The same slide part is fetched again by the same name for the second
						// pass; a null result skips only this pass.
						XPathNavigator slideDocumentAgain = w.ExternalContext.GetDataSource("ppt/slides/" + slideFileName.Value, "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/styles.xsl");
						if (slideDocumentAgain != null)
						{
							ElementContentIterator slideIterator2 = default(ElementContentIterator);
							slideIterator2.Create(slideDocumentAgain, w.GetAtomizedName(0), w.GetAtomizedName(1));
							while (slideIterator2.MoveNext())
							{
								ElementContentIterator slideDataIterator2 = default(ElementContentIterator);
								slideDataIterator2.Create(slideIterator2.Current, w.GetAtomizedName(2), w.GetAtomizedName(1));
								while (slideDataIterator2.MoveNext())
								{
									ElementContentIterator shapeTreeIterator2 = default(ElementContentIterator);
									shapeTreeIterator2.Create(slideDataIterator2.Current, w.GetAtomizedName(3), w.GetAtomizedName(1));
									while (shapeTreeIterator2.MoveNext())
									{
										ElementContentIterator shapeIterator = default(ElementContentIterator);
										// This is the only level that differs from the first pass:
										// shapes are matched by atom 4 instead of 247. Because the
										// names differ, a given shape element at this level is
										// visited in at most one of the two passes.
										shapeIterator.Create(shapeTreeIterator2.Current, w.GetAtomizedName(4), w.GetAtomizedName(1));
										while (shapeIterator.MoveNext())
										{
											ElementContentIterator textBodyIterator2 = default(ElementContentIterator);
											textBodyIterator2.Create(shapeIterator.Current, w.GetAtomizedName(50), w.GetAtomizedName(1));
											while (textBodyIterator2.MoveNext())
											{
												ElementContentIterator paragraphIterator2 = default(ElementContentIterator);
												// The steps from here on mirror the first pass
												// exactly, including the namespace switch to atom 12
												// for paragraphs and their children.
												paragraphIterator2.Create(textBodyIterator2.Current, w.GetAtomizedName(51), w.GetAtomizedName(12));
												while (paragraphIterator2.MoveNext())
												{
													ElementContentIterator runIterator2 = default(ElementContentIterator);
													runIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(251), w.GetAtomizedName(12));
													XPathNavigator runNavigator2 = null;
													bool hasRunAttribute2 = false;
													// This scan stops at the first run carrying atom 39,
													// so paragraphs without such a run never reach
													// WriteStrokeDashes.
													while (runIterator2.MoveNext())
													{
														runNavigator2 = SyncToNavigator(runNavigator2, runIterator2.Current);
														if (runNavigator2.MoveToAttribute(w.GetAtomizedName(39), w.GetAtomizedName(9)))
														{
															hasRunAttribute2 = true;
															break;
														}
													}
													if (hasRunAttribute2)
													{
														XmlQueryNodeSequence parent_target_element2 = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator runAttributeIterator2 = default(ElementContentIterator);
														// The collecting walk restarts from the first run so
														// that every matching run is gathered, not only
														// those after the early break.
														runAttributeIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(251), w.GetAtomizedName(12));
														XPathNavigator runAttributeNavigator2 = null;
														while (runAttributeIterator2.MoveNext())
														{
															runAttributeNavigator2 = SyncToNavigator(runAttributeNavigator2, runAttributeIterator2.Current);
															if (runAttributeNavigator2.MoveToAttribute(w.GetAtomizedName(39), w.GetAtomizedName(9)))
															{
																parent_target_element2.AddClone(runAttributeNavigator2);
															}
														}
														XmlQueryNodeSequence parent_local_names2 = XmlQueryNodeSequence.CreateOrReuse(null);
														XPathNavigator paragraphNavigator2 = SyncToNavigator(null, paragraphIterator2.Current);
														// An absent paragraph attribute leaves the sequence
														// empty, and WriteStrokeDashes is still called with
														// it.
														if (paragraphNavigator2.MoveToAttribute(w.GetAtomizedName(126), w.GetAtomizedName(9)))
														{
															parent_local_names2.AddClone(paragraphNavigator2);
														}
														// Called at most once per paragraph in this pass,
														// with all matching run attributes gathered into one
														// sequence.
														WriteStrokeDashes(w, parent_target_element2, parent_local_names2);
													}
													ElementContentIterator firstChildIterator2 = default(ElementContentIterator);
													firstChildIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(255), w.GetAtomizedName(12));
													if (firstChildIterator2.MoveNext())
													{
														XmlQueryNodeSequence firstChildAttributes2 = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator firstChildAttributeIterator2 = default(ElementContentIterator);
														firstChildAttributeIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(255), w.GetAtomizedName(12));
														XPathNavigator firstChildNavigator2 = null;
														while (firstChildAttributeIterator2.MoveNext())
														{
															firstChildNavigator2 = SyncToNavigator(firstChildNavigator2, firstChildAttributeIterator2.Current);
															if (firstChildNavigator2.MoveToAttribute(w.GetAtomizedName(8), w.GetAtomizedName(9)))
															{
																firstChildAttributes2.AddClone(firstChildNavigator2);
															}
														}
														// Fires whenever an atom 255 child exists, even if
														// the collected sequence is empty.
														WriteLineEndMarkers(w, firstChildAttributes2);
													}
													ElementContentIterator secondChildIterator2 = default(ElementContentIterator);
													secondChildIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(257), w.GetAtomizedName(12));
													if (secondChildIterator2.MoveNext())
													{
														XmlQueryNodeSequence secondChildAttributes2 = XmlQueryNodeSequence.CreateOrReuse(null);
														ElementContentIterator secondChildAttributeIterator2 = default(ElementContentIterator);
														secondChildAttributeIterator2.Create(paragraphIterator2.Current, w.GetAtomizedName(257), w.GetAtomizedName(12));
														XPathNavigator secondChildNavigator2 = null;
														while (secondChildAttributeIterator2.MoveNext())
														{
															secondChildNavigator2 = SyncToNavigator(secondChildNavigator2, secondChildAttributeIterator2.Current);
															if (secondChildNavigator2.MoveToAttribute(w.GetAtomizedName(8), w.GetAtomizedName(9)))
															{
																secondChildAttributes2.AddClone(secondChildNavigator2);
															}
														}
														// For a paragraph that has both kinds of children,
														// this call always follows the atom 255 call above.
														WriteLineEndMarkers(w, secondChildAttributes2);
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
