// Replacement for the app's content web service, not the service's own code: the pictures behind
// its image links. Each is a valid 16x16 RGB PNG drawn here (the app takes 8x8 or less for a broken
// image), its colour taken from the name, so different posters differ and no image file is shipped.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ContentService
{
    public static class Png
    {
        const int Size = 16;
        static uint[] crcTable;

        public static byte[] Make(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name) {
                hash = (hash ^ c) * 16777619;
            }
            byte r = (byte)(hash >> 16), g = (byte)(hash >> 8), b = (byte)hash;

            // Each row: filter byte 0, then RGB for each pixel.
            byte[] raw = new byte[Size * (1 + Size * 3)];
            for (int y = 0; y < Size; y++) {
                int row = y * (1 + Size * 3);
                for (int x = 0; x < Size; x++) {
                    raw[row + 1 + x * 3] = r;
                    raw[row + 2 + x * 3] = g;
                    raw[row + 3 + x * 3] = b;
                }
            }
            MemoryStream compressed = new MemoryStream();
            using (ZLibStream z = new ZLibStream(compressed, CompressionLevel.Optimal, true)) {
                z.Write(raw, 0, raw.Length);
            }

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] header = new byte[13];
            WriteInt(header, 0, Size);
            WriteInt(header, 4, Size);
            header[8] = 8;  // bit depth
            header[9] = 2;  // colour type RGB
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", compressed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteChunk(MemoryStream png, string type, byte[] content)
        {
            byte[] chunk = new byte[4 + content.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 0);
            Array.Copy(content, 0, chunk, 4, content.Length);
            byte[] number = new byte[4];
            WriteInt(number, 0, (uint)content.Length);
            png.Write(number, 0, 4);
            png.Write(chunk, 0, chunk.Length);
            WriteInt(number, 0, Crc(chunk));
            png.Write(number, 0, 4);
        }

        static void WriteInt(byte[] bytes, int at, uint value)
        {
            bytes[at] = (byte)(value >> 24);
            bytes[at + 1] = (byte)(value >> 16);
            bytes[at + 2] = (byte)(value >> 8);
            bytes[at + 3] = (byte)value;
        }

        static uint Crc(byte[] bytes)
        {
            if (crcTable == null) {
                crcTable = new uint[256];
                for (uint n = 0; n < 256; n++) {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    crcTable[n] = c;
                }
            }
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFF;
        }
    }
}
