/*
 * Holds one row of distribution-item detail as plain properties, implementing IUIObject without
 * the notifying base the other UI objects use, so no change notification is raised. Two
 * constructors fill different parts of it. One sets the item's name, status, error, folder, file,
 * publication, group, size, save and print flags, alert status and exchange identity. The other
 * sets only the per-document alert fields. Whatever a constructor leaves unset keeps its default
 * value, so which properties are meaningful depends on which constructor built the row.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    public class MappingColumn : IUIObject
    {
        #region PrivateMembers
        private string name;
        private DistributionItemStatus status;
        private string errorMessage;

        private string folderName;
        private string fileName;
        private string publicationName;
        private string groupName;
        private string fileSize;
        private bool allowSave;
        private bool allowPrint;
        private string alertStatus;
        private string exchangeName;
        private string exchangeID;
        private string exchangeHost;

        #endregion PrivateMemebers

        #region Properties
        /// <summary>
        /// ExchangeName, ExchangeID and ExchangeHost have getters only. They can be set only
        /// through the first constructor and stay null in rows built by the second.
        /// </summary>
        public string ExchangeName
        {
            get
            {
                return this.exchangeName;
            }
        }

        public string ExchangeID
        {
            get
            {
                return this.exchangeID;
            }
        }

        public string ExchangeHost
        {
            get
            {
                return this.exchangeHost;
            }
        }

        public bool AllowPrint
        {
            get { return allowPrint; }
            set { allowPrint = value; }
        }

        public string AlertStatus
        {
            get { return alertStatus; }
            set { alertStatus = value; }
        }

        public bool AllowSave
        {
            get { return allowSave; }
            set { allowSave = value; }
        }

        public string FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public DistributionItemStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }

        }
        public string PublicationName
        {
            get { return publicationName; }
            set { publicationName = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// These five auto-properties are set only by the second constructor; rows built by the
        /// first constructor leave them null.
        /// </summary>
        public string AlertRecipientEmailId { get; set; }

        public string DocumentAlertStatus { get; set; }

        public string DocumentAlertErrorMessage { get; set; }

        public DateTime? DocumentAlertSentTime { get; set; }

        public string DocumentName { get; set; }
        #endregion Properties

        #region Ctor
        /// <summary>
        /// Fills every backing field from its matching argument and leaves the five alert
        /// auto-properties null.
        /// </summary>
        public MappingColumn(string name, DistributionItemStatus status, string errorMessage, string folderName, string fileName,
            string publicationName, string groupName, string fileSize, bool allowSave, bool allowPrint, string alertStatus, string exchangeName, string exchangeID, string exchangeHost)
        {
            this.name = name;
            this.status = status;
            this.errorMessage = errorMessage;
            this.folderName = folderName;
            this.fileName = fileName;
            this.publicationName = publicationName;
            this.groupName = groupName;
            this.fileSize = fileSize;
            this.allowSave = allowSave;
            this.allowPrint = allowPrint;
            this.alertStatus = alertStatus;
            this.exchangeHost = exchangeHost;
            this.exchangeID = exchangeID;
            this.exchangeName = exchangeName;
        }

        /// <summary>
        /// Sets only the alert properties and leaves every other field at its default. Name and the
        /// strings are null, Status holds the enum's default value, and AllowSave and AllowPrint
        /// are false.
        /// </summary>
        public MappingColumn(string alertRecipientEmailId, string documentAlertStatus, string documentAlertErrorMessage, DateTime? documentAlertSentTime, string documentName)
        {
            AlertRecipientEmailId = alertRecipientEmailId;
            DocumentAlertStatus = documentAlertStatus;
            DocumentAlertErrorMessage = documentAlertErrorMessage;
            DocumentAlertSentTime = documentAlertSentTime;
            DocumentName = documentName;

        }
        #endregion Ctor
    }
}
