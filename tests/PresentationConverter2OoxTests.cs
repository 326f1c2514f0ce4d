using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

/// <summary>
/// Launched redirects the process-wide Console.Out; xUnit runs the tests of one collection one at a
/// time, so the "Console" collection keeps the launcher tests from capturing each other's output.
/// </summary>
[Collection("Console")]
public class PresentationConverter2OoxTests
{
    private static readonly XNamespace Drawing = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";
    private static readonly XNamespace Presentation = "http://schemas.openxmlformats.org/presentationml/2006/main";
    private static readonly XNamespace RelationshipId = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

    /// <summary>
    /// Load throws for an absent part, since GetEntry then gives null.
    /// </summary>
    private static XDocument Load(ZipArchive package, string part)
    {
        using (Stream stream = package.GetEntry(part).Open())
            return XDocument.Load(stream);
    }

    [Fact]
    public void TheLauncherOpensThePresentationInPowerPoint()
    {
        string[] lines = Launched.Lines("slides.odp");

        Assert.Equal(new[] { "slide 1:", "Product launch", "Ships in spring", "Small and large", "Three models", "slide 2:", "Market",
            "Schools and offices", "slide 3:", "Next steps", "Launch party", "slide 4:", "Page <number>", "Left", "Right", "Animated", "PowerPoint: window shown" },
            lines.SkipWhile(line => line != "slide 1:").TakeWhile(line => line.Length > 0));
    }

    [Fact]
    public void OutlineLevelsKeepTheirIndentBulletAndSize()
    {
        string pptx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.pptx");
        ConversionHost.Convert(typeof(PresentationConverter2Oox), "content.xml", TestPackage.Make("slides.odp"), pptx);
        using (ZipArchive package = ZipFile.OpenRead(pptx))
        {
            // The master's levels: indented by their list level's space before, each with its bullet; level 7's run defaults through os.
            XElement body = Load(package, "ppt/slideMasters/slideMaster1.xml").Descendants(Presentation + "bodyStyle").Single();
            // marL is in EMU: 108,000 is 0.3cm and 540,000 is 1.5cm at 360,000 EMU per centimetre.
            Assert.Equal(new[] { "108000", "540000" }, new[] { "lvl1pPr", "lvl2pPr" }.Select(level => (string)body.Element(Drawing + level).Attribute("marL")));
            Assert.Equal("–", (string)body.Element(Drawing + "lvl2pPr").Element(Drawing + "buChar").Attribute("char"));
            Assert.NotNull(body.Element(Drawing + "lvl7pPr").Element(Drawing + "defRPr").Element(Drawing + "latin"));
            // A nested paragraph keeps its level and bullet; runs with no size of their own, there and in a shape, take their level's or shape's.
            XElement nested = Load(package, "ppt/slides/slide1.xml").Descendants(Drawing + "p").Single(p => p.Value == "Small and large");
            // lvl is zero-based, so 1 is the second outline level, the one whose dash bullet is
            // checked above.
            Assert.Equal("1", (string)nested.Element(Drawing + "pPr").Attribute("lvl"));
            Assert.Equal("–", (string)nested.Element(Drawing + "pPr").Element(Drawing + "buChar").Attribute("char"));
            Assert.DoesNotContain(nested.Descendants(Drawing + "rPr").Concat(Load(package, "ppt/slides/slide3.xml").Descendants(Drawing + "rPr")), run => run.Attribute("sz") != null);
        }
    }

    [Fact]
    public void ASlideNumberFieldStaysAFieldAndAnAnimationAfterAGroupNamesItsShape()
    {
        string pptx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.pptx");
        ConversionHost.Convert(typeof(PresentationConverter2Oox), "content.xml", TestPackage.Make("slides.odp"), pptx);
        using (ZipArchive package = ZipFile.OpenRead(pptx))
        {
            XDocument slide = Load(package, "ppt/slides/slide4.xml");
            // Single requires exactly one shape whose text is "Animated"; the animation target's
            // spid must equal that shape's cNvPr id.
            XElement animated = slide.Descendants(Presentation + "sp").Single(shape => shape.Value == "Animated");

            // A slide-number field must remain an a:fld of type slidenum rather than fixed text.
            Assert.Equal("slidenum", (string)slide.Descendants(Drawing + "fld").Single().Attribute("type"));
            Assert.Equal((string)animated.Descendants(Presentation + "cNvPr").Single().Attribute("id"), (string)slide.Descendants(Presentation + "spTgt").Single().Attribute("spid"));
        }
    }

    [Fact]
    public void AnHttpsLinkInATextBoxOrAShapeStaysAWebLink()
    {
        string pptx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.pptx");
        ConversionHost.Convert(typeof(PresentationConverter2Oox), "content.xml", TestPackage.Make("slides.odp"), pptx);
        using (ZipArchive package = ZipFile.OpenRead(pptx))
        {
            // The title's text box on slide 2 and the shape on slide 3 each hold a link in a span.
            foreach ((int slide, string target) in new[] { (2, "https://example.org/market"), (3, "https://example.org/party") })
            {
                // The hlinkClick's r:id is only a key; its target and External mode are read from
                // the slide's relationships part.
                string linkId = (string)Load(package, $"ppt/slides/slide{slide}.xml").Descendants(Drawing + "hlinkClick").Single().Attribute(RelationshipId + "id");
                XElement link = Load(package, $"ppt/slides/_rels/slide{slide}.xml.rels").Root.Elements().Single(r => (string)r.Attribute("Id") == linkId);

                Assert.Equal(target, (string)link.Attribute("Target"));
                Assert.Equal("External", (string)link.Attribute("TargetMode"));
            }
        }
    }

    [Fact]
    public void EveryPartIsWellFormedAndEveryRelationshipFindsItsPart()
    {
        string pptx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.pptx");
        ConversionHost.Convert(typeof(PresentationConverter2Oox), "content.xml", TestPackage.Make("slides.odp"), pptx);
        using (ZipArchive package = ZipFile.OpenRead(pptx))
        {
            // Each entry needs a content type, either an Override whose PartName is "/" plus the
            // entry name or a Default for its extension; for ppt/slides/slide1.xml that is
            // "/ppt/slides/slide1.xml" or "xml".
            XElement[] types = Load(package, "[Content_Types].xml").Root.Elements().ToArray();
            foreach (ZipArchiveEntry entry in package.Entries)
                Assert.True(types.Any(type => (string)type.Attribute("PartName") == "/" + entry.FullName || (string)type.Attribute("Extension") == Path.GetExtension(entry.FullName).TrimStart('.')), entry.FullName + " has no content type");
            foreach (ZipArchiveEntry entry in package.Entries.Where(entry => entry.FullName.EndsWith(".rels")))
            {
                // The folder is the text before "_rels/": for ppt/slides/_rels/slide3.xml.rels it
                // is "ppt/slides/", and for the package's own _rels/.rels it is empty.
                string folder = entry.FullName.Substring(0, entry.FullName.IndexOf("_rels/"));
                // External targets such as web links are skipped, since they name no part.
                foreach (XElement relationship in Load(package, entry.FullName).Root.Elements(Relationships + "Relationship").Where(r => (string)r.Attribute("TargetMode") != "External"))
                {
                    Assert.True(Uri.IsWellFormedUriString((string)relationship.Attribute("Target"), UriKind.Relative), (string)relationship.Attribute("Target"));
                    // The target is resolved as a rooted path with '/' as separator and the
                    // leading slash dropped: "../embeddings/Object1.bin" from "ppt/slides/" gives
                    // ppt/embeddings/Object1.bin.
                    string target = Path.GetFullPath(Path.Combine("/" + folder, (string)relationship.Attribute("Target"))).TrimStart('/');
                    Assert.True(package.GetEntry(target) != null, entry.FullName + " points at a missing " + target);
                }
            }
            // The handout master, reached from presentation.xml, with its header placeholder and text.
            string handoutId = (string)Load(package, "ppt/presentation.xml").Descendants(Presentation + "handoutMasterId").Single().Attribute(RelationshipId + "id");
            Assert.Equal("handoutMasters/handoutMaster1.xml", (string)Load(package, "ppt/_rels/presentation.xml.rels").Root.Elements().Single(r => (string)r.Attribute("Id") == handoutId).Attribute("Target"));
            XElement header = Load(package, "ppt/handoutMasters/handoutMaster1.xml").Descendants(Presentation + "sp").Single();
            Assert.Equal("hdr", (string)header.Descendants(Presentation + "ph").Single().Attribute("type"));
            Assert.Equal("Product handout", header.Descendants(Drawing + "t").Single().Value);
            XDocument slide = Load(package, "ppt/slides/slide3.xml");
            // The formula object: a p:oleObj whose relationship leads to its copy in ppt/embeddings, its preview shown through the slide's VML drawing.
            string oleId = (string)slide.Descendants(Presentation + "oleObj").Single().Attribute(RelationshipId + "id");
            XElement[] slideRelationships = Load(package, "ppt/slides/_rels/slide3.xml.rels").Root.Elements().ToArray();
            // Relationship targets are relative to the slide's folder, so this names
            // ppt/embeddings/Object1.bin.
            Assert.Equal("../embeddings/Object1.bin", (string)slideRelationships.Single(r => (string)r.Attribute("Id") == oleId).Attribute("Target"));
            Assert.Contains(slideRelationships, r => ((string)r.Attribute("Type")).EndsWith("/vmlDrawing"));
            // Only the prefix of the preview image's name is checked.
            Assert.Contains(package.Entries, entry => entry.FullName.StartsWith("ppt/media/oleObjectImage_"));
            // The last prstGeom on the slide is taken as the plain shape; its parent, spPr, also
            // holds the fill.
            XElement shape = slide.Descendants(Drawing + "prstGeom").Last().Parent;

            Assert.Equal("rect", (string)shape.Element(Drawing + "prstGeom").Attribute("prst"));
            // The colour is compared in upper case, so either case of hex digits passes.
            Assert.Equal("729FCF", ((string)shape.Element(Drawing + "solidFill").Element(Drawing + "srgbClr").Attribute("val")).ToUpperInvariant());
            // XDocument.Load throws on malformed XML, so loading each XML and .rels entry is the
            // well-formedness check.
            foreach (ZipArchiveEntry entry in package.Entries.Where(entry => entry.FullName.EndsWith("xml") || entry.FullName.EndsWith(".rels")))
                using (Stream stream = entry.Open())
                    XDocument.Load(stream);
        }
    }
}
