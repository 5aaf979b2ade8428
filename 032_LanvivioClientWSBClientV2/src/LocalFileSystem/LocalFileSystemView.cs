/*
 * Hosts a folder tree beside a details-style file list for browsing local disks, and exposes
 * focus, click and context-menu actions as events. The constructor builds its presenter first,
 * which subscribes to this view's events, then creates the controls. Clicking an item raises
 * FileSelected with its path, and entering the control raises ViewFocused. Right-clicking a PDF
 * adds a preview entry, and choosing that entry later is sent to CommonData as a preview request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LogicNP.FileViewControl;
using DevExpress.XtraEditors;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
	public class LocalFileSystemView : XtraUserControl, ILocalFileSystemView, IView
	{
		private LocalFileSystemPresenter m_presenter;
		/// <summary>
		/// ID of the preview item added to the last PDF context menu, compared against the chosen
		/// command in the select handler.
		/// </summary>
		private int m_previewMenuID;
		
		public event EventHandler<EventArgs> BeginEdit;
		public event EventHandler<EventArgs> EndEdit;
		public event EventHandler<EventArgs> ViewFocused;
		public event EventHandler<FileSysSelectedArgs> FileSelected;


		public LocalFileSystemView()
		{
			m_presenter = new LocalFileSystemPresenter( this );
			InitializeComponent();
			
			if( ilFileView != null )
			{
				// Reading Handle forces the file list's native window to be created now instead of
				// when the control is first shown.
				IntPtr dummy = this.ilFileView.Handle;
			}
		}


		public LocalFileSystemPresenter Presenter
		{
			get{ return m_presenter; }
		}

		private void LocalFileSystemView_Enter( object sender, EventArgs e )
		{
			if( ViewFocused != null )
			{
				ViewFocused( sender, e );
			}
		}

		private void ilFileView_ItemClick( object sender, FileViewEventArgs e )
		{
			if( FileSelected != null )
			{
				FileSelected( sender, new FileSysSelectedArgs( e.Item.Path ) );
			}
		}

		private void ilFileView_PopupContextMenu(object sender, PopupContextMenuEventArgs e)
		{
			//get selected file.
			FileViewItem selectedItem = this.ilFileView.FocusedItem;

			//there is no selected file. return.
			if( selectedItem == null )
				return;

			//only support PDF now.
			if( selectedItem.Path.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase) )
			{
				// A separator goes first so the preview entry stands apart from the shell's own
				// items; for example 'Report.PDF' qualifies because the extension check ignores
				// case.
				e.ShellMenu.AddItem( "" ).Separator = true;
				ShellMenuItem item = e.ShellMenu.AddItem( Resources.LFV_PreviewMenu );
				m_previewMenuID = item.ID;
			}
		}

		private void ilFileView_CustomContextMenuItemSelect(object sender, CustomContextMenuItemSelectEventArgs e)
		{
			if( m_previewMenuID == e.CmdId )
			{
				//preview file.
				CommonData.Instance().RaisePreviewFile( sender, new FileSysSelectedArgs( e.Item.Path ) );
			}
		}

		#region LocalFileSystemView

		private void LocalFileSystemView_Load(object sender, EventArgs e)
		{
			// The culture is set before the column captions are assigned, so the captions are the
			// last values written.
			ilFileView.StringResources.SetCulture( System.Globalization.CultureInfo.CurrentCulture );
			ilFileView.StringResources[ "STR_COLUMNNAME_NAME" ]         = Resources.FSV_NameCol;
			ilFileView.StringResources[ "STR_COLUMNNAME_SIZE" ]         = Resources.FSV_SizeCol;
			ilFileView.StringResources[ "STR_COLUMNNAME_TYPE" ]         = Resources.FSV_TypeCol;
			ilFileView.StringResources[ "STR_COLUMNNAME_DATEMODIFIED" ] = Resources.FSV_DateCol;
		}

		#endregion

		#region Code from derived template

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent never assigns components, hence the null check.
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		

		private void InitializeComponent()
		{
			this.fileViewSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.ilFolderTreeView = new ILFolderTreeView();
			this.ilFileView = new ILFileView();
			((System.ComponentModel.ISupportInitialize)(this.fileViewSplitContainer)).BeginInit();
			this.fileViewSplitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileViewSplitContainer
			// 
			this.fileViewSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileViewSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.fileViewSplitContainer.Name = "fileViewSplitContainer";
			this.fileViewSplitContainer.Panel1.Controls.Add(this.ilFolderTreeView);
			this.fileViewSplitContainer.Panel1.Text = "Panel1";
			this.fileViewSplitContainer.Panel2.Controls.Add(this.ilFileView);
			this.fileViewSplitContainer.Panel2.Text = "Panel2";
			this.fileViewSplitContainer.Size = new System.Drawing.Size(750, 385);
			this.fileViewSplitContainer.SplitterPosition = 206;
			this.fileViewSplitContainer.TabIndex = 0;
			this.fileViewSplitContainer.Text = "splitContainerControl1";
			// 
			// ilFolderTreeView
			// 
			this.ilFolderTreeView.BorderStyle = LogicNP.FolderViewControl.BorderStyles.NoBorder;
			this.ilFolderTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ilFolderTreeView.ExpandSelectedNode = true;
			this.ilFolderTreeView.FileView = this.ilFileView;
			this.ilFolderTreeView.Location = new System.Drawing.Point(0, 0);
			this.ilFolderTreeView.Name = "ilFolderTreeView";
			this.ilFolderTreeView.ShowHiddenObjects = false;
			this.ilFolderTreeView.ShowUIDialogs = false;
			this.ilFolderTreeView.Size = new System.Drawing.Size(202, 381);
			this.ilFolderTreeView.TabIndex = 0;
			// 
			// ilFileView
			// 
			this.ilFileView.BorderStyle = LogicNP.FileViewControl.BorderStyles.NoBorder;
			this.ilFileView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ilFileView.FullRowSelect = true;
			this.ilFileView.Location = new System.Drawing.Point(0, 0);
			this.ilFileView.Name = "ilFileView";
			this.ilFileView.ShowBackgroundMenu = false;
			this.ilFileView.ShowHiddenItems = false;
			this.ilFileView.Size = new System.Drawing.Size(534, 381);
			this.ilFileView.TabIndex = 0;
			this.ilFileView.ViewStyle = LogicNP.FileViewControl.ViewStyles.Details;
			this.ilFileView.CustomContextMenuItemSelect += new LogicNP.FileViewControl.CustomContextMenuItemSelectEventHandler(this.ilFileView_CustomContextMenuItemSelect);
			this.ilFileView.PopupContextMenu += new LogicNP.FileViewControl.PopupContextMenuEventHandler(this.ilFileView_PopupContextMenu);
			this.ilFileView.ItemClick += new LogicNP.FileViewControl.ItemClickEventHandler(this.ilFileView_ItemClick);
			// 
			// LocalFileSystemView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.fileViewSplitContainer);
			this.Name = "LocalFileSystemView";
			this.Size = new System.Drawing.Size(750, 385);
			this.Load += new System.EventHandler(this.LocalFileSystemView_Load);
			this.Enter += new System.EventHandler(this.LocalFileSystemView_Enter);
			((System.ComponentModel.ISupportInitialize)(this.fileViewSplitContainer)).EndInit();
			this.fileViewSplitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Code from derived template

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SplitContainerControl fileViewSplitContainer;
		private ILFolderTreeView ilFolderTreeView;
		private ILFileView ilFileView;

    }
}
