/*
 * Carries the deal values used when an exchange is terminated, three deal-typed values plus a
 * closing date, in a serializable action whose id goes to the base action. It adds no logic, and
 * its setters store what they are given.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionExchangeTermination : AbstractAction
    {
        public WorkspaceActionExchangeTermination(ObjectId id)
            : base(id)
        {
        }

        private DealComplete dealComplete;
        public DealComplete DealComplete
        {
            get
            {
                return dealComplete;
            }
            set
            {
                dealComplete = value;
            }
        }

        private DealCurrency dealCurrency;
        public DealCurrency DealCurrency
        {
            get
            {
                return dealCurrency;
            }
            set
            {
                dealCurrency = value;
            }
        }

        private DealCompleteRange dealCompleteRange;
        public DealCompleteRange DealCompleteRange
        {
            get
            {
                return dealCompleteRange;
            }
            set
            {
                dealCompleteRange = value;
            }
        }

        /// <summary>
        /// A DateTime field that is never set reads as DateTime.MinValue, so a reader cannot tell
        /// an unset closing date from one set to that value.
        /// </summary>
        private DateTime dealClosingDate;
        public DateTime DealClosingDate
        {
            get
            {
                return dealClosingDate;
            }
            set
            {
                dealClosingDate = value;
            }
        }
    }
}
