/*
 * Holds the per-category choices for cloning a workspace from a template and serves them through
 * three remote actions. The constructor finds the workspace's clone template among the user's
 * cloneable templates. The first GetCloningOptions call with a template set builds nineteen
 * entries from the template and workspace settings; later calls only refresh their selection text
 * and errors. SetCloningOption switches a category between Full and Partial and carries the change
 * to related categories. SetTemplate swaps the template and empties the list so the next
 * GetCloningOptions rebuilds it. Until that first build, a SetCloningOption call finds no entries
 * and changes no selection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Protocol.Remoting.Proxy.WorkspaceClone;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using System.Security.Cryptography.X509Certificates;
using System.Resources;
using System.Data;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;
using System.IO;
using Lanvivio.Platform.ObjectImpl;
using System.Diagnostics.Eventing.Reader;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.ObjectImpl.WorkspaceClone
{
    /// <summary>
    /// Business object that owns the cloning option list for one workspace, together with the
    /// source template and a flag-style change status.
    /// </summary>
    [Serializable()]
    public class WorkspaceCloningOptions : AbstractBusinessObject, IWorkspaceCloningOptions
    {

        /// <summary>
        /// Template the workspace is cloned from; null when the constructor finds no match and
        /// SetTemplate has not supplied one, in which case GetCloningOptions returns the list
        /// without building it.
        /// </summary>
        private IWorkspaceTemplate sourceTemplate;
        /// <summary>
        /// Bit flags combined by setStatus and removeStatus; copied into clones through
        /// AggregateStatus.
        /// </summary>
        private ChangeStatus aggregateStatus;
        /// <summary>
        /// Starts empty and is filled in a fixed order by GetCloningOptions; SetTemplate clears it,
        /// so its contents always belong to the current SourceTemplate.
        /// </summary>
        private List<WorkspaceCloningOption> workspaceCloningOptions = new List<WorkspaceCloningOption>();
        /// <summary>
        /// Searches the current user's cloneable templates for the one whose id equals
        /// workspace.CloneWorkspaceTemplateId. With no match, Array.Find returns null, so
        /// SourceTemplate stays null and the workspace's clone settings are left as they were. With
        /// a match, the template details are loaded first so the settings copied onto the workspace
        /// are filled in.
        /// </summary>
        public WorkspaceCloningOptions(AbstractWorkspace workspace) : base(workspace)
        {
            WorkspaceTemplate routerTemplate = Array.Find(Context.currentContext.User.GetCloneableWorkspaceTemplates(workspace) as WorkspaceTemplate[],
                                wsTemplate => wsTemplate.WorkspaceTemplateId == workspace.CloneWorkspaceTemplateId);
            this.SourceTemplate = routerTemplate;
            if (routerTemplate != null)
            {
                routerTemplate.GetTemplateDetails();
                workspace.CloneWorkspaceTemplateSettings = routerTemplate.TemplateSettings;
            }
        }
        public IWorkspaceTemplate SourceTemplate
        {
            get
            {
                return sourceTemplate;
            }
            set
            {
                sourceTemplate = value;
            }
        }
        /// <summary>
        /// Returns the live list rather than a copy, so changes made by a caller show up in this
        /// object's later results.
        /// </summary>
        public List<WorkspaceCloningOption> WorkspaceCloningOptionList
        {
            get
            {
                return workspaceCloningOptions;
            }
        }
        /// <summary>
        /// Returns a new array on each call, but its entries are the same objects the list holds,
        /// so edits to them reach this object. An empty list with a template set means the first
        /// call, so every entry is built with Full selection. Later calls run
        /// SetCloningOptionsSelection instead, which keeps the user's Full or Partial choices. With
        /// no template, nothing is built or refreshed and the list is returned as it stands,
        /// possibly empty.
        /// </summary>
        public WorkspaceCloningOption[] GetCloningOptions()
        {
            if (SourceTemplate != null)
            {
                if (workspaceCloningOptions.Count == 0)
                {
                    // Called before any entry is built, so the checks below read the workspace's
                    // exchange settings and the template's details after both have been loaded.
                    Workspace.LoadExchangeSettings();
                    ((SourceTemplate as WorkspaceTemplate)).GetTemplateDetails();
                    #region  Cloning User
                    // Users comes first, and every entry starts at Full showing the localized ALL
                    // text; only the applicability checks below change that.
                    WorkspaceCloningOption wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Users;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    // An error is flagged only when the source template is not the workspace's own
                    // template and at least one cloneable user is marked for cloning. Cloning from
                    // the workspace's own template never flags users.
                    if (SourceTemplate.WorkspaceTemplateId != Workspace.WorkspaceTemplateId && HasCloneUsersWithoutRoelAssigned())
                    {
                        wsCloningOptions.HasError = true;
                        wsCloningOptions.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Group
                    // Groups uses the same rule as Users, with HasCloneGroupsWithoutTypeAssigned
                    // as the check.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Groups;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    if (SourceTemplate.WorkspaceTemplateId != Workspace.WorkspaceTemplateId && HasCloneGroupsWithoutTypeAssigned())
                    {
                        wsCloningOptions.HasError = true;
                        wsCloningOptions.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Folder
                    // Folders has no condition and is always applicable at first build.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Folders;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Level1 Rights
                    // Level1Rights applies only when folder permissioning is on in both the
                    // template and the workspace. If either is off, it becomes inapplicable and
                    // shows the NotSupported text while its selection type stays Full.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Level1Rights;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    if (SourceTemplate.TemplateSettings.FolderPermissioningEnabled && Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Document
                    // Documents and ILViewerSettings have no condition and always start applicable
                    // with ALL.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Documents;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion                    

                    #region  Cloning View
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.ILViewerSettings;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning QA
                    // QnA needs four flags to all be true: QA and collaboration groups, each on
                    // both the template and the workspace. For example, QA on in both but
                    // collaboration groups off in the workspace makes it NotSupported.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.QnA;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    if (SourceTemplate.TemplateSettings.QAEnabled && SourceTemplate.TemplateSettings.CollaborationGroupEnabled
                        && Workspace.WorkspaceSettings.QAEnabled && Workspace.WorkspaceSettings.CollaborationGroupEnabled)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Group Bulk Permissioning
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.GroupBP;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    // Read once here and reused by the GroupBP and BPM checks below. A null status
                    // fails both checks, because a null nullable never equals Draft.
                    CustomFieldStatus? getCustomFieldsStatus = Workspace.GetCustomFieldsStatus();
                    // GroupBP needs the custom fields status to be Draft, workflow on in both the
                    // workspace and the template, and custom fields on in the template. The
                    // workspace's own CustomFieldEnabled is not part of this check.
                    if (getCustomFieldsStatus.HasValue && getCustomFieldsStatus == CustomFieldStatus.Draft
                        && Workspace.WorkspaceSettings.WorkflowEnabled && SourceTemplate.TemplateSettings.WorkflowEnabled
                    && SourceTemplate.TemplateSettings.CustomFieldEnabled)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region Cloning BPM
                    // BPM has the same Draft and custom-field requirements, with BPM flags in
                    // place of workflow flags. It also needs the clone template id to equal the
                    // workspace's own template id, so cloning from any other template makes it
                    // NotSupported.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.BPM;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    if (getCustomFieldsStatus.HasValue && getCustomFieldsStatus == CustomFieldStatus.Draft && Workspace.WorkspaceSettings.BPMEnabled
                        && SourceTemplate.TemplateSettings.BPMEnabled
                        && SourceTemplate.TemplateSettings.CustomFieldEnabled && Workspace.CloneWorkspaceTemplateId == Workspace.WorkspaceTemplateId)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Announcement/ Reminder
                    // AnnouncementorReminder needs workflow to be on in both the workspace and the
                    // template.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.AnnouncementorReminder;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    if (Workspace.WorkspaceSettings.WorkflowEnabled &&
                    SourceTemplate.TemplateSettings.WorkflowEnabled)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning  Naming Rule
                    // Ownership and custom-field flags only have to match between workspace and
                    // template, off or on, while naming rules must be on in both. For example,
                    // ownership off in both, custom fields on in both and naming rules on in both
                    // gives ALL; ownership on in only one gives NotSupported.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.NamingConvention;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    if (Workspace.WorkspaceSettings.DocumentOwnershipEnabled == SourceTemplate.TemplateSettings.DocumentOwnershipEnabled &&
                    Workspace.WorkspaceSettings.CustomFieldEnabled == SourceTemplate.TemplateSettings.CustomFieldEnabled &&
                    Workspace.WorkspaceSettings.NamingRuleEnabled &&
                    SourceTemplate.TemplateSettings.NamingRuleEnabled)
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    else
                    {
                        wsCloningOptions.IsApplicable = false;
                        wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    }
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Custom Field
                    // ExchangeSettingsCustomFields, BannerMessage and UserAccessLogging are always
                    // applicable at first build.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.ExchangeSettingsCustomFields;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning Banner Message
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.BannerMessage;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning User Access Logging
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.UserAccessLogging;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Cloning File Usage Logging
                    // This entry and the four after it (Plugin, AlertConfigurationOptions, ECM,
                    // Exchange) are always built as inapplicable with the NotSupported text,
                    // whatever the settings.
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.ActivityHistory;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.IsApplicable = false;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Clone Configuration
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Plugin;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.IsApplicable = false;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region Clone Custom Notifications
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.AlertConfigurationOptions;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.IsApplicable = false;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Clone ECM Details
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.ECM;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.IsApplicable = false;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion

                    #region  Clone Exchange Settings
                    wsCloningOptions = new WorkspaceCloningOption();
                    wsCloningOptions.CloningOptionType = WorkspaceCloningOptionType.Exchange;
                    wsCloningOptions.CloningOptionSelectionType = WorkspaceCloningOptionSelectionType.Full;
                    wsCloningOptions.IsApplicable = false;
                    wsCloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                    workspaceCloningOptions.Add(wsCloningOptions);
                    #endregion
                }
                else
                {
                    // The list already exists, so only the display text and errors are refreshed;
                    // the Full or Partial choices set through SetCloningOption are kept.
                    SetCloningOptionsSelection();
                }
            }
            return workspaceCloningOptions.ToArray();
        }
        /// <summary>
        /// Rebuilds the display text for the countable categories from the workspace's current
        /// counts. A Partial entry with a count of zero or more shows the count, two spaces, then
        /// the localized Selected text: Partial Groups with 3 selected shows "3  " followed by that
        /// text. Full, or a negative count, shows ALL. Types without a case here keep whatever text
        /// the first build gave them.
        /// </summary>
        private void SetCloningOptionsSelection()
        {
            foreach (WorkspaceCloningOption cloningOptions in workspaceCloningOptions)
            {
                switch (cloningOptions.CloningOptionType)
                {
                    case WorkspaceCloningOptionType.Groups:
                        {
                            long numberOfGroups = GetNumberofGroupsSelectedForClone();
                            if (numberOfGroups >= 0 && cloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                                cloningOptions.CloneOptionsSelection = numberOfGroups + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            else
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                            // The error is cleared before the check so it does not stick once the
                            // cause is gone; the condition matches the one used at first build.
                            cloningOptions.HasError = false;
                            cloningOptions.ErrorCode = string.Empty;
                            if (SourceTemplate.WorkspaceTemplateId != Workspace.WorkspaceTemplateId && HasCloneGroupsWithoutTypeAssigned())
                            {
                                cloningOptions.HasError = true;
                                cloningOptions.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                            }
                        }
                        break;
                    case WorkspaceCloningOptionType.Users:
                        {
                            long numberOfUsers = GetNumberofUsersSelectedForClone();
                            if (numberOfUsers >= 0 && cloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                                cloningOptions.CloneOptionsSelection = numberOfUsers + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            else
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                            cloningOptions.HasError = false;
                            cloningOptions.ErrorCode = string.Empty;
                            if (SourceTemplate.WorkspaceTemplateId != Workspace.WorkspaceTemplateId && HasCloneUsersWithoutRoelAssigned())
                            {
                                cloningOptions.HasError = true;
                                cloningOptions.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                            }
                        }
                        break;
                    case WorkspaceCloningOptionType.Documents:
                        {
                            long numberOfDocs = GetNumberofDocumentsSelectedForClone();
                            if (numberOfDocs >= 0 && cloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                                cloningOptions.CloneOptionsSelection = numberOfDocs + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            else
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        break;

                    case WorkspaceCloningOptionType.Folders:
                        {
                            long numberOfFolders = GetNumberofFolderssSelectedForClone();
                            if (numberOfFolders >= 0 && cloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                                cloningOptions.CloneOptionsSelection = numberOfFolders + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            else
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        break;
                    // GroupBP is refreshed only while it is applicable, so an entry built as
                    // NotSupported keeps that text.
                    case WorkspaceCloningOptionType.GroupBP:
                        if (cloningOptions.IsApplicable)
                        {
                            long numberOfBPs = GetNumberofBPsSelectedForClone();
                            if (numberOfBPs >= 0 && cloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial)
                                cloningOptions.CloneOptionsSelection = numberOfBPs + "  " + ILResources.GetString("WorkspaceCloningOptionSelection_Selected");
                            else
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                        }
                        break;
                    // The BPM state is recomputed only when the Draft, BPM and custom-field
                    // conditions hold, and then only the template-id comparison decides. If those
                    // conditions fail, IsApplicable and the text from the last computation are
                    // left untouched.
                    case WorkspaceCloningOptionType.BPM:
                        CustomFieldStatus? getCustomFieldsStatus = Workspace.GetCustomFieldsStatus();
                        if (getCustomFieldsStatus.HasValue && getCustomFieldsStatus == CustomFieldStatus.Draft && Workspace.WorkspaceSettings.BPMEnabled && (SourceTemplate.TemplateSettings.BPMEnabled) &&
                            (SourceTemplate.TemplateSettings.CustomFieldEnabled))
                        {
                            if (Workspace.CloneWorkspaceTemplateId != Workspace.WorkspaceTemplateId)
                            {
                                cloningOptions.IsApplicable = false;
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_NotSupported");
                            }
                            else
                            {
                                cloningOptions.IsApplicable = true;
                                cloningOptions.CloneOptionsSelection = ILResources.GetString("WorkspaceCloningOptionSelection_ALL");
                            }
                        }
                        break;


                }
            }
        }
        /// <summary>
        /// Sets the selection on every entry of the given type, and then on each entry's editable
        /// flag. Before the list is built, or for a type it does not contain, nothing changes. It
        /// never cascades, so the ordering of calls in SetCloningOption does not affect the result.
        /// </summary>
        private void SetCloningOptionValue(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            foreach (WorkspaceCloningOption wsCloningOptions in workspaceCloningOptions)
            {
                if (wsCloningOptions.CloningOptionType == cloningOptionType)
                {
                    wsCloningOptions.CloningOptionSelectionType = selection;
                }
            }
            SetEditable(cloningOptionType, selection);
        }
        /// <summary>
        /// Only Groups, Users, Folders, Documents and GroupBP have an editable flag managed here:
        /// Partial makes them editable and Full makes them read-only. Any other selection value
        /// leaves the flag alone, and other types are never touched.
        /// </summary>
        private void SetEditable(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            if (cloningOptionType == WorkspaceCloningOptionType.Groups || cloningOptionType == WorkspaceCloningOptionType.Users ||
                cloningOptionType == WorkspaceCloningOptionType.Folders || cloningOptionType == WorkspaceCloningOptionType.Documents
                || cloningOptionType == WorkspaceCloningOptionType.GroupBP)
            {
                foreach (WorkspaceCloningOption wsCloningOptions in workspaceCloningOptions)
                {
                    if (wsCloningOptions.CloningOptionType == cloningOptionType)
                    {
                        if (selection == WorkspaceCloningOptionSelectionType.Partial)
                        {
                            wsCloningOptions.IsEditable = true;
                        }
                        else if (selection == WorkspaceCloningOptionSelectionType.Full)
                        {
                            wsCloningOptions.IsEditable = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the template the workspace is cloned from.
        /// </summary>
        /// <param name="sourceTemplate"></param>
        /// <returns></returns>
        public WSBResponse SetTemplate(IWorkspaceTemplate sourceTemplate)
        {
            // Starts as Success, which is what a null template or a repeat of the current template
            // returns.
            var setTemplateresponse = new WSBResponse();
            setTemplateresponse.MainResponse = Response.Success;

            if (sourceTemplate != null)
            {
                // Choosing the template already in use returns at once, so the option list, the
                // user choices and the workspace's clone data are kept.
                if (SourceTemplate != null && SourceTemplate.WorkspaceTemplateId == sourceTemplate.WorkspaceTemplateId)
                    return setTemplateresponse;

                SourceTemplate = sourceTemplate;
                // The casts require a WorkspaceTemplate instance; any other IWorkspaceTemplate
                // makes the `as` cast return null and the property access throw.
                Workspace.CloneWorkspaceTemplateId = (sourceTemplate as WorkspaceTemplate).WorkspaceTemplateId;
                (sourceTemplate as WorkspaceTemplate).GetTemplateDetails();
                Workspace.CloneWorkspaceTemplateSettings = (sourceTemplate as WorkspaceTemplate).TemplateSettings;
                // Emptying the list makes the next GetCloningOptions rebuild every entry with Full
                // selection against the new template, which discards earlier Partial choices.
                workspaceCloningOptions.Clear();
                // The user and group clone selections are reset before the checks below, so those
                // checks see the state left by the reset rather than choices made for the previous
                // template.
                Workspace.ResetUsersForCloning();
                Workspace.ResetGroupsForCloning();
                bool setWorkspaceUsers = HasCloneUsersWithoutRoelAssigned();
                bool setWorkspaceGroups = HasCloneGroupsWithoutTypeAssigned();
                // Failure here only reports the error code; the template change and the resets
                // above have already been applied.
                if (setWorkspaceUsers || setWorkspaceGroups)
                {
                    setTemplateresponse.MainResponse = Response.Failure;
                    setTemplateresponse.ErrorCode = "WorkspaceSetCloningTemplate_HasErrors";
                }
                MarkDirty();

            }
            return setTemplateresponse;
        }
        /// <summary>
        /// Returns true when at least one user from the workspace's cloneable users for
        /// SourceTemplate, fetched with the second argument set to true, is marked for cloning.
        /// Roles are not looked at here; a user counts only by being selected.
        /// </summary>
        public bool HasCloneUsersWithoutRoelAssigned()
        {
            bool hasUsersWithoutRole = false;
            IWorkspaceUser[] clonedUserArray = Array.FindAll(Workspace.GetCloneableWorkspaceUsers(SourceTemplate, true), user => user.IsSelectedForClone);
            if (clonedUserArray != null && clonedUserArray.Length > 0)
            {
                hasUsersWithoutRole = true;
            }
            return hasUsersWithoutRole;
        }
        /// <summary>
        /// Works the same way as the user check, for the cloneable groups of SourceTemplate: any
        /// selected group makes it return true.
        /// </summary>
        public bool HasCloneGroupsWithoutTypeAssigned()
        {
            bool hasGroupswithoutType = false;
            IWorkspaceUserGroup[] clonedGroupArray = Array.FindAll(Workspace.GetCloneableWorkspaceGroups(SourceTemplate, true), group => group.IsSelectedForClone);
            if (clonedGroupArray != null && clonedGroupArray.Length > 0)
            {
                hasGroupswithoutType = true;
            }
            return hasGroupswithoutType;
        }
        /// <summary>
        /// Sets one category and carries the change to related ones. Switching to Partial also puts
        /// the categories it depends on into Partial; switching a category others depend on to Full
        /// puts those dependents into Full. For example, QnA Partial puts QnA, Folders, Groups and
        /// Users into Partial and makes the last three editable. Setting Users back to Full
        /// afterwards does not cascade, so QnA stays Partial. Unlisted types change nothing but
        /// still mark the object dirty. It always returns Success.
        /// </summary>
        public WSBResponse SetCloningOption(WorkspaceCloningOptionType cloningOptionType, WorkspaceCloningOptionSelectionType selection)
        {
            var setCloningOptionsresponse = new WSBResponse();
            setCloningOptionsresponse.MainResponse = Response.Success;

            switch (cloningOptionType)
            {
                case WorkspaceCloningOptionType.Users:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.Groups:
                    SetCloningOptionValue(cloningOptionType, selection);
                    // Full Groups also puts Level1Rights and ILViewerSettings into Full, because
                    // both switch Groups to Partial when they themselves are set to Partial.
                    if (selection == WorkspaceCloningOptionSelectionType.Full)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Level1Rights, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.ILViewerSettings, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Documents:
                    SetCloningOptionValue(cloningOptionType, selection);
                    // Partial Documents puts Folders into Partial. The reverse also holds: Full
                    // Folders puts Documents into Full.
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Folders:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Full)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Level1Rights, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.ILViewerSettings, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.GroupBP:
                    // The dependencies are set before GroupBP itself; since SetCloningOptionValue
                    // never cascades, the order gives the same result.
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.ExchangeSettingsCustomFields, selection);
                    }
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                // Workspace and MetadataDocument are not among the entries built by
                // GetCloningOptions, so their own call finds nothing. A Partial MetadataDocument
                // still puts Documents into Partial.
                case WorkspaceCloningOptionType.Workspace:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.MetadataDocument:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.AnnouncementorReminder:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.ExchangeSettingsCustomFields, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.QnA:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.ILViewerSettings:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.Level1Rights:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.NamingConvention:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.ExchangeSettingsCustomFields, selection);
                    }
                    break;
                // Full custom fields puts every category that set it to Partial back into Full
                // (GroupBP, NamingConvention, AnnouncementorReminder and BPM), so no dependent
                // stays Partial while custom fields are Full.
                case WorkspaceCloningOptionType.ExchangeSettingsCustomFields:
                    SetCloningOptionValue(cloningOptionType, selection);
                    if (selection == WorkspaceCloningOptionSelectionType.Full)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.GroupBP, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.NamingConvention, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.AnnouncementorReminder, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.BPM, selection);
                    }
                    break;
                case WorkspaceCloningOptionType.BannerMessage:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.UserAccessLogging:
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
                case WorkspaceCloningOptionType.BPM:
                    if (selection == WorkspaceCloningOptionSelectionType.Partial)
                    {
                        SetCloningOptionValue(WorkspaceCloningOptionType.Users, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Groups, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Folders, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.Documents, selection);
                        SetCloningOptionValue(WorkspaceCloningOptionType.ExchangeSettingsCustomFields, selection);
                    }
                    SetCloningOptionValue(cloningOptionType, selection);
                    break;
            }
            // The object is marked dirty first and the workspace's IsContainChanged flag is
            // cleared afterwards, so a choice made here leaves the flag false whatever MarkDirty
            // did to it.
            MarkDirty();
            Workspace.IsContainChanged = false;
            return setCloningOptionsresponse;
        }
        /// <summary>
        /// True only when an entry of the type exists and its selection is Partial. A missing type
        /// or a Full selection gives false; with duplicate entries, the last one decides.
        /// </summary>
        public bool HasOptionSelected(WorkspaceCloningOptionType cloningOptionType)
        {
            bool isSelected = false;
            foreach (WorkspaceCloningOption wsCloningOptions in workspaceCloningOptions)
            {
                if (wsCloningOptions.CloningOptionType == cloningOptionType)
                {
                    isSelected = (wsCloningOptions.CloningOptionSelectionType == WorkspaceCloningOptionSelectionType.Partial) ? true : false;
                }
            }
            return isSelected;
        }
        /// <summary>
        /// These count helpers all delegate to the workspace; a negative result makes
        /// SetCloningOptionsSelection show ALL instead of a count.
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


        /// <summary>
        /// The proxy carries only the id and the source template; the option list is not passed to
        /// it.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new WorkspaceCloningOptionsProxy(Id) { SourceTemplate = SourceTemplate };
        }

        /// <summary>
        /// The classLoaded flag is true while the copy is built and is reset afterwards. The copy
        /// runs the constructor again, which repeats the template lookup for the same workspace.
        /// SourceTemplate is then overwritten with this object's value, so a template chosen
        /// through SetTemplate carries over. The option list is not copied, so the clone builds
        /// fresh entries on its next GetCloningOptions call.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            classLoaded = true;
            WorkspaceCloningOptions newBusinessObject = new WorkspaceCloningOptions(Workspace)
            {
                Id = Id,
                AggregateStatus = AggregateStatus
            };
            newBusinessObject.setDisplayName(getDisplayName());
            newBusinessObject.SourceTemplate = SourceTemplate;
            classLoaded = false;
            return newBusinessObject;
        }
        public override ValueType DisplayStatus
        {
            get
            {
                return getDisplayStatus();
            }
        }

        /// <summary>
        /// Always returns the ChangeStatus whose numeric value is zero, whatever aggregateStatus
        /// holds.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            var retVal = new ChangeStatus();
            retVal = (ChangeStatus)0;
            return (retVal);
        }

        /// <summary>
        /// The setter unboxes the incoming value, so it must be a boxed ChangeStatus or its
        /// underlying integer type; any other boxed type throws InvalidCastException.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                return this.aggregateStatus;
            }
            set
            {
                this.aggregateStatus = (ChangeStatus)value;
            }
        }
        /// <summary>
        /// Adds the status bits with OR unless all of them are already present. For example, a
        /// current value of 0b01 and a status of 0b10 give 0b11.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
            {
                this.aggregateStatus = this.aggregateStatus | (ChangeStatus)status;
            }
        }

        /// <summary>
        /// XOR clears exactly the given bits only because hasStatus has confirmed that all of them
        /// are set; without that check, XOR would turn on bits that were off. For example, 0b11
        /// with 0b01 removed leaves 0b10, while removing 0b11 from 0b10 does nothing.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
            {
                this.aggregateStatus = this.aggregateStatus ^ (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when every bit of status is set. A zero status is always present, so setStatus
        /// and removeStatus do nothing with it.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return (true);
            }
            return (false);
        }
        protected override void addHandlers()
        {
            
            // The base handlers are registered first, and then each of the three cloning actions
            // is mapped to its handler.
            base.addHandlers();
            addHandler(typeof(WorkspaceCloningOptionsActionGetCloningOptions), handleGetCloningOptions);
            addHandler(typeof(WorkspaceCloningOptionsActionSetCloningOptions), handleSetCloningOptions);
            addHandler(typeof(WorkspaceCloningOptionsActionSetTemplate), handleSetTemplate);
           

        }
        /// <summary>
        /// Returns the options array for a matching action and null for any other action type.
        /// </summary>
        private object handleGetCloningOptions(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction is WorkspaceCloningOptionsActionGetCloningOptions)
            {
                retVal = GetCloningOptions();
            }
            return retVal;
        }
        /// <summary>
        /// Failure is the default and is returned when the action is not a set-options action;
        /// otherwise the result of SetCloningOption is returned, which is always Success.
        /// </summary>
        private object handleSetCloningOptions(AbstractAction baseAction)
        {
            var response = new WSBResponse();
            response.MainResponse = Response.Failure;
            WorkspaceCloningOptionsActionSetCloningOptions actionSetCloningOptions = baseAction as WorkspaceCloningOptionsActionSetCloningOptions;
            if (actionSetCloningOptions != null)
            {
                response = SetCloningOption(actionSetCloningOptions.CloningOptionType, actionSetCloningOptions.Selection);
            }
            return response;
        }
        private object handleSetTemplate(AbstractAction baseAction)
        {
           var response = new WSBResponse();
            response.MainResponse  = Response.Failure; 
            WorkspaceCloningOptionsActionSetTemplate actionSetTemplate = baseAction as WorkspaceCloningOptionsActionSetTemplate;
            if (actionSetTemplate != null)
            {
                // The template object that arrived with the action is replaced by the instance
                // registered under its id. If the lookup gives null or an object that is not an
                // IWorkspaceTemplate, SetTemplate receives null and returns Success without
                // changing anything.
                IWorkspaceTemplate _sourceWorkspaceTemplate = ObjectRegistry.getInstance().find(actionSetTemplate.SourceWorkspaceTemplate.Id) as IWorkspaceTemplate;
                response = SetTemplate(_sourceWorkspaceTemplate);
            }

            return response;
        }
    }
}
