/*
 * Serializable action with no fields that also carries the IUndoIgnoreAction marker and forwards
 * its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class ContentActionEffectiveDate : AbstractAction, Interface.IUndoIgnoreAction
    {
        public ContentActionEffectiveDate(ObjectId id) : base(id){}
    }
}
