/*
 * Serializable action carrying one string, DataSourcePath, with the ObjectId its constructor
 * passes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateDataFilePathAction : AbstractAction
    {
        private string dataSourcePath;
        public string DataSourcePath
        {
            get
            {
                return this.dataSourcePath;
            }
            set
            {
                // String == compares contents, so an equal path returns early and the stored
                // reference is kept; any other value, null included, is stored.
                if (dataSourcePath == value)
                {
                    return;
                }

                dataSourcePath = value;
            }
        }

        #region [Constructors]
        public UpdateDataFilePathAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
