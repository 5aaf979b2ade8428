/*
 * Hosts the WPF ImportContentMetadataViewControl inside a WinForms dialog and exposes it to the
 * presenter as the import view. The control's ProcessAction becomes CurrentAction, whose setter
 * raises this form's ProcessAction synchronously under a wait cursor, and the presenter created in
 * the two-argument constructor handles it. Write-only properties pass presenter state on to the
 * control or show message boxes. HideView and the control's Cancel event both close the modal
 * dialog by setting DialogResult.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceTree
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.WSBClientV2.CustomFields;
    using Lanvivio.Client.WSBClientV2.Properties;
    using Lanvivio.Common;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    public class ImportContentMetadataView : BaseProgressNotificationForm, IImportContentMetadataView, IView, IProgressNotificationView
    {
        private System.ComponentModel.IContainer components;
        private Control parentForm;
        /// <summary>
        /// Created only by the two-argument constructor.
        /// </summary>
        private ImportContentMetadataPresenter presenter;
        private ImportContentMetadatAction currentAction;
        private ElementHost elementHost1;
        private ImportContentMetadataViewControl icmControl;

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Leaves the presenter null and wires no control events.
        /// </summary>
        public ImportContentMetadataView()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the resource title replaces the designer text
            // "ImportCustomFieldsView".
            this.InitResources();
        }

        public ImportContentMetadataView(Control parentForm, ImportObjectTypes importObjectContext)
        {
            this.InitializeComponent();
            this.InitResources();
            this.parentForm = parentForm;
            // The presenter subscribes to this form's ProcessAction in its constructor, so it is
            // ready before the control's events are wired below.
            this.presenter = new ImportContentMetadataPresenter(this, importObjectContext);
            this.icmControl.ProcessAction += new EventHandler<EventArgs>(this.OnProcessAction);
            this.icmControl.Cancel += new EventHandler<EventArgs>(this.OnCancel);
        }

        private void InitResources()
        {
            this.Text = Resources.ICM_ImportTitle;
            base.Icon = Resources.IL;
        }

        public Control ParentForm
        {
            get
            {
                return this.parentForm;
            }
        }

        /// <summary>
        /// Nothing is stored: each assignment shows a modal message box at once, so the same
        /// message assigned twice shows two boxes.
        /// </summary>
        public string ErrorMessage
        {
            set
            {
                ILMessageBox.Show(value, Resources.ICM_ImportTitle, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returns true only if the box closes with OK; OnFinish ignores the value and hides the
        /// view either way.
        /// </summary>
        public bool ShowCompletionMessage()
        {
            return (DialogResult.OK == ILMessageBox.Show(Resources.ICM_AppliedChangesSuccess, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Asterisk));
        }

        public ImportContentMetadataPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
        }

        /// <summary>
        /// Restores the window state and resets the control on every launch, then blocks until
        /// DialogResult is set. It returns true only for OK, which HideView sets.
        /// </summary>
        public bool ShowImportContentMetadataView()
        {
            base.WindowState = FormWindowState.Normal;
            this.icmControl.ResetItems();
            this.icmControl.ShowExportContentMetadataView();
            return (base.ShowDialog(this.parentForm) == DialogResult.OK);
        }

        public bool EnableFinishButton
        {
            set
            {
                this.icmControl.EnableFinishButton = value;
            }
        }

        public string ErrorReportPath
        {
            set
            {
                this.icmControl.ErrorReportPath = value;
            }
        }

        /// <summary>
        /// Toggles the download link and the error panel, and sets grid row 8 to 90 or 0 height so
        /// the row takes no space when hidden.
        /// </summary>
        public bool ShowError
        {
            set
            {
                this.icmControl.DownloadError.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                this.icmControl.pnlError.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                this.icmControl.ICMgrid1.RowDefinitions[8].Height = value ? new GridLength(90.0) : new GridLength(0.0);
            }
        }

        public string SelectedFile
        {
            get
            {
                return this.icmControl.SelectedFile;
            }
        }

        /// <summary>
        /// The setter raises ProcessAction on every assignment, even when the value is unchanged.
        /// </summary>
        public ImportContentMetadatAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            set
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// The form's Owner is the sender. Handlers run synchronously, so the wait cursor lasts
        /// through the presenter's whole file load or commit.
        /// </summary>
        private void RequestProcessAction()
        {
            this.Cursor = Cursors.WaitCursor;
            if (this.ProcessAction != null)
            {
                this.ProcessAction(base.Owner, EventArgs.Empty);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A Cancel action from the control closes through HideView without reaching the presenter;
        /// every other action goes through the CurrentAction setter.
        /// </summary>
        private void OnProcessAction(object sender, EventArgs e)
        {
            try
            {
                if (this.icmControl.CurrentAction == ImportContentMetadatAction.Cancel)
                {
                    this.HideView();
                }
                else
                {
                    this.CurrentAction = this.icmControl.CurrentAction;
                }
            }
            catch (UserCancelledException exception)
            {
                ILCLogging.HandleLogging(exception.Message, LogMessageType.Busines);
            }
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and makes ShowDialog return that value.
        /// </summary>
        public void HideView()
        {
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stores the action in the field without raising ProcessAction. The explicit raise below
        /// raises it once, with this form as sender.
        /// </summary>
        public void OnApplyChanges()
        {
            this.currentAction = ImportContentMetadatAction.ApplyChanges;
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, new EventArgs());
            }
        }

        /// <summary>
        /// Closing with Cancel makes ShowImportContentMetadataView return false.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The host sits at x = -2 and is 0x347 (839) wide, so its right edge lands at 837, the
        /// client width of 0x345. Its height of 0x22c (556) is one less than the client height of
        /// 0x22d (557).
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new ElementHost();
            this.icmControl = new ImportContentMetadataViewControl();
            base.SuspendLayout();
            this.elementHost1.Location = new System.Drawing.Point(-2, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(0x347, 0x22c);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.icmControl;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x345, 0x22d);
            base.Controls.Add(this.elementHost1);
            base.Name = "ImportContentMetadataView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ImportCustomFieldsView";
            base.ResumeLayout(false);
        }

    }
}
