/*
 * Writes ODF presentation markup to the runtime's output: two helpers add attribute sets for
 * placeholder shapes, and one walks ppt/presentation.xml to insert numbered slides. AddBookmark
 * and AddPageMasterProperties only write attributes, so the caller must already have an element
 * open and must not have written any of its content yet. AddNotesSlidePhGen counts elements three
 * levels deep in presentation.xml and, for each one, passes InsertSlide a slide path, a bare file
 * name and the constant "S".
 */
#pragma warning disable 1591

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Xsl.Runtime;


public static partial class PresentationConverter2Odf {
    
    /// <summary>
    /// The style name is the master name's text followed by styleName, so master "M1" and styleName
    /// "title" give "M1title". startId gets the same node i and runs between the style-name and
    /// class attributes.
    /// </summary>
    private static void AddBookmark(XmlQueryRuntime runtime, XPathNavigator i, XPathNavigator slideMasterName, string presentationCls, string styleName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartAttribute("presentation", "style-name", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteStringUnchecked(string.Concat(slideMasterName.Value, styleName));
        output.WriteEndAttribute();
        startId(runtime, i);
        output.WriteStartAttribute("presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteStringUnchecked(presentationCls);
        output.WriteEndAttribute();
        output.WriteStartAttribute("presentation", "placeholder", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteStringUnchecked("true");
        output.WriteEndAttribute();
        output.WriteStartAttribute("draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteStringUnchecked("backgroundobjects");
        output.WriteEndAttribute();
    }
    
    private static void AddNotesSlidePhGen(XmlQueryRuntime runtime) {
        ElementContentIterator j = default(ElementContentIterator);
        ElementContentIterator ah = default(ElementContentIterator);
        ElementContentIterator am = default(ElementContentIterator);
        XmlQueryNodeSequence triggered = null;
        XmlQueryItemSequence triggered2 = null;
        XmlQueryItemSequence triggered3 = null;
        XmlQueryOutput output = runtime.Output;
        // The counter is never reset inside the nested loops, so numbering runs on across every
        // parent element instead of restarting at 1 under each one.
        int slideRoleCounter = 0;
        XPathNavigator root2 = runtime.ExternalContext.GetDataSource("ppt/presentation.xml", "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl");
        // If the data source can't be obtained, the method writes nothing and calls InsertSlide
        // zero times.
        if ((null != root2)) {
            j.Create(root2, runtime.GetAtomizedName(154), runtime.GetAtomizedName(1));
            while (j.MoveNext()) {
                ah.Create(j.Current, runtime.GetAtomizedName(124), runtime.GetAtomizedName(1));
                while (ah.MoveNext()) {
                    am.Create(ah.Current, runtime.GetAtomizedName(125), runtime.GetAtomizedName(1));
                    while (am.MoveNext()) {
                        slideRoleCounter = (slideRoleCounter + 1);
                        // On the third match the counter is 3; XPath number-to-string conversion
                        // of 3.0 gives "3", so the path is "ppt/slides/slide3.xml" and the name
                        // below is "slide3.xml".
                        triggered = XmlQueryNodeSequence.CreateOrReuse(triggered, runtime.TextRtfConstruction((("ppt/slides/slide" + XsltConvert.ToString(XsltConvert.ToDouble(slideRoleCounter))) + ".xml"), "file:///d:/work/29febSF1/Presentation/Converter/resources/oox2odf/SlideMaster.xsl"));
                        triggered2 = XmlQueryItemSequence.CreateOrReuse(triggered2, ((XPathItem)(XmlILStorageConverter.StringToAtomicValue((("slide" + XsltConvert.ToString(XsltConvert.ToDouble(slideRoleCounter))) + ".xml"), 1, runtime))));
                        triggered3 = XmlQueryItemSequence.CreateOrReuse(triggered3, ((XPathItem)(XmlILStorageConverter.StringToAtomicValue("S", 1, runtime))));
                        // CreateOrReuse refills the same sequence objects on each pass, so their
                        // contents only hold for the duration of this call.
                        InsertSlide(runtime, triggered, triggered2, triggered3);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Writes four attributes in a fixed order, taking the style, class and text-style values from
    /// the arguments; draw:layer is always "backgroundobjects".
    /// </summary>
    private static void AddPageMasterProperties(XmlQueryRuntime runtime, XPathNavigator handoutMasterName, string presentationCls, string styleName, string textStyleName) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartAttribute("draw", "style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteStringUnchecked(styleName);
        output.WriteEndAttribute();
        output.WriteStartAttribute("presentation", "class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
        output.WriteStringUnchecked(presentationCls);
        output.WriteEndAttribute();
        output.WriteStartAttribute("draw", "text-style-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteStringUnchecked(textStyleName);
        output.WriteEndAttribute();
        output.WriteStartAttribute("draw", "layer", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        output.WriteStringUnchecked("backgroundobjects");
        output.WriteEndAttribute();
    }
}
#pragma warning restore 1591
