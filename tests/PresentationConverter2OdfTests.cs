/*
 * Converts the slides.pptx test package to an ODF presentation and checks the result: slide text
 * and page count, placeholder classes and master text styles, page size, underline, shape
 * transforms and speaker notes. Each test calls Convert for its own fresh .odp and reads parts
 * through Part. Styles named in content.xml are followed by name into styles.xml.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

public class PresentationConverter2OdfTests
{
    private static readonly XNamespace Draw = "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
    private static readonly XNamespace Text = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
    private static readonly XNamespace Presentation = "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0";
    private static readonly XNamespace Style = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";
    private static readonly XNamespace Fo = "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0";
    private static readonly XNamespace Svg = "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0";

    /// <summary>
    /// Passes ppt/presentation.xml as the main part; the returned archive keeps the .odp file open,
    /// so callers dispose it.
    /// </summary>
    private static ZipArchive Convert()
    {
        string odp = Path.Combine(Directory.CreateTempSubdirectory().FullName, "slides.odp");
        ConversionHost.Convert(typeof(PresentationConverter2Odf), "ppt/presentation.xml", TestPackage.Make("slides.pptx"), odp);
        return ZipFile.OpenRead(odp);
    }

    /// <summary>
    /// GetEntry returns null for an absent part, so asking for one throws NullReferenceException
    /// and fails the test.
    /// </summary>
    private static XDocument Part(ZipArchive package, string name)
    {
        using (Stream stream = package.GetEntry(name).Open())
            return XDocument.Load(stream);
    }

    [Fact]
    public void EachSlideBecomesAPageHoldingItsText()
    {
        using (ZipArchive odp = Convert())
        {
            // Only frames directly under a page are read, so text inside groups or notes is not
            // counted; each page gives its paragraph texts in document order.
            string[][] pages = Part(odp, "content.xml").Descendants(Draw + "page")
                .Select(page => page.Elements(Draw + "frame").Descendants(Text + "p").Select(p => p.Value).ToArray()).ToArray();

            Assert.Equal(new[] { "Welcome", "Opening remarks", "Agenda for today" }, pages[0]);
            Assert.Equal(new[] { "Results", "Revenue up ten percent", "New customers in three regions" }, pages[1]);
            Assert.Equal(2, pages.Length);
            Assert.Equal("mimetype", odp.Entries[0].FullName);
            // Part throws for a missing entry and XDocument.Load for malformed XML, so a non-null
            // Root shows that each part exists and parses.
            foreach (string part in new[] { "styles.xml", "meta.xml", "settings.xml", "META-INF/manifest.xml" })
                Assert.NotNull(Part(odp, part).Root);
        }
    }

    [Fact]
    public void PlaceholdersKeepTheirClassAndTakeTheirMastersTextStyles()
    {
        using (ZipArchive odp = Convert())
        {
            XDocument content = Part(odp, "content.xml"), styles = Part(odp, "styles.xml");
            XElement[] frames = content.Descendants(Draw + "page").First().Elements(Draw + "frame").ToArray();
            string titleStyle = (string)frames[0].Attribute(Presentation + "style-name");
            // The title frame's presentation style lives in content.xml; its parent-style-name
            // names the master style in styles.xml, and Single fails unless exactly one style has
            // each name.
            string parent = (string)content.Descendants(Style + "style").Single(style => (string)style.Attribute(Style + "name") == titleStyle).Attribute(Style + "parent-style-name");
            XElement master = styles.Descendants(Style + "style").Single(style => (string)style.Attribute(Style + "name") == parent);
            XElement page = styles.Descendants(Style + "page-layout-properties").First();

            Assert.Equal(new[] { "title", "outline" }, frames.Select(frame => (string)frame.Attribute(Presentation + "class")));
            Assert.Equal("44pt", (string)master.Element(Style + "text-properties").Attribute(Fo + "font-size"));
            Assert.Equal("center", (string)master.Element(Style + "paragraph-properties").Attribute(Fo + "text-align"));
            Assert.Equal(new[] { "Opening remarks", "Agenda for today" }, frames[1].Descendants(Text + "list-item").Select(item => item.Value));
            // 25.4cm by 19.05cm is 9,144,000 by 6,858,000 EMU at 360,000 EMU per centimetre, a 4:3
            // page.
            Assert.Equal("25.4cm", (string)page.Attribute(Fo + "page-width"));
            Assert.Equal("19.05cm", (string)page.Attribute(Fo + "page-height"));
        }
    }

    [Fact]
    public void ASingleUnderlinedRunGetsASolidSingleUnderline()
    {
        using (ZipArchive odp = Convert())
        {
            XDocument content = Part(odp, "content.xml");
            // Single also requires that exactly one span holds this text; its style-name leads to
            // the automatic style carrying the underline.
            string runStyle = (string)content.Descendants(Text + "span").Single(span => span.Value == "Agenda for today").Attribute(Text + "style-name");
            XElement properties = content.Descendants(Style + "style").Single(style => (string)style.Attribute(Style + "name") == runStyle).Element(Style + "text-properties");

            Assert.Equal("solid", (string)properties.Attribute(Style + "text-underline-style"));
            Assert.Equal("single", (string)properties.Attribute(Style + "text-underline-type"));
        }
    }

    [Fact]
    public void ARotatedShapeTurnsAboutItsCentreWhereTheSlidePutsIt()
    {
        using (ZipArchive odp = Convert())
        {
            XElement frame = Part(odp, "content.xml").Descendants(Draw + "page").Last().Elements(Draw + "frame").Last();

            // 30 degrees clockwise about the centre of a 5.08cm by 2.54cm box at 2.54cm, 2.54cm: the
            // top-left corner, turned about that centre, lies at 3.515cm, 1.44cm.
            Assert.Equal("rotate (-0.5235987755982988) translate (3.515cm 1.44cm)", (string)frame.Attribute(Draw + "transform"));
            Assert.Equal("5.08cm", (string)frame.Attribute(Svg + "width"));
            // The position is carried only by translate, so svg:x must be absent. Tracing the
            // numbers: the centre is 5.08cm, 3.81cm; the corner's offset -2.54, -1.27 turned 30
            // degrees clockwise becomes about -1.565, -2.370, giving 3.515cm, 1.44cm; the angle
            // -0.5236 is -π/6 radians.
            Assert.Null(frame.Attribute(Svg + "x"));
        }
    }

    [Fact]
    public void TheShapesOfAResizedGroupLandWhereTheGroupPutsThem()
    {
        using (ZipArchive odp = Convert())
        {
            XElement[] frames = Part(odp, "content.xml").Descendants(Draw + "page").Last().Element(Draw + "g").Elements(Draw + "frame").ToArray();

            // The group at 10cm, 10cm draws its child space of 1,000,000 EMU at twice its size: the
            // square at child 0, 0 lands at 10cm, 10cm, the one at child 500,000 at 12.778cm.
            Assert.Equal(new[] { "scale (2 2) rotate (0) translate (10cm 10cm)", "scale (2 2) rotate (0) translate (12.778cm 12.778cm)" }, frames.Select(frame => (string)frame.Attribute(Draw + "transform")));
            // Widths stay in child units and scale (2 2) doubles them: 1,000,000 EMU is 2.778cm at
            // 360,000 EMU per centimetre, and the second square's 1.389cm is 500,000 EMU; its
            // translate is 10cm plus twice 1.389cm, giving 12.778cm.
            Assert.Equal(new[] { "2.778cm", "1.389cm" }, frames.Select(frame => (string)frame.Attribute(Svg + "width")));
            Assert.All(frames, frame => Assert.Null(frame.Attribute(Svg + "x")));
        }
    }

    [Fact]
    public void ASlidesNotesSlideBecomesItsNotesInTheMastersNotesStyle()
    {
        using (ZipArchive odp = Convert())
        {
            XElement[] pages = Part(odp, "content.xml").Descendants(Draw + "page").ToArray();
            // A page's notes sit in a presentation:notes element holding a frame; only the second
            // slide has a notes slide here.
            XElement notes = pages[1].Element(Presentation + "notes").Element(Draw + "frame");

            Assert.Equal("notes", (string)notes.Attribute(Presentation + "class"));
            // The notes frame's style must also be defined in styles.xml under the same name, as
            // the last assertion checks.
            Assert.Equal("slideMaster1-notes", (string)notes.Attribute(Presentation + "style-name"));
            Assert.Equal("Thank the regional teams", notes.Value);
            Assert.Null(pages[0].Element(Presentation + "notes"));
            Assert.Contains(Part(odp, "styles.xml").Descendants(Style + "style"), style => (string)style.Attribute(Style + "name") == "slideMaster1-notes");
        }
    }
}
