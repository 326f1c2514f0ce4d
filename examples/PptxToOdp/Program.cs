using System;
using OdfConverterLauncher;

// Converts a PowerPoint presentation to an OpenDocument presentation: PptxToOdp <in.pptx> <out.odp>
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: PptxToOdp <in.pptx> <out.odp>");
    return 2;
}
ConversionHost.Convert(typeof(PresentationConverter2Odf), "ppt/presentation.xml", args[0], args[1]);
Console.WriteLine("Wrote " + args[1]);
return 0;
