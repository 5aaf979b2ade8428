/*
 * Serializable action, also marked IUndoIgnoreAction, holding two independent Boolean flags.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionIsSelectedForValueEdit : AbstractAction, IUndoIgnoreAction
    {
        #region Instance Fields
        /// <summary>
        /// Both flags start false and nothing in this class ties them together. Setting one never
        /// changes the other, so each must be assigned explicitly.
        /// </summary>
        Boolean isSet = false;
        Boolean isSelectedForValueEdit = false;
        #endregion

        #region Constructors
        public CustomFieldActionIsSelectedForValueEdit(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public Boolean IsSet
        {
            get { return isSet; }
            set { isSet = value; }
        }
        public Boolean IsSelectedForValueEdit
        {
            get { return isSelectedForValueEdit; }
            set { isSelectedForValueEdit = value; }
        }
        #endregion
    }
}
