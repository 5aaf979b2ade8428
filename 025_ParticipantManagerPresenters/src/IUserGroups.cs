using System;
using Lanvivio.Common.ILResources;

namespace ParticipantManager.Presenters
{
    using Lanvivio.Common;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common.BusinessObject.PM;

    /// <summary>
    /// Group tree view; events marked ctrl are raised from its context menu or its controls.
    /// </summary>
    public interface IUserGroups 
    {
        /// <summary>
        /// ctrl: a group was selection
        /// </summary>
        event EventHandler<GroupSelectedArg> GroupSelected;
        /// <summary>
        /// participants had been dragged over the associated group
        /// </summary>
        event EventHandler<GroupSelectedArg> DropParticipants;
        
        /// <summary>
        /// ctrl: add user was selected to the participants
        /// </summary>
        event EventHandler<EventArgs> AddUser;
        /// <summary>
        /// ctrl: user want to paste the participants 
        /// </summary>
        event EventHandler<EventArgs> PasteUser;
        /// <summary>
        /// ctrl: add group was selection
        /// </summary>
        event EventHandler<EventArgs> AddGroup;
         /// <summary>
        /// ctrl: edit group was selected
        /// </summary>
        event EventHandler<EventArgs> EditGroup;
         /// <summary>
        /// ctrl: delete group was selected
        /// </summary>
        event EventHandler<EventArgs> DeleteGroup;
        /// <summary>
        /// ctrl: undelete the group
        /// </summary>
        event EventHandler<EventArgs> UndeleteGroup;
        /// <summary>
        /// user select to import user
        /// </summary>
        event EventHandler<EventArgs> ImportUsers;
        /// <summary>
        /// user select to export user
        /// </summary>
        event EventHandler<EventArgs> ExportUsers;
        /// <summary>
        /// participants had been dragged over the associated group
        /// </summary>
        event EventHandler<GroupSelectedArg> DragOverObj;
        
        /// <summary>
        /// let the user change the view permissions for the selected folder
        /// </summary>
        event EventHandler<EventArgs> SetPermission;

        /// <summary>
        /// The user wants to edit Group Specific Profile Field Values for the selected folder
        /// </summary>
        event EventHandler<EventArgs> EditGroupCustomFieldValues;

        /// <summary>
        /// Presenter that owns this group tree view.
        /// </summary>
        UserGroupsPresenter Presenter { get; }

        /// <summary>
        /// mark the groups as deleted
        /// </summary>
        bool MarkDeleted { set; }
        /// <summary>
        /// filter for global groups to filter only on type global
        /// </summary>
        bool CtrlVisible { get; }

        /// <summary>
        /// show the groups belong to the current workspace
        /// </summary>
        /// <param name="groups">loaded group list</param>
        void ShowGroups(IUIWorkspace workspace, IUIWorkspaceUserGroup[] groups);

        /// <summary>
        /// prompt to the user if he really wants to delete/undelete
        /// if the user selected yes, the group will be deleted/undeleted
        /// </summary>
        /// <param name="workspace">the selected workspace</param>
        /// <param name="group">the group to delete/undelete</param>
        /// <param name="isUndelete">true to undelete, false to delete</param>
        void PromptDeleteGroup(IUIWorkspace workspace, IUIWorkspaceUserGroup group, bool isUndelete);

        /// <summary>
        /// update the group in the tree
        /// </summary>
        /// <param name="group">the group to update</param>
        void UpdateGroup(IUIWorkspaceUserGroup group);

        /// <summary>
        /// show add dialog
        /// </summary>
        void ShowAddGroup(IUIWorkspace workspace);

        /// <summary>
        /// show the edit dialog
        /// </summary>
        /// <param name="group">the group to edit</param>
        void ShowEditGroup(IUIWorkspace workspace, IUIWorkspaceUserGroup group);

        /// <summary>
        /// show the user the settings applying to the selection
        /// </summary>
        void ShowSettings(string name);

        bool HasFocus { get; }
        /// <summary>
        /// Shows or hides one context menu item; the chosen item is read back through CurrentAction
        /// when ProcessAction fires.
        /// </summary>
        void ShowContextMenuItem(AvailableActions action, bool value);
        event EventHandler<EventArgs> ProcessAction;
        AvailableActions CurrentAction { get; }

        /// <summary>
        /// Shows an error with its own title, separate from the dialogs above.
        /// </summary>
        void ShowErrorMessage(string title, string errorMessage);
    }
    
}
