// Stands in for the Excel interop Workbooks collection: opens workbook and text files.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using NPOI.HSSF.UserModel;
    using NPOI.POIFS.FileSystem;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;

    /// <summary>
    /// The open workbooks of a session; the last one opened is the active one.
    /// </summary>
    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        internal Workbook Active
        {
            get { return this.open.Count == 0 ? null : this.open[this.open.Count - 1]; }
        }

        /// <summary>
        /// Opens an xls or xlsx workbook, or a text file split by Format (1 tabs, 2 commas,
        /// 3 spaces, 4 semicolons, 6 the Delimiter character; a .csv file by commas, any other by tabs).
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(Filename);
            }
            catch (IOException ex)
            {
                throw new COMException("Cannot open " + Filename + ": " + ex.Message, ex);
            }

            IWorkbook book;
            try
            {
                if (bytes.Length >= 4 && bytes[0] == 0xD0 && bytes[1] == 0xCF && bytes[2] == 0x11 && bytes[3] == 0xE0)
                {
                    // Password is never used, so any encrypted file fails, whereas Excel opens
                    // such a file when it is given the right password.
                    if (new POIFSFileSystem(new MemoryStream(bytes)).Root.HasEntry("EncryptionInfo"))
                    {
                        throw new NPOI.EncryptedDocumentException("The workbook is encrypted.");
                    }

                    book = new HSSFWorkbook(new MemoryStream(bytes));
                }
                else if (bytes.Length >= 2 && bytes[0] == 'P' && bytes[1] == 'K')
                {
                    book = new XSSFWorkbook(new MemoryStream(bytes));
                }
                else
                {
                    book = ReadText(Filename, bytes, TextDelimiter(Filename, Format, Delimiter));
                }
            }
            catch (NPOI.EncryptedDocumentException ex)
            {
                throw new COMException("The password you supplied is not correct.", ex);
            }
            catch (COMException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new COMException("Cannot read " + Filename + " as a workbook: " + ex.Message, ex);
            }

            Workbook workbook = new Workbook(this, book);
            this.open.Add(workbook);
            return workbook;
        }

        public Workbook _Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru)
        {
            return this.Open(Filename, UpdateLinks, ReadOnly, Format, Password, WriteResPassword, IgnoreReadOnlyRecommended, Origin, Delimiter, Editable, Notify, Converter, AddToMru, Type.Missing, Type.Missing);
        }

        /// <summary>
        /// Closes every workbook without saving.
        /// </summary>
        public void Close()
        {
            this.open.Clear();
        }

        internal void Remove(Workbook workbook)
        {
            this.open.Remove(workbook);
        }

        private static char TextDelimiter(string fileName, object format, object delimiter)
        {
            switch (format is int ? (int)format : 0)
            {
                case 1:
                    return '\t';
                case 2:
                    return ',';
                case 3:
                    return ' ';
                case 4:
                    return ';';
                case 6:
                    string text = delimiter as string;
                    return string.IsNullOrEmpty(text) ? '\t' : text[0];
                default:
                    return string.Equals(Path.GetExtension(fileName), ".csv", StringComparison.OrdinalIgnoreCase) ? ',' : '\t';
            }
        }

        /// <summary>
        /// Reads delimited text into a workbook with one sheet named after the file. Quoted fields
        /// may hold delimiters, line breaks and doubled quotes; plain numbers become numbers.
        /// </summary>
        private static IWorkbook ReadText(string fileName, byte[] bytes, char delimiter)
        {
            IWorkbook book = new XSSFWorkbook();
            string name = Path.GetFileNameWithoutExtension(fileName);
            ISheet sheet = book.CreateSheet(name.Length > 31 ? name.Substring(0, 31) : name);
            string text;
            // Without a byte order mark the text is read as UTF-8, whereas Excel reads such a text
            // file in the system's ANSI code page.
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
            {
                text = reader.ReadToEnd();
            }

            int row = 0;
            int column = 0;
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= text.Length; i++)
            {
                char c = i < text.Length ? text[i] : '\n';
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"' && field.Length == 0)
                {
                    quoted = true;
                }
                else if (c == delimiter || c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }

                    if (field.Length > 0)
                    {
                        ICell cell = (sheet.GetRow(row) ?? sheet.CreateRow(row)).CreateCell(column);
                        string value = field.ToString();
                        double number;
                        // Only text that prints back identically under the invariant culture
                        // becomes a number, so "007" or "1.50" stays a string, whereas Excel's
                        // text import gives 7 and 1.5 and also converts dates and locale-formatted
                        // numbers.
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number.ToString("R", CultureInfo.InvariantCulture) == value)
                        {
                            cell.SetCellValue(number);
                        }
                        else
                        {
                            cell.SetCellValue(value);
                        }

                        field.Clear();
                    }

                    column++;
                    if (c != delimiter)
                    {
                        row++;
                        column = 0;
                    }
                }
                else
                {
                    field.Append(c);
                }
            }

            return book;
        }
    }
}
