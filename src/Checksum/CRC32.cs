using System.IO;

namespace BelveNex.Utilities.v11.Checksum
{
    /// <summary>
    /// The standard CRC-32 (polynomial 0xEDB88320, reflected, as zip uses it).
    /// </summary>
    public class CRC32
    {
        private static readonly uint[] Table = BuildTable();

        private static uint[] BuildTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[i] = c;
            }
            return table;
        }

        /// <summary>
        /// Reads from the stream's position to its end.
        /// </summary>
        public uint GetCrc32(Stream theStream)
        {
            uint crc = 0xFFFFFFFF;
            byte[] buffer = new byte[8192];
            int count;
            while ((count = theStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < count; i++)
                    crc = Table[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }
    }
}
