/*
 * Serializable action that adds nothing to AbstractAction; its constructor takes an ObjectId and
 * forwards it, and no item list is held here.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class RetrieveDistributionItemsAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for RetrieveDistributionItemsAction.
        /// </summary>
        /// <param name="id"></param>
        public RetrieveDistributionItemsAction(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
