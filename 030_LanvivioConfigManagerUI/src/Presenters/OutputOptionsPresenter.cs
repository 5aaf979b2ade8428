/*
 * Connects an OutputXMLOptions config object to the output options view. The constructor copies
 * the output path, the remove-old settings, the valid and invalid output file name settings and
 * two error codes into the view. It then subscribes three handlers, each of which writes one
 * edited value into the option and reports the matching error code through StatusEventArgs.
 * SaveChanges writes every view value back, logging most of them. It then pushes the resulting
 * name error codes and the stored invalid file name back into the view.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using System;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// Output options presenter class
    /// </summary>
    public class OutputOptionsPresenter : BaseConfigPresenter
    {
        public OutputOptionsPresenter(IOutputOptionsView view, MainOptionsPresenter mainPresenter) : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(OutputXMLOptions));

            view.ViewTitle = mainPresenter.MainViewTitle;
            view.OutputFilePath = ((IOutputXMLOptions)m_configOption).OutputXMLPath;
            view.RemoveOldFiles = ((IOutputXMLOptions)m_configOption).OutputRemoveOld;
             // A stored day count of zero or less is shown as 30, and the option keeps its own
             // value until SaveChanges writes the view's count back. For example, a stored 0 shows
             // as 30 and is saved as 30 unless the user edits it.
             if (((IOutputXMLOptions)m_configOption).OutputRemoveOldDays <= 0)
                view.RemoveOldFilesDays =30;
             else
            view.RemoveOldFilesDays = ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays;
            view.ValidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).ValidOutputStaticName;
            // The valid-name option is an OutputOptions value passed to the view as an int and
            // cast back in SaveChanges. The invalid-name option is assigned directly, without a
            // cast.
            view.ValidOutputFileNameOption = (int)((IOutputXMLOptions)m_configOption).ValidOutputStaticOption;
            view.InvalidOutputFileNameOption = ((IOutputXMLOptions)m_configOption).InValidOutputStaticOption;
            view.InvalidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName;
            view.OutputPathError = ((IOutputXMLOptions)m_configOption).OutputXMLPathErrorCd;
            view.OutputOldDaysError = ((IOutputXMLOptions)m_configOption).OutputRemoveOldDaysErrorCd;
            view.NewOutputFile += new EventHandler<StatusEventArgs>(OnNewOutputFile);
            view.NewOutputPath += new EventHandler<StatusEventArgs>(OnNewOutputPath);
            view.NewInvalidOutputFile += new EventHandler<StatusEventArgs>(OnNewInvalidOutputFile);
        }

        /// <summary>
        /// Like the other two handlers, this assigns the view's value, reads the matching error
        /// code, sets Status to false when the code is non-empty and always sets Message to the
        /// code.
        /// </summary>
        void OnNewOutputPath(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).OutputXMLPath = ((IOutputOptionsView)m_view).OutputFilePath;
            string err = ((IOutputXMLOptions)m_configOption).OutputXMLPathErrorCd;
            if (!String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }
            e.Message = err;
        }

        void OnNewOutputFile(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).ValidOutputStaticName = ((IOutputOptionsView)m_view).ValidStaticOutputFileName;
            string err = ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd;
            if(!String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }
            e.Message = err;
        }

        void OnNewInvalidOutputFile(object sender, StatusEventArgs e)
        {
            ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName = ((IOutputOptionsView)m_view).InvalidStaticOutputFileName;
            string err = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticNameErrorCd;
            if (!String.IsNullOrEmpty(err))
            {
                e.Status = false;
            }
            e.Message = err;
        }

        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Output Options View Start:");
            // The as cast yields null for a view that is not an IOutputOptionsView, and the next
            // line would then throw NullReferenceException.
            IOutputOptionsView localView = this.m_view as IOutputOptionsView;
            ((IOutputXMLOptions)m_configOption).OutputXMLPath = localView.OutputFilePath;
            ILCLogging.HandleLogging("Output XML Path:" + ((IOutputXMLOptions)m_configOption).OutputXMLPath);

            ((IOutputXMLOptions)m_configOption).OutputRemoveOld = localView.RemoveOldFiles;
            ILCLogging.HandleLogging("Output Remove Old:" + ((IOutputXMLOptions)m_configOption).OutputRemoveOld.ToString());
            ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays = localView.RemoveOldFilesDays;
            ILCLogging.HandleLogging("Output Remove Old Days:" + ((IOutputXMLOptions)m_configOption).OutputRemoveOldDays);
            ((IOutputXMLOptions)m_configOption).ValidOutputStaticOption =
                                          (OutputOptions)localView.ValidOutputFileNameOption;
            // The log shows the enum name derived from the view's int.
            ILCLogging.HandleLogging("Valid Output FileName Option:" + ((OutputOptions)localView.ValidOutputFileNameOption));
            // The valid static name is rewritten, and its error code shown in the view, only when
            // the option is NotSet. For any other option, the name the handler stored while
            // editing is kept.
            if (((IOutputXMLOptions)m_configOption).ValidOutputStaticOption == OutputOptions.NotSet)
            {
                ILCLogging.HandleLogging("ValidOutputStaticOption=OutputOptions.NotSet");
                ((IOutputXMLOptions)m_configOption).ValidOutputStaticName = localView.ValidStaticOutputFileName;
                ILCLogging.HandleLogging("Valid Output Static Name" + ((IOutputXMLOptions)m_configOption).ValidOutputStaticName);
                localView.OutputFileError = ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd;
                ILCLogging.HandleLogging("Output File Error=" + ((IOutputXMLOptions)m_configOption).ValidOutputStaticNameErrorCd);
            }

            ((IOutputXMLOptions)m_configOption).InValidOutputStaticOption = localView.InvalidOutputFileNameOption;
            ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName = localView.InvalidStaticOutputFileName;
            ILCLogging.HandleLogging("Invalid Output Static Name=" + ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName);

			// Put the actual attribute back into the UI, in case it was changed on the previous line.
			((IOutputOptionsView)m_view).InvalidStaticOutputFileName = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticName;

			// Unlike the valid-name error, the invalid-name error code is copied to the view
			// whatever option was chosen.
			localView.OutputInvalidFileError = ((IOutputXMLOptions)m_configOption).InvalidOutputStaticNameErrorCd;

            ILCLogging.HandleLogging("Save Admin Config changes for Output Options View End:");
        }
    }
}
