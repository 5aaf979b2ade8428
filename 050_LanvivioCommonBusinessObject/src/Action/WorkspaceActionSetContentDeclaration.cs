/*
 * Serializable action that carries the inputs for setting content declarations on a workspace: a
 * privacy flag, an array of documents, an acting object, a nullable content-changed flag and a map
 * of properties per business object. It also declares ITransactionalAction, IReversibleAction and
 * IUndoableAction. OnRelease drops the property map and resets the nullable flag, so afterwards
 * BOPropertyList and WorkspaceContentChanged both read null while IsPrivate, Documents and
 * ActingObject keep their values.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class represent the set content declaration action for workspace
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetContentDeclaration : AbstractAction, ITransactionalAction, IReversibleAction, IUndoableAction
    {
        #region Private Member Members

        private bool isPrivate;
        private IBusinessObject[] documents;
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        /// <summary>
        /// Each outer key is a business object, and its inner dictionary maps property names to
        /// values for that object. Lookups depend on how the key objects implement equality, and
        /// every key and value must be serializable.
        /// </summary>
        private System.Collections.Generic.Dictionary<IBusinessObject, Dictionary<string, object>> boPropertyList;
       
        #endregion Private Member Members

        #region Constructors

        public WorkspaceActionSetContentDeclaration(ObjectId id)
            : base(id)
        {
        }

        #endregion Constructors

        #region Public Properties

        public bool IsPrivate
        {
            get { return isPrivate; }
            set { isPrivate = value; }
        }

        public IBusinessObject[] Documents
        {
            get { return documents; }
            set { documents = value; }
        }

        public IBusinessObject ActingObject
        {
            get { return actingObject; }
            set { actingObject = value; }
        }

        public bool? WorkspaceContentChanged
        {
            get { return workspaceContentChanged; }
            set { workspaceContentChanged = value; }
        }

        public Dictionary<IBusinessObject, Dictionary<string, object>> BOPropertyList
        {
            get { return boPropertyList; }
            set { boPropertyList = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Called after commitAll so that receiver of the targeter can nullify any references
        /// The targeter itself cannot null out the reference as it is unaware of receiver
        /// </summary>
        public void OnRelease()
        {
            // This guard lets OnRelease run on an unset map, or run twice, without a
            // NullReferenceException.
            if (BOPropertyList != null)
            {
                // Clearing before dropping the reference also empties the dictionary for any other
                // holder of that same instance, not just for this action.
                BOPropertyList.Clear();
                BOPropertyList = null;
            }
            // Once reset, a null flag cannot be told apart from one that was never set.
            if (WorkspaceContentChanged != null)
            {
                // Documents, ActingObject and IsPrivate are left untouched by OnRelease.
                WorkspaceContentChanged = null;
            }
        }

        #endregion Public Methods
    }
}
