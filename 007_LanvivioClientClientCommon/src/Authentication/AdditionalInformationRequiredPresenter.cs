/*
 * Presents the step that sends a one-time password to a mobile number chosen in the view. On
 * construction it fills the view with the current secured workspace's mobile numbers and email,
 * then subscribes to the view's ProcessAction event. When the view raises that event with SendCode
 * as its current action, the presenter asks the workspace to send the code and shows the
 * response's error code through the view if sending failed. The workspace is looked up again from
 * CommonData on every action rather than kept in a field.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public class AdditionalInformationRequiredPresenter : BasePresenter
    {
        /// <summary>
        ///     View Interface
        /// </summary>
        private IAdditionalInformationRequiredView view;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="view"></param>
        public AdditionalInformationRequiredPresenter(IAdditionalInformationRequiredView view) : base(view)
        {
            this.view = view;
            Initialize();
        }

        /// <summary>
        ///     Initialize objects/properties
        /// </summary>
        private void Initialize()
        {
            var workspace = CommonData.Instance().CurrentSecuredWorkspace;

            // With no secured workspace the view's number list and email are left unset, and only
            // the event subscription below takes place.
            if (workspace != null)
            {
                view.MobileNumbers = workspace.GetUserMobileNumbers();
                view.Email = workspace.GetUserEmail();
            }

            // After this subscription, every ProcessAction raised by the view reaches
            // OnProcessAction.
            view.ProcessAction += OnProcessAction;
        }

        /// <summary>
        ///     On a process action occur from AdditionalInformationRequiredView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAction(object sender, EventArgs e)
        {
            var workspace = CommonData.Instance().CurrentSecuredWorkspace;

            // Without a workspace the action is dropped silently and no message is shown.
            if (workspace == null)
            {
                return;
            }

            // Only SendCode is acted on; every other action falls to the default branch and does
            // nothing.
            switch (view.CurrentAction)
            {
                case AuthenticationAction.SendCode:
                    // The bool result is discarded, so the view learns of a failure only through
                    // ShowErrorMessage.
                    ProcessMobileNumberForAuthentication(workspace);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        ///     Process mobile number request for Authentication
        /// </summary>
        /// <param name="workspace"></param>
        private bool ProcessMobileNumberForAuthentication(IWorkspace workspace)
        {
            try
            {
                WSBResponse response = new WSBResponse();
                // Starting from Success means that when the workspace mode is not
                // SELECT_OTP_DELIVERY_OPTION nothing is sent and the method still returns true.
                response.MainResponse = Response.Success;

                if (workspace.GetMultiFactorAuthenticationMode() == WorkspaceEntryResponse.SELECT_OTP_DELIVERY_OPTION)
                {
                    // The second argument is true here, while the resend path in
                    // OTPAuthenticationPresenter passes false for the same call.
                    response = workspace.SendOneTimePasswordToDeliveryMethod(view.MobileNumber, true);
                }

                // A failure that carries no error code shows nothing to the user.
                if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(response.ErrorCode);
                }

                return response.MainResponse == Response.Success;
            }
            catch (UserCancelledException)
            {
                // User cancellation and, in the next handler, any other exception both end in
                // false without showing a message.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
