using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Presenter for the client views; all behaviour comes from BasePresenter with the view passed
    /// through.
    /// </summary>
    public class ClientPresenter : BasePresenter
    {
        /// <summary>
        /// Constructor that sets the view.
        /// </summary>
        /// <param name="view"></param>
        public ClientPresenter(IView view) : base(view)
        {
        }
    }
}
