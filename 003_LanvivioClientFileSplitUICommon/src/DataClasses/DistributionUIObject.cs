/*
 * Holds one distribution as the UI sees it, alongside the action enums for the distribution list
 * and settings screens and a template format enum. The constructor fills a DistributionUIObject in
 * one pass. UpdateDistributionUIObject can later refresh it in place by overwriting the same
 * fields without going through the property setters. Most setters skip equal values and otherwise
 * call FirePropertyChanged with the property's own name, while a few store the value silently.
 * Status is not stored; it is derived on each read from the stored DistributionStatus.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    [Serializable]
    public class DistributionUIObject : NotifyPropertyChangedBase, IUIObject
    {
        #region PrivateMemebers

        private string name;
        private DistributionType distributionType;
        private ITemplateFile templateFileSource;
        private DataFileUIObject dataFileSource;
        private ICollection<DistributionItemUIObject> distributiontems;
        private DistributionSettingsUIObject valuset;
        private DistributionStage distributionStage;
        private DistributionStatus distributionStatus;

        private bool isValid;
        private bool hasErrors;
        private long columnHeaderLineNo;
        private long lastLineToImport;
        private TemplateFieldUIObject[] templateFields;
        private string[] excelFields;
        private string uniqueExcelField;
        /// <summary>
        /// Written by the constructor and by UpdateDistributionUIObject; no property exposes it.
        /// </summary>
        private long order;

        /// <summary>
        /// All three dates are nullable. creationDate and modifiedDate are stored as given, while
        /// processingDate is normalised so that DateTime.MinValue is stored as null.
        /// </summary>
        private DateTime? creationDate;
        private DateTime? modifiedDate;
        private DateTime? processingDate;
        private string size;
        private bool hasAnyUpload;

        /// <summary>
        /// Public field behind WorkspaceName; writes to it, directly or through the property, call
        /// no FirePropertyChanged.
        /// </summary>
        public string workspaceName;

        #endregion PrivateMemebers

        #region Properties


        /// <summary>
        /// Like the other notifying setters below, an equal value returns early so nothing fires,
        /// and a new value is stored before FirePropertyChanged is called with the matching name.
        /// For strings, == compares text, so assigning an equal but distinct string is a no-op.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (name == value)
                {
                    return;
                }
                name = value;
                FirePropertyChanged("Name");
            }
        }

        public DistributionType DistributionType
        {
            get { return distributionType; }
            set
            {
                if (distributionType == value)
                {
                    return;
                }
                distributionType = value;
                FirePropertyChanged("DistributionType");
            }
        }

        /// <summary>
        /// For interface, array and collection properties the equality check compares references.
        /// Assigning a new object with identical contents still notifies, and changing an existing
        /// object's contents does not.
        /// </summary>
        public ITemplateFile TemplateFileSource
        {
            get { return templateFileSource; }
            set
            {
                if (templateFileSource == value)
                {
                    return;
                }
                templateFileSource = value;
                FirePropertyChanged("TemplateFileSource");
            }
        }

        public DataFileUIObject DataFileSource
        {
            get { return dataFileSource; }
            set
            {
                if (dataFileSource == value)
                {
                    return;
                }
                dataFileSource = value;
                FirePropertyChanged("DataFileSource");
            }
        }

        /// <summary>
        /// The notification string matches the property name exactly, spelling included, so
        /// anything keyed on that string must use it unchanged.
        /// </summary>
        public ICollection<DistributionItemUIObject> Distributiontems
        {
            get { return distributiontems; }
            set
            {
                if (distributiontems == value)
                {
                    return;
                }
                distributiontems = value;
                FirePropertyChanged("Distributiontems");
            }
        }

        public DistributionSettingsUIObject Valuset
        {
            get { return valuset; }
            set
            {
                if (valuset == value)
                {
                    return;
                }
                valuset = value;
                FirePropertyChanged("Valuset");
            }
        }

        /// <summary>
        /// The property is named Stage while its field is distributionStage. The notification uses
        /// "Stage", the same name UpdateDistributionUIObject fires.
        /// </summary>
        public DistributionStage Stage
        {
            get { return distributionStage; }
            set
            {
                if (distributionStage == value)
                {
                    return;
                }
                distributionStage = value;
                FirePropertyChanged("Stage");
            }
        }

        public bool IsValid
        {
            get { return isValid; }
            set
            {
                if (isValid == value)
                {
                    return;
                }
                isValid = value;
                FirePropertyChanged("IsValid");
            }
        }

        public long ColumnHeaderLineNo
        {
            get { return columnHeaderLineNo; }
            set
            {
                if (columnHeaderLineNo == value)
                {
                    return;
                }
                columnHeaderLineNo = value;
                FirePropertyChanged("ColumnHeaderLineNo");
            }
        }

        public long LastLineToImport
        {
            get { return lastLineToImport; }
            set
            {
                if (lastLineToImport == value)
                {
                    return;
                }
                lastLineToImport = value;
                FirePropertyChanged("LastLineToImport");
            }
        }

        public TemplateFieldUIObject[] TemplateFields
        {
            get { return templateFields; }
            set
            {
                if (templateFields == value)
                {
                    return;
                }
                templateFields = value;
                FirePropertyChanged("TemplateFields");
            }
        }

        public string[] ExcelFields
        {
            get { return excelFields; }
            set
            {
                if (excelFields == value)
                {
                    return;
                }
                excelFields = value;
                FirePropertyChanged("ExcelFields");
            }
        }

        public string UniqueExcelField
        {
            get { return uniqueExcelField; }
            set
            {
                if (uniqueExcelField == value)
                {
                    return;
                }
                uniqueExcelField = value;
                FirePropertyChanged("UniqueExcelField");
            }
        }

        /// <summary>
        /// Unlike the properties above, this setter stores the value without calling
        /// FirePropertyChanged, as do the setters of Size, ProcessingDate and DistributionStatus.
        /// </summary>
        public bool HasErrors
        {
            get { return hasErrors; }
            set
            {
                if (hasErrors == value)
                {
                    return;
                }
                hasErrors = value;
            }
        }

        public string WorkspaceName
        {
            get { return this.workspaceName; }
            set { this.workspaceName = value; }
        }

        /// <summary>
        /// Auto-property with no notification; set by both the constructor and
        /// UpdateDistributionUIObject.
        /// </summary>
        public string BatchID { get; set; }

        public string Size
        {
            get { return size; }
            set
            {
                if (size == value)
                {
                    return;
                }
                size = value;
            }
        }

        /// <summary>
        /// Assigning directly stores the value as is. Only the constructor and
        /// UpdateDistributionUIObject turn DateTime.MinValue into null.
        /// </summary>
        public DateTime? ProcessingDate
        {
            get { return processingDate; }
            set
            {
                if (processingDate == value)
                {
                    return;
                }
                processingDate = value;
            }
        }

        /// <summary>
        /// Builds a text label on every read by testing distributionStatus against seven statuses
        /// in turn and returning the member's own name, so Executed gives "Executed". Any other
        /// status gives an empty string. Because the value is computed, no notification is ever
        /// raised under the name Status.
        /// </summary>
        public string Status
        {
            get
            {
                // The local variable shares the field's name, so the field is reached through
                // this.
                string distributionStatus = string.Empty;

                if (this.distributionStatus.Equals(DistributionStatus.Draft))
                {
                    distributionStatus = "Draft";
                }

                else if (this.distributionStatus.Equals(DistributionStatus.Executed))
                {
                    distributionStatus = "Executed";
                }

                else if (this.distributionStatus.Equals(DistributionStatus.ExecutionFailed))
                {
                    distributionStatus = "ExecutionFailed";
                }


                else if (this.distributionStatus.Equals(DistributionStatus.RolledBack))
                {
                    distributionStatus = "RolledBack";
                }

                else if (this.distributionStatus.Equals(DistributionStatus.RolledBackFailed))
                {
                    distributionStatus = "RolledBackFailed";
                }

                else if (this.distributionStatus.Equals(DistributionStatus.PartiallyRollbacked))
                {
                    distributionStatus = "PartiallyRollbacked";
                }
                else if (this.distributionStatus.Equals(DistributionStatus.PreparingForRollback))
                {
                    distributionStatus = "PreparingForRollback";
                }

                return distributionStatus;
            }
        }

        /// <summary>
        /// Read-only; its value comes only from the constructor or UpdateDistributionUIObject.
        /// </summary>
        public DateTime? CreationDate
        {
            get { return this.creationDate; }
        }

        /// <summary>
        /// Exposes modifiedDate under a different name.
        /// </summary>
        public DateTime? LastChangeDate
        {
            get { return this.modifiedDate; }
        }


        /// <summary>
        /// Its setter stores silently. UpdateDistributionUIObject is the only place here that fires
        /// a "DistributionStatus" notification.
        /// </summary>
        public DistributionStatus DistributionStatus
        {
            get { return distributionStatus; }
            set
            {
                if (distributionStatus == value)
                {
                    return;
                }
                distributionStatus = value;
            }
        }

        public bool HasAnyUpload
        {
            get { return hasAnyUpload; }
            set
            {
                if (hasAnyUpload == value)
                {
                    return;
                }
                hasAnyUpload = value;
                FirePropertyChanged("HasAnyUpload");
            }
        }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Copies every argument straight into the backing fields, so no change notifications fire
        /// during construction. TemplateFileSource, DataFileSource, Distributiontems, Valuset,
        /// TemplateFields, ExcelFields, UniqueExcelField, ColumnHeaderLineNo and LastLineToImport
        /// are left at their defaults.
        /// </summary>
        public DistributionUIObject(long order, string name, string batchID, DistributionType distributionType,
           DistributionStage distributionStage, DistributionStatus status, string workspaceName, DateTime? creationDate, DateTime? modifiedDate,
            DateTime? processingDate, bool errors, bool isValid, string size, bool hasAnyUpload)
        {
            this.order = order;
            this.name = name;
            this.BatchID = batchID;
            this.distributionType = distributionType;
            this.distributionStage = distributionStage;
            this.distributionStatus = status;
            this.workspaceName = workspaceName;
            this.creationDate = creationDate;
            this.modifiedDate = modifiedDate;
            // A null date and DateTime.MinValue both become null, so passing default(DateTime)
            // reads back as no processing date; any other value is kept.
            if (processingDate != null && processingDate.Value != DateTime.MinValue)
            {
                this.processingDate = processingDate;
            }
            else
                this.processingDate = null;
            this.isValid = isValid;
            this.hasErrors = errors;
            this.size = size;
            this.hasAnyUpload = hasAnyUpload;
        }

        /// <summary>
        /// Overwrites the same fields the constructor sets, in the same way, so an existing
        /// instance can be refreshed in place. Properties not touched here keep their current
        /// values.
        /// </summary>
        public void UpdateDistributionUIObject(long order, string name, string batchID, DistributionType distributionType,
           DistributionStage distributionStage, DistributionStatus status, string workspaceName,
            DateTime? creationDate, DateTime? modifiedDate,
            DateTime? processingDate, bool errors, bool isValid, string size, bool hasAnyUpload)
        {
            this.order = order;
            this.name = name;
            this.BatchID = batchID;
            this.distributionType = distributionType;
            this.distributionStage = distributionStage;
            this.distributionStatus = status;
            this.workspaceName = workspaceName;
            this.creationDate = creationDate;
            this.modifiedDate = modifiedDate;
            // Same rule as the constructor: null or DateTime.MinValue is stored as null.
            if (processingDate != null && processingDate.Value != DateTime.MinValue)
            {
                this.processingDate = processingDate;
            }
            else
                this.processingDate = null;
            this.isValid = isValid;
            this.hasErrors = errors;
            this.size = size;
            this.hasAnyUpload = hasAnyUpload;
            // Only these two notifications fire. Changes written above to Name, IsValid,
            // HasAnyUpload, DistributionType and the other fields are not announced, so anything
            // showing them has to read them again.
            FirePropertyChanged("Stage");
            FirePropertyChanged("DistributionStatus");

        }

        #endregion Ctor
    }

    /// <summary>
    /// Values run from 0 in declaration order, so ViewOptions is 6.
    /// </summary>
    public enum DistributionListAction
    {
        NewDistribution = 0,
        Edit,
        Delete,
        Rollback,
        Rename,
        ActivateAlerts,
        ViewOptions
    }

    /// <summary>
    /// Values run from 0 in declaration order, so None is 18 and DiasbleEdit is 19.
    /// </summary>
    public enum DistributionSettingsAction
    {
        Load = 0,
        SaveModifiedCF,
        SaveAsDefaultDistributionSetting,
        GetSelectedDistributionSetting,
        FolderStructureLookUp,
        Save,
        WorkspaceSelectionChange,
        SelectFolder,
        Go,
        ItemChanged,
        SaveAsDefault,
        ValidateName,
        ValidateNameShared,
        SaveNew,
        DetachHandlers,
        SelectedSettingChanged,
        Refresh,
        FillSettingSets,
        None,
        DiasbleEdit

    }

    /// <summary>
    /// No explicit values, so TEXT is 0 and DATETIME is 4.
    /// </summary>
    public enum TemplateFormat
    {
        TEXT,
        NUMBER,
        CURRENCY,
        PERCENT,
        DATETIME
    }

}
