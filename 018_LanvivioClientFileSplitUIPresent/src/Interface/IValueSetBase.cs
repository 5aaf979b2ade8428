using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    /// <summary>
    /// Marks the views that show one value set (distribution setting).
    /// </summary>
    public interface IValueSetBase : IView
    {
    }
}
