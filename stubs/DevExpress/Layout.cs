// Stands in for the DevExpress WinForms controls: the layout control, its groups and items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    /// <summary>
    /// Inner spacing of a layout item, given as left, right, top, bottom.
    /// </summary>
    public struct Padding
    {
        public Padding(int all)
            : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
            : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        public int All
        {
            get { return Left == Right && Left == Top && Left == Bottom ? Left : -1; }
            set { Left = Right = Top = Bottom = value; }
        }
    }

    /// <summary>
    /// The items of a layout group, in the order they were added.
    /// </summary>
    public class BaseItemCollection : CollectionBase, IEnumerable<BaseLayoutItem>
    {
        private readonly LayoutGroup owner;

        internal BaseItemCollection(LayoutGroup owner)
        {
            this.owner = owner;
        }

        public BaseLayoutItem this[int index]
        {
            get { return (BaseLayoutItem)List[index]; }
        }

        public int Add(BaseLayoutItem item)
        {
            return List.Add(item);
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                List.Add(item);
            }
        }

        public void Remove(BaseLayoutItem item)
        {
            List.Remove(item);
        }

        public bool Contains(BaseLayoutItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(BaseLayoutItem item)
        {
            return List.IndexOf(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            if (owner != null)
            {
                owner.OnItemAdded((BaseLayoutItem)value);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (owner != null)
            {
                owner.OnItemRemoved((BaseLayoutItem)value);
            }
        }

        protected override void OnClear()
        {
            if (owner != null)
            {
                owner.OnItemsClearing();
            }
        }

        IEnumerator<BaseLayoutItem> IEnumerable<BaseLayoutItem>.GetEnumerator()
        {
            foreach (BaseLayoutItem item in List)
            {
                yield return item;
            }
        }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType
    {
        Default,
        Custom,
        MinSize,
        Minimum
    }

    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }

    public enum TextAlignModeGroup
    {
        UseParentOptions,
        AlignLocal
    }

    public interface ILayoutControl
    {
        LayoutScroller Scroller { get; }
    }

    public class LayoutScroller
    {
        private readonly ScrollableControl owner;

        internal LayoutScroller(ScrollableControl owner)
        {
            this.owner = owner;
        }

        public int VScrollPos
        {
            get { return owner.VerticalScroll.Value; }
            set
            {
                owner.AutoScrollPosition = new Point(-owner.AutoScrollPosition.X, Math.Max(0, value));
            }
        }
    }

    public class OptionsItemText
    {
        /// <summary>
        /// Only stored in this stub; captions are placed item by item and never lined up. In
        /// DevExpress, a group's text align mode decides whether its items' captions share one
        /// aligned width.
        /// </summary>
        public TextAlignModeGroup TextAlignMode { get; set; }
    }

    public class OptionsToolTip
    {
        /// <summary>
        /// Only stored in this stub, which never shows a tooltip. DevExpress shows this text as a
        /// tooltip when the mouse is over the item's caption.
        /// </summary>
        public string ToolTip { get; set; }

        public bool EnableIconToolTip { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutOptionsView
    {
        public Color ItemBorderColor { get; set; }
    }

    public class LayoutItemImageOptions
    {
        /// <summary>
        /// Only stored in this stub; captions are drawn as text alone. DevExpress draws this image
        /// beside the item's caption, placed by the alignment.
        /// </summary>
        public Image Image { get; set; }

        public ContentAlignment Alignment { get; set; }
    }

    /// <summary>
    /// Something placed by a layout control: a control cell, a group or an empty space.
    /// </summary>
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private string text = string.Empty;
        private bool textVisible = true;

        protected BaseLayoutItem()
        {
            Padding = new Utils.Padding(5);
            Spacing = new Utils.Padding(0);
            AppearanceItemCaption = new AppearanceObject();
            AppearanceItemCaption.Changed += (s, e) => Invalidate();
            TextToControlDistance = 5;
            TextLocation = Locations.Default;
        }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public Point Location { get; set; }

        public Size Size { get; set; }

        /// <summary>
        /// Size, MinSize, MaxSize, SizeConstraintsType and Spacing are only stored in this stub. No
        /// layout pass ever sizes or moves an item by them. DevExpress uses them to compute each
        /// item's bounds whenever it arranges its items.
        /// </summary>
        public Size MinSize { get; set; }

        public Size MaxSize { get; set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Utils.Padding Padding { get; set; }

        public Utils.Padding Spacing { get; set; }

        public Size TextSize { get; set; }

        public int TextToControlDistance { get; set; }

        public Locations TextLocation { get; set; }

        public AppearanceObject AppearanceItemCaption { get; private set; }

        /// <summary>
        /// Only stored in this stub, which draws no hover state. DevExpress highlights the item
        /// under the mouse when hot tracking is allowed.
        /// </summary>
        public bool AllowHotTrack { get; set; }

        public bool AllowHide { get; set; }

        public object Tag { get; set; }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Invalidate(); }
        }

        public virtual bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; Invalidate(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                if (Owner != null)
                {
                    Owner.UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Shown now: its own visibility and that of every group around it.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (visibility == LayoutVisibility.Never || visibility == LayoutVisibility.OnlyInCustomization || IsHidden)
                {
                    return false;
                }
                if (Parent == null)
                {
                    return Owner == null || Owner.Root == this;
                }
                TabbedControlGroup tabbed = Parent as TabbedControlGroup;
                if (tabbed != null && tabbed.SelectedTabPage != this)
                {
                    return false;
                }
                return Parent.Visible;
            }
        }

        internal bool IsHidden { get; set; }

        public LayoutGroup Parent { get; internal set; }

        public LayoutControl Owner { get; internal set; }

        /// <summary>
        /// Where the item lies in the layout control, as placed last.
        /// </summary>
        internal Rectangle Bounds { get; set; }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        internal void Invalidate()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }

        internal abstract IEnumerable<BaseLayoutItem> Flatten();
    }

    /// <summary>
    /// A cell holding one control and its caption.
    /// </summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public LayoutControlItem()
        {
            TextAlignMode = TextAlignModeItem.UseParentOptions;
            ImageOptions = new LayoutItemImageOptions();
            OptionsToolTip = new OptionsToolTip();
        }

        public LayoutControlItem(LayoutControl layoutControl, Control control)
            : this()
        {
            Owner = layoutControl;
            Control = control;
        }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (Owner != null)
                {
                    Owner.UpdateVisibility();
                }
            }
        }

        public TextAlignModeItem TextAlignMode { get; set; }

        public ContentAlignment ControlAlignment { get; set; }

        public bool TrimClientAreaToControl { get; set; }

        public Image Image
        {
            get { return ImageOptions.Image; }
            set { ImageOptions.Image = value; }
        }

        public LayoutItemImageOptions ImageOptions { get; private set; }

        public OptionsToolTip OptionsToolTip { get; private set; }

        internal Rectangle DesignBounds { get; set; }

        internal override IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
        }

        /// <summary>
        /// The caption's width: the set text size, or the measured text.
        /// </summary>
        internal int CaptionWidth(Font font)
        {
            if (TextAlignMode != TextAlignModeItem.AutoSize && TextSize.Width > 0)
            {
                return TextSize.Width;
            }
            return TextRenderer.MeasureText(Text ?? string.Empty, font).Width;
        }

        internal bool ShowsCaption
        {
            get { return TextVisible && !string.IsNullOrEmpty(Text) && (TextSize.Width > 0 || TextAlignMode == TextAlignModeItem.AutoSize || TextSize.IsEmpty); }
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }

        internal override IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
        }
    }

    public class LayoutItemContainer : BaseLayoutItem
    {
        internal override IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
        }
    }

    /// <summary>
    /// A group of items, drawn with a border and caption when it shows them.
    /// </summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private readonly List<Rectangle> freedSlots = new List<Rectangle>();
        private bool enabled = true;

        public LayoutGroup()
        {
            Items = new BaseItemCollection(this);
            AppearanceGroup = new AppearanceObject();
            AppearanceGroup.Changed += (s, e) => Invalidate();
            AppearanceTabPage = new XtraTab.XtraTabPageAppearance();
            OptionsItemText = new OptionsItemText();
            GroupBordersVisible = true;
        }

        public BaseItemCollection Items { get; private set; }

        public AppearanceObject AppearanceGroup { get; private set; }

        /// <summary>
        /// Only stored in this stub: tab headers are always drawn with system colors and the
        /// control's font. DevExpress applies this appearance to the tab headers of the group.
        /// </summary>
        public XtraTab.XtraTabPageAppearance AppearanceTabPage { get; private set; }

        public OptionsItemText OptionsItemText { get; private set; }

        public bool GroupBordersVisible { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (BaseLayoutItem item in Flatten())
                {
                    LayoutControlItem controlItem = item as LayoutControlItem;
                    if (controlItem != null && controlItem.Control != null)
                    {
                        controlItem.Control.Enabled = value;
                    }
                }
            }
        }

        /// <summary>
        /// Adds an item. After the form is built, an added item takes the next place freed by
        /// clearing the group, so clearing and adding again reorders the items.
        /// </summary>
        public BaseLayoutItem Add(BaseLayoutItem item)
        {
            Items.Add(item);
            return item;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Control = control;
            Items.Add(item);
            return item;
        }

        internal void OnItemAdded(BaseLayoutItem item)
        {
            item.Parent = this;
            item.IsHidden = false;
            if (Owner != null)
            {
                Owner.Adopt(item);
                if (Owner.IsInitialized && freedSlots.Count > 0)
                {
                    Owner.MoveItemTo(item, freedSlots[0]);
                    freedSlots.RemoveAt(0);
                }
                Owner.UpdateVisibility();
            }
        }

        internal void OnItemRemoved(BaseLayoutItem item)
        {
            if (item.Parent == this)
            {
                item.Parent = null;
            }
            if (Owner != null)
            {
                Owner.UpdateVisibility();
            }
        }

        internal void OnItemsClearing()
        {
            List<Rectangle> slots = new List<Rectangle>();
            foreach (BaseLayoutItem item in Items)
            {
                if (item.Owner != null && item.Owner.IsInitialized)
                {
                    Rectangle bounds = item.Owner.PlaceOf(item);
                    if (!bounds.IsEmpty)
                    {
                        slots.Add(bounds);
                    }
                }
                item.Parent = null;
            }
            slots.Sort((a, b) => a.Y != b.Y ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X));
            freedSlots.Clear();
            freedSlots.AddRange(slots);
            // A hidden dialog may have no handle: the items added next update it.
            if (Owner != null && Owner.IsHandleCreated)
            {
                Owner.BeginInvoke(new MethodInvoker(Owner.UpdateVisibility));
            }
        }

        internal override IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
            foreach (BaseLayoutItem item in Items)
            {
                foreach (BaseLayoutItem inner in item.Flatten())
                {
                    yield return inner;
                }
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
        public LayoutControlGroup()
        {
        }

        internal LayoutControlGroup(LayoutControl owner)
        {
            Owner = owner;
        }
    }

    public class LayoutTabPageChangedEventArgs : EventArgs
    {
        public LayoutTabPageChangedEventArgs(LayoutGroup page, LayoutGroup prevPage)
        {
            Page = page;
            PrevPage = prevPage;
        }

        public LayoutGroup Page { get; private set; }

        public LayoutGroup PrevPage { get; private set; }
    }

    public delegate void LayoutTabPageChangedEventHandler(object sender, LayoutTabPageChangedEventArgs e);

    public class TabbedGroupPageCollection : CollectionBase, IEnumerable<LayoutGroup>
    {
        private readonly TabbedControlGroup owner;

        internal TabbedGroupPageCollection(TabbedControlGroup owner)
        {
            this.owner = owner;
        }

        public LayoutGroup this[int index]
        {
            get { return (LayoutGroup)List[index]; }
        }

        public int Add(LayoutGroup page)
        {
            return List.Add(page);
        }

        public void AddRange(BaseLayoutItem[] pages)
        {
            foreach (BaseLayoutItem page in pages)
            {
                List.Add(page);
            }
        }

        public void Insert(int index, LayoutGroup page)
        {
            List.Insert(index, page);
        }

        public void Remove(LayoutGroup page)
        {
            List.Remove(page);
        }

        public bool Contains(LayoutGroup page)
        {
            return List.Contains(page);
        }

        public int IndexOf(LayoutGroup page)
        {
            return List.IndexOf(page);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            LayoutGroup page = (LayoutGroup)value;
            page.Parent = owner;
            if (owner.Owner != null)
            {
                owner.Owner.Adopt(page);
            }
            if (owner.SelectedTabPage == null)
            {
                owner.SelectedTabPage = page;
            }
            owner.OnPagesChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            LayoutGroup page = (LayoutGroup)value;
            if (page.Parent == owner)
            {
                page.Parent = null;
            }
            if (owner.SelectedTabPage == page)
            {
                owner.SelectedTabPage = List.Count > 0 ? (LayoutGroup)List[0] : null;
            }
            owner.OnPagesChanged();
        }

        IEnumerator<LayoutGroup> IEnumerable<LayoutGroup>.GetEnumerator()
        {
            foreach (LayoutGroup page in List)
            {
                yield return page;
            }
        }
    }

    /// <summary>
    /// A group of pages of which one is shown, chosen by tab headers the layout control draws.
    /// </summary>
    public class TabbedControlGroup : LayoutGroup
    {
        private LayoutGroup selectedTabPage;

        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupPageCollection(this);
        }

        public event LayoutTabPageChangedEventHandler SelectedPageChanged;

        public TabbedGroupPageCollection TabPages { get; private set; }

        public LayoutGroup SelectedTabPage
        {
            get { return selectedTabPage; }
            set
            {
                if (selectedTabPage == value)
                {
                    return;
                }
                LayoutGroup previous = selectedTabPage;
                selectedTabPage = value;
                if (Owner != null)
                {
                    Owner.UpdateVisibility();
                }
                LayoutTabPageChangedEventHandler handler = SelectedPageChanged;
                if (handler != null)
                {
                    handler(this, new LayoutTabPageChangedEventArgs(value, previous));
                }
            }
        }

        public int SelectedTabPageIndex
        {
            get { return selectedTabPage != null ? TabPages.IndexOf(selectedTabPage) : -1; }
            set { SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null; }
        }

        public LayoutGroup AddTabPage(LayoutGroup page)
        {
            if (!TabPages.Contains(page))
            {
                TabPages.Add(page);
            }
            return page;
        }

        public LayoutControlGroup AddTabPage(string text)
        {
            LayoutControlGroup page = new LayoutControlGroup();
            page.Text = text;
            TabPages.Add(page);
            return page;
        }

        public bool RemoveTabPage(LayoutGroup page)
        {
            if (!TabPages.Contains(page))
            {
                return false;
            }
            TabPages.Remove(page);
            return true;
        }

        internal void OnPagesChanged()
        {
            if (Owner != null)
            {
                Owner.UpdateVisibility();
            }
        }

        internal override IEnumerable<BaseLayoutItem> Flatten()
        {
            yield return this;
            foreach (LayoutGroup page in TabPages)
            {
                foreach (BaseLayoutItem inner in page.Flatten())
                {
                    yield return inner;
                }
            }
        }
    }

    /// <summary>
    /// A panel that keeps each item's control where the form's designer put it, draws the item
    /// captions, group frames and tab headers, and shows or hides controls with their items.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController, ILayoutControl
    {
        private const int TabHeaderHeight = 22;
        private readonly List<BaseLayoutItem> hiddenItems = new List<BaseLayoutItem>();
        private readonly HashSet<LayoutControlItem> adoptedItems = new HashSet<LayoutControlItem>();
        private readonly Dictionary<Control, int> closedUp = new Dictionary<Control, int>();
        private LayoutControlGroup root;
        private int initCount;
        private bool initialized;
        private bool scrollAfterScaling;
        private Size designSize;

        public LayoutControl()
        {
            DoubleBuffered = true;
            AutoScroll = true;
            Root = new LayoutControlGroup(this);
            Root.Name = "Root";
            HiddenItems = new HiddenItemCollection(this);
            Scroller = new LayoutScroller(this);
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsView = new LayoutOptionsView();
            AllowCustomizationMenu = true;
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                root = value;
                if (value != null)
                {
                    value.Parent = null;
                    Adopt(value);
                    UpdateVisibility();
                }
            }
        }

        public HiddenItemCollection HiddenItems { get; private set; }

        public LayoutScroller Scroller { get; private set; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutOptionsView OptionsView { get; private set; }

        /// <summary>
        /// Only stored in this stub, which opens no menu on a right-click and has no customization
        /// mode. DevExpress shows its layout customization menu on a right-click when this is true.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }

        internal bool IsInitialized
        {
            get { return initialized; }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0)
            {
                Adopt(root);
                FinishLayout();
            }
        }

        public void BeginUpdate()
        {
            SuspendLayout();
        }

        public void EndUpdate()
        {
            ResumeLayout(true);
            UpdateVisibility();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            FinishLayout();
        }

        /// <summary>
        /// After the designer code (while the control still has its designer size): records the designer bounds, places controls of items that
        /// have none and lets controls that reach the right or bottom edge follow resizing.
        /// </summary>
        private void FinishLayout()
        {
            if (initialized || initCount > 0 || root == null)
            {
                return;
            }
            initialized = true;
            designSize = root.Size.IsEmpty ? Size : root.Size;
            foreach (BaseLayoutItem item in root.Flatten())
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || controlItem.Control == null)
                {
                    continue;
                }
                Control control = controlItem.Control;
                if (control.Parent != this)
                {
                    Controls.Add(control);
                }
                if (control.Location.IsEmpty && !item.Location.IsEmpty)
                {
                    PlaceFromItem(controlItem);
                }
                controlItem.DesignBounds = control.Bounds;
                AnchorToEdges(control);
            }
            UpdateVisibility();
        }

        /// <summary>
        /// Places a control by its item: inside the item's padding, after its caption.
        /// </summary>
        private void PlaceFromItem(LayoutControlItem item)
        {
            Point origin = AbsoluteOrigin(item);
            Rectangle cell = new Rectangle(origin.X + item.Padding.Left, origin.Y + item.Padding.Top,
                Math.Max(1, item.Size.Width - item.Padding.Left - item.Padding.Right),
                Math.Max(1, item.Size.Height - item.Padding.Top - item.Padding.Bottom));
            if (item.ShowsCaption)
            {
                int caption = item.CaptionWidth(Font) + item.TextToControlDistance;
                if (item.TextLocation == Locations.Top)
                {
                    int height = Font.Height + item.TextToControlDistance;
                    cell = new Rectangle(cell.X, cell.Y + height, cell.Width, Math.Max(1, cell.Height - height));
                }
                else
                {
                    cell = new Rectangle(cell.X + caption, cell.Y, Math.Max(1, cell.Width - caption), cell.Height);
                }
            }
            Control control = item.Control;
            control.Location = cell.Location;
            control.Width = cell.Width;
            if (control.Height > cell.Height || control is XtraGrid.GridControl || control is MemoEdit)
            {
                control.Height = cell.Height;
            }
        }

        private static Point AbsoluteOrigin(BaseLayoutItem item)
        {
            Point point = item.Location;
            LayoutGroup group = item.Parent;
            while (group != null)
            {
                point.Offset(group.Location);
                if (group.TextVisible && group.GroupBordersVisible && group.Parent != null)
                {
                    point.Offset(group.Padding.Left, group.Padding.Top + 18);
                }
                group = group.Parent;
            }
            return point;
        }

        private void AnchorToEdges(Control control)
        {
            if (control.Dock != DockStyle.None || designSize.Width <= 0 || designSize.Height <= 0)
            {
                return;
            }
            AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Left;
            if (control.Right >= designSize.Width - 24)
            {
                anchor |= AnchorStyles.Right;
            }
            if (control.Bottom >= designSize.Height - 24)
            {
                anchor |= AnchorStyles.Bottom;
                if (control.Height < 40)
                {
                    anchor &= ~AnchorStyles.Top;
                }
            }
            control.Anchor = anchor;
        }

        internal void Adopt(BaseLayoutItem item)
        {
            if (item == null)
            {
                return;
            }
            foreach (BaseLayoutItem inner in item.Flatten())
            {
                inner.Owner = this;
                if (inner is LayoutControlItem)
                {
                    adoptedItems.Add((LayoutControlItem)inner);
                }
                LayoutGroup group = inner as LayoutGroup;
                if (group != null)
                {
                    foreach (BaseLayoutItem child in group.Items)
                    {
                        child.Parent = group;
                    }
                }
                TabbedControlGroup tabbed = inner as TabbedControlGroup;
                if (tabbed != null)
                {
                    foreach (LayoutGroup page in tabbed.TabPages)
                    {
                        page.Parent = tabbed;
                    }
                }
            }
        }

        internal void OnHiddenItemsChanged(BaseLayoutItem item, bool hidden)
        {
            item.IsHidden = hidden;
            item.Owner = this;
            if (hidden)
            {
                hiddenItems.Add(item);
            }
            else
            {
                hiddenItems.Remove(item);
            }
            UpdateVisibility();
        }

        /// <summary>
        /// Shows the controls of the items that are shown and hides the others.
        /// </summary>
        internal void UpdateVisibility()
        {
            if (initCount > 0 || root == null)
            {
                return;
            }
            HashSet<Control> shown = new HashSet<Control>();
            List<Control> all = new List<Control>();
            foreach (BaseLayoutItem item in root.Flatten())
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || controlItem.Control == null)
                {
                    continue;
                }
                all.Add(controlItem.Control);
                if (controlItem.Visible && ItemInTree(controlItem))
                {
                    shown.Add(controlItem.Control);
                }
            }
            foreach (BaseLayoutItem item in hiddenItems)
            {
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    all.Add(controlItem.Control);
                }
            }
            // Items taken out of the tree (a removed tab page, a removed item) hide their controls.
            foreach (LayoutControlItem controlItem in adoptedItems)
            {
                if (controlItem.Owner == this && controlItem.Control != null && controlItem.Control.Parent == this)
                {
                    all.Add(controlItem.Control);
                }
            }
            // Set even when it reads the same: a control of a hidden form reads as hidden.
            foreach (Control control in all)
            {
                control.Visible = shown.Contains(control);
            }
            if (initialized)
            {
                CloseUpHiddenRows(root, 0);
            }
            Invalidate();
        }

        /// <summary>
        /// The rows of a group that only hidden items take are given up: the items below them move
        /// up by those rows, and back down when the hidden items are shown again.
        /// </summary>
        private void CloseUpHiddenRows(LayoutGroup group, int shift)
        {
            TabbedControlGroup tabbed = group as TabbedControlGroup;
            foreach (BaseLayoutItem item in tabbed != null ? (IEnumerable)tabbed.TabPages : group.Items)
            {
                int up = shift + (tabbed != null ? 0 : HiddenRowsAbove(group, item));
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    int done;
                    closedUp.TryGetValue(controlItem.Control, out done);
                    controlItem.Control.Top -= up - done;
                    closedUp[controlItem.Control] = up;
                }
                else if (item is LayoutGroup)
                {
                    CloseUpHiddenRows((LayoutGroup)item, up);
                }
            }
        }

        private static int HiddenRowsAbove(LayoutGroup group, BaseLayoutItem item)
        {
            List<int> edges = new List<int>();
            foreach (BaseLayoutItem sibling in group.Items)
            {
                edges.Add(sibling.Location.Y);
                edges.Add(sibling.Location.Y + sibling.Size.Height);
            }
            edges.Sort();
            int rows = 0;
            for (int i = 1; i < edges.Count && edges[i] <= item.Location.Y; i++)
            {
                bool hidden = false, shown = false;
                foreach (BaseLayoutItem sibling in group.Items)
                {
                    if (edges[i] > edges[i - 1] && sibling.Location.Y <= edges[i - 1] && sibling.Location.Y + sibling.Size.Height >= edges[i])
                    {
                        bool off = sibling.Visibility == LayoutVisibility.Never || sibling.Visibility == LayoutVisibility.OnlyInCustomization || sibling.IsHidden;
                        hidden |= off;
                        shown |= !off;
                    }
                }
                rows += hidden && !shown ? edges[i] - edges[i - 1] : 0;
            }
            return rows;
        }

        private bool ItemInTree(BaseLayoutItem item)
        {
            BaseLayoutItem current = item;
            while (current.Parent != null)
            {
                LayoutGroup parent = current.Parent;
                TabbedControlGroup tabbed = parent as TabbedControlGroup;
                if (tabbed != null ? !tabbed.TabPages.Contains((LayoutGroup)current) : !parent.Items.Contains(current))
                {
                    return false;
                }
                current = parent;
            }
            return current == root;
        }

        /// <summary>
        /// The place an item takes: its control and caption, or for a group its items and frame.
        /// </summary>
        internal Rectangle ItemBounds(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = item as LayoutControlItem;
            if (controlItem != null)
            {
                if (controlItem.Control == null)
                {
                    return Rectangle.Empty;
                }
                Rectangle bounds = controlItem.Control.Bounds;
                Rectangle caption = CaptionBounds(controlItem);
                return caption.IsEmpty ? bounds : Rectangle.Union(bounds, caption);
            }
            LayoutGroup group = item as LayoutGroup;
            if (group == null)
            {
                return Rectangle.Empty;
            }
            Rectangle union = Rectangle.Empty;
            IEnumerable<BaseLayoutItem> children = group is TabbedControlGroup
                ? (IEnumerable<BaseLayoutItem>)((TabbedControlGroup)group).TabPages : group.Items;
            foreach (BaseLayoutItem child in children)
            {
                Rectangle bounds = ItemBounds(child);
                if (!bounds.IsEmpty)
                {
                    union = union.IsEmpty ? bounds : Rectangle.Union(union, bounds);
                }
            }
            return union;
        }

        /// <summary>
        /// Where an item stands among others, for another to take its place: a control item's
        /// control (its caption's width follows its text), a group's items and frame.
        /// </summary>
        internal Rectangle PlaceOf(BaseLayoutItem item)
        {
            LayoutControlItem controlItem = item as LayoutControlItem;
            return controlItem != null && controlItem.Control != null ? controlItem.Control.Bounds : ItemBounds(item);
        }

        /// <summary>
        /// Moves an item's control (and so its caption) into a place given by its top-left corner.
        /// </summary>
        internal void MoveItemTo(BaseLayoutItem item, Rectangle slot)
        {
            Rectangle bounds = PlaceOf(item);
            if (bounds.IsEmpty)
            {
                return;
            }
            int dx = slot.X - bounds.X;
            int dy = slot.Y - bounds.Y;
            foreach (BaseLayoutItem inner in item.Flatten())
            {
                LayoutControlItem controlItem = inner as LayoutControlItem;
                if (controlItem != null && controlItem.Control != null)
                {
                    Point location = controlItem.Control.Location;
                    location.Offset(dx, dy);
                    controlItem.Control.Location = location;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Where an item's caption is drawn, beside its control on the side TextLocation names.
        /// </summary>
        internal Rectangle CaptionBounds(LayoutControlItem item)
        {
            if (item.Control == null || !item.ShowsCaption)
            {
                return Rectangle.Empty;
            }
            Font font = item.AppearanceItemCaption.HasFont ? item.AppearanceItemCaption.Font : Font;
            Rectangle control = item.Control.Bounds;
            int width = Math.Max(item.CaptionWidth(font), TextRenderer.MeasureText(item.Text ?? string.Empty, font).Width);
            int height = Math.Max(font.Height, item.TextSize.Height);
            int distance = Math.Max(0, item.TextToControlDistance);
            switch (item.TextLocation)
            {
                case Locations.Top:
                    return new Rectangle(control.X, control.Y - height - distance, Math.Max(width, control.Width), height);
                case Locations.Bottom:
                    return new Rectangle(control.X, control.Bottom + distance, Math.Max(width, control.Width), height);
                case Locations.Right:
                    return new Rectangle(control.Right + distance, control.Y, width, Math.Max(control.Height, height));
                default:
                    int left = Math.Max(0, control.X - distance - width);
                    return new Rectangle(left, control.Y, Math.Max(0, control.X - distance - left), Math.Max(Math.Min(control.Height, 24), height));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (root == null || !initialized)
            {
                return;
            }
            foreach (BaseLayoutItem item in root.Flatten())
            {
                if (!item.Visible || !ItemInTree(item))
                {
                    continue;
                }
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem != null)
                {
                    DrawCaption(e.Graphics, controlItem);
                    continue;
                }
                TabbedControlGroup tabbed = item as TabbedControlGroup;
                if (tabbed != null)
                {
                    DrawTabs(e.Graphics, tabbed);
                    continue;
                }
                LayoutGroup group = item as LayoutGroup;
                if (group != null && group != root && group.GroupBordersVisible && !(group.Parent is TabbedControlGroup))
                {
                    DrawGroup(e.Graphics, group);
                }
            }
        }

        private void DrawCaption(Graphics graphics, LayoutControlItem item)
        {
            Rectangle bounds = CaptionBounds(item);
            if (bounds.IsEmpty || item.Control == null || !item.Control.Visible)
            {
                return;
            }
            AppearanceObject appearance = item.AppearanceItemCaption;
            Font font = appearance.HasFont ? appearance.Font : Font;
            Color color = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
            if (!item.Control.Enabled)
            {
                color = SystemColors.GrayText;
            }
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding;
            flags |= item.TextLocation == Locations.Right || appearance.TextOptions.HAlignment == HorzAlignment.Near
                || appearance.TextOptions.HAlignment == HorzAlignment.Default ? TextFormatFlags.Left
                : appearance.TextOptions.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
            flags |= item.Control.Height > 30 && item.TextLocation == Locations.Left ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter;
            if (appearance.TextOptions.WordWrap == WordWrap.Wrap)
            {
                flags |= TextFormatFlags.WordBreak;
            }
            if (item.TextLocation == Locations.Left && item.Control.Height > 30)
            {
                bounds.Offset(0, 3);
            }
            TextRenderer.DrawText(graphics, item.Text, font, bounds, color, flags);
        }

        private void DrawGroup(Graphics graphics, LayoutGroup group)
        {
            Rectangle inner = ItemBounds(group);
            if (inner.IsEmpty)
            {
                return;
            }
            Font font = group.AppearanceGroup.HasFont ? group.AppearanceGroup.Font : Font;
            int captionHeight = group.TextVisible ? font.Height + 6 : 0;
            Rectangle frame = Rectangle.FromLTRB(inner.Left - 6, inner.Top - 6 - captionHeight, inner.Right + 6, inner.Bottom + 6);
            Color border = group.AppearanceGroup.BorderColor.IsEmpty ? SystemColors.ControlDark : group.AppearanceGroup.BorderColor;
            using (Pen pen = new Pen(border))
            {
                graphics.DrawRectangle(pen, frame.X, frame.Y, frame.Width - 1, frame.Height - 1);
                if (group.TextVisible)
                {
                    Rectangle caption = new Rectangle(frame.X, frame.Y, frame.Width, captionHeight);
                    if (!group.AppearanceGroup.BackColor.IsEmpty)
                    {
                        using (Brush brush = new SolidBrush(group.AppearanceGroup.BackColor))
                        {
                            graphics.FillRectangle(brush, caption);
                        }
                    }
                    graphics.DrawLine(pen, caption.Left, caption.Bottom, caption.Right - 1, caption.Bottom);
                    Color color = group.AppearanceGroup.ForeColor.IsEmpty ? ForeColor : group.AppearanceGroup.ForeColor;
                    TextRenderer.DrawText(graphics, group.Text, font, Rectangle.Inflate(caption, -4, 0), color,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        private Rectangle TabStripBounds(TabbedControlGroup tabbed)
        {
            Rectangle inner = ItemBounds(tabbed);
            if (inner.IsEmpty)
            {
                return Rectangle.Empty;
            }
            return new Rectangle(inner.Left - 6, inner.Top - 6 - TabHeaderHeight, inner.Width + 12, TabHeaderHeight);
        }

        private List<KeyValuePair<LayoutGroup, Rectangle>> TabHeaders(TabbedControlGroup tabbed)
        {
            List<KeyValuePair<LayoutGroup, Rectangle>> headers = new List<KeyValuePair<LayoutGroup, Rectangle>>();
            Rectangle strip = TabStripBounds(tabbed);
            if (strip.IsEmpty)
            {
                return headers;
            }
            int x = strip.X;
            foreach (LayoutGroup page in tabbed.TabPages)
            {
                if (page.Visibility == LayoutVisibility.Never)
                {
                    continue;
                }
                int width = TextRenderer.MeasureText(page.Text ?? string.Empty, Font).Width + 16;
                headers.Add(new KeyValuePair<LayoutGroup, Rectangle>(page, new Rectangle(x, strip.Y, width, strip.Height)));
                x += width;
            }
            return headers;
        }

        private void DrawTabs(Graphics graphics, TabbedControlGroup tabbed)
        {
            Rectangle inner = ItemBounds(tabbed);
            if (inner.IsEmpty)
            {
                return;
            }
            Rectangle frame = Rectangle.FromLTRB(inner.Left - 6, inner.Top - 6, inner.Right + 6, inner.Bottom + 6);
            graphics.DrawRectangle(SystemPens.ControlDark, frame.X, frame.Y, frame.Width - 1, frame.Height - 1);
            foreach (KeyValuePair<LayoutGroup, Rectangle> header in TabHeaders(tabbed))
            {
                bool selected = header.Key == tabbed.SelectedTabPage;
                using (Brush brush = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                {
                    graphics.FillRectangle(brush, header.Value);
                }
                graphics.DrawRectangle(SystemPens.ControlDark, header.Value.X, header.Value.Y, header.Value.Width - 1, header.Value.Height - 1);
                TextRenderer.DrawText(graphics, header.Key.Text, Font, header.Value, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (root == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            foreach (BaseLayoutItem item in root.Flatten())
            {
                TabbedControlGroup tabbed = item as TabbedControlGroup;
                if (tabbed == null || !tabbed.Visible)
                {
                    continue;
                }
                foreach (KeyValuePair<LayoutGroup, Rectangle> header in TabHeaders(tabbed))
                {
                    if (header.Value.Contains(e.Location))
                    {
                        tabbed.SelectedTabPage = header.Key;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// While the form scales its controls to its font, scrolling is off: the controls that
        /// follow the bottom or right edge keep their distance to the shown area, not to the area
        /// that the controls not yet scaled still reach. The next layout turns it on again.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if (AutoScroll)
            {
                AutoScroll = false;
                scrollAfterScaling = true;
            }
            base.ScaleControl(factor, specified);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (scrollAfterScaling)
            {
                scrollAfterScaling = false;
                AutoScroll = true;
            }
            Invalidate();
        }
    }

    public class HiddenItemCollection : CollectionBase
    {
        private readonly LayoutControl owner;

        internal HiddenItemCollection(LayoutControl owner)
        {
            this.owner = owner;
        }

        public BaseLayoutItem this[int index]
        {
            get { return (BaseLayoutItem)List[index]; }
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                List.Add(item);
            }
        }

        public int Add(BaseLayoutItem item)
        {
            return List.Add(item);
        }

        public void Remove(BaseLayoutItem item)
        {
            List.Remove(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            owner.OnHiddenItemsChanged((BaseLayoutItem)value, true);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            owner.OnHiddenItemsChanged((BaseLayoutItem)value, false);
        }
    }
}

namespace DevExpress.XtraDataLayout
{
    /// <summary>
    /// A layout control whose editors are bound to one data source. The designer binds the editors
    /// to a binding source and gives it as the data source; a data source set later (a list or an
    /// item) becomes that binding source's data, so each editor keeps its one binding and shows
    /// the new item.
    /// </summary>
    public class DataLayoutControl : XtraLayout.LayoutControl
    {
        private object dataSource;
        private BindingSource bindingSource;

        /// <summary>
        /// Setting the data source here only passes it to the designer's binding source. No layout
        /// items are generated for the source's fields. DevExpress can create items and editors for
        /// the fields of its data source.
        /// </summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (value is BindingSource)
                {
                    bindingSource = (BindingSource)value;
                }
                else if (bindingSource != null)
                {
                    // No data source leaves the binding source empty, of the type of its items.
                    bindingSource.DataSource = value ?? ListBindingHelper.GetListItemType(bindingSource.List);
                }
            }
        }
    }
}
