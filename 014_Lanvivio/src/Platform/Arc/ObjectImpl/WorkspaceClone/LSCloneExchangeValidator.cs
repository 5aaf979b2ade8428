/*
 * Fills a newly created clone exchange from a source exchange according to the selected cloning
 * options. Most options copy no data here and only record a change status on the clone through
 * setStatus. Users, groups, contents, numbering, custom field definitions and a frozen index are
 * copied directly. Template settings are assigned whatever the options are, and with null options
 * they are the only thing copied.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Constants;

namespace Lanvivio.Platform.Arc.ObjectImpl.WorkspaceClone
{
    [System.Serializable]
    public class LSCloneExchangeValidator : AbstractCloneExchangeValidator
    {

        public override void PopulateCloneExchange(ArcWorkspace cloneExchange, ArcWorkspace sourceExchange, Lanvivio.Platform.ObjectImpl.WorkspaceClone.WorkspaceCloningOptions cloningOptions)
        {
            if (cloningOptions != null && cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.BasicExchangeInformation))
            {
                cloneExchange.setStatus(ChangeStatus.ChangingWS);
            }

            if (cloningOptions != null && cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ConfigurationPolicySettings))
            {
                cloneExchange.setStatus(ChangeStatus.ChangingConfigurationPolicy);
            }

			if (cloningOptions != null && cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.BasicDocumentInformation))
			{
				cloneExchange.setStatus(ChangeStatus.ChangingDocumentNotes);
			}

			// Template settings are assigned from the source regardless of options, and this must
			// happen before the check below reads the clone's CloneWorkspaceTemplateSettings.
			cloneExchange.WorkspaceTemplateSettings = sourceExchange.WorkspaceTemplateSettings;
            cloneExchange.CloneWorkspaceTemplateSettings = sourceExchange.CloneWorkspaceTemplateSettings;
            // cloningOptions may be null here, so it is checked before the option is read.
            if (sourceExchange.WorkspaceSettings.CustomFieldEnabled && cloneExchange.CloneWorkspaceTemplateSettings.CustomFieldEnabled && cloningOptions != null && cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.BasicExchangeInformation))
            {
                cloneExchange.setStatus(ChangeStatus.SaveCustomFields);
                // Definitions are copied only when the source returns an array of the platform
                // CustomField type; any other result makes the cast yield null and nothing is
                // added.
                var cf = sourceExchange.GetFieldDefinitions() as Lanvivio.Platform.ObjectImpl.CustomField[];
                if (cf != null && cf.Length > 0)
                    cloneExchange.AddFieldDefinitions(cf);
            }

            if (cloningOptions != null)
            {
                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ContentUsers))
                {
                    // Called before workspaceUsers is read, since the copy uses that field.
                    sourceExchange.GetWorkspaceUsers();
                    if (sourceExchange.workspaceUsers != null)
                    {
                        cloneExchange.CopyWorkspaceUsers(sourceExchange.workspaceUsers);
                    }
                }

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.Groups))
                {
                    sourceExchange.GetWorkspaceGroups(true);
                    if (sourceExchange.workspaceGroups != null)
                    {

                        // The second argument is true only when users were also selected and the
                        // source users were loaded.
                        if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ContentUsers) && sourceExchange.workspaceUsers != null)
                        {
                            cloneExchange.CopyGroups(sourceExchange.workspaceGroups, true);
                        }
                        else
                        {
                            cloneExchange.CopyGroups(sourceExchange.workspaceGroups, false);
                        }


                    }


                }
                bool includeSubBundleItems = cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.SubBundleItems);
                bool includeClauseSelections = cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ClauseSelections);
                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.DocumentsContent))
                {
                    // Document notes are loaded into the source only when notes are selected along
                    // with documents; selecting notes alone copies nothing here.
                    if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.DocumentNotes))
                    {

                        sourceExchange.PopulateDocumentNotes();
                        cloneExchange.CopyContents(sourceExchange, true, includeSubBundleItems, includeClauseSelections);

                    }
                    else
                    {
                        cloneExchange.CopyContents(sourceExchange, false, includeSubBundleItems, includeClauseSelections);
                    }
                }

                // The IRM flag is copied whenever options are given, even if IRMSettings is not
                // selected.
                cloneExchange.IsIRMEnabled = sourceExchange.IsIRMEnabled;
                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.IRMSettings))
                {
                    cloneExchange.setStatus(ChangeStatus.ChangingContent);
                }

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.NotificationSettings))
                {
                    cloneExchange.setStatus(ChangeStatus.ChangingNotification);
                }

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ChecklistSettings))
                {
                    cloneExchange.setStatus(ChangeStatus.ChangingChecklist);
                }

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.DisplaySettings))
                {
                    cloneExchange.setStatus(ChangeStatus.ChangingDocumentList);
                }

                if (cloningOptions.HasOptionSelected(WorkspaceCloningOptionType.ContentNumbering))
                {
                    cloneExchange.CopyNamingConvention(sourceExchange);
                }
                
                // isFreezeIndex is called before freezeIndex is read; when the source index is
                // frozen, the clone's WasIndexFrozen is reset to false before the clone is frozen.
                sourceExchange.isFreezeIndex();
				if (sourceExchange.freezeIndex)
				{
					cloneExchange.WasIndexFrozen = false;
					cloneExchange.FreezeIndex(sourceExchange.freezeIndex);
				}
            }
        }

    }
}
