/*
 * Gives this client a concrete presenter bound to a view.
 */
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public class ClientPresenter : BasePresenter
    {
        public ClientPresenter(IView view)
            : base(view)
        {
        }
    }
}
