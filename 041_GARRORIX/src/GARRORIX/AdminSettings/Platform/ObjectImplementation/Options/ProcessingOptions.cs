/*
 * Holds group-processing settings for user and group handling, each exposed through a property
 * whose setter stores the value without validation. Defaults come from field initializers and the
 * constructor: group and folder creation on, re-adding removed users on, reconciling all groups
 * on, role and language None, and the other flags off. The reconciliation settings and
 * unsupported-character settings are held as separate objects. GetUnsupportedCharactersSettings
 * hands out that object through its interface, and no setter exists for it.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using System;
using Lanvivio.Common.BusinessObject;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Options
{
    /// <summary>
    /// Group Processing class
    /// </summary>
    [Serializable]
    public class ProcessingOptions : IProcessingOptions, IConfigOption
    {
        private WorkspaceUserRoleType defaultParticipantRole;

        private bool createGroupsOption;
        private bool deleteGroupOption;
        private bool workspaceGroup;
        private bool buyerGroup;
        private bool collaborationGroup;
        private bool m_createFoldersOption;
        /// <summary>
        /// No property shown reads or writes this field; DefaultLanguagePreference uses
        /// m_defaultUserLanguage.
        /// </summary>
        private string m_defaultLanguagePref;
        private UserLanguage m_defaultUserLanguage;
        private string m_rollError;
        private bool m_deleteUploadFile;
        private bool m_addRemovedUsers;
        private bool m_sendAlertImmediately;
        /// <summary>
        /// Starts true, so every group is reconciled unless a caller turns this off.
        /// </summary>
        private bool reconcileAllGroups = true;
        /// <summary>
        /// Each instance gets its own settings object; the property setter can replace it,
        /// including with null.
        /// </summary>
        GroupReconciliationSettings grpRecSettings = new GroupReconciliationSettings();
        /// <summary>
        /// These two literal strings are the starting label and values, kept until their setters
        /// replace them.
        /// </summary>
        private string groupAttributeLabel = "Testing";
        private string groupAttributeValues = "ONe|TWo";
        /// <summary>
        /// Assigned only in the constructor and read only by GetUnsupportedCharactersSettings.
        /// </summary>
        UnsupportedCharsSettings unsupportedCharsSettings;

        public ProcessingOptions()
        {
            // Role and language start at None, group creation, folder creation and re-adding
            // removed users start on, and all other boolean flags stay false.
            this.defaultParticipantRole = WorkspaceUserRoleType.None;
            this.createGroupsOption = true;
            m_createFoldersOption = true;
            this.m_defaultUserLanguage = UserLanguage.None;
            m_addRemovedUsers = true;
            // This is the only assignment of the unsupported-character settings; no property can
            // replace it afterwards.
            unsupportedCharsSettings = new UnsupportedCharsSettings();
        }

        public bool ReconcileAllGroups
        {
            set
            {
                this.reconcileAllGroups = value;
            }
            get
            {
                return this.reconcileAllGroups;
            }
        }

        public string GroupAttributeLabel
        {
            set
            {
                this.groupAttributeLabel = value;
            }
            get
            {
                return this.groupAttributeLabel;
            }
        }

        public string GroupAttributeValues
        {
            set
            {
                this.groupAttributeValues = value;
            }
            get
            {
                return this.groupAttributeValues;
            }
        }

        /// <summary>
        /// The getter returns whatever the setter last stored, with no null check, so callers may
        /// receive null.
        /// </summary>
        public Lanvivio.Common.BusinessObject.GroupReconciliationSettings GroupReconcileSettings
        {
            set
            {
                this.grpRecSettings = value;
            }
            get
            {
                return grpRecSettings;
            }
        }

        public bool CreateGroupsOption
        {
            set
            {
                this.createGroupsOption = value;
            }
            get
            {
                return this.createGroupsOption;
            }
        }

        public WorkspaceUserRoleType DefaultParticipantRole
        {
            set
            {
                this.defaultParticipantRole = value;
            }
            get
            {
                return this.defaultParticipantRole;
            }
        }

        public bool DeleteGroupOption
        {
            set
            {
                this.deleteGroupOption = value;
            }
            get
            {
                return this.deleteGroupOption;
            }
        }

        public bool WorkspaceGroup
        {
            set
            {
                this.workspaceGroup = value;
            }
            get
            {
                return this.workspaceGroup;
            }
        }

        public bool BuyerGroup
        {
            set
            {
                this.buyerGroup = value;
            }
            get
            {
                return this.buyerGroup;
            }
        }

        public bool CollaborationGroup
        {
            set
            {
                this.collaborationGroup = value;
            }
            get { return this.collaborationGroup; }
        }

        /// <summary>
        /// Plain string store with no validation.
        /// </summary>
        public string RollError
        {
            set
            {
                this.m_rollError = value;
            }
            get
            {
                return this.m_rollError;
            }
        }

        public bool CreateFoldersOption
        {
            set { m_createFoldersOption = value; }
            get { return m_createFoldersOption; }
        }

        /// <summary>
        /// Default User Language preference for all ADD ACTIONS.
        /// </summary>
        public UserLanguage DefaultLanguagePreference
        {
            // Reads and writes m_defaultUserLanguage, which starts at UserLanguage.None.
            set
            {
                m_defaultUserLanguage = value;
            }
            get { return m_defaultUserLanguage; }
        }

        /// <summary>
        /// Deletes the upload file after processing it
        /// </summary>
        public bool DeleteUploadFile
        {
            set { m_deleteUploadFile = value; }
            get { return m_deleteUploadFile; }
        }

        /// <summary>
        /// Add Removed Users when there is an active ADD operation on the pending user.
        /// </summary>
        public bool AddRemovedUsers
        {
            // Starts true from the constructor, unlike the other boolean flags in the class.
            set
            {
                m_addRemovedUsers = value;
            }
            get { return m_addRemovedUsers; }
        }

        /// <summary>
        /// Send alert immediately (include the group creation screen) instead of waiting for GARRORIX partner user to save group.
        /// </summary>
        public bool SendAlertImmediately
        {
            set
            {
                m_sendAlertImmediately = value;
            }
            get { return m_sendAlertImmediately; }
        }

        /// <summary>
        /// Returns the field created in the constructor, typed as IUnsupportedCharactersSettings.
        /// </summary>
        public IUnsupportedCharactersSettings GetUnsupportedCharactersSettings()
        {
            return this.unsupportedCharsSettings;
        }
    }
}
