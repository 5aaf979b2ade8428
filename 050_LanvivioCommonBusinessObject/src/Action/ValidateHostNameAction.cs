/*
 * Serializable action that carries an object id and a host name string to validate.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ValidateHostNameAction : AbstractAction
    {
        public string HostName { get; set; }

        public ValidateHostNameAction(ObjectId id)
            : base(id)
        {
        }
    }
}
