// Stands in for the DevExpress WinForms controls: appearance, images, tooltips and look-and-feel settings.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates the DevExpress appearance, image, tooltip, look-and-feel and skin types over plain
    /// WinForms and GDI+. Every appearance setter raises Changed, and ApplyTo copies only the
    /// colours and font that are set onto a control or grid cell style. Image sources resolve by
    /// index to null instead of throwing. All hints go through one WinForms ToolTip, fed on mouse
    /// moves by a GetActiveObjectInfo handler and filtered by BeforeShow. Look-and-feel objects
    /// keep only a skin name and style, and a child reads both from the shared default until a skin
    /// is set on it.
    /// </summary>
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum VertAlignment
    {
        Default,
        Top,
        Center,
        Bottom
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap
    }

    public enum Trimming
    {
        Default,
        None,
        Word,
        EllipsisCharacter,
        EllipsisWord
    }

    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }

    public enum ToolTipAnchor
    {
        Default
    }

    public enum ToolTipLocation
    {
        Default,
        BottomCenter,
        BottomLeft,
        RightBottom,
        TopLeft
    }

    public enum ToolTipType
    {
        Default,
        SuperTip
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        private HorzAlignment hAlignment;
        private VertAlignment vAlignment;
        private WordWrap wordWrap;
        private Trimming trimming;

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; owner.OnChanged(); }
        }

        public VertAlignment VAlignment
        {
            get { return vAlignment; }
            set { vAlignment = value; owner.OnChanged(); }
        }

        public WordWrap WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; owner.OnChanged(); }
        }

        public Trimming Trimming
        {
            get { return trimming; }
            set { trimming = value; owner.OnChanged(); }
        }

        /// <summary>
        /// Builds the string format these options describe.
        /// </summary>
        internal StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = hAlignment == HorzAlignment.Center ? StringAlignment.Center
                : hAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = vAlignment == VertAlignment.Top ? StringAlignment.Near
                : vAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (wordWrap != WordWrap.Wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            switch (trimming)
            {
                case Trimming.None:
                    format.Trimming = StringTrimming.None;
                    break;
                case Trimming.Word:
                    format.Trimming = StringTrimming.Word;
                    break;
                case Trimming.EllipsisWord:
                    format.Trimming = StringTrimming.EllipsisWord;
                    break;
                default:
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    break;
            }
            return format;
        }

        internal ContentAlignment ToContentAlignment()
        {
            int row = vAlignment == VertAlignment.Top ? 0 : vAlignment == VertAlignment.Bottom ? 2 : 1;
            int col = hAlignment == HorzAlignment.Center ? 1 : hAlignment == HorzAlignment.Far ? 2 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>
    /// Colours, font and text layout of one visual element. Owners listen to Changed and
    /// apply the values to the control that shows the element.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private Font font;
        private Image image;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public event EventHandler Changed;

        public string Name { get; set; }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnChanged(); }
        }

        public Font Font
        {
            get { return font ?? Control.DefaultFont; }
            set { font = value; OnChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        internal bool HasFont
        {
            get { return font != null; }
        }

        internal void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies every setting of another appearance into this one.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }
            backColor = source.backColor;
            backColor2 = source.backColor2;
            foreColor = source.foreColor;
            borderColor = source.borderColor;
            font = source.font;
            image = source.image;
            Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor;
            Options.UseFont = source.Options.UseFont;
            Options.UseTextOptions = source.Options.UseTextOptions;
            Options.UseBorderColor = source.Options.UseBorderColor;
            Options.UseImage = source.Options.UseImage;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.Trimming = source.TextOptions.Trimming;
            OnChanged();
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            Color color = foreColor.IsEmpty ? SystemColors.ControlText : foreColor;
            using (StringFormat format = TextOptions.GetStringFormat())
            {
                cache.DrawString(text, Font, cache.GetSolidBrush(color), bounds, format);
            }
        }

        public void FillRectangle(GraphicsCache cache, Rectangle bounds)
        {
            if (!backColor.IsEmpty)
            {
                cache.FillRectangle(cache.GetSolidBrush(backColor), bounds);
            }
        }

        /// <summary>
        /// Applies the colours and font that are set to a control.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            // A form takes no transparent colour; it keeps its own.
            if (!backColor.IsEmpty && !(backColor.A < 255 && control is Form))
            {
                control.BackColor = backColor;
            }
            if (!foreColor.IsEmpty)
            {
                control.ForeColor = foreColor;
            }
            if (font != null)
            {
                control.Font = font;
            }
        }

        internal void ApplyTo(DataGridViewCellStyle style)
        {
            if (!backColor.IsEmpty)
            {
                style.BackColor = backColor;
            }
            if (!foreColor.IsEmpty)
            {
                style.ForeColor = foreColor;
            }
            if (font != null)
            {
                style.Font = font;
            }
            if (Options.UseTextOptions || TextOptions.HAlignment != HorzAlignment.Default)
            {
                style.Alignment = (DataGridViewContentAlignment)TextOptions.ToContentAlignment();
            }
            if (TextOptions.WordWrap == WordWrap.Wrap)
            {
                style.WrapMode = DataGridViewTriState.True;
            }
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    public class AppearanceDefault : AppearanceObject
    {
    }

    /// <summary>
    /// A list of images kept by index; images missing from resources are kept as null entries.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageCollectionImages images = new ImageCollectionImages();
        private ImageList imageList;
        private int imageListVersion = -1;

        public ImageCollection()
        {
            ImageSize = new Size(16, 16);
        }

        public ImageCollection(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public ImageCollectionImages Images
        {
            get { return images; }
        }

        public Size ImageSize { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            // The getter always gives null in this stub, so the loaded images cannot be read back
            // as a stream, unlike the DevExpress property, which returns the collection's stream.
            get { return null; }
            set
            {
                if (value != null)
                {
                    foreach (Image image in value.Images)
                    {
                        images.Add(image);
                    }
                }
            }
        }

        public int AddImage(Image image)
        {
            return images.Add(image);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The images as a WinForms image list, with blank entries where an image is missing.
        /// </summary>
        internal ImageList ToImageList()
        {
            if (imageList == null || imageListVersion != images.Version)
            {
                imageList = new ImageList();
                imageList.ColorDepth = ColorDepth.Depth32Bit;
                imageList.ImageSize = ImageSize;
                foreach (Image image in images)
                {
                    imageList.Images.Add(image ?? new Bitmap(ImageSize.Width, ImageSize.Height));
                }
                imageListVersion = images.Version;
            }
            return imageList;
        }

        /// <summary>
        /// Returns the image at an index of an image source (ImageCollection, ImageList or a single image).
        /// </summary>
        internal static Image GetImage(object source, int index)
        {
            if (index < 0 || source == null)
            {
                return null;
            }
            ImageCollection collection = source as ImageCollection;
            if (collection != null)
            {
                return index < collection.Images.Count ? collection.Images[index] : null;
            }
            ImageList list = source as ImageList;
            if (list != null)
            {
                return index < list.Images.Count ? list.Images[index] : null;
            }
            return index == 0 ? source as Image : null;
        }

        internal static ImageList GetImageList(object source)
        {
            ImageCollection collection = source as ImageCollection;
            if (collection != null)
            {
                return collection.ToImageList();
            }
            return source as ImageList;
        }
    }

    public class ImageCollectionImages : IEnumerable
    {
        private readonly List<Image> list = new List<Image>();

        internal int Version { get; private set; }

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Null for an index beyond the images loaded; the designer image streams are not shipped.
        /// </summary>
        public Image this[int index]
        {
            get { return (index >= 0 && index < list.Count) ? list[index] : null; }
        }

        public int Add(Image image)
        {
            list.Add(image);
            Version++;
            return list.Count - 1;
        }

        public void Clear()
        {
            list.Clear();
            Version++;
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>
    /// Serialized image list contents as stored in a resource file.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        private readonly List<Image> images = new List<Image>();

        internal List<Image> Images
        {
            get { return images; }
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipItemCollection : IEnumerable
    {
        private readonly List<BaseToolTipItem> items = new List<BaseToolTipItem>();

        public int Count
        {
            get { return items.Count; }
        }

        public BaseToolTipItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(BaseToolTipItem item)
        {
            items.Add(item);
        }

        public ToolTipItem Add(string text)
        {
            ToolTipItem item = new ToolTipItem();
            item.Text = text;
            items.Add(item);
            return item;
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs()
        {
            Title = new ToolTipTitleItem();
            Contents = new ToolTipItem();
        }

        public ToolTipTitleItem Title { get; private set; }

        public ToolTipItem Contents { get; private set; }
    }

    /// <summary>
    /// A tooltip made of a title and text items.
    /// </summary>
    public class SuperToolTip
    {
        public SuperToolTip()
        {
            Items = new ToolTipItemCollection();
        }

        public ToolTipItemCollection Items { get; private set; }

        /// <summary>
        /// MaxWidth is stored but never read in this stub, so hints are not limited in width as
        /// they are in DevExpress.
        /// </summary>
        public int MaxWidth { get; set; }

        public void Setup(SuperToolTipSetupArgs args)
        {
            Items.Clear();
            if (!string.IsNullOrEmpty(args.Title.Text))
            {
                Items.Add(args.Title);
            }
            if (!string.IsNullOrEmpty(args.Contents.Text))
            {
                Items.Add(args.Contents);
            }
        }

        internal string Title
        {
            get
            {
                foreach (BaseToolTipItem item in Items)
                {
                    if (item is ToolTipTitleItem)
                    {
                        return item.Text;
                    }
                }
                return string.Empty;
            }
        }

        internal string Body
        {
            get
            {
                List<string> lines = new List<string>();
                foreach (BaseToolTipItem item in Items)
                {
                    if (!(item is ToolTipTitleItem) && item.Text != null)
                    {
                        lines.Add(item.Text);
                    }
                }
                return string.Join(Environment.NewLine, lines.ToArray());
            }
        }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; set; }

        public string Text { get; set; }

        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public ToolTipControllerShowEventArgs()
        {
            Show = true;
        }

        public Control SelectedControl { get; set; }

        public object SelectedObject { get; set; }

        public bool Show { get; set; }

        public SuperToolTip SuperTip { get; set; }

        public string ToolTip { get; set; }

        public string Title { get; set; }

        public ToolTipLocation ToolTipLocation { get; set; }

        public ToolTipType ToolTipType { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        public Control SelectedControl { get; private set; }

        public Point ControlMousePosition { get; private set; }

        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows hints for the controls it is attached to, over a WinForms tooltip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Dictionary<Control, SuperToolTip> superTips = new Dictionary<Control, SuperToolTip>();
        private readonly List<Control> attached = new List<Control>();
        private Control hintWindow;
        private object activeObject;

        public ToolTipController()
        {
            AppearanceTitle = new AppearanceObject();
            Appearance = new AppearanceObject();
            ImageIndex = -1;
            CloseOnClick = DefaultBoolean.Default;
        }

        public ToolTipController(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>
        /// Appearance and AppearanceTitle are never applied to the shown hint in this stub, whereas
        /// DevExpress uses them for the colours and fonts of the hint and its title.
        /// </summary>
        public AppearanceObject Appearance { get; private set; }

        public AppearanceObject AppearanceTitle { get; private set; }

        public int AutoPopDelay
        {
            get { return toolTip.AutoPopDelay; }
            set { toolTip.AutoPopDelay = value; }
        }

        public DefaultBoolean CloseOnClick { get; set; }

        /// <summary>
        /// ImageIndex and ImageList are stored, but this stub never shows an image with the hint,
        /// unlike DevExpress.
        /// </summary>
        public int ImageIndex { get; set; }

        public object ImageList { get; set; }

        public bool ShowBeak { get; set; }

        /// <summary>
        /// ToolTipLocation and ToolTipType are only passed on to BeforeShow. The hint always opens
        /// at the given point, whereas DevExpress places it by this location.
        /// </summary>
        public ToolTipLocation ToolTipLocation { get; set; }

        public ToolTipType ToolTipType { get; set; }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            if (control == null)
            {
                return;
            }
            if (superTip == null)
            {
                superTips.Remove(control);
                toolTip.SetToolTip(control, null);
                return;
            }
            superTips[control] = superTip;
            toolTip.SetToolTip(control, superTip.Body);
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPosition)
        {
            Form form = Form.ActiveForm ?? FormAt(screenPosition);
            if (form == null)
            {
                return;
            }
            ShowHintCore(args, form, form.PointToClient(screenPosition));
        }

        /// <summary>
        /// The shown window that holds the point (the last one opened), else the first shown one:
        /// where no window is active, as without a window manager.
        /// </summary>
        private static Form FormAt(Point screenPosition)
        {
            Form found = null;
            foreach (Form open in Application.OpenForms)
            {
                if (open.Visible && (found == null || open.Bounds.Contains(screenPosition)))
                {
                    found = open;
                }
            }
            return found;
        }

        public void ShowHint(ToolTipControllerShowEventArgs args, Control control)
        {
            if (control == null)
            {
                return;
            }
            ShowHintCore(args, control, new Point(0, control.Height));
        }

        public void ShowHint(string text, Point screenPosition)
        {
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            args.ToolTip = text;
            ShowHint(args, screenPosition);
        }

        public void HideHint()
        {
            if (hintWindow != null)
            {
                toolTip.Hide(hintWindow);
                hintWindow = null;
            }
            activeObject = null;
        }

        private void ShowHintCore(ToolTipControllerShowEventArgs args, Control window, Point position)
        {
            ToolTipControllerBeforeShowEventHandler handler = BeforeShow;
            if (handler != null)
            {
                handler(this, args);
            }
            if (!args.Show)
            {
                return;
            }
            string title = args.Title;
            string text = args.ToolTip;
            if (args.SuperTip != null)
            {
                title = args.SuperTip.Title;
                text = args.SuperTip.Body;
            }
            if (string.IsNullOrEmpty(text) && string.IsNullOrEmpty(title))
            {
                return;
            }
            HideHint();
            toolTip.ToolTipTitle = title ?? string.Empty;
            toolTip.IsBalloon = ShowBeak;
            toolTip.Show(string.IsNullOrEmpty(text) ? title : text, window, position);
            hintWindow = window;
        }

        /// <summary>
        /// Starts asking GetActiveObjectInfo for the object under the mouse of a control.
        /// </summary>
        internal void Attach(Control control)
        {
            if (control == null || attached.Contains(control))
            {
                return;
            }
            attached.Add(control);
            control.MouseMove += OnAttachedMouseMove;
            control.MouseLeave += OnAttachedMouseLeave;
            control.MouseDown += OnAttachedMouseDown;
        }

        internal void Detach(Control control)
        {
            if (control == null || !attached.Remove(control))
            {
                return;
            }
            control.MouseMove -= OnAttachedMouseMove;
            control.MouseLeave -= OnAttachedMouseLeave;
            control.MouseDown -= OnAttachedMouseDown;
        }

        private void OnAttachedMouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            ToolTipControllerGetActiveObjectInfoEventHandler handler = GetActiveObjectInfo;
            if (handler == null)
            {
                return;
            }
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            handler(this, args);
            if (args.Info == null)
            {
                HideHint();
                return;
            }
            if (Equals(args.Info.Object, activeObject) && hintWindow != null)
            {
                return;
            }
            ToolTipControllerShowEventArgs showArgs = new ToolTipControllerShowEventArgs();
            showArgs.SelectedControl = control;
            showArgs.SelectedObject = args.Info.Object;
            showArgs.ToolTip = args.Info.Text;
            showArgs.SuperTip = args.Info.SuperTip;
            showArgs.ToolTipType = ToolTipType;
            showArgs.ToolTipLocation = ToolTipLocation;
            ShowHintCore(showArgs, control, new Point(e.X + 12, e.Y + 18));
            activeObject = args.Info.Object;
        }

        private void OnAttachedMouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }

        private void OnAttachedMouseDown(object sender, MouseEventArgs e)
        {
            if (CloseOnClick == DefaultBoolean.True)
            {
                HideHint();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in attached.ToArray())
                {
                    Detach(control);
                }
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Mouse arguments that let a handler mark the event as handled.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs args = e as DXMouseEventArgs;
            if (args != null)
            {
                return args;
            }
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        public static DXMouseEventArgs GetMouseArgs(EventArgs e)
        {
            MouseEventArgs mouse = e as MouseEventArgs;
            if (mouse != null)
            {
                return GetMouseArgs(mouse);
            }
            Point p = Control.MousePosition;
            return new DXMouseEventArgs(Control.MouseButtons, 1, p.X, p.Y, 0);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ProgressAnimationMode
    {
        Default,
        Cycle
    }

    /// <summary>
    /// Wraps a Graphics with cached brushes and pens for custom drawing.
    /// </summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();

        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public GraphicsCache(PaintEventArgs e)
            : this(e.Graphics)
        {
        }

        public Graphics Graphics { get; private set; }

        internal Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!brushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                brushes.Add(color, brush);
            }
            return brush;
        }

        internal Pen GetPen(Color color)
        {
            Pen pen;
            if (!pens.TryGetValue(color, out pen))
            {
                pen = new Pen(color);
                pens.Add(color, pen);
            }
            return pen;
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text ?? string.Empty, font, brush, bounds, format);
        }

        public void FillRectangle(Brush brush, Rectangle bounds)
        {
            Graphics.FillRectangle(brush, bounds);
        }

        public void FillRectangle(Color color, Rectangle bounds)
        {
            Graphics.FillRectangle(GetSolidBrush(color), bounds);
        }

        internal void DrawRectangle(Pen pen, Rectangle bounds)
        {
            Graphics.DrawRectangle(pen, bounds);
        }

        public void DrawImage(Image image, Rectangle bounds)
        {
            if (image != null)
            {
                Graphics.DrawImage(image, bounds);
            }
        }

        public void DrawImage(Image image, int x, int y)
        {
            if (image != null)
            {
                Graphics.DrawImage(image, x, y);
            }
        }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values)
            {
                brush.Dispose();
            }
            foreach (Pen pen in pens.Values)
            {
                pen.Dispose();
            }
            brushes.Clear();
            pens.Clear();
        }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs()
        {
        }

        public ObjectInfoArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; set; }

        public Graphics Graphics
        {
            get { return Cache != null ? Cache.Graphics : null; }
        }

        public Rectangle Bounds { get; set; }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs()
        {
            Appearance = new AppearanceObject();
        }

        public StyleObjectInfoArgs(GraphicsCache cache)
            : base(cache)
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; set; }
    }

    /// <summary>
    /// Draws one kind of element (button, border, panel) with the system look.
    /// </summary>
    public class ObjectPainter
    {
        private readonly Action<ObjectInfoArgs> draw;

        internal ObjectPainter(Action<ObjectInfoArgs> draw)
        {
            this.draw = draw;
        }

        public void DrawObject(ObjectInfoArgs info)
        {
            if (info != null && info.Graphics != null)
            {
                draw(info);
            }
        }
    }
}

namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
        Control PopupWindow { get; }
    }
}

namespace DevExpress.Utils.Paint
{
    public static class XPaint
    {
        /// <summary>
        /// Drawing always goes through GDI+ here, so there is nothing to switch.
        /// </summary>
        public static void ForceGDIPlusPaint()
        {
            ForcedGDIPlus = true;
        }

        internal static bool ForcedGDIPlus { get; private set; }
    }
}

namespace DevExpress.LookAndFeel
{
    using DevExpress.Utils.Drawing;

    public enum LookAndFeelStyle
    {
        Flat,
        Style3D,
        Skin
    }

    /// <summary>
    /// Painters for the basic elements, drawn with the system look.
    /// </summary>
    public class LookAndFeelPainters
    {
        internal LookAndFeelPainters()
        {
            Button = new ObjectPainter(info =>
                ButtonRenderer.DrawButton(info.Graphics, info.Bounds, System.Windows.Forms.VisualStyles.PushButtonState.Normal));
            Border = new ObjectPainter(info =>
                ControlPaint.DrawBorder(info.Graphics, info.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid));
            GroupPanel = new ObjectPainter(info =>
            {
                using (Brush brush = new SolidBrush(SystemColors.Control))
                {
                    info.Graphics.FillRectangle(brush, info.Bounds);
                }
                ControlPaint.DrawBorder(info.Graphics, info.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            });
        }

        public ObjectPainter Button { get; private set; }

        public ObjectPainter Border { get; private set; }

        public ObjectPainter GroupPanel { get; private set; }
    }

    /// <summary>
    /// The look of a control: a skin name and style. The default one is shared by all controls
    /// that use it; skins change only the name here, drawing stays the system look.
    /// </summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);
        private static readonly LookAndFeelPainters painters = new LookAndFeelPainters();
        private readonly UserLookAndFeel parent;
        private string skinName;
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        internal UserLookAndFeel(UserLookAndFeel parent)
        {
            this.parent = parent;
            UseDefaultLookAndFeel = parent != null;
            skinName = "The Asphalt World";
        }

        public static UserLookAndFeel Default
        {
            get { return defaultLookAndFeel; }
        }

        public bool UseDefaultLookAndFeel { get; set; }

        public string SkinName
        {
            get { return UseDefaultLookAndFeel && parent != null ? parent.SkinName : skinName; }
            set { skinName = value; UseDefaultLookAndFeel = false; }
        }

        public LookAndFeelStyle Style
        {
            get { return UseDefaultLookAndFeel && parent != null ? parent.Style : style; }
            set { style = value; }
        }

        public LookAndFeelPainters Painter
        {
            get { return painters; }
        }

        public void SetSkinStyle(string skinName)
        {
            this.skinName = skinName;
            style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = false;
        }

        internal static UserLookAndFeel CreateChild()
        {
            return new UserLookAndFeel(defaultLookAndFeel);
        }
    }

    /// <summary>
    /// The component that sets the application-wide look.
    /// </summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        internal SkinContainer(string name)
        {
            SkinName = name;
        }

        public string SkinName { get; private set; }
    }

    public class SkinContainerCollection : IEnumerable
    {
        private readonly List<SkinContainer> skins = new List<SkinContainer>();

        internal SkinContainerCollection(params string[] names)
        {
            foreach (string name in names)
            {
                skins.Add(new SkinContainer(name));
            }
        }

        public int Count
        {
            get { return skins.Count; }
        }

        public SkinContainer this[int index]
        {
            get { return skins[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return skins.GetEnumerator();
        }
    }

    /// <summary>
    /// The registered skins (the names the application offers). Only their names exist here;
    /// every skin draws with the system look.
    /// </summary>
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();

        private SkinManager()
        {
            Skins = new SkinContainerCollection("Caramel", "Black", "iMaginary", "The Asphalt World", "Blue",
                "Lilian", "Money Twins");
        }

        public static SkinManager Default
        {
            get { return defaultManager; }
        }

        public SkinContainerCollection Skins { get; private set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum UnboundColumnType
    {
        Bound,
        Object,
        String
    }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
