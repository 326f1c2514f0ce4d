/*
 * Converts parts of a PPTX presentation into ODF output written through an XSLT runtime's
 * XmlQueryOutput. Every method writes at the runtime's current output position, so the attribute
 * writers must be called while an element is open and before any of its content. Source nodes are
 * walked with ElementContentIterator and one reused attribute navigator, and other parts are
 * loaded by URI through the external context. The dash and marker writers share a per-run name set
 * held in a runtime global, so each named style is written only once however many shapes ask for
 * it. Animation helpers whose result is needed as a string are run into a temporary fragment and
 * read back.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;

public static partial class PresentationConverter2Odf {

    /// <summary>
    /// Writes text as ODF text, keeping runs of spaces: in "a   b" the first space stays a space and
    /// the two others become &lt;text:s text:c="2"/&gt;. length is the number of characters to write.
    /// </summary>
    private static void WriteTextKeepingSpaces(XmlQueryRuntime w, XPathNavigator context, IList<XPathItem> text, IList<XPathItem> length) {
        XmlQueryOutput output = w.Output;
        // XPath string rules apply, so the text is the string value of the first item, or empty
        // when the list is empty.
        string value = XsltConvert.ToString(text);
        // length goes through a string to a number, so an empty or non-numeric length gives NaN.
        // Like a negative count or one at least the text's length, NaN leaves the whole text. A
        // fractional count is cut down, so 2.7 keeps 2 characters.
        double count = XsltConvert.ToDouble(XsltConvert.ToString(length));
        if (!double.IsNaN(count) && count >= 0d && count < value.Length) {
            value = value.Substring(0, (int)count);
        }
        int index = 0;
        while (index < value.Length) {
            // Only a pair of spaces starts a run; a lone space stays inside the plain text and is
            // written as it is.
            int next = value.IndexOf("  ", index, System.StringComparison.Ordinal);
            if (next < 0) {
                // With no run left, the rest is written whole, including a single trailing space.
                output.WriteString(value.Substring(index));
                break;
            }
            // The text up to and with the first space of the run, then the rest of the run as text:s.
            output.WriteString(value.Substring(index, next - index + 1));
            // end moves past every further space. For "a   b", next is 1 and end stops at 4 on
            // 'b', so the count written is 4 - 1 - 1 = 2.
            int end = next + 1;
            while (end < value.Length && value[end] == ' ') {
                end++;
            }
            output.WriteStartElement("text", "s", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            output.WriteStartAttribute("text", "c", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // Going through a double gives the XPath number form, "2" and not a decimal fraction.
            output.WriteString(XsltConvert.ToString(XsltConvert.ToDouble(end - next - 1)));
            output.WriteEndAttribute();
            output.WriteEndElement();
            // Cutting the text can end it inside a run: length 3 on "a   b" leaves "a  ", which is
            // written as "a " and a c of 1.
            index = end;
        }
    }

    /// <summary>
    /// Copies the picture of a shape's fill into the package: the p:spPr/a:blipFill/a:blip/@r:embed
    /// of the shape properties is looked up in relsFile, and its target ("../media/image1.png") is
    /// copied from the PPTX to pictureFolder ("Pictures" when empty) as imageName, position and the
    /// extension ("slideMaster1-grpshapeImg3-5.png"), or the given extension when there is one.
    /// </summary>
    private static void CopyFillPicture(XmlQueryRuntime w, XPathNavigator shapeProperties, string relsFile, IList<XPathItem> pictureFolder, string imageName, IList<XPathItem> extension, IList<XPathItem> position) {
        XmlQueryOutput output = w.Output;
        ElementContentIterator fillIterator = default(ElementContentIterator);
        ElementContentIterator pictureIterator = default(ElementContentIterator);
        ElementContentIterator relsIterator = default(ElementContentIterator);
        ElementContentIterator relIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        string embed = null;
        // Both loops stop at the first element that carries the embed attribute; later fills and
        // pictures are never examined.
        fillIterator.Create(shapeProperties, w.GetAtomizedName(130), w.GetAtomizedName(12));
        while (embed == null && fillIterator.MoveNext()) {
            pictureIterator.Create(fillIterator.Current, w.GetAtomizedName(131), w.GetAtomizedName(12));
            while (embed == null && pictureIterator.MoveNext()) {
                // SyncToNavigator puts the one reused navigator back on the current element,
                // because a successful MoveToAttribute moves it off the element.
                attribute = SyncToNavigator(attribute, pictureIterator.Current);
                if (attribute.MoveToAttribute(w.GetAtomizedName(132), w.GetAtomizedName(62))) {
                    embed = attribute.Value;
                }
            }
        }
        // The relationships part is loaded only when an embed id was found. If there is no id, or
        // the part cannot be loaded, nothing is written.
        XPathNavigator rels = embed == null ? null : w.ExternalContext.GetDataSource(relsFile, OdfBaseUri);
        if (rels == null) {
            return;
        }
        string target = null;
        relsIterator.Create(rels, w.GetAtomizedName(324), w.GetAtomizedName(323));
        while (target == null && relsIterator.MoveNext()) {
            relIterator.Create(relsIterator.Current, w.GetAtomizedName(320), w.GetAtomizedName(323));
            while (target == null && relIterator.MoveNext()) {
                attribute = SyncToNavigator(attribute, relIterator.Current);
                if (attribute.MoveToAttribute(w.GetAtomizedName(321), w.GetAtomizedName(9)) && attribute.Value == embed) {
                    // After a match the navigator sits on the id attribute, so it is resynced to
                    // the relationship element before the target attribute is read.
                    attribute = SyncToNavigator(attribute, relIterator.Current);
                    if (attribute.MoveToAttribute(w.GetAtomizedName(15), w.GetAtomizedName(9))) {
                        target = attribute.Value;
                    }
                }
            }
        }
        // Without a matching relationship no copy element is written for this picture.
        if (target == null) {
            return;
        }
        string folder = XsltConvert.ToString(pictureFolder);
        string suffix = XsltConvert.ToString(extension);
        // With no extension given, the suffix is the target's text from its last dot: ".png" for
        // "../media/image1.png". A target with no dot gives no suffix.
        if (suffix.Length == 0) {
            int dot = target.LastIndexOf('.');
            suffix = dot < 0 ? "" : target.Substring(dot);
        }
        output.WriteStartElement("pzip", "copy", ZipNamespace);
        output.WriteStartAttribute("pzip", "source", ZipNamespace);
        // A relative target has its leading ".." replaced with "ppt", so "../media/image1.png"
        // becomes "ppt/media/image1.png". Any other target is read as a path below media.
        output.WriteString(target.StartsWith("..") ? string.Concat("ppt", XsltFunctions.SubstringAfter(target, "..")) : string.Concat("ppt/media/", XsltFunctions.SubstringAfter(target, "media/")));
        output.WriteEndAttribute();
        output.WriteStartAttribute("pzip", "target", ZipNamespace);
        // position is placed between imageName and suffix with no separator, so the caller's name
        // and position together form the file name.
        output.WriteString(string.Concat(folder.Length == 0 ? "Pictures" : folder, "/", imageName, XsltConvert.ToString(position), suffix));
        output.WriteEndAttribute();
        output.WriteEndElement();
    }

    /// <summary>
    /// Writes draw:id of a shape: "id" and the shape's generated id, unique across the parts (the
    /// p:cNvPr/@id of a master's shapes repeat from one master to the next).
    /// </summary>
    private static void startId(XmlQueryRuntime runtime, XPathNavigator shape) {
        XmlQueryOutput output = runtime.Output;
        output.WriteStartAttribute("draw", "id", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
        // generate-id gives the same value for the same node within one transformation, so a value
        // built the same way from the same shape elsewhere in the run matches this one.
        output.WriteString(string.Concat("id", runtime.GenerateId(shape)));
        output.WriteEndAttribute();
    }

    /// <summary>
    /// The graphic properties of the notes master's body placeholder (j), then the paragraph and
    /// text properties of its first level (p:notesMaster/p:notesStyle/a:lvl1pPr of the part
    /// slideMasterPath), through n and o.
    /// </summary>
    private static void WriteNotesStyleProperties(XmlQueryRuntime runtime, string slideMasterPath) {
        XmlQueryOutput output = runtime.Output;
        ElementContentIterator masterIterator = default(ElementContentIterator);
        ElementContentIterator styleIterator = default(ElementContentIterator);
        ElementContentIterator levelIterator = default(ElementContentIterator);
        // If the part cannot be loaded nothing is written at all, not even the graphic properties.
        XPathNavigator master = runtime.ExternalContext.GetDataSource(slideMasterPath, OdfBaseUri);
        if (master == null) {
            return;
        }
        // Graphic properties are skipped when the placeholder lookup finds nothing, but the level
        // properties below are still written.
        XPathNavigator body = Placeholder(runtime, slideMasterPath, "outline", false);
        if (body != null) {
            output.WriteStartElement("style", "graphic-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            WriteShapeGraphicProperties(runtime, body, "");
            output.WriteEndElement();
        }
        masterIterator.Create(master, runtime.GetAtomizedName(356), runtime.GetAtomizedName(1));
        while (masterIterator.MoveNext()) {
            styleIterator.Create(masterIterator.Current, runtime.GetAtomizedName(357), runtime.GetAtomizedName(1));
            while (styleIterator.MoveNext()) {
                levelIterator.Create(styleIterator.Current, runtime.GetAtomizedName(23), runtime.GetAtomizedName(12));
                // Each matching level element adds its own pair of paragraph and text properties,
                // so a style with two such elements gives two pairs.
                while (levelIterator.MoveNext()) {
                    output.WriteStartElement("style", "paragraph-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    WriteParagraphPropertyAttributes(runtime, levelIterator.Current, "0");
                    output.WriteEndElement();
                    output.WriteStartElement("style", "text-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
                    WriteTextPropertyAttributes(runtime, levelIterator.Current, "", "", "notes", "1", "minor");
                    output.WriteEndElement();
                }
            }
        }
    }

    // The names of the stroke dashes and markers that styles.xml holds already: WriteStrokeDashes and WriteLineEndMarkers write each once.
    private static HashSet<string> StyleNames(XmlQueryRuntime runtime) {
        // The set is created on first use and kept in a runtime global, so it lasts for the whole
        // transformation and every caller shares it. Dash and marker names go into the same set;
        // the "Arrow-" prefix keeps marker names apart from the dash names.
        if (!runtime.IsGlobalComputed(821)) {
            runtime.SetGlobalValue(821, new HashSet<string>());
        }
        return (HashSet<string>)(runtime.GetGlobalValue(821));
    }

    /// <summary>The name of the draw:stroke-dash that WriteStrokeDashes writes for a preset dash and line cap.</summary>
    private static string StrokeDashName(string dash, string cap) {
        // Only "rnd" changes the name: "dash" with "rnd" gives "dash_round", while "flat", "sq" or
        // no cap give "dash". Round and square versions of one preset therefore become two styles.
        return cap == "rnd" ? string.Concat(dash, "_round") : dash;
    }

    /// <summary>
    /// Writes one draw:stroke-dash per preset dash of prstDash (a:prstDash/@val) other than solid
    /// and not written yet, from the dot, dash, long dash and distance lengths; a round line cap
    /// (cap "rnd") makes round dashes.
    /// </summary>
    private static void WriteStrokeDashes(XmlQueryRuntime w, IList<XPathNavigator> prstDash, IList<XPathNavigator> cap) {
        XmlQueryOutput output = w.Output;
        // Only the first cap node counts. With none, the dashes are rect and carry no suffix.
        string capValue = cap.Count == 0 ? "" : cap[0].Value;
        for (int index = 0; index < prstDash.Count; index++) {
            string dash = prstDash[index].Value;
            string first;
            string second = null;
            int secondCount = 0;
            // The sys variants share lengths with their plain peers and differ only by name.
            // lgDashDotDot is a long dash and two dots; sysDashDotDot is a dash and two dots.
            switch (dash) {
                case "dot":
                case "sysDot":
                    first = dot(w).Value;
                    break;
                case "dash":
                case "sysDash":
                    first = PresentationConverter2Odf.dash(w).Value;
                    break;
                case "lgDash":
                    first = longDash(w).Value;
                    break;
                case "dashDot":
                case "sysDashDot":
                    first = PresentationConverter2Odf.dash(w).Value;
                    second = dot(w).Value;
                    secondCount = 1;
                    break;
                case "lgDashDot":
                    first = longDash(w).Value;
                    second = dot(w).Value;
                    secondCount = 1;
                    break;
                case "lgDashDotDot":
                    first = longDash(w).Value;
                    second = dot(w).Value;
                    secondCount = 2;
                    break;
                case "sysDashDotDot":
                    first = PresentationConverter2Odf.dash(w).Value;
                    second = dot(w).Value;
                    secondCount = 2;
                    break;
                // solid and any unknown value leave before the name set is touched, so they are
                // never recorded as written.
                default:
                    continue;
            }
            // Add returns false for a name already present, which keeps each dash to one element
            // across all calls.
            if (!StyleNames(w).Add(StrokeDashName(dash, capValue))) {
                continue;
            }
            output.WriteStartElement("draw", "stroke-dash", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            WriteOdfAttribute(output, "draw", "name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", StrokeDashName(dash, capValue));
            WriteOdfAttribute(output, "draw", "style", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", capValue == "rnd" ? "round" : "rect");
            WriteOdfAttribute(output, "draw", "dots1", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", "1");
            // The length values are used as they stand, with "cm" appended and no conversion.
            WriteOdfAttribute(output, "draw", "dots1-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat(first, "cm"));
            if (second != null) {
                // secondCount goes through a double to give the XPath number text "1" or "2".
                WriteOdfAttribute(output, "draw", "dots2", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", XsltConvert.ToString(XsltConvert.ToDouble(secondCount)));
                WriteOdfAttribute(output, "draw", "dots2-length", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat(second, "cm"));
            }
            // For lgDashDotDot with cap "rnd", the element is named lgDashDotDot_round, with style
            // round, one long dash, two dots and the shared distance between them.
            WriteOdfAttribute(output, "draw", "distance", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", string.Concat(distance(w).Value, "cm"));
            output.WriteEndElement();
        }
    }

    /// <summary>The name of the draw:marker that WriteLineEndMarkers writes for a line end type.</summary>
    private static string MarkerName(string type) {
        // A triangle end gives "Arrow-triangle".
        return string.Concat("Arrow-", type);
    }

    /// <summary>The view box and path of the marker of a line end type; null for "none" or an unknown type.</summary>
    private static string[] MarkerPath(string type) {
        // Each entry pairs an svg:viewBox with path data drawn inside it. The oval's path is two
        // arcs of radius 10 around the box centre.
        switch (type) {
            case "triangle":
                return new string[] { "0 0 20 30", "m10 0-10 30h20z" };
            case "stealth":
                return new string[] { "0 0 20 30", "m10 0-10 30 10-8 10 8z" };
            case "arrow":
                return new string[] { "0 0 20 22", "m10 0-10 20 2 2 8-16 8 16 2-2z" };
            case "diamond":
                return new string[] { "0 0 20 20", "m10 0-10 10 10 10 10-10z" };
            case "oval":
                return new string[] { "0 0 20 20", "m20 10a10 10 0 1 1 -20 0 10 10 0 1 1 20 0z" };
            default:
                return null;
        }
    }

    /// <summary>
    /// Writes one draw:marker per line end type of types (a:headEnd or a:tailEnd /@type) that draws
    /// one and is not written yet.
    /// </summary>
    private static void WriteLineEndMarkers(XmlQueryRuntime w, IList<XPathNavigator> types) {
        XmlQueryOutput output = w.Output;
        for (int index = 0; index < types.Count; index++) {
            string[] path = MarkerPath(types[index].Value);
            // The || stops before Add for types with no path, so "none" and unknown types are
            // never entered into the name set.
            if (path == null || !StyleNames(w).Add(MarkerName(types[index].Value))) {
                continue;
            }
            output.WriteStartElement("draw", "marker", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            WriteOdfAttribute(output, "draw", "name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0", MarkerName(types[index].Value));
            WriteOdfAttribute(output, "svg", "viewBox", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", path[0]);
            WriteOdfAttribute(output, "svg", "d", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0", path[1]);
            output.WriteEndElement();
        }
    }

    /// <summary>Writes the first node's text with every occurrence of find replaced by replace.</summary>
    private static void WriteReplacedText(XmlQueryRuntime runtime, IList<XPathNavigator> text, string find, string replace) {
        XmlQueryOutput output = runtime.Output;
        // Only the first node is read, and an empty list writes an empty string.
        string value = text.Count == 0 ? "" : text[0].Value;
        // An empty find skips the replace, because string.Replace throws on an empty search
        // string.
        output.WriteString(find.Length == 0 ? value : value.Replace(find, replace));
    }

    /// <summary>
    /// Writes presentation:preset-id of an effect: its p:cTn/@presetID (or animType when it has
    /// none) in its preset class, as the ODF preset of the same effect.
    /// </summary>
    private static void WriteEffectPresetId(XmlQueryRuntime w, XPathNavigator effect, XPathNavigator animType) {
        XmlQueryOutput output = w.Output;
        ElementContentIterator timeNodeIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        string presetId = null;
        string presetClass = "";
        // Only the first time node is read, while the behaviour writer below walks all of them.
        timeNodeIterator.Create(effect, w.GetAtomizedName(185), w.GetAtomizedName(1));
        if (timeNodeIterator.MoveNext()) {
            attribute = SyncToNavigator(attribute, timeNodeIterator.Current);
            if (attribute.MoveToAttribute(w.GetAtomizedName(355), w.GetAtomizedName(9))) {
                presetId = attribute.Value;
            }
            // The navigator is resynced between the two lookups because a successful
            // MoveToAttribute leaves it on the first attribute.
            attribute = SyncToNavigator(attribute, timeNodeIterator.Current);
            if (attribute.MoveToAttribute(w.GetAtomizedName(189), w.GetAtomizedName(9))) {
                presetClass = attribute.Value;
            }
        }
        // animType stands in when no preset id was found. With no time node the class also stays
        // empty, so nothing is written.
        if (presetId == null) {
            presetId = animType.Value;
        }
        string preset = null;
        // Only entrance and exit classes map, and only ids 1, 2, 10, 22 and 23. An exit with id 10
        // gives ooo-exit-fade-out; other classes or ids write no attribute.
        if (presetClass == "entr" || presetClass == "exit") {
            bool entrance = presetClass == "entr";
            switch (presetId) {
                case "1": preset = entrance ? "ooo-entrance-appear" : "ooo-exit-disappear"; break;
                case "2": preset = entrance ? "ooo-entrance-fly-in" : "ooo-exit-fly-out"; break;
                case "10": preset = entrance ? "ooo-entrance-fade-in" : "ooo-exit-fade-out"; break;
                case "22": preset = entrance ? "ooo-entrance-wipe" : "ooo-exit-wipe"; break;
                case "23": preset = entrance ? "ooo-entrance-zoom" : "ooo-exit-zoom"; break;
            }
        }
        if (preset != null) {
            // Since this is an attribute, it must be written while the effect's element is open
            // and before any of its content.
            output.WriteStartAttribute("presentation", "preset-id", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            output.WriteString(preset);
            output.WriteEndAttribute();
        }
    }

    /// <summary>
    /// Writes the preset class of an effect (presentation:preset-class, when presetClass holds one)
    /// and its behaviours, each on the target element: p:set as anim:set (attribute from
    /// WriteAnimationAttributeName, value from WriteAnimationToValue), p:animEffect as anim:transitionFilter (fade or
    /// wipe, in or out), p:anim as anim:animate.
    /// </summary>
    private static void WriteEffectClassAndBehaviours(XmlQueryRuntime w, XPathNavigator effect, XPathNavigator target, XPathNavigator presetClass) {
        XmlQueryOutput output = w.Output;
        ElementContentIterator timeNodeIterator = default(ElementContentIterator);
        ElementContentIterator childListIterator = default(ElementContentIterator);
        XPathNavigator attribute = null;
        XmlQueryOutput fragment;
        const string smil = "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0";
        const string animation = "urn:oasis:names:tc:opendocument:xmlns:animation:1.0";
        // The class attribute comes first because the behaviour elements that follow are content,
        // and no attribute can be added to the open element after them.
        if (presetClass.Value.Length != 0) {
            output.WriteStartAttribute("presentation", "preset-class", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            output.WriteString(presetClass.Value);
            output.WriteEndAttribute();
        }
        timeNodeIterator.Create(effect, w.GetAtomizedName(185), w.GetAtomizedName(1));
        while (timeNodeIterator.MoveNext()) {
            childListIterator.Create(timeNodeIterator.Current, w.GetAtomizedName(184), w.GetAtomizedName(1));
            while (childListIterator.MoveNext()) {
                // A clone is walked so that the iterator's own current node is not moved.
                XPathNavigator behaviour = childListIterator.Current.Clone();
                if (!behaviour.MoveToFirstChild()) {
                    continue;
                }
                do {
                    // continue inside a do-while jumps to the MoveToNext test, so text and comment
                    // nodes are passed over without ending the loop.
                    if (behaviour.NodeType != XPathNodeType.Element) {
                        continue;
                    }
                    if (w.IsQNameEqual(behaviour, 363, 1)) {
                        output.WriteStartElement("anim", "set", animation);
                        WriteOdfAttribute(output, "smil", "targetElement", smil, target.Value);
                        // The helper writes into a temporary fragment whose string value is read
                        // back. Its output becomes this attribute's value instead of content of
                        // anim:set.
                        w.StartRtfConstruction(CustomAnim.BaseUri, out fragment);
                        WriteAnimationAttributeName(w, behaviour);
                        string attributeName = w.EndRtfConstruction(out fragment).Value;
                        // An empty result falls back to visibility.
                        WriteOdfAttribute(output, "smil", "attributeName", smil, attributeName.Length != 0 ? attributeName : "visibility");
                        w.StartRtfConstruction(CustomAnim.BaseUri, out fragment);
                        WriteAnimationToValue(w, behaviour);
                        string value = w.EndRtfConstruction(out fragment).Value;
                        // An empty to value falls back by class: hidden for exit, and visible for
                        // every other class, including none.
                        WriteOdfAttribute(output, "smil", "to", smil, value.Length != 0 ? value : (presetClass.Value == "exit" ? "hidden" : "visible"));
                        // A near-zero duration with fill hold applies the value at once and keeps
                        // it after the set ends.
                        WriteOdfAttribute(output, "smil", "dur", smil, "0.001s");
                        WriteOdfAttribute(output, "smil", "fill", smil, "hold");
                        output.WriteEndElement();
                    }
                    else if (w.IsQNameEqual(behaviour, 364, 1)) {
                        attribute = SyncToNavigator(attribute, behaviour);
                        // A missing filter counts as fade, and a missing transition counts as in.
                        string filter = attribute.MoveToAttribute(w.GetAtomizedName(367), w.GetAtomizedName(9)) ? attribute.Value : "fade";
                        attribute = SyncToNavigator(attribute, behaviour);
                        string mode = attribute.MoveToAttribute(w.GetAtomizedName(366), w.GetAtomizedName(9)) ? attribute.Value : "in";
                        output.WriteStartElement("anim", "transitionFilter", animation);
                        WriteOdfAttribute(output, "smil", "targetElement", smil, target.Value);
                        // A filter such as "wipe(left)" gives a left-to-right bar wipe, and
                        // "wipe(down)" gives a top-to-bottom one. Every filter that does not start
                        // with wipe, such as "dissolve", becomes a crossfade.
                        if (filter.StartsWith("wipe")) {
                            WriteOdfAttribute(output, "smil", "type", smil, "barWipe");
                            WriteOdfAttribute(output, "smil", "subtype", smil, filter.Contains("left") || filter.Contains("right") ? "leftToRight" : "topToBottom");
                        }
                        else {
                            WriteOdfAttribute(output, "smil", "type", smil, "fade");
                            WriteOdfAttribute(output, "smil", "subtype", smil, "crossfade");
                        }
                        // Any mode other than "out" is written as "in".
                        WriteOdfAttribute(output, "smil", "mode", smil, mode == "out" ? "out" : "in");
                        WriteBehaviourDuration(w, output, behaviour);
                        output.WriteEndElement();
                    }
                    else if (w.IsQNameEqual(behaviour, 365, 1)) {
                        output.WriteStartElement("anim", "animate", animation);
                        WriteOdfAttribute(output, "smil", "targetElement", smil, target.Value);
                        w.StartRtfConstruction(CustomAnim.BaseUri, out fragment);
                        WriteAnimationAttributeName(w, behaviour);
                        string attributeName = w.EndRtfConstruction(out fragment).Value;
                        // Unlike anim:set, anim:animate gets no default attribute name; the
                        // attribute is left out when the helper writes nothing.
                        if (attributeName.Length != 0) {
                            WriteOdfAttribute(output, "smil", "attributeName", smil, attributeName);
                        }
                        WriteOdfAttribute(output, "smil", "fill", smil, "hold");
                        WriteBehaviourDuration(w, output, behaviour);
                        output.WriteEndElement();
                    }
                } while (behaviour.MoveToNext());
            }
        }
    }

    // smil:dur from the behaviour's p:cBhvr/p:cTn/@dur, in milliseconds ("500" gives "0.5s").
    private static void WriteBehaviourDuration(XmlQueryRuntime w, XmlQueryOutput output, XPathNavigator behaviour) {
        // The predicate passes over empty and "indefinite" values. When no usable value is found,
        // no smil:dur is written, and 1000 is the divisor from milliseconds to seconds.
        string duration = AnimFindAttribute(w, AnimPath(w, behaviour, CustomAnim.CBhvr, CustomAnim.CTn), 375, value => value.Length != 0 && value != "indefinite");
        if (duration != null) {
            WriteOdfAttribute(output, "smil", "dur", "urn:oasis:names:tc:opendocument:xmlns:smil-compatible:1.0", AnimSeconds(duration, 1000d));
        }
    }
}
