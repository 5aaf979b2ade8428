/*
 * Connects an InputXMLOptions config object to an input options view. The constructor fills the
 * view with the stored input file name, input path, high-priority path and their error codes, then
 * subscribes three handlers. Each handler writes one edited value from the view into the option
 * and reads back the matching error code. It reports that code through the StatusEventArgs, so the
 * view learns whether the entry was accepted. SaveChanges only clears the input path error code.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;
using System;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Presenter class for input options
    /// </summary>
    public class InputOptionsPresenter : BaseConfigPresenter
    {
        public InputOptionsPresenter(IInputOptionsView view, MainOptionsPresenter mainPresenter) : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(InputXMLOptions));

            // The title comes from the main presenter, so it matches the main view.
            view.ViewTitle = mainPresenter.MainViewTitle;
            view.InputFileName = ((IInputXMLOptions)m_configOption).InputXMLName;
            view.InputFilePath = ((IInputXMLOptions)m_configOption).InputXMLPath;
            view.InputPathError = ((IInputXMLOptions)m_configOption).InputXMLPathErrorCd;
            view.InputFileError = ((IInputXMLOptions)m_configOption).InputXMLNameErrorCd;
            view.HiPriorityPath = ((IInputXMLOptions)m_configOption).HiPriorityXMLPath;
            view.HiPriorityPathError = ((IInputXMLOptions)m_configOption).HiPriorityXMLPathErrorCd;
            view.NewInputPath += new EventHandler<StatusEventArgs>(OnNewInputPath);
            view.NewHiPriorityPath += new EventHandler<StatusEventArgs>(OnNewHiPriorityPath);
            view.NewInputFile += new EventHandler<StatusEventArgs>(OnNewInputFile);
        }

        /// <summary>
        /// The error code is read after the name is assigned. A non-empty code sets Status to
        /// false, and Message is set to the code either way, including null or empty when there is
        /// no error. Status is never set to true here, so on success it keeps whatever value the
        /// view gave it.
        /// </summary>
        void OnNewInputFile(object sender, StatusEventArgs e)
        {
            ((IInputXMLOptions)m_configOption).InputXMLName = ((IInputOptionsView)m_view).InputFileName;
            string err = ((IInputXMLOptions)m_configOption).InputXMLNameErrorCd;
            if (! String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }
            e.Message = err;
        }

        /// <summary>
        /// Follows the same assign-then-read-error pattern as OnNewInputFile, for the input path,
        /// and logs the stored path with its error code.
        /// </summary>
        void OnNewInputPath(object sender, StatusEventArgs e)
        {
            ((IInputXMLOptions)m_configOption).InputXMLPath = ((IInputOptionsView)m_view).InputFilePath;
            string err = ((IInputXMLOptions)m_configOption).InputXMLPathErrorCd;
            if (!String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }

            e.Message = err;

            ILCLogging.HandleLogging("InputOptions-OnNewInputPath:InputXMLPath=" + ((IInputXMLOptions)m_configOption).InputXMLPath + "err=" + err);
        }

        /// <summary>
        /// Follows the same pattern for the high-priority path.
        /// </summary>
        void OnNewHiPriorityPath(object sender, StatusEventArgs e)
        {
            ((IInputXMLOptions)m_configOption).HiPriorityXMLPath = ((IInputOptionsView)m_view).HiPriorityPath;
            string err = ((IInputXMLOptions)m_configOption).HiPriorityXMLPathErrorCd;
            if (!String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }
            e.Message = err;

            ILCLogging.HandleLogging
                 ("InputOptions-OnNewHiPriorityPath:HiPriorityPath=" + ((IInputXMLOptions)m_configOption).HiPriorityXMLPath + "err=" + err);
        }

        /// <summary>
        /// Nothing is copied from the view here, because the handlers already wrote each edited
        /// value into the option. Only the input path error code is reset to null.
        /// </summary>
        public override void SaveChanges()
        {
            ((IInputXMLOptions)m_configOption).InputXMLPathErrorCd = null;
        }
    }
}
