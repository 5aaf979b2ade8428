/*
 * Serializable action carrying an old and a new name as strings, plus the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class RenameDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        public RenameDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Both names start as empty strings rather than null, though the setters still accept
        /// null.
        /// </summary>
        private string newName = string.Empty;
        private string oldName = string.Empty;

        public string NewName
        {
            get { return this.newName; }
            set { this.newName = value; }
        }
        public string OldName
        {
            get { return this.oldName; }
            set { this.oldName = value; }
        }
    }
}
