// Stands in for the LogicNP shell file list control (LogicNP.FileViewControl.FileView), a ListView over System.IO.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace LogicNP.FileViewControl
{
    public enum BorderStyles
    {
        NoBorder
    }

    public enum ViewStyles
    {
        Details
    }

    /// <summary>
    /// Lists the folders and files of one folder with name, size, type and date columns. A click
    /// on an item raises ItemClick; a right click raises PopupContextMenu so callers can add their
    /// own entries to the menu, and choosing one of those raises CustomContextMenuItemSelect.
    /// Double click opens an item: a folder is listed, a file goes to the system's shell.
    /// </summary>
    public class FileView : ListView
    {
        private const int OpenCommandId = 1;
        private const int RefreshCommandId = 2;

        private readonly StringResources stringResources;
        private readonly ContextMenuStrip contextMenu = new ContextMenuStrip();
        private string currentFolder;
        private bool showHiddenItems;
        private ViewStyles viewStyle;
        private BorderStyles borderStyle;

        public event ItemClickEventHandler ItemClick;
        public event PopupContextMenuEventHandler PopupContextMenu;
        public event CustomContextMenuItemSelectEventHandler CustomContextMenuItemSelect;

        public FileView()
        {
            stringResources = new StringResources();
            stringResources.Changed += OnStringResourcesChanged;
            View = View.Details;
            Columns.Add(StringResources.ColumnName, stringResources[StringResources.ColumnName], 200);
            Columns.Add(StringResources.ColumnSize, stringResources[StringResources.ColumnSize], 80, HorizontalAlignment.Right, -1);
            Columns.Add(StringResources.ColumnType, stringResources[StringResources.ColumnType], 120);
            Columns.Add(StringResources.ColumnDateModified, stringResources[StringResources.ColumnDateModified], 140);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public StringResources StringResources
        {
            get { return stringResources; }
        }

        public ViewStyles ViewStyle
        {
            get { return viewStyle; }
            set
            {
                viewStyle = value;
                View = View.Details;
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
        }

        public bool ShowHiddenItems
        {
            get { return showHiddenItems; }
            set
            {
                showHiddenItems = value;
                if (currentFolder != null)
                {
                    ShowFolder(currentFolder);
                }
            }
        }

        /// <summary>
        /// Whether a right click on the empty area, off any item, shows a menu.
        /// </summary>
        public bool ShowBackgroundMenu { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FileViewItem FocusedItem
        {
            get
            {
                ListViewItem item = base.FocusedItem;
                return item == null ? null : (FileViewItem)item.Tag;
            }
        }

        /// <summary>
        /// Lists the given folder. Returns the error when the folder cannot be read; the list is
        /// then left empty.
        /// </summary>
        internal Exception ShowFolder(string folder)
        {
            currentFolder = folder;
            CultureInfo culture = stringResources.Culture;
            BeginUpdate();
            try
            {
                Items.Clear();
                DirectoryInfo directory = new DirectoryInfo(folder);
                DirectoryInfo[] subFolders = directory.GetDirectories();
                FileInfo[] files = directory.GetFiles();
                Array.Sort(subFolders, CompareNames);
                Array.Sort(files, CompareNames);
                foreach (DirectoryInfo subFolder in subFolders)
                {
                    if (IsShown(subFolder))
                    {
                        AddItem(subFolder, string.Empty, "File folder", culture);
                    }
                }
                foreach (FileInfo file in files)
                {
                    if (IsShown(file))
                    {
                        // The type column is built from the extension, as "TXT File", or "File"
                        // when there is none, rather than taken from the type names the shell has
                        // registered.
                        string extension = file.Extension.TrimStart('.').ToUpper(culture);
                        string size = Math.Ceiling(file.Length / 1024.0).ToString("N0", culture) + " KB";
                        AddItem(file, size, extension.Length == 0 ? "File" : extension + " File", culture);
                    }
                }
                return null;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                return ex;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (currentFolder == null)
            {
                ShowFolder(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right click makes the item under the pointer the focused one before the menu opens.
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (e.Button == MouseButtons.Right && item != null)
            {
                SelectedItems.Clear();
                item.Selected = true;
                item.Focused = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item != null && ItemClick != null)
            {
                ItemClick(this, new FileViewEventArgs((FileViewItem)item.Tag));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(GetItemAt(e.X, e.Y), e.Location);
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            // The selected files leave the list as a shell file drop.
            string[] paths = new string[SelectedItems.Count];
            for (int i = 0; i < paths.Length; i++)
            {
                paths[i] = ((FileViewItem)SelectedItems[i].Tag).Path;
            }
            if (paths.Length > 0)
            {
                DoDragDrop(new DataObject(DataFormats.FileDrop, paths), DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item != null)
            {
                OpenItem((FileViewItem)item.Tag);
            }
        }

        private void ShowContextMenu(ListViewItem item, System.Drawing.Point location)
        {
            if (item == null && !ShowBackgroundMenu)
            {
                return;
            }
            FileViewItem fileViewItem = item == null ? null : (FileViewItem)item.Tag;

            // The menu starts with just Open, or Refresh off any item, rather than the shell's own
            // context menu for the item.
            ShellMenu shellMenu = new ShellMenu();
            shellMenu.AddShellItem(item == null ? RefreshCommandId : OpenCommandId, item == null ? "Refresh" : "Open");
            if (PopupContextMenu != null)
            {
                PopupContextMenu(this, new PopupContextMenuEventArgs(shellMenu));
            }

            contextMenu.Items.Clear();
            foreach (ShellMenuItem menuItem in shellMenu.Items)
            {
                if (menuItem.Separator)
                {
                    contextMenu.Items.Add(new ToolStripSeparator());
                    continue;
                }
                int commandId = menuItem.ID;
                contextMenu.Items.Add(menuItem.Caption, null, delegate { RunCommand(commandId, fileViewItem); });
            }
            contextMenu.Show(this, location);
        }

        private void RunCommand(int commandId, FileViewItem item)
        {
            if (commandId == OpenCommandId)
            {
                OpenItem(item);
            }
            else if (commandId == RefreshCommandId)
            {
                ShowFolder(currentFolder);
            }
            else if (CustomContextMenuItemSelect != null)
            {
                CustomContextMenuItemSelect(this, new CustomContextMenuItemSelectEventArgs(commandId, item));
            }
        }

        private void OpenItem(FileViewItem item)
        {
            if (Directory.Exists(item.Path))
            {
                ShowFolder(item.Path);
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(item.Path) { UseShellExecute = true });
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show(this, ex.Message, item.Path, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static int CompareNames(FileSystemInfo first, FileSystemInfo second)
        {
            return string.Compare(first.Name, second.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool IsShown(FileSystemInfo entry)
        {
            return showHiddenItems || (entry.Attributes & FileAttributes.Hidden) == 0;
        }

        private void AddItem(FileSystemInfo entry, string size, string type, CultureInfo culture)
        {
            ListViewItem item = new ListViewItem(entry.Name);
            item.SubItems.Add(size);
            item.SubItems.Add(type);
            item.SubItems.Add(entry.LastWriteTime.ToString("g", culture));
            item.Tag = new FileViewItem(entry.FullName);
            Items.Add(item);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                contextMenu.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnStringResourcesChanged(object sender, EventArgs e)
        {
            foreach (ColumnHeader column in Columns)
            {
                column.Text = stringResources[column.Name];
            }
            if (currentFolder != null)
            {
                ShowFolder(currentFolder);
            }
        }
    }
}
