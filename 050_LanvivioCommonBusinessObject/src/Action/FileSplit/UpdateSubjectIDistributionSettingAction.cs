/*
 * Serializable action carrying one string, Subject, and the ObjectId the constructor forwards to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateSubjectIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateSubjectIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateSubjectIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Null on a new instance; any assigned string, empty or null, is kept as given.
        /// </summary>
        private string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
    }
}
