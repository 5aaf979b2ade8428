// Stands in for the DevExpress WinForms controls: editor settings (repository items), their painters and registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Imitates the DevExpress editor settings classes. Each repository item holds an editor's
    /// options and events. It reports option changes through PropertiesChanged, but not between
    /// BeginInit and EndInit, and it turns values into display text through its FormatInfo. A
    /// static registry maps editor names to settings types, view infos and painters; an item asks
    /// it for a view info and painter and falls back to the built-in text, check or progress
    /// versions. The view info lays out a rectangle, the painter draws it, and the mask classes
    /// test text against a regular expression.
    /// </summary>
    public enum ExportMode
    {
        Default,
        Image
    }

    /// <summary>
    /// How a value is turned into display text.
    /// </summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public IFormatProvider Format { get; set; }

        /// <summary>
        /// FormatType is never read here, so FormatString is applied to any value, whereas in
        /// DevExpress a FormatType of None leaves FormatString unused.
        /// </summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return string.Empty;
            }
            string format = FormatString;
            if (string.IsNullOrEmpty(format) && Format == null)
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            return string.Format(Format ?? CultureInfo.CurrentCulture, "{0:" + format + "}", value);
        }
    }

    public class PrintCellHelperInfo
    {
        public PrintCellHelperInfo(Rectangle rectangle, object editValue, string displayText, AppearanceObject appearance)
        {
            Rectangle = rectangle;
            EditValue = editValue;
            DisplayText = displayText;
            Appearace = appearance;
        }

        public Rectangle Rectangle { get; private set; }

        public object EditValue { get; private set; }

        public string DisplayText { get; private set; }

        public AppearanceObject Appearace { get; private set; }
    }

    /// <summary>
    /// The settings and events of an editor. A standalone editor owns one; a grid or tree column
    /// shares one with the in-place editor it opens. Events are raised with the editor as sender.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initCount;
        private bool readOnly;
        private bool autoHeight = true;
        private BorderStyles borderStyle;

        public RepositoryItem()
        {
            Appearance = CreateAppearance();
            AppearanceReadOnly = CreateAppearance();
            AppearanceFocused = CreateAppearance();
            LookAndFeel = UserLookAndFeel.CreateChild();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            AllowFocused = true;
            AllowNullInput = DefaultBoolean.Default;
        }

        internal event EventHandler PropertiesChanged;

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event EventHandler Click;

        public event KeyEventHandler KeyDown;

        public event KeyPressEventHandler KeyPress;

        public event MouseEventHandler MouseDown;

        public string Name { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// The name is the class name with "RepositoryItem" removed, so RepositoryItemComboBox
        /// gives "ComboBox" and RepositoryItemProgressBar gives "ProgressBar". DevExpress overrides
        /// this per class with "ComboBoxEdit" and "ProgressBarControl", so registry lookups by
        /// these names differ from the library.
        /// </summary>
        public virtual string EditorTypeName
        {
            get { return GetType().Name.Replace("RepositoryItem", string.Empty); }
        }

        /// <summary>
        /// The settings object itself; the item is its own set of properties.
        /// </summary>
        public RepositoryItem Properties
        {
            get { return this; }
        }

        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; OnPropertiesChanged(); }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public bool AllowFocused { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }

        public string NullText { get; set; }

        public ExportMode ExportMode { get; set; }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceReadOnly { get; private set; }

        public AppearanceObject AppearanceFocused { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public FormatInfo EditFormat { get; private set; }

        /// <summary>
        /// The editor these settings currently serve.
        /// </summary>
        public Control OwnerEdit { get; internal set; }

        protected bool IsLoading
        {
            get { return initCount > 0; }
        }

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0)
            {
                OnPropertiesChanged();
            }
        }

        private AppearanceObject CreateAppearance()
        {
            AppearanceObject appearance = new AppearanceObject();
            appearance.Changed += (s, e) => OnPropertiesChanged();
            return appearance;
        }

        protected internal void OnPropertiesChanged()
        {
            if (initCount > 0)
            {
                return;
            }
            EventHandler handler = PropertiesChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The text shown for a value when the editor is not open.
        /// </summary>
        internal virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue == DBNull.Value)
            {
                return NullText ?? string.Empty;
            }
            return DisplayFormat.GetDisplayText(editValue);
        }

        public virtual BaseEditViewInfo CreateViewInfo()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.ViewInfoType != null)
            {
                return (BaseEditViewInfo)Activator.CreateInstance(info.ViewInfoType, this);
            }
            return new BaseEditViewInfo(this);
        }

        public virtual BaseEditPainter CreatePainter()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.Painter != null)
            {
                return info.Painter;
            }
            return new BaseEditPainter();
        }

        /// <summary>
        /// Print and export form of a cell: its display text.
        /// </summary>
        public virtual IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            return new TextBrick(info.DisplayText, info.Rectangle);
        }

        /// <summary>
        /// Creates the editor control these settings belong to, sharing this item.
        /// </summary>
        public virtual Control CreateEditor()
        {
            TextEdit edit = new TextEdit();
            edit.AttachProperties(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit());
            return edit;
        }

        internal void RaiseEditValueChanged(object sender)
        {
            EventHandler handler = EditValueChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        internal bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            ChangingEventHandler handler = EditValueChanging;
            if (handler != null)
            {
                handler(sender, e);
            }
            return !e.Cancel;
        }

        internal void RaiseClick(object sender, EventArgs e)
        {
            EventHandler handler = Click;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseKeyDown(object sender, KeyEventArgs e)
        {
            KeyEventHandler handler = KeyDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseKeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = KeyPress;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal void RaiseMouseDown(object sender, MouseEventArgs e)
        {
            MouseEventHandler handler = MouseDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index]
        {
            get { return (RepositoryItem)List[index]; }
        }

        public int Add(RepositoryItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                List.Add(item);
            }
        }

        public bool Contains(RepositoryItem item)
        {
            return List.Contains(item);
        }

        /// <summary>
        /// Adds the settings of an editor given by name, such as "CheckEdit" or a registered custom editor.
        /// </summary>
        public RepositoryItem Add(string editorName)
        {
            RepositoryItem item;
            switch (editorName)
            {
                case "TextEdit":
                    item = new RepositoryItemTextEdit();
                    break;
                case "ButtonEdit":
                    item = new RepositoryItemButtonEdit();
                    break;
                case "MemoEdit":
                    item = new RepositoryItemMemoEdit();
                    break;
                case "CheckEdit":
                    item = new RepositoryItemCheckEdit();
                    break;
                case "ComboBoxEdit":
                    item = new RepositoryItemComboBox();
                    break;
                case "ImageComboBoxEdit":
                    item = new RepositoryItemImageComboBox();
                    break;
                case "LookUpEdit":
                    item = new RepositoryItemLookUpEdit();
                    break;
                case "DateEdit":
                    item = new RepositoryItemDateEdit();
                    break;
                case "SpinEdit":
                    item = new RepositoryItemSpinEdit();
                    break;
                case "HyperLinkEdit":
                    item = new RepositoryItemHyperLinkEdit();
                    break;
                case "PictureEdit":
                    item = new RepositoryItemPictureEdit();
                    break;
                case "ProgressBar":
                    item = new RepositoryItemProgressBar();
                    break;
                default:
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[editorName];
                    if (info == null || info.PropertiesType == null)
                    {
                        throw new ArgumentException("Unknown editor: " + editorName, "editorName");
                    }
                    item = (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
                    break;
            }
            List.Add(item);
            return item;
        }

        public void Remove(RepositoryItem item)
        {
            List.Remove(item);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += (s, e) => OnPropertiesChanged();
            MaskSettings = new MaskSettings(Mask);
            HideSelection = true;
        }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return this; }
        }

        public MaskProperties Mask { get; private set; }

        public MaskSettings MaskSettings { get; private set; }

        public bool HideSelection { get; set; }

        public bool ValidateOnEnterKey { get; set; }

        public override Control CreateEditor()
        {
            TextEdit edit = new TextEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }

        public BorderStyles ButtonsStyle { get; set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        internal void RaiseButtonPressed(object sender, EditorButton button)
        {
            ButtonPressedEventHandler pressed = ButtonPressed;
            if (pressed != null)
            {
                pressed(sender, new ButtonPressedEventArgs(button));
            }
            ButtonPressedEventHandler click = ButtonClick;
            if (click != null)
            {
                click(sender, new ButtonPressedEventArgs(button));
            }
        }

        public override Control CreateEditor()
        {
            ButtonEdit edit = new ButtonEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnPropertiesChanged(); }
        }

        public bool AcceptsReturn { get; set; } = true;

        public bool WordWrap { get; set; } = true;

        public override Control CreateEditor()
        {
            MemoEdit edit = new MemoEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event EventHandler Popup;

        public event CloseUpEventHandler CloseUp;

        internal void RaisePopup(object sender)
        {
            EventHandler handler = Popup;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        internal void RaiseCloseUp(object sender, CloseUpEventArgs e)
        {
            CloseUpEventHandler handler = CloseUp;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties
        {
            get { return this; }
        }

        public ComboBoxItemCollection Items { get; private set; }

        public bool UseCtrlScroll { get; set; }

        public HighlightStyle HighlightedItemStyle { get; set; }

        public bool Sorted { get; set; }

        internal virtual IList ItemList
        {
            get { return Items; }
        }

        internal void RaiseSelectedIndexChanged(object sender)
        {
            EventHandler handler = SelectedIndexChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        public override Control CreateEditor()
        {
            ComboBoxEdit edit = new ComboBoxEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private object smallImages;

        public RepositoryItemImageComboBox()
        {
            Items = new ImageComboBoxItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return this; }
        }

        public new ImageComboBoxItemCollection Items { get; private set; }

        public object SmallImages
        {
            get { return smallImages; }
            set { smallImages = value; OnPropertiesChanged(); }
        }

        public object LargeImages { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        internal override IList ItemList
        {
            get { return Items; }
        }

        internal override string GetDisplayText(object editValue)
        {
            ImageComboBoxItem item = Items.GetItem(editValue);
            if (item != null)
            {
                return item.Description;
            }
            return base.GetDisplayText(editValue);
        }

        public override Control CreateEditor()
        {
            ImageComboBoxEdit edit = new ImageComboBoxEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemComboBox
    {
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
    }

    /// <summary>
    /// This stub never looks a value up in DataSource by ValueMember, so a lookup shows its
    /// formatted edit value, unlike DevExpress, which shows the DisplayMember of the matching row.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember;
        private string valueMember;

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
            SortColumnIndex = -1;
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnPropertiesChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value; OnPropertiesChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value; OnPropertiesChanged(); }
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        public int SortColumnIndex { get; set; }

        public bool AutoWidth { get; set; }

        public override Control CreateEditor()
        {
            LookUpEdit edit = new LookUpEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit()
        {
            VistaTimeProperties = new RepositoryItemTimeEdit();
            CalendarTimeProperties = new RepositoryItemTimeEdit();
            DisplayFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = "d";
        }

        public event BeforeShowMenuEventHandler BeforeShowMenu;

        public RepositoryItemTimeEdit VistaTimeProperties { get; private set; }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }

        public DateTime MinValue { get; set; }

        public DateTime MaxValue { get; set; }

        internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            BeforeShowMenuEventHandler handler = BeforeShowMenu;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public override Control CreateEditor()
        {
            DateEdit edit = new DateEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    /// <summary>
    /// Settings of the time part of a date editor.
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        public override Control CreateEditor()
        {
            SpinEdit edit = new SpinEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        private CheckStyles checkStyle;
        private int radioGroupIndex = -1;

        public RepositoryItemCheckEdit()
        {
            ValueChecked = true;
            ValueUnchecked = false;
            GlyphAlignment = HorzAlignment.Near;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return this; }
        }

        public bool AutoWidth { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; OnPropertiesChanged(); }
        }

        public int RadioGroupIndex
        {
            get { return radioGroupIndex; }
            set { radioGroupIndex = value; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment { get; set; }

        public object ValueChecked { get; set; }

        public object ValueUnchecked { get; set; }

        public object ValueGrayed { get; set; }

        public Image PictureChecked { get; set; }

        public Image PictureUnchecked { get; set; }

        /// <summary>
        /// The check state an edit value stands for.
        /// </summary>
        internal CheckState ToCheckState(object value)
        {
            if (ImageComboBoxItemCollection.ValuesEqual(value, ValueChecked))
            {
                return CheckState.Checked;
            }
            if (ImageComboBoxItemCollection.ValuesEqual(value, ValueUnchecked))
            {
                return CheckState.Unchecked;
            }
            if (value is bool)
            {
                return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            }
            return ValueGrayed != null ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        internal object FromCheckState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked:
                    return ValueChecked;
                case CheckState.Indeterminate:
                    return ValueGrayed;
                default:
                    return ValueUnchecked;
            }
        }

        internal override string GetDisplayText(object editValue)
        {
            return ToCheckState(editValue).ToString();
        }

        public override BaseEditViewInfo CreateViewInfo()
        {
            return new CheckEditViewInfo(this);
        }

        public override BaseEditPainter CreatePainter()
        {
            return new CheckEditPainter();
        }

        internal void RaiseCheckedChanged(object sender)
        {
            EventHandler handler = CheckedChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        public override Control CreateEditor()
        {
            CheckEdit edit = new CheckEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler SelectedIndexChanged;

        public RadioGroupItemCollection Items { get; private set; }

        public RadioGroupItemsLayout ItemsLayout { get; set; }

        public int Columns { get; set; }

        internal void RaiseSelectedIndexChanged(object sender)
        {
            EventHandler handler = SelectedIndexChanged;
            if (handler != null)
            {
                handler(sender, EventArgs.Empty);
            }
        }

        internal override string GetDisplayText(object editValue)
        {
            int index = Items.GetItemIndexByValue(editValue);
            return index < 0 ? base.GetDisplayText(editValue) : Items[index].Description;
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        public bool ShowMenu { get; set; } = true;

        public ContentAlignment PictureAlignment { get; set; } = ContentAlignment.MiddleCenter;

        public bool UseParentBackground { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private string caption;

        public event OpenLinkEventHandler OpenLink;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertiesChanged(); }
        }

        public Image Image { get; set; }

        public HorzAlignment ImageAlignment { get; set; }

        internal bool RaiseOpenLink(object sender, OpenLinkEventArgs e)
        {
            OpenLinkEventHandler handler = OpenLink;
            if (handler != null)
            {
                handler(sender, e);
            }
            return e.Handled;
        }

        public override Control CreateEditor()
        {
            HyperLinkEdit edit = new HyperLinkEdit();
            edit.AttachProperties(this);
            return edit;
        }
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        private bool showTitle;

        public bool ShowTitle
        {
            get { return showTitle; }
            set { showTitle = value; OnPropertiesChanged(); }
        }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }

        public ProgressViewStyle ProgressViewStyle { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        private int maximum = 100;
        private int minimum;

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Step { get; set; } = 10;

        public override BaseEditViewInfo CreateViewInfo()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.ViewInfoType != null)
            {
                return (BaseEditViewInfo)Activator.CreateInstance(info.ViewInfoType, this);
            }
            return new ProgressBarViewInfo(this);
        }

        public override BaseEditPainter CreatePainter()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            if (info != null && info.Painter != null)
            {
                return info.Painter;
            }
            return new ProgressBarPainter();
        }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        public ProgressAnimationMode ProgressAnimationMode { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only two of the library's mask types exist in this stub.
    /// </summary>
    public enum MaskType
    {
        None,
        RegEx
    }

    /// <summary>
    /// The input mask of a text editor. A regular-expression mask accepts only text that matches it.
    /// </summary>
    public class MaskProperties
    {
        private MaskType maskType;
        private string editMask = string.Empty;
        private Regex regex;

        internal event EventHandler Changed;

        public MaskType MaskType
        {
            get { return maskType; }
            set { maskType = value; regex = null; OnChanged(); }
        }

        public string EditMask
        {
            get { return editMask; }
            set { editMask = value ?? string.Empty; regex = null; OnChanged(); }
        }

        public bool ShowPlaceHolders { get; set; } = true;

        internal bool AllowBlankInput { get; set; } = true;

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Whether a text is accepted by the mask. A mask the regular-expression engine cannot read
        /// accepts everything.
        /// </summary>
        internal bool IsValid(string text)
        {
            if (maskType != MaskType.RegEx || editMask.Length == 0)
            {
                return true;
            }
            if (string.IsNullOrEmpty(text))
            {
                return AllowBlankInput;
            }
            if (regex == null)
            {
                try
                {
                    regex = new Regex("^(?:" + editMask + ")$");
                }
                catch (ArgumentException)
                {
                    return true;
                }
            }
            return regex.IsMatch(text);
        }
    }

    /// <summary>
    /// Mask settings given by name, as newer designers write them.
    /// </summary>
    public class MaskSettings
    {
        private readonly MaskProperties mask;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal MaskSettings(MaskProperties mask)
        {
            this.mask = mask;
        }

        /// <summary>
        /// Only these three names reach the mask; any other name is kept solely for Get.
        /// </summary>
        public void Set(string name, object value)
        {
            values[name] = value;
            switch (name)
            {
                case "mask":
                    mask.EditMask = Convert.ToString(value, CultureInfo.InvariantCulture);
                    break;
                case "allowBlankInput":
                    mask.AllowBlankInput = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                    break;
                case "MaskManagerType":
                    if (value as Type == typeof(DevExpress.Data.Mask.RegExpMaskManager))
                    {
                        mask.MaskType = MaskType.RegEx;
                    }
                    break;
            }
        }

        public object Get(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }
}

namespace DevExpress.Data.Mask
{
    /// <summary>
    /// Marks regular-expression masks in mask settings.
    /// </summary>
    public class RegExpMaskManager
    {
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// The layout of an editor drawn into a rectangle without a control.
    /// </summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; private set; }

        public object EditValue { get; set; }

        public Rectangle Bounds { get; set; }

        public string DisplayText
        {
            get { return Item.GetDisplayText(EditValue); }
        }

        /// <summary>
        /// The body is empty in this stub, where DevExpress computes the layout of the editor's
        /// parts.
        /// </summary>
        public virtual void CalcViewInfo(Graphics g)
        {
        }
    }

    public class CheckInfoArgs
    {
        public Rectangle GlyphRect { get; set; }

        public CheckState CheckState { get; set; }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        private bool stateSet;

        public CheckEditViewInfo(RepositoryItem item)
            : base(item)
        {
            CheckInfo = new CheckInfoArgs();
        }

        public CheckInfoArgs CheckInfo { get; private set; }

        public override void CalcViewInfo(Graphics g)
        {
            // The glyph is always 13 by 13 pixels here rather than sized from the current skin as
            // in DevExpress.
            Size glyph = new Size(13, 13);
            RepositoryItemCheckEdit check = Item as RepositoryItemCheckEdit;
            HorzAlignment alignment = check != null ? check.GlyphAlignment : HorzAlignment.Near;
            int x = Bounds.X + 2;
            if (alignment == HorzAlignment.Center || alignment == HorzAlignment.Default)
            {
                x = Bounds.X + (Bounds.Width - glyph.Width) / 2;
            }
            else if (alignment == HorzAlignment.Far)
            {
                x = Bounds.Right - glyph.Width - 2;
            }
            CheckInfo.GlyphRect = new Rectangle(x, Bounds.Y + (Bounds.Height - glyph.Height) / 2, glyph.Width, glyph.Height);
            if (!stateSet && check != null)
            {
                CheckInfo.CheckState = check.ToCheckState(EditValue);
            }
        }

        internal void SetState(CheckState state)
        {
            CheckInfo.CheckState = state;
            stateSet = true;
        }
    }

    public class ProgressBarViewInfo : BaseEditViewInfo
    {
        public ProgressBarViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        /// <summary>
        /// The filled share of the bar, from 0 to 1.
        /// </summary>
        public double Percent
        {
            get
            {
                RepositoryItemProgressBar bar = Item as RepositoryItemProgressBar;
                int min = bar != null ? bar.Minimum : 0;
                int max = bar != null ? bar.Maximum : 100;
                double value;
                try
                {
                    value = EditValue == null || EditValue == DBNull.Value ? min : Convert.ToDouble(EditValue, CultureInfo.InvariantCulture);
                }
                catch (FormatException)
                {
                    value = min;
                }
                catch (InvalidCastException)
                {
                    value = min;
                }
                if (max <= min)
                {
                    return 0;
                }
                return Math.Max(0, Math.Min(1, (value - min) / (max - min)));
            }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.XtraEditors.Repository;

    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds)
            : base(cache)
        {
            ViewInfo = viewInfo;
            Bounds = bounds;
        }

        public BaseEditViewInfo ViewInfo { get; private set; }
    }

    /// <summary>
    /// Draws an editor's value as text.
    /// </summary>
    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            BaseEditViewInfo viewInfo = info.ViewInfo;
            if (viewInfo == null || info.Graphics == null)
            {
                return;
            }
            viewInfo.Item.Appearance.DrawString(info.Cache, viewInfo.DisplayText, info.Bounds);
        }
    }

    public class CheckEditPainter : BaseEditPainter
    {
        public override void Draw(ControlGraphicsInfoArgs info)
        {
            CheckEditViewInfo viewInfo = info.ViewInfo as CheckEditViewInfo;
            if (viewInfo == null || info.Graphics == null)
            {
                base.Draw(info);
                return;
            }
            if (viewInfo.CheckInfo.GlyphRect.IsEmpty)
            {
                viewInfo.CalcViewInfo(info.Graphics);
            }
            Rectangle glyph = viewInfo.CheckInfo.GlyphRect;
            RepositoryItemCheckEdit item = viewInfo.Item as RepositoryItemCheckEdit;
            if (item != null && item.CheckStyle == CheckStyles.Radio)
            {
                RadioButtonRenderer.DrawRadioButton(info.Graphics, glyph.Location,
                    viewInfo.CheckInfo.CheckState == CheckState.Checked
                        ? System.Windows.Forms.VisualStyles.RadioButtonState.CheckedNormal
                        : System.Windows.Forms.VisualStyles.RadioButtonState.UncheckedNormal);
                return;
            }
            System.Windows.Forms.VisualStyles.CheckBoxState state;
            switch (viewInfo.CheckInfo.CheckState)
            {
                case CheckState.Checked:
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
                    break;
                case CheckState.Indeterminate:
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.MixedNormal;
                    break;
                default:
                    state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
                    break;
            }
            CheckBoxRenderer.DrawCheckBox(info.Graphics, glyph.Location, state);
        }
    }

    public class ProgressBarPainter : BaseEditPainter
    {
        public override void Draw(ControlGraphicsInfoArgs info)
        {
            ProgressBarViewInfo viewInfo = info.ViewInfo as ProgressBarViewInfo;
            if (viewInfo == null || info.Graphics == null)
            {
                base.Draw(info);
                return;
            }
            Rectangle bounds = Rectangle.Inflate(info.Bounds, -2, -2);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }
            RepositoryItemBaseProgressBar item = viewInfo.Item as RepositoryItemBaseProgressBar;
            Color start = item != null && !item.StartColor.IsEmpty ? item.StartColor : SystemColors.Highlight;
            int width = (int)(bounds.Width * viewInfo.Percent);
            info.Cache.FillRectangle(SystemColors.Window, bounds);
            if (width > 0)
            {
                info.Cache.FillRectangle(start, new Rectangle(bounds.X, bounds.Y, width, bounds.Height));
            }
            info.Cache.DrawRectangle(info.Cache.GetPen(SystemColors.ControlDark), bounds);
            if (item != null && item.ShowTitle)
            {
                viewInfo.Item.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                viewInfo.Item.Appearance.DrawString(info.Cache, viewInfo.DisplayText, bounds);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    using DevExpress.XtraEditors.Drawing;

    public class EditorClassInfo
    {
        /// <summary>
        /// The editorType and designTimeVisible arguments are dropped in this stub; the library
        /// class keeps them as its EditorType and DesignTimeVisible properties.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType,
            BaseEditPainter painter, bool designTimeVisible)
        {
            Name = name;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
        }

        public string Name { get; private set; }

        internal Type PropertiesType { get; private set; }

        internal Type ViewInfoType { get; private set; }

        public BaseEditPainter Painter { get; private set; }
    }

    public class EditorInfoCollection : CollectionBase
    {
        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (EditorClassInfo info in List)
                {
                    if (info.Name == name)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public int Add(EditorClassInfo info)
        {
            EditorClassInfo existing = this[info.Name];
            if (existing != null)
            {
                List.Remove(existing);
            }
            return List.Add(info);
        }
    }

    /// <summary>
    /// The registry of custom editors: by name, the repository item, view info and painter they use.
    /// </summary>
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            Editors = new EditorInfoCollection();
        }

        public static EditorRegistrationInfo Default
        {
            get { return defaultInfo; }
        }

        public EditorInfoCollection Editors { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        /// <summary>
        /// The method name is discarded here, while DevExpress keeps it to call that static
        /// registration method.
        /// </summary>
        public UserRepositoryItemAttribute(string registerMethodName)
        {
        }
    }
}
