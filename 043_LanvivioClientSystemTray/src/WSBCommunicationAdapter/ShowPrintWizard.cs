using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.PrintWizard;

namespace WSBCommunicationAdapter
{
    /// <summary>
    /// Opens the print wizard for the items of CommonData.ShowPrintWizard; only one wizard
    /// is open at a time.
    /// </summary>
    public class ShowPrintWizard
    {
        private static ShowPrintWizard s_instance;

        private PrintWizard m_wizard;

        public static ShowPrintWizard GetInstance()
        {
            if (s_instance == null)
            {
                s_instance = new ShowPrintWizard();
            }
            return s_instance;
        }

        private ShowPrintWizard()
        {
            CommonData.Instance().ShowPrintWizard += OnShowPrintWizard;
        }

        /// <summary>
        /// Closes the open wizard without asking, as on log out.
        /// </summary>
        public static void ClosePrintWizard()
        {
            if (s_instance != null && s_instance.m_wizard != null && !s_instance.m_wizard.IsDisposed)
            {
                s_instance.m_wizard.ExitWizard();
            }
        }

        private void OnShowPrintWizard(object sender, SelectedPubEventArgs e)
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

            // The wizard reads what to print from the connection parameters.
            ConnectionParameters.SelectedWorkspace = e.SelectedWorkspace;
            ConnectionParameters.SelectedObjects = (e.SelectedObjects != null) ? new List<IBusinessObject>(e.SelectedObjects) : null;

            m_wizard = new PrintWizard();
            m_wizard.FormClosed += OnWizardClosed;
            m_wizard.Show();
        }

        private void OnWizardClosed(object sender, FormClosedEventArgs e)
        {
            m_wizard = null;
        }
    }
}
