namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    partial class CustomFieldsManagementView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.uICustomFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ConfigureCustomFieldsControlElement = new System.Windows.Forms.Integration.ElementHost();
            this.ConfigureCustomFieldsControl = new Lanvivio.Client.WSBClientV2.CustomFields.CustomFieldsManagementViewControl();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.UICustomFieldItem);
            // 
            // ConfigureCustomFieldsControlElement
            // 
            this.ConfigureCustomFieldsControlElement.BackColor = System.Drawing.Color.White;
            this.ConfigureCustomFieldsControlElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigureCustomFieldsControlElement.Location = new System.Drawing.Point(0, 0);
            this.ConfigureCustomFieldsControlElement.Name = "ConfigureCustomFieldsControlElement";
            this.ConfigureCustomFieldsControlElement.Size = new System.Drawing.Size(900, 600);
            this.ConfigureCustomFieldsControlElement.TabIndex = 10;
            this.ConfigureCustomFieldsControlElement.Text = "elementHost2";
            this.ConfigureCustomFieldsControlElement.Child = this.ConfigureCustomFieldsControl;
            // 
            // CustomFieldsManagementView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(900, 650);
            this.ClientSize = new System.Drawing.Size(880, 650);
            this.Controls.Add(this.ConfigureCustomFieldsControlElement);
            this.Icon = global::Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Name = "CustomFieldsManagementView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomFieldsView";
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        private System.Windows.Forms.BindingSource uICustomFieldColumnBindingSource;
        private System.Windows.Forms.Integration.ElementHost ConfigureCustomFieldsControlElement;
        private Lanvivio.Client.WSBClientV2.CustomFields.CustomFieldsManagementViewControl ConfigureCustomFieldsControl;

    }
}
