/*
 * Serializable, field-free action that carries the IUndoIgnoreAction marker and forwards its
 * ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionGetCreatedBy : AbstractAction, Interface.IUndoIgnoreAction
    {
        public DocumentActionGetCreatedBy(ObjectId id) : base(id){}
    }
}
