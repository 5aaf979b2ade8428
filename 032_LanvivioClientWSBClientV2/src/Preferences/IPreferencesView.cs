/*
 * Contract for the preferences dialog. The caller pushes in the workspace lists and the current
 * user and workspace preferences through set-only properties. Launch opens the dialog on a chosen
 * starting tab and returns a bool. Save, reload and set-default requests come back as events.
 * SelectedWorkspace is the only member that can be both read and written.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.WSBClientV2.WorkspaceList;

namespace Lanvivio.Client.WSBClientV2.Preferences
{
    public interface IPreferencesView : IView
    {
        /// <summary>
        /// Main data used to populate the view
        /// </summary>
        IList<UIWorkspaceItem> WorkspaceList { set; }
        IList<UIWorkspaceItem> X5WorkspaceList { set; }
        IList<UIWorkspaceItem> ArcWorkspaceList { set; }

        UserPreferences CurrentUserPreferences { set; }
        WorkspacePreferences CurrentWorkspacePreferences { set; }

        UIWorkspaceItem SelectedWorkspace { get; set;}

        
        bool IndexFlag { set; }

        bool ContentFlag { set; }

        event EventHandler<UserPreferenceArgs> SaveUserPreferences;

        bool Launch(IntialTab initialTab);

        event EventHandler<WorkspacePreferenceArgs> SaveWorkspacePreferences;
        event EventHandler<WorkspacePreferenceArgs> ReloadWorkspacePreferences;
        event EventHandler<EventArgs> SetDefaultUserPreferences;
        event EventHandler<WorkspacePreferenceArgs> SetDefaultWorkspacePreferences;

        bool ShowPreProcessingOptions { set; }

    }

    /// <summary>
    /// Only LookNFeel is numbered explicitly: General is 0, Workspace is 1 and LookNFeel is 3, so
    /// no member has the value 2.
    /// </summary>
    public enum IntialTab
    {
        General,
        Workspace,
        LookNFeel = 3
    }

}
