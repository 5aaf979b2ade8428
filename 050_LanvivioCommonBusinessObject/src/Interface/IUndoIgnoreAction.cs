namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Marks an action that leaves the undo and redo stacks as they are. Any other action that is
    /// not undoable clears both stacks.
    /// </summary>
    public interface IUndoIgnoreAction
    {
    }
}
