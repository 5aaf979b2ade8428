/*
 * Carries one boolean, FreezeIndex, with the object id passed to the base action; it is false
 * until set and the property does no checking.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionFreezeIndex : AbstractAction
    {
        #region Variables
        private bool freezeIndex;
        #endregion

        #region Properties
        public bool FreezeIndex
        {
            get
            {
                return freezeIndex;
            }

            set
            {
                freezeIndex = value;
            }
        }
        #endregion
        #region Constructor
        public WorkspaceActionFreezeIndex(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
