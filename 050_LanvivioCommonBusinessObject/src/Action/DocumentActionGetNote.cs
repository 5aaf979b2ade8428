/*
 * Serializable action with no fields, carrying IUndoIgnoreAction and passing its ObjectId to the
 * base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionGetNote : AbstractAction, Interface.IUndoIgnoreAction
    {
        public DocumentActionGetNote(ObjectId id) : base(id){}
    }
}
