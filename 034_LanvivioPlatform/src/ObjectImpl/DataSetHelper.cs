using System;
using System.Data;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Distinct selections over the rows of an import table.
    /// </summary>
    public class DataSetHelper
    {
        private DataTable sourceTable;

        public DataSetHelper(DataTable sourceTable)
        {
            this.sourceTable = sourceTable;
        }

        /// <summary>
        /// The distinct combinations of the given columns of the source table, in the given sort
        /// order.
        /// </summary>
        public DataTable SelectDistinct(string[] fields, string sortOrder)
        {
            return SelectDistinct(sourceTable, fields, null, sortOrder);
        }

        public DataTable SelectDistinct(DataTable table, string[] fields, string sortOrder)
        {
            return SelectDistinct(table, fields, null, sortOrder);
        }

        /// <summary>
        /// The distinct combinations of the given columns among the source rows that match the
        /// filter expression, in the given sort order.
        /// </summary>
        public DataTable SelectDistinct(string[] fields, string filterExpression, string sortOrder)
        {
            return SelectDistinct(sourceTable, fields, filterExpression, sortOrder);
        }

        private static DataTable SelectDistinct(DataTable table, string[] fields, string filterExpression, string sortOrder)
        {
            DataView view = new DataView(table, filterExpression, sortOrder, DataViewRowState.CurrentRows);
            return view.ToTable(true, fields);
        }

        /// <summary>
        /// Removes the rows that have an empty value in any column.
        /// </summary>
        public static void RemoveRowWithEmptyField(ref DataTable table)
        {
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                foreach (DataColumn column in table.Columns)
                {
                    object value = table.Rows[i][column];
                    if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString().Trim()))
                    {
                        table.Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}
