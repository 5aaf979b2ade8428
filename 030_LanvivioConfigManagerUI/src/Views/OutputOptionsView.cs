/*
 * A WinForms control for editing output-file settings: the output folder, optional removal of
 * files older than a number of days, and how valid and invalid output files are named. Its
 * IOutputOptionsView properties read and write the controls directly. The presenter is built in
 * the Load handler from this view and the main presenter passed to the constructor. Edits are
 * checked by raising NewOutputPath, NewOutputFile or NewInvalidOutputFile with an empty
 * StatusEventArgs. Whatever Message the handler leaves is set as the ErrorProvider error on the
 * matching control, where ValidationErrors reads it back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;
using GARRORIX.AdminSettings.Platform.Interfaces;


namespace Lanvivio.ConfigManagerUI.Views
{
	public partial class OutputOptionsView : UserControl, IOutputOptionsView
	{
		#region Member data declarations

		/// <summary>
		/// Null until the Load event runs, so Presenter returns null before the control is first
		/// loaded.
		/// </summary>
		OutputOptionsPresenter m_presenter = null;
		MainOptionsPresenter m_mainPresenter = null;
		string m_viewTitle = string.Empty;
		public event System.EventHandler<StatusEventArgs> NewOutputPath;
		public event System.EventHandler<StatusEventArgs> NewOutputFile;
		public event System.EventHandler<StatusEventArgs> NewInvalidOutputFile;
		public event System.EventHandler InvalidSettings;
		/// <summary>
		/// Set by every text change in the folder box and cleared only after a NewOutputPath
		/// handler has checked the path on Leave, so each edit is checked once.
		/// </summary>
		bool outFolderChanged = false;

		#endregion


		#region constructor
		public OutputOptionsView(MainOptionsPresenter mainPresenter)
		{
			m_mainPresenter = mainPresenter;
			InitializeComponent();
			
			// Load the string specifics from the resource file.
			this.TitleLabel.Text = Resources.OOV_Title;
            this.labelFileNameOptions.Text = Resources.OOV_Filename;
            this.labelOutDirectory.Text = Resources.OOV_OutputDirectory;
            this.btnBrowse.Text = Resources.OOV_Browse;
            this.checkRemoveOldFiles.Text = Resources.OOV_RemoveOld;
			this.labelRemoveOldFiles.Text = Resources.OOV_Days;

			this.labelValConv.Text = Resources.OOV_ValidConvLabel;
			this.labelInvalConv.Text = Resources.OOV_InvalidConvLabel;

			this.labelDateStamp1.Text = Resources.OOV_DateStamp;
			this.labelDateStamp2.Text = Resources.OOV_DateStamp;
			this.rbnInvalidFixed.Text = Resources.OOV_InvalidName;
			this.labelDateStamp3.Text = Resources.OOV_DateStamp;

			// The combo index is what ValidOutputFileNameOption reads and writes, so index 0 and
			// index 1 mean these two entries in this order.
			this.comboValidOptions.Items.Add("MELTEVEL User Id (from input file)");
			this.comboValidOptions.Items.Add("File name + Batch Id (from input file)");

			
		}
		#endregion

		#region IOutputOptionsView Members

		public string ViewTitle
		{
			set
			{
				m_viewTitle = value;
			}
		}

		public string ViewName
		{
			get
			{
				return Resources.OutputFileOptions;
			}
		}

		/// <summary>
		/// Returns the first non-empty error in this order: folder, valid static name, invalid
		/// static name, days. It is empty when none is set.
		/// </summary>
		public string ValidationErrors
		{
			get
			{
				string er = this.OptionsErrorProvider.GetError(this.textOutDirectory);
				if (!string.IsNullOrEmpty(er))
				{
					return er;
				}

				er = this.OptionsErrorProvider.GetError(this.textValidStaticName);
				if (!string.IsNullOrEmpty(er))
				{
					return er;
				}

				er = this.OptionsErrorProvider.GetError(this.textInvalidStaticName);
				if (!string.IsNullOrEmpty(er))
				{
					return er;
				}
				return this.OptionsErrorProvider.GetError(this.numspinRemoveDays);
			}
		}

		public BaseConfigPresenter Presenter
		{
			get { return m_presenter; }
		}

		public string OutputFilePath
		{
			get
			{
				return textOutDirectory.Text;
			}
			set
			{
				textOutDirectory.Text = value;
			}
		}

		public int ValidOutputFileNameOption
		{
			get { return comboValidOptions.SelectedIndex; }
			// A value of -1 with an empty static name becomes 0, so some naming choice stays
			// selected. For -1 and "", the option radio is checked and the combo gets index 0.
			// Checking the radio runs rbnValidOption_CheckedChanged, which clears the static name
			// and sets index 0 before the final assignment applies the value.
			set 
			{
				if ((value == -1) && (string.IsNullOrEmpty(textValidStaticName.Text)))
				{
					value = 0;
				}

				if (value >= 0 )
				{
					rbnValidOption.Checked = true;
				}
				comboValidOptions.SelectedIndex = value;
			}
		}

		public string ValidStaticOutputFileName
		{
			get { return textValidStaticName.Text; }
			// Setting the text raises NewOutputFile through TextChanged. A non-empty name selects
			// the static radio and clears the combo; an empty one goes back to combo index 0.
			set 
			{
				textValidStaticName.Text = value;
				if (!string.IsNullOrEmpty(value))
				{
					rbnValidStatic.Checked = true;
					comboValidOptions.SelectedIndex = -1;
				}
				else
				{
					rbnValidOption.Checked = true;
					comboValidOptions.SelectedIndex = 0;
				}
			}
		}

		public string InvalidStaticOutputFileName
		{
			get { return textInvalidStaticName.Text; }
			set { textInvalidStaticName.Text = value; }
		}

		public bool RemoveOldFiles
		{
			get { return checkRemoveOldFiles.Checked; }
			set { checkRemoveOldFiles.Checked = value; }
		}

		public int RemoveOldFilesDays
		{
			get { return (int)numspinRemoveDays.Value; }
			// NumericUpDown throws if the value is outside the 1 to 365 range set on the control.
			set { numspinRemoveDays.Value = value; }
		}

		public string OutputPathError
		{
			set { OptionsErrorProvider.SetError(textOutDirectory, value); }
		}

		public string OutputFileError
		{
			set { OptionsErrorProvider.SetError(textValidStaticName, value); }
		}

		public string OutputOldDaysError
		{
			set { OptionsErrorProvider.SetError(numspinRemoveDays, value); }
		}

		public string OutputInvalidFileError
		{
			set { OptionsErrorProvider.SetError(textInvalidStaticName, value); }
		}

		public InvalidOutputFileNameOptions InvalidOutputFileNameOption
		{
			get
			{
				// NotSet is returned only when neither invalid-name radio is checked.
				if (rbnInvalidFixed.Checked)
				{
					return InvalidOutputFileNameOptions.FileNameWithTimeStamp;
				}
				else if (rbnInvalidStatic.Checked)
				{
					return InvalidOutputFileNameOptions.CustomWithTimeStamp;
				}
				return InvalidOutputFileNameOptions.NotSet;
			}
			set
			{
				// Any value other than CustomWithTimeStamp, NotSet included, selects the
				// fixed-name radio.
				if (value == InvalidOutputFileNameOptions.CustomWithTimeStamp)
				{
					rbnInvalidStatic.Checked = true;
				}
				else
				{
					rbnInvalidFixed.Checked = true;
				}
			}
		}


		#endregion

		#region Presenter calls

		private void OutputOptionsView_Load(object sender, EventArgs e)
		{
			m_presenter = new OutputOptionsPresenter(this, m_mainPresenter);
		}
		#endregion


		#region event handlers

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			OutputFolderBrowser.Description = Resources.IOV_BrowseFolder;
			OutputFolderBrowser.ShowNewFolderButton = true;
			OutputFolderBrowser.RootFolder = System.Environment.SpecialFolder.Desktop;
			// Focusing the box, setting the text, then focusing the button makes the box's Leave
			// handler run, so a browsed path is checked just like a typed one.
			if (OutputFolderBrowser.ShowDialog(this) == DialogResult.OK)
			{
				//Get the folder fullpath format.
				string path = CommonUtilities.GetFullPathIO(OutputFolderBrowser.SelectedPath);
				textOutDirectory.Focus();
				textOutDirectory.Text = path;
				btnBrowse.Focus();
			}
		}

		private void checkRemoveOldFiles_CheckedChanged(object sender, EventArgs e)
		{
			this.labelRemoveOldFiles.Enabled = this.checkRemoveOldFiles.Checked;
			this.numspinRemoveDays.Enabled = this.checkRemoveOldFiles.Checked;
		}


		private void textOutDirectory_TextChanged(object sender, EventArgs e)
		{
			outFolderChanged = true;
		}

		private void textOutDirectory_Leave(object sender, EventArgs e)
		{
			// Validate path when the text has changed.
			if (outFolderChanged)
			{
				if (NewOutputPath != null)
				{
                    // A drive letter that maps to a network share is replaced by the share name
                    // (compared case-insensitively), after a warning. That replacement sets
                    // outFolderChanged again, and the line below clears it.
                    string mappedPath = Win32NativeMethods.GetNetworkSharename(this.textOutDirectory.Text);

					if (string.Compare (mappedPath, this.textOutDirectory.Text, true, CultureInfo.CurrentCulture) != 0)
					{
						MessageBox.Show(this, Resources.GARRORIX_MappedDriveWarning, m_viewTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.textOutDirectory.Text = mappedPath;
					}

					StatusEventArgs args = new StatusEventArgs();
					NewOutputPath(this, args);
					// An empty Message from the handler clears any earlier error on the box.
					OptionsErrorProvider.SetError(textOutDirectory, args.Message);
					outFolderChanged = false;
				}
			}
		}


		#region radio button management
		private void rbnValidOption_CheckedChanged(object sender, EventArgs e)
		{
			// Clearing the static name raises NewOutputFile, so its error is reset after it.
			// Unchecking this radio clears the combo selection.
			if (rbnValidOption.Checked)
			{
				this.textValidStaticName.Text = string.Empty;
				this.OptionsErrorProvider.SetError(textValidStaticName,"");
				comboValidOptions.SelectedIndex = 0;
			}
			else
			{
				this.comboValidOptions.SelectedIndex = -1;
			}
		}

		private void rbnValidStatic_CheckedChanged(object sender, EventArgs e)
		{
			if (rbnValidStatic.Checked)
			{
				comboValidOptions.SelectedIndex = -1;
			}
		}

		private void comboValidOptions_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Checking the option radio makes its handler reset the index to 0, so the chosen
			// index is saved and put back. For example, picking 1 gives 1, then 0, then 1 again.
			if (comboValidOptions.SelectedIndex >= 0)
			{
				int selectedIndex = comboValidOptions.SelectedIndex;
				rbnValidOption.Checked = true;
				comboValidOptions.SelectedIndex = selectedIndex;
			}
		}

		private void textValidStaticName_TextChanged(object sender, EventArgs e)
		{
			// Any text selects the static radio, whose handler clears the combo. Clearing the text
			// does not switch back. The name is checked on every keystroke.
			if (!string.IsNullOrEmpty(this.textValidStaticName.Text))
			{
				rbnValidStatic.Checked = true;
			}
			//when change a file, chek it right away
			if (this.NewOutputFile != null)
			{
				StatusEventArgs args = new StatusEventArgs();
				this.NewOutputFile(this, args);
				this.OptionsErrorProvider.SetError(this.textValidStaticName, args.Message);
			}
		}

		private void rbnInvalidFixed_CheckedChanged(object sender, EventArgs e)
		{
			// Choosing the fixed name empties the custom name and removes its error.
			if (rbnInvalidFixed.Checked)
			{
				this.textInvalidStaticName.Text = string.Empty;
				this.OptionsErrorProvider.SetError(textInvalidStaticName, "");
			}
		}

		private void textInvalidStaticName_TextChanged(object sender, EventArgs e)
		{
			// Any text selects the custom radio, and each change raises NewInvalidOutputFile to
			// check the name.
			if (!string.IsNullOrEmpty(this.textInvalidStaticName.Text))
			{
				rbnInvalidStatic.Checked = true;
			}

			//when change a file, chek it right away
			if (this.NewInvalidOutputFile != null)
			{
				StatusEventArgs args = new StatusEventArgs();
				this.NewInvalidOutputFile(this, args);
				this.OptionsErrorProvider.SetError(this.textInvalidStaticName, args.Message);
			}
		}

		#endregion

		#endregion

	}
}
