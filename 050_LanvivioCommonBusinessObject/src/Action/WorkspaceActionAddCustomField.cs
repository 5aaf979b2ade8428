/*
 * Serializable action that pairs an object id with one FieldDefinition, exposed through the
 * NewFieldDefinition property.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionAddCustomField : AbstractAction
    {
        /// <summary>
        /// Exposed as NewFieldDefinition. It is null until set, and the assigned object must be
        /// serializable.
        /// </summary>
        private FieldDefinition fieldDefinition;

        public WorkspaceActionAddCustomField(ObjectId id)
            : base(id)
        {
        }

        public FieldDefinition NewFieldDefinition
        {
            get { return fieldDefinition; }
            set { fieldDefinition = value; }
        }
    }
}
