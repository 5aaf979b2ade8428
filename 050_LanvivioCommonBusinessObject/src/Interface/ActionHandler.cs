using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Handles an action sent to a business object and returns its result.
    /// </summary>
    public delegate object ActionHandler(AbstractAction baseAction);
}
