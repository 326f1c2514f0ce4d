/*
 * Converts one OpenDocument file to Office Open XML and opens the result in the matching Office
 * program. Main checks for exactly one argument and hands it to Launch. Launch chooses a converter
 * type, the package part the converter starts from, the target extension and an application
 * wrapper by the input's extension. It then runs ConversionHost.Convert into the temp folder and
 * opens the new file. Exit codes are 0 for success, 1 for a missing or unsupported file, and 2 for
 * wrong usage.
 */
using System;
using System.IO;

namespace OdfConverterLauncher
{
    /// <summary>
    /// OdfConverterLauncher &lt;file&gt;: converts an OpenDocument file to its Office Open XML twin
    /// and opens that in the office program that edits it.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: OdfConverterLauncher <file.odt|file.ods|file.odp>");
                // Wrong usage gets its own exit code, 2, so it can be told apart from the code 1
                // that Launch returns for a missing or unsupported file.
                return 2;
            }
            return Launch(args[0]);
        }

        internal static int Launch(string file)
        {
            if (!File.Exists(file))
            {
                Console.Error.WriteLine("No such file: " + file);
                return 1;
            }
            // The extension is lower-cased, so "Report.ODT" matches the ".odt" case just as
            // "report.odt" does.
            string extension = Path.GetExtension(file).ToLowerInvariant();
            Type converter;
            string mainPart, target;
            IOfficeApplication application;
            switch (extension)
            {
                case ".odt":
                    converter = typeof(WordprocessingConverter2Oox);
                    // Only text documents start the converter from the package manifest;
                    // presentations and spreadsheets start from content.xml.
                    mainPart = "META-INF/manifest.xml";
                    target = ".docx";
                    // The wrapper, and so its Office automation object, is created here, before
                    // the conversion has run.
                    application = new WordApplication();
                    break;
                case ".odp":
                    converter = typeof(PresentationConverter2Oox);
                    mainPart = "content.xml";
                    target = ".pptx";
                    application = new PowerPointApplication();
                    break;
                case ".ods":
                    converter = typeof(SpreadsheetConverter2Oox);
                    mainPart = "content.xml";
                    target = ".xlsx";
                    application = new ExcelApplication();
                    break;
                default:
                    Console.Error.WriteLine("Not an OpenDocument file that can be opened: " + file);
                    return 1;
            }
            // For example, "report.odt" becomes "report.docx" in the temp folder. Two inputs with
            // the same base name share one output path, and the later conversion overwrites the
            // earlier file.
            string output = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + target);
            // No exception is caught here, so a failed conversion leaves Launch without opening
            // anything or returning a code.
            ConversionHost.Convert(converter, mainPart, file, output);
            application.Open(output);
            application.Visible = true;
            return 0;
        }
    }
}
