/*
 * Cancelable event data for a folder permission warning. It carries the message, a
 * don't-show-again option text, and either several button captions or one OK caption. The
 * constructor used decides which: it sets IsConfirmation and leaves the other caption property
 * null.
 */
using System.ComponentModel;

using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    public class WarningMessageEventArgs : CancelEventArgs
    {
        string errorMessage;
        string donotShowOptionText;
        string[] buttonsText;
        string okButtonText;
        bool isConfirmation;
        FolderPermissionWarningTypes warningMessageType;

        public string ErrorMessage
        {
            get { return (errorMessage); }
        }

        public string DonotShowOptionText
        {
            get { return (donotShowOptionText); }
        }

        public string[] ButtonsText
        {
            get { return (buttonsText); }
        }

        public string OkButtonText
        {
            get { return (okButtonText); }
        }

        public bool IsConfirmation
        {
            get { return (isConfirmation); }
        }

        public FolderPermissionWarningTypes WarningMessageType
        {
            get { return (warningMessageType); }
        }

        /// <summary>
        /// Confirmation form: IsConfirmation is true and OkButtonText stays null.
        /// </summary>
        public WarningMessageEventArgs(FolderPermissionWarningTypes warningMessageType, string errorMessage, string donotShowOptionText, string[] buttonsText)
        {
            this.errorMessage = errorMessage;
            this.donotShowOptionText = donotShowOptionText;
            this.buttonsText = buttonsText;
            this.isConfirmation = true;
            this.warningMessageType = warningMessageType;
        }

        /// <summary>
        /// Plain notice: IsConfirmation is false and ButtonsText stays null. A bare null as the
        /// last argument matches both constructors and will not compile without a cast.
        /// </summary>
        public WarningMessageEventArgs(FolderPermissionWarningTypes warningMessageType, string errorMessage, string donotShowOptionText, string okButtonText)
        {
            this.errorMessage = errorMessage;
            this.donotShowOptionText = donotShowOptionText;
            this.okButtonText = okButtonText;
            this.isConfirmation = false;
            this.warningMessageType = warningMessageType;
        }
    }
}
