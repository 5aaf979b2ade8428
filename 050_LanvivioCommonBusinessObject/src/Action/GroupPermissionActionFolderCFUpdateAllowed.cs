/*
 * A serializable action holding two booleans, IsSet and FolderCFUpdateAllowedValue, for the
 * handler to read.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GroupPermissionActionFolderCFUpdateAllowed : AbstractAction
    {
        /// <summary>
        /// Both start false and are stored independently, so setting IsSet never changes
        /// FolderCFUpdateAllowedValue or the other way round.
        /// </summary>
        private bool isSet;
        private bool folderCFUpdateAllowedValue;

        public GroupPermissionActionFolderCFUpdateAllowed(ObjectId id)
            : base(id)
        { }

        public bool IsSet
        {
            get { return isSet; }
            set { isSet = value; }
        }

        public bool FolderCFUpdateAllowedValue
        {
            get { return folderCFUpdateAllowedValue; }
            set { folderCFUpdateAllowedValue = value; }
        }
    }
}
