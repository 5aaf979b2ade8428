/*
 * Declares view contracts for three authentication screens: one for a challenge or password step,
 * one for a one-time-password step, and one that collects a mobile number and an email. Each view
 * raises ProcessAction with plain EventArgs, so a handler must read CurrentAction to learn which
 * action was chosen. Set-only members let the caller push text and modes into the view without
 * reading them back.
 */
using System;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.ClientCommon.Authentication
{
    public enum AuthenticationAction
    {
        Apply,
        Cancel,
        SendCode,
        SendAnotherOne
    }

    public interface IAuthenticationView : IView
    {
        event EventHandler<EventArgs> ProcessAction;
        AuthenticationAction CurrentAction { get; }
        string ChallengeAnswer { get; }
        string ChallengeQuestion { set; }
        string InputPassword { get; }
        bool ChallengeMode { set; }
        bool PasswordMode { set; }
        string WorkspaceName { set; }
        void ShowErrorMessage(string errorcode);
    }


    public interface IOTPAuthenticationView : IView
    {
        event EventHandler<EventArgs> ProcessAction;
        AuthenticationAction CurrentAction { get; }
        string MobileNumber { get; set; }
        string InputPassword { get; }
        bool PasswordMode { set; }
        void ShowErrorMessage(string errorCode);
    }


    public interface IAdditionalInformationRequiredView : IView
    {
        event EventHandler<EventArgs> ProcessAction;
        AuthenticationAction CurrentAction { get; }
        string[] MobileNumbers { set; }
        string MobileNumber { get; set; }
        string Email { get; set; }
        void ShowErrorMessage(string errorCode);
    }
}
