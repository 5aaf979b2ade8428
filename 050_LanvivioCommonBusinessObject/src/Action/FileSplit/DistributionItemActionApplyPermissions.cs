/*
 * Serializable action carrying IsSet and ApplyPermissions, two booleans that default to false and
 * have no link between them; the ObjectId goes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionApplyPermissions : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionApplyPermissions.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionApplyPermissions(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private bool isSet;
        /// <summary>
        /// The ApplyPermissions setter never changes this flag, so a caller setting only
        /// ApplyPermissions leaves IsSet false.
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

        public bool ApplyPermissions
        {
            get
            {
                return this.applyPermissions;
            }
            set
            {
                this.applyPermissions = value;
            }
        }
        /// <summary>
        /// Backing field for ApplyPermissions, declared below its property.
        /// </summary>
        private bool applyPermissions;

    }
}
