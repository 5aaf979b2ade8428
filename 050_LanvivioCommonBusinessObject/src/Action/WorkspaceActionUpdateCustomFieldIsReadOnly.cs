/*
 * Serializable action pairing an array of ICustomField items with one Boolean, exposed as
 * IsReadOnly.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionUpdateCustomFieldIsReadOnly : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Held by reference; it may be null or empty, and nothing in this class checks it.
        /// </summary>
        ICustomField[] customFields = null;
        /// <summary>
        /// A single flag covers every field in the array, so one action cannot give different
        /// fields different values.
        /// </summary>
        Boolean isReadOnly = false;
        #endregion

        #region Constructors
        public WorkspaceActionUpdateCustomFieldIsReadOnly(ObjectId id)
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
        public Boolean IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }
        #endregion
    }
}
