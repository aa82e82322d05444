/*
 * GZip-compresses a byte array and restores it, entirely in memory. Compress writes through a
 * GZipStream into a MemoryStream. Decompress copies the input into a stream and reads the inflated
 * bytes back out in small chunks.
 */
using System.IO.Compression;
using System.IO;

namespace TORSADEX.HR.HRIS.UX
{
    public static class Compressor
    {
        public static byte[] Compress(byte[] data)
        {
            using (var memory = new MemoryStream())
            {
                using (var gzip = new GZipStream(memory,
                           CompressionMode.Compress, true))
                {
                    gzip.Write(data, 0, data.Length);
                    // Closing the GZipStream flushes its last block and the gzip footer; the true
                    // leaveOpen argument keeps memory usable, so ToArray afterwards returns the
                    // complete output.
                    gzip.Close();
                    return memory.ToArray();
                }
            }
        }

        public static byte[] Decompress(byte[] data)
        {
            using (var source = new MemoryStream())
            {
                source.Write(data, 0, data.Length);
                // Rewind after writing, or the decompressor would start at the end and read
                // nothing.
                source.Position = 0;
                using(var gzip = new GZipStream(source, CompressionMode.Decompress, true))
                {
                    using (var memory = new MemoryStream())
                    {
                        byte[] buffer = new byte[64];
                        int read = -1;
                        read = gzip.Read(buffer, 0, buffer.Length);
                        // Read returns 0 at the end of the gzip data; each chunk of up to 64 bytes
                        // is appended in order.
                        while (read > 0)
                        {
                            memory.Write(buffer, 0, read);
                            read = gzip.Read(buffer, 0, buffer.Length);
                        }
                        gzip.Close();
                        return memory.ToArray();
                    }
                }
            }
        }
    }
}
