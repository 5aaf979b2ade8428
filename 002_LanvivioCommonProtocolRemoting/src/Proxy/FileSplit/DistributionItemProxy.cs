/*
 * Acts on the client for one distribution item on the server, reached through the ObjectId passed
 * to FileSplitProxy. Most properties are plain fields held on this instance and serialized with
 * it, and setting them sends nothing. GetTemplateFieldValues, the Update* methods, SaveChanges,
 * DiscardChanges and UpdateFolder each wrap at most one value in an action tagged with Id and hand
 * it to the inherited send. They cast the reply to Response, WSBResponse or, for UpdateFolderName,
 * IJob, and none of them writes the matching local field. ApplyPermissions and
 * ApplyFolderPermissions work differently: they keep nothing locally and make a server call on
 * every get and every set.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable()]
    public class DistributionItemProxy : FileSplitProxy, IDistributionItem
    {
        #region Constructor
        /// <summary>
        /// Only forwards the id, so every flag starts false and the strings, arrays, list and
        /// EffectiveDate start null. The enum-typed fields start at their zero value.
        /// </summary>
        public DistributionItemProxy(ObjectId id)
            : base(id) { }
        #endregion

        #region IDistributionItem Members

        /// <summary>
        /// Holds only what a caller assigns; GetTemplateFieldValues below neither reads nor fills
        /// it.
        /// </summary>
        ITemplateFieldValue[] templateFieldValues;
        public ITemplateFieldValue[] TemplateFieldValues
        {
            get
            {
                return templateFieldValues;
            }
            set
            {
                templateFieldValues = value;
            }
        }

        /// <summary>
        /// The action carries nothing but Id, so each call is a fresh server request. A null reply
        /// comes back as null, and a reply of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public ITemplateFieldValue[] GetTemplateFieldValues()
        {
            GetTemplateFieldValuesAction action = new GetTemplateFieldValuesAction(Id);
            return (ITemplateFieldValue[])send(action);
        }

        string fileName;
        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Local flag only. UpdateOverridePreferenceImmediateAlert sends a value to the server but
        /// leaves this field unchanged. The Enabled flag below is a separate field that no method
        /// here sets.
        /// </summary>
        bool overridePreferenceImmediateAlert;
        public bool OverridePreferenceImmediateAlert
        {
            get
            {
                return overridePreferenceImmediateAlert;
            }
            set
            {
                overridePreferenceImmediateAlert = value;
            }

        }
        bool overridePreferenceImmediateAlertEnabled;
        public bool OverridePreferenceImmediateAlertEnabled
        {
            get
            {
                return overridePreferenceImmediateAlertEnabled;
            }
            set
            {
                overridePreferenceImmediateAlertEnabled = value;
            }
        }

        /// <summary>
        /// The isValid field also backs the explicit IDistributionItem.IsValid further down, so a
        /// write through either property is seen by both.
        /// </summary>
        bool isValid;
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        string targetFolderPath;
        public string TargetFolderPath
        {
            get
            {
                return targetFolderPath;
            }
            set
            {
                targetFolderPath = value;
            }
        }

        string groupName;
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        string publicationTitle;
        public string PublicationTitle
        {
            get
            {
                return publicationTitle;
            }
            set
            {
                publicationTitle = value;
            }
        }

        bool upload;
        public bool Upload
        {
            get
            {
                return upload;
            }
            set
            {
                upload = value;
            }
        }

        /// <summary>
        /// Kept as a string; WorkspaceName below is a separate field, and neither is derived from
        /// the other.
        /// </summary>
        string workspaceId;
        public string WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }

        /// <summary>
        /// Local copy only; UpdatePermission sends its argument to the server without touching this
        /// field.
        /// </summary>
        FileSplitPermissions permission;
        public FileSplitPermissions Permission
        {
            get
            {
                return permission;
            }
            set
            {
                permission = value;
            }
        }

        /// <summary>
        /// Nullable, so null is a state of its own, distinct from any date. IsEffectiveDateEnabled
        /// is a separate flag, and this field is neither cleared by it nor checked against it.
        /// </summary>
        DateTime? effectiveDate;
        public DateTime? EffectiveDate
        {
            get
            {
                return effectiveDate;
            }
            set
            {
                effectiveDate = value;
            }
        }

        bool preventPrinting;
        public bool PreventPrinting
        {
            get
            {
                return preventPrinting;
            }
            set
            {
                preventPrinting = value;
            }
        }

        bool preventSaving;
        public bool PreventSaving
        {
            get
            {
                return preventSaving;
            }
            set
            {
                preventSaving = value;
            }
        }

        /// <summary>
        /// Auto-property with no named field; it starts false and is serialized with the rest of
        /// the proxy.
        /// </summary>
        public bool IsRowDataInValid
        {
            get;
            set;
        }

        bool isDRMEnabled;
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

        bool isEffectiveDateEnabled;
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

        bool isArcEnabled;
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

        bool isFlupEnabled;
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

        /// <summary>
        /// Starts at the SendAlertType value 0 until assigned; UpdateSendAlert sends a value to the
        /// server without changing this field.
        /// </summary>
        SendAlertType sendAlert;
        public SendAlertType SendAlert
        {
            get
            {
                return sendAlert;
            }
            set
            {
                sendAlert = value;
            }
        }

        string generatedFilePath;
        public string GeneratedFilePath
        {
            get
            {
                return generatedFilePath;
            }
            set
            {
                generatedFilePath = value;
            }
        }

        /// <summary>
        /// Like the other enum field, Status starts at the DistributionItemStatus value 0, and
        /// nothing in this class changes it except its setter.
        /// </summary>
        DistributionItemStatus status;
        public DistributionItemStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        string errorMessage;
        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
            set
            {
                errorMessage = value;
            }
        }

        #endregion

        #region IDistributionItem Members

        /// <summary>
        /// Local only; UpdateFolderName and UpdateFolder send to the server and leave this field
        /// unchanged.
        /// </summary>
        string folderName;
        public string FolderName
        {
            get
            {
                return folderName;
            }
            set
            {
                folderName = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation: code holding the object as IDistributionItem reaches
        /// this accessor, and code holding a DistributionItemProxy reaches the public IsValid. Both
        /// read and write isValid, so the two never disagree.
        /// </summary>
        bool IDistributionItem.IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        string mappingColumnName;
        public string MappingColumnName
        {
            get
            {
                return mappingColumnName;
            }
            set
            {
                mappingColumnName = value;
            }
        }

        #endregion

        #region IDistributionItem Members

        string workspaceName;
        public string WorkspaceName
        {
            get
            {
                return workspaceName;
            }
            set
            {
                workspaceName = value;
            }
        }

        string exchangeHost;
        public string ExchangeHost
        {
            get
            {
                return exchangeHost;
            }
            set
            {
                exchangeHost = value;
            }
        }

        /// <summary>
        /// Alert EmailId
        /// </summary>
        public string[] AlertRecipientEmailId
        {
            get;
            set;
        }

        /// <summary>
        /// doc Alert Status
        /// </summary>
        public string[] DocumentAlertStatus
        {
            get;
            set;
        }

        /// <summary>
        /// doc Alert Sub code
        /// </summary>
        public string[] DocumentAlertSubCode
        {
            get;
            set;
        }

        /// <summary>
        /// doc Alert Sent Time
        /// </summary>
        public List<DateTime?> DocumentAlertSentTime
        {
            // A list of nullable times, so a single entry may be null; the list itself is null
            // until a caller assigns one.
            get;
            set;
        }

        /// <summary>
        /// doc Name
        /// </summary>
        public string DocumentName
        {
            get;
            set;
        }
        #endregion

        #region IDistributionItem Members

        public string[] GetWorkspaceGroups()
        {
            return null;
        }

        public IFolder[] GetSiblingFolders()
        {
            return null;
        }

        /// <summary>
        /// Builds the action with this proxy's Id and the new value, sends it through the inherited
        /// send and casts the reply to Response, leaving workspaceId unchanged. The other Update*
        /// methods in this region follow the same steps, each with its own action type and value.
        /// </summary>
        public Response UpdateWorkspaceId(string workspaceId)
        {
            DistributionItemActionUpdateWorkspaceId action = new DistributionItemActionUpdateWorkspaceId(Id);
            action.WorkspaceId = workspaceId;
            return (Response)send(action);
        }

        public Response UpdateFileName(string fileName)
        {
            DistributionItemActionUpdateFileName action = new DistributionItemActionUpdateFileName(Id);
            action.FileName = fileName;
            return (Response)send(action);
        }

        /// <summary>
        /// A null effectiveDate is copied into the action as null and sent unchanged, with no check
        /// against IsEffectiveDateEnabled.
        /// </summary>
        public Response UpdateEffectiveDate(DateTime? effectiveDate)
        {
            DistributionItemActionUpdateEffectiveDate action = new DistributionItemActionUpdateEffectiveDate(Id);
            action.EffectiveDate = (DateTime?)effectiveDate;
            return (Response)send(action);
        }

        /// <summary>
        /// The only Update* method whose reply is cast to IJob, so the caller gets a job handle to
        /// query for progress and completion rather than a finished Response. A reply of another
        /// type makes the cast throw InvalidCastException.
        /// </summary>
        public IJob UpdateFolderName(string folderName)
        {
            DistributionItemActionUpdateFolderName action = new DistributionItemActionUpdateFolderName(Id);
            action.FolderName = folderName;
            return (IJob)send(action);
        }

        public Response UpdateGroupName(string groupName)
        {
            DistributionItemActionUpdateGroupName action = new DistributionItemActionUpdateGroupName(Id);
            action.GroupName = groupName;
            return (Response)send(action);
        }

        /// <summary>
        /// PreventPrinting and PreventSaving are sent one per call, each with its own action, so
        /// changing both takes two round trips.
        /// </summary>
        public Response UpdatePreventPrinting(bool preventPrinting)
        {
            DistributionItemActionUpdatePreventPrinting action = new DistributionItemActionUpdatePreventPrinting(Id);
            action.PreventPrinting = preventPrinting;
            return (Response)send(action);
        }

        /// <summary>
        /// Inside this method the parameter hides the property of the same name, so only the
        /// argument is sent, in the action's OverridePreferences member.
        /// </summary>
        public Response UpdateOverridePreferenceImmediateAlert(bool OverridePreferenceImmediateAlert)
        {
            DistributionItemActionUpdateOverridePreferencesImmediateAlert action = new DistributionItemActionUpdateOverridePreferencesImmediateAlert(Id);
            action.OverridePreferences = OverridePreferenceImmediateAlert;
            return (Response)send(action);
        }

        public Response UpdatePreventSaving(bool preventSaving)
        {
            DistributionItemActionUpdatePreventSaving action = new DistributionItemActionUpdatePreventSaving(Id);
            action.PreventSaving = preventSaving;
            return (Response)send(action);
        }


        /// <summary>
        /// The value goes into the action's Permissions member, and the local permission field
        /// keeps its old value.
        /// </summary>
        public Response UpdatePermission(FileSplitPermissions fileSplitPermission)
        {
            DistributionItemActionUpdatePermission action = new DistributionItemActionUpdatePermission(Id);
            action.Permissions = fileSplitPermission;
            return (Response)send(action);
        }

        public Response UpdatePublicationTitle(string publicationTitle)
        {
            DistributionItemActionUpdatePublicationTitle action = new DistributionItemActionUpdatePublicationTitle(Id);
            action.PublicationTitle = publicationTitle;
            return (Response)send(action);
        }

        public Response UpdateSendAlert(SendAlertType sendAlert)
        {
            DistributionItemActionUpdateSendAlert action = new DistributionItemActionUpdateSendAlert(Id);
            action.SendAlert = sendAlert;
            return (Response)send(action);
        }

        public Response UpdateUpload(bool upload)
        {
            DistributionItemActionUpdateUpload action = new DistributionItemActionUpdateUpload(Id);
            action.Upload = upload;
            return (Response)send(action);
        }




        #endregion

        #region IDistributionItem Members


        /// <summary>
        /// These *ErrorCode auto-properties start null and are set only by callers; no method in
        /// this class writes them.
        /// </summary>
        public string FileNameErrorCode
        {
            get;
            set;
        }

        public string WorkspaceIDErrorCode
        {
            get;
            set;
        }

        public string FolderNameErrorCode
        {
            get;
            set;
        }

        public string PublicationTitleErrorCode
        {
            get;
            set;
        }

        public string GroupNameErrorCode
        {
            get;
            set;
        }

        public string PermissionErrorCode
        {
            get;
            set;
        }

        public string EffectiveDateErrorCode
        {
            get;
            set;
        }

        public string SendAlertErrorCode
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// The action carries only Id, so none of the values held in this proxy's local properties
        /// is sent with it, and they are not reset afterward.
        /// </summary>
        public WSBResponse SaveChanges()
        {
            DistributionItemActionSaveChanges action = new DistributionItemActionSaveChanges(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Also sends only Id; the local properties keep whatever they held before the call.
        /// </summary>
        public WSBResponse DiscardChanges()
        {
            DistributionItemActionDiscardChanges action = new DistributionItemActionDiscardChanges(Id);
            return (WSBResponse)send(action);
        }


        /// <summary>
        /// Sends a whole IFolder in the action rather than a name, and casts the reply to
        /// WSBResponse, where UpdateFolderName casts to IJob.
        /// </summary>
        public WSBResponse UpdateFolder(IFolder folder)
        {
            DistributionItemActionUpdateFolder action = new DistributionItemActionUpdateFolder(Id);
            action.Folder = folder;
            return (WSBResponse)send(action);
        }

        #region IDistributionItem Members


        /// <summary>
        /// Held as a string, not a number, so any unit or formatting is whatever the caller stored.
        /// </summary>
        string fileSize;
        public string FileSize
        {
            get
            {
                return fileSize;
            }
            set
            {
                fileSize = value;
            }
        }

        #endregion

        #region IDistributionItem Members


        /// <summary>
        /// UniqueDocumentFound and MatchingDocumentFound are separate local flags; no code in this
        /// class sets one from the other.
        /// </summary>
        bool uniqueDocumentFound;
        public bool UniqueDocumentFound
        {
            get
            {
                return uniqueDocumentFound;
            }
            set
            {
                uniqueDocumentFound = value;
            }
        }

        bool matchingDocumentFound;
        public bool MatchingDocumentFound
        {
            get
            {
                return matchingDocumentFound;
            }
            set
            {
                matchingDocumentFound = value;
            }
        }

        bool canAssignPermissionsOnExecution;
        public bool CanAssignPermissionsOnExecution
        {
            get
            {
                return canAssignPermissionsOnExecution;
            }
            set
            {
                canAssignPermissionsOnExecution = value;
            }
        }

        bool canApplyPermissions;
        public bool CanApplyPermissions
        {
            get
            {
                return canApplyPermissions;
            }
            set
            {
                canApplyPermissions = value;
            }
        }

        bool showApplyFolderPermissionsOption;
        public bool ShowApplyFolderPermissionsOption
        {
            get
            {
                return showApplyFolderPermissionsOption;
            }
            set
            {
                showApplyFolderPermissionsOption = value;
            }
        }

        /// <summary>
        /// AssignPermissionsOnExecution and CanAssignPermissionsOnExecution are separate fields, so
        /// setting this flag is not checked against the Can flag.
        /// </summary>
        bool assignPermissionsOnExecution;
        public bool AssignPermissionsOnExecution
        {
            get
            {
                return assignPermissionsOnExecution;
            }
            set
            {
                assignPermissionsOnExecution = value;
            }
        }

        /// <summary>
        /// Unlike the other flags, this property keeps no local value. Each read builds an action
        /// with IsSet false and unboxes send's reply as bool, so every read is a server round trip.
        /// A null reply throws NullReferenceException, and a reply of another type throws
        /// InvalidCastException.
        /// </summary>
        public bool ApplyPermissions
        {
            get
            {
                DistributionItemActionApplyPermissions action = new DistributionItemActionApplyPermissions(Id);
                action.IsSet = false;
                return (bool)send(action);
            }
            // Reuses the same action type with IsSet true and the value filled in, and discards
            // whatever send returns.
            set
            {
                DistributionItemActionApplyPermissions action = new DistributionItemActionApplyPermissions(Id);
                action.IsSet = true;
                action.ApplyPermissions = value;
                send(action);
            }
        }

        bool applyFolderPermissions;
        /// <summary>
        /// Works like ApplyPermissions but with the ApplyFP action and its ApplyFP member, so every
        /// get and set goes to the server and each read unboxes the reply as bool.
        /// </summary>
        public bool ApplyFolderPermissions
        {
            get
            {
                DistributionItemActionApplyFP action = new DistributionItemActionApplyFP(Id);
                action.IsSet = false;
                return (bool)send(action);
            }
            set
            {
                DistributionItemActionApplyFP action = new DistributionItemActionApplyFP(Id);
                action.IsSet = true;
                action.ApplyFP = value;
                send(action);
            }
        }
        #endregion

        #region IDistributionItem Members


        /// <summary>
        /// Local subject text only; UpdateSubject sends its argument without writing to this field.
        /// </summary>
        string subject;
        public string Subject
        {
            get
            {
                return subject;
            }
            set
            {
                subject = value;
            }
        }

        string message;
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// IsDefaultSubject and IsDefaultMessage are kept beside Subject and Message, but no code
        /// here ties them together, so setting one leaves the other as it is.
        /// </summary>
        bool isDefaultSubject;
        public bool IsDefaultSubject
        {
            get
            {
                return isDefaultSubject;
            }
            set
            {
                isDefaultSubject = value;
            }
        }

        bool isDefaultMessage;
        public bool IsDefaultMessage
        {
            get
            {
                return isDefaultMessage;
            }
            set
            {
                isDefaultMessage = value;
            }
        }

        /// <summary>
        /// Like the other *ErrorCode members in this class, a plain string held on the proxy that
        /// no method here fills in.
        /// </summary>
        string subjectErrorCode;
        public string SubjectErrorCode
        {
            get
            {
                return subjectErrorCode;
            }
            set
            {
                subjectErrorCode = value;
            }
        }

        string messageErrorCode;
        public string MessageErrorCode
        {
            get
            {
                return messageErrorCode;
            }
            set
            {
                messageErrorCode = value;
            }
        }

        #endregion

        #region IDistributionItem Members


        /// <summary>
        /// Each method in this region sends its value to the server and leaves the matching local
        /// field unchanged, as elsewhere in the class.
        /// </summary>
        public Response UpdateSubject(string subject)
        {
            DistributionItemActionUpdateSubject action = new DistributionItemActionUpdateSubject(Id);
            action.Subject = subject;
            return (Response)send(action);
        }

        public Response UpdateMessage(string message)
        {
            DistributionItemActionUpdateMessage action = new DistributionItemActionUpdateMessage(Id);
            action.Message = message;
            return (Response)send(action);
        }

        public Response UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            DistributionItemActionUpdateIsDefaultSubject action = new DistributionItemActionUpdateIsDefaultSubject(Id);
            action.IsDefaultSubject = isDefaultSubject;
            return (Response)send(action);
        }

        public Response UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            DistributionItemActionUpdateIsDefaultMessage action = new DistributionItemActionUpdateIsDefaultMessage(Id);
            action.IsDefaultMessage = isDefaultMessage;
            return (Response)send(action);
        }

        #endregion

        bool sendMeAlertCopy;
        public bool SendMeAlertCopy
        {
            get
            {
                return sendMeAlertCopy;
            }
            set
            {
                sendMeAlertCopy = value;
            }
        }

        /// <summary>
        /// The value goes into the action's SendMeACopy member, and the sendMeAlertCopy field keeps
        /// its old value.
        /// </summary>
        public Response UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            DistributionItemActionUpdateSendMeCopy action = new DistributionItemActionUpdateSendMeCopy(Id);
            action.SendMeACopy = sendMeAlertCopy;
            return (Response)send(action);
        }
    }
}
