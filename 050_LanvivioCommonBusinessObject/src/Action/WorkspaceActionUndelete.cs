using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action for Untrash
    /// </summary>
    [Serializable]
    public class WorkspaceActionUndelete : AbstractAction, IUndoableAction, IReversibleAction
    {
        #region variables
        //Selected objects that need to be put back from trash bin
        private IBusinessObject[] items;
        /// <summary>
        /// Items are not cleared on release; only the flag is reset.
        /// </summary>
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged = null;
        #endregion

        #region Properties
        /// <summary>
        /// Selected Objects
        /// </summary>
        public IBusinessObject[] Items
        {
            get
            {
                return items;
            }

            set
            {
                items = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Starts with Items null.
        /// </summary>
        public WorkspaceActionUndelete(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Properties

        #region IUndoableAction implementation
        /// <summary>
        /// Gets or sets the ActingObject.
        /// </summary>
        public IBusinessObject ActingObject
        {
            get
            {
                return actingObject;
            }

            set
            {
                actingObject = value;
            }
        }
        /// <summary>
        /// Gets or sets bool flag whether some operation had changed workspace content state to unsaved.
        /// </summary>
        public bool? WorkspaceContentChanged
        {
            get
            {
                return workspaceContentChanged;
            }

            set
            {
                workspaceContentChanged = value;
            }
        }
        #endregion
        #endregion

        #region IReleasableMemory Members

        /// <summary>
        /// Release the memory the action holds.
        /// </summary>
        public void OnRelease()
        {
            #region Release Memory
            // Only the flag holds release-relevant state; Items and ActingObject stay referenced.
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }
            #endregion //Release Memory
        }

        #endregion
    }
}
