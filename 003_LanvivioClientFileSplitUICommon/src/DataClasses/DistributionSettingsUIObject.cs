/*
 * Holds the editable state of one distribution setting for data binding. The constructor copies
 * every value in without raising notices, and each property setter afterwards compares the
 * incoming value with the stored one and raises a change notice only on a real change. The
 * file-name, folder-name, group and publication naming texts and the example folder path are
 * normalized so they are never null. Every other string keeps null as given. The error texts are
 * kept in their own properties, and GetColumnError reads them on demand to give the error for a
 * bound column by name.
 */
using System;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Bound to the distribution settings screens: one saved setting (value set) with its naming
    /// rules, upload, permission and alert options and the errors found in them. Each edit is raised
    /// by property name so the presenter can hand it to the business object. The naming texts and
    /// the example folder are shown in text editors, so they hold an empty string for no text.
    /// </summary>
    [Serializable]
    public class DistributionSettingsUIObject : NotifyPropertyChangedBase, IUIObject
    {
        #region PrivateMemebers

        /// <summary>
        /// Stored as given, so it may be null; the Name setter treats null and empty as different
        /// values.
        /// </summary>
        private string name;
        private string dateFormat;
        private DateTime? effectiveDate;
        /// <summary>
        /// These twelve naming fields, for file name, folder name, group and publication, are never
        /// null once the object is built. Both the constructor and the setters turn null into an
        /// empty string.
        /// </summary>
        private string fileNameAfterMappingColumnText;
        private string fileNameBeforeMappingColumnText;
        private string fileNameUseMapingColumn;
        private string folderNameAfterMappingColumnText;
        private string folderNameBeforeMappingColumnText;
        private string folderNameUseMapingColumn;
        private string groupAfterMappingColumnText;
        private string groupBeforeMappingColumnText;
        private string groupUseMapingColumn;
        private string publicationAfterMappingColumnText;
        private string publicationBeforeMappingColumnText;
        private string publicationUseMapingColumn;
        private bool upload;
        private bool isCreateFolder;
        private bool isCreateGroup;
        private bool isDefault;
        private bool preventPrinting;
        private bool preventSaving;
        private bool isSaveLocally;
        /// <summary>
        /// An enum, so the SendAlertOption setter compares it by value with ==.
        /// </summary>
        private SendAlertType sendAlertOption;
        private bool overrideAlertPreference;
        private string alertSubject;
        private string alertNote;
        private bool useDefaultAlertSubject;
        private bool useDefaultAlertNote;
        /// <summary>
        /// The error texts may be null. GetColumnError turns a null error into an empty string
        /// before returning it.
        /// </summary>
        private string alertSubjectError;
        private string alertNoteError;
        private bool canAssignPermissionsOnExecution;
        private bool assignPermissionsOnExecution;
        private bool canApplyPermissions;
        private bool applyPermissions;
        /// <summary>
        /// Compared by value in the Permission setter; this class does not check it against the
        /// permission flags.
        /// </summary>
        private FileSplitPermissions permission;
        /// <summary>
        /// Unlike exampleFolderPath below, localPath is not normalized, so it can hold null as well
        /// as empty.
        /// </summary>
        private string localPath;
        /// <summary>
        /// Always non-null, because the constructor and the ExampleFolderPath setter replace null
        /// with an empty string.
        /// </summary>
        private string exampleFolderPath;
        private bool enableAlerts;
        private bool enableOverrideAlertPreference;
        private bool enablePreventPrint;
        /// <summary>
        /// The error for this value is kept in exchangeError. GetColumnError returns it for the
        /// column name "ExchangeID".
        /// </summary>
        private string exchangeID;
        private string exchangeError;
        private bool isFolderPermissionEnabled;
        private bool isDRMEnabled;
        private bool isEffectiveDateEnabled;
        private bool enableProtect;
        private bool enableAlertSubject;
        private bool enableAlertNote;
        private string localPathError;
        private bool enablePermissionType;
        private bool isExactMatch;
        private bool sendMeAlertCopy;

        #endregion PrivateMemebers

        /// <summary>
        /// The constructor sets the fields directly, so it raises no change notices.
        /// </summary>
        public DistributionSettingsUIObject(string name,
            string dateFormat,
            DateTime? effectiveDate,
            string fileNameAfterMappingColumnText,
            string fileNameBeforeMappingColumnText,
            string fileNameUseMapingColumn,
            string folderNameAfterMappingColumnText,
            string folderNameBeforeMappingColumnText,
            string folderNameUseMapingColumn,
            string groupAfterMappingColumnText,
            string groupBeforeMappingColumnText,
            string groupUseMapingColumn,
            string publicationAfterMappingColumnText,
            string publicationBeforeMappingColumnText,
            string publicationUseMapingColumn,
            bool upload,
            bool isCreateFolder,
            bool isCreateGroup,
            bool isDefault,
            bool preventPrinting,
            bool preventSaving,
            bool isSaveLocally,
            SendAlertType sendAlertOption,
            bool overrideAlertPreference,
            string alertSubject,
            string alertNote,
            bool useDefaultAlertSubject,
            bool useDefaultAlertNote,
            string alertSubjectError,
            string alertNoteError,
            bool canAssignPermissionsOnExecution,
            bool assignPermissionsOnExecution,
            bool canApplyPermissions,
            bool applyPermissions,
            FileSplitPermissions permission,
            string localPath,
            string exampleFolderPath,
            bool enableAlerts,
            bool enableOverrideAlertPreference,
            bool enablePreventPrint,
            string exchangeID,
            string exchangeError,
            bool isFolderPermissionEnabled,
            bool isDRMEnabled,
            bool isEffectiveDateEnabled,
            bool enableProtect,
            bool enableAlertSubject,
            bool enableAlertNote,
            string localPathError,
            bool enablePermissionType,
            bool isExactMatch,
            bool sendMeAlertCopy)
        {
            // The parameters are positional and many of them share a type, such as the long run of
            // bools. If two arguments are swapped at a call site, the code still compiles but the
            // values land in the wrong fields, so callers must follow this order exactly.
            this.name = name;
            this.dateFormat = dateFormat;
            this.effectiveDate = effectiveDate;
            // Null naming text becomes an empty string here, in the same way the setters do it. An
            // object built with null therefore compares equal to a later set of null or "", and no
            // notice is raised for that set.
            this.fileNameAfterMappingColumnText = fileNameAfterMappingColumnText ?? string.Empty;
            this.fileNameBeforeMappingColumnText = fileNameBeforeMappingColumnText ?? string.Empty;
            this.fileNameUseMapingColumn = fileNameUseMapingColumn ?? string.Empty;
            this.folderNameAfterMappingColumnText = folderNameAfterMappingColumnText ?? string.Empty;
            this.folderNameBeforeMappingColumnText = folderNameBeforeMappingColumnText ?? string.Empty;
            this.folderNameUseMapingColumn = folderNameUseMapingColumn ?? string.Empty;
            this.groupAfterMappingColumnText = groupAfterMappingColumnText ?? string.Empty;
            this.groupBeforeMappingColumnText = groupBeforeMappingColumnText ?? string.Empty;
            this.groupUseMapingColumn = groupUseMapingColumn ?? string.Empty;
            this.publicationAfterMappingColumnText = publicationAfterMappingColumnText ?? string.Empty;
            this.publicationBeforeMappingColumnText = publicationBeforeMappingColumnText ?? string.Empty;
            this.publicationUseMapingColumn = publicationUseMapingColumn ?? string.Empty;
            this.upload = upload;
            this.isCreateFolder = isCreateFolder;
            this.isCreateGroup = isCreateGroup;
            this.isDefault = isDefault;
            this.preventPrinting = preventPrinting;
            this.preventSaving = preventSaving;
            this.isSaveLocally = isSaveLocally;
            this.sendAlertOption = sendAlertOption;
            this.overrideAlertPreference = overrideAlertPreference;
            // The alert texts keep null as given, so setting AlertSubject to "" on an object built
            // with null counts as a change.
            this.alertSubject = alertSubject;
            this.alertNote = alertNote;
            this.useDefaultAlertSubject = useDefaultAlertSubject;
            this.useDefaultAlertNote = useDefaultAlertNote;
            this.alertSubjectError = alertSubjectError;
            this.alertNoteError = alertNoteError;
            this.canAssignPermissionsOnExecution = canAssignPermissionsOnExecution;
            this.assignPermissionsOnExecution = assignPermissionsOnExecution;
            this.canApplyPermissions = canApplyPermissions;
            this.applyPermissions = applyPermissions;
            this.permission = permission;
            this.localPath = localPath;
            // This is the only path-like field the constructor normalizes; localPath is copied
            // unchanged.
            this.exampleFolderPath = exampleFolderPath ?? string.Empty;
            this.enableAlerts = enableAlerts;
            this.enableOverrideAlertPreference = enableOverrideAlertPreference;
            this.enablePreventPrint = enablePreventPrint;
            this.exchangeID = exchangeID;
            this.exchangeError = exchangeError;
            this.isFolderPermissionEnabled = isFolderPermissionEnabled;
            this.isDRMEnabled = isDRMEnabled;
            this.isEffectiveDateEnabled = isEffectiveDateEnabled;
            this.enableProtect = enableProtect;
            this.enableAlertSubject = enableAlertSubject;
            this.enableAlertNote = enableAlertNote;
            this.localPathError = localPathError;
            this.enablePermissionType = enablePermissionType;
            this.isExactMatch = isExactMatch;
            this.sendMeAlertCopy = sendMeAlertCopy;
        }

        #region Properties

        public string Name
        {
            get { return name; }
            set
            {
                // The equality guard keeps a set of the same value from raising a notice. This
                // also stops a bound control that writes back an unchanged value from causing a
                // second round of updates. String == compares ordinally and is case-sensitive, so
                // "Report" to "report" is a change.
                if (name == value)
                {
                    return;
                }
                // The field is assigned before the notice is raised, so a handler that reads Name
                // during the notice sees the new value.
                name = value;
                // The string passed here is the name listeners receive. If the property is
                // renamed, this literal must be renamed too, and the same holds for every setter
                // below.
                FirePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Stored as given; nothing here parses or checks the format text.
        /// </summary>
        public string DateFormat
        {
            get { return dateFormat; }
            set
            {
                if (dateFormat == value)
                {
                    return;
                }
                dateFormat = value;
                FirePropertyChanged("DateFormat");
            }
        }

        public DateTime? EffectiveDate
        {
            get { return effectiveDate; }
            set
            {
                // The nullable == is lifted, so null == null is true and raises nothing. A null
                // compared with any date is false and raises a notice, as do two different dates.
                if (effectiveDate == value)
                {
                    return;
                }
                effectiveDate = value;
                FirePropertyChanged("EffectiveDate");
            }
        }

        public string FileNameAfterMappingColumnText
        {
            get { return fileNameAfterMappingColumnText; }
            set
            {
                // The incoming value is normalized before the comparison. For example, with the
                // field at "" and value null, the test is "" == "", so the setter returns without
                // a notice.
                if (fileNameAfterMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                // The normalized value is stored, which keeps the field non-null for any reader.
                fileNameAfterMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("FileNameAfterMappingColumnText");
            }
        }

        public string FileNameBeforeMappingColumnText
        {
            get { return fileNameBeforeMappingColumnText; }
            set
            {
                if (fileNameBeforeMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                fileNameBeforeMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("FileNameBeforeMappingColumnText");
            }
        }

        /// <summary>
        /// Follows the same null-to-empty rule as the mapping texts, so clearing the control with
        /// null or "" leaves the same stored value.
        /// </summary>
        public string FileNameUseMapingColumn
        {
            get { return fileNameUseMapingColumn; }
            set
            {
                if (fileNameUseMapingColumn == (value ?? string.Empty))
                {
                    return;
                }
                fileNameUseMapingColumn = value ?? string.Empty;
                FirePropertyChanged("FileNameUseMapingColumn");
            }
        }

        /// <summary>
        /// The folder-name naming texts repeat the file-name pattern: null is normalized both in
        /// the comparison and in the stored value.
        /// </summary>
        public string FolderNameAfterMappingColumnText
        {
            get { return folderNameAfterMappingColumnText; }
            set
            {
                if (folderNameAfterMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                folderNameAfterMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("FolderNameAfterMappingColumnText");
            }
        }

        public string FolderNameBeforeMappingColumnText
        {
            get { return folderNameBeforeMappingColumnText; }
            set
            {
                if (folderNameBeforeMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                folderNameBeforeMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("FolderNameBeforeMappingColumnText");
            }
        }

        public string FolderNameUseMapingColumn
        {
            get { return folderNameUseMapingColumn; }
            set
            {
                if (folderNameUseMapingColumn == (value ?? string.Empty))
                {
                    return;
                }
                folderNameUseMapingColumn = value ?? string.Empty;
                FirePropertyChanged("FolderNameUseMapingColumn");
            }
        }

        /// <summary>
        /// The group naming texts follow the same normalization. A null set on an empty field
        /// raises no notice.
        /// </summary>
        public string GroupAfterMappingColumnText
        {
            get { return groupAfterMappingColumnText; }
            set
            {
                if (groupAfterMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                groupAfterMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("GroupAfterMappingColumnText");
            }
        }

        public string GroupBeforeMappingColumnText
        {
            get { return groupBeforeMappingColumnText; }
            set
            {
                if (groupBeforeMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                groupBeforeMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("GroupBeforeMappingColumnText");
            }
        }

        public string GroupUseMapingColumn
        {
            get { return groupUseMapingColumn; }
            set
            {
                if (groupUseMapingColumn == (value ?? string.Empty))
                {
                    return;
                }
                groupUseMapingColumn = value ?? string.Empty;
                FirePropertyChanged("GroupUseMapingColumn");
            }
        }

        /// <summary>
        /// The publication naming texts keep the same rule as the other naming groups.
        /// </summary>
        public string PublicationAfterMappingColumnText
        {
            get { return publicationAfterMappingColumnText; }
            set
            {
                if (publicationAfterMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                publicationAfterMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("PublicationAfterMappingColumnText");
            }
        }

        public string PublicationBeforeMappingColumnText
        {
            get { return publicationBeforeMappingColumnText; }
            set
            {
                if (publicationBeforeMappingColumnText == (value ?? string.Empty))
                {
                    return;
                }
                publicationBeforeMappingColumnText = value ?? string.Empty;
                FirePropertyChanged("PublicationBeforeMappingColumnText");
            }
        }

        public string PublicationUseMapingColumn
        {
            get { return publicationUseMapingColumn; }
            set
            {
                if (publicationUseMapingColumn == (value ?? string.Empty))
                {
                    return;
                }
                publicationUseMapingColumn = value ?? string.Empty;
                FirePropertyChanged("PublicationUseMapingColumn");
            }
        }

        /// <summary>
        /// The bool setters below all use the same guard, so setting an unchanged flag raises
        /// nothing.
        /// </summary>
        public bool Upload
        {
            get { return upload; }
            set
            {
                if (upload == value)
                {
                    return;
                }
                upload = value;
                FirePropertyChanged("Upload");
            }
        }

        public bool IsCreateFolder
        {
            get { return isCreateFolder; }
            set
            {
                if (isCreateFolder == value)
                {
                    return;
                }
                isCreateFolder = value;
                FirePropertyChanged("IsCreateFolder");
            }
        }

        public bool IsCreateGroup
        {
            get { return isCreateGroup; }
            set
            {
                if (isCreateGroup == value)
                {
                    return;
                }
                isCreateGroup = value;
                FirePropertyChanged("IsCreateGroup");
            }
        }

        /// <summary>
        /// Only this object's flag changes. Nothing in this class clears IsDefault on any other
        /// setting.
        /// </summary>
        public bool IsDefault
        {
            get { return isDefault; }
            set
            {
                if (isDefault == value)
                {
                    return;
                }
                isDefault = value;
                FirePropertyChanged("IsDefault");
            }
        }

        public bool PreventPrinting
        {
            get { return preventPrinting; }
            set
            {
                if (preventPrinting == value)
                {
                    return;
                }
                preventPrinting = value;
                FirePropertyChanged("PreventPrinting");
            }
        }

        public bool PreventSaving
        {
            get { return preventSaving; }
            set
            {
                if (preventSaving == value)
                {
                    return;
                }
                preventSaving = value;
                FirePropertyChanged("PreventSaving");
            }
        }

        public bool IsSaveLocally
        {
            get { return isSaveLocally; }
            set
            {
                if (isSaveLocally == value)
                {
                    return;
                }
                isSaveLocally = value;
                FirePropertyChanged("IsSaveLocally");
            }
        }

        /// <summary>
        /// Changing the alert option does not reset the alert subject, note or their errors; those
        /// keep their values.
        /// </summary>
        public SendAlertType SendAlertOption
        {
            get { return sendAlertOption; }
            set
            {
                if (sendAlertOption == value)
                {
                    return;
                }
                sendAlertOption = value;
                FirePropertyChanged("SendAlertOption");
            }
        }

        public bool OverrideAlertPreference
        {
            get { return overrideAlertPreference; }
            set
            {
                if (overrideAlertPreference == value)
                {
                    return;
                }
                overrideAlertPreference = value;
                FirePropertyChanged("OverrideAlertPreference");
            }
        }

        /// <summary>
        /// Not normalized. A change from null to "" raises a notice even though both show as empty
        /// text.
        /// </summary>
        public string AlertSubject
        {
            get { return alertSubject; }
            set
            {
                if (alertSubject == value)
                {
                    return;
                }
                alertSubject = value;
                FirePropertyChanged("AlertSubject");
            }
        }

        public string AlertNote
        {
            get { return alertNote; }
            set
            {
                if (alertNote == value)
                {
                    return;
                }
                alertNote = value;
                FirePropertyChanged("AlertNote");
            }
        }

        /// <summary>
        /// Independent of AlertSubject. Turning this on leaves the stored subject and its error
        /// unchanged.
        /// </summary>
        public bool UseDefaultAlertSubject
        {
            get { return useDefaultAlertSubject; }
            set
            {
                if (useDefaultAlertSubject == value)
                {
                    return;
                }
                useDefaultAlertSubject = value;
                FirePropertyChanged("UseDefaultAlertSubject");
            }
        }

        public bool UseDefaultAlertNote
        {
            get { return useDefaultAlertNote; }
            set
            {
                if (useDefaultAlertNote == value)
                {
                    return;
                }
                useDefaultAlertNote = value;
                FirePropertyChanged("UseDefaultAlertNote");
            }
        }

        /// <summary>
        /// Setting an error raises a notice only for AlertSubjectError and not for AlertSubject. A
        /// reader that shows errors by column gets the new text through GetColumnError.
        /// </summary>
        public string AlertSubjectError
        {
            get { return alertSubjectError; }
            set
            {
                if (alertSubjectError == value)
                {
                    return;
                }
                alertSubjectError = value;
                FirePropertyChanged("AlertSubjectError");
            }
        }

        public string AlertNoteError
        {
            get { return alertNoteError; }
            set
            {
                if (alertNoteError == value)
                {
                    return;
                }
                alertNoteError = value;
                FirePropertyChanged("AlertNoteError");
            }
        }

        /// <summary>
        /// Separate from AssignPermissionsOnExecution. Setting this to false does not reset that
        /// value, which keeps whatever it held.
        /// </summary>
        public bool CanAssignPermissionsOnExecution
        {
            get { return canAssignPermissionsOnExecution; }
            set
            {
                if (canAssignPermissionsOnExecution == value)
                {
                    return;
                }
                canAssignPermissionsOnExecution = value;
                FirePropertyChanged("CanAssignPermissionsOnExecution");
            }
        }

        public bool AssignPermissionsOnExecution
        {
            get { return assignPermissionsOnExecution; }
            set
            {
                if (assignPermissionsOnExecution == value)
                {
                    return;
                }
                assignPermissionsOnExecution = value;
                FirePropertyChanged("AssignPermissionsOnExecution");
            }
        }

        /// <summary>
        /// Like the pair above, CanApplyPermissions and ApplyPermissions are stored and raised
        /// independently.
        /// </summary>
        public bool CanApplyPermissions
        {
            get { return canApplyPermissions; }
            set
            {
                if (canApplyPermissions == value)
                {
                    return;
                }
                canApplyPermissions = value;
                FirePropertyChanged("CanApplyPermissions");
            }
        }

        public bool ApplyPermissions
        {
            get { return applyPermissions; }
            set
            {
                if (applyPermissions == value)
                {
                    return;
                }
                applyPermissions = value;
                FirePropertyChanged("ApplyPermissions");
            }
        }

        /// <summary>
        /// Enum compared by value; no link to ApplyPermissions or EnablePermissionType is enforced
        /// here.
        /// </summary>
        public FileSplitPermissions Permission
        {
            get { return permission; }
            set
            {
                if (permission == value)
                {
                    return;
                }
                permission = value;
                FirePropertyChanged("Permission");
            }
        }

        /// <summary>
        /// May hold null. Its error lives in LocalPathError, which GetColumnError returns for
        /// "LocalPath".
        /// </summary>
        public string LocalPath
        {
            get { return localPath; }
            set
            {
                if (localPath == value)
                {
                    return;
                }
                localPath = value;
                FirePropertyChanged("LocalPath");
            }
        }

        /// <summary>
        /// Normalized like the naming texts, so ExampleFolderPath never returns null.
        /// </summary>
        public string ExampleFolderPath
        {
            get { return exampleFolderPath; }
            set
            {
                if (exampleFolderPath == (value ?? string.Empty))
                {
                    return;
                }
                exampleFolderPath = value ?? string.Empty;
                FirePropertyChanged("ExampleFolderPath");
            }
        }

        /// <summary>
        /// The Enable flags that follow only record whether a control is enabled. Setting one does
        /// not change the value it governs, such as AlertSubject for EnableAlertSubject.
        /// </summary>
        public bool EnableAlerts
        {
            get { return enableAlerts; }
            set
            {
                if (enableAlerts == value)
                {
                    return;
                }
                enableAlerts = value;
                FirePropertyChanged("EnableAlerts");
            }
        }

        public bool EnableOverrideAlertPreference
        {
            get { return enableOverrideAlertPreference; }
            set
            {
                if (enableOverrideAlertPreference == value)
                {
                    return;
                }
                enableOverrideAlertPreference = value;
                FirePropertyChanged("EnableOverrideAlertPreference");
            }
        }

        public bool EnablePreventPrint
        {
            get { return enablePreventPrint; }
            set
            {
                if (enablePreventPrint == value)
                {
                    return;
                }
                enablePreventPrint = value;
                FirePropertyChanged("EnablePreventPrint");
            }
        }

        /// <summary>
        /// Its error is held in ExchangeError rather than in a property named after this one.
        /// </summary>
        public string ExchangeID
        {
            get { return exchangeID; }
            set
            {
                if (exchangeID == value)
                {
                    return;
                }
                exchangeID = value;
                FirePropertyChanged("ExchangeID");
            }
        }

        public string ExchangeError
        {
            get { return exchangeError; }
            set
            {
                if (exchangeError == value)
                {
                    return;
                }
                exchangeError = value;
                FirePropertyChanged("ExchangeError");
            }
        }

        public bool IsFolderPermissionEnabled
        {
            get { return isFolderPermissionEnabled; }
            set
            {
                if (isFolderPermissionEnabled == value)
                {
                    return;
                }
                isFolderPermissionEnabled = value;
                FirePropertyChanged("IsFolderPermissionEnabled");
            }
        }

        public bool IsDRMEnabled
        {
            get { return isDRMEnabled; }
            set
            {
                if (isDRMEnabled == value)
                {
                    return;
                }
                isDRMEnabled = value;
                FirePropertyChanged("IsDRMEnabled");
            }
        }

        public bool IsEffectiveDateEnabled
        {
            get { return isEffectiveDateEnabled; }
            set
            {
                if (isEffectiveDateEnabled == value)
                {
                    return;
                }
                isEffectiveDateEnabled = value;
                FirePropertyChanged("IsEffectiveDateEnabled");
            }
        }

        public bool EnableProtect
        {
            get { return enableProtect; }
            set
            {
                if (enableProtect == value)
                {
                    return;
                }
                enableProtect = value;
                FirePropertyChanged("EnableProtect");
            }
        }

        public bool EnableAlertSubject
        {
            get { return enableAlertSubject; }
            set
            {
                if (enableAlertSubject == value)
                {
                    return;
                }
                enableAlertSubject = value;
                FirePropertyChanged("EnableAlertSubject");
            }
        }

        public bool EnableAlertNote
        {
            get { return enableAlertNote; }
            set
            {
                if (enableAlertNote == value)
                {
                    return;
                }
                enableAlertNote = value;
                FirePropertyChanged("EnableAlertNote");
            }
        }

        /// <summary>
        /// Setting this raises "LocalPathError" but not "LocalPath". A null value later reads as
        /// empty through GetColumnError.
        /// </summary>
        public string LocalPathError
        {
            get { return localPathError; }
            set
            {
                if (localPathError == value)
                {
                    return;
                }
                localPathError = value;
                FirePropertyChanged("LocalPathError");
            }
        }

        public bool EnablePermissionType
        {
            get { return enablePermissionType; }
            set
            {
                if (enablePermissionType == value)
                {
                    return;
                }
                enablePermissionType = value;
                FirePropertyChanged("EnablePermissionType");
            }
        }

        /// <summary>
        /// Plain flag with the usual guard; nothing in this class reads it.
        /// </summary>
        public bool IsExactMatch
        {
            get { return isExactMatch; }
            set
            {
                if (isExactMatch == value)
                {
                    return;
                }
                isExactMatch = value;
                FirePropertyChanged("IsExactMatch");
            }
        }

        /// <summary>
        /// The last property follows the same guard-then-assign-then-notify order as every setter
        /// above.
        /// </summary>
        public bool SendMeAlertCopy
        {
            get { return sendMeAlertCopy; }
            set
            {
                if (sendMeAlertCopy == value)
                {
                    return;
                }
                sendMeAlertCopy = value;
                FirePropertyChanged("SendMeAlertCopy");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The error shown beside the named column: the local path, exchange and alert text
        /// carry one; any other column has none.
        /// </summary>
        public string GetColumnError(string columnName)
        {
            // The match is exact and case-sensitive, so "localpath" falls to the default. A null
            // column name also takes the default branch, because a switch on a null string matches
            // no case.
            switch (columnName)
            {
                case "LocalPath":
                    // An error that was never set, and so is null, comes back as "", which means
                    // no error is shown. For example, with LocalPathError null, the result is "".
                    return LocalPathError ?? string.Empty;
                case "ExchangeID":
                    // The column name and the error property differ here: the "ExchangeID" column
                    // reads ExchangeError.
                    return ExchangeError ?? string.Empty;
                case "AlertSubject":
                    return AlertSubjectError ?? string.Empty;
                case "AlertNote":
                    return AlertNoteError ?? string.Empty;
                default:
                    // Columns without an error property, such as "Name", always report no error.
                    return string.Empty;
            }
        }

        #endregion Methods
    }
}
