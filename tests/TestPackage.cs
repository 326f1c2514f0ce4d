/*
 * Builds a fresh zip package in a new temp folder from the data folder beside the test binaries,
 * naming it after that folder so its extension shows the document type.
 */
using System;
using System.IO;
using System.IO.Compression;

/// <summary>Zips a document folder under tests/data into a package (mimetype first, stored).</summary>
static class TestPackage
{
    public static string Make(string name)
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "data", name);
        string package = Path.Combine(Directory.CreateTempSubdirectory().FullName, name);
        using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
        {
            string mimetype = Path.Combine(folder, "mimetype");
            // ODF wants mimetype first and stored, so it is written before the walk and skipped
            // within it; folders without one just get their files.
            if (File.Exists(mimetype))
                zip.CreateEntryFromFile(mimetype, "mimetype", CompressionLevel.NoCompression);
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                // Backslashes become '/', since zip entry names use forward slashes.
                string entry = Path.GetRelativePath(folder, file).Replace('\\', '/');
                if (entry != "mimetype")
                    zip.CreateEntryFromFile(file, entry);
            }
        }
        return package;
    }
}
