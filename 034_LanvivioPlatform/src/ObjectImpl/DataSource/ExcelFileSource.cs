using System;
using System.IO;
using System.Data;
using System.Runtime.InteropServices;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Platform.ObjectImpl.DataSource
{
    /// <summary>
    /// Spreadsheet data source for bulk import. Keeps the chosen sheet, the header row and the
    /// import row range, and turns load failures into ErrorCode values instead of letting them
    /// propagate.
    /// </summary>
    public class ExcelFileSource : AbstractFileSource, IExcelFileSource
    {
        #region Datamember

        private string selectedSheet;
        private string[] sheetList;
        private AbstractWorkspace workspace;
        private string address;
        private bool InvalidColumnHeader = false;

        #endregion

        #region Constructor


        public ExcelFileSource()
        {

        }

        public ExcelFileSource(AbstractWorkspace workspace)
        {
            this.workspace = workspace;
        }


        #endregion

        #region Clone

        /// <summary>
        /// Override the base method to provide an excel-specific implementation
        /// of BaseFileSource.
        /// </summary>
        /// <returns></returns>
        public override AbstractBusinessObject clone()
        {
            // The copy is built between markLoadStarted and markLoadComplete, so setting its
            // properties happens while this object is marked as loading.
            this.markLoadStarted();

            ExcelFileSource copy = new ExcelFileSource();

            copy.ColumnHeaderRow = ColumnHeaderRow;
            copy.FilePath = FilePath;
            copy.Id = Id;
            copy.LastRow = LastRow;
            copy.SelectedSheet = SelectedSheet;
            // Headers, SheetList, LanvivioFields and MappingFields are array or object references,
            // so the copy shares them with this instance.
            copy.Headers = Headers;
            copy.SheetList = SheetList;
            copy.TotalColumns = TotalColumns;
            copy.TotalRows = TotalRows;
            copy.ErrorCode = ErrorCode;
            copy.FirstRowToImport = FirstRowToImport;
            copy.LanvivioFields = LanvivioFields;
            copy.MappingFields = MappingFields;

            this.markLoadComplete();
            return copy;
        }

        #endregion

        #region Properties

        public string SelectedSheet
        {
            get
            {
                return selectedSheet;
            }

            set
            {
                if (this.selectedSheet != value)
                {
                    this.selectedSheet = value;
                }
            }
        }

        public string[] SheetList
        {
            get
            {
                return sheetList;
            }

            set
            {
                if (this.sheetList != value)
                {
                    this.sheetList = value;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Update the data file path property on the Platform and all
        /// remote objects
        /// </summary>
        /// <param name="dataFilePath"></param>
        /// <returns></returns>
        public override WSBResponse UpdateDataFilePath(string dataFilePath)
        {
            // The response starts as an error and becomes WS_OK only when the file loads and
            // passes ValidateDataFile. A null or empty path therefore returns an error with no
            // ErrorCode set.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            ErrorCode  = null;
            // Reset per file so a flag from an earlier file does not carry over.
            InvalidColumnHeader = false;
            try
            {
                if (!string.IsNullOrEmpty(dataFilePath))
                {
                    this.FilePath = dataFilePath;

                    // Password-protected files are not read at all and get the generic load error
                    // below.
                    if (!ExcelHelper.ExcelHelper.IsFilePasswordProtected(dataFilePath))
                    {

                        this.sheetList = ExcelHelper.ExcelHelper.GetSheetNames(dataFilePath);
                        // An empty sheet list leaves selectedSheet at its earlier value, and the
                        // data set is then read from that sheet.
                        if (this.sheetList.Length != 0)
                        {
                            this.selectedSheet = this.sheetList[0];
                        }

                        // The extension check is case-insensitive, so ".XLSX" also takes the xlsx
                        // reader; every other extension goes to the generic sheet reader.
                        if (dataFilePath.ToLower().EndsWith(".xlsx"))
                        {
                            this.dataSet = ExcelHelper.ExcelHelper.GetXLSXDataSet(dataFilePath, this.selectedSheet, 0);
                        }
                        else
                        {
                            this.dataSet = ExcelHelper.ExcelHelper.GetExcelSheetDataSet(dataFilePath, this.selectedSheet);
                        }

                        // Cleared so the header lookup fills it from this file instead of reusing
                        // the previous file's headers.
                        this.originalExcelHeaders = null;

                        Headers = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(this.dataSet, 0, ref this.originalExcelHeaders);

                        if (Headers != null && Headers.Length != 0)
                        {

                            // The first header is passed by ref so the header search can match the
                            // first column's text in the sheet.
                            string excelSheetValue = Headers[0];
                            if (this.dataSet != null && this.dataSet.Tables.Count > 0 && this.dataSet.Tables[0] != null
                               && this.dataSet.Tables[0].Rows.Count > 0)
                            {
                                // LastRow is set here only when the table has rows; otherwise it
                                // keeps its earlier value.
                                LastRow = this.dataSet.Tables[0].Rows.Count;
                            }

                            this.dsFirstColumnDifference = 0;
                            // 560187
                            //Defect number - 556534 - Record count is one more for original and total massive import
                            //Reason for defect is because of interpolation we are getting one more row as we are not handling empty column headers 
                            //where partial empty column headers are present. PFA excel sheet used to reproduce this defect
                            //Defect number - 546384 - 0 records are processing for one of 8 user upload because of interpolation.
                            //Activity workbook name is 'Weekly Prog Reports', sheet name is 'Activity'. In this workbook 'Activity' sheet was getting interpolated/(moving the first record at column N)  because of differences between 
                            //the spacing of adjacent cells. First column having header name 'ID' and second column has 'Act.ID' and there is 5 column spaces after. 
                            //Due to this non uniform spacing data was getting interpolated.  Hence added check for headers to avoid interpolation.
                            this.address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(dataFilePath, this.selectedSheet,
                                                                                                  this.dataSet.Tables[0].Columns,
                                                                                                  ref this.dsFirstColumnDifference,
                                                                                                  ref excelSheetValue);
                            // The address is parsed as R<row>C<col>. For example, "R3C2" gives
                            // header row 3, column offset 2 and first data row 4. IndexOf('C') > 0
                            // requires at least one character before the 'C'.
                            if (!string.IsNullOrEmpty(address) && address.IndexOf('C') > 0)
                            {
                                ColumnHeaderRow =
                                    long.Parse(address.Substring(1, address.IndexOf('C') - 1));
                                this.dsColumnHeaderDifference = this.ColumnHeaderRow;
                                this.dsFirstColumnDifference =
                                    long.Parse(address.Substring(address.IndexOf('C') + 1));
                                FirstRowToImport = ColumnHeaderRow + 1;
                            }
                            else if (LastRow > 0)
                            {
                                ColumnHeaderRow = 1;
                                FirstRowToImport = 2;
                                this.dsColumnHeaderDifference = 1;
                                InvalidColumnHeader = true;
                            }

                            // Data table row counts exclude the rows above and including the
                            // header. Adding the header offset turns them into sheet row numbers,
                            // so 10 data rows under header row 3 give LastRow 13.
                            TotalRows = LastRow + this.dsColumnHeaderDifference;
                            LastRow = LastRow + this.dsColumnHeaderDifference;
                            TotalColumns = this.dataSet.Tables[0].Columns.Count;
                        }
                        else
                        {
                            ErrorCode = "DataSource_EmptyExcelFile";
                            this.MarkDirty(false);
                        }

                        // set the fields for the Custom workspace automatically.
                        LanvivioFields = this.GetLanvivioFields(Context.currentContext.User.LanguagePreference, this.Workspace);

                        // For the Custom workspace, match fields automatically if they match on the name.
                        MatchFields();

                        this.MarkDirty(false);
                        
                        // ValidateDataFile clears ErrorCode and sets it again, so the error it
                        // returns replaces any earlier one.
                        if(string.IsNullOrEmpty(ErrorCode))
                        {
                            if(ValidateDataFile())
                                response.MainResponse = Response.Success;
                            else
                                response.MainResponse = Response.Failure;
                        }
                        else
                        {
                            response.MainResponse = Response.Failure;  
                        }
                    }
                    else
                    {
                        ErrorCode = "FileSplit_DataFileUnableToLoad";
                        this.MarkDirty(false);
                    }
                }
            }
            catch (COMException comEx)
            {
                ILCException.HandleException(comEx);
                // This specific COM HRESULT maps to its own error code; every other COM failure
                // counts as a generic load failure.
                if (comEx.ErrorCode == -2147319784) //Type library or OCX is not registered
                {
                    ErrorCode = "ExcelHelper_OldFormatTypeLibrary";
                }
                else
                {
                    ErrorCode = "FileSplit_DataFileUnableToLoad";
                }
                this.MarkDirty(false);
            }
            catch (FileLoadException fileLoadException)
            {
                ILCException.HandleException(fileLoadException);
                ErrorCode = "IncompleteMSOfficeInstallation";
                this.MarkDirty(false);
            }
            catch(Common.Utilities.WSBException.CustomException.ExcelConnectionOpenException excelDriverException)
            {
                ILCException.HandleException(excelDriverException);
                ErrorCode = "BulkImport_Install32BitDataDriver";
                this.MarkDirty(false);            
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ErrorCode = "FileSplit_DataFileUnableToLoad";
                this.MarkDirty(false);
            }
            return response;
        }

        /// <summary>
        /// Update the selected sheet property on the Platform and all
        /// remote objects
        /// </summary>
        /// <param name="selectedSheet"></param>
        /// <returns></returns>
        /// <summary>
        /// Excel files are read through the Excel helper in either case, so this loads the file as
        /// UpdateDataFilePath does.
        /// </summary>
        public override WSBResponse UpdateDataFilePathV2(string filePath)
        {
            return UpdateDataFilePath(filePath);
        }

        public override WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            WSBResponse response = new WSBResponse();
            try
            {
                // A null or empty sheet name leaves the response at its default main response, and
                // no ErrorCode is set.
                if (!string.IsNullOrEmpty(selectedSheet))
                {
                    this.selectedSheet = selectedSheet;

                    // As in UpdateDataFilePath, originalExcelHeaders is cleared before the header
                    // lookup, and a null FilePath throws and is caught as a generic
                    // load error.
                    if (FilePath.ToLower().EndsWith(".xlsx"))
                    {
                        dataSet = ExcelHelper.ExcelHelper.GetXLSXDataSet(FilePath, this.selectedSheet, 0);
                    }
                    else
                    {
                        dataSet = ExcelHelper.ExcelHelper.GetExcelSheetDataSet(FilePath, this.selectedSheet);
                    }

                    this.originalExcelHeaders = null;

                    Headers = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(dataSet, 0, ref this.originalExcelHeaders);
                    if (Headers != null && Headers.Length != 0)
                    {

                        string excelSheetValue = Headers[0];
                        if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0] != null
                           && dataSet.Tables[0].Rows.Count > 0)
                        {
                            LastRow = dataSet.Tables[0].Rows.Count;
                        }
                        else
                        {
                            LastRow = 0;
                        }

                        this.dsFirstColumnDifference = 0;
                        // 560187
                        //Defect number - 556534 - Record count is one more for original and total massive import
                        //Reason for defect is because of interpolation we are getting one more row as we are not handling empty column headers 
                        //where partial empty column headers are present. PFA excel sheet used to reproduce this defect
                        //Defect number - 546384 - 0 records are processing for one of 8 user upload because of interpolation.
                        //Activity workbook name is 'Weekly Prog Reports', sheet name is 'Activity'. In this workbook 'Activity' sheet was getting interpolated/(moving the first record at column N)  because of differences between 
                        //the spacing of adjacent cells. First column having header name 'ID' and second column has 'Act.ID' and there is 5 column spaces after. 
                        //Due to this non uniform spacing data was getting interpolated.  Hence added check for headers to avoid interpolation.
                        this.address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(this.FilePath, selectedSheet,
                                                                                              dataSet.Tables[0].Columns,
                                                                                              ref this.dsFirstColumnDifference, ref excelSheetValue);
                        // When no address is found and the sheet has rows, the header row falls
                        // back to 1 and InvalidColumnHeader is set.
                        if (!string.IsNullOrEmpty(address) && address.IndexOf('C') > 0)
                        {
                            ColumnHeaderRow = long.Parse(address.Substring(1, address.IndexOf('C') - 1));
                            this.dsColumnHeaderDifference = this.ColumnHeaderRow;
                            this.dsFirstColumnDifference = long.Parse(address.Substring(address.IndexOf('C') + 1));
                            FirstRowToImport = ColumnHeaderRow + 1;
                        }
                        else if (LastRow > 0)
                        {
                            ColumnHeaderRow = 1;
                            FirstRowToImport = 2;
                            this.dsColumnHeaderDifference = 1;
                            InvalidColumnHeader = true;
                        }

                        // LastRow has the header offset added here. If the new sheet has no rows,
                        // LastRow was reset to 0 above.
                        TotalRows = LastRow + this.dsColumnHeaderDifference;
                        LastRow = LastRow + this.dsColumnHeaderDifference;
                        TotalColumns = dataSet.Tables[0].Columns.Count;
                    }

                    MarkDirty();

                    response.MainResponse = Response.Success;
                }
            }
            catch (FileLoadException fileLoadException)
            {
                ILCException.HandleException(fileLoadException);
                ErrorCode = "IncompleteMSOfficeInstallation";
                MarkDirty();
            }
            catch (NotSupportedException notSupportedException)
            {
                ILCException.HandleException(notSupportedException);
                ErrorCode = "FileSplit_ProviderNotSupportedException";
                MarkDirty();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ErrorCode = "FileSplit_DataFileUnableToLoad";
                MarkDirty();
            }
            return response;
        }

        /// <summary>
        /// Update the column header row property on the Platform and all
        /// remote objects
        /// </summary>
        /// <param name="columnHeaderLineNo"></param>
        /// <returns></returns>
        public override WSBResponse UpdateColumnHeaderRow(long columnHeaderLineNo)
        {
            WSBResponse response = new WSBResponse();

            try
            {
                // The requested line must lie within sheet rows 1 to (data rows + header offset).
                // Anything outside that range returns an error without changing state.
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0] != null
                    && dataSet.Tables[0].Rows.Count + this.dsColumnHeaderDifference >= columnHeaderLineNo && columnHeaderLineNo > 0)
                {
                    // The sheet line number is turned into a data-table row index by subtracting
                    // the current header offset.
                    Headers = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(dataSet, columnHeaderLineNo - this.dsColumnHeaderDifference,
                                                                                  ref this.originalExcelHeaders);
                    ColumnHeaderRow = columnHeaderLineNo;

                    //To apply the attribute conditions on the imported records
                    string excelSheetValue = Headers[0];
                    int index = 0;
                    // Renames the table columns to the new headers. This assumes Headers has at
                    // least as many entries as there are columns; any exception here lands in the
                    // catch below.
                    foreach (DataColumn column in dataSet.Tables[0].Columns)
                    {
                        column.ColumnName = Headers[index++];
                    }
                    //Defect number - 546384 - 0 records are processing for one of 8 user upload because of interpolation. 
                    //Activity workbook name is 'Weekly Prog Reports', sheet name is 'Activity'. In this workbook 'Activity' sheet was getting interpolated/(moving the first record at column N) 
                    //because of differences between the spacing of adjacent cells. First column having header name 'ID' and second column has 'Act.ID' and there is 5 column spaces after.
                    //Due to this non uniform spacing data was getting interpolated.  Hence added check for headers to avoid interpolation.
                    this.address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(this.filePath, this.selectedSheet,dataSet.Tables[0].Columns,
                                                                                              ref this.dsFirstColumnDifference, ref excelSheetValue);
                    // A missing or malformed address only sets the flag; the header row the caller
                    // chose is still kept.
                    if (string.IsNullOrEmpty(address) || address.IndexOf('C') <= 0)
                    {
                        if (lastRow > 0)
                        {
                            this.InvalidColumnHeader = true;
                        }
                    }
                    // FirstRowToImport moves to the row under the header only if that row exists.
                    // When the header is the last row, it keeps its earlier value.
                    if (columnHeaderLineNo + 1 <= dataSet.Tables[0].Rows.Count + this.dsColumnHeaderDifference)
                    {
                        firstRowToImport = columnHeaderLineNo + 1;
                    }

                    // Keeps the range non-inverted, so FirstRowToImport is never past LastRow.
                    if (this.FirstRowToImport > this.LastRow)
                    {
                        this.LastRow = this.FirstRowToImport;
                    }

                    this.MarkDirty(false);
                    response.MainResponse = Response.Success;
                }
                else
                {
                    response.MainResponse = Response.Failure;
                }

            }
            catch (Exception)
            {
                //Swallowing the exeption 
                //Defect number - 227993
                //Issue - Wrong Error comes for the Invalid Column Header
                //Fixexd - It should show the invalid error message instead of The mapping field is marked mandatory however its not been mapped
                //It was saying atleast one user should be present because of this we are getting improper error message so added this try catch to avoid such improper error messages
                this.ErrorCode = "DataSource_InvalidColumnHeader";
                MarkDirty();
            }
            return response;
        }

        public  bool ValidateDataFile()
        {
            // Must check for excel connection first, since we may have a problem there.           
            ErrorCode = null;
            try
            {
                ExcelHelper.ExcelHelper.ValidateExcelConnection(this.FilePath);
            }
            catch (Common.Utilities.WSBException.CustomException.ExcelConnectionOpenException)
            {
                ErrorCode = "BulkImport_Install32BitDataDriver";
            }
            catch (NotSupportedException)
            {
                ErrorCode = "FileSplit_ProviderNotSupportedException";
            }
            catch (Exception)
            {
                ErrorCode = "FileSplit_DataFileUnableToLoad";
            }

            if (Headers == null || Headers.Length == 0)
            {
                ErrorCode = "FileSplit_DataFileEmptySheet";
            }

            // Requires a path and the ordering 0 < ColumnHeaderRow < FirstRowToImport <= LastRow.
            if (string.IsNullOrEmpty(FilePath) || ColumnHeaderRow <= 0
               || LastRow <= 0 || FirstRowToImport <= 0
               || ColumnHeaderRow >= FirstRowToImport || FirstRowToImport > LastRow)
            {
                ErrorCode = "PM_InvalidFileSource";
            }
            if (!string.IsNullOrEmpty(ErrorCode))
            {
                return false;
            }

            return true;
        }
        #endregion

        public override string getDisplayName()
        {
            return FilePath ;
        }

        public override System.ValueType DisplayStatus
        {
            get
            {
                return null;
            }

        }
    }
}
