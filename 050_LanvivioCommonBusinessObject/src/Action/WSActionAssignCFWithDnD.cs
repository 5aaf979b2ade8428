/*
 * A serializable action carrying an array of business objects and a flag telling whether to apply
 * custom field values.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WSActionAssignCFWithDnD : AbstractAction
    {
        private IBusinessObject[] contentList;
        /// <summary>
        /// Starts false, so custom field values are not requested unless a caller sets
        /// ApplyCustomFieldValues.
        /// </summary>
        private bool applyCustomFieldValues;

        public WSActionAssignCFWithDnD(ObjectId id)
            : base(id)
        { }

        public IBusinessObject[] ContentList
        {
            get { return contentList; }
            set { contentList = value; }
        }

        public bool ApplyCustomFieldValues
        {
            get { return applyCustomFieldValues; }
            set { applyCustomFieldValues = value; }
        }
    }
}
