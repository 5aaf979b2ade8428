/*
 * Serializable action carrying one Int32, exposed as DisplayWidth.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldDisplayWidthAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Starts at 0. Any Int32, including zero or a negative number, passes through the property
        /// unchecked.
        /// </summary>
        Int32 displayWidth = 0;
        #endregion

        #region Constructors
        public UpdateCustomFieldDisplayWidthAction(ObjectId id)
            : base(id)
        { }
        #endregion
        #region Public Properties
        public Int32 DisplayWidth
        {
            get { return displayWidth; }
            set { displayWidth = value; }
        }
        #endregion
    }
}
