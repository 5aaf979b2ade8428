/*
 * Serializable action whose only data is the ObjectId handed to its base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GetFieldDefinitionAllChildrensAction : AbstractAction
    {
        #region Constructors
        public GetFieldDefinitionAllChildrensAction(ObjectId id) : base(id) { }
        #endregion
    }
}
