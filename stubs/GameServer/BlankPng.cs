// The game server stand-in: encodes the blank (white, opaque) PNG served as every avatar.
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
    public static class BlankPng
    {
        static uint[] _crcTable;

        public static byte[] Encode(int width, int height)
        {
            var header = new byte[13];
            WriteUInt(header, 0, (uint)width);
            WriteUInt(header, 4, (uint)height);
            header[8] = 8;  // bit depth
            header[9] = 2;  // colour type: RGB
            // compression, filter and interlace stay 0

            var raw = new byte[height * (1 + width * 3)];
            for (var i = 0; i < raw.Length; i++)
            {
                // each row starts with filter byte 0, the rest are white pixels
                raw[i] = (i % (1 + width * 3) == 0) ? (byte)0 : (byte)255;
            }
            var packed = new MemoryStream();
            using (var zlib = new ZLibStream(packed, CompressionLevel.Optimal))
            {
                zlib.Write(raw, 0, raw.Length);
            }

            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(png, "IHDR", header);
            WriteChunk(png, "IDAT", packed.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteChunk(Stream png, string type, byte[] data)
        {
            var chunk = new byte[12 + data.Length];
            WriteUInt(chunk, 0, (uint)data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, chunk, 4);
            data.CopyTo(chunk, 8);
            WriteUInt(chunk, 8 + data.Length, Crc(chunk, 4, 4 + data.Length));
            png.Write(chunk, 0, chunk.Length);
        }

        static void WriteUInt(byte[] bytes, int offset, uint value)
        {
            bytes[offset] = (byte)(value >> 24);
            bytes[offset + 1] = (byte)(value >> 16);
            bytes[offset + 2] = (byte)(value >> 8);
            bytes[offset + 3] = (byte)value;
        }

        /// <summary>
        /// CRC-32 (polynomial 0xEDB88320) of the chunk's type and data, as the PNG format asks.
        /// </summary>
        static uint Crc(byte[] bytes, int offset, int count)
        {
            if (_crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    var c = n;
                    for (var k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                _crcTable = table;
            }
            var crc = 0xFFFFFFFF;
            for (var i = offset; i < offset + count; i++)
            {
                crc = _crcTable[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
