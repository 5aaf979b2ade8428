/*
 * Composes the updater queue screen from a toolbar, a workspace list and a details pane. It
 * exposes their presenters through the view interface so one queue presenter can connect them.
 */
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBUpdater.UpdateDetails;
using Lanvivio.Client.WSBUpdater.UpdateToolbar;
using Lanvivio.Client.WSBUpdater.UpdateWorkspace;
using Lanvivio.Common.BusinessObject.Interface;
using DevExpress.XtraEditors;

namespace Lanvivio.Client.WSBUpdater
{
    public class WSBUpdateQueueView : XtraUserControl, IWSBUpdateQueueView
    {
        /// <summary>
        /// Created once in the constructor and exposed through Presenter, which the form reads.
        /// </summary>
        readonly WSBUpdateQueuePresenter m_presenter;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelToolbar;
        private DevExpress.XtraEditors.PanelControl panelWorkspaceList;
        private DevExpress.XtraEditors.PanelControl panelWorkspaceDetails;
        private UpdateWorkspaceView updateWorkspaces;
        private UpdateDetailsView updateDetails;
        private UpdateToolbarView updateToolbar;

        public WSBUpdateQueueView()
        {
            InitializeComponent();
            // Order matters: the presenter subscribes to the child views' presenters, which exist
            // only once InitializeComponent has created the child controls.
            m_presenter = new WSBUpdateQueuePresenter(this);
        }

        public WSBUpdateQueuePresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        /// <summary>
        /// Each of these forwards to the presenter held by the child control; the form closes and
        /// flags these same instances.
        /// </summary>
        public UpdateWorkspacePresenter WorkspacePresenter
        {
            get
            { 
                return updateWorkspaces.Presenter;
            }
        }

        public UpdateDetailsPresenter DetailsPresenter
        {
            get
            {
                return updateDetails.Presenter;
            }
        }
        public UpdateToolbarPresenter ToolbarPresenter
        {
            get 
            { 
                return updateToolbar.Presenter;
            }
        }

        /// <summary>
        /// Always null; this view has no permission pane.
        /// </summary>
        public UpdatePermission.UpdatePermissionPresenter PersmissionPresenter { get { return null; } }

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
            this.panelToolbar = new DevExpress.XtraEditors.PanelControl();
            this.updateToolbar = new Lanvivio.Client.WSBUpdater.UpdateToolbar.UpdateToolbarView();
            this.panelWorkspaceList = new DevExpress.XtraEditors.PanelControl();
            this.updateWorkspaces = new Lanvivio.Client.WSBUpdater.UpdateWorkspace.UpdateWorkspaceView();
            this.panelWorkspaceDetails = new DevExpress.XtraEditors.PanelControl();
            this.updateDetails = new Lanvivio.Client.WSBUpdater.UpdateDetails.UpdateDetailsView();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolbar)).BeginInit();
            this.panelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkspaceList)).BeginInit();
            this.panelWorkspaceList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkspaceDetails)).BeginInit();
            this.panelWorkspaceDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelToolbar
            // 
            this.panelToolbar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolbar.Controls.Add(this.updateToolbar);
            this.panelToolbar.Dock = DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Size = new System.Drawing.Size(712, 42);
            this.panelToolbar.TabIndex = 0;
            // 
            // updateToolbar
            // 
            this.updateToolbar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.updateToolbar.Dock = DockStyle.Fill;
            this.updateToolbar.Location = new System.Drawing.Point(0, 0);
            this.updateToolbar.Name = "updateToolbar";
            this.updateToolbar.Size = new System.Drawing.Size(712, 42);
            this.updateToolbar.TabIndex = 0;
            // 
            // panelWorkspaceList
            // 
            this.panelWorkspaceList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWorkspaceList.Controls.Add(this.updateWorkspaces);
            this.panelWorkspaceList.Dock = DockStyle.Top;
            this.panelWorkspaceList.Location = new System.Drawing.Point(0, 42);
            this.panelWorkspaceList.Name = "panelWorkspaceList";
            this.panelWorkspaceList.Size = new System.Drawing.Size(712, 161);
            this.panelWorkspaceList.TabIndex = 1;
            // 
            // updateWorkspaces
            // 
            this.updateWorkspaces.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.updateWorkspaces.Dock = DockStyle.Fill;
            this.updateWorkspaces.Location = new System.Drawing.Point(0, 0);
            this.updateWorkspaces.Name = "updateWorkspaces";
            this.updateWorkspaces.Size = new System.Drawing.Size(712, 161);
            this.updateWorkspaces.TabIndex = 0;
            // 
            // panelWorkspaceDetails
            // 
            this.panelWorkspaceDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelWorkspaceDetails.Controls.Add(this.updateDetails);
            this.panelWorkspaceDetails.Dock = DockStyle.Fill;
            this.panelWorkspaceDetails.Location = new System.Drawing.Point(0, 203);
            this.panelWorkspaceDetails.Name = "panelWorkspaceDetails";
            this.panelWorkspaceDetails.Size = new System.Drawing.Size(712, 482);
            this.panelWorkspaceDetails.TabIndex = 3;
            // 
            // updateDetails
            // 
            this.updateDetails.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.updateDetails.Appearance.Options.UseBackColor = true;
            this.updateDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.updateDetails.Dock = DockStyle.Fill;
            this.updateDetails.Location = new System.Drawing.Point(0, 0);
            this.updateDetails.Name = "updateDetails";
            this.updateDetails.Size = new System.Drawing.Size(712, 482);
            this.updateDetails.TabIndex = 0;
            // 
            // WSBUpdateQueueView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panelWorkspaceDetails);
            this.Controls.Add(this.panelWorkspaceList);
            this.Controls.Add(this.panelToolbar);
            this.Name = "WSBUpdateQueueView";
            this.Size = new System.Drawing.Size(712, 685);
            ((System.ComponentModel.ISupportInitialize)(this.panelToolbar)).EndInit();
            this.panelToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkspaceList)).EndInit();
            this.panelWorkspaceList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelWorkspaceDetails)).EndInit();
            this.panelWorkspaceDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
