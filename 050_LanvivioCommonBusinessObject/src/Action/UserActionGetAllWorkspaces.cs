using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// UserActionGetAllWorkspaces action for getting the all worksapces
    /// </summary>
    [Serializable]
    public class UserActionGetAllWorkspaces : AbstractAction
    {
        #region Variables
        //IWorkspace details to be sent to server for encrypting and decrypting
        private IWorkspace workspaceToInclude;
        #endregion

        #region constructor
        /// <summary>
        /// initializes UserActionGetAllWorkspaces instance
        /// </summary>
        /// <param name="id"></param>
        public UserActionGetAllWorkspaces(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets WorkspaceToInclude details to be sent to server for encrypting and decrypting
        /// </summary>
        public IWorkspace WorkspaceToInclude
        {
            // Null unless the caller sets a workspace, so the handler has to accept a null value.
            get
            {
                return workspaceToInclude;
            }

            set
            {
                workspaceToInclude = value;
            }
        }
        #endregion

    }
}
