// Stands in for the Excel interop Worksheet and Range.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using NPOI.SS.UserModel;

    /// <summary>
    /// A worksheet.
    /// </summary>
    public class Worksheet
    {
        private readonly Workbook workbook;
        private readonly int index;

        internal Worksheet(Workbook workbook, int index)
        {
            this.workbook = workbook;
            this.index = index;
        }

        public string Name
        {
            get { return this.Sheet.SheetName; }
            set { this.workbook.Book.SetSheetName(this.index, value); }
        }

        /// <summary>
        /// The whole sheet; Range["A1", "B2"] gives a block by cell names.
        /// </summary>
        public Range Range
        {
            get { return new Range(this.Sheet, 1, 1, 1048576, 16384); }
        }

        /// <summary>
        /// The whole sheet; Cells[row, column] gives one cell (both from 1).
        /// </summary>
        public Range Cells
        {
            get { return this.Range; }
        }

        internal ISheet Sheet
        {
            get { return this.workbook.Book.GetSheetAt(this.index); }
        }
    }

    /// <summary>
    /// A block of cells, rows and columns numbered from 1.
    /// </summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int firstRow;
        private readonly int firstColumn;
        private readonly int lastRow;
        private readonly int lastColumn;

        internal Range(ISheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        /// <summary>
        /// With cell names ("A1", "IV65536"), the block between them; with numbers, the cell at
        /// that row and column of this block.
        /// </summary>
        public Range this[object Cell1, object Cell2]
        {
            get
            {
                if (Cell1 is string)
                {
                    int row1;
                    int column1;
                    int row2;
                    int column2;
                    Parse((string)Cell1, out row1, out column1);
                    if (Cell2 is string)
                    {
                        Parse((string)Cell2, out row2, out column2);
                    }
                    else
                    {
                        row2 = row1;
                        column2 = column1;
                    }

                    return new Range(this.sheet, Math.Min(row1, row2), Math.Min(column1, column2), Math.Max(row1, row2), Math.Max(column1, column2));
                }

                int row = this.firstRow + Convert.ToInt32(Cell1) - 1;
                int column = this.firstColumn + Convert.ToInt32(Cell2) - 1;
                return new Range(this.sheet, row, column, row, column);
            }
        }

        /// <summary>
        /// The number of the block's first column.
        /// </summary>
        public int Column
        {
            get { return this.firstColumn; }
        }

        /// <summary>
        /// The value of the block's first cell: a string, double or bool, or null when empty.
        /// </summary>
        public object Value2
        {
            // Only the block's first cell is read: for a block of several cells Excel's Value2
            // gives a two-dimensional array, and for an error cell it gives a number, where this
            // stub gives null.
            get
            {
                IRow row = this.sheet.GetRow(this.firstRow - 1);
                ICell cell = row == null ? null : row.GetCell(this.firstColumn - 1);
                if (cell == null)
                {
                    return null;
                }

                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric:
                        return cell.NumericCellValue;
                    case CellType.String:
                        return cell.StringCellValue.Length == 0 ? null : cell.StringCellValue;
                    case CellType.Boolean:
                        return cell.BooleanCellValue;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Finds the first cell after After (by rows, wrapping round to the block's start) whose
        /// shown value matches What; '?' and '*' are wildcards and '~' quotes the next character.
        /// xlPart matches part of the value, else the whole value must match.
        /// </summary>
        public Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder, object SearchDirection, object MatchCase, object MatchByte, object SearchFormat)
        {
            // Only What, After, LookAt and MatchCase are used. The search always runs forward by
            // rows, whatever SearchOrder and SearchDirection say, and LookIn and MatchByte change
            // nothing. An omitted LookAt means a whole-value match here, where Excel reuses the
            // setting from its last search.
            StringBuilder pattern = new StringBuilder();
            string what = Convert.ToString(What, CultureInfo.CurrentCulture);
            for (int i = 0; i < what.Length; i++)
            {
                if (what[i] == '~' && i + 1 < what.Length)
                {
                    pattern.Append(Regex.Escape(what[++i].ToString()));
                }
                else if (what[i] == '?')
                {
                    pattern.Append('.');
                }
                else if (what[i] == '*')
                {
                    pattern.Append(".*");
                }
                else
                {
                    pattern.Append(Regex.Escape(what[i].ToString()));
                }
            }

            bool part = LookAt is XlLookAt && (XlLookAt)LookAt == XlLookAt.xlPart;
            RegexOptions options = MatchCase is bool && (bool)MatchCase ? RegexOptions.Singleline : RegexOptions.Singleline | RegexOptions.IgnoreCase;
            Regex match = new Regex(part ? pattern.ToString() : "^" + pattern + "$", options);

            Range start = After as Range ?? this[1, 1];
            DataFormatter formatter = new DataFormatter(CultureInfo.CurrentCulture);
            List<ICell> cells = new List<ICell>();
            foreach (IRow row in this.sheet)
            {
                if (row.RowNum + 1 >= this.firstRow && row.RowNum + 1 <= this.lastRow)
                {
                    cells.AddRange(row.Cells.Where(cell => cell.ColumnIndex + 1 >= this.firstColumn && cell.ColumnIndex + 1 <= this.lastColumn));
                }
            }

            ICell found = cells
                .Where(cell => match.IsMatch(Shown(cell, formatter)))
                .OrderBy(cell => (cell.RowIndex + 1 < start.firstRow || (cell.RowIndex + 1 == start.firstRow && cell.ColumnIndex + 1 <= start.firstColumn)) ? 1 : 0)
                .ThenBy(cell => cell.RowIndex)
                .ThenBy(cell => cell.ColumnIndex)
                .FirstOrDefault();
            return found == null ? null : new Range(this.sheet, found.RowIndex + 1, found.ColumnIndex + 1, found.RowIndex + 1, found.ColumnIndex + 1);
        }

        /// <summary>
        /// Returns the block's address, as "R3C1" (or "R1C1:R2C2") in R1C1 style, else as "$A$3".
        /// </summary>
        public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo)
        {
            // RowAbsolute, ColumnAbsolute, External and RelativeTo are ignored, so the address is
            // always absolute, as "$A$3" or "R3C1". Excel gives "A3" when both absolute flags are
            // false, and a relative R1C1 form when asked for one.
            string first = ReferenceStyle == XlReferenceStyle.xlR1C1 ? "R" + this.firstRow + "C" + this.firstColumn : "$" + ColumnName(this.firstColumn) + "$" + this.firstRow;
            if (this.firstRow == this.lastRow && this.firstColumn == this.lastColumn)
            {
                return first;
            }

            return first + ":" + (ReferenceStyle == XlReferenceStyle.xlR1C1 ? "R" + this.lastRow + "C" + this.lastColumn : "$" + ColumnName(this.lastColumn) + "$" + this.lastRow);
        }

        private static string Shown(ICell cell, DataFormatter formatter)
        {
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return formatter.FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "TRUE" : "FALSE";
                default:
                    return string.Empty;
            }
        }

        private static string ColumnName(int column)
        {
            string name = string.Empty;
            for (int rest = column; rest > 0; rest = (rest - 1) / 26)
            {
                name = (char)('A' + ((rest - 1) % 26)) + name;
            }

            return name;
        }

        private static void Parse(string cellName, out int row, out int column)
        {
            Match parts = Regex.Match(cellName.Replace("$", string.Empty), "^([A-Za-z]+)([0-9]+)$");
            if (!parts.Success)
            {
                throw new System.Runtime.InteropServices.COMException("Invalid cell reference " + cellName + ".");
            }

            column = 0;
            foreach (char letter in parts.Groups[1].Value.ToUpperInvariant())
            {
                column = (column * 26) + (letter - 'A' + 1);
            }

            row = int.Parse(parts.Groups[2].Value, CultureInfo.InvariantCulture);
        }
    }
}
