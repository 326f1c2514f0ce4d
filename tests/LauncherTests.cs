/*
 * Program.Launch must return nonzero for an existing .txt file and for a missing .odt path.
 */
using System.IO;
using OdfConverterLauncher;
using Xunit;

public class LauncherTests
{
    [Fact]
    public void RefusesAMissingFileAndAnUnknownExtension()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string text = Path.Combine(folder, "notes.txt");
        File.WriteAllText(text, "plain text");

        Assert.NotEqual(0, Program.Launch(text));
        Assert.NotEqual(0, Program.Launch(Path.Combine(folder, "absent.odt")));
    }
}
