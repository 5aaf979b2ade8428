using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action for index and unindex selected set of objects.Operation is performed on folder and its child object(sub levels too) as well.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIndexUnIndex : AbstractAction
    {
        #region Variables
        //index and unindex operation is performed on this folder and all its sub levels.
        private IBusinessObject[] rootLevel;
        //Flag used for doing index operation or unindex operation(This is true for index and false for unindexing).
        private bool doIndex;
        #endregion

        #region Properties
        /// <summary>
        /// True means index and false means unindex; it defaults to false, so leaving it unset
        /// requests unindexing.
        /// </summary>
        public bool DoIndex
        {
            get
            {
                return doIndex;
            }

            set
            {
                doIndex = value;
            }
        }

        public IBusinessObject[] RootLevel
        {
            get
            {
                return rootLevel;
            }

            set
            {
                rootLevel = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Not undoable; the separate AddIndex and Unindex actions carry undo state.
        /// </summary>
        public WorkspaceActionIndexUnIndex(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
