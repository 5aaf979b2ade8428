/*
 * A WinForms user control that shows option views in a two-level tree built from OptionTreeItem
 * lists, with each node's Tag holding its view. Before the selection moves, ValidateOption is
 * raised for the node being left, and a true Status cancels the move. After a node is selected,
 * OptionSelected is raised with that node's view. A node with children first fills its view with
 * links that select those children. The presenter is created when the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI
{
	public class OptionsTreeView : UserControl, IOptionsTreeView
	{
		private OptionsTreePresenter m_presenter;
		private string m_viewTitle;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelOptions;
		private System.Windows.Forms.TreeView OptionsTreeList;
		private System.Windows.Forms.ImageList treeImages;

		public event EventHandler<EventArgs> OptionSelected;
		public event EventHandler<StatusEventArgs> ValidateOption;

		public OptionsTreeView()
		{
			InitializeComponent();

			// Replaces the designer's default label text with the resource string.
			labelOptions.Text = Properties.Resources.OTV_CfgOptions;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<OptionTreeItem> Options
		{
			set
			{
				// Setting Options rebuilds the tree from scratch, and a null list leaves it empty.
				if (OptionsTreeList.Nodes != null && OptionsTreeList.Nodes.Count > 0) OptionsTreeList.Nodes.Clear();
				if (value == null) return;

				foreach (OptionTreeItem option in value)
				{
					if (option != null)
					{
						TreeNode node = new TreeNode(option.Name);
						node.Tag = option.View;
                        node.ImageIndex = (int)option.Image;
                        node.SelectedImageIndex = (int)option.Image;
						OptionsTreeList.Nodes.Add(node);
						// Only one level of children is added, and each child's text comes from
						// its view's ViewName rather than from the item's Name.
						foreach (OptionTreeItem childOption in option.SubItems)
						{
							TreeNode child = node.Nodes.Add(childOption.View.ViewName);
                            child.ImageIndex = (int)childOption.Image;
                            child.SelectedImageIndex = (int)childOption.Image;
							child.Tag = childOption.View;
						}
					}

				}
				// Selecting the first node raises BeforeSelect and AfterSelect, so loading a list
				// also reports the first view through OptionSelected.
				if (OptionsTreeList.Nodes.Count > 0) OptionsTreeList.SelectedNode = OptionsTreeList.Nodes[0];
				OptionsTreeList.ExpandAll();
			}
		}

		public string ViewTitle
		{
			set { m_viewTitle = value; }
		}

		private void OptionsTreeView_Load(object sender, EventArgs e)
		{
			m_presenter = new OptionsTreePresenter(this);
		}

		private void OptionsTreeList_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// A node with children turns its own view into a page of links, one per child, and
			// replaces any controls that view held.
			if (e.Node.Nodes.Count > 0)
			{
				Control ctlSelectedTreeNodeControl = e.Node.Tag as Control;
				ctlSelectedTreeNodeControl.Controls.Clear();
				for (int i = 0; i < e.Node.Nodes.Count; i++)
				{
					TreeNode node = e.Node.Nodes[i];
					LinkLabel link = new LinkLabel();
					link.AutoSize = true;
					link.Left = 50;
					// Links stack 40 pixels apart starting at 50, so the third child (i = 2) sits
					// at top 130.
					link.Top = 50 + i * 40;
					link.Text = node.Text;
					link.Tag = node;
					link.LinkClicked += new LinkLabelLinkClickedEventHandler(OnLinkClicked);
					ctlSelectedTreeNodeControl.Controls.Add(link);
				}
			}
			// The sender is the selected node's view, and the event args are null.
			if (OptionSelected != null) OptionSelected.Invoke(e.Node.Tag, null);
		}

		void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TreeNode node = (sender as LinkLabel).Tag as TreeNode;
			// Goes through the same BeforeSelect validation as a click in the tree.
			OptionsTreeList.SelectedNode = node;
		}

		private void OptionsTreeList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Skipped when nothing is selected yet, so the first selection is never validated; a
			// handler that sets Status to true keeps the current node selected.
			if (ValidateOption != null && OptionsTreeList.SelectedNode != null)
			{
				StatusEventArgs args = new StatusEventArgs();
				ValidateOption.Invoke(OptionsTreeList.SelectedNode.Tag, args);
				e.Cancel = args.Status;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsTreeView));
			this.labelOptions = new System.Windows.Forms.Label();
			this.OptionsTreeList = new System.Windows.Forms.TreeView();
			this.treeImages = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// labelOptions
			// 
			this.labelOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelOptions.Location = new System.Drawing.Point(0, 0);
			this.labelOptions.Name = "labelOptions";
			this.labelOptions.Size = new System.Drawing.Size(258, 22);
			this.labelOptions.TabIndex = 2;
			this.labelOptions.Text = "Wizard settings:";
			this.labelOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OptionsTreeList
			// 
			this.OptionsTreeList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.OptionsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OptionsTreeList.FullRowSelect = true;
			this.OptionsTreeList.HideSelection = false;
            this.OptionsTreeList.ImageIndex = 0;
            this.OptionsTreeList.ImageList = this.treeImages;
			this.OptionsTreeList.Location = new System.Drawing.Point(0, 22);
			this.OptionsTreeList.Name = "OptionsTreeList";
            this.OptionsTreeList.SelectedImageIndex = 0;
			this.OptionsTreeList.ShowLines = false;
			this.OptionsTreeList.Size = new System.Drawing.Size(258, 286);
			this.OptionsTreeList.TabIndex = 3;
			this.OptionsTreeList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OptionsTreeList_AfterSelect);
			this.OptionsTreeList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OptionsTreeList_BeforeSelect);
			// 
			// treeImages
			// 
            this.treeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImages.ImageStream")));
			this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.treeImages.Images.SetKeyName(0, "doc_16[1].png");
			this.treeImages.Images.SetKeyName(1, "document_xml_16[1].png");
			this.treeImages.Images.SetKeyName(2, "buyer_gp_16.png");
			this.treeImages.Images.SetKeyName(3, "folder_open_16[1].png");
			// 
			// OptionsTreeView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.OptionsTreeList);
			this.Controls.Add(this.labelOptions);
			this.Name = "OptionsTreeView";
			this.Size = new System.Drawing.Size(258, 308);
			this.Load += new System.EventHandler(this.OptionsTreeView_Load);
			this.ResumeLayout(false);

		}
		#endregion

	}

	/// <summary>
	/// One tree entry: a view, the icon shown beside it, a display name and child entries.
	/// </summary>
	public class OptionTreeItem
	{
		private IBaseOptionsView m_view;
		private OptionImage m_image;
		private string m_name;
		private List<OptionTreeItem> m_subViews = new List<OptionTreeItem>();

		/// <summary>
		/// Each value is an index into the control's image list and is cast to int when nodes are
		/// built, so the order must match images 0 to 3.
		/// </summary>
		public enum OptionImage
		{
			Setting = 0,
			XMLSetting = 1,
			EMailSetting = 2,
            SubFolder = 3
		}

        public OptionTreeItem(IBaseOptionsView view)
            : this(view, OptionImage.Setting)
        {
        }

        public OptionTreeItem(IBaseOptionsView view, OptionImage image)
        {
            m_view = view;
            m_image = image;
            // The name is taken once from the view, and a null view gives an empty name.
            m_name = view != null ? view.ViewName : string.Empty;
        }

		public IBaseOptionsView View
		{
			get { return m_view; }
			set { m_view = value; }
		}

		public OptionImage Image
		{
			get { return m_image; }
			set { m_image = value; }
		}

		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public List<OptionTreeItem> SubItems
		{
			get { return m_subViews; }
		}

		public void AddChild(OptionTreeItem option)
		{
			m_subViews.Add(option);
		}
	}
}
