namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Marks a reversible action that goes on the user's undo stack on its own.
    /// </summary>
    public interface IUndoableAction : IReversibleAction
    {
    }
}
