namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Marks a reversible action that is undone and redone as part of a transaction stack rather
    /// than on its own.
    /// </summary>
    public interface ITransactionalAction : IReversibleAction
    {
    }
}
