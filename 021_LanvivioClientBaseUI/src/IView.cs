namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// Marks a view that a presenter works with.
    /// </summary>
    public interface IView
    {
    }
}
