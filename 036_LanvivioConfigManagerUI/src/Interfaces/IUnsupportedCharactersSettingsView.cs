/*
 * Unsupported-character settings view contract for four fields: first and last name, organization
 * name, group name and telephone number. For each field it has a read-write replacement string, a
 * write-only error text, a read-write remove flag, and events for a new replacement character and
 * for a change to the remove flag. One master flag switches the whole feature.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;

	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;

	public interface IUnsupportedCharactersSettingsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> NewUserNameReplacementChar;
		event EventHandler<StatusEventArgs> NewOrgReplacementChar;
		event EventHandler<StatusEventArgs> NewPhoneReplacementChar;
		event EventHandler<StatusEventArgs> NewGroupReplacementChar;
		event EventHandler<StatusEventArgs> RemoveUnSupCharsInFirstLastNameChanged;
		event EventHandler<StatusEventArgs> RemoveUnSupCharsInOrgNameChanged;
		event EventHandler<StatusEventArgs> RemoveUnSupCharsInGroupNameChanged;
		event EventHandler<StatusEventArgs> RemoveUnSupCharsInTelephoneNumberChanged;

		/// <summary>
		/// A single switch over all four fields, with no change event of its own.
		/// </summary>
		bool EnableReplaceOrRemoveInvalidCharacter
		{
			get;
			set;
		}

		string FirstLastNameReplaceCharacter
		{
			get;
			set;
		}

		string OrganizationNameReplaceCharacter
		{
			get;
			set;
		}

		string GroupNameReplaceCharacter
		{
			get;
			set;
		}

		/// <summary>
		/// Replacement characters are strings, not chars, so this contract does not enforce a
		/// length of one.
		/// </summary>
		string TelephoneNumeberReplaceCharacter
		{
			get;
			set;
		}

		string FirstLastNameReplaceCharacterError
		{
			set;
		}

		string OrganizationNameReplaceCharacterError
		{
			set;
		}

		string GroupNameReplaceCharacterError
		{
			set;
		}

		string TelephoneNumeberReplaceCharacterError
		{
			set;
		}

		bool RemoveFirstLastNameInvalidCharacter
		{
			get;
			set;
		}

		bool RemoveOrganizationNameInvalidCharacter
		{
			get;
			set;
		}

		bool RemoveGroupNameInvalidCharacter
		{
			get;
			set;
		}

		bool RemoveTelephoneNumeberInvalidCharacter
		{
			get;
			set;
		}
	}
}
