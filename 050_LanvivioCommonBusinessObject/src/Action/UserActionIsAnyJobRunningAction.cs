using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents Is any file per destination currently uploading.
    /// </summary>
    [Serializable]
    public class UserActionIsAnyJobRunningAction : AbstractAction
    {
        /// <summary>
        /// Has no payload; the handler answers whether any job is running.
        /// </summary>
        public UserActionIsAnyJobRunningAction(ObjectId id) : base(id)
        { }

       
    }
}
