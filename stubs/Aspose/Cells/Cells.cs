// Stands in for Aspose.Cells.Cells: the cells of a worksheet.
namespace Aspose.Cells
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// The cells of a worksheet, by zero-based row and column.
    /// </summary>
    public class Cells
    {
        private readonly Workbook workbook;
        private Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        internal Cells(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public Cell this[int row, int column]
        {
            get
            {
                Cell cell;
                if (!this.cells.TryGetValue(Key(row, column), out cell))
                {
                    cell = new Cell(this, row, column);
                    this.cells[Key(row, column)] = cell;
                }

                return cell;
            }
        }

        /// <summary>
        /// The cell with a name such as "B3".
        /// </summary>
        public Cell this[string cellName]
        {
            get
            {
                int row;
                int column;
                CellsHelper.CellNameToIndex(cellName, out row, out column);
                return this[row, column];
            }
        }

        /// <summary>
        /// The last row that holds data, or -1 when none does.
        /// </summary>
        public int MaxDataRow
        {
            get { return this.DataCells.Select(cell => cell.Row).DefaultIfEmpty(-1).Max(); }
        }

        /// <summary>
        /// The last column that holds data, or -1 when none does.
        /// </summary>
        public int MaxDataColumn
        {
            get { return this.DataCells.Select(cell => cell.Column).DefaultIfEmpty(-1).Max(); }
        }

        internal IEnumerable<Cell> DataCells
        {
            get { return this.cells.Values.Where(cell => cell.HasData); }
        }

        /// <summary>
        /// Removes the rows that hold no data and moves the rows below them up.
        /// </summary>
        public void DeleteBlankRows()
        {
            Dictionary<int, int> moved = Compact(this.DataCells.Select(cell => cell.Row));
            this.Rebuild(cell => cell.Row = moved[cell.Row]);
        }

        /// <summary>
        /// Removes the columns that hold no data and moves the columns right of them left.
        /// </summary>
        public void DeleteBlankColumns()
        {
            Dictionary<int, int> moved = Compact(this.DataCells.Select(cell => cell.Column));
            this.Rebuild(cell => cell.Column = moved[cell.Column]);
        }

        /// <summary>
        /// Returns the first cell after previousCell (row by row) whose shown value contains what,
        /// or null.
        /// </summary>
        public Cell Find(object what, Cell previousCell, FindOptions findOptions)
        {
            string text = Convert.ToString(what);
            StringComparison comparison = findOptions.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            long after = previousCell == null ? -1 : Key(previousCell.Row, previousCell.Column);
            return this.DataCells
                .Where(cell => Key(cell.Row, cell.Column) > after && cell.StringValue.IndexOf(text, comparison) >= 0)
                .OrderBy(cell => Key(cell.Row, cell.Column))
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the values of a block of cells (null for empty cells).
        /// </summary>
        public object[,] ExportArray(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            object[,] values = new object[totalRows, totalColumns];
            foreach (Cell cell in this.DataCells)
            {
                int row = cell.Row - firstRow;
                int column = cell.Column - firstColumn;
                if (row >= 0 && row < totalRows && column >= 0 && column < totalColumns)
                {
                    values[row, column] = cell.Value;
                }
            }

            return values;
        }

        /// <summary>
        /// Writes a table from the given cell on, with the column names first when asked.
        /// </summary>
        public void ImportData(DataTable table, int firstRow, int firstColumn, ImportTableOptions options)
        {
            int row = firstRow;
            if (options.IsFieldNameShown)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    this[row, firstColumn + i].Value = table.Columns[i].ColumnName;
                }

                row++;
            }

            foreach (DataRow dataRow in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    object value = dataRow[i];
                    this[row, firstColumn + i].Value = value == DBNull.Value ? null : value;
                }

                row++;
            }
        }

        internal void Changed()
        {
            this.workbook.Changed = true;
        }

        internal void Load(int row, int column, object value, string shown)
        {
            this[row, column].Load(value, shown);
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 20) | (uint)column;
        }

        private static Dictionary<int, int> Compact(IEnumerable<int> used)
        {
            Dictionary<int, int> moved = new Dictionary<int, int>();
            foreach (int index in used.Distinct().OrderBy(index => index))
            {
                moved[index] = moved.Count;
            }

            return moved;
        }

        private void Rebuild(Action<Cell> move)
        {
            Dictionary<long, Cell> kept = new Dictionary<long, Cell>();
            foreach (Cell cell in this.DataCells.ToList())
            {
                move(cell);
                kept[Key(cell.Row, cell.Column)] = cell;
            }

            this.cells = kept;
            this.Changed();
        }
    }
}
