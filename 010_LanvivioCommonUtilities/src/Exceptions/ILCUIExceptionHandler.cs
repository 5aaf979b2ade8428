using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;

namespace Lanvivio.Common.Utilities.Exceptions
{
    #region ILCUIExceptionHandler
    /// <summary>
    /// class containing the exception handler.
    /// </summary>
    [ConfigurationElementType(typeof(Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration.CustomHandlerData))]
    public class ILCUIExceptionHandler : IExceptionHandler
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ignore"></param>
        public ILCUIExceptionHandler(NameValueCollection ignore)
        {
        }

        #endregion

        #region Overloaded HandleException Implementation

        /// <summary>
        /// This method handles the exception.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="correlationID"></param>
        /// <returns></returns>
        public Exception HandleException(Exception exception, Guid correlationID)
        {
            // The cast requires the policy to route only ILCBaseApplicationException instances (or
            // subclasses) to this handler. Any other type throws InvalidCastException.
            System.Windows.Forms.DialogResult result = ShowThreadExceptionDialog((ILCBaseApplicationException)exception);

            // Exits the program when the user clicks Abort. 
            if (result == System.Windows.Forms.DialogResult.Abort)
            {
                // Application.Exit closes the forms and returns here. The exception is still
                // returned to the policy afterwards.
                System.Windows.Forms.Application.Exit();
            }

            // The same instance is returned unchanged, so later handlers in the policy chain and
            // any rethrow see the original exception.
            return exception;
        }

        #endregion

        #region Private Implementation

        /// <summary>
        /// This method shows the Dialog box.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private System.Windows.Forms.DialogResult ShowThreadExceptionDialog(ILCBaseApplicationException e)
        {
            // The two trailing line breaks pad the dialog text. A null DisplayMessageToUser or
            // Title shows as empty text instead of failing.
            return MessageBox.Show(e.DisplayMessageToUser + Environment.NewLine + Environment.NewLine, e.Title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        #endregion
    }
    #endregion
}
