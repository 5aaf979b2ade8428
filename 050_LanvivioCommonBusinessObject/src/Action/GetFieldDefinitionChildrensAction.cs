/*
 * Serializable action, also marked IUndoIgnoreAction, with no data beyond the ObjectId passed to
 * its base.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GetFieldDefinitionChildrensAction : AbstractAction, IUndoIgnoreAction
    {
        #region Constructors
        public GetFieldDefinitionChildrensAction(ObjectId id) : base(id) { }
        #endregion
    }
}
