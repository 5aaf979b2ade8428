using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.MainWizard;

namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Opens the download wizard for the items of CommonData.ShowDownloadWizard; only one wizard
    /// is open at a time.
    /// </summary>
    public class ShowDownloadWizard
    {
        private static ShowDownloadWizard s_instance;

        private MainWizard m_wizard;

        public static ShowDownloadWizard GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new ShowDownloadWizard();
            }
            return s_instance;
        }

        private ShowDownloadWizard()
        {
            CommonData.Instance().ShowDownloadWizard += OnShowDownloadWizard;
        }

        /// <summary>
        /// Closes the open wizard without asking, as on log out.
        /// </summary>
        public static void CloseDownloadWizard()
        {
            if (s_instance != null && s_instance.m_wizard != null && !s_instance.m_wizard.IsDisposed)
            {
                s_instance.m_wizard.ExitWizard();
            }
        }

        private void OnShowDownloadWizard(object sender, SelectedPubEventArgs e)
        {
            if (m_wizard != null && !m_wizard.IsDisposed)
            {
                if (m_wizard.WindowState == FormWindowState.Minimized)
                {
                    m_wizard.WindowState = FormWindowState.Normal;
                }
                m_wizard.Activate();
                return;
            }

            // The wizard reads what to download from the connection parameters.
            ConnectionParameters.SelectedWorkspace = e.SelectedWorkspace;
            ConnectionParameters.SelectedObjects = (e.SelectedObjects != null) ? new List<IBusinessObject>(e.SelectedObjects) : null;

            m_wizard = new MainWizard();
            m_wizard.FormClosed += OnWizardClosed;
            m_wizard.Show();
        }

        private void OnWizardClosed(object sender, FormClosedEventArgs e)
        {
            m_wizard = null;
        }
    }
}
