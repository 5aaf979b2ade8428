/*
 * Base for presenters. It holds the view given to its constructor and exposes the current user
 * through the shared AbstractController instance. It also gives subclasses a logged way to load
 * that user's preferences, and an init hook that does nothing unless overridden.
 */
using System;
using System.Globalization;

using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.BaseUI
{
    public abstract class BasePresenter
    {
        #region Private Fields

        private IView view;

        #endregion

        #region Presenter Properties

        public IView View
        {
            get { return view; }
        }

        public IUser CurrentUser
        {
            // Reads the static controller instance on every access, so
            // AbstractController.m_instance must be set before this is used.
            get { return AbstractController.m_instance.User; }
        }
        #endregion

        #region Presenter virtual Methods

        protected virtual void init()
        { }

        #endregion

        # region Presenter .Ctors

        protected BasePresenter(IView view)
        {
            this.view = view;
        }

        #endregion

        /// <summary>
        /// The finally block logs the exit on both success and failure. Any exception goes to
        /// ILCException.HandleException and the caller gets null instead, so callers must treat
        /// null as preferences being unavailable.
        /// </summary>
        protected UserPreferences GetUserPreferences()
        {
            try
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadUserPreferences Requested at {0} ", DateTime.Now), LogMessageType.Information, LogMessagePriority.Medium);
                return CurrentUser.RetrieveUserOption();
            }
            catch(Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                return null;
            }
            finally
            {
                ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "LoadUserPreferences Exited at {0} ", DateTime.Now), LogMessageType.Information, LogMessagePriority.Medium);
            }
        }

    }
}
