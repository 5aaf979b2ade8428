/*
 * A serializable action carrying one string, AvId, and implementing IUndoIgnoreAction alongside
 * AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSetAvID : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Null until a caller sets AvId.
        /// </summary>
        private string avId;

        public WorkspaceActionSetAvID(ObjectId id)
            : base(id)
        { }

        public string AvId { 
            get
            {
                return avId;
            }
            set
            {
                avId = value;
            }
        }
    }
}
