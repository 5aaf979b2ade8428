/*
 * Serializable action carrying one boolean beside the ObjectId forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateSendMeCopy : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateSendMeCopy.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateSendMeCopy(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]

        /// <summary>
        /// Starts false; field and property are spelled SendMeACopy, with an A the class name
        /// lacks, which matters when binding to this member by name.
        /// </summary>
        private bool sendMeACopy;

        public bool SendMeACopy
        {
            get
            {
                return this.sendMeACopy;
            }
            set
            {
                this.sendMeACopy = value;
            }
        }

    }
}
