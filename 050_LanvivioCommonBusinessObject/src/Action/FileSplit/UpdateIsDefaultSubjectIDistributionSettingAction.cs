/*
 * Serializable action carrying one boolean, IsDefaultSubject, with the ObjectId the constructor
 * forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsDefaultSubjectIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsDefaultSubjectIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsDefaultSubjectIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// A plain bool with no companion IsSet flag, so false is both the default and a possible
        /// assigned value.
        /// </summary>
        private bool isDefaultSubject;
        public bool IsDefaultSubject
        {
            get { return isDefaultSubject; }
            set { isDefaultSubject = value; }
        }
    }
}
