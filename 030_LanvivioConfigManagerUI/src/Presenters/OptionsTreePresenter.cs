/*
 * Stores the options tree view passed to its constructor and calls Initialize once; no view events
 * are subscribed within this class.
 */
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class OptionsTreePresenter
    {
        private IOptionsTreeView m_view;
        

        public OptionsTreePresenter(IOptionsTreeView view)
        {
            m_view = view;
            Initialize();
        }

        private void Initialize()
        {
        }

        private void OnOptionSelected(object sender, System.EventArgs e)
        {
        }

        private void OnValidateOption(object sender, StatusEventArgs e)
        {
        }
        
    }
}
