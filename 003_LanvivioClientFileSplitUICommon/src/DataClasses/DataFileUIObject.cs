/*
 * Holds the settings of one data file chosen for import, shaped for data binding: its path,
 * worksheet, column identifier, header line, import line range, and column and line totals.
 * Setters return early on equal values, and most then raise a change notification through the base
 * class. The three line-number setters also drop values outside 1 to TotalLines, so TotalLines has
 * to be set before them. Assigning FilePath recomputes SelectedFileUri from whether the file
 * exists. The constructor and UpdateDataFileUIObject write every field directly, bypassing those
 * checks and notifications, and derive SelectedFileUri the same way.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;
using FileSplit = Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;


namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    [Serializable]
    public class DataFileUIObject : NotifyPropertyChangedBase, IUIObject
    {
        
        #region Global Properites
        /// <summary>
        /// Raw path as assigned; it may name a file that does not exist, in which case
        /// selectedFileUri is null.
        /// </summary>
        private string filePath;
        private string columnIdentifier;
        
        private string workSheetNumber;
        private long firstLinetoImport;
        private long lastLinetoImport;
        /// <summary>
        /// Upper bound for the line setters below: FirstLinetoImport, LastLinetoImport and
        /// HeadersLineNo accept only values from 1 up to this value.
        /// </summary>
        private Int64 totalLines;
        private Int64 totalColumns;
        private long headersLineNo;
        private ICollection<string> workSheetList;
        private string uniqueExcelHeader;
        private string[] excelHeaders;
        private Uri selectedFileUri;
        private string errorMessage;

        /// <summary>
        /// Assigning TotalLines raises no notification. Lowering it does not clamp
        /// FirstLinetoImport, LastLinetoImport or HeadersLineNo, which may then exceed it.
        /// </summary>
        public Int64 TotalLines
        {
            get
            {
                return totalLines;
            }
            set
            {
                if (this.totalLines == value) return;
                totalLines = value;
            }
        }

        /// <summary>
        /// Compared by reference, so a new array with the same headers still replaces the field; no
        /// notification is raised either way.
        /// </summary>
        public string[] ExcelHeaders
        {
            get { return excelHeaders; }
            set 
            {
                if (excelHeaders == value) return;
                excelHeaders = value; 
            }
        }
        
        public string WorkSheetNumber
        {
            get { return workSheetNumber; }
            set
            {
                if (workSheetNumber == value) return;
                workSheetNumber = value;
                FirePropertyChanged("WorkSheetNumber");
            }
        }

        public string ColumnIdentifier
        {
            get { return columnIdentifier; }
            set
            {
                if (columnIdentifier == value) return;
                columnIdentifier = value;
                FirePropertyChanged("ColumnIdentifier");
                


            }
        }

                
        public long LastLinetoImport
        {
            get { return lastLinetoImport; }
            set
            {
                if (this.lastLinetoImport == value) return;
                // Values outside 1 to totalLines are dropped with no notification: with totalLines
                // 100, assigning 0 or 150 leaves the previous value. The setter does not compare
                // the value with FirstLinetoImport, so a last line before the first line is
                // accepted.
                if (value > totalLines || value < 1) return;
                this.lastLinetoImport = value;
                FirePropertyChanged("LastLinetoImport");

            }
        }
        

        public long FirstLinetoImport
        {
            get
            {
                return firstLinetoImport;
            }
            set
            {
                if (this.firstLinetoImport == value) return;
                // Same range guard as LastLinetoImport; while totalLines is still 0, every
                // assignment fails it and is ignored.
                if (value > totalLines || value < 1) return;
                
                this.firstLinetoImport = value;
                FirePropertyChanged("FirstLinetoImport");

            }
        }
        
        public string FilePath
        {
            get { return filePath; }
            // Has no equality guard, so FilePath always fires. SelectedFileUri is only rebuilt
            // when the file exists and becomes null otherwise, and a SelectedFileUri notification
            // is raised as well.
            set 
            {
                filePath = value;
                if (filePath != null && LongPaths.File.Exists(filePath))
                    selectedFileUri = new Uri(LongPaths.Path.GetFullPath(filePath));
                else
                    selectedFileUri = null;
                FirePropertyChanged("FilePath"); 
                FirePropertyChanged("SelectedFileUri");
            }
        }

        public Int64 TotalColumns
        {
            get
            {
                return totalColumns;
            }
            set
            {
                if (this.totalColumns == value) return;
                totalColumns = value;
                FirePropertyChanged("TotalColumns");
            }
        }

        /// <summary>
        /// Compared by reference and stored without notification.
        /// </summary>
        public ICollection<string> WorkSheetList
        {
            get { return workSheetList; }
            set
            {
                if (workSheetList == value) return;
                workSheetList = value;

            }
        }

        

        public string UniqueExcelHeader
        {
            get { return uniqueExcelHeader; }
            set
            {
                if (uniqueExcelHeader == value) return;
                uniqueExcelHeader = value;
                FirePropertyChanged("UniqueExcelHeader");

            }
        }
        public long HeadersLineNo
        {
            get { return headersLineNo; }
            set
            {
                if (this.headersLineNo == value) return;
                // Same 1 to totalLines guard; the header line is not checked against the import
                // range.
                if (value > totalLines || value < 1) return;
                this.headersLineNo = value;
                FirePropertyChanged("HeadersLineNo");

            }
        }



        /// <summary>
        /// Setting it directly leaves FilePath untouched, so the two can disagree until FilePath is
        /// next assigned.
        /// </summary>
        public Uri SelectedFileUri 
        { 
            get { return selectedFileUri; }
            set
            {
                if (selectedFileUri == value) return;
                selectedFileUri = value;
                FirePropertyChanged("SelectedFileUri");

            }
        }

        #endregion

        /// <summary>
        /// Assigns fields directly, so line numbers outside 1 to totalLines are kept as given and
        /// no notification is raised; SelectedFileUri is derived last, from filePath alone.
        /// </summary>
        public DataFileUIObject(string filePath,long firstLinetoImport, long lastLinetoImport, string workSheetNumber, 
            string columnIdentifier, long totalColumns, long totalLines, ICollection<string> workSheetList, string uniqueExcelHeader, string[] excelHeaders,
            long headersLineNo, string errorMessage)
        {
            this.columnIdentifier = columnIdentifier;
            this.filePath = filePath;
            this.firstLinetoImport = firstLinetoImport;
            this.lastLinetoImport = lastLinetoImport;
            this.workSheetNumber = workSheetNumber;
            this.totalLines = totalLines;
            this.totalColumns = totalColumns;
            this.workSheetList = workSheetList;
            this.excelHeaders = excelHeaders;
            this.uniqueExcelHeader = uniqueExcelHeader;
            this.headersLineNo = headersLineNo;
            this.errorMessage = errorMessage;
            if (filePath != null && LongPaths.File.Exists(filePath))
                selectedFileUri = new Uri(LongPaths.Path.GetFullPath(filePath));
            else
                selectedFileUri = null;
        }
        
        /// <summary>
        /// Overwrites every field of an existing instance in place with no range checks and no
        /// notification, so listeners are not told of the new values by this call. SelectedFileUri
        /// is recomputed last from the new filePath, as in the constructor.
        /// </summary>
        public void UpdateDataFileUIObject(string filePath, long firstLinetoImport, long lastLinetoImport, string workSheetNumber,
         string columnIdentifier, long totalColumns, long totalLines, ICollection<string> workSheetList, string uniqueExcelHeader, string[] excelHeaders, 
         long headersLineNo, string errorMessage)
        {
            this.columnIdentifier = columnIdentifier;
            this.totalColumns = totalColumns;
            this.filePath = filePath;
            this.firstLinetoImport = firstLinetoImport;
            this.lastLinetoImport = lastLinetoImport;
            this.workSheetNumber = workSheetNumber;
            this.totalLines = totalLines;
            this.workSheetList = workSheetList;
            this.excelHeaders = excelHeaders;
            this.uniqueExcelHeader = uniqueExcelHeader;
            this.headersLineNo = headersLineNo;
            this.errorMessage = errorMessage;
            if (filePath != null && LongPaths.File.Exists(filePath))
                selectedFileUri = new Uri(LongPaths.Path.GetFullPath(filePath));
            else
                selectedFileUri = null;

        }

        /// <summary>
        /// Stored without notification, unlike most properties here.
        /// </summary>
        public string ErrorMessage
        {
            get 
            {
                return errorMessage; 
            }
            set
            {
                if (errorMessage == value) return;
                errorMessage = value;
            }
        }
        

    }
}
