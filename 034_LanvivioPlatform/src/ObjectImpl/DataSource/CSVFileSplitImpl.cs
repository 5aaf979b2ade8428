/*
 * Loads a comma-separated file into a DataSet and works out where its header line and data lines
 * sit, so a file source can be checked before import. CSVHelper does the reading. GetDataSet
 * queries the file through the OLE DB text driver and falls back to a regex parser when the driver
 * returns no columns. FindColumnHeaders rescans the raw text to find the line that holds the
 * column names. CSVFileSource calls these from UpdateDataFilePath or UpdateDataFilePathV2, turns
 * the found position into ColumnHeaderRow, FirstRowToImport and LastRow, and then runs
 * ValidateDataFile. UpdateColumnHeaderRow relies on the dataSet and header offset left by one of
 * those loads.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.Utilities;
using Microsoft.VisualBasic.FileIO;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Task = Lanvivio.Common.BusinessObject.Interface.IJob;
using System.Data.OleDb;
using System.Data;
using System.Text;

namespace Lanvivio.Platform.ObjectImpl.DataSource
{
    /// <summary>
    /// Static helpers for reading the file. RemoveEmptyRows and RepairColumnNames assume Tables[0]
    /// exists and only touch that table.
    /// </summary>
    public class CSVHelper
    {
        /// <summary>
        /// Returns the file's rows as Tables[0] with blank rows removed. Any failure inside the try
        /// is rethrown as NotSupportedException, which UpdateDataFilePath turns into an error code.
        /// This includes a fallback parse that finds no columns: ParseCSVFile then returns null and
        /// the next call throws.
        /// </summary>
        internal static DataSet GetDataSet(string filePath, int rowNo)
        {
            DataSet ds = new DataSet();
            // Opened before the try, so a provider failure raises GetConnection's
            // NotSupportedException directly and the finally block is not reached with a null
            // connection.
            OleDbConnection conn = GetConnection(filePath);
            try
            {
                Lanvivio.Common.Utilities.LongPaths.FileInfo fi = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filePath);
                // The text driver exposes each file in the connected directory as a table named
                // after the file, so the file name is the table name. Any ] in it is doubled to
                // keep the bracketed identifier intact.
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM [" + fi.Name.Replace("]", "]]") + "]", conn);
                OleDbDataAdapter adapter = new OleDbDataAdapter();
                adapter.SelectCommand = cmd;
                adapter.Fill(ds);

                // A table with no columns means the driver could not lay the file out. The raw
                // text is then parsed instead, which gives col000-style columns that
                // RepairColumnNames renames from the first non-blank line.
                if (ds.Tables.Count > 0 && ds.Tables[0].Columns.Count == 0)
                {
                    ds = ParseCSVFile(filePath);
                    ds = RemoveEmptyRows(ds);
                    ds = RepairColumnNames(ds);
                }
                // Runs for the driver result as well, so every returned row has at least one
                // non-blank cell.
                ds = RemoveEmptyRows(ds);
            }
            catch (Exception)
            {
                throw new System.NotSupportedException();
            }
            finally
            {
                conn.Close();
            }

            return ds;
        }
        /// <summary>
        /// Promotes the first row with a non-blank cell to column names and deletes it, along with
        /// any blank rows before it. i never advances: a removed blank row lets the next one move
        /// into slot i, and the loop stops at the first non-blank row. Blank cells keep their old
        /// name, so a row Name, empty, Age over col000..col002 gives columns Name, col001, Age. A
        /// repeated value in that row makes the rename throw, since DataTable column names must be
        /// unique.
        /// </summary>
        internal static DataSet RepairColumnNames(DataSet ds)
        {
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; )
            {
                int j;
                j = ds.Tables[0].Columns.Count;
                bool RemoveRow = true;
                DataRow row = ds.Tables[0].Rows[i];
                while (--j >= 0)
                {
                    if (ds.Tables[0].Rows[i][j].ToString().Trim() != string.Empty)
                    {
                        RemoveRow = false;
                        break;
                    }
                }
                if (RemoveRow)
                {
                    ds.Tables[0].Rows.RemoveAt(i);
                }
                else
                {
                    j = ds.Tables[0].Columns.Count;
                    while (--j >= 0)
                    {
                        if (row[j].ToString().Trim() != string.Empty)
                            ds.Tables[0].Columns[j].ColumnName = row[j].ToString().Trim();
                    }
                    // The header row is dropped so it is not imported as data, and break ends the
                    // method after this first non-blank row.
                    ds.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
            return ds;
        }
        /// <summary>
        /// Deletes every row of Tables[0] whose cells are all empty or whitespace after ToString,
        /// which also covers DBNull cells. The index only moves on when a row is kept, because
        /// RemoveAt shifts the next row into the same position. A table with no rows is returned
        /// unchanged.
        /// </summary>
        public static DataSet RemoveEmptyRows(DataSet ds)
        {
            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; )
            {
                int j;
                j = ds.Tables[0].Columns.Count;
                bool RemoveRow = true;
                while (--j >= 0)
                {
                    if (ds.Tables[0].Rows[i][j].ToString().Trim() != string.Empty)
                    {
                        RemoveRow = false;
                        break;
                    }
                }
                if (RemoveRow)
                {
                    ds.Tables[0].Rows.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            return ds;
        }
        /// <summary>
        /// Returns null when there is no table or it has no rows. rowNo 0 returns the current
        /// column names. Any other value is a 1-based data row whose cells become the headers, with
        /// blank or null cells named by position, so a row Id, empty, Qty gives Id, F2, Qty. A
        /// rowNo past the last row throws from the row lookup.
        /// </summary>
        internal static string[] GetColumnHeaders(DataSet objDataset1, long rowNo)
        {
            string[] fields = null;

            if (objDataset1 != null
                && objDataset1.Tables.Count > 0
                && objDataset1.Tables[0] != null
                && objDataset1.Tables[0].Rows.Count > 0)
            {

                if (rowNo == 0)
                {
                    fields = new string[objDataset1.Tables[0].Columns.Count];
                    int i = 0;
                    foreach (DataColumn column in objDataset1.Tables[0].Columns)
                    {
                        fields[i] = column.ColumnName;
                        i++;
                    }
                }
                else
                {
                    // rowNo counts from 1, so rowNo 3 reads Rows[2].
                    DataRow row = objDataset1.Tables[0].Rows[Convert.ToInt32(rowNo - 1)];
                    fields = new string[row.ItemArray.Length];
                    int i = 0;
                    foreach (object value in row.ItemArray)
                    {
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            fields[i] = value.ToString();
                        }
                        else
                        {
                            fields[i] = "F" + (i + 1);
                        }
                        i++;
                    }
                }
            }
            return fields;
        }
        /// <summary>
        /// Scans the raw file for the first cell that exactly equals one of the given column names,
        /// and returns its position as "R&lt;row&gt;C&lt;col&gt;", both 1-based. For example, a
        /// match in the third cell of the second line gives "R2C3". The split is a plain comma
        /// split, so quoted commas shift the column count, and untrimmed spaces prevent a match.
        /// A cell enclosed in quotes is compared without them, with doubled quotes read as one.
        /// Null means no match or an IO failure.
        /// </summary>
        internal static string FindColumnHeaders(string dataFilePath, DataColumnCollection dataColumnCollection,
            ref long dsFirstColumnDifference, ref string uniqueExcelField)
        {
            try
            {
                #region Find out the first row which matches with the present columns

                int currentRow = 1;

                // The raw text is read with the system default encoding, apart from the DataSet,
                // so the row and column numbers refer to lines and comma pieces of the file
                // itself.
                StreamReader csvFile = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(dataFilePath, System.Text.Encoding.Default);
                string currentLineInFile = csvFile.ReadLine();

                //Loop to find out the column header. It will be done until the csv is read copleteley.
                while (!csvFile.EndOfStream)
                {
                    string[] currentFiledArray = currentLineInFile.Split(',');
                    int currentCol = 1;

                    foreach (string currentFiled in currentFiledArray)
                    {
                        string cellText = currentFiled.Length > 1 && currentFiled.StartsWith("\"") && currentFiled.EndsWith("\"")
                            ? currentFiled.Substring(1, currentFiled.Length - 2).Replace("\"\"", "\"") : currentFiled;
                        // Reset for every cell and raised once per non-matching column checked. On
                        // a match it therefore holds how many columns of the collection came
                        // before the matching one; both callers then overwrite it with the column
                        // number from the returned address.
                        dsFirstColumnDifference = 0;

                        foreach (DataColumn currentCheckCol in dataColumnCollection)
                        {
                            if (currentFiled != null && cellText == currentCheckCol.ColumnName)
                            {
                                // currentRow and currentCol are 1-based counters of file lines and
                                // comma-separated pieces.
                                string foundAddress = "R" + currentRow + "C" + currentCol;
                                if (!String.IsNullOrEmpty(foundAddress))
                                    uniqueExcelField = currentCheckCol.ColumnName;
                                csvFile.Close();
                                return foundAddress;
                            }
                            else
                            {
                                dsFirstColumnDifference++;
                            }
                        }
                        //For every column calculation increase the total column by 1
                        currentCol++;
                    }
                    currentLineInFile = csvFile.ReadLine();
                    currentRow++;
                }
                #endregion
            }
            catch (IOException ioError)
            {
                // Only IO and constraint errors are handled here, and they end with a null result;
                // other exceptions reach the caller.
                ILCException.HandleException((Exception)ioError);
            }
            catch (ConstraintException constraintException)
            {
                ILCException.HandleException((Exception)constraintException);
            }
            return null;
        }
        /// <summary>
        /// Returns an open connection whose Data Source is the file's directory, not the file, with
        /// the text driver set to read delimited files. Any failure, including a missing provider,
        /// becomes NotSupportedException, and ValidateDataFile relies on that type to set its error
        /// code. The caller must close the connection.
        /// </summary>
        internal static OleDbConnection GetConnection(string filePath)
        {
            OleDbConnection objConn = null;
            try
            {
                Lanvivio.Common.Utilities.LongPaths.FileInfo fi = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filePath);
                objConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" +
                                              "Data Source=" + fi.Directory.FullName + ";" +
                                              "Extended Properties='text;FMT=delimited'");
                objConn.Open();
            }
            catch
            {
                throw new System.NotSupportedException();
            }
            return objConn;
        }
        /// <summary>
        /// Reads the whole file and hands it to ParseCSV. A missing file is parsed as an empty
        /// string, which yields no columns, so the result is null rather than an empty set.
        /// </summary>
        public static DataSet ParseCSVFile(string path)
        {
            string strData = "";

            if (Lanvivio.Common.Utilities.LongPaths.File.Exists(path))
            {
                StreamReader sr = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(path);
                strData = sr.ReadToEnd();
                sr.Close();
            }

            DataSet dsResult = new DataSet();
            DataTable resultTable = new DataTable();
            resultTable = ParseCSV(strData);
            if (resultTable != null)
            {
                dsResult.Tables.Add(resultTable);
            }
            else
            {
                return null;
            }
            return dsResult;
        }

        /// <summary>
        /// Method for parse csv string to datatable
        /// </summary>
        /// <param name="inputString">CSV string</param>
        /// <returns>data table</returns>
        public static DataTable ParseCSV(string inputString)
        {
            //Create the datatable
            DataTable dt = new DataTable();

            //Create a regular expression to parse the CSV string.
            Regex csvParser = new Regex(
            "((?<field>[^\",\\r\\n]+)|\"(?<field>([^\"]|\"\")+)\")(,|(?<rowbreak>\\r\\n|\\n|$))");

            //Create ArrayList to hold our constructed data
            ArrayList arrRIData = new ArrayList();

            //Create ArrayList instance of our contructed data
            ArrayList arrRIFinalData = new ArrayList();

            int colCount = 0;
            int maxColCount = 0;
            string rowBreak = "";
            string field = "";

            // Each match is one field plus its terminator: a comma, a line break, or the end of
            // the input. A field is either an unquoted run without commas, quotes or line breaks,
            // or a quoted run in which doubled quotes stand for one quote. Empty fields do not
            // match, so a line a,,c yields the two values a and c in the first two columns.
            foreach (Match m in csvParser.Matches(inputString))
            {
                field = m.Result("${field}").Replace("\"\"", "\"");
                // The end-of-input alternative matches with zero length. The last field of text
                // that lacks a trailing newline therefore gives an empty rowbreak, and its row is
                // only stored by the check after the loop.
                rowBreak = m.Result("${rowbreak}");

                if (field.Length > 0)
                {
                    arrRIData.Add(field);
                    colCount++;
                }

                //When we find a rowbreak, that means the
                //previous field was the last one for that
                //row, so store the row, then create a new
                //one.
                if (rowBreak.Length > 0)
                {
                    // Rows are kept as object arrays of differing lengths, and the longest one
                    // decides the column count.
                    arrRIFinalData.Add(arrRIData.ToArray());

                    //Create a new row object for our 
                    //ArrayList
                    arrRIData = new ArrayList();

                    //Keep track of the maximum number of columns
                    //we've come across.
                    if (colCount > maxColCount) maxColCount = colCount;
                    colCount = 0;
                }
            }
            //End of the for each loop

            //If the last line is not in correct format but no error should be thrown
            if (rowBreak.Length == 0)
            {
                // Stores the pending row when the input did not end with a line break. For empty
                // input this adds an empty row, the table then has no columns, and null is
                // returned.
                arrRIFinalData.Add(arrRIData.ToArray());
                if (colCount > maxColCount) maxColCount = colCount;
            }

            // Columns are named col000, col001 and so on, and RepairColumnNames replaces these
            // names when a header line is found.
            for (int I = 0; I < maxColCount; I++)
                dt.Columns.Add(string.Format("col{0:000}", I));

            //loop through the ArrayList, populating 
            //our datatable.
            Array dataArray1 = arrRIFinalData.ToArray();
            for (int i = 0; i < dataArray1.Length; i++)
            {
                DataRow dr = dt.NewRow();
                Array dataArray2 = (Array)dataArray1.GetValue(i);
                // Rows shorter than maxColCount leave their trailing cells as DBNull.
                for (int j = 0; j < dataArray2.Length; j++)
                {
                    dr[j] = dataArray2.GetValue(j);
                }
                dt.Rows.Add(dr);
            }
            // No columns means no field was found anywhere, which GetDataSet surfaces as
            // NotSupportedException.
            if (dt.Columns.Count == 0)
                return null;

            //return the datatable we've created.
            return dt;
        }
    }
    /// <summary>
    /// File source for a comma-separated data file. A load method fills the inherited dataSet and
    /// sets the header line, first import line and last line as 1-based file line numbers.
    /// dsColumnHeaderDifference holds the header line number and converts between file lines and
    /// DataSet rows.
    /// </summary>
    public class CSVFileSource : AbstractFileSource, ICSVFileSource
    {
        AbstractWorkspace workspace;
        string address;
        bool InvalidColumnHeader;
        public CSVFileSource()
        {
            
        }
        public CSVFileSource(AbstractWorkspace workspace)
        {
            this.workspace = workspace;
        }
        
        public Lanvivio.Common.BusinessObject.Interface.DataSource.CSVType TypeOfCSV
        {
            set { throw new System.NotImplementedException(); }
        }
        /// <summary>
        /// Loads the file with TextFieldParser, which handles quoted fields, instead of the OLE DB
        /// driver. The first record with fields gives the column names and later records fill rows
        /// by position. A record longer than the header, or a repeated header name, throws and the
        /// call fails. The result is Success only when ValidateDataFile passes. Errors go to the
        /// exception handler without setting ErrorCode.
        /// </summary>
        public override WSBResponse UpdateDataFilePathV2(string filePath)
        {
            WSBResponse response = new WSBResponse() { MainResponse = Response.Failure };
            InvalidColumnHeader = false;
            try
            {
                // Replaced before the existence check, so a missing file leaves an empty dataSet
                // with no data from an earlier load, and Failure is returned.
                dataSet = new DataSet();
                System.Data.DataTable resultTable = new System.Data.DataTable();
                if (Lanvivio.Common.Utilities.LongPaths.File.Exists(filePath))
                {
                    using (var parser = new TextFieldParser(filePath))
                    {
                        parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                        parser.SetDelimiters(",");
                        bool isFirstRow = true;
                        int line = 0;
                        while (!parser.EndOfData)
                        {
                            line = line + 1;
                            //Processing row
                            string[] fields = parser.ReadFields();
                            // Records without fields are skipped and cannot become the header.
                            if (fields == null || fields.Length <= 0) continue;
                            if (isFirstRow)
                            {
                                #region column header
                                foreach (string cols in fields)
                                {
                                    resultTable.Columns.Add(cols);
                                }
                                #endregion
                                isFirstRow = false;
                            }
                            else
                            {
                                #region records
                                int colCount = 0;
                                var dataRow = resultTable.NewRow();
                                foreach (string columns in fields)
                                {
                                    //Processing column
                                    dataRow[colCount] = columns;
                                    colCount = colCount + 1;
                                }
                                resultTable.Rows.Add(dataRow);
                                #endregion
                            }

                        }
                        dataSet.Tables.Add(resultTable);
                        dataSet = CSVHelper.RemoveEmptyRows(dataSet);
                        // Index 0 takes the column names just created from the header record. Null
                        // here means no data rows remained, and the position fields below are then
                        // left as they were.
                        Headers = CSVHelper.GetColumnHeaders(dataSet, 0);
                        FilePath = filePath;
                        if (Headers != null && Headers.Length > 0)
                        {
                            string uniqueHeader = Headers[0];
                            if (dataSet != null && dataSet.Tables.Count > 0
                                && dataSet.Tables[0] != null
                                && dataSet.Tables[0].Rows.Count > 0)
                            {
                                LastRow = dataSet.Tables[0].Rows.Count;
                            }

                            dsFirstColumnDifference = 0;
                            // Looks up the parsed column names in the raw text to find the
                            // header's real line.
                            var foundAddress = CSVHelper.FindColumnHeaders(filePath, dataSet.Tables[0].Columns,
                                        ref dsFirstColumnDifference, ref uniqueHeader);
                            if (!String.IsNullOrEmpty(foundAddress)
                                && foundAddress.IndexOf('C') > 0)
                            {
                                ColumnHeaderRow = long.Parse(foundAddress.Substring(1, foundAddress.IndexOf('C') - 1));
                                dsColumnHeaderDifference = ColumnHeaderRow;
                                dsFirstColumnDifference = long.Parse(foundAddress.Substring(foundAddress.IndexOf('C') + 1));
                                FirstRowToImport = ColumnHeaderRow + 1;
                                String stringColNo = foundAddress.Substring(foundAddress.IndexOf('C') + 1);
                            }
                            else if (LastRow > 0)
                            {
                                ColumnHeaderRow = 1;
                                FirstRowToImport = 2;
                                dsColumnHeaderDifference = 1;
                                InvalidColumnHeader = true;
                            }

                            TotalRows = LastRow + dsColumnHeaderDifference;
                            LastRow = LastRow + dsColumnHeaderDifference;
                            TotalColumns = dataSet.Tables[0].Columns.Count;
                        }

                        #region data prepare
                        // Reads Context.currentContext.User, which must be set on the calling
                        // thread.
                        LanvivioFields = GetLanvivioFields(Context.currentContext.User.LanguagePreference, Workspace);
                        MatchFields();
                        if (ValidateDataFile())
                        {
                            response.MainResponse = Response.Success;
                        }
                        else
                        {
                            response.MainResponse = Response.Failure;
                        }
                        #endregion
                        // The object is marked dirty whether or not validation passed.
                        MarkDirty();
                    }
                }
             }
             catch (Exception ex)
             {
                ILCException.HandleException(ex);
             }
             return response;
        }
        /// <summary>
        /// Reads through CSVHelper.GetDataSet, then works out the header and row positions the same
        /// way UpdateDataFilePathV2 does. Only paths ending in .csv, in any letter case, are
        /// loaded; for others dataSet keeps whatever it held. An empty path returns Failure without
        /// touching any state.
        /// </summary>
        public override WSBResponse UpdateDataFilePath(string dataFilePath)
        {
            WSBResponse DAOResponse = new WSBResponse();
            DAOResponse.MainResponse = Response.Failure;
            ErrorCode = null;
            InvalidColumnHeader = false;
            try
            {
                if (!String.IsNullOrEmpty(dataFilePath))
                {
                    FilePath = dataFilePath;
                    if (dataFilePath.ToLower().EndsWith(".csv"))
                    {
                        dataSet = CSVHelper.GetDataSet(dataFilePath, 0);
                    }

                    originalExcelHeaders = null;
                    // Returns null when GetDataSet produced no rows, and the position fields then
                    // stay as they were.
                    Headers = CSVHelper.GetColumnHeaders(dataSet, 0);


                    if (Headers != null && Headers.Length > 0)
                    {
                        string uniqueHeader = Headers[0];
                        if (dataSet != null && dataSet.Tables.Count > 0
                            && dataSet.Tables[0] != null
                            && dataSet.Tables[0].Rows.Count > 0)
                        {
                            LastRow = dataSet.Tables[0].Rows.Count;
                        }

                        dsFirstColumnDifference = 0;
                        var foundAddress = CSVHelper.FindColumnHeaders(dataFilePath, dataSet.Tables[0].Columns,
                                    ref dsFirstColumnDifference, ref uniqueHeader);
                        if (!String.IsNullOrEmpty(foundAddress)
                            && foundAddress.IndexOf('C') > 0)
                        {
                            ColumnHeaderRow = long.Parse(foundAddress.Substring(1, foundAddress.IndexOf('C') - 1));
                            dsColumnHeaderDifference = ColumnHeaderRow;
                            dsFirstColumnDifference = long.Parse(foundAddress.Substring(foundAddress.IndexOf('C') + 1));
                            FirstRowToImport = ColumnHeaderRow + 1;
                            String stringColNo = foundAddress.Substring(foundAddress.IndexOf('C') + 1);
                        }
                        else if (LastRow > 0)
                        {
                            ColumnHeaderRow = 1;
                            FirstRowToImport = 2;
                            dsColumnHeaderDifference = 1;
                            InvalidColumnHeader = true;
                        }

                        // TotalRows and LastRow both count file lines up to the last data row,
                        // header line included.
                        TotalRows = LastRow + dsColumnHeaderDifference;
                        LastRow = LastRow + dsColumnHeaderDifference;
                        TotalColumns = dataSet.Tables[0].Columns.Count;
                    }

                    LanvivioFields = GetLanvivioFields(Context.currentContext.User.LanguagePreference, Workspace);
                    MatchFields();
                    if (ValidateDataFile())
                    {
                        DAOResponse.MainResponse = Response.Success;
                    }
                    else
                    {
                        DAOResponse.MainResponse = Response.Failure;
                    }
                    MarkDirty();
                }
            }
            catch(Exception ex)
            {
                ILCException.HandleException(ex);
                // Any load failure, including the NotSupportedException from GetDataSet, leaves
                // this code for ValidateDataFile's callers to show.
                ErrorCode = "FileSplit_DataFileUnableToLoad";
                MarkDirty();
            }
            return DAOResponse;
        }
        /// <summary>
        /// columnHeaderLineNo is a 1-based file line number. It must lie between the detected header
        /// line and the last data line, which is the DataSet row count plus the header offset.
        /// </summary>
        public override WSBResponse UpdateColumnHeaderRow(long columnHeaderLineNo)
        {

            WSBResponse UpdateColumnHeaderRowresponse = new WSBResponse();
            if (dataSet != null
                && dataSet.Tables.Count > 0
                && dataSet.Tables[0] != null
                && dataSet.Tables[0].Rows.Count + dsColumnHeaderDifference >= columnHeaderLineNo
                && columnHeaderLineNo > 0 && columnHeaderLineNo >= dsColumnHeaderDifference)
            {
                // Subtracting the header offset turns the file line into a data row number, so
                // GetColumnHeaders reads the chosen line. The detected header line passes 0, which
                // keeps the current column names.
                Headers = CSVHelper.GetColumnHeaders(dataSet, columnHeaderLineNo - dsColumnHeaderDifference);

                ColumnHeaderRow = columnHeaderLineNo;

                string uniqueHeader = this.Headers[0];
                
                #region New column names
                int nameIndex = 0;
                foreach (DataColumn column in dataSet.Tables[0].Columns)
                {
                    // Headers has one entry per column, so this renames each column in order. Two
                    // equal values in the chosen line make the rename throw, because DataTable
                    // column names must be unique.
                    column.ColumnName = Headers[nameIndex++];
                }
                #endregion
                if (columnHeaderLineNo + 1 <= (dataSet.Tables[0].Rows.Count + dsColumnHeaderDifference))
                {
                    firstRowToImport = columnHeaderLineNo + 1;
                }

                // Keeps LastRow from falling before the first import line.
                if (this.FirstRowToImport > this.LastRow)
                {
                    this.LastRow = this.FirstRowToImport;
                }

                MarkDirty();
                UpdateColumnHeaderRowresponse.MainResponse = Response.Success;
            }
            else
            {
                UpdateColumnHeaderRowresponse.MainResponse = Response.Failure;
            }
            return UpdateColumnHeaderRowresponse;
        }

        /// <summary>
        /// Copies the file path, positions, headers and field lists into a new instance, with dl
        /// set to true for the duration of the copy. The loaded dataSet, the header offset and the
        /// InvalidColumnHeader flag are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            CSVFileSource CSVFileSourceObject = new CSVFileSource();
            CSVFileSourceObject.ColumnHeaderRow = ColumnHeaderRow;
            CSVFileSourceObject.FilePath = FilePath;
            CSVFileSourceObject.Id = Id;
            CSVFileSourceObject.LastRow = LastRow;
            CSVFileSourceObject.Headers = Headers;
            CSVFileSourceObject.TotalColumns = TotalColumns;
            CSVFileSourceObject.TotalRows = TotalRows;
            CSVFileSourceObject.ErrorCode = ErrorCode;

            CSVFileSourceObject.FirstRowToImport = FirstRowToImport;
            CSVFileSourceObject.LanvivioFields = LanvivioFields;
            CSVFileSourceObject.MappingFields = MappingFields;

            dl = false;

            return CSVFileSourceObject;
        }

        public override string getDisplayName()
        {
            return FilePath;
        }

        public override System.ValueType DisplayStatus
        {
            get {return null; }
        }
        
        /// <summary>
        /// Runs every check in turn and returns true only when none of them set ErrorCode. Later
        /// checks overwrite earlier codes, so the last failing one is reported: an invalid position
        /// beats an invalid header, which beats an empty file, which beats a missing provider.
        /// Positions are valid when all are positive and header &lt; first import line &lt;= last
        /// line, for example 1, 2, 11.
        /// </summary>
        public bool ValidateDataFile()
        {
            ErrorCode = null;
            // validate Type of Datafile

            try
            {
                 
                // Opening a connection checks that the OLE DB text provider can read the file's
                // directory. Only NotSupportedException, which GetConnection raises on any
                // failure, is caught.
                CSVHelper.GetConnection(FilePath).Close();
            }
            catch (System.NotSupportedException)
            {
                ErrorCode = "FileSplit_ProviderNotSupportedException";
            }
            if ((Headers == null) || (Headers.Length == 0))
                ErrorCode = "FileSplit_DataFileEmpty";
            if (InvalidColumnHeader)
                ErrorCode = "DataSource_InvalidColumnHeader";

            if (String.IsNullOrEmpty(FilePath)
                || ColumnHeaderRow <= 0
                || LastRow <= 0
                || FirstRowToImport <= 0
                || ColumnHeaderRow >= FirstRowToImport
                || FirstRowToImport > LastRow)
                ErrorCode = "PM_InvalidFileSource";

            if (!String.IsNullOrEmpty(ErrorCode))
                return false;
            else
                return true;
        }
        
    }
}
