using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace OdfConverterLauncher
{
    /// <summary>
    /// Runs a converter (a compiled XSLT query) on a document package: the converter reads the
    /// package's parts by name, and its pzip:archive output is written out as the converted package.
    /// </summary>
    public static class ConversionHost
    {
        /// <param name="converter">The compiled query class of the converter.</param>
        /// <param name="mainPart">The part of the input package that the converter's root template reads.</param>
        public static void Convert(Type converter, string mainPart, string inputFile, string outputFile)
        {
            XslCompiledTransform transform = new XslCompiledTransform();
            transform.Load(converter);
            Convert(transform, mainPart, inputFile, outputFile);
        }

        public static void Convert(XslCompiledTransform transform, string mainPart, string inputFile, string outputFile)
        {
            using (ZipArchive package = ZipFile.OpenRead(inputFile))
            {
                PackageResolver resolver = new PackageResolver(package);
                XPathDocument input;
                using (Stream main = resolver.GetEntity(new Uri(PackageResolver.Root, mainPart), null, typeof(Stream)) as Stream)
                {
                    if (main == null)
                        throw new FileNotFoundException("The package holds no " + mainPart + ".", inputFile);
                    input = new XPathDocument(XmlReader.Create(main, null, new Uri(PackageResolver.Root, mainPart).AbsoluteUri));
                }
                XsltArgumentList arguments = new XsltArgumentList();
                arguments.AddParam("outputFile", "", outputFile);
                arguments.AddParam("generator", "", "OdfConverterLauncher");
                arguments.AddParam("documentType", "", "Document");
                using (ZipArchiveWriter writer = new ZipArchiveWriter(package))
                {
                    transform.Transform(input, arguments, writer, resolver);
                }
            }
        }

        /// <summary>Serves the entries of the input package by their relative names; a missing entry gives null.</summary>
        public class PackageResolver : XmlResolver
        {
            internal static readonly Uri Root = new Uri("package:///");
            private readonly ZipArchive package;

            public PackageResolver(ZipArchive package)
            {
                this.package = package;
            }

            public override Uri ResolveUri(Uri baseUri, string relativeUri)
            {
                // A rooted name ("/content.xml", from an empty href) names no entry of the package:
                // outside its scheme, GetEntity gives null for it.
                if (relativeUri.StartsWith("/"))
                    return new Uri(new Uri("file:///"), relativeUri);
                return new Uri(Root, relativeUri);
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                if (absoluteUri.Scheme != Root.Scheme)
                    return null;
                ZipArchiveEntry entry = package.GetEntry(Uri.UnescapeDataString(absoluteUri.AbsolutePath.TrimStart('/')));
                if (entry == null)
                    return null;
                MemoryStream content = new MemoryStream();
                using (Stream stream = entry.Open())
                    stream.CopyTo(content);
                content.Position = 0;
                return content;
            }
        }

        /// <summary>
        /// Turns the pzip:archive that a converter writes into a zip file: each pzip:entry becomes the part
        /// at its pzip:target, each pzip:copy copies its pzip:source (an entry of the input package, or
        /// #CER#assembly#resource# for an embedded resource) to its pzip:target. A draw:transform
        /// written as "draw-transform:…" goes into the part in its ODF form (OdfTransform).
        /// </summary>
        public class ZipArchiveWriter : XmlWriter
        {
            private static readonly string[] ZipNamespaces = { "urn:cleverage:xmlns:post-processings:zip", "urn:lanlebex:xmlns:post-processings:zip" };
            private readonly ZipArchive package;
            private ZipArchive archive;
            private string zipElement;
            private readonly Dictionary<string, string> zipAttributes = new Dictionary<string, string>();
            private string zipAttribute;
            private readonly StringBuilder attributeValue = new StringBuilder();
            private string entryTarget;
            private int entryDepth;
            private MemoryStream entryContent;
            private XmlWriter entryWriter;
            private readonly StringBuilder entryText = new StringBuilder();
            private WriteState state = WriteState.Start;
            private readonly Stack<string> zipElements = new Stack<string>();
            private readonly HashSet<string> copied = new HashSet<string>();
            private bool transformAttribute;

            public ZipArchiveWriter(ZipArchive package)
            {
                this.package = package;
            }

            public override WriteState WriteState => state;

            private static bool IsZip(string ns) => Array.IndexOf(ZipNamespaces, ns) >= 0;

            private bool InEntry => entryTarget != null;

            // The attributes of a pzip element are all written once its first content or its end comes.
            private void OpenZipElement()
            {
                if (zipElement == null)
                    return;
                string element = zipElement;
                zipElement = null;
                zipAttributes.TryGetValue("target", out string target);
                switch (element)
                {
                    case "archive":
                        archive = new ZipArchive(File.Create(target), ZipArchiveMode.Create);
                        break;
                    case "entry":
                        entryTarget = target;
                        entryDepth = 0;
                        entryText.Clear();
                        break;
                    case "copy":
                        zipAttributes.TryGetValue("source", out string source);
                        Copy(source, target);
                        break;
                }
            }

            private void Copy(string source, string target)
            {
                // A file that several parts use is copied once.
                if (!copied.Add(target))
                    return;
                Stream content;
                if (source.StartsWith("#CER#"))
                {
                    string[] parts = source.Split('#');
                    Assembly assembly = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, parts[2]));
                    content = assembly.GetManifestResourceStream(parts[3]);
                }
                else
                {
                    ZipArchiveEntry entry = package.GetEntry(source.StartsWith("./") ? source.Substring(2) : source);
                    content = entry?.Open();
                }
                if (content == null)
                    return;
                using (content)
                using (Stream stream = archive.CreateEntry(target).Open())
                    content.CopyTo(stream);
            }

            private XmlWriter Entry
            {
                get
                {
                    if (entryWriter == null)
                    {
                        entryContent = new MemoryStream();
                        entryWriter = XmlWriter.Create(entryContent, new XmlWriterSettings { Encoding = new UTF8Encoding(false) });
                        entryWriter.WriteStartDocument(true);
                    }
                    return entryWriter;
                }
            }

            private void CloseEntry()
            {
                byte[] bytes;
                if (entryWriter != null)
                {
                    entryWriter.Close();
                    bytes = entryContent.ToArray();
                }
                else
                {
                    bytes = new UTF8Encoding(false).GetBytes(entryText.ToString());
                }
                CompressionLevel level = entryTarget == "mimetype" ? CompressionLevel.NoCompression : CompressionLevel.Optimal;
                using (Stream stream = archive.CreateEntry(entryTarget, level).Open())
                    stream.Write(bytes, 0, bytes.Length);
                entryTarget = null;
                entryWriter = null;
                entryContent = null;
            }

            public override void WriteStartElement(string prefix, string localName, string ns)
            {
                state = WriteState.Element;
                OpenZipElement();
                // A pzip element stands on the stack by its name, an element of an entry's content as null.
                if (IsZip(ns))
                {
                    zipElements.Push(localName);
                    zipElement = localName;
                    zipAttributes.Clear();
                }
                else
                {
                    zipElements.Push(null);
                    if (InEntry)
                    {
                        entryDepth++;
                        Entry.WriteStartElement(prefix, localName, ns);
                    }
                }
            }

            public override void WriteEndElement()
            {
                OpenZipElement();
                string element = zipElements.Pop();
                if (element == null && InEntry)
                {
                    entryDepth--;
                    Entry.WriteEndElement();
                }
                else if (element == "entry")
                {
                    CloseEntry();
                }
                else if (element == "archive")
                {
                    archive.Dispose();
                    archive = null;
                }
            }

            public override void WriteFullEndElement()
            {
                OpenZipElement();
                if (zipElements.Peek() == null && InEntry)
                {
                    zipElements.Pop();
                    entryDepth--;
                    Entry.WriteFullEndElement();
                }
                else
                {
                    WriteEndElement();
                }
            }

            public override void WriteStartAttribute(string prefix, string localName, string ns)
            {
                state = WriteState.Attribute;
                if (zipElement != null)
                {
                    zipAttribute = IsZip(ns) ? localName : null;
                    attributeValue.Clear();
                }
                else if (InEntry)
                {
                    // A draw:transform value is gathered whole, to be written in its ODF form.
                    transformAttribute = localName == "transform" && ns == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0";
                    attributeValue.Clear();
                    Entry.WriteStartAttribute(prefix, localName, ns);
                }
            }

            public override void WriteEndAttribute()
            {
                state = WriteState.Element;
                if (zipElement != null)
                {
                    if (zipAttribute != null)
                        zipAttributes[zipAttribute] = attributeValue.ToString();
                    zipAttribute = null;
                }
                else if (InEntry)
                {
                    if (transformAttribute)
                        Entry.WriteString(OdfTransform(attributeValue.ToString()));
                    transformAttribute = false;
                    Entry.WriteEndAttribute();
                }
            }

            public override void WriteString(string text)
            {
                if ((zipElement != null || transformAttribute) && state == WriteState.Attribute)
                {
                    attributeValue.Append(text);
                    return;
                }
                OpenZipElement();
                if (!InEntry)
                    return;
                if (entryDepth == 0)
                    entryText.Append(text);
                else
                    Entry.WriteString(text);
            }

            /// <summary>
            /// Turns "draw-transform:x:y:width:height:flipH:flipV:rotation" (EMU; rotation in 60000ths of
            /// a degree, clockwise) into "rotate (angle) translate (x y)" (radians, counter-clockwise;
            /// cm). ODF turns the shape about its top-left corner, then moves it: the corner goes where
            /// the shape's centre, turned about that corner, lands on the centre of the PPTX box.
            /// Ahead of x may stand one record per enclosing group, outermost first, each
            /// "off x:off y:ext cx:ext cy:chOff x:chOff y:chExt cx:chExt cy:rot:flipH:flipV:tag@"
            /// (tag YESROTATION or NOROTATION). From the innermost group out, the box is mapped from
            /// the group's child space into its box (x' = off x + (x - chOff x) * ext cx / chExt cx, the
            /// size scaled by ext / chExt), its centre mirrored about the group's centre by the group's
            /// flips and turned about it by the group's rotation, which adds to the shape's. As
            /// svg:width and svg:height keep the shape's own size, "scale (x y)" then goes ahead of the
            /// rotation. Any other value is kept.
            /// </summary>
            private static string OdfTransform(string value)
            {
                if (!value.StartsWith("draw-transform:"))
                    return value;
                string[] records = value.Substring("draw-transform:".Length).Split('@');
                double[] numbers = Numbers(records[records.Length - 1], 7);
                if (numbers == null)
                    return value;
                double x = numbers[0], y = numbers[1], width = numbers[2], height = numbers[3], rotation = numbers[6];
                double scaleX = 1d, scaleY = 1d;
                for (int index = records.Length - 2; index >= 0; index--)
                {
                    double[] group = Numbers(records[index], 12);
                    if (group == null)
                        return value;
                    string[] fields = records[index].Split(':');
                    double groupScaleX = group[6] != 0d ? group[2] / group[6] : 1d;
                    double groupScaleY = group[7] != 0d ? group[3] / group[7] : 1d;
                    x = group[0] + (x - group[4]) * groupScaleX;
                    y = group[1] + (y - group[5]) * groupScaleY;
                    width *= groupScaleX;
                    height *= groupScaleY;
                    scaleX *= groupScaleX;
                    scaleY *= groupScaleY;
                    double centreX = group[0] + group[2] / 2d, centreY = group[1] + group[3] / 2d;
                    double dx = x + width / 2d - centreX, dy = y + height / 2d - centreY;
                    if (fields[9] == "1" || fields[9] == "true")
                    {
                        dx = -dx;
                        rotation = -rotation;
                    }
                    if (fields[10] == "1" || fields[10] == "true")
                    {
                        dy = -dy;
                        rotation = -rotation;
                    }
                    if (fields[11] == "YESROTATION")
                    {
                        // Clockwise on the slide, whose y axis points down.
                        double turn = group[8] / 60000d * Math.PI / 180d;
                        double turnedX = dx * Math.Cos(turn) - dy * Math.Sin(turn);
                        dy = dx * Math.Sin(turn) + dy * Math.Cos(turn);
                        dx = turnedX;
                        rotation += group[8];
                    }
                    x = centreX + dx - width / 2d;
                    y = centreY + dy - height / 2d;
                }
                double angle = rotation == 0d ? 0d : -rotation / 60000d * Math.PI / 180d;
                double halfWidth = width / 2d, halfHeight = height / 2d;
                x += halfWidth - (halfWidth * Math.Cos(angle) + halfHeight * Math.Sin(angle));
                y += halfHeight - (halfHeight * Math.Cos(angle) - halfWidth * Math.Sin(angle));
                string scale = scaleX != 1d || scaleY != 1d ? string.Format(CultureInfo.InvariantCulture, "scale ({0} {1}) ", scaleX, scaleY) : "";
                return scale + string.Format(CultureInfo.InvariantCulture, "rotate ({0}) translate ({1:0.###}cm {2:0.###}cm)", angle, x / 360000d, y / 360000d);
            }

            // The colon-separated fields of a record as numbers (an empty or unreadable field is 0);
            // null when the record has not the given count of fields.
            private static double[] Numbers(string record, int count)
            {
                string[] fields = record.Split(':');
                if (fields.Length != count)
                    return null;
                double[] numbers = new double[count];
                for (int index = 0; index < count; index++)
                    double.TryParse(fields[index], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[index]);
                return numbers;
            }

            public override void WriteRaw(string data)
            {
                OpenZipElement();
                if (InEntry)
                {
                    if (entryDepth == 0)
                        entryText.Append(data);
                    else
                        Entry.WriteRaw(data);
                }
            }

            public override void WriteRaw(char[] buffer, int index, int count) => WriteRaw(new string(buffer, index, count));

            public override void WriteChars(char[] buffer, int index, int count) => WriteString(new string(buffer, index, count));

            public override void WriteCData(string text)
            {
                OpenZipElement();
                if (InEntry)
                    Entry.WriteCData(text);
            }

            public override void WriteComment(string text)
            {
                OpenZipElement();
                if (InEntry)
                    Entry.WriteComment(text);
            }

            public override void WriteProcessingInstruction(string name, string text)
            {
                OpenZipElement();
                if (InEntry)
                    Entry.WriteProcessingInstruction(name, text);
            }

            public override void WriteWhitespace(string ws) => WriteString(ws);

            public override void WriteEntityRef(string name) => WriteRaw("&" + name + ";");

            public override void WriteCharEntity(char ch) => WriteString(ch.ToString());

            public override void WriteSurrogateCharEntity(char lowChar, char highChar) => WriteString(new string(new[] { highChar, lowChar }));

            public override void WriteBase64(byte[] buffer, int index, int count) => WriteString(System.Convert.ToBase64String(buffer, index, count));

            public override void WriteStartDocument() { }

            public override void WriteStartDocument(bool standalone) { }

            public override void WriteEndDocument() { }

            public override void WriteDocType(string name, string pubid, string sysid, string subset) { }

            public override void Flush() { }

            public override string LookupPrefix(string ns) => null;

            protected override void Dispose(bool disposing)
            {
                if (disposing && archive != null)
                {
                    archive.Dispose();
                    archive = null;
                }
                state = WriteState.Closed;
                base.Dispose(disposing);
            }
        }
    }
}
