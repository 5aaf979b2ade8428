/*
 * Serializable action whose payload is a single boolean, IsDefaultSubject, plus the ObjectId
 * forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateIsDefaultSubject : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateIsDefaultSubject.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateIsDefaultSubject(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// A plain bool with no separate flag, so false is both the default and an explicitly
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
