// STAND-IN: not Excel. Excel cannot run here; this plain stand-in for its automation object holds only
// the members that the launcher calls. Opening a workbook prints each sheet's cells.
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.StandIn;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Imitates Excel automation: Open reads a workbook package's sheet and shared-string parts and
    /// prints each cell.
    /// </summary>
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible
        {
            // Only prints a line here, whereas Excel shows or hides its window.
            set { Console.WriteLine("Excel: window " + (value ? "shown" : "hidden")); }
        }
    }

    public class Workbooks
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>
        /// Returns nothing here, unlike Excel, which returns the opened Workbook.
        /// </summary>
        public void Open(string Filename)
        {
            using (ZipArchive package = ZipFile.OpenRead(Filename))
            {
                string workbookPart = Package.MainPart(package) ?? "xl/workbook.xml";
                XDocument workbook = Package.Part(package, workbookPart);
                Dictionary<string, string> related = Package.Related(package, workbookPart);
                string sharedPart = related.Values.FirstOrDefault(target => target.EndsWith("sharedStrings.xml"));
                XDocument shared = sharedPart == null ? null : Package.Part(package, sharedPart);
                List<string> strings = shared == null ? new List<string>() : Package.Paragraphs(shared.Root, Main, "si", "t").ToList();
                Console.WriteLine("Excel: opened " + Filename);
                foreach (XElement sheet in workbook.Root.Descendants(Main + "sheet"))
                {
                    Console.WriteLine("  sheet: " + (string)sheet.Attribute("name"));
                    XDocument cells = Package.Part(package, related[(string)sheet.Attribute(Relationships + "id")]);
                    foreach (XElement cell in cells.Root.Descendants(Main + "c"))
                    {
                        string value = (string)cell.Element(Main + "v");
                        string type = (string)cell.Attribute("t");
                        if (type == "s" && value != null)
                            value = strings[int.Parse(value)];
                        else if (type == "inlineStr")
                            value = string.Concat(cell.Descendants(Main + "t").Select(t => t.Value));
                        string formula = (string)cell.Element(Main + "f");
                        Console.WriteLine("    " + (string)cell.Attribute("r") + " = " + value + (formula == null ? "" : "  (formula " + formula + ")"));
                    }
                }
            }
        }
    }
}
