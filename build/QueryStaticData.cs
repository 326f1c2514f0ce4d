using System;
using System.IO;

/// <summary>
/// Writes the static data that XslCompiledTransform.Load(Type) reads from a compiled query
/// (format version 0): writer settings, names, name filters, query types, global slots and
/// early-bound objects, from tables that the converter classes keep readable in their source.
/// </summary>
internal static class QueryStaticData
{
    // Query types, as the runtime serialises them.
    public const string ItemStar = "020000010007";
    public const string String = "000C01";
    public const string NodeStar = "020000020007";
    public const string StringStar = "0200000C0107";
    public const string Double = "001001";
    public const string Boolean = "000D01";
    public const string Node = "000200";

    // Writer settings of <xsl:output method="xml" encoding="utf-8"/>.
    private const string XmlOutputSettings = "E9FD0000000001010A0001022020000000010000000000010108746578742F786D6C0000000101";

    /// <param name="filters">Per name filter, the indexes of its local name and its namespace URI in <paramref name="names"/>.</param>
    /// <param name="earlyBound">Per early-bound object, its namespace URI.</param>
    public static byte[] Encode(string[] names, int[,] filters, string[] types, string[] globals, string[] earlyBound)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write7BitEncodedInt(0);
        writer.Write(Convert.FromHexString(XmlOutputSettings));
        writer.Write(0);
        writer.Write(names.Length);
        foreach (string name in names)
            writer.Write(name);
        writer.Write(0);
        writer.Write(filters.GetLength(0));
        for (int i = 0; i < filters.GetLength(0); i++)
        {
            writer.Write7BitEncodedInt(filters[i, 0]);
            writer.Write7BitEncodedInt(filters[i, 1]);
        }
        writer.Write(types.Length);
        foreach (string type in types)
            writer.Write(Convert.FromHexString(type));
        writer.Write(0);
        writer.Write(globals.Length);
        foreach (string global in globals)
            writer.Write(global);
        writer.Write(earlyBound.Length);
        foreach (string uri in earlyBound)
            writer.Write(uri);
        writer.Flush();
        return stream.ToArray();
    }
}
