/*
 * Reads Excel workbooks into DataSets through the OLE DB providers and drives an Excel instance
 * over COM to list sheets, locate header cells, check password protection, convert tab-separated
 * files and test the Office build. The OLE DB path runs GetConnection, then GetExcelSheetDataSet,
 * then RemoveEmptyLeadingTrailingRows; GetXLSXDataSet builds on it to turn a data row into column
 * names when the provider only supplied default F1, F2… names. Each COM method that creates an
 * Excel application records its window handle in a finally block, closes the workbooks, quits, and
 * passes the handle to KillProcess so the process is ended afterwards. Sheet names travel in the
 * OLE DB form, with '.' written as '#' and a trailing '$', and the COM lookups strip or reverse
 * these before finding a sheet by name. All members are static and no state is shared between
 * calls.
 */
namespace ExcelOperations
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.WSBException.CustomException;
    using ExcelApp = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// Defines the <see cref="ExcelHelper" />.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// The GetWindowThreadProcessId.
        /// </summary>
        /// <param name="hWnd">The hWnd<see cref="IntPtr"/>.</param>
        /// <param name="ProcessId">The ProcessId<see cref="IntPtr"/>.</param>
        /// <returns>The <see cref="IntPtr"/>.</returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out IntPtr ProcessId);

        /// <summary>
        /// The GetConnection.
        /// </summary>
        /// <param name="excelFile">The excelFile<see cref="string"/>.</param>
        /// <returns>The <see cref="OleDbConnection"/>.</returns>
        public static OleDbConnection GetConnection(string excelFile)
        {
            // The caller owns the returned open connection and must close it; GetExcelSheetNames
            // and GetExcelSheetDataSet both do so in their finally blocks.
            OleDbConnection objConnection = null;

            try
            {
                // The ACE provider is tried first; if it is missing or cannot open the file, the
                // catch below retries with the older Jet provider.
                objConnection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 12.0 xml;IMEX=1\"");
                objConnection.Open();
            }
            catch (Exception)
            {
                try
                {
                    // Second attempt with the Jet 4.0 provider and Excel 8.0 properties; a file
                    // neither provider can open ends in ExcelConnectionOpenException, and the
                    // original provider error is not passed on.
                    objConnection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=Excel 8.0;");
                    objConnection.Open();
                }
                catch (Exception)
                {
                    throw new ExcelConnectionOpenException();
                }
            }

            return objConnection;
        }

        /// <summary>
        /// The GetExcelSheetNamesInterOp.
        /// </summary>
        /// <param name="excelFile">The excelFile<see cref="string"/>.</param>
        /// <returns>The <see cref="string[]"/>.</returns>
        public static string[] GetExcelSheetNamesInterOp(string excelFile)
        {
            // Names are built in the same shape the OLE DB schema reports, so callers can pass
            // them on to GetExcelSheetDataSet or FindColumnHeaderInWorksheet.
            const string dollarSignForExcelSheetNames = "$";
            const char charForDotInExcelSheetNames = '.';

            List<string> excelSheets = new List<string>();
            ExcelApp.Application application = new ExcelApp.ApplicationClass();
            try
            {
                // Opens the workbook read-only (third argument true) and with an empty password,
                // so a protected workbook fails here with a COMException.
                ExcelApp.Workbook wkBook = application.Workbooks.Open(excelFile, 0, true, 5, string.Empty, string.Empty, true, ExcelApp.XlPlatform.xlWindows, "\t", false, false, 0, true, false, false);
                foreach (ExcelApp.Worksheet ws in wkBook.Worksheets)
                {
                    // A sheet named "Q1.2024" becomes "Q1#2024$"; FindColumnHeaderInWorksheet
                    // undoes the '#' and strips the '$' to find the sheet again.
                    excelSheets.Add(ws.Name.Replace(charForDotInExcelSheetNames, '#') + dollarSignForExcelSheetNames);
                }
            }
            catch (System.Runtime.InteropServices.COMException exCom)
            {
                throw exCom;
            }
            finally
            {
                // The handle is read before Quit, because the application object can no longer be
                // asked for it afterwards; it is what lets KillProcess find the process.
                int excelHwnd = application.Hwnd;
                application.Workbooks.Close();
                application.Quit();
                application = null;
                if (excelHwnd > 0)
                {
                    KillProcess(excelHwnd);
                }
            }

            return excelSheets.ToArray();
        }

        /// <summary>
        /// The GetExcelSheetNames.
        /// </summary>
        /// <param name="excelFile">The excelFile<see cref="string"/>.</param>
        /// <returns>The <see cref="string[]"/>.</returns>
        public static string[] GetExcelSheetNames(string excelFile)
        {
            OleDbConnection objConnection = null;
            DataTable dt = null;

            try
            {
                // Throws ExcelConnectionOpenException if neither provider can open the file; the
                // finally below still runs, but objConnection is still null then.
                objConnection = GetConnection(excelFile);

                // Get the data table containg the schema
                dt = objConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dt == null)
                {
                    return null;
                }

                List<string> excelSheets = new List<string>();

                // Add the sheet name to the string array.
                foreach (DataRow row in dt.Rows)
                {
                    // Keeps only table names that contain '$' after the first character, so schema
                    // entries without a '$' are dropped; names are returned as the provider gives
                    // them, quotes included.
                    if (row["TABLE_NAME"].ToString().IndexOf('$') > 0)
                    {
                        excelSheets.Add(row["TABLE_NAME"].ToString());
                    }
                }

                return excelSheets.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clean up.
                if (objConnection != null)
                {
                    // Both the connection and the schema table are released on every path,
                    // including the early null return.
                    objConnection.Close();
                    objConnection.Dispose();
                }

                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }

        /// <summary>
        /// The GetExcelSheetDataSet.
        /// </summary>
        /// <param name="excelFile">The excelFile<see cref="string"/>.</param>
        /// <param name="sheetName">The sheetName<see cref="string"/>.</param>
        /// <returns>The <see cref="DataSet"/>.</returns>
        public static DataSet GetExcelSheetDataSet(string excelFile, string sheetName)
        {
            // Only the first table of the returned set is used by the callers, and
            // RemoveEmptyLeadingTrailingRows assumes it exists.
            DataSet ds = new DataSet();

            // Opened outside the try, so a failure to connect throws before the finally and
            // nothing needs closing.
            OleDbConnection objConnection = GetConnection(excelFile);

            // Create new OleDbCommand to return data from the worksheet.
            try
            {
                // Single quotes and ']' are stripped from the sheet name before it is wrapped in
                // brackets, so "'My Sheet$'" becomes "[My Sheet$]"; a ']' in the name would
                // otherwise end the identifier early.
                OleDbCommand selectCommand = new OleDbCommand("SELECT * FROM [" + sheetName.Replace("'", string.Empty).Replace("]", string.Empty) + "]", objConnection);
                OleDbDataAdapter objOleDbDataAdapter = new OleDbDataAdapter();
                objOleDbDataAdapter.SelectCommand = selectCommand;
                // Fill creates one table holding every row the provider returns for the sheet,
                // with column names taken from the provider.
                objOleDbDataAdapter.Fill(ds);

                ds = ExcelHelper.RemoveEmptyLeadingTrailingRows(ds);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only Close is called; the connection is not disposed here.
                objConnection.Close();
            }
            return ds;
        }


        /// <summary>
        /// RemoveEmptyLeadingTrailingRows.
        /// </summary>
        /// <param name="ds">The Data Set<see cref="DataSet"/>.</param>
        /// <returns>DataSet.</returns>
        public static DataSet RemoveEmptyLeadingTrailingRows(DataSet ds)
        {
            // Works on Tables[0] in place and returns the same DataSet; a row counts as empty when
            // every cell's ToString, trimmed, is empty, which covers DBNull and whitespace-only
            // cells.
            int rowIndex = 0;
            // Leading pass: the index stays at 0 while empty rows are removed, since RemoveAt
            // shifts the next row into that slot.
            while (rowIndex < ds.Tables[0].Rows.Count)
            {
                int colIndex = ds.Tables[0].Columns.Count;
                bool isEmptyRow = true;
                while ((--colIndex) >= 0)
                {
                    if (ds.Tables[0].Rows[rowIndex][colIndex].ToString().Trim() != string.Empty)
                    {
                        isEmptyRow = false;
                        break;
                    }
                }

                if (isEmptyRow)
                {
                    ds.Tables[0].Rows.RemoveAt(rowIndex);
                }
                else
                {
                    ++rowIndex;
                    // The first non-empty row stops the leading pass, so empty rows between data
                    // rows are never touched.
                    break;
                }
            }

            // Trailing pass walks backwards from the last row. For rows [empty, empty, "x", empty,
            // "y", empty, empty] the leading pass removes two rows and the trailing pass two more,
            // leaving ["x", empty, "y"].
            rowIndex = ds.Tables[0].Rows.Count - 1;

            for (; rowIndex >= 0; rowIndex--)
            {
                int colIndex = ds.Tables[0].Columns.Count;
                bool isEmptyRow = true;
                while ((--colIndex) >= 0)
                {
                    if (ds.Tables[0].Rows[rowIndex][colIndex].ToString().Trim() != string.Empty)
                    {
                        isEmptyRow = false;
                        break;
                    }
                }

                if (!isEmptyRow)
                {
                    break;
                }

                // Removing the last row keeps the lower indices valid, so the decrement of the for
                // loop lands on the new last row.
                ds.Tables[0].Rows.RemoveAt(rowIndex);
            }

            return ds;
        }

        /// <summary>
        /// The GetXLSXDataSet.
        /// </summary>
        /// <param name="dataFilePath">The dataFilePath<see cref="string"/>.</param>
        /// <param name="sheetName">The sheetName<see cref="string"/>.</param>
        /// <param name="rowNo">The rowNo<see cref="long"/>.</param>
        /// <returns>The <see cref="DataSet"/>.</returns>
        public static DataSet GetXLSXDataSet(string dataFilePath, string sheetName, long rowNo)
        {
            // The new DataSet is replaced at once by the one GetExcelSheetDataSet returns.
            DataSet ds = new DataSet();
            List<string> excelHeaders = new List<string>();
            bool headerCellsFound = false;

            ds = ExcelHelper.GetExcelSheetDataSet(dataFilePath, sheetName);
            // The header search runs only when the provider gave every column a default F1, F2…
            // name (IsFirstRowColumnHeader false) and the sheet has rows; otherwise the data only
            // has its empty edge rows trimmed.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && !ExcelHelper.IsFirstRowColumnHeader(ds.Tables[0]))
            {
                // Starting at rowNo, moves down until it finds a row with at least one non-empty
                // cell; the non-empty values of that row become the header list.
                while (rowNo < ds.Tables[0].Rows.Count)
                {
                    DataRow drSelectedRow = ds.Tables[0].Rows[Convert.ToInt32(rowNo)];
                    for (int i = 0; i < drSelectedRow.ItemArray.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(drSelectedRow.ItemArray.GetValue(i).ToString()))
                        {
                            excelHeaders.Add(drSelectedRow.ItemArray.GetValue(i).ToString());
                            headerCellsFound = true;
                        }
                    }

                    if (headerCellsFound)
                    {
                        break;
                    }
                    else
                    {
                        rowNo = rowNo + 1;
                    }
                }

                // No row from rowNo to the end holds any value, so no column is renamed.
                if (!headerCellsFound)
                {
                    return ExcelHelper.RemoveEmptyLeadingTrailingRows(ds);
                }

                // rowNo now points at the header row found above.
                DataRow dr = ds.Tables[0].Rows[Convert.ToInt32(rowNo)];

                List<string> values = new List<string>();

                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    values.Add(dr.ItemArray.GetValue(i).ToString());
                }

                // Deletes the header row and every row above it, working from rowNo down to 0 so
                // each RemoveAt leaves the lower indices unchanged.
                while (rowNo >= 0)
                {
                    ds.Tables[0].Rows.RemoveAt(Convert.ToInt32(rowNo));
                    rowNo = rowNo - 1;
                }

                int j = 0;
                // Renames each column by position from the header row; blank header cells keep
                // their default name. Example with rowNo 0, columns F1, F2, F3, row 0 empty and
                // row 1 holding "Id", "", "Name": row 1 becomes the header, rows 1 and 0 are
                // removed, F1 becomes Id and F3 becomes Name.
                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    if (!string.IsNullOrEmpty(values[j]))
                    {
                        dc.ColumnName = values[j].ToString();
                    }

                    j = j + 1;
                }

                // Collected first and removed afterwards, because the Columns collection cannot be
                // changed while a foreach runs over it.
                List<DataColumn> lstDataColumns = new List<DataColumn>();
                foreach (DataColumn dataColObj in ds.Tables[0].Columns)
                {
                    // Columns whose name is not one of the header values, such as F2 in the
                    // example above, are dropped together with their data.
                    if (!excelHeaders.Contains(dataColObj.ColumnName))
                    {
                        lstDataColumns.Add(dataColObj);
                    }
                }

                foreach (var dataColObj in lstDataColumns)
                {
                    ds.Tables[0].Columns.Remove(dataColObj);
                }
            }

            // Runs on every path, so the result never starts or ends with a fully empty row.
            ds = ExcelHelper.RemoveEmptyLeadingTrailingRows(ds);
            return ds;
        }

        /// <summary>
        /// The IsFirstRowColumnHeader.
        /// </summary>
        /// <param name="dataTable">The dataTable<see cref="DataTable"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        private static bool IsFirstRowColumnHeader(DataTable dataTable)
        {
            // Returns false only when the columns are named exactly F1, F2, F3… in order, which is
            // the naming the provider gives when it takes no names from the sheet; any other name
            // at any position means real headers exist.
            int colSerialNo = 1;
            foreach (DataColumn dc in dataTable.Columns)
            {
                if (!dc.ColumnName.Equals("F" + colSerialNo.ToString()))
                {
                    return true;
                }

                colSerialNo = colSerialNo + 1;
            }

            return false;
        }

        /// <summary>
        /// The GetExcelSheetColumnHeaders.
        /// </summary>
        /// <param name="objDataset1">The objDataset1<see cref="DataSet"/>.</param>
        /// <param name="rowNo">The rowNo<see cref="long"/>.</param>
        /// <param name="originalExcelHeaders">The originalExcelHeaders<see cref="string[]"/>.</param>
        /// <returns>The <see cref="string[]"/>.</returns>
        public static string[] GetExcelSheetColumnHeaders(DataSet objDataset1, long rowNo, ref string[] originalExcelHeaders)
        {
            // Stays null, and is returned as null, when the DataSet has no table or no rows.
            string[] strHeaders = null;

            if (objDataset1 != null && objDataset1.Tables.Count > 0 && objDataset1.Tables[0] != null && objDataset1.Tables[0].Rows.Count > 0)
            {
                // With rowNo 0 the current column names are the headers; the first call stores
                // them in originalExcelHeaders, and later calls with the same array return the
                // stored names, even if the columns have been renamed since.
                if (rowNo == 0)
                {
                    if (originalExcelHeaders == null)
                    {
                        strHeaders = new string[objDataset1.Tables[0].Columns.Count];
                        int colSerialNo = 0;
                        foreach (DataColumn dc in objDataset1.Tables[0].Columns)
                        {
                            strHeaders[colSerialNo] = dc.ColumnName;
                            colSerialNo = colSerialNo + 1;
                        }

                        originalExcelHeaders = strHeaders;
                    }
                    else
                    {
                        strHeaders = originalExcelHeaders;
                    }
                }
                else
                {
                    // A nonzero rowNo is 1-based, so rowNo 3 reads the third data row; it must lie
                    // between 1 and the row count or the indexer throws.
                    DataRow dr = objDataset1.Tables[0].Rows[Convert.ToInt32(rowNo - 1)];
                    strHeaders = new string[dr.ItemArray.Length];
                    int x = 0;
                    foreach (var o in dr.ItemArray)
                    {
                        if (o != null && !String.IsNullOrEmpty(o.ToString()))
                        {
                            strHeaders[x] = o.ToString();
                        }
                        else
                        {
                            // Blank cells get a positional default, so row values "Id", "", "Name"
                            // yield Id, F2, Name.
                            strHeaders[x] = "F" + (x + 1);
                        }

                        x++;
                    }
                }
            }

            return strHeaders;
        }

        /// <summary>
        /// The GetExcelFieldName.
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        /// <param name="selectedSheet">The selectedSheet<see cref="string"/>.</param>
        /// <param name="columnIdentifier">The columnIdentifier<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string GetExcelFieldName(string filePath, string selectedSheet, string columnIdentifier)
        {
            // Returns the column number of a column given in letters, computed by Excel itself, so
            // "C" yields "3" and "AA" yields "27".
            ExcelApp.Application oXL = new ExcelApp.ApplicationClass();
            string strExcelColumn;
            try
            {
                ExcelApp.Workbook oWB = oXL.Workbooks.Open(filePath, 0, true, 5, string.Empty, string.Empty, true, ExcelApp.XlPlatform.xlWindows, "\t", false, false, 0, true, false, false);
                // Only '$' is stripped from the OLE DB sheet name here; the '#' and quote handling
                // done in FindColumnHeaderInWorksheet is not applied.
                ExcelApp.Worksheet oSheet = (ExcelApp.Worksheet)oWB.Worksheets[selectedSheet.Replace("$", "")];
                ExcelApp.Range rr = oSheet.Range[columnIdentifier + "1", columnIdentifier + "65536"];
                // Range.Column is the number of the first column of the range, which is the column
                // named by columnIdentifier.
                strExcelColumn = rr.Column.ToString();
            }
            finally
            {
                int excelHwnd = oXL.Hwnd;
                oXL.Workbooks.Close();
                oXL.Quit();

                oXL = null;

                if (excelHwnd > 0)
                {
                    KillProcess(excelHwnd);
                }
            }

            return strExcelColumn;
        }

        /// <summary>
        /// The FindColumnHeaderInWorksheet.
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        /// <param name="selectedSheet">The selectedSheet<see cref="string"/>.</param>
        /// <param name="columnCollection">The columnCollection<see cref="DataColumnCollection"/>.</param>
        /// <param name="dsFirstColumnDifference">The dsFirstColumnDifference<see cref="long"/>.</param>
        /// <param name="uniqueExcelField">The uniqueExcelField<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string FindColumnHeaderInWorksheet(string filePath, string selectedSheet, DataColumnCollection columnCollection, ref long dsFirstColumnDifference, ref string uniqueExcelField)
        {
            // Stays null when the collection is empty, when no column name is found, or when a
            // swallowed exception cuts the search short.
            string strExcelFieldPosition = null;
            object objOptional = System.Reflection.Missing.Value;

            // The current culture is saved so it can be switched to en-US around closing the
            // workbooks and restored afterwards.
            Thread excelLoaderThread = Thread.CurrentThread;
            CultureInfo prevCulture = excelLoaderThread.CurrentCulture;

            // An empty collection returns null at once without starting Excel.
            if (columnCollection.Count > 0)
            {
                ExcelApp.ApplicationClass oXL = new ExcelApp.ApplicationClass();
                ExcelApp.Workbook oWB;
                ExcelApp.Worksheet oSheet;
                ExcelApp.Range oRng;
                ExcelApp.Sheets ss;
                ExcelApp.Range oRngFoundedValue;

                try
                {
                    //// Avoid Excel save popups
                    oXL.Visible = false;
                    oXL.DisplayAlerts = false;
                    oXL.AskToUpdateLinks = false;
                    oXL.EnableEvents = false;

                    oXL.ShowStartupDialog = false;
                    oXL.ShowToolTips = false;

                    // Open workbook and get worksheet
                    oWB = oXL.Workbooks.Open(filePath, 0, true, 5, string.Empty, string.Empty, true, ExcelApp.XlPlatform.xlWindows, "\t", false, false, 0, true, false, false);
                    ss = oWB.Worksheets;

                    string selectedExcelSheet = selectedSheet;

                    // Matches the OLE DB form back to a real sheet: first with '$' and quotes
                    // removed, then also with '#' turned back into '.', so "'Q1#2024$'" finds the
                    // sheet "Q1.2024".
                    foreach (ExcelApp.Worksheet objsheet in ss)
                    {
                        if (objsheet.Name == selectedSheet.Replace("$", string.Empty).Replace("'", string.Empty))
                        {
                            selectedExcelSheet = selectedSheet.Replace("$", string.Empty).Replace("'", string.Empty);

                            break;
                        }
                        else if (objsheet.Name == selectedSheet.Replace("$", string.Empty).Replace("'", string.Empty)
                            .Replace('#', '.'))
                        {
                            selectedExcelSheet = selectedSheet.Replace("$", string.Empty).Replace("'", string.Empty)
                            .Replace('#', '.');

                            break;
                        }
                    }

                    // if the selected sheet name has '$' followed by ''', then in the below casting, the cast throwing the exception
                    oSheet = (ExcelApp.Worksheet)ss[selectedExcelSheet];
                    // The search range starts at A1, so Find below begins looking after A1; that
                    // is why A1 is compared on its own first.
                    oRng = oSheet.Range["A1", "IV65536"]; // IV is last column

                    ExcelApp.Range objCellA1 = oSheet.Cells[1, 1] as ExcelApp.Range;

                    oRngFoundedValue = null;
                    // Columns are tried in collection order and the first that is found wins;
                    // dsFirstColumnDifference gains one for each column tried before it, so a
                    // match on the third column adds 2.
                    foreach (DataColumn oColumn in columnCollection)
                    {
                        if (objCellA1 != null && objCellA1.Value2 != null && objCellA1.Value2.ToString() == oColumn.ColumnName)
                        {
                            strExcelFieldPosition = "R1C1";
                        }
                        else
                        {
                            // In Excel's Find, '?' matches any single character, so a '#' that
                            // stood for '.' in the name still matches; xlPart means the name only
                            // has to appear inside a cell's text.
                            oRngFoundedValue = oRng.Find(oColumn.ColumnName.Replace('#', '?'), objOptional, ExcelApp.XlFindLookIn.xlValues, ExcelApp.XlLookAt.xlPart, ExcelApp.XlSearchOrder.xlByRows, ExcelApp.XlSearchDirection.xlNext, false, objOptional, objOptional);

                            // Matching Cell Found
                            if (oRngFoundedValue != null)
                            {
                                // Getting Address of the matching cell in the Excel
                                strExcelFieldPosition = oRngFoundedValue.get_Address(objOptional, objOptional, ExcelApp.XlReferenceStyle.xlR1C1, objOptional, objOptional);
                            }
                        }

                        if (!string.IsNullOrEmpty(strExcelFieldPosition))
                        {
                            // Reported through the ref argument so the caller learns which column
                            // name produced the returned position.
                            uniqueExcelField = oColumn.ColumnName;
                            break;
                        }

                        dsFirstColumnDifference = dsFirstColumnDifference + 1;
                    }
                }
                catch (System.Runtime.InteropServices.COMException exCom)
                {
                    throw exCom;
                }
                catch (System.IO.FileLoadException exFL)
                {
                    throw exFL;
                }
                catch (Exception)
                {
                }
                finally
                {
                    int excelHwnd = oXL.Hwnd;
                    if (oXL.ActiveWorkbook != null)
                    {
                        // Marking the workbook as saved, then closing with xlDoNotSaveChanges,
                        // keeps Excel from asking to save.
                        oXL.ActiveWorkbook.Saved = true;
                        oXL.ActiveWorkbook.Close(ExcelApp.XlSaveAction.xlDoNotSaveChanges, objOptional, objOptional);
                    }

                    try
                    {
                        excelLoaderThread.CurrentCulture = new CultureInfo("en-US");
                        oXL.Workbooks.Close();
                    }
                    finally
                    {
                        // Restored in a nested finally, so the caller's culture comes back even if
                        // closing the workbooks throws.
                        excelLoaderThread.CurrentCulture = prevCulture;
                    }

                    oXL.Quit();
                    ss = null;
                    oRng = null;
                    oRngFoundedValue = null;
                    oXL = null;

                    if (excelHwnd > 0)
                    {
                        KillProcess(excelHwnd);
                    }
                }
            }

            return strExcelFieldPosition;
        }

        /// <summary>
        /// The KillProcess.
        /// </summary>
        /// <param name="hwnd">The hwnd<see cref="int"/>.</param>
        private static void KillProcess(int hwnd)
        {
            try
            {
                IntPtr mypid;
                // The process id comes back through the out argument; the returned thread id is
                // not used.
                ExcelHelper.GetWindowThreadProcessId(new IntPtr(hwnd), out mypid);

                // GetProcessById throws when no such process exists; the empty catch below takes
                // that, so any failure here is ignored.
                Process prc = Process.GetProcessById(mypid.ToInt32());
                if (prc != null)
                {
                    // Asks the process to close its main window, then releases this Process handle
                    // without waiting for it to exit.
                    prc.CloseMainWindow();
                    prc.Close();

                    ////wait for 1 seconds
                    System.Threading.Thread.Sleep(1000);
                    prc = Process.GetProcessById(mypid.ToInt32());
                    if (prc != null)
                    {
                        prc.Kill();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The IsFilePasswordProtected.
        /// </summary>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsFilePasswordProtected(string filePath)
        {
            bool isFilePasswordProtected;
            ExcelApp.Application xlApp = new ExcelApp.ApplicationClass();

            try
            {
                xlApp.DisplayAlerts = false;
                xlApp.AskToUpdateLinks = false;
                xlApp.EnableEvents = false;
                xlApp.ShowStartupDialog = false;
                xlApp.ShowToolTips = false;
                // Opening read-only with an empty password succeeds only for workbooks that need
                // no password to open, and HasPassword then reports whether the workbook has one.
                isFilePasswordProtected = xlApp.Workbooks.Open(filePath, 0, true, 5, string.Empty, string.Empty, true, ExcelApp.XlPlatform.xlWindows, "\t", false, false, 0, true, false, false).HasPassword;
            }
            catch (System.Runtime.InteropServices.COMException exCom)
            {
                // A workbook that needs a password fails to open with Excel's password message;
                // any other COM error reaches the caller.
                if (!exCom.Message.StartsWith("The password you supplied is not correct"))
                {
                    throw exCom;
                }

                isFilePasswordProtected = true;
            }
            catch (Exception)
            {
                // Any non-COM failure while opening is also reported as password protected.
                isFilePasswordProtected = true;
            }
            finally
            {
                int excelHwnd = xlApp.Hwnd;
                xlApp.Workbooks.Close();
                xlApp.Quit();
                xlApp = null;

                if (excelHwnd > 0)
                {
                    KillProcess(excelHwnd);
                }
            }

            return isFilePasswordProtected;
        }

        /// <summary>
        /// The ConvertTSVtoExcel.
        /// </summary>
        /// <param name="tsvFileName">The tsvFileName<see cref="string"/>.</param>
        /// <param name="filePath">The filePath<see cref="string"/>.</param>
        public static void ConvertTSVtoExcel(string tsvFileName, string filePath)
        {
            ExcelApp.ApplicationClass rxlApp = new ExcelApp.ApplicationClass();
            // The target format follows the extension: only an exact ".xlsx" gives the Open XML
            // format; anything else, including ".XLSX", is saved in the older workbook format.
            ExcelApp.XlFileFormat excelFormat = ExcelApp.XlFileFormat.xlWorkbookNormal;

            if (Path.GetExtension(filePath) == ".xlsx")
            {
                excelFormat = ExcelApp.XlFileFormat.xlOpenXMLWorkbook;
            }

            ExcelApp.Workbook wb = null;

            try
            {
                // Turned off before SaveAs so that replacing an existing file does not stop on a
                // prompt.
                rxlApp.DisplayAlerts = false;

                // Excel opens the tab-separated file as a workbook, and its first worksheet
                // receives the file's rows.
                wb = rxlApp.Workbooks._Open(tsvFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, false, Type.Missing, Type.Missing, false);

                ExcelApp.Worksheet ws = (ExcelApp.Worksheet)rxlApp.Worksheets.Item[1];
                ws.Name = "DALVIRIA Report";
                // Saving under the new path and format writes the converted file; the
                // tab-separated source is left as it was.
                wb.SaveAs(filePath, excelFormat, Type.Missing, Type.Missing, Type.Missing, Type.Missing, ExcelApp.XlSaveAsAccessMode.xlNoChange, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing);
                wb.Saved = true;
            }
            catch (Exception ex)
            {
                // Errors are passed to the shared exception handler instead of reaching the
                // caller, and the workbook is marked saved so closing it below does not prompt.
                ILCException.HandleException(ex);
                if (wb != null)
                {
                    wb.Saved = true;
                }
            }
            finally
            {
                int excelHwnd = rxlApp.Hwnd;
                rxlApp.Workbooks.Close();
                rxlApp.Quit();
                rxlApp = null;

                if (excelHwnd > 0)
                {
                    KillProcess(excelHwnd);
                }
            }
        }

        /// <summary>
        /// The IsEmptyColumn.
        /// </summary>
        /// <param name="cfName">The cfName<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsEmptyColumn(string cfName)
        {
            // True only for the exact names F1 through F100; "F101", "F0" and "f1" all return
            // false.
            for (int i = 1; i < 101; i++)
            {
                if (cfName == ("F" + i.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The ResolveDoubleQuotes.
        /// </summary>
        /// <param name="strValue">The strValue<see cref="string"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ResolveDoubleQuotes(string strValue)
        {
            // Wraps the value in double quotes and doubles quotes depending on where they occur;
            // for example abc becomes "abc" and a"b becomes "a""b".
            string resolvedValue = string.Empty;
            if (strValue.StartsWith("\"") && strValue.EndsWith("\""))
            {
                // A value that already starts and ends with a quote gains two quotes on each side,
                // so "abc" becomes """abc""" and its inner quotes are left as they are.
                resolvedValue += "\"\"" + strValue + "\"\"";
            }
            else if (strValue.StartsWith("\""))
            {
                // A leading quote only: "ab becomes """ab".
                resolvedValue += "\"\"" + strValue + "\"";
            }
            else if (strValue.EndsWith("\""))
            {
                resolvedValue += "\"" + strValue + "\"\"";
            }
            else if (strValue.IndexOf("\"") >= 0)
            {
                // Quotes occur only inside the value: each is doubled before the value is wrapped.
                // An empty string falls through to the last branch and becomes "".
                resolvedValue += "\"" + strValue.Replace("\"", "\"\"") + "\"";
            }
            else
            {
                resolvedValue += "\"" + strValue + "\"";
            }

            return resolvedValue;
        }

        /// <summary>
        /// The IsFileLocked.
        /// </summary>
        /// <param name="filepath">The filepath<see cref="string"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsFileLocked(string filepath)
        {
            FileStream stream = null;
            FileInfo file = new System.IO.FileInfo(filepath);
            try
            {
                // Asks for read-write access with FileShare.None, which fails with an IOException
                // while any other handle is open on the file.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                // FileNotFoundException is a subclass of IOException, so a missing file also
                // reports true; other exceptions, such as access denied, reach the caller.
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            return false;
        }

        /// <summary>
        /// The IsOffice64.
        /// </summary>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool IsOffice64()
        {
            // Starts Excel only to read its ProductCode; the finally block quits and ends that
            // instance after either return.
            ExcelApp.Application xlApp = new ExcelApp.ApplicationClass();

            try
            {
                // Only the single character at index 20 of the product code is compared with "1";
                // a code shorter than 21 characters throws inside the try and the method returns
                // false.
                if (string.Equals("1", xlApp.ProductCode.Substring(20, 1), StringComparison.InvariantCulture))
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                int excelHwnd = xlApp.Hwnd;
                xlApp.Workbooks.Close();
                xlApp.Quit();
                xlApp = null;

                if (excelHwnd > 0)
                {
                    KillProcess(excelHwnd);
                }
            }
        }
    }
}
