/*
 * Serializable action with no fields that carries the IUndoIgnoreAction marker and forwards its
 * ObjectId.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{    
    [Serializable()]
    public class FolderActionCreateAllowed : AbstractAction, Interface.IUndoIgnoreAction
    {
        public FolderActionCreateAllowed(ObjectId id) : base(id){}
        
    }
}
