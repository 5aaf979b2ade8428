/*
 * Binds the group-processing settings of a ProcessingOptions config object, fetched from the main
 * presenter, to a view. The constructor copies six settings into the view, subscribes to the
 * view's delete-group toggle and hides the reconciliation options when the main presenter's
 * adapter type is Process. While the user edits, OnDeleteGroupChanged keeps the three per-type
 * removal flags in step with the remove-empty flag. SaveChanges copies the values back in the same
 * order, logging each one, and strips blank attribute values from the reconciliation settings
 * before storing them.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Summary description for GroupProcOptionsPresenter.
    /// </summary>
    public class GroupProcOptionsPresenter : BaseConfigPresenter
    {
        /// <summary>
        /// Every member casts m_configOption to IProcessingOptions and m_view to
        /// IGroupProcOptionsView, so a config object or view of another type makes these casts
        /// throw InvalidCastException.
        /// </summary>
        public GroupProcOptionsPresenter(IGroupProcOptionsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // m_configOption must be set here, before any of the view assignments below read from
            // it.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ProcessingOptions));

            ((IGroupProcOptionsView)m_view).CreateGroups = ((IProcessingOptions)m_configOption).CreateGroupsOption;
            ((IGroupProcOptionsView)m_view).RemoveEmptyGroups = ((IProcessingOptions)m_configOption).DeleteGroupOption;
            ((IGroupProcOptionsView)m_view).RemoveWorkspaceGroups = ((IProcessingOptions)m_configOption).WorkspaceGroup;
            ((IGroupProcOptionsView)m_view).RemoveBuyerGroups = ((IProcessingOptions)m_configOption).BuyerGroup;
            ((IGroupProcOptionsView)m_view).RemoveCollabGroups = ((IProcessingOptions)m_configOption).CollaborationGroup;
            ((IGroupProcOptionsView)m_view).GroupReconcileSettings = ((IProcessingOptions)m_configOption).GroupReconcileSettings;

            ((IGroupProcOptionsView)m_view).DeleteGroupChanged += new EventHandler<EventArgs>(OnDeleteGroupChanged);
            // Only the reconciliation section is hidden for Process adapters. Its
            // GroupReconcileSettings value was still copied into the view above and is still
            // written back by SaveChanges.
            if (this.m_mainOptPresenter.AdapterType == AdapterType.Process)
                ((IGroupProcOptionsView)m_view).ShowGroupReconciliationOptions = false;
        }

        /// <summary>
        /// Replaces each attribute's AttributeValues with a new list that keeps only the non-null,
        /// non-empty strings. For example, {"A", "", null, "B"} becomes {"A", "B"}. A null or empty
        /// attributeList is left untouched. AttributeValues itself must be non-null because FindAll
        /// is called on it directly.
        /// </summary>
        private void RemoveEmptyAttributes(List<GroupReconciliationAttribute> attributeList)
        {
            if (attributeList != null && attributeList.Count > 0)
            {
                // The loop changes a property on each attribute and not attributeList itself, so
                // enumerating while assigning is allowed.
                foreach (GroupReconciliationAttribute attribute in attributeList)
                {
                    attribute.AttributeValues = attribute.AttributeValues.FindAll(item => !string.IsNullOrEmpty(item));
                }
            }
        }

        /// <summary>
        /// Save any changes that were made for the view
        /// </summary>
        public override void SaveChanges()
        {
            ((IProcessingOptions)m_configOption).CreateGroupsOption = ((IGroupProcOptionsView)m_view).CreateGroups;
            // Each log line reads the value back from the option after assigning it, so it shows
            // what the option holds after its setter has run.
            ILCLogging.HandleLogging("Create Groups Option:" + ((IProcessingOptions)m_configOption).CreateGroupsOption.ToString());

            ((IProcessingOptions)m_configOption).DeleteGroupOption = ((IGroupProcOptionsView)m_view).RemoveEmptyGroups;
            ILCLogging.HandleLogging("Delete Group Option:" + ((IProcessingOptions)m_configOption).DeleteGroupOption.ToString());

            ((IProcessingOptions)m_configOption).WorkspaceGroup = ((IGroupProcOptionsView)m_view).RemoveWorkspaceGroups;
            ILCLogging.HandleLogging("Workspace Group:" + ((IProcessingOptions)m_configOption).WorkspaceGroup.ToString());

            ((IProcessingOptions)m_configOption).BuyerGroup = ((IGroupProcOptionsView)m_view).RemoveBuyerGroups;
            ILCLogging.HandleLogging("Buyer Group:" + ((IProcessingOptions)m_configOption).BuyerGroup.ToString());

            ((IProcessingOptions)m_configOption).CollaborationGroup = ((IGroupProcOptionsView)m_view).RemoveCollabGroups;
            ILCLogging.HandleLogging("Collaboration Group:" + ((IProcessingOptions)m_configOption).CollaborationGroup.ToString());

            // Cleanup runs on the view's settings object before it is assigned to the option, so
            // the stored settings never carry the blank values. A null GroupReconcileSettings from
            // the view skips the cleanup.
            if (((IGroupProcOptionsView)m_view).GroupReconcileSettings != null)
                RemoveEmptyAttributes(((IGroupProcOptionsView)m_view).GroupReconcileSettings.GroupAttributes);
            // The cleanup above edits the view's own settings object, so the view sees the
            // filtered values too.
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options with Group Reconcile Settings Start:");
            ((IProcessingOptions)m_configOption).GroupReconcileSettings = ((IGroupProcOptionsView)m_view).GroupReconcileSettings;
            // When the view supplied null settings, the option is set to null and only the start
            // and end lines are logged.
            if (((IProcessingOptions)m_configOption).GroupReconcileSettings != null)
            {
                // The labels are joined without separators, giving text such as
                // "...Count=3GroupReconcileSettings.IsBuyer=True...".
                ILCLogging.HandleLogging(
                  "Group Reconcile Settings:" +
                  "GroupReconcileSettings.Count=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.Count +
                  "GroupReconcileSettings.IsBuyer=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.IsBuyer.ToString() +
                  "GroupReconcileSettings.IsCollaboration=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.IsCollaboration.ToString() +
                  "GroupReconcileSettings.IsWorkspace=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.IsWorkspace.ToString() +
                  "GroupReconcileSettings.ReconcileType=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.ReconcileType.ToString() +
                  "GroupReconcileSettings.RemoveUsersFromExchange=" +
                  ((IProcessingOptions)m_configOption).GroupReconcileSettings.RemoveUsersFromExchange.ToString());
            }
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options with Group Reconcile Settings End:");
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options End:");

        }

        /// <summary>
        /// When remove-empty is cleared, all three type flags are cleared. When it is set and none
        /// of the three is checked, all three are turned on. When at least one is already checked,
        /// the user's choice is kept. For example, with only Workspace checked, turning
        /// remove-empty on leaves Buyer and Collaboration off.
        /// </summary>
        private void OnDeleteGroupChanged(object sender, EventArgs e)
        {
            if (!((IGroupProcOptionsView)m_view).RemoveEmptyGroups)
            {
                ((IGroupProcOptionsView)m_view).RemoveWorkspaceGroups = false;
                ((IGroupProcOptionsView)m_view).RemoveBuyerGroups = false;
                ((IGroupProcOptionsView)m_view).RemoveCollabGroups = false;
            }
            else
            {
                // If no Group types are checked then default all group types to remove empty.
                if (!((IGroupProcOptionsView)m_view).RemoveWorkspaceGroups &&
                !((IGroupProcOptionsView)m_view).RemoveBuyerGroups &&
                !((IGroupProcOptionsView)m_view).RemoveCollabGroups)
                {
                    ((IGroupProcOptionsView)m_view).RemoveWorkspaceGroups = true;
                    ((IGroupProcOptionsView)m_view).RemoveBuyerGroups = true;
                    ((IGroupProcOptionsView)m_view).RemoveCollabGroups = true;
                }
            }
        }
    }
}
