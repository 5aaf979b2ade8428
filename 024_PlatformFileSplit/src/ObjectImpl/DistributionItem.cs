/*
 * Models one row of a file-split distribution: its target workspace, folder, file name,
 * publication, group, permission and alert settings, upload results, and per-field error codes.
 * Client edits arrive as actions that addHandlers routes to the Update methods, which snapshot the
 * item into cleanStage on the first edit, assign the value, rerun the affected validators and call
 * MarkDirty. SaveChanges then drops the snapshot and revalidates, while DiscardChanges copies the
 * snapshot back. Validators only clear isValid, and some read or change sibling items through the
 * parent Distribution. The item is persisted through ISerializable and reaches clients as a
 * DistributionItemProxy.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.WSBException.CustomException;

using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;

using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;

using PlatformFileSplit.ObjectImpl.Jobs;

using Lanvivio.Common.ILResources;


namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// DistributionItem : Stores the DistributionItem information
    /// </summary>
    [Serializable]
    public partial class DistributionItem : AbstractFileSplitBusinessObject, IDistributionItem, ISerializable
    {
        #region Private Members

        private string folderName;
        private string fileName;
        private string groupName;
        private string workspaceId;
        private string generatedFilePath;
        private string publicationTitle;
        private string errorMessage;
        private string mappingColumnName;
        private string workspaceName;
        private string targetFolderPath;
        private string folderColumnValue;  // folder name in std distribution
        private string delimiter;

        /// <summary>
        /// Each error code holds a resource key when its validator rejects the field and is null or
        /// empty when the field passes. Validators record problems here instead of throwing, and
        /// createProxy forwards most of these codes so the client can show the reason beside each
        /// field.
        /// </summary>
        private string folderNameErrorCode;
        private string fileNameErrorCode;
        private string groupNameErrorCode;
        private string workspaceIdErrorCode;
        private string generatedFilePathErrorCode;
        private string publicationTitleErrorCode;
        
        // Required to store Uploaded document information from the worker process to the manager process
        public string folderId;
        public string publicationId;
        public string groupId;
        public string userId;
        /// <summary>
        /// Backs the FileSize property. Serialization stores this value twice, under "FileSize" and
        /// "fileSize", and the serialization constructor reads both keys into this one field, so
        /// the lowercase key is the one that is kept after loading.
        /// </summary>
        public string fileSize;
        // Workspace Host
        public string exchangeHost;

        //To rollback document
        public long publicationIndex;
        public long documentIndex;
        public long folderIndex;

        /// <summary>
        /// The creation and rollback flags are persisted by GetObjectData and copied back from
        /// cleanStage by RetainOldValues. None of the validity checks in this class read them.
        /// </summary>
        public bool newFolderCreated;
        public bool newGroupCreated;
        public bool newPublicationCreated;
        public bool folderRollbackSuccessful;
        public bool groupRollbackSuccessful;
        public bool publicationRollbackSuccessful;
        public bool documentRollbackSuccessful;

        public bool AlertSend;

        /// <summary>
        /// The document fields start as empty strings on a new item. The serialization constructor
        /// replaces them with the stored values.
        /// </summary>
        public string documentId = string.Empty;
        public string documentVersion = string.Empty;
        public string documentName = string.Empty;
        public string iLorderNumber = string.Empty;
        /// <summary>
        /// Both dictionaries start empty. The serialization constructor replaces them with the
        /// stored instances, and RetainOldValues assigns cleanStage's references instead of copying
        /// the entries.
        /// </summary>
        public Dictionary<string, string> documentList = new Dictionary<string, string>();
        public Dictionary<string, string> publicationList = new Dictionary<string, string>();

        /// <summary>
        /// Can stay null: the validation loops and HandleGetTemplateFieldValuesAction test for null
        /// before use. clone hands the same list to the copy, so changes made inside the
        /// TemplateFieldValue objects are also visible through cleanStage. RetainOldValues
        /// therefore also asks each entry to discard its own changes.
        /// </summary>
        private List<TemplateFieldValue> templateFieldValues;

        /// <summary>
        /// Stores multiple listing folders information in single distribution file
        /// </summary>
        public List<FolderDetails> foldersInfo;

        /// <summary>
        /// Because the class implements ISerializable, this attribute does not keep parent out of
        /// the stream: GetObjectData writes Parent explicitly and the serialization constructor
        /// reads it back. The same holds for cleanStage below.
        /// </summary>
        [NonSerialized]
        private Distribution parent;

        /// <summary>
        /// This object contains value which exists in the data source before updating with values entered by user to revert back when needed.
        /// </summary>
        [NonSerialized]
        public DistributionItem cleanStage;
        private DistributionItemStatus status;
        private bool upload;
        private bool preventPrinting;
        private bool preventSaving;
        private bool isWorkspaceDRMEnabled;
        private bool overridePreferenceImmediateAlert;
        private bool overridePreferenceImmediateAlertEnabled;
        private bool replaceExistingDocument;
        private FileSplitPermissions permission;
        private DateTime? effectiveDate;
        private SendAlertType sendAlert;
        /// <summary>
        /// Only ValidateDistributionItem, the IsValid setter, RetainOldValues, clone and a
        /// sibling's ValidateWorkspaceId ever set this back to true. Every individual validator can
        /// only set it to false, so a single failed check sticks until the next full validation.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Holds the exception from a failed folder update. ProcessUpdateFolderNameJob sets it when
        /// it reports the job as failed instead of rethrowing.
        /// </summary>
        public ILCBaseApplicationException jobException;
        private bool isDRMEnabled;
        private bool isEffectiveDateEnabled;
        private bool isFlupEnabled;
        private bool isArcEnabled;

        // Email Alert
        private string subject;
        private string message;
        private string subjectErrorCode;
        private string messageErrorCode;
        /// <summary>
        /// A new item uses the workspace's default alert subject and message, since both flags
        /// start true. The serialization constructor turns a null stored flag into false, so such
        /// an item loads as using custom text.
        /// </summary>
        private bool isDefaultSubject = true;
        private bool isDefaultMessage = true;

        /// <summary>
        /// UpdateMatchingDocumentFound recomputes isMatchingDocumentFound. isUniqueDocumentFound
        /// starts true, but after loading it is false whenever its stored value comes back null.
        /// UpdateUniqueDocumentFound recomputes it from the parent's stages.
        /// </summary>
        internal bool isMatchingDocumentFound;
        internal bool isUniqueDocumentFound = true;
        private string effectiveDateErrorCode;
        private string sendAlertErrorCode;
        /// <summary>
        /// The permission option fields are written by their setters and persisted. The getters of
        /// CanAssignPermissionsOnExecution, CanApplyPermissions and
        /// ShowApplyFolderPermissionsOption compute their results from the workspace on every read
        /// instead.
        /// </summary>
        private bool canAssignPermissionsOnExecution;
        private bool canApplyPermissions;
        private bool showApplyFolderPermissionsOption;
        private bool assignPermissionsOnExecution;
        private bool applyPermissions;
        private bool applyFolderPermissions;
        private bool permissionsActivated;

        #endregion Private Members

        #region IsRowDataInValid

        public bool IsRowDataInValid { get; set; }

        #endregion IsRowDataInValid

        #region Constructors
        /// <summary>
        /// DistributionItem : Constructor to create a distributionItem
        /// </summary>
        public DistributionItem()
        {
            // Registers DistributionItemProxy as the proxy type for this class with
            // ProxyConverter. This runs on every construction through this constructor, including
            // each clone. The serialization constructor does not make this call.
            ProxyConverter.AddProxyTypeMap(typeof(DistributionItem), typeof(DistributionItemProxy));
            // Only this constructor creates an empty foldersInfo. The serialization constructor
            // takes the stored list instead.
            foldersInfo = new List<FolderDetails>();
        }

        /// <summary>
        /// To Retrieve Persisted DistributionItem Object
        /// </summary>
        public DistributionItem(SerializationInfo info, StreamingContext context)
        {
            // Reads each value back under the key GetObjectData uses. Whenever
            // GetBoolPropertyValue returns null the flag becomes false. Each enum falls back to
            // the default passed in: AccessControlSetToInherit for Permission, FirstAccess for
            // SendAlert and Draft for Status.
            try
            {
                this.workspaceId = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceId");
                this.FileSize = PersistenceUtility.GetStringPropertyValue(info, "FileSize");
                this.folderId = PersistenceUtility.GetStringPropertyValue(info, "folderId");
                this.documentId = PersistenceUtility.GetStringPropertyValue(info, "documentId");
                this.documentVersion = PersistenceUtility.GetStringPropertyValue(info, "documentVersion");
                this.documentName = PersistenceUtility.GetStringPropertyValue(info, "documentName");
                this.iLorderNumber = PersistenceUtility.GetStringPropertyValue(info, "iLorderNumber");
                this.publicationId = PersistenceUtility.GetStringPropertyValue(info, "publicationId");
                this.groupId = PersistenceUtility.GetStringPropertyValue(info, "groupId");
                this.userId = PersistenceUtility.GetStringPropertyValue(info, "userId");
                // The FileSize assignment above already filled this same field from the "FileSize"
                // key. This read overwrites it. GetObjectData writes both keys from the same
                // field, so after a normal round trip the two values agree.
                this.fileSize = PersistenceUtility.GetStringPropertyValue(info, "fileSize");
                this.exchangeHost = PersistenceUtility.GetStringPropertyValue(info, "exchangeHost");
                this.publicationIndex = PersistenceUtility.GetIntPropertyValue(info, "publicationIndex");
                this.documentIndex = PersistenceUtility.GetIntPropertyValue(info, "documentIndex");
                this.folderIndex = PersistenceUtility.GetIntPropertyValue(info, "folderIndex");
                this.isMatchingDocumentFound = PersistenceUtility.GetBoolPropertyValue(info, "isMatchingDocumentFound") != null ? PersistenceUtility.GetBoolPropertyValue(info, "isMatchingDocumentFound").Value : false;
                this.IsDRMEnabled = PersistenceUtility.GetBoolPropertyValue(info, "IsDRMEnabled") != null ? PersistenceUtility.GetBoolPropertyValue(info, "IsDRMEnabled").Value : false;
                this.IsFlupEnabled = PersistenceUtility.GetBoolPropertyValue(info, "IsFlupEnabled") != null ? PersistenceUtility.GetBoolPropertyValue(info, "IsFlupEnabled").Value : false;
                this.IsEffectiveDateEnabled = PersistenceUtility.GetBoolPropertyValue(info, "IsEffectiveDateEnabled") != null ? PersistenceUtility.GetBoolPropertyValue(info, "IsEffectiveDateEnabled").Value : false;
                this.IsArcEnabled = PersistenceUtility.GetBoolPropertyValue(info, "IsArcEnabled") != null ? PersistenceUtility.GetBoolPropertyValue(info, "IsArcEnabled").Value : false;
                this.newFolderCreated = PersistenceUtility.GetBoolPropertyValue(info, "newFolderCreated") != null ? PersistenceUtility.GetBoolPropertyValue(info, "newFolderCreated").Value : false;
                this.newGroupCreated = PersistenceUtility.GetBoolPropertyValue(info, "newGroupCreated") != null ? PersistenceUtility.GetBoolPropertyValue(info, "newGroupCreated").Value : false;
                this.newPublicationCreated = PersistenceUtility.GetBoolPropertyValue(info, "newPublicationCreated") != null ? PersistenceUtility.GetBoolPropertyValue(info, "newPublicationCreated").Value : false;
                this.folderRollbackSuccessful = PersistenceUtility.GetBoolPropertyValue(info, "folderRollbackSuccessful") != null ? PersistenceUtility.GetBoolPropertyValue(info, "folderRollbackSuccessful").Value : false;
                this.groupRollbackSuccessful = PersistenceUtility.GetBoolPropertyValue(info, "groupRollbackSuccessful") != null ? PersistenceUtility.GetBoolPropertyValue(info, "groupRollbackSuccessful").Value : false;
                this.publicationRollbackSuccessful = PersistenceUtility.GetBoolPropertyValue(info, "publicationRollbackSuccessful") != null ? PersistenceUtility.GetBoolPropertyValue(info, "publicationRollbackSuccessful").Value : false;
                this.documentRollbackSuccessful = PersistenceUtility.GetBoolPropertyValue(info, "documentRollbackSuccessful") != null ? PersistenceUtility.GetBoolPropertyValue(info, "documentRollbackSuccessful").Value : false;
                this.AlertSend = PersistenceUtility.GetBoolPropertyValue(info, "AlertSend") != null ? PersistenceUtility.GetBoolPropertyValue(info, "AlertSend").Value : false;
                
                this.foldersInfo = (List<FolderDetails>)PersistenceUtility.GetObjectPropertyValue(info, "foldersInfo", typeof(List<FolderDetails>));
                // cleanStage comes back as a whole nested item, so an edit snapshot taken before
                // the item was stored is still there for DiscardChanges after loading.
                this.cleanStage = (DistributionItem)PersistenceUtility.GetObjectPropertyValue(info, "cleanStage", typeof(DistributionItem));
                this.documentList = (Dictionary<string, string>)PersistenceUtility.GetObjectPropertyValue(info, "documentList", typeof(Dictionary<string, string>));
                this.publicationList = (Dictionary<string, string>)PersistenceUtility.GetObjectPropertyValue(info, "publicationList", typeof(Dictionary<string, string>));
                this.ReplaceExistingDocument = PersistenceUtility.GetBoolPropertyValue(info, "ReplaceExistingDocument") != null ? PersistenceUtility.GetBoolPropertyValue(info, "ReplaceExistingDocument").Value : false;

                // ExchangeHost writes the same exchangeHost field that the "exchangeHost" key
                // filled above, so this later read is the one that is kept.
                this.ExchangeHost = PersistenceUtility.GetStringPropertyValue(info, "ExchangeHost");               
                this.Parent = (Distribution)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(Distribution));
                this.FolderColumnValue = PersistenceUtility.GetStringPropertyValue(info, "FolderColumnValue");
                this.Delimiter = PersistenceUtility.GetStringPropertyValue(info, "Delimiter");
                this.TemplateFieldValues = (List<TemplateFieldValue>)PersistenceUtility.GetObjectPropertyValue(info, "TemplateFieldValues", typeof(List<TemplateFieldValue>));
                // FileName, GroupName, PublicationTitle, FolderName and WorkspaceId are restored
                // into their fields, not through their setters. Assigning the fields keeps their
                // validators, which look up the current user's workspaces and the parent's items,
                // from running while the item loads.
                this.fileName = PersistenceUtility.GetStringPropertyValue(info, "FileName");
                this.IsValid = PersistenceUtility.GetBoolPropertyValue(info, "IsValid") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "IsValid") : false;
                this.TargetFolderPath = PersistenceUtility.GetStringPropertyValue(info, "TargetFolderPath");
                this.groupName = PersistenceUtility.GetStringPropertyValue(info, "GroupName");
                this.publicationTitle = PersistenceUtility.GetStringPropertyValue(info, "PublicationTitle");
                this.Upload = PersistenceUtility.GetBoolPropertyValue(info, "Upload") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "Upload") : false;
                Permission = (FileSplitPermissions)PersistenceUtility.GetEnumPropertyValue(info, "Permission", typeof(FileSplitPermissions), FileSplitPermissions.AccessControlSetToInherit);
                this.EffectiveDate = PersistenceUtility.GetDatePropertyValue(info, "EffectiveDate");
                this.PreventPrinting = PersistenceUtility.GetBoolPropertyValue(info, "PreventPrinting") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "PreventPrinting") : false;
                this.OverridePreferenceImmediateAlertEnabled = PersistenceUtility.GetBoolPropertyValue(info, "OverridePreferenceImmediateAlertEnabled") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "OverridePreferenceImmediateAlertEnabled") : false;
                this.OverridePreferenceImmediateAlert = PersistenceUtility.GetBoolPropertyValue(info, "OverridePreferenceImmediateAlert") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "OverridePreferenceImmediateAlert") : false;
                this.PreventSaving = PersistenceUtility.GetBoolPropertyValue(info, "PreventSaving") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "PreventSaving") : false;
                this.SendAlert = (SendAlertType)PersistenceUtility.GetEnumPropertyValue(info, "SendAlert", typeof(SendAlertType), SendAlertType.FirstAccess);
                this.GeneratedFilePath = PersistenceUtility.GetStringPropertyValue(info, "GeneratedFilePath");
                Status = (DistributionItemStatus)PersistenceUtility.GetEnumPropertyValue(info, "Status", typeof(DistributionItemStatus), DistributionItemStatus.Draft);
                this.ErrorMessage = PersistenceUtility.GetStringPropertyValue(info, "ErrorMessage");
                this.folderName = PersistenceUtility.GetStringPropertyValue(info, "FolderName");
                this.MappingColumnName = PersistenceUtility.GetStringPropertyValue(info, "MappingColumnName");
                this.WorkspaceName = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceName");
                this.FileNameErrorCode = PersistenceUtility.GetStringPropertyValue(info, "FileNameErrorCode");
                this.WorkspaceIDErrorCode = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceIDErrorCode");
                this.FolderNameErrorCode = PersistenceUtility.GetStringPropertyValue(info, "FolderNameErrorCode");
                this.PublicationTitleErrorCode = PersistenceUtility.GetStringPropertyValue(info, "PublicationTitleErrorCode");
                this.GroupNameErrorCode = PersistenceUtility.GetStringPropertyValue(info, "GroupNameErrorCode");
                this.EffectiveDateErrorCode = PersistenceUtility.GetStringPropertyValue(info, "EffectiveDateErrorCode");
                this.SendAlertErrorCode = PersistenceUtility.GetStringPropertyValue(info, "SendAlertErrorCode");
                this.Subject = PersistenceUtility.GetStringPropertyValue(info, "Subject");
                this.Message = PersistenceUtility.GetStringPropertyValue(info, "Message");
                this.IsDefaultSubject = PersistenceUtility.GetBoolPropertyValue(info, "IsDefaultSubject") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "IsDefaultSubject") : false;
                this.IsDefaultMessage = PersistenceUtility.GetBoolPropertyValue(info, "IsDefaultMessage") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "IsDefaultMessage") : false;
                this.SubjectErrorCode = PersistenceUtility.GetStringPropertyValue(info, "SubjectErrorCode");
                this.MessageErrorCode = PersistenceUtility.GetStringPropertyValue(info, "MessageErrorCode");
                this.CanAssignPermissionsOnExecution = PersistenceUtility.GetBoolPropertyValue(info, "CanAssignPermissionsOnExecution") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "CanAssignPermissionsOnExecution") : false;
                this.CanApplyPermissions = PersistenceUtility.GetBoolPropertyValue(info, "CanApplyPermissions") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "CanApplyPermissions") : false;
                this.ShowApplyFolderPermissionsOption = PersistenceUtility.GetBoolPropertyValue(info, "ShowApplyFolderPermissionsOption") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "ShowApplyFolderPermissionsOption") : false;
                this.AssignPermissionsOnExecution = PersistenceUtility.GetBoolPropertyValue(info, "AssignPermissionsOnExecution") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "AssignPermissionsOnExecution") : false;
                // ApplyPermissions is read into a nullable first. A null result goes through the
                // setter, which also runs ValidateGroupName and MarkDirty during loading. A stored
                // value is written straight to the field.
                bool? applyPermissionsValue = PersistenceUtility.GetBoolPropertyValue(info, "ApplyPermissions");
                if (applyPermissionsValue == null)
                {
                    this.ApplyPermissions = false;
                }
                else
                {
                    this.applyPermissions = applyPermissionsValue.Value;
                }
                // Written to the field directly, so loading ApplyFolderPermissions does not clear
                // applyPermissions the way its setter does when it is set to true.
                bool? applyFolderPermissions = PersistenceUtility.GetBoolPropertyValue(info, "ApplyFolderPermissions");
                this.applyFolderPermissions = applyFolderPermissions != null ? applyFolderPermissions.Value : false;
                this.PermissionsActivated = PersistenceUtility.GetBoolPropertyValue(info, "PermissionsActivated") != null ? (bool)PersistenceUtility.GetBoolPropertyValue(info, "PermissionsActivated") : false;
                // Workspace and Id belong to the base business object. Id feeds createProxy and
                // the duplicate-publication check in ValidatePublicationTitle, which tells items
                // apart by Id.
                Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                // Read under the lowercase key that GetObjectData writes. A null result gives
                // false here even though a newly constructed item starts with true.
                this.UniqueDocumentFound = PersistenceUtility.GetBoolPropertyValue(info, "isUniqueDocumentFound") != null ? PersistenceUtility.GetBoolPropertyValue(info, "isUniqueDocumentFound").Value : false;
            }
            catch (Exception ex)
            {
                // Any failure while reading, including an invalid cast of a stored object, is
                // passed to ILCException.HandleException. It is then rethrown as
                // SaveRetrievePersistedDataException with the original exception as the inner one.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving distribution item.", ex);
            }
        }

        #endregion Constructors

        #region ISerializable Member
        /// <summary>
        /// The Demand requires callers of GetObjectData to hold the SerializationFormatter
        /// permission.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Each key written here has to match the key the serialization constructor reads. A
            // value added on only one side is not restored after a round trip, and the casing of
            // keys such as "fileSize" and "FileSize" matters.
            try
            {
                info.AddValue("FileSize", this.FileSize);
                info.AddValue("folderId", this.folderId);
                info.AddValue("documentId", this.documentId);
                info.AddValue("documentVersion", this.documentVersion);
                info.AddValue("documentName",this.documentName);
                info.AddValue("iLorderNumber",this.iLorderNumber);
                info.AddValue("publicationId", this.publicationId);
                info.AddValue("groupId", this.groupId);
                info.AddValue("userId", this.userId);
                // This is the second copy of the file size. The property above writes the same
                // field under "FileSize".
                info.AddValue("fileSize", this.fileSize);
                info.AddValue("exchangeHost", this.exchangeHost);
                info.AddValue("publicationIndex", this.publicationIndex);
                info.AddValue("documentIndex", this.documentIndex);
                info.AddValue("folderIndex", this.folderIndex);
                info.AddValue("isMatchingDocumentFound", this.isMatchingDocumentFound);
                info.AddValue("isUniqueDocumentFound", this.isUniqueDocumentFound);
                info.AddValue("newFolderCreated", this.newFolderCreated);
                info.AddValue("newGroupCreated", this.newGroupCreated);
                info.AddValue("newPublicationCreated", this.newPublicationCreated);
                info.AddValue("folderRollbackSuccessful", this.folderRollbackSuccessful);
                info.AddValue("groupRollbackSuccessful", this.groupRollbackSuccessful);
                info.AddValue("publicationRollbackSuccessful", this.publicationRollbackSuccessful);
                info.AddValue("documentRollbackSuccessful", this.documentRollbackSuccessful);
                info.AddValue("AlertSend", this.AlertSend);
                info.AddValue("foldersInfo", this.foldersInfo);

                // cleanStage and Parent are written as nested objects, so storing an item also
                // stores its pending edit snapshot and its parent Distribution.
                info.AddValue("cleanStage", this.cleanStage);
                info.AddValue("documentList", this.documentList);
                info.AddValue("publicationList", this.publicationList);
                info.AddValue("ReplaceExistingDocument", this.ReplaceExistingDocument);

                info.AddValue("ExchangeHost", this.ExchangeHost);
                info.AddValue("Parent", this.Parent);
                info.AddValue("FolderColumnValue", this.FolderColumnValue);
                info.AddValue("Delimiter", this.Delimiter);
                info.AddValue("TemplateFieldValues", this.TemplateFieldValues);
                info.AddValue("FileName", this.FileName);
                info.AddValue("IsValid", this.IsValid);
                info.AddValue("TargetFolderPath", this.TargetFolderPath);
                info.AddValue("GroupName", this.GroupName);
                info.AddValue("PublicationTitle", this.PublicationTitle);
                info.AddValue("Upload", this.Upload);
                info.AddValue("WorkspaceId", this.WorkspaceId);
                info.AddValue("Permission", this.Permission);
                info.AddValue("EffectiveDate", this.EffectiveDate);
                info.AddValue("PreventPrinting", this.PreventPrinting);
                info.AddValue("OverridePreferenceImmediateAlertEnabled", this.OverridePreferenceImmediateAlertEnabled);
                info.AddValue("OverridePreferenceImmediateAlert", this.OverridePreferenceImmediateAlert);
                info.AddValue("PreventSaving", this.PreventSaving);
                info.AddValue("SendAlert", this.SendAlert);
                info.AddValue("GeneratedFilePath", this.GeneratedFilePath);
                info.AddValue("Status", this.Status);
                info.AddValue("ErrorMessage", this.ErrorMessage);
                info.AddValue("FolderName", this.FolderName);
                info.AddValue("MappingColumnName", this.MappingColumnName);
                info.AddValue("WorkspaceName", this.WorkspaceName);
                info.AddValue("FileNameErrorCode", this.FileNameErrorCode);
                info.AddValue("WorkspaceIDErrorCode", this.WorkspaceIDErrorCode);
                info.AddValue("FolderNameErrorCode", this.FolderNameErrorCode);
                info.AddValue("PublicationTitleErrorCode", this.PublicationTitleErrorCode);
                info.AddValue("GroupNameErrorCode", this.GroupNameErrorCode);
                info.AddValue("EffectiveDateErrorCode", this.EffectiveDateErrorCode);
                info.AddValue("SendAlertErrorCode", this.SendAlertErrorCode);
                info.AddValue("Subject", this.Subject);
                info.AddValue("Message", this.Message);
                info.AddValue("IsDefaultSubject", this.IsDefaultSubject);
                info.AddValue("IsDefaultMessage", this.IsDefaultMessage);
                info.AddValue("SubjectErrorCode", this.SubjectErrorCode);
                info.AddValue("MessageErrorCode", this.MessageErrorCode);
                info.AddValue("CanAssignPermissionsOnExecution", this.CanAssignPermissionsOnExecution);
                info.AddValue("CanApplyPermissions", this.CanApplyPermissions);
                info.AddValue("ShowApplyFolderPermissionsOption", this.ShowApplyFolderPermissionsOption);
                info.AddValue("AssignPermissionsOnExecution", this.AssignPermissionsOnExecution);
                info.AddValue("ApplyPermissions", this.ApplyPermissions);
                info.AddValue("ApplyFolderPermissions", this.ApplyFolderPermissions);
                info.AddValue("PermissionsActivated", this.PermissionsActivated);
                info.AddValue("IsArcEnabled", this.IsArcEnabled);
                info.AddValue("IsEffectiveDateEnabled", IsEffectiveDateEnabled);
                info.AddValue("IsDRMEnabled",this.IsDRMEnabled);
                info.AddValue("IsFlupEnabled", this.IsFlupEnabled);
                info.AddValue("Id", this.Id);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving DistributionItem", ex);
            }
        }

        #endregion

        #region Property

        public bool IsDRMEnabled 
        {
            get 
            {
                return isDRMEnabled;
            }
            set 
            {
                isDRMEnabled = value;
            }
        }

        public bool IsEffectiveDateEnabled
        {
            get
            {
                return isEffectiveDateEnabled;
            }
            set
            {
                isEffectiveDateEnabled = value;
            }
        }

        public bool IsFlupEnabled
        {
            get
            {
                return isFlupEnabled;
            }
            set
            {
                isFlupEnabled = value;
            }
        }

        public bool IsArcEnabled
        {
            get
            {
                return isArcEnabled;
            }
            set
            {
                isArcEnabled = value;
            }
        }

        public bool ReplaceExistingDocument
        {
            get
            {
                return replaceExistingDocument;
            }
            set
            {
                replaceExistingDocument = value;
            }        
        }

        /// <summary>
        /// ExchangeHost : Stores Exchange Host
        /// </summary>
        public string ExchangeHost
        {
            get { return exchangeHost; }
            set { exchangeHost = value; }
        }

        /// <summary>
        /// ParentDistribution : Stores parent Distribution
        /// </summary>
        public Distribution Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// FolderColumnValue : Stores folder column Value from data source stored in distribution file. This will be used to while updating folder name,
        /// So original folder name value can be recovered again.
        /// </summary>
        public string FolderColumnValue
        {
            get { return folderColumnValue; }
            set { folderColumnValue = value; }
        }
        /// <summary>
        /// Delimiter : Stores Folder name Delimiter
        /// </summary>
        public string Delimiter
        {
            get { return delimiter; }
            set { delimiter = value; }
        }
        /// <summary>
        /// TemplateFieldValues : Stores TemplateFieldValue List of distributionItem
        /// </summary>
        public List<TemplateFieldValue> TemplateFieldValues
        {
            get { return templateFieldValues; }
            set { templateFieldValues = value; }
        }
        /// <summary>
        /// FileName : Stores File Name
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            // Every assignment revalidates. Setting FileName can therefore change
            // fileNameErrorCode, workspaceIdErrorCode and isValid, and it queries the current
            // user's workspace.
            set
            {
                fileName = value;
                ValidateFileName();
            }
        }

        /// <summary>
        /// A plain setter: unlike ValidateDistributionItem, it neither reruns validators nor marks
        /// this item or the parent dirty.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        /// <summary>
        /// Recomputes validity from scratch. It clears the main error codes, assumes the item is
        /// valid, then reruns the field validators only when Upload is set, so an item excluded
        /// from upload always ends valid. If the result differs from the value before the call,
        /// this item and its parent are marked dirty.
        /// </summary>
        public void ValidateDistributionItem()
        {
            try
            {
                // Keeps the previous result so that dirtiness is signalled only when validity
                // actually changes, not on every call.
                bool wasItemValid = isValid;
                // Set isValid to true and then validate all the fields
                isValid = true;
                // Only these six codes are reset. The effective-date and send-alert codes are left
                // as they are and are only checked below. The subject and message codes are reset
                // by ValidateAlertSubjectMessage itself.
                fileNameErrorCode = null;
                folderNameErrorCode = null;
                generatedFilePathErrorCode = null;
                groupNameErrorCode = null;
                publicationTitleErrorCode = null;
                workspaceIdErrorCode = null;
                bool allowFolderCreation = true;
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out allowFolderCreation);
                bool overridePreferences = true;
                // overridePreferences mirrors !IsFlupEnabled. With FLUP on, the publication title,
                // group name and both alert checks are skipped, so the subject and message codes
                // keep whatever they held.
                overridePreferences = !IsFlupEnabled;
                // With Upload off none of the field checks run. The item ends valid with its main
                // codes cleared, whatever its fields contain.
                if (Upload)
                {
                    #region
                    // Each of these validators can only lower isValid, so the item stays valid
                    // only if every check passes. ValidateWorkspaceId can return early when 2FA is
                    // required, but the checks after it still run.
                    ValidateWorkspaceId();
                    ValidateFileName();
                    ValidateFolderName();
                    // Runs after ValidateFolderName and writes folderNameErrorCode only on
                    // failure. When both checks fail, the target-path error is the one left in
                    // folderNameErrorCode.
                    ValidateTargetFolderPath();
                    if (!IsFlupEnabled)
                    {
                        ValidatePublicationTitle();
                        ValidateGroupName();
                    }

                    if (overridePreferences)
                    {
                        ValidateAlertFormat();
                        ValidateAlertSubjectMessage();

                    }
                    // An invalid template field makes the item invalid, except when its error code
                    // is FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed. SaveChanges
                    // clears that particular code before revalidating.
                    if (templateFieldValues != null)
                    {
                        foreach (TemplateFieldValue templateFieldValue in templateFieldValues)
                        {
                            if (!templateFieldValue.IsValid && templateFieldValue.ErrorCode != "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed")
                            {
                                isValid = false;
                            }
                        }
                    }
                    // ValidateEffectiveDate only reads effectiveDateErrorCode, which the reset
                    // above leaves untouched. A date error set elsewhere therefore keeps the item
                    // invalid until UpdateEffectiveDate clears it.
                    ValidateEffectiveDate();
                    // One invalid uploading item marks the whole parent Distribution invalid. This
                    // method does not set the parent back to valid when the item passes.
                    if (!isValid && parent != null)
                    {
                        parent.IsValid = false;
                        parent.MarkDirty();
                    }
                    #endregion
                }
                // Example: an item that was valid and now fails the file-name check flips false,
                // so both it and its parent are marked dirty. An item that stays invalid after
                // revalidation marks nothing here.
                if (wasItemValid != isValid)
                {
                    MarkDirty();
                    if (parent != null)
                    {
                        parent.MarkDirty();
                    }
                }
            }
            catch (MultiFactorAuthenticationException ex)
            {
                // A MultiFactorAuthenticationException from any validator records MFA_2FARequired
                // on the workspace field. It marks this item and its parent invalid and dirty,
                // then rethrows to the caller. This path expects parent to be set.
                isValid = false;
                workspaceIdErrorCode = "MFA_2FARequired";
                parent.IsValid = false;
                MarkDirty();
                parent.MarkDirty();
                throw ex;
            }
        }

        /// <summary>
        /// Only reflects an error code that is set elsewhere. An empty string, which
        /// UpdateEffectiveDate assigns, counts as no error, the same as null.
        /// </summary>
        private void ValidateEffectiveDate()
        {
            if (!string.IsNullOrEmpty(effectiveDateErrorCode))
            {
                isValid = false;
            }
        }

        /// <summary>
        /// TargetFolderPath : Stores Target Folder Path
        /// </summary>
        public string TargetFolderPath
        {
            get { return targetFolderPath; }
            // Unlike FolderName, this setter does not validate. The path is only checked by
            // ValidateTargetFolderPath, which runs from ValidateDistributionItem,
            // ProcessUpdateFolderNameJob and UpdateFolder.
            set
            {
                targetFolderPath = value;
            }
        }
        /// <summary>
        /// GroupName : Stores Group Name
        /// </summary>
        public string GroupName
        {
            get { return groupName; }
            set
            {
                groupName = value;
                // Every assignment reruns ValidateGroupName. With FLUP enabled the check is
                // skipped and the previous code stays.
                ValidateGroupName();
            }
        }
        /// <summary>
        /// PublicationTitle : Stores PublicationTitle
        /// </summary>
        public string PublicationTitle
        {
            get { return publicationTitle; }
            set
            {
                publicationTitle = value;
                // UpdatePublicationTitle calls ValidatePublicationTitle again after this setter,
                // so a title edit runs the check twice with the same inputs.
                ValidatePublicationTitle();
            }
        }
        /// <summary>
        /// Upload : Stores Upload flag to specify whether to upload document or not
        /// </summary>
        public bool Upload
        {
            get { return upload; }
            // A plain setter. UpdateUpload writes the field directly, and validity follows the new
            // flag only at the next ValidateDistributionItem.
            set { upload = value; }
        }

        /// <summary>
        /// WorkspaceId : Stores WorkspaceId
        /// </summary>
        public string WorkspaceId
        {
            get { return workspaceId; }
            set
            {
                workspaceId = value;
                // ValidateWorkspaceId also refreshes ExchangeHost when the workspace resolves. It
                // can also flag this item, or clear the cross-item workspace error on sibling
                // items, when exchange selection is enabled.
                ValidateWorkspaceId();
            }
        }

        /// <summary>
        /// Permission : Stores Permission
        /// </summary>
        public FileSplitPermissions Permission
        {
            get { return permission; }
            set { permission = value; }
        }

        /// <summary>
        /// EffectiveDate : Stores EffectiveDate
        /// </summary>
        public DateTime? EffectiveDate
        {
            get { return effectiveDate; }
            set
            {
                // Not validated on assignment. UpdateWorkspaceId clears the date for workspaces
                // without effective dates and sets it to the current local time when the workspace
                // uses them and no date is set.
                effectiveDate = value;
            }
        }

        /// <summary>
        /// PreventPrinting : Stores whether printing is prevented or not
        /// </summary>
        public bool PreventPrinting
        {
            get { return preventPrinting; }
            set { preventPrinting = value; }
        }

        public bool OverridePreferenceImmediateAlertEnabled
        {
            get { return overridePreferenceImmediateAlertEnabled; }
            set { overridePreferenceImmediateAlertEnabled = value; }
        }

        public bool OverridePreferenceImmediateAlert
        {
            get { return overridePreferenceImmediateAlert; }
            set { overridePreferenceImmediateAlert = value; }
        }

        public bool PreventSaving
        {
            get { return preventSaving; }
            set { preventSaving = value; }
        }
        /// <summary>
        /// SendAlert : Stores SendAlert
        /// </summary>
        public SendAlertType SendAlert
        {
            get { return sendAlert; }
            set
            {
                // A plain setter. UpdateSendAlert is what also adjusts the immediate-alert
                // override flags and clears SendAlertErrorCode.
                sendAlert = value;
            }
        }

        /// <summary>
        /// GeneratedFilePath : Stores generated file path
        /// </summary>
        public string GeneratedFilePath
        {
            get { return generatedFilePath; }
            set { generatedFilePath = value; }
        }
        /// <summary>
        /// Status : Stores status of DistributionItem
        /// </summary>
        public DistributionItemStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        /// <summary>
        /// ErrorMessage : Stores ErrorMessage of DistributionItem
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
        /// <summary>
        /// FolderName : Stores FolderName
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set
            {
                folderName = value;
                // Setting FolderName validates, and ValidateFolderName can shorten the stored
                // value to its last backslash-separated segment. Reading it back can therefore
                // return less than was assigned.
                ValidateFolderName();
            }
        }        

        public string[] AlertRecipientEmailId { get; set; }

        public string[] DocumentAlertStatus { get; set; }

        public string[] DocumentAlertSubCode { get; set; }

        public List<DateTime?> DocumentAlertSentTime { get; set; }

        /// <summary>
        /// DocumentName : Stores DocumentName
        /// </summary>
        public string DocumentName { get; set; }

        public string ILorderNumber { get; set; }

        #endregion Property

        #region Private Method

        /// <summary>
        /// Validate whether the allocated workspaceId is valid and the role is configured
        /// </summary>        
        private void ValidateWorkspaceId()
        {
            // Starts by clearing its own code, so an earlier workspace error disappears unless a
            // check below sets it again. An empty id is flagged, but the method still continues to
            // the workspace lookup.
            workspaceIdErrorCode = null;
            if (string.IsNullOrEmpty(workspaceId))
            {
                workspaceIdErrorCode = "FileSplit_WorkspaceIdRequired";
                isValid = false;
            }
            // Looks the id up among the current user's workspaces. When it resolves, the host is
            // copied into ExchangeHost before any other check, so the host is updated even if the
            // 2FA check then fails.
            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
            if (workspace != null)
            {
                ExchangeHost = workspace.getHost();
                // An ARC workspace that is secured and whose 2FA is not yet validated fails with
                // MFA_2FARequired. The method also invalidates the parent and returns at once,
                // skipping the cross-item comparison below.
                if (workspace.ArcEnabled && workspace.IsSecuredWorkspace && (!workspace.is2FAValidated))
                {
                    isValid = false;
                    MarkDirty();
                    workspaceIdErrorCode = "MFA_2FARequired";
                    parent.IsValid = false;
                    parent.MarkDirty();
                    return;
                }
            }

            // bool.TryParse writes false to its out argument when the configuration text is null
            // or not a boolean. The cross-item comparison therefore runs only when
            // FileSplitAllowExchangeSelectionInEditItem is configured as true.
            bool allowExchangeSelection = false;
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowExchangeSelectionInEditItem"), out allowExchangeSelection);
            if (allowExchangeSelection)
            {
                if (parent != null)
                {
                    if (parent.DistributionItems != null && parent.DistributionItems.Length > 0)
                    {
                        // Any other uploading item with a different workspace id makes this item
                        // invalid with FileSplit_DistributionItemsDifferentWorkspaceID. The scan
                        // stops at the first mismatch. Example: items on workspaces "W1" and "W2",
                        // both uploading, flag whichever of them is validated.
                        foreach (DistributionItem distributionItem in parent.DistributionItems)
                        {
                            if ((workspaceId != distributionItem.workspaceId) && distributionItem.Upload == true)
                            {
                                this.isValid = false;
                                this.workspaceIdErrorCode = "FileSplit_DistributionItemsDifferentWorkspaceID";
                                break;
                            }
                        }
                        // When this item passed the cross-item check, siblings that were invalid
                        // only because of the workspace mismatch become valid again. This happens
                        // only if their file, folder, generated-path, group and publication codes
                        // are all empty. Example: A was flagged for differing from B; B is set to
                        // A's workspace, B passes, and A is cleared.
                        if (this.isValid || workspaceIdErrorCode != "FileSplit_DistributionItemsDifferentWorkspaceID")
                        {
                            foreach (DistributionItem distributionItem in parent.DistributionItems)
                            {
                                if (distributionItem.isValid == false && distributionItem.workspaceIdErrorCode == "FileSplit_DistributionItemsDifferentWorkspaceID")
                                {
                                    if (string.IsNullOrEmpty(distributionItem.fileNameErrorCode) && string.IsNullOrEmpty(distributionItem.folderNameErrorCode) && string.IsNullOrEmpty(distributionItem.generatedFilePathErrorCode) && string.IsNullOrEmpty(distributionItem.groupNameErrorCode) && string.IsNullOrEmpty(distributionItem.publicationTitleErrorCode))
                                    {
                                        distributionItem.isValid = true;
                                        distributionItem.workspaceIdErrorCode = null;
                                        distributionItem.MarkDirty();
                                    }
                                }
                            }
                        }

                    }

                }
            }
        }

        /// <summary>
        /// Validate FileName
        /// </summary>
        public void ValidateFileName()
        {
            fileNameErrorCode = null;
            // A null, empty or whitespace-only name fails at once, before any configuration or
            // workspace lookup.
            if (fileName == null || string.IsNullOrEmpty(fileName.Trim()))
            {
                fileNameErrorCode = "FileSplit_FileNameRequired";
                isValid = false;
            }
            else
            {
                Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                // To obtain workspace based information 
                if (Context.currentContext != null && Context.currentContext.User != null && workspaceId!= null)
                {
                    AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                    if (workspace != null)
                    {
                        // ARC workspaces use the ArcDocumentValidation limits, and other
                        // workspaces use X5AttachmentValidation. The checks form an else-if chain,
                        // so only the first failure is reported. Example: an over-long name that
                        // also contains a forbidden character reports only the length error.
                        if (workspace.ArcEnabled)
                        {
                            if (fileName.Length > ArcDocumentValidation.Length)
                            {
                                fileNameErrorCode = "FileSplit_FileNameLengthExceeded";
                                isValid = false;

                            }
                            else if (fileName.IndexOfAny(ArcDocumentValidation.NotAllowedChars) >= 0 || fileName.IndexOf(ArcDocumentValidation.NotAllowedStr2) >= 0)
                            {
                                fileNameErrorCode = "FileSplit_ArcFileNameInvalidCharacters";
                                isValid = false;

                            }
                            else if (fileName.StartsWith("."))
                            {
                                fileNameErrorCode = "FileSplit_ArcFileNameFirstDot";
                          
                                isValid = false;

                            }
                        }
                        else
                        {
                            if (fileName.Length > X5AttachmentValidation.Length)
                            {
                                fileNameErrorCode = "FileSplit_X5FileNameLengthExceeded";
                                isValid = false;
                            }
                            else if (fileName.IndexOfAny(X5AttachmentValidation.NotAllowedChars) >= 0 || fileName.IndexOf(X5AttachmentValidation.NotAllowedStr2) >= 0)
                            {

                                fileNameErrorCode = "FileSplit_X5FileNameInvalidCharacters";

                                isValid = false;

                            }
                        }
                    }
                }
                else
                {
                    // Without a current user or a workspaceId the name cannot be checked against
                    // any limit, so the error is recorded on the workspace field and
                    // fileNameErrorCode stays null.
                    workspaceIdErrorCode = "FileSplit_WorkspaceNotSelected";
                    isValid = false;
                }
            }
        }
        /// <summary>
        /// Validate TargetFolderPath
        /// </summary>
        private void ValidateTargetFolderPath()
        {
            // Skipped when the item has no parent and for FolderCreation distributions. Those use
            // folderId, which ValidateFolderName checks instead of a path.
            if (parent != null && parent.DistributionType != DistributionType.FolderCreation)
            {
                // An empty path fails, and the error is recorded in folderNameErrorCode, the same
                // field ValidateFolderName uses.
                if (string.IsNullOrEmpty(targetFolderPath))
                {
                    folderNameErrorCode = "FileSplit_GeneratedFilePathRequired";
                    isValid = false;
                }
                else
                {
                    // check if the folder exists.
                    if (!IsTargetFolderExists(targetFolderPath))
                    {
                        // A path that does not resolve is an error only when the distribution
                        // settings forbid creating folders. With IsCreateFolder set, or with no
                        // settings object, a path that does not yet exist is accepted.
                        if (parent != null && parent.DistributionSettings != null && !parent.DistributionSettings.IsCreateFolder)
                        {
                            folderNameErrorCode = "FileSplit_TargetFolderPathNotExisting";
                            isValid = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate Publication Alert Format
        /// </summary>
        private void ValidateAlertFormat()
        {
            // Only reflects sendAlertErrorCode as it was set elsewhere. UpdateSendAlert clears
            // that code, so choosing an alert type again removes the error.
            if(!string.IsNullOrEmpty(sendAlertErrorCode))
            {
                isValid = false;
            }
        }

        /// <summary>
        /// Validate Publication Alert Subject and Message
        /// </summary>
        private void ValidateAlertSubjectMessage()
        {
            // Both codes are reset on every run, so an earlier subject or message error disappears
            // once the text is acceptable or the default text is chosen again.
            SubjectErrorCode = null;
            MessageErrorCode = null;
            // A custom subject is required only when an alert will be sent. Example:
            // IsDefaultSubject false, SendAlert FirstAccess and Subject of three spaces gives
            // FileSplit_AlertSubjectIsEmpty, while the same subject with DoNotSendAlert passes.
            if (!IsDefaultSubject && SendAlert != SendAlertType.DoNotSendAlert)
            {
                if (string.IsNullOrEmpty(Subject) || string.IsNullOrEmpty(Subject.Trim()))
                {
                    SubjectErrorCode = "FileSplit_AlertSubjectIsEmpty";
                    isValid = false;
                }
                else if (Subject.Length > AlertDetailsValidation.AlertSubjectMaxLength)
                {
                    SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
                    isValid = false;
                }                
            }
            // A custom message may be empty. Only its length is limited, and this check does not
            // depend on the alert type.
            if (!IsDefaultMessage)
            {
                if (!string.IsNullOrEmpty(Message) && Message.Length > AlertDetailsValidation.AlertMessageMaxLength)
                {
                    MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
                    isValid = false;
                }
            }
        }

        /// <summary>
        /// Validate GroupName
        /// </summary>
        private void ValidateGroupName()
        {
            //group and user can be present in data source

            if (!IsFlupEnabled)
            {
                // The whole check is skipped when FLUP is enabled, leaving groupNameErrorCode as
                // it was. Without a parent the code is cleared and nothing else is checked.
                groupNameErrorCode = null;
                if (parent != null)
                {
                    if (parent.DistributionType != DistributionType.FolderCreation)
                    {
                        // For distributions other than FolderCreation, the group matters only when
                        // explicit permissions are applied and folder permissions are not.
                        // Otherwise the name is not checked at all.
                        if (!ApplyFolderPermissions && ApplyPermissions)
                        {
                    
                        if (groupName == null || string.IsNullOrEmpty(groupName.Trim()))
                        {
                            groupNameErrorCode = "FileSplit_GroupNameRequired";
                            isValid = false;
                        }
                        else
                        {
                            // Length and forbidden characters form an else-if chain. The existence
                            // lookup below still runs after either failure and can replace that
                            // code with FileSplit_GroupNameNotFound.
                            if (groupName.Length > GroupValidation.Length)
                            {
                                groupNameErrorCode = "FileSplit_GroupNameExceedingMaxLength";
                                isValid = false;
                            }
                            else if (groupName.IndexOfAny(GroupValidation.NotAllowedChars) >= 0 || groupName.IndexOf(GroupValidation.NotAllowedStr) >= 0)
                            {
                                groupNameErrorCode = "FileSplit_GroupNameInvalidCharacters";
                                isValid = false;
                            }                            
                            if (workspaceId != null)
                            {
                                // The group must already exist in the workspace only when the
                                // settings forbid creating groups. With IsCreateGroup set, an
                                // unknown name is accepted.
                                if (parent != null && parent.DistributionSettings != null && !parent.DistributionSettings.IsCreateGroup)
                                {
                                    WorkspaceUserGroup workspaceGroup = WSBHelper.GetWorkspaceGroup(groupName, workspaceId);
                                    if (workspaceGroup == null)
                                    {
                                        groupNameErrorCode = "FileSplit_GroupNameNotFound";
                                        isValid = false;
                                    }
                                }
                            }
                        }
                        }
                    }
                    else
                    {
                        // In FolderCreation distributions the group can come from the data source
                        // as an id. A name is required when neither a group id nor a user id is
                        // present.
                        if (string.IsNullOrEmpty(groupId) && string.IsNullOrEmpty(userId))
                        {
                            if (groupName == null || string.IsNullOrEmpty(groupName.Trim()))
                            {
                                groupNameErrorCode = "FileSplit_GroupNameRequired";
                                isValid = false;
                            }
                        }

                        if (workspaceId != null)
                        {
                            // A known group id must still resolve in the workspace, checked by id
                            // through GetWorkspaceGroupWithId. Without an id the name is required
                            // again, even when a user id is present.
                            if (groupId != null)
                            {
                                WorkspaceUserGroup workspaceGroup = WSBHelper.GetWorkspaceGroupWithId(groupId, workspaceId);
                                if (workspaceGroup == null)
                                {
                                    groupNameErrorCode = "FileSplit_DelimiterGroupNotFound";
                                    isValid = false;
                                }
                            }
                            else
                            {
                                if (groupName == null || string.IsNullOrEmpty(groupName.Trim()))
                                {
                                    groupNameErrorCode = "FileSplit_GroupNameRequired";
                                    isValid = false;
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate Publication Title
        /// </summary>
        private void ValidatePublicationTitle()
        {
            // Resets only its own code. The lookup below has no guard for a missing user context,
            // unlike ValidateFileName.
            publicationTitleErrorCode = null;

            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
            if (workspace != null)
            {
                // ARC workspaces get no title checks at all, so for them this method only clears
                // the code. Non-ARC titles are required, length-limited and character-checked.
                if (!workspace.ArcEnabled)
                {
                    if (publicationTitle == null || string.IsNullOrEmpty(publicationTitle.Trim()))
                    {
                        PublicationTitleErrorCode = "FileSplit_PublicationTitleRequired";
                        isValid = false;
                        // A missing title returns at once, so the duplicate scan below does not
                        // run until a title is entered.
                        return;
                    }
                    else
                    {
                        // Length and characters form an else-if chain. The sibling scan still runs
                        // after either failure and can overwrite the code with the duplicate
                        // error.
                        if (publicationTitle.Length > X5PublicationValidation.Length)
                        {
                            PublicationTitleErrorCode = "FileSplit_PublicationTitleLengthExceeded";
                            isValid = false;
                        }
                        else if (publicationTitle.IndexOfAny(X5PublicationValidation.NotAllowedChars) >= 0 || publicationTitle.IndexOf(X5PublicationValidation.NotAllowedStr2) >= 0 || publicationTitle.IndexOf(X5PublicationValidation.NotAllowedStr1) >= 0)
                        {
                            PublicationTitleErrorCode = "FileSplit_PublicationTitleInvalidCharacters";
                            isValid = false;

                        }
                    }
                    // Check if publication title exists or not, if yes then only one vm file has to be generated, rest "DistributionItems" should be invalid
                    if (parent != null)
                    {
                        if (parent.DistributionItems != null && parent.DistributionItems.Length > 0)
                        {
                            // Another item clashes when it has a different Id and a different
                            // groupId and either shares this publicationId, or shares the title
                            // and the folder (by folderId when set, else by folderName). Example:
                            // two items titled "Q-Report" in folder "F7" with groups "G1" and "G2"
                            // are flagged; with the same group they are not.
                            foreach (DistributionItem distributionItem in parent.DistributionItems)
                            {
                                if (publicationId != null)
                                {
                                    if (publicationId == distributionItem.publicationId && !Id.Equals(distributionItem.Id) && groupId != distributionItem.groupId)
                                    {
                                        isValid = false;
                                        publicationTitleErrorCode = "FileSplit_DistributionItemsSamePublicationID";
                                        return;
                                    }
                                }
                                if (publicationTitle != null)
                                {
                                    if (folderId != null)
                                    {
                                        if (publicationTitle == distributionItem.publicationTitle && folderId == distributionItem.folderId && !Id.Equals(distributionItem.Id) && groupId != distributionItem.groupId)
                                        {
                                            isValid = false;
                                            publicationTitleErrorCode = "FileSplit_DistributionItemsSamePublicationID";
                                            return;
                                        }
                                    }
                                    else if (folderName != null)
                                    {
                                        if (publicationTitle == distributionItem.publicationTitle && folderName == distributionItem.folderName && !Id.Equals(distributionItem.Id) && groupId != distributionItem.groupId)
                                        {
                                            isValid = false;
                                            publicationTitleErrorCode = "FileSplit_DistributionItemsSamePublicationID";
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An id that does not resolve to one of the user's workspaces is reported on the
                // workspace field, not on the title.
                workspaceIdErrorCode = "FileSplit_WorkspaceNotFoundWithSpecifiedID";
                isValid = false;
            }
            return;
        }       

        /// <summary>
        /// Validate GeneratedFilePath
        /// </summary>
        private void ValidateGeneratedFilePath()
        {
            if (string.IsNullOrEmpty(generatedFilePath))
            {
                FileNameErrorCode = "FileSplit_GeneratedFilePathRequired";
                isValid = false;
            }
        }

        /// <summary>
        /// Validate FolderName
        /// </summary>
        private void ValidateFolderName()
        {
            // bool.TryParse writes false to its out argument when the text is null or not a
            // boolean, so the initial true does not survive. Folder checks run only when
            // FileSplitAllowFolderCreation is configured as true, and otherwise the previous code
            // is left untouched.
            bool allowFolderCreation = true;
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("FileSplitAllowFolderCreation"), out allowFolderCreation);
            if (allowFolderCreation)
            {
                folderNameErrorCode = null;
                if (parent != null)
                {
                    if (parent.DistributionType != DistributionType.FolderCreation)
                    {
                        // For path-based distributions a folder name is required. A value made
                        // only of whitespace counts as missing.
                        if (folderName == null || string.IsNullOrEmpty(folderName.Trim()))
                        {
                            folderNameErrorCode = "FileSplit_FolderNameRequired";
                            isValid = false;
                        }
                        else
                        {
                            // Keeps only the last backslash-separated segment and writes it back
                            // into the field, so later reads see the leaf name. Example:
                            // "Root\Sub\Leaf" becomes "Leaf", and only "Leaf" is measured and
                            // character-checked.
                            string[] tatgetPath = folderName.Split('\\');
                            folderName = tatgetPath[tatgetPath.Length - 1];
                            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                            if (workspace != null)
                            {
                                if (workspace.ArcEnabled)
                                {
                                    // ARC limits come from the workspace itself. When that limit
                                    // equals ArcFolderValidation.OldLength, the older length
                                    // message is reported instead of the current one.
                                    if (folderName.Length > workspace.GetMaxFolderNameLength())
                                    {
                                        if (workspace.GetMaxFolderNameLength() == ArcFolderValidation.OldLength)
                                        {
                                            folderNameErrorCode = "FileSplit_OldFolderNameLengthExceeded";
                                        }
                                        else
                                        {
                                            folderNameErrorCode = "FileSplit_FolderNameLengthExceeded";
                                        }
                                        isValid = false;
                                    }
                                    else if (folderName.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0 || folderName.IndexOf(ArcFolderValidation.NotAllowedStr2) >= 0)
                                    {
                                        folderNameErrorCode = "FileSplit_ArcFolderNameInvalidCharacters";

                                        isValid = false;

                                    }
                                }
                                else
                                {
                                    // Non-ARC workspaces use the fixed X5FolderValidation limits
                                    // and always report the older length message for an over-long
                                    // name.
                                    if (folderName.Length > X5FolderValidation.Length)
                                    {
                                        folderNameErrorCode = "FileSplit_OldFolderNameLengthExceeded";
                                        isValid = false;
                                    }
                                    else if (folderName.IndexOfAny(X5FolderValidation.NotAllowedChars) >= 0 || folderName.IndexOf(X5FolderValidation.NotAllowedStr2) >= 0)
                                    {

                                        folderNameErrorCode = "FileSplit_X5FolderNameInvalidCharacters";

                                        isValid = false;

                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // FolderCreation distributions identify the folder by folderId, which must
                        // resolve in the workspace. With no folderId the item fails with
                        // FileSplit_TargetFolderPath. Nothing is checked when workspaceId is null.
                        if (workspaceId != null)
                        {
                            if (folderId != null)
                            {
                                AbstractFolder workspaceFolder = WSBHelper.GetFolderById(workspaceId, folderId);
                                if (workspaceFolder == null)
                                {
                                    folderNameErrorCode = "FileSplit_DelimiterFolderNotFound";
                                    isValid = false;
                                }
                            }
                            else
                            {
                                folderNameErrorCode = "FileSplit_TargetFolderPath";
                                isValid = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the path one segment at a time and returns false at the first segment that does
        /// not resolve. Example: "A\B\C" looks up mapped top-level folder "A", then child "B" of A,
        /// then child "C" of B, and returns true only if all three exist.
        /// </summary>
        private bool IsTargetFolderExists(string folderPath)
        {
            string[] tagetPath = folderPath.Split('\\');

            AbstractFolder folder = WSBHelper.GetMappedTopLevelFolder(tagetPath[0], workspaceId);

            if (folder == null)
            {
                return false;
            }
            for (int folderPathStep = 1; folderPathStep < tagetPath.Length; folderPathStep++)
            {
                AbstractFolder targetFolder = WSBHelper.GetMappedChildFolder(folder, tagetPath[folderPathStep]);
                if (targetFolder == null)
                {
                    return false;
                }
                folder = targetFolder;
            }
            return true;
        }

        #endregion Private Method

        #region Public methods

        protected override AbstractProxy createProxy()
        {
            // Builds the client-side copy keyed by this item's Id. The permission options are read
            // through their getters, which recompute them from the current workspace, so building
            // a proxy performs workspace lookups.
            var proxy = new DistributionItemProxy(Id);

            proxy.EffectiveDate = this.effectiveDate;
            proxy.GroupName = this.groupName;
            proxy.OverridePreferenceImmediateAlert = this.OverridePreferenceImmediateAlert;
            proxy.OverridePreferenceImmediateAlertEnabled = this.OverridePreferenceImmediateAlertEnabled;
            proxy.CanAssignPermissionsOnExecution = this.CanAssignPermissionsOnExecution;
            proxy.CanApplyPermissions = this.CanApplyPermissions;
            proxy.ShowApplyFolderPermissionsOption = this.ShowApplyFolderPermissionsOption;
            proxy.AssignPermissionsOnExecution = this.AssignPermissionsOnExecution;
            proxy.FileName = this.fileName;
            proxy.FolderName = this.folderName;
            proxy.GeneratedFilePath = this.generatedFilePath;
            proxy.FileSize = this.fileSize;
            proxy.Permission = this.permission;
            proxy.ErrorMessage = errorMessage;
            proxy.PreventPrinting = this.preventPrinting;
            proxy.PublicationTitle = this.publicationTitle;
            proxy.PreventSaving = this.preventSaving;
            proxy.SendAlert = this.sendAlert;
            proxy.Permission = this.permission;
            proxy.Status = this.status;
            proxy.Upload = this.upload;
            proxy.ExchangeHost = ExchangeHost;
            proxy.WorkspaceId = this.workspaceId;
            proxy.WorkspaceName = workspaceName;
            proxy.MappingColumnName = mappingColumnName;
            proxy.FileNameErrorCode = this.fileNameErrorCode;
            proxy.FolderNameErrorCode = this.folderNameErrorCode;
            proxy.PublicationTitleErrorCode = this.publicationTitleErrorCode;
            proxy.WorkspaceIDErrorCode = this.workspaceIdErrorCode;

            proxy.SendAlertErrorCode = this.SendAlertErrorCode;
            proxy.EffectiveDateErrorCode = this.EffectiveDateErrorCode;
            proxy.GroupNameErrorCode = this.groupNameErrorCode;

            proxy.TargetFolderPath = targetFolderPath;
            // These flags reflect the last UpdateMatchingDocumentFound and
            // UpdateUniqueDocumentFound runs; they are not recomputed here.
            proxy.MatchingDocumentFound = this.MatchingDocumentFound;
            proxy.UniqueDocumentFound = this.UniqueDocumentFound;

            proxy.IsValid = isValid;
            // Email Alert
            proxy.Subject = Subject;
            proxy.IsDefaultSubject = IsDefaultSubject;
            proxy.Message = Message;
            proxy.IsDefaultMessage = IsDefaultMessage;
            proxy.MessageErrorCode = MessageErrorCode;
            proxy.SubjectErrorCode = SubjectErrorCode;
            proxy.AlertRecipientEmailId = this.AlertRecipientEmailId;
            proxy.DocumentAlertStatus = this.DocumentAlertStatus;
            proxy.DocumentAlertSubCode = this.DocumentAlertSubCode;
            proxy.DocumentAlertSentTime = this.DocumentAlertSentTime;
            proxy.DocumentName = this.DocumentName;
            proxy.IsFlupEnabled = IsFlupEnabled;
            proxy.IsDRMEnabled = IsDRMEnabled;
            proxy.IsEffectiveDateEnabled = IsEffectiveDateEnabled;
            proxy.IsArcEnabled = IsArcEnabled;
            proxy.SendMeAlertCopy = SendMeAlertCopy;
            return proxy;
        }

        public override AbstractBusinessObject clone()
        {
            // Copies most values field by field, holding the inherited cloning flag while it runs.
            // Every setter it uses here stores without validating, so the copy keeps the
            // original's error codes and isValid as they are.
            cloning = true;
            DistributionItem distributionItem = new DistributionItem();
            distributionItem.Id = this.Id;
            distributionItem.effectiveDate = this.effectiveDate;
            distributionItem.errorMessage = this.errorMessage;
            distributionItem.fileName = fileName;
            distributionItem.fileSize = this.fileSize;
            distributionItem.folderName = this.folderName;
            distributionItem.generatedFilePath = this.generatedFilePath;
            distributionItem.groupName = this.groupName;
            distributionItem.mappingColumnName = this.mappingColumnName;
            distributionItem.permission = permission;
            distributionItem.preventPrinting = preventPrinting;
            distributionItem.publicationTitle = this.publicationTitle;
            distributionItem.preventSaving = this.preventSaving;
            distributionItem.OverridePreferenceImmediateAlert = this.OverridePreferenceImmediateAlert;
            distributionItem.OverridePreferenceImmediateAlertEnabled = this.OverridePreferenceImmediateAlertEnabled;            
            distributionItem.sendAlert = sendAlert;
            distributionItem.status = status;
            distributionItem.permission = permission;
            // The template list, the alert arrays and Parent are shared with the copy, not
            // duplicated. Changes made inside them after a snapshot are therefore visible through
            // cleanStage too.
            distributionItem.templateFieldValues = templateFieldValues;
            distributionItem.upload = upload;
            distributionItem.workspaceId = workspaceId;
            distributionItem.workspaceName = this.workspaceName;
            distributionItem.ExchangeHost = ExchangeHost;
            distributionItem.FileNameErrorCode = fileNameErrorCode;
            distributionItem.FolderNameErrorCode = folderNameErrorCode;
            distributionItem.PublicationTitleErrorCode = publicationTitleErrorCode;
            distributionItem.WorkspaceIDErrorCode = workspaceIdErrorCode;
            distributionItem.EffectiveDateErrorCode = this.EffectiveDateErrorCode;
            distributionItem.SendAlertErrorCode = this.SendAlertErrorCode;
            distributionItem.EffectiveDateErrorCode = this.EffectiveDateErrorCode;
            distributionItem.GroupNameErrorCode = groupNameErrorCode;
            distributionItem.targetFolderPath = targetFolderPath;
            distributionItem.isValid = isValid;
            distributionItem.Subject = Subject;
            distributionItem.IsDefaultSubject = IsDefaultSubject;
            distributionItem.Message = Message;
            distributionItem.IsDefaultMessage = IsDefaultMessage;
            distributionItem.MessageErrorCode = MessageErrorCode;
            distributionItem.SubjectErrorCode = SubjectErrorCode;            
            distributionItem.CanApplyPermissions = CanApplyPermissions;
            distributionItem.CanAssignPermissionsOnExecution = CanAssignPermissionsOnExecution;
            distributionItem.ShowApplyFolderPermissionsOption = ShowApplyFolderPermissionsOption;
            distributionItem.AssignPermissionsOnExecution = AssignPermissionsOnExecution;
            distributionItem.Parent = Parent;
            distributionItem.IsDRMEnabled = this.IsDRMEnabled;
            distributionItem.IsEffectiveDateEnabled = this.IsEffectiveDateEnabled;
            distributionItem.IsFlupEnabled = this.IsFlupEnabled;
            distributionItem.IsArcEnabled = this.IsArcEnabled;
            cloning = false;

            distributionItem.AlertRecipientEmailId = this.AlertRecipientEmailId;
            distributionItem.DocumentAlertStatus = this.DocumentAlertStatus;
            distributionItem.DocumentAlertSubCode = this.DocumentAlertSubCode;
            distributionItem.DocumentAlertSentTime = this.DocumentAlertSentTime;
            distributionItem.documentName = this.documentName;

            return distributionItem;
        }

        #endregion Public methods

        #region IDistributionItem Members

        /// <summary>
        /// DisplayStatus : stores boolean value
        /// </summary>
        public override ValueType DisplayStatus
        {
            // The item reports no display status and returns null.
            get { return null; }
        }

        /// <summary>
        /// MappingColumnName : Stores Column Name of DistributionItem
        /// </summary>
        public string MappingColumnName
        {
            get { return mappingColumnName; }
            set { mappingColumnName = value; }
        }

        /// <summary>
        /// WorkspaceName : Stores Workspace Name of DistributionItem
        /// </summary>
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }


        public string[] GetWorkspaceGroups()
        {
            List<string> groupList = new List<string>();

            // Uses the base Workspace object, not workspaceId. When it is null or has no groups,
            // the result is an empty array, never null.
            if (Workspace != null)
            {
                IWorkspaceUserGroup[] groups = Workspace.GetWorkspaceGroups(false);
                if (groups != null && groups.Length > 0)
                {
                    foreach (IWorkspaceUserGroup group in groups)
                    {
                        groupList.Add(group.Name);
                    }
                }
            }
            return groupList.ToArray();
        }

        public IFolder[] GetSiblingFolders()
        {
            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(this.workspaceId) as AbstractWorkspace;            
            // Resolves TargetFolderPath segment by segment, as IsTargetFolderExists does, but
            // without stopping on a segment that does not resolve. It returns the children of the
            // resolved folder, or null when that folder has no parent.
            string[] targetPath = TargetFolderPath.Split('\\');
            AbstractFolder folder = WSBHelper.GetMappedTopLevelFolder(targetPath[0], workspaceId);   
            for (int folderPathStep = 1; folderPathStep < targetPath.Length; folderPathStep++)
            {
                folder = WSBHelper.GetMappedChildFolder(folder, targetPath[folderPathStep]);
            }
            IFolder[] foldersList = null;
            if (folder.Parent != null)
            {
                foldersList = folder.Children.OfType<IFolder>().ToArray();
            }
            return foldersList;
        }

        public Response UpdateWorkspaceId(string workspaceId)
        {
            // The snapshot is taken only on the first edit since the last save or discard.
            // cleanStage therefore holds the values from before the whole edit session, not from
            // before this call. The same rule applies in every Update method below.
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // The setter already runs ValidateWorkspaceId. The workspace-dependent values below
            // are refreshed after it, and then everything is validated again.
            WorkspaceId = workspaceId;

            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(this.workspaceId) as AbstractWorkspace;

            if (workspace != null )
            {
                // Workspaces without DRM cannot keep print or save restrictions, so both flags are
                // cleared when switching to one.
                if (!workspace.IsDRMEnabled)
                {
                    PreventSaving = false;
                    preventPrinting = false;
                }
                workspaceName = workspace.getDisplayName();
                // Workspace data is fetched before the effective-date and alert-template settings
                // below are read.
                workspace.getCommunicator().getWorkspaceData(workspace);

                // The date is cleared for workspaces without effective dates. For workspaces with
                // them, a missing date becomes the current local time and an existing date is
                // kept.
                if (!workspace.EffectiveDateEnabled)
                {
                    EffectiveDate = null;
                }
                else
                {
                    if (!EffectiveDate.HasValue)
                    {
                        EffectiveDate = DateTime.Now;
                    }
                }

                // Default subject and message come from the workspace's document-creation alert
                // template. They replace the text only while the matching IsDefault flag is set,
                // so custom text survives a workspace change.
                DocumentAlertSubjectMessage defaultSubjectMessageAlert = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                if (IsDefaultSubject)
                {
                    if (defaultSubjectMessageAlert != null)
                    {
                        if (defaultSubjectMessageAlert.DocumentAlertSubjectText != null)
                        {
                            // WorkspaceName was updated above, so the generated subject names the
                            // new workspace together with the current file name.
                            Subject = CommonUtilities.TruncateAlertSubjectNewDoc(defaultSubjectMessageAlert.DocumentAlertSubjectText, FileName, WorkspaceName);
                        }

                    }
                }
                if (IsDefaultMessage)
                {
                    if (defaultSubjectMessageAlert != null)
                    {
                        Message = defaultSubjectMessageAlert.DocumentAlertMessageText;
                    }
                }          
            }
            // Revalidates in dependency order: workspace first, then the publication title, whose
            // rules depend on whether the workspace is ARC, then the alert text. The
            // matching-document lookups follow, and both dereference parent.
            ValidateWorkspaceId();
            ValidatePublicationTitle();
            ValidateAlertSubjectMessage();
            UpdateMatchingDocumentFound();
            UpdateUniqueDocumentFound();
            // Finally normalizes the permission choices for the new workspace, since the option
            // getters may now report different results.
            UpdateDistributionItemPermissions();
            MarkDirty();
            return Response.Success;            
        }

        private void UpdateDistributionItemPermissions()
        {
            // Folder permissions are dropped when the workspace no longer offers that option.
            if (ShowApplyFolderPermissionsOption == false && ApplyFolderPermissions == true)
            {
                ApplyFolderPermissions = false;
            }
            // When neither folder permissions nor selectable permissions apply, explicit
            // permissions are switched on. Its setter also revalidates the group name. Example: a
            // non-ARC workspace ends with ApplyFolderPermissions false and ApplyPermissions true.
            if (ApplyFolderPermissions == false && CanApplyPermissions == false && ApplyPermissions == false)
            {
                ApplyPermissions = true;
            }
            // When the user cannot choose, permissions are assigned on execution. With FLUP
            // enabled the getter still reads false afterwards.
            if (CanAssignPermissionsOnExecution == false && AssignPermissionsOnExecution == false)
            {
                AssignPermissionsOnExecution = true;
            }
            MarkDirty();
        }

        public Response UpdateFileName(string fileName)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // The setter validates the new name. The matching and uniqueness flags are then
            // recomputed, since a different name can match a different document in the target
            // folder.
            FileName = fileName;
            UpdateMatchingDocumentFound();
            UpdateUniqueDocumentFound();
            MarkDirty();
            return Response.Success;
        }

        public Response UpdateEffectiveDate(DateTime? effectiveDate)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            cleanStage = this.clone() as DistributionItem;            
            EffectiveDate = effectiveDate;
            // An empty code counts as no error in ValidateEffectiveDate, so any new date clears a
            // date error. The date itself is not checked here.
            this.EffectiveDateErrorCode = "";
            MarkDirty();
            return Response.Success;
        }

        public IJob UpdateFolderName(string folderName)
        {
            // Stores the requested folder on the item and starts an UpdateFolderPathJob for it.
            // The job is registered under the workspace part of this item's Id, processed, and
            // then returned to the caller.
            SelectedFolder = folderName;
            UpdateFolderPathJob updateFolderPathJob = new UpdateFolderPathJob();
            updateFolderPathJob.ActiveDistribution = this;            
            updateFolderPathJob.online();
            updateFolderPathJob.register(Id.WorkspaceId);            
            updateFolderPathJob.Process();
            return updateFolderPathJob;
        }

        /// <summary>
        /// SelectedFolder : Stores SelectedFolder
        /// </summary>
        public string SelectedFolder { get; set; }

        /// <summary>
        /// CurrentJob : Stores the current job
        /// </summary>
        public AbstractJob CurrentJob { get; set; }

        public void ProcessUpdateFolderNameJob(string folderName)
        {

            try
            {
                // Progress is reported at 25 when the update begins and the job completes at 100
                // when it finishes. Failures report 100 with the exception.
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress);

                // Needs CurrentJob to be set before it is called, since progress is reported
                // through it from the first line on.
                if (cleanStage == null)
                {
                    cleanStage = this.clone() as DistributionItem;
                    cleanStage.parent = parent;
                }
                // Both fields get the full path. ValidateTargetFolderPath checks that full path
                // first, then ValidateFolderName trims folderName to its last segment. Example:
                // "Root\Sub" leaves targetFolderPath "Root\Sub" and folderName "Sub".
                this.folderName = folderName;
                this.targetFolderPath = folderName;

                // Clears the folder code first, so only errors from the checks below remain.
                folderNameErrorCode = "";
                ValidateTargetFolderPath();
                ValidateFolderName();
                ValidatePublicationTitle();
                UpdateMatchingDocumentFound();
                UpdateUniqueDocumentFound();
                // UpdateTargetFolderPath passes the item to the parent only for ARC workspaces,
                // after the validators and the matching-document lookup have run.
                UpdateTargetFolderPath();
                MarkDirty();                
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed);
            }
            catch (WebServiceCommunicationException webServiceCommunicationException)
            {
                // The four handled exception types end the job as failed at 100 and keep the
                // exception in jobException. They are not rethrown, so the caller only learns of
                // them through the job.
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, webServiceCommunicationException);
                jobException = webServiceCommunicationException;
                ILCException.HandleException(webServiceCommunicationException);
                ILCLogging.HandleLogging("During Update Folder Name web service communication exception thrown with Folder Name: " + folderName, LogMessageType.FileSplit, LogMessagePriority.Normal);
            }
            catch (MultiFactorAuthenticationException multiFactorAuthenticationException)
            {
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, multiFactorAuthenticationException);
                jobException = multiFactorAuthenticationException;
                ILCException.HandleException(multiFactorAuthenticationException);
                ILCLogging.HandleLogging("During Update Folder Name MultiFactorAuthentication exception thrown with Folder Name: " + folderName, LogMessageType.FileSplit, LogMessagePriority.Normal);
            }
            catch (SessionExpiredException sessionExpiredException)
            {
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, sessionExpiredException);
                jobException = sessionExpiredException;
                ILCException.HandleException(sessionExpiredException);
                ILCLogging.HandleLogging("During Update Folder Name session expired exception thrown with Folder Name: " + folderName, LogMessageType.FileSplit, LogMessagePriority.Normal);
            }
            catch (PermissionException permissionException)
            {
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, null, permissionException);
                jobException = permissionException;
                ILCException.HandleException(permissionException);
                ILCLogging.HandleLogging("During Update Folder Name Permission exception thrown with Folder Name: " + folderName, LogMessageType.FileSplit, LogMessagePriority.Normal);
            }
            catch (Exception exc)
            {
                // Any other exception is logged and rethrown without updating the job status.
                ILCException.HandleException(exc);
                ILCLogging.HandleLogging("Exception thrown when Update Folder Name with Folder Name: " + folderName, LogMessageType.FileSplit, LogMessagePriority.Normal);
                throw exc;
            }
        }
        
        /// <summary>
        /// UpdateGroupName : This method Validate the Group Name and returns toclass
        /// </summary>

        public Response UpdateGroupName(string groupName)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // Trims the name before the setter validates it. A null name throws here, before
            // anything is assigned.
            GroupName = groupName.Trim();
            // groupId is updated only when the name resolves in the workspace. An unknown name
            // leaves the previous groupId in place.
            WorkspaceUserGroup workspaceGroup = WSBHelper.GetWorkspaceGroup(GroupName, workspaceId);           
            if (workspaceGroup != null)
            {
                groupId = workspaceGroup.CurrentID;
            }
            // The setter already validated against the old groupId. Validation runs again now that
            // groupId may have changed, and the publication check runs as well because it compares
            // groupIds across items.
            groupNameErrorCode = string.Empty;
            ValidateGroupName();
            ValidatePublicationTitle();
            MarkDirty();
            return Response.Success;
        }

        public Response UpdatePreventPrinting(Boolean preventPrinting)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // Stored without validation. UpdateWorkspaceId resets this flag, and PreventSaving, to
            // false for workspaces without DRM.
            PreventPrinting = preventPrinting;
            MarkDirty();
            return Response.Success;
        }

        public Response UpdatePreventSaving(bool preventSaving)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            PreventSaving = preventSaving;
            MarkDirty();
            return Response.Success;
        }

        public Response UpdateOverridePreferenceImmediateAlert(bool overridePreferenceImmediateAlert)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            OverridePreferenceImmediateAlert = overridePreferenceImmediateAlert;
            MarkDirty();
            return Response.Success;
        }

        /// <summary>
        /// UpdatePermission : This method Validate the File Permission and returns toclass
        /// </summary>
        public Response UpdatePermission(FileSplitPermissions fileSplitPermission)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // Any permission value is accepted. PermissionErrorCode always reads as empty.
            Permission = fileSplitPermission;
            MarkDirty();
            return Response.Success;
        }

        /// <summary>
        /// UpdatePublicationTitle : This method Validate the Publication Title and returns toclass
        /// </summary>
        public Response UpdatePublicationTitle(string publicationTitle)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // The setter already validates, so the explicit call checks the same title a second
            // time.
            PublicationTitle = publicationTitle;
            ValidatePublicationTitle();
            MarkDirty();
            return Response.Success;
        }

        /// <summary>
        /// UpdateSendAlert : This method Stores the alert type selected and returns toclass
        /// </summary>
        public Response UpdateSendAlert(SendAlertType sendAlert)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            SendAlert = sendAlert;
            // The immediate-alert override is offered only for FirstAccess and Added alerts. Any
            // other type disables the option and turns the override off.
            if (SendAlert == SendAlertType.FirstAccess || SendAlert == SendAlertType.Added)
            {
                OverridePreferenceImmediateAlertEnabled = true;
            }
            else
            {
                OverridePreferenceImmediateAlertEnabled = false;
                OverridePreferenceImmediateAlert = false;
            }
            // Clearing the code lets ValidateAlertFormat pass at the next full validation.
            SendAlertErrorCode = null;
            MarkDirty();
            return Response.Success;
        }

        /// <summary>
        /// UpdateUpload : This method Validate the Upload or not and returns tothe class
        /// </summary>
        public Response UpdateUpload(bool upload)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }
            // Assigns the field directly without revalidating. Validity reflects the new flag only
            // after the next ValidateDistributionItem, for example from SaveChanges.
            this.upload = upload;
            MarkDirty();
            return Response.Success;
        }       

        /// <summary>
        /// FileNameErrorCode : Stores filename error code
        /// </summary>
        public string FileNameErrorCode
        {
            get { return fileNameErrorCode; }
            set { fileNameErrorCode = value; }
        }

        /// <summary>
        /// WorkspaceIDErrorCode : Stores WorkspaceID error code
        /// </summary>
        public string WorkspaceIDErrorCode
        {
            get { return workspaceIdErrorCode; }
            set { workspaceIdErrorCode = value; }
        }

        /// <summary>
        /// FolderNameErrorCode : Stores folderName error code
        /// </summary>
        public string FolderNameErrorCode
        {
            get { return folderNameErrorCode; }
            set { folderNameErrorCode = value; }
        }

        /// <summary>
        /// PublicationTitleErrorCode : Stores PublicationTitle error code
        /// </summary>
        public string PublicationTitleErrorCode
        {
            get { return publicationTitleErrorCode; }
            set { publicationTitleErrorCode = value; }
        }

        /// <summary>
        /// GroupNameErrorCode : Stores GroupName error code
        /// </summary>
        public string GroupNameErrorCode
        {
            get { return groupNameErrorCode; }
            set { groupNameErrorCode = value; }
        }

        /// <summary>
        /// PermissionErrorCode : Stores Permission error code
        /// </summary>
        public string PermissionErrorCode
        {
            // Always empty: permissions are never reported as invalid.
            get { return string.Empty; }
        }

        /// <summary>
        /// EffectiveDateErrorCode : Stores effective date error code
        /// </summary>
        public string EffectiveDateErrorCode
        {
            get { return effectiveDateErrorCode; }
            set { effectiveDateErrorCode = value; }
        }

        /// <summary>
        /// SendAlertErrorCode : Stores Send Alert error code
        /// </summary>
        public string SendAlertErrorCode
        {
            get { return sendAlertErrorCode; }
            set { sendAlertErrorCode = value; }
        }        

        /// <summary>
        /// TemplateFieldValues : Stores Template Field Value List
        /// </summary>
        ITemplateFieldValue[] IDistributionItem.TemplateFieldValues
        {
            // Calls ToArray on the list directly, unlike HandleGetTemplateFieldValuesAction, which
            // returns null when the list is null.
            get { return templateFieldValues.ToArray(); }
        }

        /// <summary>
        /// This function returns the list of TemplateFieldValues
        /// </summary>
        /// <returns></returns>        
        public ITemplateFieldValue[] GetTemplateFieldValues()
        {
            return templateFieldValues.ToArray();
        }

        public WSBResponse SaveChanges()
        {
            WSBResponse wsbResponse = new WSBResponse();
            // Dropping the snapshot makes the current values the new baseline, so a later
            // DiscardChanges without a new edit restores nothing.
            cleanStage = null;
            if (templateFieldValues != null)
            {
                // Template fields that were refused only because a unique field cannot be edited
                // are accepted on save. Their error is cleared before the item is revalidated.
                foreach (TemplateFieldValue templateFieldValue in templateFieldValues)
                {
                    if (!templateFieldValue.IsValid && templateFieldValue.ErrorCode == "FileSplit_TemplateFieldValueUniqueFieldValueEditNotAllowed")
                    {
                        templateFieldValue.ErrorCode = null;
                        templateFieldValue.IsValid = true;
                    }                    
                }
            }
            // Runs the full validation, which may mark this item and its parent dirty. The parent
            // then rechecks its stage validity. The response is Success whenever no exception
            // escapes.
            ValidateDistributionItem();
            if (parent != null)
            {
                Parent.CheckStageValidity();
            }
                wsbResponse.MainResponse = Response.Success;
           
            return wsbResponse;
        }

        public WSBResponse DiscardChanges()
        {
            WSBResponse wsbResponse = new WSBResponse();
            // Restores the snapshot and the template field values before the parent rechecks
            // validity, so the parent sees the restored state.
            RetainOldValues();
            if (parent != null)
            {
                parent.CheckStageValidity();
            }
            MarkDirty();
            // The item is marked dirty, so the restored values get sent, and is then flagged as
            // having no pending changes.
            HasChanges = false;
            wsbResponse.MainResponse = Response.Success;
            return wsbResponse;
        }

        private void RetainOldValues()
        {
            // Copies the snapshot back into fields, mostly without setters, so no validator runs
            // and the snapshot's error codes and isValid return as they were. parent is restored
            // too.
            if (cleanStage != null)
            {
                effectiveDate = cleanStage.effectiveDate;
                errorMessage = cleanStage.errorMessage;
                fileName = cleanStage.fileName;
                folderName = cleanStage.folderName;
                generatedFilePath = cleanStage.generatedFilePath;
                groupName = cleanStage.groupName;
                mappingColumnName = cleanStage.mappingColumnName;
                permission = cleanStage.permission;
                preventPrinting = cleanStage.preventPrinting;
                publicationTitle = cleanStage.publicationTitle;
                preventSaving = cleanStage.preventSaving;
                OverridePreferenceImmediateAlert = cleanStage.OverridePreferenceImmediateAlert;
                sendAlert = cleanStage.sendAlert;

                documentId = cleanStage.documentId;
                documentVersion = cleanStage.documentVersion;
                documentName = cleanStage.documentName;
                iLorderNumber = cleanStage.iLorderNumber;
                documentList = cleanStage.documentList;
                documentRollbackSuccessful = cleanStage.documentRollbackSuccessful;

                errorMessage = cleanStage.errorMessage;

                status = cleanStage.status;
                permission = cleanStage.permission;
                AlertSend = cleanStage.AlertSend;
                upload = cleanStage.upload;
                workspaceId = cleanStage.workspaceId;
                workspaceName = cleanStage.workspaceName;
                folderId = cleanStage.folderId;                
                folderRollbackSuccessful = cleanStage.folderRollbackSuccessful;
                foldersInfo = cleanStage.foldersInfo;

                generatedFilePathErrorCode = cleanStage.generatedFilePathErrorCode;
                groupId = cleanStage.groupId;
                groupRollbackSuccessful = cleanStage.groupRollbackSuccessful;
                isWorkspaceDRMEnabled = cleanStage.isWorkspaceDRMEnabled;
                newFolderCreated = cleanStage.newFolderCreated;
                newGroupCreated = cleanStage.newGroupCreated;
                newPublicationCreated = cleanStage.newPublicationCreated;
                parent = cleanStage.parent;

                permission = cleanStage.permission;

                publicationId = cleanStage.publicationId;
                publicationList = cleanStage.publicationList;
                publicationRollbackSuccessful = cleanStage.publicationRollbackSuccessful;

                publicationTitle = cleanStage.publicationTitle;

                sendAlert = cleanStage.sendAlert;
                status = cleanStage.status;
                templateFieldValues = cleanStage.templateFieldValues;

                FileNameErrorCode = cleanStage.fileNameErrorCode;
                FolderNameErrorCode = cleanStage.folderNameErrorCode;
                PublicationTitleErrorCode = cleanStage.publicationTitleErrorCode;
                EffectiveDateErrorCode = cleanStage.EffectiveDateErrorCode;
                WorkspaceIDErrorCode = cleanStage.workspaceIdErrorCode;
                GroupNameErrorCode = cleanStage.groupNameErrorCode;
                SendAlertErrorCode = cleanStage.SendAlertErrorCode;
                

                targetFolderPath = cleanStage.targetFolderPath;
                isValid = cleanStage.isValid;
                //Email Alert
                Subject = cleanStage.Subject;
                IsDefaultSubject = cleanStage.IsDefaultSubject;
                Message = cleanStage.Message;
                IsDefaultMessage = cleanStage.IsDefaultMessage;
                MessageErrorCode = cleanStage.MessageErrorCode;
                SubjectErrorCode = cleanStage.SubjectErrorCode;
                // Dropping the snapshot means the next edit takes a fresh one.
                cleanStage = null;                
            }
            // Each template field value discards its own changes even when there was no snapshot
            // to restore.
            if (templateFieldValues != null && templateFieldValues.Count() > 0)
            {
                foreach (TemplateFieldValue templateFieldValue in templateFieldValues)
                {
                    if (templateFieldValue != null)
                    {
                        templateFieldValue.DiscardChanges();
                    }
                }
            }
        }

        public WSBResponse UpdateFolder(IFolder folder)
        {
            if (cleanStage == null)
            {
                cleanStage = this.clone() as DistributionItem;
                cleanStage.parent = parent;
            }

            WSBResponse wsbResponse = new WSBResponse();
            // Fails only when no folder is given or no workspace is selected. The snapshot above
            // is taken even in that case.
            if (folder != null && workspaceId != null)
            {
                AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(this.workspaceId) as AbstractWorkspace;
                if (workspace != null)
                {
                    // The folder is looked up in the object registry by its Id, and its CurrentID
                    // becomes folderId. FolderCreation validation and the duplicate-publication
                    // check compare items by that folderId.
                    AbstractContent folderContent = (AbstractContent)ObjectRegistry.getInstance().find(folder.Id);
                    folderId = folderContent.CurrentID;

                    // Revalidates the path, the folder and the title with the new folderId, then
                    // refreshes the matching-document flag.
                    ValidateTargetFolderPath();
                    ValidateFolderName();
                    ValidatePublicationTitle();
                    UpdateMatchingDocumentFound();
                    MarkDirty();

                // MainResponse is set to Success only when the workspace resolves. When it does
                // not, nothing is validated and MainResponse is left as the new response had it.
                wsbResponse.MainResponse = Response.Success;
                }
            }
            else
            {
                wsbResponse.MainResponse = Response.Failure;
            }
            return wsbResponse;
        }

        public string FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public bool IsDefaultSubject
        {
            get { return isDefaultSubject; }
            set { isDefaultSubject = value; }
        }

        public bool IsDefaultMessage
        {
            get { return isDefaultMessage; }
            set { isDefaultMessage = value; }
        }

        public string SubjectErrorCode
        {
            get { return subjectErrorCode; }
            set { subjectErrorCode = value; }
        }

        public string MessageErrorCode
        {
            get { return messageErrorCode; }
            set { messageErrorCode = value; }
        }

        public Response UpdateSubject(string subject)
        {
            Response response = Response.Success;
            // Unlike the other Update methods, the alert text updates do not create a cleanStage
            // snapshot before changing the value.
            Subject = subject;

            ValidateAlertSubjectMessage();
            MarkDirty();
            return response;
        }

        public Response UpdateMessage(string message)
        {
            Response response = Response.Success;
            Message = message;
            ValidateAlertSubjectMessage();
            MarkDirty();
            return response;
        }

        public Response UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            Response response = Response.Success;
            // Switching to the default refills the subject from the workspace's creation alert
            // template, with the current file and workspace names. If there is no template, the
            // previous text stays.
            if (isDefaultSubject)
            {
                IsDefaultSubject = isDefaultSubject;

                AbstractWorkspace Workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;

                if (Workspace != null)
                {
                    DocumentAlertSubjectMessage defaultSubjectMessageAlert = Workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                    if (IsDefaultSubject)
                    {
                        if (defaultSubjectMessageAlert != null)
                        {
                            if (defaultSubjectMessageAlert.DocumentAlertSubjectText != null)
                            {
                                Subject = CommonUtilities.TruncateAlertSubjectNewDoc(defaultSubjectMessageAlert.DocumentAlertSubjectText, FileName, WorkspaceName);
                            }

                        }
                    }
                }
            }
            else
            {
                // Switching to a custom subject clears the text. Example: with SendAlert
                // FirstAccess, the item then shows FileSplit_AlertSubjectIsEmpty until a subject
                // is typed.
                IsDefaultSubject = isDefaultSubject;
                Subject = null; 
            }
            ValidateAlertSubjectMessage();
            MarkDirty();
            return response;            
        }

        public Response UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            Response response = Response.Success;
            // Switching to the default copies the template's message text. Switching to custom
            // clears it, and an empty custom message is accepted by the validator.
            if (isDefaultMessage)
            {
                IsDefaultMessage = isDefaultMessage;
                AbstractWorkspace Workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;

                if (Workspace != null)
                {
                    DocumentAlertSubjectMessage defaultSubjectMessageAlert = Workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                    if (IsDefaultMessage)
                    {
                        if (defaultSubjectMessageAlert != null)
                        {
                            Message = defaultSubjectMessageAlert.DocumentAlertMessageText;
                        }
                    }
                }
            }
            else
            {
                IsDefaultMessage = isDefaultMessage;
                Message = null;                
            }
            ValidateAlertSubjectMessage();         
            MarkDirty();
            return response;            
        }

        private void UpdateMatchingDocumentFound()
        {
            // Starts from false, so the flag is true only when every input is present and the
            // parent finds a document for this item in the resolved workspace.
            isMatchingDocumentFound = false;
            if (!string.IsNullOrEmpty(workspaceId) && !string.IsNullOrEmpty(targetFolderPath) && !string.IsNullOrEmpty(fileName))
            {
                AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                if (workspace != null)
                {
                    if (parent.GetMatchingDocument(this, workspace) != null)
                    {
                        isMatchingDocumentFound = true;
                    }
                }
            }
            // The parent is marked dirty even when the flag did not change. This line needs Parent
            // to be set.
            Parent.MarkDirty();
        }

        private void UpdateUniqueDocumentFound()
        {
            // False only when the parent's oldStage is greater than its Stage, and true otherwise.
            // Example: oldStage 3 and Stage 2 gives false.
            isUniqueDocumentFound = true;

            if (Parent.oldStage > Parent.Stage)
            {
                isUniqueDocumentFound = false;
                return;
            }
            isUniqueDocumentFound= true;
        }

        private void UpdateTargetFolderPath()
        {
            // Only ARC workspaces pass the item on to the parent's UpdateTargetFolderPath, and
            // only when workspace, path and file name are all set.
            if (!string.IsNullOrEmpty(workspaceId) && !string.IsNullOrEmpty(targetFolderPath) && !string.IsNullOrEmpty(fileName))
            {
                AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                if (workspace != null)
                {
                    if (workspace.ArcEnabled)
                    {
                        parent.UpdateTargetFolderPath(this,workspace, this.workspaceId);
                    }
                }
            }
        }

        /// <summary>
        /// MatchingDocumentFound : Stores Matching document in UMV
        /// </summary>
        public bool MatchingDocumentFound
        {
            get { return isMatchingDocumentFound; }
        }

        /// <summary>
        /// CanAssignPermissionsOnExecution : Stores can assign permission on execution in UMV
        /// </summary>
        public bool CanAssignPermissionsOnExecution
        {
            get
            {
                // FLUP disables the option. ARC workspaces in path-based distributions, and every
                // FolderCreation distribution, allow assigning on execution. Non-ARC path-based
                // items do not. The getter dereferences Parent whenever FLUP is off.
                if (IsFlupEnabled)
                {
                    return false;
                }
                if (Parent.DistributionType != DistributionType.FolderCreation && !string.IsNullOrEmpty(workspaceId))
                {
                    AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                    if (workspace != null)
                    {
                        if (workspace.ArcEnabled)
                        {
                            return true;
                        }
                    }
                }
                else if (Parent.DistributionType == DistributionType.FolderCreation)
                {
                    return true;
                }
                return false;
            }
            set
            {
                {
                    canAssignPermissionsOnExecution = value;
                }
            }
        }

        /// <summary>
        /// CanApplyPermissions : Stores can apply permission on selected folder and groups
        /// </summary>
        public bool CanApplyPermissions
        {
            get
            {
                if (IsFlupEnabled)
                {
                    return false;
                }
                // Selectable permissions need a path-based distribution in an ARC workspace with
                // folder permissioning enabled, and folder permissions must not already be chosen.
                // Example: once ApplyFolderPermissions is true this reads false, while
                // ShowApplyFolderPermissionsOption can still read true.
                if (Parent.DistributionType != DistributionType.FolderCreation && !string.IsNullOrEmpty(workspaceId) && !ApplyFolderPermissions)
                {
                    AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                    if (workspace != null)
                    {
                        if (workspace.ArcEnabled)
                        {
                            WorkspaceSettings workspaceSettings = null;
                            bool isFolderPermissioningEnabled = false;
                            // A failure while fetching workspace settings is treated as folder
                            // permissioning being disabled, so the getter returns false instead of
                            // throwing.
                            try
                            {
                                workspaceSettings = workspace.GetWorkspaceSettings();
                            }
                            catch (Exception)
                            {
                            }
                            if (workspaceSettings != null)
                            {
                                isFolderPermissioningEnabled = workspaceSettings.FolderPermissioningEnabled;
                            }

                            if (isFolderPermissioningEnabled == true)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            set
            {
                canApplyPermissions = value;
            }
        }

        /// <summary>
        /// ShowApplyFolderPermissionsOption : Stores can show Apply Folder Permission Option
        /// </summary>
        public bool ShowApplyFolderPermissionsOption
        {
            get
            {
                if (IsFlupEnabled)
                {
                    return false;
                }
                // Same rule as CanApplyPermissions except that it ignores ApplyFolderPermissions.
                // The option stays visible after it has been chosen.
                if (Parent.DistributionType != DistributionType.FolderCreation && !string.IsNullOrEmpty(workspaceId))
                {
                    AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(workspaceId) as AbstractWorkspace;
                    if (workspace != null)
                    {
                        if (workspace.ArcEnabled)
                        {
                            WorkspaceSettings workspaceSettings = null;
                            bool isFolderPermissioningEnabled = false;
                            try
                            {
                                workspaceSettings = workspace.GetWorkspaceSettings();
                            }
                            catch (Exception)
                            {
                            }
                            if (workspaceSettings != null)
                            {
                                isFolderPermissioningEnabled = workspaceSettings.FolderPermissioningEnabled;
                            }
                            if (isFolderPermissioningEnabled == true)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            set
            {
                showApplyFolderPermissionsOption = value;
            }
        }

        /// <summary>
        /// AssignPermissionsOnExecution : Stores assigns permission on execution
        /// </summary>
        public bool AssignPermissionsOnExecution
        {
            get
            {
                // FLUP forces false whatever was stored.
                if (IsFlupEnabled)
                {
                    return false;
                }
                return assignPermissionsOnExecution;
            }
            set
            {
                assignPermissionsOnExecution = value;
            }
        }

        /// <summary>
        /// ApplyPermissions : Stores can apply permission
        /// </summary>
        public bool ApplyPermissions
        {
            get
            {
                return applyPermissions;
            }
            set
            {
                // Every assignment revalidates the group, because the group name is required only
                // while explicit permissions are on.
                applyPermissions = value;
                ValidateGroupName();
                MarkDirty();
            }
        }

        /// <summary>
        /// ApplyFolderPermissions : Stores ApplyFolderPermissions
        /// </summary>
        public bool ApplyFolderPermissions
        {
            get
            {
                // FLUP forces false on read, which also makes ValidateGroupName and
                // UpdateDistributionItemPermissions see folder permissions as off.
                if (IsFlupEnabled)
                {
                    return false;
                }
                return applyFolderPermissions;
            }
            set
            {
                applyFolderPermissions = value;
                // Choosing folder permissions clears the explicit-permissions field directly,
                // without that property's setter, so the two options are never both on. The group
                // is then revalidated once.
                if (applyFolderPermissions == true)
                {
                    applyPermissions = false;
                }
                ValidateGroupName();
                MarkDirty();
            }
        }

        /// <summary>
        /// PermissionsActivated : Stores PermissionsActivated
        /// </summary>
        public bool PermissionsActivated
        {
            get
            {
                return permissionsActivated;
            }
            set
            {
                permissionsActivated = value;
            }
        }

        public bool UniqueDocumentFound
        {
            get { return isUniqueDocumentFound; }
            set { isUniqueDocumentFound = value; }
        }

        #endregion IDistributionItem Members

        #region Online Method
        internal void AddErrorMessage(string errorMessage)
        {
            // Appends messages on separate lines. A message whose text already occurs anywhere in
            // the existing text is skipped. Example: with "Upload failed" stored, adding "failed"
            // changes nothing because Contains also matches substrings.
            if (string.IsNullOrEmpty(ErrorMessage))
            {
                ErrorMessage = errorMessage;
            }
            else
            {
                // Prevent duplicate entry stored in the issue list.
                if (!ErrorMessage.Contains(errorMessage))
                {
                    ErrorMessage = ErrorMessage + Environment.NewLine + errorMessage;
                }
            }
        }

        protected override void addHandlers()
        {
            // Registers the base handlers first, then maps each action type to a handler. Each
            // handler casts the action and returns what the matching Update or query method
            // returns.
            base.addHandlers();
            addHandler(typeof(GetTemplateFieldValuesAction), HandleGetTemplateFieldValuesAction);
            addHandler(typeof(DistributionItemActionUpdatePreventPrinting), HandleDistributionItemActionUpdatePreventPrinting);
            addHandler(typeof(DistributionItemActionUpdateOverridePreferencesImmediateAlert), HandleDistributionItemActionUpdateOverridePreferencesImmediateAlert);
            addHandler(typeof(DistributionItemActionUpdatePreventSaving), HandleDistributionItemActionUpdatePreventSaving);
            addHandler(typeof(DistributionItemActionUpdateEffectiveDate), HandleDistributionItemActionUpdateEffectiveDate);
            addHandler(typeof(DistributionItemActionUpdateFileName), HandleDistributionItemActionUpdateFileName);
            addHandler(typeof(DistributionItemActionUpdateFolderName), HandleDistributionItemActionUpdateFolderName);
            addHandler(typeof(DistributionItemActionUpdateGroupName), HandleDistributionItemActionUpdateGroupName);
            addHandler(typeof(DistributionItemActionUpdatePermission), HandleDistributionItemActionUpdatePermission);
            addHandler(typeof(DistributionItemActionUpdatePublicationTitle), HandleDistributionItemActionUpdatePublicationTitle);
            addHandler(typeof(DistributionItemActionUpdateSendAlert), HandleDistributionItemActionUpdateSendAlert);
            addHandler(typeof(DistributionItemActionUpdateUpload), HandleDistributionItemActionUpdateUpload);
            addHandler(typeof(DistributionItemActionUpdateWorkspaceId), HandleDistributionItemActionUpdateWorkspaceId);
            addHandler(typeof(DistributionItemActionUpdateUpload), HandleDistributionItemActionUpdateUpload);
            addHandler(typeof(DistributionItemActionSaveChanges), HandleDistributionItemSaveChanges);
            addHandler(typeof(DistributionItemActionDiscardChanges), HandleDistributionItemDiscardChanges);
            addHandler(typeof(DistributionItemActionUpdateFolder), HandleDistributionItemActionUpdateFolder);
            addHandler(typeof(DistributionItemActionUpdateIsDefaultMessage), HandleDistributionItemActionUpdateIsDefaultMessage);
            addHandler(typeof(DistributionItemActionUpdateSendMeCopy), HandleDistributionItemActionUpdateSendMeCopy);
            addHandler(typeof(DistributionItemActionUpdateIsDefaultSubject), HandleDistributionItemActionUpdateIsDefaultSubject);
            addHandler(typeof(DistributionItemActionUpdateMessage), HandleDistributionItemActionUpdateMessage);
            addHandler(typeof(DistributionItemActionUpdateSubject), HandleDistributionItemActionUpdateSubject);
            addHandler(typeof(DistributionItemActionMatchingDocumentFound), HandleMatchingDocumentFound);
            addHandler(typeof(DistributionItemActionApplyFP), HandleApplyFP);
            addHandler(typeof(DistributionItemActionApplyPermissions), HandleApplyPermissions);
        }



        private object HandleApplyFP(AbstractAction baseAction)
        {
            DistributionItemActionApplyFP applActionApplyFP = (DistributionItemActionApplyFP)baseAction;
            // When IsSet is false the action is only a query and returns the current value. When
            // it is true the value goes through the setter, which also revalidates the group.
            if (applActionApplyFP.IsSet)
            {
                ApplyFolderPermissions = applActionApplyFP.ApplyFP;
            }
            return ApplyFolderPermissions;
        }

        private object HandleApplyPermissions(AbstractAction baseAction)
        {
            DistributionItemActionApplyPermissions applActionApplyPermissions = (DistributionItemActionApplyPermissions)baseAction;
            // Works like HandleApplyFP: the setter runs only when IsSet is true, and the current
            // value is returned either way.
            if (applActionApplyPermissions.IsSet)
            {
                ApplyPermissions = applActionApplyPermissions.ApplyPermissions;
            }
            return ApplyPermissions;
        }

        private object HandleMatchingDocumentFound(AbstractAction baseAction)
        {
            // Returns the stored flag without recomputing it.
            return MatchingDocumentFound;
        }

        private object HandleDistributionItemActionUpdateOverridePreferencesImmediateAlert(AbstractAction baseAction)
        {
            DistributionItemActionUpdateOverridePreferencesImmediateAlert overridePreferencesImmediateAlertAction = (DistributionItemActionUpdateOverridePreferencesImmediateAlert)baseAction;
            return UpdateOverridePreferenceImmediateAlert(overridePreferencesImmediateAlertAction.OverridePreferences);
        }

        private object HandleDistributionItemActionUpdateFolder(AbstractAction baseAction)
        {
            DistributionItemActionUpdateFolder updateFolderAction = (DistributionItemActionUpdateFolder)baseAction;
            return UpdateFolder(updateFolderAction.Folder);
        }

        private object HandleDistributionItemSaveChanges(AbstractAction baseAction)
        {
            return SaveChanges();
        }

        private object HandleDistributionItemDiscardChanges(AbstractAction baseAction)
        {
            return DiscardChanges();
        }

        private object HandleGetTemplateFieldValuesAction(AbstractAction baseAction)
        {
            // Returns null instead of an empty array when no template field values are loaded.
            if (templateFieldValues != null)
            {
                return templateFieldValues.ToArray();
            }
            return null;
        }

        private object HandleDistributionItemActionUpdateWorkspaceId(AbstractAction baseAction)
        {
            DistributionItemActionUpdateWorkspaceId updateWorkspaceIdAction = (DistributionItemActionUpdateWorkspaceId)baseAction;
            return UpdateWorkspaceId(updateWorkspaceIdAction.WorkspaceId);
        }

        private object HandleDistributionItemActionUpdateUpload(AbstractAction baseAction)
        {
            DistributionItemActionUpdateUpload updateUploadAction = (DistributionItemActionUpdateUpload)baseAction;
            return UpdateUpload(updateUploadAction.Upload);
        }

        private object HandleDistributionItemActionUpdateSendAlert(AbstractAction baseAction)
        {
            DistributionItemActionUpdateSendAlert updateSendAlertAction = (DistributionItemActionUpdateSendAlert)baseAction;
            return UpdateSendAlert(updateSendAlertAction.SendAlert);
        }

        private object HandleDistributionItemActionUpdatePublicationTitle(AbstractAction baseAction)
        {
            DistributionItemActionUpdatePublicationTitle updatePublicationTitleAction = (DistributionItemActionUpdatePublicationTitle)baseAction;
            return UpdatePublicationTitle(updatePublicationTitleAction.PublicationTitle);
        }

        private object HandleDistributionItemActionUpdatePermission(AbstractAction baseAction)
        {
            DistributionItemActionUpdatePermission updatePermissionAction = (DistributionItemActionUpdatePermission)baseAction;
            return UpdatePermission(updatePermissionAction.Permissions);
        }

        private object HandleDistributionItemActionUpdateGroupName(AbstractAction baseAction)
        {
            DistributionItemActionUpdateGroupName updateGroupNameAction = (DistributionItemActionUpdateGroupName)baseAction;
            return UpdateGroupName(updateGroupNameAction.GroupName);
        }

        private object HandleDistributionItemActionUpdateFolderName(AbstractAction baseAction)
        {
            DistributionItemActionUpdateFolderName updateFolderNameAction = (DistributionItemActionUpdateFolderName)baseAction;
            // Returns the started UpdateFolderPathJob rather than a Response, unlike the other
            // update handlers.
            return UpdateFolderName(updateFolderNameAction.FolderName);
        }

        private object HandleDistributionItemActionUpdateFileName(AbstractAction baseAction)
        {
            DistributionItemActionUpdateFileName updateFileNameAction = (DistributionItemActionUpdateFileName)baseAction;
            return UpdateFileName(updateFileNameAction.FileName);
        }

        private object HandleDistributionItemActionUpdateEffectiveDate(AbstractAction baseAction)
        {
            DistributionItemActionUpdateEffectiveDate updateEffectiveDateAction = (DistributionItemActionUpdateEffectiveDate)baseAction;
            return UpdateEffectiveDate(updateEffectiveDateAction.EffectiveDate);
        }

        private object HandleDistributionItemActionUpdatePreventSaving(AbstractAction baseAction)
        {
            DistributionItemActionUpdatePreventSaving updatePreventSavingAction = (DistributionItemActionUpdatePreventSaving)baseAction;
            return UpdatePreventSaving(updatePreventSavingAction.PreventSaving);
        }

        private object HandleDistributionItemActionUpdatePreventPrinting(AbstractAction baseAction)
        {
            DistributionItemActionUpdatePreventPrinting updatePreventPrintingAction = (DistributionItemActionUpdatePreventPrinting)baseAction;
            return UpdatePreventPrinting(updatePreventPrintingAction.PreventPrinting);
        }

        #region Email Alert

        private object HandleDistributionItemActionUpdateIsDefaultMessage(AbstractAction baseAction)
        {
            DistributionItemActionUpdateIsDefaultMessage updateIsDefaultMessageAction = (DistributionItemActionUpdateIsDefaultMessage)baseAction;
            return UpdateIsDefaultMessage(updateIsDefaultMessageAction.IsDefaultMessage);
        }

        private object HandleDistributionItemActionUpdateIsDefaultSubject(AbstractAction baseAction)
        {
            DistributionItemActionUpdateIsDefaultSubject updateIsDefaultSubjectAction = (DistributionItemActionUpdateIsDefaultSubject)baseAction;
            return UpdateIsDefaultSubject(updateIsDefaultSubjectAction.IsDefaultSubject);
        }

        private object HandleDistributionItemActionUpdateSubject(AbstractAction baseAction)
        {
            DistributionItemActionUpdateSubject updateSubjectAction = (DistributionItemActionUpdateSubject)baseAction;
            return UpdateSubject(updateSubjectAction.Subject);
        }

        private object HandleDistributionItemActionUpdateMessage(AbstractAction baseAction)
        {
            DistributionItemActionUpdateMessage updateMessageAction = (DistributionItemActionUpdateMessage)baseAction;
            return UpdateMessage(updateMessageAction.Message);
        }        
        #endregion Email Alert
        #endregion Online Method
    }
}
