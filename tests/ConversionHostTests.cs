/*
 * Checks ConversionHost.Convert, which runs a compiled stylesheet over a zip package and writes
 * the archive that the stylesheet's pzip and lzip elements describe. The first test builds a
 * three-entry input package, converts it and reads each output entry back. The second gives a
 * package without the named main part and expects FileNotFoundException with no output file left
 * behind.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using OdfConverterLauncher;
using Xunit;

public class ConversionHostTests
{
    // Writes one entry from the main part, one from a part read by name, one for a part that the
    // package lacks, and copies a package entry (from inside an entry) and an embedded resource;
    // both zip namespaces are used.
    private const string Stylesheet = @"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'
    xmlns:pzip='urn:cleverage:xmlns:post-processings:zip' xmlns:lzip='urn:lanlebex:xmlns:post-processings:zip'>
  <xsl:param name='outputFile'/>
  <xsl:template match='/'>
    <pzip:archive pzip:target='{$outputFile}'>
      <pzip:entry pzip:target='mimetype'>application/test</pzip:entry>
      <lzip:entry lzip:target='out/main.xml'><main><xsl:value-of select='/doc/title'/></main></lzip:entry>
      <pzip:entry pzip:target='out/styles.xml'><styles count='{count(document(""styles.xml"")/styles/style)}'/></pzip:entry>
      <pzip:entry pzip:target='out/missing.xml'><missing count='{count(document(""nothing.xml"")/*)}'/></pzip:entry>
      <pzip:entry pzip:target='out/rels.xml'><rels><lzip:copy lzip:source='Pictures/a.png' lzip:target='media/a.png'/></rels></pzip:entry>
      <pzip:copy pzip:source='#CER#OdfConverter.Tests.dll#Tests.placeholder.txt#' pzip:target='media/placeholder.txt'/>
    </pzip:archive>
  </xsl:template>
</xsl:stylesheet>";

    /// <summary>
    /// GetEntry gives null for an absent name, so a missing entry fails the test with an exception
    /// rather than an assertion.
    /// </summary>
    private static string Entry(ZipArchive zip, string name)
    {
        using (StreamReader reader = new StreamReader(zip.GetEntry(name).Open()))
            return reader.ReadToEnd();
    }

    [Fact]
    public void WritesEntriesAndCopiesIntoTheArchive()
    {
        // A fresh temporary folder per test keeps the input and output files of different tests
        // apart.
        string folder = Directory.CreateTempSubdirectory().FullName;
        string input = Path.Combine(folder, "in.zip"), output = Path.Combine(folder, "out.zip");
        using (ZipArchive zip = ZipFile.Open(input, ZipArchiveMode.Create))
        {
            foreach ((string name, string text) in new[] { ("content.xml", "<doc><title>Hello</title></doc>"),
                ("styles.xml", "<styles><style/><style/></styles>"), ("Pictures/a.png", "PNG") })
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    writer.Write(text);
        }
        XslCompiledTransform transform = new XslCompiledTransform();
        // XsltSettings(true, false) allows document() and disallows script; the stylesheet's two
        // document() calls need the first.
        transform.Load(XmlReader.Create(new StringReader(Stylesheet)), new XsltSettings(true, false), null);

        // The second argument names the part that is given to the stylesheet as its source:
        // /doc/title yields Hello only if content.xml is that part.
        ConversionHost.Convert(transform, "content.xml", input, output);

        using (ZipArchive zip = ZipFile.OpenRead(output))
        {
            Assert.Equal("mimetype", zip.Entries[0].FullName);
            Assert.Equal("application/test", Entry(zip, "mimetype"));
            // A stored entry has equal length and compressed length, so this checks that mimetype,
            // the first entry, is written uncompressed.
            Assert.Equal(zip.Entries[0].Length, zip.Entries[0].CompressedLength);
            Assert.Contains("<main>Hello</main>", Entry(zip, "out/main.xml"));
            // document("styles.xml") must resolve against the input package: its two style
            // elements give count 2.
            Assert.Contains("<styles count=\"2\" />", Entry(zip, "out/styles.xml"));
            // A part the package lacks gives an empty node-set, count 0, rather than an error.
            Assert.Contains("<missing count=\"0\" />", Entry(zip, "out/missing.xml"));
            Assert.Equal("PNG", Entry(zip, "media/a.png"));
            // The lzip:copy inside the entry copies Pictures/a.png and leaves no trace in the
            // entry's own text.
            Assert.Contains("<rels />", Entry(zip, "out/rels.xml"));
            Assert.Equal("embedded placeholder\n", Entry(zip, "media/placeholder.txt"));
        }
    }

    [Fact]
    public void APackageWithoutTheMainPartIsRefused()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string input = Path.Combine(folder, "in.zip");
        // The package holds only an empty styles.xml, so content.xml, the named main part, is
        // absent.
        using (ZipArchive zip = ZipFile.Open(input, ZipArchiveMode.Create))
            zip.CreateEntry("styles.xml");
        XslCompiledTransform transform = new XslCompiledTransform();
        transform.Load(XmlReader.Create(new StringReader(Stylesheet)), new XsltSettings(true, false), null);

        Assert.Throws<FileNotFoundException>(() => ConversionHost.Convert(transform, "content.xml", input, Path.Combine(folder, "out.zip")));
        // The refused conversion must not leave a partly written output file.
        Assert.False(File.Exists(Path.Combine(folder, "out.zip")));
    }
}
