/*
 * Drives a document settings dialog: when the shared launch event fires, it reads the selected
 * objects, picks single-document or bulk mode, fills the view with document and ownership details,
 * and then shows the window. All edits made through the action handler between
 * StartTransactionalActions and the window's return are committed if ShowDocumentSettingWindow
 * returns true, and cancelled otherwise. Each view action is handled by OnViewProcessAction, which
 * applies the change either to the one document or, through the workspace, to the whole selection,
 * and then refreshes the ownership lists. Business objects are bound to UI objects so that view
 * selections can be mapped back with findBusinessObject and findUIObject.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Response = Lanvivio.Common.Response;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{
    public class DocumentSettingsViewPresenter: WorkspacePresenter
    {
        private IDocumentSettingsView view;
        /// <summary>
        /// Comes from the launch arguments through an "as" cast, so a collection that is not a
        /// List&lt;IBusinessObject&gt; becomes null and the launch stops early.
        /// </summary>
        private List<IBusinessObject> selectedObjects;
        /// <summary>
        /// True when more than one object is selected; in that case edits go to workspace calls
        /// that take the whole selection.
        /// </summary>
        private bool bulkMode;
        /// <summary>
        /// Set only on a single-selection launch whose object is an IDocument, and cleared at the
        /// start of each such launch.
        /// </summary>
        private IDocument currentDocumentObject;
        /// <summary>
        /// Re-entrancy guard: a ProcessAction raised while a previous action is still being handled
        /// returns at once.
        /// </summary>
        private bool actionProcessing;
        /// <summary>
        /// Read from the workspace settings at each launch; it controls whether ownership details
        /// are loaded and refreshed.
        /// </summary>
        private bool ownershipEnabled;

        public DocumentSettingsViewPresenter(IDocumentSettingsView view)
            : base(view)
        {
            this.view = view;
            this.view.ProcessAction += OnViewProcessAction;
            // Subscribes to the shared launch event; each time it fires, OnDocumentLaunch opens
            // the dialog.
            CommonData.Instance().LaunchDocumentSettings += OnDocumentLaunch;
        }

        protected override void KeyDownCheck(bool check)
        {
            this.mView.KeyDownCheck = check;
        }

        protected override void ShowBubble(string message, string title)
        {
            mView.ShowInvalidNameMessage(message, title);
        }

        private void OnViewProcessAction(object sender, EventArgs e)
        {
            if (actionProcessing)
            {
                return;
            }
            actionProcessing = true;
            switch (view.CurrentAction)
            {
                case DocumentSettingAction.ValidateRename:
                    // Validation uses the typed name together with the key-down flag that
                    // KeyDownCheck stores on the view.
                    ProcessValidateRename(currentDocumentObject, mView.NewName, mView.KeyDownCheck);
                    break;
                case DocumentSettingAction.Rename:
                    if (currentDocumentObject != null)
                        ProcessRename(currentDocumentObject, mView.NewName);
                    break;
                case DocumentSettingAction.ReplaceDocument:
                    if (!bulkMode && currentDocumentObject != null)
                    {
                        // Replacing the file is allowed only in single mode, and the details are
                        // reloaded afterwards so that the view shows the new attachment's data.
                        currentDocumentObject.UpdateAttachment(mView.SelectedFilePath);
                        if (currentDocumentObject != null)
                            UpdateDocumentDetails(currentDocumentObject);
                    }
                    break;
                case DocumentSettingAction.UpdateEffectiveDate:
                    if (selectedObjects != null)
                        SelectedWorkspace.setDCMSettings(selectedObjects.ToArray(), mView.EffectiveDate, mView.Declaration.HasValue && mView.Declaration.Value == PubsDeclaration.Private ? true : false);
                    break;
                case DocumentSettingAction.UpdateDeclaration:
                    // The declaration changes only when the public/private check on the workspace
                    // returns Success.
                    if (selectedObjects != null && SelectedWorkspace.IsPublicPrivateEnabled() == Response.Success)
                        SelectedWorkspace.SetContentDeclaration(selectedObjects.ToArray(), mView.IsPrivate);
                    break;
                case DocumentSettingAction.UpdateOwnershipType:
                    // The three ownership cases share one rule: a single document is changed
                    // directly, and otherwise the workspace changes every selected object.
                    if (!bulkMode && currentDocumentObject != null)
                    {
                        currentDocumentObject.SetOwnershipType(mView.OwnerShipType);
                    }
                    else if (selectedObjects != null)
                    {
                        SelectedWorkspace.SetDocumentOwnershipType(selectedObjects.ToArray(), mView.OwnerShipType);
                    }
                    break;
                case DocumentSettingAction.UpdateOwingGroup:
                    if (!bulkMode && currentDocumentObject != null)
                    {
                        // findBusinessObject maps the selected UI object back to its bound
                        // business object; if that object is not a group, the "as" cast passes
                        // null.
                        currentDocumentObject.SetOwningGroup(findBusinessObject(mView.SelectedGroup) as IWorkspaceUserGroup);
                    }
                    else if (selectedObjects != null)
                    {
                        SelectedWorkspace.SetDocumentOwnershipGroup(selectedObjects.ToArray(), findBusinessObject(mView.SelectedGroup) as IWorkspaceUserGroup);
                    }
                    break;
                case DocumentSettingAction.UpdateOwingUser:
                    if (!bulkMode && currentDocumentObject != null)
                    {
                        currentDocumentObject.SetOwningUser(findBusinessObject(mView.SelectedUser) as IWorkspaceUser);
                    }
                    else if (selectedObjects != null)
                    {
                        SelectedWorkspace.SetDocumentOwnershipUser(selectedObjects.ToArray(), findBusinessObject(mView.SelectedUser) as IWorkspaceUser);
                    }
                    break;
                default:
                    break;
            }

            // Refresh document ownership detail
            if (ownershipEnabled)
            {
                // Ownership is refreshed after every action, including renames, because the
                // available groups and users depend on the current owner and type.
                if (bulkMode)
                {
                    UpdateDocumentOwnershipDetails(SelectedWorkspace.GetDocumentOwnership(selectedObjects.ToArray()));
                }
                else if (currentDocumentObject != null)
                {
                    UpdateDocumentOwnershipDetails(currentDocumentObject.GetDocumentOwnership());
                }
            }
            actionProcessing = false;
        }

        public IDocumentSettingsView mView
        {
            get { return view; }
        }

        private void OnDocumentLaunch(object sender, SelectedPubEventArgs e)
        {
            // The launch arguments replace the selection each time the dialog opens.
            selectedObjects = e.SelectedObjects as List<IBusinessObject>;
            // When any required piece is missing, the method returns before the transaction starts
            // and before the window is shown.
            if (CurrentUser == null || selectedObjects == null || selectedObjects.Count < 1 || SelectedWorkspace == null)
                return;

            // Apply document ownership from the workspace settings
            global::Lanvivio.Common.BusinessObject.WorkspaceSettings workspaceSettings = SelectedWorkspace.GetWorkspaceSettings();
            // Without workspace settings, ownership is treated as disabled.
            if (workspaceSettings != null)
                ownershipEnabled = workspaceSettings.DocumentOwnershipEnabled;
            else
                ownershipEnabled = false;

            mView.IsArcExchange = SelectedWorkspace.ArcEnabled;
            mView.EnableOwnership = ownershipEnabled;
            mView.EnablePvP = SelectedWorkspace.IsPublicPrivateEnabled() == Response.Success;

            // Always set to true here, whatever the selection.
            mView.IsPrivateUser = true;

            if (selectedObjects.Count == 1)
            {
                bulkMode = false;
                currentDocumentObject = null;
                // Takes the first and only element; if it is not an IDocument, no details are
                // loaded and currentDocumentObject stays null, so the single-document actions do
                // nothing.
                IEnumerator<IBusinessObject> e1 = selectedObjects.GetEnumerator();
                e1.MoveNext();
                var currentObject = e1.Current as IBusinessObject;
                if (currentObject is IDocument)
                {
                    currentDocumentObject = currentObject as IDocument;
                    UpdateDocumentDetails(currentDocumentObject);
                    if (ownershipEnabled && currentDocumentObject != null)
                    {
                        UpdateDocumentOwnershipDetails(currentDocumentObject.GetDocumentOwnership());
                    }
                }
            }
            else
            {
                // In bulk mode the effective date is cleared, since selected documents can each
                // carry a different date.
                mView.BulkSelectionMode = true;
                bulkMode = true;
                // Set effective date to null for bulk mode.
                mView.EffectiveDate = null;
                if (ownershipEnabled)
                {
                    UpdateDocumentOwnershipDetails(SelectedWorkspace.GetDocumentOwnership(selectedObjects.ToArray()));
                }
            }

            // Opens the transaction that the edits made by the action handler belong to while the
            // window is shown.
            CurrentUser.StartTransactionalActions();

            // A true result commits those edits; any other result cancels all of them together.
            if (view.ShowDocumentSettingWindow())
            {
                CurrentUser.CommitTransactionalActions();
            }
            else
            {
                CurrentUser.CancelTransactionalActions();
            }
        }

        /// <summary>
        /// Copies one document's properties into the view and switches the view out of bulk mode; a
        /// null document leaves the view unchanged.
        /// </summary>
        private void UpdateDocumentDetails(IDocument currentDocument)
        {
            if (currentDocument == null) return;

            mView.BulkSelectionMode = false;
            mView.ShowIndexNumber = currentDocument.Indexer.IsIndexed;
            mView.IndexNumber = currentDocument.Indexer.Index;
            mView.DocumentTitle = currentDocument.getName();
            mView.DocumentFormat = currentDocument.DisplayType;
            mView.DocumentSize = FileSizeFormatter.GetFormattedFileSize(currentDocument.Size);

            // The effective-date field is enabled only when the workspace check returns Success.
            mView.EnableEffectiveDate = SelectedWorkspace.IsEffectiveDateEnabled() == Response.Success;
            mView.Declaration = currentDocument.IsPrivate ? PubsDeclaration.Private : PubsDeclaration.Public;
            mView.IsPrivate = currentDocument.IsPrivate;
            mView.EffectiveDate = currentDocument.EffectiveDate;

            // Replacing a document is enabled only when the workspace has ArcEnabled set.
            mView.EnableReplace = SelectedWorkspace.ArcEnabled;
        }

        /// <summary>
        /// The group list is filtered by the current owning user and ownership type, and the user
        /// list by the owning group and type. The lists are rebuilt first so that findUIObject
        /// resolves the current owners to the freshly bound UI objects that now populate the view.
        /// </summary>
        private void UpdateDocumentOwnershipDetails(DocumentOwnership currentOwnershipDetails)
        {
            UpdateOwningGroups(SelectedWorkspace.GetAvailableOwningGroups(currentOwnershipDetails.OwningUser, currentOwnershipDetails.OwnershipType), SelectedWorkspace);
            UpdateOwningUsers(SelectedWorkspace.GetAvailableOwningUsers(currentOwnershipDetails.OwningGroup, currentOwnershipDetails.OwnershipType), SelectedWorkspace);
            mView.SelectedGroup = findUIObject(currentOwnershipDetails.OwningGroup) as GroupUIObject;
            mView.SelectedUser = findUIObject(currentOwnershipDetails.OwningUser) as UserUIObject;
            mView.OwnerShipType = currentOwnershipDetails.OwnershipType;
        }

        private void UpdateOwningGroups(IBusinessObject[] currentWorkspaceGroups,IWorkspace workspace)
        {
            mView.AvailableGroupList = this.GetGroupUIObjectList(currentWorkspaceGroups,workspace);
        }

        private void UpdateOwningUsers(IWorkspaceUser[] currentWorkspaceUsers, IWorkspace workspace)
        {
            mView.AvailableUserList = this.GetUserUIObjectList(currentWorkspaceUsers, workspace);
        }

        /// <summary>
        /// Builds user entries whose second text reads "name, organization, phone, email", skipping
        /// null users, users without details and users marked Deleted. A null or empty input gives
        /// an empty array.
        /// </summary>
        private UserUIObject[] GetUserUIObjectList(IWorkspaceUser[] currentWorkspaceUsers, IWorkspace workspace)
        {
            List<UserUIObject> users = new List<UserUIObject>();

            if (workspace != null && currentWorkspaceUsers != null && currentWorkspaceUsers.Length > 0)
            {
                foreach (IWorkspaceUser wsUser in currentWorkspaceUsers)
                {
                    if (wsUser == null || wsUser.UserDetails == null ||
                        (ChangeStatus)wsUser.DisplayStatus == ChangeStatus.Deleted)
                        continue;
                    var userDetailsObject = new UserUIObject(wsUser.UserDetails.DisplayName, string.Format("{0}, {1}, {2}, {3}", wsUser.UserDetails.DisplayName, wsUser.UserDetails.Organization, wsUser.UserDetails.Phone, wsUser.UserDetails.EmailId));
                    // Rebind the business object to its UI object
                    unbind(wsUser);
                    bind(userDetailsObject, wsUser);

                    users.Add(userDetailsObject);
                }
            }

            return users.ToArray();
        }

        /// <summary>
        /// Builds group entries in the same way as the user list, labelling each one with its name
        /// and the resource string for its group type.
        /// </summary>
        private GroupUIObject[] GetGroupUIObjectList(IBusinessObject[] currentWorkspaceGroups, IWorkspace workspace)
        {
            List<GroupUIObject> groups = new List<GroupUIObject>();

            if (workspace != null && currentWorkspaceGroups != null && currentWorkspaceGroups.Length > 0)
            {
                // The foreach casts each element to IWorkspaceUserGroup, so an element of any
                // other non-null type throws InvalidCastException.
                foreach (IWorkspaceUserGroup wsGroup in currentWorkspaceGroups)
                {
                    if (wsGroup == null || wsGroup.GroupDetails == null ||
                        (ChangeStatus)wsGroup.DisplayStatus == ChangeStatus.Deleted)
                        continue;
                    var groupDetailsObject = new GroupUIObject(wsGroup.GroupDetails.GroupName, Lanvivio.Common.ILResources.ILResources.GetEnumString(wsGroup.GroupDetails.GroupType));
                    // Rebind the business object to its UI object
                    unbind(wsGroup);
                    bind(groupDetailsObject, wsGroup);

                    groups.Add(groupDetailsObject);
                }
            }

            return groups.ToArray();
        }
    }
}
