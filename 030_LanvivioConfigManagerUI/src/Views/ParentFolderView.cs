/*
 * A placeholder options view with no controls of its own. It satisfies IBaseOptionsView with an
 * empty name, no presenter and no validation errors, and declares InvalidSettings without raising
 * it.
 */
using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Client.ClientCommon;

using GARRORIX.AdminSettings.Platform.Interfaces;


namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class ParentFolderView : UserControl, IBaseOptionsView
    {
        public ParentFolderView()
        {
            InitializeComponent();
        }

        #region IBaseOptionsView

        public string ViewName
        {
            get { return string.Empty; }
        }

        public BaseConfigPresenter Presenter
        {
            // Callers receive null here rather than a presenter.
            get { return null; }
        }

        public string ValidationErrors
        {
            get { return string.Empty; }
        }

        public event System.EventHandler InvalidSettings;
        #endregion
    }
}
