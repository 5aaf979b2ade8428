/*
 * Serializable action whose only data is the ObjectId given to its base constructor.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionStartRefreshSession : AbstractAction
    {
        public UserActionStartRefreshSession(ObjectId id) : base(id) { }
    }
}
