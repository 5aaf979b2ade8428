// Stands in for the Excel interop Workbook and Sheets.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using NPOI.HSSF.UserModel;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;

    /// <summary>
    /// An open workbook.
    /// </summary>
    public class Workbook
    {
        private readonly Workbooks owner;

        internal Workbook(Workbooks owner, IWorkbook book)
        {
            this.owner = owner;
            this.Book = book;
            this.Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; private set; }

        /// <summary>
        /// Whether the workbook needs a password to open; a workbook that did open needs none.
        /// </summary>
        public bool HasPassword
        {
            // Always false in this stub, whereas Excel gives true for a password-protected
            // workbook.
            get { return false; }
        }

        public bool Saved { get; set; }

        internal IWorkbook Book { get; private set; }

        /// <summary>
        /// Saves the workbook as xlsx (xlOpenXMLWorkbook) or xls (any other format).
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            bool xlsx = FileFormat is XlFileFormat && (XlFileFormat)FileFormat == XlFileFormat.xlOpenXMLWorkbook;
            IWorkbook target = this.Book;
            if (xlsx != (this.Book is XSSFWorkbook))
            {
                target = xlsx ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
                // A change of format copies only numeric, string and boolean values, with formulas
                // reduced to their cached results, while Excel's SaveAs keeps formats and
                // formulas; Password is ignored.
                CopyValues(this.Book, target);
            }

            try
            {
                using (FileStream stream = new FileStream((string)Filename, FileMode.Create, FileAccess.Write))
                {
                    target.Write(stream);
                }
            }
            catch (Exception ex)
            {
                throw new COMException("Cannot save " + Filename + ": " + ex.Message, ex);
            }

            this.Saved = true;
        }

        /// <summary>
        /// Closes the workbook; changes are not saved.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // SaveChanges, Filename and RouteWorkbook are ignored and nothing is written, whereas
            // Excel saves first when SaveChanges is true.
            this.owner.Remove(this);
        }

        private static void CopyValues(IWorkbook source, IWorkbook target)
        {
            for (int i = 0; i < source.NumberOfSheets; i++)
            {
                ISheet from = source.GetSheetAt(i);
                ISheet to = target.CreateSheet(from.SheetName);
                foreach (IRow row in from)
                {
                    IRow copy = to.CreateRow(row.RowNum);
                    foreach (ICell cell in row.Cells)
                    {
                        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        if (type == CellType.Numeric)
                        {
                            copy.CreateCell(cell.ColumnIndex).SetCellValue(cell.NumericCellValue);
                        }
                        else if (type == CellType.String)
                        {
                            copy.CreateCell(cell.ColumnIndex).SetCellValue(cell.StringCellValue);
                        }
                        else if (type == CellType.Boolean)
                        {
                            copy.CreateCell(cell.ColumnIndex).SetCellValue(cell.BooleanCellValue);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The worksheets of a workbook; an index is a 1-based number or a sheet name.
    /// </summary>
    public class Sheets : IEnumerable
    {
        private readonly Workbook workbook;

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// The collection itself, for Item[index].
        /// </summary>
        public Sheets Item
        {
            get { return this; }
        }

        public int Count
        {
            get { return this.workbook.Book.NumberOfSheets; }
        }

        [IndexerName("_Default")]
        public object this[object Index]
        {
            get
            {
                int position = Index is string ? this.workbook.Book.GetSheetIndex((string)Index) : Convert.ToInt32(Index) - 1;
                if (position < 0 || position >= this.Count)
                {
                    throw new COMException("No worksheet " + Index + ".");
                }

                return new Worksheet(this.workbook, position);
            }
        }

        public IEnumerator GetEnumerator()
        {
            List<Worksheet> sheets = new List<Worksheet>();
            for (int i = 0; i < this.Count; i++)
            {
                sheets.Add(new Worksheet(this.workbook, i));
            }

            return sheets.GetEnumerator();
        }
    }
}
