/*
 * A serializable action carrying a deal currency string, and implementing IUndoIgnoreAction
 * alongside AbstractAction.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSetDealCurrency : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Null until a caller sets DealCurrency.
        /// </summary>
        private string dealCurrency;

        public WorkspaceActionSetDealCurrency(ObjectId id)
            : base(id)
        { }

        public string DealCurrency
        {
            get { return dealCurrency; }
            set { dealCurrency = value; }
        }
    }
}
