/*
 * Serializable action carrying one Int32, exposed as DisplayOrder.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldDisplayOrderAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts at 0. The property accepts any Int32, negative values included, with no range
        /// check.
        /// </summary>
        Int32 displayOrder = 0;
        #endregion

        #region Constructors
        public UpdateCustomFieldDisplayOrderAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Int32 DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }
        #endregion
    }
}
