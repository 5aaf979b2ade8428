namespace Lanvivio.AutoUpdate.AutoPatcher.Properties
{
    using System.IO;

    /// <summary>
    /// CRC-32 (the polynomial zip files use) of a whole file, the value kept in Template.dat to
    /// tell whether WSB.Config was changed outside the applications.
    /// </summary>
    public static class CRCAlgoritham
    {
        private static readonly uint[] crcTable = CreateTable();

        /// <summary>
        /// Reads the file with ReadWrite sharing, so a file another process holds open can still
        /// be checked. A missing file throws.
        /// </summary>
        public static uint FileCRC(string fileName)
        {
            uint crc = 0xFFFFFFFF;
            byte[] buffer = new byte[4096];
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        crc = crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
                    }
                }
            }

            return crc ^ 0xFFFFFFFF;
        }

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }

            return table;
        }
    }
}
