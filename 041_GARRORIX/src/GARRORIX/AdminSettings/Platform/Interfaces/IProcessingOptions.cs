/*
 * Config option of processing switches: whether to create or delete groups and which group kinds
 * apply, folder creation, default participant role and language, upload file deletion, re-adding
 * removed users, immediate alerts, and group reconciliation through a settings object, a
 * reconcile-all flag and an attribute label and values.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;

    public interface IProcessingOptions : IConfigOption
    {
        bool CreateGroupsOption { get; set; }

        WorkspaceUserRoleType DefaultParticipantRole { get; set; }

        bool DeleteGroupOption { get; set; }

        bool WorkspaceGroup { get; set; }

        bool BuyerGroup { get; set; }

        bool CollaborationGroup { get; set; }

        bool CreateFoldersOption { get; set; }

        UserLanguage DefaultLanguagePreference { get; set; }

        bool DeleteUploadFile { get; set; }

        bool AddRemovedUsers { get; set; }

        bool SendAlertImmediately { get; set; }

        GroupReconciliationSettings GroupReconcileSettings { get; set; }

        bool ReconcileAllGroups { get; set; }

        string GroupAttributeLabel { get; set; }

        string GroupAttributeValues { get; set; }

        /// <summary>
        /// Unsupported-character rules are not flat properties here; they come back as their own
        /// config option object.
        /// </summary>
        IUnsupportedCharactersSettings GetUnsupportedCharactersSettings();
    }
}
