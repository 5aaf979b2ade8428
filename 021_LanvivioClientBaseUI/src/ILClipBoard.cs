/*
 * Wraps the system clipboard plus an in-process list of business objects held for pasting. Setting
 * PasteCandidates also rebuilds CopiedIds: the ids of every folder among the candidates and of the
 * folders nested under them. Every read of the system clipboard catches ExternalException, logs
 * it, shows an error box and then returns false or null. File lists are read through one helper.
 * When the clipboard offers no file-drop list, that helper falls back to file: URIs found in the
 * clipboard text.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Client.BaseUI
{
    public static class ILClipBoard
    {
        /// <summary>
        /// Taken only by the PasteCandidates setter, so the candidates and their ids are replaced
        /// together. The getters and ClearDocObjects do not take it.
        /// </summary>
        private static object myLock = new object();
        private static IBusinessObject[] pasteCandidates;
        private static List<ObjectId> copiedIds;

        public static IBusinessObject[] PasteCandidates
        {
            get
            {
                return pasteCandidates;
            }

            set
            {
                lock (myLock)
                {
                    pasteCandidates = value;
                    // Ids are computed only here. Later changes to folder children, and
                    // ClearDocObjects replacing pasteCandidates directly, leave CopiedIds as it
                    // was at the last assignment.
                    copiedIds = GetObjectIds(value);
                }
            }
        }


        public static List<ObjectId> CopiedIds
        {
            get { return ILClipBoard.copiedIds; }
        }

        /// <summary>
        /// Null or empty input yields an empty list, not null, so CopiedIds is non-null once
        /// PasteCandidates has been set. Before that it is null.
        /// </summary>
        private static List<ObjectId> GetObjectIds(ICollection<IBusinessObject> copiedObjects)
        {
            List<ObjectId> objectIdList = new List<ObjectId>();
            if (copiedObjects != null && copiedObjects.Count > 0)
            {
                foreach (IBusinessObject businessObject in copiedObjects)
                {
                    GetChildrenObjectIds(businessObject, objectIdList);
                }
            }
            return objectIdList;
        }

        /// <summary>
        /// Depth-first walk that adds a folder's id before its children's. Objects that are not
        /// IFolder add nothing and are not descended into. Example: folder A holding folder B and a
        /// file gives [A, B].
        /// </summary>
        private static void GetChildrenObjectIds(IBusinessObject businessObject, ICollection<ObjectId> objectIds)
        {
            if (businessObject != null && businessObject is IFolder)
            {
                IFolder folder = businessObject as IFolder;
                objectIds.Add(folder.Id);
                if (folder.Children != null && folder.Children.Length > 0)
                {
                    foreach (IContent child in folder.Children)
                    {
                        GetChildrenObjectIds(child, objectIds);
                    }
                }
            }
        }

        /// <summary>
        /// Clear only doc objects from clipboard. Doc objects are the ones that are not identified as IWorkspacUser objects.
        /// </summary>
        public static void ClearDocObjects()
        {
            if (pasteCandidates == null || pasteCandidates.Length <= 0) return;

            // Keeps only IWorkspaceUser objects, in their original order. If none qualify, the
            // result is an empty array, not null.
            List<IBusinessObject> list = new List<IBusinessObject>();
            foreach (IBusinessObject obj in pasteCandidates)
            {
                if (obj is IWorkspaceUser)
                {
                    list.Add(obj);
                }
            }
            pasteCandidates = list.ToArray();
        }
        public static void Clear()
        {
            try
            {
               // Clears the system clipboard, not pasteCandidates. An ExternalException raised
               // when the clipboard cannot be opened is logged and reported to the user.
               Clipboard.Clear();
            }
            catch (ExternalException ex)
            {
               ILCException.HandleException(ex, LogMessageType.Error);
               ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.Clipboard_AccessError, 
                                 Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Error);
            }
        }

        public static bool ContainsFileDropList()
        {
            try
            {
                // True only when a file list is advertised and reading it gives at least one path.
                return Clipboard.ContainsFileDropList() && ReadFileDropList().Count > 0;
            }
            catch (ExternalException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.Clipboard_AccessError, 
                                  Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, 
                                  MessageBoxButtons.OK, 
                                  MessageBoxIcon.Error);
            }

            return false;
        }

        public static StringCollection GetFileDropList()
        {
            try
            {
                return ReadFileDropList();
            }
            catch (ExternalException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.Clipboard_AccessError, 
                                  Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, 
                                  MessageBoxButtons.OK, 
                                  MessageBoxIcon.Error);
            }

            // Null here means the clipboard could not be read; an empty collection means it held
            // no files.
            return null;
        }

        /// <summary>
        /// Under Mono a file list another program offers (text/uri-list) is read as text.
        /// </summary>
        private static StringCollection ReadFileDropList()
        {
            // Coalescing to an empty collection keeps Count safe. The text fallback runs only when
            // the drop list gives nothing.
            StringCollection files = Clipboard.GetFileDropList() ?? new StringCollection();
            if (files.Count == 0)
            {
                foreach (string line in Clipboard.GetText().Split('\r', '\n'))
                {
                    if (line.StartsWith("file:", System.StringComparison.OrdinalIgnoreCase))
                    {
                        files.Add(new System.Uri(line).LocalPath);
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// For FileDrop this returns a string array of paths, so the text fallback also applies
        /// here. Other formats go straight to Clipboard.GetData, which returns null when the format
        /// is absent. Null is also returned when the clipboard cannot be read.
        /// </summary>
        public static object GetData(string format)
        {
            try
            {
                // A file list is read as GetFileDropList reads it, as the names it holds.
                return format == DataFormats.FileDrop ? ReadFileDropList().Cast<string>().ToArray() : Clipboard.GetData(format);
            }
            catch (ExternalException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(Lanvivio.Common.ILResources.ILResources.Clipboard_AccessError, 
                                Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Error);
            }

            return null;
        }
    }
}
