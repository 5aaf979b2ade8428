/*
 * Base for the options-page presenters. It keeps the page view, the shared main presenter and the
 * option object that a subclass loads. On save, the main presenter calls SaveChanges, then
 * persists ConfigOption and reads ValidationError.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class BaseConfigPresenter
    {
        protected MainOptionsPresenter m_mainOptPresenter;

        protected IBaseOptionsView m_view;

        protected IConfigOption m_configOption;

        public BaseConfigPresenter(IBaseOptionsView view, MainOptionsPresenter mainPresenter)
        {
            m_view = view;
            m_mainOptPresenter = mainPresenter;
        }

        public IConfigOption ConfigOption { get { return m_configOption; } }

        public virtual void SaveChanges()
        { 
        }

        public string ValidationError
        {
            get { return m_view.ValidationErrors; }
        }
    
    }
}
