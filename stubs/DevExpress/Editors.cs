// Stands in for the DevExpress WinForms controls: forms, buttons, labels, panels and the value editors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    public enum ImageAlignToText
    {
        None,
        RightCenter
    }

    public enum ImageLocation
    {
        Default,
        MiddleCenter,
        MiddleLeft
    }

    public enum HighlightStyle
    {
        Default,
        Skinned
    }

    public enum RadioGroupItemsLayout
    {
        Default,
        Column
    }

    public enum SplitPanelVisibility
    {
        Both,
        Panel1,
        Panel2
    }

    public enum SplitFixedPanel
    {
        None,
        Panel1,
        Panel2
    }

    /// <summary>
    /// Marks a control whose appearance settings editors may take; layout controls are one.
    /// </summary>
    public interface IStyleController
    {
    }

    /// <summary>
    /// What every value editor offers, whatever WinForms control it is built on.
    /// </summary>
    public interface BaseEdit
    {
        /// <summary>
        /// BaseEdit is an interface in this stub, while in DevExpress it is the class the editors
        /// derive from. Code cannot inherit from it here, and each editor below implements these
        /// members itself.
        /// </summary>
        object EditValue { get; set; }

        string ErrorText { get; set; }

        RepositoryItem Properties { get; }

        bool IsModified { get; set; }

        string Text { get; set; }

        Color BackColor { get; set; }

        Color ForeColor { get; set; }

        int Height { get; set; }

        Point Location { get; set; }

        void Select();

        void SelectAll();

        void DeselectAll();
    }

    /// <summary>
    /// Shared tooltips for the ToolTip and SuperTip properties of controls.
    /// </summary>
    internal static class ControlTips
    {
        private static readonly ToolTip toolTip = new ToolTip();

        internal static void Set(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        internal static void Set(Control control, SuperToolTip superTip)
        {
            if (superTip == null)
            {
                toolTip.SetToolTip(control, null);
                return;
            }
            string title = superTip.Title;
            string body = superTip.Body;
            // A super tip is shown as plain text in an ordinary WinForms tooltip, with the title
            // on one line and the body below it. DevExpress draws it as a formatted super tooltip.
            toolTip.SetToolTip(control, string.IsNullOrEmpty(title) ? body : title + Environment.NewLine + body);
        }

        internal static void Attach(ToolTipController oldController, ToolTipController newController, Control control)
        {
            if (oldController != null)
            {
                oldController.Detach(control);
            }
            if (newController != null)
            {
                newController.Attach(control);
            }
        }
    }

    /// <summary>
    /// Puts an editor's appearance settings onto the control that shows it.
    /// </summary>
    internal static class EditorStyle
    {
        internal static void Apply(Control control, RepositoryItem item, bool readOnly)
        {
            AppearanceObject appearance = item.Appearance;
            if (readOnly && HasColors(item.AppearanceReadOnly))
            {
                appearance = item.AppearanceReadOnly;
            }
            else if (control.Focused && HasColors(item.AppearanceFocused))
            {
                appearance = item.AppearanceFocused;
            }
            Color back = appearance.BackColor.IsEmpty ? DefaultBackColor(control) : appearance.BackColor;
            // Text boxes take no transparent colour; they show their parent's instead.
            control.BackColor = back.A < 255 && (control is TextBoxBase || control is ComboBox) ? (control.Parent != null ? control.Parent.BackColor : SystemColors.Control) : back;
            control.ForeColor = appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
            if (item.Appearance.HasFont)
            {
                control.Font = item.Appearance.Font;
            }
        }

        private static Color DefaultBackColor(Control control)
        {
            return control is CheckBox || control is Panel || control is LinkLabel ? Color.Transparent : SystemColors.Window;
        }

        private static bool HasColors(AppearanceObject appearance)
        {
            return !appearance.BackColor.IsEmpty || !appearance.ForeColor.IsEmpty;
        }

        internal static HorizontalAlignment ToHorizontal(HorzAlignment alignment)
        {
            return alignment == HorzAlignment.Center ? HorizontalAlignment.Center
                : alignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        internal static bool SameValue(object a, object b)
        {
            if (a == DBNull.Value)
            {
                a = null;
            }
            if (b == DBNull.Value)
            {
                b = null;
            }
            return a == null ? b == null : a.Equals(b);
        }
    }

    public class XtraForm : Form
    {
        public XtraForm()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = UserLookAndFeel.CreateChild();
            IconOptions = new FormIconOptions(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public FormIconOptions IconOptions { get; private set; }

        public ImageLayout BackgroundImageLayoutStore { get { return BackgroundImageLayout; } set { BackgroundImageLayout = value; } }

        public Image BackgroundImageStore { get { return BackgroundImage; } set { BackgroundImage = value; } }
    }

    public class FormIconOptions
    {
        private readonly Form form;
        private Image image;

        internal FormIconOptions(Form form)
        {
            this.form = form;
        }

        public Icon Icon
        {
            get { return form.Icon; }
            set
            {
                if (value != null)
                {
                    form.Icon = value;
                }
            }
        }

        public bool ShowIcon
        {
            get { return form.ShowIcon; }
            set { form.ShowIcon = value; }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Bitmap bitmap = value as Bitmap;
                if (bitmap != null)
                {
                    form.Icon = Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = UserLookAndFeel.CreateChild();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }
    }

    public class SimpleButtonImageOptions
    {
        private readonly SimpleButton owner;
        private object imageList;

        internal SimpleButtonImageOptions(SimpleButton owner)
        {
            this.owner = owner;
            ImageIndex = -1;
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; }
        }

        public object ImageList
        {
            get { return imageList; }
            set { imageList = value; owner.UpdateImage(); }
        }

        public int ImageIndex { get; set; }

        public ImageLocation Location { get; set; }
    }

    public class SimpleButton : Button
    {
        private int imageIndex = -1;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            LookAndFeel = UserLookAndFeel.CreateChild();
            ImageOptions = new SimpleButtonImageOptions(this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public SimpleButtonImageOptions ImageOptions { get; private set; }

        public IStyleController StyleController { get; set; }

        public bool AutoSizeInLayoutControl { get; set; }

        public bool AllowFocus { get; set; } = true;

        public new object ImageList
        {
            get { return ImageOptions.ImageList; }
            set { ImageOptions.ImageList = value; }
        }

        public new int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; ImageOptions.ImageIndex = value; UpdateImage(); }
        }

        public ImageLocation ImageLocation { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        internal void UpdateImage()
        {
            int index = ImageOptions.ImageIndex >= 0 ? ImageOptions.ImageIndex : imageIndex;
            Image image = Utils.ImageCollection.GetImage(ImageOptions.ImageList, index);
            if (image != null)
            {
                Image = image;
                ImageAlign = ContentAlignment.MiddleLeft;
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (!Appearance.BackColor.IsEmpty)
            {
                UseVisualStyleBackColor = false;
            }
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default)
            {
                TextAlign = Appearance.TextOptions.ToContentAlignment();
            }
        }
    }

    /// <summary>
    /// A label whose text may carry simple formatting tags, shown without them.
    /// </summary>
    public class LabelControl : Label
    {
        private static readonly Regex lineBreak = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
        private static readonly Regex tag = new Regex(@"</?(b|i|u|s|color|backcolor|size|href|image)(=[^>]*)?>", RegexOptions.IgnoreCase);
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        private bool allowHtmlString;
        private string rawText = string.Empty;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance();
            AutoSize = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // As TextEdit: a bound text is shown at once in a window shown again.
            if (Parent != null && DataBindings.Count > 0)
            {
                OnBindingContextChanged(EventArgs.Empty);
            }
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }

        public ImageAlignToText ImageAlignToText { get; set; }

        public new BorderStyles BorderStyle
        {
            // In this stub, Style3D reads back as Simple and Default reads back as NoBorder,
            // because the getter works from the WinForms border. DevExpress returns the value that
            // was set.
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.None; }
        }

        public bool AllowHtmlString
        {
            get { return allowHtmlString; }
            set { allowHtmlString = value; Text = rawText; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        public override string Text
        {
            get { return rawText; }
            set
            {
                rawText = value ?? string.Empty;
                // With AllowHtmlString on, the stub only removes the formatting tags and turns
                // line-break tags into new lines. Bold, colour, size, link and image tags
                // therefore give plain text, while DevExpress draws their formatting.
                base.Text = allowHtmlString ? tag.Replace(lineBreak.Replace(rawText, Environment.NewLine), string.Empty) : rawText;
                // Auto-size turned off before any text or size was given leaves the size of no
                // text (no width, less than a line high): the label then takes its text's size.
                if (!AutoSize && Width == 0 && autoSizeMode == LabelAutoSizeMode.Default)
                {
                    Size = PreferredSize;
                }
                FitHeight();
            }
        }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        /// <summary>
        /// In vertical auto-size mode the width stays and the height follows the wrapped text.
        /// </summary>
        private void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0)
            {
                return;
            }
            Size size = TextRenderer.MeasureText(base.Text, Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
            int height = Math.Max(size.Height, Font.Height) + Padding.Vertical;
            if (Height != height)
            {
                Height = height;
            }
        }

        private void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Image != null)
            {
                Image = Appearance.Image;
                ImageAlign = ContentAlignment.MiddleLeft;
            }
            TextAlign = Appearance.TextOptions.ToContentAlignment();
            FitHeight();
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = UserLookAndFeel.CreateChild();
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private bool showCaption = true;
        private string caption = string.Empty;

        public GroupControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = UserLookAndFeel.CreateChild();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>
        /// The border style is only stored in this stub and does not change how the group box is
        /// drawn, unlike DevExpress, which paints the group's border in the chosen style.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public override string Text
        {
            get { return caption; }
            set { caption = value ?? string.Empty; base.Text = showCaption ? caption : string.Empty; }
        }

        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; base.Text = value ? caption : string.Empty; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Two panels with a splitter; the position is counted from the fixed panel.
    /// </summary>
    public class SplitContainerControl : SplitContainer
    {
        private SplitPanelVisibility panelVisibility;
        private SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;

        public SplitContainerControl()
        {
            Appearance = new AppearanceObject();
            LookAndFeel = UserLookAndFeel.CreateChild();
            Orientation = Orientation.Vertical;
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel();
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }

        /// <summary>
        /// The content of the first side; it fills the splitter's own panel.
        /// </summary>
        public new SplitGroupPanel Panel1 { get; private set; }

        public new SplitGroupPanel Panel2 { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set
            {
                fixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2
                    : value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : System.Windows.Forms.FixedPanel.None;
            }
        }

        public int SplitterPosition
        {
            get { return fixedPanel == SplitFixedPanel.Panel2 ? SideLength - SplitterDistance - SplitterWidth : SplitterDistance; }
            set
            {
                int distance = fixedPanel == SplitFixedPanel.Panel2 ? SideLength - value - SplitterWidth : value;
                if (distance > Panel1MinSize && distance < SideLength - Panel2MinSize)
                {
                    SplitterDistance = distance;
                }
            }
        }

        private int SideLength
        {
            get { return Orientation == Orientation.Vertical ? Width : Height; }
        }
    }

    public class SplitGroupPanel : Panel, ISupportInitialize
    {
        public SplitGroupPanel()
        {
            Dock = DockStyle.Fill;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A text box editor. Its value follows the text; masks and settings come from Properties.
    /// </summary>
    public class TextEdit : TextBox, BaseEdit
    {
        private RepositoryItemTextEdit properties;
        private object editValue;
        private bool settingText;
        private string lastAcceptedText = string.Empty;
        private ToolTipController toolTipController;

        public TextEdit()
        {
            // An editor takes a transparent background, which shows its parent through.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AttachProperties(CreateProperties());
        }

        internal virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        internal void AttachProperties(RepositoryItemTextEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Added to a window that already has its binding context (a dialog shown again), the
            // editor shows its bound value at once, as the controls do under .NET; Mono's controls
            // wait for the next change of context.
            if (Parent != null && DataBindings.Count > 0)
            {
                OnBindingContextChanged(EventArgs.Empty);
            }
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                // DBNull comes only from a data binding that shows an empty source value; Mono's
                // binding would read it back at once into the source's property, which a string
                // property refuses, so it is kept as null without a change notice.
                bool fromBinding = value == DBNull.Value;
                editValue = fromBinding ? null : value;
                SetTextSilently(FormatValue(editValue));
                if (!fromBinding && !EditorStyle.SameValue(old, value))
                {
                    properties.RaiseEditValueChanged(this);
                }
            }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { ControlTips.Attach(toolTipController, value, this); toolTipController = value; }
        }

        internal virtual string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            if (value is string)
            {
                return (string)value;
            }
            return properties.DisplayFormat.GetDisplayText(value);
        }

        private void SetTextSilently(string text)
        {
            settingText = true;
            try
            {
                base.Text = text;
                lastAcceptedText = text;
            }
            finally
            {
                settingText = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (settingText)
            {
                base.OnTextChanged(e);
                return;
            }
            string text = base.Text;
            if (!properties.Mask.IsValid(text))
            {
                RevertText();
                return;
            }
            ChangingEventArgs args = new ChangingEventArgs(editValue, text);
            if (!properties.RaiseEditValueChanging(this, args))
            {
                RevertText();
                return;
            }
            lastAcceptedText = text;
            editValue = text;
            IsModified = true;
            base.OnTextChanged(e);
            properties.RaiseEditValueChanged(this);
        }

        private void RevertText()
        {
            int caret = Math.Max(0, SelectionStart - 1);
            SetTextSilently(lastAcceptedText);
            SelectionStart = Math.Min(caret, lastAcceptedText.Length);
        }

        protected virtual void OnPropertiesChanged(object sender, EventArgs e)
        {
            // A MaxLength of zero caps the text at 32767 characters in this stub, while in
            // DevExpress zero means no limit.
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            base.ReadOnly = properties.ReadOnly || IsTextEditorHidden;
            HideSelection = properties.HideSelection;
            TextAlign = EditorStyle.ToHorizontal(properties.Appearance.TextOptions.HAlignment);
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : System.Windows.Forms.BorderStyle.Fixed3D;
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        internal virtual bool IsTextEditorHidden
        {
            get { return false; }
        }

        public new bool ReadOnly
        {
            get { return properties.ReadOnly; }
            set { properties.ReadOnly = value; }
        }

        /// <summary>
        /// A text box paints no transparent colour: it takes its parent's instead.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = (value.A < 255 && !value.IsEmpty) ? (Parent != null ? Parent.BackColor : SystemColors.Control) : value; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && !Multiline)
            {
                e.Handled = true;
                if (Parent != null)
                {
                    Parent.SelectNextControl(this, true, true, true, true);
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            properties.RaiseKeyPress(this, e);
            base.OnKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            properties.RaiseMouseDown(this, e);
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
                ToolTipController = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A text editor with buttons at its side.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> buttonControls = new List<Button>();

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public event ButtonPressedEventHandler ButtonPressed
        {
            add { Properties.ButtonPressed += value; }
            remove { Properties.ButtonPressed -= value; }
        }

        internal override bool IsTextEditorHidden
        {
            get { return Properties.TextEditStyle != TextEditStyles.Standard; }
        }

        protected override void OnPropertiesChanged(object sender, EventArgs e)
        {
            base.OnPropertiesChanged(sender, e);
            RebuildButtons();
        }

        private void RebuildButtons()
        {
            foreach (Button button in buttonControls)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            buttonControls.Clear();
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton editorButton = Properties.Buttons[i];
                if (!editorButton.Visible)
                {
                    continue;
                }
                Button button = new Button();
                button.Text = editorButton.DisplayText;
                button.Image = editorButton.Image;
                button.Enabled = editorButton.Enabled && Enabled;
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.TabStop = false;
                button.Cursor = Cursors.Default;
                button.Width = editorButton.Width > 0 ? editorButton.Width
                    : Math.Max(18, TextRenderer.MeasureText(button.Text, Font).Width + 8);
                button.Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right;
                button.Tag = editorButton;
                if (!string.IsNullOrEmpty(editorButton.ToolTip))
                {
                    ControlTips.Set(button, editorButton.ToolTip);
                }
                button.Click += (s, args) => PerformClick(editorButton);
                buttonControls.Add(button);
                Controls.Add(button);
            }
        }

        /// <summary>
        /// Raises the button events as a click on the given button does.
        /// </summary>
        internal void PerformClick(EditorButton button)
        {
            if (button != null && button.Enabled)
            {
                Properties.RaiseButtonPressed(this, button);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            foreach (EditorButton button in Properties.Buttons)
            {
                if (button.Shortcut != null && button.Shortcut.Key != Keys.None && button.Shortcut.Key == e.KeyData)
                {
                    PerformClick(button);
                    e.Handled = true;
                    return;
                }
            }
            base.OnKeyDown(e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
        }

        internal override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        protected override void OnPropertiesChanged(object sender, EventArgs e)
        {
            base.OnPropertiesChanged(sender, e);
            RepositoryItemMemoEdit memo = Properties;
            if (memo != null)
            {
                ScrollBars = memo.ScrollBars;
                AcceptsReturn = memo.AcceptsReturn;
                WordWrap = memo.WordWrap;
            }
        }
    }

    /// <summary>
    /// The common base of the drop-down editors: a combo box whose list is also shown as a popup list.
    /// </summary>
    public class PopupBaseEdit : ComboBox, BaseEdit
    {
        private RepositoryItemPopupBase properties;
        private PopupListBoxForm popupForm;
        private ToolTipController toolTipController;
        private bool popupShown;

        internal PopupBaseEdit()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // As TextEdit: a bound value is shown at once in a window shown again.
            if (Parent != null && DataBindings.Count > 0)
            {
                OnBindingContextChanged(EventArgs.Empty);
            }
        }

        internal RepositoryItemPopupBase PopupProperties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        internal void AttachPopupProperties(RepositoryItemPopupBase item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChangedCore;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChangedCore;
            OnPropertiesChangedCore(item, EventArgs.Empty);
        }

        private void OnPropertiesChangedCore(object sender, EventArgs e)
        {
            OnPropertiesChanged();
        }

        internal virtual void OnPropertiesChanged()
        {
            DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard && AllowsTyping
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Enabled = Enabled;
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        internal virtual bool AllowsTyping
        {
            get { return true; }
        }

        /// <summary>
        /// The list of the drop-down, kept in step with the combo's items while it is open.
        /// </summary>
        protected internal PopupListBoxForm PopupForm
        {
            get
            {
                if (popupForm == null)
                {
                    popupForm = new PopupListBoxForm(this);
                }
                popupForm.Fill(Items);
                return popupForm;
            }
        }

        public event EventHandler Popup
        {
            add { properties.Popup += value; }
            remove { properties.Popup -= value; }
        }

        public event CloseUpEventHandler CloseUp
        {
            add { properties.CloseUp += value; }
            remove { properties.CloseUp -= value; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public virtual object EditValue { get; set; }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { ControlTips.Attach(toolTipController, value, this); toolTipController = value; }
        }

        public void ShowPopup()
        {
            DroppedDown = true;
        }

        public void DeselectAll()
        {
            SelectionLength = 0;
        }

        protected override void OnDropDown(EventArgs e)
        {
            popupShown = true;
            base.OnDropDown(e);
            if (popupForm != null)
            {
                popupForm.Fill(Items);
            }
            properties.RaisePopup(this);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            popupShown = false;
            base.OnDropDownClosed(e);
            CloseUpEventArgs args = new CloseUpEventArgs(EditValue, true);
            properties.RaiseCloseUp(this, args);
            if (args.AcceptValue && !EditorStyle.SameValue(args.Value, EditValue))
            {
                EditValue = args.Value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
            {
                e.Handled = true;
                Parent.SelectNextControl(this, true, true, true, true);
            }
            if (properties.ReadOnly && !e.Handled)
            {
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            properties.RaiseKeyPress(this, e);
            base.OnKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            properties.RaiseMouseDown(this, e);
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        internal bool RaiseChanging(object oldValue, object newValue)
        {
            return properties.RaiseEditValueChanging(this, new ChangingEventArgs(oldValue, newValue));
        }

        internal void RaiseChanged()
        {
            IsModified = true;
            properties.RaiseEditValueChanged(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolTipController = null;
                if (popupForm != null)
                {
                    popupForm.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A drop-down of items; the value is the chosen item, or the typed text.
    /// </summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private object editValue;
        private bool syncing;
        private int lastIndex = -1;

        public ComboBoxEdit()
        {
            AttachProperties(CreateProperties());
        }

        internal virtual RepositoryItemComboBox CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        internal void AttachProperties(RepositoryItemComboBox item)
        {
            AttachPopupProperties(item);
        }

        public RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)PopupProperties; }
        }

        public new event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// An index outside the items selects nothing.
        /// </summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = (value >= 0 && value < Items.Count) ? value : -1; }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RebuildItems();
        }

        private void RebuildItems()
        {
            IList source = Properties.ItemList;
            bool same = source.Count == Items.Count;
            for (int i = 0; same && i < source.Count; i++)
            {
                same = ReferenceEquals(source[i], Items[i]);
            }
            if (same)
            {
                return;
            }
            syncing = true;
            try
            {
                BeginUpdate();
                Items.Clear();
                foreach (object item in source)
                {
                    Items.Add(item);
                }
                EndUpdate();
                SelectedIndex = IndexOfValue(editValue);
                if (SelectedIndex < 0 && DropDownStyle == ComboBoxStyle.DropDown)
                {
                    base.Text = FormatText(editValue);
                }
                lastIndex = SelectedIndex;
            }
            finally
            {
                syncing = false;
            }
        }

        internal virtual int IndexOfValue(object value)
        {
            if (value == null)
            {
                return -1;
            }
            for (int i = 0; i < Items.Count; i++)
            {
                object item = Items[i];
                ComboBoxItem comboItem = item as ComboBoxItem;
                if (EditorStyle.SameValue(item, value) || (comboItem != null && EditorStyle.SameValue(comboItem.Value, value)))
                {
                    return i;
                }
            }
            return -1;
        }

        internal virtual object ValueOfIndex(int index)
        {
            return index >= 0 && index < Items.Count ? Items[index] : null;
        }

        internal virtual string FormatText(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        public override object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                editValue = value;
                syncing = true;
                try
                {
                    int index = IndexOfValue(value);
                    SelectedIndex = index;
                    lastIndex = index;
                    if (index < 0 && DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        base.Text = FormatText(value);
                    }
                }
                finally
                {
                    syncing = false;
                }
                if (!EditorStyle.SameValue(old, value))
                {
                    Properties.RaiseEditValueChanged(this);
                }
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                int index = FindStringExact(value ?? string.Empty);
                if (index >= 0)
                {
                    SelectedIndex = index;
                }
                else if (DropDownStyle == ComboBoxStyle.DropDown)
                {
                    base.Text = value;
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing)
            {
                return;
            }
            object newValue = ValueOfIndex(SelectedIndex);
            if (SelectedIndex >= 0 && !EditorStyle.SameValue(newValue, editValue))
            {
                if (!RaiseChanging(editValue, newValue))
                {
                    syncing = true;
                    SelectedIndex = lastIndex;
                    syncing = false;
                    return;
                }
                editValue = newValue;
                lastIndex = SelectedIndex;
                Properties.RaiseSelectedIndexChanged(this);
                RaiseChanged();
            }
            else if (SelectedIndex != lastIndex)
            {
                lastIndex = SelectedIndex;
                if (SelectedIndex < 0)
                {
                    // Selecting nothing clears the value.
                    editValue = null;
                }
                Properties.RaiseSelectedIndexChanged(this);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (syncing || DropDownStyle != ComboBoxStyle.DropDown || SelectedIndex >= 0 || !Focused)
            {
                return;
            }
            string text = base.Text;
            if (EditorStyle.SameValue(text, editValue))
            {
                return;
            }
            if (!RaiseChanging(editValue, text))
            {
                return;
            }
            editValue = text;
            RaiseChanged();
        }
    }

    /// <summary>
    /// A drop-down of described values with images; the value is the chosen item's Value.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        internal override RepositoryItemComboBox CreateProperties()
        {
            return new RepositoryItemImageComboBox();
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        internal override bool AllowsTyping
        {
            get { return false; }
        }

        public ImageComboBoxItem SelectedItem
        {
            get { return base.SelectedItem as ImageComboBoxItem; }
            set { base.SelectedItem = value; }
        }

        internal override int IndexOfValue(object value)
        {
            return Properties.Items.IndexOfValue(value);
        }

        internal override object ValueOfIndex(int index)
        {
            return index >= 0 && index < Properties.Items.Count ? Properties.Items[index].Value : null;
        }

        internal override string FormatText(object value)
        {
            ImageComboBoxItem item = Properties.Items.GetItem(value);
            return item != null ? item.Description : base.FormatText(value);
        }

        public new event ListBoxDrawItemEventHandler DrawItem;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            ListBoxDrawItemEventHandler handler = DrawItem;
            if (handler != null && e.Index >= 0 && e.Index < Items.Count)
            {
                AppearanceObject appearance = new AppearanceObject();
                appearance.BackColor = e.BackColor;
                appearance.ForeColor = e.ForeColor;
                appearance.Font = e.Font;
                ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(e.Graphics, appearance, e.Bounds, Items[e.Index], e.Index);
                handler(this, args);
                if (args.Handled)
                {
                    return;
                }
            }
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ImageComboBoxItem item = Items[e.Index] as ImageComboBoxItem;
                int x = e.Bounds.X + 2;
                if (item != null)
                {
                    Image image = Utils.ImageCollection.GetImage(Properties.SmallImages, item.ImageIndex);
                    if (image != null)
                    {
                        int size = Math.Min(16, e.Bounds.Height);
                        e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size));
                        x += size + 3;
                    }
                }
                TextRenderer.DrawText(e.Graphics, Convert.ToString(Items[e.Index]), e.Font,
                    new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// A drop-down over a data source; the value is the value member of the chosen row.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private object boundSource;
        private string boundDisplay;
        private string boundValue;
        private object editValue;
        private bool syncing;

        public LookUpEdit()
        {
            AttachProperties(new RepositoryItemLookUpEdit());
        }

        internal void AttachProperties(RepositoryItemLookUpEdit item)
        {
            AttachPopupProperties(item);
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)PopupProperties; }
        }

        internal override bool AllowsTyping
        {
            get { return false; }
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemLookUpEdit item = Properties;
            if (ReferenceEquals(boundSource, item.DataSource) && boundDisplay == item.DisplayMember && boundValue == item.ValueMember)
            {
                return;
            }
            boundSource = item.DataSource;
            boundDisplay = item.DisplayMember;
            boundValue = item.ValueMember;
            syncing = true;
            try
            {
                DataSource = null;
                DisplayMember = item.DisplayMember ?? string.Empty;
                ValueMember = string.IsNullOrEmpty(item.ValueMember) ? string.Empty : item.ValueMember;
                DataSource = item.DataSource;
                SelectByValue(editValue);
            }
            finally
            {
                syncing = false;
            }
        }

        private void SelectByValue(object value)
        {
            if (value == null)
            {
                SelectedIndex = -1;
                return;
            }
            if (!string.IsNullOrEmpty(ValueMember))
            {
                SelectedValue = value;
                if (!EditorStyle.SameValue(SelectedValue, value))
                {
                    SelectedIndex = -1;
                }
                return;
            }
            SelectedIndex = Items.IndexOf(value);
        }

        private object CurrentValue()
        {
            if (SelectedIndex < 0)
            {
                return null;
            }
            return string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
        }

        public override object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                editValue = value;
                syncing = true;
                try
                {
                    SelectByValue(value);
                }
                finally
                {
                    syncing = false;
                }
                if (!EditorStyle.SameValue(old, value))
                {
                    Properties.RaiseEditValueChanged(this);
                }
            }
        }

        public int ItemIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (syncing)
            {
                return;
            }
            object newValue = CurrentValue();
            if (EditorStyle.SameValue(newValue, editValue))
            {
                return;
            }
            if (!RaiseChanging(editValue, newValue))
            {
                syncing = true;
                SelectByValue(editValue);
                syncing = false;
                return;
            }
            editValue = newValue;
            RaiseChanged();
        }
    }

    /// <summary>
    /// A date editor. It may be empty (a null value); its popup holds a calendar.
    /// </summary>
    public class DateEdit : DateTimePicker, BaseEdit, IPopupControl
    {
        private RepositoryItemDateEdit properties;
        private object editValue;
        private bool syncing;
        private Form popupWindow;
        private DateEditCalendar calendar;
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            ToolStripMenuItem clear = new ToolStripMenuItem("Clear");
            clear.Click += (s, e) => EditValue = null;
            menu.Items.Add(clear);
            menu.Opening += OnMenuOpening;
            ContextMenuStrip = menu;
            AttachProperties(new RepositoryItemDateEdit());
            ShowValue();
        }

        internal void AttachProperties(RepositoryItemDateEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemDateEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public event EventHandler DateTimeChanged;

        public new event CloseUpEventHandler CloseUp
        {
            add { properties.CloseUp += value; }
            remove { properties.CloseUp -= value; }
        }

        public event EventHandler Popup
        {
            add { properties.Popup += value; }
            remove { properties.Popup -= value; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                editValue = value == DBNull.Value ? null : value;
                ShowValue();
                if (!EditorStyle.SameValue(old, editValue))
                {
                    RaiseValueEvents();
                }
            }
        }

        public DateTime DateTime
        {
            get { return editValue is DateTime ? (DateTime)editValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        /// <summary>
        /// The date parts are chosen by the picker itself; there is no free text to select.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }

        /// <summary>
        /// The popup of the editor; its first control is the calendar holding the picked date.
        /// </summary>
        public Control PopupWindow
        {
            get
            {
                // This window is built on first use and never shown by the stub. The drop-down the
                // user sees is the DateTimePicker's own calendar, and this calendar only receives
                // the picked date at close-up. In DevExpress, PopupWindow is the popup that is
                // actually shown.
                if (popupWindow == null)
                {
                    popupWindow = new Form();
                    popupWindow.FormBorderStyle = FormBorderStyle.None;
                    popupWindow.ShowInTaskbar = false;
                    calendar = new DateEditCalendar();
                    popupWindow.Controls.Add(calendar);
                    popupWindow.ClientSize = calendar.Size;
                }
                return popupWindow;
            }
        }

        private void ShowValue()
        {
            syncing = true;
            try
            {
                if (editValue is DateTime)
                {
                    DateTime date = (DateTime)editValue;
                    if (date >= MinDate && date <= MaxDate)
                    {
                        Value = date;
                    }
                    Format = string.IsNullOrEmpty(properties.DisplayFormat.FormatString) || properties.DisplayFormat.FormatString == "d"
                        ? DateTimePickerFormat.Short : DateTimePickerFormat.Custom;
                    if (Format == DateTimePickerFormat.Custom)
                    {
                        CustomFormat = ToCustomFormat(properties.DisplayFormat.FormatString);
                    }
                }
                else
                {
                    Format = DateTimePickerFormat.Custom;
                    CustomFormat = " ";
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private static string ToCustomFormat(string format)
        {
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            switch (format)
            {
                case "G":
                    return info.ShortDatePattern + " " + info.LongTimePattern;
                case "g":
                    return info.ShortDatePattern + " " + info.ShortTimePattern;
                case "D":
                    return info.LongDatePattern;
                default:
                    return format;
            }
        }

        private void RaiseValueEvents()
        {
            IsModified = true;
            EventHandler handler = DateTimeChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            properties.RaiseEditValueChanged(this);
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (syncing)
            {
                return;
            }
            object newValue = Value;
            if (!properties.RaiseEditValueChanging(this, new ChangingEventArgs(editValue, newValue)))
            {
                ShowValue();
                return;
            }
            editValue = newValue;
            ShowValue();
            RaiseValueEvents();
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            properties.RaisePopup(this);
        }

        protected override void OnCloseUp(EventArgs e)
        {
            base.OnCloseUp(e);
            Control window = PopupWindow;
            calendar.SetDate(Value);
            CloseUpEventArgs args = new CloseUpEventArgs(Value, true);
            properties.RaiseCloseUp(this, args);
            if (args.AcceptValue)
            {
                EditValue = args.Value;
            }
            else
            {
                ShowValue();
            }
        }

        private void OnMenuOpening(object sender, CancelEventArgs e)
        {
            properties.RaiseBeforeShowMenu(this, new BeforeShowMenuEventArgs(menu));
            e.Cancel = menu.Items.Count == 0 || !menu.Enabled;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            if (!e.Handled && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back) && properties.AllowNullInput != DefaultBoolean.False)
            {
                EditValue = null;
                e.Handled = true;
            }
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
            {
                e.Handled = true;
                Parent.SelectNextControl(this, true, true, true, true);
            }
            base.OnKeyDown(e);
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            Enabled = Enabled;
            ShowValue();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (popupWindow != null)
                {
                    popupWindow.Dispose();
                }
                menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A number editor with spin buttons.
    /// </summary>
    public class SpinEdit : NumericUpDown, BaseEdit
    {
        private RepositoryItemSpinEdit properties;
        private bool syncing;

        public SpinEdit()
        {
            AttachProperties(new RepositoryItemSpinEdit());
        }

        internal void AttachProperties(RepositoryItemSpinEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemSpinEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public object EditValue
        {
            get { return Value; }
            set
            {
                decimal number = 0m;
                if (value != null && value != DBNull.Value)
                {
                    number = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                }
                Value = Math.Max(Minimum, Math.Min(Maximum, number));
            }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public void SelectAll()
        {
            Select(0, Text.Length);
        }

        public void DeselectAll()
        {
            Select(Text.Length, 0);
        }

        private decimal lastValue;

        protected override void OnValueChanged(EventArgs e)
        {
            if (syncing)
            {
                base.OnValueChanged(e);
                return;
            }
            if (!properties.RaiseEditValueChanging(this, new ChangingEventArgs(lastValue, Value)))
            {
                syncing = true;
                Value = lastValue;
                syncing = false;
                return;
            }
            lastValue = Value;
            IsModified = true;
            base.OnValueChanged(e);
            properties.RaiseEditValueChanged(this);
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            syncing = true;
            try
            {
                // When MinValue and MaxValue are both zero, DevExpress applies no limit. This stub
                // instead clamps values to plus or minus one billion, because NumericUpDown always
                // needs bounds.
                bool unlimited = properties.MinValue == 0m && properties.MaxValue == 0m;
                Minimum = unlimited ? -1000000000m : properties.MinValue;
                Maximum = unlimited ? 1000000000m : properties.MaxValue;
                DecimalPlaces = properties.IsFloatValue ? 2 : 0;
                ReadOnly = properties.ReadOnly;
                lastValue = Value;
            }
            finally
            {
                syncing = false;
            }
            EditorStyle.Apply(this, properties, properties.ReadOnly);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
            {
                e.Handled = true;
                Parent.SelectNextControl(this, true, true, true, true);
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// A check box whose value maps to the checked, unchecked and grayed values of its settings.
    /// </summary>
    public class CheckEdit : CheckBox, BaseEdit
    {
        private RepositoryItemCheckEdit properties;
        private bool syncing;
        private CheckState lastState;

        public CheckEdit()
        {
            AttachProperties(new RepositoryItemCheckEdit());
        }

        internal void AttachProperties(RepositoryItemCheckEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public object EditValue
        {
            get { return properties.FromCheckState(CheckState); }
            set { CheckState = properties.ToCheckState(value); }
        }

        /// <summary>
        /// The text is the caption of the properties, so a later change of them keeps it.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (properties != null && !syncing)
                {
                    properties.Caption = value;
                }
                base.Text = value;
            }
        }

        private bool inPlace;

        /// <summary>
        /// An editor a grid or tree opens in its cell shows only the check box, as the cell's painter does.
        /// </summary>
        internal bool InPlace
        {
            set { inPlace = value; OnPropertiesChanged(this, EventArgs.Empty); }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool AutoSizeInLayoutControl { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }

        public CheckEditViewInfo GetViewInfo()
        {
            CheckEditViewInfo info = new CheckEditViewInfo(properties);
            info.EditValue = EditValue;
            info.Bounds = ClientRectangle;
            info.CalcViewInfo(null);
            return info;
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            if (syncing)
            {
                base.OnCheckStateChanged(e);
                return;
            }
            if (!properties.RaiseEditValueChanging(this, new ChangingEventArgs(properties.FromCheckState(lastState), EditValue)))
            {
                syncing = true;
                CheckState = lastState;
                syncing = false;
                return;
            }
            lastState = CheckState;
            IsModified = true;
            base.OnCheckStateChanged(e);
            if (Checked && properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    CheckEdit other = sibling as CheckEdit;
                    if (other != null && other != this && other.properties.RadioGroupIndex == properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            properties.RaiseCheckedChanged(this);
            properties.RaiseEditValueChanged(this);
        }

        protected override void OnClick(EventArgs e)
        {
            if (properties.ReadOnly)
            {
                return;
            }
            if (Checked && properties.RadioGroupIndex >= 0)
            {
                properties.RaiseClick(this, e);
                return;
            }
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            properties.RaiseMouseDown(this, e);
            base.OnMouseDown(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            properties.RaiseKeyDown(this, e);
            base.OnKeyDown(e);
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            syncing = true;
            try
            {
                Text = inPlace ? "" : properties.Caption;
                ThreeState = properties.ValueGrayed != null;
                AutoCheck = !properties.ReadOnly;
                CheckAlign = properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                lastState = CheckState;
            }
            finally
            {
                syncing = false;
            }
            properties.Appearance.ApplyTo(this);
        }
    }

    /// <summary>
    /// A group of radio buttons; the value is the chosen item's Value.
    /// </summary>
    public class RadioGroup : Panel, BaseEdit, ISupportInitialize
    {
        private RepositoryItemRadioGroup properties;
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int selectedIndex = -1;
        private bool syncing;

        public RadioGroup()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            AttachProperties(new RepositoryItemRadioGroup());
        }

        internal void AttachProperties(RepositoryItemRadioGroup item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemRadioGroup Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { properties.SelectedIndexChanged += value; }
            remove { properties.SelectedIndexChanged -= value; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { Select(value, false); }
        }

        public object EditValue
        {
            get { return selectedIndex >= 0 && selectedIndex < properties.Items.Count ? properties.Items[selectedIndex].Value : null; }
            // Here, a value that no item holds clears the selection, and EditValue then reads
            // null. DevExpress keeps the assigned value as EditValue while selecting no item.
            set { Select(properties.Items.GetItemIndexByValue(value), false); }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }

        public void BeginInit()
        {
            properties.BeginInit();
        }

        public void EndInit()
        {
            properties.EndInit();
        }

        private void Select(int index, bool byUser)
        {
            if (index < -1 || index >= properties.Items.Count)
            {
                index = -1;
            }
            if (index == selectedIndex)
            {
                return;
            }
            object oldValue = EditValue;
            object newValue = index >= 0 ? properties.Items[index].Value : null;
            if (byUser && !properties.RaiseEditValueChanging(this, new ChangingEventArgs(oldValue, newValue)))
            {
                SyncButtons();
                return;
            }
            selectedIndex = index;
            SyncButtons();
            if (byUser)
            {
                IsModified = true;
            }
            properties.RaiseSelectedIndexChanged(this);
            properties.RaiseEditValueChanged(this);
        }

        private void SyncButtons()
        {
            syncing = true;
            try
            {
                for (int i = 0; i < buttons.Count; i++)
                {
                    buttons[i].Checked = i == selectedIndex;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            properties.Appearance.ApplyTo(this);
            bool same = buttons.Count == properties.Items.Count;
            for (int i = 0; same && i < buttons.Count; i++)
            {
                same = buttons[i].Text == (properties.Items[i].Description ?? string.Empty);
            }
            if (!same)
            {
                RebuildButtons();
            }
            foreach (RadioButton button in buttons)
            {
                button.AutoCheck = !properties.ReadOnly;
            }
        }

        private void RebuildButtons()
        {
            foreach (RadioButton button in buttons)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            buttons.Clear();
            for (int i = 0; i < properties.Items.Count; i++)
            {
                RadioGroupItem item = properties.Items[i];
                RadioButton button = new RadioButton();
                button.Text = item.Description ?? string.Empty;
                button.Enabled = item.Enabled;
                button.AutoSize = false;
                button.BackColor = Color.Transparent;
                int index = i;
                button.CheckedChanged += (s, e) =>
                {
                    if (!syncing && ((RadioButton)s).Checked)
                    {
                        Select(index, true);
                    }
                };
                buttons.Add(button);
                Controls.Add(button);
            }
            if (selectedIndex >= buttons.Count)
            {
                selectedIndex = -1;
            }
            SyncButtons();
            ArrangeButtons();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ArrangeButtons();
        }

        /// <summary>
        /// Items go in one column when the group is tall enough or asked to, else side by side.
        /// </summary>
        private void ArrangeButtons()
        {
            if (buttons.Count == 0)
            {
                return;
            }
            Rectangle area = DisplayRectangle;
            int rowHeight = Math.Max(Font.Height + 6, 20);
            bool column = properties.ItemsLayout == RadioGroupItemsLayout.Column || area.Height >= rowHeight * buttons.Count;
            int columns = properties.Columns > 0 ? properties.Columns : (column ? 1 : buttons.Count);
            int rows = (buttons.Count + columns - 1) / columns;
            int width = Math.Max(1, area.Width / columns);
            int height = Math.Max(rowHeight, rows > 0 ? area.Height / rows : rowHeight);
            if (!column)
            {
                height = Math.Max(rowHeight, area.Height / Math.Max(1, rows));
            }
            for (int i = 0; i < buttons.Count; i++)
            {
                int row = i / columns;
                int col = i % columns;
                buttons[i].Bounds = new Rectangle(area.X + 4 + col * width, area.Y + row * height, width - 4, height);
            }
        }
    }

    /// <summary>
    /// An image editor; the value is the image, or the bytes of one.
    /// </summary>
    public class PictureEdit : PictureBox, BaseEdit
    {
        private RepositoryItemPictureEdit properties;
        private object editValue;

        public PictureEdit()
        {
            AttachProperties(new RepositoryItemPictureEdit());
        }

        internal void AttachProperties(RepositoryItemPictureEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemPictureEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                editValue = value;
                base.Image = ToImage(value);
                if (!ReferenceEquals(old, value))
                {
                    properties.RaiseEditValueChanged(this);
                }
            }
        }

        public new Image Image
        {
            get { return base.Image; }
            set { EditValue = value; }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public bool ShowToolTips { get; set; }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }

        private static Image ToImage(object value)
        {
            Image image = value as Image;
            if (image != null)
            {
                return image;
            }
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        return new Bitmap(Image.FromStream(stream));
                    }
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            switch (properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                    SizeMode = PictureBoxSizeMode.StretchImage;
                    break;
                case PictureSizeMode.Zoom:
                    SizeMode = PictureBoxSizeMode.Zoom;
                    break;
                case PictureSizeMode.Squeeze:
                    // Squeeze is decided only when the settings change, from the image and size at
                    // that moment. A later image or resize keeps the earlier choice, while
                    // DevExpress applies Squeeze each time it paints.
                    SizeMode = base.Image != null && (base.Image.Width > Width || base.Image.Height > Height)
                        ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
                    break;
                default:
                    SizeMode = PictureBoxSizeMode.Normal;
                    break;
            }
            BorderStyle = properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                : System.Windows.Forms.BorderStyle.FixedSingle;
            if (!properties.Appearance.BackColor.IsEmpty)
            {
                BackColor = properties.Appearance.BackColor;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            properties.RaiseClick(this, e);
            base.OnClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            properties.RaiseMouseDown(this, e);
            base.OnMouseDown(e);
        }
    }

    /// <summary>
    /// A link; clicking it raises OpenLink and, unless a handler took it, opens the link value.
    /// </summary>
    public class HyperLinkEdit : LinkLabel, BaseEdit
    {
        private RepositoryItemHyperLinkEdit properties;
        private object editValue;

        public HyperLinkEdit()
        {
            AutoSize = false;
            AttachProperties(new RepositoryItemHyperLinkEdit());
        }

        internal void AttachProperties(RepositoryItemHyperLinkEdit item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemHyperLinkEdit Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event OpenLinkEventHandler OpenLink
        {
            add { properties.OpenLink += value; }
            remove { properties.OpenLink -= value; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                object old = editValue;
                editValue = value;
                ShowText();
                if (!EditorStyle.SameValue(old, value))
                {
                    properties.RaiseEditValueChanged(this);
                }
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { EditValue = value; }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        public string ToolTip
        {
            set { ControlTips.Set(this, value); }
        }

        public SuperToolTip SuperTip
        {
            set { ControlTips.Set(this, value); }
        }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }

        private void ShowText()
        {
            string caption = properties.Caption;
            base.Text = !string.IsNullOrEmpty(caption) ? caption : Convert.ToString(editValue, CultureInfo.CurrentCulture);
            LinkArea = new LinkArea(0, base.Text.Length);
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            ShowText();
            if (properties.Image != null)
            {
                Image = properties.Image;
                ImageAlign = ContentAlignment.MiddleLeft;
            }
            properties.Appearance.ApplyTo(this);
            if (!properties.Appearance.ForeColor.IsEmpty)
            {
                LinkColor = properties.Appearance.ForeColor;
            }
            TextAlign = properties.Appearance.TextOptions.ToContentAlignment();
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            ShowLink();
        }

        /// <summary>
        /// Raises OpenLink; when no handler marks it handled, the link value is opened.
        /// </summary>
        internal void ShowLink()
        {
            properties.RaiseClick(this, EventArgs.Empty);
            OpenLinkEventArgs args = new OpenLinkEventArgs(editValue);
            if (properties.RaiseOpenLink(this, args))
            {
                return;
            }
            string target = Convert.ToString(args.EditValue, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(target))
            {
                return;
            }
            try
            {
                Process.Start(target);
            }
            catch (Win32Exception)
            {
            }
            catch (FileNotFoundException)
            {
            }
        }
    }

    /// <summary>
    /// A progress bar; its settings class comes from the editor registry when a custom editor name is used.
    /// </summary>
    public class ProgressBarControl : ProgressBar, BaseEdit
    {
        private RepositoryItemProgressBar properties;

        public ProgressBarControl()
        {
            Registrator.EditorClassInfo info = Registrator.EditorRegistrationInfo.Default.Editors[EditorTypeName];
            RepositoryItemProgressBar item = null;
            if (info != null && info.PropertiesType != null && typeof(RepositoryItemProgressBar).IsAssignableFrom(info.PropertiesType))
            {
                item = (RepositoryItemProgressBar)Activator.CreateInstance(info.PropertiesType);
            }
            AttachProperties(item ?? new RepositoryItemProgressBar());
        }

        public virtual string EditorTypeName
        {
            get { return "ProgressBar"; }
        }

        internal void AttachProperties(RepositoryItemProgressBar item)
        {
            if (properties != null)
            {
                properties.PropertiesChanged -= OnPropertiesChanged;
            }
            properties = item;
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        public RepositoryItemProgressBar Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public int Position
        {
            get { return Value; }
            set
            {
                int position = Math.Max(Minimum, Math.Min(Maximum, value));
                if (position != Value)
                {
                    Value = position;
                    properties.RaiseEditValueChanged(this);
                }
            }
        }

        public object EditValue
        {
            get { return Position; }
            set { Position = value == null || value == DBNull.Value ? Minimum : Convert.ToInt32(value, CultureInfo.CurrentCulture); }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }


        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            Minimum = Math.Min(properties.Minimum, properties.Maximum);
            Maximum = Math.Max(properties.Minimum, properties.Maximum);
            Step = properties.Step;
        }
    }

    public class MarqueeProgressBarControl : ProgressBar, BaseEdit
    {
        private readonly RepositoryItemMarqueeProgressBar properties = new RepositoryItemMarqueeProgressBar();
        private object editValue;

        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            properties.OwnerEdit = this;
            MarqueeAnimationSpeed = 100;
        }

        public RepositoryItemMarqueeProgressBar Properties
        {
            get { return properties; }
        }

        RepositoryItem BaseEdit.Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return editValue; }
            set { editValue = value; Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }

        public string ErrorText { get; set; }

        public bool IsModified { get; set; }

        public IStyleController StyleController { get; set; }

        /// <summary>
        /// This editor shows no text that could be selected.
        /// </summary>
        public void SelectAll()
        {
        }

        public void DeselectAll()
        {
        }
    }

    public class CalendarControl : MonthCalendar
    {
        public CalendarControl()
        {
            MaxSelectionCount = 1;
        }

        public DateTime DateTime
        {
            get { return SelectionStart; }
            set { SetDate(value); IsDateCleared = false; }
        }

        public bool IsDateCleared { get; set; }
    }

    public class BaseListBoxControl : ListBox, ISupportInitialize
    {
        private object imageList;

        public BaseListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ItemHeight = 18;
        }

        public class SelectedItemCollection : ReadOnlyCollectionBase
        {
            internal SelectedItemCollection(IEnumerable items)
            {
                foreach (object item in items)
                {
                    InnerList.Add(item);
                }
            }

            public object this[int index]
            {
                get { return InnerList[index]; }
            }
        }

        public new SelectedItemCollection SelectedItems
        {
            get { return new SelectedItemCollection(base.SelectedItems); }
        }

        public int ItemCount
        {
            get { return Items.Count; }
        }

        public object ImageList
        {
            get { return imageList; }
            set { imageList = value; Invalidate(); }
        }

        public string ImageIndexMember { get; set; }

        public IStyleController StyleController { get; set; }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        /// <summary>
        /// The image index of an item: its image combo index, or its image index member.
        /// </summary>
        private int GetImageIndex(object item)
        {
            ImageComboBoxItem comboItem = item as ImageComboBoxItem;
            if (comboItem != null)
            {
                return comboItem.ImageIndex;
            }
            if (item == null || string.IsNullOrEmpty(ImageIndexMember))
            {
                return -1;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(ImageIndexMember, true);
            if (property == null)
            {
                return -1;
            }
            object value = property.GetValue(item);
            try
            {
                return value == null ? -1 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return -1;
            }
            catch (InvalidCastException)
            {
                return -1;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                object item = Items[e.Index];
                int x = e.Bounds.X + 2;
                Image image = Utils.ImageCollection.GetImage(imageList, GetImageIndex(item));
                if (image != null)
                {
                    int size = Math.Min(16, e.Bounds.Height);
                    e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size));
                    x += size + 3;
                }
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font,
                    new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// Items added to the list are selected as list box items holding them; a list bound to a
    /// data source selects its records.
    /// </summary>
    public class ImageListBoxControl : BaseListBoxControl
    {
        public new object SelectedItem
        {
            get
            {
                if (DataSource != null || base.SelectedItem == null)
                {
                    return base.SelectedItem;
                }
                return new ListBoxItem { Value = base.SelectedItem };
            }
            set
            {
                ListBoxItem item = value as ListBoxItem;
                base.SelectedItem = item != null ? item.Value : value;
            }
        }

        public new object SelectedValue
        {
            get { return DataSource != null ? base.SelectedValue : base.SelectedItem; }
            set
            {
                if (DataSource != null)
                {
                    base.SelectedValue = value;
                }
                else
                {
                    base.SelectedItem = value;
                }
            }
        }
    }

    public class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index)
        {
            Graphics = graphics;
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
        }

        public Graphics Graphics { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public Rectangle Bounds { get; private set; }

        public object Item { get; private set; }

        public int Index { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    /// <summary>
    /// A list of check boxes; items are kept as CheckedListBoxItem objects.
    /// </summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(this);
        }

        public new CheckedListBoxItemCollection Items { get; private set; }

        public new IList<CheckedListBoxItem> CheckedItems
        {
            get
            {
                List<CheckedListBoxItem> items = new List<CheckedListBoxItem>();
                foreach (object item in base.CheckedItems)
                {
                    items.Add((CheckedListBoxItem)item);
                }
                return items;
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public IStyleController StyleController { get; set; }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>
        /// The index of the item with the given value, or -1.
        /// </summary>
        public int FindItem(object value)
        {
            for (int i = 0; i < base.Items.Count; i++)
            {
                CheckedListBoxItem item = (CheckedListBoxItem)base.Items[i];
                if (EditorStyle.SameValue(item.Value, value))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            CheckedListBoxItem item = (CheckedListBoxItem)base.Items[ice.Index];
            item.CheckState = ice.NewValue;
            BeginInvokeItemCheck(ice.Index, ice.NewValue);
        }

        private void BeginInvokeItemCheck(int index, CheckState state)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(() => RaiseItemCheck(index, state)));
            }
            else
            {
                RaiseItemCheck(index, state);
            }
        }

        private void RaiseItemCheck(int index, CheckState state)
        {
            DevExpress.XtraEditors.Controls.ItemCheckEventHandler handler = ItemCheck;
            if (handler != null)
            {
                handler(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state));
            }
        }

        public class CheckedListBoxItemCollection : IEnumerable
        {
            private readonly CheckedListBoxControl owner;

            internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
            {
                this.owner = owner;
            }

            private ObjectCollection Inner
            {
                get { return ((CheckedListBox)owner).Items; }
            }

            public int Count
            {
                get { return Inner.Count; }
            }

            public CheckedListBoxItem this[int index]
            {
                get { return (CheckedListBoxItem)Inner[index]; }
            }

            public int Add(object value, bool isChecked)
            {
                CheckedListBoxItem item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value, isChecked);
                item.CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
                return Inner.Add(item, isChecked);
            }

            public int Add(object value)
            {
                CheckedListBoxItem item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
                return Inner.Add(item, item.CheckState);
            }

            public void Clear()
            {
                Inner.Clear();
            }

            public IEnumerator GetEnumerator()
            {
                return Inner.GetEnumerator();
            }
        }
    }

    public enum NavigatorButtonType
    {
        Custom,
        First,
        PrevPage,
        Prev,
        Next,
        NextPage,
        Last,
        Append,
        Remove,
        Edit,
        EndEdit,
        CancelEdit
    }

    public enum NavigatorButtonsTextLocation
    {
        None,
        Begin,
        Center,
        End
    }

    public class NavigatorButton
    {
        private bool visible = true;
        private bool enabled = true;

        internal NavigatorButton(NavigatorButtonType type, string text)
        {
            ButtonType = type;
            Text = text;
        }

        internal event EventHandler Changed;

        public NavigatorButtonType ButtonType { get; private set; }

        internal string Text { get; private set; }

        public string Hint { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class NavigatorButtons
    {
        internal NavigatorButtons()
        {
            First = new NavigatorButton(NavigatorButtonType.First, "|<");
            PrevPage = new NavigatorButton(NavigatorButtonType.PrevPage, "<<");
            Prev = new NavigatorButton(NavigatorButtonType.Prev, "<");
            Next = new NavigatorButton(NavigatorButtonType.Next, ">");
            NextPage = new NavigatorButton(NavigatorButtonType.NextPage, ">>");
            Last = new NavigatorButton(NavigatorButtonType.Last, ">|");
            Append = new NavigatorButton(NavigatorButtonType.Append, "+");
            Remove = new NavigatorButton(NavigatorButtonType.Remove, "-");
            Edit = new NavigatorButton(NavigatorButtonType.Edit, "Edit");
            EndEdit = new NavigatorButton(NavigatorButtonType.EndEdit, "OK");
            CancelEdit = new NavigatorButton(NavigatorButtonType.CancelEdit, "Cancel");
        }

        public NavigatorButton First { get; private set; }

        public NavigatorButton PrevPage { get; private set; }

        public NavigatorButton Prev { get; private set; }

        public NavigatorButton Next { get; private set; }

        public NavigatorButton NextPage { get; private set; }

        public NavigatorButton Last { get; private set; }

        public NavigatorButton Append { get; private set; }

        public NavigatorButton Remove { get; private set; }

        public NavigatorButton Edit { get; private set; }

        public NavigatorButton EndEdit { get; private set; }

        public NavigatorButton CancelEdit { get; private set; }

        internal IEnumerable<NavigatorButton> All
        {
            get
            {
                return new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
            }
        }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button)
        {
            Button = button;
        }

        public NavigatorButton Button { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);

    /// <summary>
    /// Buttons that move a position through a list, with "item n of m" text.
    /// </summary>
    public class DataNavigator : ToolStrip
    {
        private readonly ToolStripLabel positionLabel = new ToolStripLabel();
        private object dataSource;
        private int position = -1;

        public DataNavigator()
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
            RenderMode = ToolStripRenderMode.System;
            Buttons = new NavigatorButtons();
            TextStringFormat = "Record {0} of {1}";
            TextLocation = NavigatorButtonsTextLocation.Center;
            foreach (NavigatorButton button in Buttons.All)
            {
                button.Changed += (s, e) => RebuildItems();
            }
            RebuildItems();
        }

        public event NavigatorButtonClickEventHandler ButtonClick;

        public event EventHandler PositionChanged;

        public NavigatorButtons Buttons { get; private set; }

        public string TextStringFormat { get; set; }

        public NavigatorButtonsTextLocation TextLocation { get; set; }

        public IStyleController StyleController { get; set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                Position = Count > 0 ? 0 : -1;
                UpdateState();
            }
        }

        /// <summary>
        /// In DevExpress the navigator moves the current record of its data source's binding
        /// manager, so bound controls follow it. Here the position is the navigator's own number
        /// and moves nothing else.
        /// </summary>
        public int Position
        {
            get { return position; }
            set
            {
                int count = Count;
                int newPosition = count == 0 ? -1 : Math.Max(0, Math.Min(count - 1, value));
                if (newPosition == position)
                {
                    UpdateState();
                    return;
                }
                position = newPosition;
                UpdateState();
                EventHandler handler = PositionChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        private int Count
        {
            get
            {
                ICollection collection = dataSource as ICollection;
                if (collection != null)
                {
                    return collection.Count;
                }
                IListSource listSource = dataSource as IListSource;
                return listSource != null ? listSource.GetList().Count : 0;
            }
        }

        private void RebuildItems()
        {
            Items.Clear();
            foreach (NavigatorButton button in Buttons.All)
            {
                if (!button.Visible)
                {
                    continue;
                }
                ToolStripButton item = new ToolStripButton(button.Text);
                item.Tag = button;
                item.ToolTipText = button.Hint;
                item.Click += (s, e) => OnButtonClick(button);
                Items.Add(item);
            }
            if (TextLocation == NavigatorButtonsTextLocation.Begin)
            {
                Items.Insert(0, positionLabel);
            }
            else if (TextLocation != NavigatorButtonsTextLocation.None)
            {
                Items.Add(positionLabel);
            }
            UpdateState();
        }

        private void OnButtonClick(NavigatorButton button)
        {
            NavigatorButtonClickEventArgs args = new NavigatorButtonClickEventArgs(button);
            NavigatorButtonClickEventHandler handler = ButtonClick;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Handled)
            {
                return;
            }
            // In this stub, Append, Remove, Edit, EndEdit and CancelEdit only raise ButtonClick
            // and change no data, while DevExpress adds, deletes or edits records for them. The
            // page buttons always move by ten records here.
            switch (button.ButtonType)
            {
                case NavigatorButtonType.First:
                    Position = 0;
                    break;
                case NavigatorButtonType.Prev:
                    Position = position - 1;
                    break;
                case NavigatorButtonType.Next:
                    Position = position + 1;
                    break;
                case NavigatorButtonType.Last:
                    Position = Count - 1;
                    break;
                case NavigatorButtonType.PrevPage:
                    Position = position - 10;
                    break;
                case NavigatorButtonType.NextPage:
                    Position = position + 10;
                    break;
            }
        }

        private void UpdateState()
        {
            int count = Count;
            positionLabel.Text = string.Format(CultureInfo.CurrentCulture, TextStringFormat ?? string.Empty, position + 1, count);
            foreach (ToolStripItem item in Items)
            {
                NavigatorButton button = item.Tag as NavigatorButton;
                if (button == null)
                {
                    continue;
                }
                bool atStart = position <= 0;
                bool atEnd = position >= count - 1;
                switch (button.ButtonType)
                {
                    case NavigatorButtonType.First:
                    case NavigatorButtonType.Prev:
                    case NavigatorButtonType.PrevPage:
                        item.Enabled = button.Enabled && !atStart;
                        break;
                    case NavigatorButtonType.Next:
                    case NavigatorButtonType.Last:
                    case NavigatorButtonType.NextPage:
                        item.Enabled = button.Enabled && !atEnd;
                        break;
                    default:
                        item.Enabled = button.Enabled;
                        break;
                }
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// An error provider that also gives each editor its error text and can clear all errors at once.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
        private readonly List<Control> controls = new List<Control>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container)
            : base(container)
        {
        }

        public new void SetError(Control control, string value)
        {
            base.SetError(control, value);
            BaseEdit edit = control as BaseEdit;
            if (edit != null)
            {
                edit.ErrorText = value;
            }
            if (!controls.Contains(control))
            {
                controls.Add(control);
            }
        }

        public bool HasErrors
        {
            get
            {
                foreach (Control control in controls)
                {
                    if (!string.IsNullOrEmpty(GetError(control)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void ClearErrors()
        {
            foreach (Control control in controls.ToArray())
            {
                SetError(control, string.Empty);
            }
            controls.Clear();
            Clear();
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>
    /// The list shown in a drop-down editor's popup.
    /// </summary>
    public class PopupListBox : ListBox
    {
        private ToolTipController toolTipController;

        internal PopupListBox(PopupBaseEdit owner)
        {
            OwnerEdit = owner;
            Dock = DockStyle.Fill;
        }

        public PopupBaseEdit OwnerEdit { get; private set; }

        public ToolTipController ToolTipController
        {
            get { return toolTipController; }
            set { ControlTips.Attach(toolTipController, value, this); toolTipController = value; }
        }
    }

    public class PopupListBoxForm : Form
    {
        internal PopupListBoxForm(PopupBaseEdit owner)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ListBox = new PopupListBox(owner);
            Controls.Add(ListBox);
        }

        public PopupListBox ListBox { get; private set; }

        internal void Fill(IList items)
        {
            ListBox.BeginUpdate();
            ListBox.Items.Clear();
            foreach (object item in items)
            {
                ListBox.Items.Add(item);
            }
            ListBox.EndUpdate();
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The calendar of a date editor's popup.
    /// </summary>
    public class DateEditCalendar : CalendarControl
    {
    }
}
