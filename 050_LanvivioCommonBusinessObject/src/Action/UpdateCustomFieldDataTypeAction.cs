/*
 * Serializable action carrying one DataTypes value, exposed as FieldDataType.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldDataTypeAction : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Has no initializer, so it holds the default of DataTypes until FieldDataType is
        /// assigned. The property performs no checks.
        /// </summary>
        private DataTypes fieldDataType;
        #endregion

        #region Constructors
        public UpdateCustomFieldDataTypeAction(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public DataTypes FieldDataType
        {
            get { return fieldDataType; }
            set { fieldDataType = value; }
        }
        #endregion
    }
}
