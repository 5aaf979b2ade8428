// Stands in for Aspose.Cells.Workbook: a workbook read from and written to xls, xlsx and text files.
namespace Aspose.Cells
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;

    /// <summary>
    /// A workbook held in memory. Excel files are read and written with NPOI (values only);
    /// PDF is made by LibreOffice.
    /// </summary>
    public class Workbook
    {
        private readonly FileFormatType fileFormat;
        private readonly byte[] sourceBytes;
        private readonly string sourceExtension;

        /// <summary>
        /// Creates a workbook with one empty worksheet, Sheet1.
        /// </summary>
        public Workbook(FileFormatType fileFormatType)
        {
            this.fileFormat = fileFormatType;
            this.Worksheets = new WorksheetCollection(this);
            this.Worksheets.Add("Sheet1");
            this.Changed = true;
        }

        /// <summary>
        /// Opens a file in the format its content shows.
        /// </summary>
        public Workbook(string file)
            : this(file, null)
        {
        }

        /// <summary>
        /// Opens a file; a text file is read in the given format.
        /// </summary>
        public Workbook(string file, LoadOptions loadOptions)
        {
            this.Worksheets = new WorksheetCollection(this);
            this.sourceBytes = File.ReadAllBytes(file);
            this.sourceExtension = Path.GetExtension(file);
            bool encrypted;
            this.fileFormat = loadOptions != null ? (FileFormatType)loadOptions.LoadFormat : FileFormatUtil.Detect(this.sourceBytes, file, out encrypted);
            switch (this.fileFormat)
            {
                case FileFormatType.Csv:
                    this.ReadText(file, ',');
                    break;
                case FileFormatType.TabDelimited:
                    this.ReadText(file, '\t');
                    break;
                case FileFormatType.Xlsx:
                case FileFormatType.Excel97To2003:
                    this.ReadExcel();
                    break;
                default:
                    throw new CellsException("This file's format is not supported or you don't specify a correct format.");
            }

            this.Changed = false;
        }

        public WorksheetCollection Worksheets { get; private set; }

        internal bool Changed { get; set; }

        /// <summary>
        /// Saves in the format given by the extension (.xlsx, .xls, .pdf), else in the workbook's own.
        /// </summary>
        public void Save(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".xlsx":
                    this.Save(fileName, SaveFormat.Xlsx);
                    break;
                case ".xls":
                    this.Save(fileName, SaveFormat.Excel97To2003);
                    break;
                case ".pdf":
                    this.Save(fileName, SaveFormat.Pdf);
                    break;
                default:
                    // Any other extension, such as .csv or .txt, still writes an xls or xlsx file
                    // in this stub, whereas Aspose.Cells chooses the save format from each
                    // extension it knows.
                    this.Save(fileName, this.fileFormat == FileFormatType.Excel97To2003 ? SaveFormat.Excel97To2003 : SaveFormat.Xlsx);
                    break;
            }
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            // Every format except Pdf goes to WriteExcel, which writes xlsx only for Xlsx and xls
            // for anything else, so SaveFormat.Csv or Html produces an xls file; Aspose.Cells
            // writes the format that was asked for.
            if (saveFormat != SaveFormat.Pdf)
            {
                this.WriteExcel(fileName, saveFormat);
                return;
            }

            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (this.Changed ? ".xlsx" : this.sourceExtension));
            try
            {
                if (this.Changed)
                {
                    this.WriteExcel(source, SaveFormat.Xlsx);
                }
                else
                {
                    File.WriteAllBytes(source, this.sourceBytes);
                }

                OfficeConverter.Convert(source, "pdf", fileName);
            }
            finally
            {
                File.Delete(source);
            }
        }

        private void ReadExcel()
        {
            IWorkbook book;
            try
            {
                bool encrypted;
                FileFormatUtil.Detect(this.sourceBytes, string.Empty, out encrypted);
                if (encrypted)
                {
                    throw new NPOI.EncryptedDocumentException("The workbook is encrypted.");
                }

                book = this.fileFormat == FileFormatType.Xlsx ? (IWorkbook)new XSSFWorkbook(new MemoryStream(this.sourceBytes)) : new HSSFWorkbook(new MemoryStream(this.sourceBytes));
            }
            catch (NPOI.EncryptedDocumentException ex)
            {
                throw new CellsException("Invalid password", ex);
            }
            catch (Exception ex)
            {
                throw new CellsException("The file cannot be read as a workbook: " + ex.Message, ex);
            }

            DataFormatter formatter = new DataFormatter(CultureInfo.CurrentCulture);
            for (int i = 0; i < book.NumberOfSheets; i++)
            {
                ISheet sheet = book.GetSheetAt(i);
                Worksheet worksheet = this.Worksheets.Add(sheet.SheetName);
                foreach (IRow row in sheet)
                {
                    foreach (ICell cell in row.Cells)
                    {
                        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        switch (type)
                        {
                            case CellType.Numeric:
                                double number = cell.NumericCellValue;
                                string shown = formatter.FormatRawCellContents(number, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
                                object value = DateUtil.IsCellDateFormatted(cell) ? (object)DateUtil.GetJavaDate(number, book.IsDate1904()) : number;
                                worksheet.Cells.Load(cell.RowIndex, cell.ColumnIndex, value, shown);
                                break;
                            case CellType.String:
                                worksheet.Cells.Load(cell.RowIndex, cell.ColumnIndex, cell.StringCellValue, null);
                                break;
                            case CellType.Boolean:
                                worksheet.Cells.Load(cell.RowIndex, cell.ColumnIndex, cell.BooleanCellValue, cell.BooleanCellValue ? "TRUE" : "FALSE");
                                break;
                            case CellType.Error:
                                worksheet.Cells.Load(cell.RowIndex, cell.ColumnIndex, FormulaError.ForInt(cell.ErrorCellValue).String, null);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads delimited text into one worksheet named after the file. Quoted fields may hold
        /// delimiters, line breaks and doubled quotes. A field that is a plain number (written the
        /// way it reads back) becomes a number.
        /// </summary>
        private void ReadText(string file, char delimiter)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Worksheet worksheet = this.Worksheets.Add(name.Length > 31 ? name.Substring(0, 31) : name);
            string text;
            using (StreamReader reader = new StreamReader(new MemoryStream(this.sourceBytes), Encoding.UTF8, true))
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
                        string value = field.ToString();
                        double number;
                        bool isNumber = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number.ToString("R", CultureInfo.InvariantCulture) == value;
                        worksheet.Cells.Load(row, column, isNumber ? (object)number : value, value);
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
        }

        private void WriteExcel(string fileName, SaveFormat saveFormat)
        {
            IWorkbook book = saveFormat == SaveFormat.Xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ICellStyle dateStyle = book.CreateCellStyle();
            // Only cell values are written, with this single date format on every date cell,
            // whereas Aspose.Cells keeps each cell's own style, formulas and layout.
            dateStyle.DataFormat = book.CreateDataFormat().GetFormat("m/d/yy h:mm");
            foreach (Worksheet worksheet in this.Worksheets)
            {
                ISheet sheet = book.CreateSheet(worksheet.Name);
                foreach (Cell cell in worksheet.Cells.DataCells.OrderBy(cell => cell.Row).ThenBy(cell => cell.Column))
                {
                    IRow row = sheet.GetRow(cell.Row) ?? sheet.CreateRow(cell.Row);
                    ICell written = row.CreateCell(cell.Column);
                    object value = cell.Value;
                    if (value is bool)
                    {
                        written.SetCellValue((bool)value);
                    }
                    else if (value is DateTime)
                    {
                        written.SetCellValue((DateTime)value);
                        written.CellStyle = dateStyle;
                    }
                    else if (value is IConvertible && !(value is string) && !(value is char))
                    {
                        written.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        written.SetCellValue(Convert.ToString(value, CultureInfo.CurrentCulture));
                    }
                }
            }

            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }
    }
}
