using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace ParticipantManager.Presenters
{
    /// <summary>
    /// Remove Group Presenter
    /// </summary>
    public class RemoveGroupPresenter
    {
        //Private members
        private IRemoveGroup m_view;
        private IUIWorkspace m_workspace;
        private IUIWorkspaceUserGroup m_group;
        private bool isUndelete;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="group"></param>
        public RemoveGroupPresenter(IRemoveGroup view, IUIWorkspace workspace, IUIWorkspaceUserGroup group, bool isUndelete)
        {
            m_view = view;
            m_workspace = workspace;
            m_group = group;
            this.isUndelete = isUndelete;

            // The presenter only reacts to the view's RemoveGroup event; the same handler serves
            // both delete and restore, chosen by the flag passed in at construction.
            m_view.RemoveGroup += new EventHandler<EventArgs>(OnRemoveGroup);
        }
        #endregion

        /// <summary>
        /// Method to handle remove group request
        /// this method just call backend service to remove or restore the group.
        /// <param name="sender">the caller of this method</param>
        /// <param name="e">the parameters of this method</param>
        /// </summary>
        private void OnRemoveGroup(object sender, EventArgs e)
        {
            // The backend calls take an array, so the single group is wrapped in a one-element
            // array; RemoveBoth is read from the view at the moment of the request.
            IWorkspaceUserGroup[]objs = new IWorkspaceUserGroup[] { m_group.Group };
            if (isUndelete)
                m_workspace.Workspace.UnDeleteWorkspaceGroups(objs, m_view.RemoveBoth);
            else
                m_workspace.Workspace.DeleteWorkspaceGroups(objs, m_view.RemoveBoth);
        }
    }
}
