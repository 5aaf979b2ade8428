/*
 * Declares the output options page: output path, old-file removal flag and day count, and a static
 * file name for both valid and invalid output.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IOutputOptionsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewOutputPath;
        event EventHandler<StatusEventArgs> NewOutputFile;
        event EventHandler<StatusEventArgs> NewInvalidOutputFile;

        //UI Control properties
        string ViewTitle { set; }

        string OutputFilePath { get; set;}
        bool RemoveOldFiles { get; set;}
        int RemoveOldFilesDays { get; set;}
        /// <summary>
        /// The valid-name choice is a plain int, while the invalid-name choice uses the
        /// InvalidOutputFileNameOptions enum, so the two are set differently.
        /// </summary>
        int ValidOutputFileNameOption { get; set; }
        string ValidStaticOutputFileName { get; set; }
        string InvalidStaticOutputFileName { get; set; }
        InvalidOutputFileNameOptions InvalidOutputFileNameOption { get; set; }

        /// <summary>
        /// These four error strings are set-only, one per checked input, so the view only receives
        /// messages.
        /// </summary>
        string OutputPathError { set; }
        string OutputFileError { set; }
        string OutputOldDaysError { set; }
        string OutputInvalidFileError { set; }

    }
}
