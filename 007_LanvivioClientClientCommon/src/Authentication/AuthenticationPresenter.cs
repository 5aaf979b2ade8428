/*
 * Drives the second-factor dialog for the current secured workspace, which asks either a challenge
 * question or for a one-time password. Construction reads the workspace's multi-factor mode once
 * into authenticationMethod, fills in the workspace name and challenge question, sets which input
 * group is visible, and subscribes to the view's ProcessAction. When the view raises Apply, the
 * answer or password is validated by the workspace, with the mode read again from the workspace
 * instead of the cached field. A failure shows the error code when one is present and sets
 * CommonData's IsAuthenticationFailed flag, which this class never reads or clears.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using System;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public class AuthenticationPresenter : BasePresenter
    {
        /// <summary>
        ///     Current Multi Factor Authentication Mode
        /// </summary>
        private WorkspaceEntryResponse authenticationMethod;

        /// <summary>
        ///     View Interface
        /// </summary>
        private IAuthenticationView view;

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="view"></param>
        public AuthenticationPresenter(IAuthenticationView view) : base(view)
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

            // With no workspace, authenticationMethod keeps the enum's default value and the
            // view's name and question stay unset.
            if (workspace != null)
            {
                authenticationMethod = workspace.GetMultiFactorAuthenticationMode();
                view.WorkspaceName = workspace.DisplayName;
                view.ChallengeQuestion = workspace.GetMultiFactorChallengeQuestion();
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
            // Only ASK_QUESTION and OTP change visibility, each showing its own group and hiding
            // the other; any other mode leaves both groups as they already are.
            switch (authenticationMethod)
            {
                case WorkspaceEntryResponse.ASK_QUESTION:
                    view.ChallengeMode = true;
                    view.PasswordMode = false;
                    break;
                case WorkspaceEntryResponse.OTP:
                    view.PasswordMode = true;
                    view.ChallengeMode = false;
                    break;
            }
        }

        /// <summary>
        ///     On a process action occur from AuthenticationView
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

            // Only Apply is handled; with no default branch, other actions are ignored.
            switch (view.CurrentAction)
            {
                case AuthenticationAction.Apply:
                    ProcessMultiFactorAuthentication(workspace);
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
            // Starting from Success means a mode that is neither ASK_QUESTION nor OTP skips
            // validation entirely and yields true.
            response.MainResponse = Response.Success;

            // Security Challenge
            if (workspace.GetMultiFactorAuthenticationMode() == WorkspaceEntryResponse.ASK_QUESTION)
            {
                // The mode is fetched from the workspace again for each check, so it can differ
                // from the cached authenticationMethod that chose which group is visible.
                response = workspace.ValidateChallengeAnswer(view.ChallengeAnswer);
            }
            // Otp Authentication
            else if (workspace.GetMultiFactorAuthenticationMode() == WorkspaceEntryResponse.OTP)
            {
                response = workspace.ValidateOneTimePassword(view.InputPassword);
            }

            if (response.MainResponse == Response.Failure)
            {
                if(!string.IsNullOrEmpty(response.ErrorCode))
                {
                    view.ShowErrorMessage(response.ErrorCode);
                }
                // The flag is set on every failure, including those with no message shown.
                CommonData.Instance().IsAuthenticationFailed = true;
            }

            // OnProcessAction ignores this result, so success has no effect inside this presenter.
            return response.MainResponse == Response.Success;
        }
    }
}
