/*
 * Carries a stack of ITransactionalAction items, the IBusinessObject they act on, and a nullable
 * workspace-changed flag, and declares IUndoableAction and IReversibleAction. No collection is
 * created here, so the stack stays null until a caller assigns one. OnRelease changes only the
 * flag, returning it to null.
 */
using System.Collections.Generic;
using System.Collections;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// UndoableTransactionalActionStack
    /// </summary>
    public class UndoableTransactionalActionStack : IUndoableAction, IReversibleAction
    {
        #region Variables

        /// <summary>
        /// transaction stack
        /// </summary>
        private Stack<ITransactionalAction> transactionalActionsStack;
        /// <summary>
        /// acting object
        /// </summary>
        private IBusinessObject actingObject;
        /// <summary>
        /// Workspace content changes flag
        /// </summary>
        private bool? workspaceContentChanged;

        #endregion Variables

        #region Properties

        /// <summary>
        /// TransactionalActionsStack
        /// </summary>
        public Stack<ITransactionalAction> TransactionalActionsStack
        {
            set { transactionalActionsStack = value; }
            get { return transactionalActionsStack; }
        }
        /// <summary>
        /// ActingObject
        /// </summary>
        public IBusinessObject ActingObject
        {
            set { actingObject = value; }
            get { return actingObject; }
        }

        /// <summary>
        /// WorkspaceContentChanged
        /// </summary>
        public bool? WorkspaceContentChanged
        {
            set { workspaceContentChanged = value; }
            get { return workspaceContentChanged; }
        }

        #endregion Properties

        #region Method

        /// <summary>
        /// OnRelease
        /// </summary>
        public void OnRelease()
        {
            // The flag can be null, true or false. After OnRelease it is null whatever it held, so
            // a later reader cannot tell what value it had before the release.
            if (WorkspaceContentChanged.HasValue)
            {
                WorkspaceContentChanged = null;
            }
        }
        #endregion Method
    }
}
