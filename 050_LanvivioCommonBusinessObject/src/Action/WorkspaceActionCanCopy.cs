using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to see whether copy and paste can be performed.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCanCopy : AbstractAction, IUndoIgnoreAction
    {
        #region Variables
        //Selected object ids for copying
        private ObjectId[] selectedObjects;
        #endregion

        #region Properties
        /// <summary>
        /// Selected objects to be copied
        /// </summary>
        public ObjectId[] SelectedObjects
        {
            // Takes ids rather than objects, unlike CanMove. A null or empty array is passed
            // through unchecked.
            get
            {
                return selectedObjects;
            }

            set
            {
                selectedObjects = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Query only; it does not change any content.
        /// </summary>
        public WorkspaceActionCanCopy(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
