/*
 * A wizard step that shows the result of a bulk participant import in a vertical split: rows that
 * failed validation, with an error header, in the top grid, and rows that passed in the bottom
 * grid. The constructor localizes captions and creates the presenter with this view, and the
 * IMatchBulkResultsTab members take tables, role lists and error flags from outside. Setting
 * HasErrors to false collapses the split to the bottom grid alone. The download button is
 * forwarded as an event. ShowDownloadExcelFileMessage then lets the user open the prepared file or
 * copy it to a chosen folder. The start-over link goes straight to the parent wizard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;

namespace ParticipantManager.Views.BulkJob
{
    public partial class MatchBulkResultsTab : XtraUserControl, IMatchBulkResultsTab, IWizardTab
    {
        /// <summary>
        /// Built once in the constructor with this view and returned through Presenter.
        /// </summary>
        private readonly MatchBulkResultsTabPresenter m_presenter;
        /// <summary>
        /// May be null; HasErrors and the start-over link check it and do nothing without a parent.
        /// </summary>
        private readonly IBulkJobWizard m_parent;
        public event EventHandler<StatusEventArgs> EnableNext, EnableBack;
        public event EventHandler<EventArgs> ActivateTab, GoNextTab;
        /// <summary>
        /// Raised by the download button with the button as sender; with no subscriber the click
        /// does nothing.
        /// </summary>
        public event EventHandler<EventArgs> DownloadErrorsWithInputFile;

        /// <summary>
        /// InitializeComponent must run before the caption assignments, since the controls are
        /// created there. The resource strings then replace the designer's text. The presenter is
        /// built last so the view is fully set up before it is handed over.
        /// </summary>
        public MatchBulkResultsTab(IBulkJobWizard parentView)
        {
            m_parent = parentView;
            InitializeComponent();

            colFName.Caption = Resources.MRT_ColFName;
            colLName.Caption = Resources.MRT_ColLName;
            colEmail.Caption = Resources.MRT_ColEMail;
            colPhone.Caption = Resources.MRT_Phone;
            colOrg.Caption = Resources.MRT_Org;
            colRole.Caption = Resources.MRT_Role;
            columnFName.Caption = Resources.MRT_ColFName;
            columnLName.Caption = Resources.MRT_ColLName;
            columnEmail.Caption = Resources.MRT_ColEMail;
            columnPhone.Caption = Resources.MRT_Phone;
            columnOrg.Caption = Resources.MRT_Org;
            columnRole.Caption = Resources.MRT_Role;
            CannotCompleteLabel.Text = Resources.MBRT_CannotComplete;
            // The same resource is later used as a format string in InValidParticipants, whose
            // first placeholder receives the invalid row count.
            InvalidRecordsMessageLabel.Text = Resources.MBRT_InvalidRecords;
            StarOverLink.Text = Resources.MBRT_StartOver;
            DownloadErrorsButton.Text = Resources.MBRT_Download;
            LabelPeriod.Text = Resources.MBRT_Period;

            m_presenter = new MatchBulkResultsTabPresenter(this);
        }

        #region IMatchBulkResultsTab Members

        /// <summary>
        /// Write-only; binds the table directly to the bottom grid.
        /// </summary>
        public DataTable ValidParticipants
        {
            set
            {
                gridValidParticipants.DataSource = value;
            }
        }

        public DataTable InValidParticipants
        {
            set
            {
                // Replaces the designer's binding source with the table itself.
                gridParticipants.DataSource = value;

                // The message is rewritten only when at least one row exists, e.g. 3 rows formats
                // the text with 3. A null or empty table leaves the label's previous text.
                if (value != null && value.Rows != null && value.Rows.Count > 0)
                {
                    InvalidRecordsMessageLabel.Text = String.Format(Resources.MBRT_InvalidRecords, value.Rows.Count);
                }
            }
        }

        /// <summary>
        /// Forwards the flag to EnableNext subscribers; with none attached nothing happens.
        /// </summary>
        public void EnableNextBtn(bool enable)
        {
            if (EnableNext != null)
            {
                EnableNext(this, new StatusEventArgs(enable));
            }
        }

        /// <summary>
        /// Clearing first keeps repeated calls from stacking items; a null list leaves the role
        /// combo empty.
        /// </summary>
        public void SetRoleTypes(List<string> roleTypes)
        {
            repComboRoles.Items.Clear();

            if (roleTypes == null)
            {
                return;
            }

            repComboRoles.Items.AddRange(roleTypes.ToArray());
        }

        public IBulkJobWizard ParentView
        {
            get { return m_parent; }
        }

        public IBulkBasePresenter Presenter
        {
            get { return m_presenter; }
        }

        public string StepName
        {
            get { return Resources.MRT_StepName; }
        }

        public string StepDescription
        {
            get { return Resources.MRT_StepDesc; }
        }

        public void ShowNoChangesMessage()
        {
            ILMessageBox.Show(this, Resources.MFT_NoUpdateChanges, Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Looks up localized text for the code and falls back to the generic upload error when the
        /// lookup gives null or empty. Returns true only when the user clicks OK, so Cancel or
        /// closing the box gives false.
        /// </summary>
        public bool ShowWrkspcInQueError(string errorCode)
        {
            string errorMsg = ILResources.GetString(errorCode);
            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = Resources.MFT_UploadError;
            }
            return ILMessageBox.Show(this, errorMsg, Resources.PMV_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK;
        }

        /// <summary>
        /// Same lookup and fallback as ShowWrkspcInQueError, but with only an OK button and no
        /// result.
        /// </summary>
        public void ShowError(string errorCode)
        {
            string errorMsg = ILResources.GetString(errorCode);
            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = Resources.MFT_UploadError;
            }
            ILMessageBox.Show(this, errorMsg, Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// True shows both panels. False shows only Panel2, hiding the invalid grid and its error
        /// header. Without a parent neither the flag nor the layout changes.
        /// </summary>
        public bool HasErrors
        {
            set
            {
                if (m_parent != null)
                {
                    m_parent.HasErrors = value;
                    BulkResultsSplitContainerControl.PanelVisibility = value ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel2;
                }
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Paints the error icon as a square whose side is the row height at the cell's left edge.
        /// Setting Handled keeps the grid from drawing the comments field's own text under it.
        /// </summary>
        private void gridViewParticipants_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == colValidate)
            {
                Rectangle r = e.Bounds;
                e.Graphics.DrawImage(Resources.error, r.Left, r.Top, r.Height, r.Height);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same drawing as the invalid grid, with the completed icon for rows that passed.
        /// </summary>
        private void ValidParticipantsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == columnValidate)
            {
                Rectangle r = e.Bounds;
                // Handled is set so the grid does not run its default painting for this cell over
                // the icon.
                e.Graphics.DrawImage(Resources.complete_16, r.Left, r.Top, r.Height, r.Height);
                e.Handled = true;
            }
        }

        private void DownloadErrorsButton_Click(object sender, EventArgs e)
        {
            if (DownloadErrorsWithInputFile != null)
                DownloadErrorsWithInputFile(sender, e);
        }
        #endregion

        public void ShowErrorMessage(string errorMessage)
        {
            // Shown with no owner window and the workspace builder text as the title.
            ILMessageBox.Show(errorMessage, ILResources.ILWorkspaceBuilder,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The three standard results are relabeled as Open, Save and Cancel. Yes opens the file
        /// through the shell with its associated program. No copies it into a folder the user
        /// picks, keeping the file name. Cancel does nothing.
        /// </summary>
        public void ShowDownloadExcelFileMessage(string filePath)
        {
            var sd = ILMessageBox.Show(Resources.MBRT_OpenSaveMessage,
                Resources.MBRT_DownloadTitle,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                new string[] { Resources.MBRT_Open, Resources.MBRT_Save, Resources.MBRT_Cancel });
            if (sd == DialogResult.Yes)
            {
                Process.Start(filePath);
            }
            else if (sd == DialogResult.No)
            {
                var folderBrowser = new FolderBrowserDialog();
                folderBrowser.Description = Resources.MBRT_ChooseDestination;
                folderBrowser.ShowNewFolderButton = true;
                folderBrowser.RootFolder = Environment.SpecialFolder.Desktop;

                // Cancelling the folder dialog returns without copying.
                if (folderBrowser.ShowDialog(this) != DialogResult.OK)
                    return;
                var folderPath = CommonUtilities.GetFullPathIO(folderBrowser.SelectedPath);

                // If the chosen folder does not exist, nothing is copied and no message is shown.
                if (LongPaths.Directory.Exists(folderPath))
                {
                    // Each listed exception is reported with its own message under the
                    // save-failure title. Any other exception type propagates to the caller.
                    try
                    {
                        LongPaths.File.Copy(filePath, LongPaths.Path.Combine(folderPath, LongPaths.Path.GetFileName(filePath)));
                    }
                    catch (UnauthorizedAccessException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (ArgumentNullException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (ArgumentException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (PathTooLongException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (DirectoryNotFoundException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (FileNotFoundException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (IOException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                    catch (NotSupportedException ex)
                    { ILMessageBox.Show(ex.Message, Resources.MBRT_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                }
            }
        }

        /// <summary>
        /// Start-over is handled entirely by the parent wizard; with no parent the click is
        /// ignored.
        /// </summary>
        private void StarOverLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            if (m_parent != null)
            {
                m_parent.RequestStartOver();
            }
        }
    }
}
