/*
 * Carries nothing but the object id it passes to the base action, and adds no state of its own.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncCommandActionGetCommandDetails : AbstractAction
    {
        #region Constructor

        public SyncCommandActionGetCommandDetails(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
