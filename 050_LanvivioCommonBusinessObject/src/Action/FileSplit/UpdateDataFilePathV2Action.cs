/*
 * Serializable action with the same DataSourcePath payload and guarded setter as
 * UpdateDataFilePathAction, plus the ObjectId forwarded to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class UpdateDataFilePathV2Action : AbstractAction
    {
        private string dataSourcePath;

        public string DataSourcePath
        {
            get { return dataSourcePath; }
            set
            {
                // Strings equal by content return early; a different value, including null,
                // replaces the field.
                if (dataSourcePath == value)
                {
                    return;
                }

                dataSourcePath = value;
            }
        }

        #region [Constructors]
        public UpdateDataFilePathV2Action(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
