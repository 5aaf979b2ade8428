// Stands in for the LogicNP shell folder tree control (LogicNP.FolderViewControl.FolderView), a TreeView over System.IO.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LogicNP.FileViewControl;

namespace LogicNP.FolderViewControl
{
    public enum BorderStyles
    {
        NoBorder
    }

    /// <summary>
    /// Tree of folders under the user's home folder and the fixed, removable and network drives.
    /// Sub folders are read when a node is expanded. The selected folder is listed in the linked
    /// FileView.
    /// </summary>
    public class FolderView : TreeView
    {
        private const string NotReadMarker = "...";

        private BorderStyles borderStyle;
        private FileView fileView;

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
        }

        /// <summary>
        /// Whether selecting a folder also expands it.
        /// </summary>
        public bool ExpandSelectedNode { get; set; }

        public bool ShowHiddenObjects { get; set; }

        /// <summary>
        /// Whether a folder that cannot be read is reported in a message box.
        /// </summary>
        public bool ShowUIDialogs { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FileView FileView
        {
            get { return fileView; }
            set
            {
                fileView = value;
                if (fileView != null && SelectedNode != null)
                {
                    ReportError(fileView.ShowFolder((string)SelectedNode.Tag));
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Nodes.Count == 0)
            {
                AddFolderNode(Nodes, Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), null);
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    if ((drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable || drive.DriveType == DriveType.Network) && drive.IsReady)
                    {
                        AddFolderNode(Nodes, drive.RootDirectory.FullName, drive.Name);
                    }
                }
                SelectedNode = Nodes[0];
            }
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                try
                {
                    foreach (DirectoryInfo subFolder in new DirectoryInfo((string)e.Node.Tag).GetDirectories())
                    {
                        if (ShowHiddenObjects || (subFolder.Attributes & FileAttributes.Hidden) == 0)
                        {
                            AddFolderNode(e.Node.Nodes, subFolder.FullName, subFolder.Name);
                        }
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
                {
                    ReportError(ex);
                }
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (ExpandSelectedNode)
            {
                e.Node.Expand();
            }
            if (fileView != null)
            {
                ReportError(fileView.ShowFolder((string)e.Node.Tag));
            }
        }

        private static void AddFolderNode(TreeNodeCollection nodes, string path, string text)
        {
            TreeNode node = nodes.Add(text ?? path);
            node.Tag = path;
            // An untagged child stands for folders not read yet, so the node shows as expandable.
            node.Nodes.Add(NotReadMarker);
        }

        private void ReportError(Exception error)
        {
            if (error != null && ShowUIDialogs)
            {
                MessageBox.Show(this, error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
