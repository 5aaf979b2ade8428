/*
 * Holds one user's distribution setting for file splitting: the target workspace, local save path,
 * alert subject and message, permission and restriction flags, mapping columns and custom field
 * values. It saves itself as a file named after Name, in a folder chosen by its type. Edits arrive
 * as actions that addHandlers routes to the Update methods; most of these keep a pre-edit snapshot
 * in cleanStage, change one value and mark the object dirty. Saving, renaming, deleting and saving
 * as new keep the file, the user's in-memory list and the user's default setting in step.
 * Modification checks compare the file's write time with the time recorded at save.
 */
namespace Lanvivio.Platform.FileSplit.ObjectImpl
{
    #region "Using"

    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Security.Permissions;
    using System.Threading;

    using Lanvivio.Common;
    using Common.BusinessObject;
    using Common.BusinessObject.Action;
    using Common.BusinessObject.Action.FileSplit;
    using Common.BusinessObject.FileSplit;
    using Common.BusinessObject.Interface;
    using Common.BusinessObject.Interface.CustomFields;
    using Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.Protocol.Remoting.Proxy;

    using ILResources = Lanvivio.Common.ILResources.ILResources;
    using Common.Utilities;
    using Common.Utilities.LongPaths;

    using System.Runtime.Serialization;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Platform.ObjectImpl;

    #endregion

    [Serializable]
    public partial class DistributionSetting : PlatformFileSplit.ObjectImpl.AbstractFileSplitBusinessObject, IDistributionSetting, ISerializable
    {
        #region Fields

        /// <summary>
        /// Bit-flag change state of this object. setStatus adds flags with |, removeStatus clears
        /// them with ^, hasStatus tests them with &amp;, and AggregateStatus exposes the value
        /// boxed as a ValueType.
        /// </summary>
        private ChangeStatus aggregateStatus;

        /// <summary>
        /// Snapshot of this setting made by clone() the first time most Update methods change it.
        /// It stays null until then, and later edits leave it alone, so it holds the state from
        /// before the first edit. [NonSerialized] does not keep it out of the stream: with
        /// ISerializable, GetObjectData decides what is written, and it writes this field by name.
        /// </summary>
        [NonSerialized]
        public DistributionSetting cleanStage;

        /// <summary>
        /// The owning Distribution. Update methods copy it onto the cleanStage snapshot and call
        /// its CheckStageValidity after several edits. Like cleanStage, it is still written and
        /// read by name in the custom serialization despite the attribute.
        /// </summary>
        [NonSerialized]
        private PlatformFileSplit.ObjectImpl.Distribution parent;

        /// <summary>
        /// Maps field ids to the custom field values that differ from their defaults, as filled by
        /// PopulateCustomFieldDictionary. The initializer runs for every constructor, so a
        /// deserialized object whose stream gives no dictionary keeps an empty one rather than
        /// null. The public field and the CustomFieldsList property share the same reference.
        /// </summary>
        public Dictionary<string, string> customFieldsList = new Dictionary<string, string>();
        /// <summary>
        /// Last write time of the persisted file, recorded by SaveDistributionSetting right after
        /// writing. IsDistributionSettingModified compares the file's current write time against
        /// it.
        /// </summary>
        private DateTime loadingDateTime;
        /// <summary>
        /// Write time stamped on copies read back from disk by GetCurrentCopy. It is also set next
        /// to LoadingDateTime after a save, and clone() copies both.
        /// </summary>
        private DateTime tempLastModifiedDateTime;

        /// <summary>
        /// Per-instance lock taken by GetCurrentCopy and SaveDistributionSetting. Two
        /// DistributionSetting objects for the same name each hold their own lock, so they do not
        /// block each other.
        /// </summary>
        object lockObj = new object();

        #region Private Getters and Setters
        private MappingColumn fileNameasPDF;

        private MappingColumn folderNameLookup;

        private MappingColumn groupLookup;

        private MappingColumn publicationTitle;
        private bool isSaveLocally;
        private bool isValid;
        private string localPath;

        private string localPathErrorCode;
        private bool upload;
        private string exampleTargetFolder;
        private string exampleTargetFolderErrorCode;
        private string workspaceId;
        private bool isWorkspaceDRMEnabled;
        private string workspaceIdErrorCode;
        private FileSplitPermissions permission;
        private DateTime? effectiveDate;
        private string dateFormat;
        private bool preventPrinting;
        private bool preventSaving;
        private SendAlertType sendAlertOption;
        private bool isCreateFolder;
        private bool overrideUserAlertPreference;
        private bool isCreateGroup;
        private bool isDefault;
        private bool isNew;
        private bool isExactMatch;
        private DistributionSettingType distSettingType;
        private string nameErrorCode;
        private DateTime createdOn;
        private DateTime lastAccessTime;
        private long length;
        private ValueType displayStatus;
        /// <summary>
        /// Starts empty rather than null. Name is also the persisted file name, through
        /// getDisplayName. It is the key used to match files and entries in the user's list.
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// Both permission flags start true through these initializers, which run for every
        /// constructor. The deserialization constructor then overwrites them and stores false when
        /// the stream yields no value.
        /// </summary>
        private bool assignPermissionsOnExecution = true;
        private bool applyPermissions = true;
        #endregion
        /// <summary>
        /// Live custom field values, exposed as an array copy through CustomFields. clone() does
        /// not copy this list, and UpdateWorkspaceID resets it to null.
        /// </summary>
        [NonSerialized]
        public List<CustomFieldValue> customFields;

        /// <summary>
        /// IsFolderPermissionEnabled is refreshed from the chosen workspace by UpdateWorkspaceID,
        /// and clone() and the proxy carry it. It is not among the values GetObjectData writes, so
        /// a reloaded setting has it false until UpdateWorkspaceID runs again.
        /// </summary>
        private bool isFolderPermissionEnabled;
        private bool isFLUPEnabled;
        private bool enableOverrideAlertPreference;
        private bool isCustomAlertAvailable;
        private bool isCustomFieldsAvailable;
        private bool isEffectiveDateEnabled;
        private string subject;
        private string message;
        private bool isDefaultSubject;
        private bool isDefaultMessage;
        private string subjectErrorCode;
        private string messageErrorCode;
        private bool isDRMEnabled;

        #endregion

        #region Properties
        public PlatformFileSplit.ObjectImpl.Distribution Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        public DateTime LoadingDateTime
        {
            get
            {
                return loadingDateTime;
            }
            set
            {
                loadingDateTime = value;
            }
        }

        public DateTime TempLastModifiedDateTime
        {
            get
            {
                return tempLastModifiedDateTime;
            }
            set
            {
                tempLastModifiedDateTime = value;
            }
        }

        /// <summary>
        /// Each read reloads the file from disk and takes the instance lock through GetCurrentCopy,
        /// so this is not a cheap property to poll.
        /// </summary>
        public bool IsDistributionSettingModified
        {
            get
            {
                return ValidateIfDistributionSettingModified();
            }
        }

        /// <summary>
        /// Returns true only when a file with this setting's name is found and loaded and its last
        /// write time differs from LoadingDateTime. Example: a save records 10:00:00; if the file
        /// is later rewritten at 10:05:00 this returns true. An unchanged file gives false, and so
        /// does a missing one.
        /// </summary>
        private bool ValidateIfDistributionSettingModified()
        {
            DistributionSetting diskBOFile = GetCurrentCopy();

            // DateTime.Compare returns 0 only for equal ticks, so any difference, earlier or
            // later, counts as modified.
            if (diskBOFile == null || DateTime.Compare(LoadingDateTime, diskBOFile.tempLastModifiedDateTime) == 0)
            {
                return false;
            }
            else
            {
               return true;
            }
        }

        /// <summary>
        /// Scans the current user's saved settings of this DistSettingType for a file named Name
        /// plus ".dat", comparing both sides in lower case, so "Quarterly" matches "quarterly.DAT".
        /// Returns the first match that deserializes as a DistributionSetting, with
        /// tempLastModifiedDateTime set to the file's write time. Returns null when nothing matches
        /// or nothing loads.
        /// </summary>
        private DistributionSetting GetCurrentCopy()
        {
            // The finally block below releases the lock on every return path.
            Monitor.Enter(lockObj);
            try
            {
            // The persistence helper is switched to the file-split configuration before every
            // listing, read, write or delete in this class.
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            foreach (FileInfo FileInfo in PersistenceHelper.PersistenceHelper.GetDistributionsSettingList(Context.currentContext.User, this.distSettingType))
            {
                // Null entries in the listing are skipped. Only an exact name-plus-extension match
                // counts, not a prefix.
                if (FileInfo != null && FileInfo.Name.ToLower() == Name.ToLower() + ".dat")
                {
                    // Reads by the file name without its extension, together with the user name
                    // and the folder for this type; SaveDistributionSetting writes with the same
                    // three parts.
                    DistributionSetting distributionSettingObject = PersistenceHelper.PersistenceHelper.persistenceManager.retrievePersistedData(Path.GetFileNameWithoutExtension(FileInfo.Name), Context.currentContext.User.Name, CommonUtilities.GetFSdistSettingFolderPath(this.distSettingType)) as DistributionSetting;

                    if (distributionSettingObject != null)
                    {
                        // Stamped on the loaded copy, not on this instance, so the check reads the
                        // disk time without touching this object's own timestamps.
                        distributionSettingObject.tempLastModifiedDateTime = FileInfo.GetLastWriteTime(DateTime.MinValue);
                        return distributionSettingObject;
                    }
                }
            }
            // Reached when no listed file matched, or when no match deserialized as a
            // DistributionSetting.
            return null;
            }
            finally
            {
                Monitor.Exit(lockObj);
            }
        }

        /// <summary>
        /// Aggregate Status of the BusinessObject.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                return (ValueType)aggregateStatus;
            }
            set
            {
                aggregateStatus = (ChangeStatus)value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// No Argument Constructor.
        /// </summary>
        public DistributionSetting()
        {
            // Registers both the class and its interface against DistributionSettingProxy. This
            // runs on every parameterless construction, including every clone; the other two
            // constructors do not do it.
            ProxyConverter.AddProxyTypeMap(typeof(DistributionSetting), typeof(DistributionSettingProxy));
            ProxyConverter.AddProxyTypeMap(typeof(IDistributionSetting), typeof(DistributionSettingProxy));
            
            this.fileNameasPDF = new MappingColumn();
            this.folderNameLookup = new MappingColumn();
            this.groupLookup = new MappingColumn();
            this.publicationTitle = new MappingColumn();
            upload = true;
            // The defaults set here apply only to objects built by this constructor. That includes
            // each clone before its values are copied over. The workspace and deserialization
            // constructors skip them, apart from field initializers.
            this.dateFormat = "MM/DD/YYYY";//Default System Date Format.
            // Local time at construction. The property is nullable, so UpdateEffectiveDate may
            // later store null.
            this.effectiveDate = DateTime.Now;//Default EffectiveDate.
            this.permission = FileSplitPermissions.EntireDocument;//Default Permission.
            this.isCreateFolder = false;
            this.isCreateGroup = false;
            this.overrideUserAlertPreference = false;
            this.preventPrinting = false;
            this.preventSaving = false;
            this.createdOn = DateTime.Now;
            this.lastAccessTime = DateTime.Now;
            this.sendAlertOption = SendAlertType.SendAlert;
            isExactMatch = false;
        }

        /// <summary>
        /// Parameterized Constructor
        /// </summary>
        /// <param name="workspace">Parent Workspace</param>
        public DistributionSetting(AbstractWorkspace workspace) :
            base(workspace)
        {
        }

        /// <summary>
        /// Rebuilds the object from the named entries written by GetObjectData. It does not chain
        /// to the parameterless constructor, so its defaults and proxy registrations do not run
        /// here; only field initializers do. Any exception is logged and then rethrown wrapped, so
        /// callers see a single exception type.
        /// </summary>
        public DistributionSetting(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // A snapshot and parent written with the object come back as they were stored; a
                // null result leaves them null.
                this.cleanStage = (DistributionSetting)info.GetObjectPropertyValue("cleanStage", typeof(DistributionSetting));
                this.Parent = (PlatformFileSplit.ObjectImpl.Distribution)info.GetObjectPropertyValue("Parent", typeof(PlatformFileSplit.ObjectImpl.Distribution));
                // This pattern repeats for every bool below. A null result means the entry gave no
                // value, and default(bool), false, is stored. For AssignPermissionsOnExecution and
                // ApplyPermissions this means their initial true becomes false.
                bool? IsValid = info.GetBoolPropertyValue("IsValid");
                if (IsValid == null)
                {
                    this.IsValid = default(bool);
                }
                else
                {
                    this.IsValid = (bool)IsValid;
                }
                bool? IsNew = info.GetBoolPropertyValue("IsNew");
                if (IsNew == null)
                {
                    this.IsNew = default(bool);
                }
                else
                {
                    this.IsNew = (bool)IsNew;
                }
                bool? IsDefault = info.GetBoolPropertyValue("IsDefault");
                if (IsDefault == null)
                {
                    this.IsDefault = default(bool);
                }
                else
                {
                    this.IsDefault = (bool)IsDefault;
                }
                bool? IsCreateGroup = info.GetBoolPropertyValue("IsCreateGroup");
                if (IsCreateGroup == null)
                {
                    this.IsCreateGroup = default(bool);
                }
                else
                {
                    this.IsCreateGroup = (bool)IsCreateGroup;
                }
                bool? IsExactMatch = info.GetBoolPropertyValue("IsExactMatch");
                if (IsExactMatch == null)
                {
                    this.IsExactMatch = default(bool);
                }
                else
                {
                    this.IsExactMatch = (bool)IsExactMatch;
                }
                bool? IsCreateFolder = info.GetBoolPropertyValue("IsCreateFolder");
                if (IsCreateFolder == null)
                {
                    this.IsCreateFolder = default(bool);
                }
                else
                {
                    this.IsCreateFolder = (bool)IsCreateFolder;
                }
                bool? OverrideUserAlertPreference = info.GetBoolPropertyValue("OverrideUserAlertPreference");
                if (OverrideUserAlertPreference == null)
                {
                    this.OverrideUserAlertPreference = default(bool);
                }
                else
                {
                    this.OverrideUserAlertPreference = (bool)OverrideUserAlertPreference;
                }
                // Each enum read passes its own fallback. Here it is SendAlert, the same as the
                // parameterless constructor's default.
                this.SendAlertOption = (SendAlertType)info.GetEnumPropertyValue("SendAlertOption", typeof(SendAlertType), SendAlertType.SendAlert);
                this.LocalPathErrorCode = info.GetStringPropertyValue("LocalPathErrorCode"); ;
                this.NameErrorCode = info.GetStringPropertyValue("NameErrorCode");
                this.WorkspaceIdErrorCode = info.GetStringPropertyValue("WorkspaceIdErrorCode");
                this.ExampleTargetFolderErrorCode = info.GetStringPropertyValue("ExampleTargetFolderErrorCode");
                bool? PreventSaving = info.GetBoolPropertyValue("PreventSaving");
                if (PreventSaving == null)
                {
                    this.PreventSaving = default(bool);
                }
                else
                {
                    this.PreventSaving = (bool)PreventSaving;
                }
                bool? PreventPrinting = info.GetBoolPropertyValue("PreventPrinting");
                if (PreventPrinting == null)
                {
                    this.PreventPrinting = default(bool);
                }
                else
                {
                    this.PreventPrinting = (bool)PreventPrinting;
                }
                this.DateFormat = info.GetStringPropertyValue("DateFormat"); ;
                this.EffectiveDate = info.GetDatePropertyValue("EffectiveDate");
                // The fallback EntireDocument matches the permission the parameterless constructor
                // sets.
                this.Permission = (FileSplitPermissions)info.GetEnumPropertyValue("Permission", typeof(FileSplitPermissions), FileSplitPermissions.EntireDocument);
                this.WorkspaceID = info.GetStringPropertyValue("WorkspaceID");
                bool? Upload = info.GetBoolPropertyValue("Upload");
                if (Upload == null)
                {
                    this.Upload = default(bool);
                }
                else
                {
                    this.Upload = (bool)Upload;
                }
                this.LocalPath = info.GetStringPropertyValue("LocalPath");
                bool? IsSaveLocally = info.GetBoolPropertyValue("IsSaveLocally");
                if (IsSaveLocally == null)
                {
                    this.IsSaveLocally = default(bool);
                }
                else
                {
                    this.IsSaveLocally = (bool)IsSaveLocally;
                }
                // The mapping columns come only from the stream here. The empty columns the
                // parameterless constructor creates are not made for a deserialized object.
                this.PublicationTitle = (MappingColumn)info.GetObjectPropertyValue("PublicationTitle", typeof(MappingColumn));
                this.GroupLookup = (MappingColumn)info.GetObjectPropertyValue("GroupLookup", typeof(MappingColumn));
                this.FolderNameLookup = (MappingColumn)info.GetObjectPropertyValue("FolderNameLookup", typeof(MappingColumn));
                this.FileNameasPDF = (MappingColumn)info.GetObjectPropertyValue("FileNameasPDF", typeof(MappingColumn));
                this.Name = info.GetStringPropertyValue("Name");
                // Falls back to WordExcel. The type selects the folder the file lives in, the
                // default-dictionary key and the validity rules.
                this.DistSettingType = (DistributionSettingType)info.GetEnumPropertyValue("DistSettingType", typeof(DistributionSettingType), DistributionSettingType.WordExcel);
                // Cast straight to DateTime with no null fallback, unlike the bool reads. Unboxing
                // a null result throws, and the catch below wraps that.
                this.CreatedOn = (DateTime)info.GetObjectPropertyValue("CreatedOn", typeof(DateTime));
                this.LastAccessTime = (DateTime)info.GetObjectPropertyValue("LastAccessTime", typeof(DateTime));
                this.Length = info.GetLongPropertyValue("Length");
                this.ExampleTargetFolder = info.GetStringPropertyValue("ExampleTargetFolder");
                this.Subject = info.GetStringPropertyValue("Subject");
                this.Message = info.GetStringPropertyValue("Message");
                bool? IsDefaultSubject = info.GetBoolPropertyValue("IsDefaultSubject");
                if (IsDefaultSubject == null)
                {
                    this.IsDefaultSubject = default(bool);
                }
                else
                {
                    this.IsDefaultSubject = (bool)IsDefaultSubject;
                }
                bool? IsDefaultMessage = info.GetBoolPropertyValue("IsDefaultMessage");
                if (IsDefaultMessage == null)
                {
                    this.IsDefaultMessage = default(bool);
                }
                else
                {
                    this.IsDefaultMessage = (bool)IsDefaultMessage;
                }
                this.SubjectErrorCode = info.GetStringPropertyValue("SubjectErrorCode");
                this.MessageErrorCode = info.GetStringPropertyValue("MessageErrorCode");
                bool? AssignPermissionsOnExecution = info.GetBoolPropertyValue("AssignPermissionsOnExecution");
                if (AssignPermissionsOnExecution == null)
                {
                    this.AssignPermissionsOnExecution = default(bool);
                }
                else
                {
                    this.AssignPermissionsOnExecution = (bool)AssignPermissionsOnExecution;
                }
                bool? ApplyPermissions = info.GetBoolPropertyValue("ApplyPermissions");
                if (ApplyPermissions == null)
                {
                    this.ApplyPermissions = default(bool);
                }
                else
                {
                    this.ApplyPermissions = (bool)ApplyPermissions;
                }
                bool? IsCustomFieldsAvailable = info.GetBoolPropertyValue("IsCustomFieldsAvailable");
                if (IsCustomFieldsAvailable == null)
                {
                    this.IsCustomFieldsAvailable = default(bool);
                }
                else
                {
                    this.IsCustomFieldsAvailable = (bool)IsCustomFieldsAvailable;
                }
                bool? IsEffectiveDateEnabled = info.GetBoolPropertyValue("IsEffectiveDateEnabled");
                if (IsEffectiveDateEnabled == null)
                {
                    this.IsEffectiveDateEnabled = default(bool);
                }
                else
                {
                    this.IsEffectiveDateEnabled = (bool)IsEffectiveDateEnabled;
                }
                bool? IsCustomAlertAvailable = info.GetBoolPropertyValue("IsCustomAlertAvailable");
                if (IsCustomAlertAvailable == null)
                {
                    this.IsCustomAlertAvailable = default(bool);
                }
                else
                {
                    this.IsCustomAlertAvailable = (bool)IsCustomAlertAvailable;
                }
                bool? IsFLUPEnabled = info.GetBoolPropertyValue("IsFLUPEnabled");
                if (IsFLUPEnabled == null)
                {
                    this.IsFLUPEnabled = default(bool);
                }
                else
                {
                    this.IsFLUPEnabled = (bool)IsFLUPEnabled;
                }
                bool? EnableOverrideAlertPreference = info.GetBoolPropertyValue("EnableOverrideAlertPreference");
                if (EnableOverrideAlertPreference == null)
                {
                    this.EnableOverrideAlertPreference = default(bool);
                }
                else
                {
                    this.EnableOverrideAlertPreference = (bool)EnableOverrideAlertPreference;
                }
                
                // The object id is restored on the base class. setUserDistributionSettingList and
                // SaveDistributionSettingAsNew read its WorkspaceId when they register copies.
                base.Id = (ObjectId)info.GetObjectPropertyValue("Id", typeof(ObjectId));
                // Only a non-null dictionary replaces the empty one from the field initializer.
                Object CustomFieldsList = info.GetObjectPropertyValue("CustomFieldsList", typeof(Dictionary<string, string>)); ;
                if (CustomFieldsList != null)
                {
                    this.CustomFieldsList = (Dictionary<string, string>)CustomFieldsList;
                }
            }
            catch (Exception ex)
            {
                // Logged first, then rethrown with the original as the inner exception.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving DistributionSetting.", ex);
            }
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Writes each persisted value under a name. These names must match the ones the
        /// deserialization constructor reads, or that value falls back to false, null or the enum
        /// default on reload. The attribute demands SerializationFormatter permission from callers
        /// under code access security.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("cleanStage", this.cleanStage);
                info.AddValue("CustomFields", this.CustomFields);
                info.AddValue("IsValid", this.IsValid);
                info.AddValue("IsNew", this.IsNew);
                info.AddValue("IsDefault", this.IsDefault);
                info.AddValue("IsCreateGroup", this.IsCreateGroup);
                info.AddValue("IsExactMatch", this.IsExactMatch);
                info.AddValue("IsCreateFolder", this.IsCreateFolder);
                info.AddValue("IsCustomFieldsAvailable", this.IsCustomFieldsAvailable);
                info.AddValue("IsEffectiveDateEnabled", this.IsEffectiveDateEnabled);
                info.AddValue("IsFLUPEnabled", this.IsFLUPEnabled);
                info.AddValue("EnableOverrideAlertPreference", this.EnableOverrideAlertPreference);
                info.AddValue("IsCustomAlertAvailable", this.IsCustomAlertAvailable);
                info.AddValue("OverrideUserAlertPreference", this.OverrideUserAlertPreference);
                info.AddValue("SendAlertOption", this.SendAlertOption);
                info.AddValue("LocalPathErrorCode", this.LocalPathErrorCode);
                info.AddValue("NameErrorCode", this.NameErrorCode);
                info.AddValue("WorkspaceIdErrorCode", this.WorkspaceIdErrorCode);
                info.AddValue("ExampleTargetFolderErrorCode", this.ExampleTargetFolderErrorCode);
                info.AddValue("PreventSaving", this.PreventSaving);
                info.AddValue("PreventPrinting", this.PreventPrinting);
                info.AddValue("DateFormat", this.DateFormat);
                info.AddValue("EffectiveDate", this.EffectiveDate);
                info.AddValue("Permission", this.Permission);
                info.AddValue("WorkspaceID", this.WorkspaceID);
                info.AddValue("Upload", this.Upload);
                info.AddValue("LocalPath", this.LocalPath);
                info.AddValue("IsSaveLocally", this.IsSaveLocally);
                info.AddValue("PublicationTitle", this.PublicationTitle);
                info.AddValue("GroupLookup", this.GroupLookup);
                info.AddValue("FolderNameLookup", this.FolderNameLookup);
                info.AddValue("FileNameasPDF", this.FileNameasPDF);
                info.AddValue("Name", this.Name);
                info.AddValue("DistSettingType", this.DistSettingType);
                info.AddValue("CreatedOn", this.CreatedOn);
                info.AddValue("LastAccessTime", this.LastAccessTime);
                info.AddValue("Length", this.Length);
                info.AddValue("ExampleTargetFolder", this.ExampleTargetFolder);
                info.AddValue("Subject", this.Subject);
                info.AddValue("Message", this.Message);
                info.AddValue("IsDefaultSubject", this.IsDefaultSubject);
                info.AddValue("IsDefaultMessage", this.IsDefaultMessage);
                info.AddValue("SubjectErrorCode", this.SubjectErrorCode);
                info.AddValue("MessageErrorCode", this.MessageErrorCode);
                info.AddValue("AssignPermissionsOnExecution", this.AssignPermissionsOnExecution);
                info.AddValue("ApplyPermissions", this.ApplyPermissions);
                info.AddValue("CustomFieldsList", this.CustomFieldsList);
                info.AddValue("Parent", this.Parent);
                info.AddValue("Id", base.Id);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // The same log-then-wrap handling as the read path, with its own message.
                throw new SaveRetrievePersistedDataException("Error saving DistributionSetting", ex);
            }
        }
        #endregion

        #region IDistributionSetting Members
        /// <summary>
        /// Used To Cache Exchange CustomFieldValueCollection While Uploading.
        /// </summary>
        public Dictionary<string, string> CustomFieldsList
        {
            get
            {
                return customFieldsList;
            }
            set
            {
                customFieldsList = value;
            }
        }
        /// <summary>
        /// CustomFieldsColection Property that Maps to IDistributionSetting.CustomFields Interface Property.
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            get
            {
                // Returns a new array on each call, so changing the returned array does not change
                // the list. Returns null while no list has been set.
                if (this.customFields != null)
                    return this.customFields.ToArray();
                return null;
            }
            set
            {
                // The array view cannot be assigned. Values change through SetCustomFields and the
                // workspace's field objects.
                throw new NotSupportedException();
            }
        }
        /// <summary>
        /// Set CustomFields.
        /// </summary>
        /// <param name="fieldId"></param>
        /// <param name="value"></param>
        /// <param name="fieldDefinitions"></param>
        /// <param name="workspace"></param>
        public void SetCustomFields(string fieldId, string value, ICustomField[] fieldDefinitions, AbstractWorkspace workspace)
        {
            // fieldDefinitions is only tested for being non-empty. The field is looked up through
            // the workspace by id, and an id the workspace does not know is skipped without error.
            if (fieldDefinitions != null && fieldDefinitions.Length != 0)
            {
                CustomField field1 = (CustomField)workspace.FindCustomField(fieldId);
                if (field1 != null)
                {
                    // The value is set on the workspace's field object, not on this setting, so
                    // the change shows wherever those definitions are read.
                    field1.SetCustomFieldValue(value);
                }
            }
        }

        /// <summary>
        /// Merge Persisted DistributionSetting
        /// </summary>
        public ICustomField[] MergePersistedCFsWithExchangeCFs(Dictionary<string, string> cfDictionary)
        {
            // Runs only when custom fields are available, a workspace id is set, and that
            // workspace exists and is ArcEnabled. In every other case it returns null and changes
            // nothing.
            if (IsCustomFieldsAvailable && (!string.IsNullOrEmpty(this.WorkspaceID)))
            {
                AbstractWorkspace AbstractWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                if (AbstractWorkspace != null && AbstractWorkspace.ArcEnabled)
                {
                    // The published document definitions are fetched first.
                    // SetCFValuesToCFDefinitions is then called with this setting, and the
                    // dictionary entries are applied after it, so a value the dictionary names is
                    // the last one set.
                    ICustomField[] cFList = AbstractWorkspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                    AbstractWorkspace.SetCFValuesToCFDefinitions(this);

                    // The null test is on this setting's own CustomFieldsList, while the loop
                    // walks the cfDictionary argument. Both branches return the same definitions
                    // array.
                    if (this.CustomFieldsList != null)
                    {
                        foreach (var item in cfDictionary)
                        {
                              // Each key is a field id. Example: {"F1": "Red"} sets the value of
                              // field F1 to "Red" when the workspace knows F1, and does nothing
                              // otherwise.
                              SetCustomFields(item.Key, item.Value, cFList, AbstractWorkspace);
                        }
                    }
                    else
                    {
                        return cFList;
                    }
                    return cFList;
                }
            }
            return null;
        }

        /// <summary>
        /// Used To identify if the Default Distribution Setting is Valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return this.isValid;
            }
            set
            {
                this.isValid = value;
            }
        }

        /// <summary>
        /// Property to Identify if the File Split UserSession is New.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.isNew;
            }
            set
            {
                this.isNew = value;
            }
        }


        public bool IsExactMatch
        {
            get
            {
                return this.isExactMatch;
            }
            set
            {
                this.isExactMatch = value;
            }
        }
        /// <summary>
        /// Property to Identify if this is default Distribution Setting of the User.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return this.isDefault;
            }
            set
            {
                this.isDefault = value;
            }
        }
        /// <summary>
        /// Property to Identify if there has to be a Group Creation Post activity.
        /// </summary>
        public bool IsCreateGroup
        {
            get
            {
                return this.isCreateGroup;
            }
            set
            {
                this.isCreateGroup = value;
            }
        }
        /// <summary>
        /// Property to Identify if there has to be a Folder Creation Post activity.
        /// </summary>
        public bool IsCreateFolder
        {
            get
            {
                return this.isCreateFolder;
            }
            set
            {
                this.isCreateFolder = value;
            }
        }
        /// <summary>
        /// Gets or Sets OverrideUserAlertPreference.
        /// </summary>
        public bool OverrideUserAlertPreference
        {
            get
            {
                return this.overrideUserAlertPreference;
            }
            set
            {
                this.overrideUserAlertPreference = value;
            }
        }
        /// <summary>
        /// Gets or Sets SendAlertOption.
        /// </summary>
        public SendAlertType SendAlertOption
        {
            get
            {
                return this.sendAlertOption;
            }
            set
            {
                this.sendAlertOption = value;
            }
        }

        /// <summary>
        /// Gets or Sets LocalPathErrorCode.
        /// </summary>
        public string LocalPathErrorCode
        {
            get
            {
                return this.localPathErrorCode;
            }
            set
            {
                this.localPathErrorCode = value;
            }
        }

        /// <summary>
        /// Gets or Sets NameErrorCode.
        /// </summary>
        public string NameErrorCode
        {
            get
            {
                return this.nameErrorCode;
            }
            set
            {
                this.nameErrorCode = value;
            }
        }

        /// <summary>
        /// Gets or Sets WorkspaceIdErrorCode.
        /// </summary>
        public string WorkspaceIdErrorCode
        {
            get
            {
                return this.workspaceIdErrorCode;
            }
            set
            {
                this.workspaceIdErrorCode = value;
            }
        }

        /// <summary>
        /// Gets or Sets ExampleTargetFolderErrorCode.
        /// </summary>
        public string ExampleTargetFolderErrorCode
        {
            get
            {
                return this.exampleTargetFolderErrorCode;
            }
            set
            {
                this.exampleTargetFolderErrorCode = value;
            }
        }

        /// <summary>
        /// Gets or Sets PreventSaving.
        /// </summary>
        public bool PreventSaving
        {
            get
            {
                return this.preventSaving;
            }
            set
            {
                this.preventSaving = value;
            }
        }

        /// <summary>
        /// Gets or Sets PreventPrinting.
        /// </summary>
        public bool PreventPrinting
        {
            get
            {
                return this.preventPrinting;
            }
            set
            {
                this.preventPrinting = value;
            }
        }

        /// <summary>
        /// Gets or Sets DateFormat.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return this.dateFormat;
            }
            set
            {
                this.dateFormat = value;
            }
        }

        /// <summary>
        /// Gets or Sets EffectiveDate.
        /// </summary>
        public DateTime? EffectiveDate
        {
            get
            {
                return this.effectiveDate;
            }
            set
            {
                this.effectiveDate = value;
            }
        }

        public bool IsFolderPermissionEnabled
        {
            get
            {
                return this.isFolderPermissionEnabled;
            }
            set
            {
                this.isFolderPermissionEnabled = value;
            }
        }

        public bool IsFLUPEnabled
        {
            get
            {
                return this.isFLUPEnabled;
            }
            set
            {
                this.isFLUPEnabled = value;
            }
        }

        public bool EnableOverrideAlertPreference
        {
            get
            {
                return this.enableOverrideAlertPreference;
            }
            set
            {
                this.enableOverrideAlertPreference = value;
            }
        }
        public bool IsCustomAlertAvailable
        {
            get
            {
                return this.isCustomAlertAvailable;
            }
            set
            {
                this.isCustomAlertAvailable = value;
            }
        }

        public bool IsCustomFieldsAvailable
        {
            get
            {
                return this.isCustomFieldsAvailable;
            }
            set
            {
                this.isCustomFieldsAvailable = value;
            }
        }

        public bool IsEffectiveDateEnabled
        {
            get
            {
                return this.isEffectiveDateEnabled;
            }
            set
            {
                this.isEffectiveDateEnabled = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public FileSplitPermissions Permission
        {
            get
            {
                return this.permission;
            }
            set
            {
                this.permission = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public string WorkspaceID
        {
            get
            {
                return this.workspaceId;
            }
            set
            {
                this.workspaceId = value;
            }
        }

        /// <summary>
        /// Upload
        /// </summary>
        public bool Upload
        {
            get
            {
                return this.upload;
            }
            set
            {
                this.upload = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public string LocalPath
        {
            get
            {
                return this.localPath;
            }
            set
            {
                this.localPath = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public bool IsSaveLocally
        {
            get
            {
                return this.isSaveLocally;
            }
            set
            {
                this.isSaveLocally = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public MappingColumn PublicationTitle
        {
            get
            {
                return this.publicationTitle;
            }
            set
            {
                this.publicationTitle = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public MappingColumn GroupLookup
        {
            get
            {
                return this.groupLookup;
            }
            set
            {
                this.groupLookup = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public MappingColumn FolderNameLookup
        {
            get
            {
                return this.folderNameLookup;
            }
            set
            {
                this.folderNameLookup = value;
            }
        }

        /// <summary>
        /// Property coressponding to mapped column name.
        /// </summary>
        public MappingColumn FileNameasPDF
        {
            get
            {
                return this.fileNameasPDF;
            }
            set
            {
                this.fileNameasPDF = value;
            }
        }

        /// <summary>
        /// Property to hold DistributionSetting Name + FileName.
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
        /// Determines the distribution setting type to which current instance belongs.
        /// </summary>
        public DistributionSettingType DistSettingType
        {
            get
            {
                return this.distSettingType;
            }
            set
            {
                this.distSettingType = value;
            }
        }

        /// <summary>
        /// Property to hold Creation Date.
        /// </summary>
        public DateTime CreatedOn
        {
            get
            {
                return this.createdOn;
            }
            set
            {
                this.createdOn = value;
            }
        }

        /// <summary>
        /// Property to hold LastAccessTime.
        /// </summary>
        public DateTime LastAccessTime
        {
            get
            {
                return this.lastAccessTime;
            }
            set
            {
                this.lastAccessTime = value;
            }
        }

        /// <summary>
        /// Property to hold the length.
        /// </summary>
        public long Length
        {
            get
            {
                return this.length;
            }
            set
            {
                this.length = value;
            }
        }

        /// <summary>
        /// Gets or Sets ExampleTargetFolder.
        /// </summary>
        public string ExampleTargetFolder
        {
            get
            {
                return this.exampleTargetFolder;
            }
            set
            {
                this.exampleTargetFolder = value;
            }
        }

        public string Subject
        {
            get
            {
                return this.subject;
            }
            set
            {
                this.subject = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        public bool IsDefaultSubject
        {
            get
            {
                return this.isDefaultSubject;
            }
            set
            {
                this.isDefaultSubject = value;
            }
        }

        public bool IsDefaultMessage
        {
            get
            {
                return this.isDefaultMessage;
            }
            set
            {
                this.isDefaultMessage = value;
            }
        }

        public string SubjectErrorCode
        {
            get
            {
                return this.subjectErrorCode;
            }
            set
            {
                this.subjectErrorCode = value;
            }
        }

        public string MessageErrorCode
        {
            get
            {
                return this.messageErrorCode;
            }
            set
            {
                this.messageErrorCode = value;
            }
        }

        public bool AssignPermissionsOnExecution
        {
            get
            {
                return this.assignPermissionsOnExecution;
            }
            set
            {
                this.assignPermissionsOnExecution = value;
            }
        }

        public bool ApplyPermissions
        {
            get
            {
                return this.applyPermissions;
            }
            set
            {
                this.applyPermissions = value;
            }
        }
        /// <summary>
        /// Row-limit flags. When either is set, UpdateWorkspaceID accepts an empty workspace id
        /// without reporting an error.
        /// </summary>
        private bool isFlupTotalRowsExceedsLimit = false;
        public bool IsFlupTotalRowsExceedsLimit
        {
            get { return isFlupTotalRowsExceedsLimit; }
            set { isFlupTotalRowsExceedsLimit = value; }
        }
        private bool isFileSplitTotalRowsExceedsLimit = false;
        public bool IsFileSplitTotalRowsExceedsLimit
        {
            get { return isFileSplitTotalRowsExceedsLimit; }
            set { isFileSplitTotalRowsExceedsLimit = value; }
        }

        #endregion

        /// <summary>
        /// Loads the previous default from its full path, clears its IsDefault flag and writes it
        /// back to the same path. In between it calls ChangeDefaultDistributionSetting with the old
        /// setting's name and this setting's type. Returns true when persistData yields a non-empty
        /// path.
        /// </summary>
        private bool RemoveDefaultDS(string fullFilePath)
        {
            // Read by full path, unlike GetCurrentCopy, which reads by name, user and folder.
            DistributionSetting distributionSetting = (DistributionSetting)PersistenceHelper.PersistenceHelper.retrievePersistedData(fullFilePath);

            distributionSetting.IsDefault = false;
            Context.currentContext.User.ChangeDefaultDistributionSetting(distributionSetting.Name, this.DistSettingType);

            if (PersistenceHelper.PersistenceHelper.persistData(distributionSetting, fullFilePath) != string.Empty)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region Public Methods
        /// <summary>
        /// Method to Save the Distribution Setting Locally.
        /// </summary>
        /// <returns>Full File Path</returns>
        public string SaveDistributionSetting()
        {
            // Saves this setting under its Name and keeps the user's default in step, all under
            // the instance lock. The order is: refresh the custom field dictionary from the
            // workspace, replace same-named list entries with a fresh copy, write the file, record
            // its write time, then update the default records. Returns the full file path, or an
            // empty string when nothing was written.
            string DistributionSettingFullFilePath = string.Empty;
            Monitor.Enter(lockObj);
            try
            {
            // The user name keys the dictionary-file entries below as well as the saved file.
            string userName = Context.currentContext.User.Name;
            //Loading expected CustomFieldValues before saving the Distribution Setting.
            PopulateCustomFieldDictionary(this.CustomFieldsList);
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            // Runs before the file is written, so the copy placed in the user's list carries the
            // values being saved, including the refreshed dictionary.
            setUserDistributionSettingList(this);
            // Saved under getDisplayName(), which is Name, in the folder for this DistSettingType.
            // The empty string and false arguments are passed unchanged.
            DistributionSettingFullFilePath = PersistenceHelper.PersistenceHelper.persistData(this, this.getDisplayName(), userName, string.Empty, false, CommonUtilities.GetFSdistSettingFolderPath(this.DistSettingType));
            
            if (!string.IsNullOrEmpty(DistributionSettingFullFilePath))
            {
                FileInfo FileInfo = new FileInfo(DistributionSettingFullFilePath);
                // Both timestamps get the same value, so IsDistributionSettingModified reports
                // false until the file is written again.
                LoadingDateTime = FileInfo.GetLastWriteTime(DateTime.MinValue);
                tempLastModifiedDateTime = FileInfo.GetLastWriteTime(DateTime.MinValue);
            }

            // The generic key is used when the type is neither PdfDelimited nor WordExcel; those
            // two types get their own keys below.
            string dictionaryKey = CommonUtilities.GetDefaultDistSettingName();
            // For a default setting, the communicator is told first. The per-user dictionary file,
            // which maps the key to the default's file path, is then updated so it points at this
            // save.
            if (this.IsDefault)
            {
                //Set Is Default distribution setting.
                Context.currentContext.User.GetFileSplitCommunicator().SetDefaultDistributionSetting(this.Name, this.DistSettingType);

                if (this.DistSettingType == DistributionSettingType.PdfDelimited)
                    dictionaryKey = CommonUtilities.GetDefaultDistSettingNamePdfDelimiter();
                else if (this.DistSettingType == DistributionSettingType.WordExcel)
                    dictionaryKey = CommonUtilities.GetDefaultDistSettingNameWordExcel();

                //To remember old default.
                if (PersistenceHelper.PersistenceHelper.IsEntryInDictionary(userName, dictionaryKey, CommonUtilities.GetDictionaryFileName()))
                {
                    //Get the Old File Path.
                    string oldDefault = PersistenceHelper.PersistenceHelper.GetDictionaryValue(userName, dictionaryKey, CommonUtilities.GetDictionaryFileName());

                    //Remove the IsDefault Flag.
                    if (File.Exists(oldDefault) && oldDefault != DistributionSettingFullFilePath)
                    {
                        // Reached when the recorded default is a different file that still exists.
                        // Its IsDefault flag is cleared on disk before its entry is removed.
                        // Example: the old default is at ".../A.dat" and this save wrote
                        // ".../B.dat"; A is rewritten with IsDefault false, its entry is dropped,
                        // and B is added below.
                        this.RemoveDefaultDS(oldDefault);
                        PersistenceHelper.PersistenceHelper.removeEntryFromDictionary(userName, dictionaryKey, CommonUtilities.GetDictionaryFileName());                        
                    }
                    else if ((oldDefault != DistributionSettingFullFilePath))
                    {
                        // The recorded path differs but its file is gone, so only the stale entry
                        // is dropped. When the recorded path equals the one just written, neither
                        // branch runs and the existing entry stays before the add below.
                        PersistenceHelper.PersistenceHelper.removeEntryFromDictionary(userName, dictionaryKey, CommonUtilities.GetDictionaryFileName());                        
                    }
                }
                // Records this save's path as the default for the chosen key.
                PersistenceHelper.PersistenceHelper.addIntoDictionary(userName, dictionaryKey, DistributionSettingFullFilePath, CommonUtilities.GetDictionaryFileName());
            }
            else
            {
                // For a non-default save, the communicator's list for this type is scanned for any
                // entry still flagged as default.
                IDistributionSetting[] listFileSplitDistributions = Context.currentContext.User.GetFileSplitCommunicator().GetDistributionsSettingList(this.DistSettingType);

                bool defaultDSExists = false;
                // A null or empty list counts as having no default.
                if (listFileSplitDistributions != null && listFileSplitDistributions.Length > 0)
                {
                    foreach (IDistributionSetting distributioSetting in listFileSplitDistributions)
                    {
                        if (distributioSetting.IsDefault)
                        {
                            defaultDSExists = true;
                            break;
                        }
                    }
                }

                // With no default left for this type, the resource-named "None" setting is made
                // the default, so the type still has a default name.
                if (!defaultDSExists)
                {
                    //Set the None distribution setting as default.
                    Context.currentContext.User.GetFileSplitCommunicator().SetDefaultDistributionSetting(ILResources.GetString("FileSplit_DistributionSetting_None"), this.DistSettingType);
                }                               
            }
            }
            finally
            {
                // Monitor.Exit runs after all the work above, even when that work throws.
                Monitor.Exit(lockObj);
            }
            // Returned after the lock is released, on the success path only; an exception inside
            // the try propagates after Monitor.Exit.
            return DistributionSettingFullFilePath;
        }

        /// <summary>
        /// Fills the dictionary with the custom field values that differ from their defaults.
        /// </summary>
        /// <param name="cfDictionary"></param>
        public void PopulateCustomFieldDictionary(Dictionary<string, string> cfDictionary)
        {
            // Acts only when custom fields are available, a workspace id is set and the workspace
            // exists. Otherwise the dictionary passed in is left as it was, not cleared.
            if (IsCustomFieldsAvailable && this.WorkspaceID != null)
            {
                AbstractWorkspace AbstractWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                if (AbstractWorkspace != null)
                {
                    // Cleared before refilling, so fields that are back at their defaults drop
                    // out. Example: F1 with default "A" and value "B", plus F2 at its default,
                    // gives {F1: "B"}. After F1 is set back to "A", the next call gives an empty
                    // dictionary.
                    cfDictionary.Clear();
                    ICustomField[] branchFieldDefinitions = AbstractWorkspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                    foreach (ICustomField c in branchFieldDefinitions)
                    {
                        CustomField custField = (CustomField)c;
                        // Only values that differ from the default are kept; the comparison uses
                        // the != operator of the declared types of FieldValue and DefaultValue.
                        if (custField.FieldValue != custField.DefaultValue)
                        {
                            // Remove-then-Add keeps the last value seen for an id. An id that
                            // appears twice therefore overwrites the earlier entry instead of
                            // making Add throw on a duplicate key.
                            if (cfDictionary.ContainsKey(custField.FieldId))
                            {
                                cfDictionary.Remove(custField.FieldId);
                            }
                            cfDictionary.Add(custField.FieldId, custField.FieldValue);
                        }
                        // Only one level of children is walked; children of children are not
                        // visited.
                        if (custField.Childrens != null && custField.Childrens.Length != 0)
                        {
                            foreach (ICustomField c2 in custField.Childrens)
                            {
                                CustomField child = (CustomField)c2;
                                if (child.FieldValue != child.DefaultValue)
                                {
                                    if (cfDictionary.ContainsKey(child.FieldId))
                                    {
                                        cfDictionary.Remove(child.FieldId);
                                    }
                                    cfDictionary.Add(child.FieldId, child.FieldValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the user's in-memory list and replaces every entry with the same Name and type
        /// with a new clone of the given setting. The name match is exact and case-sensitive. The
        /// list then holds a separately registered object rather than the instance being saved.
        /// </summary>
        private void setUserDistributionSettingList(DistributionSetting distributingSetting)
        {
            string strDistName = distributingSetting.Name;
            DistributionSettingType settingType = distributingSetting.DistSettingType;
            
            // An index loop is used because matching entries are replaced in place.
            for (int i = 0; i < Context.currentContext.User.DistributionSettingList.Count; i++)
            {
                if (Context.currentContext.User.DistributionSettingList[i].Name.Equals(strDistName) &&
                    Context.currentContext.User.DistributionSettingList[i].DistSettingType == settingType)
                {
                    DistributionSetting distributingSettingNew = (DistributionSetting)distributingSetting.clone();
                    // Cleared before online() and register() so the copy does not keep the Id that
                    // clone() copied from the original. It is registered under this instance's
                    // workspace id.
                    distributingSettingNew.Id = null;
                    distributingSettingNew.online();
                    distributingSettingNew.register(base.Id.WorkspaceId);
                    Context.currentContext.User.DistributionSettingList[i] = distributingSettingNew;
                }
            }
            
        }

        /// <summary>
        /// Method to Save the Distribution Setting with a new name.
        /// </summary>
        /// <param name="newName">New name of the Distribution Setting.</param>
        /// <param name="oldName">Old name of the Distribution Setting.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse Rename(string newName, string oldName)
        {
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            // The user object checks the new and old names for this type. A failure response is
            // returned as is, and nothing has been changed at that point.
            WSBResponse response = Context.currentContext.User.ValidateDistributionSettingName(newName, oldName, DistSettingType);
            if (response.MainResponse == Response.Failure)
            {
                return response;
            }

            // The position is taken before DeleteDistributionSetting, which removes the entry with
            // this name from the list. Taking it first lets the renamed object go back into the
            // same slot.
            int index = Context.currentContext.User.DistributionSettingList.IndexOf(this);
            //Delete the File with Old name.
            this.DeleteDistributionSetting();
            // The old file is gone at this point, so setting Name before saving makes the save
            // write a file under the new name. Example: a default setting "A" renamed to "B". The
            // delete makes "None" the default and removes A.dat; the save then writes B.dat and,
            // with IsDefault still true, makes "B" the default and replaces the stale dictionary
            // entry.
            this.Name = newName;
            this.SaveDistributionSetting();

            // Adding Renamed also clears fromServerStatus, through setStatus.
            this.setStatus(ChangeStatus.Renamed);

            // When the object was not in the list, index is -1 and it is not added back.
            if (index > -1)
            {
                Context.currentContext.User.DistributionSettingList.Insert(index, this);
            }

            this.MarkDirty();
            // The validation response is reused and set to Success; the results of the delete and
            // the save are not checked.
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Method to Delete the saved Distribution Setting.
        /// </summary>
        /// <returns>Response</returns>
        public Response DeleteDistributionSetting()
        {
            // Deletes the saved file for this setting's Name and type. A default setting first
            // hands the default to the "None" setting, and that switch stays even if the deletion
            // then fails and Failure is returned. On success it flags Removed, removes the first
            // list entry with the same Name (type is not compared) and marks the object dirty.
            PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            if (this.IsDefault)
            {
                Context.currentContext.User.GetFileSplitCommunicator().SetDefaultDistributionSetting(ILResources.GetString("FileSplit_DistributionSetting_None"), DistSettingType);
            }

            // Name, user and type folder here match the parts SaveDistributionSetting used to
            // write the file.
            if (PersistenceHelper.PersistenceHelper.DeletePersistedData(this.getDisplayName(), Context.currentContext.User.Name,
                CommonUtilities.GetFSdistSettingFolderPath(this.DistSettingType)))
            {
                this.setStatus(ChangeStatus.Removed);
                foreach (IDistributionSetting ds in Context.currentContext.User.DistributionSettingList)
                {
                    if (ds.Name == this.Name)
                    {
                        Context.currentContext.User.DistributionSettingList.Remove(ds);
                        // Breaking right after Remove stops the foreach from moving on over a
                        // collection it has just changed.
                        break;
                    }
                }

                this.MarkDirty();
                return Response.Success;
            }
            return Response.Failure;

        }
        #endregion
        #region Overrides and Virtuals

        /// <summary>
        /// Name is both the display name and the saved file name. Changing Name alone and then
        /// saving leaves the old file in place; Rename deletes it first.
        /// </summary>
        public override string getDisplayName()
        {
            return Name; ;
        }

        /// <summary>
        /// Gets the Display Status.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get 
            {
                return displayStatus;
            }
        }

        /// <summary>
        /// Method to Set Status.
        /// </summary>
        /// <param name="status"></param>
        public override void setStatus(ValueType status)
        {
            // Flags are ORed in only when not all of the given bits are already set. The cases
            // below then clear flags that conflict with the one just added. Each clear uses XOR
            // only after hasStatus has confirmed the bit is set, so the XOR can only switch it
            // off.
            if (!this.hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }
            //If Setting CleanStatus the Sync State is Refreshed, hence must remove all other status Flags.
            if ((ChangeStatus)status == ChangeStatus.NotChanged)
            {
                //Remove Delete Status Flag.
                if (this.hasStatus(ChangeStatus.Deleted))
                {
                    // NotChanged means the sync state was refreshed, so Deleted is removed, and
                    // forceDeleteStatus is removed only together with it. Example:
                    // Deleted|forceDeleteStatus followed by setStatus(NotChanged) leaves neither;
                    // forceDeleteStatus on its own is kept.
                    aggregateStatus ^= ChangeStatus.Deleted;
                    if (this.hasStatus(ChangeStatus.forceDeleteStatus))
                    {
                        aggregateStatus ^= ChangeStatus.forceDeleteStatus;
                    }
                }

            }

            // SyncFailed and fromServerStatus exclude each other: setting either one removes the
            // other. The comparison is made on the long values of the enum.
            if ((long)(ChangeStatus)status == (long)ChangeStatus.SyncFailed && this.hasStatus(ChangeStatus.fromServerStatus))
            {
                aggregateStatus ^= ChangeStatus.fromServerStatus;
            }

            if ((long)(ChangeStatus)status == (long)ChangeStatus.fromServerStatus && this.hasStatus(ChangeStatus.SyncFailed))
            {
                aggregateStatus ^= ChangeStatus.SyncFailed;
            }

            // A rename also drops fromServerStatus.
            if ((ChangeStatus)status == ChangeStatus.Renamed && this.hasStatus(ChangeStatus.fromServerStatus))
            {
                aggregateStatus ^= ChangeStatus.fromServerStatus;
            }
        }

        /// <summary>
        /// Method to Remove Status.
        /// </summary>
        /// <param name="status"></param>
        public override void removeStatus(ValueType status)
        {
            // Removes only when every bit of the given status is set. With a combined mask of
            // which only some bits are present, nothing is removed. Example: with only Deleted
            // set, removeStatus(Deleted|forceDeleteStatus) leaves Deleted in place.
            if (this.hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }

        }

        /// <summary>
        /// Method to Check Status.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public override bool hasStatus(ValueType status)
        {
            // True when every bit of the given status is set in the aggregate, so a multi-bit mask
            // needs all of its bits present.
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region IBusinessObject Members

        string IBusinessObject.DisplayName
        {
            get { return this.Name; }
        }

        #endregion

        #region Proxy

        /// <summary>
        /// Builds the transport proxy from the current values. CanAssignPermissionsOnExecution,
        /// CanApplyPermissions and IsDRMEnabled are worked out from the user's workspace at this
        /// moment, so the proxy holds a snapshot of those answers rather than live values.
        /// </summary>
        protected override AbstractProxy createProxy() 
        {
            return new DistributionSettingProxy(Id) { 
                IsDefault = this.IsDefault,
                IsValid = this.IsValid,
                IsNew = this.IsNew,
                IsCreateGroup = this.IsCreateGroup,
                IsCreateFolder = this.IsCreateFolder,
                OverrideUserAlertPreference = this.OverrideUserAlertPreference,
                SendAlertOption = this.SendAlertOption,
                LocalPathErrorCode = this.LocalPathErrorCode,
                NameErrorCode = this.NameErrorCode,
                WorkspaceIdErrorCode = this.WorkspaceIdErrorCode,
                ExampleTargetFolderErrorCode = this.ExampleTargetFolderErrorCode,
                PreventSaving = this.PreventSaving,
                PreventPrinting = this.PreventPrinting,
                DateFormat = this.DateFormat,
                EffectiveDate = this.EffectiveDate,
                Permission = this.Permission,
                WorkspaceID = this.WorkspaceID,
                Upload = this.Upload,
                LocalPath = this.LocalPath,
                IsSaveLocally = this.IsSaveLocally,
                PublicationTitle = this.PublicationTitle,
                GroupLookup = this.GroupLookup,
                FolderNameLookup = this.FolderNameLookup,
                FileNameasPDF = this.FileNameasPDF,
                Name = this.Name,
                DistSettingType = this.DistSettingType,
                CreatedOn = this.CreatedOn,
                LastAccessTime = this.LastAccessTime,
                ExampleTargetFolder = this.ExampleTargetFolder,
                Subject = this.Subject,
                Message = this.Message,
                IsDefaultSubject = this.IsDefaultSubject,
                IsDefaultMessage = this.IsDefaultMessage,
                EnableOverrideAlertPreference = this.EnableOverrideAlertPreference,
                SubjectErrorCode = this.SubjectErrorCode,
                MessageErrorCode = this.MessageErrorCode,
                AssignPermissionsOnExecution = this.AssignPermissionsOnExecution,
                ApplyPermissions = this.ApplyPermissions,
                CanAssignPermissionsOnExecution = this.CanAssignPermissionsOnExecution,
                CanApplyPermissions = this.CanApplyPermissions,
                IsFolderPermissionEnabled = this.IsFolderPermissionEnabled,
                IsFLUPEnabled = this.IsFLUPEnabled,
                IsFlupTotalRowsExceedsLimit = this.IsFlupTotalRowsExceedsLimit,
                IsFileSplitTotalRowsExceedsLimit = this.IsFileSplitTotalRowsExceedsLimit,
                IsDRMEnabled = this.IsDRMEnabled,
                IsEffectiveDateEnabled = this.IsEffectiveDateEnabled,
                IsCustomAlertAvailable = this.IsCustomAlertAvailable,
                IsCustomFieldsAvailable = this.IsCustomFieldsAvailable,
                IsExactMatch=this.IsExactMatch,
                SendMeAlertCopy = this.SendMeAlertCopy
            }; 
        }
        #endregion

        /// <summary>
        /// Method to clone DistributionSetting.
        /// </summary>
        /// <returns>Cloned Copy</returns>
        public override AbstractBusinessObject clone()
        {
            // Copies values into a new instance made by the parameterless constructor, with the
            // cloning flag raised during the copy. Id is shared. Length, Parent, cleanStage, the
            // status flags and the customFields list are not copied and keep the new instance's
            // defaults.
            this.cloning = true;
            DistributionSetting cloned = new DistributionSetting();
            cloned.IsDefault = IsDefault;
            cloned.Id = Id;
            cloned.IsValid = IsValid;
            cloned.IsNew = IsNew;
            cloned.IsCreateGroup = IsCreateGroup;
            cloned.IsCreateFolder = IsCreateFolder;
            cloned.OverrideUserAlertPreference = OverrideUserAlertPreference;
            cloned.SendAlertOption = SendAlertOption;
            cloned.LocalPathErrorCode = LocalPathErrorCode;
            cloned.NameErrorCode = NameErrorCode;
            cloned.WorkspaceIdErrorCode = WorkspaceIdErrorCode;
            cloned.ExampleTargetFolderErrorCode = ExampleTargetFolderErrorCode;
            cloned.PreventSaving = PreventSaving;
            cloned.PreventPrinting = PreventPrinting;
            cloned.DateFormat = DateFormat;
            cloned.EffectiveDate = EffectiveDate;
            cloned.Permission = Permission;
            cloned.WorkspaceID = WorkspaceID;
            cloned.Upload = Upload;
            cloned.LocalPath = LocalPath;
            cloned.IsSaveLocally = IsSaveLocally;
            cloned.PublicationTitle = PublicationTitle;
            cloned.GroupLookup = GroupLookup;
            cloned.FolderNameLookup = FolderNameLookup;
            cloned.FileNameasPDF = FileNameasPDF;
            cloned.Name = Name;
            cloned.DistSettingType = DistSettingType;
            cloned.CreatedOn = CreatedOn;
            cloned.LastAccessTime = LastAccessTime;
            cloned.ExampleTargetFolder = ExampleTargetFolder;
            cloned.Subject = Subject;
            cloned.Message = Message;
            cloned.IsDefaultSubject = IsDefaultSubject;
            cloned.IsDefaultMessage = IsDefaultMessage;
            cloned.SubjectErrorCode = SubjectErrorCode;
            cloned.MessageErrorCode = MessageErrorCode;
            cloned.AssignPermissionsOnExecution = AssignPermissionsOnExecution;
            cloned.ApplyPermissions = ApplyPermissions;
            // Both timestamps are copied, so the clone answers IsDistributionSettingModified the
            // same way as the original.
            cloned.TempLastModifiedDateTime = TempLastModifiedDateTime;
            cloned.LoadingDateTime = LoadingDateTime;
            cloned.IsFolderPermissionEnabled = IsFolderPermissionEnabled;
            cloned.IsFLUPEnabled = IsFLUPEnabled;
            cloned.IsFlupTotalRowsExceedsLimit = this.IsFlupTotalRowsExceedsLimit;
            cloned.IsFileSplitTotalRowsExceedsLimit = this.IsFileSplitTotalRowsExceedsLimit;
            cloned.IsDRMEnabled = this.IsDRMEnabled;
            cloned.IsEffectiveDateEnabled = this.IsEffectiveDateEnabled;
            cloned.IsCustomAlertAvailable = this.IsCustomAlertAvailable;
            cloned.EnableOverrideAlertPreference = this.EnableOverrideAlertPreference;
            cloned.IsCustomFieldsAvailable = this.IsCustomFieldsAvailable;
            cloned.IsExactMatch = this.IsExactMatch;
            // The dictionary is copied entry by entry only when it is non-empty; otherwise the
            // clone keeps its own empty dictionary from the field initializer.
            if (this.CustomFieldsList != null && this.CustomFieldsList.Count > 0)
            {
                // A new dictionary, so later changes to either object's dictionary do not affect
                // the other.
                cloned.CustomFieldsList = new Dictionary<string, string>();
                foreach (var item in CustomFieldsList)                
                {
                   cloned.CustomFieldsList.Add(item.Key, item.Value);
                }
            }

            this.cloning = false;
            return cloned;
            
        }

        public bool IsDRMEnabled
        {
            get
            {                
                // Worked out on every read from the workspace named by WorkspaceID. Returns false
                // when no id is set or the user has no such workspace.
                if (this.WorkspaceID != null)
                {
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                    if (workspace != null)
                    {
                        return workspace.IsDRMEnabled;
                    }
                }
                return false;
            }
            set
            {
                isDRMEnabled = value;
            }
        }

        public ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool isSelectedForEdit)
        {            
            // Before asking the workspace for editable fields, stored values are pushed into its
            // definitions: from the parent's dictionary when there is a parent, otherwise from
            // this setting's own. Merge's return value is not used here; only its effect on the
            // workspace's fields is. Returns null when custom fields are off, no id is set or the
            // workspace is missing.
            if (this.WorkspaceID != null && IsCustomFieldsAvailable)
            {
                AbstractWorkspace AbstractWorkspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                if (AbstractWorkspace != null)
                {                    
                        if (this.Parent != null)
                        {
                            this.MergePersistedCFsWithExchangeCFs(this.Parent.CustomFieldsList);
                        }
                        else
                        {
                            MergePersistedCFsWithExchangeCFs(this.CustomFieldsList);
                        }
                    
                    return AbstractWorkspace.GetActivePublishedCustomFieldsForEdit(customFieldType, isSelectedForEdit);
                }
            }
            return null;
        }

        public DistributionSetting GetDefaultDistributionSetting(DistributionSettingType settingType)
        {
            // The foreach casts each returned entry to DistributionSetting, so an entry of any
            // other IDistributionSetting type would throw InvalidCastException.
            IDistributionSetting[] settings = Context.currentContext.User.GetDistributionsSettingList(settingType, true, false);

            foreach (DistributionSetting setting in settings)
            {
                // The first entry flagged as default is returned; null means no entry is flagged.
                if (setting.IsDefault == true)
                {
                    if (setting.Name == ILResources.GetString("FileSplit_DistributionSetting_None"))
                    {
                        // The "None" setting's effective date is reset to now each time it is
                        // returned as the default.
                        setting.EffectiveDate = DateTime.Now;
                    }
                    return setting;
                }
            }
            return null;
        }

        private bool IsValidDistributionSetting()
        {
            // Only a WordExcel setting needs a workspace id; a PdfDelimited one is valid without
            // it. The error code is set or cleared together with IsValid, and the object is marked
            // dirty in both cases.
            if (string.IsNullOrEmpty(this.WorkspaceID) && this.DistSettingType == DistributionSettingType.WordExcel)
            {
                this.WorkspaceIdErrorCode = "FileSlit_DistributionSettingWorkspaceIdNotSelected";
                this.IsValid = false;
            }
            else
            {
                this.WorkspaceIdErrorCode = null;
                this.IsValid = true;
            }
            MarkDirty();
            return this.IsValid;
        }

        public bool CanAssignPermissionsOnExecution
        {
            get
            {
                // WordExcel: true only when there is a workspace id whose workspace exists and is
                // ArcEnabled. PdfDelimited: true with no workspace check. Any other type: false.
                if (this.DistSettingType == DistributionSettingType.WordExcel && !string.IsNullOrEmpty(this.WorkspaceID))
                {
                    AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                    if (workspace != null && workspace.ArcEnabled)
                    {
                        return true;
                    }
                }
                else if (this.DistSettingType == DistributionSettingType.PdfDelimited)
                {
                    return true;
                }
                return false;
            }
        }

        public bool CanApplyPermissions
        {
            get
            {
                // True only for WordExcel with an existing ArcEnabled workspace whose settings
                // report FolderPermissioningEnabled. PdfDelimited gets false here, unlike in
                // CanAssignPermissionsOnExecution.
                if (this.DistSettingType == DistributionSettingType.WordExcel && !string.IsNullOrEmpty(this.WorkspaceID))
                {
                    AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                    if (workspace != null && workspace.ArcEnabled)
                    {
                        WorkspaceSettings setting = workspace.GetWorkspaceSettings();
                        if (setting != null && setting.FolderPermissioningEnabled)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        #region Setters
        public WSBResponse UpdateSubject(string subject)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // Edit pattern used by most Update methods. On the first change, a clone of the
            // current state with the same parent is kept in cleanStage; later changes leave that
            // snapshot alone. The snapshot is taken before the field changes, so it holds the
            // value from before the edit.
            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
                // Assigned to the field directly. Parent.CheckStageValidity runs after the change,
                // so the owning Distribution is called with the new subject already in place.
                this.subject = subject;
                if (this.Parent != null)
                {
                    Parent.CheckStageValidity();
                }
            MarkDirty();            
            return response;
        }

        public WSBResponse UpdateMessage(string message)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
                // Same flow as UpdateSubject, for the message text.
                this.message = message;
                if (this.Parent != null)
                {
                    Parent.CheckStageValidity();
                }
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsDefaultSubject(bool isDefaultSubject)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
                // Turning the flag on copies the workspace's create-alert subject text into
                // Subject. With no workspace id, no such workspace or no alert text, Subject keeps
                // its current value. Turning the flag off empties Subject.
                this.IsDefaultSubject = isDefaultSubject;
                if (this.IsDefaultSubject)
                {
                    if (!string.IsNullOrEmpty(this.WorkspaceID))
                    {
                        // Looked up with GetWorkspaceById, while several other members of this
                        // class use getWorkspace.
                        Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceID);
                        if (workspace != null)
                        {
                            DocumentAlertSubjectMessage subject = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                            if (subject != null)
                            {
                                this.Subject = subject.DocumentAlertSubjectText;
                            }
                        }
                    }
                }
                else
                {
                    this.Subject = string.Empty;
                }
                if (this.Parent != null)
                {
                    Parent.CheckStageValidity();
                }
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsDefaultMessage(bool isDefaultMessage)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
                // Mirrors UpdateIsDefaultSubject for the message: turning it on copies
                // DocumentAlertMessageText from the workspace, turning it off empties Message.
                this.IsDefaultMessage = isDefaultMessage;
                if (this.IsDefaultMessage)
                {
                    if (!string.IsNullOrEmpty(this.WorkspaceID))
                    {
                        Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceID);
                        if (workspace != null)
                        {
                            DocumentAlertSubjectMessage subject = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                            if (subject != null)
                            {
                                this.Message = subject.DocumentAlertMessageText;
                            }
                        }
                    }
                }
                else
                {
                    this.Message = string.Empty;
                }
                if (this.Parent != null)
                {
                    Parent.CheckStageValidity();
                }
            MarkDirty();
            return response;
        }

        /// <summary>
        /// The flag updates from here through UpdateOverrideUserAlertPreference follow the
        /// cleanStage pattern, set one field and mark the object dirty. None of them calls
        /// Parent.CheckStageValidity.
        /// </summary>
        public WSBResponse UpdateAssignPermissionsOnExecution(bool assignPermissionsOnExecution)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.assignPermissionsOnExecution = assignPermissionsOnExecution;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateApplyPermissions(bool applyPermissions)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.applyPermissions = applyPermissions;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsExactMatch(bool isExactMatch)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.isExactMatch = isExactMatch;
            MarkDirty();
            return response;
        }


        public WSBResponse UpdateIsNew(bool isNew)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.isNew = isNew;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsDefault(bool isDefault)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // Only the flag changes here. The communicator and the dictionary file are updated
            // later, when SaveDistributionSetting runs with IsDefault set.
            this.isDefault = isDefault;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsCreateGroup(bool isCreateGroup)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.isCreateGroup = isCreateGroup;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateIsCreateFolder(bool isCreateFolder)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.isCreateFolder = isCreateFolder;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateOverrideUserAlertPreference(bool overrideUserAlertPreference)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.overrideUserAlertPreference = overrideUserAlertPreference;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Unlike the other updates, this takes no cleanStage snapshot. The response starts as
        /// Failure but is always set to Success before returning. Both default flags are turned on
        /// while Subject and Message are emptied, so no workspace text is filled in here.
        /// </summary>
        public WSBResponse UpdateAlertOptionsForPDFDelimited()
        {            
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            this.IsCustomAlertAvailable = true;
            this.IsDefaultMessage = true;
            this.IsDefaultSubject = true;
            this.Subject = string.Empty;
            this.Message = string.Empty;
            this.MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }

        public WSBResponse UpdateSendAlertOption(SendAlertType sendAlertOption)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.SendAlertOption = sendAlertOption;
            // Override is enabled for every option except DontSendAlert, which instead turns off
            // both OverrideUserAlertPreference and the flag that enables it.
            this.EnableOverrideAlertPreference = true;
            
            if (sendAlertOption == SendAlertType.DontSendAlert)
            {
                this.overrideUserAlertPreference = false;
                this.EnableOverrideAlertPreference = false;
            }
            // Custom alerts follow the option, and then a found workspace that is not ArcEnabled
            // turns them off. Example: SendAlert with an Arc workspace gives true; SendAlert with
            // a non-Arc workspace gives false; DontSendAlert gives false either way.
            this.IsCustomAlertAvailable = !(this.SendAlertOption == SendAlertType.DontSendAlert);
            
            if (!string.IsNullOrEmpty(this.WorkspaceID))
            {
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceID);
                if (workspace != null && workspace.ArcEnabled == false)
                {
                    this.IsCustomAlertAvailable = false;
                }
            }
            MarkDirty();
            return response;
        }

        public WSBResponse UpdatePreventSaving(bool preventSaving)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.preventSaving = preventSaving;
            // The link runs one way: clearing PreventSaving also clears PreventPrinting, while
            // setting it leaves PreventPrinting unchanged.
            if (!this.preventSaving)
            {
                this.PreventPrinting = false;
            }
            MarkDirty();
            return response;
        }

        public WSBResponse UpdatePreventPrinting(bool preventPrinting)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // Only the printing flag changes; PreventSaving is not read.
            this.preventPrinting = preventPrinting;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdateEffectiveDate(DateTime? effectiveDate)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // Null is accepted and stored as is, since the field is nullable.
            this.effectiveDate = effectiveDate;
            MarkDirty();
            return response;
        }

        public WSBResponse UpdatePermission(FileSplitPermissions permission)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.permission = permission;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Returns the workspace's ValidateLimits result, or null when no workspace id is set or
        /// the workspace is not found.
        /// </summary>
        public string ValidateExchangeLimits()
        {
            if (!string.IsNullOrEmpty(this.WorkspaceID))
            {
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace oWs = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceID);
                if (oWs != null)
                {
                    return oWs.ValidateLimits();
                }
            }
            return null;
        }

        /// <summary>
        /// Changes the target workspace and refreshes the settings derived from it.
        /// ExampleTargetFolder is emptied on every call, and custom field state is reset when the
        /// workspace is found. An empty id gives Failure with WorkspaceIdRequired unless a
        /// row-limit flag is set. A non-empty id whose workspace is not found gives Success with
        /// nothing else refreshed.
        /// </summary>
        public WSBResponse UpdateWorkspaceID(string workspaceID)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.WorkspaceID = workspaceID;
            this.ExampleTargetFolder = "";

            if (!string.IsNullOrEmpty(this.WorkspaceID))
            {
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.WorkspaceID);
                if (workspace != null)
                {
                    WorkspaceSettings settings = workspace.GetWorkspaceSettings();
                    DocumentAlertSubjectMessage subject = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                    if (subject != null)
                    {
                        // Default subject and message texts follow the new workspace only when
                        // their IsDefault flags are on; custom texts are kept.
                        if (this.IsDefaultMessage)
                        {
                            this.Message = subject.DocumentAlertMessageText;
                        }

                        if (this.IsDefaultSubject)
                        {
                            this.Subject = subject.DocumentAlertSubjectText;
                        }
                    }
                    this.IsDRMEnabled = workspace.IsDRMEnabled;
                    // True only when the workspace answers Response.Success; any other answer
                    // turns the effective date off.
                    if (workspace.IsEffectiveDateEnabled() == Response.Success)
                    {
                        this.IsEffectiveDateEnabled = true;
                    }
                    else
                    {
                        this.IsEffectiveDateEnabled = false;
                    }
                    // Folder permissions need both ArcEnabled and FolderPermissioningEnabled.
                    if (workspace.ArcEnabled && workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        this.IsFolderPermissionEnabled = true;
                    }
                    else
                    {
                        this.IsFolderPermissionEnabled = false;
                    }
                    // The FLUP setting is also pushed to the parent, so the owning Distribution's
                    // flag matches this one.
                    this.IsFLUPEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
                    if (this.Parent != null)
                    {
                        Parent.IsFlupEnabled = this.IsFLUPEnabled;
                    }
                    this.IsCustomAlertAvailable = !(this.SendAlertOption == SendAlertType.DontSendAlert);
                    // Reset before the Arc check. A non-Arc workspace therefore ends with custom
                    // fields unavailable, an empty dictionary and no live value list.
                    this.IsCustomFieldsAvailable = false;
                    // Clear empties the existing dictionary object, so any other holder of the
                    // same reference sees it emptied too.
                    this.CustomFieldsList.Clear();
                    this.customFields = null;
                    if (!workspace.ArcEnabled)
                    {
                        // For a non-Arc workspace, both permission flags are set to true and
                        // custom alerts are turned off.
                        this.AssignPermissionsOnExecution = true;
                        this.ApplyPermissions = true;
                        this.IsCustomAlertAvailable = false;
                    }
                    else
                    {
                        ICustomField[] cfields = workspace.GetFieldDefinitions(CustomFieldType.Document);
                        // Custom fields become available only when the workspace has them enabled,
                        // document definitions exist and their status is Publish. The merge then
                        // runs with the dictionary just cleared, so its loop applies nothing; only
                        // SetCFValuesToCFDefinitions with this setting takes effect.
                        if (settings.CustomFieldEnabled && cfields != null && cfields.Length > 0)
                        {
                            CustomFieldStatus? cfieldStatus = workspace.GetCustomFieldsStatus();
                            if (cfieldStatus == CustomFieldStatus.Publish)
                            {
                                this.IsCustomFieldsAvailable = true;
                                MergePersistedCFsWithExchangeCFs(CustomFieldsList);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no workspace id, an error is reported only when neither row-limit flag is
                // set. The error code is also stored in WorkspaceIdErrorCode, so the object itself
                // carries the failure.
                if (!IsFileSplitTotalRowsExceedsLimit && !IsFlupTotalRowsExceedsLimit)
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
                    this.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired";
                }
            }

            // Runs in every case, including after a failure, so the parent sees the new, possibly
            // empty, workspace id.
            if (this.Parent != null)
            {
                Parent.CheckStageValidity();
            }
            MarkDirty();
            return response;
        }


        /// <summary>
        /// Method to Set Upload Value.
        /// </summary>
        /// <param name="upload">Upload Value.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateUpload(bool upload)
        {
            // A plain flag update with the cleanStage pattern; there is no validation and no
            // parent check.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.upload = upload;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set Local Path Value.
        /// </summary>
        /// <param name="localPath">Local Path Value.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateLocalPath(string localPath)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // The path is checked after it is stored. An empty path while saving locally fails. A
            // non-empty path must be readable and not read-only, and a path these checks reject is
            // cleared to null, with the error code set in LocalPathErrorCode.
            this.LocalPath = localPath;

            if (string.IsNullOrEmpty(this.LocalPath) && this.IsSaveLocally == true)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
                this.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired"; // to make the default DS as invalid.
            }

            //Check for Read - Only  Attributes before Save
            if (this.IsSaveLocally && !string.IsNullOrEmpty(this.LocalPath))
            {
                if (CommonUtilities.HasReadAccess(this.LocalPath))
                {
                    DirectoryInfo info = new DirectoryInfo(this.LocalPath);
                    // Rejects when the attribute value equals ReadOnly, or when it is negative
                    // after casting to int.
                    if ((info.Attributes == System.IO.FileAttributes.ReadOnly) || ((int)info.Attributes < 0))
                    {
                        this.LocalPath = null;
                        this.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                        response.MainResponse = Response.Failure;
                        response.ErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    }
                }
                else
                {
                    // A path without read access gets the same treatment and error code as a
                    // read-only one.
                    this.LocalPath = null;
                    this.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                }
            }

            if (this.Parent != null)
            {
                Parent.CheckStageValidity();
            }
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set IsSaveLocally Value.
        /// </summary>
        /// <param name="isSaveLocally">IsSaveLocally Value.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateIsSaveLocally(bool isSaveLocally)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // Runs the same checks as UpdateLocalPath against the current path after the flag
            // changes. Switching the flag off runs no checks and clears no earlier error code.
            this.IsSaveLocally = isSaveLocally;

            if (string.IsNullOrEmpty(this.LocalPath) && this.IsSaveLocally == true)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "FileSplit_ValueSetEnterSaveLocalPath";
                this.WorkspaceIdErrorCode = "FileSplit_ValueSetWorkspaceIdRequired"; // to make the default DS as invalid.
            }

            //Check for Read - Only  Attributes before Save
            if (this.IsSaveLocally && !string.IsNullOrEmpty(this.LocalPath))
            {
                if (CommonUtilities.HasReadAccess(this.LocalPath))
                {
                    DirectoryInfo info = new DirectoryInfo(this.LocalPath);
                    if ((info.Attributes == System.IO.FileAttributes.ReadOnly) || ((int)info.Attributes < 0))
                    {
                        this.LocalPath = null;
                        this.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                        response.MainResponse = Response.Failure;
                        response.ErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    }
                }
                else
                {
                    this.LocalPath = null;
                    this.LocalPathErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "FileSplit_ValueSetSaveLocalPathReadOnly";
                }
            }

            if (this.Parent != null)
            {
                Parent.CheckStageValidity();
            }
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set Publication Title MappingColumn Value.
        /// </summary>
        /// <param name="publicationTitle">Publication Title MappingColumn.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdatePublicationTitle(MappingColumn publicationTitle)
        {
            // The four mapping-column updates follow the cleanStage pattern, store the column and
            // mark the object dirty, with no validation or parent check.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.PublicationTitle = publicationTitle;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set Group Lookup MappingColumn Value.
        /// </summary>
        /// <param name="groupLookup">Group Lookup MappingColumn.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateGroupLookup(MappingColumn groupLookup)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.GroupLookup = groupLookup;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set Folder Name Lookup MappingColumn Value.
        /// </summary>
        /// <param name="folderNameLookup">Folder Name Lookup MappingColumn.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateFolderNameLookup(MappingColumn folderNameLookup)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.FolderNameLookup = folderNameLookup;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set File Name as Pdf Lookup MappingColumn Value.
        /// </summary>
        /// <param name="fileNameasPDF">File Name as Pdf MappingColumn.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateFileNameasPDF(MappingColumn fileNameasPDF)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            FileNameasPDF = fileNameasPDF;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// Method to Set DistributionSettingType.
        /// </summary>
        /// <param name="DistSettingType">Distribution Setting Type.</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateDistSettingType(DistributionSettingType DistSettingType)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            // Changing the type does not move the saved file. From the next call on, save and
            // delete use the folder and default key for the new type.
            this.DistSettingType = DistSettingType;
            MarkDirty();
            return response;
        }

        /// <summary>
        /// ExampleTargetFolder.
        /// </summary>
        /// <param name="ExampleTargetFolder"></param>
        /// <returns>WSBResponse</returns>
        public WSBResponse UpdateExampleTargetFolder(string ExampleTargetFolder)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }

            //Reset downloaded flags of documents on setting of Example Target Folder
            if (this.ExampleTargetFolder != ExampleTargetFolder && this.WorkspaceID != null)
            {
                AbstractWorkspace workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.WorkspaceID);
                if (workspace != null && workspace.ArcEnabled == true)
                {
                    workspace.ClearDownloadDocumentsFlag();
                }
            }

            // Assigned whether or not the workspace was found.
            this.ExampleTargetFolder = ExampleTargetFolder;
            MarkDirty();
            return response;
        }
        
        #endregion

        #region Method : "SaveDistributionSettingAsNew"
        /// <summary>
        /// Method : SaveDistributionSettingAsNew.
        /// </summary>
        /// <param name="newSettingName">New Setting Name to save</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse SaveDistributionSettingAsNew(string newSettingName)
        {
            // Creates, registers, saves and lists a copy of this setting under a new name. A name
            // already used for this type fails at once, before any snapshot is taken. The copy
            // gets custom field values refreshed from the workspace, new created and access times,
            // and a default flag chosen from the current default.
            WSBResponse response = new WSBResponse();
            if (Context.currentContext.User.GetFileSplitCommunicator().IsDistributionSettingExist(newSettingName, DistSettingType))
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "FileSplit_DistributionSettingAlreadyExistsWithNameEntered";
                return response;
            }

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            DistributionSetting distributionSetting = new DistributionSetting();
            // With a parent, its dictionary is refreshed too. Both calls read the same workspace
            // field values, so the two dictionaries end with the same entries.
            if (this.Parent != null)
                PopulateCustomFieldDictionary(Parent.CustomFieldsList);

            //Loading expected CustomFieldValues before saving the Distribution Setting.                     
            PopulateCustomFieldDictionary(this.CustomFieldsList);
            // The clone copies the freshly filled dictionary entry by entry.
            distributionSetting =(DistributionSetting)this.clone();
            distributionSetting.Name = newSettingName;
            distributionSetting.LastAccessTime = DateTime.Now;
            distributionSetting.CreatedOn = DateTime.Now;



            // With no default for this type, the copy becomes the default. With "None" as the
            // default, the communicator is pointed at the copy's name while the copy keeps the
            // IsDefault value it cloned. With any other default, the copy is not a default.
            DistributionSetting defaultdistributionSetting = GetDefaultDistributionSetting(distributionSetting.DistSettingType);
            if (defaultdistributionSetting == null)
            {
                distributionSetting.IsDefault = true;
            }
            else if (defaultdistributionSetting.Name == ILResources.GetString("FileSplit_DistributionSetting_None"))
            {
                Context.currentContext.User.GetFileSplitCommunicator().SetDefaultDistributionSetting(distributionSetting.Name, distributionSetting.DistSettingType);
            }
            else
            {
                distributionSetting.IsDefault = false;
            }

            distributionSetting.online();
            // Registered under this setting's workspace id before the save. The save also runs the
            // default bookkeeping of SaveDistributionSetting and writes the file under the new
            // name.
            distributionSetting.register(this.Id.WorkspaceId);
            distributionSetting.SaveDistributionSetting();
            // Added after saving; for a new name, the list refresh inside the save finds no entry
            // to replace.
            Context.currentContext.User.DistributionSettingList.Add(distributionSetting);
            return response;
        }
        #endregion

        #region Protected Methods

        #region Method : "addHandlers"
        /// <summary>
        /// Method : addHandlers.
        /// </summary>
        protected override void addHandlers()
        {
            // Maps each action type to the method that answers it; each handler takes the
            // AbstractAction and returns an object. Handlers cast with as, so an action of another
            // type arrives as null. Most then read a property and throw NullReferenceException,
            // while the custom field and save-as-new handlers test for null and return null.
            base.addHandler(typeof(DeleteDistributionSettingAction), new ActionHandler(this.HandleDeleteDistributionSettionAction));
            base.addHandler(typeof(RenameDistributionSettingAction), new ActionHandler(this.HandleRenameDistributionSettionAction));
            base.addHandler(typeof(SaveDistributionSettingAction), new ActionHandler(this.HandleSaveDistributionSettingAction));
            base.addHandler(typeof(SaveDistributionSettingAsNewIDistributionSettingAction), new ActionHandler(this.HandleSaveDistributionSettingAsNewIDistributionSettingAction));

            //Action to get Active Published Custom Fields for a workspace for a Distribution Setting UserSession.
            base.addHandler(typeof(GetActivePublishedCustomFieldsForEditSettingAction), new ActionHandler(HandleGetActivePublishedCustomFieldsForEditSettingAction));

            base.addHandler(typeof(DistributionSettingActionCanApplyPermissions), new ActionHandler(HandleCanApplyPermissions));
            base.addHandler(typeof(DistributionSettingActionCanAssignPermissionsOnExecution), new ActionHandler(HandleCanAssignPermissionsOnExecution));
            base.addHandler(typeof(DistributionSettingActionApplyPermissions), new ActionHandler(HandleApplyPermissions));
            base.addHandler(typeof(DistributionSettingActionAssignPermissionsOnExecution), new ActionHandler(HandleAssignPermissionsOnExecution));

            base.addHandler(typeof(UpdateSubjectIDistributionSettingAction), new ActionHandler(this.HandleUpdateSubjectIDistributionSettingAction));
            base.addHandler(typeof(UpdateMessageIDistributionSettingAction), new ActionHandler(this.HandleUpdateMessageIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsDefaultSubjectIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsDefaultSubjectIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsDefaultMessageIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsDefaultMessageIDistributionSettingAction));
            base.addHandler(typeof(UpdateAssignPermissionsOnExecutionIDistributionSettingAction), new ActionHandler(this.HandleUpdateAssignPermissionsOnExecutionIDistributionSettingAction));
            base.addHandler(typeof(UpdateApplyPermissionsIDistributionSettingAction), new ActionHandler(this.HandleUpdateApplyPermissionsIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsNewIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsNewIDistributionSettingAction));
            base.addHandler(typeof(DistributionSettingActionUpdateSendMeCopy), new ActionHandler(this.HandleDistributionSettingActionUpdateSendMeCopy));
            base.addHandler(typeof(UpdateIsDefaultIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsDefaultIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsCreateGroupIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsCreateGroupIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsCreateFolderIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsCreateFolderIDistributionSettingAction));
            base.addHandler(typeof(UpdateOverrideUserAlertPreferenceIDistributionSettingAction), new ActionHandler(this.HandleUpdateOverrideUserAlertPreferenceIDistributionSettingAction));
            base.addHandler(typeof(UpdateSendAlertOptionIDistributionSettingAction), new ActionHandler(this.HandleUpdateSendAlertOptionIDistributionSettingAction));
            base.addHandler(typeof(UpdatePreventSavingIDistributionSettingAction), new ActionHandler(this.HandleUpdatePreventSavingIDistributionSettingAction));
            base.addHandler(typeof(UpdatePreventPrintingIDistributionSettingAction), new ActionHandler(this.HandleUpdatePreventPrintingIDistributionSettingAction));
            base.addHandler(typeof(UpdateEffectiveDateIDistributionSettingAction), new ActionHandler(this.HandleUpdateEffectiveDateIDistributionSettingAction));
            base.addHandler(typeof(UpdatePermissionIDistributionSettingAction), new ActionHandler(this.HandleUpdatePermissionIDistributionSettingAction));
            base.addHandler(typeof(UpdateWorkspaceIDIDistributionSettingAction), new ActionHandler(this.HandleUpdateWorkspaceIDIDistributionSettingAction));

            base.addHandler(typeof(UpdateUploadIDistributionSettingAction), new ActionHandler(this.HandleUpdateUploadIDistributionSettingAction));
            base.addHandler(typeof(UpdateLocalPathIDistributionSettingAction), new ActionHandler(this.HandleUpdateLocalPathIDistributionSettingAction));
            base.addHandler(typeof(UpdateIsSaveLocallyIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsSaveLocallyIDistributionSettingAction));
            base.addHandler(typeof(UpdatePublicationTitleIDistributionSettingAction), new ActionHandler(this.HandleUpdatePublicationTitleIDistributionSettingAction));
            base.addHandler(typeof(UpdateGroupLookupIDistributionSettingAction), new ActionHandler(this.HandleUpdateGroupLookupIDistributionSettingAction));
            base.addHandler(typeof(UpdateFolderNameLookupIDistributionSettingAction), new ActionHandler(this.HandleUpdateFolderNameLookupIDistributionSettingAction));
            base.addHandler(typeof(UpdateFileNameasPDFIDistributionSettingAction), new ActionHandler(this.HandleUpdateFileNameasPDFIDistributionSettingAction));
            base.addHandler(typeof(UpdateDistSettingTypeIDistributionSettingAction), new ActionHandler(this.HandleUpdateDistSettingTypeIDistributionSettingAction));

            base.addHandler(typeof(UpdateExampleTargetFolderIDistributionSettingAction), new ActionHandler(this.HandleUpdateExampleTargetFolderIDistributionSettingAction));
            // The modified check and the limit check return a bool and a string rather than a
            // WSBResponse.
            base.addHandler(typeof(IsDistributionSettingModifiedAction), new ActionHandler(this.HandleIsDistributionSettingModifiedAction));
            base.addHandler(typeof(ValidateExchangeLimitsPostingSettingAction), new ActionHandler(this.HandleValidateExchangeIdAction));
            base.addHandler(typeof(UpdateIsExactMatchIDistributionSettingAction), new ActionHandler(this.HandleUpdateIsExcactMatchIDistributionSettingAction));
            base.addHandler(typeof(UpdateAlertOptionsForPDFDelimitedAction), new ActionHandler(this.HandleUpdateAlertOptionsForPDFDelimitedAction));
        }
        #endregion

        #region Method : "HandleUpdateSubjectIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateSubjectIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateSubjectIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateSubjectIDistributionSettingAction action = baseAction as UpdateSubjectIDistributionSettingAction;
            // Each Update handler unpacks one value from its action and returns the WSBResponse
            // from the matching Update method.
            return this.UpdateSubject(action.Subject);
        }
        #endregion

        #region Method : "HandleIsDistributionSettingModifiedAction"
        /// <summary>
        /// Method : HandleIsDistributionSettingModifiedAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleIsDistributionSettingModifiedAction(AbstractAction baseAction)
        {
            // Reads the disk on each call, through IsDistributionSettingModified.
            return IsDistributionSettingModified;
        }
        #endregion

        #region Method : "HandleUpdateMessageIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateMessageIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateMessageIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateMessageIDistributionSettingAction action = baseAction as UpdateMessageIDistributionSettingAction;
            return this.UpdateMessage(action.Message);
        }
        #endregion

        #region Method : "HandleUpdateIsDefaultSubjectIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsDefaultSubjectIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsDefaultSubjectIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsDefaultSubjectIDistributionSettingAction action = baseAction as UpdateIsDefaultSubjectIDistributionSettingAction;
            return this.UpdateIsDefaultSubject(action.IsDefaultSubject);
        }
        #endregion

        #region Method : "HandleUpdateIsDefaultMessageIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsDefaultMessageIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsDefaultMessageIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsDefaultMessageIDistributionSettingAction action = baseAction as UpdateIsDefaultMessageIDistributionSettingAction;
            return this.UpdateIsDefaultMessage(action.IsDefaultMessage);
        }
        #endregion

        #region Method : "HandleUpdateAssignPermissionsOnExecutionIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateAssignPermissionsOnExecutionIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateAssignPermissionsOnExecutionIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateAssignPermissionsOnExecutionIDistributionSettingAction action = baseAction as UpdateAssignPermissionsOnExecutionIDistributionSettingAction;
            return this.UpdateAssignPermissionsOnExecution(action.AssignPermissionsOnExecution);
        }
        #endregion

        #region Method : "HandleUpdateApplyPermissionsIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateApplyPermissionsIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateApplyPermissionsIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateApplyPermissionsIDistributionSettingAction action = baseAction as UpdateApplyPermissionsIDistributionSettingAction;
            return this.UpdateApplyPermissions(action.ApplyPermissions);
        }
        #endregion
        
        #region HandleUpdateIsExcactMatchIDistributionSettingAction
        /// <summary>
        /// HandleUpdateIsExcactMatchIDistributionSettingAction
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object HandleUpdateIsExcactMatchIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsExactMatchIDistributionSettingAction action = baseAction as UpdateIsExactMatchIDistributionSettingAction;
            return this.UpdateIsExactMatch(action.IsExactMatch);
        }
        #endregion

        #region Method : "HandleUpdateAlertOptionsForPDFDelimitedAction"
        /// <summary>
        /// Method : HandleUpdateAlertOptionsForPDFDelimitedAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateAlertOptionsForPDFDelimitedAction(AbstractAction baseAction)
        {
            // Takes nothing from the action; the whole reset is done by
            // UpdateAlertOptionsForPDFDelimited.
            return this.UpdateAlertOptionsForPDFDelimited();
        }
        #endregion

        #region UpdateIsNew
        /// <summary>
        /// HandleUpdateIsNewIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsNewIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsNewIDistributionSettingAction action = baseAction as UpdateIsNewIDistributionSettingAction;
            return this.UpdateIsNew(action.IsNew);
        }
        #endregion

        #region Method : "HandleUpdateIsDefaultIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsDefaultIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsDefaultIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsDefaultIDistributionSettingAction action = baseAction as UpdateIsDefaultIDistributionSettingAction;
            return this.UpdateIsDefault(action.IsDefault);
        }
        #endregion

        #region Method : "HandleUpdateIsCreateGroupIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsCreateGroupIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsCreateGroupIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsCreateGroupIDistributionSettingAction action = baseAction as UpdateIsCreateGroupIDistributionSettingAction;
            return this.UpdateIsCreateGroup(action.IsCreateGroup);
        }
        #endregion

        #region Method : "HandleUpdateIsCreateFolderIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsCreateFolderIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsCreateFolderIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsCreateFolderIDistributionSettingAction action = baseAction as UpdateIsCreateFolderIDistributionSettingAction;
            return this.UpdateIsCreateFolder(action.IsCreateFolder);
        }
        #endregion

        #region Method : "HandleUpdateOverrideUserAlertPreferenceIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateOverrideUserAlertPreferenceIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateOverrideUserAlertPreferenceIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateOverrideUserAlertPreferenceIDistributionSettingAction action = baseAction as UpdateOverrideUserAlertPreferenceIDistributionSettingAction;
            return this.UpdateOverrideUserAlertPreference(action.OverrideUserAlertPreference);
        }
        #endregion

        #region Method : "HandleUpdateSendAlertOptionIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateSendAlertOptionIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateSendAlertOptionIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateSendAlertOptionIDistributionSettingAction action = baseAction as UpdateSendAlertOptionIDistributionSettingAction;
            return this.UpdateSendAlertOption(action.SendAlertOption);
        }
        #endregion

        #region Method : "HandleUpdatePreventSavingIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdatePreventSavingIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdatePreventSavingIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdatePreventSavingIDistributionSettingAction action = baseAction as UpdatePreventSavingIDistributionSettingAction;
            return this.UpdatePreventSaving(action.PreventSaving);
        }
        #endregion

        #region Method : "HandleUpdatePreventPrintingIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdatePreventPrintingIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdatePreventPrintingIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdatePreventPrintingIDistributionSettingAction action = baseAction as UpdatePreventPrintingIDistributionSettingAction;
            return this.UpdatePreventPrinting(action.PreventPrinting);
        }
        #endregion

        #region Method : "HandleUpdateEffectiveDateIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateEffectiveDateIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateEffectiveDateIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateEffectiveDateIDistributionSettingAction action = baseAction as UpdateEffectiveDateIDistributionSettingAction;
            return this.UpdateEffectiveDate(action.EffectiveDate);
        }
        #endregion

        #region Method : "HandleUpdatePermissionIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdatePermissionIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdatePermissionIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdatePermissionIDistributionSettingAction action = baseAction as UpdatePermissionIDistributionSettingAction;
            return this.UpdatePermission(action.Permission);
        }
        #endregion

        #region Method : "HandleUpdateWorkspaceIDIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateWorkspaceIDIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateWorkspaceIDIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateWorkspaceIDIDistributionSettingAction action = baseAction as UpdateWorkspaceIDIDistributionSettingAction;
            // The response may be Failure when the id is empty; see UpdateWorkspaceID for when
            // row-limit flags suppress it.
            return this.UpdateWorkspaceID(action.WorkspaceID);
        }
        #endregion

        #region Method : "HandleValidateExchangeIdAction"
        /// <summary>
        /// Method : HandleValidateExchangeIdAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleValidateExchangeIdAction(AbstractAction baseAction)
        {
            // Returns the workspace's limit message, or null when there is no workspace.
            return this.ValidateExchangeLimits();
        }
        #endregion

        #region Method : "HandleUpdateUploadIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateUploadIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateUploadIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateUploadIDistributionSettingAction action = baseAction as UpdateUploadIDistributionSettingAction;
            return this.UpdateUpload(action.Upload);
        }
        #endregion

        #region Method : "HandleUpdateLocalPathIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateLocalPathIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateLocalPathIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateLocalPathIDistributionSettingAction action = baseAction as UpdateLocalPathIDistributionSettingAction;
            return this.UpdateLocalPath(action.LocalPath);
        }
        #endregion

        #region Method : "HandleUpdateIsSaveLocallyIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateIsSaveLocallyIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateIsSaveLocallyIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateIsSaveLocallyIDistributionSettingAction action = baseAction as UpdateIsSaveLocallyIDistributionSettingAction;
            return this.UpdateIsSaveLocally(action.IsSaveLocally);
        }
        #endregion

        #region Method : "HandleUpdatePublicationTitleIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdatePublicationTitleIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdatePublicationTitleIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdatePublicationTitleIDistributionSettingAction action = baseAction as UpdatePublicationTitleIDistributionSettingAction;
            return this.UpdatePublicationTitle(action.PublicationTitle);
        }
        #endregion

        #region Method : "HandleUpdateGroupLookupIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateGroupLookupIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateGroupLookupIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateGroupLookupIDistributionSettingAction action = baseAction as UpdateGroupLookupIDistributionSettingAction;
            return this.UpdateGroupLookup(action.GroupLookup);
        }
        #endregion

        #region Method : "HandleUpdateFolderNameLookupIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateFolderNameLookupIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateFolderNameLookupIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateFolderNameLookupIDistributionSettingAction action = baseAction as UpdateFolderNameLookupIDistributionSettingAction;
            return this.UpdateFolderNameLookup(action.FolderNameLookup);
        }
        #endregion

        #region Method : "HandleUpdateFileNameasPDFIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateFileNameasPDFIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateFileNameasPDFIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateFileNameasPDFIDistributionSettingAction action = baseAction as UpdateFileNameasPDFIDistributionSettingAction;
            return this.UpdateFileNameasPDF(action.FileNameasPDF);
        }
        #endregion

        #region Method : "HandleUpdateDistSettingTypeIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateDistSettingTypeIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateDistSettingTypeIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateDistSettingTypeIDistributionSettingAction action = baseAction as UpdateDistSettingTypeIDistributionSettingAction;
            return this.UpdateDistSettingType(action.DistSettingType);
        }
        #endregion

        #region Method : "HandleUpdateExampleTargetFolderIDistributionSettingAction"
        /// <summary>
        /// Method : HandleUpdateExampleTargetFolderIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleUpdateExampleTargetFolderIDistributionSettingAction(AbstractAction baseAction)
        {
            UpdateExampleTargetFolderIDistributionSettingAction action = baseAction as UpdateExampleTargetFolderIDistributionSettingAction;
            return this.UpdateExampleTargetFolder(action.ExampleTargetFolder);
        }
        #endregion

        #region Method : "HandleCanApplyPermissions"
        /// <summary>
        /// Method : HandleCanApplyPermissions.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleCanApplyPermissions(AbstractAction baseAction)
        {
            // Read-only queries; the action carries no data, and the answer is worked out from the
            // workspace on each call.
            return this.CanApplyPermissions;
        }
        #endregion

        #region Method : "HandleCanAssignPermissionsOnExecution"
        /// <summary>
        /// Method : HandleCanAssignPermissionsOnExecution.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleCanAssignPermissionsOnExecution(AbstractAction baseAction)
        {
            return this.CanAssignPermissionsOnExecution;
        }
        #endregion

        #region Method : "HandleApplyPermissions"
        /// <summary>
        /// Method : HandleApplyPermissions.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleApplyPermissions(AbstractAction baseAction)
        {
            // Reads and writes in one action: IsSet decides whether the value is stored first, and
            // the current value is returned either way. Example: with IsSet false, the stored flag
            // is returned unchanged. Unlike UpdateApplyPermissions, this takes no cleanStage
            // snapshot and does not mark the object dirty.
            DistributionSettingActionApplyPermissions action = baseAction as DistributionSettingActionApplyPermissions;
            if (action.IsSet)
            {
                this.ApplyPermissions = action.ApplyPermissions;
            }
            return this.ApplyPermissions;
        }
        #endregion

        #region Method : "HandleAssignPermissionsOnExecution"
        /// <summary>
        /// Method : HandleAssignPermissionsOnExecution.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleAssignPermissionsOnExecution(AbstractAction baseAction)
        {
            DistributionSettingActionAssignPermissionsOnExecution action = baseAction as DistributionSettingActionAssignPermissionsOnExecution;
            // Same query-or-set behavior for the execution-time flag, again with no snapshot or
            // MarkDirty.
            if (action.IsSet)
            {
                this.AssignPermissionsOnExecution = action.AssignPermissionsOnExecution;
            }
            return this.AssignPermissionsOnExecution;
        }
        #endregion

        #region Method : "HandleRenameDistributionSettionAction"
        /// <summary>
        /// Method : HandleRenameDistributionSettionAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleRenameDistributionSettionAction(AbstractAction baseAction)
        {
            RenameDistributionSettingAction action = baseAction as RenameDistributionSettingAction;
            // Passes both names to Rename, which validates them against the user's other settings
            // of this type.
            return this.Rename(action.NewName, action.OldName);
        }
        #endregion

        #region Method : "HandleGetActivePublishedCustomFieldsForEditSettingAction"
        /// <summary>
        /// Method : HandleGetActivePublishedCustomFieldsForEditSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleGetActivePublishedCustomFieldsForEditSettingAction(AbstractAction baseAction)
        {
            GetActivePublishedCustomFieldsForEditSettingAction action = baseAction as GetActivePublishedCustomFieldsForEditSettingAction;
            object collection = null;
            if (action != null)
            {
                // A null action gives null, not an empty array.
                collection = this.GetActivePublishedCustomFieldsForEdit(action.CFType, action.IsSelectedForEdit);
            }
            return collection;
        }
        #endregion

        #region Method : "HandleSaveDistributionSettingAsNewIDistributionSettingAction"
        /// <summary>
        /// Method : HandleSaveDistributionSettingAsNewIDistributionSettingAction.
        /// </summary>
        /// <param name="baseAction">Base Action Object.</param>
        /// <returns>object</returns>
        private object HandleSaveDistributionSettingAsNewIDistributionSettingAction(AbstractAction baseAction)
        {
            SaveDistributionSettingAsNewIDistributionSettingAction action = baseAction as SaveDistributionSettingAsNewIDistributionSettingAction;
            object response = null;
            if (action != null)
            {
                // Validity is set first, so the copy cloned inside SaveDistributionSettingAsNew
                // carries IsValid and WorkspaceIdErrorCode.
                this.IsValidDistributionSetting();
                response = this.SaveDistributionSettingAsNew(action.NewSettingName);
                // This instance is marked dirty as well as the copy being saved, since the
                // validity check and the snapshot may have changed it.
                MarkDirty();
            }
            return response;
        }
        #endregion    

        #endregion
    }
}
