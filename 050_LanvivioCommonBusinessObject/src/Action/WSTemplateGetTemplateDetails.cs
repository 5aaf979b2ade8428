/*
 * Declares only a constructor, which hands the object id to the base action.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WSTemplateGetTemplateDetails : AbstractAction
    {
        #region Constructor
        public WSTemplateGetTemplateDetails(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
