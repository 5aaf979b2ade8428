/*
 * Serializable action that declares no data, implements the IUndoIgnoreAction marker and forwards
 * its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionGetCustomFields : AbstractAction, Interface.IUndoIgnoreAction
    {
        public DocumentActionGetCustomFields(ObjectId id) : base(id){}
    }
}
