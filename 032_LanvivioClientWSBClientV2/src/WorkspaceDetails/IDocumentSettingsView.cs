/*
 * Document settings dialog. The caller fills in format, title, size, index number, ownership and
 * the available groups and users, then calls ShowDocumentSettingWindow. ProcessAction carries no
 * data, so the handler reads CurrentAction to learn which change was made, then reads the matching
 * getter, such as NewName, EffectiveDate, Declaration, SelectedGroup or SelectedUser.
 */
using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails
{ 
    public interface IDocumentSettingsView : IView
    {
        bool IsArcExchange { get;set;}
        bool IsPrivate { set;get;}
        bool IsPrivateUser { set;}
        bool EnablePvP { set; }
        bool EnableEffectiveDate { set; }
        bool BulkSelectionMode { set; }

        bool ShowIndexNumber { set; }

        string IndexNumber { set; }


        string DocumentFormat { set;}
        string DocumentTitle { set; }
        string DocumentSize { set; }

        /// <summary>
        /// Both EffectiveDate and Declaration are nullable, so null stands for no value chosen.
        /// </summary>
        DateTime? EffectiveDate { get; set;}
        PubsDeclaration? Declaration { get; set;}

        DocumentOwnershipType OwnerShipType { get; set;}

        GroupUIObject[] AvailableGroupList { set;}

        GroupUIObject SelectedGroup { get; set;}

        UserUIObject[] AvailableUserList { set; }

        UserUIObject SelectedUser { get; set; }

        bool ShowDocumentSettingWindow();

        event EventHandler<EventArgs> ProcessAction;

        DocumentSettingAction CurrentAction { get; }

        String SelectedFilePath { get; }

        Boolean EnableReplace { set;}
        Boolean EnableOwnership { set;}

        String NewName { get;}

        bool KeyDownCheck { set; get; }

        void ShowInvalidNameMessage(string message, string title);
    }
        
    /// <summary>
    /// Values that CurrentAction reports: rename, replace, effective date, declaration, ownership
    /// type, owning group, owning user, and ValidateRename as a separate name check.
    /// </summary>
    public enum DocumentSettingAction
    { 
        Rename,
        ReplaceDocument,
        UpdateEffectiveDate,
        UpdateDeclaration,
        UpdateOwnershipType,
        UpdateOwingGroup,
        UpdateOwingUser,
        ValidateRename,

    };

}
