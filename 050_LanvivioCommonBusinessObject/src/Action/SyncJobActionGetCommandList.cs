/*
 * Adds no state; its only input is the object id passed to the base action.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncJobActionGetCommandList : AbstractAction
    {
        #region Constructor
        public SyncJobActionGetCommandList(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
