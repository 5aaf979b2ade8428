using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to resume posting execution
    /// </summary>
    [Serializable()]
    public class ResumePostingExecutionAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for ResumePostingExecution.
        /// </summary>
        /// <param name="id"></param>
        public ResumePostingExecutionAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
