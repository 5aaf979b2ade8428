// Stands in for the LogicNP file list control's items, menu and event types (LogicNP.FileViewControl).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LogicNP.FileViewControl
{
    public delegate void ItemClickEventHandler(object sender, FileViewEventArgs e);

    public delegate void PopupContextMenuEventHandler(object sender, PopupContextMenuEventArgs e);

    public delegate void CustomContextMenuItemSelectEventHandler(object sender, CustomContextMenuItemSelectEventArgs e);

    /// <summary>
    /// A folder or file shown in the list.
    /// </summary>
    public class FileViewItem
    {
        internal FileViewItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    public class FileViewEventArgs : EventArgs
    {
        internal FileViewEventArgs(FileViewItem item)
        {
            Item = item;
        }

        public FileViewItem Item { get; private set; }
    }

    public class ShellMenuItem
    {
        internal ShellMenuItem(int id, string caption)
        {
            ID = id;
            Caption = caption;
        }

        public int ID { get; private set; }

        public bool Separator { get; set; }

        internal string Caption { get; private set; }
    }

    /// <summary>
    /// The context menu being built: the control's own entries first, then those added by
    /// callers, each with its own command id.
    /// </summary>
    public class ShellMenu
    {
        private const int FirstCustomId = 1000;

        private readonly List<ShellMenuItem> items = new List<ShellMenuItem>();
        private int nextId = FirstCustomId;

        public ShellMenuItem AddItem(string caption)
        {
            ShellMenuItem item = new ShellMenuItem(nextId++, caption);
            items.Add(item);
            return item;
        }

        internal void AddShellItem(int id, string caption)
        {
            items.Add(new ShellMenuItem(id, caption));
        }

        internal IList<ShellMenuItem> Items
        {
            get { return items; }
        }
    }

    public class PopupContextMenuEventArgs : EventArgs
    {
        internal PopupContextMenuEventArgs(ShellMenu shellMenu)
        {
            ShellMenu = shellMenu;
        }

        public ShellMenu ShellMenu { get; private set; }
    }

    public class CustomContextMenuItemSelectEventArgs : EventArgs
    {
        internal CustomContextMenuItemSelectEventArgs(int cmdId, FileViewItem item)
        {
            CmdId = cmdId;
            Item = item;
        }

        public int CmdId { get; private set; }

        public FileViewItem Item { get; private set; }
    }

    /// <summary>
    /// The texts the control shows, by key, and the culture it formats sizes and dates in.
    /// </summary>
    public class StringResources
    {
        internal const string ColumnName = "STR_COLUMNNAME_NAME";
        internal const string ColumnSize = "STR_COLUMNNAME_SIZE";
        internal const string ColumnType = "STR_COLUMNNAME_TYPE";
        internal const string ColumnDateModified = "STR_COLUMNNAME_DATEMODIFIED";

        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        internal event EventHandler Changed;

        internal StringResources()
        {
            Culture = CultureInfo.CurrentCulture;
            strings[ColumnName] = "Name";
            strings[ColumnSize] = "Size";
            strings[ColumnType] = "Type";
            strings[ColumnDateModified] = "Date Modified";
        }

        internal CultureInfo Culture { get; private set; }

        public string this[string key]
        {
            get
            {
                string value;
                return strings.TryGetValue(key, out value) ? value : key;
            }
            set
            {
                strings[key] = value;
                OnChanged();
            }
        }

        public void SetCulture(CultureInfo culture)
        {
            Culture = culture;
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
