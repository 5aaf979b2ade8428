/*
 * Declares a page of unsupported-character settings for four fields: first and last name,
 * organization, group and telephone. For each field it exposes a replacement string, a set-only
 * error string and a remove flag. It also declares a master enable flag and events raised on a new
 * replacement or a changed remove flag.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IUnsupportedCharactersSettingsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewUserNameReplacementChar;
        event EventHandler<StatusEventArgs> NewOrgReplacementChar;
        event EventHandler<StatusEventArgs> NewPhoneReplacementChar;
        event EventHandler<StatusEventArgs> NewGroupReplacementChar;
        event EventHandler<StatusEventArgs> RemoveUnSupCharsInFirstLastNameChanged;
        event EventHandler<StatusEventArgs> RemoveUnSupCharsInOrgNameChanged;
        event EventHandler<StatusEventArgs> RemoveUnSupCharsInGroupNameChanged;
        event EventHandler<StatusEventArgs> RemoveUnSupCharsInTelephoneNumberChanged;

        //UI data
     
        bool EnableReplaceOrRemoveInvalidCharacter { get; set; }
        /// <summary>
        /// Replacement values are strings rather than chars, so a view can hand over empty or
        /// multi-character text for the presenter to check.
        /// </summary>
        string FirstLastNameReplaceCharacter { get; set; }
        string OrganizationNameReplaceCharacter { get; set; }
        string GroupNameReplaceCharacter { get; set; }
        string TelephoneNumeberReplaceCharacter { get; set; }
        /// <summary>
        /// These error properties are set-only, so messages flow into the view and cannot be read
        /// back.
        /// </summary>
        string FirstLastNameReplaceCharacterError { set; }
        string OrganizationNameReplaceCharacterError { set; }
        string GroupNameReplaceCharacterError { set; }
        string TelephoneNumeberReplaceCharacterError { set; }

        /// <summary>
        /// Each remove flag pairs with one of the four ...Changed events declared above.
        /// </summary>
        bool RemoveFirstLastNameInvalidCharacter { get; set; }
        bool RemoveOrganizationNameInvalidCharacter { get; set; }
        bool RemoveGroupNameInvalidCharacter { get; set; }
        bool RemoveTelephoneNumeberInvalidCharacter { get; set; }

    }
}
