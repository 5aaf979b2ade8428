/*
 * Turns a CSV or Excel file into a DataTable for the upload wizard's import tab, keeping the raw
 * cell grid so the table can be rebuilt later from a different header row and row range.
 * GenerateDataTable must run first: it loads the first worksheet into ObjectDataArray, makes the
 * first non-blank row the column headers and every later row a data row, then stores the table in
 * dataSournce. GenerateModifiedDataTable rereads that same grid using the header and row numbers
 * it is given. Both report problems through the view's ErrorCode and push the chosen header,
 * first, last and total row numbers back to the view.
 */
using System;
using System.Data;

using Aspose.Cells;

using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters
{
    public class ImportFileTabPresenter : ITabBasePresenter
    {
        private IImportFileTab m_view;

        /// <summary>
        /// Raw cells as [row, column], filled by GenerateDataTable and reread by
        /// GenerateModifiedDataTable; Activate treats null as "nothing loaded yet".
        /// </summary>
        private object[,] ObjectDataArray;
        /// <summary>
        /// Both are 1-based sheet row numbers. LastNonEmptyRow is set to the number of exported
        /// rows, not to the last non-blank one.
        /// </summary>
        public int FirstNonEmptyRow { get; set; } = 1;
        public int LastNonEmptyRow { get; set; } = 1;
        /// <summary>
        /// The current table, set by either generate method or the DataSource setter; CanGoNext
        /// depends only on it being non-null, and OnOpenFile hands it to the view.
        /// </summary>
        internal DataTable dataSournce;
        /// <summary>
        /// 1-based sheet row numbers of the header row and the first and last imported data rows,
        /// as last computed by a generate method.
        /// </summary>
        internal long colHeaderRow, firstRowToImport, lastRowToImport;

        public bool HasEmptyHeaderColumns { get; set; } = false;

        public DataTable DataSource
        {
            set { dataSournce = value; }
        }

        public ImportFileTabPresenter(IImportFileTab view)
        {
            this.m_view = view;
            
            // Runs on every construction, before any Workbook is opened in GenerateDataTable.
            new License().SetLicense("Aspose.Total.lic");

            m_view.OpenFile += new EventHandler<FileSysSelectedArgs>(OnOpenFile);
        }

        void OnOpenFile(object sender, FileSysSelectedArgs e)
        {
            // A null argument or a path that does not exist cancels the selection.
            if (e != null && Lanvivio.Common.Utilities.LongPaths.File.Exists(e.FilePath))
            {
                string extension = new  Lanvivio.Common.Utilities.LongPaths.FileInfo(e.FilePath).Extension.ToLower();

                // The extension is lowercased first, so ".XLSX" is accepted; any other extension
                // cancels.
                if (string.Compare(extension, ".csv") != 0 &&
                     string.Compare(extension, ".xls") != 0 &&
                         string.Compare(extension, ".xlsx") != 0)
                {
                    e.Cancel = true;
                    return;
                }
                else
                {
                    #region Refreshing the UI controls with the data
                    // This passes whatever table is already held, which is still null if no
                    // generate method has run yet.
                    m_view.SetDataSourceFields(dataSournce, m_view.ErrorCode);
                    #endregion Refreshing the UI controls with the data
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns a table with the source's schema (Clone copies no rows) and at most its first 10
        /// rows; a null source gives an empty table with no columns.
        /// </summary>
        public DataTable GetPreviewData(DataTable sourceTable)
        {
            DataTable resultDT = new DataTable();
            if (sourceTable != null)
            {
                resultDT = sourceTable.Clone();
                int rowCount = sourceTable.Rows.Count > 10 ? 10 : sourceTable.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    resultDT.ImportRow(sourceTable.Rows[i]);
                }
            }
            return resultDT;
        }

        #region ITabBasePresenter Members

        public bool CanGoBack
        {
            get { return true; }
        }

        public bool CanGoNext
        {
            get { return dataSournce != null; }
        }

        public bool CanGoImport
        {
            get { return false; }
        }

        public bool CanSaveResult
        {
            get { return false; }
        }

        /// <summary>
        /// Import controls stay disabled until a spreadsheet grid has been loaded.
        /// </summary>
        public void Activate()
        {
            if (ObjectDataArray == null)
                m_view.EnableImportControls(false);
        }

        public bool GoNext()
        {
            return true;
        }

        public bool Skip()
        {
            return false;
        }
        #endregion ITabBasePresenter Members

        /// <summary>
        /// ubound is the last column index, inclusive. A row counts as empty when every cell is
        /// null or is only whitespace after ToString; a null or zero-length array also counts as
        /// empty.
        /// </summary>
        private bool IsEmptyRow(object[,] dataArray, int ubound, int rowIndex)
        {
            bool isEmpty = true;

            if (dataArray != null && dataArray.Length > 0)
            {
                for (int i = 0; i <= ubound; i++)
                {
                    string strVal = "";
                    if (dataArray[rowIndex, i] != null)
                    {
                        strVal = dataArray[rowIndex, i].ToString();
                        if (!string.IsNullOrEmpty(strVal))
                        {
                            strVal = strVal.Trim();
                        }

                        if (!string.IsNullOrEmpty(strVal))
                        {
                            isEmpty = false;
                            break;
                        }
                    }
                }
            }

            return isEmpty;
        }

        /// <summary>
        /// p_headerCol is the 1-based header row and p_firstRow..p_lastRow the 1-based inclusive
        /// data range. Unlike GenerateDataTable, leading blank rows are not skipped: the given
        /// header row is used even if it is blank.
        /// </summary>
        public DataTable GenerateModifiedDataTable(int p_headerCol, int p_firstRow, int p_lastRow)
        {
            DataTable resultValue = null;
            int FirstNonEmptyCol = 0;

            try
            {
                // Without a grid from an earlier GenerateDataTable call, only ErrorCode is set and
                // null is returned.
                if (ObjectDataArray != null && ObjectDataArray.Length > 0)
                {
                    resultValue = new DataTable();

                    HasEmptyHeaderColumns = false;
                    bool isHeaderCreated = true;
                    // IndexUBound is the last row index and RowUBound the last column index.
                    int IndexUBound = ObjectDataArray.GetUpperBound(0);
                    int RowUBound = ObjectDataArray.GetUpperBound(1);
                    // The first pass of the loop is always the header row, so a p_firstRow at or
                    // before the header never re-adds the header as data.
                    for (int i = p_headerCol - 1; i <= IndexUBound; i++)
                    {
                        if (isHeaderCreated)
                        {
                            FirstNonEmptyCol = i + 1;
                            m_view.SetHeaderRow(FirstNonEmptyCol);
                            for (int j = 0; j <= RowUBound; j++)
                            {
                                string strVal = "";
                                if (ObjectDataArray[i, j] != null)
                                {
                                    strVal = ObjectDataArray[i, j].ToString();
                                }

                                if (string.IsNullOrEmpty(strVal))
                                {
                                    HasEmptyHeaderColumns = true;
                                }
                                else
                                {
                                    strVal = strVal.Trim();
                                }

                                // A header repeated after trimming makes the whole call return
                                // null with a duplicate-column error.
                                if (!resultValue.Columns.Contains(strVal))
                                {
                                    resultValue.Columns.Add(strVal);
                                }
                                else
                                {
                                    m_view.ErrorCode = "DataSource_DuplicateColumn";
                                    return null;
                                }
                            }

                            isHeaderCreated = false;
                        }

                        else if (!isHeaderCreated && (i >= p_firstRow - 1 && i <= p_lastRow - 1))
                        {
                            // Example: p_headerCol 3, p_firstRow 5, p_lastRow 6 reads the header
                            // from index 2 and data from indices 4 and 5, giving 2 rows; index 3
                            // is skipped.
                            DataRow newRow = resultValue.NewRow();
                            for (int j = 0; j <= RowUBound; j++)
                            {
                                string strVal = "";
                                if (ObjectDataArray[i, j] != null)
                                {
                                    strVal = ObjectDataArray[i, j].ToString();
                                }

                                if (!string.IsNullOrEmpty(strVal))
                                {
                                    strVal = strVal.Trim();
                                }

                                // Columns are filled by position, so each row has as many cells as
                                // the header.
                                newRow[j] = strVal;
                            }

                            resultValue.Rows.Add(newRow);
                        }
                    }

                    // The rebuilt table and range replace the previous state only when the loop
                    // finishes without a duplicate header.
                    dataSournce = resultValue;
                    colHeaderRow = FirstNonEmptyCol;
                    firstRowToImport = p_firstRow;
                    lastRowToImport = p_lastRow;

                    m_view.SetFirstRow(p_firstRow);
                    m_view.SetLastRow(p_lastRow);
                    m_view.SetTotalRowCount(resultValue.Rows.Count);
                }
                else
                {
                    m_view.ErrorCode = "DataSource_EmptyExcelFile";
                }
            }
            catch (Exception genEx)
            {
                // Any exception, including an index outside the grid, ends with the empty-file
                // error and null.
                ILCException.HandleException(genEx);
                m_view.ErrorCode = "DataSource_EmptyExcelFile";
                return null;
            }

            return resultValue;
        }

        /// <summary>
        /// This method generate DataTable from the excel or csv file.
        /// </summary>
        /// <returns></returns>
        public DataTable GenerateDataTable(string path)
        {
            // Reads the first worksheet only. It returns null on a duplicate header or an
            // exception, and otherwise a table (possibly empty) with ErrorCode set on the
            // empty-file paths.
            DataTable resultValue = null;
            int FirstNonEmptyCol = 0;
            // These are reset first so values from an earlier file do not carry over.
            this.FirstNonEmptyRow = 1;
            HasEmptyHeaderColumns = false;

            try
            {
                if (Lanvivio.Common.Utilities.LongPaths.File.Exists(path))
                {
                    resultValue = new DataTable();

                    string tempPath = path;
                    bool isTemporaryFile = false;

                    // For a path that IsLongPathExcel flags, the workbook is opened from a copy at
                    // a temp path with the same extension, and that copy is deleted further down.
                    if (Lanvivio.Common.Utilities.CommonUtilities.IsLongPathExcel(path))
                    {
                        tempPath = Lanvivio.Common.Utilities.CommonUtilities.GetTempFileName(Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(path));
                        Lanvivio.Common.Utilities.CommonUtilities.CopyLongFile(path, tempPath);
                        isTemporaryFile = true;
                    }

                    Workbook wb = new Workbook(tempPath);
                    Worksheet sheet = wb.Worksheets[0];

                    if (sheet != null)
                    {
                        // Fully blank columns are removed before export, so they never become
                        // unnamed table columns.
                        sheet.Cells.DeleteBlankColumns();
                        // Exports the used range from cell (0,0): MaxDataRow + 1 rows by
                        // MaxDataColumn + 1 columns.
                        object[,] array = sheet.Cells.ExportArray(0, 0, sheet.Cells.MaxDataRow + 1, sheet.Cells.MaxDataColumn + 1);
                        ObjectDataArray = array;
                        if (array != null && array.Length > 0)
                        {
                            bool isHeaderCreated = true;
                            int IndexUBound = array.GetUpperBound(0);
                            int RowUBound = array.GetUpperBound(1);
                            for (int i = 0; i <= IndexUBound; i++)
                            {
                                if (isHeaderCreated)
                                {
                                    // Leading blank rows are skipped until the first non-blank
                                    // row, which becomes the header.
                                    if (!IsEmptyRow(array, RowUBound, i))
                                    {
                                        FirstNonEmptyRow = i + 1;
                                        // Despite its name, FirstNonEmptyCol holds the 1-based row
                                        // number of the header.
                                        FirstNonEmptyCol = i + 1;
                                        m_view.SetHeaderRow(FirstNonEmptyCol);
                                        for (int j = 0; j <= RowUBound; j++)
                                        {
                                            string strVal = "";
                                            if (array[i, j] != null)
                                            {
                                                strVal = array[i, j].ToString();
                                            }

                                            // An empty header cell is still added as a column, but
                                            // it raises HasEmptyHeaderColumns.
                                            if (string.IsNullOrEmpty(strVal))
                                            {
                                                HasEmptyHeaderColumns = true;
                                            }
                                            else
                                            {
                                                strVal = strVal.Trim();
                                            }

                                            if (!resultValue.Columns.Contains(strVal))
                                            {
                                                resultValue.Columns.Add(strVal);
                                            }
                                            else
                                            {
                                                m_view.ErrorCode = "DataSource_DuplicateColumn";
                                                return null;
                                            }
                                        }

                                        isHeaderCreated = false;
                                    }
                                }
                                else if (!isHeaderCreated)
                                {
                                    // Every row after the header becomes a data row, including
                                    // blank ones, so the row count equals the rows below the
                                    // header.
                                    DataRow newRow = resultValue.NewRow();
                                    for (int j = 0; j <= RowUBound; j++)
                                    {
                                        string strVal = "";
                                        if (array[i, j] != null)
                                        {
                                            strVal = array[i, j].ToString();
                                        }

                                        if (!string.IsNullOrEmpty(strVal))
                                        {
                                            strVal = strVal.Trim();
                                        }

                                        newRow[j] = strVal;
                                    }

                                    resultValue.Rows.Add(newRow);
                                }
                            }

                            // Example: rows 0 and 1 blank, header at index 2, grid of 8 rows gives
                            // colHeaderRow 3, firstRowToImport 4, 5 data rows, lastRowToImport 8
                            // and LastNonEmptyRow 8. If every row is blank, the returned table has
                            // no columns but is still stored.
                            dataSournce = resultValue;
                            colHeaderRow = FirstNonEmptyCol;
                            firstRowToImport = FirstNonEmptyCol + 1;
                            lastRowToImport = FirstNonEmptyCol + resultValue.Rows.Count;
                            LastNonEmptyRow = IndexUBound + 1;

                            m_view.SetFirstRow(FirstNonEmptyCol + 1);
                            m_view.SetLastRow((int)lastRowToImport);
                            m_view.SetTotalRowCount(resultValue.Rows.Count);
                        }
                        else
                        {
                            m_view.ErrorCode = "DataSource_EmptyExcelFile";
                        }
                    }
                    else
                    {
                        m_view.ErrorCode = "DataSource_EmptyExcelFile";
                    }

                    //Delete temporary file if we created one.
                    if (isTemporaryFile)
                    {
                        // The file is deleted only if it differs from the source path, compared
                        // without regard to case.
                        if (string.Compare(tempPath, path, true) != 0)
                        {
                            try
                            {
                                // A failed delete is ignored so that it cannot replace the loaded
                                // table with an error.
                                Lanvivio.Common.Utilities.LongPaths.File.Delete(tempPath);
                            }
                            catch
                            { }
                        }
                    }
                }
                else
                {
                    // A missing file returns an empty table rather than null, with the empty-file
                    // error set.
                    m_view.ErrorCode = "DataSource_EmptyExcelFile";
                }
            }
            catch (Exception genEx)
            {
                ILCException.HandleException(genEx);
                m_view.ErrorCode = "DataSource_EmptyExcelFile";
                return null;
            }

            return resultValue;
        }
    }
}
