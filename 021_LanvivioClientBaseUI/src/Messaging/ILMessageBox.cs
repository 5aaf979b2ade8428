/*
 * Shows a modal, skinned message box with the same calling style as the WinForms MessageBox. Every
 * public Show overload ends in the full overload, filling in defaults: no parent, empty caption,
 * an OK button, the Asterisk icon, no custom button text and no opt-out checkbox. That overload
 * builds a form and measures the caption and message with the form's font to grow the width and
 * height. It then sets the message, caption, buttons and icon through the private setters and
 * plays a beep. The icon setter stores the beep type in a static field that Show reads just before
 * ShowDialog. A FormClosed handler maps a title-bar close onto the cancel button's result.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using System.Drawing;
using Lanvivio.Client.BaseUI.Properties;


namespace Lanvivio.Client.BaseUI.Messaging
{
    public class ILMessageBox : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.MemoEdit memoMessage;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btn3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btn1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btn2;
        /// <summary>
        /// Static so the SetIcon setter can record it on an instance and the static Show can pass
        /// it to MessageBeep; it holds the value from the most recent SetIcon.
        /// </summary>
        private static uint m_beepType;
        private CheckBox DonotShowCheckBox;
        private DevExpress.XtraEditors.LabelControl labelHeader;

        #region Accessors
        private string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }
        private string Message
        {
            get { return memoMessage.Text; }
            set { memoMessage.Text = value; }
        }
        private bool DonotShowOption
        {
            get { return this.DonotShowCheckBox.Checked; }
        }
        /// <summary>
        /// Hides btn2 and btn3 first, so only the buttons a case turns back on are shown; btn1 is
        /// always visible. Each button's DialogResult closes the modal form with that result when
        /// clicked, AcceptButton answers Enter and CancelButton answers Esc.
        /// </summary>
        private MessageBoxButtons Buttons
        {
            set
            {
                btn2.Visible = false;
                btn3.Visible = false;

                switch (value)
                {
                    case MessageBoxButtons.OKCancel:
                        btn1.Text = ILResources.MB_BtnOk;
                        btn1.DialogResult = DialogResult.OK;
                        btn2.Text = ILResources.MB_BtnCancel;
                        btn2.DialogResult = DialogResult.Cancel;
                        btn2.Visible = true;
                        this.AcceptButton = btn1;
                        this.CancelButton = btn2;
                        break;

                    case MessageBoxButtons.YesNo:
                        btn1.Text = ILResources.MB_BtnYes;
                        btn1.DialogResult = DialogResult.Yes;
                        btn2.Text = ILResources.MB_BtnNo;
                        btn2.DialogResult = DialogResult.No;
                        btn2.Visible = true;
                        this.AcceptButton = btn1;
                        this.CancelButton = btn2;
                        break;

                    case MessageBoxButtons.RetryCancel:
                        btn1.Text = ILResources.MB_BtnRetry;
                        btn1.DialogResult = DialogResult.Retry;
                        btn2.Text = ILResources.MB_BtnCancel;
                        btn2.DialogResult = DialogResult.Cancel;
                        btn2.Visible = true;
                        this.AcceptButton = btn1;
                        this.CancelButton = btn2;
                        break;

                    // In the three-button layouts, Esc maps to the rightmost button, btn3, rather
                    // than btn2.
                    case MessageBoxButtons.AbortRetryIgnore:
                        btn1.Text = ILResources.MB_BtnAbort;
                        btn1.DialogResult = DialogResult.Abort;
						btn2.Text = ILResources.MB_BtnRetry;
                        btn2.DialogResult = DialogResult.Retry;
                        btn2.Visible = true;
                        btn3.Text = ILResources.MB_BtnCancel;
                        btn3.DialogResult = DialogResult.Cancel;
                        btn3.Visible = true;
						this.AcceptButton = btn1;
						this.CancelButton = btn3;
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
						this.AcceptButton = btn1;
						this.CancelButton = btn3;
						break;

                    // Also catches any value not listed above. With a single button, Enter and Esc
                    // both return OK.
                    case MessageBoxButtons.OK:
                    default:
                        btn1.Text = ILResources.MB_BtnOk;
                        btn1.DialogResult = DialogResult.OK;
                        this.AcceptButton = btn1;
                        this.CancelButton = btn1;
                        break;
                }
            }
        }
        /// <summary>
        /// The MessageBoxIcon aliases share numeric values, so each case also matches the aliases
        /// noted beside it. Each beep value equals the chosen enum's numeric value, for example
        /// Question gives 32; None gives 0 and hides the picture.
        /// </summary>
        private MessageBoxIcon SetIcon
        {
            set
            {
                // Only Exclamation uses a project resource image; the other cases draw a system
                // icon as a bitmap.
                switch (value)
                {
                    case MessageBoxIcon.Asterisk:       // and MessageBoxIcon.Information:
                        pictureEdit1.Image = SystemIcons.Information.ToBitmap();
                        m_beepType = 64u;
                        break;

                    case MessageBoxIcon.Hand:           // and MessageBoxIcon.Stop and MessageBoxIcon.Error:
                        pictureEdit1.Image = SystemIcons.Hand.ToBitmap();
                        m_beepType = 16u;
                        break;

                    case MessageBoxIcon.Exclamation:    // and MessageBoxIcon.Warning:
                        pictureEdit1.Image = Resources.warning_48;
                        m_beepType = 48u;
                        break;

                    case MessageBoxIcon.Question:
                        pictureEdit1.Image = SystemIcons.Question.ToBitmap();
                        m_beepType = 32u;
                        break;

                    case MessageBoxIcon.None:
                    default:
                        m_beepType = 0u;
                        pictureEdit1.Visible = false;
                        break;
                }
            }
        }
        #endregion Accessors

        #region Constructor & Destructor
        /// <summary>
        /// Private, so instances are created only by the static Show methods.
        /// </summary>
        private ILMessageBox()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Constructor & Destructor

        #region Public Methods
        /// <summary>
        /// Single-argument form: no owner, empty caption, OK button, information icon; the
        /// discarded out value is the checkbox state.
        /// </summary>
        public static DialogResult Show(string message)
        {
            bool donot;
            return ILMessageBox.Show(null, message, string.Empty, MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk, null, null, out donot);
        }

        public static DialogResult Show(Control parent, string message)
        {
            bool donot;
            return ILMessageBox.Show(parent, message, string.Empty, MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk, null, null, out donot);
        }

        public static DialogResult Show(string message, string caption)
        {
            bool donot;
            return ILMessageBox.Show(null, message, caption, MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk, null, null, out donot);
        }

        public static DialogResult Show(Control parent, string message, string caption)
        {
            bool donot;
            return ILMessageBox.Show(parent, message, caption, MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk, null, null, out donot);
        }

        public static DialogResult Show(string message, string caption,
            MessageBoxButtons buttons)
        {
            bool donot;
            return ILMessageBox.Show(null, message, caption, buttons,
                           MessageBoxIcon.Asterisk, null, null, out donot);

        }

        public static DialogResult Show(Control parent, string message, string caption,
                                        MessageBoxButtons buttons)
        {
            bool donot;
            return ILMessageBox.Show(parent, message, caption, buttons,
                           MessageBoxIcon.Asterisk, null, null, out donot);
        }

        public static DialogResult Show(string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            bool donot;
            return ILMessageBox.Show(null, message, caption, buttons, icon, null, null, out donot);

        }
		public static DialogResult Show(Control parent, string message, string caption,
											MessageBoxButtons buttons, MessageBoxIcon icon)
		{
            bool donot;
            return ILMessageBox.Show(parent, message, caption, buttons, icon, null, null, out donot);
		}

        public static DialogResult Show(string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
        {
            bool donot;
            return ILMessageBox.Show(null, message, caption, buttons, icon, buttonText, null, out donot);
        }
		public static DialogResult Show(Control parent, string message, string caption,
											MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
		{
            bool donot;
            return ILMessageBox.Show(parent, message, caption, buttons, icon, buttonText, null, out donot);
		}

        /// <summary>
        /// Same as the full form without custom button text; donotShowOptionValue receives the
        /// checkbox state after the dialog closes.
        /// </summary>
        public static DialogResult Show(Control parent, string message, string caption,
                                                MessageBoxButtons buttons, MessageBoxIcon icon, string donotShowOptionText, out bool donotShowOptionValue)
        {
            return Show(parent, message, caption, buttons, icon, null, donotShowOptionText, out donotShowOptionValue);
        }

        public static DialogResult Show(string message, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText, string donotShowOptionText, out bool donotShowOptionValue)
        {
            return Show(null, message, caption, buttons, icon, buttonText, donotShowOptionText, out donotShowOptionValue);
        }

        public static DialogResult Show(Control parent, string message, string caption,
                                                MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText, string donotShowOptionText, out bool donotShowAgainValue)
        {
            return Show(parent, message, caption, null, buttons, icon, buttonText, donotShowOptionText, out donotShowAgainValue);
        }

        /// <summary>
        /// Header variants pass a null checkbox text, so the checkbox stays hidden and its state is
        /// discarded.
        /// </summary>
        public static DialogResult Show(string message, string caption, string headerText, MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
        {
            bool donotShow;
            return Show(null, message, caption, headerText, buttons, icon, buttonText, null, out donotShow);
        }

        public static DialogResult Show(Control parent, string message, string caption, string headerText,
                                                MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText)
        {
            bool donotShow;
            return Show(parent, message, caption, headerText, buttons, icon, buttonText, null, out donotShow);
        }

        /// <summary>
        /// Applies layout before content: first the header position, then the width and height from
        /// text measurement, then the message, caption, buttons, icon, button texts and checkbox.
        /// Finally it beeps and shows the form modally. Each call builds a fresh form, so no state
        /// other than the beep type carries over between calls.
        /// </summary>
        public static DialogResult Show(Control parent, string message, string caption, string headerText,
                                                MessageBoxButtons buttons, MessageBoxIcon icon, string[] buttonText, string donotShowOptionText, out bool donotShowAgainValue)
        {
            ILMessageBox msgBox = new ILMessageBox();
            System.Drawing.Graphics g = msgBox.CreateGraphics();
            // Measures "A" when there is no caption, so the per-line height is never zero. The
            // height is rounded to the nearest pixel: 13.6 becomes (int)14.1 = 14.
            SizeF strSizeD = g.MeasureString(string.IsNullOrEmpty(caption) ? "A" : caption, msgBox.Font);
            int captionHeight = (int)(strSizeD.Height + 0.5);
            // The message width is capped at 45% of the primary monitor's width; a 1920-pixel
            // monitor gives 864.
            int maxMsgBoxWidth = (int)(SystemInformation.PrimaryMonitorSize.Width * 0.45);
            // The header label takes the memo's current spot, and the memo moves 3 pixels left and
            // 5 pixels below the header's bottom edge.
            if (!string.IsNullOrEmpty(headerText))
            {
                msgBox.labelHeader.Visible = true;
                msgBox.labelHeader.Text = headerText;
                msgBox.labelHeader.Location = msgBox.memoMessage.Location;
                //Shift msg to left by a bit
                msgBox.memoMessage.Location = new Point(msgBox.memoMessage.Location.X - 3, msgBox.labelHeader.Location.Y + msgBox.labelHeader.Height + 5);
            }
            else
            {
                // In the designer both controls start at (74, 20), so this leaves the memo at its
                // usual place.
                msgBox.labelHeader.Text = null;
                msgBox.labelHeader.Visible = false;
                msgBox.memoMessage.Location = msgBox.labelHeader.Location;
            }
            
            
            

            
            int maxMessageTextWidth = 0;
            int heightNeeded = 0;

            // A null or empty message leaves both totals at zero, so the form keeps its designer
            // size.
            if (!string.IsNullOrEmpty(message))
            {
            // we need to compute
            //1) how wide the message would be if there is no max limit
            //2) how many lines the message would take
            foreach (string lineText in message.Split('\n'))
            {
                // Splits only on '\n'; a '\r' before it stays in the measured segment.
                strSizeD = g.MeasureString(lineText, msgBox.Font);
                // Counts wrapped lines per segment as floor(width / cap) + 1. With a cap of 864, a
                // 2000-pixel segment counts 3 lines and an empty segment counts 1.
                heightNeeded += (int)(strSizeD.Width / maxMsgBoxWidth) + 1;
                maxMessageTextWidth = Math.Max((int)strSizeD.Width, maxMessageTextWidth);
            }
            }

            //Limit the width to maximum allowed size 
            maxMessageTextWidth = Math.Min(maxMessageTextWidth, maxMsgBoxWidth);
            //If the width computed using the message string is wider than text area for Message
            //our message box width should increase
            if (maxMessageTextWidth > msgBox.memoMessage.Width)
            {
                int extraWidthToAdd = maxMessageTextWidth - msgBox.memoMessage.Width;
                msgBox.Width += extraWidthToAdd;
            }

            
            //our message box height should in crease if the total lines of message > 1
            msgBox.Height += captionHeight * heightNeeded;
            
            msgBox.Message = message;
            // Case-insensitive skin name match; only that skin gets the theme's transparent memo
            // background.
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World",true) == 0)
            {
                msgBox.memoMessage.BackColor = Theme.TransparentBackColor;
            }
            msgBox.Caption = caption;
            // Must run before the custom button texts below. The setter assigns default labels and
            // DialogResults, and the loop then replaces only the labels.
            msgBox.Buttons = buttons;
            msgBox.SetIcon = icon;

            // Index 0 goes to btn1, 1 to btn2 and 2 to btn3, and further entries are ignored. Text
            // is set even on a button the chosen layout keeps hidden. A button widens to the
            // measured width plus 6 only when the text is wider than the button, and since buttons
            // dock right, the extra width extends leftward.
            if (buttonText != null)
            {
                for (int i = 0; i < buttonText.Length; ++i)
                {
                    string text = buttonText[i];
                    if (i == 0)
                    {
                        strSizeD = g.MeasureString(text, msgBox.Font);
                        // if the button text is bigger than the buttons width, increase the buttons width
                        if (strSizeD.Width > msgBox.btn1.Width)
                        {
                            msgBox.btn1.Width = ((int)strSizeD.Width) + 6;  // give six pixels for paddding
                        }
                        msgBox.btn1.Text = text;
                    }
                    else if (i == 1)
                    {
                        strSizeD = g.MeasureString(text, msgBox.Font);
                        // if the button text is bigger than the buttons width, increase the buttons width
                        if (strSizeD.Width > msgBox.btn2.Width)
                        {
                            msgBox.btn2.Width = ((int)strSizeD.Width) + 6;  // give six pixels for paddding
                        }
                        msgBox.btn2.Text = text;
                    }
                    else if (i == 2)
                    {
                        strSizeD = g.MeasureString(text, msgBox.Font);
                        // if the button text is bigger than the buttons width, increase the buttons width
                        if (strSizeD.Width > msgBox.btn3.Width)
                        {
                            msgBox.btn3.Width = ((int)strSizeD.Width) + 6;  // give six pixels for paddding
                        }
                        msgBox.btn3.Text = text;
                    }
                }
            }

            // The checkbox appears only when there is option text, and it starts unchecked.
            if (!string.IsNullOrEmpty(donotShowOptionText))
            {
                msgBox.DonotShowCheckBox.Visible = true;
                msgBox.DonotShowCheckBox.Checked = false;
                msgBox.DonotShowCheckBox.Text = donotShowOptionText;
            }
            else
            {
                msgBox.DonotShowCheckBox.Visible = false;
            }

            // Uses the beep type that SetIcon stored a few lines earlier for this icon.
            Win32NativeMethods.MessageBeep(m_beepType);
            DialogResult toRet = msgBox.ShowDialog(parent);

            // Read after ShowDialog returns; a hidden checkbox keeps its designer default of
            // unchecked, so this is false when no option text was given.
            donotShowAgainValue = msgBox.DonotShowCheckBox.Checked;
            return toRet;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// A close through the title bar or system menu arrives as UserClosing with Cancel. The
        /// handler replaces Cancel with the cancel button's own result, for example No for YesNo or
        /// OK for an OK-only box. The Buttons setter assigns CancelButton in every case.
        /// </summary>
        private void ILMessageBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && this.DialogResult == DialogResult.Cancel)
            {
                this.DialogResult = this.CancelButton.DialogResult;
            }
        }
        #endregion Private Methods

        #region Designer Variables

        /// <summary>
        /// Designer layout. The message sits in a borderless, read-only memo without scroll bars,
        /// and its initial text is overwritten by Show. The buttons dock right inside the bottom
        /// panel with 10-pixel spacer panels between them, in the order the panel adds them. The
        /// form is TopMost, screen-centred, fixed-size and hidden from the taskbar, and it wires
        /// the FormClosed handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.memoMessage = new DevExpress.XtraEditors.MemoEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.DonotShowCheckBox = new CheckBox();
            this.btn1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btn2 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btn3 = new DevExpress.XtraEditors.SimpleButton();
            this.labelHeader = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();

            //
            // memoMessage
            //
            this.memoMessage.Anchor = (AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.memoMessage.EditValue = @"Message\n\rTest";
            this.memoMessage.Location = new System.Drawing.Point(74, 20);
            this.memoMessage.Name = "memoMessage";
            this.memoMessage.Properties.AllowFocused = false;
            this.memoMessage.Properties.Appearance.BackColor = Color.Transparent;
            this.memoMessage.Properties.Appearance.Options.UseBackColor = true;
            this.memoMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoMessage.Properties.ReadOnly = true;
            this.memoMessage.Properties.ScrollBars = ScrollBars.None;
            this.memoMessage.Size = new System.Drawing.Size(335, 25);
            this.memoMessage.TabIndex = 1;
            this.memoMessage.TabStop = false;
            //
            // pictureEdit1
            //
            this.pictureEdit1.Location = new System.Drawing.Point(13, 19);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(32, 32);
            this.pictureEdit1.TabIndex = 0;
            //
            // panelControl1
            //
            this.panelControl1.Anchor = (AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            this.panelControl1.Appearance.BackColor = Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.DonotShowCheckBox);
            this.panelControl1.Controls.Add(this.btn1);
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.btn2);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.btn3);
            this.panelControl1.Location = new System.Drawing.Point(1, 58);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(10);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(408, 23);
            this.panelControl1.TabIndex = 2;
            // DonotShowCheckBox
            //
            this.DonotShowCheckBox.AutoSize = true;
            this.DonotShowCheckBox.Location = new System.Drawing.Point(3, 3);
            this.DonotShowCheckBox.Name = "DonotShowCheckBox";
            this.DonotShowCheckBox.Size = new System.Drawing.Size(15, 14);
            this.DonotShowCheckBox.TabIndex = 3;
            this.DonotShowCheckBox.UseVisualStyleBackColor = true;
            this.DonotShowCheckBox.Visible = false;
            //
            // btn1
            //
            this.btn1.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn1.Location = new System.Drawing.Point(163, 0);
            this.btn1.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(75, 23);
            this.btn1.TabIndex = 0;
            this.btn1.Text = "1";
            //
            // panelControl3
            //
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(238, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(10, 23);
            this.panelControl3.TabIndex = 3;
            //
            // btn2
            //
            this.btn2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn2.Location = new System.Drawing.Point(248, 0);
            this.btn2.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.btn2.Name = "btn2";
            this.btn2.Size = new System.Drawing.Size(75, 23);
            this.btn2.TabIndex = 1;
            this.btn2.Text = "2";
            this.btn2.Visible = false;
            //
            // panelControl2
            //
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(323, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(10, 23);
            this.panelControl2.TabIndex = 4;
            //
            // btn3
            //
            this.btn3.Dock = System.Windows.Forms.DockStyle.Right;
            this.btn3.Location = new System.Drawing.Point(333, 0);
            this.btn3.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.btn3.Name = "btn3";
            this.btn3.Size = new System.Drawing.Size(75, 23);
            this.btn3.TabIndex = 2;
            this.btn3.Text = "3";
            this.btn3.Visible = false;
            //
            //labelHeader
            //
            this.labelHeader.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.labelHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelHeader.Appearance.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Appearance.Options.UseBackColor = true;
            this.labelHeader.Appearance.Options.UseFont = true;
            this.labelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.labelHeader.Location = new System.Drawing.Point(74, 20);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(40, 13);
            this.labelHeader.TabIndex = 3;
            this.labelHeader.Text = "header";
            this.labelHeader.Visible = false;

            //
            // ILMessageBox
            //
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 89);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.memoMessage);
            this.Controls.Add(this.labelHeader);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ILMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ILMessageBox";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(ILMessageBox_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.memoMessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
