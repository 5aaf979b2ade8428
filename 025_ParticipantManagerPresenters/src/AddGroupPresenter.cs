using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Workspace = Lanvivio.Common.BusinessObject.Interface.IWorkspace;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using P = Lanvivio.Common.Protocol;
using ILResources = Lanvivio.Common.ILResources;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// AddGroupPresenter - used for add group and edit group
    /// </summary>
    public class AddGroupPresenter
    {
        //the view object, like the Add group UI
        private IAddGroup m_view;
        //current workspace
        private IWorkspace m_workspace;
        //current group while in edit mode
        private IWorkspaceUserGroup m_group;

        /// <summary>
        /// Constructor used for add group
        /// </summary>
        /// <param name="view"></param>
        public AddGroupPresenter(IAddGroup view, IUIWorkspace workspace)
        {
            // The workspace is read here before any null check, so a null workspace argument
            // throws at this line; the later null check on m_workspace never sees null.
            m_view = view;
            m_workspace = workspace.Workspace;
            m_view.AddGroup += new EventHandler<AllowCancelEventArg>(OnAddGroup);
            m_view.BrowseFolder += new EventHandler<EventArgs>(OnItemBrowseFolderRequested);
            // The list order sets the order of the type choices in the view, with the participant
            // group always first and the optional types only when their workspace feature is on.
            List<string> types = new List<string>();
            // types.add(Participant Group)
            types.Add(ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.WORKSPACE));
            //types.add(Buyer Group) if buyer feature enabled
            if (m_workspace.BuyerGroupEnabled)
            {
                types.Add(ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.BUYER));
            }
            //types.add(Colaboration Group) if Collboration feature enabled
            if (m_workspace.CollaborationGroupEnabled)
            {
                types.Add(ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.COLLABORATION));
            }
            // Types must be set before Type so the default selection names an entry already in the
            // list.
            m_view.Types = types.ToArray();
            //Enabled the default type
            m_view.Type = convertWorkspaceTypeToUIType(WorkspaceUserGroupType.WORKSPACE);

            if(m_workspace != null)
                m_view.ShowDefaultFolderPath = m_workspace.ArcEnabled;
            else
                m_view.ShowDefaultFolderPath = false;
        }

        /// <summary>
        /// Constructor used for edit group
        /// </summary>
        /// <param name="view"></param>
        /// <param name="group"></param>
        public AddGroupPresenter(IAddGroup view, IUIWorkspace workspace, IUIWorkspaceUserGroup group)
            :this(view, workspace)
        {
            // A null group leaves m_group null, so OnAddGroup treats the dialog as an add and runs
            // the duplicate-name check.
            if (group != null)
            {
                m_group = group.Group;

                WorkspaceGroupDetails details = m_group.GroupDetails;
                if(details != null)
                {
                    m_view.GroupName = details.GroupName;
                    m_view.Note = details.GroupNote;
                    m_view.Type = convertWorkspaceTypeToUIType(details.GroupType);
                    m_view.DefaultFolderPath = details.DefaultFolderPath;
                    m_view.DefaultFolderType = details.DefaultFolderType;
                }
                
                // switch to edit mode unless the group is newly added
                if((ChangeStatus)m_group.DisplayStatus != ChangeStatus.Added)
                {
                    m_view.EditMode();
                }
            }
            // This repeats the constructor chained above, so the result is the same whether or not
            // a group was given.
            if (m_workspace != null)
                m_view.ShowDefaultFolderPath = m_workspace.ArcEnabled;
            else
                m_view.ShowDefaultFolderPath = false;
        }
        
        /// <summary>
        /// Convert the User/Buyer/Collabaration Group back to
        /// Lanvivio.Common.WorkspaceUserGroupType 
        /// </summary>
        /// <param name="wrkspcType"></param>
        /// <returns></returns>
        private WorkspaceUserGroupType convertUITypeToWorkspaceType(string wrkspcType)
        {
            // Matching is done on the localized display strings, so it only works while they are
            // distinct and come from the same resources used to fill the view; any unknown string
            // falls back to USER_GROUP.
            if (wrkspcType == ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.COLLABORATION))
            {
                return WorkspaceUserGroupType.COLLABORATION;
            }
            else if (wrkspcType == ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.BUYER))
            {
                return WorkspaceUserGroupType.BUYER;
            }
            else
            {
                return WorkspaceUserGroupType.WORKSPACE;
            }
        }

        /// <summary>
        /// Convert the Lanvivio.Common.WorkspaceUserGroupType to
        /// string, so it can be used in View.Group.Display()
        /// </summary>
        /// <param name="wrkspcType"></param>
        /// <returns></returns>
        private string convertWorkspaceTypeToUIType(
            WorkspaceUserGroupType wrkspcType)
        {
            // Every value other than buyer or collaboration shows as the participant group,
            // mirroring the fallback in convertUITypeToWorkspaceType.
            switch (wrkspcType)
            {
                case WorkspaceUserGroupType.BUYER:
                    return ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.BUYER);
                case WorkspaceUserGroupType.COLLABORATION:
                    return ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.COLLABORATION);
                default: 
                    return ILResources.ILResources.GetEnumString(WorkspaceUserGroupType.WORKSPACE);
            }
        }

        /// <summary>
        /// Add or update group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddGroup(object sender, AllowCancelEventArg e)
        {
            if (m_workspace != null)
            {
                // Check whether group name already exists
                if (m_group == null)
                {
                    IWorkspaceUserGroup[] groupList = m_workspace.GetWorkspaceGroups(false);
                    if (groupList != null)
                    {
                        foreach (IWorkspaceUserGroup group in groupList)
                        {
                            if (group != null)
                            {
                                WorkspaceGroupDetails groupInfo = group.GroupDetails;
                                // The comparison ignores case, so "Deal Team" and "deal team"
                                // count as duplicates; a group with null details is skipped.
                                if (groupInfo != null &&
                                    string.Compare(
                                        groupInfo.GroupName,
                                        m_view.GroupName,
                                        true) == 0)
                                {
                                    // show dup group name msg, and cancel adding
                                    m_view.ShowDupMessage();
                                    // Cancel tells the view to keep the dialog open; returning
                                    // here means nothing is created and the fields are not reset.
                                    e.Cancel = true;
                                    return;
                                }
                            }
                        }
                    }
                }
                // verification passed, create the group details
                WorkspaceGroupDetails details =
                    new WorkspaceGroupDetails();
                details.GroupName = m_view.GroupName;
                details.GroupNote = m_view.Note;
                details.GroupType = convertUITypeToWorkspaceType(
                    m_view.Type);
                details.DefaultFolderPath = m_view.DefaultFolderPath;
                details.DefaultFolderType = m_view.DefaultFolderType;
                // if m_group == null, it is add mode, else is edit mode
                if (m_group == null)
                {
                    // add mode, call workspace.AddGroup
                    IWorkspaceUserGroup group = 
                        m_workspace.AddWorkspaceGroup(details);
                    // The custom-field prompt needs the new group to be the current selection, so
                    // UpdateSelections comes before ShowApplyCustomFieldsView.
                    if (ShowGroupCustomFields(m_workspace) && group != null)
                    {
                        CommonData.Instance().UpdateSelections(
                                new List<IBusinessObject>() {  group },
                                null, UserGesture.NoPopView);
                        // Notifying the view with mode and object to prepare the UI
                        CommonData.Instance().ShowApplyCustomFieldsView(this, new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.PostItemCreation, 
                                        CustomFieldType.Group));
                    }
                    P.Remoting.AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.SelectionMade, new Dictionary<string, object>{
                        {"Feature", "Add Group"} ,
                        {"Exchange ID",m_workspace.WorkSpaceID} });

                }
                else
                {
                    // call m_Group.Update to change group name and note

                    m_group.Update(details);
                    P.Remoting.AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.SelectionMade, new Dictionary<string, object>{
                        {"Feature", "Update Group"} ,
                        {"Exchange ID",m_workspace.WorkSpaceID} });
                               
                }
                // reset to default
                m_view.GroupName = string.Empty;
                m_view.Note = string.Empty;
                m_view.Type = convertWorkspaceTypeToUIType(WorkspaceUserGroupType.WORKSPACE);
            }
        }


        /// <summary>
        /// Returns true only when there is a user and a workspace, custom fields are on, at least
        /// one active published user-type field exists, and the user's preferences exist and have
        /// not opted out; a null preference object counts as opted out.
        /// </summary>
        protected static bool ShowGroupCustomFields(IWorkspace workspace)
        {
            IUser user = P.Remoting.AbstractController.m_instance.User;

            if (user == null || workspace == null || !workspace.IsCustomFieldEnabled)
            {
                return false;
            }

            // Check if there are active Group custom fields to display
            ICustomField[] userCustomFields = workspace.GetActivePublishedCustomFields(CustomFieldType.Group);

            if (userCustomFields == null || userCustomFields.Length < 1)
            {
                return false;
            }

            // Check if users have opted out of entering Group custom fields
            UserPreferences prefs = user.RetrieveUserOption();

            if (prefs != null && !prefs.DontShowCustomFieldDialogAgain)
            {
                return true;
            }

            return false;
        }

        #region For RT Admin

        /// <summary>
        /// Handle the browse request from the BrowseFolderPanel widget
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnItemBrowseFolderRequested(object sender, EventArgs args)
        {
            // Handle event to show the Workspace Browser Copy interface
            var eventArgs = new WorkspaceEventArgs(m_workspace, false);
            CommonData.Instance().ShowWorkspaceBrowser(sender, eventArgs);

            // Cancel set by the browser means the user closed it without choosing, so the current
            // default folder path is kept.
            if (!eventArgs.Cancel)
            {
                string folderPath = FileSplitHelper.GetFullPath(eventArgs.BusinessObject);
                //In this case there is no any path difference between Cabinet and Folder.
                if (!string.IsNullOrEmpty(folderPath)) m_view.DefaultFolderPath = folderPath.Replace(@"\", @"/");
            }
        }
        #endregion
    }
}
