using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

/// <summary>
/// Shares the Console collection with the PowerPoint tests, so the launcher tests' output
/// redirection never overlaps.
/// </summary>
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

        Assert.Equal(new[] { "paragraph: Quarterly report", "paragraph: Sales grew strongly this quarter.", "paragraph: Costs were flat, see all year.",
            "paragraph: First point", "paragraph: Second point", "paragraph: Own point", "paragraph: Third point", "paragraph: Region", "paragraph: Total", "paragraph: North",
            "paragraph: 42", "paragraph: All regions", "paragraph: The end.", "Word: window shown" },
            lines.SkipWhile(line => !line.StartsWith("paragraph:")).TakeWhile(line => line.Length > 0));
    }

    private static ZipArchive Converted()
    {
        string docx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "text.docx");
        // Unlike the presentation converters, which are handed content.xml or presentation.xml,
        // this converter is given the manifest as its main part.
        ConversionHost.Convert(typeof(WordprocessingConverter2Oox), "META-INF/manifest.xml", TestPackage.Make("text.odt"), docx);
        return ZipFile.OpenRead(docx);
    }

    [Fact]
    public void RunsCarryBoldAndTheTextPropertiesOfTheirSpansAndParagraph()
    {
        using (ZipArchive package = Converted())
        {
            XElement[] runs = Part(package, "word/document.xml").Descendants(W + "r").ToArray();
            // Single fails unless exactly one run has this exact text, so texts like "Costs were "
            // with its trailing space pin how the text is split into runs; each property becomes
            // local name=w:val, and a property without val gives "name=".
            string[] Properties(string text) => runs.Single(run => run.Value == text).Element(W + "rPr").Elements()
                .Select(property => property.Name.LocalName + "=" + (string)property.Attribute(W + "val")).ToArray();
            XElement heading = Part(package, "word/styles.xml").Root.Elements(W + "style")
                .Single(style => (string)style.Attribute(W + "styleId") == "Heading_20_1");

            Assert.Equal(new[] { "b=1" }, Properties("strongly"));
            // "Costs were ", "see" and "year" share italic and colour C9211E, and "year" adds
            // bold; the order b, i, color is part of what is checked.
            Assert.Equal(new[] { "i=1", "color=C9211E" }, Properties("Costs were "));
            Assert.Equal(new[] { "i=1", "color=C9211E" }, Properties("see"));
            Assert.Equal(new[] { "b=1", "i=1", "color=C9211E" }, Properties("year"));
            Assert.Equal("1", (string)heading.Element(W + "rPr").Element(W + "b").Attribute(W + "val"));
        }
    }

    [Fact]
    public void ATableBecomesAWordTableWithItsGridSpansAndCellProperties()
    {
        using (ZipArchive package = Converted())
        {
            XElement body = Part(package, "word/document.xml").Root.Element(W + "body");
            XElement table = body.Element(W + "tbl");
            XElement[] rows = table.Elements(W + "tr").ToArray();
            XElement first = rows[0].Element(W + "tc").Element(W + "tcPr");
            // Single: the third row must hold exactly one cell, merged over both columns.
            XElement spanning = rows[2].Elements(W + "tc").Single();

            // Casting an element to string concatenates its text, so this finds the paragraph
            // right after the table.
            Assert.Equal("The end.", (string)table.ElementsAfterSelf(W + "p").First());
            Assert.Equal("5760", (string)table.Element(W + "tblPr").Element(W + "tblW").Attribute(W + "w"));
            // Widths are in twentieths of a point: 2880 is 2 inches, and the two columns add up to
            // the 5760 table width, which the spanning cell also takes.
            Assert.Equal(new[] { "2880", "2880" }, table.Element(W + "tblGrid").Elements(W + "gridCol").Select(column => (string)column.Attribute(W + "w")));
            Assert.Equal("2880", (string)first.Element(W + "tcW").Attribute(W + "w"));
            Assert.Equal("ffff00", (string)first.Element(W + "shd").Attribute(W + "fill"));
            Assert.Equal("single", (string)first.Element(W + "tcBorders").Element(W + "top").Attribute(W + "val"));
            Assert.Equal("2", (string)spanning.Element(W + "tcPr").Element(W + "gridSpan").Attribute(W + "val"));
            Assert.Equal("5760", (string)spanning.Element(W + "tcPr").Element(W + "tcW").Attribute(W + "w"));
            Assert.Equal("All regions", spanning.Element(W + "p").Value);
        }
    }

    [Fact]
    public void AnAnnotationBecomesACommentInTheCommentsPart()
    {
        using (ZipArchive package = Converted())
        {
            XElement paragraph = Part(package, "word/document.xml").Root.Element(W + "body").Elements(W + "p").Last();
            XElement comment = Part(package, "word/comments.xml").Root.Elements(W + "comment").Single();
            XNamespace types = "http://schemas.openxmlformats.org/package/2006/content-types";

            Assert.Equal("The end.", paragraph.Value);
            // The commentReference in the last paragraph must carry the comment's id; the comments
            // part is reached through a relationship whose target "comments.xml" is relative to
            // word/, and it needs its own content-type Override.
            Assert.Equal((string)comment.Attribute(W + "id"), (string)paragraph.Descendants(W + "commentReference").Single().Attribute(W + "id"));
            Assert.Equal("Ann", (string)comment.Attribute(W + "author"));
            Assert.Equal("Check the total", comment.Value);
            Assert.Contains(Part(package, "word/_rels/document.xml.rels").Root.Elements(Relationships + "Relationship"), relationship =>
                (string)relationship.Attribute("Type") == "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments"
                && (string)relationship.Attribute("Target") == "comments.xml");
            Assert.Contains(Part(package, "[Content_Types].xml").Root.Elements(types + "Override"), type => (string)type.Attribute("PartName") == "/word/comments.xml");
        }
    }

    [Fact]
    public void StylesListsPageAndHeaderReachTheDocument()
    {
        using (ZipArchive package = Converted())
        {
            XElement body = Part(package, "word/document.xml").Root.Element(W + "body");
            // In body order, paragraph 0 is the heading, 1 and 2 are body text, and 3 to 6 are the
            // four list items, with "Own point" at 5.
            XElement[] paragraphs = body.Elements(W + "p").ToArray();
            XElement section = body.Element(W + "sectPr");
            string headerId = (string)section.Element(W + "headerReference").Attribute(R + "id");
            string header = (string)Part(package, "word/_rels/document.xml.rels").Root.Elements(Relationships + "Relationship")
                .Single(relationship => (string)relationship.Attribute("Id") == headerId).Attribute("Target");
            string numId = (string)paragraphs[3].Descendants(W + "numId").Single().Attribute(W + "val");

            Assert.Equal("0", (string)paragraphs[0].Descendants(W + "outlineLvl").Single().Attribute(W + "val"));
            Assert.Contains(paragraphs[2].Elements(W + "r"), run => run.Value == "flat" && run.Descendants(W + "i").Any());
            // Items 3, 4 and 6 share one numbering instance and item 5 has another, so the list's
            // numbering continues past an item numbered separately.
            Assert.Equal(numId, (string)paragraphs[4].Descendants(W + "numId").Single().Attribute(W + "val"));
            Assert.NotEqual(numId, (string)paragraphs[5].Descendants(W + "numId").Single().Attribute(W + "val"));
            Assert.Equal(numId, (string)paragraphs[6].Descendants(W + "numId").Single().Attribute(W + "val"));
            Assert.Contains(Part(package, "word/numbering.xml").Root.Elements(W + "num"), num => (string)num.Attribute(W + "numId") == numId);
            // 720 and 360 twips are half and a quarter of an inch: the list level's left indent
            // and hanging bullet.
            Assert.Contains(Part(package, "word/numbering.xml").Descendants(W + "ind"),
                indent => (string)indent.Attribute(W + "left") == "720" && (string)indent.Attribute(W + "hanging") == "360");
            // Nodes, not Elements, are cast, so a comment or text node in app.xml would fail; the
            // names and their order are fixed.
            Assert.Equal(new[] { "Application", "Pages", "Paragraphs", "Words", "CharactersWithSpaces", "Characters" },
                Part(package, "docProps/app.xml").Root.Nodes().Select(node => ((XElement)node).Name.LocalName));
            // 12240 twips is 8.5 inches, a letter-size page width, and 1440 is a one-inch margin.
            Assert.Equal("12240", (string)section.Element(W + "pgSz").Attribute(W + "w"));
            Assert.Equal("1440", (string)section.Element(W + "pgMar").Attribute(W + "left"));
            // The header's target is relative to word/, hence the prefix.
            Assert.Equal("Company confidential", Part(package, "word/" + header).Root.Value);
            // Every entry must parse as XML, so the package is expected to hold no binary parts.
            foreach (ZipArchiveEntry entry in package.Entries)
                using (Stream stream = entry.Open())
                    XDocument.Load(stream);
        }
    }

    [Fact]
    public void ListParagraphsOfADocumentWithIndentedXmlKeepTheIndentOfTheirListLevel()
    {
        // The test document with each list item's paragraph on a line of its own: a whitespace
        // text node then comes before the paragraph, and is no earlier paragraph of the item.
        string odt = TestPackage.Make("text.odt");
        using (ZipArchive package = ZipFile.Open(odt, ZipArchiveMode.Update))
        {
            ZipArchiveEntry entry = package.GetEntry("content.xml");
            string content;
            using (StreamReader reader = new StreamReader(entry.Open()))
                content = reader.ReadToEnd();
            // The entry is deleted and recreated with the rewritten text; the replace puts a
            // newline and spaces between each list-item and its first paragraph.
            entry.Delete();
            using (StreamWriter writer = new StreamWriter(package.CreateEntry("content.xml").Open()))
                writer.Write(content.Replace("<text:list-item><text:p", "<text:list-item>\n     <text:p"));
        }
        string docx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "text.docx");
        ConversionHost.Convert(typeof(WordprocessingConverter2Oox), "META-INF/manifest.xml", odt, docx);
        using (ZipArchive package = ZipFile.OpenRead(docx))
        {
            XElement[] points = Part(package, "word/document.xml").Descendants(W + "p").Where(paragraph => paragraph.Value.EndsWith(" point")).ToArray();

            Assert.Equal(4, points.Length);
            // Each of the four items must have a pPr, but none may have its own ind, so the indent
            // comes from the list level rather than the paragraph.
            Assert.All(points, point => Assert.Null(point.Element(W + "pPr").Element(W + "ind")));
        }
    }

    /// <summary>
    /// Converts the named test package and returns the properties of the single run with exactly
    /// this text, as name=w:val strings in order.
    /// </summary>
    private static string[] RunProperties(string document, string text)
    {
        string docx = Path.Combine(Directory.CreateTempSubdirectory().FullName, Path.ChangeExtension(document, ".docx"));
        ConversionHost.Convert(typeof(WordprocessingConverter2Oox), "META-INF/manifest.xml", TestPackage.Make(document), docx);
        using (ZipArchive package = ZipFile.OpenRead(docx))
            return Part(package, "word/document.xml").Descendants(W + "r").Single(run => run.Value == text).Element(W + "rPr").Elements()
                .Select(property => property.Name.LocalName + "=" + (string)property.Attribute(W + "val")).ToArray();
    }

    [Fact]
    public void AnItalicRunGetsOneComplexScriptItalicFromItsSpanOrItsParagraph()
    {
        Assert.Equal(new[] { "i=1", "iCs=1" }, RunProperties("runs.odt", "slanted"));
        // Each of b and i brings its complex-script twin, once, right after it.
        Assert.Equal(new[] { "b=1", "bCs=1", "i=1", "iCs=1" }, RunProperties("runs.odt", "heavy"));
    }

    [Fact]
    public void ARunTakesTheBackgroundOfItsParagraphOnceWithoutAnEmptyShading()
    {
        // The paragraph's background becomes highlight yellow after the bold pair, and no w:shd
        // appears among the run's properties.
        Assert.Equal(new[] { "b=1", "bCs=1", "highlight=yellow" }, RunProperties("runs.odt", "strong"));
    }
}
