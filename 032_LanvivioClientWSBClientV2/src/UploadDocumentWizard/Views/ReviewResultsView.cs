/*
 * A WinForms (DevExpress) user control that shows one grid row per review result in a step of the
 * upload document wizard, and lets the user set an effective date or open custom-field editing for
 * a row. The wizard host passed to the constructor receives status text and wait-window changes,
 * and a presenter is built around this view. The caller assigns ReviewResults, which binds the
 * grid and shows the effective-date and custom-field columns only when at least one row supports
 * them. InitializeView attaches the check and date editors to the Result and effective-date
 * columns. Grid events then block date editing on rows that cannot take a date, reformat typed
 * dates, store dates picked from the calendar, and raise EditEffectiveDate or
 * EditDocumentCustomFields with the affected row as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    public class ReviewResultsView : XtraUserControl, IReviewResultsTab, IUploadDocumentWizardTab
    {
        /// <summary>
        /// Wizard host; UpdateWaitStatusMessage and ShowWaitWindow write straight through to its
        /// properties, so it must not be null.
        /// </summary>
        private IUploadDocumentWizard m_parent;
        private ReviewResultsTabPresenter m_presenter;

        public event EventHandler<StatusEventArgs> EnableNext;
        public event EventHandler<StatusEventArgs> EnableBack;
        public event EventHandler<StatusEventArgs> EnableImport;

        /// <summary>
        /// Open the review results report
        /// </summary>
        public event EventHandler<EventArgs> OpenReviewReport;
        public event EventHandler<EventArgs> EditDocumentCustomFields;
        public event EventHandler<EventArgs> EditEffectiveDate;

        /// <summary>
        /// Set while CellValueChanged writes a reformatted date back into the cell, so that if the
        /// write raises CellValueChanged again, the handler returns at once instead of reformatting
        /// again.
        /// </summary>
        private bool lockEvent; // lock for processing enter key

        private System.ComponentModel.IContainer components;
        private GridControl gridReviewResults;
        private GridView gridViewReviewResults;
        private GridColumn colExchangeId;
        private GridColumn colExchangeName;
        private GridColumn colFolderName;
        private GridColumn colEffectiveDate;
        private GridColumn colResult;
        private GridColumn colComment;
        private GridColumn colEditCustomFieldValues;
        private RepositoryItemHyperLinkEdit EditCustomFieldValuesButtonEdit;
        private System.Windows.Forms.BindingSource iUIReviewResultsBindingSource;

        public ReviewResultsView(IUploadDocumentWizard parentView)
        {
            // InitializeComponent must run before InitializeResources, because the caption
            // assignments need the columns the designer code creates.
            InitializeComponent();
            InitializeResources();
            m_parent = parentView;
            m_presenter = new ReviewResultsTabPresenter(this);
        }

        /// <summary>
        /// Replaces the designer's fixed captions with the text from the resource file.
        /// </summary>
        private void InitializeResources()
        {
            // Set up column resources
            colExchangeId.Caption = Properties.Resources.RRT_ColExchangeId;
            colExchangeName.Caption = Properties.Resources.RRT_ColExchangeName;
            colFolderName.Caption = Properties.Resources.RRT_ColFolderName;
            colResult.Caption = Properties.Resources.RRT_ColResult;
            colComment.Caption = Properties.Resources.RRT_ColComment;
            colEditCustomFieldValues.Caption = Properties.Resources.RRT_ColCustomFields;
            colEffectiveDate.Caption = Properties.Resources.RRT_ColEffectiveDate;
        }

        public void UpdateWaitStatusMessage(string message)
        {
            m_parent.StatusMessage = message;
        }

        public void ShowWaitWindow(bool show)
        {
            m_parent.ShowWaitWindow = show;
        }

        /// <summary>
        /// Initialize all view controls for data binding
        /// </summary>
        public void InitializeView()
        {
            // Create a checkbox to display in the result column
            var checkEdit = gridReviewResults.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
            // With the user-defined check style, a true Result shows the complete image and a
            // false Result shows the error image instead of a check box.
            checkEdit.PictureChecked = Properties.Resources.complete_16;
            checkEdit.PictureUnchecked = Properties.Resources.errors_16;
            checkEdit.CheckStyle = CheckStyles.UserDefined;

            // Set the column edit with the check item
            gridViewReviewResults.Columns["Result"].ColumnEdit = checkEdit;

            gridReviewResults.RepositoryItems.Add(checkEdit);

            // Set up the edit item for the effective date
            var dateEdit = gridReviewResults.RepositoryItems.Add("DateEdit") as RepositoryItemDateEdit;
            // Lets the user clear the date; DateEdit_CloseUp turns a cleared calendar into an
            // empty temporary date.
            dateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            // BeforeShowMenu hides the editor's context menu on rows that cannot take a date, and
            // CloseUp passes the chosen date to the row.
            dateEdit.BeforeShowMenu += DateEdit_BeforeShowMenu;
            dateEdit.CloseUp += DateEdit_CloseUp;

            // Set the effective date edit item to the control
            gridViewReviewResults.Columns["EffectiveDateStr"].ColumnEdit = dateEdit;

            gridReviewResults.RepositoryItems.Add(dateEdit);
        }

        /// <summary>
        /// Reads the calendar from the popup's first child control. A cleared calendar, or a row
        /// whose CanApplyEffectiveDate is false, stores an empty temporary date. Otherwise the
        /// picked date is stored in the current culture's short date form. After either case,
        /// EditEffectiveDate is raised with the row as sender.
        /// </summary>
        private void DateEdit_CloseUp(object sender, CloseUpEventArgs e)
        {
            var edit = sender as DateEdit;
            if (edit == null)
            {
                return;
            }

            var control = edit.PopupWindow;
            if (control == null || control.Controls == null || control.Controls.Count == 0)
            {
                return;
            }

            var dateEditControl = control.Controls[0] as DateEditCalendar;
            if (dateEditControl != null)
            {
                var selectedRows = GetSelectedRows();
                // Acts only when exactly one row is selected; with no selection or several rows,
                // nothing is stored and no event is raised.
                if (selectedRows == null || selectedRows.Count != 1)
                {
                    return;
                }

                var reviewResult = selectedRows[0];
                if (reviewResult == null)
                {
                    return;
                }

                if (dateEditControl.IsDateCleared || !reviewResult.CanApplyEffectiveDate)
                {
                    reviewResult.SetTempEffectiveDate("");
                }
                else
                {
                    reviewResult.SetTempEffectiveDate(dateEditControl.DateTime.ToShortDateString());
                }

                if (EditEffectiveDate != null)
                {
                    EditEffectiveDate(reviewResult, e);
                }
            }
        }

        /// <summary>
        /// Maps the selected row handles to UIReviewResult objects and skips any row that is not of
        /// that type. Returns an empty list rather than null when nothing is selected.
        /// </summary>
        private List<UIReviewResult> GetSelectedRows()
        {
            var reviewResults = new List<UIReviewResult>();
            if (gridViewReviewResults != null)
            {
                int[] selectedRows = gridViewReviewResults.GetSelectedRows();
                if (selectedRows != null && selectedRows.Length > 0)
                {
                    foreach (var rowIndex in selectedRows)
                    {
                        var reviewResult = gridViewReviewResults.GetRow(rowIndex) as UIReviewResult;
                        if (reviewResult != null)
                        {
                            reviewResults.Add(reviewResult);
                        }
                    }
                }
            }

            return reviewResults;
        }

        /// <summary>
        /// Acts only with exactly one selected row. For a row that cannot take a date, the editor's
        /// context menu is disabled and hidden. Otherwise its items are cleared, so an empty menu
        /// is shown. With zero or several selected rows the menu is left as it is.
        /// </summary>
        private void DateEdit_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            var selectedRows = GetSelectedRows();
            if (selectedRows == null || selectedRows.Count != 1) return;

            var reviewResult = selectedRows[0];
            if (reviewResult == null || !reviewResult.CanApplyEffectiveDate)
            {
                if (e != null && e.Menu != null)
                {
                    e.Menu.Enabled = false;
                    e.Menu.Visible = false;
                    return;
                }
            }

            if (e != null && e.Menu != null && e.Menu.Items != null)
            {
                e.Menu.Items.Clear();
            }
        }

        /// <summary>
        /// The getter returns null when the grid's data source is not a UIReviewResult array. The
        /// setter rebinds the grid but updates column visibility only for a non-empty array. On
        /// null or an empty array, the columns keep whatever visibility the previous value gave
        /// them.
        /// </summary>
        public UIReviewResult[] ReviewResults
        {
            get
            {
                return gridReviewResults.DataSource as UIReviewResult[];
            }
            set
            {
                gridReviewResults.DataSource = value;

                if (value != null && value.Length > 0)
                {
                    // Shows the column if any row supports custom fields. For example, if one of
                    // three rows has CustomFieldsApplicable set, the column appears for all three,
                    // and CustomDrawCell gives link text only to that row.
                    if (value.ToList().Find(x => x.CustomFieldsApplicable) != null)
                    {
                        colEditCustomFieldValues.Visible = true;
                        // Puts the column at visible position 4, which moves Result and Comment
                        // one place right.
                        colEditCustomFieldValues.VisibleIndex = 4;
                    }
                    else
                    {
                        colEditCustomFieldValues.Visible = false;
                    }

                    if (value.ToList().Find(x => x.CanApplyEffectiveDate) != null)
                    {
                        colEffectiveDate.Visible = true;
                        colEffectiveDate.VisibleIndex = 3;
                    }
                    else
                    {
                        colEffectiveDate.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// In the custom-fields column, replaces the cell text with the resource link text for rows
        /// that support custom fields. In the Result column, a successful row with a non-empty
        /// comment gets a centred warning image instead of the check image.
        /// </summary>
        private void gridViewReviewResults_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = gridViewReviewResults.GetRow(e.RowHandle) as UIReviewResult;
            if (view == null)
            {
                return;
            }

            if (view?.CustomFieldsApplicable == true && e.Column == colEditCustomFieldValues)
            {
                e.DisplayText = Properties.Resources.BDU_EditCFValues;
            }
            else if (e.Column == colResult && view.Result && string.IsNullOrEmpty(view.Comment) == false)
            {
                // Set up the image
                var image = Properties.Resources.warningPvP;
                var width = image.Width;
                var height = image.Height;

                // The image is centred with a one-pixel shift up and left. Example: cell left 100,
                // width 94, image width 16 gives x = 100 + 47 - (8 + 1) = 138.
                var x = e.Bounds.Left + (e.Bounds.Width / 2) - (image.Width / 2 + 1);
                var y = e.Bounds.Top + (e.Bounds.Height / 2) - (image.Height / 2 + 1);
                e.Graphics.DrawImageUnscaled(image, x, y, width, height);
                // Marking the event handled stops the grid from drawing the default check image
                // over the warning image.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hit-tests the click point. A click on a cell whose column uses the hyperlink editor (the
        /// custom-fields column) raises EditDocumentCustomFields with that row as sender, but only
        /// if the row supports custom fields.
        /// </summary>
        private void gridViewReviewResults_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var gridView = sender as GridView;
            if (gridView == null)
            {
                return;
            }

            GridHitInfo hitInfo = gridView.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            // InRowCell is checked first, so Column is read only when the click landed on a cell.
            if (hitInfo.InRowCell && //Mouse click on grid cell
                hitInfo.Column.ColumnEdit == EditCustomFieldValuesButtonEdit)
            {
                var review = gridView.GetRow(hitInfo.RowHandle) as UIReviewResult;
                if (EditDocumentCustomFields != null && review?.CustomFieldsApplicable == true)
                {
                    EditDocumentCustomFields(review, e);
                }
            }
        }

        public IUploadDocumentWizard ParentView
        {
            get { return m_parent; }
        }
        public ITabBasePresenter Presenter
        {
            get { return m_presenter; }
        }
        public string StepName
        {
            get { return Properties.Resources.RRT_StepName; }
        }
        public string StepDescription
        {
            get { return Properties.Resources.RRT_StepDesc; }
        }

        /// <summary>
        /// If the cell value was changed, handle the Enter as the update
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridViewReviewResults_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Returns early while the handler itself is writing a reformatted value back into the
            // cell.
            if (lockEvent)
            {
                return;
            }

            // Get the selected result
            if (sender is GridView)
            {
                var gridView = sender as GridView;
                if (gridView != null && gridView.RowCount > 0)
                {
                    // Checks the focused column, not e.Column, and compares case-insensitively
                    // with the effective-date field name.
                    if (string.Compare("EffectiveDateStr", gridView.FocusedColumn.FieldName, true) == 0)
                    {
                        var val = string.Empty;
                        if (e.Value != null)
                        {
                            val = e.Value.ToString();
                        }

                        // An empty or null value is left as it is; clearing the date is handled by
                        // the calendar close-up path.
                        if (!string.IsNullOrEmpty(val))
                        {
                            lockEvent = true;

                            // Format the effective date value
                            var date = DateTime.MinValue;
                            // Only text that parses to a date other than DateTime.MinValue is
                            // rewritten to the short date form. Text that fails to parse stays in
                            // the cell as typed.
                            if (DateTime.TryParse(val, out date) && date != DateTime.MinValue)
                            {
                                gridView.SetRowCellValue(e.RowHandle, e.Column, date.ToShortDateString());
                            }

                            lockEvent = false;
                        }
                    }
                }
            }
        }

        private void gridViewReviewResults_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
        }

        // Effective date column
        private void gridViewReviewResults_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels the editor for any cell of the focused row when that row cannot take an
            // effective date. Rows that can take one leave the decision to the column's own
            // AllowEdit setting.
            if (sender is GridView)
            {
                var view = sender as GridView;
                if (view != null)
                {
                    if (view.RowCount == 0) return;
                    var result = gridViewReviewResults.GetRow(view.FocusedRowHandle) as UIReviewResult;
                    if (result != null)
                    {
                        if (!result.CanApplyEffectiveDate)
                        {
                            e.Cancel = true;
                            return;
                        }

                        e.Cancel = false;
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The captions set here are overwritten by InitializeResources. The
        /// custom-fields column is given no visible index, so it stays hidden until the
        /// ReviewResults setter shows it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gridReviewResults = new GridControl();
            gridViewReviewResults = new GridView();
            colExchangeId = new GridColumn();
            colExchangeName = new GridColumn();
            colFolderName = new GridColumn();
            colEffectiveDate = new GridColumn();
            colEditCustomFieldValues = new GridColumn();
            EditCustomFieldValuesButtonEdit = new RepositoryItemHyperLinkEdit();
            colResult = new GridColumn();
            colComment = new GridColumn();
            iUIReviewResultsBindingSource = new System.Windows.Forms.BindingSource(components);
            ((System.ComponentModel.ISupportInitialize)gridReviewResults).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewReviewResults).BeginInit();
            ((System.ComponentModel.ISupportInitialize)EditCustomFieldValuesButtonEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)iUIReviewResultsBindingSource).BeginInit();
            SuspendLayout();
            // 
            // gridReviewResults
            // 
            gridReviewResults.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            gridReviewResults.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            gridReviewResults.Location = new System.Drawing.Point(0, 16);
            gridReviewResults.MainView = gridViewReviewResults;
            gridReviewResults.Margin = new System.Windows.Forms.Padding(4);
            gridReviewResults.Name = "gridReviewResults";
            gridReviewResults.RepositoryItems.AddRange(new RepositoryItem[] { EditCustomFieldValuesButtonEdit });
            gridReviewResults.Size = new System.Drawing.Size(1080, 512);
            gridReviewResults.TabIndex = 2;
            gridReviewResults.ViewCollection.AddRange(new BaseView[] { gridViewReviewResults });
            // 
            // gridViewReviewResults
            // 
            gridViewReviewResults.Columns.AddRange(new GridColumn[] {
                colExchangeId,
                colExchangeName,
                colFolderName,
                colEffectiveDate,
                colEditCustomFieldValues,
                colResult,
                colComment });
            gridViewReviewResults.GridControl = gridReviewResults;
            gridViewReviewResults.Name = "gridViewReviewResults";
            gridViewReviewResults.OptionsCustomization.AllowColumnMoving = false;
            gridViewReviewResults.OptionsCustomization.AllowFilter = false;
            gridViewReviewResults.OptionsView.ShowDetailButtons = false;
            gridViewReviewResults.OptionsView.ShowGroupPanel = false;
            gridViewReviewResults.OptionsView.ShowIndicator = false;
            gridViewReviewResults.CustomDrawCell += gridViewReviewResults_CustomDrawCell;
            gridViewReviewResults.CustomRowCellEdit += gridViewReviewResults_CustomRowCellEdit;
            gridViewReviewResults.ShowingEditor += gridViewReviewResults_ShowingEditor;
            gridViewReviewResults.CellValueChanged += gridViewReviewResults_CellValueChanged;
            gridViewReviewResults.MouseDown += gridViewReviewResults_MouseDown;
            // 
            // colExchangeId
            // 
            colExchangeId.Caption = "Exchange Id";
            colExchangeId.FieldName = "ExchangeId";
            colExchangeId.MinWidth = 35;
            colExchangeId.Name = "colExchangeId";
            colExchangeId.OptionsColumn.AllowEdit = false;
            colExchangeId.OptionsColumn.AllowMove = false;
            colExchangeId.OptionsColumn.AllowSize = false;
            colExchangeId.ShowButtonMode = ShowButtonModeEnum.ShowOnlyInEditor;
            colExchangeId.Visible = true;
            colExchangeId.VisibleIndex = 0;
            colExchangeId.Width = 163;
            // 
            // colExchangeName
            // 
            colExchangeName.Caption = "Exchange Name";
            colExchangeName.FieldName = "ExchangeName";
            colExchangeName.MinWidth = 35;
            colExchangeName.Name = "colExchangeName";
            colExchangeName.OptionsColumn.AllowEdit = false;
            colExchangeName.Visible = true;
            colExchangeName.VisibleIndex = 1;
            colExchangeName.Width = 258;
            // 
            // colFolderName
            // 
            colFolderName.Caption = "Folder Path";
            colFolderName.FieldName = "FolderPath";
            colFolderName.MinWidth = 35;
            colFolderName.Name = "colFolderName";
            colFolderName.OptionsColumn.AllowEdit = false;
            colFolderName.Visible = true;
            colFolderName.VisibleIndex = 2;
            colFolderName.Width = 172;
            // 
            // colEffectiveDate
            // 
            colEffectiveDate.Caption = "Effective Date";
            colEffectiveDate.FieldName = "EffectiveDateStr";
            colEffectiveDate.MinWidth = 35;
            colEffectiveDate.Name = "colEffectiveDate";
            colEffectiveDate.Visible = true;
            colEffectiveDate.VisibleIndex = 3;
            colEffectiveDate.Width = 100;
            // 
            // colEditCustomFieldValues
            // 
            colEditCustomFieldValues.Caption = "Custom Fields";
            colEditCustomFieldValues.ColumnEdit = EditCustomFieldValuesButtonEdit;
            colEditCustomFieldValues.FieldName = "Custom Fields";
            colEditCustomFieldValues.Name = "colEditCustomFieldValues";
            colEditCustomFieldValues.OptionsColumn.AllowEdit = false;
            colEditCustomFieldValues.Width = 85;
            // 
            // EditCustomFieldValuesButtonEdit
            // 
            EditCustomFieldValuesButtonEdit.AutoHeight = false;
            EditCustomFieldValuesButtonEdit.Name = "EditCustomFieldValuesButtonEdit";
            // 
            // colResult
            // 
            colResult.Caption = "Result";
            colResult.FieldName = "Result";
            colResult.ImageAlignment = System.Drawing.StringAlignment.Center;
            colResult.MinWidth = 35;
            colResult.Name = "colResult";
            colResult.OptionsColumn.AllowEdit = false;
            colResult.Visible = true;
            colResult.VisibleIndex = 4;
            colResult.Width = 94;
            // 
            // colComment
            // 
            colComment.AppearanceCell.ForeColor = System.Drawing.Color.Red;
            colComment.AppearanceCell.Options.UseFont = true;
            colComment.AppearanceCell.Options.UseForeColor = true;
            colComment.Caption = "Comment";
            colComment.FieldName = "Comment";
            colComment.MinWidth = 35;
            colComment.Name = "colComment";
            colComment.OptionsColumn.AllowEdit = false;
            colComment.Visible = true;
            colComment.VisibleIndex = 5;
            colComment.Width = 289;
            // 
            // iUIReviewResultsBindingSource
            // 
            iUIReviewResultsBindingSource.DataSource = typeof(UIReviewResult);
            // 
            // ReviewResultsView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(gridReviewResults);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "ReviewResultsView";
            Size = new System.Drawing.Size(1080, 512);
            ((System.ComponentModel.ISupportInitialize)gridReviewResults).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewReviewResults).EndInit();
            ((System.ComponentModel.ISupportInitialize)EditCustomFieldValuesButtonEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)iUIReviewResultsBindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
