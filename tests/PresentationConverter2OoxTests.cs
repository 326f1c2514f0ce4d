using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

[Collection("Console")]
public class PresentationConverter2OoxTests
{
    private static readonly XNamespace Drawing = "http://schemas.openxmlformats.org/drawingml/2006/main";
    private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";

    [Fact]
    public void TheLauncherOpensThePresentationInPowerPoint()
    {
        string[] lines = Launched.Lines("slides.odp");

        Assert.Equal(new[] { "slide 1:", "Product launch", "Ships in spring", "Three models", "slide 2:", "Market",
            "Schools and offices", "slide 3:", "Next steps", "Launch party", "PowerPoint: window shown" },
            lines.SkipWhile(line => line != "slide 1:").TakeWhile(line => line.Length > 0));
    }

    [Fact]
    public void EveryPartIsWellFormedAndEveryRelationshipFindsItsPart()
    {
        string pptx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.pptx");
        ConversionHost.Convert(typeof(PresentationConverter2Oox), "content.xml", TestPackage.Make("slides.odp"), pptx);
        using (ZipArchive package = ZipFile.OpenRead(pptx))
        {
            foreach (ZipArchiveEntry entry in package.Entries.Where(entry => entry.FullName.EndsWith(".rels")))
            {
                XDocument rels;
                using (Stream stream = entry.Open())
                    rels = XDocument.Load(stream);
                string folder = entry.FullName.Substring(0, entry.FullName.IndexOf("_rels/"));
                foreach (XElement relationship in rels.Root.Elements(Relationships + "Relationship").Where(r => (string)r.Attribute("TargetMode") != "External"))
                {
                    string target = Path.GetFullPath(Path.Combine("/" + folder, (string)relationship.Attribute("Target"))).TrimStart('/');
                    Assert.True(package.GetEntry(target) != null, entry.FullName + " points at a missing " + target);
                }
            }
            XDocument slide;
            using (Stream stream = package.GetEntry("ppt/slides/slide3.xml").Open())
                slide = XDocument.Load(stream);
            XElement shape = slide.Descendants(Drawing + "prstGeom").Last().Parent;

            Assert.Equal("rect", (string)shape.Element(Drawing + "prstGeom").Attribute("prst"));
            Assert.Equal("729FCF", ((string)shape.Element(Drawing + "solidFill").Element(Drawing + "srgbClr").Attribute("val")).ToUpperInvariant());
            foreach (ZipArchiveEntry entry in package.Entries.Where(entry => entry.FullName.EndsWith("xml") || entry.FullName.EndsWith(".rels")))
                using (Stream stream = entry.Open())
                    XDocument.Load(stream);
        }
    }
}
