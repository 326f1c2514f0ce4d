using System;
using System.IO;
using System.Linq;
using OdfConverterLauncher;
using Xunit;

/// <summary>Starts the launcher on a test document and gives back the lines that the office stand-in printed.</summary>
[CollectionDefinition("Console")]
public class Launched
{
    public static string[] Lines(string document)
    {
        StringWriter printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        try
        {
            Assert.Equal(0, Program.Launch(TestPackage.Make(document)));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString().Split('\n').Select(line => line.Trim()).ToArray();
    }
}
