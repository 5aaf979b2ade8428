/*
 * Shows the close-exchange view when CommonData raises its launch event, then closes the exchange
 * on request. The launch handler stores the current workspace. TerminateExchange later validates
 * and terminates that stored workspace, using the deal values read from the view. Failures are
 * reported through the view as localized messages, with a generic fallback.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public class CloseExchangePresenter : WorkspacePresenter
    {
        ICloseExchangeView view;
        /// <summary>
        /// Set only by the launch handler; stays null until a launch finds a workspace, and keeps
        /// the earlier one if a later launch finds none.
        /// </summary>
        private IWorkspace currentWorkspace = null;

        public CloseExchangePresenter(ICloseExchangeView view)
            : base(view)
        {
            this.view = view;
            CommonData.Instance().LaunchCloseExchangeView += new EventHandler<EventArgs>(CloseExchangePresenter_LaunchCloseExchangeView);
            view.ProcessAction += new EventHandler<EventArgs>(View_ProcessAction);
        }

        private void View_ProcessAction(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns true only when validation and termination both report OK; with no stored
        /// workspace it returns false and shows nothing.
        /// </summary>
        public Boolean TerminateExchange()
        {
            Boolean isSuccess = false;
            if (currentWorkspace != null)
            {
                WSBResponse response = currentWorkspace.ValidateExchangeTermination();
                if (response.MainResponse == Response.OK)
                {
                    // Runs only after validation returned OK, so the view's deal values reach the
                    // workspace only for a validated exchange.
                    WSBResponse terminationResponse = currentWorkspace.ExchangeTermination(view.DealComplete, view.DealCurrency, view.DealRange, view.ClosingDate);
                    if (terminationResponse.MainResponse == Response.OK)
                    {
                        view.ShowSuccessMessage(String.Format(ILResources.GetString("CloseExchange_Success_Message"), view.ClosingDate.ToString("MM/dd/yyyy")));
                        isSuccess = true;
                    }
                    else
                    {
                        // The error code is used as a resource key; an empty or null lookup falls
                        // back to the generic validation text.
                        String errorMsg = ILResources.GetString(terminationResponse.ErrorCode);
                        if (String.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = ILResources.GetString("CloseExchange_Validate_Error");
                        }
                        view.ShowErrorMessage(errorMsg);
                    }
                }
                else
                {
                    String errorMsg = ILResources.GetString(response.ErrorCode);
                    if (String.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = ILResources.GetString("CloseExchange_Validate_Error");
                    }
                    view.ShowErrorMessage(errorMsg);
                }
            }
            return isSuccess;
        }
        private void CloseExchangePresenter_LaunchCloseExchangeView(object sender, EventArgs e)
        {
            try
            {
                if (CommonData.Instance().CurrentWorkspace != null)
                {
                    currentWorkspace = CommonData.Instance().CurrentWorkspace;
                }
                // No workspace was ever stored, so the view is not shown.
                if (currentWorkspace == null)
                {
                    return;
                }
                view.ShowCloseExchangeView();
            }
            catch (Exception ex)
            {
                // Exceptions are passed to HandleException instead of reaching the code that
                // raised the event.
                ILCException.HandleException(ex);
            }
        }
    }
}
