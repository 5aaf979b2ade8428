/*
 * Shows a modal dialog where the user enters custom field values for a set of content items. A
 * tree on the left lists the items and a master-detail grid on the right lists the
 * UICustomFieldItem rows. The constructor builds the controls and creates an
 * ApplyCustomFieldsPresenter bound to this view. The presenter then fills the view through
 * interface members such as FlatContentUIList, ShowItemsForCustomFields and SetWindowText, and
 * ShowApplyCustomFieldsView reports whether the user saved. Each grid cell's editor is picked from
 * the row's DataType, using one set of shared repository items that is reconfigured for every
 * cell. SetWindowText reads the value stored by ContextCustomFieldType, so that value must be set
 * first for the caption to name the right kind of item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using DevExpress.XtraEditors;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using Lanvivio.Common.ILResources;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public partial class ApplyCustomFieldsView : XtraForm, IApplyCustomFieldsView, IView
    {
        /// <summary>
        /// Created in the constructor with this view as its argument; the form keeps the only
        /// reference shown here.
        /// </summary>
        private ApplyCustomFieldsPresenter presenter;
        /// <summary>
        /// Owner window passed to ShowDialog, so the dialog is modal to it and centered on it
        /// (StartPosition is CenterParent).
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Last list given to FlatContentUIList, kept alongside the tree's DataSource.
        /// </summary>
        private UIContentList flatContentUIList;

        /// <summary>
        /// Raised only through RequestSelectionChange, and only when it has subscribers.
        /// </summary>
        public event EventHandler<EventArgs> SelectionChange;
        /// <summary>
        /// Read by SetWindowText to choose the plural noun in the grid caption; set through
        /// ContextCustomFieldType.
        /// </summary>
        private CustomFieldType contextCustomFieldType;
        private string exchangeName;
        private string folderPath;

        /// <summary>
        /// InitializeComponent must run first, because InitResources and the rest of the
        /// constructor write to controls it creates.
        /// </summary>
        public ApplyCustomFieldsView( Control parentForm )
        {
            InitializeComponent();

            InitResources();

            this.parentForm = parentForm;
            // Created once all controls exist, so anything the presenter does through this view
            // finds them built.
            presenter = new ApplyCustomFieldsPresenter( this );

            this.EnterCustomFieldsLayout.AllowCustomizationMenu = false;
           
            // Appended after whatever the designer's ImageStream loaded. GetStateImage uses
            // DisplayTypes and DocImageTypes values directly as indexes into this list, so
            // inserting or reordering entries shifts which picture each type gets.
            typeImageList.Images.Add( Resources.Workspace5x );
            typeImageList.Images.Add( Resources.WorkspaceArc );
            typeImageList.Images.Add( Resources.securedarcworkspace );
            typeImageList.Images.Add( Resources.Publication );
            typeImageList.Images.Add( Resources.PublicationDelete );
            typeImageList.Images.Add( Resources.NewPlaceholder );
            typeImageList.Images.Add( Resources.FolderClosed );
            typeImageList.Images.Add( Resources.FolderOpen );
            typeImageList.Images.Add( Resources.FolderClosedDelete );
            typeImageList.Images.Add( Resources.FolderOpenDelete );
            typeImageList.Images.Add( Resources.sharepoint_icon );
            typeImageList.Images.Add( Resources.AudioDoc );
            typeImageList.Images.Add( Resources.ImageDoc );
            typeImageList.Images.Add( Resources.TextDoc );
            typeImageList.Images.Add( Resources.VideoDoc );
            typeImageList.Images.Add( Resources.ZipDoc );
            typeImageList.Images.Add( Resources.ExcelDoc );
            typeImageList.Images.Add( Resources.FlashDoc );
            typeImageList.Images.Add( Resources.PdfDoc );
            typeImageList.Images.Add( Resources.PowerPtDoc );
            typeImageList.Images.Add( Resources.ProjectDoc );
            typeImageList.Images.Add( Resources.VisioDoc );
            typeImageList.Images.Add( Resources.WordDoc );
            typeImageList.Images.Add( Resources.XmlDoc );
            typeImageList.Images.Add( Resources.Document );
            typeImageList.Images.Add( Resources.HtmlEnabledWorkspace );
            typeImageList.Images.Add( Resources.HtmlEnabledSecuredArcWorkspace );

            // Laid out in blocks of four per group kind (plain, Add, Del, Mod) to match the
            // DisplayType * 4 + status formula in GetStateImage. Counting from the first image
            // added here, DisplayType 1 with Deleted gives 1*4+2 = 6, which is GroupBuyerDel. The
            // workspace images after the twelfth entry are outside those blocks.
            imagesGroups.Images.Add(Resources.GroupWrkspc);
            imagesGroups.Images.Add(Resources.GroupWrkspcAdd);
            imagesGroups.Images.Add(Resources.GroupWrkspcDel);
            imagesGroups.Images.Add(Resources.GroupWrkspcMod);
            imagesGroups.Images.Add(Resources.GroupBuyer);
            imagesGroups.Images.Add(Resources.GroupBuyerAdd);
            imagesGroups.Images.Add(Resources.GroupBuyerDel);
            imagesGroups.Images.Add(Resources.GroupBuyerMod);
            imagesGroups.Images.Add(Resources.GroupCollab);
            imagesGroups.Images.Add(Resources.GroupCollabAdd);
            imagesGroups.Images.Add(Resources.GroupCollabDel);
            imagesGroups.Images.Add(Resources.GroupCollabMod);
            imagesGroups.Images.Add(Resources.WorkspaceArc);
            imagesGroups.Images.Add(Resources.Workspace5x);
            imagesGroups.Images.Add(Resources.securedarcworkspace);
            imagesGroups.Images.Add(Resources.HtmlEnabledWorkspace);
            imagesGroups.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);

            // The tree is used only as a list of items, so its column headers are hidden.
            ContentsTree.OptionsView.ShowColumns = false;

            SelectedItemsLabel.Text = Resources.PV_SelectedItems;
            this.ContentsLayout.AllowCustomizationMenu = false;
            this.EnterCustomFieldsLayout.AllowCustomizationMenu = false;
        }

        /// <summary>
        /// Write-only. It rebinds the tree to the new list between BeginUnboundLoad and
        /// EndUnboundLoad, refreshes it, and then expands every node so all nested items are
        /// visible. An empty list skips the expansion.
        /// </summary>
        public UIContentList FlatContentUIList
        {
            set
            {
                flatContentUIList = value;
                ContentsTree.BeginUnboundLoad();
                ContentsTree.DataSource = flatContentUIList;
                ContentsTree.EndUnboundLoad();

                ContentsTree.RefreshDataSource();

                // Nodes can be empty right after binding, for example for an empty list, so
                // expansion runs only when there is at least one root node.
                if (ContentsTree.Nodes != null && ContentsTree.Nodes.Count > 0)
                {
                    foreach (TreeListNode node in ContentsTree.Nodes)
                    {
                        if (node != null)
                        {
                            node.ExpandAll();
                        }
                    }

                    ContentsTree.ExpandAll();
                }
            }
        }

        /// <summary>
        /// Picks each node's state image from the UIContentItem stored in colObject. Nodes without
        /// such an item keep the default image. Group items index into imagesGroups and every other
        /// item indexes into typeImageList; which list is active is set by ContextCustomFieldType.
        /// </summary>
        private void ContentsTree_GetStateImage( object sender, GetStateImageEventArgs e )
        {
            if ( e.Node != null )
            {
                UIContentItem contentItem = e.Node.GetValue( colObject ) as UIContentItem;

                if (contentItem == null)
                {
                    return;
                }
                else if (contentItem.Type == "WorkspaceUserGroup")
                {
                    // Status offset: Created adds 1, Deleted adds 2, Updated adds 3, and any other
                    // status adds 0. For example, DisplayType 2 with Updated gives 2*4+3 = 11, the
                    // Mod image of the third block.
                    e.NodeImageIndex = contentItem.DisplayType * 4 + (contentItem.DisplayStatus == ChangeStatus.Created ? 1 : contentItem.DisplayStatus == ChangeStatus.Deleted ? 2 : (contentItem.DisplayStatus == ChangeStatus.Updated ? 3 : 0));
                }
                else
                {
                    // The display type's numeric value is the image index, which only works while
                    // typeImageList is filled in the same order as that enumeration.
                    e.NodeImageIndex = (int)DisplayTypes.GetDisplayType( contentItem.Type );

                    // A deleted folder always shows a delete variant, the open one when expanded.
                    // A folder that is not deleted shows as open only when it is both focused and
                    // expanded; otherwise it stays closed.
                    if ( e.NodeImageIndex == (int)DocImageTypes.CloseFolder )
                    {
                        if ( contentItem.DisplayStatus == ChangeStatus.Deleted )
                        {
                            e.NodeImageIndex = (int)DocImageTypes.CloseFolderDel;

                            if ( e.Node.Expanded )
                            {
                                e.NodeImageIndex = (int)DocImageTypes.OpenFolderDel;
                            }
                        }
                        else if ( e.Node.Focused && e.Node.Expanded )
                        {
                            e.NodeImageIndex = (int)DocImageTypes.OpenFolder;
                        }
                    }
                    else if (e.NodeImageIndex == (int)DocImageTypes.PublicationDoc && contentItem.DisplayStatus == ChangeStatus.Deleted)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.PublicationDocDelete;
                    }

                    // Any index past the end of typeImageList falls back to the closed folder, so
                    // an unmapped type still shows a picture instead of none.
                    if(e.NodeImageIndex >= typeImageList.Images.Count)
                    {
                        e.NodeImageIndex = (int)DocImageTypes.CloseFolder;
                    }
                }
            }
        }

        /// <summary>
        /// Tree nodes can never be dragged, so the content list cannot be rearranged from this
        /// dialog.
        /// </summary>
        private void ContentsTree_BeforeDragNode( object sender, BeforeDragNodeEventArgs e )
        {
            e.CanDrag = false;
        }

        /// <summary>
        /// Draws the NewContent marker, 3 pixels below the indicator's top, for items with Created
        /// status. Handled is set for every node that has a content item, so the default indicator
        /// is suppressed for those nodes even when no marker is drawn. Nodes without an item get
        /// the default drawing.
        /// </summary>
        private void ContentsTree_CustomDrawNodeIndicator( object sender, CustomDrawNodeIndicatorEventArgs e )
        {
            if ( e.Node != null )
            {
                UIContentItem contentItem = e.Node.GetValue( colObject ) as UIContentItem;

                if ( contentItem == null )
                {
                    return;
                }

                if ( contentItem.DisplayStatus == ChangeStatus.Created )
                {
                    e.Graphics.DrawImage( Resources.NewContent, new Point( e.Bounds.Location.X, e.Bounds.Y + 3 ) );
                }

                e.Handled = true;
            }
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized resource strings. SetWindowText
        /// may later overwrite the title and the grid caption depending on the mode.
        /// </summary>
        private void InitResources()
        {
            this.Text = Resources.ACV_Title;
            ItemForCustomFieldValues.Text = Resources.ACV_EnterMessage;
            RequiredLabel.Text = Resources.ACV_Required;
            donotShowLabel.Text = Resources.ACV_DontShowMessage;
            CancelButton.Text = Resources.ACV_Cancel;
            SaveButton.Text = Resources.ACV_Save;
            // Turns off the grid's column header menu, so users cannot regroup or hide the grid's
            // columns.
            CustomFieldsGridView.OptionsMenu.EnableColumnMenu = false;
        }

        /// <summary>
        /// Restores a normal window state, then shows the form modally. The result is true only for
        /// DialogResult.OK, which the designer gives to SaveButton; Cancel or closing the window
        /// returns false.
        /// </summary>
        public bool ShowApplyCustomFieldsView()
        {
            WindowState = FormWindowState.Normal;
            return ( ShowDialog( parentForm ) == DialogResult.OK );
        }

        /// <summary>
        /// Add, Profile and ShareFolder get the "enter" title and message; every other mode gets
        /// the edit title and message. The chosen message is then used as a format pattern whose
        /// argument is the plural noun for the current contextCustomFieldType.
        /// </summary>
        public void SetWindowText( ApplyCustomFieldsMode applyMode )
        {
            string messageString = string.Empty;
            
            switch ( applyMode )
            {
                case ApplyCustomFieldsMode.Add:
                case ApplyCustomFieldsMode.Profile:
                case ApplyCustomFieldsMode.ShareFolder:
                {
                    Text = Resources.ACV_Title;
                    messageString = Resources.ACV_EnterMessage;
                    break;
                }
                default:
                {
                    Text = Resources.ACV_Title1;
                    messageString = Resources.ACV_EditMessage;
                    break;
                }
            }

            // Guards against an empty resource string. A context type outside the four listed
            // cases leaves the grid caption as it was.
            if ( !string.IsNullOrEmpty( messageString ) )
            {
                switch ( this.contextCustomFieldType )
                {
                    case CustomFieldType.Group:
                    {
                        this.ItemForCustomFieldValues.Text = string.Format( messageString, Resources.ACV_Groups );
                        break;
                    }
                    case CustomFieldType.Document:
                    {
                        this.ItemForCustomFieldValues.Text = string.Format( messageString, Resources.ACV_Documents );
                        break;
                    }
                    case CustomFieldType.Folder:
                    {
                        this.ItemForCustomFieldValues.Text = string.Format( messageString, Resources.ACV_Folders );
                        break;
                    }
                    case CustomFieldType.Exchange:
                    {
                        this.ItemForCustomFieldValues.Text = string.Format( messageString, Resources.ACV_Exchange );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the "do not show again" check box directly, with no copy kept in the
        /// form.
        /// </summary>
        public bool DonotShow
        {
            get
            {
                return DonotShowCheckEdit.Checked;
            }
            set
            {
                DonotShowCheckEdit.Checked = value;
            }
        }

        /// <summary>
        /// Binds the collection straight to the grid, replacing the designer's BindingSource as its
        /// data source.
        /// </summary>
        public void ShowItemsForCustomFields( ICollection<UICustomFieldItem> columnsList )
        {
            CustomFieldsGrid.DataSource = columnsList;
        }

        /// <summary>
        /// Always shows the Stop icon. With confirm it shows Yes/No and returns true only for Yes;
        /// without it shows OK and returns true when OK is pressed.
        /// </summary>
        public bool ShowErrorMessage( string message, bool confirm )
        {
            MessageBoxButtons button = confirm ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;

            DialogResult result = ILMessageBox.Show( message, ILResources.ILWorkspaceBuilder, button, MessageBoxIcon.Stop );
            return ( result == DialogResult.Yes || result == DialogResult.OK );
        }

        /// <summary>
        /// Refreshes the master rows first and then the detail view of each expanded master row,
        /// because refreshing the master does not reach into open detail views. Grouping is turned
        /// off in the designer, so row handles 0 through DataRowCount - 1 are the data rows.
        /// </summary>
        public void RefreshData()
        {
            CustomFieldsGrid.RefreshDataSource();

            List<int> expandedCustomFieldsIndexList = new List<int>();

            for ( int rowHandle = 0; rowHandle < CustomFieldsGridView.DataRowCount; rowHandle++ )
            {
                if ( CustomFieldsGridView.IsMasterRow( rowHandle ) && CustomFieldsGridView.GetMasterRowExpanded( rowHandle ) )
                {
                    expandedCustomFieldsIndexList.Add( rowHandle );
                    GridView detailView = CustomFieldsGridView.GetDetailView( rowHandle, CustomFieldsGridView.DefaultRelationIndex ) as GridView;

                    if ( detailView != null )
                    {
                        detailView.RefreshData();
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// Enforces a length limit on the shared number editor. Delete, Backspace, Return and the
        /// left and right arrows always pass. Any other key is suppressed once the text reaches the
        /// item's MaxLength. For example, with MaxLength "5" and text "12345", a further digit is
        /// dropped while Backspace still works.
        /// </summary>
        private void CustomFieldValueNumberEditor_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.Return || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right )
            {
                return;
            }

            // Tag is set to the row item when this editor is chosen in either
            // CustomRowCellEditForEditing handler, so it refers to the most recently edited number
            // row.
            if ( CustomFieldValueNumberEditor.Tag != null )
            {
                UICustomFieldItem item = CustomFieldValueNumberEditor.Tag as UICustomFieldItem;

                if ( item == null )
                {
                    return;
                }

                // MaxLength is a string; int.Parse throws on text that is not a whole number, and
                // an empty or null value means no limit here.
                if(!string.IsNullOrEmpty(item.MaxLength) && (sender as DevExpress.XtraEditors.TextEdit).Text.Length >= int.Parse(item.MaxLength))
                {
                    e.SuppressKeyPress = true;
                }
            }
        }

        /// <summary>
        /// Chooses the FieldValue editor for each master row from the item's DataType. All rows
        /// share the same repository items, so MaxLength and the option list are reset on every
        /// call; otherwise values left from a previous row would carry over. Data types not handled
        /// here keep the column's default editor.
        /// </summary>
        private void CustomFieldsGridView_CustomRowCellEditForEditing( object sender, CustomRowCellEditEventArgs e )
        {
            GridView customFieldsGridView = sender as GridView;

            if ( customFieldsGridView == null )
            {
                return;
            }

            if ( e.Column.FieldName == "FieldValue" )
            {
                UICustomFieldItem item = customFieldsGridView.GetRow( e.RowHandle ) as UICustomFieldItem;

                if ( item != null )
                {
                    switch ( item.DataType )
                    {
                        case DataTypes.NUMBER:
                        {
                            if ( !string.IsNullOrEmpty( item.MaxLength ) )
                            {
                                CustomFieldValueNumberEditor.MaxLength = int.Parse( item.MaxLength );
                            }
                            else
                            {
                                // Setting 0 clears any limit left over from the previous row.
                                CustomFieldValueNumberEditor.MaxLength = 0;
                            }

                            e.RepositoryItem = CustomFieldValueNumberEditor;
                            // Lets CustomFieldValueNumberEditor_KeyDown find the MaxLength of the
                            // row being edited.
                            CustomFieldValueNumberEditor.Tag = item;
                            break;
                        }
                        case DataTypes.STRING:
                        {
                            if ( !string.IsNullOrEmpty( item.MaxLength ) )
                            {
                                CustomFieldValueEditor.MaxLength = int.Parse( item.MaxLength );
                            }
                            else
                            {
                                CustomFieldValueEditor.MaxLength = 0;
                            }

                            e.RepositoryItem = CustomFieldValueEditor;
                            
                            break;
                        }
                        case DataTypes.DATE:
                        {
                            e.RepositoryItem = CustomFieldValueDateEditor;
                            break;
                        }
                        // The option list is rebuilt from OptionsString on every edit, skipping
                        // null or empty entries. When OptionsString is null the combo box is not
                        // assigned, so the cell keeps its default editor.
                        case DataTypes.LIST:
                        {
                            if ( item.OptionsString != null )
                            {
                                string[] options = item.OptionsString;

                                CustomFieldValueOptionEditor.Items.Clear();

                                if ( options != null )
                                {
                                    foreach ( string option in options )
                                    {
                                        if ( !string.IsNullOrEmpty( option ) )
                                        {
                                            CustomFieldValueOptionEditor.Items.Add( new ImageComboBoxItem( option ) );
                                        }
                                    }
                                }

                                e.RepositoryItem = CustomFieldValueOptionEditor;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the focused row is an expanded master row, it is collapsed and expanded again,
        /// which raises MasterRowExpanded and reapplies the detail view's column setup. BeginUpdate
        /// and EndUpdate keep the grid from repainting between the two steps. Rows that are
        /// collapsed or have no details are left alone.
        /// </summary>
        public void RefreshMasterRow( UICustomFieldItem masterItem )
        {
            int rowHandle = CustomFieldsGridView.FocusedRowHandle;

            if ( CustomFieldsGridView.IsMasterRow( rowHandle )
                && CustomFieldsGridView.GetMasterRowExpanded( rowHandle ) )
            {
                CustomFieldsGridView.BeginUpdate();
                CustomFieldsGridView.CollapseMasterRow( rowHandle );
                CustomFieldsGridView.ExpandMasterRow( rowHandle );
                CustomFieldsGridView.EndUpdate();
            }
        }

        /// <summary>
        /// Rejects dropping a dragged column where the drop index is negative, so a grid column
        /// cannot be dropped at such a position.
        /// </summary>
        private void CustomFieldsGridView_DragObjectOver( object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e )
        {
            if ( e.DragObject is GridColumn && e.DropInfo.Index < 0 )
            {
                e.DropInfo.Valid = false;
            }
        }


        #region Child grid view methods

        /// <summary>
        /// Supplies the master item's Children list as the detail data, under the relation name
        /// given by CustomFieldsGridView_MasterRowGetRelationName. Rows that are not
        /// UICustomFieldItem get no child list.
        /// </summary>
        private void CustomFieldsGridView_MasterRowGetChildList( object sender, MasterRowGetChildListEventArgs e )
        {
            UICustomFieldItem masterItem = CustomFieldsGridView.GetRow( e.RowHandle ) as UICustomFieldItem;

            if ( masterItem != null )
            {
                e.ChildList = masterItem.Children;
            }
        }

        /// <summary>
        /// Runs each time a master row opens. The detail view builds a column for every bound
        /// property, so this handler hides all of them and then shows only RequiredString,
        /// IsModified, FieldName and FieldValue, in that order. ColumnByFieldName returns null for
        /// a missing property, so each name here must exist on the child item type.
        /// </summary>
        private void CustomFieldsGridView_MasterRowExpanded( object sender, CustomMasterRowEventArgs e )
        {
            GridView childView = CustomFieldsGridView.GetDetailView( e.RowHandle, e.RelationIndex ) as GridView;

            if ( childView == null )
            {
                return;
            }

            childView.OptionsBehavior.AutoPopulateColumns = false;

            childView.Columns.ColumnByFieldName( "MaxLength" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "DataType" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "FieldId" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "DisplayOrder" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "Active" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "ReadOnly" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "OptionsString" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "Selected" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "FieldType" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "Required" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "RequiredString" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "DisplayWidth" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "DefaultValue" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "AllowSetPermissions" ).VisibleIndex = -1;
            childView.Columns.ColumnByFieldName( "AllowEdit" ).VisibleIndex = -1;
            
            // RequiredString is hidden with the rest and then shown again at index 0, 20 pixels
            // wide, with the master's bold red cell appearance copied over. Because the hide pass
            // runs first, the final order is the one set here.
            childView.Columns.ColumnByFieldName("RequiredString").VisibleIndex = 0;
            childView.Columns.ColumnByFieldName("RequiredString").Width = 20;
            childView.Columns.ColumnByFieldName("RequiredString").AppearanceCell.Assign(colRequired.AppearanceCell);
            childView.Columns.ColumnByFieldName("RequiredString").OptionsColumn.AllowEdit = false;
            childView.Columns.ColumnByFieldName("IsModified").VisibleIndex = 1;
            childView.Columns.ColumnByFieldName("FieldName").VisibleIndex = 2;
            childView.Columns.ColumnByFieldName("FieldValue").VisibleIndex = 3;
            childView.Columns.ColumnByFieldName("FieldName").OptionsColumn.AllowEdit = false;


            // The detail view gets the same drawing, editor choice, row style and edit-lock
            // handlers as the master, so child fields behave like top-level ones.
            childView.CustomDrawCell += new RowCellCustomDrawEventHandler( CustomFieldsDetailGridView_CustomDrawCell );
            childView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler( CustomFieldsGridDetialView_CustomRowCellEditForEditing );
            childView.RowStyle += new RowStyleEventHandler( CustomFieldsGridView_RowStyle );
            childView.ShowingEditor += new CancelEventHandler( CustomFieldsGridView_ShowingEditor );
            // Detail rows cannot open further details, which keeps the grid to a single nesting
            // level.
            childView.OptionsDetail.EnableMasterViewMode = false;

            childView.RefreshData();
        }

        /// <summary>
        /// Expands every master row whose Children list is non-empty, each inside its own
        /// BeginUpdate/EndUpdate pair. Rows with null or empty Children stay collapsed.
        /// </summary>
        private void AutoExpandMasterRows()
        {
            for ( int i = 0; i < CustomFieldsGridView.DataRowCount; i++ )
            {
                UICustomFieldItem masterItem = CustomFieldsGridView.GetRow( i ) as UICustomFieldItem;

                if ( masterItem != null && masterItem.Children != null && masterItem.Children.Count > 0 )
                {
                    CustomFieldsGridView.BeginUpdate();
                    CustomFieldsGridView.ExpandMasterRow( i, CustomFieldsGridView.DefaultRelationIndex );
                    CustomFieldsGridView.EndUpdate();
                }
            }
        }


        #endregion Child grid view methods

        #region Master grid view methods

        /// <summary>
        /// The existing comment covers what happens to the button. The check applies only to the
        /// first visible column, and IsMasterRowEmpty is true when the child list is null or empty,
        /// so plain fields show no expand button.
        /// </summary>
        private void CustomFieldsGridView_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
            GridView customFieldsGridView = sender as GridView;

            if ( customFieldsGridView == null || e.Column == null )
            {
                return;
            }

            if ( e.Column.VisibleIndex == 0 && customFieldsGridView.IsMasterRowEmpty( e.RowHandle ) )
            {
                // Hide the master row expand button by clearing the GridCellInfo.CellButtonRect value
                GridCellInfo cellInfo = e.Cell as GridCellInfo;

                if ( cellInfo != null )
                {
                    cellInfo.CellButtonRect = System.Drawing.Rectangle.Empty;
                }
            }
        }


        #endregion Master grid view methods


        /// <summary>
        /// Commits the chosen option as soon as the selection changes, instead of waiting for the
        /// cell to lose focus. The shared combo box may be active in the master view or in the
        /// detail view under the focused master row, so both receive PostEditor. When that row has
        /// no detail view, only the master is posted.
        /// </summary>
        private void CustomFieldValueOptionEditor_SelectedIndexChanged( object sender, EventArgs e )
        {
            CustomFieldsGridView.PostEditor();

            GridView childView = CustomFieldsGridView.GetDetailView(CustomFieldsGridView.FocusedRowHandle, CustomFieldsGridView.DefaultRelationIndex ) as GridView;

            if (childView == null)
            {
                return;
            }

            childView.PostEditor();
        }

        #region Detail Events and methods
        /// <summary>
        /// Editor choice for detail rows, using the same shared repository items as the master
        /// handler, so settings made here also apply to the next master cell until that handler
        /// resets them.
        /// </summary>
        private void CustomFieldsGridDetialView_CustomRowCellEditForEditing( object sender, CustomRowCellEditEventArgs e )
        {
            GridView customFieldsGridView = sender as GridView;

            if ( customFieldsGridView == null )
            {
                return;
            }

            if ( e.Column.FieldName == "FieldValue" )
            {
                UICustomFieldItem item = customFieldsGridView.GetRow( e.RowHandle ) as UICustomFieldItem;

                if ( item != null )
                {
                    switch ( item.DataType )
                    {
                        case DataTypes.NUMBER:
                        {
                            if ( !string.IsNullOrEmpty( item.MaxLength ) )
                            {
                                CustomFieldValueNumberEditor.MaxLength = int.Parse( item.MaxLength );
                            }
                            else
                            {
                                CustomFieldValueNumberEditor.MaxLength = 0;
                            }

                            e.RepositoryItem = CustomFieldValueNumberEditor;
                            CustomFieldValueNumberEditor.Tag = item;
                            break;
                        }
                        case DataTypes.STRING:
                        {
                            if ( !string.IsNullOrEmpty( item.MaxLength ) )
                            {
                                CustomFieldValueEditor.MaxLength = int.Parse( item.MaxLength );
                            }
                            else
                            {
                                CustomFieldValueEditor.MaxLength = 0;
                            }

                            e.RepositoryItem = CustomFieldValueEditor;
                            break;
                        }
                        case DataTypes.DATE:
                        {
                            e.RepositoryItem = CustomFieldValueDateEditor;
                            break;
                        }
                        case DataTypes.LIST:
                        {
                            if ( item.OptionsString != null )
                            {
                                string[] options = item.OptionsString;

                                CustomFieldValueOptionEditor.Items.Clear();

                                if ( options != null )
                                {
                                    foreach ( string option in options )
                                    {
                                        if ( !string.IsNullOrEmpty( option ) )
                                        {
                                            CustomFieldValueOptionEditor.Items.Add( new ImageComboBoxItem( option ) );
                                        }
                                    }
                                }

                                e.RepositoryItem = CustomFieldValueOptionEditor;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as the master's CustomDrawCell, applied to detail rows: detail rows with no
        /// child list show no expand button in their first visible column.
        /// </summary>
        private void CustomFieldsDetailGridView_CustomDrawCell( object sender, RowCellCustomDrawEventArgs e )
        {
            GridView customFieldsGridView = sender as GridView;

            if ( customFieldsGridView == null || e.Column == null )
            {
                return;
            }

            if ( e.Column.VisibleIndex == 0 && customFieldsGridView.IsMasterRowEmpty( e.RowHandle ) )
            {
                // Hide the master row expand button by clearing the GridCellInfo.CellButtonRect value
                GridCellInfo cellInfo = e.Cell as GridCellInfo;

                if ( cellInfo != null )
                {
                    cellInfo.CellButtonRect = System.Drawing.Rectangle.Empty;
                }
            }
        }
        
        /// <summary>
        /// Every master row uses the relation name "Children", which names the relation whose rows
        /// CustomFieldsGridView_MasterRowGetChildList supplies.
        /// </summary>
        private void CustomFieldsGridView_MasterRowGetRelationName( object sender, MasterRowGetRelationNameEventArgs e )
        {
            e.RelationName = "Children";
        }



        #endregion Detail Events and methods
        #endregion
        /// <summary>
        /// True hides both the check box item and its label item in the layout; false shows them
        /// again.
        /// </summary>
        public bool HideDonotShowItem
        {
            set
            {
                ItemForDonotShow.Visibility = value == true ? LayoutVisibility.Never : LayoutVisibility.Always;
                ItemForDonotShowLabel.Visibility = value == true ? LayoutVisibility.Never : LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Collapses the left split panel when false. When true, it shows the contents panel and
        /// retitles its label with the required-items text instead of the selected-items text.
        /// </summary>
        public bool ShowContentList
        {
            set
            {
                ContentsLayout.Visible = value;
                CustomFieldsSplitContainer.Panel1Collapsed = !value;
                SelectedItemsLabel.Text = value? Resources.CFV_RequiredItems : Resources.PV_SelectedItems;
            }
        }

        private void ContentsTree_SelectionChanged( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Raises SelectionChange with this form as sender, and only when there are subscribers.
        /// </summary>
        private void RequestSelectionChange()
        {
            if(SelectionChange != null)
            {
                SelectionChange( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Returns null only when the tree reports no Selection collection. Otherwise it returns a
        /// new list of the UIContentItem objects behind the selected nodes, skipping nodes without
        /// one, so an empty selection gives an empty list.
        /// </summary>
        public ICollection<IUIObject> CurrentItems
        {
            get
            {
                if ( ContentsTree.Selection == null )
                {
                    return null;
                }

                ICollection<IUIObject> toBePublishedItems = new List<IUIObject>();

                foreach ( TreeListNode node in ContentsTree.Selection )
                {
                    if ( node != null )
                    {
                        UIContentItem contentItem = node.GetValue( colObject ) as UIContentItem;

                        if ( contentItem != null )
                        {
                            toBePublishedItems.Add( contentItem );
                        }
                    }
                }
                return toBePublishedItems;
            }
        }

        /// <summary>
        /// Stores the type for SetWindowText and swaps the tree's state image list. Group uses
        /// imagesGroups, matching the DisplayType * 4 formula in GetStateImage; any other type uses
        /// typeImageList.
        /// </summary>
        public CustomFieldType ContextCustomFieldType
        {
            set
            {
                this.contextCustomFieldType = value;

                this.ContentsTree.StateImageList = ( value == CustomFieldType.Group ? this.imagesGroups : this.typeImageList );
            }
        }

        /// <summary>
        /// Explicit interface setter; the value is only stored in exchangeName.
        /// </summary>
        string IApplyCustomFieldsView.ExchangeName
        {
            set
            {
                this.exchangeName = value;
            }
        }

        /// <summary>
        /// Explicit interface setter; the value is only stored in folderPath.
        /// </summary>
        string IApplyCustomFieldsView.FolderPath
        {
            set
            {
                this.folderPath = value;
            }
        }


        #region Style and styling events:

        /// <summary>
        /// Greys out rows whose item has AllowEdit false, in the master and, through
        /// MasterRowExpanded, in each detail view. Editable rows keep the default appearance.
        /// </summary>
        private void CustomFieldsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView customFieldsGridView = sender as GridView;

            if (customFieldsGridView == null)
            {
                return;
            }

            UICustomFieldItem item = customFieldsGridView.GetRow(e.RowHandle) as UICustomFieldItem;

            if (item == null)
            {
                return;
            }

            if (!item.AllowEdit)
            {
                e.Appearance.BackColor = Color.WhiteSmoke;
                e.Appearance.BorderColor = Color.Transparent;
                e.Appearance.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Blocks editing on the focused row when its item has AllowEdit false, the same rows
        /// RowStyle greys out. The row is taken from the sending view's FocusedRowHandle, so this
        /// also works for detail views.
        /// </summary>
        private void CustomFieldsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView customFieldsGridView = sender as GridView;

            if (customFieldsGridView == null)
            {
                return;
            }

            UICustomFieldItem item = customFieldsGridView.GetRow(customFieldsGridView.FocusedRowHandle) as UICustomFieldItem;

            if (item == null)
            {
                return;
            }

            e.Cancel = !item.AllowEdit;
        }
        #endregion //Style and styling events
    }
}
