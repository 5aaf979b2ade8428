/*
 * Shows a modal, skinnable replacement for the standard message box, with optional custom button
 * captions, an optional "do not show again" check box, or a clickable link. Every text-only Show
 * overload forwards to the eight-argument Show; the URL overload repeats the same steps on its
 * own. Each call creates a new form, measures the message with the form's font to grow the form
 * and message label, and then applies caption, buttons and icon through private setter-only
 * properties. The icon setter stores the beep sound in a static field that Show reads right
 * afterwards, so the icon must be applied before the beep. A FormClosed handler turns a close-box
 * dismissal into the result of the form's cancel button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.BaseUI.Messaging
{
    /// <summary>
    /// Each dialog is a fresh instance built by a static Show method, so the per-instance state
    /// left by one call never carries over to the next.
    /// </summary>
    public class ILWinMessageBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares it: SetIcon writes it and the calling Show passes it to
        /// MessageBeep just before the dialog opens.
        /// </summary>
        private static uint m_beepType;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Button btn2;
        private System.Windows.Forms.Button btn3;
        private System.Windows.Forms.PictureBox pictureEdit1;
        private System.Windows.Forms.CheckBox DonotShowCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label memoMessage;
        private System.Windows.Forms.LinkLabel memoLinkLabel;
        private System.Windows.Forms.Label memoLabel;

        public ILWinMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The short overloads fill in defaults: no owner, empty caption, a single OK button, the
        /// Asterisk icon with its beep, no custom button text and no check box. The check-box value
        /// they receive through out is discarded.
        /// </summary>
        public static DialogResult Show(string message)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(null, message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(Control parent, string message)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(parent, message, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(string message, string caption)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(null, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(Control parent, string message, string caption)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(parent, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(null, message, caption, buttons, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(parent, message, caption, buttons, MessageBoxIcon.Asterisk, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(null, message, caption, buttons, icon, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(parent, message, caption, buttons, icon, null, null, out donotShowAgainValue);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(null, message, caption, buttons, icon, buttonText, null, out donotShowAgainValue);
        }

        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
        {
            bool donotShowAgainValue;
            return ILWinMessageBox.Show(parent, message, caption, buttons, icon, buttonText, null, out donotShowAgainValue);
        }

        /// <summary>
        /// Same as the full overload but keeps the default button captions, and hands the check-box
        /// state back to the caller.
        /// </summary>
        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string donotShowOptionText, out bool donotShowOptionValue)
        {
            return ILWinMessageBox.Show(parent, message, caption, buttons, icon, null, donotShowOptionText, out donotShowOptionValue);
        }

        public static DialogResult Show(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText, string donotShowOptionText, out bool donotShowOptionValue)
        {
            return ILWinMessageBox.Show(null, message, caption, buttons, icon, buttonText, donotShowOptionText, out donotShowOptionValue);
        }

        /// <summary>
        /// Full text overload that all others reach. Sizing example on a 1920-pixel-wide primary
        /// monitor: maxWidth is (int)(1920 * 0.66) = 1267. A 3000-pixel line counts as (int)(3000 /
        /// 1267) + 1 = 3 wrapped lines, and a 400-pixel line counts as 1. The label width is then
        /// clamped to 1267, and the form grows by 3 + 1 = 4 line heights.
        /// </summary>
        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText, string donotShowOptionText, out bool donotShowAgainValue)
        {
            ILWinMessageBox winMsgBox = new ILWinMessageBox();

            Graphics g = winMsgBox.CreateGraphics();
            // This first measurement only matters when the message is null or empty. Then the loop
            // never runs, linesCount stays 0 and the height added below is zero.
            SizeF boundedSize = g.MeasureString(caption, winMsgBox.Font);

            // Set message height based on message
            int maxWidth = (int)(SystemInformation.PrimaryMonitorSize.Width * 0.66);
            int longestLineWidth = 0;
            int linesCount = 0;

            if ( !string.IsNullOrEmpty(message) )
            {
                // Lines are split on '\n' only. A '\r' left before each break is measured as part
                // of its line.
                foreach ( string s in message.Split('\n') )
                {
                    boundedSize = g.MeasureString(s, winMsgBox.Font);
                    linesCount += (int)(boundedSize.Width / maxWidth) + 1;
                    longestLineWidth = Math.Max((int)boundedSize.Width, longestLineWidth);
                }
            }

            // The form is widened only by the amount the text exceeds the label's designer width.
            // The label itself is always set to the measured width, so a short message shrinks the
            // label without shrinking the form.
            longestLineWidth = Math.Min(longestLineWidth, maxWidth);
            if ( longestLineWidth > winMsgBox.memoMessage.Width )
            {
                int increaseWidthSize = longestLineWidth - winMsgBox.memoMessage.Width;
                winMsgBox.Width += increaseWidthSize;
            }
            winMsgBox.memoMessage.Width = longestLineWidth;

            // boundedSize now holds the size of the last measured line, so its height serves as
            // the height of one line for the whole message.
            int baseHeight = Convert.ToInt32(boundedSize.Height);
            winMsgBox.Height += baseHeight * linesCount;
            winMsgBox.memoMessage.Height = baseHeight * linesCount;

            
            // The skin name is compared case-insensitively. Only this one skin replaces the
            // designer's white background with Theme.WhiteBackColor.
            if ( string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0 )
            {
                winMsgBox.BackColor = Theme.WhiteBackColor;
            }
           
            winMsgBox.Message = message;
            winMsgBox.Caption = caption;
            // Must run before the buttonText loop below. The setter assigns the default captions
            // and visibility, and the loop then overwrites only the captions.
            winMsgBox.Buttons = buttons;
            winMsgBox.SetIcon = icon;

            // Entries map by position: [0] to btn1, [1] to btn2 and [2] to btn3, and extra entries
            // are ignored. With the OK-only layout btn1 is hidden and the OK button is btn3, so a
            // custom OK caption must be at index 2. A caption only widens its button (measured
            // width plus 6 pixels) and never narrows it.
            if ( buttonText != null )
            {
                for ( int i = 0; i < buttonText.Length; i++ )
                {
                    string s = buttonText[i];

                    if ( i == 0 )
                    {
                        boundedSize = g.MeasureString(s, winMsgBox.Font);

                        if ( boundedSize.Width > winMsgBox.btn1.Width )
                            winMsgBox.btn1.Width = (int)boundedSize.Width + 6;

                        winMsgBox.btn1.Text = s;
                    }
                    else if ( i == 1 )
                    {
                        boundedSize = g.MeasureString(s, winMsgBox.Font);

                        if ( boundedSize.Width > winMsgBox.btn2.Width )
                            winMsgBox.btn2.Width = (int)boundedSize.Width + 6;

                        winMsgBox.btn2.Text = s;
                    }
                    else if ( i == 2 )
                    {
                        boundedSize = g.MeasureString(s, winMsgBox.Font);

                        if ( boundedSize.Width > winMsgBox.btn3.Width )
                            winMsgBox.btn3.Width = (int)boundedSize.Width + 6;

                        winMsgBox.btn3.Text = s;
                    }
                }
            }

            // The check box shows, unchecked, only when option text is supplied. When hidden it
            // keeps its designer state of unchecked, so the out value comes back false.
            if ( !string.IsNullOrEmpty(donotShowOptionText) )
            {
                winMsgBox.DonotShowCheckBox.Visible = true;
                winMsgBox.DonotShowCheckBox.Checked = false;
                winMsgBox.DonotShowCheckBox.Text = donotShowOptionText;
            }
            else
            {
                winMsgBox.DonotShowCheckBox.Visible = false;
            }

            // Plays the sound that SetIcon just chose.
            Win32NativeMethods.MessageBeep(m_beepType);
            DialogResult clickedValue = winMsgBox.ShowDialog(parent);

            // Read after ShowDialog returns. The form is closed but not yet disposed, so the check
            // box still holds the user's choice.
            donotShowAgainValue = winMsgBox.DonotShowCheckBox.Checked;
            return clickedValue;
        }

        /// <summary>
        /// Show a message box with a clickable URL link
        /// </summary>
        public static DialogResult Show(Control parent, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string url)
        {
            ILWinMessageBox winMsgBox = new ILWinMessageBox();

            Graphics g = winMsgBox.CreateGraphics();
            SizeF boundedSize = g.MeasureString(caption, winMsgBox.Font);

            // Set message height based on message
            int maxWidth = (int)(SystemInformation.PrimaryMonitorSize.Width * 0.66);
            int longestLineWidth = 0;
            int linesCount = 0;

            if ( !string.IsNullOrEmpty(message) )
            {
                foreach ( string s in message.Split('\n') )
                {
                    boundedSize = g.MeasureString(s, winMsgBox.Font);
                    linesCount += (int)(boundedSize.Width / maxWidth) + 1;
                    longestLineWidth = Math.Max((int)boundedSize.Width, longestLineWidth);
                }
            }

            longestLineWidth = Math.Min(longestLineWidth, maxWidth);
            if ( longestLineWidth > winMsgBox.memoMessage.Width )
            {
                int increaseWidthSize = longestLineWidth - winMsgBox.memoMessage.Width;
                winMsgBox.Width += increaseWidthSize;
            }
            winMsgBox.memoMessage.Width = longestLineWidth;

            int baseHeight = Convert.ToInt32(boundedSize.Height);
            winMsgBox.Height += baseHeight * linesCount;
            winMsgBox.memoMessage.Height = baseHeight * linesCount;

            // Here the message is assigned before the skin check. The order does not matter,
            // because neither step reads what the other sets.
            winMsgBox.Message = message;

            if ( string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0 )
            {
                winMsgBox.BackColor = Theme.WhiteBackColor;
            }
            
            winMsgBox.Caption = caption;
            winMsgBox.Buttons = buttons;
            winMsgBox.SetIcon = icon;
            winMsgBox.DonotShowCheckBox.Visible = false;

            winMsgBox.memoLinkLabel.Visible = true;
            winMsgBox.memoLabel.Visible = true;
            winMsgBox.memoLabel.Text = ILResources.GetString("WSB_URL_Message");

            // The url travels only in LinkData. The visible link text comes from a resource
            // string, not from the url.
            LinkLabel.Link _Link = new LinkLabel.Link();
            _Link.LinkData = url;

            winMsgBox.memoLinkLabel.Links.Add(_Link);
            winMsgBox.memoLinkLabel.Text = ILResources.GetString("MSOffice32BitSystemDataDriverURL_Text");
            DialogResult clickedValue = winMsgBox.ShowDialog(parent);

            return clickedValue;
        }

        #region Properties
        /// <summary>
        /// Maps to the form's Text, which is the title bar text.
        /// </summary>
        string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        string Message
        {
            get
            {
                return memoMessage.Text;
            }
            set
            {
                memoMessage.Text = value;
            }
        }
        bool DonotShowOption
        {
            get
            {
                return DonotShowCheckBox.Checked;
            }
        }

        /// <summary>
        /// Setter only. btn2 and btn3 are hidden first, and each case re-shows the ones it needs.
        /// Docking places btn1, btn2 and btn3 from left to right. The first button becomes
        /// AcceptButton (Enter) and the last visible one becomes CancelButton (Esc). OK, and any
        /// value not listed, uses btn3 alone as both accept and cancel, so Enter and Esc both
        /// return OK.
        /// </summary>
        MessageBoxButtons Buttons
        {
            set
            {
                btn2.Visible = false;
                btn3.Visible = false;

                switch ( value )
                {
                    case MessageBoxButtons.OKCancel:
                        btn1.Text = ILResources.MB_BtnOk;
                        btn1.DialogResult = DialogResult.OK;
                        btn2.Text = ILResources.MB_BtnCancel;
                        btn2.DialogResult = DialogResult.Cancel;
                        btn2.Visible = true;

                        AcceptButton = btn1;
                        CancelButton = btn2;
                        break;
                    case MessageBoxButtons.YesNo:
                        btn1.Text = ILResources.MB_BtnYes;
                        btn1.DialogResult = DialogResult.Yes;
                        btn2.Text = ILResources.MB_BtnNo;
                        btn2.DialogResult = DialogResult.No;
                        btn2.Visible = true;

                        AcceptButton = btn1;
                        CancelButton = btn2;
                        break;
                    case MessageBoxButtons.RetryCancel:
                        btn1.Text = ILResources.MB_BtnRetry;
                        btn1.DialogResult = DialogResult.Retry;
                        btn2.Text = ILResources.MB_BtnCancel;
                        btn2.DialogResult = DialogResult.Cancel;
                        btn2.Visible = true;

                        AcceptButton = btn1;
                        CancelButton = btn2;
                        break;
                    case MessageBoxButtons.AbortRetryIgnore:
                        btn1.Text = ILResources.MB_BtnAbort;
                        btn1.DialogResult = DialogResult.Abort;
                        btn2.Text = ILResources.MB_BtnRetry;
                        btn2.DialogResult = DialogResult.Retry;
                        btn2.Visible = true;
                        btn3.Text = ILResources.MB_BtnCancel;
                        btn3.DialogResult = DialogResult.Cancel;
                        btn3.Visible = true;

                        AcceptButton = btn1;
                        CancelButton = btn3;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        btn1.Text = ILResources.MB_BtnYes;
                        btn1.DialogResult = DialogResult.Yes;
                        btn2.Text = ILResources.MB_BtnNo;
                        btn2.DialogResult = DialogResult.No;
                        btn2.Visible = true;
                        btn3.Text = ILResources.MB_BtnCancel;
                        btn3.DialogResult = DialogResult.Cancel;
                        btn3.Visible = true;

                        AcceptButton = btn1;
                        CancelButton = btn3;
                        break;
                    case MessageBoxButtons.OK:
                    default:
                        btn3.Text = ILResources.MB_BtnOk;
                        btn3.DialogResult = DialogResult.OK;
                        btn3.Visible = true;
                        btn1.Visible = false;

                        AcceptButton = btn3;
                        CancelButton = btn3;
                        break;
                }
            }
        }

        /// <summary>
        /// Setter only. It pairs each icon with a system image and a beep constant. None, and any
        /// unlisted value, hides the picture box and selects the plain MB_OK beep.
        /// </summary>
        MessageBoxIcon SetIcon
        {
            set
            {
                switch ( value )
                {
                    case MessageBoxIcon.Asterisk:
                        pictureEdit1.Image = SystemIcons.Information.ToBitmap();
                        m_beepType = Win32NativeMethods.MB_ICONINFORMATION;
                        break;
                    case MessageBoxIcon.Hand:
                        pictureEdit1.Image = SystemIcons.Hand.ToBitmap();
                        m_beepType = Win32NativeMethods.MB_ICONHAND;
                        break;
                    case MessageBoxIcon.Exclamation:
                        pictureEdit1.Image = SystemIcons.Exclamation.ToBitmap();
                        m_beepType = Win32NativeMethods.MB_ICONWARNING;
                        break;
                    case MessageBoxIcon.Question:
                        pictureEdit1.Image = SystemIcons.Question.ToBitmap();
                        m_beepType = Win32NativeMethods.MB_ICONQUESTION;
                        break;
                    case MessageBoxIcon.None:
                    default:
                        m_beepType = Win32NativeMethods.MB_OK;
                        pictureEdit1.Visible = false;
                        break;
                }
            }
        }

        #endregion
        #region events
        /// <summary>
        /// Closing with the title-bar close box sets DialogResult to Cancel, which is swapped for
        /// the cancel button's own result. Only the OK-only layout (which becomes OK) and YesNo
        /// (which becomes No) change. In every other layout the cancel button already returns
        /// Cancel.
        /// </summary>
        private void ILWinMessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ( e.CloseReason == CloseReason.UserClosing && DialogResult == DialogResult.Cancel )
            {
                // Get value of form-level cancel button
                DialogResult = CancelButton.DialogResult;
            }
        }

        /// <summary>
        /// The link's data is converted to a string with 'as' and passed to Process.Start, which
        /// opens it through the shell.
        /// </summary>
        private void memoLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData as string);
        }


        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes the designer container when present, then lets the base Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Bottom-docked panel1 holds btn1 and the check box. panel2, docked right inside it, holds
        /// btn2 and panel3, which in turn holds btn3 docked right. The message label sits right of
        /// the icon at (63,4). The 335x89 client size is the base that Show enlarges. The form is
        /// TopMost, centered on screen and kept out of the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn1 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.pictureEdit1 = new System.Windows.Forms.PictureBox();
            this.DonotShowCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.memoMessage = new System.Windows.Forms.Label();
            this.memoLinkLabel = new System.Windows.Forms.LinkLabel();
            this.memoLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn1
            // 
            this.btn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn1.Location = new System.Drawing.Point(99, 6);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(75, 23);
            this.btn1.TabIndex = 0;
            this.btn1.Text = "button1";
            this.btn1.UseVisualStyleBackColor = true;
            // 
            // btn2
            // 
            this.btn2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn2.Location = new System.Drawing.Point(3, 6);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(75, 23);
            this.btn2.TabIndex = 1;
            this.btn2.Text = "button2";
            this.btn2.UseVisualStyleBackColor = true;
            // 
            // btn3
            // 
            this.btn3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn3.Location = new System.Drawing.Point(3, 6);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(75, 23);
            this.btn3.TabIndex = 2;
            this.btn3.Text = "button3";
            this.btn3.UseVisualStyleBackColor = true;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(3, 4);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(54, 43);
            this.pictureEdit1.TabIndex = 4;
            this.pictureEdit1.TabStop = false;
            // 
            // DonotShowCheckBox
            // 
            this.DonotShowCheckBox.AutoSize = true;
            this.DonotShowCheckBox.Location = new System.Drawing.Point(3, 10);
            this.DonotShowCheckBox.Name = "DonotShowCheckBox";
            this.DonotShowCheckBox.Size = new System.Drawing.Size(80, 17);
            this.DonotShowCheckBox.TabIndex = 5;
            this.DonotShowCheckBox.Text = "checkBox1";
            this.DonotShowCheckBox.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.btn1);
            this.panel1.Controls.Add(this.DonotShowCheckBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(335, 36);
            this.panel1.TabIndex = 6;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btn2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(177, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(158, 36);
            this.panel2.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btn3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(78, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(80, 36);
            this.panel3.TabIndex = 0;
            // 
            // memoMessage
            // 
            this.memoMessage.BackColor = System.Drawing.Color.Transparent;
            this.memoMessage.Location = new System.Drawing.Point(63, 4);
            this.memoMessage.Name = "memoMessage";
            this.memoMessage.Size = new System.Drawing.Size(270, 20);
            this.memoMessage.TabIndex = 7;
            // 
            // memoLinkLabel
            // 
            this.memoLinkLabel.AutoSize = true;
            this.memoLinkLabel.Location = new System.Drawing.Point(390, 33);
            this.memoLinkLabel.Name = "memoLinkLabel";
            this.memoLinkLabel.Size = new System.Drawing.Size(0, 13);
            this.memoLinkLabel.TabIndex = 8;
            this.memoLinkLabel.Visible = false;
            this.memoLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.memoLinkLabel_LinkClicked);
            // 
            // memoLabel
            // 
            this.memoLabel.AutoSize = true;
            this.memoLabel.BackColor = System.Drawing.Color.Transparent;
            this.memoLabel.Location = new System.Drawing.Point(63, 33);
            this.memoLabel.Name = "memoLabel";
            this.memoLabel.Size = new System.Drawing.Size(0, 13);
            this.memoLabel.TabIndex = 9;
            this.memoLabel.Visible = false;
            // 
            // ILWinMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(335, 89);
            this.Controls.Add(this.memoLabel);
            this.Controls.Add(this.memoLinkLabel);
            this.Controls.Add(this.memoMessage);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ILWinMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ILWinMessageBox";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ILWinMessageBox_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
