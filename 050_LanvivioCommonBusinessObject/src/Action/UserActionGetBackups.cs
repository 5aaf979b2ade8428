/*
 * A serializable action whose only data is the ObjectId handed to the base class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetBackups : AbstractAction
    {
        public UserActionGetBackups(ObjectId id)
            : base(id)
        { }
    }
}
