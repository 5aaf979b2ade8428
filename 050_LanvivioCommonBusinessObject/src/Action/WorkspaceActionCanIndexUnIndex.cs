using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class represents the action for check whether Index Un Index same or different . Same operation return true else false.
    /// </summary>
    [Serializable]
    public class WorkspaceActionCanIndexUnIndex : AbstractAction, IUndoIgnoreAction
    {
        #region Variables
        //Root Level objects, index and unindex operation is performed on this folder and all its sub levels.
        private IBusinessObject[] rootLevel;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the RootLevel list containing objects.
        /// </summary>
        public IBusinessObject[] RootLevel
        {
            // The check covers each root and all of its sublevels.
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
        /// Query only, kept out of undo history.
        /// </summary>
        public WorkspaceActionCanIndexUnIndex(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
