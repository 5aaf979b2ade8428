/*
 * A WinForms user control edits output settings: the output directory, optional removal of old
 * files after a number of days, and naming rules for valid and invalid output files. Its
 * properties read and write control state directly, so the presenter created on Load (from this
 * view and the main presenter) can load and save settings. Edits raise NewOutputPath,
 * NewOutputFile and NewInvalidOutputFile with a StatusEventArgs whose Message, filled by
 * subscribers, becomes the error icon text beside the field. The radio buttons, combo box and
 * static-name text boxes keep each other consistent through their change handlers, so the order of
 * property sets matters.
 */
#region Using directives
using System;
using System.Windows.Forms;
using System.ComponentModel;
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Client.BaseUI;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using GARRORIX.AdminSettings.Platform;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon;
using System.Drawing;

#endregion

namespace Lanvivio.ConfigManagerUI.Views
{
    public class OutputOptionsView : UserControl, IOutputOptionsView
    {
        // Private variables
        private OutputOptionsPresenter m_presenter;
        /// <summary>
        /// Held only so that OutputOptionsView_Load can hand it to the OutputOptionsPresenter it
        /// creates.
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;

        /// <summary>
        /// Used only as the caption of the mapped-drive warning box in textOutDirectory_Leave.
        /// </summary>
        private string m_viewTitle;
        /// <summary>
        /// Set by every edit of the directory text and cleared after the Leave handler has
        /// validated it, so leaving the box unchanged raises no event; it stays set while
        /// NewOutputPath has no subscriber.
        /// </summary>
        private bool outFolderChanged;

        // Constructor
        public OutputOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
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

            // The item order defines the stored values: ValidOutputFileNameOption reads and writes
            // the combo index, so entry 0 and entry 1 are the only non-negative values.
            comboValidOptions.Items.Add("MELTEVEL User Id (from input file)");
            comboValidOptions.Items.Add("File name + Batch Id (from input file)");
        }

        // Public Properties    
        public string ViewTitle
        {
            // Write-only; the value is read back only as the warning box caption.
            set { m_viewTitle = value; }
        }

        public string ViewName
        {
            get { return Resources.OutputFileOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            // Null until the Load event has run OutputOptionsView_Load.
            get { return m_presenter; }
        }

        // Validation
        public string ValidationErrors
        {
            get
            {
                // Fields are checked in a fixed order (directory, valid static name, invalid
                // static name, days) and the first non-empty message wins; if none is set the days
                // error is returned, which is then an empty string.
                string Error = this.OptionsErrorProvider.GetError(this.textOutDirectory); if (!String.IsNullOrEmpty(Error)) { return Error; }
                Error = this.OptionsErrorProvider.GetError(this.textValidStaticName); if (!String.IsNullOrEmpty(Error)) { return Error; }
                Error = this.OptionsErrorProvider.GetError(this.textInvalidStaticName); if (!String.IsNullOrEmpty(Error)) { return Error; }

                return this.OptionsErrorProvider.GetError(this.numspinRemoveDays);
            }
        }

        public string OutputFilePath
        {
            get { return this.textOutDirectory.Text; }
            set { this.textOutDirectory.Text = value; }
        }

        public int ValidOutputFileNameOption
        {
            get { return this.comboValidOptions.SelectedIndex;  }
            set {
                // A request for "no option" with no static name falls back to entry 0, so one
                // naming choice is always selected; for example -1 with empty text becomes 0,
                // while -1 with text "abc" stays -1.
                if (value == -1 && string.IsNullOrEmpty(textValidStaticName.Text))
                {
                    value = 0;
                }
                if (value >= 0)
                {
                    // The option radio must be checked before the index is set. Its CheckedChanged
                    // handler selects the first entry when none is selected and clears the static
                    // name, so setting the index afterwards keeps the requested value.
                    this.rbnValidOption.Checked = true;
                }
                // A non-negative index raises comboValidOptions_SelectedIndexChanged, which checks
                // rbnValidOption again; an index past the two entries throws
                // ArgumentOutOfRangeException.
                this.comboValidOptions.SelectedIndex = value;
            }
        }

        public string ValidStaticOutputFileName
        {
            get { return this.textValidStaticName.Text; }
            set
            {
                // Setting the text raises textValidStaticName_TextChanged, which checks
                // rbnValidStatic for non-empty text and raises NewOutputFile validation.
                this.textValidStaticName.Text = value;
                if (!string.IsNullOrEmpty(value) ) 
                {
                    this.rbnValidStatic.Checked = true;
                    // Checking rbnValidStatic unchecks rbnValidOption in the same panel, and both
                    // handlers clear the combo selection before this line does.
                    this.comboValidOptions.SelectedIndex = -1;
                }
                else
                {
                    this.rbnValidOption.Checked = true;
                    // Checking rbnValidOption has already selected entry 0 if nothing was
                    // selected, so this line leaves that entry selected.
                    this.comboValidOptions.SelectedIndex = 0;
                }
            }
        }

        public string InvalidStaticOutputFileName
        {
            get { return this.textInvalidStaticName.Text; }
            // Non-empty text checks rbnInvalidStatic through its TextChanged handler; empty text
            // leaves the radio choice as it is.
            set{  this.textInvalidStaticName.Text = value;}
        }

        public bool RemoveOldFiles
        {
            get{ return checkRemoveOldFiles.Checked; }
            // Its CheckedChanged handler enables or disables the day spinner and its label to
            // match.
            set { this.checkRemoveOldFiles.Checked = value; }
        }

        public int RemoveOldFilesDays
        {
            // The spinner only holds whole numbers from 1 to 365, so the cast loses nothing;
            // setting a value outside that range throws ArgumentOutOfRangeException.
            get { return (int)this.numspinRemoveDays.Value; }
            set { this.numspinRemoveDays.Value = (decimal)value; }
        }

        // Error validation
        public string OutputPathError
        {
            // An empty string removes the error icon for the field.
            set { this.OptionsErrorProvider.SetError(this.textOutDirectory, value); }
        }

        public string OutputFileError
        {
            set { this.OptionsErrorProvider.SetError(this.textValidStaticName, value); }
        }

        public string OutputOldDaysError
        {
            set { this.OptionsErrorProvider.SetError(this.numspinRemoveDays, value); }
        }

        public string OutputInvalidFileError
        {
            set { this.OptionsErrorProvider.SetError(this.textInvalidStaticName, value); }
        }

        public InvalidOutputFileNameOptions InvalidOutputFileNameOption
        {
            get
            {
                // Before the setter has been used neither radio is checked, which yields None.
                if (this.rbnInvalidFixed.Checked)
                {
                    return InvalidOutputFileNameOptions.FixedName;
                }
                if (this.rbnInvalidStatic.Checked)
                {
                    return InvalidOutputFileNameOptions.StaticName;
                }
                return InvalidOutputFileNameOptions.None;
            }
            set
            {
                // Any value other than StaticName, None included, checks the fixed radio, whose
                // handler clears the static name and its error.
                if (value == InvalidOutputFileNameOptions.StaticName)
                {
                    this.rbnInvalidStatic.Checked = true;
                }
                else
                {
                    this.rbnInvalidFixed.Checked = true;
                }
            }
        }

        // Methods and Functions
        private void OutputOptionsView_Load(object sender, EventArgs e)
        {
            // Create our presenter
            m_presenter = new OutputOptionsPresenter(this, m_mainPresenter);
        }

        //event handler (button)
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // The dialog is configured again before each show, starting at the desktop and
            // allowing new folders.
            this.OutputFolderBrowser.Description = Resources.IOV_BrowseFolder;
            this.OutputFolderBrowser.ShowNewFolderButton = true;
            this.OutputFolderBrowser.RootFolder = Environment.SpecialFolder.Desktop;

            if (this.OutputFolderBrowser.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                string Path = CommonUtilities.GetFullPathIO(this.OutputFolderBrowser.SelectedPath);
                // Focusing the text box, setting it and then focusing the button fires its Leave
                // handler, so a browsed path goes through the same share check and NewOutputPath
                // validation as a typed one.
                this.textOutDirectory.Focus();
                this.textOutDirectory.Text = Path;
                this.btnBrowse.Focus();
            }
        }

        //event handler
        private void checkRemoveOldFiles_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts both controls disabled, so they are only editable while the box
            // is checked.
            this.labelRemoveOldFiles.Enabled = checkRemoveOldFiles.Checked;
            this.numspinRemoveDays.Enabled = checkRemoveOldFiles.Checked;
        }

        //event handler (textbox property)
        private void textOutDirectory_TextChanged(object sender, EventArgs e)
        {
            outFolderChanged = true;
        }

        //event handler (textbox property)
        private void textOutDirectory_Leave(object sender, EventArgs e)
        {
            if (outFolderChanged && NewOutputPath!=null)
            {
                // The returned path is compared with the typed text ignoring case; a difference
                // shows the mapped-drive warning and the text is replaced with the returned path
                // whichever button closes the box.
                string Path = Win32NativeMethods.GetNetworkSharename(this.textOutDirectory.Text);
                if (string.Compare(Path, this.textOutDirectory.Text, true, System.Globalization.CultureInfo.CurrentCulture) != 0)
                {
                    CustomMessageBox Msg = new CustomMessageBox(m_viewTitle, Resources.GARRORIX_MappedDriveWarning, MessageIcon.Warning, Resources.MOV_OKBtn, Resources.MOV_CancelBtn, false);
                    Msg.ShowDialog(this);
                    // This raises TextChanged and sets the flag again, which the reset after
                    // validation undoes.
                    this.textOutDirectory.Text = Path;
                }

                StatusEventArgs eventargs = new StatusEventArgs();
                this.NewOutputPath(this, eventargs);
                // Subscribers put their verdict in Message; an empty message clears the icon.
                this.OptionsErrorProvider.SetError(this.textOutDirectory, eventargs.Message);
                outFolderChanged = false;
            }
        }

        // Valid Output event handler
        private void rbnValidOption_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbnValidOption.Checked == true)
            {
                // Clearing the text raises NewOutputFile validation for an empty name, so the
                // error is cleared only after that.
                this.textValidStaticName.Text = string.Empty;

                this.OptionsErrorProvider.SetError(this.textValidStaticName, "");

                // Ensures a combo entry is selected whenever this radio is checked, e.g. when the
                // user clicks it after using a static name.
                if (this.comboValidOptions.SelectedIndex == -1)
                {
                    this.comboValidOptions.SelectedIndex = 0;
                }
            }
            else
            {
                // Runs when the static radio takes over, leaving the combo empty so the getter
                // reports -1.
                this.comboValidOptions.SelectedIndex = -1;
            }
        }

        private void rbnValidStatic_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbnValidStatic.Checked == true)
            {
                // The combo is cleared here as well as in rbnValidOption_CheckedChanged, so the
                // result does not depend on which handler fires first.
                this.comboValidOptions.SelectedIndex = -1;
            }
        }

        private void comboValidOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection (-1) must not flip the radios, otherwise selecting the static
            // radio would switch straight back.
            if (this.comboValidOptions.SelectedIndex != -1)
            { 
                this.rbnValidOption.Checked = true;
            }
        }

        private void textValidStaticName_TextChanged(object sender, EventArgs e)
        {
            // Typing a name selects the static radio; erasing it does not switch back to the
            // option radio.
            if (!String.IsNullOrEmpty(this.textValidStaticName.Text))
            { this.rbnValidStatic.Checked = true; }

            // External validation of Output File
            if (this.NewOutputFile != null)
            {
                // Validation is raised on every keystroke, and the message replaces any earlier
                // error for this field.
                StatusEventArgs eventargs = new StatusEventArgs();
                this.NewOutputFile(this, eventargs);
                this.OptionsErrorProvider.SetError(this.textValidStaticName, eventargs.Message);
            }
        }

        // Invalid Output event handler
        private void rbnInvalidFixed_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbnInvalidFixed.Checked == true)
            {
                // As with the valid name, the error is cleared after the text change so that
                // validating an empty name leaves no icon.
                this.textInvalidStaticName.Text = string.Empty;
                this.OptionsErrorProvider.SetError(this.textInvalidStaticName, "");
            }
        }

        private void textInvalidStaticName_TextChanged(object sender, EventArgs e)
        {
            // Same pattern as the valid name: text selects the static radio, then subscribers
            // validate it.
            if (!String.IsNullOrEmpty(this.textInvalidStaticName.Text))
            { this.rbnInvalidStatic.Checked = true; }

            // External validation of Invalid Output File
            if (this.NewInvalidOutputFile != null)
            {
                StatusEventArgs eventargs = new StatusEventArgs();
                this.NewInvalidOutputFile(this, eventargs);
                this.OptionsErrorProvider.SetError(this.textInvalidStaticName, eventargs.Message);
            }
        }

        #region Public Events

        public event System.EventHandler InvalidSettings;
        /// <summary>
        /// Raised from textOutDirectory_Leave after a changed path; handlers report problems
        /// through StatusEventArgs.Message.
        /// </summary>
        public event System.EventHandler<StatusEventArgs> NewOutputPath;
        public event System.EventHandler<StatusEventArgs> NewOutputFile;
        public event System.EventHandler<StatusEventArgs> NewInvalidOutputFile;

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the ErrorProvider, so disposing it releases that provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.OutputFolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.labelOutDirectory = new System.Windows.Forms.Label();
            this.labelFileNameOptions = new System.Windows.Forms.Label();
            this.textOutDirectory = new System.Windows.Forms.TextBox();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.checkRemoveOldFiles = new System.Windows.Forms.CheckBox();
            this.labelRemoveOldFiles = new System.Windows.Forms.Label();
            this.numspinRemoveDays = new System.Windows.Forms.NumericUpDown();
            this.labelInvalConv = new System.Windows.Forms.Label();
            this.labelDateStamp3 = new System.Windows.Forms.Label();
            this.textInvalidStaticName = new System.Windows.Forms.TextBox();
            this.rbnInvalidStatic = new System.Windows.Forms.RadioButton();
            this.rbnInvalidFixed = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelDateStamp2 = new System.Windows.Forms.Label();
            this.textValidStaticName = new System.Windows.Forms.TextBox();
            this.labelDateStamp1 = new System.Windows.Forms.Label();
            this.comboValidOptions = new System.Windows.Forms.ComboBox();
            this.rbnValidStatic = new System.Windows.Forms.RadioButton();
            this.rbnValidOption = new System.Windows.Forms.RadioButton();
            this.labelValConv = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(615, 37);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(180)))));
            this.btnBrowse.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.btnBrowse.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(245)))), ((int)(((byte)(255)))));
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBrowse.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(180)))));
            this.btnBrowse.Location = new System.Drawing.Point(460, 63);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(78, 29);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // labelOutDirectory
            // 
            this.labelOutDirectory.AutoSize = true;
            this.labelOutDirectory.ForeColor = System.Drawing.Color.Black;
            this.labelOutDirectory.Location = new System.Drawing.Point(15, 69);
            this.labelOutDirectory.Name = "labelOutDirectory";
            this.labelOutDirectory.Size = new System.Drawing.Size(73, 16);
            this.labelOutDirectory.TabIndex = 3;
            this.labelOutDirectory.Text = "file directory";
            // 
            // labelFileNameOptions
            // 
            this.labelFileNameOptions.ForeColor = System.Drawing.Color.Black;
            this.labelFileNameOptions.Location = new System.Drawing.Point(15, 178);
            this.labelFileNameOptions.Name = "labelFileNameOptions";
            this.labelFileNameOptions.Size = new System.Drawing.Size(128, 62);
            this.labelFileNameOptions.TabIndex = 1;
            this.labelFileNameOptions.Text = "Output file naming methods";
            // 
            // textOutDirectory
            // 
            this.textOutDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textOutDirectory.BackColor = System.Drawing.Color.White;
            this.textOutDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textOutDirectory.ForeColor = System.Drawing.Color.Black;
            this.textOutDirectory.Location = new System.Drawing.Point(147, 66);
            this.textOutDirectory.Name = "textOutDirectory";
            this.textOutDirectory.Size = new System.Drawing.Size(292, 22);
            this.textOutDirectory.TabIndex = 4;
            this.textOutDirectory.TextChanged += new System.EventHandler(this.textOutDirectory_TextChanged);
            this.textOutDirectory.Leave += new System.EventHandler(this.textOutDirectory_Leave);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // checkRemoveOldFiles
            // 
            this.checkRemoveOldFiles.AutoSize = true;
            this.checkRemoveOldFiles.ForeColor = System.Drawing.Color.Black;
            this.checkRemoveOldFiles.Location = new System.Drawing.Point(150, 105);
            this.checkRemoveOldFiles.Name = "checkRemoveOldFiles";
            this.checkRemoveOldFiles.Size = new System.Drawing.Size(146, 20);
            this.checkRemoveOldFiles.TabIndex = 6;
            this.checkRemoveOldFiles.Text = "Remove files older than";
            this.checkRemoveOldFiles.UseVisualStyleBackColor = true;
            this.checkRemoveOldFiles.CheckedChanged += new System.EventHandler(this.checkRemoveOldFiles_CheckedChanged);
            // 
            // labelRemoveOldFiles
            // 
            this.labelRemoveOldFiles.AutoSize = true;
            this.labelRemoveOldFiles.Enabled = false;
            this.labelRemoveOldFiles.ForeColor = System.Drawing.Color.Black;
            this.labelRemoveOldFiles.Location = new System.Drawing.Point(380, 106);
            this.labelRemoveOldFiles.Name = "labelRemoveOldFiles";
            this.labelRemoveOldFiles.Size = new System.Drawing.Size(37, 16);
            this.labelRemoveOldFiles.TabIndex = 7;
            this.labelRemoveOldFiles.Text = "days:";
            // 
            // numspinRemoveDays
            // 
            this.numspinRemoveDays.Enabled = false;
            this.numspinRemoveDays.ForeColor = System.Drawing.Color.Black;
            this.numspinRemoveDays.Location = new System.Drawing.Point(317, 103);
            this.numspinRemoveDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numspinRemoveDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numspinRemoveDays.Name = "numspinRemoveDays";
            this.numspinRemoveDays.Size = new System.Drawing.Size(57, 22);
            this.numspinRemoveDays.TabIndex = 8;
            this.numspinRemoveDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // labelInvalConv
            // 
            this.labelInvalConv.AutoSize = true;
            this.labelInvalConv.ForeColor = System.Drawing.Color.Black;
            this.labelInvalConv.Location = new System.Drawing.Point(149, 326);
            this.labelInvalConv.Name = "labelInvalConv";
            this.labelInvalConv.Size = new System.Drawing.Size(198, 16);
            this.labelInvalConv.TabIndex = 14;
            this.labelInvalConv.Text = "Invalid output file naming convention:";
            // 
            // labelDateStamp3
            // 
            this.labelDateStamp3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateStamp3.AutoSize = true;
            this.labelDateStamp3.ForeColor = System.Drawing.Color.Black;
            this.labelDateStamp3.Location = new System.Drawing.Point(469, 382);
            this.labelDateStamp3.Name = "labelDateStamp3";
            this.labelDateStamp3.Size = new System.Drawing.Size(102, 16);
            this.labelDateStamp3.TabIndex = 24;
            this.labelDateStamp3.Text = "+ date/time stamp";
            // 
            // textInvalidStaticName
            // 
            this.textInvalidStaticName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textInvalidStaticName.BackColor = System.Drawing.Color.White;
            this.textInvalidStaticName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textInvalidStaticName.ForeColor = System.Drawing.Color.Black;
            this.textInvalidStaticName.Location = new System.Drawing.Point(178, 379);
            this.textInvalidStaticName.Name = "textInvalidStaticName";
            this.textInvalidStaticName.Size = new System.Drawing.Size(282, 22);
            this.textInvalidStaticName.TabIndex = 23;
            this.textInvalidStaticName.TextChanged += new System.EventHandler(this.textInvalidStaticName_TextChanged);
            // 
            // rbnInvalidStatic
            // 
            this.rbnInvalidStatic.AutoSize = true;
            this.rbnInvalidStatic.ForeColor = System.Drawing.Color.Black;
            this.rbnInvalidStatic.Location = new System.Drawing.Point(154, 383);
            this.rbnInvalidStatic.Name = "rbnInvalidStatic";
            this.rbnInvalidStatic.Size = new System.Drawing.Size(14, 13);
            this.rbnInvalidStatic.TabIndex = 22;
            this.rbnInvalidStatic.TabStop = true;
            this.rbnInvalidStatic.UseVisualStyleBackColor = true;
            // 
            // rbnInvalidFixed
            // 
            this.rbnInvalidFixed.AutoSize = true;
            this.rbnInvalidFixed.ForeColor = System.Drawing.Color.Black;
            this.rbnInvalidFixed.Location = new System.Drawing.Point(154, 352);
            this.rbnInvalidFixed.Name = "rbnInvalidFixed";
            this.rbnInvalidFixed.Size = new System.Drawing.Size(250, 20);
            this.rbnInvalidFixed.TabIndex = 21;
            this.rbnInvalidFixed.TabStop = true;
            this.rbnInvalidFixed.Text = "File name (from input file) + date/time stamp";
            this.rbnInvalidFixed.UseVisualStyleBackColor = true;
            this.rbnInvalidFixed.CheckedChanged += new System.EventHandler(this.rbnInvalidFixed_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(149, 304);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(446, 1);
            this.panel1.TabIndex = 25;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel2.Location = new System.Drawing.Point(149, 153);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 1);
            this.panel2.TabIndex = 26;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.labelDateStamp2);
            this.panel3.Controls.Add(this.textValidStaticName);
            this.panel3.Controls.Add(this.labelDateStamp1);
            this.panel3.Controls.Add(this.comboValidOptions);
            this.panel3.Controls.Add(this.rbnValidStatic);
            this.panel3.Controls.Add(this.rbnValidOption);
            this.panel3.Controls.Add(this.labelValConv);
            this.panel3.Location = new System.Drawing.Point(141, 175);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(440, 106);
            this.panel3.TabIndex = 27;
            // 
            // labelDateStamp2
            // 
            this.labelDateStamp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateStamp2.AutoSize = true;
            this.labelDateStamp2.ForeColor = System.Drawing.Color.Black;
            this.labelDateStamp2.Location = new System.Drawing.Point(311, 70);
            this.labelDateStamp2.Name = "labelDateStamp2";
            this.labelDateStamp2.Size = new System.Drawing.Size(102, 16);
            this.labelDateStamp2.TabIndex = 27;
            this.labelDateStamp2.Text = "+ date/time stamp";
            // 
            // textValidStaticName
            // 
            this.textValidStaticName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textValidStaticName.BackColor = System.Drawing.Color.White;
            this.textValidStaticName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textValidStaticName.ForeColor = System.Drawing.Color.Black;
            this.textValidStaticName.Location = new System.Drawing.Point(34, 66);
            this.textValidStaticName.Name = "textValidStaticName";
            this.textValidStaticName.Size = new System.Drawing.Size(270, 22);
            this.textValidStaticName.TabIndex = 26;
            this.textValidStaticName.TextChanged += new System.EventHandler(this.textValidStaticName_TextChanged);
            // 
            // labelDateStamp1
            // 
            this.labelDateStamp1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateStamp1.AutoSize = true;
            this.labelDateStamp1.ForeColor = System.Drawing.Color.Black;
            this.labelDateStamp1.Location = new System.Drawing.Point(311, 35);
            this.labelDateStamp1.Name = "labelDateStamp1";
            this.labelDateStamp1.Size = new System.Drawing.Size(102, 16);
            this.labelDateStamp1.TabIndex = 25;
            this.labelDateStamp1.Text = "+ date/time stamp";
            // 
            // comboValidOptions
            // 
            this.comboValidOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboValidOptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboValidOptions.ForeColor = System.Drawing.Color.Black;
            this.comboValidOptions.FormattingEnabled = true;
            this.comboValidOptions.Location = new System.Drawing.Point(34, 32);
            this.comboValidOptions.Name = "comboValidOptions";
            this.comboValidOptions.Size = new System.Drawing.Size(270, 24);
            this.comboValidOptions.TabIndex = 24;
            this.comboValidOptions.SelectedIndexChanged += new System.EventHandler(this.comboValidOptions_SelectedIndexChanged);
            // 
            // rbnValidStatic
            // 
            this.rbnValidStatic.AutoSize = true;
            this.rbnValidStatic.ForeColor = System.Drawing.Color.Black;
            this.rbnValidStatic.Location = new System.Drawing.Point(9, 67);
            this.rbnValidStatic.Name = "rbnValidStatic";
            this.rbnValidStatic.Size = new System.Drawing.Size(14, 13);
            this.rbnValidStatic.TabIndex = 23;
            this.rbnValidStatic.TabStop = true;
            this.rbnValidStatic.UseVisualStyleBackColor = true;
            this.rbnValidStatic.CheckedChanged += new System.EventHandler(this.rbnValidStatic_CheckedChanged);
            // 
            // rbnValidOption
            // 
            this.rbnValidOption.AutoSize = true;
            this.rbnValidOption.ForeColor = System.Drawing.Color.Black;
            this.rbnValidOption.Location = new System.Drawing.Point(9, 35);
            this.rbnValidOption.Name = "rbnValidOption";
            this.rbnValidOption.Size = new System.Drawing.Size(14, 13);
            this.rbnValidOption.TabIndex = 22;
            this.rbnValidOption.TabStop = true;
            this.rbnValidOption.UseVisualStyleBackColor = true;
            this.rbnValidOption.CheckedChanged += new System.EventHandler(this.rbnValidOption_CheckedChanged);
            // 
            // labelValConv
            // 
            this.labelValConv.AutoSize = true;
            this.labelValConv.ForeColor = System.Drawing.Color.Black;
            this.labelValConv.Location = new System.Drawing.Point(8, 6);
            this.labelValConv.Name = "labelValConv";
            this.labelValConv.Size = new System.Drawing.Size(189, 16);
            this.labelValConv.TabIndex = 21;
            this.labelValConv.Text = "Valid output file naming convention:";
            // 
            // OutputOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelDateStamp3);
            this.Controls.Add(this.textInvalidStaticName);
            this.Controls.Add(this.rbnInvalidStatic);
            this.Controls.Add(this.rbnInvalidFixed);
            this.Controls.Add(this.labelInvalConv);
            this.Controls.Add(this.numspinRemoveDays);
            this.Controls.Add(this.labelRemoveOldFiles);
            this.Controls.Add(this.checkRemoveOldFiles);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.textOutDirectory);
            this.Controls.Add(this.labelOutDirectory);
            this.Controls.Add(this.labelFileNameOptions);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OutputOptionsView";
            this.Size = new System.Drawing.Size(615, 434);
            this.Load += new System.EventHandler(this.OutputOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numspinRemoveDays)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label TitleLabel;
        private FolderBrowserDialog OutputFolderBrowser;
        private Button btnBrowse;
        private Label labelOutDirectory;
        private Label labelFileNameOptions;
        private TextBox textOutDirectory;
        /// <summary>
        /// One provider serves all four validated fields; each control keeps its own message, which
        /// ValidationErrors reads back.
        /// </summary>
        private ErrorProvider OptionsErrorProvider;
        /// <summary>
        /// Range 1 to 365 with a default of 30, set in InitializeComponent.
        /// </summary>
        private NumericUpDown numspinRemoveDays;
        private Label labelRemoveOldFiles;
        private CheckBox checkRemoveOldFiles;
        private Label labelInvalConv;

        private Label labelDateStamp3;        
        private TextBox textInvalidStaticName;
        private RadioButton rbnInvalidStatic;
        private RadioButton rbnInvalidFixed;

        private Panel panel2;
        private Panel panel1;

        /// <summary>
        /// Holds the valid-name radios so they are mutually exclusive apart from the invalid-name
        /// pair placed directly on the control.
        /// </summary>
        private Panel panel3;
        private Label labelDateStamp2;
        private TextBox textValidStaticName;
        private Label labelDateStamp1;
        private ComboBox comboValidOptions;
        private RadioButton rbnValidStatic;
        private RadioButton rbnValidOption;
        private Label labelValConv;
    }
}
