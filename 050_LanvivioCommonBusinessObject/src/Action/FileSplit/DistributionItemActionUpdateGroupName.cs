/*
 * Serializable action carrying one string, GroupName, with the ObjectId its constructor forwards
 * to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateGroupName : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateGroupName.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateGroupName(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Null on a new instance; whatever the caller assigns is kept as is, with no trimming or
        /// validation.
        /// </summary>
        private string groupName;
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }
    }
}
