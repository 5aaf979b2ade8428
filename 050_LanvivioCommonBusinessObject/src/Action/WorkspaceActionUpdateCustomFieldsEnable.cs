/*
 * Serializable action pairing an array of ICustomField items with one Boolean, exposed as Enable.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionUpdateCustomFieldsEnable : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Held by reference and null until set; empty arrays pass through unchecked.
        /// </summary>
        ICustomField[] customFields = null;
        /// <summary>
        /// One flag applies to every field in the array. It defaults to false, so an action whose
        /// Enable was never assigned carries false.
        /// </summary>
        Boolean enable = false;
        
        #endregion

        #region Constructors
        public WorkspaceActionUpdateCustomFieldsEnable(ObjectId id)
            : base(id)
        {
        }
        #endregion

        #region Public Properties
        public ICustomField[] CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }
        public Boolean Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        #endregion
    }
}
