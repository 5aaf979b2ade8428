/*
 * Serializable action carrying an identifier held as a plain string, null until set, in its Guid
 * property.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionStopRefreshSession : AbstractAction
    {
        public UserActionStopRefreshSession(ObjectId id) : base(id) { }
        public string Guid { get; set; }
    }
}
