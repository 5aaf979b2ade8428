#region Using Directives

using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class represent the set content declaration action for document
    /// </summary>
    [Serializable]
    public class DocumentActionSetContentDeclaration : AbstractAction, ITransactionalAction, IReversibleAction, IUndoableAction
    {
        #region Private Member Members

        /// <summary>
        /// Serialized with the action, so the value travels with it to the layer that processes it.
        /// </summary>
        private bool isPrivate;
        private IBusinessObject actingObject;
        /// <summary>
        /// Three states: null means nothing recorded yet, and OnRelease resets it to null.
        /// </summary>
        private bool? workspaceContentChanged;
        /// <summary>
        /// Keys are property names. Values must be serializable, or serializing the action fails.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, object> propertyList;

        #endregion Private Member Members

        #region Constructors

        /// <summary>
        /// Every field starts at its default (false or null) until the caller sets it.
        /// </summary>
        public DocumentActionSetContentDeclaration(ObjectId id)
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

        public Dictionary<string, object> PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Called after commitAll so that receiver of the targeter can nullify any references
        /// The targeter itself cannot null out the reference as it is unaware of receiver
        /// </summary>
        public void OnRelease()
        {
            // A null list is skipped, so OnRelease can run more than once.
            if (PropertyList != null)
            {
                // Clear empties the shared instance, so any other holder of this same dictionary
                // also sees it empty.
                PropertyList.Clear();
                PropertyList = null;
            }
            // Resets the tri-state flag so a released action no longer reports a content change.
            if (WorkspaceContentChanged != null)
            {
                WorkspaceContentChanged = null;
            }
        }

        #endregion Public Methods
    }
}
