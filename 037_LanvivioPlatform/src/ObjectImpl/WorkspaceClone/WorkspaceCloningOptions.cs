/*
 * Builds and keeps the list of per-category cloning options for a workspace being cloned from a
 * source template, and answers three actions: get the options, set one option's selection, and
 * switch template. The constructor resolves the source template from the workspace's
 * CloneWorkspaceTemplateId. GetCloningOptions fills the shared option list on its first call and
 * only refreshes counts, texts and error flags on later calls. SetCloningOption changes a
 * selection and carries it over to dependent categories. SetTemplate clears the list so that the
 * next GetCloningOptions call rebuilds it against the new template's settings.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.WorkspaceClone;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.ObjectImpl.WorkspaceClone
{
    /// <summary>
    /// Business object holding the session's cloning choices; its state is the source template, the
    /// option list and a flag-style aggregate status, and each change is followed by MarkDirty.
    /// </summary>
    [Serializable]
    public class WorkspaceCloningOptions : AbstractBusinessObject, IWorkspaceCloningOptions
    {

        #region member variables
        /// <summary>
        /// Null when the constructor finds no matching cloneable template; while null,
        /// GetCloningOptions neither builds nor refreshes and returns the list as it is.
        /// </summary>
        private IWorkspaceTemplate sourceTemplate;
        /// <summary>
        /// Bit-flag status combined and cleared by setStatus and removeStatus below; it is read
        /// back only through AggregateStatus and hasStatus.
        /// </summary>
        private ChangeStatus aggregateStatus;

        /// <summary>
        /// An empty list means "not built yet": GetCloningOptions builds it when Count is 0, and
        /// SetTemplate clears it to force a rebuild for a new template.
        /// </summary>
        private List<WorkspaceCloningOption> workspaceCloningOptions = new List<WorkspaceCloningOption>();
        #endregion member variables

        #region constructor
        /// <summary>
        /// Resolves the source template right away, so a new instance already carries
        /// SourceTemplate and has copied the template settings onto the workspace.
        /// </summary>
        public WorkspaceCloningOptions(AbstractWorkspace workspace)
            : base(workspace)
        {
            // Searches only the templates the current user may clone for this workspace, matching
            // on the workspace's CloneWorkspaceTemplateId; Array.Find returns null when none
            // matches.
            WorkspaceTemplate workspaceTemplate = Array.Find(Context.currentContext.User.GetCloneableWorkspaceTemplates(workspace) as WorkspaceTemplate[], wsTemplate => wsTemplate.WorkspaceTemplateId == workspace.CloneWorkspaceTemplateId);
            this.SourceTemplate = workspaceTemplate;
            // With no match, SourceTemplate stays null, the workspace's clone settings are left
            // untouched and GetCloningOptions later returns an empty array.
            if (workspaceTemplate != null)
            {
                // Called before TemplateSettings is read, the same order SetTemplate uses before
                // copying the settings onto the workspace.
                workspaceTemplate.GetTemplateDetails();
                workspace.CloneWorkspaceTemplateSettings = workspaceTemplate.TemplateSettings;
            }
        }
        #endregion constructor
        #region Properties
        //Template 
        public IWorkspaceTemplate SourceTemplate
        {
            get { return sourceTemplate; }
            set { sourceTemplate = value; }
        }
        /// <summary>
        /// Returns the live list, not a copy, so callers that add or remove entries change what
        /// GetCloningOptions and HasOptionSelected see, including the empty-means-rebuild rule.
        /// </summary>
        public List<WorkspaceCloningOption> WorkspaceCloningOptionList
        {
            get { return workspaceCloningOptions; }
        }
        #endregion Properties

        #region Methods
        //Get the Available Cloning Options for the Selected Source Template 
        public WorkspaceCloningOption[] GetCloningOptions()
        {

            // Without a source template nothing is built or refreshed; the current list contents
            // are returned unchanged.
            if (SourceTemplate != null)
            {
                // First call (or first after SetTemplate cleared the list) builds every entry;
                // later calls keep the user's selections and only recompute display text and
                // errors in SetCloningOptionsSelection.
                if (workspaceCloningOptions.Count == 0)
                {
                    // Reloads workspace and template data before the many settings comparisons
                    // below read WorkspaceSettings and TemplateSettings.
                    Workspace.LoadExchangeSettings();
                    ((WorkspaceTemplate)sourceTemplate).GetTemplateDetails();
                    //The First Option shall be ALL
                    WorkspaceCloningOption cloningOption = new WorkspaceCloningOption();
                    // Every entry starts as ALL with the localized ALL text; only IsApplicable,
                    // the text and error fields vary per category below.
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Users;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    // The user check runs only when the source template differs from the
                    // workspace's own template; cloning from the same template never flags the
                    // Users entry.
                    if (SourceTemplate.WorkspaceTemplateId != (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                    {
                        if (HasCloneUsersWithoutRoelAssigned())
                        {
                            cloningOption.HasError = true;
                            cloningOption.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                        }
                    }
                    // Entries are appended in a fixed order (Users, Groups, Folders,
                    // OwnerPermission, Documents, TaskList, Q_AS, the three optional ones, then
                    // the rest), which is the order the returned array has.
                    workspaceCloningOptions.Add(cloningOption);
                    //The Second Option
                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Groups;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    // Same rule as for Users, but the Groups entry is flagged through
                    // HasCloneGroupsWithoutTypeAssigned.
                    if (SourceTemplate.WorkspaceTemplateId != (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                    {
                        if (HasCloneGroupsWithoutTypeAssigned())
                        {
                            cloningOption.HasError = true;
                            cloningOption.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                        }
                    }
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    // Folders, Documents, TaskList, CustomFields, TransformationPolicy and
                    // Q_As_With_Documents are always added as applicable with no condition.
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Folders;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.OwnerPermission;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    // OwnerPermission is applicable only when folder permissioning is on in both
                    // the source template and the workspace; if either is off it is kept in the
                    // list but marked NotSupported.
                    if (SourceTemplate.TemplateSettings.FolderPermissioningEnabled &&
                        Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    }
                    else
                    {
                        cloningOption.IsApplicable = false;
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Documents;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.TaskList;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Q_AS;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    // Q&A needs four flags at once: Q&A and collaboration groups enabled on both
                    // the template and the workspace; any one off makes the entry NotSupported.
                    if (SourceTemplate.TemplateSettings.QAEnabled &&
                        SourceTemplate.TemplateSettings.CollaborationGroupEnabled &&
                        Workspace.WorkspaceSettings.QAEnabled &&
                        Workspace.WorkspaceSettings.CollaborationGroupEnabled)
                    {
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    }
                    else
                    {
                        cloningOption.IsApplicable = false;
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(cloningOption);

                    // Configuration switch controlling whether the three entries below exist at
                    // all; when it is off the list has 16 entries, and when it is on it has 19.
                    string strCloningEnableCaseMgtBusinessProcesses = BusinessConfiguration.GetConfigurationValue("CloningEnableCaseMgtBusinessProcesses");
                    bool cloningEnableCaseMgtBusinessProcesses = false;

                    if (!string.IsNullOrEmpty(strCloningEnableCaseMgtBusinessProcesses))
                    {
                        // A missing or empty value skips parsing; bool.TryParse accepts only
                        // true/false text (case-insensitive) and yields false on anything else, so
                        // a value like "yes" leaves the three entries out.
                        bool.TryParse(strCloningEnableCaseMgtBusinessProcesses, out cloningEnableCaseMgtBusinessProcesses);
                    }

                    // When off, CaseManagementBusinessProcesses, FormsBuilder and Workflows are
                    // absent, so SetCloningOption calls for them match no entry.
                    if (cloningEnableCaseMgtBusinessProcesses)
                    {
                        cloningOption = new WorkspaceCloningOption();
                        cloningOption.CloningOptionType = WorkspaceCloningOptionType.CaseManagementBusinessProcesses;
                        cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                        // Fetched once and shared by the two checks below; a null result compares
                        // unequal to CustomFields, which makes both entries NotSupported.
                        CustomFieldStatus? customFieldsStatus = Workspace.GetCustomFieldsStatus();
                        if ((customFieldsStatus == CustomFieldStatus.CustomFields) &&
                            Workspace.WorkspaceSettings.WorkflowEnabled &&
                            SourceTemplate.TemplateSettings.WorkflowEnabled &&
                            SourceTemplate.TemplateSettings.CustomFieldEnabled)
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        else
                        {
                            cloningOption.IsApplicable = false;
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                        }
                        workspaceCloningOptions.Add(cloningOption);

                        cloningOption = new WorkspaceCloningOption();
                        cloningOption.CloningOptionType = WorkspaceCloningOptionType.FormsBuilder;
                        cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                        // FormsBuilder also needs the chosen clone template to be the workspace's
                        // own template, so choosing any other template makes it NotSupported even
                        // when all feature flags are on.
                        if ((customFieldsStatus == CustomFieldStatus.CustomFields) &&
                            Workspace.WorkspaceSettings.BPMEnabled &&
                            SourceTemplate.TemplateSettings.BPMEnabled &&
                            SourceTemplate.TemplateSettings.CustomFieldEnabled &&
                            Workspace.CloneWorkspaceTemplateId == (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        else
                        {
                            cloningOption.IsApplicable = false;
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                        }
                        workspaceCloningOptions.Add(cloningOption);

                        cloningOption = new WorkspaceCloningOption();
                        cloningOption.CloningOptionType = WorkspaceCloningOptionType.Workflows;
                        cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                        // Workflows needs only the workflow flag on both sides, unlike
                        // CaseManagementBusinessProcesses, which also needs custom fields.
                        if (Workspace.WorkspaceSettings.WorkflowEnabled &&
                            SourceTemplate.TemplateSettings.WorkflowEnabled)
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        else
                        {
                            cloningOption.IsApplicable = false;
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                        }
                        workspaceCloningOptions.Add(cloningOption);
                    }


                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.RetentionPolicy;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    // Document ownership and custom fields must be equal on both sides (both on or
                    // both off), and naming rules must be on for both; e.g. ownership off/off,
                    // custom fields on/on, naming on/on is applicable, but ownership on in the
                    // template and off in the workspace is NotSupported.
                    if ((Workspace.WorkspaceSettings.DocumentOwnershipEnabled.Equals(SourceTemplate.TemplateSettings.DocumentOwnershipEnabled)) &&
                        (Workspace.WorkspaceSettings.CustomFieldEnabled.Equals(SourceTemplate.TemplateSettings.CustomFieldEnabled)) &&
                        Workspace.WorkspaceSettings.NamingRuleEnabled &&
                        SourceTemplate.TemplateSettings.NamingRuleEnabled
                        )
                    {
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    }
                    else
                    {
                        cloningOption.IsApplicable = false;
                        cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    // These remaining entries are added after RetentionPolicy whatever the
                    // configuration switch says.
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.CustomFields;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.TransformationPolicy;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Q_As_With_Documents;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Q_AS_WITH_WorkflowEvents;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    // The last five entries are always listed as not applicable, with NotSupported
                    // text and their selection left at ALL.
                    cloningOption.IsApplicable = false;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.Announcement;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.IsApplicable = false;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.UserOptions;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.IsApplicable = false;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.GroupOptions;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.IsApplicable = false;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(cloningOption);

                    cloningOption = new WorkspaceCloningOption();
                    cloningOption.CloningOptionType = WorkspaceCloningOptionType.DocumentsSecuritySettings;
                    cloningOption.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.ALL;
                    cloningOption.IsApplicable = false;
                    cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(cloningOption);
                }
                else
                {
                    // Refresh path: reuses existing entries and their selection types rather than
                    // rebuilding, so the user's choices survive repeated calls.
                    SetCloningOptionsSelection();
                }

            }

            // ToArray gives a new array but holds the same option objects, so changes made to an
            // element by a caller show up in this list.
            return workspaceCloningOptions.ToArray();
        }

        /// <summary>
        /// Recomputes display text for Users, Groups, Documents, Folders and
        /// CaseManagementBusinessProcesses from current counts, error flags for Users and Groups,
        /// and applicability for FormsBuilder; all other entries are left as they are.
        /// </summary>
        private void SetCloningOptionsSelection()
        {
            foreach (WorkspaceCloningOption cloningOption in workspaceCloningOptions)
            {
                switch ((WorkspaceCloningOptionType)cloningOption.CloningOptionType)
                {
                    case WorkspaceCloningOptionType.Groups:
                        // Count of groups currently marked for cloning in the workspace, read
                        // fresh on every refresh.
                        long numberOfGroupSelectedForClone = GetNumberofGroupsSelectedForClone();
                        if ((numberOfGroupSelectedForClone >= 0) &&
                            (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected))
                        {
                            // Shown only when the entry is set to Selected and the count is
                            // non-negative; e.g. 3 selected groups give "3" followed by two spaces
                            // and the localized Selected text, while a negative count falls back
                            // to ALL.
                            cloningOption.CloneOptionsSelection = numberOfGroupSelectedForClone + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                        }
                        else
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        // The error is cleared before rechecking, so once the groups are fixed the
                        // flag goes away on the next refresh instead of sticking from the first
                        // build.
                        cloningOption.HasError = false;
                        cloningOption.ErrorCode = string.Empty;
                        if (SourceTemplate.WorkspaceTemplateId != (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                        {
                            if (HasCloneGroupsWithoutTypeAssigned())
                            {
                                cloningOption.HasError = true;
                                cloningOption.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                            }
                        }
                        break;

                    case WorkspaceCloningOptionType.Users:
                        long numberOfUserSelectedForClone = GetNumberofUsersSelectedForClone();
                        if ((numberOfUserSelectedForClone >= 0) &&
                            (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected))
                        {
                            cloningOption.CloneOptionsSelection = numberOfUserSelectedForClone + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                        }
                        else
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        cloningOption.HasError = false;
                        cloningOption.ErrorCode = string.Empty;
                        if (SourceTemplate.WorkspaceTemplateId != (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                        {
                            if (HasCloneUsersWithoutRoelAssigned())
                            {
                                cloningOption.HasError = true;
                                cloningOption.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                            }
                        }
                        break;

                    // Documents and Folders only update their text; unlike Users and Groups they
                    // carry no error check.
                    case WorkspaceCloningOptionType.Documents:
                        long numberOfDocumentsSelectedForClone = GetNumberofDocumentsSelectedForClone();
                        if ((numberOfDocumentsSelectedForClone >= 0) &&
                            (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected))
                        {
                            cloningOption.CloneOptionsSelection = numberOfDocumentsSelectedForClone + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                        }
                        else
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        break;
                    case WorkspaceCloningOptionType.Folders:
                        long numberOfFolderNumberSelectedForClone = GetNumberofFolderssSelectedForClone();
                        if ((numberOfFolderNumberSelectedForClone >= 0) &&
                            (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected))
                        {
                            cloningOption.CloneOptionsSelection = numberOfFolderNumberSelectedForClone + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                        }
                        else
                        {
                            cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        break;
                    case WorkspaceCloningOptionType.CaseManagementBusinessProcesses:
                        // Non-applicable business-process entries are skipped, so their
                        // NotSupported text is not replaced with a count.
                        if (cloningOption.IsApplicable)
                        {
                            long numberOfBPNumberSelectedForClone = GetNumberofBPsSelectedForClone();
                            if ((numberOfBPNumberSelectedForClone >= 0) &&
                                (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected))
                            {
                                cloningOption.CloneOptionsSelection = numberOfBPNumberSelectedForClone + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            }
                            else
                            {
                                cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                            }
                        }
                        break;

                    case WorkspaceCloningOptionType.FormsBuilder:
                        // FormsBuilder applicability is re-evaluated because the clone template
                        // can change after the list was built; if these feature conditions fail,
                        // the entry keeps whatever state it already had.
                        if (Workspace.GetCustomFieldsStatus() == CustomFieldStatus.CustomFields &&
                            Workspace.WorkspaceSettings.BPMEnabled &&
                            SourceTemplate.TemplateSettings.BPMEnabled &&
                            SourceTemplate.TemplateSettings.CustomFieldEnabled
                            )
                        {
                            // Same rule as at build time: only cloning from the workspace's own
                            // template makes FormsBuilder applicable, and here it can also switch
                            // back from NotSupported to ALL.
                            if (Workspace.CloneWorkspaceTemplateId != (Workspace as AbstractWorkspace).WorkspaceTemplateId)
                            {
                                cloningOption.IsApplicable = false;
                                cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                            }
                            else
                            {
                                cloningOption.IsApplicable = true;
                                cloningOption.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the selection on every entry of the given type (a duplicate type would be updated
        /// too) and then recomputes editability; it does not apply the dependency rules of
        /// SetCloningOption.
        /// </summary>
        private void SetCloningOptionValue(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            foreach (WorkspaceCloningOption cloningOption in workspaceCloningOptions)
            {
                if (cloningOption.CloningOptionType == cloningOptionType)
                {
                    // If no entry has this type, the loop changes nothing, yet SetEditable still
                    // runs and likewise finds nothing to update.
                    cloningOption.CloningOptionSelectionType = selection;
                }
            }
            // Editability must follow the selection just written, so this runs after the loop.
            this.SetEditable(cloningOptionType, selection);
        }
        /// <summary>
        /// Set users, groups, folders, documents and business processes editable
        /// </summary>
        /// <param name="cloningOptionType"></param>
        private void SetEditable(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            // Only these five categories have an editable selection list; for all other types
            // IsEditable is never touched here.
            if ((WorkspaceCloningOptionType.Users == cloningOptionType) ||
                (WorkspaceCloningOptionType.Groups == cloningOptionType) ||
                (WorkspaceCloningOptionType.Folders == cloningOptionType) ||
                (WorkspaceCloningOptionType.Documents == cloningOptionType) ||
                (WorkspaceCloningOptionType.CaseManagementBusinessProcesses == cloningOptionType))
            {
                foreach (WorkspaceCloningOption cloningOption in workspaceCloningOptions)
                {
                    if (cloningOption.CloningOptionType == cloningOptionType)
                    {
                        //IsEditable IS Used for Enabling/Disabling the Upate Button in the UI
                        if (selection == WorkspaceCloningOptionSelectionType.Selected)
                        {
                            cloningOption.IsEditable = true;
                        }
                        // Selected turns editing on and ALL turns it off; any other selection
                        // value leaves IsEditable as it was.
                        if (selection == WorkspaceCloningOptionSelectionType.ALL)
                        {
                            cloningOption.IsEditable = false;
                        }
                    }
                }
            }
        }
        //Sets the Cloning Option Template Id
        //1. Reseting Cloning Options in case of Different Template Id is selected :: Cloning Options are Enabling and Disabling based on the Source Workspace Template Selection 
        //Parameter :: The Selected Source Template Id is to be set into the session workspace
        //Method returns :: Returns Response
        public WSBResponse SetTemplate(IWorkspaceTemplate sourceTemplate)
        {
            // Success is the default, so a null template returns Success with no state change.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // A null template skips everything, including MarkDirty, and leaves the current
            // template and options in place.
            if (sourceTemplate != null)
            {
                //in this part, don't mark dirty if sourceTemplate is equal to this.SourceTemplate
                if (this.SourceTemplate != null && this.SourceTemplate.WorkspaceTemplateId == sourceTemplate.WorkspaceTemplateId)
                {
                    // Returns before the list is cleared and users and groups are reset, so
                    // choosing the same template again keeps all current selections.
                    return response;
                }

                // Must be assigned before the HasClone checks below, which read
                // this.SourceTemplate to find users and groups.
                SourceTemplate = sourceTemplate;


                //For Session Workspace Setting the Cloning Template Id
                Workspace.CloneWorkspaceTemplateId = ((WorkspaceTemplate)sourceTemplate).WorkspaceTemplateId;
                ((WorkspaceTemplate)sourceTemplate).GetTemplateDetails();
                Workspace.CloneWorkspaceTemplateSettings = ((WorkspaceTemplate)sourceTemplate).TemplateSettings;

                //Clearing the Clone Workspace Option List, Forcing to Get the Cloning Options Available, For the Newly Selected Clone Template
                workspaceCloningOptions.Clear();
                //Reseting the Users in the Workspace for Cloning
                Workspace.ResetUsersForCloning();
                //Reseting the Groups in the Workspace for Cloning
                Workspace.ResetGroupsForCloning();

                // Checked after the user and group resets, so the result reflects the state for
                // the new template; the error flags on options appear only when GetCloningOptions
                // rebuilds the list.
                bool hasCloneUsersWithoutRoelAssigned = HasCloneUsersWithoutRoelAssigned();
                bool hasCloneGroupsWithoutTypeAssigned = HasCloneGroupsWithoutTypeAssigned();

                if (hasCloneUsersWithoutRoelAssigned || hasCloneGroupsWithoutTypeAssigned)
                {
                    //Note We are not marking the Options With Errors as TRUE here
                    response.MainResponse = Response.Error;
                    response.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                }
                // Marks dirty even when the response is Error; the template switch itself is kept
                // either way.
                MarkDirty();

            }
            return response;
        }
        /// <summary>
        /// Asks the workspace for its cloneable users for the source template with the true
        /// argument, and returns true if any of them is marked IsSelectedForClone; an empty result
        /// gives false.
        /// </summary>
        public bool HasCloneUsersWithoutRoelAssigned()
        {
            bool hasCloneUsersWithoutRoleAssigned = false;
            // Array.FindAll throws ArgumentNullException if the workspace call returns null, and
            // otherwise always returns an array, possibly empty.
            IWorkspaceUser[] clonableUsersWithoutRole = Array.FindAll(this.Workspace.GetCloneableWorkspaceUsers(this.SourceTemplate, true), user => user.IsSelectedForClone);
            if (clonableUsersWithoutRole != null && clonableUsersWithoutRole.Length > 0)
            {
                hasCloneUsersWithoutRoleAssigned = true;
            }
            return hasCloneUsersWithoutRoleAssigned;
        }
        /// <summary>
        /// Group counterpart of the check above: true as soon as one group returned for the source
        /// template with the true argument is marked IsSelectedForClone.
        /// </summary>
        public bool HasCloneGroupsWithoutTypeAssigned()
        {
            bool hasCloneGroupsWithoutTypeAssigned = false;
            IWorkspaceUserGroup[] clonableGroupsWithoutType = Array.FindAll(this.Workspace.GetCloneableWorkspaceGroups(this.SourceTemplate, true), group => group.IsSelectedForClone);
            if (clonableGroupsWithoutType != null && clonableGroupsWithoutType.Length > 0)
            {
                hasCloneGroupsWithoutTypeAssigned = true;
            }
            return hasCloneGroupsWithoutTypeAssigned;
        }


        /// <summary>
        /// Applies one selection and carries it over to dependent categories: Selected on a
        /// category pulls the categories it needs to Selected, and ALL on a category pushes the
        /// ones that depend on it back to ALL.
        /// </summary>
        public WSBResponse SetCloningOption(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // Carry-over is one level deep, since SetCloningOptionValue does not come back through
            // this switch; e.g. Folders to ALL sets Documents, OwnerPermission and TaskList to ALL
            // and applies no further rules for those three.
            switch (cloningOptionType)
            {
                case WorkspaceCloningOptionType.Users:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.Groups:
                    SetCloningOptionValue(cloningOptionType, selection);

                    // Returning Groups to ALL also returns OwnerPermission and TaskList to ALL,
                    // because both pull Groups to Selected when they are selected.
                    if (selection == WorkspaceCloningOptionSelectionType.ALL)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.OwnerPermission, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.TaskList, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Documents:
                    SetCloningOptionValue(cloningOptionType, selection);
                    // Selecting individual documents forces Folders to Selected; the reverse rule
                    // sits under Folders, where ALL resets Documents.
                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Folders:
                    SetCloningOptionValue(cloningOptionType, selection);

                    if (selection == WorkspaceCloningOptionSelectionType.ALL)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.OwnerPermission, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.TaskList, selection);
                    }
                    break;
                // The prerequisites are set before the category itself; each call is independent,
                // so this order does not change the result.
                case WorkspaceCloningOptionType.CaseManagementBusinessProcesses:
                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.CustomFields, selection);
                    }
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                // Alerts and Catalog are not among the entries GetCloningOptions builds, so these
                // calls only take effect if such entries were added to the list some other way.
                case WorkspaceCloningOptionType.Alerts:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.Catalog:
                    SetCloningOptionValue(cloningOptionType, selection);

                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Workflows:
                    SetCloningOptionValue(cloningOptionType, selection);

                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.CustomFields, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Q_AS:
                    SetCloningOptionValue(cloningOptionType, selection);

                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.TaskList:
                    SetCloningOptionValue(cloningOptionType, selection);

                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.OwnerPermission:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.RetentionPolicy:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.CustomFields, selection);
                    }
                    break;
                // CustomFields back to ALL resets every category that selects it as a
                // prerequisite: business processes, retention, workflows and forms builder.
                case WorkspaceCloningOptionType.CustomFields:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.ALL)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.CaseManagementBusinessProcesses, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.RetentionPolicy, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Workflows, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.FormsBuilder, selection); 
                    }
                    break;
                case WorkspaceCloningOptionType.TransformationPolicy:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;

                case WorkspaceCloningOptionType.Q_As_With_Documents:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;

                // Mirrors CaseManagementBusinessProcesses: Selected pulls the same five
                // prerequisites to Selected before setting FormsBuilder itself.
                case WorkspaceCloningOptionType.FormsBuilder:
                    if (selection == WorkspaceCloningOptionSelectionType.Selected)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.CustomFields, selection);
                    }
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
            }
            // Runs for every type, including types the switch does not handle, so even a call that
            // changes nothing marks the object dirty and clears IsContainChanged on the workspace.
            this.MarkDirty();
            Workspace.IsContainChanged = false;
            return response;
        }
        //Method method is to check whether always specific cloning option selected in session  workspace or not  
        public bool HasOptionSelected(WorkspaceCloningOptionType cloningOptionType)
        {
            // Stays false when no entry has the requested type, e.g. the business-process types
            // when the configuration switch is off.
            bool hasOptionSelected = false;
            foreach (WorkspaceCloningOption cloningOption in workspaceCloningOptions)
            {
                if (cloningOption.CloningOptionType == cloningOptionType)
                {
                    // Each matching entry overwrites the result, so with duplicate types the last
                    // one in the list decides.
                    hasOptionSelected = (cloningOption.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Selected) ? true : false;
                }
            }
            return hasOptionSelected;
        }

        /// <summary>
        /// These five helpers pass straight through to the workspace counts;
        /// SetCloningOptionsSelection treats a negative count as "show ALL".
        /// </summary>
        private long GetNumberofUsersSelectedForClone()
        {
            return Workspace.GetNumberofUsersSelectedForClone();
        }

        private long GetNumberofGroupsSelectedForClone()
        {
            return Workspace.GetNumberOfGroupsSelectedForClone();
        }

        private long GetNumberofFolderssSelectedForClone()
        {
            return Workspace.GetNumberOfFoldersSelectedForClone();
        }

        private long GetNumberofDocumentsSelectedForClone()
        {
            return Workspace.GetNumberOfDocumentsSelectedForClone();
        }

        private long GetNumberofBPsSelectedForClone()
        {
            return Workspace.GetNumberOfBPsSelectedForClone();
        }

        #endregion Methods

        #region AbstractBusinessObject

        /// <summary>
        /// The proxy carries only the Id and SourceTemplate; the option list and selections are not
        /// passed on it.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new WorkspaceCloningOptionsProxy(this.Id) { SourceTemplate = SourceTemplate };
        }
        /// <summary>
        /// Copies identity, aggregate status, display name and template, but not the option list,
        /// so the copy rebuilds its options on its first GetCloningOptions call.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            bbUpdatingSelf = true;

            // Running the constructor repeats the template lookup and copies template settings
            // onto the same Workspace again before SourceTemplate is overwritten below.
            var workspaceCloningOptions = new WorkspaceCloningOptions(Workspace)
            {
                Id = Id,
                AggregateStatus = AggregateStatus
            };

            // Display name is copied separately because the object initializer above sets only Id
            // and AggregateStatus.
            workspaceCloningOptions.setDisplayName(getDisplayName());
            workspaceCloningOptions.SourceTemplate = SourceTemplate;

            // bbUpdatingSelf is set only while the copy is built and reset before returning.
            bbUpdatingSelf = false;

            return workspaceCloningOptions;
        }

        /// <summary>
        /// Always reports New, whatever flags aggregateStatus holds.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return getDisplayStatus(); }
        }

        private ChangeStatus getDisplayStatus()
        {
            return ChangeStatus.New;
        }

        /// <summary>
        /// The setter replaces all flags at once, unlike setStatus and removeStatus, which change
        /// single bits.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get { return aggregateStatus; }
            set { aggregateStatus = (ChangeStatus)value; }
        }

        /// <summary>
        /// ORs the flags in only if they are not all present already; e.g. flags 0b0001 plus status
        /// 0b0101 gives 0b0101.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// The hasStatus guard is what makes XOR act as a clear: it runs only when every bit of
        /// status is set, e.g. 0b0111 minus 0b0101 gives 0b0010; if any bit is missing, nothing is
        /// removed, not even the bits that are present.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when every bit of status is set; a zero status is always reported present, and
        /// adding or removing it changes nothing.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Registers the three actions this object answers on top of the base handlers; each
        /// handler below receives the action instance.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(WorkspaceCloningOptionsActionGetCloningOptions), handleGetCloningOptions);
            addHandler(typeof(WorkspaceCloningOptionsActionSetCloningOptions), handleSetCloningOptions);
            addHandler(typeof(WorkspaceCloningOptionsActionSetTemplate), handleSetTemplate);
        }

        /// <summary>
        /// Returns the option array, or null when the action is not of the expected type.
        /// </summary>
        private object handleGetCloningOptions(AbstractAction baseAction)
        {
            Object retVal = null;
            if (baseAction is WorkspaceCloningOptionsActionGetCloningOptions)
            {
                retVal = GetCloningOptions();
            }
            return retVal;
        }

        /// <summary>
        /// Defaults to an Error response, returned unchanged if the action has the wrong type.
        /// </summary>
        private object handleSetCloningOptions(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Error;
            if (baseAction is WorkspaceCloningOptionsActionSetCloningOptions)
            {
                WorkspaceCloningOptionsActionSetCloningOptions action = baseAction as WorkspaceCloningOptionsActionSetCloningOptions;
                retVal = SetCloningOption(action.CloningOptionType, action.Selection);
            }
            return retVal;
        }

        /// <summary>
        /// Starts as Error, which is returned when the action is not a set-template action.
        /// </summary>
        private object handleSetTemplate(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Error;
            WorkspaceCloningOptionsActionSetTemplate action = baseAction as WorkspaceCloningOptionsActionSetTemplate;
            if (action != null)
            {
                // The action carries only a reference to the template; the real object is looked
                // up by Id, and a lookup that does not give an IWorkspaceTemplate becomes null,
                // for which SetTemplate returns Success without changing anything.
                IWorkspaceTemplate templateObject = ObjectRegistry.getInstance().find(action.SourceWorkspaceTemplate.Id) as IWorkspaceTemplate;
                retVal = SetTemplate(templateObject);
            }
            return retVal;
        }
        #endregion
    }
}
