/*
 * Fills a cloned workspace from a source workspace according to the options the user selected for
 * cloning. Setting-type options mostly mark the clone with ChangeStatus values through setStatus.
 * Field definitions, users, groups, contents, the naming convention and index freezing are copied
 * by direct calls on the clone. For users, groups, notes and freeze state, the source is first
 * asked to load that data, and the fields it fills are read afterwards. Order matters: the group
 * copy depends on the user step, and the custom field check reads template settings assigned just
 * before it.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;

namespace Lanvivio.Platform.Arc.ObjectImpl.WorkspaceClone
{
    [Serializable]
    public  class LSCloneExchangeValidator : AbstractCloneExchangeValidator
    {
        /// <summary>
        /// Each option is tested on its own, so any combination is allowed; with no options
        /// selected, only the template settings and the IRM flag are copied, plus index freezing
        /// when the source index is frozen.
        /// </summary>
        public override void PopulateCloneExchange(ArcWorkspace cloneExchange, ArcWorkspace sourceExchange, WorkspaceCloningOptions cloningOptions)
        {
            #region General Settings

            if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.GeneralSettings))
            {
                cloneExchange.setStatus(Lanvivio.Common.ChangeStatus.CopyWorkspaceSettings);
            }

            // Banking settings map to the same status as general settings, so selecting either or
            // both has the same effect.
            if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.BankingSettings))
            {
                cloneExchange.setStatus(Lanvivio.Common.ChangeStatus.CopyWorkspaceSettings);
            }

            if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.PermissionSettings))
            {
                cloneExchange.setStatus(Lanvivio.Common.ChangeStatus.PermissionChanged);
            }

            // Set the clone block setting
            cloneExchange.WorkspaceTemplateSettings = sourceExchange.WorkspaceTemplateSettings;
            // Set the clone clone block setting
            cloneExchange.CloneWorkspaceTemplateSettings = sourceExchange.CloneWorkspaceTemplateSettings;

            #endregion

            #region Custom Field Settings

            // Set the Custom field settings
            if (sourceExchange.WorkspaceSettings.CustomFieldEnabled && cloneExchange.CloneWorkspaceTemplateSettings.CustomFieldEnabled && cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.GeneralSettings))
            {
                // Definitions are copied only when custom fields are enabled on the source
                // workspace and in the clone template settings, and general settings are selected.
                cloneExchange.setStatus(Lanvivio.Common.ChangeStatus.CopyFieldDefinition);

                // The "as" cast gives null when the result is not a CustomField array, and in that
                // case no definitions are added.
                var fieldDefinitions = sourceExchange.GetFieldDefinitions() as CustomField[];

                if (fieldDefinitions != null && fieldDefinitions.Length > 0)
                    cloneExchange.AddFieldDefinitions(fieldDefinitions);
            }

            #endregion

            #region Users

            if (cloningOptions != null)
            {
                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Users))
                {
                    // Loads the source's users first; the workspaceUsers field is read only after
                    // this call.
                    sourceExchange.GetWorkspaceUsers();
                    if (sourceExchange.workspaceUsers != null)
                        cloneExchange.CopyWorkspaceUsers(sourceExchange.workspaceUsers);
                }

                #endregion

                #region Groups

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Groups))
                {
                    sourceExchange.GetWorkspaceGroups(true);
                    if (sourceExchange.workspaceGroups != null)
                    {                      
                        // Group membership is carried over (true) only when users were selected
                        // and the source had a user list, which is when the users step above
                        // copied them.
                        if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Users) &&
                            sourceExchange.workspaceUsers != null)
                            cloneExchange.CopyGroups(sourceExchange.workspaceGroups, true);
                        else
                            cloneExchange.CopyGroups(sourceExchange.workspaceGroups, false);
                    }                       
                }

                #endregion

                #region Content

                // These two option flags are passed to CopyContents and are used only when Content
                // is selected.
                var roomIndexDocumentEnabled = cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.BackgroundIndex);
                var metaDataSyncDisabled = cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.DisableMetaDataSync);

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Content))
                {
                    if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Notes))
                    {
                        // Notes are loaded on the source before the copy, so CopyContents with
                        // true can take them along.
                        sourceExchange.PopulateDocumentNotes();
                        cloneExchange.CopyContents(sourceExchange, true, roomIndexDocumentEnabled, metaDataSyncDisabled);
                    }
                    else
                    {
                        cloneExchange.CopyContents(sourceExchange, false, roomIndexDocumentEnabled, metaDataSyncDisabled);
                    }
                }

                // The IRM flag is copied whatever content options are selected.
                cloneExchange.IsIRMEnabled = sourceExchange.IsIRMEnabled;

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Tasks))
                    cloneExchange.setStatus(ChangeStatus.CopyBusinessProcesses);

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.SplashScreen))
                    cloneExchange.setStatus(ChangeStatus.CopySplashSettings);

                #endregion

                #region Templates

                // The email template and TOC template options both set the same status, so either
                // one is enough.
                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.EmailTemplate))
                    cloneExchange.setStatus(ChangeStatus.UpdatedExchangeSettings);

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.TOCTemplate))
                    cloneExchange.setStatus(ChangeStatus.UpdatedExchangeSettings);

                #endregion

                #region Naming Convention

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.NamingConvention))
                    cloneExchange.CopyNamingConvention(sourceExchange);

                #endregion


                #region IndexFreezing

                // Loads the source's freeze state into its freezeIndex field, which the next line
                // reads.
                sourceExchange.isFreezeIndex();

                if (sourceExchange.freezeIndex)
                {
                    // The clone is first marked as not previously frozen, then frozen to match the
                    // source; this comes last, after contents have been copied.
                    cloneExchange.WasIndexFrozen = false;
                    cloneExchange.FreezeIndex(sourceExchange.freezeIndex);
                }

                #endregion

            }
        }
    }
}
