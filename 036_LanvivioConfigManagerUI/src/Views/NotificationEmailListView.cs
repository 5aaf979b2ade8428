/*
 * A WinForms user control that lists notification contacts in a read-only grid, with name and
 * email boxes and Add, Remove and Update buttons below it. The control does not change the list
 * itself. Each button raises AddUser, DeleteUser or UpdateUser with a fresh StatusEventArgs, and
 * any message the handler leaves in it is shown as an error beside the email box. The presenter is
 * created on Load, not in the constructor, and gets this view and the main presenter. The
 * m_editingList flag stops grid selection changes fired during those operations from overwriting
 * the edit boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class NotificationEmailListView : UserControl, INotificationEmailListView
    {
        public event EventHandler<StatusEventArgs> AddUser;
        public event EventHandler<StatusEventArgs> UpdateUser;
        public event EventHandler<StatusEventArgs> DeleteUser;

        private NotificationEmailListPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;

        /// <summary>
        /// Contact last picked in the grid. It stays set when the selection drops to zero rows, and
        /// only ClearEditFields resets it, so Update and Remove stay usable until then.
        /// </summary>
        private NotificationContact     m_curSelContact = null;
        private bool m_changed = false;
        /// <summary>
        /// Set by any email text change after a selection or reset; while true, Update and Remove
        /// are disabled.
        /// </summary>
        private bool m_emailChanged = false;
        /// <summary>
        /// While true, NotificationListGridView_SelectionChanged returns at once.
        /// </summary>
        private bool m_editingList= false;
        /// <summary>
        /// Set only at the end of Load, so UpdateUIForIAMSwitch does nothing before the control has
        /// loaded.
        /// </summary>
        public bool IsLoaded = false;

        private IContainer components;
        private Label TitleLabel;
        private Label NameLabel;
        private Label EmailLabel;
        private TextBox NameTextBox;
        private TextBox EmailTextBox;
        private Button btnAdd;
        private ContextMenuStrip NotificationListContextMenu;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ErrorProvider OptionsErrorProvider;
        private Button btnUpdate;
        private Button btnRemove;
        private CheckBox checkPasswordNotify;
        private DataGridViewTextBoxColumn datacolContactName;
        private DataGridViewTextBoxColumn datacolEMail;
        private DataGridViewCheckBoxColumn datacolPasswordNotify;
        private DataGridView NotificationListGridView;
        private BindingSource notificationListBindingSource;

        public NotificationEmailListView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();

            TitleLabel.Text = Properties.Resources.NLV_Title;

            NameLabel.Text = Properties.Resources.NLV_Name;
            EmailLabel.Text = Properties.Resources.NLV_Email;

            btnAdd.Text = Properties.Resources.NLV_Add;
            btnRemove.Text = Properties.Resources.NLV_Remove;
            btnUpdate.Text = Properties.Resources.NLV_Update;

            checkPasswordNotify.Text = Properties.Resources.NLV_PasswordNotifyCheck;

            datacolContactName.HeaderText = Properties.Resources.NLV_ContactCol;
            datacolEMail.HeaderText = Properties.Resources.NLV_EmailCol;
            datacolPasswordNotify.HeaderText = Properties.Resources.NLV_PassowrdNotifyCol;
            // The password-notification column and checkbox start hidden, and UpdateUIForIAMSwitch
            // hides them again.
            datacolPasswordNotify.Visible = false;
            checkPasswordNotify.Visible = false;

        }

        private void NotificationEmailListView_Load(object sender, EventArgs e)
        {
            // Presenter returns null until this has run.
            m_presenter = new NotificationEmailListPresenter(this,m_mainPresenter);
            ClearEditFields();
            IsLoaded = true;
        }

        public void UpdateUIForIAMSwitch()
        {
            if (IsLoaded)
            {
                datacolPasswordNotify.Visible = false;
                checkPasswordNotify.Visible = false;
            }
        }

        #region ConfigView Implementation


        public string ViewName
        {
            get
            {
                return Properties.Resources.EMailNotificationList;
            }
        }



        public BaseConfigPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }



        public string ValidationErrors
        {
            get 
            {
                // Only the email box carries errors here; GetError returns an empty string when
                // none is set.
                return OptionsErrorProvider.GetError(this.EmailTextBox);
            }
        }


        #endregion

        #region BaseOptionsView Implentation

        public List<NotificationContact>     SetNotificationList
        { 
            set
            {
                // Assigning the list directly replaces the BindingSource that InitializeComponent
                // bound to the grid.
                NotificationListGridView.DataSource = value;
            }
        }

        public NotificationContact    CurrentSelectedUser
        { 
            get
            {
                // Needs a current row; gives null when the bound item is not a
                // NotificationContact.
                return NotificationListGridView.CurrentRow.DataBoundItem as NotificationContact;
            }
        }


        public NotificationContact     CurrentEditUser
        { 
            get
            {
                // Builds a new contact from the text boxes on each read, passing false as the
                // third argument whatever checkPasswordNotify shows.
                return new NotificationContact(NameTextBox.Text,EmailTextBox.Text,false);
            }
        }


        /// <summary>
        /// Clearing the boxes fires their TextChanged handlers, which set m_changed and
        /// m_emailChanged; the flags are reset after the clears so the reset itself does not count
        /// as an edit.
        /// </summary>
        public void ClearEditFields()
        {
            NotificationListGridView.ClearSelection();
            NameTextBox.Text = string.Empty;
            EmailTextBox.Text = string.Empty;
            m_curSelContact = null;
            m_changed = false;
            m_emailChanged = false;

            OptionsErrorProvider.Clear();
            enableButtons();
        }


        public bool AskMessage (string msg, string title)
        {
            CustomMessageBox dlg = new CustomMessageBox(title, msg , 
                    MessageIcon.Question, Lanvivio.ConfigManagerUI.Properties.Resources.CMB_YesBtn, Lanvivio.ConfigManagerUI.Properties.Resources.CMB_NoBtn, true);

            // True only when the dialog closes with DialogResult.OK.
            return dlg.ShowDialog(this) == DialogResult.OK;
        }
        #endregion

        #region Events

       private void AddButton_Click(object sender, EventArgs e)
       {
           // The flag is held through the handler, so grid selection changes raised while the list
           // is rebuilt do not refill the edit boxes.
           m_editingList = true;
           if (AddUser != null)
           {
               StatusEventArgs args = new StatusEventArgs();

               AddUser(sender, args);

               // An empty or null message clears any error icon left by an earlier attempt.
               OptionsErrorProvider.SetError(this.EmailTextBox, args.Message);
           }
           m_editingList = false;
       }

       private void btnRemove_Click(object sender, EventArgs e)
       {
           if (DeleteUser != null)
           {
               m_editingList = true;

               StatusEventArgs args = new StatusEventArgs();

               // The context menu's Delete item is wired to this same handler.
               DeleteUser(sender, args);

               OptionsErrorProvider.SetError(this.EmailTextBox, args.Message);
               m_editingList = false;

           }

       }


       public event EventHandler InvalidSettings;

       private void btnUpdate_Click(object sender, EventArgs e)
       {
           if (UpdateUser != null)
           {
               m_editingList = true;

               StatusEventArgs args = new StatusEventArgs();

               UpdateUser(sender, args);

               OptionsErrorProvider.SetError(this.EmailTextBox, args.Message);
               m_editingList = false;

           }
       }

       private void NotificationListGridView_SelectionChanged(object sender, EventArgs e)
       {
           if (m_editingList)
               return;

           DataGridViewSelectedRowCollection selRows = NotificationListGridView.SelectedRows;

           // MultiSelect is off, so the count is 0 or 1; on 0 the previous contact and the box
           // contents are kept.
           if (selRows.Count == 1)
           {
               m_curSelContact = selRows[0].DataBoundItem as NotificationContact;
           }

          if (m_curSelContact != null)
           {

               // These assignments fire the TextChanged handlers, so the flags are reset
               // afterwards to mark the boxes as unedited.
               NameTextBox.Text = m_curSelContact.ContactName;
               EmailTextBox.Text = m_curSelContact.Email;
               m_changed = false;
               m_emailChanged = false;
               enableButtons();
           }
       }

       private void Property_Changed(object sender, EventArgs e)
       {
           m_changed = true;
           enableButtons();
       }

       private void EmailTextBox_TextChanged(object sender, EventArgs e)
       {

           m_emailChanged = true;
           enableButtons();
       }

        /// <summary>
        /// Add needs both boxes non-empty: name "A" with an empty email leaves it disabled. Update
        /// and Remove need a selected contact whose email has not been edited since selection;
        /// editing only the name leaves them enabled.
        /// </summary>
        private void enableButtons()
        {
            btnAdd.Enabled = NameTextBox.Text.Length > 0 && EmailTextBox.Text.Length > 0 ;

            if (m_curSelContact == null)
            {
                btnRemove.Enabled = false;
                btnUpdate.Enabled = false;
                return;
            }

            btnUpdate.Enabled = !m_emailChanged;
            btnRemove.Enabled = !m_emailChanged;

        }

        #endregion

        private void NotificationListContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Delete is enabled only when the grid has a current row bound to an item.
            if (NotificationListGridView.CurrentRow == null || NotificationListGridView.CurrentRow.DataBoundItem == null)
            {
                deleteToolStripMenuItem.Enabled = false;
            }
            else
            {
                deleteToolStripMenuItem.Enabled = true;
            }
        }

        private void NotificationEmailListView_Enter(object sender, EventArgs e)
        {
            // Each time focus enters the control, the edit boxes are reset; the flag keeps the
            // ClearSelection inside ClearEditFields from refilling them.
            m_editingList = true;
            ClearEditFields();
            m_editingList = false;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid does not generate columns itself. Its three columns bind by property name to
        /// ContactName, Email and PasswordNotification, and the grid is read-only with single
        /// full-row selection. The text boxes, checkbox, buttons, context menu, Load and Enter are
        /// wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.TitleLabel = new Label();
            this.NameLabel = new Label();
            this.EmailLabel = new Label();
            this.NameTextBox = new TextBox();
            this.EmailTextBox = new TextBox();
            this.btnAdd = new Button();
            this.NotificationListContextMenu = new ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new ToolStripMenuItem();
            this.OptionsErrorProvider = new ErrorProvider(this.components);
            this.btnRemove = new Button();
            this.btnUpdate = new Button();
            this.checkPasswordNotify = new CheckBox();
            this.NotificationListGridView = new DataGridView();
            this.datacolContactName = new DataGridViewTextBoxColumn();
            this.datacolEMail = new DataGridViewTextBoxColumn();
            this.datacolPasswordNotify = new DataGridViewCheckBoxColumn();
            this.notificationListBindingSource = new BindingSource(this.components);
            this.NotificationListContextMenu.SuspendLayout();
            ((ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.NotificationListGridView)).BeginInit();
            ((ISupportInitialize)(this.notificationListBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = Color.FromArgb(248, 248, 248);
            this.TitleLabel.BorderStyle = BorderStyle.FixedSingle;
            this.TitleLabel.Dock = DockStyle.Top;
            this.TitleLabel.FlatStyle = FlatStyle.Flat;
            this.TitleLabel.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.Location = new Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(609, 37);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new Point(20, 355);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new Size(36, 16);
            this.NameLabel.TabIndex = 2;
            this.NameLabel.Text = "name";
            // 
            // EmailLabel
            // 
            this.EmailLabel.AutoSize = true;
            this.EmailLabel.Location = new Point(20, 393);
            this.EmailLabel.Name = "EmailLabel";
            this.EmailLabel.Size = new Size(36, 16);
            this.EmailLabel.TabIndex = 4;
            this.EmailLabel.Text = "email";
            // 
            // NameTextBox
            // 
            this.NameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.NameTextBox.Location = new Point(92, 353);
            this.NameTextBox.Name = "NameTextBox";
            this.NameTextBox.Size = new Size(360, 22);
            this.NameTextBox.TabIndex = 3;
            this.NameTextBox.TextChanged += new EventHandler(this.Property_Changed);
            // 
            // EmailTextBox
            // 
            this.EmailTextBox.AcceptsReturn = true;
            this.EmailTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.EmailTextBox.Location = new Point(92, 391);
            this.EmailTextBox.Name = "EmailTextBox";
            this.EmailTextBox.Size = new Size(360, 22);
            this.EmailTextBox.TabIndex = 5;
            this.EmailTextBox.TextChanged += new EventHandler(this.EmailTextBox_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.FlatAppearance.BorderColor = Color.FromArgb(0, 102, 180);
            this.btnAdd.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 236, 255);
            this.btnAdd.FlatAppearance.MouseOverBackColor = Color.FromArgb(231, 245, 255);
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = Color.FromArgb(0, 102, 180);
            this.btnAdd.Location = new Point(92, 459);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(76, 29);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.AddButton_Click);
            // 
            // NotificationListContextMenu
            // 
            this.NotificationListContextMenu.Items.AddRange(new ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.NotificationListContextMenu.Name = "NotificationListContextMenu";
            this.NotificationListContextMenu.Size = new Size(108, 26);
            this.NotificationListContextMenu.Opening += new CancelEventHandler(this.NotificationListContextMenu_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new Size(107, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new EventHandler(this.btnRemove_Click);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.FlatAppearance.BorderColor = Color.FromArgb(0, 102, 180);
            this.btnRemove.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 236, 255);
            this.btnRemove.FlatAppearance.MouseOverBackColor = Color.FromArgb(231, 245, 255);
            this.btnRemove.FlatStyle = FlatStyle.Flat;
            this.btnRemove.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnRemove.ForeColor = Color.FromArgb(0, 102, 180);
            this.btnRemove.Location = new Point(176, 459);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(76, 29);
            this.btnRemove.TabIndex = 8;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Enabled = false;
            this.btnUpdate.FlatAppearance.BorderColor = Color.FromArgb(0, 102, 180);
            this.btnUpdate.FlatAppearance.MouseDownBackColor = Color.FromArgb(211, 236, 255);
            this.btnUpdate.FlatAppearance.MouseOverBackColor = Color.FromArgb(231, 245, 255);
            this.btnUpdate.FlatStyle = FlatStyle.Flat;
            this.btnUpdate.Font = new Font("Barlow", 9.749999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.ForeColor = Color.FromArgb(0, 102, 180);
            this.btnUpdate.Location = new Point(259, 459);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(76, 29);
            this.btnUpdate.TabIndex = 9;
            this.btnUpdate.Text = "&Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // checkPasswordNotify
            // 
            this.checkPasswordNotify.AutoSize = true;
            this.checkPasswordNotify.Location = new Point(92, 423);
            this.checkPasswordNotify.Name = "checkPasswordNotify";
            this.checkPasswordNotify.Size = new Size(226, 20);
            this.checkPasswordNotify.TabIndex = 6;
            this.checkPasswordNotify.Text = "Receive password change notifications";
            this.checkPasswordNotify.UseVisualStyleBackColor = true;
            this.checkPasswordNotify.CheckedChanged += new EventHandler(this.Property_Changed);
            // 
            // NotificationListGridView
            // 
            this.NotificationListGridView.AllowDrop = true;
            this.NotificationListGridView.AllowUserToAddRows = false;
            this.NotificationListGridView.AllowUserToDeleteRows = false;
            this.NotificationListGridView.AutoGenerateColumns = false;
            this.NotificationListGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.NotificationListGridView.BackgroundColor = Color.White;
            this.NotificationListGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NotificationListGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.datacolContactName,
            this.datacolEMail,
            this.datacolPasswordNotify});
            this.NotificationListGridView.ContextMenuStrip = this.NotificationListContextMenu;
            this.NotificationListGridView.DataSource = this.notificationListBindingSource;
            this.NotificationListGridView.GridColor = Color.Black;
            this.NotificationListGridView.Location = new Point(22, 63);
            this.NotificationListGridView.MultiSelect = false;
            this.NotificationListGridView.Name = "NotificationListGridView";
            this.NotificationListGridView.ReadOnly = true;
            this.NotificationListGridView.RowHeadersVisible = false;
            this.NotificationListGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.NotificationListGridView.Size = new Size(563, 274);
            this.NotificationListGridView.TabIndex = 10;
            this.NotificationListGridView.SelectionChanged += new EventHandler(this.NotificationListGridView_SelectionChanged);
            // 
            // datacolContactName
            // 
            this.datacolContactName.DataPropertyName = "ContactName";
            this.datacolContactName.HeaderText = "ContactName";
            this.datacolContactName.Name = "datacolContactName";
            this.datacolContactName.ReadOnly = true;
            // 
            // datacolEMail
            // 
            this.datacolEMail.DataPropertyName = "Email";
            this.datacolEMail.HeaderText = "Email";
            this.datacolEMail.Name = "datacolEMail";
            this.datacolEMail.ReadOnly = true;
            // 
            // datacolPasswordNotify
            // 
            this.datacolPasswordNotify.DataPropertyName = "PasswordNotification";
            this.datacolPasswordNotify.HeaderText = "PasswordNotification";
            this.datacolPasswordNotify.Name = "datacolPasswordNotify";
            this.datacolPasswordNotify.ReadOnly = true;
            // 
            // notificationListBindingSource
            // 
            this.notificationListBindingSource.DataSource = typeof(NotificationContact);
            // 
            // NotificationEmailListView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.NotificationListGridView);
            this.Controls.Add(this.checkPasswordNotify);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.EmailTextBox);
            this.Controls.Add(this.EmailLabel);
            this.Controls.Add(this.NameTextBox);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.btnAdd);
            this.Font = new Font("Barlow", 8.999999F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "NotificationEmailListView";
            this.Size = new Size(609, 505);
            this.Load += new EventHandler(this.NotificationEmailListView_Load);
            this.Enter += new EventHandler(this.NotificationEmailListView_Enter);
            this.NotificationListContextMenu.ResumeLayout(false);
            ((ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((ISupportInitialize)(this.NotificationListGridView)).EndInit();
            ((ISupportInitialize)(this.notificationListBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
