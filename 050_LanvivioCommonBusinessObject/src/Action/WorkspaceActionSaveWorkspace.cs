/*
 * Carries a file path string and a boolean flag with the object id. Both properties store whatever
 * they are given, so FilePath may be null and ParamLocalStoragePath reads false until set.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionSaveWorkspace: AbstractAction
    {
        #region Variables
        private string filePath;
        /// <summary>
        /// Plain bool, so its default false looks the same as an explicit false.
        /// </summary>
        private bool paramLocalStoragePath;
        #endregion

        #region Properties
        public string FilePath
        {
            get
            {
                return filePath;
            }

            set
            {
                filePath = value;
            }
        }

        public bool ParamLocalStoragePath
        {
            get
            {
                return paramLocalStoragePath;
            }

            set
            {
                paramLocalStoragePath = value;
            }
        }
        #endregion
        #region Constructor
        public WorkspaceActionSaveWorkspace(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
