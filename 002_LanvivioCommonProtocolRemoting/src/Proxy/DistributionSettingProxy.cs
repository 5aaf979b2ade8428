/*
 * Keeps a local copy of one distribution setting's options and passes changes and queries for that
 * setting on through action objects. Each Save, Rename, Delete, query and Update* method builds an
 * action from this proxy's Id and copies its arguments onto it. It then hands the action to the
 * inherited send and casts whatever comes back. The plain properties only read and write fields on
 * this object and send nothing. The Update* methods send a value without writing the matching
 * field, except UpdateIsExactMatch, which writes both, so a caller that needs the two to agree
 * must set the property and call the Update method.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    /// <summary>
    /// Derives through FileSplitProxy, which adds only a constructor, so Id and send come from
    /// further up the chain. Because the class is Serializable and no field is marked
    /// NonSerialized, every field below, error codes included, is part of its serialized form.
    /// </summary>
    [Serializable]
    public class DistributionSettingProxy : FileSplitProxy,IDistributionSetting
    {

        private bool isDefault;
        /// <summary>
        /// Starts true, while every other bool field in this class starts false. A new proxy
        /// therefore reports exact matching until the property setter or UpdateIsExactMatch changes
        /// it.
        /// </summary>
        private bool isExactMatch = true;
        private bool isDRMEnabled;
        /// <summary>
        /// Each Can* flag sits beside the flag it appears to gate, but nothing in this class links
        /// them. AssignPermissionsOnExecution can be true while CanAssignPermissionsOnExecution is
        /// false, and the same holds for the apply pair.
        /// </summary>
        private bool canAssignPermissionsOnExecution;
        private bool assignPermissionsOnExecution;
        private bool canApplyPermissions;
        private bool applyPermissions;
        /// <summary>
        /// Local only: no method here sends isValid, and UpdateIsNew sends a value without writing
        /// isNew.
        /// </summary>
        private bool isValid;
        private bool isNew;
        private bool isFolderPermissionEnabled;
        private bool isFLUPEnabled;

        private bool isEffectiveDateEnabled;
        private bool isCustomAlertAvailable;
        /// <summary>
        /// Independent of overrideUserAlertPreference below. This flag has no Update method here,
        /// while the other one does, and nothing keeps the two consistent.
        /// </summary>
        private bool enableOverrideAlertPreference;
        private bool isCustomFieldsAvailable ;
        private bool isCreateGroup;
        private bool isCreateFolder;
        private bool overrideUserAlertPreference;
        private SendAlertType sendAlertOption;
        /// <summary>
        /// These error code strings start null and change only through their setters. No method
        /// here sends or clears them, so a code stays until a caller overwrites it.
        /// </summary>
        private string localPathErrorCode;
        private string nameErrorCode;
        private string workspaceIdErrorCode;
        private string exampleTargetFolderErrorCode;
        private bool preventSaving;

        private bool preventPrinting;
        private string dateFormat;
        /// <summary>
        /// Null means no effective date is set. It starts null, and UpdateEffectiveDate passes a
        /// null argument straight onto its action.
        /// </summary>
        private Nullable<DateTime> effectiveDate;     
        private FileSplitPermissions permission;
        private string workspaceID;
        private bool upload;
        private string localPath;
        private bool isSaveLocally;
        private MappingColumn publicationTitle;
        private MappingColumn groupLookup;
        private MappingColumn folderNameLookup;
        private MappingColumn fileNameasPDF;
        private string name;
        private DistributionSettingType distSettingType;
        /// <summary>
        /// Both start at default(DateTime), that is DateTime.MinValue, until a caller sets them. No
        /// method in this class sends or refreshes either one.
        /// </summary>
        private DateTime createdOn;
        private DateTime lastAccessTime;
        private String exampleTargetFolder;

        private String subject;
        private String message;
        /// <summary>
        /// Kept apart from subject: setting IsDefaultSubject neither clears nor replaces Subject,
        /// and UpdateIsDefaultSubject sends only the flag.
        /// </summary>
        private bool isDefaultSubject;
        private bool isDefaultMessage;
        private string subjectErrorCode;
        private string messageErrorCode;

        /// <summary>
        /// Every action in this class is built with the Id passed up here, so this id decides which
        /// setting each Save, Rename, Update and query call acts on.
        /// </summary>
        public DistributionSettingProxy(ObjectId id)
            : base(id)
        {

        }


        /// <summary>
        /// The action carries only Id, so no local field of this proxy goes with it. The reply is
        /// read with 'as string', so a reply of any other type, or null, returns null instead of
        /// throwing.
        /// </summary>
        public string SaveDistributionSetting()
        {
            SaveDistributionSettingAction action = new SaveDistributionSettingAction(Id);
            return send(action) as string;
        }
        

        /// <summary>
        /// Both names go onto the action, but the local name field is not written. Name keeps its
        /// old value until a caller sets it as well.
        /// </summary>
        public WSBResponse Rename(string newName, string oldName)
        {
            RenameDistributionSettingAction action = new RenameDistributionSettingAction(Id);
            action.NewName = newName;
            action.OldName = oldName;
            // A direct cast, unlike the 'as' in SaveDistributionSetting. A non-null reply of
            // another type throws InvalidCastException here.
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Returns Response rather than WSBResponse, unlike the other write calls. No local field
        /// is cleared or changed by deleting.
        /// </summary>
        public Response DeleteDistributionSetting()
        {
            DeleteDistributionSettingAction action = new DeleteDistributionSettingAction(Id);
            return (Response)send(action);
        }
        
        #region IDistributionSetting Members

        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set 
            {
                isDefault = value;
            }
        }

        /// <summary>
        /// Every read builds and sends a new action. Nothing is cached, so two reads can differ,
        /// and each read costs a call to send.
        /// </summary>
        public bool IsDistributionSettingModified
        {
            get
            {
                IsDistributionSettingModifiedAction action = new IsDistributionSettingModifiedAction(Id);
                // The (bool) cast unboxes the reply. A null reply throws NullReferenceException,
                // and a boxed value of any other type throws InvalidCastException.
                return (bool)send(action);
            }
        }

        #endregion

        #region IDistributionSetting Members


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

        public bool ApplyPermissions
        {
            get
            {
                return applyPermissions;
            }
            set
            {
                applyPermissions = value;
            }
        }

        /// <summary>
        /// The setter changes only the local field. UpdateIsExactMatch is the only path that both
        /// writes this field and sends the value.
        /// </summary>
        public bool IsExactMatch
        {
            get
            {
                return isExactMatch;
            }
            set
            {
                isExactMatch = value;
            }
        }
        #endregion

        #region IDistributionSetting Members
        
        /// <summary>
        /// Plain local flag with no matching Update method, so setting it affects only this object.
        /// </summary>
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

        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                isNew = value;
            }
        }

        #endregion

        public bool IsFolderPermissionEnabled
        {
            get
            {
                return isFolderPermissionEnabled;
            }
            set
            {
                isFolderPermissionEnabled = value;
            }
        }

        public bool IsFLUPEnabled
        {
            get
            {
                return isFLUPEnabled;
            }
            set
            {
                isFLUPEnabled = value;
            }
        }

        /// <summary>
        /// Auto-properties with no Update method in this class, so their values exist only on this
        /// object. Both start false.
        /// </summary>
        public bool IsFlupTotalRowsExceedsLimit
        {
            get;
            set;
        }

        public bool IsFileSplitTotalRowsExceedsLimit
        {
            get;
            set;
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

        public bool IsCustomAlertAvailable
        {
            get
            {
                return isCustomAlertAvailable;
            }
            set
            {
                isCustomAlertAvailable = value;
            }
        }

        public bool EnableOverrideAlertPreference
        {
            get
            {
                return enableOverrideAlertPreference;
            }
            set
            {
                enableOverrideAlertPreference = value;
            }
        }

        public bool IsCustomFieldsAvailable
        {
            get
            { 
                return isCustomFieldsAvailable;
            }
            set
            {
                isCustomFieldsAvailable = value;
            }
        }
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

        public bool IsCreateGroup
       {
            get
            {
                
                return isCreateGroup; 
            }
             set
            {
                isCreateGroup = value;
            }
       }

        public bool IsCreateFolder
        {
            get
            {
                return isCreateFolder;
            }
            set
            {
                isCreateFolder = value;
            }
        }
        public bool OverrideUserAlertPreference
        {
            get
            {
                return overrideUserAlertPreference;
            }
            set
            {
                overrideUserAlertPreference = value;
            }
        }

        /// <summary>
        /// Starts at default(SendAlertType) until a caller sets it. UpdateSendAlertOption sends a
        /// value but does not write this field.
        /// </summary>
        public SendAlertType SendAlertOption
        {
            get
            {
                return sendAlertOption;
            }
            set
            {
                sendAlertOption = value;
            }
        }

        public string LocalPathErrorCode
        {
            get
            {
                return localPathErrorCode;
            }
            set
            {
                localPathErrorCode = value;
            }
        }
        public string NameErrorCode
        {
            get
            {
                return nameErrorCode;
            }
            set
            {
                nameErrorCode = value;
            }
        }

        public string WorkspaceIdErrorCode
        {
            get
            {
                return workspaceIdErrorCode;
            }
            set
            {
                workspaceIdErrorCode = value;
            }
        }

        public string ExampleTargetFolderErrorCode
        {
            get
            {
                return exampleTargetFolderErrorCode;
            }
            set
            {
                exampleTargetFolderErrorCode = value;
            }
        }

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
        /// <summary>
        /// No Update method sends the date format, so it lives only on this object, and the setter
        /// accepts any string, null included.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
            set
            {
                dateFormat = value;
            }
        }
        /// <summary>
        /// Reads and writes only the nullable field. Use UpdateEffectiveDate to send the value.
        /// </summary>
        public Nullable<DateTime> EffectiveDate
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
        /// The setter does no checking, so null or empty ids are stored as given. UpdateWorkspaceID
        /// is the sending path.
        /// </summary>
        public string WorkspaceID
        {
            get
            {
                return workspaceID;
            }
            set
            {
                workspaceID = value;
            }
        }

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

        public string LocalPath
        {
            get
            {
                return localPath;
            }
            set
            {
                localPath = value;
            }
        }

        public bool IsSaveLocally
        {
            get
            {
                return isSaveLocally;
            }
            set
            {
                isSaveLocally = value;
            }
        }

        public MappingColumn PublicationTitle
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

        public MappingColumn GroupLookup
        {
            get
            {
                return groupLookup;
            }
            set
            {
                groupLookup = value;
            }
        }

        public MappingColumn FolderNameLookup
        {
            get
            {
                return folderNameLookup;
            }
            set
            {
                folderNameLookup = value;
            }
        }

        public MappingColumn FileNameasPDF
        {
            get
            {
                return fileNameasPDF;
            }
            set
            {
                fileNameasPDF = value;
            }
        }

        /// <summary>
        /// Rename does not write this field, so after a rename the caller has to set Name itself to
        /// keep the local copy current.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// Auto-property with no Update method and no backing field among those above. It starts
        /// null and is never sent by this class.
        /// </summary>
        public string BatchID
        {
            get;
            set;
        }
        
       public DistributionSettingType DistSettingType
        {
            get
            {
                return distSettingType;
            }
            set
            {
                distSettingType = value;
            }
        }
       public DateTime CreatedOn
        {
            get
            {
                return createdOn;
            }
            set
            {
                createdOn = value;
            }
        }
       public DateTime LastAccessTime
        {
           get
           {
               return lastAccessTime;
           }
           set
           {
               lastAccessTime = value;
           }
        }


        /// <summary>
        /// The setter is written before the getter here and in the subject region. The order has no
        /// effect; it is still a plain field read and write.
        /// </summary>
        public String ExampleTargetFolder
        {
            set
            {
                exampleTargetFolder = value;
            }
            get
            {
                return exampleTargetFolder;
            }
        }

        #region Properties for subject and message
        public String Subject
        {
            set
            {
                subject = value;
            }
            get
            {
                return subject;
            }
        }
        public String Message
        {
            set
            {
                message = value;
            }
            get
            {
                return message;
            }
        }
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

        public string SubjectErrorCode
        {
            set
            {
                subjectErrorCode = value;
            }
            get
            {
                return subjectErrorCode;
            }
        }

        public string MessageErrorCode
        {
            set
            {
                messageErrorCode = value;
            }
            get
            {
                return messageErrorCode;
            }
        }
        #endregion

        /// <summary>
        /// Sends the subject but leaves the subject field as it was. Subject reflects the new text
        /// only if the caller also sets it.
        /// </summary>
        public WSBResponse UpdateSubject(string subject)
        {
            UpdateSubjectIDistributionSettingAction action = new UpdateSubjectIDistributionSettingAction(Id);
            action.Subject = subject;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateMessage(string message)
        {
            UpdateMessageIDistributionSettingAction action = new UpdateMessageIDistributionSettingAction(Id);
            action.Message = message;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Sends only the flag. Subject and Message are neither sent nor changed by this call.
        /// </summary>
        public WSBResponse UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            UpdateIsDefaultSubjectIDistributionSettingAction action = new UpdateIsDefaultSubjectIDistributionSettingAction(Id);
            action.IsDefaultSubject = isDefaultSubject;
            return (WSBResponse)send(action);

        }

        public WSBResponse UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            UpdateIsDefaultMessageIDistributionSettingAction action = new UpdateIsDefaultMessageIDistributionSettingAction(Id);
            action.IsDefaultMessage = isDefaultMessage;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateAssignPermissionsOnExecution(bool assignPermissionsOnExecution)
        {
            UpdateAssignPermissionsOnExecutionIDistributionSettingAction action = new UpdateAssignPermissionsOnExecutionIDistributionSettingAction(Id);
            action.AssignPermissionsOnExecution = assignPermissionsOnExecution;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateApplyPermissions(bool applyPermissions)
        {
            UpdateApplyPermissionsIDistributionSettingAction action = new UpdateApplyPermissionsIDistributionSettingAction(Id);
            action.ApplyPermissions = applyPermissions;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The only Update method here that writes its field, and it does so before building the
        /// action. If send throws or the reply reports failure, the local copy still holds the new
        /// value while the remote one may not.
        /// </summary>
        public WSBResponse UpdateIsExactMatch(bool isExactMatch)
        {
            this.isExactMatch = isExactMatch;
            UpdateIsExactMatchIDistributionSettingAction action = new UpdateIsExactMatchIDistributionSettingAction(Id);
            action.IsExactMatch = isExactMatch;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Sends the flag without writing isNew, so IsNew keeps its previous local value.
        /// </summary>
        public WSBResponse UpdateIsNew(bool isNew)
        {
            UpdateIsNewIDistributionSettingAction action = new UpdateIsNewIDistributionSettingAction(Id);
            action.IsNew= isNew;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Both filter values ride on the action, and the reply is cast straight to ICustomField[].
        /// A null reply returns null, and a reply of another type throws InvalidCastException.
        /// </summary>
        public ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool isSelectedForEdit)
        {
            GetActivePublishedCustomFieldsForEditSettingAction action = new GetActivePublishedCustomFieldsForEditSettingAction(Id);
            action.CFType = customFieldType;
            action.IsSelectedForEdit = isSelectedForEdit;
            return (ICustomField[])send(action);
        }

        public WSBResponse UpdateIsDefault(bool isDefault)
        {
            UpdateIsDefaultIDistributionSettingAction action = new UpdateIsDefaultIDistributionSettingAction(Id);
            action.IsDefault = isDefault;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateIsCreateGroup(bool isCreateGroup)
        {
            UpdateIsCreateGroupIDistributionSettingAction action = new UpdateIsCreateGroupIDistributionSettingAction(Id);
            action.IsCreateGroup = isCreateGroup;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateIsCreateFolder(bool isCreateFolder)
        {
            UpdateIsCreateFolderIDistributionSettingAction action = new UpdateIsCreateFolderIDistributionSettingAction(Id);
            action.IsCreateFolder = isCreateFolder;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateOverrideUserAlertPreference(bool overrideUserAlertPreference)
        {
            UpdateOverrideUserAlertPreferenceIDistributionSettingAction action = new UpdateOverrideUserAlertPreferenceIDistributionSettingAction(Id);
            action.OverrideUserAlertPreference = overrideUserAlertPreference;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateSendAlertOption(SendAlertType sendAlertOption)
        {
            UpdateSendAlertOptionIDistributionSettingAction action = new UpdateSendAlertOptionIDistributionSettingAction(Id);
            action.SendAlertOption = sendAlertOption;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdatePreventSaving(bool preventSaving)
        {
            UpdatePreventSavingIDistributionSettingAction action = new UpdatePreventSavingIDistributionSettingAction(Id);
            action.PreventSaving = preventSaving;
            return (WSBResponse)send(action);
        }
        public WSBResponse UpdatePreventPrinting(bool preventPrinting)
        {
            UpdatePreventPrintingIDistributionSettingAction action = new UpdatePreventPrintingIDistributionSettingAction(Id);
            action.PreventPrinting = preventPrinting;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// A null argument is passed onto the action unchanged. The effectiveDate field is not
        /// written, so EffectiveDate keeps its earlier value.
        /// </summary>
        public WSBResponse UpdateEffectiveDate(Nullable<DateTime> effectiveDate)
        {
            UpdateEffectiveDateIDistributionSettingAction action = new UpdateEffectiveDateIDistributionSettingAction(Id);
            action.EffectiveDate = effectiveDate;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdatePermission(FileSplitPermissions permission)
        {
            UpdatePermissionIDistributionSettingAction action = new UpdatePermissionIDistributionSettingAction(Id);
            action.Permission = permission;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The (string) cast lets a null reply through as null but throws on a reply of another
        /// type. This differs from the 'as string' in SaveDistributionSetting, which turns both
        /// cases into null.
        /// </summary>
        public string ValidateExchangeLimits()
        {
            ValidateExchangeLimitsPostingSettingAction action = new ValidateExchangeLimitsPostingSettingAction(Id);
            return (string)send(action);        
        }

        public WSBResponse UpdateWorkspaceID(string workspaceID)
        {
            UpdateWorkspaceIDIDistributionSettingAction action = new UpdateWorkspaceIDIDistributionSettingAction(Id);
            action.WorkspaceID = workspaceID;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateUpload(bool upload)
        {
            UpdateUploadIDistributionSettingAction action = new UpdateUploadIDistributionSettingAction(Id);
            action.Upload = upload;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateLocalPath(string localPath)
        {
            UpdateLocalPathIDistributionSettingAction action = new UpdateLocalPathIDistributionSettingAction(Id);
            action.LocalPath = localPath;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateIsSaveLocally(bool isSaveLocally)
        {
            UpdateIsSaveLocallyIDistributionSettingAction action = new UpdateIsSaveLocallyIDistributionSettingAction(Id);
            action.IsSaveLocally = isSaveLocally;
            return (WSBResponse)send(action);
        }

 
        /// <summary>
        /// MappingColumn values go onto their actions as given, and this method and the three below
        /// leave the matching local fields unchanged.
        /// </summary>
        public  WSBResponse UpdatePublicationTitle(MappingColumn publicationTitle)
        {
            UpdatePublicationTitleIDistributionSettingAction action = new UpdatePublicationTitleIDistributionSettingAction(Id);
            action.PublicationTitle = publicationTitle;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateGroupLookup(MappingColumn groupLookup)
        {
            UpdateGroupLookupIDistributionSettingAction action = new UpdateGroupLookupIDistributionSettingAction(Id);
            action.GroupLookup = groupLookup;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateFolderNameLookup(MappingColumn folderNameLookup)
        {
            UpdateFolderNameLookupIDistributionSettingAction action = new UpdateFolderNameLookupIDistributionSettingAction(Id);
            action.FolderNameLookup = folderNameLookup;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateFileNameasPDF(MappingColumn fileNameasPDF)
        {
            UpdateFileNameasPDFIDistributionSettingAction action = new UpdateFileNameasPDFIDistributionSettingAction(Id);
            action.FileNameasPDF = fileNameasPDF;
            return (WSBResponse)send(action);
        }
        
        
        public WSBResponse UpdateDistSettingType(DistributionSettingType DistSettingType)
        {
            UpdateDistSettingTypeIDistributionSettingAction action = new UpdateDistSettingTypeIDistributionSettingAction(Id);
            // Inside this method DistSettingType is the parameter, which hides the property of the
            // same name. The argument is sent, not the local distSettingType field.
            action.DistSettingType = DistSettingType;
            return (WSBResponse)send(action);
        }

        public WSBResponse UpdateExampleTargetFolder(String ExampleTargetFolder)
        {
            UpdateExampleTargetFolderIDistributionSettingAction action = new UpdateExampleTargetFolderIDistributionSettingAction(Id);
            // ExampleTargetFolder here is likewise the parameter hiding the property, so the
            // argument goes out and the local field stays as it was.
            action.ExampleTargetFolder = ExampleTargetFolder;
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Only the new name goes onto the action, together with this proxy's Id. The call returns
        /// just the reply, and this proxy keeps its own Id and Name.
        /// </summary>
        public WSBResponse SaveDistributionSettingAsNew(string newSettingName )
        {
            SaveDistributionSettingAsNewIDistributionSettingAction action = new SaveDistributionSettingAsNewIDistributionSettingAction(Id);
            action.NewSettingName  = newSettingName ;
            return (WSBResponse)send(action);                
        }

         #region FLUP
         /// <summary>
         /// Carries no argument beyond Id, so whatever alert options it changes are not reflected
         /// in this proxy's alert fields.
         /// </summary>
         public WSBResponse UpdateAlertOptionsForPDFDelimited()
         {
             UpdateAlertOptionsForPDFDelimitedAction action = new UpdateAlertOptionsForPDFDelimitedAction(Id);
             return (WSBResponse)send(action);
         }

        #endregion

        /// <summary>
        /// Declared after the methods but behaves like the other flags: it starts false and is
        /// local only.
        /// </summary>
        private bool sendMeAlertCopy;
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
        /// The argument goes onto the action's SendMeACopy property. The sendMeAlertCopy field is
        /// not written, so SendMeAlertCopy keeps its old value.
        /// </summary>
        public WSBResponse UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            DistributionSettingActionUpdateSendMeCopy action = new DistributionSettingActionUpdateSendMeCopy(Id);
            action.SendMeACopy = sendMeAlertCopy;
            return (WSBResponse)send(action);
        }
    }
}
