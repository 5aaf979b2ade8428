/*
 * Serializable action holding two Boolean flags, IsSet and FolderCreateAllowedValue.
 */
using System;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GroupPermissionActionFolderCreateAllowed : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Both flags start false and are set separately; this class never derives one from the
        /// other. A false FolderCreateAllowedValue therefore looks the same whether or not it was
        /// ever assigned.
        /// </summary>
        private Boolean isSet = false;
        private Boolean folderCreateAllowedValue = false;
        #endregion
        #region Constructors
        public GroupPermissionActionFolderCreateAllowed(ObjectId id)
            : base(id)
        { }
        #endregion
        #region Public Properties
        public Boolean IsSet
        {
            get { return isSet; }
            set { isSet = value; }
        }
        public Boolean FolderCreateAllowedValue
        {
            get { return folderCreateAllowedValue; }
            set { folderCreateAllowedValue = value; }
        }
        #endregion
    }
}
