/*
 * Carries the settings of one distribution entry as a bindable object: file and folder names,
 * workspace, group, permissions, effective date, alert texts and many display flags. Most setters
 * compare before storing and then raise a change notification through the base class's
 * FirePropertyChanged. A few store and notify unconditionally, and some raise nothing. Validation
 * is exposed through IDataErrorInfo: Error returns the whole-object message only while IsValid is
 * false, and the indexer reads per-column messages from a Hashtable that both constructors seed
 * with ten column names. UpdateDistributionItemUIObject overwrites the fields in place and then
 * notifies a fixed set of properties, while DistributionMappingColumn is a separate plain holder.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;
using System;
using System.ComponentModel;
using System.Collections;
namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Marked serializable, so binary serialization captures every instance field, including the
    /// error Hashtable; a field added later is carried along unless it is marked NonSerialized.
    /// </summary>
    [Serializable]
    public class DistributionItemUIObject : NotifyPropertyChangedBase, IUIObject, IDataErrorInfo
    {
        private string mappingColumnName;
        private string group;
        private string workspaceName;
        private bool isValid;
        private string fileName;
        private string modifiedFileName;
        private string folderName;
        private string groupName;
        private string publicationTitle;
        private bool upload;
        private string workspaceID;
        private FileSplitPermissions permission;
        private DateTime? effectiveDate;
        private bool noPrinting;
        private bool noSaving;
        private SendAlertType sendAlert;
        /// <summary>
        /// Whole-object message. Error returns it only while isValid is false, so a message stored
        /// while the entry is valid stays hidden until IsValid turns false.
        /// </summary>
        private string errorMessage;
        /// <summary>
        /// Maps a column name to its current error text. Both constructors add exactly ten keys
        /// with empty text, and SetColumnError only overwrites keys that already exist, so these
        /// ten names are the only columns that can ever report an error. Hashtable.Add would throw
        /// if a name were listed twice.
        /// </summary>
        private Hashtable propertyErrors;
        private bool effectiveDateEnabled;
        private bool drmEnabled;
        private bool overrideAlertPreference;
        private bool overrideAlertPreferenceEnabled;

        /// <summary>
        /// Capability flags with getters only. After construction they change only through
        /// UpdateDistributionItemUIObject, and the reduced constructor leaves them false.
        /// </summary>
        private bool canAssignPermissionsOnExecution;
        private bool canApplyPermissions;
        private bool showApplyFolderPermissionsOption;

        /// <summary>
        /// User choices behind the permission options. Their setters store and notify even when the
        /// value is unchanged.
        /// </summary>
        private bool assignPermissionsOnExecution;
        private bool applyPermissions;
        private bool applyFolderPermissions;

        /// <summary>
        /// matchingDocumentFound can only be written by the constructors and the update method,
        /// while uniqueDocumentFound has a plain setter that raises no notification.
        /// </summary>
        private bool matchingDocumentFound;
        private bool uniqueDocumentFound;
        private bool sendMeAlertCopy;
        private string generatedFilePath;
        private string alertSubject;
        private string alertNote;
        private bool useDefaultAlertSubject;
        private bool useDefaultAlertNote;
        /// <summary>
        /// Alert error texts exposed through read-only getters. They are kept apart from the
        /// "AlertSubject" and "AlertNote" entries in propertyErrors, which is what the indexer
        /// reads.
        /// </summary>
        private string alertSubjectError;
        private string alertNoteError;

        private bool showCustomizingAlertsOption;
        private bool showDelayPermissionsOption;

        /// <summary>
        /// Plain flags whose setters raise no change notification; of these four, the update method
        /// rewrites only isFlupEnabled.
        /// </summary>
        bool allowWorkspaceSelection;
        bool isFlupEnabled;
        bool showAlertSection;
        bool allowFolderSelection;

        #region Properties

        public bool AllowFolderSelection
        {
            get { return allowFolderSelection; }
            set { allowFolderSelection = value; }
        }
        public bool ShowAlertSection {
            get { return showAlertSection; }
            set { showAlertSection = value; }
        }

		public bool AllowWorkspaceSelection {
            get { return allowWorkspaceSelection; }
            set { allowWorkspaceSelection = value; }
        }

        public bool IsFlupEnabled {
            get { return isFlupEnabled; }
            set { isFlupEnabled = value; }
        }

        /// <summary>
        /// Auto-property with no notification; both constructors set it and the update method
        /// leaves it untouched.
        /// </summary>
        public bool IsRowDataInValid { get; set; }

        public bool EffectiveDateEnabled
        {
            get { return this.effectiveDateEnabled; }
            set { this.effectiveDateEnabled = value; }
        }

        public bool DrmEnabled
        {
            get { return this.drmEnabled; }
            set { this.drmEnabled = value; }
        }

        /// <summary>
        /// The setter skips equal values, so IsValid raises PropertyChanged only on a real change;
        /// this flag also decides whether Error reports errorMessage.
        /// </summary>
        public bool IsValid
        {
            get { return this.isValid; }
            set
            {
                if (this.isValid == value) return;
                this.isValid = value;
                this.FirePropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// No setter. The value changes only through UpdateDistributionItemUIObject, which is also
        /// the only place that raises the WorkspaceName notification.
        /// </summary>
        public string WorkspaceName
        {
            get { return this.workspaceName; }
        }

        public string Group
        {
            get { return this.group; }
            set {
                if (this.group == value) return;
                this.group = value;
                this.FirePropertyChanged("Group");
            }
        }

        public string MappingColumnName
        {
            get { return this.mappingColumnName; }
            set {
                if (this.mappingColumnName == value) return;
                this.mappingColumnName = value;
                this.FirePropertyChanged("MappingColumnName");
            }
        }

        /// <summary>
        /// Builds a fully specified entry by copying every parameter into its field, with
        /// ModifiedFileName going through its setter to the same effect, and then seeds the ten
        /// error keys with empty text. uniqueDocumentFound, sendMeAlertCopy and generatedFilePath
        /// come last in the parameter list although their fields are declared earlier.
        /// </summary>
        public DistributionItemUIObject(string mappingColumnName, string group, string workspaceName, bool isValid, string fileName, string folderName,
            string groupName, string publicationTitle, bool upload, string workspaceID, FileSplitPermissions permission, DateTime? effectiveDate,
            bool noPrinting, bool noSaving, SendAlertType sendAlert, string errorMessage, bool effectiveDateEnabled, bool drmEnabled, bool overrideAlertPreference,
            bool overrideAlertPreferenceEnabled, bool canAssignPermissionsOnExecution, bool canApplyPermissions, bool showApplyFolderPermissionsOption,
            bool assignPermissionsOnExecution, bool applyPermissions, bool applyFolderPermissions, bool matchingDocumentFound, string alertSubject, string alertNote, bool useDefaultAlertSubject, bool useDefaultAlertNote,
            string alertSubjectError, string alertNoteError, string modifiedFileName, bool showCustomizingAlertsOption, bool showDelayPermissionsOption, bool isRowDataInValid, bool allowWorkspaceSelection, bool isFlupEnabled, bool showAlertSection, bool allowFolderSelection, bool uniqueDocumentFound, bool sendMeAlertCopy, string generatedFilePath)
        {
            this.mappingColumnName = mappingColumnName;
            this.group = group;
            this.workspaceName = workspaceName;
            this.isValid = isValid;
            this.fileName = fileName;
            this.folderName = folderName;
            this.groupName = groupName;
            this.publicationTitle = publicationTitle;
            this.upload = upload;
            this.workspaceID = workspaceID;
            this.permission = permission;
            this.effectiveDate = effectiveDate;
            this.noPrinting = noPrinting;
            this.noSaving = noSaving;
            this.sendAlert = sendAlert;
            this.errorMessage = errorMessage;
            this.effectiveDateEnabled = effectiveDateEnabled;
            this.drmEnabled = drmEnabled;
            this.overrideAlertPreference = overrideAlertPreference;
            this.overrideAlertPreferenceEnabled = overrideAlertPreferenceEnabled;
            this.canAssignPermissionsOnExecution = canAssignPermissionsOnExecution;
            this.canApplyPermissions = canApplyPermissions;
            this.showApplyFolderPermissionsOption = showApplyFolderPermissionsOption;
            this.assignPermissionsOnExecution = assignPermissionsOnExecution;
            this.applyPermissions = applyPermissions;
            this.applyFolderPermissions = applyFolderPermissions;
            this.matchingDocumentFound = matchingDocumentFound;
            this.uniqueDocumentFound = uniqueDocumentFound;
            this.sendMeAlertCopy = sendMeAlertCopy;
            this.generatedFilePath = generatedFilePath;
            this.alertSubject = alertSubject;
            this.alertNote = alertNote;
            this.useDefaultAlertSubject = useDefaultAlertSubject;
            this.useDefaultAlertNote = useDefaultAlertNote;
            this.alertSubjectError = alertSubjectError;
            this.alertNoteError = alertNoteError;
            this.ModifiedFileName = modifiedFileName;
            this.showCustomizingAlertsOption = showCustomizingAlertsOption;
            this.showDelayPermissionsOption = showDelayPermissionsOption;
            this.IsRowDataInValid = isRowDataInValid;
            this.allowWorkspaceSelection = allowWorkspaceSelection;
            this.isFlupEnabled = isFlupEnabled;
            this.showAlertSection = showAlertSection;
            this.allowFolderSelection = allowFolderSelection;
            // Each instance gets its own table, and every key starts empty, so the indexer reports
            // no error until SetColumnError writes one.
            this.propertyErrors = new Hashtable();
            this.propertyErrors.Add("FileName", string.Empty);
            this.propertyErrors.Add("FolderName", string.Empty);
            this.propertyErrors.Add("PublicationTitle", string.Empty);
            this.propertyErrors.Add("WorkspaceID", string.Empty);
            this.propertyErrors.Add("GroupName", string.Empty);
            this.propertyErrors.Add("Permission", string.Empty);
            this.propertyErrors.Add("EffectiveDate", string.Empty);
            this.propertyErrors.Add("SendAlert", string.Empty);
            this.propertyErrors.Add("AlertSubject", string.Empty);
            this.propertyErrors.Add("AlertNote", string.Empty);
        }

        /// <summary>
        /// Reduced form. Permission, effective date, printing and saving restrictions, alert type,
        /// alert texts and the capability and option flags are not parameters, so they keep their
        /// type defaults (false, null or the enum's default value). As a result EnableGroup,
        /// EnableAlertSubject and EnableAlertNote all return true for such an entry.
        /// </summary>
        public DistributionItemUIObject(string mappingColumnName, string group, string workspaceName, bool isValid, string fileName, string folderName,
         string groupName, string publicationTitle, bool upload, string workspaceID, string errorMessage, bool isRowDataInValid, bool allowWorkspaceSelection,
			bool isFlupEnabled, bool showAlertSection, bool allowFolderSelection, bool matchingDocumentFound, string modifiedName, bool uniqueDocumentFound, bool sendMeAlertCopy, string generatedFilePath)
        {
            this.mappingColumnName = mappingColumnName;
            this.group = group;
            this.workspaceName = workspaceName;
            this.isValid = isValid;
            this.fileName = fileName;
            this.folderName = folderName;
            this.groupName = groupName;
            this.publicationTitle = publicationTitle;
            this.upload = upload;
            this.workspaceID = workspaceID;
            this.errorMessage = errorMessage;
            this.IsRowDataInValid = isRowDataInValid;
            this.allowWorkspaceSelection = allowWorkspaceSelection;
            this.isFlupEnabled = isFlupEnabled;
            this.showAlertSection = showAlertSection;
            this.allowFolderSelection = allowFolderSelection;
            this.matchingDocumentFound = matchingDocumentFound;
            this.uniqueDocumentFound = uniqueDocumentFound;
            this.sendMeAlertCopy = sendMeAlertCopy;
            this.generatedFilePath = generatedFilePath;
            this.ModifiedFileName=modifiedName;
            this.modifiedFileName = modifiedName;
            // Same ten keys as the full constructor, matching the list that ClearErrors resets.
            this.propertyErrors = new Hashtable();
            this.propertyErrors.Add("FileName", string.Empty);
            this.propertyErrors.Add("FolderName", string.Empty);
            this.propertyErrors.Add("PublicationTitle", string.Empty);
            this.propertyErrors.Add("WorkspaceID", string.Empty);
            this.propertyErrors.Add("GroupName", string.Empty);
            this.propertyErrors.Add("Permission", string.Empty);
            this.propertyErrors.Add("EffectiveDate", string.Empty);
            this.propertyErrors.Add("SendAlert", string.Empty);
            this.propertyErrors.Add("AlertSubject", string.Empty);
            this.propertyErrors.Add("AlertNote", string.Empty);
        }

        /// <summary>
        /// Overwrites the entry in place by writing fields directly, so none of the per-property
        /// setters or their equality checks run. generatedFilePath is not a parameter either and
        /// keeps its constructor value. The alert subject and note error texts are replaced, but
        /// propertyErrors is left as it was.
        /// </summary>
        public void UpdateDistributionItemUIObject(string mappingColumnName, string group, string workspaceName, bool isValid, string fileName, string folderName,
            string groupName, string publicationTitle, bool upload, string workspaceID, FileSplitPermissions permission, DateTime? effectiveDate,
            bool noPrinting, bool noSaving, SendAlertType sendAlert, string errorMessage, bool effectiveDateEnabled, bool drmEnabled, bool overrideAlertPreference,
            bool overrideAlertPreferenceEnabled, bool canAssignPermissionsOnExecution, bool canApplyPermissions, bool showApplyFolderPermissionsOption,
            bool assignPermissionsOnExecution, bool applyPermissions, bool applyFolderPermissions, bool matchingDocumentFound, string alertSubject, string alertNote,
            bool useDefaultAlertSubject, bool useDefaultAlertNote, string alertSubjectError, string alertNoteError, string modifiedFileName, bool showCustomizingAlertsOption,
            bool showDelayPermissionsOption, bool isFlupEnabled, bool uniqueDocumentFound, bool sendMeAlertCopy)
        {
            // Row-invalid, workspace and folder selection, and the alert-section flag are not
            // among the parameters and keep their current values.
            this.mappingColumnName = mappingColumnName;
            this.group = group;
            this.workspaceName = workspaceName;
            this.isValid = isValid;
            this.fileName = fileName;
            this.folderName = folderName;
            this.groupName = groupName;
            this.publicationTitle = publicationTitle;
            this.upload = upload;
            this.workspaceID = workspaceID;
            this.permission = permission;
            this.effectiveDate = effectiveDate;
            this.noPrinting = noPrinting;
            this.noSaving = noSaving;
            this.sendAlert = sendAlert;
            this.errorMessage = errorMessage;
            this.effectiveDateEnabled = effectiveDateEnabled;
            this.drmEnabled = drmEnabled;
            this.overrideAlertPreference = overrideAlertPreference;
            this.overrideAlertPreferenceEnabled = overrideAlertPreferenceEnabled;
            this.canAssignPermissionsOnExecution = canAssignPermissionsOnExecution;
            this.canApplyPermissions = canApplyPermissions;
            this.showApplyFolderPermissionsOption = showApplyFolderPermissionsOption;
            this.assignPermissionsOnExecution = assignPermissionsOnExecution;
            this.applyPermissions = applyPermissions;
            this.applyFolderPermissions = applyFolderPermissions;
            this.matchingDocumentFound = matchingDocumentFound;
            this.uniqueDocumentFound = uniqueDocumentFound;
            this.sendMeAlertCopy = sendMeAlertCopy;
            this.alertSubject = alertSubject;
            this.alertNote = alertNote;
            this.useDefaultAlertSubject = useDefaultAlertSubject;
            this.useDefaultAlertNote = useDefaultAlertNote;
            this.alertSubjectError = alertSubjectError;
            this.alertNoteError = alertNoteError;
            this.modifiedFileName = modifiedFileName;
            this.showCustomizingAlertsOption = showCustomizingAlertsOption;
            this.showDelayPermissionsOption = showDelayPermissionsOption;
			this.isFlupEnabled = isFlupEnabled;
            // Only these five notifications are raised, and each fires whether or not its value
            // changed. Other rewritten properties such as FolderName, Permission or AlertSubject
            // get no notification from this call.
            FirePropertyChanged("Upload");
            FirePropertyChanged("FileName");
            FirePropertyChanged("WorkspaceName");
            FirePropertyChanged("IsValid");
			FirePropertyChanged("GroupName");
        }

        public string FileName
        {
            get { return this.fileName; }
            set {
                if (this.fileName == value) return;
                this.fileName = value;
                this.FirePropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Like the other setters it skips equal values, but unlike FileName it raises no change
        /// notification.
        /// </summary>
        public string ModifiedFileName {
            get {
                return this.modifiedFileName;
            }
            set {
                if (this.modifiedFileName == value) return;
                this.modifiedFileName = value;
            }
        }

        public string FolderName
        {
            get { return this.folderName; }
            set
            {
                if (this.folderName == value) return;
                this.folderName = value;
                this.FirePropertyChanged("FolderName");
            }
        }

        public string GroupName
        {
            get { return this.groupName; }
            set
            {
                if (this.groupName == value) return;
                this.groupName = value;
                this.FirePropertyChanged("GroupName");
            }
        }

        public string PublicationTitle
		{
            get { return this.publicationTitle; }
            set {
                if (this.publicationTitle == value) return;
                this.publicationTitle = value;
                this.FirePropertyChanged("PublicationTitle");
            }
        }

        public bool Upload
        {
            get { return this.upload; }
            set {
                if (this.upload == value) return;
                this.upload = value;
                this.FirePropertyChanged("Upload");
            }
        }

        public string WorkspaceID
        {
            get { return this.workspaceID; }
            set
            {
                if (this.workspaceID == value) return;
                this.workspaceID = value;
                this.FirePropertyChanged("WorkspaceID");
            }
        }

        public FileSplitPermissions Permission
        {
            get { return this.permission; }
            set
            {
                if (this.permission == value) return;
                this.permission = value;
                this.FirePropertyChanged("Permission");
            }
        }

        /// <summary>
        /// Nullable comparison treats null as equal to null, so clearing a date that is already
        /// empty raises nothing.
        /// </summary>
        public DateTime? EffectiveDate
        {
            get { return this.effectiveDate; }
            set
            {
                if (this.effectiveDate == value) return;
                this.effectiveDate = value;
                this.FirePropertyChanged("EffectiveDate");
            }
        }

        public bool NoPrinting
        {
            get { return this.noPrinting; }
            set
            {
                if (this.noPrinting == value) return;
                this.noPrinting = value;
                this.FirePropertyChanged("NoPrinting");
            }
        }

        /// <summary>
        /// Returns true unless the folder-permissions option is both shown and selected. With show
        /// false the result is true whatever applyFolderPermissions holds; show true with apply
        /// false gives true; show true with apply true gives false.
        /// </summary>
        public bool EnableGroup
        {
            get
            {
                if (!this.showApplyFolderPermissionsOption)
                    return true;

                return this.showApplyFolderPermissionsOption && !this.applyFolderPermissions;
            }
        }

        public bool NoSaving
        {
            get { return this.noSaving; }
            set
            {
                if (this.noSaving == value) return;
                this.noSaving = value;
                this.FirePropertyChanged("NoSaving");
            }
        }

        public SendAlertType SendAlert
        {
            get { return this.sendAlert; }
            set
            {
                if (this.sendAlert == value) return;
                this.sendAlert = value;
                this.FirePropertyChanged("SendAlert");
            }
        }

        /// <summary>
        /// From here on several setters store and notify without comparing first, so assigning the
        /// current value still raises PropertyChanged.
        /// </summary>
        public bool OverrideAlertPreference
        {
            get { return this.overrideAlertPreference; }
            set
            {
                this.overrideAlertPreference = value;
                this.FirePropertyChanged("OverrideAlertPreference");
            }
        }

        public bool OverrideAlertPreferenceEnabled
        {
            get { return this.overrideAlertPreferenceEnabled; }
            set
            {
                this.overrideAlertPreferenceEnabled = value;
                this.FirePropertyChanged("OverrideAlertPreferenceEnabled");
            }
        }

        public bool CanAssignPermissionsOnExecution
        {
            get { return this.canAssignPermissionsOnExecution; }
        }

        public bool CanApplyPermissions
        {
            get { return this.canApplyPermissions; }
        }

        /// <summary>
        /// Also feeds EnableGroup: while this is false, the group stays enabled regardless of
        /// ApplyFolderPermissions.
        /// </summary>
        public bool ShowApplyFolderPermissionsOption
        {
            get {return this.showApplyFolderPermissionsOption; }
        }

        public bool ShowCustomizingAlertsOption
        {
            get { return this.showCustomizingAlertsOption; }
        }

        public bool ShowDelayPermissionsOption
        {
            get { return this.showDelayPermissionsOption; }
        }

        public bool AssignPermissionsOnExecution
        {
            get { return this.assignPermissionsOnExecution; }
            set
            {
                this.assignPermissionsOnExecution = value;
                this.FirePropertyChanged("AssignPermissionsOnExecution");
            }
        }

        public bool ApplyPermissions
        {
            get { return this.applyPermissions; }
            set
            {
                this.applyPermissions = value;
                this.FirePropertyChanged("ApplyPermissions");
            }
        }

        public bool ApplyFolderPermissions
        {
            get { return this.applyFolderPermissions; }
            set
            {
                this.applyFolderPermissions = value;
                this.FirePropertyChanged("ApplyFolderPermissions");
            }
        }

        public bool MatchingDocumentFound
        {
            get { return this.matchingDocumentFound; }
        }
		
		/// <summary>
		/// Plain setter with no comparison and no notification, unlike most of its neighbours.
		/// </summary>
		public bool UniqueDocumentFound
        {
            get { return uniqueDocumentFound; }
            set { uniqueDocumentFound = value; }
        }

        public bool SendMeAlertCopy
        {
            get { return this.sendMeAlertCopy; }
            set
            {
                this.sendMeAlertCopy = value;
                this.FirePropertyChanged("SendMeAlertCopy");
            }
        }

        public string GeneratedFilePath
        {
            get { return generatedFilePath; }
        }

        public string AlertSubject
        {
            get { return this.alertSubject; }
            set
            {
                this.alertSubject = value;
                this.FirePropertyChanged("AlertSubject");
            }
        }

        public string AlertNote
        {
            get { return this.alertNote; }
            set
            {
                this.alertNote = value;
                this.FirePropertyChanged("AlertNote");
            }
        }

        /// <summary>
        /// Also announces EnableAlertSubject, because that property is the negation of this flag
        /// and has no field of its own.
        /// </summary>
        public bool UseDefaultAlertSubject
        {
            get { return this.useDefaultAlertSubject; }
            set
            {
                this.useDefaultAlertSubject = value;
                this.FirePropertyChanged("UseDefaultAlertSubject");
                this.FirePropertyChanged("EnableAlertSubject");
            }
        }

        /// <summary>
        /// EnableAlertNote is recomputed from this flag, so both names are notified.
        /// </summary>
        public bool UseDefaultAlertNote
        {
            get { return this.useDefaultAlertNote; }
            set
            {
                this.useDefaultAlertNote = value;
                this.FirePropertyChanged("UseDefaultAlertNote");
                this.FirePropertyChanged("EnableAlertNote");
            }
        }

        public string AlertSubjectError
        {
            get { return this.alertSubjectError; }
        }

        public string AlertNoteError
        {
            get { return this.alertNoteError; }
        }

        /// <summary>
        /// Editing a custom subject is allowed only when the default subject is not used; for
        /// example, UseDefaultAlertSubject true gives false here.
        /// </summary>
        public bool EnableAlertSubject
        {
            get { return !this.useDefaultAlertSubject; }
        }

        public bool EnableAlertNote
        {
            get { return !this.useDefaultAlertNote; }
        }

        #endregion Properties


        /// <summary>
        /// IDataErrorInfo object-level error: errorMessage while IsValid is false, otherwise the
        /// empty string, which data binding treats as no error.
        /// </summary>
        public string Error {
            get
            {
                if (!this.isValid)
                    return this.errorMessage;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// IDataErrorInfo per-column error read by data binding. It delegates to GetColumnError, so
        /// a column outside the ten seeded names yields the empty string.
        /// </summary>
        public string this[string columnName]
        {
            get { return this.GetColumnError(columnName); }
        }

        /// <summary>
        /// Updates the message only for an existing key. An unknown name is ignored rather than
        /// added, equal text is skipped, and no PropertyChanged is raised. A null elem makes
        /// Hashtable.ContainsKey throw ArgumentNullException.
        /// </summary>
        public void SetColumnError(string elem, string error) {
            if (this.propertyErrors != null && this.propertyErrors.ContainsKey(elem)) {
                // Values are written only as strings, by the constructors and this method, so the
                // cast cannot fail.
                if ((string)this.propertyErrors[elem] == error) return;
                this.propertyErrors[elem] = error;
            }
        }

        /// <summary>
        /// Returns the stored text for a seeded column and the empty string for any other name; a
        /// null stored through SetColumnError comes back as null.
        /// </summary>
        public string GetColumnError(string elem) {
            if (this.propertyErrors != null && this.propertyErrors.ContainsKey(elem))
                return (string)this.propertyErrors[elem];
            return string.Empty;
        }

        /// <summary>
        /// Resets each of the ten seeded columns to the empty string, and SetColumnError's equality
        /// check leaves entries that are already empty untouched. errorMessage and IsValid are not
        /// changed, so Error can still report a message.
        /// </summary>
        public void ClearErrors() {
            this.SetColumnError("FileName", string.Empty);
            this.SetColumnError("FolderName", string.Empty);
            this.SetColumnError("PublicationTitle", string.Empty);
            this.SetColumnError("WorkspaceID", string.Empty);
            this.SetColumnError("GroupName", string.Empty);
            this.SetColumnError("Permission", string.Empty);
            this.SetColumnError("EffectiveDate", string.Empty);
            this.SetColumnError("SendAlert", string.Empty);
            this.SetColumnError("AlertSubject", string.Empty);
            this.SetColumnError("AlertNote", string.Empty);
        }      

    }

    /// <summary>
    /// Plain holder with no change notifications. It keeps a flag that is true after construction
    /// and two text values that stay null until assigned.
    /// </summary>
    public class DistributionMappingColumn
    {
        private bool useMapingColumn;
        private string beforeMappingColumnText;
        private string afterMappingColumnText;

        public DistributionMappingColumn()
        {
            // The flag is on by default; a caller that wants it off must clear it explicitly.
            this.useMapingColumn = true;
        }

        public bool UseMapingColumn
        {
            get { return this.useMapingColumn; }
            set
            {
                this.useMapingColumn = value;
            }
        }

        public string BeforeMappingColumnText
        {
            get { return this.beforeMappingColumnText; }
            set
            {
                this.beforeMappingColumnText = value;
            }
        }

        public string AfterMappingColumnText
        {
            get { return this.afterMappingColumnText; }
            set
            {
                this.afterMappingColumnText = value;
            }
        }
        
    }
}
