// STAND-IN: not Word. Word cannot run here; this plain stand-in for its automation object holds only
// the members that the launcher calls. Opening a document prints the text of each of its paragraphs.
using System;
using System.IO.Compression;
using System.Xml.Linq;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        public Documents Documents { get; } = new Documents();

        public bool Visible
        {
            set { Console.WriteLine("Word: window " + (value ? "shown" : "hidden")); }
        }
    }

    public class Documents
    {
        public void Open(string FileName)
        {
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            using (ZipArchive package = ZipFile.OpenRead(FileName))
            {
                XDocument document = Package.Part(package, Package.MainPart(package) ?? "word/document.xml");
                Console.WriteLine("Word: opened " + FileName);
                foreach (string paragraph in Package.Paragraphs(document.Root, w, "p", "t"))
                    Console.WriteLine("  paragraph: " + paragraph);
            }
        }
    }
}
