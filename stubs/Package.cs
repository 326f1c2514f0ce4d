// STAND-IN: not Office. Shared by the stand-ins of Word, Excel and PowerPoint (see README):
// reads the parts of an Office Open XML package and follows its relationships.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.StandIn
{
    internal static class Package
    {
        private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";

        public static XDocument Part(ZipArchive package, string name)
        {
            ZipArchiveEntry entry = package.GetEntry(name);
            if (entry == null)
                return null;
            using (Stream stream = entry.Open())
                return XDocument.Load(stream);
        }

        /// <summary>The target parts of the relationships of <paramref name="part"/>, by relationship id.</summary>
        public static Dictionary<string, string> Related(ZipArchive package, string part)
        {
            string folder = part.Contains('/') ? part.Substring(0, part.LastIndexOf('/') + 1) : "";
            XDocument rels = Part(package, folder + "_rels/" + part.Substring(folder.Length) + ".rels");
            Dictionary<string, string> targets = new Dictionary<string, string>();
            if (rels == null)
                return targets;
            foreach (XElement relationship in rels.Root.Elements(Relationships + "Relationship"))
            {
                string target = (string)relationship.Attribute("Target");
                targets[(string)relationship.Attribute("Id")] = target.StartsWith("/") ? target.Substring(1) : Normalise(folder + target);
            }
            return targets;
        }

        /// <summary>The main part that the package's own relationships name.</summary>
        public static string MainPart(ZipArchive package)
        {
            return Related(package, "").Values.FirstOrDefault(target => target.EndsWith(".xml") && !target.StartsWith("docProps/"));
        }

        private static string Normalise(string path)
        {
            List<string> parts = new List<string>();
            foreach (string part in path.Split('/'))
            {
                if (part == "..")
                    parts.RemoveAt(parts.Count - 1);
                else if (part != ".")
                    parts.Add(part);
            }
            return string.Join("/", parts);
        }

        /// <summary>The text of each paragraph below <paramref name="element"/>.</summary>
        public static IEnumerable<string> Paragraphs(XElement element, XNamespace ns, string paragraph, string text)
        {
            return element.Descendants(ns + paragraph).Select(p => string.Concat(p.Descendants(ns + text).Select(t => t.Value)));
        }
    }
}
