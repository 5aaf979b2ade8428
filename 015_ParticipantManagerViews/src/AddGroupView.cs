using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI.Messaging;
using ParticipantManager.Presenters;
using ParticipantManager.Views.Properties;

namespace ParticipantManager.Views {
	public partial class AddGroupView : XtraForm, IAddGroup {
		private AddGroupPresenter m_presenter;

		public AddGroupView( IUIWorkspace workspace ) : this( workspace, null ) { }

		public AddGroupView( IUIWorkspace workspace, IUIWorkspaceUserGroup group ) {
			this.InitializeComponent();
			// The designer items are replaced with items whose values are GroupDefaultFolderType,
			// so that the DefaultFolderType cast can read EditValue.
			this.DefaultFolderTypeRadioGroup.Properties.Items.Clear();
			this.DefaultFolderTypeRadioGroup.Properties.Items.Add( new RadioGroupItem( GroupDefaultFolderType.None, ILResources.GetEnumString( GroupDefaultFolderType.None ) ) );
			this.DefaultFolderTypeRadioGroup.Properties.Items.Add( new RadioGroupItem( GroupDefaultFolderType.CurrentUserPrivate, ILResources.GetEnumString( GroupDefaultFolderType.CurrentUserPrivate ) ) );
			this.DefaultFolderTypeRadioGroup.Properties.Items.Add( new RadioGroupItem( GroupDefaultFolderType.CurrentUserInbox, ILResources.GetEnumString( GroupDefaultFolderType.CurrentUserInbox ) ) );
			// Index 0 is Normal, the type the selection handler treats as needing no folder path.
			this.DefaultFolderTypeRadioGroup.SelectedIndex = 0;
			// The presenter is created after the radio items exist, so any DefaultFolderType set
			// from then on has a matching item.
			this.m_presenter = new AddGroupPresenter( this, workspace, group );
			this.Text = Resources.AGV_Title;
			this.labelGroupName.Text = Resources.AGV_GroupName;
			this.labelGroupType.Text = Resources.AGV_GroupType;
			this.labelGroupNote.Text = Resources.AGV_GroupNote;
			this.btnAddContinue.Text = Resources.AGV_AddContinue;
			this.btnAddClose.Text = Resources.AGV_AddClose;
			this.btnClose.Text = Resources.AGV_Close;

			// A non-null group means edit mode: the save button replaces both add buttons. A new
			// group starts with both add buttons disabled until a valid name is typed.
			if (group != null) {
				this.Text = Resources.AGV_EditGroup;
				this.btnAddContinue.Visible = false;
				this.btnAddClose.Text = Resources.AGV_Save;
			} else {
				this.btnAddContinue.Enabled = false;
				this.btnAddClose.Enabled = false;
			}
			// This overrides the designer's MaxLength, so GroupValidation.Length is the limit that
			// applies.
			editName.Properties.MaxLength = (int)GroupValidation.Length;

			this.DefaultFolderLabel.Text = Resources.AGV_DefaultFolderLabel;
			this.browseButton.Text = Resources.AGV_Browse;
		}

		#region IAddGroup Members

		///<summary>
		/// A hook for the presenter
		///</summary>
		public AddGroupPresenter Presenter {
			get { return this.m_presenter; }
		}

		/// <summary>
		/// Array of group types 
		/// </summary>
		public string[] Types { set { comboType.Properties.Items.AddRange( value ); } }

		public string GroupName {
			get { return this.editName.Text.Trim(); }
			set { editName.Text = value; }
		}

		public string DefaultFolderPath {
			get { return this.DefaultFolderPathTextEdit.Text; }
			set { this.DefaultFolderPathTextEdit.Text = value; }
		}

		public GroupDefaultFolderType DefaultFolderType {
			// The unboxing cast holds only because every radio item's value is a
			// GroupDefaultFolderType, as added in the constructor.
			get { return (GroupDefaultFolderType) this.DefaultFolderTypeRadioGroup.EditValue; }
			set { this.DefaultFolderTypeRadioGroup.EditValue = value; }
		}

		public string Type {
			get { return this.comboType.SelectedItem as string; }
			set { this.comboType.SelectedItem = value; }
		}

		public string Note {
			get { return memoNote.Text; }
			set {
				string note = value;
				// Bare \n line ends become \r\n so that the memo shows the line breaks. Null and
				// empty both give an empty memo.
				memoNote.Text = String.IsNullOrEmpty(note) ? String.Empty : note.Replace("\r\n", "\n").Replace("\n", "\r\n");
			}
		}

		/// <summary>
		/// Displays the Error message
		/// </summary>
		public void ShowDupMessage() {
			ILMessageBox.Show( this, Resources.AGV_DupUser, Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand );
		}
		/// <summary>
		/// Change the UI to indicate edit mode.
		/// </summary>
		public void EditMode() {
			this.comboType.Enabled = false;
		}

		public bool ShowDefaultFolderPath {
			set {
				this.DefaultFolderTypeRadioGroup.Visible =
				 this.DefaultFolderLabel.Visible =
				 this.DefaultFolderPathTextEdit.Visible =
				 this.browseButton.Visible = value;
			}
		}
		#endregion

		#region Validation

		/// <summary>
		/// Utility method that determines if the dialog has validation errors using the 
		/// DXErrorProvider component to determine.
		/// </summary>
		private bool hasErrors() {
			return String.IsNullOrEmpty( editName.Text ) || this.dxErrorProvider1.HasErrors;
		}

		#endregion

		#region UI Events
		/// <summary>
		/// Event fired when the creation of a group has been requested.
		/// </summary>
		public event EventHandler<AllowCancelEventArg> AddGroup;

		/// <summary>
		/// Event fired when the user selects the Add and Continue button.
		/// The dialog remains open for the next group.
		/// </summary>
		///<param name="sender">Source of the event.</param>
		///<param name="e">An EventArgs that contains no data.</param>
		private void btnAddContinue_Click( object sender, EventArgs e ) {
			if ( this.AddGroup != null ) {
				AllowCancelEventArg args = new AllowCancelEventArg();
				this.AddGroup( sender, args );
			}
			// Focus returns to the name so that the next group can be typed straight away.
			this.editName.Focus();
		}

		/// <summary>
		/// Event fired when the user selects the Add and Close button. If validation passes,
		/// the dialog is closed.  Otherwise errors are displayed to the user and the dialog remains open.
		/// </summary>
		///<param name="sender">Source of the event.</param>
		///<param name="e">An EventArgs that contains no data.</param>
		private void btnAddClose_Click( object sender, EventArgs e ) {
			if ( this.AddGroup != null ) {
				AllowCancelEventArg args = new AllowCancelEventArg();
				this.AddGroup( sender, args );
				// Add & Close carries DialogResult.OK, so the click has already marked a modal
				// dialog as accepted. Resetting it to None keeps the dialog open when a handler
				// cancels the add.
				if ( args.Cancel ) {
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			this.Close();
		}

		/// <summary>
		/// Event fired when the contents of the Group name or type is changed.  This event is used to enable or disable
		/// the Add buttons based on the determination that the dialog is valid or invalid at this time.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">An EventArgs that contains no data.</param>
		private void editValueChanged( object sender, EventArgs e ) {
			// A name is rejected if it has a forbidden character, a tab, or an encoded form of a
			// forbidden character.
			if ( editName.Text.IndexOfAny( GroupValidation.NotAllowedChars ) >= 0 || editName.Text.IndexOf( '\t' ) >= 0
				 || CommonUtilities.HasGroupnameAnyEncodedCharacters( editName.Text, GroupValidation.NotAllowedChars ) ) {
				string msg = Resources.AGV_InvalChar;
				dxErrorProvider1.SetError( editName, msg );
			} else {
				// The error is cleared only if one is set, which leaves the provider untouched on
				// ordinary typing.
				if ( !string.IsNullOrEmpty( dxErrorProvider1.GetError( editName ) ) )
					dxErrorProvider1.SetError( editName, string.Empty );
			}
			// Both add buttons follow hasErrors: an empty name or any provider error disables
			// them.
			btnAddClose.Enabled = !hasErrors();
			btnAddContinue.Enabled = !hasErrors();
		}

		/// <summary>
		/// Event fired automatically by the OS to determine if the input is valid. Use this to perform validation logic.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Information about the event.</param>
		private void editName_Validating( object sender, CancelEventArgs e ) {
			// A name of only whitespace counts as empty here, because GroupName returns the
			// trimmed text.
			if ( editName.Text.Trim( ).Length == 0 ) {
				string msg = Resources.APV_MustHaveOneChar;
				dxErrorProvider1.SetError( editName, msg );
			} else if ( editName.Text.IndexOfAny( GroupValidation.NotAllowedChars ) >= 0 || editName.Text.IndexOf( '\t' ) >= 0
				 || CommonUtilities.HasGroupnameAnyEncodedCharacters( editName.Text, GroupValidation.NotAllowedChars ) ) {
				string msg = Resources.AGV_InvalChar;
				dxErrorProvider1.SetError( editName, msg );
			}

			btnAddClose.Enabled = !hasErrors();
			btnAddContinue.Enabled = !hasErrors();
		}

		public event EventHandler<EventArgs> BrowseFolder;

		private void browseButton_Click( object sender, EventArgs e ) {
			if ( this.BrowseFolder != null ) {
				this.BrowseFolder( this, EventArgs.Empty );
			}
		}

		private void DefaultFolderTypeRadioGroup_SelectedIndexChanged( object sender, EventArgs e ) {
			// Normal needs no path, so any chosen path is dropped. The other types pick a folder
			// through BrowseFolder.
			if ( this.DefaultFolderTypeRadioGroup.SelectedIndex == 0 ) {
				this.DefaultFolderPathTextEdit.Text = String.Empty;
				this.browseButton.Enabled = false;
			}
			else {
				this.browseButton.Enabled = true;
			}
		}
		#endregion
	}
}
