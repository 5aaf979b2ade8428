using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    /// <summary>
    /// DataSource Surrogate class.
    /// </summary>
    [Serializable]
    public class DataSourceSurrogate : AbstractSurrogate, IDataSource
    {
        #region CONSTRUCTOR
        /// <summary>
        /// OOB Constructor for Data Source surrogate
        /// </summary>
        public DataSourceSurrogate()
        {

        }

        /// <summary>
        /// Constructor initializes DataSource surrogate along with inner DataSource object
        /// </summary>
        /// <param name="core">IBusinessObject: inner DataSource object</param>
        public DataSourceSurrogate(IBusinessObject core)
            : base(core)
        {

        }


        #endregion

        #region Member Getter/Setter
        /// <summary>
        /// Getter Method to get inner Datasource Object
        /// </summary>
        private IDataSource Core
        {
            get
            {
                // Returns null when the core is not an IDataSource. Every property and update
                // below then throws NullReferenceException.
                return this.core as IDataSource;
            }
        }

        #region Getter/Setter
        /// <summary>
        /// Gets or sets the Unique Excel field.
        /// </summary>
        /// <value>The unique excel field.</value>
        public string UniqueExcelField
        {
            // The setter writes straight to the core. Unlike UpdateUniqueExcelField, it returns no
            // WSBResponse to check.
            get { return Core.UniqueExcelField; }
            set { Core.UniqueExcelField = value; }
        }

        /// <summary>
        /// Gets or sets the FilePath.
        /// </summary>
        /// <value>The file path.</value>
        public string FilePath
        {
            get { return Core.FilePath; }
            set { Core.FilePath = value; }
        }

        /// <summary>
        /// Gets or sets the column header row.
        /// </summary>
        /// <value>The column header row.</value>
        public long ColumnHeaderRow
        {
            // Row numbers are long values held by the core. This surrogate applies no range check,
            // so any ordering between header row, first row and last row is enforced, if at all,
            // by the core.
            get { return Core.ColumnHeaderRow; }
            set { Core.ColumnHeaderRow = value; }
        }

        /// <summary>
        /// Gets or sets the first row to import.
        /// </summary>
        /// <value>The first row to import.</value>
        public long FirstRowToImport
        {
            // Plain setter with no result. Use UpdateFirstRowToImport when a WSBResponse is
            // needed.
            get { return Core.FirstRowToImport; }
            set { Core.FirstRowToImport = value; }
        }

        /// <summary>
        /// Gets or sets the last row.
        /// </summary>
        /// <value>The last row.</value>
        public long LastRow
        {
            // Plain setter with no result. Use UpdateImportLastLine when a WSBResponse is needed.
            get { return Core.LastRow; }
            set { Core.LastRow = value; }
        }

        /// <summary>
        /// Gets the sheets list.
        /// </summary>
        /// <value>The sheet list.</value>
        public string[] SheetList
        {
            // The array is the core's own reference. Changing its elements may change the core's
            // data.
            get { return Core.SheetList; }
        }

        /// <summary>
        /// Gets the total columns.
        /// </summary>
        /// <value>The total columns.</value>
        public long TotalColumns
        {
            get { return Core.TotalColumns; }
        }

        /// <summary>
        /// Gets the total rows.
        /// </summary>
        /// <value>The total rows.</value>
        public long TotalRows
        {
            get { return Core.TotalRows; }
        }

        /// <summary>
        /// Gets or sets the selected sheet.
        /// </summary>
        /// <value>The selected sheet.</value>
        public string SelectedSheet
        {
            get { return Core.SelectedSheet; }
            // Plain assignment with no result. UpdateSelectedSheet is the variant that reports
            // success or failure.
            set { Core.SelectedSheet = value; }
        }

        /// <summary>
        /// Method to update the file and sheet.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns></returns>
        public WSBResponse UpdateDataFilePath(string filePath)
        {
            // Changing the file can change SheetList, ExcelHeaders and the row totals. Read them
            // again after this call instead of reusing earlier values.
            return Core.UpdateDataFilePath(filePath);
        }

        /// <summary>
        /// Gets the excel headers.
        /// </summary>
        /// <value>The excel headers.</value>
        public string[] ExcelHeaders
        {
            get { return Core.ExcelHeaders; }
        }

        /// <summary>
        /// Method to update the selected sheet name.
        /// </summary>
        /// <param name="selectedSheet">The selected sheet.</param>
        /// <returns></returns>
        public WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            // Re-read ExcelHeaders, TotalRows and TotalColumns afterwards, since they may depend
            // on the selected sheet.
            return Core.UpdateSelectedSheet(selectedSheet);
        }

        /// <summary>
        /// Method to update the lastline to be imported.
        /// </summary>
        /// <param name="importLastLine">The import last line.</param>
        /// <returns></returns>
        public WSBResponse UpdateImportLastLine(long importLastLine)
        {
            // The argument is passed unchecked. Any rejection is reported only through the
            // returned WSBResponse.
            return Core.UpdateImportLastLine(importLastLine);
        }

        /// <summary>
        /// Method to update the first row to be imported.
        /// </summary>
        /// <param name="firstRowToImport">The first row to import.</param>
        /// <returns></returns>
        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            return Core.UpdateFirstRowToImport(firstRowToImport);
        }

        /// <summary>
        /// Method to update the line containing columns headers.
        /// </summary>
        /// <param name="columnHeaderLineNo">The column header line no.</param>
        /// <returns></returns>
        public WSBResponse UpdateColumnHeaderLineNo(long columnHeaderLineNo)
        {
            // Headers may depend on the header row, so fetch ExcelHeaders again after a successful
            // update.
            return Core.UpdateColumnHeaderLineNo(columnHeaderLineNo);
        }

        /// <summary>
        /// Method to update the unique white list name.
        /// </summary>
        /// <param name="uniqueExcelField">The unique excel field.</param>
        /// <returns></returns>
        public WSBResponse UpdateUniqueExcelField(string uniqueExcelField)
        {
            // Check ErrorCode after the call for the outcome of validating the unique field.
            return Core.UpdateUniqueExcelField(uniqueExcelField);
        }
        /// <summary>
        /// Gets or sets the column identifier for the secondary data source.
        /// </summary>
        /// <value>The column identifier.</value>
        public string ColumnIdentifier
        {
            get { return Core.ColumnIdentifier; }
            set { Core.ColumnIdentifier = value; }
        }
        /// <summary>
        /// Method to update the column Identifier.
        /// </summary>
        /// <param name="columnIdentifer">Identifier.</param>
        /// <returns></returns>
        public WSBResponse UpdateColumnIdentifier(string columnIdentifer)
        {
            // Check ColumnIdentifierErrorCode after the call for the validation outcome of this
            // value.
            return Core.UpdateColumnIdentifier(columnIdentifer);
        }

        /// <summary>
        /// Gets the error code for Unique Field in White List
        /// </summary>
        public string ErrorCode
        {
            // Error state for the unique field, kept by the core and not cleared by this
            // surrogate.
            get { return Core.ErrorCode; }
        }

        /// <summary>
        /// Gets or sets the Lanvivio Field
        /// </summary>
        public string LanvivioField
        {
            get
            {
                return Core.LanvivioField;
            }
            set
            {
                Core.LanvivioField = value;
            }
        }

        /// <summary>
        /// Error state for ColumnIdentifier, read from the core on every access.
        /// </summary>
        public string ColumnIdentifierErrorCode
        {
            get
            {
                return Core.ColumnIdentifierErrorCode;
            }
        }

        #endregion

        #endregion
    }
}
