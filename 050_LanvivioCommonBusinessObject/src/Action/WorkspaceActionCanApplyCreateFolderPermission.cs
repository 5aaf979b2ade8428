/*
 * Serializable action carrying an array of IBusinessObject items, exposed as ContentObjects.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionCanApplyCreateFolderPermission : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// The same array instance goes in and comes out. It starts null, and neither a null nor an
        /// empty array is rejected.
        /// </summary>
        IBusinessObject[] contentObjects = null;
        #endregion

        #region Constructors
        public WorkspaceActionCanApplyCreateFolderPermission(ObjectId id)
            : base(id)
        { }
        #endregion

        #region Public Properties
        public IBusinessObject[] ContentObjects
        {
            get { return contentObjects; }
            set { contentObjects = value; }
        }
        #endregion
    }
}
