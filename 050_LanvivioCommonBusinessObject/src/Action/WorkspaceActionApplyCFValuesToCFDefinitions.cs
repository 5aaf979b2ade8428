/*
 * Serializable action marked IUndoIgnoreAction whose only data is one IBusinessObject reference.
 * Because the field is not marked NonSerialized, it is part of the serialized state.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionApplyCFValuesToCFDefinitions : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// The field has no access modifier, so it is private and can only be reached through the
        /// BusinessObject property.
        /// </summary>
        IBusinessObject businessObject;

        public WorkspaceActionApplyCFValuesToCFDefinitions(ObjectId id) : base(id){}
        
        public IBusinessObject BusinessObject
        {
            get { return businessObject; }
            set { businessObject = value; }
        }
    }
}
