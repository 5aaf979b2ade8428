/*
 * Serializable action that carries an object id and an array of ICustomField references, exposed
 * as CustomFields.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionDeleteCustomFields : AbstractAction
    {
        /// <summary>
        /// Null until set and held by reference. Every element must be serializable at runtime, or
        /// serializing the action fails.
        /// </summary>
        private ICustomField[] customFields;

        public WorkspaceActionDeleteCustomFields(ObjectId id)
            : base(id)
        {
        }

        public ICustomField[] CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }
    }
}
