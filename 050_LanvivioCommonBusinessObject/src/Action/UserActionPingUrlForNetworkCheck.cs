/*
 * Serializable action with no data of its own; apart from its type, only the id reaches the base
 * action.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for ping Url.
    /// </summary>
    [Serializable]
    public class UserActionPingUrlForNetworkCheck : AbstractAction
    {
        #region PublicConstructor
        
        public UserActionPingUrlForNetworkCheck(ObjectId id) : base(id) 
        {
        }
        #endregion
    }
}
