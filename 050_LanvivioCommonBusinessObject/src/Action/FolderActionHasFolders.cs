/*
 * Serializable, field-free action that is marked IUndoIgnoreAction and forwards its ObjectId to
 * the base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class FolderActionHasFolders : AbstractAction, Interface.IUndoIgnoreAction
    {
        public FolderActionHasFolders(ObjectId id) : base(id){}
               
    }
}
