using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to populate the custom field dictionary
    /// </summary>
    [Serializable()]
    public class PopulateCustomFieldDictionaryAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for PopulateCustomFieldDictionary.
        /// </summary>
        /// <param name="id"></param>
        public PopulateCustomFieldDictionaryAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
