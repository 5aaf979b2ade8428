/*
 * Serializable action pairing an array of ICustomField items with one Boolean, exposed as
 * IsRequired.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionUpdateCustomFieldIsRequire : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Stored by reference and unchecked, so null, an empty array or repeated entries all pass
        /// through.
        /// </summary>
        ICustomField[] customFields = null;
        /// <summary>
        /// One flag applies to the whole array. It defaults to false, so an unassigned IsRequired
        /// reads as false.
        /// </summary>
        Boolean isRequired = false;
        #endregion

        #region Constructors
        public WorkspaceActionUpdateCustomFieldIsRequire(ObjectId id)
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
        public Boolean IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        #endregion
    }
}
