/*
 * Serializable action that carries an object id, an array of IBusinessObject references and a
 * GetNewlyCreatedDocuments flag.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocumentList : AbstractAction
    {
        /// <summary>
        /// Null until set and held by reference. Its elements must be serializable.
        /// </summary>
        private IBusinessObject[] contentObjects;
        /// <summary>
        /// Defaults to false until a caller sets it to true.
        /// </summary>
        private bool getNewlyCreatedDocuments;

        public WorkspaceActionGetDocumentList(ObjectId id)
            : base(id)
        {
        }

        public IBusinessObject[] ContentObjects
        {
            get { return contentObjects; }
            set { contentObjects = value; }
        }

        public bool GetNewlyCreatedDocuments
        {
            get { return getNewlyCreatedDocuments; }
            set { getNewlyCreatedDocuments = value; }
        }
    }
}
