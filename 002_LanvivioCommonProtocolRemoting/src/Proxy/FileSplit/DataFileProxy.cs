/*
 * Stands in on the client for a data-source object on the server, named by the ObjectId handed to
 * the base FileSplitProxy. Its properties only hold values in fields of this instance, and setting
 * them sends nothing. Each Update* method instead copies one argument into a new action tagged
 * with Id, passes it to the inherited send and casts the reply to WSBResponse. It does not write
 * the matching field. A caller that wants both the server and this proxy to hold a new value must
 * call the Update* method and also set the property. Because the class is Serializable, its fields
 * travel with the proxy when it is serialized.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using System;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable()]
    public class DataFileProxy : FileSplitProxy, IDataSource
    {
        #region Constructor
        /// <summary>
        /// Passes the id to the base and sets nothing else, so strings and arrays start null and
        /// the long row values start at 0 until assigned.
        /// </summary>
        public DataFileProxy(ObjectId id)
            : base(id) { }
        #endregion

        #region IDataSource Members


        string uniqueExcelField;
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

        string filePath;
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

        /// <summary>
        /// A null reply comes back as null, while a non-null reply of any type other than
        /// WSBResponse makes the cast throw InvalidCastException; the other Update* methods in this
        /// class behave the same way.
        /// </summary>
        public virtual WSBResponse UpdateDataFilePath(string dataFilePath)
        {
            UpdateDataFilePathAction action = new UpdateDataFilePathAction(Id);
            action.DataSourcePath = dataFilePath;
            return (WSBResponse)send(action);
        }

        long columnHeaderRow;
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

        #endregion

        #region IDataSource Members


        /// <summary>
        /// No range check happens here: 0 or a negative line number goes into the action and is
        /// sent as given, and ColumnHeaderRow keeps its old value.
        /// </summary>
        public WSBResponse UpdateColumnHeaderLineNo(long columnHeaderLineNo)
        {
            UpdateColumnHeaderLineNoAction action = new UpdateColumnHeaderLineNoAction(Id);
            action.ColumnHeaderLineNo = columnHeaderLineNo;
            return (WSBResponse)send(action);
        }

        long lastRow;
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

        public WSBResponse UpdateImportLastLine(long importLastLine)
        {
            UpdateImportLastLineAction action = new UpdateImportLastLineAction(Id);
            action.ImportLastLine = importLastLine;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The getter hands out the stored array itself, not a copy, so changing an element through
        /// the result changes what later reads of SheetList see; ExcelHeaders below behaves the
        /// same way.
        /// </summary>
        string[] sheetList;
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

        long totalColumns;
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

        long totalRows;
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

        string selectedSheet;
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
        /// The parameter has the same name as the selectedSheet field and hides it inside this
        /// method, so only the action gets the value and the field stays as it was.
        /// </summary>
        public WSBResponse UpdateSelectedSheet(string selectedSheet)
        {
            UpdateSelectedSheetAction action = new UpdateSelectedSheetAction(Id);
            action.SelectedSheet = selectedSheet;
            return (WSBResponse)send(action);
        }

        string[] excelHeaders;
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
        /// Backing field for ColumnIdentifier; UpdateColumnIdentifier above sends its own argument
        /// and does not read or write this field.
        /// </summary>
        string columnIdentifer;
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

        long firstRowToImport;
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

        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            UpdateFirstRowToImportAction action = new UpdateFirstRowToImportAction(Id);
            action.FirstRowToImport = firstRowToImport;
            return (WSBResponse)send(action);
        }

        string errorCode;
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

        #endregion

        #region IDataSource Members


        string lanvivioField;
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

        string columnIdentifierErrorCode;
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

        #endregion
    }
}
