/*
 * A serializable action with no inputs of its own; the constructor only passes the ObjectId to the
 * base class.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// BusinessGroupAction
    /// </summary>
    [Serializable]
    public class BusinessGroupAction : AbstractAction
    {
        public BusinessGroupAction(ObjectId id) : base(id)
        {
        }
    }
}
