using System;
using System.Linq;
using System.Data;

namespace Lanvivio.Common.BusinessObject.Interface.DataSource
{
    /// <summary>
    /// Common contract for importing tabular data into custom fields. Rows are bounded by
    /// ColumnHeaderRow, FirstRowToImport and LastRow, and source headers are tied to fields through
    /// MappingFields.
    /// </summary>
    public interface IImportTask : IBusinessObject
    {

        #region Properties

        /// <summary>
        /// Gets the file path of the source data file
        /// </summary>
        String FilePath { get; }

        /// <summary>
        /// Gets the headers from the excel file
        /// </summary>
        String[] Headers { get; }

        /// <summary>
        /// Gets the last row
        /// </summary>
        long LastRow { get; }

        /// <summary>
        /// Gets the total columns in the data file
        /// </summary>
        long TotalColumns { get; }

        /// <summary>
        /// Gets the First Row To Import
        /// </summary>
        long FirstRowToImport { get;}

        /// <summary>
        /// Gets the Column Header Row
        /// </summary>
        long ColumnHeaderRow {get;}

        /// <summary>
        /// Gets the Lanvivio Fields
        /// </summary>
        String[] LanvivioFields { get;}

        /// <summary>
        /// Gets the mapping fields
        /// </summary>
        Lanvivio.Common.BusinessObject.PM.MappingField[] MappingFields { get; }

        /// <summary> 
        /// Gets the total rows in the data file
        /// </summary> 
        long TotalRows { get; }

        /// <summary> 
        /// Gets the error code for the operation failure
        /// </summary> 
        string ErrorCode { get; }
        #endregion

        #region COMMON METHODS

        /// <summary>
        /// This API will let consumer update the mapping between Excel fields and Lanvivio custom fields.
        /// </summary>
        /// <returns></returns>
        WSBResponse UpdateMappingFields(Lanvivio.Common.BusinessObject.PM.MappingField[] mappingFields);

        /// <summary>
        /// Initiates the import task and returns the result
        /// </summary>
        /// <returns>IImportResult</returns>
        IImportBaseResult ImportResult();

        /// <summary>
        /// Updates the data file path with the new location specified. Genrates new data if any, otherwise consider the fist row as the column headers
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        WSBResponse UpdateDataFilePath(string filePath);

        /// <summary>
        /// Second variant of UpdateDataFilePath with the same parameter; failures come back in the
        /// WSBResponse.
        /// </summary>
        WSBResponse UpdateDataFilePathV2(string filePath);

        /// <summary>
        /// Updates the First Row To Import
        /// </summary>
        /// <param name="firstRowToImport"></param>
        /// <returns></returns>
        WSBResponse UpdateFirstRowToImport(long firstRowToImport);

        /// <summary>
        /// Updates the ImportLastRow
        /// </summary>
        /// <param name="importLastRow"></param>
        /// <returns></returns>
        WSBResponse UpdateImportLastRow(long importLastRow);

        /// <summary>
        /// Updates the ColumnHeaderRow
        /// </summary>
        /// <param name="columnHeaderRow"></param>
        /// <returns></returns>
        WSBResponse UpdateColumnHeaderRow(long columnHeaderRow);

        /// <summary>
        /// Updates the Lanvivio Fields
        /// </summary>
        /// <param name="lanvivioFields"></param>
        /// <returns></returns>
        WSBResponse UpdateLanvivioFields(string[] lanvivioFields);

        /// <summary>
        /// Checks whether the user object is valid
        /// </summary>
        /// <returns></returns>
        WSBResponse ValidateUserDetails();

        /// <summary>
        /// Gets the preview data
        /// </summary>
        /// <returns></returns>
        DataTable GetPreviewData();

        /// <summary>
        /// Gets the invalid rows
        /// </summary>
        /// <returns></returns>
        DataTable GetInvalidRows();

        /// <summary>
        /// gets the valid rows
        /// </summary>
        /// <returns></returns>
        DataTable GetValidRows();

        /// <summary>
        /// Appends the error message to the source file
        /// </summary>
        /// <returns>Path of the file from which rows were imported</returns>
        string AppendErrorsToSourceFile();

        #endregion

    }

}
