/*
 * Serializable action with no fields, marked with IUndoIgnoreAction, built only from the ObjectId
 * it forwards.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionGetCreatedById : AbstractAction, Interface.IUndoIgnoreAction
    {
        public DocumentActionGetCreatedById(ObjectId id) : base(id){}
    }
}
