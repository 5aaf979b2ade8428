using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to Set Temp Details.
    /// </summary>
    [Serializable()]
    public class SetTempDetailsAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for SetTempDetailsAction.
        /// </summary>
        /// <param name="id"></param>
        public SetTempDetailsAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

    }
}
