/*
 * View contract for a dialog that adds or edits a group. It exposes the name, type, note and
 * default folder settings, raises AddGroup and BrowseFolder, and can show a duplicate-group
 * message or switch to edit mode.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;

namespace ParticipantManager.Presenters
{
    public interface IAddGroup
    {
        event EventHandler<AllowCancelEventArg> AddGroup;
        event EventHandler<System.EventArgs> BrowseFolder;

        AddGroupPresenter Presenter { get; }

        string[] Types { set; }
        string GroupName { get; set;}
        string Type { get; set; }
        string Note { get; set; }
        string DefaultFolderPath { get; set; }
        GroupDefaultFolderType DefaultFolderType { get; set; }

        /// <summary>
        /// show user that a matching group found
        /// </summary>
        void ShowDupMessage();

        /// <summary>
        /// edit mode
        /// </summary>
        void EditMode();

        bool ShowDefaultFolderPath { set; }
    }
}
