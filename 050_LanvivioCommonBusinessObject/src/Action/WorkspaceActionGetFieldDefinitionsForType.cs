/*
 * Serializable action that pairs an object id with a CustomFieldType value.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetFieldDefinitionsForType : AbstractAction
    {
        /// <summary>
        /// Enum backing field that holds its zero value until CustomFieldType is set.
        /// </summary>
        private CustomFieldType customFieldType;

        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }

        public WorkspaceActionGetFieldDefinitionsForType(ObjectId id) : base(id)
        {
        }
    }
}
