using System.IO;

namespace Lanvivio.Common.Utilities.ConfigurationUpdate
{
    /// <summary>
    /// CRC-32 (the IEEE 802.3 polynomial, reflected, as used by zip) of a file's bytes. The config
    /// file is accepted only while Template.dat holds this value for it. The file is read with
    /// ReadWrite sharing, so a file another process has open can still be checked.
    /// </summary>
    public class CRCAlgoritham
    {
        private const uint Polynomial = 0xEDB88320;

        private static readonly uint[] crcTable = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ Polynomial : crc >> 1;
                }
                table[i] = crc;
            }
            return table;
        }

        public static uint FileCRC(string filePath)
        {
            uint crc = 0xFFFFFFFF;
            byte[] buffer = new byte[4096];
            using (FileStream stream = LongPaths.File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < read; i++)
                    {
                        crc = crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
                    }
                }
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
