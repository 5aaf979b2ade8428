/*
 * Edits one group reconciliation attribute: a label and a list of values. The first value lives in
 * the fixed value box, and each further value i gets a generated text box named "value"+i plus a
 * delete icon named "del"+i. ParseAttrValues rebuilds those controls and the height from the list
 * whenever values are added, removed or replaced. Text handlers write each box back into the list
 * at the index parsed from its name. ValidChanged reports whether the label and the first value
 * are both filled in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{

    public partial class GroupAttributesControl : UserControl
    {
        public delegate void SizeChangedDelegate(object sender, Rectangle clientRect);
        public delegate void ValidChangedDelegate(object sender, bool isValid);

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event ValidChangedDelegate ValidChanged;

        private GroupReconciliationAttribute groupReconcileAttr;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GroupReconciliationAttribute GroupReconcileAttr
        {
            get
            {
                // Built lazily from the current box texts, with a trimmed label and one trimmed
                // value, so a control that was never assigned an attribute still has one.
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
                groupReconcileAttr = value;
                // Setting the label text raises TextChanged, so ValidateLabel runs and raises
                // ValidChanged before the values are laid out.
                textBoxAttrLabel.Text = groupReconcileAttr.AttributeLabel;
                ParseAttrValues();
            }
        }

        public GroupAttributesControl()
        {
            InitializeComponent();
        }

        public void SetEnabled(bool enabled)
        {
            // A change of Enabled raises EnabledChanged, which reports valid; when enabling,
            // ValidateLabel then reports the real state.
            Enabled = enabled;
            if (enabled)
            {
                ValidateLabel();
            }
        }

        public void ClearAttribute()
        {
            textBoxAttrLabel.Text = "";
            textBoxAttrValue.Text = "";
            GroupReconcileAttr.AttributeValues.Clear();
            ParseAttrValues();
        }

        private void ParseAttrValues()
        {
            if (GroupReconcileAttr.AttributeValues.Count == 0)
            {
                textBoxAttrValue.Text = "";
                // Clearing the box runs tx_TextChanged, which adds an empty entry to an empty
                // list, so the list is cleared again.
                GroupReconcileAttr.AttributeValues.Clear();
            }
            Height = 68;
            // Example: three values with a 22-pixel box give 3 × 27 + 35 = 116, so the height
            // becomes 184.
            int heightadd = (GroupReconcileAttr.AttributeValues.Count * (textBoxAttrValue.Height + 5)) + 35;
            Height += heightadd;
            linkLabelAdd.Top += heightadd;

            SuspendLayout();
            // Controls are collected first because removing them while enumerating Controls would
            // break the loop.
            List<Control> toRemove = new List<Control>();
            foreach (Control con in Controls)
            {
                if (con != labelAttrLabel &&
                    con != labelAttrValue &&
                    con != textBoxAttrLabel &&
                    con != textBoxAttrValue &&
                    con != linkLabelAdd)
                {
                    toRemove.Add(con);
                }
            }

            foreach (Control con in toRemove)
            {
                // Handlers are detached so removed boxes and icons no longer write into the list
                // or delete values.
                if (con is TextBox)
                {
                    ((TextBox)con).TextChanged -= new EventHandler(tx_TextChanged);
                }
                else if (con is PictureBox)
                {
                    ((PictureBox)con).Click -= new EventHandler(delBox_Click);
                }
                Controls.Remove(con);
            }

            int addtop = textBoxAttrValue.Bottom + 5;
            linkLabelAdd.Top = addtop + 5;
            int heightadded = 0;

            for (int i=0; i < GroupReconcileAttr.AttributeValues.Count; i++)
            {
                string attrvalue = GroupReconcileAttr.AttributeValues[i];
                // Index 0 always uses the fixed box, which has no delete icon, so the first value
                // cannot be removed here.
                if (i == 0)
                {
                    textBoxAttrValue.Text = attrvalue;
                }
                else
                {
                    TextBox tx = new TextBox();
                    tx.TextChanged += new EventHandler(tx_TextChanged);
                    // Name is set before Text because setting Text runs tx_TextChanged, which
                    // parses the index from the name.
                    tx.Name = "value" + i;
                    tx.Anchor = textBoxAttrValue.Anchor;
                    tx.BorderStyle = BorderStyle.FixedSingle;
                    tx.Top = addtop;
                    tx.Left = textBoxAttrValue.Left;
                    // Shortened by 25 pixels to leave room for the delete icon placed at Width −
                    // 25.
                    tx.Width = textBoxAttrValue.Width - 25;
                    tx.Height = textBoxAttrValue.Height;
                    tx.Text = attrvalue;
                    Controls.Add(tx);

                    PictureBox pb = CreateDelButton(i);
                    pb.Location = new Point(Width - 25, tx.Top);
                    Controls.Add(pb);

                    addtop += tx.Height + 5;
                    heightadded += tx.Height + 5;
                }
            }
            linkLabelAdd.Top += heightadded;
            linkLabelAdd.Visible = true;
            ResumeLayout();
            linkLabelAdd.BringToFront();
        }

        private PictureBox CreateDelButton(int i)
        {
            var delBox = new PictureBox
            {
                Image = Resources._305_Close_16x16_72,
                Name = "del" + i,
                Size = new System.Drawing.Size(20, 20),
                SizeMode = PictureBoxSizeMode.CenterImage
            };
            delBox.Click += new EventHandler(delBox_Click);
            return delBox;
        }

        private void ValidateLabel()
        {
            if (Enabled)
            {
                // Only the first value box is checked, and whitespace counts as filled because the
                // text is not trimmed here.
                bool ok = (!string.IsNullOrEmpty(textBoxAttrLabel.Text) && !string.IsNullOrEmpty(textBoxAttrValue.Text));

                linkLabelAdd.Enabled = ok;

                GroupReconcileAttr.AttributeLabel = textBoxAttrLabel.Text.Trim();

                ChangeValid(ok);
            }
        }

        private void ChangeValid(bool isvalid)
        {
            if (ValidChanged != null)
            {
                ValidChanged(this, isvalid);
            }
        }

        private void linkLabelAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GroupReconcileAttr.AttributeValues.Add("");
            ParseAttrValues();
        }

        private void delBox_Click(object sender, EventArgs e)
        {
            // Strips "del" to get the index. Example: with values [a, b, c], clicking "del1"
            // removes b, and the rebuild renames c to "value1".
            int index = int.Parse((((Control)sender).Name).Substring(3));

            GroupReconcileAttr.AttributeValues.RemoveAt(index);

            ParseAttrValues();
        }

        private void textBoxNotBlank_TextChanged(object sender, EventArgs e)
        {
            ValidateLabel();
        }

        private void tx_TextChanged(object sender, EventArgs e)
        {
            TextBox tx = (TextBox)sender;

            // The fixed box maps to index 0 and adds that entry when the list is empty.
            if (tx == textBoxAttrValue)
            {
                if (GroupReconcileAttr.AttributeValues.Count == 0)
                {
                    GroupReconcileAttr.AttributeValues.Add(tx.Text.Trim());
                }
                else
                {
                    GroupReconcileAttr.AttributeValues[0] = tx.Text.Trim();
                }
            }
            else
            {
                int index;
                // Strips "value" from names such as "value2" to find the list slot this box owns.
                index = int.Parse(tx.Name.Substring(5));
                GroupReconcileAttr.AttributeValues[index] = tx.Text.Trim();
            }
            ValidateLabel();
        }

        private void GroupAttributesControl_EnabledChanged(object sender, EventArgs e)
        {
            // Reports valid on every enabled change, so a disabled control never holds up its
            // parent. SetEnabled follows this with the real state when enabling.
            ChangeValid(true);
        }
    }
}
