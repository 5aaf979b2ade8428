/*
 * OptionTreeItem describes one options page: its view, an icon index, a display name and its child
 * items. OptionsTreeView turns a list of these into WinForms tree nodes whose Tag holds the view.
 * It raises ValidateOption before the selection changes, so a handler can cancel leaving the
 * current page, and OptionSelected after the change, passing the new view. Selecting a node that
 * has children fills that node's view control with one link per child, and clicking a link selects
 * that child.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common.Utilities;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.ConfigManagerUI
{
    public class OptionTreeItem
    {
        /// <summary>
        /// Values are cast to int and used as image indexes, so their order must match the
        /// treeImages keys 0 to 3 set in InitializeComponent.
        /// </summary>
        public enum OptionImage
        {
            Setting,
            XMLSetting,
            EMailSetting,
            SubFolder
        }

        IBaseOptionsView m_view;
        OptionImage m_image;
        string m_name;
        private List<OptionTreeItem> m_subViews = new List<OptionTreeItem>();


        public OptionTreeItem(IBaseOptionsView view)
            : this(view, OptionImage.Setting)
        {
        }

        public OptionTreeItem(IBaseOptionsView view, OptionImage image)
        {
            m_view = view;
            m_image = image;
            // The name is taken from ViewName once, here; assigning View later does not update
            // Name.
            m_name = (view != null) ? view.ViewName : string.Empty;
        }

        public IBaseOptionsView View
        {
            get { return m_view; }
            set {m_view = value;}
        }

        public OptionImage Image
        {
            get {return m_image; }
            set {m_image = value;}
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Returns the live list with no setter; AddChild appends to it.
        /// </summary>
        public List<OptionTreeItem> SubItems
        {
            get { return m_subViews; }
        }

        public void AddChild(OptionTreeItem option)
        {
            m_subViews.Add(option);
        }
    }

    public class OptionsTreeView : UserControl, IOptionsTreeView
    {
        OptionsTreePresenter m_presenter;
        string m_viewTitle;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelOptions;
        private System.Windows.Forms.TreeView OptionsTreeList;
        private System.Windows.Forms.ImageList treeImages;

        public event System.EventHandler<System.EventArgs> OptionSelected;
        public event System.EventHandler<StatusEventArgs> ValidateOption;
        #region IOptionsTreeView Members

        public OptionsTreeView()
        {
            InitializeComponent();
            labelOptions.Text = Lanvivio.ConfigManagerUI.Properties.Resources.OTV_CfgOptions;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<OptionTreeItem> Options
        {
            set
            {
                // Existing nodes are cleared first, so each assignment replaces the whole tree
                // instead of adding to it.
                if (this.OptionsTreeList.Nodes != null && this.OptionsTreeList.Nodes.Count > 0)
                {
                    this.OptionsTreeList.Nodes.Clear();
                }

                // Assigning null leaves the tree empty and selects nothing.
                if (value == null)
                {
                    return;
                }

                foreach (OptionTreeItem item in value)
                {
                    if (item != null)
                    {
                        TreeNode node = new TreeNode(item.Name);
                        node.Tag = item.View;
                        node.ImageIndex = (int)item.Image;
                        node.SelectedImageIndex = (int)item.Image;
                        this.OptionsTreeList.Nodes.Add(node);
                        foreach (OptionTreeItem subItem in item.SubItems)
                        {
                            // Child nodes take their text from subItem.View.ViewName, not from
                            // subItem.Name, so every child needs a non-null View. Only one level
                            // of children is rendered.
                            TreeNode subNode = node.Nodes.Add(subItem.View.ViewName);
                            subNode.ImageIndex = (int)subItem.Image;
                            subNode.SelectedImageIndex = (int)subItem.Image;
                            subNode.Tag = subItem.View;
                        }
                    }
                }

                // Selecting the first node raises BeforeSelect and AfterSelect, which shows the
                // first page. Indexing Nodes[0] requires the list to hold at least one non-null
                // item.
                this.OptionsTreeList.SelectedNode = this.OptionsTreeList.Nodes[0];
                this.OptionsTreeList.ExpandAll();
            }
        }

        
        public string ViewTitle
        {
            set
            {
                m_viewTitle = value;
            }
        }

        #endregion

        /// <summary>
        /// The presenter is created on Load rather than in the constructor, so it only exists once
        /// the control has loaded.
        /// </summary>
        private void OptionsTreeView_Load(object sender, System.EventArgs e)
        {
            m_presenter = new OptionsTreePresenter(this);
        }


        private void OptionsTreeList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Runs only for parent nodes, whose Tag must be a Control. The control's existing
            // children are cleared and replaced by the links. Links are stacked 40 pixels apart,
            // so the third child (i = 2) sits at Top 130.
            if (e.Node.Nodes.Count > 0)
            {
                Control control = e.Node.Tag as Control;
                control.Controls.Clear();
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    TreeNode subNode = e.Node.Nodes[i];
                    LinkLabel labelLink = new LinkLabel();
                    labelLink.AutoSize = true;
                    labelLink.Left = 50;
                    labelLink.Top = 50 + i * 40;
                    labelLink.Text = subNode.Text;
                    labelLink.Tag = subNode;
                    labelLink.LinkClicked += OnLinkClicked;
                    control.Controls.Add(labelLink);
                }
            }

            if (OptionSelected != null)
            {
                // The sender is the selected node's view, taken from its Tag, and the event args
                // are null.
                OptionSelected(e.Node.Tag, null);
            }
        }

        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clicking a link selects the child node it is tagged with, so validation and page
            // display run exactly as they would for a click in the tree.
            TreeNode sub = (sender as LinkLabel).Tag as TreeNode;
            OptionsTreeList.SelectedNode = sub;
        }

        private void OptionsTreeList_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Validation runs against the node being left (the current SelectedNode), not the
            // target e.Node. If there is no handler or no selection, the change is allowed.
            if (ValidateOption != null && OptionsTreeList.SelectedNode != null)
            {
                StatusEventArgs eargs = new StatusEventArgs();
                ValidateOption(OptionsTreeList.SelectedNode.Tag, eargs);
                // A Status of true cancels the selection change.
                e.Cancel = eargs.Status;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanvivio.ConfigManagerUI.OptionsTreeView));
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
}
