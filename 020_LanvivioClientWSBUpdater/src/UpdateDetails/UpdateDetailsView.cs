/*
 * A user control that shows one sync job across three tabs: Options, which hosts a permission
 * view, Summary and Details. The constructor replaces the designer placeholder captions with
 * localized resource strings, then creates a presenter that receives this view. SetSummaryStatus
 * chooses which of three overlapping summary panels (staged, progress, completed) fills the
 * Summary tab. SetStagedSummaryInfo, SetUpdatingSummaryInfo and SetCompletedSummaryInfo fill the
 * labels of the matching panel. UpdateCommandList rebinds the Details grid to an array of
 * commands, and the grid's cells are custom drawn to show step numbers, operation text and status
 * icons. Double-clicking a row opens a modal dialog with that command's times and error text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Globalization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject.Interface;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using System.Text;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.WSBUpdater.UpdatePermission;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using IL_WSBResources = Lanvivio.Client.WSBUpdater.Properties.Resources;

namespace Lanvivio.Client.WSBUpdater.UpdateDetails
	{
	public partial class UpdateDetailsView : XtraUserControl, IUpdateDetailsView, IView
		{
		/// <summary>
		/// Created once in the constructor and never replaced, so the view and its presenter live
		/// and die together.
		/// </summary>
		private readonly UpdateDetailsPresenter m_presenter;

		public UpdateDetailsView()
			{
			// Must run first, because every line below overwrites text on controls that this call
			// creates.
			InitializeComponent();
			xtraTabPgSummary.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Summary;
			xtraTabPgDetails.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Details;
			
			// Legend
			labeLegend.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.Legend;
			labelLegendPend.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.Pending;
			labelLegendInProg.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.InProg;
			labelLegendComplete.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.Complete;
			labelLegendWarn.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.Warning;
			labelLegendError.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.Error;
					
			//Detail Page
			colStep.Caption = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_ColStep;
			colDesc.Caption = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_ColDesc;
			colStatus.Caption = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_ColStatus;
			
			//Summary Page
			labelTtlFiles.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_TtlFiles;
			labelTtlFileSize.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_TtlFileSize;
			labelLrgstFile.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_LargestFile;

			labelCurUpload.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_CurUpload;
			labelTotalProg.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_TotalProgress;

			labelAdd.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Add;
			labelUpdate.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Update;
			labelDelete.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Delete;
			labelMove.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Move;

            // Option Page
            OptionsTabPage.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Options;

			// Created only after every control exists and is captioned, since the presenter is
			// handed this fully built view.
			m_presenter = new UpdateDetailsPresenter( this );
			}

		public UpdateDetailsPresenter Presenter
			{
			get
				{
				return m_presenter;
				}
			}


		/// <summary>
		/// Exposes the presenter of the permission view hosted on the Options tab, or null when
		/// that view is not present.
		/// </summary>
		public UpdatePermissionPresenter PersmissionPresenter
			{
			get
				{
				if ( this.updatePermissionView1 != null )
					{
					return this.updatePermissionView1.Presenter;
					}
				else
					{
					return null;
					}
				}
			}

        #region Interface members
        /// <summary>
        /// Staging and Staged show the staged-counts panel, Updating and Cancelling show the
        /// progress panel, and every other status shows the completed panel. The chosen panel is
        /// docked to Fill each time so it covers the whole tab whatever its designer position,
        /// while the other two are hidden.
        /// </summary>
        public void SetSummaryStatus( SyncJobStatus status )
            {
            switch ( status )
                {
                case SyncJobStatus.Staging:
                case SyncJobStatus.Staged:
                    panelSumStaged.Dock = DockStyle.Fill;
                    panelSumStaged.Visible = true;
                    panelSumCompleted.Visible = false;
                    panelSumProgress.Visible = false;
                    break;
                case SyncJobStatus.Updating:
                case SyncJobStatus.Cancelling:
                    panelSumProgress.Dock = DockStyle.Fill;
                    panelSumStaged.Visible = false;
                    panelSumCompleted.Visible = false;
                    panelSumProgress.Visible = true;
                    break;
                default:
                    panelSumCompleted.Dock = DockStyle.Fill;
                    panelSumStaged.Visible = false;
                    panelSumCompleted.Visible = true;
                    panelSumProgress.Visible = false;
                    break;
                }
            }

        /// <summary>
        /// The same resource pattern is reused for each item kind, so, for example, the add,
        /// update, delete and move folder labels all read like the "X Folders" placeholder with
        /// their own count. Add and Update include workspaces, Delete has no workspace label, and
        /// Move covers only folders, publications and documents.
        /// </summary>
        public void SetStagedSummaryInfo( StagedSumStats stats )
            {
            // Summary information
            labelAddFolders.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageFolders, stats.AddFolders );
            labelAddPubs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StagePubs, stats.AddPubs );
            labelAddDocs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageDocs, stats.AddDocs );
            labelAddGroups.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageGroups, stats.AddGroups );
            labelAddUsers.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageUsers, stats.AddUsers );
            labelAddWorkspaces.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageWrkspc, stats.AddWorkspaces );

            labelUpdateFolders.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageFolders, stats.UpdFolders );
            labelUpdatePubs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StagePubs, stats.UpdPubs );
            labelUpdateDocs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageDocs, stats.UpdDocs );
            labelUpdateGroups.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageGroups, stats.UpdGroups );
            labelUpdateUsers.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageUsers, stats.UpdUsers );
            labelUpdateWorkspaces.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageWrkspc, stats.UpdWorkspaces );

            labelDelFolders.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageFolders, stats.DelFolders );
            labelDelPubs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StagePubs, stats.DelPubs );
            labelDelDocs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageDocs, stats.DelDocs );
            labelDelGroups.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageGroups, stats.DelGroups );
            labelDelUsers.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageUsers, stats.DelUsers );

            labelMoveFolders.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageFolders, stats.MoveFolders );
            labelMovePubs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StagePubs, stats.MovePubs );
            labelMoveDocs.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_StageDocs, stats.MoveDocs );

            labelTotalFiles.Text = String.Format( CultureInfo.CurrentCulture, "{0}", stats.TotalFiles );
            // Sizes below 1,048,576 bytes are shown in KB, and larger ones in MB. Integer division
            // truncates, so 500,000 bytes shows as 488 KB, 1,500,000 bytes shows as 1 MB and
            // anything under 1,024 bytes shows as 0 KB.
            if ( stats.TotalFileSize < 1048576L )
                {
                labelTotalSize.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_KBSize, stats.TotalFileSize / 1024L );
                }
            else
                {
                labelTotalSize.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_MBSize, stats.TotalFileSize / 1048576L );
                }

            // The largest file uses the same KB/MB threshold and truncation as the total size
            // above.
            if ( stats.LargestFile < 1048576L )
                {
                labelLargestFile.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_KBSize, stats.LargestFile / 1024L );
                }
            else
                {
                labelLargestFile.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_MBSize, stats.LargestFile / 1048576L );
                }
            }

        public void SetUpdatingSummaryInfo( ISyncCommand curCmd, int completedCmds, int totalCmds )
            {
            // A null current command leaves the previous command text on screen, while the
            // progress figures below are still refreshed.
            if ( curCmd != null )
                {
                labelCurCommand.Text = String.Format( CultureInfo.CurrentCulture, "{0} {1}", curCmd.NewItemIndex, curCmd.DisplayName );
                }

            // Integer percentage: 7 of 30 commands gives 700 / 30 = 23. A totalCmds of zero would
            // raise DivideByZeroException, so callers must pass a positive total.
            var totalComplete = completedCmds * 100 / totalCmds;
            // The designer never sets the bar's range, so the 0 to 100 percentage is written
            // straight into Position.
            progressTotal.Position = totalComplete;
            labelTotalComplete.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_TotalComplete, totalComplete, completedCmds, totalCmds );
            }

        /// <summary>
        /// The job's status is cast to SyncJobStatus to pick one of three status rows. Completed
        /// shows the completed count, Failed shows the error count, and PostComplete or
        /// PartiallyCompleted shows completed, failed and pending counts together. Any other status
        /// leaves those rows as the previous call set them.
        /// </summary>
        public void SetCompletedSummaryInfo( CompleteSumStats stats, ISyncJob job )
            {
            // show/hide status pictures
            switch ( (SyncJobStatus)job.DisplayStatus )
                {
                case SyncJobStatus.Completed:
                    panelComplete.Visible = true;
                    panelWarning.Visible = false;
                    panelIncomplete.Visible = false;
                    labelCompleted.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_ItemsComplete, stats.CompleteItems );
                    break;
                case SyncJobStatus.Failed:
                    panelComplete.Visible = false;
                    panelWarning.Visible = false;
                    panelIncomplete.Visible = true;
                    labelIncomplete.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_ErrorItems, stats.ErrorItems );
                    break;
                case SyncJobStatus.PostComplete:
                case SyncJobStatus.PartiallyCompleted:
                    panelComplete.Visible = false;
                    panelWarning.Visible = true;
                    panelIncomplete.Visible = false;
                    labelWarnComplete.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_ItemsComplete, stats.CompleteItems );
                    labelWarnFail.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_ErrorItems, stats.ErrorItems );
                    labelWarnPend.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_ItemsPending, stats.PendingItems );
                    break;
                }

            // The frozen row is shown independently of the status row above it, and its fixed
            // message is assigned only when the row is visible.
            panelFrozen.Visible = stats.FrozenItems;

            if ( stats.FrozenItems )
                {
                labelFrozen.Text = IL_WSBResources.UDV_ItemsFrozen;
                }

            // Format total time string
            var span = job.EndDateTime - job.StartDateTime;
            // Receives the duration text, which is later inserted into the run-time sentence.
            string task = "";
            // The branch is chosen on the total length, but the formats use the components. A run
            // of 2 h 5 min 30 s takes the hours format (2, 5, 30), 90 seconds has TotalMinutes 1.5
            // and takes the minutes format (1, 30), and 45 seconds takes the seconds format.
            if ( span.TotalHours > 1 )
                {
                task = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_TimeHours, span.Hours, span.Minutes, span.Seconds );
                }
            else if ( span.TotalMinutes > 1 )
                {
                task = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_TimeMins, span.Minutes, span.Seconds );
                }
            else
                {
                task = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_TimeSecs, span.Seconds );
                }
            // Start and end are shown as short local times, followed by the duration text built
            // above.
            labelTotals.Text = String.Format( CultureInfo.CurrentCulture, IL_WSBResources.UDV_RunTime, job.StartDateTime.ToShortTimeString(), job.EndDateTime.ToShortTimeString(), task );
            }

        /// <summary>
        /// The focused row and scroll position are captured before the rebind so the user's place
        /// can be restored when the same list is refreshed with new statuses.
        /// </summary>
        public void UpdateCommandList( ISyncCommand[] commands )
            {
			int selectedIdx = gridDetails.FocusedRowHandle;
			int topRowIdx = gridDetails.TopRowIndex;
            
			// Each element of the array becomes one grid row, and gridDetails_CustomDrawCell and
			// gridDetails_DoubleClick cast these rows back to ISyncCommand.
			gridCommands.DataSource = commands;

			// Try to select the previously selected row
			if ( selectedIdx >= 0 && selectedIdx < gridDetails.RowCount )
				{
				// The old row is restored only if it still exists in the new list. Grouping and
				// column sorting are disabled, so a data row handle matches its position in the
				// array.
				gridDetails.FocusedRowHandle = selectedIdx;
				}
			// Scroll position
			if ( topRowIdx >= 0 && topRowIdx < gridDetails.RowCount )
				{
				gridDetails.TopRowIndex = topRowIdx;
				}
            }

        /// <summary>
        /// Hides all three summary panels and the Options tab, which is page 0. SetSummaryStatus
        /// and EnableOptionsTab each bring back their own part afterwards.
        /// </summary>
        public void ClearSummary()
            {
            // Hide all the panels
            panelSumStaged.Visible = false;
            panelSumCompleted.Visible = false;
            panelSumProgress.Visible = false;

            xtraTabDetails.TabPages[0].PageVisible = false;
            }




		#endregion

		#region Details Page
			/// <summary>
			/// Custom draw the command value to show additional information
			/// </summary>
			/// <param name="sender"></param>
			/// <param name="e"></param>
		private void gridDetails_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
			{
			// This handler is attached to gridDetails by the designer, so the sender is expected
			// to be that view.
			GridView view = sender as GridView;
			if ( view == null ) return;

			// Rows that are not ISyncCommand, such as an unbound handle, fall back to the grid's
			// default drawing.
			ISyncCommand curCommand = view.GetRow( e.RowHandle ) as ISyncCommand;

			if ( curCommand == null ) return;

			switch ( e.Column.FieldName  )
				{
				// The Step column is bound to "ID", but the cell shows the row position plus one,
				// so steps are numbered 1, 2, 3 in list order.
				case "ID":
					{
					// Draw the step number for the command
					string str = String.Format( CultureInfo.CurrentCulture, "{0}", e.RowHandle + 1 );

					// Draw the cell
					Rectangle rect = e.Bounds;
					e.Appearance.DrawString( e.Cache, str, rect );
					e.Handled = true;
					break;
					}
				// Prefixes the bound display text with the localized command type and item type,
				// giving the operation, the kind of item and then its name.
				case "DisplayName":
					{
					// Draw the operation for the command
					string str = String.Format( CultureInfo.CurrentCulture, "{0} {1} {2}", ILResources.GetEnumString( curCommand.CommandType ), ILResources.GetEnumString( curCommand.ItemType ), e.DisplayText );

					// Draw the cell
					Rectangle rect = e.Bounds;
					e.Appearance.DrawString( e.Cache, str, rect );
					e.Handled = true;
					break;
					}

				// Starts from the localized status name, then adds an icon and, depending on the
				// status, a timestamp or error text.
				case "DisplayStatus":
					{
					// Draw the status for the command
					string str = ILResources.GetEnumString( curCommand.DisplayStatus );
					Image img = null;
					switch ( (SyncCommandStatus)curCommand.DisplayStatus )
						{
						case SyncCommandStatus.Complete:
							img = IL_WSBResources.complete_16;
							str = str + " " + curCommand.EndDateTime.ToString( "G", CultureInfo.CurrentCulture );
							break;
						case SyncCommandStatus.Error:
							{
							img = IL_WSBResources.error_16;

							string str2 = "";
							// The error code is looked up only when present. A code with no
							// resource text falls back to the generic unknown-error message.
							if ( !String.IsNullOrEmpty( curCommand.WSBErrorCode ) )
								{
								str2 = ILResources.GetString( curCommand.WSBErrorCode );
								}
							if ( !String.IsNullOrEmpty( curCommand.WSBErrorCode ) && String.IsNullOrEmpty( str2 ) )
								{
								str2 = IL_WSBResources.UDV_UnknownError;
								}

							// The error text replaces the status only when it fits inside the
							// whole cell measured with the control's font. Otherwise the cell
							// shows the status name and the end time.
							var sz = e.Graphics.MeasureString( str2, Font );
							if ( sz.Width <= e.Bounds.Width && sz.Height <= e.Bounds.Height )
								{
								// Its cool to show the error information in this space.
								str = str2;
								}
							else
								{
								// Less cool, just show the finished date/time
								str = str + " " + curCommand.EndDateTime.ToString( "G", CultureInfo.CurrentCulture );
								}
							break;
							}
						case SyncCommandStatus.InProgress:
							img = IL_WSBResources.inprogress_16;
							str = str + " " + curCommand.StartDateTime.ToString( "G", CultureInfo.CurrentCulture );
							break;
						case SyncCommandStatus.Pending:
							img = IL_WSBResources.pending_16;
							break;
						case SyncCommandStatus.Partial:
							img = IL_WSBResources.partial_16;
							str = str + " " + curCommand.EndDateTime.ToString( "G", CultureInfo.CurrentCulture );
							break;
                        // FailedSkipped is drawn exactly like Error, using the same icon, lookup
                        // and fit test.
                        case SyncCommandStatus.FailedSkipped:
							{
                            img = IL_WSBResources.error_16;

                            string str2 = "";
                            if ( !string.IsNullOrEmpty( curCommand.WSBErrorCode ) )
                                {
                                str2 = ILResources.GetString( curCommand.WSBErrorCode );
                                }
                            if ( !string.IsNullOrEmpty( curCommand.WSBErrorCode ) && string.IsNullOrEmpty( str2 ) )
                                {
                                str2 = IL_WSBResources.UDV_UnknownError;
                                }

                            var sz = e.Graphics.MeasureString( str2, Font );
                            if (sz.Width <= e.Bounds.Width && sz.Height <= e.Bounds.Height )
                                {
                                // Its cool to show the error information in this space.
                                str = str2;
                                }
                            else
                                {
                                // Less cool, just show the finished date/time
                                str = str + " " + curCommand.EndDateTime.ToString( "G", CultureInfo.CurrentCulture );
                                }
							break;
							}
                        // These statuses get no icon and no timestamp, so only the localized
                        // status name is drawn.
                        case SyncCommandStatus.Stopped:
                        case SyncCommandStatus.Retrying:
                        case SyncCommandStatus.Waiting:
                            break;
						}

					// Draw the cell
					Rectangle rect = e.Bounds;
					// The icon is drawn as a square with the cell's height at its left edge. The
					// text area then shifts right by height + 4 whether or not an icon was drawn,
					// so all status texts line up. For example, a 16 by 200 cell draws its text
					// from 20 px in, 180 px wide.
					if ( img != null )
						{
						e.Graphics.DrawImage( img, rect.Left, rect.Top, rect.Height, rect.Height );
						}
					rect.Width = rect.Width - (rect.Height + 4);
					rect.X = rect.X + (rect.Height + 4);
					e.Appearance.DrawString( e.Cache, str, rect );
					// Marking the cell handled stops the grid from drawing its default text over
					// this custom output.
					e.Handled = true;
					break;
					}
				}
			}

		/// <summary>
		/// Open up a details dialog for the command on a double click event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridDetails_DoubleClick( object sender, EventArgs e )
			{
			// A negative handle means no data row is focused, for example on an empty grid, so no
			// dialog opens.
			int cmdIdx = gridDetails.FocusedRowHandle;

			if ( cmdIdx < 0 ) return;

            ISyncCommand cmd = gridDetails.GetRow( cmdIdx ) as ISyncCommand;

            if ( cmd == null ) return;

            UpdateStepDetailsForm detailForm = new UpdateStepDetailsForm();

            if ( detailForm.LabelStepDetails != null )
                {
                // Uses the same position-plus-one numbering as the Step column, so the dialog
                // matches the grid.
                detailForm.LabelStepDetails.Text = String.Format( CultureInfo.CurrentCulture, Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_StepDetail, cmdIdx + 1, cmd.DisplayName );
                }
            if ( detailForm.LabelBeginTime != null )
                {
                // DateTime.MinValue marks a time that was never set and is shown as blank rather
                // than as a date.
                detailForm.LabelBeginTime.Text = (cmd.StartDateTime != DateTime.MinValue) ? cmd.StartDateTime.ToString( "G", CultureInfo.CurrentCulture ) : "";
                }

            if ( detailForm.LabelEndTime != null )
                {
                detailForm.LabelEndTime.Text = (cmd.EndDateTime != DateTime.MinValue) ? cmd.EndDateTime.ToString( "G", CultureInfo.CurrentCulture ) : "";
                }

            string str = "";
            // The catch covers a null error code raising ArgumentNullException, in which case str
            // stays empty.
            try
                {
                str = ILResources.GetString( cmd.WSBErrorCode );
                }
            catch ( System.ArgumentNullException )
                {   // NULL error code so do nothing
                }
            finally
                {
                // Runs whether or not the lookup threw. When no localized message was found and
                // the command has passed Pending and InProgress, the command's own ErrorReason is
                // shown instead.
                if ( String.IsNullOrEmpty( str ) && 
                     (SyncCommandStatus)cmd.DisplayStatus != SyncCommandStatus.Pending && 
                     (SyncCommandStatus)cmd.DisplayStatus != SyncCommandStatus.InProgress   )
                    {
                    str = cmd.ErrorReason;
                    }
                }

            if ( detailForm.LabelErrorMsg != null )
                {
                detailForm.LabelErrorMsg.Text = str;
                }

            // The skin name is compared without regard to case. Only for this skin is the error
            // label's background switched to the theme's transparent colour.
            if ( String.Compare( Theme.CurrentSkinName, "The Asphalt World", true ) == 0 )
                {
                detailForm.LabelErrorMsg.BackColor = Theme.TransparentBackColor;
                }

            // Shown modally with this control as owner, so the dialog blocks the view until it is
            // closed.
            detailForm.ShowDialog( this );
            }
		#endregion

		#region Drawing

		// Prevent dropping a dragged column outside the column headers
		private void gridDetails_DragObjectOver( object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e )
			{
			// A negative drop index means the column is being dropped outside the header area.
			// Marking the drop invalid keeps columns from being removed by dragging them away.
			if ( e.DragObject is GridColumn && e.DropInfo.Index < 0 )
				{
				e.DropInfo.Valid = false;
				}
			}
		#endregion

        /// <summary>
        /// The Options tab, page 0, shows when conversion options are wanted or when
        /// sendAlertEnabled is exactly 1, and any other integer counts as off. Custom alert
        /// controls are enabled only when alerts are on and custom options are allowed.
        /// </summary>
        public void EnableOptionsTab( bool showConversionOptions, int sendAlertEnabled, bool enableCustomAlertOptions )
            {
            xtraTabDetails.TabPages[0].PageVisible = showConversionOptions || sendAlertEnabled == 1;
            this.updatePermissionView1.ShowPDFConversionOptions = showConversionOptions;
            this.updatePermissionView1.SendAlertEnabled = sendAlertEnabled == 1;
            if ( sendAlertEnabled == 1 && enableCustomAlertOptions )
                {
                PersmissionPresenter.EnableCustomAlertControls( true );
                }
            else
                {
                PersmissionPresenter.EnableCustomAlertControls( false );
                }
            }
        
    /// <summary>
    /// Gives outside code access to the small status icons in the warning row of the completed
    /// summary, and lets it replace them.
    /// </summary>
    public PictureEdit PicComplete
      {
      get { return picComplete; }
      set { picComplete = value; }
      }

    public PictureEdit PicPending
      {
      get { return picPending; }
      set { picPending = value; }
      }

    public PictureEdit PicFail
      {
      get { return picFail; }
      set { picFail = value; }
      }
    }

  }
