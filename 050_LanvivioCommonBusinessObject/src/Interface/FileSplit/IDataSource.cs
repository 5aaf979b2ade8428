namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Source data file for a file split distribution, with a header row, a row range and the
    /// column that identifies each output document.
    /// </summary>
    public interface IDataSource : IFileSplitBusinessObject, IBusinessObject
    {
        /// <summary>
        /// Settable directly, whereas UpdateDataFilePath also returns validation errors.
        /// </summary>
        string FilePath
        {
            get;
            set;
        }

        /// <summary>
        /// Row that holds the column headers; long so that large files can be addressed.
        /// </summary>
        long ColumnHeaderRow
        {
            get;
            set;
        }

        /// <summary>
        /// First data row to read.
        /// </summary>
        long FirstRowToImport
        {
            get;
            set;
        }

        /// <summary>
        /// Last data row to read; with FirstRowToImport it bounds the range taken from the file.
        /// </summary>
        long LastRow
        {
            get;
            set;
        }

        /// <summary>
        /// Sheet names found in the source file.
        /// </summary>
        string[] SheetList
        {
            get;
        }

        /// <summary>
        /// Number of columns found in the source file.
        /// </summary>
        long TotalColumns
        {
            get;
        }

        /// <summary>
        /// Number of rows found in the source file.
        /// </summary>
        long TotalRows
        {
            get;
        }

        /// <summary>
        /// Sheet currently read.
        /// </summary>
        string SelectedSheet
        {
            get;
            set;
        }

        /// <summary>
        /// Column whose value identifies each document; for PDF Delimited it corresponds to the
        /// file name.
        /// </summary>
        string ColumnIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// Updates the First Row To Import
        /// </summary>
        /// <param name="firstRowToImport">the first line to be imported</param>
        /// <returns></returns>
        WSBResponse UpdateFirstRowToImport(long firstRowToImport);

        /// <summary>
        /// Updates the ColumnIdentifer of the DataSource
        /// </summary>
        /// <param name="columnIdentifer">The column identifier corresponds to the file name for PDF Delimited</param>
        /// <returns>No data</returns>
        WSBResponse UpdateColumnIdentifier(string columnIdentifer);

        /// <summary>
        /// Updates the data file path with the new location specified. Genrates new data if any, otherwise consider the fist row as the column headers
        /// </summary>
        /// <param name="filePath">the path of the source file</param>
        /// <returns>valid or validation errors</returns>
        WSBResponse UpdateDataFilePath(string filePath);

        /// <summary>
        /// Updates the selected sheet
        /// </summary>
        /// <param name="selectedSheet">the selected sheet name</param>
        /// <returns>valid or validation errors</returns>
        WSBResponse UpdateSelectedSheet(string selectedSheet);

        /// <summary>
        /// Updates the distribution last line
        /// </summary>
        /// <param name="importLastLine">the last line of the source file to be imported</param>
        /// <returns>valid response or errors</returns>
        WSBResponse UpdateImportLastLine(long importLastLine);

        /// <summary>
        /// Updates the distribution file header line no
        /// </summary>
        /// <param name="columnHeaderLineNo"> this line specifiesthe column header line in the source file</param>
        /// <returns>Validation response and errors if any</returns>
        WSBResponse UpdateColumnHeaderLineNo(long columnHeaderLineNo);

        /// <summary>
        /// Updates the UniqueExcelField
        /// </summary>
        /// <param name="uniqueExcelField"></param>
        /// <returns></returns>
        WSBResponse UpdateUniqueExcelField(string uniqueExcelField);

        /// <summary>
        /// Header names read from the column header row.
        /// </summary>
        string[] ExcelHeaders
        {
            get;
        }

        /// <summary>
        /// Spreadsheet column used to match rows uniquely.
        /// </summary>
        string UniqueExcelField
        {
            get;
            set;
        }

        /// <summary>
        /// Field that UniqueExcelField is matched against.
        /// </summary>
        string LanvivioField
        {
            get;
            set;
        }

        /// <summary>
        /// Error code of the last failed update.
        /// </summary>
        string ErrorCode
        {
            get;
        }


        /// <summary>
        /// Error code reported for ColumnIdentifier alone, kept apart from ErrorCode.
        /// </summary>
        string ColumnIdentifierErrorCode
        {
            get;
        }
    }
}
