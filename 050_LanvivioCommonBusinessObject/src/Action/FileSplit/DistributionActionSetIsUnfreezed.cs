/*
 * Serializable action with two independent booleans, IsSet and IsUnfreezed, both false until
 * assigned, beside the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionSetIsUnfreezed : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionSetIsUnfreezed.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionSetIsUnfreezed(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]

        private bool isSet;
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

        /// <summary>
        /// An auto-property, so unlike IsSet it has no named field here; setting it does not change
        /// IsSet.
        /// </summary>
        public bool IsUnfreezed
        {
            get;
            set;
        }
    }
}
