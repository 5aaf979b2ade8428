/*
 * Pairs the object id with a file name and is marked IUndoIgnoreAction. FileName holds any string,
 * including null, with no validation.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionIsAvailableLocally : AbstractAction, IUndoIgnoreAction 
    {
        #region Variables
        /// <summary>
        /// Null until set through FileName.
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

        public WorkspaceActionIsAvailableLocally(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
