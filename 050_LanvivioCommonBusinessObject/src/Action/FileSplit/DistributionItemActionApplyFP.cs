/*
 * Serializable action pairing an IsSet flag with an ApplyFP value, both plain booleans defaulting
 * to false, plus the ObjectId forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionApplyFP : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionApplyFP.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionApplyFP(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private bool isSet;
        /// <summary>
        /// Not updated by the ApplyFP setter, so it stays false unless assigned directly.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return this.isSet;
            }
            set
            {
                this.isSet = value;
            }
        }

        public bool ApplyFP
        {
            get
            {
                return this.applyFP;
            }
            set
            {
                this.applyFP = value;
            }
        }
        /// <summary>
        /// Backing field for ApplyFP, declared after its property.
        /// </summary>
        private bool applyFP;

    }
}
