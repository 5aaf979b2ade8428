/*
 * Handles entering a one-time password that is tied to a mobile number, and requesting that
 * another one be sent. Construction caches the workspace's multi-factor mode, turns the view's
 * password input on only when that mode is OTP, and subscribes to the view's ProcessAction. Apply
 * validates the typed password together with view.MobileNumber, while SendAnotherOne asks the
 * workspace to resend to that number. Both paths test the live mode from the workspace rather than
 * the cached field and report failures through the view's ShowErrorMessage; only a failed
 * validation also sets CommonData.IsAuthenticationFailed.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public class OTPAuthenticationPresenter : BasePresenter
    {
        /// <summary>
        ///     Current Authentication Method
        /// </summary>
        private WorkspaceEntryResponse authenticationMethod;

        /// <summary>
        ///     View Interface
        /// </summary>
        private IOTPAuthenticationView view;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="view"></param>
        public OTPAuthenticationPresenter(IOTPAuthenticationView view) : base(view)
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

            // With no workspace, authenticationMethod stays at the enum's default value.
            if (workspace != null)
            {
                authenticationMethod = workspace.GetMultiFactorAuthenticationMode();
            }

            // Set authentication mode
            SetAuthenticationMethodToView();

            view.ProcessAction += OnProcessAction;
        }

        /// <summary>
        ///     Set Authentication Method
        /// </summary>
        private void SetAuthenticationMethodToView()
        {
            // Only OTP is handled, and only by setting PasswordMode to true; nothing here sets it
            // false, so other modes leave the view's own initial state.
            switch (authenticationMethod)
            {
                case WorkspaceEntryResponse.OTP:
                    view.PasswordMode = true;
                    break;
            }
        }

        /// <summary>
        ///     On a process action occur from OTPAuthenticationView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAction(object sender, EventArgs e)
        {
            var workspace = CommonData.Instance().CurrentSecuredWorkspace;

            if (workspace == null)
            {
                return;
            }

            // Apply validates and SendAnotherOne resends; any other action does nothing.
            switch (view.CurrentAction)
            {
                case AuthenticationAction.Apply:
                    ProcessMultiFactorAuthentication(workspace);
                    break;

                case AuthenticationAction.SendAnotherOne:
                    ProcessMobileNumberForAuthentication(workspace);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        ///     Process Multi Factor Authentication
        /// </summary>
        /// <param name="workspace"></param>
        private bool ProcessMultiFactorAuthentication(IWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();
            // Starting from Success means a non-OTP mode returns true without any validation call.
            response.MainResponse = Response.Success;

            // Otp Authentication
            if (workspace.GetMultiFactorAuthenticationMode() == WorkspaceEntryResponse.OTP)
            {
                // Unlike AuthenticationPresenter, validation also passes the mobile number the
                // code was sent to.
                response = workspace.ValidateOneTimePasswordByDeliveryMethod(view.InputPassword, view.MobileNumber);
            }

            if (response.MainResponse == Response.Failure)
            {
                if (!string.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(response.ErrorCode);
                }
                // Set on every failed validation, even when no message was shown; this class never
                // clears it.
                CommonData.Instance().IsAuthenticationFailed = true;
            }

            return response.MainResponse == Response.Success;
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
                // As above, a non-OTP mode sends nothing and reports success.
                response.MainResponse = Response.Success;

                if (workspace.GetMultiFactorAuthenticationMode() == WorkspaceEntryResponse.OTP)
                {
                    // The second argument is false here, whereas
                    // AdditionalInformationRequiredPresenter passes true for the initial send.
                    response = workspace.SendOneTimePasswordToDeliveryMethod(view.MobileNumber, false);
                }

                // A failed resend shows the error code but, unlike validation, does not set
                // IsAuthenticationFailed.
                if (response.MainResponse == Response.Failure && !string.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(response.ErrorCode);
                }

                return response.MainResponse == Response.Success;

            }
            catch (UserCancelledException)
            {
                // Only user cancellation is caught; any other exception propagates out of
                // OnProcessAction to whatever raised the view's event.
                return false;
            }
        }
    }
}
