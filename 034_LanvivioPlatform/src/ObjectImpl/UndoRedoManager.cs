using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This class is a singleton class which is responsible for
    /// maintaining undo and redo list across all sessions.
    /// 
    /// At any point of time there will be two stacks maintained
    /// one for undo and one for redo operations. Both the stacks 
    /// will be restricted to a configurable size.
    /// 
    /// The undo operation is determined by provided methods
    /// by the individual components like objectmgr that is a part of
    /// components of PM and document manager.
    /// </summary>
    [Serializable]
    class UndoRedoManager
    {
        #region Private variables

        /// <summary>
        /// Null until the first IsUndoRedoEnabled call. After that, the configuration value is
        /// cached for the life of the singleton.
        /// </summary>
        private bool? isUndoRedoEnabled = null;

        private Stack<IUndoableAction> undoStack = new Stack<IUndoableAction>();

        private Stack<IUndoableAction> redoStack = new Stack<IUndoableAction>();

        /// <summary>
        /// Maximum number of entries each stack holds. PushActionInStack drops the oldest entry
        /// once this limit is reached.
        /// </summary>
        private int undoRedoStackSize = 10;

        #endregion

        /// <summary>
        /// Private constructor to introduce singleton behaviour
        /// </summary>
        private UndoRedoManager()
        {
            // Int32.Parse throws if "UndoRedoStackSize" is missing or not a number. Because this
            // runs while the nested class initializes the instance, Instance then fails with a
            // TypeInitializationException.
            undoRedoStackSize = Int32.Parse(
                BusinessConfiguration.GetConfigurationValue(
                    "UndoRedoStackSize"));
        }

        /// <summary>
        /// Singleton instance of this class
        /// All other public methods should go
        /// through instance obtained using this property.
        /// </summary>
        public static UndoRedoManager Instance
        {
            get
            {
                return Nested.instance; //return instance of nested class.
            }
        }


        /// <summary>
        /// Checks if undo redo operations enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsUndoRedoEnabled()
        {
            if (!isUndoRedoEnabled.HasValue)
            {
                isUndoRedoEnabled = false;

                string undoRedoEnabled = BusinessConfiguration.GetConfigurationValue(
                    "EnabledUndoRedo");

                // Only the text "true", trimmed and in any case, enables undo and redo. Anything
                // else, including a missing value, leaves them disabled.
                if (!String.IsNullOrEmpty(undoRedoEnabled) && undoRedoEnabled.Trim().ToLower().Equals("true"))
                    isUndoRedoEnabled = true;
            }

            return isUndoRedoEnabled.Value;
        }

        /// <summary>
        /// Checks undoable actions on current stack
        /// </summary>
        /// <param name="transactionalActionsStack"></param>
        /// <returns></returns>
        internal bool AreAllTransactionalActionsUndoable(Stack<ITransactionalAction> transactionalActionsStack)
        {
            // Returns true when the stack is null or empty, or when every entry implements
            // IUndoableAction. The first entry that does not returns false.
            bool isInvalidActionPresent = true;

            if (transactionalActionsStack != null && transactionalActionsStack.Count > 0)
            {
                ITransactionalAction[] transactionalActions = transactionalActionsStack.ToArray();

                if(transactionalActions != null && transactionalActions.Length > 0)
                {
                    foreach(ITransactionalAction tAction in transactionalActions)
                    {
                        if (!(tAction is IUndoableAction))
                        {
                            isInvalidActionPresent = false;

                            break;
                        }
                    }
                }
            }

            return isInvalidActionPresent;
        }        

        /// <summary>
        /// This method will be called whenever object
        /// configures an action for undo.
        /// 
        /// It will take action from onUndoableAction() method/delegate
        /// of object's method and add it to undo stack.
        /// 
        /// If the undo stack is beyond its capacity then remove the
        /// first one from it.
        /// 
        /// Other case is - if the explicit user undo's operation the 
        /// undo action from the undo stack shuold be added in a 
        /// redo stack. In such a case we need not to reset redo stack.
        /// </summary>
        internal void AddToUndoStack(IUndoableAction action)
        {
            PushActionInStack(ref undoStack, action);
        }
        
        /// <summary>
        /// Removes last action from undo stack and apply it.
        /// Also save the removd action in the redoStack.
        /// </summary>
        internal void UndoLastAction()
        {
            try
            {
                if (!IsUndoRedoEnabled())
                    return;

                if (undoStack.Count > 0)
                {
                    // The action is popped before it is reversed, so it leaves the undo stack even
                    // if reversing it throws. In that case the exception is logged and the action
                    // is not moved to redo.
                    IUndoableAction actionToUndo = undoStack.Pop();

                    if (actionToUndo != null && actionToUndo.ActingObject != null)
                    {
                        if (actionToUndo is AbstractAction)
                        {
                            (actionToUndo.ActingObject as AbstractBusinessObject).OnReverseAction(actionToUndo);
                            actionToUndo.OnRelease();
                        }
                        else if (actionToUndo is UndoableTransactionalActionStack)
                        {
                            UndoableTransactionalActionStack undoableAction = actionToUndo as UndoableTransactionalActionStack;

                            if (undoableAction.ActingObject != null && undoableAction.TransactionalActionsStack != null
                                && undoableAction.TransactionalActionsStack.Count > 0)
                            {
                                // Popping and pushing into a new stack reverses the order. Entries
                                // are undone newest first, and the rebuilt stack lets
                                // RedoLastAction pop them oldest first, replaying them in their
                                // original order.
                                Stack<ITransactionalAction> transactionalActionsStack = new Stack<ITransactionalAction>();

                                while (undoableAction.TransactionalActionsStack.Count > 0)
                                {
                                    ITransactionalAction tAction = undoableAction.TransactionalActionsStack.Pop();

                                    if (tAction != null && tAction.ActingObject != null)
                                    {
                                        (tAction.ActingObject as AbstractBusinessObject).OnReverseAction(tAction);
                                    }

                                    tAction.OnRelease();
                                    transactionalActionsStack.Push(tAction);
                                }

                                undoableAction.TransactionalActionsStack = transactionalActionsStack;
                            }
                        }

                        // Pushing to redo goes through the size cap like the undo stack, so redo
                        // history is bounded too.
                        PushActionInStack(ref redoStack, actionToUndo);
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Gets the undoStack
        /// </summary>
        /// <returns></returns>
        internal Stack<IUndoableAction> GetUndoStack()
        {
            return undoStack;
        }

        /// <summary>
        /// Sets the undoStack
        /// </summary>
        /// <param name="undoStack"></param>
        internal void SetUndoStack(Stack<IUndoableAction> undoStack)
        {
            this.undoStack = undoStack;
        }

        /// <summary>
        /// Gets the redoStack
        /// </summary>
        /// <returns></returns>
        internal Stack<IUndoableAction> GetRedoStack()
        {
            return redoStack;
        }

        /// <summary>
        /// Sets the redoStack
        /// </summary>
        /// <param name="redoStack"></param>
        internal void SetRedoStack(Stack<IUndoableAction> redoStack)
        {
            this.redoStack = redoStack;
        }

        /// <summary>
        /// Removes the last action from redo stack
        /// and apply it.
        /// Also save the applied action into undo stack.
        /// </summary>
        internal void RedoLastAction()
        {
            try
            {
                if (!IsUndoRedoEnabled())
                    return;

                if (redoStack.Count > 0)
                {
                    IUndoableAction actionToRedo = redoStack.Pop();

                    if (actionToRedo != null && actionToRedo.ActingObject != null)
                    {
                        if (actionToRedo is AbstractAction)
                        {
                            (actionToRedo.ActingObject as AbstractBusinessObject).onAction((actionToRedo as AbstractAction));
                        }
                        else if (actionToRedo is UndoableTransactionalActionStack)
                        {
                            UndoableTransactionalActionStack undoableAction = actionToRedo as UndoableTransactionalActionStack;

                            if (undoableAction.ActingObject != null && undoableAction.TransactionalActionsStack != null
                                && undoableAction.TransactionalActionsStack.Count > 0)
                            {
                                Stack<ITransactionalAction> transactionalActionsStack = new Stack<ITransactionalAction>();

                                while (undoableAction.TransactionalActionsStack.Count > 0)
                                {
                                    ITransactionalAction tAction = undoableAction.TransactionalActionsStack.Pop();

                                    if (tAction != null && tAction.ActingObject != null)
                                    {
                                        (tAction.ActingObject as AbstractBusinessObject).onAction(tAction as AbstractAction);
                                    }

                                    transactionalActionsStack.Push(tAction);
                                }

                                undoableAction.TransactionalActionsStack = transactionalActionsStack;
                            }
                        }

                        // The redone action returns to the undo stack under the same size cap.
                        AddToUndoStack(actionToRedo);
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Clears undo and redo since undo stack reference is reference from WorkspaceObjectMgr.
        /// In Windows SessionTerminate of WorkspaceObjectMgr should also take care of clearing list.
        /// </summary>
        public void ClearUndoRedoStacks()
        {
            undoStack.Clear();
            redoStack.Clear();
        }

        internal void ClearRedoStack()
        {
            redoStack.Clear();
        }
        internal int GetUndoStackSize()
        {
            return undoStack.Count;
        }

        internal int GetRedoStackSize()
        {
            return redoStack.Count;
        }

        /// <summary>
        /// This method checks the action configured for undo and if it is configured
        /// then it will be preserved till the time next action is different.
        /// Commit/Flush will be considered as boundries. Once user perform post commit operation that
        /// should be next unit of undo and redo. [SDAT Framework can not save undo redo stacks across
        /// multilple client sessions].
        /// </summary>
        /// <param name="action"></param>
        internal void SetActionsForUndo(AbstractAction action)
        {
            if (!IsUndoRedoEnabled())
                return;

            if (action is IUndoableAction)
            {
                AddToUndoStack(action as IUndoableAction);
            }
            else if (!(action is IUndoIgnoreAction))
            {
                // Any action that is neither undoable nor marked to be ignored wipes both
                // histories. Undo therefore cannot reach back across such an action, for example a
                // commit.
                ClearUndoRedoStacks();
            }
        }

        /// <summary>
        /// Private method to add object to redo/undo Stack
        /// as per predefined queue size.
        /// </summary>
        /// <param name="stack"></param>
        /// <param name="action"></param>
        private void PushActionInStack(ref Stack<IUndoableAction> stack, IUndoableAction action)
        {
            try
            {
                // At capacity, the oldest entry is dropped so the new action fits. For example,
                // with a size of 10 and 10 entries, the result is the 9 newest plus the new one.
                if (stack.Count >= undoRedoStackSize)
                {
                    // ToArray lists the newest entry first. Iterating from Length-2 down to 0
                    // skips the oldest entry and adds the rest oldest first, so the Stack
                    // constructor leaves the newest on top.
                    IUndoableAction[] actions = stack.ToArray();
                    IList<IUndoableAction> actionsToPush = new List<IUndoableAction>();

                    for (int iCounter = actions.Length - 2; iCounter >= 0; iCounter--)
                    {
                        actionsToPush.Add(actions[iCounter]);
                    }

                    stack.Clear();
                    // Because a new stack is assigned here, the parameter is passed by ref so the
                    // caller's field is replaced. Any other holder of the old stack reference sees
                    // it cleared.
                    stack = new Stack<IUndoableAction>(actionsToPush);
                    stack.Push(action);
                }
                else
                {
                    stack.Push(action);
                }
            }
            catch(Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
        }

        #region Internal nested class to initiate singleton behaviour

        /// <summary>
        /// This is a singleton class to initiate singleton behaviour.
        /// We need private READONLY variable for the instance.
        /// Nested class will be made instansiated only on its access
        /// so it will solve piblem of singleton which instantiates object
        /// when class is first accessed.
        /// </summary>
        //====================================
        private class Nested
        {
            /// <summary>
            /// An explicit static constructor stops the type from being marked beforefieldinit, so
            /// the instance is created only on the first access to Instance.
            /// </summary>
            static Nested()
            {
            }

            internal static readonly UndoRedoManager instance = new UndoRedoManager();
        }

        #endregion
    }
}
