namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    partial class CustomFieldDefinationView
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
            this.uICustomFieldPermissionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CustomFieldPropertiesElement = new System.Windows.Forms.Integration.ElementHost();
            this.customFieldDetailsViewControl1 = new Lanvivio.Client.WSBClientV2.CustomFields.CustomFieldDetailsViewControl();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldPermissionBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // uICustomFieldColumnBindingSource
            // 
            this.uICustomFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.UICustomFieldItem);
            // 
            // uICustomFieldPermissionBindingSource
            // 
            this.uICustomFieldPermissionBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.UICustomFieldPermission);
            // 
            // CustomFieldPropertiesElement
            // 
            this.CustomFieldPropertiesElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomFieldPropertiesElement.Location = new System.Drawing.Point(0, 0);
            this.CustomFieldPropertiesElement.Name = "CustomFieldPropertiesElement";
            this.CustomFieldPropertiesElement.Size = new System.Drawing.Size(595, 442);
            this.CustomFieldPropertiesElement.TabIndex = 0;
            this.CustomFieldPropertiesElement.Text = "elementHost1";
            this.CustomFieldPropertiesElement.Child = this.customFieldDetailsViewControl1;
            // 
            // CustomFieldDefinationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(750, 500);
            this.ClientSize = new System.Drawing.Size(750, 500);
            this.Controls.Add(this.CustomFieldPropertiesElement);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CustomFieldDefinationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CustomFieldDefinationView";
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICustomFieldPermissionBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource uICustomFieldColumnBindingSource;
        private System.Windows.Forms.BindingSource uICustomFieldPermissionBindingSource;
        private System.Windows.Forms.Integration.ElementHost CustomFieldPropertiesElement;
        private CustomFieldDetailsViewControl customFieldDetailsViewControl1;
    }
}
