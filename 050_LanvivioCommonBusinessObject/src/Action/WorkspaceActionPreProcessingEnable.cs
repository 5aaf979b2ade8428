/*
 * Carries one boolean, PreProcessingEnable, with the object id and is marked IUndoIgnoreAction.
 * The value is stored without checks and reads false until it is set.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action to enable or disable pre-processing support on a workspace instance.
    /// </summary>
    [Serializable]
    public class WorkspaceActionPreProcessingEnable : AbstractAction, IUndoIgnoreAction
    {
        #region Variable Members
        /// <summary>
        /// A plain bool, so the default false cannot be told apart from an explicit false.
        /// </summary>
        private bool preProcessingEnable;
        #endregion Variable Members

        #region Constructor
        public WorkspaceActionPreProcessingEnable(ObjectId id)
            : base(id)
        { 
        }
        #endregion Constructor

        #region Properties
        public bool PreProcessingEnable
        {
            get { return preProcessingEnable; }
            set { preProcessingEnable = value; }
        }
        #endregion Properties
    }
}
