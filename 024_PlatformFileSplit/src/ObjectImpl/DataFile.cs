/*
 * Holds the spreadsheet data source of a file-split Distribution. It loads an Excel workbook
 * through ExcelHelper, picks a sheet, locates the column-header row, tracks which rows are
 * imported, and keeps the parent's mapping columns and page limits in step with those choices.
 * Requests arrive as actions that addHandlers routes to the private Handle methods, and each of
 * those calls one public Update method and returns its WSBResponse. The Update methods share
 * mutable state (the loaded DataSet, headers, row and column offsets, and errorCode), so
 * UpdateDataFilePath or UpdateSelectedSheet must run before the header-row and column-identifier
 * updates have data to work on. ValidateDataFile re-checks the whole setup, and GetObjectData with
 * the matching SerializationInfo constructor carries the state across serialization.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Serializable business object that also implements IDataSource. The custom ISerializable pair
    /// below, not the field attributes, decides which members are written and read back.
    /// </summary>
    [Serializable]
    public class DataFile : AbstractFileSplitBusinessObject, IDataSource, ISerializable
    {
        #region variables

        /// <summary>
        /// Full path of the loaded workbook. Its extension, compared case-insensitively with .xlsx,
        /// picks which ExcelHelper loader is used.
        /// </summary>
        string filePath;

        /// <summary>
        /// Column chosen as the unique key. It is either a worksheet column number, offset by
        /// dsFirstColumnDifference, or text resolved by ExcelHelper.GetExcelFieldName. When the
        /// header is found, it is set from the text after 'C' in address.
        /// </summary>
        string columnIdentifier;

        string selectedSheet;

        /// <summary>
        /// Name of the DataSet column whose values identify each row. It defaults to the first
        /// header and is copied into the parent's mapping columns.
        /// </summary>
        string uniqueExcelField;

        /// <summary>
        /// Message key of the last failure. It is cleared at the start of UpdateDataFilePath,
        /// UpdateSelectedSheet and ValidateDataFile, and any non-empty value turns an Update
        /// response into Failure.
        /// </summary>
        string errorCode;

        string lanvivioField;

        /// <summary>
        /// Worksheet row number that holds the column headers; the fallback in the loaders sets it
        /// to 1.
        /// </summary>
        long columnHeaderRow;

        /// <summary>
        /// Last worksheet row to import. After a load it is the DataTable row count plus
        /// dsColumnHeaderDifference; after UpdateImportLastLine it is the caller's value.
        /// </summary>
        long lastRow;

        long totalColumns;

        long totalRows;

        /// <summary>
        /// First worksheet row to import, normally the line after columnHeaderRow.
        /// </summary>
        long firstRowToImport;

        /// <summary>
        /// Row offset between worksheet line numbers and DataSet row indices. It is set to the
        /// detected header row (or 1 in the fallback) and subtracted from a chosen header line in
        /// UpdateColumnHeaderLineNo and from columnHeaderRow in ValidateDataFile.
        /// </summary>
        public long dsColumnHeaderDifference;

        /// <summary>
        /// Column offset: the column number where the detected header starts. It is subtracted from
        /// a numeric column identifier to get the DataTable column index.
        /// </summary>
        public long dsFirstColumnDifference;

        /// <summary>
        /// Header cell location returned by FindColumnHeaderInWorksheet, parsed by splitting at the
        /// first 'C'. It is neither serialized nor cloned.
        /// </summary>
        string address;

        /// <summary>
        /// Owning Distribution. The Update methods call parent.CheckStageValidity on their normal
        /// path without a null check, so it must be set before they run. Although the field is
        /// marked NonSerialized, GetObjectData writes Parent explicitly.
        /// </summary>
        [NonSerialized]
        private Distribution parent;

        /// <summary>
        /// Sheet names of the workbook; UpdateDataFilePath fills it and selects the first entry.
        /// </summary>
        string[] sheetList;

        /// <summary>
        /// Header texts of the chosen header row, also used to rename the DataTable columns in
        /// UpdateColumnHeaderLineNo.
        /// </summary>
        string[] excelHeaders;

        /// <summary>
        /// Passed by ref to GetExcelSheetColumnHeaders. It is reset to null when a file or sheet is
        /// loaded, but kept when only the header row changes.
        /// </summary>
        protected string[] originalExcelHeaders;

        /// <summary>
        /// Loaded sheet, of which only Tables[0] is read. It is not cloned and not sent in the
        /// proxy.
        /// </summary>
        public DataSet excelDS;

        /// <summary>
        /// Only written and read by the serialization pair in this class.
        /// </summary>
        public DataSet finalDS;

        /// <summary>
        /// Apart from its property and the deserialization constructor, nothing in this class
        /// assigns it.
        /// </summary>
        string columnIdentifierErrorCode;

        #endregion

        #region properties

        /// <summary>
        /// Set true when the header row cannot be located and row 1 is assumed, or when a chosen
        /// header line fails. A missing serialized value reads back as false.
        /// </summary>
        public bool InvalidColumnHeader;

        public Distribution Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public string UniqueExcelField
        {
            get
            {
                return uniqueExcelField;
            }
            set
            {
                uniqueExcelField = value;
            }
        }

        /// <summary>
        /// The equality guard only avoids a redundant assignment. Setting FilePath reloads nothing,
        /// unlike UpdateDataFilePath.
        /// </summary>
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                if (filePath == value)
                {
                    return;
                }

                filePath = value;
            }
        }

        public long ColumnHeaderRow
        {
            get
            {
                return columnHeaderRow;
            }
            set
            {
                if (columnHeaderRow == value)
                {
                    return;
                }

                columnHeaderRow = value;
            }
        }

        public long FirstRowToImport
        {
            get
            {
                return firstRowToImport;
            }
            set
            {
                if (firstRowToImport == value)
                {
                    return;
                }

                firstRowToImport = value;
            }
        }

        public long LastRow
        {
            get
            {
                return lastRow;
            }
            set
            {
                if (lastRow == value)
                {
                    return;
                }

                lastRow = value;
            }
        }

        /// <summary>
        /// Comparison here is by reference, so an equal but different array is still assigned.
        /// </summary>
        public string[] SheetList
        {
            get
            {
                return sheetList;
            }
            set
            {
                if (sheetList == value)
                {
                    return;
                }

                sheetList = value;
            }
        }

        public long TotalColumns
        {
            get
            {
                return totalColumns;
            }
            set
            {
                if (totalColumns == value)
                {
                    return;
                }

                totalColumns = value;
            }
        }

        public long TotalRows
        {
            get
            {
                return totalRows;
            }
            set
            {
                if (totalRows == value)
                {
                    return;
                }

                totalRows = value;
            }
        }


        public string SelectedSheet
        {
            get
            {
                return selectedSheet;
            }
            set
            {
                if (selectedSheet == value)
                {
                    return;
                }

                selectedSheet = value;
            }
        }

        #endregion

        #region constructor
        /// <summary>
        /// Parameterless constructor used by clone; every field keeps its default.
        /// </summary>
        public DataFile() : base() { }

        /// <summary>
        /// Deserialization constructor that reads each value by the key GetObjectData writes, so a
        /// key renamed on one side must be renamed on the other. Values go through the property
        /// setters, which only assign. Any failure is logged by ILCException and rethrown wrapped
        /// in SaveRetrievePersistedDataException, with the original as the inner exception.
        /// </summary>
        public DataFile(SerializationInfo info, StreamingContext context)
        {
            try
            {
                dsColumnHeaderDifference = PersistenceUtility.GetIntPropertyValue(info, "dsColumnHeaderDifference");
                dsFirstColumnDifference = PersistenceUtility.GetIntPropertyValue(info, "dsFirstColumnDifference");
                excelDS = (DataSet)PersistenceUtility.GetObjectPropertyValue(info, "excelDS", typeof(DataSet));
                finalDS = (DataSet)PersistenceUtility.GetObjectPropertyValue(info, "finalDS", typeof(DataSet));
                // The bool reader returns a nullable value, so a missing or null entry is taken as
                // false.
                var InvalidColumnHeaderAsbool = PersistenceUtility.GetBoolPropertyValue(info, "InvalidColumnHeader");
                if (InvalidColumnHeaderAsbool == null)
                {
                    InvalidColumnHeader = false;
                }
                else
                {
                    InvalidColumnHeader = (bool)InvalidColumnHeaderAsbool;
                }
                // Parent is restored from the entry GetObjectData wrote, regardless of the
                // NonSerialized attribute on its field.
                Parent = (Distribution)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(Distribution));
                UniqueExcelField = PersistenceUtility.GetStringPropertyValue(info, "UniqueExcelField");
                FilePath = PersistenceUtility.GetStringPropertyValue(info, "FilePath");
                ColumnHeaderRow = PersistenceUtility.GetLongPropertyValue(info, "ColumnHeaderRow");
                FirstRowToImport = PersistenceUtility.GetLongPropertyValue(info, "FirstRowToImport");
                LastRow = PersistenceUtility.GetLongPropertyValue(info, "LastRow");
                SheetList = (string[])PersistenceUtility.GetObjectPropertyValue(info, "SheetList", typeof(string[]));
                TotalColumns = PersistenceUtility.GetLongPropertyValue(info, "TotalColumns");
                TotalRows = PersistenceUtility.GetLongPropertyValue(info, "TotalRows");
                SelectedSheet = PersistenceUtility.GetStringPropertyValue(info, "SelectedSheet");
                ColumnIdentifier = PersistenceUtility.GetStringPropertyValue(info, "ColumnIdentifier");
                ColumnIdentifierErrorCode = PersistenceUtility.GetStringPropertyValue(info, "ColumnIdentifierErrorCode");
                ErrorCode = PersistenceUtility.GetStringPropertyValue(info, "ErrorCode");
                LanvivioField = PersistenceUtility.GetStringPropertyValue(info, "LanvivioField");
                ExcelHeaders = (string[])PersistenceUtility.GetObjectPropertyValue(info, "ExcelHeaders", typeof(string[]));
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving DataFile.", e);
            }
        }

        /// <summary>
        /// Writes every persisted member by name, including Parent, Id and both DataSets; address
        /// and originalExcelHeaders are not written. The attribute demands SerializationFormatter
        /// permission from callers.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("dsColumnHeaderDifference", dsColumnHeaderDifference);
                info.AddValue("dsFirstColumnDifference", dsFirstColumnDifference);
                info.AddValue("excelDS", excelDS);
                info.AddValue("finalDS", finalDS);
                info.AddValue("InvalidColumnHeader", InvalidColumnHeader);
                info.AddValue("Parent", Parent);
                info.AddValue("UniqueExcelField", UniqueExcelField);
                info.AddValue("FilePath", FilePath);
                info.AddValue("ExcelHeaders", ExcelHeaders);
                info.AddValue("ColumnHeaderRow", ColumnHeaderRow);
                info.AddValue("FirstRowToImport", FirstRowToImport);
                info.AddValue("LastRow", LastRow);
                info.AddValue("SheetList", SheetList);
                info.AddValue("TotalColumns", TotalColumns);
                info.AddValue("TotalRows", TotalRows);
                info.AddValue("SelectedSheet", SelectedSheet);
                info.AddValue("ColumnIdentifier", ColumnIdentifier);
                info.AddValue("ColumnIdentifierErrorCode", ColumnIdentifierErrorCode);
                info.AddValue("ErrorCode", ErrorCode);
                info.AddValue("LanvivioField", LanvivioField);
                info.AddValue("Id", Id);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error saving DataFile", e);
            }
        }
        #endregion

        #region overrides
        /// <summary>
        /// Maps seven action types to their handlers. Each handler forwards one field of its action
        /// to the matching public Update method.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(UpdateColumnHeaderLineNoAction), HandleUpdateColumnHeaderLineNoAction);
            addHandler(typeof(UpdateImportLastLineAction), HandleUpdateImportLastLineAction);
            addHandler(typeof(UpdateFirstRowToImportAction), HandleUpdateFirstRowToImportAction);
            addHandler(typeof(UpdateSelectedSheetAction), HandleUpdateSelectedSheetAction);
            addHandler(typeof(UpdateDataFilePathAction), HandleUpdateDataFilePathAction);
            addHandler(typeof(UpdateUniqueExcelFieldAction), HandleUpdateUniqueExcelFieldAction);
            addHandler(typeof(UpdateColumnIdentifierAction), HandleUpdateColumnIdentifierAction);
        }

        /// <summary>
        /// Each handler starts from a Failure response. An action of the wrong type, where the
        /// as-cast yields null, therefore reports failure instead of throwing.
        /// </summary>
        private object HandleUpdateColumnIdentifierAction(AbstractAction baseAction)
        {
            UpdateColumnIdentifierAction action = baseAction as UpdateColumnIdentifierAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateColumnIdentifier(action.ColumnIdentifier);
            }

            return response;
        }

        private object HandleUpdateUniqueExcelFieldAction(AbstractAction baseAction)
        {
            UpdateUniqueExcelFieldAction action = baseAction as UpdateUniqueExcelFieldAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateUniqueExcelField(action.UniqueExcelField);
            }

            return response;
        }

        private object HandleUpdateDataFilePathAction(AbstractAction baseAction)
        {
            UpdateDataFilePathAction action = baseAction as UpdateDataFilePathAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                // The action's DataSourcePath becomes the new workbook path, which reloads sheets,
                // headers and offsets.
                response = UpdateDataFilePath(action.DataSourcePath);
            }

            return response;
        }

        private object HandleUpdateColumnHeaderLineNoAction(AbstractAction baseAction)
        {
            UpdateColumnHeaderLineNoAction action = baseAction as UpdateColumnHeaderLineNoAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateColumnHeaderLineNo(action.ColumnHeaderLineNo);
            }

            return response;
        }

        private object HandleUpdateImportLastLineAction(AbstractAction baseAction)
        {
            UpdateImportLastLineAction action = baseAction as UpdateImportLastLineAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateImportLastLine(action.ImportLastLine);
            }

            return response;
        }

        private object HandleUpdateFirstRowToImportAction(AbstractAction baseAction)
        {
            UpdateFirstRowToImportAction action = baseAction as UpdateFirstRowToImportAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateFirstRowToImport(action.FirstRowToImport);
            }

            return response;
        }

        private object HandleUpdateSelectedSheetAction(AbstractAction baseAction)
        {
            UpdateSelectedSheetAction action = baseAction as UpdateSelectedSheetAction;
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (action != null)
            {
                response = UpdateSelectedSheet(action.SelectedSheet);
            }

            return response;
        }

        /// <summary>
        /// Builds a DataFileProxy snapshot from the backing fields. The DataSets, Parent,
        /// InvalidColumnHeader, address and both offset fields are not included.
        /// </summary>
        protected override Lanvivio.Common.Protocol.Remoting.Proxy.AbstractProxy createProxy()
        {
            return new DataFileProxy(Id)
            {
                ColumnHeaderRow = columnHeaderRow,
                ExcelHeaders = excelHeaders,
                FilePath = filePath,
                LastRow = lastRow,
                SelectedSheet = selectedSheet,
                SheetList = sheetList,
                TotalColumns = totalColumns,
                TotalRows = totalRows,
                UniqueExcelField = uniqueExcelField,
                ColumnIdentifier = columnIdentifier,
                FirstRowToImport = firstRowToImport,
                ErrorCode = errorCode,
                LanvivioField = lanvivioField,
                ColumnIdentifierErrorCode = ColumnIdentifierErrorCode
            };
        }

        /// <summary>
        /// Copies identity and settings into a new DataFile, with the base cloning flag raised
        /// during the copy. Id is shared, and arrays such as excelHeaders and SheetList are copied
        /// by reference, so both objects see the same array contents. The DataSets, Parent,
        /// offsets, InvalidColumnHeader and address are not copied, so the header and column
        /// updates find no loaded DataSet until a file or sheet is loaded into the copy again.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            DataFile copy = new DataFile();
            copy.ColumnHeaderRow = ColumnHeaderRow;
            copy.FilePath = FilePath;
            copy.Id = Id;
            copy.LastRow = LastRow;
            copy.SelectedSheet = SelectedSheet;
            copy.excelHeaders = excelHeaders;
            copy.uniqueExcelField = uniqueExcelField;
            copy.SheetList = SheetList;
            copy.TotalColumns = TotalColumns;
            copy.TotalRows = TotalRows;
            copy.errorCode = errorCode;
            copy.ColumnIdentifier = columnIdentifier;
            copy.firstRowToImport = firstRowToImport;
            copy.lanvivioField = lanvivioField;
            copy.columnIdentifierErrorCode = columnIdentifierErrorCode;
            cloning = false;
            return copy;
        }

        /// <summary>
        /// Returns null; DataFile exposes no display status.
        /// </summary>
        public override System.ValueType DisplayStatus
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region utility methods

        /// <summary>
        /// Loads another sheet of the current file and recomputes headers, key column, row range
        /// and offsets from it. An empty sheet name changes nothing and returns the response
        /// without MainResponse being set here. A sheet with no headers fails with
        /// FileSplit_DataFileEmptySheet, and load errors map to message keys in the catch blocks.
        /// </summary>
        public WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            WSBResponse response = new WSBResponse();
            // Cleared first, so an earlier error does not turn a successful reload into Failure at
            // the end.
            errorCode = null;
            try
            {
                if (!string.IsNullOrEmpty(selectedSheet))
                {
                    this.selectedSheet = selectedSheet;
                    InvalidColumnHeader = false;
                    // filePath must already be set. .xlsx files use the XLSX reader starting at
                    // row 0; every other extension uses the generic sheet reader.
                    if (filePath.ToLower().EndsWith(".xlsx"))
                    {
                        excelDS = ExcelHelper.ExcelHelper.GetXLSXDataSet(filePath, this.selectedSheet, 0);
                    }
                    else
                    {
                        excelDS = ExcelHelper.ExcelHelper.GetExcelSheetDataSet(filePath, this.selectedSheet);
                    }

                    // Reset before the by-ref call, so headers from the previous sheet are not
                    // carried over.
                    originalExcelHeaders = null;
                    excelHeaders = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(excelDS, 0, ref originalExcelHeaders);
                    if (excelHeaders != null && excelHeaders.Length > 0)
                    {
                        // The first header becomes the default key column;
                        // FindColumnHeaderInWorksheet may replace it through its ref argument.
                        uniqueExcelField = excelHeaders[0];
                        if ((excelDS != null) && (excelDS.Tables.Count > 0) && (excelDS.Tables[0] != null))
                        {
                            if (excelDS.Tables[0].Rows.Count > 0)
                            {
                                // lastRow keeps its old value if the table has no rows.
                                lastRow = excelDS.Tables[0].Rows.Count;
                            }
                        }

                        // Reset so the search starts from column offset zero; the call below may
                        // set it by ref.
                        dsFirstColumnDifference = 0;
                        address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(filePath, selectedSheet, excelDS.Tables[0].Columns, ref dsFirstColumnDifference, ref uniqueExcelField);

                        if (parent != null && parent.DistributionSettings != null)
                        {
                            // All four mapping columns follow the new key column, overwriting any
                            // earlier choice.
                            parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                            parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                            parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                            parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
                        }

                        // IndexOf('C') > 0 requires a 'C' after the first character. For an
                        // address such as R5C3, the row part is the text between the first
                        // character and 'C' (5) and the column part is the text after 'C' (3).
                        // That gives header row 5, first import row 6, column offset 3 and
                        // columnIdentifier "3". Text that long.Parse rejects throws and lands in
                        // the general catch.
                        if (!string.IsNullOrEmpty(address) && address.IndexOf('C') > 0)
                        {
                            columnHeaderRow = long.Parse(address.Substring(1, address.IndexOf('C') - 1));
                            dsColumnHeaderDifference = columnHeaderRow;
                            dsFirstColumnDifference = long.Parse(address.Substring(address.IndexOf('C') + 1));
                            firstRowToImport = columnHeaderRow + 1;
                            columnIdentifier = address.Substring(address.IndexOf('C') + 1);
                        }
                        else
                        {
                            // If no header is found but data exists, row 1 is assumed to be the
                            // header and InvalidColumnHeader flags the file. With no data rows,
                            // the previous header offsets stay.
                            if (lastRow > 0)
                            {
                                columnHeaderRow = 1;
                                firstRowToImport = 2;
                                dsColumnHeaderDifference = 1;
                                InvalidColumnHeader = true;
                            }
                        }

                        // Converts the DataTable count into a worksheet row number: 100 table rows
                        // under a header on row 5 give totalRows and lastRow of 105.
                        totalRows = lastRow + dsColumnHeaderDifference;
                        lastRow = lastRow + dsColumnHeaderDifference;
                        totalColumns = excelDS.Tables[0].Columns.Count;
                    }
                    else
                    {
                        // An empty header list ends here without calling CheckStageValidity. The
                        // response carries the error key, while the errorCode field stays null.
                        response.MainResponse = Response.Failure;
                        response.ErrorCode = "FileSplit_DataFileEmptySheet";
                        parent.IsValid = false;
                        parent.MarkDirty();
                        MarkDirty();
                        return response;
                    }

                    // Re-evaluates the parent now that headers and row range have changed.
                    parent.CheckStageValidity();
                    MarkDirty();
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        response.MainResponse = Response.Failure;
                    }
                    else
                    {
                        response.MainResponse = Response.Success;
                    }
                }
            }
            catch (System.IO.FileLoadException exception)
            {
                // Each catch logs the exception, records a message key in errorCode, marks this
                // object dirty, and marks the parent invalid and dirty. Parent must be non-null on
                // these paths too.
                ILCException.HandleException(exception);
                errorCode = "FileSplit_IncompleteMSOffice";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            catch (NotSupportedException ex)
            {
                ILCException.HandleException(ex);
                errorCode = "FileSplit_ProviderNotSupportedException";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                errorCode = "FileSplit_DataFileUnableToLoad";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        /// <summary>
        /// Picks the key column from a user-entered identifier. A numeric value is a worksheet
        /// column number: with dsFirstColumnDifference 3, identifier "5" selects DataTable column 5
        /// - 3 = 2, and an out-of-range value leaves uniqueExcelField unchanged. Other text is
        /// resolved by GetExcelFieldName to a 1-based position, so a result of 4 selects index 3 if
        /// the table has at least four columns. The identifier is stored even when no column
        /// matches.
        /// </summary>
        public WSBResponse UpdateColumnIdentifier(string columnIdentifier)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            this.columnIdentifier = columnIdentifier;
            if (FieldValueValidator.IsNumeric(columnIdentifier))
            {
                if ((excelDS != null) && (excelDS.Tables.Count > 0) && (Convert.ToInt32(columnIdentifier) - dsFirstColumnDifference) >= 0 && (Convert.ToInt32(columnIdentifier) - dsFirstColumnDifference) < excelDS.Tables[0].Columns.Count)
                {
                    uniqueExcelField = excelDS.Tables[0].Columns[Convert.ToInt32(columnIdentifier) - Convert.ToInt32(dsFirstColumnDifference)].ColumnName;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(columnIdentifier))
                {
                    if ((excelDS != null) && (excelDS.Tables.Count > 0))
                    {
                        // GetExcelFieldName is called twice, once for the bounds check and once
                        // for the index. Its result must convert to an int, and an exception from
                        // Convert.ToInt32 propagates to the caller because this method has no
                        // catch.
                        if (excelDS.Tables[0].Columns.Count >= Convert.ToInt32(ExcelHelper.ExcelHelper.GetExcelFieldName(filePath, selectedSheet, columnIdentifier)))
                        {
                            uniqueExcelField = excelDS.Tables[0].Columns[Convert.ToInt32(ExcelHelper.ExcelHelper.GetExcelFieldName(filePath, selectedSheet, columnIdentifier)) - 1].ColumnName;
                        }
                    }
                }
            }

            // Pushes the possibly updated key column into the four mapping columns.
            if (parent != null && parent.DistributionSettings != null)
            {
                parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
            }
            parent.CheckStageValidity();
            MarkDirty();
            // errorCode is not cleared in this method, so an error left by an earlier load or
            // validation still makes the response Failure.
            if (!string.IsNullOrEmpty(errorCode))
            {
                response.MainResponse = Response.Failure;
            }
            else
            {
                response.MainResponse = Response.Success;
            }
            return response;
        }

        /// <summary>
        /// Sets the last imported worksheet row and recomputes the template's page limit from the
        /// row count. With TotalPages 200, LastRow 105 and FirstRowToImport 6, there are 100 rows,
        /// so each document gets 200 / 100 = 2 pages; integer division makes 250 pages give 2 as
        /// well. A count of zero or less sets the limit to 1, which also avoids dividing by zero.
        /// </summary>
        public WSBResponse UpdateImportLastLine(long importLastLine)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            lastRow = importLastLine;
            if (parent != null && parent.TemplateFileSource != null)
            {
                int totalPages = parent.TemplateFileSource.TotalPages;
                if ((LastRow - FirstRowToImport + 1) > 0)
                {
                    parent.TemplateFileSource.MaxPagesAllowedInEachDocument = parent.TemplateFileSource.TotalPages / (int)(LastRow - FirstRowToImport + 1);
                    parent.TemplateFileSource.MarkDirty();
                }
                else
                {
                    parent.TemplateFileSource.MaxPagesAllowedInEachDocument = 1;
                    parent.TemplateFileSource.MarkDirty();
                }
            }
            parent.CheckStageValidity();
            MarkDirty();
            if (!string.IsNullOrEmpty(errorCode))
            {
                response.MainResponse = Response.Failure;
            }
            else
            {
                response.MainResponse = Response.Success;
            }
            return response;
        }

        /// <summary>
        /// Moves the header row to a chosen worksheet line and rebuilds the headers from it. The
        /// line must lie between 1 and Rows.Count + dsColumnHeaderDifference; otherwise Failure is
        /// returned with nothing changed. Any exception inside, including a header list shorter
        /// than the column count during renaming, is reported as DataSource_InvalidColumnHeader
        /// with the parent marked invalid.
        /// </summary>
        public WSBResponse UpdateColumnHeaderLineNo(long columnHeaderLineNo)
        {
            WSBResponse response = new WSBResponse();
            try
            {
                if ((excelDS != null) && (excelDS.Tables.Count > 0) && (excelDS.Tables[0] != null) && (excelDS.Tables[0].Rows.Count + dsColumnHeaderDifference) >= columnHeaderLineNo && columnHeaderLineNo > 0)
                {
                    columnHeaderRow = columnHeaderLineNo;

                    excelHeaders = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(excelDS, columnHeaderLineNo - dsColumnHeaderDifference, ref originalExcelHeaders);
                    uniqueExcelField = excelHeaders[0];
                    int headerIndex = 0;
                    // Renames every DataTable column to the new header text, so lookups by
                    // UniqueExcelField, as in ValidateDataFile, use these names. excelHeaders
                    // needs at least one entry per column.
                    foreach (DataColumn dataColumn in excelDS.Tables[0].Columns)
                    {
                        dataColumn.ColumnName = excelHeaders[headerIndex++];
                    }

                    // dsFirstColumnDifference is passed in with its current value, rather than
                    // reset to zero as the loaders do.
                    address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(filePath, selectedSheet, excelDS.Tables[0].Columns, ref dsFirstColumnDifference, ref uniqueExcelField);
                    // A header that cannot be found fails only when data rows are known (lastRow >
                    // 0). By then columnHeaderRow has already been changed.
                    if (string.IsNullOrEmpty(address) || address.IndexOf('C') <= 0)
                    {
                        if (lastRow > 0)
                        {
                            InvalidColumnHeader = true;
                            response.MainResponse = Response.Failure;
                            response.ErrorCode = "DataSource_InvalidColumnHeader";
                            parent.IsValid = false;
                            parent.MarkDirty();
                            MarkDirty();
                            return response;
                        }
                    }

                    if (parent != null && parent.DistributionSettings != null)
                    {
                        parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                        parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                        parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                        parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
                    }
                    // firstRowToImport follows the header only when the next line still lies
                    // inside the data range; otherwise the old value stays.
                    if (columnHeaderLineNo + 1 <= excelDS.Tables[0].Rows.Count + dsColumnHeaderDifference)
                    {
                        firstRowToImport = columnHeaderLineNo + 1;
                    }

                    parent.CheckStageValidity();
                    MarkDirty();
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        response.MainResponse = Response.Failure;
                    }
                    else
                    {
                        response.MainResponse = Response.Success;
                    }
                }
                else
                {
                    response.MainResponse = Response.Failure;
                }
            }
            catch (Exception)
            {
                InvalidColumnHeader = true;
                response.MainResponse = Response.Failure;
                response.ErrorCode = "DataSource_InvalidColumnHeader";
                parent.IsValid = false;
                parent.MarkDirty();
                MarkDirty();
            }
            return response;
        }

        /// <summary>
        /// Loads a new workbook. It reads the sheet names, selects the first sheet and loads it,
        /// derives headers, key column, header row, offsets and row range, aligns the parent's
        /// mapping columns, and recomputes the template page limit. An empty path changes only
        /// errorCode and InvalidColumnHeader, then returns without MainResponse being set here.
        /// </summary>
        public WSBResponse UpdateDataFilePath(string dataFilePath)
        {
            WSBResponse response = new WSBResponse();
            errorCode = null;
            InvalidColumnHeader = false;
            try
            {
                if (!string.IsNullOrEmpty(dataFilePath))
                {
                    originalExcelHeaders = null;
                    filePath = dataFilePath;
                    sheetList = ExcelHelper.ExcelHelper.GetExcelSheetNames(dataFilePath);
                    // With no sheets, selectedSheet keeps its previous value and loading continues
                    // with it.
                    if (sheetList.Length > 0)
                    {
                        selectedSheet = sheetList[0];
                    }
                    if (dataFilePath.ToLower().EndsWith(".xlsx"))
                    {
                        excelDS = ExcelHelper.ExcelHelper.GetXLSXDataSet(dataFilePath, selectedSheet, 0);
                    }
                    else
                    {
                        excelDS = ExcelHelper.ExcelHelper.GetExcelSheetDataSet(dataFilePath, selectedSheet);
                    }
                    excelHeaders = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(excelDS, 0, ref originalExcelHeaders);
                    if (excelHeaders != null && excelHeaders.Length > 0)
                    {
                        uniqueExcelField = excelHeaders[0];

                        if (excelDS != null && excelDS.Tables.Count > 0 && excelDS.Tables[0] != null)
                        {
                            if (excelDS.Tables[0].Rows.Count > 0)
                            {
                                lastRow = excelDS.Tables[0].Rows.Count;
                            }
                        }

                        dsFirstColumnDifference = 0;

                        address = ExcelHelper.ExcelHelper.FindColumnHeaderInWorksheet(dataFilePath, selectedSheet, excelDS.Tables[0].Columns, ref dsFirstColumnDifference, ref uniqueExcelField);

                        if (parent != null && parent.DistributionSettings != null)
                        {
                            // A distribution setting named exactly "None" takes the key column for
                            // all four mappings.
                            if (parent.DistributionSettings.Name == "None")
                            {
                                parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                                parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
                                parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                                parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                            }
                            else
                            {
                                // For any other name, the current user's saved setting of that
                                // name supplies the folder, file-name and group mappings;
                                // PublicationTitle is not taken from it. When no saved setting is
                                // found, the current values are checked instead.
                                IDistributionSetting existingDS = Lanvivio.Platform.Context.currentContext.User.GetDistributionsSettingByName(DistributionSettingType.Distribution, parent.DistributionSettings.Name);
                                if (existingDS != null && !string.IsNullOrEmpty(parent.DistributionSettings.Name))
                                {
                                    parent.DistributionSettings.FolderNameLookup.UseMapingColumn = ((DistributionSetting)existingDS).FolderNameLookup.UseMapingColumn;
                                    parent.DistributionSettings.FileNameasPDF.UseMapingColumn = ((DistributionSetting)existingDS).FileNameasPDF.UseMapingColumn;
                                    parent.DistributionSettings.GroupLookup.UseMapingColumn = ((DistributionSetting)existingDS).GroupLookup.UseMapingColumn;
                                }

                                // Each of the three mappings is kept only if the new file has a
                                // header with that exact text, is cleared to an empty string if
                                // not, and is set to the key column when empty. For example, a
                                // saved mapping "Region" survives only if "Region" is in
                                // excelHeaders.
                                if (!string.IsNullOrEmpty(parent.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                {
                                    if (!excelHeaders.Contains(parent.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                    {
                                        parent.DistributionSettings.FolderNameLookup.UseMapingColumn = string.Empty;
                                    }
                                }
                                else
                                {
                                    parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                                }

                                if (!string.IsNullOrEmpty(parent.DistributionSettings.FileNameasPDF.UseMapingColumn))
                                {
                                    if (!excelHeaders.Contains(parent.DistributionSettings.FileNameasPDF.UseMapingColumn))
                                    {
                                        parent.DistributionSettings.FileNameasPDF.UseMapingColumn = string.Empty;
                                    }
                                }
                                else
                                {
                                    parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                                }

                                if (!string.IsNullOrEmpty(parent.DistributionSettings.GroupLookup.UseMapingColumn))
                                {
                                    if (!excelHeaders.Contains(parent.DistributionSettings.GroupLookup.UseMapingColumn))
                                    {
                                        parent.DistributionSettings.GroupLookup.UseMapingColumn = string.Empty;
                                    }
                                }
                                else
                                {
                                    parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
                                }

                                // PublicationTitle always follows the key column here.
                                parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                            }
                        }

                        if (!string.IsNullOrEmpty(address) && address.IndexOf('C') > 0)
                        {
                            columnHeaderRow = long.Parse(address.Substring(1, address.IndexOf('C') - 1));
                            dsColumnHeaderDifference = columnHeaderRow;
                            dsFirstColumnDifference = long.Parse(address.Substring(address.IndexOf('C') + 1));
                            firstRowToImport = columnHeaderRow + 1;
                            columnIdentifier = address.Substring(address.IndexOf('C') + 1);
                        }
                        else
                        {
                            if (lastRow > 0)
                            {
                                columnHeaderRow = 1;
                                firstRowToImport = 2;
                                dsColumnHeaderDifference = 1;
                                InvalidColumnHeader = true;
                            }
                        }

                        totalRows = lastRow + dsColumnHeaderDifference;
                        lastRow = lastRow + dsColumnHeaderDifference;
                        totalColumns = excelDS.Tables[0].Columns.Count;
                        // Applies the same page-limit rule as UpdateImportLastLine, using the
                        // newly derived LastRow and FirstRowToImport.
                        if (parent != null && parent.TemplateFileSource != null)
                        {
                            int totalPages = parent.TemplateFileSource.TotalPages;
                            if ((LastRow - FirstRowToImport + 1) > 0)
                            {
                                parent.TemplateFileSource.MaxPagesAllowedInEachDocument = parent.TemplateFileSource.TotalPages / (int)(LastRow - FirstRowToImport + 1);
                                parent.TemplateFileSource.MarkDirty();
                            }
                            else
                            {
                                parent.TemplateFileSource.MaxPagesAllowedInEachDocument = 1;
                                parent.TemplateFileSource.MarkDirty();
                            }
                        }
                    }
                    else
                    {
                        response.MainResponse = Response.Failure;
                        // Here the key goes into errorCode through ErrorCode, and the response
                        // itself carries no ErrorCode. This differs from the empty-sheet case in
                        // UpdateSelectedSheet.
                        this.ErrorCode = "FileSplit_DataFileEmptySheet";
                        parent.IsValid = false;
                        parent.MarkDirty();
                        MarkDirty();
                        return response;
                    }
                    parent.CheckStageValidity();
                    MarkDirty();
                    if (!string.IsNullOrEmpty(errorCode))
                    {
                        response.MainResponse = Response.Failure;
                    }
                    else
                    {
                        response.MainResponse = Response.Success;
                    }                    
                }
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                // The catches run from specific exception types to Exception, so the last block
                // only handles what the others do not.
                ILCException.HandleException(exception);
                // This one COM error code gets its own message key; every other COM failure uses
                // the generic load-failure key.
                if (exception.ErrorCode == -2147319784)
                {
                    this.ErrorCode = "ExcelHelper_OldFormatTypeLibrary";
                }
                else
                {
                    errorCode = "FileSplit_DataFileUnableToLoad";
                }
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            catch (System.IO.FileLoadException exception)
            {
                ILCException.HandleException(exception);
                errorCode = "FileSplit_IncompleteMSOffice";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            catch (ExcelConnectionOpenException e)
            {
                ILCException.HandleException(e);
                this.ErrorCode = "BulkImport_Install32BitDataDriver";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                errorCode = "FileSplit_DataFileUnableToLoad";
                MarkDirty();
                parent.IsValid = false;
                parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        /// <summary>
        /// Sets the key column directly by name, without checking it against the headers, and
        /// copies it into all four mapping columns.
        /// </summary>
        public WSBResponse UpdateUniqueExcelField(string uniqueExcelField)
        {
            WSBResponse response = new WSBResponse();
            this.uniqueExcelField = uniqueExcelField;
            if (parent != null && parent.DistributionSettings != null)
            {
                parent.DistributionSettings.FolderNameLookup.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.FileNameasPDF.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.PublicationTitle.UseMapingColumn = UniqueExcelField;
                parent.DistributionSettings.GroupLookup.UseMapingColumn = UniqueExcelField;
            }
            parent.CheckStageValidity();
            MarkDirty();
            if (!string.IsNullOrEmpty(errorCode))
            {
                response.MainResponse = Response.Failure;
            }
            else
            {
                response.MainResponse = Response.Success;
            }
            return response;
        }

        public string[] ExcelHeaders
        {
            get
            {
                return excelHeaders;
            }
            set
            {
                excelHeaders = value;
            }
        }

        public string ColumnIdentifier
        {
            get
            {
                return columnIdentifier;
            }
            set
            {
                columnIdentifier = value;
            }
        }

        /// <summary>
        /// Sets the first imported row and recomputes the template page limit by the same rule as
        /// UpdateImportLastLine. The value is not checked against LastRow or the loaded data.
        /// </summary>
        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            this.firstRowToImport = firstRowToImport;
            if (parent != null && parent.TemplateFileSource != null)
            {
                int totalPages = parent.TemplateFileSource.TotalPages;
                if ((LastRow - FirstRowToImport + 1) > 0)
                {
                    parent.TemplateFileSource.MaxPagesAllowedInEachDocument = parent.TemplateFileSource.TotalPages / (int)(LastRow - FirstRowToImport + 1);
                    parent.TemplateFileSource.MarkDirty();
                }
                else
                {
                    parent.TemplateFileSource.MaxPagesAllowedInEachDocument = 1;
                    parent.TemplateFileSource.MarkDirty();
                }
            }
            parent.CheckStageValidity();
            MarkDirty();
            if (!string.IsNullOrEmpty(errorCode))
            {
                response.MainResponse = Response.Failure;
            }
            else
            {
                response.MainResponse = Response.Success;
            }
            return response;
        }

        /// <summary>
        /// Checks that the data source is usable: a path is set, ExcelHelper can open a connection
        /// to it, headers were read, the header row is not above the DataSet offset, and, for
        /// FileSplitDynamic distributions, every row has a distinct key value. Connection and
        /// duplicate failures set errorCode and mark the parent invalid. The other false results
        /// leave errorCode null.
        /// </summary>
        public bool ValidateDataFile()
        {
            // Cleared first, so a stale error does not outlive a fresh check.
            errorCode = null;
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            try
            {
                ExcelHelper.ExcelHelper.ValidateExcelConnection(filePath);
            }
            catch (ExcelConnectionOpenException)
            {
                errorCode = "BulkImport_Install32BitDataDriver";
                parent.IsValid = false;
                return false;
            }
            catch (NotSupportedException)
            {
                errorCode = "FileSplit_ProviderNotSupportedException";
                parent.IsValid = false;
                return false;
            }
            catch (Exception)
            {
                errorCode = "FileSplit_DataFileUnableToLoad";
                parent.IsValid = false;
                return false;
            }

            if (excelHeaders == null || excelHeaders.Length < 1)
            {
                return false;
            }

            // columnHeaderRow must not be below dsColumnHeaderDifference, since their difference
            // is the DataSet row index of the header.
            if (columnHeaderRow - dsColumnHeaderDifference < 0)
            {
                return false;
            }

            //This condition is added to the function to check for duplicate data file names.
            if (parent != null && parent.DistributionType == DistributionType.FileSplitDynamic && !string.IsNullOrEmpty(UniqueExcelField) && excelDS != null && excelDS.Tables != null && excelDS.Tables.Count > 0 && excelDS.Tables[0].Rows != null && excelDS.Tables[0].Rows.Count > 0)
            {
                List<string> uniqueList = new List<string>();
                // Values are compared as strings, so DBNull cells read as empty strings and two
                // blank keys count as duplicates. The first repeated value stops the scan.
                foreach (DataRow dr in excelDS.Tables[0].Rows)
                {
                    if (!uniqueList.Contains(dr[UniqueExcelField].ToString()))
                    {
                        uniqueList.Add(dr[UniqueExcelField].ToString());
                    }
                    else
                    {
                        errorCode = "FileSplit_DataFileNameNotUnique";
                        parent.IsValid = false;
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        public string ColumnIdentifierErrorCode
        {
            get
            {
                return columnIdentifierErrorCode;
            }
            set
            {
                columnIdentifierErrorCode = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        public string LanvivioField
        {
            get
            {
                return lanvivioField;
            }
            set
            {
                lanvivioField = value;
            }
        }
    }
}
