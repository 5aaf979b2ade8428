/*
 * Serializable action whose only data is an ICustomField array, kept by reference with no copy and
 * null until it is assigned.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionSetDefaultCF : AbstractAction
    {
        private ICustomField[] customFields;

        public WorkspaceActionSetDefaultCF(ObjectId id) : base(id){}

        public ICustomField[] CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }
    }
}
