/*
 * Keeps the output settings page in step with the shared output-XML options object that the main
 * presenter returns for the OutputXMLOptions type. The constructor copies the stored path, the
 * cleanup flag and its day count, the file-name options and the stored error codes into the view,
 * then attaches three handlers. Each handler writes one edited value from the view into the
 * options object at once and passes the object's matching error code back through the event
 * arguments. SaveChanges copies every field from the view into the object, logging each step, and
 * pushes the file-name error codes back to the view.
 */
namespace Lanvivio.ConfigManagerUI.Presenters
{
    #region Namespace

    using System;

    using GARRORIX.AdminSettings.Platform.Interfaces;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
    using Lanvivio.ConfigManagerUI.Interfaces;

    using Lanvivio.Client.ClientCommon;

    using Lanvivio.Common.Utilities.Logging;

    using Lanvivio.Common.Utilities;

    #endregion Namespace

    /// <summary>
    /// Presenter class for OutputOptions
    /// </summary>
    public class OutputOptionsPresenter : BaseConfigPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputOptionsPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="mainPresenter">
        /// The main presenter.
        /// </param>
        public OutputOptionsPresenter(IOutputOptionsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // The options object is looked up by type on the main presenter and kept in the base
            // class field, which every handler and SaveChanges cast to IOutputXMLOptions.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(OutputXMLOptions));
            view.ViewTitle = mainPresenter.MainViewTitle;

            // Initializing UI
            view.OutputFilePath = ((IOutputXMLOptions)m_configOption).OutputXMLPath;
            view.RemoveOldFiles = ((IOutputXMLOptions)m_configOption).OutputRemoveOld;

            // A stored day count of zero or less is shown as 30: a stored 0 or -5 displays 30,
            // while 45 displays 45. Only the view gets this default; the stored value changes only
            // when SaveChanges writes the view's count back.
            if (((IOutputXMLOptions)m_configOption).OutputRemoveOldDays <= 0)
            {
                view.RemoveOldFilesDays = 30;
            }
            else
            {
                view.RemoveOldFilesDays = ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays;
            }

            view.ValidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).ValidOutputStaticName;
            // The option is shown as its int value; SaveChanges casts the view's int back to
            // OutputOptions.
            view.ValidOutputFileNameOption = (int)((IOutputXMLOptions)m_configOption).ValidOutputStaticOption;
            view.InvalidOutputFileNameOption = ((IOutputXMLOptions)m_configOption).InValidOutputStaticOption;
            view.InvalidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName;
            // Stored error codes are shown as soon as the page opens, before any field is edited.
            view.OutputPathError = ((IOutputXMLOptions)m_configOption).OutputXMLPathErrorCd;
            view.OutputOldDaysError = ((IOutputXMLOptions)m_configOption).OutputRemoveOldDaysErrorCd;

            // Register for State changes
            view.NewOutputFile += new EventHandler<StatusEventArgs>(OnNewOutputFile);
            // Handlers are attached only after every view field above is filled, so those
            // assignments run with none of them attached.
            view.NewOutputPath += new EventHandler<StatusEventArgs>(OnNewOutputPath);
            view.NewInvalidOutputFile += new EventHandler<StatusEventArgs>(OnNewInvalidOutputFile);
        }

        /// <summary>
        /// To keep only latest error message for output path
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewOutputPath(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).OutputXMLPath = ((IOutputOptionsView)m_view).OutputFilePath;
            // The error code is read right after the path is written, so it belongs to the path
            // just entered.
            var result = ((IOutputXMLOptions)m_configOption).OutputXMLPathErrorCd;
            if (!string.IsNullOrEmpty(result))
            {
                // Status is only ever cleared here. When there is no error code, it keeps whatever
                // value the event arguments already carried.
                e.Status = false;
            }

            // The message is replaced on every call, even with a null or empty code. Only the
            // newest error for this field is kept, and an old one is wiped once the path passes.
            e.Message = result;
        }

        /// <summary>
        /// To keep only latest error message for output file name
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewOutputFile(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).ValidOutputStaticName = ((IOutputOptionsView)m_view).ValidStaticOutputFileName;
            // This follows the same pattern as the path handler, for the name used with valid
            // output; the code comes from ValidOutputStaticNameErrorCd.
            var result = ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd;

            if (!string.IsNullOrEmpty(result))
            {
                e.Status = false;
            }

            e.Message = result;
        }

        /// <summary>
        /// To keep only latest error message for invalid output file name
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewInvalidOutputFile(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName = ((IOutputOptionsView)m_view).InvalidStaticOutputFileName;
            // This follows the same pattern for the name used with invalid output, with its code
            // from InvalidOutputStaticNameErrorCd.
            var result = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticNameErrorCd;

            if (!string.IsNullOrEmpty(result))
            {
                e.Status = false;
            }

            e.Message = result;
        }

        /// <summary>
        /// Save changes to Config Manager UI
        /// </summary>
        public override void SaveChanges()
        {
            // Each field is copied from the view into the options object and then read back from
            // the object for the debug log, so the log shows what the object holds after the
            // assignment.
            ILCLogging.HandleLogging("Save Config Manager UI changes for Output Options View Start:", LogMessageType.Debug, LogMessagePriority.High);
            IOutputOptionsView view = this.m_view as IOutputOptionsView;
            ((IOutputXMLOptions)m_configOption).OutputXMLPath = view.OutputFilePath;
            ILCLogging.HandleLogging("Output XML Path:" + ((IOutputXMLOptions)m_configOption).OutputXMLPath, LogMessageType.Debug, LogMessagePriority.High);
            ((IOutputXMLOptions)m_configOption).OutputRemoveOld = view.RemoveOldFiles;
            ILCLogging.HandleLogging("Output Remove Old:" + ((IOutputXMLOptions)m_configOption).OutputRemoveOld.ToString(), LogMessageType.Debug, LogMessagePriority.High);
            ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays = view.RemoveOldFilesDays;
            ILCLogging.HandleLogging("Output Remove Old Days:" + ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays, LogMessageType.Debug, LogMessagePriority.High);
            ((IOutputXMLOptions)m_configOption).ValidOutputStaticOption = (OutputOptions)view.ValidOutputFileNameOption;
            // The log text shows the enum name produced by casting the view's int to
            // OutputOptions.
            ILCLogging.HandleLogging("Valid Output FileName Option:" + (OutputOptions)view.ValidOutputFileNameOption, LogMessageType.Debug, LogMessagePriority.High);
            // The static name and its error code are taken only when the chosen option equals
            // OutputOptions.NotSet. For any other option, the stored ValidOutputStaticName and the
            // view's OutputFileError stay as they were.
            if ((int)((IOutputXMLOptions)m_configOption).ValidOutputStaticOption == (int)OutputOptions.NotSet)
            {
                ILCLogging.HandleLogging("ValidOutputStaticOption=OutputOptions.NotSet", LogMessageType.Debug, LogMessagePriority.High);
                ((IOutputXMLOptions)m_configOption).ValidOutputStaticName = view.ValidStaticOutputFileName;
                ILCLogging.HandleLogging("Valid Output Static Name" + ((IOutputXMLOptions)m_configOption).ValidOutputStaticName, LogMessageType.Debug, LogMessagePriority.High);
                // The error code goes to the view's file error field rather than being returned.
                view.OutputFileError = ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd;
                ILCLogging.HandleLogging("Output File Error=" + ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd, LogMessageType.Debug, LogMessagePriority.High);
            }

            ((IOutputXMLOptions)m_configOption).InValidOutputStaticOption = view.InvalidOutputFileNameOption;
            ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName = view.InvalidStaticOutputFileName;
            ILCLogging.HandleLogging("Invalid Output Static Name=" + ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName, LogMessageType.Debug, LogMessagePriority.High);
            ((IOutputOptionsView)m_view).InvalidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName;
            // Unlike the valid name, the invalid name and its error code are saved and shown
            // whatever option is chosen.
            view.OutputInvalidFileError = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticNameErrorCd;
            ILCLogging.HandleLogging("Save Admin Config changes for Output Options View End:", LogMessageType.Debug, LogMessagePriority.High);
        }
    }
}
