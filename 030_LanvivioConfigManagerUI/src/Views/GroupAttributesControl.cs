/*
 * Edits one group reconciliation attribute, a label plus a list of values; the first value lives
 * in the designer's value box and each further value gets a text box and a delete picture created
 * at run time. Adding, deleting, clearing and assigning all change the value list and then call
 * ParseAttrValues, which discards the run-time controls and rebuilds them from the list while
 * resizing the control. Run-time controls carry their list index in their names, and the handlers
 * parse it back. Text edits write through to the list and re-run validation, which is reported
 * through ValidChanged.
 */
using System.Windows.Forms;
using System.Drawing;
using System;
using Lanvivio.ConfigManagerUI.Properties;
using Lanvivio.Common.BusinessObject;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace Lanvivio.ConfigManagerUI.Views
{
    public class GroupAttributesControl : UserControl
    {
        public delegate void SizeChangedDelegate(object sender, Rectangle clientRect);
        public delegate void ValidChangedDelegate(object sender, bool isValid);

        /// <summary>
        /// Raised with true whenever Enabled changes, and with the label-and-value check from
        /// ValidateLabel while the control is enabled.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event ValidChangedDelegate ValidChanged;

        private GroupReconciliationAttribute groupReconcileAttr = null;

        private IContainer components = null;
        private Label labelAttrLabel;
        private Label labelAttrValue;
        private TextBox textBoxAttrLabel;
        private TextBox textBoxAttrValue;
        private LinkLabel linkLabelAdd;

        #region Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupReconciliationAttribute GroupReconcileAttr
        {
            get
            {
                // Built on first read from the text boxes' trimmed text, so an empty value box
                // still yields one empty-string value.
                if (groupReconcileAttr == null)
                {
                    groupReconcileAttr = new GroupReconciliationAttribute();
                    groupReconcileAttr.AttributeLabel = textBoxAttrLabel.Text.Trim();
                    groupReconcileAttr.AttributeValues.Add(textBoxAttrValue.Text.Trim());
                }

                return groupReconcileAttr;
            }
            set
            {
                // A null value throws at the next line. Setting the label text fires its
                // TextChanged handler, which re-runs validation while the control is enabled.
                groupReconcileAttr = value;
                textBoxAttrLabel.Text = groupReconcileAttr.AttributeLabel;
                ParseAttrValues();
            }
        }
        #endregion Properties

        #region Constructor
        public GroupAttributesControl()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Public Methods
        public void SetEnabled(bool enabled)
        {
            // Changing Enabled fires EnabledChanged, which reports valid; when enabling,
            // ValidateLabel then replaces that with the real result, so a disabled control never
            // reports invalid.
            this.Enabled = enabled;

            if (enabled)
                ValidateLabel();
        }

        public void ClearAttribute()
        {
            // The texts are cleared before the list, so the writes made by their TextChanged
            // handlers are wiped by Clear; ParseAttrValues then removes the extra value boxes.
            textBoxAttrLabel.Text = "";
            textBoxAttrValue.Text = "";
            GroupReconcileAttr.AttributeValues.Clear();
            ParseAttrValues();
        }
        #endregion Public Methods

        #region Private Methods
        private void ParseAttrValues()
        {
            // An attribute with no values empties the value box. Its handler then adds an empty
            // value, which is removed again.
            if (GroupReconcileAttr.AttributeValues.Count == 0)
            {
                textBoxAttrValue.Text = "";
                GroupReconcileAttr.AttributeValues.Clear();
            }
            // 1. clear up all extra attribuction.  
            Height = 68;

            // 2.count the total space.
            int height = GroupReconcileAttr.AttributeValues.Count * (textBoxAttrValue.Height + 5) + 35;
            Height += height;
            linkLabelAdd.Top += height;

            // 3.create controls.
            // 3.1 before creating controls, remove all old controls.
            SuspendLayout();
            List<Control> needremove = new List<Control>();
            // Every control except the five created by the designer is a run-time value box or
            // delete picture, and their handlers are detached before removal.
            foreach (Control ctrl in Controls)
            {
                if (ctrl != this.labelAttrLabel && ctrl != this.labelAttrValue && ctrl != this.textBoxAttrLabel && ctrl != this.textBoxAttrValue && ctrl != this.linkLabelAdd)
                    needremove.Add(ctrl);
            }
            foreach (Control ctrl in needremove)
            {
                if (ctrl is TextBox)
                    (ctrl as TextBox).TextChanged -= tx_TextChanged;
                else if (ctrl is PictureBox)
                    (ctrl as PictureBox).Click -= delBox_Click;

                Controls.Remove(ctrl);
            }

            // 3.2 then parse the attribution one by one; 
            int currentYPos = textBoxAttrValue.Bottom + 5;
            linkLabelAdd.Top = currentYPos + 5;

            int m_Height = 0;
            for (int i = 0; i < GroupReconcileAttr.AttributeValues.Count; i++)
            {
                string val = GroupReconcileAttr.AttributeValues[i];
                // 1> for others, create a textbox adopt its parent location. 
                if (i == 0)
                {
                    textBoxAttrValue.Text = val;
                }
                else
                {
                    TextBox txt = new TextBox();
                    // The handler is attached before Text is set, so setting Text writes the
                    // trimmed value back to index i. Names are rebuilt on every call, so after a
                    // delete they again match list positions.
                    txt.TextChanged += tx_TextChanged;
                    txt.Name = "value" + i;
                    txt.Anchor = this.textBoxAttrValue.Anchor;
                    txt.Top = currentYPos;
                    txt.Left = textBoxAttrValue.Left;
                    // The box is 25 pixels narrower to leave room for the delete picture placed at
                    // Width - 25.
                    txt.Width = textBoxAttrValue.Width - 25;
                    txt.Height = textBoxAttrValue.Height;
                    txt.Text = val;
                    Controls.Add(txt);

                    PictureBox delBox = CreateDelButton(i);
                    delBox.Location = new Point(Width - 25, txt.Top);
                    Controls.Add(delBox);
                    currentYPos += txt.Height + 5;

                    m_Height += txt.Height + 5;
                }
            }
            // With the designer's 20-pixel box, extra values start at 54 and each adds 25: two
            // extra values sit at 54 and 79, and the link moves from 59 to 59 + 50 = 109.
            linkLabelAdd.Top += m_Height;

            linkLabelAdd.Visible = true;
            ResumeLayout();
            // Moves the link to the top of the z-order so the run-time controls cannot cover it.
            linkLabelAdd.BringToFront();
        }

        private PictureBox CreateDelButton(int i)
        {
            PictureBox del = new PictureBox
            {
                Image = Resources._305_Close_16x16_72,
                Name = "del" + i,
                Size = new Size(20, 20),
                SizeMode = PictureBoxSizeMode.CenterImage
            };
            del.Click += delBox_Click;

            return del;
        }

        private void ValidateLabel()
        {
            if (Enabled)
            {
                // The untrimmed text is tested, so whitespace counts as filled although the stored
                // label is trimmed. Only the label and the first value box are checked; extra
                // values may be empty.
                bool isValid = !string.IsNullOrEmpty(textBoxAttrLabel.Text) && !string.IsNullOrEmpty(textBoxAttrValue.Text);
                linkLabelAdd.Enabled = isValid;
                GroupReconcileAttr.AttributeLabel = textBoxAttrLabel.Text.Trim();

                ChangeValid(isValid);
            }
        }

        private void ChangeValid(bool isvalid)
        {
            if (ValidChanged != null)
            {
                ValidChanged(this, isvalid);
            }
        }
        #endregion Private Method

        #region Control Events
        // 1.Add another attribute value.
        private void linkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The empty value becomes a new blank box after the rebuild; validity is not
            // re-checked here.
            GroupReconcileAttr.AttributeValues.Add("");
            ParseAttrValues();
        }

        // 2. delete the value from the GroupReconcileAttr.
        private void delBox_Click(object sender, EventArgs e)
        {
            // For "del2", Substring(3) gives "2" and value 2 is removed; the rebuild renumbers the
            // boxes after it.
            int index = int.Parse((sender as Control).Name.Substring(3));
            GroupReconcileAttr.AttributeValues.RemoveAt(index);
            ParseAttrValues();
        }

        /// 3. the textbox event which is to set whether the attribute is valid or not.
        private void textBoxNotBlank_TextChanged(object sender, EventArgs e)
        {
            ValidateLabel();
        }

        private void tx_TextChanged(object sender, EventArgs e)
        {
            TextBox tx = sender as TextBox;
            if (tx == textBoxAttrValue)
            {
                if (GroupReconcileAttr.AttributeValues.Count == 0)
                    GroupReconcileAttr.AttributeValues.Add(tx.Text.Trim());
                else
                    GroupReconcileAttr.AttributeValues[0] = tx.Text.Trim();
            }
            else
            {
                // For "value2", Substring(5) gives "2", the box's index in AttributeValues.
                int index = int.Parse(tx.Name.Substring(5));
                GroupReconcileAttr.AttributeValues[index] = tx.Text.Trim();
            }

            ValidateLabel();
        }

        private void GroupAttributesControl_EnabledChanged(object sender, EventArgs e)
        {
            ChangeValid(true);
        }
        #endregion Control Events

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAttrLabel = new Label();
            this.labelAttrValue = new Label();
            this.textBoxAttrLabel = new TextBox();
            this.textBoxAttrValue = new TextBox();
            this.linkLabelAdd = new LinkLabel();
            this.SuspendLayout();
            // 
            // labelAttrLabel
            // 
            this.labelAttrLabel.AutoSize = true;
            this.labelAttrLabel.Location = new Point(4, 4);
            this.labelAttrLabel.Name = "labelAttrLabel";
            this.labelAttrLabel.Size = new Size(78, 13);
            this.labelAttrLabel.TabIndex = 0;
            this.labelAttrLabel.Text = "Attribute Label:";
            // 
            // labelAttrValue
            // 
            this.labelAttrValue.AutoSize = true;
            this.labelAttrValue.Location = new Point(4, 32);
            this.labelAttrValue.Name = "labelAttrValue";
            this.labelAttrValue.Size = new Size(79, 13);
            this.labelAttrValue.TabIndex = 1;
            this.labelAttrValue.Text = "Attribute Value:";
            // 
            // textBoxAttrLabel
            // 
            this.textBoxAttrLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAttrLabel.Location = new Point(88, 1);
            this.textBoxAttrLabel.Name = "textBoxAttrLabel";
            this.textBoxAttrLabel.Size = new Size(176, 20);
            this.textBoxAttrLabel.TabIndex = 2;
            this.textBoxAttrLabel.TextChanged += new EventHandler(this.textBoxNotBlank_TextChanged);
            // 
            // textBoxAttrValue
            // 
            this.textBoxAttrValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxAttrValue.Location = new Point(89, 29);
            this.textBoxAttrValue.Name = "textBoxAttrValue";
            this.textBoxAttrValue.Size = new Size(176, 20);
            this.textBoxAttrValue.TabIndex = 3;
            this.textBoxAttrValue.TextChanged += new EventHandler(this.tx_TextChanged);
            // 
            // linkLabelAdd
            // 
            this.linkLabelAdd.AutoSize = true;
            this.linkLabelAdd.Location = new Point(86, 55);
            this.linkLabelAdd.Name = "linkLabelAdd";
            this.linkLabelAdd.Size = new Size(94, 13);
            this.linkLabelAdd.TabIndex = 4;
            this.linkLabelAdd.TabStop = true;
            this.linkLabelAdd.Text = "Add another value";
            this.linkLabelAdd.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelAdd_LinkClicked);
            // 
            // GroupAttributesControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.linkLabelAdd);
            this.Controls.Add(this.textBoxAttrValue);
            this.Controls.Add(this.textBoxAttrLabel);
            this.Controls.Add(this.labelAttrValue);
            this.Controls.Add(this.labelAttrLabel);
            this.Name = "GroupAttributesControl";
            this.Size = new Size(267, 68);
            this.EnabledChanged += new EventHandler(this.GroupAttributesControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
