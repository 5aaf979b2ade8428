/*
 * Contract for a login view: it raises Cancel, exposes the selected MFAOptions value, and shows
 * session, SMS and verification-field states.
 */
using System;
using System.Windows.Forms;

namespace Lanvivio.Client.ClientCommon
{
    public interface ILoginMFAOptions
    {
        event EventHandler<EventArgs> Cancel;
        void ShowSessionExpiredError();
        void ClearVerificationFields();
        void ShowSMSNotReceived();
        void ShowSMSSent();
        MFAOptions SelectedOption { get; set; }
    }
}
