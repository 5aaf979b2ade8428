using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    ///  Encapsulates the information to set the File split mode.
    /// </summary>
    [Serializable]
    public class UserActionSetFileSplitModeAction : AbstractAction
    {
        public UserActionSetFileSplitModeAction(ObjectId id) : base(id)
        { }

        /// <summary>
        /// True turns file split mode on and false turns it off.
        /// </summary>
        public bool IsFileSplitMode     {get;set;}
    }
}
