namespace ParticipantManager.Presenters
{
    using System;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using ParticipantManager.Presenters.BulkJob;

    /// <summary>
    /// view interface to show the user,
    /// and to bring the Add user, Remove users, exclude users
    /// </summary>
    public interface IParticipantList2
    {
        /// <summary>
        /// a group was selection. when the group is null, all participants need to be shown
        /// </summary>
        event EventHandler<GroupSelectedArg> ParticipantSelected;
        /// <summary>
        /// edit user profile 
        /// </summary>
        event EventHandler<EventArgs> EditUser;
        /// <summary>
        /// delete the selected users
        /// </summary>
        event EventHandler<EventArgs> DeleteUser;
        /// <summary>
        /// add participant to workspace
        /// </summary>
        event EventHandler<EventArgs> AddUser;
        /// <summary>
        /// copy participant
        /// </summary>
        event EventHandler<EventArgs> CopyUser;
        /// <summary>
        /// undelete the selected users
        /// </summary>
        event EventHandler<EventArgs> Undelete;
        /// <summary>
        /// edit participants group member
        /// </summary>
        event EventHandler<EventArgs> EditGroupMember;


        /// <summary>
        /// Presenter that owns this participant list view.
        /// </summary>
        ParticipantListPresenter Presenter { get; }

        /// <summary>
        /// the participants are preset in deleted state
        /// </summary>
        bool MarkDeleted { set; }
        /// <summary>
        /// participants to show
        /// </summary>
        IUIParticipant[] Participants { get; set; }
        /// <summary>
        /// what is the participant with the focus
        /// </summary>
        IUIParticipant FocusedParticipant { get; }
        /// <summary>
        /// list of selected participant
        /// </summary>
        IUIParticipant[] SelectedParticipants { get; }

        /// <summary>
        /// refresh the participants view, to maintain the same updated participants
        /// </summary>
        void RefreshParticipantsView();

        /// <summary>
        /// show edit user dialog, to enable the user fill in the data for the participant
        /// </summary>
        /// <param name="workspace">the workspace for the added users</param>
        /// <param name="participant">the participant</param>
        void AddEditUser(IUIWorkspace workspace, IUIParticipant participant);

        /// <summary>
        /// user is asked to confirm the removal of the user
        /// </summary>
        /// <param name="users">users to delete</param>
        /// <returns>true to delete</returns>
        bool PromptDeleteUsers(IUIParticipant[] users);

        /// <summary>
        /// after the group is removed, the user might not have a group and should be deleted from the workspace
        /// or the put the users into the dublett folder when the handleDoublettUsers is set to true
        /// </summary>
        /// <param name="users">the removed users</param>
        bool PromptRemoveUsers(IUIParticipant[] users);

         /// <summary>
         /// wizard to import participants into this workspace
         /// </summary>
         /// <param name="workspace">is from ws?</param>
         void ShowImportWizard(IUIWorkspace workspace, OperationType opType);

         /// <summary>
         /// wizard to import participant groups into this workspace
         /// </summary>
         /// <param name="workspace">is from ws?</param>
         void ShowGroupImportWizard(IUIWorkspace workspace, OperationType opType);

        /// <summary>
        /// wizard to export participants into a csv file
        /// </summary>
        void ExportParticipants(IUIExportParticipant[] users);

         /// <summary>
         /// Lets the presenter act only when this list, and not the group tree, has input focus.
         /// </summary>
         bool HasFocus { get; }
        
         bool ShowGroupMemberRoles { get; set; }
         /// <summary>
         /// Setting this enables or disables the declaration column.
         /// </summary>
         bool DeclarationEnabled { set; } 

         bool IsArcEnabled { set; }
    }
}
