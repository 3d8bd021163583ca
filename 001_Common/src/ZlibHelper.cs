/*
 * Compresses and decompresses whole byte arrays in memory with ZLibStream.
 */
using System.IO;
using System.IO.Compression;

public static class ZlibHelper
{
    public static byte[] CompressBytesToBytes(byte[] data, int level)
    {
        CompressionLevel compressionLevel;
        // Maps a 0 to 9 style level onto CompressionLevel: 0 or less gives NoCompression, 1 to 3
        // Fastest, 4 to 6 Optimal, and 7 and up SmallestSize. For example, 5 gives Optimal.
        if (level <= 0)
            compressionLevel = CompressionLevel.NoCompression;
        else if (level <= 3)
            compressionLevel = CompressionLevel.Fastest;
        else if (level <= 6)
            compressionLevel = CompressionLevel.Optimal;
        else
            compressionLevel = CompressionLevel.SmallestSize;
        using (MemoryStream output = new MemoryStream())
        {
            // The zlib stream is disposed before ToArray so its final block and checksum are
            // written to output.
            using (ZLibStream zlib = new ZLibStream(output, compressionLevel))
            {
                zlib.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }
    }

    public static byte[] DeCompressBytesToBytes(byte[] data)
    {
        try
        {
            using (ZLibStream zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                zlib.CopyTo(output);
                return output.ToArray();
            }
        }
        catch (InvalidDataException)
        {
            // Input that is not valid zlib gives null instead of an exception, so callers must
            // check the result.
            return null;
        }
    }
}
