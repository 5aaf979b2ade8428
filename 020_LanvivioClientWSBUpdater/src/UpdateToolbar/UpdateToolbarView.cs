/*
 * A row of five buttons whose click handlers only re-raise the matching interface events: Submit
 * raises AddJobToQueue, HoldChanges raises RemoveJobFromQueue, Cancel raises StopJob, Delete
 * raises RemoveJob and OpenLog raises OpenLog. The presenter created in the constructor subscribes
 * to those events and sets each button's Enabled state through the write-only Enable properties,
 * so the view keeps no job state of its own.
 */
namespace Lanvivio.Client.WSBUpdater.UpdateToolbar
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Buttons that act on the job selected in the update queue.
    /// </summary>
    public class UpdateToolbarView : XtraUserControl, IUpdateToolbarView
    {
        private readonly UpdateToolbarPresenter m_presenter;

        private DevExpress.XtraEditors.SimpleButton btnSubmit;
        private DevExpress.XtraEditors.SimpleButton btnHoldChanges;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnOpenLog;

        public UpdateToolbarView()
        {
            this.InitializeComponent();
            this.btnSubmit.Text = Properties.Resources.UTV_Submit;
            this.btnHoldChanges.Text = Properties.Resources.UTV_HoldChanges;
            this.btnCancel.Text = Properties.Resources.UTV_Cancel;
            this.btnDelete.Text = Properties.Resources.UTV_Delete;
            this.btnOpenLog.Text = Properties.Resources.UTV_OpenLog;
            // Created last, after the buttons exist and have their texts, because the presenter's
            // constructor subscribes to this view's events and at once sets the Enable properties,
            // which write to the buttons.
            this.m_presenter = new UpdateToolbarPresenter(this);
        }

        public event EventHandler<EventArgs> AddJobToQueue;

        public event EventHandler<EventArgs> StopJob;

        public event EventHandler<EventArgs> RemoveJob;

        public event EventHandler<EventArgs> OpenLog;

        public event EventHandler<EventArgs> RemoveJobFromQueue;

        /// <summary>
        /// Callers reach OnWorkspaceSelected through this property to pass the selected job to the
        /// toolbar.
        /// </summary>
        public UpdateToolbarPresenter Presenter
        {
            get { return this.m_presenter; }
        }

        public bool EnableAddToQueueBtn
        {
            set { this.btnSubmit.Enabled = value; }
        }

        public bool EnableRemoveFromQueueBtn
        {
            set { this.btnHoldChanges.Enabled = value; }
        }

        public bool EnableStopBtn
        {
            set { this.btnCancel.Enabled = value; }
        }

        public bool EnableRemoveBtn
        {
            set { this.btnDelete.Enabled = value; }
        }

        public bool EnableOpenLogBtn
        {
            set { this.btnOpenLog.Enabled = value; }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing. The event is raised with the view as
            // sender, not the button.
            if (this.AddJobToQueue != null)
            {
                this.AddJobToQueue(this, e);
            }
        }

        private void btnHoldChanges_Click(object sender, EventArgs e)
        {
            if (this.RemoveJobFromQueue != null)
            {
                this.RemoveJobFromQueue(this, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.StopJob != null)
            {
                this.StopJob(this, e);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.RemoveJob != null)
            {
                this.RemoveJob(this, e);
            }
        }

        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            if (this.OpenLog != null)
            {
                this.OpenLog(this, e);
            }
        }

        private void InitializeComponent()
        {
            this.btnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.btnHoldChanges = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenLog = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(8, 8);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnSubmit.TabIndex = 0;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnHoldChanges
            // 
            this.btnHoldChanges.Location = new System.Drawing.Point(104, 8);
            this.btnHoldChanges.Name = "btnHoldChanges";
            this.btnHoldChanges.Size = new System.Drawing.Size(90, 23);
            this.btnHoldChanges.TabIndex = 1;
            this.btnHoldChanges.Click += new EventHandler(this.btnHoldChanges_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(200, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(296, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnOpenLog
            // 
            this.btnOpenLog.Location = new System.Drawing.Point(392, 8);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size(90, 23);
            this.btnOpenLog.TabIndex = 4;
            this.btnOpenLog.Click += new EventHandler(this.btnOpenLog_Click);
            // 
            // UpdateToolbarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnHoldChanges);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOpenLog);
            this.Name = "UpdateToolbarView";
            this.Size = new System.Drawing.Size(712, 42);
            this.ResumeLayout(false);
        }
    }
}
