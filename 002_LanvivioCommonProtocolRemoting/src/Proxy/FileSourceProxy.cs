/*
 * Proxy for a file import task. It records the file's path, sheet, header row, row range, column
 * identifier, headers and field mappings. Each chosen setting is sent through an Update action
 * keyed by the inherited Id, and preview data, validation results, valid and invalid rows and the
 * import result are fetched the same way. The plain properties and the Update methods are
 * independent: an Update call sends its argument without touching the matching field, and setting
 * a property sends nothing. The one exception is UpdateLanvivioFields, which only stores its array
 * locally.
 */
using System;

using System.Data;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class FileSourceProxy : AbstractProxy, IImportTask
    {

        #region Instance Variables

        /// <summary>
        /// filePath and the other fields below are filled only through their setters; the Update
        /// and Get methods in this class never read them.
        /// </summary>
        private string filePath;
        private string errorCode;
        private long columnHeaderRow;
        private long lastRow;
        private string[] sheetList;
        private long totalColumns;
        private long totalRows;
        private string selectedSheet;        
        private string columnIdentifer;
        private long firstRowToImport;
        private string[] headers;
        private string[] lanvivioFields;
        private MappingField[] mappingFields;

        #endregion Instance Variables

        #region Properties

        public FileSourceProxy(ObjectId id)
            : base(id)
        {
        }

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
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

        /// <summary>
        /// Virtual, like UpdateDataFilePathV2, so a subclass can replace how the path is sent; the
        /// two differ only in the action type they build.
        /// </summary>
        public virtual WSBResponse UpdateDataFilePath(string dataFilePath)
        {
            UpdateDataFilePathAction action = new UpdateDataFilePathAction(Id);
            action.DataSourcePath = dataFilePath;
            return (WSBResponse)send(action);
        }

        public virtual WSBResponse UpdateDataFilePathV2(string dataFilePath)
        {
            UpdateDataFilePathV2Action action = new UpdateDataFilePathV2Action(Id);
            action.DataSourcePath = dataFilePath;
            return (WSBResponse)send(action);
        }


        public long ColumnHeaderRow
        {
            get
            {
                return columnHeaderRow;
            }
            set
            {
                columnHeaderRow = value;
            }
        }

        /// <summary>
        /// The parameter shadows the columnHeaderRow field, so this sends the new row number but
        /// leaves ColumnHeaderRow as it was; set the property too if local readers need it.
        /// </summary>
        public WSBResponse UpdateColumnHeaderRow(long columnHeaderRow)
        {
            UpdateColumnHeaderLineNoAction action = new UpdateColumnHeaderLineNoAction(this.Id);
            action.ColumnHeaderLineNo = columnHeaderRow;
            return (WSBResponse)send(action);
        }

        public DataTable GetPreviewData()
        {
            FileSourceActionGetPreviewData action = new FileSourceActionGetPreviewData(Id);
            // Direct DataTable cast: a null result stays null, and any other type throws
            // InvalidCastException.
            return (DataTable)send(action);
        }

        public long LastRow
        {
            get
            {
                return lastRow;
            }
            set
            {
                lastRow = value;
            }
        }

        /// <summary>
        /// Sends importLastRow as ImportLastLine on the action; LastRow on this object is not
        /// updated.
        /// </summary>
        public WSBResponse UpdateImportLastRow(long importLastRow)
        {
            UpdateImportLastLineAction action = new UpdateImportLastLineAction(this.Id);
            action.ImportLastLine = importLastRow;
            return (WSBResponse)send(action);
        }

        public string[] SheetList
        {
            get
            {
                return sheetList;
            }
            set
            {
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
                selectedSheet = value;
            }
        }

        /// <summary>
        /// Sends the sheet name only; SheetList and SelectedSheet are neither checked nor changed,
        /// so a name outside SheetList is passed on as is.
        /// </summary>
        public WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            UpdateSelectedSheetAction action = 
                            new UpdateSelectedSheetAction(this.Id);
            action.SelectedSheet = selectedSheet;
            return (WSBResponse)send(action);
        }


        /// <summary>
        /// UniqueExcelField has no matching property here, so the value exists only on the action
        /// that is sent.
        /// </summary>
        public WSBResponse UpdateUniqueExcelField(string uniqueExcelField)
        {
            UpdateUniqueExcelFieldAction action = new UpdateUniqueExcelFieldAction(Id);
            action.UniqueExcelField = uniqueExcelField;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateColumnIdentifier(string columnIdentifier)
        {
            UpdateColumnIdentifierAction action = new UpdateColumnIdentifierAction(Id);
            action.ColumnIdentifier = columnIdentifier;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Backed by the field columnIdentifer; UpdateColumnIdentifier above sends its value
        /// without writing this field.
        /// </summary>
        public string ColumnIdentifier
        {
            get
            {
                return columnIdentifer;
            }
            set
            {
                columnIdentifer = value;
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
                firstRowToImport = value;
            }
        }

        /// <summary>
        /// firstRowToImport is the parameter, so the FirstRowToImport property keeps its old value
        /// after this call.
        /// </summary>
        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            UpdateFirstRowToImportAction action = new UpdateFirstRowToImportAction(Id);
            action.FirstRowToImport = firstRowToImport;
            return (WSBResponse)send(action);
        }        

        public string[] Headers
        {
            get
            {
                return headers;
            }
            set
            {
                headers = value;
            }
        }

        public string[] LanvivioFields
        {
            get
            {
                return lanvivioFields;
            }
            set
            {
                lanvivioFields = value;
            }
        }

        public MappingField[] MappingFields
        {
            get
            {
                return mappingFields;
            }
            set
            {
                mappingFields = value;
            }
        }

        /// <summary>
        /// mappingFields here is the parameter; the MappingFields property is not changed by this
        /// call.
        /// </summary>
        public WSBResponse UpdateMappingFields(MappingField[] mappingFields)
        {
            FileSourceUpdatePMMappingFieldsAction action = new FileSourceUpdatePMMappingFieldsAction(Id);
            action.MappingFields = mappingFields;
            return (WSBResponse)send(action);
        }

        public IImportBaseResult ImportResult()
        {            
            // Sends PopulateUserObjectFromDataAction and casts the result directly to
            // IImportBaseResult, so a mismatched result throws rather than giving null.
            PopulateUserObjectFromDataAction action = new PopulateUserObjectFromDataAction(Id);
            return (IImportBaseResult)send(action);
        }

        public WSBResponse UpdateLanvivioFields(string[] lanvivioFields)
        {
            // Unlike every other Update method, this makes no send: it replaces the local array
            // and always reports Response.Success, so nothing goes out through send.
            this.lanvivioFields = lanvivioFields;
            return new WSBResponse { MainResponse = Response.Success };
        }

        /// <summary>
        /// GetInvalidRows, ValidateUserDetails and GetValidRows each send their own action; the
        /// proxy keeps no results between them.
        /// </summary>
        public DataTable GetInvalidRows()
        {
            GetInvalidRowsAction action = new GetInvalidRowsAction(Id);
            return (DataTable)send(action);
        }

        public WSBResponse ValidateUserDetails()
        {
            ValidateUserDetailsAction action = new ValidateUserDetailsAction(Id);
            return (WSBResponse)send(action);
        }

        public DataTable GetValidRows()
        {
            GetValidRowsAction action = new GetValidRowsAction(Id);
            return (DataTable)send(action);
        }

        public String AppendErrorsToSourceFile()
        {
            AppendErrorsToSourceFileAction action = new AppendErrorsToSourceFileAction(Id);
            // Direct string cast on the result; a null from send is returned as null.
            return (String)send(action);
        }
        #endregion
    }
}
