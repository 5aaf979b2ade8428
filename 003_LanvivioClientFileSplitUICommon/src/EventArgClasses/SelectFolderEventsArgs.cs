/*
 * Event data for folder selection with three parts, each possibly null. Fecilitator uses it in two
 * ways. RequestSelectFolder fills only Workspace when raising StartSelectFolder, and
 * RequestFolderSelected fills only SelectedFolder and CompleteFolderPath when raising
 * FolderSelected. Handlers can rely only on the parts their event sets.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class SelectFolderEventsArgs : EventArgs
    {
        private IWorkspace workspace;
        private IFolder selectedFolder;
        private string completeFolderPath;
        
        public IWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
        public IFolder SelectedFolder
        {
            get { return selectedFolder; }
            set { selectedFolder = value; }
        }

        public string CompleteFolderPath
        {
            get { return completeFolderPath; }
            set 
            {
                if (completeFolderPath == value) return;
                completeFolderPath = value; 
            }
        }

        public SelectFolderEventsArgs(IWorkspace workspace, IFolder selectedFolder, string completeFolderPath)
        {
            this.workspace = workspace;
            this.selectedFolder = selectedFolder;
            this.completeFolderPath = completeFolderPath;
        }
    }
}
