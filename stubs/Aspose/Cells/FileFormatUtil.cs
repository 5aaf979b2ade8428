// Stands in for Aspose.Cells.FileFormatUtil and FileFormatInfo.
namespace Aspose.Cells
{
    using System.IO;
    using System.IO.Compression;
    using NPOI.POIFS.FileSystem;

    /// <summary>
    /// Tells the format of a spreadsheet file.
    /// </summary>
    public static class FileFormatUtil
    {
        /// <summary>
        /// Detects the format from the file's content: a compound file holding a workbook is
        /// Excel 97-2003, a package holding xl/workbook.xml (or an encrypted package) is xlsx;
        /// text files go by extension (.csv, or .txt/.tsv/.tab for tab-delimited).
        /// </summary>
        public static FileFormatInfo DetectFileFormat(string fileName)
        {
            bool encrypted;
            return new FileFormatInfo(Detect(File.ReadAllBytes(fileName), fileName, out encrypted));
        }

        internal static FileFormatType Detect(byte[] bytes, string fileName, out bool encrypted)
        {
            encrypted = false;
            if (bytes.Length >= 8 && bytes[0] == 0xD0 && bytes[1] == 0xCF && bytes[2] == 0x11 && bytes[3] == 0xE0)
            {
                try
                {
                    DirectoryNode root = new POIFSFileSystem(new MemoryStream(bytes)).Root;
                    if (root.HasEntry("EncryptionInfo"))
                    {
                        encrypted = true;
                        return FileFormatType.Xlsx;
                    }

                    return root.HasEntry("Workbook") || root.HasEntry("Book") ? FileFormatType.Excel97To2003 : FileFormatType.Unknown;
                }
                catch (IOException)
                {
                    return FileFormatType.Unknown;
                }
            }

            if (bytes.Length >= 4 && bytes[0] == 'P' && bytes[1] == 'K')
            {
                try
                {
                    using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                    {
                        return zip.GetEntry("xl/workbook.xml") != null ? FileFormatType.Xlsx : FileFormatType.Unknown;
                    }
                }
                catch (InvalidDataException)
                {
                    return FileFormatType.Unknown;
                }
            }

            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".csv":
                    return FileFormatType.Csv;
                case ".txt":
                case ".tsv":
                case ".tab":
                    return FileFormatType.TabDelimited;
                default:
                    return FileFormatType.Unknown;
            }
        }
    }

    /// <summary>
    /// The detected format of a file.
    /// </summary>
    public class FileFormatInfo
    {
        internal FileFormatInfo(FileFormatType fileFormatType)
        {
            this.FileFormatType = fileFormatType;
        }

        public FileFormatType FileFormatType { get; private set; }
    }
}
