namespace ExcelHelper
{
    using ExcelOperations;
    using Lanvivio.Common.Utilities.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Static facade over ExcelAsposeHelper. Table-reading members here work only on the first
    /// table of a DataSet, and they use column names of the form "F1", "F2", ... to mean a column
    /// without a header.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// The validate excel connection.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        public static void ValidateExcelConnection(string excelFile)
        {
            // Opens the workbook and discards it, so any load failure, such as a bad format or a
            // password, reaches the caller as an exception.
            ExcelAsposeHelper.OpenWorkbook(excelFile);
        }

        /// <summary>
        /// The get excel sheet names.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        /// <returns>
        /// The <see cref="string[]"/>.
        /// </returns>
        public static string[] GetExcelSheetNames(string excelFile)
        {
            return ExcelAsposeHelper.GetExcelSheetNamesAspose(excelFile);
        }

        /// <summary>
        /// The get excel sheet data set.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <returns>
        /// The <see cref="DataSet"/>.
        /// </returns>
        public static DataSet GetExcelSheetDataSet(string excelFile, string sheetName)
        {
            DataSet objDataSet = ExcelAsposeHelper.GetExcelSheetDataSetAspose(excelFile, sheetName);
            return objDataSet;
        }

        /// <summary>
        /// The get xlsx data set.
        /// </summary>
        /// <param name="dataFilePath">
        /// The data file path.
        /// </param>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <param name="rowNo">
        /// The row no.
        /// </param>
        /// <returns>
        /// The <see cref="DataSet"/>.
        /// </returns>
        public static DataSet GetXLSXDataSet(string dataFilePath, string sheetName, long rowNo)
        {
            // The new DataSet is replaced by the next call. If that call returns null or an empty
            // set, the trim step at the end passes it through unchanged.
            DataSet objDataSet1 = new DataSet();
            List<string> columnCheck = new List<string>();
            bool emptyColumn = false;
            objDataSet1 = GetExcelSheetDataSet(dataFilePath, sheetName);
            // The header search runs only when every column still has a positional "F1".."Fn"
            // name. A table that already carries real header names is only trimmed.
            if (objDataSet1 != null && objDataSet1.Tables.Count > 0
                && objDataSet1.Tables[0] != null && objDataSet1.Tables[0].Rows.Count > 0 && !IsFirstRowColumnHeader(objDataSet1.Tables[0]))
            {
                // Starting at rowNo, this finds the first row with any non-empty cell and treats
                // it as the header. Every non-empty value in that row goes into columnCheck.
                for (; rowNo < objDataSet1.Tables[0].Rows.Count; rowNo++)
                {
                    DataRow row2 = objDataSet1.Tables[0].Rows[Convert.ToInt32(rowNo)];
                    for (int cnt = 0; cnt < row2.ItemArray.Length; cnt++)
                    {
                        if (!string.IsNullOrEmpty(row2.ItemArray.GetValue(cnt).ToString()))
                        {
                            columnCheck.Add(row2.ItemArray.GetValue(cnt).ToString());
                            emptyColumn = true;
                        }
                        
                    }

                    if (emptyColumn == true)
                    {
                        break;
                    }


                }

                if (emptyColumn == false)
                {
                    return RemoveEmptyLeadingTrailingRows(objDataSet1);
                }
                // The found row holds the new column names, so read them before the row is
                // removed.
                DataRow row1 = objDataSet1.Tables[0].Rows[Convert.ToInt32(rowNo)];

                List<string> ColName = new List<string>();
                for (int cnt = 0; cnt < row1.ItemArray.Length; cnt++)
                {
                    ColName.Add(row1.ItemArray.GetValue(cnt).ToString());
                }
                // This removes the header row and every row above it, working from the bottom so
                // the indexes below it stay valid. For example, with a header at index 2, rows 2,
                // 1 and 0 are removed.
                while (rowNo >= 0)
                {
                    objDataSet1.Tables[0].Rows.RemoveAt(Convert.ToInt32(rowNo));
                    rowNo--;
                }

                int j = 0;
                foreach (DataColumn column in objDataSet1.Tables[0].Columns)
                {
                    // A blank header cell keeps the column's positional name. A column is renamed
                    // only when its cell has text.
                    if (!string.IsNullOrEmpty(ColName[j]))
                    {
                        column.ColumnName = ColName[j].ToString();
                    }
                    
                    j++;
                }

                // Columns are first collected into a list and then removed, because removing them
                // while enumerating Columns would invalidate the enumerator. A column stays only
                // if its name is one of the header values, so columns with a blank header cell are
                // dropped.
                List<DataColumn> columnsToRemoved = new List<DataColumn>();
                foreach (DataColumn column in objDataSet1.Tables[0].Columns)
                {
                    if (!columnCheck.Contains(column.ColumnName))
                    {
                        columnsToRemoved.Add(column);
                    }

                }
                foreach (DataColumn item in columnsToRemoved)
                {
                    objDataSet1.Tables[0].Columns.Remove(item);
                }
            }
            // Trimming runs last, so blank rows left below the removed header and at the end of
            // the sheet are also cut.
            objDataSet1 = RemoveEmptyLeadingTrailingRows(objDataSet1);
            return objDataSet1;
        }

        /// <summary>
        /// The get excel sheet column headers.
        /// </summary>
        /// <param name="objDataset1">
        /// The obj dataset 1.
        /// </param>
        /// <param name="rowNo">
        /// The row no.
        /// </param>
        /// <param name="originalExcelHeaders">
        /// The original excel headers.
        /// </param>
        /// <returns>
        /// The <see cref="string[]"/>.
        /// </returns>
        public static string[] GetExcelSheetColumnHeaders(DataSet objDataset1, long rowNo, ref string[] originalExcelHeaders)
        {
            // Returns null when the DataSet has no first table or that table has no rows.
            string[] strColumns = null;
            if (objDataset1 != null && objDataset1.Tables.Count > 0
                && objDataset1.Tables[0] != null && objDataset1.Tables[0].Rows.Count > 0)
            {
                // With rowNo 0, the existing column names are the headers. The first call stores
                // them in originalExcelHeaders, and later calls return that same array without
                // reading the table again.
                if (rowNo == 0)
                {
                    if (originalExcelHeaders == null)
                    {
                        // If 1st record is been entered then consider record tab as column header name.   
                        strColumns = new string[objDataset1.Tables[0].Columns.Count];
                        int index = 0;
                        foreach (DataColumn column in objDataset1.Tables[0].Columns)
                        {
                            strColumns[index] = column.ColumnName;
                            ++index;
                        }

                        originalExcelHeaders = strColumns;
                    }
                    else
                    {
                        strColumns = originalExcelHeaders;
                    }
                }
                else
                {
                    // Regurlar row of excel file, consider that as column name.
                    DataRow objDataRow = objDataset1.Tables[0].Rows[Convert.ToInt32(rowNo - 1)];
                    strColumns = new string[objDataRow.ItemArray.Length];
                    int index = 0;
                    foreach (object item in objDataRow.ItemArray)
                    {
                        if (item != null && !string.IsNullOrEmpty(item.ToString()))
                        {
                            strColumns[index] = item.ToString();
                        }
                        else
                        {
                            // A blank header cell gets a positional name from its 1-based
                            // position. For example, a blank third cell becomes "F3". This matches
                            // what IsEmptyColumn recognises.
                            strColumns[index] = "F" + (index + 1).ToString();
                        }

                        ++index;
                    }
                }
            }

            return strColumns;
        }

        /// <summary>
        /// The is empty column.
        /// </summary>
        /// <param name="cfName">
        /// The cf name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsEmptyColumn(string cfName)
        {
            // Only the positional names "F1" through "F100" count as empty. "F101" returns false,
            // and so do null and "".
            const int Max = 100;
            if (string.IsNullOrEmpty(cfName))
            {
                return false;
            }
            else
            {
                for (int i = 1; i < Max + 1; ++i)
                {
                    if (cfName == "F" + i.ToString())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The get sheet names.
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <returns>
        /// The <see cref="string[]"/>.
        /// </returns>
        public static string[] GetSheetNames(string filename)
        {
            return ExcelAsposeHelper.GetExcelSheetNamesAspose(filename);
        }

        /// <summary>
        /// The get excel field name.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="selectedSheet">
        /// The selected sheet.
        /// </param>
        /// <param name="columnIdentifier">
        /// The column identifier.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string GetExcelFieldName(string filePath, string selectedSheet, string columnIdentifier)
        {
            return ExcelAsposeHelper.GetExcelFieldNameAspose(filePath, selectedSheet, columnIdentifier);
        }

        /// <summary>
        /// The find column header in worksheet.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="selectedSheet">
        /// The selected sheet.
        /// </param>
        /// <param name="columnCollection">
        /// The column collection.
        /// </param>
        /// <param name="dsFirstColumnDifference">
        /// The ds first column difference.
        /// </param>
        /// <param name="uniqueExcelField">
        /// The unique excel field.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public static string FindColumnHeaderInWorksheet(
            string filePath, string selectedSheet, DataColumnCollection columnCollection, ref long dsFirstColumnDifference, ref string uniqueExcelField)
        {
            return ExcelAsposeHelper.FindColumnHeaderInWorksheetAspose(filePath, selectedSheet, columnCollection, ref dsFirstColumnDifference, ref uniqueExcelField);
        }

        /// <summary>
        /// The is file password protected.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsFilePasswordProtected(string filePath)
        {
            return ExcelAsposeHelper.IsFilePasswordProtectedAspose(filePath);
        }

        /// <summary>
        /// The convert ts vto excel.
        /// </summary>
        /// <param name="tsvFileName">
        /// The tsv file name.
        /// </param>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        public static void ConvertTSVtoExcel(string tsvFileName, string filePath)
        {
            ExcelAsposeHelper.ConvertTSVtoExcelAspose(tsvFileName, filePath);
        }

        /// <summary>
        /// The is first row column header.
        /// </summary>
        /// <param name="dataTable">
        /// The data table.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool IsFirstRowColumnHeader(DataTable dataTable)
        {
            // Returns true as soon as any column name differs from its positional "F" name. For
            // example, F1,F2,F3 gives false and F1,Name gives true. A table with no columns gives
            // false.
            int cnt = 1;
            foreach (DataColumn col in dataTable.Columns)
            {
                if (col.ColumnName != "F" + cnt.ToString())
                {
                    return true;
                }

                cnt++;
            }

            return false;
        }

        /// <summary>
        /// The remove empty leading trailing rows.
        /// </summary>
        /// <param name="ds">
        /// The ds.
        /// </param>
        /// <returns>
        /// The <see cref="DataSet"/>.
        /// </returns>
        internal static DataSet RemoveEmptyLeadingTrailingRows(DataSet ds)
        {
            // Only Tables[0] is trimmed. A cell counts as empty when its text, after Trim, is
            // empty, so cells holding only whitespace count as empty.
            if (ds == null || ds.Tables.Count == 0)
            {
                return ds;
            }

            // Removes empty rows from the top of the DataSet
            int j = 0;
            // j stays at 0 while blank rows are removed, because each RemoveAt moves the next row
            // up into index 0. The loop ends at the first non-blank row. If every row is blank,
            // all of them are removed and the bottom pass has nothing to do.
            while (j < ds.Tables[0].Rows.Count)
            {
                int i = ds.Tables[0].Columns.Count;
                bool isEmpty = true;
                while (--i >= 0)
                {
                    if (ds.Tables[0].Rows[j][i].ToString().Trim() != string.Empty)
                    {
                        isEmpty = false;
                        break;
                    }
                }

                if (isEmpty)
                {
                    ds.Tables[0].Rows.RemoveAt(j);
                }
                else
                {
                    j++;
                    break;
                }
            }

            // Removes empty rows from the bottom of the DataSet
            j = ds.Tables[0].Rows.Count - 1;
            for (; j >= 0; j--)
            {
                int i = ds.Tables[0].Columns.Count;
                bool isEmpty = true;
                while (--i >= 0)
                {
                    if (ds.Tables[0].Rows[j][i].ToString().Trim() != string.Empty)
                    {
                        isEmpty = false;
                        break;
                    }
                }

                if (isEmpty)
                {
                    ds.Tables[0].Rows.RemoveAt(j);
                }
                else
                {
                    // The first non empty row from the bottom, stop the process
                    break;
                }
            }

            return ds;
        }

        /// <summary>
        /// The convert data table to xlsx.
        /// </summary>
        /// <param name="dataTable">
        /// The data table.
        /// </param>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        public static void ConvertDataTableToXlsx(DataTable dataTable, string filePath)
        {
            ExcelAsposeHelper.ConvertDataTableToXlsx(dataTable, filePath);
        }


        /// <summary>
        /// The create xlsx file.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="headers">
        /// The headers.
        /// </param>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        public static void CreateXLSXFile(string filePath, List<string> headers, string sheetName)
        {
            ExcelAsposeHelper.CreateXLSXFile(filePath, headers, sheetName);
        }


    }
}
