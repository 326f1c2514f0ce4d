// STAND-IN: not PowerPoint. PowerPoint cannot run here; this plain stand-in for its automation object
// holds only the members that the launcher calls. Opening a presentation prints each slide's text.
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Xml.Linq;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Application
    {
        public Presentations Presentations { get; } = new Presentations();

        public bool Visible
        {
            set { Console.WriteLine("PowerPoint: window " + (value ? "shown" : "hidden")); }
        }
    }

    public class Presentations
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/presentationml/2006/main";
        private static readonly XNamespace Drawing = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>
        /// Unlike PowerPoint's Presentations.Open, which returns the opened Presentation, this stub
        /// returns nothing and only prints the text of each slide, found through the presentation
        /// part's relationship ids in sldId order.
        /// </summary>
        public void Open(string FileName)
        {
            using (ZipArchive package = ZipFile.OpenRead(FileName))
            {
                string presentationPart = Package.MainPart(package) ?? "ppt/presentation.xml";
                XDocument presentation = Package.Part(package, presentationPart);
                Dictionary<string, string> related = Package.Related(package, presentationPart);
                Console.WriteLine("PowerPoint: opened " + FileName);
                int number = 0;
                foreach (XElement slideId in presentation.Root.Descendants(Main + "sldId"))
                {
                    XDocument slide = Package.Part(package, related[(string)slideId.Attribute(Relationships + "id")]);
                    Console.WriteLine("  slide " + ++number + ":");
                    foreach (string paragraph in Package.Paragraphs(slide.Root, Drawing, "p", "t"))
                        Console.WriteLine("    " + paragraph);
                }
            }
        }
    }
}
