/*
 * Serializable action carrying an array of ICustomField items, exposed as CustomFields.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetCustomFielPermissions : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Held by reference and null until set. An empty array passes through without any check.
        /// </summary>
        ICustomField[] customFields = null;
        #endregion

        #region Constructors
        public WorkspaceActionGetCustomFielPermissions(ObjectId id)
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
        #endregion
    }
}
