/*
 * Serializable action whose payload is a list of IDistributionItem objects, exposed read-write
 * through DistributionItem; the constructor only hands its ObjectId to AbstractAction.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class DeleteDistributionItemAction : AbstractAction
    {
        #region [Data Members]
        /// <summary>
        /// Null until a caller assigns a list, since neither the declaration nor the constructor
        /// creates one.
        /// </summary>
        private List<IDistributionItem> distributionItem;
        #endregion

        #region [Public Properties]
        public List<IDistributionItem> DistributionItem
        {
            get { return distributionItem; }
            set { distributionItem = value; }
        }
        #endregion

        #region [Constructors]

        /// <summary>
        /// Constructor for DeleteDistributionItemAction.
        /// </summary>
        /// <param name="id"></param>
        public DeleteDistributionItemAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
