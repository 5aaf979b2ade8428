/*
 * Carries a file name string with the object id; Filename is stored as given, so null or empty
 * passes through unchanged.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetSavedWorkspaceDetail : AbstractAction
    {
        #region Variables
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string filename;
        #endregion
        #region Properties

        public string Filename
        {
            get
            {
                return filename;
            }

            set
            {
                filename = value;
            }
        }
        #endregion

        # region Constructor

        /// <summary>
        /// Leaves Filename null.
        /// </summary>
        public WorkspaceActionGetSavedWorkspaceDetail(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
