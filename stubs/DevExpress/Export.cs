// Stands in for the DevExpress WinForms controls: writing the rows a grid or tree shows to spreadsheet and text files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.Export
{
    /// <summary>
    /// A table of captions and shown texts, written as .xlsx (Open XML), .xls (Excel 97-2003),
    /// tab-separated text or CSV.
    /// </summary>
    internal static class GridExport
    {
        internal enum Format
        {
            Xls,
            Xlsx,
            Text
        }

        internal static void Write(ColumnView view, string path, Format format)
        {
            List<GridColumn> columns = view.VisibleColumnsInOrder();
            List<string> header = new List<string>();
            foreach (GridColumn column in columns)
            {
                header.Add(column.Caption);
            }
            List<string[]> rows = new List<string[]>();
            for (int i = 0; i < view.RowCount; i++)
            {
                string[] row = new string[columns.Count];
                for (int c = 0; c < columns.Count; c++)
                {
                    row[c] = view.GetRowCellDisplayText(i, columns[c]);
                }
                rows.Add(row);
            }
            Write(header, rows, path, format);
        }

        internal static void Write(ColumnView view, string path, string separator, bool quote)
        {
            List<GridColumn> columns = view.VisibleColumnsInOrder();
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                for (int i = 0; i < view.RowCount; i++)
                {
                    List<string> cells = new List<string>();
                    foreach (GridColumn column in columns)
                    {
                        string text = view.GetRowCellDisplayText(i, column);
                        if (quote && text.Contains(separator))
                        {
                            text = "\"" + text.Replace("\"", "\"\"") + "\"";
                        }
                        cells.Add(text);
                    }
                    writer.WriteLine(string.Join(separator, cells.ToArray()));
                }
            }
        }

        internal static void Write(IList<string> header, IList<string[]> rows, string path, Format format)
        {
            switch (format)
            {
                case Format.Xlsx:
                    WriteWorkbook(new XSSFWorkbook(), header, rows, path);
                    break;
                case Format.Xls:
                    WriteWorkbook(new HSSFWorkbook(), header, rows, path);
                    break;
                default:
                    WriteSeparated(header, rows, path, "\t");
                    break;
            }
        }

        private static void WriteSeparated(IList<string> header, IList<string[]> rows, string path, string separator)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                writer.WriteLine(JoinLine(header, separator));
                foreach (string[] row in rows)
                {
                    writer.WriteLine(JoinLine(row, separator));
                }
            }
        }

        private static string JoinLine(IList<string> values, string separator)
        {
            List<string> cells = new List<string>();
            foreach (string value in values)
            {
                string text = value ?? string.Empty;
                if (text.Contains(separator) || text.Contains("\"") || text.Contains("\n"))
                {
                    text = "\"" + text.Replace("\"", "\"\"") + "\"";
                }
                cells.Add(text);
            }
            return string.Join(separator, cells.ToArray());
        }

        private static void WriteWorkbook(IWorkbook book, IList<string> header, IList<string[]> rows, string path)
        {
            ISheet sheet = book.CreateSheet("Sheet1");
            AppendRow(sheet, 0, header);
            for (int i = 0; i < rows.Count; i++)
            {
                AppendRow(sheet, i + 1, rows[i]);
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }

        private static void AppendRow(ISheet sheet, int rowIndex, IList<string> values)
        {
            IRow row = sheet.CreateRow(rowIndex);
            for (int c = 0; c < values.Count; c++)
            {
                // Every cell, the header included, is written as a string holding the shown text,
                // so numbers and dates reach the sheet as text without formats; DevExpress's
                // data-aware spreadsheet export keeps typed values and their formatting.
                row.CreateCell(c).SetCellValue(values[c] ?? string.Empty);
            }
        }
    }
}
