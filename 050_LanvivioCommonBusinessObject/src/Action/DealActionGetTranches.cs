/*
 * Serializable action that carries an object id, forwarded to AbstractAction, and one
 * IncludeInactive flag.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class DealActionGetTranches : AbstractAction
    {
        public DealActionGetTranches(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Auto-property that defaults to false until a caller sets it.
        /// </summary>
        public bool IncludeInactive { get; set; }
    }
}
