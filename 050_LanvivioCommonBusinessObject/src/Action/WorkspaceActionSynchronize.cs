/*
 * A serializable action carrying a list of LocalFolderInfo values from the utilities namespace as
 * its input.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSynchronize : AbstractAction
    {
        /// <summary>
        /// Kept by reference and null until set, so later edits to the list show through.
        /// </summary>
        private List<LocalFolderInfo> localFolderInfos;

        public List<LocalFolderInfo> LocalFolderInfos
        {
            get { return localFolderInfos; }
            set { localFolderInfos = value; }
        }

        public WorkspaceActionSynchronize(ObjectId id)
            : base(id)
        { }
    }
}
