/*
 * Declares the input options page: an input file name, an input path and a high-priority path, all
 * read-write.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IInputOptionsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewInputPath;
        event EventHandler<StatusEventArgs> NewInputFile;
        event EventHandler<StatusEventArgs> NewHiPriorityPath;

        string ViewTitle { set; }
        string InputFileName { get; set; }
        string InputFilePath { get; set; }
        /// <summary>
        /// Each error property is set-only, so a presenter can push a message into the view but
        /// never read one back.
        /// </summary>
        string InputPathError { set; }
        string InputFileError { set; } 
        string HiPriorityPath { get; set; }   
        string HiPriorityPathError { set; }
    }
}
