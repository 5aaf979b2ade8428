using System;
using System.Data;

namespace Lanvivio.Client.SharePointCommunicator.Common
{
    /// <summary>
    /// One entry of a SharePoint site tree: a site, a document library or folder, or a document.
    /// </summary>
    [Serializable]
    public class ListItem
    {
        private string fileName;
        private string url;
        private string fileRef;
        private bool isSite;
        private bool isFolder;
        private string created;
        private string modified;
        private string modifiedBy;
        private UISiteContentList subSites;
        private UISiteContentList folders;
        private UISiteContentList documents;

        /// <summary>
        /// A site (isSite true) with its title and address. Its document libraries are added to
        /// Folders.
        /// </summary>
        public ListItem(string title, bool isSite, string url)
        {
            this.fileName = title;
            this.isSite = isSite;
            this.url = url;
            this.folders = new UISiteContentList();
        }

        /// <summary>
        /// A document library with its title and the site-relative folder it lives in.
        /// </summary>
        public ListItem(string name, string folder, bool isFolder)
        {
            this.fileName = name;
            this.url = folder;
            this.isFolder = isFolder;
        }

        /// <summary>
        /// A folder or document from a row of GetListItems. A row without a document icon is a
        /// folder. FileRef keeps the "id;#path" form that SharePoint sends.
        /// </summary>
        public ListItem(DataRow row)
        {
            this.fileName = GetValue(row, "ows_LinkFilename");
            this.fileRef = GetValue(row, "ows_FileRef");
            this.url = this.fileRef.Substring(this.fileRef.IndexOf('#') + 1);
            this.isFolder = GetValue(row, "ows_DocIcon").Length == 0;
            this.created = GetValue(row, "ows_Created");
            this.modified = GetValue(row, "ows_Modified");
            string editor = GetValue(row, "ows_Editor");
            this.modifiedBy = editor.Substring(editor.IndexOf('#') + 1);
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        public string FileRef
        {
            get { return fileRef; }
            set { fileRef = value; }
        }

        public bool IsSite
        {
            get { return isSite; }
            set { isSite = value; }
        }

        public bool IsFolder
        {
            get { return isFolder; }
            set { isFolder = value; }
        }

        public string Created
        {
            get { return created; }
            set { created = value; }
        }

        public string Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        public UISiteContentList SubSites
        {
            get { return subSites; }
            set { subSites = value; }
        }

        public UISiteContentList Folders
        {
            get { return folders; }
            set { folders = value; }
        }

        public UISiteContentList Documents
        {
            get { return documents; }
            set { documents = value; }
        }

        /// <summary>
        /// A field that is missing from the row, or empty in it, reads as an empty string.
        /// </summary>
        private static string GetValue(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row.IsNull(column))
            {
                return string.Empty;
            }
            return row[column].ToString();
        }
    }
}
