using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using OdfConverterLauncher;
using Xunit;

/// <summary>
/// Launched.Lines swaps Console.Out for the whole process, so this class joins the Console
/// collection and its tests do not run in parallel with other tests that capture the console.
/// </summary>
[Collection("Console")]
public class SpreadsheetConverter2OoxTests
{
    /// <summary>
    /// Every cell, style, hyperlink and break element checked below is in this SpreadsheetML
    /// namespace, so a query without it finds nothing.
    /// </summary>
    private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

    /// <summary>
    /// There is no null check: a missing part makes GetEntry return null and Open throw, so the
    /// test fails with an exception.
    /// </summary>
    private static XDocument Part(ZipArchive package, string name)
    {
        using (Stream stream = package.GetEntry(name).Open())
            return XDocument.Load(stream);
    }

    [Fact]
    public void TheLauncherOpensTheSpreadsheetInExcel()
    {
        // Lines trims each printed line, and Assert.Contains compares whole strings, so each
        // expected text must match a full line exactly.
        string[] lines = Launched.Lines("sheet.ods");

        Assert.Contains("sheet: Sales", lines);
        Assert.Contains("A2 = Apples", lines);
        Assert.Contains("B2 = 12.5", lines);
        Assert.Contains("sheet: Notes", lines);
        Assert.Contains("A1 = Merged heading", lines);
        Assert.Contains("Excel: window shown", lines);
    }

    /// <summary>
    /// Each call writes to a new temporary subdirectory, so tests never share an output file; the
    /// caller must dispose the returned archive.
    /// </summary>
    private static ZipArchive Converted()
    {
        string xlsx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "sheet.xlsx");
        ConversionHost.Convert(typeof(SpreadsheetConverter2Oox), "content.xml", TestPackage.Make("sheet.ods"), xlsx);
        return ZipFile.OpenRead(xlsx);
    }

    [Fact]
    public void DatesFormulasAndMergedCellsBecomeTheirSpreadsheetForms()
    {
        using (ZipArchive package = Converted())
        {
            XElement[] sales = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "c").ToArray();
            XElement date = sales.Single(cell => (string)cell.Attribute("r") == "C2");
            XElement total = sales.Single(cell => (string)cell.Attribute("r") == "B4");
            XElement merge = Part(package, "xl/worksheets/sheet2.xml").Descendants(Main + "mergeCell").Single();

            XDocument styles = Part(package, "xl/styles.xml");
            // The cell's s attribute is a zero-based position among the xf elements of cellXfs;
            // that xf's numFmtId is then matched against the numFmt entries to find the format
            // code.
            XElement format = styles.Descendants(Main + "cellXfs").Single().Elements(Main + "xf").ElementAt((int)date.Attribute("s"));
            XElement code = styles.Descendants(Main + "numFmt").Single(numFmt => (string)numFmt.Attribute("numFmtId") == (string)format.Attribute("numFmtId"));

            // The date is stored as a plain number, and only the yyyy-mm-dd format code makes it
            // display as a date.
            Assert.Equal("46357", (string)date.Element(Main + "v"));
            Assert.Equal("yyyy-mm-dd", (string)code.Attribute("formatCode"));
            Assert.Equal("SUM(B2:B3)", (string)total.Element(Main + "f"));
            // The cached result must agree with the formula: B2 and B3 hold 12.5 and 7, so
            // SUM(B2:B3) gives 19.5.
            Assert.Equal("19.5", (string)total.Element(Main + "v"));
            Assert.Equal("A1:B1", (string)merge.Attribute("ref"));
            // Every entry in the package must parse as XML, because XDocument.Load throws on
            // malformed content and that fails the test.
            foreach (ZipArchiveEntry entry in package.Entries)
                using (Stream stream = entry.Open())
                    XDocument.Load(stream);
        }
    }

    /// <summary>
    /// Checks that each cell format and the note style each point at the fill and border entries
    /// that carry their own colours.
    /// </summary>
    [Fact]
    public void EachCellFormatPointsAtItsOwnFillAndBorder()
    {
        using (ZipArchive package = Converted())
        {
            XElement[] notes = Part(package, "xl/worksheets/sheet2.xml").Descendants(Main + "c").ToArray();
            XDocument styles = Part(package, "xl/styles.xml");
            // The fills and borders are collected in document order, so a fillId or borderId from
            // an xf can be used directly as an index into these arrays.
            XElement[] fills = styles.Descendants(Main + "fill").ToArray();
            XElement[] borders = styles.Descendants(Main + "border").ToArray();
            // Takes a cell reference on sheet2, finds that one cell and returns the cellXfs entry
            // its s index selects; Single fails if the reference appears more than once.
            Func<string, XElement> format = reference => styles.Descendants(Main + "cellXfs").Single().Elements(Main + "xf")
                .ElementAt((int)notes.Single(cell => (string)cell.Attribute("r") == reference).Attribute("s"));
            // The last cell style entry is taken as the note style, and its fill and border are
            // checked separately from the cell formats.
            XElement note = styles.Descendants(Main + "cellStyleXfs").Single().Elements(Main + "xf").Last();

            // Colours are written as ARGB with a leading FF alpha byte, so a yellow fill comes out
            // as FFffff00.
            Assert.Equal("FFffff00", (string)fills[(int)format("A3").Attribute("fillId")].Descendants(Main + "fgColor").Single().Attribute("rgb"));
            Assert.Equal("thin", (string)borders[(int)format("B3").Attribute("borderId")].Element(Main + "left").Attribute("style"));
            Assert.Equal("FFffffcc", (string)fills[(int)note.Attribute("fillId")].Descendants(Main + "fgColor").Single().Attribute("rgb"));
            Assert.Equal("FF808080", (string)borders[(int)note.Attribute("borderId")].Descendants(Main + "color").First().Attribute("rgb"));
        }
    }

    [Fact]
    public void AHyperlinkReachesItsExternalTargetInAnUnderlinedFont()
    {
        using (ZipArchive package = Converted())
        {
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // The hyperlink holds no URL itself; its r:id is resolved in the sheet's own rels
            // part.
            XElement link = Part(package, "xl/worksheets/sheet2.xml").Descendants(Main + "hyperlink").Single();
            XElement target = Part(package, "xl/worksheets/_rels/sheet2.xml.rels").Root.Elements()
                .Single(relationship => (string)relationship.Attribute("Id") == (string)link.Attribute(r + "id"));
            XElement cell = Part(package, "xl/worksheets/sheet2.xml").Descendants(Main + "c").Single(c => (string)c.Attribute("r") == "B3");
            XDocument styles = Part(package, "xl/styles.xml");
            XElement format = styles.Descendants(Main + "cellXfs").Single().Elements(Main + "xf").ElementAt((int)cell.Attribute("s"));

            // The linked cell's font is found through its xf's fontId, and it must carry single
            // underlining.
            Assert.Equal("single", (string)styles.Descendants(Main + "font").ElementAt((int)format.Attribute("fontId")).Element(Main + "u").Attribute("val"));

            Assert.Equal("B3", (string)link.Attribute("ref"));
            Assert.Equal("https://example.com/", (string)target.Attribute("Target"));
            // The target is a URL outside the package, so the relationship must be marked
            // External.
            Assert.Equal("External", (string)target.Attribute("TargetMode"));
        }
    }

    [Fact]
    public void ACommentKeepsItsCellAndItsNoteShape()
    {
        using (ZipArchive package = Converted())
        {
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships", x = "urn:schemas-microsoft-com:office:excel";
            XElement comment = Part(package, "xl/comments2.xml").Descendants(Main + "comment").Single();
            // The comment's note shape is reached from the sheet's legacyDrawing r:id, resolved
            // through sheet2's rels.
            XElement legacy = Part(package, "xl/worksheets/sheet2.xml").Root.Element(Main + "legacyDrawing");
            XElement drawing = Part(package, "xl/worksheets/_rels/sheet2.xml.rels").Root.Elements()
                .Single(relationship => (string)relationship.Attribute("Id") == (string)legacy.Attribute(r + "id"));
            XElement note = Part(package, "xl/drawings/vmlDrawing2.vml").Descendants(x + "ClientData").Single();

            Assert.Equal("A4", (string)comment.Attribute("ref"));
            Assert.Equal("Checked by hand", comment.Value);
            Assert.Equal("../drawings/vmlDrawing2.vml", (string)drawing.Attribute("Target"));
            // Row and Column are zero-based, so cell A4 gives row 3 and column 0.
            Assert.Equal("3", (string)note.Element(x + "Row"));
            Assert.Equal("0", (string)note.Element(x + "Column"));
        }
    }

    [Fact]
    public void AChartObjectBecomesAChartPartOfItsSheetsDrawing()
    {
        using (ZipArchive package = Converted())
        {
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships", c = "http://schemas.openxmlformats.org/drawingml/2006/chart";
            XNamespace types = "http://schemas.openxmlformats.org/package/2006/content-types";
            // The chart is reached in two steps: from the graphic frame's r:id in drawing1.xml to
            // the relationship that names the chart part.
            XElement frame = Part(package, "xl/drawings/drawing1.xml").Descendants(c + "chart").Single();
            XElement relationship = Part(package, "xl/drawings/_rels/drawing1.xml.rels").Root.Elements()
                .Single(element => (string)element.Attribute("Id") == (string)frame.Attribute(r + "id"));
            XElement series = Part(package, "xl/charts/chart1.xml").Descendants(c + "barChart").Single().Element(c + "ser");

            Assert.Equal("../charts/chart1.xml", (string)relationship.Attribute("Target"));
            // Without a content-type override for the chart part, the package would not declare
            // the part's chart type.
            Assert.Contains(Part(package, "[Content_Types].xml").Root.Elements(types + "Override"), type => (string)type.Attribute("PartName") == "/xl/charts/chart1.xml"
                && (string)type.Attribute("ContentType") == "application/vnd.openxmlformats-officedocument.drawingml.chart+xml");
            // Series references quote the sheet name and use absolute ranges: the title is B1, the
            // categories A2:A3 and the values B2:B3.
            Assert.Equal("'Sales'!$B$1:$B$1", (string)series.Element(c + "tx").Descendants(c + "f").Single());
            Assert.Equal("'Sales'!$A$2:$A$3", (string)series.Element(c + "cat").Descendants(c + "f").Single());
            Assert.Equal("'Sales'!$B$2:$B$3", (string)series.Element(c + "val").Descendants(c + "f").Single());
            // The cached values must match the cells in the referenced range, 12.5 and 7.
            Assert.Equal(new[] { "12.5", "7" }, series.Element(c + "val").Descendants(c + "v").Select(v => v.Value));
            // The data-label children are compared in order, so the test fails if any of them
            // moves.
            Assert.Equal(new[] { "txPr", "showLegendKey", "showVal", "showCatName", "showSerName", "showPercent" }, series.Element(c + "dLbls").Elements().Select(e => e.Name.LocalName));
            // In the scatter chart, the x values of the last series are taken from B2:B3 along
            // with their cached values.
            XElement x = Part(package, "xl/charts/chart2.xml").Descendants(c + "scatterChart").Single().Elements(c + "ser").Last().Element(c + "xVal");
            Assert.Equal("'Sales'!$B$2:$B$3", (string)x.Descendants(c + "f").Single());
            Assert.Equal(new[] { "12.5", "7" }, x.Descendants(c + "v").Select(v => v.Value));
        }
    }

    [Fact]
    public void APivotTableComesOutOnTheSheetItIsPlacedOn()
    {
        using (ZipArchive package = Converted())
        {
            XNamespace types = "http://schemas.openxmlformats.org/package/2006/content-types";
            // Single requires sheet3's rels part to hold exactly one relationship, the one to its
            // pivot table.
            XElement relationship = Part(package, "xl/worksheets/_rels/sheet3.xml.rels").Root.Elements().Single();

            // The pivot table part name carries the number of the sheet it is placed on, here 3.
            Assert.Equal("../pivotTables/pivotTable3_1.xml", (string)relationship.Attribute("Target"));
            Assert.Contains(Part(package, "[Content_Types].xml").Root.Elements(types + "Override"), type => (string)type.Attribute("PartName") == "/xl/pivotTables/pivotTable3_1.xml");
        }
    }

    [Fact]
    public void ATrackedDeletionGetsItsRevisionHeaderAndLog()
    {
        using (ZipArchive package = Converted())
        {
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // The change log is reached through the chain workbook rels, revisionHeaders.xml, the
            // header's r:id, and a target relative to xl/revisions/.
            XElement header = Part(package, "xl/revisions/revisionHeaders.xml").Descendants(Main + "header").Single();
            XElement log = Part(package, "xl/revisions/_rels/revisionHeaders.xml.rels").Root.Elements()
                .Single(relationship => (string)relationship.Attribute("Id") == (string)header.Attribute(r + "id"));
            XElement deletion = Part(package, "xl/revisions/" + (string)log.Attribute("Target")).Descendants(Main + "rrc").Single();

            Assert.Contains(Part(package, "xl/_rels/workbook.xml.rels").Root.Elements(), relationship => (string)relationship.Attribute("Target") == "revisions/revisionHeaders.xml");
            Assert.Equal("Ann", (string)header.Attribute("userName"));
            Assert.Equal("deleteRow", (string)deletion.Attribute("action"));
            // A deleted row is recorded as a full-width range: row 5 from column A through XFD,
            // the last column.
            Assert.Equal("A5:XFD5", (string)deletion.Attribute("ref"));
        }
    }

    [Fact]
    public void EachRowAndColumnOfARepeatedRunWithAPageBreakBreaksThePage()
    {
        using (ZipArchive package = Converted())
        {
            XDocument summary = Part(package, "xl/worksheets/sheet3.xml");

            // Each row in a repeated run that has a page break gets its own break, so a run of two
            // rows gives ids 1 and 2; columns work the same way.
            Assert.Equal(new[] { "1", "2" }, summary.Descendants(Main + "rowBreaks").Single().Elements(Main + "brk").Select(brk => (string)brk.Attribute("id")));
            Assert.Equal(new[] { "1", "2" }, summary.Descendants(Main + "colBreaks").Single().Elements(Main + "brk").Select(brk => (string)brk.Attribute("id")));
        }
    }

    [Fact]
    public void ALinkInATextBoxGetsNoHyperlinkOfItsSheet()
    {
        string xlsx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "links.xlsx");
        ConversionHost.Convert(typeof(SpreadsheetConverter2Oox), "content.xml", TestPackage.Make("links.ods"), xlsx);
        using (ZipArchive package = ZipFile.OpenRead(xlsx))
        {
            // links.ods also has a link inside a text box; Single on both the hyperlinks and the
            // rels fails if that link added a second entry.
            XElement link = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "hyperlink").Single();
            XElement target = Part(package, "xl/worksheets/_rels/sheet1.xml.rels").Root.Elements().Single();

            Assert.Equal("A1", (string)link.Attribute("ref"));
            Assert.Equal("https://example.com/", (string)target.Attribute("Target"));
        }
    }

    [Fact]
    public void ANumberAndATextFormatEachGetTheirOwnId()
    {
        string xlsx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "formats.xlsx");
        ConversionHost.Convert(typeof(SpreadsheetConverter2Oox), "content.xml", TestPackage.Make("formats.ods"), xlsx);
        using (ZipArchive package = ZipFile.OpenRead(xlsx))
        {
            XDocument styles = Part(package, "xl/styles.xml");
            XElement formats = styles.Descendants(Main + "numFmts").Single();
            XElement[] cells = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "c").ToArray();
            // For each cell in order, resolves its xf and then the format code of that xf's
            // numFmtId.
            string[] codes = cells.Select(cell => styles.Descendants(Main + "cellXfs").Single().Elements(Main + "xf").ElementAt((int)cell.Attribute("s")))
                .Select(format => (string)formats.Elements(Main + "numFmt").Single(numFmt => (string)numFmt.Attribute("numFmtId") == (string)format.Attribute("numFmtId")).Attribute("formatCode")).ToArray();

            Assert.Equal(new[] { "0.000", "@" }, codes);
            // The number format and the text format must each get their own numFmt entry, giving a
            // count of 2.
            Assert.Equal(2, (int)formats.Attribute("count"));
        }
    }

    [Fact]
    public void AScenarioOfMoreThan32CellsIsLeftOut()
    {
        string xlsx = Path.Combine(Directory.CreateTempSubdirectory().FullName, "scenarios.xlsx");
        ConversionHost.Convert(typeof(SpreadsheetConverter2Oox), "content.xml", TestPackage.Make("scenarios.ods"), xlsx);
        using (ZipArchive package = ZipFile.OpenRead(xlsx))
        {
            XElement fits = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "scenario").Single();

            Assert.Equal("Fits", (string)fits.Attribute("name"));
            // The scenario that fits is kept on sheet1, while sheet3, whose scenario covers more
            // than 32 cells, must have no scenarios element at all.
            Assert.Empty(Part(package, "xl/worksheets/sheet3.xml").Descendants(Main + "scenarios"));
        }
    }

    [Fact]
    public void WithoutViewSettingsTheCursorStandsInTheFirstCell()
    {
        using (ZipArchive package = Converted())
        {
            XElement selection = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "selection").Single();

            // sheet.ods has no view settings, so the active cell and the selected range both
            // default to A1.
            Assert.Equal("A1", (string)selection.Attribute("activeCell"));
            Assert.Equal("A1", (string)selection.Attribute("sqref"));
        }
    }

    [Fact]
    public void AHeaderWithoutALeftPageVersionIsPrintedOnEveryPage()
    {
        using (ZipArchive package = Converted())
        {
            XElement headerFooter = Part(package, "xl/worksheets/sheet1.xml").Descendants(Main + "headerFooter").Single();

            // With no separate left-page header, differentOddEven must be absent, so the odd-page
            // header and footer are used on every page.
            Assert.Null(headerFooter.Attribute("differentOddEven"));
            // The &C code puts the text in the centre section, and &P is replaced with the page
            // number when printed.
            Assert.Equal("&CSales report", (string)headerFooter.Element(Main + "oddHeader"));
            Assert.Equal("&CPage &P", (string)headerFooter.Element(Main + "oddFooter"));
        }
    }
}
