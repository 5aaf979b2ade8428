namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// Marks an object shown by a view that a presenter binds to a business object.
    /// </summary>
    public interface IUIObject
    {
    }
}
