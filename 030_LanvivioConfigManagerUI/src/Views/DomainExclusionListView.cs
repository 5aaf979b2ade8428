/*
 * Lets the user add and remove excluded e-mail domains, passing each change to its presenter
 * through events. A click stores the domain in CurrentDomain and raises AddDomain or RemoveDomain
 * with a StatusEventArgs that starts out accepted. It then reads back Status and Message and shows
 * the message on an error provider beside the text box; ValidationErrors reads that same message.
 * The list comes back through ExcludedDomains. Add is enabled only while the box holds text,
 * Remove only while entries are selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// E-mail domains left out of processing. Add takes the typed domain, Remove each selected
    /// domain; the presenter changes the option at once and hands the list back.
    /// </summary>
    public class DomainExclusionListView : UserControl, IDomainExclusionListView
    {
        /// <summary>
        /// Created only in the Load handler, so Presenter returns null until the control has
        /// loaded.
        /// </summary>
        DomainExclusionListPresenter m_presenter;
        /// <summary>
        /// Only handed to the page presenter when the control loads.
        /// </summary>
        MainOptionsPresenter m_mainPresenter;

        /// <summary>
        /// The domain the event being raised is about: the typed text for Add, one selected entry
        /// for Remove.
        /// </summary>
        string m_currentDomain = string.Empty;

        private IContainer components = null;
        private Label TitleLabel;
        private Label DomainLabel;
        private TextBox DomainTextBox;
        private Button AddButton;
        private Label ExcludeDomainsLabel;
        private ListBox ExcludedDomainsListBox;
        private Button RemoveButton;
        private ErrorProvider OptionsErrorProvider;

        public event EventHandler<StatusEventArgs> AddDomain;
        public event EventHandler<StatusEventArgs> RemoveDomain;
        public event EventHandler InvalidSettings;

        public DomainExclusionListView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.DELV_Title;
            DomainLabel.Text = Resources.DELV_Domain;
            AddButton.Text = Resources.DELV_Add;
            ExcludeDomainsLabel.Text = Resources.DELV_ExcludeDomains;
            RemoveButton.Text = Resources.DELV_Remove;
        }

        /// <summary>
        /// Event handlers read this to learn which domain the current event concerns; it keeps the
        /// last value after the event.
        /// </summary>
        public string CurrentDomain
        {
            get { return m_currentDomain; }
        }

        /// <summary>
        /// The presenter hands back the same list after each change, so the binding is dropped
        /// first to make the list box read it again.
        /// </summary>
        public List<string> ExcludedDomains
        {
            set
            {
                this.ExcludedDomainsListBox.DataSource = null;
                this.ExcludedDomainsListBox.DataSource = value;
                // Binding a list selects its first item, so the selection is cleared and Remove
                // disabled until the user picks entries again.
                this.ExcludedDomainsListBox.ClearSelected();
                this.RemoveButton.Enabled = false;
            }
        }

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.DomainExclusionOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// The message left by the last add or remove; empty when it was accepted.
        /// </summary>
        public string ValidationErrors
        {
            // Add and Remove both set their message against the text box, so this one read covers
            // both.
            get { return OptionsErrorProvider.GetError(this.DomainTextBox); }
        }

        /// <summary>
        /// A rejected domain stays in the box with the presenter's message beside it; an accepted
        /// one clears the box.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            // With no subscriber nothing is stored or shown, and the typed text stays.
            if (AddDomain != null)
            {
                // Set before raising so the handler can read CurrentDomain; the text is passed
                // exactly as typed.
                m_currentDomain = this.DomainTextBox.Text;
                // Starts accepted: a handler that leaves Status unchanged counts as success and
                // the box is cleared.
                StatusEventArgs args = new StatusEventArgs(true);
                AddDomain(this, args);
                // Set after every add, so an accepted add with an empty message removes the mark
                // left by an earlier rejection.
                OptionsErrorProvider.SetError(this.DomainTextBox, args.Message);
                if (args.Status)
                {
                    this.DomainTextBox.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// The selected domains are copied before any event is raised, because each remove binds
        /// the list box again. One RemoveDomain is raised per selected domain.
        /// </summary>
        private void RemoveButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = this.ExcludedDomainsListBox.SelectedItems;
            if (RemoveDomain != null && selectedItems != null && selectedItems.Count > 0)
            {
                string[] domains = new string[selectedItems.Count];
                selectedItems.CopyTo(domains, 0);
                // For a selection of a, b and c, three events are raised in list order, each with
                // CurrentDomain set to that entry.
                foreach (string domain in domains)
                {
                    m_currentDomain = domain;
                    StatusEventArgs args = new StatusEventArgs(true);
                    RemoveDomain(this, args);
                    // Each remove overwrites the mark, so afterwards it shows only the message for
                    // the last domain.
                    OptionsErrorProvider.SetError(this.DomainTextBox, args.Message);
                }
            }
        }

        private void DomainTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any character enables Add, spaces included; the presenter gets the text unchanged.
            this.AddButton.Enabled = this.DomainTextBox.Text.Length > 0;
        }

        private void ExcludedDomainsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list uses MultiExtended selection, so any count above zero enables Remove.
            this.RemoveButton.Enabled = this.ExcludedDomainsListBox.SelectedItems.Count > 0;
        }

        private void DomainExclusionListView_Load(object sender, EventArgs e)
        {
            // By Load, InitializeComponent has run and the control has a handle, so the presenter
            // can use every member of the view.
            m_presenter = new DomainExclusionListPresenter(this, m_mainPresenter);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the error provider, so disposing it here also releases that
            // provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.TitleLabel = new Label();
            this.DomainLabel = new Label();
            this.DomainTextBox = new TextBox();
            this.AddButton = new Button();
            this.ExcludeDomainsLabel = new Label();
            this.ExcludedDomainsListBox = new ListBox();
            this.RemoveButton = new Button();
            this.OptionsErrorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.TitleLabel.Location = new Point(22, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(356, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DomainLabel
            // 
            this.DomainLabel.AutoSize = true;
            this.DomainLabel.Location = new Point(12, 45);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new Size(46, 13);
            this.DomainLabel.TabIndex = 1;
            this.DomainLabel.Text = "Domain:";
            // 
            // DomainTextBox
            // 
            this.DomainTextBox.Location = new Point(70, 42);
            this.DomainTextBox.Name = "DomainTextBox";
            this.DomainTextBox.Size = new Size(220, 20);
            this.DomainTextBox.TabIndex = 2;
            this.DomainTextBox.TextChanged += new EventHandler(this.DomainTextBox_TextChanged);
            // 
            // AddButton
            // 
            this.AddButton.Enabled = false;
            this.AddButton.Location = new Point(308, 40);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new Size(75, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = "Add";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // ExcludeDomainsLabel
            // 
            this.ExcludeDomainsLabel.AutoSize = true;
            this.ExcludeDomainsLabel.Location = new Point(12, 80);
            this.ExcludeDomainsLabel.Name = "ExcludeDomainsLabel";
            this.ExcludeDomainsLabel.Size = new Size(170, 13);
            this.ExcludeDomainsLabel.TabIndex = 4;
            this.ExcludeDomainsLabel.Text = "Exclude the following domains:";
            // 
            // ExcludedDomainsListBox
            // 
            this.ExcludedDomainsListBox.FormattingEnabled = true;
            this.ExcludedDomainsListBox.Location = new Point(15, 98);
            this.ExcludedDomainsListBox.Name = "ExcludedDomainsListBox";
            this.ExcludedDomainsListBox.SelectionMode = SelectionMode.MultiExtended;
            this.ExcludedDomainsListBox.Size = new Size(275, 160);
            this.ExcludedDomainsListBox.TabIndex = 5;
            this.ExcludedDomainsListBox.SelectedIndexChanged += new EventHandler(this.ExcludedDomainsListBox_SelectedIndexChanged);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Enabled = false;
            this.RemoveButton.Location = new Point(308, 98);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new Size(75, 23);
            this.RemoveButton.TabIndex = 6;
            this.RemoveButton.Text = "Remove";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new EventHandler(this.RemoveButton_Click);
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // DomainExclusionListView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.DomainLabel);
            this.Controls.Add(this.DomainTextBox);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.ExcludeDomainsLabel);
            this.Controls.Add(this.ExcludedDomainsListBox);
            this.Controls.Add(this.RemoveButton);
            this.Name = "DomainExclusionListView";
            this.Size = new Size(400, 275);
            this.Load += new EventHandler(this.DomainExclusionListView_Load);
            ((ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
