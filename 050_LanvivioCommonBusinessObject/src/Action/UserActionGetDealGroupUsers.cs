/*
 * Serializable action that carries a deal group id, a role string and a dictionary mapping string
 * keys to DmsUser objects; all three are null until set.
 */
using Lanvivio.Common.BusinessObject.DMS;
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class UserActionGetDealGroupUsers : AbstractAction
    {
        public UserActionGetDealGroupUsers(ObjectId id) : base(id) { }

        public string DealGroupId { get; set; }

        public string Role { get; set; }

        public Dictionary<string, DmsUser> DmsUserRoles { get; set; }
    }
}
