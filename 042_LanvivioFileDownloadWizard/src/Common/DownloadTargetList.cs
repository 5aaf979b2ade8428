/*
 * Shows the targets chosen for download in an owner-drawn, details-mode ListView whose rows are
 * grouped by the text of one column. The constructor loads imageList in the same order as the
 * ImgIdx members, so GetImageIndex can map a display type name to an image position. A header
 * click re-sorts through the installed ListViewItemComparer, clears the groups and rebuilds them
 * with GroupBy. GroupBy stores each group's first item index in its Tag, which OnDrawItem uses to
 * draw one type icon per group. Clicks on the view column raise ViewDocument, and WndProc keeps
 * the last column stretched to the free width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Lanvivio.FileDownloadWizard.Properties;
using System.ComponentModel;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.Common
{
    /// <summary>
    /// List View containing the chosen targets for downloading
    /// </summary>
    public class DownloadTargetList : ListView
    {
        /// <summary>
        /// Each member's value is the position of one image in imageList, because the constructor
        /// adds the images in exactly this order. Inserting, removing or reordering a member must
        /// be matched by the same change to the Add calls. Example: ARC is 0, DOC is 20 and
        /// PDF_FULL is 31.
        /// </summary>
        public enum ImgIdx{ARC,
            ARC_PARTIAL,
            ARC_FULL,
            FX,
            FX_PARTIAL,
            FX_FULL,
            FOLDER,
            FOLDER_PARTIAL,
            FOLDER_FULL,
            ATTACH,
            ATTACH_FULL,
            COMMENT,
            COMMENT_PARTIAL,
            COMMENT_FULL,
            PUB,
            PUB_PARTIAL,
            PUB_FULL,
            SMART_FILT,
            SMART_FILT_PARTIAL,
            SMART_FILT_FULL,
            DOC,
            DOC_FULL,
            AUDIO,
            AUDIO_FULL,
            EXCEL,
            EXCEL_FULL,
            FLASH,
            FLASH_FULL,
            IMAGE,
            IMAGE_FULL,
            PDF,
            PDF_FULL,
            PPT,
            PPT_FULL,
            PROJ,
            PROJ_FULL,
            TXT,
            TXT_FULL,
            VIDEO,
            VIDEO_FULL,
            VISIO,
            VISIO_FULL,
            WORD,
            WORD_FULL,
            XML,
            XML_FULL,
            ZIP,
            ZIP_FULL,
            WS_TITLE,
            LOCK_TITLE,
            EMPTY_DOC,
            DOC_PROCTECT,
            DOC_PRINT_PROTECT,
            PLACEHOLD,
            PLACEHOLD_FULL,
            OPEN_DOC,
            ARC_SECURE,
            ARC_SEC_FULL,
            ARC_SEC_PARTIAL,
            ARC_HTML,
            ARC_HTML_FULL,
            ARC_HTML_PARTIAL,
            ARC_SEC_HTML,
            ARC_SEC_HTML_FULL,
            ARC_SEC_HTML_PARTIAL
        }
        /// <summary>
        /// Raised by OnMouseClick when the click lands in the view column and by OnDoubleClick
        /// anywhere on the row, in both cases only for an item whose view-column text is non-empty.
        /// The args carry the item with an index argument of 0, so the row must be read from Item.
        /// </summary>
        public event EventHandler<ListViewItemSelectionChangedEventArgs> ViewDocument;
        private IContainer components;
        /// <summary>
        /// Last key computed by WndProc from the client width and the widths of every column but
        /// the last; starting at -1 means the first paint in Details view always stretches the last
        /// column.
        /// </summary>
        private int m_lastFillKey = -1;
        private ColumnHeader colWorkspace;
        private ColumnHeader colLocked;
        private ColumnHeader colDocType;
        private ColumnHeader colIndex;
        private ColumnHeader colTitle;
        private ColumnHeader colSize;
        /// <summary>
        /// This is also the control's SmallImageList, so ImgIdx values double as item ImageIndex
        /// values.
        /// </summary>
        public ImageList imageList;
        private ColumnHeader colPath;
        private ColumnHeader colView;

        public DownloadTargetList()
        {
            InitializeComponent();

            // OnColumnClick casts the sorter back to ListViewItemComparer, so it must stay of that
            // type.
            ListViewItemSorter = new ListViewItemComparer();

            imageList.Images.Add(Resources.work_arc);
            imageList.Images.Add(Resources.work_arc_partial);
            imageList.Images.Add(Resources.work_arc_full);
            imageList.Images.Add(Resources.work_5x);
            imageList.Images.Add(Resources.work_5x_partial);
            imageList.Images.Add(Resources.work_5x_full);
            imageList.Images.Add(Resources.folder_closed);
            imageList.Images.Add(Resources.folder_closed_partial);
            imageList.Images.Add(Resources.folder_closed_full);
            imageList.Images.Add(Resources.attachment);
            imageList.Images.Add(Resources.attachment_full);
            imageList.Images.Add(Resources.comment);
            imageList.Images.Add(Resources.comment_partial);
            imageList.Images.Add(Resources.comment_full);
            imageList.Images.Add(Resources.publication);
            imageList.Images.Add(Resources.publication_partial);
            imageList.Images.Add(Resources.publication_full);
            imageList.Images.Add(Resources.smart_filter);
            imageList.Images.Add(Resources.smart_filter_partial);
            imageList.Images.Add(Resources.smart_filter_full);
            imageList.Images.Add(Resources.doc);
            imageList.Images.Add(Resources.doc_full);
            imageList.Images.Add(Resources.doc_audio);
            imageList.Images.Add(Resources.doc_audio_full); 
            imageList.Images.Add(Resources.doc_excel);
            imageList.Images.Add(Resources.doc_excel_full);
            imageList.Images.Add(Resources.doc_flash);
            imageList.Images.Add(Resources.doc_flash_full);
            imageList.Images.Add(Resources.doc_image);
            imageList.Images.Add(Resources.doc_image_full);
            imageList.Images.Add(Resources.doc_pdf);
            imageList.Images.Add(Resources.doc_pdf_full);
            imageList.Images.Add(Resources.doc_ppt);
            imageList.Images.Add(Resources.doc_ppt_full);
            imageList.Images.Add(Resources.doc_proj);
            imageList.Images.Add(Resources.doc_proj_full);
            imageList.Images.Add(Resources.doc_txt);
            imageList.Images.Add(Resources.doc_txt_full);
            imageList.Images.Add(Resources.doc_video);
            imageList.Images.Add(Resources.doc_video_full);
            imageList.Images.Add(Resources.doc_visio);
            imageList.Images.Add(Resources.doc_visio_full);
            imageList.Images.Add(Resources.doc_word);
            imageList.Images.Add(Resources.doc_word_full);
            imageList.Images.Add(Resources.doc_xml);
            imageList.Images.Add(Resources.doc_xml_full);
            imageList.Images.Add(Resources.doc_zip);
            imageList.Images.Add(Resources.doc_zip_full);
            imageList.Images.Add(Resources.ws_header);
            imageList.Images.Add(Resources.lock_titlebar);
            imageList.Images.Add(Resources.doc_empty);
            imageList.Images.Add(Resources.doc_protected);
            imageList.Images.Add(Resources.doc_print_protect);
            imageList.Images.Add(Resources.placeholder);
            imageList.Images.Add(Resources.placeholder_full); 
            imageList.Images.Add(Resources.open_doc);
            imageList.Images.Add(Resources.securedarcworkspace);
            imageList.Images.Add(Resources.securedarc_full);
            imageList.Images.Add(Resources.securedarc_partial);
            imageList.Images.Add(Resources.HtmlEnabledWorkspace);
            imageList.Images.Add(Resources.HtmlEnabledWorkspace_full);
            imageList.Images.Add(Resources.HtmlEnabledWorkspace_partial);
            imageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace);
            imageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace_full);
            imageList.Images.Add(Resources.HtmlEnabledSecuredArcWorkspace_partial);
            colWorkspace.ImageIndex = (int)DownloadTargetList.ImgIdx.WS_TITLE;
            colLocked.ImageIndex = (int)DownloadTargetList.ImgIdx.LOCK_TITLE;
            colDocType.ImageIndex = (int)DownloadTargetList.ImgIdx.EMPTY_DOC;
            colView.ImageIndex = (int)DownloadTargetList.ImgIdx.OPEN_DOC;

            colIndex.Text = Resources.SIT_ColIndexHdr;
            colTitle.Text = Resources.SIT_TitleHdr;
            colPath.Text = Resources.SIT_PathHdr;
            colSize.Text = Resources.SIT_SizeHdr;
            // The view column is only ever widened, never narrowed, to fit the DTL_View string in
            // the control's font. For example, a measured width of 45.6 pixels rounds to 46, which
            // exceeds the designer's 38 and so is applied.
            SizeF sizeText = CreateGraphics().MeasureString(Resources.DTL_View, this.Font);
            int width = Convert.ToInt32(sizeText.Width);
            if (width > colView.Width ) colView.Width = width;
        }

        /// <summary>
        /// Puts every item into a ListViewGroup keyed by the text of the given sub-item, creating
        /// groups as needed in header order. Existing groups are reused rather than rebuilt, which
        /// is why OnColumnClick clears Groups first. A new group's Tag gets the Index of its first
        /// item; an existing group gets one only when the item added is its first. OnDrawItem casts
        /// this Tag to int.
        /// </summary>
        public void GroupBy(int colIndex)
        {
            ListViewGroup newGroup;
            ListViewGroup oldGroup;

            foreach (ListViewItem lvi in Items)
            {
                newGroup = new ListViewGroup(lvi.SubItems[colIndex].Text);
                oldGroup = null;
                foreach (ListViewGroup lvg in Groups)
                {
                    // Stored headers carry the four-space prefix added below, so both sides are
                    // trimmed: 'Reports' matches '    Reports'. Surrounding spaces in the sub-item
                    // text are ignored too, so ' A' and 'A' share a group.
                    if (lvg.Header.Trim() == newGroup.Header.Trim())
                    {
                        oldGroup = lvg;
                        break;
                    }
                }
                //If the Group does not exist in the Groups collection, create it and add it in the right place
                if (oldGroup == null)
                {
                    // The prefix is added before sortIndex runs, so the new header is compared
                    // with existing headers that carry the same prefix and the order depends on
                    // the text alone. Example: with '    Alpha' and '    Gamma' present, '
                    // Beta' is inserted at index 1.
                    newGroup.Header = "    " + newGroup.Header;
                    Groups.Insert(sortIndex(newGroup), newGroup);
                    newGroup.Items.Add(lvi);
                    newGroup.Tag = lvi.Index; 
                }
                else //The Group already exists so add the current item to that group 
                {
                    oldGroup.Items.Add(lvi);
                    // Count is 1 only when the group was empty before this add.
                    if (oldGroup.Items.Count == 1) //Track the group's first item
                        oldGroup.Tag = lvi.Index;
                }
            }
        }

        /// <summary>
        /// Lowercases the display type name, matches it against known names and returns the
        /// matching ImgIdx position, choosing the _FULL image when isFull is true. Null, empty and
        /// unrecognised names fall back to DOC or DOC_FULL. Example: ('PDF Document', true) becomes
        /// 'pdf document' and returns PDF_FULL, 31; ('Unknown', false) returns DOC, 20.
        /// </summary>
        public int GetImageIndex(string dispType, Boolean isFull)
        {
            if (String.IsNullOrEmpty(dispType))
            {
                if (!isFull)
                {
                    return (int)ImgIdx.DOC;
                }
                else
                {
                    return (int)ImgIdx.DOC_FULL;
                }
            }

            switch (dispType.ToLower())
            {
                case "audio file":
                case "audio wav file":
                case "mp3 audio file":
                    if (!isFull)
                        return (int)ImgIdx.AUDIO;
                    else
                        return (int)ImgIdx.AUDIO_FULL;
                case "jpeg image":
                case "gif image":
                case "mpeg image":
                case "bitmap image":
                case "xbitmap image":
                case "xpixmap image":
                case ".xwd":
                case "tiff file":
                case ".ras":
                case ".rgb":
                case ".pbm":
                case ".ppm":
                case ".ief":
                    if (!isFull)
                    {
                        return (int)ImgIdx.IMAGE;
                    }
                    else
                    {
                        return (int)ImgIdx.IMAGE_FULL;
                    }
                case "text document":
                case "html document":
                case "csv file":
                    if (!isFull)
                        return (int)ImgIdx.TXT;
                    else
                        return (int)ImgIdx.TXT_FULL;
                case "mpeg video file":
                case "mpeg3 video file":
                case "quicktime movie file":
                case "movie file":
                case "avi video file":
                    if (!isFull)
                        return (int)ImgIdx.VIDEO;
                    else
                        return (int)ImgIdx.VIDEO_FULL;
                case "ms excel document":
                    if (!isFull)
                        return (int)ImgIdx.EXCEL;
                    else
                        return (int)ImgIdx.EXCEL_FULL;
                case "swf":
                case "flv":
                    if (!isFull)
                        return (int)ImgIdx.FLASH;
                    else
                        return (int)ImgIdx.FLASH_FULL;
                case "pdf document":
                    if (!isFull)
                        return (int)ImgIdx.PDF;
                    else
                        return (int)ImgIdx.PDF_FULL;
                case "ms powerpoint presentation":
                    if (!isFull)
                        return (int)ImgIdx.PPT;
                    else
                        return (int)ImgIdx.PPT_FULL;
                case "ms project file":
                    if (!isFull)
                        return (int)ImgIdx.PROJ;
                    else
                        return (int)ImgIdx.PROJ_FULL;
                case "ms visio drawing":
                    if (!isFull)
                        return (int)ImgIdx.VISIO;
                    else
                        return (int)ImgIdx.VISIO_FULL;
                case "ms word document":
                    if (!isFull)
                        return (int)ImgIdx.WORD;
                    else
                        return (int)ImgIdx.WORD_FULL;
                case "xml document":
                    if (!isFull)
                        return (int)ImgIdx.XML;
                    else
                        return (int)ImgIdx.XML_FULL;
                case "zip file":
                case "gtar file":
                    if (!isFull)
                        return (int)ImgIdx.ZIP;
                    else
                        return (int)ImgIdx.ZIP_FULL;
                case "placeholder":
                    if (!isFull)
                    {
                        return (int)ImgIdx.PLACEHOLD;
                    }
                    else
                    {
                        return (int)ImgIdx.PLACEHOLD_FULL;
                    }
                default:
                    if (!isFull)
                    {
                        return (int)ImgIdx.DOC;
                    }
                    else
                    {
                        return (int)ImgIdx.DOC_FULL;
                    }
            }
        }
        /// <summary>
        /// Intercepts WM_PAINT to keep the last column filling the remaining client width in
        /// Details view, then passes every message to the base ListView.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            // Resize last column to use available space whenever the
            // list is painted in Details view.
            //
            const int WM_PAINT = 0xF;
            if (message.Msg == WM_PAINT)
            {
                if (this.View == System.Windows.Forms.View.Details)
                {
                    // ListView is using Details view - You should update
                    // last column to use max available width.
                    // Mono's ColumnHeader resolves -2 to a pixel width and redraws on every
                    // set, which queues another WM_PAINT; the fill is therefore redone only
                    // when the client width or the other columns have changed since the last
                    // fill, otherwise the paint messages never end.
                    if (this.Columns.Count > 0)
                    {
                        int otherWidths = 0;
                        for (int i = 0; i < this.Columns.Count - 1; i++)
                            otherWidths += this.Columns[i].Width;
                        // The key packs both inputs into one int, so a change to either one
                        // triggers a refill. Example: a 630-pixel client with 400 pixels of other
                        // columns gives 630 * 65536 + 400 = 41288080.
                        int fillKey = this.ClientSize.Width * 65536 + otherWidths;
                        if (fillKey != m_lastFillKey)
                        {
                            m_lastFillKey = fillKey;
                            this.Columns[this.Columns.Count - 1].Width = -2;
                        }
                    }
                }
            }
            // Any exception thrown while the base control handles the message is caught here and
            // not passed on.
            try
            {
                base.WndProc(ref message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the index of the first existing group whose header sorts after the new one under
        /// String.Compare's culture-sensitive comparison, or Groups.Count when none does. A header
        /// equal to an existing one goes after it, because only a result below zero stops the scan.
        /// </summary>
        private int sortIndex(ListViewGroup group)
        {
            int index = 0;

            for (index = 0; index < Groups.Count; index++)
            {
                ListViewGroup existingGroup = Groups[index];

                if (String.Compare(group.Header, existingGroup.Header) < 0)
                    break;
            }
            return index;
        }
        /// <summary>
        /// Owner-draw hook for whole rows that draws an icon once per group. The item must be in a
        /// group whose Tag was set by GroupBy, because that Tag is cast to int here.
        /// </summary>
        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // Only draw icons on the group's first row
            if (e.Item.Index != (int)e.Item.Group.Tag)                     
                return;

            // Index 8 is one past the eight columns, so this sub-item is never shown as a cell;
            // its text is looked up as the name of an image resource.
            string ItemType = e.Item.SubItems[8].Text;
            
            if (!String.IsNullOrEmpty(ItemType))
            {
                System.Drawing.Image icon = Resources.ResourceManager.GetObject(ItemType) as System.Drawing.Image;
                if (icon != null)
                {
                    // For a row whose top is at y = 100, the icon goes to y = 70 on the older
                    // systems reported by IsOSNTOrEarlier and y = 80 otherwise. In both cases it
                    // sits 5 pixels right of the row's left edge, above the row itself.
                    bool osNT=IsOSNTOrEarlier();
                    int iconLoc=e.Bounds.Y;
                    if (osNT)
                    { iconLoc-=30; }
                    else
                    { iconLoc-=20;}
                    e.Graphics.DrawImage(icon, e.Bounds.X + 5, iconLoc, icon.Width, icon.Height);
                }
                //To stop the .net itemdraw logic from undrawing my icon, we set drawDefault=false, and draw the icon afterwards, so it gets drawn over the default.
                e.DrawDefault = false;
            }
        }

        /// <summary>
        /// Headers keep the system drawing even though OwnerDraw is on.
        /// </summary>
        private void DownloadTargetList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Draws each cell by column position, which follows the AddRange order in
        /// InitializeComponent. Column 0 (workspace) is left blank. Columns 1 (document type) and 2
        /// (locked) show the image named by the cell text, centred. Column 3 (view) shows the cell
        /// text underlined in blue, centred horizontally at the top of the cell. Every later column
        /// uses default drawing.
        /// </summary>
        private void DownloadTargetList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Image icon = null;
            string text = e.Item.SubItems[e.ColumnIndex].Text;
            switch(e.ColumnIndex)
            {
                case 0:
                    e.DrawDefault = false;
                    break;
                case 1:
                case 2:
                    if (!String.IsNullOrEmpty(text))
                    {
                        icon = Resources.ResourceManager.GetObject(text) as Image;
                        // Centring uses integer division: a 35-pixel cell with a 16-pixel icon
                        // puts the icon (35 - 16) / 2 = 9 pixels in from the left edge.
                        e.Graphics.DrawImage(icon, ((e.Bounds.Width - icon.Width) / 2) + e.Bounds.Left, ((e.Bounds.Height - icon.Height) / 2) + e.Bounds.Top, icon.Width, icon.Height);
                    }
                    break;
                case 3:
                    if(!String.IsNullOrEmpty(text))
                    {
                        Font f = new Font(this.Font, FontStyle.Underline);
                        Brush b = new SolidBrush(Color.Blue);
                        SizeF textSize;
                        float offset;
                        textSize = e.Graphics.MeasureString(text, f);
                        offset = (e.Bounds.Width - textSize.Width) / 2;

                        e.Graphics.DrawString(text, f, b, e.Bounds.X + offset, e.Bounds.Y);
                    }
                    break;
                default:
                    e.DrawDefault = true;
                    break;
            }
        }

        /// <summary>
        /// Clicking the column already sorted on flips between ascending and descending; any other
        /// column starts ascending. The comparer is updated before Sort so the new order applies.
        /// Groups is cleared because GroupBy reuses existing groups, whose order and first-item
        /// Tags would otherwise reflect the old sort.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            SortOrder curOrder = SortOrder.Ascending;

            if (((ListViewItemComparer)ListViewItemSorter).Column == e.Column)
            {
                curOrder = ((ListViewItemComparer)ListViewItemSorter).SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }

            ((ListViewItemComparer)ListViewItemSorter).Column = e.Column;
            ((ListViewItemComparer)ListViewItemSorter).CustomSort = false;
            ((ListViewItemComparer)ListViewItemSorter).SortOrder = curOrder;
            Groups.Clear();
            Sort();
            // ARC is the first ImgIdx member, so its value and hash code are 0, and the rows are
            // regrouped by column 0, the workspace column.
            GroupBy(DownloadTargetList.ImgIdx.ARC.GetHashCode());
            base.OnColumnClick(e);
        }

        /// <summary>
        /// The view column's left edge is the sum of the widths of the columns before it in
        /// Columns. The hit test uses the current cursor position converted to client coordinates,
        /// not the position carried in e.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            Point pt = PointToClient(MousePosition);
            ListViewItem lvi = this.GetItemAt(pt.X, pt.Y);

            int viewColStart = 0;
            foreach (ColumnHeader col in Columns)
            {
                if (col == colView) break;
                viewColStart += col.Width;
            }
            // With the designer widths the view column comes fourth and starts at 0 + 35 + 35 =
            // 70, so while it keeps its 38 pixels a click with x from 70 to 107 hits it.
            if (pt.X >= viewColStart && pt.X < (viewColStart + colView.Width) &&
                ViewDocument != null &&
                lvi != null &&
                !String.IsNullOrEmpty(lvi.SubItems[colView.Index].Text))
            {
                ListViewItemSelectionChangedEventArgs ee = new ListViewItemSelectionChangedEventArgs(lvi, 0, true);
                ViewDocument(this, ee);
            }
            base.OnMouseClick(e);
        }

        /// <summary>
        /// Unlike a single click, a double click anywhere on the row raises ViewDocument, provided
        /// the view text is non-empty and a handler is attached.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            Point pt = PointToClient(MousePosition);
            ListViewItem lvi = GetItemAt(pt.X, pt.Y);
            if (lvi != null &&
                ViewDocument != null &&
                !String.IsNullOrEmpty(lvi.SubItems[colView.Index].Text))
            {
                ListViewItemSelectionChangedEventArgs ee = new ListViewItemSelectionChangedEventArgs(lvi, 0, true);
                ViewDocument(this, ee);
            }
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Shows the hand cursor only over the view column of an item that has view text, which is
        /// the same area where OnMouseClick raises ViewDocument. It uses the same left-edge sum as
        /// OnMouseClick, so the two must change together.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            ListViewItem lvi = GetItemAt(e.X, e.Y);
            if (lvi == null)
            {
                Cursor = Cursors.Default;
                return;
            }
            if (String.IsNullOrEmpty(lvi.SubItems[colView.Index].Text))
            {
                Cursor = Cursors.Default;
                return;
            }
            int viewColStart = 0;
            foreach (ColumnHeader col in Columns)
            {
                if (col == colView) break;
                viewColStart += col.Width;
            }
            if (e.X >= viewColStart && e.X < (viewColStart + colView.Width))
            {
                Cursor = Cursors.Hand;
            }
            else
            {
                Cursor = Cursors.Default;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Returns true for the Win32Windows platform and for Win32NT with a major version of 5 or
        /// lower, and false otherwise. OnDrawItem uses it only to pick the icon offset.
        /// </summary>
        private bool IsOSNTOrEarlier()
        {
            OperatingSystem OS = System.Environment.OSVersion; Version _version = OS.Version;
            if (OS.Platform == PlatformID.Win32Windows)
            {
                return true;
            }
            else if (OS.Platform == PlatformID.Win32NT)
            {
                if (_version.Major <= 5) { return true; } else { return false; }
            }
            return false;
        }

        /// <summary>
        /// The designer container owns imageList, so disposing it releases the images before the
        /// base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.colWorkspace = new System.Windows.Forms.ColumnHeader();
            this.colLocked = new System.Windows.Forms.ColumnHeader();
            this.colDocType = new System.Windows.Forms.ColumnHeader();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.colView = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // colWorkspace
            // 
            this.colWorkspace.Text = "";
            this.colWorkspace.Width = 0;
            // 
            // colLocked
            // 
            this.colLocked.Text = "";
            this.colLocked.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colLocked.Width = 35;
            // 
            // colDocType
            // 
            this.colDocType.Text = "";
            this.colDocType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colDocType.Width = 35;
            // 
            // colIndex
            // 
            this.colIndex.Text = "#";
            // 
            // colTitle
            // 
            this.colTitle.Text = "Title";
            this.colTitle.Width = 165;
            // 
            // colSize
            // 
            this.colSize.Text = "Size";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 100;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // colPath
            // 
            this.colPath.Text = "Path";
            this.colPath.Width = 170;
            // 
            // colView
            // 
            this.colView.Text = "";
            this.colView.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colView.Width = 38;
            // 
            // DownloadTargetList
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colWorkspace,
            this.colDocType,
            this.colLocked,
            this.colView,
            this.colIndex,
            this.colTitle,
            this.colPath,
            this.colSize});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OwnerDraw = true;
            this.Size = new System.Drawing.Size(630, 381);
            this.SmallImageList = this.imageList;
            this.View = System.Windows.Forms.View.Details;
            this.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.DownloadTargetList_DrawColumnHeader);
            this.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.DownloadTargetList_DrawSubItem);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
