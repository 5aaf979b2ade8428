/*
 * Action whose only data is a CustomFieldType selector, held in a plain field, so it keeps the
 * enum's default value until a caller assigns one.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class a serializable action.
    /// </summary>
    [Serializable()]
    public class WorkspaceActionIsAnyRequiredCustomField : AbstractAction
    {
        /// <summary>
        /// Stored with no validation; any value of the enum, including values that name no member,
        /// is accepted.
        /// </summary>
        private CustomFieldType customFieldType;
        public WorkspaceActionIsAnyRequiredCustomField(ObjectId id) : base(id){}
        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }
    }
}
