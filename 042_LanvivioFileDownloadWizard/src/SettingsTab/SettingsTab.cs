/*
 * A settings page for the download wizard, built as a WinForms user control that holds two
 * parallel sets of option controls: the default pages and the ILC pages. The constructor localizes
 * all captions. It then keeps only one pair of tab pages, chosen by comparing the client id with
 * "ilc-c". Assigning DownloadOptions stores the options and pushes their values into both control
 * sets. Reading DownloadOptions copies the state of the visible set back into the stored options
 * before returning them. The setter must therefore run before the first read.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.SettingsTab
{
	public class SettingsTab : UserControl, IWizardTab, ISettingsTab, IWizView
	{
		#region Private Variables

		
		/// <summary>
		/// Created last in the constructor with this control as its view, and returned unchanged by
		/// the Presenter property.
		/// </summary>
		SettingsTabPresenter m_presenter;
		/// <summary>
		/// Filled by the DownloadOptions setter. Each read of the getter overwrites its fields from
		/// the controls through updateOptions.
		/// </summary>
		private FileDownloadOptions m_downloadOptions;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.TabControl tabSettings;
		private System.Windows.Forms.TabPage tabPageDefault;
		private System.Windows.Forms.CheckBox chkUseSettings;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Enabled only while rbnRetainStruct is checked, through rbnRetainStruct_CheckedChanged.
		/// The designer starts it disabled. Its radio buttons have no ILC counterparts.
		/// </summary>
		private System.Windows.Forms.GroupBox group5xOptions;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label5xOptions;
		private System.Windows.Forms.RadioButton rbn5xReplacePubsAttach;
		private System.Windows.Forms.RadioButton rbn5xReplacePubs;
		private System.Windows.Forms.RadioButton rbn5xRemovePubs;
		private System.Windows.Forms.RadioButton rbnRetainStruct;
		private System.Windows.Forms.RadioButton rbnArrangeFlat;
		private System.Windows.Forms.Label labelFileOrganization;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBox textSaveDownload;
		private System.Windows.Forms.Label labelSaveDownload;
		private System.Windows.Forms.TabPage tabPageAdvanced;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.RadioButton rbnStopProcess;
		private System.Windows.Forms.RadioButton rbnIgnoreError;
		private System.Windows.Forms.Label labelSysErrors;
		private System.Windows.Forms.Label labelFileProcessing;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rbnOverwrite;
		private System.Windows.Forms.RadioButton rbnPrompt;
		private System.Windows.Forms.RadioButton rbnDoNotDownload;
		private System.Windows.Forms.RadioButton rbnAppendSuffix;
		private System.Windows.Forms.CheckBox checkCreateSubfolder;
		private System.Windows.Forms.CheckBox checkDownComments;
		private System.Windows.Forms.CheckBox checkTimestampExt;
		private System.Windows.Forms.CheckBox checkEnableConcurrentDownloads;
		private System.Windows.Forms.CheckBox checkUseIndex;
		private System.Windows.Forms.Panel panelComments;
		private System.Windows.Forms.RadioButton rbnAttachComments;
		private System.Windows.Forms.RadioButton rbnReplaceComments;
		private System.Windows.Forms.CheckBox checkDownloadMetadata;
		private System.Windows.Forms.LinkLabel linkAdvanced;
		/// <summary>
		/// The ILC page pair repeats most default-page controls with an ILC suffix. Both sets stay
		/// alive, but only one pair remains in tabSettings.
		/// </summary>
		private System.Windows.Forms.TabPage tabPageAdvILC;
		private System.Windows.Forms.CheckBox checkDownloadMetadataILC;
		private System.Windows.Forms.CheckBox checkUseIndexILC;
		private System.Windows.Forms.CheckBox checkTimestampExtILC;
		private System.Windows.Forms.CheckBox checkEnableConcurrentDownloadsILC;
		private System.Windows.Forms.CheckBox checkCreateSubfolderILC;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RadioButton rbnStopProcessILC;
		private System.Windows.Forms.RadioButton rbnIgnoreErrorILC;
		private System.Windows.Forms.Label labelSysErrorsILC;
		private System.Windows.Forms.TabPage tabPageDefILC;
		private System.Windows.Forms.LinkLabel linkAdvancedILC;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rbnOverwriteILC;
		private System.Windows.Forms.RadioButton rbnPromptILC;
		private System.Windows.Forms.RadioButton rbnDoNotDownloadILC;
		private System.Windows.Forms.RadioButton rbnAppendSuffixILC;
		private System.Windows.Forms.Label labelFileProcessingILC;
		private System.Windows.Forms.CheckBox chkUseSettingsILC;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.RadioButton rbnRetainStructILC;
		private System.Windows.Forms.RadioButton rbnArrangeFlatILC;
		private System.Windows.Forms.Label labelFileOrganizationILC;
		private System.Windows.Forms.Button btnBrowseILC;
		private System.Windows.Forms.TextBox textSaveDownloadILC;
		private System.Windows.Forms.Label labelSaveDownloadILC;

		#endregion // Private Variables

		#region Constructor and Destructor
		/// <summary>
		/// Builds the controls, replaces designer captions with resource strings, drops the page
		/// pair that does not apply to this client, and then creates the presenter.
		/// </summary>
		public SettingsTab()
		{
			// Must run first, because every following line dereferences controls that it creates.
			InitializeComponent();

			//// Text initialization
			tabPageDefault.Text = Properties.Resources.SET_DefaultTab;
			tabPageDefILC.Text = Properties.Resources.SET_DefaultTab;
			tabPageAdvanced.Text = Properties.Resources.SET_AdvancedTab;
			tabPageAdvILC.Text = Properties.Resources.SET_AdvancedTab;
			labelSaveDownload.Text = Properties.Resources.SET_DownLocLabel;
			labelSaveDownloadILC.Text = Properties.Resources.SET_DownLocLabel;
			btnBrowse.Text = Properties.Resources.SET_BrowseBtn;
			btnBrowseILC.Text = Properties.Resources.SET_BrowseBtn;
			rbnDoNotDownload.Text = Properties.Resources.SET_DontDownload;
			rbnDoNotDownloadILC.Text = Properties.Resources.SET_DontDownload;
			rbnAppendSuffix.Text = Properties.Resources.SET_DownloadAppend;
			rbnAppendSuffixILC.Text = Properties.Resources.SET_DownloadAppend;
			rbnPrompt.Text = Properties.Resources.SET_PromptResp;
			rbnPromptILC.Text = Properties.Resources.SET_PromptResp;
			rbnOverwrite.Text = Properties.Resources.SET_Overwrite;
			rbnOverwriteILC.Text = Properties.Resources.SET_Overwrite;
			labelFileOrganization.Text = Properties.Resources.SET_FileOrganizeLabel;
			labelFileOrganizationILC.Text = Properties.Resources.SET_FileOrganizeLabel;
			rbnRetainStruct.Text = Properties.Resources.SET_RetainStruct;
			rbnRetainStructILC.Text = Properties.Resources.SET_RetainStruct;
			label5xOptions.Text = Properties.Resources.SET_5XOptionsLabel;
			rbn5xRemovePubs.Text = Properties.Resources.SET_RemovePubs;
			rbn5xReplacePubs.Text = Properties.Resources.SET_ReplacePubs;
			rbn5xReplacePubsAttach.Text = Properties.Resources.SET_ReplacePubsAttachment;
			rbnArrangeFlat.Text = Properties.Resources.SET_ArrangeFlat;
			rbnArrangeFlatILC.Text = Properties.Resources.SET_ArrangeFlat;
			chkUseSettings.Text = Properties.Resources.SET_UseSetEverywhere;
			chkUseSettingsILC.Text = Properties.Resources.SET_UseSetEverywhere;
			labelFileProcessing.Text = Properties.Resources.SET_FileProcessingLabel;
			labelFileProcessingILC.Text = Properties.Resources.SET_FileProcessingLabel;
			linkAdvanced.Text = Properties.Resources.SET_GoToAdvanceLink;
			linkAdvancedILC.Text = Properties.Resources.SET_GoToAdvanceLink;
			checkCreateSubfolder.Text = Properties.Resources.SET_CreateSubfolder;
			checkCreateSubfolderILC.Text = Properties.Resources.SET_CreateSubfolder;
			checkTimestampExt.Text = Properties.Resources.SET_UseTimestampExt;
			checkTimestampExtILC.Text = Properties.Resources.SET_UseTimestampExt;
			checkEnableConcurrentDownloads.Text = Properties.Resources.SET_Enable_Concurrent_Downloads;
			checkEnableConcurrentDownloadsILC.Text = Properties.Resources.SET_Enable_Concurrent_Downloads;
			checkDownComments.Text = Properties.Resources.SET_DownloadCommentsLabel;
			rbnReplaceComments.Text = Properties.Resources.SET_ReplaceComments;
			rbnAttachComments.Text = Properties.Resources.SET_AttachComments;
			checkUseIndex.Text = Properties.Resources.SET_UseIndex;
			checkUseIndexILC.Text = Properties.Resources.SET_UseIndex;
			labelSysErrors.Text = Properties.Resources.SET_DownloadErrLabel;
			labelSysErrorsILC.Text = Properties.Resources.SET_DownloadErrLabel;
			rbnIgnoreError.Text = Properties.Resources.SET_IgnoreError;
			rbnIgnoreErrorILC.Text = Properties.Resources.SET_IgnoreError;
			rbnStopProcess.Text = Properties.Resources.SET_StopProcess;
			rbnStopProcessILC.Text = Properties.Resources.SET_StopProcess;
			checkDownloadMetadata.Text = Properties.Resources.SET_DownloadMetadata;
			// This is the one paired caption that differs: the ILC metadata box uses its own
			// resource string.
			checkDownloadMetadataILC.Text = Properties.Resources.SET_DownloadMetadataILC;

			folderBrowserDialog.Description = Properties.Resources.SET_BrowseLocation;

			// The comparison ignores case, so "ILC-C" also selects the ILC pages. Removing pages
			// only detaches them from the tab control. Their controls still exist, so showOptions
			// can still write them. After removal, the remaining Advanced page sits at index 1,
			// which linkAdvanced_LinkClicked relies on.
			if (String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
			{
				tabSettings.TabPages.Remove(tabPageDefault);
				tabSettings.TabPages.Remove(tabPageAdvanced);
			}
			else
			{
				tabSettings.TabPages.Remove(tabPageDefILC);
				tabSettings.TabPages.Remove(tabPageAdvILC);

			}

			
			// Created after all controls are configured, so the presenter receives a fully built
			// view.
			m_presenter = new SettingsTabPresenter(this);
		}
		#endregion //Constructor and Destructor

		#region IWizardTab Implementatio
		public string TabName
		{
			get{ return  Properties.Resources.SET_Name; }
		}

		public string Description
		{
			get{ return  Properties.Resources.SET_Desc; }
		}

		public BaseWizPresenter Presenter
		{
			get{ return m_presenter;}
		}
		#endregion //IWizardTab Implementatio

		#region ISettingsTab Implementation
		public FileDownloadOptions DownloadOptions
		{
			get
			{	
				// The options are rebuilt from the controls on every read, so a caller always gets
				// the current UI state rather than the last assigned values.
				updateOptions();
				return m_downloadOptions;
			}
			set
			{
				m_downloadOptions = value;
				// Controls are refreshed immediately, so the assigned object must not be null.
				showOptions();
			}
		}

		#endregion

		#region Private Methods
		
		/// <summary>
		/// Writes every option into both control sets, regardless of client, so the hidden pair
		/// always mirrors the visible one. The switches have no default branch: an enum value not
		/// listed leaves those radio buttons as they were.
		/// </summary>
		private void showOptions()
		{
			textSaveDownload.Text = m_downloadOptions.DownloadPath;
			textSaveDownloadILC.Text = m_downloadOptions.DownloadPath;

			// Only the text boxes receive the default path. m_downloadOptions.DownloadPath stays
			// empty until updateOptions reads a box back.
			if (string.IsNullOrEmpty (m_downloadOptions.DownloadPath))
			{
				textSaveDownload.Text = CommonUtilities.GetDefaultDownloadPath();
				textSaveDownloadILC.Text = CommonUtilities.GetDefaultDownloadPath();
			}

			switch (m_downloadOptions.FileOrganizationOptions)
			{
				case DownloadFileOrganizationOptions.RetainFolderStructure:
					rbnRetainStruct.Checked = true;
					rbnRetainStructILC.Checked = true;
					break;
				case DownloadFileOrganizationOptions.ArrangeInFlatList:
					rbnArrangeFlat.Checked = true;
					rbnArrangeFlatILC.Checked = true;
					break;
			}
			// The 5X options exist only on the default pages, so no ILC control is set here.
			switch (m_downloadOptions.X5FileOrganizationOptions)
			{
				case X5FileOrganizationOptions.AlwaysReplacePublicationsWithFolders:
					rbn5xReplacePubs.Checked = true;
					break;
				case X5FileOrganizationOptions.ConditionalReplacePublicationsWithFolders:
					rbn5xReplacePubsAttach.Checked = true;
					break;
				case X5FileOrganizationOptions.RemovePublications:
					rbn5xRemovePubs.Checked = true;
					break;
			}
			switch (m_downloadOptions.FileOverwriteOptions)
			{
				case DownloadFileOverwriteOptions.DoNotDownload:
					rbnDoNotDownload.Checked = true;
					rbnDoNotDownloadILC.Checked = true;
					break;
				case DownloadFileOverwriteOptions.Overwrite :
					rbnOverwrite.Checked = true;
					rbnOverwriteILC.Checked = true;
					break;
				case DownloadFileOverwriteOptions.DownloadAndAppendSuffix  :
					rbnAppendSuffix.Checked = true;
					rbnAppendSuffixILC.Checked = true;
					break;
				case DownloadFileOverwriteOptions.PromptForResponse   :
					rbnPrompt.Checked = true;
					rbnPromptILC.Checked = true;
					break;
			}
			chkUseSettings.Checked = m_downloadOptions.RememberMyOptions;
			chkUseSettingsILC.Checked = m_downloadOptions.RememberMyOptions;

			checkCreateSubfolder.Checked = m_downloadOptions.SubFolderPerWorkspace;
			checkCreateSubfolderILC.Checked = m_downloadOptions.SubFolderPerWorkspace;
			checkTimestampExt.Checked = m_downloadOptions.UseTimeStampAsExtension ;
			checkTimestampExtILC.Checked = m_downloadOptions.UseTimeStampAsExtension;

			// The concurrent-download flag comes from configuration, and it replaces the value
			// that arrived in m_downloadOptions. TryParse accepts "true" or "false" in any letter
			// case. A missing or unparsable value, such as "yes", yields false.
			bool enableConcurrentDownloads = false;
			bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableConcurrentDownloads"), out enableConcurrentDownloads);
			m_downloadOptions.EnableConcurrentDownloads = enableConcurrentDownloads;

			checkEnableConcurrentDownloads.Checked = m_downloadOptions.EnableConcurrentDownloads;
			checkEnableConcurrentDownloadsILC.Checked = m_downloadOptions.EnableConcurrentDownloads;

			checkDownComments.Checked = m_downloadOptions.DownloadComments;
			switch (m_downloadOptions.CommentsOptions)
			{
				case DownloadCommentsOptions.ReplaceWithFolder: 
					rbnReplaceComments.Checked = true;
					break;
				case DownloadCommentsOptions.AttachFilesToParentFolder:
					rbnAttachComments.Checked = true;
					break;
			}
			// Only IndexAsFileNamePrefix checks the box; any other index option unchecks it.
			checkUseIndex.Checked =  m_downloadOptions.FileIndexOptions == DownloadFileIndexOptions.IndexAsFileNamePrefix;
			checkUseIndexILC.Checked =  m_downloadOptions.FileIndexOptions == DownloadFileIndexOptions.IndexAsFileNamePrefix;

			switch (m_downloadOptions.FileErrorOptions)
			{
				case DownloadFileErrorOptions.IgnoreAndMoveToNextFile: 
					rbnIgnoreError.Checked = true;
					rbnIgnoreErrorILC.Checked = true;
					break;
				case DownloadFileErrorOptions.StopProcess:
					rbnStopProcess.Checked = true;
					rbnStopProcessILC.Checked = true;
					break;
			}

			checkDownloadMetadata.Checked = m_downloadOptions.AlwaysDownloadMetadata;
			checkDownloadMetadataILC.Checked = m_downloadOptions.AlwaysDownloadMetadata;
		}
		

		/// <summary>
		/// Reads the visible control set back into m_downloadOptions. Every choice falls through to
		/// a final else branch, so each option gets a value even when no radio button in its group
		/// is checked.
		/// </summary>
		private void updateOptions()
		{
			// The path is read from the box on the pages shown for this client. btnBrowse_Click and
			// showOptions write both boxes so that they hold the same text.
			m_downloadOptions.DownloadPath = (String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0) ? textSaveDownloadILC.Text : textSaveDownload.Text;

			// This flag is computed with the same case-insensitive test as the constructor, so it
			// picks the same control set whose pages were kept.
			bool ilc = (String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0) ? true : false;

			// && binds tighter than ||, so this reads as (!ilc && default box) || (ilc && ILC
			// box). For example, on a non-ILC client only rbnRetainStruct counts.
			if (!ilc && rbnRetainStruct.Checked || ilc && rbnRetainStructILC.Checked)
			{
				m_downloadOptions.FileOrganizationOptions = DownloadFileOrganizationOptions.RetainFolderStructure;
			}
			else
			{
				m_downloadOptions.FileOrganizationOptions = DownloadFileOrganizationOptions.ArrangeInFlatList;
			}

			// This is read from the default-page radio buttons for every client, even when
			// group5xOptions is disabled. If none of them is checked, the result is
			// RemovePublications.
			if (rbn5xReplacePubs.Checked)
			{
				m_downloadOptions.X5FileOrganizationOptions = X5FileOrganizationOptions.AlwaysReplacePublicationsWithFolders;
			}
			else if (rbn5xReplacePubsAttach.Checked)
			{
				m_downloadOptions.X5FileOrganizationOptions = X5FileOrganizationOptions.ConditionalReplacePublicationsWithFolders;
			}
			else
			{
				m_downloadOptions.X5FileOrganizationOptions = X5FileOrganizationOptions.RemovePublications;
			}

			// The branch order sets the precedence: DoNotDownload, then Overwrite, then
			// AppendSuffix. If none is checked, PromptForResponse is the result.
			if (!ilc && rbnDoNotDownload.Checked || ilc && rbnDoNotDownloadILC.Checked)
			{
				m_downloadOptions.FileOverwriteOptions = DownloadFileOverwriteOptions.DoNotDownload ;
			}
			else if (!ilc && rbnOverwrite.Checked || ilc && rbnOverwriteILC.Checked)
			{
				m_downloadOptions.FileOverwriteOptions = DownloadFileOverwriteOptions.Overwrite;
			}
			else if (!ilc && rbnAppendSuffix.Checked || ilc && rbnAppendSuffixILC.Checked)
			{
				m_downloadOptions.FileOverwriteOptions = DownloadFileOverwriteOptions.DownloadAndAppendSuffix;
			}
			else
			{
				m_downloadOptions.FileOverwriteOptions = DownloadFileOverwriteOptions.PromptForResponse ;
			}

			// Each of these flags follows the same pattern: the visible box decides it, and the
			// hidden one is ignored.
			m_downloadOptions.RememberMyOptions = (!ilc && chkUseSettings.Checked || ilc && chkUseSettingsILC.Checked) ? true : false;
			m_downloadOptions.SubFolderPerWorkspace = (!ilc && checkCreateSubfolder.Checked || ilc && checkCreateSubfolderILC.Checked) ? true : false;
			m_downloadOptions.UseTimeStampAsExtension = (!ilc && checkTimestampExt.Checked || ilc && checkTimestampExtILC.Checked) ? true : false;
			// Comment settings have no ILC controls, so the default-page box is used for every
			// client.
			m_downloadOptions.DownloadComments = checkDownComments.Checked;
			m_downloadOptions.EnableConcurrentDownloads = (!ilc && checkEnableConcurrentDownloads.Checked || ilc && checkEnableConcurrentDownloadsILC.Checked) ? true : false;

			// Any state other than AttachComments checked gives ReplaceWithFolder, even while
			// panelComments is disabled.
			if (rbnAttachComments.Checked)
			{	
				m_downloadOptions.CommentsOptions = DownloadCommentsOptions.AttachFilesToParentFolder;
			}
			else
			{
				m_downloadOptions.CommentsOptions = DownloadCommentsOptions.ReplaceWithFolder;
			}

			if (!ilc && checkUseIndex.Checked || ilc && checkUseIndexILC.Checked)
			{
				m_downloadOptions.FileIndexOptions = DownloadFileIndexOptions.IndexAsFileNamePrefix;
			}
			else
			{
				m_downloadOptions.FileIndexOptions = DownloadFileIndexOptions.IgnoreIndex;
			}

			// If IgnoreError is not checked in the visible set, the result is StopProcess.
			if (!ilc && rbnIgnoreError.Checked || ilc && rbnIgnoreErrorILC.Checked)
			{
				m_downloadOptions.FileErrorOptions = DownloadFileErrorOptions.IgnoreAndMoveToNextFile;
			}
			else
			{
				m_downloadOptions.FileErrorOptions = DownloadFileErrorOptions.StopProcess;
			}

			// The two metadata boxes have different captions but feed the same
			// AlwaysDownloadMetadata option.
			m_downloadOptions.AlwaysDownloadMetadata = (!ilc && checkDownloadMetadata.Checked || ilc && checkDownloadMetadataILC.Checked) ? true : false;

		
		}
		#endregion // Private Methods

		#region UI Event Handlers
		/// <summary>
		/// Both Browse buttons are wired to this handler. Cancelling the dialog leaves the path
		/// unchanged. On OK, the selected folder goes through CommonUtilities.GetFullPathIO and is
		/// written into both text boxes, keeping the pair equal.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				string stringBuildDir = CommonUtilities.GetFullPathIO(folderBrowserDialog.SelectedPath);
				textSaveDownload.Text = stringBuildDir;
				textSaveDownloadILC.Text = stringBuildDir;
			}
		}

		/// <summary>
		/// Both "advanced" links are wired here. Index 1 is the Advanced page of whichever pair the
		/// constructor kept.
		/// </summary>
		private void linkAdvanced_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			tabSettings.SelectedIndex = 1;
		}

		/// <summary>
		/// The comment choices are usable only while comment download is on. The panel starts
		/// disabled, which matches the box's initial unchecked state, because CheckedChanged fires
		/// only when the value changes.
		/// </summary>
		private void checkDownComments_CheckedChanged(object sender, System.EventArgs e)
		{
			panelComments.Enabled = checkDownComments.Checked;
		}

		/// <summary>
		/// This handler also fires when rbnRetainStruct becomes unchecked because rbnArrangeFlat in
		/// the same panel was checked, which disables the 5X group. The 5X radio buttons sit in
		/// their own container, so selecting one of them does not clear the organization choice.
		/// </summary>
		private void rbnRetainStruct_CheckedChanged(object sender, System.EventArgs e)
		{
			group5xOptions.Enabled = rbnRetainStruct.Checked;
		}

		#endregion //UI Event Handlers

		#region Auto Generated part
		/// <summary>
		/// Releases the designer component container, when one exists, before the base control
		/// disposes itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds the layout, including placeholder captions that the constructor overwrites. Here
		/// textSaveDownload is read-only, so its path changes only through Browse or showOptions.
		/// textSaveDownloadILC accepts typed text, and updateOptions uses that text directly.
		/// </summary>
		private void InitializeComponent()
		{
			folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			tabSettings = new System.Windows.Forms.TabControl();
			tabPageDefault = new System.Windows.Forms.TabPage();
			linkAdvanced = new System.Windows.Forms.LinkLabel();
			panel2 = new System.Windows.Forms.Panel();
			rbnOverwrite = new System.Windows.Forms.RadioButton();
			rbnPrompt = new System.Windows.Forms.RadioButton();
			rbnDoNotDownload = new System.Windows.Forms.RadioButton();
			rbnAppendSuffix = new System.Windows.Forms.RadioButton();
			labelFileProcessing = new System.Windows.Forms.Label();
			chkUseSettings = new System.Windows.Forms.CheckBox();
			panel3 = new System.Windows.Forms.Panel();
			group5xOptions = new System.Windows.Forms.GroupBox();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			label5xOptions = new System.Windows.Forms.Label();
			rbn5xReplacePubsAttach = new System.Windows.Forms.RadioButton();
			rbn5xReplacePubs = new System.Windows.Forms.RadioButton();
			rbn5xRemovePubs = new System.Windows.Forms.RadioButton();
			rbnRetainStruct = new System.Windows.Forms.RadioButton();
			rbnArrangeFlat = new System.Windows.Forms.RadioButton();
			labelFileOrganization = new System.Windows.Forms.Label();
			btnBrowse = new System.Windows.Forms.Button();
			textSaveDownload = new System.Windows.Forms.TextBox();
			labelSaveDownload = new System.Windows.Forms.Label();
			tabPageDefILC = new System.Windows.Forms.TabPage();
			linkAdvancedILC = new System.Windows.Forms.LinkLabel();
			panel1 = new System.Windows.Forms.Panel();
			rbnOverwriteILC = new System.Windows.Forms.RadioButton();
			rbnPromptILC = new System.Windows.Forms.RadioButton();
			rbnDoNotDownloadILC = new System.Windows.Forms.RadioButton();
			rbnAppendSuffixILC = new System.Windows.Forms.RadioButton();
			labelFileProcessingILC = new System.Windows.Forms.Label();
			chkUseSettingsILC = new System.Windows.Forms.CheckBox();
			panel6 = new System.Windows.Forms.Panel();
			rbnRetainStructILC = new System.Windows.Forms.RadioButton();
			rbnArrangeFlatILC = new System.Windows.Forms.RadioButton();
			labelFileOrganizationILC = new System.Windows.Forms.Label();
			btnBrowseILC = new System.Windows.Forms.Button();
			textSaveDownloadILC = new System.Windows.Forms.TextBox();
			labelSaveDownloadILC = new System.Windows.Forms.Label();
			tabPageAdvanced = new System.Windows.Forms.TabPage();
			checkDownloadMetadata = new System.Windows.Forms.CheckBox();
			checkUseIndex = new System.Windows.Forms.CheckBox();
			panelComments = new System.Windows.Forms.Panel();
			rbnAttachComments = new System.Windows.Forms.RadioButton();
			rbnReplaceComments = new System.Windows.Forms.RadioButton();
			checkDownComments = new System.Windows.Forms.CheckBox();
			checkTimestampExt = new System.Windows.Forms.CheckBox();
			checkEnableConcurrentDownloads = new System.Windows.Forms.CheckBox();
			checkCreateSubfolder = new System.Windows.Forms.CheckBox();
			panel4 = new System.Windows.Forms.Panel();
			rbnStopProcess = new System.Windows.Forms.RadioButton();
			rbnIgnoreError = new System.Windows.Forms.RadioButton();
			labelSysErrors = new System.Windows.Forms.Label();
			tabPageAdvILC = new System.Windows.Forms.TabPage();
			checkDownloadMetadataILC = new System.Windows.Forms.CheckBox();
			checkUseIndexILC = new System.Windows.Forms.CheckBox();
			checkTimestampExtILC = new System.Windows.Forms.CheckBox();
			checkEnableConcurrentDownloadsILC = new System.Windows.Forms.CheckBox();
			checkCreateSubfolderILC = new System.Windows.Forms.CheckBox();
			panel5 = new System.Windows.Forms.Panel();
			rbnStopProcessILC = new System.Windows.Forms.RadioButton();
			rbnIgnoreErrorILC = new System.Windows.Forms.RadioButton();
			labelSysErrorsILC = new System.Windows.Forms.Label();
			this.tabSettings.SuspendLayout();
			this.tabPageDefault.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.group5xOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.tabPageDefILC.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel6.SuspendLayout();
			this.tabPageAdvanced.SuspendLayout();
			this.panelComments.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPageAdvILC.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "Select folder to save files into";
			// 
			// tabSettings
			// 
			this.tabSettings.Controls.Add(this.tabPageDefault);
			this.tabSettings.Controls.Add(this.tabPageDefILC);
			this.tabSettings.Controls.Add(this.tabPageAdvanced);
			this.tabSettings.Controls.Add(this.tabPageAdvILC);
			this.tabSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabSettings.Location = new System.Drawing.Point(0, 0);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.SelectedIndex = 0;
			this.tabSettings.Size = new System.Drawing.Size(548, 496);
			this.tabSettings.TabIndex = 22;
			// 
			// tabPageDefault
			// 
			this.tabPageDefault.AutoScroll = true;
			this.tabPageDefault.Controls.Add(this.linkAdvanced);
			this.tabPageDefault.Controls.Add(this.panel2);
			this.tabPageDefault.Controls.Add(this.labelFileProcessing);
			this.tabPageDefault.Controls.Add(this.chkUseSettings);
			this.tabPageDefault.Controls.Add(this.panel3);
			this.tabPageDefault.Controls.Add(this.labelFileOrganization);
			this.tabPageDefault.Controls.Add(this.btnBrowse);
			this.tabPageDefault.Controls.Add(this.textSaveDownload);
			this.tabPageDefault.Controls.Add(this.labelSaveDownload);
			this.tabPageDefault.Location = new System.Drawing.Point(4, 22);
			this.tabPageDefault.Name = "tabPageDefault";
			this.tabPageDefault.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDefault.Size = new System.Drawing.Size(540, 470);
			this.tabPageDefault.TabIndex = 0;
			this.tabPageDefault.Text = "Default";
			this.tabPageDefault.UseVisualStyleBackColor = true;
			// 
			// linkAdvanced
			// 
			this.linkAdvanced.AutoSize = true;
			this.linkAdvanced.Location = new System.Drawing.Point(12, 446);
			this.linkAdvanced.Name = "linkAdvanced";
			this.linkAdvanced.Size = new System.Drawing.Size(121, 13);
			this.linkAdvanced.TabIndex = 37;
			this.linkAdvanced.TabStop = true;
			this.linkAdvanced.Text = "Go to advanced options";
			this.linkAdvanced.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAdvanced_LinkClicked);
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.Controls.Add(this.rbnOverwrite);
			this.panel2.Controls.Add(this.rbnPrompt);
			this.panel2.Controls.Add(this.rbnDoNotDownload);
			this.panel2.Controls.Add(this.rbnAppendSuffix);
			this.panel2.Location = new System.Drawing.Point(35, 293);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(488, 98);
			this.panel2.TabIndex = 36;
			// 
			// rbnOverwrite
			// 
			this.rbnOverwrite.AutoSize = true;
			this.rbnOverwrite.Location = new System.Drawing.Point(6, 77);
			this.rbnOverwrite.Name = "rbnOverwrite";
			this.rbnOverwrite.Size = new System.Drawing.Size(73, 17);
			this.rbnOverwrite.TabIndex = 7;
			this.rbnOverwrite.TabStop = true;
			this.rbnOverwrite.Text = "Overwrite";
			this.rbnOverwrite.UseVisualStyleBackColor = true;
			// 
			// rbnPrompt
			// 
			this.rbnPrompt.AutoSize = true;
			this.rbnPrompt.Location = new System.Drawing.Point(6, 54);
			this.rbnPrompt.Name = "rbnPrompt";
			this.rbnPrompt.Size = new System.Drawing.Size(123, 17);
			this.rbnPrompt.TabIndex = 6;
			this.rbnPrompt.TabStop = true;
			this.rbnPrompt.Text = "Prompt for response";
			this.rbnPrompt.UseVisualStyleBackColor = true;
			// 
			// rbnDoNotDownload
			// 
			this.rbnDoNotDownload.AutoSize = true;
			this.rbnDoNotDownload.Location = new System.Drawing.Point(6, 6);
			this.rbnDoNotDownload.Name = "rbnDoNotDownload";
			this.rbnDoNotDownload.Size = new System.Drawing.Size(106, 17);
			this.rbnDoNotDownload.TabIndex = 4;
			this.rbnDoNotDownload.TabStop = true;
			this.rbnDoNotDownload.Text = "Do not download";
			this.rbnDoNotDownload.UseVisualStyleBackColor = true;
			// 
			// rbnAppendSuffix
			// 
			this.rbnAppendSuffix.AutoSize = true;
			this.rbnAppendSuffix.Location = new System.Drawing.Point(6, 30);
			this.rbnAppendSuffix.Name = "rbnAppendSuffix";
			this.rbnAppendSuffix.Size = new System.Drawing.Size(162, 17);
			this.rbnAppendSuffix.TabIndex = 5;
			this.rbnAppendSuffix.TabStop = true;
			this.rbnAppendSuffix.Text = "Download and append suffix";
			this.rbnAppendSuffix.UseVisualStyleBackColor = true;
			// 
			// labelFileProcessing
			// 
			this.labelFileProcessing.AutoSize = true;
			this.labelFileProcessing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileProcessing.Location = new System.Drawing.Point(9, 277);
			this.labelFileProcessing.Name = "labelFileProcessing";
			this.labelFileProcessing.Size = new System.Drawing.Size(140, 13);
			this.labelFileProcessing.TabIndex = 34;
			this.labelFileProcessing.Text = "File Processing Options";
			// 
			// chkUseSettings
			// 
			this.chkUseSettings.AutoSize = true;
			this.chkUseSettings.Location = new System.Drawing.Point(12, 414);
			this.chkUseSettings.Name = "chkUseSettings";
			this.chkUseSettings.Size = new System.Drawing.Size(180, 17);
			this.chkUseSettings.TabIndex = 33;
			this.chkUseSettings.Text = "Use these settings everywhere.";
			this.chkUseSettings.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.Controls.Add(this.group5xOptions);
			this.panel3.Controls.Add(this.rbnRetainStruct);
			this.panel3.Controls.Add(this.rbnArrangeFlat);
			this.panel3.Location = new System.Drawing.Point(35, 80);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(488, 170);
			this.panel3.TabIndex = 31;
			// 
			// group5xOptions
			// 
			this.group5xOptions.Controls.Add(this.pictureBox1);
			this.group5xOptions.Controls.Add(this.label5xOptions);
			this.group5xOptions.Controls.Add(this.rbn5xReplacePubsAttach);
			this.group5xOptions.Controls.Add(this.rbn5xReplacePubs);
			this.group5xOptions.Controls.Add(this.rbn5xRemovePubs);
			this.group5xOptions.Enabled = false;
			this.group5xOptions.Location = new System.Drawing.Point(40, 23);
			this.group5xOptions.Name = "group5xOptions";
			this.group5xOptions.Size = new System.Drawing.Size(426, 116);
			this.group5xOptions.TabIndex = 9;
			this.group5xOptions.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = Properties.Resources.work_5x;
			this.pictureBox1.Location = new System.Drawing.Point(17, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// label5xOptions
			// 
			this.label5xOptions.AutoSize = true;
			this.label5xOptions.Location = new System.Drawing.Point(36, 14);
			this.label5xOptions.Name = "label5xOptions";
			this.label5xOptions.Size = new System.Drawing.Size(111, 13);
			this.label5xOptions.TabIndex = 3;
			this.label5xOptions.Text = "5X workspace options";
			// 
			// rbn5xReplacePubsAttach
			// 
			this.rbn5xReplacePubsAttach.Location = new System.Drawing.Point(17, 76);
			this.rbn5xReplacePubsAttach.Name = "rbn5xReplacePubsAttach";
			this.rbn5xReplacePubsAttach.Size = new System.Drawing.Size(403, 35);
			this.rbn5xReplacePubsAttach.TabIndex = 2;
			this.rbn5xReplacePubsAttach.TabStop = true;
			this.rbn5xReplacePubsAttach.Text = "Replace publications with folder if the publication contains multiple attachments" +
				"; Remove publications if the publication contains siingle attachment";
			this.rbn5xReplacePubsAttach.UseVisualStyleBackColor = true;
			// 
			// rbn5xReplacePubs
			// 
			this.rbn5xReplacePubs.AutoSize = true;
			this.rbn5xReplacePubs.Location = new System.Drawing.Point(17, 58);
			this.rbn5xReplacePubs.Name = "rbn5xReplacePubs";
			this.rbn5xReplacePubs.Size = new System.Drawing.Size(181, 17);
			this.rbn5xReplacePubs.TabIndex = 1;
			this.rbn5xReplacePubs.TabStop = true;
			this.rbn5xReplacePubs.Text = "Replace publications with folders";
			this.rbn5xReplacePubs.UseVisualStyleBackColor = true;
			// 
			// rbn5xRemovePubs
			// 
			this.rbn5xRemovePubs.AutoSize = true;
			this.rbn5xRemovePubs.Location = new System.Drawing.Point(17, 36);
			this.rbn5xRemovePubs.Name = "rbn5xRemovePubs";
			this.rbn5xRemovePubs.Size = new System.Drawing.Size(123, 17);
			this.rbn5xRemovePubs.TabIndex = 0;
			this.rbn5xRemovePubs.TabStop = true;
			this.rbn5xRemovePubs.Text = "Remove publications";
			this.rbn5xRemovePubs.UseVisualStyleBackColor = true;
			// 
			// rbnRetainStruct
			// 
			this.rbnRetainStruct.AutoSize = true;
			this.rbnRetainStruct.Location = new System.Drawing.Point(6, 6);
			this.rbnRetainStruct.Name = "rbnRetainStruct";
			this.rbnRetainStruct.Size = new System.Drawing.Size(220, 17);
			this.rbnRetainStruct.TabIndex = 8;
			this.rbnRetainStruct.TabStop = true;
			this.rbnRetainStruct.Text = "Retain folder structure of the workspace";
			this.rbnRetainStruct.UseVisualStyleBackColor = true;
			this.rbnRetainStruct.CheckedChanged += new System.EventHandler(this.rbnRetainStruct_CheckedChanged);
			// 
			// rbnArrangeFlat
			// 
			this.rbnArrangeFlat.AutoSize = true;
			this.rbnArrangeFlat.Location = new System.Drawing.Point(6, 149);
			this.rbnArrangeFlat.Name = "rbnArrangeFlat";
			this.rbnArrangeFlat.Size = new System.Drawing.Size(136, 17);
			this.rbnArrangeFlat.TabIndex = 10;
			this.rbnArrangeFlat.TabStop = true;
			this.rbnArrangeFlat.Text = "Arrange file in a flat list";
			this.rbnArrangeFlat.UseVisualStyleBackColor = true;
			// 
			// labelFileOrganization
			// 
			this.labelFileOrganization.AutoSize = true;
			this.labelFileOrganization.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileOrganization.Location = new System.Drawing.Point(6, 64);
			this.labelFileOrganization.Name = "labelFileOrganization";
			this.labelFileOrganization.Size = new System.Drawing.Size(143, 13);
			this.labelFileOrganization.TabIndex = 26;
			this.labelFileOrganization.Text = "File Organization Option";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(448, 21);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(75, 23);
			this.btnBrowse.TabIndex = 24;
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// textSaveDownload
			// 
			this.textSaveDownload.Location = new System.Drawing.Point(132, 23);
			this.textSaveDownload.Name = "textSaveDownload";
			this.textSaveDownload.ReadOnly = true;
			this.textSaveDownload.Size = new System.Drawing.Size(310, 21);
			this.textSaveDownload.TabIndex = 23;
			// 
			// labelSaveDownload
			// 
			this.labelSaveDownload.AutoSize = true;
			this.labelSaveDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSaveDownload.Location = new System.Drawing.Point(6, 26);
			this.labelSaveDownload.Name = "labelSaveDownload";
			this.labelSaveDownload.Size = new System.Drawing.Size(113, 13);
			this.labelSaveDownload.TabIndex = 22;
			this.labelSaveDownload.Text = "Save download to:";
			// 
			// tabPageDefILC
			// 
			this.tabPageDefILC.Controls.Add(this.linkAdvancedILC);
			this.tabPageDefILC.Controls.Add(this.panel1);
			this.tabPageDefILC.Controls.Add(this.labelFileProcessingILC);
			this.tabPageDefILC.Controls.Add(this.chkUseSettingsILC);
			this.tabPageDefILC.Controls.Add(this.panel6);
			this.tabPageDefILC.Controls.Add(this.labelFileOrganizationILC);
			this.tabPageDefILC.Controls.Add(this.btnBrowseILC);
			this.tabPageDefILC.Controls.Add(this.textSaveDownloadILC);
			this.tabPageDefILC.Controls.Add(this.labelSaveDownloadILC);
			this.tabPageDefILC.Location = new System.Drawing.Point(4, 22);
			this.tabPageDefILC.Name = "tabPageDefILC";
			this.tabPageDefILC.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDefILC.Size = new System.Drawing.Size(540, 470);
			this.tabPageDefILC.TabIndex = 3;
			this.tabPageDefILC.Text = "Default";
			this.tabPageDefILC.UseVisualStyleBackColor = true;
			// 
			// linkAdvancedILC
			// 
			this.linkAdvancedILC.AutoSize = true;
			this.linkAdvancedILC.Location = new System.Drawing.Point(15, 322);
			this.linkAdvancedILC.Name = "linkAdvancedILC";
			this.linkAdvancedILC.Size = new System.Drawing.Size(121, 13);
			this.linkAdvancedILC.TabIndex = 46;
			this.linkAdvancedILC.TabStop = true;
			this.linkAdvancedILC.Text = "Go to advanced options";
			this.linkAdvancedILC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAdvanced_LinkClicked);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.rbnOverwriteILC);
			this.panel1.Controls.Add(this.rbnPromptILC);
			this.panel1.Controls.Add(this.rbnDoNotDownloadILC);
			this.panel1.Controls.Add(this.rbnAppendSuffixILC);
			this.panel1.Location = new System.Drawing.Point(38, 169);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(488, 98);
			this.panel1.TabIndex = 45;
			// 
			// rbnOverwriteILC
			// 
			this.rbnOverwriteILC.AutoSize = true;
			this.rbnOverwriteILC.Location = new System.Drawing.Point(6, 77);
			this.rbnOverwriteILC.Name = "rbnOverwriteILC";
			this.rbnOverwriteILC.Size = new System.Drawing.Size(73, 17);
			this.rbnOverwriteILC.TabIndex = 7;
			this.rbnOverwriteILC.TabStop = true;
			this.rbnOverwriteILC.Text = "Overwrite";
			this.rbnOverwriteILC.UseVisualStyleBackColor = true;
			// 
			// rbnPromptILC
			// 
			this.rbnPromptILC.AutoSize = true;
			this.rbnPromptILC.Location = new System.Drawing.Point(6, 54);
			this.rbnPromptILC.Name = "rbnPromptILC";
			this.rbnPromptILC.Size = new System.Drawing.Size(123, 17);
			this.rbnPromptILC.TabIndex = 6;
			this.rbnPromptILC.TabStop = true;
			this.rbnPromptILC.Text = "Prompt for response";
			this.rbnPromptILC.UseVisualStyleBackColor = true;
			// 
			// rbnDoNotDownloadILC
			// 
			this.rbnDoNotDownloadILC.AutoSize = true;
			this.rbnDoNotDownloadILC.Location = new System.Drawing.Point(6, 6);
			this.rbnDoNotDownloadILC.Name = "rbnDoNotDownloadILC";
			this.rbnDoNotDownloadILC.Size = new System.Drawing.Size(106, 17);
			this.rbnDoNotDownloadILC.TabIndex = 4;
			this.rbnDoNotDownloadILC.TabStop = true;
			this.rbnDoNotDownloadILC.Text = "Do not download";
			this.rbnDoNotDownloadILC.UseVisualStyleBackColor = true;
			// 
			// rbnAppendSuffixILC
			// 
			this.rbnAppendSuffixILC.AutoSize = true;
			this.rbnAppendSuffixILC.Location = new System.Drawing.Point(6, 30);
			this.rbnAppendSuffixILC.Name = "rbnAppendSuffixILC";
			this.rbnAppendSuffixILC.Size = new System.Drawing.Size(162, 17);
			this.rbnAppendSuffixILC.TabIndex = 5;
			this.rbnAppendSuffixILC.TabStop = true;
			this.rbnAppendSuffixILC.Text = "Download and append suffix";
			this.rbnAppendSuffixILC.UseVisualStyleBackColor = true;
			// 
			// labelFileProcessingILC
			// 
			this.labelFileProcessingILC.AutoSize = true;
			this.labelFileProcessingILC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileProcessingILC.Location = new System.Drawing.Point(12, 153);
			this.labelFileProcessingILC.Name = "labelFileProcessingILC";
			this.labelFileProcessingILC.Size = new System.Drawing.Size(140, 13);
			this.labelFileProcessingILC.TabIndex = 44;
			this.labelFileProcessingILC.Text = "File Processing Options";
			// 
			// chkUseSettingsILC
			// 
			this.chkUseSettingsILC.AutoSize = true;
			this.chkUseSettingsILC.Location = new System.Drawing.Point(15, 290);
			this.chkUseSettingsILC.Name = "chkUseSettingsILC";
			this.chkUseSettingsILC.Size = new System.Drawing.Size(180, 17);
			this.chkUseSettingsILC.TabIndex = 43;
			this.chkUseSettingsILC.Text = "Use these settings everywhere.";
			this.chkUseSettingsILC.UseVisualStyleBackColor = true;
			// 
			// panel6
			// 
			this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel6.Controls.Add(this.rbnRetainStructILC);
			this.panel6.Controls.Add(this.rbnArrangeFlatILC);
			this.panel6.Location = new System.Drawing.Point(41, 75);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(488, 57);
			this.panel6.TabIndex = 42;
			// 
			// rbnRetainStructILC
			// 
			this.rbnRetainStructILC.AutoSize = true;
			this.rbnRetainStructILC.Location = new System.Drawing.Point(6, 6);
			this.rbnRetainStructILC.Name = "rbnRetainStructILC";
			this.rbnRetainStructILC.Size = new System.Drawing.Size(220, 17);
			this.rbnRetainStructILC.TabIndex = 8;
			this.rbnRetainStructILC.TabStop = true;
			this.rbnRetainStructILC.Text = "Retain folder structure of the workspace";
			this.rbnRetainStructILC.UseVisualStyleBackColor = true;
			// 
			// rbnArrangeFlatILC
			// 
			this.rbnArrangeFlatILC.AutoSize = true;
			this.rbnArrangeFlatILC.Location = new System.Drawing.Point(6, 29);
			this.rbnArrangeFlatILC.Name = "rbnArrangeFlatILC";
			this.rbnArrangeFlatILC.Size = new System.Drawing.Size(136, 17);
			this.rbnArrangeFlatILC.TabIndex = 10;
			this.rbnArrangeFlatILC.TabStop = true;
			this.rbnArrangeFlatILC.Text = "Arrange file in a flat list";
			this.rbnArrangeFlatILC.UseVisualStyleBackColor = true;
			// 
			// labelFileOrganizationILC
			// 
			this.labelFileOrganizationILC.AutoSize = true;
			this.labelFileOrganizationILC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFileOrganizationILC.Location = new System.Drawing.Point(12, 59);
			this.labelFileOrganizationILC.Name = "labelFileOrganizationILC";
			this.labelFileOrganizationILC.Size = new System.Drawing.Size(143, 13);
			this.labelFileOrganizationILC.TabIndex = 41;
			this.labelFileOrganizationILC.Text = "File Organization Option";
			// 
			// btnBrowseILC
			// 
			this.btnBrowseILC.Location = new System.Drawing.Point(454, 16);
			this.btnBrowseILC.Name = "btnBrowseILC";
			this.btnBrowseILC.Size = new System.Drawing.Size(75, 23);
			this.btnBrowseILC.TabIndex = 40;
			this.btnBrowseILC.Text = "Browse...";
			this.btnBrowseILC.UseVisualStyleBackColor = true;
			this.btnBrowseILC.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// textSaveDownloadILC
			// 
			this.textSaveDownloadILC.Location = new System.Drawing.Point(138, 18);
			this.textSaveDownloadILC.Name = "textSaveDownloadILC";
			this.textSaveDownloadILC.Size = new System.Drawing.Size(310, 21);
			this.textSaveDownloadILC.TabIndex = 39;
			// 
			// labelSaveDownloadILC
			// 
			this.labelSaveDownloadILC.AutoSize = true;
			this.labelSaveDownloadILC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSaveDownloadILC.Location = new System.Drawing.Point(12, 21);
			this.labelSaveDownloadILC.Name = "labelSaveDownloadILC";
			this.labelSaveDownloadILC.Size = new System.Drawing.Size(113, 13);
			this.labelSaveDownloadILC.TabIndex = 38;
			this.labelSaveDownloadILC.Text = "Save download to:";
			// 
			// tabPageAdvanced
			// 
			this.tabPageAdvanced.AutoScroll = true;
			this.tabPageAdvanced.Controls.Add(this.checkDownloadMetadata);
			this.tabPageAdvanced.Controls.Add(this.checkUseIndex);
			this.tabPageAdvanced.Controls.Add(this.panelComments);
			this.tabPageAdvanced.Controls.Add(this.checkDownComments);
			this.tabPageAdvanced.Controls.Add(this.checkTimestampExt);
			this.tabPageAdvanced.Controls.Add(this.checkEnableConcurrentDownloads);
			this.tabPageAdvanced.Controls.Add(this.checkCreateSubfolder);
			this.tabPageAdvanced.Controls.Add(this.panel4);
			this.tabPageAdvanced.Controls.Add(this.labelSysErrors);
			this.tabPageAdvanced.Location = new System.Drawing.Point(4, 22);
			this.tabPageAdvanced.Name = "tabPageAdvanced";
			this.tabPageAdvanced.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAdvanced.Size = new System.Drawing.Size(540, 470);
			this.tabPageAdvanced.TabIndex = 1;
			this.tabPageAdvanced.Text = "Advanced";
			this.tabPageAdvanced.UseVisualStyleBackColor = true;
			// 
			// checkDownloadMetadata
			// 
			this.checkDownloadMetadata.AutoSize = true;
			this.checkDownloadMetadata.Location = new System.Drawing.Point(20, 368);
			this.checkDownloadMetadata.Name = "checkDownloadMetadata";
			this.checkDownloadMetadata.Size = new System.Drawing.Size(282, 17);
			this.checkDownloadMetadata.TabIndex = 43;
			this.checkDownloadMetadata.Text = "Always download metadata for documents (Arc Only)";
			this.checkDownloadMetadata.UseVisualStyleBackColor = true;
			// 
			// checkUseIndex
			// 
			this.checkUseIndex.AutoSize = true;
			this.checkUseIndex.Location = new System.Drawing.Point(20, 213);
			this.checkUseIndex.Name = "checkUseIndex";
			this.checkUseIndex.Size = new System.Drawing.Size(161, 17);
			this.checkUseIndex.TabIndex = 41;
			this.checkUseIndex.Text = "Use index as filename prefix";
			this.checkUseIndex.UseVisualStyleBackColor = true;
			// 
			// panelComments
			// 
			this.panelComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panelComments.Controls.Add(this.rbnAttachComments);
			this.panelComments.Controls.Add(this.rbnReplaceComments);
			this.panelComments.Enabled = false;
			this.panelComments.Location = new System.Drawing.Point(43, 135);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(466, 52);
			this.panelComments.TabIndex = 40;
			// 
			// rbnAttachComments
			// 
			this.rbnAttachComments.AutoSize = true;
			this.rbnAttachComments.Location = new System.Drawing.Point(6, 29);
			this.rbnAttachComments.Name = "rbnAttachComments";
			this.rbnAttachComments.Size = new System.Drawing.Size(225, 17);
			this.rbnAttachComments.TabIndex = 1;
			this.rbnAttachComments.TabStop = true;
			this.rbnAttachComments.Text = "Attach comments directly to parent folder";
			this.rbnAttachComments.UseVisualStyleBackColor = true;
			// 
			// rbnReplaceComments
			// 
			this.rbnReplaceComments.AutoSize = true;
			this.rbnReplaceComments.Location = new System.Drawing.Point(6, 5);
			this.rbnReplaceComments.Name = "rbnReplaceComments";
			this.rbnReplaceComments.Size = new System.Drawing.Size(168, 17);
			this.rbnReplaceComments.TabIndex = 0;
			this.rbnReplaceComments.TabStop = true;
			this.rbnReplaceComments.Text = "Replace comments with folder";
			this.rbnReplaceComments.UseVisualStyleBackColor = true;
			// 
			// checkDownComments
			// 
			this.checkDownComments.AutoSize = true;
			this.checkDownComments.Location = new System.Drawing.Point(20, 112);
			this.checkDownComments.Name = "checkDownComments";
			this.checkDownComments.Size = new System.Drawing.Size(126, 17);
			this.checkDownComments.TabIndex = 40;
			this.checkDownComments.Text = "Download Comments";
			this.checkDownComments.UseVisualStyleBackColor = true;
			this.checkDownComments.CheckedChanged += new System.EventHandler(this.checkDownComments_CheckedChanged);
			// 
			// checkTimestampExt
			// 
			this.checkTimestampExt.AutoSize = true;
			this.checkTimestampExt.Location = new System.Drawing.Point(20, 49);
			this.checkTimestampExt.Name = "checkTimestampExt";
			this.checkTimestampExt.Size = new System.Drawing.Size(203, 17);
			this.checkTimestampExt.TabIndex = 38;
			this.checkTimestampExt.Text = "Use timestamp as filename extension";
			this.checkTimestampExt.UseVisualStyleBackColor = true;
			// 
			// checkEnableConcurrentDownloads
			// 
			this.checkEnableConcurrentDownloads.AutoSize = true;
			this.checkEnableConcurrentDownloads.Location = new System.Drawing.Point(20, 81);
			this.checkEnableConcurrentDownloads.Name = "checkEnableConcurrentDownloads";
			this.checkEnableConcurrentDownloads.Size = new System.Drawing.Size(167, 17);
			this.checkEnableConcurrentDownloads.TabIndex = 39;
			this.checkEnableConcurrentDownloads.Text = "Enable concurrent downloads";
			this.checkEnableConcurrentDownloads.UseVisualStyleBackColor = true;
			// 
			// checkCreateSubfolder
			// 
			this.checkCreateSubfolder.AutoSize = true;
			this.checkCreateSubfolder.Location = new System.Drawing.Point(20, 21);
			this.checkCreateSubfolder.Name = "checkCreateSubfolder";
			this.checkCreateSubfolder.Size = new System.Drawing.Size(180, 17);
			this.checkCreateSubfolder.TabIndex = 37;
			this.checkCreateSubfolder.Text = "Create subfolder per workspace";
			this.checkCreateSubfolder.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.Controls.Add(this.rbnStopProcess);
			this.panel4.Controls.Add(this.rbnIgnoreError);
			this.panel4.Location = new System.Drawing.Point(43, 285);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(466, 52);
			this.panel4.TabIndex = 42;
			// 
			// rbnStopProcess
			// 
			this.rbnStopProcess.AutoSize = true;
			this.rbnStopProcess.Location = new System.Drawing.Point(6, 29);
			this.rbnStopProcess.Name = "rbnStopProcess";
			this.rbnStopProcess.Size = new System.Drawing.Size(87, 17);
			this.rbnStopProcess.TabIndex = 1;
			this.rbnStopProcess.TabStop = true;
			this.rbnStopProcess.Text = "Stop process";
			this.rbnStopProcess.UseVisualStyleBackColor = true;
			// 
			// rbnIgnoreError
			// 
			this.rbnIgnoreError.AutoSize = true;
			this.rbnIgnoreError.Location = new System.Drawing.Point(6, 6);
			this.rbnIgnoreError.Name = "rbnIgnoreError";
			this.rbnIgnoreError.Size = new System.Drawing.Size(208, 17);
			this.rbnIgnoreError.TabIndex = 0;
			this.rbnIgnoreError.TabStop = true;
			this.rbnIgnoreError.Text = "Ignore error and move to the next file";
			this.rbnIgnoreError.UseVisualStyleBackColor = true;
			// 
			// labelSysErrors
			// 
			this.labelSysErrors.AutoSize = true;
			this.labelSysErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSysErrors.Location = new System.Drawing.Point(17, 260);
			this.labelSysErrors.Name = "labelSysErrors";
			this.labelSysErrors.Size = new System.Drawing.Size(85, 13);
			this.labelSysErrors.TabIndex = 42;
			this.labelSysErrors.Text = "Error Options:";
			// 
			// tabPageAdvILC
			// 
			this.tabPageAdvILC.Controls.Add(this.checkDownloadMetadataILC);
			this.tabPageAdvILC.Controls.Add(this.checkUseIndexILC);
			this.tabPageAdvILC.Controls.Add(this.checkTimestampExtILC);
			this.tabPageAdvILC.Controls.Add(this.checkEnableConcurrentDownloadsILC);
			this.tabPageAdvILC.Controls.Add(this.checkCreateSubfolderILC);
			this.tabPageAdvILC.Controls.Add(this.panel5);
			this.tabPageAdvILC.Controls.Add(this.labelSysErrorsILC);
			this.tabPageAdvILC.Location = new System.Drawing.Point(4, 22);
			this.tabPageAdvILC.Name = "tabPageAdvILC";
			this.tabPageAdvILC.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAdvILC.Size = new System.Drawing.Size(540, 470);
			this.tabPageAdvILC.TabIndex = 2;
			this.tabPageAdvILC.Text = "Advanced";
			this.tabPageAdvILC.UseVisualStyleBackColor = true;
			// 
			// checkDownloadMetadataILC
			// 
			this.checkDownloadMetadataILC.AutoSize = true;
			this.checkDownloadMetadataILC.Location = new System.Drawing.Point(22, 244);
			this.checkDownloadMetadataILC.Name = "checkDownloadMetadataILC";
			this.checkDownloadMetadataILC.Size = new System.Drawing.Size(282, 17);
			this.checkDownloadMetadataILC.TabIndex = 50;
			this.checkDownloadMetadataILC.Text = "Always download metadata for documents (Arc Only)";
			this.checkDownloadMetadataILC.UseVisualStyleBackColor = true;
			// 
			// checkUseIndexILC
			// 
			this.checkUseIndexILC.AutoSize = true;
			this.checkUseIndexILC.Location = new System.Drawing.Point(22, 99);
			this.checkUseIndexILC.Name = "checkUseIndexILC";
			this.checkUseIndexILC.Size = new System.Drawing.Size(161, 17);
			this.checkUseIndexILC.TabIndex = 49;
			this.checkUseIndexILC.Text = "Use index as filename prefix";
			this.checkUseIndexILC.UseVisualStyleBackColor = true;
			// 
			// checkTimestampExtILC
			// 
			this.checkTimestampExtILC.AutoSize = true;
			this.checkTimestampExtILC.Location = new System.Drawing.Point(22, 45);
			this.checkTimestampExtILC.Name = "checkTimestampExtILC";
			this.checkTimestampExtILC.Size = new System.Drawing.Size(203, 17);
			this.checkTimestampExtILC.TabIndex = 46;
			this.checkTimestampExtILC.Text = "Use timestamp as filename extension";
			this.checkTimestampExtILC.UseVisualStyleBackColor = true;
			// 
			// checkEnableConcurrentDownloadsILC
			// 
			this.checkEnableConcurrentDownloadsILC.AutoSize = true;
			this.checkEnableConcurrentDownloadsILC.Location = new System.Drawing.Point(22, 70);
			this.checkEnableConcurrentDownloadsILC.Name = "checkEnableConcurrentDownloadsILC";
			this.checkEnableConcurrentDownloadsILC.Size = new System.Drawing.Size(167, 17);
			this.checkEnableConcurrentDownloadsILC.TabIndex = 39;
			this.checkEnableConcurrentDownloadsILC.Text = "Enable concurrent downloads";
			this.checkEnableConcurrentDownloadsILC.UseVisualStyleBackColor = true;
			// 
			// checkCreateSubfolderILC
			// 
			this.checkCreateSubfolderILC.AutoSize = true;
			this.checkCreateSubfolderILC.Location = new System.Drawing.Point(22, 22);
			this.checkCreateSubfolderILC.Name = "checkCreateSubfolderILC";
			this.checkCreateSubfolderILC.Size = new System.Drawing.Size(180, 17);
			this.checkCreateSubfolderILC.TabIndex = 45;
			this.checkCreateSubfolderILC.Text = "Create subfolder per workspace";
			this.checkCreateSubfolderILC.UseVisualStyleBackColor = true;
			// 
			// panel5
			// 
			this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel5.Controls.Add(this.rbnStopProcessILC);
			this.panel5.Controls.Add(this.rbnIgnoreErrorILC);
			this.panel5.Location = new System.Drawing.Point(35, 169);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(466, 52);
			this.panel5.TabIndex = 44;
			// 
			// rbnStopProcessILC
			// 
			this.rbnStopProcessILC.AutoSize = true;
			this.rbnStopProcessILC.Location = new System.Drawing.Point(6, 29);
			this.rbnStopProcessILC.Name = "rbnStopProcessILC";
			this.rbnStopProcessILC.Size = new System.Drawing.Size(87, 17);
			this.rbnStopProcessILC.TabIndex = 16;
			this.rbnStopProcessILC.TabStop = true;
			this.rbnStopProcessILC.Text = "Stop process";
			this.rbnStopProcessILC.UseVisualStyleBackColor = true;
			// 
			// rbnIgnoreErrorILC
			// 
			this.rbnIgnoreErrorILC.AutoSize = true;
			this.rbnIgnoreErrorILC.Location = new System.Drawing.Point(6, 6);
			this.rbnIgnoreErrorILC.Name = "rbnIgnoreErrorILC";
			this.rbnIgnoreErrorILC.Size = new System.Drawing.Size(208, 17);
			this.rbnIgnoreErrorILC.TabIndex = 15;
			this.rbnIgnoreErrorILC.TabStop = true;
			this.rbnIgnoreErrorILC.Text = "Ignore error and move to the next file";
			this.rbnIgnoreErrorILC.UseVisualStyleBackColor = true;
			// 
			// labelSysErrorsILC
			// 
			this.labelSysErrorsILC.AutoSize = true;
			this.labelSysErrorsILC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSysErrorsILC.Location = new System.Drawing.Point(19, 137);
			this.labelSysErrorsILC.Name = "labelSysErrorsILC";
			this.labelSysErrorsILC.Size = new System.Drawing.Size(85, 13);
			this.labelSysErrorsILC.TabIndex = 43;
			this.labelSysErrorsILC.Text = "Error Options:";
			// 
			// SettingsTab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.tabSettings);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SettingsTab";
			this.Size = new System.Drawing.Size(548, 496);
			this.tabSettings.ResumeLayout(false);
			this.tabPageDefault.ResumeLayout(false);
			this.tabPageDefault.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.group5xOptions.ResumeLayout(false);
			this.group5xOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.tabPageDefILC.ResumeLayout(false);
			this.tabPageDefILC.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.tabPageAdvanced.ResumeLayout(false);
			this.tabPageAdvanced.PerformLayout();
			this.panelComments.ResumeLayout(false);
			this.panelComments.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.tabPageAdvILC.ResumeLayout(false);
			this.tabPageAdvILC.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
