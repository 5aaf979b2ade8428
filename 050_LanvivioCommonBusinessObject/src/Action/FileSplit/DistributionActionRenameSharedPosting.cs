/*
 * Serializable action with one string payload plus the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionRenameSharedPosting : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionRenameSharedPosting.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionRenameSharedPosting(ObjectId id)
            : base(id)
        {
        }
        #endregion

        private string newName;
        /// <summary>
        /// Spelled Newname with a lower-case n, so code that binds to this member by name must use
        /// that exact spelling.
        /// </summary>
        public string Newname
        {
            get { return newName; }
            set { newName = value; }
        }
    }
}
