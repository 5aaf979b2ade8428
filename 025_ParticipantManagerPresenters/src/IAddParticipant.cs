using System;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;

namespace ParticipantManager.Presenters
{
    public interface IAddParticipant : IView
    {
        /// <summary>
        /// Dialog used to add a new participant or to edit an existing one.
        /// </summary>
        AddParticipantPresenter Presenter { get; }

		/// <summary>
		/// request that the user should be added with all his changes.
		/// to prevent user to be added the event handler need to set the Cancel property of the arg.
		/// </summary>
		event EventHandler<AllowCancelEventArg> AddUser;

        event EventHandler<EventArgs> SearchEmail;
        event EventHandler<EventArgs> RoleChange;
        event EventHandler<EventArgs> EmailChanged;

        /// <summary>
        /// The four validation events carry a status argument, so the presenter can report whether
        /// each field is valid.
        /// </summary>
        event EventHandler<StatusEventArgs> ValidateEmail;
        event EventHandler<StatusEventArgs> ValidatePhone;
        event EventHandler<StatusEventArgs> ValidateName;
        event EventHandler<StatusEventArgs> ValidateOrganization;
        event EventHandler<EventArgs> ResetDefaultValues;

        /// <summary>
        /// The flag tells the dialog whether it is editing a participant that already exists.
        /// </summary>
        void EditMode(bool existingUser);

        string[] Languages { set; }
        string[] Roles { set; }

        string EMail { get; set;}
        string FirstName { get; set; }
        string LastName { get; set; }
        string Phone { get; set; }
        string Organization { get; set; }

        string Role { get; set; }
        string Language { get; set; }

        bool KeyContact { get; set; }

        IUIWorkspaceUserGroup[] Groups { set; }

        /// <summary>
        /// Groups lists the groups that can be chosen; MemberOf gets and sets the ones selected.
        /// </summary>
        IUIWorkspaceUserGroup[] MemberOf { get; set; }

        /// <summary>
        /// every time a specific role is selected, check if the checkbox should be enabled and uncheck it
        /// </summary>
        bool EnableKeyContact { set; }

        bool IsPlaceholderUser { get; set; }
        bool ShowPlaceholderUser { set; }
        bool EnableLookup { set; }

        /// <summary>
        /// show user that a matching user was found.
        /// </summary>
        void ShowDupUserMessage();

        void ResetEditMode();

        /// <summary>
        /// Sort and alphabet names are separate editable fields from the first and last names.
        /// </summary>
        bool IsLanguageFieldsEnabled { get; set; }
        string SortFirstName { get; set; }
        string SortLastName { get; set; }
        string AlphabetFirstName { get; set; }
        string AlphabetLastName { get; set; }
        string[] MemberRoles { set; } 
        /// <summary>
        /// Member roles are shown only when ShowMemberRoles is set to true.
        /// </summary>
        string[] SelectedMemberRoles { get; set; } 
        bool ShowMemberRoles { set; }

        UserDeclarationType Declaration { get; set; }
        
    }
    
}
