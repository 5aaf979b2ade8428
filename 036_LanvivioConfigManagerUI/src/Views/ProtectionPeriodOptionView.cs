/*
 * Provides a WinForms options panel with two spinners for the add and remove protection day
 * counts, each limited to 0–1000. The constructor builds the controls and replaces the label texts
 * with resource strings. The presenter is created only when Load fires, and it receives both this
 * view and the main presenter. Changes in either spinner are passed on through
 * AddProtectDaysChanged or RemoveProtectDaysChanged. Error text written through the error setters
 * is attached to the spinners by one shared ErrorProvider, and ValidationErrors reads it back from
 * there.
 */
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI.Views
{

    /// <summary>
    /// Define a view for to handle the Protection Periods
    /// </summary>
    public class ProtectionPeriodOptionView : UserControl, IProtectionPeriodOptionView
    {
        /// <summary>
        /// Stays null until the Load handler runs, so Presenter returns null before the control is
        /// first shown.
        /// </summary>
        private ProtectionPeriodOptionPresenter m_presenter;
        /// <summary>
        /// Held from construction so it can be passed to the presenter once Load fires.
        /// </summary>
        private MainOptionsPresenter m_mainPresenter;
        /// <summary>
        /// Owns the ErrorProvider created in InitializeComponent, so disposing it releases that
        /// provider.
        /// </summary>
        private IContainer components;

        #region Events

        /// <summary>
        /// Define an event to notify subscribers when the add protections days option has changed
        /// </summary>
        /// <param name="sender">View</param>
        /// <param name="e">Empty</param>
        public event EventHandler<EventArgs> AddProtectDaysChanged;

        /// <summary>
        /// Define an event to notify subscribers when the remove protections days option has changed
        /// </summary>
        /// <param name="sender">View</param>
        /// <param name="e">Empty</param>
        public event EventHandler<EventArgs> RemoveProtectDaysChanged;

        /// <summary>
        /// Define an event to notify subscribers when the options are Invalid
        /// </summary>
        /// <param name="sender">View</param>
        /// <param name="e">Empty</param>
        public event EventHandler InvalidSettings;
        #endregion

        /// <summary>
        /// Protection Period Option View Constructor
        /// </summary>
        /// <param name="mainPresenter">Main Presenter</param>
        public ProtectionPeriodOptionView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            // Must run before the label assignments below, because it creates the labels and sets
            // their placeholder text.
            InitializeComponent();
            TitleLabel.Text = Properties.Resources.PPV_Title;
            labelProtectDaysAdd.Text = Properties.Resources.PPV_AddProtectDays;
            labelProtectDaysRemove.Text = Properties.Resources.PPV_RemProtectDays;
            labelRemoveNote.Text = Properties.Resources.PPV_RemoveNote;
        }

        #region IBaseOptionsView Implementation
        /// <summary>
        /// Returns the string that identifies this options view
        /// </summary>
        public string ViewName
        {
            get { return Properties.Resources.ProtectionPeriodOptions; }
        }

        /// <summary>
        /// Gets the presenter for this view
        /// </summary>
        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }
        #endregion

        /// <summary>
        /// Errors Found while setting the option validation or applying changes
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                string addError = OptionsErrorProvider.GetError(updnProtectDaysAdd);
                string removeError = OptionsErrorProvider.GetError(updnProtectDaysRemove);
                // If either message is empty, plain concatenation returns only the other one, or
                // an empty string when both are empty. For example, "A" and "" gives "A" with no
                // stray newline.
                if (string.IsNullOrEmpty(addError) || string.IsNullOrEmpty(removeError))
                    return addError + removeError;
                // Both messages are present, so each goes on its own line.
                return addError + Environment.NewLine + removeError;
            }
        }
        #region IProtectionPeriodOptionView Implementation

        /// <summary>
        /// Gets/Sets the days to protect newly added users getting removed from the exchange. 
        /// </summary>
        public int AddProtectionDays
        {
            // The cast is exact because the spinner uses the default of zero decimal places and
            // steps of one.
            get { return (int)updnProtectDaysAdd.Value; }
            // A value outside 0–1000 makes NumericUpDown throw ArgumentOutOfRangeException. A
            // value that differs from the current one raises ValueChanged, and with it
            // AddProtectDaysChanged.
            set { updnProtectDaysAdd.Value = value; }
        }

        /// <summary>
        /// Gets/Sets the days to protect removed users preventing them from being re-added to the exchange
        /// </summary>
        public int RemoveProtectionDays
        {
            get { return (int)updnProtectDaysRemove.Value; }
            // Same 0–1000 range and change notification as AddProtectionDays, but through
            // RemoveProtectDaysChanged.
            set { updnProtectDaysRemove.Value = value; }
        }

        /// <summary>
        /// Sets AddProtectionDaysError
        /// </summary>
        public string AddProtectionDaysError
        {
            // Setting an empty string clears the error icon on the add spinner.
            set { OptionsErrorProvider.SetError(updnProtectDaysAdd, value); }
        }

        /// <summary>
        /// Sets RemoveProtectionDaysError
        /// </summary>
        public string RemoveProtectionDaysError
        {
            // Setting an empty string clears the error icon on the remove spinner.
            set { OptionsErrorProvider.SetError(updnProtectDaysRemove, value); }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Call the AddProtectDaysChanged event
        /// </summary>
        /// <param name="sender">Numeric Up Down</param>
        /// <param name="e">Empty</param>
        private void updnProtectDays_ValueChanged(object sender, EventArgs e)
        {
            // Passes the spinner, not the view, as sender.
            if (AddProtectDaysChanged != null)
                AddProtectDaysChanged(sender, e);
        }

        /// <summary>
        /// Call the RemoveProtectDaysChanged event
        /// </summary>
        /// <param name="sender">Numeric Up Down</param>
        /// <param name="e">Empty</param>
        private void updnProtectDaysRemove_ValueChanged(object sender, EventArgs e)
        {
            // Passes the remove spinner as sender, and does nothing when no handler is attached.
            if (RemoveProtectDaysChanged != null)
                RemoveProtectDaysChanged(sender, e);
        }

        /// <summary>
        /// Initialize the presenter whern the form loads
        /// </summary>
        /// <param name="sender">Protection Period Option View</param>
        /// <param name="e">Empty</param>
        private void ProtectionPeriodOptionView_Load(object sender, EventArgs e)
        {
            // Creating the presenter here means the controls already exist by the time it starts
            // using this view.
            m_presenter = new ProtectionPeriodOptionPresenter(this, m_mainPresenter);
        }




        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose frees the container. Finalizer calls skip it and go
            // straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelProtectDaysAdd = new System.Windows.Forms.Label();
            this.updnProtectDaysAdd = new System.Windows.Forms.NumericUpDown();
            this.updnProtectDaysRemove = new System.Windows.Forms.NumericUpDown();
            this.labelProtectDaysRemove = new System.Windows.Forms.Label();
            this.labelRemoveNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysRemove)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(594, 37);
            this.TitleLabel.TabIndex = 2;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // labelProtectDaysAdd
            // 
            this.labelProtectDaysAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProtectDaysAdd.AutoSize = true;
            this.labelProtectDaysAdd.Location = new System.Drawing.Point(31, 74);
            this.labelProtectDaysAdd.Name = "labelProtectDaysAdd";
            this.labelProtectDaysAdd.Size = new System.Drawing.Size(446, 16);
            this.labelProtectDaysAdd.TabIndex = 3;
            this.labelProtectDaysAdd.Text = "Number of days to prtotect newly added users from being removed from the exchange" +
    ".";
            // 
            // updnProtectDaysAdd
            // 
            this.updnProtectDaysAdd.Location = new System.Drawing.Point(85, 102);
            this.updnProtectDaysAdd.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnProtectDaysAdd.Name = "updnProtectDaysAdd";
            this.updnProtectDaysAdd.Size = new System.Drawing.Size(78, 22);
            this.updnProtectDaysAdd.TabIndex = 1;
            this.updnProtectDaysAdd.ValueChanged += new System.EventHandler(this.updnProtectDays_ValueChanged);
            // 
            // updnProtectDaysRemove
            // 
            this.updnProtectDaysRemove.Location = new System.Drawing.Point(85, 184);
            this.updnProtectDaysRemove.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.updnProtectDaysRemove.Name = "updnProtectDaysRemove";
            this.updnProtectDaysRemove.Size = new System.Drawing.Size(78, 22);
            this.updnProtectDaysRemove.TabIndex = 0;
            this.updnProtectDaysRemove.ValueChanged += new System.EventHandler(this.updnProtectDaysRemove_ValueChanged);
            // 
            // labelProtectDaysRemove
            // 
            this.labelProtectDaysRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProtectDaysRemove.AutoSize = true;
            this.labelProtectDaysRemove.Location = new System.Drawing.Point(31, 160);
            this.labelProtectDaysRemove.Name = "labelProtectDaysRemove";
            this.labelProtectDaysRemove.Size = new System.Drawing.Size(462, 16);
            this.labelProtectDaysRemove.TabIndex = 4;
            this.labelProtectDaysRemove.Text = "Number of days to protect users who were removed from being re-added to the excha" +
    "nge.";
            // 
            // labelRemoveNote
            // 
            this.labelRemoveNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRemoveNote.AutoSize = true;
            this.labelRemoveNote.Location = new System.Drawing.Point(31, 256);
            this.labelRemoveNote.Name = "labelRemoveNote";
            this.labelRemoveNote.Size = new System.Drawing.Size(521, 16);
            this.labelRemoveNote.TabIndex = 5;
            this.labelRemoveNote.Text = "* This protextion period applies to users who removed themselves and users remove" +
    "d by other users.";
            // 
            // ProtectionPeriodOptionView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelRemoveNote);
            this.Controls.Add(this.updnProtectDaysRemove);
            this.Controls.Add(this.labelProtectDaysRemove);
            this.Controls.Add(this.updnProtectDaysAdd);
            this.Controls.Add(this.labelProtectDaysAdd);
            this.Controls.Add(this.TitleLabel);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProtectionPeriodOptionView";
            this.Size = new System.Drawing.Size(594, 335);
            this.Load += new System.EventHandler(this.ProtectionPeriodOptionView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnProtectDaysRemove)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label TitleLabel;
        /// <summary>
        /// The only store of the validation messages; ValidationErrors reads from it and the error
        /// setters write to it.
        /// </summary>
        private ErrorProvider OptionsErrorProvider;
        private Label labelProtectDaysAdd;
        private NumericUpDown updnProtectDaysAdd;
        private NumericUpDown updnProtectDaysRemove;
        private Label labelProtectDaysRemove;
        private Label labelRemoveNote;


    }
}
