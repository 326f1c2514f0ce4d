using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

[Collection("Console")]
public class WordprocessingConverter2OoxTests
{
    private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
    private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";

    private static XDocument Part(ZipArchive package, string name)
    {
        using (Stream stream = package.GetEntry(name).Open())
            return XDocument.Load(stream);
    }

    [Fact]
    public void TheLauncherOpensTheTextInWord()
    {
        string[] lines = Launched.Lines("text.odt");

        Assert.Equal(new[] { "paragraph: Quarterly report", "paragraph: Sales grew strongly this quarter.", "paragraph: Costs were flat.",
            "paragraph: First point", "paragraph: Second point", "paragraph: Region", "paragraph: Total", "paragraph: North",
            "paragraph: 42", "paragraph: The end.", "Word: window shown" },
            lines.SkipWhile(line => !line.StartsWith("paragraph:")).TakeWhile(line => line.Length > 0));
    }

    [Fact]
    public void StylesListsPageAndHeaderReachTheDocument()
    {
        string docx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "text.docx");
        ConversionHost.Convert(typeof(WordprocessingConverter2Oox), "META-INF/manifest.xml", TestPackage.Make("text.odt"), docx);
        using (ZipArchive package = ZipFile.OpenRead(docx))
        {
            XElement body = Part(package, "word/document.xml").Root.Element(W + "body");
            XElement[] paragraphs = body.Elements(W + "p").ToArray();
            XElement section = body.Element(W + "sectPr");
            string headerId = (string)section.Element(W + "headerReference").Attribute(R + "id");
            string header = (string)Part(package, "word/_rels/document.xml.rels").Root.Elements(Relationships + "Relationship")
                .Single(relationship => (string)relationship.Attribute("Id") == headerId).Attribute("Target");
            string numId = (string)paragraphs[3].Descendants(W + "numId").Single().Attribute(W + "val");

            Assert.Equal("0", (string)paragraphs[0].Descendants(W + "outlineLvl").Single().Attribute(W + "val"));
            Assert.Equal("flat", paragraphs[2].Elements(W + "r").Single(run => run.Descendants(W + "i").Any()).Value);
            Assert.Equal(numId, (string)paragraphs[4].Descendants(W + "numId").Single().Attribute(W + "val"));
            Assert.Contains(Part(package, "word/numbering.xml").Root.Elements(W + "num"), num => (string)num.Attribute(W + "numId") == numId);
            Assert.Equal("12240", (string)section.Element(W + "pgSz").Attribute(W + "w"));
            Assert.Equal("1440", (string)section.Element(W + "pgMar").Attribute(W + "left"));
            Assert.Equal("Company confidential", Part(package, "word/" + header).Root.Value);
            foreach (ZipArchiveEntry entry in package.Entries)
                using (Stream stream = entry.Open())
                    XDocument.Load(stream);
        }
    }
}
