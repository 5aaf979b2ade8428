/*
 * Holds the outcome of one server operation on one item as independent mutable properties:
 * identity and position, response and fault text, several error code and message pairs, timing,
 * command status and workspace groups. Each property only reads or writes its own backing field.
 * Nothing here checks a value or derives one value from another.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform
{
    public class ServerReport
    {
        private string id;

        private string responseString;

        private string faultCode;

        private string uploadMessage;

        private string name;

        /// <summary>
        /// Index and order numbers are kept as text and are never parsed here.
        /// </summary>
        private string indexNumber;
        private string orderNumber;

        private string version;

        /// <summary>
        /// Null until set. The getter returns the same array, so a caller that writes into it
        /// changes the report; AggResponse behaves the same way.
        /// </summary>
        private string[] actions;

        private string errorMessage;

        /// <summary>
        /// ErrorCode and ErrorMessage, WsbErrorCode and WsbErrorMessage, Code, SubCode and Message,
        /// and FaultCode and FaultDescription are separate fields. Setting one group leaves the
        /// others as they were.
        /// </summary>
        private string errorCode;

        private string faultDescription;

        private string resourceUri;

        private string sourceFolderId;

        private string code;

        private string subCode;

        private string message;

        /// <summary>
        /// Holds the zero value of EntityType until set.
        /// </summary>
        private EntityType type;

        private string sortOrderAtSource;

        private string wsbErrorCode;

        private string wsbErrorMessage;

        /// <summary>
        /// Unset times read as DateTime.MinValue. Nothing requires StartTime to come before
        /// EndTime.
        /// </summary>
        private DateTime startTime;

        private DateTime endTime;

        /// <summary>
        /// Holds the zero value of SyncCommandStatus until set.
        /// </summary>
        private SyncCommandStatus commandStatus;

        private string[] aggResponse;

        public string[] AggResponse
        {
            get { return aggResponse; }
            set { aggResponse = value; }
        }

        public SyncCommandStatus CommandStatus
        {
            get { return commandStatus; }
            set { commandStatus = value; }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        public string WsbErrorMessage
        {
            get { return wsbErrorMessage; }
            set { wsbErrorMessage = value; }
        }

        public string WsbErrorCode
        {
            get { return wsbErrorCode; }
            set { wsbErrorCode = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary, so WorkspaceGroups is non-null unless a caller assigns
        /// null. The getter hands out this live dictionary, and changes made through it show in the
        /// report.
        /// </summary>
        private Dictionary<string, string> workspaceGroups = new Dictionary<string, string>();

        public Dictionary<string,string> WorkspaceGroups
        {
            get { return workspaceGroups; }
            set { workspaceGroups = value; }
        }

        public string SortOrderAtSource
        {
            get { return sortOrderAtSource; }
            set { sortOrderAtSource = value; }
        }

        public EntityType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string SubCode
        {
            get { return subCode; }
            set { subCode = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public string SourceFolderId
        {
            get { return sourceFolderId; }
            set { sourceFolderId = value; }
        }

        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public string UploadMessage
        {
            get { return uploadMessage; }
            set { uploadMessage = value; }
        }

        public string FaultCode
        {
            get { return faultCode; }
            set { faultCode = value; }
        }

        public string ResponseString
        {
            get { return responseString; }
            set { responseString = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string IndexNumber
        {
            get { return indexNumber; }
            set { indexNumber = value; }
        }


        public string OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public string[] Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        public string FaultDescription
        {
            get { return faultDescription; }
            set { faultDescription = value; }
        }
        public string ResourceUri
        {
            get { return resourceUri; }
            set { resourceUri = value; }
        }
    }
}
