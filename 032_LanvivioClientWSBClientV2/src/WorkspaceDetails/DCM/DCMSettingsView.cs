/*
 * A modal dialog that asks the user for a public/private declaration and an effective date. The
 * constructor builds the controls and then the presenter, which subscribes to the launch event and
 * calls ShowUserInputWindow when it fires. That method hides whichever rows the workspace does not
 * allow, shows the form modally and turns an OK into a DCMSettings object. The OK and Cancel click
 * handlers only set DialogResult, which ends the modal loop and decides the returned value.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.DCM
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.WSBClientV2.Common;
    using Lanvivio.Client.WSBClientV2.Properties;
    using Lanvivio.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class DCMSettingsView : DevExpress.XtraEditors.XtraForm, IDCMSettingsView, Lanvivio.Client.BaseUI.IView
    {
        private DCMSettingsViewPresenter presenter;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl dcmLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup savingButtonLayoutGroup;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DateEdit effectiveDateEdit;
        private DevExpress.XtraEditors.ImageComboBoxEdit declarationImageComboEdit;
        private DevExpress.XtraLayout.LayoutControlItem declarationLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem effectiveDateLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem okButtonLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControl;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

        public DCMSettingsView()
        {
            this.InitializeComponent();
            // The presenter is created after InitializeComponent, so every control already exists
            // by the time its launch handler can call ShowUserInputWindow.
            this.presenter = new DCMSettingsViewPresenter(this);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog then
            // returns Cancel.
            base.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dcmLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.effectiveDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.declarationImageComboEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.savingButtonLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.declarationLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.effectiveDateLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.dcmLayoutControl.BeginInit();
            this.dcmLayoutControl.SuspendLayout();
            this.effectiveDateEdit.Properties.VistaTimeProperties.BeginInit();
            this.effectiveDateEdit.Properties.BeginInit();
            this.declarationImageComboEdit.Properties.BeginInit();
            this.savingButtonLayoutGroup.BeginInit();
            this.declarationLayoutControl.BeginInit();
            this.effectiveDateLayoutControl.BeginInit();
            this.okButtonLayoutControl.BeginInit();
            this.cancelLayoutControl.BeginInit();
            this.emptySpaceItem1.BeginInit();
            this.emptySpaceItem2.BeginInit();
            this.emptySpaceItem3.BeginInit();
            this.emptySpaceItem4.BeginInit();
            base.SuspendLayout();
            this.dcmLayoutControl.Controls.Add(this.cancelButton);
            this.dcmLayoutControl.Controls.Add(this.okButton);
            this.dcmLayoutControl.Controls.Add(this.effectiveDateEdit);
            this.dcmLayoutControl.Controls.Add(this.declarationImageComboEdit);
            this.dcmLayoutControl.Dock = DockStyle.Fill;
            this.dcmLayoutControl.Location = new Point(0, 0);
            this.dcmLayoutControl.Name = "dcmLayoutControl";
            this.dcmLayoutControl.Root = this.savingButtonLayoutGroup;
            this.dcmLayoutControl.Size = new Size(230, 168);
            this.dcmLayoutControl.TabIndex = 0;
            this.dcmLayoutControl.Text = "layoutControl1";
            this.cancelButton.Location = new Point(161, 119);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(0x3f, 0x16);
            this.cancelButton.StyleController = this.dcmLayoutControl;
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "CANCEL";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.okButton.Location = new Point(80, 119);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(70, 0x16);
            this.okButton.StyleController = this.dcmLayoutControl;
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.effectiveDateEdit.EditValue = null;
            this.effectiveDateEdit.Location = new Point(0x55, 0x34);
            this.effectiveDateEdit.Name = "effectiveDateEdit";
            this.effectiveDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.effectiveDateEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.effectiveDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.effectiveDateEdit.Size = new Size(0x8b, 20);
            this.effectiveDateEdit.StyleController = this.dcmLayoutControl;
            this.effectiveDateEdit.TabIndex = 5;
            this.declarationImageComboEdit.Location = new Point(0x55, 0x15);
            this.declarationImageComboEdit.Name = "declarationImageComboEdit";
            this.declarationImageComboEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.declarationImageComboEdit.Properties.Items.AddRange(new ImageComboBoxItem[] { new ImageComboBoxItem(Resources.DCM_Private, PubsDeclaration.Private, 0), new ImageComboBoxItem(Resources.DCM_Public, PubsDeclaration.Public, 1) });
            this.declarationImageComboEdit.Properties.SmallImages = "";
            this.declarationImageComboEdit.Size = new Size(0x8b, 20);
            this.declarationImageComboEdit.StyleController = this.dcmLayoutControl;
            this.declarationImageComboEdit.TabIndex = 4;
            this.savingButtonLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.savingButtonLayoutGroup.Items.AddRange(new BaseLayoutItem[] { this.declarationLayoutControl, this.effectiveDateLayoutControl, this.okButtonLayoutControl, this.cancelLayoutControl, this.emptySpaceItem1, this.emptySpaceItem2, this.emptySpaceItem3, this.emptySpaceItem4 });
            this.savingButtonLayoutGroup.Location = new Point(0, 0);
            this.savingButtonLayoutGroup.Name = "savingButtonLayoutGroup";
            this.savingButtonLayoutGroup.Size = new Size(230, 168);
            this.savingButtonLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.savingButtonLayoutGroup.Text = "savingButtonLayoutGroup";
            this.savingButtonLayoutGroup.TextVisible = false;
            this.declarationLayoutControl.Control = this.declarationImageComboEdit;
            this.declarationLayoutControl.CustomizationFormText = Resources.DCM_Declaration;
            this.declarationLayoutControl.Location = new Point(0, 14);
            this.declarationLayoutControl.Name = "declarationLayoutControl";
            this.declarationLayoutControl.Size = new Size(0xe4, 0x1f);
            this.declarationLayoutControl.Text = Resources.DCM_Declaration;
            this.declarationLayoutControl.TextLocation = Locations.Left;
            this.declarationLayoutControl.TextSize = new Size(0x49, 20);
            this.effectiveDateLayoutControl.Control = this.effectiveDateEdit;
            this.effectiveDateLayoutControl.CustomizationFormText = Resources.DCM_EffectiveDate;
            this.effectiveDateLayoutControl.Location = new Point(0, 0x2d);
            this.effectiveDateLayoutControl.Name = "effectiveDateLayoutControl";
            this.effectiveDateLayoutControl.Size = new Size(0xe4, 0x1f);
            this.effectiveDateLayoutControl.Text = Resources.DCM_EffectiveDate;
            this.effectiveDateLayoutControl.TextLocation = Locations.Left;
            this.effectiveDateLayoutControl.TextSize = new Size(0x49, 20);
            this.okButtonLayoutControl.Control = this.okButton;
            this.okButtonLayoutControl.CustomizationFormText = Resources.DCM_OK;
            this.okButtonLayoutControl.Location = new Point(0x49, 0x70);
            this.okButtonLayoutControl.Name = "okButtonLayoutControl";
            this.okButtonLayoutControl.Size = new Size(0x51, 0x21);
            this.okButtonLayoutControl.Text = Resources.DCM_OK;
            this.okButtonLayoutControl.TextLocation = Locations.Left;
            this.okButtonLayoutControl.TextSize = new Size(0, 0);
            this.okButtonLayoutControl.TextToControlDistance = 0;
            this.okButtonLayoutControl.TextVisible = false;
            this.cancelLayoutControl.Control = this.cancelButton;
            this.cancelLayoutControl.CustomizationFormText = Resources.DCM_CANCEL;
            this.cancelLayoutControl.Location = new Point(0x9a, 0x70);
            this.cancelLayoutControl.Name = "cancelLayoutControl";
            this.cancelLayoutControl.Size = new Size(0x4a, 0x21);
            this.cancelLayoutControl.Text = Resources.DCM_CANCEL;
            this.cancelLayoutControl.TextLocation = Locations.Left;
            this.cancelLayoutControl.TextSize = new Size(0, 0);
            this.cancelLayoutControl.TextToControlDistance = 0;
            this.cancelLayoutControl.TextVisible = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0, 0x91);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(0xe4, 0x15);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new Point(0, 0x70);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new Size(0x49, 0x21);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new Size(0, 0);
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new Point(0, 0x4c);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new Size(0xe4, 0x24);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new Size(0, 0);
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new Point(0, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new Size(0xe4, 14);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new Size(0, 0);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(230, 168);
            base.Controls.Add(this.dcmLayoutControl);
            base.Name = "DCMSettingsView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.dcmLayoutControl.EndInit();
            this.dcmLayoutControl.ResumeLayout(false);
            this.effectiveDateEdit.Properties.VistaTimeProperties.EndInit();
            this.effectiveDateEdit.Properties.EndInit();
            this.declarationImageComboEdit.Properties.EndInit();
            this.savingButtonLayoutGroup.EndInit();
            this.declarationLayoutControl.EndInit();
            this.effectiveDateLayoutControl.EndInit();
            this.okButtonLayoutControl.EndInit();
            this.cancelLayoutControl.EndInit();
            this.emptySpaceItem1.EndInit();
            this.emptySpaceItem2.EndInit();
            this.emptySpaceItem3.EndInit();
            this.emptySpaceItem4.EndInit();
            base.ResumeLayout(false);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns null when the dialog ends with anything other than OK. The date is reset to
        /// today on each call, but the combo selection is not, so an earlier choice carries over to
        /// the next opening.
        /// </summary>
        public DCMSettings ShowUserInputWindow(bool enablePvP, bool enableEffective)
        {
            DCMSettings settings = null;
            this.effectiveDateEdit.DateTime = DateTime.Today;
            // Hiding a row with LayoutVisibility.Never removes it from the layout, but its editor
            // is still read on OK.
            this.declarationLayoutControl.Visibility = enablePvP ? LayoutVisibility.Always : LayoutVisibility.Never;
            this.effectiveDateLayoutControl.Visibility = enableEffective ? LayoutVisibility.Always : LayoutVisibility.Never;
            base.WindowState = FormWindowState.Normal;
            DialogResult result = base.ShowDialog(base.Parent);
            // Closing the window from its title bar also ends with Cancel, so that path returns
            // null as well.
            if (result == DialogResult.Cancel)
            {
                base.Hide();
                return settings;
            }
            if (result == DialogResult.OK)
            {
                // Private is the default so that a SelectedIndex of -1 (nothing chosen) still
                // yields a value. Indexes 0 and 1 follow the item order set in
                // InitializeComponent, where Private comes first.
                PubsDeclaration declaration = PubsDeclaration.Private;
                if (this.declarationImageComboEdit.SelectedIndex == 0)
                {
                    declaration = PubsDeclaration.Private;
                }
                else if (this.declarationImageComboEdit.SelectedIndex == 1)
                {
                    declaration = PubsDeclaration.Public;
                }
                // When the date row is hidden, this still reads the editor, which then holds
                // today's date from the top of the method.
                settings = new DCMSettings(declaration, this.effectiveDateEdit.DateTime);
            }
            // The form is hidden rather than disposed, so the same instance is reused the next
            // time the event fires.
            base.Hide();
            return settings;
        }

        public DCMSettingsViewPresenter Presenter
        {
            get
            {
                return this.presenter;
            }
            set
            {
                this.presenter = value;
            }
        }
    }
}
