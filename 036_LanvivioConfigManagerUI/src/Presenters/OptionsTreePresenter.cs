/*
 * Holds the options tree view passed to its constructor and runs Initialize once while
 * constructing.
 */
using System;

using Lanvivio.ConfigManagerUI.Interfaces;

using Lanvivio.ClientController.Presenters;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class OptionsTreePresenter
    {
        #region Private variables
        /// <summary>
        /// View.
        /// </summary>
        private IOptionsTreeView m_view = null;
        #endregion

        #region Public Methods
        /// <summary>
        /// Constructor of options tree presenter.
        /// </summary>
        /// <param name="view">options tree view.</param>
        public OptionsTreePresenter(IOptionsTreeView view)
        {
            m_view = view;
            // Initialize runs after m_view is assigned, so any view access inside it sees the
            // supplied view.
            Initialize();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initializes the presenter.
        /// </summary>
        private void Initialize()
        {
        }
        #endregion

        #region Event Handlers

        void OnOptionSelected(object sender, EventArgs e)
        {
        }

        void OnValidateOption(object sender, Lanvivio.Client.ClientCommon.StatusEventArgs e)
        {
        }
        #endregion
    }
}
