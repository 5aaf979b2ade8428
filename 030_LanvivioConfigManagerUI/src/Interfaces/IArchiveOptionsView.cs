/*
 * Declares the archive options page: an archive path, a remove-old-files flag and its day count.
 * It raises an event with a new path, and takes title and error strings that it can only receive.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IArchiveOptionsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewArchivePath;

        string ViewTitle { set; }

        string ArchiveFilePath { get; set;}
        bool RemoveOldFiles { get; set;}
        int RemoveOldFilesDays { get; set;}

        string ArchivePathError { set; }
        string OldFileDaysError { set; }
    }
}
