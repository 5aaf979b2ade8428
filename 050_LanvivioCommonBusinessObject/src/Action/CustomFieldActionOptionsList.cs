/*
 * Serializable action with no payload of its own, only the ObjectId it forwards to its base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionOptionsList : AbstractAction
    {
        #region Constructors
        public CustomFieldActionOptionsList(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
