// Stands in for the DevExpress WinForms controls: editor buttons, list items and editor event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Style3D
    }

    public enum ButtonPredefines
    {
        Ellipsis,
        Combo,
        Delete,
        Close,
        Glyph
    }

    public enum CheckStyles
    {
        Standard,
        Radio,
        Circle3D,
        UserDefined
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        Squeeze
    }

    public enum ProgressViewStyle
    {
        Solid,
        Broken
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public class EditorButtonImageOptions
    {
        public Image Image { get; set; }

        public object ImageList { get; set; }

        public int ImageIndex { get; set; }
    }

    /// <summary>
    /// One button shown at the side of a button editor.
    /// </summary>
    public class EditorButton
    {
        private bool visible = true;
        private bool enabled = true;
        private string caption = string.Empty;
        private Image image;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Width = -1;
            ImageOptions = new EditorButtonImageOptions();
            Appearance = new AppearanceObject();
        }

        public EditorButton(ButtonPredefines kind, Image image, SuperToolTip superTip)
            : this(kind)
        {
            this.image = image;
            ImageOptions.Image = image;
            SuperTip = superTip;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance)
            : this(kind)
        {
            this.caption = caption ?? string.Empty;
            Width = width;
            this.enabled = enabled;
            this.visible = visible;
            IsLeft = isLeft;
            ImageLocation = imageLocation;
            this.image = image;
            ImageOptions.Image = image;
            Shortcut = shortcut;
            if (appearance != null)
            {
                Appearance.Assign(appearance);
            }
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, appearance)
        {
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
        }

        /// <summary>
        /// The hovered, pressed and disabled appearances and the toolTipAnchor argument are ignored
        /// in this stub, while DevExpress keeps them on the button's AppearanceHovered,
        /// AppearancePressed, AppearanceDisabled and tooltip settings.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, AppearanceObject appearance,
            AppearanceObject appearanceHovered, AppearanceObject appearancePressed, AppearanceObject appearanceDisabled,
            string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind, caption, width, enabled, visible, isLeft, ImageLocation.MiddleCenter,
                imageOptions != null ? imageOptions.Image : null, shortcut, appearance, toolTip, tag, superTip)
        {
            if (imageOptions != null)
            {
                ImageOptions = imageOptions;
            }
        }

        internal event EventHandler Changed;

        /// <summary>
        /// Kind, IsLeft and Shortcut can only be set through a constructor in this stub, unlike
        /// DevExpress, where they are public properties that can be read and changed at any time.
        /// </summary>
        internal ButtonPredefines Kind { get; private set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnChanged(); }
        }

        public int Width { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        internal bool IsLeft { get; private set; }

        public ImageLocation ImageLocation { get; set; }

        public Image Image
        {
            get { return image ?? ImageOptions.Image; }
            set { image = value; OnChanged(); }
        }

        public EditorButtonImageOptions ImageOptions { get; private set; }

        internal KeyShortcut Shortcut { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public string ToolTip { get; set; }

        public object Tag { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public int Index { get; internal set; }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The text shown on the button: its caption, or a sign for the predefined kinds.
        /// </summary>
        internal string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(caption) || Image != null)
                {
                    return caption;
                }
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                        return "\u25BE";
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Close:
                        return "\u00D7";
                    case ButtonPredefines.Glyph:
                        return string.Empty;
                    default:
                        return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal event EventHandler Changed;

        public EditorButton this[int index]
        {
            get { return (EditorButton)List[index]; }
        }

        public int Add(EditorButton button)
        {
            return List.Add(button);
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                List.Add(button);
            }
        }

        public int IndexOf(EditorButton button)
        {
            return List.IndexOf(button);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((EditorButton)value).Changed += OnButtonChanged;
            Reindex();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((EditorButton)value).Changed -= OnButtonChanged;
            Reindex();
        }

        protected override void OnClearComplete()
        {
            Reindex();
        }

        private void Reindex()
        {
            for (int i = 0; i < List.Count; i++)
            {
                ((EditorButton)List[i]).Index = i;
            }
            OnButtonChanged(this, EventArgs.Empty);
        }

        private void OnButtonChanged(object sender, EventArgs e)
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A list of editor items that tells its owner when it changes.
    /// </summary>
    public class ObservableItemCollection : CollectionBase
    {
        private int updateCount;

        internal event EventHandler Changed;

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            BeginUpdate();
            try
            {
                foreach (object item in items)
                {
                    List.Add(item);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        public void Remove(object item)
        {
            List.Remove(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (--updateCount <= 0)
            {
                updateCount = 0;
                OnChanged();
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnChanged();
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (updateCount > 0)
            {
                return;
            }
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class ListBoxItem
    {
        public object Value { get; set; }
    }

    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    public class ComboBoxItemCollection : ObservableItemCollection
    {
        public void AddRange(object[] items)
        {
            base.AddRange(items);
        }
    }

    /// <summary>
    /// A combo item with a shown description, a value and an image index.
    /// </summary>
    public class ImageComboBoxItem : ComboBoxItem
    {
        public ImageComboBoxItem()
            : this(string.Empty, null, -1)
        {
        }

        public ImageComboBoxItem(object value)
            : this(value == null ? string.Empty : value.ToString(), value, -1)
        {
        }

        public ImageComboBoxItem(string description, object value)
            : this(description, value, -1)
        {
        }

        public ImageComboBoxItem(string description, int imageIndex)
            : this(description, null, imageIndex)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }

    public class ImageComboBoxItemCollection : ObservableItemCollection
    {
        public new ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)List[index]; }
        }

        public void Add(ImageComboBoxItem item)
        {
            List.Add(item);
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            base.AddRange(items);
        }

        public void Insert(int index, ImageComboBoxItem item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Returns the first item whose value equals the given value, or null.
        /// </summary>
        internal ImageComboBoxItem GetItem(object value)
        {
            int index = IndexOfValue(value);
            return index < 0 ? null : this[index];
        }

        internal int IndexOfValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ValuesEqual(this[i].Value, value))
                {
                    return i;
                }
            }
            return -1;
        }

        internal static bool ValuesEqual(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null && b == null;
            }
            if (a.Equals(b))
            {
                return true;
            }
            if (a.GetType().IsEnum || b.GetType().IsEnum)
            {
                try
                {
                    return Convert.ToInt64(a) == Convert.ToInt64(b);
                }
                catch (InvalidCastException)
                {
                    return false;
                }
                catch (FormatException)
                {
                    return false;
                }
            }
            return false;
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem()
        {
        }

        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public RadioGroupItem(object value, string description, bool enabled)
            : this(value, description)
        {
            Enabled = enabled;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public bool Enabled { get; set; } = true;

        public object Tag { get; set; }

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }

    public class RadioGroupItemCollection : ObservableItemCollection
    {
        public new RadioGroupItem this[int index]
        {
            get { return (RadioGroupItem)List[index]; }
        }

        public void Add(RadioGroupItem item)
        {
            List.Add(item);
        }

        public void AddRange(RadioGroupItem[] items)
        {
            base.AddRange(items);
        }

        internal int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++)
            {
                if (ImageComboBoxItemCollection.ValuesEqual(this[i].Value, value))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            Visible = true;
        }

        public LookUpColumnInfo(string fieldName)
            : this(fieldName, fieldName)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption)
            : this()
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width)
            : this(fieldName, caption)
        {
            Width = width;
        }

        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        /// <summary>
        /// In this stub, sortOrder and allowSort are ignored, while DevExpress stores them in the
        /// column's SortOrder and AllowSort properties.
        /// </summary>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment)
        {
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }

        public int Width { get; set; }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }

        public bool Visible { get; set; }

        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index]
        {
            get { return (LookUpColumnInfo)List[index]; }
        }

        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo info in List)
                {
                    if (info.FieldName == fieldName)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public int Add(LookUpColumnInfo info)
        {
            return List.Add(info);
        }

        public void AddRange(LookUpColumnInfo[] infos)
        {
            foreach (LookUpColumnInfo info in infos)
            {
                List.Add(info);
            }
        }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem()
        {
        }

        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public CheckedListBoxItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public CheckedListBoxItem(object value, bool isChecked)
        {
            Value = value;
            CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked;
        }

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            CheckState = checkState;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public CheckState CheckState { get; set; }

        public bool Enabled { get; set; } = true;

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Description))
            {
                return Description;
            }
            return Value == null ? string.Empty : Value.ToString();
        }
    }

    /// <summary>
    /// Localized strings of the editors. A project may set Active to its own localizer.
    /// </summary>
    public class Localizer
    {
        private static Localizer active = new Localizer();

        public static Localizer Active
        {
            get { return active; }
            set { active = value ?? new Localizer(); }
        }
    }


    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// OldValue is internal in this stub, while DevExpress makes it public, so handlers outside
        /// this assembly cannot read the old value here.
        /// </summary>
        internal object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue)
        {
            Value = value;
            AcceptValue = acceptValue;
        }

        public object Value { get; set; }

        public bool AcceptValue { get; set; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(ContextMenuStrip menu)
        {
            Menu = menu;
        }

        public ContextMenuStrip Menu { get; private set; }
    }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; private set; }

        public CheckState State { get; private set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
