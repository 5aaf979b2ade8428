/*
 * Carries a file name with the object id; FileName is stored as given, with null or empty strings
 * passed through untouched.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionRetrieveWorkspace: AbstractAction
    {
        #region Variables
        /// <summary>
        /// Null until set.
        /// </summary>
        private string fileName;
        #endregion

        #region Properties
        public string FileName
        {
            get
            {
                return fileName;
            }

            set
            {
                fileName = value;
            }
        }
        #endregion

        # region Constructor

        /// <summary>
        /// Leaves FileName null.
        /// </summary>
        public WorkspaceActionRetrieveWorkspace(ObjectId id)
            : base(id)
        { }

        #endregion


    }
}
