/*
 * Wraps Aspose.Cells for the workbook tasks this library needs: listing sheet names, reading one
 * sheet into a DataSet, finding where a header text sits, checking for a password, and writing
 * workbooks from TSV text, a DataTable or header lines. Most readers share one pattern:
 * GetFileToUse may copy a long-path input to a short temporary path, the workbook is loaded from
 * that path, and a finally block calls DeleteTempFile. Writers go through SaveLongPathWorkbook,
 * which saves to a temporary path first when the target path is too long. The static constructor
 * sets the license before any member runs, and the sheet reader calls back into ExcelHelper to
 * trim empty rows.
 */
namespace ExcelOperations
{
    using Aspose.Cells;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using File = Lanvivio.Common.Utilities.LongPaths.File;
    using Path = Lanvivio.Common.Utilities.LongPaths.Path;

    /// <summary>
    /// The excel aspose helper.
    /// </summary>
    internal class ExcelAsposeHelper
    {
        /// <summary>
        /// Initializes static members of the <see cref="ExcelAsposeHelper"/> class.
        /// </summary>
        static ExcelAsposeHelper()
        {
            // The runtime runs a static constructor once, before the first use of any member, so
            // the license is set before any workbook is opened or created here.
            License excelLicense = new License();
            excelLicense.SetLicense("Aspose.Total.lic");
        }

        /// <summary>
        /// The get excel sheet names aspose.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        /// <returns>
        /// The <see cref="string[]"/>.
        /// </returns>
        internal static string[] GetExcelSheetNamesAspose(string excelFile)
        {
            // The flag starts false because GetFileToUse only ever sets it to true; the finally
            // block uses it to decide whether a temporary copy must be deleted.
            bool isTempfile = false;
            string fileToUse = GetFileToUse(excelFile, ref isTempfile);
            List<string> excelSheetNames = new List<string>();
            try
            {
                // The format is checked before the workbook is loaded, so an unrecognised file
                // fails here with NotSupportedException and is never opened as a workbook.
                FileFormatInfo fileFormatInfo = FileFormatUtil.DetectFileFormat(fileToUse);
                // Both the Unknown format type and the raw value 255 are rejected.
                if (fileFormatInfo.FileFormatType == FileFormatType.Unknown || (int)fileFormatInfo.FileFormatType == 255)
                {
                    throw new NotSupportedException();
                }

                try
                {
                    Workbook workbook = new Workbook(fileToUse);
                    foreach (Worksheet sheet in workbook.Worksheets)
                    {
                        excelSheetNames.Add(sheet.Name);
                    }
                }
                catch (Exception ex)
                {
                    // Load failures are handed to the shared exception handler first and then
                    // thrown again, so the caller still receives the exception.
                    ILCException.HandleException(ex);
                    throw ex;
                }

                // The names come out in the workbook's sheet order; the finally block runs after
                // this array is built, so the temporary copy is still in place while the workbook
                // is read.
                return excelSheetNames.ToArray();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    // Deletion uses the caller's original path as well as the copy's path;
                    // DeleteTempFile removes the copy only when the two paths differ.
                    DeleteTempFile(excelFile, fileToUse);
                }
            }
        }

        /// <summary>
        /// The get excel field name aspose.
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
        internal static string GetExcelFieldNameAspose(string filePath, string selectedSheet, string columnIdentifier)
        {
            bool isTempfile = false;
            string fileToUse = GetFileToUse(filePath, ref isTempfile);
            string uniqueExcelField = null;
            try
            {
                Workbook wbExport = new Workbook(fileToUse);
                // A trailing "$" is removed, so "Sheet1$" and "Sheet1" select the same sheet; the
                // same trimming is repeated in the other methods that take a sheet name.
                if (!string.IsNullOrEmpty(selectedSheet) && selectedSheet.Length > 0 && selectedSheet.EndsWith("$"))
                {
                    selectedSheet = selectedSheet.Remove(selectedSheet.Length - 1);
                }

                // If no sheet has this name the lookup gives null, the block below is skipped and
                // the method returns null.
                Worksheet worksheet = wbExport.Worksheets[selectedSheet];
                if (worksheet != null)
                {
                    Cells cells = worksheet.Cells;
                    // Blank rows and columns are deleted only in the loaded copy, which is never
                    // saved, so the cell name in columnIdentifier is read against the compacted
                    // layout rather than the file as stored.
                    cells.DeleteBlankRows();
                    cells.DeleteBlankColumns();
                    int column = cells[columnIdentifier].Column;
                    // The zero-based column index becomes a column letter name; for example a cell
                    // found in index 1 yields "B".
                    uniqueExcelField = CellsHelper.ColumnIndexToName(column);
                }

                return uniqueExcelField;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    DeleteTempFile(filePath, fileToUse);
                }
            }
        }

        /// <summary>
        /// The find column header in worksheet aspose.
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
        internal static string FindColumnHeaderInWorksheetAspose(
            string filePath, string selectedSheet, DataColumnCollection columnCollection, ref long dsFirstColumnDifference, ref string uniqueExcelField)
        {
            bool isTempfile = false;
            string fileToUse = GetFileToUse(filePath, ref isTempfile);
            // An empty string is the "not found" result; it is returned unchanged when the column
            // collection is empty or no sheet matches.
            string excelColumn = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(selectedSheet) && selectedSheet.Length > 0 && selectedSheet.EndsWith("$"))
                {
                    selectedSheet = selectedSheet.Remove(selectedSheet.Length - 1);
                }

                if (columnCollection != null && columnCollection.Count > 0)
                {
                    Workbook workbook = new Workbook(fileToUse);
                    if (workbook != null && workbook.Worksheets != null)
                    {
                        foreach (Worksheet worksheet in workbook.Worksheets)
                        {
                            // Sheet names are compared ignoring case, and the break after this
                            // block stops at the first sheet that matches.
                            if (worksheet != null && string.Compare(worksheet.Name, selectedSheet, true) == 0)
                            {
                                // The top-left cell is checked first because an exact match there
                                // yields the fixed result "R1C1" without a search.
                                Cell firstCell = worksheet.Cells[0, 0];
                                foreach (DataColumn dataColumn in columnCollection)
                                {
                                    if (dataColumn != null)
                                    {
                                        // This test is an exact match ignoring case, while the
                                        // search below also accepts a cell that merely contains
                                        // the column name.
                                        if (firstCell != null && string.Compare(firstCell.StringValue, dataColumn.ColumnName, true) == 0)
                                        {
                                            excelColumn = "R1C1";
                                        }
                                        else
                                        {
                                            FindOptions options = new FindOptions();
                                            options.CaseSensitive = false;
                                            options.LookAtType = LookAtType.Contains;
                                            options.LookInType = LookInType.Values;
                                            // Find returns the first cell whose value contains the
                                            // name, ignoring case, or null when none does.
                                            Cell cellheader = worksheet.Cells.Find(dataColumn.ColumnName, null, options);
                                            if (cellheader != null)
                                            {
                                                // Row and column are zero-based, so a cell at row 2,
                                                // column 3 becomes "R3C4".
                                                excelColumn = "R" + (cellheader.Row + 1) + "C" + (cellheader.Column + 1);
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(excelColumn))
                                        {
                                            // The first data column that is found wins: its name
                                            // is returned through uniqueExcelField and the loop
                                            // stops, so later columns are not checked.
                                            uniqueExcelField = dataColumn.ColumnName;
                                            break;
                                        }
                                        else
                                        {
                                            // Each column tried without a hit adds one to the
                                            // caller's value rather than resetting it; with a
                                            // starting value of 0 and a hit on the third column,
                                            // it ends at 2.
                                            dsFirstColumnDifference = dsFirstColumnDifference + 1;
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                }

                return excelColumn;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    DeleteTempFile(filePath, fileToUse);
                }
            }
        }

        /// <summary>
        /// The is file password protected aspose.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal static bool IsFilePasswordProtectedAspose(string filePath)
        {
            bool isTempfile = false;
            string fileToUse = GetFileToUse(filePath, ref isTempfile);
            bool isPasswordProtected = false;
            try
            {
                // Loading the workbook is the whole test; nothing is read from it.
                Workbook workbook = new Workbook(fileToUse);
            }
            catch (Exception ex)
            {
                // Only an exception whose message is exactly "Invalid password" counts as
                // protection; any other load failure is swallowed and the method returns false.
                if (ex.Message == "Invalid password")
                {
                    isPasswordProtected = true;
                }
            }
            finally
            {
                if (isTempfile)
                {
                    DeleteTempFile(filePath, fileToUse);
                }
            }

            return isPasswordProtected;
        }

        /// <summary>
        /// The convert ts vto excel aspose.
        /// </summary>
        /// <param name="tsvFileName">
        /// The tsv file name.
        /// </param>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        internal static void ConvertTSVtoExcelAspose(string tsvFileName, string filePath)
        {
            bool isTempfile = false;
            // Only the input may be copied to a temporary path; the output path is handled by
            // SaveLongPathWorkbook.
            string fileToUse = GetFileToUse(tsvFileName, ref isTempfile);

            Workbook workbook = null;
            try
            {
                try
                {
                    // The first attempt lets the library detect the format; the fallbacks below
                    // run only on CellsException, and any other exception type skips them.
                    workbook = new Workbook(fileToUse);
                }
                catch (CellsException)
                {
                    // Second attempt reads the file as tab-delimited text.
                    LoadOptions loadOption = new LoadOptions(LoadFormat.TabDelimited);
                    try
                    {
                        workbook = new Workbook(fileToUse, loadOption);
                    }
                    catch (CellsException)
                    {
                        // Third attempt reads it as CSV; if this also fails the exception
                        // propagates to the caller.
                        loadOption = new LoadOptions(LoadFormat.Csv);
                        workbook = new Workbook(fileToUse, loadOption);
                    }
                }

                if (workbook != null)
                {
                    // The output format follows the target's extension, compared ignoring case:
                    // ".xlsx" saves as Xlsx, ".xls" as the Excel 97-2003 format, and any other
                    // extension writes no file and raises no error.
                    string extension = Path.GetExtension(filePath);
                    if (string.Compare(extension, ".xlsx", true) == 0)
                    {
                        SaveLongPathWorkbook(filePath, workbook, SaveFormat.Xlsx);
                    }
                    else if (string.Compare(extension, ".xls", true) == 0)
                    {
                        SaveLongPathWorkbook(filePath, workbook, SaveFormat.Excel97To2003);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    // The temporary copy is identified from the input file name, not the output
                    // path.
                    DeleteTempFile(tsvFileName, fileToUse);
                }
            }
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
        internal static void ConvertDataTableToXlsx(DataTable dataTable, string filePath)
        {
            // A null table writes no file and raises no error.
            if (dataTable != null)
            {
                Workbook workbook = new Workbook(FileFormatType.Xlsx);
                if (workbook != null && workbook.Worksheets != null && workbook.Worksheets.Count > 0)
                {
                    // A new workbook starts with a default sheet; removing it leaves the sheet
                    // added next, named after the table, as the only sheet.
                    workbook.Worksheets.RemoveAt(0);
                }

                if (workbook != null)
                {
                    Worksheet worksheet = workbook.Worksheets.Add(dataTable.TableName);
                    if (worksheet != null)
                    {
                        ImportTableOptions importOptions = new ImportTableOptions();
                        // With field names shown, the column names form the first row at A1 and
                        // the table rows follow from the second row.
                        importOptions.IsFieldNameShown = true;
                        worksheet.Cells.ImportData(dataTable, 0, 0, importOptions);
                    }

                    // This overload passes no explicit save format, unlike the TSV conversion.
                    SaveLongPathWorkbook(filePath, workbook);
                }
            }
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
        internal static void CreateXLSXFile(string filePath, List<string> headers, string sheetName)
        {
            // An empty or null path writes nothing.
            if (!string.IsNullOrEmpty(filePath))
            {
                Workbook workbook = new Workbook(FileFormatType.Xlsx);
                if (workbook != null && workbook.Worksheets != null && workbook.Worksheets.Count > 0)
                {
                    workbook.Worksheets.RemoveAt(0);
                }

                if (workbook != null)
                {
                    // The sheet is added even when headers is null or empty, so the file is then
                    // saved with one blank sheet named sheetName.
                    Worksheet worksheet = workbook.Worksheets.Add(sheetName);
                    if (worksheet != null && headers != null && headers.Count > 0)
                    {
                        for (int i = 0; i < headers.Count; i++)
                        {
                            // A null or empty entry becomes an empty string, which Split turns
                            // into one empty cell in column A for that row.
                            string headerText = string.Empty;
                            if (!string.IsNullOrEmpty(headers[i]))
                            {
                                headerText = headers[i];
                            }

                            // Each entry becomes one row and its tab-separated parts fill the
                            // columns; for ["Id\tName", "x"] this sets A1="Id", B1="Name" and
                            // A2="x".
                            string[] columns = headerText.Split('\t');
                            if (columns != null && columns.Length > 0)
                            {
                                for (int j = 0; j < columns.Length; j++)
                                {
                                    worksheet.Cells[i, j].Value = columns[j];
                                }
                            }
                        }
                    }

                    SaveLongPathWorkbook(filePath, workbook);
                }
            }
        }

        /// <summary>
        /// The open workbook.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        internal static void OpenWorkbook(string excelFile)
        {
            bool isTempfile = false;
            string fileToUse = GetFileToUse(excelFile, ref isTempfile);
            try
            {
                // Loading is the validation: any load failure propagates to the caller, and
                // nothing is kept once the temporary copy is cleaned up.
                Workbook workbook = new Workbook(fileToUse);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    DeleteTempFile(excelFile, fileToUse);
                }
            }
        }

        /// <summary>
        /// Converts excel sheet to datatable
        /// </summary>
        /// <param name="excelFile"> Excel file</param>
        /// <param name="sheetName">selected sheetname</param>
        /// <returns></returns>
        internal static DataSet GetExcelSheetDataSetAspose(string excelFile, string sheetName)
        {
            bool isTempfile = false;
            string fileToUse = GetFileToUse(excelFile, ref isTempfile);
            // The result starts empty and gains at most one table, so callers see zero tables when
            // no sheet of that name exists.
            DataSet dataSet = new DataSet();
            try
            {
                if (!string.IsNullOrEmpty(sheetName) && sheetName.Length > 0 && sheetName.EndsWith("$"))
                {
                    sheetName = sheetName.Remove(sheetName.Length - 1);
                }

                // This load only confirms that the sheet exists; GenerateDataTable loads the file
                // again on its own to build the table.
                Workbook workbook = new Workbook(fileToUse);
                if (workbook != null && workbook.Worksheets != null)
                {
                    foreach (Worksheet worksheet in workbook.Worksheets)
                    {
                        if (worksheet != null && string.Compare(worksheet.Name, sheetName, true) == 0)
                        {
                            // The possibly temporary path is passed on, so the table is built
                            // before the finally block deletes the copy.
                            DataTable table = GenerateDataTable(fileToUse, sheetName);
                            if (table != null)
                            {
                                dataSet.Tables.Add(table);
                            }

                            break;
                        }
                    }
                }

                // Empty rows at the top and bottom of the first table are trimmed by ExcelHelper
                // before the DataSet is returned.
                dataSet = ExcelHelper.ExcelHelper.RemoveEmptyLeadingTrailingRows(dataSet);
                return dataSet;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempfile)
                {
                    DeleteTempFile(excelFile, fileToUse);
                }
            }
        }

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// The save long path workbook.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="workbook">
        /// The workbook.
        /// </param>
        /// <param name="format">
        /// The format.
        /// </param>
        private static void SaveLongPathWorkbook(string filePath, Workbook workbook, SaveFormat format)
        {
            if (IsLongFilePath(filePath))
            {
                // When the target path is over the limit, the workbook is saved under a short
                // temporary name first and then moved to the long path with the long-path file
                // helpers.
                string saveFilePath = GetTempFilePath(Path.GetExtension(filePath));
                workbook.Save(saveFilePath, format);
                MoveFile(saveFilePath, filePath);
            }
            else
            {
                workbook.Save(filePath, format);
            }
        }

        /// <summary>
        /// The save long path workbook.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <param name="workbook">
        /// The workbook.
        /// </param>
        private static void SaveLongPathWorkbook(string filePath, Workbook workbook)
        {
            if (IsLongFilePath(filePath))
            {
                string saveFilePath = GetTempFilePath(Path.GetExtension(filePath));
                // Same long-path handling as the overload above, but saved without an explicit
                // format.
                workbook.Save(saveFilePath);
                MoveFile(saveFilePath, filePath);
            }
            else
            {
                workbook.Save(filePath);
            }
        }

        /// <summary>
        /// The get file to use.
        /// </summary>
        /// <param name="sourceFile">
        /// The source file.
        /// </param>
        /// <param name="isTempFile">
        /// The is temp file.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string GetFileToUse(string sourceFile, ref bool isTempFile)
        {
            string fileToUse = sourceFile;
            // A copy is made only when the file exists and its path is over the limit; otherwise
            // the original path is returned and the flag is left as the caller set it.
            if (File.Exists(sourceFile) && IsLongFilePath(sourceFile))
            {
                isTempFile = true;
                // The copy keeps the source's extension, since the temporary name is built from
                // it.
                string tempFile = GetTempFilePath(Path.GetExtension(sourceFile));
                CopyFile(sourceFile, tempFile);
                fileToUse = tempFile;
            }

            return fileToUse;
        }

        /// <summary>
        /// The delete temp file.
        /// </summary>
        /// <param name="sourceFile">
        /// The source file.
        /// </param>
        /// <param name="fileToUse">
        /// The file to use.
        /// </param>
        private static void DeleteTempFile(string sourceFile, string fileToUse)
        {
            // Paths are compared ignoring case, so the original file is never deleted even if the
            // flag was set; a failed delete is ignored and leaves the copy in place.
            if (string.Compare(sourceFile, fileToUse, true) != 0)
            {
                try
                {
                    File.Delete(fileToUse);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The is long file path.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool IsLongFilePath(string filePath)
        {
            bool isLongPath = false;
            int ilkflimit = 218; // 218 is the limit with safe buffer
            // The limit comes from configuration and falls back to "218" when the setting is null;
            // a non-numeric value makes TryParse write 0, which the next check turns back into
            // 218.
            int.TryParse(BusinessConfiguration.GetConfigurationValue("MSExcelFileFolderPathLimit") != null ? BusinessConfiguration.GetConfigurationValue("MSExcelFileFolderPathLimit") : "218", out ilkflimit);
            // A zero or negative configured limit, for example "-5", is replaced by 218, so the
            // limit is always positive.
            if (ilkflimit <= 0)
            {
                ilkflimit = 218;
            }

            // The test is strictly greater than the limit: with the default, a 218-character path
            // is not long and a 219-character one is; null or empty paths are never long.
            if (!string.IsNullOrEmpty(filePath) && filePath.Length > ilkflimit)
            {
                isLongPath = true;
            }

            return isLongPath;
        }

        /// <summary>
        /// The get temp file path.
        /// </summary>
        /// <param name="extension">
        /// The extension.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string GetTempFilePath(string extension)
        {
            string fileName = string.Empty;
            string temp = Lanvivio.Common.Utilities.LongPaths.Path.GetTempPath();
            fileName = Lanvivio.Common.Utilities.LongPaths.Path.GetRandomFileName();
            // The random name's extension is replaced when it has one and the given extension
            // appended when it has none, so the temporary file ends with the caller's extension.
            if (Lanvivio.Common.Utilities.LongPaths.Path.HasExtension(fileName))
            {
                fileName = Lanvivio.Common.Utilities.LongPaths.Path.ChangeExtension(fileName, extension);
            }
            else
            {
                fileName = fileName + extension;
            }

            return Lanvivio.Common.Utilities.LongPaths.Path.Combine(temp, fileName);
        }

        /// <summary>
        /// The move file.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="destination">
        /// The destination.
        /// </param>
        private static void MoveFile(string source, string destination)
        {
            // When the source does not exist nothing is moved and no error is raised.
            if (File.Exists(source))
            {
                // An existing destination is deleted first and a failed delete is ignored, in
                // which case the move below may still fail and throw.
                if (File.Exists(destination))
                {
                    try
                    {
                        File.Delete(destination);
                    }
                    catch
                    {
                    }
                }

                File.Move(source, destination);
            }
        }

        /// <summary>
        /// The copy file.
        /// </summary>
        /// <param name="source">
        /// The source.
        /// </param>
        /// <param name="destination">
        /// The destination.
        /// </param>
        private static void CopyFile(string source, string destination)
        {
            // When the source does not exist nothing is copied, and the caller then goes on to use
            // a temporary path that was never written.
            if (File.Exists(source))
            {
                if (File.Exists(destination))
                {
                    try
                    {
                        File.Delete(destination);
                    }
                    catch
                    {
                    }
                }

                File.Copy(source, destination);
            }
        }

        /// <summary>
        /// The generate data table.
        /// </summary>
        /// <param name="excelFile">
        /// The excel file.
        /// </param>
        /// <param name="sheetName">
        /// The sheet name.
        /// </param>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        private static DataTable GenerateDataTable(string excelFile, string sheetName)
        {
            // Null is the result when the file does not exist; the caller then adds no table.
            DataTable dt = null;
            try
            {
                if (File.Exists(excelFile))
                {
                    if (!string.IsNullOrEmpty(sheetName) && sheetName.Length > 0 && sheetName.EndsWith("$"))
                    {
                        sheetName = sheetName.Remove(sheetName.Length - 1);
                    }

                    // The table is created before the sheet search, so a missing sheet gives an
                    // empty table with no columns rather than null.
                    dt = new DataTable();
                    Workbook workbook = new Workbook(excelFile);

                    Worksheet worksheet = null;
                    if (workbook != null && workbook.Worksheets != null)
                    {
                        foreach (Worksheet sheet in workbook.Worksheets)
                        {
                            if (sheet != null && string.Compare(sheet.Name, sheetName, true) == 0)
                            {
                                worksheet = sheet;
                                break;
                            }
                        }
                    }

                    if (worksheet != null)
                    {
                        // Blank columns are deleted only in memory, so empty columns between data
                        // columns do not become table columns.
                        worksheet.Cells.DeleteBlankColumns();
                        // The exported block starts at A1 and spans up to the last row and column
                        // that hold data; MaxDataRow and MaxDataColumn are zero-based, hence the
                        // +1 on each count.
                        object[,] dataArray = worksheet.Cells.ExportArray(0, 0, worksheet.Cells.MaxDataRow + 1, worksheet.Cells.MaxDataColumn + 1);
                        if (dataArray != null && dataArray.Length > 0)
                        {
                            bool isHeader = true;
                            // Both bounds are inclusive last indexes, which is why the loops below
                            // use <=.
                            int ubound = dataArray.GetUpperBound(0);
                            int column = dataArray.GetUpperBound(1);
                            for (int i = 0; i <= ubound; i++)
                            {
                                if (isHeader)
                                {
                                    // Empty rows are skipped only until the header is found; after
                                    // that every row, empty or not, becomes a data row.
                                    if (IsEmptyRow(dataArray, column, i))
                                    {
                                        continue;
                                    }

                                    for (int j = 0; j <= column; j++)
                                    {
                                        string item = string.Empty;
                                        if (dataArray[i, j] != null)
                                        {
                                            item = dataArray[i, j].ToString();
                                        }

                                        // The first non-empty row supplies the column names as
                                        // text; DataTable gives an empty name a default column
                                        // name and rejects a repeated name with an exception.
                                        dt.Columns.Add(item);
                                    }

                                    // For rows [empty, ("Id","Name"), ("1","A"), empty], the
                                    // columns become Id and Name and the data rows are ("1","A")
                                    // and ("",""), the last one being trimmed later by the caller.
                                    isHeader = false;
                                }
                                else if (!isHeader)
                                {
                                    DataRow dataRow = dt.NewRow();
                                    for (int j = 0; j <= column; j++)
                                    {
                                        string item = string.Empty;
                                        if (dataArray[i, j] != null)
                                        {
                                            item = dataArray[i, j].ToString();
                                        }

                                        // Every value is stored as text, and null cells become
                                        // empty strings, so the table never holds DBNull from this
                                        // loop.
                                        dataRow[j] = item;
                                    }

                                    dt.Rows.Add(dataRow);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are passed to the shared exception handler and then thrown again to the
                // caller.
                ILCException.HandleException(ex);
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// The is empty row.
        /// </summary>
        /// <param name="dataArray">
        /// The data array.
        /// </param>
        /// <param name="ubound">
        /// The ubound.
        /// </param>
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool IsEmptyRow(object[,] dataArray, int ubound, int rowIndex)
        {
            // A null or empty array counts as an empty row.
            bool isEmpty = true;
            if (dataArray != null && dataArray.Length > 0)
            {
                // Here ubound is the last column index, not a row count, so every cell of the row
                // is checked.
                for (int i = 0; i <= ubound; i++)
                {
                    // A cell whose text is only spaces counts as non-empty here, since only null
                    // and zero-length text are treated as empty.
                    if (dataArray[rowIndex, i] != null && !string.IsNullOrEmpty(dataArray[rowIndex, i].ToString()))
                    {
                        isEmpty = false;
                        break;
                    }
                }
            }

            return isEmpty;
        }

        #endregion
    }
}
